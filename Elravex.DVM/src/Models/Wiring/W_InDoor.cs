/*
 * Models an indoor unit in the wiring diagram, keeping most of its settings as named entries in
 * the inherited Params store, with defaults taken from the attached DvmInDoor data. When a
 * P_InDoor source node is assigned, its values are copied into Params. OnParameterChanged then
 * mirrors each later parameter change back to that node, so the two stay in step.
 * Remote-controller settings come either from the unit's own Remote/Remote2 children or, through
 * the wrgrp/wrgrp2 group names, from a W_Remote found in any layout of WiringService.
 * GetXProperties exposes the address, RMC and text fields for editing, rejecting duplicate
 * addresses and full RMC groups.
 */
using Core.Documents;
using Elravex.DVM.Datas;
using Elravex.DVM.Layouts;
using Elravex.DVM.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

namespace Elravex.DVM.Models.Wiring
{
    [XElement]
    public class W_InDoor : W_Node
    {
        #region IconFile
        public override string Label
        {
            get { return StringService.TR("InDoor"); }
        }

        /// <summary>
        /// Casts the shared DvmData and yields null when the attached data is not a DvmInDoor, so
        /// members that read DvmInDoor.* expect an indoor data object to be set.
        /// </summary>
        public DvmInDoor DvmInDoor
        {
            get { return DvmData as DvmInDoor; }
            set { DvmData = value; }
        }
        /// <summary>
        /// The getter always reads the image from DvmInDoor, while the setter only passes the value
        /// on to the base class.
        /// </summary>
        public override string IconFile
        {
            get { return DvmInDoor.Image; }
            set { base.IconFile = value; }
        }
        #endregion
        #region OutDoor
        /// <summary>
        /// The first child registered under the name "Remote"; Remote2 below uses "Remote2".
        /// Whether these children exist decides if wrsign/wrsign2 come from this unit's own Params
        /// or from a grouped remote elsewhere.
        /// </summary>
        public W_Remote Remote
        {
            get { return GetChild<W_Remote>("Remote"); }
        }
        public W_Remote Remote2
        {
            get { return GetChild<W_Remote>("Remote2"); }
        }
        /// <summary>
        /// These two, like HT_NUMBER below, are plain properties outside Params, so
        /// parameter-change mirroring to P_InDoor does not cover them.
        /// </summary>
        public DvmMaterial OnePortEEVKit { get; set; }
        public string OnePortEEVKitModel { get; set; }
        #endregion
        #region HeadEnd/Param
        public virtual int Addr
        {
            // Falls back to the catalogue number in DvmInDoor until an "Addr" parameter is stored.
            get { return Params.GetInteger("Addr", DvmInDoor.Number); }  
            set
            {
                // Negative values, and values already held by another W_InDoor in the same
                // document, are dropped silently and the old address stays. For example, if
                // another indoor unit has Addr 5, assigning 5 here changes nothing.
                if (value < 0) return;
                //자동설정으로 인한 중복방지
                var dup = Document.Elements.OfType<W_InDoor>()
                    .Where(o_ => o_ != this && o_.Addr == value)
                    .FirstOrDefault();
                if (dup != null) return;
                Params.SetInteger("Addr", value);
            }
        }

        public virtual int RMC1
        {
            // Clamped to zero, so a negative stored or default value reads as 0.
            get { return Math.Max(0, Params.GetInteger("RMC1", DvmInDoor.RMC1)); }
            set
            {
                if ( RMC1 < 0) return;
                Params.SetInteger("RMC1", value);
            }
        }
        /// <summary>
        /// Each digit's index in this list equals its value ("A" is 10), which the RMC combo boxes
        /// use to convert between the displayed text and the stored integer.
        /// </summary>
        public static List<string> s_haxa_numbers = new List<string>()
        {
            "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "A", "B", "C", "D", "E", "F"
        };
        /// <summary>
        /// A narrower RMC(1) choice list, offered when the outdoor unit's wrcpd flag is off.
        /// </summary>
        public static List<string> s_rcm1_numbers = new List<string>()
        {
            "0", "1", "2"
        };

