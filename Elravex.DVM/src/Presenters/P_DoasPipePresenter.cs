/*
 * Computes the polyline along which a DOAS pipe is drawn and the bounding region that encloses it.
 * UpdatePath starts from the two endpoint locations and adjusts them for joint ports. Later
 * branches then overwrite m_pathPoints in turn: an outdoor source, then a material source, where
 * MCU outputs are routed by port index. Because of this order, the last branch that matches
 * decides the path, and m_region is computed only after all of them. GetJointOutPath builds a
 * separate path from the material output using the DWG_ spacing constants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Core.Documents;
using Core.Views;
using Core.Views.Presenters;
using Elravex.DVM.Models;
using Elravex.DVM.Services;

namespace Elravex.DVM.Presenters
{
    [XElementPresenter]
    public class P_DoasPipePresenter : P_PipePresenter
    {
        //Update PipePath
        protected override void UpdatePath()
        {
            // Without both endpoints no path is built, so m_pathPoints and m_region keep their
            // previous values.
            if (From == null || To == null) return;

            System.Windows.Point fromPoint = From.Location;
            System.Windows.Point toPoint = To.Location;

            int index;
            // For a joint source, port 0 starts a quarter JOINT_HEIGHT above the joint's Y and any
            // other port a quarter below it; a DOAS indoor target is raised by 3/8 of
            // INDOOR_HEIGHT (down by one half, then back by one eighth).
            if (From is P_JointPresenter)
            {
                fromPoint.X += PipingService.JOINT_WIDTH;
                index = (From.Node as P_Joint).GetPortNum(Node);
                if (index == 0)
                    fromPoint.Y -= PipingService.JOINT_HEIGHT / 4;
                else
                    fromPoint.Y += PipingService.JOINT_HEIGHT / 4;

                if (To is P_DoasInDoorPresenter)
                {
                    toPoint.Y -= PipingService.INDOOR_HEIGHT / 2;
                    toPoint.Y += PipingService.INDOOR_HEIGHT / 8;
                }
            }

            m_pathPoints = new List<System.Windows.Point> { fromPoint, toPoint };

            // Endpoints at different heights get a dogleg whose vertical leg sits a quarter of the
            // way across; from X=0 to X=400 it sits at X=100, but a span over HORIZONTAL_SPAN puts
            // it HORIZONTAL_SPAN right of From.X instead.
            if (fromPoint.Y != toPoint.Y)
            {
                double deltaX = toPoint.X - fromPoint.X;
                double x = fromPoint.X + (toPoint.X - fromPoint.X) / 4;
                if (deltaX > PipingService.HORIZONTAL_SPAN)
                {
                    x = this.From.X + PipingService.HORIZONTAL_SPAN;
                }
                m_pathPoints = new List<System.Windows.Point> { fromPoint, new System.Windows.Point(x, fromPoint.Y), new System.Windows.Point(x, toPoint.Y), toPoint };
            }

            // An outdoor source replaces any earlier path. Its non-P_OutPipePresenter pipe
            // children are spaced leftward from the right edge: with two pipes and a width of 400,
            // delta is 100, so the first starts at Right-150 and the second at Right-250. A single
            // pipe keeps its earlier start. The path runs vertically, then horizontally.
            if (From is P_OutDoorPresenter)
            {
                var lines = From.Children.Where(o_ => !(o_ is P_OutPipePresenter) && o_ is P_PipePresenter).ToList();
                if (lines.Count > 1)
                {
                    Rect rect = From.Rect;
                    var index_ = lines.IndexOf(this);
                    double delta = rect.Width / (lines.Count + 2);
                    fromPoint.X = rect.Right - delta * 1.5;
                    fromPoint.X -= delta * index_;
                }
                m_pathPoints = new List<System.Windows.Point> { fromPoint, new System.Windows.Point(fromPoint.X, toPoint.Y), toPoint };
            }

            // A material source that is not a T-joint presenter takes its start and middle points
            // from the material's presenter.
            if (!(From is P_TJointPresenter) && Pipe.From is P_Material)
            {
                P_Material fromMat = Pipe.From as P_Material;
                P_MCU mcu = fromMat as P_MCU;
                bool mcuConnection = Pipe.mcuConnection;
                int fromIndex = fromMat.OuputIndex(Pipe);
                var fromMatP = base.DocumentPresenter.GetPresenter<P_MaterialPresenter>(fromMat);

                // For a material that is not an MCU connection, not a head and not an MCU,
                // m_pathPoints is not rebuilt and keeps the path from the earlier steps.
                fromPoint = fromMatP.GetOutputStartPos(Pipe);
                m_pathMiddle = fromMatP.GetOutputMiddlePos(Pipe);

                // For an MCU connection or a head source, the path runs vertically from the output
                // start to the target's height, then across to the target.
                if (mcuConnection)
                {
                    m_pathMiddle = new System.Windows.Point(fromPoint.X, toPoint.Y);
                    m_pathPoints = new List<System.Windows.Point> { fromPoint, m_pathMiddle, toPoint };
                }
                else if (fromMat is P_Head)
                {
                    m_pathMiddle = new System.Windows.Point(fromPoint.X, toPoint.Y);
                    m_pathPoints = new List<System.Windows.Point> { fromPoint, m_pathMiddle, toPoint };
                }
                else if (mcu != null)
                {
                    double deltaY = PipingService.VERTICAL_SPAN / 4;
                    double deltaX = PipingService.HORIZONTAL_SPAN / 4;

                    fromPoint = fromMatP.GetOutputStartPos(Pipe);
                    int portIndex = Pipe.PortIndex;

                    //@Comment 0, 1 port index는 중첩됨. 화면에서 같은 line으로 표시됨
                    int channelIndex = portIndex / 2;

                    // An odd port with a previous pipe shares the channel of the even port before
                    // it. Its path drops only a quarter VERTICAL_SPAN and ends at the previous
                    // pipe's start X instead of at the target.
                    if (portIndex % 2 == 1 && Pipe.PrevPipe != null)
                    {
                        var prevStartPos = fromMatP.GetOutputStartPos(Pipe.PrevPipe);
                        m_pathMiddle = new System.Windows.Point(fromPoint.X, fromPoint.Y + deltaY);
                        toPoint = new System.Windows.Point(prevStartPos.X, m_pathMiddle.Y);

                        m_pathPoints = new List<System.Windows.Point>() { fromPoint, m_pathMiddle, toPoint };
                    }
                    else
                    {
                        // Otherwise the horizontal run drops (startIdx + 2) quarter spans; for
                        // example, port 4 gives startIdx 2 and a drop of 4 × VERTICAL_SPAN/4.
                        int startIdx = portIndex / 2;
                        m_pathMiddle = new System.Windows.Point(fromPoint.X, fromPoint.Y + (startIdx + 2) * deltaY);
                        Point endPoint = new System.Windows.Point(toPoint.X, m_pathMiddle.Y);

                        // A target above the start gets five points. The gap from From's right
                        // edge to the target is cut into tenths, and channel n puts its vertical
                        // leg at the (n+1)th tenth. It ends at a height spread over the middle 80%
                        // of the target in Channels-1 steps; for example, 4 ports give 3 channels
                        // and oY = 0.4H, so channel 0 ends at headY + 0.1H + 0.4H, which is
                        // toPoint.Y.
                        if (toPoint.Y < fromPoint.Y)
                        {
                            int portCount = mcu.PortCount;
                            int Channels = portCount / 2 + 1;

                            double fromX = From.X + From.Width;
                            double oX = (toPoint.X - fromX) / 10.0;

                            double midX = fromX + oX * (channelIndex + 1);
                            double headY = (toPoint.Y - To.Height / 2.0);

                            double oY = (To.Height * 0.8) / (Channels - 1);

                            m_pathMiddle = new System.Windows.Point(fromPoint.X, fromPoint.Y + (1 + channelIndex + 2) * oX);
                            Point middle2 = new System.Windows.Point(midX, m_pathMiddle.Y);
                            Point middle3 = new System.Windows.Point(middle2.X, headY + To.Height * 0.1 + oY * (channelIndex + 1));

                            // With only two ports, the last leg lands at the target's own Y.
                            if (portCount == 2)
                            {
                                middle3.Y = toPoint.Y;
                            }

                            endPoint = new System.Windows.Point(toPoint.X, middle3.Y);

                            m_pathPoints = new List<System.Windows.Point>() { fromPoint, m_pathMiddle, middle2, middle3, endPoint };
                        }
                        else
                            m_pathPoints = new List<System.Windows.Point>() { fromPoint, m_pathMiddle, endPoint };
                    }
                }
            }

            // m_region is the axis-aligned bounding box of the final path points, so it must be
            // computed after every branch above.
            Point min = m_pathPoints[0];
            Point max = m_pathPoints[0];
            foreach (Point pt in m_pathPoints)
            {
                min = XMathUtil.Min(pt, min);
                max = XMathUtil.Max(pt, max);
            }
            m_region = new System.Windows.Rect
            {
                Location = min,
                Size = new System.Windows.Size(max.X - min.X, max.Y - min.Y)
            };
        }

        /// <summary>
        /// The path argument is replaced in every branch. The start moves to DWG_JOINT_WIDTH right
        /// of From and to From's Y, and deltaX keeps that horizontal shift so the middle point can
        /// be moved by the same amount. Indoor targets are aimed at their horizontal center.
        /// </summary>
        protected override List<Point> GetJointOutPath(List<System.Windows.Point> path)
        {
            P_Material mat = this.Pipe.From as P_Material;
            int index = mat.OuputIndex(Pipe);
            var matP = base.DocumentPresenter.GetPresenter<P_MaterialPresenter>(mat);
            Point point = matP.GetOutputStartPos(Pipe);

            double x = this.From.X + PipingService.DWG_JOINT_WIDTH;
            double deltaX = x - point.X;
            point.X = x;
            point.Y = this.From.Y;

            Point point2 = this.To.Location;
            if (this.To is P_InDoorPresenter)
                point2.X += this.To.Width / 2;


            // For a joint source, port 1 starts one DWG_JOINT_CHANNEL_SPAN lower, a DOAS indoor
            // target is raised a quarter INDOOR_HEIGHT, and the vertical leg sits halfway between
            // start and end.
            if (From is P_JointPresenter)
            {
                int portNum = (From.Node as P_Joint).GetPortNum(Node);
                if (portNum == 1) point.Y += PipingService.DWG_JOINT_CHANNEL_SPAN;

                if (this.To is P_DoasInDoorPresenter)
                {
                    point2.Y -= PipingService.INDOOR_HEIGHT / 4;
                }

                path = new List<System.Windows.Point> { point, new System.Windows.Point((point.X + point2.X) / 2, point.Y), new System.Windows.Point((point.X + point2.X) / 2, point2.Y), point2 };
            }
            else if (index == 0)
            {
                // Output index 0 gives one horizontal segment at the start's height.
                point2.Y = point.Y;
                path = new List<System.Windows.Point> { point, point2 };
            }
            else
            {
                // Other outputs start one channel span below From and bend at the presenter's
                // middle point, moved by deltaX and set to the start's height.
                point.Y = From.Y + PipingService.DWG_JOINT_CHANNEL_SPAN;
                Point middle = matP.GetOutputMiddlePos(Pipe);
                middle.X += deltaX;
                middle.Y = point.Y;
                Point middle2 = new Point(middle.X, point2.Y);
                path = new List<System.Windows.Point> { point, middle, middle2, point2 };
            }

            return path;
        }
    }
}
