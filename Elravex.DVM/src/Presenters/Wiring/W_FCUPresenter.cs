/*
 * Draws one indoor-unit node of the wiring diagram on a WPF board and exports the same drawing as
 * CAD entities. The drawing is made of an icon, a selection rectangle, name and model labels, an
 * optional description, and a 2×2 number box. Update builds each visual once, reuses it on later
 * calls, repositions the labels, and unions their board rectangles into m_region so BoundingBox
 * covers them. OnIsSelectedChanged and the mouse handlers use m_selectionMark, which Update
 * creates, so they depend on Update having run. GetCadEntities reads the text blocks' current
 * offsets, so it reflects the most recent Update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Elravex.DVM.Models.Wiring;
using Elravex.DVM.Services;
using Core.Views.Presenters;
using Elravex.DVM.CAD;

namespace Elravex.DVM.Presenters.Wiring
{
    [XElementPresenter]
    public class W_FCUPresenter:W_NodePresenter
    {
        static Color LineColor = Colors.DarkBlue;
        /// <summary>
        /// Stroke thickness for the selection rectangle, applied again on every selection change.
        /// </summary>
        static double LineThick = 0.5;
        Image m_iconImage;
        Rectangle m_selectionMark;
        Path m_numberBox;
        /// <summary>
        /// Cells of the number box: tens digit of the address, units digit, RMC1 and RMC2.
        /// </summary>
        TextBlock m_number0;
        TextBlock m_number1;
        TextBlock m_number2;
        TextBlock m_number3;
        TextBlock m_desc_box;
        public W_FCU FCU { get { return Element as W_FCU; } }
        /// <summary>
        /// Built lazily from the node rectangle only when empty. The label and number-box updates
        /// widen it, so once filled it keeps those extents until UpdateCadRegion resets it.
        /// </summary>
        public override Rect BoundingBox
        {
            get
            {
                if (m_region.IsEmpty) m_region = new Rect(){X=X,Y=Y,Width=Width,Height=Height};
                return m_region;
            }
        }
        /// <summary>
        /// The node has a fixed size, taken from service constants rather than from its content.
        /// </summary>
        public override double Height { get { return WiringService.INDOOR_HEIGHT; } }
        public override double Width { get { return WiringService.INDOOR_WIDTH; } }
        /// <summary>
        /// Returns null when no FCU element or DVM data is attached, which makes UpdateLabel remove
        /// the name label.
        /// </summary>
        public override string Label0 { get { if (FCU == null || FCU.DvmData == null) return null; return FCU.DvmData.Name; } }
        public override string Label1 { get { return FCU.DvmData.Model; } }
        /// <summary>
        /// Always null, so UpdateEEVKitLabel always takes its removal branch and returns early.
        /// </summary>
        public override string Label2 { get { return null; } }
        public override System.Windows.Media.ImageSource IconImageSource { get { return FCU.DvmData.ImageSource; } }
        /// <summary>
        /// Returns point pairs that GetCadEntities joins two at a time. The pairs are a 10-unit
        /// lead from the right edge's midpoint, then three vertical bars 8, 6 and 4 units tall,
        /// spaced 2 units apart. With Width 40 and Height 30 the pairs are (40,15)-(50,15),
        /// (50,11)-(50,19), (52,12)-(52,18) and (54,13)-(54,17). The list is empty when ShowGNDLine
        /// is off.
        /// </summary>
        List<Point> GetGNDLines()
        {
            if (!WiringService.Instance.ShowGNDLine) return new List<Point>();
            var p1 = new Point(Width, Height / 2);
            var p2 = new Point(p1.X + 10, p1.Y);
            var p3 = new Point(p2.X, p2.Y - 4);
            var p4 = new Point(p3.X, p2.Y + 4);
            var p5 = new Point(p2.X + 2, p2.Y - 3);
            var p6 = new Point(p2.X + 2, p2.Y + 3);
            var p7 = new Point(p2.X + 4, p2.Y - 2);
            var p8 = new Point(p2.X + 4, p2.Y + 2);
            return new List<Point>() { p1, p2, p3, p4, p5, p6, p7, p8 };
        }
        public override void Update()
        {
            // The region is refreshed before the parent check, so it is recomputed even for a
            // detached node.
            UpdateRegion();
            // A presenter with no parent draws nothing and drops its visuals.
            if (Parent == null) { Clear(); return; }
            base.Update();

            #region icon
            // The icon is created only once and only if an image source exists; a later change of
            // source is not picked up here.
            if (m_iconImage == null && IconImageSource != null)
            {
                m_iconImage = new Image() { Source = IconImageSource, Width = Width, Height = Height };
                m_iconImage.RenderTransform = new TranslateTransform() { X = 0, Y = 0 };
                Board.Children.Add(m_iconImage);
            }
            #endregion

            #region select mark
            if (m_selectionMark == null)
            {
                m_selectionMark = new Rectangle() { Width = Width, Height = Height, Stroke = new SolidColorBrush(WiringService.COLOR_INDOOR_BOARD), StrokeThickness = LineThick };
                m_selectionMark.RenderTransform = new TranslateTransform() { X = 0, Y = 0 };
                Board.Children.Add(m_selectionMark);
            }
            // Applies the current selection colour to the mark, whether it was just created or
            // reused.
            OnIsSelectedChanged();
            #endregion

            UpdateLabel();

            UpdateNumberBox();
        }
        internal override void UpdateCadRegion()
        {
            base.UpdateCadRegion();
            // Resets the region to the bare node rectangle and discards label extents until the
            // next UpdateLabel unions them back.
            m_region = new Rect() { X = X, Y = Y, Width = Width, Height = Height };
        }
        /// <summary>
        /// Each label follows a create-or-remove pattern: the text block is added to the board when
        /// its text is non-null and removed and nulled when it is null. Labels are then stacked
        /// upward from the node's bottom-right corner.
        /// </summary>
        protected override void UpdateLabel()
        {
            //label 0
            if (Label0 != null)
            {
                if (m_label0 == null)
                {
                    m_label0 = new TextBlock(){ FontSize = PipingService.INDOOR_LABEL_FONT_SIZE, TextAlignment = TextAlignment.Left };
                    m_label0.SetValue(Panel.ZIndexProperty, 10);
                    Board.Children.Add(m_label0);
                }
            }
            else
            {
                if (m_label0 != null) Board.Children.Remove(m_label0);
                m_label0 = null;
            }
            //label 1
            if (Label1 != null)
            {
                if (m_label1 == null)
                {
                    m_label1 = new TextBlock(){ FontSize = WiringService.INDOOR_LABEL_FONT_SIZE, TextAlignment = TextAlignment.Left };
                    Board.Children.Add(m_label1);
                }
            }
            else
            {
                if (m_label1 != null) Board.Children.Remove(m_label1);
                m_label1 = null;
            }
            // Anchor just right of the node at its bottom edge; labels grow upward from here.
            Point rt = new Point(Width + 2, Height);
            if (m_label1 != null)
            {
                var text = Label1;
                var size = MeasureTextSize(text, WiringService.INDOOR_LABEL_FONT_SIZE, m_label1.FontFamily.GetTypefaces().First());
                // Measured width is padded by one font size so the text is not clipped.
                size.Width += WiringService.INDOOR_LABEL_FONT_SIZE;
                m_label1.Text = text;
                m_label1.Width = size.Width;
                m_label1.Height = size.Height;
                var rect = new Rect() { X = rt.X, Y = rt.Y - size.Height, Width = size.Width, Height = size.Height };
                m_label1.RenderTransform = new TranslateTransform(rect.X, rect.Y);
                // Local offsets are shifted to board coordinates before the union, because
                // m_region is in board coordinates.
                rect.X += X;rect.Y += Y;
                m_region.Union(rect);
            }
            if (m_label0 != null)
            {
                var text = Label0;
                var size = MeasureTextSize(text, WiringService.INDOOR_LABEL_FONT_SIZE, m_label0.FontFamily.GetTypefaces().First());
                size.Width += WiringService.INDOOR_LABEL_FONT_SIZE;
                m_label0.Text = text;
                m_label0.Width = size.Width;
                m_label0.Height = size.Height;
                // The name sits above the model line. With Height 30 and both labels 12 high, the
                // model label's top is at 18 and the name's top is at 6.
                var rect = new Rect() { X = rt.X, Y = rt.Y - (m_label1 == null ? 0 : m_label1.Height) - size.Height, Width = size.Width, Height = size.Height };
                m_label0.RenderTransform = new TranslateTransform(rect.X, rect.Y);
                rect.X += X; rect.Y += Y;
                m_region.Union(rect);
            }
            UpdateEEVKitLabel();
            UpdateDescBox();
        }
        /// <summary>
        /// Places the third label to the left of the node, outside the width reserved by
        /// INDOOR_EEVKIT_WIDTH plus 20 units. Its top is at (Height + INDOOR_EEVKIT_HEIGHT) / 2,
        /// and its rectangle is unioned into the region.
        /// </summary>
        void UpdateEEVKitLabel()
        {
            if (Label2 != null)
            {
                if(m_label2==null) 
                {
                    m_label2 = new TextBlock() { FontSize = PipingService.INDOOR_LABEL_FONT_SIZE, TextAlignment = TextAlignment.Left };
                    m_label2.SetValue(Panel.ZIndexProperty, 10);
                    Board.Children.Add(m_label2);
                }
            }
            else
            {
                if (m_label2 != null) Board.Children.Remove(m_label2);
                m_label2 = null;
                return;
            }
            var text = Label2;
            m_label2.Text = text;
            var lt = new Point() { X = -WiringService.INDOOR_EEVKIT_WIDTH - 20, Y = (Height + WiringService.INDOOR_EEVKIT_HEIGHT) / 2 };
            var size = MeasureTextSize(text, WiringService.INDOOR_LABEL_FONT_SIZE, m_label2.FontFamily.GetTypefaces().First());
            size.Width += WiringService.INDOOR_LABEL_FONT_SIZE;
            var rect = new Rect() { X = lt.X, Y = lt.Y, Width = size.Width, Height = size.Height };
            m_label2.RenderTransform = new TranslateTransform(rect.X, rect.Y);
            rect.X += X; rect.Y += Y;
            m_region.Union(rect);
        }
        /// <summary>
        /// c1 is the top-edge midpoint, c2 the left-edge midpoint and c3 the box centre. These,
        /// together with p0, are the top-left corners of the four cells.
        /// </summary>
        void UpdateNumberBox()
        {
            Point p0, p1, p2, p3;
            GetNumberBoxCorners(out p0, out p1, out p2, out p3);
            Point c1 = new Point((p0.X + p1.X) / 2, (p0.Y + p1.Y) / 2);
            Point c2 = new Point((p0.X + p3.X) / 2, (p0.Y + p3.Y) / 2);
            Point c3 = new Point(c1.X, c2.Y);

            // Box rectangle in board coordinates, so the region covers the number box left of the
            // node.
            Rect rect = new Rect() { X = p0.X + X, Y = p0.Y + Y, Width = p1.X - p0.X, Height = p2.Y - p1.Y };
            m_region.Union(rect);

            // The address is split into two decimal digits, so Addr 23 shows 2 and 3; the RMC
            // values are shown in hexadecimal.
            CreateNumberTextBlock(p0, String.Format("{0}", FCU.Addr / 10), ref m_number0);
            CreateNumberTextBlock(c1, String.Format("{0}", FCU.Addr % 10), ref m_number1); 
            CreateNumberTextBlock(c2, String.Format("{0:X}", FCU.RMC1), ref m_number2);
            CreateNumberTextBlock(c3, String.Format("{0:X}", FCU.RMC2), ref m_number3);

            // The outline is built once; its corners depend only on service constants, so reusing
            // it stays correct.
            if (m_numberBox == null)
            {
                m_numberBox = new Path() { Stroke = new SolidColorBrush(WiringService.COLOR_INDOOR_BOARD), StrokeThickness = 1 };
                Board.Children.Add(m_numberBox);
                PathFigure pathFigure = new PathFigure()
                {
                    StartPoint = p0,
                    IsClosed = true,
                    Segments = { new LineSegment(p1, true), new LineSegment(p2, true), new LineSegment(p3, true) }
                };
                // The vertical divider runs through the middle of the top and bottom edges; the
                // next figure is the horizontal divider through the middle of the sides.
                PathFigure pathFigure1 = new PathFigure() { StartPoint = new Point((p0.X + p1.X) / 2, p0.Y), Segments = { new LineSegment(new Point((p0.X + p1.X) / 2, p2.Y), true) } };
                PathFigure pathFigure2 = new PathFigure() { StartPoint = new Point(p0.X, (p0.Y + p2.Y) / 2), Segments = { new LineSegment(new Point(p2.X, (p0.Y + p2.Y) / 2), true) } };

                m_numberBox.Data = new PathGeometry() { Figures = { pathFigure, pathFigure1, pathFigure2 } };
            }
        }
        /// <summary>
        /// Removes the block when the description is null or empty; otherwise it places the block
        /// just below and right of the node at (Width+2, Height+2).
        /// </summary>
        void UpdateDescBox()
        {
            string text = FCU.desc;
            if(string.IsNullOrEmpty(text))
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
                    m_desc_box = new TextBlock() { FontSize = PipingService.INDOOR_LABEL_FONT_SIZE, TextAlignment = TextAlignment.Left };
                    m_desc_box.SetValue(Panel.ZIndexProperty, 10);
                    Board.Children.Add(m_desc_box);
                }
                Size size = MeasureTextSize(text, WiringService.INDOOR_LABEL_FONT_SIZE, m_desc_box.FontFamily.GetTypefaces().First());
                size.Width += WiringService.INDOOR_LABEL_FONT_SIZE;
                m_desc_box.Text = text;
                m_desc_box.Width = size.Width;
                m_desc_box.Height = size.Height;
                Point rt = new Point(Width + 2, Height + 2);
                var rect = new Rect() { X = rt.X, Y = rt.Y, Width = size.Width, Height = size.Height };
                m_desc_box.RenderTransform = new TranslateTransform(rect.X, rect.Y);
            }
        }
        /// <summary>
        /// The box is two cells wide and two cells high, placed left of the node: its right edge is
        /// NUMBER_BOX_SPAN_H left of the origin and its top is NUMBER_BOX_SPAN_V above it. Corners
        /// run clockwise from the top-left. With cells 10×8, sh 5 and sv 3, the corners are
        /// (-25,-3), (-5,-3), (-5,13) and (-25,13).
        /// </summary>
        void GetNumberBoxCorners(out Point p0, out Point p1, out Point p2, out Point p3)
        {
            double width = (WiringService.NUMBER_BOX_WIDTH * 2);
            double height = (WiringService.NUMBER_BOX_HEIGHT * 2);
            double hw = width / 2;
            double hh = height / 2;
            double sh = WiringService.NUMBER_BOX_SPAN_H;
            double sv = WiringService.NUMBER_BOX_SPAN_V;

            p0 = new Point() { X = -(width + sh), Y = -sv };
            p1 = new Point() { X = -sh, Y = -sv };
            p2 = new Point() { X = p1.X, Y = p1.Y + height };
            p3 = new Point() { X = p0.X, Y = p2.Y };
        }
        /// <summary>
        /// The block is passed by ref so that the first call stores the new block in the caller's
        /// field. Later calls reuse it and only update its text, font and position, sizing it to
        /// exactly one cell.
        /// </summary>
        void CreateNumberTextBlock(Point p0, String text,ref TextBlock text_block)
        {
            double width = (WiringService.NUMBER_BOX_WIDTH);
            double height = (WiringService.NUMBER_BOX_HEIGHT);

            if (text_block == null)
            {
                text_block = new TextBlock();
                text_block.Padding = new Thickness(2);
                text_block.TextAlignment = TextAlignment.Center;
                text_block.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                Board.Children.Add(text_block);
            }

            double font_size = WiringService.INDOOR_NUMBER_FONT_SIZE;
            Size size = MeasureTextSize(text, font_size, text_block.FontFamily.GetTypefaces().First());
            size.Width += font_size;

            var x = p0.X;
            var y = p0.Y;
            text_block.Text = text;
            text_block.FontSize = font_size;
            text_block.RenderTransform = new TranslateTransform(x, y);
            text_block.Width = width;
            text_block.Height = height;
        }
        public override void Clear()
        {
            base.Clear();
            // Nulling the fields makes the next Update recreate every visual instead of reusing
            // removed ones.
            m_iconImage = null;
            m_selectionMark = null;
            m_numberBox = null;
            m_number0=m_number1=m_number2=m_number3=null;
            m_desc_box = null;
        }
        protected override void OnIsSelectedChanged()
        {
            m_selectionMark.StrokeThickness = LineThick;
            if (IsSelected)
                m_selectionMark.Stroke = new SolidColorBrush(Colors.Red);
            else
                m_selectionMark.Stroke = new SolidColorBrush(WiringService.COLOR_INDOOR_BOARD);
        }
        protected override void OnMouseEnter()
        {
            DefaultMarkIsOver(m_selectionMark);
        }
        protected override void OnMouseLeave()
        {
            DefaultMarkIsOver(m_selectionMark);
        }
        internal override void UpdateLayout()
        {
            // Only the first remote-presenter child is moved; it is placed a fixed span below and
            // right of the node's left edge.
            base.UpdateLayout();
            //reposition remote
            var remote = Children.Where(o_ => o_ is W_RemotePresenter).Cast<W_RemotePresenter>().FirstOrDefault();
            if(remote!=null)
            {
                remote.X = this.X + WiringService.INDOOR_REMOCON_SPAN_H;
                remote.Y = this.Y + this.Height + WiringService.INDOOR_REMOCON_SPAN_V;
            }
        }
        internal override List<CadEntity> GetCadEntities()
        {
            // Adds to the base entities, or to a new list if the base returns null.
            var entities = base.GetCadEntities() ?? new List<CadEntity>();
            #region icon
            // The icon is exported as the named block only when a block bound has been recorded.
            if (m_block_bound.HasValue)
            {
                var block=new CadBlock() { Node=Node, Block = "WR_ID", Bound = m_block_bound.Value };
                entities.Add(block);
            }
            #endregion

            #region number box
            Point p0, p1, p2, p3;
            GetNumberBoxCorners(out p0, out p1, out p2, out p3);
            Point c1 = new Point((p0.X + p1.X) / 2, (p0.Y + p1.Y) / 2);
            Point c2 = new Point((p0.X + p3.X) / 2, (p0.Y + p3.Y) / 2);
            Point c3 = new Point(c1.X, c2.Y);
            Point e0 = new Point((p0.X + p1.X) / 2, p0.Y);
            Point e1 = new Point(e0.X, p2.Y);
            Point f0 = new Point(p0.X, (p0.Y + p2.Y) / 2);
            Point f1 = new Point(p1.X, f0.Y);
            {
                // Repeating p0 closes the outline; every point is shifted from local to board
                // coordinates.
                var box = new CadPLine() { Node = Node, Points = new List<Point>() { p0, p1, p2, p3, p0 }.Select(o_ => new Point(o_.X + X, o_.Y + Y)).ToList() };
                entities.Add(box);
            }
            {
                var box = new CadPLine() { Node = Node, Points = new List<Point>() { e0, e1 }.Select(o_ => new Point(o_.X + X, o_.Y + Y)).ToList() };
                entities.Add(box);
            }
            {
                var box = new CadPLine() { Node = Node, Points = new List<Point>() { f0, f1 }.Select(o_ => new Point(o_.X + X, o_.Y + Y)).ToList() };
                entities.Add(box);
            }
            #endregion

            #region number text
            // Null blocks are skipped, so an absent description exports nothing.
            TextBlock[] text_blocks = new TextBlock[] { m_number0, m_number1, m_number2, m_number3, m_desc_box };
            for (int i = 0; i < text_blocks.Length; ++i)
            {
                var text_block = text_blocks[i];
                if (text_block == null) continue;
                TranslateTransform transform = text_block.RenderTransform as TranslateTransform;
                // Position comes from the block's translate offset plus 2, matching the 2-unit
                // padding of the number blocks; the text height is the font size.
                var text = new CadText() { 
                    Node = Node, Pos = new Point(transform.X + 2 + X, transform.Y + Y), Text = text_block.Text, Height = text_block.FontSize };
                entities.Add(text);
            }
            #endregion

            #region gnd lines
            {
                var points = GetGNDLines().Select(o_ => new Point(o_.X + X, o_.Y + Y)).ToList();
                // Consecutive pairs become separate segments, so 8 points give 4 lines and an
                // empty list gives none.
                for(int i=0;i<points.Count-1;i+=2)
                {
                    var l = new CadPLine() { Node = Node, Points = new List<Point>() { points[i], points[i + 1] } };
                    entities.Add(l);
                }
            }
            #endregion

            return entities;
        }
    }
}
