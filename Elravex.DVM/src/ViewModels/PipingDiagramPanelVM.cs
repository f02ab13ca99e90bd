/*
 * Exposes the active piping layout held by PipingService as bindable properties and commands for a
 * diagram panel. The constructor subscribes to service and language events, then hooks the current
 * layout. OnActiveLayoutChanged moves the selection, document and reset handlers from the old
 * layout to the new one, and raises change notifications for every dependent property and command.
 * Most getters read straight through ActiveLayout rather than caching, so a notification is enough
 * to make bindings re-read fresh data. Commands are created lazily on first read, and each checks
 * ActiveLayout in its CanExecuteFunc or at the start of its action.
 */
using Elravex.DVM.CAD;
using Elravex.DVM.Datas;
using Elravex.DVM.Layouts;
using Elravex.DVM.Services;
using Elravex.DVM.Views;
using Core.Commons;
using Core.Documents;
using Core.Views;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using MessageBox = System.Windows.Forms.MessageBox;

namespace Elravex.DVM.ViewModels
{
    public class PipingDiagramPanelVM : ViewModelBase
    {
        public PipingDiagramPanelVM()
        {
            // The handler is attached before the layout is hooked below, so a layout switch made
            // by the service after construction also moves the hooks.
            PipingService.Instance.ActiveLayoutChanged += new Action<PipeLayout, PipeLayout>(OnActiveLayoutChanged);
            PipingService.Instance.OutDoorListChanged += new System.Action(OnOutDoorListChanged);
            // Passing null as the old layout hooks the current layout without unhooking anything,
            // and raises the initial refresh. That refresh reads every command property, so all
            // commands exist once the constructor returns.
            OnActiveLayoutChanged(null, ActiveLayout);
            StringService.LanguageChanged += new System.Action(StringService_LanguageChanged);
            // The event arguments are ignored; the handler reads the layout's own IsSystemChecked
            // flag instead.
            PipingService.Instance.AfterSystemChecked += delegate
            {
                OnAfterSystemChecked(ActiveLayout, ActiveLayout?.IsSystemChecked);
            };
        }

        public string Label_OutDoor => StringService.TR("OutDoor");

        /// <summary>
        /// Each key equals the name of a property in this class, so passing it to
        /// InvokePropertyChanged makes bindings re-read that property.
        /// </summary>
        public const string KEY_PIPING_DOCUMENT = "PipingDocument";
        public const string KEY_IN_DOOR_LIST = "InDoorList";
        public const string KEY_LAYOUT_LIST = "LayoutList";
        public const string KEY_ACTIVE_LAYOUT = "ActiveLayout";
        public const string KEY_MATERIAL_LIST = "MaterialList";
        public const string KEY_DIAGRAM_VIEW = "DiagramView";
        public const string KEY_PROPERTIES = "Properties";
        public const string KEY_INFORMATION = "Information";
        public const string KEY_IS_AUTO = "IsAuto";
        public const string KEY_IS_MANUAL = "IsManual";
        public const string KEY_AUTO_CMD = "AutoCmd";
        public const string KEY_MANUAL_CMD = "ManualCmd";
        public const string KEY_SYSTEM_CHECK_RESULTS = "SystemCheckResults";

        /// <summary>
        /// Backs Curent; it is filled on the first read and reused after that.
        /// </summary>
        private static PipingDiagramPanelVM m_current;

        public static PipingDiagramPanelVM Curent
        {
            get
            {
                // The constructor's event subscriptions run only when this creates the instance,
                // so repeated reads do not stack handlers.
                if (m_current == null) m_current = new PipingDiagramPanelVM();
                return m_current;
            }
        }

        /// <summary>
        /// Keeps the list built by the last read of Properties so the next read can dispose its
        /// items before building a new list.
        /// </summary>
        private List<object> m_properties;
        public Document PipingDocument
        {
            get
            {
                if (PipingService.Instance.ActiveLayout != null)
                    return PipingService.Instance.ActiveLayout.Document;
                return null;
            }
        }

        public List<PipeLayout> LayoutList
        {
            get
            {
                // ToList returns a new list on each read, so callers cannot change the service's
                // collection through it.
                return PipingService.Instance.LayoutList.ToList();
            }
        }

