using static DVMPro.UI.Appearance;
using Elravex.DVM;
using DVMPro.Data;
using static DVMPro.Data.PriceWrapper;
using DVMPro.Resources;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Data.SqlTypes;
using System.Diagnostics.Eventing.Reader;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using System.Xml.Linq;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace DVMPro.Forms
{
    public partial class SalesMain : Form
    {
        #region 수량체크
        public void CheckStep(int maxStep)
        {
            int lastStep = 0;
            bool isOnlyERV = false;
            bool isOnlyChillerMode = false;
            bool chillerMode2 = false;

            isOnlyChillerMode = IsOnlyChillerMode();
            int ERVMixMode = CheckERVMixMode();
            int FCUMode = CheckFCUMixMode();
            if (ERVMixMode == 3 || ERVMixMode == 4)
            {
                isOnlyERV = true;
                if (FCUMode == 0)
                {
                    lastStep = XmlHandler.CheckWorkingStepOnlyERV();
                    lastStep = XmlHandler.CheckWorkingStep(lastStep, isOnlyERV);
                }  
                else if (FCUMode == 1)
                {
                    if (XmlHandler.CheckWorkingStepOnlyERV() == 10)
                        lastStep = XmlHandler.CheckWorkingStep(maxStep, isOnlyERV);
                    else
                        lastStep = 0;
                }
            }
            else if (ERVMixMode == -1)
            {
                if(FCUMode == 2)
                {
                    chillerMode2 = true;
                    lastStep = XmlHandler.CheckWorkingStep(maxStep, isOnlyERV);                   
                }                  
                else
                    lastStep = XmlHandler.CheckWorkingStep(maxStep, isOnlyERV);
            }                
            else
                lastStep = XmlHandler.CheckWorkingStep(maxStep, isOnlyERV);
            
            if (maxStep == 0)
            {
                foreach (var iTab in ultraTabControl1.Tabs)
                {
                    if (iTab.Index == 0)
                    {
                        iTab.Appearance.Image = Properties.Resources.tabOK;
                        iTab.Enabled = true;
                    }
                    else if (iTab.Appearance.Image != Properties.Resources.tabX2)
                    {
                        iTab.Appearance.Image = Properties.Resources.tabX2;
                        iTab.Enabled = false;
                    }                    
                }
            }
            else
            {
                foreach (var iTab in ultraTabControl1.Tabs)
                {
                    if (iTab.Index <= lastStep)
                    {
                        if (iTab.Appearance.Image != Properties.Resources.tabOK)
                        {
                            iTab.Appearance.Image = Properties.Resources.tabOK;
                            iTab.Enabled = true;
                        }
                    }
                    else if (iTab.Appearance.Image != Properties.Resources.tabX2)
                    {
                        iTab.Appearance.Image = Properties.Resources.tabX2;
                        iTab.Enabled = false;
                    }
                }
                if (isOnlyERV)
                {
                    if (FCUMode == 0 || FCUMode == 1)
                    {
                        ultraTabControl1.Tabs["pipe"].Appearance.Image = Properties.Resources.tabX2;
                        ultraTabControl1.Tabs["pipe"].Enabled = false;
                        if (ERVMixMode != 4)
                        {
                            ultraTabControl1.Tabs["wire"].Appearance.Image = Properties.Resources.tabX2;
                            ultraTabControl1.Tabs["wire"].Enabled = false;
                        }                            
                    }
                }
            }

            if (lastStep < 2)
            {
                if(chillerMode2 || isOnlyChillerMode)
                {
                    if (lastStep > 0)
                    {
                        ultraToolbarsManager1.Tools["report"].SharedProps.Enabled = true;
                        ultraToolbarsManager1.Tools["reportChiller"].SharedProps.Enabled = true;
                    }
                    else
                    {
                        ultraToolbarsManager1.Tools["report"].SharedProps.Enabled = false;
                        ultraToolbarsManager1.Tools["reportChiller"].SharedProps.Enabled = false;
                    }
                }
                else
                {
                    ultraToolbarsManager1.Tools["report"].SharedProps.Enabled = false;
                    ultraToolbarsManager1.Tools["reportChiller"].SharedProps.Enabled = false;
                }               
            }               
            else
            {
                ultraToolbarsManager1.Tools["report"].SharedProps.Enabled = true;
                if (IsChillerExist())
                    ultraToolbarsManager1.Tools["reportChiller"].SharedProps.Enabled = true;
                else
                    ultraToolbarsManager1.Tools["reportChiller"].SharedProps.Enabled = false;
            }             
        }

        #endregion 수량체크
        #region UltraToolbar ValueChanged
        private void ultraToolbarsManager1_ToolValueChanged(object sender, ToolEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "language":
                    var language = ((ComboBoxTool)e.Tool).Value;
                    if (language == null || language.ToString().Equals(LocalStrings.LanguageCode))
                        break;
                    LocalStrings.LanguageCode = language.ToString();
                    Localize();
                    break;
                case "country":
                    var country = ((ComboBoxTool)e.Tool).Value;
                    if (country == null)
                        break;
                    Globals.MyNationID = Convert.ToInt32(country);
                    indoorMgr1.cmbOdrClass1_SelectedValueChanged(null, null);
                    break;
                case "priceList":
                    var priceList = ((ComboBoxTool)e.Tool).Value;
                    if (priceList != null)
                    {
                        PriceMan.setCurPriceTable(priceList.ToString());
                    }
                    break;
            }
        }

        #endregion UltraToolbar ValueChanged
        #region Tab Selected Changed
        private void ultraTabControl1_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            string curTabKey = indoorMgr1.utabBuilding.SelectedTab.Key;
            if (string.Compare(e.Tab.Key, "indoor", true) == 0
                && indoorMgr1.IsIndoorSelectMode)
            {
                indoorMgr1.IsIndoorSelectMode = false;
            }

            switch (e.Tab.Key)
            {
                case "pipe":
                    #region piping(배관)
                    if (string.IsNullOrEmpty(_pipingXml))
                    {//json 없는 경우
                        SetPipingXML();
                        SetPipingLayout();
                    }
                    else if (_pipingXml == "changed")
                    {//기존 json이 있지만 결선에서 배관이동으로 와야 하는 경우
                        SetPipingXML();
                        ultraTabControl1.Tabs["controller"].Appearance.Tag = null; //최초로 간 경우
                        SetPipingLayout();
                    }
                    #endregion piping(배관)
                    break;
                case "controller":
                    #region controller(결선)
                    if (e.Tab.Appearance.Tag != null)
                        return;
                    XElement coordLayout = XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout").Element(XmlHandler.DvmNameSpace + "wiringLayout");
                    if (coordLayout != null)
                    {
                        e.Tab.Appearance.Tag = coordLayout;
                        DVMService.Instance.SetControlSolutionLayoutXml(coordLayout.ToString());
                    }
                    else
                    {
                        e.Tab.Appearance.Tag = "new";
                    }
                    #endregion controller(결선)
                    break;
            }
        }
        #endregion Tab Selected Changed -- end
        #region SalesMain Close
        #region SalesMain_FormClosing
        private void SalesMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(!SaveConfirm())
            {
                e.Cancel = true;
            }
        }
        #endregion SalesMain_FormClosing
        #region SalesMain_Closed
        private void SalesMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveRecentlyUsedFiles();
            units1.SaveUnits();
            indoorMgr1.SaveUseIndoorPrefix();
