/*
 * Lets the user enter a project name, a country and eight design conditions, then either builds a
 * new project document or rewrites the open one. On load the form fills the unit labels and the
 * country list. It then shows the values from the open project's designCondition element, or the
 * defaults, turning each temperature into the display unit. On OK it validates the input and reads
 * it back into one eight-value array in inner units. DesignCondition turns that array into XML in
 * the same element layout that Load reads. Both paths work on the shared XmlHandler.XDocProj, and
 * Globals.MainForm supplies the nation table and is reloaded after a create.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using DVMPro.Data;
using DVMPro.Resources;

namespace DVMPro.Forms
{
    /// <summary>
    /// Project information: the project name, its country and the cooling and heating design
    /// conditions. In CreateMode OK starts a new project with one building; in ViewMode it writes
    /// the name and the design conditions back into the open project (the country stays).
    /// Temperatures are shown in the unit in use and kept in the project in the inner unit.
    /// </summary>
    public partial class NewProj : Form
    {
        public enum Mode
        {
            CreateMode,
            ViewMode
        }

        /// <summary>
        /// Set once by the caller in the constructor; it chooses the branch taken both on load and
        /// on OK.
        /// </summary>
        private readonly Mode _mode;

        /// <summary>
        /// Design conditions of a new project (inner unit, °C and %): the rating conditions.
        /// </summary>
        private const double DefCoolOutDBT = 35.0, DefCoolOutRH = 40.0, DefCoolInDBT = 27.0, DefCoolInWBT = 19.0;
        /// <summary>
        /// These are inner-unit values, so ShowTemp converts them for display like stored values,
        /// while the two RH values go through ShowValue unchanged.
        /// </summary>
        private const double DefHeatOutDBT = 7.0, DefHeatOutRH = 87.0, DefHeatInDBT = 20.0, DefHeatInWBT = 15.0;

        public NewProj(Mode mode)
        {
            InitializeComponent();
            _mode = mode;
        }

        /// <summary>
        /// Every element lookup and every new element is built with this namespace; a bare name
        /// would not match the project's elements.
        /// </summary>
        private static XNamespace Ns { get { return XmlHandler.DvmNameSpace; } }

        private void NewProj_Load(object sender, EventArgs e)
        {
            LocalStrings.LocalizeControlText(this);

            string tempUnit = UnitWrapper.UnitsMan.GetTemperatureString();
            foreach (Label l in new[] { lblUnit1, lblUnit2, lblUnit3, lblUnit4, lblUnit5, lblUnit6 })
                l.Text = tempUnit;

            // The combo is bound only when the main form's nation table exists; otherwise it stays
            // empty and OK stores its empty text as the country.
            DataTable nations = Globals.MainForm != null ? Globals.MainForm.DtNations : null;
            if (nations != null)
            {
                cmbCountry.DisplayMember = "nationNM";
                cmbCountry.ValueMember = "nationID";
                cmbCountry.DataSource = nations;
            }

            // ViewMode without an open project falls through to the defaults, just like
            // CreateMode.
            if (_mode == Mode.ViewMode && XmlHandler.XDocProj != null)
            {
                XElement info = XmlHandler.XDocProj.Root.Element(Ns + "information");
                XElement dc = info.Element(Ns + "designCondition");
                txtProjectName.Text = info.Element(Ns + "projectName").Value;
                // The project stores the country by its display text, so it is matched against
                // nationNM items. A missing name gives -1, which leaves nothing selected. The
                // combo is locked because OK keeps the stored country.
                cmbCountry.SelectedIndex = cmbCountry.FindStringExact(dc.Element(Ns + "region").Element(Ns + "country").Value);
                cmbCountry.Enabled = false;

                ShowTemp(txtCoolOutDBT, Condition(dc, "cooling", "outdoor", "DBT"));
                ShowValue(txtCoolOutRH, Condition(dc, "cooling", "outdoor", "RHP"));
                ShowTemp(txtCoolInDBT, Condition(dc, "cooling", "indoor", "DBT"));
                ShowTemp(txtCoolInWBT, Condition(dc, "cooling", "indoor", "WBT"));
                ShowTemp(txtHeatOutDBT, Condition(dc, "heating", "outdoor", "DBT"));
                ShowValue(txtHeatOutRH, Condition(dc, "heating", "outdoor", "RHP"));
                ShowTemp(txtHeatInDBT, Condition(dc, "heating", "indoor", "DBT"));
                ShowTemp(txtHeatInWBT, Condition(dc, "heating", "indoor", "WBT"));
            }
            else
            {
                if (nations != null)
                {
                    // Pre-selects the user's own nation; Convert.ToInt32 lets the nationID column
                    // hold any numeric type.
                    DataRow mine = nations.AsEnumerable().FirstOrDefault(r => Convert.ToInt32(r["nationID"]) == Globals.MyNationID);
                    if (mine != null)
                        cmbCountry.SelectedValue = mine["nationID"];
                }
                ShowTemp(txtCoolOutDBT, DefCoolOutDBT.ToString());
                ShowValue(txtCoolOutRH, DefCoolOutRH.ToString());
                ShowTemp(txtCoolInDBT, DefCoolInDBT.ToString());
                ShowTemp(txtCoolInWBT, DefCoolInWBT.ToString());
                ShowTemp(txtHeatOutDBT, DefHeatOutDBT.ToString());
                ShowValue(txtHeatOutRH, DefHeatOutRH.ToString());
                ShowTemp(txtHeatInDBT, DefHeatInDBT.ToString());
                ShowTemp(txtHeatInWBT, DefHeatInWBT.ToString());
            }
        }

        /// <summary>
        /// Walks season, side and name in turn, returning an empty string when any level is
        /// missing. ShowTemp and ShowValue then leave the box blank because the parse fails.
        /// </summary>
        private static string Condition(XElement dc, string season, string side, string name)
        {
            XElement e = dc.Element(Ns + season);
            e = e == null ? null : e.Element(Ns + side);
            e = e == null ? null : e.Element(Ns + name);
            return e == null ? "" : e.Value;
        }

        private static void ShowTemp(TextBox box, string inner)
        {
            double v;
            // Stored values are parsed as inner units, converted, and shown with one decimal, so
            // 27 becomes "27.0" when the units match.
            box.Text = double.TryParse(inner, out v) ? UnitWrapper.UnitsMan.ToDisplayTemperature(v).ToString("0.0") : "";
        }

        private static void ShowValue(TextBox box, string value)
        {
            double v;
            // Relative humidity keeps at most one decimal, so 40 shows as "40" and 40.5 as "40.5".
            box.Text = double.TryParse(value, out v) ? v.ToString("0.#") : "";
        }

        /// <summary>
        /// The eight design conditions as inner values, or null when one is not a number.
        /// </summary>
        private double[] ReadConditions()
        {
            // The position of each box here fixes where its value lands in the returned array,
            // which must follow the c[0..7] order DesignCondition expects.
            TextBox[] temps = { txtCoolOutDBT, txtCoolInDBT, txtCoolInWBT, txtHeatOutDBT, txtHeatInDBT, txtHeatInWBT };
            double[] t = new double[temps.Length];
            for (int i = 0; i < temps.Length; i++)
            {
                // An empty or non-numeric box stops the read at once; btnOK_Click treats the null
                // as a single input error.
                if (!double.TryParse(temps[i].Text, out t[i]))
                    return null;
                // Each value is converted to the inner unit before it is stored, mirroring
                // ShowTemp on load.
                t[i] = UnitWrapper.UnitsMan.ToInnerTemperature(t[i]);
            }
            double coolRH, heatRH;
            // The humidity values are neither converted nor range-checked.
            if (!double.TryParse(txtCoolOutRH.Text, out coolRH) || !double.TryParse(txtHeatOutRH.Text, out heatRH))
                return null;
            // The order is cooling outdoor DBT and RH, cooling indoor DBT and WBT, then the same
            // four for heating.
            return new[] { t[0], coolRH, t[1], t[2], t[3], heatRH, t[4], t[5] };
        }

        private static XElement DesignSide(string side, string first, double a, string second, double b)
        {
            // Produces an element such as <outdoor><DBT>35</DBT><RHP>40</RHP></outdoor>.
            return new XElement(Ns + side, new XElement(Ns + first, a), new XElement(Ns + second, b));
        }

        private static XElement DesignCondition(string country, double[] c)
        {
            return new XElement(Ns + "designCondition",
                new XElement(Ns + "region", new XElement(Ns + "country", country)),
                new XElement(Ns + "cooling", DesignSide("outdoor", "DBT", c[0], "RHP", c[1]), DesignSide("indoor", "DBT", c[2], "WBT", c[3])),
                new XElement(Ns + "heating", DesignSide("outdoor", "DBT", c[4], "RHP", c[5]), DesignSide("indoor", "DBT", c[6], "WBT", c[7])));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A name made only of spaces trims to empty and is rejected the same way as a blank
            // one.
            string name = txtProjectName.Text.Trim();
            if (string.IsNullOrEmpty(name))
            {
                MessageBox.Show(LocalStrings.GetLocalString(30703));
                txtProjectName.Focus();
                return;
            }
            double[] conditions = ReadConditions();
            if (conditions == null)
            {
                MessageBox.Show(LocalStrings.GetLocalString(30603));
                return;
            }

            if (_mode == Mode.CreateMode)
            {
                // The country is saved as the combo's display text, which is the same text that
                // Load matches in ViewMode.
                CreateProject(name, cmbCountry.Text, conditions);
            }
            else if (XmlHandler.XDocProj != null)
            {
                XElement info = XmlHandler.XDocProj.Root.Element(Ns + "information");
                info.Element(Ns + "projectName").Value = name;
                XElement dc = info.Element(Ns + "designCondition");
                string country = dc.Element(Ns + "region").Element(Ns + "country").Value;
                // The whole element is rebuilt from the re-read country plus the new values, so
                // anything else under designCondition is replaced too.
                dc.ReplaceWith(DesignCondition(country, conditions));
            }

            // Setting DialogResult before Close lets a caller using ShowDialog see OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// A new project document with its information, an empty layout and one building; the main
        /// window then shows it.
        /// </summary>
        private static void CreateProject(string name, string country, double[] conditions)
        {
            // The root declares Ns under the prefix from USAExtension.GetXMLNameSpace. The layout
            // starts with empty spaceLayout and unitLayout elements.
            XDocument doc = new XDocument(
                new XElement(Ns + "project",
                    new XAttribute(XNamespace.Xmlns + USAExtension.GetXMLNameSpace(), Ns),
                    new XElement(Ns + "information",
                        new XElement(Ns + "projectName", name),
                        DesignCondition(country, conditions)),
                    new XElement(Ns + "layout",
                        new XElement(Ns + "spaceLayout"),
                        new XElement(Ns + "unitLayout"))));

            // The document becomes the current project before the building is added and before the
            // main form reloads. Clearing DvmxPath leaves the new project with no file path.
            XmlHandler.XDocProj = doc;
            XmlHandler.DvmxPath = string.Empty;
            // The first building gets a fresh building id and a localized word followed by " 1".
            XmlHandler.AddElementOfBuilding(XmlHandler.CreateId(XmlHandler.TypeOfElement.Building).ToString(),
                                            string.Format("{0} 1", LocalStrings.GetLocalString(30024)));

            if (Globals.MainForm != null)
                Globals.MainForm.ReloadProj();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel changes neither the project nor any state shared with the main form.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
