// 替身（stand-in）：SQL Server Compact 只有 Windows 版本，这里以同名程序集 System.Data.SqlServerCe
// 提供本程序与 NHibernate 的 SqlServerCeDriver 用到的类，全部转交给 SQLite（Mono.Data.Sqlite）执行。
// 连接字符串 "Data Source=文件.sdf" 即一个 SQLite 数据库文件。
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// 本地数据库连接，转交给 SqliteConnection
    /// </summary>
    public class SqlCeConnection : DbConnection
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();

        public SqlCeConnection() { }

        public SqlCeConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString { get { return Inner.ConnectionString; } set { Inner.ConnectionString = value; } }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        /// <summary>
        /// Opens the SQLite file named by Data Source, so all SQL sent through these classes runs
        /// with SQLite's dialect and type rules rather than SQL Server Compact's.
        /// </summary>
        public override void Open() { Inner.Open(); }
        public override void Close() { Inner.Close(); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return Inner.BeginTransaction(isolationLevel); }
        public new SqlCeCommand CreateCommand() { return new SqlCeCommand { Connection = this }; }
        protected override DbCommand CreateDbCommand() { return CreateCommand(); }
        protected override void Dispose(bool disposing) { if (disposing) Inner.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>
    /// 本地数据库命令，转交给 SqliteCommand
    /// </summary>
    public class SqlCeCommand : DbCommand
    {
        private readonly SqliteCommand inner = new SqliteCommand();
        private SqlCeConnection connection;

        public override string CommandText { get { return inner.CommandText; } set { inner.CommandText = value; } }
        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
        protected override DbTransaction DbTransaction { get { return inner.Transaction; } set { inner.Transaction = (SqliteTransaction)value; } }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (SqlCeConnection)value; inner.Connection = connection == null ? null : connection.Inner; }
        }

        public override void Cancel() { inner.Cancel(); }
        public override void Prepare() { inner.Prepare(); }
        public override int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }
        public override object ExecuteScalar() { return inner.ExecuteScalar(); }
        /// <summary>
        /// Parameters created here are SqliteParameter objects, whereas the real SqlCeCommand
        /// creates SqlCeParameter.
        /// </summary>
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return inner.ExecuteReader(behavior); }
        protected override void Dispose(bool disposing) { if (disposing) inner.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>
    /// 本地数据库数据适配器
    /// </summary>
    public class SqlCeDataAdapter : DbDataAdapter
    {
        public SqlCeDataAdapter() { }

        public SqlCeDataAdapter(SqlCeCommand selectCommand) { SelectCommand = selectCommand; }
    }
}
