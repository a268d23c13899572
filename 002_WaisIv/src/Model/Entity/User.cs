/*
 * Maps the USER table for Entity Framework, keyed by user_id, with a password string required by
 * validation.
 */
using System.Data.Entity;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Wais_Iv.Model.Entity
{
    [Table("USER")]
    public class User
    {
        [Key]
        public string user_id { get; set; }

        [Required]
        public string user_password { get; set; }

        public User()
        {
        }
    }
}
