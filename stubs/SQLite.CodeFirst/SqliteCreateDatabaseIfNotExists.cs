// スタブ: SQLite.CodeFirst の SqliteCreateDatabaseIfNotExists<TContext> の小さな代替（パッケージが提供されていないため）。
// モデルビルダーが組み立てるモデルから、テーブル名・列・NULL 可否・主キーを取り、
// データベースに無いテーブルだけを CREATE TABLE する。既にあるテーブルには手を付けない。
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace SQLite.CodeFirst
{
    /// <summary>
    /// モデルのテーブルがデータベースに無い場合だけ作成する初期化子
    /// </summary>
    public class SqliteCreateDatabaseIfNotExists<TContext> : IDatabaseInitializer<TContext> where TContext : DbContext
    {
        private readonly DbModelBuilder modelBuilder;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="modelBuilder">コンテキストの OnModelCreating に渡されたモデルビルダー</param>
        public SqliteCreateDatabaseIfNotExists(DbModelBuilder modelBuilder)
        {
            this.modelBuilder = modelBuilder;
        }

        /// <summary>
        /// 足りないテーブルを作成する
        /// </summary>
        public void InitializeDatabase(TContext context)
        {
            var storeModel = modelBuilder.Build(context.Database.Connection).StoreModel;
            foreach (var entitySet in storeModel.Container.EntitySets)
            {
                var exists = context.Database.SqlQuery<long>(
                    "SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = @p0", entitySet.Table).Single();
                if (exists > 0)
                {
                    continue;
                }

                var entityType = entitySet.ElementType;
                var definitions = new List<string>();
                foreach (var property in entityType.Properties)
                {
                    definitions.Add(Quote(property.Name) + " " + property.TypeName + (property.Nullable ? "" : " NOT NULL"));
                }
                definitions.Add("PRIMARY KEY (" + string.Join(", ", entityType.KeyProperties.Select(x => Quote(x.Name))) + ")");

                context.Database.ExecuteSqlCommand("CREATE TABLE " + Quote(entitySet.Table) + " (" + string.Join(", ", definitions) + ")");
            }
        }

        /// <summary>
        /// 識別子を二重引用符で囲む（USER などの予約語にも使えるように）
        /// </summary>
        private static string Quote(string identifier)
        {
            return "\"" + identifier.Replace("\"", "\"\"") + "\"";
        }
    }
}
