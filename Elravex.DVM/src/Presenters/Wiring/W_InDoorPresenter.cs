/*
 * Draws one indoor unit of a wiring diagram onto a board canvas and exports the same drawing as
 * CAD entities. Update builds each WPF shape on its first call, keeps it in a field, and then
 * refreshes the labels and the address grid; Clear drops those fields so the next Update rebuilds
 * the shapes. Shapes use coordinates local to the unit's origin and are placed with
 * TranslateTransform, while m_region collects the absolute extent of the body, labels and number
 * grid by adding X and Y. UpdateLayout positions child presenters relative to the unit, and
 * GetCadEntities recomputes the same geometry in absolute coordinates from the same helper
 * methods, so the CAD output lines up with the screen.
 */
using Elravex.DVM.CAD;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;

namespace Elravex.DVM.Presenters.Wiring
{
    /// <summary>
    /// Presenter registered for the W_InDoor model; the body is a fixed INDOOR_WIDTH by
    /// INDOOR_HEIGHT rectangle, with the ground symbol, EEV kit and address grid drawn outside it
    /// at negative local coordinates.
    /// </summary>
    [Core.Views.Presenters.XElementPresenter(typeof(Models.Wiring.W_InDoor))]
    public class W_InDoorPresenter : W_NodePresenter
    {
        private static Color LineColor = Colors.DarkBlue;
        /// <summary>
        /// Stroke width of the selection rectangle, reapplied on every selection change.
        /// </summary>
        private static double LineThick = 0.5;
        private Image m_iconImage = null;
        private Rectangle m_selectionMark = null;
        /// <summary>
        /// Path holding the outline and two dividers of the address grid; built once because its
        /// corners depend only on WiringService constants.
        /// </summary>
        protected Path m_numberBox = null;
        private Path m_gndLine;

        /// <summary>
        /// Box and connector drawn left of the unit only while the model has a one-port EEV kit.
        /// </summary>
        private Rectangle m_eevkit_box;
        private Line m_eevkit_line;

        /// <summary>
        /// Four cells of the address grid: tens digit of Addr, units digit of Addr, RMC1 in hex,
        /// RMC2 in hex.
        /// </summary>
        protected TextBlock m_number0 = null;
        protected TextBlock m_number1 = null;
        protected TextBlock m_number2 = null;
        protected TextBlock m_number3 = null;

        /// <summary>
        /// Description text shown under the right-hand labels when InDoor.desc is not empty.
        /// </summary>
        protected TextBlock m_desc_box = null;

        public Models.Wiring.W_InDoor InDoor { get { return Element as Models.Wiring.W_InDoor; } }
        public override Rect BoundingBox
        {
            get
            {
                // Seeds the region with the body rectangle in board coordinates when it is empty;
                // label and grid updates later widen it with Union, so after Update callers get
                // the whole drawn extent.
                if (m_region.IsEmpty)
                {
                    m_region = new Rect
                    {
                        X = X,
                        Y = Y,
                        Width = Width,
                        Height = Height
                    };
                }
                return m_region;
            }
        }
        public override double Height { get { return Services.WiringService.INDOOR_HEIGHT; } }
        public override double Width { get { return Services.WiringService.INDOOR_WIDTH; } }
        public override String Label0 { 
            get {
                // Null when the unit has no model or no DVM indoor, which makes UpdateLabel remove
                // the name text block.
                if (InDoor == null || InDoor.DvmInDoor == null)
                    return null;
                return InDoor.DvmInDoor.Name; 
            } 
        }
        public override String Label1 { 
            get 
            { 
                return InDoor.DvmInDoor.Model; 
            } 
        }
        public override String Label2 { 
            get
            {
                // Null when there is no kit, which makes UpdateEEVKitLabel remove the kit label.
                return InDoor.OnePortEEVKit != null ? InDoor.OnePortEEVKitModel : null;
            }
        }
        public override ImageSource IconImageSource { get { return InDoor.DvmInDoor.ImageSource; } }

