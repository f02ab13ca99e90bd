/*
 * Fills a Word report from the loaded project and the model catalogue while a small borderless
 * progress form is shown. StartReport opens the document through Word automation and walks its
 * fields. Each merge field is selected and replaced with something different depending on its
 * name: table fields get tables built from header-plus-data rows, the diagrams field gets
 * pictures, and any other field gets text from GetFieldText. GetOutdoorRows and GetIndoorRows
 * build their rows by joining the space layout, the unit layout and the model names read from the
 * database. Everything is read from XmlHandler, Globals.DBHandler and UnitWrapper, so a project
 * must be loaded before StartReport runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using DVMPro.Data;
using DVMPro.Resources;

namespace DVMPro.Report
{
    /// <summary>
    /// Writes the project report into the Word document copied from Resources\report.docx: its merge
    /// fields take the project name, country, date and design conditions, the tables of outdoor units
    /// (and chillers) and of indoor units (and FCUs), and the diagram pictures the diagrams saved to
    /// the image folder. The form shows while the report is written.
    /// </summary>
    public partial class frmReport : Form
    {
        public frmReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// All element lookups go through this namespace; a bare element name would match nothing
        /// and return null.
        /// </summary>
        private static XNamespace Ns { get { return XmlHandler.DvmNameSpace; } }

        /// <summary>
        /// Fills the report at reportPath (a copy of the template) and saves it there. Pictures are
        /// the .jpg files of imageDir (as DVMService.SaveLayout writes the diagrams), in name order.
        /// </summary>
        public void StartReport(string reportPath, string imageDir)
        {
            // Texts are localized before Show so the first paint is already translated. Refresh
            // forces that paint because the loop below keeps the UI thread busy until the report
            // is done.
            LocalStrings.LocalizeControlText(this);
            Show();
            Refresh();
            try
            {
                // Word runs hidden with alerts off, so no dialog can stop the run. Documents.Add
                // opens a new document based on reportPath, which SaveAs later overwrites.
                NetOffice.WordApi.Application wordApp = new NetOffice.WordApi.Application();
                wordApp.DisplayAlerts = NetOffice.WordApi.Enums.WdAlertLevel.wdAlertsNone;
                wordApp.Visible = false;
                NetOffice.WordApi.Document document = wordApp.Documents.Add(reportPath);

                // The fields are copied to a list first, because replacing a selected field
                // removes it from document.Fields while the loop runs.
                foreach (NetOffice.WordApi.Field field in document.Fields.ToList())
                {
                    string fieldName = GetMergeFieldName(field.Code.Text);
                    if (fieldName == null)
                        continue;

                    // Typing over the selection replaces the whole field. The table cases type an
                    // empty string first, so the table is inserted where the field was.
                    field.Select();
                    switch (fieldName)
                    {
                        case "OUTDOORTABLE":
                            wordApp.Selection.TypeText("");
                            WriteTable(document, wordApp.Selection.Range, "outdoor", GetOutdoorRows());
                            break;
                        case "INDOORTABLE":
                            wordApp.Selection.TypeText("");
                            WriteTable(document, wordApp.Selection.Range, "indoor", GetIndoorRows());
                            break;
                        case "DIAGRAMS":
                            wordApp.Selection.TypeText("");
                            if (!string.IsNullOrEmpty(imageDir) && Directory.Exists(imageDir))
                            {
                                // Files are sorted by full path with the default string
                                // comparison, so diagram1.jpg comes before diagram2.jpg, but
                                // diagram10.jpg also comes before diagram2.jpg. A paragraph
                                // follows each picture.
                                foreach (string image in Directory.GetFiles(imageDir, "*.jpg").OrderBy(f => f))
                                {
                                    document.InlineShapes.AddPicture(image);
                                    wordApp.Selection.TypeParagraph();
                                }
                            }
                            break;
                        default:
                            wordApp.Selection.TypeText(GetFieldText(fieldName));
                            break;
                    }
                }

                // The save, close and quit happen only when every field was handled. An exception
                // skips them and the message below, and only closing the form is guaranteed.
                document.SaveAs(reportPath);
                wordApp.Documents.Close();
                wordApp.Quit();
                wordApp.Dispose();
            }
            finally
            {
                Close();
            }
            MessageBox.Show(LocalStrings.GetLocalString(30171));
        }

        /// <summary>
        /// "MERGEFIELD  NAME \* MERGEFORMAT" gives "NAME"; any other field code gives null.
        /// </summary>
        private static string GetMergeFieldName(string code)
        {
            // A null code counts as empty. A code with no backslash switch keeps everything after
            // the keyword, so "MERGEFIELD COUNTRY" gives "COUNTRY". The prefix check is
            // case-sensitive.
            code = (code ?? "").Trim();
            if (!code.StartsWith("MERGEFIELD"))
                return null;
            string name = code.Substring("MERGEFIELD".Length);
            int sw = name.IndexOf('\\');
            if (sw >= 0)
                name = name.Substring(0, sw);
            return name.Trim();
        }

        private static string GetFieldText(string fieldName)
        {
            // The information and designCondition elements must exist. Each named child read below
            // must also exist, because reading Value through a missing element throws.
            XElement info = XmlHandler.XDocProj.Root.Element(Ns + "information");
            XElement dc = info.Element(Ns + "designCondition");
            switch (fieldName)
            {
                case "PROJECTNAME":
                    return info.Element(Ns + "projectName").Value;
                case "COUNTRY":
                    return dc.Element(Ns + "region").Element(Ns + "country").Value;
                case "TODAYDATE":
                    return DateTime.Now.ToString("yyyy-MM-dd");
                case "COOLINGCONDITION":
                case "HEATINGCONDITION":
                    // The field name picks the cooling or heating element. The text holds the
                    // outdoor DBT and RHP, then the indoor DBT and WBT, with the unit string {3}
                    // after each temperature. A missing RHP prints as nothing.
                    XElement season = dc.Element(Ns + (fieldName == "COOLINGCONDITION" ? "cooling" : "heating"));
                    XElement outdoor = season.Element(Ns + "outdoor");
                    XElement indoor = season.Element(Ns + "indoor");
                    string unit = UnitWrapper.UnitsMan.GetTemperatureString();
                    return string.Format("{0} {1} {2}{3}, {4} {5}%; {6} {7} {8}{3}, {9} {10}{3}",
                        LocalStrings.GetLocalString(30014),
                        LocalStrings.GetLocalString(30056), Temp(outdoor, "DBT"), unit,
                        LocalStrings.GetLocalString(30058), (string)outdoor.Element(Ns + "RHP"),
                        LocalStrings.GetLocalString(30013),
                        LocalStrings.GetLocalString(30056), Temp(indoor, "DBT"),
                        LocalStrings.GetLocalString(30057), Temp(indoor, "WBT"));
                default:
                    return "";
            }
        }

        /// <summary>
        /// Gives an empty string when the side or its element is missing, or when the value is not
        /// a number in the current culture. Otherwise it converts to the display unit with one
        /// decimal, so 27 with no conversion gives "27.0".
        /// </summary>
        private static string Temp(XElement side, string name)
        {
            double v;
            XElement e = side == null ? null : side.Element(Ns + name);
            return e != null && double.TryParse(e.Value, out v) ? UnitWrapper.UnitsMan.ToDisplayTemperature(v).ToString("0.0") : "";
        }

        /// <summary>
        /// Model names by id of the catalogue tables of outdoor and indoor units.
        /// </summary>
        private static Dictionary<string, string> GetModelNames(string sql)
        {
            // The command is shared, so parameters left from earlier queries are cleared first.
            // Column 0 is the id and column 1 the name. When an id appears in both unioned tables,
            // the first row returned keeps it.
            Globals.DBHandler.Command.Parameters.Clear();
            return Globals.DBHandler.GetDataSet(sql).Tables[0].AsEnumerable()
                          .GroupBy(r => r[0].ToString())
                          .ToDictionary(g => g.Key, g => g.First()[1].ToString());
        }

        private static string ParentRoomName(XElement unit)
        {
            // The nearest enclosing room is used. The result is empty when the unit sits in no
            // room.
            XElement room = unit.Ancestors(Ns + "room").FirstOrDefault();
            return room == null ? "" : (string)room.Attribute("name");
        }

        /// <summary>
        /// Outdoor units and chillers: name, model, connected units.
        /// </summary>
        private static List<string[]> GetOutdoorRows()
        {
            // Both catalogue tables go into one dictionary keyed by id. A unit with no dbid, or an
            // unknown one, gets an empty model.
            Dictionary<string, string> models = GetModelNames("Select outdoorID, modelNM From OutdoorDVM Union All Select cacID, odModelNM From CAC");
            XElement space = XmlHandler.GetElementOfSpaceLayout();
            XElement unitLayout = XmlHandler.GetElementOfUnitLayout();
            List<string[]> rows = new List<string[]>();
            rows.Add(new[] { LocalStrings.GetLocalString(30035), LocalStrings.GetLocalString(30036), LocalStrings.GetLocalString(30108) });
            foreach (XElement unit in space.Descendants().Where(e => e.Name == Ns + "outdoor" || e.Name == Ns + "chiller"))
            {
                // Every unit in the space layout must have an id, because Value on a missing
                // attribute throws.
                string id = unit.Attribute("id").Value;
                string model;
                models.TryGetValue((string)unit.Attribute("dbid") ?? "", out model);
                XElement layout = unitLayout.Elements(unit.Name).FirstOrDefault(u => (string)u.Attribute("id") == id);
                // Only direct indoor and fcu children of the same-named, same-id element in the
                // unit layout are counted. Three indoor units plus one fcu give "4".
                int connected = layout == null ? 0 : layout.Elements().Count(e => e.Name == Ns + "indoor" || e.Name == Ns + "fcu");
                rows.Add(new[] { (string)unit.Attribute("name"), model ?? "", connected.ToString() });
            }
            return rows;
        }

        /// <summary>
        /// Indoor units and FCUs: name, model, room, outdoor unit or chiller.
        /// </summary>
        private static List<string[]> GetIndoorRows()
        {
            Dictionary<string, string> models = GetModelNames(
                "Select indoorID, modelNM From IndoorDVM Union All Select indoorID, modelNM From IndoorERV Union All Select cacID, modelNM From CAC");
            XElement space = XmlHandler.GetElementOfSpaceLayout();
            XElement unitLayout = XmlHandler.GetElementOfUnitLayout();
            List<string[]> rows = new List<string[]>();
            rows.Add(new[] { LocalStrings.GetLocalString(30035), LocalStrings.GetLocalString(30036), LocalStrings.GetLocalString(30107), LocalStrings.GetLocalString(30142) });
            foreach (XElement unit in space.Descendants().Where(e => e.Name == Ns + "indoor" || e.Name == Ns + "fcu"))
            {
                string id = unit.Attribute("id").Value;
                string model;
                // An FCU carries its model name on its own element. Other indoor units are looked
                // up by dbid.
                if (unit.Name == Ns + "fcu")
                    model = (string)unit.Attribute("modelNM");
                else
                    models.TryGetValue((string)unit.Attribute("dbid") ?? "", out model);

                // A link directly under the unit layout root is an unconnected unit, so it is
                // skipped. A nested link's parent is the outdoor unit or chiller it hangs on.
                XElement link = unitLayout.Descendants(unit.Name).FirstOrDefault(u => (string)u.Attribute("id") == id && u.Parent != unitLayout);
                string parentName = "";
                if (link != null && link.Parent.Attribute("id") != null)
                {
                    // The parent's display name comes from the space layout, matched by element
                    // name and id. It stays empty when nothing matches.
                    XElement parent = space.Descendants(link.Parent.Name).FirstOrDefault(p => (string)p.Attribute("id") == link.Parent.Attribute("id").Value);
                    if (parent != null)
                        parentName = (string)parent.Attribute("name");
                }
                rows.Add(new[] { (string)unit.Attribute("name"), model ?? "", ParentRoomName(unit), parentName ?? "" });
            }
            return rows;
        }

        /// <summary>
        /// A table of the rows at the range, the first row being the heading. Column widths come from
        /// the column size settings of the language ("widths" of its table entry), where given.
        /// </summary>
        private static void WriteTable(NetOffice.WordApi.Document document, NetOffice.WordApi.Range range, string key, List<string[]> rows)
        {
            // The header row sets the column count, and every row needs that many entries. Rows
            // always include the header, so rows[0] exists. Word cells are 1-based, hence the +1
            // on both indexes.
            int columns = rows[0].Length;
            NetOffice.WordApi.Table table = document.Tables.Add(range, rows.Count, columns);
            for (int r = 0; r < rows.Count; r++)
                for (int c = 0; c < columns; c++)
                    table.Cell(r + 1, c + 1).Range.Text = rows[r][c];

            // With no column size document loaded, Word's default widths stay.
            if (XmlHandler.XDocColSize == null)
                return;
            XElement size = XmlHandler.GetElementOflangBCD(LocalStrings.LanguageCode)
                                      .Elements(Ns + "table").FirstOrDefault(t => (string)t.Attribute("key") == key);
            // Widths are parsed with the invariant culture. For example, "120.5,60,80" sets the
            // first three columns. Extra entries are ignored, and an entry that does not parse
            // leaves its column unchanged. wdAdjustNone resizes only that column.
            string[] widths = size == null ? new string[0] : ((string)size.Attribute("widths") ?? "").Split(',');
            for (int c = 0; c < columns && c < widths.Length; c++)
            {
                float w;
                if (float.TryParse(widths[c], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out w))
                    table.Columns[c + 1].SetWidth(w, NetOffice.WordApi.Enums.WdRulerStyle.wdAdjustNone);
            }
        }
    }
}
