/*
 * Holds the GrossPoint list and derives filtered views, counts and averages from it on every read,
 * with nothing cached. Entries with EvaluationPoint of -1 or lower are left out of the count and
 * both averages. The IsChecked and IsBasicInspection flags split the list into the basic and
 * assist views. DeepCopy gives the copy its own list, but both lists hold the same GrossPoint
 * objects.
 */
using System.Collections.Generic;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;

namespace Wais_Iv.Model.Conversion
{
    public class GrossPointManager
    {
        public GrossPointManager()
        {
            List = new List<GrossPoint>();
            IsStrengthWeaknessIncalculable = false;
        }

        [CrystalComplexTypeExpansionLevels(5)]
        public List<GrossPoint> List { get; set; }

        public int CheckedEvaluationPointCount
            =>
                List.AsEnumerable()
                    .Where(x => x.IsChecked)
                    .Where(x => x.EvaluationPoint > -1)
                    .Count();

        /// <summary>
        /// Enumerable.Average throws InvalidOperationException when no entry passes the filters.
        /// For example, checked basic points 10, 12 and 8 average to 10.0.
        /// </summary>
        public double CheckedBasicInspectionEvaluationPointAverage
            =>
                List.AsEnumerable()
                    .Where(x => x.IsChecked)
                    .Where(x => x.EvaluationPoint > -1)
                    .Where(x => x.IsBasicInspection)
                    .Select(x => x.EvaluationPoint)
                    .Average();

        /// <summary>
        /// Same as the basic-only average but over every checked entry; it also throws when none
        /// qualify.
        /// </summary>
        public double CheckedEvaluationPointAverage
            =>
                List.AsEnumerable()
                    .Where(x => x.IsChecked)
                    .Where(x => x.EvaluationPoint > -1)
                    .Select(x => x.EvaluationPoint)
                    .Average();

        /// <summary>
        /// Includes unchecked entries, unlike CheckedBasicInspectionList.
        /// </summary>
        [CrystalComplexTypeExpansionLevels(5)]
        public List<GrossPoint> BasicInspectionList
            => List.AsEnumerable().Where(x => x.IsBasicInspection).ToList();

        [CrystalComplexTypeExpansionLevels(5)]
        public List<GrossPoint> CheckedBasicInspectionList
            => List.AsEnumerable().Where(x => x.IsChecked)
                .Where(x => x.IsBasicInspection).ToList();

        /// <summary>
        /// Only checked entries that are not basic inspections are included, so an unchecked assist
        /// entry never appears here.
        /// </summary>
        [CrystalComplexTypeExpansionLevels(5)]
        public List<GrossPoint> AssistInspectionList
            => List.AsEnumerable().Where(x => x.IsChecked)
                .Where(x => !x.IsBasicInspection).ToList();

        /// <summary>
        /// Drops any entry whose InspectionName contains 最長スパン anywhere.
        /// </summary>
        [CrystalComplexTypeExpansionLevels(5)]
        public List<GrossPoint> ProcessAnalysisWithoutSpanList
            => List.AsEnumerable().Where(x => x.IsProcessAnalysis)
                .Where(x => !x.InspectionName.Contains("最長スパン")).ToList();

        /// <summary>
        /// Keeps only names that both start with 数唱 and end with 最長スパン.
        /// </summary>
        [CrystalComplexTypeExpansionLevels(5)]
        public List<GrossPoint> ProcessAnalysisCountingList
            => List.AsEnumerable().Where(x => x.IsProcessAnalysis)
                .Where(x => x.InspectionName.StartsWith("数唱"))
                .Where(x => x.InspectionName.EndsWith("最長スパン")).ToList();

        /// <summary>
        ///     強さと弱さの分析の計算が不可であるかどうかを取得/設定する
        /// </summary>
        public bool IsStrengthWeaknessIncalculable { get; set; }

        /// <summary>
        /// MemberwiseClone carries over IsStrengthWeaknessIncalculable. Adding to or removing from
        /// the clone's list leaves the original alone, but editing a shared GrossPoint shows in
        /// both.
        /// </summary>
        public GrossPointManager DeepCopy()
        {
            var clone = (GrossPointManager) MemberwiseClone();
            clone.List = new List<GrossPoint>(List);
            return clone;
        }

        public GrossPoint GetGrossPointByInspectionName(string inspectionName)
        {
            // Returns null when no name matches and throws when two or more share the name.
            return List.AsEnumerable().Where(x => x.InspectionName.Equals(inspectionName)).SingleOrDefault();
        }

        public List<GrossPoint> GetListByIndex(string physicalIndexName)
        {
            return List.AsEnumerable().Where(x => x.PhysicalIndexName.Equals(physicalIndexName)).ToList();
        }

        /// <summary>
        ///     指定した物理尺度名の素点を取り出し、チェックされていて素点の値が0のものだけを数える
        /// </summary>
        /// <param name="physicalIndexName">調査する物理尺度名</param>
        /// <returns>指定した物理尺度名のうち素点が0のものの数</returns>
        public int GetZeroGrossPointCountByIndex(string physicalIndexName)
        {
            // Only checked entries with Value exactly 0 are counted. Unchecked zeros and any
            // nonzero values are ignored.
            return
                GetListByIndex(physicalIndexName)
                    .AsEnumerable()
                    .Where(x => x.IsChecked)
                    .Where(x => x.Value == 0)
                    .Count();
        }
    }
}
