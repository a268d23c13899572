/*
 * Turns one examinee's raw subtest scores into scaled scores, index sums, composite scores and the
 * comparison entries of a report, using CSV lookup tables that are decrypted when the object is
 * built. The constructors call LoadFiles, which reads every subfolder of the ConversionTable
 * directory into DataSetList: one DataSet per folder and one DataTable per encrypted file. Each
 * Get… method reads one of those tables by the folder's TableGroup position and a file name, and
 * many pick an age-group file from ElapsedYears and ElapsedMonths, so the age must be set before
 * those lookups run. Execute runs the whole chain in a fixed order: subtest scaled scores, index
 * sums, composites, GAI and FSIQ, then the optional index, subtest, strength/weakness and
 * process-analysis comparisons, and packs it all into a ConversionResult. Most lookups answer a
 * missing row with -1 or null, and any exception raised inside Execute becomes a result with
 * Status false and the exception message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Wais_Iv.Model.Entity;
using Wais_Iv.Common;
using System.Text;

namespace Wais_Iv.Model.Conversion
{
    /// <summary>
    /// 変換処理クラス
    /// </summary>
    public class ConversionLogic
    {
        /// <summary>
        /// アプリケーションのディレクトリパス
        /// </summary>
        private static string ApplicationDirectoryPath = Path.GetDirectoryName(Application.ExecutablePath);

        /// <summary>
        /// 変換テーブルのベースディレクトリパス
        /// </summary>
        private static string ConversionTableDirectoryPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "ConversionTable");

        /// <summary>
        /// 年齢群ファイルのリスト
        /// </summary>
        private static string[] AgeGroupFiles = new string[]
        {
            "16_0-17_11.csv", "18_0-19_11.csv", "20_0-24_11.csv", "25_0-29_11.csv", "30_0-34_11.csv", "35_0-44_11.csv", "45_0-54_11.csv", "55_0-59_11.csv", "60_0-64_11.csv", "65_0-69_11.csv", "70_0-74_11.csv", "75_0-79_11.csv", "80_0-84_11.csv", "85_0-90_11.csv"
        };

        /// <summary>
        /// 有意水準のストラクチャー
        /// </summary>
        private struct SignificanceLevel
        {
            /// <summary>
            /// These strings have several roles: the cell value matched in the 有意水準 column of the
            /// B1, C2 and D2 tables, the key that picks the B3 file, the suffix of B5 column names
            /// such as 有意水準.05, and the label stored on a result to show which level was exceeded.
            /// Changing either value means changing the CSV headers and cells to match.
            /// </summary>
            public const string Rate05 = ".05";
            public const string Rate15 = ".15";
        }

        /// <summary>
        /// 強弱のストラクチャー
        /// </summary>
        public struct StrengthWeakness
        {
            /// <summary>
            /// Marks stored in GrossPoint.StrengthWeakness: Strength when a subtest's scaled score
            /// is above the average it is compared with by more than the threshold, and Weakness
            /// when it is below that average by more than the threshold.
            /// </summary>
            public const string Strength = "S";
            public const string Weakness = "W";
        }

        /// <summary>
        /// テーブルグループのストラクチャー
        /// </summary>
        private enum TableGroup
        {
            /// <summary>A1</summary>
            A1,
            /// <summary>A2</summary>
            A2,
            /// <summary>A3</summary>
            A3,
            /// <summary>A4</summary>
            A4,
            /// <summary>A5</summary>
            A5,
            /// <summary>A6</summary>
            A6,
            /// <summary>A7</summary>
            A7,
            /// <summary>A8</summary>
            A8,
            /// <summary>B1</summary>
            B1,
            /// <summary>B2</summary>
            B2,
            /// <summary>B3</summary>
            B3,
            /// <summary>B4</summary>
            B4,
            /// <summary>B5</summary>
            B5,
            /// <summary>C1</summary>
            C1,
            /// <summary>C2</summary>
            C2,
            /// <summary>C3</summary>
            C3,
            /// <summary>C4</summary>
            C4,
            /// <summary>C5</summary>
            C5,
            /// <summary>C6</summary>
            C6,
            /// <summary>C7</summary>
            C7,
            /// <summary>C8</summary>
            C8,
            /// <summary>D1</summary>
            D1,
            /// <summary>D2</summary>
            D2,
            /// <summary>D3</summary>
            D3
        }

        /// <summary>
        /// デフォルトエンコード
        /// </summary>
        private const string DefaultEncode = "Shift_JIS";

        /// <summary>代替</summary>
        private const string SubstituteText = " 代替";
        
        /// <summary>比例</summary>
        private const string ProportionalText = " 比例";

        /// <summary>アスタリスク</summary>
        private const string AsteriskText = "* ";

        /// <summary>
        ///　コンストラクタ
        /// </summary>
        public ConversionLogic()
        {
            // Leaves Birthday, ExamDate and the elapsed age at their defaults. Execute detects the
            // default Birthday (year 1) and fills all four values from the exam record before any
            // age-grouped lookup. The tables are still loaded here, so every table file is
            // decrypted and parsed during construction either way.
            this.DataSetList = new List<DataSet>();
            // All tables are loaded at construction, so an instance pays the full
            // decrypt-and-parse cost once and then serves its lookups from memory.
            this.LoadFiles();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="birthday">生年月日</param>
        /// <param name="examDate">受検日</param>
        public ConversionLogic(DateTime birthday, DateTime examDate)
        {
            // The age that picks the age-group tables is computed once, here, from the two dates.
            // Setting Birthday or ExamDate later does not update ElapsedYears or ElapsedMonths,
            // and Execute recomputes them only when Birthday holds the default value.
            this.Birthday = birthday;
            this.ExamDate = examDate;

            // Utils.CalcAge returns a dictionary that is read by its Year and Month keys.
            // GetAgeGroupFileName combines the two as years*100+months, so the month part has to
            // stay in 0–11. For example, 24 years 12 months would give 2412, which lies between
            // the 20_0-24_11 and 25_0-29_11 ranges and matches neither.
            var dict = Utils.CalcAge(this.ExamDate, this.Birthday);
            this.ElapsedYears = dict["Year"];
            this.ElapsedMonths = dict["Month"];

            this.DataSetList = new List<DataSet>();
            this.LoadFiles();
        }

        /// <summary>
        /// 生年月日
        /// </summary>
        public DateTime Birthday
        {
            get;
            set;
        }

        /// <summary>
        /// 受検日
        /// </summary>
        public DateTime ExamDate
        {
            get;
            set;
        }

        /// <summary>
        /// 経年数（年）
        /// </summary>
        public int ElapsedYears { get; set; }

        /// <summary>
        /// 経年数（月）
        /// </summary>
        public int ElapsedMonths { get; set; }

        /// <summary>
        /// 変換テーブルファイルリスト
        /// </summary>
        private List<DataSet> DataSetList
        {
            // This property is private and is only appended to in LoadFiles, so after construction
            // its contents stay as loaded, and every Get… method reads from it.
            get; set;
        }

        /// <summary>
        /// 変換テーブルファイルリストの読込を行います。
        /// </summary>
        private void LoadFiles()
        {
            // テンポラリーパスを取得
            var tempPath = Path.GetTempPath();

            //上記が取れなければ、子パスを組み立てる。
            var personalTemporaryPath = string.Format(@"C:\Users\{0}\AppData\Local\Temp", Environment.UserName);

            // Reads every table into memory. For each subfolder it decrypts the column-spec file,
            // if there is one, to get default headers. It then decrypts and parses each other .enc
            // file, adds it as a DataTable named after the decrypted file, and deletes the
            // decrypted copy right after parsing it. An exception anywhere here propagates out of
            // the constructor.
            var fileList = string.Empty;
            string tableFolderName = string.Empty;
            string fileName = string.Empty;
            string absPath = string.Empty;
            string[] csvColumns = null;
            //個人のテンポラリーパスがない場合、元のパスを代入する
            if (!Directory.Exists(personalTemporaryPath))
            {
                // If the per-user folder built from Environment.UserName does not exist, the code
                // falls back to Path.GetTempPath, and that folder becomes the target for every
                // decrypted copy.
                personalTemporaryPath = tempPath;
            }

            // Only the last path segment is used as the DataSet name, and it is also used again to
            // rebuild the folder path. The folders are taken in name order, since the file system's
            // order differs between platforms.
            foreach (var innerPath in Directory.GetDirectories(ConversionTableDirectoryPath).OrderBy(x => x, StringComparer.Ordinal))
            {
                // The path is split on backslashes only, so the last segment is the folder name
                // for Windows-style paths as returned by Directory.GetDirectories there.
                var subFolder = innerPath.Split(@"\".ToCharArray());
                tableFolderName = subFolder[subFolder.Length - 1];
                var basePath = Path.Combine(ConversionTableDirectoryPath, tableFolderName);

                var columnSpecificationPath = Path.Combine(basePath, "カラム仕様.enc");

                // csvColumns is reset for each folder so that one folder's column-spec header is
                // not applied to the next folder's files.
                csvColumns = null;

                // Each subfolder becomes one DataSet, appended in name order. Lookups index
                // DataSetList by (int)TableGroup, so the folder names have to sort in the enum
                // order A1 … D3.
                DataSet ds = new DataSet(tableFolderName);
                // The DataSet is added before any of its tables are read. A folder with no
                // loadable files therefore still takes its slot, which keeps the positions of
                // later folders aligned with TableGroup.
                this.DataSetList.Add(ds);

                // A folder without カラム仕様.enc keeps csvColumns null. That null is what
                // Utilities.CsvToDataTable receives for the folder's files unless a switch case
                // below sets a header.
                if (File.Exists(columnSpecificationPath))
                {
                    //ファイル復号
                    columnSpecificationPath = Encrypt.FileDecrypt(columnSpecificationPath, personalTemporaryPath);
                    csvColumns = this.GetColumnSpecification(columnSpecificationPath);
                    //ファイルをDelete
                    File.Delete(columnSpecificationPath);
                }

                // Files not named in the switch are parsed with whatever csvColumns holds at that
                // moment. This is either the column-spec header or the value set by the last
                // matching case earlier in this loop, because the cases overwrite it and nothing
                // resets it between files.
                foreach (var absPathVal in Directory.GetFiles(basePath))
                {
                    absPath = absPathVal;
                    fileName = Path.GetFileName(absPath);
                    // The spec file is skipped by name because it was read above. Any file whose
                    // extension is not exactly .enc (a case-sensitive comparison) is ignored, so
                    // plain CSV files left next to the encrypted ones are not loaded.
                    if (fileName.IndexOf("カラム仕様") > -1 || !".enc".Equals(Path.GetExtension(absPath)))
                    {
                        continue;
                    }
                    //ファイル復号
                    absPath = Encrypt.FileDecrypt(absPath, personalTemporaryPath);
                    // The name is taken again from the decrypted path because the table is
                    // registered under that name. The Get… methods look tables up by names such as
                    // FSIQ.csv or 05水準.csv, so the decrypted file name is the lookup key.
                    fileName = Path.GetFileName(absPath);

                    // These five tables get fixed headers that replace the folder's column spec.
                    // GetA8TotalEvaluationPoint reads them by position. GetC2SignificanceLevel
                    // reads them by the 有意水準 name and by difference names that Execute builds,
                    // such as 順唱-逆唱の評価点の差, so the texts here must match those names.
                    switch (fileName)
                    {
                        case "8下位検査.csv":
                            csvColumns = new string[] { "8検査の評価点合計", "比例計算による10検査相当の評価点合計" };
                            break;
                        case "9下位検査.csv":
                            csvColumns = new string[] { "9検査の評価点合計", "比例計算による10検査相当の評価点合計" };
                            break;
                        case "積木模様.csv":
                            csvColumns = new string[] { "有意水準", "積木模様-積木模様時間割増なし評価点の差" };
                            break;
                        case "数唱：順唱.csv":
                            csvColumns = new string[] { "有意水準", "順唱-逆唱の評価点の差", "順唱-数整列の評価点の差"};
                            break;
                        case "数唱：逆唱.csv":
                            csvColumns = new string[] { "有意水準", "逆唱-数整列の評価点の差" };
                            break;
                    }
                    // The decrypted path and the header list chosen above go to
                    // Utilities.CsvToDataTable. The rows of the resulting table are what the Get…
                    // methods filter.
                    var csvToDataTable = Utilities.CsvToDataTable(absPath, csvColumns);
                    // TableName must be unique within the DataSet: two files that decrypt to the
                    // same name would make Tables.Add throw a DuplicateNameException and stop the
                    // load.
                    csvToDataTable.TableName = fileName;
                    ds.Tables.Add(csvToDataTable);
                    //ファイルをDelete
                    File.Delete(absPath);
                }
            }
        }

        /// <summary>
        /// 各フォルダ内のcsvファイルを暗号化する
        /// </summary>
        public static void EncryptFiles()
        {
            // A static helper that passes every .csv file in each ConversionTable subfolder to
            // Encrypt.FileEncrypt. It does not read the .enc files that LoadFiles uses, and this
            // method itself deletes nothing.
            var tableFolderName = string.Empty;
            var fileName = string.Empty;
            var absPath = string.Empty;

            foreach (var innerPath in Directory.GetDirectories(ConversionTableDirectoryPath))
            {
                var subFolder = innerPath.Split(@"\".ToCharArray());
                tableFolderName = subFolder[subFolder.Length - 1];

                foreach (var file in Directory.GetFiles(Path.Combine(ConversionTableDirectoryPath, tableFolderName), "*.csv"))
                {
                    fileName = Path.GetFileName(file);
                    //各csvファイルに対して暗号化処理を行う
                    Encrypt.FileEncrypt(file);
                }
            }
        }

        /// <summary>
        /// カラム仕様ファイルを読み、カラム名を戻す
        /// </summary>
        /// <param name="path">ファイルPath</param>
        /// <param name="enc">文字コード</param>
        /// <returns>ファイルの1行目を文字列の配列として戻す</returns>
        private string[] GetColumnSpecification(string path, Encoding enc = null)
        {
            // Only the first line is read: the break makes the loop body run at most once, and an
            // empty file returns the empty array set up here. Half-width spaces are removed before
            // splitting on commas, so a header line 評価点, VCI becomes the two names 評価点 and VCI.
            // Full-width spaces are kept.
            var result = new string[] { };
            if (enc == null)
            {
                // Without an explicit encoding, the spec file is decoded as Shift_JIS
                // (DefaultEncode), so it must be saved in that encoding.
                enc = System.Text.Encoding.GetEncoding(DefaultEncode);
            }
            StreamReader sr = new StreamReader(path, enc);
            while (sr.Peek() != -1)
            {
                result = sr.ReadLine().Replace(" ", "").Split(',');
                break;
            }
            sr.Close();
            return result;
        }

        /// <summary>
        /// 年齢群のファイル名を返します。
        /// </summary>
        /// <returns>ファイル名</returns>
        private string GetAgeGroupFileName()
        {
            // Finds the AgeGroupFiles entry whose inclusive range contains the current age. Each
            // name is split on '-' and '.' into start, end and extension, and each bound is split
            // on '_' into years and months. Both bounds and the age are encoded as
            // years*100+months so that one integer comparison orders them. Example: 25 years 3
            // months gives 2503; 20_0-24_11 spans 2000–2411 and fails, while 25_0-29_11 spans
            // 2500–2911 and matches. An age below 16_0 or above 90_11 matches no entry.
            string result = string.Empty;
            int beforeY = 0;
            int beforeM = 0;
            int afterY = 0;
            int afterM = 0;

            foreach (string fileName in AgeGroupFiles)
            {
                string[] fileNameParams = fileName.Split(new char[] { '-', '.' });
                beforeY = int.Parse(fileNameParams[0].Split(new char[] { '_' })[0]);
                beforeM = int.Parse(fileNameParams[0].Split(new char[] { '_' })[1]);
                afterY = int.Parse(fileNameParams[1].Split(new char[] { '_' })[0]);
                afterM = int.Parse(fileNameParams[1].Split(new char[] { '_' })[1]);

                var beforeday = (beforeY * 100) + beforeM;
                var afterday = (afterY * 100) + afterM;
                var elapsedAge = (ElapsedYears * 100) + ElapsedMonths;
                // The ranges are adjacent and do not overlap (17_11 is followed by 18_0, and so
                // on), so at most one entry can match and the break only ends the scan early.
                if (beforeday <= elapsedAge && elapsedAge <= afterday)
                {
                    result = fileName;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// A－１.評価点を返します。
        /// </summary>
        /// <param name="inspectionName">下位検査名</param>
        /// <param name="grossPoint">下位検査の判定値</param>
        /// <returns>評価点</returns>
        public int GetA1EvaluationPoint(string inspectionName, int grossPoint)
        {
            // Looks up a scaled score in group A1's age-group table. There, each row holds one
            // 評価点, and each subtest column holds a single raw score, a range written low-high, or
            // - for no entry. Example: a cell 10-12 gives MinValue 10 and MaxValue 12, so a raw
            // score of 11 selects that row's 評価点; a cell 9 gives 9 for both bounds. Exceptions
            // raised while querying are swallowed and leave -1, unlike in the other lookups.
            int result = -1;
            DataTable base_dt = DataSetList[(int)TableGroup.A1].Tables["" + GetAgeGroupFileName()];

            var splitSymbol = '-';
            try
            {
                // The query is lazy: it runs once inside Count() and again inside First(), so each
                // lookup scans the table twice. The same pattern appears in every lookup below.
                var list = base_dt.AsEnumerable().Where(dt => !dt[inspectionName].ToString().Equals("-"))
                                                 .Select(dt => new
                                                 {
                                                     EvaluationPoint = int.Parse(dt["評価点"].ToString()),
                                                     BaseValue = dt[inspectionName].ToString(),
                                                     MinValue = int.Parse(dt[inspectionName].ToString().IndexOf(splitSymbol) < 0 ? dt[inspectionName].ToString() : dt[inspectionName].ToString().Split(splitSymbol)[0]),
                                                     MaxValue = int.Parse(dt[inspectionName].ToString().IndexOf(splitSymbol) < 0 ? dt[inspectionName].ToString() : dt[inspectionName].ToString().Split(splitSymbol)[1])
                                                 })
                                                 .Where(x => x.MinValue <= grossPoint)
                                                 .Where(x => x.MaxValue >= grossPoint)
                                                 .Select(x => x.EvaluationPoint);

                // The first matching row in file order wins, so if two rows' ranges overlap, the
                // earlier row is used.
                if (list.Count() > 0)
                {
                    result = list.First();
                }
            }
            catch { }

            return result;
        }

        /// <summary>
        /// A－２.評価点を返します。
        /// </summary>
        /// <param name="inspectionName">下位検査名</param>
        /// <param name="grossPoint">下位検査の判定値</param>
        /// <returns>評価点</returns>
        public int GetA2EvaluationPoint(string inspectionName, int grossPoint)
        {
            int result = -1;
            // Uses the same range lookup as GetA1, but always against the fixed 20_0-34_11.csv
            // table of group A2, whatever the examinee's age. There is no try/catch, so a missing
            // column or a non-numeric cell throws up to Execute, which then reports a failed
            // result.
            DataTable base_dt = DataSetList[(int)TableGroup.A2].Tables["20_0-34_11.csv"];

            var splitSymbol = '-';

            var list = base_dt.AsEnumerable().Where(dt => !dt[inspectionName].ToString().Equals("-"))
                                             .Select(dt => new
                                             {
                                                 EvaluationPoint = int.Parse(dt["評価点"].ToString()),
                                                 BaseValue = dt[inspectionName].ToString(),
                                                 MinValue = int.Parse(dt[inspectionName].ToString().IndexOf(splitSymbol) < 0 ? dt[inspectionName].ToString() : dt[inspectionName].ToString().Split(splitSymbol)[0]),
                                                 MaxValue = int.Parse(dt[inspectionName].ToString().IndexOf(splitSymbol) < 0 ? dt[inspectionName].ToString() : dt[inspectionName].ToString().Split(splitSymbol)[1])
                                             })
                                             .Where(x => x.MinValue <= grossPoint)
                                             .Where(x => x.MaxValue >= grossPoint)
                                             .Select(x => x.EvaluationPoint);

            if (list.Count() > 0)
            {
                result = list.First();
            }

            return result;
        }

        /// <summary>
        /// 全検査IQ（FSIQ）を返します。
        /// </summary>
        /// <param name="EvaluationPointSum">総合評価点</param>
        /// <returns>全検査IQ（FSIQ）のオブジェクト</returns>
        public SynthesisScore GetA3SynthesisScore(int EvaluationPointSum)
        {
            SynthesisScore result = null;

            // Matches the 評価点合計 cell as text against the sum's decimal form, so the CSV must hold
            // plain integers: a cell 85.0 would never match 85. Returns null when no row matches.
            // GetA4 to GetA7 repeat this pattern for VCI, PRI, WMI and PSI, each with its own file
            // and value column.
            DataTable base_dt = DataSetList[(int)TableGroup.A3].Tables["FSIQ.csv"];

            var list = base_dt.AsEnumerable().Where(dt => dt["評価点合計"].ToString().Equals(EvaluationPointSum.ToString()))
                                             .Select(dt => new SynthesisScore()
                                             {
                                                 IndexName = "全検査IQ（FSIQ）",
                                                 EvaluationPointSum = int.Parse(dt["評価点合計"].ToString()),
                                                 Value = int.Parse(dt["FSIQ"].ToString()),
                                                 PercentileRank = dt["パーセンタイル順位"].ToString(),
                                                 ConfidenceInterval90 = dt["信頼区間90%"].ToString(),
                                                 ConfidenceInterval95 = dt["信頼区間95%"].ToString()
                                             });

            if (list.Count() > 0)
            {
                result = list.First();
            }

            return result;
        }

        /// <summary>
        /// 言語理解指標（VCI）を返します。
        /// </summary>
        /// <param name="EvaluationPointSum">総合評価点</param>
        /// <returns>言語理解指標（VCI）のオブジェクト</returns>
        public SynthesisScore GetA4SynthesisScore(int EvaluationPointSum)
        {
            SynthesisScore result = null;

            // Execute calls this for VCI only when the index sum is above -1. A null result leaves
            // VCI without a composite score, and the pair comparisons that involve VCI then skip
            // their significance and rate lookups.
            DataTable base_dt = DataSetList[(int)TableGroup.A4].Tables["VCI.csv"];

            var list = base_dt.AsEnumerable().Where(dt => dt["評価点合計"].ToString().Equals(EvaluationPointSum.ToString()))
                                             .Select(dt => new SynthesisScore()
                                             {
                                                 IndexName = "言語理解指標（VCI）",
                                                 EvaluationPointSum = int.Parse(dt["評価点合計"].ToString()),
                                                 Value = int.Parse(dt["VCI"].ToString()),
                                                 PercentileRank = dt["パーセンタイル順位"].ToString(),
                                                 ConfidenceInterval90 = dt["信頼区間90%"].ToString(),
                                                 ConfidenceInterval95 = dt["信頼区間95%"].ToString()
                                             });

            if (list.Count() > 0)
            {
                result = list.First();
            }

            return result;
        }

        /// <summary>
        /// 知覚推理指標（PRI）を返します。
        /// </summary>
        /// <param name="EvaluationPointSum">総合評価点</param>
        /// <returns>知覚推理指標（PRI）のオブジェクト</returns>
        public SynthesisScore GetA5SynthesisScore(int EvaluationPointSum)
        {
            SynthesisScore result = null;

            // Same as GetA4SynthesisScore, for PRI. GAI is built from the VCI and PRI sums rather
            // than from these composite scores.
            DataTable base_dt = DataSetList[(int)TableGroup.A5].Tables["PRI.csv"];

            var list = base_dt.AsEnumerable().Where(dt => dt["評価点合計"].ToString().Equals(EvaluationPointSum.ToString()))
                                             .Select(dt => new SynthesisScore()
                                             {
                                                 IndexName = "知覚推理指標（PRI）",
                                                 EvaluationPointSum = int.Parse(dt["評価点合計"].ToString()),
                                                 Value = int.Parse(dt["PRI"].ToString()),
                                                 PercentileRank = dt["パーセンタイル順位"].ToString(),
                                                 ConfidenceInterval90 = dt["信頼区間90%"].ToString(),
                                                 ConfidenceInterval95 = dt["信頼区間95%"].ToString()
                                             });

            if (list.Count() > 0)
            {
                result = list.First();
            }

            return result;
        }

        /// <summary>
        /// ワーキングメモリー指標（WMI）を返します。
        /// </summary>
        /// <param name="EvaluationPointSum">総合評価点</param>
        /// <returns>ワーキングメモリー指標（WMI）のオブジェクト</returns>
        public SynthesisScore GetA6SynthesisScore(int EvaluationPointSum)
        {
            SynthesisScore result = null;

            // Execute does not call this for a WMI whose sum came from a single subtest
            // (IsSynthesisScoreProportionalCalculation), so such a WMI has no composite score of
            // its own.
            DataTable base_dt = DataSetList[(int)TableGroup.A6].Tables["WMI.csv"];

            var list = base_dt.AsEnumerable().Where(dt => dt["評価点合計"].ToString().Equals(EvaluationPointSum.ToString()))
                                             .Select(dt => new SynthesisScore()
                                             {
                                                 IndexName = "ワーキングメモリー指標（WMI）",
                                                 EvaluationPointSum = int.Parse(dt["評価点合計"].ToString()),
                                                 Value = int.Parse(dt["WMI"].ToString()),
                                                 PercentileRank = dt["パーセンタイル順位"].ToString(),
                                                 ConfidenceInterval90 = dt["信頼区間90%"].ToString(),
                                                 ConfidenceInterval95 = dt["信頼区間95%"].ToString()
                                             });

            if (list.Count() > 0)
            {
                result = list.First();
            }

            return result;
        }

        /// <summary>
        /// 処理速度指標（PSI）を返します。
        /// </summary>
        /// <param name="EvaluationPointSum">総合評価点</param>
        /// <returns>処理速度指標（PSI）のオブジェクト</returns>
        public SynthesisScore GetA7SynthesisScore(int EvaluationPointSum)
        {
            SynthesisScore result = null;

            // Same as GetA6SynthesisScore, for PSI, including the skip for a single-subtest PSI
            // sum.
            DataTable base_dt = DataSetList[(int)TableGroup.A7].Tables["PSI.csv"];

            var list = base_dt.AsEnumerable().Where(dt => dt["評価点合計"].ToString().Equals(EvaluationPointSum.ToString()))
                                             .Select(dt => new SynthesisScore()
                                             {
                                                 IndexName = "処理速度指標（PSI）",
                                                 EvaluationPointSum = int.Parse(dt["評価点合計"].ToString()),
                                                 Value = int.Parse(dt["PSI"].ToString()),
                                                 PercentileRank = dt["パーセンタイル順位"].ToString(),
                                                 ConfidenceInterval90 = dt["信頼区間90%"].ToString(),
                                                 ConfidenceInterval95 = dt["信頼区間95%"].ToString()
                                             });

            if (list.Count() > 0)
            {
                result = list.First();
            }

            return result;
        }

        /// <summary>
        /// 10検査相当を返します。
        /// </summary>
        /// <param name="value">FSIQプロフィールの出力の検査数 8検査の評価点合計、または9検査の評価点合計</param>
        /// <param name="name">10検査相当の評価点合計を返す上位識別子（8検査または9検査の評価点合計）</param>
        /// <returns>10検査相当の評価点合計</returns>
        public int GetA8TotalEvaluationPoint(int value, string name)
        {
            // Converts an 8- or 9-subtest sum of scaled scores into its 10-subtest equivalent.
            // Both tables get fixed headers in LoadFiles, and the lookup works by position: column
            // 0 is matched as text against value, and column 1 is returned as an int. A name other
            // than 8検査 or 9検査 leaves base_dt null, and AsEnumerable then throws.
            int result = -1;
            DataTable base_dt = null;
            switch (name)
            {
                case "8検査":
                    base_dt = DataSetList[(int)TableGroup.A8].Tables["8下位検査.csv"];
                    break;
                case "9検査":
                    base_dt = DataSetList[(int)TableGroup.A8].Tables["9下位検査.csv"];
                    break;
            }

            var list = base_dt.AsEnumerable().Where(dt => dt[0].ToString().Equals(value.ToString()))
                                             .Select(dt => dt[1].ToString());

            if (list.Count() > 0)
            {
                result = int.Parse(list.First());
            }
            return result;
        }

        /// <summary>
        /// パターン別入力支援および強弱を求める際のPrincipal Componentsの有意水準を返します。
        /// </summary>
        /// <param name="itemName">項目名(スペース抜き)(例)VCI-PRI</param>
        /// <param name="rate">有意水準(例).05</param>
        /// <returns>有意水準</returns>
        public double GetB1SignificanceLevel(string itemName, string rate)
        {
            // Reads a critical value for an index pair from group B1's age-group table. The row is
            // the one whose 有意水準 cell equals rate (.05 or .15), and the column is the pair name as
            // Execute builds it, such as VCI-PRI. Returns -1 when no row matches; a pair with no
            // such column throws.
            double result = -1;
            DataTable base_dt = DataSetList[(int)TableGroup.B1].Tables["" + GetAgeGroupFileName()];

            // The match is exact text, so the cell must read .05 rather than 0.05.
            var list = base_dt.AsEnumerable().Where(dt => dt["有意水準"].ToString().Equals(rate.ToString()))
                                             .Select(dt => dt[itemName].ToString());

            if (list.Count() > 0)
            {
                result = double.Parse(list.First());
            }

            return result;
        }

        /// <summary>
        /// パターン別入力支援および強弱を求める際に使用される標準出現率を返します。
        /// </summary>
        /// <param name="differenceAbsoluteValue">指標間の差の絶対値</param>
        /// <param name="columnName">カラム名</param>
        /// <param name="synthesisScore">全検査IQ</param>
        /// <param name="comparisonStandard">比較基準（下限のどの位置で比較して算出するか選択）</param>
        /// <returns>標準出現率</returns>
        public double GetB2StandardPopRate(int differenceAbsoluteValue, string columnName, int synthesisScore, int comparisonStandard)
        {
            // Chooses one of six B2 tables by the score passed in, tested in this order: -1
            // selects 全体.csv, then below 80, 80–89, 90–109, 110–119, and 120 or more. Example: 95
            // fails both <80 and <90, passes <110, and selects FSIQ90-109.csv. The -1 test has to
            // come first because -1 is also below 80.
            double result = -1;
            DataTable base_dt = null;
            if (synthesisScore == -1)
            {
                base_dt = DataSetList[(int)TableGroup.B2].Tables["全体.csv"];
            }
            else if (synthesisScore < 80)
            {
                base_dt = DataSetList[(int)TableGroup.B2].Tables["FSIQ79以下.csv"];
            }
            else if (synthesisScore < 90)
            {
                base_dt = DataSetList[(int)TableGroup.B2].Tables["FSIQ80-89.csv"];
            }
            else if (synthesisScore < 110)
            {
                base_dt = DataSetList[(int)TableGroup.B2].Tables["FSIQ90-109.csv"];
            }
            else if (synthesisScore < 120)
            {
                base_dt = DataSetList[(int)TableGroup.B2].Tables["FSIQ110-119.csv"];
            }
            else if (synthesisScore >= 120)
            {
                base_dt = DataSetList[(int)TableGroup.B2].Tables["FSIQ120以上.csv"];
            }

            // A difference of 40 or more reads columnName from row 0 without checking its first
            // cell, so that row has to hold the 40-and-over values. Below 40, the row whose first
            // cell equals the difference as text is used, and -1 is returned if no row matches.
            if (differenceAbsoluteValue >= 40)
            {
                result = double.Parse(base_dt.Rows[0][columnName].ToString());
            }
            else
            {
                var list = base_dt.AsEnumerable().Where(dt => dt[0].ToString().Equals(differenceAbsoluteValue.ToString()))
                                                 .Select(dt => dt[columnName].ToString());

                if (list.Count() > 0)
                {
                    result = double.Parse(list.First());
                }
            }

            return result;
        }

        /// <summary>
        /// 下位検査の有意な差を求める際に使用する換算表を返します。
        /// </summary>
        /// <param name="rowNum">行番号</param>
        /// <param name="columnName">カラム名</param>
        /// <param name="significanceLevel">有意水準05 または 15</param>
        /// <returns>下位検査の有意な差を求める値</returns>
        public double GetB3SignificanceLevel(int rowNum, string columnName, string significanceLevel)
        {
            // Returns the critical difference between two subtests from group B3's .05 or .15
            // table. The row is chosen by position and the column by name. Execute passes as
            // rowNum the position of the first subtest's 粗点 column, so the tables are read as
            // square grids whose row order matches their column order. A level other than .05 or
            // .15 leaves base_dt null, and the row access throws.
            DataTable base_dt = null;
            switch (significanceLevel)
            {
                case SignificanceLevel.Rate05:
                    base_dt = DataSetList[(int)TableGroup.B3].Tables["05水準.csv"];
                    break;
                case SignificanceLevel.Rate15:
                    base_dt = DataSetList[(int)TableGroup.B3].Tables["15水準.csv"];
                    break;
            }

            // Rows are addressed by position, so a rowNum past the last row throws.
            var value = base_dt.Rows[rowNum][columnName];
            double result = 0;

            // A cell of - counts as 0; any other cell must parse as a number.
            if(!"-".Equals("" + value)) {
                result = double.Parse("" + value);
            }

            return result;
        }

        /// <summary>
        /// 言語理解の3検査組合せと知覚推理の3検査組合せの下位検査平均値との差を返します。
        /// </summary>
        /// <param name="differenceAbsoluteValue">差の絶対値</param>
        /// <param name="columnName">カラム名</param>
        /// <returns>言語理解の3検査組合せと知覚推理の3検査組合せの下位検査平均値との差</returns>
        public double GetB4SignificanceLevel(int differenceAbsoluteValue, string columnName)
        {
            // B4.csv holds the absolute difference in its first column, matched as text. The value
            // comes from the direction-named column that Execute builds, such as 数唱>算数の標準出現率, and
            // -1 is returned when no row has that difference.
            double result = -1;

            var list = DataSetList[(int)TableGroup.B4].Tables["B4.csv"].AsEnumerable().Where(x => x[0].ToString().Equals(differenceAbsoluteValue.ToString()))
                .Select(x => x[columnName].ToString());

            if (list.Count() > 0)
            {
                result = double.Parse(list.First());
            }

            return result;
        }

        /// <summary>
        /// 10基本検査平均との比較の換算表の指定行において、指定列の値を返します
        /// </summary>
        /// <param name="rowNum">行番号</param>
        /// <param name="columnName">カラム名</param>
        /// <param name="logicalIndexName">論理指標名</param>
        /// <returns>10基本検査平均との比較が有意に高いまたは低いの有意水準の値</returns>
        public double GetB5SignificanceLevel(int rowNum, string columnName, string logicalIndexName)
        {
            // Returns a threshold from one of the three B5 tables, chosen by logicalIndexName.
            // Rows are addressed by position and columns by names such as 有意水準.05. Unlike most
            // lookups this one has no not-found value: a row past the end, a missing column or a
            // non-numeric cell throws. An unknown name leaves base_dt null, and the row access
            // then throws.
            DataTable base_dt = null;
            switch (logicalIndexName)
            {
                case "10基本検査":
                    base_dt = DataSetList[(int)TableGroup.B5].Tables["10基本検査平均との比較.csv"];
                    break;
                case "言語理解":
                    base_dt = DataSetList[(int)TableGroup.B5].Tables["言語理解の3検査平均との比較.csv"];
                    break;
                case "知覚推理":
                    base_dt = DataSetList[(int)TableGroup.B5].Tables["知覚推理の3検査平均との比較.csv"];
                    break;
            }

            return double.Parse(base_dt.Rows[rowNum][columnName].ToString());
        }

        /// <summary>
        /// 10基本検査平均との比較の標準出現率の範囲を返します。
        /// </summary>
        /// <param name="rowNum">行番号</param>
        /// <param name="differenceAbsoluteValue">差の絶対値</param>
        /// <param name="logicalIndexName">論理指標名</param>
        /// <returns>標準出現率の範囲</returns>
        public string GetB5StandardPopRateRange(int rowNum, double differenceAbsoluteValue, string logicalIndexName)
        {
            // Turns a difference into a band label by walking adjacent pairs of columns from index
            // 2 onward in the chosen row, so columns 0 and 1 are not bands. For each pair (sub,
            // sup) it stops at the first case that holds. On the first pair, a value above sub
            // gives <label. On the last pair, a value below sup gives >label. An exact hit gives
            // that column's label, and a value strictly between the two gives sub-sup. If no case
            // holds, the result is an empty string.
            string standardPopRateRange = string.Empty;
            string sub = string.Empty;
            string sup = string.Empty;

            DataTable base_dt = null;
            switch (logicalIndexName)
            {
                case "10基本検査":
                    base_dt = DataSetList[(int)TableGroup.B5].Tables["10基本検査平均との比較.csv"];
                    break;
                case "言語理解":
                    base_dt = DataSetList[(int)TableGroup.B5].Tables["言語理解の3検査平均との比較.csv"];
                    break;
                case "知覚推理":
                    base_dt = DataSetList[(int)TableGroup.B5].Tables["知覚推理の3検査平均との比較.csv"];
                    break;
            }

            // i stops at Count-2 so that i+1 is always a valid column. A table with fewer than
            // four columns runs no iteration and returns an empty string.
            for (int i = 2; i < base_dt.Columns.Count - 1; i++)
            {
                sub = base_dt.Columns[i].ColumnName;
                sup = base_dt.Columns[i + 1].ColumnName;

            	object markSup = base_dt.Rows[rowNum][sup];
                object markSub = base_dt.Rows[rowNum][sub];

                // Every band cell of the row must be numeric: a non-numeric cell throws before any
                // comparison is made.
                double supValue = double.Parse(markSup.ToString());
                double subValue = double.Parse(markSub.ToString());

                // The between test sup < value < sub means the band values must fall from left to
                // right. A difference larger than the first band value is the rarest case, and it
                // gets the < prefix.
                if (i == 2 && subValue < differenceAbsoluteValue)
                {
            		standardPopRateRange = "<" + sub.Replace("標準出現率", "");
                    break;
                }
                else if (i == base_dt.Columns.Count - 2 && differenceAbsoluteValue < supValue)
                {
                    standardPopRateRange = ">" + sup.Replace("標準出現率", "");
                    break;
                }
                else if (supValue == differenceAbsoluteValue)
                {
                    standardPopRateRange = sup.Replace("標準出現率", "") ?? "";
                    break;
                }
                else if (subValue == differenceAbsoluteValue)
                {
                    standardPopRateRange = sub.Replace("標準出現率", "") ?? "";
                    break;
                }
                else if (supValue < differenceAbsoluteValue && differenceAbsoluteValue < subValue)
                {
                    // Example with hypothetical headers 標準出現率1% and 標準出現率5% holding 6.0 and 4.5 as
                    // an inner pair: 5.0 hits neither edge and neither value exactly, but
                    // satisfies 4.5 < 5.0 < 6.0. That builds 1%-5%, and the final Replace returns
                    // 1-5%.
                    standardPopRateRange = sub.Replace("標準出現率", "") + "-" + sup.Replace("標準出現率", "");
                    break;
                }
            }

            return standardPopRateRange.Replace("%-", "-");
        }

        /// <summary>
        /// プロセス分析の下位検査（数唱・積木模様を除く）評価点を返します。
        /// </summary>
        /// <param name="grossPointName">物理指標名</param>
        /// <param name="grossPoint">粗点</param>
        /// <returns>プロセス分析の下位検査（数唱・積木模様を除く）評価点の表の列</returns>
        public int GetC1EvaluationPoint(string grossPointName, int grossPoint)
        {
            // Uses the same range lookup as GetA1, on group C1's age-group table, for the
            // process-analysis items; the column is the item name plus の粗点. There is no try/catch,
            // so a missing column or a bad cell throws up to Execute.
            int result = -1;
            DataTable base_dt = DataSetList[(int)TableGroup.C1].Tables["" + GetAgeGroupFileName()];

            var splitSymbol = '-';
            var list = base_dt.AsEnumerable().Where(dt => !dt[grossPointName].ToString().Equals("-"))
                                                 .Select(dt => new
                                                 {
                                                     EvaluationPoint = int.Parse(dt["評価点"].ToString()),
                                                     BaseValue = dt[grossPointName].ToString(),
                                                     MinValue = int.Parse(dt[grossPointName].ToString().IndexOf(splitSymbol) < 0 ? dt[grossPointName].ToString() : dt[grossPointName].ToString().Split(splitSymbol)[0]),
                                                     MaxValue = int.Parse(dt[grossPointName].ToString().IndexOf(splitSymbol) < 0 ? dt[grossPointName].ToString() : dt[grossPointName].ToString().Split(splitSymbol)[1])
                                                 })
                                                 .Where(x => x.MinValue <= grossPoint)
                                                 .Where(x => x.MaxValue >= grossPoint)
                                                 .Select(x => x.EvaluationPoint);

            if (list.Count() > 0)
            {
                result = list.First();
            }

            return result;
        }

        /// <summary>
        /// 1%・5%有意水準を返します。
        /// </summary>
        /// <param name="rate">1% または 5%</param>
        /// <param name="columnName">カラム名</param>
        /// <param name="inspectionName">積木模様 または 順唱 または 逆唱</param>
        /// <returns>1%・5%有意水準の値</returns>
        public double GetC2SignificanceLevel(string rate, string columnName, string inspectionName)
        {
            // Chooses the C2 table by one of the three names Execute passes as gp1.InspectionName,
            // then reads columnName from the row whose 有意水準 cell equals rate. The headers are the
            // ones set in LoadFiles' switch, so columnName must be one of the difference names
            // listed there. Returns -1 when no row matches.
            double result = -1;
            DataTable base_dt = null;
            switch (inspectionName)
            {
                case "積木模様":
                    base_dt = DataSetList[(int)TableGroup.C2].Tables["積木模様.csv"];
                    break;
                case "数唱：順唱":
                    base_dt = DataSetList[(int)TableGroup.C2].Tables["数唱：順唱.csv"];
                    break;
                case "数唱：逆唱":
                    base_dt = DataSetList[(int)TableGroup.C2].Tables["数唱：逆唱.csv"];
                    break;
            }

            var list = base_dt.AsEnumerable().Where(dt => dt["有意水準"].ToString().Equals(rate))
                                             .Select(dt => dt[columnName].ToString());

            if (list.Count() > 0)
            {
                result = double.Parse(list.First());
            }

            return result;
        }

        /// <summary>
        /// 出現率表からC欄を参照して指定列の値を返します。
        /// </summary>
        /// <param name="differenceAbsoluteValue">差の絶対値</param>
        /// <param name="columnName">カラム名</param>
        /// <returns>標準出現率</returns>
        public double GetC3StandardPopRate(double differenceAbsoluteValue, string columnName)
        {
            // Matches the 差の絶対値 cell against the default text of the double. Whole numbers print
            // without decimals (3.0 becomes 3), so for the integer differences Execute passes, the
            // cells must be written as plain integers.
            double result = -1;
            DataTable base_dt = DataSetList[(int)TableGroup.C3].Tables["C3.csv"];
            var list = base_dt.AsEnumerable().Where(dt => dt["差の絶対値"].ToString().Equals(differenceAbsoluteValue.ToString()))
                                             .Select(dt => dt[columnName].ToString());

            if (list.Count() > 0)
            {
                result = double.Parse(list.First());
            }

            return result;
        }

        /// <summary>
        /// 年齢群の数唱の粗点から出現率を返します。
        /// </summary>
        /// <param name="grossPointName">数唱：順唱の出現率, 数唱：逆唱の出現率, 数唱：数整列の出現率 いずれか</param>
        /// <param name="grossPoint">粗点(スパン)</param>
        /// <returns>年齢群の数唱の出現率</returns>
        public double GetC4StandardPopRate(string grossPointName, int grossPoint)
        {
            // Reads group C4's age-group table: the row is the one whose 最長スパン equals the span,
            // and the column is the name Execute derives, such as 順唱の出現率. Returns -1 when the span
            // has no row.
            double result = -1;
            DataTable base_dt = DataSetList[(int)TableGroup.C4].Tables["" + GetAgeGroupFileName()];

            var list = base_dt.AsEnumerable().Where(dt => dt["最長スパン"].ToString().Equals(grossPoint.ToString()))
                                             .Select(dt => dt[grossPointName].ToString());

            if (list.Count() > 0)
            {
                result = double.Parse(list.First());
            }

            return result;
            
        }

        /// <summary>
        /// 年齢群の語音整列の最長スパンから標準出現率を返します
        /// </summary>
        /// <param name="grossPoint">最長スパン</param>
        /// <returns>標準出現率</returns>
        public double GetC5StandardPopRate(int grossPoint)
        {
            // Same as GetC4StandardPopRate, but with the fixed 標準出現率 column. Execute calls it only
            // below age 70, so for those ages the chosen age-group file must exist in group C5.
            double result = -1;
            DataTable base_dt = DataSetList[(int)TableGroup.C5].Tables["" + GetAgeGroupFileName()];

            var list = base_dt.AsEnumerable().Where(dt => dt["最長スパン"].ToString().Equals(grossPoint.ToString()))
                                             .Select(dt => dt["標準出現率"].ToString());

            if (list.Count() > 0)
            {
                result = double.Parse(list.First());
            }

            return result;
        }

        /// <summary>
        /// 標準出現率表からC欄を参照して指定列の値を返します。
        /// </summary>
        /// <param name="differenceAbsoluteValue">差の絶対値</param>
        /// <param name="columnName">カラム名</param>
        /// <returns>標準出現率</returns>
        public double GetC6StandardPopRate(double differenceAbsoluteValue, string columnName)
        {
            // Same pattern as GetC3StandardPopRate, on group C6's age-group table. Execute uses it
            // for its first span pair (順唱 and 逆唱).
            double result = -1;
            DataTable base_dt = DataSetList[(int)TableGroup.C6].Tables["" + GetAgeGroupFileName()];

            var list = base_dt.AsEnumerable().Where(dt => dt["差の絶対値"].ToString().Equals(differenceAbsoluteValue.ToString()))
                                             .Select(dt => dt[columnName].ToString());

            if (list.Count() > 0)
            {
                result = double.Parse(list.First());
            }

            return result;
        }

        /// <summary>
        /// 標準出現率表からC欄を参照して指定列の値を返します。
        /// </summary>
        /// <param name="differenceAbsoluteValue">差の絶対値</param>
        /// <param name="columnName">カラム名</param>
        /// <returns>標準出現率</returns>
        public double GetC7StandardPopRate(double differenceAbsoluteValue, string columnName)
        {
            // Same pattern, on group C7's age-group table. Execute uses it for its second span
            // pair (順唱 and 数整列).
            double result = -1;
            DataTable base_dt = DataSetList[(int)TableGroup.C7].Tables["" + GetAgeGroupFileName()];

            var list = base_dt.AsEnumerable().Where(dt => dt["差の絶対値"].ToString().Equals(differenceAbsoluteValue.ToString()))
                                             .Select(dt => dt[columnName].ToString());

            if (list.Count() > 0)
            {
                result = double.Parse(list.First());
            }

            return result;
        }


        /// <summary>
        /// 標準出現率表からC欄を参照して指定列の値を返します。
        /// </summary>
        /// <param name="differenceAbsoluteValue">差の絶対値</param>
        /// <param name="columnName">カラム名</param>
        /// <returns>標準出現率</returns>
        public double GetC8StandardPopRate(double differenceAbsoluteValue, string columnName)
        {
            // Same pattern, on group C8's age-group table. Execute uses it for its third span pair
            // (逆唱 and 数整列).
            double result = -1;
            DataTable base_dt = DataSetList[(int)TableGroup.C8].Tables["" + GetAgeGroupFileName()];

            var list = base_dt.AsEnumerable().Where(dt => dt["差の絶対値"].ToString().Equals(differenceAbsoluteValue.ToString()))
                                             .Select(dt => dt[columnName].ToString());

            if (list.Count() > 0)
            {
                result = double.Parse(list.First());
            }

            return result;
        }

        /// <summary>
        /// 一般知的能力（GAI）を返します。
        /// </summary>
        /// <param name="EvaluationPointSum">総合評価点</param>
        /// <returns>一般知的能力（GAI）のオブジェクト</returns>
        public SynthesisScore GetD1SynthesisScore(int EvaluationPointSum)
        {
            // Same pattern as GetA3SynthesisScore, for GAI, except that the interval columns are
            // named 90%信頼区間 and 95%信頼区間 instead of 信頼区間90% and 信頼区間95%.
            SynthesisScore result = null;

            DataTable base_dt = DataSetList[(int)TableGroup.D1].Tables["GAI.csv"];

            var list = base_dt.AsEnumerable().Where(dt => dt["評価点合計"].ToString().Equals(EvaluationPointSum.ToString()))
                                             .Select(dt => new SynthesisScore()
                                             {
                                                 IndexName = "一般知的能力（GAI）",
                                                 EvaluationPointSum = int.Parse(dt["評価点合計"].ToString()),
                                                 Value = int.Parse(dt["GAI"].ToString()),
                                                 PercentileRank = dt["パーセンタイル順位"].ToString(),
                                                 ConfidenceInterval90 = dt["90%信頼区間"].ToString(),
                                                 ConfidenceInterval95 = dt["95%信頼区間"].ToString()
                                             });

            if (list.Count() > 0)
            {
                result = list.First();
            }

            return result;
        }

        /// <summary>
        /// 合成得点・言語理解に基づくWMI組織化・合成得点・知覚統合に基づくWMI組織化・合成得点・処理速度に基づくWMI組織化 の 判定値を返します。
        /// </summary>
        /// <param name="rate">有意水準 1% または 5%</param>
        /// <returns>判定値</returns>
        public double GetD2SignificanceLevel(string rate)
        {
            // Reads the 判定値 column of group D2's age-group table, at the row whose 有意水準 equals
            // rate. Execute compares the FSIQ–GAI difference against this value, so the cut-off
            // depends on the examinee's age group.
            double result = -1;
            DataTable base_dt = DataSetList[(int)TableGroup.D2].Tables["" + GetAgeGroupFileName()];

            var list = base_dt.AsEnumerable().Where(dt => dt["有意水準"].ToString().Equals(rate.ToString()))
                                             .Select(dt => dt["判定値"].ToString());

            if (list.Count() > 0)
            {
                result = double.Parse(list.First());
            }

            return result;
        }


        /// <summary>
        /// 標準出現率表からC欄を参照して指定列の値を返します。
        /// </summary>
        /// <param name="differenceAbsoluteValue">差の絶対値</param>
        /// <param name="columnName">カラム名</param>
        /// <param name="synthesisScore">合成得点</param>
        /// <param name="comparisonStandard">比較基準 0:下限位置 1:FSIQ</param>
        /// <returns>出現率</returns>
        public double GetD3StandardPopRate(int differenceAbsoluteValue, string columnName, int synthesisScore, int comparisonStandard)
        {
            // Chooses the D3 table by GAI band, with the same cut points as GetB2StandardPopRate:
            // -1 for the whole sample, then <80, 80–89, 90–109, 110–119 and 120 or more.
            double result = -1;

            DataTable base_dt = null;
            if (synthesisScore == -1)
            {
            	base_dt = DataSetList[(int)TableGroup.D3].Tables["全体.csv"];
            }
            else if (synthesisScore < 80)
            {
            	base_dt = DataSetList[(int)TableGroup.D3].Tables["GAI79以下.csv"];
            }
            else if (synthesisScore < 90)
            {
            	base_dt = DataSetList[(int)TableGroup.D3].Tables["GAI80以上89以下.csv"];
            }
            else if (synthesisScore < 110)
            {
                base_dt = DataSetList[(int)TableGroup.D3].Tables["GAI90以上109以下.csv"];
            }
            else if (synthesisScore < 120)
            {
            	base_dt = DataSetList[(int)TableGroup.D3].Tables["GAI110以上119以下.csv"];
            }
            else if (synthesisScore >= 120)
            {
            	base_dt = DataSetList[(int)TableGroup.D3].Tables["GAI120以上.csv"];
            }

            // Unlike GetB2StandardPopRate, a difference of 40 or more returns 0 without reading
            // the table. Example: GAI 85 selects GAI80以上89以下.csv, and a difference of 41 returns 0
            // at once.
            if (differenceAbsoluteValue >= 40)
            {
                result = 0;
            }
            else
            {
                var list = base_dt.AsEnumerable().Where(dt => dt[0].ToString().Equals(differenceAbsoluteValue.ToString()))
                                                 .Select(dt => dt[columnName].ToString());

                if (list.Count() > 0)
                {
                    result = double.Parse(list.First());
                }
            }

            return result;
        }

        /// <summary>
        /// 変換処理を実行します
        /// </summary>
        /// <param name="examMaster">受検マスタデータ</param>
        /// <param name="model">画面条件</param>
        /// <param name="isCsvOutput">trueならcsv出力用のマスタレイアウト作成</param>
        public ConversionResult Execute(ExamMaster examMaster, CreateReportViewModel model, bool isCsvOutput = false)
        {
            // Birthday still has year 1 when the parameterless constructor was used (DateTime's
            // default value). In that case the dates come from the exam record and the age is
            // computed here. examdate is turned into text and gets slashes at positions 4 and then
            // 7, which turns an eight-digit yyyyMMdd value into yyyy/MM/dd for DateTime.Parse.
            if (Birthday.Year == 1)
            {
                Birthday = new DateTime(examMaster.examinee_birthyear, examMaster.examinee_birthmonth, examMaster.examinee_birthday);
                ExamDate = DateTime.Parse((examMaster.examdate + "").Insert(4, "/").Insert(7, "/"));

                // The age is recomputed only in this branch. Otherwise the values set by the
                // constructor stay in use.
                var dict = Utils.CalcAge(ExamDate, Birthday);
                ElapsedYears = dict["Year"];
                ElapsedMonths = dict["Month"];
            }

            // The managers are attached to result only at the end of the try block. After a
            // failure, result carries Status false and the message but none of the computed
            // scores.
            ConversionResult result = new ConversionResult();
            GrossPointManager grossPointManager = new GrossPointManager();
            GrossPointIndexManager grossPointIndexManager = new GrossPointIndexManager();
            DiscrepancyComparisonManager discrepancyComparisonManager = new DiscrepancyComparisonManager();
            string[] physicalIndexNames = new string[] { };
            var physicalIndexName = string.Empty;
            try
            {
                //ワークシートへの問い合わせの際はリストのindexをそのまま使用する
                //（粗点合計の下位検査の並びが異なるバリエーションファイルあり）

                //1～15下位検査名と粗点をリストに格納
                grossPointManager.List.Add(new GrossPoint("積木模様", examMaster.s_blockdesign, examMaster.s_blockdesign_check));
                grossPointManager.List.Add(new GrossPoint("類似", examMaster.s_similarities, examMaster.s_similarities_check));
                grossPointManager.List.Add(new GrossPoint("数唱", examMaster.s_counting, examMaster.s_counting_check));
                grossPointManager.List.Add(new GrossPoint("行列推理", examMaster.s_array, examMaster.s_array_check));
                grossPointManager.List.Add(new GrossPoint("単語", examMaster.s_ward, examMaster.s_ward_check));
                grossPointManager.List.Add(new GrossPoint("算数", examMaster.s_math, examMaster.s_math_check));
                grossPointManager.List.Add(new GrossPoint("記号探し", examMaster.s_symbolsearch, examMaster.s_symbolsearch_check));
                grossPointManager.List.Add(new GrossPoint("パズル", examMaster.s_puzzles, examMaster.s_puzzles_check));
                grossPointManager.List.Add(new GrossPoint("知識", examMaster.s_knowledge, examMaster.s_knowledge_check));
                grossPointManager.List.Add(new GrossPoint("符号", examMaster.s_sign, examMaster.s_sign_check));
                grossPointManager.List.Add(new GrossPoint("語音整列", examMaster.s_sow, examMaster.s_sow_check));
                grossPointManager.List.Add(new GrossPoint("バランス", examMaster.s_ballance, examMaster.s_ballance_check));
                grossPointManager.List.Add(new GrossPoint("理解", examMaster.s_understanding, examMaster.s_understanding_check));
                grossPointManager.List.Add(new GrossPoint("絵の抹消", examMaster.s_pic_cancellation, examMaster.s_pic_cancellation_check));
                grossPointManager.List.Add(new GrossPoint("絵の完成", examMaster.s_pic_completion, examMaster.s_pic_completion_check));

                //指標とその指標に紐づく1～15物理指標をリストに格納
                physicalIndexNames = new string[] { "VCI", "PRI", "WMI", "PSI" };
                // Each index gets the subtests that GetListByIndex returns for its name. The
                // indexes are added in the order VCI, PRI, WMI, PSI, and the next loop handles
                // them in that order.
                foreach (var physicalIndexName2 in physicalIndexNames)
                {
                    grossPointIndexManager.List.Add(new GrossPointIndex
                    {
                        PhysicalIndexName = physicalIndexName2,
                        GrossPointList = grossPointManager.GetListByIndex(physicalIndexName2)
                    });
                }

                // 各物理指標の下位検査の評価点を求めます。
                foreach (var grossPointIndex in grossPointIndexManager.List)
                {
                    // An index with two or more checked zero raw scores still gets scaled scores
                    // for all its subtests but is marked disabled. The sum loops below skip
                    // disabled indexes, and the FSIQ and ten-subtest steps also require
                    // DisabledCount to be 0.
                    if (2 <= grossPointIndex.CheckedGrossPointZeroCount)
                    {
                        foreach (var grossPoint in grossPointIndex.GrossPointList)
                        {
                            // InspectionName plus 粗点, such as 積木模様粗点, must match a column header
                            // of the A1 age-group table.
                            grossPoint.EvaluationPoint = GetA1EvaluationPoint(grossPoint.InspectionName + "粗点", grossPoint.Value);
                        }
                        grossPointIndex.IsDisabled = true;
                        continue;
                    }

                    // All three branches compute the same age-based scaled scores through GetA1;
                    // they differ only in the flag they set. When the checked count equals the
                    // checked basic count, no flag is set. Otherwise the index is marked
                    // IsSubstitute, which later blocks proportional sums and switches the
                    // strength/weakness steps to the alternate path.
                    if (grossPointIndex.CheckedCount == grossPointIndex.CheckedBasicInspectionCount)
                    {
                        foreach (var grossPoint in grossPointIndex.GrossPointList)
                        {
                            grossPoint.EvaluationPoint = GetA1EvaluationPoint(grossPoint.InspectionName + "粗点", grossPoint.Value);
                        }
                    }
                    else
                    {
                        foreach (var grossPoint in grossPointIndex.GrossPointList)
                        {
                            grossPoint.EvaluationPoint = GetA1EvaluationPoint(grossPoint.InspectionName + "粗点", grossPoint.Value);
                        }
                        grossPointIndex.IsSubstitute = true;
                    }
                }

                // 各下位検査の評価点を求めます。
                foreach (var grossPoint in grossPointManager.List)
                {
                    // BaseEvaluationPoint comes from GetA2's fixed 20_0-34_11 table for all
                    // fifteen subtests, next to the age-based EvaluationPoint set above.
                    grossPoint.BaseEvaluationPoint = GetA2EvaluationPoint(grossPoint.InspectionName + "粗点", grossPoint.Value);
                }

                // 言語理解指標（VCI）と知覚推理指標（PRI）の総合評価点を求めます。
                var grossPointIndexNames = new string[] { "VCI", "PRI" };
                foreach (string grossPointIndexName in grossPointIndexNames)
                {
                    var grossPointIndex = grossPointIndexManager.GetGrossPointIndex(grossPointIndexName);
                    if (grossPointIndex.IsDisabled)
                    {
                        continue;
                    }

                    // VCI and PRI are handled as three-subtest indexes. Three counted scores give
                    // a plain sum. Two counted scores, with no substitute in use, are scaled by
                    // 1.5 and rounded up. Any other count leaves EvaluationPointSum as it was.
                    if (grossPointIndex.CheckedEvaluationPointCount == 3)
                    {
                        //従った方式Ｂによる場合
                        //加算方式*で総合評価点を求める
                        grossPointIndex.EvaluationPointSum = grossPointIndex.CalcEvaluationPointSum();
                    }

                    if (grossPointIndex.CheckedEvaluationPointCount == 2)
                    {
                        //非採用の場合の処理
                        if (!grossPointIndex.IsSubstitute)
                        {
                            //比例計算による場合
                            //加算方式*で求められた合計に1.5を乗じて総合評価点を求める
                            //加算方式による総合評価点 ＝ 下限評価点合計（a）＋ 上限評価点合計（b）＝（a）＋（b）
                            var total = grossPointIndex.CalcEvaluationPointSum();
                            // Example: a total of 17 gives 25.5, and the ceiling stores 26; a
                            // total of 18 gives exactly 27.
                            grossPointIndex.EvaluationPointSum = (int)Math.Ceiling(total * 1.5); //小数点以下切り上げ
                            grossPointIndex.IsProportionalCalculation = true; //比例計算をした印
                        }
                    }
                }

                // 作動記憶指標（WMI）と処理速度指標（PSI）の総合評価点を求めます。
                grossPointIndexNames = new string[] { "WMI", "PSI" };
                foreach (var grossPointIndexName in grossPointIndexNames)
                {
                    var grossPointIndex = grossPointIndexManager.GetGrossPointIndex(grossPointIndexName);
                    if (grossPointIndex.IsDisabled)
                    {
                        continue;
                    }

                    // WMI and PSI are handled as two-subtest indexes. Two counted scores are
                    // summed. A single counted score with no substitute is summed as it is,
                    // without scaling. It is then flagged so that the composite step below skips
                    // it and the FSIQ step converts the total through the A8 tables.
                    if (grossPointIndex.CheckedEvaluationPointCount == 2)
                    {
                        //従った方式Ｂによる場合
                        //加算方式*で総合評価点を求める
                        grossPointIndex.EvaluationPointSum = grossPointIndex.CalcEvaluationPointSum();
                    }
                    else if (grossPointIndex.CheckedEvaluationPointCount == 1)
                    {
                        //非採用の場合の処理
                        if (!grossPointIndex.IsSubstitute)
                        {
                            //比例計算による場合
                            grossPointIndex.EvaluationPointSum = grossPointIndex.CalcEvaluationPointSum();
                            grossPointIndex.IsSynthesisScoreProportionalCalculation = true; //合成得点が比例計算をした印
                            grossPointIndex.IsProportionalCalculation = true; //比例計算をした印
                        }
                    }
                }

                // 言語理解指標（VCI）と知覚推理指標（PRI）の合成得点を求める
                foreach (var grossPointIndexName in new string[] { "VCI", "PRI" })
                {
                    var grossPointIndex = grossPointIndexManager.GetGrossPointIndex(grossPointIndexName);
                    // Indexes whose sum is not above -1 are passed over and keep SynthesisScore
                    // unset.
                    if (grossPointIndex.EvaluationPointSum > -1)
                    {
                        SynthesisScore synthesisScore = null;
                        switch (grossPointIndexName)
                        {
                            case "VCI":
                                synthesisScore = this.GetA4SynthesisScore(grossPointIndex.EvaluationPointSum);
                                break;
                            case "PRI":
                                synthesisScore = this.GetA5SynthesisScore(grossPointIndex.EvaluationPointSum);
                                break;
                        }
                        grossPointIndex.SynthesisScore = synthesisScore;
                        grossPointIndex.HasZeroGrossPoint = grossPointIndex.ZeroGrossPointCount > 0; //粗点"0"があるか
                    }
                }

                // 作動記憶指標（WMI）と処理速度指標（PSI）の合成得点を求める
                foreach (var grossPointIndexName in new string[] { "WMI", "PSI" })
                {
                    var grossPointIndex = grossPointIndexManager.GetGrossPointIndex(grossPointIndexName);
                    // The IsSynthesisScoreProportionalCalculation test keeps single-subtest WMI or
                    // PSI sums out of this step.
                    if (grossPointIndex.EvaluationPointSum > -1 && !grossPointIndex.IsSynthesisScoreProportionalCalculation)
                    {
                        SynthesisScore synthesisScore = null;
                        switch (grossPointIndexName)
                        {
                            case "WMI":
                                synthesisScore = this.GetA6SynthesisScore(grossPointIndex.EvaluationPointSum);
                                break;
                            case "PSI":
                                synthesisScore = this.GetA7SynthesisScore(grossPointIndex.EvaluationPointSum);
                                break;
                        }
                        grossPointIndex.SynthesisScore = synthesisScore;
                        grossPointIndex.HasZeroGrossPoint = grossPointIndex.ZeroGrossPointCount > 0; //粗点"0"があるか
                    }
                }

                var vCI = grossPointIndexManager.GetGrossPointIndex("VCI");
                var pRI = grossPointIndexManager.GetGrossPointIndex("PRI");
                // GAI is a new index that the manager does not hold. Its sum is VCI plus PRI, and
                // its composite comes from GetD1SynthesisScore. It is added to the result only
                // when the GAI option is on and the run is not a CSV export.
                var gAI = new GrossPointIndex("GAI");

                // 一般知的能力（GAI）を求める。
                if (vCI.EvaluationPointSum > -1 && pRI.EvaluationPointSum > -1)
                {
                    // Example: VCI 30 and PRI 28 give a GAI sum of 58, which is looked up in
                    // GAI.csv's 評価点合計 column. Proportionally scaled VCI or PRI sums are used as
                    // they are.
                    gAI.EvaluationPointSum = vCI.EvaluationPointSum + pRI.EvaluationPointSum;
                    var gaiSynthesisScore = this.GetD1SynthesisScore(gAI.EvaluationPointSum);
                    gAI.SynthesisScore = gaiSynthesisScore;
                }

                var wMI = grossPointIndexManager.GetGrossPointIndex("WMI");
                var pSI = grossPointIndexManager.GetGrossPointIndex("PSI");
                var fsiq = new GrossPointIndex("FSIQ");

                // 全検査IQ（FSIQ）を求める。
                if (grossPointIndexManager.DisabledCount == 0)
                {
                    //検査不能の物理指標がない場合
                    var substituteCount = grossPointIndexManager.SubstituteCount;
                    var proportionalCalculationCount = grossPointIndexManager.ProportionalCalculationCount;
                    // FSIQ is computed only when no index is disabled, the substitute and
                    // proportional counts together are below three, and all four indexes have a
                    // sum, as the manager's counts report. spsc then counts single-subtest WMI/PSI
                    // sums. With 0, the four-index sum goes straight to A3. With 1, it is first
                    // converted with the 9検査 table, and with 2 with the 8検査 table. Any other case
                    // leaves fsiq without a composite.
                    if (substituteCount + proportionalCalculationCount < 3 && grossPointIndexManager.EvaluationPointSumCount == 4)
                    {
                        //非採用の物理指標がない、かつ比例計算処理が追加の合成得点が算出されて居るものでない かつ
                        //総合評価点が算出されているものが4つである場合
                        var spsc = grossPointIndexManager.SynthesisScoreProportionalCalculationCount;
                        if (spsc == 0)
                        {
                            // Example: sums 30, 28, 19 and 20 give 97, which is looked up directly
                            // in FSIQ.csv.
                            fsiq.EvaluationPointSum = vCI.EvaluationPointSum + pRI.EvaluationPointSum + wMI.EvaluationPointSum + pSI.EvaluationPointSum;
                            var synthesisScore = GetA3SynthesisScore(fsiq.EvaluationPointSum);
                            fsiq.SynthesisScore = synthesisScore;
                        }
                        else if (spsc == 1)
                        {
                            // プロフィールの出力の検査数を8検査（処理速度指標の2つの総合評価点の平均値，ワーキングメモリー指標の2つの総合評価点の
                            // 平均値のいずれかを比例計算して処理した場合）から10検査に変更して合成得点（最近4つの下位検査）を求めます。
                            // または、処理速度指標の1つの総合評価点またはワーキングメモリー指標の1つの総合評価点を比例計算処理して、
                            // 一般知的能力指標の総合評価点を求めた場合出力の検査数を9検査から10検査に変更して合成得点（最近4つの下位検査）を求めます。
                            fsiq.EvaluationPointSum = vCI.EvaluationPointSum + pRI.EvaluationPointSum + wMI.EvaluationPointSum + pSI.EvaluationPointSum;
                            // Example: when PSI came from one subtest, the four-index sum is found
                            // in column 0 of 9下位検査.csv. The column-1 value, kept in
                            // EvaluationPointSum10TestingSuitability, becomes the key for
                            // FSIQ.csv. A sum missing from the A8 table makes that key -1.
                            fsiq.EvaluationPointSum10TestingSuitability = GetA8TotalEvaluationPoint(fsiq.EvaluationPointSum, "9検査");
                            var synthesisScore = GetA3SynthesisScore(fsiq.EvaluationPointSum10TestingSuitability);
                            fsiq.SynthesisScore = synthesisScore;
                        }
                        else if (spsc == 2)
                        {
                            //プロフィールの出力の検査数を8検査（処理速度指標の2つの総合評価点の平均値，ワーキングメモリー指標の2つの総合評価点の平均値の両方を比例計算して処理した場合）から10検査に変更して合成得点（最近4つの下位検査）を求めます。
                            fsiq.EvaluationPointSum = vCI.EvaluationPointSum + pRI.EvaluationPointSum + wMI.EvaluationPointSum + pSI.EvaluationPointSum;
                            fsiq.EvaluationPointSum10TestingSuitability = GetA8TotalEvaluationPoint(fsiq.EvaluationPointSum, "8検査");
                            var synthesisScore = GetA3SynthesisScore(fsiq.EvaluationPointSum10TestingSuitability);
                            fsiq.SynthesisScore = synthesisScore;
                        }
                    }
                }

                // A CSV export adds the eight process-analysis items and their C1 scaled scores,
                // then skips every comparison below. The shared end of the try block still
                // attaches the managers and sets Status again.
                if (isCsvOutput)
                {
                    grossPointManager.List.Add(new GrossPoint("積木模様：時間割増なし", examMaster.p_blockdesign));
                    grossPointManager.List.Add(new GrossPoint("数唱：順唱", examMaster.p_counting_order));
                    grossPointManager.List.Add(new GrossPoint("数唱：逆唱", examMaster.p_counting_reverse));
                    grossPointManager.List.Add(new GrossPoint("数唱：数整列", examMaster.p_counting_align));
                    grossPointManager.List.Add(new GrossPoint("数唱：順唱の最長スパン", examMaster.p_counting_order_max));
                    grossPointManager.List.Add(new GrossPoint("数唱：逆唱の最長スパン", examMaster.p_counting_reverse_max));
                    grossPointManager.List.Add(new GrossPoint("数唱：数整列の最長スパン", examMaster.p_counting_align_max));
                    grossPointManager.List.Add(new GrossPoint("語音整列：最長スパン", examMaster.p_sow_max));

                    foreach (var grossPoint in grossPointManager.ProcessAnalysisWithoutSpanList)
                    {
                        grossPoint.EvaluationPoint = this.GetC1EvaluationPoint(grossPoint.InspectionName + "の粗点", grossPoint.Value);
                    }

                    //csv出力の場合は以降の判定を行わない
                    result.Status = true;
                    result.Message = string.Empty;
                }
                else
                {
                    // 全検査IQと一般知的能力との有意な差を求める記載事項を作成
                    if (model.OptionGAI == 1)
                    {
                        // With the GAI option on, a missing FSIQ or GAI composite gets a
                        // placeholder with Value -1, so the comparison entry can still be built
                        // from .Value. The > -1 test below then skips the significance and rate
                        // lookups for that entry.
                        if (fsiq.SynthesisScore == null)
                        {
                            //nullの場合は-1を入れて条件を参照している箇所を回避する
                            fsiq.SynthesisScore = new SynthesisScore()
                            {
                                Value = -1
                            };
                        }

                        if (gAI.SynthesisScore == null)
                        {
                            //nullの場合は-1を入れて条件を参照している箇所を回避する
                            gAI.SynthesisScore = new SynthesisScore()
                            {
                                Value = -1
                            };
                        }

                        {
                            // The entry joins the list before its significance is known, so the
                            // report gets an FSIQ-GAI row even when one side is the -1
                            // placeholder.
                            var discrepancyComparison = new DiscrepancyComparison
                            {
                                Name = fsiq.PhysicalIndexName + "-" + gAI.PhysicalIndexName,
                                LebelType = DiscrepancyComparison.LebelTypes.Index,
                                Score1 = fsiq.SynthesisScore.Value,
                                Score2 = gAI.SynthesisScore.Value
                            };
                            discrepancyComparisonManager.List.Add(discrepancyComparison);

                            if (fsiq.SynthesisScore.Value > -1 && gAI.SynthesisScore.Value > -1)
                            {
                                var scoreDifference = fsiq.SynthesisScore.Value - gAI.SynthesisScore.Value;

                                // The D2 thresholds come from the age-group table, so the FSIQ-GAI
                                // cut-off follows ElapsedYears and ElapsedMonths.
                                var rule05 = GetD2SignificanceLevel(SignificanceLevel.Rate05);
                                // DC_SignificanceLevel 1 tests only the .05 value, and 0 tests
                                // only the .15 value. The .15 value is still fetched whenever the
                                // .05 test fails, but under level 1 it cannot pass, so the entry
                                // ends with 0. Example: a difference of 12 against a .05 value of
                                // 10 is marked .05 under level 1. Under level 0 it is marked .15
                                // only if 12 exceeds the .15 value.
                                if (model.DC_SignificanceLevel == 1 && Math.Abs(scoreDifference) > rule05)
                                {
                                    discrepancyComparison.SignificanceLevel = SignificanceLevel.Rate05;
                                    discrepancyComparison.SignificanceDifference = 1; //差異があるの印
                                }
                                else
                                {
                                    var rule15 = GetD2SignificanceLevel(SignificanceLevel.Rate15);
                                    if (model.DC_SignificanceLevel == 0 && Math.Abs(scoreDifference) > rule15)
                                    {
                                        discrepancyComparison.SignificanceLevel = SignificanceLevel.Rate15;
                                        discrepancyComparison.SignificanceDifference = 1; //差異があるの印
                                    }
                                    else
                                    {
                                        discrepancyComparison.SignificanceDifference = 0; //差異がないの印
                                    }
                                }

                                // A zero difference counts as <, so equal scores read the FSIQ<GAI
                                // column. DC_ComparisonStandard 0 passes -1, which selects the
                                // whole-sample table; any other value selects the table by the GAI
                                // composite.
                                var comparisonAppend = scoreDifference > 0 ? ">" : "<";
                                physicalIndexName = fsiq.PhysicalIndexName + comparisonAppend + gAI.PhysicalIndexName + "の標準出現率";
                                if (model.DC_ComparisonStandard == 0)
                                {
                                    discrepancyComparison.StandardPopRate = GetD3StandardPopRate(Math.Abs(scoreDifference), physicalIndexName, -1, model.DC_ComparisonStandard);
                                }
                                else
                                {
                                    discrepancyComparison.StandardPopRate = GetD3StandardPopRate(Math.Abs(scoreDifference), physicalIndexName, gAI.SynthesisScore.Value, model.DC_ComparisonStandard);
                                }
                            }
                        }
                    }

                    //全3パターンの組合せ
                    var comb3_indexs = new List<GrossPointIndex[]>();
                    // These are the six unordered pairs of the four indexes, each with a fixed
                    // left side. Pair names such as VCI-PRI must match the B1 column headers, and
                    // the directed forms such as VCI>PRIの標準出現率 must match the B2 headers.
                    comb3_indexs.Add(new GrossPointIndex[2] { vCI, pRI });
                    comb3_indexs.Add(new GrossPointIndex[2] { vCI, wMI });
                    comb3_indexs.Add(new GrossPointIndex[2] { vCI, pSI });
                    comb3_indexs.Add(new GrossPointIndex[2] { pRI, wMI });
                    comb3_indexs.Add(new GrossPointIndex[2] { pRI, pSI });
                    comb3_indexs.Add(new GrossPointIndex[2] { wMI, pSI });

                    // 指標間における有意な差の算出を行います。
                    foreach (GrossPointIndex[] indexs in comb3_indexs)
                    {
                        var index1 = indexs[0];
                        var index2 = indexs[1];

                        var discrepancyComparison = new DiscrepancyComparison
                        {
                            Name = index1.PhysicalIndexName + "-" + index2.PhysicalIndexName,
                            LebelType = DiscrepancyComparison.LebelTypes.Index
                        };
                        // Each score is copied when it exists, even if the other index has none,
                        // so a report row can show one side. The tests below need both composites
                        // to be non-null and above -1.
                        if (index1.SynthesisScore != null)
                        {
                            discrepancyComparison.Score1 = index1.SynthesisScore.Value;
                        }
                        if (index2.SynthesisScore != null)
                        {
                            discrepancyComparison.Score2 = index2.SynthesisScore.Value;
                        }
                        discrepancyComparisonManager.List.Add(discrepancyComparison);

                        if (index1.SynthesisScore != null && index2.SynthesisScore != null && index1.SynthesisScore.Value > -1 && index2.SynthesisScore.Value > -1)
                        {
                            physicalIndexName = index1.PhysicalIndexName + "-" + index2.PhysicalIndexName;
                            var scoreDifference = index1.SynthesisScore.Value - index2.SynthesisScore.Value;

                            // The undirected pair name, such as PRI-WMI, picks the B1 column. The
                            // name is then rebuilt with > or < for the rate column; a zero
                            // difference gives <, as in the FSIQ-GAI case.
                            var rule05 = GetB1SignificanceLevel(physicalIndexName, SignificanceLevel.Rate05);
                            if (model.DC_SignificanceLevel == 1 && Math.Abs(scoreDifference) > rule05)
                            {
                                discrepancyComparison.SignificanceLevel = SignificanceLevel.Rate05;
                                discrepancyComparison.SignificanceDifference = 1; //差異があるの印
                            }
                            else
                            {
                                var rule15 = GetB1SignificanceLevel(physicalIndexName, SignificanceLevel.Rate15);
                                if (model.DC_SignificanceLevel == 0 && Math.Abs(scoreDifference) > rule15)
                                {
                                    discrepancyComparison.SignificanceLevel = SignificanceLevel.Rate15;
                                    discrepancyComparison.SignificanceDifference = 1; //差異があるの印
                                }
                                else
                                {
                                    discrepancyComparison.SignificanceDifference = 0; //差異がないの印
                                }
                            }

                            var comparisonAppend = scoreDifference > 0 ? ">" : "<";
                            physicalIndexName = index1.PhysicalIndexName + comparisonAppend + index2.PhysicalIndexName + "の標準出現率";
                            if (model.DC_ComparisonStandard == 0)
                            {
                                discrepancyComparison.StandardPopRate = GetB2StandardPopRate(Math.Abs(scoreDifference), physicalIndexName, -1, model.DC_ComparisonStandard);
                            }
                            else
                            {
                                // This banding uses the FSIQ value. Without an FSIQ, -1 selects
                                // the whole-sample table, as the GAI option's placeholder does.
                                discrepancyComparison.StandardPopRate = GetB2StandardPopRate(Math.Abs(scoreDifference), physicalIndexName, fsiq.SynthesisScore != null ? fsiq.SynthesisScore.Value : -1, model.DC_ComparisonStandard);
                            }

                        }
                    }

                    var patternCompares = new List<string[]> {
                            new string[2] { model.OptionCombination1_1, model.OptionCombination1_2 },
                            new string[2] { model.OptionCombination2_1, model.OptionCombination2_2 }
                        };

                    // 下位検査間における有意な差の算出を行います。
                    if ((((("" + model.OptionCombination1_1).Length != 0) && ("" + model.OptionCombination1_2).Length != 0) || (("" + model.OptionCombination2_1).Length != 0) && ("" + model.OptionCombination2_2).Length != 0))
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            var patternCompare = patternCompares[i];
                            var inspectionValue1 = patternCompare[0];
                            var inspectionValue2 = patternCompare[1];
                            if (("" + inspectionValue1).Length != 0 && ("" + inspectionValue2).Length != 0)
                            {

                                GrossPoint gp1 = grossPointManager.GetGrossPointByInspectionName(inspectionValue1);
                                GrossPoint gp2 = grossPointManager.GetGrossPointByInspectionName(inspectionValue2);
                                var discrepancyComparison = new DiscrepancyComparison { Name = inspectionValue1 + "-" + inspectionValue2, LebelType = DiscrepancyComparison.LebelTypes.LowerInspection, Score1 = gp1.EvaluationPoint, Score2 = gp2.EvaluationPoint };
                                discrepancyComparisonManager.List.Add(discrepancyComparison);

                                // Uses the age-based EvaluationPoint of each subtest. The entry
                                // stays without significance or rate when either score is -1.
                                if (gp1.EvaluationPoint != -1 && gp2.EvaluationPoint != -1)
                                {
                                    var scoreDifference = gp1.EvaluationPoint - gp2.EvaluationPoint;

                                    int columnIndex = 0;
                                    // The position of the first subtest's 粗点 column in the first
                                    // B3 table becomes the row number for GetB3SignificanceLevel,
                                    // so both level tables must share that table's layout. A name
                                    // with no matching column leaves row 0.
                                    for (int columnI = 0; columnI < DataSetList[(int)TableGroup.B3].Tables[0].Columns.Count; columnI++)
                                    {
                                        if ((inspectionValue1 + "粗点").Equals(DataSetList[(int)TableGroup.B3].Tables[0].Columns[columnI].ColumnName))
                                        {
                                            columnIndex = columnI;
                                            break;
                                        }
                                    }

                                    // The second subtest plus 粗点 names the column. Example:
                                    // choosing 類似 then 単語 reads the row at 類似粗点's column position
                                    // and the 単語粗点 column.
                                    var rule05 = GetB3SignificanceLevel(columnIndex, inspectionValue2 + "粗点", SignificanceLevel.Rate05);
                                    if (model.DC_SignificanceLevel == 1 && Math.Abs(scoreDifference) > rule05)
                                    {
                                        discrepancyComparison.SignificanceLevel = SignificanceLevel.Rate05;
                                        discrepancyComparison.SignificanceDifference = 1; //差異があるの印
                                    }
                                    else
                                    {
                                        var rule15 = GetB3SignificanceLevel(columnIndex, inspectionValue2 + "粗点", SignificanceLevel.Rate15);
                                        if (model.DC_SignificanceLevel == 0 && Math.Abs(scoreDifference) > rule15)
                                        {
                                            discrepancyComparison.SignificanceLevel = SignificanceLevel.Rate15;
                                            discrepancyComparison.SignificanceDifference = 1; //差異があるの印
                                        }
                                        else
                                        {
                                            discrepancyComparison.SignificanceDifference = 0; //差異がないの印
                                        }
                                    }

                                    // Only the 数唱/算数 and 記号探し/符号 pairs get a rate, from B4. The
                                    // column name always puts 数唱 or 記号探し first, so when the user
                                    // picks them second the direction is flipped. Example: 算数 7
                                    // against 数唱 9 gives 7 < 9, so the column is 数唱>算数の標準出現率 with
                                    // difference 2. Other pairs leave StandardPopRate unset.
                                    if ("数唱".Equals(gp1.InspectionName) && "算数".Equals(gp2.InspectionName))
                                    {
                                        var comparisonAppend = gp1.EvaluationPoint > gp2.EvaluationPoint ? "数唱>算数の標準出現率" : "数唱<算数の標準出現率";
                                        discrepancyComparison.StandardPopRate = GetB4SignificanceLevel(Math.Abs(scoreDifference), comparisonAppend);
                                    }
                                    else if ("算数".Equals(gp1.InspectionName) && "数唱".Equals(gp2.InspectionName))
                                    {
                                        var comparisonAppend = gp1.EvaluationPoint < gp2.EvaluationPoint ? "数唱>算数の標準出現率" : "数唱<算数の標準出現率";
                                        discrepancyComparison.StandardPopRate = GetB4SignificanceLevel(Math.Abs(scoreDifference), comparisonAppend);
                                    }
                                    else if ("記号探し".Equals(gp1.InspectionName) && "符号".Equals(gp2.InspectionName))
                                    {
                                        var comparisonAppend = gp1.EvaluationPoint > gp2.EvaluationPoint ? "記号探し>符号の標準出現率" : "記号探し<符号の標準出現率";
                                        discrepancyComparison.StandardPopRate = GetB4SignificanceLevel(Math.Abs(scoreDifference), comparisonAppend);
                                    }
                                    else if ("符号".Equals(gp1.InspectionName) && "記号探し".Equals(gp2.InspectionName))
                                    {
                                        var comparisonAppend = gp1.EvaluationPoint < gp2.EvaluationPoint ? "記号探し>符号の標準出現率" : "記号探し<符号の標準出現率";
                                        discrepancyComparison.StandardPopRate = GetB4SignificanceLevel(Math.Abs(scoreDifference), comparisonAppend);
                                    }
                                }
                            }
                        }
                    }

                    // 10基本検査平均との比較の強弱判断を求める
                    if (model.SW_BasicInspectionAverageDifference == 1 && grossPointIndexManager.DisabledCount == 0)
                    {
                        // 10基本検査平均との比較を算出する
                        if (grossPointManager.CheckedEvaluationPointCount == 10)
                        {
                            // The ten-subtest comparison runs only with the option on, no disabled
                            // index and exactly ten counted scores; any other count sets
                            // IsStrengthWeaknessIncalculable. Without substitutes, the mean of the
                            // counted scores is rounded to two places, and each basic subtest is
                            // compared with it in StrengthWeaknessOrderBy order. That order value
                            // is also the row number in the ten-subtest B5 table.
                            if (grossPointIndexManager.SubstituteCount == 0)
                            {
                                // 基本検査総和の平均を求める
                                double EvaluationPointAverage = grossPointManager.CheckedEvaluationPointAverage;
                                EvaluationPointAverage = Utilities.CalcRoundHalfUp(EvaluationPointAverage, 2);

                                // 指標間比較を個別で行う
                                foreach (GrossPoint grossPoint in grossPointManager.BasicInspectionList.OrderBy(x => x.StrengthWeaknessOrderBy))
                                {
                                    // 10基本検査平均との比較
                                    grossPoint.SwAverage = EvaluationPointAverage;

                                    // 差を求める
                                    double scoreDifference = grossPoint.ValidEvaluationPoint - EvaluationPointAverage;

                                    // 有意水準による判断を行う
                                    double sl = GetB5SignificanceLevel(grossPoint.StrengthWeaknessOrderBy, "有意水準" + SignificanceLevel.Rate05, "10基本検査");
                                    // The same level rule as the index comparisons applies:
                                    // SW_SignificanceLevel 1 tests only the .05 threshold, and 0
                                    // only the .15 one. A significant positive difference marks
                                    // Strength and a negative one Weakness, and DifferenceWithSign
                                    // gets the B5 band label for the absolute difference. A
                                    // subtest that passes neither test gets none of these fields
                                    // set here.
                                    if (model.SW_SignificanceLevel == 1 && Math.Abs(scoreDifference) > sl)
                                    {
                                        grossPoint.SignificanceLevel = SignificanceLevel.Rate05;
                                        if (scoreDifference > 0)
                                        {
                                            grossPoint.StrengthWeakness = StrengthWeakness.Strength;
                                        }
                                        else
                                        {
                                            grossPoint.StrengthWeakness = StrengthWeakness.Weakness;
                                        }
                                        grossPoint.DifferenceWithSign = GetB5StandardPopRateRange(grossPoint.StrengthWeaknessOrderBy, Math.Abs(scoreDifference), "10基本検査");
                                    }
                                    else
                                    {
                                        var rule15 = GetB5SignificanceLevel(grossPoint.StrengthWeaknessOrderBy, "有意水準" + SignificanceLevel.Rate15, "10基本検査");
                                        if (model.SW_SignificanceLevel == 0 && Math.Abs(scoreDifference) > rule15)
                                        {
                                            grossPoint.SignificanceLevel = SignificanceLevel.Rate15;
                                            if (scoreDifference > 0)
                                            {
                                                grossPoint.StrengthWeakness = StrengthWeakness.Strength;
                                            }
                                            else
                                            {
                                                grossPoint.StrengthWeakness = StrengthWeakness.Weakness;
                                            }
                                            grossPoint.DifferenceWithSign = GetB5StandardPopRateRange(grossPoint.StrengthWeaknessOrderBy, Math.Abs(scoreDifference), "10基本検査");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // 代替下位検査評価点を各下位検査に振り分ける
                                foreach (var index in grossPointIndexManager.List)
                                {
                                    {
                                        // With substitutes in use, the basic subtests that were
                                        // not given are paired, in list order, with the
                                        // supplementary ones that were, up to the shorter list.
                                        // Example: one missing basic subtest and two supplementary
                                        // ones copies only the first supplementary name, raw score
                                        // and scaled score onto it. The comparison loop that
                                        // follows matches the branch above.
                                        List<GrossPoint> notCheckedGrossPointList = index.NotCheckedBasicInspectionList;
                                        List<GrossPoint> becameGrossPointAssistInspectionList = index.CheckedAssistInspectionList;
                                        if ((becameGrossPointAssistInspectionList.Count != 0))
                                        {
                                            int byCountData = ((notCheckedGrossPointList.Count < becameGrossPointAssistInspectionList.Count) ? notCheckedGrossPointList.Count : becameGrossPointAssistInspectionList.Count);
                                            for (int i = 0; (i < byCountData); i++)
                                            {
                                                notCheckedGrossPointList[i].AlternateInspectionName = becameGrossPointAssistInspectionList[i].InspectionName;
                                                notCheckedGrossPointList[i].AlternateInspectionValue = becameGrossPointAssistInspectionList[i].Value;
                                                notCheckedGrossPointList[i].AlternateInspectionEvaluationPoint = becameGrossPointAssistInspectionList[i].EvaluationPoint;
                                            }
                                        }
                                    }
                                }

                                // 基本検査総和の平均を求める
                                double EvaluationPointAverage = grossPointManager.CheckedEvaluationPointAverage;
                                EvaluationPointAverage = Utilities.CalcRoundHalfUp(EvaluationPointAverage, 2);

                                // 指標間比較を個別で行う
                                foreach (GrossPoint grossPoint in grossPointManager.BasicInspectionList.OrderBy(x => x.StrengthWeaknessOrderBy))
                                {
                                    // 10基本検査平均との比較
                                    grossPoint.SwAverage = EvaluationPointAverage;

                                    // 差を求める
                                    double scoreDifference = grossPoint.ValidEvaluationPoint - EvaluationPointAverage;

                                    // 有意水準による判断を行う
                                    double sl = GetB5SignificanceLevel(grossPoint.StrengthWeaknessOrderBy, "有意水準" + SignificanceLevel.Rate05, "10基本検査");
                                    if (model.SW_SignificanceLevel == 1 && Math.Abs(scoreDifference) > sl)
                                    {
                                        grossPoint.SignificanceLevel = SignificanceLevel.Rate05;
                                        if (scoreDifference > 0)
                                        {
                                            grossPoint.StrengthWeakness = StrengthWeakness.Strength;
                                        }
                                        else
                                        {
                                            grossPoint.StrengthWeakness = StrengthWeakness.Weakness;
                                        }
                                        grossPoint.DifferenceWithSign = GetB5StandardPopRateRange(grossPoint.StrengthWeaknessOrderBy, Math.Abs(scoreDifference), "10基本検査");
                                    }
                                    else
                                    {
                                        var rule15 = GetB5SignificanceLevel(grossPoint.StrengthWeaknessOrderBy, "有意水準" + SignificanceLevel.Rate15, "10基本検査");
                                        if (model.SW_SignificanceLevel == 0 && Math.Abs(scoreDifference) > rule15)
                                        {
                                            grossPoint.SignificanceLevel = SignificanceLevel.Rate15;
                                            if (scoreDifference > 0)
                                            {
                                                grossPoint.StrengthWeakness = StrengthWeakness.Strength;
                                            }
                                            else
                                            {
                                                grossPoint.StrengthWeakness = StrengthWeakness.Weakness;
                                            }
                                            grossPoint.DifferenceWithSign = GetB5StandardPopRateRange(grossPoint.StrengthWeaknessOrderBy, Math.Abs(scoreDifference), "10基本検査");
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // 基本検査が9検査以下のため、集計できない旨の記載を実施
                            grossPointManager.IsStrengthWeaknessIncalculable = true;
                        }
                    }

                    // 言語理解の3検査組合せと知覚推理の3検査組合せの下位検査平均値との差の判定を行います
                    if (model.SW_VCIAveragePRIAverageDifference == 1)
                    {
                        // 言語理解指標（VCI）と知覚推理指標（PRI）のそれぞれの寄与下位検査評価点合計を求める
                        foreach (var index in grossPointIndexManager.GetGrossPointIndexList(new string[] { "VCI", "PRI" }))
                        {
                            // This comparison needs the index not disabled and exactly three
                            // counted scores. The B5 table is picked by LogicalIndexName, which
                            // must be 言語理解 or 知覚推理 to match GetB5's switch. Rows come from a
                            // counter rather than from StrengthWeaknessOrderBy.
                            if (!index.IsDisabled && index.CheckedEvaluationPointCount == 3)
                            {
                                if (!index.IsSubstitute)
                                {
                                    // 寄与下位検査評価点合計の平均
                                    double EvaluationPointAverage = index.EvaluationPointAverage;
                                    EvaluationPointAverage = Utilities.CalcRoundHalfUp(EvaluationPointAverage, 2);

                                    // 指標間比較を個別で行う
                                    int listIndex = 0;
                                    // listIndex advances once per basic subtest, whether or not
                                    // that subtest is significant, so the subtests read rows 0, 1
                                    // and 2 in StrengthWeaknessOrderBy order.
                                    foreach (GrossPoint grossPoint in index.BasicInspectionList.OrderBy(x => x.StrengthWeaknessOrderBy))
                                    {
                                        // 対象の下位検査によって求めた判定値を基に領域判断の判定を実施
                                        grossPoint.SwAverage = EvaluationPointAverage;

                                        // 差を求める
                                        double scoreDifference = grossPoint.ValidEvaluationPoint - EvaluationPointAverage;

                                        // 有意水準による判断を行う
                                        double sl = GetB5SignificanceLevel(listIndex, "有意水準" + SignificanceLevel.Rate05, index.LogicalIndexName);
                                        if (model.SW_SignificanceLevel == 1 && Math.Abs(scoreDifference) > sl)
                                        {
                                            grossPoint.SignificanceLevel = SignificanceLevel.Rate05;
                                            if (scoreDifference > 0)
                                            {
                                                grossPoint.StrengthWeakness = StrengthWeakness.Strength;
                                            }
                                            else
                                            {
                                                grossPoint.StrengthWeakness = StrengthWeakness.Weakness;
                                            }
                                            grossPoint.DifferenceWithSign = GetB5StandardPopRateRange(listIndex, Math.Abs(scoreDifference), index.LogicalIndexName);
                                        }
                                        else
                                        {
                                            var rule15 = GetB5SignificanceLevel(listIndex, "有意水準" + SignificanceLevel.Rate15, index.LogicalIndexName);
                                            if (model.SW_SignificanceLevel == 0 && Math.Abs(scoreDifference) > rule15)
                                            {
                                                grossPoint.SignificanceLevel = SignificanceLevel.Rate15;
                                                if (scoreDifference > 0)
                                                {
                                                    grossPoint.StrengthWeakness = StrengthWeakness.Strength;
                                                }
                                                else
                                                {
                                                    grossPoint.StrengthWeakness = StrengthWeakness.Weakness;
                                                }
                                                grossPoint.DifferenceWithSign = GetB5StandardPopRateRange(listIndex, Math.Abs(scoreDifference), index.LogicalIndexName);
                                            }
                                        }
                                        listIndex++;
                                    }
                                }
                                else
                                {
                                    // 代替下位検査評価点を各下位検査に振り分ける
                                    {
                                        List<GrossPoint> notCheckedGrossPointList = index.NotCheckedBasicInspectionList;
                                        List<GrossPoint> becameGrossPointAssistInspectionList = index.CheckedAssistInspectionList;
                                        // In the substitute case, the comparison runs only when at
                                        // least one supplementary subtest was given. It uses
                                        // EvaluationPointSubstituteAverage and walks
                                        // GrossPointList filtered by IsBasicInspection instead of
                                        // BasicInspectionList. Rows are still counted from 0.
                                        if ((becameGrossPointAssistInspectionList.Count != 0))
                                        {
                                            int byCountData = (notCheckedGrossPointList.Count < becameGrossPointAssistInspectionList.Count) ? notCheckedGrossPointList.Count : becameGrossPointAssistInspectionList.Count;
                                            for (int i = 0; (i < byCountData); i++)
                                            {
                                                notCheckedGrossPointList[i].AlternateInspectionName = becameGrossPointAssistInspectionList[i].InspectionName;
                                                notCheckedGrossPointList[i].AlternateInspectionValue = becameGrossPointAssistInspectionList[i].Value;
                                                notCheckedGrossPointList[i].AlternateInspectionEvaluationPoint = becameGrossPointAssistInspectionList[i].EvaluationPoint;
                                            }

                                            // 寄与下位検査評価点が取得できた
                                            // 寄与下位検査評価点合計の平均
                                            double EvaluationPointAverage = index.EvaluationPointSubstituteAverage;
                                            EvaluationPointAverage = Utilities.CalcRoundHalfUp(EvaluationPointAverage, 2);

                                            // 指標間比較を個別で行う
                                            int listIndex = 0;
                                            foreach (GrossPoint grossPoint in index.GrossPointList.Where(x => x.IsBasicInspection).OrderBy(x => x.StrengthWeaknessOrderBy))
                                            {
                                                // 対象の下位検査によって求めた判定値を基に領域判断の判定を実施
                                                grossPoint.SwAverage = EvaluationPointAverage;

                                                // 差を求める
                                                double scoreDifference = grossPoint.ValidEvaluationPoint - EvaluationPointAverage;

                                                // 有意水準による判断を行う
                                                double sl = GetB5SignificanceLevel(listIndex, "有意水準" + SignificanceLevel.Rate05, index.LogicalIndexName);
                                                if (model.SW_SignificanceLevel == 1 && Math.Abs(scoreDifference) > sl)
                                                {
                                                    grossPoint.SignificanceLevel = SignificanceLevel.Rate05;
                                                    if (scoreDifference > 0)
                                                    {
                                                        grossPoint.StrengthWeakness = StrengthWeakness.Strength;
                                                    }
                                                    else
                                                    {
                                                        grossPoint.StrengthWeakness = StrengthWeakness.Weakness;
                                                    }
                                                    grossPoint.DifferenceWithSign = GetB5StandardPopRateRange(listIndex, Math.Abs(scoreDifference), index.LogicalIndexName);
                                                }
                                                else
                                                {
                                                    var rule15 = GetB5SignificanceLevel(listIndex, "有意水準" + SignificanceLevel.Rate15, index.LogicalIndexName);
                                                    if (model.SW_SignificanceLevel == 0 && Math.Abs(scoreDifference) > rule15)
                                                    {
                                                        grossPoint.SignificanceLevel = SignificanceLevel.Rate15;
                                                        if (scoreDifference > 0)
                                                        {
                                                            grossPoint.StrengthWeakness = StrengthWeakness.Strength;
                                                        }
                                                        else
                                                        {
                                                            grossPoint.StrengthWeakness = StrengthWeakness.Weakness;
                                                        }
                                                        grossPoint.DifferenceWithSign = GetB5StandardPopRateRange(listIndex, Math.Abs(scoreDifference), index.LogicalIndexName);
                                                    }
                                                }
                                                listIndex++;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }


                    // The same eight process-analysis items as in the CSV branch are appended only
                    // here, after all subtest and index work, so the name lookups for them below
                    // depend on this step.
                    grossPointManager.List.Add(new GrossPoint("積木模様：時間割増なし", examMaster.p_blockdesign));
                    grossPointManager.List.Add(new GrossPoint("数唱：順唱", examMaster.p_counting_order));
                    grossPointManager.List.Add(new GrossPoint("数唱：逆唱", examMaster.p_counting_reverse));
                    grossPointManager.List.Add(new GrossPoint("数唱：数整列", examMaster.p_counting_align));
                    grossPointManager.List.Add(new GrossPoint("数唱：順唱の最長スパン", examMaster.p_counting_order_max));
                    grossPointManager.List.Add(new GrossPoint("数唱：逆唱の最長スパン", examMaster.p_counting_reverse_max));
                    grossPointManager.List.Add(new GrossPoint("数唱：数整列の最長スパン", examMaster.p_counting_align_max));
                    grossPointManager.List.Add(new GrossPoint("語音整列：最長スパン", examMaster.p_sow_max));


                    // プロセス分析の下位検査（数唱・積木模様を除く）評価点を求める
                    foreach (var grossPoint in grossPointManager.ProcessAnalysisWithoutSpanList)
                    {
                        grossPoint.EvaluationPoint = this.GetC1EvaluationPoint(grossPoint.InspectionName + "の粗点", grossPoint.Value);
                    }

                    // 数唱の粗点から出現率を求める
                    foreach (var grossPoint in grossPointManager.ProcessAnalysisCountingList)
                    {
                        // Builds the C4 column from an item name: 数唱：順唱の最長スパン loses 数唱： and の最長スパン
                        // and gains の出現率, giving 順唱の出現率.
                        var name = grossPoint.InspectionName;
                        name = name.Replace("数唱：", "");
                        name = name.Replace("の最長スパン", "");
                        name = name + "の出現率";
                        grossPoint.StandardPopRate = GetC4StandardPopRate(name, grossPoint.Value);
                    }

                    // 語音整列の最長スパンから標準出現率を求める
                    var lastSpan = grossPointManager.GetGrossPointByInspectionName("語音整列：最長スパン");

                    // The span rate is looked up only for ages up to the 65-69 group. Otherwise
                    // it is set to -1.
                    if (ElapsedYears < 70)
                    {
                        lastSpan.StandardPopRate = GetC5StandardPopRate(lastSpan.Value);
                    }
                    else
                    {
                        lastSpan.StandardPopRate = -1;
                    }

                    // プロセス分析の値が有意な差のある項目を判定し、差の値を基に判定を行います。
                    physicalIndexName = string.Empty;

                    // Four fixed process-analysis comparisons. Each case builds a difference name
                    // that is both the report name and a C2 column set in LoadFiles:
                    // 積木模様-積木模様時間割増なし評価点の差, 順唱-逆唱の評価点の差, 順唱-数整列の評価点の差 and 逆唱-数整列の評価点の差. gp1's name
                    // then picks the C2 file, so cases 1 and 2 read 数唱：順唱.csv and case 3 reads
                    // 数唱：逆唱.csv.
                    for (int pa_compare_number = 0; pa_compare_number < 4; pa_compare_number++)
                    {

                        GrossPoint gp1 = null;
                        GrossPoint gp2 = null;

                        switch (pa_compare_number)
                        {
                            case 0:
                                gp1 = grossPointManager.GetGrossPointByInspectionName("積木模様");
                                gp2 = grossPointManager.GetGrossPointByInspectionName("積木模様：時間割増なし");

                                physicalIndexName = gp1.InspectionName + "-" + gp2.InspectionName.Replace("：", "") + "評価点の差";
                                break;
                            case 1:
                                gp1 = grossPointManager.GetGrossPointByInspectionName("数唱：順唱");
                                gp2 = grossPointManager.GetGrossPointByInspectionName("数唱：逆唱");
                                physicalIndexName = gp1.InspectionName.Replace("数唱：", "") + "-" + gp2.InspectionName.Replace("数唱：", "") + "の評価点の差";
                                break;
                            case 2:
                                gp1 = grossPointManager.GetGrossPointByInspectionName("数唱：順唱");
                                gp2 = grossPointManager.GetGrossPointByInspectionName("数唱：数整列");
                                physicalIndexName = gp1.InspectionName.Replace("数唱：", "") + "-" + gp2.InspectionName.Replace("数唱：", "") + "の評価点の差";
                                break;
                            case 3:
                                gp1 = grossPointManager.GetGrossPointByInspectionName("数唱：逆唱");
                                gp2 = grossPointManager.GetGrossPointByInspectionName("数唱：数整列");
                                physicalIndexName = gp1.InspectionName.Replace("数唱：", "") + "-" + gp2.InspectionName.Replace("数唱：", "") + "の評価点の差";
                                break;
                        }

                        var discrepancyComparison = new DiscrepancyComparison
                        {
                            Name = physicalIndexName,
                            LebelType = DiscrepancyComparison.LebelTypes.ProcessAnalysis
                        };
                        discrepancyComparisonManager.List.Add(discrepancyComparison);

                        // Scores are stored only when both sides are valid, unlike the index
                        // comparisons. PA_SignificanceLevel follows the same rule: 1 tests only
                        // the .05 value and 0 only the .15 value.
                        if (gp1.EvaluationPoint != -1 && gp2.EvaluationPoint != -1)
                        {
                            discrepancyComparison.Score1 = gp1.EvaluationPoint;
                            discrepancyComparison.Score2 = gp2.EvaluationPoint;

                            var scoreDifference = gp1.EvaluationPoint - gp2.EvaluationPoint;

                            var rule15 = GetC2SignificanceLevel(SignificanceLevel.Rate05, physicalIndexName, gp1.InspectionName);
                            if (model.PA_SignificanceLevel == 1 && Math.Abs(scoreDifference) > rule15)
                            {
                                discrepancyComparison.SignificanceLevel = SignificanceLevel.Rate05;
                                discrepancyComparison.SignificanceDifference = 1; //差異があるの印
                            }
                            else
                            {
                                var rule15_2 = GetC2SignificanceLevel(SignificanceLevel.Rate15, physicalIndexName, gp1.InspectionName);
                                if (model.PA_SignificanceLevel == 0 && Math.Abs(scoreDifference) > rule15_2)
                                {
                                    discrepancyComparison.SignificanceLevel = SignificanceLevel.Rate15;
                                    discrepancyComparison.SignificanceDifference = 1; //差異があるの印
                                }
                                else
                                {
                                    discrepancyComparison.SignificanceDifference = 0; //差異がないの印
                                }
                            }

                            const string compareLower = "<";
                            const string compareUpper = ">";
                            // Here a zero difference counts as >, the opposite of the index
                            // comparisons. The rate column keeps the full names, for example
                            // 数唱：順唱>数唱：逆唱の標準出現率, looked up in C3.csv.
                            var comparisonAppend = scoreDifference < 0 ? compareLower : compareUpper;
                            physicalIndexName = gp1.InspectionName + comparisonAppend + gp2.InspectionName + "の標準出現率";

                            discrepancyComparison.StandardPopRate = GetC3StandardPopRate(Math.Abs(scoreDifference), physicalIndexName);
                        }
                    }

                    // 数唱の最長スパン値が有意な差のある項目を判定し、差の値を基に判定を行います。
                    var counting = new List<string[]> {
                                new string[2] { "数唱：順唱の最長スパン", "数唱：逆唱の最長スパン" },
                                new string[2] { "数唱：順唱の最長スパン", "数唱：数整列の最長スパン" },
                                new string[2] { "数唱：逆唱の最長スパン", "数唱：数整列の最長スパン" }
                            };

                    // Span comparisons use raw spans (Value) rather than scaled scores, and -1
                    // marks a missing span. Names are shortened, so a shorter forward span gives
                    // 順唱<逆唱の標準出現率. The pair's position i picks C6, C7 or C8, so the order of the
                    // counting list must match those tables.
                    for (int i = 0; i < counting.Count; i++)
                    {
                        GrossPoint gp1 = grossPointManager.GetGrossPointByInspectionName(counting[i][0]);
                        GrossPoint gp2 = grossPointManager.GetGrossPointByInspectionName(counting[i][1]);
                        var discrepancyComparison = new DiscrepancyComparison
                        {
                            Name = gp1.InspectionName + "-" + gp2.InspectionName,
                            LebelType = DiscrepancyComparison.LebelTypes.ProcessAnalysis
                        };
                        discrepancyComparisonManager.List.Add(discrepancyComparison);

                        if (gp1.Value != -1 && gp2.Value != -1)
                        {
                            discrepancyComparison.Score1 = gp1.Value;
                            discrepancyComparison.Score2 = gp2.Value;

                            var scoreDifference = gp1.Value - gp2.Value;

                            var name1 = gp1.InspectionName.Replace("数唱：", "");
                            name1 = name1.Replace("の最長スパン", "");
                            var name2 = gp2.InspectionName.Replace("数唱：", "");
                            name2 = name2.Replace("の最長スパン", "");

                            var comparisonAppend = scoreDifference < 0 ? "<" : ">";
                            physicalIndexName = name1 + comparisonAppend + name2 + "の標準出現率";

                            switch (i)
                            {
                                case 0:
                                    discrepancyComparison.StandardPopRate = GetC6StandardPopRate(Math.Abs(scoreDifference), physicalIndexName);
                                    break;
                                case 1:
                                    discrepancyComparison.StandardPopRate = GetC7StandardPopRate(Math.Abs(scoreDifference), physicalIndexName);
                                    break;
                                case 2:
                                    discrepancyComparison.StandardPopRate = GetC8StandardPopRate(Math.Abs(scoreDifference), physicalIndexName);
                                    break;
                            }
                        }
                    }
                }

                // Examinee and exam details are copied over unchanged, except for two. The
                // nullable hand and method fields become -1 when null. The age becomes text built
                // from the elapsed values, such as 25歳3月 for 25 years 3 months.
                result.ExamPersonInfo.ExamineeName = examMaster.examinee_name; // 被検者氏名
                result.ExamPersonInfo.ExamineeNameKana = examMaster.examinee_name_kana; // 被検者氏名フリガナ
                result.ExamPersonInfo.ExamId = examMaster.exam_id; // 管理ID（受検者Id）
                result.ExamPersonInfo.UserId = examMaster.user_id; // ユーザーID（検査者Id）
                result.ExamPersonInfo.ExamineeGender = examMaster.examinee_gender; // 被検者_性別
                result.ExamPersonInfo.ExamineeHand = examMaster.examinee_hand ?? -1; // 被検者_利き手
                result.ExamPersonInfo.ExamineeBirthyear = examMaster.examinee_birthyear; // 被検者_生年月日_年
                result.ExamPersonInfo.ExamineeBirthmonth = examMaster.examinee_birthmonth; // 被検者_生年月日_月
                result.ExamPersonInfo.ExamineeBirthday = examMaster.examinee_birthday; // 被検者_生年月日_日
                result.ExamPersonInfo.Age = string.Format("{0}歳{1}月", ElapsedYears, ElapsedMonths); // 年齢
                result.ExamPersonInfo.ExamDate = examMaster.examdate; // 受検日
                result.ExamPersonInfo.ExamLocation = examMaster.exam_location; // 受検場所
                result.ExamPersonInfo.ExamDuration = examMaster.exam_duration; // 検査所要時分
                result.ExamPersonInfo.ExamWay = examMaster.exam_way ?? -1; // 実施方法
                result.ExamPersonInfo.InspectorName = examMaster.inspector_name; // 検査者名
                result.ExamPersonInfo.InspectorNameKana = examMaster.inspector_name_kana; // 検査者名フリガナ
                result.ExamPersonInfo.InspectorQualification = examMaster.inspector_qualification; // 検査者資格
                result.ExamPersonInfo.ExamPurpose = examMaster.exam_purpose; // 検査理由_紹介目的
                result.ExamPersonInfo.ModifiedWay = examMaster.modified_way; // WAIS実施法の変更_方法

                result.GrossPointManager = grossPointManager;
                result.GrossPointIndexManager = grossPointIndexManager;
                // FSIQ is appended to the index list in every run, even when it has no composite
                // score. GAI is appended only when it was part of this report.
                result.GrossPointIndexManager.List.Add(fsiq);
                if (!isCsvOutput && model.OptionGAI == 1)
                {
                    // GAIで換算している場合は追記する。
                    result.GrossPointIndexManager.List.Add(gAI);
                }
                result.DiscrepancyComparisonManager = discrepancyComparisonManager;

                result.Status = true; //正常
                result.Message = string.Empty; //メッセージ
            }
            catch (Exception e)
            {
                // Any exception in the steps above ends here, leaving Status false and the
                // exception's message. None of the computed managers are attached to the result.
                result.Status = false; //異常
                result.Message = e.Message; //メッセージ
            }

            return result;
        }
    }
}
