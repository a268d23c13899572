/*
 * Holds the identifying values of one exam record: user id, examinee name, birth year, month and
 * day as separate integers, and the exam date as one integer. The constructor sets them, but every
 * property stays writable afterwards.
 */
namespace Wais_Iv.Model.Entity
{
    /// <summary>
    /// ExamMaster.csvのソート指定用
    /// 被検査者の、氏名、人物、生年月日、実施日のプロパティを持つ。
    /// </summary>
    public sealed class ExamPrimaryKey
    {
        /// <summary>
        /// オブジェクトを初期化する。
        /// </summary>
        public ExamPrimaryKey
                                (string userId,string examineeName, int birthYear, 
                                 int birthMonth, int birthDay, int examdate)
        {
            // The values are stored exactly as passed, with no range or null checks. The lowercase
            // examdate parameter feeds ExamDate.
            this.UserId = userId;
            this.ExamineeName = examineeName;
            this.BirthYear = birthYear;
            this.BirthMonth = birthMonth;
            this.BirthDay = birthDay;
            this.ExamDate = examdate;
        }

        /// <summary>
        /// ユーザーID
        /// </summary> 
        public string UserId { get; set; }

        /// <summary>
        /// 被検査者の氏名
        /// </summary> 
        public string ExamineeName { get; set; }

        /// <summary>
        /// 被検査者の生年月日
        /// </summary> 
        public int BirthYear { get; set; }
        /// <summary>
        /// Month and day are plain ints, so out-of-range values such as 0 or 13 are accepted.
        /// </summary>
        public int BirthMonth { get; set; }
        public int BirthDay { get; set; }


        /// <summary>
        /// 実施日
        /// </summary> 
        public int ExamDate { get; set; }


    }
}
