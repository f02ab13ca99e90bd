/*
 * A placeholder watt-meter node held at a fixed cell (the watt-meter column, row 0) with one child
 * port; Replace swaps it for a real C_WattMeter bound to a control unit, copying its position and
 * number.
 */
using Core.Documents;
using Elravex.DVM.Datas;
using Elravex.DVM.Services;
using System.Linq;

namespace Elravex.DVM.Models.ControlSolution
{
    [XElement(typeof(C_WattMeterDummy))]
    public class C_WattMeterDummy : C_Node
    {
        public override string Label
        {
            get { return StringService.TR("watt meter dummy"); }
        }

        /// <summary>
        /// Column and Row setters discard any value, so the dummy always reports WattMeterColumn
        /// and row 0, and Replace copies those fixed values to the new meter.
        /// </summary>
        public override int Column
        {
            get { return WattMeterColumn; }
            set { }
        }

        public override int Row
        {
            get { return 0; }
            set { }
        }


        public override int ChildPortCount
        {
            get { return 1; }
            set
            {
                base.ChildPortCount = value;
            }
        }

        /// <summary>
        /// isIOModule is true only when the first out channel has a link whose DbID equals
        /// dvmControlUnit.DbID and that link has isFcuIFModule set; with no channels, null links or
        /// no match it stays false.
        /// </summary>
        internal C_Node Replace(DvmControlUnit dvmControlUnit)
        {
            var isIOModule = false;
            if (this.OutChannels.Count > 0)
            {
                if (this.OutChannels[0].Links != null)
                {
                    var outLinkUnit = this.OutChannels[0].Links.Where(o_ => o_.DbID == dvmControlUnit.DbID).FirstOrDefault();
                    if (outLinkUnit != null)
                        if (outLinkUnit.isFcuIFModule)
                            isIOModule = true;
                }
            }

            var nw = Document.AddElement<C_WattMeter>();
            nw.DvmControlUnit = dvmControlUnit;
            nw.Column = Column;
            nw.Row = Row;
            nw.Number = Number;
            nw.isFcuIFModule = isIOModule;
            // The dummy's own Number rises after it is copied to nw, so the next Replace numbers
            // its meter one higher.
            Number++;
            return nw;
        }
    }
}
