/*
 * Holds the project XML element and attribute names, the base numbers for element ids, and the
 * checks that count indoor accessories in the project XML before another is added.
 * AbilityRevUtility turns capacity revision result codes into localized messages, reads condenser
 * flux for an outdoor unit from the database, and gives grids spreadsheet-like keyboard handling.
 * The accessory checks find elements through GetOutdoorIDOfIndoorUnit,
 * GetElementsOfConnectedIndoors and GetElementOfIndoor from the rest of XmlHandler. GetWiFiKitInfo
 * and GetDefaultLPM build SQL text and run it through Globals.DBHandler.GetDataSet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using DVMPro.Resources;
using DvmCoreWrapper;
using Infragistics.Win.UltraWinGrid;
using System.Data;

namespace DVMPro.Data
{
    public partial class XmlHandler
    {
        /// <summary>
        /// Lookups below add a local name to this namespace (DvmNameSpace + name), so an element
        /// with the same local name in another namespace does not match.
        /// </summary>
        public static XNamespace DvmNameSpace = "http://www.quavilor.com";

        public static bool IsAllSystemChecked = false;

        /// <summary>
        /// Element and attribute names of the project XML (all under DvmNameSpace).
        /// </summary>
        public const string TagOutdoor = "outdoor";
        public const string TagChiller = "chiller";
        public const string TagIndoor = "indoor";
        public const string TagFcu = "fcu";
        public const string TagGroup = "group";
        public const string TagOutdoorAccessory = "outdoorAccessory";
        /// <summary>
        /// The accessory checks further down spell out "indoorAccessory", "accClassBCD", "accBCD"
        /// and "accCnt" as literals instead of using these constants, so changing a value here does
        /// not change them.
        /// </summary>
        public const string TagIndoorAccessory = "indoorAccessory";
        public const string TagFCUAccessory = "fcuAccessory";
        public const string TagId = "id";
        public const string TagDBId = "dbid";
        public const string TagName = "name";
        public const string TagModel = "model";
        public const string TagModelNM = "modelNM";
        public const string TagQty = "qty";
        public const string TagAccClassBCD = "accClassBCD";
        public const string TagAccBCD = "accBCD";
        public const string TagAccCnt = "accCnt";

        /// <summary>
        /// Band keys of the space, indoor and chiller grids.
        /// </summary>
        public static class BandKey
        {
            public const string floor = "floor";
            public const string fIndoor = "fIndoor";
            public const string fOutdoor = "fOutdoor";
            public const string rIndoor = "rIndoor";
            public const string rOutdoor = "rOutdoor";
            public const string indoor = "indoor";
        }

        /// <summary>
        /// The bases rise in the same order as the members of TypeOfElement, and from Room onward
        /// each is at least 100000 above the one before.
        /// </summary>
        public enum StartIndexOfId
        {
            Building = 1000,
            Floor = 2000,
            Room = 100000,
            Outdoor = 200000,
            Indoor = 300000,
            Chiller = 600000,
            FCU = 700000//added to avoid id conflict
        }

        /// <summary>
        /// Lists the same seven kinds in the same order as StartIndexOfId.
        /// </summary>
        public enum TypeOfElement
        {
            Building,
            Floor,
            Room,
            Outdoor,
            Indoor,
            Chiller,
            FCU
        }

        /// <summary>
        /// Returns a label for the first Wi-Fi kit accessory of an indoor element: the kit's name
        /// from BaseCodeNaming in the current language, followed by the fixed text
        /// "/SOL_H03N/SOL_H03N". Returns an empty string for any other element, or when no such
        /// accessory is present.
        /// </summary>
        private static string GetWiFiKitInfo(XElement xIndoor)
        {
            const string NAME_CASSETTE_ACCESSORY = "indoorAccessory";
            string matchedNodeName = string.Empty, wifiKitName = string.Empty;

            // Only the local name is compared, so an "indoor" element in any namespace passes this
            // test.
            if (string.Compare(xIndoor.Name.LocalName, "indoor") == 0)//IDU
            {
                matchedNodeName = NAME_CASSETTE_ACCESSORY;
            }
            else
            {
                return string.Empty;
            }

            // Takes the first direct child accessory whose accClassBCD is "34". Deeper descendants
            // are not searched.
            XElement xIndoorWifiKit = xIndoor.Elements(DvmNameSpace + matchedNodeName).Where(
                                    a => a.Attribute("accClassBCD").Value == "34").FirstOrDefault();
            if (xIndoorWifiKit == null)
                return string.Empty;

            string wifiKitBCDName = string.Empty;
            // Single quotes are doubled so that the language code stays inside the SQL string
            // literal.
            string languageCode = string.Format("{0}", DVMPro.Resources.LocalStrings.LanguageCode).Replace("'", "''");
            string sql = string.Format(@"Select baseCD, name From BaseCodeNaming Where groupCD = '0701' And (baseCD LIKE '34__') 
                                                  And langBCD='{0}';", languageCode);
            DataTable tbl = Globals.DBHandler.GetDataSet(sql).Tables[0];
            // Filters the fetched rows in memory with a DataTable expression. The accBCD value is
            // quoted the same way, so a quote inside it does not end the literal.
            IEnumerable<DataRow> rows = tbl.Select(string.Format("baseCD='{0}'", xIndoorWifiKit.Attribute("accBCD").Value.Replace("'", "''")));
            if (rows.Any())
            {
                // A NULL name shows as "-".
                wifiKitBCDName = rows.First()["name"] is DBNull ? "-" : rows.First()["name"].ToString();
            }

            // When no row matches, the name stays empty and the result begins with "/".
            return string.Format("{0}/SOL_H03N/SOL_H03N", wifiKitBCDName);
        }

        /// <summary>
        /// Decides whether adding a Wi-Fi kit (accClassBCD "34") would exceed the limit. The limit
        /// applies to the units found through an outdoor unit, which is given directly or taken
        /// from the first selected indoor unit. Any other accessory class returns false at once.
        /// </summary>
        public static bool CheckWiFiKitExceeded(string accClassBCD, string xmlOutdoorID, List<string> xmlIndoorIDs)
        {
            if (string.IsNullOrEmpty(accClassBCD) || accClassBCD != "34")
            {
                return false;
            }

            // With no outdoor id and no indoor ids there is nothing to check, so the result is
            // false.
            if ( string.IsNullOrEmpty(xmlOutdoorID) )
            {
                if (xmlIndoorIDs == null || !xmlIndoorIDs.Any())
                {
                    return false;
                }
            }

            //1. Get outdoor element
            string OutdoorID = string.Empty;
            IEnumerable<XElement> xOutdoor = null;

            if (!string.IsNullOrEmpty(xmlOutdoorID))
            {
                OutdoorID = xmlOutdoorID;
            }
            else
            {
                // Only the first indoor id is used to find the outdoor unit. The other indoor ids
                // only count in the size check below.
                OutdoorID = GetOutdoorIDOfIndoorUnit(xmlIndoorIDs.First());
            }
            xOutdoor = GetElementsOfConnectedIndoors(OutdoorID);
            if (xOutdoor == null || !xOutdoor.Any())
            {
                return false;
            }

            //2. If outdoor unit that is going to be inserted is selected then indoor unit selection or Outdoor ID 2011.04.05
            if (string.IsNullOrEmpty(xmlOutdoorID) && xmlIndoorIDs.Any() && accClassBCD == "34" && xmlIndoorIDs.Count() > 4)
            {
                return true;
            }

            // Counts Wi-Fi kits already fitted at any depth under the returned elements. For
            // example, 3 existing kits gives false and 4 gives true. The number of indoor ids
            // passed does not affect this count.
            IEnumerable<XElement> xWifiList = xOutdoor.Descendants(DvmNameSpace + "indoorAccessory").Where(
                                    _wifi => _wifi.Attribute("accClassBCD").Value == "34");
            if (xWifiList.Count() >= 4)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Decides whether adding accCnt wired remote controllers (accClassBCD "24") to any of the
        /// given indoor units would take one unit above 2. It returns true at the first unit that
        /// would.
        /// </summary>
        public static bool CheckWRExceeded(string accClassBCD, string accBCD, string accCnt, List<string> xmlIndoorIDs)
        {
            // An empty count means 1. The count is parsed before the class is checked.
            int m2AccCnt = string.IsNullOrEmpty(accCnt) ? 1 : Convert.ToInt32(accCnt);
            if (string.IsNullOrEmpty(accClassBCD) || accClassBCD != "24")
            {
                return false;
            }

            if (xmlIndoorIDs == null || !xmlIndoorIDs.Any())
            {
                return false;
            }

            //still any cases
            if (m2AccCnt > 2)
            {
                // A requested count of 3 or more exceeds the limit without looking at what is
                // already fitted.
                return true;
            }

            //2. Get indoor unit element and wired remote controllers.
            foreach (var indoorId in xmlIndoorIDs)
            {
                var xIndoor = GetElementOfIndoor(indoorId);
                if (xIndoor != null)
                {
                    // Accessories with the same accBCD as the one being added are left out of the
                    // sum. Only other controller codes count against the limit.
                    IEnumerable<XElement> wrList = xIndoor.Descendants(DvmNameSpace + "indoorAccessory").Where(
                                                    _acc => _acc.Attribute("accClassBCD").Value == "24" && _acc.Attribute("accBCD").Value != accBCD);
                    try
                    {
                        int i = 0;
                        foreach (XElement wr in wrList)
                        {
                            // As above, an empty accCnt counts as 1.
                            int wrAccCnt = string.IsNullOrEmpty(wr.Attribute("accCnt").Value) ? 1 : Convert.ToInt32(wr.Attribute("accCnt").Value);
                            i += wrAccCnt;
                        }

                        // For example, one existing controller with accCnt 1 plus a new count of 2
                        // gives 3, which is over 2, so the result is true. A new count of 1 would
                        // give 2 and the next unit would be checked.
                        if (i + m2AccCnt > 2)
                        {
                            return true;
                        }
                    }
                    catch (Exception)
                    {
                        // The query runs inside this try because it is lazy. Any exception while
                        // it runs, such as an accessory with no accCnt attribute, makes the whole
                        // call return false.
                        return false;
                    }
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Static helpers used with capacity revision results from DvmCoreWrapper, plus database and
    /// grid helpers shared by forms.
    /// </summary>
    public class AbilityRevUtility
    {
        /// <summary>
        /// Maps each listed DvmCapRevErr value to a localized string by resource number. Some
        /// values share a message: READER and INVALID_ARG both use 30154, and SMALL_TOTAL_CAP,
        /// ROUND_CAP_SUM and PIPE_DIAMETER_SIZE_S1 all use 30587. DVM_CAP_CAP_SUCCESS, like any
        /// other unlisted value, goes to the default branch and throws, so callers test IsSuccess
        /// first.
        /// </summary>
        public static string GetAbilityRevMessage(DvmCapRevErr crState)
        {
            switch (crState)
            {
                case DvmCapRevErr.ALERT_AA_EXPAND_EFFCIENCY:
                    return LocalStrings.GetLocalString(30650);
                case DvmCapRevErr.ERROR_AA_MODE_1:
                    return LocalStrings.GetLocalString(30477);
                case DvmCapRevErr.ERROR_AA_MODE_2:
                    return LocalStrings.GetLocalString(30476);
                case DvmCapRevErr.ERROR_AA_MODE_3:
                    return LocalStrings.GetLocalString(30475);
                case DvmCapRevErr.ALERT_SESSION_RATE_OVER:
                    return LocalStrings.GetLocalString(30155);
                case DvmCapRevErr.DVM_CAP_ERR_READER:
                case DvmCapRevErr.DVM_CAP_ERR_INVALID_ARG:
                    return LocalStrings.GetLocalString(30154);
                case DvmCapRevErr.ERROR_UNSELECTED_INDOOR:
                    return LocalStrings.GetLocalString(30153);
                case DvmCapRevErr.DVM_CAP_MSG_MULT_RESULT:
                    return LocalStrings.GetLocalString(30152);
                case DvmCapRevErr.DVM_CAP_ERR_OUTDOOR:
                    return LocalStrings.GetLocalString(30156);
                case DvmCapRevErr.DVM_CAP_ERR_MIX_OUTDOOR:
                    return LocalStrings.GetLocalString(30157);
                case DvmCapRevErr.DVM_CAP_ERR_INDOOR:
                    return LocalStrings.GetLocalString(30158);
                case DvmCapRevErr.DVM_CAP_ERR_CAPCURVE:
                    return LocalStrings.GetLocalString(30159);
                case DvmCapRevErr.DVM_CAP_ERR_SUMOFIDU:
                    return LocalStrings.GetLocalString(30160);
                case DvmCapRevErr.DVM_CAP_ERR_DATAREVISION:
                    return LocalStrings.GetLocalString(30161);
                case DvmCapRevErr.ERROR_EXCEED_TICO:
                    return LocalStrings.GetLocalString(30446);
                case DvmCapRevErr.ERROR_EXCEED_TICO_WINTER:
                    return LocalStrings.GetLocalString(30447);
                case DvmCapRevErr.ERROR_EXCEED_TICO_SUMMER:
                    return LocalStrings.GetLocalString(30448);
                case DvmCapRevErr.ERROR_EXCEED_TICO_WINTER_SUMMER:
                    return LocalStrings.GetLocalString(30449);
                case DvmCapRevErr.ERROR_RATIO_90_110:
                    return LocalStrings.GetLocalString(30450);
                case DvmCapRevErr.ERROR_UNSELECTED_OUTDOOR:
                    return LocalStrings.GetLocalString(30478);
                case DvmCapRevErr.ERROR_UNSELECTED_MIX_RANGE:
                    return LocalStrings.GetLocalString(30479);
                case DvmCapRevErr.ERROR_OVER_MAX_LIMIT_ABILITY_INDOOR:
                    return LocalStrings.GetLocalString(30480);
                case DvmCapRevErr.ERROR_OVER_MAX_LIMIT_ABILITY_INDOOR_MIXING:
                    return LocalStrings.GetLocalString(30481);
                case DvmCapRevErr.ERROR_OVER_MAX_LIMIT_DEMAND_INDOOR:
                    return LocalStrings.GetLocalString(30482);
                case DvmCapRevErr.ERROR_UNDER_MIN_LIMIT_DEMAND_INDOOR:
                    return LocalStrings.GetLocalString(30483);
                case DvmCapRevErr.ERROR_UNDER_MIN_OVER_MAX_LIMIT_DEMAND_INDOOR:
                    return LocalStrings.GetLocalString(30484);
                case DvmCapRevErr.ERROR_UNDER_MIN_OVER_MAX_LIMIT_REC_WR:
                    return LocalStrings.GetLocalString(30485);
                case DvmCapRevErr.ERROR_90PERCENT_CAPACACITY_SHORTED:
                    return LocalStrings.GetLocalString(30486);
                case DvmCapRevErr.ERROR_FREQ:
                    return LocalStrings.GetLocalString(30602);
                case DvmCapRevErr.DVM_CAP_ERR_SMALL_TOTAL_CAP:
                    return LocalStrings.GetLocalString(30587);
                case DvmCapRevErr.ERROR_FIND_MIXED_OUTDOOR:
                    return LocalStrings.GetLocalString(30591);
                case DvmCapRevErr.ERROR_FIND_MIXED_INDOOR:
                    return LocalStrings.GetLocalString(30592);
                case DvmCapRevErr.ERROR_LINE_LENGTH:
                    return LocalStrings.GetLocalString(30593);
                case DvmCapRevErr.ERROR_1ST_ELEVATION:
                    return LocalStrings.GetLocalString(30594);
                case DvmCapRevErr.ERROR_1ST_WO_ELEVATION:
                    return LocalStrings.GetLocalString(30595);
                case DvmCapRevErr.ERROR_2ND_ELEVATION:
                    return LocalStrings.GetLocalString(30596);
                case DvmCapRevErr.ERROR_2ND_WO_ELEVATION:
                    return LocalStrings.GetLocalString(30597);
                case DvmCapRevErr.ERROR_TOTAL_3RD_WO_ELEVATION:
                    return LocalStrings.GetLocalString(30600);
                case DvmCapRevErr.ERROR_TOTAL_WO_ELEVATION:
                    return LocalStrings.GetLocalString(30601);
                case DvmCapRevErr.ERROR_ROUND_CAP_SUM:
                    return LocalStrings.GetLocalString(30587);
                case DvmCapRevErr.ERROR_PIPE_DIAMETER_SIZE_S1:
                    return LocalStrings.GetLocalString(30587);
                case DvmCapRevErr.ERROR_PIPE_DIAMETER_SIZE_L:
                    return LocalStrings.GetLocalString(30606);
                case DvmCapRevErr.ERROR_NOT_REGISTERED:
                    return LocalStrings.GetLocalString(30607);
                case DvmCapRevErr.ERROR_FRESH_AIR_NOT_ALL_FF:
                    return LocalStrings.GetLocalString(30629);
                case DvmCapRevErr.ERROR_FRESH_AIR_NOT_ALL_LP:
                    return LocalStrings.GetLocalString(30628);
                case DvmCapRevErr.DVM_CAP_ERR_OVER_INDOOR_CONNECT_RATIO:
                    return LocalStrings.GetLocalString(30627);
                case DvmCapRevErr.ERROR_OVER_RATED_PRESSURE_WARNING:// 20130928 added to avoid no messages
                    return LocalStrings.GetLocalString(30651);
                default:
                    throw new Exception("Unknown Error");
            }
        }
        /// <summary>
        /// True only for DVM_CAP_CAP_SUCCESS. Every other code, warnings included, counts as
        /// failure.
        /// </summary>
        public static bool IsSuccess(DvmCapRevErr crState)
        {
            if (crState != DvmCapRevErr.DVM_CAP_CAP_SUCCESS)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the condenser flux of an outdoor unit from OutdoorDVM. For a unit whose
        /// moduleBCD is "01", it returns the sum of flux times count over its single units in
        /// OutdoorCombi. It returns 0 when the id is not numeric or no rows are found.
        /// </summary>
        public static double GetDefaultLPM(string outdoorDBID)
        {
            double flux = 0;
            long parsedOutdoorID;
            // Only text that parses as a long reaches the SQL below, which formats the id in
            // without quotes.
            if (!long.TryParse(outdoorDBID, out parsedOutdoorID))
                return 0;
            string sql = string.Format(@"Select outdoorID, moduleBCD, condFlux From OutdoorDVM Where outdoorID = {0};",outdoorDBID);
            DataSet ds = Globals.DBHandler.GetDataSet(sql);

            //Case: Flux of single product.
            //Case: Flux of mixed outdoor unit.
            Dictionary<string , int> singles = new Dictionary<string,int>();

            if (ds == null || ds.Tables[0].Rows.Count == 0)
                return 0;
            else
            {
                #region [ Mixed Outdoor unit ]
                // "01" selects the combination path. Any other moduleBCD reads condFlux from this
                // row.
                if (ds.Tables[0].Rows[0]["moduleBCD"].ToString() == "01")
                {
                    string outdoorIDs = string.Empty;
                    sql = string.Format(@"Select [mixOutdoorID],[singleOutdoorID],[singleOutdoorCount] FROM OutdoorCombi 
                                                Where mixOutdoorID={0};", outdoorDBID);
                    DataSet ds2 = Globals.DBHandler.GetDataSet(sql);
                    DataSet ds3 = null;

                    if (ds2 == null || ds2.Tables[0].Rows.Count == 0)
                        return 0;
                    else
                    {
                        string outdoorID;
                        int count;

                        foreach (DataRow a in ds2.Tables[0].Rows)
                        {
                            outdoorID = a["singleOutdoorID"].ToString();
                            count = 0;

                            // A singleOutdoorCount that does not parse counts as 1.
                            try { count = int.Parse(a["singleOutdoorCount"].ToString()); }
                            catch (Exception)
                            { count = 1; }

                            // Dictionary.Add throws if the same singleOutdoorID appears in two
                            // combination rows.
                            singles.Add(outdoorID, count);
                        }

                        foreach (KeyValuePair<string, int> a in singles)
                        {
                            if (!string.IsNullOrEmpty(outdoorIDs)) outdoorIDs += ",";
                            outdoorIDs += a.Key;
                        }

                        // Builds a comma-separated id list, such as "12,15", for a single IN
                        // query.
                        sql = string.Format(@"Select outdoorID, condFlux From OutdoorDVM Where outdoorID in ({0});", outdoorIDs);
                        ds3 = Globals.DBHandler.GetDataSet(sql);

                        double tempflux;
                        int tempnum;

                        foreach (DataRow a in ds3.Tables[0].Rows)
                        {
                            tempflux = 0;

                            if (double.TryParse(a["condflux"].ToString(), out tempflux))
                            {
                                tempnum = 0;

                                // Looks up the count by the returned outdoorID. If the lookup
                                // fails, the unit counts once.
                                try { tempnum = singles[a["outdoorID"].ToString()]; }
                                catch (Exception)
                                { tempnum = 1; }

                                // Rows whose condflux does not parse add nothing. For example, two
                                // units at 10.5 and one at 12 give 2 × 10.5 + 12 = 33.
                                flux += tempflux * tempnum;
                            }
                        }
                    }
                }
                #endregion
                else
                {
                    // A NULL condFlux leaves flux at 0, and so does text that does not parse.
                    if (ds.Tables[0].Rows[0]["condFlux"] != DBNull.Value)
                    {
                        try
                        {
                            flux = double.Parse(ds.Tables[0].Rows[0]["condFlux"].ToString());
                        }
                        catch (Exception)
                        {
                            flux = 0;
                        }
                    }
                }

                return flux;
            }   
        }

        /// <summary>
        /// KeyDown handler shared by UltraGrids. It does nothing when no cell is active. Arrow keys
        /// leave edit mode before moving, so the edit is committed first. Digit keys start editing
        /// a cell that is not already in edit mode.
        /// </summary>
        public static void HandleGridKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            UltraGrid gridObj = (UltraGrid)sender;
            UltraGridCell tempCell = null;

            if (gridObj.ActiveCell == null)
                return;
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.Up:
                    tempCell = gridObj.ActiveCell;
                    gridObj.PerformAction(UltraGridAction.ExitEditMode, false, false);
                    gridObj.PerformAction(UltraGridAction.AboveCell, false, false);
                    // Moving up or down can change the active cell's column. Re-selecting the old
                    // column on the new active row keeps the column fixed.
                    gridObj.ActiveCell = gridObj.ActiveRow.Cells[tempCell.Column];
                    e.Handled = true;
                    break;
                case System.Windows.Forms.Keys.Down:
                    tempCell = gridObj.ActiveCell;
                    gridObj.PerformAction(UltraGridAction.ExitEditMode, false, false);
                    gridObj.PerformAction(UltraGridAction.BelowCell, false, false);
                    gridObj.ActiveCell = gridObj.ActiveRow.Cells[tempCell.Column];
                    e.Handled = true;
                    break;
                case System.Windows.Forms.Keys.Right:
                    gridObj.PerformAction(UltraGridAction.ExitEditMode, false, false);
                    // Left and right follow tab order, so they can wrap to the next or previous
                    // row.
                    gridObj.PerformAction(UltraGridAction.NextCellByTab, false, false);
                    e.Handled = true;
                    break;
                case System.Windows.Forms.Keys.Left:
                    gridObj.PerformAction(UltraGridAction.ExitEditMode, false, false);
                    gridObj.PerformAction(UltraGridAction.PrevCellByTab, false, false);
                    e.Handled = true;
                    break;
                case System.Windows.Forms.Keys.Enter:
                    gridObj.PerformAction(UltraGridAction.ExitEditMode, false, false);
                    e.Handled = true;
                    break;
                case System.Windows.Forms.Keys.Escape:
                    // Puts back the cell value from before the current edit.
                    gridObj.PerformAction(UltraGridAction.UndoCell);
                    e.Handled = true;
                    break;
                default:
                    // Only editable cells that are not already being edited react. e.Handled stays
                    // false here, so the key still reaches the grid.
                    if ((gridObj.ActiveCell.Activation == Infragistics.Win.UltraWinGrid.Activation.AllowEdit) && !gridObj.ActiveCell.IsInEditMode)
                    {
                        // Values 48–57 are the top-row digit keys and 96–105 are the number pad
                        // digits. Subtracting the base gives the digit, so 53 and 101 both give 5.
                        if (e.KeyValue >= 48 && e.KeyValue <= 57)
                        {
                            gridObj.PerformAction(UltraGridAction.EnterEditMode);
                            gridObj.ActiveCell.Value = e.KeyValue - 48;
                            // Puts the caret after the typed digit so that further keys append to
                            // it.
                            gridObj.ActiveCell.SelStart = 1;
                        }
                        else if (e.KeyValue >= 96 && e.KeyValue <= 105)
                        {
                            gridObj.PerformAction(UltraGridAction.EnterEditMode);
                            gridObj.ActiveCell.Value = e.KeyValue - 96;
                            gridObj.ActiveCell.SelStart = 1;
                        }

                    }
                    break;

            }
        }
    }
}
