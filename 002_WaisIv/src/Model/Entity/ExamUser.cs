/*
 * Holds one examinee's and one inspector's details together with the exam date and a modification
 * timestamp. It has no behaviour, and no validation attributes are applied.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Wais_Iv.Model.Entity
{
    class ExamUser
    {
        public string UserId { get; set; }

        public string ExamineeName { get; set; }

        public string ExamineeKana { get; set; }

        public string Gender { get; set; }

        public DateTime Examdate { get; set; }

        public int Birthyear { get; set; }

        public int Birthmonth { get; set; }

        public int Birthday { get; set; }

        /// <summary>
        /// Here the age is a whole number, unlike the text form used in CsvOutput.
        /// </summary>
        public int Age { get; set; }

        public string InspectorName { get; set; }

        public string InspectorKana {get;set;}

        public DateTime ModifyDate { get; set; }
    }
}
