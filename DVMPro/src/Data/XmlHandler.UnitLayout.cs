/*
 * Reads and edits the project XML document (XDocProj) for outdoor and indoor units across its unit
 * layout, space layout and piping layout sections, all matched through their "id" attributes. The
 * unit layout sets the order of outdoor units: one method reorders its outdoor elements, and
 * others return space-layout units or their dbids in that order. Clearing system-check results
 * removes report data from piping-layout outdoors, blanks sizing attributes, resets simulated
 * capacities and marks the project as not fully checked. Two methods query the database through
 * Globals.DBHandler: one for HVAC types and one to match indoor accessories in the space layout
 * against the IndoorAccessory table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace DVMPro.Data
{
    public partial class XmlHandler
    {
        #region Methods

        /// <summary>
        /// Puts the outdoor elements of the unit layout whose ids are in IDList into IDList's
        /// order, while all other outdoor elements keep their positions.
        /// </summary>
        public static void SortUnitLayoutElement(List<string> IDList)
        {
            var unitLayoutElement = XmlHandler.GetElementOfUnitLayout();
            var ouLst = new List<XElement>();

            var ouElements = from unit in unitLayoutElement.Descendants(DvmNameSpace + "outdoor")
                             select unit;
            IEnumerable<XElement> ouElementQuery;
            
            foreach (var id in IDList)
            {
                ouElementQuery = from odu in ouElements
                                 where odu.Attribute("id").Value == id
                                 select odu;
                // If any id in IDList has no outdoor element, the method returns here and leaves
                // the layout unchanged, so the reordering is all or nothing.
                if (ouElementQuery.Any() == false)
                {
                    return;
                }

                try
                {
                    ouLst.Add(ouElementQuery.First<XElement>());
                }
                catch (System.Exception ex)
                {
                }
            }

            // Reached with an empty list only when IDList itself is empty, because every id that
            // has no match already returned above.
            if (ouLst.Any() == false)
            {
                return;
            }

            // Each slot held by a listed id gets the next element from ouLst. For example, with
            // layout order A, B, C, D and IDList [C, A], A's slot gets C and C's slot gets A,
            // giving C, B, A, D.
            int i = 0;
            var newElement = new List<XElement>();
            // ouElements is a deferred query, so it runs here against the layout before the outdoor
            // elements are detached below.
            foreach (var elem in ouElements)
            {
                var sID = elem.Attribute("id").Value;
                if (IDList.Contains(sID) == false)
                {
                    newElement.Add(elem);
                    continue;
                }
                else
                {
                    newElement.Add(ouLst[i]);
                    i++;
                }
            }
            // Only the collected outdoor elements are detached and added back, as direct children
            // of the layout. The layout's attributes and other children stay in place.
            newElement.Remove();
            unitLayoutElement.Add(newElement);
        }

        /// <summary>
        /// Appends to IDList the dbid values of the outdoor units (and chillers, when requested)
        /// found under the given building, or under the whole space layout when buildingKey is
        /// empty. They are appended in the order those units appear in the unit layout, and any
        /// entries already in IDList are kept.
        /// </summary>
        public static void GetODU_DBID_SortedByUnitLayout(ref List<string> IDList, string buildingKey, bool bGetChillers = false)
        {
            if (IDList == null)
            {
                return;
            }

            XElement elements = null;

            if (string.IsNullOrEmpty(buildingKey) == false)
            {
                elements = XmlHandler.GetElementOfBuilding(buildingKey);
            }
            else
            {
                elements = XmlHandler.GetElementOfSpaceLayout();
            }
            
            // For XElement, Union compares by reference, so it only drops the same node seen
            // twice. Chillers come after outdoors in the combined sequence.
            var sElements = from outdoor in elements.Descendants(DvmNameSpace + "outdoor")
                            select outdoor;
            if (bGetChillers == true)
            {
                var cElements = from outdoor in elements.Descendants(DvmNameSpace + "chiller")
                                select outdoor;
                if (cElements.Any() == true)
                {
                    sElements = sElements.Union(cElements);
                }
            }

            var defElements = XmlHandler.GetElementOfUnitLayout();
            // The unit layout supplies only the order and the ids; the dbid values are read from
            // the matching space-layout elements.
            var dElements = from outdoor in defElements.Descendants(DvmNameSpace + "outdoor")
                            select outdoor;
            if (bGetChillers == true)
            {
                var cDefElements = from outdoor in defElements.Descendants(DvmNameSpace + "chiller")
                                   select outdoor;
                if (cDefElements.Any() == true)
                {
                    dElements = dElements.Union(cDefElements);
                }
            }


            var ouList = new List<XElement>();
            IEnumerable<XElement> ouElement;
            // Unit-layout entries that have no matching id in the searched scope are skipped.
            // Single throws if two elements in that scope share an id.
            foreach (var uod in dElements)
            {
                ouElement = from o in sElements
                            where o.Attribute("id").Value == uod.Attribute("id").Value
                            select o;
                if (ouElement.Count() > 0)
                {
                    ouList.Add(ouElement.Single());
                }
            }
            
            foreach (var ou in ouList)
            {
                IDList.Add(ou.Attribute("dbid").Value);
            }
        }

        /// <summary>
        /// Works like GetODU_DBID_SortedByUnitLayout but appends the matching space-layout elements
        /// themselves to XMList instead of their dbid values. The elements are not copied, so
        /// changes to them change the project document.
        /// </summary>
        public static void GetODU_SpaceLayout_SortedByUnitLayout(ref List<XElement> XMList, string buildingKey, bool bGetChillers = false)
        {
            if (XMList == null)
            {
                return;
            }

            XElement elements = null;

            if (string.IsNullOrEmpty(buildingKey) == false)
            {
                elements = XmlHandler.GetElementOfBuilding(buildingKey);
            }
            else
            {
                elements = XmlHandler.GetElementOfSpaceLayout();
            }
            
            var sElements = from outdoor in elements.Descendants(DvmNameSpace + "outdoor")
                            select outdoor;
            if (bGetChillers == true)
            {
                var cElements = from chiller in elements.Descendants(DvmNameSpace + "chiller")
                                select chiller;
                sElements = sElements.Union(cElements);
            }

            var defElements = XmlHandler.GetElementOfUnitLayout();
            var dElements = from outdoor in defElements.Descendants(DvmNameSpace + "outdoor")
                            select outdoor;
            if (bGetChillers == true)
            {
                var cDefElements = from outdoor in defElements.Descendants(DvmNameSpace + "chiller")
                                   select outdoor;
                dElements = dElements.Union(cDefElements);
            }

            IEnumerable<XElement> ouElement;
            foreach (var uod in dElements)
            {
                ouElement = from o in sElements
                            where o.Attribute("id").Value == uod.Attribute("id").Value
                            select o;
                if (ouElement.Count() > 0)
                {
                    XMList.Add(ouElement.Single());
                }
            }
        }

        /// <summary>
        /// Escapes the five XML special characters when invertExp is false and turns those five
        /// entities back into characters when it is true. For example, encoding a&lt;b gives
        /// a&amp;lt;b, and decoding that gives a&lt;b again.
        /// </summary>
        public static string ConvertXmlEntities(string eval, bool invertExp)
        {
            string ret = eval;
            if (invertExp == true)
            {
                ret = ret.Replace("&amp;", "&");
                ret = ret.Replace("&lt;", "<");
                ret = ret.Replace("&gt;", ">");
                ret = ret.Replace("&apos;", "'");
                ret = ret.Replace("&quot;", "\"");
            }
            else
            {
                // "&" must be escaped first. Otherwise the ampersands of the entities added on the
                // following lines would be escaped again, for example "<" would become "&amp;lt;".
                ret = ret.Replace("&", "&amp;");
                ret = ret.Replace("<", "&lt;");
                ret = ret.Replace(">", "&gt;");
                ret = ret.Replace("'", "&apos;");
                ret = ret.Replace("\"", "&quot;");
            }
            return ret;
        }

        /// <summary>
        /// Returns null when the layout element has no pipingLayout child, which is the case
        /// CheckVaildPipingLayout tests for.
        /// </summary>
        public static XElement GetElementOfPipingLayout()
        {
            var pipingLayout = XmlHandler.XDocProj.Root.Element(DvmNameSpace + "layout").Element(DvmNameSpace + "pipingLayout");

            return pipingLayout;
        }

        /// <summary>
        /// Finds the indoor element with the given id under the unit layout's outdoor elements and
        /// returns the id of its parent. Returns an empty string when no such indoor exists.
        /// </summary>
        public static string GetOutdoorIDOfIndoorUnit(string indoorID)
        {

            var OutdoorElements = XmlHandler.GetElementOfUnitLayout().Descendants(DvmNameSpace + "outdoor");
            if (OutdoorElements != null && OutdoorElements.Count() > 0)
            {
                var IndoorUnitsQuery = from idu in OutdoorElements.Descendants(DvmNameSpace + "indoor")
                                       where idu.Attribute("id").Value == indoorID
                                       select idu;
                if (IndoorUnitsQuery != null && IndoorUnitsQuery.Count() > 0)
                {
                    // Parent is the indoor's direct parent, so the result is an outdoor id only
                    // when the indoor is a direct child of an outdoor element. Single throws if
                    // the id matches more than one indoor.
                    return IndoorUnitsQuery.Single().Parent.Attribute("id").Value;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// True only when the piping layout exists and has at least one outdoor element as a direct
        /// child. Outdoor elements nested deeper are not counted.
        /// </summary>
        public static bool CheckVaildPipingLayout()
        {
            var pl = GetElementOfPipingLayout();
            if (pl == null)
            {
                return false;
            }

            var ous = pl.Elements(XmlHandler.DvmNameSpace + "outdoor");
            if (ous.Count() <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the piping mode of an outdoor unit in the piping layout, or -1 when the piping
        /// layout is not valid or has no direct outdoor child with this id.
        /// </summary>
        public static int GetPipingMode(string outdoorID)
        {
            if (XmlHandler.CheckVaildPipingLayout() == true)
            {
                var pl = XmlHandler.GetElementOfPipingLayout();
                var qOutdoors = from o in pl.Elements(XmlHandler.DvmNameSpace + "outdoor")
                                where o.Attribute("id").Value == outdoorID
                                select o;

                if (qOutdoors.Count() <= 0)
                {
                    return -1;
                }

                var qOu = qOutdoors.Single<XElement>();
                var mode = qOu.Attribute("dmode").Value.ToString();

                // The "dmode" value is compared without case, so "Auto" or "AUTO" also give
                // PMODE_AUTO. Any other value, including an empty one, gives PMODE_MANUAL.
                if (string.Compare(mode, "auto", true) == 0)
                {
                    return (int)Globals.PMode.PMODE_AUTO;
                }
                else
                {
                    return (int)Globals.PMode.PMODE_MANUAL;
                }
            }
            return -1;
        }

        /// <summary>
        /// Looks up hvacTypeBCD for each outdoor id in OutdoorDVM and adds the results to retDic,
        /// keyed by outdoorID. Ids that have no row in the table are simply left out of retDic.
        /// </summary>
        public static bool GetHAVCType(string[] outdoorIDArr, ref Dictionary<string, string> retDic)
        {
            if (outdoorIDArr == null ||
                outdoorIDArr.Count() <= 0 ||
                retDic == null)
            {
                return false;
            }

            string sOutdoorIDs = string.Empty;
            string sCommand = string.Empty;
            System.Data.DataSet dataSet = null;

            foreach (var outdoorID in outdoorIDArr)
            {
                if (sOutdoorIDs.Length > 0)
                {
                    sOutdoorIDs += ",";
                }

                // Each id is quoted by ToSqlLiteral, so ["A", "B'C"] becomes 'A','B''C' inside the
                // IN list.
                sOutdoorIDs += ToSqlLiteral(outdoorID);
            }

            sCommand = string.Format("Select outdoorID, hvacTypeBCD From OutdoorDVM Where outdoorID in ({0});",
                                        sOutdoorIDs);

            try
            {
                // Parameters are cleared from the handler's Command before this query runs,
                // because the query itself uses none.
                Globals.DBHandler.Command.Parameters.Clear();
                dataSet = Globals.DBHandler.GetDataSet(sCommand);
            }
            catch (System.Exception ex)
            {
                // When the query throws, the method returns false and retDic is left unchanged.
                return false;
            }

            foreach (System.Data.DataRow eachRow in dataSet.Tables[0].Rows)
            {
                // Dictionary.Add throws if retDic already holds this outdoorID, whether it was
                // there before the call or came from an earlier row.
                retDic.Add(eachRow["outdoorID"].ToString(), eachRow["hvacTypeBCD"].ToString());
            }
            
            return true;
        }

        /// <summary>
        /// Uses a culture-sensitive, case-sensitive comparison. When the dbid changed, it clears
        /// the system-check data of that one outdoor unit and returns true; otherwise it does
        /// nothing and returns false.
        /// </summary>
        public static bool UpdateOutdoorUnit(string newDBID, string oldDBID, string xmlOutdoorID)
        {
            if (string.Compare(newDBID, oldDBID) != 0)
            {
                string[] odus = new string[] { xmlOutdoorID };
                XmlHandler.ClearSystemCheckInfo(odus);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes system-check results for the piping-layout outdoors whose ids are listed. It
        /// does nothing when the list is empty or the piping layout is not valid.
        /// </summary>
        public static void ClearSystemCheckInfo(IEnumerable<string> xmlOutdoorUnitsID)
        {
            // The sequence is enumerated again here, in the Contains filter for each outdoor and
            // in the loop below, so a deferred sequence runs again each time.
            if (xmlOutdoorUnitsID.Count<string>() <= 0)
            {
                return;
            }

            if (XmlHandler.CheckVaildPipingLayout() == true)
            {
                Boolean bRet = false;
                var pl = XmlHandler.GetElementOfPipingLayout();

                // Only direct outdoor children of the piping layout are matched.
                var qOutdoors = from odu in pl.Elements(DvmNameSpace + "outdoor")
                                where xmlOutdoorUnitsID.Contains(odu.Attribute("id").Value)
                                select odu;

                foreach (var eachNode in qOutdoors)
                {
                    var sc = eachNode.Element(DvmNameSpace + "systemCheck");
                    var report = eachNode.Element(DvmNameSpace + "report");

                    // An outdoor without a systemCheck element is left untouched, even if it has a
                    // report or sizing attributes.
                    if (sc != null)
                    {
                        bRet = true;
                        
                        sc.Remove();
                        if (report != null)
                        {
                            report.Remove();
                        }

                        // When systemCheck exists, the code requires the outdoor to also have
                        // units and pipes children, because their results are used without a null
                        // check.
                        var myUnits = eachNode.Element(XmlHandler.DvmNameSpace + "units");
                        var jointNodeList = myUnits.Elements(DvmNameSpace + "joint");
                        var eevNodeList = myUnits.Elements(DvmNameSpace + "eevkit");

                        foreach (var joint in jointNodeList)
                        {
                            XmlHandler.RemoveSystemCheckAttributes(joint);
                        }

                        foreach (var eev in eevNodeList)
                        {
                            XmlHandler.RemoveSystemCheckAttributes(eev);
                        }

                        var pipeNodeList = eachNode.Element(XmlHandler.DvmNameSpace + "pipes");
                        var pipeNodes = pipeNodeList.Elements(DvmNameSpace + "pipe");
                        // 배관 치수 정보 초기화
                        foreach (var pipeNode in pipeNodes)
                        {
                            XmlHandler.RemoveSystemCheckAttributes(pipeNode);
                        }

                        // The module child is optional. Under it, joints below units and
                        // outdoorPipe elements below pipes are blanked at any depth.
                        var mNode = eachNode.Element(XmlHandler.DvmNameSpace + "module");
                        if (mNode != null)
                        {
                            var subJoints = mNode.Elements(DvmNameSpace + "units")
                                                 .Descendants(DvmNameSpace + "joint");

                            var subOpipes = mNode.Elements(DvmNameSpace + "pipes")
                                                 .Descendants(DvmNameSpace + "outdoorPipe");

                            foreach (var joint in subJoints)
                            {
                                XmlHandler.RemoveSystemCheckAttributes(joint);
                            }

                            foreach (var opipe in subOpipes)
                            {
                                XmlHandler.RemoveSystemCheckAttributes(opipe);
                            }
                        }
                    }
                }

                // When at least one outdoor had a systemCheck, simulated capacities are cleared
                // for every id passed in, including ids that had no systemCheck.
                if (bRet == true)
                {
                    foreach (var odu in xmlOutdoorUnitsID)
                    {
                        ClearOutdoorSimCapacity(odu);
                        ClearIndoorSimCapacity(odu);
                    }

                    // The project is marked as not fully checked, and the main form is sent back
                    // to step 1.
                    IsAllSystemChecked = false;
                    Globals.MainForm.CheckStep(1);
                }
            }
        }

        /// <summary>
        /// Clears system-check data for every outdoor id in the unit layout. It then calls the
        /// parameterless capacity-clearing overloads, which run even when there are no outdoors or
        /// nothing was checked.
        /// </summary>
        public static void ClearAllSystemCheckInfo()
        {
            var unitLayout = XmlHandler.GetElementOfUnitLayout();
            var odus = unitLayout.Descendants(DvmNameSpace + "outdoor");
            var lXml = new List<string>();
            foreach (var odu in odus)
            {
                lXml.Add(odu.Attribute("id").Value);
            }

            ClearSystemCheckInfo(lXml);
            ClearOutdoorSimCapacity();
            ClearIndoorSimCapacity();
        }

        /// <summary>
        /// True when the unit layout has an outdoor element with at least one child element and the
        /// space layout has an outdoor element that is a direct child of a floor. The two tests are
        /// made separately, so they do not have to refer to the same unit.
        /// </summary>
        public static bool IsExistConnectedOutdoorUnit()
        {
            var unitLayout = XmlHandler.GetElementOfUnitLayout();
            var ouNode = from odu in unitLayout.Descendants(DvmNameSpace + "outdoor")
                         where odu.HasElements == true
                         select odu;
            if (ouNode.Count() > 0)
            {
                var spacelayout = XmlHandler.GetElementOfSpaceLayout();
                var floorNode = spacelayout.Descendants(DvmNameSpace + "floor");
                var floodOuNode = from f in floorNode.Elements(DvmNameSpace + "outdoor")
                                  select f;

                if (floodOuNode.Count() > 0)
                {
                    return true;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Sets each of dbid, model, RL, RG and RHG to an empty string when the attribute is
        /// present. Missing attributes are not created, and the element itself stays in place.
        /// </summary>
        private static void RemoveSystemCheckAttributes(XElement xTarget)
        {
            if (xTarget.Attribute("dbid") != null)
            {
                xTarget.Attribute("dbid").SetValue("");
            }
            if (xTarget.Attribute("model") != null)
            {
                xTarget.Attribute("model").SetValue("");
            }
            if (xTarget.Attribute("RL") != null)
            {
                xTarget.Attribute("RL").SetValue("");
            }
            if (xTarget.Attribute("RG") != null)
            {
                xTarget.Attribute("RG").SetValue("");
            }
            if (xTarget.Attribute("RHG") != null)
            {
                xTarget.Attribute("RHG").SetValue("");
            }
        }

        /// <summary>
        /// A plain string.Compare, which is culture-sensitive and case-insensitive only when
        /// bIgnoreCase is set. It compares text, not XML structure, so differences in whitespace or
        /// attribute order make the strings unequal.
        /// </summary>
        public static bool CompareXMLString(string lXml, string rXml, bool bIgnoreCase)
        {
            if (string.Compare(lXml, rXml, bIgnoreCase) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the dbid of the space-layout outdoor with this id, or an empty string if none
        /// exists. Single throws when more than one element has the id.
        /// </summary>
        public static string GetOutdoorDBID(string xmlOutdoorID)
        {
            var selectedElement = from odu in GetElementOfSpaceLayout().Descendants(DvmNameSpace + "outdoor")
                                  where odu.Attribute("id").Value == xmlOutdoorID
                                  select odu;

            if (selectedElement == null || selectedElement.Count() <= 0)
            {
                return string.Empty;
            }

            return selectedElement.Single().Attribute("dbid").Value;
        }

        /// <summary>
        /// The same lookup as GetOutdoorDBID, applied to indoor elements of the space layout.
        /// </summary>
        public static string GetIndoorDBID(string xmlIndoorID)
        {
            var selectedElement = from odu in GetElementOfSpaceLayout().Descendants(DvmNameSpace + "indoor")
                                  where odu.Attribute("id").Value == xmlIndoorID
                                  select odu;

            if (selectedElement == null || selectedElement.Count() <= 0)
            {
                return string.Empty;
            }

            return selectedElement.Single().Attribute("dbid").Value;
        }

        /// <summary>
        /// Brings the indoor accessories in the space layout in line with the IndoorAccessory
        /// table. Required accessories that are not usable are added, and existing accessories that
        /// do not match exactly one database row, or that are neither usable nor required, are
        /// removed.
        /// </summary>
        public static void RefreshIndoorAccessories()
        {
            if (XDocProj == null)
            {
                return;
            }
            var xIndoorAccInSLN = GetElementOfSpaceLayout().Descendants(DvmNameSpace + "indoorAccessory");
            var xIndoorsInSLN = GetElementOfSpaceLayout().Descendants(DvmNameSpace + "indoor");

            bool bRet = false;
            if (xIndoorAccInSLN.Count<XElement>() > 0)
            {
                bRet = true;
            }

            // Nothing happens unless the space layout holds at least one indoorAccessory and at
            // least one indoor, so a project with no accessories at all is never filled in.
            if (xIndoorsInSLN == null ||
                xIndoorsInSLN.Count() <= 0 ||
                bRet == false)
            {
                return;
            }

            string sSQLCmd = "";
            string sIndoorIDs = "";

            foreach (var iu in xIndoorsInSLN)
            {
                if (sIndoorIDs.Length > 0)
                {
                    sIndoorIDs += ",";
                }
                // The IN list uses each indoor's dbid, not its XML id. Indoors that share a dbid
                // add the same value more than once, which does not change the query result.
                sIndoorIDs += ToSqlLiteral(iu.Attribute("dbid").Value);
            }

            sSQLCmd = string.Format(@"Select * From IndoorAccessory Where indoorID in ({0});",
                        sIndoorIDs);

            var ds = Globals.DBHandler.GetDataSet(sSQLCmd);
            if (ds == null)
            {
                return;
            }

            string cnt = "";
            var delLst = new List<XElement>();


            foreach (var iu in GetElementOfSpaceLayout().Descendants(DvmNameSpace + "indoor"))
            {
                // accs is deferred, so it is evaluated again at each use. Accessories added by the
                // loop below are seen by later eInAccs checks and by the matching loop that
                // follows.
                var accs = iu.Descendants(DvmNameSpace + "indoorAccessory");

                var accRows = from row in ds.Tables[0].AsEnumerable()
                              where row["indoorID"].ToString() == iu.Attribute("dbid").Value
                              select row;

                // Selects rows marked must and not usable. "must" and "usable" are compared to
                // "True" and "False" without case, so other spellings such as 1 or 0 are not
                // matched.
                var accMosts = from row in ds.Tables[0].AsEnumerable()
                               where row["indoorID"].ToString() == iu.Attribute("dbid").Value &&
                                     String.Compare(row["must"].ToString(), bool.TrueString, true) == 0 &&
                                     String.Compare(row["usable"].ToString(), bool.FalseString, true) == 0
                               select row;

                // 필수 액세서리가 없는 애들 찾아내서 XML 에 추가 시킴.
                if (accMosts.Count<System.Data.DataRow>() > 0)
                {
                    foreach (var accMust in accMosts)
                    {
                        var accClassBCD = accMust["accClassBCD"].ToString();
                        var accBCD = accMust["accBCD"].ToString();
                        cnt = accMust["cnt"].ToString();

                        var eInAccs = from i in accs
                                      where i.Attribute("accClassBCD").Value == accClassBCD &&
                                         i.Attribute("accBCD").Value == accBCD
                                      select i;

                        // Because accs is evaluated again each time, a second row with the same
                        // class and code does not add a second element.
                        if (eInAccs.Count() == 0)
                        {
                            // New accessories get id "-1" and take their count from the row's cnt
                            // column.
                            var acc = new XElement(DvmNameSpace + "indoorAccessory",
                                                            new XAttribute("id", "-1"),
                                                            new XAttribute("accClassBCD", accClassBCD),
                                                            new XAttribute("accBCD", accBCD),
                                                            new XAttribute("accCnt", cnt));
                            iu.Add(acc);
                        }
                    }
                }


                // XML -> DB 가 일치하는지 확인.
                foreach (var eInAcc in accs)
                {
                    var accClassBCD = eInAcc.Attribute("accClassBCD").Value;
                    var accBCD = eInAcc.Attribute("accBCD").Value;

                    var eDVMRow = from row in accRows.AsEnumerable()
                                  where row["accClassBCD"].ToString() == accClassBCD &&
                                        row["accBCD"].ToString() == accBCD
                                  select row;

                    // Matching uses only the rows of this indoor's dbid. Exactly one row with the
                    // same accClassBCD and accBCD is needed for the accessory to be kept.
                    if (eDVMRow != null &&
                        eDVMRow.Count<System.Data.DataRow>() == 1)
                    {
                        var row = eDVMRow.Single();
                        bool bUsable = (string.Compare(row["usable"].ToString(), bool.TrueString, true) == 0) ? true : false;
                        bool bMust = (string.Compare(row["must"].ToString(), bool.TrueString, true) == 0) ? true : false;
                        // An accessory is kept when the row is usable or required. This is why the
                        // required, unusable accessories added above survive this check.
                        if (bUsable == false &&
                            bMust == false)
                        {
                            delLst.Add(eInAcc);
                        }
                    }
                    else
                    {
                        // An accessory with no matching row, or with several matching rows, is
                        // removed.
                        delLst.Add(eInAcc);
                    }
                }
            }

            // Removal waits until all loops have finished, so the accs sequences are not changed
            // while they are being enumerated.
            if (delLst.Count() > 0)
            {
                delLst.Remove();
            }
        }

        /// <summary>
        /// Wraps the value in single quotes and doubles any quote inside it. For example, a'b
        /// becomes 'a''b', and null becomes ''.
        /// </summary>
        private static string ToSqlLiteral(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }
        #endregion
    }
}
