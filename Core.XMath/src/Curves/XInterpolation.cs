/*
 * Evaluates polynomial curves at a parameter t and samples them into point sequences: straight
 * lines, a parabola through three points, cubic Bézier segments and Catmull-Rom style segments.
 * Each single-segment sampler steps t by 1/n from 0, sets the last point to the curve's t = 1
 * value, and returns n + 1 points, or null when n < 1. The path overloads chain these samplers
 * over groups of points and drop the duplicated join point between segments. No state is kept
 * between calls.
 */
using System.Collections.Generic;

namespace Core.XMath.Curves
{
    public static class XInterpolation
    {
        /// <summary>
        /// Пересчитывает линейные координаты точки, в зависимости от коэффициента нелинейности t
        /// </summary>
        /// <param name="t">коэффициент непрерывности процесса</param>
        /// <param name="p0">Начальная ключевая точка</param>
        /// <param name="p1">Конечная ключевая точка</param>
        public static XVector3 Linear( double t, XVector3 p0, XVector3 p1 )
        {
            // t is not clamped: 0 gives p0, 1 gives p1, 0.5 gives the midpoint, and values outside
            // [0, 1] extrapolate along the line.
            return p0 + t * ( p1 - p0 );
        }

        public static XVector2 Linear( double t, XVector2 p0, XVector2 p1 )
        {
            return p0 + t * ( p1 - p0 );
        }

        /// <summary>
        /// Пересчитывает квадратичные координаты точки, в зависимости от коэффициента нелинейности t и трех ключевых точек
        /// </summary>
        public static XVector3 Quadratic( double t, XVector3 p0, XVector3 p1, XVector3 p2 )
        {
            // Not a Bézier: with d1 = p1 - p0 and d2 = p2 - p0 this is (2d2 - 4d1)t² - (d2 - 4d1)t
            // + p0, which gives p0 at t = 0, p1 at t = 0.5 and p2 at t = 1; e.g. scalars 0, 1, 0
            // give -4t² + 4t, which is 1 at t = 0.5.
            return ( 2.0 * ( p2 - p0 ) - 4.0 * ( p1 - p0 ) ) * t * t - ( p2 - p0 - 4.0 * ( p1 - p0 ) ) * t + p0;
        } 

        /// <summary>
        /// Пересчитывает квадратичные координаты точки, в зависимости от коэффициента нелинейности t и трех ключевых точек
        /// </summary>
        public static XVector2 Quadratic( double t, XVector2 p0, XVector2 p1, XVector2 p2 )
        {
            return ( 2.0 * ( p2 - p0 ) - 4.0 * ( p1 - p0 ) ) * t * t - ( p2 - p0 - 4.0 * ( p1 - p0 ) ) * t + p0;
        }

        /// <summary>
        /// Пересчитывает кубические координаты точки, в зависимости от коэффициента  t и четырех ключевых точек
        /// </summary>
        public static XVector2 Bezier( double t, XVector2 p0, XVector2 p1, XVector2 p2, XVector2 p3 )
        {
            // Power-basis form of the cubic Bézier: t = 0 gives p0, t = 1 gives a + b + c + p0 =
            // p3, and p1 and p2 only pull the curve.
            XVector2 a = p3 + 3 * ( p1 - p2 ) - p0;
            XVector2 b = 3 * ( p2 - 2 * p1 + p0 );
            XVector2 c = 3 * ( p1 - p0 );
            return a * ( t * t * t ) + b * ( t * t ) + c * ( t ) + p0;
        }

        /// <summary>
        /// Пересчитывает кубические координаты точки, в зависимости от коэффициента  t и четырех ключевых точек
        /// </summary>
        public static XVector3 Bezier( double t, XVector3 p0, XVector3 p1, XVector3 p2, XVector3 p3 )
        {
            XVector3 a = p3 + 3 * ( p1 - p2 ) - p0;
            XVector3 b = 3 * ( p2 - 2 * p1 + p0 );
            XVector3 c = 3 * ( p1 - p0 );
            return a * ( t * t * t ) + b * ( t * t ) + c * ( t ) + p0;
        }

        /// <summary>
        /// For iSegment = 4 the samples sit at t = 0, 0.25, 0.5, 0.75 and 1, so the middle sample
        /// is p1.
        /// </summary>
        public static XVector3[] SplitQuadratic( int iSegment, XVector3 p0, XVector3 p1, XVector3 p2 )
        {
            if( iSegment < 1 )
                return null;
            XVector3[] result = new XVector3[ iSegment + 1 ];
            // The step is 1/iSegment, so iSegment + 1 points span the curve evenly.
            double proc = 1.0f / ( double ) iSegment;
            double k = 0.0;
            for( int i = 0; i < iSegment; i++, k += proc )
            {
                result[ i ] = Quadratic( k, p0, p1, p2 );
            }
            // Uses t = 1 instead of the accumulated k, whose rounding after many additions could
            // miss p2 slightly.
            result[ iSegment ] = Quadratic( 1.0, p0, p1, p2 );
            return result;
        }

