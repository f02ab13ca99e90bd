/*
 * Shows a control-solution diagram with ControlSolutionPresenter as its document presenter. The
 * viewport has a minimum height of 10, and dropping is enabled when the presenter is created.
 */
using Elravex.DVM.Presenters.ControlSolution;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Elravex.DVM.Views
{
    public class ControlSolutionDiagramView : Core.Views.View
    {
        public ControlSolutionDiagramView()
        {
            Viewport.MinHeight = 10;
        }

        protected override Core.Views.Presenters.DocumentPresenter CreateDocumentPresenter()
        {
            AllowDrop = true;
            return new ControlSolutionPresenter();
        }

    }
}
