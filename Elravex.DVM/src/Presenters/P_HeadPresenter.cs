/*
 * Draws a pipe head on the piping board as a fixed-size rounded rectangle. It is labelled with the
 * material type in upper case and the node model, and its outlets are spread evenly across its
 * width. Update creates the rectangle once and reapplies its offset and selection colour; the
 * position methods give where each output pipe starts and bends.
 */
using Elravex.DVM.Models;
using Elravex.DVM.Services;
using Core.Views.Presenters;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Elravex.DVM.Presenters
{
    [XElementPresenter]
    public class P_HeadPresenter : P_MaterialPresenter
    {
        #region UI
        Rectangle m_rectangle;
        #endregion

        #region UI property

        public override double Width { get { return PipingService.HEAD_WIDTH; } }

        public override double Height { get { return PipingService.HEAD_HEIGHT; } }

        /// <summary>
        /// Null when there is no material or no material data.
        /// </summary>
        public override string Label0 { get { if (Material == null || Material.DvmMaterial == null) return null; else return Material.DvmMaterial.Type.ToUpper(); } }

        public override string Label1 { get { return Node.Model; } }

        public override double OuputPipeSpace
        {
            get
            {
                var c = Material.OutputPipes.Count;
                // Splits the width into one more gap than there are outputs. For example, a width
                // of 60 with two outputs gives a spacing of 20.
                return Width / (c + 1);
            }
        }
        #endregion

        #region Controls behavior
        public override void Update()
        {
            base.Update();

            if (m_rectangle == null)
            {
                m_rectangle = new Rectangle()
                {
                    Width = Width,
                    Height = Height,
                    RadiusX = 4,
                    RadiusY = 4,
                    Fill = new SolidColorBrush(Colors.White),
                    Stroke = new SolidColorBrush(Colors.Black),
                    StrokeThickness = 1,
                };

                // The rectangle is added to the board only when it is first created; Clear drops
                // the reference so the next Update creates a new one.
                Board.Children.Add(m_rectangle);
            }
            // Lifts the rectangle by half its height on every update; then the stroke colour is
            // reapplied.
            m_rectangle.RenderTransform = new TranslateTransform() { X = 0, Y = -Height / 2 };
            OnIsSelectedChanged();
        }

        public override void Clear()
        {
            base.Clear();

            if (m_rectangle != null)
                m_rectangle = null;
        }

        public override System.Windows.Point GetOutputStartPos(int indx)
        {
            // A negative index means the centre point, not an outlet.
            if (indx < 0)
                return new Point(X + Width / 2, Y + Height / 2);
            double space = OuputPipeSpace;
            double x = X + Width;
            // Outlets count from the right edge. With width 60 and spacing 20, output 0 is at X+40
            // and output 1 at X+20.
            return new Point(x - space * (indx + 1), Y + Height / 2);
        }

        public override Point GetOutputMiddlePos(int indx)
        {
            if (indx < 0)
                throw new NotSupportedException();
            var pos = GetOutputStartPos(indx);
            // Each outlet bends one VERTICAL_SPAN lower than the previous one, so pipes from
            // different outlets do not share a horizontal run.
            pos.Y = Y + PipingService.VERTICAL_SPAN * (indx + 1);
            return pos;
        }

        #endregion

        #region UI Events
        protected override void OnIsSelectedChanged()
        {
            // Needs Update to have created the rectangle first; it is red when selected and black
            // otherwise.
            if (IsSelected)
                m_rectangle.Stroke = new SolidColorBrush(Colors.Red);
            else
                m_rectangle.Stroke = new SolidColorBrush(Colors.Black);
        }

        protected override void OnMouseEnter()
        {
            // Enter and leave both call DefaultMarkIsOver on the rectangle.
            DefaultMarkIsOver(m_rectangle);
        }

        protected override void OnMouseLeave()
        {
            DefaultMarkIsOver(m_rectangle);
        }
        #endregion
    }
}
