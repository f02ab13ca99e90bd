/*
 * Checks the units manager's conversion between inner values in kW and degC and the chosen display
 * units, and that the chosen units pass through SaveUnits into a second instance's LoadUnits.
 */
using System.IO;
using DvmCoreWrapper;
using Xunit;

namespace DVMPro.Tests.DvmCore
{
    public class UnitsTests
    {
        [Fact]
        public void CapacityInKwIsShownInBtuhAndBack()
        {
            using (var units = new DvmUnitsManWrapper())
            {
                units.SetCurCapacityUnit(DvmUnitConst.CapacityBtuH);
                // 1 kW = 3412.14 Btu/h
                Assert.Equal(34121.4, units.ToDisplayCapacity(10), 1);
                // 10 kW x 3412.14 gives 34121.4 to one place; the inverse is given more digits so
                // that it lands on 10 to four places.
                Assert.Equal(10, units.ToInnerCapacity(34121.4163), 4);
                Assert.Equal("Btu/h", units.GetCapacityString());
            }
        }

        [Fact]
        public void CurrentUnitsSurviveSaveAndLoad()
        {
            string file = Path.Combine(TestUtil.NewTempDir(), "DvmUnits.xml");
            using (var units = new DvmUnitsManWrapper())
            {
                units.SetCurCapacityUnit(DvmUnitConst.CapacityTon);
                units.SetCurTemperUnit(DvmUnitConst.Temper2);
                Assert.True(units.SaveUnits(file));
            }
            using (var units = new DvmUnitsManWrapper())
            {
                // After initUnits with an empty path the current capacity unit is kW, so the Ton
                // seen after LoadUnits can only come from the file.
                units.initUnits("");
                Assert.Equal(DvmUnitConst.CapacityKW, units.GetCurCapacityUnit());
                Assert.True(units.LoadUnits(file));
                Assert.Equal(DvmUnitConst.CapacityTon, units.GetCurCapacityUnit());
                Assert.Equal(DvmUnitConst.Temper2, units.GetCurTemperUnit());
                // 20 degC = 68 degF; 7.0337 kW = 2 RT
                Assert.Equal(68, units.ToDisplayTemperature(20), 6);
                // Worked: 7.03370568 / 3.51685284 = 2 RT.
                Assert.Equal(2, units.ToDisplayCapacity(7.03370568), 6);
            }
        }
    }
}
