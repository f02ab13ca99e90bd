/*
 * Indoor-unit presenter that can place itself relative to a DOAS MCU. Its selection mark is always
 * visible, black normally and red when selected.
 */
using Core.Views.Presenters;
using Elravex.DVM.Models;
using Elravex.DVM.Services;
using System.Windows.Media;

namespace Elravex.DVM.Presenters
{
    [XElementPresenterAttribute]
    public class P_DoasInDoorPresenter : P_InDoorPresenter
    {
        public override double Y
        {
            get
            {
                // Y moves to 1.5 node heights above the MCU's presenter only when the MCU's
                // grandparent is a P_Joint and that presenter is found. Otherwise the base
                // position is used.
                var mcu = Node.InputPipe?.Parent as P_DoasMCU;
                if (mcu != null)
                {
                    if (mcu.Parent?.Parent is P_Joint)
                    {
                        var joint = DocumentPresenter.GetPresenter(mcu) as P_NodePresenter;
                        if (joint != null)
                            return joint.Y - PipingService.NODE_HEIGHT * 1.5;
                    }
                }

                return base.Y;
            }
        }

        public override void Update()
        {
            base.Update();

            // Update forces the mark visible and resets it to black, so the red colour returns
            // only on the next selection change.
            m_selectionMark.Visibility = System.Windows.Visibility.Visible;
            m_selectionMark.Stroke = new SolidColorBrush(Colors.Black);
        }

        protected override void OnIsSelectedChanged()
        {
            if (IsSelected)
                m_selectionMark.Stroke = new SolidColorBrush(Colors.Red);
            else
                m_selectionMark.Stroke = new SolidColorBrush(Colors.Black);
        }

        protected override void OnMouseEnter()
        {
            base.OnMouseEnter();
        }

        protected override void OnMouseLeave()
        {
            base.OnMouseLeave();
        }
    }
}
