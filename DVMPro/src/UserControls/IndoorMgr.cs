/*
 * A WinForms control that loads the floors, rooms and units of a building from its XML into the
 * space data source, and finds bound grid rows by their id. LoadSpaces fills udsSpace as a floor →
 * room hierarchy, and ugrdSpace displays it. The Get…From…Grid helpers search ugrdSpace,
 * ugrdOutdoor or ugrdIndoors for a row by id and return null when nothing matches. LoadData styles
 * the grids and binds the outdoor class combo, and Localize sets the text of panes, menus and
 * tooltips. Selection-mode and drag-drop fields carry state between the control's event handlers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DVMPro.Data;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using DVMPro.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;
using DVMPro.UI;
using DVMPro.Resources;

namespace DVMPro.UserControls
{
    public partial class IndoorMgr : UserControl
    {
        private bool bSomethingChanged = false;
        private String _strSelectionMsg = "";
        private bool _bIndoorSelectionMode = false;
        private bool _bERVRemoveMode = false;
        /// <summary>
        /// Reads and writes _bIndoorSelectionMode directly, with no side effects or validation.
        /// </summary>
        public bool IsIndoorSelectMode
        {
            get { return _bIndoorSelectionMode; }
            set { _bIndoorSelectionMode = value; }
        }

        #region Drag Drop related
        private UltraGridCell _addRowCell;
        private OutdoorDragDropInfo _dropInfo;
        NewOutdoor _frmNewOutdoorSelection = null;
        private bool _isSpaceInEditMode = false;
        private List<UltraGridCell> _indoorSelectionCells = new List<UltraGridCell>();
        #endregion Drag Drop related

        private DVMPro.Data.SpaceCopyManager _sCopyMgr = new Data.SpaceCopyManager();
        private UltraGridCell[] _mergedCells = null;
        private UltraGridRow _initializedRow;
        private UltraGridRow _initFCURow;


        public IndoorMgr()
        {
            InitializeComponent();
        }

        private void IndoorMgr_Load(object sender, EventArgs e)
        {
            // With owner drawing on, the tooltip raises its Draw event instead of rendering
            // itself.
            indoorSelTip.OwnerDraw = true;
            ClearDragDropInfo();
        }

        /// <summary>
        /// Checks each floor's own fOutdoor band before that floor's rooms (rOutdoor), so a
        /// floor-level match wins over any room-level match. LoadSpaces also puts chillers in these
        /// bands, so chillers are found here too. For example, if the id sits under the second room
        /// of the first floor, the fOutdoor search misses, the room loop finds it and breaks, and
        /// the check at the end of the floor body stops the outer loop. SingleOrDefault throws if
        /// one band holds two rows with the same id.
        /// </summary>
        private UltraGridRow GetOutdoorFromSpaceGrid(string id)
        {
            UltraGridRow outdoorRow = null;
          
            foreach (UltraGridRow floorRow in ugrdSpace.Rows)
            {
                RowsCollection floorOutdoorRows = floorRow.ChildBands["fOutdoor"].Rows;
                outdoorRow = floorOutdoorRows.Where<UltraGridRow>(i => i.GetCellValue("id").ToString() == id).SingleOrDefault();
                if (outdoorRow != null) break;

                foreach (UltraGridRow roomRow in floorRow.ChildBands["room"].Rows)
                {
                    RowsCollection roomOutdoorRows = roomRow.ChildBands["rOutdoor"].Rows;
                    outdoorRow = roomOutdoorRows.Where<UltraGridRow>(i => i.GetCellValue("id").ToString() == id).SingleOrDefault();
                    // This break only leaves the room loop, so the same check is repeated just
                    // after it to leave the floor loop.
                    if (outdoorRow != null) break;
                }
                if (outdoorRow != null) break;
            }
            
            return outdoorRow; 
        }

        /// <summary>
        /// Uses the same floor-then-room search order as GetOutdoorFromSpaceGrid, but over fIndoor
        /// and rIndoor, where LoadSpaces also places FCU rows.
        /// </summary>
        private UltraGridRow GetIndoorFromSpaceGrid(string id)
        {
            UltraGridRow indoorRow = null;

            foreach (UltraGridRow floorRow in ugrdSpace.Rows)
            {
                RowsCollection floorIndoorRows = floorRow.ChildBands["fIndoor"].Rows;
                indoorRow = floorIndoorRows.Where<UltraGridRow>(i => i.GetCellValue("id").ToString() == id).SingleOrDefault();
                if (indoorRow != null) break;

                foreach (UltraGridRow roomRow in floorRow.ChildBands["room"].Rows)
                {
                    RowsCollection roomIndoorRows = roomRow.ChildBands["rIndoor"].Rows;
                    indoorRow = roomIndoorRows.Where<UltraGridRow>(i => i.GetCellValue("id").ToString() == id).SingleOrDefault();
                    if (indoorRow != null) break;
                }
                if (indoorRow != null) break;
            }

            return indoorRow;
        }

        /// <summary>
        /// Searches only the indoor child band directly under each top-level outdoor row and
        /// returns the first band that contains the id, or null.
        /// </summary>
        private UltraGridRow GetIndoorFromOutdoorGrid(string id)
        {
            UltraGridRow indoorRow = null;

            foreach (UltraGridRow outdoorRow in this.ugrdOutdoor.Rows)
            {
                RowsCollection indoorRows = outdoorRow.ChildBands["indoor"].Rows;
                indoorRow = indoorRows.Where<UltraGridRow>(i => i.GetCellValue("id").ToString() == id).SingleOrDefault();
                if (indoorRow != null) break;
            }

            return indoorRow;
        }

        /// <summary>
        /// Searches only rooms. It reads Cells["id"].Value directly rather than through
        /// GetCellValue as the other lookups do.
        /// </summary>
        private UltraGridRow GetRoomFromSpaceGrid(string roomID)
        {
            UltraGridRow targetRoomRow = null;

            foreach (UltraGridRow floorRow in ugrdSpace.Rows)
            {
                RowsCollection roomRows = floorRow.ChildBands["room"].Rows;
                targetRoomRow = roomRows.Where<UltraGridRow>(i => i.Cells["id"].Value.ToString() == roomID).SingleOrDefault();
                if (targetRoomRow != null) break;
            }

            return targetRoomRow;

        }

        /// <summary>
        /// Looks only at the top-level rows of ugrdIndoors; child bands are not searched.
        /// </summary>
        private UltraGridRow GetRowFromIndoorGrid(string id)
        {
            return ugrdIndoors.Rows.Where<UltraGridRow>(i => i.GetCellValue("id").ToString() == id).SingleOrDefault();
        }

        public void Localize()
        {
            // LOCALIZING CLASSES: WINDOWS, COLLECTIONS
            foreach (Infragistics.Win.UltraWinDock.DockablePaneBase pane in this.ultraDockManager1.ControlPanes)
            {
                // Each pane's Tag must hold an int string key, or this cast throws.
                pane.Text = LocalStrings.GetLocalString((int)pane.Tag);
            }

            LocalizeContextMenu();
            LocalStrings.LocalizeControlText(this);

            // LOCALIZING TOOLTIP
            this.cmbOdrClass1_SelectedValueChanged(null, null);    //cmbOdrClass1 localize    
            ttPrefix.SetToolTip(chkUseIDUPrefix, LocalStrings.GetLocalString(30638));
        }

        /// <summary>
        /// Load Model, Accessory and Setting data
        /// </summary>
        public void LoadData()
        {
            DVMPro.UI.Appearance.SetUltraGridAppearance(this.ugModel);
            DVMPro.UI.Appearance.SetUltraGridAppearance(this.ugrdERV);
            DVMPro.UI.Appearance.SetUltraGridAppearance(this.ugrdIndoors);
            DVMPro.UI.Appearance.SetUltraGridAppearance(this.ugrdOutdoor);
            DVMPro.UI.Appearance.SetUltraGridAppearance(this.accessory1.ugrdAcc);
            
            DVMPro.UI.Appearance.SetUltraGridAppearance(this.ugFCUList);
            DVMPro.UI.Appearance.SetUltraGridAppearance(this.ugChiller);

            // The returned table must have baseNM and baseCD columns: baseNM is displayed and
            // baseCD becomes the SelectedValue.
            DataTable dt = Globals.GetBaseCodes("15");
            this.cmbOdrClass1.DataSource = dt;
            this.cmbOdrClass1.DisplayMember = "baseNM";
            this.cmbOdrClass1.ValueMember = "baseCD";
        }

        public void ClearBuildingTabs()
        {
            // The "new" tab is taken before Clear so that the same tab object can be re-added,
            // leaving it as the only tab.
            UltraTab newTab = utabBuilding.Tabs["new"];
            utabBuilding.Tabs.Clear();
            utabBuilding.Tabs.Add(newTab);
        }   

        /// <summary>
        /// Every floor must carry code, id, name, height and ceilOffset attributes, and every room
        /// id, name, area, cutc, ctc, cshc, hutc and htc; a missing attribute makes .Value throw.
        /// Floors are sorted by code parsed as an int, descending, so a code that is not an integer
        /// throws.
        /// </summary>
        public void LoadSpaces(string buildingId)
        {
            XElement bldngEle = XmlHandler.GetElementOfBuilding(buildingId);
            var floorEles = from f in bldngEle.Elements(XmlHandler.DvmNameSpace + "floor")
                            orderby int.Parse(f.Attribute("code").Value) descending
                            select f;

            // Existing rows are cleared first so that reloading replaces the hierarchy instead of
            // appending a second copy.
            udsSpace.Rows.Clear();

            foreach (XElement floorEle in floorEles)
            {
                string floorCode = floorEle.Attribute("code").Value;
                // Code "10000" is shown as "Roof"; being the largest, it sorts first. An empty
                // height or ceilOffset becomes DBNull, and otherwise it is parsed and converted to
                // display length units, while the room values below are stored as raw strings.
                UltraDataRow floorRow = udsSpace.Rows.Add(new object[] { floorEle.Attribute("id").Value,
                    floorCode == "10000" ? "Roof" : floorCode, floorEle.Attribute("name").Value,
                    string.IsNullOrEmpty(floorEle.Attribute("height").Value) ? DBNull.Value : (object)UnitWrapper.UnitsMan.ToDisplayLength(Globals.StringToDouble(floorEle.Attribute("height").Value)),
                    string.IsNullOrEmpty(floorEle.Attribute("ceilOffset").Value) ? DBNull.Value : (object)UnitWrapper.UnitsMan.ToDisplayLength(Globals.StringToDouble(floorEle.Attribute("ceilOffset").Value)) });
                
                    var roomEles = from spaceEle in floorEle.Elements(XmlHandler.DvmNameSpace + "room") select spaceEle;
                    foreach (XElement roomEle in roomEles)
                    {
                        UltraDataRow roomRow = floorRow.GetChildRows("room").Add(new object[] { roomEle.Attribute("id").Value,
                            roomEle.Attribute("name").Value, roomEle.Attribute("area").Value,
                            roomEle.Attribute("cutc").Value,  roomEle.Attribute("ctc").Value,
                            roomEle.Attribute("cshc").Value,  roomEle.Attribute("hutc").Value, roomEle.Attribute("htc").Value });
                        var roomOutdoorEles = from rOE in roomEle.Elements(XmlHandler.DvmNameSpace + "outdoor") select rOE;
                        foreach (XElement roomOutdoorEle in roomOutdoorEles)
                        {
                            UltraDataRow roomOutdoorRow = roomRow.GetChildRows("rOutdoor").Add(new object[] { roomOutdoorEle.Attribute("id").Value,
                                roomOutdoorEle.Attribute("dbid").Value, roomOutdoorEle.Attribute("name").Value });
                        }

                        var roomChillerEles = from rCE in roomEle.Elements(XmlHandler.DvmNameSpace + "chiller") select rCE;
                        foreach (XElement roomChillerEle in roomChillerEles)
                        {
                            // Chillers go into the same rOutdoor band as outdoor units, using the
                            // same id/dbid/name shape, so a room lists its outdoor units first and
                            // then its chillers.
                            UltraDataRow roomChillerRow = roomRow.GetChildRows("rOutdoor").Add(new object[] { roomChillerEle.Attribute("id").Value,
                                roomChillerEle.Attribute("dbid").Value, roomChillerEle.Attribute("name").Value });
                        }


                        var roomIndoorEles = from rIE in roomEle.Elements(XmlHandler.DvmNameSpace + "indoor") select rIE;
                        foreach (XElement roomIndoorEle in roomIndoorEles)
                        {
                            UltraDataRow roomIndoorRow = roomRow.GetChildRows("rIndoor").Add(new object[] { roomIndoorEle.Attribute("id").Value,
                                roomIndoorEle.Attribute("dbid").Value, roomIndoorEle.Attribute("name").Value });
                        }

                    // Despite the indentation, this loop is still inside the room loop, since the
                    // room loop's brace closes after it. Each FCU joins rIndoor with a DBNull
                    // dbid.
                    var fcuEles = from fcuEle in roomEle.Elements(XmlHandler.DvmNameSpace + "fcu") select fcuEle;
                    foreach (XElement fcuEle in fcuEles)
                    {
                        UltraDataRow fcuRow = roomRow.GetChildRows("rIndoor").Add(new object[] { fcuEle.Attribute("id").Value,
                            DBNull.Value, fcuEle.Attribute("name").Value });
                    }
                }

                    // Floor-level units are added after all of the floor's rooms, with outdoor
                    // units and chillers in fOutdoor and indoor units and FCUs in fIndoor.
                    var floorOutdoorEles = from oE in floorEle.Elements(XmlHandler.DvmNameSpace + "outdoor") select oE;
                    foreach (XElement floorOutdoorEle in floorOutdoorEles)
                    {
                        UltraDataRow floorOutdoorRow = floorRow.GetChildRows("fOutdoor").Add(new object[] { floorOutdoorEle.Attribute("id").Value, floorOutdoorEle.Attribute("dbid").Value, floorOutdoorEle.Attribute("name").Value });
                    }

                    var floorChillerEles = from cE in floorEle.Elements(XmlHandler.DvmNameSpace + "chiller") select cE;
                    foreach (XElement floorChillerEle in floorChillerEles)
                    {
                        UltraDataRow floorChillerRow = floorRow.GetChildRows("fOutdoor").Add(new object[] { floorChillerEle.Attribute("id").Value, floorChillerEle.Attribute("dbid").Value, floorChillerEle.Attribute("name").Value });
                    }

                    var floorIndoorEles = from iE in floorEle.Elements(XmlHandler.DvmNameSpace + "indoor") select iE;
                    foreach (XElement floorIndoorEle in floorIndoorEles)
                    {
                        UltraDataRow floorIndoorRow = floorRow.GetChildRows("fIndoor").Add(new object[] { floorIndoorEle.Attribute("id").Value, floorIndoorEle.Attribute("dbid").Value, floorIndoorEle.Attribute("name").Value });
                    }

                    var floorFCUEles = from iE in floorEle.Elements(XmlHandler.DvmNameSpace + "fcu") select iE;
                    foreach (XElement floorFCUEle in floorFCUEles)
                    {
                        UltraDataRow floorFCURow = floorRow.GetChildRows("fIndoor").Add(new object[] { floorFCUEle.Attribute("id").Value, DBNull.Value, floorFCUEle.Attribute("name").Value });
                    }
            }

            // Columns are auto-sized to the rows of every band only outside space edit mode; in
            // edit mode the current widths are kept.
            if (!_isSpaceInEditMode)
            {
                ugrdSpace.DisplayLayout.PerformAutoResizeColumns(true, PerformAutoSizeType.AllRowsInBand);
            }

        }

        /// <summary>
        /// Backed directly by the checkbox, so setting the property changes the visible check
        /// state.
        /// </summary>
        public bool UseIndoorPrefix { get { return chkUseIDUPrefix.Checked; } set { chkUseIDUPrefix.Checked = value; } }
    }
}
