/*
 * Draws an outdoor unit on a wiring board and turns the same drawing into CAD entities.
 * OutDoor.HasModules picks one of two modes: a dashed, tinted container sized by the virtual
 * ModulesContainerBox, or an icon with a thin selection border, an ACC box joined by a slashed
 * wire, and up to three labels. Update recomputes m_region first, and the label methods then union
 * their text rectangles into it in board coordinates. Visuals are created lazily once and reused,
 * while the address box's outline points and digit text blocks are kept so GetCadEntities can
 * replay them, shifted by X and Y.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Linq;

using Elravex.DVM.CAD;
using Elravex.DVM.Datas;
using Elravex.DVM.Layouts;
using Elravex.DVM.Models.Wiring;
using Elravex.DVM.Services;

using Core.Views.Presenters;

namespace Elravex.DVM.Presenters.Wiring
{
    [XElementPresenter]
    public class W_OutDoorPresenter : W_NodePresenter
    {

        /// <summary>
        /// Null when Element is not a W_OutDoor; IconImageSource is the only member in this class
        /// that checks for that.
        /// </summary>
        public W_OutDoor OutDoor
        {
            get { return Element as W_OutDoor; }
        }

        public override double Width
        {
            get { return WiringService.OUTDOOR_WIDTH; }
        }

        public override double Height
        {
            get { return WiringService.OUTDOOR_HEIGHT; }
        }

        /// <summary>
        /// Recomputes only while m_region is Rect.Empty; otherwise returns the region as
        /// UpdateRegion and the label unions last left it.
        /// </summary>
        public override Rect BoundingBox
        {
            get
            {
                if(m_region.IsEmpty)
                    UpdateRegion();
                return m_region;
            }
        }

        public override string Label0
        {
            get { return OutDoor.DvmData.Name; }
        }

        public override string Label1
        {
            get { return OutDoor.DvmOutDoor.Model; }
        }

        /// <summary>
        /// ACC text appears only for units without modules that have a non-empty ACC; a null value
        /// here also makes UpdateAcc skip the ACC box and wire.
        /// </summary>
        public override string Label2
        {
            get
            {
                if(OutDoor.HasModules)
                    return null;
                else if(string.IsNullOrEmpty(OutDoor.DvmOutDoor.ACC))
                    return null;
                return OutDoor.DvmOutDoor.ACC;
            }
        }

        public override ImageSource IconImageSource
        {
            get
            {
                if(OutDoor == null || OutDoor.DvmOutDoor == null)
                    return null;
                return OutDoor.DvmOutDoor.ImageSource;
            }
        }

        #region Layout

        /// <summary>
        /// In module mode the region comes from ModulesContainerBox and the presenter moves to its
        /// origin; otherwise it is a fixed outdoor-sized rectangle at the current X and Y.
        /// </summary>
        public override void UpdateRegion()
        {
            if(OutDoor.HasModules)
            {
                m_region = ModulesContainerBox();
                X = m_region.X;
                Y = m_region.Y;
            }
            else
            {
                m_region = new Rect
                {
                    X = X,
                    Y = Y,
                    Width = Width,
                    Height = Height
                };
            }
        }

        /// <summary>
        /// With w = count × (module width + span) and h = module height + WIRE_V_LEN_0, the box
        /// adds a 10% margin on each side: for w = 300 and h = 100 it spans (-30, -10) to (330,
        /// 110). Calling it also moves the presenter's X and Y to that origin. Zero modules give a
        /// zero-size box at (0, 0).
        /// </summary>
        public virtual Rect ModulesContainerBox()
        {
            int count = OutDoor.WireLayout.Modules.Count;
            // calculate region
            double span = WiringService.OUTDOOR_MODULE_SPAN;
            double v_margin = WiringService.OUTDOOR_MODULE_VERT_MARGIN;
            double module_width = WiringService.OUTDOOR_MODULE_WIDTH;
            double module_height = WiringService.OUTDOOR_MODULE_HEIGHT;
            double w = (module_width + span) * count;
            double h = module_height + WiringService.WIRE_V_LEN_0;
            Rect region = new Rect
            {
                X = -w * 0.1,
                Y = -h * 0.1,
                Width = w * 1.2,
                Height = h * 1.2
            };
            X = region.X;
            Y = region.Y;
            return region;
        }

        #endregion

        /// <summary>
        /// Does nothing once the element is disposed. The region must be current before
        /// base.Update, and a ZOrder of -5 keeps a module container behind the other elements.
        /// </summary>
        public override void Update()
        {
            if(OutDoor.IsDisposed)
                return;
            UpdateRegion();
            if(OutDoor.HasModules)
                ZOrder = -5;
            base.Update();

            if(OutDoor.HasModules)
            {
                // show module container
                ShowModuleContainer();
                UpdateAddressBox();
            }
            else
            {
                // show image
                if(m_iconImage == null && IconImageSource != null)
                {
                    // Created only once and only when an image source exists; a later change of
                    // image source does not replace it.
                    m_iconImage = new System.Windows.Controls.Image
                    {
                        Source = IconImageSource,
                        Width = Width,
                        Height = Height
                    };
                    m_iconImage.RenderTransform = new TranslateTransform(0, 0);
                    Board.Children.Add(m_iconImage);
                }
                
                // In the non-module mode this thin border doubles as the selection mark;
                // OnIsSelectedChanged below sets its colour and hides it until the unit is
                // selected.
                if(m_selectionMark == null)
                {
                    m_selectionMark = new Rectangle
                    {
                        Width = Width,
                        Height = Height,
                        Stroke = new SolidColorBrush(WiringService.COLOR_OUDOOR_BOARD),
                        StrokeThickness = 1,
                    };
                    if(OutDoor.HasModules)
                        m_selectionMark.Visibility = Visibility.Visible;
                    m_selectionMark.RenderTransform = new TranslateTransform(0, 0);
                    Board.Children.Add(m_selectionMark);
                }

                UpdateAcc();
                UpdateAddressBox();
                OnIsSelectedChanged();
            }
        }

        private System.Windows.Controls.Image m_iconImage;

        /// <summary>
        /// Shared by both modes: the dashed module container, or the thin border around the icon,
        /// whichever Update created first.
        /// </summary>
        protected Rectangle m_selectionMark;

        private Rectangle m_acc_box;

        private Path m_acc_line;

        private Path m_addrBox;

        /// <summary>
        /// Places the ACC box OUTDOOR_ACC_SPAN to the right of the unit with its top at Height/2 −
        /// 10. A horizontal wire runs from the unit's centre to the box's left edge, and slash
        /// marks from W_PowerLinePresenter.GetSlashLines are drawn at the middle of the span. Both
        /// visuals are built once.
        /// </summary>
        void UpdateAcc()
        {
            if(Label2 == null)
                return;
            if(m_acc_box == null)
            {
                m_acc_box = new Rectangle
                {
                    Width = WiringService.ACC_WIDTH,
                    Height = WiringService.ACC_HEIGHT,
                    Stroke = new SolidColorBrush(WiringService.COLOR_ACC_BOARD),
                    StrokeThickness = 1,
                };
                m_acc_box.RenderTransform = new TranslateTransform(Width + WiringService.OUTDOOR_ACC_SPAN, Height / 2 - 10);
                Board.Children.Add(m_acc_box);
            }
            if(m_acc_line == null)
            {
                m_acc_line = new Path
                {
                    Stroke = new SolidColorBrush(WiringService.COLOR_WIRE),
                    StrokeThickness = WiringService.WIRE_THICK,
                };
                var geo = new PathGeometry();
                var figure = new PathFigure
                {
                    StartPoint = new Point(Width / 2, Height / 2),
                    Segments =
                    {
                        new LineSegment(new Point(Width + WiringService.OUTDOOR_ACC_SPAN, Height / 2), true)
                    }
                };
                geo.Figures.Add(figure);
                m_acc_line.Data = geo;

                // slash lines
                var middlePoint = new Point(Width + WiringService.OUTDOOR_ACC_SPAN / 2, Height / 2);
                var slashPoints = W_PowerLinePresenter.GetSlashLines(new List<Point> { middlePoint }, 2, true);

                // Slash points are consumed in pairs, each pair forming one stroke; an odd
                // trailing point is ignored.
                for(int i = 0; i + 1 < slashPoints.Count; i += 2)
                {
                    var p1 = slashPoints[i];
                    var p2 = slashPoints[i + 1];
                    var fig = new PathFigure
                    {
                        StartPoint = p1,
                        IsClosed = true,
                        Segments =
                        {
                            new LineSegment(p2, true)
                        }
                    };
                    geo.Figures.Add(fig);
                }

                Board.Children.Add(m_acc_line);
                // A Z-index of −1 puts the wire under the sibling icon, so the part that starts at
                // the unit's centre is covered.
                Canvas.SetZIndex(m_acc_line, -1);
            }
        }

        /// <summary>
        /// Order matters: Label1 supplies the anchor point and its own height, which Label0 uses to
        /// stack directly above it; Label2 is placed independently.
        /// </summary>
        protected override void UpdateLabel()
        {
            Point p0;
            UpdateLabel1(out p0);
            UpdateLabel0(p0);
            UpdateLabel2();
        }

        /// <summary>
        /// Adds, keeps or removes the text block to match Label1. The anchor is the bottom-left
        /// corner just right of the unit (Width + 3, Height), or of the module region in module
        /// mode. The measured width is padded by one font size, and the text's bottom edge sits on
        /// the anchor's y.
        /// </summary>
        private void UpdateLabel1(out Point loc)
        {
            if(Label1 != null)
            {
                if(m_label1 == null)
                {
                    m_label1 = new TextBlock
                    {
                        FontSize = WiringService.INDOOR_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Left,
                    };
                    Board.Children.Add(m_label1);
                }
            }
            else
            {
                if(m_label1 != null)
                    Board.Children.Remove(m_label1);
                m_label1 = null;
            }

            loc = new Point(Width + 3, Height);
            if(OutDoor.HasModules)
            {
                loc = new Point(m_region.Width + 3, m_region.Height);
            }
            if(m_label1 != null)
            {
                string txt = Label1;
                Size size = MeasureTextSize(txt, WiringService.INDOOR_LABEL_FONT_SIZE, m_label1.FontFamily.GetTypefaces().First());
                size.Width += WiringService.INDOOR_LABEL_FONT_SIZE;
                // Set Text Block
                m_label1.Text = txt;
                m_label1.Width = size.Width;
                m_label1.Height = size.Height;
                // Calculate Bounding Box
                Rect region = new Rect
                {
                    X = loc.X,
                    Y = loc.Y - size.Height,
                    Width = size.Width,
                    Height = size.Height
                };
                // Update Text Block Transform
                m_label1.RenderTransform = new TranslateTransform(region.X, region.Y);
                // Update Region
                region.X += X;
                region.Y += Y;
                m_region.Union(region);
            }
        }

        /// <summary>
        /// Sits at the same x as Label1, with its bottom at Label1's top; for example, a 12-high
        /// Label1 at anchor y = Height puts Label0's bottom at Height − 12. Without Label1 it takes
        /// Label1's slot, and a Z-index of 10 keeps it above other board children.
        /// </summary>
        private void UpdateLabel0(Point loc)
        {
            if(Label0 != null)
            {
                if(m_label0 == null)
                {
                    m_label0 = new TextBlock
                    {   
                        FontSize = WiringService.INDOOR_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Left,
                    };
                    m_label0.SetValue(Canvas.ZIndexProperty, 10);
                    Board.Children.Add(m_label0);
                }
            }
            else
            {
                if(m_label0 != null)
                    Board.Children.Remove(m_label0);
                m_label0 = null;
            }

            if(m_label0 != null)
            {
                string txt = Label0;
                Size size = MeasureTextSize(txt, WiringService.INDOOR_LABEL_FONT_SIZE, m_label0.FontFamily.GetTypefaces().First());
                size.Width += WiringService.INDOOR_LABEL_FONT_SIZE;
                // Set Text Block
                m_label0.Text = txt;
                m_label0.Width = size.Width;
                m_label0.Height = size.Height;
                // Calculate Bounding Box
                Rect region = new Rect
                {
                    X = loc.X,
                    Y = loc.Y - size.Height - (m_label1 != null ? m_label1.Height : 0),
                    Width = size.Width,
                    Height = size.Height
                };
                // Update Text Block Transform
                m_label0.RenderTransform = new TranslateTransform(region.X, region.Y);
                // Update Region
                region.X += X;
                region.Y += Y;
                m_region.Union(region);
            }
        }

        /// <summary>
        /// Anchored at (Width + OUTDOOR_ACC_SPAN, Height/2 + 10): the ACC box's left edge, 20 units
        /// below the box's top. Label2 is null in module mode, so this only ever runs beside an ACC
        /// box.
        /// </summary>
        private void UpdateLabel2()
        {
            if(Label2 != null)
            {
                if(m_label2 == null)
                {
                    m_label2 = new TextBlock
                    {
                        FontSize = WiringService.INDOOR_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Left,
                    };
                    Board.Children.Add(m_label2);
                }
            }
            else
            {
                if(m_label2 != null)
                    Board.Children.Remove(m_label2);
                m_label2 = null;
            }

            var loc = new Point(Width + WiringService.OUTDOOR_ACC_SPAN, Height / 2 + 10);
            if(m_label2 != null)
            {
                string txt = Label2;
                Size size = MeasureTextSize(txt, WiringService.INDOOR_LABEL_FONT_SIZE, m_label2.FontFamily.GetTypefaces().First());
                size.Width += WiringService.INDOOR_LABEL_FONT_SIZE;
                // Set Text Block
                m_label2.Text = txt;
                m_label2.Width = size.Width;
                m_label2.Height = size.Height;
                // Calculate Bounding Box
                Rect region = new Rect
                {
                    X = loc.X,
                    Y = loc.Y,
                    Width = size.Width,
                    Height = size.Height
                };
                // Update Text Block Transform
                m_label2.RenderTransform = new TranslateTransform(region.X, region.Y);
                // Update Region
                region.X += X;
                region.Y += Y;
                m_region.Union(region);
            }
        }

        /// <summary>
        /// Recomputes the region, which also moves X and Y. The container rectangle takes the
        /// region's size only when it is first created: a 2-on, 2-off gray dashed outline over a
        /// translucent pale blue fill.
        /// </summary>
        private void ShowModuleContainer()
        {
            m_region = ModulesContainerBox();
            if(m_selectionMark == null)
            {
                m_selectionMark = new Rectangle
                {
                    Width = m_region.Width,
                    Height = m_region.Height,
                    Stroke = new SolidColorBrush(Colors.Gray),
                    StrokeDashArray = new DoubleCollection(new double[] { 2, 2 }),
                    Fill = new SolidColorBrush(Color.FromArgb(100, 220, 220, 255)),
                    StrokeThickness = 1,
                };
                Board.Children.Add(m_selectionMark);
            }
        }

        /// <summary>
        /// Expects m_selectionMark to exist already, which Update guarantees in both modes. The
        /// mark turns red when selected and is always visible in module mode; in icon mode it is
        /// shown only while selected.
        /// </summary>
        protected override void OnIsSelectedChanged()
        {
            if(IsSelected)
                m_selectionMark.Stroke = new SolidColorBrush(Colors.Red);
            else
                m_selectionMark.Stroke = new SolidColorBrush(WiringService.COLOR_OUDOOR_BOARD);

            if(IsSelected || OutDoor.HasModules)
                m_selectionMark.Visibility = Visibility.Visible;
            else
                m_selectionMark.Visibility = Visibility.Hidden;
        }

        protected override void OnMouseEnter()
        {
            DefaultMarkIsOver(m_selectionMark);
        }

        protected override void OnMouseLeave()
        {
            DefaultMarkIsOver(m_selectionMark);
        }

        #region Cad Entity

        /// <summary>
        /// In module mode the block bound is cleared so GetCadEntities draws the container polyline
        /// instead of a block.
        /// </summary>
        internal override void UpdateCadRegion()
        {
            base.UpdateCadRegion();

            if(OutDoor.HasModules)
            {
                m_block_bound = null;
            }
        }

        /// <summary>
        /// Module mode adds the container as a closed polyline that repeats its first corner.
        /// Otherwise the power-line count picks a block name (2, 3 or 4 lines); with no match the
        /// block bound is drawn as a rectangle, and without a bound nothing is drawn. Either entity
        /// is inserted at the front of the list. ACC entities, address digits and address boxes
        /// follow, all shifted by X and Y into board coordinates.
        /// </summary>
        internal override List<CadEntity> GetCadEntities()
        {
            List<CadEntity> result = base.GetCadEntities() ?? new List<CadEntity>();

            if(OutDoor.HasModules)
            {
                // add Border
                Rect region = ModulesContainerBox();
                var cadPLine = new CadPLine
                {
                    Node = this.Node,
                    Points = new List<Point>
                    {
                        region.TopLeft,
                        region.TopRight,
                        region.BottomRight,
                        region.BottomLeft,
                        region.TopLeft,
                    }
                };
                result.Add(cadPLine);
            }
            else
            {
                string blockName = "";
                switch(OutDoor.DvmOutDoor.PowerLineCount)
                {
                    case 2:
                        blockName = "WR_OD_LN";
                        break;
                    case 3:
                        blockName = "WR_OD_RST";
                        break;
                    case 4:
                        blockName = "WR_OD_RSTN";
                        break;
                    default:
                        break;
                }
                if(m_block_bound != null)
                {
                    if(!string.IsNullOrEmpty(blockName))
                    {
                        var block = new CadBlock
                        {
                            Node = this.Node,
                            Block = blockName,
                            Bound = m_block_bound.Value
                        };
                        result.Insert(0, block);
                    }
                    else
                    {
                        var bound = m_block_bound.Value;
                        var cadPLine = new CadPLine
                        {
                            Node = this.Node,
                            Points = new List<Point>
                            {
                                new Point(bound.Left, bound.Top),
                                new Point(bound.Left, bound.Bottom),
                                new Point(bound.Right, bound.Bottom),
                                new Point(bound.Right, bound.Top),
                                new Point(bound.Left, bound.Top),
                            }
                        };
                        result.Insert(0, cadPLine);
                    }
                }
            }
            // add Texts
            AddAccEntities(result);
            var texts = m_numberTexts.ToList();
            foreach(var text in texts)
            {
                // CreateNumberTextBlock always gives each number text block a TranslateTransform,
                // which is read back here; the extra 2 in x equals the blocks' padding.
                var translate = text.RenderTransform as TranslateTransform;
                CadText t = new CadText
                {
                    Node = this.Node,
                    Pos = new Point(translate.X + 2 + X, translate.Y + Y),
                    Height = text.FontSize,
                    Text = text.Text,
                };
                result.Add(t);
            }
            // add boxes
            foreach(var pathp in m_numberboxPathList)
            {
                var points = pathp.Select(o_ => new Point(o_.X + X, o_.Y + Y)).ToList();
                var cadPLine = new CadPLine
                {
                    Node = this.Node,
                    Points = points
                };
                result.Add(cadPLine);
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the ACC box, its wire and its slash strokes in board coordinates, but only when
        /// UpdateAcc has created the on-screen box. The box is centred vertically on Height/2, and
        /// the wire here starts at the unit's right edge, X + Width, rather than at its centre.
        /// </summary>
        void AddAccEntities(List<CadEntity> result)
        {
            if(m_acc_box != null)
            {   
                // current position
                double cx = X + Width;
                double cy = Y;
                // new position
                double px = cx + WiringService.OUTDOOR_ACC_SPAN;
                double py = cy;

                var cadPLine = new CadPLine
                {
                    Node = this.Node,
                    Points = new List<Point>
                    {
                        new Point(px, py + Height / 2 - WiringService.ACC_HEIGHT / 2),
                        new Point(px, py + Height / 2 + WiringService.ACC_HEIGHT / 2),
                        new Point(px + WiringService.ACC_WIDTH, py + Height/ 2 + WiringService.ACC_HEIGHT / 2),
                        new Point(px + WiringService.ACC_WIDTH, py + Height/ 2 - WiringService.ACC_HEIGHT / 2),
                        new Point(px, py + Height / 2 - WiringService.ACC_HEIGHT / 2),
                    }
                };
                result.Add(cadPLine);

                var cadLine = new CadPLine
                {
                    Points =
                {
                    new Point(cx, cy + Height / 2),
                    new Point(cx + WiringService.OUTDOOR_ACC_SPAN, cy + Height / 2)
                }
                };
                result.Add(cadLine);

                // slash lines
                var middlePoint = new Point(cx + WiringService.OUTDOOR_ACC_SPAN / 2, cy + Height / 2);
                var slashPoints = W_PowerLinePresenter.GetSlashLines(new List<Point> { middlePoint }, 2, true);

                // Same pairwise reading of slash points as in UpdateAcc, with each pair becoming
                // its own two-point polyline.
                for(int i = 0; i < slashPoints.Count - 1; i += 2)
                {
                    Point start = slashPoints[i];
                    Point end = slashPoints[i + 1];

                    result.Add(new CadPLine
                    {
                        Node = this.Node,
                        Points =
                    {
                        start,
                        end
                    }
                    });
                }
            }
        }

        #region Address Box

        /// <summary>
        /// Digit text blocks for the address: index 0 holds the tens and index 1 the units, and
        /// both are reused across updates.
        /// </summary>
        List<TextBlock> m_numberTexts = new List<TextBlock>();

        /// <summary>
        /// Outline and divider points of the address box in local coordinates; cleared and refilled
        /// by every UpdateAddressBox.
        /// </summary>
        List<List<Point>> m_numberboxPathList = new List<List<Point>>();

        /// <summary>
        /// Runs only when the address is shown. The box is two cells wide and sits left of the
        /// local origin: with NUMBER_BOX_WIDTH = 10 it spans x from −21 to −1, leaving a gap before
        /// the unit. A fresh PathGeometry and the cleared path list keep repeated calls from piling
        /// up shapes.
        /// </summary>
        private void UpdateAddressBox()
        {
            if(!OutDoor.ShowAddress)
                return;
            if(m_addrBox == null)
            {
                m_addrBox = new Path
                {
                    Stroke = new SolidColorBrush(WiringService.COLOR_MARERIAL_BOARD),
                    StrokeThickness = 1,
                };
                Board.Children.Add(m_addrBox);
            }
            double width = WiringService.NUMBER_BOX_WIDTH * 2;
            double height = WiringService.NUMBER_BOX_HEIGHT;
            double spanH = WiringService.NUMBER_BOX_SPAN_H;
            double spanV = WiringService.NUMBER_BOX_SPAN_V;
            // Create Path
            var data = new PathGeometry();
            m_addrBox.Data = data;
            m_numberboxPathList.Clear();
            // Set Location
            double dy = 0;
            double dx = -WiringService.NUMBER_BOX_WIDTH * 2.1;
            Point p0 = new Point(dx, dy);
            Point p1 = new Point(dx + width, dy);
            Point p2 = new Point(p1.X, dy + height);
            Point p3 = new Point(p0.X, p2.Y);
            Point pc = new Point((p0.X + p1.X) / 2, (p0.Y + p1.Y) / 2);

            AddNumberBox(data, ref p0, ref p1, ref p2, ref p3);
            // The left cell shows Address / 10 and the right cell, starting at the top midpoint,
            // shows Address % 10; for an integer address of 37 that gives "3" and "7", and for 123
            // it gives "12" and "3".
            CreateNumberTextBlock(p0, (OutDoor.Address / 10).ToString(), 0);
            CreateNumberTextBlock(pc, (OutDoor.Address % 10).ToString(), 1);
        }

        /// <summary>
        /// Adds a closed rectangle p0→p1→p2→p3 and a vertical divider from the top midpoint to the
        /// bottom midpoint, which splits it into two cells. The same points are stored for CAD,
        /// with the outline closed by repeating p0.
        /// </summary>
        private void AddNumberBox(PathGeometry data, ref Point p0, ref Point p1, ref Point p2, ref Point p3)
        {
            Point pc = new Point((p0.X + p1.X) / 2, (p0.Y + p1.Y) / 2);
            Point pv = new Point((p2.X + p3.X) / 2, (p2.Y + p3.Y) / 2);
            PathFigure figure = new PathFigure
            {
                StartPoint = p0,
                IsClosed = true,
                Segments =
                        {
                            new LineSegment(p1, true),
                            new LineSegment(p2, true),
                            new LineSegment(p3, true),
                        }
            };
            PathFigure figurev = new PathFigure
            {
                StartPoint = pc,
                Segments =
                        {
                            new LineSegment(pv, true)
                        }
            };
            data.Figures.Add(figure);
            data.Figures.Add(figurev);

            // Save for CAD Generation
            List<Point> pointlist = new List<Point>
            {
                p0, p1, p2, p3, p0
            };
            List<Point> linelist = new List<Point> { pc, pv };
            m_numberboxPathList.Add(pointlist);
            m_numberboxPathList.Add(linelist);
        }

        /// <summary>
        /// Reuses the text block at index when one exists; otherwise it appends a new one, so
        /// callers must ask for index 0 before index 1. Each block is one cell wide and high,
        /// centres its 6-point text, and uses automatic line height (NaN).
        /// </summary>
        private void CreateNumberTextBlock(Point p0, string text, int index)
        {
            double width = WiringService.NUMBER_BOX_WIDTH;
            double height = WiringService.NUMBER_BOX_HEIGHT;
            TextBlock t = index < m_numberTexts.Count ? m_numberTexts[index] : null;
            if(t == null)
            {
                t = new TextBlock();
                t.Padding = new Thickness(2);
                t.TextAlignment = TextAlignment.Center;
                t.LineHeight = Double.NaN;
                t.VerticalAlignment = VerticalAlignment.Center;
                m_numberTexts.Add(t);
                Board.Children.Add(t);
            }
            t.Text = text;
            t.FontSize = 6;
            t.RenderTransform = new TranslateTransform(p0.X, p0.Y);
            t.Width = width;
            t.Height = height;
        }

        #endregion

        #endregion
    }
}
