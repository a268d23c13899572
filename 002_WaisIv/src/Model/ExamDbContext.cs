/*
 * Entity Framework context over a SQLite database kept in the user's application data folder,
 * exposing three tables. The constructor replaces the configured connection string with the copied
 * file's path and a password. When the model is built, it creates the folder if needed and copies
 * the bundled database there if it is missing. It then grants Users full control of the copy, sets
 * the password on it, and registers a SQLite.CodeFirst initializer that creates the database only
 * if it does not exist.
 */
using System.Data.Entity;
using Wais_Iv.Model.Entity;
using System.Data.SQLite;
using Wais_Iv.Common;
using System.IO;
using System.Security.AccessControl;
using SQLite.CodeFirst;

namespace Wais_Iv.Model
{
    /// <summary>
    /// コンテキストは SQLiteデータベースファイルからデータを表す接続クラスです。
    /// </summary>
    public class ExamDbContext : DbContext
    {
        /// <summary>
        /// The connection always targets the copy at Const.DbDestFilePath, never the source file.
        /// </summary>
        public ExamDbContext()
            : base("name=ExamDbContext") //ベースを呼び出（app.configから読み取ります）
        {
            //SQLiteデータベース接続パスワードをセット
            Database.Connection.ConnectionString = "data source=" + Const.DbDestFilePath + ";password=" + "<DB_PASSWORD>";
        }

        /// <summary>
        /// 従事者テーブル
        /// </summary>
        public DbSet<User> Users { get; set; }

        /// <summary>
        /// 試験詳細テーブル
        /// </summary>
        public DbSet<ExamMaster> ExamMaster { get; set; }

        /// <summary>
        /// 作成集計表帳票テーブル
        /// </summary>
        public DbSet<MyCreateReport> MyCreateReport { get; set; }

        /// <summary>
        /// データベースを初期化する
        /// </summary>
        /// <param name="modelBuilder"></param>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // 「%appdata%\Roaming\wais_iv」が存在しない場合は作成
            if (!Directory.Exists(Const.ApplicationDataDir))
                Directory.CreateDirectory(Const.ApplicationDataDir);

            // データファイルがない場合は作成
            if (!File.Exists(System.IO.Path.Combine(Const.ApplicationDataDir, "Wais_Iv.sqlite3")))
            {
                // ソースのデータファイルをAppDataにコピーする
                File.Copy(Const.DbSourceFilePath, Const.DbDestFilePath);

                // ファイルにフルコントロールの権限付加
                Utils.AddDirectorySecurity(Const.DbDestFilePath, "Users",
                    FileSystemRights.FullControl, AccessControlType.Allow);

                // パスワードを設定する
                using (SQLiteConnection sqlConn = new SQLiteConnection())
                {
                    // This opens the freshly copied file without a password.
                    sqlConn.ConnectionString = "data source=" + Const.DbDestFilePath;
                    sqlConn.Open();
                    // This must stay identical to the password in the constructor's connection
                    // string, or the context cannot open the file.
                    sqlConn.ChangePassword("<DB_PASSWORD>");
                }
            }

            // データベースの初期化処理を設定する
            Database.SetInitializer(new SqliteCreateDatabaseIfNotExists<ExamDbContext>(modelBuilder));
        }
    }
}
