/*
 * Models a leakage breaker whose connections are worked out on each access by scanning the
 * document's wires. Outgoing wires lead to its power supply, real or dummy. Incoming wires come
 * from an outdoor or indoor unit.
 */
using System.Linq;
using Elravex.DVM.Services;
using Core.Documents;

namespace Elravex.DVM.Models.ControlSolution
{
    [XElement]
    public class C_LeakageBreaker : C_Node
    {
        public override string Label
        {
            get
            {
                return StringService.TR("leakage breaker");
            }
        }

        public C_Node PowerSupply
        {
            get
            {
                // Returns the first outgoing wire's target that is a power supply or a dummy one,
                // or null if there is none.
                return Document.Wires().Where(o_ => o_.From == this).Select(o_ => o_.To).Where(o_ => o_ is C_PowerSupply || o_ is C_PowerSupplyDummy).FirstOrDefault();
            }
        }

        public bool HasDummyPowerSupply
        {
            get
            {
                // True when no supply is connected as well as when the connected one is a dummy.
                // Each use of PowerSupply rescans the wires.
                return PowerSupply is C_PowerSupplyDummy || PowerSupply == null;
            }
        }

        public C_OutDoor ConnectedOutDoor
        {
            get
            {
                // Returns the first incoming wire's source that is an outdoor unit, or null.
                return Document.Wires().Where(o_ => o_.To == this).Select(o_ => o_.From).OfType<C_OutDoor>().FirstOrDefault();
            }
        }
        public C_InDoor ConnectedInDoor
        {
            get
            {
                // Same scan as ConnectedOutDoor, but matches an indoor unit.
                return Document.Wires().Where(o_ => o_.To == this).Select(o_ => o_.From).OfType<C_InDoor>().FirstOrDefault();
            }
        }
    }
}
