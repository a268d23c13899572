/*
 * Holds one row of a discrepancy comparison: a name, the kind of comparison, two scores and their
 * difference, the significance level text, the significance result and a base rate. Every number
 * starts at -1 as a marker for "not yet set", and the result text stays empty until the result is
 * 0 or 1.
 */
namespace Wais_Iv.Model.Conversion
{
    /// <summary>
    /// ディスクレパンシー比較の1行を格納するクラス
    /// 得点の -1 はまだ得点がない印
    /// </summary>
    public class DiscrepancyComparison
    {
        /// <summary>
        /// 比較の種類
        /// </summary>
        public enum LebelTypes
        {
            /// <summary>指標間</summary>
            Index,
            /// <summary>下位検査間</summary>
            LowerInspection,
            /// <summary>プロセス分析</summary>
            ProcessAnalysis
        }

        public DiscrepancyComparison()
        {
            Name = string.Empty;
            Score1 = -1;
            Score2 = -1;
            SignificanceLevel = string.Empty;
            // -1 は有意差の判定をしていない印
            SignificanceDifference = -1;
            // -1 here marks a base rate that has not been set yet.
            StandardPopRate = -1;
        }

        /// <summary>
        /// 比較名
        /// </summary>
        public string Name { get; set; }

        public LebelTypes LebelType { get; set; }

        /// <summary>
        /// Starts at -1. ScoreDifference does not look for that marker, so with one score unset it
        /// still subtracts; for example, 12 and -1 give 13.
        /// </summary>
        public int Score1 { get; set; }

        public int Score2 { get; set; }

        /// <summary>
        /// 得点の差（得点1－得点2）
        /// </summary>
        public int ScoreDifference => Score1 - Score2;

        /// <summary>
        /// 有意水準（.05 または .15）
        /// </summary>
        public string SignificanceLevel { get; set; }

        /// <summary>
        /// 有意差 1:あり 0:なし
        /// </summary>
        public int SignificanceDifference { get; set; }

        /// <summary>
        /// 有意差の表記
        /// </summary>
        public string SignificanceDifferenceText
        {
            get
            {
                switch (SignificanceDifference)
                {
                    case 1:
                        return "あり";
                    case 0:
                        return "なし";
                    // This covers the initial -1 and any value other than 0 or 1.
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// 標準出現率
        /// </summary>
        public double StandardPopRate { get; set; }
    }
}