        public static XVector3[] SplitBezier( int iSegment, XVector3 p0, XVector3 p1, XVector3 p2, XVector3 p3 )
        {
            if( iSegment < 1 )
                return null;
            XVector3[] result = new XVector3[ iSegment + 1 ];
            double proc = 1.0f / ( double ) iSegment;
            double k = 0.0;
            for( int i = 0; i < iSegment; i++, k += proc )
            {
                result[ i ] = Bezier( k, p0, p1, p2, p3 );
            }
            result[ iSegment ] = Bezier( 1.0, p0, p1, p2, p3 );
            return result;
        }

        /// <summary>
        /// Reads path as cubic Bézier segments that share endpoints (points 0-3, 3-6, ...); k full
        /// segments give k·iSegments + 1 points, e.g. 7 points with iSegments 4 give 9. An empty or
        /// one-point path gives an empty list, and iSegments must be at least 1.
        /// </summary>
        public static List<XVector3> SplitBezier( int iSegments, XVector3[] path )
        {
            List<XVector3> result = new List<XVector3>();

            for( int i = 0; i < path.Length; i += 3 )
            {
                // This segment starts at path[i], the previous segment's last point, so that copy
                // is dropped; the drop is skipped when no segment follows, so the final point
                // stays.
                if( result.Count > 0 && i + 1 < path.Length )
                    result.RemoveAt( result.Count - 1 );
                XVector3 p0 = path[ i ];
                if( i + 1 < path.Length )
                {
                    XVector3 p1 = path[ i + 1 ];
                    if( i + 2 < path.Length )
                    {
                        XVector3 p2 = path[ i + 2 ];
                        // A short tail is still drawn: three points use p1 as both controls, and
                        // two points use p0, p0, p1, p1, which stays on the straight line between
                        // them.
                        if( i + 3 < path.Length )
                        {
                            XVector3 p3 = path[ i + 3 ];
                            result.AddRange( XInterpolation.SplitBezier( iSegments, p0, p1, p2, p3 ) );
                        }
                        else
                            result.AddRange( XInterpolation.SplitBezier( iSegments, p0, p1, p1, p2 ) );
                    }
                    else
                        result.AddRange( XInterpolation.SplitBezier( iSegments, p0, p0, p1, p1 ) );
                }
            }
            return result;
        }

        /// <summary>
        /// Catmull-Rom segment from p1 to p2. p0 and p3 only shape the tangents, e.g. the start
        /// tangent c is (p2 - p0)/2. At t = 1 the coefficients sum to exactly p2, which the last
        /// slot stores directly.
        /// </summary>
        public static XVector3[] SplitCube( int iSegments, XVector3 p0, XVector3 p1, XVector3 p2, XVector3 p3 )
        {
            XVector3 a = -0.5 * p0 + 1.5 * p1 - 1.5 * p2 + 0.5 * p3;
            XVector3 b = p0 - 2.5 * p1 + 2.0 * p2 - 0.5 * p3;
            XVector3 c = -0.5 * p0 + 0.5 * p2;
            XVector3 d = p1;
            if( iSegments < 1 )
                return null;
            XVector3[] result = new XVector3[ iSegments + 1 ];
            double proc = 1.0f / ( double ) iSegments;
            double k = 0.0;
            for( int i = 0; i < iSegments; i++, k += proc )
            {
                result[ i ] =a * ( k * k * k ) + b * ( k * k ) + c * ( k ) + d;
            }
            result[ iSegments ] = p2;
            return result;
        }

        /// <summary>
        /// Draws a curve through every path point: each pair path[i], path[i+1] takes its
        /// neighbours, and an endpoint repeats where no neighbour exists. n points give (n -
        /// 1)·iSegments + 1 samples, e.g. 3 points with 4 segments give 9, and fewer than two
        /// points give an empty list.
        /// </summary>
        public static List<XVector3> SplitCube( int iSegments, XVector3[] path )
        {
            List<XVector3> result = new List<XVector3>();

            for( int i = 0; i < path.Length - 1; i ++ )
            {
                if( result.Count > 0 )
                    result.RemoveAt( result.Count - 1 );
                XVector3 p0 = i > 0 ? path[ i - 1 ] : path[ i ];
                XVector3 p1 = path[ i];
                XVector3 p2 = path[ i + 1];
                XVector3 p3 = i + 2 < path.Length ? path[ i + 2 ] : path[i+1];

                result.AddRange( XInterpolation.SplitCube( iSegments, p0, p1, p2, p3 ) );
            }
            return result;
        }
    }
}
