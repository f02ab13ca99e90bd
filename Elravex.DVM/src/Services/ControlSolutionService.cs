/*
 * Keeps the wiring-diagram layouts for a DVM project, one ControlSolutionLayout per building, as a
 * process-wide singleton. Initialize loads the catalogue of control units from an XML string, and
 * Reset rebuilds the layout list from the outdoor-unit and ERV lists held by DVMService, reusing
 * existing layouts by building ID. The service tracks the active layout and the selected channel
 * and raises events when either changes. GetLayoutXml and SetLayoutXml save and restore every
 * layout under one wiringLayout root. CheckConnection caches connection checks between unit ports
 * in LinkUnits until the next Reset.
 */
using Elravex.DVM.Layouts;
using Elravex.DVM.Models.ControlSolution;
using Core.Documents;
using Core.Views;
using Elravex.DVM.Datas;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Forms.Integration;
using System.Windows.Media.Media3D;

namespace Elravex.DVM.Services
{
    public class ControlSolutionService
    {
        /// <summary>
        /// Drawing sizes and spacings shared by the layout code; they are public static and
        /// writable, so a change affects every layout drawn afterwards.
        /// </summary>
        public static double OUTDOOR_WIDTH = 80;
        public static double OUTDOOR_HEIGHT = 80;
        public static double OUTDOOR_BOTTOM_MARGIN = 10;
        public static double OUTDOOR_MODULE_WIDTH = 80;
        public static double OUTDOOR_MODULE_SPAN = 80;
        public static double OUTDOOR_MODULE_HEIGHT = 80;
        public static double OUTDOOR_POWER_SPAN_V = 10;
        public static double OUTDOOR_POWER_SPAN_H = 50;
        public static double ERV_POWERSUPPLY_WIRE_OFFSET = 30;

        public static double OUTDOOR_INDOOR_SPAN_H = 10;
        public static double OUTDOOR_INDOOR_SPAN_V = 20;

        public static double INDOOR_LEAKAGE_BREAKER_SPAN_H = 20;

        public static double OUTDOOR_LEAKAGE_BREAKER_SPAN_H = 10;
        public static double OUTDOOR_LEAKAGE_BREAKER_SPAN_V = 5;

        public static double INDOOR_WIDTH = 60;
        public static double INDOOR_HEIGHT = 30;

        public static double REPEATER_WIDTH = 60;
        public static double REPEATER_HEIGHT = 50;

        public static double CONTROL_UNIT_SPAN = 40;

        public static double CENTRAL_CONTROL_WIDTH = 60;
        public static double CENTRAL_CONTROL_HEIGHT = 50;

        public static double WATT_METER_WIDTH = 100;
        public static double WATT_METER_SPAN = 86;
        public static double WATT_METER_HEIGHT = 100;

        public static double POWER_SUPPLY_HEIGHT = 60;
        public static double POWER_SUPPLY_WIDTH = 60;
        
        public static double LEAKAGE_BREAKER_WIDTH = 40;
        public static double LEAKAGE_BREAKER_HEIGHT = 20;
        
        public static double MIN_COLUMN_WIDTH = 220;
        public static double MIN_COLUMN_1_WIDTH = 220;
        public static double MIN_COLUMN_REPEATER_WIDTH = 150;
        public static double MIN_ROW_HEIGHT = 120;
        public static double MIN_ROW_0_HEIGHT = 160;

        public static double CHANNEL_MARK_RADIUS = 8;
        public static double CHANNEL_NODE_SPAN = 20;

        public static double NODE_NUMBERBOX_SPAN = 5;
        public static double NUMBER_BOX_WIDTH = 20;
        public static double NUMBER_BOX_HEIGHT = 20;

        public static double LABEL_FONT_SIZE = 10;

        public static double JUMP_SPAN_V = 20;
        public static double JUMP_SPAN_H = 40;

        public static bool SHOW_LAYOUT_GRID = false;

