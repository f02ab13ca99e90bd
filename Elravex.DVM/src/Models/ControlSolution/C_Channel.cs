/*
 * Represents one numbered input or output terminal of a C_Node in a control-solution document, and
 * lets wires between terminals be queried and created. The list of units a terminal may connect to
 * is fetched once from DvmLayoutCaller as XML, parsed into DvmLinkUnit objects and cached for the
 * channel's lifetime. AddNode places a new control unit in the grid beside this input and wires it
 * in. LinkTo validates a link through ControlSolutionService and DvmLayoutCaller before adding the
 * wire inside a document transaction. Dispose raises Disposing once and marks the channel
 * disposed.
 */
using Elravex.DVM.Datas;
using Elravex.DVM.Layouts;
using Elravex.DVM.Services;
using Core.Documents;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using Elravex.DVM;

namespace Elravex.DVM.Models.ControlSolution
{
    public class C_Channel : IDisposable
    {
        #region Event
        public event Action<C_Channel> Disposing;
        #endregion


        public C_Node Node;
        public int Number;
        public bool IsInput;

        #region Loc

        public Point Loc
        {
            get;
            set;
        }

        #endregion


        public Point Dir
        {
            get;
            set;
        }

        /// <summary>
        /// Stays null until Links is first read; InitLinks then fills it and it is never reloaded,
        /// so a changed node type or number does not refresh it.
        /// </summary>
        private List<DvmLinkUnit> m_links = null;
        public List<DvmLinkUnit> Links
        {
            get
            {
                if (m_links == null) { InitLinks(); }
                return m_links;
            }
        }

        public Document Document => Node.Document;
        public ControlSolutionLayout ControlSolutionLayout => Node.ControlSolutionLayout;

        public bool IsOutput => !IsInput;
        public bool IsLinked => HasWires;

        public string Name { get; internal set; }

        public bool IsDisposed
        {
            get; private set;
        }

        /// <summary>
        /// Sorting by Row * 1000 + Number orders targets by row, then by channel number; a target
        /// at row 2, channel 5 sorts as 2005.
        /// </summary>
        public List<C_Channel> LinkToChannels => Document.Elements.Where(o_ => o_ is C_Wire).Cast<C_Wire>().Where(o_ => o_.FromChannel != null && o_.ToChannel != null && o_.From == Node && o_.FromChNum == Number).Select(o_ => o_.ToChannel).OrderBy(o_ => o_.Node.Row * 1000 + o_.Number).ToList();
        public List<C_Wire> GetStartWires() => Node.GetElementsReferThisWithParam<C_Wire>("From").Where(o_ => o_.FromChannel == this).ToList();
        public List<C_Wire> GetEndWires() => Node.GetElementsReferThisWithParam<C_Wire>("To").Where(o_ => o_.ToChannel == this).ToList();

        public bool HasWires => Node.GetElementsReferThis<C_Wire>().Where(o_ => o_.FromChannel == this || o_.ToChannel == this).FirstOrDefault() != null;

        #region LinkableChannel

        /// <summary>
        /// A channel never links to its own node; any other node is linkable only if its DbID
        /// appears in the cached Links.
        /// </summary>
        public bool Linkable(C_Node target)
        {
            if (target == Node) return false;
            return Links.Where(o_ => o_.DbID == target.DbID).FirstOrDefault() != null;
        }

        #endregion

        /// <summary>
        /// The type string sent to GetControlUnits follows the node's kind, with "control" as the
        /// fallback; a C_DummyChannel on a watt meter or power supply is treated like the matching
        /// dummy node.
        /// </summary>
        private void InitLinks()
        {

            string type = "control";
            if (Node is C_Erv)
            {
                type = "erv";
            }
            else if (Node is C_ErvGroup)
            {
                type = "ervgroup";
            }
            else if (Node is C_OutDoor)
            {
                type = "outdoor";
            }
            else if (Node is C_WattMeterDummy || (this is C_DummyChannel && Node is C_WattMeter))
            {
                type = "power-main";
            }
            else if (Node is C_PowerSupplyDummy || (this is C_DummyChannel && Node is C_PowerSupply))
            {
                type = "power-sub";
            }

            string str = "";
            // If the call reports failure, the channel gets an empty list, so Linkable returns
            // false for every target.
            if (DvmLayoutCaller.GetControlUnits(Node.DbID, type, IsInput, Number, ref str))
            {
                var ns = (XNamespace)"http://www.quavilor.com";
                XDocument doc = XDocument.Parse(str);

                // Each "unit" element at any depth under the namespace becomes one DvmLinkUnit.
                m_links = doc.Descendants(ns + "unit").Select(o_ =>
                {
                    var link = new DvmLinkUnit();
                    link.ReadXml(o_);

                    return link;

                }).ToList();
            }
            else
            {
                m_links = new List<DvmLinkUnit>();
            }
        }

