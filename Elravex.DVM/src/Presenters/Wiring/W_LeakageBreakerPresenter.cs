/*
 * Draws a leakage breaker on the wiring diagram as a fixed-size white rectangle with up to three
 * text labels. Update recomputes the region, hides the board when Visible is false, creates the
 * rectangle on first use, and reapplies the selection stroke. The label helpers create, remove and
 * position their TextBlocks on the board, and also store each label's bounds in workspace
 * coordinates. Optional extra link elements, held in m_lb_links, sit on the work canvas; they take
 * part in hit testing, hover and selection colouring, and are removed by Clear. GetCadEntities
 * exports the breaker outline as a closed polyline unless indoor breakers are folded into the
 * power connection.
 */
using Elravex.DVM.Models.Wiring;
using Core.Views;
using Core.Documents;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;

namespace Elravex.DVM.Presenters.Wiring
{
    [Core.Views.Presenters.XElementPresenter]
    public class W_LeakageBreakerPresenter : W_NodePresenter
    {
        /// <summary>
        /// Created lazily in Update and reused afterwards, so it stays null while the breaker has
        /// only ever been hidden.
        /// </summary>
        Rectangle m_rectangle;
        /// <summary>
        /// Extra elements that live on WorkCanvas rather than on the board, so Clear has to remove
        /// them from there explicitly.
        /// </summary>
        List<UIElement> m_lb_links;
        List<Rect> m_lb_link_bounds;
        public W_LeakageBreaker LeakageBreaker
        {
            get { return this.Node as W_LeakageBreaker; }
        }
        public override double Width { get { return Elravex.DVM.Services.WiringService.LEAKAGE_BREAKER_WIDTH; } }
        public override double Height { get { return Elravex.DVM.Services.WiringService.LEAKAGE_BREAKER_HEIGHT; } }

        public override Rect BoundingBox
        {
            get
            {
                // The region is computed on first request when nothing has set it yet.
                if (m_region.IsEmpty)
                {
                    this.UpdateRegion();
                }

                return m_region;
            }
        }

        public override double X
        {
            get { return base.X; }
            set
            {
                base.X = value;
            }
        }

        public override double Y
        {
            get { return base.Y; }
            set
            {
                base.Y = value;
            }
        }
        public override string Label0
        {
            get
            {
                string name = LeakageBreaker.cbrkName;
                string type = LeakageBreaker.cbrk;
                // A name of "L1" with a type of "30A" gives "L1,30A"; an empty name gives just the
                // type, with no leading comma.
                string label = name;
                if (!string.IsNullOrEmpty(label)) label += ",";
                label += type;
                return label;
            }
        }
        public override string Label1
        {
            get
            {
                return LeakageBreaker.mci;
            }
        }

        public override string Label2
        {
            get
            {
                // Formatted with no decimal places.
                return LeakageBreaker.HT_NUMBER.ToString("0");
            }
        }

        public virtual bool Visible
        {
            get
            {
                // Because of operator precedence this reads as (not indoor, or the layout is an
                // ERV group) or (HT_NUMBER is 0 and InOutPowerConnect is off). An indoor breaker
                // in another layout is therefore shown only when it has no HT number and the
                // in/out power connection is off.
                return (LeakageBreaker.IsInDoor == false ||
                    Node.WireLayout is Layouts.WireLayoutERVGroup) == true ||
                    LeakageBreaker.HT_NUMBER == 0 && Services.WiringService.Instance.InOutPowerConnect == false;
            }
        }

        public override void Update()
        {
            // The region is rebuilt from the current X and Y first, so bounds are correct even
            // when the board ends up hidden.
            UpdateRegion();
            base.Update();

            if (this.Visible == false)
            {
                Board.Visibility = System.Windows.Visibility.Hidden;
                // Returning here skips creating the rectangle, which is why OnIsSelectedChanged
                // has to tolerate a null rectangle.
                return;
            }

            Board.Visibility = System.Windows.Visibility.Visible;

            if (m_rectangle == null)
            {
                m_rectangle = new Rectangle()
                {
                    Width = this.Width,
                    Height = this.Height,
                    Fill = new SolidColorBrush( Colors.White  ),
                    Stroke = new SolidColorBrush( Colors.DarkGray  ),
                    StrokeThickness = 1
                };

                this.Board.Children.Add(m_rectangle);
            }
            // Reapplies the stroke colour, because a newly created rectangle starts dark gray
            // whatever the selection state.
            this.OnIsSelectedChanged();
        }

