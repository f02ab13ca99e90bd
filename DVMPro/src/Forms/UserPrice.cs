using System;
using System.Windows.Forms;

using DVMPro.Data;
using DVMPro.Resources;

namespace DVMPro.Forms
{
    /// <summary>
    /// The price tables of the price list (PriceWrapper.PriceMan): which one the prices are taken
    /// from, and emptying a table. OK writes the list back; Cancel reads it again, so the changes
    /// made here are dropped, and keeps the table that was in use.
    /// </summary>
    public partial class UserPrice : Form
    {
        /// <summary>
        /// The table in use when the dialog opened (the main window's price list shows it).
        /// </summary>
        private string _tableInUse;

        public UserPrice()
        {
            InitializeComponent();
        }

        private void UserPrice_Load(object sender, EventArgs e)
        {
            LocalStrings.LocalizeControlText(this);
            foreach (ColumnHeader column in lvTables.Columns)
            {
                int key;
                if (column.Tag != null && int.TryParse(column.Tag.ToString(), out key))
                    column.Text = LocalStrings.GetLocalString(key);
            }
            _tableInUse = PriceWrapper.PriceMan.getCurPriceTable();
            LoadTables();
        }

        /// <summary>
        /// One line per table: name, currency, number of prices; the table in use is checked.
        /// </summary>
        private void LoadTables()
        {
            string current = PriceWrapper.PriceMan.getCurPriceTable();
            lvTables.Items.Clear();
            uint count = PriceWrapper.PriceMan.getPriceTableCount();
            for (uint i = 0; i < count; i++)
            {
                string name = PriceWrapper.PriceMan.getPriceTableName(i);
                PriceWrapper.PriceMan.setCurPriceTable(name);
                ListViewItem item = new ListViewItem(name);
                item.SubItems.Add(PriceWrapper.PriceMan.getCurPriceTableUnitName());
                item.SubItems.Add(PriceWrapper.PriceMan.getPriceRecordCountOfCurPriceTable().ToString());
                item.Checked = name == current;
                lvTables.Items.Add(item);
            }
            if (!string.IsNullOrEmpty(current))
                PriceWrapper.PriceMan.setCurPriceTable(current);
        }

        private ListViewItem SelectedTable
        {
            get { return lvTables.SelectedItems.Count > 0 ? lvTables.SelectedItems[0] : null; }
        }

        private void btnUse_Click(object sender, EventArgs e)
        {
            if (SelectedTable == null)
                return;
            PriceWrapper.PriceMan.setCurPriceTable(SelectedTable.Text);
            LoadTables();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            if (SelectedTable == null)
                return;
            if (MessageBox.Show(LocalStrings.GetLocalString(30068), "", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            string current = PriceWrapper.PriceMan.getCurPriceTable();
            PriceWrapper.PriceMan.setCurPriceTable(SelectedTable.Text);
            PriceWrapper.PriceMan.clearPriceRecordOfCurPriceTable();
            if (!string.IsNullOrEmpty(current))
                PriceWrapper.PriceMan.setCurPriceTable(current);
            LoadTables();
        }

        private void lvTables_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // The check mark shows the table in use; it moves with Use.
            e.NewValue = lvTables.Items[e.Index].Text == PriceWrapper.PriceMan.getCurPriceTable() ? CheckState.Checked : CheckState.Unchecked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            PriceWrapper.PriceMan.writeInnerXml();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            PriceWrapper.PriceMan.readInnerXml();
            if (!string.IsNullOrEmpty(_tableInUse))
                PriceWrapper.PriceMan.setCurPriceTable(_tableInUse);
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
