/*
 * Draws one pipe of the piping diagram as a thin visible polyline, with a transparent, wider copy
 * of the same line for picking and four text labels for pipe size and pipe length. UpdatePath
 * builds m_pathPoints and m_region in world space from the two end presenters and the kind of
 * source node. Update then copies those points into both polylines and restyles them for the
 * current selection, and UpdateLabel places the labels around the last path point. Contains, the
 * labels and GetCadEntities all read the same point list. The drop handlers apply indoor units or
 * materials dropped on the pipe, each inside a document transaction, and ignore drops in Auto
 * drawing mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Controls.Primitives;
using Core.Documents;
using Core.Views;
using Core.Views.Presenters;
using Elravex.DVM.Services;
using Elravex.DVM.Datas;
using Elravex.DVM.Models;
using Elravex.DVM.ViewModels;
using Elravex.DVM.Layouts;
using Elravex.DVM.CAD;

namespace Elravex.DVM.Presenters
{
	[XElementPresenter]
	public class P_PipePresenter : P_NodePresenter
	{
		/// <summary>
		/// Measured in screen pixels; Contains divides it by the view scale to get world units, so
		/// at scale 2 the pick square reaches 5 world units to each side of the cursor.
		/// </summary>
		public const double PICK_PIXEL      = 10.0;
		private Popup m_popup               = new Popup();
		protected Polyline m_path;
		/// <summary>
		/// Transparent copy of m_path with stroke 4, so the hit test succeeds a little off the
		/// 1-pixel visible line.
		/// </summary>
		protected Polyline m_pathPicker;
		/// <summary>
		/// World-space corner points, rebuilt on every UpdatePath call and null until an UpdatePath
		/// runs with both ends present.
		/// </summary>
		protected List<Point> m_pathPoints;
		/// <summary>
		/// Bend point of a routed path, where the line turns from the output towards the target.
		/// </summary>
		protected Point m_pathMiddle;

		public P_PipePresenter()
		{
			ZOrder = -1;
		}

		public P_Pipe Pipe { get { return Node as P_Pipe; } }

		public P_NodePresenter From {
			get {
				// Update, UpdatePath and UpdateLabel treat a null From or To as a removed
				// connector.
				return DocumentPresenter.GetPresenter<P_NodePresenter>(Pipe.From);
			}
		}

		public P_NodePresenter To {
			get {
				return DocumentPresenter.GetPresenter<P_NodePresenter>(Pipe.To);
			}
		}

		public override Rect BoundingBox {
			get {
				// An empty region makes the getter compute the path, so a bounding box exists even
				// before the first Update.
				if (m_region.IsEmpty) UpdatePath();
				return m_region;
			}
		}

		public override string Label0 {
			get {
				return "Pipe Size : ";
			}
		}

		public override string Label1 {
			get {
				// The second pipe of a 2-port pair shows no size text; a null label makes
				// UpdateLabel remove that TextBlock.
				if (Pipe.Is2PortSecond) {
					return null;
				}
				// With no positive RHG size only two sizes are shown, e.g. "RL / RG"; the unit
				// returned through u is overwritten and not used.
				bool no_gas = Pipe.RHG <= 0;
				string u;
				string rl  = DVMService.Instance.PipeSizeToDisplay(Pipe.RL, out u);
				string rg  = DVMService.Instance.PipeSizeToDisplay(Pipe.RG, out u);
				string rhg = DVMService.Instance.PipeSizeToDisplay(Pipe.RHG, out u);
				if (no_gas)
					return string.Format("{0} / {1}", rl, rg);
				else
					return string.Format("{0} / {1} / {2}", rl, rg, rhg);
			}
		}

		public override string Label2 {
			get {
				return "Pipe Length : ";
			}
		}

		public override string Label3 {
			get {
				if (Pipe.Is2PortSecond) {
					return null;
				}
				string  s;
				string l0 = DVMService.Instance.PipeLengthToDisplay(Pipe.Length0, out s);
				string l1 = DVMService.Instance.PipeLengthToDisplay(Pipe.Length1, out s);
				// Shows both lengths, each followed by the current length unit, and then the
				// Banding value.
				return string.Format("{0:0.00}{2} / {1:0.00}{2} / {3}", l0, l1, DVMService.Instance.CurrentPipeLengthUnit.ToUnitStr(), Pipe.Banding);
			}
		}

		/// <summary>
		/// True only for an outdoor module feeding a T-joint with X positions less than 1 unit
		/// apart, which is a vertical run; UpdateLabel then puts the text to the right of the line.
		/// </summary>
		public bool IsVLine {
			get {
				if (From is P_OutDoorModulePresenter && To is P_TJointPresenter) {
					if (Math.Abs(From.X - To.X) < 1.0) return true;
				}
				return false;
			}
		}

		public override double Y {
			get {
				// The second pipe of a 2-port pair takes its Y from the previous pipe's presenter,
				// so both report the same row.
				if (Pipe.Is2PortSecond) {
					var prev_pipe = DocumentPresenter.GetPresenter<P_PipePresenter>(Pipe.PrevPipe);
					return prev_pipe.Y;
				}
				else return base.Y;
			}
		}

		protected override bool Contains(Point wsPt)
		{
			// The second pipe of a 2-port pair can never be picked.
			if (Pipe.Is2PortSecond) return false;

			// Check the board.
			if( Board!=null ) {
				HitTestResult result = VisualTreeHelper.HitTest( Board, wsPt );
				if( result!=null ) return true;
			}

			if (m_pathPicker != null) {
				double scale = View.WorkArea.Scale;
				// The pick area is a square 2 × PICK_PIXEL screen pixels wide, converted to world
				// units; if the path region misses it, the finer checks below are skipped.
				Rect pickArea = new Rect() {
					Location = new Point() { X = wsPt.X - PICK_PIXEL / scale, Y = wsPt.Y - PICK_PIXEL / scale },
					Size = new Size() { Width = PICK_PIXEL / scale * 2, Height = PICK_PIXEL / scale * 2 }
				};
				if (!m_region.IntersectsWith(pickArea)) return false;
				// Check path picker.
				HitTestResult result = VisualTreeHelper.HitTest(m_pathPicker, wsPt);
				if (result != null) return true;

				// Check closest segment in path picker.
				double min_dist = double.MaxValue;
				var p0 = m_pathPoints[0];
				var p1 = p0;
				var nearest = p0;
				int index = 1;
				Point closest = p1;
				for (; index < m_pathPoints.Count; ++index) {
					p0 = m_pathPoints[index - 1];
					p1 = m_pathPoints[index];
					double dist = XMathUtil.DistanceSquaredSegmentPoint(p0, p1, wsPt, out closest);
					if (dist < min_dist) {
						min_dist = dist;
						nearest = closest;
					}
				}

				// Convert to pixel unit.
				Point pp0 = View.WorldToScreen(nearest);
				Point pp1 = View.WorldToScreen(wsPt);
				if (XMathUtil.Distance(pp0, pp1) < PICK_PIXEL) return true;
			}

			return false;
		}

		public override void Update()
		{
			// The path is recomputed first so that the points and the region are current before
			// the base update and before the polylines below copy them.
			UpdatePath();

			base.Update();

			// Connector is removed.
			if (From == null || To == null) {
				Clear();
			}
			else {
				// With no transform on the board, the polyline points are drawn exactly as given.
				Board.RenderTransform = null;

				// Both polylines are created once and reused; Clear nulls them so the next Update
				// rebuilds them.
				if (m_path == null) {
					m_path = new Polyline() {
						Stroke = new SolidColorBrush(Colors.Black),
						StrokeThickness = 1,
						IsHitTestVisible = false
					};
					// Z-indexes -1 and -2 keep the line below the labels, which use the default
					// index, and keep the picker beneath the line.
					m_path.SetValue(Panel.ZIndexProperty, -1);
					Board.Children.Add(m_path);

					m_pathPicker = new Polyline() {
						Stroke = new SolidColorBrush(Colors.Transparent),
						StrokeThickness = 4
					};
					m_pathPicker.SetValue(Panel.ZIndexProperty, -2);
					Board.Children.Add(m_pathPicker);
				}

				// Each PointCollection is built from a copy of the list, so the two polylines do
				// not share one collection.
				m_path.Points = new PointCollection(m_pathPoints);
				m_pathPicker.Points = new PointCollection(m_pathPoints);

				// Sets the stroke colour for the selection state, which also resets any drag
				// highlight.
				OnIsSelectedChanged();
			}

		}

		protected override void UpdateLabel()
		{
			if (From == null || To == null) return;
			// Without a path, or when the target is a blank node, all four labels are removed and
			// nothing is placed.
			if (m_pathPoints==null || m_pathPoints.Count==0 || To is P_BlankNodePresenter) {
				if(m_label0!=null) Board.Children.Remove(m_label0);
				if(m_label1!=null) Board.Children.Remove(m_label1);
				if(m_label2!=null) Board.Children.Remove(m_label2);
				if(m_label3!=null) Board.Children.Remove(m_label3);
				m_label0 = null;
				m_label1 = null;
				m_label2 = null;
				m_label3 = null;
				return;
			}

			// Create lable 0.
			if(Label0!=null) {
				if(m_label0==null) {
					m_label0 = new TextBlock() {
						FontSize = PipingService.PIPE_LABEL_FONT_SIZE,
						TextAlignment = TextAlignment.Right,
						Foreground = new SolidColorBrush( Colors.Blue )
					};
					Board.Children.Add( m_label0 );
				}
			}
			else {
				if(m_label0!=null) Board.Children.Remove(m_label0);
				m_label0 = null;
			}

			// Create lable 1.
			if (Label1 != null) {
				if (m_label1 == null) {
					m_label1 = new TextBlock() {
						FontSize = PipingService.PIPE_LABEL_FONT_SIZE,
						TextAlignment = TextAlignment.Right
					};
					Board.Children.Add(m_label1);
				}
			}
			else {
				if(m_label1!=null) Board.Children.Remove(m_label1);
				m_label1 = null;
			}

			// Create lable 2.
			if (Label2 != null) {
				if (m_label2 == null) {
					m_label2 = new TextBlock() {
						FontSize = PipingService.PIPE_LABEL_FONT_SIZE,
						TextAlignment = TextAlignment.Right,
						Foreground = new SolidColorBrush(Colors.Blue)
					};
					Board.Children.Add(m_label2);
				}
			}
			else {
				if(m_label2!=null) Board.Children.Remove(m_label2);
				m_label2 = null;
			}

			// Create lable 3.
			if (Label3 != null) {
				if (m_label3 == null) {
					m_label3 = new TextBlock() {
						FontSize = PipingService.PIPE_LABEL_FONT_SIZE,
						TextAlignment = TextAlignment.Right
					};
					Board.Children.Add(m_label3);
				}
			}
			else {
				if(m_label3!=null) Board.Children.Remove(m_label3);
				m_label3 = null;
			}

			// The anchor is the last path point with X snapped to the target's location. For a
			// T-joint that is not a vertical run, the anchor moves left by half the joint's width:
			// a joint at X=200 with width 40 gives X=180.
			Point pt = m_pathPoints.Last();
			pt.X = To.Location.X;

			bool is_vline = IsVLine;
			if (!is_vline && To.Node is P_TJoint) {
				pt.X -= To.Width / 2;
			}

			// Update label 1.
			if (m_label1 != null) {
				string label1 = Label1;
				Size sizeLabel1 = MeasureTextSize(label1, PipingService.PIPE_LABEL_FONT_SIZE, m_label1.FontFamily.GetTypefaces().First());
				m_label1.Text = label1;
				double x = pt.X - sizeLabel1.Width - PipingService.PIPE_LABEL_MARGIN_H, y = pt.Y - sizeLabel1.Height - PipingService.PIPE_LABEL_MARGIN_V;
				if (is_vline) {
					m_label1.TextAlignment = TextAlignment.Left;
					x = pt.X + PipingService.PIPE_LABEL_MARGIN_H * 2;
					y = pt.Y - (sizeLabel1.Height - PipingService.PIPE_LABEL_MARGIN_V) * 2.5;
				}
				m_label1.RenderTransform = new TranslateTransform() { X = x, Y = y };
				m_label1.Width = sizeLabel1.Width;
				m_label1.Height = sizeLabel1.Height;
				string label0 = Label0;
				Size sizeLabel0 = MeasureTextSize(label0, PipingService.PIPE_LABEL_FONT_SIZE, m_label0.FontFamily.GetTypefaces().First());
				m_label0.Text = Label0;
				x -= sizeLabel0.Width;
				m_label0.RenderTransform = new TranslateTransform() { X = x, Y = y };
				m_label0.Width = sizeLabel0.Width;
				m_label0.Height = sizeLabel0.Height;
			}

			// Update label 3.
			if (m_label3 != null) {
				string label3 = Label3;
				Size sizeLabel3 = MeasureTextSize(label3, PipingService.PIPE_LABEL_FONT_SIZE, m_label3.FontFamily.GetTypefaces().First());
				m_label3.Text = label3;
				double x = pt.X - sizeLabel3.Width - PipingService.PIPE_LABEL_MARGIN_H, y = pt.Y + PipingService.PIPE_LABEL_MARGIN_V;
				if (is_vline) {
					m_label3.TextAlignment = TextAlignment.Left;
					x = pt.X + PipingService.PIPE_LABEL_MARGIN_H * 2;
					y = pt.Y - (sizeLabel3.Height - PipingService.PIPE_LABEL_MARGIN_V) * 1.5;
				}
				m_label3.RenderTransform = new TranslateTransform() { X = x, Y = y };
				m_label3.Width = sizeLabel3.Width;
				m_label3.Height = sizeLabel3.Height;
				string label2 = Label2;
				Size sizeLabel2 = MeasureTextSize(label2, PipingService.PIPE_LABEL_FONT_SIZE, m_label2.FontFamily.GetTypefaces().First());
				m_label2.Text = Label2;
				x -= sizeLabel2.Width;
				m_label2.RenderTransform = new TranslateTransform() { X = x, Y = y };
				m_label2.Width = sizeLabel2.Width;
				m_label2.Height = sizeLabel2.Height;
			}
		}

		/// <summary>
		/// Starts from a straight two-point path. An outdoor source turns it into an elbow, and a
		/// material source builds the path from its output positions. The last step recomputes
		/// m_region from whichever point list was chosen.
		/// </summary>
		protected virtual void UpdatePath()
		{
			if (From == null || To == null) return;

			var srcPos = From.Location;
			var dstPos = To.Location;

			// An indoor target is met half its width to the right of its location.
			if( To is P_InDoorPresenter ) dstPos.X+=To.Width/2;

			m_pathPoints = new List<Point>() { srcPos, dstPos };

			if (From is P_OutDoorPresenter) {
				// Sibling pipes of an outdoor node are fanned out from its right edge. For a width
				// of 100 with 3 siblings, spacing is 20, so index 0 starts at Right−30, index 1 at
				// Right−50 and index 2 at Right−70.
				var siblings = From.Children.Where(o_ => !(o_ is P_OutPipePresenter) && o_ is P_PipePresenter).ToList();
				if (siblings.Count > 1) {
					var outRt   = From.Rect;
					var index   = siblings.IndexOf(this);
					var spacing = outRt.Width / (siblings.Count + 2);
					
					srcPos.X = outRt.Right - spacing * 1.5;
					srcPos.X -= spacing * index;
				}
				
				m_pathPoints = new List<Point>() { srcPos, new Point(srcPos.X,dstPos.Y), dstPos };
			}

			// Material sources other than T-joints replace the path built above with one that
			// starts at the material's output position.
			if (!(From is P_TJointPresenter) && Pipe.From is P_Material) {
				var from      = Pipe.From as P_Material;
				var mcu       = from as P_MCU;
				var port      = Pipe.mcuConnection;
				var outputIdx = from.OuputIndex(Pipe);
				var matPersen = DocumentPresenter.GetPresenter<P_MaterialPresenter>(from);
				var out_spos  = matPersen.GetOutputStartPos(Pipe);       // outputStartPos
				var out_mpos  = matPersen.GetOutputMiddlePos(Pipe);      // outputMiddlePos
				var dst       = dstPos;

				// An MCU connection drops vertically from the output start to the target's row and
				// then runs across.
				if (port) {
					out_mpos  = new Point(out_spos.X, dst.Y);
					m_pathPoints = new List<Point>() { out_spos, out_mpos, dst };
				}
				// head outdoor direct connection
				else if (from is P_Head) {
					out_mpos = new Point(out_spos.X, dst.Y);
					m_pathPoints = new List<Point>() { out_spos, out_mpos, dst };
				}
				else if (from is P_MCU ) {
					// The second port of an MCU pair ends beside the first rather than at the
					// target: a stub drops a quarter of VERTICAL_SPAN and then runs across to the
					// X of the previous pipe's start.
					if (Pipe.Is2PortSecond) {
						double vDist = PipingService.VERTICAL_SPAN / 4;
						double hDist = PipingService.HORIZONTAL_SPAN / 4;
						var s = matPersen.GetOutputStartPos(Pipe);
						var p0 = matPersen.GetOutputStartPos(Pipe.PrevPipe);
						var p1 = new Point(s.X, s.Y + vDist);
						var p2 = new Point(p0.X, p1.Y);
						m_pathPoints = new List<Point>() { s, p1, p2 };
					}
					else {
						out_mpos = new Point(out_spos.X, dst.Y);
						m_pathPoints = new List<Point>() { out_spos, out_mpos, dst };
					}
				}
				else {
					// For the second pipe of a 2-port pair, the last corner takes one coordinate
					// from the previous pipe's middle point and one from this pipe's middle;
					// PortIndex 1 swaps which coordinate comes from which.
					if (Pipe.Is2PortSecond) {
						var opos0  = matPersen.GetOutputStartPos(Pipe.PrevPipe);      // outputStartPos
						var omid0  = matPersen.GetOutputMiddlePos(Pipe.PrevPipe);     // outputMiddlePos
						var opos1 = new Point(omid0.X, out_mpos.Y);
						if (Pipe.PortIndex == 1) {
							opos1 = new Point(out_mpos.X, omid0.Y);
						}
						m_pathPoints = new List<Point>() { out_spos, out_mpos, opos1 };
					}
					else {
						// Output 0 runs level unless the target is a joint. The end Y is forced to
						// the start Y, so the path may end above or below the target's own
						// location.
						if (outputIdx == 0 && !(To is P_JointPresenter))
							dst.Y = out_spos.Y;

						var omid1 = new Point(out_mpos.X, dst.Y);
						m_pathPoints = new List<Point>() { out_spos, out_mpos, omid1, dst };
					}
				}
			}

			// The region is the axis-aligned box of all points; a purely vertical path gives it
			// zero width.
			var minPos = m_pathPoints[0];
			var maxPos = m_pathPoints[0];
			foreach (var pos in m_pathPoints) {
				minPos = XMathUtil.Min(pos, minPos);
				maxPos = XMathUtil.Max(pos, maxPos);
			}
			m_region = new Rect() { Location = minPos, Size = new Size(maxPos.X - minPos.X, maxPos.Y - minPos.Y) };
		}

		public override void Clear()
		{
			// Removes the visuals from the board before nulling the fields. The labels are nulled
			// again below so they are also dropped when there is no board.
			if (Board != null) {
				if (m_path != null) {
					Board.Children.Remove(m_path);
					Board.Children.Remove(m_pathPicker);
					m_path = null;
					m_pathPicker = null;
				}
				if(m_label0!=null) {
					Board.Children.Remove(m_label0);
					m_label0 = null;
				}
				if (m_label1 != null) {
					Board.Children.Remove(m_label1);
					m_label1 = null;
				}
				if (m_label2 != null) {
					Board.Children.Remove(m_label2);
					m_label2 = null;
				}
				if (m_label3 != null) {
					Board.Children.Remove(m_label3);
					m_label3 = null;
				}
			}
			m_label0 = null;
			m_label1 = null;
			m_label2 = null;
			m_label3 = null;
			base.Clear();
		}

		protected override void OnIsSelectedChanged()
		{
			// Resets thickness to 1, undoing the drag highlight of 2. m_path must already exist,
			// which Update ensures before calling this.
			m_path.StrokeThickness = 1;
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

		internal override void UpdateCadRegion()
		{
			base.UpdateCadRegion();
		}

		internal override List<CadEntity> GetCadEntities()
		{
			// The points are copied so that the CAD adjustments below leave the on-screen path
			// unchanged.
			var ent = base.GetCadEntities() ?? new List<CadEntity>();
			if (m_pathPoints != null && To != null && !(To is P_BlankNodePresenter)) {
				var ps = m_pathPoints.ToList();

				if (From is P_JointPresenter) {
					ps = GetJointOutPath(ps);
				}

				// The indoor end point takes To.X, replacing the half-width shift that UpdatePath
				// applied.
				if (To is P_InDoorPresenter ) {
					if(!Pipe.Is2PortSecond) {
						var inDoorPt = ps[ps.Count-1];
						inDoorPt.X = To.X;
						ps[ps.Count-1] = inDoorPt;
					}
				}

				if( From is P_OutDoorPresenter ) {
					// Without modules, the path starts at the vertical middle of the outdoor node.
					if( !(From.Node as P_OutDoor).HasModules ) {
						var outDoorPt = ps[0];
						outDoorPt.Y = From.Y+From.Height/2;
						ps[0] = outDoorPt;
					}
					else {
						// With modules and any T-joint in the document, the path becomes a single
						// straight segment from (T_JOINT_WIDTH/2, 0) to the target's location.
						var t_joint = Document.Elements.Where(o_ => o_ is P_TJoint).FirstOrDefault();
						var has_tjoint = t_joint != null;
						if( has_tjoint ) {
							ps = new List<Point>() {
								new Point(PipingService.T_JOINT_WIDTH / 2, 0),
								To.Location
							};
						}
					}
				}

				var l = new CadPLine() {
					Node = Node,
					Points = ps
				};
				ent.Add(l);
			}

			return ent;
		}

		/// <summary>
		/// Rebuilds a joint's output path for the drawing. The start moves to From.X +
		/// DWG_JOINT_WIDTH at From.Y, and the middle point shifts by the same offset: if From.X
		/// were 100, the constant 20 and the output start 110, the offset would be 10. Output 0 is
		/// one level segment; other outputs drop to the joint channel row first, then run across
		/// and down to the target.
		/// </summary>
		protected virtual List<Point> GetJointOutPath(List<Point> path)
		{
			var from = Pipe.From as P_Material;
			var outputIdx = from.OuputIndex(Pipe);
			var matPersen = DocumentPresenter.GetPresenter<P_MaterialPresenter>(from);
			var out_spos  = matPersen.GetOutputStartPos(Pipe);       // outputStartPos
			var joint_beg = From.X + PipingService.DWG_JOINT_WIDTH;
			var offset    = joint_beg - out_spos.X;
			out_spos.X    = joint_beg;
			out_spos.Y    = From.Y;
			var dst       = To.Location;
			if( To is P_InDoorPresenter ) dst.X+=To.Width/2;

			if (outputIdx == 0) {
				dst.Y    = out_spos.Y;
				path     = new List<Point>() { out_spos, dst };
			}
			else {
				out_spos.Y     = From.Y + PipingService.DWG_JOINT_CHANNEL_SPAN;
				var out_mpos   = matPersen.GetOutputMiddlePos(Pipe);     // outputMiddlePos
				out_mpos.X    += offset;
				out_mpos.Y     = out_spos.Y;
				var omid1      = new Point(out_mpos.X, dst.Y);
				path = new List<Point>() { out_spos, out_mpos, omid1, dst };
			}

			return path;
		}

		#region Drop feature

		protected override void OnDragEnter(DragEventArgs e)
		{
			// In Auto drawing mode drags are ignored and the line is not highlighted.
			if (Node.PipeLayout.DrawingMode == PipeLayout.DrawingModes.Auto) return;

			var dataInDoor = e.Data.GetData(typeof(List<IDvmInDoor>)) as List<IDvmInDoor>;
			var inDoors = dataInDoor != null ? dataInDoor.OfType<DvmInDoor>().ToList() : null;
			var dvmMat    = e.Data.GetData(typeof(DvmMaterial));

			// Scans every data format for a P_Material or P_InDoor payload.
			var has_material = e.Data.GetFormats().Select(o_ => e.Data.GetData(o_)).Where(o_ => o_ is P_Material || o_ is P_InDoor).Cast<P_Node>().FirstOrDefault();
			if (inDoors != null || dvmMat != null || has_material != null) {
				// The blue, 2-thick highlight is cleared by OnDragLeave through
				// OnIsSelectedChanged.
				m_path.Stroke = new SolidColorBrush(Colors.Blue);
				m_path.StrokeThickness = 2;
			}

			base.OnDragEnter(e);
		}

		protected override void OnDragLeave(DragEventArgs e)
		{
			base.OnDragLeave(e);
			OnIsSelectedChanged();
		}

		protected override void OnDrop(DragEventArgs e)
		{
			if (Node.PipeLayout.DrawingMode == PipeLayout.DrawingModes.Auto) return;

			var mat = Pipe.Parent as P_Material;
			// A pipe whose parent is a material other than a joint refuses every drop.
			if (mat != null && !(mat is P_Joint)) return;

			var dataInDoor = e.Data.GetData(typeof(List<IDvmInDoor>)) as List<IDvmInDoor>;
			var inDoors = dataInDoor != null ? dataInDoor.OfType<DvmInDoor>().ToList() : null;
			var dvmMat    = e.Data.GetData(typeof(DvmMaterial)) as DvmMaterial;

			// A dropped indoor list is applied in one transaction; otherwise a catalogue material
			// opens the selector.
			if (inDoors != null && inDoors.Count > 0) {
				var document  = Document;
				document.BeginTransaction();
				Pipe.DropInDoors(inDoors.OfType<DvmInDoor>().ToList());
				document.EndTransaction();
			}
			else if( dvmMat!=null ) {
				DropMaterial(dvmMat);
			}

			// This check runs independently of the one above, so a drag carrying both kinds of
			// data applies both.
			var hasMaterial = e.Data.GetFormats().Select(o_ => e.Data.GetData(o_)).Where(o_ => o_ is P_Material).Cast<P_Material>().FirstOrDefault();
			if (hasMaterial != null) {
				var document  = Document;
				document.BeginTransaction();
				Pipe.DropMaterial(hasMaterial);
				document.EndTransaction();
			}

			var hasInDoor = e.Data.GetData(typeof(P_InDoor)) as P_InDoor;
			if (hasInDoor != null) {
				var document  = Document;
				document.BeginTransaction();

				// The MCU and joint above the pipe are captured before the drop changes the tree;
				// the joint is ignored when it belongs to a different MCU.
				var pre_mcu     = Pipe.GetFirstAncestor<P_MCU>();
				var pre_joint   = Pipe.GetFirstAncestor<P_Joint>();
				if (pre_joint != null && pre_joint.GetFirstAncestor<P_MCU>() != pre_mcu) {
					pre_joint = null;
				}

				var other_mcu = hasInDoor.GetFirstAncestor<P_MCU>();
				Pipe.DropInDoor(hasInDoor);
				// Both the source and the destination MCU refresh their 2-port pipes. If the
				// capacity check fails, a message is shown and the whole transaction is aborted.
				if (other_mcu != null) other_mcu.Update2PortPipes();
				if (pre_mcu != null) pre_mcu.Update2PortPipes();

				if (pre_mcu != null && !pre_mcu.CheckCapacity(pre_joint)) {
					MessageBox.Show(StringService.TR("can't connect indoors"));
					document.AbortTransaction();
				}
				else {
					document.EndTransaction();
				}
			}

			base.OnDrop(e);
		}

		private void DropMaterial(DvmMaterial dvmMat)
		{
			// The transaction is opened only when the selector invokes this callback with the
			// chosen material.
			Action<DvmMaterial> callback = (dvmMat_) => {
				var document  = Document;
				document.BeginTransaction();
				Pipe.DropMaterial(dvmMat_);
				document.EndTransaction();
			};

			base.ShowMaterialSelector(dvmMat, callback);
		}

		#endregion
	}
}
