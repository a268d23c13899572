/*
 * Holds one on/off flag for each output section. Each flag starts false, as bool fields do, until
 * it is set.
 */
namespace Wais_Iv.Model.Entity
{
    /// <summary>
    /// 出力対象クラス
    /// </summary>
    public class OutputTarget
    {
        public bool SynthesisScoreTable { get; set; }
        public bool SynthesisScoreGraph { get; set; }
        public bool EvaluationScoreTable { get; set; }
        public bool EvaluationScoreGraph { get; set; }
        public bool DiscrepancyComparisonTable { get; set; }
        public bool StrengthWeaknessTable { get; set; }
        public bool ProcessAnalysis { get; set; }
        public bool GrossPointTable { get; set; }
        public bool Observation { get; set; }
    }
}
