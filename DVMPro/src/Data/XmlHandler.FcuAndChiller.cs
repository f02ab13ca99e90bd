/*
 * Static helpers that read and edit the shared project document XDocProj, whose root "layout"
 * element holds spaceLayout, unitLayout and pipingLayout sections, and two small settings files.
 * FCUs are added under a room or building and looked up by their "id" attribute. Chillers are
 * written in full under a caller-given parent, and an id-only chiller copy goes into unitLayout,
 * where FCU children show which units are connected. The recent-outdoor XML file and the prefix
 * text file have paired read and write methods. Each prefix writer reads the file first so that
 * the fields it does not set keep their stored values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Security.AccessControl;
using System.Windows.Forms;
using System.Data;

namespace DVMPro.Data
{
    public partial class XmlHandler
    {
        #region ...FCU

        /// <summary>
        /// add a node of FCU into system xml
        /// </summary>
        /// <param name="buildingID"></param>
        /// <param name="roomId"></param>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="modelNM"></param>
        /// <param name="coolingCpct"></param>
        /// <param name="coolingSHCpct"></param>
        /// <param name="heatingCpct"></param>
        /// <param name="type"></param>
        /// <param name="airflowRate"></param>
        /// <param name="esp"></param>
        /// <param name="waterFlowRate"></param>
        /// <param name="waterVolume"></param>
        /// <param name="rows"></param>
        /// <param name="faceArea"></param>
        /// <param name="pressDrop"></param>
        /// <param name="coilDia"></param>
        /// <param name="drain"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="depth"></param>
        /// <param name="dryWeight"></param>
        /// <param name="powerSupply"></param>
        /// <param name="pi"></param>
        /// <param name="remark"></param>
        public static XElement AddElementOfFCU(string buildingID, object roomId, string id, string name, string modelNM,
                                           double coolingCpct, double coolingSHCpct, double heatingCpct,
                                           object type, object airflowRate,
                                           object esp, object waterFlowRate, object waterVolume,
                                           object rows, object faceArea, object pressDrop,
                                           object coilDia, object drain,
                                           object width, object height, object depth,
                                           object dryWeight, object powerSupply, object pi, object remark)
        {
            // Every value is required: the XAttribute constructor throws ArgumentNullException for
            // null, so callers must pass DBNull or a real value rather than null. The double
            // capacities are written in invariant XML number format.
            XAttribute[] att = new XAttribute[] {
                new XAttribute("id", id),
                new XAttribute("name",name),
                new XAttribute("modelNM", modelNM),
                new XAttribute("ctc", coolingCpct),
                new XAttribute("cshc", coolingSHCpct),
                new XAttribute("htc", heatingCpct),
                new XAttribute("type",type),
                new XAttribute("airflow", airflowRate),
                new XAttribute("esp", esp),
                new XAttribute("waterFlow", waterFlowRate),
                new XAttribute("waterVolume", waterVolume),
                new XAttribute("rows", rows),
                new XAttribute("faceArea", faceArea),
                new XAttribute("pressDrop", pressDrop),
                new XAttribute("coilInOut", coilDia),   //fcu diameter
                new XAttribute("drain", drain),
                new XAttribute("width", width),
                new XAttribute("height", height),
                new XAttribute("depth", depth),
                new XAttribute("dryWeight", dryWeight),
                new XAttribute("powerSupply", powerSupply),
                new XAttribute("pi", pi),
                new XAttribute("remark", remark),
            };
            XElement element = new XElement(DvmNameSpace+"fcu", att);
            // DBNull marks an FCU with no room, and that FCU is attached directly to the building.
            // Any other value, including an empty string, is converted with ToString and looked up
            // as a room id.
            if (roomId != System.DBNull.Value) {
                XElement room = GetElementOfRoom(roomId.ToString());
                room.Add(element);
            } else {
                XElement building = GetElementOfBuilding(buildingID);
                building.Add(element);
            }
            return element;
        }

        /// <summary>
        /// get xml element according to fcu's id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static XElement GetElementOfFCU(string id)
        {
            try
            {
                // Only spaceLayout is searched, so FCU entries under unitLayout or pipingLayout
                // are never returned here; nested FCUs at any depth inside spaceLayout are found.
                IEnumerable<XElement> result =
                    from o in
                        XDocProj.Root.Element(DvmNameSpace + "layout").Element(DvmNameSpace + "spaceLayout").Descendants(DvmNameSpace + "fcu")
                    where o.Attribute("id").Value == id
                    select o;
                // When several FCUs share an id, the first in document order wins. No match gives
                // null.
                if (result.Any())
                {
                    return result.First();
                }
                return null;
            }
            catch (Exception)
            {
                // A missing layout or spaceLayout section, or an FCU without an "id" attribute,
                // throws during the query; that is caught here and reported as null, the same as
                // "not found".
                return null;
            }
        }

        /// <summary>
        /// get xml element according to chiller's id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static XElement GetElementOfChiller(string id)
        {
            try
            {
                IEnumerable<XElement> result =
                    from o in
                        XDocProj.Root.Element(DvmNameSpace + "layout").Element(DvmNameSpace + "spaceLayout").Descendants(DvmNameSpace + "chiller")
                    where o.Attribute("id").Value == id
                    select o;
                // Indexing an empty array throws IndexOutOfRangeException, which the catch turns
                // into null. Absence of the chiller is reported only through that path.
                return result.ToArray()[0];
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// get the XmlElement of 'units' in the sub-node of 'pipingLayout->chiller', the 'chiller''s id has the given value.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static XElement GetElementOfChillerInPiping_units(string id)
        {
            try
            {
                // Only "units" elements that are direct children of chillers directly under
                // pipingLayout are considered. The match is on the owning chiller's id, not on the
                // units element.
                IEnumerable<XElement> result =
                    from o in
                        XDocProj.Root.Element(DvmNameSpace + "layout").Element(DvmNameSpace + "pipingLayout").Elements(DvmNameSpace + "chiller").Elements(DvmNameSpace + "units")
                    where o.Parent.Attribute("id").Value == id
                    select o;
                if (result.ToArray().Length != 0)
                {
                    return result.ToArray()[0];
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// delete a node of FCU according to it's id
        /// </summary>
        /// <param name="id"></param>
        public static bool DeleteElementOfFCU(string id)
        {
            // The search covers every section under "layout", so an FCU with this id is removed
            // from spaceLayout, unitLayout and pipingLayout alike, together with any children.
            var result =
                from o in
                    XDocProj.Root.Element(DvmNameSpace + "layout").Descendants(DvmNameSpace + "fcu")
                where o.Attribute("id").Value == id
                select o;

            result.Remove();

            // True is returned whether or not any element matched.
            return true;
        }

        #endregion


        #region ...chiller

        /// <summary>
        /// Adds the full chiller record under the given parent and registers an id-only chiller
        /// element in unitLayout. Connected FCUs are later found as children of that unitLayout
        /// element, by parent id. The bool arguments are stored as lowercase "true"/"false", and
        /// the string arguments must not be null.
        /// </summary>
        public static XElement AddElementOfChiller(XElement parent, string id,string dbId, string name, string qty,
                                           string cLoadTotal, string hLoadTotal, string cbRateCool, string cbRateHeat,
                                           string sctc, string shtc, string scpi, string shpi, string mode,
                                           bool pumpIncluded, string cOat, string hOat, string cLwt, string hLwt,
                                           string cEwtUser, string hEwtUser, string cEwt, string hEwt, string cFlowRateUser,
                                           string hFlowRateUser, string cFlowRate, string hFlowRate, 
                                           bool cInputEWTOpt, bool hInputEWTOpt, string cPressure, string hPressure,
                                           string glycolType, string glycolRatio, bool applyDefrost, string alt, string hRevWBTemp)
        {
            XAttribute[] att = new XAttribute[] {
                new XAttribute("id", id),
                new XAttribute("dbid",dbId),
                new XAttribute("name",name),
                new XAttribute("qty", qty),
                new XAttribute("cLoadTotal", cLoadTotal),
                new XAttribute("hLoadTotal", hLoadTotal),
                new XAttribute("cbRateCool", cbRateCool),
                new XAttribute("cbRateHeat", cbRateHeat),
                new XAttribute("sctc", sctc),
                new XAttribute("shtc", shtc),
                new XAttribute("scpi", scpi),
                new XAttribute("shpi", shpi),
                new XAttribute("mode",mode),
                new XAttribute("pumpIncluded", pumpIncluded),
                new XAttribute("cOat", cOat),
                new XAttribute("hOat", hOat),
                new XAttribute("cLwt", cLwt),
                new XAttribute("hLwt", hLwt),
                new XAttribute("cEwtUser", cEwtUser),
                new XAttribute("hEwtUser", hEwtUser),
                new XAttribute("cEwt", cEwt),   
                new XAttribute("hEwt", hEwt),
                new XAttribute("cFlowRateUser", cFlowRateUser),
                new XAttribute("hFlowRateUser", hFlowRateUser),
                new XAttribute("cFlowRate", cFlowRate),
                new XAttribute("hFlowRate", hFlowRate),
                new XAttribute("cInputEWTOpt", cInputEWTOpt),
                new XAttribute("hInputEWTOpt", hInputEWTOpt),
                new XAttribute("cPressure", cPressure),
                new XAttribute("hPressure", hPressure),
                new XAttribute("glycolType", glycolType),
                new XAttribute("glycolRatio", glycolRatio),
                new XAttribute("applyDefrost",applyDefrost),
                new XAttribute("alt",alt),
                new XAttribute("hRevWBTemp",hRevWBTemp)
            };
            XElement element = new XElement(DvmNameSpace+"chiller", att);
            parent.Add(element);
            XAttribute upperChillerAtt = new XAttribute ("id",id);
            XElement refUpperChillerElement = new XElement(DvmNameSpace+"chiller", upperChillerAtt);
            // Without this reference entry, GetIDListOfConnectedUnitFCUs and
            // GetElementsOfConnectedFCUs would have no chiller node under unitLayout to hang FCUs
            // on. Both use the same id as the full record.
            XDocProj.Root.Element(DvmNameSpace+"layout").Element(DvmNameSpace+"unitLayout").Add(refUpperChillerElement);
            return element;
        }

        #endregion

        #region ...FCU in upper pipe & unit

        /// <summary>
        /// Like GetElementOfFCU but limited to unitLayout. A missing match throws on the empty
        /// array and is returned as null.
        /// </summary>
        public static XElement GetElementOfFCUInUnitLayout(string id)
        {
            try
            {
                IEnumerable<XElement> result =
                    from o in
                        XDocProj.Root.Element(DvmNameSpace + "layout").Element(DvmNameSpace + "unitLayout").Descendants(DvmNameSpace + "fcu")
                    where o.Attribute("id").Value == id
                    select o;
                return result.ToArray()[0];
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the ids of the unitLayout FCUs whose immediate parent carries this chiller id.
        /// It returns null for a null or empty id or on any error, and an empty list when nothing
        /// is connected.
        /// </summary>
        public static System.Collections.Generic.List<string> GetIDListOfConnectedUnitFCUs(string xmlChillerID)
        {
            if (string.IsNullOrEmpty(xmlChillerID))
                return null;
            try
            {
                IEnumerable<XElement> fcusInLayout =
                XDocProj.Root.Element(DvmNameSpace + "layout").Element(DvmNameSpace + "unitLayout").Descendants(DvmNameSpace + "fcu");

                List<XElement> elements_FCUsInLayout = new List<XElement>();
                foreach (var item in fcusInLayout)
                {
                    // Only the direct parent is checked, so an FCU nested one level deeper inside
                    // the chiller is not counted. Parents without an "id" attribute are skipped
                    // rather than throwing.
                    if (item.Parent.Attribute("id") != null && item.Parent.Attribute("id").Value == xmlChillerID)
                        elements_FCUsInLayout.Add(item);
                }
                List<string> connectedFCUIDList = new List<string>();
                foreach (var item in elements_FCUsInLayout)
                {
                    connectedFCUIDList.Add(item.Attribute("id").Value);
                }
                return connectedFCUIDList;
            }
            catch (Exception)
            {
                return null;
            }
            
        }

        /// <summary>
        /// Uses unitLayout to decide which FCUs are connected, then returns the matching full FCU
        /// elements from spaceLayout. For example, if unitLayout chiller "C1" holds FCUs "F1" and
        /// "F2", the spaceLayout elements with those ids are returned.
        /// </summary>
        public static IEnumerable<XElement> GetElementsOfConnectedFCUs(string xmlChillerID)
        {
            if (string.IsNullOrEmpty(xmlChillerID))
                return null;
            try
            {
                IEnumerable<XElement> fcusInLayout =
                XDocProj.Root.Element(DvmNameSpace + "layout").Element(DvmNameSpace + "unitLayout").Descendants(DvmNameSpace + "fcu");

                List<XElement> elements_FCUsInLayout = new List<XElement>();
                foreach (var item in fcusInLayout)
                {
                    if (item.Parent.Attribute("id") != null && item.Parent.Attribute("id").Value == xmlChillerID)
                        elements_FCUsInLayout.Add(item);
                }
                List<string> connectedFCUIDList = new List<string>();
                foreach (var item in elements_FCUsInLayout)
                {
                    connectedFCUIDList.Add(item.Attribute("id").Value);
                }
                var xfcus = GetElementOfSpaceLayout().Descendants(DvmNameSpace + "fcu");
                // This query is deferred: it runs when the caller enumerates it, outside this try
                // block, and it reads the document as it is at that time. Contains makes each
                // check a linear scan of the id list.
                var fcus = from fcu in xfcus.AsEnumerable() where connectedFCUIDList.Contains(fcu.Attribute("id").Value) select fcu;
                return fcus;
            }
            catch (Exception)
            {
                return null;
            }

        }

        #endregion

        #region ...ductLayout

        public static bool RoomHasFCU(string roomID)
        {
            if (string.IsNullOrEmpty(roomID))
                return false;
            XElement xRoom = XmlHandler.GetElementOfRoom(roomID);
            if(xRoom == null)
                return false;
            // Descendants finds FCUs at any depth under the room, not only its direct children.
            var fcus = from _f in xRoom.Descendants(DvmNameSpace+"fcu").AsEnumerable() select _f;
            if (fcus.Any())
                return true;
            return false;
        }
        #endregion
        #region ...Common air(indoor)

        public static void UpdateAirflowMode(string indoorID, string newMode)
        {
            XElement North = GetElementOfIndoor(indoorID);
            int airflowMode = 0;
            // An empty or null mode becomes 1. Any other text must parse as an integer, otherwise
            // Convert.ToInt32 throws to the caller before any attribute is touched.
            if (String.IsNullOrEmpty(newMode))
            {
                airflowMode = 1;
            }
            else
            {
                airflowMode = Convert.ToInt32(newMode);
            }
            // An unknown indoor id is ignored silently; the mode is parsed before this check
            // either way.
            if (North != null)
            {
                North.SetAttributeValue("airflowMode", airflowMode);
            }
        }
        #endregion

        #region ...outdoor
        /// <summary>
        /// Sums the "bandCnt" attribute over every pipe inside this outdoor's pipes sections in
        /// pipingLayout. It returns 0 when there is no piping layout, no matching outdoor or no
        /// pipes.
        /// </summary>
        public static int GetOutdoorTotalBandCount(string xmlOutdoorID)
        {
            int countTotalBands = 0;
            XElement pipLayout = GetElementOfPipingLayout();
            if (pipLayout == null)
                return countTotalBands;
            XElement xCurOutdoor = null;
            var pipes = from _o in pipLayout.Descendants(DvmNameSpace+"outdoor").AsEnumerable()
                        where _o.Attribute("id").Value == xmlOutdoorID
                        select _o;
            if (!pipes.Any()) return countTotalBands;
            xCurOutdoor = pipes.First();
            var pipeCol = xCurOutdoor.Descendants(DvmNameSpace+"pipes");
            if (!pipeCol.Any()) return countTotalBands;
            var pipeCollection = pipeCol.Descendants(DvmNameSpace+"pipe");
            string piBandCount;
            foreach (var _pipe in pipeCollection)
            {
                // Each pipe must carry "bandCnt"; values that do not parse as integers are
                // skipped. For example, values "2", "x" and "3" give a total of 5.
                piBandCount = _pipe.Attribute("bandCnt").Value;
                try
                {
                    countTotalBands += int.Parse(piBandCount);
                }
                catch (Exception) {
                }
            }
            return countTotalBands;
        }

        /// <summary>
        /// Removes every outdoorAccessory at any depth under the outdoor. False means only that the
        /// outdoor was not found; an outdoor with no accessories still returns true.
        /// </summary>
        public static bool ClearOutdoorAccessories(string xmlOutdoorID)
        {
            XElement xCurOutdoor = GetElementOfOutdoor(xmlOutdoorID);
            if (xCurOutdoor == null)
                return false;
            var accList = xCurOutdoor.Descendants(DvmNameSpace+"outdoorAccessory");
            if (accList.Any())
                accList.Remove();
            return true;
        }
        #endregion


        #region ...OVOD
        /// <summary>
        /// Reads the recent-outdoor selections from SalesRecentOutdoorPath into the ref arguments.
        /// Each child element sets its matching argument, so fields absent from the file keep the
        /// caller's values. If the file cannot be loaded, false is returned and nothing is changed.
        /// </summary>
        public static bool GetRecentOutdoorInfo(ref string outdoorClass1BCD, ref string outdoorClass2BCD,
                                        ref string outdoorClass3BCD, ref string hvacTypeBCD,
                                        ref bool bUse46CoolingCpct, 
                                        ref bool bHydroConcurrent, 
                                        ref bool bUseOprCpct5)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities named in the file are not fetched while
            // loading.
            xmlDoc.XmlResolver = null;
            try
            {
                xmlDoc.Load(SalesRecentOutdoorPath);
            }
            catch (Exception)
            {
                return false;
            }
            // The absolute path matches only the document root, so this loop runs at most once,
            // and only when the root is named DvmRecentOutdoor.
            XmlNodeList rootNodeList = xmlDoc.SelectNodes("/DvmRecentOutdoor");

            foreach (XmlNode rootNode in rootNodeList)
            {
                foreach (XmlNode node in rootNode.ChildNodes)
                {
                    switch (node.LocalName)
                    {
                        case "outdoorClass1BCD":
                            outdoorClass1BCD = node.InnerText;
                            break;
                        case "outdoorClass2BCD":
                            outdoorClass2BCD = node.InnerText;
                            break;
                        case "outdoorClass3BCD":
                            outdoorClass3BCD = node.InnerText;
                            break;
                        case "hvacTypeBCD":
                            hvacTypeBCD = node.InnerText;
                            break;
                        case "bUse46CoolingCpct":
                            // The comparison is exact and case-sensitive against "True", which
                            // matches what WriteRecentOutdoorInfo writes. Any other text,
                            // including "true", reads as false.
                            bUse46CoolingCpct = (node.InnerText == bool.TrueString);
                            break;
                        case "bHydroConcurrent":
                            bHydroConcurrent = (node.InnerText == bool.TrueString);
                            break;
                        case "bUseOprCpct5":
                            bUseOprCpct5 = (node.InnerText == bool.TrueString);
                            break;
                        default:
                            break;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Rewrites the whole recent-outdoor file using the element names GetRecentOutdoorInfo
        /// reads. Any failure is swallowed, so callers cannot tell whether the save happened.
        /// </summary>
        public static void WriteRecentOutdoorInfo(string outdoorClass1BCD, string outdoorClass2BCD,
                                        string outdoorClass3BCD, string hvacTypeBCD,
                                        bool bUse46CoolingCpct,
                                        bool bHydroConcurrent,
                                        bool bOprCpct5)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "UTF-8", "no"));

                XmlElement rootEle = xmlDoc.CreateElement("DvmRecentOutdoor");
                
                XmlElement ele1 = xmlDoc.CreateElement("outdoorClass1BCD");
                ele1.InnerText = outdoorClass1BCD;
                rootEle.AppendChild(ele1);
                XmlElement ele2 = xmlDoc.CreateElement("outdoorClass2BCD");
                ele2.InnerText = outdoorClass2BCD;
                rootEle.AppendChild(ele2);
                XmlElement ele3 = xmlDoc.CreateElement("outdoorClass3BCD");
                ele3.InnerText = outdoorClass3BCD;
                rootEle.AppendChild(ele3);
                XmlElement ele4 = xmlDoc.CreateElement("hvacTypeBCD");
                // A null string here leaves the element empty, which reads back as an empty
                // string.
                ele4.InnerText = hvacTypeBCD; ;
                rootEle.AppendChild(ele4);
                XmlElement ele5 = xmlDoc.CreateElement("bUse46CoolingCpct");
                ele5.InnerText = (bUse46CoolingCpct ? bool.TrueString : bool.FalseString);
                rootEle.AppendChild(ele5);
                XmlElement ele6 = xmlDoc.CreateElement("bHydroConcurrent");
                ele6.InnerText = (bHydroConcurrent ? bool.TrueString : bool.FalseString);
                rootEle.AppendChild(ele6);
                // The bOprCpct5 argument is stored under bUseOprCpct5, the name the reader
                // matches.
                XmlElement ele7 = xmlDoc.CreateElement("bUseOprCpct5");
                ele7.InnerText = (bOprCpct5 ? bool.TrueString : bool.FalseString);
                rootEle.AppendChild(ele7);
                xmlDoc.AppendChild(rootEle);
                xmlDoc.Save(SalesRecentOutdoorPath);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The prefix file holds fields separated by "▥": outdoor prefix, indoor prefix, then "1"
        /// or "0" for using the indoor prefix. For example, "AB▥CD▥1" sets outdoorPrefix "AB" and
        /// indoorPrefix "CD".
        /// </summary>
        public static bool GetPrefixInfo(ref string outdoorPrefix, ref string indoorPrefix)
        {
            try
            {
                using (System.IO.StreamReader sr = new System.IO.StreamReader(SalesPrefixPath))
                {
                    string str = sr.ReadToEnd();
                    // Content without the separator leaves both ref arguments unchanged but still
                    // returns true. Only a read error, such as a missing file, returns false.
                    if (str.Contains("▥"))
                    {
                        string[] strArr = str.Split(new string[] { "▥" }, StringSplitOptions.None);
                        if (strArr.Count<string>() >= 1)
                        {
                            outdoorPrefix = strArr[0];
                        }
                        if (strArr.Count<string>() >= 2)
                        {
                            indoorPrefix = strArr[1];
                        }
                    }
                    
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reads only the third field. Only the exact text "1" means true, so "AB▥CD" leaves the
        /// flag unchanged and "AB▥CD▥yes" sets it false.
        /// </summary>
        public static bool GetPrefixInfo(ref bool bUseIndoorPrefix)
        {
            try
            {
                using (System.IO.StreamReader sr = new System.IO.StreamReader(SalesPrefixPath))
                {
                    string str = sr.ReadToEnd();
                    if (str.Contains("▥"))
                    {
                        string[] strArr = str.Split(new string[] { "▥" }, StringSplitOptions.None);
                        if (strArr.Count<string>() >= 3)
                        {
                            bUseIndoorPrefix = (strArr[2] == "1" ? true : false);
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Combines both reads above in one pass over the file. Fields missing from the end of the
        /// text leave their ref arguments at the caller's values.
        /// </summary>
        public static bool GetPrefixInfo(ref string outdoorPrefix, ref string indoorPrefix, ref bool bUseIndoorPrefix)
        {
            try
            {
                using (System.IO.StreamReader sr = new System.IO.StreamReader(SalesPrefixPath))
                {
                    string str = sr.ReadToEnd();
                    if (str.Contains("▥"))
                    {
                        string[] strArr = str.Split(new string[] { "▥" }, StringSplitOptions.None);
                        if (strArr.Count<string>() >= 1)
                        {
                            outdoorPrefix = strArr[0];
                        }
                        if (strArr.Count<string>() >= 2)
                        {
                            indoorPrefix = strArr[1];
                        }
                        if (strArr.Count<string>() >= 3)
                        {
                            bUseIndoorPrefix = (strArr[2] == "1" ? true : false);
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Reads the file before the StreamWriter opens, because opening the writer truncates the
        /// file. This read is what keeps the stored indoor-prefix flag; the UnitPrefix default is
        /// used when the file is missing or has fewer than three fields.
        /// </summary>
        public static void WritePrefixInfo(string outdoorPrefix, string indoorPrefix)
        {
            try
            {
                string outPrefix = DVMPro.UserControls.UnitPrefix.DefaultOutdoorPrefix;
                string indoPrefix = DVMPro.UserControls.UnitPrefix.DefaultIndoorPrefix;
                bool bUseIndoorPrefix = DVMPro.UserControls.UnitPrefix.DefaultUseIDUPrefix;
                GetPrefixInfo(ref outPrefix, ref indoPrefix, ref bUseIndoorPrefix);
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(SalesPrefixPath))
                {
                    // For example, prefixes "AB" and "CD" with a stored flag of true are written
                    // as "AB▥CD▥1". Write errors are swallowed.
                    sw.Write(string.Format("{0}▥{1}▥{2}", outdoorPrefix, indoorPrefix, (bUseIndoorPrefix ? "1" : "0")));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Mirrors the overload above. It keeps the stored prefixes, or the UnitPrefix defaults
        /// when they cannot be read, and replaces only the flag.
        /// </summary>
        public static void WritePrefixInfo(bool bUseIndoorPrefix)
        {
            try
            {
                string outPrefix = DVMPro.UserControls.UnitPrefix.DefaultOutdoorPrefix;
                string indoPrefix = DVMPro.UserControls.UnitPrefix.DefaultIndoorPrefix;
                GetPrefixInfo(ref outPrefix, ref indoPrefix);
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(SalesPrefixPath))
                {
                    sw.Write(string.Format("{0}▥{1}▥{2}", outPrefix, indoPrefix, (bUseIndoorPrefix ? "1" : "0")));
                }
            }
            catch (Exception)
            {
            }
        }
        #region ...Load Data
        /// <summary>
        /// The name check ignores case through ToLower and covers indoors at any depth in the
        /// building. Every indoor in the building must have a "name" attribute.
        /// </summary>
        public static bool IsExistIndoorUnitName(string indoorName, string buildingKey)
        {
            XElement building = GetElementOfBuilding(buildingKey);
            var reults = from r in building.Descendants(DvmNameSpace + "indoor").AsEnumerable()
                         where String.Equals(r.Attribute("name").Value.ToLower(), indoorName.ToLower())
                         select r;
            
            if (reults.Count() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tries prefix+1, prefix+2, and so on, and returns the first name not used by any outdoor
        /// in the building, ignoring case. For example, prefix "ODU" with outdoors "odu1" and
        /// "ODU2" gives "ODU3".
        /// </summary>
        public static string CreateDefaultOutdoorName(string buildingKey, string prefix)
        {
            XElement building = GetElementOfBuilding(buildingKey);
            string newNameStr;
            IEnumerable<XElement> reults;
            int newNameNum = 1;
            while(true)
            {
                newNameStr = string.Format("{0}{1}", prefix, newNameNum);
                // The query is rebuilt and rerun for each candidate number, so the cost grows with
                // both the candidate number and the outdoor count. The loop ends because only a
                // finite number of names can be taken.
                reults = from r in building.Descendants(DvmNameSpace + "outdoor").AsEnumerable()
                             where String.Equals(r.Attribute("name").Value.ToLower(), newNameStr.ToLower())
                             select r;
                if (reults.Count() == 0)
                    break;
                newNameNum++;
                
            }

            return newNameStr;
        }

        /// <summary>
        /// Only elements whose local name is "indoor" can have a heater kit; any other element
        /// returns false at once.
        /// </summary>
        private static bool ExistHeaterKit(XElement xIndoor)
        {
            string accType = string.Empty;
            if (string.Compare(xIndoor.Name.LocalName, "indoor") == 0) accType = "indoorAccessory";
            else
                return false;

            // Only direct indoorAccessory children are checked, and each one must carry
            // "accClassBCD".
            XElement xDevice = (from our in xIndoor.Elements(DvmNameSpace + accType).AsEnumerable()
                                where our.Attribute("accClassBCD").Value == "31"//heater kit class
                                select our).FirstOrDefault();
            if (xDevice == null) return false;

            return true;
        }

        /// <summary>
        /// Finds the indoor's first direct accessory with class code "28" and looks up its
        /// localized name by accBCD in BaseCodeNaming. It returns that name with a fixed suffix, or
        /// an empty string when there is no such accessory or the element is not an indoor.
        /// </summary>
        private static string GetMTFCInfo(XElement xIndoor)
        {
            string accType = string.Empty;
            if (string.Compare(xIndoor.Name.LocalName, "indoor") == 0) accType = "indoorAccessory";
            else
                return string.Empty;

            XElement xDevice = (from our in xIndoor.Elements(DvmNameSpace + accType).AsEnumerable()
                                where our.Attribute("accClassBCD").Value == "28"
                                select our).FirstOrDefault();
            if (xDevice == null) return string.Empty;

            string name = string.Empty;
            // The language code is inserted into the SQL text, so single quotes are doubled to
            // keep it a valid string literal.
            string sCond = string.Format(@"Select baseCD, name From BaseCodeNaming Where groupCD = '0701' And (baseCD LIKE '28__') 
                                               And langBCD='{0}';", DVMPro.Resources.LocalStrings.LanguageCode.Replace("'", "''"));
            System.Data.DataTable dt = Globals.DBHandler.GetDataSet(sCond).Tables[0];
            // Quotes are doubled again because DataTable.Select expressions use the same quoting
            // rule as SQL literals.
            IEnumerable<System.Data.DataRow> results = dt.Select(string.Format("baseCD='{0}'",
                                                                 xDevice.Attribute("accBCD").Value.Replace("'", "''")));
            if (results.Any())
            {
                // A DBNull name shows as "-". When no row matches, the name stays empty and the
                // result starts with the bare suffix.
                name = (results.First()["name"] is System.DBNull ? "-" : results.First()["name"].ToString());
            }
            return string.Format("{0}/SOL_C210N/SOL_C210N", name);
        }
        #endregion
        #endregion


    }

}
