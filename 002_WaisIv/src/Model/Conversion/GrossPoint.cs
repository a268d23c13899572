/*
 * Holds one test score and the values later derived from it. The parameterized constructor turns
 * null inputs into -1 or false, and sets the derived fields to -1 or empty. It also sets MinRange
 * and MaxRange by matching InspectionName against two sets of string constants. The parameterless
 * constructor sets nothing, so ints stay 0 and strings stay null. The read-only properties all
 * branch on InspectionName to sort a test into an index group, a basic, assist or process-analysis
 * kind, and two sort orders. The Valid* properties switch to the alternate fields whenever
 * AlternateInspectionName is non-empty.
 */
namespace Wais_Iv.Model.Conversion {
  /// <summary>
  /// 素点を格納するクラス
  /// </summary>
  public class GrossPoint {
    
    /// <summary>
    /// コンストラクタ
    /// </summary>
    public GrossPoint() {
    }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="name">検査名</param>
    /// <param name="value">検査値</param>
    /// <param name="checkStatus">値チェック状態</param>
    public GrossPoint(string name, int? value, int? checkStatus = null) {
      // InspectionName drives every computed property below, and the switches compare it as an
      // exact string. A name that differs by even one character matches no case.
      InspectionName = name;
      // A null value is stored as -1, so GrossPoint("類似", null) gives a Value of -1, which lies
      // below its MinRange of 0.
      Value = value == null ? -1 : (int)value;
      // Only a checkStatus of exactly 1 sets IsChecked. Null, 0, 2 or any other number gives
      // false.
      IsChecked = checkStatus == null ? false : checkStatus == 1 ? true : false;
      // The derived fields start at -1 or empty here and are left to be filled in through their
      // setters.
      EvaluationPoint = -1;
      BaseEvaluationPoint = -1;
      SignificanceLevel = string.Empty;
      StrengthWeakness = string.Empty;
      DifferenceWithSign = string.Empty;
      // An empty AlternateInspectionName makes the Valid* properties return the primary values.
      // AlternateInspectionValue and AlternateInspectionEvaluationPoint are not set here and stay
      // 0.
      AlternateInspectionName = string.Empty;

      // 各検査数値の最小値、最大値
      switch(InspectionName) {
        // The two switches are independent. A name found in neither leaves MinRange and MaxRange
        // at 0, so its range is 0 to 0.
        case LowerInspectionItems.積木模様:
          MinRange = 0;
          MaxRange = 66;
          break;
        case LowerInspectionItems.類似:
          MinRange = 0;
          MaxRange = 36;
          break;
        case LowerInspectionItems.数唱:
          MinRange = 0;
          MaxRange = 48;
          break;
        case LowerInspectionItems.行列推理:
          MinRange = 0;
          MaxRange = 26;
          break;
        case LowerInspectionItems.単語:
          MinRange = 0;
          MaxRange = 55;
          break;
        case LowerInspectionItems.算数:
          MinRange = 0;
          MaxRange = 22;
          break;
        case LowerInspectionItems.記号探し:
          MinRange = 0;
          MaxRange = 60;
          break;
        case LowerInspectionItems.パズル:
          MinRange = 0;
          MaxRange = 26;
          break;
        case LowerInspectionItems.知識:
          MinRange = 0;
          MaxRange = 26;
          break;
        case LowerInspectionItems.符号:
          MinRange = 0;
          MaxRange = 135;
          break;
        case LowerInspectionItems.語音整列:
          MinRange = 0;
          MaxRange = 30;
          break;
        case LowerInspectionItems.バランス:
          MinRange = 0;
          MaxRange = 27;
          break;
        case LowerInspectionItems.理解:
          MinRange = 0;
          MaxRange = 34;
          break;
        case LowerInspectionItems.絵の抹消:
          MinRange = 0;
          MaxRange = 72;
          break;
        case LowerInspectionItems.絵の完成:
          MinRange = 0;
          MaxRange = 24;
          break;
      }

      // 過程分析値 各検査数値の最小値、最大値 
      switch(InspectionName) {
        // Process-analysis names use a full-width colon and never equal a LowerInspectionItems
        // name, so at most one switch sets the range. For example, 数唱：順唱 gets 0 to 16 here, while
        // 数唱 got 0 to 48 above.
        case ProcessAnalysisItems.積木模様_時間割増なし:
          MinRange = 0;
          MaxRange = 48;
          break;
        case ProcessAnalysisItems.数唱_順唱:
          MinRange = 0;
          MaxRange = 16;
          break;
        case ProcessAnalysisItems.数唱_逆唱:
          MinRange = 0;
          MaxRange = 16;
          break;
        case ProcessAnalysisItems.数唱_数整列:
          MinRange = 0;
          MaxRange = 16;
          break;
        case ProcessAnalysisItems.数唱_順唱の最長スパン:
          MinRange = 0;
          MaxRange = 9;
          break;
        case ProcessAnalysisItems.数唱_逆唱の最長スパン:
          MinRange = 0;
          MaxRange = 8;
          break;
        case ProcessAnalysisItems.数唱_数整列の最長スパン:
          MinRange = 0;
          MaxRange = 9;
          break;
        case ProcessAnalysisItems.語音整列_最長スパン:
          MinRange = 0;
          MaxRange = 7;
          break;
      }
    }

