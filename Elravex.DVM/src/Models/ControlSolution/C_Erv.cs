/*
 * Treats an ERV as an outdoor control node that has no modules and no layout, and exposes its data
 * as DvmERV.
 */
using Elravex.DVM.Datas;
using Elravex.DVM.Layouts;
using Core.Documents;

namespace Elravex.DVM.Models.ControlSolution
{
    [XElement]
    public class C_Erv : C_OutDoor
    {
        #region DvmData

        /// <summary>
        /// ERVs never have modules and have no outdoor layout.
        /// </summary>
        public override bool HasModules { get { return false; } }

        public override OutDoorLayout OutDoorLayout
        {
            get
            {
                // The base HasModules reads this layout, so HasModules is also overridden here to
                // keep it from dereferencing null.
                return null;
            }
        }

        public DvmERV ERVData { get { return DvmData as DvmERV; } }
        #endregion
    }
}
