namespace DVMPro.Forms
{
    partial class NewOutdoor
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand bandIndoor = new Infragistics.Win.UltraWinGrid.UltraGridBand("indoor", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn colInId = new Infragistics.Win.UltraWinGrid.UltraGridColumn("id");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colInDbid = new Infragistics.Win.UltraWinGrid.UltraGridColumn("dbid");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colInName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colInModelNM = new Infragistics.Win.UltraWinGrid.UltraGridColumn("modelNM");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colInCoolingCpct = new Infragistics.Win.UltraWinGrid.UltraGridColumn("coolingCpct");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colInOriCoolingCpct = new Infragistics.Win.UltraWinGrid.UltraGridColumn("oriCoolingCpct");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colInHeatingCpct = new Infragistics.Win.UltraWinGrid.UltraGridColumn("heatingCpct");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colInOriHeatingCpct = new Infragistics.Win.UltraWinGrid.UltraGridColumn("oriHeatingCpct");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colInIsOk = new Infragistics.Win.UltraWinGrid.UltraGridColumn("isOk");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colInClass1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("outdoorClass1BCD");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colInIsHydro = new Infragistics.Win.UltraWinGrid.UltraGridColumn("isHydro");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colInCoolingCpctVT = new Infragistics.Win.UltraWinGrid.UltraGridColumn("coolingCpctVT");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colInIsOAPDuct = new Infragistics.Win.UltraWinGrid.UltraGridColumn("isOAPDuct");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colInIsDOAS = new Infragistics.Win.UltraWinGrid.UltraGridColumn("isDOAS");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colInIsWallmounted = new Infragistics.Win.UltraWinGrid.UltraGridColumn("isWallmounted");
            Infragistics.Win.UltraWinGrid.UltraGridBand bandOutdoor = new Infragistics.Win.UltraWinGrid.UltraGridBand("Table1", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn colOutdoorID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("outdoorID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colOdModelNM = new Infragistics.Win.UltraWinGrid.UltraGridColumn("modelNM");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colOdCoolingCpct = new Infragistics.Win.UltraWinGrid.UltraGridColumn("coolingCpct");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colOdHeatingCpct = new Infragistics.Win.UltraWinGrid.UltraGridColumn("heatingCpct");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colOdPowerSpec = new Infragistics.Win.UltraWinGrid.UltraGridColumn("powerSpec");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colOdCbRateCool = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cbRateCool");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colOdCbRateHeat = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cbRateHeat");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colOdOrderField = new Infragistics.Win.UltraWinGrid.UltraGridColumn("orderField");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colOdSaleState = new Infragistics.Win.UltraWinGrid.UltraGridColumn("saleStateBCD");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colOdCbHydroRateCool = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cbHydroRateCool");
            Infragistics.Win.UltraWinGrid.UltraGridColumn colOdCbHydroRateHeat = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cbHydroRateHeat");
            Infragistics.Win.UltraWinGrid.UltraGridGroup groupCpct = new Infragistics.Win.UltraWinGrid.UltraGridGroup("CpctGroup", 1);
            Infragistics.Win.UltraWinGrid.UltraGridGroup groupId = new Infragistics.Win.UltraWinGrid.UltraGridGroup("IdGroup", 2);
            Infragistics.Win.UltraWinGrid.UltraGridGroup groupHy = new Infragistics.Win.UltraWinGrid.UltraGridGroup("HyGroup", 3);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColId = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("id");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColDbid = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("dbid");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColName = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("name");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColModelNM = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("modelNM");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColCoolingCpct = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("coolingCpct");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColOriCoolingCpct = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("oriCoolingCpct");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColHeatingCpct = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("heatingCpct");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColOriHeatingCpct = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("oriHeatingCpct");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColIsOk = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("isOk");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColClass1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("outdoorClass1BCD");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColIsHydro = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("isHydro");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColCoolingCpctVT = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("coolingCpctVT");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColIsOAPDuct = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("isOAPDuct");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColIsDOAS = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("isDOAS");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColIsWallmounted = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("isWallmounted");
            this.grpIndoor = new System.Windows.Forms.GroupBox();
            this.ugrdIndoors = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.udsIndoor = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.btnAddIndoor = new System.Windows.Forms.Button();
            this.btnRemoveIndoor = new System.Windows.Forms.Button();
            this.grpOutdoor = new System.Windows.Forms.GroupBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblClass1 = new System.Windows.Forms.Label();
            this.cmbClass1 = new System.Windows.Forms.ComboBox();
            this.lblClass2 = new System.Windows.Forms.Label();
            this.cmbClass2 = new System.Windows.Forms.ComboBox();
            this.lblHvac = new System.Windows.Forms.Label();
            this.cmbHvac = new System.Windows.Forms.ComboBox();
            this.lblClass3 = new System.Windows.Forms.Label();
            this.cmbClass3 = new System.Windows.Forms.ComboBox();
            this.lblCombRatio = new System.Windows.Forms.Label();
            this.numCombRatio = new System.Windows.Forms.NumericUpDown();
            this.lblCombRatioUnit = new System.Windows.Forms.Label();
            this.lblHydroRatio = new System.Windows.Forms.Label();
            this.numHydroRatio = new System.Windows.Forms.NumericUpDown();
            this.lblHydroRatioUnit = new System.Windows.Forms.Label();
            this.chkHySimops = new System.Windows.Forms.CheckBox();
            this.chkApplyHA = new System.Windows.Forms.CheckBox();
            this.chkOpr5 = new System.Windows.Forms.CheckBox();
            this.ugrdOutdoors = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.odSpecBrowser = new System.Windows.Forms.WebBrowser();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.tipAddIndoors = new System.Windows.Forms.ToolTip(this.components);
            this.tipRemoveIndoor = new System.Windows.Forms.ToolTip(this.components);
            this.grpIndoor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrdIndoors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udsIndoor)).BeginInit();
            this.grpOutdoor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCombRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHydroRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugrdOutdoors)).BeginInit();
            this.SuspendLayout();
            //
            // grpIndoor
            //
            this.grpIndoor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grpIndoor.Controls.Add(this.ugrdIndoors);
            this.grpIndoor.Controls.Add(this.btnAddIndoor);
            this.grpIndoor.Controls.Add(this.btnRemoveIndoor);
            this.grpIndoor.Location = new System.Drawing.Point(12, 8);
            this.grpIndoor.Name = "grpIndoor";
            this.grpIndoor.Size = new System.Drawing.Size(876, 210);
            this.grpIndoor.TabIndex = 0;
            this.grpIndoor.TabStop = false;
            this.grpIndoor.Tag = "30013";
            this.grpIndoor.Text = "Indoor";
            //
            // ugrdIndoors
            //
            this.ugrdIndoors.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ugrdIndoors.DataSource = this.udsIndoor;
            colInId.Hidden = true;
            colInDbid.Hidden = true;
            colInName.Header.Tag = 30035;
            colInName.Header.VisiblePosition = 0;
            colInName.Width = 180;
            colInModelNM.Header.Tag = 30036;
            colInModelNM.Header.VisiblePosition = 1;
            colInModelNM.Width = 150;
            colInCoolingCpct.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            colInCoolingCpct.Format = "0.00";
            colInCoolingCpct.Header.VisiblePosition = 2;
            colInCoolingCpct.Width = 140;
            colInHeatingCpct.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            colInHeatingCpct.Format = "0.00";
            colInHeatingCpct.Header.VisiblePosition = 3;
            colInHeatingCpct.Width = 140;
            colInIsOk.Header.Caption = "OK";
            colInIsOk.Header.VisiblePosition = 4;
            colInIsOk.Width = 50;
            colInOriCoolingCpct.Hidden = true;
            colInOriHeatingCpct.Hidden = true;
            colInClass1.Hidden = true;
            colInIsHydro.Hidden = true;
            colInCoolingCpctVT.Hidden = true;
            colInIsOAPDuct.Hidden = true;
            colInIsDOAS.Hidden = true;
            colInIsWallmounted.Hidden = true;
            bandIndoor.Columns.AddRange(new object[] {
            colInId,
            colInDbid,
            colInName,
            colInModelNM,
            colInCoolingCpct,
            colInOriCoolingCpct,
            colInHeatingCpct,
            colInOriHeatingCpct,
            colInIsOk,
            colInClass1,
            colInIsHydro,
            colInCoolingCpctVT,
            colInIsOAPDuct,
            colInIsDOAS,
            colInIsWallmounted});
            this.ugrdIndoors.DisplayLayout.BandsSerializer.Add(bandIndoor);
            this.ugrdIndoors.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ugrdIndoors.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ugrdIndoors.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ugrdIndoors.Location = new System.Drawing.Point(6, 20);
            this.ugrdIndoors.Name = "ugrdIndoors";
            this.ugrdIndoors.Size = new System.Drawing.Size(820, 182);
            this.ugrdIndoors.TabIndex = 0;
            this.ugrdIndoors.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugrdIndoors_InitializeLayout);
            this.ugrdIndoors.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ugrdIndoors_AfterCellUpdate);
            //
            // udsIndoor
            //
            dataColCoolingCpct.DataType = typeof(double);
            dataColOriCoolingCpct.DataType = typeof(double);
            dataColHeatingCpct.DataType = typeof(double);
            dataColOriHeatingCpct.DataType = typeof(double);
            dataColIsOk.DataType = typeof(bool);
            dataColCoolingCpctVT.DataType = typeof(double);
            this.udsIndoor.Band.Columns.AddRange(new object[] {
            dataColId,
            dataColDbid,
            dataColName,
            dataColModelNM,
            dataColCoolingCpct,
            dataColOriCoolingCpct,
            dataColHeatingCpct,
            dataColOriHeatingCpct,
            dataColIsOk,
            dataColClass1,
            dataColIsHydro,
            dataColCoolingCpctVT,
            dataColIsOAPDuct,
            dataColIsDOAS,
            dataColIsWallmounted});
            this.udsIndoor.Band.Key = "indoor";
            //
            // btnAddIndoor
            //
            this.btnAddIndoor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnAddIndoor.Location = new System.Drawing.Point(832, 20);
            this.btnAddIndoor.Name = "btnAddIndoor";
            this.btnAddIndoor.Size = new System.Drawing.Size(36, 30);
            this.btnAddIndoor.TabIndex = 1;
            this.btnAddIndoor.Text = "+";
            this.btnAddIndoor.UseVisualStyleBackColor = true;
            this.btnAddIndoor.Click += new System.EventHandler(this.btnAddIndoor_Click);
            //
            // btnRemoveIndoor
            //
            this.btnRemoveIndoor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnRemoveIndoor.Location = new System.Drawing.Point(832, 56);
            this.btnRemoveIndoor.Name = "btnRemoveIndoor";
            this.btnRemoveIndoor.Size = new System.Drawing.Size(36, 30);
            this.btnRemoveIndoor.TabIndex = 2;
            this.btnRemoveIndoor.Text = "-";
            this.btnRemoveIndoor.UseVisualStyleBackColor = true;
            this.btnRemoveIndoor.Click += new System.EventHandler(this.btnRemoveIndoor_Click);
            //
            // grpOutdoor
            //
            this.grpOutdoor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grpOutdoor.Controls.Add(this.lblName);
            this.grpOutdoor.Controls.Add(this.txtName);
            this.grpOutdoor.Controls.Add(this.lblClass1);
            this.grpOutdoor.Controls.Add(this.cmbClass1);
            this.grpOutdoor.Controls.Add(this.lblClass2);
            this.grpOutdoor.Controls.Add(this.cmbClass2);
            this.grpOutdoor.Controls.Add(this.lblHvac);
            this.grpOutdoor.Controls.Add(this.cmbHvac);
            this.grpOutdoor.Controls.Add(this.lblClass3);
            this.grpOutdoor.Controls.Add(this.cmbClass3);
            this.grpOutdoor.Controls.Add(this.lblCombRatio);
            this.grpOutdoor.Controls.Add(this.numCombRatio);
            this.grpOutdoor.Controls.Add(this.lblCombRatioUnit);
            this.grpOutdoor.Controls.Add(this.lblHydroRatio);
            this.grpOutdoor.Controls.Add(this.numHydroRatio);
            this.grpOutdoor.Controls.Add(this.lblHydroRatioUnit);
            this.grpOutdoor.Controls.Add(this.chkHySimops);
            this.grpOutdoor.Controls.Add(this.chkApplyHA);
            this.grpOutdoor.Controls.Add(this.chkOpr5);
            this.grpOutdoor.Controls.Add(this.ugrdOutdoors);
            this.grpOutdoor.Controls.Add(this.odSpecBrowser);
            this.grpOutdoor.Location = new System.Drawing.Point(12, 224);
            this.grpOutdoor.Name = "grpOutdoor";
            this.grpOutdoor.Size = new System.Drawing.Size(876, 406);
            this.grpOutdoor.TabIndex = 1;
            this.grpOutdoor.TabStop = false;
            this.grpOutdoor.Tag = "30142";
            this.grpOutdoor.Text = "Outdoor unit";
            //
            // lblName
            //
            this.lblName.Location = new System.Drawing.Point(0, 24);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(146, 20);
            this.lblName.TabIndex = 0;
            this.lblName.Tag = "30035";
            this.lblName.Text = "Name";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtName
            //
            this.txtName.Location = new System.Drawing.Point(150, 24);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(156, 21);
            this.txtName.TabIndex = 1;
            //
            // lblClass1
            //
            this.lblClass1.Location = new System.Drawing.Point(0, 52);
            this.lblClass1.Name = "lblClass1";
            this.lblClass1.Size = new System.Drawing.Size(146, 20);
            this.lblClass1.TabIndex = 2;
            this.lblClass1.Tag = "30109";
            this.lblClass1.Text = "Category";
            this.lblClass1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // cmbClass1
            //
            this.cmbClass1.DisplayMember = "baseNM";
            this.cmbClass1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClass1.FormattingEnabled = true;
            this.cmbClass1.Location = new System.Drawing.Point(150, 52);
            this.cmbClass1.Name = "cmbClass1";
            this.cmbClass1.Size = new System.Drawing.Size(156, 21);
            this.cmbClass1.TabIndex = 3;
            this.cmbClass1.ValueMember = "baseCD";
            this.cmbClass1.SelectedIndexChanged += new System.EventHandler(this.cmbClass1_SelectedIndexChanged);
            //
            // lblClass2
            //
            this.lblClass2.Location = new System.Drawing.Point(0, 80);
            this.lblClass2.Name = "lblClass2";
            this.lblClass2.Size = new System.Drawing.Size(146, 20);
            this.lblClass2.TabIndex = 4;
            this.lblClass2.Tag = "30040";
            this.lblClass2.Text = "Type";
            this.lblClass2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // cmbClass2
            //
            this.cmbClass2.DisplayMember = "name";
            this.cmbClass2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClass2.FormattingEnabled = true;
            this.cmbClass2.Location = new System.Drawing.Point(150, 80);
            this.cmbClass2.Name = "cmbClass2";
            this.cmbClass2.Size = new System.Drawing.Size(156, 21);
            this.cmbClass2.TabIndex = 5;
            this.cmbClass2.ValueMember = "baseCD";
            this.cmbClass2.SelectedIndexChanged += new System.EventHandler(this.cmbClass2_SelectedIndexChanged);
            //
            // lblHvac
            //
            this.lblHvac.Location = new System.Drawing.Point(0, 108);
            this.lblHvac.Name = "lblHvac";
            this.lblHvac.Size = new System.Drawing.Size(146, 20);
            this.lblHvac.TabIndex = 6;
            this.lblHvac.Tag = "30110";
            this.lblHvac.Text = "HVAC type";
            this.lblHvac.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // cmbHvac
            //
            this.cmbHvac.DisplayMember = "baseNM";
            this.cmbHvac.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHvac.FormattingEnabled = true;
            this.cmbHvac.Location = new System.Drawing.Point(150, 108);
            this.cmbHvac.Name = "cmbHvac";
            this.cmbHvac.Size = new System.Drawing.Size(156, 21);
            this.cmbHvac.TabIndex = 7;
            this.cmbHvac.ValueMember = "baseCD";
            this.cmbHvac.SelectedIndexChanged += new System.EventHandler(this.cmbHvac_SelectedIndexChanged);
            //
            // lblClass3
            //
            this.lblClass3.Location = new System.Drawing.Point(0, 136);
            this.lblClass3.Name = "lblClass3";
            this.lblClass3.Size = new System.Drawing.Size(146, 20);
            this.lblClass3.TabIndex = 8;
            this.lblClass3.Tag = "31301";
            this.lblClass3.Text = "Series";
            this.lblClass3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // cmbClass3
            //
            this.cmbClass3.DisplayMember = "baseNM";
            this.cmbClass3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClass3.FormattingEnabled = true;
            this.cmbClass3.Location = new System.Drawing.Point(150, 136);
            this.cmbClass3.Name = "cmbClass3";
            this.cmbClass3.Size = new System.Drawing.Size(156, 21);
            this.cmbClass3.TabIndex = 9;
            this.cmbClass3.ValueMember = "baseCD";
            this.cmbClass3.SelectedIndexChanged += new System.EventHandler(this.cmbClass3_SelectedIndexChanged);
            //
            // lblCombRatio
            //
            this.lblCombRatio.Location = new System.Drawing.Point(0, 168);
            this.lblCombRatio.Name = "lblCombRatio";
            this.lblCombRatio.Size = new System.Drawing.Size(146, 20);
            this.lblCombRatio.TabIndex = 10;
            this.lblCombRatio.Tag = "30062";
            this.lblCombRatio.Text = "Combination ratio";
            this.lblCombRatio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // numCombRatio
            //
            this.numCombRatio.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.numCombRatio.Location = new System.Drawing.Point(150, 168);
            this.numCombRatio.Maximum = new decimal(new int[] { 130, 0, 0, 0 });
            this.numCombRatio.Name = "numCombRatio";
            this.numCombRatio.Size = new System.Drawing.Size(80, 21);
            this.numCombRatio.TabIndex = 11;
            this.numCombRatio.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.numCombRatio.ValueChanged += new System.EventHandler(this.numCombRatio_ValueChanged);
            //
            // lblCombRatioUnit
            //
            this.lblCombRatioUnit.AutoSize = true;
            this.lblCombRatioUnit.Location = new System.Drawing.Point(234, 171);
            this.lblCombRatioUnit.Name = "lblCombRatioUnit";
            this.lblCombRatioUnit.Size = new System.Drawing.Size(15, 13);
            this.lblCombRatioUnit.TabIndex = 12;
            this.lblCombRatioUnit.Text = "%";
            //
            // lblHydroRatio
            //
            this.lblHydroRatio.Location = new System.Drawing.Point(0, 196);
            this.lblHydroRatio.Name = "lblHydroRatio";
            this.lblHydroRatio.Size = new System.Drawing.Size(146, 20);
            this.lblHydroRatio.TabIndex = 13;
            this.lblHydroRatio.Tag = "31302";
            this.lblHydroRatio.Text = "Hydro ratio";
            this.lblHydroRatio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // numHydroRatio
            //
            this.numHydroRatio.Enabled = false;
            this.numHydroRatio.Location = new System.Drawing.Point(150, 196);
            this.numHydroRatio.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.numHydroRatio.Name = "numHydroRatio";
            this.numHydroRatio.Size = new System.Drawing.Size(80, 21);
            this.numHydroRatio.TabIndex = 14;
            this.numHydroRatio.Value = new decimal(new int[] { 80, 0, 0, 0 });
            this.numHydroRatio.ValueChanged += new System.EventHandler(this.numHydroRatio_ValueChanged);
            //
            // lblHydroRatioUnit
            //
            this.lblHydroRatioUnit.AutoSize = true;
            this.lblHydroRatioUnit.Location = new System.Drawing.Point(234, 199);
            this.lblHydroRatioUnit.Name = "lblHydroRatioUnit";
            this.lblHydroRatioUnit.Size = new System.Drawing.Size(15, 13);
            this.lblHydroRatioUnit.TabIndex = 15;
            this.lblHydroRatioUnit.Text = "%";
            //
            // chkHySimops
            //
            this.chkHySimops.Checked = true;
            this.chkHySimops.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHySimops.Location = new System.Drawing.Point(16, 226);
            this.chkHySimops.Name = "chkHySimops";
            this.chkHySimops.Size = new System.Drawing.Size(288, 20);
            this.chkHySimops.TabIndex = 16;
            this.chkHySimops.Tag = "31303";
            this.chkHySimops.Text = "Hydro units run with the indoor units";
            this.chkHySimops.UseVisualStyleBackColor = true;
            this.chkHySimops.CheckedChanged += new System.EventHandler(this.chkHydroDrive_CheckedChanged);
            //
            // chkApplyHA
            //
            this.chkApplyHA.Enabled = false;
            this.chkApplyHA.Location = new System.Drawing.Point(16, 250);
            this.chkApplyHA.Name = "chkApplyHA";
            this.chkApplyHA.Size = new System.Drawing.Size(288, 20);
            this.chkApplyHA.TabIndex = 17;
            this.chkApplyHA.Tag = "31304";
            this.chkApplyHA.Text = "High ambient cooling capacity";
            this.chkApplyHA.UseVisualStyleBackColor = true;
            this.chkApplyHA.CheckStateChanged += new System.EventHandler(this.chkApplyHA_CheckStateChanged);
            //
            // chkOpr5
            //
            this.chkOpr5.Enabled = false;
            this.chkOpr5.Location = new System.Drawing.Point(16, 274);
            this.chkOpr5.Name = "chkOpr5";
            this.chkOpr5.Size = new System.Drawing.Size(288, 20);
            this.chkOpr5.TabIndex = 18;
            this.chkOpr5.Tag = "31305";
            this.chkOpr5.Text = "Operation capacity option 5";
            this.chkOpr5.UseVisualStyleBackColor = true;
            this.chkOpr5.CheckedChanged += new System.EventHandler(this.chkOpr5_CheckedChanged);
            //
            // ugrdOutdoors
            //
            this.ugrdOutdoors.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            colOutdoorID.Hidden = true;
            colOdModelNM.Header.Tag = 30036;
            colOdModelNM.Header.VisiblePosition = 0;
            colOdModelNM.Width = 90;
            colOdCoolingCpct.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            colOdCoolingCpct.Format = "0.00";
            colOdCoolingCpct.Header.Tag = 30033;
            colOdCoolingCpct.Header.VisiblePosition = 1;
            colOdCoolingCpct.RowLayoutColumnInfo.ParentGroupKey = "CpctGroup";
            colOdCoolingCpct.Width = 62;
            colOdHeatingCpct.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            colOdHeatingCpct.Format = "0.00";
            colOdHeatingCpct.Header.Tag = 30034;
            colOdHeatingCpct.Header.VisiblePosition = 2;
            colOdHeatingCpct.RowLayoutColumnInfo.ParentGroupKey = "CpctGroup";
            colOdHeatingCpct.Width = 62;
            colOdPowerSpec.Header.Tag = 30114;
            colOdPowerSpec.Header.VisiblePosition = 3;
            colOdPowerSpec.Width = 80;
            colOdCbRateCool.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            colOdCbRateCool.Header.Tag = 30033;
            colOdCbRateCool.Header.VisiblePosition = 4;
            colOdCbRateCool.RowLayoutColumnInfo.ParentGroupKey = "IdGroup";
            colOdCbRateCool.Width = 62;
            colOdCbRateHeat.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            colOdCbRateHeat.Header.Tag = 30034;
            colOdCbRateHeat.Header.VisiblePosition = 5;
            colOdCbRateHeat.RowLayoutColumnInfo.ParentGroupKey = "IdGroup";
            colOdCbRateHeat.Width = 62;
            colOdCbHydroRateCool.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            colOdCbHydroRateCool.Header.Tag = 30033;
            colOdCbHydroRateCool.Header.VisiblePosition = 6;
            colOdCbHydroRateCool.RowLayoutColumnInfo.ParentGroupKey = "HyGroup";
            colOdCbHydroRateCool.Width = 62;
            colOdCbHydroRateHeat.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            colOdCbHydroRateHeat.Header.Tag = 30034;
            colOdCbHydroRateHeat.Header.VisiblePosition = 7;
            colOdCbHydroRateHeat.RowLayoutColumnInfo.ParentGroupKey = "HyGroup";
            colOdCbHydroRateHeat.Width = 62;
            colOdSaleState.Header.Tag = 30065;
            colOdSaleState.Header.VisiblePosition = 8;
            colOdSaleState.Width = 70;
            colOdOrderField.Hidden = true;
            bandOutdoor.Columns.AddRange(new object[] {
            colOutdoorID,
            colOdModelNM,
            colOdCoolingCpct,
            colOdHeatingCpct,
            colOdPowerSpec,
            colOdCbRateCool,
            colOdCbRateHeat,
            colOdOrderField,
            colOdSaleState,
            colOdCbHydroRateCool,
            colOdCbHydroRateHeat});
            groupCpct.Header.Tag = 30074;
            groupCpct.Key = "CpctGroup";
            groupId.Header.Tag = 30062;
            groupId.Key = "IdGroup";
            groupHy.Header.Tag = 31302;
            groupHy.Key = "HyGroup";
            bandOutdoor.Groups.AddRange(new Infragistics.Win.UltraWinGrid.UltraGridGroup[] {
            groupCpct,
            groupId,
            groupHy});
            bandOutdoor.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
            this.ugrdOutdoors.DisplayLayout.BandsSerializer.Add(bandOutdoor);
            this.ugrdOutdoors.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ugrdOutdoors.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ugrdOutdoors.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ugrdOutdoors.Location = new System.Drawing.Point(312, 20);
            this.ugrdOutdoors.Name = "ugrdOutdoors";
            this.ugrdOutdoors.Size = new System.Drawing.Size(556, 170);
            this.ugrdOutdoors.TabIndex = 19;
            this.ugrdOutdoors.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugrdOutdoors_InitializeLayout);
            this.ugrdOutdoors.AfterRowActivate += new System.EventHandler(this.ugrdOutdoors_AfterRowActivate);
            //
            // odSpecBrowser
            //
            this.odSpecBrowser.AllowWebBrowserDrop = false;
            this.odSpecBrowser.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.odSpecBrowser.IsWebBrowserContextMenuEnabled = false;
            this.odSpecBrowser.Location = new System.Drawing.Point(312, 196);
            this.odSpecBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.odSpecBrowser.Name = "odSpecBrowser";
            this.odSpecBrowser.Size = new System.Drawing.Size(556, 202);
            this.odSpecBrowser.TabIndex = 20;
            this.odSpecBrowser.WebBrowserShortcutsEnabled = false;
            //
            // lblStatus
            //
            this.lblStatus.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblStatus.ForeColor = System.Drawing.Color.Red;
            this.lblStatus.Location = new System.Drawing.Point(12, 640);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(640, 36);
            this.lblStatus.TabIndex = 2;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // btnOK
            //
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Location = new System.Drawing.Point(662, 640);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(110, 36);
            this.btnOK.TabIndex = 3;
            this.btnOK.Tag = "30052";
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // btnClose
            //
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnClose.Location = new System.Drawing.Point(778, 640);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(110, 36);
            this.btnClose.TabIndex = 4;
            this.btnClose.Tag = "30053";
            this.btnClose.Text = "Cancel";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            // NewOutdoor
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(900, 686);
            this.Controls.Add(this.grpIndoor);
            this.Controls.Add(this.grpOutdoor);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewOutdoor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "30142";
            this.Text = "Outdoor unit";
            this.Load += new System.EventHandler(this.NewOutdoor_Load);
            this.grpIndoor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ugrdIndoors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udsIndoor)).EndInit();
            this.grpOutdoor.ResumeLayout(false);
            this.grpOutdoor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCombRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHydroRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugrdOutdoors)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox grpIndoor;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugrdIndoors;
        internal Infragistics.Win.UltraWinDataSource.UltraDataSource udsIndoor;
        private System.Windows.Forms.Button btnAddIndoor;
        private System.Windows.Forms.Button btnRemoveIndoor;
        private System.Windows.Forms.GroupBox grpOutdoor;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblClass1;
        private System.Windows.Forms.ComboBox cmbClass1;
        private System.Windows.Forms.Label lblClass2;
        private System.Windows.Forms.ComboBox cmbClass2;
        private System.Windows.Forms.Label lblHvac;
        private System.Windows.Forms.ComboBox cmbHvac;
        private System.Windows.Forms.Label lblClass3;
        private System.Windows.Forms.ComboBox cmbClass3;
        private System.Windows.Forms.Label lblCombRatio;
        private System.Windows.Forms.NumericUpDown numCombRatio;
        private System.Windows.Forms.Label lblCombRatioUnit;
        private System.Windows.Forms.Label lblHydroRatio;
        private System.Windows.Forms.NumericUpDown numHydroRatio;
        private System.Windows.Forms.Label lblHydroRatioUnit;
        private System.Windows.Forms.CheckBox chkHySimops;
        private System.Windows.Forms.CheckBox chkApplyHA;
        private System.Windows.Forms.CheckBox chkOpr5;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugrdOutdoors;
        private System.Windows.Forms.WebBrowser odSpecBrowser;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ToolTip tipAddIndoors;
        private System.Windows.Forms.ToolTip tipRemoveIndoor;
    }
}
