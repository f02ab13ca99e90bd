/*
 * Draws the spot of a not-yet-chosen control part as a dashed white rectangle on Board and keeps
 * its outline in step with selection and dragging. Update recomputes the region, runs the base
 * update, adds the rectangle only when none exists, then applies the selection look. Clear drops
 * the rectangle so the next Update builds a new one. Dragging a DvmControlUnit over the box
 * outlines it in blue; leaving or dropping restores the selection look. The box cannot be deleted
 * and is hidden when an image is written.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

using Elravex.DVM.Datas;

namespace Elravex.DVM.Presenters.ControlSolution
{
    /// <summary>
    /// The place of a unit's part before one is chosen (a power supply, a repeater, the next watt
    /// meter): a dashed box where the part would stand. A control unit dropped on it replaces it
    /// (Place). The box is not part of an image.
    /// </summary>
    public abstract class C_DummyNodePresenter : C_NodePresenter, IC_DummyPresenter
    {
        Rectangle m_rectangle;

        /// <summary>
        /// Puts the chosen unit in the dummy's place.
        /// </summary>
        protected abstract override void Place(DvmControlUnit unit, Point wsPt);

        public override Rect BoundingBox
        {
            get
            {
                // An empty region is computed here, so the box has bounds even before the first
                // Update.
                if (m_region.IsEmpty)
                    UpdateRegion();
                return m_region;
            }
        }

        public override void Update()
        {
            UpdateRegion();
            base.Update();
            if (m_rectangle == null)
            {
                m_rectangle = new Rectangle
                {
                    Width = Width,
                    Height = Height,
                    Fill = new SolidColorBrush(Colors.White),
                    Stroke = new SolidColorBrush(Colors.Gray),
                    StrokeDashArray = new DoubleCollection { 2, 2 },
                    StrokeThickness = 1,
                };
                Board.Children.Add(m_rectangle);
            }
            OnIsSelectedChanged();
        }

        protected override void OnIsSelectedChanged()
        {
            base.OnIsSelectedChanged();
            // Nothing to restyle before Update has built the rectangle or after Clear.
            if (m_rectangle == null)
                return;
            // Resets the thickness 2 set while a unit is dragged over the box.
            m_rectangle.StrokeThickness = 1;
            m_rectangle.Stroke = new SolidColorBrush(IsSelected ? Colors.Red : Colors.Gray);
        }

        public override void Clear()
        {
            base.Clear();
            m_rectangle = null;
        }

        protected override bool CanDelete()
        {
            return false;
        }

        internal override void PrepareWriteImage(HashSet<UIElement> hide)
        {
            if (Board != null)
                hide.Add(Board);
            base.PrepareWriteImage(hide);
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            // Only a dragged DvmControlUnit is accepted; anything else gets no drop effect.
            if (m_rectangle != null && e.Data.GetData(typeof(DvmControlUnit)) is DvmControlUnit)
            {
                m_rectangle.Stroke = new SolidColorBrush(Colors.Blue);
                m_rectangle.StrokeThickness = 2;
                e.Effects = DragDropEffects.Copy;
            }
            else
            {
                e.Effects = DragDropEffects.None;
            }
            e.Handled = true;
        }

        protected override void OnDragLeave(DragEventArgs e)
        {
            // Puts back the red or gray outline of thickness 1.
            OnIsSelectedChanged();
        }

        protected override void OnDrop(DragEventArgs e)
        {
            OnIsSelectedChanged();
            base.OnDrop(e);
        }
    }
}
