/*
 * Reads an ERV group from XML by first loading the outdoor fields through the base reader, then
 * turning each child element named "erv" into a DvmERV. The first ERV then supplies the group's
 * building, power and ID. It also fills the breaker and mci fields, but only where the group's own
 * values are still null. Image and Block come from the cimage and cblock attributes. Label puts
 * the building name in brackets before Name.
 */
using Elravex.DVM.Models;
using System.Collections.Generic;
using System.Windows.Media;
using System.Xml.Linq;
using System.Linq;

namespace Elravex.DVM.Datas
{
    public class DvmERVGroup : DvmOutDoor
    {
        [DvmProperty(Tag = "cimage")]
        public string cimage { get; set; }
        [DvmProperty(Tag = "cblock")]
        public string cblock { get; set; }
        [DvmProperty(Tag = "cname")]
        public string cname { get; set; }
        List<DvmERV> m_ervs = new List<DvmERV>();
        public List<DvmERV> ERVs
        {
            get
            {
                return m_ervs;
            }
        }
        public override string Label
        {
            get
            {
                // Format arguments are swapped on purpose: Name "G1" with BuildingName "B2" gives
                // "[B2] G1".
                return string.Format("[{1}] {0}", Name, BuildingName);
            }
        }
        public override void ReadXml(XElement xElement)
        {
            base.ReadXml(xElement);
            foreach(var o_erv in  xElement.Elements().Where(o_ => o_.Name.LocalName == "erv"))
            {
                var erv = new DvmERV();
                erv.ReadXml(o_erv);
                m_ervs.Add(erv);
            }
            // With no "erv" children the group keeps the building, power and ID values that the
            // base reader gave it.
            var first = m_ervs.FirstOrDefault();
            if (first != null)
            {
                BuildingName = first.BuildingName;
                BuildingID = first.BuildingID;
                POWER = first.POWER;
                ID = first.ID;
                // ?? keeps any non-null group value, even an empty string, and only borrows the
                // first ERV's value when the group's is null.
                idcbrkName = idcbrkName ?? first.cbrkName;
                idcbrk = idcbrk ?? first.cbrk;
                idmci = idmci ?? first.mci;
            }
            Image = cimage;
            Block = cblock;
        }
        protected override object ImageSourceObject
        {
            get
            {
                return base.ImageSourceObject;
            }
        }
    }
}