        public PipeLayout ActiveLayout
        {
            get { return PipingService.Instance.ActiveLayout; }
            // The setter only forwards to the service; this view model's refresh arrives through
            // the ActiveLayoutChanged event, not from here.
            set { PipingService.Instance.ActiveLayout = value; }
        }

        private void value_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        private void OnAfterSystemChecked(PipeLayout arg1, bool? arg2)
        {
            this.InvokePropertyChanged(KEY_SYSTEM_CHECK_RESULTS);
        }

        public IEnumerable<DvmData> InDoorList
        {
            get
            {
                if (ActiveLayout == null) return null;
                else if (ActiveLayout is ChillerPipeLayout)
                    return (ActiveLayout as ChillerPipeLayout).ChillerModules.OfType<DvmData>();
                return ActiveLayout.InDoors.OfType<DvmData>();
            }
        }

        public List<DvmMaterial> MaterialList
        {
            get
            {
                if (ActiveLayout == null) return null;

                // Keeps one material per Type, the first in each group. For example, materials of
                // types A, A and B give two entries: the first A and the B.
                List<DvmMaterial> result = (from o_ in ActiveLayout.Materials
                                            group o_ by o_.Type).Select(o_ => o_.First()).ToList();
                return result;
            }
        }

        public List<DvmChillerModule> ChillerModules
        {
            get
            {
                // Returns null both when no layout is active and when the active layout is not a
                // chiller layout.
                if (ActiveLayout is ChillerPipeLayout == false) return null;
                return (ActiveLayout as ChillerPipeLayout).ChillerModules;
            }
        }

        public bool ShowIndoors
        {
            get
            {
                // Compares the exact runtime type, so an instance of any class derived from
                // PipeLayout, including a chiller layout, gives false.
                return ActiveLayout != null && ActiveLayout.GetType() == typeof(PipeLayout);
            }
        }

        public bool ShowChillerModules
        {
            get
            {
                return (ActiveLayout is ChillerPipeLayout != false);
            }
        }

        /// <summary>
        /// Reading this getter has side effects: every read disposes the items built by the
        /// previous read, so a caller must not keep an earlier result after reading again.
        /// </summary>
        public List<object> Properties
        {
            get
            {
                if (ActiveLayout == null) return null;
                if (m_properties != null)
                {
                    // Only items that implement IDisposable are disposed. The field is then
                    // cleared, so zero or multiple selected items yield null.
                    foreach (var item in m_properties) if (item is IDisposable) (item as IDisposable).Dispose();
                    m_properties = null;
                }

                // ToList takes a snapshot, so the count and the categorizing below see the same
                // items.
                var selection = ActiveLayout.View.DocumentPresenter.Selection.ToList();
                // Properties are shown only for a single selection. Selecting nothing or several
                // items returns null.
                if (selection.Count == 1)
                {
                    m_properties = XPropertyCategoryGroup.Categorize(selection.Cast<object>().ToList()).Cast<object>().ToList();
                }
                return m_properties;
            }
        }

        public string PropertyTitle
        {
            get
            {
                if (ActiveLayout == null) return Str_Property;

                // Only Models.Node items count. Other selected objects are skipped, and the first
                // node found supplies the label.
                var selecteds =
                    ActiveLayout.View.DocumentPresenter.Selection.Where(o_ => o_ is Models.Node).Cast<Models.Node>();
                var selected = selecteds.FirstOrDefault();
                if (selected == null) return Str_Property;
                // For a node labelled P1 this gives the Str_Property text followed by "(P1)".
                return string.Format("{0}({1})", Str_Property, selected.Label);
            }
        }

        public string Information
        {
            get
            {
                if (ActiveLayout == null) return null;
                // Picks the first selected P_Node that carries DvmData. If none qualifies, null is
                // passed to GetInfoString.
                var selected =
                    ActiveLayout.View.DocumentPresenter.Selection.Where(o_ => o_ is Models.P_Node && (o_ as Models.P_Node).DvmData != null).Cast<Models.P_Node>().FirstOrDefault();

                return GetInfoString(selected);
            }
        }

        public Core.Views.View DiagramView
        {
            get { return ActiveLayout?.View; }
        }

