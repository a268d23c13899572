/*
 * Holds the seven observation text fields of one exam record, copied from it so they can be passed
 * around without the rest of the record.
 */
namespace Wais_Iv.Model.Entity
{
    /// <summary>
    /// 所見用
    /// </summary>
    class Note
    {
        /// <summary>
        /// Copies each field once at construction and keeps no link back to the profile. Later
        /// changes to the profile are therefore not seen here, and a null profile throws
        /// NullReferenceException.
        /// </summary>
        public Note(ExamMaster profile)
        {
            this.b_impression = profile.b_impression;
            this.b_attitude = profile.b_attitude;
            this.b_attention = profile.b_attention;
            this.b_emotion = profile.b_emotion;
            this.b_lang_feature = profile.b_lang_feature;
            this.b_audio_visual = profile.b_audio_visual;
            this.b_other = profile.b_other;
        }

        public string b_impression { get; set; }
        public string b_attitude { get; set; }
        public string b_attention { get; set; }
        public string b_emotion { get; set; }
        public string b_lang_feature { get; set; }
        public string b_audio_visual { get; set; }
        public string b_other { get; set; }

    }
}
