namespace DVMPro.Forms
{
    partial class NewOutdoorChiller
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewOutdoorChiller));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("outdoorID");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("modelNM");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("qty");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("powerSpec");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("coolingCpct");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("sCoolingCpct");
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cbRateCool");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cEwt");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cFlowRate");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cPressure");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn23 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("scpi");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("heatingCpct");
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("sHeatingCpct");
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cbRateHeat");
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("hEwt");
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("hFlowRate");
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("hPressure");
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn24 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("shpi");
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("hRevWBTemp");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("saleStateBCD");
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("orderField");
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup1 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("coolingGroup", 25394077);
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup2 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("heatingGroup", 25394078);
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup3 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("coolingCpctGroup", 25394079);
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup4 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("sCoolingGroup", 25394080);
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup5 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("loadProfileGroup", 25394081);
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup6 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("cEwtGroup", 25394082);
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup7 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("cFlowGroup", 25394083);
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup8 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("cPressGroup", 25394084);
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup9 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("heatingCpctGroup", 25394085);
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup10 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("sHeatingGroup", 25394086);
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup11 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("NewGroup0", 25394087);
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup12 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("hEwtGroup", 25394088);
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup13 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("hFlowGroup", 25394089);
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup14 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("hPressGroup", 25394090);
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            this.grbOutdoor = new System.Windows.Forms.GroupBox();
            this.groupSysLoad = new System.Windows.Forms.GroupBox();
            this.lblSysLoadHeating = new System.Windows.Forms.Label();
            this.lblSysLoadCooling = new System.Windows.Forms.Label();
            this.lblCapaUnit2 = new System.Windows.Forms.Label();
            this.txtSysLoadHeating = new System.Windows.Forms.TextBox();
            this.lblCapaUnit1 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtSysLoadCooling = new System.Windows.Forms.TextBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnSelectChiller = new System.Windows.Forms.Button();
            this.groupDesignCondition = new System.Windows.Forms.GroupBox();
            this.radHFlow = new System.Windows.Forms.RadioButton();
            this.radHEWT = new System.Windows.Forms.RadioButton();
            this.radCFlow = new System.Windows.Forms.RadioButton();
            this.radCEWT = new System.Windows.Forms.RadioButton();
            this.lblFlowUnit2 = new System.Windows.Forms.Label();
            this.txtFlowRateHeating = new System.Windows.Forms.TextBox();
            this.numGlycolRatio = new System.Windows.Forms.NumericUpDown();
            this.label24 = new System.Windows.Forms.Label();
            this.lblTempUnit5 = new System.Windows.Forms.Label();
            this.txtEWTCooling = new System.Windows.Forms.TextBox();
            this.txtEWTHeating = new System.Windows.Forms.TextBox();
            this.lblTempUnit6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblTempUnit3 = new System.Windows.Forms.Label();
            this.txtLWTCooling = new System.Windows.Forms.TextBox();
            this.txtLWTHeating = new System.Windows.Forms.TextBox();
            this.lblTempUnit4 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lblTempUnit1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtOATCooling = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtOATHeating = new System.Windows.Forms.TextBox();
            this.lblTempUnit2 = new System.Windows.Forms.Label();
            this.lblFlowUnit1 = new System.Windows.Forms.Label();
            this.chkDefrost = new System.Windows.Forms.CheckBox();
            this.lblLengthUnit1 = new System.Windows.Forms.Label();
            this.txtAlt = new System.Windows.Forms.TextBox();
            this.chkAlt = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.cmbGlycol = new System.Windows.Forms.ComboBox();
            this.chkAntiFreeze = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtFlowRateCooling = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbPump = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbMode = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.odSpecBrowser = new System.Windows.Forms.WebBrowser();
            this.cmbClass3 = new System.Windows.Forms.ComboBox();
            this.cmbHvac = new System.Windows.Forms.ComboBox();
            this.cmbClass2 = new System.Windows.Forms.ComboBox();
            this.cmbClass1 = new System.Windows.Forms.ComboBox();
            this.ugChillers = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.glycolTooltip = new System.Windows.Forms.ToolTip(this.components);
            this.grbOutdoor.SuspendLayout();
            this.groupSysLoad.SuspendLayout();
            this.groupDesignCondition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGlycolRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugChillers)).BeginInit();
            this.SuspendLayout();
            // 
            // grbOutdoor
            // 
            this.grbOutdoor.Controls.Add(this.groupSysLoad);
            this.grbOutdoor.Controls.Add(this.lblStatus);
            this.grbOutdoor.Controls.Add(this.btnClose);
            this.grbOutdoor.Controls.Add(this.btnOK);
            this.grbOutdoor.Controls.Add(this.btnSelectChiller);
            this.grbOutdoor.Controls.Add(this.groupDesignCondition);
            this.grbOutdoor.Controls.Add(this.label3);
            this.grbOutdoor.Controls.Add(this.cmbPump);
            this.grbOutdoor.Controls.Add(this.label2);
            this.grbOutdoor.Controls.Add(this.cmbMode);
            this.grbOutdoor.Controls.Add(this.label1);
            this.grbOutdoor.Controls.Add(this.txtName);
            this.grbOutdoor.Controls.Add(this.odSpecBrowser);
            this.grbOutdoor.Controls.Add(this.cmbClass3);
            this.grbOutdoor.Controls.Add(this.cmbHvac);
            this.grbOutdoor.Controls.Add(this.cmbClass2);
            this.grbOutdoor.Controls.Add(this.cmbClass1);
            this.grbOutdoor.Controls.Add(this.ugChillers);
            resources.ApplyResources(this.grbOutdoor, "grbOutdoor");
            this.grbOutdoor.Name = "grbOutdoor";
            this.grbOutdoor.TabStop = false;
            this.grbOutdoor.Tag = "30142";
            // 
            // groupSysLoad
            // 
            resources.ApplyResources(this.groupSysLoad, "groupSysLoad");
            this.groupSysLoad.Controls.Add(this.lblSysLoadHeating);
            this.groupSysLoad.Controls.Add(this.lblSysLoadCooling);
            this.groupSysLoad.Controls.Add(this.lblCapaUnit2);
            this.groupSysLoad.Controls.Add(this.txtSysLoadHeating);
            this.groupSysLoad.Controls.Add(this.lblCapaUnit1);
            this.groupSysLoad.Controls.Add(this.label21);
            this.groupSysLoad.Controls.Add(this.label11);
            this.groupSysLoad.Controls.Add(this.txtSysLoadCooling);
            this.groupSysLoad.Name = "groupSysLoad";
            this.groupSysLoad.TabStop = false;
            this.groupSysLoad.Tag = "30552";
            // 
            // lblSysLoadHeating
            // 
            resources.ApplyResources(this.lblSysLoadHeating, "lblSysLoadHeating");
            this.lblSysLoadHeating.Name = "lblSysLoadHeating";
            this.lblSysLoadHeating.Tag = "";
            // 
            // lblSysLoadCooling
            // 
            resources.ApplyResources(this.lblSysLoadCooling, "lblSysLoadCooling");
            this.lblSysLoadCooling.Name = "lblSysLoadCooling";
            this.lblSysLoadCooling.Tag = "";
            // 
            // lblCapaUnit2
            // 
            resources.ApplyResources(this.lblCapaUnit2, "lblCapaUnit2");
            this.lblCapaUnit2.Name = "lblCapaUnit2";
            this.lblCapaUnit2.Tag = "";
            // 
            // txtSysLoadHeating
            // 
            resources.ApplyResources(this.txtSysLoadHeating, "txtSysLoadHeating");
            this.txtSysLoadHeating.Name = "txtSysLoadHeating";
            this.txtSysLoadHeating.Leave += new System.EventHandler(this.txtSysLoadHeating_Leave);
            // 
            // lblCapaUnit1
            // 
            resources.ApplyResources(this.lblCapaUnit1, "lblCapaUnit1");
            this.lblCapaUnit1.Name = "lblCapaUnit1";
            this.lblCapaUnit1.Tag = "";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            this.label21.Tag = "30034";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            this.label11.Tag = "30033";
            // 
            // txtSysLoadCooling
            // 
            resources.ApplyResources(this.txtSysLoadCooling, "txtSysLoadCooling");
            this.txtSysLoadCooling.Name = "txtSysLoadCooling";
            this.txtSysLoadCooling.Leave += new System.EventHandler(this.txtSysLoadCooling_Leave);
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.ForeColor = System.Drawing.Color.Red;
            this.lblStatus.Name = "lblStatus";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Tag = "30053";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Tag = "30052";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnSelectChiller
            // 
            resources.ApplyResources(this.btnSelectChiller, "btnSelectChiller");
            this.btnSelectChiller.Name = "btnSelectChiller";
            this.btnSelectChiller.Tag = "30550";
            this.btnSelectChiller.UseVisualStyleBackColor = true;
            this.btnSelectChiller.Click += new System.EventHandler(this.btnSelectChiller_Click);
            // 
            // groupDesignCondition
            // 
            this.groupDesignCondition.Controls.Add(this.radHFlow);
            this.groupDesignCondition.Controls.Add(this.radHEWT);
            this.groupDesignCondition.Controls.Add(this.radCFlow);
            this.groupDesignCondition.Controls.Add(this.radCEWT);
            this.groupDesignCondition.Controls.Add(this.lblFlowUnit2);
            this.groupDesignCondition.Controls.Add(this.txtFlowRateHeating);
            this.groupDesignCondition.Controls.Add(this.numGlycolRatio);
            this.groupDesignCondition.Controls.Add(this.label24);
            this.groupDesignCondition.Controls.Add(this.lblTempUnit5);
            this.groupDesignCondition.Controls.Add(this.txtEWTCooling);
            this.groupDesignCondition.Controls.Add(this.txtEWTHeating);
            this.groupDesignCondition.Controls.Add(this.lblTempUnit6);
            this.groupDesignCondition.Controls.Add(this.label8);
            this.groupDesignCondition.Controls.Add(this.lblTempUnit3);
            this.groupDesignCondition.Controls.Add(this.txtLWTCooling);
            this.groupDesignCondition.Controls.Add(this.txtLWTHeating);
            this.groupDesignCondition.Controls.Add(this.lblTempUnit4);
            this.groupDesignCondition.Controls.Add(this.label10);
            this.groupDesignCondition.Controls.Add(this.lblTempUnit1);
            this.groupDesignCondition.Controls.Add(this.label5);
            this.groupDesignCondition.Controls.Add(this.txtOATCooling);
            this.groupDesignCondition.Controls.Add(this.label6);
            this.groupDesignCondition.Controls.Add(this.txtOATHeating);
            this.groupDesignCondition.Controls.Add(this.lblTempUnit2);
            this.groupDesignCondition.Controls.Add(this.lblFlowUnit1);
            this.groupDesignCondition.Controls.Add(this.chkDefrost);
            this.groupDesignCondition.Controls.Add(this.lblLengthUnit1);
            this.groupDesignCondition.Controls.Add(this.txtAlt);
            this.groupDesignCondition.Controls.Add(this.chkAlt);
            this.groupDesignCondition.Controls.Add(this.label14);
            this.groupDesignCondition.Controls.Add(this.label13);
            this.groupDesignCondition.Controls.Add(this.cmbGlycol);
            this.groupDesignCondition.Controls.Add(this.chkAntiFreeze);
            this.groupDesignCondition.Controls.Add(this.label12);
            this.groupDesignCondition.Controls.Add(this.txtFlowRateCooling);
            resources.ApplyResources(this.groupDesignCondition, "groupDesignCondition");
            this.groupDesignCondition.Name = "groupDesignCondition";
            this.groupDesignCondition.TabStop = false;
            this.groupDesignCondition.Tag = "30045";
            // 
            // radHFlow
            // 
            this.radHFlow.AutoCheck = false;
            resources.ApplyResources(this.radHFlow, "radHFlow");
            this.radHFlow.Name = "radHFlow";
            this.radHFlow.UseVisualStyleBackColor = true;
            this.radHFlow.Click += new System.EventHandler(this.radHeatingOption_Click);
            // 
            // radHEWT
            // 
            this.radHEWT.AutoCheck = false;
            resources.ApplyResources(this.radHEWT, "radHEWT");
            this.radHEWT.Checked = true;
            this.radHEWT.Name = "radHEWT";
            this.radHEWT.UseVisualStyleBackColor = true;
            this.radHEWT.Click += new System.EventHandler(this.radHeatingOption_Click);
            // 
            // radCFlow
            // 
            this.radCFlow.AutoCheck = false;
            resources.ApplyResources(this.radCFlow, "radCFlow");
            this.radCFlow.Name = "radCFlow";
            this.radCFlow.UseVisualStyleBackColor = true;
            this.radCFlow.Click += new System.EventHandler(this.radCoolingOption_Click);
            // 
            // radCEWT
            // 
            this.radCEWT.AutoCheck = false;
            resources.ApplyResources(this.radCEWT, "radCEWT");
            this.radCEWT.Checked = true;
            this.radCEWT.Name = "radCEWT";
            this.radCEWT.TabStop = true;
            this.radCEWT.UseVisualStyleBackColor = true;
            this.radCEWT.Click += new System.EventHandler(this.radCoolingOption_Click);
            // 
            // lblFlowUnit2
            // 
            resources.ApplyResources(this.lblFlowUnit2, "lblFlowUnit2");
            this.lblFlowUnit2.Name = "lblFlowUnit2";
            this.lblFlowUnit2.Tag = "";
            // 
            // txtFlowRateHeating
            // 
            resources.ApplyResources(this.txtFlowRateHeating, "txtFlowRateHeating");
            this.txtFlowRateHeating.Name = "txtFlowRateHeating";
            this.txtFlowRateHeating.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
            // 
            // numGlycolRatio
            // 
            resources.ApplyResources(this.numGlycolRatio, "numGlycolRatio");
            this.numGlycolRatio.Name = "numGlycolRatio";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            this.label24.Tag = "30546";
            // 
            // lblTempUnit5
            // 
            resources.ApplyResources(this.lblTempUnit5, "lblTempUnit5");
            this.lblTempUnit5.Name = "lblTempUnit5";
            this.lblTempUnit5.Tag = "";
            // 
            // txtEWTCooling
            // 
            resources.ApplyResources(this.txtEWTCooling, "txtEWTCooling");
            this.txtEWTCooling.Name = "txtEWTCooling";
            this.txtEWTCooling.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
            // 
            // txtEWTHeating
            // 
            resources.ApplyResources(this.txtEWTHeating, "txtEWTHeating");
            this.txtEWTHeating.Name = "txtEWTHeating";
            this.txtEWTHeating.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
            // 
            // lblTempUnit6
            // 
            resources.ApplyResources(this.lblTempUnit6, "lblTempUnit6");
            this.lblTempUnit6.Name = "lblTempUnit6";
            this.lblTempUnit6.Tag = "";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            this.label8.Tag = "30545";
            // 
            // lblTempUnit3
            // 
            resources.ApplyResources(this.lblTempUnit3, "lblTempUnit3");
            this.lblTempUnit3.Name = "lblTempUnit3";
            this.lblTempUnit3.Tag = "";
            // 
            // txtLWTCooling
            // 
            resources.ApplyResources(this.txtLWTCooling, "txtLWTCooling");
            this.txtLWTCooling.Name = "txtLWTCooling";
            this.txtLWTCooling.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
            // 
            // txtLWTHeating
            // 
            resources.ApplyResources(this.txtLWTHeating, "txtLWTHeating");
            this.txtLWTHeating.Name = "txtLWTHeating";
            this.txtLWTHeating.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
            // 
            // lblTempUnit4
            // 
            resources.ApplyResources(this.lblTempUnit4, "lblTempUnit4");
            this.lblTempUnit4.Name = "lblTempUnit4";
            this.lblTempUnit4.Tag = "";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            this.label10.Tag = "30551";
            // 
            // lblTempUnit1
            // 
            resources.ApplyResources(this.lblTempUnit1, "lblTempUnit1");
            this.lblTempUnit1.Name = "lblTempUnit1";
            this.lblTempUnit1.Tag = "";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.AutoEllipsis = true;
            this.label5.Name = "label5";
            this.label5.Tag = "30033";
            // 
            // txtOATCooling
            // 
            resources.ApplyResources(this.txtOATCooling, "txtOATCooling");
            this.txtOATCooling.Name = "txtOATCooling";
            this.txtOATCooling.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.AutoEllipsis = true;
            this.label6.Name = "label6";
            this.label6.Tag = "30034";
            // 
            // txtOATHeating
            // 
            resources.ApplyResources(this.txtOATHeating, "txtOATHeating");
            this.txtOATHeating.Name = "txtOATHeating";
            this.txtOATHeating.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
            // 
            // lblTempUnit2
            // 
            resources.ApplyResources(this.lblTempUnit2, "lblTempUnit2");
            this.lblTempUnit2.Name = "lblTempUnit2";
            this.lblTempUnit2.Tag = "";
            // 
            // lblFlowUnit1
            // 
            resources.ApplyResources(this.lblFlowUnit1, "lblFlowUnit1");
            this.lblFlowUnit1.Name = "lblFlowUnit1";
            this.lblFlowUnit1.Tag = "";
            // 
            // chkDefrost
            // 
            resources.ApplyResources(this.chkDefrost, "chkDefrost");
            this.chkDefrost.Name = "chkDefrost";
            this.chkDefrost.Tag = "30549";
            this.chkDefrost.UseVisualStyleBackColor = true;
            // 
            // lblLengthUnit1
            // 
            resources.ApplyResources(this.lblLengthUnit1, "lblLengthUnit1");
            this.lblLengthUnit1.Name = "lblLengthUnit1";
            this.lblLengthUnit1.Tag = "";
            // 
            // txtAlt
            // 
            resources.ApplyResources(this.txtAlt, "txtAlt");
            this.txtAlt.Name = "txtAlt";
            this.txtAlt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
            // 
            // chkAlt
            // 
            resources.ApplyResources(this.chkAlt, "chkAlt");
            this.chkAlt.Name = "chkAlt";
            this.chkAlt.Tag = "30548";
            this.chkAlt.UseVisualStyleBackColor = true;
            this.chkAlt.CheckedChanged += new System.EventHandler(this.chkAlt_CheckedChanged);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            this.label14.Tag = "";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            this.label13.Tag = "30547";
            // 
            // cmbGlycol
            // 
            this.cmbGlycol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbGlycol.FormattingEnabled = true;
            resources.ApplyResources(this.cmbGlycol, "cmbGlycol");
            this.cmbGlycol.Name = "cmbGlycol";
            // 
            // chkAntiFreeze
            // 
            resources.ApplyResources(this.chkAntiFreeze, "chkAntiFreeze");
            this.chkAntiFreeze.Name = "chkAntiFreeze";
            this.chkAntiFreeze.Tag = "30544";
            this.chkAntiFreeze.UseVisualStyleBackColor = true;
            this.chkAntiFreeze.CheckedChanged += new System.EventHandler(this.chkAntiFreeze_CheckedChanged);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            this.label12.Tag = "30501";
            // 
            // txtFlowRateCooling
            // 
            resources.ApplyResources(this.txtFlowRateCooling, "txtFlowRateCooling");
            this.txtFlowRateCooling.Name = "txtFlowRateCooling";
            this.txtFlowRateCooling.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            this.label3.Tag = "30586";
            // 
            // cmbPump
            // 
            resources.ApplyResources(this.cmbPump, "cmbPump");
            this.cmbPump.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPump.FormattingEnabled = true;
            this.cmbPump.Name = "cmbPump";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.label2.Tag = "30541";
            // 
            // cmbMode
            // 
            resources.ApplyResources(this.cmbMode, "cmbMode");
            this.cmbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMode.FormattingEnabled = true;
            this.cmbMode.Name = "cmbMode";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.label1.Tag = "30035";
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // odSpecBrowser
            // 
            this.odSpecBrowser.AllowWebBrowserDrop = false;
            resources.ApplyResources(this.odSpecBrowser, "odSpecBrowser");
            this.odSpecBrowser.IsWebBrowserContextMenuEnabled = false;
            this.odSpecBrowser.Name = "odSpecBrowser";
            this.odSpecBrowser.Url = new System.Uri("", System.UriKind.Relative);
            this.odSpecBrowser.WebBrowserShortcutsEnabled = false;
            // 
            // cmbClass3
            // 
            resources.ApplyResources(this.cmbClass3, "cmbClass3");
            this.cmbClass3.DisplayMember = "baseNM";
            this.cmbClass3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClass3.FormattingEnabled = true;
            this.cmbClass3.Name = "cmbClass3";
            this.cmbClass3.ValueMember = "baseCD";
            // 
            // cmbHvac
            // 
            resources.ApplyResources(this.cmbHvac, "cmbHvac");
            this.cmbHvac.DisplayMember = "baseNM";
            this.cmbHvac.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHvac.FormattingEnabled = true;
            this.cmbHvac.Name = "cmbHvac";
            this.cmbHvac.ValueMember = "baseCD";
            this.cmbHvac.SelectedIndexChanged += new System.EventHandler(this.cmbHvac_SelectedIndexChanged);
            // 
            // cmbClass2
            // 
            resources.ApplyResources(this.cmbClass2, "cmbClass2");
            this.cmbClass2.DisplayMember = "name";
            this.cmbClass2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClass2.FormattingEnabled = true;
            this.cmbClass2.Name = "cmbClass2";
            this.cmbClass2.ValueMember = "baseCD";
            this.cmbClass2.SelectedIndexChanged += new System.EventHandler(this.cmbClass2_SelectedIndexChanged);
            // 
            // cmbClass1
            // 
            this.cmbClass1.DisplayMember = "baseNM";
            this.cmbClass1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClass1.FormattingEnabled = true;
            resources.ApplyResources(this.cmbClass1, "cmbClass1");
            this.cmbClass1.Name = "cmbClass1";
            this.cmbClass1.ValueMember = "baseCD";
            this.cmbClass1.SelectedIndexChanged += new System.EventHandler(this.cmbClass1_SelectedIndexChanged);
            // 
            // ugChillers
            // 
            resources.ApplyResources(this.ugChillers, "ugChillers");
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            appearance1.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "FontData|";
            this.ugChillers.DisplayLayout.Appearance = appearance1;
            this.ugChillers.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            resources.ApplyResources(appearance2, "appearance2");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForceApplyResources = "FontData|";
            ultraGridColumn1.Header.Appearance = appearance2;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn1.RowLayoutColumnInfo.OriginX = 14;
            ultraGridColumn1.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn1.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn1.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn1.Width = 69;
            resources.ApplyResources(appearance3, "appearance3");
            resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
            appearance3.ForceApplyResources = "FontData|";
            ultraGridColumn2.CellAppearance = appearance3;
            resources.ApplyResources(appearance4, "appearance4");
            resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
            appearance4.ForceApplyResources = "FontData|";
            ultraGridColumn2.Header.Appearance = appearance4;
            resources.ApplyResources(ultraGridColumn2.Header, "ultraGridColumn2.Header");
            ultraGridColumn2.Header.Tag = 30036;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn2.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn2.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(129, 24);
            ultraGridColumn2.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 95);
            ultraGridColumn2.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn2.RowLayoutColumnInfo.SpanY = 5;
            ultraGridColumn2.Width = 76;
            ultraGridColumn2.ForceApplyResources = "Header";
            resources.ApplyResources(appearance5, "appearance5");
            resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
            appearance5.ForceApplyResources = "FontData|";
            ultraGridColumn10.CellAppearance = appearance5;
            resources.ApplyResources(appearance6, "appearance6");
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            appearance6.ForceApplyResources = "FontData|";
            ultraGridColumn10.Header.Appearance = appearance6;
            resources.ApplyResources(ultraGridColumn10.Header, "ultraGridColumn10.Header");
            ultraGridColumn10.Header.VisiblePosition = 2;
            ultraGridColumn10.RowLayoutColumnInfo.OriginX = 2;
            ultraGridColumn10.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn10.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(42, 24);
            ultraGridColumn10.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 95);
            ultraGridColumn10.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn10.RowLayoutColumnInfo.SpanY = 5;
            ultraGridColumn10.ForceApplyResources = "Header";
            resources.ApplyResources(appearance7, "appearance7");
            resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
            appearance7.ForceApplyResources = "FontData|";
            ultraGridColumn5.CellAppearance = appearance7;
            resources.ApplyResources(ultraGridColumn5, "ultraGridColumn5");
            resources.ApplyResources(appearance8, "appearance8");
            resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
            appearance8.ForceApplyResources = "FontData|";
            ultraGridColumn5.Header.Appearance = appearance8;
            resources.ApplyResources(ultraGridColumn5.Header, "ultraGridColumn5.Header");
            ultraGridColumn5.Header.Tag = 30114;
            ultraGridColumn5.Header.VisiblePosition = 5;
            ultraGridColumn5.RowLayoutColumnInfo.OriginX = 4;
            ultraGridColumn5.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn5.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(75, 24);
            ultraGridColumn5.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 95);
            ultraGridColumn5.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn5.RowLayoutColumnInfo.SpanY = 5;
            ultraGridColumn5.Width = 83;
            ultraGridColumn5.ForceApplyResources = "|Header";
            resources.ApplyResources(appearance9, "appearance9");
            resources.ApplyResources(appearance9.FontData, "appearance9.FontData");
            appearance9.ForceApplyResources = "FontData|";
            ultraGridColumn3.CellAppearance = appearance9;
            resources.ApplyResources(ultraGridColumn3, "ultraGridColumn3");
            resources.ApplyResources(appearance10, "appearance10");
            resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
            appearance10.ForceApplyResources = "FontData|";
            ultraGridColumn3.Header.Appearance = appearance10;
            resources.ApplyResources(ultraGridColumn3.Header, "ultraGridColumn3.Header");
            ultraGridColumn3.Header.Tag = 30419;
            ultraGridColumn3.Header.VisiblePosition = 3;
            ultraGridColumn3.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn3.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn3.RowLayoutColumnInfo.ParentGroupIndex = 2;
            ultraGridColumn3.RowLayoutColumnInfo.ParentGroupKey = "coolingCpctGroup";
            ultraGridColumn3.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(75, 28);
            ultraGridColumn3.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 25);
            ultraGridColumn3.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn3.RowLayoutColumnInfo.SpanY = 1;
            ultraGridColumn3.Width = 84;
            ultraGridColumn3.ForceApplyResources = "|Header";
            resources.ApplyResources(appearance11, "appearance11");
            resources.ApplyResources(appearance11.FontData, "appearance11.FontData");
            appearance11.ForceApplyResources = "FontData|";
            ultraGridColumn11.CellAppearance = appearance11;
            resources.ApplyResources(ultraGridColumn11, "ultraGridColumn11");
            resources.ApplyResources(appearance12, "appearance12");
            resources.ApplyResources(appearance12.FontData, "appearance12.FontData");
            appearance12.ForceApplyResources = "FontData|";
            ultraGridColumn11.Header.Appearance = appearance12;
            resources.ApplyResources(ultraGridColumn11.Header, "ultraGridColumn11.Header");
            ultraGridColumn11.Header.VisiblePosition = 6;
            ultraGridColumn11.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn11.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn11.RowLayoutColumnInfo.ParentGroupIndex = 3;
            ultraGridColumn11.RowLayoutColumnInfo.ParentGroupKey = "sCoolingGroup";
            ultraGridColumn11.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(61, 0);
            ultraGridColumn11.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 25);
            ultraGridColumn11.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn11.RowLayoutColumnInfo.SpanY = 1;
            ultraGridColumn11.ForceApplyResources = "Header|";
            resources.ApplyResources(appearance13, "appearance13");
            resources.ApplyResources(appearance13.FontData, "appearance13.FontData");
            appearance13.ForceApplyResources = "FontData|";
            ultraGridColumn6.CellAppearance = appearance13;
            resources.ApplyResources(ultraGridColumn6, "ultraGridColumn6");
            resources.ApplyResources(appearance14, "appearance14");
            resources.ApplyResources(appearance14.FontData, "appearance14.FontData");
            appearance14.ForceApplyResources = "FontData|";
            ultraGridColumn6.Header.Appearance = appearance14;
            resources.ApplyResources(ultraGridColumn6.Header, "ultraGridColumn6.Header");
            ultraGridColumn6.Header.VisiblePosition = 7;
            ultraGridColumn6.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn6.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn6.RowLayoutColumnInfo.ParentGroupIndex = 4;
            ultraGridColumn6.RowLayoutColumnInfo.ParentGroupKey = "loadProfileGroup";
            ultraGridColumn6.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(52, 28);
            ultraGridColumn6.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 25);
            ultraGridColumn6.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn6.RowLayoutColumnInfo.SpanY = 1;
            ultraGridColumn6.ForceApplyResources = "|Header";
            resources.ApplyResources(appearance15, "appearance15");
            resources.ApplyResources(appearance15.FontData, "appearance15.FontData");
            appearance15.ForceApplyResources = "FontData|";
            ultraGridColumn14.CellAppearance = appearance15;
            resources.ApplyResources(ultraGridColumn14, "ultraGridColumn14");
            resources.ApplyResources(appearance16, "appearance16");
            resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
            appearance16.ForceApplyResources = "FontData|";
            ultraGridColumn14.Header.Appearance = appearance16;
            resources.ApplyResources(ultraGridColumn14.Header, "ultraGridColumn14.Header");
            ultraGridColumn14.Header.Tag = "%temp%";
            ultraGridColumn14.Header.VisiblePosition = 8;
            ultraGridColumn14.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn14.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn14.RowLayoutColumnInfo.ParentGroupIndex = 5;
            ultraGridColumn14.RowLayoutColumnInfo.ParentGroupKey = "cEwtGroup";
            ultraGridColumn14.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(46, 0);
            ultraGridColumn14.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 25);
            ultraGridColumn14.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn14.RowLayoutColumnInfo.SpanY = 1;
            ultraGridColumn14.ForceApplyResources = "Header|";
            resources.ApplyResources(appearance17, "appearance17");
            resources.ApplyResources(appearance17.FontData, "appearance17.FontData");
            appearance17.ForceApplyResources = "FontData|";
            ultraGridColumn13.CellAppearance = appearance17;
            resources.ApplyResources(ultraGridColumn13, "ultraGridColumn13");
            resources.ApplyResources(appearance18, "appearance18");
            resources.ApplyResources(appearance18.FontData, "appearance18.FontData");
            appearance18.ForceApplyResources = "FontData|";
            ultraGridColumn13.Header.Appearance = appearance18;
            resources.ApplyResources(ultraGridColumn13.Header, "ultraGridColumn13.Header");
            ultraGridColumn13.Header.Tag = "%flowRate%";
            ultraGridColumn13.Header.VisiblePosition = 9;
            ultraGridColumn13.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn13.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn13.RowLayoutColumnInfo.ParentGroupIndex = 6;
            ultraGridColumn13.RowLayoutColumnInfo.ParentGroupKey = "cFlowGroup";
            ultraGridColumn13.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(46, 0);
            ultraGridColumn13.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn13.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn13.ForceApplyResources = "|Header";
            resources.ApplyResources(appearance19, "appearance19");
            resources.ApplyResources(appearance19.FontData, "appearance19.FontData");
            appearance19.ForceApplyResources = "FontData|";
            ultraGridColumn20.CellAppearance = appearance19;
            resources.ApplyResources(ultraGridColumn20, "ultraGridColumn20");
            resources.ApplyResources(appearance20, "appearance20");
            resources.ApplyResources(appearance20.FontData, "appearance20.FontData");
            appearance20.ForceApplyResources = "FontData|";
            ultraGridColumn20.Header.Appearance = appearance20;
            resources.ApplyResources(ultraGridColumn20.Header, "ultraGridColumn20.Header");
            ultraGridColumn20.Header.Tag = "%pressure%";
            ultraGridColumn20.Header.VisiblePosition = 10;
            ultraGridColumn20.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn20.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn20.RowLayoutColumnInfo.ParentGroupIndex = 7;
            ultraGridColumn20.RowLayoutColumnInfo.ParentGroupKey = "cPressGroup";
            ultraGridColumn20.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(77, 0);
            ultraGridColumn20.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn20.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn20.ForceApplyResources = "|Header";
            resources.ApplyResources(appearance21, "appearance21");
            resources.ApplyResources(appearance21.FontData, "appearance21.FontData");
            appearance21.ForceApplyResources = "FontData|";
            ultraGridColumn23.CellAppearance = appearance21;
            resources.ApplyResources(ultraGridColumn23, "ultraGridColumn23");
            resources.ApplyResources(appearance22, "appearance22");
            resources.ApplyResources(appearance22.FontData, "appearance22.FontData");
            appearance22.ForceApplyResources = "FontData|";
            ultraGridColumn23.Header.Appearance = appearance22;
            resources.ApplyResources(ultraGridColumn23.Header, "ultraGridColumn23.Header");
            ultraGridColumn23.Header.VisiblePosition = 11;
            ultraGridColumn23.RowLayoutColumnInfo.OriginX = 2;
            ultraGridColumn23.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn23.RowLayoutColumnInfo.ParentGroupIndex = 3;
            ultraGridColumn23.RowLayoutColumnInfo.ParentGroupKey = "sCoolingGroup";
            ultraGridColumn23.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(66, 0);
            ultraGridColumn23.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn23.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn23.ForceApplyResources = "|Header";
            resources.ApplyResources(appearance23, "appearance23");
            resources.ApplyResources(appearance23.FontData, "appearance23.FontData");
            appearance23.ForceApplyResources = "FontData|";
            ultraGridColumn4.CellAppearance = appearance23;
            resources.ApplyResources(ultraGridColumn4, "ultraGridColumn4");
            resources.ApplyResources(appearance24, "appearance24");
            resources.ApplyResources(appearance24.FontData, "appearance24.FontData");
            appearance24.ForceApplyResources = "FontData|";
            ultraGridColumn4.Header.Appearance = appearance24;
            resources.ApplyResources(ultraGridColumn4.Header, "ultraGridColumn4.Header");
            ultraGridColumn4.Header.Tag = 30419;
            ultraGridColumn4.Header.VisiblePosition = 4;
            ultraGridColumn4.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn4.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn4.RowLayoutColumnInfo.ParentGroupIndex = 8;
            ultraGridColumn4.RowLayoutColumnInfo.ParentGroupKey = "heatingCpctGroup";
            ultraGridColumn4.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(75, 28);
            ultraGridColumn4.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 25);
            ultraGridColumn4.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn4.RowLayoutColumnInfo.SpanY = 1;
            ultraGridColumn4.Width = 84;
            ultraGridColumn4.ForceApplyResources = "|Header";
            resources.ApplyResources(appearance25, "appearance25");
            resources.ApplyResources(appearance25.FontData, "appearance25.FontData");
            appearance25.ForceApplyResources = "FontData|";
            ultraGridColumn12.CellAppearance = appearance25;
            resources.ApplyResources(ultraGridColumn12, "ultraGridColumn12");
            resources.ApplyResources(appearance26, "appearance26");
            resources.ApplyResources(appearance26.FontData, "appearance26.FontData");
            appearance26.ForceApplyResources = "FontData|";
            ultraGridColumn12.Header.Appearance = appearance26;
            resources.ApplyResources(ultraGridColumn12.Header, "ultraGridColumn12.Header");
            ultraGridColumn12.Header.VisiblePosition = 12;
            ultraGridColumn12.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn12.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn12.RowLayoutColumnInfo.ParentGroupIndex = 9;
            ultraGridColumn12.RowLayoutColumnInfo.ParentGroupKey = "sHeatingGroup";
            ultraGridColumn12.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(62, 0);
            ultraGridColumn12.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 25);
            ultraGridColumn12.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn12.RowLayoutColumnInfo.SpanY = 1;
            ultraGridColumn12.ForceApplyResources = "Header|";
            resources.ApplyResources(appearance27, "appearance27");
            resources.ApplyResources(appearance27.FontData, "appearance27.FontData");
            appearance27.ForceApplyResources = "FontData|";
            ultraGridColumn7.CellAppearance = appearance27;
            resources.ApplyResources(ultraGridColumn7, "ultraGridColumn7");
            resources.ApplyResources(appearance28, "appearance28");
            resources.ApplyResources(appearance28.FontData, "appearance28.FontData");
            appearance28.ForceApplyResources = "FontData|";
            ultraGridColumn7.Header.Appearance = appearance28;
            resources.ApplyResources(ultraGridColumn7.Header, "ultraGridColumn7.Header");
            ultraGridColumn7.Header.VisiblePosition = 13;
            ultraGridColumn7.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn7.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn7.RowLayoutColumnInfo.ParentGroupIndex = 10;
            ultraGridColumn7.RowLayoutColumnInfo.ParentGroupKey = "NewGroup0";
            ultraGridColumn7.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(54, 28);
            ultraGridColumn7.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 25);
            ultraGridColumn7.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn7.RowLayoutColumnInfo.SpanY = 1;
            ultraGridColumn7.ForceApplyResources = "|Header";
            resources.ApplyResources(appearance29, "appearance29");
            resources.ApplyResources(appearance29.FontData, "appearance29.FontData");
            appearance29.ForceApplyResources = "FontData|";
            ultraGridColumn17.CellAppearance = appearance29;
            resources.ApplyResources(ultraGridColumn17, "ultraGridColumn17");
            resources.ApplyResources(appearance30, "appearance30");
            resources.ApplyResources(appearance30.FontData, "appearance30.FontData");
            appearance30.ForceApplyResources = "FontData|";
            ultraGridColumn17.Header.Appearance = appearance30;
            resources.ApplyResources(ultraGridColumn17.Header, "ultraGridColumn17.Header");
            ultraGridColumn17.Header.Tag = "%temp%";
            ultraGridColumn17.Header.VisiblePosition = 17;
            ultraGridColumn17.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn17.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn17.RowLayoutColumnInfo.ParentGroupIndex = 11;
            ultraGridColumn17.RowLayoutColumnInfo.ParentGroupKey = "hEwtGroup";
            ultraGridColumn17.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(45, 0);
            ultraGridColumn17.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 25);
            ultraGridColumn17.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn17.RowLayoutColumnInfo.SpanY = 1;
            ultraGridColumn17.ForceApplyResources = "Header|";
            resources.ApplyResources(appearance31, "appearance31");
            resources.ApplyResources(appearance31.FontData, "appearance31.FontData");
            appearance31.ForceApplyResources = "FontData|";
            ultraGridColumn21.CellAppearance = appearance31;
            resources.ApplyResources(ultraGridColumn21, "ultraGridColumn21");
            resources.ApplyResources(appearance32, "appearance32");
            resources.ApplyResources(appearance32.FontData, "appearance32.FontData");
            appearance32.ForceApplyResources = "FontData|";
            ultraGridColumn21.Header.Appearance = appearance32;
            resources.ApplyResources(ultraGridColumn21.Header, "ultraGridColumn21.Header");
            ultraGridColumn21.Header.Tag = "%flowRate%";
            ultraGridColumn21.Header.VisiblePosition = 15;
            ultraGridColumn21.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn21.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn21.RowLayoutColumnInfo.ParentGroupIndex = 12;
            ultraGridColumn21.RowLayoutColumnInfo.ParentGroupKey = "hFlowGroup";
            ultraGridColumn21.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(46, 0);
            ultraGridColumn21.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 25);
            ultraGridColumn21.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn21.RowLayoutColumnInfo.SpanY = 1;
            ultraGridColumn21.ForceApplyResources = "|Header";
            resources.ApplyResources(appearance33, "appearance33");
            resources.ApplyResources(appearance33.FontData, "appearance33.FontData");
            appearance33.ForceApplyResources = "FontData|";
            ultraGridColumn22.CellAppearance = appearance33;
            resources.ApplyResources(ultraGridColumn22, "ultraGridColumn22");
            resources.ApplyResources(appearance34, "appearance34");
            resources.ApplyResources(appearance34.FontData, "appearance34.FontData");
            appearance34.ForceApplyResources = "FontData|";
            ultraGridColumn22.Header.Appearance = appearance34;
            resources.ApplyResources(ultraGridColumn22.Header, "ultraGridColumn22.Header");
            ultraGridColumn22.Header.Tag = "%pressure%";
            ultraGridColumn22.Header.VisiblePosition = 18;
            ultraGridColumn22.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn22.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn22.RowLayoutColumnInfo.ParentGroupIndex = 13;
            ultraGridColumn22.RowLayoutColumnInfo.ParentGroupKey = "hPressGroup";
            ultraGridColumn22.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(75, 0);
            ultraGridColumn22.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 25);
            ultraGridColumn22.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn22.RowLayoutColumnInfo.SpanY = 1;
            ultraGridColumn22.ForceApplyResources = "|Header";
            resources.ApplyResources(appearance35, "appearance35");
            resources.ApplyResources(appearance35.FontData, "appearance35.FontData");
            appearance35.ForceApplyResources = "FontData|";
            ultraGridColumn24.CellAppearance = appearance35;
            resources.ApplyResources(ultraGridColumn24, "ultraGridColumn24");
            resources.ApplyResources(appearance36, "appearance36");
            resources.ApplyResources(appearance36.FontData, "appearance36.FontData");
            appearance36.ForceApplyResources = "FontData|";
            ultraGridColumn24.Header.Appearance = appearance36;
            resources.ApplyResources(ultraGridColumn24.Header, "ultraGridColumn24.Header");
            ultraGridColumn24.Header.VisiblePosition = 20;
            ultraGridColumn24.RowLayoutColumnInfo.OriginX = 2;
            ultraGridColumn24.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn24.RowLayoutColumnInfo.ParentGroupIndex = 9;
            ultraGridColumn24.RowLayoutColumnInfo.ParentGroupKey = "sHeatingGroup";
            ultraGridColumn24.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(57, 0);
            ultraGridColumn24.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn24.RowLayoutColumnInfo.SpanY = 2;
            ultraGridColumn24.ForceApplyResources = "|Header";
            ultraGridColumn15.Header.VisiblePosition = 19;
            ultraGridColumn15.Hidden = true;
            resources.ApplyResources(appearance37, "appearance37");
            resources.ApplyResources(appearance37.FontData, "appearance37.FontData");
            appearance37.ForceApplyResources = "FontData|";
            ultraGridColumn8.CellAppearance = appearance37;
            resources.ApplyResources(appearance38, "appearance38");
            resources.ApplyResources(appearance38.FontData, "appearance38.FontData");
            appearance38.ForceApplyResources = "FontData|";
            ultraGridColumn8.Header.Appearance = appearance38;
            resources.ApplyResources(ultraGridColumn8.Header, "ultraGridColumn8.Header");
            ultraGridColumn8.Header.Tag = 30065;
            ultraGridColumn8.Header.VisiblePosition = 14;
            ultraGridColumn8.RowLayoutColumnInfo.OriginX = 30;
            ultraGridColumn8.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn8.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(55, 24);
            ultraGridColumn8.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 100);
            ultraGridColumn8.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn8.RowLayoutColumnInfo.SpanY = 4;
            ultraGridColumn8.ForceApplyResources = "Header";
            resources.ApplyResources(appearance39, "appearance39");
            resources.ApplyResources(appearance39.FontData, "appearance39.FontData");
            appearance39.ForceApplyResources = "FontData|";
            ultraGridColumn9.Header.Appearance = appearance39;
            resources.ApplyResources(ultraGridColumn9.Header, "ultraGridColumn9.Header");
            ultraGridColumn9.Header.VisiblePosition = 16;
            ultraGridColumn9.Hidden = true;
            ultraGridColumn9.RowLayoutColumnInfo.OriginX = 22;
            ultraGridColumn9.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn9.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 75);
            ultraGridColumn9.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn9.RowLayoutColumnInfo.SpanY = 4;
            ultraGridColumn9.ForceApplyResources = "Header";
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn10,
            ultraGridColumn5,
            ultraGridColumn3,
            ultraGridColumn11,
            ultraGridColumn6,
            ultraGridColumn14,
            ultraGridColumn13,
            ultraGridColumn20,
            ultraGridColumn23,
            ultraGridColumn4,
            ultraGridColumn12,
            ultraGridColumn7,
            ultraGridColumn17,
            ultraGridColumn21,
            ultraGridColumn22,
            ultraGridColumn24,
            ultraGridColumn15,
            ultraGridColumn8,
            ultraGridColumn9});
            resources.ApplyResources(appearance40, "appearance40");
            resources.ApplyResources(appearance40.FontData, "appearance40.FontData");
            appearance40.ForceApplyResources = "FontData|";
            ultraGridGroup1.Header.Appearance = appearance40;
            ultraGridGroup1.Header.Caption = resources.GetString("resource.Caption");
            ultraGridGroup1.Header.Tag = 30033;
            ultraGridGroup1.Key = "coolingGroup";
            ultraGridGroup1.RowLayoutGroupInfo.LabelSpan = 1;
            ultraGridGroup1.RowLayoutGroupInfo.OriginX = 6;
            ultraGridGroup1.RowLayoutGroupInfo.OriginY = 0;
            ultraGridGroup1.RowLayoutGroupInfo.SpanX = 12;
            ultraGridGroup1.RowLayoutGroupInfo.SpanY = 5;
            resources.ApplyResources(appearance41, "appearance41");
            resources.ApplyResources(appearance41.FontData, "appearance41.FontData");
            appearance41.ForceApplyResources = "FontData|";
            ultraGridGroup2.Header.Appearance = appearance41;
            ultraGridGroup2.Header.Caption = resources.GetString("resource.Caption1");
            ultraGridGroup2.Header.Tag = 30034;
            ultraGridGroup2.Key = "heatingGroup";
            ultraGridGroup2.RowLayoutGroupInfo.LabelSpan = 1;
            ultraGridGroup2.RowLayoutGroupInfo.OriginX = 18;
            ultraGridGroup2.RowLayoutGroupInfo.OriginY = 0;
            ultraGridGroup2.RowLayoutGroupInfo.SpanX = 12;
            ultraGridGroup2.RowLayoutGroupInfo.SpanY = 5;
            resources.ApplyResources(appearance42, "appearance42");
            resources.ApplyResources(appearance42.FontData, "appearance42.FontData");
            appearance42.ForceApplyResources = "FontData|";
            ultraGridGroup3.Header.Appearance = appearance42;
            ultraGridGroup3.Header.Caption = resources.GetString("resource.Caption2");
            ultraGridGroup3.Header.Tag = 30060;
            ultraGridGroup3.Hidden = true;
            ultraGridGroup3.Key = "coolingCpctGroup";
            ultraGridGroup3.RowLayoutGroupInfo.LabelSpan = 2;
            ultraGridGroup3.RowLayoutGroupInfo.OriginX = 0;
            ultraGridGroup3.RowLayoutGroupInfo.OriginY = 0;
            ultraGridGroup3.RowLayoutGroupInfo.ParentGroupIndex = 0;
            ultraGridGroup3.RowLayoutGroupInfo.ParentGroupKey = "coolingGroup";
            ultraGridGroup3.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 50);
            ultraGridGroup3.RowLayoutGroupInfo.SpanX = 2;
            ultraGridGroup3.RowLayoutGroupInfo.SpanY = 3;
            resources.ApplyResources(appearance43, "appearance43");
            resources.ApplyResources(appearance43.FontData, "appearance43.FontData");
            appearance43.ForceApplyResources = "FontData|";
            ultraGridGroup4.Header.Appearance = appearance43;
            ultraGridGroup4.Header.Caption = resources.GetString("resource.Caption3");
            ultraGridGroup4.Header.Tag = 30061;
            ultraGridGroup4.Key = "sCoolingGroup";
            ultraGridGroup4.RowLayoutGroupInfo.LabelSpan = 2;
            ultraGridGroup4.RowLayoutGroupInfo.OriginX = 0;
            ultraGridGroup4.RowLayoutGroupInfo.OriginY = 0;
            ultraGridGroup4.RowLayoutGroupInfo.ParentGroupIndex = 0;
            ultraGridGroup4.RowLayoutGroupInfo.ParentGroupKey = "coolingGroup";
            ultraGridGroup4.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 50);
            ultraGridGroup4.RowLayoutGroupInfo.SpanX = 4;
            ultraGridGroup4.RowLayoutGroupInfo.SpanY = 4;
            resources.ApplyResources(appearance44, "appearance44");
            resources.ApplyResources(appearance44.FontData, "appearance44.FontData");
            appearance44.ForceApplyResources = "FontData|";
            ultraGridGroup5.Header.Appearance = appearance44;
            ultraGridGroup5.Header.Caption = resources.GetString("resource.Caption4");
            ultraGridGroup5.Header.Tag = 30542;
            ultraGridGroup5.Key = "loadProfileGroup";
            ultraGridGroup5.RowLayoutGroupInfo.LabelSpan = 2;
            ultraGridGroup5.RowLayoutGroupInfo.OriginX = 4;
            ultraGridGroup5.RowLayoutGroupInfo.OriginY = 0;
            ultraGridGroup5.RowLayoutGroupInfo.ParentGroupIndex = 0;
            ultraGridGroup5.RowLayoutGroupInfo.ParentGroupKey = "coolingGroup";
            ultraGridGroup5.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 50);
            ultraGridGroup5.RowLayoutGroupInfo.SpanX = 2;
            ultraGridGroup5.RowLayoutGroupInfo.SpanY = 3;
            resources.ApplyResources(appearance45, "appearance45");
            resources.ApplyResources(appearance45.FontData, "appearance45.FontData");
            appearance45.ForceApplyResources = "FontData|";
            ultraGridGroup6.Header.Appearance = appearance45;
            ultraGridGroup6.Header.Caption = resources.GetString("resource.Caption5");
            ultraGridGroup6.Header.Tag = 30546;
            ultraGridGroup6.Key = "cEwtGroup";
            ultraGridGroup6.RowLayoutGroupInfo.LabelSpan = 2;
            ultraGridGroup6.RowLayoutGroupInfo.OriginX = 6;
            ultraGridGroup6.RowLayoutGroupInfo.OriginY = 0;
            ultraGridGroup6.RowLayoutGroupInfo.ParentGroupIndex = 0;
            ultraGridGroup6.RowLayoutGroupInfo.ParentGroupKey = "coolingGroup";
            ultraGridGroup6.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 50);
            ultraGridGroup6.RowLayoutGroupInfo.SpanX = 2;
            ultraGridGroup6.RowLayoutGroupInfo.SpanY = 3;
            resources.ApplyResources(appearance46, "appearance46");
            resources.ApplyResources(appearance46.FontData, "appearance46.FontData");
            appearance46.ForceApplyResources = "FontData|";
            ultraGridGroup7.Header.Appearance = appearance46;
            ultraGridGroup7.Header.Caption = resources.GetString("resource.Caption6");
            ultraGridGroup7.Header.Tag = 30501;
            ultraGridGroup7.Key = "cFlowGroup";
            ultraGridGroup7.RowLayoutGroupInfo.LabelSpan = 2;
            ultraGridGroup7.RowLayoutGroupInfo.OriginX = 8;
            ultraGridGroup7.RowLayoutGroupInfo.OriginY = 0;
            ultraGridGroup7.RowLayoutGroupInfo.ParentGroupIndex = 0;
            ultraGridGroup7.RowLayoutGroupInfo.ParentGroupKey = "coolingGroup";
            ultraGridGroup7.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 50);
            ultraGridGroup7.RowLayoutGroupInfo.SpanX = 2;
            ultraGridGroup7.RowLayoutGroupInfo.SpanY = 4;
            resources.ApplyResources(appearance47, "appearance47");
            resources.ApplyResources(appearance47.FontData, "appearance47.FontData");
            appearance47.ForceApplyResources = "FontData|";
            ultraGridGroup8.Header.Appearance = appearance47;
            ultraGridGroup8.Header.Caption = resources.GetString("resource.Caption7");
            ultraGridGroup8.Header.Tag = 30543;
            ultraGridGroup8.Key = "cPressGroup";
            ultraGridGroup8.RowLayoutGroupInfo.LabelSpan = 2;
            ultraGridGroup8.RowLayoutGroupInfo.OriginX = 10;
            ultraGridGroup8.RowLayoutGroupInfo.OriginY = 0;
            ultraGridGroup8.RowLayoutGroupInfo.ParentGroupIndex = 0;
            ultraGridGroup8.RowLayoutGroupInfo.ParentGroupKey = "coolingGroup";
            ultraGridGroup8.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 50);
            ultraGridGroup8.RowLayoutGroupInfo.SpanX = 2;
            ultraGridGroup8.RowLayoutGroupInfo.SpanY = 4;
            resources.ApplyResources(appearance48, "appearance48");
            resources.ApplyResources(appearance48.FontData, "appearance48.FontData");
            appearance48.ForceApplyResources = "FontData|";
            ultraGridGroup9.Header.Appearance = appearance48;
            ultraGridGroup9.Header.Caption = resources.GetString("resource.Caption8");
            ultraGridGroup9.Header.Tag = 30060;
            ultraGridGroup9.Hidden = true;
            ultraGridGroup9.Key = "heatingCpctGroup";
            ultraGridGroup9.RowLayoutGroupInfo.LabelSpan = 2;
            ultraGridGroup9.RowLayoutGroupInfo.OriginX = 0;
            ultraGridGroup9.RowLayoutGroupInfo.OriginY = 0;
            ultraGridGroup9.RowLayoutGroupInfo.ParentGroupIndex = 1;
            ultraGridGroup9.RowLayoutGroupInfo.ParentGroupKey = "heatingGroup";
            ultraGridGroup9.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 50);
            ultraGridGroup9.RowLayoutGroupInfo.SpanX = 2;
            ultraGridGroup9.RowLayoutGroupInfo.SpanY = 3;
            resources.ApplyResources(appearance49, "appearance49");
            resources.ApplyResources(appearance49.FontData, "appearance49.FontData");
            appearance49.ForceApplyResources = "FontData|";
            ultraGridGroup10.Header.Appearance = appearance49;
            ultraGridGroup10.Header.Caption = resources.GetString("resource.Caption9");
            ultraGridGroup10.Header.Tag = 30061;
            ultraGridGroup10.Key = "sHeatingGroup";
            ultraGridGroup10.RowLayoutGroupInfo.LabelSpan = 2;
            ultraGridGroup10.RowLayoutGroupInfo.OriginX = 0;
            ultraGridGroup10.RowLayoutGroupInfo.OriginY = 0;
            ultraGridGroup10.RowLayoutGroupInfo.ParentGroupIndex = 1;
            ultraGridGroup10.RowLayoutGroupInfo.ParentGroupKey = "heatingGroup";
            ultraGridGroup10.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 50);
            ultraGridGroup10.RowLayoutGroupInfo.SpanX = 4;
            ultraGridGroup10.RowLayoutGroupInfo.SpanY = 4;
            resources.ApplyResources(appearance50, "appearance50");
            resources.ApplyResources(appearance50.FontData, "appearance50.FontData");
            appearance50.ForceApplyResources = "FontData|";
            ultraGridGroup11.Header.Appearance = appearance50;
            ultraGridGroup11.Header.Caption = resources.GetString("resource.Caption10");
            ultraGridGroup11.Header.Tag = 30542;
            ultraGridGroup11.Key = "NewGroup0";
            ultraGridGroup11.RowLayoutGroupInfo.LabelSpan = 2;
            ultraGridGroup11.RowLayoutGroupInfo.OriginX = 4;
            ultraGridGroup11.RowLayoutGroupInfo.OriginY = 0;
            ultraGridGroup11.RowLayoutGroupInfo.ParentGroupIndex = 1;
            ultraGridGroup11.RowLayoutGroupInfo.ParentGroupKey = "heatingGroup";
            ultraGridGroup11.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 50);
            ultraGridGroup11.RowLayoutGroupInfo.SpanX = 2;
            ultraGridGroup11.RowLayoutGroupInfo.SpanY = 3;
            resources.ApplyResources(appearance51, "appearance51");
            resources.ApplyResources(appearance51.FontData, "appearance51.FontData");
            appearance51.ForceApplyResources = "FontData|";
            ultraGridGroup12.Header.Appearance = appearance51;
            ultraGridGroup12.Header.Caption = resources.GetString("resource.Caption11");
            ultraGridGroup12.Header.Tag = 30546;
            ultraGridGroup12.Key = "hEwtGroup";
            ultraGridGroup12.RowLayoutGroupInfo.LabelSpan = 2;
            ultraGridGroup12.RowLayoutGroupInfo.OriginX = 6;
            ultraGridGroup12.RowLayoutGroupInfo.OriginY = 0;
            ultraGridGroup12.RowLayoutGroupInfo.ParentGroupIndex = 1;
            ultraGridGroup12.RowLayoutGroupInfo.ParentGroupKey = "heatingGroup";
            ultraGridGroup12.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 50);
            ultraGridGroup12.RowLayoutGroupInfo.SpanX = 2;
            ultraGridGroup12.RowLayoutGroupInfo.SpanY = 3;
            resources.ApplyResources(appearance52, "appearance52");
            resources.ApplyResources(appearance52.FontData, "appearance52.FontData");
            appearance52.ForceApplyResources = "FontData|";
            ultraGridGroup13.Header.Appearance = appearance52;
            ultraGridGroup13.Header.Caption = resources.GetString("resource.Caption12");
            ultraGridGroup13.Header.Tag = 30501;
            ultraGridGroup13.Key = "hFlowGroup";
            ultraGridGroup13.RowLayoutGroupInfo.LabelSpan = 2;
            ultraGridGroup13.RowLayoutGroupInfo.OriginX = 8;
            ultraGridGroup13.RowLayoutGroupInfo.OriginY = 0;
            ultraGridGroup13.RowLayoutGroupInfo.ParentGroupIndex = 1;
            ultraGridGroup13.RowLayoutGroupInfo.ParentGroupKey = "heatingGroup";
            ultraGridGroup13.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 50);
            ultraGridGroup13.RowLayoutGroupInfo.SpanX = 2;
            ultraGridGroup13.RowLayoutGroupInfo.SpanY = 3;
            resources.ApplyResources(appearance53, "appearance53");
            resources.ApplyResources(appearance53.FontData, "appearance53.FontData");
            appearance53.ForceApplyResources = "FontData|";
            ultraGridGroup14.Header.Appearance = appearance53;
            ultraGridGroup14.Header.Caption = resources.GetString("resource.Caption13");
            ultraGridGroup14.Header.Tag = 30543;
            ultraGridGroup14.Key = "hPressGroup";
            ultraGridGroup14.RowLayoutGroupInfo.LabelSpan = 2;
            ultraGridGroup14.RowLayoutGroupInfo.OriginX = 10;
            ultraGridGroup14.RowLayoutGroupInfo.OriginY = 0;
            ultraGridGroup14.RowLayoutGroupInfo.ParentGroupIndex = 1;
            ultraGridGroup14.RowLayoutGroupInfo.ParentGroupKey = "heatingGroup";
            ultraGridGroup14.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 50);
            ultraGridGroup14.RowLayoutGroupInfo.SpanX = 2;
            ultraGridGroup14.RowLayoutGroupInfo.SpanY = 3;
            ultraGridBand1.Groups.AddRange(new Infragistics.Win.UltraWinGrid.UltraGridGroup[] {
            ultraGridGroup1,
            ultraGridGroup2,
            ultraGridGroup3,
            ultraGridGroup4,
            ultraGridGroup5,
            ultraGridGroup6,
            ultraGridGroup7,
            ultraGridGroup8,
            ultraGridGroup9,
            ultraGridGroup10,
            ultraGridGroup11,
            ultraGridGroup12,
            ultraGridGroup13,
            ultraGridGroup14});
            ultraGridBand1.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
            this.ugChillers.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ugChillers.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugChillers.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance54.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance54.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance54.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance54.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance54.FontData, "appearance54.FontData");
            resources.ApplyResources(appearance54, "appearance54");
            appearance54.ForceApplyResources = "FontData|";
            this.ugChillers.DisplayLayout.GroupByBox.Appearance = appearance54;
            appearance55.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance55.FontData, "appearance55.FontData");
            resources.ApplyResources(appearance55, "appearance55");
            appearance55.ForceApplyResources = "FontData|";
            this.ugChillers.DisplayLayout.GroupByBox.BandLabelAppearance = appearance55;
            this.ugChillers.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.ugChillers.DisplayLayout.GroupByBox.Hidden = true;
            appearance56.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance56.BackColor2 = System.Drawing.SystemColors.Control;
            appearance56.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance56.ForeColor = System.Drawing.SystemColors.GrayText;
            resources.ApplyResources(appearance56.FontData, "appearance56.FontData");
            resources.ApplyResources(appearance56, "appearance56");
            appearance56.ForceApplyResources = "FontData|";
            this.ugChillers.DisplayLayout.GroupByBox.PromptAppearance = appearance56;
            this.ugChillers.DisplayLayout.MaxColScrollRegions = 1;
            this.ugChillers.DisplayLayout.MaxRowScrollRegions = 1;
            appearance57.BackColor = System.Drawing.SystemColors.Window;
            appearance57.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(appearance57.FontData, "appearance57.FontData");
            resources.ApplyResources(appearance57, "appearance57");
            appearance57.ForceApplyResources = "FontData|";
            this.ugChillers.DisplayLayout.Override.ActiveCellAppearance = appearance57;
            appearance58.BackColor = System.Drawing.SystemColors.Highlight;
            appearance58.ForeColor = System.Drawing.SystemColors.HighlightText;
            resources.ApplyResources(appearance58.FontData, "appearance58.FontData");
            resources.ApplyResources(appearance58, "appearance58");
            appearance58.ForceApplyResources = "FontData|";
            this.ugChillers.DisplayLayout.Override.ActiveRowAppearance = appearance58;
            this.ugChillers.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ugChillers.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ugChillers.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.ugChillers.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance59.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance59.FontData, "appearance59.FontData");
            resources.ApplyResources(appearance59, "appearance59");
            appearance59.ForceApplyResources = "FontData|";
            this.ugChillers.DisplayLayout.Override.CardAreaAppearance = appearance59;
            appearance60.BorderColor = System.Drawing.Color.Silver;
            appearance60.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            resources.ApplyResources(appearance60.FontData, "appearance60.FontData");
            resources.ApplyResources(appearance60, "appearance60");
            appearance60.ForceApplyResources = "FontData|";
            this.ugChillers.DisplayLayout.Override.CellAppearance = appearance60;
            this.ugChillers.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            this.ugChillers.DisplayLayout.Override.CellPadding = 0;
            appearance61.BackColor = System.Drawing.SystemColors.Control;
            appearance61.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance61.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance61.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance61.BorderColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(appearance61.FontData, "appearance61.FontData");
            resources.ApplyResources(appearance61, "appearance61");
            appearance61.ForceApplyResources = "FontData|";
            this.ugChillers.DisplayLayout.Override.GroupByRowAppearance = appearance61;
            resources.ApplyResources(appearance62, "appearance62");
            resources.ApplyResources(appearance62.FontData, "appearance62.FontData");
            appearance62.ForceApplyResources = "FontData|";
            this.ugChillers.DisplayLayout.Override.HeaderAppearance = appearance62;
            this.ugChillers.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ugChillers.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance63.BackColor = System.Drawing.SystemColors.Window;
            appearance63.BorderColor = System.Drawing.Color.Silver;
            appearance63.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(appearance63.FontData, "appearance63.FontData");
            resources.ApplyResources(appearance63, "appearance63");
            appearance63.ForceApplyResources = "FontData|";
            this.ugChillers.DisplayLayout.Override.RowAppearance = appearance63;
            this.ugChillers.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ugChillers.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance64.BackColor = System.Drawing.SystemColors.ControlLight;
            resources.ApplyResources(appearance64.FontData, "appearance64.FontData");
            resources.ApplyResources(appearance64, "appearance64");
            appearance64.ForceApplyResources = "FontData|";
            this.ugChillers.DisplayLayout.Override.TemplateAddRowAppearance = appearance64;
            this.ugChillers.DisplayLayout.Override.WrapHeaderText = Infragistics.Win.DefaultableBoolean.True;
            this.ugChillers.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ugChillers.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugChillers.Name = "ugChillers";
            this.ugChillers.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugChillers_InitializeLayout);
            this.ugChillers.AfterRowActivate += new System.EventHandler(this.ugChillers_AfterRowActivate);
            // 
            // glycolTooltip
            // 
            this.glycolTooltip.BackColor = System.Drawing.Color.Yellow;
            this.glycolTooltip.ForeColor = System.Drawing.Color.Red;
            this.glycolTooltip.OwnerDraw = true;
            this.glycolTooltip.ShowAlways = true;
            this.glycolTooltip.Draw += new System.Windows.Forms.DrawToolTipEventHandler(this.glycolTooltip_Draw);
            // 
            // NewOutdoorChiller
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.grbOutdoor);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "NewOutdoorChiller";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.NewOutdoorChiller_Load);
            this.grbOutdoor.ResumeLayout(false);
            this.grbOutdoor.PerformLayout();
            this.groupSysLoad.ResumeLayout(false);
            this.groupSysLoad.PerformLayout();
            this.groupDesignCondition.ResumeLayout(false);
            this.groupDesignCondition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numGlycolRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ugChillers)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grbOutdoor;
        private System.Windows.Forms.WebBrowser odSpecBrowser;
        private System.Windows.Forms.ComboBox cmbClass3;
        private System.Windows.Forms.ComboBox cmbHvac;
        private System.Windows.Forms.ComboBox cmbClass2;
        private System.Windows.Forms.ComboBox cmbClass1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugChillers;
        private System.Windows.Forms.Button btnSelectChiller;
        private System.Windows.Forms.GroupBox groupDesignCondition;
        private System.Windows.Forms.Label lblFlowUnit1;
        private System.Windows.Forms.CheckBox chkDefrost;
        private System.Windows.Forms.Label lblLengthUnit1;
        private System.Windows.Forms.TextBox txtAlt;
        private System.Windows.Forms.CheckBox chkAlt;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox cmbGlycol;
        private System.Windows.Forms.CheckBox chkAntiFreeze;
        private System.Windows.Forms.TextBox txtFlowRateCooling;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbPump;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbMode;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblTempUnit1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtOATCooling;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtOATHeating;
        private System.Windows.Forms.Label lblTempUnit2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label lblTempUnit5;
        private System.Windows.Forms.TextBox txtEWTCooling;
        private System.Windows.Forms.TextBox txtEWTHeating;
        private System.Windows.Forms.Label lblTempUnit6;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblTempUnit3;
        private System.Windows.Forms.TextBox txtLWTCooling;
        private System.Windows.Forms.TextBox txtLWTHeating;
        private System.Windows.Forms.Label lblTempUnit4;
        private System.Windows.Forms.NumericUpDown numGlycolRatio;
        private System.Windows.Forms.Label lblFlowUnit2;
        private System.Windows.Forms.TextBox txtFlowRateHeating;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ToolTip glycolTooltip;
        private System.Windows.Forms.GroupBox groupSysLoad;
        private System.Windows.Forms.Label lblSysLoadHeating;
        private System.Windows.Forms.Label lblSysLoadCooling;
        private System.Windows.Forms.Label lblCapaUnit2;
        private System.Windows.Forms.TextBox txtSysLoadHeating;
        private System.Windows.Forms.Label lblCapaUnit1;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtSysLoadCooling;
        private System.Windows.Forms.RadioButton radHFlow;
        private System.Windows.Forms.RadioButton radHEWT;
        private System.Windows.Forms.RadioButton radCFlow;
        private System.Windows.Forms.RadioButton radCEWT;
    }
}
