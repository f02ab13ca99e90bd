/*
 * A wiring node for a piping material, where MCU and EEV kit nodes carry an address kept in step
 * with their piping node. Assigning P_Node copies the piping address in. A change to the Address
 * parameter is pushed back to the piping node in OnParameterChanged. The Address setter refuses
 * negative values and any value already used by another MCU or EEV kit wiring material, so both
 * directions go through the same check. Label and Block are chosen from the material's type.
 */
using Core.Documents;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Elravex.DVM.Presenters;
using Elravex.DVM.Services;
using System.Windows;
using Elravex.DVM.Datas;
using Elravex.DVM.Views;
using Elravex.DVM.CAD;

namespace Elravex.DVM.Models.Wiring
{
    [XElement()]
    public class W_Material : W_Node
    {
        public override P_Node P_Node
        {
            get
            {
                return base.P_Node;
            }
            set
            {
                base.P_Node = value;
                // Goes through the Address setter, so a duplicate or negative piping address is
                // not copied.
                if (value is P_EEVKit) Address = (value as P_EEVKit).Address;
                if (value is P_MCU) Address = (value as P_MCU).Address;
            }
        }
        /// <summary>
        /// Null when the piping node is not a P_Material.
        /// </summary>
        public Models.P_Material P_Material { get { return P_Node as Models.P_Material; } }

        public override string Label
        {
            get
            {
                // Only the eevkit, header and mcu types get a translated label; other types fall
                // back to the base label.
                if (DvmMaterial == null) return null;
                else if (DvmMaterial.Type == "eevkit") return StringService.TR("eevkit");
                else if (DvmMaterial.Type == "header") return StringService.TR("header");
                else if (DvmMaterial.Type == "mcu") return StringService.TR("mcu");
                else return base.Label;
            }
        }

        public override string Block
        {
            get
            {
                // With no material data the base block is used.
                if (DvmMaterial == null) return base.Block;
                else if (DvmMaterial.IsMCU) return "WR_MCU";
                else if (DvmMaterial.IsEEVKit) return "WR_EEVKIT";
                else return base.Block;
            }
        }

        /// <summary>
        /// Null when DvmData is not a DvmMaterial.
        /// </summary>
        public DvmMaterial DvmMaterial { get { return DvmData as DvmMaterial; } set { DvmData = value; } }


        #region XProperties
        public int Address
        {
            // -1 when no address has been stored.
            get { return Params.GetInteger("Address", -1); }
            set
            {
                // A negative value is ignored, so the stored address cannot be reset to -1 through
                // this setter.
                if (value < 0) return;
                // Only other materials whose piping node is an MCU or EEV kit are compared: if one
                // already has 3, setting 3 shows the message and the old address stays.
                var e = Document.Elements.OfType<W_Material>().Where(o_ => { if (o_.P_Material is P_MCU || o_.P_Material is P_EEVKit) { return o_ != this && o_.Address == value; } return false; }).FirstOrDefault();
                if (e != null)
                {
                    ShowDuplicatedAddress();
                    return;
                }
                Params.SetInteger("Address", value);
            }
        }

        // In a method of its own, so that setting an address (WireLayout.Reset) runs where WPF is
        // missing (Mono).
        static void ShowDuplicatedAddress()
        {
            MessageBox.Show(StringService.TR("duplicated_addr"));
        }

        public override List<XProperty> GetXProperties()
        {
            var props = base.GetXProperties();
            // Both properties sit under the InDoor category; editing the number goes through the
            // Address setter and its checks.
            var x = new XIntProperty() { Source = this, SourceProperty = "Address", Category = "InDoor", Label = StringService.TR("number"), GetValue = src => Address, SetValue = (src, val_) => Address = val_ };
            props.Add(x);
            var d = new XStringProperty { Category="InDoor" ,Label = StringService.TR("TEXT"), Source = this, SourceProperty = "desc", GetValue = src_ => desc, SetValue = (src_, v_) => desc = v_ };
            props.Add(d);
            return props;
        }

        protected override void OnParameterChanged(Parameter pram)
        {
            // Only the Address parameter is copied to an EEV kit or MCU piping node; the base
            // handler runs for every parameter.
            if (pram.Name == "Address")
            {
                if ((P_Node is P_EEVKit)) (P_Node as P_EEVKit).Address = Address;
                if ((P_Node is P_MCU)) (P_Node as P_MCU).Address = Address;
            }
            base.OnParameterChanged(pram);
        }

        #endregion
    }
}
