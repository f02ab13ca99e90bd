/*
 * Draws an oil pipe as a four-point polyline from its input node's presenter to its output node's
 * presenter. The line drops below the start node, runs across, then rises to the end node. Each
 * Update recomputes the route from the endpoint presenters, which also fills m_region for
 * BoundingBox and hit testing. Hit testing checks the board visuals first, then finds the nearest
 * point on the line and accepts a click within 10 screen pixels. GetCadEntities exports the same
 * route, moving any end that meets an outdoor module to that module's vertical centre.
 */
using Core.Views;
using Core.Views.Presenters;
using Elravex.DVM.CAD;
using Elravex.DVM.Models;
using Elravex.DVM.Services;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Elravex.DVM.Presenters
{
    [XElementPresenterAttribute]
    public class P_OilPipePresenter : P_NodePresenter
    {
        Polyline m_path;
        List<Point> m_pathPoints;

        public P_OilPipePresenter()
        {
            ZOrder = 10;
        }

        public P_OilPipe Pipe => Node as P_OilPipe;
        public P_NodePresenter From => DocumentPresenter.GetPresenter<P_NodePresenter>(Pipe.Input);
        public P_NodePresenter To => DocumentPresenter.GetPresenter<P_NodePresenter>(Pipe.Output);

        public override Rect BoundingBox
        {
            get
            {
                // Computes the route lazily when Update has not yet filled the region.
                if (m_region.IsEmpty) UpdatePath();
                return m_region;
            }
        }

        protected override bool Contains(Point wsPt)
        {
            if (Board != null)
            {
                var hit = VisualTreeHelper.HitTest(Board, wsPt);
                if (hit != null) return true;
            }
            if (m_path != null)
            {
                var scale = View.WorkArea.Scale;
                // A square of ±10 pixels around the point, converted to world units by dividing by
                // the zoom scale, gives a quick reject against the route's bounds. At scale 2 the
                // square is 10 world units wide.
                var hitRect = new Rect { Location = new Point { X = wsPt.X - 10 / scale, Y = wsPt.Y - 10 / scale }, Size = new Size { Width = (10 / scale) * 2, Height = (10 / scale) * 2 } };
                if (!m_region.IntersectsWith(hitRect)) return false;

                // Walks each pair of consecutive points and keeps the closest point on any
                // segment, compared by squared distance.
                var min = double.MaxValue;
                var close = m_pathPoints[0];
                var p0i = 0;
                for (int p1i = 1; p1i < m_pathPoints.Count; p1i++)
                {
                    var p0 = m_pathPoints[p0i];
                    var p1 = m_pathPoints[p1i];
                    var pt = default(Point);
                    var dist = XMathUtil.DistanceSquaredSegmentPoint(p0, p1, wsPt, out pt);
                    if (dist < min)
                    {
                        min = dist;
                        close = pt;
                    }
                    p0i = p1i;
                }

                // The final test is done in screen space, so the 10-pixel tolerance doesn't change
                // with zoom.
                var clientClosest = View.WorldToScreen(close);
                var clientPt = View.WorldToScreen(wsPt);
                if (XMathUtil.Distance(clientClosest, clientPt) < 10)
                    return true;
            }
            return false;
        }

        public override void Update()
        {
            // Nothing is updated while the outdoor data has oil pipes turned off.
            if (!Pipe.OutDoorData.oilpipe) return;

            base.Update();

            // The board is cleared when either endpoint presenter is missing.
            if (From == null || To == null)
            {
                Clear();
                return;
            }

            Board.RenderTransform = null;

            // The polyline is created once and then reused. A ZIndex of -1 keeps it behind the
            // other board children.
            if (m_path == null)
            {
                m_path = new Polyline
                {
                    Stroke = new SolidColorBrush(Colors.Black),
                    StrokeThickness = 1,    // 1 pixel 로 고정
                };
                m_path.SetValue(Panel.ZIndexProperty, -1);
                Board.Children.Add(m_path);
            }

            UpdatePath();

            m_path.Points = new PointCollection(m_pathPoints);
            // Reapplies the selection colour to the refreshed path.
            OnIsSelectedChanged();
        }

        void UpdatePath()
        {
            // Both ends are shifted right by one sixth of their node's width.
            var start = From.Location;
            start.X += From.Width / 6;
            var end = To.Location;
            end.X += To.Width / 6;

            // Example: From at (60,0) with width 60 and height 40, To at (210,0) with width 60,
            // and a vertical length L. The points are (70,0), (70,20+L), (220,20+L) and (220,0).
            m_pathPoints = new List<Point>
            {
                start,
                new Point(start.X, start.Y + From.Height / 2 + PipingService.OIL_PIPE_V_LEN0),
                new Point(end.X, start.Y + From.Height / 2 + PipingService.OIL_PIPE_V_LEN0),
                end,
            };

            // The bounds are the component-wise minimum and maximum of the route's points.
            var min = m_pathPoints[0];
            var max = m_pathPoints[0];
            foreach (var pt in m_pathPoints)
            {
                min = XMathUtil.Min(pt, min);
                max = XMathUtil.Max(pt, max);
            }
            m_region = new Rect { Location = min, Size = new Size(max.X - min.X, max.Y - min.Y) };
        }

        protected override void OnIsSelectedChanged()
        {
            // Selection can change before the first Update has created the path.
            if (m_path == null) return;

            // 선택되든 선택되지 안든 일단 1 유지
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

        internal override List<CadEntity> GetCadEntities()
        {
            // Keeps the base entities and treats a null result as an empty list.
            var entities = base.GetCadEntities() ?? new List<CadEntity>();

            if (m_pathPoints == null || m_pathPoints.Count == 0)
                return entities;

            if (Pipe.OutDoorData.oilpipe)
            {
                // Works on a copy so the on-screen route is left unchanged.
                var pts = m_pathPoints.ToList();
                // For an outdoor-module end, Y becomes that presenter's Y plus half its height,
                // which is its vertical centre.
                if (From is P_OutDoorModulePresenter)
                {
                    var p = pts[0];
                    p.Y = From.Y + From.Height / 2;
                    pts[0] = p;
                }
                if (To is P_OutDoorModulePresenter)
                {
                    var p = pts[pts.Count - 1];
                    p.Y = To.Y + To.Height / 2;
                    pts[pts.Count - 1] = p;
                }

                var pipe = new CadPLine() { Node = Node, Points = pts };
                entities.Add(pipe);
            }
            return entities;
        }
    }
}
