using Elravex.DVM.Models;

namespace Elravex.DVM.Datas.PipingLayout
{
    /// <summary>
    /// The outdoor element of a saved DOAS piping layout.
    /// </summary>
    public class Dvm_P_DoasOutdoor : Dvm_P_Outdoor
    {
        public Dvm_P_DoasOutdoor()
        {
        }

        public Dvm_P_DoasOutdoor(P_DoasOutDoor p_outdoor) : base(p_outdoor)
        {
        }
    }
}
