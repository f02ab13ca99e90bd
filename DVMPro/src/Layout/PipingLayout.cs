/*
 * Wraps a native DVM system-layout engine, the project XML and the database so callers can check a
 * piping system, query pipe, joint and length details per object, open the right
 * capacity-correction dialog for an outdoor unit, and validate control wiring. The engine object
 * is created lazily by checkSystem or controlSystemCheck. Both point it at the same database and
 * language file, and every pass-through getter then uses that shared instance, so one of those two
 * must run first. Capacity correction runs from reviceCapacity through CheckCorrectionMode, which
 * combines IsWaterUnit, CheckIndoorMixMode and outdoor XML attributes into a mode that selects the
 * dialog. The connection and jump checks query the database directly without the engine.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;

//Added
using System.Xml.Linq;
using Infragistics.Win.UltraWinGrid;
using LateBindingApi.Core;
using DvmCoreWrapper;
using DVMPro.UserControls;
using DVMPro.Forms;
using DVMPro.Resources;
using DVMPro.Data;

namespace DVMPro.Layout
{
    /// <summary>
    /// Its only instance state is the engine wrapper, so one object can serve repeated checks and
    /// queries against the same engine.
    /// </summary>
    class PipingLayout
    {
        /// <summary>
        /// Tells reviceCapacity which correction dialog to open. UNKNOWN is -1 and the rest count
        /// up from 0 in declaration order, so GENERAL_ODU_GENERAL_INDOORS is 0 and DOAS is 9.
        /// CheckCorrectionMode never returns SINGLE, and reviceCapacity's default branch returns
        /// without a dialog for it.
        /// </summary>
        public enum CapacityCorrectionMode
        {
            UNKNOWN = -1,
            GENERAL_ODU_GENERAL_INDOORS,
            GENERAL_ODU_MIXED_INDOORS_SIMOPS,
            GENERAL_ODU_MIXED_INDOORS_NOSIMOPS,
            GENERAL_ODU_ALL_HYDRO,
            WATER_ODU_GENERAL_INDOORS,
            WATER_ODU_MIXED_INDOORS_SIMOPS,
            WATER_ODU_MIXED_INDOORS_NOSIMOPS,
            WATER_ODU_ALL_HYDRO,
            SINGLE,
            DOAS
        }

        /// <summary>
        /// Result of CheckIndoorMixMode. ERROR means an empty ID list or no matching database rows.
        /// The other values tell whether none, some or all of the found indoors fall in the two
        /// indoor class codes that method counts.
        /// </summary>
        public enum IndoorMixMode
        {
            ERROR = -1,
            ALL_GENERAL_IDU,
            MIXED,
            ALL_HYDRO_UNIT
        }

        /// <summary>
        /// Null until checkSystem or controlSystemCheck first runs. After that it is shared by both
        /// checks and by every getter below.
        /// </summary>
        private DvmSystemLayoutWrapper _dvmSystemLayout;

        /// <summary>
        /// Releases the engine only if one was created. The field is not cleared, so a later
        /// checkSystem or controlSystemCheck reuses this same wrapper rather than creating and
        /// configuring a new one.
        /// </summary>
        public void uninitialize()
        {
            if (_dvmSystemLayout != null)
            {
                _dvmSystemLayout.uninitialize();
            }
        }

        /// <summary>
        /// Loads the layout XML into the engine, runs its system check, converts unit-tagged values
        /// in the result text for display, and fetches the report XML only when the check passes.
        /// </summary>
        unsafe public bool checkSystem(string strXmlData, ref string resultList, ref string reportXmlData)
        {
            // The database path and language file are set once, when the wrapper is first created,
            // not on every call.
            if (_dvmSystemLayout == null)
            {
                _dvmSystemLayout = new DvmSystemLayoutWrapper();
                _dvmSystemLayout.setDatabaseFile(Globals.DBPath);
                _dvmSystemLayout.setLanguageInfo(LocalStrings.LanguageCode
                            , Application.StartupPath + @"\DB\Language.db3");
                }

                // If parsing fails, a message is shown and the method returns with resultList and
                // reportXmlData as the caller passed them.
                if (!_dvmSystemLayout.readXmlData(strXmlData))
                {
                    MessageBox.Show(LocalStrings.GetLocalString(30150));
                    return false;
                }

                // On a failed check the result text is still converted, so callers get display
                // units either way, but reportXmlData stays unchanged.
                if (!_dvmSystemLayout.checkSystem(ref resultList))
                {
                    MessageBox.Show(LocalStrings.GetLocalString(30151));

                    resultList = ConvertCheckSystemResultUnit(resultList);

                    return false;
                }

                resultList = ConvertCheckSystemResultUnit(resultList);

                _dvmSystemLayout.getReportInfo(ref reportXmlData);

                return true;
        }

        /// <summary>
        /// Each '|'-separated entry ends in '^' plus a unit tag. Each &lt;u&gt;…&lt;/u&gt; value in
        /// the entry is converted to the display unit that tag names, then the tag is cut off and
        /// the entry gets a trailing '|'. Example: "Run &lt;u&gt;12.5&lt;/u&gt; long^LENGTH|"
        /// becomes "Run " plus ToDisplayLength("12.5") formatted to at most two decimals and the
        /// length unit string, then " long|".
        /// </summary>
        private string ConvertCheckSystemResultUnit(string resultList)
        {
            if (string.IsNullOrEmpty(resultList)) { return resultList; }

            string sbTemp = "";
            string[] strs = resultList.Split('|');

            foreach (string str in strs)
            {
                string temp = str;
                if(string.IsNullOrEmpty(temp))
                {
                    // The engine text ends with '|', so Split leaves an empty last entry and break
                    // stops there. An empty entry in the middle would also end the loop and drop
                    // everything after it.
                    break;
                }

                // One tag per entry, so every <u> value in that entry uses the same unit.
                string unitStr = temp.Substring(temp.LastIndexOf("^") + 1);

                while (temp.Contains("<u>"))
                {
                    int startIdx = temp.IndexOf("<u>");

                    string foundStr = temp.Substring(startIdx + "<u>".Length);
                    // IndexOf("</u>") is measured on temp, so subtracting startIdx and the
                    // opening-tag length gives the inner value's length.
                    foundStr = foundStr.Substring(0, temp.IndexOf("</u>") - startIdx - "<u>".Length);

                    string result;

                    switch (unitStr)
                    {
                        case "LENGTH":
                            result = String.Format("{0:0.##}", Units.ToDisplayLength(foundStr)) + Units.LengthUnitString;
                            break;
                        case "PIPE_LENGTH":
                            result = String.Format("{0:0.00}", Units.ToDisplayPipeLength(foundStr)) + Units.PipeLenUnitString;
                            break;
                        case "CAPACITY":
                            result = String.Format("{0:0.##}", Units.ToDisplayCapacity(foundStr))+ Units.CapacityUnitString ;
                            break;
                        case "WEIGHT":
                            result = String.Format("{0:0.000}", Units.ToDisplayWeight(foundStr)) + Units.WeightUnitString;
                            break;
                        // An unrecognised tag removes the value and inserts nothing in its place.
                        default:
                            result = "";
                            break;
                    }

                    // The whole <u>value</u> span is removed before the converted text is
                    // inserted, so each pass consumes one opening tag and the loop ends when none
                    // remain.
                    temp = temp.Remove(startIdx, foundStr.Length + "<u>".Length + "</u>".Length);
                    temp = temp.Insert(startIdx, result);
                }

                // Drops the last '^' and the unit tag after it.
                temp = temp.Remove(temp.LastIndexOf("^"));
                sbTemp += temp + "|";
            }

            return sbTemp;
        }

        /// <summary>
        /// The getters forward straight to the engine, which exists only after checkSystem or
        /// controlSystemCheck has run. The engine's return value is passed back unchanged.
        /// </summary>
        public bool getPipeMaterialInfo(int objId, ref string strInfo)
        {
            return _dvmSystemLayout.getPipeMaterialInfo(objId, ref strInfo);
        }

        public bool getJointInfo(int objId, ref string strInfo)
        {
            return _dvmSystemLayout.getJointInfo(objId, ref strInfo);
        }

        /// <summary>
        /// The list variants hand the caller's current list object to the engine; the ref parameter
        /// is not passed on.
        /// </summary>
        public bool getOutdoorJointInfo(int objId, ref List<string> infoList)
        {
            return _dvmSystemLayout.getOutdoorJointInfo(objId, infoList);
        }

        public bool getPipeInfo(int objId, ref string strInfo)
        {
            return _dvmSystemLayout.getPipeInfo(objId, ref strInfo);
        }

        public bool getOutdoorPipeInfo(int objId, ref List<string> infoList)
        {
            return _dvmSystemLayout.getOutdoorPipeInfo(objId, infoList);
        }

        public bool getEquipPipeLength(int objId, ref string strEqLen)
        {
            return _dvmSystemLayout.getEquipPipeLength(objId, ref strEqLen);
        }

        public bool getOutdoorEquipPipeLength(int objId, ref List<string> eqLenList)
        {
            return _dvmSystemLayout.getOutdoorEquipPipeLength(objId, eqLenList);
        }
        
        /// <summary>
        /// Reads the saved revised cooling and heating capacities from the outdoor's sctc and shtc
        /// attributes. A missing element, an empty value or text that double.TryParse rejects under
        /// the current culture each gives 0.0. Example: sctc "12.5" with shtc "" gives ctc 12.5 and
        /// htc 0.0.
        /// </summary>
        public void getOutdoorReviceCapacity(int objId, ref double ctc, ref double htc)
        {
            XElement outdoorElement = XmlHandler.GetElementOfOutdoor(objId.ToString());
            if (outdoorElement != null)
            {
                string ctcStr = outdoorElement.Attribute("sctc").Value;
                string htcStr = outdoorElement.Attribute("shtc").Value;

                if (!string.IsNullOrEmpty(ctcStr))
                {
                    if(!double.TryParse(ctcStr, out ctc))
                    {
                        ctc = 0.0;
                    }
                }
                else
                {
                    ctc = 0.0;
                }

                if (!string.IsNullOrEmpty(htcStr))
                {
                    if (!double.TryParse(htcStr, out htc))
                    {
                        htc = 0.0;
                    }
                }
                else
                {
                    htc = 0.0;
                }
            }
            else
            {
                ctc = 0.0;
                htc = 0.0;
            }

            return;
        }

        /// <summary>
        /// Same pattern as the outdoor version, with a third value read from scshc into cshc. Each
        /// of the three falls back to 0.0 on its own.
        /// </summary>
        public void getIndoorReviceCapacity(int objId, ref double ctc, ref double cshc, ref double htc)
        {
            XElement indoorElement = XmlHandler.GetElementOfIndoor(objId.ToString());
            if (indoorElement != null)
            {
                string ctcStr = indoorElement.Attribute("sctc").Value;
                string cshcStr = indoorElement.Attribute("scshc").Value;
                string htcStr = indoorElement.Attribute("shtc").Value;

                if (!string.IsNullOrEmpty(ctcStr))
                {
                    if (!double.TryParse(ctcStr, out ctc))
                    {
                        ctc = 0.0;
                    }
                }
                else
                {
                    ctc = 0.0;
                }

                if (!string.IsNullOrEmpty(cshcStr))
                {
                    if (!double.TryParse(cshcStr, out cshc))
                    {
                        cshc = 0.0;
                    }
                }
                else
                {
                    cshc = 0.0;
                }

                if (!string.IsNullOrEmpty(htcStr))
                {
                    if (!double.TryParse(htcStr, out htc))
                    {
                        htc = 0.0;
                    }
                }
                else
                {
                    htc = 0.0;
                }
            }
            else
            {
                ctc = 0.0;
                cshc = 0.0;
                htc = 0.0;
            }

            return;
        }

        /// <summary>
        /// Finds the outdoor's class in the piping XML, chooses a correction form by class or by
        /// CheckCorrectionMode, shows it modally, and refreshes the main form's unit lists when the
        /// user confirms.
        /// </summary>
        public void reviceCapacity(int outdoorId, double maxPipeLenRevision, double heightHead)
        {
            XDocument doc = XDocument.Parse(Globals.MainForm.PipingXml);
            // Only outdoor elements directly under a connection element are considered. Single
            // throws if no outdoor, or more than one, has this id.
            var thisOutdoor = doc.Root.Descendants(XmlHandler.DvmNameSpace + "outdoor")
                                    .Where(o => o.Parent.Name == XmlHandler.DvmNameSpace + "connection")
                                    .Where(o => o.Attribute("id").Value == outdoorId.ToString()).Single();
            string odClass = thisOutdoor.Attribute("class").Value;

            // FJM outdoors get no dialog. CAC outdoors use the single-unit form without consulting
            // CheckCorrectionMode.
            if (odClass == "FJM") { return; }
            else
            {
                Form capaRevForm = null;
                if (odClass == "CAC")
                {
                    capaRevForm = new AbilityRevSingle(outdoorId, maxPipeLenRevision, heightHead);
                }
                else
                {
                    // The id comes back from the matched element, so it is the same string as
                    // outdoorId.ToString().
                    CapacityCorrectionMode capaMode = CheckCorrectionMode(thisOutdoor.Attribute("id").Value);

                    switch (capaMode)
                    {
                        case CapacityCorrectionMode.GENERAL_ODU_GENERAL_INDOORS:
                            capaRevForm = new AbilityRev(outdoorId, maxPipeLenRevision, heightHead);
                            break;
                        case CapacityCorrectionMode.GENERAL_ODU_MIXED_INDOORS_SIMOPS:
                            capaRevForm = new AbilityRevGeneralHydroSimops(outdoorId, maxPipeLenRevision, heightHead);
                            break;
                        case CapacityCorrectionMode.GENERAL_ODU_MIXED_INDOORS_NOSIMOPS:
                            capaRevForm = new AbilityRevGeneralHydroNoSimops(outdoorId, maxPipeLenRevision, heightHead);
                            break;
                        case CapacityCorrectionMode.GENERAL_ODU_ALL_HYDRO:
                            capaRevForm = new AbilityRevGeneralOnlyHydro(outdoorId, maxPipeLenRevision, heightHead);
                            break;
                        case CapacityCorrectionMode.WATER_ODU_GENERAL_INDOORS:
                            capaRevForm = new AbilityRevWater(outdoorId, maxPipeLenRevision, heightHead);
                            break;
                        case CapacityCorrectionMode.WATER_ODU_MIXED_INDOORS_SIMOPS:
                            capaRevForm = new AbilityRevWaterHydroSimops(outdoorId, maxPipeLenRevision, heightHead);
                            break;
                        case CapacityCorrectionMode.WATER_ODU_MIXED_INDOORS_NOSIMOPS:
                            capaRevForm = new AbilityRevWaterHydroNoSimops(outdoorId, maxPipeLenRevision, heightHead);
                            break;
                        case CapacityCorrectionMode.WATER_ODU_ALL_HYDRO:
                            capaRevForm = new AbilityRevWaterOnlyHydro(outdoorId, maxPipeLenRevision, heightHead);
                            break;
                        // The disclaimer is shown modally and disposed before the DOAS form is
                        // created, so the user must close it first.
                        case CapacityCorrectionMode.DOAS:
                            DOASDisclaimer disclaimer = new DOASDisclaimer();
                            disclaimer.ShowDialog();
                            disclaimer.Dispose();
                            capaRevForm = new AbilityRevDOAS(outdoorId, maxPipeLenRevision, heightHead);
                            break;
                        // UNKNOWN, SINGLE and any other unmapped mode return here without opening
                        // anything. This also keeps capaRevForm non-null at the ShowDialog below.
                        default:
                            return;
                    }
                }

                // Only OK reloads indoors and outdoors for the building tab currently selected in
                // the main form. Any other result leaves the lists as they are.
                if(capaRevForm.ShowDialog() == DialogResult.OK)
                {
                    string key = Globals.MainForm.indoorMgr1.utabBuilding.SelectedTab.Key;
                    Globals.MainForm.indoorMgr1.LoadIndoors(key);
                    Globals.MainForm.indoorMgr1.LoadOutdoors(key);
                }
           
            }
        }

        #region Control Cable function
        /// <summary>
        /// Always returns true; the XML comes entirely from XmlHandler.
        /// </summary>
        unsafe public bool getControlUnitsAll(ref string strXmlData)
        {
            strXmlData = XmlHandler.CreateControlUnitsXml();
            return true;
        }

        /// <summary>
        /// Also always true. The four arguments pass unchanged to XmlHandler to choose which linked
        /// units the XML describes.
        /// </summary>
        unsafe public bool getControlUnits(int unitId, string unitType, bool parentUnit,
            int portIndex, ref string strXmlData)
        {
            strXmlData = XmlHandler.CreateControlLinkUnitsXml(unitId, unitType, parentUnit, portIndex);
            return true;
        }

        public bool checkConnection(int idFrom, int idTo, int fromPort, int toPort,
            bool bUpperConnection, ref string strTransLine, ref int nCore)
        {
            // Single quotes are doubled because the code goes inside a quoted SQL literal, and a
            // null code becomes empty.
            string languageCode = (LocalStrings.LanguageCode ?? string.Empty).Replace("'", "''");
            // The placeholders are out of order: {2} and {3} are the upper and lower controller
            // IDs, {1} is fromPort, and {4} chooses the upChannelNo or lowChannelNo column. A row
            // stored with channel -1 matches every port. Example: bUpperConnection true and
            // fromPort 3 give upChannelNo IN (-1, 3).
            string query = string.Format(@"SELECT (SELECT name FROM BaseCodeNaming WHERE groupCD = '27' AND baseCD = l.portBCD AND langBCD = '{0}') AS tp 
                  FROM ControllerLine l WHERE upCtrlID = {2} AND lowCtrlID = {3} AND {4}ChannelNo IN (-1, {1})",
                                        languageCode,
                                        fromPort,
                                        idFrom,
                                        idTo,
                                        bUpperConnection ? "up" : "low");

            DataTable table = Globals.DBHandler.GetDataSet(query).Tables[0];
            // No matching controller line means the pair cannot be linked on that port, and both
            // ref outputs stay unchanged.
            if (table.Rows.Count == 0)
            {
                return false;
            }

            // If several lines match, only the first row's port name is used.
            strTransLine = table.Rows[0]["tp"].ToString();

            //Fefine core Number
            nCore = 2;

            return true;
        }
        #endregion

        #region Interface function
        /// <summary>
        /// A link between two different controllers is accepted without a database lookup. Only a
        /// jump from a controller back to itself is checked against that controller's class.
        /// </summary>
        unsafe public bool checkJumpConnection(int ctrlID_src, int ctrlID_dest, int fromPort, int toPort, string commName)
        {
            if (ctrlID_src != ctrlID_dest)
            {
                return true;
            }
            else
            {
                // 동일한 실내기의 외부입출력 sPort
                string strTempQuery = string.Format(@"Select class2BCD From Controller Where ctrlID in ({0});", ctrlID_src);
                // If the class lookup returns no row, the self-jump is refused.
                DataSet ds = Globals.DBHandler.GetDataSet(strTempQuery);

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    string strClass2 = ds.Tables[0].Rows[0]["class2BCD"].ToString();
                    //CHA 0801
                    //LGAP 0803
                    if ((strClass2 == "0801" && commName.Contains("F1")) || (strClass2 == "0803" && commName.Contains("F3"))
                        )

                    {
                        // A self-jump is refused only when the class and the port name match one
                        // of the two pairs above. Any other class or port name is accepted.
                        return false;
                    }
                    return true;
                }
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Shares the lazily created engine with checkSystem, so whichever runs first sets its
        /// database and language. The layout string and strResult go to the engine's
        /// control-solution check.
        /// </summary>
        public bool controlSystemCheck(string strLayout, ref string strResult)
        {
            if (_dvmSystemLayout == null)
            {
                _dvmSystemLayout = new DvmSystemLayoutWrapper();
                _dvmSystemLayout.setDatabaseFile(Globals.DBPath);
                _dvmSystemLayout.setLanguageInfo(LocalStrings.LanguageCode
                            , Application.StartupPath + @"\DB\Language.db3");
            }

            // An exception from the engine is caught and reported as a failed check, the same as
            // an explicit false from the engine.
            try
            {
                if (!_dvmSystemLayout.controlSolutionSystemCheck(strLayout, ref strResult))
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Check Capacity Correct Mode
        /// </summary>
        /// <param name="outdoorID">DBID</param>
        /// <returns></returns>
        public CapacityCorrectionMode CheckCorrectionMode(string outdoorID)
        {
            // An empty ID returns UNKNOWN before any XML or database lookup, and so does a missing
            // connected-indoor list from XmlHandler.
            if(string.IsNullOrEmpty(outdoorID))
            {
                return CapacityCorrectionMode.UNKNOWN;
            }

            //Check Connection Mode - Element
            XElement outdoorElement = XmlHandler.GetElementOfOutdoor(outdoorID);
            IEnumerable<XElement> indoorList = XmlHandler.GetElementsOfConnectedIndoors(outdoorID);

            if(indoorList == null)
            {
                return CapacityCorrectionMode.UNKNOWN;
            }

            // Only the indoors' dbid values are kept; CheckIndoorMixMode turns them into a single
            // query.
            List<string> indoorDbList = new List<string>();

            foreach(XElement element in indoorList)
            {
                indoorDbList.Add(element.Attribute("dbid").Value);
            }

            bool isWaterUnit = this.IsWaterUnit(outdoorElement.Attribute("dbid").Value);
            IndoorMixMode indoorMixMode = this.CheckIndoorMixMode(indoorDbList);

            // Without a cbHyConcurrent attribute, the simultaneous-operation flag defaults to
            // true, so mixed systems get the SIMOPS modes. When the attribute is present, only "1"
            // counts as checked.
            bool IsSimopsChecked = true;

            if (outdoorElement.Attribute("cbHyConcurrent") != null)
                IsSimopsChecked = (outdoorElement.Attribute("cbHyConcurrent").Value == "1") ? true : false;

            // The DOAS system type is tested first and beats any water or mix combination, though
            // both lookups above have already run. Example: a water outdoor with mixed indoors and
            // cbHyConcurrent "0" gives WATER_ODU_MIXED_INDOORS_NOSIMOPS. An ERROR mix mode matches
            // no branch and ends at UNKNOWN.
            if (outdoorElement.Attribute("sysType") != null && outdoorElement.Attribute("sysType").Value == "DOAS")
            {
                return CapacityCorrectionMode.DOAS;
            } 
            else if (!isWaterUnit && indoorMixMode == IndoorMixMode.ALL_GENERAL_IDU)
            {
                return CapacityCorrectionMode.GENERAL_ODU_GENERAL_INDOORS;
            }
            else if (!isWaterUnit && indoorMixMode == IndoorMixMode.MIXED && IsSimopsChecked == true)
            {
                return CapacityCorrectionMode.GENERAL_ODU_MIXED_INDOORS_SIMOPS;
            }
            else if (!isWaterUnit && indoorMixMode == IndoorMixMode.MIXED && IsSimopsChecked == false)
            {
                return CapacityCorrectionMode.GENERAL_ODU_MIXED_INDOORS_NOSIMOPS;
            }
            else if (!isWaterUnit && indoorMixMode == IndoorMixMode.ALL_HYDRO_UNIT)
            {
                return CapacityCorrectionMode.GENERAL_ODU_ALL_HYDRO;
            }
            else if (isWaterUnit && indoorMixMode == IndoorMixMode.ALL_GENERAL_IDU)
            {
                return CapacityCorrectionMode.WATER_ODU_GENERAL_INDOORS;
            }
            else if (isWaterUnit && indoorMixMode == IndoorMixMode.MIXED && IsSimopsChecked == true)
            {
                return CapacityCorrectionMode.WATER_ODU_MIXED_INDOORS_SIMOPS;
            }
            else if (isWaterUnit && indoorMixMode == IndoorMixMode.MIXED && IsSimopsChecked == false)
            {
                return CapacityCorrectionMode.WATER_ODU_MIXED_INDOORS_NOSIMOPS;
            }
            else if (isWaterUnit && indoorMixMode == IndoorMixMode.ALL_HYDRO_UNIT)
            {
                return CapacityCorrectionMode.WATER_ODU_ALL_HYDRO;
            }
            else
            {
                return CapacityCorrectionMode.UNKNOWN;
            }
        }

        /// <summary>
        /// Check Water
        /// </summary>
        /// <param name="odDBID"></param>
        /// <returns></returns>
        public bool IsWaterUnit(string odDBID)
        {
            // The ID must parse as a long before it enters the query text, so non-numeric input
            // returns false without touching the database. A missing outdoor row also gives false.
            if (string.IsNullOrEmpty(odDBID))
            {
                return false;
            }
            long parsedId;
            if (!long.TryParse(odDBID, out parsedId))
            {
                return false;
            }
            string query = string.Format("Select outdoorClass2BCD From OutdoorDVM Where outdoorID = {0};", parsedId);
            DataTable table = Globals.DBHandler.GetDataSet(query).Tables[0];

            if (table.Rows.Count == 0)
            {
                return false;
            }

            string class2BCD = table.Rows[0]["outdoorClass2BCD"].ToString();

            // Two-argument string.Compare is case-sensitive and culture-sensitive, and 0 means
            // equal. Only these two class codes count as water units.
            if (string.Compare(class2BCD, "0104") == 0 || string.Compare(class2BCD, "0114") == 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check GHP IWHP
        /// </summary>
        /// <param name="odDBID"></param>
        /// <returns></returns>
        public bool IsGHPUnit(string odDBID)
        {
            // Same lookup as IsWaterUnit, compared against a different pair of class codes.
            if (string.IsNullOrEmpty(odDBID))
            {
                return false;
            }
            long parsedId;
            if (!long.TryParse(odDBID, out parsedId))
            {
                return false;
            }
            string query = string.Format("Select outdoorClass2BCD From OutdoorDVM Where outdoorID = {0};", parsedId);
            DataTable table = Globals.DBHandler.GetDataSet(query).Tables[0];

            if (table.Rows.Count == 0)
            {
                return false;
            }

            string class2BCD = table.Rows[0]["outdoorClass2BCD"].ToString();

            if (string.Compare(class2BCD, "0103") == 0 || string.Compare(class2BCD, "0116") == 0)
            {
                return true;
            }

            return false;
        }

        public IndoorMixMode CheckIndoorMixMode(List<string> indoorIDList)
        {
            // A null or empty list is ERROR before any query.
            if (indoorIDList == null || indoorIDList.Count <= 0)
            {
                return IndoorMixMode.ERROR;
            }

            int odTypeCount = 0;
            string query = "";
            string sideQuery = "";

            // Non-numeric IDs are skipped and the rest are joined with commas. Example:
            // "12","x","15" becomes "12,15".
            foreach(string indoorID in indoorIDList)
            {
                long parsedId;
                if (!long.TryParse(indoorID, out parsedId))
                {
                    continue;
                }

                if(!string.IsNullOrEmpty(sideQuery))
                {
                    sideQuery += ",";
                }

                sideQuery += parsedId;
            }

            // The IN list returns one row per matching indoor in IndoorDVM. Duplicate IDs
            // therefore count once, and IDs absent from the table do not count at all; the
            // comparisons below are over these rows, not the input list.
            query = string.Format("Select indoorClass2BCD From IndoorDVM Where indoorID in ({0});", sideQuery);
            DataSet ds = Globals.DBHandler.GetDataSet(query);

            if (ds != null)
            {
                if (ds.Tables[0].Rows.Count == 0)
                {
                    return IndoorMixMode.ERROR;
                }

                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // odTypeCount counts rows whose class is one of these two codes.
                    if (row["indoorClass2BCD"].ToString() == "0401" || row["indoorClass2BCD"].ToString() == "0403")
                    {
                        odTypeCount++;
                    }
                }
            }

            // Example: with 3 rows, 0 counted gives ALL_GENERAL_IDU, 3 counted gives
            // ALL_HYDRO_UNIT, and 1 or 2 counted gives MIXED.
            if (odTypeCount == 0)
            {
                return IndoorMixMode.ALL_GENERAL_IDU;
            }

            if (odTypeCount == ds.Tables[0].Rows.Count)
            {
                return IndoorMixMode.ALL_HYDRO_UNIT;
            }

            return IndoorMixMode.MIXED;
        }

        /// <summary>
        /// The outdoorId is used directly as the database outdoorID. GHP status is looked up only
        /// when the unit is not a water unit, so the guide never receives both flags set.
        /// </summary>
        public void showOilTrapGuide(int outdoorId)
        {
            bool isWater = false;
            bool isGhp = false;

            isWater = IsWaterUnit(outdoorId.ToString());

            if (!isWater)
            {
                isGhp = IsGHPUnit(outdoorId.ToString());
            }

            // Both flags are assigned before ShowDialog opens the guide modally.
            OilTrapGuide guideForm = new OilTrapGuide();
            guideForm.IsWater = isWater;
            guideForm.IsGHP = isGhp;
            guideForm.ShowDialog();
        }

        /// <summary>
        /// wrclass must parse as a long to be used as the accessory code, otherwise the answer is
        /// false without a query. The accessory can connect if any IndoorAccessory row for this
        /// indoor and code has usable or must set to 1.
        /// </summary>
        public bool checkWRConnectable(int dbid, string wrclass)
        {
            long parsedClass;
            if (!long.TryParse(wrclass, out parsedClass))
            {
                return false;
            }
            string query = @"Select indoorID,accClassBCD,accBCD,usable,must,cnt From IndoorAccessory
                                         Where indoorID=" + (dbid) + " And accBCD=" + (parsedClass) + " And (usable=1 Or must=1);";
            DataSet ds = Globals.DBHandler.GetDataSet(query);
            if (ds.Tables[0].Rows.Count <= 0)
                return false;

            return true;
        }
    }
}
