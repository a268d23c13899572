// スタブ: SQLite.CodeFirst の SqliteCreateDatabaseIfNotExists<TContext> の小さな代替（パッケージが提供されていないため）。
// モデルビルダーが組み立てるモデルから、テーブル名・列・NULL 可否・主キーを取り、
// データベースに無いテーブルだけを CREATE TABLE する。既にあるテーブルには手を付けない。
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Linq;

namespace SQLite.CodeFirst
{
    /// <summary>
    /// モデルのテーブルがデータベースに無い場合だけ作成する初期化子
    /// </summary>
    public class SqliteCreateDatabaseIfNotExists<TContext> : IDatabaseInitializer<TContext> where TContext : DbContext, new()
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
            // 初期化の間 Entity Framework は構成ファイルの接続文字列で作った一時的な接続を渡すため、
            // コンテキストが実際に使う接続は新しいコンテキストから取る
            using (var owner = new TContext())
            {
                var connection = owner.Database.Connection;
                var storeModel = modelBuilder.Build(connection).StoreModel;
                connection.Open();
                foreach (var entitySet in storeModel.Container.EntitySets)
                {
                    // SQLite.CodeFirst skips initialization entirely when the database file
                    // already exists. This stub instead checks table by table, so tables added to
                    // the model are created in an existing file.
                    if (TableExists(connection, entitySet.Table))
                    {
                        continue;
                    }

                    var entityType = entitySet.ElementType;
                    var definitions = new List<string>();
                    foreach (var property in entityType.Properties)
                    {
                        definitions.Add(Quote(property.Name) + " " + property.TypeName + (property.Nullable ? "" : " NOT NULL"));
                    }
                    // Only columns, NOT NULL and the primary key are emitted. The library also
                    // creates foreign keys and indexes from the model.
                    definitions.Add("PRIMARY KEY (" + string.Join(", ", entityType.KeyProperties.Select(x => Quote(x.Name))) + ")");

                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = "CREATE TABLE " + Quote(entitySet.Table) + " (" + string.Join(", ", definitions) + ")";
                        command.ExecuteNonQuery();
                    }
                }
            }
        }

        /// <summary>
        /// テーブルがあるかどうか
        /// </summary>
        private static bool TableExists(DbConnection connection, string table)
        {
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = @name";
                var parameter = command.CreateParameter();
                parameter.ParameterName = "@name";
                parameter.Value = table;
                command.Parameters.Add(parameter);
                return Convert.ToInt64(command.ExecuteScalar()) > 0;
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
