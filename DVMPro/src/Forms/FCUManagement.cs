/*
 * Loading reads the stored XML into a table shaped by FCUImport.AddColumns, converts it in place
 * to the units in use and binds it to the grid. Add, Delete and Import then edit that bound table
 * directly. OK converts a copy back to inner units and writes that copy, so the file changes only
 * on OK and Cancel leaves it as it was. Imported rows are appended by position, so the import's
 * columns must come in the same order as this table's.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

using DVMPro.Data;
using DVMPro.Resources;

namespace DVMPro.Forms
{
    /// <summary>
    /// The user's FCU and AHU list, the catalogue the chiller panel adds FCUs from. It is kept in
    /// &lt;DataLocation&gt;\Info\UserFCUList.xml in inner units and shown in the units in use. Rows are
    /// typed in, deleted, or imported from an FCU workbook (FCUImport); OK stores the list.
    /// </summary>
    public partial class FCUManagement : Form
    {
        /// <summary>
        /// The grid's data source: in the units in use from Load until the dialog closes.
        /// </summary>
        private DataSet _dsFCU;

        public FCUManagement()
        {
            InitializeComponent();
        }

        private static string UserFCUListPath
        {
            // The file sits in the Info folder under the data location path.
            get { return string.Format(@"{0}\Info\UserFCUList.xml", USAExtension.GetDataLocationPath()); }
        }

        /// <summary>
        /// An empty FCU table: the columns of an FCU workbook (see FCUImport).
        /// </summary>
        private static DataSet CreateFCUListSet()
        {
            DataSet ds = new DataSet("FCUList");
            DataTable dt = ds.Tables.Add("fcu");
            FCUImport.AddColumns(dt);
            return ds;
        }

        /// <summary>
        /// The stored FCU list in inner units; empty when none is stored yet.
        /// </summary>
        public static DataSet LoadUserFCUList()
        {
            DataSet ds = CreateFCUListSet();
            // With no file the table stays empty. IgnoreSchema means the column types come from
            // CreateFCUListSet rather than from the file.
            if (File.Exists(UserFCUListPath))
                ds.ReadXml(UserFCUListPath, XmlReadMode.IgnoreSchema);
            return ds;
        }

        private static void SaveUserFCUList(DataSet ds)
        {
            string dir = Path.GetDirectoryName(UserFCUListPath);
            // Creates the Info folder on the first save, because WriteXml cannot create missing
            // folders.
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            ds.WriteXml(UserFCUListPath, XmlWriteMode.IgnoreSchema);
        }

        /// <summary>
        /// Converts the unit-bearing columns of the FCU table, in place, to inner units (bToInner) or
        /// from them to the units in use: capacities, airflow, water flow rate, water volume, face
        /// area, static pressures, dimensions and weight. Empty cells stay empty.
        /// </summary>
        public static void ConvertUnitData(DataSet ds, bool bToInner)
        {
            if (ds == null || ds.Tables.Count == 0)
                return;

            var units = UnitWrapper.UnitsMan;
            // Each entry pairs columns with their to-inner and to-display functions. A new
            // unit-bearing column converts only if it is added here.
            var conversions = new[]
            {
                new { Columns = new[] { "coolingCpct", "coolingSHCpct", "heatingCpct" }, In = (Func<double, double>)units.ToInnerCapacity, Out = (Func<double, double>)units.ToDisplayCapacity },
                new { Columns = new[] { "airflowRate" }, In = (Func<double, double>)units.ToInnerAirVolume, Out = (Func<double, double>)units.ToDisplayAirVolume },
                new { Columns = new[] { "waterFlowRate" }, In = (Func<double, double>)units.ToInnerFlowRate, Out = (Func<double, double>)units.ToDisplayFlowRate },
                new { Columns = new[] { "waterVolume" }, In = (Func<double, double>)units.ToInnerWaterVolume, Out = (Func<double, double>)units.ToDisplayWaterVolume },
                new { Columns = new[] { "faceArea" }, In = (Func<double, double>)units.ToInnerSquare, Out = (Func<double, double>)units.ToDisplaySquare },
                new { Columns = new[] { "esp", "pressDrop" }, In = (Func<double, double>)units.ToInnerStPress, Out = (Func<double, double>)units.ToDisplayStPress },
                new { Columns = new[] { "width", "height", "depth" }, In = (Func<double, double>)units.ToInnerLength, Out = (Func<double, double>)units.ToDisplayLength },
                new { Columns = new[] { "weight" }, In = (Func<double, double>)units.ToInnerWeight, Out = (Func<double, double>)units.ToDisplayWeight },
            };

            DataTable dt = ds.Tables[0];
            foreach (var c in conversions)
            {
                // Names that are not columns of the table are skipped.
                foreach (string column in c.Columns.Where(dt.Columns.Contains))
                {
                    // Integer columns are rounded after conversion, so a value converted to 12.6
                    // is stored as 13. Math.Round rounds halves to even, so 12.5 becomes 12.
                    bool whole = dt.Columns[column].DataType == typeof(Int32);
                    foreach (DataRow row in dt.Rows)
                    {
                        // Deleted rows cannot be read, and null cells are left as they are.
                        if (row.RowState == DataRowState.Deleted || row[column] == DBNull.Value)
                            continue;
                        double value = (bToInner ? c.In : c.Out)(Convert.ToDouble(row[column]));
                        row[column] = whole ? (object)(int)Math.Round(value) : value;
                    }
                }
            }
        }

        private void FCUManagement_Load(object sender, EventArgs e)
        {
            LocalStrings.LocalizeControlText(this);

            _dsFCU = LoadUserFCUList();
            // Converts before binding so the grid shows the units in use from its first paint.
            ConvertUnitData(_dsFCU, false);
            ugFCU.DataSource = _dsFCU.Tables[0];
        }

        private void ugFCU_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            UltraGridBand band = e.Layout.Bands[0];
            // Each column gets its caption from a localized string id.
            SetHeader(band, "name", 30035);
            SetHeader(band, "coolingCpct", 30419);
            SetHeader(band, "coolingSHCpct", 30420);
            SetHeader(band, "heatingCpct", 30034);
            SetHeader(band, "type", 30040);
            SetHeader(band, "airflowRate", 30039);
            SetHeader(band, "esp", 17053);
            SetHeader(band, "waterFlowRate", 30464);
            SetHeader(band, "waterVolume", 30588);
            SetHeader(band, "rows", 30717);
            SetHeader(band, "faceArea", 30302);
            SetHeader(band, "pressDrop", 30543);
            SetHeader(band, "coilDia", 30463);
            SetHeader(band, "drain", 30095);
            SetHeader(band, "width", 30718);
            SetHeader(band, "height", 30719);
            SetHeader(band, "depth", 30720);
            SetHeader(band, "weight", 30084);
            SetHeader(band, "powerSupply", 17061);
            SetHeader(band, "powerInput", 30076);
            SetHeader(band, "remark", 30716);
        }

        private static void SetHeader(UltraGridBand band, string key, int stringKey)
        {
            // A key with no matching column leaves the band unchanged.
            UltraGridColumn column = band.Columns.FirstOrDefault(c => c.Key == key);
            if (column != null)
                column.Header.Caption = LocalStrings.GetLocalString(stringKey);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            DataRow row = _dsFCU.Tables[0].NewRow();
            // Starts at the row count plus one and counts up past any name a live row already
            // holds. With FCU-1 and FCU-3 present it tries FCU-3, finds it taken, and names the
            // new row FCU-4. Rows.Count still includes rows deleted since the last AcceptChanges.
            int n = _dsFCU.Tables[0].Rows.Count + 1;
            while (_dsFCU.Tables[0].AsEnumerable().Any(r => r.RowState != DataRowState.Deleted && r["name"].ToString() == string.Format("FCU-{0}", n)))
                n++;
            row["name"] = string.Format("FCU-{0}", n);
            row["type"] = "01";
            _dsFCU.Tables[0].Rows.Add(row);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Falls back to the active row when none is selected. With neither, it returns without
            // asking.
            var rows = ugFCU.Selected.Rows.Cast<UltraGridRow>().ToList();
            if (rows.Count == 0 && ugFCU.ActiveRow != null)
                rows.Add(ugFCU.ActiveRow);
            if (rows.Count == 0)
                return;
            if (MessageBox.Show(LocalStrings.GetLocalString(30068), "", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            // The grid's own delete prompt is suppressed because the user has just confirmed.
            foreach (UltraGridRow row in rows)
                row.Delete(false);
        }

        /// <summary>
        /// Appends the FCUs of a workbook; the import gives them in the units in use.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Excel files (*.xlsx;*.xls)|*.xlsx;*.xls";
                if (dlg.ShowDialog() != DialogResult.OK)
                    return;

                // A null result means the workbook could not be read; the message is shown and
                // nothing is appended.
                DataSet imported = new FCUImport(dlg.FileName).Import();
                if (imported == null)
                {
                    MessageBox.Show(LocalStrings.GetLocalString(30709));
                    return;
                }
                // ItemArray copies values by position. They are already in the units in use, so
                // they are not converted here; OK converts them along with the other rows.
                foreach (DataRow r in imported.Tables[0].Rows)
                    _dsFCU.Tables[0].Rows.Add(r.ItemArray);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits any cell still being edited into the table, which would otherwise be left
            // out of the saved list.
            ugFCU.PerformAction(UltraGridAction.ExitEditMode);
            // Drops deleted rows for good, so the copy and the file hold only live rows.
            _dsFCU.AcceptChanges();
            // Converts a copy so the bound table keeps the units in use while the dialog closes.
            DataSet inner = _dsFCU.Copy();
            ConvertUnitData(inner, true);
            SaveUserFCUList(inner);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written, so the stored list keeps its last saved state.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
