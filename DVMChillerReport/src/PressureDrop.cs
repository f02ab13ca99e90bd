using System.Collections.Generic;

namespace DVMChillerReport
{
    /// <summary>
    /// The water pressure curve of a chiller: flow rate to pressure drop (or to external static
    /// pressure when the unit has a pump), in the order the points are drawn.
    /// </summary>
    public class PressureDrop
    {
        public Dictionary<double, double> dicPressDrop = new Dictionary<double, double>();
        public string flowUnit = "";
        public string pressUnit = "";
        public bool IsPump;
    }
}
