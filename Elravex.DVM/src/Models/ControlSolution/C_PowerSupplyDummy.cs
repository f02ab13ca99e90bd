/*
 * Placeholder control-solution node labelled as a power supply dummy. Its column and row are
 * derived from a fixed column and from its parent rather than stored. Replace turns it into a real
 * C_PowerSupply under the same parent. It points every wire that ends here at the new node before
 * deleting this one, so no wire is left targeting a deleted node.
 */
using System.Linq;

using Core.Documents;

using Elravex.DVM.Datas;
using Elravex.DVM.Services;
using Elravex.DVM.Layouts;

namespace Elravex.DVM.Models.ControlSolution
{
    [XElement]
    public class C_PowerSupplyDummy : C_Node
    {
        public override string Label
        {
            get
            {
                return StringService.TR("power supply dummy");
            }
        }

        /// <summary>
        /// Column is pinned to PowerColumn, and assignments have no effect.
        /// </summary>
        public override int Column
        {
            get
            {
                return PowerColumn;
            }
            set
            {
                // do nothing
            }
        }

        public override int Row
        {
            // Under an outdoor or outdoor-module parent the dummy sits one row above it, so parent
            // row 3 gives row 2; under any other parent it shares the parent's row.
            get
            {
                if (Parent is C_OutDoorModule || Parent is C_OutDoor)
                {
                    return Parent.Row - 1;
                }
                return Parent.Row;
            }
            set
            {
                base.Row = value;
            }
        }

        public override int ChildPortCount
        {
            // The getter always reports one child port; the setter still forwards to base, but
            // this getter never reads that value back.
            get
            {
                return 1;
            }
            set
            {
                base.ChildPortCount = value;
            }
        }

        public C_Wire InWire
        {
            // Returns the first wire whose To end is this node, or null when none does.
            get
            {
                return GetElementsReferThis<C_Wire>()
                    .Where(o_ => o_.To == this)
                    .FirstOrDefault();
            }
        }

        internal C_Node Replace(DvmControlUnit dvmControlUnit)
        {
            // The incoming wires are copied to a list first, so the retargeting loop works on a
            // fixed snapshot rather than a query whose results change as each To is reassigned.
            var inWires = GetElementsReferThis<C_Wire>()
                .Where(o_ => o_.To == this)
                .ToList();
            var ps = Parent.AddChild<C_PowerSupply>();
            ps.DvmControlUnit = dvmControlUnit;
            foreach (var item in inWires)
                item.To = ps;
            // Deletion comes only after every incoming wire points at ps.
            Delete();
            return ps;
        }
    }
}
