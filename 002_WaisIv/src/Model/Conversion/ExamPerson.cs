namespace Wais_Iv.Model.Conversion {
  /// <summary>
  /// 検査対象者情報を格納するクラス
  /// </summary>
  public class ExamPerson {

    /// <summary>
    /// 検査対象者名
    /// </summary>
    public string ExamineeName { get; set; }

    /// <summary>
    /// 検査対象者名（カタカナ）
    /// </summary>
    public string ExamineeNameKana { get; set; }

    /// <summary>
    /// 検査ID
    /// </summary>
    public string ExamId { get; set; }

    /// <summary>
    /// ユーザーID
    /// </summary>
    public string UserId { get; set; }

    /// <summary>
    /// 検査対象者性別
    /// </summary>
    public int ExamineeGender { get; set; }

    /// <summary>
    /// 検査対象者性別（日本語による性別表記）
    /// </summary>
    public string ExamineeGenderText {
      get {
        // Codes outside 0 to 2 yield an empty string, so reports print nothing instead of failing.
        switch(ExamineeGender) {
          case 0:// 男性
            return "男性";
          case 1:// 女性
            return "女性";
          case 2:// 未選択
            return "未選択";
          default:
            return string.Empty;
        }
      }
    }

    /// <summary>
    /// 検査対象者利き手
    /// </summary>
    public int ExamineeHand { get; set; }

    /// <summary>
    /// 検査対象者利き手（日本語による利き手表記）
    /// </summary>
    public string ExamineeHandText {
      get {
        // Only 0 and 1 are mapped; any other code yields an empty string.
        switch(ExamineeHand) {
          case 0:// 右
            return "右";
          case 1:
            return "左";
          default:
            return string.Empty;
        }
      }
    }

    /// <summary>
    /// 検査対象者生年（年）
    /// </summary>
    public int ExamineeBirthyear { get; set; }

    /// <summary>
    /// 検査対象者生年（月）
    /// </summary>
    public int ExamineeBirthmonth { get; set; }

    /// <summary>
    /// 検査対象者生年（日）
    /// </summary>
    public int ExamineeBirthday { get; set; }

    /// <summary>
    /// 検査対象者生年月日
    /// </summary>
    public string ExamineeBirthdayText {
      get {
        // Month and day are zero-padded to two digits but the year is not: 1985, 3, 7 gives
        // "1985/03/07".
        return string.Format("{0}/{1}/{2}",ExamineeBirthyear, ExamineeBirthmonth.ToString("D2"), ExamineeBirthday.ToString("D2"));
      }
    }

    /// <summary>
    /// 検査対象者年齢
    /// </summary>
    public string Age { get; set; }

    /// <summary>
    /// 検査年月日
    /// </summary>
    public int ExamDate { get; set; }

    /// <summary>
    /// 検査年月日（文字列）
    /// </summary>
    public string ExamDateText {
      get {
        // Assumes an eight-digit yyyyMMdd value: 20240105 becomes "2024/01/05". After the first
        // insert the string grows by one, so index 7 falls after the month. Fewer than seven
        // digits makes Insert throw ArgumentOutOfRangeException.
        return ExamDate.ToString().Insert(4, "/").Insert(7, "/");
      }
    }

    /// <summary>
    /// 検査実施場所
    /// </summary>
    public string ExamLocation { get; set; }

    /// <summary>
    /// 検査時間
    /// </summary>
    public string ExamDuration { get; set; }

    /// <summary>
    /// 検査方法
    /// </summary>
    public int ExamWay { get; set; }

    /// <summary>
    /// 検査者名
    /// </summary>
    public string InspectorName { get; set; }

    /// <summary>
    /// 検査者名（カタカナ）
    /// </summary>
    public string InspectorNameKana { get; set; }

    /// <summary>
    /// 検査者資格
    /// </summary>
    public string InspectorQualification { get; set; }

    /// <summary>
    /// 検査目的
    /// </summary>
    public string ExamPurpose { get; set; }

    /// <summary>
    /// 変更方法
    /// </summary>
    public string ModifiedWay { get; set; }
  }
}
