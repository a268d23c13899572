/*
 * Builds one flat, row-shaped record for a single examination from two sources. Examinee, exam and
 * inspector details come from the conversion result's person info, while the observation text, the
 * s_ and p_ values and the _check values are copied unchanged from the exam record. Evaluation
 * points and index scores are read by fixed position from the result's two managers, and entries
 * marked as absent leave their property null. Two read-only properties reformat the stored
 * birthday and age text.
 */
using System;
using System.Collections.Generic;

namespace Wais_Iv.Model.Entity
{
    /// <summary>
    /// CSV出力用のモデルクラス
    /// </summary>
    class CsvOutput
    {
       
        /// <summary>
        /// Copies every value once, at construction, and validates nothing. If result,
        /// result.ExamPersonInfo or exam is null, the first access throws NullReferenceException.
        /// Both manager lists must be long enough for the fixed indices read below.
        /// </summary>
        public CsvOutput(ExamMaster exam, Conversion.ConversionResult result)
        {

            this.examinee_name = result.ExamPersonInfo.ExamineeName;
            this.examinee_name_kana = result.ExamPersonInfo.ExamineeNameKana;
            this.examinee_gender = result.ExamPersonInfo.ExamineeGenderText;
            this.examinee_hand = result.ExamPersonInfo.ExamineeHandText;
            this.birthday = result.ExamPersonInfo.ExamineeBirthdayText;
            this.Age = result.ExamPersonInfo.Age;
            this.exam_id = result.ExamPersonInfo.ExamId;
            this.examdate = result.ExamPersonInfo.ExamDateText;
            this.exam_location = result.ExamPersonInfo.ExamLocation;
            this.exam_duration = result.ExamPersonInfo.ExamDuration;
            this.exam_purpose = result.ExamPersonInfo.ExamPurpose;
            // An ExamWay of -1 means no value and gives an empty string. Any other number is
            // formatted into text, for example 2 becomes "2回に分けて実施".
            this.exam_way = result.ExamPersonInfo.ExamWay == -1 ? "" : result.ExamPersonInfo.ExamWay + "回に分けて実施";
            this.modified_way = result.ExamPersonInfo.ModifiedWay;

            this.inspector_name = result.ExamPersonInfo.InspectorName;
            this.inspector_name_kana = result.ExamPersonInfo.InspectorNameKana;
            this.inspector_qualification = result.ExamPersonInfo.InspectorQualification;




            // The observation text is taken as is, so null or empty values pass straight through.
            this.b_impression = exam.b_impression;
            this.b_attitude = exam.b_attitude;
            this.b_attention = exam.b_attention;
            this.b_emotion = exam.b_emotion;
            this.b_lang_feature = exam.b_lang_feature;
            this.b_audio_visual = exam.b_audio_visual;
            this.b_other = exam.b_other;
          

            // These values and the p_ values below are copied without any check, so whatever the
            // exam record holds, including null, ends up here.
            this.s_blockdesign = exam.s_blockdesign;
            this.s_similarities = exam.s_similarities;
            this.s_counting = exam.s_counting;
            this.s_array = exam.s_array;
            this.s_ward = exam.s_ward;
            this.s_math = exam.s_math;
            this.s_symbolsearch = exam.s_symbolsearch;
            this.s_puzzles = exam.s_puzzles;
            this.s_knowledge = exam.s_knowledge;
            this.s_sign = exam.s_sign;
            this.s_sow = exam.s_sow;
            this.s_ballance = exam.s_ballance;
            this.s_understanding = exam.s_understanding;
            this.s_pic_cancellation = exam.s_pic_cancellation;
            this.s_pic_completion = exam.s_pic_completion;


            this.p_blockdesign = exam.p_blockdesign;
            this.p_counting_order = exam.p_counting_order;
            this.p_counting_reverse = exam.p_counting_reverse;
            this.p_counting_align = exam.p_counting_align;
            this.p_counting_order_max = exam.p_counting_order_max;
            this.p_counting_reverse_max = exam.p_counting_reverse_max;
            this.p_counting_align_max = exam.p_counting_align_max;
            this.p_sow_max = exam.p_sow_max;

            // Positions 0 to 14 map to the fifteen e_ properties in the same order as the s_
            // properties. An EvaluationPoint of -1 or lower counts as absent and leaves the
            // property null, while 0 is kept. The list must have at least 19 entries, or indexing
            // past the end throws.
            if (result.GrossPointManager.List[0].EvaluationPoint > -1)
            {
                this.e_blockdesign = result.GrossPointManager.List[0].EvaluationPoint;
            }
            if (result.GrossPointManager.List[1].EvaluationPoint > -1)
            {
                this.e_similarities = result.GrossPointManager.List[1].EvaluationPoint;
            }
            if (result.GrossPointManager.List[2].EvaluationPoint > -1)
            {
                this.e_counting = result.GrossPointManager.List[2].EvaluationPoint;
            }
            if (result.GrossPointManager.List[3].EvaluationPoint > -1)
            {
                this.e_array = result.GrossPointManager.List[3].EvaluationPoint;
            }
            if (result.GrossPointManager.List[4].EvaluationPoint > -1)
            {
                this.e_ward = result.GrossPointManager.List[4].EvaluationPoint;
            }
            if (result.GrossPointManager.List[5].EvaluationPoint > -1)
            {
                this.e_math = result.GrossPointManager.List[5].EvaluationPoint;
            }
            if (result.GrossPointManager.List[6].EvaluationPoint > -1)
            {
                this.e_symbolsearch = result.GrossPointManager.List[6].EvaluationPoint;
            }
            if (result.GrossPointManager.List[7].EvaluationPoint > -1)
            {
                this.e_puzzles = result.GrossPointManager.List[7].EvaluationPoint;
            }
            if (result.GrossPointManager.List[8].EvaluationPoint > -1)
            {
                this.e_knowledge = result.GrossPointManager.List[8].EvaluationPoint;
            }
            if (result.GrossPointManager.List[9].EvaluationPoint > -1)
            {
                this.e_sign = result.GrossPointManager.List[9].EvaluationPoint;
            }
            if (result.GrossPointManager.List[10].EvaluationPoint > -1)
            {
                this.e_sow = result.GrossPointManager.List[10].EvaluationPoint;
            }
            if (result.GrossPointManager.List[11].EvaluationPoint > -1)
            {
                this.e_ballance = result.GrossPointManager.List[11].EvaluationPoint;
            }
            if (result.GrossPointManager.List[12].EvaluationPoint > -1)
            {
                this.e_understanding = result.GrossPointManager.List[12].EvaluationPoint;
            }
            if (result.GrossPointManager.List[13].EvaluationPoint > -1)
            {
                this.e_pic_cancellation = result.GrossPointManager.List[13].EvaluationPoint;
            }
            if (result.GrossPointManager.List[14].EvaluationPoint > -1)
            {
                this.e_pic_completion = result.GrossPointManager.List[14].EvaluationPoint;
            }

            // Positions 15 to 18 fill the e_ properties that pair with p_blockdesign and the three
            // p_counting values. The same above -1 rule applies.
            if (result.GrossPointManager.List[15].EvaluationPoint > -1)
            {
                this.e_p_blockdesign = result.GrossPointManager.List[15].EvaluationPoint;
            }
            if (result.GrossPointManager.List[16].EvaluationPoint > -1)
            {
                this.e_counting_order = result.GrossPointManager.List[16].EvaluationPoint;
            }
            if (result.GrossPointManager.List[17].EvaluationPoint > -1)
            {
                this.e_counting_reverse = result.GrossPointManager.List[17].EvaluationPoint;
            }
            if (result.GrossPointManager.List[18].EvaluationPoint > -1)
            {
                this.e_counting_align = result.GrossPointManager.List[18].EvaluationPoint;
            }

            // The index list is read at positions 0 to 4, with position 4 feeding fsiq and 0 to 3
            // feeding vci, pri, wmi and psi. A null SynthesisScore leaves the property null.
            // Because the assignments are independent, their order does not matter.
            if (result.GrossPointIndexManager.List[4].SynthesisScore != null)
            {
                this.fsiq = result.GrossPointIndexManager.List[4].SynthesisScore.Value;
            }
            if (result.GrossPointIndexManager.List[0].SynthesisScore != null)
            {
                this.vci = result.GrossPointIndexManager.List[0].SynthesisScore.Value;
            }
            if (result.GrossPointIndexManager.List[1].SynthesisScore != null)
            {
                this.pri = result.GrossPointIndexManager.List[1].SynthesisScore.Value;
            }
            if (result.GrossPointIndexManager.List[2].SynthesisScore != null)
            {
                this.wmi = result.GrossPointIndexManager.List[2].SynthesisScore.Value;
            }
            if (result.GrossPointIndexManager.List[3].SynthesisScore != null)
            {
                this.psi = result.GrossPointIndexManager.List[3].SynthesisScore.Value;
            }

            // The _check values are copied unchanged from the exam record, so null stays null.
            this.s_blockdesign_check = exam.s_blockdesign_check;
            this.s_similarities_check = exam.s_similarities_check;
            this.s_counting_check = exam.s_counting_check;
            this.s_array_check = exam.s_array_check;
            this.s_ward_check = exam.s_ward_check;
            this.s_math_check = exam.s_math_check;
            this.s_symbolsearch_check = exam.s_symbolsearch_check;
            this.s_puzzles_check = exam.s_puzzles_check;
            this.s_knowledge_check = exam.s_knowledge_check;
            this.s_sign_check = exam.s_sign_check;
            this.s_sow_check = exam.s_sow_check;
            this.s_ballance_check = exam.s_ballance_check;
            this.s_understanding_check = exam.s_understanding_check;
            this.s_pic_cancellation_check = exam.s_pic_cancellation_check;
            this.s_pic_completion_check = exam.s_pic_completion_check;
            
        }

