/*
 * Presents a wiring material as a rectangle sized by its kind, with a two-cell address box to its
 * right, two-cell number boxes for each child indoor presenter to its left, model and type labels,
 * and an optional description; all of it is also exported as CAD entities. Update redraws the
 * rectangle and then the address, number and description boxes. The address box must run before
 * the number boxes because both fill the shared m_numberTexts list by index: address digits at 0
 * and 1, device digits from 2. Every box outline is also recorded in m_numberboxPathList so
 * GetCadEntities can repeat the drawing in absolute coordinates.
 */
using Elravex.DVM.CAD;
using Elravex.DVM.Models;
using Elravex.DVM.Models.Wiring;
using Elravex.DVM.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Core.Views.Presenters;

namespace Elravex.DVM.Presenters.Wiring
{
	[XElementPresenter]
	public class W_MaterialPresenter : W_NodePresenter
	{
		/// <summary>
		/// Body outline; its stroke carries the selection colour.
		/// </summary>
		Rectangle m_rectangle;
		Path m_numberBox;
		Path m_addrBox;
		TextBlock m_desc_box;
		
		public W_Material Material
		{
			get { return Node as W_Material; }
		}
		/// <summary>
		/// Falls back to the body rectangle while m_region is still empty; UpdateLabel replaces it
		/// with the body unioned with the labels.
		/// </summary>
		public override Rect BoundingBox
		{
			get
			{
				if (m_region.IsEmpty)
				{
					m_region = new Rect { X = X, Y = Y, Width = Width, Height = Height };
				}
				return m_region;
			}
		}

