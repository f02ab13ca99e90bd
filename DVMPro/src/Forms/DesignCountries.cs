using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using DVMPro.Resources;

namespace DVMPro.Forms
{
    /// <summary>
    /// The countries a user designs for besides the default one: kept by DvmAutho as nation IDs
    /// joined by 'A' (as the start window reads them). OK stores the ticked nations and the main
    /// window's country list follows.
    /// </summary>
    public partial class DesignCountries : Form
    {
        [System.Runtime.InteropServices.DllImport("DvmAutho.dll", EntryPoint = "DvmCallSetConfigurableNation",
            CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void DvmCallSetConfigurableNation(System.Text.StringBuilder strConfNation);

        [System.Runtime.InteropServices.DllImport("DvmAutho.dll", EntryPoint = "DvmCallGetConfigurableNation",
            CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void DvmCallGetConfigurableNation(System.Text.StringBuilder strConfNation);

        private class NationItem
        {
            public int ID;
            public string Name;
            public override string ToString() { return Name; }
        }

        public DesignCountries()
        {
            InitializeComponent();
        }

        private void DesignCountries_Load(object sender, EventArgs e)
        {
            LocalStrings.LocalizeControlText(this);

            StringBuilder strCfgNation = new StringBuilder(2048);
            DvmCallGetConfigurableNation(strCfgNation);
            HashSet<string> configured = new HashSet<string>(strCfgNation.ToString().Split(new[] { 'A' }, StringSplitOptions.RemoveEmptyEntries));

            Globals.DBHandler.Command.Parameters.Clear();
            DataTable nations = Globals.DBHandler.GetDataSet("select nationID, nationNM from Nation order by nationNM").Tables[0];
            foreach (DataRow r in nations.Rows)
            {
                NationItem item = new NationItem { ID = Convert.ToInt32(r["nationID"]), Name = r["nationNM"].ToString() };
                // The default nation is always designed for and is not listed.
                if (item.ID == Globals.DefaultNationID)
                    continue;
                clbNations.Items.Add(item, configured.Contains(item.ID.ToString()));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            List<string> ids = clbNations.CheckedItems.Cast<NationItem>().Select(n => n.ID.ToString()).ToList();
            DvmCallSetConfigurableNation(new StringBuilder(string.Join("A", ids)));

            if (Globals.MainForm != null)
            {
                // As the start window builds it: the configured nations, the Citrix and test line
                // nations where they apply, then the default one.
                if (Globals._isCitrix)
                    ids.Add("8");
                if (Globals.IsUSATEST)
                    ids.Add("246");
                ids.Add(Globals.DefaultNationID.ToString());
                Globals.MainForm.AllowedNationIDs = string.Join(",", ids);
                Globals.MainForm.LoadCountries();
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