        // Read through getters: a static field of a WPF type would stop the whole class from
        // loading where WPF is missing (Mono).
        public static Color COLOR_WIRE => Colors.DarkBlue;
        public static Color COLOR_INDOOR_BOARD => Colors.DarkGray;
        public static Color COLOR_MARERIAL_BOARD => Colors.DarkGray;
        public static Color COLOR_OUDOOR_BOARD => Colors.DarkGray;
        public static Color COLOR_MODULE_BOARD => Colors.DarkGray;
        public static Color COLOR_REMOTE_BOARD => Colors.DarkGray;

        /// <summary>
        /// Set at the start of Initialize, before any work is done, so a nested or repeated call
        /// returns at once; Reset clears it to force a reload.
        /// </summary>
        private bool m_isInitialized = false;

        public event Action AfterInitialized;

        private List<ControlSolutionLayout> m_layouts = new List<ControlSolutionLayout>();
        /// <summary>
        /// Maps each layout's Document back to its layout; it is rebuilt in Reset after every
        /// layout has been initialized or updated.
        /// </summary>
        internal Dictionary<Document, ControlSolutionLayout> m_documentTable = new Dictionary<Document, ControlSolutionLayout>();


        /// <summary>
        /// Raised with the previous and the new channel.
        /// </summary>
        internal event Action<C_Channel, C_Channel> ChannelSelected;
        private C_Channel m_selectedChannel = null;

        public event Action<ControlSolutionLayout, ControlSolutionLayout> ActiveLayoutChanged;
        private ControlSolutionLayout m_activeLayout = null;

        public event Action LayoutListChanged;

        public static ControlSolutionService Instance { get; private set; }

        static ControlSolutionService()
        {
            // Instance is assigned before DVMService is initialized, so code reached from that
            // call can already use Instance.
            Instance = new ControlSolutionService();
            DVMService.Instance.Initialize();
        }

        private ControlSolutionService()
        {
        }

        public List<ControlSolutionLayout> LayoutList { get => m_layouts; }

        public ControlSolutionLayout ActiveLayout
        {
            get => m_activeLayout;
            // The old layout is marked inactive and its selection handler is removed before the
            // new one is hooked, so only the active layout clears the selected channel when its
            // selection changes. InvokeActiveLayoutChanged then notifies listeners and also resets
            // SelectedChannel.
            set
            {
                if (m_activeLayout == value) return;

                if (m_activeLayout != null)
                {
                    m_activeLayout.IsActive = false;
                    m_activeLayout.HookSelection(DocumentPresenter_SelectinChanged, false);
                }

                var old = m_activeLayout;
                m_activeLayout = value;

                if (m_activeLayout != null)
                {
                    m_activeLayout.IsActive = true;
                    m_activeLayout.HookSelection(DocumentPresenter_SelectinChanged, true);
                }
                InvokeActiveLayoutChanged(old);
            }
        }

        public Document ActiveDocument => m_activeLayout != null ? m_activeLayout.Document : null;
        public View ActiveView => m_activeLayout != null ? m_activeLayout.View : null;

        public List<OutDoorLayout> OutDoorLayoutList
        {
            get => DVMService.Instance.OutDoorLayouts;
        }
        public List<DvmERV> ErvList
        {
            get => DVMService.Instance.ErvList;
        }

        public bool IsInitialized { get => m_isInitialized; }

        internal C_Channel SelectedChannel
        {
            get => m_selectedChannel;
            set
            {
                // Setting the same channel again raises nothing; otherwise ChannelSelected
                // receives both the old and the new value.
                if (m_selectedChannel == value) return;
                var old = m_selectedChannel;
            
                m_selectedChannel = value;

                InvokeChannelSelected(old, value);
            }
        }
        public C_Node SelectedNode
        {
            get
            {
                // Returns the first selected item of the active view when it is a C_Node, and null
                // when it is some other kind of item or nothing is selected.
                if (ActiveView.DocumentPresenter.Selection.FirstOrDefault() is C_Node n)
                    return n;
                else return null;
            }
        }

