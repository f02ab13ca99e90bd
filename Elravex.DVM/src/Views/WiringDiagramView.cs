using Elravex.DVM.Presenters.Wiring;

namespace Elravex.DVM.Views
{
    /// <summary>
    /// The drawing surface of a wiring diagram; its presenter lays the units out in rows.
    /// </summary>
    public class WiringDiagramView : Core.Views.View
    {
        protected override Core.Views.Presenters.DocumentPresenter CreateDocumentPresenter()
        {
            return new WiringDocumentPresenter();
        }
    }
}
