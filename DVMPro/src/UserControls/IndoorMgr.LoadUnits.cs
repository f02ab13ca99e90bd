/*
 * Loads one building's units from the project XML into this manager's grids, and writes edits made
 * in the space grid back to that XML. Selecting a building tab passes the tab key to each Load
 * method in a fixed order. LoadOutdoors and LoadIndoors each collect the numeric dbid values of
 * the XML units into one IN list and run a single SQL query for catalog data. They then join the
 * rows back to the XML by id and fill udsOutdoor, udsIndoor and udsERV. The space data-source
 * handlers act only while _isSpaceInEditMode is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Linq;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinDataSource;

using DVMPro.Data;

namespace DVMPro.UserControls
{
    public partial class IndoorMgr : UserControl
    {
		/// <summary>
		/// Rebinds ugModel whenever the focused item in lvindoor changes. With no focused item,
		/// GetmodelNM_ERV runs with an empty tag. Otherwise the class code in cmbOdrClass1 picks
		/// the query, and the focused item's Tag is passed to it. The indoor count is recalculated
		/// only when the result has rows.
		/// </summary>
		private void lvindoor_SelectedIndexChanged(object sender, EventArgs e)
		{
			DataSet ds;
			if (lvindoor.FocusedItem == null)
				#region ERV 일때
				ds = GetmodelNM_ERV("");
			else
			{
				// Code "04" goes to the ERV query and "03" to the CAC query. Any other code goes
				// to the DVM query, which also receives the code itself. SelectedValue must be set
				// here, because ToString is called on it.
				switch (cmbOdrClass1.SelectedValue.ToString())
				{
					case "04":
						ds = GetmodelNM_ERV(lvindoor.FocusedItem.Tag.ToString());
						break;
					case "03":
						ds = GetmodelNM_CAC(lvindoor.FocusedItem.Tag.ToString());
						break;
					default:
						ds = GetmodelNM_DVM(lvindoor.FocusedItem.Tag.ToString(), cmbOdrClass1.SelectedValue.ToString());
						break;
				}
			}
			#endregion
			// Only the first table of the returned set is bound, so each query must return at
			// least one table.
			ugModel.DataSource = ds.Tables[0];
			if (ds.Tables[0].Rows.Count>0)
				CalculateIndoorCount(IsEmptyRoom());
		}

        /// <summary>
        /// Nothing loads until a project document exists. A tab with a null or empty key, or the
        /// key "new", loads nothing. Any other key is treated as a building id, and spaces,
        /// outdoors, indoors, chillers and FCUs are loaded in that order.
        /// </summary>
        private void utabBuilding_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            if (XmlHandler.XDocProj == null) return;

            // An indoor selection in progress is cleared before the grids are refilled for another
            // building.
            if (_bIndoorSelectionMode) 
				ClearAllSelectionInfo();
			
			if (e.Tab != null && !string.IsNullOrEmpty(e.Tab.Key))
            {
                if (e.Tab.Key != "new")
                {
					LoadSpaces			(e.Tab.Key);
					LoadOutdoors		(e.Tab.Key);
					LoadIndoors			(e.Tab.Key);
					LoadChillers		(e.Tab.Key);
					LoadFCUs			(e.Tab.Key);
					// The copy manager's building key is updated only after all five loads for the
					// new tab have run.
					_sCopyMgr.BuildKey = e.Tab.Key;
                }
            }
        }
        // 건물로 로드 할떄 선택된 탭의 Key값을 (Building id)XDocProj에서 검색하여 있으면 해당 실외기 목록을 그리드 리스트에 불러오고 트리형식으로 보여준다.  <- outdoor : BUilding node에서 outdoor node 찾아서 순환함
        public void LoadOutdoors(string key)
        {
            // Comma-separated outdoor dbid list that becomes the IN clause of the query below.
            string outdoorDbIdSet = "";
            // 해당 탭의 인덱스 값을 id로 잡고 XDocProj에서 XelementObject Build 를 가져옴
            XElement buildingElement = XmlHandler.GetElementOfBuilding(key);

            var outdoorsList = new List<XElement>();
            // Fills outdoorsList through the ref argument with this building's outdoor elements,
            // in unit-layout order.
            XmlHandler.GetODU_SpaceLayout_SortedByUnitLayout(ref outdoorsList, key, false);

            #region 건물의 실외기 리스트 DB 조회용 DB WHERE 문 생성
            foreach (XElement xElement in outdoorsList) // 실외기 -> DB -> coolingCpct, heatingCpct
            {
                long outdoorDbId;
                // Only dbid values that parse as long are added. For example, dbids "500001" and
                // "abc" give "500001,". Every outdoor element must carry a dbid attribute, because
                // its Value is read directly.
                if (long.TryParse(xElement.Attribute("dbid").Value, out outdoorDbId))
                    outdoorDbIdSet += outdoorDbId + ",";
            }

            // The outdoor rows are cleared before refilling, so reloading the same building does
            // not duplicate rows.
            udsOutdoor.Rows.Clear();

            // The trailing comma is removed, so "500001,500002," becomes "500001,500002". An empty
            // list becomes "0", so the IN clause is never empty.
            if (string.IsNullOrEmpty(outdoorDbIdSet))
                outdoorDbIdSet = "0";
            else
                outdoorDbIdSet = outdoorDbIdSet.Substring(0, outdoorDbIdSet.Length - 1);
            #endregion

            // The same id list is run against OutdoorDVM and CAC. CAC columns are renamed so both
            // halves of the Union share one shape. Null CAC capacities become 0, and CAC rows
            // carry 0 for volLower and volUpper. Union, unlike Union All, also drops duplicate
            // rows.
            string dbQry = string.Format(@"Select outdoorID, modelNM, coolingCpct, heatingCpct, volLower, volUpper 
                                        From OutdoorDVM Where outdoorID in ({0})
                                        Union
                                        Select cacID As outdoorID, odModelNM As modelNM, 
                                        IFNULL(coolingCpctStd,0) As coolingCpct,
                                        IFNULL(heatingCpctStd,0) As heatingCpct,
                                        0 As volLower, 0 As volUpper From CAC Where cacID in ({0})", outdoorDbIdSet);

            DataTable outdoorsTbl = Globals.DBHandler.GetDataSet(dbQry).Tables[0];

            // This is an inner join on text: the dbid attribute must equal outdoorID written as a
            // long, so "0500001" would not match 500001. An outdoor with no matching DB row gets
            // no grid row. The four hybrid and sysType attributes are optional and get the
            // defaults shown. The other attributes read here must exist on every outdoor.
            var outlist = 
                from o in outdoorsList.AsEnumerable() // 건물의 실외기 리스트 (frame xml 내용)
                join t in outdoorsTbl.AsEnumerable() on o.Attribute("dbid").Value.ToString() equals t.Field<long>("outdoorID").ToString() //  DB 실외기 리스트(DB 내용) 조인 frame.dbid = DB.id
                select new { id = o.Attribute("id").Value.ToString(), // outdoor_x1
                             dbid = o.Attribute("dbid").Value.ToString(), // 50000X
                             name = o.Attribute("name").Value.ToString(),  // Outdoor-x1
                             modelNM = t.Field<string>("modelNM"), // General-x
                             cpCool = Convert.ToDouble(t.Field<object>("coolingCpct")),
                             cpHeat = t.IsNull("heatingCpct") ? 0 : Convert.ToDouble(t.Field<object>("heatingCpct")),
                             cbRateCool = o.Attribute("cbRateCool").Value,
                             cbRateHeat = o.Attribute("cbRateHeat").Value,
                             volLower = t.IsNull("volLower") ? 0 : Convert.ToDouble(t.Field<object>("volLower")),
                             sctc = o.Attribute("sctc").Value,
                             shtc = o.Attribute("shtc").Value,
                             cbHyRateCool = (o.Attribute("cbHyRateCool") == null ? "0.00" : o.Attribute("cbHyRateCool").Value),
                             cbHyRateHeat = (o.Attribute("cbHyRateHeat") == null ? "0.00" : o.Attribute("cbHyRateHeat").Value),
                             cbHyConcurrent = (o.Attribute("cbHyConcurrent") == null ? "1" : o.Attribute("cbHyConcurrent").Value),
                             sysType = (o.Attribute("sysType") == null ? "" : o.Attribute("sysType").Value),
                             volUpper = t.IsNull("volUpper") ? 0 : Convert.ToDouble(t.Field<object>("volUpper"))
                };

            // Each joined outdoor adds one parent row to udsOutdoor, followed by its child indoor
            // rows.
            foreach (var outdoor in outlist)
            {
                // An empty attribute becomes DBNull, so the grid cell stays blank instead of
                // showing a parsed number.
                object cbRateCool = (outdoor.cbRateCool == "") ? DBNull.Value : (object)Globals.StringToDouble(outdoor.cbRateCool);
                object cbRateHeat = 0.0;

                // An empty cbRateHeat gives DBNull. When cbHyConcurrent is "0", the heating rate
                // comes from cbHyRateHeat instead; otherwise cbRateHeat is parsed. For example,
                // cbRateHeat "95", cbHyConcurrent "0" and cbHyRateHeat "80" give 80.
                if (outdoor.cbRateHeat == "")
                    cbRateHeat = DBNull.Value;
                else if (outdoor.cbHyConcurrent == "0")
                    cbRateHeat = (string.IsNullOrEmpty(outdoor.cbHyRateHeat)) ? DBNull.Value : (object)Globals.StringToDouble(outdoor.cbHyRateHeat);
                else
                    cbRateHeat = (outdoor.cbRateHeat == "") ? DBNull.Value : (object)Globals.StringToDouble(outdoor.cbRateHeat);

                // 실외기
                // 데이터 set 에서 row 를 리턴해준다 여기서는 return udsOutdoor.Rows.Add(false, value..(object)[]) - UltraDataRow : // outdoor 행 추가 : 실외기 리스트
                UltraDataRow udr = udsOutdoor.Rows.Add(false, new object[]{outdoor.id, outdoor.dbid, outdoor.name, outdoor.modelNM,
                                                                       Units.ToDisplayCapacity(outdoor.cpCool), 
                                                                       Units.ToDisplayCapacity(outdoor.cpHeat),
                                                                       outdoor.sctc == "" ? DBNull.Value : Units.ToDisplayCapacity(Globals.StringToDouble(outdoor.sctc)),
                                                                       outdoor.shtc == "" ? DBNull.Value : Units.ToDisplayCapacity(Globals.StringToDouble(outdoor.shtc)),
                                                                       cbRateCool,
                                                                       cbRateHeat,
                                                                       outdoor.volLower,
																	   // Hybrid 직전 연결 outdoor
																	   (string.IsNullOrEmpty(outdoor.cbHyRateCool)) ? DBNull.Value : (object) Globals.StringToDouble(outdoor.cbHyRateCool),
																	   (string.IsNullOrEmpty(outdoor.cbHyRateHeat)) ? DBNull.Value : (object) Globals.StringToDouble(outdoor.cbHyRateHeat),
                                                                       // Hybrid 동시구동 여부
																	   (string.IsNullOrEmpty(outdoor.cbHyConcurrent)) ? DBNull.Value : (object) Convert.ToInt32(outdoor.cbHyConcurrent), //하이브리드 동시구동 여부
																	   // 지역난방 시스템 타입
																	   // 2013.09.30 추가
																	   outdoor.sysType,
																	   outdoor.volUpper });

                #region sub grid에 실내기 row 추가 // 실외기 별 로 적용되는 한 줄
                // Finds the unitLayout outdoor with the same id and takes every indoor beneath it
                // at any depth. This needs the layout and unitLayout elements to exist.
                var inds = XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout").Element(XmlHandler.DvmNameSpace + "unitLayout").Elements(XmlHandler.DvmNameSpace + "outdoor").Where(awm => awm.Attribute("id").Value == outdoor.id).Descendants(XmlHandler.DvmNameSpace + "indoor");
                // Keeps only linked indoors that also exist in this building, and takes the
                // building's element for the name. The sort is on the id as text, so "indoor_10"
                // comes before "indoor_2".
                var qinlist = from i in inds
                              join fi in buildingElement.Descendants(XmlHandler.DvmNameSpace + "indoor") on i.Attribute("id").Value equals fi.Attribute("id").Value orderby fi.Attribute("id").Value
                              select fi;

                foreach (var i in qinlist)
                {
                    // Each indoor becomes a child row in the "indoor" band under the outdoor row
                    // just added.
                    udr.GetChildRows("indoor").Add(false, new object[] { i.Attribute("id").Value, 
                                                                         i.Attribute("name").Value
                                                                       });
                }
                #endregion sub grid

                #region 실외기 리스트 오류/경고값 표시
                // This runs inside the outdoor loop, so every row in ugrdOutdoor is recoloured
                // after each outdoor is added. With no outdoors, no row is recoloured.
                foreach (UltraGridRow row in ugrdOutdoor.Rows)
                {
                    RefreshOutdoorColor(row);
                }
                #endregion
            }
        }

        // 실내기로 로드, 우선 공간노드를 찾아서 연결관계에 있는 실내기 정보를 실내기 DB에서 불러오고 노드에 실내기가 없는 노드도 확인하여 목록에서 보여줌
        public void LoadIndoors(string key)
        {
            // Counts the rows this method adds to udsERV and is used as the index of the newest
            // one. That matches the added row only while udsERV held no rows before the first Add.
            int iRowIndex = 0;
            // Comma-separated indoor dbid list that fills all three IN clauses of the catalog
            // query.
            string inIds = "";
            // 건물의 ID 를 구한다
            XElement buildingElement = XmlHandler.GetElementOfBuilding(key);

			// The grids are reset before the building's indoors are added.
			ResetGrid();

            #region 실내기 ..연결관계DB 검색 : 실외기에 연결된 실내기 검색 (xml 실내기 리스트에서 , 건물정보가 아닌 node 정보에서 연결 정보를 가지고 옴)
            // frame -layout - unitLayout 하위의 outdoor 하위의..indoor 노드를 구한다
            var xLinkIndoor = XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout").Element(XmlHandler.DvmNameSpace + "unitLayout").Descendants(XmlHandler.DvmNameSpace + "indoor").Where(i => i.Parent.Name == XmlHandler.DvmNameSpace + "outdoor").Select(i => new { indoorId = i.Attribute("id").Value,
                                                                                                                                                                                            outdoorId = i.Parent.Attribute("id").Value });
            #endregion

            #region DB string 쿼리 생성 - 실내기 DB 무결성검색문 문자열 생성
            // A left join from every indoor in the building to the unit-layout links. An indoor
            // under no outdoor gets a null linkIndoor through DefaultIfEmpty. An indoor id listed
            // under two outdoors would yield two entries.
            var builInds = from allIndoor in buildingElement.Descendants(XmlHandler.DvmNameSpace + "indoor")
                           from linkIndoor in xLinkIndoor.Where(linkIndoor => allIndoor.Attribute("id").Value == linkIndoor.indoorId).DefaultIfEmpty()
                           select new
                           {
                               allIndoor,
                               linkIndoor // 실내기 LINK(연관 실내기, 실외기)
                           };

            // xRoom is set only when the indoor's direct parent is a room. Indoors nested deeper,
            // or under another element, carry no room data.
            var bInOrdInd = from a in builInds
                            select new
                            {
                                a,
                                xRoom = (a.allIndoor.Parent.Name == XmlHandler.DvmNameSpace + "room") ? a.allIndoor.Parent : null
                            };

            // Flattens each entry into plain values. An unlinked indoor gets "" as outdoorId, and
            // a missing room turns all room fields into DBNull. The ctc, cshc and htc room values
            // are parsed to doubles. The sctc, scshc and shtc attributes must exist on every
            // indoor.
            var xd = from a in bInOrdInd
                     select new
                     {
                         indoorId = a.a.allIndoor.Attribute("id").Value,
                         indoorName = a.a.allIndoor.Attribute("name").Value,
                         indoorDbId = a.a.allIndoor.Attribute("dbid").Value,
                         sctc = a.a.allIndoor.Attribute("sctc").Value,
                         scshc = a.a.allIndoor.Attribute("scshc").Value, 
                         shtc = a.a.allIndoor.Attribute("shtc").Value, 
                         outdoorId = (a.a.linkIndoor == null ? "" : a.a.linkIndoor.outdoorId),
                         roomId = a.xRoom == null ? DBNull.Value : (object)a.xRoom.Attribute("id").Value,
                         roomName = a.xRoom == null ? DBNull.Value : (object)a.xRoom.Attribute("name").Value,
                         roomCtc = a.xRoom == null ? DBNull.Value : (object)Globals.StringToDouble(a.xRoom.Attribute("ctc").Value),
                         roomCshc = a.xRoom == null ? DBNull.Value : (object)Globals.StringToDouble(a.xRoom.Attribute("cshc").Value),
                         roomHtc = a.xRoom == null ? DBNull.Value : (object)Globals.StringToDouble(a.xRoom.Attribute("htc").Value)
                     };
            #endregion

            // For example, dbids "1013", "x" and "1003" give "1013,1003". Non-numeric ids are
            // skipped, and duplicate ids stay in the list.
            foreach (var x in xd)
            {
                long indoorDbId;
                if (!long.TryParse(x.indoorDbId, out indoorDbId))
                    continue;

                if (inIds != "")
                    inIds += ",";

                inIds += indoorDbId; // 1013,1003,10031.... formating 된 dbId
            }
            // With no numbered indoors the list becomes "0", so the query stays valid and the
            // empty-room and empty-group rows are still added.
            if (inIds == "")
                inIds = "0"; // 아직 추가된 실내기 없음	

            // One query spans IndoorDVM, CAC and IndoorERV with the same id list. Type is 0 for
            // the first two and 1 for IndoorERV, and this decides which grid an indoor goes to.
            // ERV rows have null capacities, while DVM and CAC rows have null airflow and
            // efficiency values. The CAC outdoor class is the first two characters of
            // outdoorClass2BCD. Union All keeps every row, so an id found in several tables gives
            // several rows.
            string dbQry = string.Format(@"Select indoorID, modelNM, 0 as Type, coolingCpct, coolingSHCpct, heatingCpct,
                                /*
                                Case SubStr(indoorClass2BCD,1,2)
                                When '28' Then reheatHeatingCpct
                                Else heatingCpct
                                End as heatingCpct,
                                */
                                null as fanAirflowTurbo, 
                                null as temperEffCooling, null as temperEffHeating, null as elecHeatEffCooling, null as elecHeatEffHeating,
                                outdoorClass1BCD
                                From IndoorDVM Where indoorID in ({0}) 
                                Union All
                                Select cacID as indoorID, modelNM, 0 as Type, coolingCpctStd as coolingCpct, coolingSHCpct, heatingCpctStd as heatingCpct,
                                null as fanAirflowTurbo, null as temperEffCooling, null as temperEffHeating, null as elecHeatEffCooling, null as elecHeatEffHeating,
                                Substr(outdoorClass2BCD,1,2) as outdoorClass1BCD
                                From CAC Where cacID in ({1}) 
                                Union All
                                Select indoorID, modelNM, 1 as Type, null as coolingCpct, null as coolingSHCpct, null as heatingCpct,
                                fanAirflowTurbo, temperEffCooling, temperEffHeating, elecHeatEffCooling, elecHeatEffHeating,
                                outdoorClass1BCD
                                From IndoorERV Where indoorID in ({2});", inIds, inIds, inIds);


			// All catalog rows land in the first table; each indoor is then looked up in it by
			// indoorID.
			DataSet ds = Globals.DBHandler.GetDataSet(dbQry); // 실내기 테이블

            #region qry에 의해 확인된 indoors(dbId)을 잘 나눠서 각각 표시해줌
            foreach (var x in xd)
            {
				// Only the first matching row is used. Which table it comes from decides the grid
				// the indoor goes to. Indoors without a numeric dbid or a matching row are skipped.
				long dbIdValue;
				DataRow[] drs;
				if (!long.TryParse(x.indoorDbId, out dbIdValue) || (drs = ds.Tables[0].Select("indoorID=" + dbIdValue)).Length == 0)
					continue;
				DataRow dr = drs[0]; // DB Id로 사용한 실내기 어떤 모델 실내기인지 선정

                // Type "0" rows, from IndoorDVM and CAC, go to udsIndoor; Type 1 rows, from
                // IndoorERV, go to udsERV.
                if (dr["Type"].ToString() == "0")
                {// DVM 실내기/CAC 인 경우 LayoutRoom indoor Rows에 refresh !!!
                    // Values follow udsIndoor's column order: ids, two empty strings, DBNull,
                    // dbid, name, model, three catalog capacities, three set capacities, room id
                    // and name, three room capacities, and the outdoor class. A blank sctc, scshc
                    // or shtc becomes DBNull.
                    udsIndoor.Rows.Add(false, new object[]{ 
                                                            // 실내기 ID, 실외기 ID, 이름, DBID, ODDBID, DVM INDOOR ID, 실내기 이름,  실은행
                                                            x.indoorId, x.outdoorId, "", "", System.DBNull.Value, x.indoorDbId, x.indoorName, dr["modelNM"],
                                                            // 냉난방
                                                            // udsIndoor 배열에 실내기 정보 표시
															// 실외기별로 실내기 수 만큼
                                                             Units.ToDisplayCapacity(dr["coolingCpct"]), 
                                                             Units.ToDisplayCapacity(dr["coolingSHCpct"]), 
                                                             Units.ToDisplayCapacity(dr["heatingCpct"]),
                                                             // 설정 냉난방
                                                             (string.IsNullOrEmpty(x.sctc)) ? DBNull.Value : Units.ToDisplayCapacity(Globals.StringToDouble(x.sctc)), 
                                                             (string.IsNullOrEmpty(x.scshc)) ? DBNull.Value : Units.ToDisplayCapacity(Globals.StringToDouble(x.scshc)), 
                                                             (string.IsNullOrEmpty(x.shtc)) ? DBNull.Value : Units.ToDisplayCapacity(Globals.StringToDouble(x.shtc)), 
                                                            // 실의 ID, 이름, 설정 냉난방 
                                                             x.roomId, 
                                                             x.roomName, 
                                                             Units.ToDisplayCapacity(x.roomCtc), 
                                                             Units.ToDisplayCapacity(x.roomCshc), 
                                                             Units.ToDisplayCapacity(x.roomHtc), 
                                                             // 외기 정보
                                                             dr["outdoorClass1BCD"]
                    });
                }
                else
                {
                    // ERV rows are added empty and then filled cell by cell, addressed through
                    // iRowIndex.
                    UltraDataSource uds = udsERV;
                    
                    uds.Rows.Add();
                    uds.Rows[iRowIndex]["id"] = x.indoorId;

                    // An indoor found in no ERV group gets a blank group name. _bERVRemoveMode is
                    // true only while that blank is written and is cleared right after.
                    string groupNM = XmlHandler.GetERVGroupName(x.indoorId);
                    if (!string.IsNullOrEmpty(groupNM))
                    {
                        uds.Rows[iRowIndex]["groupNM"] = groupNM;
                    }
                    else
                    {
                        _bERVRemoveMode = true;
                        uds.Rows[iRowIndex]["groupNM"] = "";
                        _bERVRemoveMode = false;
                    } 
                    
                    uds.Rows[iRowIndex]["indoorID"] = x.indoorDbId;
                    uds.Rows[iRowIndex]["inName"] = x.indoorName;
                    if (!string.IsNullOrEmpty(x.indoorDbId))
                    {
                        dr = ds.Tables[0].Select("indoorID=" + x.indoorDbId)[0];
                        // The model name is copied from the catalog row selected for this dbid.
                        uds.Rows[iRowIndex]["inModelNM"] = dr["modelNM"];
                    }

                    // IndoorERV rows return null capacities, and these are passed through
                    // ToDisplayCapacity unchanged in kind. Airflow is converted with
                    // ToDisplayAirVolume, and the four efficiency values are copied without
                    // conversion.
                    uds.Rows[iRowIndex]["coolingTC"] = Units.ToDisplayCapacity(dr["coolingCpct"]);
                    uds.Rows[iRowIndex]["coolingSHC"] = Units.ToDisplayCapacity(dr["coolingSHCpct"]);
                    uds.Rows[iRowIndex]["heatingTC"] = Units.ToDisplayCapacity(dr["heatingCpct"]);
                    uds.Rows[iRowIndex]["fanAirflowTurbo"] = Units.ToDisplayAirVolume(dr["fanAirflowTurbo"]);
                    uds.Rows[iRowIndex]["temperEffCooling"] = dr["temperEffCooling"];
                    uds.Rows[iRowIndex]["temperEffHeating"] = dr["temperEffHeating"];
                    uds.Rows[iRowIndex]["elecHeatEffCooling"] = dr["elecHeatEffCooling"];
                    uds.Rows[iRowIndex]["elecHeatEffHeating"] = dr["elecHeatEffHeating"];

                    // The index advances only when an ERV row was added, keeping it aligned with
                    // the last udsERV row.
                    iRowIndex++;
                }
            }
            #endregion refreshing

			{// LayoutRoom indoor 없는 case : 실외기에 미연결 실내기 고려 추가
				#region 1. unit layout 빈 공간 요소 생성 - LayoutRoom indoor 없는 case
				// Rooms in this building that contain no indoor at any depth.
				var qEmptyRooms = from r in buildingElement.Descendants(XmlHandler.DvmNameSpace + "room")// 실
								  where r.Descendants(XmlHandler.DvmNameSpace + "indoor").Count() == 0
								  select r;
				foreach (var emptyRoom in qEmptyRooms)
				{
					// A room gets a placeholder row only when its chillerID attribute exists and
					// is "" or "-1". Rooms without the attribute, and rooms holding any other
					// chiller id, are skipped.
					if (emptyRoom.Attribute("chillerID") != null)
					{
						if ((emptyRoom.Attribute("chillerID").Value == "")
							|| (emptyRoom.Attribute("chillerID").Value == "-1"))
						{
							// The room must also have no child elements of any kind. For example,
							// a room with chillerID "-1" and no children yields a row with only
							// its id, name and three capacities filled.
							if (!emptyRoom.Descendants().Any())
								udsIndoor.Rows.Add(false, new object[]{ System.DBNull.Value, //실내기 ID, 실외기 ID, 이름, DBID, ODDBID, DVM INDOOR ID
                                                            System.DBNull.Value, "", "",
                                                            System.DBNull.Value,
                                                            System.DBNull.Value,
                                                            System.DBNull.Value, // 실내기 이름, 실은행
                                                            System.DBNull.Value,
                                                             System.DBNull.Value, // 냉난방
                                                             System.DBNull.Value, 
                                                             System.DBNull.Value,
                                                             System.DBNull.Value, 
                                                             System.DBNull.Value, 
                                                             System.DBNull.Value,
                                                        // 실의 ID, 이름, 설정 냉난방 
                                                        emptyRoom.Attribute("id").Value,
                                                        emptyRoom.Attribute("name").Value, 
                                                        Units.ToDisplayCapacity(emptyRoom.Attribute("ctc").Value), 
                                                        Units.ToDisplayCapacity(emptyRoom.Attribute("cshc").Value), 
                                                        Units.ToDisplayCapacity(emptyRoom.Attribute("htc").Value), 
                                                        // 외기 정보
                                                        System.DBNull.Value
								});
						}
					}
				}
				#endregion
			}
			
			{// ERV LayoutRoom indoor 없는 case : 실외기에 미연결 ERV실내기 고려 추가
				// Remote-control groups are searched across the whole unit layout, not only this
				// building.
				var unitLayout = XmlHandler.GetElementOfUnitLayout();
				var qEmptyRooms = from r in unitLayout.Descendants(XmlHandler.DvmNameSpace + "group")//리모콘 그룹 
								  where r.Descendants(XmlHandler.DvmNameSpace + "indoor").Count() == 0
								  select r;
				// Each group with no indoor adds a udsERV row where only the sixth value, the
				// group name, is set. These rows come after every row filled through iRowIndex.
				foreach (var emptyGroup in qEmptyRooms)
				{
					udsERV.Rows.Add(false, new object[]
                        {
                            System.DBNull.Value,
                            System.DBNull.Value,
							System.DBNull.Value,
							System.DBNull.Value,
							System.DBNull.Value,
                            emptyGroup.Attribute("name").Value, // 리모콘 그룹 name(groupNM)
                            System.DBNull.Value,
                            System.DBNull.Value,
                            System.DBNull.Value,
                            System.DBNull.Value,
                            System.DBNull.Value,
                            System.DBNull.Value,
                            System.DBNull.Value,
                            System.DBNull.Value,
                            System.DBNull.Value,
                            System.DBNull.Value
                        });
				}
			}
		}

		#region LayoutUnit에서 Room 정보를 편집해줄 수 있음

		// 	LayoutRoom Creation
		private void udsSpace_RowAdded(object sender, RowAddedEventArgs e)
		{
			// Grid rows added while the edit flag is off create no XML element.
			if (!_isSpaceInEditMode) return;
			// ID 신규 생성
			if (e.Row.Band.Key == "room")
			{
				// The parent row is the floor, and its id locates the floor element. The new room
				// id is written into the grid row before the XML room is added, so both share the
				// same id. Every cell read here must hold a value, because ToString is called on
				// each one.
				XElement floorEle = XmlHandler.GetElementOfFloor(e.Row.ParentRow.GetCellValue("id").ToString());
				string sNewId = XmlHandler.CreateId(XmlHandler.TypeOfElement.Room).ToString();
				e.Row.SetCellValue("id", sNewId);
				XmlHandler.AddElementOfRoom(
					floorEle, 
					sNewId, 
					e.Row.GetCellValue("name").ToString(),
					e.Row.GetCellValue("area").ToString(),
					e.Row.GetCellValue("cutc").ToString(),
					e.Row.GetCellValue("ctc").ToString(),
					e.Row.GetCellValue("cshc").ToString(),
					e.Row.GetCellValue("hutc").ToString(),
					e.Row.GetCellValue("htc").ToString(),
					""
				);
			}
		}

		/// <summary>
		/// The grid column key is used directly as the XML attribute name, so column keys must
		/// match the attribute names.
		/// </summary>
		private void udsSpace_CellDataUpdated(object sender, CellDataUpdatedEventArgs e)
		{
			if (!_isSpaceInEditMode) return;
			// The band key decides whether a floor or a room element is updated. Edits in other
			// bands are ignored.
			switch (e.Row.Band.Key)
			{
				//	UnitLayout 반영
				// Floor Update
				case "floor":
					// A floor row whose id is still DBNull has no XML element yet, so its edits
					// are skipped.
					if (e.Row.GetCellValue("id")==DBNull.Value) return;
					XElement floorEle = XmlHandler.GetElementOfFloor(e.Row.GetCellValue("id").ToString());
					object newVal;
					// Height and ceilOffset are converted from display units with ToInnerLength;
					// other columns are stored as entered.
					if (e.Column.Key == "height" || e.Column.Key == "ceilOffset")
						newVal = Units.ToInnerLength(e.NewValue);
					else
						newVal = e.NewValue;
					floorEle.SetAttributeValue(e.Column.Key, newVal);
					break;
				// Room Update
				case "room":
					// Room edits are stored without unit conversion, and the row's id must name an
					// existing room element.
					XElement roomEle = XmlHandler.GetElementOfRoom(e.Row.GetCellValue("id").ToString());
					roomEle.SetAttributeValue(e.Column.Key, e.NewValue);
					break;
			}
		}
		#endregion
	}
}
