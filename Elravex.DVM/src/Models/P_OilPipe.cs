/*
 * Defines a pipe node whose Input and Output links are stored in Params as element IDs. When no ID
 * is stored, Input falls back to the parent node and Output falls back to a child node.
 */
using Core.Documents;
using Elravex.DVM.Services;

namespace Elravex.DVM.Models
{
    [XElement]
    public class P_OilPipe : P_Node
    {
        public override string Label
        {
            get
            {
                return StringService.TR("Oil Pipe");
            }
        }

        public const string KEY_INPUT = "InPut";
        public const string KEY_OUTPUT = "OutPut";

        public P_Node Input
        {
            get
            {
                // A stored ID of 0 means no explicit link, and then the getter returns the Parent
                // cast to P_Node, which is null when the parent is not a P_Node.
                var i = this.Params.GetElementRef(KEY_INPUT, 0);
                if (i != 0)
                    return this.ElementTable.GetElement<P_Node>(i);
                else
                    return this.Parent as P_Node;
            }

            set
            {
                // Assigning null stores 0, which makes the getter fall back to the parent again.
                if (value == null)
                    this.Params.SetElementRef(KEY_INPUT, 0);
                else
                    this.Params.SetElementRef(KEY_INPUT, value.ID);
            }
        }

        public P_Node Output
        {
            get
            {
                // With no stored ID, the result comes from GetChild<P_Node>() instead.
                var i = this.Params.GetElementRef(KEY_OUTPUT, 0);
                if (i != 0)
                    return this.ElementTable.GetElement<P_Node>(i);
                else
                    return this.GetChild<P_Node>();
            }

            set
            {
                if (value == null)
                    this.Params.SetElementRef(KEY_OUTPUT, 0);
                else
                    this.Params.SetElementRef(KEY_OUTPUT, value.ID);
            }
        }
    }
}
