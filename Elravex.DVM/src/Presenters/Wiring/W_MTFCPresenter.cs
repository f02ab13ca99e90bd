/*
 * Draws a W_MTFC wiring node on the Board as a fixed-size box, using the WiringService MTFC width
 * and height. The box has an optional icon image, a bordered rectangle and up to two text labels.
 * Update builds the image and the rectangle once, then refreshes the labels on each call. Clear
 * drops those references so the next Update builds new ones. When the node sits inside a
 * W_InDoorPresenter, its label text and icon come from that indoor unit's DvmInDoor data.
 * Selection turns the border red, and GetCadEntities adds a closed outline when the MTFC has no
 * Block.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Elravex.DVM;
using Elravex.DVM.Models.Wiring;
using Elravex.DVM.CAD;
using Elravex.DVM.Services;

using Core.Views.Presenters;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Elravex.DVM.Presenters.Wiring
{
    [XElementPresenter]
    public class W_MTFCPresenter : W_NodePresenter
    {
        public W_MTFCPresenter()
        {
            ZOrder=8;
        }
        public W_MTFC MTFC { get { return Node as W_MTFC; } }
        public override string Label0
        {
            get
            {
                if (!(Parent is W_InDoorPresenter)) return null;
                // Outside an indoor presenter there is no label. Otherwise the label is the part
                // of the indoor's mtfc text before the first '/': "A/B" gives "A", and text
                // without a slash is returned whole.
                return this.MTFC.InDoor.DvmInDoor.mtfc.Split(new char[] { '/' }).FirstOrDefault();
            }
        }
        public override double Width
        {
            get
            {
                return WiringService.MTFC_WIDTH;
            }
        }
        public override double Height
        {
            get
            {
                return WiringService.MTFC_HEIGHT;
            }
        }

        static double LineThick = 0.5;
        Rectangle m_rectangle;
        Image m_iconImage;

        /// <summary>
        /// Inside an indoor presenter, the icon comes from the parent indoor's data rather than
        /// from the base presenter.
        /// </summary>
        public override ImageSource IconImageSource
        {
            get
            {
                if (Parent is W_InDoorPresenter)
                {
                    var indoor = Parent.Node as W_InDoor;
                    return indoor.DvmInDoor.MTFCImageSource;
                }
                return base.IconImageSource;
            }
        }
        public override void Update()
        {
            base.Update();

            // The image is created only once, and only if a source exists at that moment. A source
            // that appears later is picked up only after Clear.
            if (m_iconImage == null && IconImageSource != null)
            {
                m_iconImage = new Image()
                {
                    Source = IconImageSource,
                    Width = Width,
                    Height = Height,
                };
                m_iconImage.RenderTransform = new TranslateTransform()
                {
                    X = 0,
                    Y = 0,
                };
                Board.Children.Add(m_iconImage);
            }

            if (m_rectangle == null)
            {
                m_rectangle = new Rectangle()
                {
                    Width = Width,
                    Height = Height,
                    Stroke = new SolidColorBrush(WiringService.COLOR_MTFC_BOARD),
                    StrokeThickness = LineThick,
                };
                // The rectangle's ZIndex of 0 is below the labels' 10, so labels draw over the
                // border. The image, also at the default 0, is added earlier and therefore sits
                // under the rectangle.
                m_rectangle.SetValue(Canvas.ZIndexProperty, 0);
                Board.Children.Add(m_rectangle);
            }

            // The rectangle is placed again at the Board origin on every Update.
            m_rectangle.RenderTransform = new TranslateTransform()
            {
                X = 0,
                Y = 0,
            };
            UpdateLabel();

        }
        internal override void UpdateCadRegion()
        {
            base.UpdateCadRegion();
            // Set after the base call, so the region is always the node's X and Y with the fixed
            // MTFC size, whatever the base computed.
            m_region = new Rect()
            {
                X = X,
                Y = Y,
                Width = Width,
                Height = Height,
            };
        }
        /// <summary>
        /// Creates, positions or removes the two labels to match Label0 and Label1. A label whose
        /// text becomes null is taken off the Board.
        /// </summary>
        protected override void UpdateLabel()
        {
            if (Label0 != null)
            {
                if (m_label0 == null)
                {
                    m_label0 = new TextBlock()
                    {
                        FontSize = PipingService.INDOOR_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Left,
                    };
                    m_label0.SetValue(Canvas.ZIndexProperty, 10);
                    Board.Children.Add(m_label0);
                }
            }
            else
            {
                if (m_label0 != null) Board.Children.Remove(m_label0);
                m_label0 = null;
            }

            // Label0 sits 2 units right of the box with its bottom aligned to the box bottom. With
            // a Height of 20 and a text height of 12, its Y is 8.
            Point xy = new Point(Width + 2, Height);
            if (m_label0 != null)
            {
                string t;
                Size size;
                t = Label0;
                size = MeasureTextSize(t, WiringService.INDOOR_LABEL_FONT_SIZE, m_label0.FontFamily.GetTypefaces().First());
                // Padding by one font size keeps the text from being clipped by the measured
                // width.
                size.Width += WiringService.INDOOR_LABEL_FONT_SIZE;
                m_label0.Text = t;
                m_label0.Width = size.Width;
                m_label0.Height = size.Height;
                xy.Y -= size.Height;
                m_label0.RenderTransform = new TranslateTransform(xy.X, xy.Y);
            }

            if (Label1 != null)
            {
                if (m_label1 == null)
                {
                    m_label1 = new TextBlock()
                    {
                        FontSize =PipingService.INDOOR_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Left,
                    };
                    m_label1.SetValue(Canvas.ZIndexProperty, 10);
                    Board.Children.Add(m_label1);
                }
            }
            else
            {
                if (m_label1 != null) Board.Children.Remove(m_label1);
                m_label1 = null;
            }
            // Label1 is top-aligned at Y 0 and shifted left by its full padded width, so it ends
            // at the box's left edge.
            xy = new Point(0, 0);
            if (m_label1 != null)
            {
                string t;
                Size size;
                t = Label1;
                size = MeasureTextSize(t, WiringService.INDOOR_LABEL_FONT_SIZE, m_label1.FontFamily.GetTypefaces().First());
                size.Width += WiringService.INDOOR_LABEL_FONT_SIZE;
                size.Height += 2;
                m_label1.Text = t;
                m_label1.Width = size.Width;
                m_label1.Height = size.Height;
                xy.X -= size.Width;
                m_label1.RenderTransform = new TranslateTransform(xy.X, xy.Y);
            }
        }

        /// <summary>
        /// Only the references are dropped here. Clearing them makes the next Update build a fresh
        /// rectangle and image.
        /// </summary>
        public override void Clear()
        {
            base.Clear();
            if (m_rectangle != null) m_rectangle = null;
            if (m_iconImage != null) m_iconImage = null;
        }

        /// <summary>
        /// Depends on Update having created the rectangle already. Thickness is reset and the
        /// colour swaps between red and the MTFC border colour.
        /// </summary>
        protected override void OnIsSelectedChanged()
        {
            m_rectangle.StrokeThickness = LineThick;
            if (IsSelected)
            {
                m_rectangle.Stroke = new SolidColorBrush(Colors.Red);
            }
            else
            {
                m_rectangle.Stroke = new SolidColorBrush(WiringService.COLOR_MTFC_BOARD);
            }
        }

        protected override void OnMouseEnter()
        {
            base.DefaultMarkIsOver(m_rectangle);
        }

        protected override void OnMouseLeave()
        {
            base.DefaultMarkIsOver(m_rectangle);
        }

        /// <summary>
        /// Starts from the base list, or an empty one if the base returns null. When there is no
        /// Block, it adds a five-point polyline that returns to TopLeft to close the outline.
        /// </summary>
        internal override List<CadEntity> GetCadEntities()
        {
            var list = base.GetCadEntities() ?? new List<CadEntity>();
            if ( MTFC.Block == null )
            {
                Rect rect = this.Rect;
                var plot = new CadPLine()
                {
                    Node = this.Node,
                    Points = new List<Point>()
                    {
                        rect.TopLeft,
                        rect.TopRight,
                        rect.BottomRight,
                        rect.BottomLeft,
                        rect.TopLeft,
                    },
                };
                list.Add(plot);
            }
            return list;
        }

    }
}
