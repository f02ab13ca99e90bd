/*
 * Builds a bill-of-materials CSV for the current project from its XML layouts and the equipment
 * database. OnExportPriceCSV counts each kind of equipment and accessory from the space, piping
 * and wiring layouts into dictionaries keyed by database ID, code or model name. It then resolves
 * those keys to display names through SQL queries and drops accessories the database marks as
 * fitted by default. The named items are gathered into a two-column table of model and count. That
 * table is written out row by row with item numbers and, when a price list is in use, a unit price
 * per model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using DVMPro.Data;
using DVMPro.Resources;
using DVMPro.Forms;
using System.Xml.Linq;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;

using System.Runtime.InteropServices;

using PriceWrapper = DVMPro.Data.PriceWrapper;
namespace DVMPro.Forms
{
    public partial class SalesMain : Form
    {
        /// <summary>
        /// Decides whether an ID can go unquoted into a SQL "in (...)" list. long.TryParse with
        /// default styles accepts an optional sign and surrounding whitespace, so "123" and " -5 "
        /// pass while "A12", an empty string or a value too large for a long fail.
        /// </summary>
        static bool IsNumericId(string id)
        {
            long number;
            return long.TryParse(id, out number);
        }

        /// <summary>
        /// Writes the equipment list to targetPath, with ',' separators when bCommaSplit is true
        /// and ';' otherwise. The work runs in three stages: counting items from the project XML,
        /// looking up their names in the database, then writing CSV rows. A failed outdoor, chiller
        /// or indoor name query shows a message box and returns before any file is created.
        /// </summary>
        void OnExportPriceCSV(string targetPath, bool bCommaSplit)
        {
            string sql = "";
            // Both attach calls run before any layout is read below. The wiring layout is attached
            // only when the "controller" tab's appearance carries a tag.
            AttachPipingLayoutXml();
            if ((ultraTabControl1.Tabs["controller"].Appearance.Tag != null))
                AttachWiringLayoutXml();

            // Each dictionary maps a key to a running count. The accessory maps with pair keys use
            // (class code, accessory code), or (component tag, model) for piping, so equal codes
            // under different classes or tags stay separate.
            Dictionary<string, int> outList = new Dictionary<string, int>();
            Dictionary<string, int> inList = new Dictionary<string, int>();
            Dictionary<string, int> chillList = new Dictionary<string, int>();
            Dictionary<string, int> fcuList = new Dictionary<string, int>();
            Dictionary<string, int> outAccessoryList = new Dictionary<string, int>();
            Dictionary<KeyValuePair<string, string>, int> indoorAccessoryList = new Dictionary<KeyValuePair<string, string>, int>();
            Dictionary<KeyValuePair<string, string>, int> fcuAccessoryList = new Dictionary<KeyValuePair<string, string>, int>();
            Dictionary<KeyValuePair<string, string>, int> pipingAccessoryList = new Dictionary<KeyValuePair<string, string>, int>();
            Dictionary<string, int> controlAccessoryList = new Dictionary<string, int>();

            var outs = XmlHandler.GetElementOfSpaceLayout().Descendants(XmlHandler.DvmNameSpace + "outdoor");
            foreach (var el in outs)
            {
                // Counting idiom used throughout: Dictionary.Add throws ArgumentException on a
                // duplicate key, and the catch then increments instead. Three outdoor elements
                // with dbid "101" end as {"101": 3}.
                try
                {
                    outList.Add(el.Attribute("dbid").Value, 1);
                }
                catch (ArgumentException)
                {
                    outList[el.Attribute("dbid").Value]++;
                }
            }
            var inds = XmlHandler.GetElementOfSpaceLayout().Descendants(XmlHandler.DvmNameSpace + "indoor");
            foreach (var el in inds)
            {
                try
                {
                    inList.Add(el.Attribute("dbid").Value, 1);
                }
                catch (ArgumentException)
                {
                    inList[el.Attribute("dbid").Value]++;
                }
            }
            var chillers = XmlHandler.GetElementOfSpaceLayout().Descendants(XmlHandler.DvmNameSpace + "chiller");
            foreach (var el in chillers)
            {
                try
                {
                    // A chiller element carries its own quantity; a repeated dbid adds that
                    // quantity too.
                    chillList.Add(el.Attribute("dbid").Value, Convert.ToInt32(el.Attribute("qty").Value));
                }
                catch (ArgumentException)
                {
                    chillList[el.Attribute("dbid").Value] += Convert.ToInt32(el.Attribute("qty").Value);
                }
            }
            var fcus = XmlHandler.GetElementOfSpaceLayout().Descendants(XmlHandler.DvmNameSpace + "fcu");
            foreach (var el in fcus)
            {
                try
                {
                    // FCUs are counted by model name rather than by database ID, so their names
                    // need no lookup later.
                    fcuList.Add(el.Attribute("modelNM").Value, 1);
                }
                catch (ArgumentException)
                {
                    fcuList[el.Attribute("modelNM").Value]++;
                }
            }
            var outAccessories = XmlHandler.GetElementOfSpaceLayout().Descendants(XmlHandler.DvmNameSpace + "outdoorAccessory");
            foreach (var el in outAccessories)
            {
                string outAccBCD = el.Attribute("accBCD").Value;
                // A missing accCnt counts as 1. Two elements with code "X" and accCnt 2 and 3 sum
                // to 5.
                int outAccCnt = el.Attribute("accCnt") == null ? 1 : Convert.ToInt32(el.Attribute("accCnt").Value);
                try
                {
                    outAccessoryList.Add(outAccBCD, outAccCnt);
                }
                catch (ArgumentException)
                {
                    outAccessoryList[outAccBCD] += outAccCnt;
                }
            }

            var inAccessories = XmlHandler.GetElementOfSpaceLayout().Descendants(XmlHandler.DvmNameSpace + "indoorAccessory");
            var fcuAccessories = XmlHandler.GetElementOfSpaceLayout().Descendants(XmlHandler.DvmNameSpace + "fcuAccessory");
            // Builds a comma-separated list of numeric indoor IDs for the "in" clause. Non-numeric
            // keys are left out of the query, though they remain in inList.
            string indoorString = string.Empty;
            foreach (var el in inList) //In building, a indoor appears once but it can contain several Accessory
            {
                if (!IsNumericId(el.Key))
                    continue;
                if (!string.IsNullOrEmpty(indoorString))
                    indoorString += ',';
                indoorString += el.Key;
            }
            DataSet indoorAccessorySet = null;
            DataSet fcuAccessorySet = null;

            if (!string.IsNullOrEmpty(indoorString))
            {
                // Fetches accessories flagged must=1 and usable=0 for the indoor units in the
                // project. Matching accessories are dropped from the count below.
                sql = String.Format(@"Select indoorID, accClassBCD, accBCD From IndoorAccessory Where indoorID in ({0})
                                      And usable=0 And must=1;", indoorString);
                try
                {
                    Globals.DBHandler.Command.Parameters.Clear();
                    indoorAccessorySet = Globals.DBHandler.GetDataSet(sql);
                }
                catch (Exception)
                {
                }
            }
            if (fcuAccessories.Any())
            {
                // Unlike the indoor query, this one is not narrowed to the project's FCUs. Its
                // rows are matched later only by class and accessory code.
                sql = "Select fcuAccID, accClassBCD, accBCD From FCUAccessory Where usable=0 And must=1;";
                try
                {
                    Globals.DBHandler.Command.Parameters.Clear();
                    fcuAccessorySet = Globals.DBHandler.GetDataSet(sql);
                }
                catch (Exception)
                {
                }
            }


            bool validate;
            // Filtering is switched on only when the query succeeded and returned at least one
            // row. A failed query leaves the set null, and then every accessory is counted.
            if ((indoorAccessorySet != null) && (indoorAccessorySet.Tables[0].Rows.Count > 0))
            {
                validate = true;
            }
            else
            {
                validate = false;
            }
            foreach (var el in inAccessories)//foreach will run 4times if there are 4 same indoor units and it contains accessories.
            {
                // The accessory's owning indoor element supplies the dbid, so the
                // default-accessory check below is made per indoor model.
                string inDBID = el.Parent.Attribute("dbid").Value;
                string accClassBCD = el.Attribute("accClassBCD").Value;
                string accBCD = el.Attribute("accBCD").Value;
                int accCnt = 0;

                if (validate)
                {
                    // An accessory that matches a default row for the same indoor ID, class and
                    // code is skipped, so it adds nothing to the totals. indoorID is compared as
                    // an unquoted number, while the two codes are quoted after passing through
                    // EscapeSqlText.
                    IEnumerable<DataRow> q = indoorAccessorySet.Tables[0].Select(String.Format("indoorID={0} AND accClassBCD='{1}' AND accBCD='{2}'", inDBID, EscapeSqlText(accClassBCD), EscapeSqlText(accBCD)));
                    if ((q.Count() > 0))
                    {
                        continue;
                    }
                }
                // An accCnt that does not parse as an integer counts as 1.
                if (!int.TryParse(el.Attribute("accCnt").Value, out accCnt))
                {
                    accCnt = 1;
                }

                // Keying by (class, code) alone merges the same accessory fitted to different
                // indoor models into one total.
                KeyValuePair<string, string> accKey = new KeyValuePair<string, string>(accClassBCD, accBCD);
                try
                {
                    indoorAccessoryList.Add(accKey, accCnt);
                }
                catch (ArgumentException)
                {
                    indoorAccessoryList[accKey] += accCnt;
                }
            }
            foreach (var el in fcuAccessories)//foreach will run 4times if there are 4 same indoor units and it contains accessories. 
            {
                string accClassBCD = el.Attribute("accClassBCD").Value;
                string accBCD = el.Attribute("accBCD").Value;
                int accCnt = 0;

                if (fcuAccessorySet != null)
                {
                    // Any FCU accessory whose class and code appear among the default rows is
                    // skipped, whichever FCU it belongs to.
                    IEnumerable<DataRow> q = fcuAccessorySet.Tables[0].Select(String.Format("accClassBCD='{0}' AND accBCD='{1}'", accClassBCD, accBCD));
                    if ((q.Count() > 0))
                    {
                        continue;
                    }
                }

                if (!int.TryParse(el.Attribute("accCnt").Value, out accCnt))
                {
                    accCnt = 1;
                }
                KeyValuePair<string, string> accKey = new KeyValuePair<string, string>(accClassBCD, accBCD);
                try
                {
                    fcuAccessoryList.Add(accKey, accCnt);
                }
                catch (ArgumentException)
                {
                    fcuAccessoryList[accKey] += accCnt;
                }
            }
            var pipings = XmlHandler.XDocProj.Descendants(XmlHandler.DvmNameSpace + "pipingLayout");
            foreach (var el in pipings)
            {
                // Only these four component tags are counted, searched for within every
                // pipingLayout element of the project document.
                var arrPipingComponents = new[] { "mcu", "joint", "header", "eevkit" };
                foreach (string testedTag in arrPipingComponents)
                {
                    var testingEl = el.Descendants(XmlHandler.DvmNameSpace + testedTag);
                    foreach (XElement comp in testingEl)
                    {
                        if ((string.Compare(comp.Name.LocalName, "joint", true) == 0 && comp.Attribute("model") == null))//2011-11-05 : without specifying Joint-Model, Joint is like floating in nonexistences. so we don't count it.
                        {
                            continue;
                        }

                        //Piping's component model attribute contains more than one Model. 
                        string pipModel = comp.Attribute("model").Value;
                        // A model attribute such as "A/B" is split on '/', and each part gets its
                        // own count. A joint with model "A/B" therefore adds 1 to (joint, A) and 1
                        // to (joint, B).
                        string[] arrPipModel = pipModel.Split(new char[] { '/' });//if a piping component has 2~7 models, it only count 1-kind.
                        foreach (string modelNM in arrPipModel)
                        {
                            try
                            {
                                pipingAccessoryList.Add(new KeyValuePair<string, string>(testedTag, modelNM), 1);
                            }
                            catch (ArgumentException)
                            {
                                pipingAccessoryList[new KeyValuePair<string, string>(testedTag, modelNM)]++;
                            }
                        }
                    }
                }
            }

            //mcu does not show on XDocProj. So reset mcu from BanggiInputList.
            GetMCU2PortsMaterials(ref pipingAccessoryList);

            //3) controller collecting
            var wires = XmlHandler.XDocProj.Descendants(XmlHandler.DvmNameSpace + "wiringLayout");
            foreach (var el in wires)
            {
                var ctrls = el.Descendants(XmlHandler.DvmNameSpace + "control");
                foreach (var el1 in ctrls)
                {
                    string modelNM = el1.Attribute("model").Value;
                    // Placeholder and terminal-block entries are excluded by name, compared
                    // ignoring case. Every other control model is counted once per occurrence
                    // across all wiring layouts.
                    if (string.Compare(modelNM, "Dummy", true) == 0 || string.Compare(modelNM, "Outdoor Terminal Block", true) == 0 || string.Compare(modelNM, "Chiller Terminal Block", true) == 0 ||
                        string.Compare(modelNM, "R1/R2", true) == 0)
                        continue;
                    try
                    {
                        controlAccessoryList.Add(modelNM, 1);
                    }
                    catch (ArgumentException)
                    {
                        controlAccessoryList[modelNM]++;
                    }
                }
            }

            string str_out = "";
            string str_chill = "";
            string str_in = "";
            string str_outAcc = "";
            string str_inAcc = "";
            string str_pipAcc = "";
            // Each set starts as an empty DataSet and is replaced by the query result when a query
            // runs and succeeds.
            DataSet outdoorModelSet = new DataSet();
            DataSet indoorModelSet = new DataSet();
            DataSet outAccessorySet = new DataSet();
            DataSet chillerModelSet = new DataSet();
            DataSet pipAccessorySet = new DataSet();
            DataSet panelSet = new DataSet();

            //1. Outdoor Model Collecting
            foreach (var k in outList)
            {
                if (!IsNumericId(k.Key))
                    continue;
                if (!string.IsNullOrEmpty(str_out))
                    str_out += ",";
                str_out += k.Key;
            }
            if (!String.IsNullOrEmpty(str_out))
            {
                // Finds which of the project's outdoor IDs are combination units (moduleBCD '01')
                // and the single units each is made of, with their counts. The result is used only
                // by the expansion below, and the set is replaced by the name query further on.
                sql = String.Format(@"Select b.mixOutdoorID,a.modelNM, b.singleOutdoorID, b.singleOutdoorCount From OutdoorDVM a 
                                Inner Join OutdoorCombi b On b.mixOutdoorID = a.outdoorID
                                Where a.outdoorID in ({0}) And a.moduleBCD='01';", str_out);
                try
                {
                    Globals.DBHandler.Command.Parameters.Clear();
                    outdoorModelSet = Globals.DBHandler.GetDataSet(sql);
                }
                catch (Exception)
                {
                    MessageBox.Show("UNIT SEPARATION FAILED!");
                    return;
                }
            }

            //계통분리유닛(mixOutdoorID)이 있으면 singleOutdoorCount에 mixOutdoorID의 개수를 곱한다. 실제 싱글의 개수가 나옴
            //계통분리유닛이 없다면 기존 outList있는것과 동일
            foreach (var el in chillList)
            {
                if (!IsNumericId(el.Key))
                    continue;
                if (!string.IsNullOrEmpty(str_chill))
                    str_chill += ",";
                str_chill += el.Key;
            }

            // Pairs are collected here and applied to outList only after the enumeration finishes,
            // because changing a Dictionary while enumerating it throws InvalidOperationException.
            List<KeyValuePair<string, int>> seperateOutListWithCount = new List<KeyValuePair<string, int>>();
            List<string> outListTobeRemoved = new List<string>();
            if (outList.Count > 0)
            {
                foreach (var item in outList)
                {
                    // Every combination row for this outdoor ID yields one single unit, whose
                    // quantity is the combination count times singleOutdoorCount. A count that
                    // does not parse becomes 1.
                    var rows = outdoorModelSet.Tables[0].AsEnumerable().Where(row => row["mixOutdoorID"].ToString() == item.Key.ToString());
                    int singleOutdoorCnt = 0;
                    foreach (var row in rows)
                    {
                        string singleItemID = row["singleOutdoorID"].ToString();
                        string singleItemCNT = row["singleOutdoorCount"].ToString();
                        if (!int.TryParse(singleItemCNT, out singleOutdoorCnt))
                        {
                            singleOutdoorCnt = 1;
                        }

                        seperateOutListWithCount.Add(
                            new KeyValuePair<string, int>(singleItemID, item.Value * singleOutdoorCnt));

                    }
                    // Only IDs that had combination rows are removed, so plain single outdoor
                    // units keep their own count.
                    if (rows.Count() > 0)
                    {
                        outListTobeRemoved.Add(item.Key);
                    }
                }
            }

            // The ID list is rebuilt from the expanded outList. Worked case: outList {"101": 2},
            // with combination 101 made of 3 × unit 55, becomes {"55": 6}. If 55 was already
            // present with 1, it becomes {"55": 7}.
            str_out = string.Empty;
            foreach (var item in seperateOutListWithCount)
            {
                try
                {
                    outList.Add(item.Key, item.Value);
                }
                catch (ArgumentException)
                {
                    outList[item.Key] += item.Value;
                }
            }
            foreach (var item in outListTobeRemoved)
            {
                outList.Remove(item);
            }
            foreach (var item in outList)
            {
                if (!IsNumericId(item.Key))
                    continue;
                if (!string.IsNullOrEmpty(str_out))
                    str_out += ",";
                str_out += item.Key;
            }




            //2.Indoor Model Collecting
            foreach (var k in inList)
            {
                if (!IsNumericId(k.Key))
                    continue;
                if (!string.IsNullOrEmpty(str_in))
                    str_in += ",";
                str_in += k.Key;
            }

            //4. Indoor Accessory : Indoor Included
            foreach (var k in outAccessoryList)
            {
                if (!string.IsNullOrEmpty(str_outAcc))
                    str_outAcc += ",";
                // Accessory codes are strings, so each goes in quotes with embedded single quotes
                // doubled, e.g. O'X becomes 'O''X'.
                str_outAcc += string.Format("'{0}'", k.Key.ToString().Replace("'", "''"));
            }
            foreach (var k in indoorAccessoryList)
            {
                // Class code "00" marks a panel, named from the Panel table. Every other indoor
                // accessory class, and all FCU accessories, are named from the group '0701' base
                // codes.
                if (string.Compare(k.Key.Key.ToString(), "00") == 0) //Panel
                {
                    if (!string.IsNullOrEmpty(str_inAcc))
                        str_inAcc += ",";
                    str_inAcc += string.Format("'{0}'", k.Key.Value.ToString().Replace("'", "''"));
                }
                else
                {
                    if (!string.IsNullOrEmpty(str_pipAcc))
                        str_pipAcc += ",";
                    str_pipAcc += string.Format("'{0}'", k.Key.Value.ToString().Replace("'", "''"));
                }
            }
            foreach (var k in fcuAccessoryList)
            {
                if (!string.IsNullOrEmpty(str_pipAcc))
                    str_pipAcc += ",";
                str_pipAcc += string.Format("'{0}'", k.Key.Value.ToString().Replace("'", "''"));
            }


            if (!String.IsNullOrEmpty(str_out))
            {
                // Each outdoor ID is looked up in both OutdoorDVM and CAC through a UNION, so an
                // ID from either table gets a model name.
                sql = string.Format(@"Select outdoorID, modelNM From OutdoorDVM a Where a.outdoorID in ({0})
                                  Union Select cacID, odModelNM From CAC b Where b.cacID in ({0})", str_out);
                try
                {
                    Globals.DBHandler.Command.Parameters.Clear();
                    outdoorModelSet = Globals.DBHandler.GetDataSet(sql);
                }
                catch (Exception)
                {
                    MessageBox.Show("Failed to export the report");
                    return;
                }
            }
            if (!string.IsNullOrEmpty(str_chill))
            {
                // Chiller IDs are named from OutdoorDVM only.
                sql = string.Format(@"Select outdoorID, modelNM From OutdoorDVM a Where a.outdoorID in ({0})", str_chill);
                try
                {
                    Globals.DBHandler.Command.Parameters.Clear();
                    chillerModelSet = Globals.DBHandler.GetDataSet(sql);
                }
                catch (Exception)
                {
                    MessageBox.Show("Failed to export the report");
                    return;
                }


            }
            if (!String.IsNullOrEmpty(str_in))
            {
                // Indoor IDs are looked up across IndoorDVM, CAC and IndoorERV, with results
                // merged by UNION.
                sql = String.Format(
                    @"Select indoorID, modelNM From IndoorDVM a Where a.indoorID in ({0})
                                  Union Select cacID, modelNM From CAC b Where b.cacID in ({0})
                                  Union Select indoorID, modelNM From IndoorERV c Where c.indoorID in ({0})", str_in);
                try
                {
                    Globals.DBHandler.Command.Parameters.Clear();
                    indoorModelSet = Globals.DBHandler.GetDataSet(sql);
                }
                catch (Exception)
                {
                    MessageBox.Show("EXPORTING FAILED !");
                    return;
                }

            }

            // Accessory names are read in the current UI language. Unlike the equipment queries,
            // these three name lookups do not stop the export when they fail.
            sql = String.Format(
                "Select baseCD,name From BaseCodeNaming Where groupCD = '25' and langBCD= '{0}' and baseCD in ({1});",
                LocalStrings.LanguageCode, str_outAcc);
            try
            {
                Globals.DBHandler.Command.Parameters.Clear();
                outAccessorySet = Globals.DBHandler.GetDataSet(sql);
            }
            catch (Exception)
            {
            }

            sql = String.Format("Select panelID,panelNM From Panel Where panelID in ({0});", str_inAcc);
            try
            {
                Globals.DBHandler.Command.Parameters.Clear();
                panelSet = Globals.DBHandler.GetDataSet(sql);
            }
            catch (Exception)
            {
            }

            sql = String.Format("Select baseCD,name From BaseCodeNaming Where groupCD = '0701' and langBCD= '{0}' and baseCD in ({1});",
                LocalStrings.LanguageCode, str_pipAcc);
            try
            {
                Globals.DBHandler.Command.Parameters.Clear();
                pipAccessorySet = Globals.DBHandler.GetDataSet(sql);
            }
            catch (Exception)
            {
            }

            // Rows are appended in a fixed order: outdoor, indoor, chiller, FCU, outdoor
            // accessories, indoor accessories, FCU accessories, piping, controls. That order
            // carries over to the CSV item numbers.
            DataTable newTbl = new DataTable();
            newTbl.Columns.Add("modelNM");
            newTbl.Columns.Add("cnt");


            //Add outdoor model to the table
            foreach (var i in outList)
            {
                string modelNM = "";
                // A linear, case-insensitive search for the ID. An item with no matching row keeps
                // an empty name and is left out of the table, which also drops IDs that were not
                // numeric.
                foreach (var row in outdoorModelSet.Tables[0].Rows)
                {
                    if (String.Compare(((DataRow)row)["outdoorID"].ToString(), i.Key, true) == 0)
                    {
                        modelNM = ((DataRow)row)["modelNM"].ToString();
                        break;
                    }
                }

                if (!String.IsNullOrEmpty(modelNM))
                {
                    newTbl.Rows.Add(new object[] { modelNM, (int)i.Value });
                }
            }
            //ADD indoor model to the table
            foreach (var i in inList)
            {
                string modelNM = "";
                foreach (var row in indoorModelSet.Tables[0].Rows)
                {
                    if (String.Compare(((DataRow)row)["indoorID"].ToString(), i.Key, true) == 0)
                    {
                        modelNM = ((DataRow)row)["modelNM"].ToString();
                        break;
                    }
                }

                if (!String.IsNullOrEmpty(modelNM))
                {
                    newTbl.Rows.Add(new object[] { modelNM, (int)i.Value });
                }
            }

            foreach (var i in chillList)//Chiller
            {
                string modelNM = "";
                foreach (var row in chillerModelSet.Tables[0].Rows)
                {
                    if (String.Compare(((DataRow)row)["outdoorID"].ToString(), i.Key, true) == 0)
                    {
                        modelNM = ((DataRow)row)["modelNM"].ToString();
                        break;
                    }
                }

                if (!String.IsNullOrEmpty(modelNM))
                {
                    newTbl.Rows.Add(new object[] { modelNM, (int)i.Value });
                }
            }

            foreach (var i in fcuList)
            {
                string modelNM = "";
                modelNM = i.Key;
                if (!String.IsNullOrEmpty(modelNM))
                {
                    newTbl.Rows.Add(new object[] { modelNM, (int)i.Value });
                }
            }

            foreach (var i in outAccessoryList)
            {
                string modelNM = "";
                foreach (var rowAcc in outAccessorySet.Tables[0].Rows)
                {
                    if (String.Compare(((DataRow)rowAcc)["baseCD"].ToString(), i.Key, true) == 0)
                    {
                        modelNM = ((DataRow)rowAcc)["name"].ToString();
                        break;
                    }
                }
                if (!String.IsNullOrEmpty(modelNM))
                {
                    newTbl.Rows.Add(new object[] { modelNM, (int)i.Value });
                }

            }

            foreach (var i in indoorAccessoryList)
            {
                string modelNM = "";
                if (string.Compare(i.Key.Key.ToString(), "00") == 0)
                {
                    // Panels match on panelID and take panelNM. Other classes match on baseCD and
                    // take the localized name.
                    foreach (var rowAcc in panelSet.Tables[0].Rows)
                    {
                        if (String.Compare(((DataRow)rowAcc)["panelID"].ToString(), i.Key.Value, true) == 0)
                        {
                            modelNM = ((DataRow)rowAcc)["panelNM"].ToString();
                            break;
                        }
                    }
                }
                else
                {
                    foreach (var rowAcc in pipAccessorySet.Tables[0].Rows)
                    {
                        if (String.Compare(((DataRow)rowAcc)["baseCD"].ToString(), i.Key.Value, true) == 0)
                        {
                            modelNM = ((DataRow)rowAcc)["name"].ToString();
                            break;
                        }
                    }
                }
                if (!String.IsNullOrEmpty(modelNM))
                {
                    newTbl.Rows.Add(new object[] { modelNM, (int)i.Value });
                }

            }

            foreach (var i in fcuAccessoryList)
            {
                string modelNM = "";
                foreach (var rowAcc in pipAccessorySet.Tables[0].Rows)
                {
                    if (String.Compare(((DataRow)rowAcc)["baseCD"].ToString(), i.Key.Value, true) == 0)
                    {
                        modelNM = ((DataRow)rowAcc)["name"].ToString();
                        break;
                    }
                }
                if (!String.IsNullOrEmpty(modelNM))
                {
                    newTbl.Rows.Add(new object[] { modelNM, (int)i.Value });
                }
            }
            // Piping components and controls go in under their raw model names with no lookup. The
            // same model counted under two piping tags therefore yields two rows.
            foreach (var i in pipingAccessoryList)
            {
                newTbl.Rows.Add(new object[] { i.Key.Value, (int)i.Value });
            }
            foreach (var i in controlAccessoryList)
            {
                newTbl.Rows.Add(new object[] { i.Key, (int)i.Value });
            }
            #region ---Make CSV Table---

            StreamWriter csvFile = null;
            // Item numbers start at 10 and step by 10: 10, 20, 30, and so on.
            int displayCounter = 10;

            try
            {
                csvFile = new StreamWriter(targetPath);

                bool bUsePriceList = Globals.MainForm.UsePriceList;
                // The field separator and the decimal separator are chosen together from
                // bCommaSplit.
                string commaOption = bCommaSplit ? "," : ";";
                // The ';' file is the list for a decimal comma: its prices are written with one.
                System.Globalization.NumberFormatInfo decimals = new System.Globalization.NumberFormatInfo { NumberDecimalSeparator = bCommaSplit ? "." : "," };
                string[] headerPL = new string[] {"Item No"  ,"Parent Item No" , "Model Code", "1st channel Account No", "Unit Price", "BO Quantity", "Effective Volume (%)",  "Description"  };
                if (bUsePriceList)
                {
                    string tableName = PriceWrapper.PriceMan.getCurPriceTableUnitName();
                }

                for (int i = 0; i < newTbl.Rows.Count; i++)
                {
                    int quantity = 0;
                    double dPrice = 0.0;
                    double dCombinationPrice = 0.0;
                    double dQuantity = 0.0;
                    double dEffectiveRate = 0;

                    // The header is written just before the first data row, so an empty table
                    // leaves the file created but empty.
                    if (i == 0)
                    {
                        for (int j = 0; j < headerPL.Count(); j++)
                        {
                            csvFile.Write(headerPL[j]);
                            if (j != headerPL.Count() - 1)
                                csvFile.Write(commaOption);
                        }
                        csvFile.Write(csvFile.NewLine);
                    }
                    string str;
                    if (bUsePriceList)
                    {
                        // A count that does not parse as an integer falls back to 1.
                        if (!int.TryParse(newTbl.Rows[i]["cnt"].ToString(), out quantity))
                        {
                            quantity = 1;
                        }
                        // The price record is looked up by model name in the current price table,
                        // and the three values come back through ref parameters.
                        PriceWrapper.PriceMan.getPriceRecordInfoOfCurPriceTable(newTbl.Rows[i]["modelNM"].ToString(), ref dPrice, ref dQuantity, ref dCombinationPrice);

                        // The combination price from the lookup is what fills the Unit Price
                        // column. With no price list in use it stays 0, and the cell is then left
                        // empty.
                        dEffectiveRate = dCombinationPrice;
                    }

                    // With ',' as the separator, model M1, count 4 and price 1234.5 produce
                    // "10,,M1,,1234.5,4,100,". The fields are item number, an empty parent, model,
                    // an empty account number, price, quantity and a fixed 100 for Effective
                    // Volume, with the trailing separator leaving Description empty. With ';' the
                    // price becomes "1234,5".
                    str = String.Format("{0}{5}{5}{1}{5}{5}{2}{5}{3}{5}{4}{5}", displayCounter,
                        newTbl.Rows[i]["modelNM"], dEffectiveRate > 0 ? dEffectiveRate.ToString(decimals) : string.Empty, //Unit Price
                        newTbl.Rows[i]["cnt"], 100, commaOption);
                    csvFile.WriteLine(str);
                    displayCounter += 10;
                }
            }
            finally
            {
                // Disposing the writer flushes buffered text to the file and closes it, even when
                // writing throws partway through.
                if (csvFile != null)
                    csvFile.Dispose();
            }


            #endregion
        }
    }
}
