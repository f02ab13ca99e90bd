/*
 * A piping outdoor unit that adds nothing to the P_OutDoor it extends.
 */
using System;
using Core.Documents;
using Elravex.DVM.Datas;

namespace Elravex.DVM.Models
{
    [XElement()]
    public class P_DoasOutDoor : P_OutDoor
    {
    }
}
