/*
 * Draws an indoor-unit node of the control-solution diagram as a fixed-size white rectangle with
 * up to two text labels underneath. The rectangle sits below and to the right of the parent
 * presenter's bounding box. UpdateRegion computes the region from that parent box, lazily when
 * Rect or BoundingBox is read. Update builds the rectangle once and then reapplies the selection
 * stroke. The second label counts MCUs and indoors in the piping layout that belongs to this
 * node's top outdoor. GetCadEntities exports the same rectangle as a closed polyline.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

using Core.Documents;
using Core.Views.Presenters;

using Elravex.DVM.CAD;
using Elravex.DVM.Models.ControlSolution;
using Elravex.DVM.Services;

namespace Elravex.DVM.Presenters.ControlSolution
{
    [XElementPresenter]
	public class C_InDoorPresenter : C_NodePresenter
	{
		/// <summary>
		/// Created on the first Update and reused afterwards; OnIsSelectedChanged dereferences it,
		/// so it must not run before Update has created it.
		/// </summary>
		private Rectangle m_rectangle;

		public C_InDoor C_Indoor { get { return Node as C_InDoor; } }

		#region extend

		public override double Width { get { return ControlSolutionService.INDOOR_WIDTH; } }
		public override double Height { get { return ControlSolutionService.INDOOR_HEIGHT; } }
		public override Rect BoundingBox { get
		{
			// An empty region means it has not been computed yet, so it is computed on first read.
			if (m_region.IsEmpty) UpdateRegion();
			return m_region;
		} }

		public override string Label0 { get {
			return "Indoor Unit";
		} }
		public override string Label1 { get {
			// If the nearest outdoor ancestor is a module, the search continues upward, so the
			// lookup uses the enclosing outdoor's data.
			var outdoor = C_Indoor.GetFirstAncestor<C_OutDoor>();
			if (outdoor is C_OutDoorModule)
				outdoor = outdoor.GetFirstAncestor<C_OutDoor>();

            // The layout is matched by its OutDoor being this outdoor's data, and the counts cover
            // every element of that layout's document.
            var layout = PipingService.Instance.LayoutList
                .Where(o_ => o_.OutDoor == outdoor.DvmData)
                .FirstOrDefault();
			if (layout != null)
			{
				var mcuCount = layout.Document.AllElements
					.OfType<Models.P_MCU>().Count();
				var inDoorCount = layout.Document.AllElements
					.OfType<Models.P_InDoor>().Count();
				// For example, 4 indoors and 2 MCUs give "Indoor : 4, MCU : 2". With neither, or
				// with no matching layout, the label is null and its TextBlock is removed.
				if (mcuCount > 0 && inDoorCount > 0)
					return string.Format("Indoor : {0}, MCU : {1}",
						inDoorCount, mcuCount);
				else if(inDoorCount > 0)
					return string.Format("Indoor : {0}", inDoorCount);
				else if(mcuCount > 0)
					return string.Format("MCU : {0}", mcuCount);
			}
			return null;
		} }
		public override Rect Rect { get {
			if (m_region.IsEmpty) UpdateRegion();
			return base.Rect;
		} }

		#endregion

		#region override

		public override void Update()
		{
			// The region, and with it X and Y, is refreshed before base.Update runs.
			UpdateRegion();
			base.Update();

			// The rectangle is created and added to Board only once, and later updates only
			// restyle it.
			if(m_rectangle == null)
			{
				m_rectangle = new Rectangle
				{
					Width = Width,
					Height = Height,
					Fill = new SolidColorBrush(Colors.White),
					Stroke = new SolidColorBrush(Colors.Black),
					StrokeThickness = 1            
				};
				Board.Children.Add(m_rectangle);
			}
			OnIsSelectedChanged();
        }

        protected override void UpdateLabel()
        {
            UpdateLabel0();
            UpdateLabel1();
        }

		private void UpdateLabel0()
		{
			// A null label removes its TextBlock from Board, while a non-null one creates it once
			// at ZIndex 10 so it draws above other children.
			if (Label0 != null)
			{
				if (m_label0 == null)
				{
					m_label0 = new TextBlock
					{
						FontSize = ControlSolutionService.LABEL_FONT_SIZE,
						TextAlignment = TextAlignment.Left
					};
					m_label0.SetValue(Panel.ZIndexProperty, 10);
					Board.Children.Add(m_label0);
				}
			}
			else
			{
				if (m_label0 != null)
					Board.Children.Remove(m_label0);
				m_label0 = null;
			}

			// Label0 is anchored at the bottom-left corner of the rectangle.
			var origin = new Point(0, Height);
			if (m_label0 != null)
			{
				var text = Label0;
				var size = MeasureTextSize(text, ControlSolutionService.LABEL_FONT_SIZE,
					m_label0.FontFamily.GetTypefaces().First());
				// One font size of padding is added to the measured width; with font size 12, a
				// measured width of 80 becomes 92.
				size.Width += ControlSolutionService.LABEL_FONT_SIZE;
				m_label0.Text = text;
				m_label0.Width = size.Width;
				m_label0.Height = size.Height;
				m_label0.RenderTransform = new TranslateTransform(origin.X, origin.Y);
			}
		}

		private void UpdateLabel1()
		{
			if (Label1 != null)
			{
				if (m_label1 == null)
				{
					m_label1 = new TextBlock
					{
						FontSize = ControlSolutionService.LABEL_FONT_SIZE,
						TextAlignment = TextAlignment.Left
					};
					m_label1.SetValue(Panel.ZIndexProperty, 10);
					Board.Children.Add(m_label1);
				}
			}
			else
			{
				if (m_label1 != null)
					Board.Children.Remove(m_label1);
				m_label1 = null;
			}

			var origin = new Point(0, Height);
			if (m_label1 != null)
			{
				var text = Label1;
				var size = MeasureTextSize(text, ControlSolutionService.LABEL_FONT_SIZE,
					m_label1.FontFamily.GetTypefaces().First());
				size.Width += ControlSolutionService.LABEL_FONT_SIZE;
				m_label1.Text = text;
				m_label1.Width = size.Width;
				m_label1.Height = size.Height;
				// Label1 is shifted down by its own measured height, so it sits under Label0 when
				// both labels are the same height.
				m_label1.RenderTransform = new TranslateTransform(origin.X, origin.Y + size.Height);
			}
		}

		public override void UpdateRegion()
		{
			// Reads Parent.BoundingBox, so the parent must have a region first. For a parent box
			// at (100, 50) of size 80 by 40, with spans of 20 and 30, the result starts at X 120
			// and Y 120.
			m_region = Parent.BoundingBox;
			m_region.X += ControlSolutionService.OUTDOOR_INDOOR_SPAN_H;
			m_region.Y += m_region.Height + ControlSolutionService.OUTDOOR_INDOOR_SPAN_V;
			m_region.Width = Width;
			m_region.Height = Height;

			// X and Y mirror the region's origin.
			X = m_region.X;
			Y = m_region.Y;
		}

		protected override void OnMouseEnter()
		{
			// Entering and leaving both call DefaultMarkIsOver on the rectangle.
			DefaultMarkIsOver(m_rectangle);
		}

		protected override void OnMouseLeave()
		{
			DefaultMarkIsOver(m_rectangle);
        }

        protected override void OnIsSelectedChanged()
        {
            base.OnIsSelectedChanged();

            // Thickness is reset to 1 on every change, and the stroke is red while selected and
            // black otherwise.
            m_rectangle.StrokeThickness = 1;
            if (IsSelected)
                m_rectangle.Stroke = new SolidColorBrush(Colors.Red);
            else
                m_rectangle.Stroke = new SolidColorBrush(Colors.Black);
        }

        protected override bool CanDelete()
        {
            // This presenter always refuses deletion of an indoor node.
            return false;
        }

        #endregion

        internal override System.Collections.Generic.List<CadEntity> GetCadEntities()
        {
            // A null base list is replaced by an empty one before the outline is added.
            var entities = base.GetCadEntities() ?? new System.Collections.Generic.List<CadEntity>();

            var rect = Rect;
            // Five points, with the last repeating the first, give a closed outline of the current
            // Rect.
            var pline = new CadPLine
            {
                Node = Node,
                Points = new System.Collections.Generic.List<System.Windows.Point>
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
