/*
 * Handles several indoor-manager actions: pasting copied spaces onto a floor or room, checking the
 * clipboard for room text, refreshing simulated-capacity cells in the outdoor and indoor grids,
 * and regrouping ERV units by drag and drop. Most methods read the project XML through XmlHandler
 * and then write the matching grid rows, keyed by the row's "id" cell. Building-wide work uses the
 * key of the selected building tab. An ERV drop calls MoveERV once for each dragged cell, then
 * deletes the grid rows that MoveERV emptied, and finally re-sorts the ERV grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Win.UltraWinGrid;
using DVMPro.Data;


namespace DVMPro.UserControls
{
    public partial class IndoorMgr : UserControl
    {
        #region Space Box
        /// <summary>
        /// Pastes the copied space into the floor or room of the first selected cell, then reloads
        /// all three grids for the current building on success.
        /// </summary>
        private void PasteSpace()
        {
            // Nothing is selected, so there is no paste target; returning here also keeps Cells[0]
            // from being read on an empty collection.
            if (ugrdSpace.Selected.Cells.Count <= 0)
                return;
            // The band key of the first selected cell picks the paste target type; any other band
            // is rejected.
            string keyName = ugrdSpace.Selected.Cells[0].Band.Key;
            string targetID = ugrdSpace.Selected.Cells[0].Row.GetCellValue("id").ToString();

            // Starting at E_ERROR means a band other than "floor" or "room" falls through to the
            // generic error message.
            SpaceCopyManager.SPACECODE res = SpaceCopyManager.SPACECODE.E_ERROR;
            switch (keyName)
            {
                case "floor":
                    res = this._sCopyMgr.PasteToFloor(targetID);
                    break;
                case "room":
                    res = this._sCopyMgr.PasteToRoom(targetID);
                    break;
                default:
                    break;
            }
            // A paste can add both units and spaces, so indoors, outdoors and spaces are all
            // reloaded from the selected building tab.
            if (res == SpaceCopyManager.SPACECODE.E_OK)
            {
                LoadIndoors(utabBuilding.SelectedTab.Key);
                LoadOutdoors(utabBuilding.SelectedTab.Key);
                LoadSpaces(utabBuilding.SelectedTab.Key);
            }
            else
            {
                // Each failure code maps to its own localized message; a code with no case here
                // shows nothing.
                switch (res)
                {
                    case SpaceCopyManager.SPACECODE.E_ERROR:
                        MessageBox.Show(DVMPro.Resources.LocalStrings.GetLocalString(30495));
                        break;
                    case SpaceCopyManager.SPACECODE.E_INSUFF_SPACE:
                        MessageBox.Show(DVMPro.Resources.LocalStrings.GetLocalString(30493));
                        break;
                    case SpaceCopyManager.SPACECODE.E_REQ_PASTE_FLOOR:
                        MessageBox.Show(DVMPro.Resources.LocalStrings.GetLocalString(30494));
                        break;
                }
            }
        }

        /// <summary>
        /// Applies localized captions to the items of the indoor, space-copy and outdoor context
        /// menus, looked up by item key.
        /// </summary>
        private void LocalizeContextMenu()
        {
            cms_info_paste_indoor.Items["cms_paste_indoor"].Text = DVMPro.Resources.LocalStrings.GetLocalString(30634);
            cms_info_paste_indoor.Items["cms_modify_indoor"].Text = DVMPro.Resources.LocalStrings.GetLocalString(30069);

            cms_space_copy.Items["cms_copy"].Text = DVMPro.Resources.LocalStrings.GetLocalString(30496);
            cms_space_copy.Items["cms_paste"].Text = DVMPro.Resources.LocalStrings.GetLocalString(30497);
            cms_outdoor.Items["cms_modify_outdoor"].Text = DVMPro.Resources.LocalStrings.GetLocalString(30633);
        }
        #endregion

        /// <summary>
        /// Discards whatever the space copy manager currently holds, so a later PasteSpace has
        /// nothing to paste.
        /// </summary>
        public void ClearCopyInfo()
        {
            this._sCopyMgr.Flush();
        }
        /// <summary>
        /// Returns true when the clipboard text has at least one row of exactly four tab-separated
        /// columns whose first column is not empty.
        /// </summary>
        private bool ExistPastableRoomInfo()
        {
            object tabData = Clipboard.GetData(DataFormats.StringFormat);
            // Without text on the clipboard there is nothing to parse.
            if (tabData == null)
                return false;
            string tabDataString = tabData.ToString();
            // Tabs become '|' so that each row can be split on a single character; a literal '|'
            // inside a cell therefore also counts as a column break.
            tabDataString = tabDataString.Replace("\t", "|");
            // Turning CRLF into LF first means a single split on "\n" handles both Windows and
            // bare-LF line endings.
            tabDataString = tabDataString.Replace("\r\n", "\n");
            string[] rows = tabDataString.Split(new string[] { "\n" }, StringSplitOptions.None);

            // A trailing newline leaves an empty last row, which fails the first-column test and
            // is ignored. For example, "Room1\t10\t20\t30" splits into four columns with a
            // non-empty first one and returns true.
            for (int i = 0; i < rows.Count(); i++)
            {
                string[] cols = rows[i].Split(new char[] { '|' });
                if (cols.Count() == 4
                    && !string.IsNullOrEmpty(cols[0]))
                    return true;
            }
            return false;
        }

        #region Monitor OS
        /// <summary>
        /// Copies the outdoor unit's simulated cooling and heating capacities from its XML element
        /// into its row in the outdoor grid.
        /// </summary>
        private void RefreshOutdoorSimCapacity(string xmlOutdoorID)
        {
            if (string.IsNullOrEmpty(xmlOutdoorID))
                return;

            XElement xOutdoor = XmlHandler.GetElementOfOutdoor(xmlOutdoorID);
            if (xOutdoor == null)
                return;
            // The grid row is matched by its "id" cell against the XML id; when several rows
            // match, only the first is updated.
            IEnumerable<UltraGridRow> rows = ugrdOutdoor.Rows.AsEnumerable().Where(r => r.Cells["id"].Value.ToString() == xmlOutdoorID);
            if (rows == null || rows.Count() <= 0)
                return;
            UltraGridRow row = rows.First();
            // Both attributes are read without a null check, so the outdoor element is expected to
            // carry "sctc" and "shtc".
            string strSCTC = xOutdoor.Attribute("sctc").Value;
            string strSHTC = xOutdoor.Attribute("shtc").Value;
            double sctc = 0.0;
            double shtc = 0.0;
            // TryParse leaves the value at 0 on failure, so an unparsable attribute is treated the
            // same as an empty one.
            if (!string.IsNullOrEmpty(strSCTC))
                double.TryParse(strSCTC, out sctc);
            if (!string.IsNullOrEmpty(strSHTC))
                double.TryParse(strSHTC, out shtc);

            // A zero capacity shows as an empty cell, not as 0; any other value goes through
            // Units.ToDisplayCapacity before it is displayed.
            row.Cells["sCoolingTC"].Value = (sctc == 0.0) ? DBNull.Value : Units.ToDisplayCapacity(sctc);
            row.Cells["sHeatingTC"].Value = (shtc == 0.0) ? DBNull.Value : Units.ToDisplayCapacity(shtc);
        }
        
        /// <summary>
        /// Refreshes every outdoor element found under the space layout, one id at a time, through
        /// the single-id overload.
        /// </summary>
        private void RefreshOutdoorSimCapacity() 
        {
            IEnumerable<XElement> list = XmlHandler.GetElementOfSpaceLayout().Descendants(XmlHandler.DvmNameSpace + "outdoor");
            if (list == null)
                return;
            foreach (var outdoor in list)
            {
                string xmlOutdoorID = outdoor.Attribute("id").Value;
                RefreshOutdoorSimCapacity(xmlOutdoorID);
            }
        }
        
        /// <summary>
        /// Updates the simulated cooling total, cooling sensible and heating capacities of every
        /// indoor connected to the given outdoor, in the indoor grid.
        /// </summary>
        private void RefreshIndoorSimCapacity(string xmlOutdoorID)
        {
            if (string.IsNullOrEmpty(xmlOutdoorID))
                return;

            IEnumerable<XElement> list = XmlHandler.GetElementsOfConnectedIndoors(xmlOutdoorID);
            if ((list == null) && (list.Count() != 1))
                return;

            // Indoors that have no matching row in ugrdIndoors are skipped; their attributes are
            // read but not used.
            foreach (var indoor in list)
            {
                // 결과값 Set
                string xmlIndoorID = indoor.Attribute("id").Value;
                // These three attributes and "id" are read directly, so each connected indoor
                // element is expected to carry them.
                string strSCTC = indoor.Attribute("sctc").Value;
                string strSCSHC = indoor.Attribute("scshc").Value;
                string strSHTC = indoor.Attribute("shtc").Value;
                double sctc = 0.0;
                double scshc = 0.0;
                double shtc = 0.0;
                // Where is lazy, so this grid scan runs once for Count and again for First.
                IEnumerable<UltraGridRow> rows = ugrdIndoors.Rows.AsEnumerable().Where(i => i.Cells["id"].Value.ToString() == xmlIndoorID);
                if (rows != null && rows.Count() > 0)
                {
                    if (!string.IsNullOrEmpty(strSCTC))
                        double.TryParse(strSCTC, out sctc);
                    if (!string.IsNullOrEmpty(strSCSHC))
                        double.TryParse(strSCSHC, out scshc);
                    if (!string.IsNullOrEmpty(strSHTC))
                        double.TryParse(strSHTC, out shtc);
                    UltraGridRow row = rows.First();
                    row.Cells["sCoolingTC"].Value = (sctc == 0.0) ? DBNull.Value : Units.ToDisplayCapacity(sctc);
                    row.Cells["sCoolingSHC"].Value = (scshc == 0.0) ? DBNull.Value : Units.ToDisplayCapacity(scshc);
                    row.Cells["sHeatingTC"].Value = (shtc == 0.0) ? DBNull.Value : Units.ToDisplayCapacity(shtc);
                }
            }
        }

        /// <summary>
        /// Updates simulated capacities for the listed indoor ids; ids with no XML element or no
        /// grid row are skipped.
        /// </summary>
        private void RefreshIndoorSimCapacity(IEnumerable<string> xmlIndoorIDList)
        {
            if (xmlIndoorIDList == null)
                return;
            foreach (var id in xmlIndoorIDList)
            {
                XElement indoor = XmlHandler.GetElementOfIndoor(id);
                if (indoor == null)
                    continue;
                string strSCTC = indoor.Attribute("sctc").Value;
                string strSCSHC = indoor.Attribute("scshc").Value;
                string strSHTC = indoor.Attribute("shtc").Value;
                double sctc = 0.0;
                double scshc = 0.0;
                double shtc = 0.0;

                // Where never returns null, so rows with no match are filtered out by the Count
                // check below.
                IEnumerable<UltraGridRow> rows = ugrdIndoors.Rows.AsEnumerable().Where(i => i.Cells["id"].Value.ToString() == id);
                if (rows == null)
                    continue;

                if (!string.IsNullOrEmpty(strSCTC))
                    double.TryParse(strSCTC, out sctc);
                if (!string.IsNullOrEmpty(strSCSHC))
                    double.TryParse(strSCSHC, out scshc);
                if (!string.IsNullOrEmpty(strSHTC))
                    double.TryParse(strSHTC, out shtc);

                UltraGridRow row = null;
                if (rows.Count() > 0)
                {
                    row = rows.First();

                    // As for outdoors, a zero or unparsable value clears the cell and any other
                    // value is shown in display units.
                    row.Cells["sCoolingTC"].Value = (sctc == 0.0) ? DBNull.Value : Units.ToDisplayCapacity(sctc);
                    row.Cells["sCoolingSHC"].Value = (scshc == 0.0) ? DBNull.Value : Units.ToDisplayCapacity(scshc);
                    row.Cells["sHeatingTC"].Value = (shtc == 0.0) ? DBNull.Value : Units.ToDisplayCapacity(shtc);
                }
            }
        }

        /// <summary>
        /// Refreshes every indoor element under the selected building tab's element, passing each
        /// id to the list overload as a one-item array.
        /// </summary>
        private void RefreshIndoorSimCapacity()
        {
            XElement building = XmlHandler.GetElementOfBuilding(utabBuilding.SelectedTab.Key);
            // A tab key that has no building element leaves the grid unchanged.
            if (building == null)
                return;

            IEnumerable<XElement> list = building.Descendants(XmlHandler.DvmNameSpace + "indoor");
            foreach (var indoor in list)
            {
                string[] arrID = new string[] { indoor.Attribute("id").Value };
                RefreshIndoorSimCapacity(arrID);
            }
        }
        #endregion

        /// <summary>
        /// Returns true as soon as any selected cell's row has "05" in its outdoorClass1BCD column;
        /// a null or empty selection gives false.
        /// </summary>
        private bool IsContainsEHSIDU(ref SelectedCellsCollection selIndoors)
        {
            if (selIndoors == null || selIndoors.Count <= 0)
                return false;
            foreach (UltraGridCell c in selIndoors)
            {
                // The value is compared as a string, so the cell must hold exactly "05", with no
                // padding.
                string strOutdoorClass = c.Row.Cells["outdoorClass1BCD"].Value.ToString();
                if (strOutdoorClass == "05")
                    return true;
            }
            return false;
        }

        #region ERV EVENT HANDLER
        /// <summary>
        /// Forwards ERV grid selection changes to the shared accessory selection handler.
        /// </summary>
        private void ugrdERV_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            OnIndoorAccSelectChange(sender);
        }

        /// <summary>
        /// Runs SelectMergedCell on the grid that raised the event, then loads the accessory panel
        /// from that grid's selected cells.
        /// </summary>
        private void OnIndoorAccSelectChange(object sender)
        {
            // This is a direct cast, so a sender that is not an UltraGrid throws here; the null
            // check only covers a null sender.
            UltraGrid grdIndoors = (UltraGrid)sender;
            if (grdIndoors == null)
                return;

            SelectMergedCell(grdIndoors);

            this.accessory1.LoadData(grdIndoors.Selected.Cells);
        }
        #endregion

        #region ERV
        /// <summary>
        /// Builds the first unused unit name for the selected building by appending 1, 2, 3 and so
        /// on to the group name, or to "ERV" when no group name is given.
        /// </summary>
        private string CreateERVName(string groupNM)
        {
            string erv = "";
            int count = 1;
            while (true)
            {
                if (string.IsNullOrEmpty(groupNM))
                    erv = string.Format("{0}{1}", "ERV", count);
                else
                    erv = string.Format("{0}{1}", groupNM, count);
                // For example, with "ERV1" and "ERV2" already used and no group name, the loop
                // tests ERV1, ERV2 and ERV3, and returns "ERV3".
                if (XmlHandler.IsExistIndoorUnitName(erv, this.utabBuilding.SelectedTab.Key) == false)
                    break;
                else
                    count++;
            }
            return erv;
        }

        /// <summary>
        /// Allows a move only when indoor-name cells from a grid are dragged over a group-name cell
        /// of the ERV grid.
        /// </summary>
        private void ugrdERV_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("Infragistics.Win.UltraWinGrid.SelectedCellsCollection"))
            {
                SelectedCellsCollection selList = (SelectedCellsCollection)e.Data.GetData("Infragistics.Win.UltraWinGrid.SelectedCellsCollection");
                // Only the first dragged cell's column is checked; the drag is treated as indoor
                // names when it comes from "inName".
                if (selList[0].Column.Key == "inName")
                {
                    // The drag coordinates are in screen space and are converted to grid client
                    // coordinates before the hit test, which finds the cell under the pointer.
                    Infragistics.Win.UIElement objUiElement = ugrdERV.DisplayLayout.UIElement.ElementFromPoint(ugrdERV.PointToClient(new System.Drawing.Point(e.X, e.Y)));
                    UltraGridCell cell = (UltraGridCell)objUiElement.GetContext(typeof(UltraGridCell));

                    if ((cell != null) && cell.Column.Key == "groupNM")
                    {
                        e.Effect = DragDropEffects.Move;
                        // Activating the hovered group cell marks the group that will receive the
                        // drop.
                        cell.Activate();
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                        // Clearing the active cell removes the highlight when the pointer leaves a
                        // group-name cell.
                        ugrdERV.ActiveCell = null;
                    }
                }
            }
        }

        /// <summary>
        /// Moves each dragged indoor into the dropped-on cell's ERV group, or back to the ungrouped
        /// unit layout when that row has no group. It then deletes the grid rows that the moves
        /// emptied.
        /// </summary>
        private void ugrdERV_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("Infragistics.Win.UltraWinGrid.SelectedCellsCollection"))
            {
                SelectedCellsCollection selList = (SelectedCellsCollection)e.Data.GetData("Infragistics.Win.UltraWinGrid.SelectedCellsCollection");
                if (selList[0].Column.Key == "inName")
                {
                    Infragistics.Win.UIElement objUiElement = ugrdERV.DisplayLayout.UIElement.ElementFromPoint(ugrdERV.PointToClient(new System.Drawing.Point(e.X, e.Y)));
                    // The drop cell comes from the same hit test as DragOver, which allowed a move
                    // only over a group-name cell.
                    UltraGridCell dropCell = (UltraGridCell)objUiElement.GetContext(typeof(UltraGridCell));
                    SelectedCellsCollection selIndoors = (SelectedCellsCollection)e.Data.GetData("Infragistics.Win.UltraWinGrid.SelectedCellsCollection");
                    // A DBNull group on the target row means the drop sends units out of any group
                    // and into the unit layout.
                    object dropGroupNM = dropCell.Row.GetCellValue("groupNM");
                    foreach (UltraGridCell memCell in selIndoors)
                    {
                        object groupNM = memCell.Row.Cells["groupNM"].Value;
                        // The target row itself is never moved onto itself.
                        if (memCell.Row.Equals(dropCell.Row))
                            continue;
                        // A unit is moved when either side has no group or the two group names
                        // differ; dragging a unit onto its own group does nothing.
                        if (groupNM == DBNull.Value || dropGroupNM == DBNull.Value || groupNM.Equals(dropGroupNM) == false)
                        {
                            XElement xParent;
                            if (dropGroupNM is DBNull)
                            {
                                xParent = XmlHandler.GetElementOfUnitLayout();
                            }
                            else
                            {
                                xParent = XmlHandler.GetElementOfERVGroup(dropGroupNM.ToString());
                            }
                            // MoveERV changes both the XML and the grid, and it empties the
                            // dragged row, which the cleanup below removes.
                            MoveERV(memCell, xParent);
                        }
                    }

                    //  ---> 그룹에 속하지 않은 실내기가 하나 이상이면 삭제한다
                    IEnumerable<UltraGridRow> noGrpList = ugrdERV.Rows.Where(r => r.Cells["id"].Value == DBNull.Value);
                    // Emptied rows are collected into a separate list before any are deleted, so
                    // the grid's rows are not changed while the lazy query is still reading them.
                    List<UltraGridRow> delList = new List<UltraGridRow>();
                    foreach (var item in noGrpList)
                    {
                        if (item.Cells["id"].Value == DBNull.Value)
                        {
                            delList.Add(item);
                        }
                    }

                    foreach (var row in delList)
                    {
                        // An emptied row with no group name is dropped outright, without a
                        // confirmation prompt.
                        if ((row.Cells["groupNM"].Value == DBNull.Value) || (string.IsNullOrEmpty(row.Cells["groupNM"].Value.ToString())))
                        {
                            row.Delete(false);
                            continue;
                        }

                        // An emptied row that still names a group survives only when it is that
                        // group's sole row, so the group keeps one placeholder line in the grid.
                        IEnumerable<UltraGridRow> erv = ugrdERV.Rows.Where(r => object.Equals(r.Cells["groupNM"].Value, row.Cells["groupNM"].Value));
                        if (erv.Count() != 1)
                        {
                            row.Delete(false);
                        }

                    }
                    // Re-sorting puts rows that were inserted or removed back in the band's sort
                    // order.
                    ugrdERV.DisplayLayout.Bands[0].SortedColumns.RefreshSort(true);

                }
            }
        }

        /// <summary>
        /// Returns true when the named group element in the unit layout has no child elements; an
        /// empty name returns false.
        /// </summary>
        private bool IsEmptyGroup(string groupNM)
        {
            if (string.IsNullOrEmpty(groupNM))
                return false;

            var groups = XmlHandler.GetElementOfUnitLayout().Descendants(XmlHandler.DvmNameSpace + "group");

            // Only the first group with a matching "name" attribute is checked; every group
            // element is expected to carry that attribute.
            var group = (from grp in groups
                         where (grp.Attribute("name").Value == groupNM)
                         select grp).FirstOrDefault();

            // A name that matches no group is treated as an error, not as an empty group.
            if (group == null)
                throw new Exception("Couldn't find a group information.");
            return !group.HasElements;
        }

        /// <summary>
        /// Moves the indoor behind an ERV grid row under xParent in the XML, then shows the move in
        /// the grid: it fills or inserts a row for a group parent, or adds an ungrouped row
        /// otherwise. In both cases it clears the original row's data cells.
        /// </summary>
        private void MoveERV(UltraGridCell ervCell, XElement xParent)
        {
            if (ervCell == null || xParent == null)
                return;

            //	기본 정보	
            UltraGridRow row = ervCell.Row;
            object xmlID = row.Cells["id"].Value;
            string IndoorID = string.Empty;
            // Only a null id stops here; a DBNull cell value becomes an empty string in the next
            // step.
            if (xmlID == null)
                return;
            IndoorID = xmlID.ToString();

            XElement xIndoor = XmlHandler.GetElementOfIndoorInUnitLayout(IndoorID);
            if (xIndoor == null)
                return;

            // LINQ to XML clones an element that already has a parent when it is added, so Add
            // places a copy under xParent and Remove then detaches the original from its old
            // parent.
            xParent.Add(xIndoor);
            xIndoor.Remove();

            // Group parents and the unit layout are told apart by element name alone.
            if (xParent.Name == XmlHandler.DvmNameSpace + "group")
            {
                string groupNM = xParent.Attribute("name").Value;
                // The group is looked up again by name so that its child count already includes
                // the unit just added.
                XElement xGroup = XmlHandler.GetElementOfERVGroup(groupNM);

                //	새로운 해당 그룹에 처음으로 추가되는 ERV	
                var list = from r in ugrdERV.Rows.AsEnumerable()
                           where (r.Cells["groupNM"].Value != System.DBNull.Value) &&
                                 (r.Cells["groupNM"].Value.ToString() == groupNM)
                           select r;

                // Exactly one child means this unit is the group's first member.
                if (xGroup.Elements().Count() == 1)
                {
                    //	중복된 ERV가 삭제된 경우	
                    if (list.Count() == 1)
                    {
                        // The group's only grid row is the placeholder line, so it takes the
                        // dragged unit's values and no new row is added.
                        UltraGridRow byRow = list.First();
                        //	첫번째 등록이므로 드래그한 행을 채운다	
                        byRow.Cells["id"].Value = xmlID;
                        byRow.Cells["outdoorID"].Value = row.Cells["outdoorID"].Value;
                        byRow.Cells["odName"].Value = row.Cells["odName"].Value;
                        byRow.Cells["odModelNM"].Value = row.Cells["odModelNM"].Value;
                        byRow.Cells["indoorID"].Value = row.Cells["indoorID"].Value;
                        byRow.Cells["inName"].Value = row.Cells["inName"].Value;
                        byRow.Cells["inModelNM"].Value = row.Cells["inModelNM"].Value;
                        byRow.Cells["coolingTC"].Value = row.Cells["coolingTC"].Value;
                        byRow.Cells["inModelNM"].Value = row.Cells["inModelNM"].Value;
                        byRow.Cells["coolingTC"].Value = row.Cells["coolingTC"].Value;
                        byRow.Cells["coolingSHC"].Value = row.Cells["coolingSHC"].Value;
                        byRow.Cells["heatingTC"].Value = row.Cells["heatingTC"].Value;
                        byRow.Cells["fanAirflowTurbo"].Value = row.Cells["fanAirflowTurbo"].Value;
                        byRow.Cells["temperEffCooling"].Value = row.Cells["temperEffCooling"].Value;
                        byRow.Cells["temperEffHeating"].Value = row.Cells["temperEffHeating"].Value;
                        byRow.Cells["elecHeatEffCooling"].Value = row.Cells["elecHeatEffCooling"].Value;
                        byRow.Cells["elecHeatEffHeating"].Value = row.Cells["elecHeatEffHeating"].Value;

                    }
                    //	동일 그룹에 이미 ERV가 등록되어 있는 경우 마지막에 추가	
                    else if (list.Count() > 1)
                    {
                        // The new row goes right after the group's last grid row, with the
                        // position taken from that row's Index.
                        int index = list.Last().Index + 1;
                        // The 16 values follow the band's column order: the group cell takes the
                        // target group name, and the other cells are copied from the dragged row.
                        udsERV.Rows.Insert(index, false, new object[]{	 xmlID ///	XML_UID : 연결된 Indoor XML의 ID와 교차연산 가능
                               ,row.Cells["outdoorID"].Value            /// 	XML_UID
   		                       ,row.Cells["odName"].Value	            /// 	해당 Outdoor의 이름
                               ,row.Cells["odModelNM"].Value		    /// 	해당 Outdoor의 모델명	
                               ,row.Cells["indoorID"].Value             /// 	XML_IDX : Indoor XML ID
		                       ,groupNM		        /// 	Indoor의 GROUPNAME(DVMData.Indoor.GroupName)
   		                       ,row.Cells["inName"].Value               /// 	Indoor의 NAME(DVMData.Indoor.Name)
                               ,row.Cells["inModelNM"].Value       /// 	검색된 IndoorModel의 이름
                               ,row.Cells["coolingTC"].Value       /// 	Indoor Model의 coolingTC
                               ,row.Cells["coolingSHC"].Value	    /// 	Indoor Model의 coolingSHC
   		                       ,row.Cells["heatingTC"].Value	    /// 	Indoor Model의 heatingTC
   		                       ,row.Cells["fanAirflowTurbo"].Value	/// 	Indoor Model의 fanAirflowTurbo
   		                       ,row.Cells["temperEffCooling"].Value	/// 	Indoor Model의 temperEffCooling
   		                       ,row.Cells["temperEffHeating"].Value	/// 	Indoor Model의 temperEffHeating
                               ,row.Cells["elecHeatEffCooling"].Value	/// 	Indoor Model의 elecHeatEffCooling
                               ,row.Cells["elecHeatEffHeating"].Value	/// 	Indoor Model의 elecHeatEffHeating 
                });
                    }
                }
                else
                {
                    //	동일 그룹에 이미 ERV가 등록되어 있는 경우 마지막에 추가	
                    int index = (list.Last()).Index + 1;
                    // The same columns as the insert above, in the band's order.
                    udsERV.Rows.Insert(index, false, new object[]{				
			        	     xmlID ///	XML_UID : 연결된 Indoor XML의 ID와 교차연산 가능
                               ,row.Cells["outdoorID"].Value            /// 	XML_UID
   		                       ,row.Cells["odName"].Value	            /// 	해당 Outdoor의 이름
                               ,row.Cells["odModelNM"].Value		    /// 	해당 Outdoor의 모델명	
                               ,row.Cells["indoorID"].Value             /// 	XML_IDX : Indoor XML ID
                               ,groupNM									/// 	Indoor의 GROUPNAME(DVMData.Indoor.GroupName)
   		                       ,row.Cells["inName"].Value               /// 	Indoor의 NAME(DVMData.Indoor.Name)
                               ,row.Cells["inModelNM"].Value       /// 	검색된 IndoorModel의 이름
                               ,row.Cells["coolingTC"].Value       /// 	Indoor Model의 coolingTC
                               ,row.Cells["coolingSHC"].Value	    /// 	Indoor Model의 coolingSHC
   		                       ,row.Cells["heatingTC"].Value	    /// 	Indoor Model의 heatingTC
   		                       ,row.Cells["fanAirflowTurbo"].Value	/// 	Indoor Model의 fanAirflowTurbo
   		                       ,row.Cells["temperEffCooling"].Value	/// 	Indoor Model의 temperEffCooling
   		                       ,row.Cells["temperEffHeating"].Value	/// 	Indoor Model의 temperEffHeating
                               ,row.Cells["elecHeatEffCooling"].Value	/// 	Indoor Model의 elecHeatEffCooling
                               ,row.Cells["elecHeatEffHeating"].Value	/// 	Indoor Model의 elecHeatEffHeating 
                });
                }

                // The dragged row keeps its groupNM cell but loses its id, so ugrdERV_DragDrop
                // deletes it unless it is its group's only row.
                row.Cells["id"].Value = DBNull.Value;
                row.Cells["outdoorID"].Value = DBNull.Value;
                row.Cells["odName"].Value = DBNull.Value;
                row.Cells["odModelNM"].Value = DBNull.Value;
                row.Cells["indoorID"].Value = DBNull.Value;
                row.Cells["inName"].Value = DBNull.Value;
                row.Cells["inModelNM"].Value = DBNull.Value;
                row.Cells["coolingTC"].Value = DBNull.Value;
                row.Cells["coolingSHC"].Value = DBNull.Value;
                row.Cells["heatingTC"].Value = DBNull.Value;
                row.Cells["fanAirflowTurbo"].Value = DBNull.Value;
                row.Cells["temperEffCooling"].Value = DBNull.Value;
                row.Cells["temperEffHeating"].Value = DBNull.Value;
                row.Cells["elecHeatEffCooling"].Value = DBNull.Value;
                row.Cells["elecHeatEffHeating"].Value = DBNull.Value;
                // The group case is complete, and the ungrouping steps below must not also run.
                return;
            }


            //	MemberID 그리드에서는 실외기, 실내기정보를 지운다	
            if (row.Cells["groupNM"].Value == null ||
                row.Cells["groupNM"].Value == System.DBNull.Value ||
                row.Cells["groupNM"].Value.ToString() == "")
                return;

            // A row that is already ungrouped gets no new row. Its XML element has still been
            // moved under xParent above.
            _bERVRemoveMode = true;
            // The ungrouped copy has an empty group name; its other cells are copied from the
            // dragged row in the band's column order.
            object[] newRow = new object[]{	 row.Cells["id"].Value	/// 	XML_UID : 연결된 Indoor XML의 ID와 교차연산 가능
                               ,row.Cells["outdoorID"].Value        /// 	XML_UID
   		                       ,row.Cells["odName"].Value	        /// 	해당 Outdoor의 이름
                               ,row.Cells["odModelNM"].Value		/// 	해당 Outdoor의 모델명	
                               ,row.Cells["indoorID"].Value         /// 	XML_IDX : Indoor XML ID
                               ,""                                  /// 	Memberid의 경우 ERV 그룹명 삭제
   		                       ,row.Cells["inName"].Value           /// 	Indoor의 NAME(DVMData.Indoor.Name)
                               ,row.Cells["inModelNM"].Value   /// 	검색된 IndoorModel의 이름
                               ,row.Cells["coolingTC"].Value   /// 	Indoor Model의 coolingTC
                               ,row.Cells["coolingSHC"].Value  /// 	Indoor Model의 coolingSHC
   		                       ,row.Cells["heatingTC"].Value	/// 	Indoor Model의 heatingTC
   		                       ,row.Cells["fanAirflowTurbo"].Value	/// 	Indoor Model의 fanAirflowTurbo
   		                       ,row.Cells["temperEffCooling"].Value	/// 	Indoor Model의 temperEffCooling
   		                       ,row.Cells["temperEffHeating"].Value	/// 	Indoor Model의 temperEffHeating
                               ,row.Cells["elecHeatEffCooling"].Value	/// 	Indoor Model의 elecHeatEffCooling
                               ,row.Cells["elecHeatEffHeating"].Value};	/// 	Indoor Model의 elecHeatEffHeating
            // _bERVRemoveMode is true only while this one row is added, and it is reset right
            // after the Add.
            udsERV.Rows.Add(newRow);
            _bERVRemoveMode = false;

            // Clearing id and the data cells, while the group name stays, lets the drop cleanup
            // find and remove this row.
            row.Cells["id"].Value = DBNull.Value;
            row.Cells["outdoorID"].Value = DBNull.Value;
            row.Cells["odName"].Value = DBNull.Value;
            row.Cells["odModelNM"].Value = DBNull.Value;
            row.Cells["indoorID"].Value = DBNull.Value;

            row.Cells["inName"].Value = DBNull.Value;
            row.Cells["inModelNM"].Value = DBNull.Value;
            row.Cells["coolingTC"].Value = DBNull.Value;
            row.Cells["coolingSHC"].Value = DBNull.Value;
            row.Cells["heatingTC"].Value = DBNull.Value;
            row.Cells["fanAirflowTurbo"].Value = DBNull.Value;
            row.Cells["temperEffCooling"].Value = DBNull.Value;
            row.Cells["temperEffHeating"].Value = DBNull.Value;
            row.Cells["elecHeatEffCooling"].Value = DBNull.Value;
            // The groupNM cell is left as it is on purpose, so the emptied row still names its
            // former group.
            row.Cells["elecHeatEffHeating"].Value = DBNull.Value;
        }
        #endregion
    }
}