        List<DvmControlUnit> m_controlUnits = null;
        private Dictionary<int, DvmControlUnit> m_controlUnitTable = new Dictionary<int, DvmControlUnit>();
        public List<DvmControlUnit> ControlUnits
        {
            get => m_controlUnits;
            // Each unit is indexed by DbID for GetControlUnit. When two units share a DbID, the
            // later one wins. The table is not emptied here, and a null list leaves it unchanged.
            set
            {
                m_controlUnits = value;

                if (m_controlUnits != null)
                {
                    foreach (var unit in m_controlUnits)
                        m_controlUnitTable[unit.DbID] = unit;
                }
            }
        }
        public event Action AfterSystemChecked;
        public void Initialize()
        {
            if (m_isInitialized) return;
            m_isInitialized = true;

            var controlUnits = new List<DvmControlUnit>();

            string strContol = "";
            // The caller returns false when it could not supply the XML, and ControlUnits then
            // becomes an empty list.
            if (DvmLayoutCaller.GetControlUnitsAll.Invoke(ref strContol))
            {
                try
                {

                    var doc = XDocument.Parse(strContol);

                    XNamespace ns = "http://www.quavilor.com";

                    // Every unit nested anywhere under a group takes that group's name. If parsing
                    // fails partway, the exception is logged and the units read before the failure
                    // are kept.
                    foreach (var groups in doc.Descendants(ns + "group"))
                    {
                        var groupName = groups.Attribute("name").Value;
                        foreach (var unitElement in groups.Descendants(ns + "unit"))
                        {
                            var unit = new DvmControlUnit();
                            unit.Group = groupName;

                            unit.ReadXml(unitElement);

                            controlUnits.Add(unit);
                        }
                    }
                }
                catch (Exception ex)
                {
                    DVMService.Instance.WriteException(ex);
                }
            }
            ControlUnits = controlUnits;

            // Raised once per actual load, whether or not the XML could be read.
            AfterInitialized?.Invoke();
        }

        private void DocumentPresenter_SelectinChanged()
        {
            SelectedChannel = null;
        }

