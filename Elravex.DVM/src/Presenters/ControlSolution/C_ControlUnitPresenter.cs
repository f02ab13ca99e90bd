/*
 * Draws a control unit on a board as a white outlined rectangle with its image, a model label
 * above it, and optional boxes below it for a hex control number and per-port channel numbers; it
 * also exports the same shapes as CAD entities. Update builds each visual lazily the first time
 * its field is null and adds it to Board. Shape geometry is built at the origin and placed with a
 * TranslateTransform relative to the node. GetCadEntities rebuilds the box outlines in board
 * coordinates by adding X and Y, and reads text positions back from those transforms. Clear drops
 * every cached visual, so the next Update creates fresh ones.
 */
using Elravex.DVM.Models.ControlSolution;
using Elravex.DVM.Services;
using Core.Views.Presenters;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Elravex.DVM.CAD;

namespace Elravex.DVM.Presenters.ControlSolution
{
    [XElementPresenterAttribute]
    public class C_ControlUnitPresenter : C_NodePresenter
    {
        /// <summary>
        /// Outline rectangle; its stroke shows selection, and OnIsSelectedChanged does nothing
        /// until it exists.
        /// </summary>
        Rectangle m_rectangle;

        Path m_numBox;
        TextBlock m_numText;

        Path m_channelBox;
        /// <summary>
        /// One text block per parent port, indexed by channel number.
        /// </summary>
        TextBlock[] m_channelText;

        Image m_image;
        public override System.Windows.Media.ImageSource IconImageSource
        {
            // Uses the control unit's own image when it has one, otherwise the base icon.
            get
            {
                if (Node.DvmControlUnit.ImageSource != null)
                    return Node.DvmControlUnit.ImageSource;
                return base.IconImageSource;
            }
        }

        public C_ControlUnit ControlUnit => Node as C_ControlUnit;

        /// <summary>
        /// Takes the base width only when image-rate sizing is on and an icon exists; otherwise the
        /// fixed central-control width is used.
        /// </summary>
        public override double Width => UseImageRate && IconImageSource != null //icon rate
            ? base.Width
            : ControlSolutionService.CENTRAL_CONTROL_WIDTH;

        public override double Height => ControlSolutionService.CENTRAL_CONTROL_HEIGHT;


        public override Rect BoundingBox
        {
            // The region is computed lazily, so the first query after it is emptied triggers
            // UpdateRegion.
            get
            {
                if (m_region.IsEmpty)
                    UpdateRegion();
                return m_region;
            }
        }

        /// <summary>
        /// Shows the unit's Model when the node is a C_ControlUnit, otherwise the base label.
        /// </summary>
        public override string Label0 => ControlUnit == null
            ? base.Label0
            : ControlUnit.Model;

        /// <summary>
        /// Starts from the grid cell's region but replaces its size with this presenter's Width and
        /// Height, then copies the origin into X and Y so drawing and CAD export share it.
        /// </summary>
        public override void UpdateRegion()
        {
            m_region = CellRegion;
            m_region.Width = Width;
            m_region.Height = Height;
            X = m_region.X;
            Y = m_region.Y;
        }

        public override void Update()
        {
            // The region must be refreshed first so Width, Height, X and Y are current for the
            // shapes and bounds set below.
            UpdateRegion();
            base.Update();

            if (m_rectangle == null)
            {
                m_rectangle = new Rectangle
                {
                    Width = Width,
                    Height = Height,
                    Fill = new SolidColorBrush(Colors.White),
                    Stroke = new SolidColorBrush(WiringService.COLOR_OUDOOR_BOARD),
                    StrokeThickness = 1,
                };
                // Added before the image, so the image is drawn on top of the white fill.
                Board.Children.Add(m_rectangle);
            }

            if (m_image == null)
            {
                m_image = new Image
                {
                    Width = Width - 2,
                    Height = Height - 2,
                    Source = Node.DvmControlUnit.ImageSource
                };
                // The image is shrunk by 2 and shifted by 1 so it sits inside the 1-pixel outline
                // instead of covering it.
                m_image.RenderTransform = new TranslateTransform(1, 1);
                Board.Children.Add(m_image);
            }

            // Hit bounds in board coordinates, e.g. X=100, Y=50 with a 120x60 node gives the rect
            // (100,50)-(220,110).
            m_block_bound = new Rect(X, Y, Width, Height);

            // Called only after the rectangle exists, since the handler returns early when it is
            // null.
            OnIsSelectedChanged();

            //update number
            UpdateNumber();
            UpdateChannelBox();
        }

