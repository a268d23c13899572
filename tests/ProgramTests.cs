using System;
using System.IO;
using System.Linq;
using System.Text;
using Wais_Iv;
using Wais_Iv.Model;
using Xunit;

namespace WaisIv.Tests
{
    /// <summary>
    /// 入力されたコマンドごとの処理
    /// </summary>
    public class ProgramTests
    {
        private static (int Code, string Output) Run(params string[] args)
        {
            var output = new StringWriter();
            var standardOutput = Console.Out;
            var standardError = Console.Error;
            Console.SetOut(output);
            Console.SetError(output);
            try
            {
                return (Program.Main(args), output.ToString());
            }
            finally
            {
                Console.SetOut(standardOutput);
                Console.SetError(standardError);
            }
        }

        private static string Folder(string name)
        {
            var path = Path.Combine(TemporaryApplicationData.Folder, name);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// ユーザーを登録し、見出し行と2件の検査データのCSVファイルを取り込む
        /// </summary>
        private static void AddUserWithTwoExams(string userId)
        {
            Assert.Equal(0, Run("adduser", userId, "pw").Code);
            const string scores = "61,1,24,1,32,1,19,1,44,1,20,1,50,1,20,1,22,1,108,1,24,0,21,0,15,0,50,0,16,0,44,13,8,11,3,5,6,4";
            var lines = new[]
            {
                string.Join(",", Enumerable.Range(0, 64).Select(i => "列" + i)),
                "検査花子,1992,2,1,20180904,ケンサハナコ,1,0,A001,相談室,60分,就学相談,1,,検査太郎,ケンサタロウ,公認心理師," + scores + ",,,,,,,,,20180904",
                "検査一郎,1970,5,20,20180904,ケンサイチロウ,0,0,A002,相談室,60分,就学相談,1,,検査太郎,ケンサタロウ,公認心理師," + scores + ",,,,,,,,,20180904"
            };
            var file = Path.Combine(Folder(userId), "exams.csv");
            File.WriteAllLines(file, lines, Encoding.GetEncoding("Shift_JIS"));

            var result = Run("import", userId, "pw", file);
            Assert.Equal(0, result.Code);
            Assert.Contains("2件", result.Output);
        }

        [Fact]
        public void AddUserRegistersAnAccountWithDefaultSettingsAndRefusesATakenId()
        {
            Assert.Equal(0, Run("adduser", "command1", "pw").Code);
            Assert.Equal(1, MyCreateReportMapper.Search("command1"));

            Assert.Equal(1, Run("adduser", "command1", "other").Code);
            Assert.Equal(0, UserMapper.Search("command1", "other"));
        }

        [Fact]
        public void AWrongPasswordIsRefused()
        {
            Run("adduser", "command2", "pw");
            var result = Run("settings", "command2", "wrong");
            Assert.Equal(1, result.Code);
            Assert.Contains("IDまたはパスワードが違います", result.Output);
        }

        [Fact]
        public void PasswdChangesThePassword()
        {
            Run("adduser", "command3", "pw");
            Assert.Equal(0, Run("passwd", "command3", "pw", "new").Code);
            Assert.Equal(1, UserMapper.Search("command3", "new"));
        }

        [Fact]
        public void SettingsChangesTheGivenValuesKeepsTheRestAndRefusesOutOfRange()
        {
            Run("adduser", "command4", "pw");
            var result = Run("settings", "command4", "pw", "check_gai=1", "lower_d_compare1=5");
            Assert.Equal(0, result.Code);
            Assert.Contains("check_gai=1", result.Output);
            Assert.Contains("lower_d_compare1=5", result.Output);
            Assert.Contains("lower_d_compare2=6", result.Output);

            Assert.Equal(1, Run("settings", "command4", "pw", "d_compare=2").Code);
            var kept = MyCreateReportMapper.GetUserData("command4");
            Assert.Equal(0, kept.d_compare);
            Assert.Equal(1, kept.check_gai);
        }

        [Fact]
        public void ImportStoresEveryRecordOfTheFile()
        {
            AddUserWithTwoExams("command5");
            var exam = ExamMapper.Search(ExamMapper.GetPrimarykey("command5", "検査一郎", 1970, 5, 20, 20180904));
            Assert.Equal("検査太郎", exam.inspector_name);
            Assert.Equal(108, exam.s_sign);
            Assert.Equal(0, exam.examinee_gender);
            Assert.NotNull(ExamMapper.Search(ExamMapper.GetPrimarykey("command5", "検査花子", 1992, 2, 1, 20180904)));
        }

        [Fact]
        public void ReportWritesTheReportOfAStoredRecordAndRefusesAMissingOne()
        {
            AddUserWithTwoExams("command6");
            var dir = Folder("command6-report");
            var result = Run("report", "command6", "pw", "検査花子", "19920201", "20180904", dir);
            Assert.Equal(0, result.Code);
            Assert.True(File.Exists(result.Output.Trim()));

            var missing = Run("report", "command6", "pw", "検査花子", "19920201", "20180905", dir);
            Assert.Equal(1, missing.Code);
            Assert.Contains("検査データがありません", missing.Output);
        }

        [Fact]
        public void ExportWritesAHeaderAndARowPerRecord()
        {
            AddUserWithTwoExams("command7");
            var file = Path.Combine(Folder("command7"), "export.csv");
            Assert.Equal(0, Run("export", "command7", "pw", file).Code);

            var lines = File.ReadAllLines(file, Encoding.GetEncoding("Shift_JIS"));
            Assert.Equal(3, lines.Length);
            Assert.StartsWith("examinee_name,", lines[0]);
            Assert.Contains(lines, x => x.StartsWith("検査一郎,ケンサイチロウ,男性,右,1970/05/20,"));
        }

        [Fact]
        public void DeleteRemovesTheRecordAndRefusesAMissingOne()
        {
            AddUserWithTwoExams("command8");
            Assert.Equal(0, Run("delete", "command8", "pw", "検査一郎", "19700520", "20180904").Code);
            Assert.Null(ExamMapper.Search(ExamMapper.GetPrimarykey("command8", "検査一郎", 1970, 5, 20, 20180904)));
            Assert.Equal(1, Run("delete", "command8", "pw", "検査一郎", "19700520", "20180904").Code);
        }

        [Fact]
        public void EncryptTurnsTheCsvFilesOfTheTablesIntoEncFilesAndLeavesTheEncFiles()
        {
            var table = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConversionTable"), "*.enc", SearchOption.AllDirectories)
                .OrderBy(x => x, StringComparer.Ordinal).First();
            var source = Encrypt.FileDecrypt(table, Folder("encrypt"));
            var text = File.ReadAllText(source);
            var csv = Path.ChangeExtension(table, ".csv");
            File.Copy(source, csv);
            try
            {
                Assert.Equal(0, Run("encrypt").Code);
            }
            finally
            {
                File.Delete(csv);
            }
            Assert.Equal(text, File.ReadAllText(Encrypt.FileDecrypt(table, Folder("encrypt"))));
            var result = ConversionTest.Test_Pattern1();
            Assert.True(result.Status, result.Message);
        }

        [Fact]
        public void SelfTestWritesTheReportsOfTheSixPatterns()
        {
            var dir = Folder("selftest");
            Assert.Equal(0, Run("selftest", dir).Code);
            Assert.Equal(6, Directory.GetFiles(dir).Length);
        }
    }
}
