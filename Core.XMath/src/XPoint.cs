/*
 * An integer 2D point with exact equality and component-wise addition and subtraction. Zero is the
 * default value (0,0), since _zero is never assigned. The == and != operators agree, one calling
 * Equals and the other comparing components directly.
 */
using System;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
namespace Core.XMath {
    public struct XPoint : IEquatable<XPoint> {
        #region Predefined Values
        private static XPoint _zero;
        public static XPoint Zero {
            get {
                return _zero;
            }
        }
        #endregion
        public int X;
        public int Y;

        public XPoint(int x, int y) {
            X = x;
            Y = y;
        }

        public bool Equals(XPoint other) {
            return (X == other.X) && (Y == other.Y);
        }

        public override bool Equals(object obj) {
            bool equal = false;
            if (obj is XPoint) {
                equal = Equals((XPoint)obj);
            }
            return (equal);
        }

        /// <summary>
        /// Adding the component hashes makes (1,2) and (2,1) collide; Equals still tells them
        /// apart.
        /// </summary>
        public override int GetHashCode() {
            return (X.GetHashCode() + Y.GetHashCode());
        }

        // ToString Method
        public override string ToString() {
            CultureInfo currentCulture = CultureInfo.CurrentCulture;
            // The doubled braces are escapes that print literal braces, so (3,4) prints as {X:3
            // Y:4}, with both numbers formatted in the current culture.
            return string.Format(currentCulture, "{{X:{0} Y:{1}}}", new object[] { this.X.ToString(currentCulture), this.Y.ToString(currentCulture) });
        }
        #region Operator Methods
        public static bool operator ==(XPoint a, XPoint b) {
            return a.Equals(b);
        }

        public static bool operator !=(XPoint a, XPoint b) {
            return (a.X != b.X || a.Y != b.Y);
        }
        /// <summary>
        /// Adds component-wise: (1,2) + (3,4) = (4,6). Both fields are assigned before use, so the
        /// uninitialised local is valid.
        /// </summary>
        public static XPoint operator +(XPoint value1, XPoint value2) {
            XPoint xp;
            xp.X = value1.X + value2.X;
            xp.Y = value1.Y + value2.Y;
            return xp;
        }
        public static XPoint operator -(XPoint value1, XPoint value2) {
            XPoint xp;
            xp.X = value1.X - value2.X;
            xp.Y = value1.Y - value2.Y;
            return xp;
        }
        #endregion
    }
}
