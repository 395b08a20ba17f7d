// Stand-in for System.Data.OleDb (OleDbCommand): Jet/Access cannot run on Mono, so the work is handed to
// SQLite through Mono.Data.Sqlite. The Jet SQL is translated by JetSql; parameters are bound by position,
// as OleDb does (names are ignored).
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbCommand : DbCommand
    {
        private readonly OleDbParameterCollection _parameters = new OleDbParameterCollection();

        public OleDbCommand() { }
        public OleDbCommand(string cmdText) { CommandText = cmdText; }
        public OleDbCommand(string cmdText, OleDbConnection connection) { CommandText = cmdText; Connection = connection; }

        public OleDbCommand(string cmdText, OleDbConnection connection, OleDbTransaction transaction)
            : this(cmdText, connection)
        {
            Transaction = transaction;
        }

        public override string CommandText { get; set; }
        /// <summary>
        /// CommandTimeout starts at 0 in this stub and is never used, whereas the real OleDbCommand
        /// starts it at 30 seconds.
        /// </summary>
        public override int CommandTimeout { get; set; }
        /// <summary>
        /// CommandType starts at 0 here, which is not a defined CommandType value, and it is
        /// ignored, so the text always runs as SQL; the real class starts at Text and also handles
        /// StoredProcedure and TableDirect.
        /// </summary>
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new OleDbConnection Connection { get; set; }
        public new OleDbTransaction Transaction { get; set; }
        public new OleDbParameterCollection Parameters { get { return _parameters; } }

        protected override DbConnection DbConnection
        {
            get { return Connection; }
            set { Connection = (OleDbConnection)value; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return Transaction; }
            set { Transaction = (OleDbTransaction)value; }
        }

        protected override DbParameterCollection DbParameterCollection { get { return _parameters; } }

        /// <summary>
        /// Cancel does nothing here, whereas the real class asks the provider to stop a running
        /// command.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new OleDbParameter(); }

        public new OleDbDataReader ExecuteReader()
        {
            SqliteCommand command = CreateInner(JetSql.Translate(CommandText), Parameters.Values);
            return new OleDbDataReader(command, command.ExecuteReader());
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            // The behavior argument is ignored here, so flags such as CloseConnection have no
            // effect, unlike in the real class.
            return ExecuteReader();
        }

        public override object ExecuteScalar()
        {
            using (OleDbDataReader reader = ExecuteReader())
                return reader.Read() ? reader.GetValue(0) : null;
        }

        public override int ExecuteNonQuery()
        {
            string sql = JetSql.Translate(CommandText);
            JetSql.JoinUpdate update = JetSql.SplitJoinUpdate(sql);
            if (update == null)
            {
                using (SqliteCommand command = CreateInner(sql, Parameters.Values))
                    return command.ExecuteNonQuery();
            }

            // Jet updates through a join row by row: read the joined rows, then update the target row of each.
            var rows = new List<object[]>();
            using (SqliteCommand select = CreateInner(update.Select, Parameters.Values))
            using (SqliteDataReader reader = select.ExecuteReader())
            {
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    rows.Add(row);
                }
            }
            foreach (object[] row in rows)
            {
                using (SqliteCommand command = CreateInner(update.Update, row))
                    command.ExecuteNonQuery();
            }
            return rows.Count;
        }

        private SqliteCommand CreateInner(string sql, IEnumerable<object> values)
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("ExecuteReader requires an open and available Connection.");
            var command = new SqliteCommand(sql, Connection.Inner);
            if (Transaction != null)
                command.Transaction = Transaction.Inner;
            int markers = JetSql.CountMarkers(sql);
            foreach (object value in values)
            {
                if (command.Parameters.Count == markers)
                    break;
                command.Parameters.Add(new SqliteParameter { Value = ToSqlite(value) });
            }
            return command;
        }

        private static object ToSqlite(object value)
        {
            if (value == null)
                return DBNull.Value;
            if (value is DateTime)
                return ((DateTime)value).ToString(JetSql.DateFormat, CultureInfo.InvariantCulture);
            if (value is bool)
                return (bool)value ? 1 : 0;
            return value;
        }
    }

    public class OleDbParameter : DbParameter
    {
        public OleDbParameter() { }

        public OleDbParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public OleDbParameter(string name, OleDbType dataType)
        {
            ParameterName = name;
            OleDbType = dataType;
        }

        public OleDbParameter(string name, OleDbType dataType, int size)
            : this(name, dataType)
        {
            Size = size;
        }

        /// <summary>
        /// OleDbType and DbType are independent in this stub, whereas setting either one on the
        /// real OleDbParameter also sets the other.
        /// </summary>
        public OleDbType OleDbType { get; set; }
        public override DbType DbType { get; set; }
        /// <summary>
        /// Direction starts at 0 here, which is not a defined ParameterDirection value, whereas the
        /// real class starts it at Input.
        /// </summary>
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { }
    }

    public class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<OleDbParameter> _items = new List<OleDbParameter>();

        internal IEnumerable<object> Values
        {
            get { foreach (OleDbParameter p in _items) yield return p.Value; }
        }

        public OleDbParameter Add(OleDbParameter value)
        {
            _items.Add(value);
            return value;
        }

        public OleDbParameter Add(string name, OleDbType dataType) { return Add(new OleDbParameter(name, dataType)); }
        public OleDbParameter Add(string name, OleDbType dataType, int size) { return Add(new OleDbParameter(name, dataType, size)); }
        public OleDbParameter AddWithValue(string name, object value) { return Add(new OleDbParameter(name, value)); }
        public new OleDbParameter this[int index] { get { return _items[index]; } }

        public override int Count { get { return _items.Count; } }
        public override object SyncRoot { get { return _items; } }
        public override int Add(object value) { _items.Add((OleDbParameter)value); return _items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { _items.Clear(); }
        public override bool Contains(object value) { return _items.Contains(value as OleDbParameter); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((Collections.ICollection)_items).CopyTo(array, index); }
        public override Collections.IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
        public override int IndexOf(object value) { return _items.IndexOf(value as OleDbParameter); }
        public override int IndexOf(string name) { return _items.FindIndex(p => p.ParameterName == name); }
        public override void Insert(int index, object value) { _items.Insert(index, (OleDbParameter)value); }
        public override void Remove(object value) { _items.Remove(value as OleDbParameter); }
        public override void RemoveAt(int index) { _items.RemoveAt(index); }
        public override void RemoveAt(string name) { _items.RemoveAt(IndexOf(name)); }
        protected override DbParameter GetParameter(int index) { return _items[index]; }
        protected override DbParameter GetParameter(string name) { return _items[IndexOf(name)]; }
        protected override void SetParameter(int index, DbParameter value) { _items[index] = (OleDbParameter)value; }
        protected override void SetParameter(string name, DbParameter value) { _items[IndexOf(name)] = (OleDbParameter)value; }
    }

    // The OLE DB types the product's code names (values as in System.Data.OleDb).
    public enum OleDbType
    {
        Integer = 3,
        Double = 5,
        Date = 7,
        Boolean = 11,
        VarChar = 200,
        VarWChar = 202,
    }
}
