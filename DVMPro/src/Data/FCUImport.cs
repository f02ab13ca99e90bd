/*
 * Reads a fan-coil-unit list from an Excel workbook into a DataSet, using late-bound Excel
 * automation. Import opens the file and takes seven unit codes from row 1 of the first sheet,
 * which must be named "Unit". It then reads one item per row of the second sheet into a single
 * table and passes that table through FCUManagement.ConvertUnitData twice, with the FCUConvertUnit
 * direction switched between the passes. The Excel application, workbook and current worksheet are
 * instance fields shared by every helper, so Initialize must run before any cell read. Every path
 * through Import ends in UnInitialize.
 */
using System;
using System.Data;
using LateBindingApi.Excel;
using Infragistics.Win.UltraWinGrid;
using System.Diagnostics;
using DVMPro.Forms;

namespace DVMPro.Data
{
    /// <summary>
    /// FCU 일괄등록
    /// </summary>
    public class FCUImport
    {
        /// <summary>
        /// Excel objects held between Initialize and UnInitialize; GetCellValueString always reads
        /// from whatever _workSheet points at.
        /// </summary>
        private Application _excelApplication;
        private Workbook _workBook;
        private Worksheet _workSheet;
        private string m_filePath = "";
        /// <summary>
        /// Unit codes read from cells A1..G1 of the "Unit" sheet; they stay -1 until
        /// GetExcelUnitData succeeds.
        /// </summary>
        private int m_capaUnit = -1;
        private int m_waterFlowUnit = -1;
        private int m_waterVolUnit = -1;
        private int m_areaUnit = -1;
        private int m_pressUnit = -1;
        private int m_lengthUnit = -1;
        private int m_weightUnit = -1;
        private FCUConvertUnit unitData = null;

        /// <summary>
        /// Only stores the path; the file is not opened until Import runs.
        /// </summary>
        public FCUImport(string filePath)
        {
            m_filePath = filePath;
        }

        public System.Data.DataSet Import()
        {
            // Stays null on every failure path, so callers get null for a bad template, a bad unit
            // row or any exception.
            System.Data.DataSet dsImport = null;
            try
            {
                // 입력된 파일 Open
                Initialize(m_filePath);

                #region Check Template
                
                // If opening the file failed, Initialize(path) returned false and left _workBook
                // null; that result is not checked, so this access throws, the catch returns null
                // and finally still releases Excel.
                int worksheetCount = _workBook.Worksheets.Count;
                if (worksheetCount < 2)
                {
                    // The finally block calls UnInitialize again, but by then the application
                    // field is null and the second call does nothing.
                    UnInitialize();
                    return null;
                }

                // Excel collections are 1-based, so index 1 is the first sheet.
                _workSheet = _workBook.Worksheets[1];

                #endregion

                #region Read Unit Data
                // The name check is exact and case-sensitive, so a sheet named "unit" is rejected.
                if (_workSheet.Name == "Unit")
                {
                    if (!GetExcelUnitData())
                    {
                        UnInitialize();
                        return null;
                    }
                }
                else
                {
                    UnInitialize();
                    return null;
                }
                #endregion

                // 엑셀 파일 Unit -> DB에 저장된 Unit 으로 변환
                unitData = new FCUConvertUnit(m_capaUnit, m_waterFlowUnit, m_waterVolUnit, m_areaUnit, m_pressUnit, m_lengthUnit, m_weightUnit);
                unitData.GetCurUnitData(); // 현재 데이터 읽어옴
                unitData.SetUnitData(false); //엑셀 파일의 단위  --> 기존의 DB 단위로 변환 

                // The item sheet must be selected before GetFCUItem because cell reads go through
                // _workSheet.
                _workSheet = _workBook.Worksheets[2];
                Trace.WriteLine(_workSheet.Name);

                #region Make DataTable
                // Tables.Add() with no name creates one table with a default name, which the rest
                // of Import reaches as Tables[0].
                dsImport = new DataSet();
                dsImport.Tables.Add();
                System.Data.DataTable dt = dsImport.Tables[0];

                AddColumns(dt);

                // The bool result is ignored, so if an exception stops the read part-way, the rows
                // added before it are still converted and returned.
                GetFCUItem(ref dt);
                #endregion

                //DB 단위로 변환
                FCUManagement.ConvertUnitData(dsImport, true);

                //엑셀 파일 단위로 변환. 변환된 값들은 기존 엑셀 파일의 데이터
                unitData.SetUnitData(true);
                FCUManagement.ConvertUnitData(dsImport, false); // 다시 복원

            }
            catch (Exception)
            {
                // Any exception, including one from the unit conversion, gives null; the finally
                // block below still runs.
                return null;
            }
            finally
            {
                UnInitialize();
            }
            return dsImport;
        }

