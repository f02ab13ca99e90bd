/*
 * Launcher form that sets up the environment, shows version information and starts either the
 * Sales module in-process or the CAD executable as a separate process. On load it removes leftover
 * backup and patch files, starts an external updater, fills the info grid, and fetches pending
 * database update notes from the web service. It also reads language and nation settings from
 * DvmAutho.dll. The Update button runs UpdateDB on a BackgroundWorker, which patches a copy of the
 * SQLite database and then copies it over the live file. _dbVersion is set by LoadProgramInfo and
 * read by LoadDBUpdateInfo and UpdateDB, and Globals.DBHandler is swapped between the live, update
 * and test databases.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using EldeDex.Data;
using EldeDex.Net;
using DVMPro.Data;
using DVMPro.DVMWebService;
using DVMPro.Properties;
using DVMPro.Resources;
using Ionic.Zip;
using Microsoft.Win32;

namespace DVMPro.Forms
{
    public class Starter : Form
    {
        /// <summary>
        /// Credentials given only to the downloader for the database patch archives in UpdateDB;
        /// the asset-file downloader is created without them.
        /// </summary>
        private const string _username = "dvmupdate";
        private const string _userkey = "YOUR_DOWNLOAD_KEY";

        /// <summary>
        /// These delegate types match the three progress setters, so UpdateDB can call them from
        /// the worker thread through uprgbDBUpdate.Invoke and have them run on the thread that owns
        /// the progress bar.
        /// </summary>
        private delegate void SetProgressValueDelegate(int value, int maximum);
        private delegate void UpdateProgressStepDelegate();
        private delegate void UpdateProgressTextDelegate(string text);

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCAD;
        private System.Windows.Forms.Button btnSales;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnUpdate;
        /// <summary>
        /// Single-record grid that LoadProgramInfo binds to a one-row query result; each editor
        /// row's FieldName matches a column alias in that query.
        /// </summary>
        private DevExpress.XtraVerticalGrid.VGridControl vgrdProgInfo;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRow1;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRow2;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRow3;
        private System.Windows.Forms.TextBox txtDBUpdateInfo;
        private Infragistics.Win.UltraWinProgressBar.UltraProgressBar uprgbDBUpdate;
        private System.Windows.Forms.CheckBox chbTestMode;
        private System.ComponentModel.BackgroundWorker bgwUpdater;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRow4;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow rowAutoCad;
        /// <summary>
        /// Lookup editor for rowAutoCad. LoadCadList sets its DataSource to a name/key table; the
        /// grid cell holds the key, which btnCAD_Click reads and passes on.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repAutoCads;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRow5;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow editorRow6;

        /// <summary>
        /// Local database version taken from Info.DBversion by LoadProgramInfo. It is sent to the
        /// web service to request newer updates and compared with the server version in UpdateDB.
        /// </summary>
        private int _dbVersion;
        /// <summary>
        /// Set whenever the update worker finishes without an exception; after that the Sales and
        /// CAD buttons stop offering the pending update, even though txtDBUpdateInfo still holds
        /// the notes.
        /// </summary>
        private bool _isDbUdated;

        /// <summary>
        /// Fills the buffer with entries separated by '$', each of the form name;key, and returns a
        /// count; LoadCadList treats a count of 0 as no supported product.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DvmAutho.dll", EntryPoint = "DvmCallGetSupportAcProductList",
            CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int DvmCallGetSupportAcProductList(System.Text.StringBuilder strAcProds);

        [System.Runtime.InteropServices.DllImport("DvmAutho.dll", EntryPoint = "DvmCallGetDefaultNationID",
            CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int DvmCallGetDefaultNationID();

        /// <summary>
        /// Writes a language code into the buffer; a false return makes Starter_Load fall back to
        /// code "02".
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DvmAutho.dll", EntryPoint = "DvmCallGetLangsBCD",
            CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern bool DvmCallGetLangsBCD(System.Text.StringBuilder strLansBCD);

        [System.Runtime.InteropServices.DllImport("DvmAutho.dll", EntryPoint = "DvmCallSetLangsBCD",
            CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void DvmCallSetLangsBCD(System.Text.StringBuilder strLansBCD);

        [System.Runtime.InteropServices.DllImport("DvmAutho.dll", EntryPoint = "DvmCallGetUserID",
            CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int DvmCallGetUserID();

        [System.Runtime.InteropServices.DllImport("DvmAutho.dll", EntryPoint = "DvmCallSetConfigurableNation",
            CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void DvmCallSetConfigurableNation(System.Text.StringBuilder strConfNation);

        /// <summary>
        /// Fills the buffer with nation IDs separated by the letter 'A'; Starter_Load turns them
        /// into a comma list.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DvmAutho.dll", EntryPoint = "DvmCallGetConfigurableNation",
            CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void DvmCallGetConfigurableNation(System.Text.StringBuilder strConfNation);

        /// <summary>
        /// Receives the mode chosen in btnCAD_Click just before the CAD executable is started.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("DvmAutho.dll", EntryPoint = "DvmCallSetExcuteMode",
            CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void DvmCallSetExcuteMode(int nExecMode);

        [System.Runtime.InteropServices.DllImport("DvmAutho.dll", EntryPoint = "DvmCallSetDefaultNationID",
            CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void DvmCallSetDefaultNationID(int nNationID);

        /// <summary>
        /// Comma-separated nation IDs built in Starter_Load and passed to
        /// SalesMain.AllowedNationIDs. The list always ends with MyNationID and has no trailing
        /// comma.
        /// </summary>
        private string _allowedNationIds = "";

        /// <summary>
        /// Background and icon are assigned again after InitializeComponent, so the icon comes from
        /// Properties.Resources rather than the form's resource file.
        /// </summary>
        public Starter()
        {
            InitializeComponent();

            BackgroundImage = Properties.Resources.mainBack;
            Icon = Properties.Resources.dvmPro;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-style layout. Besides placing controls, it wires the three button Click
        /// handlers, the worker's DoWork and RunWorkerCompleted, and Load to Starter_Load. The
        /// progress bar and the test-mode box start hidden; the hidden DBVersion row keeps that
        /// column bound to the grid without showing it.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Starter));
            this.btnCAD = new System.Windows.Forms.Button();
            this.btnSales = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.vgrdProgInfo = new DevExpress.XtraVerticalGrid.VGridControl();
            this.repAutoCads = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.editorRow5 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.rowAutoCad = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editorRow6 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editorRow1 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editorRow4 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editorRow2 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.editorRow3 = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtDBUpdateInfo = new System.Windows.Forms.TextBox();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.uprgbDBUpdate = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.chbTestMode = new System.Windows.Forms.CheckBox();
            this.bgwUpdater = new System.ComponentModel.BackgroundWorker();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vgrdProgInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repAutoCads)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCAD
            // 
            this.btnCAD.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnCAD.AutoSize = true;
            this.btnCAD.BackgroundImage = Properties.Resources.btn_cad;
            this.btnCAD.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCAD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCAD.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnCAD.Location = new System.Drawing.Point(135, 442);
            this.btnCAD.Margin = new System.Windows.Forms.Padding(0);
            this.btnCAD.Name = "btnCAD";
            this.btnCAD.Size = new System.Drawing.Size(116, 39);
            this.btnCAD.TabIndex = 2;
            this.btnCAD.UseVisualStyleBackColor = true;
            this.btnCAD.Click += new System.EventHandler(this.btnCAD_Click);
            // 
            // btnSales
            // 
            this.btnSales.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnSales.AutoSize = true;
            this.btnSales.BackgroundImage = Properties.Resources.btn_sales;
            this.btnSales.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSales.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSales.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnSales.Location = new System.Drawing.Point(12, 442);
            this.btnSales.Margin = new System.Windows.Forms.Padding(0);
            this.btnSales.Name = "btnSales";
            this.btnSales.Size = new System.Drawing.Size(116, 39);
            this.btnSales.TabIndex = 1;
            this.btnSales.UseVisualStyleBackColor = false;
            this.btnSales.Click += new System.EventHandler(this.btnSales_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.vgrdProgInfo);
            this.groupBox1.ForeColor = System.Drawing.Color.Yellow;
            this.groupBox1.Location = new System.Drawing.Point(289, 188);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox1.Size = new System.Drawing.Size(260, 139);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "New DVM-Pro Information";
            // 
            // vgrdProgInfo
            // 
            this.vgrdProgInfo.Appearance.BandBorder.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vgrdProgInfo.Appearance.BandBorder.ForeColor = System.Drawing.Color.Transparent;
            this.vgrdProgInfo.Appearance.BandBorder.Options.UseFont = true;
            this.vgrdProgInfo.Appearance.BandBorder.Options.UseForeColor = true;
            this.vgrdProgInfo.Appearance.Category.BackColor = System.Drawing.Color.Transparent;
            this.vgrdProgInfo.Appearance.Category.Options.UseBackColor = true;
            this.vgrdProgInfo.Appearance.ReadOnlyRecordValue.ForeColor = System.Drawing.Color.Black;
            this.vgrdProgInfo.Appearance.ReadOnlyRecordValue.Options.UseForeColor = true;
            this.vgrdProgInfo.Appearance.ReadOnlyRow.ForeColor = System.Drawing.Color.Black;
            this.vgrdProgInfo.Appearance.ReadOnlyRow.Options.UseForeColor = true;
            this.vgrdProgInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vgrdProgInfo.LayoutStyle = DevExpress.XtraVerticalGrid.LayoutViewStyle.SingleRecordView;
            this.vgrdProgInfo.Location = new System.Drawing.Point(3, 18);
            this.vgrdProgInfo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.vgrdProgInfo.Name = "vgrdProgInfo";
            this.vgrdProgInfo.RecordWidth = 86;
            this.vgrdProgInfo.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repAutoCads});
            this.vgrdProgInfo.RowHeaderWidth = 114;
            this.vgrdProgInfo.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.editorRow5,
            this.rowAutoCad,
            this.editorRow6,
            this.editorRow1,
            this.editorRow4,
            this.editorRow2,
            this.editorRow3});
            this.vgrdProgInfo.Size = new System.Drawing.Size(254, 117);
            this.vgrdProgInfo.TabIndex = 0;
            // 
            // repAutoCads
            // 
            this.repAutoCads.AutoHeight = false;
            this.repAutoCads.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repAutoCads.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("name", "Name1"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("key", "Name2", 20, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default)});
            this.repAutoCads.Name = "repAutoCads";
            this.repAutoCads.NullText = "";
            this.repAutoCads.PopupFormMinSize = new System.Drawing.Size(60, 0);
            this.repAutoCads.PopupWidth = 60;
            this.repAutoCads.ShowHeader = false;
            // 
            // editorRow5
            // 
            this.editorRow5.Name = "editorRow5";
            this.editorRow5.Properties.Caption = "Operating System";
            this.editorRow5.Properties.FieldName = "OS";
            this.editorRow5.Properties.ReadOnly = true;
            // 
            // rowAutoCad
            // 
            this.rowAutoCad.Name = "rowAutoCad";
            this.rowAutoCad.Properties.Caption = "AutoCAD Version";
            this.rowAutoCad.Properties.FieldName = "AutoCadVersion";
            this.rowAutoCad.Properties.RowEdit = this.repAutoCads;
            // 
            // editorRow6
            // 
            this.editorRow6.Name = "editorRow6";
            this.editorRow6.Properties.Caption = "DVM Pro Chiller(AHRI)";
            this.editorRow6.Properties.FieldName = "AHRIVersion";
            // 
            // editorRow1
            // 
            this.editorRow1.Name = "editorRow1";
            this.editorRow1.Properties.Caption = "Sales Version";
            this.editorRow1.Properties.FieldName = "SalesVersion";
            this.editorRow1.Properties.ReadOnly = true;
            // 
            // editorRow4
            // 
            this.editorRow4.Name = "editorRow4";
            this.editorRow4.Properties.Caption = "CAD Version";
            this.editorRow4.Properties.FieldName = "CadVersion";
            this.editorRow4.Properties.ReadOnly = true;
            // 
            // editorRow2
            // 
            this.editorRow2.Name = "editorRow2";
            this.editorRow2.Properties.Caption = "DataBase Version";
            this.editorRow2.Properties.FieldName = "DBDistDate";
            this.editorRow2.Properties.ReadOnly = true;
            // 
            // editorRow3
            // 
            this.editorRow3.Name = "editorRow3";
            this.editorRow3.Properties.Caption = "DBVersion";
            this.editorRow3.Properties.FieldName = "DBVersion";
            this.editorRow3.Properties.ReadOnly = true;
            this.editorRow3.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.txtDBUpdateInfo);
            this.groupBox2.ForeColor = System.Drawing.Color.Yellow;
            this.groupBox2.Location = new System.Drawing.Point(289, 331);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupBox2.Size = new System.Drawing.Size(260, 155);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Update Information";
            // 
            // txtDBUpdateInfo
            // 
            this.txtDBUpdateInfo.BackColor = System.Drawing.Color.White;
            this.txtDBUpdateInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtDBUpdateInfo.Location = new System.Drawing.Point(3, 18);
            this.txtDBUpdateInfo.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtDBUpdateInfo.Multiline = true;
            this.txtDBUpdateInfo.Name = "txtDBUpdateInfo";
            this.txtDBUpdateInfo.ReadOnly = true;
            this.txtDBUpdateInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDBUpdateInfo.Size = new System.Drawing.Size(254, 133);
            this.txtDBUpdateInfo.TabIndex = 0;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btnUpdate.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnUpdate.BackgroundImage = Properties.Resources.btn_update;
            this.btnUpdate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnUpdate.Location = new System.Drawing.Point(475, 492);
            this.btnUpdate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(71, 23);
            this.btnUpdate.TabIndex = 3;
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // uprgbDBUpdate
            // 
            this.uprgbDBUpdate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            appearance1.FontData.BoldAsString = "True";
            this.uprgbDBUpdate.Appearance = appearance1;
            appearance2.ForeColor = System.Drawing.Color.Black;
            this.uprgbDBUpdate.FillAppearance = appearance2;
            this.uprgbDBUpdate.Location = new System.Drawing.Point(12, 491);
            this.uprgbDBUpdate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.uprgbDBUpdate.Name = "uprgbDBUpdate";
            this.uprgbDBUpdate.Size = new System.Drawing.Size(457, 25);
            this.uprgbDBUpdate.Step = 1;
            this.uprgbDBUpdate.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Continuous;
            this.uprgbDBUpdate.TabIndex = 5;
            this.uprgbDBUpdate.Text = "[Formatted]";
            this.uprgbDBUpdate.Visible = false;
            // 
            // chbTestMode
            // 
            this.chbTestMode.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.chbTestMode.AutoSize = true;
            this.chbTestMode.BackColor = System.Drawing.Color.Transparent;
            this.chbTestMode.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chbTestMode.Location = new System.Drawing.Point(12, 415);
            this.chbTestMode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.chbTestMode.Name = "chbTestMode";
            this.chbTestMode.Size = new System.Drawing.Size(84, 19);
            this.chbTestMode.TabIndex = 6;
            this.chbTestMode.Text = "Test mode";
            this.chbTestMode.UseVisualStyleBackColor = false;
            this.chbTestMode.Visible = false;
            // 
            // bgwUpdater
            // 
            this.bgwUpdater.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwUpdater_DoWork);
            this.bgwUpdater.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwUpdater_RunWorkerCompleted);
            // 
            // Starter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = Properties.Resources.mainBack;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(553, 523);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.chbTestMode);
            this.Controls.Add(this.uprgbDBUpdate);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnSales);
            this.Controls.Add(this.btnCAD);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.Name = "Starter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New DVM-Pro";
            this.Load += new System.EventHandler(this.Starter_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.vgrdProgInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repAutoCads)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Turns Environment.OSVersion into a readable name by platform and by major and minor
        /// version, adds the service pack, then shortens "Service Pack" to "SP". For example, NT
        /// 6.1 with "Service Pack 1" gives "Windows 7 Service Pack 1", which becomes "Windows 7
        /// SP1".
        /// </summary>
        private string GetOSInfo()
        {
            OperatingSystem os = Environment.OSVersion;
            string osName = null;

            switch (os.Platform)
            {
                case PlatformID.Win32Windows:
                    switch (os.Version.Minor)
                    {
                        case 0:
                            osName = "Windows 95";
                            break;
                        case 10:
                            if (os.Version.Revision.ToString() == "2222A")
                            {
                                osName = "Windows 98 Second Edition";
                            }
                            else
                            {
                                osName = "Windows 98";
                            }
                            break;
                        case 90:
                            osName = "Windows Me";
                            break;
                    }
                    break;
                case PlatformID.Win32NT:
                    switch (os.Version.Major)
                    {
                        case 3:
                            osName = "Windows NT 3.51";
                            break;
                        case 4:
                            osName = "Windows NT 4.0";
                            break;
                        case 5:
                            if (os.Version.Minor == 0)
                            {
                                osName = "Windows 2000";
                            }
                            else if (os.Version.Minor == 1)
                            {
                                osName = "Windows XP";
                            }
                            else if (os.Version.Minor == 2)
                            {
                                osName = "Windows Server 2003";
                            }
                            break;
                        case 6:
                            if (os.Version.Minor == 0)
                            {
                                osName = "Windows Vista";
                            }
                            else if (os.Version.Minor == 1)
                            {
                                osName = "Windows 7";
                            }
                            else if (os.Version.Minor == 2)
                            {
                                osName = "Windows 8";
                            }
                            else if (os.Version.Minor == 3)
                            {
                                osName = "Windows 8.1";
                            }
                            break;
                        case 10:
                            osName = "Windows 10";
                            break;
                    }
                    break;
            }

            // Null here means no case matched, for example Win32NT 5.3 or a non-Windows platform;
            // the framework's VersionString is then used as it is.
            if (string.IsNullOrEmpty(osName))
            {
                osName = os.VersionString;
            }
            else
            {
                // When ServicePack is empty this leaves a trailing space, e.g. "Windows 10 ".
                osName = osName + " " + os.ServicePack;
            }

            return osName.Replace("Service Pack", "SP");
        }

        /// <summary>
        /// Reads three lines from DVMPro.vsn (sales, CAD and AHRI versions), picks the stored or
        /// first detected CAD version, and runs one query on the Info table that returns those
        /// values as parameters next to the database columns. The grid can then bind to a single
        /// one-row table. This method must run after LoadCadList, and before LoadDBUpdateInfo and
        /// UpdateDB.
        /// </summary>
        private void LoadProgramInfo()
        {
            StreamReader reader = new StreamReader(Application.StartupPath + "\\DVMPro.vsn");
            string salesVersion = reader.ReadLine();
            string cadVersion = reader.ReadLine();
            string ahriVersion = reader.ReadLine();
            reader.Close();

            // Index 1 keeps only the text after the first tab. A line with no tab throws
            // IndexOutOfRangeException, and a missing line gives null, which throws here.
            salesVersion = salesVersion.Split(new string[] { "\t" }, StringSplitOptions.None)[1];
            cadVersion = cadVersion.Split(new string[] { "\t" }, StringSplitOptions.None)[1];
            ahriVersion = ahriVersion.Split(new string[] { "\t" }, StringSplitOptions.None)[1];

            // This is the value btnCAD_Click saved last time, so the previous choice is
            // preselected.
            object autoCadVersion = EldeDex.IO.Registry.GetValueInSoftwareOfCurrentUser(USAExtension.GetRootRegistry(), "AutoCadVersion");
            if (autoCadVersion == null)
            {
                // Relies on LoadCadList having set DataSource; without it this cast yields null
                // and the next line throws.
                DataTable cadTable = (DataTable)repAutoCads.DataSource;
                if (cadTable.Rows.Count > 0)
                {
                    autoCadVersion = cadTable.Rows[0]["key"];
                }
                else
                {
                    // DBNull in this cell makes btnCAD_Click return without launching anything.
                    autoCadVersion = DBNull.Value;
                }
            }

            // strftime renders DBDistDate in the same yyyyMMdd-HHmmss shape that LoadDBUpdateInfo
            // uses for the server notes, so the two can be compared by eye.
            string query = "Select strftime('%Y%m%d-%H%M%S',DBDistDate) As DBDistDate,@salesVersion AS SalesVersion, @cadVersion AS CadVersion,\r\n" +
                           "                                        DBversion, @autoCadVersion AS AutoCadVersion, @os AS OS, @AHRIVersion as AHRIVersion from Info";

            // The shared command object keeps parameters from earlier calls, so they are cleared
            // before this query's parameters are added.
            Globals.DBHandler.Command.Parameters.Clear();
            Globals.DBHandler.Command.Parameters.AddWithValue("@salesVersion", salesVersion);
            Globals.DBHandler.Command.Parameters.AddWithValue("@cadVersion", cadVersion);
            Globals.DBHandler.Command.Parameters.AddWithValue("@autoCadVersion", autoCadVersion);
            Globals.DBHandler.Command.Parameters.AddWithValue("@os", GetOSInfo());
            Globals.DBHandler.Command.Parameters.AddWithValue("@AHRIVersion", ahriVersion);

            DataSet infoSet = Globals.DBHandler.GetDataSet(query);
            vgrdProgInfo.DataSource = infoSet.Tables[0];
            // Only the first row is read, so an empty Info table throws here.
            _dbVersion = Convert.ToInt32(infoSet.Tables[0].Rows[0]["DBVersion"]);
            Globals.SalesVersion = salesVersion;

            // A null distribution date leaves Globals.DatabaseDate as it was.
            if (infoSet.Tables[0].Rows[0]["DBDistDate"] != DBNull.Value)
            {
                Globals.DatabaseDate = infoSet.Tables[0].Rows[0]["DBDistDate"].ToString();
            }
        }

        /// <summary>
        /// Asks the web service for notes on updates newer than _dbVersion and lists each one as a
        /// bracketed timestamp followed by its remark. Bare LF is turned into CRLF so the TextBox
        /// breaks lines. Any failure, such as no network, disables the Update button and logs
        /// warning 1002. A non-empty text box is what later makes the Sales and CAD buttons offer
        /// the update.
        /// </summary>
        private void LoadDBUpdateInfo()
        {
            try
            {
                ServiceSoapClient webSvc = Globals.WebSvc;
                DataSet updateInfo = webSvc.GetDBUpdateInfo(_dbVersion);

                txtDBUpdateInfo.Clear();
                foreach (DataRow row in updateInfo.Tables[0].Rows)
                {
                    txtDBUpdateInfo.AppendText(string.Format("[{0}]\r\n", Convert.ToDateTime(row["distDate"]).ToString("yyyyMMdd-HHmmss")));
                    txtDBUpdateInfo.AppendText(string.Format("{0}\r\n\r\n", row["remark"].ToString().Replace("\n", "\r\n")));
                }
            }
            catch (Exception ex)
            {
                btnUpdate.Enabled = false;
                Globals.WriteEventLog(string.Format("{0}\r\n{1}", ex.Message, "Starter.LoadDBUpdateInfo()"), EventLogEntryType.Warning, 1002);
            }
        }

        /// <summary>
        /// This and the two setters below run on the UI thread, called through Invoke from
        /// UpdateDB.
        /// </summary>
        private void UpdateProgressTextMethod(string text)
        {
            uprgbDBUpdate.Text = text;
        }

        private void UpdateProgressStepMethod()
        {
            uprgbDBUpdate.PerformStep();
        }

        private void SetProgressValueMethod(int value, int maximum)
        {
            // With totalLines 0, both Value and Maximum become 0.
            uprgbDBUpdate.Value = value;
            uprgbDBUpdate.Maximum = maximum;
        }

        /// <summary>
        /// Reports a launch to the web service with MyNationID and type (0 from Sales, 1 from CAD).
        /// It is skipped when _isCitrix is set, and a failure only logs warning 1004, so launching
        /// continues.
        /// </summary>
        private void InsertConnectLog(int type)
        {
            if (Globals._isCitrix)
            {
                return;
            }

            try
            {
                ServiceSoapClient webSvc = Globals.WebSvc;
                webSvc.InsertConnectLog(Globals.MyNationID, type);
            }
            catch (Exception ex)
            {
                Globals.WriteEventLog(string.Format("{0}\r\n{1}", ex.Message, "Starter.InsertConnectLog()"), EventLogEntryType.Warning, 1004);
            }
        }

        /// <summary>
        /// Runs on the worker thread. It downloads and unzips patch archives into DB\_patch, counts
        /// lines in eligible .txt scripts, and copies DVMPro.db3 to DVMUpdate.db3. It then compares
        /// versions, downloads .dwg and image assets and moves them into place, and runs every
        /// non-empty script line against the copy, one transaction per file. In normal mode the
        /// copy then replaces DVMPro.db3. Failures show a message and return without throwing, so
        /// RunWorkerCompleted still treats the run as finished.
        /// </summary>
        private void UpdateDB()
        {
            UpdateProgressTextDelegate updateText = new UpdateProgressTextDelegate(UpdateProgressTextMethod);
            uprgbDBUpdate.Invoke(updateText, LocalStrings.GetLocalString(30000));

            ServiceSoapClient webSvc = Globals.WebSvc;
            // Table 0 lists patch files in fileNM; row 0 of table 1 holds the fileUrl base and the
            // server DBVersion. The test-mode flag is sent along with the local version.
            DataSet updateList = webSvc.GetDBUpdateListByFile(_dbVersion, chbTestMode.Checked);
            int totalLines = 0;
            bool isTestMode = chbTestMode.Checked;
            // Maps each script path to its line count. It is filled in file-name order; the counts
            // add up to the progress maximum, and the keys are enumerated later to run the
            // scripts.
            Dictionary<string, int> scriptFiles = new Dictionary<string, int>();
            string dbDir = string.Format("{0}\\DB", Application.StartupPath);
            string patchDir = string.Format("{0}\\_patch", dbDir);

            if (updateList.Tables[0].Rows.Count > 0)
            {
                // Each fileNM is appended to this base URL, but only the file-name part is used
                // for the local path under DB.
                string fileUrl = updateList.Tables[1].Rows[0]["fileUrl"].ToString();
                List<string> zipFiles = new List<string>();
                DownloadFileDialog dbDownloader = new DownloadFileDialog { UserName = _username, DownKey = _userkey };

                foreach (DataRow row in updateList.Tables[0].Rows)
                {
                    string fileName = Path.GetFileName(row["fileNM"].ToString());
                    string url = string.Format("{0}{1}", fileUrl, row["fileNM"].ToString());
                    dbDownloader.AddDownList(url, string.Format("{0}\\{1}", dbDir, fileName), 0);
                    zipFiles.Add(string.Format("{0}\\{1}", dbDir, fileName));
                }

                // ShowDialog blocks this worker thread until the downloads end; if IsSuccess is
                // false the run stops before anything is unzipped.
                dbDownloader.ShowDialog(this);
                if (!dbDownloader.IsSuccess)
                {
                    MessageBox.Show(LocalStrings.GetLocalString(30005), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // 내려받은 압축 파일을 패치 폴더에 푼다
                foreach (string zipPath in zipFiles)
                {
                    // Each archive is closed and deleted after extraction, so a later run finds no
                    // leftover zips in DB.
                    FileStream stream = new FileStream(zipPath, FileMode.Open);
                    ZipFile zip = ZipFile.Read(stream);
                    foreach (ZipEntry entry in zip)
                    {
                        // Entries that would resolve outside _patch, such as "..\x.txt", are
                        // skipped.
                        if (!IsInsideFolder(patchDir, entry.FileName))
                        {
                            continue;
                        }
                        entry.Extract(patchDir, ExtractExistingFileAction.OverwriteSilently);
                    }
                    zip.Dispose();
                    stream.Close();
                    File.Delete(zipPath);
                }

                DirectoryInfo patchDirInfo = new DirectoryInfo(patchDir);
                // Only top-level .txt files are taken, sorted by name, and that order is the order
                // the scripts run in.
                IEnumerable<FileInfo> scripts = patchDirInfo.GetFiles()
                    .Where(f => f.Extension == ".txt")
                    .OrderBy(f => f.Name);

                foreach (FileInfo script in scripts)
                {
                    string scriptPath = string.Format("{0}\\{1}", script.DirectoryName, script.Name);
                    string[] nameParts = script.Name.Split('-');

                    // Outside test mode, only names with exactly two dashes are used (three parts,
                    // e.g. "a-b-c.txt"); any other .txt is ignored. In test mode every .txt runs.
                    if (isTestMode || nameParts.Count() == 3)
                    {
                        StreamReader lineCounter = new StreamReader(scriptPath);
                        int lineCount = 0;
                        // Every line is counted, blank ones included, because the execution loop
                        // below also steps the bar once per blank line.
                        while (lineCounter.ReadLine() != null)
                        {
                            lineCount++;
                        }
                        lineCounter.Close();
                        scriptFiles.Add(scriptPath, lineCount);
                    }
                }
            }

            foreach (KeyValuePair<string, int> scriptFile in scriptFiles)
            {
                totalLines += scriptFile.Value;
            }

            // Read even when table 0 was empty; if table 1 has no rows this throws, and
            // RunWorkerCompleted reports it.
            int serverDbVersion = Convert.ToInt32(updateList.Tables[1].Rows[0]["DBVersion"]);
            string updateDbPath = string.Format("{0}\\DB\\DVMUpdate.db3", Application.StartupPath);
            string dbPath = string.Format("{0}\\DB\\DVMPro.db3", Application.StartupPath);

            try
            {
                // Scripts run against this copy, so DVMPro.db3 is untouched until all scripts
                // commit. A copy failure, such as a locked file, stops the run.
                File.Copy(dbPath, updateDbPath, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("{0}\r\n{1}", LocalStrings.GetLocalString(30010), ex.Message), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // A local version newer than the server's ends the run without a message. The copied
            // DVMUpdate.db3 stays until ClearBackupDB runs at the next start.
            if (_dbVersion > serverDbVersion)
            {
                return;
            }

            // 이미 최신 DB
            if (_dbVersion == serverDbVersion && !chbTestMode.Checked)
            {
                string message = LocalStrings.GetLocalString(30003);
                uprgbDBUpdate.Invoke(updateText, message);
                MessageBox.Show(this, message);
                return;
            }

            uprgbDBUpdate.Invoke(updateText, LocalStrings.GetLocalString(30004));

            // Asset list: table 0 has fileNM entries and row 0 of table 1 has fileUrl. That row is
            // read before the row count is checked, so it has to exist even when no assets are
            // listed.
            DataSet fileList = webSvc.GetFileUpdateList(_dbVersion, chbTestMode.Checked);
            DownloadFileDialog fileDownloader = new DownloadFileDialog();
            string fileListUrl = fileList.Tables[1].Rows[0]["fileUrl"].ToString();

            if (fileList.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in fileList.Tables[0].Rows)
                {
                    string fileName = row["fileNM"].ToString();
                    string url = fileListUrl + fileName;
                    string targetPath;
                    string targetDir;

                    // .dwg files go to temp\block and everything else to temp\image. Unlike the
                    // patch archives, fileNM keeps any subfolders it contains, which is why it is
                    // checked with IsInsideFolder.
                    if (Path.GetExtension(fileName).ToLower() == ".dwg")
                    {
                        targetDir = string.Format("{0}\\temp\\block", Application.StartupPath);
                    }
                    else
                    {
                        targetDir = string.Format("{0}\\temp\\image", Application.StartupPath);
                    }

                    if (!IsInsideFolder(targetDir, fileName))
                    {
                        continue;
                    }
                    targetPath = string.Format("{0}\\{1}", targetDir, fileName);
                    fileDownloader.AddDownList(url, targetPath, 0);
                }

                fileDownloader.ShowDialog(this);
                if (!fileDownloader.IsSuccess)
                {
                    MessageBox.Show(LocalStrings.GetLocalString(30005), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            uprgbDBUpdate.Invoke(updateText, LocalStrings.GetLocalString(30006));

            SetProgressValueDelegate setProgressValue = new SetProgressValueDelegate(SetProgressValueMethod);
            // Maximum is the total line count, so each performStep below advances one line; for
            // example, scripts of 120 and 30 lines give a maximum of 150.
            uprgbDBUpdate.Invoke(setProgressValue, 0, totalLines);

            // In test mode scripts run against DVMTest.db3, a fresh copy of DVMUpdate.db3, and the
            // live database is never replaced.
            if (chbTestMode.Checked)
            {
                string testDbPath = string.Format("{0}\\DB\\DVMTest.db3", Application.StartupPath);
                File.Copy(updateDbPath, testDbPath, true);
                Globals.DBHandler.ConnectionString = string.Format("Data Source={0}; Version=3;", testDbPath);
            }
            else
            {
                Globals.DBHandler.ConnectionString = string.Format("Data Source={0}; Version=3;", updateDbPath);
            }

            uprgbDBUpdate.Invoke(updateText, LocalStrings.GetLocalString(30009));

            // Assets are moved into block and image before any script runs, and a later script
            // failure does not move them back.
            try
            {
                string sourceDir = string.Format("{0}\\temp\\block", Application.StartupPath);
                string targetDir = string.Format("{0}\\block", Application.StartupPath);
                if (Directory.Exists(sourceDir))
                {
                    EldeDex.IO.Directory.Move(sourceDir, targetDir, true);
                }

                sourceDir = string.Format("{0}\\temp\\image", Application.StartupPath);
                targetDir = string.Format("{0}\\image", Application.StartupPath);
                if (Directory.Exists(sourceDir))
                {
                    EldeDex.IO.Directory.Move(sourceDir, targetDir, true);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("{0}\r\n{1}", LocalStrings.GetLocalString(30010), ex.Message), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Opens whichever connection string was set above: the update copy, or the test copy
            // in test mode.
            bool isSuccess = Globals.DBHandler.Open();
            if (!isSuccess)
            {
                MessageBox.Show(LocalStrings.GetLocalString(30007), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            uprgbDBUpdate.Invoke(updateText, "[Formatted]");

            UpdateProgressStepDelegate performStep = new UpdateProgressStepDelegate(UpdateProgressStepMethod);
            if (scriptFiles.Count > 0)
            {
                foreach (KeyValuePair<string, int> scriptFile in scriptFiles)
                {
                    StreamReader reader = new StreamReader(scriptFile.Key);
                    // One transaction per script file. A failing line rolls back only that file's
                    // changes, and the method then returns before DVMPro.db3 is replaced, so
                    // earlier commits stay only in the copy.
                    System.Data.SQLite.SQLiteTransaction transaction = Globals.DBHandler.BeginTransaction();
                    string line = reader.ReadLine();

                    while (line != null)
                    {
                        if (!string.IsNullOrEmpty(line))
                        {
                            // Each non-empty line is passed to EditDBInfo as a single statement;
                            // false means it failed.
                            isSuccess = Globals.DBHandler.EditDBInfo(line, false);
                            if (!isSuccess)
                            {
                                transaction.Rollback();
                                MessageBox.Show(LocalStrings.GetLocalString(30008), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                Globals.DBHandler.Close();
                                // Points the handler back at the live database so the program
                                // keeps working after the failed update.
                                Globals.DBHandler = new SQLite(string.Format("Data Source={0}; Version=3;", dbPath));
                                return;
                            }
                        }
                        uprgbDBUpdate.Invoke(performStep);
                        line = reader.ReadLine();
                    }

                    transaction.Commit();
                    reader.Close();
                }
                // The patch folder is removed only after every script has committed; after a
                // failure it stays until ClearBackupDB runs at the next start.
                Directory.Delete(patchDir, true);
            }

            Globals.DBHandler.Close();
            uprgbDBUpdate.Invoke(updateText, LocalStrings.GetLocalString(30011));

            // Only a normal-mode update replaces the live file: DVMPro.db3 is overwritten with the
            // patched copy, and the copy is deleted.
            if (!chbTestMode.Checked)
            {
                try
                {
                    File.Copy(updateDbPath, dbPath, true);
                    File.Delete(updateDbPath);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("{0}\r\n{1}", LocalStrings.GetLocalString(30010), ex.Message), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            try
            {
                // Reconnects to DVMPro.db3 in both modes, so after a test-mode run the handler
                // points at the live database, not DVMTest.db3.
                Globals.DBHandler = new SQLite(string.Format("Data Source={0}; Version=3;", dbPath));
            }
            catch (Exception)
            {
                MessageBox.Show(LocalStrings.GetLocalString(30007), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Resolves the base folder and the joined path to absolute form, then checks the prefix. A
        /// trailing separator is added to the base, so a sibling such as "_patch2" does not count
        /// as inside "_patch", and case is ignored. For example, base C:\App\DB\_patch with entry
        /// "..\x.txt" resolves to C:\App\DB\x.txt, giving false. A rooted relativePath makes
        /// Path.Combine return it unchanged, so that also fails.
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string relativePath)
        {
            string basePath = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(basePath, relativePath));
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Opens the module that matches the start file: the sales extension opens Sales and the
        /// CAD extension opens CAD. For ".dvmx" it checks the root element: with no nationid
        /// attribute it opens Sales, otherwise CAD. Empty paths and other extensions do nothing. It
        /// runs at the end of Starter_Load and again after a completed update.
        /// </summary>
        private void AutoRun()
        {
            if (string.IsNullOrEmpty(Globals.StartFilePath))
            {
                return;
            }

            string extension = Path.GetExtension(Globals.StartFilePath).ToLower();
            if (extension == USAExtension.GetExtSales())
            {
                btnSales_Click(btnSales, null);
                return;
            }

            if (extension == USAExtension.GetExtCAD())
            {
                btnCAD_Click(btnCAD, null);
                return;
            }

            if (extension == ".dvmx")
            {
                // The whole file is loaded only to check the root attribute; malformed XML throws
                // out of this method.
                if (XDocument.Load(Globals.StartFilePath).Root.Attribute("nationid") == null)
                {
                    btnSales_Click(btnSales, null);
                    return;
                }
                btnCAD_Click(btnCAD, null);
            }
        }

        /// <summary>
        /// Builds the name/key table for repAutoCads from the DLL product string, with entries
        /// split on '$' and name and key split on ';'. For example, "A;k1$B;k2" gives the rows
        /// (A,k1) and (B,k2).
        /// </summary>
        private void LoadCadList()
        {
            StringBuilder acProducts = new StringBuilder(1024);
            int productCount = DvmCallGetSupportAcProductList(acProducts);
            // A zero count only disables the CAD button; parsing still runs, so an empty buffer
            // yields one row with an empty name and a DBNull key.
            if (productCount == 0)
            {
                btnCAD.Enabled = false;
            }

            string[] products = acProducts.ToString().Split('$');
            DataTable cadTable = new DataTable();
            cadTable.Columns.Add("name");
            cadTable.Columns.Add("key");
            foreach (string product in products)
            {
                cadTable.Rows.Add(product.Split(';'));
            }

            repAutoCads.ValueMember = "key";
            repAutoCads.DisplayMember = "name";
            repAutoCads.DataSource = cadTable;
        }

        /// <summary>
        /// First offers the pending update if notes were shown and no update has run yet; answering
        /// Yes starts the worker and returns. In test mode it switches DBPath and DBHandler to
        /// DVMTest.db3. It then hides the starter, logs a type 0 connect, runs SalesMain modally,
        /// and closes the starter when SalesMain returns.
        /// </summary>
        private void btnSales_Click(object sender, EventArgs e)
        {
            // 업데이트되지 않은 DB가 있는 경우
            if (!string.IsNullOrEmpty(txtDBUpdateInfo.Text) && !_isDbUdated)
            {
                // 지금 업데이트하시겠습니까?
                if (MessageBox.Show(LocalStrings.GetLocalString(30168), "",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    btnUpdate_Click(btnUpdate, null);
                    return;
                }
            }

            if (chbTestMode.Checked)
            {
                string testdbPath = string.Format("{0}\\DB\\DVMTest.db3", Application.StartupPath);

                // 테스트 DB가 존재하지 않음
                if (!File.Exists(testdbPath))
                {
                    MessageBox.Show(LocalStrings.GetLocalString(30012), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                Globals.DBPath = testdbPath;

                // The open live connection is closed before the handler object is replaced with
                // one for the test database.
                if (Globals.DBHandler.GetConnectionState() == System.Data.ConnectionState.Open)
                {
                    Globals.DBHandler.Close();
                }
                Globals.DBHandler = new SQLite(string.Format("Data Source={0}; Version=3;", testdbPath));
                Globals.DBHandler.Open();
            }

            Hide();
            InsertConnectLog(0);
            Globals.MainForm = new SalesMain();
            Globals.MainForm.AllowedNationIDs = _allowedNationIds;
            Globals.MainForm.ShowDialog();
            Close();
        }

        private void SetExtensionInfo()
        {
            foreach (string ext in USAExtension.GetExtList())
            {
                RegistryKey regKey3 = Registry.ClassesRoot.CreateSubKey(ext);
                regKey3.SetValue(null, "NewDVM-Pro.Document");
            }

            // ProgramID
            RegistryKey regKey4 = Registry.ClassesRoot.CreateSubKey(@"NewDVM-Pro.Document\shell\open\command");
            regKey4.SetValue(null, String.Format("\"{0}\" \"%1\"", Application.ExecutablePath));
        }

        /// <summary>
        /// The order of calls matters. Cleanup comes first, then LoadCadList, then LoadProgramInfo,
        /// which reads repAutoCads.DataSource and sets _dbVersion, then LoadDBUpdateInfo, which
        /// needs _dbVersion. Language and nation settings are read next, and AutoRun runs last, so
        /// a start file opens only after everything is set.
        /// </summary>
        private void Starter_Load(object sender, EventArgs e)
        {
            ClearBackupDB();
            ClearInformer();

            // Lets UpdateDB, running on the worker thread, read chbTestMode and show message boxes
            // without the framework's cross-thread check firing.
            CheckForIllegalCrossThreadCalls = false;
            if (!Globals._isCitrix)
            {
                // A newer Updater.exe placed in UpdateFiles replaces the one next to the program
                // before it is started.
                var updaterPath = String.Concat(Application.StartupPath, "\\UpdateFiles\\Updater.exe");

                // Path.Combine: a path joined with '\\' gives, under Mono, the folder above as the started program's base.
                var updateDirPath = Path.Combine(Application.StartupPath, "Updater.exe");
                if (File.Exists(updaterPath))
                {
                    File.Copy(updaterPath, updateDirPath, true);
                    File.Delete(updaterPath);
                }
                // The updater gets the exe name, the root registry key and the web service
                // address; the starter does not wait for it to finish.
                Process.Start(new ProcessStartInfo
                {
                    UseShellExecute = true,
                    FileName = updateDirPath,
                    WorkingDirectory = Environment.CurrentDirectory,
                    Arguments = string.Format("{0} {1} {2}", USAExtension.GetExeFileName(true), USAExtension.GetRootRegistry(), USAExtension.GetWebSvcAddr() )
                });
            }

            LoadCadList();
            LoadProgramInfo();

            if (!Globals._isCitrix)
            {
                LoadDBUpdateInfo();
            }


            SetMainTitle();


            StringBuilder strLanguage = new StringBuilder(10);
            if (DvmCallGetLangsBCD(strLanguage))
            {
                LocalStrings.LanguageCode = strLanguage.ToString();
            }
            else
            {
                LocalStrings.LanguageCode = "02";
            }

            Globals.DefaultNationID = DvmCallGetDefaultNationID();
            Globals.MyNationID = Globals.DefaultNationID;

            StringBuilder strCfgNation = new StringBuilder(2048);
            try
            {
                DvmCallGetConfigurableNation(strCfgNation);
                if (strCfgNation.Length > 0)
                {
                    // For example, "3A5" becomes "3,5,". Extra IDs are appended after that, and
                    // MyNationID closes the list, e.g. "3,5,8,1" in the _isCitrix case with nation
                    // 1.
                    string[] aryCfgNations = strCfgNation.ToString().Split('A');
                    foreach (string cfgNationId in aryCfgNations)
                    {
                        this._allowedNationIds += string.Format("{0},", cfgNationId);
                    }

                }
            }
            catch (Exception) { }

            // 시트릭스 허용국가 추가
            if (Globals._isCitrix)
            {
                _allowedNationIds += "8,";
            }
            // TEST라인 X2 추가
            if (Globals.IsUSATEST)
            {
                _allowedNationIds += "246,";
            }

            this._allowedNationIds += Globals.MyNationID.ToString();
            // Only admins see the checkbox; for everyone else it stays unchecked, so all test-mode
            // paths are reachable only by admins.
            chbTestMode.Visible = Globals.IsAdmin;

            AutoRun();
        }

        /// <summary>
        /// Ignores the click while the worker is busy. It disables all three buttons so no module
        /// can start mid-update, and shows the progress bar before UpdateDB runs on the worker. The
        /// Sales and CAD buttons also call this method when the user accepts the update prompt.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (!bgwUpdater.IsBusy)
            {
                btnUpdate.Enabled = false;
                btnCAD.Enabled = false;
                btnSales.Enabled = false;
                uprgbDBUpdate.Visible = true;
                bgwUpdater.RunWorkerAsync();
            }
        }

        /// <summary>
        /// An exception thrown by UpdateDB reaches RunWorkerCompleted as e.Error.
        /// </summary>
        private void bgwUpdater_DoWork(object sender, DoWorkEventArgs e)
        {
            UpdateDB();
        }

        /// <summary>
        /// On an exception it re-enables the buttons and reports the error. Otherwise it reloads
        /// the grid (which refreshes _dbVersion and the database date), marks the update done, and
        /// calls AutoRun again. Early returns inside UpdateDB arrive here as success.
        /// </summary>
        private void bgwUpdater_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                btnUpdate.Enabled = true;
                btnCAD.Enabled = true;
                btnSales.Enabled = true;
                MessageBox.Show(string.Format("{0}\r\n{1}", LocalStrings.GetLocalString(30008), e.Error.Message), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            LoadProgramInfo();
            btnUpdate.Enabled = true;
            btnCAD.Enabled = true;
            btnSales.Enabled = true;
            _isDbUdated = true;
            AutoRun();
        }

        /// <summary>
        /// Uses the same update prompt as Sales. It then silently runs vcredist2005.exe if its
        /// uninstall entry has no DisplayVersion, and sets up the test database when test mode is
        /// checked. Next it saves the chosen CAD version, sets the exec mode and start-file
        /// registry value, starts the CAD executable with the version as its argument, logs a type
        /// 1 connect, and closes.
        /// </summary>
        private void btnCAD_Click(object sender, EventArgs e)
        {
            // 업데이트되지 않은 DB가 있는 경우
            if (!string.IsNullOrEmpty(txtDBUpdateInfo.Text) && !_isDbUdated)
            {
                // 지금 업데이트하시겠습니까?
                if (MessageBox.Show(LocalStrings.GetLocalString(30168), "",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    btnUpdate_Click(btnUpdate, null);
                    return;
                }
            }

            // Visual C++ 2005 SP1 재배포 패키지 (x86) 설치
            string vcRedistPath = string.Format("{0}\\vcredist2005.exe", Application.StartupPath);
            if (File.Exists(vcRedistPath))
            {
                // IntPtr.Size 8 means a 64-bit process, and the GUID chosen names the uninstall
                // key that is checked.
                string productKeyGUID = "";
                // 32bit와 64bit에 따라서 코드가 다름
                if (IntPtr.Size == 8)
                {
                    productKeyGUID = "{AD8A2FA1-06E7-4B0D-927D-6E54B3D31028}";
                }
                else
                {
                    productKeyGUID = "{710F4C1C-CC18-4C49-8CBF-51240C89A1A2}";
                }

                object displayVersion = EldeDex.IO.Registry.GetValueInSoftwareOfLocalMachine("Microsoft\\\\Windows\\\\CurrentVersion\\\\Uninstall\\\\" +
                     productKeyGUID, "DisplayVersion");

                if (displayVersion == null)
                {

                    System.Diagnostics.Process process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
                    {
                        FileName = vcRedistPath,
                        Arguments = "/q"
                    });

                    // Polls once a second, so the UI thread is blocked until the installer exits.
                    while (!process.HasExited)
                    {
                        Thread.Sleep(1000);
                    }
                }
                // The installer is deleted after the check whether or not it ran; a failed delete
                // is ignored so the launch goes on.
                try
                {
                    File.Delete(vcRedistPath);
                }
                catch (Exception) { }
            }

            // 테스트 모드
            if (chbTestMode.Checked)
            {
                string testdbPath = String.Concat(Application.StartupPath, "\\DB\\DVMTest.db3");

                // 테스트 DB가 존재하지 않음
                if (!File.Exists(testdbPath))
                {
                    MessageBox.Show(LocalStrings.GetLocalString(30012), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                Globals.DBPath = testdbPath;

                // Unlike btnSales_Click, an open live connection is kept here, and the handler is
                // replaced only when it is not open.
                if (Globals.DBHandler.GetConnectionState() != System.Data.ConnectionState.Open)
                {
                    Globals.DBHandler = new SQLite(String.Concat("Data Source=", testdbPath, "; Version=3;"));
                    Globals.DBHandler.Open();
                }
            }

            // 시스템에 설치된 AutoCAD 버전을 구해서
            object acVersion = vgrdProgInfo.GetCellValue(vgrdProgInfo.Rows["rowAutoCad"], 0);

            // DBNull comes from LoadProgramInfo when no CAD version was stored and none was
            // detected; the button then does nothing.
            if (acVersion == System.DBNull.Value)
                return;

            // Saved so LoadProgramInfo preselects this version the next time the form loads.
            EldeDex.IO.Registry.SetValueInSoftwareOfCurrentUser(USAExtension.GetRootRegistry(), "AutoCadVersion", acVersion);


            int nExecMode = 0; // 0 : normal
            // Admins get 1, or 2 with test mode checked; non-admin IsUSATEST users get -1;
            // everyone else stays at 0.
            if (Globals.IsAdmin)
            {
                nExecMode = chbTestMode.Checked ? 2 : 1;
            }
            else if (Globals.IsUSATEST)
            {
                nExecMode = -1;  // for test client
            }

            DvmCallSetExcuteMode(nExecMode);

            // Start 파일 경로를 지정
            if (!string.IsNullOrEmpty(Globals.StartFilePath))
            {
                // The key is the upper-cased company name, the initial name and R1.0 under the
                // current user's software hive; AutoPrjPath stores the start file path there.
                string key = USAExtension.GetCompanyName().ToUpper() + @"\" + USAExtension.GetInitialName() + @"\R1.0";
                EldeDex.IO.Registry.SetValueInSoftwareOfCurrentUser(key, "AutoPrjPath", Globals.StartFilePath);
            }

            // The starter does not wait for this process; it logs the launch and closes right
            // after starting it.
            Process.Start(new ProcessStartInfo
            {
                FileName = Path.Combine(Application.StartupPath, string.Format("{0}.exe", USAExtension.GetExeFileName(false))),

                // 레지스트리에 저장된 AutoCAD 버전
                Arguments = acVersion.ToString()
            });

            InsertConnectLog(1);
            Close();
        }

        /// <summary>
        /// Title and group caption come from USAExtension, replacing the designer text.
        /// </summary>
        private void SetMainTitle()
        {
            Text = USAExtension.GetMainTitle();
            groupBox1.Text = String.Format("{0} Information", USAExtension.GetInitialName());
        }

        /// <summary>
        /// Removes leftovers. When more than one DVMPro*.mdb exists, files whose name contains a
        /// digit are deleted, e.g. DVMPro.mdb stays and DVMPro_bak2.mdb goes. It also deletes
        /// DVMUpdate.db3 and DB\_patch left by an interrupted or failed update. Errors in that
        /// second step are ignored.
        /// </summary>
        private void ClearBackupDB()
        {
            string path = Application.StartupPath + "\\DB\\";
            string[] files = Directory.GetFiles(path, "DVMPro*.mdb");
            if (files.Count() > 1)
            {
                foreach (string file in files)
                {
                    // Any digit in the file name counts as a timestamp, so the plain DVMPro.mdb is
                    // never deleted.
                    bool hasTimeStamp = Path.GetFileName(file).Any(c => char.IsDigit(c) == true);
                    if (hasTimeStamp) //---시간스탬프 붙은 backup file이면 지운다
                        File.Delete(file);
                }

            }

            string dbUpdate = path + "DVMUpdate.db3";
            string dbDir = path + "_patch";

            try
            {
                if (File.Exists(dbUpdate)) File.Delete(dbUpdate);

                DirectoryInfo di = new DirectoryInfo(dbDir);
                if (di.Exists) di.Delete(true);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Deletes DvmInformer.exe from the program folder, and the collector shortcut from the
        /// common Start Menu folder named after the company and initial name. Each step swallows
        /// its own exceptions, such as DirectoryNotFoundException when that Start Menu folder is
        /// missing.
        /// </summary>
        private void ClearInformer()
        {
            try
            {
                string applicationPath = Application.StartupPath;

                string[] informerPath = Directory.GetFiles(applicationPath, "DvmInformer.exe");

                if (informerPath.Count() >= 0)
                {
                    foreach (string file in informerPath)
                    {
                        File.Delete(file);
                    }
                }
            }
            catch (Exception) { }     

            try
            {
                string commonPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

                string[] clearList = Directory.GetFiles(String.Format(@"{0}\Microsoft\Windows\Start Menu\Programs\{1}\{2}\",
                    commonPath, USAExtension.GetCompanyName(), USAExtension.GetInitialName()), "Info. Collector of New DVM-Pro 1.0.lnk");


                if (clearList.Count() >= 0)
                {
                    foreach (string file in clearList)
                    {
                        File.Delete(file);
                    }
                }
            }
            catch (Exception) { }

        }
    }
}
