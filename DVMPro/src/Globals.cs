using System;
using System.Linq;
using System.Windows.Forms;
using System.ServiceModel;
using System.Data;
using System.Diagnostics;

using EldeDex.Data;

using Infragistics.Win;

using DVMPro.Resources;
using DVMPro.Data;
using DVMPro.DVMWebService;

using System.Data.Common;

namespace DVMPro
{
    /// <summary>
    /// 전역변수 클래스
    /// </summary>
    class Globals
    {
        #region Static 변수

        static ServiceSoapClient _webSvc = null;
        /// <summary>
        /// 웹서비스에 접속하는 핸들러
        /// </summary>
        public static ServiceSoapClient WebSvc
        {
            get
            {
                // The address is read on every access but applied only when the client is first
                // built; a later change does not reach the cached client.
                string webUrl = USAExtension.GetWebSvcAddr();
                if (_webSvc == null)
                {
                    _webSvc = new ServiceSoapClient();
                    _webSvc.Endpoint.Address = new EndpointAddress(webUrl);
                }
                return _webSvc; 
            }
        }

        /// <summary>
        /// 메인폼 객체
        /// </summary>
        public static DVMPro.Forms.SalesMain MainForm;

        /// <summary>
        /// 외부에서 전달받는 파일명.
        /// </summary>
        public static string StartFilePath;

        /// <summary>
        /// 런타임시 사용될 수 있는 실행 옵션
        /// </summary>
        public static string RunOptions { get; set; }
        /// <summary>
        /// SW의 버전 정보
        /// </summary>
        public static string SalesVersion { get; set; }
        /// <summary>
        /// DB의 버전 정보
        /// </summary>
        public static string DatabaseDate { get; set; }

        /// <summary>
        /// 관리자 실행 옵션 여부
        /// </summary>
        public static bool IsAdmin
        {
            get
            {
                if (string.IsNullOrEmpty(RunOptions))
                {
                    return false;
                }
                // This is a case-sensitive substring test, so any option text containing this one
                // also counts.
                return RunOptions.Contains("-QuavilorMaster");
            }
        }

        /// <summary>
        /// USA 테스트 실행 옵션 여부
        /// </summary>
        public static bool IsUSATEST
        {
            get
            {
                if (string.IsNullOrEmpty(RunOptions))
                {
                    return false;
                }
                return RunOptions.Contains("-USATEST");
            }
        }

        public static string DBPath = string.Format(@"{0}\DB\DVMPro.db3", Application.StartupPath);

        /// <summary>
        /// DB Connection manager
        /// </summary>
        /// <example>
        /// string sql = "Select * from BaseCode Where groupCD = @group"; //Parameter의 이름은 "@" 문자로 시작한다.
        /// 
        /// DBHandler.Command.Parameters.Clear();  	//CommandText에 질의문을 등록하기 전에 반드시 Parameters를 Clear 이전 // 작업의 찌꺼기가 남아 SQL 실행에서 오류가 남.
        /// DBHandler.Command.Parameters.AddWithValue("@group", groupCD);
        /// //SQLite Parameter는 모두 Key가 "@"로 시작해야 정상적으로 등록 됨.
        /// 
        /// DataSet ds = new DataSet ();  //Database Read의 결과는 DataSet 변수에 넣을 예정
        /// try
        /// {
        ///    ds = DBHandler.GetDataSet(sql);	// SQL을 직접 수행해서 결과를 DataSet으로 입력 받음.
        /// } 
        /// catch(SQLiteException e)
        /// {
        ///    //질의 수행중 오류 발생
        /// }
        /// 
        /// DataTable tb = ds.Table[0];
        /// //데이터를 All DataBind가 아닌 방법으로 데이터 접근시 사용하는 방식
        /// For(int i = 0; i < tb.Rows.Count; i++)
        /// {
        ///    DataRow row = tb.Rows[i];
        ///    row["baseCD"];
        ///    row["baseNM"];
        /// }
        /// 
        /// </example>
        public static SQLite DBHandler = new SQLite(string.Format("Data Source={0}; Version=3;", DBPath));