        /// <summary>
        /// Returns point pairs, each pair one line of a ground symbol left of the body at
        /// mid-height, or an empty list when ground lines are hidden, so Update and GetCadEntities
        /// then draw nothing. With Height 40 the pairs are (0,20)-(-10,20) for the lead, then bars
        /// (-10,16)-(-10,24), (-12,17)-(-12,23) and (-14,18)-(-14,22), each bar 2 shorter than the
        /// last.
        /// </summary>
        protected List<Point> GetGNDLines()
        {
            if (!Services.WiringService.Instance.ShowGNDLine)
                return new List<Point>();
            Point p0 = new Point(0, Height / 2);
            Point p1 = new Point(p0.X - 10, p0.Y);
            Point p2 = new Point(p1.X, p1.Y - 4);
            Point p3 = new Point(p2.X, p1.Y + 4);
            Point p4 = new Point(p1.X - 2, p1.Y - 3);
            Point p5 = new Point(p1.X - 2, p1.Y + 3);
            Point p6 = new Point(p1.X - 4, p1.Y - 2);
            Point p7 = new Point(p1.X - 4, p1.Y + 2);
            return new List<Point> { p0, p1, p2, p3, p4, p5, p6, p7 };
        }
        
        public override void Update()
        {
            // Runs before the early return, so the region is refreshed even for a detached unit.
            UpdateRegion();

            // in case removed from parent
            if (Parent == null)
            {
                // A detached unit drops its shape references and draws nothing more; a later
                // Update with a parent rebuilds the shapes.
                Clear();
                return;
            }
            base.Update();

            // create icon image
            if (m_iconImage == null && IconImageSource != null)
            {
                // Created only once; if the icon source is null the image is skipped and tried
                // again on the next Update.
                m_iconImage = new Image
                {
                    Source = IconImageSource,
                    Width = Width,
                    Height = Height
                };
                m_iconImage.RenderTransform = new TranslateTransform
                {
                    X = 0,
                    Y = 0
                }; //normally no need to translate

                // add the canvas
                Board.Children.Add(m_iconImage);
            }

            // selection mark
            if (m_selectionMark == null)
            {
                // Created before OnIsSelectedChanged runs at the end of Update, which dereferences
                // it.
                m_selectionMark = new Rectangle
                {
                    Width = Width,
                    Height = Height,
                    Stroke = new SolidColorBrush(Services.WiringService.COLOR_INDOOR_BOARD),
                    StrokeThickness = LineThick
                };
                m_selectionMark.RenderTransform = new TranslateTransform
                {
                    X = 0,
                    Y = 0
                }; //normally no need to translate
                // add the canvas
                Board.Children.Add(m_selectionMark);
            }

            // draw ground
            if (m_gndLine != null && !Services.WiringService.Instance.ShowGNDLine)
            {
                // ShowGNDLine was turned off since the last draw, so the existing path is taken
                // off the board; when the setting is unchanged neither branch runs.
                Board.Children.Remove(m_gndLine);
                m_gndLine = null;
            }
            else if (m_gndLine == null && Services.WiringService.Instance.ShowGNDLine)
            {
                // ShowGNDLine was turned on: one figure is built per point pair from GetGNDLines.
                m_gndLine = new Path
                {
                    Stroke = new SolidColorBrush(Services.WiringService.COLOR_PW_LINE),
                    StrokeThickness = Services.WiringService.POWER_LINE_THICK
                };
                PathGeometry pg = new PathGeometry();
                m_gndLine.Data = pg;
                // draw ground
                List<Point> ps = GetGNDLines();
                // Steps by two over the pairs; eight points make four figures, and the Count - 1
                // bound keeps an odd trailing point from being read past the end.
                for (int i = 0; i < ps.Count - 1; i+=2)
                {
                    PathFigure pf = new PathFigure
                    {
                        StartPoint = ps[i],
                        Segments = {
                            new LineSegment(ps[i+1], true)
                        }
                    };
                    pg.Figures.Add(pf);
                }
                // add the canvas
                Board.Children.Add(m_gndLine);
            }

            // The EEV kit box sits 20 units left of the body and is vertically centred, with a
            // short line joining its right edge at local x -20 to the body's left edge at x 0.
            if (InDoor.OnePortEEVKit != null)
            {
                if (m_eevkit_box == null)
                {
                    m_eevkit_box = new Rectangle
                    {
                        Width = Services.WiringService.INDOOR_EEVKIT_WIDTH,
                        Height = Services.WiringService.INDOOR_EEVKIT_HEIGHT,
                        Stroke = new SolidColorBrush(Colors.Black),
                        StrokeThickness = Services.WiringService.POWER_LINE_THICK
                    };
                    // Example: kit width 30, kit height 20 and Height 40 give a top-left of (-50,
                    // 10), so the box spans x -50 to -20 and y 10 to 30.
                    m_eevkit_box.RenderTransform = new TranslateTransform
                    {
                        X = -Services.WiringService.INDOOR_EEVKIT_WIDTH - 20,
                        Y = (Height - Services.WiringService.INDOOR_EEVKIT_HEIGHT) / 2
                    };
                    Board.Children.Add(m_eevkit_box);
                }
                if ( m_eevkit_line == null)
                {
                    m_eevkit_line = new Line
                    {
                        X1 = -20,
                        Y1 = Height / 2,
                        X2 = 0,
                        Y2 = Height / 2,
                        Stroke = new SolidColorBrush(Colors.Black),
                        StrokeThickness = Services.WiringService.POWER_LINE_THICK
                    };
                    Board.Children.Add(m_eevkit_line);
                }
            }

            // update states
            OnIsSelectedChanged();
            // Labels and the number grid run last so their unions extend the region set above;
            // UpdateLabel also places the kit label and the description.
            UpdateLabel();
            UpdateNumberBox();
        }
        /// <summary>
        /// Resets the region to the bare body rectangle, discarding label and grid unions until the
        /// next Update adds them again.
        /// </summary>
        internal override void UpdateCadRegion()
        {
            base.UpdateCadRegion();

            m_region = new Rect
            {
                X = X,
                Y = Y,
                Width = Width,
                Height = Height
            };
        }
        /// <summary>
        /// Adds or removes the name and model text blocks to match Label0 and Label1, then stacks
        /// them to the right of the body with the bottom at the body's bottom edge: the model line
        /// below and the name directly above it.
        /// </summary>
        protected override void UpdateLabel()
        {
            // create or update text block
            if (Label0 != null)
            {
                if (m_label0 == null)
                {
                    m_label0 = new TextBlock
                    {
                        FontSize = Services.PipingService.INDOOR_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Left
                    };
                    Panel.SetZIndex(m_label0, 100);
                    Board.Children.Add(m_label0);
                }
            }
            else
            {
                if (m_label0 != null)
                    Board.Children.Remove(m_label0);
                m_label0 = null;
            }
            // create or update text block
            if (Label1 != null)
            {
                if (m_label1 == null)
                {
                    m_label1 = new TextBlock
                    {
                        FontSize = Services.WiringService.INDOOR_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Left
                    };
                    Panel.SetZIndex(m_label1, 100);
                    Board.Children.Add(m_label1);
                }
            }
            else
            {
                if (m_label1 != null)
                    Board.Children.Remove(m_label1);
                m_label1 = null;
            }
            // check label1 width
            Point p0_0 = new Point(Width + 2, Height);
            if (m_label1 != null)
            {
                string str = Label1;
                Size size = MeasureTextSize(str, Services.WiringService.INDOOR_LABEL_FONT_SIZE,
                    m_label1.FontFamily.GetTypefaces().First());
                // Pads the measured width by one font size so the text is not clipped.
                size.Width += Services.WiringService.INDOOR_LABEL_FONT_SIZE;
                m_label1.Text = str;
                m_label1.Width = size.Width;
                m_label1.Height = size.Height;
                // Example: Height 40 and a measured height of 12 put the model line's top at 28.
                Rect label_bound0 = new Rect
                {
                    X = p0_0.X,
                    Y = p0_0.Y - size.Height,
                    Width = size.Width,
                    Height = size.Height
                };
                m_label1.RenderTransform = new TranslateTransform(label_bound0.X, label_bound0.Y);
                // update bounding box
                label_bound0.X += X;
                label_bound0.Y += Y;
                m_region.Union(label_bound0);
            }
            // check label0 width
            if (m_label0 != null)
            {
                string str = Label0;
                Size size = MeasureTextSize(str, Services.WiringService.INDOOR_LABEL_FONT_SIZE,
                    m_label0.FontFamily.GetTypefaces().First());
                size.Width += Services.WiringService.INDOOR_LABEL_FONT_SIZE;
                m_label0.Text = str;
                m_label0.Width = size.Width;
                m_label0.Height = size.Height;
                // The name sits above the model line; with both 12 high and Height 40 its top
                // lands at 16, or at 28 when there is no model line.
                Rect label_bound1 = new Rect
                {
                    X = p0_0.X,
                    Y = p0_0.Y - ((m_label1 != null) ? m_label1.Height : 0) - size.Height,
                    Width = size.Width,
                    Height = size.Height
                };
                m_label0.RenderTransform = new TranslateTransform(label_bound1.X, label_bound1.Y);
                // update bounding box
                label_bound1.X += X;
                label_bound1.Y += Y;

                m_region.Union(label_bound1);
            }

            UpdateEEVKitLabel();
            UpdateDescBox();
        }
        
