/*
 * Builds an XML parts list for TOPSS from the open project by counting outdoor units, indoor
 * units, their accessories, piping kits and controllers found in the layout XML. OnExportTOPSS
 * first tallies everything into dictionaries keyed by database id or model. It then joins those
 * keys into SQL IN lists to fetch display names from the database, and finally walks the
 * dictionaries again to emit one element per distinct item and save the file. The two SQL helpers
 * format values for those IN lists, and GetDefaultExtension picks a workbook extension from an
 * Excel application's version.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using DVMPro.Resources;
using XmlHandler = DVMPro.Data.XmlHandler;


namespace DVMPro.Forms
{
    public partial class SalesMain : Form
    {

        #region Private Functions for Sales
        #region OnExportTOPSS

        #region getDefaultExtension
        /// <summary>
        /// Chooses the workbook file extension from the running Excel's major version. For example,
        /// a version string of "12.0" gives ".xlsx" and "11.0" gives ".xls".
        /// </summary>
        private static string GetDefaultExtension(LateBindingApi.Excel.Application application)
        {
            // The Version property is a string, so it is parsed to a number before the threshold
            // comparison below.
            Double excelVersion = Convert.ToDouble(application.Version);

            if (excelVersion >= 12) // Excel 12 corresponds to Office 2007
            {
                return ".xlsx";
            }
            else
            {
                return ".xls";
            }
        }
        #endregion

        #region OnExportTOPSS
        /// <summary>
        /// Doubles every single quote so the text can sit inside a quoted SQL literal. For example,
        /// AB'C becomes AB''C. A null value yields an empty string rather than throwing.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Formats one value for an SQL IN list. A string that parses as an invariant-culture
        /// integer is returned unchanged and unquoted, so "123" stays 123. Anything else is escaped
        /// and wrapped in quotes, so "X1'2" becomes 'X1''2'.
        /// </summary>
        private static string ToSqlValue(string value)
        {
            long number;
            if (long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                return value;

            return string.Format("'{0}'", EscapeSqlText(value));
        }

        /// <summary>
        /// Writes the TOPSS export to targetPath. It works in three phases: tally parts from the
        /// project XML, fetch names with five database queries, then emit the XML. It returns early
        /// without saving if either unit-name query throws.
        /// </summary>
        private void OnExportTOPSS(string targetPath)
        {
            String query = String.Empty;

            // Each tally dictionary maps an item key to its count. The dictionaries for indoor
            // accessories and piping use a pair key, so the same model under different classes or
            // kit types is counted apart. dictMCUList also keeps a comma-joined list of MCU names
            // beside the count.
            Dictionary<string, int> dictOutdoorList = new Dictionary<string, int>();
            Dictionary<string, int> dictIndoorList = new Dictionary<string, int>();
            Dictionary<string, int> dictControllerList = new Dictionary<string, int>();
            Dictionary<string, int> dictOutdoorAccList = new Dictionary<string, int>();
            Dictionary<KeyValuePair<string, string>, int> dictIndoorAccList = new Dictionary<KeyValuePair<string, string>, int>();
            Dictionary<KeyValuePair<string, string>, int> dictPipingList = new Dictionary<KeyValuePair<string, string>, int>();
            Dictionary<string, KeyValuePair<string, int>> dictMCUList = new Dictionary<string, KeyValuePair<string, int>>();


            // The piping layout is attached on every export. The wiring layout is attached only
            // when the controller tab's appearance Tag is set. Both calls come before the layout
            // XML is read below.
            this.AttachPipingLayoutXml();
            if (this.ultraTabControl1.Tabs["controller"].Appearance.Tag != null)
                this.AttachWiringLayoutXml();

            // outDUs is a deferred query. It is enumerated here for counting and again in the
            // per-dbid loop further down, where it is filtered to the elements sharing one dbid.
            IEnumerable<XElement> outDUs = XmlHandler.GetElementOfSpaceLayout().Descendants(XmlHandler.DvmNameSpace + "outdoor");

            foreach (XElement XeOutDU in outDUs)
            {

                // Dictionary.Add throws ArgumentException on a key already present. The catch
                // therefore turns each repeated dbid into an increment, so three outdoor elements
                // with dbid 5 end as 5 → 3.
                try
                {
                    dictOutdoorList.Add(XeOutDU.Attribute(XName.Get("dbid")).Value, 1);
                }
                catch (ArgumentException ac)
                {
                    dictOutdoorList[XeOutDU.Attribute(XName.Get("dbid")).Value] = dictOutdoorList[XeOutDU.Attribute(XName.Get("dbid")).Value] + 1;
                }
            }

            IEnumerable<XElement> inDUs = XmlHandler.GetElementOfSpaceLayout().Descendants(XmlHandler.DvmNameSpace + "indoor");
            foreach (XElement XeIndoor in inDUs)
            {

                try
                {
                    // Same counting pattern for indoor units. A missing dbid attribute would throw
                    // a NullReferenceException, which this catch does not handle.
                    dictIndoorList.Add(XeIndoor.Attribute(XName.Get("dbid")).Value, 1);
                }
                catch (ArgumentException ac)
                {
                    dictIndoorList[XeIndoor.Attribute(XName.Get("dbid")).Value]++;
                }
            }

            foreach (XElement XeOutAccs in XmlHandler.GetElementOfSpaceLayout().Descendants(XmlHandler.DvmNameSpace + "outdoorAccessory"))
            {
                String accBCD = XeOutAccs.Attribute(XName.Get("accBCD")).Value;
                // Outdoor accessories are summed by accCnt rather than counted, and a missing
                // accCnt counts as one. Two elements with accBCD X and accCnt 2 and 3 give X → 5.
                int accCnt = XeOutAccs.Attribute(XName.Get("accCnt")) == null ? 1 : Convert.ToInt32(XeOutAccs.Attribute(XName.Get("accCnt")).Value);

                try
                {
                    dictOutdoorAccList.Add(accBCD, accCnt);

                }
                catch (ArgumentException ac)
                {
                    dictOutdoorAccList[accBCD] = dictOutdoorAccList[accBCD] + accCnt;
                }
            }


            foreach (XElement xeInAccs in XmlHandler.GetElementOfSpaceLayout().Descendants(XmlHandler.DvmNameSpace + "indoorAccessory"))
            {
                String accClassBCD = xeInAccs.Attribute(XName.Get("accClassBCD")).Value;
                String accBCD = xeInAccs.Attribute(XName.Get("accBCD")).Value;
                int accCnt = 0;
                // Unlike the outdoor case, accCnt must be present here. A value that does not
                // parse as an int counts as one.
                if (int.TryParse(xeInAccs.Attribute(XName.Get("accCnt")).Value, out accCnt) == false)
                    accCnt = 1;

                // The key pairs the accessory class code with its accBCD. The class code later
                // decides whether the item is looked up as a panel or as a named base code.
                KeyValuePair<String, String> acc = new KeyValuePair<String, String>(accClassBCD, accBCD);

                try
                {
                    dictIndoorAccList.Add(acc, accCnt);
                }
                catch (ArgumentException ac)
                {
                    dictIndoorAccList[acc] = dictIndoorAccList[acc] + accCnt;
                }

            }

            foreach (XElement xePipingLayout in XmlHandler.XDocProj.Descendants(XmlHandler.DvmNameSpace + "pipingLayout"))
            {

                // Kits of each type are read from every pipingLayout in the project document. A
                // model string holding several models separated by '/' counts each part once, so
                // "A/B" adds one A and one B.
                string[] selector = { "mcu", "joint", "header", "eevkit" };
                foreach (string sel in selector)
                {
                    foreach (XElement xePipeKit in xePipingLayout.Descendants(XmlHandler.DvmNameSpace + sel))
                    {
                        string model = xePipeKit.Attribute(XName.Get("model")).Value;
                        string[] modelsplit = model.Split('/');

                        foreach (string eachModel in modelsplit)
                        {
                            string KEYNAME = string.Empty;
                            bool isMCU = string.Compare(sel, "mcu", true) == 0 ? true : false;

                            try
                            {
                                if (isMCU)
                                {
                                    // An MCU without a name attribute contributes an empty name.
                                    // KEYNAME is set before Add, so the catch below can still use
                                    // it when the model is already present.
                                    if (xePipeKit.Attribute(XName.Get("name")) == null)
                                        KEYNAME = string.Empty;
                                    else
                                        KEYNAME = xePipeKit.Attribute(XName.Get("name")).Value;

                                    dictMCUList.Add(eachModel, new KeyValuePair<string, int>(KEYNAME, 1));
                                }
                                else
                                    dictPipingList.Add(new KeyValuePair<String, String>(sel, eachModel), 1);
                            }
                            catch (ArgumentException ac)
                            {
                                if (isMCU)
                                {
                                    KeyValuePair<String, int> value = dictMCUList[eachModel];
                                    String newKey = value.Key;
                                    int cnt = value.Value;

                                    // The comma is added only when names already exist. Names "M1"
                                    // then "M2" under one model give ("M1,M2", 2). If the first
                                    // name was empty, the result is just "M2" with count 2.
                                    if (!String.IsNullOrEmpty(newKey))
                                    {
                                        newKey += ",";
                                    }
                                    newKey += KEYNAME;
                                    dictMCUList[eachModel] = new KeyValuePair<string, int>(newKey, cnt + 1);
                                }
                                else
                                    dictPipingList[new KeyValuePair<String, String>(sel, eachModel)]++;
                            }
                        }
                    }
                }
            }
            foreach (XElement xeWiringLayout in XmlHandler.XDocProj.Descendants(XmlHandler.DvmNameSpace + "wiringLayout"))
            {
                foreach (XElement ctrl in xeWiringLayout.Descendants(XmlHandler.DvmNameSpace + "control"))
                {
                    var controlModel = ctrl.Attribute(XName.Get("model")).Value;
                    // These four control models are compared case-insensitively and left out of
                    // the controller tally. Every other control model is counted once per control
                    // element.
                    if (String.Compare(controlModel, "Dummy", true) != 0 &&
                        String.Compare(controlModel, "Outdoor Terminal Block", true) != 0 &&
                        String.Compare(controlModel, "Chiller Terminal Block", true) != 0 &&
                        String.Compare(controlModel, "R1/R2", true) != 0)
                    {
                        try
                        {
                            dictControllerList.Add(controlModel, 1);
                        }
                        catch (ArgumentException ac)
                        {
                            dictControllerList[controlModel]++;
                        }
                    }
                }

            }


            String exportOutdoors = "";
            String exportIndoors = "";

            String exportOutAcc = "";
            String exportInAcc = "";
            String exportInMulti = "";
            DataSet exportOutdoorModelInfo = new DataSet();
            DataSet exportIndoorModelInfo = new DataSet();
            DataSet exportOutAccInfo = new DataSet();
            DataSet exportPanelInfo = new DataSet();
            DataSet exportBasecodeInfo = new DataSet();


            // The outdoor and indoor dbids go through ToSqlValue, so numeric ids stay unquoted for
            // the integer id columns. Keys {5, 7} produce the list 5,7.
            foreach (var outdoor in dictOutdoorList)
            {
                if (string.IsNullOrEmpty(exportOutdoors) == false)
                    exportOutdoors += ",";

                exportOutdoors += ToSqlValue(outdoor.Key);
            }

            foreach (var indoor in dictIndoorList)
            {
                if (string.IsNullOrEmpty(exportIndoors) == false)
                    exportIndoors += ",";

                exportIndoors += ToSqlValue(indoor.Key);
            }

            // Accessory codes are always quoted and escaped, never passed as numbers.
            foreach (var accBCD in dictOutdoorAccList)
            {
                if (string.IsNullOrEmpty(exportOutAcc) == false)
                    exportOutAcc += ",";

                exportOutAcc += string.Format("'{0}'", EscapeSqlText(accBCD.Key.ToString()));
            }

            foreach (var acc in dictIndoorAccList)
            {
                // Indoor accessories with class code "00" feed the panel lookup. All other classes
                // feed the base-code name lookup.
                if (string.Compare(acc.Key.Key.ToString(), "00") == 0)
                {
                    if (string.IsNullOrEmpty(exportInMulti) == false)
                        exportInMulti += ",";

                    exportInMulti += string.Format("'{0}'", EscapeSqlText(acc.Key.Value.ToString()));
                }
                else
                {
                    if (string.IsNullOrEmpty(exportInAcc) == false)
                        exportInAcc += ",";

                    exportInAcc += string.Format("'{0}'", EscapeSqlText(acc.Key.Value.ToString()));
                }
            };

            // The unit queries run only when there is at least one id. Otherwise the DataSet stays
            // empty. Each query unions the DVM table with the CAC table, so an id found in either
            // supplies a model name.
            if (string.IsNullOrEmpty(exportOutdoors) == false)
            {
                query = string.Format(@"Select outdoorID, modelNM From OutdoorDVM a Where a.outdoorID in ({0})
                                      Union Select cacID, odModelNM From CAC b Where b.cacID in ({0})", exportOutdoors);

                try
                {
                    // Parameters are cleared before each GetDataSet call, since the query text
                    // carries its values inline and leftover parameters from the shared command
                    // are not wanted.
                    Globals.DBHandler.Command.Parameters.Clear();
                    exportOutdoorModelInfo = Globals.DBHandler.GetDataSet(query);
                }
                catch (Exception ex)
                {
                    // A failed unit lookup aborts the export with a message and writes no file.
                    System.Windows.Forms.MessageBox.Show("EXPORTING FAILED!");
                    return;
                }
            }

            if (string.IsNullOrEmpty(exportIndoors) == false)
            {
                query = string.Format(@"Select indoorID, modelNM From IndoorDVM a Where a.indoorID in ({0})
                                      Union Select cacID, modelNM From CAC b Where b.cacID in ({0})", exportIndoors);

                try
                {
                    Globals.DBHandler.Command.Parameters.Clear();
                    exportIndoorModelInfo = Globals.DBHandler.GetDataSet(query);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show("EXPORTING FAILED !");
                    return;
                }
            }

            // Unlike the unit queries, the three accessory and panel queries run whatever their
            // lists hold, and any exception is ignored. The names are filtered to the current UI
            // language code.
            query = string.Format(@"Select baseCD,name From BaseCodeNaming Where groupCD = '25' and langBCD= '{0}' and baseCD in ({1});", EscapeSqlText(Convert.ToString(LocalStrings.LanguageCode)), exportOutAcc);
            try
            {
                Globals.DBHandler.Command.Parameters.Clear();
                exportOutAccInfo = Globals.DBHandler.GetDataSet(query);
            }
            catch (Exception e) { }

            query = string.Format(@"Select panelID,panelNM From Panel Where panelID in ({0});", exportInMulti);
            try
            {
                Globals.DBHandler.Command.Parameters.Clear();
                exportPanelInfo = Globals.DBHandler.GetDataSet(query);
            }
            catch (Exception e) { }

            query = string.Format(@"Select baseCD,name From BaseCodeNaming Where groupCD = '0701' and langBCD= '{0}' and baseCD in ({1});", EscapeSqlText(Convert.ToString(LocalStrings.LanguageCode)), exportInAcc);
            try
            {
                Globals.DBHandler.Command.Parameters.Clear();
                exportBasecodeInfo = Globals.DBHandler.GetDataSet(query);
            }
            catch (Exception e) { }



            //create main xml node
            string prefix = "dvm";
            string defaultns = "http://www.quavilor.com";
            //Dump data to XML File for TOPSS
            XmlDocument XDoc = new XmlDocument();
            // The document gets a UTF-8 declaration with standalone set to "no". Its root element,
            // toTOPSS, carries version 1. Every element below is created in the same namespace and
            // prefix.
            XDoc.AppendChild(XDoc.CreateXmlDeclaration("1.0", "UTF-8", "no"));
            XmlElement productInfo = XDoc.CreateElement(prefix, "toTOPSS", defaultns);
            productInfo.SetAttribute("version", "1");
            XDoc.AppendChild(productInfo);

            // One outdoor element is written per distinct dbid, but only when the database
            // returned a row for it and the layout still has matching elements. Its odu attribute
            // joins the layout names of every instance. modelName comes from the database, and cnt
            // is the instance count.
            foreach (var Outdu in dictOutdoorList)
            {
                string prevOutduModelBCD = string.Empty;
                string extractOutdus = string.Empty;
                string extractOutduModelNMs = string.Empty;
                XmlElement tmpOutdu = XDoc.CreateElement(prefix, "outdoor", defaultns);
                XmlElement tmpAccHead = XDoc.CreateElement(prefix, "accessory_list", defaultns);

                // Only a numeric dbid can match the integer outdoorID column; any other dbid has no
                // row. If this or the other lookups failed, the DataSet has no tables and Tables[0]
                // throws.
                var data = long.TryParse(Outdu.Key, out long outdoorDbId) ? exportOutdoorModelInfo.Tables[0].Select(string.Format(@"outdoorID = {0}", outdoorDbId)) : new DataRow[0];
                var xeOutDus = outDUs.Where(_xo => _xo.Attribute(XName.Get("dbid")).Value == Outdu.Key);

                // Keyed by accessory display name. Each value collects the comma-joined unit names
                // that carry the accessory and the summed accessory count across all instances of
                // this dbid.
                Dictionary<string, structModelInfo> dictModelInfo = new Dictionary<string, structModelInfo>();

                if (data.Any() && xeOutDus.Any())
                {
                    extractOutduModelNMs = data.First()["modelNM"].ToString();

                    foreach (var XeOutdoor in xeOutDus)
                    {
                        string modelBCD = XeOutdoor.Attribute(XName.Get("id")).Value;
                        string modelName = XeOutdoor.Attribute(XName.Get("name")).Value;
                        List<string> outAccNMs = new List<string>();

                        if (string.IsNullOrEmpty(extractOutdus) == false)
                            extractOutdus += ",";

                        extractOutdus += modelName;

                        var outAccs = XeOutdoor.Descendants(XmlHandler.DvmNameSpace + "outdoorAccessory");

                        if (outAccs.Any())
                        {
                            foreach (var XeOutdooracc in outAccs)
                            {
                                // The accessory code is placed in the filter without quotes, so
                                // the lookup matches only when the baseCD column compares
                                // correctly against that bare value.
                                var data_2 = exportOutAccInfo.Tables[0].Select(string.Format(@"baseCD = {0}", XeOutdooracc.Attribute(XName.Get("accBCD")).Value));

                                if (data_2.Any())
                                {

                                    string accNM = data_2.First()["name"] is System.DBNull ? string.Empty : data_2.First()["name"].ToString();

                                    // An accessory name is tied to a unit only when this unit's id
                                    // differs from the previous unit that had accessories. With
                                    // two consecutive instances of id A named X and Y, only X is
                                    // appended to the name list, while both instances still add to
                                    // the counts.
                                    if (string.Compare(prevOutduModelBCD, modelBCD) != 0 || string.IsNullOrEmpty(prevOutduModelBCD))
                                    {
                                        if (outAccNMs.Contains(accNM) == false)
                                            outAccNMs.Add(accNM);
                                    }
                                    // Weighted by accCnt as in the totals above, a missing
                                    // accCnt counting as one.
                                    int accCnt = XeOutdooracc.Attribute(XName.Get("accCnt")) == null ? 1 : Convert.ToInt32(XeOutdooracc.Attribute(XName.Get("accCnt")).Value);
                                    try
                                    {
                                        structModelInfo accInfo = new structModelInfo();
                                        accInfo.modelName = string.Empty;
                                        accInfo.modelCount = accCnt;

                                        // On the first sighting the struct starts with an empty
                                        // unit list. A repeat copies the struct out, adds the
                                        // count and stores it back, because structModelInfo is
                                        // used as a value that must be written back.
                                        dictModelInfo.Add(accNM, accInfo);
                                    }
                                    catch (ArgumentException az)
                                    {
                                        structModelInfo _obj = dictModelInfo[accNM];

                                        _obj.modelCount += accCnt;

                                        dictModelInfo[accNM] = _obj;
                                    }
                                }
                            }

                            // Each name in outAccNMs was inserted into dictModelInfo in the same
                            // pass, so this indexer finds it. The current unit's layout name is
                            // appended, comma-separated, to each such accessory.
                            foreach (var AccName in outAccNMs)
                            {
                                structModelInfo _obj = dictModelInfo[AccName];

                                if (string.IsNullOrEmpty(_obj.modelName) == false)
                                {
                                    _obj.modelName += ",";
                                }

                                _obj.modelName += modelName;

                                dictModelInfo[AccName] = _obj;
                            }

                            // prev is updated only for units that have accessories. A unit without
                            // accessories in between therefore does not reset the comparison.
                            prevOutduModelBCD = modelBCD;
                        }
                    }

                    // One accessories element per accessory name. odu lists the units that carry
                    // it, and cnt is the total accCnt.
                    foreach (var outAcc in dictModelInfo)
                    {
                        XmlElement accInfo_XE = XDoc.CreateElement(prefix, "accessories", defaultns);
                        accInfo_XE.SetAttribute("odu", outAcc.Value.modelName);
                        accInfo_XE.SetAttribute("modelName", outAcc.Key);
                        accInfo_XE.SetAttribute("cnt", outAcc.Value.modelCount.ToString());
                        tmpAccHead.AppendChild(accInfo_XE);
                    }

                    tmpOutdu.SetAttribute("odu", extractOutdus);
                    tmpOutdu.SetAttribute("modelName", extractOutduModelNMs);
                    tmpOutdu.SetAttribute("cnt", Outdu.Value.ToString());
                    tmpOutdu.AppendChild(tmpAccHead);

                    productInfo.AppendChild(tmpOutdu);


                }
            }

            // Indoor units follow the same shape as outdoors, with idu attributes in place of odu
            // and names taken from IndoorDVM or CAC.
            foreach (var Indu in dictIndoorList)
            {
                string prevInduModelBCD = string.Empty;
                string extractIndus = string.Empty;
                string extractInduModelNMs = string.Empty;
                XmlElement tmpIndu = XDoc.CreateElement(prefix, "indoor", defaultns);
                XmlElement tmpAccHead = XDoc.CreateElement(prefix, "accessory_list", defaultns);

                var data = long.TryParse(Indu.Key, out long indoorDbId) ? exportIndoorModelInfo.Tables[0].Select(string.Format(@"indoorID = {0}", indoorDbId)) : new DataRow[0];
                var xeInDus = inDUs.Where(_xi => _xi.Attribute(XName.Get("dbid")).Value == Indu.Key);
                Dictionary<string, structModelInfo> dictModelInfo_Series = new Dictionary<string, structModelInfo>();

                if (data.Any() && xeInDus.Any())
                {
                    extractInduModelNMs = data.First()["modelNM"].ToString();

                    foreach (var XeIndoor in xeInDus)
                    {
                        string modelBCD = XeIndoor.Attribute(XName.Get("id")).Value;
                        string modelName = XeIndoor.Attribute(XName.Get("name")).Value;
                        List<string> inAccNMs = new List<string>();

                        if (string.IsNullOrEmpty(extractIndus) == false)
                            extractIndus += ",";

                        extractIndus += modelName;

                        var inAccs = XeIndoor.Descendants(XmlHandler.DvmNameSpace + "indoorAccessory");

                        if (inAccs.Any())
                        {
                            foreach (var XeInAcc in inAccs)
                            {
                                string accNM = string.Empty;
                                // Here accCnt is converted directly, so it must be present and
                                // numeric for each indoor accessory.
                                int currCnt = Convert.ToInt32(XeInAcc.Attribute(XName.Get("accCnt")).Value);
                                // A numeric accBCD is looked up in the panel results, and every
                                // accBCD is also looked up, quoted, among the base-code names.
                                // When both match, the base-code name wins because it is assigned
                                // last.
                                var data_2 = long.TryParse(XeInAcc.Attribute(XName.Get("accBCD")).Value, out long panelId) ? exportPanelInfo.Tables[0].Select(string.Format(@"panelID = {0}", panelId)) : new DataRow[0];
                                var data_3 = exportBasecodeInfo.Tables[0].Select(string.Format(@"baseCD = '{0}'", EscapeSqlText(XeInAcc.Attribute(XName.Get("accBCD")).Value)));

                                if (data_2.Any())
                                    accNM = data_2.First()["panelNM"] is System.DBNull ? string.Empty : data_2.First()["panelNM"].ToString();

                                if (data_3.Any())
                                    accNM = data_3.First()["name"] is System.DBNull ? string.Empty : data_3.First()["name"].ToString();

                                // Accessories for which neither lookup produced a name are skipped
                                // entirely and appear in no count.
                                if (string.IsNullOrEmpty(accNM) == false)
                                {
                                    if (string.Compare(prevInduModelBCD, modelBCD) != 0 || string.IsNullOrEmpty(prevInduModelBCD))
                                    {
                                        if (inAccNMs.Contains(accNM) == false)
                                            inAccNMs.Add(accNM);
                                    }

                                    try
                                    {
                                        structModelInfo accInfo = new structModelInfo();
                                        accInfo.modelName = string.Empty;
                                        // Indoor accessories are weighted by their accCnt, as
                                        // the outdoor ones are.
                                        accInfo.modelCount = currCnt;

                                        dictModelInfo_Series.Add(accNM, accInfo);
                                    }
                                    catch (ArgumentException az)
                                    {
                                        structModelInfo _obj = dictModelInfo_Series[accNM];

                                        _obj.modelCount += currCnt;

                                        dictModelInfo_Series[accNM] = _obj;
                                    }
                                }
                            }

                            foreach (var AccName in inAccNMs)
                            {
                                structModelInfo _obj = dictModelInfo_Series[AccName];

                                if (string.IsNullOrEmpty(_obj.modelName) == false)
                                {
                                    _obj.modelName += ",";
                                }

                                _obj.modelName += modelName;

                                dictModelInfo_Series[AccName] = _obj;
                            }

                            prevInduModelBCD = modelBCD;
                        }
                    }


                    foreach (var inAcc in dictModelInfo_Series)
                    {
                        XmlElement accInfo_XE = XDoc.CreateElement(prefix, "accessories", defaultns);
                        accInfo_XE.SetAttribute("idu", inAcc.Value.modelName);
                        accInfo_XE.SetAttribute("modelName", inAcc.Key);
                        accInfo_XE.SetAttribute("cnt", inAcc.Value.modelCount.ToString());
                        tmpAccHead.AppendChild(accInfo_XE);
                    }

                    tmpIndu.SetAttribute("idu", extractIndus);
                    tmpIndu.SetAttribute("modelName", extractInduModelNMs);
                    tmpIndu.SetAttribute("cnt", Indu.Value.ToString());
                    tmpIndu.AppendChild(tmpAccHead);

                    productInfo.AppendChild(tmpIndu);

                }
            }

            // Joints, headers and EEV kits become elements named piping-joint, piping-header and
            // piping-eevkit, one per model with its count. MCUs are never written here because
            // they were tallied separately.
            foreach (var kv in dictPipingList)
            {
                string exportModelKey = string.Format("piping-{0}", kv.Key.Key);
                var xePipingMCU = XDoc.CreateElement(prefix, exportModelKey, defaultns);

                xePipingMCU.SetAttribute("modelName", kv.Key.Value);
                xePipingMCU.SetAttribute("cnt", kv.Value.ToString());
                productInfo.AppendChild(xePipingMCU);
            }

            // Each MCU model becomes a piping-mcu element. Its mcu attribute holds the
            // comma-joined names gathered during tallying.
            foreach (var currMCU in dictMCUList)
            {
                var xeMCU = XDoc.CreateElement(prefix, "piping-mcu", defaultns);

                xeMCU.SetAttribute("mcu", currMCU.Value.Key);
                xeMCU.SetAttribute("modelName", currMCU.Key);
                xeMCU.SetAttribute("cnt", currMCU.Value.Value.ToString());

                productInfo.AppendChild(xeMCU);
            }

            // Each remaining control model is written with its number of occurrences across all
            // wiring layouts.
            foreach (var currController in dictControllerList)
            {
                var tmpController = XDoc.CreateElement(prefix, "controller", defaultns);
                tmpController.SetAttribute("modelName", currController.Key);
                tmpController.SetAttribute("cnt", currController.Value.ToString());
                productInfo.AppendChild(tmpController);
            }

            // Save writes to targetPath, replacing any existing file. The localized confirmation
            // is shown only after the save returns without throwing.
            XDoc.Save(targetPath);

            System.Windows.Forms.MessageBox.Show(LocalStrings.GetLocalString(30173));
        }
        #endregion
        #endregion

        #endregion

    }
}