        public List<SystemCheckResult> SystemCheckResults
        {
            get
            {
                // Returns the layout's own list, so it reflects the latest system check without
                // being copied.
                if (ActiveLayout == null) return null;
                return ActiveLayout.SystemCheckResults;
            }
        }

        private XCommand m_undoCmd;
        public XCommand UndoCmd
        {
            get
            {
                if (m_undoCmd == null)
                {
                    m_undoCmd = new XCommand()
                    {
                        CanExecuteFunc = () =>
                           {
                               // Disabled when no document exists. OnDocumentChanged re-raises
                               // CanExecute after each edit so the button follows the undo stack.
                               if (PipingDocument != null) return PipingDocument.CanUndo;
                               return false;
                           },
                        ExecuteFunc = (prm) =>
                            {
                                if (PipingDocument != null) PipingDocument.Undo();
                            }
                    };
                }
                return m_undoCmd;
            }
        }

        private XCommand m_redoCmd;
        public XCommand RedoCmd
        {
            get
            {
                if (m_redoCmd == null)
                {
                    m_redoCmd = new XCommand()
                    {
                        CanExecuteFunc = () =>
                        {
                            if (PipingDocument != null) return PipingDocument.CanRedo;
                            return false;
                        },
                        ExecuteFunc = (prm) =>
                        {
                            if (PipingDocument != null) PipingDocument.Redo();
                        }
                    };
                }
                return m_redoCmd;
            }
        }

        private XCommand m_autoCmd;
        public XCommand AutoCmd
        {
            get
            {
                if (m_autoCmd == null)
                {
                    m_autoCmd = new XCommand()
                    {
                        CanExecuteFunc = () =>
                        {
                            // Auto and Manual share this test: switching is offered only when the
                            // layout allows both modes.
                            return ActiveLayout != null && ActiveLayout.CanAuto && ActiveLayout.CanManual;
                        },
                        ExecuteFunc = (prm) =>
                        {
                            // The mode is set before Reset so the reset runs in the new mode.
                            // IsAuto and IsManual are raised afterwards so toggle bindings re-read
                            // the layout's mode.
                            ActiveLayout.DrawingMode = PipeLayout.DrawingModes.Auto;
                            ActiveLayout.Reset();

                            InvokePropertyChanged(KEY_IS_AUTO);
                            InvokePropertyChanged(KEY_IS_MANUAL);
                        }
                    };
                }
                return m_autoCmd;
            }
        }

        private XCommand m_manualCmd;
        public XCommand ManualCmd
        {
            get
            {
                if (m_manualCmd == null)
                {
                    m_manualCmd = new XCommand()
                    {
                        CanExecuteFunc = () =>
                            {
                                return ActiveLayout != null && ActiveLayout.CanAuto && ActiveLayout.CanManual;
                            },
                        ExecuteFunc = (prm) =>
                            {
                                // Mirrors AutoCmd with the opposite mode: set the mode, reset,
                                // then notify both mode flags.
                                ActiveLayout.DrawingMode = PipeLayout.DrawingModes.Manual;
                                ActiveLayout.Reset();

                                InvokePropertyChanged(KEY_IS_AUTO);
                                InvokePropertyChanged(KEY_IS_MANUAL);
                            }
                    };
                }
                return m_manualCmd;
            }
        }

        public bool IsAuto
        {
            get
            {
                return ActiveLayout != null && ActiveLayout.DrawingMode == PipeLayout.DrawingModes.Auto;
            }
            set
            {
            }
        }

        public bool IsManual
        {
            get
            {
                return ActiveLayout != null && ActiveLayout.DrawingMode == PipeLayout.DrawingModes.Manual;
            }
            set
            {
            }
        }