        /// <summary>
        /// Places the kit model text directly under the kit box: its left edge matches the box's
        /// left edge and its top equals the box's bottom, (Height + kit height) / 2, which is y 30
        /// for Height 40 and kit height 20. Returns early after removal, so nothing is measured for
        /// a missing label.
        /// </summary>
        private void UpdateEEVKitLabel()
        {
            // create or update text block
            if (Label2 != null)
            {
                if (m_label2 == null)
                {
                    m_label2 = new TextBlock
                    {
                        FontSize = Services.PipingService.INDOOR_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Left
                    };
                    // Z-index 10 keeps this below the name and model labels, which use 100.
                    m_label2.SetValue(Panel.ZIndexProperty, 10);
                    Board.Children.Add(m_label2);
                }
            }
            else
            {
                if (m_label2 != null)
                    Board.Children.Remove(m_label2);
                m_label2 = null;
                return;
            }
            // check label2 width
            string str = Label2;
            m_label2.Text = str;
            Point p0_0 = new Point
            {
                X = -Services.WiringService.INDOOR_EEVKIT_WIDTH - 20,
                Y = (Height + Services.WiringService.INDOOR_EEVKIT_HEIGHT) / 2
            };
            Size size = MeasureTextSize(str, Services.WiringService.INDOOR_LABEL_FONT_SIZE,
                m_label2.FontFamily.GetTypefaces().First());
            size.Width += Services.WiringService.INDOOR_LABEL_FONT_SIZE;

            Rect label_bound0 = new Rect
            {
                X = p0_0.X,
                Y = p0_0.Y,
                Width = size.Width,
                Height = size.Height
            };
            m_label2.RenderTransform = new TranslateTransform(label_bound0.X, label_bound0.Y);
            // update bounding box
            label_bound0.X += X;
            label_bound0.Y += Y;
            m_region.Union(label_bound0);
        }

