/*
 * A panel for editing the name prefixes of outdoor and indoor units. LoadPrefix fills both boxes
 * from the prefixes XmlHandler keeps. OK writes both boxes back through XmlHandler.WritePrefixInfo
 * and then asks the main form to close the panel. Cancel closes the panel without writing.
 */
using System;
using System.Windows.Forms;
using DVMPro.Resources;
using DVMPro.Data;

namespace DVMPro.UserControls
{
    public partial class UnitPrefix : UserControl
    {
        public static string DefaultOutdoorPrefix
        {
            get
            {
                return "New Outdoor";
            }
        }
        public static string DefaultIndoorPrefix
        {
            get
            {
                return "Indoor";
            }
        }

        public static bool DefaultUseIDUPrefix { get { return false; } }

        /// <summary>
        /// Reads the box live, so edits not yet saved are included.
        /// </summary>
        public string CurrentOutdoorPrefix
        {
            get
            {
                return txtOutdoor.Text;
            }
        }
        public string CurrentIndoorPrefix
        {
            get
            {
                return txtIndoor.Text;
            }
        }

        public UnitPrefix()
        {
            InitializeComponent();
        }

        public void Localize()
        {
            LocalStrings.LocalizeControlText(this);
        }

        private void Prefix_Load(object sender, EventArgs e)
        {
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            XmlHandler.WritePrefixInfo(txtOutdoor.Text, txtIndoor.Text);
            OnClose();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            OnClose();
        }

        private void OnClose()
        {
            Globals.MainForm.InvokeCloseUnitPrefix();
        }

        public void LoadPrefix()
        {
            // The defaults are set before the call, so any value GetPrefixInfo does not overwrite
            // through its ref arguments keeps its default.
            string outdoorPrefix = DefaultOutdoorPrefix;
            string indoorPrefix = DefaultIndoorPrefix;

            XmlHandler.GetPrefixInfo(ref outdoorPrefix, ref indoorPrefix);
            txtOutdoor.Text = outdoorPrefix;
            txtIndoor.Text = indoorPrefix;
        }
    }
}
