/*
 * Static helpers for whole-month and whole-year age from two dates, loading comma-separated files
 * into DataTables whose columns are all strings, and half-up rounding. Both CSV readers use
 * TextFieldParser with quoted, whitespace-trimmed fields. They fall back to Shift_JIS when no
 * encoding is given.
 */
using System;
using System.Data;
using System.Text;
using Microsoft.VisualBasic.FileIO;

namespace Wais_Iv.Model.Conversion
{
    public class Utilities
    {
        /// <summary>
        /// Counts completed months from baseDay to day and returns 0 when day is earlier.
        /// </summary>
        public static int GetElapsedMonths(DateTime baseDay, DateTime day)
        {
            var months = 0;
            if (day < baseDay) return months;

            // This is the raw calendar-month difference, for example 2 from Jan 15 to Mar 10,
            // before checking whether the last month is complete.
            months = 12 * (day.Year - baseDay.Year) + (day.Month - baseDay.Month);
            // The last month counts once day's day-of-month reaches baseDay's; Jan 15 to Mar 15
            // gives 2.
            if (baseDay.Day <= day.Day) return months;

            // When day is the last day of its month, the month still counts even if baseDay's
            // day-of-month is higher. For example, Jan 31 to Feb 28 in a non-leap year gives 1.
            if (day.Day == DateTime.DaysInMonth(day.Year, day.Month) && day.Day <= baseDay.Day)
                return months;

            // Otherwise the last month is incomplete; Jan 15 to Mar 10 gives 1.
            return months - 1;
        }

        /// <summary>
        ///     暦年齢を求める関数
        /// </summary>
        /// <param name="baseDay">調査する受検者の生年月日</param>
        /// <param name="day">調査対象日</param>
        /// <returns>調査対象日時点での暦年齢</returns>
        public static int GetElapsedYears(DateTime baseDay, DateTime day)
        {
            // Integer division truncates, so 155 completed months is 12 years.
            return GetElapsedMonths(baseDay, day) / 12;
        }

        //CSVをDataTableに変換する
        public static DataTable CsvToDataTable(string path, bool hasHeader = false, Encoding enc = null)
        {
            var dataTable = new DataTable();
            //文字コードを指定する
            if (enc == null)
                enc = Encoding.GetEncoding("Shift_JIS");
            //CSVファイルをTextFieldParserで開く
            using (var tfp = new TextFieldParser(path, enc))
            {
                tfp.TextFieldType = FieldType.Delimited;

                //区切り文字はカンマ
                tfp.SetDelimiters(",");

                //フィールドが引用符で囲まれているかどうか
                tfp.HasFieldsEnclosedInQuotes = true;

                //各フィールドの前後にあるスペースを削除する
                tfp.TrimWhiteSpace = true;

                //CSVの各行をDataTableの行に格納する
                string[] data = null;
                // An empty file returns a table with no columns and no rows.
                if (!tfp.EndOfData)
                {
                    //一行目を読み取ってフィールド数を取得
                    data = tfp.ReadFields();

                    if (hasHeader == true)
                    {
                        //一行目を列名としてdataTableに追加
                        foreach (var header in data)
                            dataTable.Columns.Add(header, typeof(string));
                    }
                    else
                    {
                        //一行目をデータとしてdataTableに追加
                        var head = dataTable.NewRow();
                        for (var i = 0; i < data.Length; i++)
                        {
                            // Columns are named Column0, Column1 and so on, in the same order as
                            // the first line's fields.
                            dataTable.Columns.Add(string.Format("Column{0}", i), typeof(string));
                            head[i] = data[i] + "";
                        }
                        dataTable.Rows.Add(head);
                    }
                }

                while (!tfp.EndOfData)
                {
                    //フィールドを読み出してDataTableに追加
                    data = tfp.ReadFields();
                    var row = dataTable.NewRow();
                    // The first line fixes the column count. Extra fields on later lines are
                    // dropped, and a shorter line throws IndexOutOfRangeException. Appending ""
                    // turns a null field into an empty string.
                    for (var i = 0; i < dataTable.Columns.Count; i++)
                        row[i] = data[i] + "";
                    dataTable.Rows.Add(row);
                }
            }

            return dataTable;
        }

        //列名を指定してCSVをDataTableに変換する
        public static DataTable CsvToDataTable(string path, string[] columns, Encoding enc = null)
        {
            var dataTable = new DataTable();
            //文字コードを指定する
            if (enc == null)
                enc = Encoding.GetEncoding("Shift_JIS");
            //CSVファイルをTextFieldParserで開く
            using (var tfp = new TextFieldParser(path, enc))
            {
                tfp.TextFieldType = FieldType.Delimited;

                //区切り文字はカンマ
                tfp.SetDelimiters(",");

                //フィールドが引用符で囲まれているかどうか
                tfp.HasFieldsEnclosedInQuotes = true;

                //各フィールドの前後にあるスペースを削除する
                tfp.TrimWhiteSpace = true;

                //DataTableの列名を列挙する
                foreach (var header in columns)
                    dataTable.Columns.Add(header, typeof(string));

                //CSVの各行をDataTableの行に格納する
                while (!tfp.EndOfData)
                {
                    //フィールドを読み出してDataTableに追加
                    var data = tfp.ReadFields();
                    var row = dataTable.NewRow();
                    // Each row reads as many fields as there are given column names, so a line
                    // with fewer fields throws.
                    for (var i = 0; i < dataTable.Columns.Count; i++)
                        row[i] = data[i] + "";
                    dataTable.Rows.Add(row);
                }
            }

            return dataTable;
        }


        public static double CalcRoundHalfUp(double value, int digits)
        {
            // Midpoints round away from zero: 2.5 becomes 3 and -2.5 becomes -3, where
            // Math.Round's default would give 2 and -2.
            return Math.Round(value, digits, MidpointRounding.AwayFromZero);
        }
    }
}
