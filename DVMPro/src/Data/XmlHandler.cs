/*
 * Finds elements in the loaded project document XDocProj, mostly under its layout element:
 * buildings, floors, rooms and indoor and outdoor units in spaceLayout, units in unitLayout, and
 * parts of pipingLayout and wiringLayout. It also finds language entries in the second document
 * XDocColSize. Every query qualifies names with DvmNameSpace and matches on an "id", "dbid" or
 * "code" attribute. XDocProj must be loaded before any call. On no match, lookups differ: some
 * return null or an empty string, some throw from indexing an empty array, and some catch every
 * exception and return null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Data;
using System;
using System.Collections;

namespace DVMPro.Data
{
    public partial class XmlHandler
    {
        /// <summary>
        /// Shared by every lookup in this class; each call reads the document as it is at call
        /// time, and a null document makes the queries throw NullReferenceException.
        /// </summary>
        public static XDocument XDocProj;
        public static string DvmxPath;
        /// <summary>
        /// Read here only by GetElementOflangBCD, which expects langBCD children directly under its
        /// root.
        /// </summary>
        public static XDocument XDocColSize;
        private static string SalesRecentOutdoorPath
        {
            // Rebuilt on every read from USAExtension.GetDataLocationPath, so a changed data
            // location is picked up without caching; the file sits in the Info subfolder.
            get { return string.Format(@"{0}\Info\SalesLastInfo.xml", USAExtension.GetDataLocationPath()); }
        }
        private static string SalesPrefixPath
        {
            get { return string.Format(@"{0}\Info\SalesPrefixInfo.info", USAExtension.GetDataLocationPath()); }
        }
        public static int DvmxMaxOutdoorID { get; set; }
        public static int DvmxMaxChillerID { get; set; }

        #region *Find Element (object)
        public static XElement GetElementOfSpaceLayout()
        {
            // Only the first spaceLayout is returned; with none, indexing the empty array throws
            // IndexOutOfRangeException.
            var query = from b in XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout").Elements(XmlHandler.DvmNameSpace + "spaceLayout") select b;
            return (query.ToArray())[0];
        }
        public static XElement GetElementOfUnitLayout()
        {
            // Element returns null when there is no unitLayout child, so callers must check for
            // null.
            var elementOfUnitLayout= XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout").Element(XmlHandler.DvmNameSpace + "unitLayout");
            return elementOfUnitLayout;
        }
        


        public static XElement GetElementOfBuilding(string id)
        {
            // Only building elements directly under spaceLayout are searched; a building without
            // an id attribute makes the where clause throw NullReferenceException.
            var query = from b in  XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout") .Element(XmlHandler.DvmNameSpace + "spaceLayout").Elements(XmlHandler.DvmNameSpace + "building")
                        where b.Attribute("id").Value == id
                        select b;
            
            // An unknown id throws IndexOutOfRangeException rather than returning null, and
            // GetElementOfFloor(buildingKey, nCode) passes that exception on.
            return (query.ToArray())[0];
        }
        //lang BCD value 가져오기 
        public static XElement GetElementOflangBCD(string id)
        {
            XElement ResultBCDvalue;
             var bcd2 = from b in  XmlHandler.XDocColSize.Root.Elements(XmlHandler.DvmNameSpace + "langBCD") 
                        where b.Attribute("id").Value == id
                        select b;
            // Each ToArray runs the query again; the first call only tests whether any langBCD has
            // the requested id.
            if (bcd2.ToArray().Length!=0)
            {
                ResultBCDvalue = (bcd2.ToArray())[0];
            }
            else
            {
                //기본 lang 적용 
                var bcd = from b in XmlHandler.XDocColSize.Root.Elements(XmlHandler.DvmNameSpace + "langBCD")
                          where b.Attribute("id").Value == "default"
                          select b;

                // If the document has neither the requested id nor a "default" entry, this
                // indexing throws IndexOutOfRangeException.
                ResultBCDvalue = (bcd.ToArray())[0];
            }
            
            return ResultBCDvalue;
        }

        public static XElement GetElementOfFloor(string id)
        {
           
            // Descendants finds floors at any depth under spaceLayout, not only those directly
            // inside a building.
            var query = from f in XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout") .Element(XmlHandler.DvmNameSpace + "spaceLayout").Descendants(XmlHandler.DvmNameSpace + "floor")
                        where f.Attribute("id").Value == id
                        select f;
            // Returns null on no match and the first floor in document order when ids repeat.
            if (query.Count<XElement>() <= 0)
            {
                return null;
            }
            else
            {
                return (query.ToArray())[0];
            }
        }
        /// <summary>
        /// Building의 Id와 Code로 Floor를 찾는다.
        /// </summary>
        /// <param name="nCode">Floor Key</param>
        public static XElement GetElementOfFloor(string buildingKey, int nCode)
        {
            // A null key returns null, but a key with no matching building still throws from
            // GetElementOfBuilding.
            if (buildingKey == null) { return null; }

            XElement xBuilding = GetElementOfBuilding(buildingKey);

            // Each code attribute is parsed with Convert.ToInt32, so code="3" matches nCode 3; a
            // non-numeric code throws FormatException and a missing one throws
            // NullReferenceException.
            var query = from f in xBuilding.Descendants(XmlHandler.DvmNameSpace + "floor")
                        where Convert.ToInt32(f.Attribute("code").Value) == nCode
                        select f;

            if (query.Count<XElement>() <= 0)
            {
                return null;
            }
            else
            {
                return query.First<XElement>();
            }

        }


        public static XElement GetElementOfRoom(string id)
        {
            var query = from r in XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout") .Element(XmlHandler.DvmNameSpace + "spaceLayout").Descendants(XmlHandler.DvmNameSpace + "room")
                        where r.Attribute("id").Value == id
                        select r;

            // SingleOrDefault returns null when no room matches and throws
            // InvalidOperationException when two rooms share the id.
            return query.SingleOrDefault<XElement>();
        }




        public static XElement GetElementOfOutdoor(string id)
        {
            // Any failure, such as a missing layout element, an outdoor without an id or no match,
            // is caught and turned into null.
            try
            {
                var query = from o in XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout") .Element(XmlHandler.DvmNameSpace + "spaceLayout").Descendants(XmlHandler.DvmNameSpace + "outdoor")
                            where o.Attribute("id").Value == id
                            select o;
                return (query.ToArray())[0];
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        public static string GetElementOfOutdoor_dbid(string id)
        {
            var query = from o in XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout").Element(XmlHandler.DvmNameSpace + "spaceLayout").Descendants(XmlHandler.DvmNameSpace + "outdoor")
                        where o.Attribute("id").Value == id
                        select o;

            // Returns the dbid of the first match, or an empty string when none matches; a matched
            // outdoor without a dbid attribute throws NullReferenceException.
            if (query.Any())
                return query.FirstOrDefault().Attribute("dbid").Value;
            else
                return string.Empty;
        }

        public static XElement GetElementOfOutdoorInUnitLayout(string id)
        {
            try
            {
                // Same lookup as GetElementOfOutdoor, but searching unitLayout instead of
                // spaceLayout.
                var query = from o in XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout").Element(XmlHandler.DvmNameSpace + "unitLayout").Descendants(XmlHandler.DvmNameSpace + "outdoor")
                            where o.Attribute("id").Value == id
                            select o;
                return (query.ToArray())[0];
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public static XElement GetElementOfOutdoorInUnit(string id)
        {
            var query = from o in XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout").Element(XmlHandler.DvmNameSpace + "unitLayout").Descendants(XmlHandler.DvmNameSpace + "outdoor")
                        where o.Attribute("id").Value == id
                        select o;
            // Unlike GetElementOfOutdoorInUnitLayout, there is no try block, so no match throws
            // IndexOutOfRangeException.
            return (query.ToArray())[0];
        }

        public static XElement GetElementOfOutdoorInPiping_report(string id)
        {
            // Descendants reaches report elements at any depth, but the Parent filter keeps only
            // reports placed directly inside the outdoor with the given id.
            var query = from o in XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout").Element(XmlHandler.DvmNameSpace + "pipingLayout").Elements(XmlHandler.DvmNameSpace+"outdoor").Descendants(XmlHandler.DvmNameSpace+"report")
                        where o.Parent.Attribute("id").Value == id
                        select o;
            if (query.ToArray().Length != 0)
            {
                return (query.ToArray())[0];
            }
            else
            {
                return null;
            }
        }

        public static XElement GetElementOfOutdoorInPiping_units(string id)
        {
            // Only units elements that are direct children of a direct outdoor child of
            // pipingLayout are considered.
            var query = from o in XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout").Element(XmlHandler.DvmNameSpace + "pipingLayout").Elements(XmlHandler.DvmNameSpace+"outdoor").Elements(XmlHandler.DvmNameSpace+"units")
                        where o.Parent.Attribute("id").Value == id
                        select o;
            if (query.ToArray().Length != 0)
            {
                return (query.ToArray())[0];
            }
            else
            {
                return null;
            }
        }
        public static IEnumerable<XElement> GetElementOfWiring_units()
        {
            try
            {
                // Collects control elements at any depth under wiringLayout.
                var query = from o in XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout").Element(XmlHandler.DvmNameSpace + "wiringLayout").Descendants(XmlHandler.DvmNameSpace + "control")
                            select o;
                if (query.ToArray().Length > 0)
                {
                    // The deferred query is returned, not the array, so it runs again whenever the
                    // caller enumerates it and reflects the document at that time.
                    return query;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public static XElement GetElementOfWiring_units2()
        {
            // Returns the first layout element directly inside wiringLayout, which is a different
            // element from the project's top-level layout.
            var query = from o in XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout").Element(XmlHandler.DvmNameSpace + "wiringLayout").Elements(XmlHandler.DvmNameSpace + "layout")
                        select o;

            if (query.ToArray().Length != 0)
            {
                return (query.ToArray())[0];
            }
            else
            {
                return null;
            }
        }

        public static XElement GetElementOfOutdoorInPiping_units_module(string id)
        {
            var query = from o in XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout").Element(XmlHandler.DvmNameSpace + "pipingLayout")
                        .Elements(XmlHandler.DvmNameSpace + "outdoor").Elements(XmlHandler.DvmNameSpace + "module").Descendants(XmlHandler.DvmNameSpace + "units")
                        where o.Parent.Parent.Attribute("id").Value == id
                        select o;
            if (query.ToArray().Length != 0)
            {
                return (query.ToArray())[0];
            }
            else
            {
                return null;
            }
        }
        public static XElement GetElementOfIndoor_dbid(string dbid)
        {
            // Matches on dbid rather than id; an indoor without a dbid attribute makes the query
            // throw NullReferenceException.
            var query = from i in XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout").Element(XmlHandler.DvmNameSpace + "spaceLayout").Descendants(XmlHandler.DvmNameSpace + "indoor")
                        where i.Attribute("dbid").Value == dbid
                        select i;
            if (query.ToArray().Length != 0)
            {
                return (query.ToArray())[0];
            }
            else
            {
                return null;
            }
        }
        public static XElement GetElementOfIndoor(string id)
        {
            var query = from i in XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout").Element(XmlHandler.DvmNameSpace + "spaceLayout").Descendants(XmlHandler.DvmNameSpace + "indoor")
                        where i.Attribute("id").Value == id
                        select i;
            // Returns null on no match and throws InvalidOperationException on duplicate ids, as
            // GetElementOfRoom does.
            return query.SingleOrDefault<XElement>();
        }

        #endregion *Find Element

        public static IEnumerable<XElement> GetElementsOfConnectedIndoors(string xmlOutdoorID)
        {
            // Null or empty input returns null, not an empty sequence.
            if (string.IsNullOrEmpty(xmlOutdoorID))
                return null;

            try
            {
                //1) 해당 Outdoor에 연결된 Indoor들을 찾음.
                var indoors = XDocProj.Root.Element(DvmNameSpace + "layout").Element(DvmNameSpace + "unitLayout").Descendants(DvmNameSpace + "indoor");
                List<XElement> connectedIndoors = new List<XElement>();

                foreach (XElement indoor in indoors)
                {
                    // Only indoors whose parent element carries the outdoor's id count as
                    // connected; parents without an id are skipped instead of throwing.
                    if (indoor.Parent.Attribute("id") != null && indoor.Parent.Attribute("id").Value == xmlOutdoorID)
                    {
                        connectedIndoors.Add(indoor);
                    }                    
                }

                //2) 해당 Outdoor에 연결된 Indoor들의 ID(식별ID)을 추출.
                List<string> connectedIndoorIDList = new List<string>();

                foreach (XElement connectedIndoor in connectedIndoors)
                {
                    connectedIndoorIDList.Add(connectedIndoor.Attribute("id").Value);
                }

                //* 해당 Indoor의 실제 리턴 타입은 XElement
                var xDescendants = GetElementOfSpaceLayout().Descendants(DvmNameSpace + "indoor");
                // The unit-layout ids are mapped back to spaceLayout indoor elements. For example,
                // if outdoor "O1" in unitLayout holds indoors "I1" and "I2", the spaceLayout
                // indoors with those ids come back in spaceLayout document order. The filter is
                // deferred, so errors raised while the caller enumerates it fall outside this try.
                var governingConnectedIndoors = from indoor in xDescendants.AsEnumerable()
                                                where connectedIndoorIDList.Contains(indoor.Attribute("id").Value)
                                                select indoor;
                return governingConnectedIndoors;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static bool DeleteElementOfIndoor(string id)
        {
            // Descendants of the whole layout element matches the id in every sub-layout, so
            // indoors with that id are removed from space, unit, piping and wiring layouts
            // together.
            var query = from i in XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout").Descendants(XmlHandler.DvmNameSpace + "indoor")
                        where i.Attribute("id").Value == id
                        select i;

            // The Remove extension takes all matches first and then detaches each one from its
            // parent.
            query.Remove<XElement>();

            // Returns true whether or not any element was found and removed.
            return true;
        }

    }
}