    /// <summary>
    /// 検査名を表す構造体 基本検査10種と補助検査5種の合計15種類
    /// </summary>
    public struct LowerInspectionItems {
      /// <summary>
      /// Each value equals its identifier, and the fifteen are declared in the same order that
      /// OrderBy numbers them, 0 to 14.
      /// </summary>
      public const string 積木模様 = "積木模様";
      public const string 類似 = "類似";
      public const string 数唱 = "数唱";
      public const string 行列推理 = "行列推理";
      public const string 単語 = "単語";
      public const string 算数 = "算数";
      public const string 記号探し = "記号探し";
      public const string パズル = "パズル";
      public const string 知識 = "知識";
      public const string 符号 = "符号";
      public const string 語音整列 = "語音整列";
      public const string バランス = "バランス";
      public const string 理解 = "理解";
      public const string 絵の抹消 = "絵の抹消";
      public const string 絵の完成 = "絵の完成";
    }

    /// <summary>
    /// 過程分析値を表す構造体
    /// </summary>
    public struct ProcessAnalysisItems {
      /// <summary>
      /// These values differ from their identifiers, because the underscore becomes a full-width
      /// colon. Compare against these constants rather than building the text from the identifier.
      /// </summary>
      public const string 積木模様_時間割増なし = "積木模様：時間割増なし";
      public const string 数唱_順唱 = "数唱：順唱";
      public const string 数唱_逆唱 = "数唱：逆唱";
      public const string 数唱_数整列 = "数唱：数整列";
      public const string 数唱_順唱の最長スパン = "数唱：順唱の最長スパン";
      public const string 数唱_逆唱の最長スパン = "数唱：逆唱の最長スパン";
      public const string 数唱_数整列の最長スパン = "数唱：数整列の最長スパン";
      public const string 語音整列_最長スパン = "語音整列：最長スパン";
    }

    /// <summary>
    /// 検査名
    /// </summary>
    public string InspectionName { get; set; }
    
    /// <summary>
    /// 検査値
    /// </summary>
    public int Value { get; set; }

    /// <summary>
    /// 値チェック状態
    /// 検査に変更がない場合是Checkedの値をとり、検査を変更した場合はUnCheckedの値をとる
    /// </summary>
    public bool IsChecked { get; set; }

    /// <summary>
    /// 最小値
    /// </summary>
    public int MinRange { get; set; }

    /// <summary>
    /// 最大値
    /// </summary>
    public int MaxRange { get; set; }

    /// <summary>
    /// 物理指標名を返す
    /// 物理指標名はPIQを構成している検査の右下に表示されている言語理解や知覚推理の文言
    /// </summary>
    public string PhysicalIndexName {
      // Each of the fifteen LowerInspectionItems names maps to exactly one group: 4 to VCI, 5 to
      // PRI, 3 to WMI and 3 to PSI. Process-analysis names and unknown names return empty.
      get {
        switch (InspectionName) {
          case LowerInspectionItems.類似:
          case LowerInspectionItems.単語:
          case LowerInspectionItems.知識:
          case LowerInspectionItems.理解:
            return "VCI";
          case LowerInspectionItems.積木模様:
          case LowerInspectionItems.行列推理:
          case LowerInspectionItems.パズル:
          case LowerInspectionItems.バランス:
          case LowerInspectionItems.絵の完成:
            return "PRI";
          case LowerInspectionItems.数唱:
          case LowerInspectionItems.算数:
          case LowerInspectionItems.語音整列:
            return "WMI";
          case LowerInspectionItems.記号探し:
          case LowerInspectionItems.符号:
          case LowerInspectionItems.絵の抹消:
            return "PSI";
          default:
            return string.Empty;
        }
      }
    }

