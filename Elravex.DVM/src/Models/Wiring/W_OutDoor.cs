/*
 * A wiring-diagram outdoor unit that keeps its wiring values in Params. It also mirrors them with
 * a linked P_OutDoor piping node. Assigning P_Node copies that node's cbrkName, mci, cbrk,
 * idcbrkName, idmci, idcbrk and Address into Params. While Params holds no value, the getters fall
 * back to the piping node. OnParameterChanged writes each edited value back to that node. The
 * column count and leakage breaker settings default to values from WireLayout. GetXProperties adds
 * an address editor on top of the base properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using Core.Documents;
using Core.Views;
using Core.Views.Presenters;
using Elravex.DVM.Datas;
using Elravex.DVM.Services;

namespace Elravex.DVM.Models.Wiring
{
    [XElement()]
    public class W_OutDoor : W_Node
    {
        #region ◆ 기본 속성
        public override string Label { get { return StringService.TR("OutDoor"); } }
        /// <summary>
        /// Filters Children down to W_OutDoorModule instances. ToList builds a new list on each
        /// call, so adding to or removing from the result leaves Children unchanged.
        /// </summary>
        public List<W_OutDoorModule> Modules { get { return Children.Where(o_ => o_ is W_OutDoorModule).Cast<W_OutDoorModule>().ToList(); } }
        public bool HasModules
        {
            get
            {
                // Without a layout there are no modules to report, so this returns false rather
                // than reading a null layout.
                if (WireLayout == null) return false;
                return WireLayout.HasModules;
            }
        }
        #endregion

        #region ◆ 와이어속성
        /// <summary>
        /// The set value is clamped to the allowed column range before it is stored.
        /// </summary>
        public int ColumnCount { get { return Params.GetInteger("ColumnCount", WireLayout.DefaultColumnCount); } set { value = Math.Max(WiringService.MIN_COLUMN_COUNT, Math.Min(WiringService.MAX_COLUMN_COUNT, value)); Params.SetInteger("ColumnCount", value); } }
        /// <summary>
        /// Unlike HasModules, these getters read WireLayout with no null check, so a layout must be
        /// set before they are read.
        /// </summary>
        public string InLeakageBreaker { get { return Params.GetString("InLeakageBreaker", WireLayout.DefaultInLeakageBreaker); } set { Params.SetString("InLeakageBreaker", value); } }
        public string OutLeakageBreaker { get { return Params.GetString("OutLeakageBreaker", WireLayout.DefaultOutLeakageBreaker); } set { Params.SetString("OutLeakageBreaker", value); } }
        #endregion

        #region ◆ 파이핑속성
        /// <summary>
        /// W_OutDoorModule overrides Power with the DvmModule constant, while ACC stays the same
        /// for modules.
        /// </summary>
        public virtual string Power { get { return DvmOutDoor.POWER; } }

        public virtual string ACC { get { return DvmOutDoor.ACC; } }
        #endregion

        public override P_Node P_Node
        {
            get
            {
                return base.P_Node;
            }
            // Assigning a piping node copies its wiring values into Params, and parameter changes
            // then copy them back.
            set
            {
                base.P_Node = value;
                // Other piping node types change only the base link and leave Params as it was.
                if(value is P_OutDoor)
                {
                    cbrkName = (value as P_OutDoor).cbrkName;
                    mci = (value as P_OutDoor).mci;
                    cbrk = (value as P_OutDoor).cbrk;
                    idcbrkName = (value as P_OutDoor).idcbrkName;
                    idmci = (value as P_OutDoor).idmci;
                    idcbrk = (value as P_OutDoor).idcbrk;
                    // This goes through the Address setter, so a negative piping address is
                    // ignored and any address already stored stays in place.
                    Address = (value as P_OutDoor).Address;

                }
            }
        }

        public virtual string cbrkName
        {
            // With no stored value the getter falls back to the piping node, or null when no
            // P_OutDoor is linked.
            get { return Params.GetString("cbrkName", (this.P_Node as P_OutDoor)?.cbrkName); }

            set { Params.SetString("cbrkName", value); }
        }

        public virtual string mci
        {
            get { return Params.GetString("mci", (this.P_Node as P_OutDoor)?.mci); }

            set { Params.SetString("mci", value); }
        }

        public virtual string cbrk
        {
            get { return Params.GetString("cbrk", (this.P_Node as P_OutDoor)?.cbrk); }

            set { Params.SetString("cbrk", value); }
        }

        public virtual string idcbrkName
        {
            get { return Params.GetString("idcbrkName", (this.P_Node as P_OutDoor)?.idcbrkName); }

            set { Params.SetString("idcbrkName", value); }
        }

        public virtual string idmci
        {
            get { return Params.GetString("idmci", (this.P_Node as P_OutDoor)?.idmci); }

            set { Params.SetString("idmci", value); }
        }

        public virtual string idcbrk
        {
            get { return Params.GetString("idcbrk", (this.P_Node as P_OutDoor)?.idcbrk); }

            set { Params.SetString("idcbrk", value); }
        }


        public virtual int Address
        {
            // -1 means no address is stored, and negative values are dropped, so the address can
            // never be cleared to -1.
            get { return Params.GetInteger("Address", -1); }

            set {
                if(value<0)
                {
                    return;
                }
                Params.SetInteger("Address", value); }
        }

        /// <summary>
        /// A plain outdoor unit always reports true.
        /// </summary>
        public virtual bool ShowAddress
        {
            get { return true; }
        }

        /// <summary>
        /// Pushes each edited value back to the piping node so both views stay the same.
        /// </summary>
        protected override void OnParameterChanged(Parameter pram)
        {
            base.OnParameterChanged(pram);
            P_OutDoor p_OutDoor = this.P_Node as P_OutDoor;
            // With no linked P_OutDoor, an edit lives only in Params.
            if (p_OutDoor!=null)
            {
                // Each match reads the property again, so the pushed value is what Params now
                // holds. For Address with nothing stored, that value is -1.
                if (pram.Name == "cbrkName") p_OutDoor.cbrkName = cbrkName;
                if (pram.Name == "mci") p_OutDoor.mci = mci;
                if (pram.Name == "cbrk") p_OutDoor.cbrk = cbrk;
                if (pram.Name == "idcbrkName") p_OutDoor.idcbrkName = idcbrkName;
                if (pram.Name == "idmci") p_OutDoor.idmci = idmci;
                if (pram.Name == "idcbrk") p_OutDoor.idcbrk = idcbrk;
                if (pram.Name == "Address") p_OutDoor.Address = Address;
            }
        }


        public override List<XProperty> GetXProperties()
        {
            // The base may return null, so the address editor is added to a new empty list in that
            // case.
            List<XProperty> list = base.GetXProperties() ?? new List<XProperty>();

            // Edits go through the Address setter, so a negative number typed here is discarded.
            // W_OutDoorModule replaces this whole list with an empty one.
            XIntProperty aXIntProperty6 = new XIntProperty() { Source = this, SourceProperty = "Address", Category = "InDoor", Label = StringService.TR("number"), GetValue = (src) => { return Address; }, SetValue = (src, val_) => Address = val_ };
            list.Add(aXIntProperty6);

            return list;
        }
    }
}
