/*
 * Presents a piping T-joint as a T-shaped outline drawn on the presenter's Board around its own
 * origin, with up to two model-name labels, and exports the same outline as a CAD polyline. Update
 * builds the polygon once and then reapplies the selection colour. UpdateLabel lays the labels out
 * below the origin and grows m_region to cover them. Clear drops the polygon so the next Update
 * rebuilds it. Every output position resolves to the joint's centre (X, Y).
 */
using Elravex.DVM.CAD;
using Elravex.DVM.Models;
using Elravex.DVM.Services;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Core.Views.Presenters;

namespace Elravex.DVM.Presenters
{
	[XElementPresenter]
	public class P_TJointPresenter : P_MaterialPresenter
	{
		/// <summary>
		/// Outline polygon; it is null until the first Update and again after Clear.
		/// </summary>
		Polygon m_path;

		public P_TJoint Joint
		{
			get { return Element as P_TJoint; }
		}
		/// <summary>
		/// Label0 shows Model1 and Label1 shows Model; a null value makes UpdateLabel remove that
		/// label from the Board.
		/// </summary>
		public override string Label0
		{
			get { return Joint.Model1; }
		}
		public override string Label1
		{
			get { return Joint.Model; }
		}
		public override double Y
		{
			get { return base.Y;}
		}
		public override double Width
		{
			get { return PipingService.T_JOINT_WIDTH; }
		}
		public override double Height
		{
			get { return PipingService.T_JOINT_HEIGHT; }
		}
		/// <summary>
		/// Pipes attach at the joint centre whatever the output index, so both index-based
		/// overloads return (X, Y).
		/// </summary>
		public override Point GetOutputStartPos(int indx)
		{
			return new Point(X, Y);
		}
		public override Point GetOutputMiddlePos(int indx)
		{
			return new Point(X, Y);
		}
		public override Point GetOutputMiddlePos(P_Pipe pipe)
		{
			return base.GetOutputMiddlePos(pipe);
		}

		public override void Update()
		{
			base.Update();
			// The shape depends only on the fixed Width and Height, so it is built once; Clear
			// resets m_path to force a rebuild.
			if(m_path == null)
			{
				m_path = new Polygon
				{
					Stroke = new SolidColorBrush(Colors.Black),
					StrokeThickness = 1,
					Fill = new SolidColorBrush(Colors.White)
				};

				Board.Children.Add(m_path);

				var Height = this.Height;
				var Width = this.Width;
				// Points are relative to the origin: a bar Width wide from y = -Height/4 to
				// Height/4, and a stem one third of Width wide rising to -3*Height/4. With Width
				// 12 and Height 8, the bar spans x -6..6, y -2..2 and the stem spans x -2..2 up to
				// y -6.
				m_path.Points = new PointCollection
				{
					new Point(-Width / 2, Height / 4),
					new Point(Width / 2,Height / 4),
					new Point(Width / 2, - Height / 4),
					new Point(Width / 6, - Height / 4),
					new Point(Width / 6, - Height * 3 / 4),
					new Point(-Width / 6, -Height * 3 / 4),
					new Point(-Width / 6, -Height / 4),
					new Point(-Width / 2, -Height / 4),
				};
				m_block_bound = new Rect { X = X - Width / 2, Y = Y - Height / 4, Width = Width, Height = Height};
			}
			// Runs on every Update so the stroke matches IsSelected; it must follow the creation
			// above because it dereferences m_path.
			OnIsSelectedChanged();
		}
		