        /// <summary>
        /// 기본 Nation ID
        /// </summary>
        public static int DefaultNationID = 5;

        /// <summary>
        /// 현재 사용 중인 Nation ID
        /// </summary>
        public static int MyNationID = 5;


        #endregion
        #region BaseCodes

        /// <summary>
        /// groupCD에 대한 출력해야 하는 BaseCode를 가져온다. ex. UI LanguageCode
        /// </summary>
        /// <param name="groupCD"></param>
        /// <returns></returns>
        public static DataTable GetBaseCodes(string groupCD)
        {
            // The inner join drops any code without a naming row for the current language; only a
            // name of length 0 falls back to baseNM.
            string selectStr = @"Select a.baseCD, 

                        Case (Length(b.name))
                        When 0 Then a.baseNM
                        Else b.name
                        End As baseNM

                        From BaseCode a Inner Join BaseCodeNaming b 
                        On a.groupCD = b.groupCD And a.baseCD = b.baseCD 
                        Where b.langBCD = @langBCD And a.groupCD = @groupCD Order by a.seq;";

            // DBHandler.Command is shared by every query, so parameters from an earlier call must
            // be removed before these are added.
            DBHandler.Command.Parameters.Clear();
            DBHandler.Command.Parameters.AddWithValue("@langBCD", LocalStrings.LanguageCode);
            DBHandler.Command.Parameters.AddWithValue("@groupCD", groupCD);

            DataSet ds = DBHandler.GetDataSet(selectStr);
            return ds.Tables[0];
        }

        /// <summary>
        /// groupCD와 ParentbaseCD에 따른 출력해야 하는 BaseCode를 가져온다. ex. UI LanguageCode
        /// </summary>
        /// <param name="groupCD"></param>
        /// <returns></returns>
        public static DataTable GetBaseCodes(string groupCD, string parentBaseCD)
        {
            // The LIKE pattern matches codes that are the parent code plus exactly two more
            // characters, e.g. parent "01" matches "0105" but not "01" or "010501".
            string selectStr = @"Select a.baseCD, 

                        Case (Length(b.name))
                        When 0 Then a.baseNM
                        Else b.name
                        End As baseNM

                        From BaseCode a Inner Join BaseCodeNaming b 
                        On a.groupCD = b.groupCD And a.baseCD = b.baseCD
                        Where b.langBCD = @langBCD And a.groupCD = @groupCD And a.baseCD like @parentBaseCD || '__' Order by a.seq;";

            DBHandler.Command.Parameters.Clear();
            DBHandler.Command.Parameters.AddWithValue("@langBCD", LocalStrings.LanguageCode);
            DBHandler.Command.Parameters.AddWithValue("@groupCD", groupCD);
            DBHandler.Command.Parameters.AddWithValue("@parentBaseCD", parentBaseCD);

            DataSet ds = DBHandler.GetDataSet(selectStr);
            return ds.Tables[0];
        }

        /// <summary>
        /// groupCD에 대한 ValueList를 생성한다.
        /// </summary>
        /// <param name="groupCD">groupCD</param>
        /// <returns>baseCD, baseNM</returns>
        public static ValueList CreateBaseCodeValueList(string groupCD)
        {
            DataTable tb = Globals.GetBaseCodes(groupCD);
            ValueList valList = new ValueList();
            foreach (DataRow row in tb.Rows)
            {
                //11 - Exception for Local Language
                if (groupCD == "02")
                {
                    // For group "02" only, codes missing from LocalStrings.UsableLanguages are
                    // left out of the list.
                    if (!LocalStrings.UsableLanguages.Contains(row["baseCD"].ToString()))
                    {
                        continue;
                    }
                }
                valList.ValueListItems.Add(row["baseCD"], row["baseNM"].ToString());
            }

            return valList;
        }

