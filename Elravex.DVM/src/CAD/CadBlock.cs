/*
 * Turns CAD block entities into XML elements in the namespace the caller passes in. A plain block
 * becomes a "block" element, and an indoor block becomes an "indoor" element that also carries a
 * "wc" value taken from its indoor node. Both write the bound as left, -bottom, right, -top,
 * flipping the Y axis, with at most two decimals and invariant-culture formatting.
 */
using Elravex.DVM.Datas;
using Elravex.DVM.Layouts;
using Elravex.DVM.Models.Wiring;
using System.Globalization;
using System.Windows;
using System.Xml.Linq;

namespace Elravex.DVM.CAD
{
    class CadBlock : CadEntity
    {
        public string Block;

        public Rect Bound;

        public override XElement ToXML(XNamespace dvm)
        {
            var ret = new XElement(dvm + "block",
                new XAttribute("bname", Block),
                new XAttribute("bound", string.Format(CultureInfo.InvariantCulture, "{0:0.##},{1:0.##},{2:0.##},{3:0.##}", Bound.Left, -Bound.Bottom, Bound.Right, -Bound.Top)),
                new XAttribute("layer", Layer)
                );
            return ret;
        }
    }

    class CadIndoorBlock : CadBlock
    {
        /// <summary>
        /// Gives an empty string when Node is not a W_InDoor or its RemoconBlock is null, so the
        /// "wc" attribute always gets a non-null value.
        /// </summary>
        public string WC { get { var indoor = Node as W_InDoor; if (indoor != null) return indoor.DvmInDoor.RemoconBlock ?? ""; return ""; } }

        public override XElement ToXML(XNamespace dvm)
        {
            var ret = new XElement(dvm + "indoor",
                new XAttribute("bname", Block ?? ""),
                new XAttribute("bound", string.Format(CultureInfo.InvariantCulture, "{0:0.##},{1:0.##},{2:0.##},{3:0.##}", Bound.Left, -Bound.Bottom, Bound.Right, -Bound.Top)),
                new XAttribute("wc", WC),
                new XAttribute("layer", Layer)
                );
            return ret;
        }
    }
}
