/*
 * Declares an empty [XElement] chiller module type, inheriting everything from C_OutDoorModule.
 */
using Core.Documents;

namespace Elravex.DVM.Models.ControlSolution
{
    [XElement]
    public class C_ChillerModule : C_OutDoorModule
    {
    }
}
