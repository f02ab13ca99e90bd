using Core.Documents;
using Elravex.DVM.Services;

namespace Elravex.DVM.Models.Wiring
{
    /// <summary>
    /// Wi-Fi kit of an indoor unit on the wiring designer.
    /// </summary>
    [XElement]
    public class W_WIFI : W_Node
    {
        public override string Label
        {
            get { return StringService.TR("WIFI"); }
        }

        /// <summary>
        /// The indoor unit's Wi-Fi block while the kit sits under an indoor unit.
        /// </summary>
        public override string Block
        {
            get
            {
                if (Parent is W_InDoor)
                    return (Parent as W_InDoor).DvmInDoor.WIFIBlock;
                return base.Block;
            }
        }

        /// <summary>
        /// The indoor unit the kit was added to.
        /// </summary>
        public W_InDoor InDoor
        {
            get { return this.Parent as W_InDoor; }
        }
    }
}