        /// <summary>
        /// Lays a 2x2 grid above and left of the body origin and fills its cells. Corner names
        /// follow the sketch below: p0_1 is the midpoint of the top edge, p0_3 the midpoint of the
        /// left edge and p0_2 the centre, which are the top-left corners of the other three cells.
        /// </summary>
        protected virtual void UpdateNumberBox()
        {
            // 0 - 1
            // | \ |
            // 3 - 2
            Point p0, p1, p2, p3;
            GetNumberBoxCorners(out p0, out p1, out  p2, out p3);
            Point p0_1 = new Point((p0.X + p1.X) / 2, (p0.Y + p1.Y) / 2);
            Point p0_3 = new Point((p0.X + p3.X) / 2, (p0.Y + p3.Y) / 2);
            Point p0_2 = new Point(p0_1.X, p0_3.Y);
            // Example: cell size 10 by 8 with spans 5 and 3 gives corners (-25,-3) to (-5,13), a
            // 20 by 16 box that is offset by X and Y before it widens the region.
            Rect box_bound = new Rect
            {
                X = p0.X + X,
                Y = p0.Y + Y,
                Width = p1.X - p0.X,
                Height = p2.Y - p1.Y
            };
            m_region.Union(box_bound);

            // Addr 37 shows 3 and 7; RMC1 of 11 shows B because of the hex format.
            CreateNumberTextBlock(p0, (InDoor.Addr/ 10).ToString(), ref m_number0);
            CreateNumberTextBlock(p0_1, (InDoor.Addr % 10).ToString(), ref m_number1);
            CreateNumberTextBlock(p0_3, String.Format("{0:X}", InDoor.RMC1), ref m_number2);
            CreateNumberTextBlock(p0_2, String.Format("{0:X}", InDoor.RMC2), ref m_number3);

            // The outline is built only once; its corners come only from constants, so later calls
            // reuse it and just refresh the cell texts.
            if (m_numberBox == null)
            {
                m_numberBox = new Path
                {
                    Stroke = new SolidColorBrush(Services.WiringService.COLOR_INDOOR_BOARD),
                    StrokeThickness = 1
                };
                Board.Children.Add(m_numberBox);

                // A closed rectangle plus a vertical and a horizontal divider through the centre
                // form the four cells.
                PathFigure pf0 = new PathFigure
                {
                    StartPoint = p0,
                    IsClosed = true,
                    Segments = {
                        new LineSegment(p1,true),
                        new LineSegment(p2,true),
                        new LineSegment(p3,true)
                    }
                };
                PathFigure pf1 = new PathFigure
                {
                    StartPoint = new Point((p0.X + p1.X) / 2, p0.Y),
                    Segments = {
                        new LineSegment(new Point((p0.X+p1.X)/2, p2.Y),true)
                    }
                };
                PathFigure pf2 = new PathFigure
                {
                    StartPoint = new Point(p0.X, (p0.Y + p2.Y) / 2),
                    Segments = {
                        new LineSegment(new Point(p2.X, (p0.Y + p2.Y) / 2),true)
                    }
                };
                
                m_numberBox.Data = new PathGeometry
                {
                    Figures = { pf0, pf1, pf2 }
                };
            }
        }

