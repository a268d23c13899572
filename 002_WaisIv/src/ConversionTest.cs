/*
 * Builds fixed exam records, runs them through ConversionLogic.Execute, and writes the resulting
 * score tables to a Shift_JIS CSV file. Test repeats one record 9999 times on a single
 * ConversionLogic instance with no report options. Test_Pattern1 to Test_Pattern6 each pair one
 * record with a CreateReportViewModel and return what a fresh instance computes. The six patterns
 * differ only in identity fields, a few subtest check flags or raw scores, and OptionGAI. Output
 * and CsvOutput read a ConversionResult through the same manager lists and filters. CsvOutput
 * turns each selection into a block of comma-separated lines and saves the blocks under a
 * timestamped file name.
 */
using Wais_Iv.Model.Conversion;

namespace Wais_Iv
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.IO;
    using Model.Entity;

    /// <summary>
    /// The class has no fields, so every method works only on its own locals and arguments, and the
    /// methods can be called in any order without affecting one another.
    /// </summary>
    public class ConversionTest
    {
        /// <summary>
        /// Timing run: the same record is fed to one ConversionLogic instance 9999 times, since the
        /// loop counter starts at 1 and stops before 10000. The computed results are not collected.
        /// </summary>
        public static ConversionResult Test()
        {
            var list = new List<ExamMaster>();

            // t1 and t2 are read on either side of the loop and the logic release, so their
            // difference is the wall-clock time of all Execute calls.
            var t1 = DateTime.Now;
            // These hold the same birth and exam dates that the record below carries, split into
            // year, month and day fields for the birth date and packed into examdate.
            var d1 = new DateTime(1992, 2, 1);
            var d2 = new DateTime(2018, 9, 4);

            var logic = new ConversionLogic();

            // Every pass builds an identical record, so each call gets the same input and only the
            // shared logic instance carries over between passes.
            for (var i = 1; i < 10000; i++)
            {
                // The record is rebuilt from scratch on every pass, so any change Execute makes to
                // its input cannot leak into the next pass. examdate and last_modified_date are
                // yyyyMMdd integers; the birth date uses three separate fields.
                var master = new ExamMaster()
                {
                    examinee_name = "テストパターン1",
                    examinee_birthyear = 1992,
                    examinee_birthmonth = 2,
                    examinee_birthday = 1,
                    examdate = 20180904,
                    examinee_name_kana = "テストパターンイチ",
                    examinee_gender = 0,
                    examinee_hand = 0,
                    exam_id = "10000001",
                    exam_location = "brivifen 8F",
                    exam_duration = "60分",
                    exam_purpose = "テストのため。",
                    exam_way = 2, //	検査実施方法	“1：標準実施

                    //2：修正した方法で実施
                    //3：省略して実施“
                    modified_way = "修正した方法で実施",
                    inspector_name = "検査太郎",
                    inspector_name_kana = "ケンサタロウ",
                    inspector_qualification = "認証心理師",
                    s_blockdesign = 61,
                    s_blockdesign_check = 1,
                    s_similarities = 24,
                    s_similarities_check = 1,
                    s_counting = 32,
                    s_counting_check = 1,
                    s_array = 19,
                    s_array_check = 1,
                    s_ward = 44,
                    s_ward_check = 1,
                    s_math = 20,
                    s_math_check = 1,
                    s_symbolsearch = 50,
                    s_symbolsearch_check = 1,
                    s_puzzles = 20,
                    s_puzzles_check = 1,
                    s_knowledge = 22,
                    s_knowledge_check = 1,
                    s_sign = 108,
                    s_sign_check = 1,
                    s_sow = 24,
                    s_sow_check = 0,
                    s_ballance = 21,
                    s_ballance_check = 0,
                    s_understanding = 15,
                    s_understanding_check = 0,
                    s_pic_cancellation = 50,
                    s_pic_cancellation_check = 0,
                    s_pic_completion = 16,
                    s_pic_completion_check = 0,
                    p_blockdesign = 44,
                    p_counting_order = 13,
                    p_counting_reverse = 8,
                    p_counting_align = 11,
                    p_counting_order_max = 3,
                    p_counting_reverse_max = 5,
                    p_counting_align_max = 6,
                    p_sow_max = 4,
                    //	自由記述	環境、動機づけ、課題への方略・態度、文脈効果等

                    b_impression = "",
                    b_attitude = "",
                    b_attention = "",
                    b_emotion = "",
                    b_lang_feature = "",
                    b_audio_visual = "",
                    b_other = "",
                    user_id = "20000001",
                    last_modified_date = 20180904
                };

                // A null model and true as the third argument are passed here, whereas every
                // pattern below passes a filled view model and false. The returned
                // ConversionResult is dropped on each pass.
                logic.Execute(master, null, true);
            }

            // Clearing the reference before t2 is read leaves the loop's instance unreachable when
            // the end time is taken.
            logic = null;
            var t2 = DateTime.Now;

            // Callers get an empty ConversionResult, not the output of any Execute call, so the
            // caller cannot check values from this run.
            return new ConversionResult();

        }

        /// <summary>
        /// Baseline pattern. The first ten subtests (s_blockdesign through s_sign) have check flag
        /// 1 and the last five (s_sow through s_pic_completion) have 0. Every report option is 0
        /// except the basic-average strength and weakness switch, which is 1.
        /// </summary>
        public static ConversionResult Test_Pattern1()
        {
            var result = new ConversionResult();

            // The other patterns copy this record and change only a few fields. Pattern 3 and
            // pattern 4 change the check flags of s_similarities and s_understanding, pattern 5
            // changes the raw score of s_similarities, and pattern 6 changes the check flag of
            // s_math. Comparing their results against this one isolates the effect of each change.
            var master = new ExamMaster()
            {
                examinee_name = "テストパターン1",
                examinee_birthyear = 1992,
                examinee_birthmonth = 2,
                examinee_birthday = 1,
                examdate = 20180904,
                examinee_name_kana = "テストパターンイチ",
                examinee_gender = 0,
                examinee_hand = 0,
                exam_id = "10000001",
                exam_location = "brivifen 8F",
                exam_duration = "60分",
                exam_purpose = "テストのため。",
                exam_way = 2, //	検査実施方法	“1 : 標準実施

                //                      2 : 修正した方法で実施
                //              3 : 省略して実施“
                modified_way = "修正した方法で実施",
                inspector_name = "検査太郎",
                inspector_name_kana = "ケンサタロウ",
                inspector_qualification = "認証心理師",
                s_blockdesign = 61,
                s_blockdesign_check = 1,
                s_similarities = 24,
                s_similarities_check = 1,
                s_counting = 32,
                s_counting_check = 1,
                s_array = 19,
                s_array_check = 1,
                s_ward = 44,
                s_ward_check = 1,
                s_math = 20,
                s_math_check = 1,
                s_symbolsearch = 50,
                s_symbolsearch_check = 1,
                s_puzzles = 20,
                s_puzzles_check = 1,
                s_knowledge = 22,
                s_knowledge_check = 1,
                s_sign = 108,
                s_sign_check = 1,
                s_sow = 24,
                s_sow_check = 0,
                s_ballance = 21,
                s_ballance_check = 0,
                s_understanding = 15,
                s_understanding_check = 0,
                s_pic_cancellation = 50,
                s_pic_cancellation_check = 0,
                s_pic_completion = 16,
                s_pic_completion_check = 0,
                p_blockdesign = 44,
                p_counting_order = 13,
                p_counting_reverse = 8,
                p_counting_align = 11,
                p_counting_order_max = 3,
                p_counting_reverse_max = 5,
                p_counting_align_max = 6,
                p_sow_max = 4,
                //	自由記述	環境、動機づけ、課題への方略・態度、文脈効果等

                b_impression = "",
                b_attitude = "",
                b_attention = "",
                b_emotion = "",
                b_lang_feature = "",
                b_audio_visual = "",
                b_other = "",
                user_id = "20000001",
                last_modified_date = 20180904
            };

            // All seven report options used by the patterns are assigned here, so a pattern's
            // result never depends on the view model's defaults for them. SS_ConfidenceInterval =
            // 0 makes CsvOutput print the 90 percent interval column when this model is passed to
            // it.
            var model = new CreateReportViewModel();
            //【信頼区間】CreateException.SS_ confidenceInterval:0
            //１：９０％
            //２：９５％
            //比較の基準
            model.SS_ConfidenceInterval = 0;
            //		【合成得点】
            //DiscrepancyComparison:0
            //１：検査ごとの平均との比較
            //２：群指標との比較
            model.DC_ComparisonStandard = 0;
            //		【差の有意水準】
            //DiscrepancyComparison:0
            //１：1%
            //２：5%
            model.DC_SignificanceLevel = 0;
            //		【強みと弱みの判定】
            //StrengthWeakness:1
            //１：差の基礎検査平均との比較
            //２：品質的観察（VCI／PRI内）平均値との比較
            model.SW_BasicInspectionAverageDifference = 1;
            // Of the two strength and weakness switches, only the basic-test average one is on.
            // The patterns never turn both on together.
            model.SW_VCIAveragePRIAverageDifference = 0;
            //【品質的観察の有意水準】PersonalityApproach :0
            //		１：５％
            //２：９％
            model.PA_SignificanceLevel = 0;
            //	【GAI算出時検査利用】
            //GAIHandling:0
            //		１　言語性検査の出力結果を流用（言語性検査課題を実施している場合）
            //２　言語性検査を考慮しない標準版の出力結果を流用（言語性検査課題を実施していない場合）
            model.OptionGAI = 0;

            // A new instance per pattern means no ConversionLogic instance is reused between
            // patterns. The Execute result is returned unchanged.
            var logic = new ConversionLogic();
            return logic.Execute(master, model, false);
        }


        /// <summary>
        /// Same subtest data and options as pattern 1, except for the name, exam_id and user_id and
        /// for OptionGAI, which is 1 here instead of 0. It shows how the GAI option alone changes
        /// the result.
        /// </summary>
        public static ConversionResult Test_Pattern2()
        {
            var result = new ConversionResult();

            var master = new ExamMaster()
            {
                examinee_name = "テストパターン2",
                examinee_birthyear = 1992,
                examinee_birthmonth = 2,
                examinee_birthday = 1,
                examdate = 20180904,
                examinee_name_kana = "テストパターンニ",
                examinee_gender = 0,
                examinee_hand = 0,
                exam_id = "10000002",
                exam_location = "brivifen 8F",
                exam_duration = "60分",
                exam_purpose = "テストのため。",
                exam_way = 2, //	検査実施方法	“1 : 標準実施

                //                      2 : 修正した方法で実施
                //              3 : 省略して実施“
                modified_way = "修正した方法で実施",
                inspector_name = "検査太郎",
                inspector_name_kana = "ケンサタロウ",
                inspector_qualification = "認証心理師",
                s_blockdesign = 61,
                s_blockdesign_check = 1,
                s_similarities = 24,
                s_similarities_check = 1,
                s_counting = 32,
                s_counting_check = 1,
                s_array = 19,
                s_array_check = 1,
                s_ward = 44,
                s_ward_check = 1,
                s_math = 20,
                s_math_check = 1,
                s_symbolsearch = 50,
                s_symbolsearch_check = 1,
                s_puzzles = 20,
                s_puzzles_check = 1,
                s_knowledge = 22,
                s_knowledge_check = 1,
                s_sign = 108,
                s_sign_check = 1,
                s_sow = 24,
                s_sow_check = 0,
                s_ballance = 21,
                s_ballance_check = 0,
                s_understanding = 15,
                s_understanding_check = 0,
                s_pic_cancellation = 50,
                s_pic_cancellation_check = 0,
                s_pic_completion = 16,
                s_pic_completion_check = 0,
                p_blockdesign = 44,
                p_counting_order = 13,
                p_counting_reverse = 8,
                p_counting_align = 11,
                p_counting_order_max = 3,
                p_counting_reverse_max = 5,
                p_counting_align_max = 6,
                p_sow_max = 4,
                //	自由記述	環境、動機づけ、課題への方略・態度、文脈効果等

                b_impression = "",
                b_attitude = "",
                b_attention = "",
                b_emotion = "",
                b_lang_feature = "",
                b_audio_visual = "",
                b_other = "",
                user_id = "20000002",
                last_modified_date = 20180904
            };

            // The options match pattern 1 until OptionGAI, which is set to 1 at the end of this
            // block.
            var model = new CreateReportViewModel();
            //【信頼区間】CreateException.SS_ confidenceInterval:0
            //１：９０％
            //２：９５％
            //比較の基準
            model.SS_ConfidenceInterval = 0;
            //		【合成得点】
            //DiscrepancyComparison:0
            //１：検査ごとの平均との比較
            //２：群指標との比較
            model.DC_ComparisonStandard = 0;
            //		【差の有意水準】
            //DiscrepancyComparison:0
            //１：1%
            //２：5%
            model.DC_SignificanceLevel = 0;
            //		【強みと弱みの判定】
            //StrengthWeakness:1
            //１：差の基礎検査平均との比較
            //２：品質的観察（VCI／PRI内）平均値との比較
            model.SW_BasicInspectionAverageDifference = 1;
            model.SW_VCIAveragePRIAverageDifference = 0;
            //【品質的観察の有意水準】PersonalityApproach :0
            //		１：５％
            //２：９％
            model.PA_SignificanceLevel = 0;
            //	【GAI算出時検査利用】
            //GAIHandling:0
            //		１　言語性検査の出力結果を流用（言語性検査課題を実施している場合）
            //２　言語性検査を考慮しない標準版の出力結果を流用（言語性検査課題を実施していない場合）
            model.OptionGAI = 1;

            // Fresh instance, as in pattern 1, so the OptionGAI difference is the only setting
            // that changes between the two runs.
            var logic = new ConversionLogic();
            return logic.Execute(master, model, false);
        }

        /// <summary>
        /// Moves one subtest out of the checked set and another in: s_similarities_check becomes 0
        /// and s_understanding_check becomes 1. The checked count stays at ten. OptionGAI is 1.
        /// </summary>
        public static ConversionResult Test_Pattern3()
        {
            var result = new ConversionResult();

            // Only the two check flags named above differ from pattern 1's record; the raw scores
            // are identical.
            var master = new ExamMaster()
            {
                examinee_name = "テストパターン3",
                examinee_birthyear = 1992,
                examinee_birthmonth = 2,
                examinee_birthday = 1,
                examdate = 20180904,
                examinee_name_kana = "テストパターンサン",
                examinee_gender = 0,
                examinee_hand = 0,
                exam_id = "10000003",
                exam_location = "brivifen 8F",
                exam_duration = "60分",
                exam_purpose = "テストのため。",
                exam_way = 2, //	検査実施方法	“1 : 標準実施

                //                      2 : 修正した方法で実施
                //              3 : 省略して実施“
                modified_way = "修正した方法で実施",
                inspector_name = "検査太郎",
                inspector_name_kana = "ケンサタロウ",
                inspector_qualification = "認証心理師",
                s_blockdesign = 61,
                s_blockdesign_check = 1,
                s_similarities = 24,
                s_similarities_check = 0,
                s_counting = 32,
                s_counting_check = 1,
                s_array = 19,
                s_array_check = 1,
                s_ward = 44,
                s_ward_check = 1,
                s_math = 20,
                s_math_check = 1,
                s_symbolsearch = 50,
                s_symbolsearch_check = 1,
                s_puzzles = 20,
                s_puzzles_check = 1,
                s_knowledge = 22,
                s_knowledge_check = 1,
                s_sign = 108,
                s_sign_check = 1,
                s_sow = 24,
                s_sow_check = 0,
                s_ballance = 21,
                s_ballance_check = 0,
                s_understanding = 15,
                s_understanding_check = 1,
                s_pic_cancellation = 50,
                s_pic_cancellation_check = 0,
                s_pic_completion = 16,
                s_pic_completion_check = 0,
                p_blockdesign = 44,
                p_counting_order = 13,
                p_counting_reverse = 8,
                p_counting_align = 11,
                p_counting_order_max = 3,
                p_counting_reverse_max = 5,
                p_counting_align_max = 6,
                p_sow_max = 4,
                //	自由記述	環境、動機づけ、課題への方略・態度、文脈効果等

                b_impression = "",
                b_attitude = "",
                b_attention = "",
                b_emotion = "",
                b_lang_feature = "",
                b_audio_visual = "",
                b_other = "",
                user_id = "20000003",
                last_modified_date = 20180904
            };

            // Same option values as pattern 2, with OptionGAI 1, so any difference from pattern 2
            // comes from the swapped check flags.
            var model = new CreateReportViewModel();
            //【信頼区間】CreateException.SS_ confidenceInterval:0
            //１：９０％
            //２：９５％
            //比較の基準
            model.SS_ConfidenceInterval = 0;
            //		【合成得点】
            //DiscrepancyComparison:0
            //１：検査ごとの平均との比較
            //２：群指標との比較
            model.DC_ComparisonStandard = 0;
            //		【差の有意水準】
            //DiscrepancyComparison:0
            //１：1%
            //２：5%
            model.DC_SignificanceLevel = 0;
            //		【強みと弱みの判定】
            //StrengthWeakness:1
            //１：差の基礎検査平均との比較
            //２：品質的観察（VCI／PRI内）平均値との比較
            model.SW_BasicInspectionAverageDifference = 1;
            model.SW_VCIAveragePRIAverageDifference = 0;
            //【品質的観察の有意水準】PersonalityApproach :0
            //		１：５％
            //２：９％
            model.PA_SignificanceLevel = 0;
            //	【GAI算出時検査利用】
            //GAIHandling:0
            //		１　言語性検査の出力結果を流用（言語性検査課題を実施している場合）
            //２　言語性検査を考慮しない標準版の出力結果を流用（言語性検査課題を実施していない場合）
            model.OptionGAI = 1;

            var logic = new ConversionLogic();
            return logic.Execute(master, model, false);
        }

        /// <summary>
        /// Drops s_similarities from the checked set without adding s_understanding, so nine
        /// subtests are checked. This is the case between pattern 1 and pattern 3. OptionGAI is 1.
        /// </summary>
        public static ConversionResult Test_Pattern4()
        {
            var result = new ConversionResult();

            // s_similarities_check is 0 and s_understanding_check stays 0; every other field
            // except identity matches pattern 1.
            var master = new ExamMaster()
            {
                examinee_name = "テストパターン4",
                examinee_birthyear = 1992,
                examinee_birthmonth = 2,
                examinee_birthday = 1,
                examdate = 20180904,
                examinee_name_kana = "テストパターンシ",
                examinee_gender = 0,
                examinee_hand = 0,
                exam_id = "10000004",
                exam_location = "brivifen 8F",
                exam_duration = "60分",
                exam_purpose = "テストのため。",
                exam_way = 2, //	検査実施方法	“1 : 標準実施

                //                      2 : 修正した方法で実施
                //              3 : 省略して実施“
                modified_way = "修正した方法で実施",
                inspector_name = "検査太郎",
                inspector_name_kana = "ケンサタロウ",
                inspector_qualification = "認証心理師",
                s_blockdesign = 61,
                s_blockdesign_check = 1,
                s_similarities = 24,
                s_similarities_check = 0,
                s_counting = 32,
                s_counting_check = 1,
                s_array = 19,
                s_array_check = 1,
                s_ward = 44,
                s_ward_check = 1,
                s_math = 20,
                s_math_check = 1,
                s_symbolsearch = 50,
                s_symbolsearch_check = 1,
                s_puzzles = 20,
                s_puzzles_check = 1,
                s_knowledge = 22,
                s_knowledge_check = 1,
                s_sign = 108,
                s_sign_check = 1,
                s_sow = 24,
                s_sow_check = 0,
                s_ballance = 21,
                s_ballance_check = 0,
                s_understanding = 15,
                s_understanding_check = 0,
                s_pic_cancellation = 50,
                s_pic_cancellation_check = 0,
                s_pic_completion = 16,
                s_pic_completion_check = 0,
                p_blockdesign = 44,
                p_counting_order = 13,
                p_counting_reverse = 8,
                p_counting_align = 11,
                p_counting_order_max = 3,
                p_counting_reverse_max = 5,
                p_counting_align_max = 6,
                p_sow_max = 4,
                //	自由記述	環境、動機づけ、課題への方略・態度、文脈効果等
                b_impression = "",
                b_attitude = "",
                b_attention = "",
                b_emotion = "",
                b_lang_feature = "",
                b_audio_visual = "",
                b_other = "",
                user_id = "20000004",
                last_modified_date = 20180904
            };

            // The options repeat pattern 2 and pattern 3, so this pattern differs from pattern 3
            // only in the s_understanding check flag.
            var model = new CreateReportViewModel();
            //【信頼区間】CreateException.SS_ confidenceInterval:0
            //１：９０％
            //２：９５％
            //比較の基準
            model.SS_ConfidenceInterval = 0;
            //		【合成得点】
            //DiscrepancyComparison:0
            //１：検査ごとの平均との比較
            //２：群指標との比較
            model.DC_ComparisonStandard = 0;
            //		【差の有意水準】
            //DiscrepancyComparison:0
            //１：1%
            //２：5%
            model.DC_SignificanceLevel = 0;
            //		【強みと弱みの判定】
            //StrengthWeakness:1
            //１：差の基礎検査平均との比較
            //２：品質的観察（VCI／PRI内）平均値との比較
            model.SW_BasicInspectionAverageDifference = 1;
            model.SW_VCIAveragePRIAverageDifference = 0;
            //【品質的観察の有意水準】PersonalityApproach :0
            //		１：５％
            //２：９％
            model.PA_SignificanceLevel = 0;
            //	【GAI算出時検査利用】
            //GAIHandling:0
            //		１　言語性検査の出力結果を流用（言語性検査課題を実施している場合）
            //２　言語性検査を考慮しない標準版の出力結果を流用（言語性検査課題を実施していない場合）
            model.OptionGAI = 1;

            var logic = new ConversionLogic();
            return logic.Execute(master, model, false);
        }
        
        /// <summary>
        /// Keeps s_similarities checked but gives it a raw score of 0. All ten original subtests
        /// stay checked, and only that one value differs from pattern 2. OptionGAI is 1.
        /// </summary>
        public static ConversionResult Test_Pattern5()
        {
            var result = new ConversionResult();

            // s_similarities = 0 together with s_similarities_check = 1 is the only data change
            // from pattern 1.
            var master = new ExamMaster()
            {
                examinee_name = "テストパターン5",
                examinee_birthyear = 1992,
                examinee_birthmonth = 2,
                examinee_birthday = 1,
                examdate = 20180904,
                examinee_name_kana = "テストパターンゴ",
                examinee_gender = 0,
                examinee_hand = 0,
                exam_id = "10000005",
                exam_location = "brivifen 8F",
                exam_duration = "60分",
                exam_purpose = "テストのため。",
                exam_way = 2, //	検査実施方法	“1 : 標準実施

                //                      2 : 修正した方法で実施
                //              3 : 省略して実施“
                modified_way = "修正した方法で実施",
                inspector_name = "検査太郎",
                inspector_name_kana = "ケンサタロウ",
                inspector_qualification = "認証心理師",
                s_blockdesign = 61,
                s_blockdesign_check = 1,
                s_similarities = 0,
                s_similarities_check = 1,
                s_counting = 32,
                s_counting_check = 1,
                s_array = 19,
                s_array_check = 1,
                s_ward = 44,
                s_ward_check = 1,
                s_math = 20,
                s_math_check = 1,
                s_symbolsearch = 50,
                s_symbolsearch_check = 1,
                s_puzzles = 20,
                s_puzzles_check = 1,
                s_knowledge = 22,
                s_knowledge_check = 1,
                s_sign = 108,
                s_sign_check = 1,
                s_sow = 24,
                s_sow_check = 0,
                s_ballance = 21,
                s_ballance_check = 0,
                s_understanding = 15,
                s_understanding_check = 0,
                s_pic_cancellation = 50,
                s_pic_cancellation_check = 0,
                s_pic_completion = 16,
                s_pic_completion_check = 0,
                p_blockdesign = 44,
                p_counting_order = 13,
                p_counting_reverse = 8,
                p_counting_align = 11,
                p_counting_order_max = 3,
                p_counting_reverse_max = 5,
                p_counting_align_max = 6,
                p_sow_max = 4,
                //	自由記述	環境、動機づけ、課題への方略・態度、文脈効果等

                b_impression = "",
                b_attitude = "",
                b_attention = "",
                b_emotion = "",
                b_lang_feature = "",
                b_audio_visual = "",
                b_other = "",
                user_id = "20000005",
                last_modified_date = 20180904
            };

            // Same options as pattern 2, so pattern 2 and this pattern compare a raw score of 24
            // against 0 for the same subtest.
            var model = new CreateReportViewModel();
            //【信頼区間】CreateException.SS_ confidenceInterval:0
            //１：９０％
            //２：９５％
            //比較の基準
            model.SS_ConfidenceInterval = 0;
            //		【合成得点】
            //DiscrepancyComparison:0
            //１：検査ごとの平均との比較
            //２：群指標との比較
            model.DC_ComparisonStandard = 0;
            //		【差の有意水準】
            //DiscrepancyComparison:0
            //１：1%
            //２：5%
            model.DC_SignificanceLevel = 0;
            //		【強みと弱みの判定】
            //StrengthWeakness:1
            //１：差の基礎検査平均との比較
            //２：品質的観察（VCI／PRI内）平均値との比較
            model.SW_BasicInspectionAverageDifference = 1;
            model.SW_VCIAveragePRIAverageDifference = 0;
            //【品質的観察の有意水準】PersonalityApproach :0
            //		１：５％
            //２：９％
            model.PA_SignificanceLevel = 0;
            //	【GAI算出時検査利用】
            //GAIHandling:0
            //		１　言語性検査の出力結果を流用（言語性検査課題を実施している場合）
            //２　言語性検査を考慮しない標準版の出力結果を流用（言語性検査課題を実施していない場合）
            model.OptionGAI = 1;

            var logic = new ConversionLogic();
            return logic.Execute(master, model, false);
        }

        /// <summary>
        /// Unchecks s_math and keeps OptionGAI at 0, as in pattern 1. It is the only pattern that
        /// removes a subtest while using the first GAI option.
        /// </summary>
        public static ConversionResult Test_Pattern6()
        {
            var result = new ConversionResult();

            // s_math_check = 0 is the only data change from pattern 1. s_similarities and
            // s_understanding keep pattern 1's flags.
            var master = new ExamMaster()
            {
                examinee_name = "テストパターン6",
                examinee_birthyear = 1992,
                examinee_birthmonth = 2,
                examinee_birthday = 1,
                examdate = 20180904,
                examinee_name_kana = "テストパターンロク",
                examinee_gender = 0,
                examinee_hand = 0,
                exam_id = "10000006",
                exam_location = "brivifen 8F",
                exam_duration = "60分",
                exam_purpose = "テストのため。",
                exam_way = 2, //	検査実施方法	“1 : 標準実施

                //                      2 : 修正した方法で実施
                //              3 : 省略して実施“
                modified_way = "修正した方法で実施",
                inspector_name = "検査太郎",
                inspector_name_kana = "ケンサタロウ",
                inspector_qualification = "認証心理師",
                s_blockdesign = 61,
                s_blockdesign_check = 1,
                s_similarities = 24,
                s_similarities_check = 1,
                s_counting = 32,
                s_counting_check = 1,
                s_array = 19,
                s_array_check = 1,
                s_ward = 44,
                s_ward_check = 1,
                s_math = 20,
                s_math_check = 0,
                s_symbolsearch = 50,
                s_symbolsearch_check = 1,
                s_puzzles = 20,
                s_puzzles_check = 1,
                s_knowledge = 22,
                s_knowledge_check = 1,
                s_sign = 108,
                s_sign_check = 1,
                s_sow = 24,
                s_sow_check = 0,
                s_ballance = 21,
                s_ballance_check = 0,
                s_understanding = 15,
                s_understanding_check = 0,
                s_pic_cancellation = 50,
                s_pic_cancellation_check = 0,
                s_pic_completion = 16,
                s_pic_completion_check = 0,
                p_blockdesign = 44,
                p_counting_order = 13,
                p_counting_reverse = 8,
                p_counting_align = 11,
                p_counting_order_max = 3,
                p_counting_reverse_max = 5,
                p_counting_align_max = 6,
                p_sow_max = 4,
                //	自由記述	環境、動機づけ、課題への方略・態度、文脈効果等

                b_impression = "",
                b_attitude = "",
                b_attention = "",
                b_emotion = "",
                b_lang_feature = "",
                b_audio_visual = "",
                b_other = "",
                user_id = "20000006",
                last_modified_date = 20180904
            };

            // The options are identical to pattern 1, including OptionGAI = 0 below, so any
            // difference from pattern 1 comes from the s_math flag.
            var model = new CreateReportViewModel();
            //【信頼区間】CreateException.SS_ confidenceInterval:0
            //１：９０％
            //２：９５％
            //比較の基準
            model.SS_ConfidenceInterval = 0;
            //		【合成得点】
            //DiscrepancyComparison:0
            //１：検査ごとの平均との比較
            //２：群指標との比較
            model.DC_ComparisonStandard = 0;
            //		【差の有意水準】
            //DiscrepancyComparison:0
            //１：1%
            //２：5%
            model.DC_SignificanceLevel = 0;
            //		【強みと弱みの判定】
            //StrengthWeakness:1
            //１：差の基礎検査平均との比較
            //２：品質的観察（VCI／PRI内）平均値との比較
            model.SW_BasicInspectionAverageDifference = 1;
            model.SW_VCIAveragePRIAverageDifference = 0;
            //【品質的観察の有意水準】PersonalityApproach :0
            //		１：５％
            //２：９％
            model.PA_SignificanceLevel = 0;
            //	【GAI算出時検査利用】
            //GAIHandling:0
            //		１　言語性検査の出力結果を流用（言語性検査課題を実施している場合）
            //２　言語性検査を考慮しない標準版の出力結果を流用（言語性検査課題を実施していない場合）
            model.OptionGAI = 0;

            // Fresh instance; the computed result goes straight back to the caller.
            var logic = new ConversionLogic();
            return logic.Execute(master, model, false);
        }

        /// <summary>
        /// Walks the same selections that CsvOutput writes, in the same order and with the same
        /// filters. It reads a few properties into locals without producing output. It needs the
        /// same non-null lists and names on the result as CsvOutput does.
        /// </summary>
        public static void Output(ConversionResult result)
        {
            // Indexes are visited in ascending OrderBy, the same order as the first CSV table.
            foreach (var pa in result.GrossPointIndexManager.List.AsEnumerable().OrderBy(x=>x.OrderBy).ToList())
            {
                var cid = pa.IsSubstitute;
                var ss = pa.SynthesisScore;
            }
            // Only basic or assist subtests are included here, which matches the evaluation point
            // table of CsvOutput.
            foreach (var item in result.GrossPointManager.List.AsEnumerable().Where(x => x.IsBasicInspection || x.IsAssistInspection).OrderBy(x=>x.OrderBy).ToList())
            {
            }

            // -1 marks a missing score, so Score2 is read only when Score1 holds a real value.
            foreach (var item in result.DiscrepancyComparisonManager.List.AsEnumerable().Where(x => x.LebelType == DiscrepancyComparison.LebelTypes.Index).ToList())
            {
                if (item.Score1 > -1)
                {
                    var ga = item.Score2;
                }
            }
            // FSIQ and GAI are skipped because strength and weakness is judged per subtest inside
            // the other indexes. Equals is called on PhysicalIndexName, so the name must be
            // non-null for every index.
            foreach (var gpi in result.GrossPointIndexManager.List.AsEnumerable().Where(x=> !x.PhysicalIndexName.Equals("FSIQ")&& !x.PhysicalIndexName.Equals("GAI")).OrderBy(x=>x.OrderBy).ToList())
            {
                foreach (var gp in gpi.GrossPointList.AsEnumerable().Where(x => x.IsBasicInspection).OrderBy(x=>x.OrderBy).ToList())
                {
                    // IsStrengthWeaknessIncalculable is a single flag on the manager, so it has
                    // the same value for every subtest visited in this loop.
                    var incalculable = result.GrossPointManager.IsStrengthWeaknessIncalculable;
                }
            }

            // Process analysis items are split by whether InspectionName contains 最長スパン. The split
            // is exact, so each item falls into exactly one of the two loops.
            foreach (var gp in result.GrossPointManager.List.AsEnumerable().Where(x => x.IsProcessAnalysis).Where(x=>x.InspectionName.IndexOf("最長スパン")<0).OrderBy(x=>x.OrderBy).ToList())
            {
            }
            foreach (var gp in result.GrossPointManager.List.AsEnumerable().Where(x => x.IsProcessAnalysis).Where(x => x.InspectionName.IndexOf("最長スパン") >=0).OrderBy(x => x.OrderBy).ToList())
            {
            }
            // Process analysis discrepancy rows are kept apart from the index level rows picked
            // earlier by LebelType.
            foreach (var item in result.DiscrepancyComparisonManager.List.AsEnumerable().Where(x => x.LebelType == DiscrepancyComparison.LebelTypes.ProcessAnalysis).ToList())
            {
            }

        }

        /// <summary>
        /// Writes one CSV file into dirPath with seven tables. Each table is a header line followed
        /// by one line per selected item. model supplies only the confidence interval choice, and
        /// num is added to the file name so that files written in the same second can differ.
        /// </summary>
        public static void CsvOutput(ConversionResult result, CreateReportViewModel model,string dirPath, long num)
        {
            // Despite the name, this is a list of lines. Each entry becomes one line when the list
            // is joined with "\n" at the end. An entry of "\n" therefore adds two blank lines
            // between tables, while an entry of "" adds one. For example, the entries "A", "\n"
            // and "B" join to "A\n\n\nB".
            var sb = new List<string>();

            sb.Add("年齢");
            // The label and the age are separate entries, so they land on two lines rather than as
            // two fields of one row. A null Age gives an empty line.
            sb.Add(result.ExamPersonInfo.Age != null ? result.ExamPersonInfo.Age : "");

            // Every index is listed here, including FSIQ and GAI, in ascending OrderBy.
            var gpList = result.GrossPointIndexManager.List
                .AsEnumerable().OrderBy(x => x.OrderBy).ToList();
            sb.Add("\n");
            sb.Add($"表：合成得点,評価点合計,合成得点,パーセンタイル順位,信頼区間");
            foreach (var gp in gpList)
            {
                // A null index name becomes empty here, and the suffix and marker below are still
                // added to it.
                var nm = gp.PhysicalIndexName != null ? gp.PhysicalIndexName : "";
                var okankaku = string.Empty;
                // IsSubstitute is tested first, so an index flagged as both substitute and
                // proportional shows only " 代替".
                if (gp.IsSubstitute) nm += " 代替";
                else if (gp.IsProportionalCalculation) nm += " 比例";

                // The "* " marker goes in front of the suffix. For example, a substituted index
                // other than FSIQ or GAI with one zero gross point becomes "* " + name + " 代替".
                // FSIQ and GAI never get the marker.
                if (gp.PhysicalIndexName != "FSIQ" && gp.PhysicalIndexName != "GAI" && gp.ZeroGrossPointCount > 0) nm = "* " + nm;
                // A missing SynthesisScore or a value of -1 or below counts as no score, and the
                // row falls to the else branch with four empty fields.
                if (gp.SynthesisScore != null && gp.SynthesisScore.Value > -1)
                {
                    // 0 selects the 90 percent interval and 1 selects the 95 percent interval. Any
                    // other value leaves okankaku empty, but the rest of the row is still written.
                    switch (model.SS_ConfidenceInterval)
                    {
                        case 0:
                            okankaku = gp.SynthesisScore.ConfidenceInterval90;
                            break;
                        case 1:
                            okankaku = gp.SynthesisScore.ConfidenceInterval95;
                            break;
                    }
                    // The column order follows the header line above: name, evaluation point sum,
                    // synthesis score, percentile rank, confidence interval.
                    sb.Add($"{nm}" + $",{gp.SynthesisScore.EvaluationPointSum}" + $",{gp.SynthesisScore.Value}" + $",{gp.SynthesisScore.PercentileRank}" + $",{okankaku}");
                }
                else
                {
                    // The name column is kept so that every index appears in the table even when
                    // it has no score.
                    sb.Add($"{nm},{string.Empty},{string.Empty},{string.Empty},{string.Empty}");
                }
            }
            // Subtests that are neither basic nor assist, and the process analysis items, are left
            // out of this table. Every item still appears in the final raw score table.
            var examList = result.GrossPointManager.List
                .AsEnumerable().Where(x => x.IsBasicInspection || x.IsAssistInspection)
                .OrderBy(x => x.OrderBy).ToList();

            sb.Add("\n");
            sb.Add($"表：評価点,粗点,年齢群評価点,基準年齢群評価点,群指標,FSIQ");
            foreach (var item in examList)
            {
                // The same IsChecked mark is written into both of the last two columns, so a
                // checked subtest shows "レ" twice and an unchecked one shows two empty fields.
                sb.Add($"{item.InspectionName}" + $",{item.Value}" + $",{item.EvaluationPoint}" + $",{item.BaseEvaluationPoint}" + $",{(item.IsChecked ? "レ" : string.Empty)}" + "," + $"{(item.IsChecked ? "レ" : string.Empty)}");
            }
            // Only index level comparisons are kept; the process analysis comparisons get their
            // own table further down.
            var discrepancyComparison1 = result.DiscrepancyComparisonManager.List
                .AsEnumerable().ToList()
                .Where(x => x.LebelType == DiscrepancyComparison.LebelTypes.Index).ToList();


            sb.Add("\n");
            sb.Add($"表：ディスクレパンシー比較,得点1,得点2,差,有意水準,有意差,標準出現率");
            foreach (var item in discrepancyComparison1)
            {
                // A score of -1 is printed as an empty field. Any other value, including 0, is
                // printed as is.
                var j1 = item.Score1 == -1 ? string.Empty : item.Score1.ToString();
                var j2 = item.Score2 == -1 ? string.Empty : item.Score2.ToString();
                // A full row needs both scores. For example, Score1 = 105 and Score2 = -1 gives
                // the name, 105, and five empty fields.
                if (item.Score1 > -1 && item.Score2 > -1)
                {
                    // The standard occurrence rate is filled in only when SignificanceDifference
                    // is exactly 1; otherwise that field is empty.
                    sb.Add($"{item.Name}" + $",{j1}" + $",{j2}" + $",{item.ScoreDifference}" + $",{item.SignificanceLevel}" + $",{item.SignificanceDifferenceText}" + $",{(item.SignificanceDifference == 1 ? item.StandardPopRate.ToString() : string.Empty)}");
                }
                else
                {
                    // When either score is missing, difference, level and rate are left empty,
                    // even if the comparison object holds values for them.
                    sb.Add($"{item.Name}" + $",{j1}" + $",{j2}" + $",{string.Empty}" + $",{string.Empty}" + $",{string.Empty}" + $",{string.Empty}");
                }
            }

            // FSIQ and GAI are excluded as in Output. This loop also requires PhysicalIndexName to
            // be non-null, unlike the null-guarded name in the first table.
            var gpList2 = result.GrossPointIndexManager.List.AsEnumerable().Where(x => !x.PhysicalIndexName.Equals("FSIQ") && !x.PhysicalIndexName.Equals("GAI"))
                .OrderBy(x => x.OrderBy).ToList();
            sb.Add("\n");
            sb.Add($"表：強みと弱みの判定,評価点,平均,差,有意水準,強み/弱み,標準出現率");
            foreach (var gp1 in gpList2)
            {
                // Subtests are grouped under their index, so a subtest listed in two indexes
                // appears once per index.
                var gpList3 = gp1.GrossPointList.AsEnumerable().Where(x => x.IsBasicInspection)
                    .OrderBy(x => x.OrderBy).ToList();
                foreach (var item in gpList3)
                {
                    // Unchecked subtests show an empty evaluation point, but the difference below
                    // still uses their ValidEvaluationPoint.
                    var ts = item.IsChecked ? item.ValidEvaluationPoint.ToString() : string.Empty;
                    // One manager-wide flag switches every row of this table between the full form
                    // and the name-only form.
                    if (!result.GrossPointManager.IsStrengthWeaknessIncalculable)
                    {
                        // The difference is the subtest's ValidEvaluationPoint minus the average
                        // of the checked points, rounded to 2 places by CalcRoundHalfUp. For
                        // example, 12 against an average of 10.4 passes 1.6. The average is the
                        // same value on every row.
                        sb.Add($"{item.ValidInspectionName}" + $",{ts}" + $",{result.GrossPointManager.CheckedEvaluationPointAverage}" + $",{Model.Conversion.Utilities.CalcRoundHalfUp(item.ValidEvaluationPoint - result.GrossPointManager.CheckedEvaluationPointAverage, 2)}" + $",{item.SignificanceLevel}" + $",{item.StrengthWeakness}" + $",{item.DifferenceWithSign}");
                    }
                    else
                    {
                        // When the judgement cannot be calculated, only the name and the
                        // evaluation point (possibly empty) are written, followed by five empty
                        // fields.
                        sb.Add($"{item.ValidInspectionName}" + $",{ts}" + $",{string.Empty}" + $",{string.Empty}" + $",{string.Empty}" + $",{string.Empty}" + $",{string.Empty}");
                    }
                }
            }

            // Process analysis items whose names do not contain 最長スパン; the other items go to the
            // next table. InspectionName must be non-null for IndexOf.
            var conversionResults = result.GrossPointManager.List.AsEnumerable().Where(x => x.IsProcessAnalysis).Where(x => x.InspectionName.IndexOf("最長スパン") < 0).OrderBy(x => x.OrderBy).ToList();
            // An empty entry separates this table from the one above by a single blank line, not
            // the two that "\n" gives.
            sb.Add("");
            sb.Add($"表：プロセス分析（評価点）,粗点,評価点");
            foreach (var item in conversionResults)
            {
                sb.Add($"{item.InspectionName}" + $",{item.Value}" + $",{item.EvaluationPoint}");
            }

            // The complement of the previous filter, so together the two tables list every process
            // analysis item exactly once.
            var conversionResults2 = result.GrossPointManager.List.AsEnumerable().Where(x => x.IsProcessAnalysis).Where(x => x.InspectionName.IndexOf("最長スパン") >= 0).OrderBy(x => x.OrderBy).ToList();
            sb.Add("\n");
            sb.Add($"表：プロセス分析（最長スパン）,粗点,評価点");
            foreach (var item in conversionResults2)
            {
                // The third column takes StandardPopRate, unlike the previous process table, which
                // prints EvaluationPoint.
                sb.Add($"{item.InspectionName}" + $",{item.Value}" + $",{item.StandardPopRate}");
            }

            // Process analysis comparisons, in the order they appear in the manager's list.
            var inspectionLevelx = result.DiscrepancyComparisonManager.List.AsEnumerable().ToList()
                .Where(x => x.LebelType == DiscrepancyComparison.LebelTypes.ProcessAnalysis).ToList();

            sb.Add("\n");
            sb.Add($"表：プロセス分析（ディスクレパンシー比較）,得点1,得点2,差,有意水準,有意差,標準出現率");
            foreach (var item in inspectionLevelx)
            {
                // Unlike the index table, scores are written as is, so a missing score shows as
                // -1. The rate is shown for any nonzero SignificanceDifference rather than only
                // for 1.
                sb.Add($"{item.Name}" + $",{item.Score1}" + $",{item.Score2}" + $",{item.ScoreDifference}" + $",{item.SignificanceLevel}" + $",{item.SignificanceDifferenceText}" + $",{(item.SignificanceDifference != 0 ? item.StandardPopRate.ToString() : string.Empty)}");
            }
            // Every non-process-analysis item is listed, including items that are neither basic
            // nor assist, which were left out of the evaluation point table.
            var gpList5 = result.GrossPointManager.List.AsEnumerable().Where(x => !x.IsProcessAnalysis).OrderBy(x => x.OrderBy).ToList();

            sb.Add("\n");
            sb.Add($"表：下位検査,粗点,粗点範囲");
            foreach (var item in gpList5)
            {
                // The range is wrapped in parentheses with a hyphen and no comma, so it stays a
                // single field. For example, MinRange 0 and MaxRange 66 give "(0-66)".
                sb.Add($"{item.InspectionName}" + $",{item.Value}" + $",({item.MinRange}-{item.MaxRange})");
            }
            // A final empty entry makes the joined text end with a newline after the last row.
            sb.Add("");
            // The name is the local time to the second, then num padded to at least three digits.
            // For example, num 7 gives "_007.csv" and num 1234 gives "_1234.csv". Two calls in the
            // same second with the same num produce the same name.
            var ss2 = DateTime.Now.ToString("yyyyMMddHHmmss") + "_" +  num.ToString("000") +".csv";
            // WriteAllText replaces any file that already has this name. On .NET Core and later,
            // GetEncoding("Shift_JIS") works only after a code pages encoding provider has been
            // registered; on .NET Framework the encoding is built in.
            File.WriteAllText(Path.Combine(dirPath, ss2), string.Join("\n", sb.ToArray()), Encoding.GetEncoding("Shift_JIS"));
        }

    }
}
