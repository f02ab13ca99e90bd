/*
 * Declares an empty chiller presenter, inheriting everything from C_OutDoorPresenter.
 */
using Core.Views.Presenters;

namespace Elravex.DVM.Presenters.ControlSolution
{
    [XElementPresenter]
    public class C_ChillerPresenter : C_OutDoorPresenter
    {
    }
}
