/*
 * Models a power line element whose two endpoint nodes are kept as element references in Params
 * under "From" and "To", and resolved through ElementTable when read.
 */
using Core.Documents;
using Elravex.DVM.Services;

namespace Elravex.DVM.Models.ControlSolution
{
    [XElement]
    public class C_PowerLine : C_Node
    {
        public override string Label
        {
            get
            {
                return StringService.TR("Power line");
            }
        }
        public C_Node From
        {
            get
            {
                var id = Params.GetElementRef("From");
                return ElementTable.GetElement<C_Node>(id);
            }
            set
            {
                // A null node is stored as reference 0; the getter resolves whatever ID is stored.
                Params.SetElementRef("From", value == null ? 0 : value.ID);
            }

        }

        public C_Node To
        {
            get
            {
                var id = Params.GetElementRef("To");
                return ElementTable.GetElement<C_Node>(id);
            }
            set
            {
                Params.SetElementRef("To", value == null ? 0 : value.ID);
            }

        }
    }
}
