/*
 * Builds and maintains the control wiring diagram for one building. From the service's outdoor
 * units, chillers, ERV groups and ERVs that carry this BuildingID, it places one element per row,
 * each with power supply and repeater placeholders wired to it, all inside one document
 * transaction. WriteLayoutXml turns the diagram's units, control units and wires into an XML
 * layout, and ReadLayoutXml first rebuilds the diagram with Reset and then puts the saved
 * positions, control units and wires back by matching ids. Any change to the document clears an
 * earlier system check, and SystemCheck serializes the layout, runs the external check and
 * publishes the outcome through IsSystemChecked, SystemCheckResults and AfterSystemChecked.
 */
using Core.Documents;
using Elravex.DVM.Datas;
using Elravex.DVM.Models.ControlSolution;
using Elravex.DVM.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace Elravex.DVM.Layouts
{
    public class ControlSolutionLayout : LayoutBase
    {

        /// <summary>
        /// Raised from the IsSystemChecked setter with the new check state, and again by
        /// SystemCheck with whether results could be read, so the second argument does not always
        /// mean the same thing.
        /// </summary>
        public event Action<ControlSolutionLayout, bool?> AfterSystemChecked;
        /// <summary>
        /// Set once by Initialize and never cleared, so only the first Initialize call builds the
        /// diagram.
        /// </summary>
        private bool m_isInitialized = false;

        /// <summary>
        /// Each layout owns its own document. The diagram view is built in a callback handed to the
        /// base class and is bound to that same document.
        /// </summary>
        public ControlSolutionLayout()
        {
            Document = DocumentService.NewDocument();
            CreateView(() =>
            {
                View = new Elravex.DVM.Views.ControlSolutionDiagramView();
                View.Document = Document;
            });
        }

        /// <summary>
        /// Null means no check has run since the last change to the document; true and false are
        /// the outcome of the last check.
        /// </summary>
        bool? m_isSystemChecked;
        public bool? IsSystemChecked
        {
            get { return m_isSystemChecked; }
            set
            {
                // The setter raises change notifications for both this property and
                // IsSystemCheckedVisibility, then raises AfterSystemChecked, so listeners are told
                // even when the value is set back to null.
                m_isSystemChecked = value;
                InvokePropertyChanged("IsSystemChecked");
                InvokePropertyChanged("IsSystemCheckedVisibility");
                if (AfterSystemChecked != null) AfterSystemChecked(this, IsSystemChecked);
            }
        }


        /// <summary>
        /// Filled only by SystemCheck and set to null by OnDocumentChanged; it is null whenever no
        /// check result is current.
        /// </summary>
        List<ControlSystemCheckResult> m_systemCheckResults;
        public List<ControlSystemCheckResult> SystemCheckResults
        {
            get { return m_systemCheckResults; }
            private set { m_systemCheckResults = value; }
        }


        public bool IsInitialized { get { return m_isInitialized; } }

        /// <summary>
        /// This layout covers a whole building, so it has no single outdoor unit of its own.
        /// </summary>
        public override DvmOutDoor OutDoor { get { return null; } }

        string m_buildingName;
        /// <summary>
        /// The building name is written as the bldName attribute of the XML layout; the setter is
        /// internal, so outside assemblies can only read it.
        /// </summary>
        public string BuildingName { get => m_buildingName; internal set => m_buildingName = value; }

        int m_buildingID;
        /// <summary>
        /// Every unit list below is filtered on this id, so it must be set before Initialize or
        /// Reset, or the diagram is built for the wrong building.
        /// </summary>
        public int BuildingID { get => m_buildingID; internal set => m_buildingID = value; }

        /// <summary>
        /// Built again from the service on each read, so each access gives a new list. Layouts
        /// whose OutDoor is a DvmERVGroup are left out here because ERVGroupList handles them.
        /// </summary>
        public List<OutDoorLayout> OutdoorList
        {
            get
            {
                return DVMService.Instance.OutDoorLayouts
                    .Where(o_ => o_.OutDoor as DvmERVGroup == null)
                    .Where(o_ => o_.OutDoor.BuildingID == BuildingID).ToList();
            }
        }

        /// <summary>
        /// Keeps only ERVGroupLayout entries of this building and returns their group data rather
        /// than the layouts.
        /// </summary>
        public List<DvmERVGroup> ERVGroupList
        {
            get
            {
                return DVMService.Instance.OutDoorLayouts.OfType<ERVGroupLayout>()
                    .Where(o_ => o_.OutDoor.BuildingID == BuildingID)
                    .Select(o_ => o_.DvmERVGroup)
                    .ToList();
            }
        }

        /// <summary>
        /// Reads the service's stand-alone ERV list, filtered by building, not the outdoor layouts.
        /// </summary>
        public List<DvmERV> ErvList
        {
            get
            {
                return DVMService.Instance.ErvList
                    .Where(o_ => o_.BuildingID == BuildingID).ToList();
            }
        }

        /// <summary>
        /// Only the first call builds the diagram. To rebuild it later, call Reset directly.
        /// </summary>
        public void Initialize()
        {
            if (m_isInitialized) return;
            m_isInitialized = true;
            Reset();
        }

        /// <summary>
        /// Throws away the whole diagram and builds it again from the current data, so any placed
        /// control units and wires are lost.
        /// </summary>
        public void Reset()
        {
            var doc = Document;
            // The document is cleared before the transaction begins, and ClearUndoStack at the end
            // keeps the rebuild from being undone back to an empty or stale diagram.
            doc.Clear();
            doc.BeginTransaction();
            // Exactly one watt meter placeholder is added per rebuild; ReadLayoutXml later sets
            // its Number to follow the watt meters it reads.
            doc.AddElement<C_WattMeterDummy>();
            var outDoorList = this.OutdoorList;
            var ervGroupList = this.ERVGroupList;
            var ervList = this.ErvList;

            // Rows start at 1 and run on across the three groups in order. With 2 outdoor units, 1
            // ERV group and 3 ERVs, the outdoors take rows 1 and 2, the group takes row 3 and the
            // ERVs take rows 4 to 6.
            int row = 1;
            for (int i = 0; i < outDoorList.Count; i++, row++)
            {
                var outDoor = outDoorList[i];
                AddOutDoor(row, outDoor);
            }
            for (int i = 0; i < ervGroupList.Count; i++, row++)
            {
                var erv = ervGroupList[i];
                AddErvGroup(row, erv);
            }
            for (int i = 0; i < ervList.Count; i++, row++)
            {
                var erv = ervList[i];
                AddErv(row, erv);
            }
            doc.EndTransaction();
            doc.ClearUndoStack();
            ZoomFit();
        }

        /// <summary>
        /// Chillers are passed to AddShiller. Any other unit gets a power supply placeholder fed
        /// through one leakage breaker per module, or through a single breaker when it has no
        /// modules.
        /// </summary>
        private void AddOutDoor(int row, OutDoorLayout outDoorLayout)
        {
            var doc = Document;
            var outDoor = outDoorLayout.OutDoor;
            if (outDoor is DvmChiller)
            {
                AddShiller(row, outDoorLayout);
                return;
            }
            var c_outDoor = doc.AddElement<C_OutDoor>();
            c_outDoor.DvmData = outDoor;

            var c_powerSupplyDummy = c_outDoor.AddChild<C_PowerSupplyDummy>();
            // Row is set only on the top unit element; its children are placed by the document.
            c_outDoor.Row = row;

            // Tracks the first module, so the indoor branch hangs off the first module, or off the
            // unit itself when it has no modules.
            C_OutDoor first = null;

            if (outDoorLayout.HasModules)
            {
                foreach (var module in outDoorLayout.Modules)
                {
                    var c_outDoorModule = c_outDoor.AddChild<C_OutDoorModule>();
                    c_outDoorModule.DvmData = module;
                    var c_leakageBreaker = c_outDoorModule.AddChild<C_LeakageBreaker>();
                    AddWire(c_outDoorModule, c_leakageBreaker);
                    AddWire(c_leakageBreaker, c_powerSupplyDummy);
                    // The ?? keeps only the first module, because later iterations find first
                    // already set.
                    first = first ?? c_outDoorModule;
                }
            }
            else
            {
                var c_leakageBreaker = c_outDoor.AddChild<C_LeakageBreaker>();
                AddWire(c_outDoor, c_leakageBreaker);
                AddWire(c_leakageBreaker, c_powerSupplyDummy);
            }
            first = first ?? c_outDoor;

            // The indoor side gets its own breaker and power supply placeholder, separate from the
            // outdoor supply, wired unit to indoor to breaker to supply.
            var c_inDoor = first.AddChild<C_InDoor>();
            var c_breaker = c_inDoor.AddChild<C_LeakageBreaker>();
            var c_powerSupplyDummy2 = c_inDoor.AddChild<C_PowerSupplyDummy>();
            AddWire(first, c_inDoor);
            AddWire(c_inDoor, c_breaker);
            AddWire(c_breaker, c_powerSupplyDummy2);

            // The repeater placeholder is wired into the unit. ReadLayoutXml looks for this
            // node-level wire to update, rather than adding a second repeater wire.
            var c_repeaterDummy = c_outDoor.AddChild<C_RepeaterDummy>();
            AddWire(c_repeaterDummy, c_outDoor);
        }
        /// <summary>
        /// Same structure as AddOutDoor but with chiller elements and no indoor branch: each
        /// module, or the chiller itself, feeds a shared power supply placeholder through a
        /// breaker, and a repeater placeholder is wired into the chiller.
        /// </summary>
        private void AddShiller(int row, OutDoorLayout outDoorLayout)
        {
            var doc = Document;
            var c_chiller = outDoorLayout.OutDoor as DvmChiller;
            var chiller = doc.AddElement<C_Chiller>();
            chiller.DvmData = c_chiller;

            var c_powerSupplyDummy = chiller.AddChild<C_PowerSupplyDummy>();
            chiller.Row = row;

            C_OutDoor first = null;

            if (outDoorLayout.HasModules)
            {
                foreach (var module in outDoorLayout.Modules)
                {
                    var c_chillerModule = chiller.AddChild<C_ChillerModule>();
                    c_chillerModule.DvmData = module;
                    var c_leakageBreaker = c_chillerModule.AddChild<C_LeakageBreaker>();
                    AddWire(c_chillerModule, c_leakageBreaker);
                    AddWire(c_leakageBreaker, c_powerSupplyDummy);
                    first = first ?? c_chillerModule;
                }
            }
            else
            {
                var c_leakageBreaker = chiller.AddChild<C_LeakageBreaker>();
                AddWire(chiller, c_leakageBreaker);
                AddWire(c_leakageBreaker, c_powerSupplyDummy);
            }

            var c_repeaterDummy = chiller.AddChild<C_RepeaterDummy>();
            AddWire(c_repeaterDummy, chiller);
        }

        /// <summary>
        /// An ERV has no breaker or modules: it is wired straight to its power supply placeholder
        /// and gets a repeater placeholder wired into it.
        /// </summary>
        private void AddErv(int row, DvmERV dvmerv)
        {
            var doc = Document;
            var erv = doc.AddElement<C_Erv>();
            erv.DvmData = dvmerv;
            erv.Row = row;
            var c_powerSupplyDummy = erv.AddChild<C_PowerSupplyDummy>();
            AddWire(erv, c_powerSupplyDummy);

            var c_repeaterDummy = erv.AddChild<C_RepeaterDummy>();
            AddWire(c_repeaterDummy, erv);
        }

        /// <summary>
        /// Builds the same three-node structure as AddErv, but for an ERV group element.
        /// </summary>
        private void AddErvGroup(int row, DvmERVGroup dvmerv)
        {
            var doc = Document;
            var erv = doc.AddElement<C_ErvGroup>();
            erv.DvmData = dvmerv;
            erv.Row = row;
            var c_powerSupplyDummy = erv.AddChild<C_PowerSupplyDummy>();
            AddWire(erv, c_powerSupplyDummy);

            var c_repeaterDummy = erv.AddChild<C_RepeaterDummy>();
            AddWire(c_repeaterDummy, erv);
        }


        /// <summary>
        /// Node-level wire with no channels. WriteLayoutXml skips such wires unless they run from a
        /// repeater to an outdoor unit.
        /// </summary>
        public C_Wire AddWire(C_Node from, C_Node to)
        {
            var doc = Document;
            var wire = doc.AddElement<C_Wire>();
            wire.From = from;
            wire.To = to;
            return wire;
        }

        /// <summary>
        /// Channel-level wire. WriteLayoutXml writes these with the channel numbers as ports.
        /// </summary>
        public C_Wire AddWire(C_Channel from, C_Channel to)
        {
            var doc = Document;
            var wire = doc.AddElement<C_Wire>();
            wire.FromChannel = from;
            wire.ToChannel = to;
            return wire;
        }


        /// <summary>
        /// Any edit after a check makes the old result stale. Results are cleared before the state,
        /// so listeners woken by the setter already see null results; the service is then told as
        /// well.
        /// </summary>
        protected override void OnDocumentChanged()
        {
            if (IsSystemChecked != null)
            {
                SystemCheckResults = null;
                IsSystemChecked = null;
                ControlSolutionService.Instance.InvokeAfterSystemChecked();
            }
            base.OnDocumentChanged();
        }

        /// <summary>
        /// When lastUnitID is -1 (export mode), every id written is the element's own document ID.
        /// Otherwise units keep their data ID, control units are numbered on from lastUnitID, and
        /// the last number used is handed back through the ref.
        /// </summary>
        internal XElement WriteLayoutXml(XNamespace dvm, ref int lastUnitID)
        {
            bool isExport = lastUnitID == -1;
            // Maps each element's document ID to the id written for it, so wires and odr_id can
            // refer to the written ids.
            var idDic = new Dictionary<uint, int>();

            int unitID = lastUnitID;

            XElement xelem = new XElement(dvm + "layout",
                new XAttribute("bldId", BuildingID),
                new XAttribute("bldName", BuildingName));

            XElement xunits = new XElement(dvm + "units");
            XElement xwires = new XElement(dvm + "wires");
            xelem.Add(xunits);
            xelem.Add(xwires);

            // The exact-type match keeps whole outdoor units and chillers; any subclass instance,
            // such as a module, is left out of the unit list.
            foreach (var n_ in Document.Elements
                .Where(o_ => o_.GetType() == typeof(C_OutDoor) || o_.GetType() == typeof(C_Chiller))
                .OfType<C_OutDoor>())
            {
                var unit_id = n_.DvmData.ID;
                if (isExport) unit_id = (int)n_.ID;

                // The indoor count comes from the layout's InDoors, but for a chiller it is the
                // number of FCUs in its ChillerLayout instead.
                var indoor_num = n_.DvmData.OutDoorLayout.InDoors.Count;
                if (n_ is C_Chiller)
                {
                    indoor_num = (((n_ as C_Chiller).DvmData as DvmChiller).OutDoorLayout as ChillerLayout).FCUs.Count;
                }
                var mcu_num = n_.DvmData.OutDoorLayout.MCUs.Count;

                string tag_nm = n_ is C_Chiller || n_ is C_ChillerModule ? "chiller" : "outdoor";
                var xnode = new XElement(dvm + tag_nm,
                                    new XAttribute("id", unit_id),
                                    new XAttribute("col", n_.Column),
                                    new XAttribute("row", n_.Row),
                                    new XAttribute("indoorNum", indoor_num.ToString()),
                                    new XAttribute("mcuNum", mcu_num.ToString()));
                idDic[n_.ID] = unit_id;
                xunits.Add(xnode);
            }
            foreach (var n_ in Document.Elements.OfType<C_Erv>())
            {
                var unit_id = n_.DvmData.ID;
                if (isExport) unit_id = (int)n_.ID;

                var xnode = new XElement(dvm + "erv",
                                    new XAttribute("id", unit_id),
                                    new XAttribute("col", n_.Column),
                                    new XAttribute("row", n_.Row));
                idDic[n_.ID] = unit_id;
                xunits.Add(xnode);
            }
            foreach (var n_ in Document.Elements.OfType<C_ErvGroup>())
            {
                var unit_id = n_.DvmData.ID;
                if (isExport) unit_id = (int)n_.ID;

                var xnode = new XElement(dvm + "ervgroup",
                                    new XAttribute("id", unit_id),
                                    new XAttribute("col", n_.Column),
                                    new XAttribute("row", n_.Row));
                idDic[n_.ID] = unit_id;
                xunits.Add(xnode);
            }
            // Only control units that carry control data are written. In numbering mode each one
            // takes the next number, so with lastUnitID 10 and three such units the ids are 11, 12
            // and 13.
            foreach (var n_ in Document.Elements.OfType<C_ControlUnit>()
                .Where(o_ => o_.DvmControlUnit != null))
            {
                unitID++;
                if (isExport) unitID = (int)n_.ID;

                idDic[n_.ID] = unitID;

                // odr_id is the written id of the nearest outdoor ancestor. When no ancestor is
                // found, or the ancestor was not written as a unit, TryGetValue's miss sets it to
                // 0.
                var c_odr = n_.GetFirstAncestor<C_OutDoor>();
                int odr_id = c_odr != null ? (int)c_odr.ID : 0;
                idDic.TryGetValue((uint)odr_id, out odr_id);

                var xnode = new XElement(dvm + "control",
                                    new XAttribute("id", unitID),
                                    new XAttribute("odr_id", odr_id),
                                    new XAttribute("dbid", n_.DvmControlUnit.DbID),
                                    new XAttribute("col", n_.Column),
                                    new XAttribute("row", n_.Row),
                                    new XAttribute("model", n_.DvmControlUnit.Model ?? ""),
                                    new XAttribute("num", n_.ControlNumber));
                // Watt meters carry their I/F module count, connected FCU count and FCU I/F flag,
                // which ReadLayoutXml reads back.
                if (n_ is C_WattMeter)
                {
                    xnode.Add(new XAttribute("if_mod_qty", (n_ as C_WattMeter).IFModuleQty));
                    xnode.Add(new XAttribute("fcu_num", (n_ as C_WattMeter).ConnectedFCU));
                    xnode.Add(new XAttribute("isFcuIFModule", (n_ as C_WattMeter).isFcuIFModule ? "true" : "false"));
                }

                xunits.Add(xnode);
            }
            foreach (var c_wire in Document.Elements.OfType<C_Wire>())
            {
                // Wires without both channels are left out, except repeater-to-outdoor wires,
                // which AddOutDoor creates at node level.
                if (c_wire.FromChannel == null || c_wire.ToChannel == null)
                {
                    if (!(c_wire.From is C_Repeater && c_wire.To is C_OutDoor))
                        continue;
                }
                // Both ends of every wire kept here must have been written as units above, because
                // the dictionary indexer throws on a missing key.
                var from_id = idDic[c_wire.From.ID];
                // The variable names are swapped, but portFrom is written from FromChNum and
                // portTo from ToChNum.
                var to_ch_num = c_wire.FromChNum;
                var to_id = idDic[c_wire.To.ID];
                var from_ch_num = c_wire.ToChNum;
                // Repeater-to-outdoor wires have no channels, so both ports are written as 0.
                if (c_wire.From is C_Repeater && c_wire.To is C_OutDoor)
                {
                    to_ch_num = from_ch_num = 0;
                }
                var same_level = c_wire.SameLevel;
                var tp = c_wire.TP ?? "";
                var core = c_wire.Core;
                var xnode = new XElement(dvm + "wire",
                    new XAttribute("idFrom", from_id),
                    new XAttribute("idTo", to_id),
                    new XAttribute("portFrom", to_ch_num),
                    new XAttribute("portTo", from_ch_num),
                    new XAttribute("samelevel", same_level),
                    new XAttribute("tp", tp),
                    new XAttribute("core", core));
                xwires.Add(xnode);
            }

            // In export mode lastUnitID is left at -1, so the caller's value does not change.
            if (!isExport) lastUnitID = unitID;
            return xelem;
        }

        /// <summary>
        /// Rebuilds the diagram from current data, then applies the saved layout to it. Units are
        /// matched on data ID and placeholders on column and row, and anything the file does not
        /// mention keeps its freshly built state.
        /// </summary>
        internal void ReadLayoutXml(XNamespace dvm, XElement xelem)
        {
            Reset();

            Document.BeginTransaction();
            try
            {
                // Outdoor and chiller entries go into one list, marked by type, because both are
                // matched the same way below.
                var odrs = xelem.Descendants(dvm + "outdoor")
                    .Select(o_ => new { type = "outdoor", id = o_.GetAttr<int>("id"), col = o_.GetAttr<int>("col"), row = o_.GetAttr<int>("row") }).ToList();
                odrs.AddRange(xelem.Descendants(dvm + "chiller")
                    .Select(o_ => new { type = "chiller", id = o_.GetAttr<int>("id"), col = o_.GetAttr<int>("col"), row = o_.GetAttr<int>("row") }));

                var ervs = xelem.Descendants(dvm + "erv")
                    .Select(o_ => new { id = o_.GetAttr<int>("id"), col = o_.GetAttr<int>("col"), row = o_.GetAttr<int>("row") }).ToList();
                var ervGroups = xelem.Descendants(dvm + "ervgroup")
                    .Select(o_ => new { id = o_.GetAttr<int>("id"), col = o_.GetAttr<int>("col"), row = o_.GetAttr<int>("row") }).ToList();
                var cus = xelem.Descendants(dvm + "control")
                    .Select(o_ => new { id = o_.GetAttr<int>("id"), dbid = o_.GetAttr<int>("dbid"), model = o_.GetAttr<string>("model", ""), num = o_.GetAttr<int>("num"), col = o_.GetAttr<int>("col"), row = o_.GetAttr<int>("row"), odr_id = o_.GetAttr<int>("odr_id"), if_mod_qty = o_.GetAttr<int>("if_mod_qty"), fcu_num = o_.GetAttr<int>("fcu_num"), isFcuIFModule = o_.GetAttr<bool>("isFcuIFModule") }).ToList();
                var wires = xelem.Descendants(dvm + "wire")
                    .Select(o_ => new { idFrom = o_.GetAttr<int>("idFrom"), idTo = o_.GetAttr<int>("idTo"), portFrom = o_.GetAttr<int>("portFrom"), portTo = o_.GetAttr<int>("portTo"), sameLevel = o_.GetAttr<bool>("samelevel"), tp = o_.GetAttr<string>("tp", ""), core = o_.GetAttr<int>("core") }).ToList();

                // Maps ids read from the file to the diagram nodes they now belong to; wires are
                // resolved through it at the end.
                var idDic = new Dictionary<int, C_Node>();

                HashSet<C_OutDoor> c_remainingOdrs = new HashSet<C_OutDoor>();
                int maxRow = 0;

                // The file's id is matched against the unit's data ID. Units the file does not
                // list are kept aside and put below the saved rows.
                foreach (var c_odr in Document.Elements.OfType<C_OutDoor>().Where(o_ => o_.GetType() == typeof(C_OutDoor) || o_.GetType() == typeof(C_Chiller)))
                {
                    if (c_odr is C_OutDoorModule)
                    {
                        continue;
                    }

                    var item = odrs.Where(o_ => o_.id == c_odr.DvmData.ID).FirstOrDefault();
                    if (item == null)
                    {
                        c_remainingOdrs.Add(c_odr);
                        continue;
                    }

                    c_odr.Column = item.col;
                    c_odr.Row = item.row;

                    maxRow = Math.Max(item.row, maxRow);

                    // Stored under the file's id, because the wires and odr_id values in the file
                    // use those ids.
                    idDic[item.id] = c_odr;
                }
                HashSet<C_ErvGroup> c_remainingErvGroup = new HashSet<C_ErvGroup>();
                foreach (var c_ervgrp in Document.Elements.OfType<C_ErvGroup>())
                {
                    var item = ervGroups.Where(o_ => o_.id == c_ervgrp.DvmData.ID).FirstOrDefault();
                    if (item == null)
                    {
                        c_remainingErvGroup.Add(c_ervgrp);
                        continue;
                    }

                    c_ervgrp.Column = item.col;
                    c_ervgrp.Row = item.row;

                    maxRow = Math.Max(item.row, maxRow);

                    idDic[item.id] = c_ervgrp;
                }
                HashSet<C_Erv> c_remainingErv = new HashSet<C_Erv>();
                foreach (var c_erv in Document.Elements.OfType<C_Erv>())
                {
                    var item = ervs.Where(o_ => o_.id == c_erv.DvmData.ID).FirstOrDefault();
                    if (item == null)
                    {
                        c_remainingErv.Add(c_erv);
                        continue;
                    }

                    c_erv.Column = item.col;
                    c_erv.Row = item.row;

                    maxRow = Math.Max(item.row, maxRow);

                    idDic[item.id] = c_erv;
                }
                // Unmatched units are stacked below the highest saved row, in the order outdoors,
                // ERV groups, ERVs. With a highest saved row of 4 and one unmatched outdoor and
                // ERV, they get rows 5 and 6.
                foreach (var c_odr in c_remainingOdrs)
                    c_odr.Row = ++maxRow;
                foreach (var c_ervgrp in c_remainingErvGroup)
                    c_ervgrp.Row = ++maxRow;
                foreach (var c_erv in c_remainingErv)
                    c_erv.Row = ++maxRow;

                // The list is copied first because Replace changes the document's elements while
                // the loop runs. A repeater is restored only when a control entry sits at the same
                // column and row and its dbid resolves to a control unit.
                foreach (var c_rptDmy in Document.Elements.OfType<C_RepeaterDummy>().ToList())
                {
                    var item = cus.Where(o_ => o_.col == c_rptDmy.Column && o_.row == c_rptDmy.Row).FirstOrDefault();
                    if (item == null) continue;
                    var cu = ControlSolutionService.Instance.GetControlUnit(item.dbid);
                    if (cu == null) continue;

                    var repeater = c_rptDmy.Replace(cu);
                    idDic[item.id] = repeater;
                }

                // Entries to the right of the repeater column are free-standing control units,
                // created anew, and they need no existing placeholder.
                foreach (var item in cus.Where(o_ => o_.col > C_Node.RepeaterColumn))
                {
                    var cu = ControlSolutionService.Instance.GetControlUnit(item.dbid);
                    var ctrlUnit = Document.AddElement<C_ControlUnit>();
                    ctrlUnit.DvmControlUnit = cu;
                    ctrlUnit.Column = item.col;
                    ctrlUnit.Row = item.row;
                    ctrlUnit.ControlNumber = item.num;
                    idDic[item.id] = ctrlUnit;
                }

                // Watt meters are numbered from 0 in file order, and the placeholder takes the
                // next number. With two watt meters they get 0 and 1 and the placeholder gets 2.
                int watt_meter_num = 0;
                foreach (var item in cus.Where(o_ => o_.col == C_Node.WattMeterColumn))
                {
                    var cu = ControlSolutionService.Instance.GetControlUnit(item.dbid);
                    var ctrlUnit = Document.AddElement<C_WattMeter>();
                    ctrlUnit.DvmControlUnit = cu;
                    ctrlUnit.Column = item.col;
                    ctrlUnit.Row = item.row;
                    ctrlUnit.ControlNumber = item.num;
                    ctrlUnit.Number = watt_meter_num++;
                    ctrlUnit.IFModuleQty = item.if_mod_qty;
                    ctrlUnit.ConnectedFCU = item.fcu_num;
                    ctrlUnit.isFcuIFModule = item.isFcuIFModule;
                    idDic[item.id] = ctrlUnit;
                }
                C_WattMeterDummy c_watt_meter_dummy = Document.Elements.OfType<C_WattMeterDummy>().FirstOrDefault();
                if (c_watt_meter_dummy != null)
                    c_watt_meter_dummy.Number = watt_meter_num;

                // Power supply placeholders under different outdoor units can share a column and
                // row, so an entry must also have the placeholder's outdoor as its odr_id, or 0
                // for none. The outdoor's file id is found by searching idDic by value and is 0
                // when it is missing.
                foreach (var c_pwDmy in Document.Elements.OfType<C_PowerSupplyDummy>().ToList())
                {
                    var o_door = c_pwDmy.GetFirstAncestor<C_OutDoor>();
                    var odr_id = idDic.Where(o_ => o_.Value == o_door).Select(o_ => o_.Key).FirstOrDefault();
                    var item = cus.Where(o_ => (o_.odr_id == 0 || odr_id == o_.odr_id) && o_.col == c_pwDmy.Column && o_.row == c_pwDmy.Row).FirstOrDefault();
                    if (item == null) continue;
                    var cu = ControlSolutionService.Instance.GetControlUnit(item.dbid);
                    if (cu == null) continue;

                    var pwSupply = c_pwDmy.Replace(cu);
                    idDic[item.id] = pwSupply;
                }

                // Wires whose ends were not restored are dropped. Ports are turned into the nodes'
                // out and in channels.
                foreach (var item in wires)
                {
                    C_Node from, to;
                    if (!idDic.ContainsKey(item.idFrom) || !idDic.ContainsKey(item.idTo))
                        continue;

                    from = idDic[item.idFrom];
                    to = idDic[item.idTo];

                    var ch_from = from.GetOutChannel(item.portFrom);
                    var ch_to = to.GetInChannel(item.portTo);

                    if (ch_from != null && ch_to != null)
                    {
                        var wire = Document.Wires().Where(o_ => o_.From == from && o_.To == to).FirstOrDefault();
                        // The repeater-to-outdoor wire already exists from Reset, so only its
                        // properties are updated, which avoids a duplicate. Every other wire with
                        // both channels is added anew.
                        if (from is C_Repeater && to is C_OutDoor && wire != null)
                        {
                            wire.Core = item.core;
                            wire.TP = item.tp;
                            wire.SameLevel = item.sameLevel;
                        }
                        else
                        {
                            wire = AddWire(ch_from, ch_to);
                            wire.Core = item.core;
                            wire.TP = item.tp;
                            wire.SameLevel = item.sameLevel;
                        }
                    }
                    else
                    {
                        // Without matching channels, only an existing node-level wire between the
                        // two nodes gets the saved core and TP, and SameLevel is left as it is.
                        var wire = Document.Wires().Where(o_ => o_.From == from && o_.To == to).FirstOrDefault();
                        if (wire != null)
                        {
                            wire.Core = item.core;
                            wire.TP = item.tp;
                        }
                    }
                }
                Document.EndTransaction();
            }
            catch (Exception ex)
            {
                // On any failure the error is logged and the whole transaction is rolled back,
                // leaving the freshly reset diagram.
                DVMService.Instance.WriteException(ex);
                Document.AbortTransaction();
            }

            // Runs whether the read succeeded or failed, so neither the reset nor the import can
            // be undone.
            Document.ClearUndoStack();
            ZoomFit();
        }

        /// <summary>
        /// Outdoor units with no data, and outdoor units and chillers whose data is no longer that
        /// of a layout in OutdoorList (removed from the project), are removed; one whose layout
        /// holds new data (a changed model) is drawn again in its row. Units that are new in
        /// OutdoorList are appended below the highest existing row, in ID order. Existing rows are
        /// left alone.
        /// </summary>
        public void Update()
        {
            Document.BeginTransaction();
            try
            {
                // Keyed by outdoor ID; ToDictionary throws if two layouts share an ID. Entries
                // still left after the loop are the units new to the diagram.
                var dict = OutdoorList.ToDictionary(o_ => o_.OutDoor.ID);
                int maxRow = 0;

                // The list is copied first because Delete and AddOutDoor change the document's
                // elements during the loop.
                foreach (var c_odr in Document.Elements.OfType<C_OutDoor>().ToList())
                {
                    // A module deleted with its unit above is passed over.
                    if (c_odr.IsDeleted)
                        continue;
                    // Modules, ERVs and ERV groups keep other ids: only whole units are checked
                    // against the layouts.
                    bool isUnit = c_odr.GetType() == typeof(C_OutDoor) || c_odr.GetType() == typeof(C_Chiller);
                    OutDoorLayout layout = null;
                    // Removed when the element has no data, or when it is a whole unit whose ID
                    // has no layout or whose layout now holds different data. Modules with data
                    // skip the layout test.
                    if (c_odr.DvmData == null || isUnit && !(dict.TryGetValue(c_odr.DvmData.ID, out layout) && layout.OutDoor == c_odr.DvmData))
                    {
                        int row = c_odr.Row;
                        c_odr.Delete();
                        // A changed model: drawn again in its row with the layout's new data.
                        if (layout != null)
                        {
                            // Taken out of the dictionary so the redrawn unit is not also appended
                            // at the end.
                            dict.Remove(layout.OutDoor.ID);
                            AddOutDoor(row, layout);
                            maxRow = Math.Max(maxRow, row);
                        }
                    }
                    else
                    {
                        // Kept elements are taken out of the dictionary, and their rows raise
                        // maxRow so that new units go below them.
                        dict.Remove(c_odr.DvmData.ID);
                        maxRow = Math.Max(maxRow, c_odr.Row);
                    }
                }

                // With kept rows up to 3 and new IDs 5 and 9 left over, ID 5 goes to row 4 and ID
                // 9 to row 5.
                foreach (var item in dict.OrderBy(o_ => o_.Value.OutDoor.ID))
                {
                    AddOutDoor(++maxRow, item.Value);
                }

                Document.EndTransaction();
            }
            catch (Exception ex)
            {
                DVMService.Instance.WriteException(ex);
                Document.AbortTransaction();
            }
            Document.ClearUndoStack();
            ZoomFit();
        }

        /// <summary>
        /// Passes -1, so the string is built in export mode, using document element IDs as unit
        /// ids.
        /// </summary>
        internal string WriteLayoutXml()
        {
            XNamespace dvm = "http://www.vendor.example";
            int id = -1;
            var xelem = WriteLayoutXml(dvm, ref id);
            return xelem.ToString();
        }

        /// <summary>
        /// A passed check is not run again: listeners are only told again. On false or null the
        /// layout is serialized and checked, which sets a new state and new results.
        /// </summary>
        public void SystemCheck()
        {
            bool? currChecked = IsSystemChecked;
            if (currChecked == true)
            {
                if (AfterSystemChecked != null) AfterSystemChecked(this, IsSystemChecked);
            }
            else
            {
                var layoutString = this.WriteLayoutXml();
                var results = "";
                // The external check returns the state and fills results through the ref parameter
                // as text, which ReadResults parses.
                bool? isChecked = DvmLayoutCaller.ControlSystemCheck(layoutString, ref results);
                // The setter already raises AfterSystemChecked here with the raw outcome, before
                // SystemCheckResults is assigned, so listeners are called twice along this path.
                this.IsSystemChecked = isChecked;
                SystemCheckResults = ControlSystemCheckResult.ReadResults(results);
                if (IsSystemChecked is true)
                {
                    ShowSystemCheckOk();
                }
                ControlSolutionService.Instance.InvokeAfterSystemChecked();
                // The second raise passes whether any results were read, not whether the check
                // passed.
                if (AfterSystemChecked != null) AfterSystemChecked(this, SystemCheckResults != null);
            }
        }

        // In a method of its own, so that the check (the controller panel's button) runs where WPF
        // is missing (Mono).
        static void ShowSystemCheckOk()
        {
            MessageBox.Show(StringService.TR("control solution system check ok"));
        }
    }
}
