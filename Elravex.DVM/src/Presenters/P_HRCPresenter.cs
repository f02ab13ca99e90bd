/*
 * Element presenter that reuses P_MCUPresenter's behaviour unchanged and adds no members.
 */
using Core.Views.Presenters;
using Elravex.DVM.Models;
namespace Elravex.DVM.Presenters
{
    [XElementPresenter]
    public class P_HRCPresenter : P_MCUPresenter
    {
    }
}
