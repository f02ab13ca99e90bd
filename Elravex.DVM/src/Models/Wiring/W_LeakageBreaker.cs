/*
 * Models a leakage breaker node in the wiring document that keeps no breaker name, capacity or
 * drive current of its own. The cbrkName, cbrk and mci properties send each read and write to the
 * element that holds the data. That element is the MCU material, the outdoor unit reached over the
 * outgoing power line or the document's OutDoor element, the indoor units sharing its HT_NUMBER,
 * or the outdoor unit's indoor-default fields. Every routed getter and setter picks its branch in
 * the same order: MCU first, then IsInDoor, then a positive HT_NUMBER. GetXProperties exposes the
 * three routed properties to the property editor under the Breaker category.
 */
using Core.Documents;
using Elravex.DVM.Services;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Elravex.DVM.Models.Wiring
{
    [XElement]
    public class W_LeakageBreaker : W_Node
    {
        /// <summary>
        /// True when the breaker sits on the indoor side; false sends every routed property to an
        /// outdoor unit.
        /// </summary>
        private bool m_IsInDoor;
        /// <summary>
        /// When set, this material takes priority over every other branch: getters read cbrkName
        /// and mci from its DvmMaterial, cbrk returns an empty string, and all setters drop the
        /// value.
        /// </summary>
        private W_Material m_MCU;
        private String m_Power;
        /// <summary>
        /// Groups indoor units by their own HT_NUMBER; only values above zero select the
        /// indoor-unit branch in the routed properties.
        /// </summary>
        private int m_HT_NUMBER;

        /// <summary>
        /// Label of the circuit breaker
        /// </summary>
        public override string Label
        {
            get
            {
                return StringService.TR("Leakage breaker");
            }
        }

        /// <summary>
        /// The powerline from circuit breaker to outdoor
        /// </summary>
        public W_PowerLine Out_PowerLine
        {
            get
            {
                // Takes the first power line whose From parameter refers to this breaker; null
                // when no line does.
                return this.GetElementsReferThisWithParam<W_PowerLine>("From").FirstOrDefault();
            }
        }

        /// <summary>
        /// The powerline from indoor to circuit breaker
        /// </summary>
        public W_PowerLine In_PowerLine
        {
            get
            {
                // Takes the first power line whose To parameter refers to this breaker; null when
                // no line does.
                return this.GetElementsReferThisWithParam<W_PowerLine>("To").FirstOrDefault();
            }
        }

        /// <summary>
        /// Indoor flag
        /// </summary>
        public bool IsInDoor { get => m_IsInDoor; set => m_IsInDoor = value; }

        /// <summary>
        /// MCU
        /// </summary>
        public W_Material MCU { get => m_MCU; set => m_MCU = value; }

        /// <summary>
        /// Power
        /// </summary>
        public string Power { get => m_Power; set => m_Power = value; }

        /// <summary>
        ///  OutDoor
        /// </summary>
        public W_OutDoor OutDoor => this.Document.Element<W_OutDoor>("OutDoor");

        /// <summary>
        /// HT number
        /// </summary>
        public int HT_NUMBER { get => m_HT_NUMBER; set => m_HT_NUMBER = value; }

        /// <summary>
        /// Breaker name
        /// </summary>
        public string cbrkName
        {
            get
            {
                // The same chain of checks appears in every routed getter and setter; changing its
                // order in one place but not the others would make reads and writes target
                // different elements.
                if (MCU != null)
                {
                    return MCU.DvmMaterial.cbrkName;
                }
                else if (!IsInDoor)//리크브레이커가 실외기에 있는 경우
                {
                    // Prefers the outdoor unit at the far end of the outgoing line, and falls back
                    // to the document's element named OutDoor when there is no line or its target
                    // is not an outdoor unit.
                    var Outdoor = Out_PowerLine?.To as W_OutDoor ?? OutDoor;
                    return Outdoor.cbrkName;
                }
                else if (HT_NUMBER > 0)//리크브레이커가 실내기에 있는 경우
                {
                    // Indoor units are matched on equal HT_NUMBER, and the list is rebuilt from
                    // all document elements on every access.
                    var Indoorlist = this.Document.AllElements.OfType<W_InDoor>().Where(o_ => o_.HT_NUMBER == this.HT_NUMBER).ToList();
                    if (Indoorlist.Count == 0) return null;
                    // Only the first matching unit is read, because the setter writes the same
                    // value to each of them; an empty htcbrkName falls back to the outdoor unit's
                    // indoor default.
                    var indoor = Indoorlist[0];
                    string res = indoor.htcbrkName;
                    if (!string.IsNullOrEmpty(res))
                        return res;
                    else
                        return OutDoor.idcbrkName;
                }
                else
                {
                    return OutDoor.idcbrkName;
                }


            }
            set
            {
                // With an MCU assigned the value is discarded, so edits made through the property
                // editor have no effect.
                if (MCU != null) { }
                else if (!IsInDoor)//리크브레이커가 실외기에 있는 경우
                {
                    var Outdoor = Out_PowerLine?.To as W_OutDoor ?? OutDoor;
                    Outdoor.cbrkName = value;
                }
                else if (HT_NUMBER > 0)//리크브레이커가 실내기에 있는 경우
                {
                    // Writes go to every indoor unit with this HT_NUMBER, which keeps them equal
                    // for the getter that reads only the first; with no match nothing is stored.
                    var Indoorlist = this.Document.AllElements.OfType<W_InDoor>().Where(o_ => o_.HT_NUMBER == this.HT_NUMBER).ToList();
                    if (Indoorlist.Count == 0)
                        ;
                    else
                        for (int i = 0; i < Indoorlist.Count; i++)
                            Indoorlist[i].htcbrkName = value;
                }
                else
                {
                    OutDoor.idcbrkName = value;
                }
            }
        }

        /// <summary>
        /// Operation  breaker
        /// </summary>
        public string cbrk
        {
            get
            {
                if (MCU != null)
                {
                    // Unlike cbrkName and mci, capacity is not read from the MCU material; an
                    // empty string is returned instead.
                    return "";
                }
                else if (!IsInDoor)//리크브레이커가 실외기에 있는 경우
                {
                    var Outdoor = Out_PowerLine?.To as W_OutDoor ?? OutDoor;
                    return Outdoor.cbrk;
                }
                else if (HT_NUMBER > 0)//리크브레이커가 실내기에 있는 경우
                {
                    var Indoorlist = this.Document.AllElements.OfType<W_InDoor>().Where(o_ => o_.HT_NUMBER == this.HT_NUMBER).ToList();
                    if (Indoorlist.Count == 0) return null;
                    var indoor = Indoorlist[0];
                    string res = indoor.htcbrk;
                    if (!string.IsNullOrEmpty(res))
                        return res;
                    else
                        return OutDoor.idcbrk;
                }
                else
                {
                    return OutDoor.idcbrk;
                }
            }
            set
            {
                if (MCU != null) { }
                else if (!IsInDoor)//리크브레이커가 실외기에 있는 경우
                {
                    var Outdoor = Out_PowerLine?.To as W_OutDoor ?? OutDoor;
                    Outdoor.cbrk = value;
                }
                else if (HT_NUMBER > 0)//리크브레이커가 실내기에 있는 경우
                {
                    var Indoorlist = this.Document.AllElements.OfType<W_InDoor>().Where(o_ => o_.HT_NUMBER == this.HT_NUMBER).ToList();
                    if (Indoorlist.Count == 0)
                        ;
                    else
                        for (int i = 0; i < Indoorlist.Count; i++)
                            Indoorlist[i].htcbrk = value;
                }
                else
                {
                    OutDoor.idcbrk = value;
                }
            }
        }

        /// <summary>
        /// Drive current
        /// </summary>
        public string mci
        {
            get
            {
                if (MCU != null)
                {
                    return MCU.DvmMaterial.mci;
                }
                else if (!IsInDoor)//리크브레이커가 실외기에 있는 경우
                {
                    var Outdoor = Out_PowerLine?.To as W_OutDoor ?? OutDoor;
                    return Outdoor.mci;
                }
                else if (HT_NUMBER > 0)//리크브레이커가 실내기에 있는 경우
                {
                    var Indoorlist = this.Document.AllElements.OfType<W_InDoor>().Where(o_ => o_.HT_NUMBER == this.HT_NUMBER).ToList();
                    if (Indoorlist.Count == 0) return null;
                    var indoor = Indoorlist[0];
                    string res = indoor.htmci;
                    if (!string.IsNullOrEmpty(res))
                        return res;
                    else
                    {
                        // With no explicit htmci, the drive current is the sum of mci_value over
                        // all matching units plus the first unit's mci_unit; for values 1.5 and
                        // 2.0 with unit A this yields 3.5A. The number is formatted with the
                        // current culture.
                        double sum = Indoorlist.Sum(o_ => o_.mci_value);
                        return string.Format("{0}{1}", sum, Indoorlist[0].mci_unit);
                    }
                }
                else
                {
                    return OutDoor.idmci;
                }
            }
            set
            {
                if (MCU != null) { }
                else if (!IsInDoor)//리크브레이커가 실외기에 있는 경우
                {
                    var Outdoor = Out_PowerLine?.To as W_OutDoor ?? OutDoor;
                    Outdoor.mci = value;
                }
                else if (HT_NUMBER > 0)//리크브레이커가 실내기에 있는 경우
                {
                    var Indoorlist = this.Document.AllElements.OfType<W_InDoor>().Where(o_ => o_.HT_NUMBER == this.HT_NUMBER).ToList();
                    if (Indoorlist.Count == 0)
                        ;
                    else
                        for (int i = 0; i < Indoorlist.Count; i++)
                            Indoorlist[i].htmci = value;
                }
                else
                {
                    OutDoor.idmci = value;
                }
            }
        }

        /// <summary>
        /// HT 터미널에 연결 된 실내기 리스트
        /// </summary>
        public List<W_InDoor> HT_INDOORS
        {
            get
            {
                // Outdoor-side breakers belong to no HT group, so a new empty list is returned.
                // For indoor breakers HT_NUMBER is matched as it stands, including zero.
                if (!IsInDoor) return new List<W_InDoor>();
                var Indoorlist = this.Document.AllElements.OfType<W_InDoor>().Where(o_ => o_.HT_NUMBER == this.HT_NUMBER).ToList();
                return Indoorlist;
            }
        }


        #region Override methods
        public override List<XProperty> GetXProperties()
        {
            List<XProperty> res = new List<XProperty>();
            // GetValue and SetValue go through this class's routed properties, so the editor reads
            // and writes wherever the breaker's current location points. Source and SourceProperty
            // name the outdoor element and one of its fields.
            XStringProperty p1 = new XStringProperty()
            {
                Category = "Breaker",
                Source = OutDoor,
                SourceProperty = "idcbrkName",
                Label = StringService.TR("breaker name"),
                GetValue = p_ => this.cbrkName,
                SetValue = (p_, v_) => this.cbrkName = v_
            };
            XStringProperty p2 = new XStringProperty()
            {
                Category = "Breaker",
                Source = OutDoor,
                SourceProperty = "idcbrk",
                Label = StringService.TR("breaker capacity"),
                GetValue = p_ => this.cbrk,
                SetValue = (p_, v_) => this.cbrk = v_
            };
            XStringProperty p3 = new XStringProperty()
            {
                Category = "Breaker",
                Source = OutDoor,
                SourceProperty = "mci",
                Label = StringService.TR("driving current"),
                GetValue = p_ => this.mci,
                SetValue = (p_, v_) => this.mci = v_
            };
            res.Add(p1);
            res.Add(p2);
            res.Add(p3);
            return res;
        }

        /// <summary>
        /// Only forwards to the base handler; the routed properties cache nothing that would need
        /// refreshing here.
        /// </summary>
        protected override void OnParameterChanged(Parameter pram)
        {

            base.OnParameterChanged(pram);
        }
        #endregion

    }
}
