using System;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Windows.Forms;

namespace EldeDex.Data
{
	/// <summary>
	/// SQLite 데이터베이스에 대한 유용한 작업을 제공합니다.
	/// </summary>
	public class SQLite
	{
		private SQLiteConnection m_Con;
		private SQLiteCommand m_Cmd;

		/// <summary>
		/// 읽기전용 SQLiteCommand 개체를 가져옵니다.
		/// </summary>
		public SQLiteCommand Command
		{
			get { return m_Cmd; }
		}
		/// <summary>
		/// 데이터베이스 연결문자열을 가져오거나 설정합니다.
		/// </summary>
		public string ConnectionString
		{
			get { return m_Con.ConnectionString; }
			set { m_Con.ConnectionString = value; }
		}
		/// <summary>
		/// 데이터베이스 연결문자열을 이용하여 인스턴스를 초기화합니다.
		/// </summary>
		/// <param name="strDBCon">연결문자열</param>
		public SQLite(string strDBCon)
		{
			m_Con		= new SQLiteConnection(strDBCon);
			CreateCommand();
		}
		/// <summary>
		/// The shared command for the statements, on this connection.
		/// </summary>
		private void CreateCommand()
		{
			m_Cmd		= new SQLiteCommand();
			m_Cmd.CommandType = System.Data.CommandType.Text;
			m_Cmd.Connection	= m_Con;
		}
		/// <summary>
		/// 데이터베이스를 엽니다.
		/// </summary>
		/// <returns>성공시 True, 실패시 False</returns>
		public bool Open()
		{
			try
			{
				m_Con.Open();
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}
		/// <summary>
		/// 데이터베이스를 닫습니다.
		/// </summary>
		/// <returns>성공시 True, 실패시 False</returns>
		public bool Close()
		{
			try
			{
				// The shared command is disposed and replaced before the connection closes. Any
				// transaction set on it is dropped with it.
				m_Cmd.Dispose();
				CreateCommand();
				m_Con.Close();
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}
		/// <summary>
		/// SELECT 문 실행후 결과를 DataSet 으로 가져옵니다.
		/// </summary>
		/// <param name="strSql">SELECT 문 실행</param>
		/// <returns></returns>
		public DataSet GetDataSet(string strSql)
		{
			try
			{
				m_Cmd.CommandText = strSql;
				System.Data.SQLite.SQLiteDataAdapter Adapter = new SQLiteDataAdapter(m_Cmd);

				DataSet ds = new DataSet();
				// Fill opens a closed connection and closes it again, so this works whether or not
				// Open was called.
				Adapter.Fill(ds);
				Adapter.Dispose();

				return ds;
			}
			catch(Exception)
			{
				throw;
			} 
		}
		/// <summary>
		/// INSERT, UPDATE, DELETE 문 처리
		/// </summary>
		/// <param name="strSql">INSERT, UPDATE, DELETE 문</param>
		/// <returns>성공시 True, 실패시 False</returns>
		public bool EditDBInfo(string strSql, bool AutoOpenClose)
		{
			bool opened = AutoOpenClose && m_Con.State == ConnectionState.Closed;
			try
			{
				// With AutoOpenClose an already open connection is used as is and left open.
				if(opened) m_Con.Open();
				m_Cmd.CommandText = strSql;
				m_Cmd.ExecuteNonQuery();
				return true;
			}
			catch(Exception ex)
			{
				// The event source is the product name, with event id 1001 and category 3488.
				// WriteEntry can itself throw if the source cannot be registered.
				EventLog.WriteEntry(Application.ProductName, string.Format("{0}\r\n{1}",ex.Message,strSql), EventLogEntryType.Error, 1001, 3488);
				return false;
			}
			finally
			{ 
				// This closes even when the statement failed, so an auto-opened connection is
				// never left open.
				if(opened) m_Con.Close();
			}
		}
		/// <summary>
		/// INSERT, UPDATE, DELETE 문 처리
		/// </summary>
		/// <param name="strSql">INSERT, UPDATE, DELETE 문</param>
		/// <returns>성공시 True, 실패시 False</returns>
		public bool EditDBInfo(string strSql)
		{
			return this.EditDBInfo(strSql, true);
		}
		/// <summary>
		/// SELECT 문 실행후 첫 번째 행과 첫 번째 열을 개체로 변환 또는 형식 변환하여 가져옵니다.
		/// </summary>
		/// <param name="strSql">SELECT 문 실행</param>
		/// <returns>첫 번째 행과 첫 번째 열을 개체</returns>
		public object ReadDBSchalar(string strSql,bool AutoOpenClose)
		{
			bool opened = AutoOpenClose && m_Con.State != ConnectionState.Open;
			try
			{
				// An already open connection is used as is and left open.
				if(opened)
					m_Con.Open();
				m_Cmd.CommandText = strSql;
				return m_Cmd.ExecuteScalar();
			}
			catch
			{
				// Failures return null. So does a query with no rows, while a NULL column value
				// comes back as DBNull.
				return null;
			}
			finally
			{ 
				if(opened) m_Con.Close();
			}
		}
		/// <summary>
		/// SELECT 문 실행후 첫 번째 행과 첫 번째 열을 개체로 변환 또는 형식 변환하여 가져옵니다.
		/// </summary>
		/// <param name="strSql">SELECT 문 실행</param>
		/// <returns>첫 번째 행과 첫 번째 열을 개체</returns>
		public object ReadDBSchalar(string strSql)
		{
			return this.ReadDBSchalar(strSql,true);
		}
		/// <summary>
		/// 데이터베이스 트랜젝션을 시작합니다.
		/// </summary>
		/// <returns></returns>
		public SQLiteTransaction BeginTransaction()
		{
			SQLiteTransaction tx = m_Con.BeginTransaction();
			// Binds the transaction to the shared command, so every later call through this
			// instance runs inside it. The connection must already be open.
			m_Cmd.Transaction = tx;
			return tx;
		}
		/// <summary>
		/// Return ConnectionState of database.
		/// </summary>
		/// <returns>The database connection state</returns>
		public ConnectionState  GetConnectionState()
		{
			// Broken is returned only when there is no connection object.
			if (m_Con!= null )
				return m_Con.State;
			else return ConnectionState.Broken;
		}
	}
}
