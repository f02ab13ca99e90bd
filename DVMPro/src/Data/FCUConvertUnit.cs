using DvmCoreWrapper;

namespace DVMPro.Data
{
    /// <summary>
    /// Unit change of the FCU import: switches the program's units (UnitWrapper.UnitsMan) between those
    /// in use and those an FCU import file names on its "Unit" sheet, so that the values of the file
    /// can be taken to database units (ToInner...) and from there to the units in use (ToDisplay...).
    /// Unit codes are DvmUnitConst values.
    /// </summary>
    public class FCUConvertUnit
    {
        // capacity, water flow rate, water volume, area, static pressure, length, weight
        private DvmUnitConst[] _fileUnits;
        private DvmUnitConst[] _curUnits;

        public FCUConvertUnit(int capaUnit, int waterFlowUnit, int waterVolUnit, int areaUnit, int pressUnit, int lengthUnit, int weightUnit)
        {
            _fileUnits = new DvmUnitConst[] { (DvmUnitConst)capaUnit, (DvmUnitConst)waterFlowUnit, (DvmUnitConst)waterVolUnit,
                (DvmUnitConst)areaUnit, (DvmUnitConst)pressUnit, (DvmUnitConst)lengthUnit, (DvmUnitConst)weightUnit };
        }

        /// <summary>
        /// Remembers the units in use.
        /// </summary>
        public void GetCurUnitData()
        {
            DvmUnitsManWrapper units = UnitWrapper.UnitsMan;
            _curUnits = new DvmUnitConst[] { units.GetCurCapacityUnit(), units.GetCurFlowRateUnit(), units.GetCurWaterVolumeUnit(),
                units.GetCurSquareUnit(), units.GetCurStPressUnit(), units.GetCurLenUnit(), units.GetCurWeightUnit() };
        }

        /// <summary>
        /// true: the units in use (as GetCurUnitData found them) are set again; false: the units of the file are set.
        /// </summary>
        public void SetUnitData(bool bCurrent)
        {
            DvmUnitConst[] u = bCurrent ? _curUnits : _fileUnits;
            DvmUnitsManWrapper units = UnitWrapper.UnitsMan;
            units.SetCurCapacityUnit(u[0]);
            units.SetCurFlowRateUnit(u[1]);
            units.SetCurWaterVolumeUnit(u[2]);
            units.SetCurSquareUnit(u[3]);
            units.SetCurStPressUnit(u[4]);
            units.SetCurLenUnit(u[5]);
            units.SetCurWeightUnit(u[6]);
        }
    }
}
