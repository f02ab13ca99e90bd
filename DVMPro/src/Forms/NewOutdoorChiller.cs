/*
 * Collects the design conditions for a new outdoor chiller: outdoor temperatures, leaving water
 * temperatures, entering water temperature or flow rate, system load, antifreeze and altitude. It
 * then narrows the model family through cascading combo boxes filled from database queries, and
 * asks a capacity-revision engine wrapper for the best-matching chillers, which fill the grid.
 * Load reads the internal total-load and flow fields, so whatever sets them must do so before the
 * form loads. Activating a grid row renders an HTML specification sheet in the browser control. OK
 * writes the chosen row and the form inputs into the project XML as a new chiller element and
 * exposes its id through NewChillerID. Text boxes hold display units; values pass through Units
 * conversions before they reach the engine or the XML.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using DVMPro.Data;
using Infragistics.Win.UltraWinGrid;
using DvmCoreWrapper;
using System.Linq;
using System.Xml.Linq;
using DVMPro.Resources;
using DVMPro.UserControls;
using static DVMPro.Data.UnitWrapper;
namespace DVMPro.Forms
{
    public partial class NewOutdoorChiller : Form
    {
        #region Properties

        /// <summary>
        /// 
        /// </summary>
        public string BuildingId
        {
            // Read only by CreateChillerUnit, which passes it to XmlHandler.GetElementOfBuilding
            // to find where the new chiller node goes, so it has to be set before OK is clicked.
            get;
            set;
        }

        /// <summary>
        /// 
        /// </summary>
        public string ChillerName
        {
            // Passes straight through to txtName, so the value set here is also the name that
            // CreateChillerUnit writes to the XML.
            get { return txtName.Text; }
            set { txtName.Text = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public double OATCooling
        {
            get
            {
                // An empty box yields 0 instead of an error, so a blank box and a typed 0 reach
                // the engine identically; otherwise the display-unit text is converted to the
                // inner temperature unit.
                return !String.IsNullOrEmpty(txtOATCooling.Text) ?
                Convert.ToDouble(Units.ToInnerTemperature(txtOATCooling.Text)) :
                0;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public double OATHeating
        {
            get
            {
                // Same empty-to-zero and display-to-inner temperature conversion as OATCooling,
                // applied to the heating outdoor temperature box.
                return !String.IsNullOrEmpty(txtOATHeating.Text) ?
                Convert.ToDouble(Units.ToInnerTemperature(txtOATHeating.Text)) :
                0;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public double LWTCooling
        {
            get
            {
                // Empty-to-zero, then display-to-inner temperature conversion of the cooling
                // leaving water temperature.
                return !String.IsNullOrEmpty(txtLWTCooling.Text) ?
                Convert.ToDouble(Units.ToInnerTemperature(txtLWTCooling.Text)) :
                0;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public double LWTHeating
        {
            get
            {
                // Empty-to-zero, then display-to-inner temperature conversion of the heating
                // leaving water temperature.
                return !String.IsNullOrEmpty(txtLWTHeating.Text) ?
                Convert.ToDouble(Units.ToInnerTemperature(txtLWTHeating.Text)) :
                0;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public double EWTCooling
        {
            get
            {
                // Read by reviseChillerCapacity even when the cooling EWT box is disabled; the
                // engine is told separately, through setIsInputEWTemp, whether this value or the
                // flow rate is the real input.
                return !String.IsNullOrEmpty(txtEWTCooling.Text) ?
                Convert.ToDouble(Units.ToInnerTemperature(txtEWTCooling.Text)) :
                0;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public double EWTHeating
        {
            get
            {
                // Heating counterpart of EWTCooling; a blank box gives 0, which the engine
                // receives alongside the EWT-enabled flag.
                return !String.IsNullOrEmpty(txtEWTHeating.Text) ?
                Convert.ToDouble(Units.ToInnerTemperature(txtEWTHeating.Text)) :
                0;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public double FlowRateCooling
        {
            get
            {
                // Flow rates go through the flow-rate conversion, not the temperature one; an
                // empty box gives 0.
                return !String.IsNullOrEmpty(txtFlowRateCooling.Text) ?
                Convert.ToDouble(Units.ToInnerFlowRate(txtFlowRateCooling.Text)) :
                0;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public double FlowRateHeating
        {
            get
            {
                // Heating flow rate in inner units, 0 when blank; LoadFlowRate pre-fills this box
                // with the same total as the cooling box.
                return !String.IsNullOrEmpty(txtFlowRateHeating.Text) ?
                Convert.ToDouble(Units.ToInnerFlowRate(txtFlowRateHeating.Text)) :
                0;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public double SysLoadCooling
        {
            get
            {
                // System load typed by the user, converted from the display capacity unit to the
                // inner one; this is the value handed to setSysLoad.
                return !String.IsNullOrEmpty(txtSysLoadCooling.Text) ?
                Convert.ToDouble(Units.ToInnerCapacity(txtSysLoadCooling.Text)) :
                0;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public double SysLoadHeating
        {
            get
            {
                // Heating system load in inner capacity units, 0 when the box is empty.
                return !String.IsNullOrEmpty(txtSysLoadHeating.Text) ?
                Convert.ToDouble(Units.ToInnerCapacity(txtSysLoadHeating.Text)) :
                0;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public int Concentration
        {
            // Converts the spinner's decimal value, which Load limits to the range 0 to 50, to an
            // int for setAntifreeze.
            get { return Convert.ToInt32(numGlycolRatio.Value); }
        }

        /// <summary>
        /// 
        /// </summary>
        public double Altitude
        {
            get
            {
                // Altitude is converted with the pipe-length conversion, matching the pipe-length
                // unit string that ConvertUnitString puts on lblLengthUnit1.
                return !String.IsNullOrEmpty(txtAlt.Text) ?
                Convert.ToDouble(Units.ToInnerPipeLength(txtAlt.Text)) :
                0;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public string NewChillerID
        {
            // Stays empty until CreateChillerUnit runs on OK, so a caller should read it only
            // after the dialog returns DialogResult.OK.
            get { return _newChillerId; }
        }
        #endregion

        #region global variables
        /// <summary>
        /// Backing field for NewChillerID; assigned once per successful OK from
        /// XmlHandler.CreateId.
        /// </summary>
        private string _newChillerId = string.Empty;
        /// <summary>
        /// Supplies the data tables behind the mode, pump and glycol combo boxes; each table's
        /// first column is used as the value and the second as the display text.
        /// </summary>
        private ChillerDataHandler _chdtHandler = new ChillerDataHandler();
        /// <summary>
        /// Totals in inner units, read by LoadSysLoad, LoadFlowRate, OnUpdateLoadRatio and
        /// AddChiller; a zero or negative total makes the ratio labels show "-" and makes
        /// AddChiller fall back to the engine's combination ratio.
        /// </summary>
        internal double _dTotalCoolingLoad;
        internal double _dTotalHeatingLoad;
        internal double _dTotalFlowRate;

        /// <summary>
        /// Negative codes returned by CheckValidConditions, which returns 0 when every condition is
        /// met; btnSelectChiller_Click maps each code to its own localized message.
        /// </summary>
        private enum InputConditionErr
        {
            No_Condition = -1,
            NotSet_Glycol = -2,
            NotSet_Alt = -3
        }
        #endregion

        /// <summary>
        /// 
        /// </summary>
        public NewOutdoorChiller()
        {
            // Only builds the controls; all data loading waits for the Load event so that the
            // internal totals set after construction are already in place.
            InitializeComponent();
        }
        #region Event Handler

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NewOutdoorChiller_Load(object sender, EventArgs e)
        {
            // The empty table is bound first so the grid has its columns, and InitializeLayout has
            // set the TC captions, before any query result arrives.
            LoadEmptyChillerList();
            // ConvertUnitString runs after localization, so the unit text it writes is the last
            // value those labels receive.
            LocalStrings.LocalizeControlText(this);
            //이전에는 InitializeComponent후에 했지만 이래서는 다국어의 의미가 없다.
            ConvertUnitString();
            // Each of these loaders fills one group of controls from the project XML, the internal
            // totals or the data handler; none depends on another's output.
            LoadDesignTemp();
            LoadSysLoad();
            LoadModeList();
            LoadPumpIncl();
            LoadFlowRate();
            LoadGlycolList();
            // The handlers are called directly to bring the enabled state of the boxes in line
            // with the radio buttons and check boxes that the designer pre-checks, since no click
            // or change event has fired yet.
            radCoolingOption_Click(radCEWT, e);
            radHeatingOption_Click(radHEWT, e);
            chkAntiFreeze_CheckedChanged(sender, e);
            chkAlt_CheckedChanged(sender, e);
            // Binding the base codes fires cmbClass1_SelectedIndexChanged; selecting the last item
            // then cascades through class 2, HVAC type and class 3.
            cmbClass1.DataSource = Globals.GetBaseCodes("15");
            cmbClass1.SelectedIndex = cmbClass1.Items.Count - 1;

            // Maximum is set before Value because a NumericUpDown rejects a Value outside
            // Minimum..Maximum; 50 with a step of 10 lets the user pick 0, 10, 20, 30, 40 or 50.
            numGlycolRatio.Minimum = 0;
            numGlycolRatio.Maximum = 50;
            numGlycolRatio.Value = 50;
            numGlycolRatio.Increment = 10;

            // Fills both load-ratio labels once from the initial system-load text, before any
            // Leave event can refresh them.
            OnUpdateLoadRatio(true);
            OnUpdateLoadRatio(false);
        }

        /// <summary>
        /// 
        /// </summary>
        private void ConvertUnitString()
        {
            // Fetches each unit string once and copies it to every label that shows that unit
            // beside an input box.
            string tempUnit = UnitsMan.GetTemperatureString();
            string capaUnit = UnitsMan.GetCapacityString();
            string flowRateUnit = UnitsMan.GetFlowRateString();
            string pipeLengthUnit = UnitsMan.GetPipeLengthString();

            lblTempUnit1.Text = tempUnit;
            lblTempUnit2.Text = tempUnit;
            lblTempUnit3.Text = tempUnit;
            lblTempUnit4.Text = tempUnit;
            lblTempUnit5.Text = tempUnit;
            lblTempUnit6.Text = tempUnit;

            lblFlowUnit1.Text = flowRateUnit;
            lblFlowUnit2.Text = flowRateUnit;

            lblLengthUnit1.Text = pipeLengthUnit;

            lblCapaUnit1.Text = capaUnit;  //냉방열량
            lblCapaUnit2.Text = capaUnit;

        }

        /// <summary>
        /// 
        /// </summary>
        private void LoadDesignTemp()
        {
            // Each Element call returns null when that child is absent, so the chain expects the
            // project document to contain information/designCondition with cooling and heating
            // outdoor DBT entries.
            XElement elmDC = XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "information").Element(XmlHandler.DvmNameSpace + "designCondition");
            XElement elmDTCooling = elmDC.Element(XmlHandler.DvmNameSpace + "cooling").Element(XmlHandler.DvmNameSpace + "outdoor").Element(XmlHandler.DvmNameSpace + "DBT");

            XElement elmDTHeating = elmDC.Element(XmlHandler.DvmNameSpace + "heating").Element(XmlHandler.DvmNameSpace + "outdoor").Element(XmlHandler.DvmNameSpace + "DBT");

            // An empty element value becomes 0; the stored value is in inner units, so it is
            // converted for display and formatted to one decimal, e.g. 35 becomes "35.0" when the
            // display unit matches the inner one.
            double designTempCooling = elmDTCooling.Value == "" ? 0 : Convert.ToDouble(elmDTCooling.Value);
            double designTempHeating = elmDTHeating.Value == "" ? 0 : Convert.ToDouble(elmDTHeating.Value);

            txtOATCooling.Text = UnitsMan.ToDisplayTemperature(designTempCooling).ToString("0.0");
            txtOATHeating.Text = UnitsMan.ToDisplayTemperature(designTempHeating).ToString("0.0");
        }

        /// <summary>
        /// 
        /// </summary>
        private void LoadSysLoad()
        {
            // Shows the totals passed in by the caller, converted to the display capacity unit
            // with two decimals; the user may then overwrite them.
            txtSysLoadCooling.Text = UnitsMan.ToDisplayCapacity(_dTotalCoolingLoad).ToString("0.00");
            txtSysLoadHeating.Text = UnitsMan.ToDisplayCapacity(_dTotalHeatingLoad).ToString("0.00");
        }

        /// <summary>
        /// 
        /// </summary>
        private void LoadModeList()
        {
            // Column 0 becomes the SelectedValue (the code read by CheckValidConditions and
            // CreateChillerUnit) and column 1 the visible text.
            DataTable modeList = _chdtHandler.CreateModeList();

            cmbMode.DataSource = modeList;
            cmbMode.ValueMember = modeList.Columns[0].ColumnName;
            cmbMode.DisplayMember = modeList.Columns[1].ColumnName;
        }

        /// <summary>
        /// 
        /// </summary>
        private void LoadPumpIncl()
        {
            // Same value/display column convention as the mode list; CreateChillerUnit treats the
            // code "01" as bIsVariable.
            DataTable ctPumpList = _chdtHandler.CreatePumpInclList();

            cmbPump.DataSource = ctPumpList;
            cmbPump.ValueMember = ctPumpList.Columns[0].ColumnName;
            cmbPump.DisplayMember = ctPumpList.Columns[1].ColumnName;
        }

        /// <summary>
        /// 
        /// </summary>
        private void LoadFlowRate()
        {

            // A zero total leaves both boxes blank, so CheckValidConditions then needs the EWT box
            // filled instead; otherwise both boxes get the same total with four decimals.
            txtFlowRateCooling.Text = _dTotalFlowRate == 0 ? string.Empty : UnitsMan.ToDisplayFlowRate(_dTotalFlowRate).ToString("0.0000");
            txtFlowRateHeating.Text = _dTotalFlowRate == 0 ? string.Empty : UnitsMan.ToDisplayFlowRate(_dTotalFlowRate).ToString("0.0000");

        }

        /// <summary>
        /// 
        /// </summary>
        private void LoadGlycolList()
        {
            // Bound even while antifreeze is off; reviseChillerCapacity reads its SelectedValue
            // unconditionally and sends it together with the antifreeze flag.
            DataTable glycolList = _chdtHandler.CreateGlycolList();

            cmbGlycol.DataSource = glycolList;
            cmbGlycol.ValueMember = glycolList.Columns[0].ColumnName;
            cmbGlycol.DisplayMember = glycolList.Columns[1].ColumnName;
        }

        /// <summary>
        /// 
        /// </summary>
        private void LoadEmptyChillerList()
        {
            // Column names must match the band column keys set up in the designer, and their order
            // must match the positional values AddChiller passes to Rows.Add: 4 identity columns,
            // 7 cooling, 8 heating, then saleStateBCD and orderField, 21 in all.
            DataTable emptyList = new DataTable();
            emptyList.Columns.Add("outdoorID", typeof(int));
            emptyList.Columns.Add("modelNM");
            emptyList.Columns.Add("qty", typeof(int));
            emptyList.Columns.Add("powerSpec");

            emptyList.Columns.Add("coolingCpct", typeof(double));
            emptyList.Columns.Add("sCoolingCpct", typeof(double));
            emptyList.Columns.Add("cbRateCool", typeof(double));  //COMBI RATIO
            emptyList.Columns.Add("cEwt", typeof(double));        //WTemp
            emptyList.Columns.Add("cFlowRate", typeof(double));
            emptyList.Columns.Add("cPressure", typeof(double));
            emptyList.Columns.Add("scpi", typeof(double));


            emptyList.Columns.Add("heatingCpct", typeof(double));
            emptyList.Columns.Add("sHeatingCpct", typeof(double));
            emptyList.Columns.Add("cbRateHeat", typeof(double));
            emptyList.Columns.Add("hEwt", typeof(double));
            emptyList.Columns.Add("hFlowRate", typeof(double));
            emptyList.Columns.Add("hPressure", typeof(double));
            emptyList.Columns.Add("shpi", typeof(double));
            emptyList.Columns.Add("hRevWBTemp", typeof(double));

            emptyList.Columns.Add("saleStateBCD");
            emptyList.Columns.Add("orderField");

            // Assigning the DataSource raises InitializeLayout, which rewrites the
            // standard-capacity captions with the current capacity unit.
            ugChillers.DataSource = emptyList;
        }
        /// <summary>
        /// Class1에서 index changed발생시 class2 load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbClass1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The query keeps class-2 codes whose first two characters equal the class-1
                // value; for example a class-1 value "01" keeps class-2 codes beginning with "01".
                string sClass1 = cmbClass1.SelectedValue.ToString();

                string sQuery = $@"Select Distinct b.baseCD,b.name From (OutdoorDVM a 
                                           Inner Join BaseCodeNaming b On a.outdoorClass2BCD = b.baseCD)
                                           Inner Join DepartNation d On a.outdoorID = d.equipID
                                           Inner Join BaseCode c On b.baseCD = c.baseCD 
                                           Where Substr(a.outdoorClass2BCD,1,2)='{sClass1}' And d.equipTypeBCD='02' And b.groupCD = '1501' 
                                           And b.langBCD='{LocalStrings.LanguageCode}' And d.nationID={Globals.MyNationID} And c.groupCD='1501' Order by c.seq;";

                DataSet dataSet = null;
                try
                {
                    // The global handler's command is reused across queries, so leftover
                    // parameters are cleared before running this text query, whose values are
                    // inlined.
                    Globals.DBHandler.Command.Parameters.Clear();
                    dataSet = Globals.DBHandler.GetDataSet(sQuery);
                    if (dataSet.Tables.Count < 1)
                    {
                        // A result without tables is treated like a failed query: the inner catch
                        // returns quietly and cmbClass2 keeps its previous list.
                        throw new Exception();
                    }
                }
                catch (Exception)
                {
                    return;
                }
                // Binding a non-empty table fires cmbClass2_SelectedIndexChanged by itself.
                cmbClass2.DataSource = dataSet.Tables[0];
                //단일 조합시 SelectedIndexChanged가 발생하지 않기 때문에 수동
                if (dataSet.Tables[0].Rows.Count < 1)
                {
                    // With no rows the handler still runs with an empty class-2 value, so the HVAC
                    // list is emptied and the grid is cleared instead of keeping stale choices.
                    cmbClass2_SelectedIndexChanged(sender, e);
                }

            }
            catch (Exception ex)
            {
                // Any other failure in the cascade is reported to the user with its stack trace,
                // and the dependent combos keep whatever they held.
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Class2에서 index changed발생시 Hvac load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbClass2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Lists the HVAC types (base group 13) of models in the chosen class 2 for this
                // nation, leaving out models whose sale state is '01'; a zero-length localized
                // name falls back to the base name.
                string sQuery = $@"Select a.baseCD, 

                                            Case (Length(b.name))
                                            When 0 Then a.baseNM
                                            Else b.name
                                            End As baseNM

                                            From BaseCode a Inner Join BaseCodeNaming b 
                                            On a.groupCD = b.groupCD And a.baseCD = b.baseCD
                                            Where b.langBCD = '{LocalStrings.LanguageCode}' And a.groupCD = '13' And a.baseCD 
                                            In (Select Distinct hvacTypeBCD 
                                            From OutdoorDVM a 
                                            Inner Join (Select equipID From DepartNation 
                                            Where equipTypeBCD = '02' And nationID = {Globals.MyNationID}) b 
                                            On a.outdoorID = b.equipID 
                                            Where outdoorClass2BCD = '{cmbClass2.SelectedValue}' And saleStateBCD <> '01') Order by a.seq";

                // The result drives both the grid and cmbHvac.
                DataSet dsHvac = Globals.DBHandler.GetDataSet(sQuery);
                // When no HVAC type matches, the candidate grid is emptied so results from the
                // previous family do not stay visible.
                if (dsHvac == null || dsHvac.Tables[0].Rows.Count <= 0)
                {
                    DataTable tblChiller = ugChillers.DataSource as DataTable;
                    if (tblChiller != null)
                        tblChiller.Rows.Clear();
                }
                // Binding a non-empty table fires cmbHvac_SelectedIndexChanged, which reloads
                // class 3; an empty table is handled by the manual call below.
                cmbHvac.DataSource = dsHvac.Tables[0];

                //단일 조합시 SelectedIndexChanged가 발생하지 않기 때문에 수동
                if (dsHvac.Tables[0].Rows.Count < 1)
                {
                    cmbHvac_SelectedIndexChanged(sender, e);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Hvac를 바꾸면서 시스템을 바꾸는 구문.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbHvac_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Lists class-3 codes (base group 16) for models that match both the chosen class
                // 2 and HVAC type, with the same nation and sale-state filters and name fallback
                // as the HVAC query.
                string sQuery = $@"Select a.baseCD, 

                                            Case (Length(b.name))
                                            When 0 Then a.baseNM
                                            Else b.name
                                            End As baseNM

                                            From BaseCode a Inner Join BaseCodeNaming b
                                            On a.groupCD = b.groupCD And a.baseCD = b.baseCD
                                            Where b.langBCD = '{LocalStrings.LanguageCode}' And a.groupCD = '16' And a.baseCD In
                                            (Select DISTINCT outdoorClass3BCD
                                            From OutdoorDVM a 
                                            Inner Join (Select equipID From DepartNation
                                            Where equipTypeBCD = '02' And nationID = {Globals.MyNationID}) b
                                            On a.outdoorID = b.equipID
                                            Where outdoorClass2BCD = '{cmbClass2.SelectedValue}' And hvacTypeBCD = '{cmbHvac.SelectedValue}' And saleStateBCD <> '01') 
                                            Order by a.seq;";

                // Class 3 is the last level of the cascade; its SelectedValue is read only when
                // the engine runs.
                DataSet dsClass3 = Globals.DBHandler.GetDataSet(sQuery);
                // An empty class-3 list clears the grid for the same reason as in the HVAC step.
                if (dsClass3 == null || dsClass3.Tables[0].Rows.Count <= 0)
                {
                    DataTable tblChiller = ugChillers.DataSource as DataTable;
                    if (tblChiller != null)
                        tblChiller.Rows.Clear();
                }
                cmbClass3.DataSource = dsClass3.Tables[0];
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAntiFreeze_CheckedChanged(object sender, EventArgs e)
        {
            // The glycol inputs follow the check box, and only a checked box makes
            // CheckValidConditions require a nonzero ratio and CreateChillerUnit write glycol
            // data.
            cmbGlycol.Enabled = chkAntiFreeze.Checked;
            numGlycolRatio.Enabled = chkAntiFreeze.Checked;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkAlt_CheckedChanged(object sender, EventArgs e)
        {
            // The altitude box is enabled only while chkAlt is checked; CheckValidConditions and
            // CreateChillerUnit ignore its text otherwise.
            txtAlt.Enabled = chkAlt.Checked;
        }

        /// <summary>
        /// Chiller Capacity 재계산
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectChiller_Click(object sender, EventArgs e)
        {
            int nRes;
            try { nRes = CheckValidConditions(); }
            catch (FormatException) { nRes = (int)InputConditionErr.No_Condition; }
            // Each error code shows its own localized message; 0 falls to default and shows
            // nothing.
            switch (nRes)
            {
                case (int)InputConditionErr.No_Condition:
                    MessageBox.Show(LocalStrings.GetLocalString(30603));
                    break;
                case (int)InputConditionErr.NotSet_Glycol:
                    MessageBox.Show(LocalStrings.GetLocalString(30604));
                    break;
                case (int)InputConditionErr.NotSet_Alt:
                    MessageBox.Show(LocalStrings.GetLocalString(30605));
                    break;
                default:
                    break;
            }
            // A condition the message asks for is missing: nothing is selected.
            if (nRes != 0)
                return;

            //리스트 clear
            ClearChillerList();

            // On any non-OK engine code the method returns before adding rows, so the grid stays
            // empty after the clear above.
            DvmCapRevErr re = reviseChillerCapacity();
        }

        /// <summary>
        /// 계산에 필요한 모든 정보 기입 확인(항목 복수선택 가능)
        /// </summary>
        /// <returns></returns>
        private int CheckValidConditions()
        {
            // The first failure wins: mode-specific fields are checked first, then glycol, then
            // altitude.
            int retCode = 0;

            bool bIsOK = true;
            // The mode code picks which side must be complete: "01" checks both cooling and
            // heating fields, "02" only cooling and "03" only heating.
            string sMode = cmbMode.SelectedValue.ToString();
            switch (sMode)
            {
                case "01":
                    bIsOK = (String.IsNullOrEmpty(txtOATCooling.Text) ? false : true);
                    bIsOK = bIsOK && (String.IsNullOrEmpty(txtOATHeating.Text) ? false : true);
                    bIsOK = bIsOK && (String.IsNullOrEmpty(txtLWTCooling.Text) ? false : true);
                    bIsOK = bIsOK && (String.IsNullOrEmpty(txtLWTHeating.Text) ? false : true);
                    // For each side at least one of flow rate or EWT must be filled; e.g. a blank
                    // flow box with EWT "12" passes, but both blank fails.
                    bIsOK = bIsOK && ((String.IsNullOrEmpty(txtFlowRateCooling.Text)) && (String.IsNullOrEmpty(txtEWTCooling.Text)) ? false : true);
                    bIsOK = bIsOK && ((String.IsNullOrEmpty(txtFlowRateHeating.Text)) && (String.IsNullOrEmpty(txtEWTHeating.Text)) ? false : true);

                    // A missing or negative system load returns at once without consulting bIsOK;
                    // a load of exactly 0 is accepted.
                    if (string.IsNullOrEmpty(txtSysLoadCooling.Text) || String.IsNullOrEmpty(txtSysLoadHeating.Text))
                    {
                        return (int)InputConditionErr.No_Condition;
                    }

                    // The sign check works on the display-unit text directly, without unit
                    // conversion.
                    if (Convert.ToDouble(txtSysLoadCooling.Text) < 0 || Convert.ToDouble(txtSysLoadHeating.Text) < 0)
                    {
                        return (int)InputConditionErr.No_Condition;
                    }
                    break;
                case "02":  //cooling only
                    bIsOK = (String.IsNullOrEmpty(txtOATCooling.Text) ? false : true);
                    bIsOK = bIsOK && (String.IsNullOrEmpty(txtLWTCooling.Text) ? false : true);

                    bIsOK = bIsOK && ((String.IsNullOrEmpty(txtFlowRateCooling.Text)) && (String.IsNullOrEmpty(txtEWTCooling.Text)) ? false : true);

                    if (String.IsNullOrEmpty(txtSysLoadCooling.Text))
                    {
                        return (int)InputConditionErr.No_Condition;
                    }

                    if (Convert.ToDouble(txtSysLoadCooling.Text) < 0)
                    {
                        return (int)InputConditionErr.No_Condition;
                    }
                    break;
                case "03":  //heating only
                    bIsOK = (String.IsNullOrEmpty(txtOATHeating.Text) ? false : true);
                    bIsOK = bIsOK && (String.IsNullOrEmpty(txtLWTHeating.Text) ? false : true);
                    bIsOK = bIsOK && ((String.IsNullOrEmpty(txtFlowRateHeating.Text)) && (String.IsNullOrEmpty(txtEWTHeating.Text)) ? false : true);

                    if (String.IsNullOrEmpty(txtSysLoadHeating.Text))
                    {
                        return (int)InputConditionErr.No_Condition;
                    }

                    if (Convert.ToDouble(txtSysLoadHeating.Text) < 0)
                    {
                        return (int)InputConditionErr.No_Condition;
                    }
                    break;
                // Any other mode code skips the field checks, leaving bIsOK true.
                default:
                    break;
            }
            if (!bIsOK)
            {
                return (int)InputConditionErr.No_Condition;
            }

            if (chkAntiFreeze.Checked)
            {
                // With antifreeze on, a ratio of 0 is refused; any step from 10 to 50 is accepted.
                if (numGlycolRatio.Value == 0)
                {
                    return (int)InputConditionErr.NotSet_Glycol;
                }
            }

            if (chkAlt.Checked)
            {
                // With altitude on, the box must hold a number above 0; non-numeric text throws
                // and is caught by the caller.
                if (string.IsNullOrEmpty(txtAlt.Text))
                {
                    return (int)InputConditionErr.NotSet_Alt;
                }
                else if (Convert.ToDouble(txtAlt.Text) <= 0)
                {
                    return (int)InputConditionErr.NotSet_Alt;
                }
            }

            return retCode;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugChillers_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Runs whenever the grid's DataSource is set; both standard-capacity columns get a
            // caption such as "TC (kW)" when the capacity unit string is "kW".
            string capaUnit = UnitsMan.GetCapacityString();
            e.Layout.Bands[0].Columns["sCoolingCpct"].Header.Caption = string.Format("TC ({0})", capaUnit);
            e.Layout.Bands[0].Columns["sHeatingCpct"].Header.Caption = string.Format("TC ({0})", capaUnit);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ugChillers_AfterRowActivate(object sender, EventArgs e)
        {
            string sOutdoorID = string.Empty;
            int qty = 1;
            // Cells are read through the top-level Rows collection by index; a missing quantity is
            // treated as 1.
            object objQty = this.ugChillers.Rows[ugChillers.ActiveRow.Index].Cells["qty"].Value;
            sOutdoorID = this.ugChillers.Rows[ugChillers.ActiveRow.Index].Cells["outdoorID"].Value.ToString();
            if (objQty == null || objQty is DBNull)
            {
                qty = 1;
            }
            else
            {
                qty = Convert.ToInt32(objQty);
            }
            // Each row activation rebuilds the whole specification page for the activated model.
            LoadChillerSpec(sOutdoorID, qty);
        }

        #endregion
        #region Method

        /// <summary>
        /// 
        /// </summary>
        /// <param name="outdoorID"></param>
        private void LoadChillerSpec(string outdoorID, int nQty)
        {
            // Markers starting with @$ are handed to LocalStrings.LocalizeHtml, while @@ markers
            // are filled by this class; @@fpower and @@fcurrent have no closing @@, and
            // HTMLReplacer matches them in that same short form, so both places must change
            // together.
            string html = @"
<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head>
<meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
<title>Specification</title>
<style type=""text/css""> 
body {
 margin-left: 0px;
 margin-top: 0px;
 margin-right: 0px;
 margin-bottom: 0px;
 font-family:'Arial'; 
 font-size:9pt
}
 
.title01 {
	height:25px; 
	background-color:#4A607B;
    font-family: ""Arial"", Arial;
    font-size: 9pt;
    color: #fff;
}
.title02 {
    height:17px; 
	background-color:#e4ecf7;
    font-family: ""Arial"", Arial;
    font-size: 9pt;
    color: #000;
    padding-left: 3px;
    padding-right: 3px;
}
.contents01 {
    height:17px; 
	background-color:#FFF7FB;
    font-family: ""Arial"", Arial;
    font-size: 9pt;
    color: #000;
    padding-left: 3px;
    padding-right: 3px;
}
.contents02 {
    height:17px; 
	background-color:#FFFFFF;
    font-family: ""Arial"", Arial;
    font-size: 9pt;
    color: #000;
    padding-left: 3px;
    padding-right: 3px;
}
</style>
</head>
 
<body>
<table width=""100%"" border=""0"" cellpadding=""0"" cellspacing=""0"">
  <tr>
    <td bgcolor=""#6fa1d9""><table width=""100%"" border=""0"" cellpadding=""0"" cellspacing=""1"">
      <tr>
        <td align=""center"" valign=""middle"" class=""title01"">@$30117</td>
        <td align=""center"" valign=""middle"" class=""title01"" style=""width:13%;"">@$30118</td>
        <td align=""center"" valign=""middle"" colspan=""2"" class=""title01"">@@modelNM@@</td>
      </tr>

      <tr>
        <td align=""left"" valign=""middle"" class=""title02"">@$30589</td>
        <td align=""center"" valign=""middle"" class=""contents01"">@$30423</td>
        <td colspan=""2"" align=""center"" valign=""middle"" class=""contents02"">@@capacity@@</td>
      </tr>

      <tr>
        <td align=""left"" valign=""middle"" class=""title02"">@$30554</td>
        <td align=""center"" valign=""middle"" class=""contents01"">kW</td>
        <td colspan=""2"" align=""center"" valign=""middle"" class=""contents02"">@@fpower</td>
      </tr>
      <tr>
        <td align=""left"" valign=""middle"" class=""title02"">@$30555</td>
        <td align=""center"" valign=""middle"" class=""contents01"">A</td>
        <td colspan=""2"" align=""center"" valign=""middle"" class=""contents02"">@@fcurrent</td>
      </tr>
      <tr>
        <td align=""left"" valign=""middle"" class=""title02"">@$30121</td>
        <td align=""center"" valign=""middle"" class=""contents01"">A</td>
        <td align=""center"" valign=""middle"" class=""contents02"" style=""width:20%;"">@@temperDivBCDCurrent@@</td>
        <td align=""center"" valign=""middle"" class=""contents02"" style=""width:20%;"">@@maxCurrent@@</td>
      </tr>
	  <tr>
        <td align=""left"" valign=""middle"" class=""title02"">MCCB+ELB / ELCB</td>
        <td align=""center"" valign=""middle"" class=""contents01"">A</td>
        <td align=""center"" valign=""middle"" class=""contents02"">@@temperDivBCDPower@@</td>
        <td align=""center"" valign=""middle"" class=""contents02"">@@mccb@@</td>
      </tr>
	  <tr>
        <td align=""left"" valign=""middle"" class=""title02"">@$30556</td>
        <td align=""center"" valign=""middle"" class=""contents01"">Ø,mm(in)</td>
        <td colspan=""2"" align=""center"" valign=""middle"" class=""contents02"">@@waterPipeDia@@</td>
      </tr>
	  <tr>
        <td align=""left"" valign=""middle"" class=""title02"">@$30557</td>
        <td align=""center"" valign=""middle"" class=""contents01"">kW</td>
        <td colspan=""2"" align=""center"" valign=""middle"" class=""contents02"">@@pumpInOut@@</td>
      </tr>
	  <tr>
        <td align=""left"" valign=""middle"" class=""title02"">@$30122</td>
        <td align=""center"" valign=""middle"" class=""contents01"">mm2</td>
        <td align=""center"" valign=""middle"" class=""contents02"">@@wire@@</td>
        <td align=""center"" valign=""middle"" class=""contents02"">@@cable@@</td>
      </tr>
	  <tr>
        <td align=""left"" valign=""middle"" class=""title02"">@$30370</td>
        <td align=""center"" valign=""middle"" class=""contents01"">@$30424</td>
        <td colspan=""2"" align=""center"" valign=""middle"" class=""contents02"">@@size@@</td>
      </tr>
	  <tr>
        <td align=""left"" valign=""middle"" class=""title02"">@$30558</td>
        <td align=""center"" valign=""middle"" class=""contents01"">@$30421</td>
        <td align=""center"" valign=""middle"" class=""contents02"">@@rangeWTCooling@@</td>
        <td align=""center"" valign=""middle"" class=""contents02"">@@rangeWTHeating@@</td>
      </tr>
	  <tr>
        <td align=""left"" valign=""middle"" class=""title02"">@$30559</td>
        <td align=""center"" valign=""middle"" class=""contents01"">@@flowRateUnit@@/@@waterVolUnit@@</td>
        <td align=""center"" valign=""middle"" class=""contents02"">@@flowRateRange@@</td>
        <td align=""center"" valign=""middle"" class=""contents02"">@@minWaterStorage@@</td>
      </tr>
	  <tr>
        <td align=""left"" valign=""middle"" class=""title02"">@$30560</td>
        <td align=""center"" valign=""middle"" class=""contents01"">@$30421</td>
        <td align=""center"" valign=""middle"" class=""contents02"">@@coolingTemperRange@@</td>
        <td align=""center"" valign=""middle"" class=""contents02"">@@heatingTemperRange@@</td>
      </tr>
    </table></td>
  </tr>
</table>
</body>
</html>
";
            // Localization runs before the @@ replacements, so model data inserted later is not
            // passed through LocalizeHtml.
            html = LocalStrings.LocalizeHtml(html);
            // The unit markers are filled here rather than in HTMLReplacer, so they reflect the
            // current unit settings even though the spec data comes from the handler.
            html = html.Replace("@@flowRateUnit@@", Units.FlowRateString);
            html = html.Replace("@@waterVolUnit@@", Units.WaterVolumeString);

            // A false result blanks the browser instead of showing a partly filled sheet.
            if (HTMLReplacer(ref html, outdoorID, nQty))
            {
                DisplayHtml(html, false);
            }
            else
            {
                DisplayHtml(null, true);
                return;
            }
        }
        private bool HTMLReplacer(ref string html, string outdoorID, int nQty)
        {
            // The spec struct is fetched for this model, then ReformDataUnit adjusts it in place
            // through ref before its fields are written into the page.
            HtmlHandler.structHTMLData shtml = new HtmlHandler.structHTMLData();
            shtml = HtmlHandler.GetOutdoorChiller_Specification(outdoorID);

            HtmlHandler.ReformDataUnit(ref shtml);
            html = html.Replace("@@modelNM@@",shtml.modelNM);
            // Paired values are written as "cooling / heating", e.g. "28 / 31.5".
            html = html.Replace("@@capacity@@",String.Format("{0} / {1}", shtml.stdCpctCool, shtml.stdCpctHeat));
			// EmptyReplacer wraps the power, current and pump values before they are placed in
			// each "cooling / heating" pair.
			html = html.Replace("@@fpower",String.Format("{0} / {1}", HtmlHandler.EmptyReplacer(shtml.powerCool), HtmlHandler.EmptyReplacer(shtml.powerHeat)));
            html = html.Replace("@@fcurrent",String.Format("{0} / {1}", HtmlHandler.EmptyReplacer(shtml.currentCool), HtmlHandler.EmptyReplacer(shtml.currentHeat)));
            html = html.Replace("@@temperDivBCDCurrent@@",shtml.mcaType);
            html = html.Replace("@@maxCurrent@@",shtml.mca);
            html = html.Replace("@@temperDivBCDPower@@", shtml.breakerType);
            html = html.Replace("@@mccb@@", shtml.circuitBreaker);
            // Pipe diameter is shown as millimetres with inches in parentheses, matching the
            // "Ø,mm(in)" unit cell.
            html = html.Replace("@@waterPipeDia@@", String.Format("{0} ({1})", shtml.waterPipeMM, shtml.waterPipeIN));
            html = html.Replace("@@pumpInOut@@", String.Format("{0} / {1}", HtmlHandler.EmptyReplacer(shtml.pumpIn), HtmlHandler.EmptyReplacer(shtml.pumpOut)));
            html = html.Replace("@@wire@@",shtml.wire);
            html = html.Replace("@@cable@@",shtml.cable);
            html = html.Replace("@@refriCharging@@",shtml.refriVol);
            html = html.Replace("@@size@@",shtml.size);
            // The cooling water range is followed by the brine range in parentheses.
            html = html.Replace("@@rangeWTCooling@@",String.Format("{0} ({1})", shtml.rangeWTCooling, shtml.rangeWTCoolingBrine));
            html = html.Replace("@@rangeWTHeating@@",shtml.rangeWTHeating);
            html = html.Replace("@@flowRateRange@@",shtml.WaterFlowRate);
            html = html.Replace("@@minWaterStorage@@",shtml.minWaterStorage);
            html = html.Replace("@@coolingTemperRange@@",shtml.rangeCool);
            html = html.Replace("@@heatingTemperRange@@",shtml.rangeHeat);
            
            // Returns true once every marker has been replaced.
            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="html"></param>
        /// <param name="bBlank"></param>
        private void DisplayHtml(string html, bool bBlank)
        {
            // Navigating to about:blank first clears the previous sheet, even on the early return
            // for a blank or empty page.
            odSpecBrowser.Navigate("about:blank");
            if (bBlank || string.IsNullOrEmpty(html)) return;

            if (this.odSpecBrowser.Document != null)
            {
                // An existing document is emptied before DocumentText loads the new page, so no
                // trace of the previous model's sheet remains.
                this.odSpecBrowser.Document.Write(string.Empty);
            }
            odSpecBrowser.DocumentText = html;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Without an active row the dialog stays open after the message and nothing is
            // written.
            UltraGridRow activeRow = ugChillers.ActiveRow;
            if (activeRow == null)
            {
                MessageBox.Show(LocalStrings.GetLocalString(11032));
                return;
            }
            // The grid is bound to a DataTable, so each row's ListObject is a DataRowView whose
            // Row carries the unconverted column values.
            DataRowView drv = activeRow.ListObject as DataRowView;
            // The XML is written before DialogResult is set, so an exception here leaves the
            // dialog open with no result.
            CreateChillerUnit(drv.Row);
            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Cancelling writes nothing, so NewChillerID stays empty.
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        #region XML

        /// <summary>
        /// 
        /// </summary>
        private void CreateChillerUnit(DataRow chillerRow)
        {
            // Grid values are in display units and are converted back to inner units here; a
            // DBNull cell becomes "", so a cooling-only candidate writes empty heating fields.
            string outdoorID = chillerRow["outdoorID"].ToString();

            //chillerName
            string chillerName = txtName.Text;

            //model Name
            string modelNM = chillerRow["modelNM"].ToString();

            string qty = chillerRow["qty"].ToString();
            string powerSpec = chillerRow["powerSpec"] is DBNull ? "" : chillerRow["powerSpec"].ToString();

            string coolingCpct = chillerRow["coolingCpct"] is DBNull ? "" : Units.ToInnerCapacity(chillerRow["coolingCpct"]).ToString();
            string sCoolingCpct = chillerRow["sCoolingCpct"] is DBNull ? "" : Units.ToInnerCapacity(chillerRow["sCoolingCpct"]).ToString();
            // Combination rates, efficiency values and the wet-bulb temperature are copied as they
            // appear in the grid, without unit conversion.
            string cbRateCool = chillerRow["cbRateCool"] is DBNull ? "" : chillerRow["cbRateCool"].ToString();

            string cEwt = chillerRow["cEwt"] is DBNull ? "" : Units.ToInnerTemperature(chillerRow["cEwt"]).ToString();
            string cFlowRate = chillerRow["cFlowRate"] is DBNull ? "" : Units.ToInnerFlowRate(chillerRow["cFlowRate"]).ToString();
            string cPressure = chillerRow["cPressure"] is DBNull ? "" : Units.ToInnerStPress(chillerRow["cPressure"]).ToString();
            string scpi = chillerRow["scpi"] is DBNull ? "" : chillerRow["scpi"].ToString();

            string heatingCpct = chillerRow["heatingCpct"] is DBNull ? "" : Units.ToInnerCapacity(chillerRow["heatingCpct"]).ToString();
            string sHeatingCpct = chillerRow["sHeatingCpct"] is DBNull ? "" : Units.ToInnerCapacity(chillerRow["sHeatingCpct"]).ToString();
            string cbRateHeat = chillerRow["cbRateHeat"] is DBNull ? "" : chillerRow["cbRateHeat"].ToString();

            string hEwt = chillerRow["hEwt"] is DBNull ? "" : Units.ToInnerTemperature(chillerRow["hEwt"]).ToString();
            string hFlowRate = chillerRow["hFlowRate"] is DBNull ? "" : Units.ToInnerFlowRate(chillerRow["hFlowRate"]).ToString();
            string hPressure = chillerRow["hPressure"] is DBNull ? "" : Units.ToInnerStPress(chillerRow["hPressure"]).ToString();
            string shpi = chillerRow["shpi"] is DBNull ? "" : chillerRow["shpi"].ToString();

            string hRevWBTemp = chillerRow["hRevWBTemp"] is DBNull ? "" : chillerRow["hRevWBTemp"].ToString();

            // Form inputs are converted the same way as the grid values, blank boxes becoming ""
            // rather than 0.
            string opMode = cmbMode.SelectedValue.ToString();
            string designCpctCool = string.IsNullOrEmpty(txtSysLoadCooling.Text) ? "" : Units.ToInnerCapacity(txtSysLoadCooling.Text).ToString();
            string designCpctHeat = string.IsNullOrEmpty(txtSysLoadHeating.Text) ? "" : Units.ToInnerCapacity(txtSysLoadHeating.Text).ToString();
            string oatCooling = String.IsNullOrEmpty(txtOATCooling.Text) ? "" : Units.ToInnerTemperature(txtOATCooling.Text).ToString();
            string oatHeating = String.IsNullOrEmpty(txtOATHeating.Text) ? "" : Units.ToInnerTemperature(txtOATHeating.Text).ToString();

            string ewtCooling = String.IsNullOrEmpty(txtEWTCooling.Text) ? "" : Units.ToInnerTemperature(txtEWTCooling.Text).ToString();
            string ewtHeating = String.IsNullOrEmpty(txtEWTHeating.Text) ? "" : Units.ToInnerTemperature(txtEWTHeating.Text).ToString();

            string flowRateCooling = String.IsNullOrEmpty(txtFlowRateCooling.Text) ? "" : Units.ToInnerFlowRate(txtFlowRateCooling.Text).ToString();
            string flowRateHeating = String.IsNullOrEmpty(txtFlowRateHeating.Text) ? "" : Units.ToInnerFlowRate(txtFlowRateHeating.Text).ToString();

            string lwtCooling = String.IsNullOrEmpty(txtLWTCooling.Text) ? "" : Units.ToInnerTemperature(txtLWTCooling.Text).ToString();
            string lwtHeating = String.IsNullOrEmpty(txtLWTHeating.Text) ? "" : Units.ToInnerTemperature(txtLWTHeating.Text).ToString();

            string glycolID = string.Empty;
            string concentration = string.Empty;
            // The radio states tell the XML which of EWT or flow rate was the entered value for
            // each side.
            bool bIsCoolingEWT = radCEWT.Checked;
            bool bIsHeatingEWT = radHEWT.Checked;
            // True only when the pump code is "01"; every other pump code is stored as false.
            bool bIsVariable = (cmbPump.SelectedValue.ToString() == "01");

            // Glycol id and concentration stay empty unless antifreeze is checked; the
            // concentration is written as the spinner value, e.g. "50".
            if (chkAntiFreeze.Checked)
            {
                glycolID = cmbGlycol.SelectedValue.ToString();
                concentration = numGlycolRatio.Value.ToString();
            }

            string altitude = string.Empty;
            // Altitude is written only when its check box is on, in inner pipe-length units.
            if (chkAlt.Checked)
            {
                altitude = string.IsNullOrEmpty(txtAlt.Text) ? "" : Units.ToInnerPipeLength(txtAlt.Text).ToString();

            }

            // find building
            XElement elmBuilding = XmlHandler.GetElementOfBuilding(BuildingId);

            // find unit of building layout
            XElement elmUnitLayout = XmlHandler.GetElementOfUnitLayout();
            // The new id is kept in the field so NewChillerID can return it once the dialog
            // closes.
            _newChillerId = XmlHandler.CreateId(XmlHandler.TypeOfElement.Chiller).ToString();
            // create chiller node 
            XmlHandler.AddElementOfChiller(elmBuilding, _newChillerId, outdoorID, chillerName, qty
                , designCpctCool, designCpctHeat, cbRateCool, cbRateHeat, sCoolingCpct, sHeatingCpct, scpi, shpi, opMode, bIsVariable, oatCooling, oatHeating, lwtCooling,
                lwtHeating, ewtCooling, ewtHeating, cEwt, hEwt, flowRateCooling, flowRateHeating, cFlowRate, hFlowRate, bIsCoolingEWT, bIsHeatingEWT, cPressure, hPressure,
                glycolID, concentration, chkAntiFreeze.Checked, altitude, hRevWBTemp);
        }

        #endregion

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            // An Enter key in a system-load box refreshes the load-ratio labels at once instead of
            // waiting for Leave.
            if (e.KeyChar == '\r')
            {
                var txt = sender as TextBox;
                if (txt == this.txtSysLoadCooling || txt == this.txtSysLoadHeating)
                {
                    OnUpdateLoadRatio(txt == this.txtSysLoadCooling);
                }
            }

            //숫자 입력
            if (!char.IsControl(e.KeyChar) &&
                !char.IsDigit(e.KeyChar) &&
                (e.KeyChar != '.') && e.KeyChar != '-')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="bCooling"></param>
        private void OnUpdateLoadRatio(bool bCooling)
        {
            // Both labels are recomputed on every call, whichever side bCooling names.
            double dSysLoadCooling = 0;
            double dSysLoadHeating = 0;
            double dLoadRatioCooling = 0;
            double dLoadRatioHeating = 0;
            // Unparseable text leaves the load at 0, which makes the label show "-".
            try { dSysLoadCooling = Convert.ToDouble(this.txtSysLoadCooling.Text); }
            catch (Exception) { }
            try { dSysLoadHeating = Convert.ToDouble(this.txtSysLoadHeating.Text); }
            catch (Exception) { }

            // The ratio compares display values; e.g. a total of 100.00 and an entry of 80 give 80
            // / 100 * 100 = 80, shown as "80.00 / 100.00 (80.00%)". A zero total gives an infinite
            // ratio, but the check below then prints "-".
            dLoadRatioCooling = dSysLoadCooling > 0 ? dSysLoadCooling / UnitsMan.ToDisplayCapacity(_dTotalCoolingLoad) * 100 : 0;
            dLoadRatioHeating = dSysLoadHeating > 0 ? dSysLoadHeating / UnitsMan.ToDisplayCapacity(_dTotalHeatingLoad) * 100 : 0;

            if (dSysLoadCooling <= 0 || _dTotalCoolingLoad <= 0)
            {
                this.lblSysLoadCooling.Text = "-";
            }
            else
            {
                this.lblSysLoadCooling.Text = string.Format("{0:0.00} / {1:0.00} ({2:0.00}%)", dSysLoadCooling, UnitsMan.ToDisplayCapacity(_dTotalCoolingLoad), dLoadRatioCooling);
            }

            if (dSysLoadHeating <= 0 || _dTotalHeatingLoad <= 0)
            {
                this.lblSysLoadHeating.Text = "-";
            }
            else
            {
                this.lblSysLoadHeating.Text = string.Format("{0:0.00} / {1:0.00} ({2:0.00}%)", dSysLoadHeating, UnitsMan.ToDisplayCapacity(_dTotalHeatingLoad), dLoadRatioHeating);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void glycolTooltip_Draw(object sender, DrawToolTipEventArgs e)
        {
            // The tooltip is owner-drawn only so its designer colours (yellow back, red text)
            // apply; the default background, border and text drawing are used.
            e.DrawBackground();
            e.DrawBorder();
            e.DrawText();
        }

        /// <summary>
        /// Clear ChillerList (Table Clear)
        /// </summary>
        private void ClearChillerList()
        {
            // Clearing rows keeps the columns and the grid binding, so AddChiller can append
            // straight away.
            DataTable tblChiller = ugChillers.DataSource as DataTable;
            if (tblChiller != null)
                tblChiller.Rows.Clear();
        }

        /// <summary>
        /// Cooling/Heating 모드에 맞는 조합형 Chiller 선정
        /// </summary>
        private DvmCapRevErr reviseChillerCapacity()
        {
            // Each failing engine step returns its error code at once; all setters run before
            // Excute.
            DvmCpctRevSelectChillersWrapper objCpctEval = new DvmCpctRevSelectChillersWrapper();

            DvmCapRevErr retValue = objCpctEval.setDatabaseFile(Globals.DBPath);
            if (retValue != DvmCapRevErr.OK) return retValue;

            string sClass2 = cmbClass2.SelectedValue.ToString();
            string sHvac = cmbHvac.SelectedValue.ToString();
            string sClass3 = cmbClass3.SelectedValue.ToString();
            string sOpMode = cmbMode.SelectedValue.ToString();
            string sPumpInclBCD = cmbPump.SelectedValue.ToString();
            // All six codes come from combo SelectedValue, so an empty combo here throws, and
            // btnSelectChiller_Click does not catch that.
            string sAfGlycolID = cmbGlycol.SelectedValue.ToString();

            //계산에 필요한 기본 정서
            objCpctEval.setBaseInfo(Globals.MyNationID, sClass2, sHvac, sClass3, sOpMode, sPumpInclBCD);
            objCpctEval.setOutTemp(this.OATCooling, this.OATHeating);
            objCpctEval.setLWTemp(this.LWTCooling, this.LWTHeating);
            // The enabled state of the EWT boxes, toggled by the radio handlers, is how the engine
            // learns whether EWT or flow rate is the input on each side.
            objCpctEval.setIsInputEWTemp(this.txtEWTCooling.Enabled, this.txtEWTHeating.Enabled);
            objCpctEval.setEWTemp(this.EWTCooling, this.EWTHeating);
            objCpctEval.setFlowRate(this.FlowRateCooling, this.FlowRateHeating);
            objCpctEval.setSysLoad(this.SysLoadCooling, this.SysLoadHeating);
            objCpctEval.setAntifreeze(chkAntiFreeze.Checked, sAfGlycolID, this.Concentration);
            objCpctEval.setAltitude(chkAlt.Checked, this.Altitude);
            objCpctEval.setDefrost(chkDefrost.Checked);

            //계산 수행
            retValue = objCpctEval.Excute();
            if (retValue != DvmCapRevErr.OK) return retValue;

            //Cooling 결과 Display
            for (int i = 0; i < objCpctEval.getCountBestChillers(); i++)
            {
                int cmpResModelID = 0;  //수행결과 모델명
                int cmpResQty = 0;      //수행결과 대수
                int powerSpecID = 0;   //지정 Spec ID
                string cmpResModelName = "";          //수행결과 모델명
                double cmpResCpct = 0;                 //계산용량
                double cmpResSCpct = 0;                //표준용량
                double cmpResCbRateCool = 0;           //CombiRatio
                double cmpResEwt = 0;                  //EWT(water Temp)
                double cmpResFlowRate = 0;             //유량
                double cmpResPressure = 0;             //외부정압
                double scpi = 0;                      //냉방 효율

                objCpctEval.getBestChillerBaseInfo(i, ref cmpResModelID, ref cmpResModelName, ref cmpResQty, ref powerSpecID);
                objCpctEval.getBestChillerCoolingInfo(i, ref cmpResCpct, ref cmpResSCpct,
                    ref cmpResCbRateCool, ref cmpResEwt, ref cmpResFlowRate, ref cmpResPressure, ref scpi);

                // The combination rate is scaled by 100, so 0.95 becomes 95; cooling has no
                // wet-bulb correction and passes 0.
                AddChiller(cmpResModelID, cmpResModelName, cmpResQty, powerSpecID, cmpResCpct, cmpResSCpct, cmpResCbRateCool * 100, cmpResEwt, cmpResFlowRate, cmpResPressure, scpi, 0, true);
            }

            //Heating 결과 Display
            for (int i = 0; i < objCpctEval.getCountBestChillers(); i++)
            {
                int cmpResModelID = 0;  //수행결과 모델명
                int cmpResQty = 0;      //수행결과 대수
                int powerSpecID = 0;   //지정 Spec ID
                string cmpResModelName = "";          //수행결과 모델명

                double cmpResCpct = 0;                 //계산용량
                double cmpResSCpct = 0;                //표준용량
                double cmpResCbRateHeat = 0;           //CombiRatio
                double cmpResEwt = 0;                  //EWT(water Temp)
                double cmpResFlowRate = 0;             //유량
                double cmpResPressure = 0;             //외부정압
                double shpi = 0;                      //난방효율
                double cpctReverWBTemp = 0;            //Reverse 용량 보정온도(W.B)


                objCpctEval.getBestChillerBaseInfo(i, ref cmpResModelID, ref cmpResModelName, ref cmpResQty, ref powerSpecID);
                objCpctEval.getBestChillerHeatingInfo(i, ref cmpResCpct, ref cmpResSCpct,
                    ref cmpResCbRateHeat, ref cmpResEwt, ref cmpResFlowRate, ref cmpResPressure, ref shpi, ref cpctReverWBTemp);

                // Heating results carry the reverse wet-bulb correction temperature, which is
                // stored in hRevWBTemp.
                AddChiller(cmpResModelID, cmpResModelName, cmpResQty, powerSpecID, cmpResCpct, cmpResSCpct, cmpResCbRateHeat * 100,
                    cmpResEwt, cmpResFlowRate, cmpResPressure, shpi, cpctReverWBTemp, false);
            }
            return retValue;
        }

        /// <summary>
        /// 실외기 리스트 추가
        /// </summary>
        /// <param name="chillerID"></param>
        /// <param name="modelName"></param>
        /// <param name="qty"></param>
        /// <param name="powerSpecID"></param>
        /// <param name="cpct"></param>
        /// <param name="standardCapacity"></param>
        /// <param name="comboRate"></param>
        /// <param name="ewt"></param>
        /// <param name="flowRate"></param>
        /// <param name="pressure"></param>
        /// <param name="bIsCooling"></param>
        private void AddChiller(int chillerID, string modelName, int qty, int powerSpecID, double cpct, double standardCapacity, double comboRate,
           double ewt, double flowRate, double pressure, double spi, double wbTemp, bool bIsCooling)
        {
            UltraGridRow gridRow = null;

            DataTable chdt = ugChillers.DataSource as DataTable;

            // Rows are matched on model id and quantity compared as strings; e.g. model 12 with
            // qty 2 from the cooling pass is found again by the heating pass, while model 12 with
            // qty 3 gets its own row.
            IEnumerable<UltraGridRow> query =
                from row in ugChillers.Rows.AsEnumerable()
                where row.Cells["outdoorID"].Value.ToString() == chillerID.ToString() &&
                    row.Cells["qty"].Value.ToString() == qty.ToString()
                select row;

            bool hasValue = query.Any();

            if (hasValue)
            {
                gridRow = query.First();
            }
            DataSet dsPowerSpec = null;
            // Looks up the power supply and the localized sale-state name for this model, with the
            // language code and id inlined.
            string strCommand = string.Format(@"Select a.outdoorID,b.phase,b.wire,b.powerSupply,s.name As saleStateBCD
                                From ((OutdoorDVM a 
                                Inner Join PowerSpec b On a.powerSpecID = b.powerSpecID) 
                                Inner Join BaseCodeNaming c On b.freqBCD = c.baseCD)
                                Inner Join BaseCodeNaming s On a.saleStateBCD = s.baseCD
                                Where outdoorID = {0} And c.groupCD='04' And c.langBCD='{1}'
                                And s.groupCD='05' And s.langBCD='{1}'", chillerID, LocalStrings.LanguageCode);

            try
            {
                // The shared command's parameters are cleared, and a failed query leaves
                // dsPowerSpec null.
                Globals.DBHandler.Command.Parameters.Clear();
                dsPowerSpec = Globals.DBHandler.GetDataSet(strCommand);
            }
            catch (Exception)
            {
            }
            string powerType = string.Empty;
            string sSaleStateBCD = string.Empty;
            // Without a matching row the power type and sale state stay empty; with one, phase 3,
            // wire 4 and supply 380 would give "3,4,380".
            if (dsPowerSpec.Tables[0].Rows.Count > 0)
            {
                DataRow powerRow = dsPowerSpec.Tables[0].Rows[0];
                powerType = string.Format("{0},{1},{2}", powerRow["phase"], powerRow["wire"], powerRow["powerSupply"]);
                sSaleStateBCD = powerRow["saleStateBCD"] is DBNull ? "" : powerRow["saleStateBCD"].ToString();
            }

            if (bIsCooling)
            {
                // With a positive total, the rate is standard capacity / total load * 100, both in
                // inner units; e.g. 50 / 40 * 100 = 125. Otherwise the engine's combination rate
                // is used.
                double lClacCool = 0;
                if (_dTotalCoolingLoad > 0)
                {
                    double lSCpct = standardCapacity == 0 ? 0 : Convert.ToDouble(standardCapacity);
                    if (lSCpct > 0)
                    {
                        lClacCool = lSCpct / _dTotalCoolingLoad * 100;
                    }
                }
                else
                {
                    lClacCool = comboRate;
                }

                if (gridRow != null)
                {
                    // An existing row gets its cooling cells overwritten with display-converted
                    // values; EWT is rounded to two decimals.
                    gridRow.Cells["coolingCpct"].Value = Units.ToDisplayCapacity(cpct);
                    gridRow.Cells["sCoolingCpct"].Value = Units.ToDisplayCapacity(standardCapacity);
                    gridRow.Cells["cbRateCool"].Value = lClacCool;
                    gridRow.Cells["cEwt"].Value = Math.Round(UnitsMan.ToDisplayTemperature(ewt), 2);
                    gridRow.Cells["cFlowRate"].Value = Units.ToDisplayFlowRate(flowRate);
                    gridRow.Cells["cPressure"].Value = Units.ToDisplayStPress(pressure);
                    gridRow.Cells["scpi"].Value = spi;
                }
                else
                {
                    // A new row fills the cooling columns and sets the 8 heating columns and
                    // orderField to DBNull, in LoadEmptyChillerList's column order.
                    chdt.Rows.Add(chillerID, modelName, qty, powerType,

                             Units.ToDisplayCapacity(cpct), Units.ToDisplayCapacity(standardCapacity), lClacCool, Math.Round(UnitsMan.ToDisplayTemperature(ewt), 2),
                             Units.ToDisplayFlowRate(flowRate), Units.ToDisplayStPress(pressure), spi, DBNull.Value, DBNull.Value,
                               DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value,
                               sSaleStateBCD, DBNull.Value);
                }
            }
            else
            {   //콤비비는 전자(Chiller), 후자(AC.Unit) 각각 가지고 있음.
                // The heating rate follows the same rule against the heating total.
                double lClacHeat = 0;
                if (_dTotalHeatingLoad > 0)
                {
                    double lSCpct = standardCapacity == 0 ? 0 : Convert.ToDouble(standardCapacity);
                    if (lSCpct > 0)
                    {
                        lClacHeat = lSCpct / _dTotalHeatingLoad * 100;
                    }
                }
                else
                {
                    lClacHeat = comboRate;
                }

                if (gridRow != null)
                {
                    // An existing row, usually created by the cooling pass, receives the heating
                    // values and the wet-bulb correction.
                    gridRow.Cells["heatingCpct"].Value = Units.ToDisplayCapacity(cpct);
                    gridRow.Cells["sHeatingCpct"].Value = Units.ToDisplayCapacity(standardCapacity);
                    gridRow.Cells["cbRateHeat"].Value = lClacHeat;
                    gridRow.Cells["hEwt"].Value = Math.Round(UnitsMan.ToDisplayTemperature(ewt), 2);
                    gridRow.Cells["hFlowRate"].Value = Units.ToDisplayFlowRate(flowRate);
                    gridRow.Cells["hPressure"].Value = Units.ToDisplayStPress(pressure);
                    gridRow.Cells["shpi"].Value = spi;
                    gridRow.Cells["hRevWBTemp"].Value = wbTemp;
                }
                else
                {
                    // A heating-only row sets the 7 cooling columns to DBNull, then fills the
                    // heating columns, sale state and a DBNull orderField.
                    chdt.Rows.Add(chillerID, modelName, qty, powerType, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value, DBNull.Value,
                        Units.ToDisplayCapacity(cpct), Units.ToDisplayCapacity(standardCapacity), lClacHeat, Math.Round(UnitsMan.ToDisplayTemperature(ewt), 2),
                        Units.ToDisplayFlowRate(flowRate), Units.ToDisplayStPress(pressure), spi, wbTemp, sSaleStateBCD, DBNull.Value);
                }
            }
        }

        /// <summary>
        /// Leaving the box refreshes the ratio labels with whatever text was typed.
        /// </summary>
        private void txtSysLoadCooling_Leave(object sender, EventArgs e)
        {
            OnUpdateLoadRatio(true);
        }

        /// <summary>
        /// Heating counterpart; it also recomputes both labels.
        /// </summary>
        private void txtSysLoadHeating_Leave(object sender, EventArgs e)
        {
            OnUpdateLoadRatio(false);
        }

        /// <summary>
        /// The designer sets AutoCheck to false, so this handler keeps exactly one cooling option
        /// checked, enables only the matching box and moves focus to it.
        /// </summary>
        private void radCoolingOption_Click(object sender, EventArgs e)
        {
            RadioButton rdo = sender as RadioButton;
            if (rdo == radCEWT)
            {
                radCEWT.Checked = true;
                radCFlow.Checked = false;
                txtEWTCooling.Enabled = true;
                txtFlowRateCooling.Enabled = false;
                txtEWTCooling.Focus();
            }
            else
            {
                radCEWT.Checked = false;
                radCFlow.Checked = true;
                txtEWTCooling.Enabled = false;
                txtFlowRateCooling.Enabled = true;
                txtFlowRateCooling.Focus();
            }
        }

        /// <summary>
        /// Same toggling for the heating pair; the enabled box is what reviseChillerCapacity
        /// reports as the heating input type.
        /// </summary>
        private void radHeatingOption_Click(object sender, EventArgs e)
        {
            RadioButton rdo = sender as RadioButton;
            if (rdo == radHEWT)
            {
                radHEWT.Checked = true;
                radHFlow.Checked = false;
                txtEWTHeating.Enabled = true;
                txtFlowRateHeating.Enabled = false;
                txtEWTHeating.Focus();
            }
            else
            {
                radHEWT.Checked = false;
                radHFlow.Checked = true;
                txtEWTHeating.Enabled = false;
                txtFlowRateHeating.Enabled = true;
                txtFlowRateHeating.Focus();
            }
        }
        #endregion
    }
}
