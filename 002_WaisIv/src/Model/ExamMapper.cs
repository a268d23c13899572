/*
 * Reads, inserts, updates and deletes examination records in the ExamMaster table through a new
 * ExamDbContext for each call. A record is found by six values together: user ID, examinee name,
 * birth year, birth month, birth day and exam date. ExamPrimaryKey bundles these six values, and
 * the public key-based methods unpack it into private overloads that run the query. CreateOrUpdate
 * handles a batch in one context and inserts or overwrites each record. Create and Update take one
 * record's fields one at a time. Records are not held between calls, so entities that are returned
 * are no longer tracked once the method ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Wais_Iv.Model.Entity;

namespace Wais_Iv.Model
{
    /// <summary>
    /// 検査データの登録、参照を行います
    /// </summary>
    class ExamMapper
    {
        /// <summary>
        /// （MOD）名前をキーからユーザーIDに変更。複数ユーザー対応テーブル仕様に合わせて変更
        /// </summary>
        public static ExamPrimaryKey GetPrimarykey(string userId, string examineeName, int birthYear, int birthMonth, int birthDay, int examDate)
        {
            // Builds the key only and does not check the database, so the key may match no record.
            // The user ID comes first and is part of the key, which lets two users hold the same
            // examinee name and birth date.
            return new ExamPrimaryKey(userId, examineeName, birthYear, birthMonth, birthDay, examDate);
        }

        /// <summary>
        /// 指定したキーの値を持つ検査データを参照します。
        /// </summary>
        public static ExamMaster Search(ExamPrimaryKey key)
        {
            // Passes the key's six parts in the order the private overload expects.
            return Search(key.UserId, key.ExamineeName, key.BirthYear, key.BirthMonth, key.BirthDay, key.ExamDate);
        }

        /// <summary>
        /// 指定した値を持つ検査データを参照します。
        /// </summary>
        private static ExamMaster Search(string userId, string examineeName, int birthYear, int birthMonth, int birthDay, int examdate)
        {
            // The context is disposed when this method returns, so changes made later to the
            // returned entity are not saved through it; persist them with Update or
            // CreateOrUpdate.
            using (var context = new ExamDbContext())
            {
                // Returns null when no row matches all six values. If more than one row matches,
                // SingleOrDefault throws instead of picking one.
                return context.ExamMaster.SingleOrDefault(
                    exam => exam.user_id == userId
                    && exam.examinee_name == examineeName
                    && exam.examinee_birthyear == birthYear
                    && exam.examinee_birthmonth == birthMonth
                    && exam.examinee_birthday == birthDay
                    && exam.examdate == examdate);
            }

        }


        /// <summary>
        /// （MOD）引数にUserIDを追加。同名の氏名の検査が登録済であるかを検索条件とする 改修
        /// </summary>
        public static void CreateOrUpdate(IEnumerable<ExamMaster> exams, string userId)
        {
            // Uses one context for the whole batch so that every insert and update is written by
            // the single SaveChanges call at the end.
            using (var context = new ExamDbContext())
            {
                // Keys should be distinct within exams. The lookup below queries the database and
                // does not see rows added earlier in this loop, so two inputs with the same key
                // would both be added.
                foreach (var exam in exams)
                {
                    // A non-empty userId overrides the user ID on every record in the batch. A
                    // null or empty userId keeps each record's own user_id, so a batch can then
                    // span several users.
                    var UserID = string.IsNullOrEmpty(userId) ? exam.user_id : userId;
                    // Matches on the resolved UserID rather than exam.user_id, so with an override
                    // an input is compared with the target user's records even if it carries
                    // another user ID.
                    var existsExam = context.ExamMaster
                        .SingleOrDefault(e =>
                        e.user_id == UserID
                     && e.examinee_name == exam.examinee_name
                     && e.examinee_birthyear == exam.examinee_birthyear
                     && e.examinee_birthmonth == exam.examinee_birthmonth
                     && e.examinee_birthday == exam.examinee_birthday
                     && e.examdate == exam.examdate);

                    // On a match the tracked row is overwritten field by field and the input
                    // object is not attached. The six key fields are left alone because they
                    // already match.
                    if (existsExam != null)
                    {

                        // Every non-key field is copied, including nulls, so a field left empty in
                        // the input clears the stored value.
                        existsExam.examinee_name_kana = exam.examinee_name_kana;
                        existsExam.examinee_gender = exam.examinee_gender;
                        existsExam.examinee_hand = exam.examinee_hand;
                        // exam_id is not part of the lookup, so it is overwritten like any other
                        // data field.
                        existsExam.exam_id = exam.exam_id;
                        existsExam.exam_location = exam.exam_location;
                        existsExam.exam_duration = exam.exam_duration;
                        existsExam.exam_purpose = exam.exam_purpose;
                        existsExam.exam_way = exam.exam_way;
                        existsExam.modified_way = exam.modified_way;
                        existsExam.inspector_name = exam.inspector_name;
                        existsExam.inspector_name_kana = exam.inspector_name_kana;
                        existsExam.inspector_qualification = exam.inspector_qualification;
                        existsExam.s_blockdesign = exam.s_blockdesign;
                        existsExam.s_blockdesign_check = exam.s_blockdesign_check;
                        existsExam.s_similarities = exam.s_similarities;
                        existsExam.s_similarities_check = exam.s_similarities_check;
                        existsExam.s_counting = exam.s_counting;
                        existsExam.s_counting_check = exam.s_counting_check;
                        existsExam.s_array = exam.s_array;
                        existsExam.s_array_check = exam.s_array_check;
                        existsExam.s_ward = exam.s_ward;
                        existsExam.s_ward_check = exam.s_ward_check;
                        existsExam.s_math = exam.s_math;
                        existsExam.s_math_check = exam.s_math_check;
                        existsExam.s_symbolsearch = exam.s_symbolsearch;
                        existsExam.s_symbolsearch_check = exam.s_symbolsearch_check;
                        existsExam.s_puzzles = exam.s_puzzles;
                        existsExam.s_puzzles_check = exam.s_puzzles_check;
                        existsExam.s_knowledge = exam.s_knowledge;
                        existsExam.s_knowledge_check = exam.s_knowledge_check;
                        existsExam.s_sign = exam.s_sign;
                        existsExam.s_sign_check = exam.s_sign_check;
                        existsExam.s_sow = exam.s_sow;
                        existsExam.s_sow_check = exam.s_sow_check;
                        existsExam.s_ballance = exam.s_ballance;
                        existsExam.s_ballance_check = exam.s_ballance_check;
                        existsExam.s_understanding = exam.s_understanding;
                        existsExam.s_understanding_check = exam.s_understanding_check;
                        existsExam.s_pic_cancellation = exam.s_pic_cancellation;
                        existsExam.s_pic_cancellation_check = exam.s_pic_cancellation_check;
                        existsExam.s_pic_completion = exam.s_pic_completion;
                        existsExam.s_pic_completion_check = exam.s_pic_completion_check;
                        existsExam.p_blockdesign = exam.p_blockdesign;
                        existsExam.p_counting_order = exam.p_counting_order;
                        existsExam.p_counting_reverse = exam.p_counting_reverse;
                        existsExam.p_counting_align = exam.p_counting_align;
                        existsExam.p_counting_order_max = exam.p_counting_order_max;
                        existsExam.p_counting_reverse_max = exam.p_counting_reverse_max;
                        existsExam.p_counting_align_max = exam.p_counting_align_max;
                        existsExam.p_sow_max = exam.p_sow_max;
                        existsExam.b_impression = exam.b_impression;
                        existsExam.b_attitude = exam.b_attitude;
                        existsExam.b_attention = exam.b_attention;
                        existsExam.b_emotion = exam.b_emotion;
                        existsExam.b_lang_feature = exam.b_lang_feature;
                        existsExam.b_audio_visual = exam.b_audio_visual;
                        existsExam.b_other = exam.b_other;
                        // Takes last_modified_date from the input as it is, unlike Create, which
                        // stamps today's date.
                        existsExam.last_modified_date = exam.last_modified_date;
                    }
                    else
                    {
                        // Writes the resolved user ID onto the caller's object before it is added,
                        // so the caller's entity is changed and becomes tracked by this context.
                        exam.user_id = UserID;
                        // Add only marks the entity for insertion; nothing reaches the database
                        // until SaveChanges below.
                        context.ExamMaster.Add(exam); 
                    }
                }
                // Runs once after the loop. An empty exams sequence leaves nothing pending, so
                // nothing is written.
                context.SaveChanges();
            }
        }

        /// <summary>
        /// （ADD）検査データを登録します 新テーブル用 
        /// </summary>
        public static void Create(ExamPrimaryKey key, ExamMaster input)
        {
            // The six key fields come from key, and all other fields come from input. Any key
            // values or last_modified_date already on input are ignored. There is no check for an
            // existing row with the same key; use CreateOrUpdate when the record may already
            // exist.
            Create(key.UserId, key.ExamineeName, input.examinee_name_kana, input.examinee_gender, input.examinee_hand, key.BirthYear, key.BirthMonth, key.BirthDay, input.exam_id, key.ExamDate, input.exam_location, input.exam_duration, input.exam_purpose, input.exam_way, input.modified_way, input.inspector_name, input.inspector_name_kana, input.inspector_qualification, input.s_blockdesign, input.s_blockdesign_check, input.s_similarities, input.s_similarities_check, input.s_counting, input.s_counting_check, input.s_array, input.s_array_check, input.s_ward, input.s_ward_check, input.s_math, input.s_math_check, input.s_symbolsearch, input.s_symbolsearch_check, input.s_puzzles, input.s_puzzles_check, input.s_knowledge, input.s_knowledge_check, input.s_sign, input.s_sign_check, input.s_sow, input.s_sow_check, input.s_ballance, input.s_ballance_check, input.s_understanding, input.s_understanding_check, input.s_pic_cancellation, input.s_pic_cancellation_check, input.s_pic_completion, input.s_pic_completion_check, input.p_blockdesign, input.p_counting_order, input.p_counting_reverse, input.p_counting_align, input.p_counting_order_max, input.p_counting_reverse_max, input.p_counting_align_max, input.p_sow_max, input.b_impression, input.b_attitude, input.b_attention, input.b_emotion, input.b_lang_feature, input.b_audio_visual, input.b_other);

        }
        /// <summary>
        /// 検査データを登録します。
        /// </summary>
        private static void Create(string user_id, string examinee_name, string examinee_name_kana, int examinee_gender, int? examinee_hand, int examinee_birthyear, int examinee_birthmonth, int examinee_birthday, string exam_id, int examdate, string exam_location, string exam_duration, string exam_purpose, int? exam_way, string modified_way, string inspector_name, string inspector_name_kana, string inspector_qualification, int? s_blockdesign, int? s_blockdesign_check, int? s_similarities, int? s_similarities_check, int? s_counting, int? s_counting_check, int? s_array, int? s_array_check, int? s_ward, int? s_ward_check, int? s_math, int? s_math_check, int? s_symbolsearch, int? s_symbolsearch_check, int? s_puzzles, int? s_puzzles_check, int? s_knowledge, int? s_knowledge_check, int? s_sign, int? s_sign_check, int? s_sow, int? s_sow_check, int? s_ballance, int? s_ballance_check, int? s_understanding, int? s_understanding_check, int? s_pic_cancellation, int? s_pic_cancellation_check, int? s_pic_completion, int? s_pic_completion_check, int? p_blockdesign, int? p_counting_order, int? p_counting_reverse, int? p_counting_align, int? p_counting_order_max, int? p_counting_reverse_max, int? p_counting_align_max, int? p_sow_max, string b_impression, string b_attitude, string b_attention, string b_emotion, string b_lang_feature, string b_audio_visual, string b_other)
        {
            /*検査データを新規登録する*/
            using (var context = new ExamDbContext())
            {
                // Builds a new entity rather than adding the caller's object. last_modified_date
                // is today's date as an eight-digit year-month-day number, so a larger value is a
                // later day.
                var entity = context.ExamMaster.Add(new ExamMaster
                {
                    user_id = user_id,
                    examinee_name = examinee_name,
                    examinee_birthyear = examinee_birthyear,
                    examinee_birthmonth = examinee_birthmonth,
                    examinee_birthday = examinee_birthday,
                    examdate = examdate,
                    examinee_name_kana = examinee_name_kana,
                    examinee_gender = examinee_gender,
                    examinee_hand = examinee_hand,
                    exam_id = exam_id,
                    exam_location = exam_location,
                    exam_duration = exam_duration,
                    exam_purpose = exam_purpose,
                    exam_way = exam_way,
                    modified_way = modified_way,
                    inspector_name = inspector_name,
                    inspector_name_kana = inspector_name_kana,
                    inspector_qualification = inspector_qualification,
                    s_blockdesign = s_blockdesign,
                    s_blockdesign_check = s_blockdesign_check,
                    s_similarities = s_similarities,
                    s_similarities_check = s_similarities_check,
                    s_counting = s_counting,
                    s_counting_check = s_counting_check,
                    s_array = s_array,
                    s_array_check = s_array_check,
                    s_ward = s_ward,
                    s_ward_check = s_ward_check,
                    s_math = s_math,
                    s_math_check = s_math_check,
                    s_symbolsearch = s_symbolsearch,
                    s_symbolsearch_check = s_symbolsearch_check,
                    s_puzzles = s_puzzles,
                    s_puzzles_check = s_puzzles_check,
                    s_knowledge = s_knowledge,
                    s_knowledge_check = s_knowledge_check,
                    s_sign = s_sign,
                    s_sign_check = s_sign_check,
                    s_sow = s_sow,
                    s_sow_check = s_sow_check,
                    s_ballance = s_ballance,
                    s_ballance_check = s_ballance_check,
                    s_understanding = s_understanding,
                    s_understanding_check = s_understanding_check,
                    s_pic_cancellation = s_pic_cancellation,
                    s_pic_cancellation_check = s_pic_cancellation_check,
                    s_pic_completion = s_pic_completion,
                    s_pic_completion_check = s_pic_completion_check,
                    p_blockdesign = p_blockdesign,
                    p_counting_order = p_counting_order,
                    p_counting_reverse = p_counting_reverse,
                    p_counting_align = p_counting_align,
                    p_counting_order_max = p_counting_order_max,
                    p_counting_reverse_max = p_counting_reverse_max,
                    p_counting_align_max = p_counting_align_max,
                    p_sow_max = p_sow_max,
                    b_impression = b_impression,
                    b_attitude = b_attitude,
                    b_attention = b_attention,
                    b_emotion = b_emotion,
                    b_lang_feature = b_lang_feature,
                    b_audio_visual = b_audio_visual,
                    b_other = b_other,
                    last_modified_date = int.Parse(DateTime.Today.Date.ToString("yyyyMMdd")),
                });
                // Inserts the one record. Any error from the database surfaces here, after the
                // entity has been built.
                context.SaveChanges();
            }
        }
        /// <summary>
        /// 検査データを更新します。
        /// </summary>

        public static void Update(string user_id, string examinee_name, string examinee_name_kana, int examinee_gender, int examinee_hand, int examinee_birthyear, int examinee_birthmonth, int examinee_birthday, string exam_id, int examdate, string exam_location, string exam_duration, string exam_purpose, int exam_way, string modified_way, string inspector_name, string inspector_name_kana, string inspector_qualification, int s_blockdesign, int s_blockdesign_check, int s_similarities, int s_similarities_check, int s_counting, int s_counting_check, int s_array, int s_array_check, int s_ward, int s_ward_check, int s_math, int s_math_check, int s_symbolsearch, int s_symbolsearch_check, int s_puzzles, int s_puzzles_check, int s_knowledge, int s_knowledge_check, int s_sign, int s_sign_check, int s_sow, int s_sow_check, int s_ballance, int s_ballance_check, int s_understanding, int s_understanding_check, int s_pic_cancellation, int s_pic_cancellation_check, int s_pic_completion, int s_pic_completion_check, int p_blockdesign, int p_counting_order, int p_counting_reverse, int p_counting_align, int p_counting_order_max, int p_counting_reverse_max, int p_counting_align_max, int p_sow_max, string b_impression, string b_attitude, string b_attention, string b_emotion, string b_lang_feature, string b_audio_visual, string b_other, int last_modified_date)
        {
            // The key fields are only used to find the row; the key itself cannot be changed
            // through this method.
            using (var context = new ExamDbContext())
            {
                // Looks the row up by the six key values. SingleOrDefault throws if more than one
                // row matches.
                var exam = context.ExamMaster.SingleOrDefault(e => e.user_id == user_id && e.examinee_name == examinee_name && e.examinee_birthyear == examinee_birthyear && e.examinee_birthmonth == examinee_birthmonth && e.examinee_birthday == examinee_birthday && e.examdate == examdate);
                // When no row matches, nothing is changed and the SaveChanges below writes
                // nothing; the caller is not told that nothing was updated.
                if (exam != null)
                {
                    // The parameters are non-nullable ints, so this method cannot store null into
                    // any numeric field; a cleared value must come through CreateOrUpdate.
                    exam.examinee_name_kana = examinee_name_kana;
                    exam.examinee_gender = examinee_gender;
                    exam.examinee_hand = examinee_hand;
                    exam.exam_id = exam_id;
                    exam.exam_location = exam_location;
                    exam.exam_duration = exam_duration;
                    exam.exam_purpose = exam_purpose;
                    exam.exam_way = exam_way;
                    exam.modified_way = modified_way;
                    exam.inspector_name = inspector_name;
                    exam.inspector_name_kana = inspector_name_kana;
                    exam.inspector_qualification = inspector_qualification;
                    exam.s_blockdesign = s_blockdesign;
                    exam.s_blockdesign_check = s_blockdesign_check;
                    exam.s_similarities = s_similarities;
                    exam.s_similarities_check = s_similarities_check;
                    exam.s_counting = s_counting;
                    exam.s_counting_check = s_counting_check;
                    exam.s_array = s_array;
                    exam.s_array_check = s_array_check;
                    exam.s_ward = s_ward;
                    exam.s_ward_check = s_ward_check;
                    exam.s_math = s_math;
                    exam.s_math_check = s_math_check;
                    exam.s_symbolsearch = s_symbolsearch;
                    exam.s_symbolsearch_check = s_symbolsearch_check;
                    exam.s_puzzles = s_puzzles;
                    exam.s_puzzles_check = s_puzzles_check;
                    exam.s_knowledge = s_knowledge;
                    exam.s_knowledge_check = s_knowledge_check;
                    exam.s_sign = s_sign;
                    exam.s_sign_check = s_sign_check;
                    exam.s_sow = s_sow;
                    exam.s_sow_check = s_sow_check;
                    exam.s_ballance = s_ballance;
                    exam.s_ballance_check = s_ballance_check;
                    exam.s_understanding = s_understanding;
                    exam.s_understanding_check = s_understanding_check;
                    exam.s_pic_cancellation = s_pic_cancellation;
                    exam.s_pic_cancellation_check = s_pic_cancellation_check;
                    exam.s_pic_completion = s_pic_completion;
                    exam.s_pic_completion_check = s_pic_completion_check;
                    exam.p_blockdesign = p_blockdesign;
                    exam.p_counting_order = p_counting_order;
                    exam.p_counting_reverse = p_counting_reverse;
                    exam.p_counting_align = p_counting_align;
                    exam.p_counting_order_max = p_counting_order_max;
                    exam.p_counting_reverse_max = p_counting_reverse_max;
                    exam.p_counting_align_max = p_counting_align_max;
                    exam.p_sow_max = p_sow_max;
                    exam.b_impression = b_impression;
                    exam.b_attitude = b_attitude;
                    exam.b_attention = b_attention;
                    exam.b_emotion = b_emotion;
                    exam.b_lang_feature = b_lang_feature;
                    exam.b_audio_visual = b_audio_visual;
                    exam.b_other = b_other;
                    // Uses the date the caller passes, so the caller decides the modification
                    // stamp.
                    exam.last_modified_date = last_modified_date;

                }
                // Runs even when no row was found, and then has no pending changes to write.
                context.SaveChanges();
            }

        }
        /// <summary>
        /// 検査データを削除します。
        /// </summary>
        public static void Delete(ExamPrimaryKey key)
        {
            // Passes the key's six parts to the private overload, which finds and removes the row.
            Delete(key.UserId, key.ExamineeName, key.BirthYear, key.BirthMonth, key.BirthDay, key.ExamDate);
        }
        /// <summary>
        /// 検査データを削除します。
        /// </summary>
        private static void Delete(string user_id, string examinee_name, int examinee_birthyear, int examinee_birthmonth, int examinee_birthday, int examdate)
        {
            using (var context = new ExamDbContext())
            {
                // Single throws when no row matches or when several do, so deleting a record that
                // is absent raises an exception instead of doing nothing.
                var exam = context.ExamMaster.Single(e => e.user_id == user_id && e.examinee_name == examinee_name && e.examinee_birthyear == examinee_birthyear && e.examinee_birthmonth == examinee_birthmonth && e.examinee_birthday == examinee_birthday && e.examdate == examdate);
                // Remove only marks the entity for deletion; the row is deleted by SaveChanges on
                // the next line.
                context.ExamMaster.Remove(exam);
                context.SaveChanges();
            }
        }
    }
}