        /// <summary>
        /// Removes the description block when desc is null or empty; otherwise creates it once and
        /// places it 2 units right of and 2 below the body's bottom-right corner, under the model
        /// line.
        /// </summary>
        protected void UpdateDescBox()
        {
            var str = InDoor.desc;
            if(String.IsNullOrEmpty(str))
            {
                if (m_desc_box != null)
                {
                    Board.Children.Remove(m_desc_box);
                    m_desc_box = null;
                }
                return;
            }
            // create or update text block
            if (m_desc_box == null)
            {
                m_desc_box = new TextBlock
                {
                    FontSize = Services.PipingService.INDOOR_LABEL_FONT_SIZE,
                    TextAlignment = TextAlignment.Left
                };
                m_desc_box.SetValue(Panel.ZIndexProperty, 10);
                Board.Children.Add(m_desc_box);
            }
            // check description width
            Size size = MeasureTextSize(str, Services.WiringService.INDOOR_LABEL_FONT_SIZE,
                m_desc_box.FontFamily.GetTypefaces().First());
            size.Width += Services.WiringService.INDOOR_LABEL_FONT_SIZE;
            m_desc_box.Text = str;
            m_desc_box.Width = size.Width;
            m_desc_box.Height = size.Height;
            Point p0_0 = new Point(Width + 2, Height + 2);
            Rect label_bound0 = new Rect
            {
                X = p0_0.X,
                Y = p0_0.Y,
                Width = size.Width,
                Height = size.Height
            };
            m_desc_box.RenderTransform = new TranslateTransform(label_bound0.X, label_bound0.Y);
        }
        /// <summary>
        /// Returns the grid corners in local coordinates, clockwise from top-left. The box is two
        /// cells wide and two cells tall, ends NUMBER_BOX_SPAN_H left of the body and starts
        /// NUMBER_BOX_SPAN_V above it. UpdateNumberBox and GetCadEntities share it, so the screen
        /// grid and the CAD grid match.
        /// </summary>
        protected void GetNumberBoxCorners(out Point p0, out Point p1, out Point p2, out Point p3)
        {
            double width = Services.WiringService.NUMBER_BOX_WIDTH * 2;
            double height = Services.WiringService.NUMBER_BOX_HEIGHT * 2;
            double hw = width / 2;
            double hh = height / 2;
            double dh = Services.WiringService.NUMBER_BOX_SPAN_H;
            double dv = Services.WiringService.NUMBER_BOX_SPAN_V;

            p0 = new Point
            {
                X = -(width + dh),
                Y = -dv
            };
            p1 = new Point
            {
                X = -dh,
                Y = -dv
            };
            p2 = new Point
            {
                X = p1.X,
                Y = p1.Y + height
            };
            p3 = new Point
            {
                X = p0.X,
                Y = p2.Y
            };
        }
        /// <summary>
        /// Creates the cell's text block on the first call through the ref parameter, so the
        /// caller's field keeps it, then sets its text and moves its top-left corner to p0. The
        /// block is sized to one cell and its text is centred, so the digit sits in the middle of
        /// the cell.
        /// </summary>
        protected void CreateNumberTextBlock(Point p0, String text, ref TextBlock text_block)
        {
            double width = Services.WiringService.NUMBER_BOX_WIDTH;
            double height = Services.WiringService.NUMBER_BOX_HEIGHT;

            if (text_block == null)
            {
                text_block = new TextBlock();
                text_block.Padding = new Thickness(2);
                text_block.TextAlignment = TextAlignment.Center;
                text_block.VerticalAlignment = VerticalAlignment.Center;
                Board.Children.Add(text_block);
            }
            // check text width
            double fontsize = Services.WiringService.INDOOR_NUMBER_FONT_SIZE;
            Size size = MeasureTextSize(text, fontsize,
                text_block.FontFamily.GetTypefaces().First());
            size.Width += fontsize;

            double center_x = p0.X;
            double center_y = p0.Y;

            text_block.Text = text;
            text_block.FontSize = fontsize;
            text_block.RenderTransform = new TranslateTransform(center_x, center_y);
            text_block.Width = width;
            text_block.Height = height;
        }
        /// <summary>
        /// After base cleanup, forgets the shapes held in this class's fields, so the null checks
        /// in Update rebuild them on the next call.
        /// </summary>
        public override void Clear()
        {
            base.Clear();

            m_iconImage = null;
            m_selectionMark = null;
            m_gndLine = null;

            m_eevkit_box = null;
            m_eevkit_line = null;

            m_numberBox = null;
            m_number0 = m_number1 = m_number2 = m_number3 = null;

            m_desc_box = null;
        }

