using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using DvmCoreWrapper;
using DVMPro.Data;
using DVMPro.Resources;
using DVMPro.UserControls;
using static DVMPro.Data.UnitWrapper;

namespace DVMPro.Forms
{
    /// <summary>
    /// Capacity correction of one outdoor unit and the units connected to it: general indoor units
    /// in the upper grid, hydro units (indoor class 0401, 0403) in the lower one; a grid with no
    /// units is left out. The design conditions, the longest pipe and the height difference go to
    /// the engine with every unit; the corrected capacities are shown and, on OK, written to the
    /// project. The other correction dialogs PipingLayout opens derive from this one and differ
    /// only where they say so (water-cooled outdoor units take entering water temperatures).
    /// </summary>
    public partial class AbilityRevGeneralHydroNoSimops : Form
    {
        int _outdoorId;
        int _odrDbId;
        readonly bool _isWater;
        // Rated capacities of the outdoor unit and whether hydro units run with the indoor units,
        // read in Load.
        double _odrCtc, _odrHtc;
        bool _bSimops = true;

        // Results of the last calculation, in inner units; btnOK_Click writes them.
        double _odrSctc, _odrShtc, _odrMaxSctc, _odrMaxShtc, _hyHtc, _hyMaxHtc;
        bool _bAltitudeCorrection;
        double _dLastAltitude, _dLastOdrCdbt, _dLastOdrHdbt;

        ValueList _airflowValueList;
        protected ValueList _highAirflowValueList;

        /// <summary>
        /// Both piping values are in inner units; a negative height (outdoor unit below) shows the
        /// other picture and keeps its sign for the calculation.
        /// </summary>
        public AbilityRevGeneralHydroNoSimops(int outdoorId, double pipeLen, double head)
            : this(outdoorId, pipeLen, head, false)
        {
        }

        protected AbilityRevGeneralHydroNoSimops(int outdoorId, double pipeLen, double head, bool isWater)
        {
            InitializeComponent();

            _outdoorId = outdoorId;
            _isWater = isWater;

            unumPipingLength.Value = UnitsMan.ToDisplayPipeLength(pipeLen);
            // The height editor takes no negative value: the sign is kept in the Tag.
            unumPipingHeight.Value = Math.Abs(UnitsMan.ToDisplayPipeLength(head));
            unumPipingHeight.Tag = head < 0 ? "-" : "+";
            pictureBox1.BackgroundImage = head < 0 ? Properties.Resources.headMinus : Properties.Resources.headPlus;

            // A water-cooled outdoor unit is rated at the temperature of the water entering it.
            if (isWater)
            {
                lblOdrCdbt.Tag = "30546";
                lblOdrHdbt.Tag = "30546";
            }
        }

        private void AbilityRev_Load(object sender, EventArgs e)
        {
            LocalStrings.LocalizeControlText(this);
            DVMPro.UI.Appearance.SetUltraGridAppearance(ugrdIndoors);
            DVMPro.UI.Appearance.SetUltraGridAppearance(ugrdHydro);

            XElement outdoor = XmlHandler.GetElementOfOutdoor(_outdoorId.ToString());
            _odrDbId = Int32.Parse(outdoor.Attribute("dbid").Value);
            _bSimops = AttributeText(outdoor, "cbHyConcurrent") != "0";

            // Design conditions of the project; a water-cooled outdoor unit starts from the rated
            // entering water temperatures instead of the outdoor air. Values stored by an earlier
            // correction of this outdoor unit win.
            double odrCdbt = _isWater ? 30 : DesignCondition("cooling", "outdoor", "DBT", 35);
            double odrHdbt = _isWater ? 20 : DesignCondition("heating", "outdoor", "DBT", 7);
            double idrCwbt = DesignCondition("cooling", "indoor", "WBT", 19);
            double idrHdbt = DesignCondition("heating", "indoor", "DBT", 20);
            odrCdbt = AttributeNumber(outdoor, "sOdrCdbt", odrCdbt);
            odrHdbt = AttributeNumber(outdoor, "sOdrHdbt", odrHdbt);

            txtOdrCdbt.Text = FormatTemperature(odrCdbt);
            txtOdrHdbt.Text = FormatTemperature(odrHdbt);
            txtIdrCwbt.Text = FormatTemperature(idrCwbt);
            txtIdrHdbt.Text = FormatTemperature(idrHdbt);

            if (!string.IsNullOrEmpty(AttributeText(outdoor, "alt")))
            {
                chkAltitude.Checked = true;
                txtAltitude.Text = string.Format("{0:0.##}", UnitsMan.ToDisplayPipeLength(AttributeNumber(outdoor, "alt", 0)));
            }

            DataRow odr = LoadOutdoorRow(AttributeText(outdoor, "cbUseCpct46") == "1");
            _odrCtc = odr["coolingCpct"] is DBNull ? 0 : Convert.ToDouble(odr["coolingCpct"]);
            _odrHtc = odr["heatingCpct"] is DBNull ? 0 : Convert.ToDouble(odr["heatingCpct"]);
            webBrowser1.DocumentText = HtmlHandler.GetAbilityRevDOASHtml(odr, _outdoorId);

            LoadUnits(idrCwbt, idrHdbt);

            // A grid without units gives its room to the other one.
            bool hasIndoors = udsIndoor.Rows.Count > 0, hasHydros = udsHydro.Rows.Count > 0;
            if (!hasHydros || !hasIndoors)
            {
                GroupBox shown = hasHydros ? groupHydro : groupIndoor;
                GroupBox hidden = hasHydros ? groupIndoor : groupHydro;
                hidden.Visible = false;
                shown.Top = groupIndoor.Top;
                shown.Height = groupHydro.Bottom - groupIndoor.Top;
            }
        }

