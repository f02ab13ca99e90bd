namespace DVMPro.Forms
{
    partial class AbilityRevGeneralHydroNoSimops
    {
        protected System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand bandIndoor = new Infragistics.Win.UltraWinGrid.UltraGridBand("indoor", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn indColId = new Infragistics.Win.UltraWinGrid.UltraGridColumn("id");
            Infragistics.Win.UltraWinGrid.UltraGridColumn indColIndoorID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("indoorID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn indColInName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("inName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn indColInModelNM = new Infragistics.Win.UltraWinGrid.UltraGridColumn("inModelNM");
            Infragistics.Win.UltraWinGrid.UltraGridColumn indColAHUType = new Infragistics.Win.UltraWinGrid.UltraGridColumn("AHUType");
            Infragistics.Win.UltraWinGrid.UltraGridColumn indColAirflowMode = new Infragistics.Win.UltraWinGrid.UltraGridColumn("airflowMode");
            Infragistics.Win.UltraWinGrid.UltraGridColumn indColCoolingTempWB = new Infragistics.Win.UltraWinGrid.UltraGridColumn("coolingTempWB");
            Infragistics.Win.UltraWinGrid.UltraGridColumn indColHeatingTempDB = new Infragistics.Win.UltraWinGrid.UltraGridColumn("heatingTempDB");
            Infragistics.Win.UltraWinGrid.UltraGridColumn indColCoolingTC = new Infragistics.Win.UltraWinGrid.UltraGridColumn("coolingTC");
            Infragistics.Win.UltraWinGrid.UltraGridColumn indColCoolingSHC = new Infragistics.Win.UltraWinGrid.UltraGridColumn("coolingSHC");
            Infragistics.Win.UltraWinGrid.UltraGridColumn indColHeatingTC = new Infragistics.Win.UltraWinGrid.UltraGridColumn("heatingTC");
            Infragistics.Win.UltraWinGrid.UltraGridColumn indColSCoolingTC = new Infragistics.Win.UltraWinGrid.UltraGridColumn("sCoolingTC");
            Infragistics.Win.UltraWinGrid.UltraGridColumn indColSCoolingSHC = new Infragistics.Win.UltraWinGrid.UltraGridColumn("sCoolingSHC");
            Infragistics.Win.UltraWinGrid.UltraGridColumn indColSHeatingTC = new Infragistics.Win.UltraWinGrid.UltraGridColumn("sHeatingTC");
            Infragistics.Win.UltraWinGrid.UltraGridColumn indColSMaxCtc = new Infragistics.Win.UltraWinGrid.UltraGridColumn("sMaxCtc");
            Infragistics.Win.UltraWinGrid.UltraGridColumn indColSMaxCshc = new Infragistics.Win.UltraWinGrid.UltraGridColumn("sMaxCshc");
            Infragistics.Win.UltraWinGrid.UltraGridColumn indColSMaxHtc = new Infragistics.Win.UltraWinGrid.UltraGridColumn("sMaxHtc");
            Infragistics.Win.UltraWinGrid.UltraGridColumn indColFanAirflowHigh = new Infragistics.Win.UltraWinGrid.UltraGridColumn("fanAirflowHigh");
            Infragistics.Win.UltraWinGrid.UltraGridColumn indColFanAirflowMid = new Infragistics.Win.UltraWinGrid.UltraGridColumn("fanAirflowMid");
            Infragistics.Win.UltraWinGrid.UltraGridColumn indColFanAirflowLow = new Infragistics.Win.UltraWinGrid.UltraGridColumn("fanAirflowLow");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn indDataId = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("id");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn indDataIndoorID = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("indoorID");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn indDataInName = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("inName");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn indDataInModelNM = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("inModelNM");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn indDataAHUType = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("AHUType");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn indDataAirflowMode = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("airflowMode");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn indDataCoolingTempWB = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("coolingTempWB");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn indDataHeatingTempDB = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("heatingTempDB");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn indDataCoolingTC = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("coolingTC");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn indDataCoolingSHC = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("coolingSHC");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn indDataHeatingTC = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("heatingTC");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn indDataSCoolingTC = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("sCoolingTC");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn indDataSCoolingSHC = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("sCoolingSHC");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn indDataSHeatingTC = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("sHeatingTC");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn indDataSMaxCtc = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("sMaxCtc");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn indDataSMaxCshc = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("sMaxCshc");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn indDataSMaxHtc = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("sMaxHtc");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn indDataFanAirflowHigh = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("fanAirflowHigh");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn indDataFanAirflowMid = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("fanAirflowMid");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn indDataFanAirflowLow = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("fanAirflowLow");
            Infragistics.Win.UltraWinGrid.UltraGridGroup indGroupCond = new Infragistics.Win.UltraWinGrid.UltraGridGroup("condGroup", 1);
            Infragistics.Win.UltraWinGrid.UltraGridGroup indGroupRated = new Infragistics.Win.UltraWinGrid.UltraGridGroup("ratedGroup", 2);
            Infragistics.Win.UltraWinGrid.UltraGridGroup indGroupSim = new Infragistics.Win.UltraWinGrid.UltraGridGroup("simGroup", 3);
            Infragistics.Win.UltraWinGrid.UltraGridBand bandHydro = new Infragistics.Win.UltraWinGrid.UltraGridBand("hydro", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn hydColId = new Infragistics.Win.UltraWinGrid.UltraGridColumn("id");
            Infragistics.Win.UltraWinGrid.UltraGridColumn hydColIndoorID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("indoorID");
            Infragistics.Win.UltraWinGrid.UltraGridColumn hydColInName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("inName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn hydColInModelNM = new Infragistics.Win.UltraWinGrid.UltraGridColumn("inModelNM");
            Infragistics.Win.UltraWinGrid.UltraGridColumn hydColHyMode = new Infragistics.Win.UltraWinGrid.UltraGridColumn("hyMode");
            Infragistics.Win.UltraWinGrid.UltraGridColumn hydColCoolingTC = new Infragistics.Win.UltraWinGrid.UltraGridColumn("coolingTC");
            Infragistics.Win.UltraWinGrid.UltraGridColumn hydColHeatingTC = new Infragistics.Win.UltraWinGrid.UltraGridColumn("heatingTC");
            Infragistics.Win.UltraWinGrid.UltraGridColumn hydColOutTempCooling = new Infragistics.Win.UltraWinGrid.UltraGridColumn("outTempCooling");
            Infragistics.Win.UltraWinGrid.UltraGridColumn hydColOutTempHeating = new Infragistics.Win.UltraWinGrid.UltraGridColumn("outTempHeating");
            Infragistics.Win.UltraWinGrid.UltraGridColumn hydColCoolingLPM = new Infragistics.Win.UltraWinGrid.UltraGridColumn("coolingLPM");
            Infragistics.Win.UltraWinGrid.UltraGridColumn hydColHeatingLPM = new Infragistics.Win.UltraWinGrid.UltraGridColumn("heatingLPM");
            Infragistics.Win.UltraWinGrid.UltraGridColumn hydColMinFlowRate = new Infragistics.Win.UltraWinGrid.UltraGridColumn("minFlowRate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn hydColMaxFlowRate = new Infragistics.Win.UltraWinGrid.UltraGridColumn("maxFlowRate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn hydColSCoolingTC = new Infragistics.Win.UltraWinGrid.UltraGridColumn("sCoolingTC");
            Infragistics.Win.UltraWinGrid.UltraGridColumn hydColSHeatingTC = new Infragistics.Win.UltraWinGrid.UltraGridColumn("sHeatingTC");
            Infragistics.Win.UltraWinGrid.UltraGridColumn hydColSMaxCtc = new Infragistics.Win.UltraWinGrid.UltraGridColumn("sMaxCtc");
            Infragistics.Win.UltraWinGrid.UltraGridColumn hydColSMaxHtc = new Infragistics.Win.UltraWinGrid.UltraGridColumn("sMaxHtc");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn hydDataId = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("id");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn hydDataIndoorID = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("indoorID");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn hydDataInName = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("inName");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn hydDataInModelNM = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("inModelNM");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn hydDataHyMode = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("hyMode");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn hydDataCoolingTC = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("coolingTC");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn hydDataHeatingTC = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("heatingTC");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn hydDataOutTempCooling = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("outTempCooling");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn hydDataOutTempHeating = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("outTempHeating");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn hydDataCoolingLPM = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("coolingLPM");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn hydDataHeatingLPM = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("heatingLPM");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn hydDataMinFlowRate = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("minFlowRate");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn hydDataMaxFlowRate = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("maxFlowRate");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn hydDataSCoolingTC = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("sCoolingTC");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn hydDataSHeatingTC = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("sHeatingTC");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn hydDataSMaxCtc = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("sMaxCtc");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn hydDataSMaxHtc = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("sMaxHtc");
            Infragistics.Win.UltraWinGrid.UltraGridGroup hydGroupRated = new Infragistics.Win.UltraWinGrid.UltraGridGroup("ratedGroup", 4);
            Infragistics.Win.UltraWinGrid.UltraGridGroup hydGroupWater = new Infragistics.Win.UltraWinGrid.UltraGridGroup("waterGroup", 5);
            Infragistics.Win.UltraWinGrid.UltraGridGroup hydGroupFlow = new Infragistics.Win.UltraWinGrid.UltraGridGroup("flowGroup", 6);
            Infragistics.Win.UltraWinGrid.UltraGridGroup hydGroupSim = new Infragistics.Win.UltraWinGrid.UltraGridGroup("simGroup", 7);
            this.groupCooling = new System.Windows.Forms.GroupBox();
            this.lblCoolOdr = new System.Windows.Forms.Label();
            this.lblOdrCdbt = new System.Windows.Forms.Label();
            this.txtOdrCdbt = new System.Windows.Forms.TextBox();
            this.lblTempUnit1 = new System.Windows.Forms.Label();
            this.lblCoolIdr = new System.Windows.Forms.Label();
            this.lblIdrCwbt = new System.Windows.Forms.Label();
            this.txtIdrCwbt = new System.Windows.Forms.TextBox();
            this.lblTempUnit2 = new System.Windows.Forms.Label();
            this.groupHeating = new System.Windows.Forms.GroupBox();
            this.lblHeatOdr = new System.Windows.Forms.Label();
            this.lblOdrHdbt = new System.Windows.Forms.Label();
            this.txtOdrHdbt = new System.Windows.Forms.TextBox();
            this.lblTempUnit3 = new System.Windows.Forms.Label();
            this.lblHeatIdr = new System.Windows.Forms.Label();
            this.lblIdrHdbt = new System.Windows.Forms.Label();
            this.txtIdrHdbt = new System.Windows.Forms.TextBox();
            this.lblTempUnit4 = new System.Windows.Forms.Label();
            this.groupPiping = new System.Windows.Forms.GroupBox();
            this.lblPipingLength = new System.Windows.Forms.Label();
            this.unumPipingLength = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblLengthUnit1 = new System.Windows.Forms.Label();
            this.lblPipingHeight = new System.Windows.Forms.Label();
            this.unumPipingHeight = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblLengthUnit2 = new System.Windows.Forms.Label();
            this.chkAltitude = new System.Windows.Forms.CheckBox();
            this.txtAltitude = new System.Windows.Forms.TextBox();
            this.lblLengthUnit3 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupOutdoor = new System.Windows.Forms.GroupBox();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.lblOdrResult = new System.Windows.Forms.Label();
            this.groupIndoor = new System.Windows.Forms.GroupBox();
            this.ugrdIndoors = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.udsIndoor = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.groupHydro = new System.Windows.Forms.GroupBox();
            this.ugrdHydro = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.udsHydro = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
            this.btnCalc = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupCooling.SuspendLayout();
            this.groupHeating.SuspendLayout();
            this.groupPiping.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unumPipingLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unumPipingHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupOutdoor.SuspendLayout();
            this.groupIndoor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrdIndoors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udsIndoor)).BeginInit();
            this.groupHydro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrdHydro)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.udsHydro)).BeginInit();
            this.SuspendLayout();
            //
            // groupCooling
            //
            this.groupCooling.Controls.Add(this.lblCoolOdr);
            this.groupCooling.Controls.Add(this.lblOdrCdbt);
            this.groupCooling.Controls.Add(this.txtOdrCdbt);
            this.groupCooling.Controls.Add(this.lblTempUnit1);
            this.groupCooling.Controls.Add(this.lblCoolIdr);
            this.groupCooling.Controls.Add(this.lblIdrCwbt);
            this.groupCooling.Controls.Add(this.txtIdrCwbt);
            this.groupCooling.Controls.Add(this.lblTempUnit2);
            this.groupCooling.Location = new System.Drawing.Point(12, 8);
            this.groupCooling.Name = "groupCooling";
            this.groupCooling.Size = new System.Drawing.Size(330, 80);
            this.groupCooling.TabIndex = 0;
            this.groupCooling.TabStop = false;
            this.groupCooling.Tag = "30616";
            this.groupCooling.Text = "Cooling design condition";
            //
            // lblCoolOdr
            //
            this.lblCoolOdr.Location = new System.Drawing.Point(6, 22);
            this.lblCoolOdr.Name = "lblCoolOdr";
            this.lblCoolOdr.Size = new System.Drawing.Size(58, 20);
            this.lblCoolOdr.TabIndex = 1;
            this.lblCoolOdr.Tag = "30014";
            this.lblCoolOdr.Text = "Outdoor";
            this.lblCoolOdr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblOdrCdbt
            //
            this.lblOdrCdbt.Location = new System.Drawing.Point(66, 22);
            this.lblOdrCdbt.Name = "lblOdrCdbt";
            this.lblOdrCdbt.Size = new System.Drawing.Size(180, 20);
            this.lblOdrCdbt.TabIndex = 2;
            this.lblOdrCdbt.Tag = "30056";
            this.lblOdrCdbt.Text = "Dry bulb";
            this.lblOdrCdbt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtOdrCdbt
            //
            this.txtOdrCdbt.Location = new System.Drawing.Point(250, 22);
            this.txtOdrCdbt.Name = "txtOdrCdbt";
            this.txtOdrCdbt.Size = new System.Drawing.Size(46, 21);
            this.txtOdrCdbt.TabIndex = 3;
            this.txtOdrCdbt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // lblTempUnit1
            //
            this.lblTempUnit1.AutoSize = true;
            this.lblTempUnit1.Location = new System.Drawing.Point(300, 25);
            this.lblTempUnit1.Name = "lblTempUnit1";
            this.lblTempUnit1.TabIndex = 4;
            this.lblTempUnit1.Tag = "30421";
            this.lblTempUnit1.Text = "°C";
            //
            // lblCoolIdr
            //
            this.lblCoolIdr.Location = new System.Drawing.Point(6, 50);
            this.lblCoolIdr.Name = "lblCoolIdr";
            this.lblCoolIdr.Size = new System.Drawing.Size(58, 20);
            this.lblCoolIdr.TabIndex = 5;
            this.lblCoolIdr.Tag = "30013";
            this.lblCoolIdr.Text = "Indoor";
            this.lblCoolIdr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblIdrCwbt
            //
            this.lblIdrCwbt.Location = new System.Drawing.Point(66, 50);
            this.lblIdrCwbt.Name = "lblIdrCwbt";
            this.lblIdrCwbt.Size = new System.Drawing.Size(180, 20);
            this.lblIdrCwbt.TabIndex = 6;
            this.lblIdrCwbt.Tag = "30057";
            this.lblIdrCwbt.Text = "Wet bulb";
            this.lblIdrCwbt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtIdrCwbt
            //
            this.txtIdrCwbt.Location = new System.Drawing.Point(250, 50);
            this.txtIdrCwbt.Name = "txtIdrCwbt";
            this.txtIdrCwbt.Size = new System.Drawing.Size(46, 21);
            this.txtIdrCwbt.TabIndex = 7;
            this.txtIdrCwbt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIdrCwbt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IndoorDesignConditions_KeyDown);
            //
            // lblTempUnit2
            //
            this.lblTempUnit2.AutoSize = true;
            this.lblTempUnit2.Location = new System.Drawing.Point(300, 53);
            this.lblTempUnit2.Name = "lblTempUnit2";
            this.lblTempUnit2.TabIndex = 8;
            this.lblTempUnit2.Tag = "30421";
            this.lblTempUnit2.Text = "°C";
            //
            // groupHeating
            //
            this.groupHeating.Controls.Add(this.lblHeatOdr);
            this.groupHeating.Controls.Add(this.lblOdrHdbt);
            this.groupHeating.Controls.Add(this.txtOdrHdbt);
            this.groupHeating.Controls.Add(this.lblTempUnit3);
            this.groupHeating.Controls.Add(this.lblHeatIdr);
            this.groupHeating.Controls.Add(this.lblIdrHdbt);
            this.groupHeating.Controls.Add(this.txtIdrHdbt);
            this.groupHeating.Controls.Add(this.lblTempUnit4);
            this.groupHeating.Location = new System.Drawing.Point(12, 92);
            this.groupHeating.Name = "groupHeating";
            this.groupHeating.Size = new System.Drawing.Size(330, 80);
            this.groupHeating.TabIndex = 1;
            this.groupHeating.TabStop = false;
            this.groupHeating.Tag = "30617";
            this.groupHeating.Text = "Heating design condition";
            //
            // lblHeatOdr
            //
            this.lblHeatOdr.Location = new System.Drawing.Point(6, 22);
            this.lblHeatOdr.Name = "lblHeatOdr";
            this.lblHeatOdr.Size = new System.Drawing.Size(58, 20);
            this.lblHeatOdr.TabIndex = 1;
            this.lblHeatOdr.Tag = "30014";
            this.lblHeatOdr.Text = "Outdoor";
            this.lblHeatOdr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblOdrHdbt
            //
            this.lblOdrHdbt.Location = new System.Drawing.Point(66, 22);
            this.lblOdrHdbt.Name = "lblOdrHdbt";
            this.lblOdrHdbt.Size = new System.Drawing.Size(180, 20);
            this.lblOdrHdbt.TabIndex = 2;
            this.lblOdrHdbt.Tag = "30056";
            this.lblOdrHdbt.Text = "Dry bulb";
            this.lblOdrHdbt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtOdrHdbt
            //
            this.txtOdrHdbt.Location = new System.Drawing.Point(250, 22);
            this.txtOdrHdbt.Name = "txtOdrHdbt";
            this.txtOdrHdbt.Size = new System.Drawing.Size(46, 21);
            this.txtOdrHdbt.TabIndex = 3;
            this.txtOdrHdbt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // lblTempUnit3
            //
            this.lblTempUnit3.AutoSize = true;
            this.lblTempUnit3.Location = new System.Drawing.Point(300, 25);
            this.lblTempUnit3.Name = "lblTempUnit3";
            this.lblTempUnit3.TabIndex = 4;
            this.lblTempUnit3.Tag = "30421";
            this.lblTempUnit3.Text = "°C";
            //
            // lblHeatIdr
            //
            this.lblHeatIdr.Location = new System.Drawing.Point(6, 50);
            this.lblHeatIdr.Name = "lblHeatIdr";
            this.lblHeatIdr.Size = new System.Drawing.Size(58, 20);
            this.lblHeatIdr.TabIndex = 5;
            this.lblHeatIdr.Tag = "30013";
            this.lblHeatIdr.Text = "Indoor";
            this.lblHeatIdr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblIdrHdbt
            //
            this.lblIdrHdbt.Location = new System.Drawing.Point(66, 50);
            this.lblIdrHdbt.Name = "lblIdrHdbt";
            this.lblIdrHdbt.Size = new System.Drawing.Size(180, 20);
            this.lblIdrHdbt.TabIndex = 6;
            this.lblIdrHdbt.Tag = "30056";
            this.lblIdrHdbt.Text = "Dry bulb";
            this.lblIdrHdbt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtIdrHdbt
            //
            this.txtIdrHdbt.Location = new System.Drawing.Point(250, 50);
            this.txtIdrHdbt.Name = "txtIdrHdbt";
            this.txtIdrHdbt.Size = new System.Drawing.Size(46, 21);
            this.txtIdrHdbt.TabIndex = 7;
            this.txtIdrHdbt.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIdrHdbt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.IndoorDesignConditions_KeyDown);
            //
            // lblTempUnit4
            //
            this.lblTempUnit4.AutoSize = true;
            this.lblTempUnit4.Location = new System.Drawing.Point(300, 53);
            this.lblTempUnit4.Name = "lblTempUnit4";
            this.lblTempUnit4.TabIndex = 8;
            this.lblTempUnit4.Tag = "30421";
            this.lblTempUnit4.Text = "°C";
            //
            // groupPiping
            //
            this.groupPiping.Controls.Add(this.lblPipingLength);
            this.groupPiping.Controls.Add(this.unumPipingLength);
            this.groupPiping.Controls.Add(this.lblLengthUnit1);
            this.groupPiping.Controls.Add(this.lblPipingHeight);
            this.groupPiping.Controls.Add(this.unumPipingHeight);
            this.groupPiping.Controls.Add(this.lblLengthUnit2);
            this.groupPiping.Controls.Add(this.chkAltitude);
            this.groupPiping.Controls.Add(this.txtAltitude);
            this.groupPiping.Controls.Add(this.lblLengthUnit3);
            this.groupPiping.Location = new System.Drawing.Point(348, 8);
            this.groupPiping.Name = "groupPiping";
            this.groupPiping.Size = new System.Drawing.Size(264, 164);
            this.groupPiping.TabIndex = 2;
            this.groupPiping.TabStop = false;
            this.groupPiping.Tag = "30015";
            this.groupPiping.Text = "Piping";
            //
            // lblPipingLength
            //
            this.lblPipingLength.Location = new System.Drawing.Point(6, 24);
            this.lblPipingLength.Name = "lblPipingLength";
            this.lblPipingLength.Size = new System.Drawing.Size(120, 20);
            this.lblPipingLength.TabIndex = 0;
            this.lblPipingLength.Tag = "30105";
            this.lblPipingLength.Text = "Pipe length";
            this.lblPipingLength.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // unumPipingLength
            //
            this.unumPipingLength.Location = new System.Drawing.Point(130, 24);
            this.unumPipingLength.MaskInput = "{LOC}nnn.nn";
            this.unumPipingLength.MinValue = 0;
            this.unumPipingLength.Name = "unumPipingLength";
            this.unumPipingLength.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.unumPipingLength.PromptChar = ' ';
            this.unumPipingLength.Size = new System.Drawing.Size(70, 21);
            this.unumPipingLength.TabIndex = 1;
            //
            // lblLengthUnit1
            //
            this.lblLengthUnit1.AutoSize = true;
            this.lblLengthUnit1.Location = new System.Drawing.Point(204, 27);
            this.lblLengthUnit1.Name = "lblLengthUnit1";
            this.lblLengthUnit1.TabIndex = 2;
            this.lblLengthUnit1.Tag = "30422";
            this.lblLengthUnit1.Text = "m";
            //
            // lblPipingHeight
            //
            this.lblPipingHeight.Location = new System.Drawing.Point(6, 56);
            this.lblPipingHeight.Name = "lblPipingHeight";
            this.lblPipingHeight.Size = new System.Drawing.Size(120, 20);
            this.lblPipingHeight.TabIndex = 3;
            this.lblPipingHeight.Tag = "30106";
            this.lblPipingHeight.Text = "Height difference";
            this.lblPipingHeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // unumPipingHeight
            //
            this.unumPipingHeight.Location = new System.Drawing.Point(130, 56);
            this.unumPipingHeight.MaskInput = "{LOC}nnn.nn";
            this.unumPipingHeight.MinValue = 0;
            this.unumPipingHeight.Name = "unumPipingHeight";
            this.unumPipingHeight.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
            this.unumPipingHeight.PromptChar = ' ';
            this.unumPipingHeight.Size = new System.Drawing.Size(70, 21);
            this.unumPipingHeight.TabIndex = 4;
            //
            // lblLengthUnit2
            //
            this.lblLengthUnit2.AutoSize = true;
            this.lblLengthUnit2.Location = new System.Drawing.Point(204, 59);
            this.lblLengthUnit2.Name = "lblLengthUnit2";
            this.lblLengthUnit2.TabIndex = 5;
            this.lblLengthUnit2.Tag = "30422";
            this.lblLengthUnit2.Text = "m";
            //
            // chkAltitude
            //
            this.chkAltitude.Location = new System.Drawing.Point(14, 88);
            this.chkAltitude.Name = "chkAltitude";
            this.chkAltitude.Size = new System.Drawing.Size(112, 20);
            this.chkAltitude.TabIndex = 6;
            this.chkAltitude.Tag = "30548";
            this.chkAltitude.Text = "Altitude";
            this.chkAltitude.UseVisualStyleBackColor = true;
            this.chkAltitude.CheckedChanged += new System.EventHandler(this.chkAltitude_CheckedChanged);
            //
            // txtAltitude
            //
            this.txtAltitude.Location = new System.Drawing.Point(130, 88);
            this.txtAltitude.Name = "txtAltitude";
            this.txtAltitude.Size = new System.Drawing.Size(70, 21);
            this.txtAltitude.TabIndex = 7;
            this.txtAltitude.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // lblLengthUnit3
            //
            this.lblLengthUnit3.AutoSize = true;
            this.lblLengthUnit3.Location = new System.Drawing.Point(204, 91);
            this.lblLengthUnit3.Name = "lblLengthUnit3";
            this.lblLengthUnit3.TabIndex = 8;
            this.lblLengthUnit3.Tag = "30422";
            this.lblLengthUnit3.Text = "m";
            //
            // pictureBox1
            //
            this.pictureBox1.BackColor = System.Drawing.Color.Black;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Location = new System.Drawing.Point(620, 14);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(148, 158);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            //
            // groupOutdoor
            //
            this.groupOutdoor.Controls.Add(this.webBrowser1);
            this.groupOutdoor.Controls.Add(this.lblOdrResult);
            this.groupOutdoor.Location = new System.Drawing.Point(12, 176);
            this.groupOutdoor.Name = "groupOutdoor";
            this.groupOutdoor.Size = new System.Drawing.Size(756, 110);
            this.groupOutdoor.TabIndex = 4;
            this.groupOutdoor.TabStop = false;
            this.groupOutdoor.Tag = "30014";
            this.groupOutdoor.Text = "Outdoor";
            //
            // webBrowser1
            //
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScrollBarsEnabled = false;
            this.webBrowser1.TabIndex = 0;
            //
            // lblOdrResult
            //
            this.lblOdrResult.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblOdrResult.Name = "lblOdrResult";
            this.lblOdrResult.Size = new System.Drawing.Size(750, 20);
            this.lblOdrResult.TabIndex = 1;
            this.lblOdrResult.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // groupIndoor
            //
            this.groupIndoor.Controls.Add(this.ugrdIndoors);
            this.groupIndoor.Location = new System.Drawing.Point(12, 290);
            this.groupIndoor.Name = "groupIndoor";
            this.groupIndoor.Size = new System.Drawing.Size(756, 190);
            this.groupIndoor.TabIndex = 5;
            this.groupIndoor.TabStop = false;
            this.groupIndoor.Tag = "30013";
            this.groupIndoor.Text = "Indoor";
            //
            // ugrdIndoors
            //
            this.ugrdIndoors.DataSource = this.udsIndoor;
            indColId.Hidden = true;
            indColIndoorID.Hidden = true;
            indColInName.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            indColInName.Header.Tag = 30035;
            indColInName.Header.VisiblePosition = 0;
            indColInName.Width = 90;
            indColInModelNM.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            indColInModelNM.Header.Tag = 30036;
            indColInModelNM.Header.VisiblePosition = 1;
            indColInModelNM.Width = 90;
            indColAHUType.Hidden = true;
            indColAirflowMode.Header.Tag = 30039;
            indColAirflowMode.Header.VisiblePosition = 2;
            indColAirflowMode.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
            indColAirflowMode.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            indColAirflowMode.Width = 58;
            indColCoolingTempWB.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            indColCoolingTempWB.Header.Tag = "%temp%";
            indColCoolingTempWB.Header.VisiblePosition = 3;
            indColCoolingTempWB.RowLayoutColumnInfo.ParentGroupKey = "condGroup";
            indColCoolingTempWB.Width = 58;
            indColHeatingTempDB.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            indColHeatingTempDB.Header.Tag = "%temp%";
            indColHeatingTempDB.Header.VisiblePosition = 4;
            indColHeatingTempDB.RowLayoutColumnInfo.ParentGroupKey = "condGroup";
            indColHeatingTempDB.Width = 58;
            indColCoolingTC.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            indColCoolingTC.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            indColCoolingTC.Header.Tag = 30419;
            indColCoolingTC.Header.VisiblePosition = 5;
            indColCoolingTC.RowLayoutColumnInfo.ParentGroupKey = "ratedGroup";
            indColCoolingTC.Width = 58;
            indColCoolingSHC.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            indColCoolingSHC.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            indColCoolingSHC.Header.Tag = 30420;
            indColCoolingSHC.Header.VisiblePosition = 6;
            indColCoolingSHC.RowLayoutColumnInfo.ParentGroupKey = "ratedGroup";
            indColCoolingSHC.Width = 58;
            indColHeatingTC.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            indColHeatingTC.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            indColHeatingTC.Header.Tag = 30419;
            indColHeatingTC.Header.VisiblePosition = 7;
            indColHeatingTC.RowLayoutColumnInfo.ParentGroupKey = "ratedGroup";
            indColHeatingTC.Width = 58;
            indColSCoolingTC.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            indColSCoolingTC.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            indColSCoolingTC.Header.Tag = 30419;
            indColSCoolingTC.Header.VisiblePosition = 8;
            indColSCoolingTC.RowLayoutColumnInfo.ParentGroupKey = "simGroup";
            indColSCoolingTC.Width = 58;
            indColSCoolingSHC.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            indColSCoolingSHC.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            indColSCoolingSHC.Header.Tag = 30420;
            indColSCoolingSHC.Header.VisiblePosition = 9;
            indColSCoolingSHC.RowLayoutColumnInfo.ParentGroupKey = "simGroup";
            indColSCoolingSHC.Width = 58;
            indColSHeatingTC.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            indColSHeatingTC.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            indColSHeatingTC.Header.Tag = 30419;
            indColSHeatingTC.Header.VisiblePosition = 10;
            indColSHeatingTC.RowLayoutColumnInfo.ParentGroupKey = "simGroup";
            indColSHeatingTC.Width = 58;
            indColSMaxCtc.Hidden = true;
            indColSMaxCshc.Hidden = true;
            indColSMaxHtc.Hidden = true;
            indColFanAirflowHigh.Hidden = true;
            indColFanAirflowMid.Hidden = true;
            indColFanAirflowLow.Hidden = true;
            bandIndoor.Columns.AddRange(new object[] {
            indColId,
            indColIndoorID,
            indColInName,
            indColInModelNM,
            indColAHUType,
            indColAirflowMode,
            indColCoolingTempWB,
            indColHeatingTempDB,
            indColCoolingTC,
            indColCoolingSHC,
            indColHeatingTC,
            indColSCoolingTC,
            indColSCoolingSHC,
            indColSHeatingTC,
            indColSMaxCtc,
            indColSMaxCshc,
            indColSMaxHtc,
            indColFanAirflowHigh,
            indColFanAirflowMid,
            indColFanAirflowLow});
            indGroupCond.Header.Tag = 30045;
            indGroupCond.Key = "condGroup";
            indGroupRated.Header.Tag = 30060;
            indGroupRated.Key = "ratedGroup";
            indGroupSim.Header.Tag = 30061;
            indGroupSim.Key = "simGroup";
            bandIndoor.Groups.AddRange(new Infragistics.Win.UltraWinGrid.UltraGridGroup[] {
            indGroupCond,
            indGroupRated,
            indGroupSim});
            bandIndoor.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
            this.ugrdIndoors.DisplayLayout.BandsSerializer.Add(bandIndoor);
            this.ugrdIndoors.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.ugrdIndoors.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugrdIndoors.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Extended;
            this.ugrdIndoors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugrdIndoors.Name = "ugrdIndoors";
            this.ugrdIndoors.TabIndex = 0;
            this.ugrdIndoors.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugrdIndoors_InitializeLayout);
            this.ugrdIndoors.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ugrdIndoors_InitializeRow);
            this.ugrdIndoors.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ugrdIndoors_AfterCellUpdate);
            this.ugrdIndoors.BeforeRowFilterDropDown += new Infragistics.Win.UltraWinGrid.BeforeRowFilterDropDownEventHandler(this.ugrdIndoors_BeforeRowFilterDropDown);
            this.ugrdIndoors.BeforeRowFilterChanged += new Infragistics.Win.UltraWinGrid.BeforeRowFilterChangedEventHandler(this.ugrdIndoors_BeforeRowFilterChanged);
            this.ugrdIndoors.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ugrdIndoors_MouseUp);
            //
            // udsIndoor
            //
            indDataAirflowMode.DataType = typeof(int);
            indDataCoolingTempWB.DataType = typeof(double);
            indDataHeatingTempDB.DataType = typeof(double);
            indDataCoolingTC.DataType = typeof(double);
            indDataCoolingSHC.DataType = typeof(double);
            indDataHeatingTC.DataType = typeof(double);
            indDataSCoolingTC.DataType = typeof(double);
            indDataSCoolingSHC.DataType = typeof(double);
            indDataSHeatingTC.DataType = typeof(double);
            indDataSMaxCtc.DataType = typeof(double);
            indDataSMaxCshc.DataType = typeof(double);
            indDataSMaxHtc.DataType = typeof(double);
            indDataFanAirflowHigh.DataType = typeof(double);
            indDataFanAirflowMid.DataType = typeof(double);
            indDataFanAirflowLow.DataType = typeof(double);
            this.udsIndoor.Band.Columns.AddRange(new object[] {
            indDataId,
            indDataIndoorID,
            indDataInName,
            indDataInModelNM,
            indDataAHUType,
            indDataAirflowMode,
            indDataCoolingTempWB,
            indDataHeatingTempDB,
            indDataCoolingTC,
            indDataCoolingSHC,
            indDataHeatingTC,
            indDataSCoolingTC,
            indDataSCoolingSHC,
            indDataSHeatingTC,
            indDataSMaxCtc,
            indDataSMaxCshc,
            indDataSMaxHtc,
            indDataFanAirflowHigh,
            indDataFanAirflowMid,
            indDataFanAirflowLow});
            this.udsIndoor.Band.Key = "indoor";
            //
            // groupHydro
            //
            this.groupHydro.Controls.Add(this.ugrdHydro);
            this.groupHydro.Location = new System.Drawing.Point(12, 484);
            this.groupHydro.Name = "groupHydro";
            this.groupHydro.Size = new System.Drawing.Size(756, 170);
            this.groupHydro.TabIndex = 6;
            this.groupHydro.TabStop = false;
            this.groupHydro.Tag = "31312";
            this.groupHydro.Text = "Hydro units";
            //
            // ugrdHydro
            //
            this.ugrdHydro.DataSource = this.udsHydro;
            hydColId.Hidden = true;
            hydColIndoorID.Hidden = true;
            hydColInName.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            hydColInName.Header.Tag = 30035;
            hydColInName.Header.VisiblePosition = 0;
            hydColInName.Width = 90;
            hydColInModelNM.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            hydColInModelNM.Header.Tag = 30036;
            hydColInModelNM.Header.VisiblePosition = 1;
            hydColInModelNM.Width = 90;
            hydColHyMode.Hidden = true;
            hydColCoolingTC.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            hydColCoolingTC.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            hydColCoolingTC.Header.Tag = 30419;
            hydColCoolingTC.Header.VisiblePosition = 2;
            hydColCoolingTC.RowLayoutColumnInfo.ParentGroupKey = "ratedGroup";
            hydColCoolingTC.Width = 58;
            hydColHeatingTC.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            hydColHeatingTC.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            hydColHeatingTC.Header.Tag = 30419;
            hydColHeatingTC.Header.VisiblePosition = 3;
            hydColHeatingTC.RowLayoutColumnInfo.ParentGroupKey = "ratedGroup";
            hydColHeatingTC.Width = 58;
            hydColOutTempCooling.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            hydColOutTempCooling.Header.Tag = "%temp%";
            hydColOutTempCooling.Header.VisiblePosition = 4;
            hydColOutTempCooling.RowLayoutColumnInfo.ParentGroupKey = "waterGroup";
            hydColOutTempCooling.Width = 58;
            hydColOutTempHeating.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            hydColOutTempHeating.Header.Tag = "%temp%";
            hydColOutTempHeating.Header.VisiblePosition = 5;
            hydColOutTempHeating.RowLayoutColumnInfo.ParentGroupKey = "waterGroup";
            hydColOutTempHeating.Width = 58;
            hydColCoolingLPM.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            hydColCoolingLPM.Header.Tag = "%flowRate%";
            hydColCoolingLPM.Header.VisiblePosition = 6;
            hydColCoolingLPM.RowLayoutColumnInfo.ParentGroupKey = "flowGroup";
            hydColCoolingLPM.Width = 58;
            hydColHeatingLPM.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            hydColHeatingLPM.Header.Tag = "%flowRate%";
            hydColHeatingLPM.Header.VisiblePosition = 7;
            hydColHeatingLPM.RowLayoutColumnInfo.ParentGroupKey = "flowGroup";
            hydColHeatingLPM.Width = 58;
            hydColMinFlowRate.Hidden = true;
            hydColMaxFlowRate.Hidden = true;
            hydColSCoolingTC.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            hydColSCoolingTC.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            hydColSCoolingTC.Header.Tag = 30419;
            hydColSCoolingTC.Header.VisiblePosition = 8;
            hydColSCoolingTC.RowLayoutColumnInfo.ParentGroupKey = "simGroup";
            hydColSCoolingTC.Width = 58;
            hydColSHeatingTC.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
            hydColSHeatingTC.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            hydColSHeatingTC.Header.Tag = 30419;
            hydColSHeatingTC.Header.VisiblePosition = 9;
            hydColSHeatingTC.RowLayoutColumnInfo.ParentGroupKey = "simGroup";
            hydColSHeatingTC.Width = 58;
            hydColSMaxCtc.Hidden = true;
            hydColSMaxHtc.Hidden = true;
            bandHydro.Columns.AddRange(new object[] {
            hydColId,
            hydColIndoorID,
            hydColInName,
            hydColInModelNM,
            hydColHyMode,
            hydColCoolingTC,
            hydColHeatingTC,
            hydColOutTempCooling,
            hydColOutTempHeating,
            hydColCoolingLPM,
            hydColHeatingLPM,
            hydColMinFlowRate,
            hydColMaxFlowRate,
            hydColSCoolingTC,
            hydColSHeatingTC,
            hydColSMaxCtc,
            hydColSMaxHtc});
            hydGroupRated.Header.Tag = 30060;
            hydGroupRated.Key = "ratedGroup";
            hydGroupWater.Header.Tag = 30545;
            hydGroupWater.Key = "waterGroup";
            hydGroupFlow.Header.Tag = 30501;
            hydGroupFlow.Key = "flowGroup";
            hydGroupSim.Header.Tag = 30061;
            hydGroupSim.Key = "simGroup";
            bandHydro.Groups.AddRange(new Infragistics.Win.UltraWinGrid.UltraGridGroup[] {
            hydGroupRated,
            hydGroupWater,
            hydGroupFlow,
            hydGroupSim});
            bandHydro.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
            this.ugrdHydro.DisplayLayout.BandsSerializer.Add(bandHydro);
            this.ugrdHydro.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugrdHydro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugrdHydro.Name = "ugrdHydro";
            this.ugrdHydro.TabIndex = 0;
            this.ugrdHydro.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugrdHydro_InitializeLayout);
            this.ugrdHydro.BeforeCellUpdate += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.ugrdHydro_BeforeCellUpdate);
            this.ugrdHydro.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ugrdHydro_KeyDown);
            //
            // udsHydro
            //
            hydDataHyMode.DataType = typeof(int);
            hydDataCoolingTC.DataType = typeof(double);
            hydDataHeatingTC.DataType = typeof(double);
            hydDataOutTempCooling.DataType = typeof(double);
            hydDataOutTempHeating.DataType = typeof(double);
            hydDataCoolingLPM.DataType = typeof(double);
            hydDataHeatingLPM.DataType = typeof(double);
            hydDataMinFlowRate.DataType = typeof(double);
            hydDataMaxFlowRate.DataType = typeof(double);
            hydDataSCoolingTC.DataType = typeof(double);
            hydDataSHeatingTC.DataType = typeof(double);
            hydDataSMaxCtc.DataType = typeof(double);
            hydDataSMaxHtc.DataType = typeof(double);
            this.udsHydro.Band.Columns.AddRange(new object[] {
            hydDataId,
            hydDataIndoorID,
            hydDataInName,
            hydDataInModelNM,
            hydDataHyMode,
            hydDataCoolingTC,
            hydDataHeatingTC,
            hydDataOutTempCooling,
            hydDataOutTempHeating,
            hydDataCoolingLPM,
            hydDataHeatingLPM,
            hydDataMinFlowRate,
            hydDataMaxFlowRate,
            hydDataSCoolingTC,
            hydDataSHeatingTC,
            hydDataSMaxCtc,
            hydDataSMaxHtc});
            this.udsHydro.Band.Key = "hydro";
            //
            // btnCalc
            //
            this.btnCalc.Location = new System.Drawing.Point(426, 664);
            this.btnCalc.Name = "btnCalc";
            this.btnCalc.Size = new System.Drawing.Size(110, 40);
            this.btnCalc.TabIndex = 7;
            this.btnCalc.Tag = "30098";
            this.btnCalc.Text = "Calculate";
            this.btnCalc.UseVisualStyleBackColor = true;
            this.btnCalc.Click += new System.EventHandler(this.btnCalc_Click);
            //
            // btnOK
            //
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(542, 664);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(110, 40);
            this.btnOK.TabIndex = 8;
            this.btnOK.Tag = "30052";
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(658, 664);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 40);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Tag = "30053";
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // AbilityRevGeneralHydroNoSimops
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(780, 714);
            this.Controls.Add(this.groupCooling);
            this.Controls.Add(this.groupHeating);
            this.Controls.Add(this.groupPiping);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.groupOutdoor);
            this.Controls.Add(this.groupIndoor);
            this.Controls.Add(this.groupHydro);
            this.Controls.Add(this.btnCalc);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "AbilityRevGeneralHydroNoSimops";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "30099";
            this.Text = "Capacity correction";
            this.Load += new System.EventHandler(this.AbilityRev_Load);
            this.groupCooling.ResumeLayout(false);
            this.groupCooling.PerformLayout();
            this.groupHeating.ResumeLayout(false);
            this.groupHeating.PerformLayout();
            this.groupPiping.ResumeLayout(false);
            this.groupPiping.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.unumPipingLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unumPipingHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupOutdoor.ResumeLayout(false);
            this.groupOutdoor.PerformLayout();
            this.groupIndoor.ResumeLayout(false);
            this.groupIndoor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrdIndoors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udsIndoor)).EndInit();
            this.groupHydro.ResumeLayout(false);
            this.groupHydro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ugrdHydro)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.udsHydro)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        protected System.Windows.Forms.GroupBox groupCooling;
        protected System.Windows.Forms.Label lblCoolOdr;
        protected System.Windows.Forms.Label lblOdrCdbt;
        protected System.Windows.Forms.TextBox txtOdrCdbt;
        protected System.Windows.Forms.Label lblTempUnit1;
        protected System.Windows.Forms.Label lblCoolIdr;
        protected System.Windows.Forms.Label lblIdrCwbt;
        protected System.Windows.Forms.TextBox txtIdrCwbt;
        protected System.Windows.Forms.Label lblTempUnit2;
        protected System.Windows.Forms.GroupBox groupHeating;
        protected System.Windows.Forms.Label lblHeatOdr;
        protected System.Windows.Forms.Label lblOdrHdbt;
        protected System.Windows.Forms.TextBox txtOdrHdbt;
        protected System.Windows.Forms.Label lblTempUnit3;
        protected System.Windows.Forms.Label lblHeatIdr;
        protected System.Windows.Forms.Label lblIdrHdbt;
        protected System.Windows.Forms.TextBox txtIdrHdbt;
        protected System.Windows.Forms.Label lblTempUnit4;
        protected System.Windows.Forms.GroupBox groupPiping;
        protected System.Windows.Forms.Label lblPipingLength;
        protected Infragistics.Win.UltraWinEditors.UltraNumericEditor unumPipingLength;
        protected System.Windows.Forms.Label lblLengthUnit1;
        protected System.Windows.Forms.Label lblPipingHeight;
        protected Infragistics.Win.UltraWinEditors.UltraNumericEditor unumPipingHeight;
        protected System.Windows.Forms.Label lblLengthUnit2;
        protected System.Windows.Forms.CheckBox chkAltitude;
        protected System.Windows.Forms.TextBox txtAltitude;
        protected System.Windows.Forms.Label lblLengthUnit3;
        protected System.Windows.Forms.PictureBox pictureBox1;
        protected System.Windows.Forms.GroupBox groupOutdoor;
        protected System.Windows.Forms.WebBrowser webBrowser1;
        protected System.Windows.Forms.Label lblOdrResult;
        protected System.Windows.Forms.GroupBox groupIndoor;
        protected Infragistics.Win.UltraWinGrid.UltraGrid ugrdIndoors;
        protected Infragistics.Win.UltraWinDataSource.UltraDataSource udsIndoor;
        protected System.Windows.Forms.GroupBox groupHydro;
        protected Infragistics.Win.UltraWinGrid.UltraGrid ugrdHydro;
        protected Infragistics.Win.UltraWinDataSource.UltraDataSource udsHydro;
        protected System.Windows.Forms.Button btnCalc;
        protected System.Windows.Forms.Button btnOK;
        protected System.Windows.Forms.Button btnCancel;
    }
}
