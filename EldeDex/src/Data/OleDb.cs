/*
 * Wraps one OleDb connection and one reusable text command that every query method below shares,
 * each call overwriting the command text and running it on that connection. GetDataSet fills a new
 * DataSet through a data adapter, while EditDBInfo and ReadDBSchalar open the connection
 * themselves only when asked to and when it was closed, closing it again afterwards. Callers
 * passing false must call Open first and Close later. BeginTransaction needs an open connection
 * and attaches the transaction to the shared command, so later calls through this object run
 * inside it.
 */
#region 命名空間
using System;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.Windows.Forms;
#endregion

namespace EldeDex.Data
{
    public class OleDb
    {
        #region 屬性/建構子
        /// <summary>
        /// Single connection shared by the command and by every method; its state decides whether
        /// the auto-open methods open and close it.
        /// </summary>
        private OleDbConnection m_Con;
        
        /// <summary>
        /// 操作資料庫
        /// </summary>
        private OleDbCommand m_Cmd;
        /// <summary>
        /// Exposes the shared command, so parameters or settings added through it carry over into
        /// whichever method runs next.
        /// </summary>
        public OleDbCommand Command
        {
            get { return m_Cmd; }
        }

        /// <summary>
        /// 資料庫連線字串
        /// </summary>
        public string ConnectionString
        {
            get { return this.m_Con.ConnectionString; }
            // OleDbConnection accepts a new connection string only while it is closed.
            set { this.m_Con.ConnectionString = value; }
        }

        public OleDb(string strDBCon)
        {
            m_Con = new OleDbConnection(strDBCon);

            // The command is built once and reused; each method replaces only its CommandText.
            m_Cmd = new OleDbCommand();
            m_Cmd.CommandType = CommandType.Text;
            m_Cmd.Connection = m_Con;
        }
        #endregion
        #region 方法
        /// <summary>
        /// 連線資料庫
        /// </summary>
        /// <returns></returns>
        public bool Open()
        {
            try
            {
                // Any exception is caught and reported as false, leaving the connection in its
                // prior state.
                m_Con.Open();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        /// <summary>
        /// 斷線資料庫
        /// </summary>
        /// <returns></returns>
        public bool Close()
        {
            try
            {
                m_Con.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 取得DataSet
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public DataSet GetDataSet(string strSql)
        {
            try
            {
                m_Cmd.CommandText = strSql;
                // Fill opens the connection if it is closed and returns it to that state
                // afterwards, so this method needs no Open call; each result set becomes one
                // table.
                OleDbDataAdapter tmp_Ada = new OleDbDataAdapter(m_Cmd);
                DataSet tmp_Set = new DataSet();
                tmp_Ada.Fill(tmp_Set);
                return tmp_Set;
            }
            catch (Exception ex)
            {
                // Rethrows so the caller sees the original error and stack trace.
                throw;
            }
        }

        /// <summary>
        /// 對資料庫新增/刪除/更新
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="AutoOpenClose">連線/關閉資料庫模式,預設true,當呼叫起始帶入false時, 須自行呼叫連線Open()及斷線Close()方法</param>
        /// <returns></returns>
        public bool EditDBInfo(string strSql, bool AutoOpenClose)
        {
            // Decided before the try so that finally closes only a connection this call opened;
            // for example AutoOpenClose true with the state already Open gives false, and nothing
            // is closed.
            bool opened = AutoOpenClose && m_Con.State == ConnectionState.Closed;
            try
            {
                if (opened)
                {
                    // With AutoOpenClose an already open connection is used as is and left open.
                    m_Con.Open();
                }
                m_Cmd.CommandText = strSql;
                
                m_Cmd.ExecuteNonQuery();
                
                return true;
            }
            catch (Exception ex)
            {
                // Logs the message and the SQL under the application's product name as an error
                // event with ID 1001 and category 3488, then reports failure as false.
                EventLog.WriteEntry(Application.ProductName,
                        string.Format("{0}\r\n{1}", ex.Message, strSql),
                            EventLogEntryType.Error, 1001, (short)3488);
                return false;
            }
            finally
            {
                // Only a connection opened here is closed, so a transaction started through
                // BeginTransaction spans calls made with AutoOpenClose true.
                if (opened)
                {
                    m_Con.Close();
                }
            }
        }

        /// <summary>
        /// 對資料庫新增/刪除/更新 (預設自動連線/斷線資料庫)
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public bool EditDBInfo(string strSql)
        {
            return EditDBInfo(strSql, true);
        }

        /// <summary>
        /// 讀取單一值
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="AutoOpenClose">連線/關閉資料庫模式, 預設值true, 當呼叫起始帶入false時, 須自行呼叫連線Open()及斷線Close()方法</param>
        /// <returns></returns>
        public object ReadDBSchalar(string strSql, bool AutoOpenClose)
        {
            // Same rule as in EditDBInfo: only a closed connection with AutoOpenClose true is
            // opened here and closed in finally.
            bool opened = AutoOpenClose && m_Con.State == ConnectionState.Closed;
            try
            {
                if (opened)
                {
                    m_Con.Open();
                }
                m_Cmd.CommandText = strSql;
                // Returns the first column of the first row, null when there are no rows, and
                // DBNull.Value when that column holds a database null.
                object tmpObjData = m_Cmd.ExecuteScalar();

                return tmpObjData;
            }
            catch
            {
                // Any error returns null, the same value a query with no rows gives.
                return null;
            }
            finally
            {
                if (opened)
                {
                    m_Con.Close();
                }
            }
        }

        /// <summary>
        /// 讀取單一值 (預設自動連線/斷線資料庫)
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public object ReadDBSchalar(string strSql)
        {
            return ReadDBSchalar(strSql, true);
        }

        public OleDbTransaction BeginTransaction()
        {
            // Throws if the connection is not open, so Open must be called first.
            OleDbTransaction tansaction= m_Con.BeginTransaction();
            // Every later command through this object is enlisted in this transaction.
            m_Cmd.Transaction = tansaction;
            return tansaction;
        }
	    #endregion
    }
}
