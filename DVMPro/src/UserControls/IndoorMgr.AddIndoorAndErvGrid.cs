/*
 * Adds catalogue indoor units and ERV units to the project and keeps the indoor grid, the ERV
 * grid, the space and outdoor grids and the project XML in step when cells are edited or rows are
 * removed. The add handler copies the model selected in ugModel into ugrdIndoors or ugrdERV once
 * per requested unit, writes a matching indoor element into the project XML, and then reloads the
 * outdoor and space views. Edit handlers push grid changes into the XML, such as unit names, room
 * loads and ERV group membership. Delete handlers remove the matching rows from the other grids
 * and the XML element, so one unit's data stays consistent across all views.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using DVMPro.Data;
using DVMPro.Resources;
using System.Xml.Linq;
namespace DVMPro.UserControls
{
    public partial class IndoorMgr : UserControl
    {
        /// <summary>
        /// Adds "count" units of the active model. Units go to the ERV grid when the first class
        /// combo holds "04", otherwise to the indoor grid. Each unit gets a name, a grid row and an
        /// XML element under its room or building. Placeholder rows are then removed and the views
        /// reloaded. Example: if CreateId returns 100 and count is 3, the units get ids 100, 101
        /// and 102.
        /// </summary>
        private void btnAddIndoor_Click(object sender, EventArgs e)
        {
            //  메인 로우를 선택을 하지 않았으면 리턴
            if (ugModel.ActiveRow == null)
                return;

            //  마지막으로 선택한 셀정보 및 줄정보를 저장함
            int rowTIndex = -1;
            // The active cell's row index and column key are saved here so the same cell can be
            // reactivated after the grids are reloaded at the end.
            string colKey = string.Empty;
            UltraGridCell cell = ugrdIndoors.ActiveCell;
            if (cell != null)
            {
                rowTIndex = cell.Row.Index;
                colKey = cell.Column.Key;
            }

            //  룸이 추가되었을때 필요한 이벤트햔들링에 대한 판단 불리언값
            bool roomAdded = false;
            // Set once an ERV unit is added. Later in the same pass it decides whether the layout
            // element may go into an ERV group instead of the plain unitLayout list.
            bool isERVArea = false;
            string temp = string.Empty;

            // The catalogue model id, kept as a string for grid comparisons. It is parsed to a
            // number only for the SQL text; if parsing fails, the query uses 0.
            string indoorId = ugModel.ActiveRow.Cells["indoorID"].Value.ToString();
            long queryIndoorId;
            long.TryParse(indoorId, out queryIndoorId);
            //생성할 장비 ID
            int id = XmlHandler.CreateId(XmlHandler.TypeOfElement.Indoor);
            // Declared outside the loop so that the room of the last unit added is still known
            // after the loop, when placeholder rows of that room are deleted. Only the indoor path
            // assigns it, so for ERV units it stays DBNull and the XML element goes under the
            // building.
            object roomID = DBNull.Value;
            //  수량만큼 반복함
            for (int i = 0; i < Convert.ToInt32(ugModel.ActiveRow.GetCellValue("count")); i++)
            {
                string UnitName = "";

                // Reset on every unit. It is filled only from an active ERV cell, so a non-empty
                // group name always means ugrdERV has an active cell.
                string groupNM = String.Empty;
                if (cmbOdrClass1.SelectedValue.ToString() == "04")
                {
                    if (ugrdERV.ActiveCell != null)
                    {
                        groupNM = ugrdERV.ActiveCell.Row.Cells["groupNM"].Value.ToString();
                    }

                    UnitName = CreateERVName(groupNM);
                }
                else
                {
                    //실내기 이름 생성
                    if (ugrdIndoors.ActiveCell != null)
                    {
                        // When the active indoor row belongs to a named room, the unit name is
                        // built from that room's id and name.
                        var oid = ugrdIndoors.ActiveCell.Row.GetCellValue("roomID").ToString();
                        var oName = ugrdIndoors.ActiveCell.Row.GetCellValue("roomNM").ToString();

                        if (!String.IsNullOrEmpty(oName))
                        {
                            UnitName = CreateIndoorName(oid, oName);
                        }
                    }

                    // Fallback naming: prefix plus the lowest number, starting at 1, that is not
                    // already used in the selected building tab. Example: if numbers 1 and 2 are
                    // taken, the loop tries 1 and 2, then keeps 3.
                    if (ugrdIndoors.ActiveCell == null || String.IsNullOrEmpty(UnitName))
                    {
                        int nTotalForSequenceN = 1;
                        bool bUseIDUPrefix = chkUseIDUPrefix.Checked;
                        var UnitNameList = from UltraGridRow row in ugrdIndoors.Rows
                                           where String.IsNullOrEmpty(row.GetCellValue("roomID").ToString())
                                           select row;
                        foreach (var r in UnitNameList)
                        {
                            nTotalForSequenceN++;
                        }
                        int nTotalForSequenceT = 1;
                        while (true)
                        {
                            // The prefix comes from the main form when the IDU prefix box is
                            // checked, otherwise from the default indoor prefix.
                            if (bUseIDUPrefix)
                            {

                                UnitName = string.Format("{0}{1}",
                                    Globals.MainForm.GetIndoorPrefix(),
                                    nTotalForSequenceT);
                            }
                            else
                            {
                                UnitName = string.Format("{0}{1}",
                                    UnitPrefix.DefaultIndoorPrefix,
                                    nTotalForSequenceT);
                            }

                            if (XmlHandler.IsExistIndoorUnitName(UnitName, utabBuilding.SelectedTab.Key))
                            {
                                nTotalForSequenceT++;
                                continue;
                            }

                            break;
                        }
                    }
                }

                if (cmbOdrClass1.SelectedValue.ToString() == "04")
                {
                    isERVArea = true; //ERV를 추가중이면(그리드에 v가 필요 없음)

                    UltraGridRow mainRow;
                    try
                    {
                        // Looks for an ERV row that already holds this model, so its values can be
                        // copied instead of read from the database. First throws when no row
                        // matches, and the catch turns that into null.
                        mainRow = ugrdERV.Rows.Where(idr => idr.Cells["indoorID"].Value.ToString() == indoorId).First();
                    }
                    catch (Exception)
                    {
                        mainRow = null;
                    }

                    // bFirst marks an active ERV row with an empty model name, a group row still
                    // waiting for its unit, which is filled in place instead of getting a new row.
                    bool bFirst = false;
                    if (ugrdERV.ActiveCell != null)
                    {
                        // A DBNull group cell is mapped to an empty string, so the null-or-empty
                        // checks below treat both the same way.
                        if (ugrdERV.ActiveCell.Row.Cells["groupNM"].Value != DBNull.Value)
                            groupNM = ugrdERV.ActiveCell.Row.Cells["groupNM"].Value.ToString();
                        else
                            groupNM = "";

                        if (ugrdERV.ActiveCell.Row.Cells["inModelNM"].Value.ToString() == "")
                            bFirst = true;
                    }
                    
                    // Without an existing row of this model, the ERV data is read from IndoorERV
                    // by model id. The airflow is converted to display units, because the grid
                    // holds display values and rows copied from mainRow are used as they are.
                    if (mainRow == null)
                    {
                        string temp_strQry =
@"Select indoorID, modelNM, fanAirflowTurbo, temperEffCooling, 
                                                    temperEffHeating, elecHeatEffCooling, elecHeatEffHeating 
                                                    From IndoorERV Where indoorID = " + queryIndoorId;
                        DataRow temp_drow = Globals.DBHandler.GetDataSet(temp_strQry).Tables[0].Rows[0];
                        // The sixteen values follow the ERV grid's column order: id, outdoorID,
                        // odName, odModelNM, indoorID, groupNM, inName, inModelNM, coolingTC,
                        // coolingSHC, heatingTC, fanAirflowTurbo, then the four efficiencies. The
                        // outdoor fields and capacities start empty.
                        object[] values = new object[] 
                        { 
                            id.ToString(), 
                            DBNull.Value,	
                            DBNull.Value,	
                            DBNull.Value,	
                            indoorId, 
                            groupNM,
                            UnitName,		 //inName,
                            temp_drow["modelNM"],        //inModelNM,
                            DBNull.Value,
                            DBNull.Value,
                            DBNull.Value,
                            Units.ToDisplayAirVolume(temp_drow["fanAirflowTurbo"]),
                            temp_drow["temperEffCooling"],  //냉방온도효율
                            temp_drow["temperEffHeating"],  //난방온도효율
                            temp_drow["elecHeatEffCooling"],         //냉방전열효율
                            temp_drow["elecHeatEffHeating"],         //난방전열효율
                        };

                        // An empty group row is filled cell by cell, group name included;
                        // otherwise the values are appended as a new row at the end of the ERV
                        // data source.
                        if (bFirst)
                        {
                            ugrdERV.ActiveCell.Row.Cells["id"].Value = values[0];
                            ugrdERV.ActiveCell.Row.Cells["outdoorID"].Value = values[1];
                            ugrdERV.ActiveCell.Row.Cells["odName"].Value = values[2];
                            ugrdERV.ActiveCell.Row.Cells["odModelNM"].Value = values[3];
                            ugrdERV.ActiveCell.Row.Cells["indoorID"].Value = values[4];
                            ugrdERV.ActiveCell.Row.Cells["groupNM"].Value = values[5];
                            ugrdERV.ActiveCell.Row.Cells["inName"].Value = values[6];
                            ugrdERV.ActiveCell.Row.Cells["inModelNM"].Value = values[7];
                            ugrdERV.ActiveCell.Row.Cells["coolingTC"].Value = values[8];
                            ugrdERV.ActiveCell.Row.Cells["coolingSHC"].Value = values[9];
                            ugrdERV.ActiveCell.Row.Cells["heatingTC"].Value = values[10];
                            ugrdERV.ActiveCell.Row.Cells["fanAirflowTurbo"].Value = values[11];
                            ugrdERV.ActiveCell.Row.Cells["temperEffCooling"].Value = values[12];
                            ugrdERV.ActiveCell.Row.Cells["temperEffHeating"].Value = values[13];
                            ugrdERV.ActiveCell.Row.Cells["elecHeatEffCooling"].Value = values[14];
                            ugrdERV.ActiveCell.Row.Cells["elecHeatEffHeating"].Value = values[15];
                        }
                        else
                        {
                            udsERV.Rows.Add(values);
                        }
                    }
                    else if (string.IsNullOrEmpty(groupNM))
                    {
                        udsERV.Rows.Add(false, new object[] 
                        { 
                            id.ToString(), 
                            DBNull.Value,	
                            DBNull.Value,	
                            DBNull.Value,	
                            indoorId, 
                            groupNM,
                            UnitName,		 //inName,
                            mainRow.Cells["inModelNM"].Value,        //inModelNM,
                            DBNull.Value,
                            DBNull.Value,
                            DBNull.Value,
                            mainRow.Cells["fanAirflowTurbo"].Value,
                            mainRow.Cells["temperEffCooling"].Value,    //냉방온도효율
                            mainRow.Cells["temperEffHeating"].Value,    //난방온도효율
                            mainRow.Cells["elecHeatEffCooling"].Value,  //냉방전열효율
                            mainRow.Cells["elecHeatEffHeating"].Value,  //난방전열효율
                        });
                    }
                    else if (bFirst)
                    {
                        object[] values = new object[] 
                        { 
                            id.ToString(), 
                            DBNull.Value,	
                            DBNull.Value,	
                            DBNull.Value,	
                            indoorId, 
                            groupNM,
                            UnitName,		 //inName,
                            mainRow.Cells["inModelNM"].Value,        //inModelNM,
                            DBNull.Value,
                            DBNull.Value,
                            DBNull.Value,
                            mainRow.Cells["fanAirflowTurbo"].Value,
                            mainRow.Cells["temperEffCooling"].Value,    //냉방온도효율
                            mainRow.Cells["temperEffHeating"].Value,    //난방온도효율
                            mainRow.Cells["elecHeatEffCooling"].Value,  //냉방전열효율
                            mainRow.Cells["elecHeatEffHeating"].Value,  //난방전열효율
                        };

                        ugrdERV.ActiveCell.Row.Cells["id"].Value = values[0];
                        ugrdERV.ActiveCell.Row.Cells["outdoorID"].Value = values[1];
                        ugrdERV.ActiveCell.Row.Cells["odName"].Value = values[2];
                        ugrdERV.ActiveCell.Row.Cells["odModelNM"].Value = values[3];
                        ugrdERV.ActiveCell.Row.Cells["indoorID"].Value = values[4];
                        ugrdERV.ActiveCell.Row.Cells["inName"].Value = values[6];
                        ugrdERV.ActiveCell.Row.Cells["inModelNM"].Value = values[7];
                        ugrdERV.ActiveCell.Row.Cells["coolingTC"].Value = values[8];
                        ugrdERV.ActiveCell.Row.Cells["coolingSHC"].Value = values[9];
                        ugrdERV.ActiveCell.Row.Cells["heatingTC"].Value = values[10];
                        ugrdERV.ActiveCell.Row.Cells["fanAirflowTurbo"].Value = values[11];
                        ugrdERV.ActiveCell.Row.Cells["temperEffCooling"].Value = values[12];
                        ugrdERV.ActiveCell.Row.Cells["temperEffHeating"].Value = values[13];
                        ugrdERV.ActiveCell.Row.Cells["elecHeatEffCooling"].Value = values[14];
                        ugrdERV.ActiveCell.Row.Cells["elecHeatEffHeating"].Value = values[15];
                    }
                    else
                    {
                        //추가
                        int insertId = ugrdERV.ActiveCell.Row.Index;
                        var groupRows = from r in ugrdERV.Rows.AsEnumerable() where r.Cells["groupNM"].Value.ToString() == groupNM orderby r.Index select r;
                        if (groupRows.Count() > 0)
                            insertId = groupRows.Last().Index + 1;
                        udsERV.Rows.Insert(insertId, false, new object[] 
                        { 
                            id.ToString(), 
                            DBNull.Value,	
                            DBNull.Value,	
                            DBNull.Value,	
                            indoorId, 
                            groupNM,
                            UnitName,		 //inName,
                            mainRow.Cells["inModelNM"].Value,        //inModelNM,
                            DBNull.Value,
                            DBNull.Value,
                            DBNull.Value,
                            mainRow.Cells["fanAirflowTurbo"].Value,
                            mainRow.Cells["temperEffCooling"].Value,    //냉방온도효율
                            mainRow.Cells["temperEffHeating"].Value,    //난방온도효율
                            mainRow.Cells["elecHeatEffCooling"].Value,  //냉방전열효율
                            mainRow.Cells["elecHeatEffHeating"].Value,  //난방전열효율
                        });
                    }
                }
                else
                {
                    //룸명 
                    object roomName;
                    object rCoolingTC;
                    object rCoolingSHC;
                    object rHeatingTC;
                    if (ugrdIndoors.ActiveCell != null)
                    {
                        // Room id, name and the three room loads are taken from the active indoor
                        // row, so the new unit is placed in that room. Without an active cell they
                        // are DBNull and the unit has no room.
                        roomID = ugrdIndoors.ActiveRow.GetCellValue("roomId");
                        roomName = ugrdIndoors.ActiveRow.GetCellValue("roomNM");
                        rCoolingTC = ugrdIndoors.ActiveRow.GetCellValue("rCoolingTC");
                        rCoolingSHC = ugrdIndoors.ActiveRow.GetCellValue("rCoolingSHC");
                        rHeatingTC = ugrdIndoors.ActiveRow.GetCellValue("rHeatingTC");
                    }
                    else
                    {
                        roomID = DBNull.Value;
                        roomName = DBNull.Value;
                        rCoolingTC = DBNull.Value;
                        rCoolingSHC = DBNull.Value;
                        rHeatingTC = DBNull.Value;
                    }
                    UltraGridRow mainRow;
                    try
                    {
                        // As in the ERV path, a row already holding this model supplies values in
                        // display units, and a missing match becomes null through the catch.
                        mainRow = ugrdIndoors.Rows.Where(idr => idr.Cells["indoorID"].Value.ToString() == indoorId).First();
                    }
                    catch (Exception)
                    {
                        mainRow = null;
                    }

                    object val_inModelNM;
                    object val_coolingTC;
                    object val_coolingSHC;
                    object val_heatingTC;
                    // Without an existing row, the model is read from the database. The UNION
                    // covers both IndoorDVM and CAC entries with the same id, and only the first
                    // row returned is used. Capacities are converted to display units.
                    if (mainRow == null)
                    {
                        string temp_strQry =
                        @"Select indoorID, modelNM, coolingCpct, coolingSHCpct, heatingCpct, reheatHeatingCpct,

                                                    Case SubStr(indoorClass2BCD,1,2)
                                                    When '28' Then 1
                                                    Else 0
                                                    End as isDOAS

                                                    From IndoorDVM Where indoorID = " + queryIndoorId +
                       @"
                                                    Union
                                                    Select cacID as indoorID, modelNM, coolingCpctStd as coolingCpct, coolingSHCpct,
                                                    heatingCpctStd as heatingCpct, null as reheatHeatingCpct, 0 as isDOAS
                                                    From CAC Where cacID = " + queryIndoorId;
                        DataRow temp_drow = Globals.DBHandler.GetDataSet(temp_strQry).Tables[0].Rows[0];
                        val_inModelNM = temp_drow["modelNM"];
                        val_coolingTC = Units.ToDisplayCapacity(temp_drow["coolingCpct"]);
                        val_coolingSHC = Units.ToDisplayCapacity(temp_drow["coolingSHCpct"]);
                        val_heatingTC = Units.ToDisplayCapacity(temp_drow["heatingCpct"]);
                    }
                    else
                    {
                        val_inModelNM = mainRow.Cells["inModelNM"].Value;
                        val_coolingTC = mainRow.Cells["coolingTC"].Value;
                        val_coolingSHC = mainRow.Cells["coolingSHC"].Value;
                        val_heatingTC = mainRow.Cells["heatingTC"].Value;
                    }

                    // The new indoor row starts with no outdoor assignment; its last value records
                    // the selected first class.
                    udsIndoor.Rows.Add(new object[] 
                    {
                        id.ToString(), 
                        DBNull.Value,	
                        DBNull.Value,	
                        DBNull.Value,	
                        DBNull.Value,	
                        indoorId, 
                        UnitName,		 //inName,
                        val_inModelNM,        //inModelNM,
                        val_coolingTC,        //기본냉방용량
                        val_coolingSHC,       //기본냉방현열용량
                        val_heatingTC,        //기본난방용량
                       
                        DBNull.Value,
                        DBNull.Value,        //몇배용량
                        DBNull.Value,        //보정용량
                        roomID,
                        roomName,	
                        rCoolingTC,	
                        rCoolingSHC,
                        rHeatingTC,
                        cmbOdrClass1.SelectedValue,
                    });
                }

                // The unit's XML element goes under its room when a room is known, otherwise under
                // the building of the active tab.
                XElement spaceElement;
                if (roomID != DBNull.Value)
                    spaceElement = XmlHandler.GetElementOfRoom(roomID.ToString());
                else
                    spaceElement = XmlHandler.GetElementOfBuilding(utabBuilding.ActiveTab.Key);

                //  계통 추가
                XmlHandler.AddElementOfIndoor(spaceElement, id.ToString(), indoorId, UnitName,
                    "", "", "", "", "", "", "", "");

                CheckAccChoice(_initializedRow);

                if (!roomAdded)
                {
                    // A space element that sits below a floor element sets roomAdded, which makes
                    // the space view reload after the loop.
                    if (spaceElement.Ancestors(XmlHandler.DvmNameSpace + "floor").Count() > 0)
                        roomAdded = true;
                }

                // Negative model ids are handled as CAC units; other ids get an indoor entry in
                // the layout. A non-numeric id gets neither.
                int originalID = 0;
                if (int.TryParse(indoorId, out originalID))
                {
                    if (originalID < 0)
                    {
                        //기본 CAC인 경우에는 CAC 데이터도 추가시켜줌
                        AppendCACOutdoorUnit(indoorId, id.ToString(), UnitName);

                        //추가된 CAC의 실외기를 할당해줌
                        UltraGridRow cacRow = GetRowFromIndoorGrid(id.ToString());
                        if (cacRow != null)
                        {
                            cacRow.Cells["odid"].Value = indoorId; //기초적으로 IDU ID가 ODU id값이 됨
                        }
                    }
                    else
                    {
                        #region 에어컨 정보 추가 - 기타 배치도에 추가
                        // The layout entry refers to the unit only by its new id. ERV units with a
                        // group go into that group's element instead of the plain unitLayout list.
                        XAttribute xUnitId = new XAttribute("id", id.ToString());
                        XElement xUnitIndoor = new XElement(XmlHandler.DvmNameSpace + "indoor", xUnitId);
                        if (!isERVArea)
                            XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout").Element(XmlHandler.DvmNameSpace + "unitLayout").Add(xUnitIndoor);
                        else
                        {
                            if (string.IsNullOrEmpty(groupNM))
                            {
                                XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout").Element(XmlHandler.DvmNameSpace + "unitLayout").Add(xUnitIndoor);
                            }
                            else
                            {
                                XElement groupElement = XmlHandler.GetElementOfERVGroup(groupNM);
                                groupElement.Add(xUnitIndoor);
                            }
                        }
                        #endregion
                    }
                }

                // Advances the id so the next unit in this pass does not reuse it.
                id++;
            }

            //리스트에서 지우기
            var validRows = ugrdIndoors.Rows.Where(row => (row.GetCellValue("id") is DBNull)
                                                    && row.GetCellValue("roomID") == roomID);
            foreach (var row in validRows)
            {
                row.Delete(false);
            }

            // Re-sorts the indoor band so the added rows take their sorted positions.
            ugrdIndoors.DisplayLayout.Bands[0].SortedColumns.RefreshSort(true);

            LoadOutdoors(utabBuilding.SelectedTab.Key);
            if (roomAdded)//추가된 룸이 있는 경우
            {
                LoadSpaces(utabBuilding.SelectedTab.Key);
            }
            // Reactivates a cell at the saved row index and column key, then returns focus to the
            // indoor grid.
            if (rowTIndex >= 0 && !string.IsNullOrEmpty(colKey))
            {
                ugrdIndoors.Rows[rowTIndex].Cells[colKey].Activate();
            }
            ugrdIndoors.Focus();
        }

        /// <summary>
        /// Starts a drag from the ERV grid, carrying the selected cells collection as the drag
        /// data, only when at least one cell is selected.
        /// </summary>
        private void ugrdERV_SelectionDrag(object sender, CancelEventArgs e)
        {
            if (ugrdERV.Selected.Cells.Count > 0)
            {
                DoDragDrop(ugrdERV.Selected.Cells, DragDropEffects.All);
            }
        }

        #region 그리드 PropertyChange 이벤트
        /**********************************************
           * Description: 계통 속성 값 저장
           **********************************************/
        private void ugrdIndoors_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // Each edited column is mapped to its XML target. Unit names go to the indoor element,
            // room names and loads go to the room. A change to any room load also reruns
            // CalculateIndoorCount(false). The capacity and flow columns are accepted with no XML
            // update.
            switch (e.Cell.Column.Key)
            {
                case "inName":
                    XmlHandler.GetElementOfIndoor(e.Cell.Row.GetCellValue("id").ToString()).SetAttributeValue("name", e.Cell.Value);
                    Modified_IndoorNM(e.Cell.Row.GetCellValue("id").ToString(), e.Cell.Value.ToString());
                    break;
                case "roomNM":
                    XmlHandler.UpdateRoomInfo(e.Cell.Row.GetCellValue("roomID"), "name", e.Cell.Value);
                    Modified_RoomName(e.Cell.Row.GetCellValue("roomID").ToString(), e.Cell.Value.ToString());
                    break;
                case "rCoolingTC":
                    XmlHandler.UpdateRoomInfo(e.Cell.Row.GetCellValue("roomID"), "ctc", e.Cell.Value);
                    CalculateIndoorCount(false);
                    break;
                case "rCoolingSHC":
                    XmlHandler.UpdateRoomInfo(e.Cell.Row.GetCellValue("roomID"), "cshc", e.Cell.Value);
                    CalculateIndoorCount(false);

                    break;
                case "rHeatingTC":
                    XmlHandler.UpdateRoomInfo(e.Cell.Row.GetCellValue("roomID"), "htc", e.Cell.Value);
                    CalculateIndoorCount(false);
                    break;
                case "coolingCpct":
                case "coolingSHC":
                case "flowRate":
                    break;
            }
        }

        /// <summary>
        /// Validates edits to an ERV row's group name before they are applied, and keeps the XML
        /// groups in step. The check is skipped while _bERVRemoveMode is set. A blank name is
        /// refused; if the row had no group before, the row is deleted too. Renaming a row's group
        /// to a name that already exists is refused.
        /// </summary>
        private void ugrdERV_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
        {
            if (e.Cell.Column.Key == "groupNM" && !_bERVRemoveMode)
            {
                bool bOriginExist = false;
                object btOldValue = e.Cell.Value;
                string btNewValue = e.NewValue != null ? e.NewValue.ToString().Trim() : "";

                if (btOldValue != null && btOldValue != DBNull.Value && btOldValue.ToString() != "")
                    bOriginExist = true;

                if (String.IsNullOrEmpty(btNewValue))//수정내역이 없으면 
                {
                    MessageBox.Show(LocalStrings.GetLocalString(30513), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    if (bOriginExist)
                    {
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        e.Cancel = true;
                        e.Cell.Row.Delete(false);
                        return;
                    }
                }

                // A row with a model name holds a real unit. A row without one is only a group
                // row, so a rename there changes the group's name instead of moving a unit.
                bool hasModelNM = false;
                if (e.Cell.Row.Cells["inModelNM"].Value != null && e.Cell.Row.Cells["inModelNM"].Value != DBNull.Value && e.Cell.Row.Cells["inModelNM"].Value.ToString() != "")
                    hasModelNM = true;
                else
                    hasModelNM = false;

                if (bOriginExist)
                {
                    XElement testElement = XmlHandler.GetElementOfERVGroup(btNewValue); //존재하는 지 검수(xElement가 null이 아니면 이름이 중복된 그룹이 존재)
                    XElement oElement = XmlHandler.GetElementOfERVGroup(btOldValue.ToString());

                    if (testElement != null)
                    {
                        MessageBox.Show(LocalStrings.GetLocalString(30514), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        e.Cancel = true;
                        //수행 X
                        return;
                    }
                    else
                    {
                        if (hasModelNM)
                        {
                            // For a unit row, a new group is created and the unit's layout element
                            // is moved into it. If creation fails, the message is shown and the
                            // edit is cancelled.
                            if (!XmlHandler.CreateERVGroup(btNewValue))
                            {
                                MessageBox.Show(LocalStrings.GetLocalString(30514), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                e.Cancel = true;
                                //수행 xx
                            }
                            else
                            {
                                string indoorID = e.Cell.Row.Cells["id"].Value.ToString();
                                XElement targetUnitElement = XmlHandler.GetElementOfIndoorInUnitLayout(indoorID);
                                XElement groupElement = XmlHandler.GetElementOfERVGroup(btNewValue);
                                if (targetUnitElement != null && groupElement != null)
                                {
                                    //group element require
                                    //using xelement : delete old and remake otherwise add element to group
                                    groupElement.Add(targetUnitElement);
                                    // LINQ to XML clones an element that already has a parent when
                                    // it is added elsewhere, so the original must then be removed
                                    // from its old place to complete the move.
                                    targetUnitElement.Remove();
                                }
                            }
                        }
                        else
                            oElement.SetAttributeValue("name", btNewValue);
                    }
                }
                //비어있는 상태에서 그룹을 추가하려고 하면
                else
                {
                    // First group name for this row: a failed group creation cancels the edit, and
                    // a row without a unit is deleted because it would be left with no group.
                    if (!XmlHandler.CreateERVGroup(btNewValue))
                    {
                        MessageBox.Show(LocalStrings.GetLocalString(30514), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        e.Cancel = true;
                        //수행 X
                        if (!hasModelNM)
                        {
                            e.Cell.Row.Delete(false);
                        }
                    }
                    else
                    {
                        // On success, a row that holds a unit has its layout element moved into
                        // the new group, using the same clone-then-remove order as above.
                        if (hasModelNM)
                        {
                            string indoorID = e.Cell.Row.Cells["id"].Value.ToString();
                            XElement targetUnitElement = XmlHandler.GetElementOfIndoorInUnitLayout(indoorID);
                            XElement groupElement = XmlHandler.GetElementOfERVGroup(btNewValue);
                            if (targetUnitElement != null && groupElement != null)
                            {
                                //group element require
                                //using xelement : delete old and remake otherwise add element to group
                                groupElement.Add(targetUnitElement);
                                targetUnitElement.Remove();
                            }
                        }
                    }
                }
            }

            // Unless the edit is cancelled, cells merged with the edited one get the same text,
            // then the list is cleared so it is applied only once.
            UltraGridCell activeCell = ugrdERV.ActiveCell;
            if (_mergedCells != null)
            {
                if (!e.Cancel)
                foreach (UltraGridCell cell in _mergedCells)
                {
                    cell.SetValue(activeCell.Text, false);
                }
                _mergedCells = null;
            }
        }

        /// <summary>
        /// A new ERV unit name is written to its XML element and then to the name cell of the
        /// matching space-grid row. When the XML element is missing, the space grid is left
        /// untouched.
        /// </summary>
        private void ugrdERV_AfterCellUpdate(object sender, CellEventArgs e)
        {
            if (e.Cell.Column.Key == "inName")
            {
                if (XmlHandler.GetElementOfIndoor(e.Cell.Row.GetCellValue("id").ToString()) != null)
                {
                    XmlHandler.GetElementOfIndoor(e.Cell.Row.GetCellValue("id").ToString()).SetAttributeValue("name", e.Cell.Value);
                }
                else
                    return;
                var row = GetIndoorFromSpaceGrid(e.Cell.Row.GetCellValue("id").ToString());
                if (row != null)
                {
                    row.Cells["name"].Value = e.Cell.Value;
                }
            }
        }

        #endregion

        /// <summary>
        /// Before an indoor row leaves the data source, its copies in the space and outdoor grids
        /// are deleted. Then the combination rate is recalculated with this unit's capacities, and
        /// finally its XML element is removed. Placeholder rows without an id skip all of this.
        /// </summary>
        private void udsIndoor_RowDeleting(object sender, RowDeletingEventArgs e)
        {
            if (e.Row.GetCellValue("id") is DBNull) //1칸에 간이로 넣은 테이블은 id값에 previewdata가 들어감
                return;

            double dblCoolingTC = 0;
            double dblHeatingTC = 0;

            //systemgrid 에서 동일 아이디 찾아 삭제
            string idValue = e.Row.GetCellValue("id").ToString();
            var sRow = GetIndoorFromSpaceGrid(idValue);
            if (sRow != null)
            {
                sRow.Delete(false);
            }
            var oRow = GetIndoorFromOutdoorGrid(idValue);
            if (oRow != null)
            {
                oRow.Delete(false);
            }


            // Capacities that are empty or not numeric count as 0, so the recalculation still runs
            // for units without capacity data.
            try
            {
                dblCoolingTC = Double.Parse(e.Row.GetCellValue("coolingTC").ToString());
            }
            catch (Exception)
            {
                dblCoolingTC = 0;
            }
            try
            {
                dblHeatingTC = Double.Parse((e.Row.GetCellValue("heatingTC").ToString()));
            }
            catch (Exception)
            {
                dblHeatingTC = 0;
            }

            RecalibrateCombiRate(true, idValue, 0.0d, 0.0d, dblCoolingTC, dblHeatingTC);

            XmlHandler.DeleteElementOfIndoor(idValue);

        }

        /// <summary>
        /// ERV rows with an empty id have no XML element or space-grid copy, so only rows with an
        /// id are passed on for cleanup.
        /// </summary>
        private void udsERV_RowDeleting(object sender, RowDeletingEventArgs e)
        {
            string indoorId = e.Row.GetCellValue("id").ToString();

            if (String.IsNullOrEmpty(indoorId))
                return;

            udsERV_RowDelete(indoorId);
        }

        /// <summary>
        /// Removes the ERV unit's XML element and its space-grid row. Unlike indoor deletion, no
        /// combination-rate recalculation is done.
        /// </summary>
        private void udsERV_RowDelete(string id)
        {
            if (String.IsNullOrEmpty(id))
                return;

            XmlHandler.DeleteElementOfIndoor(id);
            UltraGridRow oRow = GetIndoorFromSpaceGrid(id);
            if (oRow != null)
            {
                oRow.Delete(false);
            }
        }

        private void ugrdERV_AfterRowActivate(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A selection change in the indoor grid activates the matching row and refreshes the
        /// accessory selection for the indoor grid.
        /// </summary>
        private void ugrdIndoors_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            RowActivator(sender, e); 
            OnIndoorAccSelectChange(sender);
        }      
        
        private void ugrdOutdoor_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            // Selections in the outdoor grid's "indoor" band, compared without case, are ignored.
            // For other bands, merged cells are selected and the selected cells are loaded into
            // the accessory panel as outdoor data.
            if (String.Compare(ugrdOutdoor.ActiveRow.Band.Key, "indoor", true) != 0)
            {
                SelectMergedCell((UltraGrid)sender);
                accessory1.LoadDataOutdoor(ugrdOutdoor.Selected.Cells);
            }
        }
    }
}
