/*
 * Builds three WPF canvases stacked inside one root canvas, so callers can draw on separate
 * background, work and foreground layers. Width and height come from the root's laid-out size. The
 * constructor creates every canvas, and Clear empties only the two outer layers.
 */
using System.Windows;
using System.Windows.Controls;

namespace Core.Views
{
    public class ScreenArea
    {
        #region private properties

        private Canvas m_foregroundArea;
        private Canvas m_workArea;
        private Canvas m_backgroundArea;
        /// <summary>
        /// Holds the three layer canvases as its children and is visible only within the assembly.
        /// </summary>
        private Canvas m_rootArea;
        private View m_view;

        #endregion

        #region public properties

        public View View
        {
            get { return m_view; }
            internal set { m_view = value; }
        }

        internal Canvas RootCanvas
        {
            get { return m_rootArea; }
        }

        public Canvas ForegroundCanvas
        {
            get { return m_foregroundArea; }
        }

        public Canvas WorkCanvas
        {
            get { return m_workArea; }
        }

        public Canvas BackgroundCanvas
        {
            get { return m_backgroundArea; }
        }

        /// <summary>
        /// ActualWidth stays 0 until WPF has laid out the root, so this reads 0 before the first
        /// layout pass.
        /// </summary>
        public double Width
        {
            get { return this.RootCanvas.ActualWidth; }
        }

        public double Height
        {
            get { return this.RootCanvas.ActualHeight; }
        }

        #endregion

        #region constructor

        public ScreenArea()
        {
            this.Initialize();
        }
        #endregion

        #region initialize screen content

        void Initialize()
        {
            m_workArea = new Canvas();
            m_backgroundArea = new Canvas();
            m_foregroundArea = new Canvas();

            // The order of the children sets the drawing order: with equal ZIndex, later children
            // render on top, so the background is added first and the foreground last.
            m_rootArea = new Canvas
            {
                Children = { this.m_backgroundArea, this.m_workArea, this.m_foregroundArea }
            };
        }

        #endregion

        #region public method

        /// <summary>
        /// Children of the work canvas are kept, and only the foreground and background layers are
        /// emptied.
        /// </summary>
        internal void Clear()
        {
            this.m_foregroundArea.Children.Clear();
            this.m_backgroundArea.Children.Clear();
        }
        #endregion
    }
}
