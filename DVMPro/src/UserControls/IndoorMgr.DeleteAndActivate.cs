/*
 * Handles deleting, renaming, sorting and activating units across the outdoor grid, the indoor
 * information grid and the space grid. It keeps the grid rows in step with the unit-layout,
 * space-layout and building XML reached through XmlHandler. Pressing Delete in the outdoor grid
 * asks for confirmation, then removes XML elements and the matching rows in the other grids. For
 * units under an outdoor with a negative dbid, it also rebuilds a placeholder room row when the
 * room is left empty. Row activation in any of the three grids goes through RowActivator, which
 * clears the other grids' selections, activates the matching rows elsewhere and shows a spec page
 * in the browser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DVMPro.Data;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using UltraGrid = Infragistics.Win.UltraWinGrid.UltraGrid;

namespace DVMPro.UserControls
{
    public partial class IndoorMgr : UserControl
    {
        /// <summary>
        /// InitializeRow fires for rows of both bands, but only rows of the "outdoor" band go
        /// through CheckAccChoiceOutdoor; child indoor rows are left as they are.
        /// </summary>
        private void ugrdOutdoor_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            if (e.Row.Band.Key == "outdoor")
            {
                this.CheckAccChoiceOutdoor(e.Row);
            }
        }

        /// <summary>
        /// After a sort, the top band's display order is pushed back into the XML. Ids are gathered
        /// in the order the rows now appear and passed to XmlHandler.SortUnitLayoutElement. Rows
        /// with a null id are skipped, and the XML is not touched when no id is found.
        /// </summary>
        private void ugrdOutdoor_AfterSortChange(object sender, BandEventArgs e)
        {
            List<string> ids = new List<string>();
            foreach (UltraGridRow arow in this.ugrdOutdoor.DisplayLayout.Bands[0].Layout.Rows)
            {
                if (arow.GetCellValue("id") != null)
                {
                    ids.Add(arow.GetCellValue("id").ToString());
                }
            }

            if (ids.Count > 0)
            {
                XmlHandler.SortUnitLayoutElement(ids);
            }
        }

        private void DisplayHtml(string html, bool bBlank)
        {
            // Navigating to about:blank first clears the previous spec, so a blank request or an
            // empty html string leaves the browser empty instead of still showing the last unit.
            specBrowser.Navigate("about:blank");

            if (bBlank || string.IsNullOrEmpty(html))
            {
                return;
            }

            if (specBrowser.Document != null)
                specBrowser.Document.Write(string.Empty);
            specBrowser.DocumentText = html;

        }

        /// <summary>
        /// Editable cells enter edit mode on double-click. The active row's id is then used to find
        /// and activate the same indoor in the space grid.
        /// </summary>
        private void ugrdERV_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            if (e.Cell.Activation == Activation.AllowEdit)
                ugrdERV.PerformAction(UltraGridAction.EnterEditMode);

            var idu = ugrdERV.ActiveRow.GetCellValue("id").ToString();
            var indoorGridRow = GetIndoorFromSpaceGrid(idu);
            if (indoorGridRow != null)
            {
                ugrdSpace.Selected.Cells.Clear(); // to clear members selected in Change Indoor mode
                indoorGridRow.Activate();
            }
        }

        private void ugrdIndoors_SizeChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// An indoor appears both as a child row in the outdoor grid and as a row in the space
        /// grid, so a rename is copied to each. A lookup that finds nothing leaves that grid alone.
        /// </summary>
        private void Modified_IndoorNM(string id, string newName)
        {
            var targetIndoorRow_Outdoor = GetIndoorFromOutdoorGrid(id);
            var targetIndoorRow_Space = GetIndoorFromSpaceGrid(id);

            if (targetIndoorRow_Outdoor != null)
                targetIndoorRow_Outdoor.Cells["name"].Value = newName;

            if (targetIndoorRow_Space != null)
                targetIndoorRow_Space.Cells["name"].Value = newName;

        }

        /// <summary>
        /// Only the space grid holds room rows, so a room rename touches that grid alone and does
        /// nothing when the room is not found.
        /// </summary>
        private void Modified_RoomName(string roomID, string newName)
        {
            var targetRoomRow_Space = GetRoomFromSpaceGrid(roomID);

            if (targetRoomRow_Space != null)
                targetRoomRow_Space.Cells["name"].Value = newName;

        }

        /// <summary>
        /// The grid's selected-cells collection itself is handed to DoDragDrop as the drag data;
        /// with no selected cells no drag starts.
        /// </summary>
        private void ugrdOutdoor_SelectionDrag(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (ugrdOutdoor.Selected.Cells.Count > 0)
            {
                this.DoDragDrop(ugrdOutdoor.Selected.Cells, DragDropEffects.All);
            }
        }

        /// <summary>
        /// Delete handler for the outdoor grid, whose top band holds outdoors and whose "indoor"
        /// band holds their indoors. Add, Separator, Subtract and every other key do nothing.
        /// </summary>
        private void ugrdOutdoor_KeyDown(object sender, KeyEventArgs e)
        {
            UltraGrid ugrd = (UltraGrid)sender;

            if (ugrd.ActiveRow == null) return;

            switch (e.KeyCode)
            {
                case Keys.Delete:
                    {
                        // Backspace and Delete can interact with editing when these keys are pressed in edit mode.
                        if (ugrd.ActiveCell != null && ugrd.ActiveCell.IsInEditMode)
                        {
                            return;
                        }

                        // How an indoor row is deleted depends on the parent outdoor's dbid. A
                        // negative dbid removes the indoor together with its outdoor; otherwise
                        // only the indoor is detached from its outdoor.
                        if (ugrd.ActiveRow.Band.Key == "indoor")
                        {
                            if (MessageBox.Show(Resources.LocalStrings.GetLocalString(30068), "", MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
                            {
                                break;
                            }
                            if (_bIndoorSelectionMode) ClearAllSelectionInfo();

                            int iDBID = 0;
                            var aIndoorID = "";
                            var oDBID = "";
                            // If the active row has no id, or it has no parent row with a dbid,
                            // the exception is swallowed and the delete is abandoned even though
                            // the user already confirmed.
                            try
                            {
                                aIndoorID = ugrd.ActiveRow.Cells["id"].Value.ToString();
                                oDBID = ugrd.ActiveRow.ParentRow.GetCellValue("dbid").ToString();
                            }
                            catch (Exception)
                            {
                                break;
                            }

                            // A dbid that is empty or not an integer also ends the handler with
                            // nothing deleted.
                            if (!string.IsNullOrEmpty(oDBID) && int.TryParse(oDBID, out iDBID))
                            {
                                // The room row, parent row and child row are captured before
                                // anything is deleted. The later steps use these references rather
                                // than ugrd.ActiveRow, whose target moves once rows are removed.
                                var roomRow = GetRowFromIndoorGrid(aIndoorID);
                                var parentRow = ugrd.ActiveRow.ParentRow;
                                var childRow = ugrd.ActiveRow;

                                if (iDBID < 0)
                                {
                                    int iIndoorIndex = 0;
                                    string saOutdoorID = string.Empty;
                                    string saRoomID = string.Empty;
                                    string saCoolingTC = string.Empty;
                                    string saCoolingSHC = string.Empty;
                                    string saHeatingTC = string.Empty;
                                    string saRoomName = string.Empty;

                                    // The room values and the row's position are saved before the
                                    // room row is deleted, so a placeholder can be rebuilt in the
                                    // same place. For example, a room row at index 3 is deleted;
                                    // if its room is then empty, a new row with the same roomID,
                                    // loads and name is inserted at index 3.
                                    if (roomRow != null)
                                    {
                                        iIndoorIndex = roomRow.Index;
                                        saRoomID = roomRow.GetCellValue("roomID").ToString();
                                        saCoolingTC = roomRow.GetCellValue("rCoolingTC").ToString();
                                        saCoolingSHC = roomRow.GetCellValue("rCoolingSHC").ToString();
                                        saHeatingTC = roomRow.GetCellValue("rHeatingTC").ToString();
                                        saRoomName = roomRow.GetCellValue("roomNM").ToString();
                                    }

                                    if (parentRow != null)
                                    {
                                        saOutdoorID = parentRow.GetCellValue("id").ToString();
                                    }

                                    // Passing true to DeleteIndoorInformation removes the indoor's
                                    // whole outdoor element from the unit layout and the building
                                    // XML. Passing true to DeleteIndoorFromSpace removes the
                                    // space-grid rows as well.
                                    DeleteIndoorInformation(aIndoorID, true);
                                    DeleteIndoorFromSpace(aIndoorID, true, oDBID);

                                    // Delete(false) removes each row without the grid's own
                                    // confirmation prompt, since the user has already answered
                                    // one. The indoor row goes first, then its outdoor.
                                    childRow.Delete(false);
                                    parentRow.Delete(false);
                                    // An indoor with no room row has nothing to delete here.
                                    if (roomRow != null) roomRow.Delete(false);

                                    // IsEmptyRoom runs after the room row is gone, so it judges
                                    // the room without this indoor. A blank load string is stored
                                    // as DBNull rather than as an empty string.
                                    if (!string.IsNullOrEmpty(saRoomID))
                                    {
                                        if (IsEmptyRoom(saRoomID))
                                        {
                                            var infoRow = udsIndoor.Rows.Insert(iIndoorIndex, false);
                                            infoRow.SetCellValue("roomID", saRoomID);
                                            infoRow.SetCellValue("rCoolingTC", !string.IsNullOrEmpty(saCoolingTC) ? (object)saCoolingTC : System.DBNull.Value);
                                            infoRow.SetCellValue("rCoolingSHC", !string.IsNullOrEmpty(saCoolingSHC) ? (object)saCoolingSHC : System.DBNull.Value);
                                            infoRow.SetCellValue("rHeatingTC", !string.IsNullOrEmpty(saHeatingTC) ? (object)saHeatingTC : System.DBNull.Value);
                                            infoRow.SetCellValue("roomNM", saRoomName);
                                        }
                                    }

                                    // If the outdoor's space-grid row is already gone,
                                    // DeleteOutdoorFromSpace finds nothing and does nothing.
                                    if (!string.IsNullOrEmpty(saOutdoorID))
                                    {
                                        DeleteOutdoorFromSpace(saOutdoorID);
                                    }
                                }
                                else
                                {
                                    // get coolingTC
                                    double aCoolingTC = 0;
                                    // Both capacities stay 0 when there is no room row or the cell
                                    // text is not a number. They are passed to
                                    // RecalibrateCombiRate for the outdoor that loses this indoor.
                                    double aHeatingTC = 0;
                                    if (roomRow != null)
                                    {
                                        double.TryParse(roomRow.GetCellValue("coolingTC").ToString(), out aCoolingTC);
                                        double.TryParse(roomRow.GetCellValue("heatingTC").ToString(), out aHeatingTC);
                                    }

                                    // The owning outdoor's system-check info is cleared and its
                                    // capacities refreshed before the indoor is detached from it.
                                    // Nothing is cleared when the indoor has no outdoor id or that
                                    // outdoor's element is not found.
                                    var oduID = XmlHandler.GetOutdoorIDOfIndoorUnit(aIndoorID);
                                    if (!string.IsNullOrEmpty(oduID))
                                    {
                                        var odXEle = XmlHandler.GetElementOfOutdoor(oduID);
                                        if (odXEle != null)
                                        {
                                            var odids = new[] { odXEle.Attribute("id").Value };
                                            XmlHandler.ClearSystemCheckInfo(odids);
                                            RefreshOutdoorSimCapacity(odids[0]);
                                            RefreshIndoorSimCapacity(odids[0]);
                                        }
                                    }

                                    // DeleteIndoor moves the indoor's element out of its outdoor
                                    // to the top of the unit layout. The grid row is then deleted,
                                    // and the outdoor id is cleared from the indoor's row.
                                    DeleteIndoor(aIndoorID);
                                    ugrd.ActiveRow.Delete(false);
                                    ClearOutdoorIdOfIndoorRow(aIndoorID);

                                    // parentRow was captured before the child row was deleted, so
                                    // this still reads the former outdoor's id.
                                    RecalibrateCombiRate(true, parentRow.GetCellValue("id").ToString(), 0, 0, aCoolingTC, aHeatingTC);
                                }

                            }
                        }
                        else
                        {
                            if (ugrd.ActiveCell != null && ugrd.ActiveCell.IsInEditMode)
                            {
                                return;
                            }
                            if (MessageBox.Show(Resources.LocalStrings.GetLocalString(30068), "", MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
                            {
                                break;
                            }
                            if (_bIndoorSelectionMode) ClearAllSelectionInfo();

                            // Outdoor rows: the selected rows are cleared, the cached check info
                            // is cleared, and capacities are refreshed for this outdoor's id.
                            ugrd.Selected.Rows.Clear();

                            // The id is read from the still-active row both here and again by
                            // DeleteOutdoor and DeleteOutdoorFromSpace, so ugrd.ActiveRow.Delete
                            // has to run last.
                            var ids = new[] { ugrd.ActiveRow.GetCellValue("id").ToString() };
                            XmlHandler.ClearSystemCheckInfo(ids); // Physical data changed. Cache maintainer

                            RefreshOutdoorSimCapacity(ids[0]);
                            RefreshIndoorSimCapacity(ids[0]);

                            DeleteOutdoor(ugrd.ActiveRow.GetCellValue("id").ToString());
                            DeleteOutdoorFromSpace(ugrd.ActiveRow.GetCellValue("id").ToString());
                            
                            ugrd.ActiveRow.Delete(false);

                        }
                        break;
                    }
                case Keys.Add:
                case Keys.Separator:
                case Keys.Subtract:
                    break;
            }
        }

        /// <summary>
        /// Finds the indoor by id anywhere under the unit layout and adds it directly under the
        /// unit-layout root. Because the element already has a parent, Add attaches a copy, and
        /// Remove then detaches the original. The net effect moves the first match out of its
        /// outdoor to the top level.
        /// </summary>
        private void DeleteIndoor(string inid)
        {
            var ns = XmlHandler.DvmNameSpace;
            var elementOfUnitLayout = XmlHandler.GetElementOfUnitLayout();

            var layoutIndoorsToDelete = from indoor in elementOfUnitLayout.Descendants(ns + "indoor")
                            where indoor.Attribute("id").Value == inid
                            select indoor;
            if (layoutIndoorsToDelete != null)
            {
                var firstOrDefault = layoutIndoorsToDelete.FirstOrDefault();
                elementOfUnitLayout.Add(firstOrDefault);
                firstOrDefault.Remove();
            }
        }

        /// <summary>
        /// Removes an indoor from the unit layout and from the selected building's XML. With bCAC
        /// true, a unit-layout indoor whose parent is an outdoor is removed together with that
        /// whole outdoor, and the building's outdoor with the same id is removed too. With bCAC
        /// false, only the unit-layout indoor is removed. In both cases every building indoor with
        /// this id is removed at the end.
        /// </summary>
        private void DeleteIndoorInformation(string inid, bool bCAC)
        {
            var ns = XmlHandler.DvmNameSpace;
            string parentID = "";

            var idu = from o in XmlHandler.GetElementOfBuilding(utabBuilding.SelectedTab.Key).Descendants(ns + "indoor") where o.Attribute("id").Value == inid select o;
            var idu2 = from o in XmlHandler.GetElementOfUnitLayout().Descendants(ns + "indoor") where o.Attribute("id").Value == inid select o;

            if (idu2 != null && idu2.Count() > 0)
            {
                // SingleOrDefault throws when more than one unit-layout indoor has this id, so ids
                // are expected to be unique there.
                var parentOfIndoor = idu2.SingleOrDefault().Parent;

                if (bCAC)
                {
                    if (parentOfIndoor.Name == ns + "outdoor")
                    {
                        parentID = parentOfIndoor.Attribute("id").Value;
                        parentOfIndoor.Remove();
                    }
                }
                else
                {
                    idu2.Remove();
                }
            }


            // idu is a lazy query and is never null, so this block always runs. parentID is set
            // only when the bCAC branch removed an outdoor.
            if (idu != null)
            {
                if (!string.IsNullOrEmpty(parentID))
                {
                    var buildingOutdoor = (from o in XmlHandler.GetElementOfBuilding(utabBuilding.SelectedTab.Key).Descendants(ns + "outdoor") where o.Attribute("id").Value == parentID select o).SingleOrDefault();
                    if (buildingOutdoor != null)
                    {
                        buildingOutdoor.Remove();
                    }
                }

                idu.Remove();
            }
        }

        /// <summary>
        /// Removes an outdoor by id from the space layout and the unit layout and deals with its
        /// indoors. When the outdoor's dbid is negative, its indoors are deleted from the grids and
        /// the space layout. Otherwise they are kept as unassigned copies at the top of the unit
        /// layout.
        /// </summary>
        private void DeleteOutdoor(string odid)
        {
            int i = 0;
            bool bHrv = false;

            var ns = XmlHandler.DvmNameSpace;

            var spaceOutdoors = XmlHandler.GetElementOfSpaceLayout().Descendants(ns + "outdoor");
            var spaceOutdoor = (from o in spaceOutdoors
                           where o.Attribute("id").Value == odid
                           select o).FirstOrDefault();
            // An outdoor missing from the space layout returns here, and the unit layout is left
            // unchanged.
            if (spaceOutdoor == null) return;

            // A dbid that does not parse leaves i at 0, so that outdoor takes the non-negative
            // path.
            int.TryParse(spaceOutdoor.Attribute("dbid").Value, out i);

            if (i < 0)
            {
                bHrv = true;
            }

            spaceOutdoor.Remove();

            var elementOfUnitLayout = XmlHandler.GetElementOfUnitLayout();

            var layoutOutdoors = from o in elementOfUnitLayout.Elements(ns + "outdoor") where o.Attribute("id").Value == odid select o;

            // Elements looks one level down only: outdoors directly under the unit layout, and
            // indoors directly under those outdoors.
            var layoutIndoors = from i2 in layoutOutdoors.Elements(ns + "indoor")
                         select i2;

            foreach (var element in layoutIndoors)
            {
                var inId = element.Attribute("id").Value;
                // Negative dbid: each indoor's room row, space-grid row and space-layout element
                // are removed. An emptied room gets a placeholder row at its old index, the same
                // way the Delete key handler does it.
                if (bHrv)
                {
                    var roomRowIdx = GetRowFromIndoorGrid(inId);
                    var iduRow = GetIndoorFromSpaceGrid(inId);

                    var iIndoorIndex = 0;
                    var saRoomID = string.Empty;
                    var saCoolingTC = string.Empty;
                    var saCoolingSHC = string.Empty;
                    var saHeatingTC = string.Empty;
                    var saRoomName = string.Empty;

                    // The room values are read before the room row is deleted on the next line,
                    // because they cannot be read from a deleted row.
                    if (roomRowIdx != null)
                    {
                        iIndoorIndex = roomRowIdx.Index;
                        saRoomID = roomRowIdx.GetCellValue("roomID").ToString();
                        saCoolingTC = roomRowIdx.GetCellValue("rCoolingTC").ToString();
                        saCoolingSHC = roomRowIdx.GetCellValue("rCoolingSHC").ToString();
                        saHeatingTC = roomRowIdx.GetCellValue("rHeatingTC").ToString();
                        saRoomName = roomRowIdx.GetCellValue("roomNM").ToString();
                    }

                    if (roomRowIdx != null) roomRowIdx.Delete(false);
                    if (iduRow != null) iduRow.Delete(false);
                    var spaceIndoors = XmlHandler.GetElementOfSpaceLayout().Descendants(ns + "indoor");
                    var spaceIndoor = from targetIDU in spaceIndoors where targetIDU.Attribute("id").Value == inId select targetIDU;

                    // Remove on the query removes every space-layout indoor carrying this id.
                    if (spaceIndoor != null && spaceIndoor.Count() > 0)
                    {
                        spaceIndoor.Remove();
                    }

                    if (!string.IsNullOrEmpty(saRoomID))
                    {
                        if (IsEmptyRoom(saRoomID))
                        {
                            var infoRow = udsIndoor.Rows.Insert(iIndoorIndex, false);
                            infoRow.SetCellValue("roomID", saRoomID);
                            infoRow.SetCellValue("rCoolingTC", !string.IsNullOrEmpty(saCoolingTC) ? (object)saCoolingTC : System.DBNull.Value);
                            infoRow.SetCellValue("rCoolingSHC", !string.IsNullOrEmpty(saCoolingSHC) ? (object)saCoolingSHC : System.DBNull.Value);
                            infoRow.SetCellValue("rHeatingTC", !string.IsNullOrEmpty(saHeatingTC) ? (object)saHeatingTC : System.DBNull.Value);
                            infoRow.SetCellValue("roomNM", saRoomName);
                        }
                    }
                }
                else
                {

                    // Adding an element that already has a parent copies it. The original stays
                    // under the outdoor until layoutOutdoors.Remove() detaches that outdoor.
                    elementOfUnitLayout.Add(element);
                    // The indoor's row loses its outdoor id, matching the copy that now sits
                    // outside any outdoor.
                    ClearOutdoorIdOfIndoorRow(inId);
                }
            }

            // Removing the outdoor last takes its original indoor children with it. In the
            // non-negative case, the copies added above stay at the unit layout's top level.
            layoutOutdoors.Remove();
        }

        /// <summary>
        /// A name edit is written into the space layout's outdoor element with the same id and into
        /// that outdoor's space-grid row. Only outdoor elements are searched, so nothing changes
        /// when none matches. The space grid is updated only when the XML element was found.
        /// </summary>
        private void ugrdOutdoor_AfterCellUpdate(object sender, CellEventArgs e)
        {
            if (e.Cell.Column.Key == "name")
            {
                var aValue = e.Cell.Value;
                string xmlOutdoorID = e.Cell.Row.GetCellValue("id").ToString();
                var ns = XmlHandler.DvmNameSpace;
                var odspace8 = XmlHandler.GetElementOfSpaceLayout();
                var spaceOutdoors = odspace8.Descendants(ns + "outdoor");
                var spaceOutdoor = (from odunit in spaceOutdoors where odunit.Attribute("id").Value.ToString() == xmlOutdoorID select odunit).SingleOrDefault();
                if (spaceOutdoor != null)
                {
                    spaceOutdoor.Attribute("name").SetValue(aValue);
                    var outRow = GetOutdoorFromSpaceGrid(xmlOutdoorID);
                    if (outRow != null)
                    {
                        outRow.Cells["name"].Value = aValue;
                    }
                }
            }
        }

        /// <summary>
        /// Ctrl+C and Ctrl+V in the space grid copy and paste. Other keys, and C or V pressed
        /// without Ctrl, do nothing here.
        /// </summary>
        private void ugrdSpace_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.C:
                        CopySpace();
                        break;
                    case Keys.V:
                        PasteSpace();
                        break;
                }
            }
        }

        /// <summary>
        /// bIndoor picks whether "indoor" or "outdoor" elements are searched in the selected
        /// building. The matching unit is then moved to the building root by the same
        /// Add-a-copy-then-remove steps used in DeleteIndoor. SingleOrDefault throws if the id
        /// matches more than one element.
        /// </summary>
        private void DeleteSpaceUnit(string unitID, bool bIndoor)
        {
            var unitType = "";

            if (bIndoor)
            {
                unitType = "indoor";
            }
            else
            {
                unitType = "outdoor";
            }

            var ns = XmlHandler.DvmNameSpace;
            var building = XmlHandler.GetElementOfBuilding(utabBuilding.SelectedTab.Key);
            var buildingContainer = building.Descendants(ns + unitType);
            // unitInBuilding is a lazy query, never null. SingleOrDefault returns null when nothing
            // matches, and then Add and Remove do not detach anything.
            var unitInBuilding = from unit in buildingContainer where unit.Attribute("id").Value == unitID select unit;
            if (unitInBuilding != null)
            {
                var firstOrDefault = unitInBuilding.SingleOrDefault();
                building.Add(firstOrDefault);
                firstOrDefault.Remove();
            }
        }

        /// <summary>
        /// Removes the indoor's space-grid row and, when bCAC is true, the space-grid outdoor row
        /// found by outdoorID. An empty id returns before either row is touched.
        /// </summary>
        private void DeleteIndoorFromSpace(string id, bool bCAC, string outdoorID)
        {
            if (string.IsNullOrEmpty(id)) return;

            var targetIndoorRow = GetIndoorFromSpaceGrid(id);
            if (targetIndoorRow != null)
            {
                targetIndoorRow.Delete(false);
            }

            if (bCAC)
            {
                var targetOutdoorRow = GetOutdoorFromSpaceGrid(outdoorID);
                if (targetOutdoorRow != null)
                {
                    targetOutdoorRow.Delete(false);
                }
            }
        }

        /// <summary>
        /// Does nothing when the space grid has no outdoor row with this id.
        /// </summary>
        private void DeleteOutdoorFromSpace(string id)
        {
            var targetOutdoorRow = GetOutdoorFromSpaceGrid(id);
            if (targetOutdoorRow != null)
                targetOutdoorRow.Delete(false);
        }

        private void lvindoor_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the single column 22 units narrower than the list; for example, a width of 300
            // gives a column width of 278.
            lvindoor.Columns[0].Width = lvindoor.Width-22;
        }

        /// <summary>
        /// Shared activation handler for the three grids. Selections in the other grids are cleared
        /// first, so only the grid just used shows a selection. A grid other than the three gets
        /// only that clearing.
        /// </summary>
        private void RowActivator(object sender, System.EventArgs e)
        {
            UltraGrid ultraGrid = (UltraGrid)sender;

            Infragistics.Win.UltraWinGrid.UltraGridRow activeRow = ultraGrid.ActiveRow;

            if (activeRow == null) return;

            ClearOtherGridSelections(ultraGrid);

            if (ultraGrid.Equals(ugrdIndoors))
            {
                IndoorRowActivator(activeRow);
                return;
            }

            if (ultraGrid.Equals(ugrdOutdoor))
            {
                OutdoorRowActivator(activeRow);
                return;
            }

            if (ultraGrid.Equals(ugrdSpace))
            {
                SpaceRowActivator(activeRow);
                return;
            }
        }

        private void IndoorRowActivator(Infragistics.Win.UltraWinGrid.UltraGridRow activeRow)
        {
            // The spec page appears only when the active cell is in the inName or inModelNM
            // column. If any of the three cells cannot be read, the method returns early and skips
            // the syncing below as well.
            if (ugrdIndoors.ActiveCell != null)
            {
                string spec = "";
                string inName = "";
                string inID = "";
                string unitDbId = "";

                switch (ugrdIndoors.ActiveCell.Column.Key)
                {
                    case "inName":
                    case "inModelNM":
                        try
                        {
                            inID = ugrdIndoors.ActiveCell.Row.GetCellValue("id").ToString();
                            unitDbId = ugrdIndoors.ActiveCell.Row.GetCellValue("indoorID").ToString();
                            inName = ugrdIndoors.ActiveCell.Row.GetCellValue("inName").ToString();
                        }
                        catch (Exception)
                        {
                            return;
                        }
                        spec = DVMPro.Data.HtmlHandler.GetDoorsSpecHtml("indoor", inName, inID, unitDbId);
                        DisplayHtml(spec, false);

                        break;
                }
            }

            bool bvFreshAirIntake = false;

            // The row with the same id is activated in the space grid, and that indoor's name cell
            // is activated in the outdoor grid, so the grids point at one unit.
            var id = activeRow.GetCellValue("id").ToString();

            var targetIndoorRow_Space = GetIndoorFromSpaceGrid(id);
            var targetIndoorRow_Outdoor = GetIndoorFromOutdoorGrid(id); 

            if (targetIndoorRow_Space != null)
            {
                targetIndoorRow_Space.Activate();
            }

            // to emphasize the name of active indoor
            if (targetIndoorRow_Outdoor != null)
                targetIndoorRow_Outdoor.Cells["name"].Activate();

            // IsEmptyRoom is called here without a room id, and its result is passed straight to
            // CalculateIndoorCount.
            bvFreshAirIntake = IsEmptyRoom();
            CalculateIndoorCount(bvFreshAirIntake);
        }

        /// <summary>
        /// Outdoor-band rows show the outdoor's spec and activate its space-grid row. Indoor-band
        /// rows take the dbid from the building XML, activate the inName cell in the indoor
        /// information grid and activate the indoor's space-grid row.
        /// </summary>
        private void OutdoorRowActivator(Infragistics.Win.UltraWinGrid.UltraGridRow activeRow)
        {
            if (ugrdOutdoor.ActiveRow != null)
            {
                var spec = "";
                string odModelNM = "";
                var unitId = "";
                string unitDbId = "";

                var targetIndoorRow_Space = default(UltraGridRow);
                if (activeRow.Band.Key == "outdoor")
                {
                    unitId = activeRow.GetCellValue("id").ToString();
                    unitDbId = activeRow.GetCellValue("dbid").ToString();
                    odModelNM = activeRow.GetCellValue("name").ToString();
                    spec = DVMPro.Data.HtmlHandler.GetDoorsSpecHtml("outdoor", odModelNM, unitId, unitDbId);

                    var uGTSpaceNode = GetOutdoorFromSpaceGrid(unitId);
                    if (uGTSpaceNode != null)
                    {
                        targetIndoorRow_Space = uGTSpaceNode;
                    }
                }
                else
                {
                    unitId = ugrdOutdoor.ActiveRow.GetCellValue("id").ToString();
                    odModelNM = ugrdOutdoor.ActiveRow.GetCellValue("name").ToString();

                    // An indoor missing from the selected building's XML ends the method here, so
                    // no spec is shown and no other grid is activated.
                    var idu = (from o in XmlHandler.GetElementOfBuilding(utabBuilding.SelectedTab.Key).Descendants(XmlHandler.DvmNameSpace + "indoor") where o.Attribute("id").Value == unitId select o).SingleOrDefault();

                    if (idu == null)
                    {
                        return;
                    }

                    unitDbId = idu.Attribute("dbid").Value;
                    
                    spec = DVMPro.Data.HtmlHandler.GetDoorsSpecHtml("inoor", odModelNM, unitId, unitDbId);

                    // SingleOrDefault throws if more than one indoor information row has this id.
                    var targetIndoorRow_IndoorInformationGrid = from UltraGridRow i in ugrdIndoors.Rows where i.GetCellValue("id").ToString() == unitId select i;
                    var targetIndoorRow = targetIndoorRow_IndoorInformationGrid.SingleOrDefault();

                    var uGTSpaceNode = GetIndoorFromSpaceGrid(unitId);
                    if (targetIndoorRow != null)
                    {
                        targetIndoorRow.Cells["inName"].Activate();
                    }
                    if (uGTSpaceNode != null)
                    {
                        targetIndoorRow_Space = uGTSpaceNode;
                    }
                }

                // When no spec text is produced, DisplayHtml is not called and the browser keeps
                // whatever page it already showed.
                if (!string.IsNullOrEmpty(spec))
                {
                    DisplayHtml(spec, false);
                }

                if (targetIndoorRow_Space != null)
                {
                    targetIndoorRow_Space.Activate();
                }
            }
        }
    }
}
