/*
 * Keeps one shared instance that holds the drawing size constants and tracks which pipe layout is
 * active. Its pipe layouts are derived from DVMService's outdoor layouts, with ERV groups left
 * out. Changing the active layout flips each layout's IsActive flag and raises
 * ActiveLayoutChanged. It writes the piping layout XML from every pipe layout and every ERV group
 * wire layout, and reads it back into the matching ones. Initialize must run before Reset or XML
 * reading takes effect, and both paths call it themselves when needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using Core.Views;
using Core.Documents;

using Elravex.DVM.Datas;
using Elravex.DVM.Layouts;
using Elravex.DVM.Models;

namespace Elravex.DVM.Services
{
    public class PipingService
    {
        #region 레이아웃 상수
        /// <summary>
        /// These sizes are public static and not readonly, so a change made anywhere affects every
        /// layout drawn afterwards.
        /// </summary>
        public static double HORIZONTAL_SPAN = 180 ;        // 수평 보조선 간격(1정션)

        public static double VERTICAL_SPAN = 90 ;           // 수직 보조선 간격(1정션)

        public static double OUTDOOR_WIDTH = 80 ;       // 실외기 폭

        public static double OUTDOOR_HEIGHT = 80 ;      // 실외기 높이

        public static double CHILLER_WIDTH = 80 ;       // 칠러유닛 폭

        public static double CHILLER_HEIGHT = 80 ;      // 칠러유닛 높이

        public static double OIL_PIPE_V_LEN0 = 10 ;     // 기름회수 수직배관 최소 길이

        public static double OUTDOOR_MODULE_HORZ_MARGIN = 80; // 실외기 모듈간 수평 여백 

        public static double OUTDOOR_MODULE_VERT_MARGIN = 100; // 실외기 모듈간 수직 여백

        public static double OUTDOOR_MODULE_WIDTH = 80 ; // 실외기 유닛 폭

        public static double OUTDOOR_MODULE_HEIGHT = 80; // 실외기 유닛 높이 

        public static double CHILLER_MODULE_HORZ_MARGIN = 40; // 칠러 모듈간 수평 여백

        public static double CHILLER_MODULE_VERT_MARGIN = 60; // 칠러 모듈간 수직 여백 

        public static double CHILLER_MODULE_WIDTH = 80;    // 칠러 유닛 길이

        public static double CHILLER_MODULE_HEIGHT = 80;   // 칠러 유닛 높이

        public static double CHILLER_MODULE_EMPTY_THICK = 30; // 칠러 비움 부분

        public static double MATERIAL_TEXT_OFFSET = 30; // 재료 텍스트 여백

        public static double INDOOR_WIDTH = 80; // 실내기 폭

        public static double INDOOR_HEIGHT = 80; // 실내기 높이

        public static double JOINT_WIDTH = 15 ;     // 조인트 길이

        public static double JOINT_HEIGHT = 15;     // 조인트 높이

        public static double T_JOINT_WIDTH = 15;    // 티조인트 길이

        public static double T_JOINT_HEIGHT = 10;   // 티조인트 높이

        public static double NODE_WIDTH = 40 ;      // 노드 폭

        public static double NODE_HEIGHT = 40 ;     // 노드 높이

        public static double BLANK_WIDTH = 60 ;     // 블랭크 폭

        public static double HEAD_WIDTH = 80 ;      // 헤드 길이

        public static double HEAD_HEIGHT = 30 ;     // 헤드 높이

        public static double DISTRIBUTOR_KIT_WIDTH = 40; // 분배기 폭
        public static double DISTRIBUTOR_KIT_HEIGHT = 40; // 분배기 높이

        public static double MCU_WIDTH = 40; // MCU 폭(우드)
        public static double MCU_HEIGHT = 40; // MCU 높이(우드)

        public static double PIPE_LABEL_MARGIN_H = 5;       // 배관 라벨 수평여백

        public static double PIPE_LABEL_MARGIN_V = 2;       // 배관 라벨 수직여백

        public static double PIPE_LABEL_FONT_SIZE = 7;       // 배관 라벨 폰트 크기

        public static double INDOOR_LABEL_FONT_SIZE = 7 ; // 실내기 라벨 폰트 크기

        public static double MATERIAL_FONT_SIZE = 7 ; // 재료 라벨 폰트 크기

        public static double LABEL_FONT_SIZE = 7 ; // 모듈, 보조선간격 라벨 폰트 크기

        public static double DWG_JOINT_WIDTH = 30;               // DWG 조인트 폭            
        public static double DWG_JOINT_HEIGHT = 15;              // DWG 조인트 높이           
        public static double DWG_JOINT_CHANNEL_SPAN = 10;        // DWG 조인트 채널간격        

        #endregion
        
        #region 이벤트

        /// <summary>
        /// Reset raises this after clearing the active layout and before choosing a new one, so a
        /// handler can set ActiveLayout itself.
        /// </summary>
        public event System.Action OutDoorListChanged;

        /// <summary>
        /// Arguments are the old layout, then the new one. SetPipingLayoutXml also raises it with
        /// the current layout as the old argument.
        /// </summary>
        public event Action<PipeLayout, PipeLayout> ActiveLayoutChanged;
        // old, new

        public event System.Action AfterSystemChecked;

        public event Action<PipeLayout> AfterSystemUnChecked;

        public event Action<PipeLayout> AfterDocumentChanged;

        #endregion

        #region 생성자와 메서드
        /// <summary>
        /// The constructor is private, so instances come only from Instance.
        /// </summary>
        PipingService()
        { }

        #endregion

        #region 멤버 필드

        private static PipingService s_instance;
    
        private PipeLayout m_activeLayout;

        public Func<string, string> AddChildCallBack;

        #endregion

        #region 속성

        /// <summary>
        /// On first access, DVMService is initialized before this object is created. This service's
        /// own Initialize is not called here.
        /// </summary>
        public static PipingService Instance
        {
            get
            {
                if (s_instance == null)
                {
                    DVMService.Instance.Initialize();
                    s_instance = new PipingService() ;
                }
                return s_instance;
            }
        }

        /// <summary>
        /// A new list is built on each read, so it always reflects DVMService's current outdoor
        /// layouts. Changes to the returned list do not change that source.
        /// </summary>
        public List<PipeLayout> LayoutList => DVMService.Instance.OutDoorLayouts.Where(o_ => !(o_.OutDoor is DvmERVGroup)).Select(o_ => o_.PipeLayout).ToList();

        public PipeLayout ActiveLayout
        {
            get { return m_activeLayout ; }
            set
            {
                // Assigning the layout that is already active does nothing and raises no event.
                // Otherwise the old layout is deactivated before the new one is activated, and the
                // event receives the old layout.
                if(m_activeLayout != value)
                {
                    if (m_activeLayout != null) m_activeLayout.IsActive = false;

                    var oldLayout = m_activeLayout;
                    m_activeLayout = value;

                    if (m_activeLayout != null) m_activeLayout.IsActive = true;
                    InvokeActiveLayoutChanged(oldLayout);
                }
            }
        }

        internal void InvokeActiveLayoutChanged(PipeLayout old)
        {
            if (ActiveLayoutChanged != null) ActiveLayoutChanged(old, m_activeLayout);
        }

        /// <summary>
        /// Requires an active layout; with none, reading this dereferences null.
        /// </summary>
        public View ActiveView { get { return ActiveLayout.View; } }

        #endregion

        #region 초기화
        bool m_isInitialized = false;

        public bool IsInitialized { get { return m_isInitialized; } }

        public void Initialize()
        {
           
            // The flag is set before Reset runs, because Reset calls Initialize when the flag is
            // false and would otherwise loop.
            if (m_isInitialized) return;
            m_isInitialized = true ;

            // This assignment bypasses the setter, so no event fires here. Reset then clears the
            // value and assigns it again through the setter.
            if (m_activeLayout == null) m_activeLayout = LayoutList.FirstOrDefault();

            Reset();
        }

        public void Reset()
        {
            if(!m_isInitialized)
            {
                Initialize();
                return ;
            }

            // With layouts A and B, this raises ActiveLayoutChanged(A, null). Then, unless an
            // OutDoorListChanged handler picked a layout, the next step raises
            // ActiveLayoutChanged(null, A).
            ActiveLayout = null ;

            if(OutDoorListChanged != null) OutDoorListChanged();

            ActiveLayout = ActiveLayout ?? LayoutList.FirstOrDefault();
       }

        #endregion

        #region 레이아웃

        public PipeLayout GetLayout(Document document)
        {
            // Returns null when no pipe layout owns the document; ERV group layouts are never
            // returned.
            return LayoutList.Where(o_ => o_.Document == document).FirstOrDefault();
        }

        #endregion

        #region 기본 스레드 기능

        internal string GetPipingLayoutXml()
        {
            var dvm = (XNamespace)"http://www.quavilor.com";
            var root = new XDocument(); //Build dvm Namespace, define pipingLayout as doc_root
            var doc_root = new XElement(dvm + "pipingLayout",
                                                new XAttribute(XNamespace.Xmlns + "dvm", "http://www.quavilor.com"));
            root.Add(doc_root);

            // lastid is passed by reference through every writer, so ids keep counting across all
            // layouts in one call, starting from DVMService's LastDvmID.
            int lastid = DVMService.Instance.LastDvmID;

            //Build Data Node
            foreach (var layout in LayoutList)
            {
                XElement outdoor_node = layout.WirtePipingLayoutXml(dvm, ref lastid);
                doc_root.Add(outdoor_node);
            }

            // ERV groups are written after all pipe layouts, from their wire layouts.
            foreach (var wl in DVMService.Instance.OutDoorLayouts.Where(o_ => o_.OutDoor is DvmERVGroup).Select(o_ => o_.WireLayout as WireLayoutERVGroup))
            {
                XElement ervgroup_node = wl.WirtePipingLayoutXml(dvm, ref lastid);
                doc_root.Add(ervgroup_node);
            }

            return root.ToString();
        }

        internal void SetPipingLayoutXml(string xmlDocument)
        {
            if (!m_isInitialized) Initialize();

            try
            {
                var dvm = (XNamespace)"http://www.quavilor.com";
                var xml_document = XDocument.Parse(xmlDocument);
                // The first pipingLayout element found anywhere in the document is used.
                var doc_root = xml_document.Descendants().Where(o_ => o_.Name.Namespace == dvm && o_.Name.LocalName == "pipingLayout").FirstOrDefault();

                foreach (var node in doc_root.Elements())
                {
                    // Child elements are matched by local name in the dvm namespace. Unknown
                    // elements, and ids or names with no matching layout, are skipped silently.
                    if (node.Name.Namespace == dvm && node.Name.LocalName == "outdoor")
                    {
                        int id = int.Parse(node.Attribute("id").Value);
                        var layout = LayoutList.Where(o_ => o_.OutDoor.ID == id).FirstOrDefault();
                        if (layout != null) layout.ReadPipingLayoutXml(node);
                    }
                    else if (node.Name.Namespace == dvm && node.Name.LocalName == "chiller")
                    {
                        int id = int.Parse(node.Attribute("id").Value);
                        // Chiller nodes are matched only against ChillerPipeLayout instances;
                        // outdoor nodes are matched against any pipe layout with that id.
                        var layout = LayoutList.OfType<ChillerPipeLayout>().Where(o_ => o_.OutDoor.ID == id).FirstOrDefault();
                        if (layout != null) layout.ReadPipingLayoutXml(node);
                    }
                    else if (node.Name.Namespace == dvm && node.Name.LocalName == "ervgroup")
                    {
                        string name = (node.Attribute("name")).Value;
                        var layout = DVMService.Instance.OutDoorLayouts.Where(o_ => o_.WireLayout is WireLayoutERVGroup).Where(o_ => ((o_.OutDoor as DvmERVGroup).Name == name)).Select(o_ => o_.WireLayout as WireLayoutERVGroup).FirstOrDefault();
                        if(layout != null)
                        {
                            layout.ReadPipingLayoutXml(node);
                        }
                    }
                }

                // Passing the current layout as old notifies listeners to refresh even though the
                // active layout did not change.
                InvokeActiveLayoutChanged(ActiveLayout);
            }
            catch (Exception e)
            {
                // Any failure is only logged, such as bad XML, a missing root element, a missing
                // id or name attribute, or a non-integer id. Layouts read before the failure keep
                // their new data, and the remaining nodes are skipped.
                DVMService.Instance.WriteException(e);
            }

            // Raised whether or not reading succeeded.
            InvokeAfterSystemChecked();
        }

        internal void InvokeAfterSystemChecked()
        {
            if (AfterSystemChecked != null) AfterSystemChecked();
        }

        internal void InvokeAfterSystemUnChecked(PipeLayout pipLayout)
        {
            if (AfterSystemUnChecked != null) AfterSystemUnChecked(pipLayout);
        }

        internal void InvokeAfterDocumentChanged(PipeLayout pipLayout)
        {
            if (AfterDocumentChanged != null) AfterDocumentChanged(pipLayout);
        }

        /// <summary>
        /// After every layout's check results are cleared, AfterSystemChecked is raised, not
        /// AfterSystemUnChecked.
        /// </summary>
        internal void ClearSystemCheckResults()
        {
            foreach (var o in LayoutList) o.ClearSystemCheckResults();
            InvokeAfterSystemChecked();
        }

        internal void Update()
        {
            // Only pipe layouts are refreshed; ERV group layouts are not in LayoutList.
            foreach (var o in LayoutList) o.UpdateView();
        }

        #endregion

        #region EERP

        public void SetConnections(string xmlDocument)
        {
            // Handled entirely by DVMService.
            DVMService.Instance.SetConnections(xmlDocument);
        }

        #endregion

        #region 아큐나 연동 CallBack

        /// <summary>
        /// Nothing is stored here; reads and writes go straight to DVMService's callback.
        /// </summary>
        public Func<string, string> GetInfomationCallBack
        {
            get { return DVMService.Instance.GetInfomationCallBack; }
            set { DVMService.Instance.GetInfomationCallBack = value; }
        }

        #endregion
    }
}