        /// <summary>
        /// groupCD, ParentbaseCD에 대한 ValueList를 생성한다.
        /// </summary>
        /// <param name="groupCD">groupCD</param>
        /// <param name="parentBaseCD">parentBaseCD</param>
        /// <returns>baseCD, baseNM</returns>
        public static ValueList CreateBaseCodeValueList(string groupCD, string parentBaseCD)
        {
            DataTable tb = Globals.GetBaseCodes(groupCD, parentBaseCD);
            ValueList valList = new ValueList();
            foreach (DataRow row in tb.Rows)
            {
                valList.ValueListItems.Add(row["baseCD"], row["baseNM"].ToString());
            }

            return valList;
        }

        public static System.Drawing.Image GetThumbnail(string fileSubPath)
        {
            var svc = WebSvc;
            var image = svc.GetThumbNailImage(fileSubPath);
            // A null from the service means no image, and callers get null instead of a Bitmap.
            if (image == null)
            {
                return null;
            }            
            byte[] binaryImage = (byte[])image;
            // A Bitmap built from a stream needs that stream open for the image's whole lifetime,
            // so the MemoryStream is left open here.
            System.Drawing.Image picture = new System.Drawing.Bitmap(new System.IO.MemoryStream(binaryImage));

            return picture;
        }

        #endregion
        #region Methods

        static System.Threading.Thread _thread4Status = null;

        /// <summary>
        /// 상태 메시지 표시
        /// </summary>
        /// <param name="text"></param>
        public static void SetStatusText(string text)
        {
            MainForm.statusLabel1.Text = text;
            // Aborting the earlier clearing thread stops its pending blank-out from wiping this
            // newer message before its own 3 seconds are up.
            if (_thread4Status != null && _thread4Status.IsAlive)
            {
                _thread4Status.Abort();
            }
            System.Threading.ThreadStart start = new System.Threading.ThreadStart(ClearStatusText);
            _thread4Status = new System.Threading.Thread(start);
            _thread4Status.Start();
        }

        private static void ClearStatusText()
        {
            // When this runs on _thread4Status itself, joining its own thread cannot finish early,
            // so the call acts as a 3000 ms pause before the label is blanked.
            _thread4Status.Join(3000);
            // The label belongs to the main window's thread, so the blank-out is handed to it; a
            // window closed meanwhile has no label left to clear.
            if (MainForm.IsHandleCreated)
                MainForm.BeginInvoke(new Action(() => MainForm.statusLabel1.Text = ""));
        }

        /// <summary>
        /// 실수를 지역설정과 무관하게 US 방식의 문자열로 변환한다.
        /// </summary>
        /// <param name="value">실수</param>
        /// <returns>지역설정 무시 US방식의 문자열</returns>
        public static string DoubleToString(double value)
        {
           // Always uses '.' as the decimal mark whatever the machine's locale, e.g. 1234.5
           // becomes "1234.5".
           return value.ToString(new System.Globalization.CultureInfo("en-US"));
        }

        /// <summary>
        /// US 방식의 실수 문자열을 지역설정과 무관하게 실수로 변환한다.
        /// </summary>
        /// <param name="value">US 방식의 실수 표현 문자열</param>
        /// <returns>지역설정 무시 US방식의 일반 실수 값</returns>
        public static double StringToDouble(string value)
        {
            // Default double styles allow US thousands separators, so "1,234.5" parses to 1234.5;
            // null or malformed text throws.
            return double.Parse(value, new System.Globalization.CultureInfo("en-US"));
        }

