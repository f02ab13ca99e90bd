/*
 * Compares vectors component by component, each rounded to a given number of decimal places (six
 * by default), so rounding error from trigonometry or curve evaluation doesn't fail an exact
 * match.
 */
using Core.XMath;
using Xunit;

namespace DVMPro.Tests.XMath
{
    static class XAssert
    {
        public static void Near(XVector3 expected, XVector3 actual, int digits = 6)
        {
            Assert.Equal(expected.X, actual.X, digits);
            Assert.Equal(expected.Y, actual.Y, digits);
            Assert.Equal(expected.Z, actual.Z, digits);
        }

        public static void Near(XVector2 expected, XVector2 actual, int digits = 6)
        {
            Assert.Equal(expected.X, actual.X, digits);
            Assert.Equal(expected.Y, actual.Y, digits);
        }
    }
}
