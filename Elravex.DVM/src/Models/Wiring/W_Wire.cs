/*
 * Keeps a wire's two end nodes as element references in Params. Each setter stores only the node's
 * ID, and each getter resolves that ID through ElementTable. Reading From or To therefore always
 * does a fresh lookup rather than returning a held object.
 */
using Core.Documents;
using Elravex.DVM.Services;

namespace Elravex.DVM.Models.Wiring
{
    /// <summary>
    /// Signal (transmission) wire between two wiring nodes.
    /// </summary>
    [XElement]
    public class W_Wire : W_Node
    {
        public override string Label { get { return "Wire".TR(); } }

        public W_Node From
        {
            get
            {
                var id = Params.GetElementRef("From");
                return ElementTable.GetElement<W_Node>(id);
            }
            // Assigning null stores reference 0.
            set { Params.SetElementRef("From", value?.ID ?? 0); }
        }

        public W_Node To
        {
            get
            {
                var id = Params.GetElementRef("To");
                return ElementTable.GetElement<W_Node>(id);
            }
            set { Params.SetElementRef("To", value?.ID ?? 0); }
        }
    }
}
