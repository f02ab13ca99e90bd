/*
 * Adds a stored integer Address to the W_OutDoor wiring element.
 */
using Core.Documents;
using Elravex.DVM.Datas;
using Elravex.DVM.Models.Piping;
using Elravex.DVM.Services;

namespace Elravex.DVM.Models.Wiring
{
    [XElement]
    public class W_Chiller : W_OutDoor
    {
        /// <summary>
        /// Reads -1 while nothing is stored; negative assignments are ignored, so the stored value
        /// is kept.
        /// </summary>
        public virtual int Address { get => Params.GetInteger("Address", -1); set { if (value < 0) return; Params.SetInteger("Address", value); } }
    }
}