		protected override void UpdateLabel()
		{
			// Starts from a box one Height tall, centred vertically on Y and extending Width to
			// the right of X; each label's absolute rectangle is unioned in below.
			m_region = new Rect { X = X, Y = Y - Height/2, Width = Width, Height = Height };
			if (Label0 != null)
			{
				if (m_label0 == null)
				{
					m_label0 = new TextBlock
					{
						FontSize = PipingService.INDOOR_LABEL_FONT_SIZE,
						TextAlignment = TextAlignment.Left
					};
					m_label0.SetValue(Canvas.ZIndexProperty, 10);
					Board.Children.Add(m_label0);
				}
			}
			else
			{
				if (m_label0 != null)
					Board.Children.Remove(m_label0);
				m_label0 = null;
			}
			if (Label1 != null)
			{
				if (m_label1 == null)
				{
					m_label1 = new TextBlock
					{
						FontSize = PipingService.INDOOR_LABEL_FONT_SIZE,
						TextAlignment = TextAlignment.Left
					};
					Board.Children.Add(m_label1);
				}
			}
			else
			{
				if (m_label1 != null)
					Board.Children.Remove(m_label1);
				m_label1 = null;
			}
			// Labels start below the origin by one pipe-label line plus its margin; Label1 goes
			// first and Label0 sits directly under it.
			var p = new Point(0, PipingService.PIPE_LABEL_FONT_SIZE + PipingService.PIPE_LABEL_MARGIN_V);
			if (m_label1 != null)
			{
				var text = Label1;
				var size = MeasureTextSize(text, PipingService.INDOOR_LABEL_FONT_SIZE, m_label1.FontFamily.GetTypefaces().First());
				// Pads the measured width by one font size so the text is not clipped.
				size.Width += PipingService.INDOOR_LABEL_FONT_SIZE * 1;

				m_label1.Text = text;
				m_label1.Width = size.Width;
				m_label1.Height = size.Height;

				var region = new Rect { X = p.X, Y = p.Y, Width = size.Width, Height = size.Height };
				m_label1.RenderTransform = new TranslateTransform(region.X, region.Y);
				// The transform is local to the Board, so X and Y are added only to the rectangle
				// that is merged into m_region.
				region.X += X;
				region.Y += Y;
				m_region = Rect.Union(m_region, region);
			}
			if (m_label0 != null)
			{
				var text = Label0;
				var size = MeasureTextSize(text, PipingService.INDOOR_LABEL_FONT_SIZE, m_label0.FontFamily.GetTypefaces().First());
				size.Width += PipingService.INDOOR_LABEL_FONT_SIZE * 1;

				m_label0.Text = text;
				m_label0.Width = size.Width;
				m_label0.Height = size.Height;

				// Shifts down by Label1's height when Label1 exists; otherwise Label0 takes
				// Label1's slot.
				var region = new Rect { X = p.X, Y = p.Y + (m_label1 != null ? m_label1.Height : 0), Width = size.Width, Height = size.Height };
				m_label0.RenderTransform = new TranslateTransform(region.X, region.Y);
				region.X += X;
				region.Y += Y;
				m_region = Rect.Union(m_region, region);
			}
		}
		public override void Clear()
		{
			base.Clear();
			m_path = null;
		}
		protected override void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			base.OnContextMenuOpening(sender, e);
		}
		protected override void OnIsSelectedChanged()
		{
			if (IsSelected)
				m_path.Stroke = new SolidColorBrush(Colors.Red);
			else
				m_path.Stroke = new SolidColorBrush(Colors.Black);
		}
		protected override void OnMouseEnter()
		{
			DefaultMarkIsOver(m_path);
		}
		protected override void OnMouseLeave()
		{
			DefaultMarkIsOver(m_path);
		}
		internal override List<CadEntity> GetCadEntities()
		{
			var width = Width;
			var height = Height;
			// Same outline as the polygon in Update, with the first point repeated so the polyline
			// closes.
			var points = new List<Point>{
				new Point(-width / 2, height / 4),
				new Point(width / 2,height / 4),
				new Point(width / 2, - height / 4),
				new Point(width / 6, - height / 4),
				new Point(width / 6, - height * 3 / 4),
				new Point(-width / 6, -height * 3 / 4),
				new Point(-width / 6, -height / 4),
				new Point(-width / 2, -height / 4),
				new Point(-width / 2, height / 4)
			};
			var cadPLine = new CadPLine
			{
				Node = Node,
				Points = points.Select(o_ => new Point(o_.X + X, o_.Y + Y)).ToList()
			};

			// The base result may be null. Its polylines and blocks are removed so that the T
			// outline replaces them, iterating backwards so RemoveAt does not skip the next entry.
			var entities = base.GetCadEntities() ?? new List<CadEntity>();
			int i = entities.Count - 1;
			for(; i >= 0; i--)
			{
				if (entities[i] is CadPLine || entities[i] is CadBlock)
					entities.RemoveAt(i);
			}

			entities.Add(cadPLine);
			return entities;
		}
	}
}
