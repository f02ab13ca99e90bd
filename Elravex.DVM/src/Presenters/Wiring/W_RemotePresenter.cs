/*
 * Draws a remote-controller node of a wiring diagram on a WPF canvas as a fixed-size rectangle, an
 * optional icon and up to two text labels placed to the left of it. The icon and the model label
 * come from the parent presenter's indoor unit or FCU, chosen by whether this remote is that
 * indoor unit's first or second remote. Update builds the icon and rectangle once and then reuses
 * them, while UpdateLabel adds or removes label TextBlocks as label text appears or disappears.
 * OnIsSelectedChanged reads the rectangle, so Update must have created it first. CAD export adds a
 * closed outline only when the remote has no block.
 */
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

using Core.Views.Presenters;

using Elravex.DVM.Models.Piping;
using Elravex.DVM.Models.Wiring;
using Elravex.DVM.Services;


namespace Elravex.DVM.Presenters.Wiring
{
    [XElementPresenter]
    public class W_RemotePresenter : W_NodePresenter
    {
        public W_RemotePresenter()
        {
            ZOrder = 10;
        }

        #region Properties
        public W_Remote W_Remote => Node as W_Remote;
        /// <summary>
        /// Only an indoor-unit parent yields text: RemoconModel when this remote is the unit's
        /// Remote, RemoconModel2 when it is Remote2. Every other case returns null, which makes
        /// UpdateLabel remove the first label.
        /// </summary>
        public override string Label0
        {
            get
            {
                if (Parent is W_InDoorPresenter parent)
                {
                    var inDoor = parent.Node as W_InDoor;
                    if (inDoor.Remote == W_Remote) return inDoor.DvmInDoor.RemoconModel;
                    if (inDoor.Remote2 == W_Remote) return inDoor.DvmInDoor.RemoconModel2;
                }
                return null;
            }
        }
        /// <summary>
        /// Master is checked first, so it wins if both flags are set. Null means no second label is
        /// shown.
        /// </summary>
        public override string Label1
        {
            get
            {
                if (W_Remote.IsMaster)
                {
                    return "Master";
                }
                else if (W_Remote.IsSlave)
                {
                    return "Slave";
                }
                return null;
            }
        }
        public override double Width => WiringService.REMOTE_WIDTH;
        public override double Height => WiringService.REMOTE_HEIGHT;
        #endregion

        /// <summary>
        /// Under an indoor unit, any remote that is not Remote gets the second image, where Label0
        /// would return null instead. An FCU parent supplies its single remote image, and any other
        /// parent falls back to the base icon.
        /// </summary>
        public override ImageSource IconImageSource
        {
            get
            {
                if (Parent is W_InDoorPresenter parent)
                {
                    var inDoor = parent.Node as W_InDoor;
                    if (inDoor.Remote == W_Remote) return inDoor.DvmInDoor.RemoconImageSource;
                    else return inDoor.DvmInDoor.RemoconImageSource2;
                }else if(Parent is W_FCUPresenter fcuParent)
                {
                    var fcu = fcuParent.Node as W_FCU;
                    return fcu.DvmFCU.RemoconImageSource;
                }
                return base.IconImageSource;
            }
        }

        /// <summary>
        /// Static, so every remote shares it. Deselection restores this thickness.
        /// </summary>
        private static double LineThick = 0.5;
        private Rectangle m_rectangle = null;
        private Image m_iconImage = null;

        #region Update
        public override void Update()
        {
            base.Update();
            // The icon is created only once, and only if an image exists at that moment. If the
            // source is null on the first Update, a later Update creates the icon once a source
            // appears. The source is not refreshed after that.
            if (m_iconImage == null && IconImageSource != null)
            {
                m_iconImage = new Image()
                {
                    Source = IconImageSource,
                    Width = Width,
                    Height = Height,
                };
                m_iconImage.RenderTransform = new TranslateTransform() { X = 0, Y = 0 };
                Board.Children.Add(m_iconImage);
            }
            if (m_rectangle == null)
            {
                m_rectangle = new Rectangle()
                {
                    Width = Width,
                    Height = Height,
                    Stroke = new SolidColorBrush(WiringService.COLOR_REMOTE_BOARD),
                    StrokeThickness = LineThick,
                };
                Board.Children.Add(m_rectangle);
            }
            m_rectangle.RenderTransform = new TranslateTransform() { X = 0, Y = 0};
        }