        /// <summary>
        /// Creates or removes the label depending on whether Label0 is null, then places it just
        /// above the node's top-left corner.
        /// </summary>
        protected override void UpdateLabel()
        {
            //update label
            if (Label0 != null)
            {
                if (m_label0 == null)
                {
                    m_label0 = new TextBlock { FontSize = ControlSolutionService.LABEL_FONT_SIZE, TextAlignment = TextAlignment.Left };
                    // Z-index 10 keeps the label above the rectangle and image.
                    m_label0.SetValue(Panel.ZIndexProperty, 10);
                    Board.Children.Add(m_label0);
                }
            }
            else
            {
                if (m_label0 != null)
                    Board.Children.Remove(m_label0);
                m_label0 = null;
            }

            var pt = new Point(0, -2);
            {
                //position
                if (m_label0 != null)
                {
                    //content
                    var text = Label0;
                    // The first typeface of the label's font is used for measuring, and one font
                    // size of padding is added to the width.
                    var textSize = MeasureTextSize(text, ControlSolutionService.LABEL_FONT_SIZE, m_label0.FontFamily.GetTypefaces().First());
                    textSize.Width += ControlSolutionService.LABEL_FONT_SIZE;

                    ////update text
                    m_label0.Text = text;

                    //layout
                    m_label0.Width = textSize.Width;
                    m_label0.Height = textSize.Height;
                    // Y is the text height above -2, so the label's bottom edge sits 2 units above
                    // the node; e.g. a height of 14 gives Y = -16.
                    var r = new Rect
                    {
                        X = pt.X,
                        Y = pt.Y - textSize.Height,

                        Width = textSize.Width,
                        Height = textSize.Height,
                    };
                    m_label0.RenderTransform = new TranslateTransform(r.X, r.Y);
                }
            }
        }

        void UpdateNumber()
        {
            // Nothing is drawn unless the unit allows editing its number.
            if (!ControlUnit.EditNumber)
                return;

            var boxW = ControlSolutionService.NUMBER_BOX_WIDTH;
            var boxH = ControlSolutionService.NUMBER_BOX_HEIGHT;
            var spanV = ControlSolutionService.NODE_NUMBERBOX_SPAN;
            // Centres the box horizontally under the node with a gap of spanV below its bottom
            // edge.
            var boxO = new Point((Width - boxW) / 2, Height + spanV);
            var boxR = new Rect(boxO.X, boxO.Y, boxW, boxH);
            if (m_numBox == null)
            {
                m_numBox = new Path
                {
                    Stroke = new SolidColorBrush(Colors.Black),
                    StrokeThickness = 0.5,
                };

                // Closed four-corner outline drawn from the origin; the transform below moves it
                // into place.
                var geo = new PathGeometry();
                m_numBox.Data = geo;
                var pt0 = new Point(0, 0);
                var pt1 = new Point(0, boxH);
                var pt2 = new Point(pt1.X + boxW, pt1.Y);
                var pt3 = new Point(pt2.X, pt0.Y);
                geo.Figures.Add(new PathFigure
                {
                    IsClosed = true,
                    StartPoint = pt0,
                    Segments =
                    {
                        new LineSegment(pt1,true),
                        new LineSegment(pt2,true),
                        new LineSegment(pt3,true)
                    },
                });
                m_numBox.RenderTransform = new TranslateTransform(boxO.X, boxO.Y);
                Board.Children.Add(m_numBox);
            }

            // The control number is shown in hexadecimal, e.g. 26 becomes "1A".
            var text = $"{ControlUnit.ControlNumber:X}";

            if (m_numText == null)
            {
                m_numText = new TextBlock();
                m_numText.FontSize = ControlSolutionService.LABEL_FONT_SIZE;
                m_numText.FontFamily = new FontFamily("Arial");
                m_numText.VerticalAlignment = VerticalAlignment.Center;
                m_numText.TextAlignment = TextAlignment.Center;
                // The text block is made one font size wider and 2 taller than the measured text,
                // then shifted so its centre matches the box's centre; e.g. a 20-wide box and a
                // 26-wide block move X left by 3.
                var textSize = MeasureTextSize(text, ControlSolutionService.LABEL_FONT_SIZE, m_numText.FontFamily.GetTypefaces().First());
                textSize.Width += ControlSolutionService.LABEL_FONT_SIZE;
                textSize.Height += 2;
                boxR.X -= (textSize.Width - boxR.Width) / 2;
                boxR.Y -= (textSize.Height - boxR.Height) / 2;
                m_numText.Width = textSize.Width;
                m_numText.Height = textSize.Height;
                // The position is fixed when the block is created; later calls only change its
                // text.
                m_numText.RenderTransform = new TranslateTransform(boxR.X, boxR.Y);
                Board.Children.Add(m_numText);
            }
            // Runs on every Update, so a changed control number is shown without rebuilding the
            // block.
            m_numText.Text = text;
        }