        /// <summary>Rated data of the outdoor unit (a VRF outdoor unit, or the outdoor half of a split
        /// unit), with the names HtmlHandler shows.</summary>
        DataRow LoadOutdoorRow(bool highAmbient)
        {
            string query = @"Select modelNM,
                Case When @ha = 1 And coolingCpct46 Is Not Null Then coolingCpct46 Else coolingCpct End As coolingCpct, heatingCpct,
                (Select name From BaseCodeNaming Where groupCD = '1501' And baseCD = o.outdoorClass2BCD And langBCD = @lang) As class2,
                (Select name From BaseCodeNaming Where groupCD = '13' And baseCD = o.hvacTypeBCD And langBCD = @lang) As hvac
                From OutdoorDVM o Where outdoorID = @id
                Union All
                Select odModelNM, coolingCpctStd, heatingCpctStd,
                (Select name From BaseCodeNaming Where groupCD = '1501' And baseCD = o.outdoorClass2BCD And langBCD = @lang),
                (Select name From BaseCodeNaming Where groupCD = '13' And baseCD = o.hvacTypeBCD And langBCD = @lang)
                From CAC o Where cacID = @id;";
            Globals.DBHandler.Command.Parameters.Clear();
            Globals.DBHandler.Command.Parameters.AddWithValue("@ha", highAmbient ? 1 : 0);
            Globals.DBHandler.Command.Parameters.AddWithValue("@lang", LocalStrings.LanguageCode);
            Globals.DBHandler.Command.Parameters.AddWithValue("@id", _odrDbId);
            DataTable table = Globals.DBHandler.GetDataSet(query).Tables[0];
            Globals.DBHandler.Command.Parameters.Clear();
            // The outdoor model must exist; an empty result throws here.
            return table.Rows[0];
        }

