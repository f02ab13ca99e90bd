/*
 * Defines a material node labeled "Header". UpdateAfterSystemCheck fills DbID and Model from a
 * pipe-material lookup keyed by the node ID, and ClearAfterSystemCheck resets them.
 */
using System;
using Core.Documents;
using Elravex.DVM.Services;

namespace Elravex.DVM.Models
{
    [XElement]
    public class P_Head : P_Material
    {
        public override string Label
        {
            get
            {
                return StringService.TR("Header");
            }
        }

        public override void UpdateAfterSystemCheck()
        {
            var s = "";
            if (DvmLayoutCaller.GetPipeMaterialInfo((int)this.ID, ref s))
            {
                // The lookup string is split at '/', with the first part parsed as DbID and the
                // second kept as Model. For example, "12/A" gives DbID 12 and Model "A".
                var ss = s.Split('/');
                var i = int.Parse(ss[0]);
                var m = ss[1];

                this.DbID = i;
                this.Model = m;
            }
        }

        public override void ClearAfterSystemCheck()
        {
            // -1 and an empty string mark the values as unset.
            this.DbID = -1;
            this.Model = "";
        }
    }
}
