/*
 * Builds XML text for the DVM tools from the controller database and inspects the project's XML
 * layout. The two Create…Xml query methods build SQL with string.Format from Globals.MyNationID
 * and LocalStrings.LanguageCode, run it through Globals.DBHandler, and wrap the rows as dvm
 * elements under a fresh root. The private helpers read accessory and floor data from layout
 * elements: wired-remote slots, FCU kit presence and floor elevation. CheckWorkingStep walks the
 * unit layout and space layout returned by GetElementOfUnitLayout and GetElementOfSpaceLayout and
 * stops at the first unmet condition to decide how far work may proceed. CreatePipeStringsXml
 * exports a numeric key range of the localized string table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml.Linq;
using Elravex.DVM;
using DVMPro.Resources;
using System.Data.SQLite;
using System.Data.Common;

namespace DVMPro.Data
{
    public partial class XmlHandler
    {
        /// <summary>
        /// Returns one group element per distinct localized group name, each holding a unit element
        /// for every controller row in that group.
        /// </summary>
        public static string CreateControlUnitsXml()
        {
            // The group label comes from naming group '26', keyed by the first two characters of
            // class2BCD. The unit label comes from group '2601', keyed by the full code; for
            // example class2BCD "0203" uses group key "02". Only controllers listed in
            // DepartNation as type '03' for the current nation are returned.
            var sql = string.Format(@"SELECT (SELECT name FROM BaseCodeNaming WHERE groupCD = '26' AND baseCD = Substr(c.class2BCD,1,2) AND langBCD = '{0}') AS groupName,
                          (SELECT name FROM BaseCodeNaming WHERE groupCD = '2601' AND baseCD = c.class2BCD AND langBCD = '{0}') AS name,
                          c.ctrlID, c.modelNM, c.upChannelCnt, c.lowChannelCnt, c.indoorCnt, c.powerSpec, c.[image], c.blockPlane, c.class2BCD
                          FROM Controller c
                          WHERE c.ctrlID IN (SELECT equipID FROM DepartNation WHERE equipTypeBCD = '03' AND nationID = {1})", LocalStrings.LanguageCode, Globals.MyNationID);

            // Only the first table of the result set is used; every later lookup in this method
            // filters this one DataTable in memory.
            var dbResult = Globals.DBHandler.GetDataSet(sql);
            var dt = dbResult.Tables[0];

            // Child elements are created with DvmNameSpace, while the root here is declared with a
            // literal dvm prefix.
            var xDoc = XDocument.Parse("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"no\"?>\r\n" +
                                       "<dvm:controlUnit xmlns:dvm=\"http://www.dvm.example\" />");
            // Groups appear in the order their names first occur in the rows. Rows with a null
            // groupName form one group with a null key.
            var groups = dt.AsEnumerable().GroupBy(c => c.Field<string>("groupName")).Select(g => g.Key);

            foreach (var group in groups)
            {
                // Controllers whose group name resolved to null are therefore left out of the
                // output entirely.
                if (group == null) continue;

                var xGroup = new XElement(DvmNameSpace + "group",
                                new XAttribute("name", group));

                // Null names are compared as "". Because group is never null here, those rows
                // never join a named group.
                var units = dt.AsEnumerable().Where(c => ((c.IsNull("groupName")) ? "" : c.Field<string>("groupName")) == group);
                if (units != null)
                {
                    foreach (var unit in units)
                    {
                        // Missing numeric columns become 0 and missing text columns become "".
                        // class2BCD is read without a null check, so every row needs a code of at
                        // least two characters. chnum is true for codes starting "01", editNum
                        // only for "0203", and isFcuIFModule only for "1001".
                        xGroup.Add(new XElement(DvmNameSpace + "unit",
                                                new XAttribute("dbid", Convert.ToInt32(unit.Field<object>("ctrlID"))),
                                                new XAttribute("name", (unit.IsNull("name")) ? "" : unit.Field<string>("name")),
                                                new XAttribute("model", (unit.IsNull("modelNM")) ? "" : unit.Field<string>("modelNM")),
                                                new XAttribute("pp", (unit.IsNull("upChannelCnt")) ? 0 : Convert.ToInt32(unit.Field<object>("upChannelCnt"))),
                                                new XAttribute("cp", (unit.IsNull("lowChannelCnt")) ? 0 : Convert.ToInt32(unit.Field<object>("lowChannelCnt"))),
                                                new XAttribute("maxIndoor", (unit.IsNull("indoorCnt")) ? 0 : Convert.ToInt32(unit.Field<object>("indoorCnt"))),
                                                new XAttribute("power", (unit.IsNull("powerSpec")) ? "" : unit.Field<string>("powerSpec")),
                                                new XAttribute("image", (unit.IsNull("image")) ? "" : unit.Field<string>("image")),
                                                new XAttribute("block", (unit.IsNull("blockPlane")) ? "" : unit.Field<string>("blockPlane")),
                                                new XAttribute("chnum", (unit.Field<string>("class2BCD").Substring(0,2) == "01") ? "true" : "false"),
                                                new XAttribute("editNum", (unit.Field<string>("class2BCD") == "0203") ? "true" : "false"),
                                                new XAttribute("isFcuIFModule", (unit.Field<string>("class2BCD") == "1001") ? "true" : "false")));
                    }
                }
                // Each group always has at least one unit, because its key was taken from an
                // existing row.
                xDoc.Root.Add(xGroup);
            }
            // XDocument.ToString omits the XML declaration, so the returned text starts at the
            // root element.
            return xDoc.ToString(); ;
        }

        /// <param name="parentUnit">True : Get Parent Unit, False : Get Lower Unit.</param>
        public static string CreateControlLinkUnitsXml(int unitId, string unitType, bool parentUnit, int portIndex)
        {
            // Each unitType picks its own query; every query must yield ctrlID and tp columns for
            // the loop below. Any other unitType returns null without touching the database.
            string sql;
            switch (unitType)
            {
                case "outdoor":
                    // A positive unitId is looked up as outdoorID in OutdoorDVM; zero or negative
                    // is looked up as cacID in CAC. For example, 12 gives "SELECT outdoorClass2BCD
                    // FROM OutdoorDVM WHERE outdoorID = 12". Controllers whose ControllerOutdoor
                    // class equals that unit's class are returned, labelled by port name from
                    // naming group '27'.
                    sql = string.Format(@"SELECT (SELECT name FROM BaseCodeNaming WHERE groupCD = '27' AND baseCD = o.portBCD AND langBCD = '{0}') AS tp, c.ctrlID
                          FROM Controller c INNER JOIN ControllerOutdoor o ON c.ctrlID = o.ctrlID
                          WHERE o.outdoorClass2BCD = (SELECT outdoorClass2BCD FROM {3} WHERE {4}ID = {1})
                          AND c.ctrlID IN (SELECT equipID FROM DepartNation WHERE equipTypeBCD = '03' AND nationID = {2})",
                           LocalStrings.LanguageCode, unitId, Globals.MyNationID,
                           (unitId <= 0) ? "CAC" : "OutdoorDVM", (unitId > 0) ? "outdoor" : "cac");
                    break;
                case "control":
                    // Rows are always the low-side controllers of lines whose upCtrlID is unitId.
                    // parentUnit only selects which channel column is compared. For example, true
                    // with portIndex 2 gives "l.upChannelNo IN (-1, 2)", where -1 matches lines
                    // valid on any channel.
                    sql = string.Format(@"SELECT (SELECT name FROM BaseCodeNaming WHERE groupCD = '27' AND baseCD = l.portBCD AND langBCD = '{0}') AS tp,
                          c.ctrlID, l.isSameLevel AS sameLevel
                          FROM Controller c INNER JOIN ControllerLine l ON c.ctrlID = l.lowCtrlID
                          WHERE l.upCtrlID = {1} AND c.ctrlID IN (SELECT equipID FROM DepartNation WHERE equipTypeBCD = '03' AND nationID = {2})
                          AND l.{3}ChannelNo IN (-1, {4})",
                           LocalStrings.LanguageCode, unitId, Globals.MyNationID,
                           (parentUnit) ? "up" : "low", portIndex);
                    break;
                case "power-main": // Get Lower Units linked in main power.
                    // unitId, parentUnit and portIndex are ignored here. This returns every
                    // controller of the nation whose class starts with '04' or '10', with an empty
                    // tp.
                    sql = string.Format(@"SELECT ctrlID, '' AS tp FROM Controller WHERE (Substr(class2BCD, 1, 2) = '04' OR Substr(class2BCD, 1, 2) = '10') AND 
                                          ctrlID IN (SELECT equipID FROM DepartNation WHERE equipTypeBCD = '03' AND nationID = '{0}')", Globals.MyNationID);
                    break;
                case "power-sub":  // Get Falling Units linked in sub(relay) power.
                    // Returns the low controllers of lines that start at a class-'04' controller
                    // and have a lowChannelNo. DISTINCT keeps a controller reached by several
                    // lines to one row.
                    sql = string.Format(@"Select Distinct l.lowCtrlID As ctrlID, '' As tp FROM Controller c 
                                          Inner Join ControllerLine l On c.ctrlID = l.upCtrlID 
                                          Where Substr(c.class2BCD,1,2) = '04' And l.lowChannelNo IS NOT NULL And 
                                          l.lowCtrlID in (Select equipID From DepartNation Where equipTypeBCD = '03' And nationID = {0});", Globals.MyNationID);
                    break;
                case "erv":
                case "ervgroup":
                    // Both names share one query: the indoor ERV with indoorID = unitId supplies
                    // outdoorClass1BCD, which is matched against the first two characters of each
                    // controller's outdoorClass2BCD.
                    sql = string.Format(@"Select (Select name From BaseCodeNaming Where groupCD = '27' And baseCD = o.portBCD And langBCD = '{0}') As tp, c.ctrlID
                                          From Controller c Inner Join ControllerOutdoor o On c.ctrlID = o.ctrlID
                                          Where Substr(o.outdoorClass2BCD,1,2) = (Select outdoorClass1BCD From {3} Where {4}ID = {1})
                                          And c.ctrlID in (Select equipID From DepartNation Where equipTypeBCD = '03' And nationID = {2});"
                        , LocalStrings.LanguageCode, unitId, Globals.MyNationID, "IndoorERV", "indoor");
                    break;
                default:
                    return null;
            }

            var dbResult = Globals.DBHandler.GetDataSet(sql);
            var dt = dbResult.Tables[0];

            var xDoc = XDocument.Parse("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"no\"?>\r\n" +
                                       "<dvm:linkUnit xmlns:dvm=\"http://www.dvm.example\" />");
            // One unit element per row, in table order, all directly under the root.
            foreach (var row in dt.AsEnumerable())
            {
                // The text form of the id is used only for the comparison with 131 and 132 below.
                var ctrlID = row.Field<object>("ctrlID").ToString();
                // sameLevel is read from the row only for "control", the one query that selects
                // that column; every other type writes false. core is always 2.
                xDoc.Root.Add(new XElement(DvmNameSpace + "unit",
                                        new XAttribute("dbid", Convert.ToInt32(row.Field<object>("ctrlID"))),
                                        new XAttribute("sameLevel", (unitType == "control") ? row.Field<bool>("sameLevel") : false),
                                        new XAttribute("tp", (row.IsNull("tp")) ? "" : row.Field<string>("tp")),
                                        new XAttribute("core", 2),
                                        new XAttribute("isFcuIFModule", (ctrlID == "131" || ctrlID == "132") ? "true" : "false")));
            }
            // Like the group export, the returned text has no XML declaration.
            return xDoc.ToString();
        }

        // Check Wired Remocon
        struct WRInfo
        {
            /// <summary>
            /// Holds up to two wired-remote entries: the accInfo text from the lookup table and the
            /// accBCD code from the layout, for the first and second slot. Unfilled slots stay as
            /// empty strings.
            /// </summary>
            public string wr { get; set; }
            public string wrclass { get; set; }
            public string wr2 { get; set; }
            public string wr2class { get; set; }
        }

        /// <summary>
        /// Layout elements named "indoor" are searched for indoorAccessory; every other element is
        /// searched for fcuAccessory. Only class "24" accessories are considered, and each needs
        /// accClassBCD, accBCD and a numeric accCnt attribute.
        /// </summary>
        private static WRInfo GetWiredRemoConInfo(XElement xIndoor, DataTable dtRemoCon)
        {
            string sXname = string.Empty;
            WRInfo wrInfo = new WRInfo { wr = string.Empty, wr2 = string.Empty, wrclass = string.Empty, wr2class = string.Empty };

            if(string.Compare(xIndoor.Name.LocalName, "indoor") == 0)
            {
                sXname = "indoorAccessory";
            }
            else
            {
                sXname = "fcuAccessory";
            }
            var iWrCnt = xIndoor.Descendants(DvmNameSpace + sXname)
                                         .Where(_x => _x.Attribute("accClassBCD").Value == "24");
            if(iWrCnt == null)
            {
                return wrInfo; 
            }

            // With no class "24" accessories, count is 0 and all four fields return empty.
            var count = iWrCnt.Count();
            var dataRows = dtRemoCon.AsEnumerable();
            // i counts every class-24 accessory, matched or not. An unmatched first accessory
            // leaves the first slot empty, while a second one can still fill the second slot.
            for (int i = 0; i < count; i++)
            {
                var xWR = iWrCnt.ElementAt(i);
                DataRow dRWr = dataRows
                        .Where(r => r.Field<string>("accBCD") == xWR.Attribute("accBCD").Value).FirstOrDefault();

                if(dRWr != null)
                {
                    // A first accessory with accCnt 2 or more fills both slots with the same
                    // remote and ends the scan. For example, A(accCnt 1) then B gives wr=A and
                    // wr2=B; A(accCnt 2) gives wr=wr2=A.
                    if (i == 0 && Convert.ToInt32(xWR.Attribute("accCnt").Value) >= 2)
                    {
                        wrInfo.wr = dRWr.Field<string>("accInfo");
                        wrInfo.wrclass = xWR.Attribute("accBCD").Value;
                        wrInfo.wr2 = dRWr.Field<string>("accInfo");
                        wrInfo.wr2class = xWR.Attribute("accBCD").Value;
                        break;
                    }

                    switch (i)
                    {
                        case 0:
                            {
                                wrInfo.wr = dRWr.Field<string>("accInfo");
                                wrInfo.wrclass = xWR.Attribute("accBCD").Value;
                            }
                            break;
                        case 1:
                            {
                                wrInfo.wr2 = dRWr.Field<string>("accInfo");
                                wrInfo.wr2class = xWR.Attribute("accBCD").Value;
                            }
                            break;
                        // A third matched accessory stops the scan with the two slots already
                        // filled.
                        default:
                            return wrInfo;
                    }
                }
            }

            return wrInfo;
        }

        private static bool HasFCUKit(XElement xFCU)
        {
            // Only an element whose local name is "fcu", in any letter case, can report a kit;
            // null or any other element gives false.
            if (xFCU == null || string.Compare(xFCU.Name.LocalName, "fcu", true) != 0)
                return false;

            // && binds tighter than ||, so this matches accessories of class "35" with accBCD
            // "3501" or "3502".
            IEnumerable<XElement> query = xFCU.Descendants(DvmNameSpace + "fcuAccessory").Where(_f => _f.Attribute("accClassBCD").Value == "35" && _f.Attribute("accBCD").Value == "3501"
                                                                                                                         || _f.Attribute("accClassBCD").Value == "35" && _f.Attribute("accBCD").Value == "3502");
            if (query.Any())
                return true;

            return false;
        }

        /// <summary>
        /// Returns the elevation of a unit's floor, or of its ceiling mount, as the sum of the
        /// floor heights below (or above, underground) divided by 1000. An element not inside any
        /// floor gives 0.
        /// </summary>
        private static double GetDoorsHeight(XElement xDoor, string indoorClass1BCD)
        {
            double sumHeights = 0.0;
            double ceilOffset = 0.0;

            // SingleOrDefault throws if the element sits inside more than one nested floor.
            XElement xFloor = xDoor.Ancestors(DvmNameSpace + "floor").SingleOrDefault();
            if (xFloor == null)
                return 0.0;

            try
            {
                // A missing or non-numeric ceilOffset is caught and treated as 0.
                ceilOffset = Convert.ToDouble(xFloor.Attribute("ceilOffset").Value);
            }
            catch (Exception)
            {
                ceilOffset = 0.0;
            }

            if (xFloor.Attribute("height") != null)
            {
                try
                {
                    Convert.ToDouble(xFloor.Attribute("height").Value);
                }
                catch (Exception)
                {
                }
            }

            // Floor codes must be integers. Code 10000 is replaced by one more than the highest
            // code among the floors after it; for example, later codes 1, 2 and 3 give 4. This
            // needs at least one later floor, or Max throws.
            int floorCode = int.Parse(xFloor.Attribute("code").Value);
            if (floorCode == 10000) // 옥상면 (Although repeat this method, performance is good)
                floorCode = xFloor.ElementsAfterSelf(xFloor.Name).Max(f => int.Parse(f.Attribute("code").Value)) + 1;

            if (floorCode > 0)
            {
                // Above ground, floors with codes 1 to floorCode-1 are summed, and an empty height
                // counts as 0.
                var xResult = xFloor.Parent.Elements(xFloor.Name).Where(f => int.Parse(f.Attribute("code").Value) > 0 && int.Parse(f.Attribute("code").Value) < floorCode);
                sumHeights = xResult.Sum(f => double.Parse((f.Attribute("height").Value == "") ? "0" : f.Attribute("height").Value));

                // Indoor or fcu elements whose class is not "03" or "04" also add their own
                // floor's height, and then lose ceilOffset if the class is non-empty. For example,
                // floors 1 and 2 at 3000 and 3200, floor 3 at 2800, ceilOffset 300 and class "01"
                // give 6200+2800-300 = 8700, returning 8.7.
                if (xDoor.Name == DvmNameSpace + "indoor" || xDoor.Name == DvmNameSpace + "fcu")
                {
                    if (indoorClass1BCD != "03" && indoorClass1BCD != "04")
                        sumHeights += double.Parse((xFloor.Attribute("height").Value == "") ? "0" : xFloor.Attribute("height").Value);
                }

                if (!string.IsNullOrEmpty(indoorClass1BCD))
                {
                    if (string.Compare(indoorClass1BCD, "03") == 0 || string.Compare(indoorClass1BCD, "04") == 0)
                        sumHeights -= 0.0;
                    else
                        sumHeights -= ceilOffset;
                }
            }
            else // Underground FloorCode less than zero.
            {
                // Code 0 also lands here, where no floors match. Underground, the floors strictly
                // between floorCode and 0 are summed.
                var xResult = xFloor.Parent.Elements(xFloor.Name).Where(f => int.Parse(f.Attribute("code").Value) < 0 && int.Parse(f.Attribute("code").Value) > floorCode);
                sumHeights = xResult.Sum(f => double.Parse((f.Attribute("height").Value == "") ? "0" : f.Attribute("height").Value));

                // Here the rule is reversed: non-indoor elements, and classes "03" and "04", add
                // their own floor's height. For example, an outdoor on -2 with -1 at 3000 and -2
                // at 3500 gives -6500, returning -6.5.
                if ((xDoor.Name != DvmNameSpace + "indoor" && xDoor.Name != DvmNameSpace + "fcu") || indoorClass1BCD == "03" || indoorClass1BCD == "04")
                    sumHeights += double.Parse((xFloor.Attribute("height").Value == "") ? "0" : xFloor.Attribute("height").Value);

                // The sign is flipped before ceilOffset is subtracted, so an indoor of class "01"
                // on -2 with offset 300 gives -3000-300, returning -3.3.
                sumHeights = -sumHeights;

                if (!string.IsNullOrEmpty(indoorClass1BCD))
                {
                    if (string.Compare(indoorClass1BCD, "03") == 0 || string.Compare(indoorClass1BCD, "04") == 0)
                        sumHeights -= 0.0;
                    else
                        sumHeights -= ceilOffset;
                }
            }

            return sumHeights / 1000.0;             // Bearing in mm
        }

        /// <summary>
        /// Check WorkingStep to Pipe Air Conditioning, Second all system, fird working to air conditioning
        /// </summary>
        /// <returns>0 : Piping, 1 : All System, 3 : Finish</returns>
        public static int CheckWorkingStep(int maxStep, bool bOnlyERVMode)
        {
            // Every unmet condition returns 0 at once without applying maxStep. Step 2 is never
            // produced by this method.
            int workingStep = 0;
            var unitLayoutElement = GetElementOfUnitLayout();
            var spaceLayoutElement = GetElementOfSpaceLayout();

            // An empty space layout gives 0. Indoors with no outdoor give 0 unless in ERV-only
            // mode. Fcus with no chiller give 0. Because these are chained with else-if, only the
            // first matching condition is tested.
            if (spaceLayoutElement
                .Descendants(DvmNameSpace + "indoor").Count() == 0
                    && spaceLayoutElement.Descendants(DvmNameSpace + "fcu").Count() == 0
                    && spaceLayoutElement.Descendants(DvmNameSpace + "chiller").Count() == 0)
            {
                return workingStep;
            }
            else if (spaceLayoutElement.Descendants(DvmNameSpace + "indoor").Count() > 0
                    && spaceLayoutElement.Descendants(DvmNameSpace + "outdoor").Count() == 0)
            {
                if (!bOnlyERVMode)
                    return workingStep;
            }
            else if (spaceLayoutElement.Descendants(DvmNameSpace + "fcu").Count() > 0
                    && spaceLayoutElement.Descendants(DvmNameSpace + "chiller").Count() == 0)
            {
                return workingStep;
            }

            // Compare tags ids between *Rec SpaceLayout and Condition DataBase
            var lxJoinedMapping = unitLayoutElement.Elements(DvmNameSpace + "indoor")
                                    .Join(spaceLayoutElement.Descendants(DvmNameSpace + "indoor"),
                                        ui => ui.Attribute("id").Value,
                                        si => si.Attribute("id").Value,
                                        (ui, si) => new { dbid = si.Attribute("dbid").Value, id = si.Attribute("id").Value });

            DataSet dbResult = null;

            foreach (var lxMapping in lxJoinedMapping)
            {
                var dbId = lxMapping.dbid;
                var xId = lxMapping.id;

                // A missing or non-integer dbid stops the check at step 0.
                if (string.IsNullOrEmpty(dbId))
                    return workingStep;

                int dbIdValue;
                if (!int.TryParse(dbId, out dbIdValue))
                    return workingStep;

                // The dbid must exist as a DVM indoor or a CAC unit. Failing that, an ERV indoor
                // is skipped without the outdoor test, and anything else gives 0.
                var sql = string.Format(@"Select indoorID From IndoorDVM Where indoorID = {0} Union
                                             Select cacID As indoorID From CAC Where cacID = {0};", dbIdValue);
                dbResult = Globals.DBHandler.GetDataSet(sql);

                var dt = dbResult.Tables[0];

                if (dt.Rows.Count == 0)
                {
                    sql = string.Format(@"Select indoorID From IndoorERV Where indoorID = {0};", dbIdValue);
                    dbResult = Globals.DBHandler.GetDataSet(sql);
                    dt = dbResult.Tables[0];

                    if (dt.Rows.Count != 0)
                        continue;

                    return workingStep; // 실내기 정보가 맞지 않을 경우, 그룹, 수전반일 가능성이 있다.
                }

                // A DVM or CAC indoor must be found in the unit layout and must sit directly under
                // an outdoor element.
                var xIndoorFirstChild = GetElementOfIndoorInUnitLayout(xId);
                if (xIndoorFirstChild == null)
                    return workingStep;

                var parentElementName = xIndoorFirstChild.Parent.Name.LocalName;

                if (parentElementName != "outdoor")
                    return workingStep;
            }

            // Check have to outdoor to members
            IEnumerable<XElement> outdoorList = unitLayoutElement.Elements(DvmNameSpace + "outdoor");
            // Every outdoor in the unit layout must have at least one child element.
            foreach (var outdoor in outdoorList)
            {
                if (outdoor.Elements().Count() == 0)
                    return workingStep;
            }

            // Check Fcu to members
            var lxFcuMapping = unitLayoutElement.Elements(DvmNameSpace + "fcu")
                .Join(spaceLayoutElement.Descendants(DvmNameSpace + "fcu"),
                    ui => ui.Attribute("id").Value,
                    si => si.Attribute("id").Value,
                    (ui, si) => new { id = si.Attribute("id").Value });
            // Each fcu found in both layouts must sit directly under a chiller element in the unit
            // layout.
            foreach (var lxFcuMap in lxFcuMapping)
            {
                var xId = lxFcuMap.id;
                var xFcuFirstChild = GetElementOfFCUInUnitLayout(xId);

                if (xFcuFirstChild == null)
                    return workingStep; // Wrong Fcu information.

                if (xFcuFirstChild.Parent.Name.LocalName != "chiller")  // Chiller-Fcu connect state.
                    return workingStep;
            }

            // Case of indoors
            if (spaceLayoutElement.Descendants(DvmNameSpace + "indoor").Count() > 0)
            {
                // Units placed outside any floor element block progress; the same test is repeated
                // for outdoors, fcus and chillers.
                var indoors = spaceLayoutElement.Descendants(DvmNameSpace + "indoor").Where(i => i.Ancestors(DvmNameSpace + "floor").Count() == 0);
                if (indoors.Count() > 0)
                    return workingStep;
            }

            // Case of outdoors
            if (spaceLayoutElement.Descendants(DvmNameSpace + "outdoor").Count() > 0)
            {
                var outdoors = spaceLayoutElement.Descendants(DvmNameSpace + "outdoor").Where(i => i.Ancestors(DvmNameSpace + "floor").Count() == 0);
                if (outdoors.Count() > 0)
                    return workingStep;
            }

            // Case of fcus
            if (spaceLayoutElement.Descendants(DvmNameSpace + "fcu").Count() > 0)
            {
                var fcus = spaceLayoutElement.Descendants(DvmNameSpace + "fcu").Where(i => i.Ancestors(DvmNameSpace + "floor").Count() == 0);
                if (fcus.Count() > 0)
                    return workingStep;
            }

            // Case of chillers
            if (spaceLayoutElement.Descendants(DvmNameSpace + "chiller").Count() > 0)
            {
                var chillers = spaceLayoutElement.Descendants(DvmNameSpace + "chiller").Where(i => i.Ancestors(DvmNameSpace + "floor").Count() == 0);
                if (chillers.Count() > 0)
                    return workingStep;
            }

            // Case of rooms
            if (spaceLayoutElement.Descendants(DvmNameSpace + "room").Count() > 0)
            {
                var rooms = spaceLayoutElement.Descendants(DvmNameSpace + "room").Where(i => i.Ancestors(DvmNameSpace + "floor").Count() == 0);
                foreach (var room in rooms)
                {
                    // A room outside any floor blocks progress only when it names a chiller,
                    // meaning chillerID is present, non-empty and not "-1".
                    if (room.Attribute("chillerID") != null && room.Attribute("chillerID").Value != "" && room.Attribute("chillerID").Value != "-1")
                        return workingStep;
                }
            }

            // IndoorAndOutdoor Step
            workingStep = 1;

            // Layouts with indoors or outdoors stop at 1 until IsAllSystemChecked is set. ERV-only
            // mode skips this requirement.
            if (spaceLayoutElement.Descendants(DvmNameSpace + "indoor").Count() > 0
                    || spaceLayoutElement.Descendants(DvmNameSpace + "outdoor").Count() > 0)
            {
                if (!IsAllSystemChecked && !bOnlyERVMode)
                    return workingStep;
            }

            workingStep = 3; // 현재 방식은 Chiller Unit 규정을 따름, _SVC_BD : ERV Piping 과 Air 부분 분리 되지않고 테스팅 불가능하므로 Piping 과정 건너뜀

            // maxStep caps only this final result. For example, maxStep 1 returns 1 and maxStep 5
            // returns 3.
            return Math.Min(workingStep, maxStep);
        }

        // Create StringXml
        public static string CreatePipeStringsXml()
        {
            var xDoc = XDocument.Parse("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"no\"?>\r\n" +
                                       "<dvm:stringTable xmlns:dvm=\"http://www.dvm.example\" />");

            // Selects keys from 40000 up to 49999. Every row's key must convert to an integer,
            // because the filter converts each one.
            var pipeStrings = LocalStrings.StringsTalble.AsEnumerable()
                    .Where(s => Convert.ToInt32(s.Field<object>("key")) >= 40000 && Convert.ToInt32(s.Field<object>("key")) < 50000);

            foreach (var s in pipeStrings)
            {
                xDoc.Root.Add(new XElement(DvmNameSpace + "string",
                                new XAttribute("id", Convert.ToInt32(s.Field<object>("key"))),
                                new XAttribute("value", s.Field<string>("string"))));
            }

            // The declaration is dropped here as well, and entries keep the string table's row
            // order.
            return xDoc.ToString();
        }
    }
}
