/*
 * Runs the chiller side of IndoorMgr: the FCU list grouped by room, the FCU catalogue and the
 * chiller list, all views over the project XML reached through XmlHandler. Adding, editing,
 * deleting or moving FCUs and rooms writes the XML first and then updates or reloads the grids and
 * the space grid. FCUs join a chiller through its entry in the unit layout: dropping on a chiller
 * row reuses that chiller, while dropping on empty space opens NewOutdoorChiller with the FCUs'
 * summed loads. ModifyChiller replaces a chiller in place, and the accessory panel (accessory1)
 * follows the chiller selection. Drags between grids carry a SelectedCellsCollection, read back
 * through SelectedCellsFormat.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;

using DVMPro.Data;
using DVMPro.Forms;
using DVMPro.Resources;

namespace DVMPro.UserControls
{
    /// <summary>
    /// The chiller panel: the FCU and room list (ugFCUList), the FCU catalogue (ugFCUModel) and the
    /// chiller list (ugChiller). FCUs are added from the catalogue into the active room, dragged onto
    /// rooms of the list or onto the space grid, and dragged onto the chiller list to join a chiller;
    /// a drop on the empty part of the chiller list selects a new chiller for them.
    /// </summary>
    public partial class IndoorMgr : UserControl
    {
        /// <summary>
        /// The data format under which a dragged SelectedCellsCollection is stored; every drop
        /// handler here reads this format.
        /// </summary>
        private const string SelectedCellsFormat = "Infragistics.Win.UltraWinGrid.SelectedCellsCollection";

        #region FCU list

        /// <summary>
        /// Adds "count" FCUs of the active catalogue model to the room of the active list row, or
        /// to the building when that row has no room or no row is active.
        /// </summary>
        private void btnAddFCU_Click(object sender, EventArgs e)
        {
            UltraGridRow modelRow = ugFCUModel.ActiveRow;
            if (modelRow == null || utabBuilding.SelectedTab == null)
                return;

            string buildingKey = utabBuilding.SelectedTab.Key;
            // DBNull means no room, so the FCU goes straight under the building.
            object roomId = DBNull.Value;
            if (ugFCUList.ActiveRow != null)
                roomId = ugFCUList.ActiveRow.GetCellValue("roomID");

            int count;
            // A missing, unparsable or non-positive count adds one unit.
            if (!int.TryParse(modelRow.GetCellValue("count").ToString(), out count) || count < 1)
                count = 1;

            for (int i = 0; i < count; i++)
            {
                // Each unit gets a fresh id, and its name is computed against the building's FCUs
                // as they stand at that moment.
                string id = XmlHandler.CreateId(XmlHandler.TypeOfElement.FCU).ToString();
                XmlHandler.AddElementOfFCU(buildingKey, roomId, id, CreateFCUName(buildingKey), modelRow.GetCellValue("modelNM").ToString(),
                    ToDouble(modelRow.GetCellValue("coolingCpct")), ToDouble(modelRow.GetCellValue("coolingSHCpct")), ToDouble(modelRow.GetCellValue("heatingCpct")),
                    modelRow.GetCellValue("type"), modelRow.GetCellValue("airflowRate"),
                    modelRow.GetCellValue("esp"), modelRow.GetCellValue("waterFlowRate"), modelRow.GetCellValue("waterVolume"),
                    modelRow.GetCellValue("rows"), modelRow.GetCellValue("faceArea"), modelRow.GetCellValue("pressDrop"),
                    modelRow.GetCellValue("coilDia"), modelRow.GetCellValue("drain"),
                    modelRow.GetCellValue("width"), modelRow.GetCellValue("height"), modelRow.GetCellValue("depth"),
                    modelRow.GetCellValue("weight"), modelRow.GetCellValue("powerSupply"), modelRow.GetCellValue("powerInput"), modelRow.GetCellValue("remark"));
            }

            // The FCU list and the space grid are reloaded once, after all units are added.
            LoadFCUs(buildingKey);
            LoadSpaces(buildingKey);
        }

        /// <summary>
        /// "FCU1", "FCU2" ... : the first name no FCU of the building uses, ignoring case.
        /// </summary>
        private string CreateFCUName(string buildingKey)
        {
            // Names are compared in lower case. For example, with "FCU1" and "fcu2" taken, n stops
            // at 3 and "FCU3" is returned.
            HashSet<string> names = new HashSet<string>(
                XmlHandler.GetElementOfBuilding(buildingKey).Descendants(XmlHandler.DvmNameSpace + "fcu")
                    .Select(f => f.Attribute("name").Value.ToLower()));
            int n = 1;
            while (names.Contains(string.Format("fcu{0}", n)))
                n++;
            return string.Format("FCU{0}", n);
        }

        private static double ToDouble(object value)
        {
            double d;
            // Null, DBNull or text that does not parse all give 0.
            return (value == null || value == DBNull.Value || !double.TryParse(value.ToString(), out d)) ? 0 : d;
        }

        /// <summary>
        /// A deleted FCU row takes its unit out of the project and out of the space grid. Room rows
        /// without an FCU hold nothing to remove.
        /// </summary>
        private void udsFCU_RowDeleting(object sender, RowDeletingEventArgs e)
        {
            if (e.Row.GetCellValue("fcuId") is DBNull)
                return;

            string fcuId = e.Row.GetCellValue("fcuId").ToString();
            // The matching space grid row goes first, deleted without a prompt; then the FCU
            // element is removed.
            UltraGridRow spaceRow = GetIndoorFromSpaceGrid(fcuId);
            if (spaceRow != null)
                spaceRow.Delete(false);

            XmlHandler.DeleteElementOfFCU(fcuId);
        }

        private void ugFCUList_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Rows of one room show one merged room name and one set of room loads, as in the
            // indoor list.
            MergedCellEvaluator sev = new MergedCellEvaluator("roomID");
            // One evaluator shared by the four room columns merges adjacent cells with the same
            // roomID.
            e.Layout.Bands[0].Columns["roomNM"].MergedCellEvaluator = sev;
            e.Layout.Bands[0].Columns["rCoolingTC"].MergedCellEvaluator = sev;
            e.Layout.Bands[0].Columns["rCoolingSHC"].MergedCellEvaluator = sev;
            e.Layout.Bands[0].Columns["rHeatingTC"].MergedCellEvaluator = sev;

            // Sorting by roomID and then fcuId keeps each room's rows together, so the merge
            // applies.
            ugFCUList.DisplayLayout.Bands[0].SortedColumns.Add("roomID", false);
            ugFCUList.DisplayLayout.Bands[0].SortedColumns.Add("fcuId", false);
            ugFCUList.DisplayLayout.Bands[0].Columns["roomID"].SortComparer = new GridSortComparer();
        }

        private void ugFCUList_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            _initFCURow = e.Row;
            RefreshFCUColor(e.Row);
        }

        /// <summary>
        /// The name shows whether the FCU is joined to a chiller; the row is blue when the FCU sits
        /// on a floor, black otherwise.
        /// </summary>
        private void RefreshFCUColor(UltraGridRow row)
        {
            if (row == null)
                return;

            // Bare room rows stay black and get no icon.
            object fcuId = row.GetCellValue("fcuId");
            if (fcuId is DBNull)
            {
                row.Appearance.ForeColor = Color.Black;
                return;
            }

            // DBNull and empty both read as not joined, since DBNull's text is empty.
            row.Cells["name"].Appearance.Image = string.IsNullOrEmpty(row.GetCellValue("chillerId").ToString())
                ? Properties.Resources.indoor : Properties.Resources.indoorCheck;

            XElement fcu = XmlHandler.GetElementOfFCU(fcuId.ToString());
            if (fcu == null || !fcu.Ancestors(XmlHandler.DvmNameSpace + "floor").Any())
                row.Appearance.ForeColor = Color.Black;
            else
                row.Appearance.ForeColor = Color.Blue;
        }

        private void ugFCUList_AfterRowActivate(object sender, EventArgs e)
        {
            // A cell recorded in _addRowCell on the fcu band becomes active once and is then
            // forgotten; otherwise the FCU count is recalculated.
            if (_addRowCell != null && _addRowCell.Band.Key == "fcu")
            {
                ugFCUList.ActiveCell = _addRowCell;
                _addRowCell = null;
            }
            else
            {
                CalculateFCUCount(false);
            }
        }

        private void ugFCUList_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            RowActivator(sender, e);
            OnIndoorAccSelectChange(sender);
        }

        private void ugFCUList_ClickCell(object sender, ClickCellEventArgs e)
        {
            ClearOtherGridSelections(ugFCUList);
        }

        private void ugFCUList_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            // Only cells already allowed to edit enter edit mode.
            if (e.Cell.Activation == Activation.AllowEdit)
                ugFCUList.PerformAction(UltraGridAction.EnterEditMode);
        }

        /// <summary>
        /// A room row without an FCU edits its room; an FCU outside a room edits only its name.
        /// </summary>
        private void ugFCUList_BeforeEnterEditMode(object sender, CancelEventArgs e)
        {
            UltraGridCell cell = ugFCUList.ActiveCell;
            if (cell == null)
                return;

            // Room columns are the name and the three room loads.
            bool inRoom = cell.Row.GetCellValue("roomID") != DBNull.Value;
            bool roomColumn = cell.Column.Key == "roomNM" || cell.Column.Key == "rCoolingTC" || cell.Column.Key == "rCoolingSHC" || cell.Column.Key == "rHeatingTC";

            // On a row without an FCU, the room name is always editable, so a room can be created.
            // The room loads are editable only once the row has a room.
            if (cell.Row.GetCellValue("fcuId") == DBNull.Value)
            {
                if (!(cell.Column.Key == "roomNM" || (inRoom && roomColumn)))
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (!inRoom && cell.Column.Key != "name")
            {
                e.Cancel = true;
                return;
            }
            // The merged cells are kept so that leaving edit mode can copy the text to them.
            _mergedCells = cell.GetMergedCells();
        }

        /// <summary>
        /// Copies the edited text to the merged cells of the room, and makes a room of a name typed
        /// into a row that has none.
        /// </summary>
        private void ugFCUList_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            UltraGridCell cell = ugFCUList.ActiveCell;
            if (cell == null)
                return;

            // Every row of the room takes the same text, so the merged display stays consistent.
            if (_mergedCells != null)
            {
                foreach (UltraGridCell item in _mergedCells)
                    item.SetValue(cell.Text, false);
                _mergedCells = null;
            }

            // A non-blank name typed into a row without a room creates a room in the building,
            // with all its values "0" or empty, and links the row to it.
            if (cell.Column.Key == "roomNM" && cell.Row.GetCellValue("roomID") == DBNull.Value && !string.IsNullOrEmpty(cell.Text.Trim()))
            {
                string newRoomId = XmlHandler.CreateId(XmlHandler.TypeOfElement.Room).ToString();
                XmlHandler.AddElementOfRoom(XmlHandler.GetElementOfBuilding(utabBuilding.SelectedTab.Key), newRoomId, cell.Text, "0", "0", "0", "0", "0", "0", "");
                cell.Row.Cells["roomID"].Value = newRoomId;

                object fcuId = cell.Row.GetCellValue("fcuId");
                if (fcuId != DBNull.Value)
                {
                    XElement fcu = XmlHandler.GetElementOfFCU(fcuId.ToString());
                    if (fcu != null)
                    {
                        // The FCU is detached before it is added, since LINQ to XML clones an
                        // element that still has a parent.
                        fcu.Remove();
                        XmlHandler.GetElementOfRoom(newRoomId).Add(fcu);
                    }
                }
            }
        }

        private void ugFCUList_AfterCellUpdate(object sender, CellEventArgs e)
        {
            switch (e.Cell.Column.Key)
            {
                case "name":
                    // Renaming writes the XML element and mirrors the name into the space grid.
                    XElement fcu = XmlHandler.GetElementOfFCU(e.Cell.Row.GetCellValue("fcuId").ToString());
                    if (fcu == null)
                        return;
                    fcu.SetAttributeValue("name", e.Cell.Value);
                    UltraGridRow spaceRow = GetIndoorFromSpaceGrid(e.Cell.Row.GetCellValue("fcuId").ToString());
                    if (spaceRow != null)
                        spaceRow.Cells["name"].Value = e.Cell.Value;
                    break;
                case "roomNM":
                    XmlHandler.UpdateRoomInfo(e.Cell.Row.GetCellValue("roomID"), "name", e.Cell.Value);
                    // The room name is also passed on to every view that shows it.
                    Modified_RoomName(e.Cell.Row.GetCellValue("roomID").ToString(), e.Cell.Value.ToString());
                    break;
                case "rCoolingTC":
                    // Room loads feed the FCU count, which is recalculated after each change.
                    XmlHandler.UpdateRoomInfo(e.Cell.Row.GetCellValue("roomID"), "ctc", e.Cell.Value);
                    CalculateFCUCount(false);
                    break;
                case "rCoolingSHC":
                    XmlHandler.UpdateRoomInfo(e.Cell.Row.GetCellValue("roomID"), "cshc", e.Cell.Value);
                    CalculateFCUCount(false);
                    break;
                case "rHeatingTC":
                    XmlHandler.UpdateRoomInfo(e.Cell.Row.GetCellValue("roomID"), "htc", e.Cell.Value);
                    CalculateFCUCount(false);
                    break;
            }
        }

        /// <summary>
        /// Delete removes the selected FCUs, or the rooms of the selected room cells (their FCUs move
        /// to the room's parent); Escape ends a pending selection.
        /// </summary>
        private void ugFCUList_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    // Delete while a selected cell is being edited is left to the editor.
                    if (ugFCUList.Selected.Cells.Count == 0)
                        return;
                    foreach (UltraGridCell cell in ugFCUList.Selected.Cells)
                    {
                        if (cell.IsInEditMode)
                            return;
                    }
                    if (MessageBox.Show(LocalStrings.GetLocalString(30068), "", MessageBoxButtons.YesNo) != DialogResult.Yes)
                        return;

                    List<string> fcuIds = new List<string>();
                    List<string> roomIds = new List<string>();
                    // The name or model cells select FCUs and the room name selects rooms; cells
                    // of other columns are ignored.
                    foreach (UltraGridCell cell in ugFCUList.Selected.Cells)
                    {
                        switch (cell.Column.Key)
                        {
                            case "name":
                            case "modelNM":
                                if (cell.Row.GetCellValue("fcuId") != DBNull.Value)
                                    fcuIds.Add(cell.Row.GetCellValue("fcuId").ToString());
                                break;
                            case "roomNM":
                                if (cell.Row.GetCellValue("roomID") != DBNull.Value)
                                    roomIds.Add(cell.Row.GetCellValue("roomID").ToString());
                                break;
                        }
                    }

                    // Distinct, because several selected cells of one row give the same id.
                    foreach (string fcuId in fcuIds.Distinct())
                        XmlHandler.DeleteElementOfFCU(fcuId);
                    foreach (string roomId in roomIds.Distinct())
                    {
                        XElement room = XmlHandler.GetElementOfRoom(roomId);
                        if (room == null)
                            continue;
                        // The room's children are added to the room's parent before the room is
                        // removed, so its FCUs survive one level up.
                        room.Parent.Add(room.Elements());
                        room.Remove();
                    }

                    // All three views are reloaded from the XML.
                    LoadFCUs(utabBuilding.SelectedTab.Key);
                    LoadChillers(utabBuilding.SelectedTab.Key);
                    LoadSpaces(utabBuilding.SelectedTab.Key);
                    break;

                case Keys.Escape:
                    ClearAllSelectionInfo();
                    break;
            }
        }

        /// <summary>
        /// FCU names dragged over the list may be dropped on a room name.
        /// </summary>
        private void ugrdFCUList_DragOver(object sender, DragEventArgs e)
        {
            // Only drags of FCU name cells are accepted; the first cell decides.
            SelectedCellsCollection cells = e.Data.GetData(SelectedCellsFormat) as SelectedCellsCollection;
            if (cells == null || cells.Count == 0 || cells[0].Band.Key != "fcu" || cells[0].Column.Key != "name")
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            // The hit test needs the pointer in client coordinates.
            UIElement elem = ugFCUList.DisplayLayout.UIElement.ElementFromPoint(ugFCUList.PointToClient(new Point(e.X, e.Y)));
            UltraGridCell overCell = elem == null ? null : elem.GetContext(typeof(UltraGridCell)) as UltraGridCell;
            if (overCell != null && overCell.Column.Key == "roomNM")
            {
                e.Effect = DragDropEffects.Move;
                // The room under the pointer is activated to show the target.
                overCell.Activate();
            }
            else
            {
                e.Effect = DragDropEffects.None;
                ugFCUList.ActiveCell = null;
            }
        }

        /// <summary>
        /// Moves the dropped FCUs into the room under the pointer (or to the building for a row
        /// without a room), and drops that room's empty-room row.
        /// </summary>
        private void ugrdFCU_DragDrop(object sender, DragEventArgs e)
        {
            SelectedCellsCollection cells = e.Data.GetData(SelectedCellsFormat) as SelectedCellsCollection;
            if (cells == null || cells.Count == 0 || cells[0].Band.Key != "fcu" || cells[0].Column.Key != "name")
                return;

            UIElement elem = ugFCUList.DisplayLayout.UIElement.ElementFromPoint(ugFCUList.PointToClient(new Point(e.X, e.Y)));
            UltraGridCell overCell = elem == null ? null : elem.GetContext(typeof(UltraGridCell)) as UltraGridCell;
            if (overCell == null || overCell.Column.Key != "roomNM")
                return;

            // A row without a room sends the FCUs to the building.
            object roomId = overCell.Row.GetCellValue("roomID");
            XElement target = roomId is DBNull
                ? XmlHandler.GetElementOfBuilding(utabBuilding.SelectedTab.Key)
                : XmlHandler.GetElementOfRoom(roomId.ToString());

            // The cells are copied to a list first, because moving rewrites the rows.
            foreach (UltraGridCell cell in cells.ToList())
            {
                if (cell.Row.GetCellValue("fcuId") != DBNull.Value)
                    MoveFCU(cell, target);
            }

            // Once FCUs are in the room, the first of its rows without an FCU is deleted.
            foreach (UltraGridRow row in ugFCUList.Rows.Where(r => r.GetCellValue("roomID").ToString() == roomId.ToString()).ToList())
            {
                if (row.GetCellValue("fcuId") == DBNull.Value)
                {
                    row.Delete(false);
                    break;
                }
            }

            // Re-sorting places the moved rows within their new room.
            ugFCUList.DisplayLayout.Bands[0].SortedColumns.RefreshSort(true);
            LoadSpaces(utabBuilding.SelectedTab.Key);
        }

        /// <summary>
        /// Moves the FCU of the cell's row under xParent (a room or the building): the row takes the
        /// room's values, and a room left empty keeps a row of its own.
        /// </summary>
        private void MoveFCU(UltraGridCell fcuCell, XElement xParent)
        {
            if (fcuCell == null || xParent == null)
                return;

            UltraGridRow fcuRow = fcuCell.Row;
            // The old position is kept so that an emptied room's row returns where the FCU was.
            int index = fcuRow.Index;
            // The source room's values are saved before the row is overwritten.
            object sourceRoomID = fcuRow.GetCellValue("roomID");
            object sourceRoomName = fcuRow.GetCellValue("roomNM");
            object sourceRCoolingTC = fcuRow.GetCellValue("rCoolingTC");
            object sourceRCoolingSHC = fcuRow.GetCellValue("rCoolingSHC");
            object sourceRHeatingTC = fcuRow.GetCellValue("rHeatingTC");

            object newRoomID = DBNull.Value, newRoomName = DBNull.Value, newRoomTC = DBNull.Value, newRoomSHC = DBNull.Value, newRoomHTC = DBNull.Value;
            // Only a room target gives room values; the building leaves them DBNull.
            if (xParent.Name == XmlHandler.DvmNameSpace + "room")
            {
                newRoomID = xParent.Attribute("id").Value;
                newRoomName = xParent.Attribute("name").Value;
                newRoomTC = Units.ToDisplayCapacity(xParent.Attribute("ctc").Value);
                newRoomSHC = Units.ToDisplayCapacity(xParent.Attribute("cshc").Value);
                newRoomHTC = Units.ToDisplayCapacity(xParent.Attribute("htc").Value);
            }

            fcuRow.Cells["roomID"].Value = newRoomID;
            fcuRow.Cells["roomNM"].Value = newRoomName;
            fcuRow.Cells["rCoolingTC"].Value = newRoomTC;
            fcuRow.Cells["rCoolingSHC"].Value = newRoomSHC;
            fcuRow.Cells["rHeatingTC"].Value = newRoomHTC;

            XElement fcuE = XmlHandler.GetElementOfFCU(fcuRow.GetCellValue("fcuId").ToString());
            if (fcuE != null)
            {
                // Detached before adding, so the FCU moves instead of being cloned.
                fcuE.Remove();
                xParent.Add(fcuE);
            }

            RefreshFCUColor(fcuRow);

            // A row for the source room is added only when the FCU left a room, went elsewhere,
            // and IsEmptyRoom reports the old room empty. For example, moving the only FCU of R1
            // into R2 re-creates an R1 row.
            if (!string.IsNullOrEmpty(sourceRoomID.ToString()) && sourceRoomID.ToString() != newRoomID.ToString() && IsEmptyRoom(sourceRoomID.ToString()))
            {
                // The index is clamped so the insert stays within the rows.
                UltraDataRow row = udsFCU.Rows.Insert(Math.Min(index, udsFCU.Rows.Count), false);
                row.SetCellValue("roomID", sourceRoomID);
                row.SetCellValue("roomNM", sourceRoomName);
                row.SetCellValue("rCoolingTC", sourceRCoolingTC);
                row.SetCellValue("rCoolingSHC", sourceRCoolingSHC);
                row.SetCellValue("rHeatingTC", sourceRHeatingTC);
            }
        }

        #endregion

        #region Chiller list

        /// <summary>
        /// A chiller row is blue when the chiller sits on a floor, black otherwise; its name shows
        /// whether it carries accessories.
        /// </summary>
        private void RefreshChillerColor(UltraGridRow row)
        {
            if (row == null)
                return;

            XElement chiller = XmlHandler.GetElementOfChiller(row.GetCellValue("id").ToString());
            if (chiller == null || !chiller.Ancestors(XmlHandler.DvmNameSpace + "floor").Any())
                row.Appearance.ForeColor = Color.Black;
            else
                row.Appearance.ForeColor = Color.Blue;

            if (chiller != null)
            {
                // A chiller with any outdoorAccessory descendant shows the check icon.
                row.Cells["name"].Appearance.Image = chiller.Descendants(XmlHandler.DvmNameSpace + "outdoorAccessory").Any()
                    ? Properties.Resources.accCheck : Properties.Resources.outdoor;
            }
        }

        private void ugChiller_AfterCellUpdate(object sender, CellEventArgs e)
        {
            // Only the name is written back; other columns are ignored.
            if (e.Cell.Column.Key != "name")
                return;

            string id = e.Cell.Row.GetCellValue("id").ToString();
            XElement chiller = XmlHandler.GetElementOfChiller(id);
            if (chiller == null)
                return;
            chiller.SetAttributeValue("name", e.Cell.Value);

            // The space grid row of the chiller shows the same name.
            UltraGridRow spaceRow = GetOutdoorFromSpaceGrid(id);
            if (spaceRow != null)
                spaceRow.Cells["name"].Value = e.Cell.Value;
        }

        private void ugChiller_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            // An empty selection leaves the accessory panel unchanged.
            if (ugChiller.Selected.Cells.Count == 0)
                return;
            // Clearing the FCU selection keeps one grid's selection driving the accessory panel.
            ugFCUList.Selected.Cells.Clear();
            SelectMergedCell(ugChiller);
            accessory1.LoadDataOutdoor(ugChiller.Selected.Cells);
        }

        private void ugChiller_SelectionDrag(object sender, CancelEventArgs e)
        {
            // Chillers are placed on floors and rooms by dragging them to the space grid.
            if (ugChiller.Selected.Cells.Count > 0)
                DoDragDrop(ugChiller.Selected.Cells, DragDropEffects.All);
        }

        /// <summary>
        /// The name is edited in place; any other cell opens the chiller selection to change the
        /// chiller.
        /// </summary>
        private void ugChiller_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
        {
            if (e.Cell.Activation == Activation.AllowEdit)
            {
                ugChiller.PerformAction(UltraGridAction.EnterEditMode);
                return;
            }
            ModifyChiller(e.Cell.Row);
        }

        /// <summary>
        /// FCU rows of the FCU list (not bare room rows) may be dropped on the chiller list.
        /// </summary>
        private static List<UltraGridRow> GetDraggedFCURows(IDataObject data)
        {
            // Rows are deduplicated, and rows without an FCU are dropped, so a drag of only room
            // rows is refused.
            SelectedCellsCollection cells = data.GetData(SelectedCellsFormat) as SelectedCellsCollection;
            if (cells == null)
                return new List<UltraGridRow>();
            return cells.Cast<UltraGridCell>().Where(c => c.Band.Key == "fcu" && c.Row.GetCellValue("fcuId") != DBNull.Value)
                        .Select(c => c.Row).Distinct().ToList();
        }

        private void ugChiller_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = GetDraggedFCURows(e.Data).Count > 0 ? DragDropEffects.All : DragDropEffects.None;
        }

        private void ugChiller_DragOver(object sender, DragEventArgs e)
        {
            if (GetDraggedFCURows(e.Data).Count == 0)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            e.Effect = DragDropEffects.All;
            // Hovering activates the chiller under the pointer; over empty space no row is active,
            // which signals that a new chiller will be created.
            UIElement element = ugChiller.DisplayLayout.UIElement.ElementFromPoint(ugChiller.PointToClient(new Point(e.X, e.Y)));
            UltraGridRow row = element == null ? null : element.GetContext(typeof(UltraGridRow)) as UltraGridRow;
            if (row != null)
                row.Activate();
            else
                ugChiller.ActiveRow = null;
        }

        /// <summary>
        /// Dropped FCUs join the chiller under the pointer; dropped on no row they get a new chiller
        /// chosen in the chiller selection for their loads.
        /// </summary>
        private void ugChiller_DragDrop(object sender, DragEventArgs e)
        {
            List<UltraGridRow> fcuRows = GetDraggedFCURows(e.Data);
            if (fcuRows.Count == 0)
                return;

            UIElement element = ugChiller.DisplayLayout.UIElement.ElementFromPoint(ugChiller.PointToClient(new Point(e.X, e.Y)));
            UltraGridRow chillerRow = element == null ? null : element.GetContext(typeof(UltraGridRow)) as UltraGridRow;

            string chillerId;
            if (chillerRow != null)
            {
                chillerId = chillerRow.GetCellValue("id").ToString();
            }
            else
            {
                // FCUs whose element is missing are left out of the load totals.
                List<XElement> fcus = fcuRows.Select(r => XmlHandler.GetElementOfFCU(r.GetCellValue("fcuId").ToString())).Where(f => f != null).ToList();
                chillerId = ShowChillerSelection(fcus, CreateDefaultChillerName(utabBuilding.SelectedTab.Key));
                // Cancelling the selection leaves the FCUs unjoined.
                if (string.IsNullOrEmpty(chillerId))
                    return;
            }

            // The XML is joined first; then each dragged row shows its chiller and icon.
            ConnectFCUsToChiller(chillerId, fcuRows.Select(r => r.GetCellValue("fcuId").ToString()));
            foreach (UltraGridRow row in fcuRows)
            {
                row.Cells["chillerId"].Value = chillerId;
                RefreshFCUColor(row);
            }
            LoadChillers(utabBuilding.SelectedTab.Key);
        }

        /// <summary>
        /// Opens the chiller selection for the loads and water flow of the given FCUs; returns the id
        /// of the chiller it created, or null when it was cancelled.
        /// </summary>
        private string ShowChillerSelection(IEnumerable<XElement> fcus, string chillerName)
        {
            using (NewOutdoorChiller frm = new NewOutdoorChiller())
            {
                frm.BuildingId = utabBuilding.SelectedTab.Key;
                frm.ChillerName = chillerName;
                // The form receives totals: cooling, heating and water flow summed over the FCUs,
                // with a missing attribute counting as 0.
                foreach (XElement fcu in fcus)
                {
                    frm._dTotalCoolingLoad += ToDouble((string)fcu.Attribute("ctc"));
                    frm._dTotalHeatingLoad += ToDouble((string)fcu.Attribute("htc"));
                    frm._dTotalFlowRate += ToDouble((string)fcu.Attribute("waterFlow"));
                }
                // Null is returned unless the dialog ends with OK and a new id.
                if (frm.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(frm.NewChillerID))
                    return null;
                return frm.NewChillerID;
            }
        }

        /// <summary>
        /// "Chiller1", "Chiller2" ... : the first name no chiller of the building uses, ignoring case.
        /// </summary>
        private string CreateDefaultChillerName(string buildingKey)
        {
            // For example, with "Chiller1" taken, "Chiller2" is returned; case is ignored.
            HashSet<string> names = new HashSet<string>(
                XmlHandler.GetElementOfBuilding(buildingKey).Descendants(XmlHandler.DvmNameSpace + "chiller")
                    .Select(c => c.Attribute("name").Value.ToLower()));
            int n = 1;
            while (names.Contains(string.Format("chiller{0}", n)))
                n++;
            return string.Format("Chiller{0}", n);
        }

        /// <summary>
        /// The chiller's unit-layout entry holds its FCUs; an FCU leaves any chiller it was joined to.
        /// </summary>
        private void ConnectFCUsToChiller(string chillerId, IEnumerable<string> fcuIds)
        {
            // A chiller without a unit-layout entry gets no FCUs.
            XElement unitChiller = XmlHandler.GetElementOfUnitLayout().Elements(XmlHandler.DvmNameSpace + "chiller")
                                             .FirstOrDefault(c => c.Attribute("id").Value == chillerId);
            if (unitChiller == null)
                return;

            foreach (string fcuId in fcuIds)
            {
                XElement old;
                // Every existing entry of the FCU is removed, so it ends up under this chiller
                // alone.
                while ((old = XmlHandler.GetElementOfFCUInUnitLayout(fcuId)) != null)
                    old.Remove();
                unitChiller.Add(new XElement(XmlHandler.DvmNameSpace + "fcu", new XAttribute("id", fcuId)));
            }
        }

        /// <summary>
        /// Selects a chiller again for the FCUs of the row's chiller. The new chiller takes the old
        /// one's place in the space and unit layouts, with its FCUs and accessories.
        /// </summary>
        private void ModifyChiller(UltraGridRow chillerRow)
        {
            // Only chiller band rows can be replaced.
            if (chillerRow == null || chillerRow.Band.Key != "chiller")
                return;

            string oldId = chillerRow.GetCellValue("id").ToString();
            XElement oldChiller = XmlHandler.GetElementOfChiller(oldId);
            if (oldChiller == null)
                return;

            IEnumerable<XElement> connected = XmlHandler.GetElementsOfConnectedFCUs(oldId);
            // No connected FCUs means the selection runs with zero loads.
            List<XElement> fcus = connected == null ? new List<XElement>() : connected.ToList();

            // The new chiller is offered the old one's name.
            string newId = ShowChillerSelection(fcus, oldChiller.Attribute("name").Value);
            if (string.IsNullOrEmpty(newId))
                return;

            XElement newChiller = XmlHandler.GetElementOfChiller(newId);
            // The new chiller is detached from where the form placed it and set in the old one's
            // position. It carries clones of the old accessories, since they are added while still
            // parented.
            newChiller.Remove();
            newChiller.Add(oldChiller.Elements(XmlHandler.DvmNameSpace + "outdoorAccessory"));
            oldChiller.AddAfterSelf(newChiller);
            oldChiller.Remove();

            XElement unitLayout = XmlHandler.GetElementOfUnitLayout();
            XElement oldUnit = unitLayout.Elements(XmlHandler.DvmNameSpace + "chiller").FirstOrDefault(c => c.Attribute("id").Value == oldId);
            XElement newUnit = unitLayout.Elements(XmlHandler.DvmNameSpace + "chiller").FirstOrDefault(c => c.Attribute("id").Value == newId);
            if (oldUnit != null && newUnit != null)
            {
                // In the unit layout the new entry takes the old entry's children (its FCUs) and
                // its position.
                newUnit.Add(oldUnit.Elements());
                newUnit.Remove();
                oldUnit.AddAfterSelf(newUnit);
                oldUnit.Remove();
            }

            // The old chiller's entry in the piping units is dropped, together with its parent.
            XElement piping = XmlHandler.GetElementOfChillerInPiping_units(oldId);
            if (piping != null)
                piping.Parent.Remove();

            // The space grid row now points at the new chiller's id, name and model.
            UltraGridRow spaceRow = GetOutdoorFromSpaceGrid(oldId);
            if (spaceRow != null)
            {
                spaceRow.Cells["id"].Value = newId;
                spaceRow.Cells["name"].Value = newChiller.Attribute("name").Value;
                spaceRow.Cells["dbid"].Value = newChiller.Attribute("dbid").Value;
            }

            // Both lists are reloaded, so the FCU rows show the new chiller.
            LoadChillers(utabBuilding.SelectedTab.Key);
            LoadFCUs(utabBuilding.SelectedTab.Key);
        }

        /// <summary>
        /// Delete removes the active chiller from the project; its FCUs stay, no longer joined.
        /// </summary>
        private void ugChiller_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete || ugChiller.ActiveRow == null)
                return;
            // Delete while the name is being edited is left to the editor.
            if (ugChiller.ActiveCell != null && ugChiller.ActiveCell.IsInEditMode)
                return;
            if (MessageBox.Show(LocalStrings.GetLocalString(30068), "", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;

            string id = ugChiller.ActiveRow.GetCellValue("id").ToString();

            XElement chiller = XmlHandler.GetElementOfChiller(id);
            if (chiller != null)
                chiller.Remove();
            // Dropping the unit-layout entry also drops its FCU links.
            XmlHandler.GetElementOfUnitLayout().Elements(XmlHandler.DvmNameSpace + "chiller")
                      .Where(c => c.Attribute("id").Value == id).Remove();
            XElement piping = XmlHandler.GetElementOfChillerInPiping_units(id);
            if (piping != null)
                piping.Parent.Remove();

            // The chiller is also removed from the space grid before its own row is deleted.
            DeleteOutdoorFromSpace(id);
            ugChiller.ActiveRow.Delete(false);

            // FCU rows that named this chiller are cleared and recoloured to show they are
            // unjoined.
            foreach (UltraGridRow row in ugFCUList.Rows.Where(r => r.GetCellValue("chillerId").ToString() == id).ToList())
            {
                row.Cells["chillerId"].Value = string.Empty;
                RefreshFCUColor(row);
            }
        }

        #endregion
    }
}