		public override string Label0
		{
			get { return Material.DvmMaterial.Type.ToUpper(); }
		}
		public override string Label1
		{
			get { return Material.Model; }
		}
		/// <summary>
		/// MCU is tested before EEV kit, so a material with both flags gets the MCU size; Height
		/// follows the same order.
		/// </summary>
		public override double Width
		{
			get
			{
				if (Material.DvmMaterial.IsMCU)
					return WiringService.MCU_WIDTH;
				else if (Material.DvmMaterial.IsEEVKit)
					return WiringService.EEVKIT_WIDTH;
				else
					return WiringService.MATERIAL_WIDTH;
			}
		}
		public override double Height
		{
			get
			{
				if (Material.DvmMaterial.IsMCU)
					return WiringService.MCU_HEIGHT;
				else if (Material.DvmMaterial.IsEEVKit)
					return WiringService.EEVKIT_HEIGHT;
				else
					return WiringService.MATERIAL_HEIGHT;
			}
		}
		/// <summary>
		/// Without a DvmMaterial, or for one that is neither EEV kit nor MCU, the base margin is
		/// used; here EEV kit is tested before MCU.
		/// </summary>
		public override double WIRE_TOP_LFT_MARGIN
		{
			get
			{
				if (Material.DvmMaterial != null)
				{
					if (Material.DvmMaterial.IsEEVKit)
						return WiringService.WIRE_EEVKIT_TOP_LFT_MRGN;
					else if (Material.DvmMaterial.IsMCU)
						return WiringService.WIRE_MCU_TOP_LFT_MRGN;
				}
				return base.WIRE_TOP_LFT_MARGIN;
			}
		}
		public override double PWLINE_TOP_RGT_MARGIN
		{
			get
			{
				if (Material.DvmMaterial != null)
				{
					if (Material.DvmMaterial.IsEEVKit)
						return WiringService.PWLINE_EEVKIT_TOP_RGT_MRGN;
					else if (Material.DvmMaterial.IsMCU)
						return WiringService.PWLINE_MCU_TOP_RGT_MRGN;
				}
				return base.PWLINE_TOP_RGT_MARGIN;
			}
		}
		public override void Update()
		{
			base.Update();
			if (m_rectangle == null)
			{
				m_rectangle = new Rectangle
				{
					Width = Width,
					Height = Height,
					Fill = new SolidColorBrush(Colors.White),
					Stroke = new SolidColorBrush(WiringService.COLOR_MARERIAL_BOARD),
					StrokeThickness = 1
				};

				Board.Children.Add(m_rectangle);
			}
			// Places the rectangle at the Board's local origin; every other shape is positioned
			// relative to that same origin.
			m_rectangle.RenderTransform = new TranslateTransform { X = 0, Y = 0 };
			// Cleared before the boxes are rebuilt so that CAD outlines do not accumulate across
			// updates.
			m_numberboxPathList.Clear();
			UpdateAddressBox();
			// Type-2 MCUs get no per-device number boxes.
			if(!Material.DvmMaterial.isType2MCU)
				UpdateNumberBox();
			UpdateDescBox();
		}
		void UpdateNumberBox()
		{
			if (m_numberBox == null)
			{
				m_numberBox = new Path
				{
					Stroke = new SolidColorBrush(WiringService.COLOR_MARERIAL_BOARD),
					StrokeThickness = 1
				};

				Board.Children.Add(m_numberBox);
			}
			// Each box holds two digit cells of NUMBER_BOX_WIDTH, hence the doubling.
			double boxWidth = WiringService.NUMBER_BOX_WIDTH * 2;
			double boxHeight = WiringService.NUMBER_BOX_HEIGHT;
			double spanH = WiringService.NUMBER_BOX_SPAN_H;
			double spanV = WiringService.NUMBER_BOX_SPAN_V;
			// Only children that are indoor presenters get a box, taken in their Children order.
			var devices = Children.Where(o_ => o_ is W_InDoorPresenter).Cast<W_InDoorPresenter>().ToList();
			int deviceCount = devices.Count;
			// Devices fill two stacked lines, two per column, so the column count is half the
			// device count rounded up.
			int perRowCount = (int)Math.Ceiling(deviceCount / 2.0);
			var pathData = new PathGeometry();
			m_numberBox.Data = pathData;
			for (int i = 0, indx = 0; indx < deviceCount; indx++)
			{
				var device = devices[indx];
				// row selects the horizontal column and col selects the vertical line. With 5
				// devices, perRowCount is 3: devices 0 and 1 share the leftmost column at x0 =
				// -3*(boxWidth+spanH), with device 0 at y0 = -spanV and device 1 at y0 =
				// boxHeight. Device 4 sits alone in the column nearest the rectangle, at
				// -(boxWidth+spanH).
				int row = (int)(indx / 2.0);
				int col = indx % 2;
				var x0 = -(perRowCount - row) * (boxWidth + spanH);
				var y0 = -spanV + col * (boxHeight + spanV);
				var p0 = new Point(x0, y0);
				var p1 = new Point(x0 + boxWidth, y0);
				var p2 = new Point(p1.X, y0 + boxHeight);
				var p3 = new Point(x0, p2.Y);
				i++;
				var mid = new Point((p0.X + p1.X) / 2, (p0.Y + p1.Y) / 2);
				AddNumberBox(pathData, ref p0, ref p1, ref p2, ref p3);
				// The left cell shows Addr / 10 and the right cell Addr % 10, so an integer
				// address 37 reads 3 and 7. Device indx uses text slots indx*2+2 and indx*2+3,
				// after the two address slots.
				CreateNumberTextBlock(p0, $"{device.InDoor.Addr / 10}",   indx * 2 + 2);
				CreateNumberTextBlock(mid, $"{device.InDoor.Addr % 10}", indx * 2 + 1 + 2);
			}
			// Removes text blocks left over from an earlier update with more devices, keeping the
			// two address slots plus two per device.
			while (m_numberTexts.Count > deviceCount * 2 + 2)
			{
				Board.Children.Remove(m_numberTexts[m_numberTexts.Count - 1]);
				m_numberTexts.RemoveAt(m_numberTexts.Count - 1);
			}
		}
		/// <summary>
		/// Draws a closed box plus a vertical divider joining the midpoints of its top and bottom
		/// edges, and records both as point lists for CAD; the ref points are only read.
		/// </summary>
		void AddNumberBox(PathGeometry data,ref Point p0, ref Point p1, ref Point p2, ref Point p3)
		{
			var mid0 = new Point((p0.X + p1.X) / 2, (p0.Y + p1.Y) / 2);
			var mid1 = new Point((p2.X + p3.X) / 2, (p2.Y + p3.Y) / 2);
			PathFigure fig = new PathFigure
			{
				StartPoint = p0,
				IsClosed = true,
				Segments =
				{
					new LineSegment(p1, true),
					new LineSegment(p2, true),
					new LineSegment(p3, true)
				}
			};

			PathFigure max = new PathFigure
			{
				StartPoint = mid0,
				Segments =
				{
					new LineSegment(mid1,true)
				}
			};

			data.Figures.Add(fig);
			data.Figures.Add(max);
			// Repeats p0 so the exported polyline closes.
			var l0 = new List<Point> { p0, p1, p2, p3, p0 };
			var l1 = new List<Point> { mid0, mid1};
			m_numberboxPathList.Add(l0);
			m_numberboxPathList.Add(l1);
		}
		void UpdateAddressBox()
		{
			if (m_addrBox == null)
			{
				m_addrBox = new Path
				{
					Stroke = new SolidColorBrush(WiringService.COLOR_MARERIAL_BOARD),
					StrokeThickness = 1
				};

				Board.Children.Add(m_addrBox);
			}
			double boxWidth = WiringService.NUMBER_BOX_WIDTH * 2;
			double boxHeight = WiringService.NUMBER_BOX_HEIGHT;
			double spanH = WiringService.NUMBER_BOX_SPAN_H;
			double spanV = WiringService.NUMBER_BOX_SPAN_V;
			var pathData = new PathGeometry();
			m_addrBox.Data = pathData;
			// Leaves one cell width of gap to the right of the rectangle, top-aligned with it.
			var x0 = Width + WiringService.NUMBER_BOX_WIDTH;
			var y0 = 0.0;
			var p0 = new Point(x0, y0);
			var p1 = new Point(x0 + boxWidth, y0);
			var p2 = new Point(p1.X, y0 + boxHeight);
			var p3 = new Point(p0.X, p2.Y);
			var mid = new Point((p0.X + p1.X) / 2, (p0.Y + p1.Y) / 2);
			AddNumberBox(pathData, ref p0, ref p1, ref p2, ref p3);
			// Address digits always occupy text slots 0 and 1.
			CreateNumberTextBlock(p0, $"{Material.Address / 10}", 0);
			CreateNumberTextBlock(mid, $"{Material.Address % 10}" , 1);
		}
		void UpdateDescBox()
		{
			string desc = Material.desc;
			// An empty description removes any existing block so no stale text remains.
			if (string.IsNullOrEmpty(desc))
			{
				if (m_desc_box != null)
				{
					Board.Children.Remove(m_desc_box);
					m_desc_box = null;
				}
			}
			else
			{
				if (m_desc_box == null)
				{
					m_desc_box = new TextBlock
					{
						FontSize = PipingService.INDOOR_LABEL_FONT_SIZE,
						TextAlignment = TextAlignment.Left
					};
					m_desc_box.SetValue(Canvas.ZIndexProperty, 10);
					Board.Children.Add(m_desc_box);
				}
				var size = MeasureTextSize(desc, WiringService.INDOOR_LABEL_FONT_SIZE, m_desc_box.FontFamily.GetTypefaces().First());
				size.Width += WiringService.INDOOR_LABEL_FONT_SIZE * 1;

				m_desc_box.Text = desc;
				m_desc_box.Width = size.Width;
				m_desc_box.Height = size.Height;

				// Uses the same anchor as the labels, at the rectangle's bottom right plus a tenth
				// of Width; the description hangs below the anchor while the labels stack above
				// it.
				var p = new Point(Width * 1.1, Height);
				var region = new Rect { X = p.X, Y = p.Y, Width = size.Width, Height = size.Height };
				m_desc_box.RenderTransform = new TranslateTransform(region.X, region.Y);
			}
		}
		List<TextBlock> m_numberTexts = new List<TextBlock>();
		List<List<Point>> m_numberboxPathList = new List<List<Point>>();
		void CreateNumberTextBlock(Point p0, string text,int index)
		{
			double boxWidth = WiringService.NUMBER_BOX_WIDTH;
			double boxHeight = WiringService.NUMBER_BOX_HEIGHT;
			// Reuses the block at this slot if one exists; otherwise it appends a new one. The new
			// block only lands at index when slots are filled in order 0, 1, 2 and onward, as the
			// callers do.
			var block = index < m_numberTexts.Count ? m_numberTexts[index] : null;
			if (block == null)
			{
				block = new TextBlock();
				block.Padding = new Thickness(2);
				block.TextAlignment = TextAlignment.Center;
				block.LineHeight = Double.NaN;
				block.VerticalAlignment = VerticalAlignment.Center;

				m_numberTexts.Add(block);

				Board.Children.Add(block);
			}
			block.Text = text;
			// Text, font size, position and cell size are reset on every call, so reused blocks
			// pick up the new values too.
			block.FontSize = 6;
			block.RenderTransform = new TranslateTransform(p0.X, p0.Y);
			block.Width = boxWidth;
			block.Height = boxHeight;
		}
		
