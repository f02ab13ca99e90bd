/*
 * Presents an ERV group node on the wiring diagram as an outdoor-style block. It takes its first
 * label from the group's cname, colours its selection mark by selection state, and records its
 * block bounds after each update.
 */
using Elravex.DVM.Models.Wiring;
using Core.Views;
using Core.Documents;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Elravex.DVM.Presenters.Wiring
{
    [Core.Views.Presenters.XElementPresenter]
    public class W_ERVGroupPresenter : W_OutDoorPresenter
    {
        public W_ERVGroup ERVGroup
        {
            get { return this.Node as W_ERVGroup; }
        }

        public override string Label0
        {
            get
            {
                return ERVGroup.DvmERVGroup.cname;
            }
        }

        protected override void OnIsSelectedChanged()
        {
            // Selected groups get a red mark; otherwise the mark returns to the outdoor board
            // colour.
            if (this.IsSelected)
                m_selectionMark.Stroke = new SolidColorBrush(Colors.Red);
            else
                m_selectionMark.Stroke = new SolidColorBrush(Services.WiringService.COLOR_OUDOOR_BOARD);
        }

        public override void Update()
        {
            base.Update();
            // Set after base.Update so the block bounds use the position and size that the base
            // update leaves in place.
            m_block_bound = new Rect(X, Y, Width, Height);
        }
    }
}
