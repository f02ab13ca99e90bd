// Stand-in for the unit manager of the native calculation engine (DvmUnitsMan): converts between
// the inner unit of each quantity and the unit the user picked, names the units, and keeps the
// picked units in a file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace DvmCoreWrapper
{
    internal enum Qty { Capacity, Weight, Length, PipeLength, PipeDia, Square, Cubic, AirVolume, Temperature, StPress, FlowRate, WaterVolume, Efficiency }

    /// <summary>
    /// Values inside the program are kept in one inner unit per quantity: kW, kg, m, m (pipe), mm
    /// (pipe diameter), m2, m3, CMM (m3/min), degC, Pa, L/min, L and W/W. The codes are those of
    /// DvmCoreWrapper's DvmUnitConst; the first unit of each quantity is the inner one and the default.
    /// </summary>
    internal sealed class UnitsEngine
    {
        internal sealed class Unit
        {
            public int Code;
            public Qty Quantity;
            public string Symbol;
            public Func<double, double> FromInner;
            public Func<double, double> ToInner;
        }

        static readonly List<Unit> Units = new List<Unit>();

        static void Add(Qty q, int code, string symbol, Func<double, double> fromInner, Func<double, double> toInner)
        {
            Units.Add(new Unit { Code = code, Quantity = q, Symbol = symbol, FromInner = fromInner, ToInner = toInner });
        }

        // A unit that is the inner unit times a factor.
        static void Add(Qty q, int code, string symbol, double perInner)
        {
            Add(q, code, symbol, v => v * perInner, v => v / perInner);
        }

        const double KwPerRT = 3.51685284;      // 1 US refrigeration ton = 12000 Btu/h
        const double LitrePerGallon = 3.78541178;

        static UnitsEngine()
        {
            Add(Qty.PipeDia, 0, "mm", 1); Add(Qty.PipeDia, 1, "inch", 1 / 25.4);
            Add(Qty.Square, 10, "m2", 1); Add(Qty.Square, 12, "ft2", 10.7639104);
            Add(Qty.Length, 20, "m", 1); Add(Qty.Length, 21, "ft", 1 / 0.3048);
            Add(Qty.Temperature, 30, "°C", 1);
            Add(Qty.Temperature, 31, "°F", v => v * 1.8 + 32, v => (v - 32) / 1.8);
            Add(Qty.Temperature, 32, "K", v => v + 273.15, v => v - 273.15);
            Add(Qty.Weight, 40, "kg", 1); Add(Qty.Weight, 41, "lb", 1 / 0.45359237);
            Add(Qty.Capacity, 50, "kW", 1); Add(Qty.Capacity, 51, "kcal/h", 3600 / 4.1868);
            Add(Qty.Capacity, 52, "Btu/h", 3412.14163); Add(Qty.Capacity, 53, "RT", 1 / KwPerRT);
            Add(Qty.AirVolume, 60, "CMM", 1); Add(Qty.AirVolume, 61, "CMH", 60);
            Add(Qty.AirVolume, 62, "CFM", 1 / 0.028316846592); Add(Qty.AirVolume, 63, "L/s", 1000.0 / 60);
            Add(Qty.StPress, 70, "mmAq", 1 / 9.80665); Add(Qty.StPress, 71, "Pa", 1);
            Add(Qty.StPress, 72, "inWG", 1 / 249.08891); Add(Qty.StPress, 73, "ftWG", 1 / 2989.06692);
            Add(Qty.PipeLength, 80, "m", 1); Add(Qty.PipeLength, 81, "ft", 1 / 0.3048);
            Add(Qty.FlowRate, 100, "L/min", 1); Add(Qty.FlowRate, 101, "GPM", 1 / LitrePerGallon);
            Add(Qty.WaterVolume, 110, "L", 1); Add(Qty.WaterVolume, 111, "gal", 1 / LitrePerGallon);
            Add(Qty.Efficiency, 120, "W/W", 1); Add(Qty.Efficiency, 121, "Btu/Wh", 3.41214163);
            // kW of input per ton of cooling is the inverse of W/W.
            Add(Qty.Efficiency, 122, "kW/RT", v => v > 0 ? KwPerRT / v : 0, v => v > 0 ? KwPerRT / v : 0);
            Add(Qty.Cubic, 130, "m3", 1); Add(Qty.Cubic, 131, "ft3", 1 / 0.028316846592);
        }

        readonly Dictionary<Qty, Unit> current = new Dictionary<Qty, Unit>();

        public string DatabaseFile;

        public UnitsEngine()
        {
            Reset();
        }

        void Reset()
        {
            foreach (Qty q in Enum.GetValues(typeof(Qty)))
                current[q] = Units.First(u => u.Quantity == q);
        }

        /// <summary>Starts over with the inner units.</summary>
        public void Init(string dbFile)
        {
            DatabaseFile = dbFile;
            Reset();
        }

        public Unit Current(Qty q) { return current[q]; }

        public double ToDisplay(Qty q, double value) { return current[q].FromInner(value); }

        public double ToInner(Qty q, double value) { return current[q].ToInner(value); }

        /// <summary>A code that is not a unit of this quantity leaves the current unit as it is.</summary>
        public void SetCurrent(Qty q, int code)
        {
            Unit u = Units.FirstOrDefault(o => o.Quantity == q && o.Code == code);
            if (u != null)
                current[q] = u;
        }

        /// <summary>
        /// A pipe size in mm, shown in mm ("9.52") or as the nearest eighth of an inch ("3/8",
        /// "1-1/8"); text that is not a number comes back as it is.
        /// </summary>
        public string ToDisplayPipeDia(string mm)
        {
            double size;
            if (!double.TryParse(mm, NumberStyles.Float, CultureInfo.InvariantCulture, out size))
                return mm;
            if (current[Qty.PipeDia].Code == 0)
                return size.ToString("0.##", CultureInfo.InvariantCulture);

            int eighths = (int)Math.Round(size / 25.4 * 8, MidpointRounding.AwayFromZero);
            int whole = eighths / 8, num = eighths % 8, den = 8;
            while (num != 0 && num % 2 == 0) { num /= 2; den /= 2; }
            if (num == 0) return whole.ToString(CultureInfo.InvariantCulture);
            string frac = num + "/" + den;
            return whole == 0 ? frac : whole + "-" + frac;
        }

        /// <summary>Writes the current unit of each quantity: &lt;DvmUnits&gt;&lt;unit quantity code symbol/&gt;...</summary>
        public bool Save(string file)
        {
            try
            {
                new XElement("DvmUnits", current.Select(kv => new XElement("unit",
                    new XAttribute("quantity", kv.Key),
                    new XAttribute("code", kv.Value.Code),
                    new XAttribute("symbol", kv.Value.Symbol)))).Save(file);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Reads a file written by Save; a missing or unreadable file keeps the units as they are.</summary>
        public bool Load(string file)
        {
            if (!File.Exists(file))
                return false;
            try
            {
                foreach (XElement e in XElement.Load(file).Elements("unit"))
                {
                    Qty q;
                    int code;
                    if (Enum.TryParse((string)e.Attribute("quantity"), out q) && int.TryParse((string)e.Attribute("code"), out code))
                        SetCurrent(q, code);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
