/*
 * Draws one wire of a control-solution diagram on a WPF board. It picks an orthogonal route from
 * the kinds of presenters at its two ends, renders that route as a Polyline, places up to two text
 * labels, and draws short slash marks across the line, one per core. Update drives the whole
 * cycle. It clears the slash anchor lists, then UpdatePath dispatches to one GetPath* router,
 * which fills m_pathPoints and, depending on the router, m_labelLoc and the anchors. Labels,
 * selection colour and slashes are then rebuilt from that shared state. Contains, image export and
 * CAD output all reuse the points from the last Update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Elravex.DVM.Datas;
using Elravex.DVM.Models.ControlSolution;
using Elravex.DVM.Services;
using Core.Views;
using Core.Views.Presenters;
using System.Windows.Media;
using System.Windows.Shapes;
using Elravex.DVM.CAD;
using Core.XMath;

namespace Elravex.DVM.Presenters.ControlSolution
{
    [XElementPresenter]
    public class C_WirePresenter : C_NodePresenter
    {
        /// <summary>
        /// Pick tolerance in screen pixels. Contains divides it by the view scale to get world
        /// units, so at scale 2 the half-width of the pick square is 5 world units.
        /// </summary>
        public const double PICK_PIXEL = 10;
        /// <summary>
        /// Route line, created on the first Update whose two end presenters exist. Clear sets it to
        /// null, so the next Update creates a new one.
        /// </summary>
        Polyline m_path;
        /// <summary>
        /// Holds every core slash as figures of one PathGeometry. It exists only while Core is
        /// above zero and at least one slash anchor was recorded.
        /// </summary>
        Path m_slash;
        /// <summary>
        /// Route vertices in world coordinates, starting at the From end. It is null before the
        /// first route and whenever no router matched the end types. FromPos, ToPos, Contains, the
        /// labels and CAD output read it.
        /// </summary>
        List<Point> m_pathPoints;
        /// <summary>
        /// Bottom-centre anchor for Label0. UpdatePath does not reset it, so a router that does not
        /// assign it leaves whatever value it already had. A value of (0,0) makes UpdateLabel0
        /// remove the label.
        /// </summary>
        Point m_labelLoc;

        public C_Wire Wire
        {
            // Cast with as, so this is null when Node is not a C_Wire.
            get { return Node as C_Wire; }
        }
        public C_NodePresenter From
        {
            // Looked up on every access. It is null when no presenter is registered for the end
            // node, and Update then clears the wire.
            get { return DocumentPresenter.GetPresenter<C_NodePresenter>(Wire.From); }
        }
        public C_NodePresenter To
        {
            get { return DocumentPresenter.GetPresenter<C_NodePresenter>(Wire.To); }
        }
        public Point FromPos
        {
            // First route vertex, or the origin while no route exists.
            get
            {
                if (m_pathPoints == null)
                    return new Point(0, 0);
                return m_pathPoints.FirstOrDefault();
            }
        }
        public Point ToPos
        {
            // Last route vertex, or the origin while no route exists.
            get
            {
                if (m_pathPoints == null)
                    return new Point(0, 0);
                return m_pathPoints.LastOrDefault();
            }
        }
         
        public override string Label0
        {
            // Centred above m_labelLoc by UpdateLabel0.
            get { return Wire.TP; }
        }
        public override string Label1
        {
            // Power text chosen by the node types at both ends. It falls back to the base label
            // when no pair matches or the needed data object is null.
            get
            {
                if (Wire.From is C_OutDoor
                    && Wire.To is C_LeakageBreaker)
                {
                    // Only the outdoor-to-breaker pair uses cbrk. If OutDoorData is null, it falls
                    // through to the base label.
                    if ((Wire.From as C_OutDoor).OutDoorData != null)
#pragma warning disable CS0618 // 类型或成员已过时
                        return (Wire.From as C_OutDoor).OutDoorData.cbrk;
#pragma warning restore CS0618 // 类型或成员已过时
                }
                else if (Wire.From is C_Erv
                    && (Wire.To is C_PowerSupply || Wire.To is C_PowerSupplyDummy))
                {
                    return (Wire.From as C_Erv).ERVData.POWER;
                }
                else if (Wire.From is C_ErvGroup
                    && (Wire.To is C_PowerSupply || Wire.To is C_PowerSupplyDummy))
                {
                    return (Wire.From as C_ErvGroup).ERVGroup.POWER;
                }
                else if (Wire.From is C_LeakageBreaker
                    && (Wire.To is C_PowerSupplyDummy || Wire.To is C_PowerSupply))
                {
                    // For breaker-to-supply, the connected outdoor unit's POWER is preferred.
                    // Otherwise it uses the POWER of the first indoor unit in the layout of the
                    // outdoor unit that feeds the breaker's connected indoor unit.
                    var outDoor = (Wire.From as C_LeakageBreaker).ConnectedOutDoor;
                    if (outDoor!= null && outDoor.OutDoorData != null)
                        return outDoor.OutDoorData.POWER;
                    var inDoor = (Wire.From as C_LeakageBreaker).ConnectedInDoor;
                    if (inDoor != null)
                    {
                        outDoor = inDoor.ConnectedOutDoor;
                        if (outDoor != null && outDoor.OutDoorData != null)
                        {
                            var dInDoor = outDoor.OutDoorData.OutDoorLayout.InDoors.FirstOrDefault();
                            if (dInDoor != null)
                                return dInDoor.POWER;
                        }
                    }
                }
                return base.Label1;
            }
        }

        public override Rect BoundingBox
        {
            // This is m_region, the extent of the route vertices as set by UpdatePath. When no
            // route is produced, it keeps its earlier value.
            get { return m_region; }
        }
        private bool IsChannelSelected
        {
            // True when the globally selected channel is either end channel of this wire.
            // OnIsSelectedChanged uses it to draw the wire OrangeRed.
            get
            {
                var ch = ControlSolutionService.Instance.SelectedChannel;
                if (ch == null)
                    return false;
                return ch == Wire.FromChannel || ch == Wire.ToChannel;

            }
        }

        /// <summary>
        /// Hit test in two stages. First, any visual hit on the board counts. Otherwise the point
        /// must lie within PICK_PIXEL screen pixels of some route segment.
        /// </summary>
        protected override bool Contains(Point wsPt)
        {
            HitTestResult hitTestResult = null;
            if (Board != null)
            {
                hitTestResult = VisualTreeHelper.HitTest(Board, wsPt);
                if (hitTestResult != null)
                    return true;
            }
            // Converts the pixel tolerance to world units for a quick rejection against m_region.
            // At scale 2 the square is 10 world units wide, centred on the point.
            double scale = View.WorkArea.Scale;
            var rt = new Rect()
            {
                Location = new Point()
                {
                    X = wsPt.X - PICK_PIXEL / scale,
                    Y = wsPt.Y - PICK_PIXEL / scale
                },
                Size = new Size()
                {
                    Width = PICK_PIXEL / scale * 2,
                    Height = PICK_PIXEL / scale * 2
                }
            };
            if (m_pathPoints == null || !m_region.IntersectsWith(rt))
                return false;
            // Walks each consecutive vertex pair and keeps the foot point of the nearest segment.
            // Squared distances are enough here because only their order matters.
            double minDis = double.MaxValue;
            var main_p = m_pathPoints[0];
            int p0 = 0;
            for (int i = 1; i < m_pathPoints.Count; i++)
            {
                Point p1 = m_pathPoints[p0];
                Point p2 = m_pathPoints[i];
                Point mp;
                double dis = XMathUtil.DistanceSquaredSegmentPoint(p1, p2, wsPt, out mp);
                if (dis < minDis)
                {
                    minDis = dis;
                    main_p = mp;
                }
                p0 = i;
            }
            // The final check is done in screen space, so the tolerance stays 10 pixels at any
            // zoom. A foot point 8 pixels away is accepted and one 12 pixels away is rejected.
            var s_p = View.WorldToScreen(main_p);
            var s_wsPt = View.WorldToScreen(wsPt);
            if (XMathUtil.Distance(s_p, s_wsPt) < PICK_PIXEL)
                return true;
            return false;
        }

        public override void Update()
        {
            // Base state is refreshed before the routers read end presenters, rows and columns.
            base.Update();
            
            // Without both end presenters, no route can be computed, so the wire's visuals are
            // cleared.
            if (From == null
                || To == null)
            {
                Clear();
                return;
            }

            // Routers append anchors instead of replacing them, so the lists must be emptied first
            // or marks would pile up across updates.
            m_slashLocs_H.Clear();
            m_slashLocs_V.Clear();
            // Route, labels and slashes are placed with absolute world coordinates, so any earlier
            // board transform is removed.
            Board.RenderTransform = null;
            if (m_path == null)
            {
                m_path = new Polyline()
                {
                    Stroke = new SolidColorBrush(LineColor),
                    StrokeThickness = 1,
                    IsHitTestVisible = false
                };
                // Z-index -1 keeps the line beneath the labels, which use 10.
                m_path.SetValue(Panel.ZIndexProperty, -1);
                Board.Children.Add(m_path);
            }
            UpdatePath();
            // Labels and colour are refreshed only when a route exists. UpdateSlash still runs
            // without a route and then finds no anchors, unless the repeater-to-outdoor early
            // return keeps the existing marks.
            if (m_pathPoints != null)
            {
                m_path.Points = new PointCollection(m_pathPoints);
                UpdateLabel();
                OnIsSelectedChanged();
            }
            UpdateSlash();
        }
        public override void Clear()
        {
            // The references are dropped so that the next Update creates fresh line and slash
            // elements.
            base.Clear();
            m_slash = null;
            m_path = null;

        }
        /// <summary>
        /// The first matching case wins, and the order matters. Any repeater at the From end takes
        /// the repeater route whatever the To end is. A watt meter at the To end catches every
        /// remaining pair. Only after these do the column comparisons apply.
        /// </summary>
        void UpdatePath()
        {
            m_pathPoints = null;
            if ((From is C_OutDoorPresenter
                || From is C_OutDoorModulePresenter)
                && To is C_InDoorPresenter)
            {
                GetPathOutDoor_InDoor();
            }
            else if (From is C_ErvPresenter
                && (To is C_PowerSupplyPresenter || To is C_PowerSupplyDummyPresenter))
            {
                GetPathErv_PowerSupply();
            }
            else if (From is C_ErvGroupPresenter
                && (To is C_PowerSupplyPresenter || To is C_PowerSupplyDummyPresenter))
            {
                GetPathErv_PowerSupply();
            }
            else if ((From is C_OutDoorPresenter
                || From is C_OutDoorModulePresenter)
                && To is C_LeakageBreakerPresenter)
            {
                GetPathOutDoor_LeakageBreaker();
            }
            else if (From is C_InDoorPresenter
                && To is C_LeakageBreakerPresenter)
            {
                GetPathIndoor_LeakageBreaker();
            }
            else if (From is C_LeakageBreakerPresenter
                && (To is C_PowerSupplyDummyPresenter || To is C_PowerSupplyPresenter))
            {
                GetPathLeakageBreaker_PowerSupply();
            }
            else if (From is C_RepeaterDummyPresenter || From is C_RepeaterPresenter)
            {
                GetPathRepeater_OutDoor();
            }
            else if (From is C_WattMeterPresenter && To is C_PowerSupplyPresenter)
            {
                GetPathWattMeter_PowerSupply();
            }
            else if (To is C_WattMeterPresenter)
            {
                GetPathChannel_WattMeter();
            }
            else if (From.Column > To.Column)
            {
                GetPathChannel_Channel();
            }
            else if (From.Column == To.Column)
            {
                if (Wire.SameLevel)
                    GetPathSameLevelChannel_Channel();
            }
            if (m_pathPoints == null)
                return;
            // Region is the axis-aligned extent of all vertices. For (0,0), (10,0), (10,-5) it
            // starts at (0,-5) with size 10 by 5.
            Point pmin = m_pathPoints[0];
            Point pmax = m_pathPoints[0];
            foreach (var p in m_pathPoints)
            {
                pmin = XMathUtil.Min(p, pmin);
                pmax = XMathUtil.Max(p, pmax);
            }
            m_region = new Rect()
            {
                Location = pmin,
                Size = new Size(pmax.X - pmin.X, pmax.Y - pmin.Y)
            };
        }
        /// <summary>
        /// L-shaped route that goes vertical from the meter channel to the supply channel's Y, then
        /// horizontal. One slash anchor is placed on each leg.
        /// </summary>
        private void GetPathWattMeter_PowerSupply()
        {
            var chFrom = Wire.FromChannel;
            var chTo = Wire.ToChannel;
            Point fromLoc = From.GetChannelLocation(chFrom);
            Point toLoc = To.GetChannelLocation(chTo);
            Point p = new Point()
            {
                X = fromLoc.X,
                Y = toLoc.Y
            };
            m_pathPoints = new List<Point>()
            {
                fromLoc,
                p,
                toLoc
            };
            m_slashLocs_V.Add(new Point((fromLoc.X + p.X) / 2, (fromLoc.Y + p.Y) / 2));
            m_slashLocs_H.Add(new Point((p.X + toLoc.X) / 2, (p.Y + toLoc.Y) / 2));
        }
        private void GetPathChannel_Channel()
        {//From.Column > To.Column 或者 从电源至输出单体
            // Three layouts are used: a jump past intermediate nodes, lanes spread over the To
            // side's parent ports, or lanes spread over the From side's child ports.
            var chFrom = Wire.FromChannel;
            var chTo = Wire.ToChannel;
            var f = From;
            Point fromLoc = f.GetChannelLocation(chFrom);
            Point toLoc = To.GetChannelLocation(chTo);
            C_Channel jumpCh = null;
            // The candidate start is the last linked channel, in list order, whose node sits in
            // the target column above the target row. No jump is searched when the source is a
            // power supply.
            if (!(chFrom.Node is C_PowerSupply))
            {//电源后通道过塶
                jumpCh = chFrom.LinkToChannels.Where(o_ => o_.Node.Column == chTo.Node.Column
                    && o_.Node.Row < chTo.Node.Row).LastOrDefault();
            }
            if (jumpCh != null)
            {//处理过塶
                // The route restarts at the jump channel's node. It offsets by JUMP_SPAN_H left
                // and JUMP_SPAN_V down, runs to JUMP_SPAN_H left of the target, then goes straight
                // in. The label sits on the last leg.
                f = DocumentPresenter.GetPresenter<C_NodePresenter>(jumpCh.Node);
                fromLoc = f.GetChannelLocation(jumpCh);
                var p1 = new Point()
                {
                    X = fromLoc.X - ControlSolutionService.JUMP_SPAN_H,
                    Y = fromLoc.Y + ControlSolutionService.JUMP_SPAN_V
                };
                var p2 = new Point()
                {
                    X = toLoc.X - ControlSolutionService.JUMP_SPAN_H,
                    Y = toLoc.Y
                };
                m_pathPoints = new List<Point>()
                {
                    fromLoc,
                    p1,p2,
                    toLoc
                };
                m_labelLoc = ((p2.ToVec2() + toLoc.ToVec2()) / 2).ToPoint();
                m_slashLocs_V.Add(new Point((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2));
            }
            else if (To.Node.ParentPortCount > From.Node.ChildPortCount)
            {
                // On the same row, the line is a single horizontal segment at the target's Y. The
                // label sits three quarters of the way toward the source.
                if (From.Node.Row == To.Node.Row)
                {
                    m_pathPoints = new List<Point>()
                    {
                        new Point(fromLoc.X,toLoc.Y),
                        toLoc
                    };
                    m_labelLoc = (((fromLoc.ToVec2() * 0.75) + (toLoc.ToVec2() * 0.25)).ToPoint());
                    m_labelLoc.Y = toLoc.Y;
                    m_slashLocs_H.Add(new Point((fromLoc.X + toLoc.X) / 2, toLoc.Y));
                    return;
                }
                // Vertical lanes are spread across To's parent ports so that parallel wires do not
                // overlap. For a horizontal gap of 100 and 3 parent ports, span is 25. Channel 1
                // drops at toLoc.X - 50, and channel 3 drops at toLoc.X.
                double span = Math.Abs(toLoc.X - fromLoc.X) / (To.Node.ParentPortCount + 1);
                var p1 = new Point()
                {
                    X = toLoc.X - span * (Wire.To.ParentPortCount - chTo.Number),
                    Y = toLoc.Y
                };
                var p0 = new Point()
                {
                    X = p1.X,
                    Y = fromLoc.Y
                };
                // The label goes on the horizontal leg nearer the From end when From is on a
                // higher row number. Otherwise it goes on the leg entering the target.
                if (From.Row > To.Row)
                    m_labelLoc = (((fromLoc.ToVec2() + p0.ToVec2()) / 2).ToPoint());
                else
                    m_labelLoc = (((p1.ToVec2() + toLoc.ToVec2()) / 2).ToPoint());
                m_slashLocs_V.Add(new Point(p0.X, (p0.Y + p1.Y) / 2));
                m_pathPoints = new List<Point>()
                {
                    fromLoc,
                    p0,
                    p1,
                    toLoc
                };
            }
            else
            {
                // This mirrors the branch above, but the lanes are spread across From's child
                // ports and measured from the source side.
                if (From.Node.Row == To.Node.Row)
                {
                    m_pathPoints = new List<Point>()
                    {
                        fromLoc,
                        new Point(toLoc.X,fromLoc.Y)
                    };
                    m_labelLoc = (((fromLoc.ToVec2() * 0.75) + (toLoc.ToVec2() * 0.25)).ToPoint());
                    m_labelLoc.Y = fromLoc.Y;
                    m_slashLocs_H.Add(new Point((fromLoc.X + toLoc.X) / 2, fromLoc.Y));
                    return;
                }
                // For a gap of 60 and 2 child ports, span is 20. Channel 0 turns at fromLoc.X + 40
                // and channel 2 at fromLoc.X.
                double span = Math.Abs(toLoc.X - fromLoc.X) / (From.Node.ChildPortCount + 1);
                var p0 = new Point()
                {
                    X = fromLoc.X + span * (Wire.From.ChildPortCount - chFrom.Number),
                    Y = fromLoc.Y
                };
                var p1 = new Point()
                {
                    X = p0.X,
                    Y = toLoc.Y
                };
                m_pathPoints = new List<Point>()
                {
                    fromLoc,
                    p0,
                    p1,
                    toLoc
                };
                if (From.Row > To.Row)
                    m_labelLoc = (((fromLoc.ToVec2() + p0.ToVec2()) / 2).ToPoint());
                else
                    m_labelLoc = (((p1.ToVec2() + toLoc.ToVec2()) / 2).ToPoint());
                m_slashLocs_V.Add(new Point((p0.X + p1.X) / 2, (p0.Y + p1.Y) / 2));
            }
        }

        private void GetPathSameLevelChannel_Channel()
        {//同列的 From.Column == To.Column
            var chFrom = Wire.FromChannel;
            var chTo = Wire.ToChannel;
            // The wire ends at the right-middle of the target rectangle rather than at a channel
            // location.
            var toBound = To.Rect;
            var f = From;
            Point fromLoc = f.GetChannelLocation(chFrom);
            var toLoc = new Point()
            {
                X = toBound.X + toBound.Width,
                Y = toBound.Y + toBound.Height / 2
            };
            // It steps JUMP_SPAN_H right, then moves to JUMP_SPAN_H right of and JUMP_SPAN_V below
            // the target end, then enters the target. The label is centred over the first leg and
            // raised by half the label font size.
            var fromLocDst1 = new Point()
            {
                X = fromLoc.X + ControlSolutionService.JUMP_SPAN_H,
                Y = fromLoc.Y
            };
            var fromLocDst2 = new Point()
            {
                X = toLoc.X + ControlSolutionService.JUMP_SPAN_H,
                Y = toLoc.Y + ControlSolutionService.JUMP_SPAN_V
            };
            m_pathPoints = new List<Point>()
            {
                fromLoc,
                fromLocDst1,
                fromLocDst2,
                toLoc
            };
            double font_size = ControlSolutionService.LABEL_FONT_SIZE;
            m_labelLoc = new XVector2((fromLoc.X + fromLocDst1.X) / 2, fromLoc.Y - font_size / 2).ToPoint();
            m_slashLocs_V.Add(new Point((fromLocDst1.X + fromLocDst2.X) / 2, (fromLocDst1.Y + fromLocDst2.Y) / 2));
        }
        private void GetPathChannel_WattMeter()
        {//电量计
            var toPst = To as C_WattMeterPresenter;
            var chFrom = Wire.FromChannel;
            var chTo = Wire.ToChannel;
            var f = From;
            Point fromLoc = f.GetChannelLocation(chFrom);
            // The end point is the meter's input for the source channel's number.
            Point toLoc = toPst.GetInputWireEnd(chTo.Number);
            // If the source channel links to non-meter channels, the route starts from the one on
            // the highest Row so that it passes below that chain. Otherwise it only steps 20 units
            // right.
            var channel = chFrom.LinkToChannels
                .Where(o_ => !(o_.Node is C_WattMeter))
                .OrderBy(o_ => o_.Node.Row)
                .LastOrDefault();
            Point fromLocDst0 = fromLoc + new Vector() { X = 20 };
            if (channel != null)
            {//处理过塶
                f = DocumentPresenter.GetPresenter<C_NodePresenter>(channel.Node);
                fromLoc = f.GetChannelLocation(channel);
                fromLocDst0 = new Point()
                {
                    X = fromLoc.X - ControlSolutionService.JUMP_SPAN_H,
                    Y = fromLoc.Y + ControlSolutionService.JUMP_SPAN_V
                };
            }
            // The horizontal run lies 2 units below the bottom of the last grid row in column 0,
            // beneath every node.
            var bound = DocumentPresenter.GetCellRegion(DocumentPresenter.RowCount - 1, 0);
            var fromLocDst1 = new Point()
            {
                X = fromLocDst0.X,
                Y = bound.Bottom + 2
            };
            var toLocDst1 = new Point()
            {
                X = toLoc.X,
                Y = fromLocDst1.Y
            };
            m_pathPoints = new List<Point>()
            {
                fromLoc,
                fromLocDst0,
                fromLocDst1,
                toLocDst1,
                toLoc
            };
            // The label moves 20 units from the midpoint toward the meter side. With the run from
            // X 0 to X 100, dir is (-1,0) and the label lands at X 70.
            var dir = XVector2.Normalize(fromLocDst1.ToVec2() - toLocDst1.ToVec2());
            var middlePoint = (fromLocDst1.ToVec2() + toLocDst1.ToVec2()) / 2;
            m_labelLoc = (middlePoint - dir * 20)
                .ToPoint();

            // Three slash anchors are recorded: the descending leg, the horizontal run and the
            // rising leg.
            m_slashLocs_V.Add(new Point((fromLocDst0.X + fromLocDst1.X) / 2, (fromLocDst0.Y + fromLocDst1.Y) / 2));
            m_slashLocs_H.Add(middlePoint.ToPoint());
            m_slashLocs_V.Add(new Point((toLocDst1.X + toLoc.X) / 2, (toLocDst1.Y + toLoc.Y) / 2));
        }

        private void GetPathRepeater_OutDoor()
        {
            var bound0 = From.BoundingBox;
            var bound1 = To.BoundingBox;
            // The route starts at the right-middle of the repeater box and ends at the bottom-left
            // corner of the target box.
            var fromLoc = new Point()
            {
                X = bound0.X + bound0.Width,
                Y = bound0.Y + bound0.Height / 2,
            };
            var toLoc = new Point()
            {
                X = bound1.X,
                Y = bound1.Y + bound1.Height,
            };
            // The horizontal run stops two thirds of the way across. With fromLoc.X at 0 and
            // toLoc.X at 90, it turns at 60 and then goes straight to the corner.
            var p = new Point()
            {
                X = fromLoc.X * (1 / 3.0) + toLoc.X * (2 / 3.0),
                Y = fromLoc.Y
            };
            m_pathPoints = new List<Point>()
            {
                fromLoc,
                p,toLoc
            };
            m_slashLocs_H.Add(new Point((fromLoc.X + p.X) / 2, (fromLoc.Y + p.Y) / 2));
            m_labelLoc = (fromLoc.ToVec2() * 0.75 + p.ToVec2() * 0.25).ToPoint();
        }
        private void GetPathLeakageBreaker_PowerSupply()
        {
            var boundFrom = From.Rect;
            var boundTo = To.Rect;
            double fromY = boundFrom.Y + boundFrom.Height / 2;
            double toY = boundTo.Y + boundTo.Height / 2;
            // Centres within 5 units vertically are drawn as one straight line from the breaker's
            // right edge to the supply's left edge. Otherwise the line rises from the breaker's
            // top centre and turns into the supply's left-middle. Neither form sets a label anchor
            // or slash anchors.
            if (Math.Abs(fromY - toY) < 5)
            {//一条水平线
                Point fromLocDst = new Point()
                {
                    X = boundFrom.X + boundFrom.Width,
                    Y = boundFrom.Y + boundFrom.Height / 2
                };
                Point toLocDst = new Point()
                {
                    X = boundTo.X,
                    Y = boundTo.Y + boundTo.Height / 2
                };
                m_pathPoints = new List<Point>()
                {
                    fromLocDst,
                    toLocDst
                };
                return;
            }
            Point fromLocDst0 = new Point()
            {
                X = boundFrom.X + boundFrom.Width / 2,
                Y = boundFrom.Y
            };
            Point toLocDst0 = new Point()
            {
                X = boundTo.X,
                Y = boundTo.Y + boundTo.Height / 2
            };
            Point fromLocDst1 = new Point()
            {
                X = fromLocDst0.X,
                Y = toLocDst0.Y
            };
            m_pathPoints = new List<Point>()
            {
                fromLocDst0,
                fromLocDst1,
                toLocDst0
            };
        }
        private void GetPathIndoor_LeakageBreaker()
        {
            var boundFrom = From.Rect;
            var boundTo = To.Rect;
            // Horizontal segment at the indoor unit's mid-height, from its right edge to the
            // breaker's left X.
            var fromLocDst0 = new Point()
            {
                X = boundFrom.X + boundFrom.Width,
                Y = boundFrom.Y + boundFrom.Height / 2,
            };
            var toLocDst0 = new Point()
            {
                X = boundTo.X,
                Y = fromLocDst0.Y
            };
            m_pathPoints = new List<Point>()
            {
                fromLocDst0,
                toLocDst0
            };
        }

        private void GetPathOutDoor_LeakageBreaker()
        {
            var boundFrom = From.Rect;
            var boundTo = To.Rect;
            // The route runs horizontally from the outdoor unit's left-middle to the breaker's
            // centre X, then vertically to the breaker's bottom centre.
            var fromLocDst0 = new Point()
            {
                X = boundFrom.X,
                Y = boundFrom.Y + boundFrom.Height / 2
            };
            var toLocDst0 = new Point()
            {
                X = boundTo.X + boundTo.Width / 2,
                Y = boundTo.Y + boundTo.Height
            };
            var toLocDst1 = new Point()
            {
                X = toLocDst0.X,
                Y = fromLocDst0.Y
            };
            m_pathPoints = new List<Point>()
            {
                fromLocDst0,
                toLocDst1,
                toLocDst0
            };
        }

        private void GetPathOutDoor_InDoor()
        {//从下往上
            // Vertical segment at the outdoor unit's horizontal centre, from its bottom edge to
            // the indoor unit's top edge.
            var boundFrom = From.Rect;
            var fromLocDst0 = new Point()
            {
                X = boundFrom.X + boundFrom.Width / 2,
                Y = boundFrom.Y + boundFrom.Height
            };
            var boundTo = To.Rect;
            var toLocDst0 = new Point()
            {
                X = fromLocDst0.X,
                Y = boundTo.Y
            };
            m_pathPoints = new List<Point>()
            {
                fromLocDst0,
                toLocDst0
            };

        }
        private void GetPathErv_PowerSupply()
        {
            // The route leaves the ERV's left-middle and steps ERV_POWERSUPPLY_WIRE_OFFSET further
            // left. It then runs vertically to the supply's mid-height and horizontally into the
            // supply's left edge.
            var boundFrom = From.Rect;
            var fromLocDst0 = new Point()
            {
                X = boundFrom.X,
                Y = boundFrom.Y + boundFrom.Height / 2,
            };

            var boundTo = To.Rect;
            var toLocDst0 = new Point()
            {
                X = boundTo.X,
                Y = boundTo.Y + boundTo.Height / 2
            };


            var fromLocDst1 = new Point()
            {
                X = fromLocDst0.X - ControlSolutionService.ERV_POWERSUPPLY_WIRE_OFFSET,
                Y = fromLocDst0.Y
            };

            var toLocDst1 = new Point()
            {
                X = fromLocDst1.X,
                Y = toLocDst0.Y
            };

            m_pathPoints = new List<Point>()
            {
                fromLocDst0,
                fromLocDst1,
                toLocDst1,
                toLocDst0
            };

        }
        protected override void UpdateLabel()
        {
            // Both labels depend on the route and label anchor just computed by UpdatePath.
            UpdateLabel0();
            UpdateLabel1();
        }
        private void UpdateLabel0()
        {
            // For repeater-to-outdoor wires with wrcpd set, nothing is updated, and any existing
            // label is left as it was.
            if (Wire.From is C_Repeater
                && Wire.To is C_OutDoor)
            {
                if ((Wire.To as C_OutDoor).OutDoorData != null
#pragma warning disable CS0618 // 类型或成员已过时
                    && (Wire.To as C_OutDoor).OutDoorData.wrcpd)
#pragma warning restore CS0618 // 类型或成员已过时
                    return;
            }

            string str = Label0;
            // The origin is treated as "no anchor set". An empty label text also removes the
            // label.
            if ((m_labelLoc.X == 0 && m_labelLoc.Y == 0)
                || string.IsNullOrEmpty(str))
            {
                if (m_label0 != null)
                    Board.Children.Remove(m_label0);
                m_label0 = null;
            }
            else
            {
                if (m_label0 == null)
                {
                    m_label0 = new TextBlock()
                    {
                        FontSize = WiringService.WIRE_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Center
                    };
                    m_label0.SetValue(Panel.ZIndexProperty, 10);
                    Board.Children.Add(m_label0);
                }
                // The measured text gets one font size of horizontal padding and 10 percent more
                // height. The rect is centred on the anchor's X with its bottom edge on the
                // anchor.
                Size size = MeasureTextSize(str, WiringService.WIRE_LABEL_FONT_SIZE,
                    m_label0.FontFamily.GetTypefaces().First());
                size.Width += WiringService.WIRE_LABEL_FONT_SIZE;
                size.Height *= 1.1;
                m_label0.Text = str;
                m_label0.Width = size.Width;
                m_label0.Height = size.Height;
                var r = new Rect()
                {
                    X = m_labelLoc.X - size.Width / 2,
                    Y = m_labelLoc.Y - size.Height,
                    Width = size.Width,
                    Height = size.Height
                };
                m_label0_bound = r;
                m_label0.RenderTransform = new TranslateTransform(r.X, r.Y);
            }
        }
        private void UpdateLabel1()
        {
            // Label1 is removed when its text is empty or there is no route.
            string str = Label1;
            if (string.IsNullOrEmpty(str)
                || m_pathPoints == null)
            {
                if (m_label1 != null)
                    Board.Children.Remove(m_label1);
                m_label1 = null;
            }
            else
            {
                if (m_label1 == null)
                {
                    m_label1 = new TextBlock()
                    {
                        FontSize = WiringService.WIRE_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Left
                    };
                    m_label1.SetValue(Panel.ZIndexProperty, 10);
                    Board.Children.Add(m_label1);
                }
                Size size = MeasureTextSize(str, WiringService.WIRE_LABEL_FONT_SIZE,
                    m_label1.FontFamily.GetTypefaces().First());
                size.Width += WiringService.WIRE_LABEL_FONT_SIZE;
                size.Height *= 1.1;
                m_label1.Text = str;
                m_label1.Width = size.Width;
                m_label1.Height = size.Height;
                Point from = m_pathPoints.FirstOrDefault();
                Point to = m_pathPoints.LastOrDefault();
                // The label is placed 2 units inside the top-left of the route's extent and is
                // left-aligned, whatever the route's shape.
                double minX = m_pathPoints.Select(o_ => o_.X).OrderBy(o_ => o_).First();
                double minY = m_pathPoints.Select(o_ => o_.Y).OrderBy(o_ => o_).First();
                var r = new Rect()
                {
                    X = minX + 2,
                    Y = minY + 2,
                    Width = size.Width,
                    Height = size.Height
                };
                m_label1_bound = r;
                m_label1.RenderTransform = new TranslateTransform(r.X, r.Y);
            }
        }
        private void UpdateSlash()
        {
            // The same wrcpd exception as Label0 applies: the slashes stay exactly as they were.
            if (Wire.From is C_Repeater
                && Wire.To is C_OutDoor)
            {
                if ((Wire.To as C_OutDoor).OutDoorData != null
#pragma warning disable CS0618 // 类型或成员已过时
                    && (Wire.To as C_OutDoor).OutDoorData.wrcpd)
#pragma warning restore CS0618 // 类型或成员已过时
                    return;
            }
            var ps = GetSlashLines();
            // Without cores or without anchors, no marks are drawn, and any existing slash element
            // is removed from the board.
            if (Wire.Core <= 0 || ps.Count == 0)
            {
                if (m_slash != null)
                {
                    Board.Children.Remove(m_slash);
                    m_slash = null;
                }
            }
            else
            {
                if (m_slash == null)
                {
                    m_slash = new Path()
                    {
                        Stroke = new SolidColorBrush(LineColor),
                        StrokeThickness = WiringService.POWER_LINE_THICK,
                        IsHitTestVisible = false
                    };
                    m_slash.SetValue(Panel.ZIndexProperty, -1);
                    Board.Children.Add(m_slash);
                }
                // A new geometry is built on each call. Each consecutive pair of points becomes
                // one figure holding a single line segment.
                PathGeometry pathGeometry = new PathGeometry();
                m_slash.Data = pathGeometry;
                for (int i = 0; i < ps.Count - 1; i += 2)
                {
                    var p0 = ps[i];
                    var p1 = ps[i + 1];
                    PathFigure pathFigure = new PathFigure()
                    {
                        StartPoint = p0,
                        IsClosed = true,
                        Segments = { new LineSegment(p1, true) }
                    };
                    pathGeometry.Figures.Add(pathFigure);
                }
            }
        }

        /// <summary>
        /// Anchors on horizontal legs: marks are spread along X.
        /// </summary>
        List<Point> m_slashLocs_H = new List<Point>();
        /// <summary>
        /// Anchors on vertical legs: marks are spread along Y.
        /// </summary>
        List<Point> m_slashLocs_V = new List<Point>();
        /// <summary>
        /// Each anchor gets Core slash segments, spaced span apart along its leg, and the result is
        /// a flat list of endpoint pairs. With core 3 and span 4, off is 6, so the slash centres
        /// fall at -6, -2 and +2 from the anchor.
        /// </summary>
        List<Point> GetSlashLines()
        {
            double phi = WiringService.POWER_LINE_SLASH_ANGLE;
            double vLen = WiringService.POWER_LINE_SLASH_LENGTH;
            double span = WiringService.POWER_LINE_SLASH_SPAN;

            int core = Wire.Core;
            var ps = new List<Point>();
            List<Point>[] pss = new List<Point>[]
            {
                m_slashLocs_H,
                m_slashLocs_V
            };
            foreach (var pst in pss)
            {
                if (pst == null)
                    continue;
                foreach (var loc in pst)
                {
                    var p = loc;
                    double off = core / 2.0 * span;
                    if (pst == m_slashLocs_H)
                        p.X -= off;
                    if (pst == m_slashLocs_V)
                        p.Y -= off;
                    for (int i = 0; i < core; i++)
                    {
                        // Endpoints are the centre plus and minus (-sin phi, cos phi) times vLen,
                        // with phi in radians. A phi of 0 gives a vertical stroke of length
                        // 2·vLen.
                        var dstp0 = new Point(-Math.Sin(phi) * vLen, Math.Cos(phi) * vLen);
                        var dstp1 = new Point(-dstp0.X, -dstp0.Y);
                        dstp0.X += p.X;
                        dstp0.Y += p.Y;
                        dstp1.X += p.X;
                        dstp1.Y += p.Y;
                        ps.Add(dstp0);
                        ps.Add(dstp1);
                        if (pst == m_slashLocs_H)
                            p.X += span;
                        if (pst == m_slashLocs_V)
                            p.Y += span;
                    }
                }
            }
            return ps;
        }
        protected override void OnIsSelectedChanged()
        {
            // The order of checks sets the priority: own selection is red, a selected end channel
            // is OrangeRed, and otherwise LineColor. The slash colour follows the line.
            if (m_path == null)
                return;
            m_path.StrokeThickness = 1;
            if (IsSelected)
            {
                m_path.Stroke = new SolidColorBrush(Colors.Red);
                if (m_slash != null)
                    m_slash.Stroke = new SolidColorBrush(Colors.Red);
            }
            else if (IsChannelSelected)
            {
                m_path.Stroke = new SolidColorBrush(Colors.OrangeRed);
                if (m_slash != null)
                    m_slash.Stroke = new SolidColorBrush(Colors.OrangeRed);
            }
            else
            {
                m_path.Stroke = new SolidColorBrush(LineColor);
                if (m_slash != null)
                    m_slash.Stroke = new SolidColorBrush(LineColor);
            }
        }
        protected override void OnMouseEnter()
        {
            // Hover marking on entry is handed to the base helper, using the route line.
            DefaultMarkIsOver(m_path);
        }

        protected override void OnMouseLeave()
        {
            // Leaving uses the same base helper as entering, with the route line.
            DefaultMarkIsOver(m_path);
        }
        protected override bool CanDelete()
        {
            // A wire missing either end channel cannot be deleted.
            if (Wire.FromChannel == null
                || Wire.ToChannel == null)
                return false;
            return base.CanDelete();
        }
        internal override void SelectedChannelChanged(C_Channel old, C_Channel cur)
        {
            // A change of the globally selected channel can switch this wire to or from OrangeRed.
            OnIsSelectedChanged();

        }
        internal override void PrepareWriteImage(HashSet<UIElement> hide)
        {
            // Slash marks are always left out of exported images.
            if (m_slash != null)
                hide.Add(m_slash);
            // A wire touching a dummy presenter, or ending at a breaker that has a dummy power
            // supply, is hidden completely in images.
            bool isDummy = From is IC_DummyPresenter
                || To is IC_DummyPresenter;
            if (!isDummy
                && To is C_LeakageBreakerPresenter)
            {
                isDummy = (To as C_LeakageBreakerPresenter).LeakageBreaker.HasDummyPowerSupply;
            }
            if (isDummy)
            {//虚线不可见
                if (m_path != null)
                    hide.Add(m_path);
                if (m_slash != null)
                    hide.Add(m_slash);
                if (m_label0 != null)
                    hide.Add(m_label0);
                if (m_label1 != null)
                    hide.Add(m_label1);
            }
            base.PrepareWriteImage(hide);
        }

        /// <summary>
        /// Default colour, shared by all wires, for the route line and the slashes.
        /// </summary>
        static Color LineColor = Colors.DarkBlue;
        internal override List<CadEntity> GetCadEntities()
        {
            // The base entities are kept and the route and slashes are appended. A dummy wire
            // instead returns null and drops the base entities too. The slashes come from the
            // anchors of the last Update, with each pair becoming a two-point polyline.
            List<CadEntity> fromCadEntities = base.GetCadEntities() ?? new List<CadEntity>();

            bool isDummy = From is IC_DummyPresenter
                || To is IC_DummyPresenter;
            if (!isDummy
                && To is C_LeakageBreakerPresenter)
            {
                isDummy = (To as C_LeakageBreakerPresenter).LeakageBreaker.HasDummyPowerSupply;
            }
            if (isDummy)
                return null;
            if (m_pathPoints != null)
            {
                var cadEntity = new CadPLine()
                {
                    Node = Node,
                    Points = m_pathPoints.ToList()
                };
                fromCadEntities.Add(cadEntity);
            }
            var ps = GetSlashLines();
            for (int i = 0; i < ps.Count - 1; i += 2)
            {
                var p0 = ps[i];
                var p1 = ps[i + 1];
                var cadEntity = new CadPLine()
                {
                    Node = Node,
                    Points = new List<Point>() { p0, p1 }
                };
                fromCadEntities.Add(cadEntity);
            }
            return fromCadEntities;
        }

    }
}