        public virtual int RMC2
        {
            get { return Math.Max(0, Params.GetInteger("RMC2", DvmInDoor.RMC2)); }
            set {
                if (RMC2 < 0) return;
                Params.SetInteger("RMC2", value);
            }
        }
        public int HT_NUMBER { get; set; }
        /// <summary>
        /// Breaker and contactor fields default to null, unlike the wr* class fields below, which
        /// default to the DvmInDoor values.
        /// </summary>
        public string cbrkName { get { return Params.GetString("cbrkName", null); } set { Params.SetString("cbrkName", value); } }

        public string cbrk { get { return Params.GetString("cbrk", null); } set { Params.SetString("cbrk", value); } }
        public string mci { get { return Params.GetString("mci", null); } set { Params.SetString("mci", value); } }
        /// <summary>
        /// Parses the numeric part of mci by cutting off everything after its last digit, so "30A"
        /// keeps "30" and returns 30. Text with no digit is parsed whole, and a failed TryParse
        /// leaves 0. Parsing uses the current culture.
        /// </summary>
        public double mci_value
        {
            get
            {
                double result;
                var str = mci ?? "";
                var i = str.Length;
                // Scans from the end; i becomes the length of the prefix that ends at the last
                // digit.
                for(var k=i;k>0;--k)
                {
                    if(char.IsNumber(str[k-1]))
                    {
                        i = k;
                        break;
                    }
                }
                double.TryParse(str.Substring(0,i), out result);
                return result;
            }
        }
        /// <summary>
        /// Returns the text after the last digit of mci, so "30A" gives "A". A string that ends in
        /// a digit, or has no digit at all, gives "".
        /// </summary>
        public string mci_unit
        {
            get
            {
                var str = mci ?? "";
                var i = str.Length;
                for (var k = str.Length-1; k >= 0; --k)
                {
                    if (char.IsNumber(str[k]))
                    {
                        i = k+1;
                        break;
                    }
                }
                if (i == str.Length) return "";
                return str.Substring(i);
            }
        }
        public string htcbrkName { get { return Params.GetString("htcbrkName", null); } set { Params.SetString("htcbrkName", value); } }

        public string htcbrk { get { return Params.GetString("htcbrk", null); } set { Params.SetString("htcbrk", value); } }
        public string htmci { get { return Params.GetString("htmci", null); } set { Params.SetString("htmci", value); } }
        
        public string wrclass { get { return Params.GetString("wrclass", DvmInDoor.wrclass); } set { Params.SetString("wrclass", value); } }                
        public string wr2class { get { return Params.GetString("wr2class", DvmInDoor.wr2class); } set { Params.SetString("wr2class", value); } }
        public int wrmaster { get { return Params.GetInteger("wrmaster", 0); } set { Params.SetInteger("wrmaster", value); } }
        public int wrmaster2 { get { return Params.GetInteger("wrmaster2", 0); } set { Params.SetInteger("wrmaster2", value); } }
        /// <summary>
        /// If the unit has its own Remote child, it uses its stored sign. Otherwise, when wrgrp is
        /// set, it takes the wrsign of the first W_Remote in any layout whose wrgrp matches. A
        /// match whose wrsign is null does not end the search; the next layout is tried. If neither
        /// source gives a value, the stored value or the DvmInDoor default is used.
        /// </summary>
        public string wrsign
        {
            get
            {
                if (Remote != null)
                    return Params.GetString("wrsign", DvmInDoor.wrsign);
                if(!string.IsNullOrEmpty(wrgrp))
                {
                    foreach (var layout in WiringService.Instance.LayoutList)
                    {
                        var remote = layout.Document.Elements.OfType<W_Remote>()
                            .Where(o_ => o_.wrgrp == wrgrp)
                            .Select(o_ => o_.wrsign)
                            .FirstOrDefault();
                        if (null != remote) return remote;
                    }
                }
                return Params.GetString("wrsign", DvmInDoor.wrsign);
            }
            set { Params.SetString("wrsign", value); }
        }

