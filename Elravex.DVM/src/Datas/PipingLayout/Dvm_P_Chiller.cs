using Elravex.DVM.Models.Piping;

namespace Elravex.DVM.Datas.PipingLayout
{
    /// <summary>
    /// The chiller element of a saved chiller piping layout.
    /// </summary>
    public class Dvm_P_Chiller : Dvm_P_Outdoor
    {
        public Dvm_P_Chiller()
        {
        }

        public Dvm_P_Chiller(P_Chiller p_chiller) : base(p_chiller)
        {
        }

        protected override string ElementName
        {
            get { return "chiller"; }
        }
    }
}
