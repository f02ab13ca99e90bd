/*
 * Drives the capacity-revision and chiller-selection wrappers against small SQLite databases built
 * by TestDb and checks the numbers they return. DoasCoolingCapacity sets up one fixed outdoor and
 * indoor pair that differs between calls only in pipe length, and returns the indoor unit's
 * revised total cooling capacity, so the pipe test compares two of its runs. The chiller test sets
 * design conditions and a 50 kW load, runs Excute, then reads the selected models by index and the
 * cooling figures of one of them. On each wrapper the setters come before the calculation call,
 * and the wrapper is disposed at the end of its using block.
 */
using System.Collections.Generic;
using DvmCoreWrapper;
using Xunit;

namespace DVMPro.Tests.DvmCore
{
    public class CapacityTests
    {
        /// <summary>
        /// Builds and disposes its own wrapper on every call and returns only the total cooling
        /// value from getIndoorRevCapacity; the sensible and heating outputs are read but dropped.
        /// </summary>
        static double DoasCoolingCapacity(string db, double pipeLength)
        {
            using (var core = new DvmCpctRevDoasWrapper())
            {
                // The database must load first; if it fails, the test stops at this assertion
                // rather than later in reviseCapacity.
                Assert.Equal(DvmCapRevErr.OK, core.setDatabaseFile(db));
                core.setCoolingDesignOpt(35, 50);
                core.setHeatingDesignOpt(7, 50);
                // Only the pipe length changes between calls; the second argument is 0 in both.
                core.setLongPipeHead(pipeLength, 0);
                // Outdoor id 7 and indoor id 21 are the rows the pipe test inserts into OutdoorDVM
                // and IndoorDVM.
                core.setOutdoorInfo(0, 7, "01", 20, 22);
                core.addIndoorInfo(1, 21, 30, 10, 11);
                // The expected result of reviseCapacity here is CROK_NONAME, not OK.
                Assert.Equal(DvmCapRevErr.CROK_NONAME, core.reviseCapacity());
                double ctc = 0, cshc = 0, htc = 0;
                // Indoor 1 is the unit added by addIndoorInfo above; the three ref values are
                // filled only by this call.
                Assert.True(core.getIndoorRevCapacity(1, ref ctc, ref cshc, ref htc));
                return ctc;
            }
        }

        [Fact]
        public void LongerPipesGiveLessCapacity()
        {
            // The tables hold only their id columns, with the ids 7 and 21 that
            // DoasCoolingCapacity asks for.
            string db = TestDb.Create(
                "CREATE TABLE OutdoorDVM (outdoorID INTEGER)", "INSERT INTO OutdoorDVM VALUES (7)",
                "CREATE TABLE IndoorDVM (indoorID INTEGER)", "INSERT INTO IndoorDVM VALUES (21)");
            // At the 35 degC rating point with 7.5 m of pipe nothing is lost; 50 m more at
            // -0.1 %/m takes 5 %.
            Assert.Equal(10.0, DoasCoolingCapacity(db, 7.5), 6);
            // Worked: 57.5 - 7.5 = 50 m extra, 50 x 0.1 % = 5 %, and 10 x 0.95 = 9.5.
            Assert.Equal(9.5, DoasCoolingCapacity(db, 57.5), 6);
        }

        [Fact]
        public void ChillerSelectionReturnsTheModelsThatMeetTheLoad()
        {
            // All four chillers share powerSpecID 3 and the same class codes. DepartNation puts
            // models 1-3 in nation 5 and model 4 in nation 9, ChillerCombi adds model 1 twice at
            // 58, and ChillerPressDrop stays empty.
            string db = TestDb.Create(
                @"CREATE TABLE OutdoorDVM (outdoorID INTEGER, modelNM TEXT, powerSpecID INTEGER, coolingCpct REAL, heatingCpct REAL,
                    coolingPower REAL, heatingPower REAL, outdoorClass2BCD TEXT, hvacTypeBCD TEXT, outdoorClass3BCD TEXT, saleStateBCD TEXT)",
                @"INSERT INTO OutdoorDVM VALUES (1, 'CH030', 3, 30, 32, 10, 10, '0105', '01', '01', '02'),
                    (2, 'CH060', 3, 60, 64, 20, 20, '0105', '01', '01', '02'), (3, 'CH100', 3, 100, 105, 25, 30, '0105', '01', '01', '02'),
                    (4, 'CH200', 3, 200, 210, 60, 60, '0105', '01', '01', '02')",
                "CREATE TABLE DepartNation (equipID INTEGER, equipTypeBCD TEXT, nationID INTEGER)",
                "INSERT INTO DepartNation VALUES (1, '02', 5), (2, '02', 5), (3, '02', 5), (4, '02', 9)",
                "CREATE TABLE ChillerCombi (singleOutdoorID INTEGER, singleOutdoorCount INTEGER, capacity REAL)",
                "INSERT INTO ChillerCombi VALUES (1, 2, 58)",
                "CREATE TABLE ChillerPressDrop (outdoorID INTEGER, flowRate REAL, pressDrop REAL, esp REAL)");

            using (var sel = new DvmCpctRevSelectChillersWrapper())
            {
                Assert.Equal(DvmCapRevErr.OK, sel.setDatabaseFile(db));
                // Nation 5 and these class codes match the rows of models 1-3, so CH200, which is
                // only in nation 9, is not offered.
                sel.setBaseInfo(5, "0105", "01", "01", "02", "01");
                sel.setOutTemp(35, 7);
                sel.setLWTemp(7, 45);
                sel.setIsInputEWTemp(true, true);
                sel.setEWTemp(12, 40);
                // Against 50 kW of cooling, CH030x2 (58), CH060 (60) and CH100 (100) are enough.
                sel.setSysLoad(50, 0);
                Assert.Equal(DvmCapRevErr.OK, sel.Excute());

                // Nation 5 offers three models alone and CH030 twice; CH030 alone (30 kW) is short.
                Assert.Equal(4, sel.getCountAllChillers());
                var found = new List<string>();
                // Best entries are read by index from 0 to count - 1.
                for (int i = 0; i < sel.getCountBestChillers(); i++)
                {
                    int id = 0, qty = 0, spec = 0;
                    string name = "";
                    Assert.True(sel.getBestChillerBaseInfo(i, ref id, ref name, ref qty, ref spec));
                    // Name and quantity are joined with an x, so CH030 with quantity 2 becomes
                    // CH030x2.
                    found.Add(name + "x" + qty);
                }
                // The order is part of the check: the combination comes first, then the single
                // units by size.
                Assert.Equal(new[] { "CH030x2", "CH060x1", "CH100x1" }, found);

                double cpct = 0, scpct = 0, rate = 0, ewt = 0, flow = 0, press = 0, power = 0;
                // Index 1 is the second best entry, CH060x1, in the order checked above.
                Assert.True(sel.getBestChillerCoolingInfo(1, ref cpct, ref scpct, ref rate, ref ewt, ref flow, ref press, ref power));
                Assert.Equal(60, cpct, 6);
                // The load rate is the load over capacity: 50 / 60 = 0.8333.
                Assert.Equal(50.0 / 60, rate, 6);
                // 50 kW over 5 K of water: 50 / (4.186 x 5) kg/s = 143.3 L/min
                Assert.Equal(143.33, flow, 2);
                Assert.Equal(20, power, 6);   // the power input the report divides the capacity by
            }
        }
    }
}
