using System.Linq;

namespace Elravex.DVM.Models.Piping
{
    /// <summary>
    /// A joint in the module grid of a chiller, where the pipes of the modules on its left meet.
    /// </summary>
    [Core.Documents.XElementAttribute]
    public class P_ChillerJoint : P_TJoint, IChillerCell
    {
        public int Row
        {
            set { Params.SetInteger("Row", value); }
            get { return Params.GetInteger("Row", 0); }
        }

        public int Column
        {
            set { Params.SetInteger("Column", value); }
            get { return Params.GetInteger("Column", 0); }
        }

        /// <summary>
        /// Number of module pipes that meet here: each pipe coming in from a module counts one,
        /// a pipe from another joint counts that joint's total.
        /// </summary>
        public int TotalPipeCount
        {
            get
            {
                return Document.Elements.OfType<P_ChillerPipe>()
                    .Where(o_ => o_.To == this && o_.From != null)
                    .Sum(o_ => o_.TotalPipeCount);
            }
        }
    }
}
