/*
 * Connects a bound view to the active wiring layout that WiringService holds. It offers undo and
 * redo, DWG export, printing, image saving and zoom commands, a property list for the selected
 * diagram elements, and settings for the outdoor-to-indoor power connection and the line display.
 * Most state lives in WiringService, and this class reads and writes it through pass-through
 * properties and raises change notifications. When the active layout changes,
 * OnActiveOutDoorChanged moves the selection and document-change subscriptions from the old layout
 * to the new one. Later edits then refresh command availability, the property list, the title and
 * the information text. Commands and the column-count and leakage-breaker properties are built on
 * first read and reused after that.
 */
using Core.Commons;
using Core.Documents;
using Elravex.DVM.CAD;
using Elravex.DVM.Layouts;
using Elravex.DVM.Models;
using Elravex.DVM.Models.Wiring;
using Elravex.DVM.Services;
using Elravex.DVM.Views;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elravex.DVM.ViewModels
{
    /// <summary>
    /// 配线系统图绘制区视图模型
    /// </summary>
    public class WiringDiagramPanelVM : ViewModelBase
    {
        #region 
        /// <summary>
        /// 工作区文档模型
        /// </summary>
        public const string KEY_WIRING_DOCUMENT = "WiringDocument";

        /// <summary>
        /// 系统图列表
        /// </summary>
        public const string KEY_LAYOUT_LIST = "LayoutList";

        /// <summary>
        /// 当前系统图
        /// </summary>
        public const string KEY_ACTIVE_LAYOUT = "ActiveLayout";

        /// <summary>
        /// 绘图视图
        /// </summary>
        public const string KEY_DIAGRAM_VIEW = "DiagramView";

        /// <summary>
        /// 属性
        /// </summary>
        public const string KEY_PROPERTIES = "Properties";

        /// <summary>
        /// 信息
        /// </summary>
        public const string KEY_INFORMATION = "Information";

        /// <summary>
        /// 自动连接
        /// </summary>
        public const string KEY_IS_AUTO = "IsAuto";

        /// <summary>
        /// 手动连接
        /// </summary>
        public const string KEY_IS_MANUAL = "IsManual";

        /// <summary>
        /// 自动命令
        /// </summary>
        public const string KEY_AUTO_CMD = "AutoCmd";

        /// <summary>
        /// 手动命令
        /// </summary>
        public const string KEY_MANUAL_CMD = "ManualCmd";

        /// <summary>
        /// Built on first read of UndoCmd; its CanExecute follows the active document's CanUndo and
        /// is re-queried from OnDocumentChanged.
        /// </summary>
        private Core.Commons.XCommand m_undoCmd;

        /// <summary>
        /// Built on first read of RedoCmd; its CanExecute follows the active document's CanRedo and
        /// is re-queried from OnDocumentChanged.
        /// </summary>
        private Core.Commons.XCommand m_redoCmd;

        /// <summary>
        /// Built on first read of DwgCmd; its availability depends only on ActiveLayout and is
        /// re-queried when the active layout changes.
        /// </summary>
        private Core.Commons.XCommand m_dwgCmd;

        /// <summary>
        /// Built on first read of PrintCmd; its availability is re-queried in
        /// OnActiveOutDoorChanged.
        /// </summary>
        private Core.Commons.XCommand m_printCmd;

        /// <summary>
        /// Zoom commands share one step size: a quarter of the current viewport height.
        /// </summary>
        private Core.Commons.XCommand m_zoomInCmd;

        private Core.Commons.XCommand m_zoomOutCmd;

        private Core.Commons.XCommand m_zoomFitCmd;

        /// <summary>
        /// Built on first read of SaveImageCmd; it is enabled only when both the active layout and
        /// its view exist.
        /// </summary>
        private Core.Commons.XCommand m_saveImageCmd;


        #region 纵向列数属性

        /// <summary>
        /// Cached result of Properties for the last selection. It is rebuilt only when the
        /// selection changes, and its disposable items are disposed first.
        /// </summary>
        private List<object> m_properties;

        /// <summary>
        /// Created by ColumnCountProperty on first read; InvokeXPropertyChanged notifies it only
        /// after it exists.
        /// </summary>
        private XIntProperty m_colCountProperty;

        #endregion

        #region 出门漏保及进门漏保属性 =========================================================

        /// <summary>
        /// Created on first read of OutdoorLeakageBreakerProp; it reads from and writes to
        /// ActiveLayout.OutLeakageBreaker.
        /// </summary>
        private XStringProperty m_outLeakageBreakerProp;

        /// <summary>
        /// Created on first read of IndoorLeakageBreakerProp; its IsReadOnly flag follows
        /// WiringService.Instance.InOutPowerConnect.
        /// </summary>
        private XStringProperty m_inLeakageBreakerProp;

        #endregion 漏保及进门漏保属性 ==========================================================

        #endregion

        /// <summary>
        /// 撤消操作命令
        /// </summary>
        public XCommand UndoCmd
        {
            get
            {
                // The command is created once and the same instance is returned on every later
                // read, so bindings keep a stable reference.
                if (m_undoCmd == null)
                {
                    m_undoCmd = new XCommand()
                    {
                        CanExecuteFunc = () =>
                        {
                            // With no active layout there is no document, so undo stays disabled.
                            return WiringDocument != null ? WiringDocument.CanUndo : false;
                        },
                        ExecuteFunc = (prm) =>
                        {
                            // The null check covers a call that comes in after the active layout
                            // was cleared but before CanExecute was re-queried.
                            if (WiringDocument != null) WiringDocument.Undo();
                        }
                    };
                }
                return m_undoCmd;
            }
        }

        /// <summary>
        /// 重做操作命令
        /// </summary>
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
                            // Redo is enabled only while the active layout's document reports
                            // CanRedo.
                            return WiringDocument != null ? WiringDocument.CanRedo : false;
                        },
                        ExecuteFunc = (prm) =>
                        {
                            if (WiringDocument != null) WiringDocument.Redo();
                        }
                    };
                }
                return m_redoCmd;
            }
        }

        /// <summary>
        /// 导出DWG CAD命令
        /// </summary>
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
                            // Export needs a layout to write; DVMService's callback is checked
                            // only when the command runs.
                            if (ActiveLayout == null)
                                return false;
                            return true;
                        },
                        ExecuteFunc = (prm) =>
                        {
                            // If no DWG export callback is registered, the command does nothing
                            // even though CanExecute returned true.
                            if (DVMService.Instance.ExportToDwgCallBack != null)
                            {
                                DwgExport de = new DwgExport();
                                // The whole active layout is passed to the exporter in one call.
                                de.WriteDWG(ActiveLayout);
                            }
                        }
                    };
                }
                return m_dwgCmd;
            }
        }

        /// <summary>
        /// 放大一级命令
        /// </summary>
        public XCommand ZoomInCmd
        {
            get
            {
                if (m_zoomInCmd == null)
                {
                    m_zoomInCmd = new XCommand();
                    m_zoomInCmd.CanExecuteFunc = () =>
                    {
                        return true;
                    };
                    m_zoomInCmd.ExecuteFunc = (prm) =>
                    {
                        if (ActiveLayout == null) return;
                        // The step is a quarter of the viewport height; for a viewport 800 units
                        // high, zoom in passes -200 and zoom out passes 200.
                        double zoom = ActiveLayout.View.Viewport.Height / 4;
                        // CanExecute always returns true, so a missing layout is skipped above.
                        ActiveLayout.View.Zoom( -zoom);
                    };
                }
                return m_zoomInCmd;
            }
        }

        /// <summary>
        /// 缩小一级命令
        /// </summary>
        public XCommand ZoomOutCmd
        {
            get
            {
                if (m_zoomOutCmd == null)
                {
                    m_zoomOutCmd = new XCommand();
                    m_zoomOutCmd.CanExecuteFunc = () =>
                    {
                        return true;
                    };
                    m_zoomOutCmd.ExecuteFunc = (prm) =>
                    {
                        if (ActiveLayout == null) return;
                        // Same quarter-height step as ZoomInCmd, with the opposite sign: a
                        // 600-unit viewport gives a step of 150.
                        double zoom = ActiveLayout.View.Viewport.Height / 4;
                        ActiveLayout.View.Zoom(zoom);
                    };
                }
                return m_zoomOutCmd;
            }
        }

        /// <summary>
        /// 缩放适应页面命令
        /// </summary>
        public XCommand ZoomFitCmd
        {
            get
            {
                if (m_zoomFitCmd == null)
                {
                    m_zoomFitCmd = new XCommand();
                    m_zoomFitCmd.ExecuteFunc = (prm) =>
                    {
                        // Fits the diagram to the view only when a layout is active; otherwise the
                        // command is a no-op.
                        if (ActiveLayout != null) ActiveLayout.View.ZoomFit();
                    };
                }
                return m_zoomFitCmd;
            }
        }

        /// <summary>
        /// 打印图纸命令
        /// </summary>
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
                            // Printing needs both a layout and its view, because PrintImage calls
                            // straight into ActiveLayout.View.
                            return (ActiveLayout != null && ActiveLayout.View != null);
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

        /// <summary>
        /// 保存图纸命令
        /// </summary>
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
                            // Same guard as PrintCmd, because SaveImage uses ActiveLayout.View
                            // without its own null check.
                            return (ActiveLayout != null && ActiveLayout.View != null);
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

        /// <summary>
        /// 保存原理图对应的图片文件
        /// </summary>
        private void SaveImage()
        {
            // The file-type filter comes from DVMService, so the dialog offers only the image
            // formats listed there.
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = DVMService.ImageFileFilter;
            // ShowDialog returns a nullable bool; a cancelled or closed dialog gives false or
            // null, and nothing is saved.
            if (dlg.ShowDialog() == true)
            {
                // 按此路径保存图片
                ActiveLayout.View.SaveImageAs(dlg.FileName);
            }
        }

        /// <summary>
        /// 打印图纸
        /// </summary>
        private void PrintImage()
        {
            // Relies on PrintCmd's CanExecute having checked that ActiveLayout and its View are
            // not null.
            ActiveLayout.View.PrintWorkarea();
        }

        public WiringDiagramPanelVM()
        {
            // Subscribes to the shared WiringService so that changes to the layout list and to the
            // active layout reach this view model.
            WiringService.Instance.OutDoorListChanged += OnOutDoorListChanged;
            WiringService.Instance.ActiveOutDoorChanged += OnActiveOutDoorChanged;
            // Passing null as the old layout makes the handler attach to the current layout's
            // events without detaching anything, and sends the first round of notifications.
            OnActiveOutDoorChanged(null, ActiveLayout);
            StringService.LanguageChanged += StringService_LanguageChanged;
        }

        private void Instance_InOutPowerConnectChanged()
        {
            // While the outdoor and indoor power lines are connected, the indoor leakage-breaker
            // value cannot be edited.
            IndoorLeakageBreakerProp.IsReadOnly = WiringService.Instance.InOutPowerConnect;
        }

        private static WiringDiagramPanelVM m_current;
        /// <summary>
        /// Created on first access and shared after that; the constructor subscribes to
        /// WiringService, so each further instance would add its own handlers.
        /// </summary>
        public static WiringDiagramPanelVM Current
        {
            get
            {
                if (m_current == null)
                    m_current = new WiringDiagramPanelVM();
                return m_current;
            }
        }

        /// <summary>
        /// 显示接地线文字
        /// </summary>
        public string Str_ShowGNDLine
        {
            get
            {
                // Translated on every read, so the text follows the current language of
                // StringService.
                return  Services.StringService.TR("show gnd line");
            }
        }

        /// <summary>
        /// 电源连线提示文字
        /// </summary>
        public string Str_PowerLineToolTip
        {
            get
            {
                return Services.StringService.TR("connect power line tooltip");
            }
        }


        /// <summary>
        /// 工作区文档模型
        /// </summary>
        public Core.Documents.Document WiringDocument
        {
            get
            {
                // The document belongs to the active layout; it is null whenever no layout is
                // active, and the undo/redo commands check for that.
                if (WiringService.Instance.ActiveLayout != null)
                    return WiringService.Instance.ActiveLayout.Document;
                else
                    return null;
            }
        }

        /// <summary>
        /// 系统图列表
        /// </summary>
        public List<WireLayout> LayoutList
        {
            get
            {
                // Returns a new list copy on each read, so changing the returned list does not
                // change WiringService's collection.
                return WiringService.Instance.LayoutList.ToList();
            }
        }

        /// <summary>
        /// 当前系统图
        /// </summary>
        public WireLayout ActiveLayout
        {
            get
            {
                return WiringService.Instance.ActiveLayout;
            }
            set
            {
                // Stores the layout in WiringService and then notifies the three power-connection
                // properties. The KEY_ACTIVE_LAYOUT notification is raised in
                // OnActiveOutDoorChanged.
                WiringService.Instance.ActiveLayout = value;
                InvokePropertyChanged("InOutPowerConnectType");
                InvokePropertyChanged("InOutPowerConnect");
                InvokePropertyChanged("InOutPowerConnectEnable");
            }
        }


        #region 纵向列数属性

        /// <summary>
        /// 柜内纵向列数属性
        /// </summary>
        public XIntProperty ColumnCountProperty
        {
            get
            {
                if (m_colCountProperty == null)
                {
                    m_colCountProperty = new XIntProperty()
                    {
                        Label = Str_ColumnCount,
                        GetValue = (src_) =>
                        {
                            // With no layout the default column count WiringService.COLUMN_COUNT
                            // is shown; writes are dropped until a layout is active.
                            if (ActiveLayout == null)
                                return WiringService.COLUMN_COUNT;
                            else
                                return ActiveLayout.ColumnCount;
                        },
                        SetValue = (src_, val_) =>
                        {
                            if (ActiveLayout != null)
                                ActiveLayout.ColumnCount = val_;
                        }
                    };
                }
                return m_colCountProperty;
            }
        }

        #endregion ============================================================================
        #region 出门漏保及进门漏保属性 =========================================================

        /// <summary>
        /// 出门漏保属性
        /// </summary>
        public XStringProperty OutdoorLeakageBreakerProp
        {
            get
            {
                if (m_outLeakageBreakerProp == null)
                {
                    m_outLeakageBreakerProp = new XStringProperty()
                    {
                        Label = Str_OutDoorLeakageBreaker,
                        GetValue = (src_) =>
                        {
                            // An empty string stands for "no layout"; a value set while no layout
                            // is active is dropped.
                            if (ActiveLayout == null)
                                return "";
                            else
                                return ActiveLayout.OutLeakageBreaker;
                        },
                        SetValue = (src_, val_) =>
                        {
                            if (ActiveLayout != null)
                                ActiveLayout.OutLeakageBreaker = val_;
                        }
                    };
                }
                return m_outLeakageBreakerProp;
            }
        }

        /// <summary>
        /// 进门口漏保电器属性
        /// </summary>
        public XStringProperty IndoorLeakageBreakerProp
        {
            get
            {
                if (m_inLeakageBreakerProp == null)
                {
                    m_inLeakageBreakerProp = new XStringProperty()
                    {
                        Label = Str_InDoorLeakageBreaker,
                        GetValue = (src_) =>
                        {
                            // Reads the indoor value from the active layout, or an empty string
                            // with no layout; the setter writes back only when a layout exists.
                            if (ActiveLayout == null)
                                return "";
                            else
                                return ActiveLayout.InLeakageBreaker;
                        },
                        SetValue = (src_, val_) =>
                        {
                            if (ActiveLayout != null)
                                ActiveLayout.InLeakageBreaker = val_;
                        }
                    };
                }
                return m_inLeakageBreakerProp;
            }
        }

        #endregion

        #region Properties -------------------------------------------------------------------

        /// <summary>
        /// The selection seen on the previous read of Properties, used to decide whether the cached
        /// list can be reused.
        /// </summary>
        private List<Element> old_selection;

        /// <summary>
        /// 选定元素的属性
        /// </summary>
        public List<object> Properties
        {
            get
            {
                // Returns null with no active layout and leaves the cache and old_selection as
                // they are.
                if (ActiveLayout == null) return null;
                List<Element> elements = ActiveLayout.View.DocumentPresenter.Selection.ToList();
                bool refresh = true;
                // The cache is reused only when the count matches and every element at the same
                // index compares equal with !=. Old [A,B] with new [A,B] reuses it, while new
                // [B,A] or [A] rebuilds. On the first read old_selection is null, so the list is
                // built.
                if (old_selection != null && old_selection.Count == elements.Count)
                {
                    refresh = false;
                    for (int i = 0; i < elements.Count; i++)
                    {
                        if (old_selection[i] != elements[i])
                        {
                            refresh = true;
                            break;
                        }
                    }
                }
                // Recorded before the decision below, so the next read compares against this
                // selection whichever branch runs.
                old_selection = elements;
                if (!refresh && m_properties != null)
                {
                    return m_properties;
                }
                else
                {
                    //刷新重建属性列表
                    if (m_properties != null)
                    {
                        // Property objects that implement IDisposable are disposed before the list
                        // is dropped, so the old objects are released before new ones replace
                        // them.
                        foreach (var p in m_properties)
                        {
                            if (p is IDisposable)
                                (p as IDisposable).Dispose();
                        }
                        m_properties = null;
                    }
                    //元素列表（开关元件/物理连线...）转成属性对象列表
                    m_properties = XPropertyCategoryGroup.Categorize(elements.Cast<object>().ToList()).Cast<object>().ToList();
                    return m_properties;
                }
            }
        }

        /// <summary>
        /// 属性窗口标题栏文字
        /// </summary>
        public string PropertyTitle
        {
            get
            {
                if (ActiveLayout == null)
                    return Str_Property;
                // Only Node items in the selection count, and the first one supplies the label. If
                // Str_Property were "Properties" and the node label "Q1", the title would be
                // "Properties(Q1)".
                var nodes = ActiveLayout.View.DocumentPresenter.Selection.Where(o_ => o_ is Node).Cast<Node>();
                Node node = nodes.FirstOrDefault();
                if (node == null) 
                    return Str_Property;
                else
                    return string.Format("{0}({1})", Str_Property, node.Label);
            }
        }

        /// <summary>
        /// 选定节点的信息文字
        /// </summary>
        public string Information
        {
            get
            {
                // With no active layout there is no selected node.
                if (ActiveLayout == null) return GetInfoString(null);
                // Only W_Node items that carry DvmData count; the first such node, or null, goes
                // to GetInfoString.
                W_Node node = ActiveLayout.View.DocumentPresenter.Selection.Where(
                    o_ => (o_ is W_Node) && (o_ as W_Node).DvmData != null).Cast<W_Node>().FirstOrDefault();
                return GetInfoString(node);
            }
        }
        #endregion

        /// <summary>
        /// 绘图视图
        /// </summary>
        public Core.Views.View DiagramView
        {
            get
            {
                // With no active layout there is no view.
                return ActiveLayout?.View;
            }
        }
        
        /// <summary>
        /// 是否允许连接出门口与进门口
        /// </summary>
        public bool InOutPowerConnectEnable
        {
            get
            {
                return WiringService.Instance.InOutPowerConnectEnable;
            }
            set
            {
                WiringService.Instance.InOutPowerConnectEnable = value;
            }
        }

        /// <summary>
        /// 是否连接出门口与进门口
        /// </summary>
        public bool InOutPowerConnect
        {
            get
            {
                return WiringService.Instance.InOutPowerConnect;
            }
            set
            {
                // The read-only state of the indoor leakage-breaker property is updated right
                // after the service value changes, so the property pane matches the new connection
                // state.
                WiringService.Instance.InOutPowerConnect = value;
                Instance_InOutPowerConnectChanged();
                InvokePropertyChanged("InOutPowerConnect");
            }
        }

        /// <summary>
        /// 出门口与进门口的连接类型
        /// </summary>
        public int InOutPowerConnectType
        {
            get
            {
                return WiringService.Instance.InOutPowerConnectType;
            }
            set
            {
                // Writes through to WiringService and then notifies the binding.
                WiringService.Instance.InOutPowerConnectType = value;
                InvokePropertyChanged("InOutPowerConnectType");
            }
        }

        /// <summary>
        /// 当前连接类型名称
        /// </summary>
        public string[] InOutPowerConnectTypeNames
        {
            get
            {
                // A new array of three translated names is built on each read, in this fixed
                // order; the empty setter discards anything bound back to it.
                return new string[] 
                {
                    Services.StringService.TR("connect power line default"),
                    Services.StringService.TR("connect power line option1"),
                    Services.StringService.TR("connect power line option2")
                };
                

            }
            set
            {
            }

        }

        /// <summary>
        /// 是否显示电源输出线是否显示符号
        /// </summary>
        public bool ShowPowerCaps
        {
            get
            {
                return WiringService.Instance.ShowPowerCaps;
            }
            set
            {
                // Writes through to WiringService and then notifies the binding so the view
                // refreshes.
                WiringService.Instance.ShowPowerCaps = value;
                InvokePropertyChanged("ShowPowerCaps");
            }
        }

        /// <summary>
        /// 是否显示接地电路
        /// </summary>
        public bool ShowGNDLine
        {
            get
            {
                return WiringService.Instance.ShowGNDLine;
            }
            set
            {
                // Writes through to WiringService and then notifies the binding so the view
                // refreshes.
                WiringService.Instance.ShowGNDLine = value;
                InvokePropertyChanged("ShowGNDLine");
            }
        }

        #region ViewModel绑定处理

        /// <summary>
        /// 全部绑定后的触发事件处理
        /// </summary>
        protected override void OnAfterSetConnections()
        {
            // Once the bindings are in place, the selection-dependent values, undo/redo
            // availability, the property values and the power-connection flags are all refreshed.
            // The argument to OnDocumentChanged is not used.
            OnSelectinChanged();
            OnDocumentChanged(null);
            InvokePropertyChanged("InOutPowerConnect");
            InvokePropertyChanged("InOutPowerConnectEnable");
        }
        private void OnOutDoorListChanged()
        {
            // Only the notification is raised; bindings then read LayoutList again and get a fresh
            // copy.
            InvokePropertyChanged(KEY_LAYOUT_LIST);
        }

        /// <summary>
        /// arg1 is the layout being left and arg2 the new active layout; either may be null.
        /// </summary>
        private void OnActiveOutDoorChanged(WireLayout arg1, WireLayout arg2)
        {
            InvokePropertyChanged(KEY_WIRING_DOCUMENT);
            InvokePropertyChanged(KEY_DIAGRAM_VIEW);

            // These commands depend on ActiveLayout, so their availability must be re-queried
            // after a layout switch.
            SaveImageCmd.InvokeCanExecuteChanged();
            DwgCmd.InvokeCanExecuteChanged();
            PrintCmd.InvokeCanExecuteChanged();

            // The selection belongs to the layout's view, so the properties, information text and
            // title are refreshed as well.
            OnSelectinChanged();
            InvokeXPropertyChanged();

            // Handlers are removed from the old layout before being added to the new one, so only
            // the active layout's selection and document events reach this view model.
            if (arg1 != null)
            {
                arg1.View.DocumentPresenter.SelectinChanged -= OnSelectinChanged;
                arg1.DocumentChanged -= OnDocumentChanged;
            }
            if (arg2 != null)
            {
                arg2.View.DocumentPresenter.SelectinChanged += OnSelectinChanged;
                arg2.DocumentChanged += OnDocumentChanged;
            }
            InvokePropertyChanged("InOutPowerConnect");
            InvokePropertyChanged("InOutPowerConnectEnable");
            InvokePropertyChanged(KEY_ACTIVE_LAYOUT);
            // The indoor leakage-breaker property is read-only while the outdoor and indoor power
            // lines are connected; this and the InOutPowerConnect setter keep it in sync.
            IndoorLeakageBreakerProp.IsReadOnly = WiringService.Instance.InOutPowerConnect;
        }

        private void OnSelectinChanged()
        {
            InvokePropertyChanged(KEY_PROPERTIES);
            InvokePropertyChanged(KEY_INFORMATION);
            InvokePropertyChanged("PropertyTitle");
        }

        private void OnDocumentChanged(Layouts.LayoutBase obj)
        {
            // Each document change can alter CanUndo and CanRedo, so both commands re-query their
            // availability.
            UndoCmd.InvokeCanExecuteChanged();
            RedoCmd.InvokeCanExecuteChanged();
            InvokeXPropertyChanged();
        }

        private void InvokeXPropertyChanged()
        {
            // Only properties already created are notified; any not yet built will read current
            // values when first created.
            if (m_colCountProperty != null)
                m_colCountProperty.InvokePropertyChanged();
            if (m_inLeakageBreakerProp != null)
                m_inLeakageBreakerProp.InvokePropertyChanged();
            if (m_outLeakageBreakerProp != null)
                m_outLeakageBreakerProp.InvokePropertyChanged();
        }

        private void StringService_LanguageChanged()
        {
            // The title and the property list contain translated text, so both are re-read after a
            // language switch.
            InvokePropertyChanged("PropertyTitle");
            InvokePropertyChanged(KEY_PROPERTIES);
        }

        #endregion

    }
}
