/*
 * This part of the indoor manager control holds helpers and context-menu handlers for the indoor
 * and outdoor unit grids. It computes how many units of each indoor model the active row needs
 * from the room's required capacities, and it loads and saves the indoor prefix checkbox through
 * XmlHandler. It turns tab-separated clipboard text into new room elements and grid rows. It also
 * opens the outdoor modification dialog for the selected outdoor row. When that dialog returns
 * Retry, the handler stores drag-drop state and sets _bIndoorSelectionMode; while that flag is
 * set, the outdoor modify command is disabled on right-click and ignored if invoked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Xml.Linq;

using DVMPro;
using DVMPro.Data;
using DVMPro.Forms;
using DVMPro.Resources;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;

namespace DVMPro.UserControls
{
    public partial class IndoorMgr : UserControl
    {

        /// <summary>
        /// Sets "count" on each ugFCUModel row to the units needed to cover the active row's
        /// cooling total, cooling sensible and heating capacities, keeping the largest of the
        /// three. Does nothing when there is no active row or no model rows.
        /// </summary>
        private void CalculateFCUCount(bool forcedOne)
        {
            UltraGridRow indoorUnitRow = this.ugFCUList.ActiveRow;

            if ((indoorUnitRow == null) || (this.ugFCUModel.Rows.Count <= 0))
            {
                return;
            }


            foreach (UltraGridRow fcumodelRow in this.ugFCUModel.Rows)
            {
                int n1;
                object cooling;
                double coolingPct;

                object shc;
                int nShc;
                double shcPct;

                object heat;
                int n2;
                double heatPct;

                int n3;

                // A row with no roomID, or a forced call, gives every model a count of 1 without
                // looking at capacities.
                if (indoorUnitRow.GetCellValue("roomID") == System.DBNull.Value || forcedOne == true)
                {
                    fcumodelRow.Cells["count"].Value = 1;
                }
                else
                {
                    cooling = fcumodelRow.GetCellValue("coolingCpct");
                    // A DBNull per-unit capacity becomes 0, and a zero capacity counts that
                    // requirement as one unit instead of dividing by zero.
                    coolingPct = Convert.ToDouble((cooling == DBNull.Value ? 0 : cooling));
                    if (coolingPct == 0)
                    {
                        n1 = 1;
                    }
                    else
                    {
                        object objOne = DVMPro.UserControls.Units.ToInnerCapacity(indoorUnitRow.GetCellValue("rCoolingTC"));
                        if (objOne is double)
                        {
                            // Rounds up so the units together reach the requirement. Example: a
                            // required 7.0 and a per-unit 2.5 give 2.8, so 3 units. If the
                            // converted value is not a double, this requirement counts as 1.
                            n1 = (int)Math.Ceiling(Convert.ToDouble(objOne) / coolingPct);
                        }
                        else
                        {
                            n1 = 1;
                        }
                    }


                    shc = fcumodelRow.GetCellValue("coolingSHCpct");
                    shcPct = Convert.ToDouble((shc == DBNull.Value ? 0 : shc));
                    if (shcPct == 0)
                    {
                        nShc = 1;
                    }
                    else
                    {
                        // The sensible-heat requirement follows the same rule as the total cooling
                        // requirement above.
                        object objShc = DVMPro.UserControls.Units.ToInnerCapacity(indoorUnitRow.GetCellValue("rCoolingSHC"));
                        if (objShc is double)
                        {
                            nShc = (int)Math.Ceiling(Convert.ToDouble(objShc) / shcPct);
                        }
                        else
                        {
                            nShc = 1;
                        }
                    }


                    heat = fcumodelRow.GetCellValue("heatingCpct");
                    heatPct = Convert.ToDouble((heat == DBNull.Value ? 0 : heat));
                    if (heatPct == 0)
                    {
                        n2 = 1;
                    }
                    else
                    {
                        // Unlike the two cooling checks, this one tests only for DBNull before
                        // converting the required heating capacity.
                        heat = DVMPro.UserControls.Units.ToInnerCapacity(indoorUnitRow.GetCellValue("rHeatingTC"));
                        if (heat != DBNull.Value)
                        {
                            n2 = (int)Math.Ceiling(Convert.ToDouble(heat) / heatPct);
                        }
                        else
                        {
                            n2 = 1;
                        }
                    }

                    n3 = 1;
                    // The count is the largest of the three requirements. Example: cooling 3,
                    // sensible 2 and heating 4 give 4.
                    n3 = Math.Max(n1, nShc);
                    n3 = Math.Max(n3, n2);

                    // A result of 0, for example when the required capacity is 0, is stored as 1
                    // so each model shows at least one unit.
                    fcumodelRow.Cells["count"].Value = ((n3 == 0) ? 1 : n3); ;
                }
            }
        }

        public void LoadUseIndoorPrefix()
        {
            // Starts from the default flag. GetPrefixInfo takes the flag by ref and may replace it
            // before the checkbox shows the result.
            bool useIDUPrefix = UnitPrefix.DefaultUseIDUPrefix;
            DVMPro.Data.XmlHandler.GetPrefixInfo(ref useIDUPrefix);
            chkUseIDUPrefix.Checked = useIDUPrefix;
        }

        public void SaveUseIndoorPrefix()
        {
            // Writes the checkbox state back through XmlHandler; this is the counterpart of
            // LoadUseIndoorPrefix.
            DVMPro.Data.XmlHandler.WritePrefixInfo(chkUseIDUPrefix.Checked);
        }
        
        #region --IDU Layout관련 event

        private void ugFCUList_Leave(object sender, EventArgs e)
        {
            // Remembers the active cell of the add-row in _addRowCell when the grid loses focus,
            // so the pending new-row cell is still known afterwards.
            if (this.ugFCUList.ActiveCell != null && this.ugFCUList.ActiveCell.Row.IsAddRow)
                _addRowCell = this.ugFCUList.ActiveCell;
        }


        private void cms_paste_indoor_Click(object sender, EventArgs e)
        {
            List<XElement> elements = new List<XElement>();
            // Returns silently when the clipboard holds no text.
            object clipboardData = Clipboard.GetData(DataFormats.StringFormat);
            if (clipboardData == null)
            {
                return;
            }
            string strClipboardStr = clipboardData.ToString();
            // Tabs become "|" before splitting, so a "|" inside a copied cell also splits it. CRLF
            // is reduced to LF so that each spreadsheet line becomes one entry.
            strClipboardStr = strClipboardStr.Replace("\t", "|");
            strClipboardStr = strClipboardStr.Replace("\r\n", "\n");
            string[] strClipboardStrs = strClipboardStr.Split(new string[] { "\n" }, StringSplitOptions.None);
            for (int i = 0; i < strClipboardStrs.Count<string>(); i++)
            {
                string[] strClipboardRowStrs = strClipboardStrs[i].Split('|');
                // Only lines with exactly four fields are used, read as name, cooling total,
                // cooling sensible and heating total. Other lines, such as the empty line after a
                // trailing newline, are skipped.
                if (strClipboardRowStrs.Count<string>() == 4)
                {
                    string strName = "";
                    string strCTC = "";
                    string strCSHC = "";
                    string strHTC = "";

                    double dTemp = 0;

                    strName = strClipboardRowStrs[0];
                    // A field that does not parse is stored as "0.00". A field that parses is
                    // written back with double.ToString in the current culture.
                    if (double.TryParse(strClipboardRowStrs[1], out dTemp))
                    {
                        strCTC = dTemp.ToString();
                    }
                    else
                    {
                        strCTC = "0.00";
                    }
                    if (double.TryParse(strClipboardRowStrs[2], out dTemp))
                    {
                        strCSHC = dTemp.ToString();
                    }
                    else
                    {
                        strCSHC = "0.00";
                    }
                    if (double.TryParse(strClipboardRowStrs[3], out dTemp))
                    {
                        strHTC = dTemp.ToString();
                    }
                    else
                    {
                        strHTC = "0.00";
                    }


                    // Each pasted line gets a fresh room id and a new room element under the
                    // building of the selected tab.
                    string strNewId = DVMPro.Data.XmlHandler.CreateId(DVMPro.Data.XmlHandler.TypeOfElement.Room).ToString();
                    XElement newEl = DVMPro.Data.XmlHandler.AddElementOfRoom(
                                                DVMPro.Data.XmlHandler.GetElementOfBuilding(utabBuilding.SelectedTab.Key),
                                                strNewId,
                                                strName,
                                                "0",
                                                "0",
                                                strCTC,
                                                strCSHC,
                                                "0",
                                                strHTC,
                                                "");
                    elements.Add(newEl);
                }
            }

            XElement el = DVMPro.Data.XmlHandler.GetElementOfBuilding(utabBuilding.SelectedTab.Key);
            // A second pass fills the grid from the created elements' attributes, so the rows show
            // the values as they were stored, converted with Units.ToDisplayCapacity.
            foreach (XElement one in elements)
            {
                string strNewId = one.Attribute("id").Value;
                string strName = one.Attribute("name").Value;
                string strCTC = one.Attribute("ctc").Value;
                string strCSHC = one.Attribute("cshc").Value;
                string strHTC = one.Attribute("htc").Value;

                // The value order must match the udsIndoor column order. There are 20 values, with
                // the room id at index 14, the name at 15, the three capacities at 16 to 18 and a
                // final DBNull.
                udsIndoor.Rows.Add(false, new object[] {
                                    DBNull.Value,
                                    DBNull.Value,
                                    "",
                                    "",
                                    DBNull.Value,
                                    DBNull.Value,
                                    DBNull.Value,
                                    DBNull.Value,
                                    DBNull.Value,
                                    DBNull.Value,
                                    DBNull.Value,
                                    DBNull.Value,
                                    DBNull.Value,
                                    DBNull.Value,
                                    strNewId,
                                    strName,
                                    Units.ToDisplayCapacity(strCTC),
                                    Units.ToDisplayCapacity(strCSHC),
                                    Units.ToDisplayCapacity(strHTC),
                                    DBNull.Value });
            }

        }

        #endregion

        #region --IDU관련 event

        private void cms_modify_indoor_Click(object sender, EventArgs e)
        {
            // Reuses the toolbar button's handler and passes the button as sender.
            btnModifyIndoor_Click(btnModifyIndoor, e);
        }

        private void cms_modify_outdoor_Click(object sender, EventArgs e)
        {
            // Routes the menu command through the same method the outdoor modify flow uses, with
            // the menu item as sender.
            OnModifyOutdoorUnit(sender, e);
        }
        #endregion


        #region --ODU관련 event

        private void ugrdOutdoor_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The modify item is disabled during indoor selection mode or when no outdoor cell
                // is selected.
                if (_bIndoorSelectionMode || ugrdOutdoor.Selected == null || ugrdOutdoor.Selected.Cells.Count <= 0)
                {
                    cms_modify_outdoor.Enabled = false;
                    return;
                }

                cms_modify_outdoor.Enabled = true;


            }
        }


        /// <summary>
        /// Opens the NewOutdoor dialog for the row of the first selected outdoor cell. It returns
        /// early in selection mode, with nothing selected, or when that outdoor has no connected
        /// indoors.
        /// </summary>
        private void OnModifyOutdoorUnit(object sender, EventArgs e)
        {
            string xmlOutdoorID = string.Empty;
            string outdoorName = string.Empty;
            if (_bIndoorSelectionMode == true)
            {
                return;
            }

            if (ugrdOutdoor.Selected == null || ugrdOutdoor.Selected.Cells.Count <= 0)
            {
                return;
            }

            // The "as" casts leave the id or name null if the cell value is not a string.
            xmlOutdoorID = ugrdOutdoor.Selected.Cells[0].Row.Cells["id"].Value as string;
            outdoorName = ugrdOutdoor.Selected.Cells[0].Row.Cells["name"].Value as string;

            NewOutdoor frm;

            List<UltraGridCell> selectedCells = null;

            List<string> oldIndoorIds = new List<string>();
            IEnumerable<XElement> oldindoorIds = XmlHandler.GetElementsOfConnectedIndoors(xmlOutdoorID);
            // An outdoor with no connected indoor elements never opens the dialog.
            if (oldindoorIds == null || oldindoorIds.Any() == false)
                return;
            foreach (XElement item in oldindoorIds)
            {
                oldIndoorIds.Add(item.Attribute("id").Value);
            }

            // The connected indoor ids are mapped to grid cells so the dialog starts with those
            // indoors selected.
            selectedCells = MakeSelectedIndoorCells(oldIndoorIds.ToArray());

            frm = ShowOutdoorChoiceForm(selectedCells, outdoorName, utabBuilding.SelectedTab.Key, xmlOutdoorID, false);

            DialogResult ret = frm.ShowDialog();
            if (ret == DialogResult.OK)
            {
                // On OK the outdoor grid is reloaded for the current building tab so it shows the
                // saved changes.
                LoadOutdoors(utabBuilding.SelectedTab.Key);
            }
            else if (ret == DialogResult.Retry)
            {
                // Retry puts the control into indoor selection mode. It builds a synthetic
                // DragEventArgs carrying the current ugrdIndoors selection and stores it in
                // _dropInfo with the target outdoor row. It also keeps the chosen cells, a message
                // and the open dialog for later use.
                UltraGridRow underRow = null;
                UIElement dropElementUI = null;
                DataObject dobj = new DataObject();

                if (selectedCells != null && selectedCells.Count > 0)
                {

                    // The "odid" of the first chosen cell's row names the outdoor those indoors
                    // are connected to. When it is empty, underRow and dropElementUI stay null.
                    string connectedODID = selectedCells[0].Row.GetCellValue("odid").ToString();
                    if (string.IsNullOrEmpty(connectedODID) == false)
                    {
                        IEnumerable<UltraGridRow> odus = ugrdOutdoor.Rows.Where(odu => odu.GetCellValue("id").ToString() == connectedODID);
                        if (odus != null && odus.Count() > 0)
                        {
                            // Single expects exactly one outdoor row with the matching id.
                            underRow = odus.Single();
                            dropElementUI = underRow.GetUIElement();
                        }
                    }
                }

                SelectedCellsCollection scc = ugrdIndoors.Selected.Cells;

                dobj.SetData(typeof(SelectedCellsCollection).ToString(), scc);
                DragEventArgs de = new DragEventArgs(dobj, 0, 0, 0, DragDropEffects.All, DragDropEffects.All);


                _bIndoorSelectionMode = true;
                _dropInfo.e = de;
                _dropInfo.sender = sender;
                _dropInfo.dropElementUI = dropElementUI;
                _dropInfo.underRow = underRow;
                _indoorSelectionCells.Clear();
                foreach (UltraGridCell item in selectedCells)
                {
                    _indoorSelectionCells.Add(item);
                }
                _strSelectionMsg = DVMPro.Resources.LocalStrings.GetLocalString(30490);
                _frmNewOutdoorSelection = frm;
            }
            else
            {
                // Any other dialog result discards the stored selection state.
                ClearAllSelectionInfo();
            }

            
            // Every outdoor row with the edited id is recolored after the dialog, whatever the
            // result; the early returns above skip this step.
            IEnumerable<UltraGridRow> rows = (from row in this.ugrdOutdoor.Rows where row.Cells["id"].Value.ToString() == xmlOutdoorID select row);
            foreach (UltraGridRow row in rows)
                RefreshOutdoorColor(row);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose call, before the base
            // class releases the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
