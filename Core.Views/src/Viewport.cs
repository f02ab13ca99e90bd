/*
 * Holds a 2D camera state made of a look-at point and a view height that is kept between a minimum
 * and a maximum. Each assignment of either value raises PropertyChanged with the matching key
 * constant. Changing a bound re-assigns Height to itself, so the stored height is clamped again
 * and listeners are notified.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Core.XMath;

namespace Core.Views
{
    public class Viewport : System.ComponentModel.INotifyPropertyChanged
    {
        public const string KEY_LOOK_AT = "LookAt";
        public const string KEY_HEIGHT = "Height";

        /// <summary>
        /// Starts at 1, which is below the default minimum of 100. The value stays unclamped until
        /// Height is first assigned, because the getter returns it as is.
        /// </summary>
        private double m_height = 1;
        private double m_maxHeight = 100000;
        private double m_minHeight = 100;
        public double MaxHeight
        {
            get { return m_maxHeight; }
            set
            {
                m_maxHeight = value;
                // Running the Height setter with the current value clamps it against the new bound
                // and raises a Height change even when the number stays the same.
                Height = Height;
            }
        }
        public double MinHeight
        {
            get { return m_minHeight; }
            set
            {
                m_minHeight = value;
                Height = Height;
            }
        }
        XVector2 m_lookAt;
        public XVector2 LookAt
        {
            get { return m_lookAt; }
            set 
            {
                m_lookAt = value;
                // There is no equality check, so every assignment notifies, even when the same
                // point is set again.
                InvokePropertyChange(KEY_LOOK_AT);
            }
        }

        public double Height
        {
            get { return m_height; }
            set
            {
                // With the defaults, 50 becomes 100 and 200000 becomes 100000. If MinHeight
                // exceeds MaxHeight, MinHeight wins, because Math.Max is applied last.
                value = Math.Max(MinHeight, Math.Min(MaxHeight, value));
                m_height = value;
                InvokePropertyChange(KEY_HEIGHT);
            }
        }
        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        #region NotifyCenter

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        public void InvokePropertyChange(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
        #endregion
    }
}
