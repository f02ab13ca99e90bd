/*
 * Wiring node for an indoor ventilation unit that carries up to three signal addresses, each with
 * two remote controller codes. Every value is read from the node's parameters and falls back to
 * the bound unit data until one is stored. Address setters refuse negative values and any address
 * that HasSameAddr finds on another indoor node in the document. Assigning P_Node copies the extra
 * values from a ventilation pipe node, and OnParameterChanged copies each one back when it
 * changes, so both diagrams hold the same numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Core.Documents;
using Core.Views;
using Core.Views.Presenters;
using Elravex.DVM.CAD;
using Elravex.DVM.Datas;
using Elravex.DVM.Presenters;
using Elravex.DVM.Services;

namespace Elravex.DVM.Models.Wiring
{
    [XElement]
    public class W_DoasInDoor : W_InDoor
    {
        #region 속성

        /// <summary>
        /// Null when the bound data is not a ventilation unit; the defaults below then fail.
        /// </summary>
        public DvmDoasInDoor DvmDoasInDoor { get { return DvmInDoor as DvmDoasInDoor; } }

        /// <summary>배관 레이블의 주소부를 가져오거나 설정한다</summary>
        public override int Addr
        {
            // Falls back to the data's Num1 until a value is stored.
            get { return Params.GetInteger("Addr", DvmDoasInDoor.Num1); }
            set
            {
                // Negative or already-used addresses are ignored without notice. Callers that need
                // feedback must check first, as the property editor does.
                if (value < 0) return;

                // HasSameAddr also compares against Addr2 and Addr3 of other ventilation nodes, so
                // a primary address cannot reuse another unit's secondary one.
                if (HasSameAddr(value))
                {
                    return;
                }

                Params.SetInteger("Addr", value);
            }
        }

        /// <summary>RMC(1)</summary>
        public override int RMC1
        {
            // Clamped to at least 0 because the value indexes the hex lists in the property
            // editor.
            get { return Math.Max(0, Params.GetInteger("RMC1", DvmInDoor.RMC1)); }
            set
            {
                if (RMC1 < 0) return;
                Params.SetInteger("RMC1", value);
            }
        }

        /// <summary>RMC(2)</summary>
        public override int RMC2
        {
            // Example: a stored -3 reads as 0; with nothing stored, the unit data's RMC2 is used.
            get { return Math.Max(0, Params.GetInteger("RMC2", DvmInDoor.RMC2)); }
            set
            {
                if (RMC2 < 0) return;
                Params.SetInteger("RMC2", value);
            }
        }

        /// <summary>배관 레이블의 주소부를 가져오거나 설정한다</summary>
        public int Addr2
        {
            // Defaults to Num2 of the unit data; if that is negative, GetXProperties hides the
            // whole Number 2 group.
            get { return Params.GetInteger("Addr2", DvmDoasInDoor.Num2); }
            set
            {
                if (value < 0) return;

                // Same check as Addr, so Addr2 may not equal any other indoor node's primary or
                // extra address.
                if (HasSameAddr(value))
                {
                    return;
                }

                Params.SetInteger("Addr2", value);
            }
        }

        /// <summary>RMC(1)</summary>
        public int RMC3
        {
            // RMC3 and RMC4 belong to Addr2, and RMC5 and RMC6 to Addr3, as the editor groups in
            // GetXProperties pair them.
            get { return Math.Max(0, Params.GetInteger("RMC3", DvmDoasInDoor.RMC3)); }
            set
            {
                if (RMC3 < 0) return;
                Params.SetInteger("RMC3", value);
            }
        }

        /// <summary>RMC(2)</summary>
        public int RMC4
        {
            get { return Math.Max(0, Params.GetInteger("RMC4", DvmDoasInDoor.RMC4)); }
            set
            {
                if (RMC4 < 0) return;
                Params.SetInteger("RMC4", value);
            }
        }

        /// <summary>배관 레이블의 주소부를 가져오거나 설정한다</summary>
        public int Addr3
        {
            // Defaults to Num3 of the unit data; a negative value hides the Number 3 group.
            get { return Params.GetInteger("Addr3", DvmDoasInDoor.Num3); }
            set
            {
                if (value < 0) return;

                if (HasSameAddr(value))
                {
                    return;
                }

                Params.SetInteger("Addr3", value);
            }
        }

        /// <summary>RMC(1)</summary>
        public int RMC5
        {
            // Same clamping as RMC3: a stored negative reads as 0.
            get { return Math.Max(0, Params.GetInteger("RMC5", DvmDoasInDoor.RMC5)); }
            set
            {
                if (RMC5 < 0) return;
                Params.SetInteger("RMC5", value);
            }
        }

        /// <summary>RMC(2)</summary>
        public int RMC6
        {
            get { return Math.Max(0, Params.GetInteger("RMC6", DvmDoasInDoor.RMC6)); }
            set
            {
                if (RMC6 < 0) return;
                Params.SetInteger("RMC6", value);
            }
        }

        /// <summary>
        /// Copies the second and third addresses and their codes from a ventilation pipe node. Each
        /// address assignment still runs the duplicate check.
        /// </summary>
        public override P_Node P_Node
        {
            get
            {
                return base.P_Node;
            }

            set
            {
                base.P_Node = value;

                // Any other node type leaves the extra addresses and codes at their current
                // values.
                if(value is P_DoasInDoor)
                {
                    P_DoasInDoor P = value as P_DoasInDoor;
                    // If the pipe node's address is negative or already used, the assignment is
                    // dropped and the wiring node keeps its previous Addr2 or Addr3.
                    Addr2 = P.Addr2;
                    Addr3 = P.Addr3;
                    RMC3 = P.RMC3;
                    RMC4 = P.RMC4;
                    RMC5 = P.RMC5;
                    RMC6 = P.RMC6;
                }
            }
        }
        #endregion
        #region 함수

        /// <summary>파라미터가 바뀌었을 때 호출된다</summary>
        protected override void OnParameterChanged(Parameter pram)
        {
            // The base handler runs first. Then a change to one of the six extra values is copied
            // to the pipe node by parameter name; all other names only reach the base handler.
            base.OnParameterChanged(pram);
            if (P_Node is P_DoasInDoor)
            {
                // Only a ventilation pipe node carries the extra addresses and codes.
                P_DoasInDoor P = P_Node as P_DoasInDoor;

                // A change named Addr2 copies the value now held here, after any clamping or
                // default, to the pipe node.
                if (pram.Name == "Addr2")
                {
                    P.Addr2 = Addr2;
                }
                if (pram.Name == "Addr3")
                {
                    P.Addr3 = Addr3;
                }
                if (pram.Name == "RMC3")
                {
                    P.RMC3 = RMC3;
                }
                if (pram.Name == "RMC4")
                {
                    P.RMC4 = RMC4;
                }
                if (pram.Name == "RMC5")
                {
                    P.RMC5 = RMC5;
                }
                if (pram.Name == "RMC6")
                {
                    P.RMC6 = RMC6;
                }
            }
        }

        /// <summary>어떤 주소가 이미 사용되고 있는지 검사한다</summary>
        public override bool HasSameAddr(int adddr)
        {
            // Scans every indoor wiring node in the document except this one. A match on its
            // primary address, or on Addr2 or Addr3 of a ventilation node, counts as used.
            // Example: another ventilation node with Addr3 = 7 makes HasSameAddr(7) true.
            return Document.Elements.OfType<W_InDoor>().Where(o_ =>
                {
                    // Excluding this node means its own addresses never count as clashes, so
                    // setting an address back to its current value succeeds.
                    if (o_ == this) return false;
                    if (o_.Addr == adddr) return true;

                    var doas = o_ as W_DoasInDoor;

                    if (doas != null)
                    {
                        return doas.Addr2 == adddr || doas.Addr3 == adddr;
                    }

                    return false;
                }).FirstOrDefault() != null;
        }

        public override List<XProperty> GetXProperties()
        {
            // The extra groups are appended after the base list, so the primary address fields
            // keep their place.
            List<XProperty> properties = base.GetXProperties();
            // Each extra address gets its own group holding the address and its two codes.
            string GROUP1 = "Number 2", GROUP2 = "Number 3";

            XIntProperty baseAddrProperty2 = new XIntProperty()
            {
                Source = this,
                SourceProperty = "Addr2",
                Category = "InDoor",
                Group = GROUP1,
                Label = StringService.TR("number"),
                GetValue = src =>
                {
                    return Addr2;
                },
                SetValue = (src, val_) =>
                {
                    // Negative input shows the same duplicate-address message as a real clash.
                    if (val_ < 0)
                        MessageBox.Show(StringService.TR("duplicated_addr"));
                    else if (HasSameAddr(val_))
                        MessageBox.Show(StringService.TR("duplicated_addr"));
                    else
                        Addr2 = val_;
                }
            };
            // Mirrors the Addr2 editor for the third address, with the same negative and duplicate
            // checks.
            XIntProperty baseAddrProperty3 = new XIntProperty()
            {
                Source = this,
                SourceProperty = "Addr3",
                Category = "InDoor",
                Group = GROUP2,
                Label = StringService.TR("number"),
                GetValue = src =>
                {
                    return Addr3;
                },
                SetValue = (src, val_) =>
                {
                    if (val_ < 0)
                        MessageBox.Show(StringService.TR("duplicated_addr"));
                    else if (HasSameAddr(val_))
                        MessageBox.Show(StringService.TR("duplicated_addr"));
                    else
                        Addr3 = val_;
				}
            };
            // Shows RMC3 as uppercase hexadecimal. The chosen text is turned back into its index
            // in s_haxa_numbers; text not found there gives -1, which Math.Max raises to 0.
            XComboboxProperty rmc1Property2 = new XComboboxProperty
            {
                Category = "InDoor",
                Label = StringService.TR("RMC(1)"),
                Group = GROUP1,
                Source = this,
                Items = s_rcm1_numbers,
                SourceProperty = "RMC3",
                GetValue = src => string.Format("{0:X}", RMC3),
                SetValue = (src, val_) => RMC3 = Math.Max(0, s_haxa_numbers.IndexOf(val_))
            };
            // Displays the code by indexing s_haxa_numbers with RMC4, which the getter keeps at 0
            // or more.
            XComboboxProperty rmc2Property2 = new XComboboxProperty
            {
                Category = "InDoor",
                Label = StringService.TR("RMC(2)"),
                Group = GROUP1,
                Source = this,
                Items = s_haxa_numbers,
                SourceProperty = "RMC4",
                GetValue = src => s_haxa_numbers[RMC4],
                SetValue = (src, val_) => RMC4 = Math.Max(0, s_haxa_numbers.IndexOf(val_))
            };
            // Same pair of code editors as for Number 2, bound to RMC5 and RMC6 in the Number 3
            // group.
            XComboboxProperty rmc1Property3 = new XComboboxProperty
            {
                Category = "InDoor",
                Label = StringService.TR("RMC(1)"),
                Group = GROUP2,
                Source = this,
                Items = s_rcm1_numbers,
                SourceProperty = "RMC5",
                GetValue = src => string.Format("{0:X}", RMC5),
                SetValue = (src, val_) => RMC5 = Math.Max(0, s_haxa_numbers.IndexOf(val_))
            };
            XComboboxProperty rmc2Property3 = new XComboboxProperty
            {
                Category = "InDoor",
                Label = StringService.TR("RMC(2)"),
                Group = GROUP2,
                Source = this,
                Items = s_haxa_numbers,
                SourceProperty = "RMC6",
                GetValue = src => s_haxa_numbers[RMC6],
                SetValue = (src, val_) => RMC6 = Math.Max(0, s_haxa_numbers.IndexOf(val_))
            };

            // An address group is offered only when its address is 0 or more, so a negative
            // default hides it.
            if (Addr2 >= 0)
            {
                properties.Add(baseAddrProperty2);
                properties.Add(rmc1Property2);
                properties.Add(rmc2Property2);
            }
            // Checked separately from Addr2, so the third group can show while the second is
            // hidden.
            if (Addr3 >= 0)
            {
                properties.Add(baseAddrProperty3);
                properties.Add(rmc1Property3);
                properties.Add(rmc2Property3);
            }

            // Returns the base properties plus zero, three or six extra entries.
            return properties;
        }
        #endregion
    }
}