        /// <summary>
        /// Clears the flag so that Initialize reloads the control units; the cached connection
        /// checks are dropped as well.
        /// </summary>
        internal void Reset()
        {
            m_isInitialized = false;
            Initialize();

            ActiveLayout = null;
            LinkUnits.Clear();

            Dictionary<int, ControlSolutionLayout> iniLayoutTable = new Dictionary<int, ControlSolutionLayout>();
            // Old layouts are indexed by building so they can be reused. Entries are removed as
            // outdoor buildings claim them, and whatever is left belongs to buildings that no
            // longer have outdoor units and is dropped.
            foreach (var layout in m_layouts)
            {
                iniLayoutTable[layout.BuildingID] = layout;
            }
            m_layouts.Clear();

            // Layouts come first for outdoor buildings in ascending building ID, then for ERV-only
            // buildings in ascending ID. For example, with old layouts for 1, 2 and 3, outdoor
            // units in 1 and 3, and ERVs in 2 and 5, the list becomes 1 and 3 (reused), then new
            // layouts for 2 and 5. The old layout for 2 is not reused because the ERV loop only
            // searches m_layouts.
            foreach (var outDoor in OutDoorLayoutList.GroupBy(o_ => o_.OutDoor.BuildingID).OrderBy(o_ => o_.Key))
            {
                var firstOut = outDoor.FirstOrDefault();
                int bldId = firstOut.OutDoor.BuildingID;
                string bldName = firstOut.OutDoor.BuildingName;

                var cslayout = iniLayoutTable.ContainsKey(bldId) ? iniLayoutTable[bldId] : null;
                if (cslayout == null)
                {
                    cslayout = new ControlSolutionLayout
                    {
                        BuildingName = bldName,
                        BuildingID = bldId
                    };
                }
                m_layouts.Add(cslayout);
                iniLayoutTable.Remove(bldId);
            }
            // ERV
            foreach (var ervBuilding in DVMService.Instance.ErvList.GroupBy(o_ => o_.BuildingID).OrderBy(o_ => o_.Key))
            {
                var erv = ervBuilding.FirstOrDefault();
                int bldId = erv.BuildingID;
                string bldName = erv.BuildingName; 
                
                var cslayout = m_layouts.Where(o_ => o_.BuildingID == bldId).FirstOrDefault();
                if (cslayout == null)
                {
                    cslayout = new ControlSolutionLayout
                    {
                        BuildingName = bldName,
                        BuildingID = bldId
                    };
                    m_layouts.Add(cslayout);
                }
            }

            m_documentTable.Clear();
            foreach (var layout in m_layouts)
            {
                // New layouts are initialized; reused layouts are updated to match the current
                // data.
                if (!layout.IsInitialized)
                    layout.Initialize();
                else
                    layout.Update();
                m_documentTable[layout.Document] = layout;
            }
            LayoutListChanged?.Invoke();

            // m_activeLayout is assigned directly rather than through ActiveLayout, so the
            // setter's IsActive flag and selection-handler wiring are done here instead; listeners
            // still get notified with the previous value. After the earlier ActiveLayout = null
            // this field is always null, so the first layout is picked, or null when there are no
            // buildings.
            var zoom = m_activeLayout;
            if (m_activeLayout == null || iniLayoutTable.ContainsKey(m_activeLayout.BuildingID))
                m_activeLayout = m_layouts.FirstOrDefault();    // 첫 layout

            if (m_activeLayout != null)
            {
                m_activeLayout.IsActive = true;
                m_activeLayout.HookSelection(DocumentPresenter_SelectinChanged, true);
            }

            InvokeActiveLayoutChanged(zoom);

            // Removing the handler before adding it keeps it attached only once however often
            // Reset runs.
            PipingService.Instance.AfterDocumentChanged -= AfterPipeDocumentChanged;
            PipingService.Instance.AfterDocumentChanged += AfterPipeDocumentChanged;
        }

        private void AfterPipeDocumentChanged(PipeLayout obj)
        {
            // Only layouts that contain the outdoor unit of the changed pipe layout redraw their
            // views.
            foreach (var layout in m_layouts)
            {
                if (layout.OutdoorList.Contains(obj.OutDoorLayout))
                    layout.UpdateView();
            }
        }

        public DvmControlUnit GetControlUnit(int dbid)
        {
            // Returns null for an ID that was not in the loaded catalogue.
            if (m_controlUnitTable.ContainsKey(dbid))
                return m_controlUnitTable[dbid];
            else return null;
        }

        internal void InvokeChannelSelected(C_Channel old, C_Channel channel)
        {
            ChannelSelected?.Invoke(old, channel);
        }

        internal void InvokeActiveLayoutChanged(ControlSolutionLayout old)
        {
            ActiveLayoutChanged?.Invoke(old, m_activeLayout);
            // Every change of active layout also clears the channel selection, which raises
            // ChannelSelected if a channel was selected.
            SelectedChannel = null;
        }

