using System.Data;
using System.IO;
using Xunit;

namespace DVMPro.Tests.EldeDex
{
    public class SQLiteTests
    {
        /// <summary>
        /// Each test gets its own file, with an empty Info table created before Open is called.
        /// </summary>
        static global::EldeDex.Data.SQLite NewDb()
        {
            string file = Path.Combine(TestUtil.NewTempDir(), "t.db3");
            var db = new global::EldeDex.Data.SQLite("Data Source=" + file);
            Assert.True(db.EditDBInfo("CREATE TABLE Info (key TEXT, value TEXT)"));
            return db;
        }

        [Fact]
        public void CommittedTransactionIsReadBack()
        {
            var db = NewDb();
            Assert.True(db.Open());
            var tx = db.BeginTransaction();
            Assert.True(db.EditDBInfo("INSERT INTO Info VALUES ('DBVersion', '12')", false));
            tx.Commit();
            Assert.Equal("12", db.ReadDBSchalar("SELECT value FROM Info WHERE key = 'DBVersion'", false));
            DataSet ds = db.GetDataSet("SELECT key, value FROM Info");
            Assert.Single(ds.Tables[0].Rows);
            Assert.Equal("DBVersion", ds.Tables[0].Rows[0]["key"]);
            Assert.True(db.Close());
        }

        [Fact]
        public void RolledBackTransactionLeavesNothing()
        {
            var db = NewDb();
            Assert.True(db.Open());
            var tx = db.BeginTransaction();
            Assert.True(db.EditDBInfo("INSERT INTO Info VALUES ('a', 'b')", false));
            tx.Rollback();
            Assert.True(db.Close());
            Assert.True(db.Open());
            // COUNT(*) comes back as a long, hence 0L. Reopening the file shows the rollback
            // reached the database.
            Assert.Equal(0L, db.ReadDBSchalar("SELECT COUNT(*) FROM Info"));
            // A query on a table that does not exist gives null rather than throwing.
            Assert.Null(db.ReadDBSchalar("SELECT value FROM Missing"));
        }
    }
}