        private XCommand m_systemCheckCmd;
        public XCommand SystemCheckCmd
        {
            get
            {
                if (m_systemCheckCmd == null)
                {
                    m_systemCheckCmd = new XCommand()
                    {
                        CanExecuteFunc = () =>
                        {
                            // System check is not offered for chiller layouts.
                            if (ActiveLayout == null || ActiveLayout is ChillerPipeLayout) return false;
                            return true;
                        },
                        ExecuteFunc = (prm) =>
                        {
                            if (ActiveLayout == null) return;

                            // 실내기가 연결 안되면 연결 먼저 하도록 체크
                            bool isUnConnected = ActiveLayout.InDoors
                                .Where(o_ => ActiveLayout.IsInDoorUsed(o_) == false)
                                .FirstOrDefault() != null;

                            if (isUnConnected)
                            {
                                string s1 = StringService.TR("unconnected indoor message");
                                // Adds a line break after every period in the translated text. For
                                // example, "A. B." becomes "A.", a break, " B.", and a trailing
                                // break.
                                s1 = s1.Replace(".", ".\r\n");
                                MessageBox.Show(s1);
                                return;
                            }

                            // The results arrive later through the service's AfterSystemChecked
                            // event, which raises the SystemCheckResults notification.
                            ActiveLayout.SystemCheck();
                        }
                    };
                }
                return m_systemCheckCmd;
            }
        }

        private XCommand m_dwgCmd;
        public XCommand DwgCmd
        {
            get
            {
                if (m_dwgCmd == null)
                {
                    m_dwgCmd = new XCommand()
                    {
                        CanExecuteFunc = () =>
                        {
                            if (ActiveLayout == null) { return false; }
                            return true;
                        },
                        ExecuteFunc = (prm) =>
                        {
                            // Export runs only when the DVM service has an export callback set;
                            // otherwise executing the command does nothing.
                            if (DVMService.Instance.ExportToDwgCallBack != null)
                            {
                                DwgExport de = new DwgExport();
                                de.WriteDWG(ActiveLayout);
                            }

                        }
                    };
                }
                return m_dwgCmd;
            }
        }

        private XCommand m_zoomInCmd;
        /// <summary>
        /// 줌 인.
        /// </summary>
        public XCommand ZoomInCmd
        {
            get
            {
                if (m_zoomInCmd == null)
                {
                    m_zoomInCmd = new XCommand()
                    {
                        CanExecuteFunc = () =>
                        {
                            return true;
                        },
                        ExecuteFunc = (prm) =>
                        {
                            if (ActiveLayout == null) return;
                            // The zoom step is a quarter of the viewport height. For a height of
                            // 800 the step is 200, and zooming in passes -200 to View.Zoom.
                            var CdHeight = ActiveLayout.View.Viewport.Height / 4d;
                            ActiveLayout.View.Zoom(-CdHeight);
                        }
                    };
                }
                return m_zoomInCmd;
            }
        }

        private XCommand m_zoomOutCmd;
        /// <summary>
        /// 줌 아웃.
        /// </summary>
        public XCommand ZoomOutCmd
        {
            get
            {
                if (m_zoomOutCmd == null)
                {
                    m_zoomOutCmd = new XCommand()
                    {
                        CanExecuteFunc = () =>
                        {
                            return true;
                        },
                        ExecuteFunc = (prm) =>
                        {
                            if (ActiveLayout == null) return;
                            // Uses the same quarter-height step as ZoomInCmd, but with a positive
                            // sign. A height of 800 passes +200.
                            var CdHeight = ActiveLayout.View.Viewport.Height / 4d;
                            ActiveLayout.View.Zoom(CdHeight);
                        }
                    };
                }
                return m_zoomOutCmd;
            }
        }

        private XCommand m_zoomFitCmd;
        /// <summary>
        /// 줌 핏.
        /// </summary>
        public XCommand ZoomFitCmd
        {
            get
            {
                if (m_zoomFitCmd == null)
                {
                    m_zoomFitCmd = new XCommand()
                    {
                        ExecuteFunc = (prm) =>
                        {
                            if (ActiveLayout == null) return;
                            ActiveLayout.View.ZoomFit();
                        }
                    };
                }
                return m_zoomFitCmd;
            }
        }

        private XCommand m_printCmd;
        public XCommand PrintCmd
        {
            get
            {
                if (m_printCmd == null)
                {
                    m_printCmd = new XCommand()
                    {
                        CanExecuteFunc = () =>
                        {
                            // Save and print both need a layout with a view, because SaveImage and
                            // PrintImage dereference ActiveLayout.View directly.
                            return ActiveLayout != null && ActiveLayout.View != null;
                        },
                        ExecuteFunc = (prm) =>
                        {
                            PrintImage();
                        }
                    };
                }
                return m_printCmd;
            }
        }

