using System;
using System.Data;
using System.Data.SqlClient;

namespace EldeDex.Data
{
	/// <summary>
	/// Microsoft SQL Server 데이터베이스에 대한 유용한 작업을 제공합니다.
	/// </summary>
	public class MSSql
	{
		private SqlConnection m_SqlCon;
		private SqlCommand m_SqlCmd;

		/// <summary>
		/// 읽기전용 SqlCommand 개체를 가져옵니다.
		/// </summary>
		public SqlCommand Command
		{
			get 
			{ 
				return m_SqlCmd;
			}
		}
		/// <summary>
		/// 데이터베이스 연결문자열을 이용하여 인스턴스를 초기화합니다.
		/// </summary>
		/// <param name="strDBCon">연결문자열</param>
		public MSSql(string strDBCon)
		{
			m_SqlCon	= new SqlConnection(strDBCon);
			m_SqlCmd	= new SqlCommand();
			m_SqlCmd.CommandType = System.Data.CommandType.Text;
			m_SqlCmd.Connection	= m_SqlCon;
		}
		/// <summary>
		/// 데이터베이스를 엽니다.
		/// </summary>
		/// <returns>성공시 True, 실패시 False</returns>
		public bool Open()
		{
			try
			{
				m_SqlCon.Open();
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
				m_SqlCon.Close();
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
		/// <exception cref="System.Data.SqlClient.SqlException"></exception>
		public DataSet GetDataSet(string strSql)
		{
			try
			{
				m_SqlCmd.CommandText = strSql;
				SqlDataAdapter Adapter = new SqlDataAdapter(m_SqlCmd);

				DataSet ds = new DataSet();
				Adapter.Fill(ds);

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
		public bool EditDBInfo(string strSql, bool autoOpenClose)
		{
			bool opened = autoOpenClose && m_SqlCon.State == ConnectionState.Closed;
			try
			{
				// With autoOpenClose an already open connection is used as is and left open.
				if(opened) m_SqlCon.Open();

				m_SqlCmd.CommandText = strSql;
				m_SqlCmd.ExecuteNonQuery();
				return true;
			}
			catch(Exception ex)
			{
				// The "EldeDex" event source must exist, or WriteEntry tries to register it, which
				// can need administrator rights.
				System.Diagnostics.EventLog.WriteEntry("EldeDex", ex.Message + " | " + strSql, System.Diagnostics.EventLogEntryType.Error);
				return false;
			}
			finally
			{ 
				if(opened) m_SqlCon.Close();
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
		/// <param name="autoOpenClose">자동 Open, Close 사용 여부</param>
		/// <returns>첫 번째 행과 첫 번째 열을 개체</returns>
		public object ReadDBSchalar(string strSql, bool autoOpenClose)
		{
			bool opened = autoOpenClose && m_SqlCon.State == ConnectionState.Closed;
			try
			{
				// An already open connection is used as is and left open.
				if(opened)
					m_SqlCon.Open();
				m_SqlCmd.CommandText = strSql;
				object obj = m_SqlCmd.ExecuteScalar();
				
				return obj;
			}
			catch
			{
				// Null is returned for a failure and for an empty result alike.
				return null;
			}
			finally
			{ 
				if(opened) m_SqlCon.Close();
			}
		}
		/// <summary>
		/// SELECT 문 실행후 첫 번째 행과 첫 번째 열을 개체로 변환 또는 형식 변환하여 가져옵니다.
		/// </summary>
		/// <param name="strSql">SELECT 문 실행</param>
		/// <returns>첫 번째 행과 첫 번째 열을 개체</returns>
		public object ReadDBSchalar(string strSql)
		{
			return this.ReadDBSchalar(strSql, true);
		}
		/// <summary>
		/// 데이터베이스 트랜젝션을 시작합니다.
		/// </summary>
		/// <returns></returns>
		public SqlTransaction BeginTransaction()
		{
			SqlTransaction tx = m_SqlCon.BeginTransaction();
			// Later calls through this instance use this transaction until it is replaced.
			m_SqlCmd.Transaction = tx;
			return tx;
		}
		/// <summary>
		/// DataTable 변경내용을 데이터베이스에 반영합니다.
		/// </summary>
		/// <param name="table">대상 DataTable</param>
		/// <param name="insertCommandText">INSERT 쿼리문</param>
		/// <param name="updateCommandText">UPDATE 쿼리문</param>
		/// <param name="deleteCommandText">DELETE 쿼리문</param>
		/// <returns></returns>
		public bool Update(DataTable table, string insertCommandText, string updateCommandText, string deleteCommandText)
		{
			try
			{
				SqlDataAdapter adapter = new SqlDataAdapter();
				// The clones are taken before CommandText changes. They share the connection,
				// transaction and parameters of the shared command.
				SqlCommand updateCmd = (SqlCommand)m_SqlCmd.Clone();
				SqlCommand deleteCmd = (SqlCommand)m_SqlCmd.Clone();
				// The shared command keeps the INSERT text afterwards, which later callers of
				// Command will see.
				m_SqlCmd.CommandText = insertCommandText;
				adapter.InsertCommand = m_SqlCmd;
				updateCmd.CommandText = updateCommandText;
				adapter.UpdateCommand = updateCmd;
				deleteCmd.CommandText = deleteCommandText;
				adapter.DeleteCommand = deleteCmd;
				// Update opens a closed connection itself. Any failure, including a concurrency
				// conflict, returns false, and rows already sent stay applied unless a transaction
				// is rolled back.
				adapter.Update(table);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
