/*
 * Converts a DOAS indoor piping model into a serializable data object, pushes the data back onto a
 * model, and writes it as an "indoor" XML element. The constructor takes Num2 and Num3 from the
 * model's DvmData, copies the base fields, then copies the address, RMC and breaker values from
 * the wiring node when that node is a W_DoasInDoor. ApplyTo writes the same values back onto a
 * P_DoasInDoor. WriteXml emits them, writing -1 for the second or third address group when Num2 or
 * Num3 is negative.
 */
using System;
using System.Xml.Linq;
using Elravex.DVM.Models;

namespace Elravex.DVM.Datas.PipingLayout
{
    public class Dvm_P_DoasIndoor : Dvm_P_Indoor
    {
        /// <summary>
        /// Addr2 with RMC3/RMC4 and Addr3 with RMC5/RMC6 form the second and third address groups
        /// beside the base Addr/RMC1/RMC2; each DvmProperty tag matches the attribute name WriteXml
        /// writes.
        /// </summary>
        [DvmProperty(Tag = "addr2")]
        public Int32 Addr2 { get; set; }
        [DvmProperty(Tag = "rmc3")]
        public Int32 RMC3 { get; set; }
        [DvmProperty(Tag = "rmc4")]
        public Int32 RMC4 { get; set; }
        [DvmProperty(Tag = "addr3")]
        public Int32 Addr3 { get; set; }
        [DvmProperty(Tag = "rmc5")]
        public Int32 RMC5 { get; set; }
        [DvmProperty(Tag = "rmc6")]
        public Int32 RMC6 { get; set; }

        /// <summary>
        /// Num2 and Num3 have no DvmProperty tag and are never written as attributes; WriteXml only
        /// checks their sign to decide whether the matching address group is written or replaced by
        /// -1.
        /// </summary>
        public int Num2 { get; set; }
        public int Num3 { get; set; }

        public Dvm_P_DoasIndoor()
        {
        }

        public Dvm_P_DoasIndoor(Elravex.DVM.Models.P_DoasInDoor p_indoor)
        {
            // A null model leaves every property at its default, the same as the parameterless
            // constructor.
            if (p_indoor == null) return;
            // When DvmData is not a DvmDoasInDoor, both counts become -1, so WriteXml later writes
            // -1 for both extra groups.
            Num2 = p_indoor.DvmData is DvmDoasInDoor ? (p_indoor.DvmData as DvmDoasInDoor).Num2 : -1;
            Num3 = p_indoor.DvmData is DvmDoasInDoor ? (p_indoor.DvmData as DvmDoasInDoor).Num3 : -1;

            base.CopyFrom(p_indoor.DvmData);
            base.desc = p_indoor.desc;

            // Address, RMC and breaker values are copied only from a DOAS wiring node; for any
            // other node they stay as base.CopyFrom left them.
            if (p_indoor.W_Node is Elravex.DVM.Models.Wiring.W_DoasInDoor)
            {
                Elravex.DVM.Models.Wiring.W_DoasInDoor w_doas = p_indoor.W_Node as Elravex.DVM.Models.Wiring.W_DoasInDoor;
                this.Addr = w_doas.Addr;
                this.RMC1 = w_doas.RMC1;
                this.RMC2 = w_doas.RMC2;

                this.Addr2 = w_doas.Addr2;
                this.RMC3 = w_doas.RMC3;
                this.RMC4 = w_doas.RMC4;

                this.Addr3 = w_doas.Addr3;
                this.RMC5 = w_doas.RMC5;
                this.RMC6 = w_doas.RMC6;

                // cbrkName, cbrk and mci are read through the node's W_InDoor view.
                base.cbrkName = (p_indoor.W_Node as Elravex.DVM.Models.Wiring.W_InDoor).cbrkName;
                base.cbrk = (p_indoor.W_Node as Elravex.DVM.Models.Wiring.W_InDoor).cbrk;
                base.mci = (p_indoor.W_Node as Elravex.DVM.Models.Wiring.W_InDoor).mci;

                // The ht-prefixed fields are copied only when idMode is "HT"; in any other mode
                // they keep what base.CopyFrom set.
                if (p_indoor.DvmInDoor.idMode == "HT")
                {
                    base.htcbrkName = (p_indoor.W_Node as Elravex.DVM.Models.Wiring.W_InDoor).htcbrkName;
                    base.htcbrk = (p_indoor.W_Node as Elravex.DVM.Models.Wiring.W_InDoor).htcbrk;
                    base.htmci = (p_indoor.W_Node as Elravex.DVM.Models.Wiring.W_InDoor).htmci;
                }
            }
            // Manual2Port is copied whatever type the wiring node has.
            this.Manual2Port = p_indoor.Manual2Port;
        }

