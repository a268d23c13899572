/*
 * Command-line entry point that dispatches on the first argument. encrypt, selftest and adduser
 * run without signing in. Every other command must be listed in SignInCommands, carry at least an
 * ID and a password, and pass UserMapper.Search before its own argument count is checked.
 * Successful commands print to standard output and return 0, while refusals and any exception
 * print to standard error and return 1. report and delete locate one exam by ID, name, birth date
 * and exam date, and report and export run ConversionLogic before writing CSV.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Validation;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using CsvHelper;
using Wais_Iv.Model;
using Wais_Iv.Model.Conversion;
using Wais_Iv.Model.Entity;

namespace Wais_Iv
{
    /// <summary>
    /// 入力されたコマンドで各処理を実行する
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Printed for an unknown command, or for a known one given the wrong number of arguments.
        /// </summary>
        private const string Usage = "使い方: WaisIv.exe adduser ID PASSWORD | passwd ID PASSWORD NEWPASSWORD"
            + " | settings ID PASSWORD [NAME=VALUE ...] | import ID PASSWORD FILE | report ID PASSWORD NAME BIRTH EXAMDATE DIR"
            + " | export ID PASSWORD FILE | delete ID PASSWORD NAME BIRTH EXAMDATE | encrypt | selftest DIR";

        /// <summary>
        /// サインインが必要なコマンド
        /// </summary>
        private static readonly string[] SignInCommands = { "passwd", "settings", "import", "report", "export", "delete" };

        /// <summary>
        /// 下位検査の番号（1～15）に対応する検査名
        /// </summary>
        private static readonly string[] LowerInspectionNames =
        {
            GrossPoint.LowerInspectionItems.積木模様, GrossPoint.LowerInspectionItems.類似, GrossPoint.LowerInspectionItems.数唱,
            GrossPoint.LowerInspectionItems.行列推理, GrossPoint.LowerInspectionItems.単語, GrossPoint.LowerInspectionItems.算数,
            GrossPoint.LowerInspectionItems.記号探し, GrossPoint.LowerInspectionItems.パズル, GrossPoint.LowerInspectionItems.知識,
            GrossPoint.LowerInspectionItems.符号, GrossPoint.LowerInspectionItems.語音整列, GrossPoint.LowerInspectionItems.バランス,
            GrossPoint.LowerInspectionItems.理解, GrossPoint.LowerInspectionItems.絵の抹消, GrossPoint.LowerInspectionItems.絵の完成
        };

        /// <summary>
        /// アプリケーションのメインエントリーポイントです。
        /// </summary>
        /// <returns>成功は0、拒否またはエラーは1</returns>
        [STAThread]
        public static int Main(string[] args)
        {
            try
            {
                // With no arguments the command is empty, which matches no case and ends in the
                // usage text.
                var command = args.Length == 0 ? string.Empty : args[0];
                switch (command)
                {
                    case "encrypt":
                        ConversionLogic.EncryptFiles();
                        Console.WriteLine("変換テーブルを暗号化しました");
                        return 0;
                    // Because of the when guards, selftest or adduser with the wrong argument
                    // count falls through to the next check, which refuses it because neither is a
                    // sign-in command.
                    case "selftest" when args.Length == 2:
                        return SelfTest(args[1]);
                    case "adduser" when args.Length == 3:
                        return AddUser(args[1], args[2]);
                }

                // Checked before the database lookup, so args[1] and args[2] are sure to exist.
                if (!SignInCommands.Contains(command) || args.Length < 3)
                {
                    return Refuse(Usage);
                }
                // A result of 0 is treated as no matching ID and password.
                if (UserMapper.Search(args[1], args[2]) == 0)
                {
                    return Refuse("IDまたはパスワードが違います");
                }
                // A user who has signed in but gives the wrong argument count still gets the usage
                // text; for example, passwd with five arguments.
                switch (command)
                {
                    case "passwd" when args.Length == 4:
                        UserMapper.ChangePassword(args[1], args[3]);
                        Console.WriteLine("パスワードを変更しました");
                        return 0;
                    case "settings":
                        // Everything after the ID and password is treated as NAME=VALUE pairs.
                        // With none, the settings are only printed.
                        return Settings(args[1], args.Skip(3).ToArray());
                    case "import" when args.Length == 4:
                        return Import(args[1], args[3]);
                    case "report" when args.Length == 7:
                        // args[3] to args[5] form the exam key, and args[6] is the output
                        // directory.
                        return Report(Key(args), args[6]);
                    case "export" when args.Length == 4:
                        return Export(args[1], args[3]);
                    case "delete" when args.Length == 6:
                        return Delete(Key(args));
                    default:
                        return Refuse(Usage);
                }
            }
            catch (DbEntityValidationException e)
            {
                // Entity Framework validation failures are reported with each validation message
                // on its own line.
                return Refuse(string.Join(Environment.NewLine,
                    e.EntityValidationErrors.SelectMany(x => x.ValidationErrors).Select(x => x.ErrorMessage)));
            }
            catch (Exception e)
            {
                // Any other failure, such as a badly formed date in Key or an unreadable CSV, is
                // reported by its message with exit code 1.
                return Refuse(e.Message);
            }
        }

        /// <summary>
        /// 理由を表示して拒否する
        /// </summary>
        private static int Refuse(string message)
        {
            Console.Error.WriteLine(message);
            return 1;
        }

        /// <summary>
        /// ユーザーを登録し、個人設定がなければ初期値で作成する
        /// </summary>
        private static int AddUser(string userId, string password)
        {
            // A result above 0 means the ID is already taken. This check uses the ID only, while
            // sign-in also needs the password.
            if (UserMapper.SearchwithId(userId) > 0)
            {
                return Refuse("このIDは既に登録されています");
            }
            UserMapper.Create(userId, password);
            // Personal settings are created only when none exist for this ID, so any settings
            // already stored are kept.
            if (MyCreateReportMapper.Search(userId) == 0)
            {
                MyCreateReportMapper.Create(userId);
            }
            Console.WriteLine("ユーザーを登録しました");
            return 0;
        }

        /// <summary>
        /// 個人設定を表示する。NAME=VALUE が指定された項目は変更し、それ以外はそのまま残す
        /// </summary>
        private static int Settings(string userId, string[] pairs)
        {
            var settings = MyCreateReportMapper.GetUserData(userId);
            var properties = typeof(MyCreateReport).GetProperties();
            if (pairs.Length > 0)
            {
                foreach (var pair in pairs)
                {
                    var parts = pair.Split('=');
                    // Only int properties of MyCreateReport can be set, matched by exact
                    // case-sensitive name. For example, check_gai=1 is accepted, while Check_gai=1
                    // or the name of a non-int property is refused.
                    var property = properties.SingleOrDefault(x => x.Name == parts[0] && x.PropertyType == typeof(int));
                    int value;
                    // A pair with no '=' or more than one, or with a value that is not a number,
                    // is refused. Pairs applied earlier are then lost, because Change has not run
                    // yet.
                    if (parts.Length != 2 || property == null || !int.TryParse(parts[1], out value))
                    {
                        return Refuse($"設定項目 {pair} が正しくありません");
                    }
                    property.SetValue(settings, value);
                }
                // All twenty values are written back in one call, so settings not named in the
                // pairs keep the values just read.
                MyCreateReportMapper.Change(userId, settings.s_confidence_interval, settings.d_compare, settings.d_confidence_interval,
                    settings.s_compare, settings.significance_level, settings.p_confidence_level, settings.lower_d_compare1,
                    settings.lower_d_compare2, settings.lower_d_compare3, settings.lower_d_compare4, settings.check_gai,
                    settings.check_synthesis_score_table, settings.check_synthesis_score_graph, settings.check_evaluation_score_table,
                    settings.check_evaluation_score_graph, settings.check_discrepancy_comparison_table, settings.check_strength_weakness_table,
                    settings.check_process_analysis, settings.check_gross_point, settings.check_observation);
                // Read again so the printout shows what was actually stored.
                settings = MyCreateReportMapper.GetUserData(userId);
            }
            // Every public property is printed as NAME=VALUE, including ones this command cannot
            // change.
            foreach (var property in properties)
            {
                Console.WriteLine($"{property.Name}={property.GetValue(settings)}");
            }
            return 0;
        }

        /// <summary>
        /// CSVファイルの検査データを取り込む
        /// </summary>
        private static int Import(string userId, string file)
        {
            List<ExamMaster> records;
            // The CSV is read as Shift_JIS, the same encoding Export writes.
            using (var reader = new StreamReader(file, Encoding.GetEncoding("Shift_JIS")))
            using (var csv = new CsvReader(reader))
            {
                csv.Configuration.RegisterClassMap<CsvExamUserMappper>();
                // All rows are parsed into memory before any database write, so a parse error
                // stores nothing.
                records = csv.GetRecords<ExamMaster>().ToList();
            }
            ExamMapper.CreateOrUpdate(records, userId);
            Console.WriteLine($"{records.Count}件の検査データを取り込みました");
            return 0;
        }

        /// <summary>
        /// 引数の ID、氏名、生年月日、検査日から検査データのキーを作る
        /// </summary>
        private static ExamPrimaryKey Key(string[] args)
        {
            // The birth date must be eight digits in yyyyMMdd form, for example 19800312. args[5]
            // must parse as an int, or Main reports the exception.
            var birth = DateTime.ParseExact(args[4], "yyyyMMdd", CultureInfo.InvariantCulture);
            return ExamMapper.GetPrimarykey(args[1], args[3], birth.Year, birth.Month, birth.Day, int.Parse(args[5]));
        }

        /// <summary>
        /// 個人設定から集計表作成画面の条件を作る
        /// </summary>
        private static CreateReportViewModel ReportModel(MyCreateReport settings)
        {
            // s_compare picks the strength-and-weakness baseline: 0 turns on the ten-basic-test
            // average, 1 the VCI/PRI average, and any other value turns on neither.
            return new CreateReportViewModel
            {
                SS_ConfidenceInterval = settings.s_confidence_interval,
                DC_ComparisonStandard = settings.d_compare,
                DC_SignificanceLevel = settings.d_confidence_interval,
                SW_BasicInspectionAverageDifference = settings.s_compare == 0 ? 1 : 0,
                SW_VCIAveragePRIAverageDifference = settings.s_compare == 1 ? 1 : 0,
                SW_SignificanceLevel = settings.significance_level,
                PA_SignificanceLevel = settings.p_confidence_level,
                OptionGAI = settings.check_gai,
                OptionCombination1_1 = LowerInspectionName(settings.lower_d_compare1),
                OptionCombination1_2 = LowerInspectionName(settings.lower_d_compare2),
                OptionCombination2_1 = LowerInspectionName(settings.lower_d_compare3),
                OptionCombination2_2 = LowerInspectionName(settings.lower_d_compare4)
            };
        }

        /// <summary>
        /// 下位検査の番号を検査名にする。0はなし
        /// </summary>
        private static string LowerInspectionName(int number)
        {
            // Numbers 1 to 15 follow the order of LowerInspectionNames, so 1 gives 積木模様. A number
            // above 15 or below 0 throws, and Main reports it.
            return number == 0 ? string.Empty : LowerInspectionNames[number - 1];
        }

        /// <summary>
        /// 検査データを換算して集計表を書き出す
        /// </summary>
        private static int Report(ExamPrimaryKey key, string dir)
        {
            var exam = ExamMapper.Search(key);
            if (exam == null)
            {
                return Refuse("検査データがありません");
            }
            // The report conditions come from the user's stored settings, converted by
            // ReportModel.
            var model = ReportModel(MyCreateReportMapper.GetUserData(key.UserId));
            var result = new ConversionLogic().Execute(exam, model);
            if (!result.Status)
            {
                return Refuse(result.Message);
            }
            // Passes sequence number 1, which is why the next line looks for the _001.csv suffix.
            ConversionTest.CsvOutput(result, model, dir, 1);
            // Prints the most recently written _001.csv file in dir as the output. Last throws if
            // there is none, and Main reports that.
            Console.WriteLine(Directory.GetFiles(dir, "*_001.csv").OrderBy(File.GetLastWriteTimeUtc).Last());
            return 0;
        }

        /// <summary>
        /// ユーザーの検査データをすべて換算してCSVファイルに書き出す
        /// </summary>
        private static int Export(string userId, string file)
        {
            List<ExamMaster> exams;
            using (var context = new ExamDbContext())
            {
                // All of the user's exams are loaded and the context is disposed before any
                // conversion starts.
                exams = context.ExamMaster.Where(x => x.user_id == userId).ToList();
            }
            var rows = new List<CsvOutput>();
            foreach (var exam in exams)
            {
                // 換算は受検者ごとの生年月日と検査日で行うため、検査データごとに作る
                var result = new ConversionLogic().Execute(exam, null, true);
                if (!result.Status)
                {
                    // The first exam that fails stops the export, and no file is written.
                    return Refuse($"{exam.examinee_name}: {result.Message}");
                }
                rows.Add(new CsvOutput(exam, result));
            }
            // false means an existing file is overwritten.
            using (var writer = new StreamWriter(file, false, Encoding.GetEncoding("Shift_JIS")))
            using (var csv = new CsvWriter(writer))
            {
                csv.WriteRecords(rows);
            }
            Console.WriteLine($"{rows.Count}件の検査データを書き出しました");
            return 0;
        }

        /// <summary>
        /// 検査データを削除する
        /// </summary>
        private static int Delete(ExamPrimaryKey key)
        {
            // Checked first, so a missing exam is reported instead of being passed to Delete.
            if (ExamMapper.Search(key) == null)
            {
                return Refuse("検査データがありません");
            }
            ExamMapper.Delete(key);
            Console.WriteLine("検査データを削除しました");
            return 0;
        }

        /// <summary>
        /// テストパターン1～6を換算して集計表を書き出す
        /// </summary>
        private static int SelfTest(string dir)
        {
            // Patterns run in order and the first failure stops the rest. CSV files from earlier
            // patterns stay on disk.
            var patterns = new Func<ConversionResult>[]
            {
                ConversionTest.Test_Pattern1, ConversionTest.Test_Pattern2, ConversionTest.Test_Pattern3,
                ConversionTest.Test_Pattern4, ConversionTest.Test_Pattern5, ConversionTest.Test_Pattern6
            };
            // A fixed model with only the 90% confidence interval set. Every other option keeps
            // its default of 0 or null.
            var model = new CreateReportViewModel { SS_ConfidenceInterval = 0 };
            for (var i = 0; i < patterns.Length; i++)
            {
                var result = patterns[i]();
                if (!result.Status)
                {
                    return Refuse($"テストパターン{i + 1}: {result.Message}");
                }
                // i + 1 numbers each file, so pattern 3 is written with number 3.
                ConversionTest.CsvOutput(result, model, dir, i + 1);
            }
            Console.WriteLine("テストパターンの集計表を書き出しました");
            return 0;
        }
    }
}