        /// <summary>
        /// One grid row per connected unit, in the order of the space layout: hydro units in the
        /// hydro grid, the others in the indoor grid. Capacities are shown in display units.
        /// </summary>
        void LoadUnits(double idrCwbt, double idrHdbt)
        {
            List<XElement> units = (XmlHandler.GetElementsOfConnectedIndoors(_outdoorId.ToString()) ?? Enumerable.Empty<XElement>()).ToList();
            List<long> dbids = new List<long>();
            foreach (XElement unit in units)
            {
                long dbid;
                if (long.TryParse(unit.Attribute("dbid").Value, out dbid) && !dbids.Contains(dbid)) dbids.Add(dbid);
            }
            if (dbids.Count == 0) return;

            string ids = string.Join(",", dbids.Select((d, i) => "@i" + i));
            string query = string.Format(@"Select indoorID, modelNM, indoorClass2BCD, coolingCpct, coolingSHCpct, heatingCpct,
                fanAirflowHigh, fanAirflowMid, fanAirflowLow From IndoorDVM Where indoorID In ({0})
                Union All
                Select cacID, modelNM, indoorClass2BCD, coolingCpctStd, coolingSHCpct, heatingCpctStd,
                fanAirflowHigh, fanAirflowMid, fanAirflowLow From CAC Where cacID In ({0});", ids);
            Globals.DBHandler.Command.Parameters.Clear();
            for (int i = 0; i < dbids.Count; i++) Globals.DBHandler.Command.Parameters.AddWithValue("@i" + i, dbids[i]);
            DataTable table = Globals.DBHandler.GetDataSet(query).Tables[0];
            Globals.DBHandler.Command.Parameters.Clear();

            foreach (XElement unit in units)
            {
                DataRow t = table.AsEnumerable().FirstOrDefault(r => r["indoorID"].ToString() == unit.Attribute("dbid").Value);
                // A unit without a database row has nothing to correct.
                if (t == null) continue;

                string class2 = t["indoorClass2BCD"].ToString();
                object cTC = DisplayCapacity(t["coolingCpct"]);
                object hTC = DisplayCapacity(t["heatingCpct"]);
                if (class2 == "0401" || class2 == "0403")
                {
                    // A hydro unit runs at 7 degC chilled or 45 degC hot water; its water flow
                    // starts at the rated capacity over a 5 K difference (4.186 kJ/kg K).
                    udsHydro.Rows.Add(new object[] { unit.Attribute("id").Value, t["indoorID"], AttributeText(unit, "name"), t["modelNM"],
                        (int)(class2 == "0403" ? DvmHyMode.kHydroHT : DvmHyMode.kHydroHE), cTC, hTC,
                        Units.ToDisplayTemperature(7.0), Units.ToDisplayTemperature(45.0),
                        RatedFlow(t["coolingCpct"]), RatedFlow(t["heatingCpct"]), DBNull.Value, DBNull.Value,
                        DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value });
                }
                else
                {
                    // Outdoor-air ducts (0205) run at a fixed airflow; the other units let the
                    // airflow be chosen.
                    udsIndoor.Rows.Add(new object[] { unit.Attribute("id").Value, t["indoorID"], AttributeText(unit, "name"), t["modelNM"],
                        class2 == "0205" ? "OAP" : "NO", (int)AttributeNumber(unit, "airflowMode", 1),
                        Units.ToDisplayTemperature(AttributeNumber(unit, "cwb", idrCwbt)), Units.ToDisplayTemperature(AttributeNumber(unit, "hdb", idrHdbt)),
                        cTC, DisplayCapacity(t["coolingSHCpct"]), hTC,
                        DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value,
                        t["fanAirflowHigh"], t["fanAirflowMid"], t["fanAirflowLow"] });
                }
            }
        }

        private void btnCalc_Click(object sender, EventArgs e)
        {
            double odrCdbt, odrHdbt, idrCwbt, idrHdbt;
            if (!InnerTemperature(txtOdrCdbt, out odrCdbt) || !InnerTemperature(txtOdrHdbt, out odrHdbt) ||
                !InnerTemperature(txtIdrCwbt, out idrCwbt) || !InnerTemperature(txtIdrHdbt, out idrHdbt))
            {
                MessageBox.Show(LocalStrings.GetLocalString(30603));
                return;
            }

            double altitude = 0;
            if (chkAltitude.Checked)
            {
                if (!double.TryParse(txtAltitude.Text, out altitude))
                {
                    MessageBox.Show(LocalStrings.GetLocalString(30605));
                    return;
                }
                altitude = UnitsMan.ToInnerPipeLength(altitude);
            }

            double length = UnitsMan.ToInnerPipeLength(Convert.ToDouble(unumPipingLength.Value));
            double head = UnitsMan.ToInnerPipeLength(Convert.ToDouble(unumPipingHeight.Value));
            if (Convert.ToString(unumPipingHeight.Tag) == "-") head = -head;
            // A water-cooled outdoor unit runs at its condenser water flow.
            double waterFlow = _isWater ? AbilityRevUtility.GetDefaultLPM(_odrDbId.ToString()) : 0;

            using (DvmCapacityRevisionWrapper core = new DvmCapacityRevisionWrapper())
            {
                core.setOutdoorTemp(odrCdbt, odrHdbt);
                core.setIndoorTemp(idrCwbt, idrHdbt);
                core.setMaxPipeLength(length);
                core.setHighHead(head);
                core.setAltitude(chkAltitude.Checked, altitude);

                foreach (UltraDataRow row in udsIndoor.Rows)
                {
                    core.addIndoor(Convert.ToInt32(row.GetCellValue("id")), Convert.ToInt32(row.GetCellValue("indoorID")), DvmHyMode.kIndoor,
                        InnerTemperature(row, "coolingTempWB", idrCwbt), InnerTemperature(row, "heatingTempDB", idrHdbt),
                        InnerCapacity(row, "coolingTC"), InnerCapacity(row, "coolingSHC"), InnerCapacity(row, "heatingTC"),
                        waterFlow, 0, 0, 0, 0, Convert.ToInt32(row.GetCellValue("airflowMode")),
                        Number(row, "fanAirflowHigh"), Number(row, "fanAirflowMid"), Number(row, "fanAirflowLow"));
                }

                foreach (UltraDataRow row in udsHydro.Rows)
                {
                    core.addIndoor(Convert.ToInt32(row.GetCellValue("id")), Convert.ToInt32(row.GetCellValue("indoorID")), (DvmHyMode)Convert.ToInt32(row.GetCellValue("hyMode")),
                        idrCwbt, idrHdbt, InnerCapacity(row, "coolingTC"), 0, InnerCapacity(row, "heatingTC"), waterFlow,
                        InnerTemperature(row, "outTempCooling", 7), InnerFlow(row, "coolingLPM"),
                        InnerTemperature(row, "outTempHeating", 45), InnerFlow(row, "heatingLPM"), 1, 0, 0, 0);
                }

                DvmCapRevErr retErr = core.reviseCapacity();
                if (retErr != DvmCapRevErr.CROK_NONAME)
                {
                    MessageBox.Show(AbilityRevUtility.GetAbilityRevMessage(retErr));
                    return;
                }

                ShowRevised(core);
            }

            _bAltitudeCorrection = chkAltitude.Checked;
            _dLastAltitude = altitude;
            _dLastOdrCdbt = odrCdbt;
            _dLastOdrHdbt = odrHdbt;
            // OK saves only the results of a calculation.
            btnOK.Enabled = true;
        }

        /// <summary>
        /// The engine gives each unit its corrected capacity on its own (kept as sMax*). The outdoor
        /// unit's corrected capacity is its rating times the system's correction (corrected over
        /// rated sums of the units); where the units ask for more, each gets its share of it. With
        /// simultaneous operation all units share the outdoor unit; otherwise the indoor units and
        /// the hydro units each have it to themselves, and the hydro units give its heating.
        /// </summary>
        void ShowRevised(DvmCapacityRevisionWrapper core)
        {
            List<double[]> indoors = ReadRevised(core, udsIndoor, true);
            List<double[]> hydros = ReadRevised(core, udsHydro, false);
            List<double[]> all = indoors.Concat(hydros).ToList();

            // [0..2] corrected cooling, sensible, heating; [3], [4] rated cooling, heating.
            Func<IEnumerable<double[]>, int, double> sum = (rows, i) => rows.Sum(r => r[i]);
            double ratedC = sum(all, 3), ratedH = sum(all, 4);
            _odrMaxSctc = ratedC > 0 ? _odrCtc * sum(all, 0) / ratedC : _odrCtc;
            _odrMaxShtc = ratedH > 0 ? _odrHtc * sum(all, 2) / ratedH : _odrHtc;

            List<double[]> coolGroup = _bSimops ? all : indoors;
            _odrSctc = Math.Min(_odrMaxSctc, sum(coolGroup, 0));
            _odrShtc = Math.Min(_odrMaxShtc, sum(coolGroup, 2));
            _hyMaxHtc = _odrMaxShtc;
            _hyHtc = Math.Min(_hyMaxHtc, sum(_bSimops ? all : hydros, 2));

            if (_bSimops)
                Share(all, udsIndoor.Rows.Concat(udsHydro.Rows).ToList());
            else
            {
                Share(indoors, udsIndoor.Rows.ToList());
                Share(hydros, udsHydro.Rows.ToList());
            }

            lblOdrResult.Text = string.Format("{0}: {1:" + Units.CapacityFormat + "} / {2:" + Units.CapacityFormat + "} {3}",
                LocalStrings.GetLocalString(30075), Units.ToDisplayCapacity(_odrSctc),
                Units.ToDisplayCapacity(_bSimops ? _odrShtc : _hyHtc), Units.CapacityUnitString);
        }

        List<double[]> ReadRevised(DvmCapacityRevisionWrapper core, UltraDataSource uds, bool sensible)
        {
            List<double[]> result = new List<double[]>();
            foreach (UltraDataRow row in uds.Rows)
            {
                double cTC = 0, cSHC = 0, hTC = 0;
                core.getIndoorRevCapacity(Convert.ToInt32(row.GetCellValue("id")), ref cTC, ref cSHC, ref hTC);
                row.SetCellValue("sMaxCtc", cTC);
                if (sensible) row.SetCellValue("sMaxCshc", cSHC);
                row.SetCellValue("sMaxHtc", hTC);
                result.Add(new double[] { cTC, cSHC, hTC, InnerCapacity(row, "coolingTC"), InnerCapacity(row, "heatingTC") });
            }
            return result;
        }

        /// <summary>Each unit gets its corrected capacity, scaled down where the group asks for more
        /// than the outdoor unit gives.</summary>
        void Share(List<double[]> revised, List<UltraDataRow> rows)
        {
            double sumC = revised.Sum(r => r[0]), sumH = revised.Sum(r => r[2]);
            double fc = sumC > _odrMaxSctc ? _odrMaxSctc / sumC : 1;
            double fh = sumH > _odrMaxShtc ? _odrMaxShtc / sumH : 1;
            for (int i = 0; i < rows.Count; i++)
            {
                rows[i].SetCellValue("sCoolingTC", Units.ToDisplayCapacity(revised[i][0] * fc));
                if (rows[i].Band == udsIndoor.Band)
                    rows[i].SetCellValue("sCoolingSHC", Units.ToDisplayCapacity(revised[i][1] * fc));
                rows[i].SetCellValue("sHeatingTC", Units.ToDisplayCapacity(revised[i][2] * fh));
            }
        }

        #region values

        static XElement DesignElement(string season, string side, string name)
        {
            XElement e = XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "information");
            foreach (string n in new[] { "designCondition", season, side, name })
                e = e?.Element(XmlHandler.DvmNameSpace + n);
            return e;
        }

