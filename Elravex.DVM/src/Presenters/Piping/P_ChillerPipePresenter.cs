/*
 * Routes a chiller pipe between its two end connectors as a polyline whose shape depends on the
 * node types at each end. It also caches the route's bounding region. The route then drives where
 * the single "Pipe Size" label is placed and is exported as one CAD polyline. UpdatePath must have
 * filled m_pathPoints before UpdateLabel or GetCadEntities can use it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Elravex.DVM.CAD;
using Elravex.DVM.Datas;
using Elravex.DVM.Models;
using Elravex.DVM.Models.Piping;
using Elravex.DVM.Services;
using Core.Views.Presenters;
using CAD = Elravex.DVM.CAD;
using Core.Views;



namespace Elravex.DVM.Presenters.Piping
{
    [XElementPresenter()]
    public class P_ChillerPipePresenter : P_PipePresenter
    {
        public P_ChillerPipe ChillerPipe
        {
            get { return Element as P_ChillerPipe; }
        }
        /// <summary>
        /// The pipe counts as vertical when the two ends differ by less than one unit in X.
        /// </summary>
        public bool IsVertical { get { if (Math.Abs(From.X - To.X) < 1) return true; return false; } }
        public override string Label0 { get { return "Pipe Size : " + ChillerPipe.PipeSize; } }
        public override string Label1 { get { return null; } }
        public override string Label2 { get { return null; } }
        public override string Label3 { get { return null; } }
        protected override void UpdatePath()
        {
            if (From == null || To == null) return;

            Point A = From.Location;
            Point B = To.Location;

            P_ChillerJoint joint = From.Node as P_ChillerJoint;
            P_ChillerModule module = From.Node as P_ChillerModule;
            P_ChillerModule module2 = To.Node as P_ChillerModule;
            P_ChillerJoint joint2 = To.Node as P_ChillerJoint;
            P_Chiller chiller = To.Node as P_Chiller;


            // From.Node is expected to be a chiller joint or module, and the start row is read
            // from whichever it is. The end row is the joint's row, or 0 when To is not a joint.
            int row = (joint != null ? joint.Row : module.Row);
            int row2 = (joint2 != null ? joint2.Row : (joint2 != null ? joint2.Row : 0));

            // The default is an L shape: run horizontally at A's height to B's X, then drop to B.
            m_pathPoints = new List<Point> { A, new Point(B.X, A.Y), B };
            //Vertical Pipe
            if (IsVertical)
            {
                m_pathPoints[1] = new Point(B.X, A.Y * 0.3 + B.Y * 0.7);
            }

            //chiller joint->chiller joint
            if (!IsVertical && joint2 != null)
            {
                if (row != row2)
                {
                    // When joints are in different rows, the horizontal run goes first. Starting
                    // from a module, the pipe first drops by the vertical margin, crosses, then
                    // meets B, which gives four points.
                    m_pathPoints = new List<Point> { A, new Point(B.X, A.Y), B };
                    if (module != null)
                    {
                        m_pathPoints = new List<Point> { A, new Point(A.X, A.Y+PipingService.CHILLER_MODULE_VERT_MARGIN), new Point(B.X,A.Y + PipingService.CHILLER_MODULE_VERT_MARGIN), B };
                    }
                }
                else
                {
                    // When joints are in the same row, the pipe goes vertical first to B's height,
                    // then across.
                    m_pathPoints = new List<Point> { A, new Point(A.X, B.Y), B };
                }
            }
            else if (chiller != null)
            {
                // A pipe into the chiller ignores B and ends a fixed distance right of A. That
                // distance is 5 horizontal margins for a joint outside row 0 and 6 otherwise; with
                // a margin of 10 it is 50 or 60. This branch also replaces the vertical route when
                // the target is a chiller.
                int num = (joint != null && joint.Row != 0) ? 5 : 6;
                if (joint != null)
                {
                    m_pathPoints = new List<Point> { A, new Point(A.X + PipingService.CHILLER_MODULE_HORZ_MARGIN, A.Y), new Point(A.X + PipingService.CHILLER_MODULE_HORZ_MARGIN * num, A.Y) };
                }
                else
                {
                    // Starting from a module, the pipe drops by the vertical margin before running
                    // right.
                    m_pathPoints = new List<Point> { A, new Point(A.X,A.Y + PipingService.CHILLER_MODULE_VERT_MARGIN), new Point(A.X + PipingService.CHILLER_MODULE_HORZ_MARGIN * num, A.Y  +PipingService.CHILLER_MODULE_VERT_MARGIN) };
                }
            }
            
            // The bounding box is built from the component-wise minimum and maximum over all route
            // points.
            Point leftTop = m_pathPoints[0];
            Point rightBottom = m_pathPoints[0];
            foreach (Point point in m_pathPoints)
            {
                leftTop = XMathUtil.Min(point, leftTop);
                rightBottom = XMathUtil.Max(point, rightBottom);
            }

            m_region = new Rect()
            {
                Location = leftTop,
                Size = new Size(rightBottom.X - leftTop.X, rightBottom.Y - leftTop.Y),
            };

        }

        protected override void UpdateLabel()
        {
            bool vert = IsVertical;
            // With no route, or when To is a blank node, all four labels are removed and nothing
            // is drawn.
            if (m_pathPoints == null || m_pathPoints.Count == 0 || To is P_BlankNodePresenter)
            {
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
            if (Label0 != null)
            {
                if (m_label0 == null)
                {
                    m_label0 = new TextBlock()
                    {
                        FontSize = PipingService.PIPE_LABEL_FONT_SIZE,
                        TextAlignment = System.Windows.TextAlignment.Right,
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

           
            if (m_label0 != null)
            {
                Size size0 = MeasureTextSize(Label0, PipingService.PIPE_LABEL_FONT_SIZE, m_label0.FontFamily.GetTypefaces().First());
                m_label0.Text = Label0;
                List<Point> vertices = m_pathPoints;
                // The label position is chosen by classifying the route from its first three
                // points only.
                Point pos0 = vertices[0];
                // Left Vert
                if (Math.Abs(vertices[0].X - vertices[1].X) < 1 && Math.Abs(vertices[1].X - vertices[2].X) < 1)
                {
                    // If all three points share an X, the label goes right of the end point. From
                    // a module it sits 20 above the end; otherwise it sits midway between the
                    // first and last Y.
                    pos0.X = vertices[2].X + PipingService.PIPE_LABEL_MARGIN_V;
                    if (From.Node is P_ChillerModule)
                    {
                        pos0.Y = vertices[2].Y -20;
                    }
                    else
                    {
                        pos0.Y = vertices[2].Y - (vertices[2].Y - vertices[0].Y) / 2;
                    }
                    m_label0.TextAlignment = System.Windows.TextAlignment.Left;
                }
                // Top Horz
                else if (Math.Abs(vertices[0].Y - vertices[1].Y) < 1 && Math.Abs(vertices[1].Y - vertices[2].Y) < 1)
                {
                    // If all three points share a Y, the label is centred under the run. For X 0
                    // to 200 and a text width of 60, it starts at 70.
                    pos0.X = vertices[0].X + (vertices[2].X - vertices[0].X) / 2 - size0.Width / 2;
                    pos0.Y = vertices[0].Y + PipingService.PIPE_LABEL_MARGIN_V;
                    m_label0.TextAlignment = System.Windows.TextAlignment.Center;
                }
                // Right Vert
                else if (Math.Abs(vertices[0].X - vertices[1].X) < 1 && Math.Abs(vertices[1].X - vertices[2].X) > 1)
                {
                    // If only the first leg is vertical, the label goes beside the bend, 20 above
                    // it.
                    pos0.X = vertices[1].X + PipingService.PIPE_LABEL_MARGIN_V;
                    pos0.Y = vertices[1].Y -20;
                    m_label0.TextAlignment = System.Windows.TextAlignment.Left;
                }
                // Bottom Horz
                else
                {
                    // Any other shape puts the label right of the third point, halfway between the
                    // second and third Y.
                    pos0.X = vertices[2].X + PipingService.PIPE_LABEL_MARGIN_V;
                    pos0.Y = vertices[2].Y - (vertices[2].Y - vertices[1].Y) / 2;
                    m_label0.TextAlignment = System.Windows.TextAlignment.Left;
                }

                m_label0.RenderTransform = new TranslateTransform()
                {
                    X = pos0.X,
                    Y = pos0.Y,
                };
                m_label0.Width = size0.Width;
                m_label0.Height = size0.Height;

            }
         }
        public P_ChillerPipePresenter()
        {
        }

        internal override List<CadEntity> GetCadEntities()
        {
            // A null base result is treated as empty, and any polylines from the base are dropped
            // in favour of this route.
            List<CadEntity> _cads = base.GetCadEntities();
            _cads = _cads ?? new List<CadEntity>();
            _cads = _cads.Where(o_ => !(o_ is CadPLine)).ToList();

            // The copy keeps m_pathPoints unchanged. Point is a struct, so the edited point is
            // written back into the list.
            List<Point> tmpPointLs = m_pathPoints.ToList();
            if (From is P_ChillerModulePresenter)
            {
                Point tmpP = tmpPointLs[0];
                // When the pipe starts at a chiller module presenter, the exported start point is
                // moved to that presenter's vertical centre.
                tmpP.Y = From.Y +From.Height/2;
                tmpPointLs[0] = tmpP;
            }


            CadPLine pl = new CadPLine() { Node = this.Node, Points = tmpPointLs };
            _cads.Add(pl);

            return _cads;
        }
    }
}
