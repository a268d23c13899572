using CrystalDecisions.CrystalReports.Engine;

namespace Wais_Iv.Model.Conversion {
  /// <summary>
  /// 各検査の換算結果を格納するクラス
  /// </summary>
  public class ConversionResult {
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ConversionResult() {
      // Status starts false and Message empty, so a result is treated as failed until the
      // conversion explicitly marks it successful.
      Status = false;
      Message = string.Empty;
      ExamPersonInfo = new ExamPerson();
      // The three managers stay null until conversion fills them; report code must check for null
      // before expanding them.
      GrossPointManager = null;
      GrossPointIndexManager = null;
      DiscrepancyComparisonManager = null;
    }

    /// <summary>
    /// 換算の成功有無
    /// </summary>
    public bool Status { get; set; }

    /// <summary>
    /// エラー文を入れる
    /// </summary>
    public string Message { get; set; }

    /// <summary>
    /// 検査対象者情報
    /// </summary>
    [CrystalComplexTypeExpansionLevels(5)]
    public ExamPerson ExamPersonInfo { get; set; }

    /// <summary>
    /// 素点リスト
    /// </summary>
    [CrystalComplexTypeExpansionLevels(5)]
    public GrossPointManager GrossPointManager { get; set; }

    /// <summary>
    /// 合成得点リスト
    /// </summary>
    [CrystalComplexTypeExpansionLevels(5)]
    public GrossPointIndexManager GrossPointIndexManager { get; set; }

    /// <summary>
    /// ディスクレパンシーリストを格納
    /// </summary>
    [CrystalComplexTypeExpansionLevels(5)]
    public DiscrepancyComparisonManager DiscrepancyComparisonManager { get; set; }
  }
}
