// Stand-in for the Jet engine's COM class JRO.JetEngine (Jet and Replication Objects), which can't be had here: its
// CompactDatabase, done on SQLite through Mono.Data.Sqlite. Mono has no COM, so it is created directly, not by ProgID.
using System.Data.OleDb;
using Mono.Data.Sqlite;

namespace JRO
{
    public class JetEngine
    {
        /// <summary>
        /// Writes a compacted copy of the database that the source connection string names to the file that the
        /// destination connection string names, which must not exist yet. The source is left as it is.
        /// </summary>
        public void CompactDatabase(string SourceConnection, string Destconnection)
        {
            using (var source = new OleDbConnection(SourceConnection))
            using (var vacuum = new SqliteCommand("VACUUM INTO ?", source.Inner))
            {
                source.Open();
                vacuum.Parameters.Add(new SqliteParameter { Value = OleDbConnection.FileName(Destconnection) });
                vacuum.ExecuteNonQuery();
            }
        }
    }
}
