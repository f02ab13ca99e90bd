/*
 * Extension methods turn unit enum values into short lowercase suffixes for display, one method
 * per unit type. Any value without a case returns an empty string, so callers always get a
 * non-null suffix.
 */
using Core.Commons;
using System.Windows;

namespace Elravex.DVM.Services {
    public static class UnitExtensions
    {        
        /// <summary>
        /// For example, CapacityUnit.KCAL_H.ToUnitStr() returns "kcal/h" and CapacityUnit.USRT
        /// returns "usrt".
        /// </summary>
        public static string ToUnitStr(this CapacityUnit unit)
        {
            switch (unit)
            {
                case CapacityUnit.KW:
                    return "kw";
                case CapacityUnit.KCAL_H:
                    return "kcal/h";
                case CapacityUnit.BTU_H:
                    return "btu/h";
                case CapacityUnit.USRT:
                    return "usrt";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Pipe sizes and general lengths below use the same "mm" and "in" suffixes.
        /// </summary>
        public static string ToUnitStr(this PipeSizeUnit unit)
        {
            switch (unit)
            {
                case PipeSizeUnit.MilliMeter:
                    return "mm";
                case PipeSizeUnit.Inch:
                    return "in";
                default:
                    return "";
            }
        }
        /// <summary>
        /// Pipe lengths map to "m" or "ft".
        /// </summary>
        public static string ToUnitStr(this PipeLengthUnit unit)
        {
            switch (unit)
            {
                case PipeLengthUnit.Meter:
                    return "m";
                case PipeLengthUnit.Feet:
                    return "ft";
                default:
                    return "";
            }
        }
        public static string ToUnitStr(this LengthUnit unit)
        {
            switch (unit)
            {
                case LengthUnit.MilliMeter:
                    return "mm";
                case LengthUnit.Inch:
                    return "in";
                default:
                    return "";
            }
        }
        /// <summary>
        /// Weights map to "kg" or "lbs"; any other value returns "".
        /// </summary>
        public static string ToUnitStr(this WeightUnit unit)
        {
            switch (unit)
            {
                case WeightUnit.KG:
                    return "kg";
                case WeightUnit.LBS:
                    return "lbs";
                default:
                    return "";
            }
        }
    }
}
