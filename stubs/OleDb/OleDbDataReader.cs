// Stand-in for System.Data.OleDb (OleDbDataReader, OleDbDataAdapter): Jet/Access cannot run on Mono, so the
// work is handed to SQLite through Mono.Data.Sqlite. Values come back as Jet gives them: integers as Int32
// (Jet has no 64-bit integers), DATETIME/DATE columns (and date text of computed columns such as
// min([Timestamp])) as DateTime, BIT/YESNO columns as Boolean, CURRENCY/DECIMAL columns as Decimal.
using System.Collections;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbDataReader : DbDataReader
    {
        private static readonly Regex StoredDate = new Regex(@"^\d{4}-\d\d-\d\d \d\d:\d\d:\d\d$");
        private readonly SqliteCommand _command;
        private readonly SqliteDataReader _reader;

        internal OleDbDataReader(SqliteCommand command, SqliteDataReader reader)
        {
            _command = command;
            _reader = reader;
        }

        public override object GetValue(int ordinal)
        {
            if (_reader.IsDBNull(ordinal))
                return DBNull.Value;
            object value = _reader.GetValue(ordinal);
            if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
                return (int)(long)value;
            string text = value as string;
            if (text != null && _reader.GetDataTypeName(ordinal) == "" && StoredDate.IsMatch(text))
                return DateTime.ParseExact(text, JetSql.DateFormat, CultureInfo.InvariantCulture);
            return value;
        }

        public override Type GetFieldType(int ordinal)
        {
            Type type = _reader.GetFieldType(ordinal);
            return type == typeof(long) ? typeof(int) : type;
        }

        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override int FieldCount { get { return _reader.FieldCount; } }
        public override bool HasRows { get { return _reader.HasRows; } }
        public override bool IsClosed { get { return _reader.IsClosed; } }
        public override int RecordsAffected { get { return _reader.RecordsAffected; } }
        public override int Depth { get { return 0; } }
        public override bool Read() { return _reader.Read(); }
        public override bool NextResult() { return _reader.NextResult(); }
        public override string GetName(int ordinal) { return _reader.GetName(ordinal); }
        public override int GetOrdinal(string name) { return _reader.GetOrdinal(name); }
        public override string GetDataTypeName(int ordinal) { return _reader.GetDataTypeName(ordinal); }
        public override bool IsDBNull(int ordinal) { return _reader.IsDBNull(ordinal); }
        /// <summary>
        /// The typed getters convert whatever GetValue returns, so GetInt32 on a column holding the
        /// text "5" gives 5, whereas System.Data.OleDb throws InvalidCastException when the column
        /// is not of that type.
        /// </summary>
        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
        public override char GetChar(int ordinal) { return Convert.ToChar(GetValue(ordinal)); }
        public override DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(GetValue(ordinal)); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
        public override Guid GetGuid(int ordinal) { return _reader.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
        public override string GetString(int ordinal) { return Convert.ToString(GetValue(ordinal)); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        public override DataTable GetSchemaTable() { return _reader.GetSchemaTable(); }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            return _reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            return _reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++)
                values[i] = GetValue(i);
            return count;
        }

        /// <summary>
        /// Closing this reader also disposes the command it came from. The System.Data.OleDb reader
        /// leaves its command open for reuse.
        /// </summary>
        public override void Close()
        {
            _reader.Close();
            _command.Dispose();
        }
    }

    public class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
            : this(new OleDbCommand(selectCommandText, selectConnection))
        {
        }

        public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
            : this(selectCommandText, new OleDbConnection(selectConnectionString))
        {
        }

        public new OleDbCommand SelectCommand
        {
            get { return (OleDbCommand)base.SelectCommand; }
            set { base.SelectCommand = value; }
        }
    }
}
