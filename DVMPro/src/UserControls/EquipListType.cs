/*
 * Lets the user tick any mix of Excel, CSV with period decimals and CSV with comma decimals, then
 * start an export. All three checkboxes share one handler that enables the export button only
 * while at least one is ticked; a click sets ProceedExporting and calls
 * Globals.MainForm.InvokeCloseToExcel. Reset, run on every Load, clears the ticks and the flag.
 */
using System;
using System.Windows.Forms;

namespace DVMPro.UserControls
{
    public partial class EquipListType : UserControl
    {
        public EquipListType()
        {
            InitializeComponent();                      
        }

        public bool IsExportingExcel
        {
            get { return chkExcel.Checked; }
        }

        public bool IsExportingCSVDot
        {
            get { return chkCSVDot.Checked; }
        }

        public bool IsExportingCSVComma
        {
            get { return chkCSVComma.Checked; }
        }

        /// <summary>
        /// Set true only by an export click with a format ticked; cleared by Reset.
        /// </summary>
        public bool ProceedExporting { get; set; }

        private void EquipListType_Load(object sender, EventArgs e)
        {
            Reset();
        }

        public void Localize()
        {
            Resources.LocalStrings.LocalizeControlText(this);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Repeats the button's enable rule, so a click with nothing ticked leaves
            // ProceedExporting false.
            if (!chkExcel.Checked && !chkCSVDot.Checked && !chkCSVComma.Checked)
            {
                return;
            }

            ProceedExporting = true;

            Globals.MainForm.InvokeCloseToExcel();
        }

        /// <summary>
        /// With bExportResetOnly true, the ticked formats stay and only ProceedExporting is
        /// cleared.
        /// </summary>
        public void Reset(bool bExportResetOnly = false)
        {
            if (!bExportResetOnly)
            {
                chkExcel.Checked = false;
                chkCSVDot.Checked = false;
                chkCSVComma.Checked = false;
            }

            ProceedExporting = false;
        }

        private void Format_CheckedChanged(object sender, EventArgs e)
        {
            if (!chkExcel.Checked && !chkCSVDot.Checked && !chkCSVComma.Checked)
            {
                btnExport.Enabled = false;
                return;
            }

            btnExport.Enabled = true;
        }
    }
}
