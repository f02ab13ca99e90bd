/*
 * Draws a piping material node on its Board canvas and gives other code the anchor points where
 * its outgoing pipes attach. Those points are spread evenly across the node's height, or leftward
 * along its centre line for an MCU. Label1 and Label0 are stacked above the node's top edge. The
 * node can be dragged in manual drawing mode and accepts dropped indoor-unit lists while it has
 * free ports. For CAD export it contributes a closed outline. P_EEVKitPresenter fixes the size and
 * adds a bordered white box whose stroke follows selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

using Elravex.DVM.Models;
using System.Windows.Media.Animation;
using Core.Documents;
using Core.Views;
using Core.Views.Presenters;
using Elravex.DVM.Datas;
using Elravex.DVM.Services;
using Elravex.DVM.Layouts;
using Elravex.DVM.CAD;


namespace Elravex.DVM.Presenters {
	public class P_MaterialPresenter : P_NodePresenter {
		public P_Material Material { get { return Element as P_Material; } }

		/// <summary>
		/// Splits Height into Count+1 equal gaps so the pipes sit between the edges; Height 40 with
		/// 3 pipes gives 10, and with no pipes the result is Height itself.
		/// </summary>
		public virtual double OuputPipeSpace => Height / (Material.OutputPipes.Count + 1);

		public override System.Windows.Media.ImageSource IconImageSource {
			get {
				if (Material != null && Material.DvmMaterial != null) return Material.DvmMaterial.ImageSource;
				else return base.IconImageSource;
			}
		}

		/// <summary>
		/// Y is the vertical centre, so Y - Height/2 is the top edge. For Height 40, Y 100 and 3
		/// pipes, indexes 0 to 2 land at y 90, 100 and 110 on the right edge. An MCU instead steps
		/// left from the right edge along the centre line.
		/// </summary>
		public virtual Point GetOutputStartPos(int indx) {
			P_MCU mcu = Material as P_MCU;
			P_Joint joint = Material as P_Joint;
			bool mcuA = mcu?.DvmMaterial.isType2MCU ?? false;

			if (mcu != null) {
				double s = OuputPipeSpace;
				double x = X + Width;

				return new Point(x - s * (indx + 1), Y + Height / 2.0);
			}
			else {
				double s = OuputPipeSpace;
				double y = Y - Height / 2.0;

				return new Point(X + Width, y + s * (indx + 1));
			}
		}
		public virtual Point GetOutputMiddlePos(int indx) {
			// A negative index is treated as index 0.
			if (indx < 0) indx = 0;
			
			Point sp = GetOutputStartPos(indx);
			double s = OuputPipeSpace;
			// Middle points move right as the index falls. With spacing 10 and 3 pipes, index 0
			// sits 30 past the right edge and index 2 sits 10 past it. Each keeps its start
			// point's Y.
			Point p1 = new Point(X + Width + OuputPipeSpace * Material.OutputPipes.Count, sp.Y);
			p1.X -= OuputPipeSpace * indx;

			return p1;
		}

		public virtual Point GetOutputStartPos(P_Pipe pipe) {
			// Pipes with mcuConnection skip the index layout and leave from the right edge at
			// centre height. Their middle point is half of HORIZONTAL_SPAN further out.
			if (pipe.mcuConnection) {
				return new Point(X + Width, Y);
			}
			 
			return GetOutputStartPos(Material.OuputIndex(pipe));
		}
		public virtual Point GetOutputMiddlePos(P_Pipe pipe) {
			if (pipe.mcuConnection) {
				return new Point(X + Width + PipingService.HORIZONTAL_SPAN / 2, Y);
			}
			 
			return GetOutputMiddlePos(Material.OuputIndex(pipe));
		}

		public override void Update() {
			base.Update();

			// Removing before adding keeps exactly one handler, however often Update runs.
			Board.MouseDown -= Board_MouseDown;
			Board.MouseDown += Board_MouseDown;
		}
		
		protected override void UpdateLabel() {
			// Label TextBlocks are created on first need and removed from the Board when their
			// label text becomes null.
			if (Label0 != null) {
				if (m_label0 == null) {
					m_label0 = new TextBlock() {
						FontSize = PipingService.INDOOR_LABEL_FONT_SIZE,
						TextAlignment = TextAlignment.Left,
					};
					m_label0.SetValue(Panel.ZIndexProperty, 10);
					Board.Children.Add(m_label0);
				}
			}
			else {
				if (m_label0 != null) Board.Children.Remove(m_label0);
				m_label0 = null;
			}

			if (Label1 != null) {
				if (m_label1 == null) {
					m_label1 = new TextBlock() {
						FontSize = PipingService.INDOOR_LABEL_FONT_SIZE,
						TextAlignment = TextAlignment.Left,
					};
					Board.Children.Add(m_label1);
				}
			}
			else {
				if (m_label1 != null) Board.Children.Remove(m_label1);
				m_label1 = null;
			}

			// Local origin at the node's top edge; labels are placed upward from here.
			Point origin = new Point(0, -Height / 2);

			if (m_label1 != null) {
				string text = Label1;
				Size m1 = this.MeasureTextSize(text, PipingService.INDOOR_LABEL_FONT_SIZE, m_label1.FontFamily.GetTypefaces().First());
				// Measured size padded by one font size in width and 2 in height.
				m1.Width += PipingService.INDOOR_LABEL_FONT_SIZE;
				m1.Height += 2;

				m_label1.Text = text;
				m_label1.Width = m1.Width;
				m_label1.Height = m1.Height;

				Rect bound = new Rect() { X = origin.X, Y = origin.Y - m1.Height, Width = m1.Width, Height = m1.Height };
				m_label1.RenderTransform = new TranslateTransform(bound.X, bound.Y);

				// The stored bound is shifted by X and Y into board coordinates, and m_region
				// grows to cover the label.
				bound.X += X;
				bound.Y += Y;
				m_label1_bound = bound;

				m_region = Rect.Union(m_region, bound);
			}
			
			if (m_label0 != null) {
				string text = Label0;
				Size m1 = this.MeasureTextSize(text, PipingService.INDOOR_LABEL_FONT_SIZE, m_label0.FontFamily.GetTypefaces().First());
				m1.Width += PipingService.INDOOR_LABEL_FONT_SIZE;
				m1.Height += 2;

				m_label0.Text = text;
				m_label0.Width = m1.Width;
				m_label0.Height = m1.Height;

				// Label0 sits above Label1 by Label1's height, or directly above the top edge when
				// there is no Label1.
				Rect bound = new Rect() { X = origin.X, Y = origin.Y - m1.Height - (m_label1?.Height ?? 0), Width = m1.Width, Height = m1.Height };
				m_label0.RenderTransform = new TranslateTransform(bound.X, bound.Y);

				bound.X += X;
				bound.Y += Y;
				m_label0_bound = bound;

				m_region = Rect.Union(m_region, bound);
			}
		}

		void Board_MouseDown(object sender, MouseButtonEventArgs e) {
			// Drag starts only on the left button in Manual drawing mode, carrying the material
			// itself.
			if (e.ChangedButton == MouseButton.Left && Node.PipeLayout.DrawingMode == PipeLayout.DrawingModes.Manual) {
				DragDrop.DoDragDrop(Board, Material, DragDropEffects.Move);
			}
		}

		protected override void OnContextMenuOpening(object sender, ContextMenuEventArgs e) {
			Canvas board = sender as Canvas;
			ContextMenu menu = board.ContextMenu;

			// The menu is rebuilt on each opening, with Remove as its only entry.
			menu.Items.Clear();
			menu.Items.Add(new MenuItem() { Header = "Remove".TR(), Command = DelCmd });
			menu.IsOpen = true;

			e.Handled = true;
		}

		public override void Clear() {
			base.Clear();
		}

		protected override void OnDragEnter(DragEventArgs e) {
			// While ports remain free, Move is offered whenever the data holds a List<IDvmInDoor>.
			// The list may contain no DvmInDoor at all. A full node refuses the drop.
			if (Material.OutputPipeCount < Material.PortCount) {
				var ts = e.Data.GetData(typeof(List<IDvmInDoor>)) as List<IDvmInDoor>;
				var dvmInDoors = ts?.OfType<DvmInDoor>().ToList();
				if (dvmInDoors != null) e.Effects = DragDropEffects.Move;
			}
			else {
				e.Effects = DragDropEffects.None;
			}

			e.Handled = true;
		}

		protected override void OnDrop(DragEventArgs e) {
			var ts = e.Data.GetData(typeof(List<IDvmInDoor>)) as List<IDvmInDoor>;
			var dvmInDoors = ts?.OfType<DvmInDoor>().ToList();
			if (dvmInDoors != null) {
				try {
					// Indoor units are added in one transaction; on an exception it is logged and
					// the transaction aborted.
					Material.Document.BeginTransaction();
					Material.AddInDoors(dvmInDoors);
					Material.Document.EndTransaction();
				}
				catch(Exception ex) {
					DVMService.Instance.WriteException(ex);
					Material.Document.AbortTransaction();
				}
			}

			e.Handled = true;
		}

		internal override List<CadEntity> GetCadEntities() {
			// Base entities, minus any CadBlock, plus a closed polyline around the node from
			// top-left clockwise back to the start.
			List<CadEntity> cads = base.GetCadEntities() ?? new List<CadEntity>();
			cads = cads.Where(o_ => !(o_ is CadBlock)).ToList();

			var p0 = new Point(X, Y - Height / 2);
			var p1 = new Point(X + Width, p0.Y);
			var p2 = new Point(p1.X, p0.Y + Height);
			var p3 = new Point(p0.X, p2.Y);
			var cp1 = new CadPLine() {
				Node = Node,
				Points = new List<Point>() { p0, p1, p2, p3, p0 }
			};
			cads.Add(cp1);
			return cads;
		}
	}

	[XElementPresenter]
	public class P_EEVKitPresenter : P_MaterialPresenter {
		/// <summary>
		/// Built once, on the first Update.
		/// </summary>
		Rectangle m_rectangle = null;

		public override string Label0 => (Material == null || Material.DvmMaterial == null) ? null : Material.DvmMaterial.Type.ToUpper();
		public override string Label1 => Node.Model;

		public override double Width => PipingService.DISTRIBUTOR_KIT_WIDTH;
		public override double Height => PipingService.DISTRIBUTOR_KIT_HEIGHT;

		public override void Update() {
			UpdateRegion();
			base.Update();

			if (m_rectangle == null) {
				m_rectangle = new Rectangle() {
					Width = Width,
					Height = Height,
					Fill = new SolidColorBrush(Colors.White),
					Stroke = new SolidColorBrush(Colors.Black),
					StrokeThickness = 1
				};

				Board.Children.Add(m_rectangle);
			}

			// Raised by half its height so it spans Y - Height/2 to Y + Height/2, the same box as
			// the CAD outline.
			m_rectangle.RenderTransform = new TranslateTransform() { X = 0, Y = -Height / 2 };

			// Reapplies the selection colour to the stroke after each update.
			OnIsSelectedChanged();
		}

		public override void Clear() {
			base.Clear();

			// Dropping the reference makes the next Update build a new rectangle.
			if (m_rectangle != null) m_rectangle = null;
		}

		protected override void OnIsSelectedChanged() {
			if (IsSelected) m_rectangle.Stroke = new SolidColorBrush(Colors.Red);
			else m_rectangle.Stroke = new SolidColorBrush(Colors.Black);
		}

		protected override void OnMouseEnter() {
			// Enter and leave both pass the rectangle to DefaultMarkIsOver.
			DefaultMarkIsOver(m_rectangle);
		}

		protected override void OnMouseLeave() {
			DefaultMarkIsOver(m_rectangle);
		}
	}
}
