using Core.Documents;
using Elravex.DVM.Services;


namespace Elravex.DVM.Models.Wiring
{
    /// <summary>
    /// MTFC components on wiring designer
    /// </summary>
    [XElement]
    public class W_MTFC : W_Node
    {
        #region Override properties

        /// <summary>
        /// Label of the MTFC
        /// </summary>
        public override string Label
        {
            get
            {
                return StringService.TR("MTFC");
            }
        }

        public override string Block
        {
            get
            {
                // When the MTFC sits under an indoor unit, the indoor unit's MTFC block is used;
                // otherwise the base block is used, with "REMOTE" when that is null.
                if(Parent is W_InDoor)
                {
                    return (Parent as W_InDoor).DvmInDoor.MTFCBlock;
                }

                return base.Block ?? "REMOTE";
            }
        }

        #endregion

        #region Properties
        /// <summary>
        /// The indoor that MTFC was added
        /// </summary>
        public W_InDoor InDoor
        {
            get
            {
                return this.Parent as W_InDoor;
            }
        }
        #endregion
    }
}