        /// <summary>
        /// Same lookup as wrsign, but for the second controller: the own Remote2 first, then a
        /// remote whose wrgrp equals this unit's wrgrp2, reading that remote's wrsign.
        /// </summary>
        public string wrsign2
        {
            get
            {
                if (Remote2 != null)
                    return Params.GetString("wrsign2", DvmInDoor.wrsign2);
                if (!string.IsNullOrEmpty(wrgrp2))
                {
                    foreach (var layout in WiringService.Instance.LayoutList)
                    {
                        var remote = layout.Document.Elements.OfType<W_Remote>()
                            .Where(o_ => o_.wrgrp == wrgrp2)
                            .Select(o_ => o_.wrsign)
                            .FirstOrDefault();
                        if (null != remote) return remote;
                    }
                }
                return Params.GetString("wrsign2", DvmInDoor.wrsign2);
            }
            set { Params.SetString("wrsign2", value); }
        }
        public virtual string wrgrp { get { return Params.GetString("wrgrp", null); } set { Params.SetString("wrgrp", value); } }
        public virtual string wrgrp2 { get { return Params.GetString("wrgrp2", null); } set { Params.SetString("wrgrp2", value); } }
        public int wrgrpnum { get { return Params.GetInteger("wrgrpnum", 0); } set { Params.SetInteger("wrgrpnum", value); } }
        public int wrgrpnum2 { get { return Params.GetInteger("wrgrpnum2", 0); } set { Params.SetInteger("wrgrpnum2", value); } }
        #endregion

        /// <summary>
        /// base.P_Node is set first so that, when any write below raises OnParameterChanged, the
        /// mirroring already targets the new source node. Values pass through the guarded setters,
        /// so a duplicate Addr is not applied and a non-hex WIFI_RMC is stored as null.
        /// </summary>
        public override P_Node P_Node
        {
            get { return base.P_Node; }
            set
            {
                //속성변경감지를 위한 소스노드 설정 이후 처리?
                base.P_Node = value;
                if (value is P_InDoor)
                {
                    var spn = value as P_InDoor;
                    Addr = spn.Addr;
                    RMC1 = spn.RMC1;
                    RMC2 = spn.RMC2;
                    cbrkName = spn.cbrkName;
                    cbrk = spn.cbrk;
                    mci = spn.mci;
                    htcbrkName = spn.htcbrkName;
                    htcbrk = spn.htcbrk;
                    htmci = spn.htmci;
                    wrclass = spn.wrclass;
                    wr2class = spn.wr2class;
                    wrsign = spn.wrsign;
                    wrsign2 = spn.wrsign2;
                    wrgrp = spn.wrgrp;
                    wrgrp2 = spn.wrgrp2;
                    wrgrpnum = spn.wrgrpnum;
                    wrgrpnum2 = spn.wrgrpnum2;
                    wrmaster = spn.wrmaster;
                    wrmaster2 = spn.wrmaster2;
                    WIFI_RMC = spn.WIFI_RMC;
                }
            }
        }

        /// <summary>
        /// The result depends on the group names and the resolved remotes. With no group it is
        /// false, and with its own Remote plus a second group it is true. If only one group has
        /// more than one indoor unit and this unit owns that group's remote, it is false. With a
        /// single resolved remote, it is true unless this unit is last in that remote's
        /// InDoorGroup. When both remotes have more than one indoor unit, it is true.
        /// </summary>
        public bool ShowRemoteJump
        {
            get
            {
                if (string.IsNullOrEmpty(wrgrp) && string.IsNullOrEmpty(wrgrp2)) return false;
                if (Remote != null && !string.IsNullOrEmpty(wrgrp2)) return true;
                var remote = RemoteGroup;
                var remote2 = RemoteGroup2;
                if (remote != null && remote.InDoorGroup.Count > 1 && (remote2 == null || remote2.InDoorGroup.Count <= 1))
                {
                    if (Remote != null) return false;
                }
                if (remote2 != null && remote2.InDoorGroup.Count > 1 && (remote == null || remote.InDoorGroup.Count <= 1))
                {
                    if (Remote2 != null) return false;
                }
                if (remote != null && remote2 == null)
                {
                    return remote.InDoorGroup.LastOrDefault() != this;
                }
                else if( remote2 != null && remote == null )
                {
                    return remote2.InDoorGroup.LastOrDefault() != this;
                }
                else if (remote != null && remote.InDoorGroup.Count > 1 && remote2 != null && remote2.InDoorGroup.Count > 1) return true;
                return false;
            }
        }
        /// <summary>
        /// Returns the own Remote child first. Otherwise it returns the first W_Remote, across all
        /// layouts of WiringService, whose wrgrp equals this unit's wrgrp, or null when none is
        /// found.
        /// </summary>
        public W_Remote RemoteGroup
        {
            get
            {
                if (Remote != null) return Remote;
                foreach (var layout in WiringService.Instance.LayoutList)
                {
                    var remote = layout.Document.Elements.OfType<W_Remote>()
                        .Where(o_ => o_.wrgrp == wrgrp)
                        .FirstOrDefault();
                    if (null != remote) return remote;
                }
                return null;
            }
        }
        public W_Remote RemoteGroup2
        {
            get
            {
                if (Remote2 != null) return Remote2;
                foreach (var layout in WiringService.Instance.LayoutList)
                {
                    var remote = layout.Document.Elements.OfType<W_Remote>()
                        .Where(o_ => o_.wrgrp == wrgrp2)
                        .FirstOrDefault();
                    if (null != remote) return remote;
                }
                return null;
            }
        }
        /// <summary>
        /// The first W_WIFI among this node's children, or null.
        /// </summary>
        public W_WIFI WIFI
        {
            get
            {
                return this.Children.OfType<W_WIFI>().FirstOrDefault();
            }
        }

