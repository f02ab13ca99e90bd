/*
 * Builds the equipment-list system sheet of an Excel export and classifies what kinds of units a
 * project holds. The export walks every outdoor unit and chiller in the space layout. For each one
 * it gathers counts of its outdoor models or modules, outdoor accessories, piping parts from the
 * piping layout, and connected indoor units or FCUs with their panels and accessories. It writes
 * one row per counted item, then merges and borders the unit's block of rows. Two row counters
 * carry each block's start and end from one unit to the next. The other methods load the price
 * list into a toolbar combo and read the space layout and database to report ERV, FCU and
 * chiller-only modes.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Xml.Linq;

using Microsoft.Win32;
using DVMPro.Data;
using LateBindingApi.Excel;
using LateBindingApi.Excel.Enums;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using DevExpress.XtraVerticalGrid;
using Infragistics.Win.UltraWinGrid;



#endregion

namespace DVMPro.Forms
{   
	#region Class SalesMain
    /// <summary>
    /// Main form
    /// </summary>
    public partial class SalesMain : System.Windows.Forms.Form
    {   
		#region GUI Component

		private void OnExcelExport_SystemSheet(    ref Workbook workBook, ref DataSet outdoorDS, ref DataSet moduleDS,
                                                ref DataSet chillerDS, ref DataSet indoorDS, ref DataSet outdoorAccDS,
                                                ref DataSet accDS, ref DataSet panelDS)
        {
            // The system sheet is the worksheet at index 3 of the workbook's collection.
            Worksheet oSheet = workBook.Worksheets[3];

            IEnumerable<XElement> elements = null;
            // Outdoor units and chillers both come from the space layout; piping data is read
            // separately for each unit further down.
            IEnumerable<XElement> odusElement = XmlHandler.GetElementOfSpaceLayout().Descendants(XmlHandler.DvmNameSpace + XmlHandler.TagOutdoor);
            IEnumerable<XElement> fcusElement = XmlHandler.GetElementOfSpaceLayout().Descendants(XmlHandler.DvmNameSpace + XmlHandler.TagChiller);
            if (odusElement == null && fcusElement == null)
                return;
                
            // Union compares XElement by reference, so it only removes an element that appears in
            // both sequences; it does not merge units that share an id.
            elements = odusElement.Union(fcusElement);

            // punchBaseRowIndex is the next free row. punchTitleRowIndex is the first row of the
            // current unit's block. Both start at 5, the first data row below the sheet's header.
            int punchBaseRowIndex  = 5;
            int punchTitleRowIndex = 5;
            foreach (XElement element in elements)
            {
                // A unit is treated as a chiller when its element name matches the chiller tag,
                // ignoring case; every other element is handled as an outdoor unit.
                bool bIsChiller = string.Compare(element.Name.LocalName, XmlHandler.TagChiller, true) == 0;
                    
                // Missing attributes become empty strings. An empty id makes the whole unit be
                // skipped below.
                string outdoorID = element.Attribute(XmlHandler.TagId) == null ? "" : element.Attribute(XmlHandler.TagId).Value;
                string outdoorDBID = element.Attribute(XmlHandler.TagDBId) == null ? "" : element.Attribute(XmlHandler.TagDBId).Value;
                string outdoorName = element.Attribute(XmlHandler.TagName) == null ? "" : element.Attribute(XmlHandler.TagName).Value;

                string floorName = "";

                // These dictionaries are rebuilt for every unit, so counts never carry over
                // between blocks. dicModelCount holds outdoor model to quantity, and
                // dicIndoorModelCount holds (floor, model id) to name and count.
                // dicPanelModelCount collects both panels and indoor accessories. dicErvModelCount
                // holds (piping tag, model) to count.
                Dictionary<string, int> dicModelCount = new Dictionary<string, int>();
                Dictionary<string, int> dicAccessoryModelCount = new Dictionary<string, int>();
                Dictionary<KeyValuePair<string, string>, structModelInfo> dicIndoorModelCount = new Dictionary<KeyValuePair<string, string>, structModelInfo>();
                Dictionary<string, int> dicPanelModelCount = new Dictionary<string, int>();
                Dictionary<KeyValuePair<string, string>, int> dicErvModelCount = new Dictionary<KeyValuePair<string, string>, int>();

                // A unit with no id writes no rows and leaves both row counters unchanged.
                if (!string.IsNullOrEmpty(outdoorID))
                {                        
                    DataRow[] dr = null;
                    if (!bIsChiller)
                    {
                        // The DB id is inserted into the filter without quotes, so the outdoorID
                        // column is compared as a number.
                        dr = outdoorDS.Tables[0].Select(string.Format("outdoorID = {0}", outdoorDBID));
                    }
                    else
                    {
                        dr = chillerDS.Tables[0].Select(string.Format("outdoorID = {0}", outdoorDBID));
                    }

                    // A direct hit means the unit is a single model. Otherwise the id is looked up
                    // as a combination of modules below.
                    if (dr != null && dr.Count() > 0)
                    {
                        int qty = 1;
                        // int.TryParse sets qty to 0 when parsing fails, so it is reset to 1.
                        // Outdoor units skip the parse and always count as 1.
                        if (bIsChiller && !int.TryParse(element.Attribute(XmlHandler.TagQty).Value, out qty))
                            qty = 1;

                        // A null or DBNull model name adds nothing. The unit then has no outdoor
                        // model, which affects the D/E merge logic further down.
                        if (dr[0]["modelNM"] != null && dr[0]["modelNM"] != DBNull.Value)
                            dicModelCount[dr[0]["modelNM"].ToString()] = qty;
                    }
                    else
                    {
                        // A chiller that is not in the chiller table is skipped entirely, with no
                        // rows written.
                        if (bIsChiller)
                            continue;

                        // The outdoor unit's DB id is looked up as a mixed unit in the module
                        // table. Each matching row names one single outdoor model and how many of
                        // it the combination holds.
                        dr = moduleDS.Tables[0].Select(string.Format("mixOutdoorID = {0}", outdoorDBID));

                        if (dr == null || dr.Count() <= 0)
                            continue;

                        foreach (DataRow dataRow in dr)
                        {
                            string modelId = dataRow["singleOutdoorID"].ToString();
                            // Convert.ToInt32 throws if the count column is empty or not an
                            // integer.
                            int modelCount = Convert.ToInt32(dataRow["singleOutdoorCount"].ToString());

                            DataRow[] singleOutdooorRow = outdoorDS.Tables[0].Select(string.Format("outdoorID={0}", modelId));

                            if (singleOutdooorRow != null && singleOutdooorRow.Count() > 0)
                            {
                                // Assignment rather than addition means that two module rows
                                // naming the same model leave only the later count.
                                dicModelCount[singleOutdooorRow[0]["modelNM"].ToString()] = modelCount;                                    
                            }                                
                        }
                    }
                        
                    // The outdoor unit's floor fills column B of every row in this block.
                    floorName = XmlHandler.GetFloorNameOfUnit(outdoorID);
                    IEnumerable<XElement> outdoorAccessoryElement = element.Descendants(XmlHandler.DvmNameSpace + XmlHandler.TagOutdoorAccessory);
                    if (outdoorAccessoryElement != null && outdoorAccessoryElement.Count() > 0)
                    {
                        foreach (XElement child in outdoorAccessoryElement)
                        {
                            // Each outdoor accessory is matched by its base code in the outdoor
                            // accessory table; an accessory with no match is ignored.
                            DataRow[] accessoryrow = outdoorAccDS.Tables[0].Select(string.Format("baseCD={0}", child.Attribute(XmlHandler.TagAccBCD).Value));
                            if (accessoryrow != null && accessoryrow.Count() > 0)
                            {
                                string modelName = accessoryrow[0]["name"].ToString();
                                // A missing count attribute counts as 1.
                                int modelCnt = child.Attribute(XmlHandler.TagAccCnt) == null ? 1 : Convert.ToInt32(child.Attribute(XmlHandler.TagAccCnt).Value);
                                if (!string.IsNullOrEmpty(modelName))
                                {
                                    // Repeated accessories with the same name overwrite each other
                                    // rather than add up.
                                    dicAccessoryModelCount[modelName] = modelCnt;
                                }
                            }
                        }
                    }

                    XElement elementOfPipingLayout = XmlHandler.GetElementOfPipingLayout();
                    // Piping parts are counted only for outdoor units, never for chillers.
                    if (elementOfPipingLayout != null && !bIsChiller)
                    {
                        // Finds this unit's counterpart in the piping layout by matching the id
                        // attribute.
                        IEnumerable<XElement> outdoorElementCaseOfPipingLayout = XmlHandler.GetElementOfPipingLayout().Descendants(XmlHandler.DvmNameSpace + XmlHandler.TagOutdoor).Where(odu => odu.Attribute(XmlHandler.TagId).Value == outdoorID);
                        if (outdoorElementCaseOfPipingLayout != null && outdoorElementCaseOfPipingLayout.Count() > 0)
                        {
                            // Single throws if the piping layout holds more than one outdoor
                            // element with this id.
                            XElement signleOutdoorElementCaseOfPipingLayout = outdoorElementCaseOfPipingLayout.Single();
                            string[] tagArray = { "mcu", "joint", "header", "eevkit" };
                            foreach (string tag in tagArray)
                            {
                                foreach (XElement mcuElement in signleOutdoorElementCaseOfPipingLayout.Descendants(XmlHandler.DvmNameSpace + tag))
                                {
                                    string mamenUnitForFilter = mcuElement.Attribute(XmlHandler.TagModel).Value;
                                    // A model attribute may list several models separated by '/'.
                                    // Each model is counted separately under the piping tag it was
                                    // found in. For example, a joint "A/B" and a joint "A" give
                                    // (joint, A) = 2 and (joint, B) = 1.
                                    string[] tempMcuModelArray = mamenUnitForFilter.Split('/');
                                    foreach (string model in tempMcuModelArray)
                                    {
                                        try
                                        {
                                            // Add throws ArgumentException for an existing key,
                                            // and the catch turns that into an increment. The
                                            // first occurrence counts 1 and each repeat adds 1.
                                            dicErvModelCount.Add(new KeyValuePair<string, string>(tag, model), 1);
                                        }
                                        catch (ArgumentException)
                                        {
                                            dicErvModelCount[new KeyValuePair<string, string>(tag, model)] =
                                            dicErvModelCount[new KeyValuePair<string, string>(tag, model)] + 1;
                                        }
                                    }
                                }
                            }                                
                        }
                    }

                    IEnumerable<XElement> indoorElements = null;
                    // Outdoor units list their connected indoor units, while chillers list their
                    // connected FCUs.
                    if (!bIsChiller)
                        indoorElements = XmlHandler.GetElementsOfConnectedIndoors(outdoorID);
                    else
                        indoorElements = XmlHandler.GetElementsOfConnectedFCUs(outdoorID);

                    if (indoorElements != null)
                    {                           
                        foreach (XElement indoorElement in indoorElements)
                        {
                            string indoorID = indoorElement.Attribute(XmlHandler.TagId) == null ? "" : indoorElement.Attribute(XmlHandler.TagId).Value;

                            // Connections without an id are skipped and add nothing to any count.
                            if (!string.IsNullOrEmpty(indoorID))
                            {
                                XElement connectionedIndoorElement = null;
                                if (!bIsChiller)
                                    connectionedIndoorElement = XmlHandler.GetElementOfIndoor(indoorID);
                                else
                                    connectionedIndoorElement = XmlHandler.GetElementOfFCU(indoorID);

                                if (connectionedIndoorElement != null)
                                {
                                    string modelId = "";
                                    string modelName = "";
                                    string floor = "";

                                    if (!bIsChiller)
                                        modelId = connectionedIndoorElement.Attribute(XmlHandler.TagDBId) == null ? "" : connectionedIndoorElement.Attribute(XmlHandler.TagDBId).Value;
                                    else
                                        modelId = connectionedIndoorElement.Attribute(XmlHandler.TagModelNM) == null ? "" : connectionedIndoorElement.Attribute(XmlHandler.TagModelNM).Value;
                                        
                                    modelName = connectionedIndoorElement.Attribute(XmlHandler.TagName).Value;
                                    floor = XmlHandler.GetFloorNameOfUnit(indoorID);

                                    // Units of the same model on the same floor collapse into one
                                    // row, and the count is how many of them connect to this unit.
                                    KeyValuePair<string, string> key = new KeyValuePair<string, string>(floor, modelId);
                                    structModelInfo struct_modelInfo;
                                    struct_modelInfo.modelName = modelName;
                                    struct_modelInfo.modelCount = 1;
                                    // structModelInfo is a value type, so a repeat key must be
                                    // read out, incremented and stored back. Changing the copy
                                    // alone would not reach the dictionary. The name kept is the
                                    // one from the first unit seen for the key.
                                    try
                                    {
                                        dicIndoorModelCount.Add(key, struct_modelInfo);
                                    }
                                    catch (ArgumentException)
                                    {
                                        struct_modelInfo = dicIndoorModelCount[key];
                                        struct_modelInfo.modelCount = struct_modelInfo.modelCount + 1;
                                        dicIndoorModelCount[key] = struct_modelInfo;
                                    }                                        
                                        
                                    IEnumerable<XElement> accessoryElements = null;
                                    if (!bIsChiller)
                                        accessoryElements = connectionedIndoorElement.Descendants(XmlHandler.DvmNameSpace + XmlHandler.TagIndoorAccessory);
                                    else
                                        accessoryElements = connectionedIndoorElement.Descendants(XmlHandler.DvmNameSpace + XmlHandler.TagFCUAccessory);

                                    if (accessoryElements != null)
                                    {
                                        foreach(XElement accessoryElement in accessoryElements)
                                        {
                                            int accessoryCount = 0;

                                            // The class code decides whether the accessory is a
                                            // panel. The base code identifies the specific panel
                                            // or accessory row.
                                            string accBCD = accessoryElement.Attribute(XmlHandler.TagAccClassBCD).Value;
                                            string accName = accessoryElement.Attribute(XmlHandler.TagAccBCD).Value;

                                            DataRow[] drAccessories = null;
                                            // Class code "00" marks a panel, looked up by panelID
                                            // in panelDS. Any other class is looked up by base
                                            // code in accDS.
                                            if (accBCD == "00")
                                            {
                                                if (panelDS != null && panelDS.Tables[0].Rows.Count > 0)
                                                {
                                                    drAccessories = panelDS.Tables[0].Select(string.Format("panelID={0}", accName));

                                                    if (drAccessories != null && drAccessories.Count() > 0)
                                                    {
                                                        string model_name = drAccessories.First()["panelNM"].ToString();

                                                        try
                                                        {
                                                            // Each panel counts 1 per indoor unit that carries
                                                            // it, and the count is keyed by panel name.
                                                            dicPanelModelCount.Add(model_name, 1);
                                                        }
                                                        catch (ArgumentException)
                                                        {
                                                            dicPanelModelCount[model_name] = dicPanelModelCount[model_name] + 1;
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    // A missing or non-numeric count attribute makes
                                                    // Convert throw, and the catch falls back to 1.
                                                    accessoryCount = Convert.ToInt32(accessoryElement.Attribute(XmlHandler.TagAccCnt).Value);
                                                }
                                                catch (Exception)
                                                {
                                                    accessoryCount = 1;
                                                }

                                                if (accDS != null && accDS.Tables[0].Rows.Count > 0)
                                                {
                                                    // The base code is text, so it is quoted in the
                                                    // filter after passing through EscapeSqlText.
                                                    drAccessories = accDS.Tables[0].Select(string.Format("baseCD='{0}'", EscapeSqlText(accName)));

                                                    if (drAccessories != null && drAccessories.Count() > 0)
                                                    {
                                                        string model_name = drAccessories.First()["name"].ToString();

                                                        try
                                                        {
                                                            // Non-panel accessories share dicPanelModelCount
                                                            // with panels and add their attribute counts. For
                                                            // example, two indoor units each with count 2 give
                                                            // 4.
                                                            dicPanelModelCount.Add(model_name, accessoryCount);
                                                        }
                                                        catch (ArgumentException)
                                                        {
                                                            dicPanelModelCount[model_name] = dicPanelModelCount[model_name] + accessoryCount;
                                                        }
                                                    }
                                                }
                                            }                                                
                                        }
                                    }
                                }
                            }
                        }

                        // Rows are written only when the connected-unit lookup returned a
                        // sequence. If it did not, the outdoor accessory and piping counts
                        // gathered above are not written either. Each write advances
                        // punchBaseRowIndex by one row.
                        foreach (KeyValuePair<KeyValuePair<string, string>, structModelInfo> keyvalueMap in dicIndoorModelCount)
                        {
                            string modelName = "";
                            string modelNameModify = "";
                            KeyValuePair<string, string> key = keyvalueMap.Key;

                            string modelIDOfIndoor = key.Value;

                            DataRow[] drIndoors = null;

                            if (!bIsChiller)
                            {
                                // An indoor DB id with no row in indoorDS gets "-" in column H
                                // instead of a model name.
                                drIndoors = indoorDS.Tables[0].Select(string.Format("indoorID={0}", modelIDOfIndoor));

                                if (drIndoors == null || drIndoors.Count() <= 0)
                                    modelNameModify = "-";
                                else
                                    modelNameModify = drIndoors[0]["modelNM"].ToString();

                                modelName = keyvalueMap.Value.modelName;
                            }
                            else
                            {
                                // For chillers the group key already holds the FCU's model name,
                                // so it goes straight into column H.
                                key = keyvalueMap.Key;
                                modelNameModify = key.Value;
                                modelName = keyvalueMap.Value.modelName;
                            }

                            oSheet.get_Range(string.Format("B{0}", punchBaseRowIndex)).Value = floorName;
                            oSheet.get_Range(string.Format("C{0}", punchBaseRowIndex)).Value = outdoorName;
                            oSheet.get_Range(string.Format("F{0}", punchBaseRowIndex)).Value = keyvalueMap.Key.Key;
                            oSheet.get_Range(string.Format("G{0}", punchBaseRowIndex)).Value = modelName; 
                            oSheet.get_Range(string.Format("H{0}", punchBaseRowIndex)).Value = modelNameModify;
                            oSheet.get_Range(string.Format("I{0}", punchBaseRowIndex)).Value = keyvalueMap.Value.modelCount;
                            punchBaseRowIndex++;
                        }

                        // All accessory-type rows share the "Acc" label in column G and "-" in
                        // column F.
                        string accTitle = "Acc";

                        // Outdoor accessory rows come after the indoor groups, in the dictionary's
                        // enumeration order.
                        foreach (KeyValuePair<string, int> keyvalueMap in dicAccessoryModelCount)
                        {
                            oSheet.get_Range(string.Format("B{0}", punchBaseRowIndex)).Value = floorName;
                            oSheet.get_Range(string.Format("C{0}", punchBaseRowIndex)).Value = outdoorName;
                            oSheet.get_Range(string.Format("F{0}", punchBaseRowIndex)).Value = "-";
                            oSheet.get_Range(string.Format("G{0}", punchBaseRowIndex)).Value = accTitle;
                            oSheet.get_Range(string.Format("H{0}", punchBaseRowIndex)).Value = keyvalueMap.Key;
                            oSheet.get_Range(string.Format("I{0}", punchBaseRowIndex)).Value = keyvalueMap.Value;
                            punchBaseRowIndex++;
                        }

                        // Panels and indoor accessories share one dictionary, so they form one run
                        // of rows keyed by name.
                        foreach(KeyValuePair<string, int> keyvalueMap in dicPanelModelCount)
                        {
                            oSheet.get_Range(string.Format("B{0}", punchBaseRowIndex)).Value = floorName;
                            oSheet.get_Range(string.Format("C{0}", punchBaseRowIndex)).Value = outdoorName;
                            oSheet.get_Range(string.Format("F{0}", punchBaseRowIndex)).Value = "-";
                            oSheet.get_Range(string.Format("G{0}", punchBaseRowIndex)).Value = accTitle;
                            oSheet.get_Range(string.Format("H{0}", punchBaseRowIndex)).Value = keyvalueMap.Key;
                            oSheet.get_Range(string.Format("I{0}", punchBaseRowIndex)).Value = keyvalueMap.Value;
                            punchBaseRowIndex++;
                        }

                        // Piping-part rows show only the model. The piping tag in the key is
                        // dropped, so a model counted under two tags appears on two rows.
                        foreach (KeyValuePair<KeyValuePair<string, string>, int> keyvalueMap in dicErvModelCount)
                        {
                            oSheet.get_Range(string.Format("B{0}", punchBaseRowIndex)).Value = floorName;
                            oSheet.get_Range(string.Format("C{0}", punchBaseRowIndex)).Value = outdoorName;
                            oSheet.get_Range(string.Format("F{0}", punchBaseRowIndex)).Value = "-";
                            oSheet.get_Range(string.Format("G{0}", punchBaseRowIndex)).Value = accTitle;
                            oSheet.get_Range(string.Format("H{0}", punchBaseRowIndex)).Value = keyvalueMap.Key.Value;
                            oSheet.get_Range(string.Format("I{0}", punchBaseRowIndex)).Value = keyvalueMap.Value;
                            punchBaseRowIndex++;
                        }
                    }

                    // bChanged records whether the block had to be padded with empty rows to give
                    // each outdoor model at least one row.
                    bool bChanged = false;

                    for (char col = 'B'; col <= 'C'; col++)
                    {
                        // When the unit has more outdoor models than written rows, the block is
                        // extended. For example, title row 5 with one indoor row makes base 6.
                        // Three models are more than the 1 row, so base grows by 2 to 8, and the
                        // block becomes rows 5–7. The padding happens in the first pass, for
                        // column B, and the check fails for column C.
                        if (dicModelCount.Count > (punchBaseRowIndex - punchTitleRowIndex))
                        {
                            bChanged = true;
                            punchBaseRowIndex += dicModelCount.Count - (punchBaseRowIndex - punchTitleRowIndex);
                        }
                        // B and C are merged over the whole block. Excel keeps the top-left value
                        // of a merged range, so the floor and name written on the first row show
                        // for the block.
                        oSheet.get_Range(string.Format("{0}{1}", col, punchTitleRowIndex), string.Format("{0}{1}", col, (punchBaseRowIndex - 1))).Merge();
                    }

                    if (bChanged && !bIsChiller)
                    {
                        for (char col = 'F'; col <= 'I'; col++)
                        {
                            // With title 5 and two indoor groups, base first stands at 7. Three
                            // models pad it to 8, so start is 5 + 1 = 6 and end is 7, and rows 6–7
                            // merge in F to I.
                            int start = punchTitleRowIndex + Math.Max(0, dicIndoorModelCount.Count - 1);
                            int end = punchBaseRowIndex - 1;
                            oSheet.get_Range(string.Format("{0}{1}", col, start), string.Format("{0}{1}", col, end)).Merge();
                        }
                    }


                    // With exactly one outdoor model, D and E span the whole block. With several
                    // models, the block is divided among them.
                    if (dicModelCount.Count == 1)
                    {
                        for (char col = 'D'; col <= 'E'; col++)
                        {
                            oSheet.get_Range(string.Format("{0}{1}", col, punchTitleRowIndex), string.Format("{0}{1}", col, (punchBaseRowIndex - 1))).Merge();
                        }

                        // B and C are only written by the row loops above, so a chiller block with
                        // no FCU groups gets its floor and name here.
                        if (bIsChiller && dicIndoorModelCount.Count == 0)
                        {
                            oSheet.get_Range(string.Format("B{0}", punchTitleRowIndex)).Value = floorName;
                            oSheet.get_Range(string.Format("C{0}", punchTitleRowIndex)).Value = outdoorName;
                        }

                        // Written to the block's first row, which is the visible cell of the
                        // merged D and E range.
                        oSheet.get_Range(string.Format("D{0}", punchTitleRowIndex)).Value = dicModelCount.First().Key;
                        oSheet.get_Range(string.Format("E{0}", punchTitleRowIndex)).Value = dicModelCount.First().Value;
                    }
                    else
                    {
                        // Splits the block evenly among the models. Example: 7 rows and 3 models
                        // give 2 rows per model with remainder 1, so the merges are rows 5–6, 7–8 and
                        // 9–11, with the last model taking the extra row.
                        int differenceSpace = punchBaseRowIndex - punchTitleRowIndex;
                        // Integer division gives each model's share of rows. For example, 6 rows
                        // and 3 models give 2 rows each.
                        int rowsPerModel = differenceSpace / dicModelCount.Count;
                        int tempTitleRowIndex = punchTitleRowIndex;
                        // If the rows divide evenly, every model gets exactly rowsPerModel rows; otherwise
                        // the last range absorbs the remainder.
                        if (differenceSpace % dicModelCount.Count == 0)
                        {
                            // Even split: each model's merged D/E range starts rowsPerModel rows
                            // after the previous one, and its name and quantity go in the range's
                            // first row.
                            foreach (KeyValuePair<string, int> keyvalueMap in dicModelCount)
                            {
                                oSheet.get_Range(string.Format("D{0}", tempTitleRowIndex), string.Format("D{0}", (tempTitleRowIndex + rowsPerModel - 1))).Merge();
                                oSheet.get_Range(string.Format("E{0}", tempTitleRowIndex), string.Format("E{0}", (tempTitleRowIndex + rowsPerModel - 1))).Merge();
                                oSheet.get_Range(string.Format("D{0}", tempTitleRowIndex)).Value = keyvalueMap.Key;
                                oSheet.get_Range(string.Format("E{0}", tempTitleRowIndex)).Value = keyvalueMap.Value;
                                tempTitleRowIndex = tempTitleRowIndex + rowsPerModel;
                            }
                        }
                        else
                        {
                            // Uneven split: ranges are computed by index, and the last one runs to
                            // the block's end.
                            for (int idxCnt = 1; idxCnt <= dicModelCount.Count; idxCnt++)
                            {
                                int start = punchTitleRowIndex + (rowsPerModel * (idxCnt - 1));
                                int end = punchTitleRowIndex + (rowsPerModel * idxCnt) - 1;
                                if (idxCnt == dicModelCount.Count)
                                {
                                    end = punchBaseRowIndex - 1;
                                }
                                oSheet.get_Range(string.Format("D{0}", start), string.Format("D{0}", end)).Merge();
                                oSheet.get_Range(string.Format("E{0}", start), string.Format("E{0}", end)).Merge();
                            }
                            // The writes step by rowsPerModel from the title row, so each value
                            // lands on the first row of the range computed for the same index.
                            foreach (KeyValuePair<string, int> keyvalueMap in dicModelCount)
                            {
                                oSheet.get_Range(string.Format("D{0}", tempTitleRowIndex)).Value = keyvalueMap.Key;
                                oSheet.get_Range(string.Format("E{0}", tempTitleRowIndex)).Value = keyvalueMap.Value;
                                tempTitleRowIndex = tempTitleRowIndex + rowsPerModel;
                            }
                        }
                    }

                    // The border range always starts at B5, so after each unit it covers every
                    // block written so far and restyles the earlier blocks as well.
                    string border_start = "B5";
                    string border_end = string.Format("I{0}", punchBaseRowIndex - 1);

                    oSheet.get_Range(border_start, border_end).Borders[XlBordersIndex.xlEdgeLeft].LineStyle = XlLineStyle.xlContinuous;
                    oSheet.get_Range(border_start, border_end).Borders[XlBordersIndex.xlEdgeRight].LineStyle = XlLineStyle.xlContinuous;
                    oSheet.get_Range(border_start, border_end).Borders[XlBordersIndex.xlEdgeTop].LineStyle = XlLineStyle.xlContinuous;
                    oSheet.get_Range(border_start, border_end).Borders[XlBordersIndex.xlEdgeBottom].LineStyle = XlLineStyle.xlContinuous;
                    oSheet.get_Range(border_start, border_end).Borders[XlBordersIndex.xlInsideHorizontal].LineStyle = XlLineStyle.xlContinuous;
                    oSheet.get_Range(border_start, border_end).Borders[XlBordersIndex.xlInsideVertical].LineStyle = XlLineStyle.xlContinuous;
                    // A weight of 2 is Excel's thin border weight, applied to the outer edges and
                    // the inner lines.
                    oSheet.get_Range(border_start, border_end).Borders[XlBordersIndex.xlEdgeLeft].Weight = 2;
                    oSheet.get_Range(border_start, border_end).Borders[XlBordersIndex.xlEdgeRight].Weight = 2;
                    oSheet.get_Range(border_start, border_end).Borders[XlBordersIndex.xlEdgeTop].Weight = 2;
                    oSheet.get_Range(border_start, border_end).Borders[XlBordersIndex.xlEdgeBottom].Weight = 2;
                    oSheet.get_Range(border_start, border_end).Borders[XlBordersIndex.xlInsideHorizontal].Weight = 2;
                    oSheet.get_Range(border_start, border_end).Borders[XlBordersIndex.xlInsideVertical].Weight = 2;

                    // The next unit's block starts on the first row after this one.
                    punchTitleRowIndex = punchBaseRowIndex;
                }
            }
        }

		#endregion

        #region Local Function(Load - PriceList)
        /// <summary>
        /// Loads the price list.
        /// </summary>
        private void LoadPriceList()
        {
            // Reads an internal price list.
            string priceListPath = string.Format("{0}\\Info\\DvmPriceLayout.xml", USAExtension.GetDataLocationPath());

            // The path must be set before readInnerXml, which loads the price tables that the
            // following calls query.
            PriceWrapper.PriceMan.setInnerXmlPath(priceListPath);
            PriceWrapper.PriceMan.readInnerXml();

            // sets the price list
            uint priceTableCount = PriceWrapper.PriceMan.getPriceTableCount();

            // The toolbar combo keyed "priceList" receives one item per price table, listed in
            // index order.
            ComboBoxTool comboBoxTool = (ComboBoxTool)ultraToolbarsManager1.Tools["priceList"];

            ValueList valueList = new ValueList();

            // Price tables are addressed by a zero-based unsigned index up to the count reported
            // by the price manager.
            for (uint i = 0; i < priceTableCount; i++)
            {
                string priceTableName   = PriceWrapper.PriceMan.getPriceTableName(i);

                valueList.ValueListItems.Add(priceTableName);
            }

            comboBoxTool.ValueList = valueList;

            string priceTableOfSystem = PriceWrapper.PriceMan.getCurPriceTable();
            // Selects the item whose data value equals the price manager's current table name.
            comboBoxTool.SelectedItem = comboBoxTool.ValueList.FindByDataValue(priceTableOfSystem);
        }

        #endregion

        #region Local Function(MixMode)

        /// <summary>
        /// Checks the ERV.
        /// </summary>
        /// <returns> 0: no ERV, 1/2: indoor units with ERV, 3/4: ERV only (2 and 4 when a group holds units), -1: no indoor unit, -2: DB error.</returns>
        private int CheckERVMixMode()
        {
            // Indoor units are read from the space layout. Groups are read from the unit layout
            // and decide the 1-versus-2 and 3-versus-4 split.
            XElement unitElement        = XmlHandler.GetElementOfUnitLayout();
            XElement spaceLayoutElement = XmlHandler.GetElementOfSpaceLayout();

            List<string> dbIDIndoorList = new List<string>();

            // Indoor units that share a DB id count once, so every check below compares distinct
            // ids with database rows.
            IEnumerable<XElement> indoorElements = spaceLayoutElement.Descendants(XmlHandler.DvmNameSpace + XmlHandler.TagIndoor);
            foreach (XElement indoorElement in indoorElements)
            {
                string indoorId = indoorElement.Attribute(XmlHandler.TagDBId).Value;
                if(!dbIDIndoorList.Contains(indoorId))
                    dbIDIndoorList.Add(indoorId);
            }

            // For example, with 3 distinct ids of which 2 appear in IndoorDVM or CAC, the counts
            // differ and the ERV checks run. If all 3 appeared, the result would be 0.
            if (dbIDIndoorList.Count > 0)
            {
                string indoorIDList = "";

                // Send dvm model and ERV query.
                foreach (string indoorDVM in dbIDIndoorList)
                {
                    long numericID;
                    // Every id must parse as a number, both to form the IN list and because the
                    // database compares numeric ids. Any non-numeric id returns -2 before a query
                    // is sent.
                    if (!long.TryParse(indoorDVM, out numericID))
                        return -2; // DB Error.

                    if (!string.IsNullOrEmpty(indoorIDList))
                        indoorIDList += ",";
                    
                    indoorIDList += numericID;
                }

                // The Union merges ids found in both IndoorDVM and CAC, so each id contributes at
                // most one row to the count compared below.
                string query = string.Format(@"Select indoorID From IndoorDVM Where indoorID in ({0}) Union
                                             Select cacID As indoorID From CAC Where cacID in ({0});", indoorIDList);

                DataSet ds = null;
                try
                {
                    ds = Globals.DBHandler.GetDataSet(query);
                }
                catch (Exception)
                {
                    return -2; // DB Error.
                }

                // Every distinct id being a DVM or CAC unit means there is no ERV in the project.
                if (dbIDIndoorList.Count == ds.Tables[0].Rows.Count)
                    return 0;

                //Check ERV Exclusive Mode.
                bool bOnlyERV = false;

                // Groups with no child elements are empty. If there are no groups at all, bOnlyERV
                // stays false.
                IEnumerable<XElement> groupElements = unitElement.Descendants(XmlHandler.DvmNameSpace + XmlHandler.TagGroup);
                int groupCnt = groupElements.Count();
                if (groupCnt > 0)
                {
                    int emptyGroupCnt = 0;
                    foreach (XElement groupElement in groupElements)
                    {
                        if (!groupElement.HasElements)
                        {
                            emptyGroupCnt++;
                        }
                    }

                    // bOnlyERV is true only when at least one group holds child elements.
                    if (emptyGroupCnt > 0 && groupCnt == emptyGroupCnt)
                    {
                        bOnlyERV = false;
                    }
                    else
                    {
                        bOnlyERV = true;
                    }
                }

                // Checks which of the same distinct ids are ERV units.
                query = string.Format("Select indoorID From IndoorERV Where indoorID in ({0});", indoorIDList);
                try
                {
                    ds = null;
                    ds = Globals.DBHandler.GetDataSet(query);
                }
                catch (Exception)
                {
                    return -2; // DB Error.
                }

                // All ids being ERV gives 3 or 4. A mix of ERV and other units gives 1 or 2, and
                // the group check picks the higher value in each pair.
                if (dbIDIndoorList.Count == ds.Tables[0].Rows.Count)
                {
                    if (!bOnlyERV)
                    {
                        return 3;
                    }
                    else
                    {
                        return 4;
                    }
                }
                else
                {
                    if (!bOnlyERV)
                    {
                        return 1;
                    }
                    else
                    {
                        return 2;
                    }
                }
            }
            else
            {
                // Returned before any database access when the space layout has no indoor units.
                return -1;// Not exist indoor unit
            }
        }

        /// <summary>
        /// Decides the mode from two distinct-id lists taken from the space layout: indoor units by
        /// DB id and FCUs by id. Only whether each list is empty affects the result.
        /// </summary>
        private int CheckFCUMixMode() // 0: only indoor, 1: + FCU, 2: only FCU, -1: none
        {
            XElement unitElement = XmlHandler.GetElementOfUnitLayout();
            XElement spaceLayoutElement = XmlHandler.GetElementOfSpaceLayout();

            List<string> dbIDIndoorList = new List<string>();
            List<string> dbIDFCUList = new List<string>();

            IEnumerable<XElement> indoorElements = spaceLayoutElement.Descendants(XmlHandler.DvmNameSpace + XmlHandler.TagIndoor);
            // FCUs are identified by their id attribute, while indoor units are identified by
            // their DB id attribute.
            IEnumerable<XElement> fcuElements = spaceLayoutElement.Descendants(XmlHandler.DvmNameSpace + XmlHandler.TagFcu);

            foreach (XElement indoorElement in indoorElements)
            {
                string indoorId = indoorElement.Attribute(XmlHandler.TagDBId).Value;
                if (!dbIDIndoorList.Contains(indoorId))
                    dbIDIndoorList.Add(indoorId);
            }

            foreach (XElement fcuElement in fcuElements)
            {
                string fcuID = fcuElement.Attribute(XmlHandler.TagId).Value;
                if (!dbIDFCUList.Contains(fcuID))
                    dbIDFCUList.Add(fcuID);
            }

            // An example: one or more indoor units and no FCU give 0, and FCUs alone give 2.
            if (dbIDIndoorList.Count > 0)
            {
                if (dbIDFCUList.Count > 0)
                    return 1;
                else
                    return 0;
            }
            else
            {
                if (dbIDFCUList.Count > 0)
                {
                    return 2;
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// Counts four kinds of element in the space layout: indoor units, FCUs, outdoor units and
        /// chillers.
        /// </summary>
        private bool IsOnlyChillerMode()
        {
            XElement spaceLayoutElement = XmlHandler.GetElementOfSpaceLayout();

            var indoorElements  = spaceLayoutElement.Descendants(XmlHandler.DvmNameSpace + XmlHandler.TagIndoor);
            var fcuElements     = spaceLayoutElement.Descendants(XmlHandler.DvmNameSpace + XmlHandler.TagFcu);

            var odusElements    = spaceLayoutElement.Descendants(XmlHandler.DvmNameSpace + XmlHandler.TagOutdoor);
            var fcusElements    = spaceLayoutElement.Descendants(XmlHandler.DvmNameSpace + XmlHandler.TagChiller);

            // True only when the layout holds at least one chiller and no indoor unit, FCU or
            // outdoor unit.
            if (indoorElements.Count() == 0 && fcuElements.Count() == 0 && odusElements.Count() == 0 && fcusElements.Count() > 0)
                return true;
            else
                return false;
        }

        #endregion
    }
    #endregion
}
