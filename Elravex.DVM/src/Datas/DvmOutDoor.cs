/*
 * Holds one outdoor unit's data as a DvmData subtype. Its string, numeric and flag properties each
 * carry a DvmProperty attribute whose Tag gives a short key, and ReadXml passes all XML loading to
 * the base class. Two members derive their values instead of storing them: PowerLineCount reads a
 * count out of the comma-separated POWER text, and ImageSourceObject uses the first module's image
 * when this unit is the outdoor unit of its own OutDoorLayout. Label builds a display string from
 * the building name, Name and Model.
 */
#region using

using System;
using System.Linq;
using System.Xml.Linq;

using System.Windows.Media;

#endregion

namespace Elravex.DVM.Datas
{
    /// <summary>
    /// 室外机类
    /// </summary>
    public class DvmOutDoor : DvmData
    {
        //类别
        public const string CLASS_CAC = "CAC";

        public const string CLASS_DVM = "DVM";

        //风机盘管
        public const string CLASS_FJM = "FJM";

        //电采暖设备
        public const string CLASS_EHS = "EHS";

        //空调类型
        public const string HType_CO = "CO";

        /// <summary>
        /// The Class and HType properties are plain strings, so nothing here limits them to the
        /// values in these constants.
        /// </summary>
        public const string HType_HP = "HP";

        public const string HType_HR = "HR";

        #region 属性

        private string m_class;

        /// <summary>
        /// 类别
        /// </summary>
        [DvmProperty(Tag = "class")]
        public string Class
        {
            get { return m_class; }
            set { m_class = value; }
        }

        private string m_htype;

        /// <summary>
        /// 空调类型
        /// </summary>
        [DvmProperty(Tag = "htype")]
        public string HType
        {
            get { return m_htype; }
            set { m_htype = value; }
        }

        private double m_ccap;

        /// <summary>
        /// 制冷量
        /// </summary>
        [DvmProperty(Tag = "ccap")]
        public double CCAP
        {
            get { return m_ccap; }
            set { m_ccap = value; }
        }

        private double m_hcap;

        /// <summary>
        /// 制热量
        /// </summary>
        [DvmProperty(Tag = "hcap")]
        public double HCAP
        {
            get { return m_hcap; }
            set { m_hcap = value; }
        }

        private string m_power;

        /// <summary>
        /// 电源
        /// </summary>
        [DvmProperty(Tag = "power")]
        public string POWER
        {
            get { return m_power; }
            set { m_power = value; }
        }

        /// <summary>
        /// -1 means "not derived yet". Any other value is the cached result, and the getter returns
        /// it without reading POWER again.
        /// </summary>
        private int m_powerLineCount = -1;

        public int PowerLineCount
        {
            get
            {
                // Parsing is tried only while the cache still holds -1 and POWER has text. A null
                // or empty POWER returns -1 and nothing is cached.
                if (m_powerLineCount == -1 && !string.IsNullOrEmpty(POWER))
                {
                    //芯数,用逗号(,)分隔
                    string[] powerFrags = POWER.Split(',');
                    int num = 0;
                    // If there is no second field, as in "380V", or that field is not an integer,
                    // as in "380V,x", the cache stays -1. Every later read then parses POWER again
                    // and returns -1 again.
                    if (powerFrags.Length > 1 && int.TryParse(powerFrags[1], out num))
                        m_powerLineCount = num;

                    return m_powerLineCount;
                }
                else
                    return m_powerLineCount;

            }
        }

        private string m_bldName;


        /// <summary>
        /// 建筑名称
        /// </summary>
        [DvmProperty(Tag = "bldName")]
        public string BuildingName
        {
            get { return m_bldName; }
            set { m_bldName = value; }
        }

        private int m_bldID;

        /// <summary>
        /// 建筑编号
        /// </summary>
        [DvmProperty(Tag = "bldId")]
        public int BuildingID
        {
            get { return m_bldID; }
            set { m_bldID = value; }
        }

        private int m_pipeCount;

        /// <summary>
        /// 连接铜管根数
        /// </summary>
        [DvmProperty(Tag = "pipeCount")]
        public int PipeCount
        {
            get { return m_pipeCount; }
            set { m_pipeCount = value; }
        }

        private string m_stdBreaker;

        /// <summary>
        /// 标称断路器容量
        /// </summary>
        [DvmProperty(Tag = "cbrk")]
        public string cbrk
        {
            // The public name cbrk and the backing field m_stdBreaker refer to the same value. The
            // value is free text, not a number.
            get { return m_stdBreaker; }
            set { m_stdBreaker = value; }
        }

        private string m_minCopperWireSection;