        protected override void UpdateLabel()
        {
            this.UpdateLabel0();
            this.UpdateLabel1();
            this.UpdateLabel2();
        }

        protected override bool Contains(Point wsPt)
        {
            // Hits on the breaker's own area are checked first; otherwise each stored link bound
            // is tried in turn.
            if (base.Contains(wsPt) == true) return true;

            if (m_lb_links != null)
            {
                foreach (var b in m_lb_link_bounds)
                {
                    var p = wsPt;
                    if (b.Contains(wsPt)) return true;
                }
            }
            return false;
        }

        public override void Clear()
        {
            base.Clear();

            if (m_lb_links != null)
            {
                foreach (var l in m_lb_links)
                {
                    this.WorkCanvas.Children.Remove(l);
                }
                m_lb_links = null;
            }
        }


        private void UpdateLabel0()
        {
            // A label is created only when there is text for it, and removed from the board once
            // the text becomes empty.
            if (string.IsNullOrEmpty(Label0) == false)
            {
                if (m_label0 == null)
                {
                    m_label0 = new TextBlock()
                    {
                        FontSize = Services.PipingService.INDOOR_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Left
                    };
                    m_label0.SetValue(Panel.ZIndexProperty, 10);
                    this.Board.Children.Add(m_label0);
                }
            }
            else
            {
                if (m_label0 != null) this.Board.Children.Remove(m_label0);
                m_label0 = null;
            }

            // Label0 sits under the box, starting just right of its centre. With a width of 20 and
            // a height of 10, its local origin is (12, 10).
            var lb0_loc = new Point(Width * 0.5 + 2, Height);
            if (m_label0 != null)
            {
                string LABEL = Label0;
                Size LABEL_SIZE = MeasureTextSize(LABEL, Services.WiringService.LABEL_FONT_SIZE,
                    m_label0.FontFamily.GetTypefaces().First());
                // The measured width is padded by one font size so the text isn't clipped at the
                // edge.
                LABEL_SIZE.Width += Services.WiringService.LABEL_FONT_SIZE;
                m_label0.Text = LABEL;
                m_label0.Width = LABEL_SIZE.Width;
                m_label0.Height = LABEL_SIZE.Height;

                double ptX = this.Width + 2;
                double ptY = this.Height - LABEL_SIZE.Height - 2.0;
                var bound = new Rect() { X = lb0_loc.X, Y = lb0_loc.Y, Width = LABEL_SIZE.Width, Height = LABEL_SIZE.Height };
                m_label0.RenderTransform = new TranslateTransform(bound.X, bound.Y);
                // The board-relative offset is shifted by the presenter's X and Y so the stored
                // bound is in workspace coordinates.
                bound.X += X;
                bound.Y += Y;
                m_label0_bound = bound;
            }
        }
        private void UpdateLabel1()
        {
            if (string.IsNullOrEmpty(Label1) == false)
            {
                if (m_label1 == null)
                {
                    m_label1 = new TextBlock()
                    {
                        FontSize = Services.PipingService.INDOOR_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Left
                    };
                    m_label1.SetValue(Panel.ZIndexProperty, 10);
                    this.Board.Children.Add(m_label1);
                }
            }
            else
            {
                if (m_label1 != null) this.Board.Children.Remove(m_label1);
                m_label1 = null;
            }

            // Label1 sits just right of the box and is vertically centred on it. With a width of
            // 20, a height of 10 and a label height of 8, its origin is (22, 10/2 − 4) = (22, 1).
            var lb1_loc = new Point(this.Width + 2, this.Height / 2.0);
            if (m_label1 != null)
            {
                string LABEL = Label1;
                Size LABEL_SIZE = MeasureTextSize(LABEL, Services.WiringService.LABEL_FONT_SIZE,
                    m_label1.FontFamily.GetTypefaces().First());
                LABEL_SIZE.Width += Services.WiringService.LABEL_FONT_SIZE;
                m_label1.Text = LABEL;
                m_label1.Width = LABEL_SIZE.Width;
                m_label1.Height = LABEL_SIZE.Height;
                lb1_loc.Y -= LABEL_SIZE.Height / 2;
                var bound = new Rect() { X = lb1_loc.X, Y = lb1_loc.Y, Width = LABEL_SIZE.Width, Height = LABEL_SIZE.Height };
                m_label1.RenderTransform = new TranslateTransform(bound.X, bound.Y);
                bound.X += X;
                bound.Y += Y;
                m_label1_bound = bound;
            }
        }
        private void UpdateLabel2()
        {
            // Only indoor breakers with a positive HT number get a third label. Any other breaker
            // returns before any label work.
            if (LeakageBreaker.IsInDoor == false) return;
            if (!(LeakageBreaker.HT_NUMBER > 0)) return;

            string LABEL = Label2;
            if (string.IsNullOrEmpty(LABEL) == false)
            {
                if (m_label2 == null)
                {
                    m_label2 = new TextBlock()
                    {
                        FontSize = Services.PipingService.INDOOR_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Left
                    };
                    m_label2.SetValue(Panel.ZIndexProperty, 10);
                    this.Board.Children.Add(m_label2);
                }
            }
            else
            {
                if (m_label2 != null) this.Board.Children.Remove(m_label2);
                m_label2 = null;
            }

            var lb2_loc = new Point(0, this.Height / 2.0);
            if (m_label2 != null)
            {
                Size LABEL_SIZE = MeasureTextSize(LABEL, Services.WiringService.LABEL_FONT_SIZE,
                    m_label2.FontFamily.GetTypefaces().First());
                LABEL_SIZE.Width += Services.WiringService.LABEL_FONT_SIZE;
                m_label2.Text = LABEL;
                m_label2.Width = LABEL_SIZE.Width;
                m_label2.Height = LABEL_SIZE.Height;
                // Label2 starts at the horizontal centre of the box and is vertically centred.
                // With a width of 20, a height of 10 and a label height of 8, its origin is (10,
                // 1).
                lb2_loc.X = this.Width / 2.0;
                lb2_loc.Y -= LABEL_SIZE.Height / 2;
                var bound = new Rect() { X = lb2_loc.X, Y = lb2_loc.Y, Width = LABEL_SIZE.Width, Height = LABEL_SIZE.Height };
                m_label2.RenderTransform = new TranslateTransform(bound.X, bound.Y);
                bound.X += X;
                bound.Y += Y;
                m_label2_bound = bound;
            }
        }

