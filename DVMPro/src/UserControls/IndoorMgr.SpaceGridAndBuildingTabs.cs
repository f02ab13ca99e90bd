/*
 * Drives the space grid, where the floors and rooms of the selected building are edited, along
 * with the building tab strip and the indoor-unit category list. A number typed into a new floor
 * row is expanded into one row per floor code, and each floor is copied into the project XML
 * through XmlHandler. The typed row itself is then discarded. Building tabs are added through a
 * trailing tab keyed "new", renamed through a text box laid over the tab, and deleted together
 * with their XML element and the unit-layout entries of their indoor and outdoor units. Choosing a
 * class in cmbOdrClass1 swaps panels and refills the category list from database queries that
 * share one command object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using System.Xml.Linq;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using System.Collections;
using DVMPro.Resources;
using Infragistics.Win.UltraWinTabControl;
using DVMPro.Data;
using System.Data.SqlClient;

namespace DVMPro.UserControls
{
    /// <summary>
    /// Indoor 및 ODU 초기설정에서 Indoor 를 관리하는 class
    /// </summary>
    public partial class IndoorMgr : UserControl
    {
        /// <summary>
        /// Finds the space-grid row that shows an XML element: a room, or a unit that sits directly
        /// under a floor or under a room of a floor. The floor row is matched on the id of the
        /// parent or grandparent element. The child band is then chosen by name: "room" for rooms,
        /// "f" plus the class for units on a floor, and "r" plus the class for units in a room.
        /// Returns null for a null element or for any other kind of parent.
        /// </summary>
        private UltraGridRow SearchRowAtSpaceGrid(XElement xe)
        {
            if (xe == null)
                return null;

            UltraGridRow retRow = null;

            // indoor and fcu elements share the "Indoor" bands, and outdoor and chiller share the
            // "Outdoor" bands; room and any other element name leave classNm null.
            string classNm = null;
            
            if (xe.Name == XmlHandler.DvmNameSpace + "indoor")
            {
                classNm = "Indoor";
            }
            else if (xe.Name == XmlHandler.DvmNameSpace + "outdoor")
            {
                classNm = "Outdoor";
            }
            else if (xe.Name == XmlHandler.DvmNameSpace + "chiller")
            {
                classNm = "Outdoor";
            }
            else if (xe.Name == XmlHandler.DvmNameSpace + "fcu")
            {
                classNm = "Indoor";
            }

            // Single throws when no row or more than one row matches, so the floor must already
            // have exactly one row in the grid.
            if (xe.Parent.Name == XmlHandler.DvmNameSpace + "floor")
            {
                UltraGridRow r = this.ugrdSpace.Rows.Single(f => f.Cells["id"].Value.ToString() == xe.Parent.Attribute("id").Value);

                // A room is looked up in its own band and ignores classNm, which is still null at
                // this point.
                if (xe.Name == XmlHandler.DvmNameSpace + "room")
                {
                    retRow = r.ChildBands["room"].Rows.Single(i => i.Cells["id"].Value.ToString() == xe.Attribute("id").Value);
                }
                else
                {
                    retRow = r.ChildBands["f" + classNm].Rows.Single(i => i.Cells["id"].Value.ToString() == xe.Attribute("id").Value);
                }
            }
            else if (xe.Parent.Name == XmlHandler.DvmNameSpace + "room" && xe.Parent.Parent.Name == XmlHandler.DvmNameSpace + "floor")
            {
                // SingleOrDefault is used on this path, so a missing match gives null instead of
                // throwing.
                UltraGridRow f = this.ugrdSpace.Rows.SingleOrDefault(f1 => f1.Cells["id"].Value.ToString() == xe.Parent.Parent.Attribute("id").Value);
                UltraGridRow r = f.ChildBands["room"].Rows.SingleOrDefault(r1 => r1.Cells["id"].Value.ToString() == xe.Parent.Attribute("id").Value);
                retRow = r.ChildBands["r" + classNm].Rows.SingleOrDefault(i => i.Cells["id"].Value.ToString() == xe.Attribute("id").Value);
            }

            return retRow;

        }

        /// <summary>
        /// Switches the grid between its stored "viewMode" and "editMode" layouts. The layout
        /// loaded is the one for the state being entered, because it is chosen before
        /// _isSpaceInEditMode is flipped.
        /// </summary>
        private void btnEditSpace_Click(object sender, EventArgs e)
        {
            string mode;

            if (this._isSpaceInEditMode)
            {
                mode = "viewMode";
                this.btnEditSpace.Text = "Edit";
            }
            else
            {
                mode = "editMode";
                this.btnEditSpace.Text = "Done";
            }

            this.ugrdSpace.DisplayLayout.Load(this.ugrdSpace.Layouts[mode], PropertyCategories.All);
            this._isSpaceInEditMode = !this._isSpaceInEditMode;

            // Leaving edit mode resizes columns to fit the visible rows; entering it localizes the
            // grid after the layout load and collapses every row.
            if (!this._isSpaceInEditMode)
            {
                this.ugrdSpace.DisplayLayout.PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
            }
            else
            {
                LocalStrings.LocalizeGrid(this.ugrdSpace);

                ugrdSpace.Rows.CollapseAll(true);

            }
            // Clearing the flag makes the first floor change of the next edit session show the
            // warning again.
            this.bSomethingChanged = false;
        }

        /// <summary>
        /// Handles commits of top-level floor rows while the grid is in edit mode. An edit to an
        /// existing floor is let through, with a warning shown at most once per session. A new row
        /// is read as a request to generate floors up to the typed code, and it is cancelled so
        /// that only the generated rows remain.
        /// </summary>
        private void ugrdSpace_BeforeRowUpdate(object sender, CancelableRowEventArgs e)
        {
            if (!this._isSpaceInEditMode)
                return;

            if (e.Row.Band.Index > 0)
                return;

            // A DBNull id marks the row the user is adding; floors already in the data source
            // carry an id.
            if (e.Row.GetCellValue("id") != DBNull.Value)
            {
                string strMsg = LocalStrings.GetLocalString(30445);
                // Once the user has confirmed, bSomethingChanged suppresses the prompt for the
                // rest of the session. Confirming clears the system check info and recomputes both
                // simulated capacities; Cancel rejects the edit.
                if (!bSomethingChanged)
                {
                    if (MessageBox.Show(strMsg, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        bSomethingChanged = true;
                        
                        XmlHandler.ClearAllSystemCheckInfo();
                        RefreshOutdoorSimCapacity();
                        RefreshIndoorSimCapacity();
                    }
                }
                // Returning without setting Cancel lets the edit to the existing floor commit.
                return;
            }
            else
            {
                // For a new row the warning appears only when a connected outdoor unit exists;
                // otherwise floors are added without a prompt.
                if (XmlHandler.IsExistConnectedOutdoorUnit())
                {
                    if (!bSomethingChanged)
                    {
                        string strMsg = LocalStrings.GetLocalString(30445);
                        if (MessageBox.Show(strMsg, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                        {
                            e.Cancel = true;
                            return;
                        }
                        else
                        {
                            bSomethingChanged = true;
                            
                            XmlHandler.ClearAllSystemCheckInfo();
                            RefreshOutdoorSimCapacity();
                            RefreshIndoorSimCapacity();
                        }
                    }
                }
            }

            int code;

            // A code that is not an integer shows a warning and keeps the row from committing.
            if (!int.TryParse(e.Row.Cells["code"].Value.ToString(), out code))
            {
                MessageBox.Show(LocalStrings.GetLocalString(30137), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = true;
                return;
            }


            // Floors are added under the building of the selected tab, whose key is the building
            // id.
            XElement xeBuilding = XmlHandler.GetElementOfBuilding(this.utabBuilding.SelectedTab.Key);

            // One id is created and then incremented locally for each generated floor, so a run of
            // floors gets consecutive ids; for example, 12, 13 and 14 for three floors.
            int id = XmlHandler.CreateId(XmlHandler.TypeOfElement.Floor);

            if (code > 0)
            {
                // Upper floors are appended above the highest positive floor code found among
                // the floor rows (the typed row and the roof aside), or above 0 when there is
                // none. Entering 5 when the highest floor is 3 creates floors 4F and 5F, each
                // inserted at index 1 so the newest floor ends up on top.
                int topCode = 0;
                foreach (UltraGridRow floorRow in this.ugrdSpace.Rows)
                {
                    int floorCode;
                    if (floorRow != e.Row && int.TryParse(floorRow.Cells["code"].Value.ToString(), out floorCode) && floorCode > topCode)
                        topCode = floorCode;
                }
                for (int i = topCode + 1; i <= code; i++)
                {
                    this.udsSpace.Rows.Insert(1, false, new object[] { id, i, string.Format("{0}F", i), e.Row.Cells["height"].Value, e.Row.Cells["ceilOffset"].Value });
                    XmlHandler.AddElementOfFloor(xeBuilding, id.ToString(), i.ToString(), string.Format("{0}F", i), e.Row.Cells["height"].Value.ToString(), e.Row.Cells["ceilOffset"].Value.ToString());
                    id++;
                }
            }
            else if (code < 0)
            {
                // Basement numbering continues from the row just above the typed row. If that row
                // is an upper floor (code above 0), numbering starts at -1; otherwise it starts
                // one below that row's code. For example, with 1F above, typing -2 creates B1 and
                // B2; with B1 (-1) above, typing -3 starts at -2 and creates B2 and B3.
                int startNumber = Convert.ToInt32(this.ugrdSpace.Rows[e.Row.Index - 1].Cells["code"].Value);
                startNumber = (startNumber > 0) ? -1 : (startNumber - 1);
                for (int i = startNumber; i >= code; i--)
                {
                    // Each basement row is inserted at the typed row's position, and its name is
                    // built from the absolute code, so -2 becomes "B2". The XML floor gets the
                    // same id, code, name, height and ceiling offset.
                    this.udsSpace.Rows.Insert(e.Row.Index, false, new object[] { id, i, string.Format("B{0}", Math.Abs(i)), e.Row.Cells["height"].Value, e.Row.Cells["ceilOffset"].Value });

                    XmlHandler.AddElementOfFloor(xeBuilding, id.ToString(), i.ToString(), string.Format("B{0}", Math.Abs(i)), e.Row.Cells["height"].Value.ToString(), e.Row.Cells["ceilOffset"].Value.ToString());
                    id++;
                }
            }

            // The typed row is always cancelled, including when the code is 0, which generates no
            // floors.
            e.Cancel = true;
        }

        private void ugrdSpace_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            this.ugrdSpace.DisplayLayout.PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
        }

        /// <summary>
        /// The "new" tab acts as an add button and is never allowed to become selected; clicks on
        /// it are handled in utabBuilding_MouseUp.
        /// </summary>
        private void utabBuilding_SelectedTabChanging(object sender, SelectedTabChangingEventArgs e)
        {
            if (e.Tab != null && e.Tab.Key == "new")
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// A left click on "new" adds a building. A right click on any other tab measures that
        /// tab's bounds and opens the building menu below it.
        /// </summary>
        private void utabBuilding_MouseUp(object sender, MouseEventArgs e)
        {
            Point p = e.Location;
            Point p2 = e.Location;
            UltraTab t = this.utabBuilding.TabFromPoint(p);

            if (t == null)
                return;

            switch (e.Button)
            {
                case MouseButtons.Left:
                    if (t.Key == "new")
                    {
                        // The new tab is inserted at the index of the "new" tab, which keeps "new"
                        // last. Its key is the building id and its caption counts from that index;
                        // for example, with Building1 and new, the added tab is named "Building2".
                        int buildingId = XmlHandler.CreateId(XmlHandler.TypeOfElement.Building);
                        UltraTab newTab = this.utabBuilding.Tabs.Insert(t.Index, buildingId.ToString(), string.Format("Building{0}", t.Index + 1));
                        XmlHandler.AddElementOfBuilding(buildingId.ToString(), newTab.Text);
                        newTab.Selected = true;
                    }
                    break;

                case MouseButtons.Right:
                    // The tab's edges are found by moving a point one pixel at a time until
                    // TabFromPoint no longer returns this tab. Going left and then up gives the
                    // top-left corner, and going right and then down gives the bottom-right. Each
                    // back-offset moves the point inside the edge again.
                    if (t.Key != "new")
                    {
                        while (this.utabBuilding.TabFromPoint(p) == t) p.Offset(-1, 0);
                        p.Offset(2, 0);
                        while (this.utabBuilding.TabFromPoint(p) == t) p.Offset(0, -1);
                        p.Offset(0, 1);

                        while (this.utabBuilding.TabFromPoint(p2) == t) p2.Offset(1, 0);
                        p2.Offset(-2, 0);
                        while (this.utabBuilding.TabFromPoint(p2) == t) p2.Offset(0, 1);
                        p2.Offset(0, -3);

                        // Subtracting p from p2 gives the tab's size. p is converted to screen
                        // coordinates and then into the client coordinates of the tab control's
                        // parent, so the rectangle saved in the tab's Tag can later position the
                        // rename box.
                        p2.Offset(-p.X, -p.Y);
                        p = this.utabBuilding.PointToScreen(p);
                        Size s = new Size(p2);

                        p2 = this.utabBuilding.Parent.PointToClient(p);
                        t.Tag = new Rectangle(p2, s);

                        // The menu stores the tab it was opened for, since the rename and delete
                        // handlers read it from cmsBuilding.Tag. The menu opens at the tab's lower
                        // edge.
                        cmsBuilding.Tag = t;
                        cmsBuilding.Show(p.X, p.Y + s.Height);
                    }
                    break;
            }
        }

        /// <summary>
        /// Lays txtTabRename over the tab using the rectangle saved on right click, fills it with
        /// the current caption and selects all of it. The box's Tag holds the tab for
        /// txtTabRename_Leave. Nothing happens if the tab has no saved rectangle.
        /// </summary>
        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (cmsBuilding.Tag is UltraTab)
            {
                UltraTab t = (UltraTab)cmsBuilding.Tag;
                if (t.Tag is Rectangle)
                {
                    this.txtTabRename.Tag = t;

                    Rectangle r = (Rectangle)t.Tag;

                    this.txtTabRename.Location = r.Location;
                    this.txtTabRename.Size = r.Size;
                    this.txtTabRename.Text = t.Text;
                    this.txtTabRename.Visible = true;
                    this.txtTabRename.Focus();
                    this.txtTabRename.SelectAll();
                }
            }
        }

        /// <summary>
        /// Enter commits the rename through the same path as losing focus, passing null event args.
        /// </summary>
        private void txtTabRename_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.txtTabRename_Leave(sender, null);
            }
        }

        /// <summary>
        /// Copies the edited text to the tab caption and to the name attribute of the building
        /// element, found by the tab key, then hides the box.
        /// </summary>
        private void txtTabRename_Leave(object sender, EventArgs e)
        {
            if (this.txtTabRename.Tag is UltraTab)
            {
                UltraTab t = (UltraTab)this.txtTabRename.Tag;
                t.Text = this.txtTabRename.Text;
                this.txtTabRename.Visible = false;

                XElement b = XmlHandler.GetElementOfBuilding(t.Key);
                b.Attribute("name").Value = t.Text;
            }
        }

        /// <summary>
        /// Deletes the building of the menu's tab after a Yes/No confirmation. A tab count of 2
        /// means one building plus the "new" tab, so the last remaining building cannot be deleted.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (cmsBuilding.Tag is UltraTab)
            {
                if (this.utabBuilding.Tabs.Count == 2)
                {
                    MessageBox.Show(LocalStrings.GetLocalString(30138), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (MessageBox.Show(LocalStrings.GetLocalString(30139), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    UltraTab t = (UltraTab)cmsBuilding.Tag;
                    t.Close();
                    // When the closed tab was the last building, just before "new", the building
                    // to its left is selected.
                    if (t.Index == this.utabBuilding.Tabs.Count - 2)
                    {
                        this.utabBuilding.Tabs[t.Index - 1].Selected = true;
                    }

                    XElement xeLayout = XmlHandler.GetElementOfUnitLayout();

                    XElement xeBuilding = XmlHandler.GetElementOfBuilding(t.Key);

                    IEnumerable<XElement> outdoors = xeBuilding.Descendants(XmlHandler.DvmNameSpace + "outdoor");
                    IEnumerable<XElement> indoors = xeBuilding.Descendants(XmlHandler.DvmNameSpace + "indoor");

                    // The ids of every indoor and outdoor element under the building are collected
                    // first. Then every element anywhere in the unit layout with a matching id is
                    // removed, before the building element itself goes.
                    List<string> existIDs = new List<string>();

                    foreach (XElement indoor in indoors)
                    {
                        existIDs.Add(indoor.Attribute("id").Value);
                    }

                    foreach (XElement outdoor in outdoors)
                    {
                        existIDs.Add(outdoor.Attribute("id").Value);
                    }

                    foreach (string id in existIDs)
                    {
                        // The query is lazy: Count and Remove each run it over the whole layout,
                        // and Remove detaches every match from its parent.
                        IEnumerable<XElement> exist = xeLayout.Descendants().Where<XElement>(unit => unit.Attribute("id").Value == id);

                        if (exist != null && exist.Count<XElement>() > 0)
                        {
                            exist.Remove();
                        }
                    }

                    // The building element is removed only after its unit ids have been read from
                    // it, and then the tab is disposed.
                    xeBuilding.Remove();

                    t.Dispose();
                }
            }
        }

        /// <summary>
        /// Lists each indoor class code once, with its name in the current language, for ERV
        /// models. A model counts only if DepartNation has an entry for it with the current nation
        /// and equipTypeBCD '01' and its sale state is not '01'. GROUP BY makes the codes distinct,
        /// and the list is ordered by code.
        /// </summary>
        private DataSet GetIndoorERV()
        {
            string commandString = "select  A.indoorClass2BCD As indoorClass2BCD, B.baseNM As baseNM " +
                                   "from ((IndoorERV A inner join (SELECT baseCD, name AS baseNM FROM BaseCodeNaming WHERE groupCD = '1101' AND langBCD = @langBCD) B " +
                                   "on A.indoorClass2BCD = B.baseCD) inner join DepartNation C on  A.indoorID = C.equipID) " +
                                   "where A.saleStateBCD <> '01' and C.equipTypeBCD = '01' and C.nationID = @nationID " +
                                   "group by A.indoorClass2BCD, B.baseNM order by  A.indoorClass2BCD";

            // The command object is shared through Globals.DBHandler, so its parameters are
            // cleared before this query's values are added.
            Globals.DBHandler.Command.Parameters.Clear();
            Globals.DBHandler.Command.Parameters.AddWithValue("@langBCD", LocalStrings.LanguageCode);
            Globals.DBHandler.Command.Parameters.AddWithValue("@nationID", Globals.MyNationID);
            DataSet ds = Globals.DBHandler.GetDataSet(commandString);

            return ds;
        }

        /// <summary>
        /// Works the same way as GetIndoorERV, but reads the CAC table, which is joined to
        /// DepartNation through cacID.
        /// </summary>
        private DataSet GetCAC()
        {
            string commandString = "select  A.indoorClass2BCD As indoorClass2BCD,  B.baseNM As baseNM   " +
                                   "from ((CAC A inner join (SELECT baseCD, name AS baseNM FROM BaseCodeNaming WHERE groupCD = '1101' AND langBCD = @langBCD) B on A.indoorClass2BCD = B.BaseCD) " +
                                   "inner join DepartNation C on  A.cacID = C.equipID)  " +
                                   "where A.saleStateBCD <> '01' and C.equipTypeBCD = '01' and C.nationID = @nationID " +
                                   "group by A.indoorClass2BCD, B.baseNM order by  A.indoorClass2BCD";

            Globals.DBHandler.Command.Parameters.Clear();
            Globals.DBHandler.Command.Parameters.AddWithValue("@langBCD", LocalStrings.LanguageCode);
            Globals.DBHandler.Command.Parameters.AddWithValue("@nationID", Globals.MyNationID);
            DataSet ds = Globals.DBHandler.GetDataSet(commandString);

            return ds;
        }

        /// <summary>
        /// Builds the same category list for DVM indoor models, further limited to models whose
        /// outdoorClass1BCD equals the given code.
        /// </summary>
        private DataSet GetIndoorDVM(string outdoorClass1BCD)
        {
            string commandString = "select  A.indoorClass2BCD As indoorClass2BCD, B.baseNM As baseNM  " +
                                   "from ((IndoorDVM A  inner join (SELECT baseCD, name AS baseNM FROM BaseCodeNaming WHERE groupCD = '1101' AND langBCD = @langBCD) B on A.indoorClass2BCD = B.BaseCD)  " +
                                   "inner join DepartNation C on  A.indoorID = C.equipID) " +
                                   "where A.saleStateBCD <> '01' and C.equipTypeBCD = '01' and C.nationID = @nationID " +
                                   "and outdoorClass1BCD =@outdoorClass1BCD group by A.indoorClass2BCD, B.baseNM order by  A.indoorClass2BCD";

            Globals.DBHandler.Command.Parameters.Clear();
            Globals.DBHandler.Command.Parameters.AddWithValue("@langBCD", LocalStrings.LanguageCode);
            Globals.DBHandler.Command.Parameters.AddWithValue("@nationID", Globals.MyNationID);
            Globals.DBHandler.Command.Parameters.AddWithValue("@outdoorClass1BCD", outdoorClass1BCD);

            DataSet ds = Globals.DBHandler.GetDataSet(commandString);

            return ds;
        }

        /// <summary>
        /// Returns the ERV models of one indoor class code. Each row has the id, model name,
        /// localized sale-state name, a constant count of 1 and the phase. The capacity columns are
        /// null for ERV, and the column names match those of the CAC and DVM queries.
        /// </summary>
        private DataSet GetmodelNM_ERV(string indoorClass2BCD)
        {
            // orderField ranks sale state '03' first, then '04', '02' and '01'. State '01' is
            // filtered out, so rank '04' never appears. ERV rows are sorted by model name and
            // phase only.
            String modelNMERV = "select indoorID, modelNM, (select name from BaseCodeNaming where groupCD = '05' and baseCD = a.saleStateBCD and langBCD = @langBCD) as saleState, " +
                                "1 as [count], null as coolingCpct, null as coolingSHCpct, null as heatingCpct, p.phase as phase," +
                                "Case a.saleStateBCD " +
                                "When '01' then '04' " +
                                "When '02' Then '03' " +
                                "When '03' Then '01' " +
                                "When '04' Then '02' " +
                                "End as orderField " +
                                "from IndoorERV a inner join (select equipID from DepartNation where equipTypeBCD = '01' and nationID = @nationID) b on a.indoorID = b.equipID " +
                                "inner join PowerSpec p on a.powerSpecID = p.powerSpecID " +
                                "where a.indoorClass2BCD = @indoorClass2BCD and a.saleStateBCD <> '01' order by modelNM, phase";
            DVMPro.Globals.DBHandler.Command.Parameters.Clear();
            DVMPro.Globals.DBHandler.Command.Parameters.AddWithValue("@langBCD", LocalStrings.LanguageCode);
            DVMPro.Globals.DBHandler.Command.Parameters.AddWithValue("@nationID", Globals.MyNationID);
            DVMPro.Globals.DBHandler.Command.Parameters.AddWithValue("@indoorClass2BCD", indoorClass2BCD);
            DataSet ds = DVMPro.Globals.DBHandler.GetDataSet(modelNMERV);

            return ds;
        }

        /// <summary>
        /// CAC rows take their id from cacID and their standard cooling and heating capacities
        /// under the common column names. The phase comes from the power spec referenced by
        /// odPowerSpecID.
        /// </summary>
        private DataSet GetmodelNM_CAC(string indoorClass2BCD)
        {
            String modelNMCAC = "select a.cacID as indoorID, modelNM, (select name from BaseCodeNaming where groupCD = '05' and baseCD = a.saleStateBCD and langBCD = @langBCD) as saleState, " +
                                "1 as [count], coolingCpctStd as coolingCpct, coolingSHCpct, heatingCpctStd as heatingCpct, p.phase as phase, " +
                                "Case a.saleStateBCD " +
                                "When '01' then '04' " +
                                "When '02' Then '03' " +
                                "When '03' Then '01' " +
                                "When '04' Then '02' " +
                                "End as orderField " +
                                "from CAC a inner join (select equipID from DepartNation where equipTypeBCD = '01' and nationID = @nationID) b on a.cacID = b.equipID " +
                                "inner join PowerSpec p on a.odPowerSpecID = p.powerSpecID " +
                                "where a.indoorClass2BCD = @indoorClass2BCD and a.saleStateBCD <> '01' order by modelNM, phase";
            DVMPro.Globals.DBHandler.Command.Parameters.Clear();
            DVMPro.Globals.DBHandler.Command.Parameters.AddWithValue("@langBCD", LocalStrings.LanguageCode);
            DVMPro.Globals.DBHandler.Command.Parameters.AddWithValue("@nationID", Globals.MyNationID);
            DVMPro.Globals.DBHandler.Command.Parameters.AddWithValue("@indoorClass2BCD", indoorClass2BCD);
            DataSet ds = DVMPro.Globals.DBHandler.GetDataSet(modelNMCAC);

            return ds;
        }

        /// <summary>
        /// DVM models are filtered by both the indoor class code and the outdoor class code. They
        /// are sorted by orderField before model name and phase, so models in state '03' come
        /// first.
        /// </summary>
        private DataSet GetmodelNM_DVM(string indoorClass2BCD, string outdoorClass1BCD)
        {
            String modelNMDVM = "select indoorID, modelNM, (select name from BaseCodeNaming where groupCD = '05' and baseCD = a.saleStateBCD and langBCD = @langBCD) as saleState, " +
                                "1 as [count], coolingCpct, coolingSHCpct, heatingCpct, " +
                                "p.phase as phase, " +

                                "Case a.saleStateBCD " +
                                "When '01' then '04' " +
                                "When '02' Then '03' " +
                                "When '03' Then '01' " +
                                "When '04' Then '02' " +
                                "End as orderField " +
                                "from IndoorDVM a inner join (select equipID from DepartNation where equipTypeBCD = '01' and nationID = @nationID) b on a.indoorID = b.equipID " +
                                "inner join PowerSpec p on a.powerSpecID = p.powerSpecID " +
                                "where a.indoorClass2BCD = @indoorClass2BCD and a.outdoorClass1BCD = @outdoorClass1BCD and a.saleStateBCD <> '01' order by orderField, modelNM, phase";
            DVMPro.Globals.DBHandler.Command.Parameters.Clear();
            DVMPro.Globals.DBHandler.Command.Parameters.AddWithValue("@langBCD", LocalStrings.LanguageCode);
            DVMPro.Globals.DBHandler.Command.Parameters.AddWithValue("@nationID", Globals.MyNationID);
            DVMPro.Globals.DBHandler.Command.Parameters.AddWithValue("@indoorClass2BCD", indoorClass2BCD);
            DVMPro.Globals.DBHandler.Command.Parameters.AddWithValue("@outdoorClass1BCD", outdoorClass1BCD);
            DataSet ds = DVMPro.Globals.DBHandler.GetDataSet(modelNMDVM);

            return ds;
        }

        /// <summary>
        /// Responds to a new selection by clearing the accessory list, bringing the matching panel
        /// to the front, rebuilding the list-view groups and refilling the categories. Code '04'
        /// loads ERV, '03' loads CAC, and '06' shows the chiller panel and calls LoadFCUList. Any
        /// other code loads the DVM indoor classes for that code.
        /// </summary>
        public void cmbOdrClass1_SelectedValueChanged(object sender, EventArgs e)
        {
            if (this.cmbOdrClass1.SelectedIndex == -1)
                return;

            this.accessory1.ClearAllAccList();

            string odrClass1 = this.cmbOdrClass1.SelectedValue.ToString();

            // Code '03' falls through to the else branch, so it uses the same indoor panel and
            // pnlSPCDoors as the DVM codes.
            if (odrClass1 == "04")
            {
                this.pnlIndoor.BringToFront();
                this.pnlERV.BringToFront();
            }
            else if (odrClass1 == "06")
            {
                ClearAllSelectionInfo();
                this.pnlChiller.BringToFront();
                this.pnlChillerMain.BringToFront();
            }
            else
            {
                this.pnlIndoor.BringToFront();
                this.pnlSPCDoors.BringToFront();
            }

            // Groups are keyed by the baseCD of base code group "11", and the group list is
            // rebuilt on every selection.
            DataTable baseCodes = Globals.GetBaseCodes("11");
            this.lvindoor.Groups.Clear();
            foreach (DataRow codeRow in baseCodes.Rows)
            {
                ListViewGroup group = new ListViewGroup(codeRow["baseCD"].ToString(), codeRow["baseNM"].ToString());
                this.lvindoor.Groups.Add(group);
            }

            DataSet ds = null;

            switch (odrClass1)
            {
                case "04":
                    ds = GetIndoorERV();
                    break;

                case "03":
                    ds = GetCAC();
                    break;

                case "06":
                    LoadFCUList();
                    break;

                default:
                    ds = GetIndoorDVM(odrClass1);
                    break;
            }

            // For '06', ds stays null, so the list items are neither cleared nor refilled here.
            if (ds != null)
            {
                this.lvindoor.Items.Clear();
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    ListViewItem item = new ListViewItem(row["baseNM"].ToString());
                    // An item lands in the group whose key equals the first two characters of its
                    // indoorClass2BCD. Tag keeps the full class code, and the caption is the
                    // localized name.
                    item.Group = this.lvindoor.Groups[row["indoorClass2BCD"].ToString().Substring(0, 2)];
                    item.Tag = row["indoorClass2BCD"].ToString();
                    this.lvindoor.Items.Add(item);
                }
            }

            // Called with null args so that the parts of the form that depend on the list
            // selection refresh after the items change.
            lvindoor_SelectedIndexChanged(null, null);
        }
    }
}
