using System;
using System.Windows.Forms;

using DVMPro.Resources;

namespace DVMPro.Forms
{
    /// <summary>
    /// Notice shown before an outdoor unit is chosen for indoor units of the EHS class (outdoor class
    /// "05"): a note and a picture of how such a system is connected.
    /// </summary>
    public partial class EHSPopup : Form
    {
        public EHSPopup()
        {
            InitializeComponent();
            picNotice.Image = Properties.Resources.EHS_Popup;
        }

        private void EHSPopup_Load(object sender, EventArgs e)
        {
            LocalStrings.LocalizeControlText(this);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
