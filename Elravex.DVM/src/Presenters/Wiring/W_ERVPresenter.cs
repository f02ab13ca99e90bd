/*
 * Adds nothing to W_InDoorPresenter, so it draws and behaves exactly like that presenter.
 */
using Elravex.DVM.Models.Wiring;
using Elravex.DVM.CAD;

using System.Windows;
using System.Windows.Controls;

using Core.Views.Presenters;

namespace Elravex.DVM.Presenters.Wiring
{
    [XElementPresenter]
    public class W_ERVPresenter : W_InDoorPresenter
    {

    }


}
