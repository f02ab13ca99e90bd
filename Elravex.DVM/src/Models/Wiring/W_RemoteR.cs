/*
 * Wiring element that points to a remote by element ID or, without one, to one of its parent
 * indoor's two group slots chosen by num. The group id and group remote are resolved from that.
 */
using Core.Documents;
using System.Xml.Linq;

namespace Elravex.DVM.Models.Wiring
{
    [XElement]
    public class W_RemoteR : W_Node
    {
        public W_Remote Remote
        {
            get
            {
                // An ID of 0 means no reference is stored.
                uint refID = Params.GetElementRef("Remote");
                if (refID != 0) return Document.GetElement<W_Remote>(refID);
                else return null;
            }
            set
            {
                Params.SetElementRef("Remote", value.ID);
            }
        }

        public int num
        {
            get { return Params.GetInteger("num", 0); }
            set { Params.SetInteger("num", value); }
        }

        public string wrgrp
        {
            get
            {
                // A num of 1 or 2 selects the parent indoor's first or second group; any other
                // value gives null.
                if (Remote != null) return Remote.wrgrp;
                else if (num == 1) return (Parent as W_InDoor).wrgrp;
                else if (num == 2) return (Parent as W_InDoor).wrgrp2;
                return null;
            }
        }

        public W_Remote RemoteGroup
        {
            get
            {
                W_InDoor indoor = Parent as W_InDoor;
                if (num == 1) return indoor.RemoteGroup;
                else return indoor.RemoteGroup2;
            }
        }

    }
}