        /// <summary>
        /// 이벤트 로그를 기록한다. 기록 중 오류는 무시함.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="type"></param>
        /// <param name="eventId"></param>
        public static void WriteEventLog(string message, EventLogEntryType type, int eventId)
        {
            try
            {
                // The event source is Application.ProductName; any exception while writing, such
                // as being unable to create that source, is swallowed so logging never stops the
                // caller.
                System.Diagnostics.EventLog.WriteEntry(System.Windows.Forms.Application.ProductName, message, type, eventId, (short)3488);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// caption에서 token 이전 문자를 newCaption으로 바꾼다.
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="newCaption"></param>
        /// <param name="token"></param>
        /// <returns>원래 캡션의 Token 앞에 있는 문자가 newCaption으로 바뀐 값</returns>
        public static string ReplaceHeaderCaption(string caption, string newCaption, char token)
        {
            if (caption.Contains(token))
            {
                string oldCaption = GetHeaderCaption(caption, token);
                // Replace swaps every occurrence of the prefix, not only the leading one; e.g.
                // "Temp|C" with "Temperature" and '|' gives "Temperature|C". A token at position 0
                // yields an empty prefix, and Replace throws ArgumentException on an empty search
                // string.
                return caption.Replace(oldCaption, newCaption);
            }
            // Without the token, the whole caption is replaced by newCaption.
            return newCaption;
        }

        /// <summary>
        /// caption의 token 이전 문자열 뒤에 unit[beginChar, endChar] 추가
        /// </summary>
        /// <param name="caption"></param>
        /// <param name="unit"></param>
        /// <param name="token"></param>
        /// <param name="beginChar"></param>
        /// <param name="endChar"></param>
        /// <returns>원래 캡션의 Token 앞에 있는 문자에 단위가 추가된 값</returns>
        public static string MakeHeaderUnitCaption(string caption, string unit, char token, char beginChar, char endChar)
        {
            string oldCaption = GetHeaderCaption(caption, token);

            // E.g. "Capacity|x", "kW", '|', '[', ']' gives "Capacity [kW]"; with no token the
            // prefix is empty and the result is " [kW]".
            return string.Format("{0} {1}{2}{3}", oldCaption, beginChar, unit, endChar);
        }

        private static string GetHeaderCaption(string fullCaption, char token)
        {
            if (string.IsNullOrEmpty(fullCaption))
            {
                return string.Empty;
            }

            int index = fullCaption.IndexOf(token);
            // Both a missing token (-1) and a token at the very start (0) give an empty prefix.
            if (index <= 0)
            {
                return string.Empty;
            }

            return fullCaption.Substring(0, index);
        }
        
        /// <summary>
        /// My 에어플로우 설정 화면 표시용 에어플로우 목록 Query
        /// </summary>
        /// <returns></returns>
        public static ValueList CreateAirflowValueList()
        {
            string selectStr = @"Select airflowID, name, revFactor From AirflowRev Order by airflowID;";

            DataSet ds = DBHandler.GetDataSet(selectStr);
            ValueList valList = new ValueList();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                int airflowValue = Convert.ToInt32(row["airflowID"]);
                // A NULL name is shown as an empty entry rather than skipped.
                string airflowName = row["name"] == System.DBNull.Value ? string.Empty : row["name"].ToString();

                valList.ValueListItems.Add(airflowValue, airflowName);
            }

            return valList;
        }

        public static ValueList CreateHighAirflowValueListOnly()
        {
            // Only the row with the smallest airflowID is returned; an empty table gives an empty
            // list.
            string selectStr = @"Select airflowID, name, revFactor From AirflowRev Order by airflowID limit 1;";

            DataSet ds = DBHandler.GetDataSet(selectStr);
            ValueList valList = new ValueList();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                int airflowValue = Convert.ToInt32(row["airflowID"]);
                string airflowName = row["name"] == System.DBNull.Value ? string.Empty : row["name"].ToString();

                valList.ValueListItems.Add(airflowValue, airflowName);
            }

            return valList;
        }



        public static bool _isCitrix = false;

        /// <summary>
        /// Piping drawing mode of an outdoor unit ("dmode" in the piping layout: auto or manual).
        /// </summary>
        public enum PMode
        {
            PMODE_AUTO,
            PMODE_MANUAL
        }

        /// <summary>
        /// 현재 Nation ID가 4, 8, 246 중 하나인지 판단한다.
        /// </summary>
        /// <returns></returns>
        public static bool IsSHANation()
        {
            int[] shanations = { 4, 8, 246 };

            // Compares the current MyNationID, not DefaultNationID.
            return shanations.Contains(MyNationID);
        }

        #endregion
    }
}
