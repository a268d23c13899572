/*
 * Tells CsvHelper how each CSV column maps onto an ExamMaster property, by position rather than by
 * header name. A reader or writer that uses this map expects exactly the column order 0 through 63
 * set out below. Personal and exam details come first, then paired raw-score and check columns,
 * then process and behaviour fields, and finally the user id and the modified date.
 */
using System;
using System.Linq;
using CsvHelper.Configuration;
using Wais_Iv.Model.Entity;

namespace Wais_Iv.Model
{
    class CsvExamUserMappper : ClassMap<ExamMaster>
    {
        /// <summary>
        /// The constructor registers every mapping, so each new instance carries the full layout.
        /// Each index must be unique, or two properties would share one column.
        /// </summary>
        public CsvExamUserMappper()
        {
            //Index指定
            Map(x => x.examinee_name).Index(0);
            // The birth date is split into three separate columns (year at 1, month at 2, day at
            // 3), not stored as a single date value.
            Map(x => x.examinee_birthyear).Index(1);
            Map(x => x.examinee_birthmonth).Index(2);
            Map(x => x.examinee_birthday).Index(3);
            Map(x => x.examdate).Index(4);
            Map(x => x.examinee_name_kana).Index(5);
            Map(x => x.examinee_gender).Index(6);
            Map(x => x.examinee_hand).Index(7);
            Map(x => x.exam_id).Index(8);
            Map(x => x.exam_location).Index(9);
            Map(x => x.exam_duration).Index(10);
            Map(x => x.exam_purpose).Index(11);
            Map(x => x.exam_way).Index(12);
            Map(x => x.modified_way).Index(13);
            Map(x => x.inspector_name).Index(14);
            Map(x => x.inspector_name_kana).Index(15);
            Map(x => x.inspector_qualification).Index(16);

            //下位検査項目の粗点
            Map(x => x.s_blockdesign).Index(17);
            // Each raw-score column is followed directly by its _check column. Scores sit at the
            // odd indexes 17 to 45 and checks at the even indexes 18 to 46; for example, s_math is
            // at 27 and s_math_check is at 28.
            Map(x => x.s_blockdesign_check).Index(18);
            Map(x => x.s_similarities).Index(19);
            Map(x => x.s_similarities_check).Index(20);
            Map(x => x.s_counting).Index(21);
            Map(x => x.s_counting_check).Index(22);
            Map(x => x.s_array).Index(23);
            Map(x => x.s_array_check).Index(24);
            Map(x => x.s_ward).Index(25);
            Map(x => x.s_ward_check).Index(26);
            Map(x => x.s_math).Index(27);
            Map(x => x.s_math_check).Index(28);
            Map(x => x.s_symbolsearch).Index(29);
            Map(x => x.s_symbolsearch_check).Index(30);
            Map(x => x.s_puzzles).Index(31);
            Map(x => x.s_puzzles_check).Index(32);
            Map(x => x.s_knowledge).Index(33);
            Map(x => x.s_knowledge_check).Index(34);
            Map(x => x.s_sign).Index(35);
            Map(x => x.s_sign_check).Index(36);
            Map(x => x.s_sow).Index(37);
            Map(x => x.s_sow_check).Index(38);
            Map(x => x.s_ballance).Index(39);
            Map(x => x.s_ballance_check).Index(40);
            Map(x => x.s_understanding).Index(41);
            Map(x => x.s_understanding_check).Index(42);
            Map(x => x.s_pic_cancellation).Index(43);
            Map(x => x.s_pic_cancellation_check).Index(44);
            Map(x => x.s_pic_completion).Index(45);
            Map(x => x.s_pic_completion_check).Index(46);
            // This entry takes column 47 and closes the score block, so the next heading's columns
            // begin at 48.
            Map(x => x.p_blockdesign).Index(47);


            //プロセス分析指標
            Map(x => x.p_counting_order).Index(48);
            Map(x => x.p_counting_reverse).Index(49);
            Map(x => x.p_counting_align).Index(50);
            Map(x => x.p_counting_order_max).Index(51);
            Map(x => x.p_counting_reverse_max).Index(52);
            Map(x => x.p_counting_align_max).Index(53);
            Map(x => x.p_sow_max).Index(54);
            // Columns 55 to 61 hold the b_ fields, which share the heading above with the process
            // columns.
            Map(x => x.b_impression).Index(55);
            Map(x => x.b_attitude).Index(56);
            Map(x => x.b_attention).Index(57);
            Map(x => x.b_emotion).Index(58);
            Map(x => x.b_lang_feature).Index(59);
            Map(x => x.b_audio_visual).Index(60);
            Map(x => x.b_other).Index(61);
            // The last two columns are 62 and 63. Inserting a column earlier would shift every
            // later index, and files written with the old layout would then load into the wrong
            // properties.
            Map(x => x.user_id).Index(62);
            Map(x => x.last_modified_date).Index(63);

        }
    }
}
