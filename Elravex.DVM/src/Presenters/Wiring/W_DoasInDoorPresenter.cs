using Core.Views.Presenters;

namespace Elravex.DVM.Presenters.Wiring
{
    /// <summary>
    /// A DOAS indoor unit (DoasWireLayout) is drawn as an indoor unit; the attribute registers it
    /// under its own element type, since presenters are looked up by the exact type name.
    /// </summary>
    [XElementPresenter]
    public class W_DoasInDoorPresenter : W_InDoorPresenter
    {
    }
}