        /// <summary>
        /// The columns of an FCU list, as an FCU workbook holds them.
        /// </summary>
        internal static void AddColumns(System.Data.DataTable dt)
        {
            // Columns added without a type hold strings (name, type, rows, powerSupply, remark).
            // Width, height and depth are Int32 and the rest are Double; any column not set in a
            // row stays DBNull.
            dt.Columns.Add("name");
            dt.Columns.Add("coolingCpct", typeof(Double));
            dt.Columns.Add("coolingSHCpct", typeof(Double));
            dt.Columns.Add("heatingCpct", typeof(Double));
            dt.Columns.Add("type");
            dt.Columns.Add("airflowRate", typeof(Double));
            dt.Columns.Add("esp", typeof(Double));
            dt.Columns.Add("waterFlowRate", typeof(Double));
            dt.Columns.Add("waterVolume", typeof(Double));
            dt.Columns.Add("rows");
            dt.Columns.Add("faceArea", typeof(Double));
            dt.Columns.Add("pressDrop", typeof(Double));
            dt.Columns.Add("coilDia", typeof(Double));
            dt.Columns.Add("drain", typeof(Double));
            dt.Columns.Add("width", typeof(Int32));
            dt.Columns.Add("height", typeof(Int32));
            dt.Columns.Add("depth", typeof(Int32));
            dt.Columns.Add("weight", typeof(Double));
            dt.Columns.Add("powerSupply");
            dt.Columns.Add("powerInput", typeof(Double));
            dt.Columns.Add("remark");
        }

