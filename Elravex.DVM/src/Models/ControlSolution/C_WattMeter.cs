using Core.Documents;

namespace Elravex.DVM.Models.ControlSolution
{
    /// <summary>
    /// Watt meter (power distribution unit) in column 0 of the control diagram. Number counts
    /// the meters from 0; an FCU interface module also records its module and FCU counts.
    /// </summary>
    [XElement]
    public class C_WattMeter : C_ControlUnit
    {
        public int IFModuleQty
        {
            get { return Params.GetInteger("IFModuleQty", 0); }
            set { Params.SetInteger("IFModuleQty", value); }
        }

        public int ConnectedFCU
        {
            get { return Params.GetInteger("ConnectedFCU", 0); }
            set { Params.SetInteger("ConnectedFCU", value); }
        }

        public bool isFcuIFModule
        {
            get { return Params.GetBool("isFcuIFModule", false); }
            set { Params.SetBool("isFcuIFModule", value); }
        }
    }
}
