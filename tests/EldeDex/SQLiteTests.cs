/*
 * Tests the SQLite wrapper against a new database file per test: statements inside a committed or
 * rolled-back transaction, scalar and DataSet reads, and whether statements run on a closed or an
 * already open connection. Every call that passes false is made while the test holds the
 * connection open; the calls without it are shown working on a closed connection too.
 */
using System.Data;
using System.IO;
using Xunit;

namespace DVMPro.Tests.EldeDex
{
    public class SQLiteTests
    {
        /// <summary>
        /// Each database lives in its own temporary directory, so tests share no file; the Info
        /// table is created before Open is ever called.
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
            // Read back on the same connection after the commit.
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
            // Closing and reopening makes the count below come from a new connection, not from the
            // one that held the rolled-back insert.
            tx.Rollback();
            Assert.True(db.Close());
            Assert.True(db.Open());
            // COUNT(*) comes back as a long, so the expected value is 0L and not 0.
            Assert.Equal(0L, db.ReadDBSchalar("SELECT COUNT(*) FROM Info"));
            // A query on a table that does not exist gives null rather than throwing.
            Assert.Null(db.ReadDBSchalar("SELECT value FROM Missing"));
        }

        [Fact]
        public void ClosedDatabaseStillOpensForEachStatement()
        {
            var db = NewDb();
            Assert.True(db.Open());
            Assert.True(db.Close());
            Assert.True(db.EditDBInfo("INSERT INTO Info VALUES ('a', 'b')"));
            Assert.Equal("b", db.ReadDBSchalar("SELECT value FROM Info WHERE key = 'a'"));
            Assert.Single(db.GetDataSet("SELECT key FROM Info").Tables[0].Rows);

            // A connection the caller opened is used as it is and left open.
            Assert.True(db.Open());
            Assert.True(db.EditDBInfo("INSERT INTO Info VALUES ('c', 'd')"));
            Assert.Equal(ConnectionState.Open, db.GetConnectionState());
            // Both rows are counted: the one written while the connection was closed and the one
            // written while it was open.
            Assert.Equal(2L, db.ReadDBSchalar("SELECT COUNT(*) FROM Info", false));
            Assert.True(db.Close());
        }
    }
}
