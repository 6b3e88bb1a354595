// Stand-in for the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0) as System.Data.OleDb reaches it, which can't be had
// here: only the members that ViaView's OleDbHelper calls, handed on to SQLite through Mono.Data.Sqlite. Built from
// source into the program, these types take precedence over System.Data's (warning CS0436 only).
using System;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// A Jet connection string ("Provider=...;Data Source=file.mdb") opened as the SQLite database in that file. As with
    /// Jet, a missing file is an error rather than a new empty database.
    /// </summary>
    public class OleDbConnection : IDisposable
    {
        public OleDbConnection(string connectionString)
        {
            // Jet writes lazily rather than flushing each statement, so SQLite need not sync every row either.
            Inner = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = FileName(connectionString), FailIfMissing = true, SyncMode = SynchronizationModes.Off }.ToString());
        }

        internal SqliteConnection Inner { get; private set; }

        public void Open() { Inner.Open(); }

        public void Close() { Inner.Close(); }

        public void Dispose() { Inner.Dispose(); }

        /// <summary>The database file a Jet connection string names; |DataDirectory| is the program's folder, as in ADO.NET.</summary>
        internal static string FileName(string connectionString)
        {
            string file = Convert.ToString(new DbConnectionStringBuilder { ConnectionString = connectionString }["Data Source"]);
            const string dataDirectory = "|DataDirectory|";
            if (!file.StartsWith(dataDirectory, StringComparison.OrdinalIgnoreCase)) return file;
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            return Path.Combine(folder, file.Substring(dataDirectory.Length).TrimStart('\\', '/'));
        }
    }
}