        /// <summary>
        /// Red stroke while selected, board colour otherwise; m_selectionMark must already exist,
        /// which Update ensures before calling this.
        /// </summary>
        protected override void OnIsSelectedChanged()
        {
            m_selectionMark.StrokeThickness = LineThick;
            if (IsSelected)
                m_selectionMark.Stroke = new SolidColorBrush(Colors.Red);
            else
                m_selectionMark.Stroke = new SolidColorBrush(Services.WiringService.COLOR_INDOOR_BOARD);
        }
        /// <summary>
        /// Entering and leaving both pass the same selection rectangle to the shared hover helper.
        /// </summary>
        protected override void OnMouseEnter()
        {
            DefaultMarkIsOver(m_selectionMark);
        }
        protected override void OnMouseLeave()
        {
            DefaultMarkIsOver(m_selectionMark);
        }
        /// <summary>
        /// Places child presenters relative to the unit. The first remote goes
        /// INDOOR_REMOCON_SPAN_V below the body, and the second goes one REMOTE_HEIGHT plus that
        /// span further down, or takes the first slot when there is no first remote. Each remote
        /// presenter is matched by comparing its model with InDoor.Remote or InDoor.Remote2.
        /// </summary>
        internal override void UpdateLayout()
        {
            base.UpdateLayout();

            double remote_x = X + Services.WiringService.INDOOR_REMOCON_SPAN_H;
            double remote_0_y = Y + Height + Services.WiringService.INDOOR_REMOCON_SPAN_V;
            // Bottom edge of the first remote slot; the R companions are bottom-aligned to it when
            // they share that row.
            double remote_r_0_y = remote_0_y + Services.WiringService.REMOTE_HEIGHT;

            double remote_1_y = remote_r_0_y + Services.WiringService.INDOOR_REMOCON_SPAN_V;
            double remote_r_1_y = remote_1_y + Services.WiringService.REMOTE_HEIGHT;

            // translate children
            W_RemotePresenter remote_0 = Children.Where(o_ => o_ is W_RemotePresenter)
                .Cast<W_RemotePresenter>()
                .Where(o_ => o_.W_Remote == InDoor.Remote).FirstOrDefault();
            if (remote_0 != null)
            {
                remote_0.X = remote_x;
                remote_0.Y = remote_0_y;
            }
            W_RemotePresenter remote_1 = Children.Where(o_ => o_ is W_RemotePresenter)
                .Cast<W_RemotePresenter>()
                .Where(o_ => o_.W_Remote == InDoor.Remote2).FirstOrDefault();
            if (remote_1 != null)
            {
                remote_1.X = remote_x;
                remote_1.Y = remote_0_y;
                if (remote_0 != null)
                    remote_1.Y = remote_1_y;
            }
            W_RemoteRPresenter remote_r_0 = Children.OfType<W_RemoteRPresenter>()
                .Where(o_ => o_.RemoterR.num == 1).FirstOrDefault();
            W_RemoteRPresenter remote_r_1 = Children.OfType<W_RemoteRPresenter>()
                .Where(o_ => o_.RemoterR.num == 2).FirstOrDefault();
            // With two remotes, each R presenter sits 2 units left of its remote and is
            // bottom-aligned with it: num 1 beside the first remote and num 2 beside the second.
            if (remote_0 != null && remote_1 != null)
            {
                remote_r_0.X = remote_0.X - Services.WiringService.REMOTE_R_WIDTH - 2;
                remote_r_0.Y = remote_0.Y + remote_0.Height - Services.WiringService.REMOTE_R_HEIGHT;
                remote_r_1.X = remote_1.X - Services.WiringService.REMOTE_R_WIDTH - 2;
                remote_r_1.Y = remote_1.Y + remote_1.Height - Services.WiringService.REMOTE_R_HEIGHT;
            }
            else
            {
                // Otherwise both R presenters share the first row, side by side to its left; x
                // takes the slot next to the remote and y the slot further left.
                var x = remote_r_0;
                var y = remote_r_1;
                // Swaps so that R presenter num 2 takes the nearer slot when only the second
                // remote exists or R presenter num 1 has an empty label.
                if (remote_0 == null && remote_1 != null || string.IsNullOrEmpty(x.Label0))
                {
                    y = x;
                    x = remote_r_1;
                }
                
                x.X = remote_x - Services.WiringService.REMOTE_R_WIDTH - 2;
                x.Y = remote_r_0_y - Services.WiringService.REMOTE_R_HEIGHT;
                y.X = x.X - Services.WiringService.REMOTE_R_WIDTH - 2;
                y.Y = x.Y;
            }

            W_MTFCPresenter mtfc = Children.OfType<W_MTFCPresenter>().FirstOrDefault();
            if (mtfc != null)
            {
                // MTFC and WIFI sit to the right of the body; MTFC starts a quarter of its height
                // above the body's mid-line, and WIFI a quarter of its height above the body's
                // top.
                mtfc.X = X + Width + Services.WiringService.INDOOR_MTFC_SPAN_H;
                mtfc.Y = Y + Height/2 - mtfc.Height/4;
            }
            W_WIFIPresenter wifi = Children.OfType<W_WIFIPresenter>().FirstOrDefault();
            if (wifi != null)
            {
                wifi.X = X + Width + Services.WiringService.INDOOR_WIFI_SPAN_H;
                wifi.Y = Y - wifi.Height/4;
            }
        }