        internal override void UpdateCadRegion()
        {
            base.UpdateCadRegion();

            // Replaces whatever region the base computed with the node's position and the fixed
            // remote size.
            m_region = new Rect()
            {
                X = X,
                Y = Y,
                Width = Width,
                Height = Height,
            };
        }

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
            // The first label sits 10 units down and ends at the board's left edge. Its X offset
            // is minus its padded width.
            var p1 = new Point(0, 10);
            if(m_label0!= null)
            {
                var str = Label0;
                // The measured width is padded by one font size and the height by 2. For example,
                // a text width of 40 with a font size of 12 gives a width of 52, so X is -52 and
                // the text ends at x = 0.
                var size = MeasureTextSize(str, WiringService.INDOOR_LABEL_FONT_SIZE, m_label0.FontFamily.GetTypefaces().First());
                size.Width += WiringService.INDOOR_LABEL_FONT_SIZE;
                size.Height += 2;
                m_label0.Text = str;
                m_label0.Width = size.Width;
                m_label0.Height = size.Height;
                p1.X -= size.Width;
                m_label0.RenderTransform = new TranslateTransform(p1.X, p1.Y);
            }

            if (Label1 != null)
            {
                if (m_label1 == null)
                {
                    m_label1 = new TextBlock()
                    {
                        FontSize = PipingService.INDOOR_LABEL_FONT_SIZE,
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
            
            // The Master/Slave label uses the same left-edge rule but at y = 0, so it sits above
            // the model label.
            p1 = new Point(0, 0);
            if (m_label1 != null)
            {
                var str = Label1;
                var size = MeasureTextSize(str, WiringService.INDOOR_LABEL_FONT_SIZE, m_label1.FontFamily.GetTypefaces().First());
                size.Width += WiringService.INDOOR_LABEL_FONT_SIZE;
                size.Height += 2;
                m_label1.Text = str;
                m_label1.Width = size.Width;
                m_label1.Height = size.Height;
                p1.X -= size.Width;
                m_label1.RenderTransform = new TranslateTransform(p1.X, p1.Y);
            }
        }

        public override void Clear()
        {
            base.Clear();
            // Dropping the reference makes the next Update build a new rectangle.
            if (m_rectangle != null) m_rectangle = null;
        }
        #endregion

        #region Default Event
        protected override void OnIsSelectedChanged()
        {
            // Thickness is reset on each change, and the stroke turns red while selected.
            m_rectangle.StrokeThickness = LineThick;
            if (IsSelected) m_rectangle.Stroke = new SolidColorBrush(Colors.Red);
            else m_rectangle.Stroke = new SolidColorBrush(WiringService.COLOR_REMOTE_BOARD);
        }
        protected override void OnMouseEnter()
        {
            DefaultMarkIsOver(m_rectangle);
        }
        protected override void OnMouseLeave()
        {
            DefaultMarkIsOver(m_rectangle);
        }
        #endregion

        #region CAD Export
        internal override List<CAD.CadEntity> GetCadEntities()
        {
            // The base may return null, so a new list is started in that case.
            var ents = base.GetCadEntities() ?? new List<CAD.CadEntity>();
            // The outline is taken from Rect. It has five points because the first corner is
            // repeated to close the polyline.
            if(W_Remote.Block == null)
            {
                var regions = Rect;
                var plaza = new CAD.CadPLine()
                {
                    Node = Node,
                    Points = new List<Point>()
                    {
                        regions.TopLeft,
                        regions.TopRight,
                        regions.BottomRight,
                        regions.BottomLeft,
                        regions.TopLeft,
                    }
                };
                ents.Add(plaza);
            }
            return ents;
        }
        #endregion
    }
}
