// Stand-in for SQL Server: an ADO.NET provider that runs the T-SQL it is given on SQLite
// (Mono.Data.Sqlite), after the few rewrites that the T-SQL of LINQ to SQL and of
// Install/sql.txt needs. Registered in web.config under system.data/DbProviderFactories.
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace evreTra.Stubs
{
    public sealed class SqlServerStandInFactory : DbProviderFactory
    {
        public static readonly SqlServerStandInFactory Instance = new SqlServerStandInFactory();

        public override DbConnection CreateConnection() { return new SqlServerStandInConnection(); }
        public override DbCommand CreateCommand() { return new SqlServerStandInCommand(); }
        /// <summary>
        /// SqlClientFactory hands out SqlParameter objects, but this stub gives SQLite's own
        /// parameter type.
        /// </summary>
        public override DbParameter CreateParameter() { return new SqliteParameter(); }
    }

    public sealed class SqlServerStandInConnection : DbConnection
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();

        public override string ConnectionString { get { return Inner.ConnectionString; } set { Inner.ConnectionString = value; } }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        // LINQ to SQL picks its T-SQL dialect from the server version: SQL Server 2008.
        public override string ServerVersion { get { return "10.00.1600"; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Open() { Inner.Open(); }
        public override void Close() { Inner.Close(); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new SqlServerStandInTransaction(this, Inner.BeginTransaction());
        }

        protected override DbCommand CreateDbCommand() { return new SqlServerStandInCommand { Connection = this }; }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlServerStandInTransaction : DbTransaction
    {
        private readonly SqlServerStandInConnection connection;
        internal readonly SqliteTransaction Inner;

        internal SqlServerStandInTransaction(SqlServerStandInConnection connection, SqliteTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }
    }

    public sealed class SqlServerStandInCommand : DbCommand
    {
        private readonly SqliteCommand inner = new SqliteCommand();
        private SqlServerStandInConnection connection;
        private SqlServerStandInTransaction transaction;

        public override string CommandText { get; set; }
        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (SqlServerStandInConnection)value; inner.Connection = connection == null ? null : connection.Inner; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set { transaction = (SqlServerStandInTransaction)value; inner.Transaction = transaction == null ? null : transaction.Inner; }
        }

        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }
        public override void Cancel() { inner.Cancel(); }
        /// <summary>
        /// This does nothing in the stub, whereas SqlCommand.Prepare prepares the statement on the
        /// server.
        /// </summary>
        public override void Prepare() { }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            inner.CommandText = ToSqlite(CommandText);
            return inner.ExecuteReader(behavior);
        }

        public override int ExecuteNonQuery()
        {
            inner.CommandText = ToSqlite(CommandText);
            return inner.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            inner.CommandText = ToSqlite(CommandText);
            return inner.ExecuteScalar();
        }

        /// <summary>The T-SQL to SQLite rewrites, and no more.</summary>
        public static string ToSqlite(string sql)
        {
            sql = Regex.Replace(sql, @"\[dbo\]\.", "", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)", "INTEGER", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"SELECT\s+CONVERT\s*\(\s*Int\s*,\s*SCOPE_IDENTITY\(\)\s*\)", ";SELECT last_insert_rowid()", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bNEWID\(\)", "random()", RegexOptions.IgnoreCase);
            // Only a TOP at the very start of the text is moved to a trailing LIMIT. For example,
            // "SELECT TOP (1) [t0].[ID] FROM T" becomes "SELECT [t0].[ID] FROM T LIMIT 1". A TOP
            // in a nested SELECT, which SQL Server accepts, passes through unchanged.
            var top = Regex.Match(sql, @"^\s*SELECT\s+TOP\s*\(([^)]+)\)", RegexOptions.IgnoreCase);
            if (top.Success)
                sql = "SELECT" + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
            return sql;
        }
    }
}
