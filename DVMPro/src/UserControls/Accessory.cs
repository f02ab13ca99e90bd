/*
 * Shows and edits the accessories of the units selected in the indoor, FCU, outdoor or chiller
 * grids. LoadData or LoadDataOutdoor must run first: it collects the selected rows and their
 * project XML elements into _rows and _units and fixes _kind. LoadAccessories then queries the
 * catalogue for accessories common to all selected models and fills udsAcc with one row per
 * accessory. Edits in ugrdAcc add, remove or recount the accessory elements of every unit in
 * _units. After each change, the unit icons are refreshed through the IndoorMgr that hosts this
 * control.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using Infragistics.Win.UltraWinGrid;

using DVMPro.Data;
using DVMPro.Resources;

namespace DVMPro.UserControls
{
    /// <summary>
    /// Accessories of the units selected in the indoor, FCU, outdoor or chiller list: the ones the
    /// catalogue lets every selected model take (IndoorAccessory, FCUAccessory, OutdoorAccessory, with
    /// usable set), ticked where every selected unit carries one. Ticking, unticking and a new count
    /// write the indoorAccessory, fcuAccessory or outdoorAccessory elements of the units.
    /// </summary>
    public partial class Accessory : UserControl
    {
        /// <summary>
        /// Picks the catalogue table, the accessory element name and whether the wired-remote and
        /// Wi-Fi limits apply.
        /// </summary>
        private enum UnitKind { None, Indoor, FCU, Outdoor }

        /// <summary>
        /// Set only by the load methods; None means nothing is loaded.
        /// </summary>
        private UnitKind _kind = UnitKind.None;
        /// <summary>
        /// Grid rows and their XML elements, always added together, so both lists hold the same
        /// units in the same order; _rows serves the icon refresh and _units every XML change.
        /// </summary>
        private readonly List<UltraGridRow> _rows = new List<UltraGridRow>();
        private readonly List<XElement> _units = new List<XElement>();

        public Accessory()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empties the list; no unit is selected.
        /// </summary>
        public void ClearAllAccList()
        {
            _kind = UnitKind.None;
            _rows.Clear();
            _units.Clear();
            // Leaves the accessory grid empty, so a null selection shows no accessories.
            udsAcc.Rows.Clear();
        }

        /// <summary>
        /// Shows the accessories of the indoor units, or of the FCUs, whose cells are selected.
        /// </summary>
        public void LoadData(SelectedCellsCollection cells)
        {
            ClearAllAccList();
            if (cells == null)
                return;

            // Distinct makes a unit with several selected cells count once.
            foreach (UltraGridRow row in cells.Cast<UltraGridCell>().Select(c => c.Row).Distinct())
            {
                XElement unit = null;
                // FCU rows carry their id in fcuId and other rows in id; a row whose id is DBNull
                // (a bare room row) yields no unit and is skipped.
                if (row.Band.Key == "fcu")
                {
                    if (row.GetCellValue("fcuId") != DBNull.Value)
                        unit = XmlHandler.GetElementOfFCU(row.GetCellValue("fcuId").ToString());
                }
                else if (row.GetCellValue("id") != DBNull.Value)
                {
                    unit = XmlHandler.GetElementOfIndoor(row.GetCellValue("id").ToString());
                }
                if (unit == null)
                    continue;

                // The kind comes from the element that was found, not from the band, so a non-fcu
                // band row whose element is named fcu is treated as an FCU.
                UnitKind kind = unit.Name.LocalName == "fcu" ? UnitKind.FCU : UnitKind.Indoor;
                // One list shows one kind of unit; the first selected unit decides which.
                if (_kind != UnitKind.None && kind != _kind)
                    continue;
                _kind = kind;
                _rows.Add(row);
                _units.Add(unit);
            }
            LoadAccessories();
        }

        /// <summary>
        /// Shows the accessories of the outdoor units or chillers whose cells are selected.
        /// </summary>
        public void LoadDataOutdoor(SelectedCellsCollection cells)
        {
            ClearAllAccList();
            if (cells == null)
                return;

            foreach (UltraGridRow row in cells.Cast<UltraGridCell>().Select(c => c.Row).Distinct())
            {
                XElement unit = null;
                // Rows of any other band yield no unit and are skipped.
                if (row.Band.Key == "outdoor")
                    unit = XmlHandler.GetElementOfOutdoor(row.GetCellValue("id").ToString());
                else if (row.Band.Key == "chiller")
                    unit = XmlHandler.GetElementOfChiller(row.GetCellValue("id").ToString());
                if (unit == null)
                    continue;

                _kind = UnitKind.Outdoor;
                _rows.Add(row);
                _units.Add(unit);
            }
            LoadAccessories();
        }

        /// <summary>
        /// Any kind other than Indoor or FCU, None included, maps to outdoorAccessory.
        /// </summary>
        private string AccessoryTag
        {
            get
            {
                switch (_kind)
                {
                    case UnitKind.Indoor: return "indoorAccessory";
                    case UnitKind.FCU: return "fcuAccessory";
                    default: return "outdoorAccessory";
                }
            }
        }

        /// <summary>
        /// The catalogue rows (accClassBCD, accBCD, must, cnt) every selected unit may take.
        /// </summary>
        private List<DataRow> GetCatalogue()
        {
            // Every query here shares the one Command, so parameters left from an earlier query
            // are cleared first.
            Globals.DBHandler.Command.Parameters.Clear();
            if (_kind == UnitKind.FCU)
            {
                // FCU accessories do not depend on the model: every usable catalogue row is
                // offered.
                return Globals.DBHandler.GetDataSet("Select accClassBCD, accBCD, must, cnt From FCUAccessory Where usable=1").Tables[0]
                    .AsEnumerable().ToList();
            }

            // Counted by model rather than by unit, so two units of one model need the accessory
            // listed only once.
            List<string> dbids = _units.Select(u => (string)u.Attribute("dbid")).Distinct().ToList();
            // A unit without a model id makes the offer empty.
            if (dbids.Any(string.IsNullOrEmpty))
                return new List<DataRow>();

            string table = _kind == UnitKind.Indoor ? "IndoorAccessory" : "OutdoorAccessory";
            string idColumn = _kind == UnitKind.Indoor ? "indoorID" : "outdoorID";
            // Outdoor rows have no class column; an empty alias keeps grouping and naming uniform.
            string classColumn = _kind == UnitKind.Indoor ? "accClassBCD" : "'' As accClassBCD";
            List<string> names = new List<string>();
            // One named parameter per model, e.g. two models give "in (@id0,@id1)".
            for (int i = 0; i < dbids.Count; i++)
            {
                names.Add("@id" + i);
                Globals.DBHandler.Command.Parameters.AddWithValue("@id" + i, dbids[i]);
            }
            string sql = string.Format("Select {0} As unitID, {1}, accBCD, must, cnt From {2} Where usable=1 And {0} in ({3})",
                                       idColumn, classColumn, table, string.Join(",", names));
            // Grouped by class and code, a group is kept when its distinct unitIDs equal the model
            // count. With models A and B, an accessory listed for both is kept, while one listed
            // only for A is dropped. The first row of each group supplies must and cnt.
            DataTable dt = Globals.DBHandler.GetDataSet(sql).Tables[0];

            // An accessory is offered when every selected model lists it.
            return dt.AsEnumerable()
                     .GroupBy(r => r["accClassBCD"].ToString() + "|" + r["accBCD"].ToString())
                     .Where(g => g.Select(r => r["unitID"].ToString()).Distinct().Count() == dbids.Count)
                     .Select(g => g.First())
                     .ToList();
        }

        /// <summary>
        /// Falls back to the code itself when no name row exists for the current language. Outdoor
        /// codes and non-"00" classes are read from BaseCodeNaming with different group codes,
        /// while class "00" is read from the Panel table.
        /// </summary>
        private string GetAccessoryName(string accClassBCD, string accBCD)
        {
            Globals.DBHandler.Command.Parameters.Clear();
            Globals.DBHandler.Command.Parameters.AddWithValue("@accBCD", accBCD);
            Globals.DBHandler.Command.Parameters.AddWithValue("@langBCD", LocalStrings.LanguageCode);
            string sql;
            if (_kind == UnitKind.Outdoor)
                sql = "Select name From BaseCodeNaming Where groupCD='25' And baseCD=@accBCD And langBCD=@langBCD";
            else if (accClassBCD == "00")
                sql = "Select panelNM As name From Panel Where panelID=@accBCD";
            else
                sql = "Select name From BaseCodeNaming Where groupCD='0701' And baseCD=@accBCD And langBCD=@langBCD";
            DataTable dt = Globals.DBHandler.GetDataSet(sql).Tables[0];
            return dt.Rows.Count > 0 ? dt.Rows[0]["name"].ToString() : accBCD;
        }

        /// <summary>
        /// The class is compared only for indoor and FCU units, because outdoor elements carry no
        /// accClassBCD.
        /// </summary>
        private IEnumerable<XElement> Matching(XElement unit, string accClassBCD, string accBCD)
        {
            return unit.Elements(XmlHandler.DvmNameSpace + AccessoryTag).Where(a =>
                (string)a.Attribute("accBCD") == accBCD &&
                (_kind == UnitKind.Outdoor || (string)a.Attribute("accClassBCD") == accClassBCD));
        }

        private void LoadAccessories()
        {
            // Rebuilt from scratch on every load and after a refused count change.
            udsAcc.Rows.Clear();
            if (_units.Count == 0)
                return;

            foreach (DataRow r in GetCatalogue())
            {
                string accClassBCD = r["accClassBCD"].ToString();
                string accBCD = r["accBCD"].ToString();
                // Ticked only when every selected unit carries it, so a mix shows unticked.
                bool used = _units.All(u => Matching(u, accClassBCD, accBCD).Any());
                // The count shown is that of the first unit carrying the accessory, else the
                // catalogue default. For example, if U1 has accCnt 2 and U2 has none, the row
                // shows 2, unticked.
                XElement first = _units.SelectMany(u => Matching(u, accClassBCD, accBCD)).FirstOrDefault();
                object cnt = first != null ? (object)(string)first.Attribute("accCnt") : r["cnt"];
                // Accepts "True" in any case or "1", so either form of the database flag marks it
                // required.
                bool must = string.Compare(r["must"].ToString(), bool.TrueString, true) == 0 || r["must"].ToString() == "1";

                // The values must follow the udsAcc column order: use, name, cnt, accClassBCD,
                // accBCD, must.
                udsAcc.Rows.Add(false, new object[] { used, GetAccessoryName(accClassBCD, accBCD), cnt, accClassBCD, accBCD, must });
            }
        }

        private void ugrdAcc_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // An accessory the model must have stays on.
            if (Equals(e.Row.GetCellValue("must"), true))
                e.Row.Cells["use"].Activation = Activation.NoEdit;
        }

        private void ugrdAcc_AfterCellUpdate(object sender, CellEventArgs e)
        {
            UltraGridRow row = e.Cell.Row;
            string accClassBCD = row.GetCellValue("accClassBCD").ToString();
            string accBCD = row.GetCellValue("accBCD").ToString();
            bool used = Equals(row.GetCellValue("use"), true);
            // A blank count is written as "1".
            string cnt = row.GetCellValue("cnt") == DBNull.Value ? "1" : row.GetCellValue("cnt").ToString();

            switch (e.Cell.Column.Key)
            {
                case "use":
                    if (used)
                    {
                        // Checked before any XML changes. Resetting the tick and returning leaves
                        // the units as they were.
                        string refusal = CheckLimits(accClassBCD, accBCD, cnt);
                        if (refusal != null)
                        {
                            row.Cells["use"].Value = false;
                            MessageBox.Show(refusal);
                            return;
                        }
                        // Only units lacking the accessory get a new element, so units that
                        // already carried it keep their own count.
                        foreach (XElement unit in _units.Where(u => !Matching(u, accClassBCD, accBCD).Any()))
                            unit.Add(CreateElement(accClassBCD, accBCD, cnt));
                    }
                    else
                    {
                        // Unticking removes the accessory from every selected unit.
                        foreach (XElement unit in _units)
                            Matching(unit, accClassBCD, accBCD).Remove();
                    }
                    break;
                case "cnt":
                    // On an unticked row the new count stays in the grid only.
                    if (!used)
                        return;
                    string refused = CheckLimits(accClassBCD, accBCD, cnt);
                    if (refused != null)
                    {
                        MessageBox.Show(refused);
                        // Reloading restores the count held in the XML.
                        LoadAccessories();
                        return;
                    }
                    // The matches are listed first, then each gets the same accCnt.
                    foreach (XElement acc in _units.SelectMany(u => Matching(u, accClassBCD, accBCD)).ToList())
                        acc.SetAttributeValue("accCnt", cnt);
                    break;
                default:
                    return;
            }
            // Icons are refreshed only after the XML has changed; other columns return before this
            // point.
            RefreshUnitRows();
        }

        /// <summary>
        /// The limits of wired remote controllers and Wi-Fi kits; null when the indoor accessory may
        /// be added.
        /// </summary>
        private string CheckLimits(string accClassBCD, string accBCD, string cnt)
        {
            // Only indoor accessories are limited; every other kind passes.
            if (_kind != UnitKind.Indoor)
                return null;
            // The ids of all selected units are checked together against the limits.
            List<string> ids = _units.Select(u => u.Attribute("id").Value).ToList();
            if (XmlHandler.CheckWRExceeded(accClassBCD, accBCD, cnt, ids))
                return LocalStrings.GetLocalString(30485);
            // The Wi-Fi kit check runs only for class "34".
            if (accClassBCD == "34" && XmlHandler.CheckWiFiKitExceeded(accClassBCD, null, ids))
                return LocalStrings.GetLocalString(30701);
            return null;
        }

        /// <summary>
        /// Builds the element in the layout its kind uses: FCU accessories have no id, outdoor ones
        /// have no class, and new indoor and outdoor ones take id "-1".
        /// </summary>
        private XElement CreateElement(string accClassBCD, string accBCD, string cnt)
        {
            XElement acc = new XElement(XmlHandler.DvmNameSpace + AccessoryTag);
            if (_kind != UnitKind.FCU)
                acc.Add(new XAttribute("id", "-1"));
            if (_kind != UnitKind.Outdoor)
                acc.Add(new XAttribute("accClassBCD", accClassBCD));
            acc.Add(new XAttribute("accBCD", accBCD), new XAttribute("accCnt", cnt));
            return acc;
        }

        /// <summary>
        /// The unit lists show by an icon whether a unit carries accessories.
        /// </summary>
        private void RefreshUnitRows()
        {
            // Walks up the parent chain to the hosting IndoorMgr; hosted anywhere else, no icon is
            // refreshed.
            Control parent = Parent;
            while (parent != null && !(parent is IndoorMgr))
                parent = parent.Parent;
            IndoorMgr mgr = parent as IndoorMgr;
            if (mgr == null)
                return;

            // Only indoor and outdoor band rows are refreshed here.
            foreach (UltraGridRow row in _rows)
            {
                if (row.Band.Key == "indoor")
                    mgr.CheckAccChoice(row);
                else if (row.Band.Key == "outdoor")
                    mgr.CheckAccChoiceOutdoor(row);
            }
        }
    }
}
