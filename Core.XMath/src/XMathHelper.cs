using System;
using System.Collections.Generic;

namespace Core.XMath
{
    /// <summary>
    /// 常用的数学计算函数集合
    /// </summary>
    public static class XMathHelper
    {
        /// <summary>
        /// 自然对数的底
        /// </summary>
        public const double E = 2.718282;

        /// <summary>
        /// 以10为底e的对数
        /// </summary>
        public const double Log10E = 0.4342945;

        /// <summary>
        /// 以2为底e的对数
        /// </summary>
        public const double Log2E = 1.442695;

        /// <summary>
        /// 圆周率
        /// </summary>
        public const double Pi = 3.141593;

        /// <summary>
        /// 圆周率的二分之一
        /// </summary>
        public const double PiOver2 = 1.570796;

        /// <summary>
        /// 圆周率的四分之一
        /// </summary>
        public const double PiOver4 = 0.7853982;

        /// <summary>
        /// 圆周率的两倍
        /// </summary>
        public const double TwoPi = 6.283185;

        /// <summary>
        /// 精度
        /// </summary>
        public static double PRECISION = 1e-5;

        /// <summary>
        /// 精度 小数位
        /// </summary>
        public static int DIGITS = 5;

        /// <summary>
        /// 四舍五入
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static double Round(double value)
        {
            // Math.Round sends midpoints to the even digit by default. DIGITS is a mutable static,
            // so changing it changes every rounding in the library, as PRECISION does for every
            // comparison.
            return Math.Round(value, DIGITS);
        }

        /// <summary>
        /// 四舍五入 二维向量
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static XVector2 Round(XVector2 value)
        {
            value.X = Math.Round(value.X, DIGITS);
            value.Y = Math.Round(value.Y, DIGITS);
            return value;
        }
        /// <summary>
        /// 四舍五入 二维向量
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static XVector2 Round(XVector2 value, int digits)
        {
            value.X = Math.Round(value.X, digits);
            value.Y = Math.Round(value.Y, digits);
            return value;
        }
        /// <summary>
        /// 四舍五入 三维向量
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static XVector3 Round(XVector3 value)
        {
            value.X = Math.Round(value.X, DIGITS);
            value.Y = Math.Round(value.Y, DIGITS);
            value.Z = Math.Round(value.Z, DIGITS);
            return value;
        }
        /// <summary>
        /// 四舍五入 三维向量
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static XVector3 Round(XVector3 value, int digits)
        {
            value.X = Math.Round(value.X, digits);
            value.Y = Math.Round(value.Y, digits);
            value.Z = Math.Round(value.Z, digits);
            return value;
        }
        /// <summary>
        /// 双方程沿直线积分
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <param name="value3"></param>
        /// <param name="amount1"></param>
        /// <param name="amount2"></param>
        /// <returns>插值</returns>
        public static double Barycentric(double value1, double value2, double value3, double amount1, double amount2)
        {
            // Computes value1 + amount1·(value2 − value1) + amount2·(value3 − value1). Example:
            // amounts (0,0) give value1, (1,0) give value2, and (0,1) give value3.
            return (double)(value1 + (double)amount1 * (value2 - value1) + (double)amount2 * (value3 - value1));
        }

        /// <summary>
        /// 插值 以给定的参数，返回CATMULL-ROM中样条插值
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <param name="value3"></param>
        /// <param name="value4"></param>
        /// <param name="amount"></param>
        /// <returns>插值</returns>
        public static double CatmullRom(double value1, double value2, double value3, double value4, double amount)
        {
            double amoun2 = amount * amount;
            double amount3 = amount * amoun2;

            // Passes through value2 at amount 0 and value3 at amount 1. value1 and value4 only
            // shape the tangents.
            return (double)(0.5 * (2.0 * value2 + (-value1 + value3) * amount +
                (2.0 * value1 - 5.0 * value2 + 4.0 * value3 - value4) * amoun2 +
                (-value1 + 3.0 * value2 - 3.0 * value3 + value4) * amount3));
        }

