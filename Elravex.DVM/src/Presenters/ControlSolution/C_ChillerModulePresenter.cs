using Core.Views.Presenters;

namespace Elravex.DVM.Presenters.ControlSolution
{
    /// <summary>
    /// A chiller's module (ControlSolutionLayout.AddShiller) is drawn as an outdoor module; the
    /// attribute registers it under its own element type.
    /// </summary>
    [XElementPresenter]
    public class C_ChillerModulePresenter : C_OutDoorModulePresenter
    {
    }
}
