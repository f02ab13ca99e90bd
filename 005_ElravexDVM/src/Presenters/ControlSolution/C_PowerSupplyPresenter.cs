using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

using Core.Views.Presenters;

using Elravex.DVM.Datas;
using Elravex.DVM.Models.ControlSolution;
using Elravex.DVM.Services;

namespace Elravex.DVM.Presenters.ControlSolution
{
    /// <summary>
    /// Power supply of a unit, in the power column: OUTDOOR_POWER_SPAN_H into its cell and
    /// OUTDOOR_POWER_SPAN_V below the cell's top, so that for an outdoor unit (one row above it)
    /// it stands over the unit's icon.
    /// </summary>
    [XElementPresenter]
    public class C_PowerSupplyPresenter : C_ControlUnitPresenter
    {
        public override double Width => ControlSolutionService.POWER_SUPPLY_WIDTH;

        public override double Height => ControlSolutionService.POWER_SUPPLY_HEIGHT;

        public override void UpdateRegion()
        {
            m_region = PowerSupplyRegion(this);
            X = m_region.X;
            Y = m_region.Y;
        }

        internal static Rect PowerSupplyRegion(C_NodePresenter presenter)
        {
            var region = presenter.CellRegion;
            region.X += ControlSolutionService.OUTDOOR_POWER_SPAN_H;
            region.Y += ControlSolutionService.OUTDOOR_POWER_SPAN_V;
            region.Width = presenter.Width;
            region.Height = presenter.Height;
            return region;
        }
    }

    /// <summary>
    /// The place of a unit's power supply before one is chosen: a dashed box where the supply
    /// would stand. A control unit dropped on it replaces it.
    /// </summary>
    [XElementPresenter]
    public class C_PowerSupplyDummyPresenter : C_NodePresenter, IC_DummyPresenter
    {
        Rectangle m_rectangle;

        public C_PowerSupplyDummy Dummy => Node as C_PowerSupplyDummy;

        public override double Width => ControlSolutionService.POWER_SUPPLY_WIDTH;

        public override double Height => ControlSolutionService.POWER_SUPPLY_HEIGHT;

        public override Rect BoundingBox
        {
            get
            {
                if (m_region.IsEmpty)
                    UpdateRegion();
                return m_region;
            }
        }

        public override void UpdateRegion()
        {
            m_region = C_PowerSupplyPresenter.PowerSupplyRegion(this);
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

    /// <summary>
    /// Drawing and dropping shared by the dummy presenters.
    /// </summary>
    static class DummyBox
    {
        /// <summary>
        /// A grey dashed box of the presenter's size; the box is built once.
        /// </summary>
        internal static Rectangle Update(C_NodePresenter presenter, Rectangle box)
        {
            if (box == null)
            {
                box = new Rectangle
                {
                    Width = presenter.Width,
                    Height = presenter.Height,
                    Fill = new SolidColorBrush(Colors.White),
                    Stroke = new SolidColorBrush(Colors.Gray),
                    StrokeDashArray = new DoubleCollection { 2, 2 },
                    StrokeThickness = 1,
                };
                presenter.Board.Children.Add(box);
            }
            return box;
        }

        internal static void ShowSelection(Rectangle box, bool isSelected)
        {
            if (box == null)
                return;
            box.StrokeThickness = 1;
            box.Stroke = new SolidColorBrush(isSelected ? Colors.Red : Colors.Gray);
        }

        /// <summary>
        /// A dummy is a placeholder of the editor; it is not part of an image.
        /// </summary>
        internal static void Hide(C_NodePresenter presenter, HashSet<UIElement> hide)
        {
            if (presenter.Board != null)
                hide.Add(presenter.Board);
        }

        internal static void DragEnter(Rectangle box, DragEventArgs e)
        {
            if (box != null && e.Data.GetData(typeof(DvmControlUnit)) is DvmControlUnit)
            {
                box.Stroke = new SolidColorBrush(Colors.Blue);
                box.StrokeThickness = 2;
                e.Effects = DragDropEffects.Copy;
            }
            else
            {
                e.Effects = DragDropEffects.None;
            }
            e.Handled = true;
        }

        /// <summary>
        /// The dropped control unit replaces the dummy in one transaction.
        /// </summary>
        internal static void Drop(C_NodePresenter presenter, DragEventArgs e, Action<DvmControlUnit> replace)
        {
            var unit = e.Data.GetData(typeof(DvmControlUnit)) as DvmControlUnit;
            e.Handled = true;
            if (unit == null)
                return;
            var document = presenter.Document;
            document.BeginTransaction();
            try
            {
                replace(unit);
                document.EndTransaction();
            }
            catch (Exception ex)
            {
                DVMService.Instance.WriteException(ex);
                document.AbortTransaction();
            }
        }
    }
}
