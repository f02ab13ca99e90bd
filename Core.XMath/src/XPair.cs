/*
 * A pair of two values of the same struct type. ToString prints "First : Second", and equality
 * compares the elements in order using T.Equals.
 */
using System;

namespace Core.XMath {
    /// <summary>
    /// 定义一个非引用的二元值类型
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public struct XPair<T> : IEquatable<XPair<T>>
          where T : struct {
        public T First;
        public T Second;

        public XPair(T first, T second) {
            First = first;
            Second = second;
        }

        public override string ToString() {
            return string.Format("{0} : {1}", First, Second);
        }

        /// <summary>
        /// A sum of the element hashes, so (a,b) and (b,a) collide, though Equals keeps them apart.
        /// </summary>
        public override int GetHashCode() {
            return (First.GetHashCode() + Second.GetHashCode());
        }

        #region IEquatable<XPair<T>> Members

        public bool Equals(XPair<T> other) {
            return (other.First.Equals(First) && other.Second.Equals(Second));
        }

        #endregion
    }
}
