using System;
using System.IO;
using System.Linq;
using System.Text;
using Wais_Iv;
using Wais_Iv.Model.Conversion;
using Wais_Iv.Model.Entity;
using Xunit;

namespace WaisIv.Tests
{
    /// <summary>
    /// 暗号化された変換テーブルによる換算と集計表
    /// </summary>
    public class ConversionTests
    {
        private static GrossPointIndex Index(ConversionResult result, string name)
            => result.GrossPointIndexManager.GetGrossPointIndex(name);

        private static void AssertScored(ConversionResult result, params string[] indexes)
        {
            Assert.True(result.Status, result.Message);
            Assert.All(result.GrossPointManager.List.Where(x => x.IsChecked), x => Assert.InRange(x.EvaluationPoint, 1, 19));
            Assert.All(indexes, name => Assert.True(Index(result, name).SynthesisScore?.Value > -1, name));
        }

        /// <summary>
        /// 基本検査10種の受検者（テストパターン1と同じ粗点）
        /// </summary>
        internal static ExamMaster Exam(int birthYear) => new ExamMaster
        {
            user_id = "conversion", examinee_name = "検査花子", examinee_birthyear = birthYear, examinee_birthmonth = 2,
            examinee_birthday = 1, examdate = 20180904, inspector_name = "検査太郎", last_modified_date = 20180904,
            s_blockdesign = 61, s_blockdesign_check = 1, s_similarities = 24, s_similarities_check = 1,
            s_counting = 32, s_counting_check = 1, s_array = 19, s_array_check = 1, s_ward = 44, s_ward_check = 1,
            s_math = 20, s_math_check = 1, s_symbolsearch = 50, s_symbolsearch_check = 1, s_puzzles = 20, s_puzzles_check = 1,
            s_knowledge = 22, s_knowledge_check = 1, s_sign = 108, s_sign_check = 1,
            p_blockdesign = 44, p_counting_order = 13, p_counting_reverse = 8, p_counting_align = 11,
            p_counting_order_max = 3, p_counting_reverse_max = 5, p_counting_align_max = 6, p_sow_max = 4
        };

        [Fact]
        public void TenCoreSubtestsGiveEveryCompositeAndFsiqIsTheirSum()
        {
            var result = ConversionTest.Test_Pattern1();
            AssertScored(result, "VCI", "PRI", "WMI", "PSI", "FSIQ");
            Assert.Null(Index(result, "GAI"));
            Assert.Equal(new[] { "VCI", "PRI", "WMI", "PSI" }.Sum(x => Index(result, x).EvaluationPointSum),
                Index(result, "FSIQ").EvaluationPointSum);
        }

        [Fact]
        public void TheGaiOptionAddsGaiAndItsComparisonWithFsiq()
        {
            var result = ConversionTest.Test_Pattern2();
            AssertScored(result, "VCI", "PRI", "FSIQ", "GAI");
            Assert.Equal(Index(result, "VCI").EvaluationPointSum + Index(result, "PRI").EvaluationPointSum,
                Index(result, "GAI").EvaluationPointSum);
            Assert.Contains(result.DiscrepancyComparisonManager.List, x => x.Name == "FSIQ-GAI" && x.Score1 > -1 && x.Score2 > -1);
        }

        [Fact]
        public void ASupplementalSubtestStandsInForAnUncheckedCoreOne()
        {
            var result = ConversionTest.Test_Pattern3();
            AssertScored(result, "VCI", "FSIQ", "GAI");
            Assert.True(Index(result, "VCI").IsSubstitute);
            Assert.Equal("理解", result.GrossPointManager.GetGrossPointByInspectionName("類似").AlternateInspectionName);
        }

