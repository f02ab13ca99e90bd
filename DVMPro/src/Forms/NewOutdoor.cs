/*
 * Dialog that builds an outdoor unit from a set of chosen indoor grid cells and lets the user
 * narrow the outdoor model through cascading combo boxes. On load it works out HydroMode from the
 * indoor IDs and copies each indoor into udsIndoor using one batched query. It then binds
 * cmbClass1, after which the class1 → class2 → HVAC type → class3 handlers each query the next
 * code list and bind it to the next combo. When a list comes back empty, the handler calls the
 * next handler itself so that later combos and the outdoor grid still refresh. HydroMode and
 * chkHySimops decide which column group the outdoor grid shows, and IsDOASSelection narrows the
 * HVAC type list.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections.Generic;
using DVMPro.Data;
using DVMPro.UI;
using DVMPro.UserControls;
using DVMPro.Resources;
using Infragistics.Win.UltraWinGrid;
using System.Linq;
using System.Drawing;
using Appearance = DVMPro.UI.Appearance;


namespace DVMPro.Forms
{
    public partial class NewOutdoor : Form
    {
        public bool _bUpdatedOutdoor;
        /// <summary>
        /// Read once during load: when true, the class2 handler, LoadAppropriateModels and
        /// CheckDOASConnection run again, and the flag is then cleared so later combo changes do
        /// not repeat that step.
        /// </summary>
        public bool _bSelectionMode;
        /// <summary>
        /// Emptied near the end of the load sequence, after the selection-mode step has run.
        /// </summary>
        public List<string> _disConnectedIDList = new List<string>();
        /// <summary>
        /// When set before the form loads, the Close button is disabled and the window control box
        /// is removed, so the dialog has no cancel path.
        /// </summary>
        public bool _bDisableCancel;
        /// <summary>
        /// Must be set before the form loads, because both NewOutdoor_Load and LoadIndoors iterate
        /// it. Each cell's row must supply indoorID, id, inName, inModelNM, coolingTC and
        /// heatingTC.
        /// </summary>
        public List<UltraGridCell> Indoors { get; set; }
		/// <summary>
		/// True only when the class1 code is "05" while HydroMode is MIXED; recalculated on every
		/// class1 change.
		/// </summary>
		private bool _bEHSHydroSelection;

        /// <summary>
        /// Assigned during load from the indoor IDs in Indoors; ugrdOutdoors_InitializeLayout reads
        /// it to choose between the indoor and hydro column groups.
        /// </summary>
        public HydroMixMode HydroMode { get; set; }
        public string BuildingId { get; set; }
        public string xmlOutdoorID { get; set; } // OutdoorID stored as string in .xml file.

        /// <summary>
        /// True when at least one row in ugrdIndoors has an isDOAS value whose text is "1". Returns
        /// false before the grid has a data source, so it is only meaningful after LoadIndoors has
        /// filled the grid.
        /// </summary>
        public bool IsDOASSelection
        {
            get
            {                
                if (ugrdIndoors == null || ugrdIndoors.DataSource == null) return false;
                
                var _ret = from _r in ugrdIndoors.Rows
                           where ((_r.GetCellValue("isDOAS"))).ToString() == "1"
                           select _r;
                return _ret.Any();
            }
        }

        public string OutdoorName
        {
            get { return txtName.Text; }
            set { txtName.Text = value; }
        }

        /// <summary>
        /// Clears the status label and applies the shared grid styling to both grids once the
        /// designer controls exist.
        /// </summary>
        public NewOutdoor()
        {

            InitializeComponent();
            lblStatus.Text = "";
            Appearance.SetUltraGridAppearance(ugrdIndoors);
            Appearance.SetUltraGridAppearance(ugrdOutdoors);
        }

        /// <summary>
        /// Joins every indoorID from Indoors into one comma list, for example IDs 12 and 40 give
        /// "12,40" and the clause "indoorID in (12,40)". It runs a single query, then looks each
        /// indoor up in the returned table and appends one row per indoor to udsIndoor.
        /// </summary>
        private void LoadIndoors()
        {
            string _list = "";

            foreach (UltraGridCell _cell in Indoors)
            {
                if (!string.IsNullOrEmpty(_list)) _list += ",";
                _list += _cell.Row.GetCellValue("indoorID").ToString(); // Load all selected indoor.
            }

            // The flags come from the indoor class codes: isHydro is 1 for '0401' or '0403',
            // isOAPDuct is 1 for '0205', isDOAS is 1 when the code starts with '28', and
            // isWallMounted is 1 when it starts with '05' and ctrlMethodBCD is '01'.
            string _sql = string.Format(@"Select coolingCpct,heatingCpct,coolingCpctVT As cpct1,indoorID,outdoorClass1BCD,
                                         Case
                                         When indoorClass2BCD = '0401' Then 1
                                         When indoorClass2BCD = '0403' Then 1
                                         Else 0
                                         End As isHydro, coolingCpctVT, Case
                                         When indoorClass2BCD = '0205' Then 1
                                         Else 0
                                         End As isOAPDuct, Case
                                         When Substr(indoorClass2BCD,1,2) = '28' Then 1
                                         Else 0 End As isDOAS, Case
                                         When Substr(indoorClass2BCD,1,2) = '05' AND ctrlMethodBCD = '01' Then 1
                                         Else 0 End As isWallMounted From IndoorDVM where indoorID in ({0})", _list);
            // Only the first result table is used; every per-indoor value below is read from this
            // in-memory table.
            System.Data.DataTable _dt = Globals.DBHandler.GetDataSet(_sql).Tables[0];

            // .Select("column='data'") :  Returns already fetched data value. Do not query in separated table or every DBConnect.
            foreach (UltraGridCell _cell in Indoors)
            {
                string _id = _cell.Row.GetCellValue("indoorID").ToString();
                // The filter compares indoorID without quotes, and [0] takes the first matching
                // row, so each indoor must be present in the query result.
                string _class1BCD = _dt.Select("indoorID = " + _id)[0]["outdoorClass1BCD"].ToString(); // EHS = '05', Hydro = '04'
                string _hydro = _dt.Select("indoorID = " + _id)[0]["isHydro"].ToString(); // Hydro Indoor = 1
                string _oap = _dt.Select("indoorID = " + _id)[0]["isOAPDuct"].ToString(); // OAP Duct = 1
                string _doas = _dt.Select("indoorID = " + _id)[0]["isDOAS"].ToString(); // DOAS = 1
                string _isWallmounted = _dt.Select("indoorID = " + _id)[0]["isWallmounted"].ToString(); // AC = 1
                // Non-hydro indoors always keep this "0.00" value; only the hydro branch below can
                // replace it.
                string _vt = "0.00"; // VT not supported

                string _cpct = (_dt.Select("indoorID = " + _id)[0]["coolingCpct"]).ToString();
                string _hcpct = (_dt.Select("indoorID = " + _id)[0]["heatingCpct"]).ToString();

                // For Hydro unit, VT is in TC value.
                if (_hydro == "1" || string.Compare(_hydro, "true", true) == 0)
                {
                    // The database VT is used only when the grid gives no coolingTC (DBNull) or a
                    // value of zero or below. For example, coolingTC 0 with a database VT of 7.1
                    // takes the database value, while coolingTC 5 keeps "0.00".
                    if ((_cell.Row.GetCellValue("coolingTC")) == System.DBNull.Value) // VT is not supplied.
                    {
                        System.Data.DataRow _r = _dt.Select("indoorID = " + _id)[0];
                        if (_r["coolingCpctVT"] != System.DBNull.Value) _vt = (_r["coolingCpctVT"]).ToString(); // Use DB value.
                    }
                    else
                    {
                        double _tc = Convert.ToDouble(_cell.Row.GetCellValue("coolingTC"));
                        if (_tc <= 0)
                        {
                            System.Data.DataRow _r = _dt.Select("indoorID = " + _id)[0];
                            if (_r["coolingCpctVT"] != System.DBNull.Value) _vt = (_r["coolingCpctVT"]).ToString(); // Use DB value.
                        }
                    } 

                }

                // Check existence before insert (Do not insert duplicated elements)
                IEnumerable<UltraGridRow> _found = from _r in ugrdIndoors.Rows
                                                   where ((_r.GetCellValue("id")).ToString() == (_cell.Row.GetCellValue("id")).ToString())
                                                   select _r;

                if (_found.SingleOrDefault() == null)
                    udsIndoor.Rows.Add(new object[] { _cell.Row.GetCellValue("id"), _cell.Row.GetCellValue("indoorID"), _cell.Row.GetCellValue("inName"),
				                                      _cell.Row.GetCellValue("inModelNM"), _cell.Row.GetCellValue("coolingTC"),string.IsNullOrEmpty(_cpct) ? "0.00" : _cpct,  _cell.Row.GetCellValue("heatingTC"),
                                                        string.IsNullOrEmpty(_hcpct) ? "0.00" : _hcpct, true, _class1BCD, _hydro, _vt, _oap, _doas, _isWallmounted });
            }

        }

        /// <summary>
        /// Runs in this order: tooltips, hydro mode detection, indoor loading and the combo cascade
        /// inside one try block, then the cancel lock, then LoadDefaultClassInfo outside the try.
        /// </summary>
        private void NewOutdoor_Load(object sender, EventArgs e)
        {
			tipAddIndoors.SetToolTip(btnAddIndoor, LocalStrings.GetLocalString(12041));
			tipRemoveIndoor.SetToolTip(btnRemoveIndoor, LocalStrings.GetLocalString(12043));

            // check hydro mode on passed Indoor Models.
            List<string> indoorIDlist = new List<string>();
            foreach (UltraGridCell indoor in Indoors)
            {
                indoorIDlist.Add(indoor.Row.GetCellValue("indoorID").ToString());
            }

			// The indoor IDs are collected first so that HydroMode is known before LoadIndoors and
			// before the grid layout handlers read it.
			HydroMode = (HydroMixMode)HydroUtility.CheckHydroStatus(indoorIDlist);

            try
            {
                LocalStrings.LocalizeControlText(this);
                LoadIndoors();
                // Binding cmbClass1 normally selects its first item, which raises
                // cmbClass1_SelectedIndexChanged and starts the class2 → HVAC → class3 chain.
                EnableCombinations();

				// For selection.
                cmbClass1.DataSource = Globals.GetBaseCodes("15");

                
                if (_bSelectionMode) // calling from selection mode.
                {
                    // Selection mode re-runs the class2 handler by hand, refreshing the HVAC and
                    // class3 lists before models are loaded and DOAS connections are checked.
                    cmbClass2_SelectedIndexChanged(sender, e);
                    LoadAppropriateModels();
					CheckDOASConnection();
                }
				
                _bSelectionMode = false;
                _disConnectedIDList.Clear();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace);
            }

            // Removing the control box together with disabling Close leaves no window button that
            // dismisses the form.
            if (_bDisableCancel)
            {
                btnClose.Enabled = !_bDisableCancel;
                ControlBox = false;
            }

            LoadDefaultClassInfo();
        }

        /// <summary>
        /// ALL_GENERAL_IDU shows only IdGroup, and ALL_HYDRO_UNIT shows only HyGroup. MIXED shows
        /// IdGroup when chkHySimops is checked and HyGroup otherwise. Any other mode value leaves
        /// both groups as they are.
        /// </summary>
        private void ugrdOutdoors_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            switch (HydroMode)
            {
                case HydroMixMode.ALL_GENERAL_IDU:
                    e.Layout.Bands[0].Groups["IdGroup"].Hidden = false;
                    e.Layout.Bands[0].Groups["HyGroup"].Hidden = true;
                    break;
                case HydroMixMode.MIXED:
                    if (chkHySimops.Checked)
                    {
                        e.Layout.Bands[0].Groups["IdGroup"].Hidden = false;
                        e.Layout.Bands[0].Groups["HyGroup"].Hidden = true;
                    }
                    else
                    {
                        e.Layout.Bands[0].Groups["IdGroup"].Hidden = true;
                        e.Layout.Bands[0].Groups["HyGroup"].Hidden = false;
                    }
                    break;
                case HydroMixMode.ALL_HYDRO_UNIT:
                    e.Layout.Bands[0].Groups["IdGroup"].Hidden = true;
                    e.Layout.Bands[0].Groups["HyGroup"].Hidden = false;
                    break;
            }

            LocalStrings.LocalizeGrid(ugrdOutdoors);
        }

        /// <summary>
        /// Sets _bEHSHydroSelection from the class1 code, then loads the class2 codes that exist
        /// for this nation and language, ordered by seq, and binds them to cmbClass2.
        /// </summary>
        private void cmbClass1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateHighAmbientOption();

                string _selOutdoorBCD = cmbClass1.SelectedValue.ToString();		// BCD of selection outdoor BCD Indoor Line ('01':AC, '04':Hydro, '05':EHS)

				if (_selOutdoorBCD == "05" && HydroMode == HydroMixMode.MIXED)
				{
					_bEHSHydroSelection = true;
				}
				else
					_bEHSHydroSelection = false;


                // Placeholders: {0} is the class1 code matched against the first two characters of
                // outdoorClass2BCD, {1} is the nation ID and {2} is the language code.
                string _sql = string.Format(@"Select Distinct b.baseCD,b.name From (OutdoorDVM a 
                                           Inner Join BaseCodeNaming b On a.outdoorClass2BCD = b.baseCD)
                                           Inner Join DepartNation d On a.outdoorID = d.equipID
                                           Inner Join BaseCode c On b.baseCD = c.baseCD 
                                           Where Substr(a.outdoorClass2BCD,1,2)='{0}' And d.equipTypeBCD='02' And b.groupCD = '1501' 
                                           And b.langBCD='{2}' And d.nationID={1} And c.groupCD='1501' Order by c.seq;",
                                           _selOutdoorBCD,
                                           Globals.MyNationID, LocalStrings.LanguageCode);
                    

                System.Data.DataSet _ds = null;
                try
                {
                    // Clears parameters left on the shared command object before this text query
                    // runs.
                    Globals.DBHandler.Command.Parameters.Clear();
                    _ds = Globals.DBHandler.GetDataSet(_sql);
                    // An empty result set is turned into an exception so that it takes the same
                    // silent return as a failed query, leaving cmbClass2 bound as before.
                    if (_ds.Tables.Count < 1)
                    {
                        throw new Exception();
                    }
                }
                catch (Exception)
                {
                    return;
                }

                cmbClass2.DataSource = _ds.Tables[0];

                 // With no class2 codes, binding raises no selection change, so the class2 handler
                 // is called directly to clear the dependent lists.
                 if(_ds.Tables[0].Rows.Count < 1) 
                    cmbClass2_SelectedIndexChanged(sender,e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Adds custom footer summaries to the indoor band. OutdoorTCSummary totals cooling and
        /// heating capacity, HydroTCSummary totals the hydro capacity and VT, and the ori columns
        /// repeat both for SIMOP. Two caption cells and the footer styling follow. Any failure is
        /// shown in a message box.
        /// </summary>
        private void ugrdIndoors_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
			try
			{
				UltraGridBand band = ugrdIndoors.DisplayLayout.Bands[0];

				SummarySettings obj;
				// Arguments are the key, the custom calculator, the source column and the display
				// position; each total is placed under the column it sums and shown in the
				// group-by footer.
				obj = band.Summaries.Add("coolingTC", SummaryType.Custom, new OutdoorTCSummary(), band.Columns["coolingCpct"], SummaryPosition.UseSummaryPositionColumn, band.Columns["coolingCpct"]);
				obj.DisplayFormat = "{0:" + Units.CapacityFormat + "}";
				obj.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
				obj.SummaryDisplayArea = SummaryDisplayAreas.GroupByRowsFooter;

				obj = band.Summaries.Add("heatingTC", SummaryType.Custom, new OutdoorTCSummary(), band.Columns["heatingCpct"], SummaryPosition.UseSummaryPositionColumn, band.Columns["heatingCpct"]);
				obj.DisplayFormat = "{0:" + Units.CapacityFormat + "}";
				obj.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
				obj.SummaryDisplayArea = SummaryDisplayAreas.GroupByRowsFooter;

				// for TC of Hydro Unit (For Combination Ratio)
				obj = band.Summaries.Add("coolingTCHydro", SummaryType.Custom, new HydroTCSummary(), band.Columns["coolingCpct"], SummaryPosition.UseSummaryPositionColumn, band.Columns["coolingCpct"]);
				obj.DisplayFormat = "{0:" + Units.CapacityFormat + "}";
				obj.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
				obj.SummaryDisplayArea = SummaryDisplayAreas.GroupByRowsFooter;

				obj = band.Summaries.Add("heatingTCHydro", SummaryType.Custom, new HydroTCSummary(), band.Columns["heatingCpct"], SummaryPosition.UseSummaryPositionColumn, band.Columns["heatingCpct"]);
				obj.DisplayFormat = "{0:" + Units.CapacityFormat + "}";
				obj.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
				obj.SummaryDisplayArea = SummaryDisplayAreas.GroupByRowsFooter;

				obj = band.Summaries.Add("coolingVTHydro", SummaryType.Custom, new HydroTCSummary(), band.Columns["coolingCpctVT"], SummaryPosition.UseSummaryPositionColumn, band.Columns["coolingCpctVT"]);
				obj.DisplayFormat = "{0:" + Units.CapacityFormat + "}";
				obj.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
				obj.SummaryDisplayArea = SummaryDisplayAreas.GroupByRowsFooter;

				// for SIMOP
				obj = band.Summaries.Add("oriCoolingTC", SummaryType.Custom, new OutdoorTCSummary(), band.Columns["oriCoolingCpct"], SummaryPosition.UseSummaryPositionColumn, band.Columns["oriCoolingCpct"]);
				obj.DisplayFormat = "{0:" + Units.CapacityFormat + "}";
				obj.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
				obj.SummaryDisplayArea = SummaryDisplayAreas.GroupByRowsFooter;

				obj = band.Summaries.Add("oriHeatingTC", SummaryType.Custom, new OutdoorTCSummary(), band.Columns["oriHeatingCpct"], SummaryPosition.UseSummaryPositionColumn, band.Columns["oriHeatingCpct"]);
				obj.DisplayFormat = "{0:" + Units.CapacityFormat + "}";
				obj.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
				obj.SummaryDisplayArea = SummaryDisplayAreas.GroupByRowsFooter;

				obj = band.Summaries.Add("oriCoolingTCHydro", SummaryType.Custom, new HydroTCSummary(), band.Columns["oriCoolingCpct"], SummaryPosition.UseSummaryPositionColumn, band.Columns["oriCoolingCpct"]);
				obj.DisplayFormat = "{0:" + Units.CapacityFormat + "}";
				obj.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
				obj.SummaryDisplayArea = SummaryDisplayAreas.GroupByRowsFooter;

				obj = band.Summaries.Add("oriHeatingTCHydro", SummaryType.Custom, new HydroTCSummary(), band.Columns["oriHeatingCpct"], SummaryPosition.UseSummaryPositionColumn, band.Columns["oriHeatingCpct"]);
				obj.DisplayFormat = "{0:" + Units.CapacityFormat + "}";
				obj.Appearance.TextHAlign = Infragistics.Win.HAlign.Center;
				obj.SummaryDisplayArea = SummaryDisplayAreas.GroupByRowsFooter;

				// Outdoor TC footer captions
				obj = band.Summaries.Add(SummaryType.Formula, band.Columns["name"], SummaryPosition.UseSummaryPositionColumn);
				obj.DisplayFormat = "Indoor TC";
				obj.Appearance.BackColor = Color.LightGray;
				obj.Appearance.BorderColor = Color.LightGray;
				obj.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
				obj.SummaryDisplayArea = SummaryDisplayAreas.GroupByRowsFooter;

				obj = band.Summaries.Add(SummaryType.Formula, band.Columns["name"], SummaryPosition.UseSummaryPositionColumn);
				obj.DisplayFormat = "Hydro TC";
				obj.Appearance.BackColor = Color.LightGray;
				obj.Appearance.BorderColor = Color.LightGray;
				obj.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
				obj.SummaryDisplayArea = SummaryDisplayAreas.GroupByRowsFooter;

				band.Override.SummaryFooterAppearance.BackColor = Color.LightGray;

				band.SummaryFooterCaption = "TC totals";

				// Both capacity headers read "TC" followed by the current capacity unit.
				band.Columns["coolingCpct"].Header.Caption = string.Format("TC ({0})", Units.CapacityUnitString);
				band.Columns["heatingCpct"].Header.Caption = string.Format("TC ({0})", Units.CapacityUnitString);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace);
			}
        }

        /// <summary>
        /// Loads the HVAC types (group '13') that exist for the selected class2 code in this
        /// nation, excluding sale state '01'. Each type shows its localized name, or baseNM when
        /// that name is empty.
        /// </summary>
        private void cmbClass2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateHighAmbientOption();

                string _soft = string.Empty;

                // For DOAS indoors only HVAC type '02' is offered.
                if (IsDOASSelection)
                    _soft = " And a.baseCD = '02' ";

                // {3} is inserted just before Order by, and its surrounding spaces keep the SQL
                // valid. For example, a DOAS selection yields "... <> '01') And a.baseCD = '02'
                // Order by a.seq".
                string _sql = string.Format(@"Select a.baseCD, 

                                            Case (Length(b.name))
                                            When 0 Then a.baseNM
                                            Else b.name
                                            End As baseNM

                                            From BaseCode a Inner Join BaseCodeNaming b 
                                            On a.groupCD = b.groupCD And a.baseCD = b.baseCD
                                            Where b.langBCD = '{0}' And a.groupCD = '13' And a.baseCD 
                                            In (Select Distinct hvacTypeBCD 
                                            From OutdoorDVM a 
                                            Inner Join (Select equipID From DepartNation 
                                            Where equipTypeBCD = '02' And nationID = {1}) b 
                                            On a.outdoorID = b.equipID 
                                            Where outdoorClass2BCD = '{2}' And saleStateBCD <> '01'){3}Order by a.seq;", 
                                            LocalStrings.LanguageCode, Globals.MyNationID, cmbClass2.SelectedValue, _soft);

                System.Data.DataSet _ds = Globals.DBHandler.GetDataSet(_sql);
                // No HVAC types means no usable outdoor models: the HTML view is cleared, the
                // indoors are marked with MarkUsableIndoors(true), and any rows in the outdoor
                // grid are removed.
                if (_ds == null || _ds.Tables[0].Rows.Count <= 0)
                {
                    DisplayHtml("", true);
                    MarkUsableIndoors(true);

                    System.Data.DataSet _grdDs = (System.Data.DataSet)(ugrdOutdoors.DataSource);
                    if (_grdDs != null) _grdDs.Tables[0].Rows.Clear();
                }
              
                cmbHvac.DataSource = _ds.Tables[0];

                // An empty list raises no selection change, so the HVAC handler is called directly
                // to clear cmbClass3.
                if (_ds.Tables[0].Rows.Count < 1)
                    cmbHvac_SelectedIndexChanged(sender, e);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Loads the class3 codes (group '16') for the selected class2 code and HVAC type, using
        /// the same name fallback. It then rebinds cmbClass3 and refreshes the combinations and
        /// ActivateOprCpct5.
        /// </summary>
        private void cmbHvac_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UpdateHighAmbientOption();

                string _sql = string.Format(@"Select a.baseCD, 

                                            Case (Length(b.name))
                                            When 0 Then a.baseNM
                                            Else b.name
                                            End As baseNM

                                            From BaseCode a Inner Join BaseCodeNaming b
                                            On a.groupCD = b.groupCD And a.baseCD = b.baseCD
                                            Where b.langBCD = '{0}' And a.groupCD = '16' And a.baseCD In
                                            (Select DISTINCT outdoorClass3BCD
                                            From OutdoorDVM a 
                                            Inner Join (Select equipID From DepartNation
                                            Where equipTypeBCD = '02' And nationID = {1}) b
                                            On a.outdoorID = b.equipID
                                            Where outdoorClass2BCD = '{2}' And hvacTypeBCD = '{3}' And saleStateBCD <> '01') 
                                            Order by a.seq;",
                                            LocalStrings.LanguageCode, Globals.MyNationID, cmbClass2.SelectedValue, cmbHvac.SelectedValue);

                System.Data.DataSet _ds = Globals.DBHandler.GetDataSet(_sql);
                // An empty result clears the display and outdoor grid and calls
                // MarkUsableIndoors(true); a non-empty one calls MarkUsableIndoors(false).
                if (_ds == null || _ds.Tables[0].Rows.Count <= 0)
                {
                    DisplayHtml("", true);
                    MarkUsableIndoors(true);
                    System.Data.DataSet _grdDs = (System.Data.DataSet)(ugrdOutdoors.DataSource);
                    if (_grdDs != null) _grdDs.Tables[0].Rows.Clear();
                }
				else
				{
					MarkUsableIndoors(false);
				}

                cmbClass3.DataSource = _ds.Tables[0];
                EnableCombinations();
				ActivateOprCpct5 ();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        #region WinForm Controls

        /// <summary>
        /// Only edits to the isOk column matter: a true value draws the row in black and a false
        /// value draws it in red.
        /// </summary>
        private void ugrdIndoors_AfterCellUpdate(object sender, CellEventArgs e)
        {
            if (e.Cell.Column.Key == "isOk")
            {
                if (Convert.ToBoolean(e.Cell.Value))
                {
                    e.Cell.Row.Appearance.ForeColor = System.Drawing.Color.Black;
                }
                else
                {
                    e.Cell.Row.Appearance.ForeColor = System.Drawing.Color.Red;
                }
            }
        }
        #endregion

        /// <summary>
        /// Any class3 change refreshes the high-ambient option first, then reloads the combination
        /// limit for the new selection.
        /// </summary>
        private void cmbClass3_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateHighAmbientOption();
            LoadCombinationLimit();
        }
    }
}
