/*
 * A View that uses the piping document presenter and turns on drag-and-drop when that presenter is
 * created.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using Core.Views.Presenters;
using Core.Views;
using Core.Documents;

namespace Elravex.DVM.Views
{
    public class PipingDiagramView : View
    {

        protected override Core.Views.Presenters.DocumentPresenter CreateDocumentPresenter()
        {
            this.AllowDrop = true;
            return new Presenters.PipingDocumentPresenter();
        }
    }
}
