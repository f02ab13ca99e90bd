/*
 * Lays out an outdoor pipe's drawing and labels, and moves a DOAS MCU's vertical position. For the
 * pipe, UpdatePath turns the From and To node locations into m_pathPoints: it pulls the ends in
 * for T-joints and outdoor modules, adds an elbow or an oil-trap detour, and stores the covering
 * rectangle in m_region. UpdateLabel then places up to four text blocks around the first path
 * point, and GetCadEntities exports the same points as one CAD polyline. Both read m_pathPoints,
 * so UpdatePath has to run before them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Core.Documents;
using Core.Views;
using Core.Views.Presenters;
using Elravex.DVM.CAD;
using Elravex.DVM.Models;
using Elravex.DVM.Models.ControlSolution;
using Elravex.DVM.Models.Piping;
using Elravex.DVM.Models.Wiring;
using Elravex.DVM.Services;

namespace Elravex.DVM.Presenters
{
    [XElementPresenter]
    public class P_OutPipePresenter : P_PipePresenter
    {
        /// <summary>
        /// Side length of the square oil-trap mark on vertical pipes, and the extra rightward shift
        /// given to that pipe's labels.
        /// </summary>
        private static double OilMarkW = 10;

        public P_OutPipe OutPipe { get { return Element as P_OutPipe; } }

        public bool IsVertical
        {
            get
            {
                // A pipe counts as vertical when its ends are less than 1 unit apart in X; every
                // other pipe is laid out as horizontal.
                if (Math.Abs(From.X - To.X) < 1) return true;
                return false;
            }
        }

        public bool HasOilTrap { get { return OutPipe.HasOilTrap; } }

        public override void Update()
        {
            base.Update();
        }

        protected override void UpdatePath()
        {
            // Without both ends, the previous m_pathPoints and m_region are kept.
            if (From == null || To == null) return;
            Point p0 = From.Location;
            Point p1 = To.Location;

            P_TJoint t0 = From.Node as P_TJoint;
            P_OutDoorModule o1 = To.Node as P_OutDoorModule;
            P_TJoint t1 = To.Node as P_TJoint;

            // The ends are moved before the shape is chosen, so the elbow and trap below use the
            // moved points; for example, a horizontal start at a T-joint 40 wide moves p0 left by
            // 20.
            if (t0 != null)
            {
                // 출발점이 T-joint이면 시작을 조금 당긴다
                if (IsVertical)
                    p0.Y -= From.Height * 3 / 4;
                else
                    p0.X -= From.Width / 2;
            }
            if (o1 != null)
            {
                // 도착점이 실외기라면 시작을 조금 미룬다
                p1.Y += To.Height / 2;
            }
            m_pathPoints = new List<Point>() { p0, p1 };

            // A horizontal pipe that does not end at a T-joint runs level to p1's X and then turns
            // to p1, which gives an L shape.
            if (!IsVertical && t1 == null)
            {
                m_pathPoints = new List<Point>() { p0, new Point(p1.X, p0.Y), p1 };
            }
            // The trap replaces whichever shape was chosen above.
            if (HasOilTrap)
            {
                if (!IsVertical)
                {
                    // A raised notch H1 wide and H2 high is drawn around the middle; for p0
                    // (0,100) and p1 (200,120), W is 200 and the points run (0,100), (105,100),
                    // (105,90), (95,90), (95,100), (200,100), (200,120).
                    double W = p1.X - p0.X;
                    int H1 = 10;
                    int H2 = 10;
                    m_pathPoints = new List<Point>
                    {
                        p0,
                        new Point(p0.X+(W+H1)/2, p0.Y),
                        new Point(p0.X+(W+H1)/2, p0.Y-H2),
                        new Point(p0.X+(W-H1)/2, p0.Y-H2),
                        new Point(p0.X+(W-H1)/2, p0.Y),
                        new Point(p1.X, p0.Y),
                        p1
                    };
                }
                else
                {
                    // A square OilMarkW on a side is drawn right of the pipe, just above its
                    // midpoint; for p0 (50,200) and p1 (50,100), H is 100 and y is 148, giving
                    // (50,200), (50,158), (60,158), (60,148), (50,148), (50,100).
                    double H = p0.Y - p1.Y;
                    double w = OilMarkW;
                    double y = p0.Y - H / 2 - 2;
                    m_pathPoints = new List<Point>
                    {
                        p0,
                        new Point(p0.X, y+w),
                        new Point(p0.X+w, y+w),
                        new Point(p0.X+w, y),
                        new Point(p0.X, y),
                        p1
                    };
                }
            }

            // 영역을 갱신한다
            Point min = m_pathPoints[0], max = m_pathPoints[0];
            // The region covers every path point including the trap's offsets, so it can be wider
            // than the span between the two ends.
            foreach (Point p in m_pathPoints)
            {
                min = XMathUtil.Min(p, min);
                max = XMathUtil.Max(p, max);
            }
            m_region = new Rect
            {
                Location = min,
                Size = new Size(max.X - min.X, max.Y - min.Y)
            };
        }

        protected override void UpdateLabel()
        {
            bool isVertical = IsVertical;

            // When there is no path yet, or the pipe ends in a blank node, all four labels are
            // removed and their fields are cleared, so a later call can create them again.
            if (m_pathPoints == null || m_pathPoints.Count == 0 || To is P_BlankNodePresenter)
            {
                // 레이블을 표시할 수 없는 경우
                if (m_label0 != null) Board.Children.Remove(m_label0);
                if (m_label1 != null) Board.Children.Remove(m_label1);
                if (m_label2 != null) Board.Children.Remove(m_label2);
                if (m_label3 != null) Board.Children.Remove(m_label3);
                m_label0 = null;
                m_label1 = null;
                m_label2 = null;
                m_label3 = null;
                return;
            }

            // 라벨을 갱신한다
            if (Label0 != null)
            {
                // Each block is created on demand while its label has text and removed once the
                // label is null; blocks 0 and 2 are blue.
                if (m_label0 == null)
                {
                    m_label0 = new TextBlock()
                    {
                        FontSize = PipingService.PIPE_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Right,
                        Foreground = new SolidColorBrush(Colors.Blue)
                    };
                    Board.Children.Add(m_label0);
                }
            }
            else
            {
                if (m_label0 != null) Board.Children.Remove(m_label0);
                m_label0 = null;
            }
            if (Label1 != null)
            {
                if (m_label1 == null)
                {
                    m_label1 = new TextBlock()
                    {
                        FontSize = PipingService.PIPE_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Right
                    };
                    Board.Children.Add(m_label1);
                }
            }
            else
            {
                if (m_label1 != null) Board.Children.Remove(m_label1);
                m_label1 = null;
            }

            if (Label2 != null)
            {
                if (m_label2 == null)
                {
                    m_label2 = new TextBlock()
                    {
                        FontSize = PipingService.PIPE_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Right,
                        Foreground = new SolidColorBrush(Colors.Blue)
                    };
                    Board.Children.Add(m_label2);
                }
            }
            else
            {
                if (m_label2 != null) Board.Children.Remove(m_label2);
                m_label2 = null;
            }
            if (Label3 != null)
            {
                if (m_label3 == null)
                {
                    m_label3 = new TextBlock()
                    {
                        FontSize = PipingService.PIPE_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Right
                    };
                    Board.Children.Add(m_label3);
                }
            }
            else
            {
                if (m_label3 != null) Board.Children.Remove(m_label3);
                m_label3 = null;
            }

            Point p0 = m_pathPoints.First();
            // A pair is placed only when both of its blocks exist. Labels 0 and 1 sit above the
            // start point: 1 ends PIPE_LABEL_MARGIN_H before p0.X, and 0 sits directly to its
            // left.
            if (m_label0 != null && m_label1 != null)
            {
                // 레이블을 위치시킨다

                // 치수
                String label0 = Label0;
                Size s0 = MeasureTextSize(label0, PipingService.PIPE_LABEL_FONT_SIZE, m_label0.FontFamily.GetTypefaces().First());
                String label1 = Label1;
                Size s1 = MeasureTextSize(label1, PipingService.PIPE_LABEL_FONT_SIZE, m_label1.FontFamily.GetTypefaces().First());

                // 위치
                m_label0.Text = label0;
                m_label1.Text = label1;
                double x = p0.X - s1.Width - PipingService.PIPE_LABEL_MARGIN_H;
                double y = p0.Y - s1.Height - PipingService.PIPE_LABEL_MARGIN_V;
                // On a vertical pipe the pair moves right of the line and rises by five times the
                // text height less the vertical margin. Label0 then starts PIPE_LABEL_MARGIN_H
                // right of p0.X, and label1 follows it.
                if (isVertical)
                {
                    m_label1.TextAlignment = TextAlignment.Left;
                    x = p0.X + s0.Width + PipingService.PIPE_LABEL_MARGIN_H;
                    y = p0.Y - (s1.Height - PipingService.PIPE_LABEL_MARGIN_V) * 5;
                    if (HasOilTrap)
                        x += OilMarkW;
                }

                // 배치
                m_label1.RenderTransform = new TranslateTransform() { X = x, Y = y };
                m_label1.Width = s1.Width;
                m_label1.Height = s1.Height;
                m_label0.RenderTransform = new TranslateTransform() { X = x - s0.Width, Y = y };

                // 기름트랩이 있는 경우, 레이블 위치 조정
                if(HasOilTrap && !IsVertical)
                {
                    // Over a horizontal trap both labels are lifted by H2 and start 20 left of the
                    // notch's left edge; the position is worked out from the unadjusted From and
                    // To locations.
                    Point p = From.Location;
                    Point q = To.Location;

                    double W = q.X - p.X;
                    int H1 = 10;
                    int H2 = 10;
                    m_label0.RenderTransform = new TranslateTransform() { X = p.X + (W-H1)/2 - 20, Y = y - H2 };
                    m_label1.RenderTransform = new TranslateTransform() { X = p.X + (W - H1) / 2 - 20 + s0.Width, Y = y - H2 };
                }

                m_label0.Width = s0.Width;
                m_label0.Height = s0.Height;
            }

            // Labels 2 and 3 follow the same pattern below the start point, PIPE_LABEL_MARGIN_V
            // under p0.Y. On a vertical pipe they rise by four text heights instead of five, so
            // they sit one step below the first pair when the heights match.
            if (m_label2 != null && m_label3 != null)
            {
                // 레이블을 위치시킨다

                // 치수
                String label2 = Label2;
                Size s2 = MeasureTextSize(label2, PipingService.PIPE_LABEL_FONT_SIZE, m_label3.FontFamily.GetTypefaces().First());
                String label3 = Label3;
                Size s3 = MeasureTextSize(label3, PipingService.PIPE_LABEL_FONT_SIZE, m_label3.FontFamily.GetTypefaces().First());

                // 위치
                m_label2.Text = label2;
                m_label3.Text = label3;
                double x = p0.X - s3.Width - PipingService.PIPE_LABEL_MARGIN_H;
                double y = p0.Y + PipingService.PIPE_LABEL_MARGIN_V;
                if (isVertical)
                {
                    m_label3.TextAlignment = TextAlignment.Left;
                    x = p0.X + s2.Width + PipingService.PIPE_LABEL_MARGIN_H;
                    y = p0.Y - (s3.Height - PipingService.PIPE_LABEL_MARGIN_V) * 4;
                    if (HasOilTrap)
                        x += OilMarkW;
                }

                // 배치
                m_label3.RenderTransform = new TranslateTransform() { X = x, Y = y };
                m_label3.Width = s3.Width;
                m_label3.Height = s3.Height;
                m_label2.RenderTransform = new TranslateTransform() { X = x - s2.Width, Y = y };
                m_label2.Width = s2.Width;
                m_label2.Height = s2.Height;

            }
        }

        internal override List<CadEntity> GetCadEntities()
        {
            List<CadEntity> entities = base.GetCadEntities();
            // A null result from the base is treated as an empty list.
            if (entities == null) entities = new List<CadEntity>();

            // T-joint로 가는 마지막 선분을 삭제한다
            entities = entities.Where(o_ => !(o_ is CadPLine)).ToList();
            // The points are copied so that moving the last point below leaves m_pathPoints
            // unchanged.
            List<Point> pathPoints = m_pathPoints.ToList();
            if (To is P_OutDoorModulePresenter)
            {
                // 실외기 상면부에서 개시되어야 하기 때문에 위치를 보정해준다
                Point p = pathPoints[pathPoints.Count - 1];
                // Only the last point changes; its Y becomes To.Y plus half of To.Height.
                p.Y = To.Y + To.Height / 2;
                pathPoints[pathPoints.Count - 1] = p;
            }

            // After the base's polylines are dropped, this single polyline carries the whole path.
            CadPLine cadEntity = new CadPLine
            {
                Node = Node,
                Points = pathPoints
            };
            entities.Add(cadEntity);

            return entities;
        }
    }

    [XElementPresenter]
    public class P_DoasMCUPresenter : P_MCUPresenter
    {
        public override double Y
        {
            get
            {
                // Only an input pipe whose Parent is a P_Joint triggers the offset: Y then becomes
                // the parent's Y plus two NODE_HEIGHTs, whatever the base position would be.
                var joint = Node.InputPipe == null ? null : Node.InputPipe.Parent as P_Joint;

                if (joint != null)
                {
                    return Parent.Y + PipingService.NODE_HEIGHT * 2;    // Joint는 MCU보다 높은 곳에 위치시킨다
                }
                else return base.Y;
            }
        }
    }
}
