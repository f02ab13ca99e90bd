/*
 * Fills and edits the unit grids of IndoorMgr. It moves ERVs between the project XML, reached
 * through XmlHandler, and the ugrdERV grid. It loads the FCU catalog into ugFCUModel and loads a
 * building's FCUs and chillers into the udsFCU and udsChiller data sources. The FCU and chiller
 * loaders find the building by key, clear their data source and then add rows by position, so
 * every Rows.Add call must keep its data source's column order. Chiller rows combine XML
 * attributes with a database query on OutdoorDVM, joined on the chiller's dbid, and ugFCUList
 * starts a drag-and-drop of its selected cells.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DVMPro.Data;
using DVMPro.Forms;
using DVMPro.Resources;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;

namespace DVMPro.UserControls
{
    /// <summary>
    /// IndoorMgr 에서 사용하는 모든 메서드와 보조 프로퍼티 함수를 포함하는 파셜 클래스
    /// Include CallHandlers and SubProperties for IndoorMgr class
    /// </summary>
    public partial class IndoorMgr : UserControl
    {
        #region UltraDataSource Event Handler
        /// <summary>
        /// Dissolves the ERV group named groupNM. Its indoor elements go back into the unit layout,
        /// the group element is deleted, and each grid row showing that group has its group name
        /// blanked. Nothing changes when the name is null or empty.
        /// </summary>
        private void RemoveERVGroup(string groupNM)
        {
            if (string.IsNullOrEmpty(groupNM)) return;

            XElement xUnitLayout = XmlHandler.GetElementOfUnitLayout();
            XElement xERVGroup = XmlHandler.GetElementOfERVGroup(groupNM);
            // Returning when either lookup fails leaves both the XML and the grid untouched, so
            // ERVs are never moved without their group also being removed.
            if (xUnitLayout == null || xERVGroup == null) return;

            // ERV 그룹안의 ERV들을 일반 보유리스트로 추가한 다음,
            IEnumerable<XElement> ervList = xERVGroup.Descendants(XmlHandler.DvmNameSpace + "indoor");
            // XElement.Add copies an element that already has a parent, so clones are appended to
            // the unit layout and the originals go away with the group below. Descendants finds
            // indoor elements at any depth in the group, not only direct children.
            foreach (XElement erv in ervList)
                xUnitLayout.Add(erv);

            // ERV 그룹을 삭제한다
            xERVGroup.Remove();

            // ERV그룹명을 변경하는 루틴에서 ERV 변경 루틴을 타지 않도록 조치한다.
            _bERVRemoveMode = true;

            // RERV그룹 셀을 모두 초기화 한다 (화면 표시)
            IEnumerable<UltraGridRow> ret = ugrdERV.Rows.AsEnumerable().Where(r => r.Cells["groupNM"].Value != DBNull.Value &&
                                                                                     r.Cells["groupNM"].Value.ToString() == groupNM);
            // Only rows whose groupNM equals the removed name exactly are reset. DBNull cells are
            // filtered out before ToString, so a row with no group never matches.
            foreach (var ultraGridRow in ret)
            {
                ultraGridRow.Cells["groupNM"].Value = "";
            }


            // The flag is set only around the cell writes above, so code that checks it sees
            // normal mode again once this method returns.
            _bERVRemoveMode = false;


        }

        /// <summary>
        /// 선택된 ERV를 화면에서 삭제하고, XML 트리에 추가한다.
        /// De-install selected ERV of UG-ERV grid, Then Reserved ERVLIst attach XML tree
        /// </summary>
        private void RemoveERVs()
        {
            var selRows = ugrdERV.Selected.Rows;
            // Deleting a row changes ugrdERV.Selected.Rows, so the selected rows are copied first
            // and the deletions run over the copy.
            List<UltraGridRow> removeList = new List<UltraGridRow>();

            // 삭제할 리스트를 먼저 만들어 놓는다.
            foreach (UltraGridRow row in selRows)
            {
                removeList.Add(row);
            }

            // The outcome depends on the row's group. A row with no group name is deleted. The
            // last remaining row of its group is kept with its unit cells cleared. One of several
            // rows in a group is deleted.
            foreach (var selRow in removeList)
            {
                var groupNM = "";
                // Both null and DBNull count as no group, and either leaves groupNM as the empty
                // string.
                if (selRow.Cells["groupNM"].Value != null && selRow.Cells["groupNM"].Value != DBNull.Value)
                    groupNM = selRow.Cells["groupNM"].Value.ToString();
                // 유효하지 않은 그룹명을 가지고 있으면, 그냥 지운다.
                if (string.IsNullOrEmpty(groupNM))
                {
                    // Delete(false) removes the row without showing the grid's confirmation
                    // prompt.
                    selRow.Delete(false);
                    continue;
                }

                // 해당 그룹 ERV의 수를 계산 - 하나이면 실제 ERV 정보 모두 초기화
                //  (하나 이상일 경우에는 ERV의 XML 태그를 그룹정보로 옮긴 다음 삭제한다.
                //   ERVCount에 종속된 테이블의 정보는 ERVCount 변경 이벤트에 통합되어 있다.)
                var ret = ugrdERV.Rows.AsEnumerable().AsEnumerable().Where(r => r.Cells["groupNM"].Value != DBNull.Value &&
                                                                                r.Cells["groupNM"].Value.ToString() == groupNM);
                // The count covers every grid row in the group, including this one, and is taken
                // again for each selected row. For example, if group A has rows r1 and r2 and both
                // are selected, r1 sees 2 and is deleted, then r2 sees 1 and is kept with cleared
                // cells.
                if (ret.Count() == 1)
                {
                    // ERV 그룹명을 업데이트하기 위해 그룹명을 통한 이벤트 핸들러를 실행시킨다.
                    udsERV_RowDelete(selRow.Cells["id"].Value.ToString());

                    // Only the unit cells are cleared, so the row and its groupNM cell stay and
                    // the group still appears in the grid without a unit.
                    selRow.Cells["id"].Value = System.DBNull.Value;
                    selRow.Cells["outdoorID"].Value = System.DBNull.Value;
                    selRow.Cells["odName"].Value = System.DBNull.Value;
                    selRow.Cells["odModelNM"].Value = System.DBNull.Value;
                    selRow.Cells["indoorID"].Value = System.DBNull.Value;
                    selRow.Cells["inName"].Value = System.DBNull.Value;
                    selRow.Cells["inModelNM"].Value = System.DBNull.Value;
                    selRow.Cells["coolingTC"].Value = System.DBNull.Value;
                    selRow.Cells["coolingSHC"].Value = System.DBNull.Value;
                    selRow.Cells["heatingTC"].Value = System.DBNull.Value;
                    selRow.Cells["fanAirflowTurbo"].Value = System.DBNull.Value;
                    selRow.Cells["temperEffCooling"].Value = System.DBNull.Value;
                    selRow.Cells["temperEffHeating"].Value = System.DBNull.Value;
                    selRow.Cells["elecHeatEffCooling"].Value = System.DBNull.Value;
                    selRow.Cells["elecHeatEffHeating"].Value = System.DBNull.Value;

                }
                else
                {
                    // Other rows still hold this group, so this row is removed outright and the
                    // group lives on in them.
                    selRow.Delete(false);
                }
                
                

            }
        }

        #endregion


        #region FCU List(Catalog)

        /// <summary>
        /// 환경설정에서 등록된 제품 리스트를 로드함
        /// </summary>
        internal void LoadFCUList()
        {
            // A new table is built on every call, so rebinding replaces the previous catalog
            // instead of appending to it.
            DataTable dtCatalog = CreateFCUListTable();
            DataSet ds = FCUManagement.LoadUserFCUList();
            // Only the first table of the returned DataSet is read, and each catalog row becomes
            // one grid row.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // The source column "name" fills modelNM. Each DBNull becomes 0 for numbers or an
                // empty string for text, so missing catalog fields show as 0 rather than blank.
                var modelNM = dr["name"] == DBNull.Value ? string.Empty : dr["name"].ToString();
                // count is 1 for every catalog entry and is not read from the source row.
                int count = 1;
                double ctc = (dr["coolingCpct"] == DBNull.Value ? 0 : Convert.ToDouble(dr["coolingCpct"].ToString()));
                double cshc = (dr["coolingSHCpct"] == DBNull.Value ? 0 : Convert.ToDouble(dr["coolingSHCpct"].ToString()));
                double htc = (dr["heatingCpct"] == DBNull.Value ? 0 : Convert.ToDouble(dr["heatingCpct"].ToString()));
                var type = dr["type"] == DBNull.Value ? string.Empty : dr["type"].ToString();
                double airflowRate = (dr["airflowRate"] == DBNull.Value ? 0 : Convert.ToDouble(dr["airflowRate"].ToString()));
                double ESP = (dr["esp"] == DBNull.Value ? 0 : Convert.ToDouble(dr["esp"].ToString()));
                double waterFlowRate = (dr["waterFlowRate"] == DBNull.Value ? 0 : Convert.ToDouble(dr["waterFlowRate"].ToString()));
                double waterVolume = (dr["waterVolume"] == DBNull.Value ? 0 : Convert.ToDouble(dr["waterVolume"].ToString()));
                var rows = (dr["rows"] == DBNull.Value ? string.Empty : dr["rows"].ToString());
                double faceArea = (dr["faceArea"] == DBNull.Value ? 0 : Convert.ToDouble(dr["faceArea"].ToString()));
                double pressDrop = (dr["pressDrop"] == DBNull.Value ? 0 : Convert.ToDouble(dr["pressDrop"].ToString()));
                double coilDia = (dr["coilDia"] == DBNull.Value ? 0 : Convert.ToDouble(dr["coilDia"].ToString()));
                double drain = (dr["drain"] == DBNull.Value ? 0 : Convert.ToDouble(dr["drain"].ToString()));
                // width, height and depth use Convert.ToInt32, so stored text such as "12.5"
                // throws FormatException instead of being rounded.
                int width = (dr["width"] == DBNull.Value ? 0 : Convert.ToInt32(dr["width"].ToString()));
                int height = (dr["height"] == DBNull.Value ? 0 : Convert.ToInt32(dr["height"].ToString()));
                int depth = (dr["depth"] == DBNull.Value ? 0 : Convert.ToInt32(dr["depth"].ToString()));
                double weight = (dr["weight"] == DBNull.Value ? 0 : Convert.ToDouble(dr["weight"].ToString()));
                var powerSupply = dr["powerSupply"] == DBNull.Value ? string.Empty : dr["powerSupply"].ToString();
                double powerInput = (dr["powerInput"] == DBNull.Value ? 0 : Convert.ToDouble(dr["powerInput"].ToString()));
                var remark = dr["remark"] == DBNull.Value ? string.Empty : dr["remark"].ToString();

                // DataRowCollection.Add assigns its 22 values by position, so this argument order
                // must match the column order in CreateFCUListTable.
                dtCatalog.Rows.Add(modelNM, count, ctc, cshc, htc, type, airflowRate, ESP, waterFlowRate, waterVolume,
                rows, faceArea, pressDrop, coilDia, drain, width, height, depth, weight, powerSupply, powerInput, remark);

            }

            // Assigning DataSource rebinds ugFCUModel to the new table, and the earlier rows are
            // not kept.
            ugFCUModel.DataSource = dtCatalog;
        }

        /// <summary>
        /// Builds the 22-column catalog table. Columns given only by name default to string, and
        /// the name-and-type pairs are typed. The order of the entries fixes the positions that
        /// LoadFCUList passes to Rows.Add.
        /// </summary>
        private DataTable CreateFCUListTable()
        {
            return new DataTable()
            {
                Columns =
                {
                    "modelNM",
                    {"count", typeof(int) },
                    {"coolingCpct", typeof(double) },
                    {"coolingSHCpct", typeof(double) },
                    {"heatingCpct", typeof(double) },
                    "type",
                    {"airflowRate", typeof(double) },
                    {"esp", typeof(double) },
                    {"waterFlowRate", typeof(double) },
                    {"waterVolume", typeof(double) },
                    "rows",
                    {"faceArea", typeof(double) },
                    {"pressDrop", typeof(double) },
                    {"coilDia", typeof(double) },
                    {"drain", typeof(double) },
                    {"width", typeof(int) },
                    {"height", typeof(int) },
                    {"depth", typeof(int) },
                    {"weight", typeof(double) },
                    "powerSupply",
                    {"powerInput", typeof(double) },
                    "remark"
                }
            };
        }


        #endregion


        #region FCU Control 09.01

        /// <summary>
        /// Loading of FCU 
        /// </summary>
        /// <param name="key"></param>
        public void LoadFCUs(string key)
        {
            // Building XML 요소
            XElement xBuilding = XmlHandler.GetElementOfBuilding(key);
            // Clearing first makes a reload of the same building replace its rows rather than
            // duplicate them.
            ResetGridFCU();

            #region 데이터 추출

            // Chiller에 Linked된 FCU 정보
            // ** Tip ** Use the variable way if you want to use multiple linq query or loop in one method
            var xLinkedFCU = XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout")
                            .Element(XmlHandler.DvmNameSpace + "unitLayout").Descendants(XmlHandler.DvmNameSpace + "fcu")
                            .Where(i => i.Parent.Name == (XmlHandler.DvmNameSpace + "chiller"))
                            .Select(i => new { fcuId = i.Attribute("id").Value, chillerId = i.Parent.Attribute("id").Value });

            // xLinkedFCU covers the whole project unit layout and keeps only fcu elements whose
            // direct parent is a chiller. The join pairs each FCU of the building with every
            // linked entry of the same id, or with null when there is none. An unlinked FCU
            // therefore still gives one row, and an id found under two chillers gives two.
            var allFCUs = from allFCU in xBuilding.Descendants(XmlHandler.DvmNameSpace + "fcu")// fcu를 기준으로 조인
                          from linkedFCU in // this part is same as LEFT JOIN
                              xLinkedFCU.Where(linkFCU => allFCU.Attribute("id").Value == linkFCU.fcuId).DefaultIfEmpty()
                          select new { allFCU, linkedFCU };


            // A room is used only when it is the FCU's direct parent; otherwise every room column
            // is DBNull. Attribute(...).Value throws NullReferenceException when the attribute is
            // absent. Each FCU must therefore carry id, name, modelNM, ctc, cshc, htc and
            // waterFlow, and each parent room must carry id, name, ctc, cshc, htc and chillerID.
            var select = from a in allFCUs
                         let xRoom = a.allFCU.Parent.Name == (XmlHandler.DvmNameSpace + "room") ? a.allFCU.Parent : null
                         select new
                         {
                             // FCU capacities and water flow stay as attribute strings here. An
                             // empty string becomes DBNull at the Rows.Add below instead of being
                             // converted.
                             fcuId = a.allFCU.Attribute("id").Value,
                             fcuName = a.allFCU.Attribute("name").Value,
                             modelNM = a.allFCU.Attribute("modelNM").Value,
                             ctc = a.allFCU.Attribute("ctc").Value,
                             cshc = a.allFCU.Attribute("cshc").Value,
                             htc = a.allFCU.Attribute("htc").Value,
                             waterFlow = a.allFCU.Attribute("waterFlow").Value,
                             chillerId = a.linkedFCU == null ? "" : a.linkedFCU.chillerId,

                             roomId = xRoom != null ? (object)xRoom.Attribute("id").Value : DBNull.Value,
                             roomName = xRoom != null ? (object)xRoom.Attribute("name").Value : DBNull.Value,
                             roomCtc = xRoom == null ? DBNull.Value : Globals.StringToDouble(xRoom.Attribute("ctc").Value) as object,
                             roomCshc = xRoom == null ? DBNull.Value : Globals.StringToDouble(xRoom.Attribute("cshc").Value) as object,
                             roomHtc = xRoom == null ? DBNull.Value : Globals.StringToDouble(xRoom.Attribute("htc").Value) as object,
                             roomChillerID = xRoom != null ? (object)xRoom.Attribute("chillerID").Value : DBNull.Value
                         };

            #endregion


            // 화면 로딩
            foreach (var res in select)
            {
                // Values are added by position and must follow the udsFCU column order; the
                // leading false lets the data source raise RowAdded.
                udsFCU.Rows.Add(false,
                                   res.fcuName, res.modelNM,
                                   string.IsNullOrEmpty(res.ctc) ? DBNull.Value : Units.ToDisplayCapacity(res.ctc),
                                   string.IsNullOrEmpty(res.cshc) ? DBNull.Value : Units.ToDisplayCapacity(res.cshc),
                                   string.IsNullOrEmpty(res.htc) ? DBNull.Value : Units.ToDisplayCapacity(res.htc),
                                   string.IsNullOrEmpty(res.waterFlow) ? DBNull.Value : Units.ToDisplayFlowRate(res.waterFlow),
                                   res.roomId, res.roomName,
                                   Units.ToDisplayCapacity(res.roomCtc), Units.ToDisplayCapacity(res.roomCshc), Units.ToDisplayCapacity(res.roomHtc),
                                   res.chillerId,
                                   res.fcuId);
            }



            // 실만들기(fcu가 없는 실) 추가
            var fcuNullRooms = xBuilding.Descendants(XmlHandler.DvmNameSpace + "room").Where(_r =>
                                                        _r.Descendants(XmlHandler.DvmNameSpace + "fcu").Count() == 0 &&
                                                        _r.Descendants(XmlHandler.DvmNameSpace + "indoor").Count() == 0);
            // Rooms holding neither an fcu nor an indoor element at any depth still get a row, so
            // such rooms are listed next to rooms that have FCUs. Here chillerID is optional and
            // becomes DBNull when absent.
            foreach (var room in fcuNullRooms)
            {
                // Uses the same fourteen positions as the FCU rows: the leading flag, six unit
                // columns, room id and name, three room capacities, chiller id and FCU id. In this
                // case the chiller id comes from the room's attribute, not from a linked chiller.
                udsFCU.Rows.Add(false,
                                   DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, // 배관 연결되지 않은 상태이므로 표시 안함
                                   room.Attribute("id").Value, room.Attribute("name").Value,
                                   Units.ToDisplayCapacity(room.Attribute("ctc").Value),
                                   Units.ToDisplayCapacity(room.Attribute("cshc").Value),
                                   Units.ToDisplayCapacity(room.Attribute("htc").Value),
                                   room.Attribute("chillerID") == null ? DBNull.Value : (object)room.Attribute("chillerID").Value,
                                   DBNull.Value);

            }



        }

        #endregion


        #region Chiller Control 09.02

        /// <summary>
        /// Loading of Chiller 09.02
        /// </summary>
        /// <param name="key"></param>
        public void LoadChillers(string key)
        {

            // Collects the numeric database ids of the sorted chillers as a comma-separated list
            // for the IN clause below.
            string chillerIDs = "";

            XElement xBuilding = XmlHandler.GetElementOfBuilding(key);

            // SpaceLayout에 존재하는 실외기를 unitLayout 순서대로 정렬하여 가져온다.
            List<XElement> xSortedChillers = new List<XElement>();

            // Filled through the ref argument. The join below keeps the order of this outer list,
            // so this order becomes the row order in udsChiller.
            XmlHandler.GetChiller_SpaceLayout_SortedByUnitLayout(ref xSortedChillers, key);



            foreach (var chl in xSortedChillers)
            {
                long dbid;
                // A chiller whose dbid is not a valid long is left out of the list. For example,
                // dbids "12", "abc" and "7" give "12,7". Such a chiller then finds no database row
                // in the join and gets no grid row.
                if (!long.TryParse(chl.Attribute("dbid").Value, out dbid))
                    continue;

                if (!string.IsNullOrEmpty(chillerIDs))
                {
                    chillerIDs += ",";
                }
                // InvariantCulture keeps the number free of culture-specific formatting inside the
                // SQL text.
                chillerIDs += dbid.ToString(System.Globalization.CultureInfo.InvariantCulture);

            }

            // Clearing before the query means a reload replaces the chiller rows instead of adding
            // to them.
            udsChiller.Rows.Clear();

            // An empty list would produce "in ()", which is not valid SQL, so "0" keeps the
            // statement well formed.
            if (string.IsNullOrEmpty(chillerIDs))
                chillerIDs = "0";

            string sql = $@"Select outdoorID, modelNM, coolingCpct, heatingCpct 
                                        From OutdoorDVM Where outdoorID in ({chillerIDs})";

            // Only the first table of the query result is used.
            DataTable dtChiller = Globals.DBHandler.GetDataSet(sql).Tables[0];

            // Inner join on the dbid text against outdoorID formatted as text, so a chiller with
            // no matching database row is dropped. Field<long> expects outdoorID to be a 64-bit
            // integer column.
            var query = from XElement_Data in xSortedChillers.AsEnumerable()
                        join DataTable_ChillerInfo in dtChiller.AsEnumerable() on
                        XElement_Data.Attribute("dbid").Value equals DataTable_ChillerInfo.Field<long>("outdoorID").ToString()
                        select new
                        {
                            // Attributes read without a null check, such as qty, sctc, mode and
                            // cOat, must exist on every chiller or Value throws. The optional ones
                            // (load totals, user EWT and flow values, EWT input options) become
                            // empty strings when absent. A NULL heatingCpct becomes 0, while
                            // coolingCpct is converted directly.
                            id = XElement_Data.Attribute("id").Value,
                            dbid = XElement_Data.Attribute("dbid").Value,
                            name = XElement_Data.Attribute("name").Value,
                            modelNM = DataTable_ChillerInfo.Field<string>("modelNM"),
                            qty = XElement_Data.Attribute("qty").Value,
                            cLoadTotal = XElement_Data.Attribute("cLoadTotal") == null ? string.Empty : XElement_Data.Attribute("cLoadTotal").Value,
                            hLoadTotal = XElement_Data.Attribute("hLoadTotal") == null ? string.Empty : XElement_Data.Attribute("hLoadTotal").Value,
                            cbRateCool = XElement_Data.Attribute("cbRateCool").Value,
                            cbRateHeat = XElement_Data.Attribute("cbRateHeat").Value,
                            coolingCpct = Convert.ToDouble(DataTable_ChillerInfo.Field<object>("coolingCpct")),
                            heatingCpct = DataTable_ChillerInfo.IsNull("heatingCpct") ? 0 : Convert.ToDouble(DataTable_ChillerInfo.Field<object>("heatingCpct")), // 냉동기 heating 용량 0 여부 체크
                            sctc = XElement_Data.Attribute("sctc").Value,
                            shtc = XElement_Data.Attribute("shtc").Value,
                            scpi = XElement_Data.Attribute("scpi").Value,
                            shpi = XElement_Data.Attribute("shpi").Value,
                            mode = XElement_Data.Attribute("mode").Value,
                            pumpIncluded = XElement_Data.Attribute("pumpIncluded").Value,
                            cOat = XElement_Data.Attribute("cOat").Value,
                            hOat = XElement_Data.Attribute("hOat").Value,
                            cLwt = XElement_Data.Attribute("cLwt").Value,
                            hLwt = XElement_Data.Attribute("hLwt").Value,
                            cEwtUser = XElement_Data.Attribute("cEwtUser") == null ? string.Empty : XElement_Data.Attribute("cEwtUser").Value,
                            hEwtUser = XElement_Data.Attribute("hEwtUser") == null ? string.Empty : XElement_Data.Attribute("hEwtUser").Value,
                            cEwt = XElement_Data.Attribute("cEwt").Value,
                            hEwt = XElement_Data.Attribute("hEwt").Value,

                            cFlowRateUser = XElement_Data.Attribute("cFlowRateUser") == null ? string.Empty : XElement_Data.Attribute("cFlowRateUser").Value,
                            hFlowRateUser = XElement_Data.Attribute("hFlowRateUser") == null ? string.Empty : XElement_Data.Attribute("hFlowRateUser").Value,
                            cFlowRate = XElement_Data.Attribute("cFlowRate").Value,
                            hFlowRate = XElement_Data.Attribute("hFlowRate").Value,

                            cInputEWTOpt = XElement_Data.Attribute("cInputEWTOpt") == null ? string.Empty : XElement_Data.Attribute("cInputEWTOpt").Value,
                            hInputEWTOpt = XElement_Data.Attribute("hInputEWTOpt") == null ? string.Empty : XElement_Data.Attribute("hInputEWTOpt").Value,

                            cPressure = XElement_Data.Attribute("cPressure").Value,
                            hPressure = XElement_Data.Attribute("hPressure").Value,
                            glycolType = XElement_Data.Attribute("glycolType").Value,
                            glycolRatio = XElement_Data.Attribute("glycolRatio").Value,
                            applyDefrost = XElement_Data.Attribute("applyDefrost").Value,
                            alt = XElement_Data.Attribute("alt").Value
                        };


            // Most empty strings become DBNull. mode defaults to "1" and both EWT input options
            // default to "true", so those columns always hold a value. Database capacities and the
            // parsed sctc and shtc go through Units.ToDisplayCapacity before display.
            foreach (var data in query)
            {
                udsChiller.Rows.Add(false, data.id, data.dbid, data.name, data.modelNM,
                                    string.IsNullOrEmpty(data.qty) ? DBNull.Value : (object)data.qty,
                                    data.cLoadTotal == "" ? DBNull.Value : (object)Globals.StringToDouble(data.cLoadTotal),
                                    data.hLoadTotal == "" ? DBNull.Value : (object)Globals.StringToDouble(data.hLoadTotal),
                                    data.cbRateCool == "" ? DBNull.Value : (object)Globals.StringToDouble(data.cbRateCool),
                                    data.cbRateHeat == "" ? DBNull.Value : (object)Globals.StringToDouble(data.cbRateHeat),
                                    string.IsNullOrEmpty(data.mode) ? "1" : data.mode,
                                    Units.ToDisplayCapacity(data.coolingCpct),
                                    Units.ToDisplayCapacity(data.heatingCpct),
                                    data.sctc == "" ? DBNull.Value : Units.ToDisplayCapacity(Globals.StringToDouble(data.sctc)),
                                    data.shtc == "" ? DBNull.Value : Units.ToDisplayCapacity(Globals.StringToDouble(data.shtc)),
                                    data.scpi == "" ? DBNull.Value : (object)data.scpi,
                                    data.shpi == "" ? DBNull.Value : (object)data.shpi,
                                    data.pumpIncluded,
                                    data.cOat == "" ? DBNull.Value : (object)data.cOat, // 설정안함이 기본값
                                    data.hOat == "" ? DBNull.Value : (object)data.hOat,
                                    data.cLwt == "" ? DBNull.Value : (object)data.cLwt,
                                    data.hLwt == "" ? DBNull.Value : (object)data.hLwt,
                                    data.cEwtUser == "" ? DBNull.Value : (object)data.cEwtUser,
                                    data.hEwtUser == "" ? DBNull.Value : (object)data.hEwtUser,
                                    data.cEwt == "" ? DBNull.Value : (object)data.cEwt,
                                    data.hEwt == "" ? DBNull.Value : (object)data.hEwt,
                                    data.cFlowRateUser == "" ? DBNull.Value : (object)data.cFlowRateUser,
                                    data.hFlowRateUser == "" ? DBNull.Value : (object)data.hFlowRateUser,
                                    data.cFlowRate == "" ? DBNull.Value : (object)data.cFlowRate,
                                    data.hFlowRate == "" ? DBNull.Value : (object)data.hFlowRate,
                                    data.cInputEWTOpt == "" ? "true" : data.cInputEWTOpt,
                                    data.hInputEWTOpt == "" ? "true" : data.hInputEWTOpt,
                                    data.cPressure == "" ? DBNull.Value : (object)data.cPressure,
                                    data.hPressure == "" ? DBNull.Value : (object)data.hPressure,
                                    data.glycolType, data.glycolRatio,
                                    data.applyDefrost, data.alt);

                // This loop runs after each added chiller and covers every row present in
                // ugChiller at that moment. With three chillers, the first row is recolored three
                // times.
                foreach (UltraGridRow row in this.ugChiller.Rows)
                {
                    RefreshChillerColor(row);
                }


            }



        }



        #endregion


        #region TC Split
        /// <summary>
        /// Clears udsFCU only when it exists and has rows. A null data source is left alone instead
        /// of being dereferenced.
        /// </summary>
        private void ResetGridFCU()
        {
            if (udsFCU != null)
                if (udsFCU.Rows.Count > 0)
                    udsFCU.Rows.Clear();

        }

        #endregion

        /// <summary>
        /// CapM-6321 Drag & Drop FCU in FCU catalog on empty room
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugFCUList_SelectionDrag(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A drag starts only when at least one cell is selected. The selected cells collection
            // itself is the drag data, and all drag effects are allowed so the drop target picks
            // the one that applies.
            if (ugFCUList.Selected.Cells.Count > 0)
                DoDragDrop(ugFCUList.Selected.Cells, DragDropEffects.All);
        }
    }
}
