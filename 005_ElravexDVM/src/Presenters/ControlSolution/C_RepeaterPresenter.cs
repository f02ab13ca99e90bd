using System.Collections.Generic;
using System.Windows;
using System.Windows.Shapes;

using Core.Views.Presenters;

using Elravex.DVM.Models.ControlSolution;
using Elravex.DVM.Services;

namespace Elravex.DVM.Presenters.ControlSolution
{
    /// <summary>
    /// Repeater of a unit, at the top of its cell in the repeater column, left of the unit, whose
    /// icon stands just above the same row; the wire runs from its right edge to the unit's
    /// bottom.
    /// </summary>
    [XElementPresenter]
    public class C_RepeaterPresenter : C_ControlUnitPresenter
    {
        public C_Repeater Repeater => Node as C_Repeater;

        public override double Width => ControlSolutionService.REPEATER_WIDTH;

        public override double Height => ControlSolutionService.REPEATER_HEIGHT;
    }

    /// <summary>
    /// The place of a unit's repeater before one is chosen: a dashed box where the repeater would
    /// stand. A control unit dropped on it replaces it.
    /// </summary>
    [XElementPresenter]
    public class C_RepeaterDummyPresenter : C_NodePresenter, IC_DummyPresenter
    {
        Rectangle m_rectangle;

        public C_RepeaterDummy Dummy => Node as C_RepeaterDummy;

        public override double Width => ControlSolutionService.REPEATER_WIDTH;

        public override double Height => ControlSolutionService.REPEATER_HEIGHT;

        public override Rect BoundingBox
        {
            get
            {
                if (m_region.IsEmpty)
                    UpdateRegion();
                return m_region;
            }
        }

        /// <summary>
        /// The repeater's place: the top of its cell.
        /// </summary>
        public override void UpdateRegion()
        {
            m_region = CellRegion;
            m_region.Width = Width;
            m_region.Height = Height;
            X = m_region.X;
            Y = m_region.Y;
        }

        public override void Update()
        {
            UpdateRegion();
            base.Update();
            m_rectangle = DummyBox.Update(this, m_rectangle);
            OnIsSelectedChanged();
        }

        protected override void OnIsSelectedChanged()
        {
            base.OnIsSelectedChanged();
            DummyBox.ShowSelection(m_rectangle, IsSelected);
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
            DummyBox.Hide(this, hide);
            base.PrepareWriteImage(hide);
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            DummyBox.DragEnter(m_rectangle, e);
        }

        protected override void OnDragLeave(DragEventArgs e)
        {
            OnIsSelectedChanged();
        }

        protected override void OnDrop(DragEventArgs e)
        {
            OnIsSelectedChanged();
            DummyBox.Drop(this, e, unit_ => Dummy.Replace(unit_));
        }
    }
}
