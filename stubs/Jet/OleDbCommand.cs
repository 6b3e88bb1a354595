// Stand-in for the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0) as System.Data.OleDb reaches it, which can't be had
// here: only the members that ViaView's OleDbHelper calls, handed on to SQLite through Mono.Data.Sqlite. The SQL is
// taken as written; the Jet-only forms it uses are mapped to SQLite's on the way.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>Jet SQL with positional ? parameters, run on the connection's SQLite database.</summary>
    public class OleDbCommand : IDisposable
    {
        // Access's "DELETE * FROM t" and Jet 4's "SELECT @@IDENTITY [FROM t]" (the last AutoNumber of this connection).
        private static readonly Regex DeleteAll = new Regex(@"^\s*DELETE\s+\*\s+FROM\b", RegexOptions.IgnoreCase);
        private static readonly Regex Identity = new Regex(@"^\s*SELECT\s+@@IDENTITY\b", RegexOptions.IgnoreCase);

        public OleDbCommand() : this(null, null) { }

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
            Parameters = new OleDbParameterCollection();
        }

        public string CommandText { get; set; }

        public OleDbConnection Connection { get; set; }

        public OleDbParameterCollection Parameters { get; private set; }

        /// <summary>SQLite prepares each statement when it runs, so there is nothing to do beforehand.</summary>
        public void Prepare() { }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = Build()) return command.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand command = Build()) return OleDbDataReader.JetValue(command.ExecuteScalar());
        }

        public OleDbDataReader ExecuteReader()
        {
            SqliteCommand command = Build();
            return new OleDbDataReader(command, command.ExecuteReader());
        }

        public void Dispose() { }

        /// <summary>A SQLite command for the current text and parameter values, bound by position as Jet binds ?.</summary>
        private SqliteCommand Build()
        {
            string sql = Identity.IsMatch(CommandText) ? "SELECT last_insert_rowid()" : DeleteAll.Replace(CommandText, "DELETE FROM");
            var command = new SqliteCommand(sql, Connection.Inner);
            foreach (OleDbParameter parameter in Parameters.Items)
                command.Parameters.Add(new SqliteParameter { Value = parameter.JetValue() });
            return command;
        }
    }

    public class OleDbParameterCollection
    {
        internal readonly List<OleDbParameter> Items = new List<OleDbParameter>();

        public OleDbParameter Add(string name, OleDbType type)
        {
            return Add(name, type, 0);
        }

        /// <summary>The name is only a label: Jet binds parameters in the order they are added.</summary>
        public OleDbParameter Add(string name, OleDbType type, int size)
        {
            var parameter = new OleDbParameter(type);
            Items.Add(parameter);
            return parameter;
        }
    }

    public class OleDbParameter
    {
        private readonly OleDbType type;

        internal OleDbParameter(OleDbType type) { this.type = type; }

        public object Value { get; set; }

        /// <summary>The value as the OleDbType stores it. A Jet Date is an OLE Automation date, so DateTime.MinValue is kept as 1899-12-30.</summary>
        internal object JetValue()
        {
            if (Value == null || Value is DBNull) return Value;
            switch (type)
            {
                case OleDbType.Integer: return Convert.ToInt32(Value);
                case OleDbType.Boolean: return Convert.ToBoolean(Value);
                case OleDbType.Date: return DateTime.FromOADate(Convert.ToDateTime(Value).ToOADate());
                default: return Convert.ToString(Value);
            }
        }
    }

    /// <summary>The OLE DB types the program's parameters use (values as in OLE DB's DBTYPE).</summary>
    public enum OleDbType
    {
        Integer = 3,
        Date = 7,
        Boolean = 11,
        VarChar = 200
    }

    /// <summary>Rows read forward, columns by position, with values of the types the Jet provider returns.</summary>
    public class OleDbDataReader
    {
        private readonly SqliteCommand command;
        private readonly SqliteDataReader reader;

        internal OleDbDataReader(SqliteCommand command, SqliteDataReader reader)
        {
            this.command = command;
            this.reader = reader;
        }

        public object this[int ordinal] { get { return JetValue(reader.GetValue(ordinal)); } }

        public bool Read() { return reader.Read(); }

        public void Close()
        {
            reader.Close();
            command.Dispose();
        }

        /// <summary>Jet has no 64-bit integers: its Long and AutoNumber columns read as Int32. YesNo and Date columns come back as Boolean and DateTime from their declared types.</summary>
        internal static object JetValue(object value)
        {
            return value is long ? (object)checked((int)(long)value) : value;
        }
    }
}
