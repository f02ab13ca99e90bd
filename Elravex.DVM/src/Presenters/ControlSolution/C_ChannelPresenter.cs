/*
 * Draws and drives one channel marker of a node or wire presenter on the work canvas: a circle for
 * the channel plus a dashed line back to its anchor point. Show creates both shapes on its first
 * call and repositions them on each call; Hide removes them and nulls the fields, which the button
 * and move handlers check first so late events do nothing. Pressing the circle selects the
 * channel, or links it to the selected channel when this marker is a target. Dragging moves the
 * marker with auto-scroll, and releasing it away from where it was pressed links the channel to
 * whichever channel circle or wire lies under the pointer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Core.Documents;
using Core.Views.Presenters;
using Elravex.DVM.Models.ControlSolution;
using Elravex.DVM.Services;
using Core.Views;
using Elravex.DVM.Views;

namespace Elravex.DVM.Presenters.ControlSolution
{
    class C_ChannelPresenter
    {
        public C_NodePresenter Parent;
        /// <summary>
        /// Exists only between Show and Hide; null means the marker is not on the canvas.
        /// </summary>
        Ellipse m_circle;
        Line m_path;
        /// <summary>
        /// Resting center of the circle in work-canvas coordinates, set by Show and used for hit
        /// tests and for snapping back after a drag.
        /// </summary>
        Point m_location;
        bool m_isTarget;
        bool m_isDragging;
        /// <summary>
        /// Pointer position at button press in ScreenArea canvas coordinates, compared on release
        /// to tell a click from a drag.
        /// </summary>
        Point m_dnPos;


        public C_Channel Channel { get; set; }

        public View View
        {
            get
            {
                return Parent.View;
            }
        }
        
        public Point Location
        {
            // Asks the presenter of the channel's own node, found through the active view's
            // document presenter, rather than asking Parent.
            get
            {
                var pre = DocumentPresenter.GetPresenter<C_NodePresenter>(Channel.Node);
                return pre.GetChannelLocation(Channel);
            }

        }

        public DocumentPresenter DocumentPresenter
        {
            get
            {
                return ControlSolutionService.Instance.ActiveView.DocumentPresenter;
            }

        }

        public bool IsSelected
        {
            get
            {
                return ControlSolutionService.Instance.SelectedChannel == Channel;
            }
        }

        public bool IsTarget { get { return m_isTarget; } set { m_isTarget = value; } }

        public bool IsInput { get { return Channel.IsInput; } }

        /// <summary>
        /// Shared by all markers; one brush instance per state is reused for every circle.
        /// </summary>
        internal static double m_radius = ControlSolutionService.CHANNEL_MARK_RADIUS;
        internal static SolidColorBrush m_color = new SolidColorBrush(Colors.Yellow);
        internal static SolidColorBrush m_targetColor = new SolidColorBrush(Colors.BlueViolet);
        internal static SolidColorBrush m_overColor = new SolidColorBrush(Colors.Red);
        internal static SolidColorBrush m_selectColor = new SolidColorBrush(Colors.Red);
        internal static SolidColorBrush m_lineColor = new SolidColorBrush(Colors.Red);
        public bool Contains(Point wsPt)
        {
            // where contains
            if (m_circle != null)
            {
                // Square test: a point counts when it is strictly within m_radius of the center on
                // both axes, so the corners of the circle's bounding box also hit.
                if (Math.Abs(wsPt.X - m_location.X) < m_radius && Math.Abs(wsPt.Y - m_location.Y) < m_radius)
                    return true;
            }
            return false;
        }

        public void Show()
        {
            var can = View.WorkArea.WorkCanvas;
            if (m_path == null)
            {
                m_path = new Line()
                {
                    Stroke = m_lineColor,
                    StrokeDashArray = new DoubleCollection(new double[] { 2, 2 }),
                    Visibility=Parent is C_WirePresenter?Visibility.Hidden:Visibility.Visible,
                };
                // The line sits just below the circle (1001), so the circle stays on top and
                // clickable.
                Panel.SetZIndex(m_path, 1000);
                can.Children.Add(m_path);
            }

            if (m_circle == null)
            {
                m_circle = new Ellipse()
                {
                    Width = m_radius * 2,
                    Height = m_radius * 2,
                    Fill = m_isTarget ? m_targetColor   : m_color
                };
                Panel.SetZIndex(m_circle, 1001);
                can.Children.Add(m_circle);
                m_circle.MouseLeftButtonDown += OnCircleMouseLeftButtonDown;
                m_circle.MouseLeftButtonUp += OnCircleMouseLeftButtonUp;
                m_circle.MouseMove += OnCircleMouseMove;
                m_circle.MouseEnter += (obj_, e_) => { if (m_circle == null) return; if (m_circle != null) m_circle.Fill = m_overColor; };
                m_circle.MouseLeave += (obj_, e_) => { if (m_circle == null) return; ShowSelected(); };
                m_circle.LostMouseCapture += (obj_, e_) => { m_isDragging = false; };
            }


            var fromPos = Location;
            var pos = Location;
            // For a wire, the circle stays at the channel location and the line runs to the
            // position of the wire's opposite end.
            if (Parent is C_WirePresenter)
            {
                var w = (Parent as C_WirePresenter).Wire;
                if (w.ToChannel == Channel)
                    fromPos = (Parent as C_WirePresenter).FromPos;
                else if (w.FromChannel == Channel)
                    fromPos = (Parent as C_WirePresenter).ToPos;
            }
            else
            {
                // Example: Dir (1, 0), Number 2 and span S put the circle at (x + S, y + 2 *
                // radius), so channels on the same side fan out perpendicular to Dir.
                pos = new Point() { X = fromPos.X + Channel.Dir.X * ControlSolutionService.CHANNEL_NODE_SPAN, Y = fromPos.Y + Channel.Dir.Y * ControlSolutionService.CHANNEL_NODE_SPAN };
                // nearby
                if (Math.Abs(Channel.Dir.X) > Math.Abs(Channel.Dir.Y))
                    pos.Y += Channel.Number * m_radius;
                else
                    pos.X += Channel.Number * m_radius;
            }
            m_circle.RenderTransform = new TranslateTransform() { X = pos.X - m_radius, Y = pos.Y - m_radius };
            m_location = pos;
            m_path.X1 = fromPos.X;
            m_path.Y1 = fromPos.Y;
            m_path.X2 = pos.X;
            m_path.Y2 = pos.Y;
        }

        private void OnCircleMouseMove(object sender, MouseEventArgs e)
        {
            if (m_circle == null)
                return;
            var pos = e.GetPosition(View.WorkArea.WorkCanvas);
            if (m_isDragging)
            {
                var tr = m_circle.RenderTransform as TranslateTransform;
                tr.X = pos.X - m_radius;
                tr.Y = pos.Y - m_radius;
                // update path
                if (m_path != null)
                {
                    m_path.Visibility = Visibility.Visible;
                    m_path.X2 = pos.X;
                    m_path.Y2 = pos.Y;
                }
            }
            else if (m_circle.IsMouseCaptured)
            {
                // While the mouse is captured, the drag starts only once the pointer leaves the
                // square of half-width m_radius around the resting center.
                if (Math.Abs(pos.X - m_location.X) < m_radius && Math.Abs(pos.Y - m_location.Y) < m_radius)
                {
                    // not dragging
                }
                else
                {
                    m_isDragging = true;
                    // Background auto-scroll loop: once a second it calls View.AutoScroll on the
                    // UI thread, and it stops when dragging ends (button up or lost capture) or
                    // when Hide nulls the circle.
                    var th = new System.Threading.Thread(
                        () =>
                        {
                            while (m_circle != null && m_isDragging)
                            {
                                View.Dispatcher.Invoke(() =>
                                {
                                    View.AutoScroll(View.CurMv);
                                });
                                System.Threading.Thread.Sleep(1000);
                            }
                        });
                    th.IsBackground = true;
                    th.Start();
                }
            }
        }

        private void OnCircleMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

            if (m_circle == null)
                return;
            Panel.SetZIndex(m_circle, 1000);
            m_circle.ReleaseMouseCapture();
            m_isDragging = false;
            // Target markers skip snapping back and linking on release.
            if (IsTarget) return;
            var tr = m_circle.RenderTransform as TranslateTransform;
            tr.X = m_location.X - m_radius;
            tr.Y = m_location.Y - m_radius;
            // update path
            if (m_path != null)
            {
                m_path.Visibility = Parent is C_WirePresenter ? Visibility.Hidden : Visibility.Visible;
                m_path.X2 = m_location.X;
                m_path.Y2 = m_location.Y;
            }

            var p2 = e.GetPosition(View.ScreenArea.WorkCanvas);
            // Movement under 10 units on both axes counts as a click, which only keeps the
            // selection made on press.
            if (Math.Abs(p2.X - m_dnPos.X) < 10 && Math.Abs(p2.Y - m_dnPos.Y) < 10)
            {
            }
            else
            {
                C_Channel target = null;
                // First priority: the first channel circle that the pointer hits, among node
                // presenters flagged IsChannelTarget.
                foreach (var pre in DocumentPresenter.Presenters.Values.Where(o_ => o_ is C_NodePresenter).Cast<C_NodePresenter>().Where(o_ => o_.IsChannelTarget && o_.ChannelPresenters != null))
                {
                    foreach (var ch_p in pre.ChannelPresenters)
                    {
                        var loc = e.GetPosition(ch_p.m_circle);
                        var hit = VisualTreeHelper.HitTest(ch_p.m_circle, loc);
                        if (hit != null)
                        {
                            target = ch_p.Channel;
                            break;
                        }
                    }
                    if (target != null)
                    {
                        break;
                    }
                }
                if (target == null)
                {
                    var loc = e.GetPosition(View.WorkArea.WorkCanvas);
                    var w = DocumentPresenter.GetPresenters<C_WirePresenter>().Where(o_ => o_.IsContains(loc)).Select(o_ => o_.Wire).FirstOrDefault();
                    // Second priority: dropping on a wire not attached to this channel takes the
                    // wire's FromChannel when this channel is an input, and its ToChannel
                    // otherwise.
                    if (w != null && w.FromChannel != Channel && w.ToChannel != Channel)
                    {
                        // replace wire
                        if (Channel.IsInput)
                            target = w.FromChannel;
                        else
                            target = w.ToChannel;
                    }
                }

                // With no target found, the release only restores the marker colour.
                if (target != null)
                    Channel.LinkTo(target);

                ShowSelected();
            }
        }

        private void OnCircleMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (m_circle == null)
                return;
            m_dnPos = e.GetPosition(View.ScreenArea.WorkCanvas);
            m_circle.CaptureMouse();
            Panel.SetZIndex(m_circle, 1001);
            e.Handled = true;
            // A target marker links at once to the currently selected channel; otherwise this
            // channel becomes the selected one.
            if (IsTarget)
            {
                this.Channel.LinkTo(ControlSolutionService.Instance.SelectedChannel);
            }
            else
            {
                ControlSolutionService.Instance.SelectedChannel = Channel;
            }
        }

        public void Hide()
        {
            var can = this.Parent.View.WorkArea.WorkCanvas;
            if (m_circle != null)
                can.Children.Remove(m_circle);
            if (m_path != null)
                can.Children.Remove(m_path);
            // Nulling both shapes lets a later Show rebuild them, makes the button and move
            // handlers return early, and ends the auto-scroll loop.
            m_circle = null;
            m_path = null;
        }

        internal void ShowSelected()
        {
            if (m_circle != null)
            {
                // Priority: selected over target over the default colour.
                if (IsSelected)
                    m_circle.Fill = m_selectColor;
                else if (m_isTarget)
                    m_circle.Fill = m_targetColor;
                else
                    m_circle.Fill = m_color;
            }
        }

        internal void PrepareWriteImage(HashSet<UIElement> hide)
        {
            // Collects the existing shapes into the caller's set; nothing is changed here.
            if (m_circle != null)
                hide.Add(m_circle);
            if (m_path != null)
                hide.Add(m_path);
        }
    }
}