        [Fact]
        public void TwoVciSubtestsAreProratedAndStrengthsCannotBeJudged()
        {
            var result = ConversionTest.Test_Pattern4();
            AssertScored(result, "VCI", "FSIQ");
            var vci = Index(result, "VCI");
            Assert.True(vci.IsProportionalCalculation);
            Assert.Equal((int)Math.Ceiling(vci.CalcEvaluationPointSum() * 1.5), vci.EvaluationPointSum);
            Assert.True(result.GrossPointManager.IsStrengthWeaknessIncalculable);
        }

        [Fact]
        public void ACheckedZeroRawScoreIsCountedForItsIndex()
        {
            var result = ConversionTest.Test_Pattern5();
            AssertScored(result, "VCI", "FSIQ");
            Assert.Equal(1, Index(result, "VCI").ZeroGrossPointCount);
            Assert.True(Index(result, "VCI").HasZeroGrossPoint);
        }

        [Fact]
        public void ASingleWmiSubtestGivesNoWmiCompositeButAProratedFsiq()
        {
            var result = ConversionTest.Test_Pattern6();
            AssertScored(result, "VCI", "PRI", "PSI", "FSIQ");
            Assert.True(Index(result, "WMI").IsSynthesisScoreProportionalCalculation);
            Assert.Null(Index(result, "WMI").SynthesisScore);
            Assert.True(Index(result, "FSIQ").EvaluationPointSum10TestingSuitability > -1);
        }

        [Fact]
        public void ComparingByFsiqBandWithoutAnFsiqUsesTheWholeSampleTable()
        {
            var exam = Exam(1992);
            exam.s_symbolsearch_check = 0;
            exam.s_sign_check = 0;
            var result = new ConversionLogic().Execute(exam, new CreateReportViewModel { DC_ComparisonStandard = 1 }, false);
            Assert.True(result.Status, result.Message);
            Assert.Null(Index(result, "FSIQ").SynthesisScore);
            Assert.Contains(result.DiscrepancyComparisonManager.List, x => x.Name == "VCI-PRI" && x.StandardPopRate > -1);
        }

        [Fact]
        public void TheReportFileHoldsEveryTableFilled()
        {
            var dir = Path.Combine(TemporaryApplicationData.Folder, "report");
            Directory.CreateDirectory(dir);
            ConversionTest.CsvOutput(ConversionTest.Test_Pattern5(), new CreateReportViewModel(), dir, 5);

            var lines = File.ReadAllLines(Directory.GetFiles(dir).Single(), Encoding.GetEncoding("Shift_JIS"));
            var headers = lines.Select((line, i) => new { line, i }).Where(x => x.line.StartsWith("表：")).ToList();
            Assert.Equal(8, headers.Count);
            foreach (var header in headers)
            {
                var rows = lines.Skip(header.i + 1).TakeWhile(x => x.Length > 0).ToList();
                Assert.NotEmpty(rows);
                Assert.All(rows, row => Assert.NotEqual(',', row[0]));
            }
            var composites = lines.Skip(headers[0].i + 1).TakeWhile(x => x.Length > 0).ToList();
            Assert.StartsWith("* VCI,", composites[0]);
            Assert.All(composites, row => Assert.DoesNotContain(",,", row));
        }

        [Fact]
        public void CsvModeScoresTheColumnsOfTheExport()
        {
            var exam = Exam(1992);
            var result = new ConversionLogic().Execute(exam, null, true);
            Assert.True(result.Status, result.Message);

            var csv = new CsvOutput(exam, result);
            Assert.Equal("26歳7月", csv.Age);
            Assert.NotNull(csv.e_blockdesign);
            Assert.NotNull(csv.e_counting_align);
            Assert.NotNull(csv.fsiq);
            Assert.Null(csv.e_sow);
        }

        [Fact]
        public void AnAgeOutsideEveryAgeGroupIsRefused()
        {
            var result = new ConversionLogic().Execute(Exam(2008), new CreateReportViewModel(), false);
            Assert.False(result.Status);
            Assert.NotEmpty(result.Message);
        }
    }
}
