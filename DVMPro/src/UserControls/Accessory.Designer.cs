namespace DVMPro.UserControls
{
    partial class Accessory
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn useColumn = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("use");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn nameColumn = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("name");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn cntColumn = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("cnt");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn classColumn = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("accClassBCD");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn bcdColumn = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("accBCD");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn mustColumn = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("must");
            Infragistics.Win.UltraWinGrid.UltraGridBand accBand = new Infragistics.Win.UltraWinGrid.UltraGridBand("accessory", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn useGridColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("use");
            Infragistics.Win.UltraWinGrid.UltraGridColumn nameGridColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn cntGridColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cnt");
            Infragistics.Win.UltraWinGrid.UltraGridColumn classGridColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("accClassBCD");
            Infragistics.Win.UltraWinGrid.UltraGridColumn bcdGridColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("accBCD");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mustGridColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("must");
            this.lblTitle = new System.Windows.Forms.Label();
            this.ugrdAcc = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.udsAcc = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ugrdAcc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udsAcc)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblTitle.Size = new System.Drawing.Size(325, 22);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Tag = "30067";
            this.lblTitle.Text = "Accessory";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ugrdAcc
            // 
            this.ugrdAcc.DataSource = this.udsAcc;
            useGridColumn.Header.Caption = "";
            useGridColumn.Header.VisiblePosition = 0;
            useGridColumn.Width = 30;
            nameGridColumn.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            nameGridColumn.Header.Tag = 30035;
            nameGridColumn.Header.VisiblePosition = 1;
            nameGridColumn.Width = 200;
            cntGridColumn.Header.Tag = 30066;
            cntGridColumn.Header.VisiblePosition = 2;
            cntGridColumn.Width = 50;
            classGridColumn.Hidden = true;
            bcdGridColumn.Hidden = true;
            mustGridColumn.Hidden = true;
            accBand.Columns.AddRange(new object[] {
            useGridColumn,
            nameGridColumn,
            cntGridColumn,
            classGridColumn,
            bcdGridColumn,
            mustGridColumn});
            this.ugrdAcc.DisplayLayout.BandsSerializer.Add(accBand);
            this.ugrdAcc.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ugrdAcc.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ugrdAcc.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugrdAcc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugrdAcc.Location = new System.Drawing.Point(0, 22);
            this.ugrdAcc.Name = "ugrdAcc";
            this.ugrdAcc.Size = new System.Drawing.Size(325, 547);
            this.ugrdAcc.TabIndex = 1;
            this.ugrdAcc.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ugrdAcc_AfterCellUpdate);
            this.ugrdAcc.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ugrdAcc_InitializeRow);
            // 
            // udsAcc
            // 
            useColumn.DataType = typeof(bool);
            cntColumn.DataType = typeof(int);
            mustColumn.DataType = typeof(bool);
            this.udsAcc.Band.Columns.AddRange(new object[] {
            useColumn,
            nameColumn,
            cntColumn,
            classColumn,
            bcdColumn,
            mustColumn});
            this.udsAcc.Band.Key = "accessory";
            // 
            // Accessory
            // 
            this.Controls.Add(this.ugrdAcc);
            this.Controls.Add(this.lblTitle);
            this.Name = "Accessory";
            this.Size = new System.Drawing.Size(325, 569);
            ((System.ComponentModel.ISupportInitialize)(this.ugrdAcc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udsAcc)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblTitle;
        internal Infragistics.Win.UltraWinGrid.UltraGrid ugrdAcc;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource udsAcc;
    }
}