        /// <summary>A design temperature of the project (inner units); the rating condition where the
        /// project has none.</summary>
        static double DesignCondition(string season, string side, string name, double rating)
        {
            XElement e = DesignElement(season, side, name);
            double value;
            return e != null && double.TryParse(e.Value, out value) ? value : rating;
        }

        static string AttributeText(XElement e, string name)
        {
            return e.Attribute(name) == null ? string.Empty : e.Attribute(name).Value;
        }

        static double AttributeNumber(XElement e, string name, double otherwise)
        {
            double value;
            return double.TryParse(AttributeText(e, name), out value) ? value : otherwise;
        }

        static string FormatTemperature(double inner)
        {
            return string.Format("{0:" + Units.TempFormat + "}", Units.ToDisplayTemperature(inner));
        }

        static bool InnerTemperature(TextBox box, out double inner)
        {
            inner = 0;
            double display;
            if (!double.TryParse(box.Text, out display)) return false;
            inner = Convert.ToDouble(Units.ToInnerTemperature(display));
            return true;
        }

        static double InnerTemperature(UltraDataRow row, string key, double otherwise)
        {
            object v = row.GetCellValue(key);
            return v is DBNull ? otherwise : Convert.ToDouble(Units.ToInnerTemperature(v));
        }

        static double InnerCapacity(UltraDataRow row, string key)
        {
            object v = row.GetCellValue(key);
            return v is DBNull ? 0 : Convert.ToDouble(Units.ToInnerCapacity(v));
        }

        static double InnerFlow(UltraDataRow row, string key)
        {
            object v = row.GetCellValue(key);
            return v is DBNull ? 0 : Convert.ToDouble(Units.ToInnerFlowRate(v));
        }

        static double Number(UltraDataRow row, string key)
        {
            object v = row.GetCellValue(key);
            return v is DBNull ? 0 : Convert.ToDouble(v);
        }

        static object DisplayCapacity(object inner)
        {
            return inner is DBNull ? DBNull.Value : Units.ToDisplayCapacity(Convert.ToDouble(inner));
        }

        /// <summary>Water flow (L/min in inner units) carrying the capacity over 5 K.</summary>
        static object RatedFlow(object capacity)
        {
            return capacity is DBNull ? DBNull.Value : Units.ToDisplayFlowRate(Convert.ToDouble(capacity) * 60 / (4.186 * 5));
        }

        #endregion
    }
}
