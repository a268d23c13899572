/*
 * Holds the list of DiscrepancyComparison entries that ConversionResult exposes. The constructor
 * creates an empty list, so callers can add entries without a null check.
 */
using System.Collections.Generic;
using CrystalDecisions.CrystalReports.Engine;

namespace Wais_Iv.Model.Conversion {
  public class DiscrepancyComparisonManager {
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public DiscrepancyComparisonManager() {
      List = new List<DiscrepancyComparison>();
    }

    /// <summary>
    /// ディスクレパンシーリスト
    /// </summary>
    [CrystalComplexTypeExpansionLevels(5)]
    public List<DiscrepancyComparison> List { get; set; }
  }
}
