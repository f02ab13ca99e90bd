using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using Core.Views.Presenters;
using Elravex.DVM.Models.Piping;
using Elravex.DVM.Services;

namespace Elravex.DVM.Presenters.Piping
{
    /// <summary>
    /// A fan coil unit of a chiller's piping (its FCU kit): drawn as an indoor unit, its picture
    /// with its name and model to the right, the FCUs in a column right of the chiller.
    /// </summary>
    [XElementPresenter]
    public class P_FCUPresenter : P_InDoorPresenter
    {
        public P_FCU FCU { get { return Element as P_FCU; } }

        /// <summary>
        /// X as P_NodePresenter places a child of the chiller (a horizontal span right of it); the
        /// first FCU level with the chiller, each next one a vertical span lower.
        /// </summary>
        public override double Y
        {
            get { return Parent.Y + FCU.Parent.Children.OfType<P_FCU>().ToList().IndexOf(FCU) * PipingService.VERTICAL_SPAN; }
        }

        public override string Label0 { get { return string.Format("{0}({1})", FCU.DvmData.Name, FCU.DvmData.Model); } }
        public override string Label1 { get { return null; } }
        public override string Label2 { get { return null; } }

        public override ImageSource IconImageSource { get { return FCU.DvmData.ImageSource; } }

        /// <summary>
        /// The FCUs follow the chiller's FCU list: nothing to remove here.
        /// </summary>
        protected override void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            e.Handled = true;
        }
    }
}
