/*
 * Rebuilds a wiring document for a group of ERV units, and reads and writes that group's
 * piping-layout XML. Reset clears the document. Inside one transaction it then creates an
 * ERV-group root node, an indoor power supply with a leakage breaker, and one child node per ERV,
 * with the ERVs wired one after another in list order. WirtePipingLayoutXml turns the group node
 * and each ERV child into one XML element. ReadPipingLayoutXml parses such an element and applies
 * its values onto matching group and ERV elements that already exist in the document, so it only
 * updates nodes and never creates them.
 */
using Core.Documents;
using Elravex.DVM.Datas;
using Elravex.DVM.Datas.PipingLayout;
using Elravex.DVM.Models;
using Elravex.DVM.Models.Wiring;
using Elravex.DVM.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Elravex.DVM.Layouts
{
    public class WireLayoutERVGroup : WireLayout
    {
        //InDoors 중 DvmERV만 수집하여 ERVs로 제공
        public List<DvmERV> ERVs => OutDoorLayout.InDoors.OfType<DvmERV>().ToList();

        /// <summary>
        /// Rebuilds the whole document from OutDoor and InDoors. If anything inside the transaction
        /// throws, the error is logged and the transaction aborted, but the change notifications
        /// and ZoomFit still run afterwards.
        /// </summary>
        public override void Reset()
        {
            LogService.WriteLog("WireLayoutERVGroup.Reset()");
            var stopWatch = DateTime.Now;
            try
            {
                m_isInvalid = false;
                Document.Clear();
                Document.BeginTransaction();
                try
                {
                    var nodeTable = new Dictionary<int, W_Node>();
                    var outDoor = Document.AddElement<W_ERVGroup>("OutDoor");
                    OutDoorNode = outDoor;
                    outDoor.DvmData = OutDoor;
                    outDoor.P_Node = new P_OutDoor { DvmData = OutDoor };
                    nodeTable[OutDoor.Handle] = outDoor;

                    var inDoorPowerSupply = Document.AddElement<W_PowerSupply>("IndoorPowerSupply");
                    inDoorPowerSupply.IsOutDoor = false;
                    // Uses the POWER of the first indoor unit, or the type's default when InDoors
                    // is empty.
                    inDoorPowerSupply.Power = InDoors.Select(o_ => o_.POWER).FirstOrDefault();
                    var inDoorLeakBreaker = inDoorPowerSupply.AddChild<W_LeakageBreaker>();
                    inDoorLeakBreaker.IsInDoor = true;
                    // Connects the supply to the breaker before the breaker's own power line is
                    // added.
                    AddPowerLine(inDoorPowerSupply, inDoorLeakBreaker);
                    AddPowerLine(inDoorLeakBreaker);

                    // iprev trails inode, so each ERV is wired to the one before it and the first
                    // ERV to the group root. With three ERVs the wires run root→ERV1→ERV2→ERV3.
                    var iprev = outDoor as W_Node;
                    var inode = default(W_Node);
                    // ERVs builds a new filtered list on every read, so Count and each index are
                    // evaluated afresh against InDoors on every pass.
                    for(var ierv = 0; ierv < ERVs.Count; ierv++)
                    {
                        var erv = ERVs[ierv];
                        var erv_node = outDoor.AddChild<W_ERV>(erv);
                        // Addresses are 1-based in list order: the ERV at index 0 gets Addr 1.
                        erv_node.Addr = ierv + 1;
                        erv_node.P_Node = new P_Node { DvmData = erv };
                        inode = erv_node;
                        AddRemote(erv_node);
                        AddHeaterKit(erv_node, inDoorPowerSupply);
                        AddMTFC_WIFI(erv_node, inDoorPowerSupply);
                        AddWire(iprev, inode);
                        iprev = inode;
                    }

                    Document.EndTransaction();
                }
                catch (Exception ex)
                {
                    // After a failure the transaction is aborted, but the undo stack is still
                    // cleared in the finally block below.
                    DVMService.Instance.WriteException(ex);
                    Document.AbortTransaction();
                }
                finally
                {
                    Document.ClearUndoStack();
                }
                InvokeDocumentChanged();
                ZoomFit();
                InvokePropertyChanged(nameof(Label));
            }
            catch (Exception ex)
            {
                DVMService.Instance.WriteException(ex);
            }
            finally
            {
                // The elapsed time is logged even when Reset throws.
                LogService.AppendLog($"WireLayout.Reset() {DateTime.Now - stopWatch}");
            }
        }

        /// <summary>
        /// Builds the group element from the current root node, then appends one child element for
        /// each W_ERV child of that node, in child order.
        /// </summary>
        internal XElement WirtePipingLayoutXml(XNamespace dvm, ref int lastUnitID)
        {
            var ervGroupNode = OutDoorNode as W_ERVGroup;
            var oldErvGroup = ervGroupNode.DvmERVGroup.ERVs.FirstOrDefault();
            var dvm_p_ervGroup = new Dvm_P_ErvGroup(ervGroupNode);
            var ervGroup = dvm_p_ervGroup.WriteXml(dvm);
            foreach (var ervNode in ervGroupNode.Children.OfType<W_ERV>())
            {
                var dvm_p_erv = new Dvm_P_Erv(ervNode);
                var erv = dvm_p_erv.WriteXml(dvm);
                ervGroup.Add(erv);
            }
            return ervGroup;
        }

        /// <summary>
        /// Applies the group values to the W_ERVGroup whose data Name matches. Each child element
        /// named "erv" is then applied to the W_ERV whose DvmERV.ID matches. Entries with no match
        /// are skipped without error.
        /// </summary>
        internal void ReadPipingLayoutXml(XElement xelem)
        {
            Document.BeginTransaction();
            // Both element lists are taken before any ApplyTo call runs.
            var ervs = Document.Elements.OfType<W_ERV>().ToList();
            var ervGroups = Document.Elements.OfType<W_ERVGroup>().ToList();
            var dvm_p_ervgroup = new Dvm_P_ErvGroup();
            dvm_p_ervgroup.ReadXml(xelem);
            var ervGroup = ervGroups.Where(o_ => o_.DvmData.Name == dvm_p_ervgroup.Name).FirstOrDefault();
            if (ervGroup != null)
            {
                dvm_p_ervgroup.ApplyTo(ervGroup);
            }
            foreach (var xervgroup in xelem.Elements())
            {
                // Only the element's local name is compared, so the namespace is ignored. Child
                // elements with any other name are skipped.
                if (xervgroup.Name.LocalName == "erv")
                {
                    var dvm_p_erv = new Dvm_P_Erv();
                    dvm_p_erv.ReadXml(xervgroup);
                    var erv = ervs.Where(o_ => o_.DvmERV.ID == dvm_p_erv.ID).FirstOrDefault();
                    if (erv != null)
                        dvm_p_erv.ApplyTo(erv);
                }
            }
            Document.EndTransaction();
        }
    }
}
