/*
 * Draws one wiring connection between two node presenters as a polyline on the shared board,
 * choosing a routing rule from the presenter types at each end. Update calls UpdatePath, which
 * resets the slash positions, cutting curve and path, then lets one GetPath_ method fill them and
 * set the label anchor; Update then syncs the WPF polylines, label and slash marks to those
 * fields. GetCadEntities reruns UpdatePath in CAD mode and turns the same fields into CAD
 * polylines. Contains first hit-tests the board, where the transparent picker polyline is the
 * target, and otherwise falls back to the screen distance from the nearest path segment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Core.Documents;
using Core.Views.Presenters;
using Core.XMath;
using Core.XMath.Curves;
using Core.Views;

using Elravex.DVM.Models.Wiring;
using Elravex.DVM.Services;
using Point = System.Windows.Point;

namespace Elravex.DVM.Presenters.Wiring {
	[XElementPresenterAttribute]
	public class W_WirePresenter : W_NodePresenter {

		/// <summary>
		/// Used both as the screen-pixel pick tolerance in Contains and as a fixed world offset
		/// when several path builders place points and labels.
		/// </summary>
		public const double PICK_PIXEL = 10;

		/// <summary>
		/// m_path is the visible wire; m_pathPicker is a transparent twin that stays hit-testable
		/// so the board hit test in Contains can find the wire.
		/// </summary>
		private Polyline m_path;
		private Polyline m_cutting;
		private Path m_slash;
		private Polyline m_pathPicker;

		/// <summary>
		/// World-coordinate vertices from the last UpdatePath; null when the wire is hidden, no
		/// pairing matches or a builder declines.
		/// </summary>
		private List<Point> m_pathPoints;
		/// <summary>
		/// Points of the jump curve drawn by m_cutting; only the indoor-to-remote builders fill it,
		/// and only when ShowRemoteJump is on.
		/// </summary>
		private List<Point> m_cuttingPoints;

		/// <summary>
		/// Bottom-centre anchor for the label; (0,0) means no label, which is why Update resets it
		/// before routing.
		/// </summary>
		private Point m_labelLoc;
		/// <summary>
		/// Centres of slash marks; GetSlashLines steps along X for entries of the first list and
		/// along Y for entries of the second.
		/// </summary>
		private List<Point> m_slashLocs_H, m_slashLocs_V;

		public W_WirePresenter() {
			this.ZOrder = -1;
		}

		/// <summary>
		/// Wires ending at either remote presenter type get the remote colour; OnIsSelectedChanged
		/// overrides it with red while selected.
		/// </summary>
		Color LineColor {
			get {
				if (this.To is W_RemotePresenter || this.To is W_RemoteRPresenter)
					return WiringService.COLOR_WIRE_RMT;
				else
					return WiringService.COLOR_WIRE;
			}
		}

		/// <summary>
		/// The as-cast gives null when the node is not a W_Wire.
		/// </summary>
		public W_Wire Wire {
			get { return this.Node as W_Wire; }
		}

		/// <summary>
		/// Both ends are looked up through DocumentPresenter on every access, so they follow the
		/// wire model's current From and To.
		/// </summary>
		public W_NodePresenter From {
			get { return DocumentPresenter.GetPresenter<W_NodePresenter>(this.Wire.From); }
		}
		public W_NodePresenter To {
			get { return DocumentPresenter.GetPresenter<W_NodePresenter>(this.Wire.To); }
		}

		#region Class Members	
		/// <summary>
		/// m_region is the axis-aligned box around m_pathPoints, computed at the end of UpdatePath.
		/// </summary>
		public override Rect BoundingBox {
			get { return this.m_region; }
		}

		/// <summary>
		/// The branches are tested top to bottom, so a hidden wire returns null first and the
		/// outdoor-to-module pairing wins over the generic outdoor branch.
		/// </summary>
		public override string Label0 {
			get {

                if (this.Wire.WireLayout.HideInDoorWire) {
                    return null;
                }
                else if ((this.From is W_OutDoorPresenter || this.From is W_OutDoorModulePresenter)
                                    && this.To is W_OutDoorModulePresenter)
                {
                    return "OF1/OF2";
                }
                else if (this.From is W_OutDoorPresenter) {
                        // An ERV group source gets its own text; any other outdoor source is
                        // labelled only when the active layout's outdoor Class is "CAC" or "FJM",
                        // and a null result makes UpdateLabel remove the label.
                        if (this.From is W_ERVGroupPresenter) {
                            return "R1/R2";
                        }
                        else if (WiringService.Instance.ActiveLayout != null && WiringService.Instance.ActiveLayout.OutDoor != null &&
                            (WiringService.Instance.ActiveLayout.OutDoor.Class == "CAC" ||
                             WiringService.Instance.ActiveLayout.OutDoor.Class == "FJM"))
                        {
                            return "F1/F2";
                        }
                        else {
                            return null;
                        }
				}
				else if (this.To is W_RemotePresenter || this.To is W_RemoteRPresenter) {
					return "F3/F4";
				}
				// Reached for every other pairing, including indoor-to-indoor and material links.
				return "F1/F2";
			}
		}
		#endregion

		#region Keys
		#endregion

		#region Object Override
		/// <summary>
		/// Any hit on the board at the point counts as a pick; when nothing is hit, the geometric
		/// test below runs in screen pixels.
		/// </summary>
		protected override bool Contains(Point wsPt) {
            if (this.Board != null) {
                var result = VisualTreeHelper.HitTest(this.Board, wsPt);
                if (result != null) {
                    return true;
                }
            }

			// pickRect is PICK_PIXEL screen pixels on each side of the point, converted to world
			// units; at Scale 2 that is 5 world units each way. It only serves as a cheap reject
			// against m_region.
			double scale = this.View.WorkArea.Scale;
			Rect pickRect = new Rect {
				Location = new Point() {
					X = wsPt.X - PICK_PIXEL / scale,
					Y = wsPt.Y - PICK_PIXEL / scale,
				},
				Size = new Size() {
					Width = PICK_PIXEL / scale * 2,
					Height = PICK_PIXEL / scale * 2,
				}
			};

			if(this.m_pathPoints == null || this.m_pathPoints.Count == 0 || !this.m_region.IntersectsWith(pickRect))
				return false;
			else {
				// Walks every consecutive vertex pair and keeps the closest point on the nearest
				// segment; comparing squared distances is enough to find the minimum.
				double defDist = double.MaxValue;
				// m_pathPoints is non-null with at least one point here; the check above rejects
				// a wire with no current path.
				Point ret = this.m_pathPoints[0];
				for(int p0 = 0, pt1 = 1 ; pt1 < this.m_pathPoints.Count ; pt1++) {
					var pt0 = this.m_pathPoints[p0];
					var pt = this.m_pathPoints[pt1];
					Point ret1;
					var dist = XMathUtil.DistanceSquaredSegmentPoint(pt0, pt, wsPt, out ret1);
					if(dist < defDist) {
						defDist = dist;
						ret = ret1;
					}
					p0 = pt1;
				}
				// The final check happens in screen coordinates, so the tolerance stays PICK_PIXEL
				// pixels at any zoom.
				var vRet = this.View.WorldToScreen(ret);
				var vWsPt = this.View.WorldToScreen(wsPt);
				if(XMathUtil.Distance(vRet,vWsPt) < PICK_PIXEL) {
					return true;
				}
				else {
					return false;
				}
			}
		}
		#endregion

		#region Methods
		public override void Update() {
			// Reset before routing so that a builder which sets no anchor leaves UpdateLabel to
			// remove any earlier label.
			this.m_labelLoc = new Point(0, 0);
			base.Update();

			// If either end has no presenter, every visual of this wire is cleared.
			if(this.From == null || this.To == null) {
				this.Clear();
				return;
			}

			// Removes any render transform from the board, so the points are drawn without an
			// extra transform.
			this.Board.RenderTransform = null;

			// The visible and picker polylines are created and removed together, so either both
			// exist or neither does.
			if(this.m_path == null) {
				this.m_path = new Polyline {
					Stroke = new SolidColorBrush(this.LineColor),
					StrokeThickness = WiringService.WIRE_THICK,
					IsHitTestVisible = false,
				};
				// ZIndex -1 for the wire and -2 for the picker keeps both below the label, which
				// uses 10.
				this.m_path.SetValue(Panel.ZIndexProperty, -1);
				this.Board.Children.Add(this.m_path);

				this.m_pathPicker = new Polyline() {
					Stroke = new SolidColorBrush(Colors.Transparent),
					StrokeThickness = 4
				};
				this.m_pathPicker.SetValue(Panel.ZIndexProperty, -2);
				this.Board.Children.Add(this.m_pathPicker);
			}

			// Screen mode; GetCadEntities passes true to get the CAD layout instead.
			this.UpdatePath(false);

			// At least two points are needed for a segment; otherwise both polylines are removed,
			// so a wire without a route leaves nothing on the board.
			if(this.m_pathPoints != null && this.m_pathPoints.Count > 1) {
				this.m_path.Points = new PointCollection(this.m_pathPoints);
                this.m_pathPicker.Points = new PointCollection(m_pathPoints);

                // UpdateLabel must follow UpdatePath because it reads m_labelLoc and appends to
                // the freshly recreated m_slashLocs_H.
                this.UpdateLabel();
				this.OnIsSelectedChanged();
			}
			else {
				if(this.m_path != null)
					this.Board.Children.Remove(this.m_path);
                if (this.m_pathPicker != null)
                    this.Board.Children.Remove(this.m_pathPicker);
                
                this.m_path = null;
                this.m_pathPicker = null;
			}

			// UpdateCutting
			if(this.m_cuttingPoints != null) {
				if(this.m_cutting == null) {
					this.m_cutting = new Polyline {
						Stroke = new SolidColorBrush(Colors.Black),
						StrokeThickness = 1,
						IsHitTestVisible = false
					};
					this.Board.Children.Add(this.m_cutting);
					this.m_cutting.SetValue(Panel.ZIndexProperty, -1);
				}
				this.m_cutting.Points = new PointCollection(this.m_cuttingPoints);
			}
			else {
				if(this.m_cutting != null)
					this.Board.Children.Remove(this.m_cutting);
				this.m_cutting = null;
			}

			UpdateLabel();
			// Runs last so it sees the slash locations added both by the path builder and by
			// UpdateLabel.
			UpdateSlash();
		}

		/// <summary>
		/// Rebuilds the slash geometry from scratch on every call; with no slash locations the Path
		/// is removed.
		/// </summary>
		private void UpdateSlash() {
			var lines = this.GetSlashLines();
			if(lines.Count == 0) {
				if(m_slash != null) {
					this.Board.Children.Remove(m_slash);
					m_slash = null;
				}
				return;
			}

			if(m_slash == null) {
				m_slash = new Path {
					Stroke = new SolidColorBrush(this.LineColor),
					StrokeThickness = WiringService.POWER_LINE_THICK,
					IsHitTestVisible = false
				};
				m_slash.SetValue(Panel.ZIndexProperty, -1);
				this.Board.Children.Add(m_slash);
			}

			var geometryGroup = new PathGeometry();
			this.m_slash.Data = geometryGroup;

			// GetSlashLines returns endpoints in pairs; each pair becomes a one-segment figure,
			// and the loop bound i < Count - 1 skips an unpaired trailing point.
			for(int i = 0 ; i < lines.Count - 1 ; i += 2) {
				var start = lines[i];
				var end = lines[i + 1];
				var pathFigure = new PathFigure {
					StartPoint = start,
					IsClosed = true,
					Segments =  {
						new LineSegment (end, true), 
					}
				};
				geometryGroup.Figures.Add(pathFigure);
			}
		}

		/// <summary>
		/// Produces two strokes for each location, each a segment of length 2·slashLen through its
		/// centre, tilted by the slash angle. For an H location at (x, y), dstHalf is count / 2 *
		/// dst = 1 * dst because the integer division runs first, so the stroke centres land at x −
		/// dst and x. V locations step along Y in the same way.
		/// </summary>
		List<Point> GetSlashLines() {
			var slash = WiringService.POWER_LINE_SLASH_ANGLE;
			var slashLen = WiringService.POWER_LINE_SLASH_LENGTH;
			var dst = WiringService.POWER_LINE_SLASH_SPAN;
			int count = 2;

			var lines = new List<Point>();

			foreach(var locs in new List<Point>[] { m_slashLocs_H, m_slashLocs_V}) {
				if(locs == null)
					continue;

				foreach(var p0 in locs) {
					var p = p0;
					var dstHalf = count / 2 * dst;
					if(locs == m_slashLocs_H)
						p.X -= dstHalf;
					if(locs == m_slashLocs_V)
						p.Y -= dstHalf;
					for(int i = 0 ; i < count ; i++) {
						// (−sin a·L, cos a·L) is the half-length vector at angle a; p2 mirrors it,
						// so each stroke is centred on p.
						var p1 = new Point(-Math.Sin(slash) * slashLen, Math.Cos(slash) * slashLen);
						var p2 = new Point(-p1.X, -p1.Y);
						p1.X += p.X; p1.Y += p.Y;
						p2.X += p.X; p2.Y += p.Y;
						lines.Add(p1);
						lines.Add(p2);

						if(locs == m_slashLocs_H)
							p.X += dst;
						if(locs == m_slashLocs_V)
							p.Y += dst;
					}
				}
			}
			return lines;
		}

		/// <summary>
		/// All route outputs are reset first, so paths, slashes or cutting points from an earlier
		/// call never carry over, even for hidden wires or unmatched pairings.
		/// </summary>
		void UpdatePath(bool isCad) {
			m_slashLocs_H = new List<Point>();
			m_slashLocs_V = new List<Point>();
			this.m_pathPoints = null;
			this.m_cuttingPoints = null;

            // A hidden wire returns with null points, so Update removes the polylines; m_region
            // keeps its previous value.
            bool showInDoorWire = !this.Wire.WireLayout.HideInDoorWire;
            if (!showInDoorWire) {
                return;
            }

			var fromPt = From.Location;
			var toPt = To.Location;

			// This is a separate if, not part of the chain below; the later branches test other
			// target types, so this result stays unless one of them also matches.
			if((From is W_OutDoorPresenter || From is W_OutDoorModulePresenter) && this.To is W_OutDoorModulePresenter) {
				m_pathPoints = GetPath_Outdoor_Outdoor(isCad);
			}
            // FJM layouts with an outdoor source use their own routing; this test comes before the
            // general outdoor branch, so it takes precedence.
            if (this.Wire.WireLayout.OutDoor.Class == "FJM" && From is W_OutDoorPresenter &&
               (To is W_InDoorPresenter || To is W_MaterialPresenter))
            {
                m_pathPoints = GetPath_Outdoor_Node_FJM(isCad);
            }
            else if(
                (this.From is W_OutDoorPresenter || this.From is W_OutDoorModulePresenter) &&
                (this.To is W_InDoorPresenter || this.To is W_MaterialPresenter)
            ){
				this.m_pathPoints = this.GetPath_Outdoor_Node(isCad);
			}
			else if(this.From is W_InDoorPresenter && (To is W_MaterialPresenter || To is W_InDoorPresenter)) {
				this.m_pathPoints = this.GetPath_Node_Node();
			}
			else if(this.From is W_MaterialPresenter && To is W_MaterialPresenter) {
				this.m_pathPoints = this.GetPath_Node_Node();
			}
			else if(this.From is W_MaterialPresenter && To is W_InDoorPresenter) {
				// A material linked to one of its own children uses the stacked child route;
				// otherwise it is routed like any other node.
				var indexTo = this.From.Children.IndexOf(this.To);
				if(indexTo < 0)
					m_pathPoints = GetPath_Node_Node();
				else
					m_pathPoints = GetPath_Material_Indoor();
			}
			else if(this.From is W_InDoorPresenter && To is W_RemotePresenter) {
				// The out argument is the field itself, so the builder writes m_cuttingPoints
				// directly.
				this.m_pathPoints = this.GetPath_Indoor_Remote(out m_cuttingPoints);
			}
			else if(this.From is W_RemotePresenter && this.To is W_RemotePresenter) {
				this.m_pathPoints = this.GetPath_Remote_Remote();
			}
			else if (this.From is W_FCUPresenter && this.To is W_RemotePresenter)
			{
				this.m_pathPoints = this.GetPath_FCU_Remote();
			}
			else if(this.From is W_InDoorPresenter && To is W_RemoteRPresenter) {
				this.m_pathPoints = this.GetPath_Indoor_RemoteR(out m_cuttingPoints);
			}
			else if(this.From is W_InDoorPresenter && To is W_WIFIPresenter) {
				this.m_pathPoints = this.GetPath_Indoor_Wifi();
			}
			// No match, or a builder that returned null (FJM type 1, the RemoteR conditions),
			// leaves m_region unchanged.
			if(this.m_pathPoints == null) return;

			// Example: points (0,10), (20,10), (20,30) give a Rect at (0,10) sized 20 by 20.
			var leftTop = this.m_pathPoints[0];
			var rightBottom = this.m_pathPoints[0];
			foreach(var p in this.m_pathPoints) {
				leftTop = XMathUtil.Min(p, leftTop);
				rightBottom = XMathUtil.Max(p, rightBottom);
			}
			this.m_region = new Rect {
				Location = leftTop,
				Size = new Size(rightBottom.X - leftTop.X, rightBottom.Y - leftTop.Y)
			};
		}

		/// <summary>
		/// Shows Label0 at m_labelLoc, or removes the label when the anchor is unset or the text is
		/// empty.
		/// </summary>
		protected override void UpdateLabel() {

			var str = this.Label0;
			if((m_labelLoc.X == 0 && m_labelLoc.Y == 0) || string.IsNullOrEmpty(str)) {
				if(this.m_label0 != null) {
					this.Board.Children.Remove(m_label0);
					this.m_label0 = null;
				}
				return;
			}

			if(this.m_label0 == null) {
				this.m_label0 = new TextBlock() {
					FontSize = WiringService.WIRE_LABEL_FONT_SIZE,
					TextAlignment = TextAlignment.Center
				};
				this.m_label0.SetValue(Panel.ZIndexProperty, 10);
				this.Board.Children.Add(m_label0);
			}

			// The width gets one font size of padding and the height 10% extra; the rect is
			// centred horizontally on the anchor and sits directly above it.
			var sz = this.MeasureTextSize(str, WiringService.WIRE_LABEL_FONT_SIZE, this.m_label0.FontFamily.GetTypefaces().First());
			sz.Width += WiringService.WIRE_LABEL_FONT_SIZE;
			sz.Height *= 1.1;

			this.m_label0.Text = str;
			this.m_label0.Width = sz.Width;
			this.m_label0.Height = sz.Height;
			Rect r = new Rect {
				X = this.m_labelLoc.X - sz.Width / 2,
				Y = this.m_labelLoc.Y - sz.Height,
				Width = sz.Width,
				Height = sz.Height
			};
			this.m_label0_bound = r;
			// Adds a horizontal slash 3 units left of the label's left edge, except for remote
			// targets and FJM or CAC layouts; UpdateSlash draws it only because it runs
			// afterwards.
			if(
				this.To is W_RemotePresenter == false &&
				this.To is W_RemoteRPresenter == false &&
                Wire.WireLayout.OutDoor.Class != "FJM" &&
                Wire.WireLayout.OutDoor.Class != "CAC"
            )
				m_slashLocs_H.Add(new Point(r.X - 3, m_labelLoc.Y));
			this.m_label0.RenderTransform = new TranslateTransform(r.X, r.Y);
		}
		
		/// <summary>
		/// A straight vertical line from the FCU's bottom edge, at the indoor bottom-left margin,
		/// to the remote's top Y.
		/// </summary>
		List<Point> GetPath_FCU_Remote()
		{
			var fromOut = new Point {
				X = this.From.X + WiringService.WIRE_INDOOR_BTM_LFT_MRGN,
				Y = this.From.Y + this.From.Height,
			};
			var pathG = new Point
			{
				X = fromOut.X,
				Y = this.To.Y,
			};

            var fromFCU = this.From as W_FCUPresenter;
            
            // The label goes left of the line and just below its midpoint, and only when wrcpd is
            // set and the FCU has a remote.
            if(Wire.DvmOutDoor.wrcpd && fromFCU.FCU.DvmFCU.HasRemocon)
            {
                this.m_labelLoc = new Point(this.From.X - PICK_PIXEL, (fromOut.Y + pathG.Y) / 2 + 5);
            }

            // Two slash locations 5 units apart give four strokes; the else branch uses one
            // location, which gives two.
            if (!Wire.DvmOutDoor.wrcpd && !fromFCU.FCU.DvmFCU.Wr2Wire)
            {
                this.m_slashLocs_V.Add(new Point((fromOut.X + pathG.X) / 2, (fromOut.Y + pathG.Y) / 2 - 2.5));
                this.m_slashLocs_V.Add(new Point((fromOut.X + pathG.X) / 2, (fromOut.Y + pathG.Y) / 2 + 2.5));
            }
            else
            {
                this.m_slashLocs_V.Add(new Point((fromOut.X + pathG.X) / 2, (fromOut.Y + pathG.Y) / 2));
            }
            
            List<Point> lst = new List<Point>();
            lst.Add(fromOut);
            lst.Add(pathG);
			return lst;
		}

		/// <summary>
		/// Routes from a material presenter to one of its own children.
		/// </summary>
		List<Point> GetPath_Material_Indoor() {
			int cntChild = this.From.Children.Count;
			var indexTo = this.From.Children.IndexOf(this.To);
			var po = new Point {
				X = this.From.X + WiringService.WIRE_INDOOR_TOP_LFT_MRGN,
				Y = this.From.Y+this.From.Height
			};
			var pi = new Point {
				X = this.From.X + WiringService.WIRE_INDOOR_TOP_LFT_MRGN,
				Y = this.To.Y
			};
			// The first child links straight down from the material's bottom edge, with a vertical
			// slash at mid-run.
			if(indexTo == 0) {
				m_slashLocs_V.Add(XMathUtil.ToPoint((XMathUtil.ToVec2(po) + XMathUtil.ToVec2(pi)) / 2));
				return new List<Point> { po, pi };
			}

			// Each later child starts from the top of the previous sibling, or from that sibling's
			// wifi presenter, so children chain one to the next.
			var poPresenter = this.From.Children[indexTo-1];
			var isWifi = poPresenter is W_InDoorPresenter && (poPresenter.Node as W_InDoor).WIFI != null;
			po = new Point {
				X = poPresenter.X + WiringService.WIRE_INDOOR_TOP_LFT_MRGN,
				Y = poPresenter.Y
			};
			W_NodePresenter poPresenterWifi = null;
			if(isWifi) {
				poPresenterWifi = DocumentPresenter.GetPresenter<W_NodePresenter>((poPresenter.Node as W_InDoor).WIFI);
				po = new Point {
					X = poPresenterWifi.X + poPresenterWifi.WIRE_TOP_LFT_MARGIN,
					Y = poPresenterWifi.Y
				};
			}
			pi = new Point {
				X = this.To.X + WiringService.WIRE_INDOOR_TOP_LFT_MRGN,
				Y = this.To.Y
			};
			// The bend sits WIRE_H_LEN_0 right of the start and WIRE_V_LEN_0 above the target; the
			// route then runs across above the target and drops to its top. With a wifi start the
			// bend moves back by half the horizontal length.
			var pg = new Point {
				X = po.X + WiringService.WIRE_H_LEN_0,
				Y = this.To.Y - WiringService.WIRE_V_LEN_0
			};
			if(isWifi) {
				pg.X -= WiringService.WIRE_H_LEN_0 / 2;
			}
			var pb = new Point {
				X = pi.X,
				Y = pg.Y
			};
			m_slashLocs_H.Add(XMathUtil.ToPoint((XMathUtil.ToVec2(pg) + XMathUtil.ToVec2(pb)) / 2));
			return new List<Point> { po, pg, pb, pi };
		}

		/// <summary>
		/// Orders the two units by X, so the route always runs from the left unit to the right one,
		/// whichever end is From.
		/// </summary>
		List<Point> GetPath_Outdoor_Outdoor(bool isCad) {
			var pre1 = this.From;
			var pre2 = this.To;
			if(this.To.X < this.From.X) {
				pre1 = this.To;
				pre2 = this.From;
			}
			// CAD export uses a fixed bottom-left margin; on screen each end sits PICK_PIXEL right
			// of the unit's centre.
			var pi = new Point {
				X = pre1.X + (isCad ? WiringService.WIRE_MODULE_BTM_LFT_MRGN : pre1.Width / 2 + PICK_PIXEL),
				Y = pre1.Y + pre1.Height
			};

			var po = new Point {
				X = pre2.X + (isCad ? WiringService.WIRE_MODULE_BTM_LFT_MRGN : pre2.Width / 2 + PICK_PIXEL),
				Y = pre2.Y + pre2.Height
			};

			// The bend lies WIRE_H_LEN_0 right of and WIRE_V_LEN_0 below the left unit; the route
			// crosses at that height to the right unit's X and rises to its bottom edge. The label
			// sits mid-way along the crossing.
			var pg = new Point {
				X = pi.X + WiringService.WIRE_H_LEN_0,
				Y = pi.Y + WiringService.WIRE_V_LEN_0
			};
			var pb = new Point {
				X = po.X,
				Y = pg.Y
			};
			m_labelLoc = XMathUtil.ToPoint((XMathUtil.ToVec2(pg) + XMathUtil.ToVec2(pb)) / 2);

			return new List<Point> { pi, pg, pb, po };
		}

		/// <summary>
		/// Links two nodes through their top edges. The start is From's top margin, replaced by the
		/// last indoor child for a material or by the wifi presenter's top when the indoor has one.
		/// </summary>
		List<Point> GetPath_Node_Node() {
			var pi = new Point {
				X = this.From.X + this.From.WIRE_TOP_LFT_MARGIN,
				Y = this.From.Y
			};

            var isWifi = this.From is W_InDoorPresenter && (this.From.Node as W_InDoor).WIFI != null;
			W_NodePresenter fromWifiPresenter = null;
			if(this.From is W_MaterialPresenter) {
				var lastInDoor = (this.From as W_MaterialPresenter).Children.OfType<W_NodePresenter>().Where(o_ => o_.Node is W_InDoor).LastOrDefault();
				if(lastInDoor != null) {
					pi = new Point {
						X = lastInDoor.X + WiringService.WIRE_INDOOR_TOP_LFT_MRGN,
						Y = lastInDoor.Y
					};
				}
			}
			if(isWifi) {
				fromWifiPresenter = DocumentPresenter.GetPresenter<W_NodePresenter>((this.From.Node as W_InDoor).WIFI);
				pi = new Point {
					X = fromWifiPresenter.X + WiringService.WIRE_INDOOR_TOP_LFT_MRGN,
					Y = fromWifiPresenter.Y
				};
			}

			var po = new Point {
				X = this.To.X + WiringService.WIRE_INDOOR_TOP_LFT_MRGN,
				Y = this.To.Y
			};
			var pg = new Point {
				X = pi.X + WiringService.WIRE_H_LEN_0,
				Y = pi.Y - WiringService.WIRE_V_LEN_0
			};
			if(isWifi) {
				pg.X -= WiringService.WIRE_H_LEN_0 / 2;
			}
			var pb = new Point {
				X = po.X,
				Y = po.Y - WiringService.WIRE_V_LEN_0
			};
			// A same-row link runs start, bend, across, down. Point is a struct, so each Add
			// copies the current pg, and later edits to pg add new vertices without changing
			// earlier ones. When the bend and pb differ in height, an extra step at
			// INDOOR_INDOOR_SPAN left of pb changes level first.
			if(this.From.RowNumber == this.To.RowNumber) {
				var pt = new List<Point>();
				pt.Add(pi);
				if(isWifi) {
					pg.Y = pb.Y;
					pt.Add(pg);
				}
				else {
					pt.Add(pg);
					if(pg.Y != pb.Y) {
						pg.X = pb.X - WiringService.INDOOR_INDOOR_SPAN;
						pt.Add(pg);

						pg.Y = pb.Y;
						pt.Add(pg);
					}
				}
				pt.Add(pb);
				pt.Add(po);
				this.m_labelLoc = XMathUtil.ToPoint((XMathUtil.ToVec2(pg) + XMathUtil.ToVec2(pb)) / 2);
				if(isWifi) {
					// With a wifi start the label sits 70% of the way toward pb instead of at the
					// midpoint.
					this.m_labelLoc = XMathUtil.ToPoint(XMathUtil.ToVec2(pg) * 0.3 + XMathUtil.ToVec2(pb) * 0.7);
				}

				return pt;
			}

			// A cross-row link goes right to the edge of From's row (GetLineRight plus a boundary,
			// wider when a wifi box is present), down to WIRE_V_LEN_1 above the target, left to
			// WIRE_LFT_LINE_BOUNDARY before pb, then into pb and down.
			var pl = new Point {
				X = DocumentPresenter.GetLineRight(this.From.RowNumber) + WiringService.WIRE_RGT_LINE_BOUNDARY,
				Y = pg.Y
			};
			if(fromWifiPresenter!=null) {
				pl.X += WiringService.NUMBER_BOX_WIDTH;
			}

			// For a material, the right-hand run starts just above its last indoor child, or above
			// the material itself when it has none.
			if(this.From is W_MaterialPresenter) {
				var lastIndoor = (this.From as W_MaterialPresenter).Children.OfType<W_InDoorPresenter>().LastOrDefault();
				if(lastIndoor != null) {
					pl.Y = lastIndoor.Y - WiringService.WIRE_V_LEN_0;
				}
				else {
					pl.Y = this.From.Y - WiringService.WIRE_V_LEN_0;
				}

			}
			var pr = new Point {
				X = pl.X,
				Y = po.Y - WiringService.WIRE_V_LEN_1
			};
			var ps = new Point {
				X = pb.X - WiringService.WIRE_LFT_LINE_BOUNDARY,
				Y = pr.Y
			};
			var pe = new Point {
				X = ps.X,
				Y = pb.Y,
			};

			var pts = new List<Point>();
			pts.Add(pi);
			pts.Add(pg);
			// A vertical step is added only when the right-hand run sits at a different height
			// from the first bend.
			if(pg.Y!= pl.Y) {
				pg.Y = pl.Y;
				pts.Add(pg);
			}
			pts.AddRange(new[] { pl, pr, ps, pe, pb, po });
			// The label sits on the return run below the row; slashes go on the outgoing
			// horizontal run and on the right-hand vertical.
			m_labelLoc = XMathUtil.ToPoint((XMathUtil.ToVec2(pr) + XMathUtil.ToVec2(ps)) / 2);
			m_slashLocs_H.Add(new Point((pg.X + pl.X) / 2, (pg.Y + pl.Y) / 2));
			m_slashLocs_V.Add(new Point((pl.X + pr.X) / 2, (pl.Y + pr.Y) / 2));
			return pts;
		}
		/// <summary>
		/// From the outdoor's centre (or its bottom-left margin in CAD export), the route goes
		/// vertically to WIRE_V_LEN_0 above the target, across, and into the target's top margin.
		/// </summary>
		List<Point> GetPath_Outdoor_Node(bool isCadExport) {
			var pi = new Point {
				X = this.From.X + this.From.Width / 2,
				Y = this.From.Y + this.From.Height / 2
			};
			if(isCadExport) {
				pi.X = this.From.X + WiringService.PWLINE_OUTDR_BTM_LFT_MRGN;
				pi.Y = this.From.Y + this.From.Height;
			}
			var po = new Point {
				X = this.To.X + this.To.WIRE_TOP_LFT_MARGIN,
				Y = this.To.Y
			};
			var pg = new Point {
				X = pi.X,
				Y = po.Y - WiringService.WIRE_V_LEN_0
			};
			var pb = new Point {
				X = po.X,
				Y = po.Y - WiringService.WIRE_V_LEN_0
			};

			if(isCadExport)
				this.m_slashLocs_V.Clear();

			// The ERV test comes first, so that pairing gets a mid-run label and no slash even if
			// it would also pass the outdoor/indoor test.
			if(this.From is W_ERVGroupPresenter && this.To is W_ERVPresenter) {
				this.m_labelLoc = XMathUtil.ToPoint((XMathUtil.ToVec2(pg) + XMathUtil.ToVec2(pb)) / 2);
				return new List<Point> { pi, pg, pb, po };
			}
			else if(this.From is W_OutDoorPresenter && this.To is W_InDoorPresenter) {
				// Indoor targets get the label offset by (20, 10) from the run's midpoint and a
				// slash only in CAC layouts; all other targets get a slash and no label.
				this.m_labelLoc = XMathUtil.ToPoint((XMathUtil.ToVec2(pg) + XMathUtil.ToVec2(pb)) / 2 + new XVector2(20, 10));
				if(Node.WireLayout.IsCAC) {
					m_slashLocs_H.Add(new Point((pg.X + pb.X) / 2, (pg.Y + pb.Y) / 2));
				}
				return new List<Point> { pi, pg, pb, po };
			}
			m_slashLocs_H.Add(new Point((pg.X + pb.X) / 2, (pg.Y + pb.Y) / 2));
			return new List<Point> { pi, pg, pb, po };
		}
        
        /// <summary>
        /// FJM routing that gives each target column its own start X on the outdoor unit and its
        /// own run height; InOutPowerConnectType selects the variant.
        /// </summary>
        List<Point> GetPath_Outdoor_Node_FJM(bool isCadExport)
        {
            int outToInDoorPowerType = WiringService.Instance.InOutPowerConnectType;
            // Type 1 yields no route, so UpdatePath leaves the points null and the wire is not
            // drawn.
            if (outToInDoorPowerType == 1)
                return null;            //모든 실내기 개별 배선  
            
           
            //InDoor_Index
            int indoorX = this.To.RowNumber;
            // The target's column sets both its start offset and how far above the target its run
            // sits.
            int indoorY = this.To.ColumnNumber;
            int hDst = 5;
            int vDst = 5;
            // The largest column among all indoor and material presenters is used to centre the
            // fan of start points.
            int x_max_indoor = DocumentPresenter.Presenters.Values.OfType<W_NodePresenter>().Where(o_ => o_ is W_InDoorPresenter || o_ is W_MaterialPresenter).Select(o_ => o_.ColumnNumber).Max();
          
            //Outdoor Wire PL S Point
            Point pi = new Point
            {
                X = this.From.X + this.From.Width / 2 - x_max_indoor * hDst / 2 + indoorY * hDst,
                Y = this.From.Y + this.From.Height / 2
            };

            // Default case: with x_max_indoor 3, column 1 and hDst 5, the integer product 15
            // halves to 7, so pi.X is centre − 7 + 5 = centre − 2. Type 0 instead uses centre − (3
            // − 1 + 1)·5 = centre − 15, so higher columns start nearer the centre.
            if (WiringService.Instance.InOutPowerConnectType == 0)    //앞에서부터 공용배선. PL라인 길이 일정하게
            {
                pi = new Point
                {
                    X = this.From.X + this.From.Width / 2 - (x_max_indoor - indoorY + 1) * hDst,
                    Y = this.From.Y + this.From.Height / 2
                };
            }

            if (isCadExport)
            {
                pi.X = this.From.X + WiringService.PWLINE_OUTDR_BTM_LFT_MRGN;
                pi.Y = this.From.Y + this.From.Height;
            }

            var po = new Point
            {
                X = this.To.X + this.To.Width / 2,
                Y = this.To.Y
            };
            // Each column lifts the horizontal run a further vDst above the target; column 2 sits
            // 10 units higher than column 0.
            var pg = new Point
            {
                X = pi.X,
                Y = po.Y - indoorY * vDst - WiringService.WIRE_V_LEN_0
            };

            // Type 0 ends at the target's top margin instead of its horizontal centre.
            if (WiringService.Instance.InOutPowerConnectType == 0)       //앞에서부터 공용배선. RefPipe와 At좌표 일치
            {
                po = new Point
                {
                    X = this.To.X + this.To.WIRE_TOP_LFT_MARGIN,
                    Y = this.To.Y
                };
            }

            // Type 2 replaces WIRE_V_LEN_0 with half of OUTDOOR_INDOOR_VT_SPAN.
            if (WiringService.Instance.InOutPowerConnectType == 2)	//배선 높이 겹침 최소화
			{
                pg = new Point
                {
                    X = pi.X,
                    Y = po.Y - indoorY * vDst - WiringService.OUTDOOR_INDOOR_VT_SPAN / 2,
                };
            }


			var pb = new Point {
				X = po.X,
				Y = pg.Y,
			};
           
			
			if(isCadExport)
				this.m_slashLocs_V.Clear();

			if(this.From is W_ERVGroupPresenter && this.To is W_ERVPresenter) {
				this.m_labelLoc = XMathUtil.ToPoint((XMathUtil.ToVec2(pg) + XMathUtil.ToVec2(pb)) / 2);
				return new List<Point> { pi, pg, pb, po };
			}
			else if(this.From is W_OutDoorPresenter && this.To is W_InDoorPresenter) {
				// The label goes 20 left of the corner above the target and PICK_PIXEL below it,
				// and the slash 40 left of that corner.
				this.m_labelLoc = new Point(pb.X - 20, pb.Y + PICK_PIXEL);
                var showSymbolPoint = new Point(pb.X - 40, pb.Y);
                m_slashLocs_H.Add(showSymbolPoint);
				return new List<Point> { pi, pg, pb, po };
			}
            else
            {
                m_slashLocs_H.Add(new Point((pg.X + pb.X) / 2, (pg.Y + pb.Y) / 2));
                return new List<Point> { pi, pg, pb, po };
            }
           
		}



        /// <summary>
        /// A vertical line from the indoor's bottom margin to the remote's top. Setting cuttings to
        /// null clears m_cuttingPoints, because the caller passes that field as the out argument.
        /// </summary>
        List<Point> GetPath_Indoor_Remote(out List<Point> cuttings)
        {
            var indoor = (this.From.Node as W_InDoor);
            cuttings = null;
            var fromOut = new Point
            {
                X = this.From.X + WiringService.WIRE_INDOOR_TOP_LFT_MRGN,
                Y = this.From.Y + this.From.Height,
            };
            var pathG = new Point
            {
                X = fromOut.X,
                Y = this.To.Y,
            };

            var fromIndoor = this.From as W_InDoorPresenter;

            // The label appears only when wrcpd is set and the indoor has a remote; slashes double
            // when neither wrcpd nor Wr2Wire is set.
            if (Wire.DvmOutDoor.wrcpd && fromIndoor.InDoor.DvmInDoor.HasRemocon)
            {
                this.m_labelLoc = new Point(this.From.X - PICK_PIXEL, (fromOut.Y + pathG.Y) / 2 + 5);
            }
            
            if (!Wire.DvmOutDoor.wrcpd && !fromIndoor.InDoor.DvmInDoor.Wr2Wire)
            {
                this.m_slashLocs_V.Add(new Point((fromOut.X + pathG.X) / 2, (fromOut.Y + pathG.Y) / 2 - 2.5));
                this.m_slashLocs_V.Add(new Point((fromOut.X + pathG.X) / 2, (fromOut.Y + pathG.Y) / 2 + 2.5));
            }
            else
            {
                this.m_slashLocs_V.Add(new Point((fromOut.X + pathG.X) / 2, (fromOut.Y + pathG.Y) / 2));
            }


            var g = new List<Point>() { fromOut, pathG };
           
            // With ShowRemoteJump, two points are inserted in front, so the path starts at g1,
            // goes to g0 and then to the indoor bottom. g0 lies one span right of fromOut and span
            // * 2 − span / 2 below it; g1 lies one span further right, or 3·span + 2 when wrcpd is
            // off.
            var showJump = indoor.ShowRemoteJump;
            if (showJump)
            {
                var span = WiringService.WIRE_INDOOR_BTM_LFT_MRGN;
                var g0 = new Point(fromOut.X + span, fromOut.Y + span * 2 - span / 2);
                var g1 = new Point(g0.X + span, g0.Y);

                if (!Wire.DvmOutDoor.wrcpd)
                {
                    g1.X = g0.X + span * 3 + 2;
                }

                g.Insert(0, g0);
                g.Insert(0, g1);
                // The cutting mark is an S-shape through g1, spanning 12 units vertically and
                // bulging 2 units right above g1 and 2 units left below it, built from two
                // four-point curves sampled with XInterpolation.Bezier.
                var ptC02 = new XVector2(g1.X, g1.Y - 6);

                if (!Wire.DvmOutDoor.wrcpd)
                {
                    ptC02.X = ptC02.X - 2;
                }
                var ptC03 = new XVector2(ptC02.X + 2, g1.Y - 4);
                var ptC04 = new XVector2(ptC02.X + 2, g1.Y - 2);
                var ptC05 = new XVector2(ptC02.X, g1.Y);
                var ptC06 = new XVector2(ptC02.X - 2, g1.Y + 2);
                var ptC07 = new XVector2(ptC02.X - 2, g1.Y + 4);
                var ptC08 = new XVector2(ptC02.X, g1.Y + 6);
                m_cuttingPoints = new List<Point>();
                // Each half is sampled in steps of 0.2, and the samples join into one short
                // polyline.
                for (double t = 0.0; t < 1.0; t += 0.2)
                {
                    var pt = XInterpolation.Bezier(t, ptC02, ptC03, ptC04, ptC05);
                    m_cuttingPoints.Add(new Point(pt.X, pt.Y));
                }
                for (double t = 0.0; t <= 1.0; t += 0.2)
                {
                    var pt = XInterpolation.Bezier(t, ptC05, ptC06, ptC07, ptC08);
                    m_cuttingPoints.Add(new Point(pt.X, pt.Y));
                }
                // Without wrcpd the finished curve moves down by half a span.
                if (!Wire.DvmOutDoor.wrcpd)
                {
                    this.m_cuttingPoints = this.m_cuttingPoints.Select(o_ => new Point(o_.X, o_.Y + span / 2)).ToList();
                }
            }
            return g;
        }

		/// <summary>
		/// Routes an indoor to an R remote: down to the remote's mid height, then left to 2 units
		/// past the indoor's left edge. Returns null, so no wire is drawn, when this remote's num
		/// is 2, the indoor already has Remote or Remote2, or neither this remote nor its sibling R
		/// remote has a label.
		/// </summary>
		List<Point> GetPath_Indoor_RemoteR(out List<Point> cuttings) {
			cuttings = null;
			var indoor = (this.From.Node as W_InDoor);
			var indoorR = (this.To.Node as W_RemoteR);
			var anotherRPresenter = indoor.Children.OfType<W_RemoteR>().Select(o_ => DocumentPresenter.GetPresenter<W_RemoteRPresenter>(o_)).Where(o_ => o_ != this.To).FirstOrDefault();
			if(indoorR.num == 2 || indoor.Remote != null || indoor.Remote2 != null) {
				return null;
			}
			else if(string.IsNullOrEmpty(this.To.Label0) && string.IsNullOrEmpty(anotherRPresenter?.Label0))
				return null;

			var fromOut = new Point {
				X = this.From.X + WiringService.WIRE_INDOOR_BTM_LFT_MRGN,
				Y = this.From.Y + this.From.Height,
			};
			var pathG = new Point
            {
				X = fromOut.X,
				Y = this.To.Y + this.To.Height / 2,
			};
			
			// Without wrcpd the turn rises to a quarter of the way down the remote.
			if(!Wire.DvmOutDoor.wrcpd) {
				pathG.Y -= this.To.Height / 4;
			}
			
			var fromOut1 = new Point {
				X = this.From.X - 2,
				Y = pathG.Y
			};

			var fromIndoor = this.From as W_InDoorPresenter;
			// The Wr2Wire flag is read from the remote group's indoor rather than from From; the
			// doubled slashes sit 2.5 above and below the midpoint between fromOut and fromOut1.
			if(!Wire.DvmOutDoor.wrcpd && !indoorR.RemoteGroup.InDoor.DvmInDoor.Wr2Wire) {
				this.m_slashLocs_V.Add(new Point((fromOut.X + fromOut1.X) / 2, (fromOut.Y + fromOut1.Y) / 2 - 2.5));
				this.m_slashLocs_V.Add(new Point((fromOut.X + fromOut1.X) / 2, (fromOut.Y + fromOut1.Y) / 2 + 2.5));
			}
			else {
				this.m_slashLocs_V.Add(new Point((fromOut.X + pathG.X) / 2, (fromOut.Y + pathG.Y) / 2));
			}

			var g = new List<Point>{ fromOut, pathG, fromOut1 };
			// Here the label depends only on wrcpd, and it goes beside the indoor's left edge.
			if(Wire.DvmOutDoor.wrcpd) {
				this.m_labelLoc = new Point(this.From.X - PICK_PIXEL, (fromOut.Y + fromOut1.Y) / 2 + 5);
			}
			// The same jump insertion and S-curve as in GetPath_Indoor_Remote.
			var showJump = indoor.ShowRemoteJump;
			if(showJump) {
				var span = WiringService.WIRE_INDOOR_BTM_LFT_MRGN;
				var g0 = new Point(fromOut.X + span, fromOut.Y + span * 2 - span / 2);
				var g1 = new Point(g0.X + span, g0.Y);

				if(!Wire.DvmOutDoor.wrcpd) {
					g1.X = g0.X + span * 3 + 2;
				}

				g.Insert(0, g0);
				g.Insert(0, g1);
				var ptC02 = new XVector2(g1.X, g1.Y - 6);
				
				if(!Wire.DvmOutDoor.wrcpd) {
					ptC02.X = ptC02.X - 2;
				}
				var ptC03 = new XVector2(ptC02.X + 2, g1.Y - 4);
				var ptC04 = new XVector2(ptC02.X + 2, g1.Y - 2);
				var ptC05 = new XVector2(ptC02.X, g1.Y);
				var ptC06 = new XVector2(ptC02.X - 2, g1.Y + 2);
				var ptC07 = new XVector2(ptC02.X - 2, g1.Y + 4);
				var ptC08 = new XVector2(ptC02.X, g1.Y + 6);
				m_cuttingPoints = new List<Point>();
				for(double t = 0.0; t < 1.0; t += 0.2) {
					var pt = XInterpolation.Bezier(t, ptC02, ptC03, ptC04, ptC05);
					m_cuttingPoints.Add(new Point(pt.X,pt.Y));
				}
				for(double t = 0.0; t <= 1.0; t += 0.2) {
					var pt = XInterpolation.Bezier(t, ptC05, ptC06, ptC07, ptC08);
					m_cuttingPoints.Add(new Point(pt.X, pt.Y));
				}
				if (!Wire.DvmOutDoor.wrcpd)
                {
					this.m_cuttingPoints = this.m_cuttingPoints.Select(o_ => new Point(o_.X, o_.Y + span / 2)).ToList();
				}

                
            }
			return g;
		}

		/// <summary>
		/// Chains one remote to the next with a vertical line; the label and slash choice use the
		/// indoor's second-remote flags, HasRemocon2 and Wr2Wire2.
		/// </summary>
		List<Point> GetPath_Remote_Remote() {
             var fromOut = new Point
            {
                X = this.From.X + WiringService.WIRE_INDOOR_BTM_LFT_MRGN,
                Y = this.From.Y + this.From.Height,
            };
            var pathG = new Point
            {
                X = fromOut.X,
                Y = this.To.Y,
            };

            var fromRemote = this.From as W_RemotePresenter;

            Elravex.DVM.Models.Wiring.W_Remote fromRemotePrs = fromRemote.W_Remote;

            var fromIndoor = fromRemote.W_Remote.InDoor;
            
            if (Wire.DvmOutDoor.wrcpd && fromIndoor.DvmInDoor.HasRemocon2)
            {
                this.m_labelLoc = new Point(this.From.X - PICK_PIXEL, (fromOut.Y + pathG.Y) / 2 + 5);
            }


            if (!Wire.DvmOutDoor.wrcpd && !fromIndoor.DvmInDoor.Wr2Wire2)
            {
                this.m_slashLocs_V.Add(new Point((fromOut.X + pathG.X) / 2, (fromOut.Y + pathG.Y) / 2 - 2.5));
                this.m_slashLocs_V.Add(new Point((fromOut.X + pathG.X) / 2, (fromOut.Y + pathG.Y) / 2 + 2.5));
            }
            else
            {
                this.m_slashLocs_V.Add(new Point((fromOut.X + pathG.X) / 2, (fromOut.Y + pathG.Y) / 2));
            }

            var g = new List<Point>() { fromOut, pathG };
			              
		   return g;
        }
		
		/// <summary>
		/// From the indoor top, the route goes to a bend WIRE_H_LEN_0 right and WIRE_V_LEN_0 up,
		/// across to the wifi presenter's X, then down to its top margin. The local list named
		/// m_path hides the Polyline field inside this method.
		/// </summary>
		List<Point> GetPath_Indoor_Wifi() {
			var pi = new Point {
				X = this.From.X + this.From.WIRE_TOP_LFT_MARGIN,
				Y = this.From.Y
			};
			var po = new Point {
				X = this.To.X + this.To.WIRE_TOP_LFT_MARGIN,
				Y = this.To.Y
			};
			var pg = new Point {
				X = pi.X + WiringService.WIRE_H_LEN_0,
				Y = pi.Y - WiringService.WIRE_V_LEN_0
			};
			var pb = new Point {
				X = po.X,
				Y = pg.Y
			};
			
			var m_path = new List<Point>();
			m_path.Add(pi);
			m_path.Add(pg);
			m_path.Add(pb);
			m_path.Add(po);

			// The label sits 70% of the way from the bend toward the corner above the wifi
			// presenter.
			m_labelLoc = XMathUtil.ToPoint(XMathUtil.ToVec2(pg) * 0.3 + XMathUtil.ToVec2(pb) * 0.7);
			return m_path;
		}
		#endregion

		#region Event Handler
		#endregion

		#region Object Override
		/// <summary>
		/// Removes the wire, picker, cutting and label visuals; the picker is removed inside the
		/// m_path check because the two are created as a pair.
		/// </summary>
		public override void Clear() {
			if(Board != null) {
				if(m_path != null) {
					this.Board.Children.Remove(m_path);
					this.Board.Children.Remove(m_pathPicker);
					m_path = null;
                    m_pathPicker = null;
				}
				if(m_cutting != null) {
					this.Board.Children.Remove(m_cutting);
					m_cutting = null;
				}
				if(m_label0 != null) {
					this.Board.Children.Remove(m_label0);
					m_label0 = null;
				}
				if(m_label1 != null) {
					this.Board.Children.Remove(m_label1);
					m_label1 = null;
				}
			}
			base.Clear();
		}

		/// <summary>
		/// A new brush is built on each call: red while selected, otherwise the remote or normal
		/// wire colour.
		/// </summary>
		protected override void OnIsSelectedChanged() {
			if(this.m_path == null)
				return;

			this.m_path.StrokeThickness = WiringService.WIRE_THICK;
			if(this.IsSelected)
				this.m_path.Stroke = new SolidColorBrush(Colors.Red);
			else
				this.m_path.Stroke = new SolidColorBrush(this.LineColor);
		}

		/// <summary>
		/// Enter and leave make the same call with the visible polyline, so the hover state is read
		/// inside DefaultMarkIsOver rather than passed in.
		/// </summary>
		protected override void OnMouseEnter() {
			this.DefaultMarkIsOver(this.m_path);
		}

		protected override void OnMouseLeave() {
			this.DefaultMarkIsOver(this.m_path);
		}
		#endregion

		#region Wpf Override
		#endregion

		#region WirePat
		#endregion
	
		#region CAD
		/// <summary>
		/// Recomputes the route in CAD mode and exports the path, the cutting curve and each slash
		/// stroke as separate polylines. UpdatePath recreates the slash lists, so slashes that
		/// UpdateLabel adds are not exported, and the fields hold CAD-mode geometry until the next
		/// Update.
		/// </summary>
		internal override List<CAD.CadEntity> GetCadEntities() {
			// When the base returns null, a new list is used instead.
			List<CAD.CadEntity> ret = base.GetCadEntities() ?? new List<CAD.CadEntity>();
			this.UpdatePath(true);
            var wirePoints = m_pathPoints;
				if(wirePoints != null && wirePoints.Count > 0) {
					var pline = new CAD.CadPLine {
						Node = this.Node,
						Points = wirePoints.ToList()
					};
					ret.Add(pline);
				}
				if(this.m_cuttingPoints != null && this.m_cuttingPoints.Count > 0) {
					var pline = new CAD.CadPLine {
						Node = this.Node,
						Points = this.m_cuttingPoints.ToList()
					};
					ret.Add(pline);
				}
				var lst = this.GetSlashLines();
				// Pairs endpoints as UpdateSlash does, so each slash stroke becomes one two-point
				// polyline.
				for(int i = 0 ; i < lst.Count - 1 ; i += 2) {
					var j = lst[i];
					var k = lst[i + 1];
					var pline = new CAD.CadPLine {
						Node = this.Node,
						Points = new List<Point>() { j, k }
					};
					ret.Add(pline);
				}

			return ret;
		}
		#endregion

		#region Render Override
		/// <summary>
		/// Adds nothing to the base rendering.
		/// </summary>
		protected override void Render(DrawingContext drawingContext) {
			base.Render(drawingContext);
		}
		#endregion

	}
}