        /// <summary>
        /// 值 剪裁 给定的范围 返回值
        /// </summary>
        /// <param name="value">要剪裁的值</param>
        /// <param name="min">最小值</param>
        /// <param name="max">最大值</param>
        /// <returns>剪裁后的值 取值范围为 [min,max]</returns>
        public static double Clamp(double value, double min, double max)
        {
            value = (value > max) ? max : value;

            // This runs after the max test, so if min > max the result is min.
            value = (value < min) ? min : value;

            return value;
        }


        /// <summary>
        /// 距离 计算一维距离
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <returns>差值的绝对值</returns>
        public static double Distance(double value1, double value2)
        {
            return Math.Abs(value1 - value2);
        }

        /// <summary>
        /// 插值 在两个指定的范围内执行Hermite 样条插值
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="tangent1"></param>
        /// <param name="value2"></param>
        /// <param name="tangent2"></param>
        /// <param name="amount"></param>
        /// <returns>Hermite 样条插值</returns>
        public static double Hermite(double value1, double tangent1, double value2, double tangent2, double amount)
        {
            double s = amount;
            double sSquared = s * s;
            double sCubed = s * sSquared;

            double part1 = 2.0 * sCubed - 3.0 * sSquared + 1.0;
            double part2 = -2.0 * sCubed + 3.0 * sSquared;
            double part3 = sCubed - 2.0 * sSquared + s;
            double part4 = sCubed - sSquared;

            // Amount 0 gives value1 and amount 1 gives value2. The tangents weight the slopes at
            // the two ends.
            return value1 * part1 + value2 * part2 + tangent1 * part3 + tangent2 * part4;
        }


        /// <summary>
        /// 线性插值 两个指定范围之间的线性插值
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <param name="amount"></param>
        /// <returns>线性插值 在2个值之间的点_插值的权重</returns>
        public static double Lerp(double value1, double value2, double amount)
        {
            // amount is not clamped, so values outside [0, 1] extrapolate. Example: Lerp(10, 20,
            // 0.25) = 12.5.
            return value1 + (value2 - value1) * amount;
        }

        /// <summary>
        /// 数学函数方法  取2个指定数中较大的一个
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <returns>较大的一个数字</returns>
        public static double Max(double value1, double value2)
        {
            return Math.Max(value1, value2);
        }

        /// <summary>
        /// 数学函数方法  取2个指定数中较小的一个
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <returns>较小的一个数字</returns>
        public static double Min(double value1, double value2)
        {
            return Math.Min(value1, value2);
        }

        /// <summary>
        /// 插值用于平滑的过渡
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <param name="amount"></param>
        /// <returns>平滑插值</returns>
        public static double SmoothStep(double value1, double value2, double amount)
        {
            // Clamp
            double result = XMathHelper.Clamp(amount, 0f, 1f);
            // Eases with 3t² − 2t³ after clamping. Example: t = 0.25 gives 0.15625 of the way.
            result = XMathHelper.Lerp(value1, value2, result * result * (3.0 - 2.0 * result));
            return result;
        }

        /// <summary>
        ///  将弧度转化为角度
        /// </summary>
        /// <param name="radians"></param>
        /// <returns>弧度等同的角度</returns>
        public static double ToDegrees(double radians)
        {
            // This is 180/π to seven significant digits.
            return radians * 57.29578;
        }

        /// <summary>
        ///  将角度转化为弧度
        /// </summary>
        /// <param name="degrees"></param>
        /// <returns>角度等同的弧度</returns>
        public static double ToRadians(double degrees)
        {
            // This is π/180 to seven significant digits.
            return degrees * 0.01745329;
        }

        /// <summary>
        /// 规格化角度
        /// </summary>
        /// <param name="angle">要规格化的弧度</param>
        /// <returns></returns>
        public static double WrapAngle(double angle)
        {
            angle = Math.IEEERemainder(angle, 6.2831854820251465);
            // The remainder lies around [−π, π], and the branches shift the ends so the result
            // falls in (−Pi, Pi]. Example: 3π/2 becomes about −π/2.
            if (angle <= -Pi)
            {
                angle += TwoPi;
            }
            else if (angle > Pi)
            {
                angle -= TwoPi;
            }
            return angle;
        }

