/*
 * Holds an XML report as a light tree of element names, attributes and children, copied out of
 * LINQ to XML. ReadXml builds the tree from a string or an XElement, replacing any previous one.
 * FindElement searches it, and WriteXml turns it back into XElements in a caller-supplied
 * namespace. Only local names are kept, so read and write are symmetric only in structure: every
 * element is written in the namespace passed to WriteXml, and attributes are written with no
 * namespace.
 */
using Elravex.DVM.Datas;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Elravex.DVM.Datas.PipingLayout
{
    public class Dvm_P_Report
    {
        internal class XAttr
        {
            public string Name;
            public string Value;
            public XAttr(XAttribute attr)
            {
                Name = attr.Name.LocalName;
                Value = attr.Value;
            }
        }
        /// <summary>
        /// Attributes and Children stay null when the source element has none, so every reader
        /// checks for null before iterating.
        /// </summary>
        internal class XElem
        {
            public string Name;
            public List<XAttr> Attributes;
            public List<XElem> Children;
            public XElem() { }
            public XElem(XElement xelement)
            {
                Name = xelement.Name.LocalName;
                foreach (var attr in xelement.Attributes())
                {
                    // An xmlns:dvm namespace declaration is an attribute with local name "dvm", so
                    // this skips it rather than copying it as an ordinary attribute.
                    if (attr.Name.LocalName == "dvm") continue;

                    if (Attributes == null) Attributes = new List<XAttr>();
                    Attributes.Add(new XAttr(attr));
                }
                foreach (var e in xelement.Elements())
                {
                    if (Children == null) Children = new List<XElem>();
                    Children.Add(new XElem(e));
                }

            }
            public XElement WriteXml(XNamespace dvm)
            {
                XElement xelement = new XElement(dvm + Name);
                if (Attributes != null)
                {
                    foreach (var attr in Attributes)
                    {
                        xelement.Add(new XAttribute(attr.Name, attr.Value));
                    }
                }
                if (Children != null)
                {
                    foreach (var e in Children)
                    {
                        xelement.Add(e.WriteXml(dvm));
                    }
                }
                return xelement;
            }

            /// <summary>
            /// Depth-first, pre-order search that returns the first element, including this one,
            /// whose local name matches. For example, with Root a containing b, which contains c,
            /// and a second c under a, Find("c") returns the c under b.
            /// </summary>
            public XElem Find(string name)
            {
                if (this.Name == name) return this;
                if (Children == null) return null;
                XElem elem;
                foreach(var c in Children)
                {
                    elem = c.Find(name);
                    if (elem != null) return elem;
                }
                return null;
            }
            public XAttr Attribute(string name)
            {
                if (Attributes == null) return null;
                // When several attributes share a local name, the first one wins. A miss returns
                // null.
                return Attributes.Where(o_ => o_.Name == name).FirstOrDefault();
            }
        }

        internal XElem Root;


        internal XElem FindElement(string name)
        {
            if (Root == null) return null;
            return Root.Find(name);
        }
        public void Clear()
        {
            Root = null;
        }
        /// <summary>
        /// If the string is not well-formed XML, the parse exception is swallowed and the report is
        /// left empty rather than failing.
        /// </summary>
        public void ReadXml(String xmlReport)
        {
            try
            {
                ReadXml(XElement.Parse(xmlReport));
            }
            catch (Exception)
            {
                Root = null;
            }
        }
        public void ReadXml(XElement xelement)
        {
            // Root is cleared first, so a null element also empties the report.
            Root = null;
            if (xelement == null) return;

            Root = new XElem(xelement);
            
        }
        /// <summary>
        /// Returns null for an empty report, so callers must handle a missing element.
        /// </summary>
        public XElement WriteXml(XNamespace dvm)
        {
            if (Root == null) return null;
            return Root.WriteXml(dvm);
        }
    }
}
