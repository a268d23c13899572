/*
 * Holds one composite score row: index name, evaluation point sum, value, percentile rank, and two
 * confidence intervals stored as begin-end strings. The default constructor marks numbers as -1
 * and text as empty. The two Text properties split an interval string at '-', parse both bounds as
 * int, and turn each into a descriptive band with GetConfidenceIntervalString. The bands are
 * joined with a full-width dash. An empty interval string gives empty text.
 */
namespace Wais_Iv.Model.Conversion
{
    public class SynthesisScore
    {
        public SynthesisScore()
        {
            IndexName = string.Empty;
            EvaluationPointSum = -1;
            Value = -1;
            PercentileRank = string.Empty;
            ConfidenceInterval90 = string.Empty;
            ConfidenceInterval95 = string.Empty;
        }

        public SynthesisScore(string indexName, int evaluationPointSum, int value, string percentileRank,
            string confidenceInterval90, string confidenceInterval95)
        {
            IndexName = indexName;
            EvaluationPointSum = evaluationPointSum;
            Value = value;
            PercentileRank = percentileRank;
            ConfidenceInterval90 = confidenceInterval90;
            ConfidenceInterval95 = confidenceInterval95;
        }

        public string IndexName { get; set; }

        public int EvaluationPointSum { get; set; }

        public int Value { get; set; }

        public string PercentileRank { get; set; }

        public string ConfidenceInterval90 { get; set; }

        public string ConfidenceInterval95 { get; set; }

        public string ConfidenceInterval90Text
        {
            get
            {
                if (string.IsNullOrEmpty(ConfidenceInterval90))
                    return string.Empty;

                // The string must contain a '-' with an integer on each side. Without a dash,
                // numbers[1] is out of range, and a non-number makes int.Parse throw. For example,
                // "85-97" gives 平均の下－平均.
                var numbers = ConfidenceInterval90.Split('-');
                var begin = int.Parse(numbers[0]);
                var end = int.Parse(numbers[1]);

                return GetConfidenceIntervalString(begin) + "－" + GetConfidenceIntervalString(end);
            }
        }

        public string ConfidenceInterval95Text
        {
            get
            {
                if (string.IsNullOrEmpty(ConfidenceInterval95))
                    return string.Empty;

                // Same parsing as the 90% interval, with the same failure cases.
                var numbers = ConfidenceInterval95.Split('-');
                var begin = int.Parse(numbers[0]);
                var end = int.Parse(numbers[1]);

                return GetConfidenceIntervalString(begin) + "－" + GetConfidenceIntervalString(end);
            }
        }

        /// <summary>
        /// The bands are half-open and together cover every int, so the result is never empty. For
        /// example, 89 gives 平均の下, 90 and 109 give 平均, and 110 gives 平均の上.
        /// </summary>
        private string GetConfidenceIntervalString(int value)
        {
            var text = string.Empty;

            if (value < 70)
            {
                text = "非常に低い";
            }
            else if (70 <= value && value < 80)
            {
                text = "低い";
            }
            else if (80 <= value && value < 90)
            {
                text = "平均の下";
            }
            else if (90 <= value && value < 110)
            {
                text = "平均";
            }
            else if (110 <= value && value < 120)
            {
                text = "平均の上";
            }
            else if (120 <= value && value < 130)
            {
                text = "高い";
            }
            else if (130 <= value)
            {
                text = "非常に高い";
            }
            return text;
        }
    }
}