        /// <summary>
        /// Only input channels accept a new unit; output channels return null and the document is
        /// unchanged.
        /// </summary>
        public C_Node AddNode(DvmControlUnit dvmControlUnit)
        {
            if (IsOutput) { return null; }

            var c_node = this.Node;
            var row = c_node.Row;

            var startwires = Document.Wires().Where(o_ => o_.To == c_node && o_.ToChannel != null && o_.From.Column == c_node.Column + 1).Select(o_ => new { PortNum = o_.ToChannel.Number, Node = o_.From });
            // Rows come from wires that end at this node and start in the next column. A port
            // number at or below this channel pushes the row just below that source, for example
            // channel 3 with a source at row 5 on port 1 gives row 6. A higher port raises the row
            // to that source's row when the source is not lower than this node. The last wire
            // matched decides.
            foreach (var kv in startwires)
            {
                if (this.Number >= kv.PortNum)
                {
                    row = kv.Node.Row + 1;
                }
                else if (kv.Node.Row <= c_node.Row)
                {
                    row = kv.Node.Row;
                }
            }

            var col = c_node.Column + 1;

            var link = Links.Where(o_ => o_.DbID == dvmControlUnit.DbID).FirstOrDefault();
            // A same-level link puts the new unit in this node's column, one row below it, instead
            // of the next column.
            if (link.sameLevel)
            {
                col = c_node.Column;
                row = c_node.Row + 1;
            }

            // When the target cell is taken, every other node at or below that row moves down one
            // row, and the new unit goes one row lower.
            if (!Document.IsEmptyCell(row, col))
            {
                var nodes = Document.Elements.Where(o_ => o_ is C_Node).Cast<C_Node>()
                    .Where(o_ => (o_.Row != row || o_.Column != col) && o_.Row >= row);

                foreach (var node in nodes)
                {
                    node.Row++;
                }

                row += 1;
            }

            var unit = Document.AddElement<C_ControlUnit>();
            unit.DvmControlUnit = dvmControlUnit;

            unit.Column = col;
            unit.Row = row;

            // The new unit feeds this input through its first free output channel, and the wire
            // takes its TP, Core and SameLevel values from the matching link entry.
            var fromChannel = unit.GetFirstEmptyOutChannel();
            var toChannel = this;
            var wire = ControlSolutionLayout.AddWire(fromChannel, toChannel);

            wire.TP = link.tp;
            wire.Core = link.core;
            wire.SameLevel = link.sameLevel;
            return unit;
        }

        public void LinkTo(C_Channel toChannel)
        {
            if (toChannel == this || toChannel == null) { return; }


            var fromChannel = this;

            // Swapping makes fromChannel the output side and toChannel the input side, whichever
            // end the link was started from.
            if (fromChannel.IsInput)
            {
                var tmp = fromChannel;
                fromChannel = toChannel;
                toChannel = tmp;
            }

            if (fromChannel == null || fromChannel.LinkToChannels.Contains(toChannel)) { return; }


            string tp = "";
            int core = 0;
            if (!ControlSolutionService.Instance.CheckConnection(fromChannel.Node.DbID, toChannel.Node.DbID,
                fromChannel.Number, toChannel.Number, ref tp, ref core)) { return; }

            // Every channel the source already drives must also pass the jump check with the new
            // target; one failure shows a message and adds no wire.
            foreach (var key in fromChannel.LinkToChannels)
            {
                if (!DvmLayoutCaller.CheckJumpConnection(key.Node.DbID, toChannel.Node.DbID, key.Number, toChannel.Number, tp))
                {
                    MessageBox.Show(StringService.TR("connection error of outdoor terminal block"));
                    return;
                }
            }
            ControlSolutionService.Instance.SelectedChannel = null;
            Document.BeginTransaction();
            var wire = this.Node.ControlSolutionLayout.AddWire(fromChannel, toChannel);
            wire.Core = core;
            wire.TP = tp;
            Document.EndTransaction();
        }


        public C_Channel()
        {
        }

        #region IDisposable

        public void Dispose()
        {
            if (IsDisposed)
            {
                return;
            }

            try
            {
                // Exceptions from Disposing handlers are logged and swallowed, so IsDisposed is
                // still set and later calls return at once.
                if (Disposing != null) { Disposing(this); }
            }
            catch (Exception ex)
            {
                DVMService.Instance.WriteException(ex);
            }


            IsDisposed = true;
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
