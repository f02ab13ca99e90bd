/*
 * Marks a chiller as an outdoor unit type with no members of its own.
 */
using System.Windows;
using Core;
using Core.Documents;
using Core.Views;
using Elravex.DVM.CAD;
using Elravex.DVM.Models.Piping;
using Elravex.DVM.Services;

namespace Elravex.DVM.Models.ControlSolution
{
    [XElement]
    public class C_Chiller : C_OutDoor
    {
    }
}
