/*
 * Indoor-unit piping node. Most settings are read from the node's Params store and fall back to
 * defaults from its DvmInDoor data or its outdoor data, and setters always write to Params. It
 * also reports whether it is fed through an MCU pipe, and it can insert the layout's first EEV kit
 * on its input pipe when none is present yet.
 */
using Elravex.DVM.Datas;
using Elravex.DVM.Services;
using Core.Documents;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;
using System.Windows;

namespace Elravex.DVM.Models
{
    [XElement]
    public class P_InDoor : P_Node
    {
        public int Addr = -1;
        public int RMC1 = -1;
        public int RMC2 = -1;
        public P_InDoor() { }

        public override string Label
        {
            get { return StringService.TR("InDoor"); }
        }


        public DvmInDoor DvmInDoor
        {
            // Is null when DvmData is some other type, and the capacity, icon and Body getters
            // below dereference it without checking.
            get { return DvmData as DvmInDoor; }
            set
            {
                DvmData = value;

            }
        }

        public override string IconFile { get { return DvmInDoor.Image; } set { base.IconFile = value; } }

        public double CCap { get { return DvmInDoor.CCap; } }
        public double RealCCap { get { return DvmInDoor.RealCCap; } }
        public double HCap { get { return DvmInDoor.HCap; } }

        public bool Manual2Port
        {
            get
            {
                // Outside EPP mode this always reads false, whatever is stored; the setter stores
                // the value in any mode.
                if (DVMService.Instance.AppMode != AppModeType.EPP) return false;
                return Params.GetBool("Manual2Port", false);
            }
            set { Params.SetBool("Manual2Port", value); }
        }

        public bool IsMCUChild
        {
            get
            {
                // True only when the parent is a pipe whose From end is a P_MCU.
                var p_pipe = Parent as P_Pipe;
                if (p_pipe == null) return false;
                var p_mcu = p_pipe.From as P_MCU;
                if (p_mcu == null) return false;
                return true;
            }
        }

        #region Body

        public virtual string cbrkName
        {
            get { return Params.GetString("cbrkName", DvmInDoor.cbrkName); }
            set { Params.SetString("cbrkName", value); }
        }

        public virtual string mci
        {
            // This value is stored under the key "MCI", not "mci".
            get { return Params.GetString("MCI", DvmInDoor.mci); }
            set { Params.SetString("MCI", value); }
        }

        public virtual string cbrk
        {
            get { return Params.GetString("cbrk", DvmInDoor.cbrk); }
            set { Params.SetString("cbrk", value); }
        }

        #endregion

        #region Intelligent Dorr Identic Converter

        public virtual string htcbrkName
        {
            // The defaults in this region come from OutDoorData instead of DvmInDoor; htmci has no
            // default and returns null until it is set.
            get { return Params.GetString("htcbrkName", OutDoorData.idcbrkName); }
            set { Params.SetString("htcbrkName", value); }
        }

        public virtual string htmci
        {
            get { return Params.GetString("htmci", null); }
            set { Params.SetString("htmci", value); }
        }

        public virtual string htcbrk
        {
            get { return Params.GetString("htcbrk", OutDoorData.idcbrk); }
            set { Params.SetString("htcbrk", value); }
        }
        #endregion

        #region My Room indoor

        public virtual string wrclass
        {
            get { return Params.GetString("wrclass", DvmInDoor.wrclass); }
            set { Params.SetString("wrclass", value); }
        }

        public virtual string wr2class
        {
            get { return Params.GetString("wr2class", DvmInDoor.wr2class); }
            set { Params.SetString("wr2class", value); }
        }

        public virtual int wrmaster
        {
            // The wr integer settings default to 0, and the wr string settings default to null
            // unless a DvmInDoor default is given.
            get { return Params.GetInteger("wrmaster", 0); }
            set { Params.SetInteger("wrmaster", value); }
        }

        public virtual int wrmaster2
        {
            get { return Params.GetInteger("wrmaster2", 0); }
            set { Params.SetInteger("wrmaster2", value); }
        }

        public virtual string wrsign { get { return Params.GetString("wrsign", null); } set { Params.SetString("wrsign", value); } }

        public virtual string wrsign2 { get { return Params.GetString("wrsign2", null); } set { Params.SetString("wrsign2", value); } }

        public virtual int wrgrpnum
        {
            get { return Params.GetInteger("wrgrpnum", 0); }
            set { Params.SetInteger("wrgrpnum", value); }
        }

        public virtual int wrgrpnum2
        {
            get { return Params.GetInteger("wrgrpnum2", 0); }
            set { Params.SetInteger("wrgrpnum2", value); }
        }

        public virtual string wrgrp { get { return Params.GetString("wrgrp", null); } set { Params.SetString("wrgrp", value); } }

        public virtual string wrgrp2 { get { return Params.GetString("wrgrp2", null); } set { Params.SetString("wrgrp2", value); } }

        public virtual string WIFI_RMC
        {
            get
            {
                return Params.GetString("WIFI_RMC", null);
            }
            set
            {
                // A non-null value is kept only if it parses as a hexadecimal UInt32. For example,
                // "1A2B" is stored, while "XYZ" or anything above FFFFFFFF is stored as null. The
                // parsed number itself is not used.
                if (value != null)
                {
                    try
                    {
                        var i32 = Convert.ToUInt32(value, 16);
                    }
                    catch
                    {
                        value = null;
                    }
                }
                Params.SetString("WIFI_RMC", value);
            }
        }
        #endregion

        public void SetEEVKit()
        {
            // Does nothing when the indoor model has its own EEV kit, when the input pipe already
            // comes from a kit, when the layout has no kit, or when the feeding MCU's material has
            // one.
            if (DvmInDoor.EEVKit) return;
            
            var p = InputPipe;
            if (p.From is P_EEVKit) return;

            var m = PipeLayout.GetFirstEEVKit();
            if (m == null) return;

            if (p.From is P_MCU)
            {
                var mcu = p.From as P_MCU;
                if (mcu.DvmMaterial.EEVKit) return;
            }

            // The node is detached from its parent before it is handed to AddEEVKit on the input
            // pipe.
            Parent = null;
            var eev = p.AddEEVKit(m, new []{this});
        }

        public override List<XProperty> GetXProperties()
        {
            var xProperties = base.GetXProperties();

            return xProperties;
        }
    }
}