        void UpdateChannelBox()
        {
            // Skipped when channel numbers are hidden or there are no parent ports.
            if (!ControlUnit.ShowChannelNumber || ControlUnit.ParentPortCount < 1)
                return;

            var portCount = ControlUnit.ParentPortCount;
            var boxW = ControlSolutionService.NUMBER_BOX_WIDTH;
            var boxH = ControlSolutionService.NUMBER_BOX_HEIGHT;
            var spanV = ControlSolutionService.NODE_NUMBERBOX_SPAN;
            // One box cell per port side by side; e.g. 3 ports with a 20-wide cell give a 60-wide
            // strip centred under the node.
            var w = boxW * ControlUnit.ParentPortCount;
            var boxO = new Point((Width - w) / 2, Height + spanV);
            var boxR = new Rect(boxO.X, boxO.Y, w, boxH);
            if (m_channelBox == null)
            {
                m_channelBox = new Path
                {
                    Stroke = new SolidColorBrush(Colors.Black),
                    StrokeThickness = 0.5,
                };

                var geo = new PathGeometry();
                m_channelBox.Data = geo;
                var pt0 = new Point(0, 0);
                var pt1 = new Point(0, boxH);
                var pt2 = new Point(pt1.X + w, pt1.Y);
                var pt3 = new Point(pt2.X, pt0.Y);
                geo.Figures.Add(new PathFigure
                {
                    IsClosed = true,
                    StartPoint = pt0,
                    Segments =
                    {
                        new LineSegment(pt1,true),
                        new LineSegment(pt2,true),
                        new LineSegment(pt3,true)
                    },
                });
                // Adds portCount-1 vertical dividers at multiples of the cell width, e.g. x=20 and
                // x=40 for 3 ports.
                for (int i = 1; i < portCount; i++)
                {
                    geo.Figures.Add(new PathFigure
                    {
                        StartPoint = new Point(boxW * i, 0),
                        Segments =
                        {
                            new LineSegment(new Point(boxW * i, boxH),true),
                        },
                    });
                }
                m_channelBox.RenderTransform = new TranslateTransform(boxO.X, boxO.Y);
                Board.Children.Add(m_channelBox);
            }

            // The array length and the labels are fixed from the port count at creation; later
            // calls do not rebuild them.
            if (m_channelText == null)
            {
                m_channelText = new TextBlock[portCount];
                for (int i = 0; i < portCount; i++)
                {
                    m_channelText[i] = new TextBlock();
                    m_channelText[i].FontSize = ControlSolutionService.LABEL_FONT_SIZE;
                    m_channelText[i].FontFamily = new FontFamily("Arial");
                    m_channelText[i].VerticalAlignment = VerticalAlignment.Center;
                    m_channelText[i].TextAlignment = TextAlignment.Center;
                    // Channels are labelled from 0 to portCount-1.
                    var itext = i.ToString();
                    var textSize = MeasureTextSize(itext, ControlSolutionService.LABEL_FONT_SIZE, m_channelText[i].FontFamily.GetTypefaces().First());
                    textSize.Width += ControlSolutionService.LABEL_FONT_SIZE;
                    textSize.Height += 2;
                    // Each label is centred on its own cell, using the same padding rule as the
                    // number text.
                    boxR = new Rect(boxO.X + boxW * i, boxO.Y, boxW, boxH);
                    boxR.X -= (textSize.Width - boxR.Width) / 2;
                    boxR.Y -= (textSize.Height - boxR.Height) / 2;
                    m_channelText[i].Text = itext;
                    m_channelText[i].Width = textSize.Width;
                    m_channelText[i].Height = textSize.Height;
                    m_channelText[i].RenderTransform = new TranslateTransform(boxR.X, boxR.Y);
                    Board.Children.Add(m_channelText[i]);
                }
            }
        }

        protected override void OnMouseEnter()
        {
            // The outline rectangle is used as the hover mark on both enter and leave.
            DefaultMarkIsOver(m_rectangle);
            base.OnMouseEnter();
        }

