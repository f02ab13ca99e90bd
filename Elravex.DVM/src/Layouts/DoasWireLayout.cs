/*
 * Wire layout whose indoor units are added under their parent as W_DoasInDoor nodes.
 */
using Elravex.DVM.Datas;
using Elravex.DVM.Models.Wiring;

namespace Elravex.DVM.Layouts
{
    public class DoasWireLayout : WireLayout
    {
        protected override W_InDoor AddInDoor(W_Node parent, DvmData dvmData)
        {
            return parent.AddChild<W_DoasInDoor>(dvmData);
        }
    }
}
