using Core.Documents;
using Elravex.DVM.Services;

namespace Elravex.DVM.Models.Wiring
{
    /// <summary>
    /// Power supply of the outdoor unit or of a group of indoor units.
    /// </summary>
    [XElement]
    public class W_PowerSupply : W_Node
    {
        private bool m_IsOutDoor = true;
        private string m_Power;
        private int m_HT_NUMBER;

        public override string Label { get { return StringService.TR("Power supply"); } }

        /// <summary>
        /// Supplies the outdoor unit; false for an indoor supply.
        /// </summary>
        public bool IsOutDoor { get => m_IsOutDoor; set => m_IsOutDoor = value; }

        /// <summary>
        /// Power rating text, e.g. "1,2,220-240,50".
        /// </summary>
        public string Power { get => m_Power; set => m_Power = value; }

        /// <summary>
        /// Number of the HT indoor group the supply feeds; 0 for none.
        /// </summary>
        public int HT_NUMBER { get => m_HT_NUMBER; set => m_HT_NUMBER = value; }
    }
}
