/*
 * Static helpers on the shared project document XDocProj that read and edit floors, rooms and
 * units in the space layout, unit-layout entries such as ERV groups, and wiring or capacity
 * attributes on unit elements. Most methods find their subtree through GetElementOfSpaceLayout,
 * GetElementOfUnitLayout or GetElementOfPipingLayout and return 0, empty, null or false when it is
 * absent. Floor lookups walk up from a unit: a unit placed in a room takes its floor from the
 * room's parent, while a unit placed directly on a floor uses that floor. The clear methods blank
 * attribute values in place and do not remove the attributes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

using System.Xml;
using System.Xml.Linq;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Xml.XPath;

using XElement = System.Xml.Linq.XElement;
namespace DVMPro.Data
{
    public partial class XmlHandler
    {
        /// <summary>
        /// Drops outdoorAccessory elements under outdoor and chiller units once the
        /// OutdoorAccessory table no longer offers them for that unit's dbid. It does nothing when
        /// there is no project, no unit, or no accessory anywhere in the space layout.
        /// </summary>
        public static void RefreshOutdoorAccessories()
        {
            if (XDocProj == null) return;
            IEnumerable<XElement> currentOAList = GetElementOfSpaceLayout()
                .Descendants(DvmNameSpace + "outdoorAccessory");
            IEnumerable<XElement> uodList = GetElementOfSpaceLayout().Descendants()
                .Where(_o => _o.Name == DvmNameSpace + "outdoor" || _o.Name == DvmNameSpace + "chiller");
            bool isAccessoryExisted = false;
            if (currentOAList.Count() > 0) isAccessoryExisted = true;
            if (uodList == null || uodList.Count() <= 0 || !isAccessoryExisted) return;

            string strSql = "";
            string strOutdoorIDs = "";
            DataSet ds4Model = null;
            // Only units whose dbid parses as a long join the id list, so the SQL below receives
            // numbers only, for example "12,15". Units skipped here find no rows later, and their
            // accessories are then removed.
            foreach (XElement xe in uodList)
            {
                long dbid;
                if (!long.TryParse(xe.Attribute("dbid").Value, out dbid)) continue;
                if (!string.IsNullOrEmpty(strOutdoorIDs)) strOutdoorIDs += ",";
                strOutdoorIDs += xe.Attribute("dbid").Value;
            }
            // All accessory rows for every unit come back in one query and are split per unit in
            // memory below; a null DataSet leaves the document untouched.
            strSql = string.Format("Select * From OutdoorAccessory Where outdoorID in ({0});", strOutdoorIDs);
            ds4Model = Globals.DBHandler.GetDataSet(strSql);
            if (ds4Model == null) return;

            // Matches are collected first and removed after both loops, because removing an
            // element while the lazy Descendants sequences are being enumerated would change what
            // they yield.
            List<XElement> removeElements = new List<XElement>();
            foreach (XElement uod in uodList)
            {
                IEnumerable<XElement> oaList = uod.Descendants(DvmNameSpace + "outdoorAccessory");
                // Rows are tied to the unit by comparing outdoorID as text with the dbid
                // attribute, and the filter runs again for each accessory.
                EnumerableRowCollection<System.Data.DataRow> oaRows
                    = ds4Model.Tables[0].AsEnumerable().Where(
                            row => row["outdoorID"].ToString() == uod.Attribute("dbid").Value
                        );
                foreach (XElement outdoorAccessory in oaList)
                {
                    bool removeElementFlag = true;
                    bool mustItemFlag = false;
                    string accBCD = outdoorAccessory.Attribute("accBCD").Value;
                    IEnumerable<DataRow> dr = oaRows.AsEnumerable().Where
                        (
                            row => row["accBCD"].ToString() == accBCD
                        );
                    // An accBCD matching zero rows or more than one row is treated as no longer
                    // offered, and the accessory is removed.
                    if (dr != null && dr.Count() == 1)
                    {
                        // Despite its name, removeElementFlag holds whether the row is usable;
                        // "usable" and "must" are compared with "True" ignoring case.
                        removeElementFlag = string.Compare(dr.First()["usable"].ToString(), bool.TrueString, true) == 0;
                        mustItemFlag = string.Compare(dr.First()["must"].ToString(), bool.TrueString, true) == 0;
                    }
                    else
                    {
                        removeElements.Add(outdoorAccessory);
                        continue;
                    }
                    // An accessory is kept when it is usable or must be fitted: usable "true" with
                    // must "False" is kept, while "False" for both removes it.
                    if (!removeElementFlag && !mustItemFlag)
                        removeElements.Add(outdoorAccessory);
                }
            }
            if (removeElements.Count() > 0) removeElements.Remove();
        }

        /// <summary>
        /// Returns the lowest floor code in the space layout, or 0 when there is no project or no
        /// floor.
        /// </summary>
        public static int GetFloorMinLevel()
        {
            int ret = 0;

            if (XDocProj == null) return 0;

            IEnumerable<XElement> elements = GetElementOfSpaceLayout().Descendants(DvmNameSpace + "floor");

            foreach (XElement xe in elements)
            {
                int nCode = Convert.ToInt32(xe.Attribute("code").Value);
                // Because 0 also means not yet set, a floor with code 0 cannot hold the result:
                // codes 0 then 3 give 3, while codes -1, 2 give -1.
                if (ret == 0)
                    ret = nCode;
                else
                    ret = Math.Min(ret, nCode);
            }

            return ret;
        }
        /// <summary>
        /// Returns one above the highest floor code, ignoring floors coded "10000": codes 1, 2 and
        /// 3 give 4.
        /// </summary>
        public static int GetFloorMaxLevel()
        {
            int ret = 0;
            if (XDocProj == null) return 0;

            IEnumerable<XElement> floors = GetElementOfSpaceLayout().Descendants(DvmNameSpace + "floor")
                .Where(floor => floor.Attribute("code").Value != "10000");

            IEnumerable<XElement> OrderByFloors = floors.OrderByDescending
                (f => Convert.ToInt32(f.Attribute("code").Value));

            // First throws InvalidOperationException when the space layout has no floor other than
            // code "10000".
            string strCode = OrderByFloors.First().Attribute("code").Value;

            if (int.TryParse(strCode, out ret))
                return ret + 1;
            else
                return 0;
        }
        /// <summary>
        /// Counts every floor element, including any coded "10000", which GetFloorMaxLevel skips.
        /// </summary>
        public static int GetFloorCount()
        {
            int ret = 0;
            if (XDocProj == null) return 0;

            IEnumerable<XElement> floors = GetElementOfSpaceLayout().Descendants(DvmNameSpace + "floor");

            ret = floors.Count();

            return ret;
        }

        /// <summary>
        /// Appends an empty element named typeName and carrying only an id to the end of the unit
        /// layout; no check is made for an existing id.
        /// </summary>
        public static bool AddElementOfUnitLayout(string typeName, string id)
        {
            if (XDocProj == null) return false;
            XElement xe = new XElement(DvmNameSpace + typeName,
                new XAttribute("id", id)
            );

            XElement curUnitLayout = GetElementOfUnitLayout();
            if (curUnitLayout == null) return false;
            curUnitLayout.Add(xe);
            return true;
        }

        /// <summary>
        /// Builds an outdoor entry with one indoor child per id, in sequence order, and appends it
        /// to the unit layout. Duplicate ids are neither merged nor rejected.
        /// </summary>
        public static bool AddElementOfUnitLayout(string newOutdoorID, IEnumerable<string> indoorID)
        {
            if (XDocProj == null) return false;

            XElement curUnitLayout = GetElementOfUnitLayout();
            if (curUnitLayout == null) return false;

            XElement newUnitLayout = new XElement(DvmNameSpace + "outdoor",
                new XAttribute("id", newOutdoorID)
            );
            foreach (string subID in indoorID)
            {
                XElement uod = new XElement(DvmNameSpace + "indoor",
                    new XAttribute("id", subID)
                );
                newUnitLayout.Add(uod);
            }

            curUnitLayout.Add(newUnitLayout);
            return true;
        }

        /// <summary>
        /// Returns the code of the floor holding the unit, or 0 when the id is empty, the unit is
        /// missing, or it sits neither in a room on a floor nor directly on a floor.
        /// </summary>
        public static int GetFloorLevelOfUnit(string id)
        {
            XElement root = GetElementOfSpaceLayout();
            if (string.IsNullOrEmpty(id) || root == null) return 0;
            IEnumerable<XElement> elements = root.Descendants().Where(unit => unit.Attribute("id").Value == id);
            if (elements.Count() <= 0) return 0;
            // Single throws when two elements in the space layout share this id.
            XElement unit = elements.Single();
            int nFloorLevel = 0;
            string strParentName = unit.Parent.Name.LocalName;
            if (strParentName == "room")
            {
                XElement parent = unit.Parent.Parent;
                if (parent.Name.LocalName != "floor") return 0;
                nFloorLevel = Convert.ToInt32(parent.Attribute("code").Value);
            }
            else if (strParentName == "floor")
                nFloorLevel = Convert.ToInt32(unit.Parent.Attribute("code").Value);

            return nFloorLevel;
        }

        /// <summary>
        /// Fills floor codes for many ids in one pass. Ids with no matching element keep their
        /// existing values, and the method returns true even when nothing matched.
        /// </summary>
        public static bool GetFloorLevelOfUnit(ref Dictionary<string, int> floorMap)
        {
            XElement root = GetElementOfSpaceLayout();
            if (floorMap == null || root == null) return false;

            // Keys are copied to a list so the dictionary is not enumerated while its values are
            // written below.
            List<string> keys = floorMap.Keys.ToList();

            // The join pairs every space-layout element whose id equals a key. If the document
            // holds an id twice, the later element's floor wins.
            var floorList = root.Descendants().Join(keys, unit => unit.Attribute("id").Value, id => id, (unit, id) => new { unit, id });

            if (floorList == null) return false;
            int nFloorLevel = 0;
            foreach (var item in floorList)
            {
                string strParentName = item.unit.Parent.Name.LocalName;
                if (strParentName == "room")
                {
                    // Unlike the single-id overload, the room's parent is not checked to be a
                    // floor before its code is read.
                    nFloorLevel = Convert.ToInt32(item.unit.Parent.Parent.Attribute("code").Value);
                }
                else if (strParentName == "floor")
                    nFloorLevel = Convert.ToInt32(item.unit.Parent.Attribute("code").Value);

                floorMap[item.id] = nFloorLevel;
            }
            
            return true;
        }

        /// <summary>
        /// Same walk as GetFloorLevelOfUnit, returning the floor's name attribute and using an
        /// empty string in place of 0.
        /// </summary>
        public static string GetFloorNameOfUnit(string id)
        {
            XElement root = GetElementOfSpaceLayout();
            if (string.IsNullOrEmpty(id) || root == null) return string.Empty;

            IEnumerable<XElement> elements = root.Descendants().Where(unit => unit.Attribute("id").Value == id);
            if (elements.Count() <= 0) return string.Empty;

            XElement unit = elements.Single();
            string strFloorName = string.Empty;

            string strParentName = unit.Parent.Name.LocalName;
            if (strParentName == "room")
            {
                XElement parent = unit.Parent.Parent;
                if (parent.Name.LocalName != "floor") return string.Empty;
                strFloorName = parent.Attribute("name").Value;
            }
            else if (strParentName == "floor")
            {
                strFloorName = unit.Parent.Attribute("name").Value;
            }
            return strFloorName;
        }

        /// <summary>
        /// Same walk again, returning the floor element itself, or null when the unit or its floor
        /// cannot be found.
        /// </summary>
        public static XElement GetFloorOfUnit(string id)
        {
            XElement root = GetElementOfSpaceLayout();
            if (string.IsNullOrEmpty(id) || root == null) return null;
            IEnumerable<XElement> elements = root.Descendants().Where(unit => unit.Attribute("id").Value == id);
            if (elements.Count() <= 0) return null;
            XElement unit = elements.Single();
            XElement ret = null;
            string strParentName = unit.Parent.Name.LocalName;
            if (strParentName == "room")
            {
                XElement parent = unit.Parent.Parent;
                if (parent.Name.LocalName != "floor") return null;
                ret = parent;
            }
            else if (strParentName == "floor")
                ret = unit.Parent;

            return ret;
        }

        /// <summary>
        /// Looks only at rooms directly under the chosen floor and returns null, not an empty
        /// sequence, when none has this name. The result is lazy and is re-evaluated on each
        /// enumeration.
        /// </summary>
        public static IEnumerable<XElement> SearchRoomByName(string buildKey, int nFloorCode, string roomNM)
        {
            XElement root = GetElementOfFloor(buildKey, nFloorCode);
            if (root == null) return null;
            IEnumerable<XElement> xFloors = root.Elements(DvmNameSpace + "room")
                .Where(r => r.Attribute("name").Value == roomNM);
            if (xFloors.Count() <= 0) return null;
            return xFloors;
        }

        /// <summary>
        /// Blanks the breaker attributes of one piping-layout outdoor and of the outdoors inside
        /// its module.
        /// </summary>
        public static void ClearWiringCbrkInfo(string xmlOutdoorID)
        {
            XElement xUnit = null;
            XElement xPipingRootElement = GetElementOfPipingLayout();
            if (xPipingRootElement == null) return;
            IEnumerable<XElement> xUnitList = xPipingRootElement.Descendants(DvmNameSpace + "outdoor")
                .Where(odu => odu.Attribute("id").Value == xmlOutdoorID);
            // Nothing is cleared unless exactly one piping outdoor has this id.
            if (xUnitList != null && xUnitList.Count() == 1)
                xUnit = xUnitList.Single();
            else
                return;

            //Clear the "cbrk", "mci" and "cbrkName" attributes of the "outdoor" element of the piping layout

            xUnit.Attribute("cbrk").Value = "";
            xUnit.Attribute("mci").Value = "";
            xUnit.Attribute("cbrkName").Value = "";

            //Clear the same attributes of the "outdoor" elements inside the "module" element
            IEnumerable<XElement> moduleElements = xUnit.Descendants(DvmNameSpace + "module");
            if (moduleElements == null || moduleElements.Count() <= 0) return;
            // Single assumes one module under the unit and throws when there are several.
            IEnumerable<XElement> uodItems = moduleElements.Single().Descendants(DvmNameSpace + "outdoor");
            foreach (XElement uod in uodItems)
            {
                uod.Attribute("cbrk").Value = "";
                uod.Attribute("mci").Value = "";
                uod.Attribute("cbrkName").Value = "";
            }
        }
        /// <summary>
        /// Blanks the simulated capacity values of one outdoor; sctc and shtc must exist, while
        /// sMaxCtc and sMaxHtc are optional.
        /// </summary>
        private static void ClearOutdoorSimCapacity(string xmlOutdoorID)
        {
            XElement xUnit = GetElementOfOutdoor(xmlOutdoorID);
            if (xUnit == null) return;
            xUnit.Attribute("sctc").Value = "";
            xUnit.Attribute("shtc").Value = "";
            if (xUnit.Attribute("sMaxCtc") != null) xUnit.Attribute("sMaxCtc").Value = "";
            if (xUnit.Attribute("sMaxHtc") != null) xUnit.Attribute("sMaxHtc").Value = "";
        }
        /// <summary>
        /// Same blanking for every outdoor in the space layout.
        /// </summary>
        private static void ClearOutdoorSimCapacity()
        {
            XElement root = GetElementOfSpaceLayout();
            IEnumerable<XElement> xUnitList = null;

            if (root == null) return;

            xUnitList = root.Descendants(DvmNameSpace + "outdoor");

            if (xUnitList == null) return;
            foreach (XElement xUnit in xUnitList)
            {
                xUnit.Attribute("sctc").Value = "";
                xUnit.Attribute("shtc").Value = "";
                if (xUnit.Attribute("sMaxCtc") != null) xUnit.Attribute("sMaxCtc").Value = "";
                if (xUnit.Attribute("sMaxHtc") != null) xUnit.Attribute("sMaxHtc").Value = "";
            }
        }
        /// <summary>
        /// Blanks simulated capacity, including sensible capacity scshc, on the indoors that
        /// GetElementsOfConnectedIndoors returns for this outdoor.
        /// </summary>
        private static void ClearIndoorSimCapacity(string xmlOutdoorID)
        {
            if (string.IsNullOrEmpty(xmlOutdoorID)) return;
            XElement root = GetElementOfSpaceLayout();
            if (root == null) return;
            IEnumerable<XElement> xUnitList = GetElementsOfConnectedIndoors(xmlOutdoorID);
            if (xUnitList == null || xUnitList.Count() <= 0) return;

            foreach (XElement xUnit in xUnitList)
            {
                xUnit.Attribute("sctc").Value = "";
                xUnit.Attribute("scshc").Value = "";
                xUnit.Attribute("shtc").Value = "";

                if (xUnit.Attribute("sMaxCtc") != null) xUnit.Attribute("sMaxCtc").Value = "";
                if (xUnit.Attribute("sMaxCshc") != null) xUnit.Attribute("sMaxCshc").Value = "";
                if (xUnit.Attribute("sMaxHtc") != null) xUnit.Attribute("sMaxHtc").Value = "";
            }
        }
        /// <summary>
        /// Same blanking for space-layout indoors whose id is in the given list.
        /// </summary>
        private static void ClearIndoorSimCapacity(IEnumerable<string> indoorIDS)
        {
            if (indoorIDS == null) return;

            XElement root = GetElementOfSpaceLayout();
            if (root == null) return;

            // Contains is evaluated once per indoor, and the Count below plus the loop run this
            // filter twice, so the id sequence should be a stable collection.
            var xUnitList = root.Descendants(DvmNameSpace + "indoor")
                    .Where(indoor => indoorIDS.Contains(indoor.Attribute("id").Value));

            if (xUnitList == null || xUnitList.Count() <= 0) return;

            foreach (XElement xUnit in xUnitList)
            {
                xUnit.Attribute("sctc").Value = "";
                xUnit.Attribute("scshc").Value = "";
                xUnit.Attribute("shtc").Value = "";

                if (xUnit.Attribute("sMaxCtc") != null) xUnit.Attribute("sMaxCtc").Value = "";
                if (xUnit.Attribute("sMaxCshc") != null) xUnit.Attribute("sMaxCshc").Value = "";
                if (xUnit.Attribute("sMaxHtc") != null) xUnit.Attribute("sMaxHtc").Value = "";
            }
        }
        /// <summary>
        /// Same blanking for every indoor in the space layout.
        /// </summary>
        private static void ClearIndoorSimCapacity()
        {
            XElement root = GetElementOfSpaceLayout();
            IEnumerable<XElement> xUnitList = null;

            if (root == null) return;

            xUnitList = root.Descendants(DvmNameSpace + "indoor");

            if (xUnitList == null || xUnitList.Count() <= 0) return;
            foreach (XElement xUnit in xUnitList)
            {
                xUnit.Attribute("sctc").Value = "";
                xUnit.Attribute("scshc").Value = "";
                xUnit.Attribute("shtc").Value = "";

                if (xUnit.Attribute("sMaxCtc") != null) xUnit.Attribute("sMaxCtc").Value = "";
                if (xUnit.Attribute("sMaxCshc") != null) xUnit.Attribute("sMaxCshc").Value = "";
                if (xUnit.Attribute("sMaxHtc") != null) xUnit.Attribute("sMaxHtc").Value = "";
            }
        }

        /// <summary>
        /// Adds an empty named group to the end of the unit layout. It returns false when the
        /// layout is missing or any group there already has this name, for example a second "G1".
        /// </summary>
        public static bool CreateERVGroup(string groupNM)
        {
            XElement curUnitLayout = GetElementOfUnitLayout();
            if (curUnitLayout == null) return false;

            IEnumerable<XElement> xGroups = curUnitLayout.Descendants(DvmNameSpace + "group")
                .Where(g => g.Attribute("name").Value == groupNM);
            if (xGroups.Count() > 0) return false;

            XElement newUnitLayout = new XElement(DvmNameSpace + "group",
                new XAttribute("name", groupNM)
            );

            curUnitLayout.Add(newUnitLayout);
            return true;
        }

        /// <summary>
        /// Returns the name of the group that directly contains the first unit-layout indoor with
        /// this id, or an empty string when the indoor is missing or sits outside a group.
        /// </summary>
        public static string GetERVGroupName(string ervId)
        {
            XElement root = GetElementOfUnitLayout();
            if (root == null) return string.Empty;

            IEnumerable<XElement> ervs = root.Descendants(DvmNameSpace + "indoor")
                .Where(i => i.Attribute("id").Value == ervId);
            if (ervs == null || ervs.Count() <= 0) return string.Empty;

            XElement g = ervs.First();
            if (g.Parent.Name == DvmNameSpace + "group")
            {
                return g.Parent.Attribute("name").Value;
            }

            return string.Empty;
        }

        /// <summary>
        /// Reads the unit layout straight from the document root without null checks, and returns
        /// null instead of an empty sequence when no group exists.
        /// </summary>
        public static IEnumerable<XElement> GetAllERVGroup()
        {
            IEnumerable<XElement> groups = XDocProj.Root.Element(DvmNameSpace + "layout")
                .Element(DvmNameSpace + "unitLayout")
                .Descendants(DvmNameSpace + "group")
                .Select(r => r);

            if (groups == null || groups.Count() <= 0) return null;

            return groups;
        }

        /// <summary>
        /// SingleOrDefault throws if two groups share the name; CreateERVGroup refuses such
        /// duplicates.
        /// </summary>
        public static XElement GetElementOfERVGroup(string groupNM)
        {
            IEnumerable<XElement> groups = XDocProj.Root.Element(DvmNameSpace + "layout")
                .Element(DvmNameSpace + "unitLayout")
                .Descendants(DvmNameSpace + "group")
                .Where(r => r.Attribute("name").Value == groupNM);

            if (groups == null || groups.Count() <= 0) return null;

            return groups.SingleOrDefault();
        }

        /// <summary>
        /// Returns the first unit-layout indoor with this id. Any exception, including the index
        /// error when nothing matches or a missing layout element, is caught, and null is returned.
        /// </summary>
        public static XElement GetElementOfIndoorInUnitLayout(string id)
        {
            IEnumerable<XElement> elements = null;

            try
            {
                elements = XDocProj.Root.Element(DvmNameSpace + "layout")
                    .Element(DvmNameSpace + "unitLayout")
                    .Descendants(DvmNameSpace + "indoor")
                    .Where(o => o.Attribute("id").Value == id);

                return elements.ToArray()[0];
            }
            catch (Exception) { }

            return null;
        }

        /// <summary>
        /// Returns 0 when the space layout has no indoor, or when any indoor is neither directly on
        /// a floor nor inside an element whose parent is a floor; otherwise returns 10.
        /// </summary>
        public static int CheckWorkingStepOnlyERV()
        {
            int ret = 0;
            if (GetElementOfSpaceLayout().Descendants(DvmNameSpace + "indoor").Count() == 0)
                return ret;

            XElement unitLayouts = GetElementOfUnitLayout();
            XElement spaceLayouts = GetElementOfSpaceLayout();

            IEnumerable<XElement> layoutIndoorEles = spaceLayouts.Descendants(DvmNameSpace + "indoor");

            foreach (XElement ele in layoutIndoorEles)
            {
                string strP1 = ele.Parent.Name.LocalName;
                string strP2 = ele.Parent.Parent.Name.LocalName;

                if (strP1 != "floor" && strP2 != "floor")
                    return 0;
            }

            return 10;
        }

        /// <summary>
        /// Appends to XMList, without clearing it, the space-layout chillers in the order their ids
        /// appear in the unit layout. An empty buildingKey searches the whole space layout instead
        /// of one building.
        /// </summary>
        public static void GetChiller_SpaceLayout_SortedByUnitLayout(ref List<XElement> XMList, string buildingKey)
        {
            if (XMList == null) return;

            XElement spaceLayout = null;
            if (!string.IsNullOrEmpty(buildingKey)) spaceLayout = GetElementOfBuilding(buildingKey);
            else spaceLayout = GetElementOfSpaceLayout();

            IEnumerable<XElement> sourceList = spaceLayout.Descendants(DvmNameSpace + "chiller").Select(o => o);

            XElement unitLayout = GetElementOfUnitLayout();

            IEnumerable<XElement> xDeviceList = unitLayout.Descendants(DvmNameSpace + "chiller").Select(o => o);

            // Unit-layout chillers with no match in scope are skipped, and Single throws when two
            // space-layout chillers share an id.
            foreach (XElement uod in xDeviceList)
            {
                IEnumerable<XElement> tlist = sourceList.Where(o => o.Attribute("id").Value == uod.Attribute("id").Value);
                if (tlist.Count() > 0) XMList.Add(tlist.Single());
            }
        }
    }
}
