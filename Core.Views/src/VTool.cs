/*
 * Base for an interactive view tool: the view feeds it mouse events through overridable handlers
 * that return a bool. Toggling IsActive calls OnActive or OnDeActive and then raises
 * IsActiveChanged. In the base OnMouseUp, a right-button release sets the view's ActiveTool to
 * null.
 */
using System.Windows.Input;

namespace Core.Views
{
    public class VTool
    {
        #region Events...
        public event System.Action<VTool, bool> IsActiveChanged;
        #endregion Events...

        #region Properties...
        public bool IsActive
        {
            get
            {
                return m_isActive;
            }
            // Does nothing when the value is unchanged. The override hook runs before
            // IsActiveChanged listeners are told, so they see the tool after its activation work.
            internal set
            {
                if (m_isActive == value) return;
                m_isActive = value;
                if (m_isActive) OnActive();
                else OnDeActive();
                if (IsActiveChanged != null) IsActiveChanged(this, m_isActive);
            }
        }
        #endregion Properties...

        #region Methods to be overrided...
        protected virtual void OnDeActive()
        {
        }
        protected virtual void OnActive()
        {
        }

        /// <summary>
        /// Returns true for any button; the other base handlers return false.
        /// </summary>
        protected internal virtual bool OnMouseUp(View view, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Right)
                view.ActiveTool = null;

            return true;
        }
        protected internal virtual bool OnMouseDown(View view, MouseButtonEventArgs e)
        {
            return false;
        }
        protected internal virtual bool OnMouseMove(View view, MouseEventArgs e)
        {
            return false;
        }
        protected internal virtual bool OnMouseWheel(View view, MouseWheelEventArgs e)
        {
            return false;
        }
        #endregion Methods to be overrided...

        #region Internal Members...
        private bool m_isActive;
        #endregion Internal Members...
    }
}
