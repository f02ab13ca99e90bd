using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace Elravex.DVM.CAD
{
    /// <summary>
    /// A polyline of the drawing export.
    /// </summary>
    class CadPLine : CadEntity
    {
        public List<Point> Points;

        /// <summary>
        /// Y values are negated like the other entities, because screen Y grows downward. A line
        /// with no points writes nothing.
        /// </summary>
        public override XElement ToXML(XNamespace dvm)
        {
            if (Points == null || Points.Count == 0) return null;
            return new XElement(dvm + "pline",
                new XAttribute("points", string.Join(" ", Points.Select(o_ => string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.##},{1:0.##}", o_.X, -o_.Y)))),
                new XAttribute("layer", Layer));
        }
    }
}