        /// <summary>
        /// Extends the base entity list with this unit's drawing in absolute coordinates: a WR_ID
        /// block over the stored bound, the address grid, the cell and description texts, the
        /// ground symbol and the EEV kit. Local points come from the same helpers used on screen
        /// and are shifted by X and Y.
        /// </summary>
        internal override List<CadEntity> GetCadEntities()
        {
            var list = base.GetCadEntities();
            // Starts a new list when the base returns none.
            if (list == null)
                list = new List<CadEntity>();

            // block for bound
            if (m_block_bound != null)
            {
                Rect bound = (Rect)m_block_bound;
                CadBlock node = new CadBlock
                {
                    Node = Node,
                    Block = "WR_ID",
                    Bound = m_block_bound.Value
                };
                list.Add(node);
            }

            // 0 - 1
            // | \ |
            // 3 - 2
            Point p0, p1, p2, p3;
            GetNumberBoxCorners(out p0, out p1, out p2, out p3);
            Point p0_1 = new Point((p0.X + p1.X) / 2, (p0.Y + p1.Y) / 2);
            Point p0_3 = new Point((p0.X + p3.X) / 2, (p0.Y + p3.Y) / 2);
            Point p0_2 = new Point(p0_1.X, p0_3.Y);
            Point p1_0 = new Point((p0.X + p1.X) / 2, p0.Y);
            Point p1_1 = new Point((p1_0.X), p2.Y);
            Point p2_0 = new Point(p0.X, (p0.Y + p2.Y) / 2);
            Point p2_1 = new Point(p1.X, (p2_0.Y));

            // Five points with p0 repeated close the outline; the next two polylines are the
            // centre dividers.
            list.Add(new CadPLine
            {
                Node = Node,
                Points = (new List<Point> { p0,p1,p2,p3,p0 }).Select(o_ => new Point(o_.X + X, o_.Y + Y)).ToList()
            });
            list.Add(new CadPLine
            {
                Node = Node,
                Points = (new List<Point> { p1_0, p1_1 }).Select(o_ => new Point(o_.X + X, o_.Y + Y)).ToList()
            });
            list.Add(new CadPLine
            {
                Node = Node,
                Points = (new List<Point> { p2_0, p2_1 }).Select(o_ => new Point(o_.X + X, o_.Y + Y)).ToList()
            });

            // Positions are read back from each text block's translation, and blocks not yet
            // created are skipped. The extra 2 units match the padding on the number blocks, and
            // the font size becomes the CAD text height.
            foreach (var o in new TextBlock[] { m_number0, m_number1, m_number2, m_number3, m_desc_box })
            {
                if (o == null)
                    continue;
                TranslateTransform txft = o.RenderTransform as TranslateTransform;
                CadText node = new CadText
                {
                    Node = Node,
                    Pos = new Point(txft.X + 2 + X, txft.Y + Y),
                    Text = o.Text,
                    Height = o.FontSize
                };
                list.Add(node);
            }

            // Same pairing as in Update: eight points give four lines, and none are made when
            // ground lines are hidden.
            var gndlines = GetGNDLines().Select(o_ => new Point(o_.X + X, o_.Y + Y)).ToList();
            for (int i = 0; i < gndlines.Count - 1; i += 2)
            {
                CadPLine node = new CadPLine
                {
                    Node = Node,
                    Points = new List<Point>{ gndlines[i], gndlines[i+1] }
                };
                list.Add(node);
            }
            // Rebuilds the kit box and connector in board coordinates; p_1.X works out to X - 20,
            // matching the on-screen line from local -20 to 0.
            if (InDoor.OnePortEEVKit != null)
            {
                Point p_0 = new Point
                {
                    X = X - Services.WiringService.INDOOR_EEVKIT_WIDTH - 20,
                    Y = Y + (Height - Services.WiringService.INDOOR_EEVKIT_HEIGHT) / 2
                };
                Point p_1 = new Point
                {
                    X = p_0.X + Services.WiringService.INDOOR_EEVKIT_WIDTH,
                    Y = p_0.Y
                };
                Point p_2 = new Point
                {
                    X = p_1.X,
                    Y = p_1.Y + Services.WiringService.INDOOR_EEVKIT_HEIGHT
                };
                Point p_3 = new Point
                {
                    X = p_0.X,
                    Y = p_2.Y
                };
                Point p__0 = new Point
                {
                    X = p_1.X,
                    Y = Y + Height / 2
                };
                Point p__1 = new Point
                {
                    X = X,
                    Y = Y + Height / 2
                };
                list.Add(new CadPLine
                {
                    Node = Node,
                    Points = new List<Point> { p_0, p_1, p_2, p_3, p_0 }
                });
                list.Add(new CadPLine
                {
                    Node = Node,
                    Points = new List<Point> { p__0, p__1 }
                });
            }
            return list;
        }
    }
}
