/*
 * Builds the project's XML model. Each AddElementOf method creates an element in the DVM
 * namespace, stores its arguments as attributes, appends it to a given parent or to a fixed node
 * under the layout root, and returns it. Indoor and outdoor units also get their mandatory
 * accessories from the database, which are attached to the element with the same id inside the
 * space layout. A new building gets a default roof and first floor whose ids come from CreateId.
 * CreateId scans the space layout for most kinds but keeps in-memory counters for outdoor units
 * and chillers.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;

using DVMPro.UserControls;

using Elravex.DVM;
using DVMChillerReport;
using Infragistics.Win.UltraWinGrid;

namespace DVMPro.Data
{
    public partial class XmlHandler
    {
        /// <summary>
        /// Appends an indoor element to parent, then adds one indoorAccessory child for each
        /// mandatory accessory row of the database unit dbId. Capacity strings are stored as given,
        /// with no unit conversion.
        /// </summary>
        public static XElement AddElementOfIndoor(XElement parent, string id, string dbId, string name, string sctc, string scshc, string shtc, string cwb, string hdb, string sMaxCtc, string sMaxCshc, string sMaxHtc)
        {
            var eleIndoor = new XElement(DvmNameSpace + "indoor",
                                       new XAttribute("id", id),
                                       new XAttribute("dbid", dbId),
                                       new XAttribute("name", name),
                                       new XAttribute("sctc", sctc),
                                       new XAttribute("scshc", scshc),
                                       new XAttribute("shtc", shtc),
                                       new XAttribute("cwb", cwb),
                                       new XAttribute("hdb", hdb),
                                       new XAttribute("sMaxCtc", sMaxCtc),
                                       new XAttribute("sMaxCshc", sMaxCshc),
                                       new XAttribute("sMaxHtc", sMaxHtc));
            parent.Add(eleIndoor);

            string sqlstr = "";
            DataSet ds = null;
            long indoorKey;
            // dbId is parsed as a long and formatted back, so only a number reaches the SQL text.
            // A non-numeric dbId gives "indoorID=NULL", which matches no rows under SQL comparison
            // rules.
            sqlstr = string.Format("Select * From IndoorAccessory Where indoorID={0} And must=1;",
                                    long.TryParse(dbId, out indoorKey) ? indoorKey.ToString() : "NULL");
            // The shared command may still hold parameters from an earlier query, and this SQL
            // text has none, so they are cleared first.
            Globals.DBHandler.Command.Parameters.Clear();
            ds = Globals.DBHandler.GetDataSet(sqlstr);
            if (ds != null)
            {
                // The accessories go to the indoor element with this id in the space layout, not
                // necessarily to eleIndoor. That element is eleIndoor only when parent lies under
                // the space layout.
                var eleInds = GetElementOfSpaceLayout().Descendants(DvmNameSpace + "indoor")
                                       .Where(a => a.Attribute("id").Value == id);
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    var bChecked = row["usable"].ToString() == Boolean.TrueString;
                    // New accessories get id "-1". The count attribute accCnt is taken from the
                    // cnt column.
                    var eleInd = new XElement(DvmNameSpace + "indoorAccessory",
                                              new XAttribute("id", "-1"),
                                              new XAttribute("accClassBCD", row["accClassBCD"]),
                                              new XAttribute("accBCD", row["accBCD"]),
                                              new XAttribute("accCnt", row["cnt"]));
                    // SingleOrDefault needs at most one matching indoor element. Once any row is
                    // returned, a match must also exist, because Add is called on the result.
                    eleInds.SingleOrDefault().Add(eleInd);
                }
            }
            return eleIndoor;
        }

        /// <summary>
        /// Like AddElementOfIndoor, but the unit is also registered in unitLayout, and its
        /// accessories carry no class code. Boolean options are written as 1 or 0, and isDOAS
        /// becomes sysType "DOAS" or an empty string.
        /// </summary>
        public static XElement AddElementOfOutdoor(XElement parent, string id, string dbId, string name, string cbRateCool, string cbRateHeat, string cbHyRateCool, string cbHyRateHeat,
                                                   string sctc, string shtc, bool bHySimops, bool cbUseCpct46, bool isDOAS, bool cbOprCpct5, string altitude, string sMaxCtc, string sMaxHtc, 
                                                   string odrCdbt, string odrHdbt)
        {
            var eleOutdoor = new XElement(DvmNameSpace + "outdoor",
                                          new XAttribute("id", id),
                                          new XAttribute("dbid", dbId),
                                          new XAttribute("name", name),
                                          new XAttribute("cbRateCool", cbRateCool),
                                          new XAttribute("cbRateHeat", cbRateHeat),
                                          new XAttribute("cbHyRateCool", cbHyRateCool),
                                          new XAttribute("cbHyRateHeat", cbHyRateHeat),
                                          new XAttribute("cbHyConcurrent", (bHySimops?1:0)),
                                          new XAttribute("cbUseCpct46", (cbUseCpct46 ? 1 : 0)),
                                          new XAttribute("sctc", sctc),
                                          new XAttribute("shtc", shtc),
                                          new XAttribute("sysType", isDOAS ? "DOAS" : string.Empty),
                                          new XAttribute("cbOprCpct5", (cbOprCpct5 ? 1 : 0)),
                                          new XAttribute("alt", altitude),
                                          new XAttribute("sMaxCtc", sMaxCtc),
                                          new XAttribute("sMaxHtc", sMaxHtc),
                                          new XAttribute("sOdrCdbt", odrCdbt),
                                          new XAttribute("sOdrHdbt", odrHdbt));
            parent.Add(eleOutdoor);
            // unitLayout receives a second outdoor element that holds only the id, separate from
            // the full element appended to parent.
            var dvmoUnit = new XAttribute("id", id);
            var eleUnit = new XElement(DvmNameSpace + "outdoor", dvmoUnit);
            var eleLayUnit = XDocProj.Root.Element(DvmNameSpace + "layout").Element(DvmNameSpace + "unitLayout");
            eleLayUnit.Add(eleUnit);

            string sqlstr = "";
            DataSet ds = null;
            long outdoorKey;
            sqlstr = string.Format("Select * From OutdoorAccessory Where outdoorID={0} And must=1;",
                                    long.TryParse(dbId, out outdoorKey) ? outdoorKey.ToString() : "NULL");
            Globals.DBHandler.Command.Parameters.Clear();
            ds = Globals.DBHandler.GetDataSet(sqlstr);
            if (ds != null)
            {
                // As for indoor units, accessories attach to the space-layout outdoor element with
                // this id, and SingleOrDefault allows at most one such element.
                var eleOdrs = GetElementOfSpaceLayout().Descendants(DvmNameSpace + "outdoor")
                                       .Where(a => a.Attribute("id").Value == id);
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    var eleInd = new XElement(DvmNameSpace + "outdoorAccessory",
                                              new XAttribute("id", "-1"),
                                              new XAttribute("accBCD", row["accBCD"]),
                                              new XAttribute("accCnt", row["cnt"]));
                    eleOdrs.SingleOrDefault().Add(eleInd);
                }
            }
            return eleOutdoor;
        }

        /// <summary>
        /// The building is appended under layout/spaceLayout before its floors are created. Because
        /// of this order, each CreateId(Floor) call sees the floor added just before it, so the
        /// roof and 1F get different ids.
        /// </summary>
        public static XElement AddElementOfBuilding(string id, string name)
        {
            var eleBuilding = new XElement(DvmNameSpace + "building",
                                           new XAttribute("id", id),
                                           new XAttribute("name", name));
            var eleSpaLay = XDocProj.Root.Element(DvmNameSpace + "layout").Element(DvmNameSpace + "spaceLayout");
            eleSpaLay.Add(eleBuilding);

            // The roof uses code 10000 with zero height and ceiling offset.
            AddElementOfFloor(eleBuilding, CreateId(XmlHandler.TypeOfElement.Floor).ToString(), "10000", "Roof", "0", "0");
            // The default sizes 3000 and 1000 are converted to display units here because
            // AddElementOfFloor takes display-unit strings and converts them back with
            // ToInnerLength.
            AddElementOfFloor(eleBuilding, CreateId(XmlHandler.TypeOfElement.Floor).ToString(), "1", "1F", 
                    Units.ToDisplayLength(3000.0).ToString(), Units.ToDisplayLength(1000.0).ToString());
            return eleBuilding;
        }

        /// <summary>
        /// height and ceilOffset arrive in display units and are stored after conversion by
        /// Units.ToInnerLength. code and name are stored unchanged.
        /// </summary>
        public static XElement AddElementOfFloor(XElement parent, string id, string code, string name, string height, string ceilOffset)
        {
            var eleFloor = new XElement(DvmNameSpace + "floor",
                                        new XAttribute("id", id),
                                        new XAttribute("code", code),
                                        new XAttribute("name", name),
                                        new XAttribute("height", Units.ToInnerLength(height)),
                                        new XAttribute("ceilOffset", Units.ToInnerLength(ceilOffset)));
            parent.Add(eleFloor);
            return eleFloor;
        }

        /// <summary>
        /// Only ctc, cshc and htc are converted with Units.ToInnerCapacity. area, cutc and hutc are
        /// stored as given, carea always starts empty, and chillerID defaults to an empty string.
        /// </summary>
        public static XElement AddElementOfRoom(XElement parent, string id, string name, string area, string cutc, string ctc,
                                                string cshc, string hutc, string htc, string chillerID = "")
        {
            var eleRoom = new XElement(DvmNameSpace + "room",
                                       new XAttribute("id", id),
                                       new XAttribute("name", name),
                                       new XAttribute("area", area),
                                       new XAttribute("carea", ""),
                                       new XAttribute("cutc", cutc),
                                       new XAttribute("ctc", Units.ToInnerCapacity(ctc)),
                                       new XAttribute("cshc", Units.ToInnerCapacity(cshc)),
                                       new XAttribute("hutc", hutc),
                                       new XAttribute("htc", Units.ToInnerCapacity(htc)),
                                       new XAttribute("chillerID", chillerID));
            parent.Add(eleRoom);
            return eleRoom;
        }

        /// <summary>
        /// Sets one attribute on a room found by id, quietly doing nothing for a DBNull id or an
        /// unknown room.
        /// </summary>
        public static void UpdateRoomInfo(object roomId, XName name, object value)
        {
            if (roomId is System.DBNull)
            {
                return;
            }
            var eleRoom = GetElementOfRoom(roomId.ToString());
            if (eleRoom == null)
            {
                return;
            }
            // These capacity attributes go through the same ToInnerCapacity conversion as in
            // AddElementOfRoom, so updated values use the same units as those stored at creation.
            // Other attributes are written unchanged.
            if (name == "ctc" || 
                name == "cshc" || 
                name == "htc")
            {
                value = Units.ToInnerCapacity(value);
            }
            // SetAttributeValue adds the attribute if it is missing. A null value removes the
            // attribute.
            eleRoom.SetAttributeValue(name, value);
        }

        // Id: Building, Floor, Room, Outdoor, Indoor, Chiller, FCU
        public static int CreateId(TypeOfElement type)
        {
            // Each kind maps to the element name that is searched and to a start index from
            // StartIndexOfId. An unlisted kind leaves a null name and a start of 0.
            string layoutName;
            int defId;
            switch (type)
            {
                case TypeOfElement.Building:
                    layoutName = "building";
                    defId = (int)StartIndexOfId.Building;
                    break;
                case TypeOfElement.Floor:
                    layoutName = "floor";
                    defId = (int)StartIndexOfId.Floor;
                    break;
                case TypeOfElement.Room:
                    layoutName = "room";
                    defId = (int)StartIndexOfId.Room;
                    break;
                case TypeOfElement.Outdoor:
                    layoutName = "outdoor";
                    defId = (int)StartIndexOfId.Outdoor;
                    break;
                case TypeOfElement.Indoor:
                    layoutName = "indoor";
                    defId = (int)StartIndexOfId.Indoor;
                    break;
                case TypeOfElement.Chiller:
                    layoutName = "chiller";
                    defId = (int)StartIndexOfId.Chiller;
                    break;
                case TypeOfElement.FCU:
                    layoutName = "fcu";
                    defId = (int)StartIndexOfId.FCU;
                    break;
                default:
                    layoutName = null;
                    defId = 0;
                    break;
            }

            // Outdoor ids come from the DvmxMaxOutdoorID counter, not from the document. If the
            // counter is 0 or negative, it is set to the start index; otherwise it is incremented.
            // For example, a counter of 0 first yields the outdoor start index, then that index
            // plus 1.
            if (string.Compare(layoutName, "outdoor", true) == 0)
            {
                if (DvmxMaxOutdoorID <= 0)
                {
                    DvmxMaxOutdoorID = defId;
                }
                else
                {
                    DvmxMaxOutdoorID++;
                }
                return DvmxMaxOutdoorID;
            }
            else if (string.Compare(layoutName, "chiller", true) == 0)
            {
                if (DvmxMaxChillerID <= 0)
                {
                    DvmxMaxChillerID = defId;
                }
                else
                {
                    DvmxMaxChillerID++;
                }
                return DvmxMaxChillerID;
            }

            // For the other kinds, every element of that name anywhere under spaceLayout is
            // considered, whatever its parent.
            var ids = XDocProj.Root.Element(DvmNameSpace + "layout").Element(DvmNameSpace + "spaceLayout")
                                 .Descendants(DvmNameSpace + layoutName)
                                 .Select(q => q.Attribute("id").Value);
            
            int val;
            // Max compares the id strings as text, and the result is parsed and incremented; ids
            // "1001" and "1002" give 1003. With no elements, Max returns null, TryParse fails, and
            // the start index is returned.
            if (int.TryParse(ids.Max(), out val)) { defId = val; defId++;}
            return defId;
        }
    }
}
