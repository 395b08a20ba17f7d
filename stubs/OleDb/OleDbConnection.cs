// Stand-in for System.Data.OleDb (OleDbConnection, OleDbTransaction, OleDbConnectionStringBuilder):
// Jet/Access cannot run on Mono, so the work is handed to SQLite through Mono.Data.Sqlite.
// "Data Source=" of the Jet connection string names the database file; the other keys are ignored.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : DbConnection
    {
        private string _connectionString;
        internal SqliteConnection Inner;

        static OleDbConnection()
        {
            JetSql.RegisterFunctions();
        }

        public OleDbConnection() { }

        public OleDbConnection(string connectionString)
        {
            _connectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return _connectionString; }
            set { _connectionString = value; }
        }

        public override string DataSource
        {
            get
            {
                var builder = new DbConnectionStringBuilder { ConnectionString = _connectionString ?? "" };
                object file;
                return builder.TryGetValue("Data Source", out file) ? Convert.ToString(file) : "";
            }
        }

        public override string Database { get { return ""; } }
        /// <summary>
        /// This is a fixed value here, whereas the real class reports the version of the provider.
        /// </summary>
        public override string ServerVersion { get { return "04.00.0000"; } }

        public override ConnectionState State
        {
            get { return Inner == null ? ConnectionState.Closed : Inner.State; }
        }

        public override void Open()
        {
            if (State == ConnectionState.Open)
                throw new InvalidOperationException("The connection is already open.");
            string file = DataSource;
            // Jet does not create a missing database file.
            if (!File.Exists(file))
                throw new FileNotFoundException(string.Format("Could not find file '{0}'.", file), file);
            Inner = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file }.ToString());
            Inner.Open();
        }

        public override void Close()
        {
            if (Inner != null)
                Inner.Dispose();
            Inner = null;
        }

        public new OleDbTransaction BeginTransaction()
        {
            // On a closed connection, Inner is null and this throws NullReferenceException,
            // whereas the real class throws InvalidOperationException.
            return new OleDbTransaction(this, Inner.BeginTransaction());
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // The isolation level is ignored here, whereas the real class passes it on to the
            // provider.
            return BeginTransaction();
        }

        protected override DbCommand CreateDbCommand()
        {
            return new OleDbCommand(null, this);
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }
    }

    public class OleDbTransaction : DbTransaction
    {
        private readonly OleDbConnection _connection;
        internal readonly SqliteTransaction Inner;

        internal OleDbTransaction(OleDbConnection connection, SqliteTransaction inner)
        {
            _connection = connection;
            Inner = inner;
        }

        public new OleDbConnection Connection { get { return _connection; } }
        protected override DbConnection DbConnection { get { return _connection; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public class OleDbConnectionStringBuilder : DbConnectionStringBuilder
    {
        public string Provider
        {
            get { return Get("Provider") as string; }
            set { this["Provider"] = value; }
        }

        public string DataSource
        {
            get { return Get("Data Source") as string; }
            set { this["Data Source"] = value; }
        }

        public bool PersistSecurityInfo
        {
            get { return Convert.ToBoolean(Get("Persist Security Info") ?? false); }
            set { this["Persist Security Info"] = value; }
        }

        private object Get(string keyword)
        {
            object value;
            return TryGetValue(keyword, out value) ? value : null;
        }
    }
}