    /// <summary>
    /// 論理指標名を返す
    /// 論理指標名は物理指標名の左下に表示されている
    /// </summary>
    public string LogicalIndexName {
      // The label is derived in two steps through PhysicalIndexName. For example, 算数 gives WMI and
      // then 3.ワーキングメモリー, while 数唱：順唱 gives empty at both steps.
      get {
        switch (
          PhysicalIndexName
        ) {
          case "VCI":
            return "1.言語理解";
          case "PRI":
            return "2.知覚推理";
          case "WMI":
            return "3.ワーキングメモリー";
          case "PSI":
            return "4.処理速度";
          default:
            return string.Empty;
        }
      }
    }

    /// <summary>
    /// 基本検査かを判定する
    /// </summary>
    public bool IsBasicInspection {
      // These ten names and the five in IsAssistInspection split the fifteen LowerInspectionItems
      // names with no overlap. Process-analysis names are false in both.
      get {
        switch (InspectionName) {
          case LowerInspectionItems.積木模様:
          case LowerInspectionItems.類似:
          case LowerInspectionItems.数唱:
          case LowerInspectionItems.行列推理:
          case LowerInspectionItems.単語:
          case LowerInspectionItems.算数:
          case LowerInspectionItems.記号探し:
          case LowerInspectionItems.パズル:
          case LowerInspectionItems.知識:
          case LowerInspectionItems.符号:
            return true;
          default:
            return false;
        }
      }
    }

    /// <summary>
    /// 補助検査かを判定する
    /// </summary>
    public bool IsAssistInspection {
      // These five names are the ones OrderBy numbers 10 to 14, and none of them has a
      // StrengthWeaknessOrderBy position other than -1.
      get {
        switch (InspectionName) {
          case LowerInspectionItems.理解:
          case LowerInspectionItems.語音整列:
          case LowerInspectionItems.バランス:
          case LowerInspectionItems.絵の完成:
          case LowerInspectionItems.絵の抹消:
            return true;
          default:
            return false;
        }
      }
    }

    /// <summary>
    /// 過程分析値かを判定する
    /// </summary>
    public bool IsProcessAnalysis {
      // This is true for exactly the eight ProcessAnalysisItems names, which are also the only
      // names that the constructor's second switch gives a range.
      get {
        switch (InspectionName) {
          case ProcessAnalysisItems.積木模様_時間割増なし:
          case ProcessAnalysisItems.数唱_順唱:
          case ProcessAnalysisItems.数唱_逆唱:
          case ProcessAnalysisItems.数唱_数整列:
          case ProcessAnalysisItems.数唱_順唱の最長スパン:
          case ProcessAnalysisItems.数唱_逆唱の最長スパン:
          case ProcessAnalysisItems.数唱_数整列の最長スパン:
          case ProcessAnalysisItems.語音整列_最長スパン:
            return true;
          default:
            return false;
        }
      }
    }
    
    /// <summary>
    /// 評価点
    /// </summary>
    public int EvaluationPoint { get; set; }

    /// <summary>
    /// 評価点の基準点
    /// </summary>
    public int BaseEvaluationPoint { get; set; }

    /// <summary>
    /// 有意差
    /// </summary>
    public string SignificanceLevel { get; set; }

    /// <summary>
    /// 強弱
    /// </summary>
    public string StrengthWeakness { get; set; }

    /// <summary>
    /// 差の有意性
    /// </summary>
    public string DifferenceWithSign { get; set; }

    /// <summary>
    /// 代替検査名
    /// </summary>
    public string AlternateInspectionName { get; set; }

