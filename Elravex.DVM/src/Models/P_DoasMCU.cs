using Core.Documents;

namespace Elravex.DVM.Models
{
    /// <summary>
    /// MCU of a DOAS unit; its ports run in down and up pipe pairs to the one indoor unit.
    /// </summary>
    [XElement]
    public class P_DoasMCU : P_MCU
    {
    }
}
