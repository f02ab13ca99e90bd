/*
 * Exposes one shared static DvmUnitsManWrapper, created once, to all callers through the UnitsMan
 * property.
 */
using DvmCoreWrapper;

namespace DVMPro.Data
{
    public class UnitWrapper
    {
        static DvmCoreWrapper.DvmUnitsManWrapper unitsWrapper = new DvmCoreWrapper.DvmUnitsManWrapper();

        public static DvmUnitsManWrapper UnitsMan
        {
            get { return UnitWrapper.unitsWrapper; }
        }
    }
}