        private XCommand m_saveImageCmd;
        public XCommand SaveImageCmd
        {
            get
            {
                if (m_saveImageCmd == null)
                {
                    m_saveImageCmd = new XCommand()
                    {
                        CanExecuteFunc = () =>
                        {
                            return ActiveLayout != null && ActiveLayout.View != null;
                        },
                        ExecuteFunc = (prm) =>
                        {
                            SaveImage();
                        }
                    };
                }
                return m_saveImageCmd;
            }
        }

        private void SaveImage()
        {
            // This is the WPF dialog, whose ShowDialog returns a nullable bool. Only true, meaning
            // the user confirmed, writes the file; false or null does nothing.
            var dialog = new Microsoft.Win32.SaveFileDialog();
            dialog.Filter = DVMService.ImageFileFilter;
            var result = dialog.ShowDialog();
            if (result == true)
            {
                ActiveLayout.View.SaveImageAs(dialog.FileName);
            }
        }

        private void PrintImage()
        {
            // Has no null check of its own and relies on PrintCmd's CanExecuteFunc.
            ActiveLayout.View.PrintWorkarea();
        }

        private XCommand m_resetCmd;
        /// <summary>
        /// 배관 초기화.
        /// </summary>
        public XCommand ResetCmd
        {
            get
            {
                if (m_resetCmd == null)
                {
                    m_resetCmd = new XCommand()
                    {
                        CanExecuteFunc = () =>
                        {
                            return PipingService.Instance.ActiveLayout != null;
                        },
                        ExecuteFunc = (prm) =>
                        {
                            // The layout is reset only after the user confirms with OK; Cancel or
                            // closing the box changes nothing.
                            var result = MessageBox.Show(StringService.TR("Are you sure to reset?"), StringService.TR("Reset"), MessageBoxButtons.OKCancel);
                            if (result == DialogResult.OK) PipingService.Instance.ActiveLayout.Reset();
                        }
                    };
                }
                return m_resetCmd;
            }
        }

        private XCommand m_capacityCmd;
        public XCommand CapacityCmd
        {
            get
            {
                if (m_capacityCmd == null)
                {
                    m_capacityCmd = new XCommand()
                    {
                        CanExecuteFunc = () =>
                        {
                            // Capacity revision is offered only for non-chiller layouts whose
                            // system check has passed. IsSystemChecked must be exactly true; null
                            // counts as not checked.
                            if (ActiveLayout == null || ActiveLayout is ChillerPipeLayout) return false;
                            else return ActiveLayout.IsSystemChecked == true;
                        },
                        ExecuteFunc = (prm) =>
                        {
                            double maxPipeLen = 0;
                            double heightHead = 0;
                            try
                            {
                                // Reads the rlen attribute of the report's maxPipeLen element. If
                                // reading or parsing fails, the exception is logged and the value
                                // stays 0.
                                maxPipeLen = double.Parse(ActiveLayout.Report.FindElement("maxPipeLen").Attribute("rlen").Value);
                            }
                            catch (Exception ex)
                            {
                                DVMService.Instance.WriteException(ex);
                            }

                            try
                            {
                                // Same pattern for heightHead: a failure is logged and leaves 0.
                                heightHead = double.Parse(ActiveLayout.Report.FindElement("heightHead").Attribute("rlen").Value);
                            }
                            catch (Exception ex)
                            {
                                DVMService.Instance.WriteException(ex);
                            }

                            // Runs even when a parse failed, so a missing report value is passed
                            // as 0. For example, a missing maxPipeLen with a heightHead of 12
                            // passes 0 and 12. The view is then refreshed to show the revised
                            // capacity.
                            DvmLayoutCaller.ReviceCapacity(ActiveLayout.OutDoor.ID, maxPipeLen, heightHead);
                            ActiveLayout.UpdateView();
                        }
                    };
                }
                return m_capacityCmd;
            }
        }

        protected override void OnAfterSetConnections()
        {
            // Refreshes the selection-driven properties and the document-driven commands once
            // connections are set. The null argument is harmless because OnDocumentChanged ignores
            // its parameter.
            OnSelectinChanged();
            OnDocumentChanged(null);
        }

        private void OnOutDoorListChanged()
        {
            // Only LayoutList depends on the outdoor list here, so it is the only property raised.
            InvokePropertyChanged(KEY_LAYOUT_LIST);
        }

