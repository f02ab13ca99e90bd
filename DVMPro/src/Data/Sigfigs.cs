using System;

namespace DVMPro.Data
{
    /// <summary>
    /// Numbers shown with a given count of significant figures.
    /// </summary>
    public static class Sigfigs
    {
        /// <summary>
        /// Rounds value to digits significant figures and shows them all, trailing zeros included:
        /// ToString(12.3456, 4) gives "12.35", ToString(0.5, 3) gives "0.500", ToString(123456, 3)
        /// gives "123000".
        /// </summary>
        public static string ToString(double value, int digits)
        {
            if (value == 0 || double.IsNaN(value) || double.IsInfinity(value))
            {
                return value.ToString();
            }

            int decimals = digits - 1 - (int)Math.Floor(Math.Log10(Math.Abs(value)));
            double rounded = Round(value, decimals);
            // Rounding up can add a figure in front (9.9996 -> 10.00): one decimal fewer then.
            int decimalsAfter = digits - 1 - (int)Math.Floor(Math.Log10(Math.Abs(rounded)));
            if (decimalsAfter < decimals)
            {
                decimals = decimalsAfter;
                rounded = Round(value, decimals);
            }

            return rounded.ToString("F" + Math.Max(decimals, 0));
        }

        private static double Round(double value, int decimals)
        {
            if (decimals >= 0)
            {
                return Math.Round(value, Math.Min(decimals, 15), MidpointRounding.AwayFromZero);
            }
            double scale = Math.Pow(10, -decimals);
            return Math.Round(value / scale, MidpointRounding.AwayFromZero) * scale;
        }
    }
}
