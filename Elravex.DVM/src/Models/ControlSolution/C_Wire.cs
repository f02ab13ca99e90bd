using Core.Documents;
using Elravex.DVM.Services;

namespace Elravex.DVM.Models.ControlSolution
{
    /// <summary>
    /// Control wire from an output channel of From to an input channel of To. A wire between
    /// nodes without channels keeps the channel numbers at -1.
    /// </summary>
    [XElement]
    public class C_Wire : C_Node
    {
        public override string Label
        {
            get { return StringService.TR("wire"); }
        }

        public C_Node From
        {
            get { return ElementTable.GetElement<C_Node>(Params.GetElementRef("From", 0)); }
            set { Params.SetElementRef("From", value?.ID ?? 0); }
        }

        public C_Node To
        {
            get { return ElementTable.GetElement<C_Node>(Params.GetElementRef("To", 0)); }
            set { Params.SetElementRef("To", value?.ID ?? 0); }
        }

        public int FromChNum
        {
            get { return Params.GetInteger("FromChNum", -1); }
            set { Params.SetInteger("FromChNum", value); }
        }

        public int ToChNum
        {
            get { return Params.GetInteger("ToChNum", -1); }
            set { Params.SetInteger("ToChNum", value); }
        }

        /// <summary>
        /// Output channel of From the wire starts at; setting it also sets From.
        /// </summary>
        public C_Channel FromChannel
        {
            get
            {
                var from = From;
                if (from == null || FromChNum < 0) return null;
                return from.GetOutChannel(FromChNum);
            }
            set
            {
                From = value?.Node;
                FromChNum = value != null ? value.Number : -1;
            }
        }

        /// <summary>
        /// Input channel of To the wire ends at; setting it also sets To.
        /// </summary>
        public C_Channel ToChannel
        {
            get
            {
                var to = To;
                if (to == null || ToChNum < 0) return null;
                return to.GetInChannel(ToChNum);
            }
            set
            {
                To = value?.Node;
                ToChNum = value != null ? value.Number : -1;
            }
        }

        /// <summary>
        /// Transmission line type written on the wire.
        /// </summary>
        public string TP
        {
            get { return Params.GetString("TP", null); }
            set { Params.SetString("TP", value); }
        }

        /// <summary>
        /// Number of cores of the cable.
        /// </summary>
        public int Core
        {
            get { return Params.GetInteger("Core", 0); }
            set { Params.SetInteger("Core", value); }
        }

        /// <summary>
        /// The wire joins two units of the same level.
        /// </summary>
        public bool SameLevel
        {
            get { return Params.GetBool("SameLevel", false); }
            set { Params.SetBool("SameLevel", value); }
        }
    }
}
