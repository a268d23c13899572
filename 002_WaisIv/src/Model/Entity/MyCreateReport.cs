/*
 * Entity mapped to the MYCREATEREPORT table, holding one user's report settings as integers, with
 * user_id as the key. Range attributes limit most fields to 0 or 1 as on/off switches. The four
 * lower_d_compare fields allow 0 to 15. Range is validation metadata only and does not clamp
 * stored values.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace Wais_Iv.Model.Entity
{
    [Table("MYCREATEREPORT")]
    public class MyCreateReport
    {
        /// <summary>
        /// The primary key is one row per user, with an ID of at most 255 characters.
        /// </summary>
        [Key, MaxLength(255)]
        public string user_id { get; set; }
        [Range(0, 1)]
        public int s_confidence_interval { get; set; }
        [Range(0, 1)]
        public int d_compare { get; set; }
        [Range(0, 1)]
        public int d_confidence_interval { get; set; }
        [Range(0, 1)]
        public int s_compare { get; set; }
        [Range(0, 1)]
        public int significance_level { get; set; }
        [Range(0, 1)]
        public int p_confidence_level { get; set; }
        /// <summary>
        /// The four lower_d_compare fields share the same 0 to 15 range, unlike the 0/1 switches
        /// around them.
        /// </summary>
        [Range(0, 15)]
        public int lower_d_compare1 { get; set; }
        [Range(0, 15)]
        public int lower_d_compare2 { get; set; }
        [Range(0, 15)]
        public int lower_d_compare3 { get; set; }
        [Range(0, 15)]
        public int lower_d_compare4 { get; set; }
        [Range(0, 1)]
        public int check_gai { get; set; }
        [Range(0, 1)]
        public int check_synthesis_score_table { get; set; }
        [Range(0, 1)]
        public int check_synthesis_score_graph { get; set; }
        [Range(0, 1)]
        public int check_evaluation_score_table { get; set; }
        [Range(0, 1)]
        public int check_evaluation_score_graph { get; set; }
        [Range(0, 1)]
        public int check_discrepancy_comparison_table { get; set; }
        [Range(0, 1)]
        public int check_strength_weakness_table { get; set; }
        [Range(0, 1)]
        public int check_process_analysis { get; set; }
        [Range(0, 1)]
        public int check_gross_point { get; set; }
        [Range(0, 1)]
        public int check_observation { get; set; }
    }
}
