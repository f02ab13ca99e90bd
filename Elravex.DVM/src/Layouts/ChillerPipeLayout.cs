/*
 * Builds and saves the piping diagram for a chiller outdoor unit, held in a document of P_ nodes.
 * Reset rebuilds the document inside a transaction. It either draws an automatic chain of modules,
 * joints and pipes that ends at the chiller, or a manual start with one blank module slot.
 * ReadPipingLayoutXml first parses saved module, joint, pipe and FCU records. It then either
 * redraws automatically and lays the saved values over the new nodes by position, or rebuilds the
 * saved graph through AddModules. WirtePipingLayoutXml walks the document in row and column order,
 * numbers each unit from a shared counter, and writes pipes that refer to those numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Elravex.DVM.Models;
using Elravex.DVM.Models.Piping;
using Elravex.DVM.Datas;
using Core.Documents;
using System.Xml.Linq;
using Elravex.DVM.Datas.PipingLayout;
using Elravex.DVM.Services;

namespace Elravex.DVM.Layouts
{
    /// <summary>
    /// Pipe layout for a chiller. The chiller, its layout and the root document node are not stored
    /// here; they are reached by casting base layout members or by looking them up in the document.
    /// </summary>
    public class ChillerPipeLayout : PipeLayout
    {
        /// <summary>
        /// Yields null when the base OutDoor is not a DvmChiller, because of the as cast;
        /// ChillerLayout below behaves the same way for OutDoorLayout.
        /// </summary>
        public DvmChiller DvmChiller { get { return (OutDoorLayout.OutDoor as DvmChiller); } }
        public ChillerLayout ChillerLayout { get { return (OutDoorLayout as ChillerLayout); } }
        /// <summary>
        /// Looks up the root node stored under the key "OutDoor". Reset and AddModules create it
        /// with that key, so it exists only after one of them has run.
        /// </summary>
        public P_Chiller ChillerNode { get { return Document.Element<P_Chiller>("OutDoor"); } }

        /// <summary>
        /// Both drawing modes are allowed, so the mode corrections in Reset and the CanManual
        /// fallback in ReadPipingLayoutXml never switch modes for this class.
        /// </summary>
        public override bool CanAuto { get { return true; } }
        public override bool CanManual { get { return true; } }

        /// <summary>
        /// Builds a new filtered list on every access, so callers get a snapshot rather than a live
        /// view.
        /// </summary>
        public List<DvmChillerModule> ChillerModules { get { return OutDoorLayout.Modules.OfType<DvmChillerModule>().ToList(); } }
        /// <summary>
        /// Looks for a module node whose DvmData is the given chiller module, compared by
        /// reference.
        /// </summary>
        public bool IsModuleUsed(DvmChillerModule chillerModule)
        {
            P_ChillerModule moduleNode = Document.Elements.OfType<P_ChillerModule>().Where(o_ => o_.DvmData == chillerModule).FirstOrDefault();
            return (moduleNode != null);
        }

        /// <summary>
        /// Reads as checked only when no chiller module has IsUsed false, so an empty module list
        /// gives true. The setter passes the value to the base, and the getter ignores it.
        /// </summary>
        public override bool? IsSystemChecked
        {
            get { return ChillerModules.Where(o_ => o_.IsUsed == false).Count() == 0; }
            set { base.IsSystemChecked = value; }
        }

        /// <summary>
        /// Rebuilds the document from scratch. The root chiller node is added first because
        /// DrawAuto and DrawManual read it back through ChillerNode. A failure is logged and the
        /// transaction aborted, not rethrown. The undo stack is cleared in every case, so the
        /// rebuild cannot be undone.
        /// </summary>
        public override void Reset()
        {
            if (CanAuto == false && DrawingMode == DrawingModes.Auto) DrawingMode = DrawingModes.Manual;
            if (CanManual == false && DrawingMode == DrawingModes.Manual) DrawingMode = DrawingModes.Auto;

            Document.Clear();
            Document.BeginTransaction();
            try
            {
                P_Chiller chiller = Document.AddElement<P_Chiller>("OutDoor");
                chiller.DvmData = OutDoor;

                if (DrawingMode == DrawingModes.Auto)
                    DrawAuto();
                else
                    DrawManual();

                Document.EndTransaction();
            }
            catch (Exception e)
            {
                DVMService.Instance.WriteException(e);
                Document.AbortTransaction();
            }
            finally
            {
                Document.ClearUndoStack();
            }

            // Outside an XML read the wire layout's FCU list is dropped. ReadPipingLayoutXml sets
            // this flag during a read so that the list is kept.
            if (isReadPipingLayoutXml == false)
            {
                (ChillerLayout.WireLayout as ChillerWireLayout).FCUs = null;
            }

            // After-reset handlers run once the transaction has closed, and only then is the view
            // fitted and a change of Label raised.
            InvokeAfterReset();
            ZoomFit();
            InvokePropertyChanged("Label");
        }

        #region Piping Layout
        /// <summary>
        /// Recreates a saved manual graph. NodeTable maps each saved ID to the node created for it,
        /// so every node is added before the pipes that link them. Each saved module takes the
        /// first unclaimed live module with the same DbID and Model, and that match is removed so
        /// no two records bind one module. Example: with live A and B alike, the first record takes
        /// A, the second takes B, and a third is skipped.
        /// </summary>
        private void AddModules(Dvm_P_Chiller dmv_p_chiller
            , List<Dvm_P_ChillerModule> dvm_p_chiller_modules
            , List<Dvm_P_ChillerJoint> dvm_p_joints
            , List<Dvm_P_ChillerPipe> dvm_p_pipes
            , List<Dvm_P_FCU> dvm_p_fcus)
        {
            Dictionary<int, P_Node> NodeTable = new Dictionary<int, P_Node>();

            P_Chiller chiller = Document.AddElement<P_Chiller>("OutDoor");
            dmv_p_chiller.ApplyTo(chiller);
            chiller.DvmData = ChillerLayout.DvmChiller;
            NodeTable[dmv_p_chiller.ID] = chiller;

            List<DvmChillerModule> modules = ChillerLayout.ChillerModules.ToList();

            for (int i = 0; i < dvm_p_chiller_modules.Count; i++)
            {
                var dvm_p_module = dvm_p_chiller_modules[i];

                // index points at the matched position only when found is set; if the loop runs
                // out, it rests on the last item and is not used.
                int index = -1;
                bool found = false;
                foreach (var module in modules)
                {
                    index++;
                    if (module.DbID == dvm_p_module.DbID && module.Model == dvm_p_module.Model)
                    {
                        found = true;
                        break;
                    }
                }
                if (found == false)
                {
                    continue;
                }
                else
                {
                    var iModule = modules[index];
                    modules.RemoveAt(index);

                    P_ChillerModule mod = chiller.AddChild<P_ChillerModule>();
                    dvm_p_module.ApplyTo(mod);
                    mod.DvmData = iModule;
                    NodeTable[dvm_p_module.ID] = mod;
                }
            }

            // Joints are not matched against live data; every saved joint becomes a new child of
            // the chiller.
            for (int i = 0; i < dvm_p_joints.Count; i++)
            {
                var dvm_p_joint = dvm_p_joints[i];

                P_ChillerJoint joint = chiller.AddChild<P_ChillerJoint>();
                dvm_p_joint.ApplyTo(joint);
                NodeTable[dvm_p_joint.ID] = joint;
            }

            for (int i = 0; i < dvm_p_pipes.Count; i++)
            {
                var dvm_p_pipe = dvm_p_pipes[i];

                // Both pipe endpoints are looked up by saved ID. A pipe whose endpoints were not
                // added to NodeTable above is left out.
                P_Node pNode, cNode;
                if (!NodeTable.TryGetValue(dvm_p_pipe.pid, out pNode) || !NodeTable.TryGetValue(dvm_p_pipe.cid, out cNode)) continue;

                // The pipe hangs under its From node as a child.
                P_ChillerPipe pipe = pNode.AddChild<P_ChillerPipe>();
                pipe.From = pNode;
                pipe.To = cNode;
                dvm_p_pipe.ApplyTo(pipe);
            }

            for (int i = 0; i < dvm_p_fcus.Count; i++)
            {
                var dvm_p_fcu = dvm_p_fcus[i];

                // Saved FCUs are bound to live FCUs by ID, and a saved FCU with no live
                // counterpart is dropped.
                DvmFCU fcu = ChillerLayout.FCUs.Where(o_ => o_.ID == dvm_p_fcu.ID).FirstOrDefault();
                if (fcu == null) continue;

                P_FCU pFcu = chiller.AddChild<P_FCU>();
                pFcu.DvmFCU = fcu;
                dvm_p_fcu.ApplyTo(pFcu);
            }

            // Runs once, after every module, joint, pipe and FCU has been added.
            chiller.UpdateModuleBlanks();
        }
        /// <summary>
        /// Lays modules left to right on row 0 and links them into one chain that ends at the
        /// chiller. From the second module on, a joint sits in that module's column. The previous
        /// joint, or the first module when there is no joint yet, pipes into it, and so does the
        /// new module. Example with M0, M1, M2: joints J1 and J2 sit at columns 1 and 2, giving the
        /// pipes M0→J1, M1→J1, J1→J2, M2→J2 and J2→chiller.
        /// </summary>
        private void DrawAuto()
        {
            P_Chiller chiller = ChillerNode;

            int i = 0;
            P_ChillerModule lastModule = null;
            P_ChillerJoint lastJoint = null;

            foreach (var chillerModule in ChillerLayout.ChillerModules)
            {
                P_ChillerModule module = chiller.AddChild<P_ChillerModule>();
                module.DvmData = chillerModule;
                module.Column = i++;
                module.Row = 0;

                P_ChillerJoint joint = null;
                if (lastModule != null)
                {
                    joint = chiller.AddChild<P_ChillerJoint>();
                    joint.Column = module.Column;
                    joint.Row = 0;

                    P_ChillerPipe _pipe = null;
                    if (lastJoint != null) {
                        _pipe = lastJoint.AddChild<P_ChillerPipe>();
                        _pipe.From = lastJoint;
                        _pipe.To = joint;
                    }
                    else {
                        _pipe = lastModule.AddChild<P_ChillerPipe>();
                        _pipe.From = lastModule;
                        _pipe.To = joint;
                    }

                    P_ChillerPipe pipe = module.AddChild<P_ChillerPipe>();
                    pipe.From = module;
                    pipe.To = joint;
                }

                lastModule = module;
                lastJoint = joint;
            }

            // With one module there is no joint, so the module pipes straight to the chiller; with
            // no modules, no final pipe is drawn.
            P_ChillerPipe lastPipe = null;
            if (lastJoint != null) {
                lastPipe = lastJoint.AddChild<P_ChillerPipe>();
                lastPipe.From = lastJoint;
                lastPipe.To = chiller;
            }
            else if (lastModule != null) {
                lastPipe = lastModule.AddChild<P_ChillerPipe>();
                lastPipe.From = lastModule;
                lastPipe.To = chiller;
            }

            // Only FCUs flagged with fcuKit get a node.
            foreach (var dvmFCU in ChillerLayout.FCUs.Where(o_ => o_.fcuKit == true))
            {
                P_FCU fcu = chiller.AddChild<P_FCU>(dvmFCU);
            }
        }
        /// <summary>
        /// Starts the manual layout with one blank module slot, added only when the base Modules
        /// list is not empty, plus a node for each kit FCU.
        /// </summary>
        private void DrawManual()
        {
            P_Chiller chiller = ChillerNode;

            if (Modules.Count > 0)
            {
                P_ChillerModuleBlank node = chiller.AddChild<P_ChillerModuleBlank>();
            }

            foreach (DvmFCU dvmFCU in ChillerLayout.FCUs.Where(o_ => o_.fcuKit == true))
            {
                P_FCU fcu = chiller.AddChild<P_FCU>(dvmFCU);
            }
        }
        #endregion

        #region Read Piyping Layout
        /// <summary>
        /// Parses the saved outdoor element into plain Dvm_P records first and builds document
        /// nodes only afterwards. Elements are matched by local name, so any namespace is accepted.
        /// The flag keeps Reset from dropping the wire layout's FCUs. The finally block clears it,
        /// clears undo history and zooms even when parsing fails. Exceptions are logged, not
        /// rethrown.
        /// </summary>
        internal override void ReadPipingLayoutXml(XElement xOutDoor)
        {
            LogService.WriteLog("ReadPipingLayoutXml");

            isReadPipingLayoutXml = true;

            DateTime dt = DateTime.Now;

            // Maps saved IDs to the chiller and FCU records, so that ApplyDvm_P_Data can find the
            // saved record for each live node.
            Dictionary<int, DvmData> nodeTable = new Dictionary<int, DvmData>();

            List<Dvm_P_ChillerModule> modules = new List<Dvm_P_ChillerModule>();
            List<Dvm_P_ChillerJoint> joints = new List<Dvm_P_ChillerJoint>();
            List<Dvm_P_ChillerPipe> outpipes = new List<Dvm_P_ChillerPipe>();
            List<Dvm_P_FCU> fcus = new List<Dvm_P_FCU>();

            bool isSystemCheckInvalid = false;
            XElement xReport = null;

            Dvm_P_Chiller dvm_p_chiller = new Dvm_P_Chiller();

            try
            {
                dvm_p_chiller.ReadXml(xOutDoor);
                nodeTable[dvm_p_chiller.ID] = dvm_p_chiller;

                // Modules, joints and pipes sit under the module element, while FCUs sit under a
                // separate units element directly below the outdoor element.
                XElement xModule = xOutDoor.Elements().Where(o_ => o_.Name.LocalName == "module").FirstOrDefault();
                if (xModule != null)
                {
                    XElement xUnits = xModule.Elements().Where(o_ => o_.Name.LocalName == "units").FirstOrDefault();
                    if (xUnits != null)
                    {
                        foreach (var xElem in xUnits.Elements().Where(o_ => o_.Name.LocalName == "chiller"))
                        {
                            XElement xDvmModule = xElem as XElement;
                            Dvm_P_ChillerModule dvm_module = new Dvm_P_ChillerModule();
                            dvm_module.ReadXml(xDvmModule);
                            modules.Add(dvm_module);
                            LogService.AppendLog(dvm_module.Name);
                        }
                        foreach (var xElem in xUnits.Elements().Where(o_ => o_.Name.LocalName == "joint"))
                        {
                            XElement xJoint = xElem as XElement;
                            Dvm_P_ChillerJoint dvm_joint = new Dvm_P_ChillerJoint();
                            dvm_joint.ReadXml(xJoint);
                            joints.Add(dvm_joint);
                        }
                    }

                    XElement xPipes = xModule.Elements().Where(o_ => o_.Name.LocalName == "pipes").FirstOrDefault();
                    foreach (var xElem in xPipes.Elements().Where(o_ => o_.Name.LocalName == "chillerPipe"))
                    {
                        XElement xPipe = xElem as XElement;
                        Dvm_P_ChillerPipe dvm_pipe = new Dvm_P_ChillerPipe();
                        dvm_pipe.ReadXml(xPipe);
                        outpipes.Add(dvm_pipe);
                    }
                }

                XElement xUnits2 = xOutDoor.Elements().Where(o_ => o_.Name.LocalName == "units").FirstOrDefault();
                if (xUnits2 != null)
                {
                    foreach (var xElem in xUnits2.Elements().Where(o_ => o_.Name.LocalName == "fcu"))
                    {
                        XElement xfcu = xElem as XElement;
                        Dvm_P_FCU dvm_fcu = new Dvm_P_FCU();
                        dvm_fcu.ReadXml(xfcu);
                        fcus.Add(dvm_fcu);
                        nodeTable[dvm_fcu.ID] = dvm_fcu;
                    }
                }

                xReport = xOutDoor.Elements().Where(o_ => o_.Name.LocalName == "report").FirstOrDefault();
                // The report is read before any drawing, whichever branch follows.
                Report.ReadXml(xReport);

                // In auto mode DrawAuto redraws the diagram, and the saved joints, pipes, modules,
                // chiller and FCUs are then applied by position or ID onto the new nodes. The
                // saved links between nodes are not restored.
                if (dvm_p_chiller.IsAutoDraw == true)
                {
                    LogService.AppendLog("AutoDraw");

                    if (CanAuto == true)
                    {
                        DrawingMode = DrawingModes.Auto;
                        Reset();
                    }

                    ApplyChillerModuleInfo(joints, outpipes);
                    ApplyDvm_P_Data(nodeTable, modules, fcus, ref isSystemCheckInvalid);
                }
                else
                {
                    // Manual mode rebuilds the saved graph. The else branch is the fallback for a
                    // layout that cannot draw manually, and it runs the auto restore instead.
                    if (CanManual == true)
                    {
                        DrawingMode = DrawingModes.Manual;
                    }
                    else
                    {
                        DrawingMode = DrawingModes.Auto;
                        Reset();
                        ApplyChillerModuleInfo(joints, outpipes);
                        ApplyDvm_P_Data(nodeTable, modules, fcus, ref isSystemCheckInvalid);
                        return;
                    }

                    try
                    {
                        // Reset is not called here, so AddModules creates the root node itself. A
                        // failure aborts the transaction and passes the exception to the outer
                        // handler, which logs it.
                        Document.Clear();
                        Document.BeginTransaction();
                        AddModules(dvm_p_chiller, modules, joints, outpipes, fcus);
                        Document.EndTransaction();
                    }
                    catch (Exception e)
                    {
                        Document.AbortTransaction();
                        throw e;
                    }
                }

            }
            catch (Exception e)
            {
                DVMService.Instance.WriteException(e);
            }
            finally
            {
                isReadPipingLayoutXml = false;
                Document.ClearUndoStack();
                ZoomFit();

                LogService.AppendLog("ReadPipingLayoutXml()  " + (DateTime.Now - dt).ToString());
            }
        }
        /// <summary>
        /// Copies saved pipe and joint values onto live nodes by position. The i-th saved pipe goes
        /// to the live pipe with the i-th smallest PipeIndex, and joints are matched the same way
        /// by Index. When counts differ, only the shorter length is applied; for example, 4 saved
        /// pipes and 3 live pipes update 3.
        /// </summary>
        private void ApplyChillerModuleInfo(
              List<Dvm_P_ChillerJoint> tjoints
            , List<Dvm_P_ChillerPipe> outpipes
            )
        {
            if (outpipes.Count > 0)
            {
                List<P_ChillerPipe> outpipeList = Document.Elements.OfType<P_ChillerPipe>().OrderBy(o_ => o_.PipeIndex).ToList();
                for (int i = 0; i < outpipes.Count && i < outpipeList.Count; i++)
                {
                    outpipes[i].ApplyTo(outpipeList[i]);
                }
            }

            if (tjoints.Count > 0)
            {
                List<P_ChillerJoint> jointList = Document.Elements.OfType<P_ChillerJoint>().OrderBy(o_ => o_.Index).ToList();
                for (int i = 0; i < tjoints.Count && i < jointList.Count; i++)
                {
                    tjoints[i].ApplyTo(jointList[i]);
                }
            }
        }

        /// <summary>
        /// Walks the document elements in stored order within one transaction. The n-th module node
        /// takes the n-th saved module, so the saved order must match the order in which DrawAuto
        /// adds modules. Chiller and FCU nodes take the saved record whose ID matches their
        /// DvmData; a chiller without one can set the ref flag that marks the system check invalid.
        /// </summary>
        private void ApplyDvm_P_Data(
              Dictionary<int, DvmData> nodeTable
            , List<Dvm_P_ChillerModule> modules
            , List<Dvm_P_FCU> dvm_p_fcus
            , ref bool isSystemCheckInvalid)
        {
            Document.BeginTransaction();

            int chillerModuleIndex = -1;
            foreach (Element e in Document.Elements)
            {
                if (e is P_ChillerModule)
                {
                    chillerModuleIndex++;

                    P_ChillerModule module = (e as P_ChillerModule);
                    if (chillerModuleIndex < modules.Count)
                    {
                        modules[chillerModuleIndex].ApplyTo(module);
                    }
                    continue;
                }

                else if (e is P_Chiller)
                {
                    P_Chiller chiller = (e as P_Chiller);
                    if (nodeTable.ContainsKey(chiller.DvmData.ID))
                    {
                        (nodeTable[chiller.DvmData.ID] as Dvm_P_Chiller).ApplyTo(chiller);
                    }
                    else
                    {
                        if (e.GetType() != typeof(P_OutDoorModule)) isSystemCheckInvalid = true;
                    }
                }
                else if (e is P_FCU)
                {
                    P_FCU pFcu = (e as P_FCU);
                    if (nodeTable.ContainsKey(pFcu.DvmData.ID))
                    {
                        (nodeTable[pFcu.DvmData.ID] as Dvm_P_FCU).ApplyTo(pFcu);
                    }
                }
            }

            Document.EndTransaction();
        }
        #endregion

        /// <summary>
        /// After any document change, each chiller module raises change notifications for all its
        /// properties, so anything bound to module data refreshes.
        /// </summary>
        protected override void OnDocumentChanged()
        {
            base.OnDocumentChanged();

            foreach (var module in ChillerModules)
                module.InvokePropertyChangedAll();
        }
        /// <summary>
        /// Writes the chiller diagram to XML. nodeTable maps each node ID to the number written for
        /// it. The chiller gets the outdoor's ID, and each module and joint takes the next value of
        /// unit_id, passed by ref so numbering carries on across calls. Pipes are written last
        /// because their pid and cid come from that table. On failure the exception is logged and
        /// null is returned.
        /// </summary>
        internal override XElement WirtePipingLayoutXml(XNamespace dvm, ref int unit_id, bool isInternal)
        {
            LogService.WriteLog("WirteChillerPipingLayoutXml");

            DateTime dt = DateTime.Now;

            try
            {
                Dictionary<uint, int> nodeTable = new Dictionary<uint, int>();

                P_Chiller chiller = ChillerNode;
                DvmOutDoor outDoor = OutDoor;

                XElement xoutdoor = new Dvm_P_Chiller(chiller).WriteXml(dvm);
                nodeTable[chiller.ID] = outDoor.ID;

                if (HasModules)
                {
                    XElement xChillerModule = new XElement(dvm + "module");
                    xoutdoor.Add(xChillerModule);

                    XElement xUnits = new XElement(dvm + "units");
                    xChillerModule.Add(xUnits);

                    // Row*100+Column orders by row and then column while columns stay below 100;
                    // for example, row 1 column 3 gives 103, which comes after row 0 column 99.
                    // Pipes are ordered by ToRow*1000+FromColumn.
                    List<P_ChillerModule> chillerModules = Document.Elements.OfType<P_ChillerModule>().OrderBy(o_ => o_.Row * 100 + o_.Column).ToList();
                    List<P_ChillerJoint> joints = Document.Elements.OfType<P_ChillerJoint>().OrderBy(o_ => o_.Row * 100 + o_.Column).ToList();
                    List<P_ChillerPipe> pipes = Document.Elements.OfType<P_ChillerPipe>().OrderBy(o_ => o_.ToRow * 1000 + o_.FromColumn).ToList();

                    foreach (P_ChillerModule module in chillerModules)
                    {
                        DvmModule dvmModule = module.DvmModule as DvmModule;
                        nodeTable[module.ID] = ++unit_id;

                        xUnits.Add(new Dvm_P_ChillerModule(module) { ID = unit_id }.WriteXml(dvm));
                    }

                    int jntIndex = -1;
                    foreach (P_ChillerJoint j in joints)
                    {
                        nodeTable[j.ID] = ++unit_id;
                        // Joints get a zero-based index in the order they are written. On reading,
                        // they are applied back in that file order onto live joints sorted by
                        // Index.
                        xUnits.Add(new Dvm_P_ChillerJoint(j) { index = ++jntIndex, ID = unit_id }.WriteXml(dvm));
                    }

                    XElement xPipes = new XElement(dvm + "pipes");
                    xChillerModule.Add(xPipes);

                    // Pipes are numbered from zero in the order they are written.
                    int pindex = 0;
                    foreach (P_ChillerPipe pipe in pipes)
                    {
                        Dvm_P_ChillerPipe pp = new Dvm_P_ChillerPipe(pipe)
                        {
                            pid = nodeTable[pipe.From.ID],
                            cid = nodeTable[pipe.To.ID],
                            pindex = (pindex++),
                            seq = pipe.TotalPipeCount,
                            size = pipe.PipeSize
                        };

                        xPipes.Add(pp.WriteXml(dvm));
                    }
                }

                // The FCU units element is written even when there are no modules, and each FCU
                // node takes its values from its live FCU before being written.
                XElement xUnits2 = new XElement(dvm + "units");
                xoutdoor.Add(xUnits2);

                List<P_FCU> fcus = Document.Elements.OfType<P_FCU>().ToList();
                foreach (P_FCU fcu in fcus)
                {
                    Dvm_P_FCU dvm_p_fcu = new Dvm_P_FCU(fcu);
                    dvm_p_fcu.CopyFrom(fcu.DvmFCU);
                    XElement xfcu = dvm_p_fcu.WriteXml(dvm);
                    xUnits2.Add(xfcu);
                }

                return xoutdoor;
            }
            catch (Exception e)
            {
                DVMService.Instance.WriteException(e);
            }
            finally
            {
                LogService.AppendLog("WirtePipingLayoutXml   " + (DateTime.Now - dt).ToString());
            }

            return null;


        }
    }
}
