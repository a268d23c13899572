/*
 * Holds one index (VCI, PRI, WMI, PSI, FSIQ or GAI) with its subtests and the results computed for
 * it. The list-based counts, lists, sums and averages are rebuilt from GrossPointList on every
 * read. They consider only checked subtests, and the sums and averages also skip those whose
 * evaluation point is -1. The settable totals, synthesis score and flags start at -1, null or
 * false and are not computed in this class. The Crystal attribute marks nested properties for the
 * report to expand.
 */
using System.Collections.Generic;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;

namespace Wais_Iv.Model.Conversion
{
    /// <summary>
    /// 指標（VCI、PRI、WMI、PSI、FSIQ、GAI）とその下位検査を格納するクラス
    /// 評価点が -1 の下位検査は評価点がまだないものとして数えない
    /// </summary>
    public class GrossPointIndex
    {
        /// <summary>
        /// With the empty name, LogicalIndexName is empty and OrderBy is -1 until a name is set.
        /// </summary>
        public GrossPointIndex()
        {
            PhysicalIndexName = string.Empty;
            GrossPointList = new List<GrossPoint>();
            // -1 は総合評価点がまだ求められていない印
            EvaluationPointSum = -1;
            // Also -1 until a proportional ten-test total is stored.
            EvaluationPointSum10TestingSuitability = -1;
            SynthesisScore = null;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the list and the -1 markers are set
        /// before the name.
        /// </summary>
        public GrossPointIndex(string physicalIndexName) : this()
        {
            PhysicalIndexName = physicalIndexName;
        }

        /// <summary>
        /// 物理指標名
        /// </summary>
        public string PhysicalIndexName { get; set; }

        /// <summary>
        /// 指標に属する下位検査（FSIQとGAIは空）
        /// </summary>
        [CrystalComplexTypeExpansionLevels(5)]
        public List<GrossPoint> GrossPointList { get; set; }

        /// <summary>
        /// 論理指標名（10基本検査平均との比較の換算表を選ぶキー）
        /// </summary>
        public string LogicalIndexName
        {
            get
            {
                // Only the four primary indexes map to a name. FSIQ, GAI or any other name gives
                // an empty string.
                switch (PhysicalIndexName)
                {
                    case "VCI":
                        return "言語理解";
                    case "PRI":
                        return "知覚推理";
                    case "WMI":
                        return "ワーキングメモリー";
                    case "PSI":
                        return "処理速度";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// 並び順を返す
        /// </summary>
        public int OrderBy
        {
            get
            {
                // Gives the sort key for VCI through GAI. Any other name gives -1 and so sorts
                // first in ascending order.
                switch (PhysicalIndexName)
                {
                    case "VCI":
                        return 0;
                    case "PRI":
                        return 1;
                    case "WMI":
                        return 2;
                    case "PSI":
                        return 3;
                    case "FSIQ":
                        return 4;
                    case "GAI":
                        return 5;
                    default:
                        return -1;
                }
            }
        }

        /// <summary>
        /// Counts checked subtests whether or not they have an evaluation point. A checked subtest
        /// still at -1 is counted here but not in CheckedEvaluationPointCount.
        /// </summary>
        public int CheckedCount => GrossPointList.Count(x => x.IsChecked);

        /// <summary>
        /// Counts checked basic subtests, again ignoring whether an evaluation point exists.
        /// </summary>
        public int CheckedBasicInspectionCount => GrossPointList.Count(x => x.IsChecked && x.IsBasicInspection);

        public int CheckedEvaluationPointCount => CheckedEvaluationPointList.Count;

        /// <summary>
        /// チェックされていて粗点が0の下位検査の数
        /// </summary>
        public int ZeroGrossPointCount => GrossPointList.Count(x => x.IsChecked && x.Value == 0);

        /// <summary>
        /// Gives the same value as ZeroGrossPointCount under a second name.
        /// </summary>
        public int CheckedGrossPointZeroCount => ZeroGrossPointCount;

        /// <summary>
        /// A new list is built on each read, so adding to or removing from it leaves GrossPointList
        /// unchanged.
        /// </summary>
        [CrystalComplexTypeExpansionLevels(5)]
        public List<GrossPoint> BasicInspectionList => GrossPointList.Where(x => x.IsBasicInspection).ToList();

        [CrystalComplexTypeExpansionLevels(5)]
        public List<GrossPoint> NotCheckedBasicInspectionList
            => GrossPointList.Where(x => x.IsBasicInspection && !x.IsChecked).ToList();

        [CrystalComplexTypeExpansionLevels(5)]
        public List<GrossPoint> CheckedAssistInspectionList
            => GrossPointList.Where(x => x.IsAssistInspection && x.IsChecked).ToList();

        /// <summary>
        /// チェックされていて評価点のある下位検査
        /// </summary>
        private List<GrossPoint> CheckedEvaluationPointList
            => GrossPointList.Where(x => x.IsChecked && x.EvaluationPoint > -1).ToList();

        /// <summary>
        /// チェックされている下位検査の評価点合計
        /// </summary>
        public int CalcEvaluationPointSum()
        {
            // Sums only checked subtests with an evaluation point of 0 or more. For example,
            // points 10, 12 and -1 give 22. An empty selection gives 0, unlike the two averages
            // below, which throw.
            return CheckedEvaluationPointList.Sum(x => x.EvaluationPoint);
        }

        /// <summary>
        /// チェックされている基本検査の評価点の平均
        /// 該当がない場合は InvalidOperationException となる
        /// </summary>
        public double EvaluationPointAverage
            => CheckedEvaluationPointList.Where(x => x.IsBasicInspection).Average(x => x.EvaluationPoint);

        /// <summary>
        /// 代替の補助検査を含む、チェックされている下位検査の評価点の平均
        /// </summary>
        public double EvaluationPointSubstituteAverage => CheckedEvaluationPointList.Average(x => x.EvaluationPoint);

        /// <summary>
        /// 総合評価点
        /// </summary>
        public int EvaluationPointSum { get; set; }

        /// <summary>
        /// 比例計算による10検査相当の評価点合計
        /// </summary>
        public int EvaluationPointSum10TestingSuitability { get; set; }

        /// <summary>
        /// 合成得点
        /// </summary>
        [CrystalComplexTypeExpansionLevels(5)]
        public SynthesisScore SynthesisScore { get; set; }

        /// <summary>
        /// 検査不能（粗点0が2つ以上）
        /// </summary>
        public bool IsDisabled { get; set; }

        /// <summary>
        /// 補助検査で代替した
        /// </summary>
        public bool IsSubstitute { get; set; }

        /// <summary>
        /// 比例計算をした
        /// </summary>
        public bool IsProportionalCalculation { get; set; }

        /// <summary>
        /// 合成得点が比例計算をした
        /// </summary>
        public bool IsSynthesisScoreProportionalCalculation { get; set; }

        /// <summary>
        /// 粗点0がある
        /// </summary>
        public bool HasZeroGrossPoint { get; set; }
    }
}
