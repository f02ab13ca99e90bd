/*
 * Wiring presenter for chiller modules, inheriting all behaviour from the outdoor module
 * presenter.
 */
using Core.Views.Presenters;

namespace Elravex.DVM.Presenters.Wiring
{
    [XElementPresenter]
    public class W_ChillerModulePresenter : W_OutDoorModulePresenter
    {
    }
}
