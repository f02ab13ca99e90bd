using Core.Documents;

namespace Elravex.DVM.Models
{
    /// <summary>
    /// The joint between the modules of an outdoor unit; Index numbers them from the outdoor
    /// node on.
    /// </summary>
    [XElement]
    public class P_TJoint : P_Joint
    {
        public int Index
        {
            get { return Params.GetInteger("Index", 0); }
            set { Params.SetInteger("Index", value); }
        }
    }
}
