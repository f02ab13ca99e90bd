using System;

namespace DVMPro.Data
{
    /// <summary>
    /// Specifies the precision on floating point comparisons.
    /// </summary>
    public static class Precision
    {
        /// <summary>
        /// The tolerance is absolute: at magnitude 1 adjacent floats differ by about 1.19e-7, so
        /// such values match only when identical.
        /// </summary>
        public const float FLOAT_EPSILON = 0.00000005960464472f;

        public const double DOUBLE_EPSILON = 1.1102230246251565E-16;

        /// <summary>
        /// Returns true if the two doubles are almost equal.
        /// </summary>
        /// <param name="a">First value.</param>
        /// <param name="b">Second value.</param>
        /// <param name="epsilon">Precision tolerance, use DOUBLE_EPSILON enumeration</param>
        public static bool AlmostEquals(this double a, double b, double epsilon = DOUBLE_EPSILON)
        {
            // The exact test lets equal infinities match; their difference is NaN and would fail
            // the tolerance test.
            if (a == b)
                return true;

            // Strict less-than, so a difference exactly equal to epsilon counts as unequal.
            return Math.Abs(a - b) < epsilon;
        }

        /// <summary>
        /// Returns true if the two floats are almost equal.
        /// </summary>
        /// <param name="a">First value.</param>
        /// <param name="b">Second value.</param>
        /// <param name="epsilon">Precision tolerance, use FLOAT_EPSILON enumeration</param>
        public static bool AlmostEquals(this float a, float b, float epsilon = FLOAT_EPSILON)
        {
            if (a == b)
                return true;

            return Math.Abs(a - b) < epsilon;
        }
    }
}
