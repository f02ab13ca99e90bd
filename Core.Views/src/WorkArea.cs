/*
 * Builds a layered stack of canvases and maps world coordinates to the screen with one render
 * transform on the root. The root is white and holds the background, work and foreground canvases.
 * Once View is assigned, a size change of the view or any property change of its viewport rebuilds
 * that transform. View must be set before Scale, ScreenCanvas or UpdateRenderTransform are used,
 * because each of them dereferences it.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Core.XMath;

namespace Core.Views
{
    /// <summary>
    /// WorkArea：一般来说不会直接放置图元;
    /// ScreenCanvas：视图
    /// Root:滚动容器
    /// background：背景
    /// workCanvas：原始图形
    /// Foregournd：图形
    /// 
    ///Root.Renderform =操作矩阵;//对canvas里所有图形进行缩放平移
    ///screen canvas 宽 与  视界比例成线性，纵向就够了 计算出缩放量，应用缩放量
    /// </summary>
    public class WorkArea
    {
        View m_view;
        Canvas m_foregroundArea;
        Canvas m_workArea;
        Canvas m_backgroundArea;
        Canvas m_rootArea;
        public WorkArea()
        {
            Initialize();
        }
        public View View
        {
            get { return m_view; }
            internal set
            {
                m_view = value;
                m_view.SizeChanged += (object sender, SizeChangedEventArgs e) =>
                {
                    this.UpdateRenderTransform();
                };
                // Subscribes to the Viewport instance held by the view at this moment.
                m_view.Viewport.PropertyChanged += (object sender, PropertyChangedEventArgs e) =>
                {
                    this.UpdateRenderTransform();
                };
            }
        }
        public ScreenArea ScreenCanvas
        {
            get { return this.View.ScreenArea; }
        }
        public Canvas RootArea
        {
            get { return m_rootArea; }
        }

        public Canvas ForegroundCanvas
        {
            get
            {
                return m_foregroundArea;
            }
        }

        public Canvas WorkCanvas
        {
            get
            {
                return m_workArea;
            }
        }
        public Canvas BackgroundCanvas
        {
            get
            {
                return m_backgroundArea;
            }
        }

        //========SCALE
        public double Scale
        {
            get
            {
                // A screen height of 600 with a viewport height of 1200 gives a scale of 0.5, so
                // each pixel shows two world units vertically.
                return View.ScreenArea.Height / View.Viewport.Height;
            }
        }

        private void Initialize()
        {
            m_workArea = new Canvas();
            m_backgroundArea = new Canvas();
            m_foregroundArea = new Canvas();
            // Child order sets drawing order: the background is drawn first at the bottom and the
            // foreground last on top.
            m_rootArea = new Canvas()
            {
                Background=new SolidColorBrush(Colors.White),
                Children =
                {
                    m_backgroundArea,
                    m_workArea,
                    m_foregroundArea,
                }
            };
        }


        public void UpdateRenderTransform()
        {

            XVector2 lookAt = this.View.Viewport.LookAt;
            double scale = View.ScreenArea.Height / View.Viewport.Height;
            // ScreenCanvas is the same object as View.ScreenArea, so the centre and the scale both
            // come from that one element's size.
            XVector2 translate = new XVector2()
            {
                X = ScreenCanvas.Width / 2.0f,
                Y = ScreenCanvas.Height / 2.0f,
            };
            // The steps apply in order: LookAt is moved to the origin, the result is scaled about
            // the origin, and the origin is then moved to the screen centre. With LookAt (100,50),
            // scale 2 and an 800x600 screen, world (110,50) goes to (10,0), then (20,0), then
            // (420,300).
            RootArea.RenderTransform = new TransformGroup()
            {
                Children =
                {
                    
                    new TranslateTransform(-lookAt.X,-lookAt.Y),
                    new ScaleTransform(scale,scale),
                    new TranslateTransform(translate.X,translate.Y),
                }
            };
        }

        /// <summary>
        /// Empties the three layer canvases but leaves them in the root, so they remain ready to be
        /// filled again.
        /// </summary>
        internal void Clear()
        {
            m_workArea.Children.Clear();
            m_backgroundArea.Children.Clear();
            m_foregroundArea.Children.Clear();
        }
    }
}