#if !DEBUG
            StringBuilder params1 = new StringBuilder(10);
            params1.Append(LocalStrings.LanguageCode);
            DvmCallSetLangsBCD(params1);
#endif
            //DVM Report 저장파일 삭제
            try
            {
                var rootPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\DVMReportImage" ;
                var dir = new DirectoryInfo(rootPath);
                if(dir.Exists)
                    dir.Delete(true);
            }
            catch (Exception ex1) { }
        }

        #endregion SalesMain_Closed
        #endregion SalesMain Close
        #region SelectedTabChanging
        private void ultraTabControl1_SelectedTabChanging(object sender, SelectedTabChangingEventArgs e)
        {
            if (ultraTabControl1.SelectedTab == null)
            {
                return;
            }
            if (ultraTabControl1.SelectedTab.Key == "controller")
            {
                AttachWiringLayoutXml();
            }
            if (ultraTabControl1.SelectedTab.Key == "pipe")
            {
                AttachPipingLayoutXml();
            }
            if (e.Tab.Key == "wire" || e.Tab.Key == "controller") //결선으로 이동하는 경우
            {                
                if (string.IsNullOrEmpty(_pipingXml) || _pipingXml == "changed")
                {
                    ultraTabControl1.Tabs["controller"].Appearance.Tag = null; //최초로 간 경우
                    AttachPipingLayoutXml();
                    SetPipingXML();
                    SetPipingLayout();
                }
            }
        }
        #endregion SelectedTabChanging
        #region After ToolCloseup
        private void ultraToolbarsManager1_AfterToolCloseup(object sender,
            ToolDropdownEventArgs e)
        {
            switch (e.Tool.Key)
            {
                case "unit":
                    if (units1.IsChanged)
                    {
                        Localize();
                        var curKey = indoorMgr1.utabBuilding.SelectedTab.Key;
                        if (!string.IsNullOrEmpty(curKey))
                        {
                            indoorMgr1.LoadSpaces(curKey);
                            indoorMgr1.LoadOutdoors(curKey);
                            indoorMgr1.LoadIndoors(curKey);
                            indoorMgr1.LoadFCUs(curKey);
                            indoorMgr1.LoadChillers(curKey);
                        }

                        units1.IsChanged = false;
                    }
                    break;
                case "ToExcel":
                    if (equipListType.ProceedExporting)
                        OnToExcelClick();
                    equipListType.Reset(true);
                    break;
                
            }
        }
        #endregion After ToolCloseup
        #region PutCurrentMaxOutdoorID
        private void PutCurrentMaxOutdoorID()
        {
            var outdoorMaxIDStr = from q in XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout")
                .Element(XmlHandler.DvmNameSpace + "spaceLayout")
                .Descendants(XmlHandler.DvmNameSpace + "outdoor")
                select q.Attribute("id").Value;
            if (outdoorMaxIDStr.Count() > 0)
            {
                int outdoorMaxID;
                if (Int32.TryParse(outdoorMaxIDStr.Max(), out outdoorMaxID))
                    XmlHandler.DvmxMaxOutdoorID = outdoorMaxID;
            }
            else
                XmlHandler.DvmxMaxOutdoorID = 0;
        }
        #endregion PutCurrentMaxOutdoorID
        #region PutCurrentMaxChillerID
        private void PutCurrentMaxChillerID()
        {
            var chillerMaxIDStr = from q in XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout")
                .Element(XmlHandler.DvmNameSpace + "spaceLayout")
                .Descendants(XmlHandler.DvmNameSpace + "chiller")
                                  select q.Attribute("id").Value;
            if (chillerMaxIDStr.Count() > 0)
            {
                int chillerMaxID;
                if (Int32.TryParse(chillerMaxIDStr.Max(), out chillerMaxID))
                    XmlHandler.DvmxMaxChillerID = chillerMaxID;
            }
            else
                XmlHandler.DvmxMaxChillerID = 0;
        }
        #endregion PutCurrentMaxChillerID        
        private void SetPipingXML()
        {
            _pipingXml = XmlHandler.CreatePipingXml(); //기존 json초기화.
            DVMService.Instance.SetConnections(_pipingXml);//Piping에 보낼 json세팅
        }

        private void SetPipingLayout() //Piping에 보낼 xml세팅
        {
            XElement pipingLayout = XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout")
                .Element(XmlHandler.DvmNameSpace + "pipingLayout");

            if (pipingLayout != null)
            {
                DVMService.Instance.SetPipingLayoutXml(pipingLayout.ToString());
            }
        }

        private bool CheckReadOnlyFile(string filePath)
        {
            //읽기 전용 파일 검사
            var fi = new FileInfo(filePath);
            if (fi.Exists && fi.IsReadOnly)
                return true;

            return false;
        }

        public bool IsFileLocked(string path)
        {
            FileInfo file = new FileInfo(path);
            FileStream stream = null;

            try
            {
                stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (IOException)
            {
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            return false;
        }
    }
}
