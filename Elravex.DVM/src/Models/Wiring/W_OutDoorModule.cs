/*
 * Presents wiring data as an outdoor module. The power value is read from the module data, and the
 * module's position comes from the layout's module list. It offers no editable properties.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Elravex.DVM.Datas;
using Core.Documents;
namespace Elravex.DVM.Models.Wiring
{
    [XElement()]
    public class W_OutDoorModule : W_OutDoor
    {
        public DvmModule DvmModule { get { return DvmData as DvmModule; } }

        public int ModuleNumber { get { return WireLayout.Modules.IndexOf(DvmModule); } }



        /// <summary>
        /// DvmData must be a DvmModule here, since otherwise the cast gives null before POWER is
        /// read.
        /// </summary>
        public override string Power { get { return DvmModule.POWER; } }

        public override List<XProperty> GetXProperties()
        {
            return new List<XProperty>();
        }
    }
}
