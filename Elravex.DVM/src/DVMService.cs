/*
 * Singleton that holds a design's outdoor, chiller, DOAS and ERV-group layouts and gives the rest
 * of the library install paths, unit conversion and exception logging. A host calls Initialize
 * once, then SetConnections with a connections XML document. That call rebuilds the layout list,
 * reusing layouts whose outdoor ID is still present, recomputes LastDvmID, and resets the piping,
 * wiring and control-solution services before notifying listeners. Display values pass through
 * host-supplied conversion callbacks, and any unit change clears piping system-check results and
 * updates piping before UnitChanged fires. Caught exceptions go to a bounded in-memory list and to
 * the log service.
 */
using Elravex.DVM.Datas;
using Elravex.DVM.Layouts;
using Elravex.DVM.Services;
using Elravex.DVM.Views;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Elravex.DVM
{
    /// <summary>
    /// Created lazily through Instance; the private constructor does nothing, and all setup is left
    /// to Initialize.
    /// </summary>
    public class DVMService
    {
        /// <summary>
        /// Raised at the end of SetConnections, after the services are reset and before the
        /// system-check callback.
        /// </summary>
        public event Action AfterSetConnections;

        public const string KEY_ROOT = "Root";
        /// <summary>
        /// Application base directory; IMAGES_PATH falls back to its Image subfolder.
        /// </summary>
        public static string START_PATH { get { return AppDomain.CurrentDomain.BaseDirectory; } }
        static string s_imagepath;
        static string s_location;
        /// <summary>
        /// Install location read from the local-machine registry under the product key. On any
        /// failure the exception is logged and null is kept, so the next read tries the registry
        /// again. Assigning a value also clears the cached image path, so IMAGES_PATH is recomputed
        /// from the new location.
        /// </summary>
        public static string LOCATION
        {
            get
            {
                if (s_location == null)
                {
                    try
                    {
                        var reg = Microsoft.Win32.Registry.LocalMachine;
                        reg = reg.OpenSubKey("SOFTWARE");
                        reg = reg.OpenSubKey("QUAVILOR");
                        reg = reg.OpenSubKey("New DVM-Pro");
                        reg = reg.OpenSubKey("R1.0");
                        s_location = reg.GetValue("Location") as string;
                        if (!Directory.Exists(s_imagepath))
                            s_imagepath = null;
                    }
                    catch (Exception e) { 
                        // Instance creates the singleton if needed, so reading LOCATION before
                        // anything else still logs.
                        Instance.WriteException(e);
                        s_location = null; 
                    }
                }
                return s_location;
            }
            set { s_location = value; s_imagepath = null; }
        }
        static string s_data_location;
        /// <summary>
        /// Read once from the same product key as LOCATION through a single combined path; registry
        /// key names are case-insensitive, so the differing capitalisation opens the same key.
        /// </summary>
        public static string DATA_LOCATION
        {
            get
            {
                if (s_data_location == null)
                {
                    var reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Quavilor\\New DVM-Pro\\R1.0");
                    s_data_location = reg.GetValue("DataLocation") as string;
                }
                return s_data_location;
            }
            set { s_data_location = value; }
        }
        /// <summary>
        /// LOCATION plus /Image/ is used if that directory exists, otherwise START_PATH plus
        /// Image/. The fallback is cached too, so after the first read the getter never returns
        /// null and does not check the disk again until LOCATION is assigned. With a null LOCATION
        /// the first candidate becomes "/Image/", which is checked like any other path.
        /// </summary>
        public static string IMAGES_PATH
        {
            get
            {
                if (s_imagepath == null)
                {
                    try
                    {
                        s_imagepath = LOCATION + "/Image/";
                        if (!Directory.Exists(s_imagepath))
                            s_imagepath = null;
                    }
                    catch (Exception e)
                    {
                        Instance.WriteException(e);
                        s_imagepath = null;
                    }
                }
                if (s_imagepath == null)
                    s_imagepath = START_PATH + "Image/";
                return s_imagepath;
            }
        }
        /// <summary>
        /// File-dialog filter made of description and pattern pairs separated by |, one pair per
        /// image type.
        /// </summary>
        public static string ImageFileFilter { get { return "Bitmap(*.bmp)|*.bmp|Jpeg(*.jpg)|*.jpg|Png(*.png)|*.png|Tiff(*.tif)|*.tif"; } }
        /// <summary>
        /// Cap on the Exceptions list; WriteException drops the oldest entry once the count passes
        /// it.
        /// </summary>
        public int MaxExceptionRecords = 100;
        #region Implement Singleton

        static DVMService s_Instance;
        DVMService()
        {
        }
        public static DVMService Instance
        {
            // Created on first access; the constructor is private, so this is the only way to get
            // an instance.
            get { s_Instance = s_Instance ?? new DVMService(); return s_Instance; }
        }
        #endregion

        #region Implement Service
        /// <summary>
        /// These three forward to the services' own singletons, so
        /// DVMService.Instance.PipingService and PipingService.Instance are the same object.
        /// </summary>
        public WiringService WiringService { get { return WiringService.Instance; } }
        public PipingService PipingService { get { return PipingService.Instance; } }
        public ControlSolutionService ControlSolutionService { get { return ControlSolutionService.Instance; } }

        bool m_isInitialized = false;
        /// <summary>
        /// Idempotent: the flag is set before any work, so a second call returns at once even if
        /// the first one threw partway through.
        /// </summary>
        public void Initialize()
        {
            if (m_isInitialized)
                return;
            m_isInitialized = true;

            // The core libraries log their caught exceptions into the same sales log.
            Core.Commons.LogManager.Writer = LogService.WriteLog;
            Core.Documents.DocumentService.LoadXElements(this.GetType().Assembly);
            // Where WPF is missing (Mono) nothing is drawn and no presenter can load, so none
            // registers; the documents work without them.
            try
            {
                Core.Views.ViewService.LoadElementPresenters(this.GetType().Assembly);
            }
            catch (FileNotFoundException) { }
            catch (TypeLoadException) { }
            m_controlSolutionLayout = new ControlSolutionLayout();
        }

        #endregion


        #region Layout Control
        LengthUnit m_lengthUnit = LengthUnit.MilliMeter;
        CapacityUnit m_capacityUnit = CapacityUnit.KW;
        /// <summary>
        /// Live list exposed by OutDoorLayouts; it holds outdoor, chiller, DOAS and ERV-group
        /// layouts in document order, with ERV groups appended last.
        /// </summary>
        List<OutDoorLayout> m_outDoorLayouts = new List<OutDoorLayout>();
        List<DvmERV> m_ervList = new List<DvmERV>();
        List<DvmERVGroup> m_ervGroupList = new List<DvmERVGroup>();
        /// <summary>
        /// Bounded by MaxExceptionRecords and filled only by WriteException.
        /// </summary>
        List<Exception> m_exceptions = new List<Exception>();

        ControlSolutionLayout m_controlSolutionLayout;
        /// <summary>
        /// Highest LastDvmID over all layouts, never below 500000; recomputed at the end of every
        /// SetConnections.
        /// </summary>
        int m_lastDvmID;
        /// <summary>
        /// Read from the connections element's appmode attribute, 0 when absent.
        /// </summary>
        public int AppMode;
        public List<OutDoorLayout> OutDoorLayouts { get { return m_outDoorLayouts; } private set { m_outDoorLayouts = value; } }

        public List<DvmERV> ErvList { get { return m_ervList; } }

        public List<DvmERVGroup> ErvGroupList { get { return m_ervGroupList; } }

        public int LastDvmID { get { return m_lastDvmID; } }

        public List<Exception> Exceptions { get { return m_exceptions; } }

        public Func<string, string> GetInfomationCallBack;
        public Func<string, string, bool> ExportToDwgCallBack;
        public bool ShowExportToDwgDebugWindow = false;
        public Action<bool> SystemCheckChangedCallBack;
        /// <summary>
        /// Rebuilds the layout list in two passes over every connection element in the document's
        /// namespace. The first pass matches each outdoor or chiller child by its id against the
        /// previous layouts. A match is moved over and updated in place; otherwise a new layout is
        /// created and connected. The second pass rebuilds the ERV and ERV-group lists from scratch
        /// and adds one new ERVGroupLayout per group. Previous layouts whose ID no longer appears
        /// are dropped.
        /// </summary>
        public void SetConnections(string xmlDocument)
        {
            // Snapshot of the old layouts, kept for reuse by ID. The live list is cleared in
            // place, so callers holding the OutDoorLayouts list see it emptied and refilled.
            var tempOutdoorLayouts = new HashSet<OutDoorLayout>(m_outDoorLayouts);
            m_outDoorLayouts.Clear();

            try
            {
                XNamespace dvmnamespace = "http://www.quavilor.com";
                var doc = XDocument.Parse(xmlDocument);
                // Only elements in the document's own namespace count; elements with the same
                // local name in another namespace are ignored.
                var root = doc.Descendants().Where(o_ => (o_.Name.Namespace == dvmnamespace)
                    && (o_.Name.LocalName == "connections"))
                    .FirstOrDefault();
                this.AppMode = root.GetAttr<int>("appmode",0);

                var elems = doc.Descendants().Where(o_ => (o_.Name.Namespace == dvmnamespace)
                    && (o_.Name.LocalName == "connection"))
                    .ToList();

                foreach (var elem in elems)
                {
                    var item = elem;
                    // The first outdoor or chiller child wins. Connections with neither are
                    // skipped here but are still scanned for ERV data in the second pass.
                    var subItem = item.Elements().Where(o_ => o_.Name.LocalName == "outdoor" || o_.Name.LocalName == "chiller").FirstOrDefault();
                    if (subItem == null)
                        continue;

                    // A missing or non-numeric id throws; the catch below then discards the whole
                    // rebuilt list.
                    int id = int.Parse(subItem.Attribute("id").Value);

                    // A reused layout is removed from the snapshot, so a duplicate id in the
                    // document creates a second, new layout instead of matching the same one
                    // twice.
                    var o_outDoorLayout = tempOutdoorLayouts.Where(o_ => o_.OutDoor.ID == id).FirstOrDefault();
                    if (o_outDoorLayout != null)
                    {
                        tempOutdoorLayouts.Remove(o_outDoorLayout);
                        m_outDoorLayouts.Add(o_outDoorLayout);
                        // Reused layouts get UpdateConnection; new ones get SetConnection.
                        o_outDoorLayout.UpdateConnection(item);
                    }
                    else
                    {
                        //생성
                        if (subItem.Name.LocalName == "chiller")
                        {
                            o_outDoorLayout = new ChillerLayout();
                        }
                        else
                        {
                            var attrType = subItem.Attribute("class");
                            string strClassType = attrType != null ? attrType.Value : null;

                            // The class check is case-insensitive through ToUpper, so "doas" and
                            // "Doas" both select DoasLayout; any other class, or none, gives a
                            // plain OutDoorLayout.
                            if (strClassType != null && strClassType.ToUpper() == "DOAS")
                                o_outDoorLayout = new DoasLayout();
                            else
                                o_outDoorLayout = new OutDoorLayout(null);
                        }

                        m_outDoorLayouts.Add(o_outDoorLayout);
                        o_outDoorLayout.SetConnection(item);
                    }
                }

                // ERV lists are always rebuilt; unlike outdoor layouts, ERV objects and group
                // layouts are never reused between calls.
                m_ervList.Clear();
                m_ervGroupList.Clear();

                foreach (var elem in elems)
                {
                    var item = elem;
                    var ervelem = item.Elements().Where(o_ => o_.Name.LocalName == "erv").FirstOrDefault();
                    if (ervelem != null)
                    {
                        DvmERV o_erv = new DvmERV();
                        o_erv.ReadXml(ervelem);
                        m_ervList.Add(o_erv);
                    }

                    var ervgroupelem = item.Elements().Where(o_ => o_.Name.LocalName == "ervgroup").FirstOrDefault();
                    if (ervgroupelem != null)
                    {
                        var erv = new DvmERVGroup();
                        erv.ReadXml(ervgroupelem);
                        m_ervGroupList.Add(erv);
                        var temp = new ERVGroupLayout(erv);
                        m_outDoorLayouts.Add(temp);
                        temp.Reset();
                    }
                }

            }
            catch (Exception e)
            {
                // On any failure the field becomes a new empty list, so rebuilt and reused layouts
                // are both lost, while the ERV lists keep whatever was read before the error.
                m_outDoorLayouts = new List<OutDoorLayout>();
                Instance.WriteException(e);
            }
            // Runs whether or not parsing failed, as do the resets and notifications that follow.
            UpdateLastDvmID();

            // The services are reset only after the layout list is final, so they see the new
            // layouts, and listeners are notified only after the resets.
            PipingService.Instance.Reset();
            WiringService.Instance.Reset();
            ControlSolutionService.Instance.Reset();

            if (AfterSetConnections != null) AfterSetConnections();
            InvokeSystemCheckChangedCallBack();
        }

        /// <summary>
        /// The floor is 500000: with layouts reporting 500120 and 499000 the result is 500120, and
        /// with no layouts it is 500000.
        /// </summary>
        private void UpdateLastDvmID()
        {
            m_lastDvmID = 500000;
            foreach (var item in m_outDoorLayouts)
            {
                m_lastDvmID = Math.Max(item.LastDvmID, m_lastDvmID);
            }
        }
        /// <summary>
        /// Resets the piping layout of the first layout whose outdoor ID matches; an unknown ID
        /// does nothing.
        /// </summary>
        public void InitPipingLayout(int outdoorId)
        {
            var layout = OutDoorLayouts.Where(o_ => o_.OutDoor.ID == outdoorId).Select(o_ => o_.PipeLayout).FirstOrDefault();
            if (layout != null)
                layout.Reset();

        }
        /// <summary>
        /// Writes one JPEG per view into strPath, creating the folder if needed: P&lt;id&gt;.jpg
        /// for piping, W&lt;id&gt;.jpg for wiring and C&lt;building&gt;.jpg per control-solution
        /// layout. For outdoor ID 3 the files are strPath/P3.jpg and strPath/W3.jpg. Each image is
        /// tried on its own and its failure is skipped silently, so the result is false only when
        /// creating the directory or enumerating the layouts throws.
        /// </summary>
        public bool SaveLayout(string strPath)
        {
            try
            {
                if (!System.IO.Directory.Exists(strPath))
                {
                    System.IO.Directory.CreateDirectory(strPath);
                }

                foreach (var item in OutDoorLayouts)
                {
                    try
                    {
                        var file = strPath + string.Format("/P{0}.jpg", item.OutDoor.ID);
                        item.PipeLayout.SaveViewImage(file);
                    }
                    catch { }

                    try
                    {
                        string file;
                        // ERV groups are named rather than numbered in the wiring file name.
                        if (item is ERVGroupLayout)
                        {
                            file = strPath + string.Format("/W{0}.jpg", item.OutDoor.Name);
                        }
                        else
                        {
                            file = strPath + string.Format("/W{0}.jpg", item.OutDoor.ID);
                        }
                        item.WireLayout.SaveViewImage(file);
                    }
                    catch { }
                }

                foreach (var item in ControlSolutionService.Instance.LayoutList)
                {
                    try
                    {
                        var file = strPath + string.Format("/C{0}.jpg", item.BuildingID);
                        item.SaveViewImage(file);
                    }
                    catch { }
                }

                return true;
            }
            catch (Exception e)
            {
                Instance.WriteException(e);
            }
            return false;
        }
        public string GetPipingLayoutXml()
        {
            return PipingService.GetPipingLayoutXml();
        }

        /// <summary>
        /// Notifies the host after loading, because new piping data can change the all-checked
        /// result.
        /// </summary>
        public void SetPipingLayoutXml(string xmlDocument)
        {
            PipingService.SetPipingLayoutXml(xmlDocument);
            InvokeSystemCheckChangedCallBack();
        }

        public void SetStringTable(string strXmlData)
        {
            StringService.ChangeLanguage(strXmlData);
        }

        public string GetControlSolutionLayoutXml()
        {
            return ControlSolutionService.Instance.GetLayoutXml();
        }

        public void SetControlSolutionLayoutXml(string strXmlData)
        {
            ControlSolutionService.Instance.SetLayoutXml(strXmlData);
        }
        #endregion

        /// <summary>
        /// Appends, then trims from the front. With the default cap of 100, the 101st exception
        /// evicts the oldest and the count stays at 100. Every exception is also passed to
        /// LogService, whatever the cap.
        /// </summary>
        public void WriteException(Exception ex)
        {
            m_exceptions.Add(ex);
            if (m_exceptions.Count > MaxExceptionRecords)
                m_exceptions.RemoveAt(0);

            LogService.WriteException(ex);
        }

        /// <summary>
        /// True only when at least one layout is checked and every layout except ERV groups has its
        /// piping IsSystemChecked set to true; null counts as unchecked. With three layouts, one an
        /// ERV group, and two checked, 2 == 3 - 1 gives true. An empty list gives false.
        /// </summary>
        public bool IsAllSystemChecked()
        {
            // == binds tighter than ??, so this reads as IsSystemChecked ?? false.
            var nCheckedCount = OutDoorLayouts.Where(o_ => o_.PipeLayout.IsSystemChecked ?? false == true).Count();
            var ervGroupCount = OutDoorLayouts.OfType<ERVGroupLayout>().Count();
            if (nCheckedCount > 0 && nCheckedCount == OutDoorLayouts.Count - ervGroupCount)
                return true;
            return false;
        }

        /// <summary>
        /// Passes the current all-checked result to the host if it registered a callback.
        /// </summary>
        internal void InvokeSystemCheckChangedCallBack()
        {
            if(SystemCheckChangedCallBack != null)
                SystemCheckChangedCallBack(IsAllSystemChecked());
        }

        #region Unit

        public event Action UnitChanged;

        /// <summary>
        /// Host-supplied converters between the two given units. They may overwrite the seeded
        /// result, text and unit label through ref, and return true when their output should be
        /// used.
        /// </summary>
        public delegate bool ConvertPipeLengthUnitDelegate(PipeLengthUnit from, PipeLengthUnit to, double meter, ref double o_result, ref string o_strResult, ref string o_unitStr);
        public delegate bool ConvertPipeSizeUnitDelegate(PipeSizeUnit from, PipeSizeUnit to, double millimeter, ref double o_result, ref string o_strResult, ref string o_unitStr);
        public delegate bool ConvertLengthUnitDelegate(LengthUnit from, LengthUnit to, double millimeter, ref double o_result, ref string o_strResult, ref string o_unitStr);
        public delegate bool ConvertWeightUnitDelegate(WeightUnit from, WeightUnit to, double kg, ref double o_result, ref string o_strResult, ref string o_unitStr);
        public delegate bool ConvertCapacityUnitDelegate(CapacityUnit from, CapacityUnit to, double kw, ref double o_result, ref string o_strResult, ref string o_unitStr);
        public delegate void ShowOilTrapGuideDelegate(int outdoorId);

        PipeLengthUnit m_currentPipeLengthUnit = PipeLengthUnit.Meter;
        PipeSizeUnit m_currentPipeSizeUnit = PipeSizeUnit.MilliMeter;
        LengthUnit m_currentLengthUnit = LengthUnit.MilliMeter;
        WeightUnit m_currentWeightUnit = WeightUnit.KG;
        CapacityUnit m_currentCapacityUnit = CapacityUnit.KW;

        public ConvertPipeLengthUnitDelegate ConvertPipeLengthUnitCallback;
        public ConvertPipeSizeUnitDelegate ConvertPipeSizeUnitCallback;
        public ConvertLengthUnitDelegate ConvertLengthUnitCallback;
        public ConvertWeightUnitDelegate ConvertWeightUnitCallback;
        public ConvertCapacityUnitDelegate ConvertCapacityUnitCallback;
        public ShowOilTrapGuideDelegate ShowOilTrapGuideCallBack;

        /// <summary>
        /// Unlike the other unit setters, this one runs the unit-change refresh on every
        /// assignment, including the current unit, which clears system-check results each time.
        /// </summary>
        public PipeLengthUnit CurrentPipeLengthUnit
        {
            get { return m_currentPipeLengthUnit; }
            set
            {
                if(m_currentPipeLengthUnit != value)
                    m_currentPipeLengthUnit = value;
                InvokeUnitChanged();
            }
        }
        /// <summary>
        /// Assigning the current unit again returns early, with no refresh.
        /// </summary>
        public PipeSizeUnit CurrentPipeSizeUnit
        {
            get { return m_currentPipeSizeUnit; }
            set
            {
                if (m_currentPipeSizeUnit == value)
                    return;
                m_currentPipeSizeUnit = value;
                InvokeUnitChanged();
            }
        }
        public LengthUnit CurrentLengthUnit
        {
            get { return m_currentLengthUnit; }
            set
            {
                if (m_currentLengthUnit == value)
                    return;
                m_currentLengthUnit = value;
                InvokeUnitChanged();
            }
        }
        public WeightUnit CurrentWeightUnit
        {
            get { return m_currentWeightUnit; }
            set
            {
                if (m_currentWeightUnit == value)
                    return;
                m_currentWeightUnit = value;
                InvokeUnitChanged();
            }
        }
        public CapacityUnit CurrentCapacityUnit
        {
            get { return m_currentCapacityUnit; }
            set
            {
                if (m_currentCapacityUnit == value)
                    return;
                m_currentCapacityUnit = value;
                InvokeUnitChanged();
            }
        }


        /// <summary>
        /// Converts a value in meters to display text. The callback receives the raw value as
        /// result and as text with at most four decimals; if it returns true, that text is returned
        /// even if untouched, so 12.345678 gives "12.3457". Without a callback, or when it returns
        /// false, the unformatted meterValue.ToString() is returned.
        /// </summary>
        internal string PipeLengthToDisplay(double meterValue, out string o_unitStr)
        {
            // The label comes from CurrentPipeLengthUnit. The callback may overwrite it through
            // o_unitStr.
            o_unitStr = CurrentPipeLengthUnit.ToUnitStr();
            if (ConvertPipeLengthUnitCallback != null)
            {
                double result = meterValue;
                string strResult = string.Format("{0:0.####}", meterValue);
                if (ConvertPipeLengthUnitCallback(PipeLengthUnit.Meter, CurrentPipeLengthUnit, meterValue, ref result, ref strResult, ref o_unitStr))
                    return strResult;
            }
            return meterValue.ToString();
        }

        /// <summary>
        /// Same scheme from millimeters, but the seeded text keeps at most two decimals, so 15.876
        /// becomes "15.88".
        /// </summary>
        internal string PipeSizeToDisplay(double millimeter, out string o_unitStr)
        {
            o_unitStr = CurrentPipeSizeUnit.ToUnitStr();
            if (ConvertPipeSizeUnitCallback != null)
            {
                double result = millimeter;
                string strResult = string.Format("{0:0.##}", millimeter);
                if (ConvertPipeSizeUnitCallback(PipeSizeUnit.MilliMeter, CurrentPipeSizeUnit, millimeter, ref result, ref strResult, ref o_unitStr))
                    return strResult;
            }
            return millimeter.ToString();
        }

        /// <summary>
        /// Millimeters to the current length unit, with two-decimal seed text.
        /// </summary>
        internal string LengthToDisplay(double millimeter, out string o_unitStr)
        {
            o_unitStr = CurrentLengthUnit.ToUnitStr();
            if (ConvertLengthUnitCallback != null)
            {
                double result = millimeter;
                string strResult = string.Format("{0:0.##}", millimeter);
                if (ConvertLengthUnitCallback(LengthUnit.MilliMeter, CurrentLengthUnit, millimeter, ref result, ref strResult, ref o_unitStr))
                    return strResult;
            }
            return millimeter.ToString();
        }
        /// <summary>
        /// Kilograms to the current weight unit, with two-decimal seed text.
        /// </summary>
        internal string WeightToDisplay(double kgValue, out string o_unitStr)
        {
            o_unitStr = CurrentWeightUnit.ToUnitStr();
            if (ConvertWeightUnitCallback != null)
            {
                double result = kgValue;
                string strResult = string.Format("{0:0.##}", kgValue);
                if (ConvertWeightUnitCallback(WeightUnit.KG, CurrentWeightUnit, kgValue, ref result, ref strResult, ref o_unitStr))
                    return strResult;
            }
            return kgValue.ToString();
        }
        /// <summary>
        /// Kilowatts to the current capacity unit, with two-decimal seed text.
        /// </summary>
        internal string CapacityToDisplay(double kwvalue, out string o_unitStr)
        {
            o_unitStr = CurrentCapacityUnit.ToUnitStr();
            if (ConvertCapacityUnitCallback != null)
            {
                double result = kwvalue;
                string strResult = string.Format("{0:0.##}", kwvalue);
                if (ConvertCapacityUnitCallback(CapacityUnit.KW, CurrentCapacityUnit, kwvalue, ref result, ref strResult, ref o_unitStr))
                    return strResult;
            }
            return kwvalue.ToString();
        }

        /// <summary>
        /// Converts a display value back to meters and returns the callback's numeric result; the
        /// label and seed text are discarded. Without a callback, or when it returns false, the
        /// input is returned unchanged, that is, treated as already being in meters.
        /// </summary>
        internal double PipeLengthFromDisplay(double value)
        {
            if (ConvertPipeLengthUnitCallback != null)
            {
                string unitStr = "";
                double result = value;
                string strResult = string.Format("{0:0.####}", value);
                if (ConvertPipeLengthUnitCallback(CurrentPipeLengthUnit, PipeLengthUnit.Meter, value, ref result, ref strResult, ref unitStr))
                    return result;
            }
            return value;
        }

        /// <summary>
        /// Display size back to millimeters, with the same fallback of returning the input
        /// unchanged.
        /// </summary>
        internal double PipeSizeFromDisplay(double value)
        {
            if (ConvertPipeSizeUnitCallback != null)
            {
                string unitStr = "";
                double result = value;
                string strResult = string.Format("{0:0.##}", value);
                // Every *FromDisplay passes the display unit as from and the inner unit as to, the
                // *ToDisplay order swapped.
                if (ConvertPipeSizeUnitCallback(CurrentPipeSizeUnit, PipeSizeUnit.MilliMeter, value, ref result, ref strResult, ref unitStr))
                    return result;
            }
            return value;
        }

        /// <summary>
        /// Display length back to millimeters; the seed text is built before the null check, but
        /// only the numeric result is used.
        /// </summary>
        internal double LengthFromDisplay(double value)
        {
            string strResult = string.Format("{0:0.##}", value);
            if (ConvertLengthUnitCallback != null)
            {
                string unitStr = "";
                double result = value;
                if (ConvertLengthUnitCallback(CurrentLengthUnit, LengthUnit.MilliMeter, value, ref result, ref strResult, ref unitStr))
                    return result;
            }
            return value;
        }
        /// <summary>
        /// Display weight back to kilograms, with the same fallback.
        /// </summary>
        internal double WeightFromDisplay(double value)
        {
            string strResult = string.Format("{0:0.##}", value);
            if (ConvertWeightUnitCallback != null)
            {
                string unitStr = "";
                double result = value;
                if (ConvertWeightUnitCallback(CurrentWeightUnit, WeightUnit.KG, value, ref result, ref strResult, ref unitStr))
                    return result;
            }
            return value;
        }
        /// <summary>
        /// Display capacity back to kilowatts, with the same fallback.
        /// </summary>
        internal double CapacityFromDisplay(double value)
        {
            string strResult = string.Format("{0:0.##}", value);
            if (ConvertCapacityUnitCallback != null)
            {
                string unitStr = "";
                double result = value;
                if (ConvertCapacityUnitCallback(CurrentCapacityUnit, CapacityUnit.KW, value, ref result, ref strResult, ref unitStr))
                    return result;
            }
            return value;
        }

        /// <summary>
        /// Piping is cleared and updated before UnitChanged is raised, so handlers run after piping
        /// has been recomputed.
        /// </summary>
        private void InvokeUnitChanged()
        {
            PipingService.Instance.ClearSystemCheckResults();
            PipingService.Instance.Update();
            if (UnitChanged != null)
                UnitChanged();
        }

        #endregion

        #region SetUnit
        /// <summary>
        /// Each overload here forwards to the matching Current* property, so that property's
        /// equality check and refresh apply.
        /// </summary>
        public void SetCurrentUnit(PipeLengthUnit PipeLengthUnit)
        {
            this.CurrentPipeLengthUnit = PipeLengthUnit;
        }
        public void SetCurrentUnit(PipeSizeUnit sizeUnit)
        {
            this.CurrentPipeSizeUnit = sizeUnit;
        }
        public void SetCurrentUnit(LengthUnit LengthUnit)
        {
            this.CurrentLengthUnit = LengthUnit;
        }
        public void SetCurrentUnit(CapacityUnit capacityUnit)
        {
        }
        public void SetCurrentUnit(WeightUnit weightUnit)
        {
            this.CurrentWeightUnit = weightUnit;
        }
        #endregion
    }
}
