/*
 * Carries an indoor unit's piping-layout data between a P_InDoor, its wiring node and XML. This
 * data covers the address, remote-control numbers, breaker and mci values, and remote master/group
 * settings. The constructor pulls these from a P_InDoor and its W_InDoor node. ApplyTo writes them
 * back, and WriteXml emits them as an "indoor" element. The heater-mode breaker fields
 * (htcbrkName, htcbrk, htmci) are only read and applied when the unit's idMode is exactly "HT".
 */
using Elravex.DVM.Models;
using Elravex.DVM.Models.Wiring;
using System.Xml.Linq;

namespace Elravex.DVM.Datas.PipingLayout
{
    public class Dvm_P_Indoor : DvmInDoor
    {
        [DvmProperty(Tag = "addr")]
        public int Addr { get; set; }
        [DvmProperty(Tag = "manual2port")]
        public bool Manual2Port { get; set; }
        [DvmProperty(Tag = "htcbrkName")]
        public string htcbrkName { get; set; }
        [DvmProperty(Tag = "htcbrk")]
        public string htcbrk { get; set; }
        [DvmProperty(Tag = "htmci")]
        public string htmci { get; set; }
        [DvmProperty(Tag = "wrmaster")]
        public int wrmaster { get; set; }
        [DvmProperty(Tag = "wrmaster2")]
        public int wrmaster2 { get; set; }
        [DvmProperty(Tag = "wrgrp")]
        public string wrgrp { get; set; }
        [DvmProperty(Tag = "wrgrp2")]
        public string wrgrp2 { get; set; }
        [DvmProperty(Tag = "wrgrpnum")]
        public int wrgrpnum { get; set; }
        [DvmProperty(Tag = "wrgrpnum2")]
        public int wrgrpnum2 { get; set; }
        public Dvm_P_Indoor()
        {
        }
        /// <summary>
        /// A null argument leaves every property at its default. Otherwise CopyFrom runs first, so
        /// each assignment after it overrides whatever CopyFrom set for the same property.
        /// </summary>
        public Dvm_P_Indoor(P_InDoor p_indoor)
        {
            if (p_indoor == null)
                return;
            CopyFrom(p_indoor.DvmData);
            desc = p_indoor.desc;
            wrsign = p_indoor.wrsign;
            wrsign2 = p_indoor.wrsign2;
            wrmaster = p_indoor.wrmaster;
            wrmaster2 = p_indoor.wrmaster2;
            wrgrp = p_indoor.wrgrp;
            wrgrp2 = p_indoor.wrgrp2;
            wrgrpnum = p_indoor.wrgrpnum;
            wrgrpnum2 = p_indoor.wrgrpnum2;
            wifirmc = p_indoor.WIFI_RMC;
            // Addr, RMC1, RMC2 and the breaker and mci values come from the wiring node. When
            // W_Node is not a W_InDoor, these keep what CopyFrom gave them.
            if (p_indoor.W_Node is W_InDoor)
            {
                Addr = (p_indoor.W_Node as W_InDoor).Addr;
                RMC1 = (p_indoor.W_Node as W_InDoor).RMC1;
                RMC2 = (p_indoor.W_Node as W_InDoor).RMC2;
                cbrkName = (p_indoor.W_Node as W_InDoor).cbrkName;
                cbrk = (p_indoor.W_Node as W_InDoor).cbrk;
                mci = (p_indoor.W_Node as W_InDoor).mci;
                // The test is an exact, case-sensitive match on the unit's idMode. Any other mode
                // leaves the ht fields as CopyFrom set them.
                if (p_indoor.DvmInDoor.idMode == "HT")
                {
                    htcbrkName = (p_indoor.W_Node as W_InDoor).htcbrkName;
                    htcbrk = (p_indoor.W_Node as W_InDoor).htcbrk;
                    htmci = (p_indoor.W_Node as W_InDoor).htmci;
                }
            }
            Manual2Port = p_indoor.Manual2Port;
        }
        /// <summary>
        /// Writes the values back onto p_indoor, which is dereferenced with no null check. Every
        /// field is overwritten, except the ht fields, which are only set in "HT" mode and only
        /// when non-empty, so blank values never clear what p_indoor already holds.
        /// </summary>
        public virtual void ApplyTo(P_InDoor p_indoor)
        {
            p_indoor.Addr = Addr;
            p_indoor.RMC1 = RMC1;
            p_indoor.RMC2 = RMC2;
            p_indoor.Manual2Port = Manual2Port;
            p_indoor.desc = desc;
            p_indoor.wrsign = wrsign;
            p_indoor.wrsign2 = wrsign2;
            p_indoor.wrmaster = wrmaster;
            p_indoor.wrmaster2 = wrmaster2;
            p_indoor.wrgrp = wrgrp;
            p_indoor.wrgrp2 = wrgrp2;
            p_indoor.wrgrpnum = wrgrpnum;
            p_indoor.wrgrpnum2 = wrgrpnum2;
            p_indoor.WIFI_RMC = wifirmc;
            p_indoor.mci = mci;
            p_indoor.cbrkName = cbrkName;
            p_indoor.cbrk = cbrk;
            if (p_indoor.DvmInDoor.idMode == "HT")
            {
                if (! string.IsNullOrEmpty(htcbrkName))
                    p_indoor.htcbrkName = htcbrkName;
                if (!string.IsNullOrEmpty(htcbrk))
                    p_indoor.htcbrk = htcbrk;
                if (!string.IsNullOrEmpty(htmci))
                    p_indoor.htmci = htmci;
            }
        }
        public override void ReadXml(System.Xml.Linq.XElement xElement)
        {
            base.ReadXml(xElement);
        }
        /// <summary>
        /// Builds the element from scratch in the given namespace, and only the attributes listed
        /// here are written.
        /// </summary>
        public override System.Xml.Linq.XElement WriteXml(System.Xml.Linq.XNamespace dvm)
        {
            // id, addr, rmc1 and rmc2 are always written, so an Addr of 0 appears as addr="0".
            var result = new System.Xml.Linq.XElement(dvm + "indoor",
                new System.Xml.Linq.XAttribute("id", ID),
                new System.Xml.Linq.XAttribute("addr", Addr),
                new System.Xml.Linq.XAttribute("rmc1", RMC1),
                new System.Xml.Linq.XAttribute("rmc2", RMC2));
            // Written only when true, so a missing manual2port attribute stands for false.
            if (Manual2Port)
                result.Add(new System.Xml.Linq.XAttribute("manual2port", Manual2Port));
            if (!string.IsNullOrEmpty(cbrk))
                result.Add(new System.Xml.Linq.XAttribute("cbrk", cbrk));
            if (!string.IsNullOrEmpty(mci))
                result.Add(new System.Xml.Linq.XAttribute("mci", mci));
            if (!string.IsNullOrEmpty(cbrkName))
                result.Add(new System.Xml.Linq.XAttribute("cbrkName", cbrkName));
            if (!string.IsNullOrEmpty(htcbrkName))
                result.Add(new System.Xml.Linq.XAttribute("htcbrkName", htcbrkName));
            if (!string.IsNullOrEmpty(htcbrk))
                result.Add(new System.Xml.Linq.XAttribute("htcbrk", htcbrk));
            if (!string.IsNullOrEmpty(htmci))
                result.Add(new System.Xml.Linq.XAttribute("htmci", htmci));
            if (!string.IsNullOrEmpty(desc))
                result.Add(new System.Xml.Linq.XAttribute("desc", desc));
            // heaterKit is always written, as lowercase "true" or "false".
            result.Add(new XAttribute("heaterKit", heaterKit ? "true" : "false"));
            result.Add(new System.Xml.Linq.XAttribute("wrmaster", wrmaster)); //WR master
            result.Add(new System.Xml.Linq.XAttribute("wrmaster2", wrmaster2)); //WR master 2
            if (!string.IsNullOrEmpty(wrgrp))
                result.Add(new System.Xml.Linq.XAttribute("wrgrp", wrgrp)); //WR Group1
            if (!string.IsNullOrEmpty(wrgrp2))
                result.Add(new System.Xml.Linq.XAttribute("wrgrp2", wrgrp2)); //WR Group2
            result.Add(new System.Xml.Linq.XAttribute("wrgrpnum", wrgrpnum)); //WR Group Num 1
            result.Add(new System.Xml.Linq.XAttribute("wrgrpnum2", wrgrpnum2)); //WR Group Num 2
            // A sign is dropped from the output when its remote string WR (or WR2 for wrsign2) is
            // empty, even if the sign itself is set.
            if (!string.IsNullOrEmpty(wrsign) && !string.IsNullOrEmpty( WR))
                result.Add(new System.Xml.Linq.XAttribute("wrsign", wrsign)); //WR Sign
            if (!string.IsNullOrEmpty(wrsign2) && !string.IsNullOrEmpty(WR2))
                result.Add(new System.Xml.Linq.XAttribute("wrsign2", wrsign2)); //WR Sign2
            if (!string.IsNullOrEmpty(wifirmc))
                result.Add(new XAttribute("wifirmc", wifirmc)); //WIFI RMC
            return result;
        }
    }
}
