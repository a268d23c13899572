/*
 * Reads and writes per-user report-settings rows through ExamDbContext. Every call opens its own
 * context and disposes it before returning, so no tracked entity outlives a method. Create inserts
 * a row with fixed starting values, Change overwrites every setting field of one row, and
 * GetUserData, Search and Count read rows. GetUserData and Change use Single, so they throw unless
 * exactly one row has the given user id. Search returns a match count that a caller can test
 * before making those calls.
 */
using System;
using System.Linq;
using Wais_Iv.Model.Entity;

namespace Wais_Iv.Model
{
    class MyCreateReportMapper
    {
        public static MyCreateReport GetUserData(string userId)
        {
            using (var context = new ExamDbContext())
            {
                // Single throws InvalidOperationException when no row, or more than one row,
                // matches. The returned object is detached once the context is disposed, so later
                // edits to it are not saved; Change is the path that persists settings.
                return context.MyCreateReport.Single(x => x.user_id == userId);
            } 

        }

        //IDに応じてMyCreateReportのレコード数を取得する関数
        public static int Search(string userId)
        {
            using (var context = new ExamDbContext())
            {
                // ToList loads every row and the filter then runs in memory. The user_id test is
                // therefore C# ordinal string equality, not database collation. The result is 0
                // when nothing matches.
                var MyReports = context.MyCreateReport.ToList();
                return MyReports.Where(user => user.user_id == userId).Count();
            }
        }

        public static int Count()
        {
            using (var context = new ExamDbContext())
            {
                // Loads all rows and returns the list size, which is 0 for an empty table.
                var allMyList = context.MyCreateReport.ToList();
                return allMyList.Count;
            }
        }

        //MyCreateReportへのインサート文
        public static void Create(string userId)
        {

            using (var context = new ExamDbContext()) {

                // Starting values: every check_ flag is 1 except check_gai, which is 0.
                // lower_d_compare1 to lower_d_compare4 start at 3, 6, 7 and 10, and the other
                // numeric settings start at 0.
                var myReport = new MyCreateReport
                {
                    //PRIMARY KEY STRING 被験者ID(仮)
                    user_id = userId,
                    s_confidence_interval = 0,
                    d_compare = 0,
                    d_confidence_interval = 0,
                    s_compare = 0,
                    significance_level = 0,
                    p_confidence_level = 0,
                    lower_d_compare1 = 3,
                    lower_d_compare2 = 6,
                    lower_d_compare3 = 7,
                    lower_d_compare4 = 10,
                    check_gai = 0,
                    check_synthesis_score_table = 1,
                    check_synthesis_score_graph = 1,
                    check_evaluation_score_table = 1,
                    check_evaluation_score_graph = 1,
                    check_discrepancy_comparison_table = 1,
                    check_strength_weakness_table = 1,
                    check_process_analysis = 1,
                    check_gross_point = 1,
                    check_observation = 1
                };
                context.MyCreateReport.Add(myReport);
                // SaveChanges issues the insert. If the database rejects the row, the exception
                // propagates out of Create and nothing is added.
                context.SaveChanges();
            }



        }

        /// <summary>
        /// 個人設定の変更を反映する
        /// </summary>
        /// <param name="userId">設定を変更するユーザのid</param>
        public static void Change(string userId, int s_confidence_interval, int d_compare, int d_confidence_interval, int s_compare,
            int significance_level, int p_confidence_level, int lower_d_compare1, int lower_d_compare2, int lower_d_compare3, int lower_d_compare4
            , int check_gai, int check_synthesis_score_table, int check_synthesis_score_graph,
            int check_evaluation_score_table, int check_evaluation_score_graph, int check_discrepancy_comparison_table,
            int check_strength_weakness_table, int check_process_analysis, int check_gross_point, int check_observation)
        {
            using (var context = new ExamDbContext())
            {
                // Loads the row as a tracked entity. It throws if no row exists, so Create must
                // already have run for this user.
                var set = context.MyCreateReport.Single(x => x.user_id == userId);

                // All twenty fields are overwritten, with no partial update. A caller must pass
                // the current values for any settings it does not mean to change.
                set.s_confidence_interval = s_confidence_interval;
                set.d_compare = d_compare;
                set.d_confidence_interval = d_confidence_interval;
                set.s_compare = s_compare;
                set.significance_level = significance_level;
                set.p_confidence_level = p_confidence_level;
                set.lower_d_compare1 = lower_d_compare1;
                set.lower_d_compare2 = lower_d_compare2;
                set.lower_d_compare3 = lower_d_compare3;
                set.lower_d_compare4 = lower_d_compare4;
                set.check_gai= check_gai;
                set.check_synthesis_score_table = check_synthesis_score_table;
                set.check_synthesis_score_graph = check_synthesis_score_graph;
                set.check_evaluation_score_table = check_evaluation_score_table;
                set.check_evaluation_score_graph = check_evaluation_score_graph;
                set.check_discrepancy_comparison_table = check_discrepancy_comparison_table;
                set.check_strength_weakness_table = check_strength_weakness_table;
                set.check_process_analysis = check_process_analysis;
                set.check_gross_point = check_gross_point;
                set.check_observation = check_observation;

                // Change tracking writes only the properties whose values differ from the loaded
                // ones. If nothing changed, no update is sent.
                context.SaveChanges();
            }
        }

    }
}