        /// <summary>
        /// 2个值互换
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        public static void Swap<T>(ref T value1, ref T value2)
        {
            T temp = value1;
            value1 = value2;
            value2 = temp;
        }

        /// <summary>
        /// 构造一段数列
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="delt"></param>
        /// <returns></returns>
        public static List<int> Range(int start, int end, int delt)
        {
            List<int> result = new List<int>();
            // end is inclusive. delt must be positive; with zero or a negative step the loop never
            // ends when start ≤ end. Example: (0, 10, 3) gives 0, 3, 6, 9.
            for (int i = start; i <= end; i += delt)
            {
                result.Add(i);
            }
            return result;
        }
        /// <summary>
        /// 构造一段数列
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="delt"></param>
        /// <returns></returns>
        public static List<double> Range(double start, double end, double delt)
        {
            List<double> result = new List<double>();
            // end is always appended. Summed steps can drift just below end, so (0, 1, 0.1) ends
            // with a value close to 1 followed by 1. Example: (0, 1, 0.4) gives 0, 0.4, 0.8, 1.
            for (double i = start; i < end; i += delt)
            {
                result.Add(i);
            }
            result.Add((double)end);
            return result;
        }

        /// <summary>
        /// 矩阵转欧拉角
        /// </summary>
        /// <param name="m">旋转矩阵</param>
        /// <returns>返回欧拉角</returns>
        public static XVector3 MatrixToEulerZYX(ref XMatrix m)
        {
            double xAngle;
            double yAngle = Math.Asin(-m.M31);
            double zAngle;
            // Asin returns [−π/2, π/2], so these branches catch exactly ±π/2. There only a
            // combination of x and z is determined, and x is fixed at 0. The result holds (x, y,
            // z) angles in radians.
            if (yAngle < Math.PI / 2.0)
            {
                if (yAngle > -Math.PI / 2.0)
                {
                    zAngle = Math.Atan2(m.M21, m.M11);
                    xAngle = Math.Atan2(m.M32, m.M33);
                }
                else
                {
                    // WARNING.  Not a unique solution.
                    zAngle = -Math.Atan2(-m.M12, m.M13);
                    xAngle = 0.0;
                }
            }
            else
            {
                // WARNING.  Not a unique solution.
                zAngle = Math.Atan2(-m.M12, m.M13);
                xAngle = 0.0;
            }
            return new XVector3(xAngle, yAngle, zAngle);
        }

        /// <summary>
        /// 矩阵转欧拉角
        /// </summary>
        /// <param name="m">旋转矩阵</param>
        /// <returns>返回欧拉角</returns>
        public static XVector3 MatrixToEulerXYZ(ref XMatrix m)
        {
            double xAngle;
            double yAngle = Math.Asin(-m.M13);
            double zAngle;
            // Same layout as MatrixToEulerZYX with the XYZ elements. At y = ±π/2, z is fixed at 0.
            if (yAngle < Math.PI / 2.0)
            {
                if (yAngle > -Math.PI / 2.0)
                {
                    xAngle = Math.Atan2(m.M23, m.M33);
                    zAngle = Math.Atan2(m.M12, m.M11);
                }
                else
                {
                    // WARNING.  Not a unique solution.
                    xAngle = -Math.Atan2(-m.M21, m.M22);
                    zAngle = 0.0;
                }
            }
            else
            {
                // WARNING.  Not a unique solution.
                xAngle = Math.Atan2(-m.M21, m.M22);
                zAngle = 0.0;
            }
            return new XVector3(xAngle, yAngle, zAngle);
        }

        /// <summary>
        /// 根据输入的结果计算角度轴
        /// </summary>
        /// <param name="xdir">X轴方向</param>
        /// <param name="ydir">y轴方向</param>
        /// <param name="axis">返回的计算结果</param>
        /// <param name="angle">返回的角度</param>
        public static void GetAxisAngle(XVector3 xdir, XVector3 ydir, out XVector3 axis, out double angle)
        {
            XMatrix m = XMatrix.CreateWorldFormXY(XVector3.Zero,xdir, ydir);
            XQuaternion q = XQuaternion.CreateFromRotationMatrix(m);
            //calc result
            axis = new XVector3(0f, 1f, 0f);
            angle = 0;
            q.ToAxisAngle(ref axis, ref angle);
        }

