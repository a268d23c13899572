/*
 * Maps one examination record to the EXAM_MASTER table for Entity Framework. The record holds the
 * examinee and exam details, the inspector, subtest scores with their 0/1 check flags, process
 * scores, free-text observations and a last-modified stamp. Six columns form a composite key. Two
 * constructors take raw or form values and stamp last_modified_date with today's date. The copy
 * constructors keep the source's stamp, so copying a row does not count as modifying it.
 */
using System;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Wais_Iv.Model.Entity
{
    /// <summary>
    /// Every property below maps to a column of the same name, because none of them carries its own
    /// Column name.
    /// </summary>
    [Table("EXAM_MASTER")]
    public class ExamMaster
    {
        /// <summary>
        /// user_id is the first of six key columns. EF6 needs the Column Order values to know the
        /// order of a composite key, so a new key property must also get a unique Order.
        /// </summary>
        [MaxLength(255)]
        [Key]
        [Column(Order = 0)]
        public string user_id { get; set; }

        /// <summary>
        /// The examinee's name is part of the key. Two records for one user and exam date are
        /// distinct only if the name or the birth date differs.
        /// </summary>
        [MaxLength(25)]
        [Key]
        [Column(Order = 1)]
        public string examinee_name { get; set; }

        /// <summary>
        /// Range is a DataAnnotations validation rule, not a column type, so it only restricts the
        /// year to four digits when validation runs.
        /// </summary>
        [Key]
        [Column(Order = 2)]
        [Range(1000, 9999)]
        public int examinee_birthyear { get; set; }

        /// <summary>
        /// Validated to 1-12 independently of the year and day fields.
        /// </summary>
        [Key]
        [Column(Order = 3)]
        [Range(1, 12)]
        public int examinee_birthmonth { get; set; }

        /// <summary>
        /// Each birth field is checked alone, so a combination such as month 2 with day 31 passes
        /// these rules.
        /// </summary>
        [Key]
        [Column(Order = 4)]
        [Range(1, 31)]
        public int examinee_birthday { get; set; }

        /// <summary>
        /// The last key column holds an eight-digit integer rather than a DateTime, and its range
        /// rejects anything with fewer or more digits.
        /// </summary>
        [Key]
        [Column(Order = 5)]
        [Range(10000000, 99999999)]
        public int examdate { get; set; }

        /// <summary>
        /// Not part of the key, and may be null.
        /// </summary>
        [MaxLength(25)]
        public string examinee_name_kana { get; set; }

        /// <summary>
        /// This is a non-nullable int, so it always has a value and Required cannot fail. An unset
        /// record reads as 0, which the trailing comment maps to "unknown".
        /// </summary>
        [Required]
        [Range(0, 2)]
        public int examinee_gender { get; set; }   //0:不明、1:男性、2:女性

        /// <summary>
        /// Nullable, so null means the value was never entered, while 0 and 1 are the only codes
        /// that validate.
        /// </summary>
        [Range(0, 1)]
        public int? examinee_hand { get; set; }   //0:右利き 1:左利き

        /// <summary>
        /// An optional string of up to 25 characters, separate from the composite key.
        /// </summary>
        [MaxLength(25)]
        public string exam_id { get; set; }

        [MaxLength(25)]
        public string exam_location { get; set; }

        [MaxLength(25)]
        public string exam_duration { get; set; }

        [MaxLength(255)]
        public string exam_purpose { get; set; }

        /// <summary>
        /// Nullable code. Validation accepts anything from 0 to 99, not only the codes listed in
        /// the trailing comment.
        /// </summary>
        [Range(0, 99)]
        public int? exam_way { get; set; }   //1:個人 2:集団 3:0その他／ほか

        [MaxLength(255)]
        public string modified_way { get; set; }

        /// <summary>
        /// Required on a string rejects null and also the empty string, because empty strings are
        /// disallowed by default. A record without an inspector name fails validation.
        /// </summary>
        [Required]
        [MaxLength(25)]
        public string inspector_name { get; set; }

        [MaxLength(25)]
        public string inspector_name_kana { get; set; }

        [MaxLength(255)]
        public string inspector_qualification { get; set; }

        /// <summary>
        /// Each s_ score is nullable and validated to 0-99, with null meaning not entered. Each is
        /// followed by a matching _check property that holds a 0/1 flag.
        /// </summary>
        [Range(0, 99)]
        public int? s_blockdesign { get; set; }

        /// <summary>
        /// A nullable 0/1 flag paired with the score above it.
        /// </summary>
        [Range(0, 1)]
        public int? s_blockdesign_check { get; set; }

        [Range(0, 99)]
        public int? s_similarities { get; set; }

        [Range(0, 1)]
        public int? s_similarities_check { get; set; }

        [Range(0, 99)]
        public int? s_counting { get; set; }

        [Range(0, 1)]
        public int? s_counting_check { get; set; }

        [Range(0, 99)]
        public int? s_array { get; set; }

        [Range(0, 1)]
        public int? s_array_check { get; set; }

        [Range(0, 99)]
        public int? s_ward { get; set; }

        [Range(0, 1)]
        public int? s_ward_check { get; set; }

        [Range(0, 99)]
        public int? s_math { get; set; }

        [Range(0, 1)]
        public int? s_math_check { get; set; }

        [Range(0, 99)]
        public int? s_symbolsearch { get; set; }

        [Range(0, 1)]
        public int? s_symbolsearch_check { get; set; }

        [Range(0, 99)]
        public int? s_puzzles { get; set; }

        [Range(0, 1)]
        public int? s_puzzles_check { get; set; }

        [Range(0, 99)]
        public int? s_knowledge { get; set; }

        [Range(0, 1)]
        public int? s_knowledge_check { get; set; }

        /// <summary>
        /// s_sign accepts up to 135. It is the only s_ score whose range goes past 99, so the two
        /// fields do not share one limit.
        /// </summary>
        [Range(0, 135)]
        public int? s_sign { get; set; }

        [Range(0, 1)]
        public int? s_sign_check { get; set; }

        [Range(0, 99)]
        public int? s_sow { get; set; }

        [Range(0, 1)]
        public int? s_sow_check { get; set; }

        [Range(0, 99)]
        public int? s_ballance { get; set; }

        [Range(0, 1)]
        public int? s_ballance_check { get; set; }

        [Range(0, 99)]
        public int? s_understanding { get; set; }

        [Range(0, 1)]
        public int? s_understanding_check { get; set; }

        [Range(0, 99)]
        public int? s_pic_cancellation { get; set; }

        [Range(0, 1)]
        public int? s_pic_cancellation_check { get; set; }

        [Range(0, 99)]
        public int? s_pic_completion { get; set; }

        [Range(0, 1)]
        public int? s_pic_completion_check { get; set; }

        /// <summary>
        /// The p_ values are nullable and validated to 0-99, like the scores, but they have no
        /// _check flags.
        /// </summary>
        [Range(0, 99)]
        public int? p_blockdesign { get; set; }

        [Range(0, 99)]
        public int? p_counting_order { get; set; }

        [Range(0, 99)]
        public int? p_counting_reverse { get; set; }

        [Range(0, 99)]
        public int? p_counting_align { get; set; }

        /// <summary>
        /// The three _max properties here, and p_sow_max, are filled from the "Span" arguments of
        /// the form constructor.
        /// </summary>
        [Range(0, 99)]
        public int? p_counting_order_max { get; set; }

        [Range(0, 99)]
        public int? p_counting_reverse_max { get; set; }

        [Range(0, 99)]
        public int? p_counting_align_max { get; set; }

        [Range(0, 99)]
        public int? p_sow_max { get; set; }

        /// <summary>
        /// Seven b_ observation fields follow. Each is optional free text of up to 255 characters.
        /// </summary>
        [MaxLength(255)]
        public string b_impression { get; set; }

        [MaxLength(255)]
        public string b_attitude { get; set; }

        [MaxLength(255)]
        public string b_attention { get; set; }

        [MaxLength(255)]
        public string b_emotion { get; set; }

        [MaxLength(255)]
        public string b_lang_feature { get; set; }

        [MaxLength(255)]
        public string b_audio_visual { get; set; }

        [MaxLength(255)]
        public string b_other { get; set; }

        /// <summary>
        /// Holds the day of the last change as a yyyyMMdd integer. Being a non-nullable int, it
        /// stays 0 on a record built with the parameterless constructor until something assigns it.
        /// </summary>
        [Required]
        public int last_modified_date { get; set; }

        /// <summary>
        /// Entity Framework uses this constructor to materialise rows. It leaves strings and
        /// nullable ints null and the non-nullable ints at 0.
        /// </summary>
        public ExamMaster()
        {
        }

        /// <summary>
        /// Every score and check parameter here is a non-nullable int. A record built this way
        /// therefore has no null scores, so a missing score can only be passed in as some number.
        /// </summary>
        public ExamMaster(string user_id, string examinee_name, int examinee_birthyear, int examinee_birthmonth,
                int examinee_birthday, int examdate, string examinee_name_kana,
                int examinee_gender, int examinee_hand, string exam_id, string exam_location, string exam_duration,
                string exam_purpose, int exam_way, string modified_way, string inspector_name,
                string inspector_name_kana, string inspector_qualification, int s_blockdesign,
                int s_blockdesign_check, int s_similarities, int s_similarities_check, int s_counting,
                int s_counting_check, int s_array, int s_array_check, int s_ward, int s_ward_check,
                int s_math, int s_math_check, int s_symbolsearch, int s_symbolsearch_check, int s_puzzles,
                int s_puzzles_check, int s_knowledge, int s_knowledge_check, int s_sign, int s_sign_check,
                int s_sow, int s_sow_check, int s_ballance, int s_ballance_check, int s_understanding,
                int s_understanding_check, int s_pic_cancellation, int s_pic_cancellation_check,
                int s_pic_completion, int s_pic_completion_check, int p_blockdesign, int p_counting_order,
                int p_counting_reverse, int p_counting_align, int p_counting_order_max, 
                int p_counting_reverse_max, int p_counting_align_max, int p_sow_max, string b_impression, 
                string b_attitude, string b_attention, string b_emotion, string b_lang_feature, 
                string b_audio_visual, string b_other)
        {
            // The first six assignments fill the composite key and decide which row the object
            // stands for.
            this.user_id = user_id;
            this.examinee_name = examinee_name;
            this.examinee_birthyear = examinee_birthyear;
            this.examinee_birthmonth = examinee_birthmonth;
            this.examinee_birthday = examinee_birthday;
            this.examdate = examdate;
            this.examinee_name_kana = examinee_name_kana;
            this.examinee_gender = examinee_gender;
            // The int argument becomes a non-null value in the nullable property.
            this.examinee_hand = examinee_hand;
            this.exam_id = exam_id;
            this.exam_location = exam_location;
            this.exam_duration = exam_duration;
            this.exam_purpose = exam_purpose;
            this.exam_way = exam_way;
            this.modified_way = modified_way;
            this.inspector_name = inspector_name;
            this.inspector_name_kana = inspector_name_kana;
            this.inspector_qualification = inspector_qualification;
            // Each score is assigned just before its check flag, following the order of the
            // parameter list.
            this.s_blockdesign = s_blockdesign;
            this.s_blockdesign_check = s_blockdesign_check;
            this.s_similarities = s_similarities;
            this.s_similarities_check = s_similarities_check;
            this.s_counting = s_counting;
            this.s_counting_check = s_counting_check;
            this.s_array = s_array;
            this.s_array_check = s_array_check;
            this.s_ward = s_ward;
            this.s_ward_check = s_ward_check;
            this.s_math = s_math;
            this.s_math_check = s_math_check;
            this.s_symbolsearch = s_symbolsearch;
            this.s_symbolsearch_check = s_symbolsearch_check;
            this.s_puzzles = s_puzzles;
            this.s_puzzles_check = s_puzzles_check;
            this.s_knowledge = s_knowledge;
            this.s_knowledge_check = s_knowledge_check;
            this.s_sign = s_sign;
            this.s_sign_check = s_sign_check;
            this.s_sow = s_sow;
            this.s_sow_check = s_sow_check;
            this.s_ballance = s_ballance;
            this.s_ballance_check = s_ballance_check;
            this.s_understanding = s_understanding;
            this.s_understanding_check = s_understanding_check;
            this.s_pic_cancellation = s_pic_cancellation;
            this.s_pic_cancellation_check = s_pic_cancellation_check;
            this.s_pic_completion = s_pic_completion;
            this.s_pic_completion_check = s_pic_completion_check;
            this.p_blockdesign = p_blockdesign;
            this.p_counting_order = p_counting_order;
            this.p_counting_reverse = p_counting_reverse;
            this.p_counting_align = p_counting_align;
            this.p_counting_order_max = p_counting_order_max;
            this.p_counting_reverse_max = p_counting_reverse_max;
            this.p_counting_align_max = p_counting_align_max;
            this.p_sow_max = p_sow_max;
            this.b_impression = b_impression;
            this.b_attitude = b_attitude;
            this.b_attention = b_attention;
            this.b_emotion = b_emotion;
            this.b_lang_feature = b_lang_feature;
            this.b_audio_visual = b_audio_visual;
            this.b_other = b_other;
            // Today's local date is formatted as year, month and day digits with no separators,
            // then parsed into an eight-digit int. Because the text is zero-padded, stamps from
            // later days compare as larger numbers.
            this.last_modified_date = int.Parse(DateTime.Today.Date.ToString("yyyyMMdd"));
        }

        /// <summary>
        /// Copies every property, key columns included, from an existing record. Passing null
        /// throws NullReferenceException on the first read. Properties are assigned one by one, so
        /// a new property must be added here by hand or the copy will leave it at its default.
        /// </summary>
        public ExamMaster(ExamMaster user)
        {
            // Key values are copied unchanged, so the copy points at the same row as the source.
            this.user_id = user.user_id;
            this.examinee_name = user.examinee_name;
            this.examinee_birthyear = user.examinee_birthyear;
            this.examinee_birthmonth = user.examinee_birthmonth;
            this.examinee_birthday = user.examinee_birthday;
            this.examdate = user.examdate;
            //ここまではPK
            this.examinee_name_kana = user.examinee_name_kana;
            // From here on, every non-key value is copied as it stands, nulls included.
            this.examinee_gender = user.examinee_gender;
            this.examinee_hand = user.examinee_hand;
            this.exam_id = user.exam_id;
            this.exam_location = user.exam_location;
            this.exam_duration = user.exam_duration;
            this.exam_purpose = user.exam_purpose;
            this.exam_way = user.exam_way;
            this.modified_way = user.modified_way;
            this.inspector_name = user.inspector_name;
            this.inspector_name_kana = user.inspector_name_kana;
            this.inspector_qualification = user.inspector_qualification;
            this.s_blockdesign = user.s_blockdesign;
            this.s_blockdesign_check = user.s_blockdesign_check;
            this.s_similarities = user.s_similarities;
            this.s_similarities_check = user.s_similarities_check;
            this.s_counting = user.s_counting;
            this.s_counting_check = user.s_counting_check;
            this.s_array = user.s_array;
            this.s_array_check = user.s_array_check;
            this.s_ward = user.s_ward;
            this.s_ward_check = user.s_ward_check;
            this.s_math = user.s_math;
            this.s_math_check = user.s_math_check;
            this.s_symbolsearch = user.s_symbolsearch;
            this.s_symbolsearch_check = user.s_symbolsearch_check;
            this.s_puzzles = user.s_puzzles;
            this.s_puzzles_check = user.s_puzzles_check;
            this.s_knowledge = user.s_knowledge;
            this.s_knowledge_check = user.s_knowledge_check;
            this.s_sign = user.s_sign;
            this.s_sign_check = user.s_sign_check;
            this.s_sow = user.s_sow;
            this.s_sow_check = user.s_sow_check;
            this.s_ballance = user.s_ballance;
            this.s_ballance_check = user.s_ballance_check;
            this.s_understanding = user.s_understanding;
            this.s_understanding_check = user.s_understanding_check;
            this.s_pic_cancellation = user.s_pic_cancellation;
            this.s_pic_cancellation_check = user.s_pic_cancellation_check;
            this.s_pic_completion = user.s_pic_completion;
            this.s_pic_completion_check = user.s_pic_completion_check;
            this.p_blockdesign = user.p_blockdesign;
            this.p_counting_order = user.p_counting_order;
            this.p_counting_reverse = user.p_counting_reverse;
            this.p_counting_align = user.p_counting_align;
            this.p_counting_order_max = user.p_counting_order_max;
            this.p_counting_reverse_max = user.p_counting_reverse_max;
            this.p_counting_align_max = user.p_counting_align_max;
            this.p_sow_max = user.p_sow_max;
            this.b_impression = user.b_impression;
            this.b_attitude = user.b_attitude;
            this.b_attention = user.b_attention;
            this.b_emotion = user.b_emotion;
            this.b_lang_feature = user.b_lang_feature;
            this.b_audio_visual = user.b_audio_visual;
            this.b_other = user.b_other;
            // Copies the stamp instead of restamping it, so the copy keeps the source's
            // modification day.
            this.last_modified_date = user.last_modified_date;
        }

        /// <summary>
        /// Same copy as above, except user_id comes from targetId. Since user_id is the first key
        /// column, the result is a separate row under another user with the same examinee and exam
        /// date.
        /// </summary>
        public ExamMaster(string targetId, ExamMaster user)
        {
            // The only line that differs from the plain copy constructor. The remaining five key
            // columns still come from the source.
            this.user_id = targetId;
            this.examinee_name = user.examinee_name;
            this.examinee_birthyear = user.examinee_birthyear;
            this.examinee_birthmonth = user.examinee_birthmonth;
            this.examinee_birthday = user.examinee_birthday;
            this.examdate = user.examdate;
            //ここまではPK
            this.examinee_name_kana = user.examinee_name_kana;
            // The rest of this constructor repeats the plain copy field for field, so both must be
            // kept in step when properties change.
            this.examinee_gender = user.examinee_gender;
            this.examinee_hand = user.examinee_hand;
            this.exam_id = user.exam_id;
            this.exam_location = user.exam_location;
            this.exam_duration = user.exam_duration;
            this.exam_purpose = user.exam_purpose;
            this.exam_way = user.exam_way;
            this.modified_way = user.modified_way;
            this.inspector_name = user.inspector_name;
            this.inspector_name_kana = user.inspector_name_kana;
            this.inspector_qualification = user.inspector_qualification;
            this.s_blockdesign = user.s_blockdesign;
            this.s_blockdesign_check = user.s_blockdesign_check;
            this.s_similarities = user.s_similarities;
            this.s_similarities_check = user.s_similarities_check;
            this.s_counting = user.s_counting;
            this.s_counting_check = user.s_counting_check;
            this.s_array = user.s_array;
            this.s_array_check = user.s_array_check;
            this.s_ward = user.s_ward;
            this.s_ward_check = user.s_ward_check;
            this.s_math = user.s_math;
            this.s_math_check = user.s_math_check;
            this.s_symbolsearch = user.s_symbolsearch;
            this.s_symbolsearch_check = user.s_symbolsearch_check;
            this.s_puzzles = user.s_puzzles;
            this.s_puzzles_check = user.s_puzzles_check;
            this.s_knowledge = user.s_knowledge;
            this.s_knowledge_check = user.s_knowledge_check;
            this.s_sign = user.s_sign;
            this.s_sign_check = user.s_sign_check;
            this.s_sow = user.s_sow;
            this.s_sow_check = user.s_sow_check;
            this.s_ballance = user.s_ballance;
            this.s_ballance_check = user.s_ballance_check;
            this.s_understanding = user.s_understanding;
            this.s_understanding_check = user.s_understanding_check;
            this.s_pic_cancellation = user.s_pic_cancellation;
            this.s_pic_cancellation_check = user.s_pic_cancellation_check;
            this.s_pic_completion = user.s_pic_completion;
            this.s_pic_completion_check = user.s_pic_completion_check;
            this.p_blockdesign = user.p_blockdesign;
            this.p_counting_order = user.p_counting_order;
            this.p_counting_reverse = user.p_counting_reverse;
            this.p_counting_align = user.p_counting_align;
            this.p_counting_order_max = user.p_counting_order_max;
            this.p_counting_reverse_max = user.p_counting_reverse_max;
            this.p_counting_align_max = user.p_counting_align_max;
            this.p_sow_max = user.p_sow_max;
            this.b_impression = user.b_impression;
            this.b_attitude = user.b_attitude;
            this.b_attention = user.b_attention;
            this.b_emotion = user.b_emotion;
            this.b_lang_feature = user.b_lang_feature;
            this.b_audio_visual = user.b_audio_visual;
            this.b_other = user.b_other;
            // Like the plain copy, it keeps the source's stamp rather than today's date.
            this.last_modified_date = user.last_modified_date;
        }

        /// <summary>
        /// Builds a record from an ExamPrimaryKey plus individual values. Scores and process values
        /// arrive as int? and may stay null. The check flags and the handedness arrive as plain
        /// ints, so they are always set. It restamps last_modified_date.
        /// </summary>
        public ExamMaster(ExamPrimaryKey keys, string kana, int selectedSex, int selectedHand, 
                          string id, string examLocation, string examDuration, string purpose,
                          int? examWay, string modifyWay, string inspectorName, string inspectorKana,
                          string qualification, int? tumiki, int resultTumiki, int? ruigi, int resultRuigi,
                          int? susho, int resultSusho, int? gyouretu, int resultGyouretu, int? word,
                          int resultWord, int? math, int resultMath, int? symbol, int resultKigo,
                          int? puzzle, int resultPuzzle, int? knowledge, int resultKnowledge, int? sign,
                          int resultHugo, int? goon, int resultGoon, int? balance, int resultBalance,
                          int? understand, int resultUnderstand, int? pictureCancellation, int resultMasho,
                          int? pictureCompletion, int resultKansei, int? processTumiki, int? processJunsho,
                          int? processGyakusho, int? processSeiretu,  
                          int? processJunshoSpan, int? processGyakushoSpan, int? processSeiretuSpan,
                          int? processGoonSpan, string noteImpression, string noteAttitude, string noteAttention,
                          string noteFeeling, string noteLanguage, string noteSense,
                          string noteOthers)
        {
            // The six key columns are taken from keys, so a null keys argument throws before any
            // other field is set.
            this.user_id = keys.UserId;
            this.examinee_name = keys.ExamineeName;
            this.examinee_birthyear = keys.BirthYear;
            this.examinee_birthmonth = keys.BirthMonth;
            this.examinee_birthday = keys.BirthDay;
            this.examdate = keys.ExamDate;
            // Parameter names differ from the property names. The mapping is fixed only by these
            // assignments, not by position or name.
            this.examinee_name_kana = kana;
            this.examinee_gender = selectedSex;
            // A plain int, so handedness is never null on records built here, even though the
            // column allows null.
            this.examinee_hand = selectedHand;
            this.exam_id = id;
            this.exam_location = examLocation;
            this.exam_duration = examDuration;
            this.exam_purpose = purpose;
            this.exam_way = examWay;
            this.modified_way = modifyWay;
            this.inspector_name = inspectorName;
            this.inspector_name_kana = inspectorKana;
            this.inspector_qualification = qualification;
            // Each nullable score is stored next to its check flag. The result argument that
            // follows each score in the parameter list becomes that score's _check value.
            this.s_blockdesign = tumiki;
            this.s_blockdesign_check = resultTumiki;
            this.s_similarities = ruigi;
            this.s_similarities_check = resultRuigi;
            this.s_counting = susho;
            this.s_counting_check = resultSusho;
            this.s_array = gyouretu;
            this.s_array_check = resultGyouretu;
            this.s_ward = word;
            this.s_ward_check = resultWord;
            this.s_math = math;
            this.s_math_check = resultMath;
            this.s_symbolsearch = symbol;
            this.s_symbolsearch_check = resultKigo;
            this.s_puzzles = puzzle;
            this.s_puzzles_check = resultPuzzle;
            this.s_knowledge = knowledge;
            this.s_knowledge_check = resultKnowledge;
            // The sign score keeps its wider 0-135 range, so its argument is not limited to 99.
            this.s_sign = sign;
            this.s_sign_check = resultHugo;
            this.s_sow = goon;
            this.s_sow_check = resultGoon;
            this.s_ballance = balance;
            this.s_ballance_check = resultBalance;
            this.s_understanding = understand;
            this.s_understanding_check = resultUnderstand;
            this.s_pic_cancellation = pictureCancellation;
            this.s_pic_cancellation_check = resultMasho;
            this.s_pic_completion = pictureCompletion;
            this.s_pic_completion_check = resultKansei;
            // The four process values go straight into the p_ fields, and null stays null.
            this.p_blockdesign = processTumiki;
            this.p_counting_order = processJunsho;
            this.p_counting_reverse = processGyakusho;
            this.p_counting_align = processSeiretu;
            // The "Span" arguments are stored in the matching _max properties, and processGoonSpan
            // goes to p_sow_max.
            this.p_counting_order_max = processJunshoSpan;
            this.p_counting_reverse_max = processGyakushoSpan;
            this.p_counting_align_max = processSeiretuSpan;
            this.p_sow_max = processGoonSpan;
            // The note arguments fill the b_ observation fields. noteFeeling goes to b_emotion and
            // noteSense goes to b_audio_visual.
            this.b_impression = noteImpression;
            this.b_attitude = noteAttitude;
            this.b_attention = noteAttention;
            this.b_emotion = noteFeeling;
            this.b_lang_feature = noteLanguage;
            this.b_audio_visual = noteSense;
            this.b_other = noteOthers;
            // Stamped the same way as in the full constructor: today's date as a yyyyMMdd integer.
            this.last_modified_date = int.Parse(DateTime.Today.Date.ToString("yyyyMMdd"));
        }
    }
}