        // 利用者情報
        public string examinee_name { get; set; }
        public string examinee_name_kana { get; set; }
        public string examinee_gender { get; set; }
        public string examinee_hand { get; set; }
        public string birthday { get; set; }

        // 2016-07-21 #20478 年齢計算アルゴリズム修正 対応
        public string birthdayWithoutStr
        {
            get
            {
                // Turns 年 and 月 into slashes and drops 日, so "1980年4月5日" becomes "1980/4/5". No
                // zero padding is added. A null birthday throws.
                return this.birthday.Replace("年", "/").Replace("月", "/").Replace("日", "");
            }
        }

        /// <summary>
        /// Holds the age as text. AgeWithoutStr depends on its 歳 and 月 layout.
        /// </summary>
        public string Age { get; set; }



        /// <summary>
        /// 歳と月の文字がないカラム
        /// </summary>
        public string AgeWithoutStr
        {
            // Strips 歳 and 月 and then pads a one-digit month. For example, "35歳7月" becomes "357",
            // which is then returned as "3507". "35歳11月" gives "3511", which already has four
            // characters and is returned unchanged.
            get
            {
                // ※2015-11-06 #13241対応
                // 年月の文字を取り除いて 月が１桁の時は、２桁に修正

                string result = this.Age.Replace("歳", "").Replace
                                                    ("月", "");
                if (result.Length == 4)
                {
                    return result;
                }
                else
                {
                    // Inserts at index 2, which assumes a two-digit year part. A string shorter
                    // than two characters makes Insert throw ArgumentOutOfRangeException, and a
                    // null Age throws before this point.
                    return result.Insert(2, "0");
                }

            }
        }

