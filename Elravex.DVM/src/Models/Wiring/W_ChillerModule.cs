/*
 * Declares a chiller module as an outdoor wiring module with no members of its own.
 */
using Core.Documents;
using Elravex.DVM.Datas;

namespace Elravex.DVM.Models.Wiring
{
    public class W_ChillerModule : W_OutDoorModule
    {
    }
}