		protected override void UpdateLabel()
		{
			// Resets to the body rectangle before the labels are unioned in, so a removed label no
			// longer enlarges the region.
			m_region = new Rect { X = X, Y = Y, Width = Width, Height = Height };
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
						FontSize = WiringService.INDOOR_LABEL_FONT_SIZE,
						TextAlignment = TextAlignment.Left
					};
					m_label1.SetValue(Canvas.ZIndexProperty, 10);
					Board.Children.Add(m_label1);
				}
			}
			else
			{
				if (m_label1 != null)
					Board.Children.Remove(m_label1);
				m_label1 = null;
			}
			// Labels anchor a tenth of Width beyond the right edge, level with the bottom; Label1
			// sits with its bottom on the anchor and Label0 directly above it.
			var p = new Point(Width * 1.1, Height);
			if (m_label1 != null)
			{
				var text = Label1;
				var size = MeasureTextSize(text, WiringService.MATERIAL_LABEL_FONT_SIZE, m_label0.FontFamily.GetTypefaces().First());
				size.Width += WiringService.MATERIAL_LABEL_FONT_SIZE * 1;

				m_label1.Text = text;
				m_label1.Width = size.Width;
				m_label1.Height = size.Height;

				var region = new Rect { X = p.X, Y = p.Y - size.Height, Width = size.Width, Height = size.Height};
				m_label1.RenderTransform = new TranslateTransform(region.X, region.Y);
				// Only the rectangle merged into m_region is moved to absolute coordinates; the
				// render transform stays local.
				region.X += X;
				region.Y += Y;
				m_region = Rect.Union(m_region, region);
			}
			if (m_label0 != null)
			{
				var text = Label0;
				var size = MeasureTextSize(text, WiringService.MATERIAL_LABEL_FONT_SIZE, m_label0.FontFamily.GetTypefaces().First());
				size.Width += WiringService.MATERIAL_LABEL_FONT_SIZE * 1;

				m_label0.Text = text;
				m_label0.Width = size.Width;
				m_label0.Height = size.Height;

				var region = new Rect { X = p.X, Y = p.Y - size.Height - (m_label1 != null ? m_label1.Height : 0), Width = size.Width, Height = size.Height };
				m_label0.RenderTransform = new TranslateTransform(region.X, region.Y);
				region.X += X;
				region.Y += Y;
				m_region = Rect.Union(m_region, region);
			}
		}

		/// <summary>
		/// Drops the shapes and text blocks so the next Update creates them again;
		/// m_numberboxPathList is refilled by Update itself.
		/// </summary>
		public override void Clear()
		{
			base.Clear();
			if (m_rectangle != null)
				m_rectangle = null;

			m_numberBox = null;
			m_addrBox = null;
			m_desc_box = null;
			m_numberTexts.Clear();
		}

		
		protected override void OnIsSelectedChanged()
		{
			if (IsSelected)
				m_rectangle.Stroke = new SolidColorBrush(Colors.Red);
			else
				m_rectangle.Stroke = new SolidColorBrush(WiringService.COLOR_MARERIAL_BOARD);
		}
		
		protected override void OnMouseEnter()
		{
			DefaultMarkIsOver(m_rectangle);
		}
		protected override void OnMouseLeave()
		{
			DefaultMarkIsOver(m_rectangle);
		}
		/// <summary>
		/// Builds the body outline in absolute coordinates, then adds every text block and recorded
		/// box outline shifted by X and Y.
		/// </summary>
		internal override List<CadEntity> GetCadEntities()
		{
			var entities = base.GetCadEntities() ?? new List<CadEntity>();
			var cadPLine = new CadPLine
			{
				Node = Node,
				Points = new List<Point>{
					new Point{ X = X,			Y = Y },
					new Point{ X = X + Width,	Y = Y },
					new Point{ X = X + Width,	Y = Y + Height },
					new Point{ X = X,			Y = Y + Height },
					new Point{ X = X,			Y = Y }
				}
			};
			entities.Add(cadPLine);

			var texts = m_numberTexts.ToList();
			// The description block is null when there is no description, and the loop skips it.
			texts.Add(m_desc_box);
			foreach (var block in texts)
			{
				if (block == null)
					continue;
				var transform = block.RenderTransform as TranslateTransform;
				var cadText = new CadText
				{
					Node = Node,
					Pos = new Point(transform.X + 2 + X, transform.Y  + Y),
					Height = block.FontSize,
					Text = block.Text
				};
				entities.Add(cadText);
			}

			foreach(var points in m_numberboxPathList)
			{
				var cadPoints = points.Select(o_ => new Point(o_.X + X, o_.Y + Y)).ToList();

				var cadLine = new CadPLine {Node = Node, Points = cadPoints};
				entities.Add(cadLine);
			}

			return entities;
		}
	}
}