        internal string GetLayoutXml()
        {
            XNamespace ns = "http://www.quavilor.com";

            XDocument doc = new XDocument();            
            // The root element declares the dvm prefix, so child elements in this namespace are
            // written with that prefix.
            XElement xel = new XElement(ns + "wiringLayout", new XAttribute(XNamespace.Xmlns + "dvm", "http://www.quavilor.com"));
            doc.Add(xel);

            // nodeStart starts at DVMService's last DVM ID and is passed by ref, so each layout
            // continues numbering where the previous one stopped; the order of LayoutList
            // therefore decides the numbers.
            int nodeStart = DVMService.Instance.LastDvmID;
            foreach (ControlSolutionLayout layout in LayoutList)
            {
                XElement json = layout.WriteLayoutXml(ns, ref nodeStart);
                xel.Add(json);
            }

            return doc.ToString();
        }
        internal void SetLayoutXml(string xmlDocument)
        {
            // Loads the control-unit catalogue first if that has not happened yet, because the
            // layouts being read may refer to it.
            if (!IsInitialized) Initialize();

            try
            {
                XNamespace dvm = "http://www.quavilor.com";

                var doc = XDocument.Parse(xmlDocument);

                // Takes the first wiringLayout element found anywhere in the document. If there is
                // none, the loop below throws, and the exception is caught and logged.
                var wiringLayout = doc.Descendants().Where(o_ => o_.Name.Namespace == dvm && o_.Name.LocalName == "wiringLayout").FirstOrDefault();

                foreach (var layout in wiringLayout.Elements())
                {
                    // Only direct children named layout in this namespace are read. A layout whose
                    // bldId matches no current building is ignored. A bldId that cannot be parsed
                    // stops the loop, and the layouts read before it stay applied.
                    if (layout.Name.Namespace == dvm && layout.Name.LocalName == "layout")
                    {
                        int id = int.Parse(layout.Attribute("bldId").Value);
                        var wiringDocument = LayoutList.Where(o_ => o_.BuildingID == id).FirstOrDefault();
                        if (wiringDocument != null) wiringDocument.ReadLayoutXml(dvm, layout);
                    }
                }

                // Passes the current layout as both old and new, so listeners refresh without the
                // active layout changing.
                InvokeActiveLayoutChanged(ActiveLayout);
            }
            catch (Exception ex)
            {
                DVMService.Instance.WriteException(ex);
            }
        }

        /// <summary>
        /// Cache of connection results keyed by source and target IDs and ports; it is cleared in
        /// Reset.
        /// </summary>
        internal List<LinkUnit> LinkUnits = new List<LinkUnit>();
       
        internal void InvokeAfterSystemChecked()
        {
            AfterSystemChecked?.Invoke();
        }

        internal bool CheckConnection(int idFrom, int idTo, int fromPort, int toPort, ref string strTransLine, ref int nCore)
        {
            // The lookup is directional: A to B and B to A, or the same units on other ports, are
            // separate entries.
            LinkUnit link = LinkUnits.Where(o_ => o_.FromDBID == idFrom && o_.ToDbID == idTo && o_.FromPort == fromPort && o_.ToPort == toPort).FirstOrDefault();
            if (link != null)
            {
                strTransLine = link.TransLine;
                nCore = link.Core;
                // On a cache hit the stored values are returned through the ref parameters; a
                // cached refusal returns null and 0.
                return link.Linkable;
            }
            else
            {
                link = new LinkUnit() { FromDBID = idFrom, ToDbID = idTo, FromPort = fromPort, ToPort = toPort };

                // On a miss the outcome is stored even when the connection is refused, so each
                // combination is checked only once until Reset. After a refusal, strTransLine and
                // nCore keep whatever the external call left in them.
                if (DvmLayoutCaller.CheckConnection(idFrom, idTo, fromPort, toPort, false, ref strTransLine, ref nCore))
                {
                    link.TransLine = strTransLine;
                    link.Core = nCore;
                    link.Linkable = true;
                }
                LinkUnits.Add(link);
                
                return link.Linkable;
            }
        }
    }
    /// <summary>
    /// One cached result of a port-to-port connection check; TransLine and Core are filled in only
    /// when Linkable is true.
    /// </summary>
    public class LinkUnit
    {
        public int FromDBID;
        public int FromPort;
        public int ToDbID;
        public int ToPort;

        public string TransLine;
        public int Core;

        public bool Linkable;
    }
}
