/*
 * Defines the outdoor-unit node and a placeholder repeater node for the control-solution editor.
 * An outdoor node finds its data by a stored handle, looks up its layout in the control-solution
 * service, and is ordered by Row among the other outdoor nodes of the document. Moving it up or
 * down either shifts its Row by one or swaps rows with its nearest neighbour. The repeater
 * placeholder sits in its parent outdoor's row until Replace puts a real repeater in its place and
 * rewires it.
 */
using Elravex.DVM.Datas;
using Core.Documents;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Elravex.DVM.Layouts;
using Elravex.DVM.Services;

namespace Elravex.DVM.Models.ControlSolution
{
    [XElement]
    public class C_OutDoor : C_Node
    {
        public override string Label
        {
            get
            {
                return StringService.TR("out door");
            }
        }

        #region DvmData

        public virtual bool HasModules { get { return OutDoorLayout.HasModules; } }

        public override int Column { get { return OutdoorColumn; } set { base.Column = value; } }

        public override int Row { get { return base.Row; } set { base.Row = value; } }

        public override int ParentPortCount { get { return 1; } set { base.ParentPortCount = value; } }

        public override int ChildPortCount { get { return 2; } set { base.ChildPortCount = value; } }

        /// <summary>
        /// Returns the first layout whose OutDoor is this node's DvmData, or null when there is
        /// none.
        /// </summary>
        public virtual OutDoorLayout OutDoorLayout
        {
            get
            {
                return
                    ControlSolutionService.Instance.OutDoorLayoutList
                    .Where(o_ => o_.OutDoor == DvmData)
                    .FirstOrDefault();
            }
        }

        public override DvmData DvmData
        {
            get
            {
                // The lookup runs only while nothing is cached; a missing or negative "DvmData"
                // handle leaves it null, and it is tried again on the next read.
                if (m_dvmData == null)
                {
                    int handle = Params.GetInteger("DvmData", -1);
                    // Takes the data from the first outdoor layout that resolves the handle.
                    if (handle > -1)
                        m_dvmData =
                            DVMService.Instance.OutDoorLayouts
                            .Where(o_ => o_.GetDvmData(handle) != null)
                            .Select(o_ => o_.GetDvmData(handle))
                            .FirstOrDefault();
                }
                return m_dvmData;
            }
            internal set
            {
                base.DvmData = value;
            }
        }

        public DvmOutDoor OutDoorData { get { return DvmData as DvmOutDoor; } }

        #endregion

        #region Editor node
        public C_OutDoor DownOutDoor
        {
            get
            {
                // Rows are sorted ascending, so the first row greater than this one is the nearest
                // lower neighbour; for rows 1, 3 and 4 seen from row 1, this returns the node at
                // 3. Nodes in the same row are never returned.
                foreach (var node in Document.Elements.Where(o_ => o_ is C_OutDoor).Cast<C_OutDoor>().OrderBy(o_ => o_.Row))
                {
                    if (Row < node.Row)
                    {
                        return node;
                    }
                }
                return null;
            }
        }

        public C_OutDoor UpOutDoor
        {
            get
            {
                // Sorted descending, so the first smaller row is the nearest upper neighbour.
                foreach (var node in Document.Elements.Where(o_ => o_ is C_OutDoor).Cast<C_OutDoor>().OrderByDescending(o_ => o_.Row))
                {
                    if (Row > node.Row)
                    {
                        return node;
                    }
                }
                return null;
            }
        }

        public List<C_OutDoorModule> Modules { get { return GetChildren<C_OutDoorModule>().ToList(); } }

        public bool CanMoveUp()
        {
            // Rows start at 1, so a node in row 1 cannot go higher.
            return Row > 1;
        }

        public bool CanMoveDown()
        {
            return true;
        }
        public void MoveDown()
        {
            // With no neighbour below, or a gap below, the node just moves down one row; otherwise
            // it swaps with the neighbour. For example, this node in row 2 with a neighbour in row
            // 3 ends in row 3 and the neighbour in row 2.
            if (DownOutDoor == null || DownOutDoor.Row > Row + 1)
                Row++;
            else
            {
                var oldRow = DownOutDoor.Row;
                DownOutDoor.Row = Row;
                Row = oldRow;
            }
        }
        public void MoveUp()
        {
            // This mirrors MoveDown: it steps up into a gap, or swaps with the adjacent node
            // above.
            if (UpOutDoor == null || UpOutDoor.Row < Row - 1)
                Row--;
            else
            {
                var oldRow = UpOutDoor.Row;
                UpOutDoor.Row = Row;
                Row = oldRow;
            }
        }



        #endregion
    }

    [XElement]
    public class C_RepeaterDummy : C_Node
    {
        public override string Label
        {
            get { return StringService.TR("repeater dummy"); }
        }

        public override int Column { get { return RepeaterColumn; } set { base.Column = value; } }

        /// <summary>
        /// Under an outdoor parent the dummy shares the parent's row; otherwise it uses its own
        /// stored row.
        /// </summary>
        public override int Row { get { if (Parent is C_OutDoor) return Parent.Row; else return base.Row; } set { base.Row = value; } }

        public C_Wire OutWire
        {
            get
            {
                // Returns the first wire that refers to this node and starts from it.
                return GetElementsReferThis<C_Wire>().Where(o_ => o_.From == this).FirstOrDefault();
            }
        }

        public override int ChildPortCount { get { return 1; } set { base.ChildPortCount = value; } }

        /// <summary>
        /// Expects the dummy to have an outgoing wire. The new repeater is created under the same
        /// parent, and the wire is moved to it before the dummy is deleted.
        /// </summary>
        public C_Repeater Replace(DvmControlUnit dvmRepeater)
        {
            var repeater = Parent.AddChild<C_Repeater>();
            
            repeater.DvmControlUnit = dvmRepeater;
            var wire = OutWire;
            wire.From = repeater;
            if (wire.To is C_OutDoor)
            {
                // When the wire ends at an outdoor unit, it takes tp and core from the link in
                // that unit's input channel 0 whose DbID matches the repeater; with no match, the
                // wire keeps its values.
                var channel = (wire.To as C_OutDoor).GetInChannel(0);
                var link = channel.Links.Where(o_=> o_.DbID == dvmRepeater.DbID).FirstOrDefault();
                if (link != null)
                {
                    wire.TP = link.tp;
                    wire.Core = link.core;
                }

            }
            Delete();
            return repeater;
        }
    }
}