        public override void UpdateRegion()
        {
            // The region covers just the box; the label bounds are kept separately in
            // m_label0_bound and the other label bounds.
            m_region = new Rect() { X = X, Y = Y, Height = Height, Width = Width };
        }



        protected override void OnMouseEnter()
        {
            // The rectangle and any link elements are each passed to DefaultMarkIsOver.
            DefaultMarkIsOver(m_rectangle);
            if (m_lb_links != null)
            {
                foreach (var o in m_lb_links)
                    DefaultMarkIsOver(o);
            }
        }
        protected override void OnMouseLeave()
        {
            DefaultMarkIsOver(m_rectangle);
            if (m_lb_links != null)
            {
                foreach (var o in m_lb_links)
                    DefaultMarkIsOver(o);
            }
        }

        /// <summary>
        /// Does nothing before the rectangle exists, which happens when Update returned early
        /// while hidden.
        /// </summary>
        protected override void OnIsSelectedChanged()
        {
            if (m_rectangle == null) return;

            // Resets the thickness, then uses red for selected and black otherwise. Link elements
            // that aren't Shapes have no stroke and are skipped by OfType.
            m_rectangle.StrokeThickness = 1;
            if (this.IsSelected)
            {
                m_rectangle.Stroke = new SolidColorBrush(Colors.Red);
                if (m_lb_links != null)
                {
                    foreach (var s in m_lb_links.OfType<Shape>())
                    {
                        s.Stroke = new SolidColorBrush(Colors.Red);
                    }
                }
            }
            else
            {
                m_rectangle.Stroke = new SolidColorBrush(Colors.Black);
                if (m_lb_links != null)
                {
                    foreach (var s in m_lb_links.OfType<Shape>())
                    {
                        s.Stroke = new SolidColorBrush(Colors.Black);
                    }
                }
            }

        }

        internal override List<CAD.CadEntity> GetCadEntities()
        {
            // Indoor breakers export nothing while InOutPowerConnect is on, which matches the case
            // in which Visible also hides them.
            if (LeakageBreaker.IsInDoor && Services.WiringService.Instance.InOutPowerConnect)
            {
                return new List<CAD.CadEntity>();
            }

            // Base entities come first; a null from the base becomes an empty list so the outline
            // can still be appended.
            var ret = base.GetCadEntities() ?? new List<CAD.CadEntity>();
            var rc = this.Rect;
            var cad = new CAD.CadPLine()
            {
                Node = Node,
                Points = new List<System.Windows.Point>()
                {
                    rc.TopLeft,rc.TopRight,rc.BottomRight,rc.BottomLeft, rc.TopLeft
                }
            };
            ret.Add(cad);
            return ret;
        }
    }
}
