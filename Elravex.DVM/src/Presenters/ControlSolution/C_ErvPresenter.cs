using System.Windows.Media;

using Core.Views.Presenters;

using Elravex.DVM.Models.ControlSolution;

namespace Elravex.DVM.Presenters.ControlSolution
{
    /// <summary>
    /// A ventilator (ERV) of the control diagram, drawn in the outdoor column like a single
    /// outdoor unit, with its own picture.
    /// </summary>
    [XElementPresenter]
    public class C_ErvPresenter : C_OutDoorPresenter
    {
        public C_Erv Erv => Node as C_Erv;

        public override ImageSource IconImageSource
        {
            get { return Erv.ERVData == null ? null : Erv.ERVData.ImageSource; }
        }
    }
}
