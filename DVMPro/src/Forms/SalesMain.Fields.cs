using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml.Linq;

using Infragistics.Win.UltraWinToolbars;

using DVMPro.Data;

namespace DVMPro.Forms
{
    public partial class SalesMain : Form
    {
        [System.Runtime.InteropServices.DllImport("DvmAutho.dll", EntryPoint = "DvmCallSetLangsBCD",
            CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void DvmCallSetLangsBCD(System.Text.StringBuilder strLansBCD);

        /// <summary>
        /// Model name and count of one line of the equipment list.
        /// </summary>
        private struct structModelInfo
        {
            public string modelName;
            public int modelCount;
        }

        /// <summary>
        /// Connections XML last sent to the diagrams; empty while the piping of this project is not
        /// built yet.
        /// </summary>
        private string _pipingXml;

        /// <summary>
        /// The "Use this price list" button of the pricing group.
        /// </summary>
        private bool _bUsePriceList = false;

        /// <summary>
        /// Set by every change of the project document, cleared on open and save.
        /// </summary>
        private bool IsXmlChanged = false;

        /// <summary>
        /// Nations of the country list (nationID, nationNM), as LoadCountries read them.
        /// </summary>
        internal DataTable DtNations;

        /// <summary>
        /// Comma-separated nation IDs the start window allows a non-admin user.
        /// </summary>
        public string AllowedNationIDs { get; set; }

        /// <summary>
        /// Excel instance of the running equipment list export.
        /// </summary>
        private LateBindingApi.Excel.Application _excelApplication;

        /// <summary>
        /// Prefix of new indoor names, as the unit name prefix panel shows it.
        /// </summary>
        public string GetIndoorPrefix()
        {
            return unitPrefix.CurrentIndoorPrefix;
        }

        /// <summary>
        /// Prefix of new outdoor names, as the unit name prefix panel shows it.
        /// </summary>
        public string GetOutdoorPrefix()
        {
            return unitPrefix.CurrentOutdoorPrefix;
        }

        /// <summary>
        /// Adds the joints that join two MCU ports for one indoor: the piping layouts keep them under
        /// "twoPortJoints", which the material count skips. Each part of a model joined by '/' counts
        /// once.
        /// </summary>
        private void GetMCU2PortsMaterials(ref Dictionary<KeyValuePair<string, string>, int> materials)
        {
            foreach (XElement pipingLayout in XmlHandler.XDocProj.Descendants(XmlHandler.DvmNameSpace + "pipingLayout"))
            {
                foreach (XElement twoPortJoints in pipingLayout.Descendants(XmlHandler.DvmNameSpace + "twoPortJoints"))
                {
                    foreach (XElement joint in twoPortJoints.Elements(XmlHandler.DvmNameSpace + "joint"))
                    {
                        XAttribute model = joint.Attribute("model");
                        if (model == null || string.IsNullOrEmpty(model.Value)) continue;

                        foreach (string strModel in model.Value.Split('/'))
                        {
                            var key = new KeyValuePair<string, string>("joint", strModel);
                            int count;
                            materials.TryGetValue(key, out count);
                            materials[key] = count + 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The unit name prefix panel shows the stored prefixes each time it opens, so edits left by
        /// Cancel are dropped.
        /// </summary>
        private void ultraToolbarsManager1_AfterToolDropdown(object sender, ToolDropdownEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "UnitPrefix":
                    unitPrefix.LoadPrefix();
                    break;
            }
        }
    }
}