        public virtual string WIFI_RMC
        {
            get
            {
                return Params.GetString("WIFI_RMC", null);
            }
            set
            {
                // Accepts only text that Convert.ToUInt32 reads as base 16 within UInt32 range.
                // For example, "1F" is stored as given, while "G1" or "100000000" is stored as
                // null. A null value clears the entry.
                if (value != null)
                {
                    try
                    {
                        var num = Convert.ToUInt32(value, 16);
                    }
                    catch
                    {
                        value = null;
                    }
                }
                Params.SetString("WIFI_RMC", value);
            }
        }
        /// <summary>
        /// Checks only W_DoasInDoor elements in this document and matches any of their three
        /// addresses; the Addr setter separately checks other W_InDoor elements.
        /// </summary>
        public virtual bool HasSameAddr( int adddr )
        {
            var indoor = Document.Elements.OfType<W_DoasInDoor>()
                .Where(o_ => o_ != this && (o_.Addr == adddr || o_.Addr2 == adddr || o_.Addr3 == adddr))
                .FirstOrDefault();
            return null != indoor;
        }

        public override List<XProperty> GetXProperties()
        {
            var result = base.GetXProperties();
            var addr = new XIntProperty
            {
                Category = "InDoor",
                Label = StringService.TR("number"),
                Source = this,
                SourceProperty = "Addr",
                GetValue = src => Addr,
                SetValue = (src, val_) => {
                    // For a negative or clashing address, a message is shown and the stored
                    // address stays unchanged.
                    if (val_ < 0)
                    {
                        System.Windows.MessageBox.Show(StringService.TR("duplicated_addr"));
                    }
                    else if (HasSameAddr(val_))
                    {
                        System.Windows.MessageBox.Show(StringService.TR("duplicated_addr"));
                    }
                    else Addr = val_;
                },
            };

            // The wrcpd flag of the layout's outdoor unit selects either the sixteen hex choices
            // or only 0 to 2.
            var nums = WireLayout.OutDoor.wrcpd ? s_haxa_numbers : s_rcm1_numbers;
            var rmc_1 = new XComboboxProperty
            {
                Category = "InDoor",
                Label = StringService.TR("RMC(1)"),
                Source = this,
                Items = nums,
                SourceProperty = "RMC1",
                GetValue = src => string.Format("{0:X}",RMC1),
                SetValue = (src, val_) => {
                    // The index of the chosen text becomes the stored value; unknown text gives
                    // -1, which is clamped to 0. GetValue shows RMC1 in hex (10 as "A") to match
                    // the list entries.
                    int rmc1 = Math.Max(0, nums.IndexOf(val_));
                    if (!CanSetRMC1(rmc1)) return;
                    RMC1 = rmc1;
                }
            };

            // RMC(2) always offers the sixteen hex digits. The selected index is stored, and
            // unknown text falls back to 0.
            var rmc_2 = new XComboboxProperty
            {
                Category = "InDoor",
                Label = StringService.TR("RMC(2)"),
                Source = this,
                Items = s_haxa_numbers,
                SourceProperty = "RMC2",
                GetValue = src => s_haxa_numbers[RMC2],
                SetValue = (src, val_) =>RMC2 = Math.Max(0, s_haxa_numbers.IndexOf(val_)),
            };
            // Free text stored in the inherited desc member.
            var desc = new XStringProperty
            {
                Category = "InDoor",
                Label = StringService.TR("TEXT"),
                Source = this,
                SourceProperty = "desc",
                GetValue = src_ => this.desc,
                SetValue = (src_, v_) => this.desc = v_,
            };

            result.Add(addr);
            result.Add(rmc_1);
            result.Add(rmc_2);
            result.Add(desc);
            return result;
        }
        /// <summary>
        /// Counts the W_InDoor elements in the document already on this RMC(1) value, including the
        /// current unit if it already has it. Under 16, the change is allowed. At 16 or more, it is
        /// refused with a message only when some W_WIFI's indoor unit has a WIFI_RMC equal to the
        /// decimal text of rmc1; otherwise it is still allowed. For example, 16 units on 2 plus a
        /// Wi-Fi indoor unit with WIFI_RMC "2" blocks the change.
        /// </summary>
        public bool CanSetRMC1( int rmc1 )
        {
            var group_inDoors = Document.Elements.OfType<W_InDoor>().Where(o_ => o_.RMC1 == rmc1).ToList();
            if (group_inDoors.Count < 16) return true;
            var wifi = Document.Elements.OfType<W_WIFI>().Where(o_ => o_.InDoor.WIFI_RMC == rmc1.ToString()).FirstOrDefault();
            if (null != wifi)
            {
                MessageBox.Show(StringService.TR("rmc count is over 16"));
                return false;
            }

            return true;
        }
        /// <summary>
        /// Copies only the changed parameter, matched by name, back into the P_InDoor source. It
        /// reads through this class's getters, so the source receives clamped or resolved values
        /// (RMC1 at least 0, wrsign possibly taken from a grouped remote). The base handler runs
        /// afterwards for every parameter.
        /// </summary>
        protected override void OnParameterChanged(Parameter pram)
        {
            if (this.P_Node is P_InDoor)
            {
                P_InDoor spn = this.P_Node as P_InDoor;
                if (pram.Name == "RMC1") spn.RMC1 = RMC1;
                if (pram.Name == "RMC2") spn.RMC2 = RMC2;
                if (pram.Name == "Addr") spn.Addr = Addr;
                if (pram.Name == "cbrkName") spn.cbrkName = cbrkName;
                if (pram.Name == "cbrk") spn.cbrk = cbrk;
                if (pram.Name == "mci") spn.mci = mci;
                if (pram.Name == "htcbrkName") spn.htcbrkName = htcbrkName;
                if (pram.Name == "htcbrk") spn.htcbrk = htcbrk;
                if (pram.Name == "htmci") spn.htmci = htmci;
                if (pram.Name == "wrclass") spn.wrclass = wrclass;
                if (pram.Name == "wr2class") spn.wr2class = wr2class;
                if (pram.Name == "wrsign") spn.wrsign = wrsign;
                if (pram.Name == "wrsign2") spn.wrsign2 = wrsign2;
                if (pram.Name == "wrgrp") spn.wrgrp = wrgrp;
                if (pram.Name == "wrgrp2") spn.wrgrp2 = wrgrp2;
                if (pram.Name == "wrgrpnum") spn.wrgrpnum = wrgrpnum;
                if (pram.Name == "wrgrpnum2") spn.wrgrpnum2 = wrgrpnum2;
                if (pram.Name == "wrmaster") spn.wrmaster = wrmaster;
                if (pram.Name == "wrmaster2") spn.wrmaster2 = wrmaster2;
                if (pram.Name == "WIFI_RMC") spn.WIFI_RMC = WIFI_RMC;
            }
            base.OnParameterChanged(pram);
        }
    }
}
