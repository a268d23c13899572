/*
 * Holds the GrossPointIndex records and answers counts and lookups over them. Every count is
 * recomputed from List on each read, so it always matches the list's current contents. Lookups
 * compare PhysicalIndexName exactly. They return null when nothing matches and throw when more
 * than one entry matches.
 */
using System.Collections.Generic;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;

namespace Wais_Iv.Model.Conversion
{
    public class GrossPointIndexManager
    {
        public GrossPointIndexManager()
        {
            List = new List<GrossPointIndex>();
        }

        [CrystalComplexTypeExpansionLevels(5)]
        public List<GrossPointIndex> List { get; set; }

        public int DisabledCount => List.AsEnumerable().Count(x => x.IsDisabled);
        public int SubstituteCount => List.AsEnumerable().Count(x => x.IsSubstitute);
        public int ProportionalCalculationCount => List.AsEnumerable().Count(x => x.IsProportionalCalculation);
        /// <summary>
        /// An EvaluationPointSum of -1 or lower is not counted, so only entries that hold a sum of
        /// 0 or more are included.
        /// </summary>
        public int EvaluationPointSumCount => List.AsEnumerable().Count(x => x.EvaluationPointSum > -1);

        /// <summary>
        ///     合成得点プロパティで按分計算が甘取りの個数
        /// </summary>
        public int SynthesisScoreProportionalCalculationCount
            => List.AsEnumerable().Count(x => x.IsSynthesisScoreProportionalCalculation);


        public GrossPointIndex GetGrossPointIndex(string physicalIndexName)
        {
            return List.AsEnumerable().Where(x => x.PhysicalIndexName.Equals(physicalIndexName)).SingleOrDefault();
        }

        /// <summary>
        ///     物理尺度名の配列から、尺度(GrossPointIndex)のポインタを返す
        /// </summary>
        /// <param name="physicalIndexNames">返却する尺度の物理尺度名配列</param>
        /// <returns>尺度</returns>
        public List<GrossPointIndex> GetGrossPointIndexList(params string[] physicalIndexNames)
        {
            var list = new List<GrossPointIndex>();
            foreach (var physicalIndexName in physicalIndexNames)
            {
                // An unmatched name adds null rather than being skipped, so the result keeps the
                // length and order of physicalIndexNames.
                list.Add(List.AsEnumerable().Where(x => x.PhysicalIndexName.Equals(physicalIndexName)).SingleOrDefault());
            }

            return list;
        }

        /// <summary>
        ///     SynthesisScoreプロパティがnullでない尺度の合計評価点を返す
        /// </summary>
        /// <returns>合計評価点</returns>
        public int CalcEvaluationPointSum()
        {
            // Only entries whose SynthesisScore is null are skipped; EvaluationPointSum values are
            // added as they are.
            return List.AsEnumerable()
                .Where(x => x.SynthesisScore != null)
                .Select(x => x.EvaluationPointSum)
                .Sum();
        }
    }
}
