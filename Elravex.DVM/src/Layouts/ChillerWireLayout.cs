/*
 * Builds the wiring diagram for a chiller from the piping layout's outdoor node. Reset clears the
 * wiring document and recreates everything inside one transaction. It adds a W_Chiller node, a
 * leakage breaker and power line for the chiller or for each of its modules, and the FCUs taken
 * from the piping node's children, laid out in a row. Remotes are added where FCUs have them.
 * Afterwards the undo stack is cleared, and change notifications and zoom-to-fit run whether or
 * not the build succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravex.DVM.Datas.PipingLayout;
using Elravex.DVM.Services;

namespace Elravex.DVM.Layouts
{
    public class ChillerWireLayout: WireLayout
    {
        List<Dvm_P_FCU> m_FCUs;
        /// <summary>
        /// The typed accessors cast with as, so each returns null when the outdoor data, layout or
        /// node is not the chiller kind.
        /// </summary>
        public Datas.DvmChiller DvmChiller
        {
            get
            {
                return this.OutDoorLayout.OutDoor as Datas.DvmChiller;
            }
        }
        public ChillerLayout ChillerLayout
        {
            get
            {
                return this.OutDoorLayout as ChillerLayout;
            }
        }

        public Models.Wiring.W_Chiller ChillerNode
        {
            get
            {
                return this.OutDoorNode as Models.Wiring.W_Chiller;
            }
            set
            {
                this.OutDoorNode = value;
            }
        }
        /// <summary>
        /// Only FCUs whose data reports a remote controller get a W_Remote child and a wire to it.
        /// </summary>
        protected void AddRemote(Models.Wiring.W_FCU fcu)
        {
            if (fcu.DvmFCU.HasRemocon)
            {
                Models.Wiring.W_Remote remote = fcu.AddChild<Models.Wiring.W_Remote>();
                this.AddWire(fcu, remote);
            }
        }

        public List<Dvm_P_FCU> FCUs
        {
            get { return m_FCUs; }
            set { m_FCUs = value; }
        }
        public override void Reset()
        {
            LogService.WriteLog("ChillerWireLayout.Reset()");
            DateTime dt = DateTime.Now;
            try
            {
                // Builds rebuild everything from scratch, so the item list is replaced rather than
                // trimmed.
                m_isInvalid = false;
                Items = new List<W_TreeItem>();

                var pipeOut = this.ChillerLayout.PipeLayout.OutDoorNode;

                this.Document.Clear();
                // Every element below is created inside this transaction. On an exception it is
                // aborted, so a partly built diagram is rolled back instead of left in place.
                this.Document.BeginTransaction();
                try
                {
                    // Out-door node.
                    var m_nodeHash = new Dictionary<int, Models.Wiring.W_Node>();
                    var oldOdu = Document.AddElement<Models.Wiring.W_Chiller>("OutDoor");
                    this.OutDoorNode = oldOdu;
                    oldOdu.DvmData = this.OutDoor;
                    oldOdu.P_Node = pipeOut;
                    m_nodeHash[this.OutDoor.Handle] = oldOdu;

                    var modules = this.OutDoorLayout.Modules;
                    Models.Wiring.W_ChillerModule oduModCurrent = null;
                    Models.Wiring.W_ChillerModule oduModFirst = null;

                    // With no modules, a single breaker powers the chiller node itself.
                    if (modules.Count == 0)
                    {
                        Models.Wiring.W_LeakageBreaker breaker = oldOdu.AddChild<Models.Wiring.W_LeakageBreaker>();
                        breaker.Power = oldOdu.Power;
                        this.AddPowerLine(breaker, oldOdu);
                    }
                    else
                    {
                        foreach (var module in modules)
                        {
                            // Each layout module is matched to the piping child whose DvmData is
                            // that same module. A module with no piping counterpart gets no node,
                            // breaker or wire.
                            var oduMod = pipeOut.Children.OfType<Models.Piping.P_ChillerModule>()
                                .Where(o_ => o_.DvmData == module).FirstOrDefault();
                            if (oduMod == null) continue;

                            Models.Wiring.W_ChillerModule m2 = oldOdu.AddChild<Models.Wiring.W_ChillerModule>(module);

                            oduModFirst = oduModFirst ?? m2;

                            m2.P_Node = oduMod;
                            m_nodeHash[module.Handle] = m2;

                            Models.Wiring.W_LeakageBreaker breaker = oldOdu.AddChild<Models.Wiring.W_LeakageBreaker>();
                            breaker.Power = m2.Power;
                            this.AddPowerLine(breaker, m2);

                            // Modules are chained in order: each new module is wired to the
                            // previous one. For modules A, B and C this gives the wires B–A and
                            // C–B.
                            if (oduModCurrent != null)
                                this.AddWire(m2, oduModCurrent);
                            oduModCurrent = m2;
                        }
                    }

                    double OUTDOOR_W = Services.WiringService.INDOOR_WIDTH;
                    double OTTDOOR_SPAN = Services.WiringService.INDOOR_INDOOR_SPAN;
                    double OUTDOOR_IN_VT_SPAN = Services.WiringService.OUTDOOR_INDOOR_VT_SPAN;
                    double OUTDOOR_IN_HR_SPAN = Services.WiringService.OUTDOOR_INDOOR_HR_SPAN;
                    double OUTDOOR_H = Services.WiringService.OUTDOOR_MODULE_HEIGHT;
                    double OUTDOOR_VMARGIN = Services.WiringService.OUTDOOR_MODULE_VERT_MARGIN;

                    double x = 0;
                    // FCUs sit in one row below the outdoor unit: y is fixed and x steps by
                    // INDOOR_WIDTH plus INDOOR_INDOOR_SPAN. With a width of W and a span of S,
                    // three FCUs land at x = 0, W+S and 2(W+S), with Addr 0, 1 and 2.
                    double y = OUTDOOR_IN_VT_SPAN + Services.WiringService.OUTDOOR_HEIGHT;

                    var indoors = this.FCUs ?? new List<Dvm_P_FCU>();

                    int fcu_id = 0;
                    foreach (var pIndoor in pipeOut.Children.OfType<Models.Piping.P_FCU>())
                    {
                        Models.Wiring.W_FCU newIndoor = oldOdu.AddChild<Models.Wiring.W_FCU>(pIndoor.DvmFCU);
                        newIndoor.P_Node = pIndoor;
                        newIndoor.LocX = x;
                        newIndoor.LocY = y;
                        newIndoor.Addr = fcu_id++;
                        this.AddRemote(newIndoor);
                        x += OUTDOOR_W + OTTDOOR_SPAN;

                    }

                    this.Document.EndTransaction();
                }
                catch (Exception ex)
                {
                    DVMService.Instance.WriteException(ex);
                    this.Document.AbortTransaction();
                }
                finally
                {
                    // Runs after both commit and abort, so a reset is never undoable and no undo
                    // entries survive from the earlier diagram.
                    this.Document.ClearUndoStack();
                }


                // Reached even when the build aborted, so views still refresh and fit to whatever
                // the document holds.
                this.InvokeDocumentChanged();
                ZoomFit();
                this.InvokePropertyChanged("Label");
            }
            catch (Exception ex)
            {
                DVMService.Instance.WriteException(ex);
            }
            finally
            {
                // Logs the time Reset took, whether or not it threw.
                LogService.AppendLog($"ChillerWireLayout.Reset() {DateTime.Now - dt}");
            }

        }
    }
}
