/*
 * Enumerations that name the unit choices for length, capacity, weight, pipe size and pipe length;
 * no conversion factors are defined here.
 */
using System.Windows;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;

using Core.Documents;

using Elravex.DVM.CAD;
using Elravex.DVM.Datas;
using Elravex.DVM.Services;
using Elravex.DVM.Layouts;
using Elravex.DVM.Models.Piping;
using Elravex.DVM.Models.ControlSolution;

namespace Elravex.DVM.Services
{
    /// <summary>
    /// LengthUnit and PipeSizeUnit have identical members but are separate types, so turning one
    /// into the other needs an explicit cast or mapping.
    /// </summary>
    public enum LengthUnit
    {
        MilliMeter,
        Inch
    }

    public enum CapacityUnit
    {
        KW,
        BTU_H,
        KCAL_H,
        USRT,
    }

    public enum WeightUnit
    {
        KG,
        LBS
    }

    public enum PipeSizeUnit
    {
        MilliMeter,
        Inch
    }

    public enum PipeLengthUnit
    {
        Meter,
        Feet
    }
}
