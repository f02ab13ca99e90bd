/*
 * An infinite 2D line stored as a point plus a direction vector, with value equality over both
 * fields. It can be built from explicit values or copied from an XRay2's Position and Direction.
 * Equality is exact, with no tolerance, so two descriptions of the same geometric line, for
 * example a scaled direction or a different point on it, compare unequal.
 */
using System;

namespace Core.XMath.Curves {
    /// <summary>
    /// 2d直线
    /// </summary>
    public struct XLine2 : IEquatable<XLine2> {
        #region Accessors
        public XVector2 Position;
        public XVector2 Direction;
        #endregion

        #region Constructors
        /// <summary>
        /// 直线构造函数，起点+方向
        /// </summary>
        /// <param name="position">起点</param>
        /// <param name="direction">方向</param>
        public XLine2(XVector2 position, XVector2 direction) {
            Position = position;
            Direction = direction;
        }

        public XLine2(XRay2 ray) {
            Position = ray.Position;
            Direction = ray.Direction;
        }
        #endregion

        #region Methods
        public bool Equals(XLine2 other) {
            return Position == other.Position && Direction == other.Direction;
        }

        /// <summary>
        /// Returns false for null or any boxed value that is not an XLine2; otherwise it defers to
        /// the typed Equals.
        /// </summary>
        public override bool Equals(object obj) {
            bool lEqual = false;
            if (obj is XLine2) {
                lEqual = Equals((XLine2)obj);
            }
            return lEqual;
        }

        /// <summary>
        /// Sums the two field hashes, so lines whose Position and Direction are swapped collide.
        /// Equals still tells them apart.
        /// </summary>
        public override int GetHashCode() {
            return Position.GetHashCode() + Direction.GetHashCode();
        }
        #endregion

        #region Operators
        public static bool operator ==(XLine2 value1, XLine2 value2) {
            return value1.Position == value2.Position && value1.Direction == value2.Direction;
        }
        public static bool operator !=(XLine2 value1, XLine2 value2) {
            return value1.Position != value2.Position || value1.Direction != value2.Direction;
        }
        #endregion
    }
}
