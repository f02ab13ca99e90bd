/*
 * A 3D segment stored as two endpoints, with exact, order-sensitive value equality. Swapping Start
 * and End gives a segment that is not equal.
 */
using System;

namespace Core.XMath.Curves {
    public struct XSegment3 : IEquatable<XSegment3> {
        public XVector3 Start;
        public XVector3 End;

        public XSegment3(XVector3 start, XVector3 end) {
            Start = start;
            End = end;
        }

        public bool Equals(XSegment3 other) {
            return (Start == other.Start && End == other.End);
        }

        public override bool Equals(Object obj) {
            bool lEqual = false;
            if (obj is XSegment3) {
                lEqual = Equals((XSegment3)obj);
            }
            return lEqual;
        }

        /// <summary>
        /// A sum of endpoint hashes, so a reversed segment hashes the same even though Equals
        /// treats it as different.
        /// </summary>
        public override int GetHashCode() {
            return (Start.GetHashCode() + End.GetHashCode());
        }

        public static bool operator ==(XSegment3 value1, XSegment3 value2) {
            return (value1.Start == value2.Start && value1.End == value2.End);
        }

        public static bool operator !=(XSegment3 value1, XSegment3 value2) {
            return (value1.Start != value2.Start || value1.End != value2.End);
        }
    }
}