        public string exam_id { get; set; }
        public string examdate { get; set; }
        public string exam_location { get; set; }
        public string exam_duration { get; set; }
        public string exam_purpose { get; set; }
        /// <summary>
        /// Holds either the empty string or the formatted count text set by the constructor.
        /// </summary>
        public string exam_way { get; set; }
        public string modified_way { get; set; }
        public string inspector_name { get; set; }
        public string inspector_name_kana { get; set; }
        public string inspector_qualification { get; set; }

        // 所見
        public string b_impression { get; set; }
        public string b_attitude { get; set; }
        public string b_attention { get; set; }
        public string b_emotion { get; set; }
        public string b_lang_feature { get; set; }
        public string b_audio_visual { get; set; }
        public string b_other { get; set; }

        // 結果表
        public int? s_blockdesign { get; set; }
        public int? s_similarities { get; set; }
        public int? s_counting { get; set; }
        public int? s_array { get; set; }
        public int? s_ward { get; set; }
        public int? s_math { get; set; }
        public int? s_symbolsearch { get; set; }
        public int? s_puzzles { get; set; }
        public int? s_knowledge { get; set; }
        public int? s_sign { get; set; }
        public int? s_sow { get; set; }
        public int? s_ballance { get; set; }
        public int? s_understanding { get; set; }
        public int? s_pic_cancellation { get; set; }
        public int? s_pic_completion { get; set; }

        public int? p_blockdesign { get; set; }
        public int? p_counting_order { get; set; }
        public int? p_counting_reverse { get; set; }
        public int? p_counting_align { get; set; }

        public int? p_counting_order_max { get; set; }
        public int? p_counting_reverse_max { get; set; }
        public int? p_counting_align_max { get; set; }
        public int? p_sow_max { get; set; }

        /// <summary>
        /// Each of these stays null unless the constructor found an EvaluationPoint above -1 at its
        /// fixed list position.
        /// </summary>
        public int? e_blockdesign { get; set; }
        public int? e_similarities { get; set; }
        public int? e_counting { get; set; }
        public int? e_array { get; set; }
        public int? e_ward { get; set; }
        public int? e_math { get; set; }
        public int? e_symbolsearch { get; set; }
        public int? e_puzzles { get; set; }
        public int? e_knowledge { get; set; }
        public int? e_sign { get; set; }
        public int? e_sow { get; set; }
        public int? e_ballance { get; set; }
        public int? e_understanding { get; set; }
        public int? e_pic_cancellation { get; set; }
        public int? e_pic_completion { get; set; }

        public int? e_p_blockdesign { get; set; }
        public int? e_counting_order { get; set; }
        public int? e_counting_reverse { get; set; }
        public int? e_counting_align { get; set; }

        // 指標表
        public int? fsiq { get; set; }
        public int? vci { get; set; }
        public int? pri { get; set; }
        public int? wmi { get; set; }
        public int? psi { get; set; }

        // 前回検査
        public int? s_blockdesign_check { get; set; }
        public int? s_similarities_check { get; set; }
        public int? s_counting_check { get; set; }
        public int? s_array_check { get; set; }
        public int? s_ward_check { get; set; }
        public int? s_math_check { get; set; }
        public int? s_symbolsearch_check { get; set; }
        public int? s_puzzles_check { get; set; }
        public int? s_knowledge_check { get; set; }
        public int? s_sign_check { get; set; }
        public int? s_sow_check { get; set; }
        public int? s_ballance_check { get; set; }
        public int? s_understanding_check { get; set; }
        public int? s_pic_cancellation_check { get; set; }
        public int? s_pic_completion_check { get; set; }
    }
}