    /// <summary>
    /// 代替検査での素点
    /// </summary>
    public int AlternateInspectionValue { get; set; }

    /// <summary>
    /// 代替検査での評価点
    /// </summary>
    public int AlternateInspectionEvaluationPoint { get; set; }

    /// <summary>
    /// 基準人口の比率
    /// </summary>
    public double StandardPopRate { get; set; }

    /// <summary>
    /// 並び順を返す
    /// </summary>
    public int OrderBy {
      // Basic tests get 0 to 9 and assist tests 10 to 14. Process-analysis and unknown names give
      // -1, which places them ahead of every test in an ascending sort.
      get {
        switch(InspectionName) {
          case LowerInspectionItems.積木模様:
            return 0;
          case LowerInspectionItems.類似:
            return 1;
          case LowerInspectionItems.数唱:
            return 2;
          case LowerInspectionItems.行列推理:
            return 3;
          case LowerInspectionItems.単語:
            return 4;
          case LowerInspectionItems.算数:
            return 5;
          case LowerInspectionItems.記号探し:
            return 6;
          case LowerInspectionItems.パズル:
            return 7;
          case LowerInspectionItems.知識:
            return 8;
          case LowerInspectionItems.符号:
            return 9;
          case LowerInspectionItems.語音整列:
            return 10;
          case LowerInspectionItems.バランス:
            return 11;
          case LowerInspectionItems.理解:
            return 12;
          case LowerInspectionItems.絵の抹消:
            return 13;
          case LowerInspectionItems.絵の完成:
            return 14;
          default:
            return -1;
        }
      }
    }

    /// <summary>
    /// 強弱の並び順を返す
    /// </summary>
    public int StrengthWeaknessOrderBy {
      // Only the ten basic names are ordered, grouped by PhysicalIndexName: VCI 0 to 2, PRI 3 to
      // 5, WMI 6 and 7, PSI 8 and 9. Every assist, process-analysis or unknown name gets -1.
      get {
        switch(InspectionName) {
          case LowerInspectionItems.類似:
            return 0;
          case LowerInspectionItems.単語:
            return 1;
          case LowerInspectionItems.知識:
            return 2;
          case LowerInspectionItems.積木模様:
            return 3;
          case LowerInspectionItems.行列推理:
            return 4;
          case LowerInspectionItems.パズル:
            return 5;
          case LowerInspectionItems.数唱:
            return 6;
          case LowerInspectionItems.算数:
            return 7;
          case LowerInspectionItems.記号探し:
            return 8;
          case LowerInspectionItems.符号:
            return 9;
          default:
            return -1;
        }
      }
    }

    /// <summary>
    /// 有効な検査名を返す
    /// 書き出し、表示するときはこのプロパティを使用すること
    /// </summary>
    public string ValidInspectionName {
      get {
        // A non-empty AlternateInspectionName wins and is wrapped in full-width parentheses, so an
        // alternate of 絵の完成 shows as （絵の完成）. Every name-based property above still uses
        // InspectionName.
        return string.IsNullOrEmpty(AlternateInspectionName) ? InspectionName : "（" + AlternateInspectionName + "）";
      }
    }
    
    /// <summary>
    /// 有効な値を返す
    /// 書き出し、表示するときはこのプロパティを使用すること
    /// </summary>
    public int ValidInspectionValue {
      get { 
        // This uses the same emptiness test as ValidInspectionName, so the name, value and
        // evaluation point always switch together. With an alternate set, this returns
        // AlternateInspectionValue even if it was never assigned, in which case it is 0.
        return string.IsNullOrEmpty(AlternateInspectionName) ? Value : AlternateInspectionValue;
      }
    }

    /// <summary>
    /// 有効な評価点を返す
    /// 書き出し、表示するときはこのプロパティを使用すること
    /// </summary>
    public int ValidEvaluationPoint {
      get {
        // This returns EvaluationPoint when no alternate is set. After the parameterized
        // constructor that value is -1 until it is assigned.
        return string.IsNullOrEmpty(AlternateInspectionName) ? EvaluationPoint : AlternateInspectionEvaluationPoint;
      }
    }

    /// <summary>
    /// 強弱のAverageを表示
    /// </summary>
    public double SwAverage { get; set; }
  }
}
