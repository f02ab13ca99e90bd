/*
 * Part of the main sales window: it sets the window title, keeps a recently-used file list in the
 * ribbon's application menu, hosts the piping, wiring and controller diagram controls, and answers
 * callbacks from the DVM services. The recent list is read at load from a pipe-separated registry
 * value. InsertRecentlyUsedFiles moves a file to the top of that list, and SaveRecentlyUsedFiles
 * writes the list back, dropping files that no longer exist. InitializePipingControls must run
 * before the services raise events, because it is what registers this form's methods as their
 * callbacks.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Elravex.DVM;
using Elravex.DVM.Panels;
using Elravex.DVM.Services;

using EldeDex.IO;
using File = System.IO.File;

using DVMPro.Data;

using LocalStrings = DVMPro.Resources.LocalStrings;

namespace DVMPro.Forms
{
    public partial class SalesMain : Form
    {
        public string PipingXml
        {
            get { return _pipingXml; }
        }

        public bool UsePriceList
        {
            get { return _bUsePriceList; }
        }

        #region  -- 메인 타이틀 표시

        /// <summary>
        /// A saved file path takes precedence and is shown before the application title. With no
        /// path but a loaded project, the project name is shown instead. With neither, only the
        /// application title is shown.
        /// </summary>
        private void SetMainTitle()
        {
            if (string.IsNullOrEmpty(XmlHandler.DvmxPath))
            {
                if ( XmlHandler.XDocProj == null)
                    this.Text = USAExtension.GetMainTitle();
                else
                {
                    // The project XML must contain information/projectName under the DVM
                    // namespace, since the result of each Element call is used without a null
                    // check.
                    var _Prj = XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "information").Element(XmlHandler.DvmNameSpace + "projectName");
                    this.Text = _Prj.Value + string.Format(" - {0}", USAExtension.GetMainTitle());
                }                
            }
            else
            {
                this.Text = XmlHandler.DvmxPath + string.Format(" - {0}", USAExtension.GetMainTitle());
            }            
        }
        #endregion

        /// <summary>
        /// A missing or empty registry value leaves the menu untouched. Each path becomes a button
        /// tool keyed by its full path, captioned with the file name and showing the full path as
        /// its tooltip.
        /// </summary>
        private void LoadRecentlyUsedFiles()
        {
            var recentlyUsed = Registry.GetValueInSoftwareOfCurrentUser(USAExtension.GetRootRegistry(), "RecentlyUsed");
            if (recentlyUsed == null)
                return;
            if (string.IsNullOrEmpty(recentlyUsed.ToString()))
                return;

            var files = recentlyUsed.ToString().Split('|');

            Infragistics.Win.UltraWinToolbars.ButtonTool btn;
            foreach (string file in files)
            {

                btn = new Infragistics.Win.UltraWinToolbars.ButtonTool(file);
                btn.SharedProps.Caption = Path.GetFileName(file);
                btn.SharedProps.ToolTipText = file;
                btn.ToolClick += btRecent_ToolClick;
                ultraToolbarsManager1.Tools.Add(btn);
                // AddTool looks the tool up by key, so the Tools.Add above must come first.
                ultraToolbarsManager1.Ribbon.ApplicationMenu.ToolAreaRight.Tools.AddTool(file);
            }
        }

        /// <summary>
        /// A file already in the list is taken out of the menu area and reused, so it is not listed
        /// twice. A new file gets a button tool built the same way as in LoadRecentlyUsedFiles.
        /// </summary>
        private void InsertRecentlyUsedFiles(string @file)
        {
            if (ultraToolbarsManager1.Tools.Exists(@file))
                ultraToolbarsManager1.Ribbon.ApplicationMenu.ToolAreaRight.Tools.Remove(ultraToolbarsManager1.Tools[@file]);
            else
            {
                Infragistics.Win.UltraWinToolbars.ButtonTool btn = new Infragistics.Win.UltraWinToolbars.ButtonTool(@file);
                btn.SharedProps.Caption = Path.GetFileName(@file);
                btn.SharedProps.ToolTipText =@file;
                btn.ToolClick += btRecent_ToolClick;
                ultraToolbarsManager1.Tools.Add(btn);
            }
            // The file is inserted at index 1, so whatever occupies slot 0 stays first.
            ultraToolbarsManager1.Ribbon.ApplicationMenu.ToolAreaRight.Tools.InsertTool(1, file);
            // This caps the menu area at 11 tools. For example, inserting into 11 tools gives 12,
            // and removing index 11 brings it back to 11, dropping the oldest file.
            if (ultraToolbarsManager1.Ribbon.ApplicationMenu.ToolAreaRight.Tools.Count > 11)
                ultraToolbarsManager1.Ribbon.ApplicationMenu.ToolAreaRight.Tools.RemoveAt(11);
        }

        /// <summary>
        /// Entries are written in menu order. Only button tools whose key is an existing file are
        /// kept, so two surviving files give "a.dvmx|b.dvmx". If none survive, an empty string is
        /// stored, and the next load then adds nothing.
        /// </summary>
        private void SaveRecentlyUsedFiles()
        {
            string files = "";

            foreach (var tool in ultraToolbarsManager1.Ribbon.ApplicationMenu.ToolAreaRight.Tools)
            {
                if ((tool is Infragistics.Win.UltraWinToolbars.ButtonTool) && File.Exists(tool.Key))
                {
                    if (!string.IsNullOrEmpty(files))
                        files += "|";

                    files += tool.Key;
                }
            }
            Registry.SetValueInSoftwareOfCurrentUser(USAExtension.GetRootRegistry(), "RecentlyUsed", files);
        }

        /// <summary>
        /// A missing file is not opened. Instead, its tool is removed from the toolbar manager.
        /// </summary>
        private void btRecent_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            string file = e.Tool.Key;

            if (File.Exists(file))
            {
                OpenProj(file);
            }
            else
            {
                ultraToolbarsManager1.Tools.Remove((Infragistics.Win.UltraWinToolbars.ButtonTool)sender);
            }
        }

        /// <summary>
        /// Each diagram control fills its tab page. The service paths and the layout wrapper are
        /// set before the callbacks are wired to this form's methods.
        /// </summary>
        private void InitializePipingControls()
        {
            var pipingDiagramControl = new PipingDiagramControl();
            pipingDiagramControl.Dock = DockStyle.Fill;
            utpPipe.Controls.Add(pipingDiagramControl);

            var wiringDiagramControl = new WiringDiagramControl();
            wiringDiagramControl.Dock = DockStyle.Fill;
            utpWire.Controls.Add(wiringDiagramControl);

            var controlSolutionDiagramControl = new ControlSolutionDiagramControl();
            controlSolutionDiagramControl.Dock = DockStyle.Fill;
            utpController.Controls.Add(controlSolutionDiagramControl);

            DVMService.LOCATION = USAExtension.GetLocationPath();
            DVMService.DATA_LOCATION = USAExtension.GetDataLocationPath();
            DvmLayoutCaller.SetWrapper<DVMPro.Layout.PipingLayout>();
            PipingService.Instance.AddChildCallBack = AddChild;
            PipingService.Instance.GetInfomationCallBack = GetInfomation;
            DVMService.Instance.ConvertPipeLengthUnitCallback = ConvertPipeLengthUnitCallback;
            DVMService.Instance.ConvertPipeSizeUnitCallback = ConvertPipeSizeUnitCallback;
            DVMService.Instance.ConvertLengthUnitCallback = ConvertLengthUnitCallback;
            DVMService.Instance.ConvertWeightUnitCallback = ConvertWeightUnitCallback;
            DVMService.Instance.ConvertCapacityUnitCallback = ConvertCapacityUnitCallback;
            DVMService.Instance.ExportToDwgCallBack = exportToDwg;
            DVMService.Instance.ShowExportToDwgDebugWindow = false;
            DVMService.Instance.SystemCheckChangedCallBack = SystemCheckChanged;
        }

        /// <summary>
        /// Stores the all-checked flag in XmlHandler before calling CheckStep, so that CheckStep
        /// sees the new value.
        /// </summary>
        public void SystemCheckChanged(bool bIsAllChecked)
        {
            XmlHandler.IsAllSystemChecked = bIsAllChecked;
            CheckStep(10);
        }

        /// <summary>
        /// Returns false if the dialog is cancelled, if exportLayout reports failure (after showing
        /// message 30148), or if it throws (after showing the exception text). Returns true only
        /// after a successful export and message 30149.
        /// </summary>
        public bool exportToDwg(string strOutdoorName, string strXmlData)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "DWG Files(*.dwg)|*.dwg";
            dlg.FileName = strOutdoorName + ".dwg";

            if (dlg.ShowDialog() != DialogResult.OK) return false;

            try
            {
                DvmCoreWrapper.DvmLayoutExportWrapper newLayout = new DvmCoreWrapper.DvmLayoutExportWrapper();
                if (!newLayout.exportLayout(dlg.FileName, strXmlData))
                {
                    MessageBox.Show(LocalStrings.GetLocalString(30148));
                    return false;
                }
            }
            catch(System.Exception e)
            {
                MessageBox.Show(e.ToString());
                return false;
            }

            MessageBox.Show(LocalStrings.GetLocalString(30149));
            return true;
        }

        /// <summary>
        /// True only when a project is loaded and its space layout holds at least one outdoor,
        /// indoor, chiller or fcu element at any depth.
        /// </summary>
        private bool IsAvliableToExport()
        {
            if (XmlHandler.XDocProj == null) return false;

            var outdoors = XmlHandler.GetElementOfSpaceLayout().Descendants(XmlHandler.DvmNameSpace + "outdoor");
            var indoors = XmlHandler.GetElementOfSpaceLayout().Descendants(XmlHandler.DvmNameSpace + "indoor");
            var chillers = XmlHandler.GetElementOfSpaceLayout().Descendants(XmlHandler.DvmNameSpace + "chiller");
            var fcus = XmlHandler.GetElementOfSpaceLayout().Descendants(XmlHandler.DvmNameSpace + "fcu");

            if (outdoors.Count() > 0 || indoors.Count() > 0 || chillers.Count() > 0 || fcus.Count() > 0)
                return true;

            return false;
        }
    }
}