        /// <summary>
        /// 最小铜线截面
        /// </summary>
        [DvmProperty(Tag = "mci")]
        public string mci
        {
            get { return m_minCopperWireSection; }
            set { m_minCopperWireSection = value; }
        }

        private string m_ACC;

        /// <summary>
        /// 辅助电加热
        /// </summary>
        [DvmProperty(Tag = "acc")]
        public string ACC
        {
            get { return m_ACC; }
            set { m_ACC = value; }
        }

        /// <summary>
        /// The three bool properties from here down default to false unless they are set.
        /// </summary>
        private bool m_bOilPipe;

        /// <summary>
        /// 是否含油管
        /// </summary>
        [DvmProperty(Tag = "oilpipe")]
        public bool oilpipe
        {
            get { return m_bOilPipe; }
            set { m_bOilPipe = value; }
        }

        private bool m_bWrcpd;

        /// <summary>
        /// 带线控器
        /// </summary>
        [DvmProperty(Tag = "wrcpd")]
        public bool wrcpd
        {
            get { return m_bWrcpd; }
            set { m_bWrcpd = value; }
        }

        private double m_floorHeight;

        /// <summary>
        /// 设计层高
        /// </summary>
        [DvmProperty(Tag = "floorHeight")]
        public double floorHeight
        {
            get { return m_floorHeight; }
            set { m_floorHeight = value; }
        }

        private double m_ceilingOffset;

        /// <summary>
        /// 未装吊顶距离顶板距离
        /// </summary>
        [DvmProperty(Tag = "ceilingOffset")]
        public double ceilingOffset
        {
            get { return m_ceilingOffset; }
            set { m_ceilingOffset = value; }
        }

        private string m_cbrkName;

        /// <summary>
        /// 备注cbrk型号名称
        /// </summary>
        [DvmProperty(Tag = "cbrkName")]
        public string cbrkName
        {
            get { return m_cbrkName; }
            set { m_cbrkName = value; }
        }

        private string m_idcbrkName;

        /// <summary>
        /// 板上断路器型号名称
        /// </summary>
        [DvmProperty(Tag = "idcbrkName")]
        public string idcbrkName
        {
            get { return m_idcbrkName; }
            set { m_idcbrkName = value; }
        }

        private string m_idcbrk;

        /// <summary>
        /// 板上断路器容量
        /// </summary>
        [DvmProperty(Tag = "idcbrk")]
        public string idcbrk
        {
            get { return m_idcbrk; }
            set { m_idcbrk = value; }
        }

        private string m_idmci;

        /// <summary>
        /// 内机主模块电缆线截面
        /// </summary>
        [DvmProperty(Tag = "idmci")]
        public string idmci
        {
            get { return m_idmci; }
            set { m_idmci = value; }
        }

        private bool m_oprCpct5;

        /// <summary>
        /// 设置压机耦合5S
        /// </summary>
        [DvmProperty(Tag = "oprCpct5")]
        public bool oprCpct5
        {
            get { return m_oprCpct5; }
            set { m_oprCpct5 = value; }
        }

        /// <summary>
        /// Overrides the display text inherited from DvmData.
        /// </summary>
        public override string Label
        {
            get
            {
                // The format arguments are reordered so that BuildingName comes first. For
                // example, Name "A1", Model "M10" and BuildingName "B2" give "[B2] A1(M10)". A
                // null building name gives "[] A1(M10)".
                return string.Format("[{2}] {0}({1})", Name, Model, BuildingName);
            }
        }

        #endregion

        /// <summary>
        /// 从XML元素初始化
        /// </summary>
        /// <param name="xElement">XML元素</param>
        public override void ReadXml(XElement xElement)
        {
            // Nothing specific to outdoor units is read here. All parsing, and any dependence on
            // the DvmProperty tags, stays in the base implementation.
            base.ReadXml(xElement);
        }

        /// <summary>
        /// Chooses which object supplies this unit's image.
        /// </summary>
        protected override object ImageSourceObject
        {
            get
            {
                // All three conditions must hold: the unit belongs to a layout, that layout's
                // OutDoor is this same unit, and the layout reports modules. The null check must
                // come first, because otherwise the next two conditions would dereference a null
                // layout.
                if (OutDoorLayout != null && this == OutDoorLayout.OutDoor && OutDoorLayout.HasModules)
                {
                    // The first module in the layout's Modules sequence supplies the image. This
                    // call is reached only after HasModules returns true.
                    return this.OutDoorLayout.Modules.First().ImageSource;
                }

                // In every other case, such as a unit with no layout, or a layout whose OutDoor is
                // a different unit, the base class decides the image.
                return base.ImageSourceObject;
            }
        }
    }
}