        protected override void OnMouseLeave()
        {
            DefaultMarkIsOver(m_rectangle);
            base.OnMouseLeave();
        }

        protected override void OnIsSelectedChanged()
        {
            if (m_rectangle == null)
                return;
            base.OnIsSelectedChanged();
            // The thickness is reset to 1 on every change; only the stroke colour differs, red
            // when selected.
            m_rectangle.StrokeThickness = 1;
            if (IsSelected)
            {
                m_rectangle.Stroke = new SolidColorBrush(Colors.Red);
            }
            else
            {
                m_rectangle.Stroke = new SolidColorBrush(WiringService.COLOR_OUDOOR_BOARD);
            }
        }

        public override void Clear()
        {
            // Only the references are dropped here; because each visual is built only when its
            // field is null, the next Update creates new ones.
            m_rectangle = null;

            m_image = null;
            m_numText = null;
            m_numBox = null;
            
            m_channelBox = null;
            m_channelText = null;
            base.Clear();
        }


        protected override bool CanMoveDown()
        {
            // Moving is decided and carried out by the control unit model; the presenter only
            // forwards.
            return ControlUnit.CanMoveDown();
        }

        protected override bool CanMoveUp()
        {
            return ControlUnit.CanMoveUp();
        }

        protected override void OnMoveDn()
        {
            ControlUnit.MoveDn();
        }

        protected override void OnMoveUp()
        {
            ControlUnit.MoveUp();
        }

        internal override List<CadEntity> GetCadEntities()
        {
            // A null result from the base is replaced with an empty list, so entities can always
            // be added.
            var r = base.GetCadEntities();
            if (r == null)
                r = new List<CadEntity>();

            var textList = new List<TextBlock>();
            var boxW = ControlSolutionService.NUMBER_BOX_WIDTH;
            var boxH = ControlSolutionService.NUMBER_BOX_HEIGHT;
            var spanV = ControlSolutionService.NODE_NUMBERBOX_SPAN;
            if (m_numBox != null)
            {
                //draw block
                Point pt0, pt1, pt2, pt3;
                // Same layout as UpdateNumber, but offset by X and Y into board coordinates; the
                // point list ends with pt0 again to close the polyline.
                pt0 = new Point((Width - boxW) / 2 + X, Height + spanV + Y);
                pt1 = new Point(pt0.X, pt0.Y + boxH);
                pt2 = new Point(pt1.X + boxW, pt1.Y);
                pt3 = new Point(pt2.X, pt0.Y);

                r.Add(new CadPLine
                {
                    Node = Node,
                    Points = new List<Point>() { pt0, pt1, pt2, pt3, pt0 },
                });
            }

            if (m_channelBox != null)
            {
                // Uses the current port count, so the exported strip and dividers match the
                // on-screen ones only while that count is unchanged.
                var portCount = ControlUnit.ParentPortCount;
                var w = boxW * portCount;
                //draw block
                Point pt0, pt1, pt2, pt3;
                pt0 = new Point((Width - w) / 2 + X, Height + spanV + Y);
                pt1 = new Point(pt0.X, pt0.Y + boxH);
                pt2 = new Point(pt1.X + w, pt1.Y);
                pt3 = new Point(pt2.X, pt0.Y);

                r.Add(new CadPLine
                {
                    Node = Node,
                    Points = new List<Point>() { pt0, pt1, pt2, pt3, pt0 },
                });

                // Each divider is a two-point polyline, matching the vertical lines in the
                // on-screen geometry.
                for (int i = 1; i < portCount; i++)
                {
                    r.Add(new CadPLine
                    {
                        Node = Node,
                        Points = new List<Point>() { new Point(pt0.X + boxW * i, pt0.Y), new Point(pt0.X + boxW * i, pt0.Y + boxH) },
                    });
                }
            }


            if (m_numText != null)
                textList.Add(m_numText);

            
            if (m_channelText != null)
                textList.AddRange(m_channelText);

            foreach (var tb in textList)
            {
                // Text positions come from each block's own transform plus the node origin, with 2
                // added to X; the font size becomes the CAD text height.
                var trans = tb.RenderTransform as TranslateTransform;
                r.Add(new CadText()
                {
                    Node = Node,
                    Pos = new Point(trans.X + 2 + X, trans.Y + Y),
                    Text = tb.Text,
                    Height = tb.FontSize,
                });
            }
            // Base entities come first, then box outlines, dividers and texts.
            return r;
        }
    }
}
