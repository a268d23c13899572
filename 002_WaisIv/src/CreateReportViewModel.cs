namespace Wais_Iv
{
    /// <summary>
    /// 集計表作成画面の条件
    /// </summary>
    public class CreateReportViewModel
    {
        /// <summary>合成得点の信頼区間 0:90% 1:95%</summary>
        public int SS_ConfidenceInterval { get; set; }

        /// <summary>ディスクレパンシー比較の比較基準 0:全体 1:能力水準別</summary>
        public int DC_ComparisonStandard { get; set; }

        /// <summary>ディスクレパンシー比較の有意水準 0:.15 1:.05</summary>
        public int DC_SignificanceLevel { get; set; }

        /// <summary>強みと弱みの判定を10基本検査の平均と比較する 1:する</summary>
        public int SW_BasicInspectionAverageDifference { get; set; }

        /// <summary>強みと弱みの判定をVCI・PRIの3検査の平均と比較する 1:する</summary>
        public int SW_VCIAveragePRIAverageDifference { get; set; }

        /// <summary>強みと弱みの判定の有意水準 0:.15 1:.05</summary>
        public int SW_SignificanceLevel { get; set; }

        /// <summary>プロセス分析の有意水準 0:.15 1:.05</summary>
        public int PA_SignificanceLevel { get; set; }

        /// <summary>GAIを算出する 1:する</summary>
        public int OptionGAI { get; set; }

        /// <summary>下位検査間の比較1の検査名（空はなし）</summary>
        public string OptionCombination1_1 { get; set; }

        /// <summary>下位検査間の比較1の相手の検査名（空はなし）</summary>
        public string OptionCombination1_2 { get; set; }

        /// <summary>下位検査間の比較2の検査名（空はなし）</summary>
        public string OptionCombination2_1 { get; set; }

        /// <summary>下位検査間の比較2の相手の検査名（空はなし）</summary>
        public string OptionCombination2_2 { get; set; }
    }
}
