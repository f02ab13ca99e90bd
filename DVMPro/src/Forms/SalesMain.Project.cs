/*
 * Runs the project side of the sales main form: opening, reloading, saving and reporting on the
 * project XML held in XmlHandler.XDocProj, plus localization, country loading and unit-conversion
 * callbacks. On Load, worker_DoWork runs first (recent files, countries, indoor data, captions),
 * so DtNations is filled before ReloadProj looks up the project's country in it. ReloadProj hooks
 * XDocProj_Changed onto the loaded document; that handler sets IsXmlChanged, which Save clears and
 * SaveConfirm consults. It also sets _pipingXml to a non-empty value. Only a non-empty _pipingXml
 * lets AttachPipingLayoutXml and AttachWiringLayoutXml copy layout XML from DVMService back into
 * the project.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;

using DVMPro.Data;
using DVMPro.Resources;
using Elravex.DVM.Services;
using Elravex.DVM;
using DVMPro.UserControls;
using DVMPro.Report;


namespace DVMPro.Forms
{
    public partial class SalesMain : Form
    {
        /// <summary>
        /// Searches only the first table for the first row whose keyField equals targetKey. It
        /// returns that row's dataField as text. A null set, a set with no tables or a missing key
        /// column gives an empty string, as does a miss, so a miss looks the same as an empty
        /// value.
        /// </summary>
        private string GetColumnData(DataSet ds, string keyField, string targetKey, string dataField)
        {
            if (ds == null || ds.Tables.Count <= 0 || ds.Tables[0].Columns.IndexOf(keyField) == -1) return string.Empty;

            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // The comparison ignores case, so a targetKey of "abc" matches a stored "ABC".
                if (string.Compare(row[keyField].ToString(), targetKey, true) == 0)
                    return row[dataField].ToString();
            }
            return string.Empty;
        }
        /// <summary>
        /// The unit callbacks turn a value whose target is the inner unit (metre, millimetre, kg,
        /// kW: a value read back) into the inner value, and any other into the display value.
        /// They always return true.
        /// </summary>
        private bool ConvertPipeLengthUnitCallback(PipeLengthUnit from, PipeLengthUnit to, double length, ref double o_result, ref string o_strResult, ref string o_unitStr)
        {
            // The unit label is always the current display unit's string, whichever way the value
            // is converted.
            o_unitStr = DVMPro.Data.UnitWrapper.UnitsMan.GetPipeLengthString();
            // The from argument is never read; only the target picks the direction, so a target of
            // Meter treats length as a display value and converts it to the inner one.
            if (to == PipeLengthUnit.Meter)
                o_result = DVMPro.Data.UnitWrapper.UnitsMan.ToInnerPipeLength(length);
            else
                o_result = DVMPro.Data.UnitWrapper.UnitsMan.ToDisplayPipeLength(length);
            // The text has two decimals. With the "." separator set in SalesMain_Load, 3.456
            // becomes "3.46".
            o_strResult = string.Format("{0:0.00}", o_result);
            return true;
        }
        private bool ConvertPipeSizeUnitCallback(PipeSizeUnit from, PipeSizeUnit to, double size, ref double o_result, ref string o_strResult, ref string o_unitStr)
        {
            // The numeric result is the size unchanged; only the text form differs by target unit.
            o_result = size;
            o_unitStr = DVMPro.Data.UnitWrapper.UnitsMan.GetPipeDiaString();
            // An Inch target takes its text from ToDisplayPipeDia applied to the size's string
            // form. Any other target shows the raw size with two decimals.
            if (to == PipeSizeUnit.Inch)
                o_strResult = DVMPro.Data.UnitWrapper.UnitsMan.ToDisplayPipeDia(size.ToString());
            else
                o_strResult = string.Format("{0:0.00}", o_result);
            return true;
        }
        private bool ConvertLengthUnitCallback(LengthUnit from, LengthUnit to, double length, ref double o_result, ref string o_strResult, ref string o_unitStr)
        {
            o_unitStr = DVMPro.Data.UnitWrapper.UnitsMan.GetLengthString();
            // A MilliMeter target means the value came back from display and is turned into the
            // inner length; otherwise it goes to display.
            if (to == LengthUnit.MilliMeter)
                o_result = DVMPro.Data.UnitWrapper.UnitsMan.ToInnerLength(length);
            else
                o_result = DVMPro.Data.UnitWrapper.UnitsMan.ToDisplayLength(length);
            o_strResult = string.Format("{0:0.00}", o_result);
            return true;
        }
        private bool ConvertWeightUnitCallback(WeightUnit from, WeightUnit to, double weight, ref double o_result, ref string o_strResult, ref string o_unitStr)
        {
            o_unitStr = DVMPro.Data.UnitWrapper.UnitsMan.GetWeightString();
            if (to == WeightUnit.KG)
                o_result = DVMPro.Data.UnitWrapper.UnitsMan.ToInnerWeight(weight);
            else
                o_result = DVMPro.Data.UnitWrapper.UnitsMan.ToDisplayWeight(weight);
            // Weight keeps three decimals, so 12.3456 becomes "12.346".
            o_strResult = string.Format("{0:0.000}", o_result);
            return true;
        }
        private bool ConvertCapacityUnitCallback(CapacityUnit from, CapacityUnit to, double capacity, ref double o_result, ref string o_strResult, ref string o_unitStr)
        {
            o_unitStr = DVMPro.Data.UnitWrapper.UnitsMan.GetCapacityString();
            if (to == CapacityUnit.KW)
                o_result = DVMPro.Data.UnitWrapper.UnitsMan.ToInnerCapacity(capacity);
            else
                o_result = DVMPro.Data.UnitWrapper.UnitsMan.ToDisplayCapacity(capacity);
            // Capacity text comes from Units.FormatCapacity rather than a fixed pattern like the
            // other callbacks.
            o_strResult = DVMPro.UserControls.Units.FormatCapacity(o_result);
            return true;
        }

        private string AddChild(string xmlDocument)
        {
            return null;
        }
        /// <summary>
        /// Reads the type, name, id and dbid attributes of the XML's root element and returns the
        /// HTML that HtmlHandler.GetDoorsSpecHtml builds from them. All four attributes must be
        /// present: a missing one makes Attribute return null, and reading its Value throws.
        /// </summary>
        public string GetInfomation(string xmlDocument)
        {
            XDocument xDoc = XDocument.Parse(xmlDocument);

            XElement xEle = xDoc.Elements().FirstOrDefault();

            if (xEle != null)
            {
                string strType = xEle.Attribute("type").Value;
                string strName = xEle.Attribute("name").Value;
                string strID = xEle.Attribute("id").Value;
                string strDBID = xEle.Attribute("dbid").Value;

                string strResult = HtmlHandler.GetDoorsSpecHtml(strType, strName, strID, strDBID);

                return strResult;
            }
            return null;
        }
        /// <summary>
        /// Each caption comes from LocalStrings by the integer id stored in the element's Tag.
        /// </summary>
        private void Localize()
        {
            foreach (RibbonTab rt in ultraToolbarsManager1.Ribbon.Tabs)
            {
                foreach (RibbonGroup ribbonGp in rt.Groups)
                {
                    // Ribbon groups with no Tag keep their designer captions.
                    if (ribbonGp.Tag != null)
                        ribbonGp.Caption = DVMPro.Resources.LocalStrings.GetLocalString((int)ribbonGp.Tag);
                }
            }

            // Tools with no Tag keep their designer captions.
            foreach (ToolBase tb in ultraToolbarsManager1.Tools)
            {
                if (tb.Tag != null) tb.SharedProps.Caption = DVMPro.Resources.LocalStrings.GetLocalString((int)tb.Tag);
            }
            // Unlike groups and tools, every main tab's Tag is cast with no null check, so each
            // tab must carry an int id.
            foreach (UltraTab ut in ultraTabControl1.Tabs)
            {
                ut.Text = DVMPro.Resources.LocalStrings.GetLocalString((int)ut.Tag);
            }

            // The language list and the child controls are refreshed after the captions so they
            // use the same current language.
            LoadLanguageList();

            indoorMgr1.Localize();

            // The pipe string table is rebuilt and sent to DVMService on each call, so the
            // service's labels follow the chosen language.
            DVMService.Instance.SetStringTable(XmlHandler.CreatePipeStringsXml());
            units1.Localize();
            equipListType.Localize();
            unitPrefix.Localize();
        }
        private void LoadLanguageList()
        {
            // The language combo is filled from base code group "02" and shows the current
            // LanguageCode as selected.
            ComboBoxTool cmbLang = (ComboBoxTool)this.ultraToolbarsManager1.Tools["language"];
            cmbLang.ValueList = Globals.CreateBaseCodeValueList("02");
            cmbLang.SelectedItem = cmbLang.ValueList.FindByDataValue(Resources.LocalStrings.LanguageCode);
        }
        /// <summary>
        /// Fills DtNations, which ReloadProj later searches by nation name, and the country combo
        /// on the toolbar.
        /// </summary>
        internal void LoadCountries()
        {
            ComboBoxTool cmbCountry = (ComboBoxTool)this.ultraToolbarsManager1.Tools["country"];

            string sql = "select nationID, nationNM from Nation ";
            // Non-admin users get only the nations in AllowedNationIDs. ToSafeIdList reduces that
            // list to bare integers before it goes into the SQL text.
            if (!Globals.IsAdmin) sql += string.Format("where nationID in ({0}) ", ToSafeIdList(AllowedNationIDs));

            sql += "order by nationNM";
            DataSet ds = Globals.DBHandler.GetDataSet(sql);
                // Only the first result table is used; its nationID and nationNM columns feed the
                // combo below.
                DtNations = ds.Tables[0];

            ValueList vlNewList = new ValueList();
                foreach (DataRow r in DtNations.Rows)
                    vlNewList.ValueListItems.Add(r["nationID"], r["nationNM"].ToString());
                cmbCountry.ValueList = vlNewList;
                // The combo starts on the current Globals.MyNationID, if that id is in the list.
                cmbCountry.SelectedItem = vlNewList.FindByDataValue(Globals.MyNationID);
            // The combo is left disabled; ReloadProj sets its selection from the project's
            // country.
            cmbCountry.SharedProps.Enabled = false;
        }
        /// <summary>
        /// Keeps only the comma-separated tokens that parse as integers, after trimming spaces and
        /// single quotes. Input "'3', 7,x" gives "3,7". Null or empty input gives an empty string.
        /// </summary>
        private static string ToSafeIdList(string ids)
        {
            List<string> safeIds = new List<string>();
            foreach (string token in (ids ?? string.Empty).Split(','))
            {
                int id;
                if (int.TryParse(token.Trim().Trim('\''), out id)) safeIds.Add(id.ToString());
            }
            return string.Join(",", safeIds);
        }

        private void OpenProj(string dvmxPath)
        {
            // The check is case-insensitive, so ".DVMX" is also inspected; other extensions skip
            // it.
            if (Path.GetExtension(dvmxPath).ToLower() == ".dvmx")
            {
                // A .dvmx file is loaded once here just to read its root. If the root carries a
                // nationid attribute, a warning is shown and nothing is opened.
                XElement _xWorkEnv = XDocument.Load(dvmxPath).Root;
                if (_xWorkEnv.Attribute("nationid") != null)
                {
                    MessageBox.Show(LocalStrings.GetLocalString(30169), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            // The file is loaded again as the project, and DvmxPath is set before ReloadProj so
            // the title it sets can use the new path.
            XmlHandler.XDocProj = XDocument.Load(dvmxPath);
            XmlHandler.DvmxPath = dvmxPath;
            IsXmlChanged = false;
            ReloadProj();
            
            // The file is recorded in the recent list only after the reload succeeds.
            InsertRecentlyUsedFiles(dvmxPath);
        }
        private void OpenColSize(string Path)
        {
            XmlHandler.XDocColSize = XDocument.Load(Path);
        }
        public void ReloadProj()
        {
            // With no project loaded, nothing is reset.
            if (XmlHandler.XDocProj == null) return;
            // A project just opened or made new has nothing unsaved.
            IsXmlChanged = false;
            // Accessory data is refreshed before the change handler is attached. For a freshly
            // loaded document, any edits the refresh makes therefore do not set IsXmlChanged.
            XmlHandler.RefreshIndoorAccessories();
            XmlHandler.RefreshOutdoorAccessories();

            // Clearing _pipingXml makes the Attach methods skip copying layout from DVMService
            // until the document changes or a report rebuilds piping XML.
            _pipingXml = null;
            ultraTabControl1.Tabs[0].Selected = true;

            XmlHandler.XDocProj.Changed += new EventHandler<XObjectChangeEventArgs>(XDocProj_Changed);

            // The country is read from information/designCondition/region/country; any missing
            // element on that path throws.
            string myNationNM = XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "information").Element(XmlHandler.DvmNameSpace + "designCondition")
                                                        .Element(XmlHandler.DvmNameSpace + "region").Element(XmlHandler.DvmNameSpace + "country").Value;

            // SingleOrDefault gives null when no nation has this name and throws if two share it.
            DataRow drMyNation = DtNations.AsEnumerable().Where(n => n.Field<string>("nationNM") == myNationNM).SingleOrDefault();

            // The id is converted through object so any numeric column type works. An unknown
            // country becomes -1.
            Globals.MyNationID = (drMyNation == null) ? -1 : Convert.ToInt32(drMyNation.Field<object>("nationID"));

            ComboBoxTool cmbCountry = (ComboBoxTool)this.ultraToolbarsManager1.Tools["country"];
            // An unknown country clears the combo selection instead of keeping the previous
            // project's country.
            if (Globals.MyNationID != -1)
                cmbCountry.SelectedItem = cmbCountry.ValueList.FindByDataValue(Globals.MyNationID);
            else
                cmbCountry.SelectedIndex = -1;
            
            indoorMgr1.ClearBuildingTabs();
            IEnumerable<XElement> buildings = XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout")
                                                                       .Element(XmlHandler.DvmNameSpace + "spaceLayout")
                                                                       .Elements(XmlHandler.DvmNameSpace + "building");

            foreach (XElement x in buildings)
            {
                // Each building is inserted before the last existing tab, which therefore stays at
                // the end. With one starting tab, the first building goes to index 0 and the
                // second to index 1, and the original tab ends at index 2.
                indoorMgr1.utabBuilding.Tabs.Insert(indoorMgr1.utabBuilding.Tabs.Count - 1, x.Attribute("id").Value, x.Attribute("name").Value);
            }
            indoorMgr1.utabBuilding.SelectedTab = indoorMgr1.utabBuilding.Tabs[0];

            // The service's connections are reset to an empty connections element with appmode 0,
            // so no piping from a previous project remains.
            DVMService.Instance.SetConnections("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"no\"?>\r\n" +
                                   "                                  <dvm:connections xmlns:dvm=\"http://www.quavilor.com\" appmode=\"0\"/>");

            // A null Tag on the controller tab tells the report path not to attach wiring layout.
            ultraTabControl1.Tabs["controller"].Appearance.Tag = null;
            SetMainTitle();
            CheckStep(10);
            indoorMgr1.ClearCopyInfo();
            indoorMgr1.SortReset();
            indoorMgr1.Dock = DockStyle.Fill;
            
            // The highest outdoor and chiller ids are recomputed from the new project.
            PutCurrentMaxOutdoorID();
            PutCurrentMaxChillerID();
        }
        private void Save(bool saveAs)
        {
            if (XmlHandler.XDocProj == null) return;
            // Clearing the active cell of a focused accessory grid moves the grid out of edit mode
            // before the project is written.
            if (indoorMgr1.accessory1.ugrdAcc.Focused)
            {
                indoorMgr1.accessory1.ugrdAcc.ActiveCell = null;
            }
            string currentTabKey = ultraTabControl1.SelectedTab.Key;

            // Only the current tab's layout is copied into the project: the pipe or wire tab
            // copies piping, and the controller tab copies wiring. Any other tab copies nothing.
            // The key match ignores case.
            if (string.Compare(currentTabKey, "pipe", true) == 0 || string.Compare(currentTabKey, "wire", true) == 0)
            {
                AttachPipingLayoutXml();
            }
            else if (string.Compare(currentTabKey, "controller", true) == 0)
            {
                AttachWiringLayoutXml();
            }

            bool Saveas = saveAs;
            // A read-only target file forces the save-as path.
            if (!string.IsNullOrEmpty(XmlHandler.DvmxPath) && CheckReadOnlyFile(XmlHandler.DvmxPath))
            {
                Saveas = true;
            }
            // Saving in place needs a known path, no save-as and an extension other than the CAD
            // one. A project opened from a CAD-extension file therefore always goes through the
            // dialog.
            if (!string.IsNullOrEmpty(XmlHandler.DvmxPath) && !Saveas && Path.GetExtension(XmlHandler.DvmxPath).ToLower() != USAExtension.GetExtCAD())
            {
                XmlHandler.XDocProj.Save(XmlHandler.DvmxPath);
            }
            else
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = string.Format("{0} Project File (*{1})|*{1}", USAExtension.GetInitialName(), USAExtension.GetExtSales());

                // The project name is passed through ConvertXmlEntities before it is offered as the
                // file name.
                sfd.FileName = XmlHandler.ConvertXmlEntities(XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "information").Element(XmlHandler.DvmNameSpace + "projectName").Value, true);
                // Cancelling the dialog returns before IsXmlChanged is cleared.
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    XmlHandler.XDocProj.Save(sfd.FileName);
                    XmlHandler.DvmxPath = sfd.FileName;
                    SetMainTitle();
                    InsertRecentlyUsedFiles(sfd.FileName);
                }
                else
                    return;     // nothing saved: the project stays changed
            }
            // Reached only after a file has been written.
            IsXmlChanged = false;
        }

        /// <summary>
        /// Returns the project's pipingLayout element unchanged, possibly null, when _pipingXml is
        /// empty. Otherwise it compares the saved layout with DVMService's current piping layout.
        /// If they match, the saved element is returned. If not, the old one is replaced by a new
        /// pipingLayout holding the children of the service XML. In that case the returned element
        /// is the parsed service XML, not the node now in the project.
        /// </summary>
        private XElement AttachPipingLayoutXml()
        {
            // The project must have a layout element; without it this line throws.
            XElement xEleResult = XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout").Element(XmlHandler.DvmNameSpace + "pipingLayout");

            if (string.IsNullOrEmpty(_pipingXml)) return xEleResult;

            string curlayoutXmlPiping = DVMService.Instance.GetPipingLayoutXml();

            if (xEleResult != null)
            {
                string strSavedPipingLayout = xEleResult.ToString();

                if (XmlHandler.CompareXMLString(strSavedPipingLayout, curlayoutXmlPiping, false)) return xEleResult;
                // The old element is removed before the new one is added, so the layout never
                // holds two pipingLayout children.
                xEleResult.Remove();
            }

            xEleResult = XElement.Parse(curlayoutXmlPiping);

            XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout")
                                .Add(new XElement(XmlHandler.DvmNameSpace + "pipingLayout", xEleResult.Elements()));
            return xEleResult;
        }
        /// <summary>
        /// Follows the same pattern as AttachPipingLayoutXml for the wiringLayout element and
        /// DVMService's control-solution layout. It is also gated on _pipingXml being non-empty.
        /// </summary>
        private XElement AttachWiringLayoutXml()
        {
            string _connXmlOutdoor = _pipingXml;
            XElement xEleResult = XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout").Element(XmlHandler.DvmNameSpace + "wiringLayout");

            if (string.IsNullOrEmpty(_pipingXml)) return xEleResult;

            string curlayoutXmlWiring = DVMService.Instance.GetControlSolutionLayoutXml();


            if (xEleResult != null)
            {
                string strSavedWiringLayout = xEleResult.ToString();

                if (XmlHandler.CompareXMLString(strSavedWiringLayout, curlayoutXmlWiring, false)) return xEleResult;
                xEleResult.Remove();
            }

            xEleResult = XElement.Parse(curlayoutXmlWiring);

            XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout")
                                .Add(new XElement(XmlHandler.DvmNameSpace + "wiringLayout", xEleResult.Elements()));
            _pipingXml = _connXmlOutdoor;
            return xEleResult;
        }

        /// <summary>
        /// Returns false only when the user picks Cancel, which makes the new and open commands
        /// stop. When nothing has changed, it returns true without asking. Yes calls Save and
        /// returns true whatever Save did; No returns true without saving.
        /// </summary>
        private bool SaveConfirm()
        {
            if (!IsXmlChanged) return true;
            DialogResult r = MessageBox.Show(LocalStrings.GetLocalString(30070), "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

            if (r == DialogResult.Yes)
            {
                Save(false);
                return true;
            }
            else if (r == DialogResult.Cancel) return false;

            return true;
        }
        public SalesMain()
        {
            InitializeComponent();

            // The title is set before any project is loaded.
            SetMainTitle();
            ultraToolbarsManager1.Ribbon.ApplicationMenuButtonImage = Properties.Resources.main2;
            this.Icon = DVMPro.Properties.Resources.dvmPro;
        }

        private void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
        {
            // Commands are dispatched by tool key; an unknown key does nothing.
            switch (e.Tool.Key)
            {
                case "new":
                    if (!SaveConfirm()) break;
                    NewProj np = new NewProj(NewProj.Mode.CreateMode);
                    np.ShowDialog();
                    break;
                case "open":
                    if (!SaveConfirm()) break;
                    OpenFileDialog ofd = new OpenFileDialog();
                    string extension = "";
                    // The open filter joins every known extension with ";". Extensions ".a" and
                    // ".b" give "*.a;*.b" in both the label and the pattern.
                    foreach (string ext in DVMPro.Data.USAExtension.GetExtList())
                    {
                        if (!string.IsNullOrEmpty(extension))
                        {
                            extension += ";";
                        }
                        extension += string.Format("*{0}", ext);
                    }

                    ofd.Filter = string.Format("{0} Project File ({1})|{1}", Data.USAExtension.GetInitialName(), extension);
                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        OpenProj(ofd.FileName);
                    }
                    break;
                case "save":
                    Save(false);
                    break;
                case "saveAs":
                    Save(true);
                    break;
                case "projInfo":
                    // Project info needs a loaded project.
                    if (XmlHandler.XDocProj == null) return;
                    NewProj npv = new NewProj(NewProj.Mode.ViewMode);
                    npv.ShowDialog();
                    break;
                case "report":
                    #region 에러 수정 : 데이터 없어도 체크시트 나오는 문제
                    if (XmlHandler.XDocProj == null) return;
                    int ervMode = CheckERVMixMode();
                    int fcuMode = CheckFCUMixMode();
                    bool bOnlyChiller = IsOnlyChillerMode();
                    
                    // The report is refused with a message only when all three checks hold: ERV
                    // mode 3 or 4, FCU mode zero or less, and only-chiller mode.
                    if (ervMode == 3 || ervMode == 4)
                    {
                        if (fcuMode <= 0)
                        {
                            if (bOnlyChiller == true)
                            {
                                MessageBox.Show(LocalStrings.GetLocalString(30516));
                                return;
                            }
                        }
                    }
                    #endregion
                    SaveFileDialog sfdr = new SaveFileDialog();
                    sfdr.Filter = string.Format("{0} Report File (*.docx)|*.docx", USAExtension.GetInitialName());
                    sfdr.FileName = "Report.docx";
                    if (sfdr.ShowDialog() == DialogResult.OK)
                    {
                        // The piping layout is attached first. If the project has one but
                        // _pipingXml is empty, piping XML is built and sent to DVMService with
                        // that layout, so SaveLayout below has something to render.
                        XElement xPipingLayout = AttachPipingLayoutXml();
                        if (xPipingLayout != null && string.IsNullOrEmpty(_pipingXml))
                        {
                            _pipingXml = XmlHandler.CreatePipingXml();
                            DVMService.Instance.SetConnections(_pipingXml);//변경결과 반영 
                            DVMService.Instance.SetPipingLayoutXml(xPipingLayout.ToString());
                        }

                        // Wiring layout is attached only when the controller tab's Tag has been
                        // set; ReloadProj clears it.
                        if (ultraTabControl1.Tabs["controller"].Appearance.Tag != null)
                        {
                            AttachWiringLayoutXml();
                        }

                        // Layout images go to DVMReportImage under the user's Documents folder,
                        // the same folder StartReport reads.
                        DVMService.Instance.SaveLayout(Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\DVMReportImage");

                        FileInfo _file;

                        try
                        {
                            // The report.docx template is copied over the chosen file, and
                            // ColumnSize.xml is loaded into XDocColSize before the report starts.
                            // Only IOException is caught here.
                            _file = new FileInfo(Application.StartupPath + @"\Resources\report.docx");
                            _file.CopyTo(sfdr.FileName, true);

                            OpenColSize(Application.StartupPath + @"\Resources\ColumnSize.xml");
                                      

                            frmReport rp = new frmReport();
                            rp.StartReport(sfdr.FileName, Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\DVMReportImage");

                        }
                        catch (IOException)
                        {
                            MessageBox.Show(LocalStrings.GetLocalString(30407));
                        }

                        

                    }
                    break;
                case "ToTOPSS":
                    // Export is refused with a message when IsAvliableToExport reports false.
                    if (!IsAvliableToExport())
                    {
                        MessageBox.Show(LocalStrings.GetLocalString(30175));
                        break;
                    }
                    SaveFileDialog sfdTopss = new SaveFileDialog();
                    sfdTopss.FileName = "TOPSS.xml";
                    sfdTopss.Filter = "XML files (*.xml)|*.xml";
                    sfdTopss.InitialDirectory = Environment.CurrentDirectory;
                    sfdTopss.OverwritePrompt = true;
                    if (sfdTopss.ShowDialog() == DialogResult.OK)
                    {
                        OnExportTOPSS(sfdTopss.FileName);
                    }
     
                    break;
                // This key is handled but does nothing.
                case "ToExcel":
                    break;

                case "reportChiller":
                    if (XmlHandler.XDocProj == null) return;
                    FolderBrowserDialog _fbd = new FolderBrowserDialog();

                    if (DialogResult.OK != _fbd.ShowDialog()) break;
                    string _folderPath = _fbd.SelectedPath;

                    AHRIReport _ah = new AHRIReport();
                    // SetData receives the chosen folder with a trailing backslash; its result
                    // picks which message is shown.
                    if (!_ah.SetData(_folderPath + @"\"))
                    {
                        MessageBox.Show(LocalStrings.GetLocalString(30130));
                    }
                    else
                    {
                        MessageBox.Show(LocalStrings.GetLocalString(30129));
                    }
                    break;
                case "Price":
                    UserPrice up = new UserPrice();
                    // Prices are reloaded only when the dialog ends with OK.
                    if (up.ShowDialog() == DialogResult.OK)
                    {
                        LoadPriceList();
                    }
                    if (up != null) up.Dispose();
                    break;
                case "checkPriceUse":
                    // The state button's checked state is copied into _bUsePriceList on each
                    // click.
                    StateButtonTool btnCheck = (StateButtonTool)e.Tool;
                    _bUsePriceList = btnCheck.Checked;
                    break;
                case "FCUList":
                    FCUManagement fcuManagement = new FCUManagement();
                    // The FCU list is reloaded only when the dialog ends with OK.
                    if (fcuManagement.ShowDialog() != DialogResult.OK) break;
                    indoorMgr1.LoadFCUList();
                    break;
                case "designCountries":
                    DesignCountries dc = new DesignCountries();
                    dc.ShowDialog();
                    if (dc != null) dc.Dispose();
                    break;
            }
        }

        private void SalesMain_Load(object sender, EventArgs e)
        {
            // A copy of the culture is used with "." as decimal and "," as group separator, so
            // number formatting and parsing do not depend on the system locale.
            System.Globalization.CultureInfo c = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();

            c.NumberFormat.NumberDecimalSeparator = ".";
            c.NumberFormat.NumberGroupSeparator = ",";

            System.Threading.Thread.CurrentThread.CurrentCulture = c;
            units1.InitUnits();
            indoorMgr1.LoadUseIndoorPrefix();
            unitPrefix.LoadPrefix();

            InitializePipingControls();

            ultraToolbarsManager1.Tools.Remove(ultraToolbarsManager1.Tools["ToTOPSS"]);
            // Design countries is enabled only for users who are not admins.
            ultraToolbarsManager1.Tools["designCountries"].SharedProps.Enabled = !Globals.IsAdmin;

            // The loading steps run here on the UI thread, finishing before any start file is
            // opened.
            worker_DoWork(null, null);
            
            this.WindowState = FormWindowState.Maximized;

            // A start path opens that project. Otherwise only the title is set.
            if (!string.IsNullOrEmpty(Globals.StartFilePath))
            {
                OpenProj(Globals.StartFilePath);
            }
            else
            {
                SetMainTitle();
            }

            LateBindingApi.Core.Factory.Initialize();

            LoadPriceList();
        }
        /// <summary>
        /// LoadCountries must run before any project is opened, because ReloadProj looks up the
        /// project's country in DtNations.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            LoadRecentlyUsedFiles();
            LoadCountries();
            indoorMgr1.LoadData();
            Localize();
        }

        private void XDocProj_Changed(object sender, XObjectChangeEventArgs e)
        {
            // Any change to the project document marks it unsaved.
            IsXmlChanged = true;
            // Outside the pipe tab, _pipingXml is set to a non-empty value, so later Attach calls
            // copy layout from DVMService.
            if (ultraTabControl1.SelectedTab.Key != "pipe")
                _pipingXml = "changed";

            // Added nodes run CheckStep(10) and removed nodes run CheckStep(1). Other change
            // kinds, such as a value or name change, run no step check.
            if (e.ObjectChange == XObjectChange.Add)
            {
                CheckStep(10);
            }
            else if (e.ObjectChange == XObjectChange.Remove)
            {
                CheckStep(1);
            }
        }
    }
}