        /// <summary>
        /// 根据输入的矩阵得到一个角度轴
        /// </summary>
        /// <param name="mat">所添加的矩阵</param>
        /// <param name="axis">返回的计算结果</param>
        /// <param name="angle">返回的角度</param>
        public static void MatrixToAxisAngle(XMatrix mat,out XVector3 axis,out double angle)
        {
            //算法实现
            XQuaternion q = XQuaternion.CreateFromRotationMatrix(mat);

            //calc result
            axis = new XVector3(0f, 0f, 1f);
            angle = 0;
            q.ToAxisAngle(ref axis, ref angle);

            // A squared length below 0.00001 (a length of about 0.00316) has no usable direction,
            // so Z is used instead.
            if (axis.LengthSquared() < 0.00001)
                axis = XVector3.UnitZ;
        }

        /// <summary>
        /// 不是数字
        /// </summary>
        /// <param name="v"></param>
        /// <returns>不是数字的数</returns>
        public static bool IsNaN(XVector3 v)
        {
            return double.IsNaN(v.X) || double.IsNaN(v.Y) || double.IsNaN(v.Z);
        }

        /// <summary>
        /// 不是数字
        /// </summary>
        /// <param name="v"></param>
        /// <returns>不是数字的数</returns>
        public static bool IsNaN(XVector2 v)
        {
            return double.IsNaN(v.X) || double.IsNaN(v.Y);
        }

        /// <summary>
        /// 近似相等
        /// </summary>
        /// <param name="v0"></param>
        /// <param name="v1"></param>
        /// <returns></returns>
        public static bool AlmostEquals(XVector3 v0, XVector3 v1)
        {
            // The squared distance is compared with PRECISION itself, so points within about
            // 0.00316 count as equal. This is looser than IsSame's 1e-5.
            return XVector3.DistanceSquared(v0, v1) < PRECISION;
        }

        /// <summary>
        /// 近似相等
        /// </summary>
        /// <param name="v0"></param>
        /// <param name="v1"></param>
        /// <returns></returns>
        public static bool AlmostEquals(XVector2 v0, XVector2 v1)
        {
            return XVector2.DistanceSquared(v0, v1) < PRECISION;
        }
				
		/// <summary>
		/// https://github.com/libigl/libigl/blob/f7f19056c33fb91fba02c173862ce77623550bef/include/igl/project_to_line_segment.cpp
		/// </summary>
		/// <param name="a">起点</param>
        /// <param name="b">终点</param>
        /// <param name="c">外部点</param>
        /// <returns></returns>
		public static double DistanceSegmentPoint(ref XVector3 a, ref XVector3 b, ref XVector3 c)
		{
            XVector3 ba = (b - a);
			XVector3 ca = (c - a);

			// squared_dist is the projection of c on ab as a fraction of ab. At 0 or below a is
			// used, at 1 or above b is used, and otherwise the foot of the perpendicular. Example:
			// a (0,0,0), b (2,0,0) and c (1,1,0) give 0.5 and a distance of 1.
			double squared_dist = XVector3.Dot(ca,ba) / XVector3.Dot(ba,ba);
			if(squared_dist <= 0)
			{
				return XVector3.Distance(a, c);
			}
			else if(squared_dist >= 1)
			{
                return XVector3.Distance(b, c);
			}
			else
			{
                return XVector3.Distance(a + squared_dist * ba, c);
			}
		}

        public static double DistanceSquaredSegmentPoint(ref XVector3 a, ref XVector3 b, ref XVector3 c)
        {
            XVector3 ba = (b - a);
            XVector3 ca = (c - a);

            // Same rule as DistanceSegmentPoint, but returns the squared distance; the example
            // above gives 1.
            double squared_dist = XVector3.Dot(ca, ba) / XVector3.Dot(ba, ba);
            if (squared_dist <= 0)
            {
                return XVector3.DistanceSquared(a, c);
            }
            else if (squared_dist >= 1)
            {
                return XVector3.DistanceSquared(b, c);
            }
            else
            {
                return XVector3.DistanceSquared(a + squared_dist * ba, c);
            }
        }
    }
}