        public override void ApplyTo(P_InDoor p_indoor)
        {
            // A model that is not a P_DoasInDoor goes to the base ApplyTo, so the second and third
            // address groups are not written.
            Elravex.DVM.Models.P_DoasInDoor doas_indoor = p_indoor as Elravex.DVM.Models.P_DoasInDoor;
            if (doas_indoor == null)
            {
                base.ApplyTo(p_indoor);
                return;
            }
            doas_indoor.Addr = this.Addr;
            doas_indoor.RMC1 = this.RMC1;
            doas_indoor.RMC2 = this.RMC2;

            doas_indoor.Addr2 = this.Addr2;
            doas_indoor.RMC3 = this.RMC3;
            doas_indoor.RMC4 = this.RMC4;

            doas_indoor.Addr3 = this.Addr3;
            doas_indoor.RMC5 = this.RMC5;
            doas_indoor.RMC6 = this.RMC6;
            doas_indoor.Manual2Port = this.Manual2Port;

            doas_indoor.desc = this.desc;
            doas_indoor.cbrkName = this.cbrkName;
            doas_indoor.cbrk = this.cbrk;
            doas_indoor.mci = this.mci;

            // In HT mode a null or empty ht value never clears the model's value, and only
            // non-empty values overwrite it; outside HT mode the model's ht fields are left
            // untouched.
            if (doas_indoor.DvmInDoor.idMode == "HT")
            {
                if (!string.IsNullOrEmpty(this.htcbrkName)) doas_indoor.htcbrkName = this.htcbrkName;
                if (!string.IsNullOrEmpty(this.htcbrk)) doas_indoor.htcbrk = this.htcbrk;
                if (!string.IsNullOrEmpty(this.htmci)) doas_indoor.htmci = this.htmci;
            }
        }

        public override XElement WriteXml(XNamespace dvm)
        {
            // Example: with Num2 = 1 and Num3 = -1, addr2, rmc3 and rmc4 come from the properties,
            // while addr3, rmc5 and rmc6 are written as -1 whatever they hold.
            XElement xElement = new XElement(dvm + "indoor",
                new XAttribute("id", this.ID),
                new XAttribute("addr", this.Addr),
                new XAttribute("rmc1", this.RMC1),
                new XAttribute("rmc2", this.RMC2),
                new XAttribute("addr2", Num2 < 0 ? -1 : this.Addr2),
                new XAttribute("rmc3", Num2 < 0 ? -1 : this.RMC3),
                new XAttribute("rmc4", Num2 < 0 ? -1 : this.RMC4),
                new XAttribute("addr3", Num3 < 0 ? -1 : this.Addr3),
                new XAttribute("rmc5", Num3 < 0 ? -1 : this.RMC5),
                new XAttribute("rmc6", Num3 < 0 ? -1 : this.RMC6));

            // Optional attributes are added only when set: manual2port only when true and each
            // string only when non-empty, so a reader must treat a missing attribute as false or
            // empty.
            if (this.Manual2Port) xElement.Add(new XAttribute("manual2port", this.Manual2Port));
            if (!string.IsNullOrEmpty(this.cbrk)) xElement.Add(new XAttribute("cbrk", this.cbrk));
            if (!string.IsNullOrEmpty(this.mci)) xElement.Add(new XAttribute("mci", this.mci));
            if (!string.IsNullOrEmpty(this.cbrkName)) xElement.Add(new XAttribute("cbrkName", this.cbrkName));
            if (!string.IsNullOrEmpty(this.htcbrkName)) xElement.Add(new XAttribute("htcbrkName", this.htcbrkName));
            if (!string.IsNullOrEmpty(this.htcbrk)) xElement.Add(new XAttribute("htcbrk", this.htcbrk));
            if (!string.IsNullOrEmpty(this.htmci)) xElement.Add(new XAttribute("htmci", this.htmci));
            if (!string.IsNullOrEmpty(this.desc)) xElement.Add(new XAttribute("desc", this.desc));

            return xElement;
        }
    }
}
