using System.Linq;

namespace Elravex.DVM.Models.Piping
{
    /// <summary>
    /// A chiller module placed in the module grid of a chiller.
    /// </summary>
    [Core.Documents.XElementAttribute]
    public class P_ChillerModule : P_OutDoorModule, IChillerCell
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
        /// Takes the module out of the grid. The joint its pipe runs into is bypassed (its other
        /// input then runs where the joint's output ran) and deleted; the cells right of the
        /// module move one column left, and an emptied row is closed up.
        /// </summary>
        public void Remove()
        {
            var chiller = Parent as P_Chiller;
            int col = Column, row = Row;

            var pipe = GetChild<P_ChillerPipe>();
            var joint = pipe != null ? pipe.To as P_ChillerJoint : null;
            if (joint != null)
            {
                var outPipe = joint.GetChild<P_ChillerPipe>();
                var other = Document.Elements.OfType<P_ChillerPipe>().Where(o_ => o_.To == joint && o_ != pipe).FirstOrDefault();
                if (other != null) other.To = outPipe != null ? outPipe.To : chiller;
                if (outPipe != null) outPipe.Delete();
                joint.Delete();
            }
            if (pipe != null) pipe.Delete();
            Delete();

            var cells = chiller.Children.OfType<IChillerCell>().ToList();
            foreach (var cell in cells.Where(o_ => o_.Row == row && o_.Column > col))
            {
                if (cell is P_ChillerModule) (cell as P_ChillerModule).Column--;
                else if (cell is P_ChillerJoint) (cell as P_ChillerJoint).Column--;
            }
            if (!chiller.ChillerModules.Any(o_ => o_.Row == row))
            {
                foreach (var cell in cells.Where(o_ => o_.Row > row))
                {
                    if (cell is P_ChillerModule) (cell as P_ChillerModule).Row--;
                    else if (cell is P_ChillerJoint) (cell as P_ChillerJoint).Row--;
                }
            }
            chiller.UpdateModuleBlanks();
        }
    }
}