        private void OnActiveLayoutChanged(PipeLayout arg1, PipeLayout arg2)
        {
            // Bindings are refreshed first; the refresh reads ActiveLayout from the service and
            // does not depend on the hooks below.
            InvokePropertyChangedAfterLayoutChanged();
            if (arg1 != null)
            {
                // Unhooking the old layout stops its selection, edit and reset events from
                // refreshing this panel after it is no longer active.
                arg1.HookSelection(OnSelectinChanged, false);
                arg1.DocumentChanged -= OnDocumentChanged;
                arg1.AfterReset -= OnAfterReset;
            }
            if (arg2 != null)
            {
                // The new layout's edits, selection changes and resets now drive refreshes.
                arg2.DocumentChanged += new Action<LayoutBase>(OnDocumentChanged);
                arg2.HookSelection(OnSelectinChanged, true);
                arg2.AfterReset += new Action<PipeLayout>(OnAfterReset);
            }
        }

        private void InvokePropertyChangedAfterLayoutChanged()
        {
            InvokePropertyChanged(KEY_PIPING_DOCUMENT);
            InvokePropertyChanged(KEY_IN_DOOR_LIST);
            InvokePropertyChanged(KEY_DIAGRAM_VIEW);
            InvokePropertyChanged(KEY_MATERIAL_LIST);
            InvokePropertyChanged(KEY_IS_AUTO);
            InvokePropertyChanged(KEY_IS_MANUAL);
            InvokePropertyChanged("ActiveLayout");
            InvokePropertyChanged(KEY_SYSTEM_CHECK_RESULTS);

            // Every command's CanExecute is re-raised because every command's availability depends
            // on which layout is active.
            SaveImageCmd.InvokeCanExecuteChanged();
            DwgCmd.InvokeCanExecuteChanged();
            PrintCmd.InvokeCanExecuteChanged();
            AutoCmd.InvokeCanExecuteChanged();
            ManualCmd.InvokeCanExecuteChanged();
            ResetCmd.InvokeCanExecuteChanged();
            UndoCmd.InvokeCanExecuteChanged();
            RedoCmd.InvokeCanExecuteChanged();
            SystemCheckCmd.InvokeCanExecuteChanged();
            CapacityCmd.InvokeCanExecuteChanged();
            DwgCmd.InvokeCanExecuteChanged();

            InvokePropertyChanged("PropertyTitle");
            // Finishes with the selection and document refreshes, so Properties, Information and
            // the undo state match the new layout.
            OnSelectinChanged();
            OnDocumentChanged(ActiveLayout);
        }

        private void OnAfterReset(PipeLayout obj)
        {
            // A reset can change the drawing mode, materials and selection, so it gets the same
            // full refresh as a layout switch.
            InvokePropertyChangedAfterLayoutChanged();
        }

        private void OnSelectinChanged()
        {
            // Properties, Information and PropertyTitle are all derived from the current
            // selection.
            InvokePropertyChanged(KEY_PROPERTIES);
            InvokePropertyChanged(KEY_INFORMATION);
            InvokePropertyChanged("PropertyTitle");
        }

        private void OnDocumentChanged(Layouts.LayoutBase obj)
        {
            // Edits change the undo and redo stacks and can invalidate a system check, so these
            // commands are re-evaluated. The layout argument is not used.
            UndoCmd.InvokeCanExecuteChanged();
            RedoCmd.InvokeCanExecuteChanged();

            SystemCheckCmd.InvokeCanExecuteChanged();
            CapacityCmd.InvokeCanExecuteChanged();
            DwgCmd.InvokeCanExecuteChanged();

            InvokePropertyChanged("PropertyTitle");
        }

        private void StringService_LanguageChanged()
        {
            // These properties hold translated text or items whose display text may be translated,
            // so they are re-read after the language changes.
            InvokePropertyChanged("PropertyTitle");
            InvokePropertyChanged(KEY_PROPERTIES);
            InvokePropertyChanged(KEY_SYSTEM_CHECK_RESULTS);
            InvokePropertyChanged(KEY_IN_DOOR_LIST);
            InvokePropertyChanged(KEY_MATERIAL_LIST);
        }

    }
}
