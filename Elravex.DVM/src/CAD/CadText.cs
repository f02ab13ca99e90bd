/*
 * Holds one CAD text entity and writes it out as a dvm text element, with its height and position
 * rounded to at most two decimals.
 */
using System.Xml.Linq;

namespace Elravex.DVM.CAD
{
    class CadText : CadEntity
    {
        public string Text;
        public System.Windows.Point Pos;
        public double Height;

        public override XElement ToXML(XNamespace dvm)
        {
            // The Y coordinate is negated, and only the position is formatted with the invariant
            // culture.
            return new XElement(dvm + "text",
                new XAttribute("text", Text),
                new XAttribute("height", string.Format("{0:0.##}", Height)),
                new XAttribute("pos", string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.##},{1:0.##}", Pos.X, -Pos.Y))
                );
        }
    }
}