        /// <summary>
        /// Unit 데이터 Excel 파일에서 읽어 온다. 
        /// </summary>
        /// <returns></returns>
        private bool GetExcelUnitData()
        {
            try
            {
                // Each code must be an integer string; an empty cell reads as "", and
                // Convert.ToInt32("") throws FormatException, so the method returns false. Codes
                // assigned before the failing cell keep their new values.
                m_capaUnit = Convert.ToInt32(GetCellValueString("A1"));
                m_waterFlowUnit = Convert.ToInt32(GetCellValueString("B1"));
                m_waterVolUnit = Convert.ToInt32(GetCellValueString("C1"));
                m_areaUnit = Convert.ToInt32(GetCellValueString("D1"));
                m_pressUnit = Convert.ToInt32(GetCellValueString("E1"));
                m_lengthUnit = Convert.ToInt32(GetCellValueString("F1"));
                m_weightUnit = Convert.ToInt32(GetCellValueString("G1"));
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// FCU 데이터 Excel 파일에서 읽어 온다.
        /// </summary>
        /// <returns></returns>
        private bool GetFCUItem(ref System.Data.DataTable dt)
        {
            try
            {
                // 데이터가 있는 테이블의 row,column Count
                Range range = _workSheet.UsedRange;
                // Reused for every numeric column; it is only written into the row when TryParse
                // succeeds, so a stale value never leaks into the next column.
                double value = 0.0;
                int i;

                // Item data starts at row 4, and rows above it are not read. The loop ends at the
                // last used row or at the first row whose column A is empty, whichever comes
                // first.
                for (i = 4; i <= range.Rows.Count; i++)
                {
                    // 엑셀 파일의 FCU명이 ""이면 FCU정보의 끝을 의미
                    if (GetCellValueString("A" + i) == "")
                        break;
                    
                    System.Data.DataRow dtRow = dt.NewRow();

                    dtRow["name"] = GetCellValueString("A" + i);
                    // TryParse uses the current culture; a blank or non-numeric cell fails and
                    // leaves the column DBNull instead of stopping the import.
                    if (Double.TryParse(GetCellValueString("B" + i), out value))
                        dtRow["coolingCpct"] = value;

                    if (Double.TryParse(GetCellValueString("C" + i), out value))
                        dtRow["coolingSHCpct"] = value;

                    if (Double.TryParse(GetCellValueString("D" + i), out value))
                        dtRow["heatingCpct"] = value;

                    // Only "AHU", in any letter case, maps to "02"; every other value, including
                    // an empty cell, becomes "01".
                    if (GetCellValueString("E" + i).Equals("AHU", StringComparison.CurrentCultureIgnoreCase))
                        dtRow["type"] = "02";
                    else
                        dtRow["type"] = "01";

                    if (Double.TryParse(GetCellValueString("F" + i), out value))
                        dtRow["airflowRate"] = value;

                    if (Double.TryParse(GetCellValueString("G" + i), out value))
                        dtRow["esp"] = value;

                    if (Double.TryParse(GetCellValueString("H" + i), out value))
                        dtRow["waterFlowRate"] = value;

                    if (Double.TryParse(GetCellValueString("I" + i), out value))
                        dtRow["waterVolume"] = value;

                    // Kept as raw text, not parsed.
                    dtRow["rows"] = GetCellValueString("J" + i);

                    if (Double.TryParse(GetCellValueString("K" + i), out value))
                        dtRow["faceArea"] = value;

                    if (Double.TryParse(GetCellValueString("L" + i), out value))
                        dtRow["pressDrop"] = value;

                    if (Double.TryParse(GetCellValueString("M" + i), out value))
                        dtRow["coilDia"] = value;

                    if (Double.TryParse(GetCellValueString("N" + i), out value))
                        dtRow["drain"] = value;

                    int intValue = 0;

                    // A cell holding 600 reads as "600" and parses, but 600.5 fails Int32.TryParse
                    // and leaves width DBNull.
                    if (Int32.TryParse(GetCellValueString("O" + i), out intValue))
                        dtRow["width"] = intValue;

                    if (Int32.TryParse(GetCellValueString("P" + i), out intValue))
                        dtRow["height"] = intValue;

                    if (Int32.TryParse(GetCellValueString("Q" + i), out intValue))
                        dtRow["depth"] = intValue;

                    if (Double.TryParse(GetCellValueString("R" + i), out value))
                        dtRow["weight"] = value;

                    dtRow["powerSupply"] = GetCellValueString("S" + i);

                    if (Double.TryParse(GetCellValueString("T" + i), out value))
                        dtRow["powerInput"] = value;

                    dtRow["remark"] = GetCellValueString("U" + i);

                    // The row joins the table only after all columns are filled, so a row cut
                    // short by an exception is dropped.
                    dt.Rows.Add(dtRow);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 엑셀파일을 처리하기 위한 시스템 초기화..
        /// </summary>
        /// <returns></returns>
        private bool Initialize()
        {
            // 엑셀 파일 처리하는 Application이 이미 초기화 되어 있다면 반납
            if (_excelApplication != null)
            {
                // Releases any earlier instance first, so the object never holds two Excel
                // applications at once.
                UnInitialize();
            }

            // This overload adds a new blank workbook instead of opening a file, and selects its
            // first sheet.
            try
            {
                //	엑셀 파일 처리하는 Application 생성
                _excelApplication = new Application();

                //	화면에 출력할 것인지에 대한 옵션(출력할 필요는 없다)
                _excelApplication.DisplayAlerts = false;

                // 작업대상 파일 Open
                _workBook = _excelApplication.Workbooks.Add();

                // 첫번째로 발견되는 Sheet를 default로 설정
                _workSheet = _workBook.Worksheets[1];
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 엑셀파일을 처리하기 위한 시스템 초기화..
        /// </summary>
        /// <returns></returns>
        private bool Initialize(string path)
        {
            // 엑셀 파일 처리하는 Application이 이미 초기화 되어 있다면 반납
            if (_excelApplication != null)
            {
                // Same release-first rule as the parameterless overload.
                UnInitialize();
            }

            // Unlike the other overload, this one leaves _workSheet unset, so the caller must
            // select a sheet before reading cells.
            try
            {
                //	엑셀 파일 처리하는 Application 생성
                _excelApplication = new Application();

                //	화면에 출력할 것인지에 대한 옵션(출력할 필요는 없다)
                _excelApplication.DisplayAlerts = false;

                // 작업대상 파일 Open
                _workBook = _excelApplication.Workbooks._Open(path);
            }
            catch (Exception )
            {
                // On failure _workBook may be null or unchanged; the caller has to cope with that.
                return false;
            }
            return true;
        }

        /// <summary>
        /// 엑셀파일 처리를 위한 Ap반납...
        /// </summary>
        /// <returns></returns>
        private bool UnInitialize()
        {
            // 아직 Application반납 안했으면...
            if (_excelApplication != null)
            {
                // If Quit or Dispose throws, the method returns false and the field stays
                // non-null, so a later call tries to release it again.
                try
                {
                    _excelApplication.Quit();
                    _excelApplication.Dispose();
                    _excelApplication = null;

                    // Excel Work Object release
                    GC.Collect();
                    // Collecting and then waiting for finalizers lets released COM wrappers
                    // finalize, so the Excel process can exit.
                    GC.WaitForPendingFinalizers();

                }
                catch (Exception)
                {
                    return false;
                }
            }

            return true;
        }

        private string GetCellValueString(object cell1)
        {
            try
            {
                // Takes an address such as "B4". An empty cell has a null Value, so ToString
                // throws and the catch returns "". An empty cell and a failed read both therefore
                // come back as "".
                return _workSheet.get_Range(cell1).Value.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
