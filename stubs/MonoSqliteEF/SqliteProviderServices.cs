// Stand-in: a small Entity Framework 6 provider for SQLite through Mono's own Mono.Data.Sqlite,
// since no EF6 SQLite provider that runs on this machine is served. It hands the provider
// manifest and the SQL generation on to EF's SQL Server provider and turns that T-SQL into
// SQLite. Registered under the invariant name Mono.Data.Sqlite in the config files.
using Mono.Data.Sqlite;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.SqlServer;
using System.Text.RegularExpressions;

namespace MonoSqliteEF
{
    public class SqliteProviderServices : DbProviderServices
    {
        public static readonly SqliteProviderServices Instance = new SqliteProviderServices();

        private const string ManifestToken = "2008";

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return ManifestToken;
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return SqlProviderServices.Instance.GetProviderManifest(ManifestToken);
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            DbCommand sqlCommand = SqlProviderServices.Instance.CreateCommandDefinition(providerManifest, commandTree).CreateCommand();

            SqliteCommand command = new SqliteCommand(ToSqlite(sqlCommand.CommandText));
            foreach (DbParameter sqlParameter in sqlCommand.Parameters)
            {
                SqliteParameter parameter = new SqliteParameter(sqlParameter.ParameterName, sqlParameter.DbType == DbType.DateTime2 ? DbType.DateTime : sqlParameter.DbType);
                parameter.Value = sqlParameter.Value;
                command.Parameters.Add(parameter);
            }

            return CreateCommandDefinition(command);
        }

        /// <summary>
        /// Turns the T-SQL that EF's SQL Server provider writes into SQLite.
        /// </summary>
        public static string ToSqlite(string sql)
        {
            sql = sql.Replace('[', '"').Replace(']', '"')
                .Replace("@@ROWCOUNT", "changes()")
                .Replace("scope_identity()", "last_insert_rowid()");

            if (sql.StartsWith("INSERT "))
            {
                sql = "INSERT INTO " + sql.Substring("INSERT ".Length);
                sql = Regex.Replace(sql, @"\s+SELECT ", ";\nSELECT ");
            }

            // Each SELECT TOP (n) loses TOP (n) and gets LIMIT n at the end of its own subquery.
            Match top;
            while ((top = Regex.Match(sql, @"SELECT TOP \((\d+)\) ")).Success)
            {
                int depth = 0;
                int end = sql.Length;
                for (int i = top.Index + top.Length; i < sql.Length; i++)
                {
                    if (sql[i] == '(') depth++;
                    if (sql[i] == ')' && depth-- == 0)
                    {
                        end = i;
                        break;
                    }
                }

                sql = sql.Substring(0, end) + " LIMIT " + top.Groups[1].Value + sql.Substring(end);
                sql = sql.Remove(top.Index + "SELECT ".Length, top.Length - "SELECT ".Length);
            }

            return sql;
        }
    }
}
