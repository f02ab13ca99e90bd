/*
 * Turns one XML text into the report's info objects in a single constructor pass. Each section
 * element is looked up on the root, and its child texts or attributes are read through Value and
 * Attr. Missing elements or attributes fall back to empty strings or to given defaults instead of
 * failing. Only the parse step can abort, and it does so before any field is set. After
 * construction the public fields are read directly, and nothing else changes them.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace DVMChillerReport
{
    /// <summary>
    /// Reads the chiller report XML (the "report" document the main program writes per chiller)
    /// into the info classes the Word report fills its fields from. A text that is not XML is
    /// reported through MsgManager and leaves every section null, so the report writes nothing.
    /// </summary>
    public class XmlParser
    {
        /// <summary>
        /// All public fields stay null until the constructor assigns them, and they remain null
        /// when the text fails to parse.
        /// </summary>
        public FileDataInfo fileDataInfo;
        public AirCooledChiller airCooledChiller;
        public GeneralInfo generalInfo;
        public EvaporatorInfo evaporatorInfo;
        public CondenserInfo condenserInfo;
        public CompressorInfo compressorInfo;
        public ElectricalInfo electricalInfo;
        public PartLoadPerform partLoadPerform;
        public List<string> waterPressureDrop;
        public PressureDrop pressDrop;

        public XmlParser(string xml)
        {
            XElement root;
            try
            {
                // XDocument.Parse throws XmlException for text that is not well-formed XML. The
                // catch then ends the constructor before any section is built.
                root = XDocument.Parse(xml).Root;
            }
            catch (XmlException ex)
            {
                MsgManager.MsgError("The chiller report data cannot be read: " + ex.Message);
                return;
            }

            // file may be null. Value accepts a null section and returns an empty string, which
            // TryParse then rejects.
            XElement file = root.Element("fileInfo");
            fileDataInfo = new FileDataInfo();
            // bool.TryParse sets the out field to false when it fails, so a missing or non-boolean
            // useAHRIReport counts as false.
            bool.TryParse(Value(file, "useAHRIReport"), out fileDataInfo.useAHRIReport);

            // Without the basic section there is no chiller to report on.
            XElement basic = root.Element("basicInfo");
            // airCooledChiller is the only section that stays null when its element is missing.
            // Every section after it is always created.
            if (basic != null)
            {
                airCooledChiller = new AirCooledChiller();
                airCooledChiller.MODEL = Value(basic, "modelNM");
                airCooledChiller.QUANTITY = Value(basic, "modelQty");
                airCooledChiller.SWNAME = Value(basic, "swName");
                airCooledChiller.SWVERNUM = Value(basic, "swVersion");
                airCooledChiller.UNITNOMTON = Value(basic, "nominalTon");
                airCooledChiller.UNITTYPE = Value(basic, "unitType");
                // More than one unit selects the template written for several units.
                int qty;
                // Example: "2" gives true, while "1", "0" or non-numeric text gives false, because
                // either the count is not above 1 or TryParse fails.
                airCooledChiller.IsUnits = int.TryParse(airCooledChiller.QUANTITY, out qty) && qty > 1;
            }

            XElement general = root.Element("generalInfo");
            // When generalInfo is absent, every field is set to an empty string, the same as its
            // default. The report then shows blanks instead of failing.
            generalInfo = new GeneralInfo();
            generalInfo.COOLCAPA = Value(general, "infoCoolingCpct");
            generalInfo.HEATCAPA = Value(general, "infoHeatingCpct");
            generalInfo.TOTALCOOL = Value(general, "infoCoolingPower");
            generalInfo.TOTALHEAT = Value(general, "infoHeatingPower");
            generalInfo.COOLEER = Value(general, "coolingEER");
            generalInfo.HEATCOP = Value(general, "heatingCOP");
            generalInfo.IPLV = Value(general, "infoIPLV");
            generalInfo.REFRITYPE = Value(general, "refriType");
            generalInfo.REFRICHARG = Value(general, "refriCharging");
            generalInfo.ALT = Value(general, "alt");
            generalInfo.IPLV2 = Value(general, "infoIPLV2");
            generalInfo.IPLV2TYPE = Value(general, "infoIPLV2Type");

            XElement eva = root.Element("evaInformation");
            evaporatorInfo = new EvaporatorInfo();
            evaporatorInfo.LEAVINGCOOL = Value(eva, "coolingLWT");
            evaporatorInfo.ENTERINGCOOL = Value(eva, "coolingEWT");
            evaporatorInfo.LEAVINGHEAT = Value(eva, "heatingLWT");
            evaporatorInfo.ENTERINGHEAT = Value(eva, "heatingEWT");
            evaporatorInfo.FLOWCOOL = Value(eva, "coolingFlowRate");
            evaporatorInfo.FLOWHEAT = Value(eva, "heatingFlowRate");
            evaporatorInfo.DROPCOOL = Value(eva, "pressDropCooling");
            evaporatorInfo.DROPHEAT = Value(eva, "pressDropHeating");
            evaporatorInfo.MINWATERFLOW = Value(eva, "flowRateMin");
            evaporatorInfo.MAXWATERFLOW = Value(eva, "flowRateMax");
            // The pressure (drop or external static) at the minimum and maximum flow rate.
            evaporatorInfo.MINFLOWRATE = Value(eva, "pressDropMin");
            evaporatorInfo.MAXFLOWRATE = Value(eva, "pressDropMax");
            evaporatorInfo.DROPHEADER = Value(eva, "pressDropHeader");

            XElement cond = root.Element("condenserInfo");
            condenserInfo = new CondenserInfo();
            condenserInfo.AMBIENTCOOL = Value(cond, "ambCoolingTemp");
            condenserInfo.AMBIENTHEAT = Value(cond, "ambHeatingTemp");
            condenserInfo.AMBIENTWBHEAT = Value(cond, "ambHeatingWBTemp");
            condenserInfo.MOTORPOWER = Value(cond, "fanPower");
            condenserInfo.CONDENSERUNIT = Value(cond, "unitQty");
            condenserInfo.AIRFLOW = Value(cond, "totalFanPower");

            XElement comp = root.Element("compInfo");
            compressorInfo = new CompressorInfo();
            compressorInfo.TYPE = Value(comp, "infoCompType");
            compressorInfo.MODELNAME = Value(comp, "infoCompNM");
            compressorInfo.OUTQUANTITY = Value(comp, "infoCompOutput");
            compressorInfo.OILTYPE = Value(comp, "infoCompOilType");
            compressorInfo.COMPRESSORUNIT = Value(comp, "infoCompQty");
            compressorInfo.TOTALOUTPUT = Value(comp, "infoCompTotalOutput");

            XElement elec = root.Element("electricalInfo");
            electricalInfo = new ElectricalInfo();
            electricalInfo.UNITVOLT = Value(elec, "elecVoltage");
            electricalInfo.UNITHERZ = Value(elec, "elecHerz");
            electricalInfo.UNITPOWER = Value(elec, "elecUnitPower");
            electricalInfo.MCA = Value(elec, "elecMCA");
            electricalInfo.MOP = Value(elec, "elecMOP");
            electricalInfo.MCANAME = Value(elec, "elecMCANAME");
            electricalInfo.MOPNAME = Value(elec, "elecMOPNAME");

            partLoadPerform = new PartLoadPerform();
            // This table is read from attributes, which Attr reads, and Attr cannot take a null
            // element, so a missing table must be skipped here.
            XElement iplv = root.Element("iplvTable");
            if (iplv != null)
            {
                // Passing the current value as the fallback keeps whatever the new PartLoadPerform
                // already holds when an attribute is missing.
                partLoadPerform.PARTLOADTYPE = Attr(iplv, "type", partLoadPerform.PARTLOADTYPE);
                partLoadPerform.CPCTUNIT = Attr(iplv, "capUnit", partLoadPerform.CPCTUNIT);
                partLoadPerform.TEMPUNIT = Attr(iplv, "tempUnit", partLoadPerform.TEMPUNIT);
                partLoadPerform.WFLOWUNIT = Attr(iplv, "flowUnit", partLoadPerform.WFLOWUNIT);
                partLoadPerform.IPLVUNIT = Attr(iplv, "iplvUnit", partLoadPerform.IPLVUNIT);
                partLoadPerform.PARTIPLV = Attr(iplv, "result", partLoadPerform.PARTIPLV);

                foreach (XElement step in iplv.Elements("iplv"))
                {
                    // AddList runs before the row is written, and the row index is the last
                    // position of PARTLOAD. The other PART lists are written at that same index,
                    // one row per iplv element in document order.
                    partLoadPerform.AddList();
                    int i = partLoadPerform.PARTLOAD.Count - 1;
                    // A missing step attribute becomes a single space rather than an empty string.
                    partLoadPerform.PARTLOAD[i] = Attr(step, "load", " ");
                    partLoadPerform.PARTCAP[i] = Attr(step, "cap", " ");
                    partLoadPerform.PARTLWT[i] = Attr(step, "lwt", " ");
                    partLoadPerform.PARTEWT[i] = Attr(step, "ewt", " ");
                    partLoadPerform.PARTFLOW[i] = Attr(step, "flowRate", " ");
                    partLoadPerform.PARTAMBIENT[i] = Attr(step, "ambTemp", " ");
                    partLoadPerform.PARTPOWER[i] = Attr(step, "pi", " ");
                    partLoadPerform.PARTEFFI[i] = Attr(step, "eff", " ");
                }
            }

            pressDrop = new PressureDrop();
            // Both pressure objects are created even when there is no pressDrop element. Callers
            // then get an empty list and an empty PressureDrop, not null.
            waterPressureDrop = new List<string>();
            XElement drop = root.Element("pressDrop");
            if (drop != null)
            {
                pressDrop.flowUnit = Attr(drop, "flowUnit", "");
                pressDrop.pressUnit = Attr(drop, "pressUnit", "");
                // A missing IsPump attribute falls back to "false", and text that is not a boolean
                // also leaves IsPump false.
                bool.TryParse(Attr(drop, "IsPump", "false"), out pressDrop.IsPump);

                // A unit with a pump plots its external static pressure, any other its pressure
                // drop. Rows without a flow or without that value leave no point.
                string column = pressDrop.IsPump ? "esp" : "pressDrop";
                foreach (XElement row in drop.Elements("row"))
                {
                    double flow, press;
                    // Both numbers are parsed with double.TryParse in the current culture.
                    // Example: flowRate "10" and pressDrop "25" store 25 under key 10 and add the
                    // text "25" to waterPressureDrop.
                    string pressText = Attr(row, column, "");
                    if (!double.TryParse(Attr(row, "flowRate", ""), out flow) || !double.TryParse(pressText, out press))
                        continue;
                    pressDrop.dicPressDrop[flow] = press;
                    // The text is kept rather than the parsed number, so the list holds the value
                    // exactly as written in the XML.
                    waterPressureDrop.Add(pressText);
                }
            }
        }

        private static string Value(XElement section, string name)
        {
            // A missing section or child yields an empty string, so callers never get null from
            // Value.
            XElement el = section == null ? null : section.Element(name);
            return el == null ? "" : el.Value;
        }

        private static string Attr(XElement el, string name, string missing)
        {
            // el must not be null. Every caller passes an element it has already checked or
            // enumerated.
            XAttribute at = el.Attribute(name);
            return at == null ? missing : at.Value;
        }
    }

    public class FileDataInfo
    {
        /// <summary>
        /// false unless the fileInfo section says true.
        /// </summary>
        public bool useAHRIReport;
    }

    public class AirCooledChiller
    {
        /// <summary>
        /// Every string field starts as an empty string, so an object that was created but never
        /// filled still renders blanks.
        /// </summary>
        public string MODEL = "";
        public string QUANTITY = "";
        public string SWNAME = "";
        public string SWVERNUM = "";
        public string UNITNOMTON = "";
        public string UNITTYPE = "";
        /// <summary>True when the report covers more than one unit of the model.</summary>
        public bool IsUnits;
    }

    public class GeneralInfo
    {
        /// <summary>
        /// The values stay as the XML text; nothing is parsed or converted.
        /// </summary>
        public string COOLCAPA = "";
        public string HEATCAPA = "";
        public string TOTALCOOL = "";
        public string TOTALHEAT = "";
        public string COOLEER = "";
        public string HEATCOP = "";
        public string IPLV = "";
        public string REFRITYPE = "";
        public string REFRICHARG = "";
        public string ALT = "";
        public string IPLV2 = "";
        public string IPLV2TYPE = "";
    }

    public class EvaporatorInfo
    {
        /// <summary>
        /// Filled from evaInformation. MINFLOWRATE and MAXFLOWRATE take pressDropMin and
        /// pressDropMax, while the flow limits themselves go to MINWATERFLOW and MAXWATERFLOW.
        /// </summary>
        public string LEAVINGCOOL = "";
        public string ENTERINGCOOL = "";
        public string LEAVINGHEAT = "";
        public string ENTERINGHEAT = "";
        public string FLOWCOOL = "";
        public string FLOWHEAT = "";
        public string DROPCOOL = "";
        public string DROPHEAT = "";
        public string MINWATERFLOW = "";
        public string MAXWATERFLOW = "";
        public string MINFLOWRATE = "";
        public string MAXFLOWRATE = "";
        public string DROPHEADER = "";
    }

    public class CondenserInfo
    {
        public string AMBIENTCOOL = "";
        public string AMBIENTHEAT = "";
        public string AMBIENTWBHEAT = "";
        /// <summary>
        /// Filled from fanPower, while CONDENSERUNIT is filled from unitQty.
        /// </summary>
        public string MOTORPOWER = "";
        public string CONDENSERUNIT = "";
        /// <summary>Total fan power of all units.</summary>
        public string AIRFLOW = "";
    }

    public class CompressorInfo
    {
        /// <summary>
        /// Filled from compInfo; every field keeps the element text unchanged.
        /// </summary>
        public string TYPE = "";
        public string MODELNAME = "";
        /// <summary>Output per compressor and compressors per unit, e.g. "12.50 kW x 2".</summary>
        public string OUTQUANTITY = "";
        public string OILTYPE = "";
        public string COMPRESSORUNIT = "";
        public string TOTALOUTPUT = "";
    }

    public class ElectricalInfo
    {
        public string UNITVOLT = "";
        public string UNITHERZ = "";
        public string UNITPOWER = "";
        public string MCA = "";
        public string MOP = "";
        /// <summary>
        /// MCANAME and MOPNAME read their own elements and are not derived from MCA and MOP.
        /// </summary>
        public string MCANAME = "";
        public string MOPNAME = "";
    }
}
