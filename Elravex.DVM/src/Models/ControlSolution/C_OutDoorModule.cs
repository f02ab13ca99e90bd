/*
 * Outdoor module element with no grid position of its own: it reports its parent's row and column
 * and ignores any assignment.
 */
using Elravex.DVM.Datas;
using Elravex.DVM.Layouts;
using Core.Documents;
using System;
using System.Xml.Linq;

namespace Elravex.DVM.Models.ControlSolution
{
    [XElement]
    public class C_OutDoorModule : C_OutDoor
    {
        public DvmModule OutDoorData { get { return DvmData as DvmModule; } }

        /// <summary>
        /// Index of this module in the parent outdoor layout's module list, or -1 if it is not
        /// listed.
        /// </summary>
        public int ModuleNumber { get { return (Parent as C_OutDoor).OutDoorLayout.Modules.IndexOf(OutDoorData); } }

        public override int Column
        {
            get { return Parent.Column; }
            set { }
        }

        public override int Row
        {
            get { return Parent.Row; }
            set { }
        }
    }
}
