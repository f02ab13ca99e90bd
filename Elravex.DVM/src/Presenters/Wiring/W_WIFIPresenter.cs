/*
 * Draws a WIFI node of the wiring diagram: an icon, a bordered rectangle, a name label, and a 2x2
 * number box to the right whose lower-left cell shows the indoor unit's WIFI_RMC in hexadecimal.
 * Update creates each visual the first time it is needed and reuses it afterwards; Clear drops the
 * references so the next Update builds them again. GetNumberBoxCorners is shared by
 * UpdateNumberBox and GetCadEntities, so the drawn box and the exported box have the same
 * geometry. Visual coordinates are local to the node, and the CAD export adds X and Y to turn them
 * into canvas coordinates.
 */
using Core.Documents;
using Core.Views;
using Core.Views.Presenters;
using Elravex.DVM.CAD;
using Elravex.DVM.Models.Wiring;
using Elravex.DVM.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace Elravex.DVM.Presenters.Wiring {
    [XElementPresenter]
    public class W_WIFIPresenter : W_NodePresenter {

        /// <summary>
        /// m_rectangle is the border and m_iconImage is the icon. Both are added to Board once and
        /// kept until Clear.
        /// </summary>
        Rectangle m_rectangle;
        Image m_iconImage;

        /// <summary>
        /// The outline and dividers of the number box, plus one text block per cell: 0 is top-left,
        /// 1 top-right, 2 bottom-left and 3 bottom-right.
        /// </summary>
        protected Path m_numberBox;
        protected TextBlock m_number0;
        protected TextBlock m_number1;
        protected TextBlock m_number2;
        protected TextBlock m_number3;

        /// <summary>
        /// Multiplies the box size and the cell font size. It starts at 1.
        /// </summary>
        double box_scale = 1;

        /// <summary>
        /// A static field, so every WIFI presenter uses the same stroke width.
        /// </summary>
        static double LineThick = 0.5;

        public W_WIFIPresenter() : base() {
            ZOrder = 8;
        }


        public Models.Wiring.W_WIFI WIFI {
            get {
                return this.Node as Models.Wiring.W_WIFI;
            }
        }

        /// <summary>
        /// Returns null unless the parent presenter is an indoor unit, and a null value makes
        /// UpdateLabel remove the label. Otherwise it returns the text before the first '/' of the
        /// indoor unit's wifi string, so "A1/B2" gives "A1".
        /// </summary>
        public override string Label0 {
            get {
                if (Parent is W_InDoorPresenter == false) return null;
                else return WIFI.InDoor.DvmInDoor.wifi.Split('/').FirstOrDefault();
            }
        }

        public override double Width {
            get {
                return WiringService.WIFI_WIDTH;
            }
        }

        public override double Height {
            get {
                return WiringService.WIFI_HEIGHT;
            }
        }

        /// <summary>
        /// Under an indoor unit, the icon comes from that unit's DvmInDoor; otherwise the base icon
        /// is used.
        /// </summary>
        public override ImageSource IconImageSource {
            get {
                if (Parent is W_InDoorPresenter) {
                    var inDoor = (Parent.Node as Models.Wiring.W_InDoor);
                    return inDoor.DvmInDoor.WIFIImageSource;
                } else
                    return base.IconImageSource;
            }
        }


        public override void Update() {
            base.Update();

            // If there is no icon source yet, nothing is created, and a later Update creates the
            // icon once a source appears.
            if (m_iconImage == null && IconImageSource != null) {
                m_iconImage = new Image() {
                    Source = IconImageSource,
                    Width = this.Width,
                    Height = this.Height
                };
                m_iconImage.RenderTransform = new TranslateTransform() {
                    X = 0, Y = 0
                };

                Board.Children.Add(m_iconImage);
            }

            if (m_rectangle == null) {
                m_rectangle = new Rectangle() {
                    Width = this.Width,
                    Height = this.Height,
                    Stroke = new SolidColorBrush(WiringService.COLOR_WIFI_BOARD),
                    StrokeThickness = LineThick
                };

                Board.Children.Add(m_rectangle);
            }


            // The rectangle's translation is reset on every update, not only when the rectangle is
            // created.
            m_rectangle.RenderTransform = new TranslateTransform() {
                X = 0, 
                Y = 0
            };

            UpdateNumberBox();

            UpdateLabel();
        }

        internal override void UpdateCadRegion() {
            base.UpdateCadRegion();

            // Covers only the board itself. UpdateNumberBox unions the number box's area into this
            // region.
            m_region = new Rect() { X = X, Y = Y, Width = Width, Height = Height };
        }

        /// <summary>
        /// Label0 sits just right of the board, at x = Width + 2. Its y is Height - (text height -
        /// 4); for example, height 20 and text height 16 give y = 8. The width is padded by one
        /// font size.
        /// </summary>
        protected override void UpdateLabel() {
            if (Label0 != null) {
                if (m_label0 == null) {
                    m_label0 = new TextBlock() {
                        FontSize = PipingService.INDOOR_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Left
                    };

                    // Z-index 10 keeps the labels above the icon and the rectangle, which keep the
                    // default of 0.
                    m_label0.SetValue(Panel.ZIndexProperty, 10);
                    Board.Children.Add(m_label0);
                }

            }
            else {
                // Removing the label from Board when its text becomes null keeps old text from
                // staying on screen.
                if (m_label0 != null) Board.Children.Remove(m_label0);
                m_label0 = null;
            }

            Point p0 = new Point() {
                X = Width + 2,
                Y = Height,
            };

            if (m_label0 != null) {
                string text = this.Label0;
                var text_block = m_label0;

                var size = MeasureTextSize(text, WiringService.INDOOR_LABEL_FONT_SIZE, text_block.FontFamily.GetTypefaces().First());
                size.Width += WiringService.INDOOR_LABEL_FONT_SIZE;

                text_block.Text = text;
                text_block.Width = size.Width;
                text_block.Height = size.Height;

                p0.Y -= size.Height - 4;


                text_block.RenderTransform = new TranslateTransform(p0.X, p0.Y);
            }



            // Label1 comes from the base class and is right-aligned against the node's origin: x =
            // -width, y = 0, with 2 added to the measured height.
            if (Label1 != null) {
                if (m_label1 == null) {
                    m_label1 = new TextBlock() {
                        FontSize = PipingService.INDOOR_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Left
                    };

                    m_label1.SetValue(Panel.ZIndexProperty, 10);
                    Board.Children.Add(m_label1);
                }

            }
            else {
                if (m_label1 != null) Board.Children.Remove(m_label1);
                m_label1 = null;
            }

            p0 = new Point() {
                X = 0,
                Y = 0
            };


            if (m_label1 != null) {
                string text = this.Label1;
                var text_block = m_label1;

                var size = MeasureTextSize(text, WiringService.INDOOR_LABEL_FONT_SIZE, text_block.FontFamily.GetTypefaces().First());
                size.Width += WiringService.INDOOR_LABEL_FONT_SIZE;
                size.Height += 2;

                text_block.Text = text;
                text_block.Width = size.Width;
                text_block.Height = size.Height;

                p0.X -= size.Width;

                text_block.RenderTransform = new TranslateTransform(p0.X, p0.Y);
            }

        }

        public override void Clear() {
            base.Clear();

            m_rectangle = null;
            m_iconImage = null;

            m_numberBox = null;
            m_number0 = m_number1 = m_number2 = m_number3 = null;
        }

        /// <summary>
        /// Selection resets the stroke width and turns the border red; when unselected, the board
        /// colour is used.
        /// </summary>
        protected override void OnIsSelectedChanged() {
            m_rectangle.StrokeThickness = LineThick;

            if (IsSelected) m_rectangle.Stroke = new SolidColorBrush(Colors.Red);
            else            m_rectangle.Stroke = new SolidColorBrush(WiringService.COLOR_MTFC_BOARD);
        }

        /// <summary>
        /// Both entering and leaving call the same helper with the border rectangle.
        /// </summary>
        protected override void OnMouseEnter() {
            DefaultMarkIsOver(m_rectangle);
        }

        protected override void OnMouseLeave() {
            DefaultMarkIsOver(m_rectangle);
        }

        /// <summary>
        /// The outline is exported as a closed five-point polyline only when WIFI.Block is null.
        /// The number box is exported as its outer rectangle, a vertical divider (p4-p5) and a
        /// horizontal divider (p6-p7), all shifted by X and Y.
        /// </summary>
        internal override List<CadEntity> GetCadEntities() {
            var entities = base.GetCadEntities() ?? new List<CadEntity>();

            if (WIFI.Block == null) {
                var rect = Rect;
                
                var entity = new CadPLine() {
                    Node = Node,
                    Points = new List<Point>() {
                        rect.TopLeft,    rect.TopRight,
                        rect.BottomRight, rect.BottomLeft,
                        rect.TopLeft,
                    }
                };

                entities.Add(entity);
            }

            GetNumberBoxCorners(out Point p0, out Point p1, out Point p2, out Point p3);
            Point p01 = new Point((p0.X + p1.X) / 2, (p0.Y + p1.Y) / 2);
            Point p02 = new Point((p0.X + p3.X) / 2, (p0.Y + p3.Y) / 2);
            Point p03 = new Point(p01.X, p02.Y);

            Point p4 = new Point((p0.X + p1.X) / 2, p0.Y),
                  p5 = new Point(p4.X, p2.Y) ;

            Point p6 = new Point(p0.X, (p0.Y + p2.Y) / 2),
                  p7 = new Point(p1.X, p6.Y);

            entities.Add(new CadPLine() {
                Node = Node,
                Points = new List<Point>() { p0, p1, p2, p3, p0 }
            .Select(o_ => new Point(o_.X + X, o_.Y + Y)).ToList(),
            });

            entities.Add(new CadPLine() {
                Node = Node,
                Points = new List<Point>() { p4, p5 }
            .Select(o_ => new Point(o_.X + X, o_.Y + Y)).ToList(),
            });

            entities.Add(new CadPLine() {
                Node = Node,
                Points = new List<Point>() { p6, p7 }
            .Select(o_ => new Point(o_.X + X, o_.Y + Y)).ToList()
            });


            TextBlock[] array = new TextBlock[] {
                m_number0, m_number1, m_number2, m_number3,
            };

            // Only cells with text become CAD text. Each is placed at its block's translation plus
            // X/Y, nudged 2 units right to match the block's padding, with the font size used as
            // text height.
            foreach(var text_block in array) {
                if (text_block == null || string.IsNullOrEmpty(text_block.Text)) continue;

                // The cast relies on CreateNumberTextBlock always setting a TranslateTransform.
                var xform = text_block.RenderTransform as TranslateTransform;
                
                var entity = new CadText() {
                    Node = Node,
                    Pos = new Point(xform.X + 2 + X, xform.Y + Y),
                    Text = text_block.Text,
                    Height = text_block.FontSize,
                };

                entities.Add(entity);
            }

            return entities;
        }
        /// <summary>
        /// The cell origins are the corner p0 (top-left), the top-edge midpoint p01 (top-right),
        /// the left-edge midpoint p02 (bottom-left) and the centre p03 (bottom-right). The cell
        /// texts are refreshed on every call, but the path geometry is built only on the first
        /// call.
        /// </summary>
        protected virtual void UpdateNumberBox() {
            GetNumberBoxCorners(out Point p0, out Point p1, out Point p2, out Point p3);
            Point p01 = new Point((p0.X + p1.X) / 2, (p0.Y + p1.Y) / 2);
            Point p02 = new Point((p0.X + p3.X) / 2, (p0.Y + p3.Y) / 2);
            Point p03 = new Point(p01.X, p02.Y);

            var box_rect = new Rect() {
                X = p0.X + X, Y = p0.Y + Y,
                Width  = p1.X - p0.X,
                Height = p2.Y - p1.Y,
            };

            // Adds the box's canvas rectangle to the node's region.
            m_region.Union(box_rect);

            CreateNumberTextBlock(p0, "", ref m_number0);
            CreateNumberTextBlock(p01, "", ref m_number1);
            // "{0:X}" gives uppercase hexadecimal, so a WIFI_RMC of 26 shows as "1A".
            CreateNumberTextBlock(p02, string.Format("{0:X}", WIFI.InDoor.WIFI_RMC), ref m_number2);
            CreateNumberTextBlock(p03, "", ref m_number3);

            if (m_numberBox == null) {
                m_numberBox = new Path() {
                    Stroke = new SolidColorBrush(WiringService.COLOR_INDOOR_BOARD),
                    StrokeThickness = 1,
                };
                Board.Children.Add(m_numberBox);

                // fig1 is the closed outer frame, fig2 the vertical centre line and fig3 the
                // horizontal centre line.
                var fig1 = new PathFigure() {
                    StartPoint = p0,
                    IsClosed   = true,
                    Segments = {
                        new LineSegment(p1, true),
                        new LineSegment(p2, true),
                        new LineSegment(p3, true),
                    }
                };

                var fig2 = new PathFigure() {
                    StartPoint = new Point((p0.X + p1.X) / 2, p0.Y),
                    Segments = {
                        new LineSegment(new Point((p0.X + p1.X) / 2, p2.Y), true),
                    }
                };

                var fig3 = new PathFigure() {
                    StartPoint = new Point(p0.X, (p0.Y + p2.Y) / 2),
                    Segments = {
                        new LineSegment(new Point(p2.X, (p0.Y + p2.Y) / 2), true),
                    }
                };

                m_numberBox.Data = new PathGeometry() {
                    Figures = { fig1, fig2, fig3 }
                };
            }

        }

        /// <summary>
        /// The box is two cells wide and two cells tall. Its corners run p0 top-left, p1 top-right,
        /// p2 bottom-right and p3 bottom-left, starting span_h right of the board and span_v above
        /// it. For example, with cell 10x8, spans 3 and 4 and board width 20, the corners are
        /// (23,-4), (43,-4), (43,12) and (23,12).
        /// </summary>
        protected void GetNumberBoxCorners(out Point p0, out Point p1, out Point p2, out Point p3) {
            var width  = WiringService.NUMBER_BOX_WIDTH  * 2 * box_scale;
            var height = WiringService.NUMBER_BOX_HEIGHT * 2 * box_scale;
            var half_width  = width  / 2;
            var half_height = height / 2;

            var span_h = WiringService.NUMBER_BOX_SPAN_H;
            var span_v = WiringService.NUMBER_BOX_SPAN_V;

            var board_width = WiringService.WIFI_WIDTH;

            p0 = new Point() {
                X = board_width + span_h,
                Y = -span_v
            };

            p1 = new Point() {
                X = p0.X + width,
                Y = -span_v
            };
                            
            p2 = new Point() {
                X = p1.X, 
                Y = p1.Y + height,
            };

            p3 = new Point() {
                X = p0.X,
                Y = p2.Y
            };
            
        }

        /// <summary>
        /// Creates the block and adds it to Board on the first call only. Every call then sets the
        /// text, the scaled font size, the size of one cell, and a translation to the given cell
        /// corner.
        /// </summary>
        protected void CreateNumberTextBlock(Point p0, string text, ref TextBlock text_block) {
            var width  = WiringService.NUMBER_BOX_WIDTH  * box_scale;
            var height = WiringService.NUMBER_BOX_HEIGHT * box_scale;

            if (text_block == null) {
                text_block = new TextBlock();
                text_block.Padding = new Thickness(2);
                text_block.TextAlignment = TextAlignment.Center;
                text_block.VerticalAlignment = VerticalAlignment.Center;

                Board.Children.Add(text_block);
            }

            double font_size = WiringService.INDOOR_NUMBER_FONT_SIZE * box_scale;

            Size size = MeasureTextSize(text, font_size, text_block
                .FontFamily.GetTypefaces()
                .First()
            );

            size.Width += font_size;

            var translate = new TranslateTransform() {
                X = p0.X,
                Y = p0.Y,
            };

            text_block.Text       = text;
            text_block.FontSize   = font_size;
            text_block.RenderTransform = translate;
            text_block.Width      = width;
            text_block.Height     = height;

        }

    }
}
