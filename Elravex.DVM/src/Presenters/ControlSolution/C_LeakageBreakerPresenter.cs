/*
 * Draws a leakage breaker as a fixed-size box in the wiring diagram and places it relative to its
 * parent presenter: to the left of an outdoor unit or module, or to the right of an indoor box.
 * Update first recomputes the region, then creates the rectangle once and applies the selection
 * stroke. BoundingBox computes the region on demand for callers that need it before Update. For
 * image and CAD export, a breaker with a dummy power supply is hidden; otherwise it is exported as
 * a closed outline.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Collections.Generic;

using Core.Views.Presenters;

using Elravex.DVM.CAD;
using Elravex.DVM.Services;
using Elravex.DVM.Models.ControlSolution;

namespace Elravex.DVM.Presenters.ControlSolution
{
    [XElementPresenter]
	public class C_LeakageBreakerPresenter : C_NodePresenter
	{
		/// <summary>
		/// Created by the first Update and reused afterwards; the hover and selection handlers use
		/// it, so they rely on Update having run.
		/// </summary>
		private Rectangle m_rectangle;

		public C_LeakageBreaker LeakageBreaker { get { return Node as C_LeakageBreaker; } }

		#region Extent

		public override double Width { get { return ControlSolutionService.LEAKAGE_BREAKER_WIDTH; } }
		public override double Height { get { return ControlSolutionService.LEAKAGE_BREAKER_HEIGHT; } }
		public override Rect BoundingBox { get {
			if (m_region.IsEmpty)
			{
				UpdateRegion();
			}
			return m_region;
		} }

		#endregion

		#region override

		public override void Update()
		{
			// The region is set before base.Update, so X and Y already hold the new placement
			// during the base pass.
			UpdateRegion();
			base.Update();

			if(m_rectangle == null)
			{
				// The dark gray stroke is replaced straight away by OnIsSelectedChanged below with
				// red or black.
				m_rectangle = new Rectangle
				{
					Width = Width,
					Height = Height,
					Fill = new SolidColorBrush(Colors.White),
					Stroke = new SolidColorBrush(Colors.DarkGray),
					StrokeThickness = 1            
				};
				Board.Children.Add(m_rectangle);
			}

			OnIsSelectedChanged();
		}

		/// <summary>
		/// Placement depends on the parent type; with any other parent the previous region is kept.
		/// </summary>
		public override void UpdateRegion()
		{
			var outDoorPresenter = Parent as C_OutDoorPresenter;
			if(outDoorPresenter != null)
			{
				m_region = Parent.BoundingBox;
				// For outdoor units and modules the breaker sits to the left, its right edge one
				// span from the parent.
				m_region.X -= ControlSolutionService.LEAKAGE_BREAKER_WIDTH + ControlSolutionService.OUTDOOR_LEAKAGE_BREAKER_SPAN_H;
				m_region.Y += ControlSolutionService.OUTDOOR_LEAKAGE_BREAKER_SPAN_V;
				m_region.Width = Width;
				m_region.Height = Height;
			}

			var outDoorModulePresenter = Parent as C_OutDoorModulePresenter;
			if (outDoorModulePresenter != null)
			{
				m_region = Parent.BoundingBox;
				// Example: a parent at X 200 gives X = 200 - LEAKAGE_BREAKER_WIDTH -
				// OUTDOOR_LEAKAGE_BREAKER_SPAN_H.
				m_region.X -= ControlSolutionService.LEAKAGE_BREAKER_WIDTH + ControlSolutionService.OUTDOOR_LEAKAGE_BREAKER_SPAN_H;
				m_region.Y += ControlSolutionService.OUTDOOR_LEAKAGE_BREAKER_SPAN_V;
				m_region.Width = Width;
				m_region.Height = Height;
			}

			var inDoorPresenter = Parent as C_InDoorPresenter;
            if (inDoorPresenter != null)
			{
				m_region = Parent.BoundingBox;
				// Example: a parent at X 100 with width 80 gives X = 180 +
				// INDOOR_LEAKAGE_BREAKER_SPAN_H.
				m_region.X += m_region.Width + ControlSolutionService.INDOOR_LEAKAGE_BREAKER_SPAN_H;
				// Vertically centred on the indoor box, e.g. parent height 60 and breaker height
				// 20 gives an offset of 20.
				m_region.Y += m_region.Height / 2 - Height / 2; 
				m_region.Width = Width;
				m_region.Height = Height;
			}

            
			// Copied even when no branch matched, so X and Y then follow the kept region.
			X = m_region.X;
			Y = m_region.Y;
        }
        
        protected override void OnMouseEnter()
		{
			DefaultMarkIsOver(m_rectangle);
		}

		protected override void OnMouseLeave()
		{
			DefaultMarkIsOver(m_rectangle);
		}

        protected override void OnIsSelectedChanged()
        {
            base.OnIsSelectedChanged();

            m_rectangle.StrokeThickness = 1;
            if (IsSelected)
                m_rectangle.Stroke = new SolidColorBrush(Colors.Red);
            else
                m_rectangle.Stroke = new SolidColorBrush(Colors.Black);
        }

		/// <summary>
		/// The box follows the model and cannot be deleted from this view.
		/// </summary>
		protected override bool CanDelete()
		{
			return false;
		}

		#endregion

        internal override void PrepareWriteImage(HashSet<UIElement> hide)
        {
            // A breaker fed by a dummy power supply is hidden from exported images and produces no
            // drawing geometry.
            if (LeakageBreaker.HasDummyPowerSupply)
                hide.Add(Board);
            base.PrepareWriteImage(hide);
        }

        internal override List<CadEntity> GetCadEntities()
        {
            if (LeakageBreaker.HasDummyPowerSupply)
                return null;

            // The base may return null, so a new list is made to hold the outline.
            var entities = base.GetCadEntities() ?? new System.Collections.Generic.List<CadEntity>();
            
            var rect = Rect;
            // The first corner is repeated so the polyline closes.
            var pline = new CadPLine
            {
                Node = Node,
                Points = new System.Collections.Generic.List<Point>
                {
                    rect.TopLeft,
                    rect.TopRight,
                    rect.BottomRight,
                    rect.BottomLeft,
                    rect.TopLeft
                },
            };
            entities.Add(pline);

            return entities;
        }
    }

}
