/*
 * Handles two jobs in the indoor-unit manager. The first is drag and drop inside ugrdIndoors:
 * selected "inName" cells are dropped on a "roomNM" cell to move those indoor units into that
 * room, or into the building when the row has no room. The second is replacing the model of the
 * selected indoor units with the model selected in ugModel. That change is made in the grid and in
 * the project XML held in memory, and then the combination rates of the outdoor unit each indoor
 * unit is attached to are recomputed. When the indoor units are already connected, a dialog for
 * choosing an outdoor unit is shown. If it returns Retry, the drop details are stored in
 * _dropInfo, _indoorSelectionCells, _strSelectionMsg and _frmNewOutdoorSelection, and
 * _bIndoorSelectionMode is set. That flag blocks the modify button until something resets it.
 */
using System.Linq;
using System.Xml.Linq;

namespace DVMPro.UserControls
{
    public partial class IndoorMgr : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Gives drag feedback only for a payload of Infragistics selected cells whose first cell
        /// is in the "inName" column. For any other payload the effect is left as it came in, so
        /// this handler does not decide it.
        /// </summary>
        private void ugrdIndoors_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if(e.Data.GetDataPresent("Infragistics.Win.UltraWinGrid.SelectedCellsCollection") && ((Infragistics.Win.UltraWinGrid.SelectedCellsCollection)e.Data.GetData("Infragistics.Win.UltraWinGrid.SelectedCellsCollection"))[0].Column.Key == "inName")
            {
                // e.X and e.Y are screen coordinates, and the grid hit-test below needs client
                // coordinates.
                System.Drawing.Point p = ugrdIndoors.PointToClient(new System.Drawing.Point(e.X, e.Y));

                Infragistics.Win.UIElement elem = ugrdIndoors.DisplayLayout.UIElement.ElementFromPoint(p);

                // GetContext returns null when the pointer is not over a cell, for example over a
                // header or empty space, and that case falls into the else branch.
                Infragistics.Win.UltraWinGrid.UltraGridCell overCell = (Infragistics.Win.UltraWinGrid.UltraGridCell)elem.GetContext(typeof(Infragistics.Win.UltraWinGrid.UltraGridCell));

                // Only a room-name cell is a valid target. Activating it highlights the row the
                // indoor units would land in.
                if (overCell != null && overCell.Column.Key == "roomNM")
                {                    
                    e.Effect = System.Windows.Forms.DragDropEffects.Move;                  
                    overCell.Activate();
                }
                else
                {
                    // Clearing the active cell removes the highlight left by an earlier DragOver
                    // once the pointer leaves a room cell.
                    e.Effect = System.Windows.Forms.DragDropEffects.None;
                    ugrdIndoors.ActiveCell = null;
                }
            }
        }

        private void ugrdIndoors_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
        }

        /// <summary>
        /// Repeats the DragOver payload and hit-test checks. Every selected cell is then moved to
        /// the room of the row under the drop point, and the grid and space list are refreshed.
        /// </summary>
        private void ugrdIndoors_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent("Infragistics.Win.UltraWinGrid.SelectedCellsCollection") && ((Infragistics.Win.UltraWinGrid.SelectedCellsCollection)e.Data.GetData("Infragistics.Win.UltraWinGrid.SelectedCellsCollection"))[0].Column.Key == "inName")
            {
                System.Drawing.Point p = ugrdIndoors.PointToClient(new System.Drawing.Point(e.X, e.Y));

                Infragistics.Win.UIElement elem = ugrdIndoors.DisplayLayout.UIElement.ElementFromPoint(p);

                Infragistics.Win.UltraWinGrid.UltraGridCell overCell = (Infragistics.Win.UltraWinGrid.UltraGridCell)elem.GetContext(typeof(Infragistics.Win.UltraWinGrid.UltraGridCell));

                Infragistics.Win.UltraWinGrid.SelectedCellsCollection selCells = (Infragistics.Win.UltraWinGrid.SelectedCellsCollection)e.Data.GetData("Infragistics.Win.UltraWinGrid.SelectedCellsCollection");

                // Declared outside the loop because the last value read is used afterwards to find
                // the room's rows.
                object roomId = null;              

                foreach (Infragistics.Win.UltraWinGrid.UltraGridCell cell in selCells)
                {
                    // The target row never changes inside the loop, so every selected indoor unit
                    // gets the same room id and destination element.
                    roomId = overCell.Row.GetCellValue("roomID");

                    System.Xml.Linq.XElement roomElem;

                    // A DBNull roomID means the target row belongs to no room. The destination is
                    // then the element of the building on the selected tab, looked up by the tab
                    // key.
                    if (roomId is System.DBNull)
                    {
                        roomElem = DVMPro.Data.XmlHandler.GetElementOfBuilding(utabBuilding.SelectedTab.Key);
                    }
                    else
                    {
                        roomElem = DVMPro.Data.XmlHandler.GetElementOfRoom(roomId.ToString());
                    }
                   
                    MoveIndoor(cell, roomElem);
                    
                }

                // Selects every indoor-grid row in the same room as the drop target, comparing
                // roomID as strings. The DBNull case compares as the string form of DBNull, so
                // room-less rows match each other.
                var findDummy = ugrdIndoors.Rows.Where(r => r.GetCellValue("roomID").ToString() == roomId.ToString());

                foreach(var row in findDummy)
                {
                    // A row with no "id" value holds no indoor unit. Only the first such row in
                    // the target room is deleted, and passing false to Delete suppresses the
                    // confirmation prompt.
                    if(row.GetCellValue("id") == System.DBNull.Value)
                    {
                        row.Delete(false);
                        break;
                    }
                }

                // Re-sorts the first band so the moved rows take their place under the new room
                // ordering.
                ugrdIndoors.DisplayLayout.Bands[0].SortedColumns.RefreshSort(true);

                // Reloads the space list for the current building tab so it shows the new
                // assignment.
                LoadSpaces(utabBuilding.SelectedTab.Key);
            }

            
        }

        private void ugrdSpace_DoubleClickCell(object sender, Infragistics.Win.UltraWinGrid.DoubleClickCellEventArgs e)
        {
            RowActivator(sender, e);                    
        }

        /// <summary>
        /// Reads the CAC record for id from the database. It then creates a new outdoor element in
        /// the current building and attaches an indoor reference with id newId under the matching
        /// outdoor in the unit layout. It returns without changes when id is not a whole number or
        /// the query throws.
        /// </summary>
        void AppendCACOutdoorUnit(string id, string newId, string name)
        {
            string q = "";
            System.Data.DataSet ds = null;
           
            System.Xml.Linq.XElement projElem = DVMPro.Data.XmlHandler.GetElementOfBuilding(utabBuilding.SelectedTab.Key);
            System.Xml.Linq.XElement unitLayoutElem = DVMPro.Data.XmlHandler.GetElementOfUnitLayout();

            long cacId;
            // Parsing first means only a numeric value reaches the SQL string below. For example
            // "15" becomes "...Where cacID=15;", while "abc" returns at once.
            if (!long.TryParse(id, out cacId)) return;

            q = string.Format("Select cacID,coolingCpctStd as coolingTC,heatingCpctStd as heatingTC " +
                                "From CAC Where cacID={0};", cacId);

            try
            {
                // The command object is shared through Globals.DBHandler, so parameters left by an
                // earlier query are cleared before this plain-text query runs.
                Globals.DBHandler.Command.Parameters.Clear();
                ds = Globals.DBHandler.GetDataSet(q);                
            }
            catch (System.Exception)
            {               
                return;
            }     

            // A null dataset skips all XML changes. A non-null dataset proceeds even if it holds
            // no rows.
            if(ds != null)
            {
                // 새로운 XML에 집어넣는다.  
                int newCACID = DVMPro.Data.XmlHandler.CreateId(DVMPro.Data.XmlHandler.TypeOfElement.Outdoor);
                string outdoorName = string.Empty;

                // With UseIndoorPrefix set, the outdoor name uses the prefix from the main form.
                // Otherwise it uses UnitPrefix.DefaultOutdoorPrefix. In both cases the name is
                // generated for the selected building tab.
                if (this.UseIndoorPrefix)
                {
                    outdoorName = DVMPro.Data.XmlHandler.CreateDefaultOutdoorName(utabBuilding.SelectedTab.Key, Globals.MainForm.GetOutdoorPrefix());
                }
                else
                {
                    outdoorName = DVMPro.Data.XmlHandler.CreateDefaultOutdoorName(utabBuilding.SelectedTab.Key, UnitPrefix.DefaultOutdoorPrefix);
                }

                // The indoor reference has only an unqualified "id" attribute set to newId, inside
                // the DVM namespace element "indoor".
                System.Xml.Linq.XAttribute indoorAttr = new System.Xml.Linq.XAttribute(XName.Get("id"), newId);
                System.Xml.Linq.XElement indoorElem = new System.Xml.Linq.XElement(DVMPro.Data.XmlHandler.DvmNameSpace + "indoor", indoorAttr);

                // Creates the outdoor under the building element with the new numeric id and the
                // CAC id as the second id. All other text fields are empty and all four flags are
                // false.
                DVMPro.Data.XmlHandler.AddElementOfOutdoor(projElem, newCACID.ToString(), id,
                                                          outdoorName,
                                                           "", 
                                                           "", 
                                                           "", 
                                                           "", 
                                                           "", 
                                                           "", 
                                                           false, 
                                                           false, 
                                                           false, 
                                                           false,                                                          
                                                           "",
                                                           "", 
                                                           "", 
                                                           "", 
                                                           "");

                // Looks the new outdoor up again in the unit layout by its generated id. The
                // indoor reference is attached there and not under projElem.
                var nodeOutdoor = from od in DVMPro.Data.XmlHandler.GetElementOfUnitLayout().Elements(DVMPro.Data.XmlHandler.DvmNameSpace + "outdoor") 
                                  where od.Attribute("id").Value == newCACID.ToString() 
                                  select od;

                var query = nodeOutdoor.FirstOrDefault();               

                // If no outdoor with that id exists in the unit layout, the indoor reference is
                // dropped without error.
                if (query != null)
                {
                    query.Add(indoorElem);
                }
            }
        }

        /// <summary>
        /// Applies the model selected in ugModel to every selected indoor cell and recalibrates the
        /// affected outdoor combination rates. If the indoor units are already tied to an outdoor,
        /// it shows the outdoor-choice dialog and acts on its result.
        /// </summary>
        void btnModifyIndoor_Click(object sender, System.EventArgs e)
        {
            // 모드체인지중에는 진행을 막는다 
            if (_bIndoorSelectionMode) return;

            // Outdoor class "04" skips the whole modification.
            if (cmbOdrClass1.SelectedValue.ToString() != "04")
            {
                // 모드체인지중에는 진행을 막는다 
                if (_bIndoorSelectionMode) return;

                // Without a selected model there is nothing to apply.
                if (ugModel.Selected.Cells.Count <= 0) return;

                int result;
                double sourceCoolingTC = 0;
                double sourceHeatingTC = 0;                

                bool bChanged = false;

                int ret = -1;

                string tempCapaCooling = "";
                string tempCapaHeating = "";

                double indoorCoolingTC = 0;
                double indoorHeatingTC = 0;                                                               

                // The database id of the new model, taken from the first selected model row and
                // written into the XML of each changed indoor unit.
                string indoorIDToken = ugModel.Selected.Cells[0].Row.Cells["indoorID"].Value.ToString();

                System.Collections.Generic.List<string> alreadyConnOutdoorIDList = new System.Collections.Generic.List<string>();

                bool bClearCheckInfo = false;

                string xmlOutdoorID = string.Empty;

                DVMPro.Data.XmlHandler.GetElementOfUnitLayout().Elements(DVMPro.Data.XmlHandler.DvmNameSpace + "outdoor");

                // 변경 불가능한 경우
                result = PreCheckModifiable(ref alreadyConnOutdoorIDList, ref bClearCheckInfo, ref xmlOutdoorID, ref ret);

                // PreCheckModifiable's result controls what happens next. 0 continues, -1 aborts
                // silently, and any other value is a local-string resource id shown to the user
                // before aborting.
                switch (result)
                {
                    case 0:
                        break;
                    case -1:
                        return;
                    default:
                        System.Windows.Forms.MessageBox.Show(DVMPro.Resources.LocalStrings.GetLocalString(result));
                        return;
                }                

                foreach (Infragistics.Win.UltraWinGrid.UltraGridCell cell in ugrdIndoors.Selected.Cells)
                {
                    // The old capacities are read before ChangeModel_Grid overwrites the row.
                    // After the change the same cells are read again as the new capacities.
                    tempCapaCooling = cell.Row.Cells["coolingTC"].Value.ToString();
                    tempCapaHeating = cell.Row.Cells["heatingTC"].Value.ToString();

                    // A capacity that does not parse becomes 0, because TryParse writes 0 on
                    // failure.
                    double.TryParse(tempCapaCooling, out indoorCoolingTC);
                    double.TryParse(tempCapaHeating, out indoorHeatingTC);                                        

                    // 변경완료하기 
                    bool bDBHandled = ChangeModel_Grid(cell, ref bChanged /*변경*/);
                    
                    if (bDBHandled)
                    {                       
                        sourceCoolingTC = 0;
                        sourceHeatingTC = 0;                        

                        string xmlIndoorID = cell.Row.Cells["id"].Value.ToString();

                        // The result is not checked. The recalibration below runs even if the
                        // indoor unit was not found in the XML.
                        bool changed = ChangeModel_MemoryXML(xmlIndoorID, indoorIDToken);

                        double.TryParse(cell.Row.Cells["coolingTC"].Value.ToString(), out sourceCoolingTC);
                        double.TryParse(cell.Row.Cells["heatingTC"].Value.ToString(), out sourceHeatingTC);

                        // Arguments are passed as old capacity first, then new. Inside
                        // RecalibrateCombiRate the third and fourth parameters are the old
                        // capacities and the fifth and sixth are the new ones. With outdoor
                        // coolingTC 28 and combCooling 100, an indoor unit going from 5.6 to 7.1
                        // gives (28 × 1.0 + 1.5) / 28 × 100 ≈ 105.36.
                        this.RecalibrateCombiRate(false, xmlIndoorID, indoorCoolingTC, indoorHeatingTC, sourceCoolingTC, sourceHeatingTC);
                    }
                }

                System.Collections.Generic.List<Infragistics.Win.UltraWinGrid.UltraGridCell> connCells = null;       

                // The connection handling below runs only when PreCheckModifiable reported
                // outdoors already connected to the selection.
                if (alreadyConnOutdoorIDList.Count > 0)
                {
                    bool alreadyconnected = false;

                    string connOutdoorID = string.Empty;

                    connCells = this.MakeSelectedIndoorCells(alreadyConnOutdoorIDList.ToArray());

                    var cellsOfIndoor = ugrdIndoors.Selected.Cells;

                    // These defaults are overwritten by TryParse below. A value that fails to
                    // parse becomes 0, so an unreadable concurrency flag selects the
                    // non-concurrent branch.
                    int bSyCbHyConcurrent = 1;
                    double cbHyLowerVol = 0, cbHyCombCool = 0, cbHyCombHeat, cbHyRateCool = 0, cbHyRateHeat = 0, cbHyUpperVol = 0;

                    bool findAbove135or76 = false;

                    string outdoorName = string.Empty;

                    if (connCells != null)
                    {
                        // Only the first cell with a non-empty "odid" is examined. The loop always
                        // breaks after it, whether or not a matching outdoor row was found.
                        foreach (var cell in connCells)
                        {
                            if (cell.Row.GetCellValue("odid") != System.DBNull.Value && !string.IsNullOrEmpty(cell.Row.GetCellValue("odid").ToString()))
                            {
                                alreadyconnected = true;

                                // The outdoor grid row whose id equals the cell's odid. Single()
                                // throws if more than one row matches.
                                var findOndoor = this.ugrdOutdoor.Rows.Where(odu => odu.GetCellValue("id").ToString() == cell.Row.GetCellValue("odid").ToString());
                                
                                if(findOndoor != null && findOndoor.Count() > 0)
                                {                                    
                                    int.TryParse(findOndoor.Single().GetCellValue("cbHyConcurrent").ToString(), out bSyCbHyConcurrent); //동시성여부
                                    double.TryParse(findOndoor.Single().GetCellValue("volLower").ToString(), out cbHyLowerVol); //실내기룰
                                    double.TryParse(findOndoor.Single().GetCellValue("combCooling").ToString(), out cbHyCombCool);//실외기 결합률 냉방
                                    double.TryParse(findOndoor.Single().GetCellValue("combHeating").ToString(), out cbHyCombHeat);//실외기 결합률 난방
                                    double.TryParse(findOndoor.Single().GetCellValue("cbHyRateCool").ToString(), out cbHyRateCool);//실내기 결합률 냉방
                                    double.TryParse(findOndoor.Single().GetCellValue("cbHyRateHeat").ToString(), out cbHyRateHeat);//실내기 결합률 난방
                                    double.TryParse(findOndoor.Single().GetCellValue("volUpper").ToString(), out cbHyUpperVol); //실내기 결합률                                    


                                    // Non-concurrent outdoor: the flag is set when the sum of the
                                    // two rates falls outside the range volLower to volUpper.
                                    if (bSyCbHyConcurrent == 0)
                                    {
                                        if (cbHyCombCool + cbHyRateHeat < cbHyLowerVol || cbHyCombCool + cbHyRateHeat > cbHyUpperVol)
                                        {
                                            findAbove135or76 = true;
                                        }
                                    }
                                    else //동시(고조)라면
                                    {
                                        // Concurrent outdoor: the flag is set only when the
                                        // cooling sum and the heating sum are both below volLower,
                                        // or both above volUpper. With limits 50 and 130, sums of
                                        // 140 and 135 set it, but sums of 140 and 120 do not.
                                        if ((cbHyCombCool + cbHyRateCool) < cbHyLowerVol && (cbHyCombHeat + cbHyRateHeat) < cbHyLowerVol ||
                                        (cbHyCombCool + cbHyRateCool) > cbHyUpperVol && (cbHyCombHeat + cbHyRateHeat) > cbHyUpperVol)
                                        {
                                            findAbove135or76 = true;
                                        }
                                    }

                                    // An empty outdoor name is replaced with a default name
                                    // generated from the main form's outdoor prefix. A non-empty
                                    // name is kept.
                                    outdoorName = findOndoor.Single().GetCellValue("name").ToString();

                                    if(!string.IsNullOrEmpty(outdoorName))
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        outdoorName = DVMPro.Data.XmlHandler.CreateDefaultOutdoorName(this.utabBuilding.SelectedTab.Key, Globals.MainForm.GetOutdoorPrefix());                                       
                                    }

                                    break;
                                }

                                break;
                            }
                        }
                    }                    
                    

                    // alreadyconnected is set only inside the connCells != null block, so
                    // connCells is non-null wherever it is used below.
                    if (alreadyconnected)
                    {
                        DVMPro.Forms.NewOutdoor frm = ShowOutdoorChoiceForm(connCells, outdoorName, this.utabBuilding.SelectedTab.Key, xmlOutdoorID, findAbove135or76);
                        System.Windows.Forms.DialogResult dialogResult = frm.ShowDialog();
                        if (dialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                            // OK means the dialog finished the change, so only the outdoor list is
                            // reloaded.
                            this.LoadOutdoors(this.utabBuilding.SelectedTab.Key);                            
                        }
                        else if (dialogResult == System.Windows.Forms.DialogResult.Retry)
                        {
                            // Retry defers the drop. It builds a synthetic drag payload from the
                            // current indoor selection, uses the connected outdoor row as the drop
                            // target, and enters selection mode for the user to pick indoor units.
                            Infragistics.Win.UltraWinGrid.UltraGridRow connectedRow = null;

                            Infragistics.Win.UIElement gridRowElem = null;

                            System.Windows.Forms.DataObject data = new System.Windows.Forms.DataObject();

                            if (connCells != null && connCells.Count > 0)
                            {
                                // Only the first connected cell's odid decides the target row. If
                                // none matches, connectedRow and gridRowElem stay null.
                                string connectedODID = connCells[0].Row.GetCellValue("odid").ToString();
                                if (!string.IsNullOrEmpty(connectedODID))
                                {
                                    var odElem = from row in ugrdOutdoor.Rows
                                                 where row.GetCellValue("id").ToString() == connectedODID
                                                 select row;
                                    if (odElem != null && odElem.Count() > 0)
                                    {
                                        connectedRow = odElem.Single();
                                        gridRowElem = connectedRow.GetUIElement();
                                    }
                                }
                            }

                            // The payload uses the same format key that the drag handlers check,
                            // so a later drop can consume it as a real selection. The
                            // DragEventArgs uses zero coordinates and allows every effect.
                            data.SetData("Infragistics.Win.UltraWinGrid.SelectedCellsCollection", cellsOfIndoor);
                            System.Windows.Forms.DragEventArgs dragArgs = new System.Windows.Forms.DragEventArgs(data, 0, 0, 0, System.Windows.Forms.DragDropEffects.All, System.Windows.Forms.DragDropEffects.All);

                            // Setting this flag makes this handler return at its start until
                            // something resets it.
                            _bIndoorSelectionMode = true;

                            _dropInfo.e = dragArgs;
                            _dropInfo.sender = sender;
                            _dropInfo.dropElementUI = gridRowElem;
                            _dropInfo.underRow = connectedRow;

                            _indoorSelectionCells.Clear();

                            foreach (Infragistics.Win.UltraWinGrid.UltraGridCell cell in connCells)
                            {
                                _indoorSelectionCells.Add(cell);
                            }

                            // The prompt shown during selection mode comes from local-string
                            // resource 30490. The open dialog is kept so it can be returned to
                            // later.
                            _strSelectionMsg = DVMPro.Resources.LocalStrings.GetLocalString(30490);
                            _frmNewOutdoorSelection = frm;
                        }
                        else
                        {
                            // 취소를 누르면 Indoor들의 연결을 안되게 변경시킨다
                            this.ClearAllSelectionInfo();
                        }

                        // Whatever the dialog result, every outdoor row with the checked outdoor
                        // id is repainted to reflect its new state.
                        var foundOutdoor = this.ugrdOutdoor.Rows.Where(row => xmlOutdoorID == row.Cells["id"].Value.ToString());
                        foreach(var row in foundOutdoor)
                        {
                            this.RefreshOutdoorColor(row);
                        }
                    }

                    if (alreadyconnected)
                    {
                        // Only an actual model change clears the stored system-check results for
                        // the outdoor and refreshes both simulated capacities.
                        if (bChanged)
                        {
                            string[] outIDs = new string[] { xmlOutdoorID };
                            DVMPro.Data.XmlHandler.ClearSystemCheckInfo(outIDs);

                            this.RefreshOutdoorSimCapacity(xmlOutdoorID);
                            this.RefreshIndoorSimCapacity(xmlOutdoorID);
                        }
                    }                   
                }
            }
        }

        void btnModifyOutdoor_Click(object sender, System.EventArgs e)
        {
            // Delegates to OnModifyOutdoorUnit with the same arguments.
            OnModifyOutdoorUnit(sender, e);
        }

        /// <summary>
        /// 실내기 모델 및 용량 바뀌기 
        /// </summary>
        bool ChangeModel_Grid(Infragistics.Win.UltraWinGrid.UltraGridCell cell, ref bool bChanged)
        {
            // Copies the first selected model's id, model name and capacities into the given
            // indoor row. It returns false without touching the row when either grid has no
            // selection or either indoorID value is null.
            if (ugModel.Selected.Cells.Count <= 0 || ugrdIndoors.Selected.Cells.Count <= 0) return false;

            if (ugModel.Selected.Cells[0].Row.Cells["indoorID"].Value == null || cell.Row.Cells["indoorID"].Value == null)
            {
                return false;
            }

            // bChanged is derived from a != comparison of the two Value objects. The caller uses
            // it to decide whether system-check info is reset.
            if (ugModel.Selected.Cells[0].Row.Cells["indoorID"].Value != cell.Row.Cells["indoorID"].Value)
            {
                bChanged = true;
            }
            else
            {
                bChanged = false;
            }

            cell.Row.Cells["indoorID"].Value = ugModel.Selected.Cells[0].Row.Cells["indoorID"].Value;
            cell.Row.Cells["inModelNM"].Value = ugModel.Selected.Cells[0].Row.Cells["modelNM"].Value;
            // Capacities go through Units.ToDisplayCapacity before storing. The caller reads
            // coolingTC and heatingTC back as the new capacities, so they are in display units.
            cell.Row.Cells["coolingTC"].Value = Units.ToDisplayCapacity(ugModel.Selected.Cells[0].Row.Cells["coolingCpct"].Value);
            cell.Row.Cells["coolingSHC"].Value = Units.ToDisplayCapacity(ugModel.Selected.Cells[0].Row.Cells["coolingSHCpct"].Value);
            cell.Row.Cells["heatingTC"].Value = Units.ToDisplayCapacity(ugModel.Selected.Cells[0].Row.Cells["heatingCpct"].Value);

            return true;
        }

        /// <summary>
        /// 바뀐 모델의 확인 
        /// </summary>
        bool ChangeModel_MemoryXML(string xmlIndoorID, string newIndoorDBID)
        {
            // Points the XML indoor element with id xmlIndoorID at the model newIndoorDBID. Only
            // indoor elements under layout/spaceLayout are searched. Empty arguments return false.
            if (string.IsNullOrEmpty(xmlIndoorID) || string.IsNullOrEmpty(newIndoorDBID)) return false;

            System.Xml.Linq.XElement indoorElem;

            System.Xml.Linq.XNamespace nsDVM = DVMPro.Data.XmlHandler.DvmNameSpace;
            var indoors = DVMPro.Data.XmlHandler.XDocProj.Root.Element(nsDVM + "layout").Element(nsDVM + "spaceLayout").Descendants(nsDVM + "indoor");

            var queryIndoor = from ind in indoors
                              where ind.Attribute("id").Value == xmlIndoorID
                              select ind;
            try
            {
                // The query runs here, so a missing match or an error while evaluating it is
                // caught and reported as false.
                indoorElem = queryIndoor.ElementAt(0);
            }
            catch (System.Exception)
            {
                return false;
            }

            indoorElem.Attribute("dbid").Value = newIndoorDBID;
            // Every indoorAccessory element below the indoor unit is removed, so no accessory
            // stays attached after the model changes.
            indoorElem.Descendants(nsDVM + "indoorAccessory").Remove();

            return true;
        }

        /// <summary>
        /// Recomputes an outdoor's cooling and heating combination rates as percentages. It writes
        /// them to the outdoor grid row and to the matching spaceLayout outdoor element. id may be
        /// an indoor id, in which case its parent outdoor is used, or an outdoor id directly.
        /// </summary>
        void RecalibrateCombiRate(bool bRemoveMode, string id,  double sourceCoolingTC, double sourceHeatingTC, double indoorCoolingTC, double indoorHeatingTC)
        {
            // Finds the outdoor in the unit layout whose direct indoor child has this id.
            // SingleOrDefault throws if more than one outdoor matches.
            var outdoor = from od in DVMPro.Data.XmlHandler.XDocProj.Root.Element(DVMPro.Data.XmlHandler.DvmNameSpace + "layout").Element(DVMPro.Data.XmlHandler.DvmNameSpace + "unitLayout").Elements(DVMPro.Data.XmlHandler.DvmNameSpace + "outdoor").Descendants(DVMPro.Data.XmlHandler.DvmNameSpace + "indoor")
                          where (od.Attribute("id").Value == id && od.Parent.Name == DVMPro.Data.XmlHandler.DvmNameSpace + "outdoor")
                          select od.Parent;

            Infragistics.Win.UltraWinGrid.UltraGridRow odRow;

            var outdoorElem = outdoor.SingleOrDefault();

            // When no indoor unit has this id, the id is treated as the outdoor's own id.
            if (outdoorElem == null)
            {
                var outdoorDirect = from od in DVMPro.Data.XmlHandler.XDocProj.Root.Element(DVMPro.Data.XmlHandler.DvmNameSpace + "layout").Element(DVMPro.Data.XmlHandler.DvmNameSpace + "unitLayout").Elements(DVMPro.Data.XmlHandler.DvmNameSpace + "outdoor")
                                    where (od.Attribute("id").Value == id)
                                    select od;

                outdoorElem = outdoorDirect.SingleOrDefault();
            }

            if (outdoorElem != null) // 실외기 결합률 체크 
            {


                double outdoorCoolingTC = 0;
                double outdoorHeatingTC = 0;

                // Only the first grid row whose id matches the outdoor is used, because of the
                // break at the end.
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow rOD in this.ugrdOutdoor.Rows)
                {
                    if (rOD.GetCellValue("id").ToString() == outdoorElem.Attribute("id").Value)
                    {
                        odRow = rOD;

                        // Heating capacity is read only when cooling capacity parses. A heatingTC
                        // that fails to parse counts as 0.
                        if (double.TryParse(odRow.GetCellValue("coolingTC").ToString(), out outdoorCoolingTC))
                        {
                            try
                            {
                                outdoorHeatingTC = double.Parse(odRow.GetCellValue("heatingTC").ToString());
                            }
                            catch (System.Exception)
                            {
                                outdoorHeatingTC = 0;
                            }
                        }

                        if (indoorCoolingTC > 0 || outdoorCoolingTC > 0)
                        {
                            // 실외기결합율
                            double combiCapaCooling = 0;
                            double combiCapaHeating = 0;

                            double originCombiCapaCooling = 0;
                            double originCombiCapaHeating = 0;

                            string combiCapaCoolingStr = "";
                            string combiCapaHeatingStr = "";

                            string originCombiCapaCoolingStr = System.Convert.ToString(this.ugrdOutdoor.Rows[odRow.Index].GetCellValue("combCooling"));
                            string originCombiCapaHeatingStr = System.Convert.ToString(this.ugrdOutdoor.Rows[odRow.Index].GetCellValue("combHeating"));

                            double.TryParse(originCombiCapaCoolingStr, out originCombiCapaCooling);
                            double.TryParse(originCombiCapaHeatingStr, out originCombiCapaHeating);

                            // The grid stores rates as percentages, so 100 becomes 1.0 before
                            // multiplying by the outdoor capacity.
                            originCombiCapaCooling = originCombiCapaCooling / 100;
                            originCombiCapaHeating = originCombiCapaHeating / 100;

                            // Remove mode subtracts the indoor capacity from the outdoor's current
                            // total. With outdoor 28, rate 100 and indoor 7, the result is (28 −
                            // 7) / 28 × 100 = 75.
                            if (bRemoveMode)
                            {
                                if (outdoorCoolingTC > 0)
                                {
                                    combiCapaCooling = ((outdoorCoolingTC * originCombiCapaCooling - indoorCoolingTC) / outdoorCoolingTC) * 100;
                                }

                                if (outdoorHeatingTC > 0)
                                {
                                    combiCapaHeating = ((outdoorHeatingTC * originCombiCapaHeating - indoorHeatingTC) / outdoorHeatingTC) * 100;
                                }
                            }
                            else
                            {
                                // Change mode adds new minus old capacity. A zero outdoor capacity
                                // leaves that rate at 0, which avoids dividing by zero.
                                if (outdoorCoolingTC > 0)
                                {
                                    combiCapaCooling = ((outdoorCoolingTC * originCombiCapaCooling + ((sourceCoolingTC - indoorCoolingTC) * -1)) / outdoorCoolingTC) * 100;
                                }

                                if (outdoorHeatingTC > 0)
                                {
                                    combiCapaHeating = ((outdoorHeatingTC * originCombiCapaHeating + ((sourceHeatingTC - indoorHeatingTC) * -1)) / outdoorHeatingTC) * 100;
                                }
                            }

                            // A negative result is clamped to 0, so removing more capacity than is
                            // recorded never gives a negative rate.
                            if (combiCapaCooling < 0)
                            {
                                combiCapaCooling = 0;
                            }
                            if (combiCapaHeating < 0)
                            {
                                combiCapaHeating = 0;
                            }
                            
                            // Rates are stored as full-precision strings, for example
                            // "105.357142857143", both in the grid and in the XML.
                            combiCapaCoolingStr = combiCapaCooling.ToString();
                            combiCapaHeatingStr = combiCapaHeating.ToString();

                            odRow.Cells["combCooling"].Value = combiCapaCoolingStr;
                            odRow.Cells["combHeating"].Value = combiCapaHeatingStr;

                            // Mirrors the rates into the spaceLayout outdoor element with the same
                            // id. If none exists, only the grid is updated, and more than one
                            // match throws.
                            var projOdOD = from od in DVMPro.Data.XmlHandler.XDocProj.Root.Element(DVMPro.Data.XmlHandler.DvmNameSpace + "layout").Elements(DVMPro.Data.XmlHandler.DvmNameSpace + "spaceLayout").Descendants(DVMPro.Data.XmlHandler.DvmNameSpace + "outdoor")
                                      where od.Attribute("id").Value == outdoorElem.Attribute("id").Value
                                      select od into a
                                      select a;

                            var projOdOdElem = projOdOD.SingleOrDefault();
                            if (projOdOdElem != null)
                            {
                                projOdOdElem.Attribute("cbRateCool").Value = combiCapaCoolingStr;
                                projOdOdElem.Attribute("cbRateHeat").Value = combiCapaHeatingStr;
                            }
                        }

                        break;
                    }
                }
            }
        }
    }
}
