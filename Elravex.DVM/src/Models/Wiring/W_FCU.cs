/*
 * Wiring element that passes its address and two RMC numbers through to the linked P_FCU piping
 * node and exposes them as editable properties. GetXProperties extends the base list with an
 * address field and two combobox fields. The address field refuses negative values and values
 * already used by another W_FCU in the document, showing a message instead of saving. The combobox
 * fields convert between the stored integers and entries of W_InDoor's shared number lists.
 */
using Core.Documents;
using Elravex.DVM.Models.Piping;
using Elravex.DVM.Datas;
using Elravex.DVM.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Elravex.DVM.Models.Wiring
{
    [XElement]
    public class W_FCU : W_Node
    {
        public DvmFCU DvmFCU { get => DvmData as DvmFCU; set => DvmData = value; }

        public W_Remote Remote { get => this.GetChild<W_Remote>(); }
        public P_FCU P_FCU { get => P_Node as P_FCU; set => P_Node = value; }

        /// <summary>
        /// These three pass straight through to P_FCU, so P_Node must be a P_FCU before any of them
        /// is read or written.
        /// </summary>
        public int Addr { get => P_FCU.Addr; set => P_FCU.Addr = value; }
        public int RMC1 { get => P_FCU.RMC1; set => P_FCU.RMC1 = value; }
        public int RMC2 { get => P_FCU.RMC2; set => P_FCU.RMC2 = value; }

        public override string Label { get => StringService.TR("FCU"); }

        public override List<XProperty> GetXProperties()
        {
            var props = base.GetXProperties();

            var prop_addr = new XIntProperty()
            {
                Source = this,
                SourceProperty = "Addr",
                Category = "FCU",
                Label = StringService.TR("number"),
                GetValue = src => Addr,
                SetValue = (src, val_) =>
                {
                    // A negative entry gets the same message as a duplicate and leaves Addr
                    // unchanged.
                    if (val_ < 0)
                    {
                        MessageBox.Show(StringService.TR("duplicated_addr"));
                        return;
                    }
                    // Checks every other W_FCU in the document; for example, if another already
                    // has Addr 3, entering 3 shows the message and keeps the old value.
                    var otherFcu = Document.Elements.OfType<W_FCU>().Where(o_ => o_ != this && o_.Addr == val_).FirstOrDefault();
                    if (null != otherFcu)
                    {
                        MessageBox.Show(StringService.TR("duplicated_addr"));
                        return;
                    }

                    Addr = val_;
                },
            };
            var prop_rmc1 = new XComboboxProperty
            {
                Category = "FCU",
                Label = StringService.TR("RMC(1)"),
                Source = this,
                Items = W_InDoor.s_rcm1_numbers,
                SourceProperty = "RMC1",
                GetValue = src => $"{RMC1:X}",
                SetValue = (src, val_) => RMC1 = Math.Max(0, W_InDoor.s_haxa_numbers.IndexOf(val_)),
            };
            var prop_rmc2 = new XComboboxProperty
            {
                Category = "FCU",
                Label = StringService.TR("RMC(2)"),
                Source = this,
                Items = W_InDoor.s_haxa_numbers,
                SourceProperty = "RMC2",
                GetValue = src => W_InDoor.s_haxa_numbers[RMC2],
                SetValue = (src, val_) => RMC2 = Math.Max(0, W_InDoor.s_haxa_numbers.IndexOf(val_)),
            };
            var prop_desc = new XStringProperty()
            {
                Category = "FCU",
                Label = StringService.TR("TEXT"),
                Source = this,
                SourceProperty = "desc",
                GetValue = src_ => desc,
                SetValue = (src_, v_) => desc = v_,
            };


            props.Add(prop_addr);
            props.Add(prop_rmc1);
            props.Add(prop_rmc2);

            return props;
        }
    }
}
