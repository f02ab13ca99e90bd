/*
 * Creates a fresh SQLite file in its own temp folder, runs each statement in order as a non-query
 * on one connection, and returns the file path that the wrappers' setDatabaseFile takes.
 */
using System.Data.SQLite;
using System.IO;

namespace DVMPro.Tests.DvmCore
{
    /// <summary>Makes a small SQLite database from SQL statements, in a temp folder.</summary>
    static class TestDb
    {
        public static string Create(params string[] statements)
        {
            string file = Path.Combine(TestUtil.NewTempDir(), "DVMPro.db3");
            using (var con = new SQLiteConnection("Data Source=" + file))
            {
                con.Open();
                foreach (string sql in statements)
                    using (var cmd = new SQLiteCommand(sql, con))
                        cmd.ExecuteNonQuery();
            }
            return file;
        }
    }
}
