/*
 * Keeps the piping diagram of one outdoor unit as a tree of nodes and pipes in a document. It
 * builds that tree, checks it with an external system-check call, and saves and restores it as
 * XML. Reset clears the document, lays out the outdoor unit's modules with AddModules, and then
 * either draws the indoor units automatically or adds one blank placeholder. SystemCheck turns the
 * diagram into request XML with WriteLayoutXml, passes it to DvmLayoutCaller.CheckSystem and
 * stores the returned results and report; the next document change clears them again.
 * WirtePipingLayoutXml and ReadPipingLayoutXml save and rebuild the diagram through tables that
 * map element IDs to saved IDs, and the isReadPipingLayoutXml flag keeps a load from wiping the
 * results it restores.
 */
using Elravex.DVM.Datas;
using Elravex.DVM.Datas.PipingLayout;
using Elravex.DVM.Models;
using Elravex.DVM.Services;
using Elravex.DVM.ViewModels;
using Elravex.DVM.Views;
using Core.Documents;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace Elravex.DVM.Layouts
{
    /// <summary>
    /// Document, View, CreateView, ZoomFit and UpdateView are inherited from LayoutBase. OutDoor
    /// overrides the base member so that it reports the unit of the attached OutDoorLayout. Most
    /// members dereference OutDoorLayout without a null check, so the owner must assign it before
    /// calling Reset, SystemCheck or any read or write.
    /// </summary>
    public class PipeLayout : LayoutBase
    {
        /// <summary>
        /// In Auto, Reset generates the joint tree from the indoor list. In Manual, Reset leaves
        /// only a blank node under the outdoor unit. CanAuto and CanManual decide which modes a
        /// given outdoor class accepts.
        /// </summary>
        public enum DrawingModes
        {
            Auto, Manual
        }

        /// <summary>
        /// Creates a document of its own and an empty report. The diagram view is built through
        /// CreateView and bound to that same document, so edits made in the view land in Document.
        /// </summary>
        public PipeLayout()
        {
            Document = Core.Documents.DocumentService.NewDocument();
            CreateView(() =>
            {
                View = new PipingDiagramView();
                View.Document = Document;
            });
            Report = new Dvm_P_Report();
        }

        /// <summary>
        /// m_isSystemChecked is null until a check has run and again after results are cleared. It
        /// is true when the last check or restored save passed, and false when a check failed or a
        /// loaded file had no check section.
        /// </summary>
        bool? m_isSystemChecked;
        DrawingModes m_drawingMode;
        List<SystemCheckResult> m_systemCheckResults;

        #region Properties

        public override DvmOutDoor OutDoor
        {
            get { return OutDoorLayout.OutDoor; }
        }

        /// <summary>
        /// Source of the outdoor unit, its modules, indoor units, materials and wire layout; this
        /// class never replaces it, so every read goes through the instance the owner assigned.
        /// </summary>
        public OutDoorLayout OutDoorLayout { get; internal set; }

        /// <summary>
        /// Every assignment, even of an unchanged value, raises both notifications, fires
        /// AfterSystemChecked with the new value and calls the service-wide callback. As a result,
        /// SystemCheck and ReadPipingLayoutXml can raise AfterSystemChecked twice in one run.
        /// </summary>
        public virtual bool? IsSystemChecked
        {
            get { return m_isSystemChecked; }
            set
            {
                m_isSystemChecked = value;
                InvokePropertyChanged("IsSystemChecked");
                InvokePropertyChanged("IsSystemCheckedVisibility");
                AfterSystemChecked?.Invoke(this, IsSystemChecked);
                DVMService.Instance.InvokeSystemCheckChangedCallBack();
            }
        }
        /// <summary>
        /// Automatic drawing is refused only for DVM or EHS units whose HType is "HR". Reset
        /// switches such a unit from Auto to Manual.
        /// </summary>
        public virtual bool CanAuto
        {
            get
            {
                if ((OutDoor.Class == "DVM" || OutDoor.Class == "EHS") && OutDoor.HType == "HR")
                    return false;
                else
                    return true;
            }
        }
        /// <summary>
        /// Manual drawing is refused for CAC and FJM units, and Reset switches those from Manual to
        /// Auto. No class fails both checks, because CanAuto can only be false for DVM or EHS
        /// units.
        /// </summary>
        public virtual bool CanManual
        {
            get
            {
                if (OutDoor.Class =="CAC" || OutDoor.Class == "FJM")
                    return false;
                else
                    return true;
            }
        }
        /// <summary>
        /// Changing the mode only raises the notification; the diagram is redrawn in the new mode
        /// the next time Reset runs.
        /// </summary>
        public DrawingModes DrawingMode
        {
            get { return m_drawingMode; }
            set
            {
                m_drawingMode = value;
                InvokePropertyChanged("DrawingMode");
            }
        }
        /// <summary>
        /// Guards against Modules being null when the outdoor layout holds no module list.
        /// </summary>
        public bool HasModules
        {
            get { return Modules!=null && Modules.Count > 0; }                
        }
        /// <summary>
        /// When the outdoor layout has no material list, a fresh empty list is returned and not
        /// stored, so anything added to it is lost.
        /// </summary>
        public List<DvmMaterial> Materials
        {
            get { return OutDoorLayout.Materials ?? new List<DvmMaterial>(); }
        }
        /// <summary>
        /// Same null handling as Materials. DrawAuto and DrawFJM attach indoor units in the order
        /// of this list.
        /// </summary>
        public List<DvmInDoor> InDoors
        {
            get { return OutDoorLayout.InDoors ?? new List<DvmInDoor>(); }
        }
        /// <summary>
        /// Unlike the two lists above, this can return null; check HasModules first.
        /// </summary>
        public List<DvmModule> Modules
        {
            get { return OutDoorLayout.Modules; }
        }
        /// <summary>
        /// Scans every document element for an indoor node whose DvmData equals the given unit, so
        /// the cost grows with the size of the diagram.
        /// </summary>
        public bool IsInDoorUsed(DvmInDoor indoor)
        {
            return Document.Elements.Where(o_ => o_ is P_InDoor && ((o_ as P_InDoor).DvmData == indoor)).FirstOrDefault() != null;
        }

        /// <summary>
        /// Finds the element that Reset and ReadPipingLayoutXml add under the name "OutDoor".
        /// Before the first Reset or load the document holds no such element.
        /// </summary>
        internal P_OutDoor OutDoorNode
        {
            get { return Document.Element<P_OutDoor>("OutDoor"); }
        }

        public System.Windows.Media.ImageSource ImageSource
        {
            get { return OutDoor.ImageSource; }
        }

        public string Label
        {
            get { return OutDoor.Label; }
        }

        /// <summary>
        /// The setter is protected, so only this layout or a subclass replaces the results; null
        /// means no results are held.
        /// </summary>
        public List<SystemCheckResult> SystemCheckResults
        {
            get { return m_systemCheckResults; }
            protected set 
            { 
                m_systemCheckResults = value; 
                InvokePropertyChanged("SystemCheckResults"); 
            }
        }
        /// <summary>
        /// Only a passed check (true) shows the indicator; both null and false collapse it.
        /// </summary>
        public Visibility IsSystemCheckedVisibility
        {
            get { return IsSystemChecked == true ? Visibility.Visible : Visibility.Collapsed; }
        }
        /// <summary>
        /// Created once in the constructor and afterwards filled or cleared in place by
        /// SystemCheck, ClearSystemCheckResults and ReadPipingLayoutXml.
        /// </summary>
        public Dvm_P_Report Report
        {
            get;
            private set;
        }
        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// When this layout is the piping panel's active one, the notification is also relayed to
        /// the panel view model, so panel bindings that mirror the active layout refresh too.
        /// </summary>
        public override void InvokePropertyChanged(string property)
        {
            base.InvokePropertyChanged(property);
            if (PipingDiagramPanelVM.Curent.ActiveLayout == this)
                PipingDiagramPanelVM.Curent.InvokePropertyChanged(property);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Carries the layout and a check state. The IsSystemChecked setter, SystemCheck and
        /// ReadPipingLayoutXml all raise it.
        /// </summary>
        public event Action<PipeLayout, bool?> AfterSystemChecked;

        /// <summary>
        /// Raised near the end of Reset, after the document is rebuilt and before the view zooms to
        /// fit. Subclasses raise it through InvokeAfterReset.
        /// </summary>
        public event Action<PipeLayout> AfterReset;

        /// <summary>
        /// Returns the first node of type T whose DvmData equals the given data, or null when none
        /// matches.
        /// </summary>
        public T FindNode<T>(DvmData dvmData) where T : P_Node
        {
            return Document.Elements.Where(o_ => o_ is T).Cast<T>().Where(o_ => o_.DvmData == dvmData).FirstOrDefault();
        }

        /// <summary>
        /// Rebuilds the whole diagram from OutDoorLayout in the current DrawingMode. First the mode
        /// is forced into one the unit allows: an HR DVM unit in Auto becomes Manual, and a CAC or
        /// FJM unit in Manual becomes Auto.
        /// </summary>
        public virtual void Reset()
        {
            if (!CanAuto && DrawingMode == DrawingModes.Auto) DrawingMode = DrawingModes.Manual;
            if (!CanManual && DrawingMode == DrawingModes.Manual) DrawingMode = DrawingModes.Auto;

            // The document is emptied outside the transaction. The outdoor node, its modules and
            // the indoor tree are then added inside it, so they are committed together.
            Document.Clear();
            Document.BeginTransaction();
            try
            {
                var outDoor = Document.AddElement<P_OutDoor>("OutDoor");
                outDoor.DvmData = OutDoor;

                // The module chain is added before the indoor tree, so it appears in both drawing
                // modes.
                AddModules(outDoor);

                if (DrawingMode == DrawingModes.Auto)
                    DrawAuto();
                else
                    DrawManual();
                Document.EndTransaction();
            }
            catch(Exception e)
            {
                DVMService.Instance.WriteException(e);
                Document.AbortTransaction();
            }
            finally
            {
                // Runs on both success and failure, so the previous diagram cannot be brought back
                // with undo after a reset.
                Document.ClearUndoStack();
            }

            if (AfterReset != null)
                AfterReset(this);

            ZoomFit();

            // Label is read from the outdoor unit. Notifying it here refreshes titles bound to
            // this layout, and to the panel when this layout is active.
            InvokePropertyChanged("Label");
        }


        /// <summary>
        /// Lays out the modules in reverse order from x = 0 leftwards. Each module except the last
        /// gets a T-joint above it, out pipes run from the joints down to the modules, and oil
        /// pipes chain neighbouring modules. When saved module data is given, it is applied by
        /// position to the reversed list.
        /// </summary>
        protected void AddModules(P_OutDoor nodOutDoor, List<Dvm_P_Module> dvm_p_modules=null)
        {
            if (!OutDoorLayout.HasModules)
                return;
            // Reversed so that the last module of the outdoor layout lands at x = 0 and the first
            // one furthest left.
            var modules = OutDoorLayout.Modules.Reverse<DvmModule>().ToList();
            int modCnt = modules.Count;

            double x_margin = PipingService.OUTDOOR_MODULE_HORZ_MARGIN;
            double y_margin = PipingService.OUTDOOR_MODULE_VERT_MARGIN;

            double mod_width = PipingService.OUTDOOR_MODULE_WIDTH;
            double mod_height = PipingService.OUTDOOR_MODULE_HEIGHT;

            double total_width = mod_width * modCnt + x_margin * (modCnt + 1);
            double total_height = mod_height + y_margin * 2;

            double mod_x = 0;

            int tjoint_index = 0;
            int outpipe_index = 0;
            
            P_OutDoorModule preModule = null;
            P_TJoint preJoint = null;
            // tjoint_index advances with i and mod_x stays 0, so node_x = -i * (width + margin).
            // With a width of 100 and a margin of 20, three modules land at 0, -120 and -240.
            for (int i = 0; i < modules.Count; i++, tjoint_index++)
            {
                var dvmMod = modules[i];

                var node_x = mod_x - tjoint_index * (mod_width + x_margin);

                // With n modules there are n - 1 T-joints, and the last module shares the joint
                // created for the module before it. Each joint after the first is fed from the
                // previous joint by an out pipe.
                if (i < modules.Count - 1)
                {
                    var joint = nodOutDoor.AddChild<P_TJoint>();
                    joint.Index = tjoint_index;
                    joint.LocX = node_x;
                    joint.LocY = 0;

                    if (preJoint!=null)
                    {
                        // Out pipes are numbered in creation order. With three modules: pipe 0
                        // runs joint0→module0, pipe 1 joint0→joint1, pipe 2 joint1→module1 and
                        // pipe 3 joint1→module2. ApplyModuleInfos later matches saved out pipes by
                        // this PipeIndex.
                        var pipe = preJoint.AddChild<P_OutPipe>();
                        pipe.PipeIndex = outpipe_index++;
                        pipe.To = joint;
                    }

                    preJoint = joint;
                }

                var nodModule = nodOutDoor.AddChild<P_OutDoorModule>(dvmMod);
                nodModule.DvmData = dvmMod;

                // Saved entries beyond the module count are ignored, and modules without an entry
                // keep their defaults. The position is assigned afterwards, so the computed layout
                // position is the one that stays.
                if (dvm_p_modules!=null && i < dvm_p_modules.Count)
                {
                    dvm_p_modules[i].ApplyTo(nodModule);
                }

                nodModule.LocX = node_x;
                nodModule.LocY = -y_margin;

                var outpipe1 = nodOutDoor.AddChild<P_OutPipe>();
                outpipe1.PipeIndex = outpipe_index++;
                // Only a lone module has no joint before it, so its out pipe starts at the outdoor
                // node itself.
                outpipe1.From = preJoint ?? (P_Node)nodOutDoor;
                outpipe1.To = nodModule;

                // Oil pipes join each module to the one placed before it, giving n - 1 oil pipes
                // for n modules.
                if (preModule!=null)
                {
                    var oilpipe = nodOutDoor.AddChild<P_OilPipe>();
                    oilpipe.Input = preModule;
                    oilpipe.Output = nodModule;
                }


                preModule = nodModule;
            }            
        }

        /// <summary>
        /// Re-adds the module chain under the existing outdoor node without saved module data. It
        /// pairs with RemoveModuleNodes when the module set changes.
        /// </summary>
        internal void AddModuleNodes()
        {
            AddModules(OutDoorNode);
        }

        /// <summary>
        /// Deletes every oil pipe, T-joint, outdoor module and out pipe, leaving the outdoor node
        /// and the indoor tree in place. The query is copied to a list so it is not enumerated
        /// while elements are being deleted.
        /// </summary>
        internal void RemoveModuleNodes()
        {
            var nodes = Document.Elements.Where(o_ => o_ is P_OilPipe || o_ is P_TJoint || o_ is P_OutDoorModule || o_ is P_OutPipe).ToList();
            foreach (var node in nodes)
                node.Delete();
        }

        /// <summary>
        /// Picks the EEV kit material with the smallest port count, or null when the material list
        /// has none. DrawAuto repeats the same query inline.
        /// </summary>
        public DvmMaterial GetFirstEEVKit()
        {
            return Materials.Where(o_ => o_.Type == "eevkit").OrderBy(o_ => o_.PortCount).FirstOrDefault();
        }

        /// <summary>
        /// Returns the first joint material in list order, or null. DrawAuto passes this value to
        /// every joint it adds, even when it is null.
        /// </summary>
        public DvmMaterial GetJoint()
        {
            return Materials.Where(o_ => o_.Type == "joint").FirstOrDefault();
        }

        #region Draw Layout Piping Diagram
        /// <summary>
        /// With one indoor unit the tree is outdoor → optional EEV kit → indoor. With several, each
        /// indoor except the last gets a new joint chained under the previous one, and the last
        /// indoor hangs off the final joint. For three indoors: outdoor→J1, J1→indoor1, J1→J2,
        /// J2→indoor2, J2→indoor3. With no indoors only the outdoor node and its modules remain.
        /// </summary>
        private void DrawAuto()
        {
            if (InDoors.Count == 1)
            {
                var indoor = InDoors[0];
                var lastNode = OutDoorNode as P_Node;
                // An EEV kit is inserted only for indoor units whose EEVKit flag is false, and
                // only when an EEV kit material exists; otherwise the indoor is piped directly.
                if (!indoor.EEVKit)
                {
                    var mmat = Materials.Where(o_ => o_.Type == "eevkit").OrderBy(o_ => o_.PortCount).FirstOrDefault();
                    if (mmat != null)
                    {
                        var eevkit = lastNode.AddChildWithPipe<P_EEVKit>(mmat);
                        lastNode = eevkit;
                    }
                }
                lastNode.AddChildWithPipe<P_InDoor>(indoor);
            }
            else if (InDoors.Count > 1)
            {
                // if OutDoor Class type is FJM
                if (OutDoor.Class == "FJM")
                {
                    DrawFJM();
                    return;
                }

                var mat_joint = GetJoint();
                var lastNode = OutDoorNode as P_Node;
                for (int i = 0; i < InDoors.Count; i++)
                {
                    var indoor = InDoors[i];
                    // For the last indoor no joint is added, so lastJoint is the joint left by the
                    // previous pass. With several indoors, the first pass always adds a joint, so
                    // this is never the outdoor node.
                    var lastJoint = lastNode as P_Joint;
                    if (i < InDoors.Count - 1)
                    {
                        lastJoint = lastNode.AddChildWithPipe<P_Joint>(mat_joint);
                    }

                    lastNode = lastJoint;
                    if (!indoor.EEVKit)
                    {
                        var mmat = Materials.Where(o_ => o_.Type == "eevkit").OrderBy(o_ => o_.PortCount).FirstOrDefault();
                        if (mmat != null)
                        {
                            var eevkit = lastNode.AddChildWithPipe<P_EEVKit>(mmat);
                            lastNode = eevkit;
                        }
                    }
                    var pindoor = lastNode.AddChildWithPipe<P_InDoor>(indoor);

                    // lastNode is reset to the joint, not to the EEV kit or indoor, so the next
                    // joint branches from this joint.
                    lastNode = lastJoint;
                }
            }
        }

        /// <summary>
        /// FJM units get a star layout: every indoor is piped straight from the outdoor node with
        /// no joints. Each indoor node then sets up its own EEV kit through SetEEVKit.
        /// </summary>
        private void DrawFJM()
        {
            var mat_joint = GetJoint();
            var lastNode = OutDoorNode as P_Node;

            for (int i = 0; i < InDoors.Count; i++)
            {
                var indoor = InDoors[i];
                var pindoor = lastNode.AddChildWithPipe<P_InDoor>(indoor);

                pindoor.SetEEVKit();
            }
        }

        /// <summary>
        /// Manual mode starts from a single blank placeholder piped from the outdoor node.
        /// </summary>
        private void DrawManual()
        {
            OutDoorNode.AddChildWithPipe<P_BlankNode>();
        }
        #endregion

        /// <summary>
        /// Runs on every document change. Indoor and material data are re-notified, the wire layout
        /// is rebuilt, and system-check results are dropped because they describe a diagram that
        /// has changed. During ReadPipingLayoutXml the results are kept, because the load itself
        /// edits the document and restores results at the end.
        /// </summary>
        protected override void OnDocumentChanged()
        {
            foreach (var indoor in InDoors)
                indoor.InvokePropertyChangedAll();
            foreach (var mat in Materials)
                mat.InvokePropertyChangedAll();

            OutDoorLayout.WireLayout.Reset();
            if (!isReadPipingLayoutXml)
                ClearSystemCheckResults();
            base.OnDocumentChanged();
        }

        /// <summary>
        /// Does nothing when no check state is held (null). Otherwise it clears the results, the
        /// report and the state, then lets every node drop the values the check wrote onto it.
        /// Setting IsSystemChecked to null raises AfterSystemChecked with null.
        /// </summary>
        public void ClearSystemCheckResults()
        {
            if (IsSystemChecked.HasValue)
            {
                SystemCheckResults = null;
                Report.Clear();
                IsSystemChecked = null;
                foreach (var node in Document.Elements.Where(o_ => o_ is P_Node).Cast<P_Node>())
                {
                    node.ClearAfterSystemCheck();
                }
            }
        }

        /// <summary>
        /// Sends the current diagram for checking and applies the outcome. The call returns pass or
        /// fail and fills two strings. The results string is read in both cases. The report is read
        /// only on a pass, after which every node takes the checked values through
        /// UpdateAfterSystemCheck.
        /// </summary>
        public virtual void SystemCheck()
        {
            // Write Layout XML
            var xml = WriteLayoutXml();
            var system_check_results = "";
            var dvm_p_report = "";

            var res = DvmLayoutCaller.CheckSystem(xml, 
                ref system_check_results,
                ref dvm_p_report);

            // Process Result
            IsSystemChecked = res;
            SystemCheckResults = SystemCheckResult.ReadResults(system_check_results);

            if (res)
            {
                Report.ReadXml(dvm_p_report);

                foreach (var node in Document.Elements.Where(o_ => o_ is P_Node).Cast<P_Node>())
                {
                    node.UpdateAfterSystemCheck();
                }
            }
            else
            {
                Report.Clear();
            }

            // Undo history is dropped after every check, as it is after Reset and after a load.
            Document.ClearUndoStack();

            // Raises the document-changed notification, then refreshes the piping view, the wire
            // layout view and the active control layout. The service-wide and layout-level
            // after-check events follow.
            InvokeDocumentChanged();
            UpdateView();
            OutDoorLayout.WireLayout.UpdateView();

            ControlSolutionService.Instance.ActiveLayout.Update();

            PipingService.Instance.InvokeAfterSystemChecked();

            // This second raise reports whether results were parsed, which can differ from the
            // pass value already sent through IsSystemChecked.
            if (AfterSystemChecked != null)
                AfterSystemChecked(this, SystemCheckResults != null);
        }

        /// <summary>
        /// Lets subclasses raise the event, which C# allows only inside the declaring class.
        /// </summary>
        protected void InvokeAfterReset()
        {
            if (AfterReset != null)
                AfterReset(this);
        }

        /// <summary>
        /// Same purpose as InvokeAfterReset, for the check event, with the state chosen by the
        /// caller.
        /// </summary>
        protected void InvokeAfterSystemChecked(bool? isChecked)
        {
            if (AfterSystemChecked != null)
                AfterSystemChecked(this, isChecked);
        }

        #region ReadPipingLayoutXml

        /// <summary>
        /// Builds the request XML for the system check. It contains one outdoor element with its
        /// settings, an outdoorPipes list when modules exist, a units list and a pipes list.
        /// Element IDs are used directly as both id and handle, so pipes reference units by those
        /// same IDs.
        /// </summary>
        protected virtual string WriteLayoutXml()
        {
            // All request elements live in this namespace, declared on the root with the prefix
            // dvm.
            XNamespace dvm = "http://www.vendor.example";
            XDocument doc = new XDocument();
            XElement xLayout = new XElement(dvm + "Layout",
                new XAttribute(XNamespace.Xmlns + "dvm", "http://www.vendor.example"));

            doc.Add(xLayout);

            var outdoor = this.OutDoorNode;

            // Floor height and ceiling offset use the "0.##" format, so 2.5 becomes "2.5" and
            // 3.456 becomes "3.46". The flag is written as lowercase true or false.
            var xOutDoor = new XElement(dvm + "outdoor",
                        new XAttribute("id", outdoor.ID)
                        , new XAttribute("dbid", outdoor.DbID)
                        , new XAttribute("height", outdoor.Height)
                        , new XAttribute("handle", outdoor.ID)
                        , new XAttribute("floorHeight", outdoor.OutDoorData.floorHeight.ToString("0.##"))
                        , new XAttribute("ceilingOffset", outdoor.OutDoorData.ceilingOffset.ToString("0.##"))
                        , new XAttribute("oprCpct5", outdoor.OutDoorData.oprCpct5?"true":"false")
                        );
            xLayout.Add(xOutDoor);

            if(this.HasModules)
            { 
                var xModules = new XElement(dvm + "outdoorPipes");
                xOutDoor.Add(xModules);
                int cnt = 0;
                // Out pipes are written in document order with their stored PipeIndex, length and
                // band count. They are excluded from the main pipes list further down.
                foreach (var pipeModule in Document.Elements.Where(o_ => o_ is P_OutPipe).Cast<P_OutPipe>())
                {
                    var length = pipeModule.Length0;
                    var banding = pipeModule.Banding;
                    var id = pipeModule.ID;

                    var xel = new XElement(dvm + "outdoorPipe",
                        new XAttribute("pindex", pipeModule.PipeIndex),
                        new XAttribute("len", length),
                        new XAttribute("bandCnt", banding),
                        new XAttribute("handle", id)
                        );

                    xModules.Add(xel);

                    cnt++;
                }            
            }


            //Units
            var xUnits = new XElement(dvm + "units");
            xOutDoor.Add(xUnits);

            // Units are grouped by type rather than by position in the tree, in this order:
            // joints, MCUs, EEV kits, headers, indoors. Blank nodes are not written.
            foreach (var mat in Document.Elements.Where(o_ => o_ is P_Joint).Cast<P_Joint>())
            {
                var el = new XElement(dvm + "joint",
                    new XAttribute("id", mat.ID),
                    new XAttribute("handle", mat.ID)
                    );
                xUnits.Add(el);
            }

            foreach (var mat in Document.Elements.Where(o_ => o_ is P_MCU).Cast<P_MCU>())
            {
                var el = new XElement(dvm + "mcu",
                    new XAttribute("id", mat.ID),
                    new XAttribute("dbid", mat.DbID),
                    new XAttribute("portCnt", mat.PortCount),
                    new XAttribute("height", mat.Height),
                    new XAttribute("handle", mat.ID)
                    );
                xUnits.Add(el);
            }

            foreach (var mat in Document.Elements.Where(o_ => o_ is P_EEVKit).Cast<P_EEVKit>())
            {
                var el = new XElement(dvm + "eevkit",
                    new XAttribute("id", mat.ID),
                    new XAttribute("portCnt", mat.PortCount),
                    new XAttribute("handle", mat.ID)
                    );

                xUnits.Add(el);
            }
            foreach (var mat in Document.Elements.Where(o_ => o_ is P_Head).Cast<P_Head>())
            {
                var el = new XElement(dvm + "header",
                    new XAttribute("id", mat.ID),
                    new XAttribute("portCnt", mat.PortCount),
                    new XAttribute("handle", mat.ID)
                    );

                xUnits.Add(el);
            }

            foreach (var mat in Document.Elements.Where(o_ => o_ is P_InDoor).Cast<P_InDoor>())
            {
                var el = new XElement(dvm + "indoor",
                    new XAttribute("id", mat.ID),
                    new XAttribute("dbid", mat.DbID),
                    new XAttribute("height", mat.Height),
                    new XAttribute("handle", mat.ID)
                    );
                xUnits.Add(el);
            }

            //Pipes
            var xPipes = new XElement(dvm + "pipes");
            xOutDoor.Add(xPipes);

            // Only pipes with both ends set are sent, sorted by the ID of their upstream node.
            // Pipes into a blank placeholder are skipped, so no pipe names a child that is missing
            // from the units list.
            foreach (var pipe in Document.Elements.Where(o_ => !(o_ is P_OutPipe) && o_ is P_Pipe).Cast<P_Pipe>().Where(o_ => o_.From != null && o_.To != null).OrderBy(o_ => o_.From.ID))
            {
                if (pipe.To is P_BlankNode)
                    continue;
                var portIndex = 0;
                // portIndex stays 0 for pipes leaving non-material nodes such as the outdoor unit.
                // For a material it is the output port the pipe leaves from, except that MCU
                // connection pipes carry the fixed value 1000.
                if ((pipe.From is P_Material))
                {
                    if (pipe.mcuConnection) portIndex = 1000; else
                        portIndex = (pipe.From as P_Material).OuputIndex(pipe);
                }

                var xel = new XElement(dvm + "pipe",
                    new XAttribute("pid", pipe.From.ID),
                    new XAttribute("cid", pipe.To.ID),
                    new XAttribute("portIndex", portIndex),
                    new XAttribute("len", pipe.Length0),
                    new XAttribute("bandCnt", pipe.Banding),
                    new XAttribute("handle", pipe.ID)
                    );
                xPipes.Add(xel);
            }
            
            string name = doc.ToString();
            
            return name;
        }

        /// <summary>
        /// The default save path. The literal true selects the bool overload as isInternal, so
        /// blank placeholders and the pipes into them are included.
        /// </summary>
        internal virtual XElement WirtePipingLayoutXml(XNamespace dvm, ref int unit_id)
        {
            return WirtePipingLayoutXml(dvm, ref unit_id, true);
        }

        /// <summary>
        /// The same save, with inner ids kept, called by name.
        /// </summary>
        internal XElement WirtePipingLayoutXml(XNamespace dvm, ref int unit_id, bool? useInnerID)
        {
            // Both null and false become false here, so only an explicit true keeps blank nodes.
            return WirtePipingLayoutXml(dvm, ref unit_id, useInnerID == true);
        }

        /// <summary>
        /// Factory hook so a subclass can supply its own indoor save record. The load path calls it
        /// without a node to get an empty record to read into.
        /// </summary>
        public virtual Dvm_P_Indoor Create_Dvm_P_Indoor(P_InDoor indoor=null)
        {
            return new Dvm_P_Indoor(indoor);
        }

        /// <summary>
        /// Same hook for the outdoor record. The save passes the outdoor node, and the load passes
        /// nothing.
        /// </summary>
        public virtual Dvm_P_Outdoor Create_Dvm_P_Outdoor(P_OutDoor outdoor=null)
        {
            return new Dvm_P_Outdoor(outdoor);
        }

        /// <summary>
        /// Writes the saved form of the diagram and returns its outdoor element, or logs any
        /// exception and returns null. nodeTable maps each element ID to the ID written to the
        /// file: the outdoor node takes the unit's ID, modules their module IDs and indoors their
        /// DvmID. Every other unit and out pipe takes the next value of unit_id. unit_id is passed
        /// by ref so layouts saved in a row share one counter: entering with 10, two joints get 11
        /// and 12.
        /// </summary>
        internal virtual XElement WirtePipingLayoutXml(XNamespace dvm, ref int unit_id, bool isInternal)
        {
            LogService.WriteLog("WirtePipingLayoutXml");
            var startDt = DateTime.Now;
            try
            {
                Dictionary<uint, int> nodeTable = new Dictionary<uint, int>();

                var nodOutDoor = this.OutDoorNode;
                var outDoor = this.OutDoor;

                XElement xOutDoor = Create_Dvm_P_Outdoor(nodOutDoor).WriteXml(dvm);

                nodeTable[nodOutDoor.ID] = outDoor.ID;

                if (this.HasModules)
                {
                    var xModule = new XElement(dvm + "module");
                    xOutDoor.Add(xModule);

                    //Modules
                    var xUnits = new XElement(dvm + "units");
                    xModule.Add(xUnits);

                    // Module records and T-joints go into a separate module section with its own
                    // units and pipes lists.
                    foreach (var pipeModule in Document.Elements.Where(o_ => o_ is P_OutDoorModule).Cast<P_OutDoorModule>())
                    {
                        var outdoor_module = pipeModule.DvmModule;
                        nodeTable[pipeModule.ID] = outdoor_module.ID;
                        xUnits.Add(new Dvm_P_Module(pipeModule).WriteXml(dvm));
                    }
                    int cnt = 0;
                    foreach (var tjoint in Document.Elements.Where(o_ => o_ is P_TJoint).Cast<P_TJoint>())
                    {
                        nodeTable[tjoint.ID] = ++unit_id;
                        var xel = new Dvm_P_TJoint(tjoint){ ID = unit_id }.WriteXml(dvm);
                        xUnits.Add(xel);
                    }

                    var xPipes = new XElement(dvm + "pipes");
                    xModule.Add(xPipes);
                    //Pipes
                    cnt = 0;
                    foreach (var pipeModule in Document.Elements.Where(o_ => o_ is P_OutPipe).Cast<P_OutPipe>())
                    {
                        nodeTable[pipeModule.ID] = ++unit_id;
                        // pindex is renumbered 0, 1, 2 in document order here rather than copied
                        // from PipeIndex.
                        var xel = new Dvm_P_Outdoor_Pipe(pipeModule) { ID = unit_id, pindex=cnt++ }.WriteXml(dvm);
                        xPipes.Add(xel);
                    }
                }

                var xUnits1 = new XElement(dvm + "units");
                xOutDoor.Add(xUnits1);

                foreach (var mat in Document.Elements.Where(o_ => o_ is P_Joint).Cast<P_Joint>())
                {
                    nodeTable[mat.ID] = ++unit_id;
                    var el = new Dvm_P_Joint(mat) { ID = unit_id }.WriteXml(dvm);
                    xUnits1.Add(el);
                }

                foreach (var mat in Document.Elements.Where(o_ => o_ is P_MCU).Cast<P_MCU>())
                {
                    nodeTable[mat.ID] = ++unit_id;
                    var pMCU = new Dvm_P_MCU(mat) { ID = unit_id };
                    var el = pMCU.WriteXml(dvm);
                    xUnits1.Add(el);
                }

                foreach (var mat in Document.Elements.Where(o_ => o_ is P_EEVKit).Cast<P_EEVKit>())
                {
                    nodeTable[mat.ID] = ++unit_id;
                    var el = new Dvm_P_EEVKit(mat) { ID = unit_id }.WriteXml(dvm);
                    xUnits1.Add(el);
                }
                foreach (var mat in Document.Elements.Where(o_ => o_ is P_Head).Cast<P_Head>())
                {
                    nodeTable[mat.ID] = ++unit_id;
                    var el = new Dvm_P_Header(mat) { ID = unit_id }.WriteXml(dvm);
                    xUnits1.Add(el);
                }

                foreach (var mat in Document.Elements.Where(o_ => o_ is P_InDoor).Cast<P_InDoor>())
                {
                    nodeTable[mat.ID] = mat.DvmID;
                    var el = Create_Dvm_P_Indoor(mat).WriteXml(dvm);
                    xUnits1.Add(el);
                }

                // Blank placeholders come from manual drawings and are written only when
                // isInternal is true.
                if (isInternal)
                {
                    foreach (var mat in Document.Elements.Where(o_ => o_ is P_BlankNode).Cast<P_BlankNode>())
                    {
                        nodeTable[mat.ID] = ++unit_id;
                        var el = new Dvm_P_Blank() { ID = unit_id }.WriteXml(dvm);
                        xUnits1.Add(el);
                    }
                }

                //Pipes
                var xPipes1 = new XElement(dvm + "pipes");
                xOutDoor.Add(xPipes1);

                // Pipes touching a module or T-joint belong to the module section and are skipped.
                // Every remaining pipe looks up both ends in nodeTable, so an end whose type was
                // not written above throws. That exception lands in the catch, and the whole save
                // returns null. Skipping pipes into blank nodes when not internal avoids this for
                // placeholders.
                foreach (var pipe in Document.Elements.Where(o_ => o_ is P_Pipe).Cast<P_Pipe>().Where(o_=>o_.From!=null && o_.To!=null))
                {
                    if ((pipe.From is P_OutDoorModule) ||
                        (pipe.To is P_OutDoorModule) ||
                        (pipe.From is P_TJoint) ||
                        (pipe.To is P_TJoint))
                        continue;

                    if(!isInternal && pipe.To is P_BlankNode)
                    {
                        continue;
                    }

                    Dvm_P_Pipe pipe1 = new Dvm_P_Pipe(pipe)
                    { 
                        pid = nodeTable[pipe.From.ID],
                        cid = nodeTable[pipe.To.ID],
                    };
                    var el = pipe1.WriteXml(dvm);
                    xPipes1.Add(el);
                }

                // Check results are saved only for a passed check with at least one result. The
                // report is saved whenever it has a root.
                if ((IsSystemChecked==true) && m_systemCheckResults != null && m_systemCheckResults.Count > 0)
                {
                    // System Check Results 
                    var xSystemCheck = new XElement(dvm + "systemCheck");               
                    xOutDoor.Add(xSystemCheck);

                    foreach (var trs in m_systemCheckResults)
                    {                                                            
                            var xel = trs.WriteXml(dvm);
                            xSystemCheck.Add(xel);                    
                    }

                }

                if (this.Report.Root != null)
                {
                    xOutDoor.Add(Report.WriteXml(dvm));
                }

                return xOutDoor;
            }
            catch (Exception e)
            {
                DVMService.Instance.WriteException(e);
            }
            finally
            {
                // Logs the elapsed time on success and on failure alike.
                LogService.AppendLog("WirtePipingLayoutXml   " + (DateTime.Now - startDt));
            }
            return null;
        }

        /// <summary>
        /// True only while ReadPipingLayoutXml runs; OnDocumentChanged reads it to keep check
        /// results while the load edits the document.
        /// </summary>
        public bool isReadPipingLayoutXml;

        /// <summary>
        /// Restores a saved diagram from its outdoor element in three stages. First it parses every
        /// record into typed lists and into nodeTable, keyed by saved ID. Then it chooses how to
        /// rebuild the document. Finally, in the finally block, it restores the check results. Any
        /// exception is logged rather than thrown.
        /// </summary>
        internal virtual void ReadPipingLayoutXml(XElement xOutDoor)
        {
            LogService.WriteLog("ReadPipingLayoutXml");
            isReadPipingLayoutXml = true;

            var startDt = DateTime.Now;

            Dictionary<int, DvmData> nodeTable = new Dictionary<int, DvmData>();
            
            List<Dvm_P_Module> modules = new List<Dvm_P_Module>();
            List<Dvm_P_TJoint> tJoints = new List<Dvm_P_TJoint>();
            List<Dvm_P_Pipe> pipes = new List<Dvm_P_Pipe>();
            List<Dvm_P_Joint> joints = new List<Dvm_P_Joint>();
            List<Dvm_P_Header> headers = new List<Dvm_P_Header>();
            List<Dvm_P_Outdoor_Pipe> out_pipes = new List<Dvm_P_Outdoor_Pipe>();
            List<Dvm_P_EEVKit> eevkits = new List<Dvm_P_EEVKit>();
            List<Dvm_P_MCU> mcus = new List<Dvm_P_MCU>();
            List<SystemCheckResult> sysCheckResults = null;

            Dictionary<int, List<Dvm_P_Pipe>> parent_pipe_table = new Dictionary<int, List<Dvm_P_Pipe>>();
            bool systemcheckInvalid = false;

            XElement xReport = null;

            var dvm_outdoor = Create_Dvm_P_Outdoor();
            try
            {
                try
                {
                    dvm_outdoor.ReadXml(xOutDoor);

                    nodeTable[dvm_outdoor.ID] = dvm_outdoor;

                    // Within the module section, units named outdoor are module records and units
                    // named joint are T-joints, matching what the save writes.
                    var xModules = xOutDoor.Elements().Where(o_ => o_.Name.LocalName == "module").FirstOrDefault();
                    if (xModules != null)
                    {
                        var xUnits = xModules.Elements().Where(o_ => o_.Name.LocalName == "units").FirstOrDefault();

                        if (xUnits != null)
                        {
                            foreach (var xUnit in xUnits.Elements().Where(o_ => o_.Name.LocalName == "outdoor"))
                            {
                                var xModule = xUnit;
                                var module = new Dvm_P_Module();
                                module.ReadXml(xModule);
                                modules.Add(module);
                                LogService.AppendLog(module.Name);
                            }

                            foreach (var xUnit in xUnits.Elements().Where(o_ => o_.Name.LocalName == "joint"))
                            {
                                var xJoint = xUnit;
                                var joint = new Dvm_P_TJoint();
                                joint.ReadXml(xJoint);
                                tJoints.Add(joint);
                            }
                        }

                        // Only outdoorPipe elements are read from the module section's pipes list.
                        var xPipes = xModules.Elements().Where(o_ => o_.Name.LocalName == "pipes").FirstOrDefault();
                        foreach (var xPipe in xPipes.Elements().Where(o_ => o_.Name.LocalName == "outdoorPipe"))
                        {
                            var xPipeEl = xPipe;
                            var pipeE = new Dvm_P_Outdoor_Pipe();
                            pipeE.ReadXml(xPipeEl);
                            out_pipes.Add(pipeE);
                        }
                        
                    }
                    // Pipe Modules
                    var xPipeModules = xOutDoor.Elements().Where(o_ => o_.Name.LocalName == "outdoorPipes").FirstOrDefault();
                    if (xPipeModules != null)
                    {
                        foreach (var xPipe in xPipeModules.Elements().Where(o_ => o_.Name.LocalName == "outdoorPipe"))
                        {
                            var xPipeEl = xPipe;
                            var pipeE = new Dvm_P_Outdoor_Pipe();
                            pipeE.ReadXml(xPipeEl);
                        }
                    }
                    //Units
                        var xUnits1 = xOutDoor.Elements().Where(o_ => o_.Name.LocalName == "units").FirstOrDefault();

                        if (xUnits1 != null)
                            {
                                // Units are dispatched by element name, and unknown names are
                                // ignored. A unit whose ID repeats an earlier one replaces it in
                                // nodeTable, while the typed lists keep both.
                                foreach (var xUnit in xUnits1.Elements())
                                {
                                    switch (xUnit.Name.LocalName)
                                    {
                                        case "indoor":
                                            {
                                                var mat = Create_Dvm_P_Indoor();
                                                mat.ReadXml(xUnit);

                                                nodeTable[mat.ID] = mat;

                                                break;
                                            }
                                        case "joint":
                                            {
                                                var mat = new Dvm_P_Joint();
                                                mat.ReadXml(xUnit);

                                                nodeTable[mat.ID] = mat;
                                                joints.Add(mat);
                                                break;
                                            }
                                        case "mcu":
                                            {
                                                var mat = new Dvm_P_MCU();
                                                mat.ReadXml(xUnit);
                                                nodeTable[mat.ID] = mat;
                                                mcus.Add(mat);
                                                break;
                                            }
                                        case "eevkit":
                                            {
                                                var mat = new Dvm_P_EEVKit();
                                                mat.ReadXml(xUnit);
                                                nodeTable[mat.ID] = mat;
                                                eevkits.Add(mat);
                                                break;
                                            }
                                        case "header":
                                            {
                                                var mat = new Dvm_P_Header();
                                                mat.ReadXml(xUnit);
                                                nodeTable[mat.ID] = mat;
                                                headers.Add(mat);
                                                break;
                                            }
                                        case "blank":
                                            {
                                                var mat = new Dvm_P_Blank();
                                                mat.ReadXml(xUnit);
                                                nodeTable[mat.ID] = mat;
                                                break;
                                            }
                                    }
                                }
                            }

                    //Pipes
                        var xPipes1 = xOutDoor.Elements().Where(o_ => o_.Name.LocalName == "pipes").FirstOrDefault();
                        
                        if (xPipes1 != null)
                        {
                            foreach (var xPipe in xPipes1.Elements().Where(o_ => o_.Name.LocalName == "pipe"))
                            {
                                var xPipeEl = xPipe;
                                var pipe = new Dvm_P_Pipe();
                                pipe.ReadXml(xPipeEl);
                                pipes.Add(pipe);
                            }
                        }

                    //System Checks
                    var xSysChecks1 = xOutDoor.Elements().Where(o_ => o_.Name.LocalName == "systemCheck").FirstOrDefault();
                        if (xSysChecks1 != null)
                        {
                                sysCheckResults = new List<SystemCheckResult>();
                                foreach (var r in xSysChecks1.Elements().Where(o_ => o_.Name.LocalName == "result"))
                                {
                                SystemCheckResult sysCResult = new SystemCheckResult();
                                sysCResult.ReadXml(r);
                                sysCheckResults.Add(sysCResult);
                                }
                    }

                    xReport = xOutDoor.Elements().Where(o_ => o_.Name.LocalName == "report").FirstOrDefault();

                    // The wire layout defaults are stored with the outdoor record and are applied
                    // before the diagram is rebuilt.
                    var workingWL = OutDoorLayout.WireLayout;

                    if (dvm_outdoor != null)
                    {
                        workingWL.DefaultColumnCount = dvm_outdoor.wcol;
                        workingWL.DefaultInLeakageBreaker = dvm_outdoor.idp;
                        workingWL.DefaultOutLeakageBreaker = dvm_outdoor.odp;
                    }

                    // Saved pipes are grouped by parent ID and each group is sorted by port index,
                    // so children are recreated in port order. The first pipe in the outdoor
                    // unit's group becomes the root of the tree.
                    foreach (var pipe in pipes.GroupBy(o_=>o_.pid))
                    {
                        parent_pipe_table[pipe.Key] = pipe.OrderBy(o_ => o_.portIndex).ToList();
                    }



                    Dvm_P_Pipe outdoorPipe = null;

                    if (parent_pipe_table.ContainsKey(dvm_outdoor.ID))
                    {
                        outdoorPipe = parent_pipe_table[dvm_outdoor.ID].FirstOrDefault();

                    }

                    // When no pipe leaves the outdoor unit, the diagram is regenerated by Reset in
                    // the current mode, and the saved data is then laid onto it by position.
                    if (outdoorPipe == null)
                    {
                        Reset();
                        ApplyModuleInfos(tJoints, out_pipes);
                        ApplyDvm_P_Datas(nodeTable,
                            modules,
                            joints, headers, eevkits, mcus, pipes, ref systemcheckInvalid);
                        return;
                    }

                    // For FJM units the document is not rebuilt. The saved pipes are copied onto
                    // the outdoor node's pipes by index before the positional pass.
                    if (OutDoor.Class == "FJM")
                    {
                        LogService.AppendLog("CLASS_FJM");
                        SetFJM(pipes);
                        ApplyModuleInfos(tJoints, out_pipes);
                        ApplyDvm_P_Datas(nodeTable,
                            modules,
                            joints, headers, eevkits, mcus, pipes, ref systemcheckInvalid);
                        UpdateView();
                        return;
                    }
                    else if (dvm_outdoor.IsAutoDraw)
                    {
                        // Saved auto drawings are regenerated rather than rebuilt from the file.
                        // If the unit cannot draw automatically, Reset runs in the current mode
                        // with its usual coercion.
                        LogService.AppendLog("AutoDraw");

                        if (CanAuto)
                        {
                            DrawingMode = DrawingModes.Auto;
                        }
                        Reset();

                        ApplyModuleInfos(tJoints, out_pipes);
                        ApplyDvm_P_Datas(nodeTable,
                            modules,
                            joints, headers, eevkits, mcus, pipes, ref systemcheckInvalid);

                        return;
                    }
                    else
                    {
                        // When the unit allows manual mode, a manual drawing is rebuilt node by
                        // node below; otherwise it falls back to a regenerated auto drawing.
                        if (CanManual)
                        {
                            DrawingMode = DrawingModes.Manual;
                            ApplyModuleInfos(tJoints, out_pipes);
                        }
                        else
                        {
                            DrawingMode = DrawingModes.Auto;

                            Reset();
                            ApplyModuleInfos(tJoints, out_pipes);
                            ApplyDvm_P_Datas(nodeTable,
                            modules,
                            joints, headers, eevkits, mcus, pipes, ref systemcheckInvalid);
                            return;
                        }
                    }


                    // addedPipes holds a "pid_cid" key for each pipe already created, and
                    // pipeChildNodes holds the node each created pipe led to. The two delegates
                    // call each other: AddPipeFunc creates a pipe and asks AddNodeFunc for its
                    // child, which then adds that child's own saved pipes. Together they walk the
                    // saved tree depth first.
                    HashSet<string> addedPipes = new HashSet<string>();
                    Func<P_Node, Dvm_P_Pipe, P_Pipe> AddPipeFunc = null;
                    Func<P_Pipe, DvmData, P_Node> AddNodeFunc = null;

                    Dictionary<string, P_Node> pipeChildNodes = new Dictionary<string, P_Node>();

                    //Adding Nodes
                    AddPipeFunc = (parent, dvm_pipe_) =>
                    {
                        if (dvm_pipe_ == null) return null;

                        var pid = string.Format("{0}_{1}", dvm_pipe_.pid, dvm_pipe_.cid);
                        // A second pipe with the same parent and child is not walked again. Only
                        // an MCU parent gets an extra pipe to the node already created: saved
                        // pipes 5→9 and 5→9 from MCU 5 leave two pipes into one node 9.
                        if (addedPipes.Contains(pid))
                        {                        
                            if (parent is P_MCU)
                            {
                                var p = parent.AddChild<P_Pipe>();
                                dvm_pipe_.ApplyTo(p);

                                p.To = pipeChildNodes[pid];
                            }
                            
                            return null;
                        }
                        else
                        {
                            addedPipes.Add(pid);
                            var nodPipe = parent.AddChild<P_Pipe>();
                            dvm_pipe_.ApplyTo(nodPipe);

                            // When the child ID is missing from nodeTable, the pipe is created
                            // without a child node.
                            if (nodeTable.ContainsKey(dvm_pipe_.cid))
                            {
                                var dvm_el_ = nodeTable[dvm_pipe_.cid];
                                var nod = AddNodeFunc(nodPipe, dvm_el_);
                                pipeChildNodes[pid] = nod;
                            }
                            return nodPipe;
                        }
                    };

                    AddNodeFunc = (pipe, dvmdata_) =>
                    {
                        P_Node nod = null;
                        // A joint node is created even when no material with the saved DbID
                        // exists; in that case its DvmData is null.
                        if (dvmdata_ is Dvm_P_Joint)
                        {
                            var nodJoint = pipe.AddChild<P_Joint>();
                            var mat = Materials.Where(o_ => o_.DbID == dvmdata_.DbID).FirstOrDefault();
                            nodJoint.DvmData = mat;
                            (dvmdata_ as Dvm_P_Joint).ApplyTo(nodJoint);
                            nod = nodJoint;
                        }
                        else if (dvmdata_ is Dvm_P_MCU)
                        {
                            var dMCU = dvmdata_ as Dvm_P_MCU;

                            // MCU records are matched on DbID among HRC or MCU materials,
                            // according to their isHRC flag. EEV kits and headers are matched on
                            // port count, and indoors on ID. When nothing matches, a blank node
                            // takes the place of the record, its subtree is not walked, and the
                            // restored check results are marked invalid.
                            if(dMCU.isHRC)
                            {
                                var hrcMat = Materials.Where(o_ => o_.IsHRC).Where(o_ => o_.DbID == dvmdata_.DbID).FirstOrDefault();
                                if (hrcMat != null)
                                {
                                    var nodMCU = pipe.AddChild<P_HRC>();
                                    (dvmdata_ as Dvm_P_MCU).ApplyTo(nodMCU);

                                    nodMCU.DvmData = hrcMat;
                                    nod = nodMCU;
                                }
                                else
                                {
                                    systemcheckInvalid = true;
                                    pipe.AddChild<P_BlankNode>();
                                }
                            }
                            else
                            {
                                var mcuMat = Materials.Where(o_ => o_.IsMCU).Where(o_ => o_.DbID == dvmdata_.DbID).FirstOrDefault();
                                if (mcuMat != null)
                                {
                                    var nodMCU = pipe.AddChild<P_MCU>();
                                    (dvmdata_ as Dvm_P_MCU).ApplyTo(nodMCU);

                                    nodMCU.DvmData = mcuMat;
                                    nod = nodMCU;
                                }
                                else
                                {
                                    systemcheckInvalid = true;
                                    pipe.AddChild<P_BlankNode>();
                                }
                            }                       
                        }
                        else if (dvmdata_ is Dvm_P_EEVKit)
                        {
                            var eevkitMat = Materials.Where(o_ => o_.IsEEVKit).Where(o_ => o_.PortCount == (dvmdata_ as Dvm_P_EEVKit).PortCount).FirstOrDefault();
                            if (eevkitMat != null)
                            {
                                var nodEEVKit = pipe.AddChild<P_EEVKit>();
                                nodEEVKit.DvmData = eevkitMat;
                                (dvmdata_ as Dvm_P_EEVKit).ApplyTo(nodEEVKit);

                                nod = nodEEVKit;
                            }
                            else
                            {
                                systemcheckInvalid = true;
                                pipe.AddChild<P_BlankNode>();
                            }
                        }
                            else if (dvmdata_ is Dvm_P_Header)
                        {
                            var headerMat = Materials.Where(o_ => o_.IsHeader).Where(o_ => o_.PortCount == (dvmdata_ as Dvm_P_Header).PortCount).FirstOrDefault();
                            
                            if (headerMat != null)
                            {
                                var nodHeader = pipe.AddChild<P_Head>();
                                nodHeader.DvmData = headerMat;
                                (dvmdata_ as Dvm_P_Header).ApplyTo(nodHeader);

                                nod = nodHeader;
                            }
                            else
                            {
                                systemcheckInvalid = true;
                                pipe.AddChild<P_BlankNode>();
                            }
                        }
                        else if (dvmdata_ is Dvm_P_Indoor)
                        {
                            var indoor = InDoors.Where(o_ => o_.ID == dvmdata_.ID).FirstOrDefault();
                            if (indoor != null)
                            {
                                var nodIndoor = pipe.AddChild<P_InDoor>();
                                nodIndoor.DvmData = indoor;
                                (dvmdata_ as Dvm_P_Indoor).ApplyTo(nodIndoor);

                                nod = nodIndoor;
                            }
                            else
                            {
                                systemcheckInvalid = true;
                                pipe.AddChild<P_BlankNode>();
                            }
                        }
                        else if (dvmdata_ is Dvm_P_Blank)
                        {
                            // A blank record becomes a placeholder, but nod stays null, so nothing
                            // below a blank is rebuilt.
                            pipe.AddChild<P_BlankNode>();
                        }

                        // Recurses into the child's own saved pipes in port order.
                        if (nod != null && parent_pipe_table.ContainsKey(dvmdata_.ID))
                        {
                            foreach (var p in parent_pipe_table[dvmdata_.ID])
                            {
                                AddPipeFunc(nod, p);
                            }
                        }
                        return nod;
                    };

                    try
                    {

                        // The rebuild runs inside one transaction, in this order: outdoor node,
                        // saved outdoor settings, modules with their saved data, the pipe tree
                        // from the root pipe, then the saved out-pipe and T-joint data. A failure
                        // aborts the transaction and rethrows to the outer catch, which logs it.
                        Document.Clear();
                        Document.BeginTransaction();

                        var nodOutDoor = Document.AddElement<P_OutDoor>("OutDoor");
                        nodOutDoor.DvmData = OutDoor;

                        dvm_outdoor.ApplyTo(nodOutDoor);

                        AddModules(nodOutDoor, modules);

                        AddPipeFunc(nodOutDoor, outdoorPipe);

                        ApplyModuleInfos(tJoints, out_pipes);
                        Document.EndTransaction();

                        // After a manual rebuild the document is only checked against the saved
                        // lists, not rewritten; any mismatch sets the invalid flag.
                        ApplySystemCheckInvalid(nodeTable,                        
                            joints, headers, eevkits, mcus, pipes, ref systemcheckInvalid);
                    }
                    catch (Exception e)
                    {
                        Document.AbortTransaction();
                        throw e;
                    }
                }
                catch (Exception e)
                {
                    DVMService.Instance.WriteException(e);
                }
            }
            finally
            {
                // Runs on every path, including early returns and logged failures. Saved results
                // are restored only when some were saved and nothing marked them invalid. If the
                // file had no check section, the state becomes false and the service is told the
                // system is unchecked. If the section existed but was marked invalid, the check
                // state is left unchanged here.
                isReadPipingLayoutXml = false;
                Document.ClearUndoStack();

                if(!systemcheckInvalid && sysCheckResults != null && sysCheckResults.Count > 0)
                {                       
                    SystemCheckResults = sysCheckResults;
                    Report.ReadXml(xReport);
                    IsSystemChecked = true;                        
                }
                // Raised only when the file had a check section; it reports whether results are
                // now held.
                if(AfterSystemChecked!=null && sysCheckResults != null)
                    AfterSystemChecked(this, !(SystemCheckResults == null));
                //System Check Results are not valid....
                if (sysCheckResults == null)
                {
                    SystemCheckResults = null;
                    Report.Clear();
                    IsSystemChecked = false;
                    PipingService.Instance.InvokeAfterSystemUnChecked(this);
                }

                ZoomFit();
                LogService.AppendLog("ReadPipingLayoutXml()  " + (DateTime.Now - startDt));
            }
        }

        /// <summary>
        /// Lays saved records onto a regenerated document by position. It walks Document.Elements
        /// in order and gives the n-th element of each kind the n-th saved record of that kind,
        /// while outdoor and indoor nodes are matched by ID. Counters start at -1, so after n
        /// matching elements a counter equals n - 1. With 3 saved pipes and 4 pipe elements,
        /// pipecnt ends at 3, the fourth pipe gets no data, and the run is marked invalid.
        /// </summary>
        void ApplyDvm_P_Datas(Dictionary<int, DvmData> nodeTable,
            List<Dvm_P_Module> modules,
            List<Dvm_P_Joint> joints, List<Dvm_P_Header> headers,
            List<Dvm_P_EEVKit> eevkits, List<Dvm_P_MCU> mcus,
            List<Dvm_P_Pipe> pipes, ref bool isSystemCheckInvalid)
        {
            Document.BeginTransaction();
            int p_eevkitcnt = -1;
            int p_mcucnt = -1;
            int p_jointcnt = -1;
            int p_headercnt = -1;
            int pipecnt = -1;
            int modcnt = -1;
            foreach (var el in Document.Elements)
            {
                // Module nodes are tested first, so the outdoor branch below never receives a
                // module node.
                if (el is P_OutDoorModule)
                {
                    modcnt++;
                    var mel = el as P_OutDoorModule;
                    if (modcnt < modules.Count) modules[modcnt].ApplyTo(mel);
                }
                else if (el is P_OutDoor)
                {
                    var output_outdoor = el as P_OutDoor;
                    if (nodeTable.ContainsKey(output_outdoor.DvmData.ID)) (nodeTable[output_outdoor.DvmData.ID] as Dvm_P_Outdoor).ApplyTo(output_outdoor);
                    else if (el.GetType() != typeof(P_OutDoorModule))
                    {
                        isSystemCheckInvalid = true;
                    }
                }
                else if (el is P_InDoor)
                {
                    var indoor = el as P_InDoor;
                    if (nodeTable.ContainsKey(indoor.DvmData.ID)) (nodeTable[indoor.DvmData.ID] as Dvm_P_Indoor).ApplyTo(indoor);
                    else
                    {
                        isSystemCheckInvalid = true;
                    }
                }
                else if (el.GetType() == typeof(P_Pipe))
                {
                    pipecnt++;
                    if (pipecnt < pipes.Count) pipes[pipecnt].ApplyTo(el as P_Pipe);
                    else
                    {
                        isSystemCheckInvalid = true;
                    }
                }
                else if (el.GetType() == typeof(P_DoasPipe))
                {
                    pipecnt++;
                    if (pipecnt < pipes.Count) pipes[pipecnt].ApplyTo(el as P_Pipe);
                    else
                    {
                        isSystemCheckInvalid = true;
                    }
                }
                else if (el is P_Joint)
                {
                    p_jointcnt++;
                    if (p_jointcnt < joints.Count) joints[p_jointcnt].ApplyTo(el as P_Joint);
                    else
                    {
                        isSystemCheckInvalid = true;
                    }
                }
                else if (el is P_Head)
                {
                    p_headercnt++;
                    if (p_headercnt < headers.Count) headers[p_headercnt].ApplyTo(el as P_Head);
                    else
                    {
                        isSystemCheckInvalid = true;
                    }
                }
                else if (el is P_EEVKit)
                {
                    p_eevkitcnt++;
                    if (p_eevkitcnt < eevkits.Count) eevkits[p_eevkitcnt].ApplyTo(el as P_EEVKit);
                    else
                    {
                        isSystemCheckInvalid = true;
                    }
                }
                else if (el is P_MCU)
                {
                    p_mcucnt++;
                    if (p_mcucnt < mcus.Count) mcus[p_mcucnt].ApplyTo(el as P_MCU);
                    else
                    {
                        isSystemCheckInvalid = true;
                    }
                }
            }
            // Count mismatches in either direction are logged. The assignment inside the following
            // condition folds them into the ref flag; the block after it is empty, so that
            // assignment is its only effect.
            if (pipecnt != pipes.Count - 1) LogService.AppendLog("Pipe count changed");
            if (p_jointcnt != joints.Count - 1) LogService.AppendLog("Joint count changed");
            if (p_headercnt != headers.Count - 1) LogService.AppendLog("Head count changed");
            if (p_eevkitcnt != eevkits.Count - 1) LogService.AppendLog("eevkit count changed");
            if (p_mcucnt != mcus.Count - 1) LogService.AppendLog("mcu count changed");
            if (!(isSystemCheckInvalid= (isSystemCheckInvalid || 
                !(pipecnt==pipes.Count-1) ||
                !(p_jointcnt==joints.Count-1) ||
                !(p_headercnt== headers.Count - 1) ||
                !(p_eevkitcnt== eevkits.Count - 1) ||
                !(p_mcucnt == mcus.Count - 1))))
            { }
            Document.EndTransaction();
        }



        /// <summary>
        /// Makes the same walk as ApplyDvm_P_Datas without applying anything. It checks that every
        /// outdoor and indoor ID was saved and that no kind has more elements than saved records,
        /// then folds count mismatches into the flag. P_DoasPipe elements are not counted here.
        /// </summary>
        void ApplySystemCheckInvalid(Dictionary<int, DvmData> nodeTable,           
            List<Dvm_P_Joint> joints, List<Dvm_P_Header> headers,
            List<Dvm_P_EEVKit> eevkits, List<Dvm_P_MCU> mcus,
            List<Dvm_P_Pipe> pipes, ref bool isSystemCheckInvalid)
        {
            Document.BeginTransaction();
            int p_eevkitcnt = -1;
            int p_mcucnt = -1;
            int p_jointcnt = -1;
            int p_headercnt = -1;
            int pipecnt = -1;
            foreach (var el in Document.Elements)
            {
                if (el is P_OutDoor && el.GetType()!=typeof(P_OutDoorModule))
                {
                    var output_outdoor = el as P_OutDoor;
                    if (!nodeTable.ContainsKey(output_outdoor.DvmData.ID))
                    {
                        isSystemCheckInvalid = true;
                    }
                }
                else if (el is P_InDoor)
                {
                    var indoor = el as P_InDoor;
                    if (!nodeTable.ContainsKey(indoor.DvmData.ID))
                    {
                        isSystemCheckInvalid = true;
                    }
                }
                else if(el.GetType()==typeof(P_Pipe))
                {
                    pipecnt++;
                    if (pipecnt >= pipes.Count)
                    {
                        isSystemCheckInvalid = true;
                    }
                }
                else if (el is P_Joint)
                {
                    p_jointcnt++;
                    if (p_jointcnt >= joints.Count)
                    {
                        isSystemCheckInvalid = true;
                    }
                }
                else if (el is P_Head)
                {
                    p_headercnt++;
                    if (p_headercnt >= headers.Count)
                    {
                        isSystemCheckInvalid = true;
                    }
                }                
                else if (el is P_EEVKit)
                {
                    p_eevkitcnt++;
                    if (p_eevkitcnt >= eevkits.Count)
                    {
                        isSystemCheckInvalid = true;
                    }
                }
                else if (el is P_MCU)
                {
                    p_mcucnt++;
                    if (p_mcucnt >= mcus.Count)
                    {
                        isSystemCheckInvalid = true;
                    }
                }
            }
            if (pipecnt != pipes.Count - 1) LogService.AppendLog("Pipe count changed");
            if (p_jointcnt != joints.Count - 1) LogService.AppendLog("Joint count changed");
            if (p_headercnt != headers.Count - 1) LogService.AppendLog("Head count changed");
            if (p_eevkitcnt != eevkits.Count - 1) LogService.AppendLog("eevkit count changed");
            if (p_mcucnt != mcus.Count - 1) LogService.AppendLog("mcu count changed");
            if (!(isSystemCheckInvalid = (isSystemCheckInvalid ||
                !(pipecnt == pipes.Count - 1) ||
                !(p_jointcnt == joints.Count - 1) ||
                !(p_headercnt == headers.Count - 1) ||
                !(p_eevkitcnt == eevkits.Count - 1) ||
                !(p_mcucnt == mcus.Count - 1)))) {  }
            Document.EndTransaction();
        }

        /// <summary>
        /// Copies saved out-pipe and T-joint data onto the module section by position, after
        /// sorting the document nodes by PipeIndex and by Index. Extra records or extra nodes on
        /// either side are left untouched.
        /// </summary>
        void ApplyModuleInfos(List<Dvm_P_TJoint> tjoints, List<Dvm_P_Outdoor_Pipe> outpipes)
        {
            if (outpipes.Count>0)
            {
                var nodes = Document.Elements.Where(o_ => o_ is P_OutPipe).Cast<P_OutPipe>().OrderBy(o_=>o_.PipeIndex).ToList();

                for (int i = 0; i < outpipes.Count && i < nodes.Count; i++)
                {
                    var nodPipe = nodes[i];
                    var dummy = outpipes[i];
                    dummy.ApplyTo(nodPipe);
                }
            }
            if (tjoints.Count > 0)
            {
                var nodes = Document.Elements.Where(o_ => o_ is P_TJoint).Cast<P_TJoint>().OrderBy(o_=>o_.Index).ToList();

                for (int i = 0; i < tjoints.Count && i < nodes.Count; i++)
                {
                    var jointNode = nodes[i];
                    var jointDummy = tjoints[i];
                    jointDummy.ApplyTo(jointNode);
                }

            }
        }

        /// <summary>
        /// if outdoor class type is FJM, applies the read pipe data to the pipes of the outdoor node.
        /// </summary>
        private void SetFJM(List<Dvm_P_Pipe> pipes)
        {
            if (OutDoor.Class == "FJM")
            { 
                // The saved pipes are taken in file order, not grouped by parent, and pairing
                // stops at the shorter of the two lists.
                List<P_Pipe> outdoorpipes = OutDoorNode.Children.Where(o => o is P_Pipe).Cast<P_Pipe>().ToList();
                for (int i=0; i<outdoorpipes.Count && i<pipes.Count; i++)
                {
                    pipes[i].ApplyTo(outdoorpipes[i]);
                }
            }
        }

        #endregion

        #endregion

        #region RemoveEmpty
        /// <summary>
        /// A node counts as empty when it is a blank placeholder or a material with no children.
        /// Null and deleted nodes, and T-joints, never count as empty.
        /// </summary>
        Func<P_Node, bool> isEmptyNode = o_ =>
        {
            if (o_ == null || o_.IsDeleted) return false;
            else if (o_ is P_BlankNode) return true;
            else if (o_ is P_TJoint) return false;
            else if ((o_ is P_Material) && o_.Children.Count() == 0) return true;
            else return false;
        };

        /// <summary>
        /// A joint other than a T-joint with exactly one child only passes the flow through, so it
        /// can be collapsed.
        /// </summary>
        Func<P_Node, bool> isSingleChildJoint = o_ =>
        {
            if (!(o_ is P_Joint) || o_ is P_TJoint) return false;
            else return o_.Children.Count() == 1;
        };


        /// <summary>
        /// Makes three passes, each over a list copied before any deletion. The first removes empty
        /// nodes, and each removal may cascade upwards. The second collapses joints left with one
        /// child. The third deletes pipes missing either end.
        /// </summary>
        internal void RemoveEmptyNodes()
        {
            foreach (var node in Document.Elements.Where(o_ => o_ is P_Node).Cast<P_Node>().Where(o_ => isEmptyNode(o_)).ToList())
                RemoveEmptyNode(node);

            foreach (var node in Document.Elements.Where(o_ => isSingleChildJoint(o_ as P_Node)).Cast<P_Joint>().ToList())
                RemoveSingleChildJoint(node);

            foreach (var elem in Document.Elements.Where(o_ => o_ is P_Pipe).Cast<P_Pipe>().Where(o_ => o_.From == null || o_.To == null).ToList())
                elem.Delete();
        }

        /// <summary>
        /// Reconnects the joint's downstream node to the pipe that fed the joint, then deletes the
        /// joint. Requires the joint to have an input pipe and at least one output pipe.
        /// </summary>
        internal void RemoveSingleChildJoint(P_Joint joint)
        {
            var inPipe = joint.InputPipe;
            var outPipe = joint.OutputPipes.FirstOrDefault();

            var outNode = outPipe.To;

            outNode.Parent = inPipe;
            inPipe.To = outNode;

            joint.Delete();
        }

        internal void RemoveEmptyNode(P_Node emptyNode)
        {
            // Skips nodes already removed by an earlier cascade, which the list copied in
            // RemoveEmptyNodes can still contain.
            if (emptyNode.IsDeleted) return;

            var ipipe = emptyNode.InputPipe;
            var iparent = ipipe.Parent as P_Node;

            // Removes the node together with its input pipe, then checks the parent again. A blank
            // placeholder that was the only child of a material therefore removes that material
            // too, and a joint left with one branch is collapsed.
            emptyNode.Delete();
            ipipe.Delete();

            if (isEmptyNode(iparent))
                RemoveEmptyNode(iparent);
            else if (isSingleChildJoint(iparent))
                RemoveSingleChildJoint(iparent as P_Joint);
        }
        #endregion
    }
}
