/*
 * Extension that returns the entries in a document presenter's Presenters values that are of type
 * T.
 */
using Core.Views.Presenters;
using System.Collections.Generic;
using System.Linq;

namespace Elravex.DVM.Presenters.ControlSolution
{
    static class PresenterExtension
    {
        public static IEnumerable<T> GetPresenters<T>(this DocumentPresenter presenter)
        {
            return presenter.Presenters.Values.OfType<T>();
        }
    }
}
