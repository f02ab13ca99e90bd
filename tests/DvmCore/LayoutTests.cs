/*
 * Exercises the system-layout and price-layout wrappers. The first test loads a fixed piping XML
 * with one outdoor unit, two joints and three indoors against a database that allows the outdoor
 * at most two indoors, then reads the caret-separated results of checkSystem. The second test
 * writes a price file and reads it, switches the current table, and writes to a second path. It
 * then clears the tables and reads the copy back to check that the current table and its records
 * came through.
 */
using System.IO;
using DvmCoreWrapper;
using Xunit;

namespace DVMPro.Tests.DvmCore
{
    public class LayoutTests
    {
        // An outdoor unit with two joints and three indoors, as Elravex.DVM writes it for a check.
        const string PipingXml = @"<dvm:Layout xmlns:dvm=""http://www.vendor.example"">
  <dvm:outdoor id=""1"" dbid=""10"" height=""0"" handle=""1"" floorHeight=""0"" ceilingOffset=""0"" oprCpct5=""false"">
    <dvm:units>
      <dvm:joint id=""2"" handle=""2"" />
      <dvm:joint id=""3"" handle=""3"" />
      <dvm:indoor id=""4"" dbid=""20"" height=""-3"" handle=""4"" />
      <dvm:indoor id=""5"" dbid=""20"" height=""-3"" handle=""5"" />
      <dvm:indoor id=""6"" dbid=""20"" height=""-6"" handle=""6"" />
    </dvm:units>
    <dvm:pipes>
      <dvm:pipe pid=""1"" cid=""2"" portIndex=""0"" len=""10"" bandCnt=""2"" handle=""11"" />
      <dvm:pipe pid=""2"" cid=""4"" portIndex=""0"" len=""5"" bandCnt=""0"" handle=""12"" />
      <dvm:pipe pid=""2"" cid=""3"" portIndex=""1"" len=""4"" bandCnt=""0"" handle=""13"" />
      <dvm:pipe pid=""3"" cid=""5"" portIndex=""0"" len=""3"" bandCnt=""0"" handle=""14"" />
      <dvm:pipe pid=""3"" cid=""6"" portIndex=""1"" len=""6"" bandCnt=""0"" handle=""15"" />
    </dvm:pipes>
  </dvm:outdoor>
</dvm:Layout>";

        [Fact]
        public void SystemCheckReportsAnOutdoorOverItsIndoorLimit()
        {
            // Outdoor 10 allows 1 to 2 indoor units, and the layout has three, so the count check
            // fails.
            string db = TestDb.Create(
                "CREATE TABLE OutdoorDVM (outdoorID INTEGER, coolingCpct REAL, minIndoorCnt INTEGER, maxIndoorCnt INTEGER)",
                "INSERT INTO OutdoorDVM VALUES (10, 28, 1, 2)",
                "CREATE TABLE IndoorDVM (indoorID INTEGER, coolingCpct REAL)",
                "INSERT INTO IndoorDVM VALUES (20, 5.6)");
            using (var layout = new DvmSystemLayoutWrapper())
            {
                layout.setDatabaseFile(db);
                Assert.True(layout.readXmlData(PipingXml));
                string results = "";
                // Here checkSystem returns false, and results carries one record per check with
                // fields split by ^: item, allowed range min~max, value found, then level.
                Assert.False(layout.checkSystem(ref results));
                // The longest run is to indoor 6: 10 + 2 x 0.5 + 4 + 6 = 21 m, reported at INFO
                // level rather than as an error.
                Assert.Contains("Indoor unit count^1~2^3^ERROR^", results);
                // Farthest indoor: 10 m + 2 bends of 0.5 m, then 4 m and 6 m.
                Assert.Contains("^<u>21</u>^INFO^", results);
            }
        }

        [Fact]
        public void PriceTableWrittenAndReadBackKeepsItsRecords()
        {
            string dir = TestUtil.NewTempDir();
            string first = Path.Combine(dir, "DvmPriceLayout.xml"), copy = Path.Combine(dir, "copy.xml");
            // Table A is current in the file; table B holds two records, with AM080 at price
            // 950.5, quantity 2 and combination price 850.
            File.WriteAllText(first, @"<priceLayout current=""A"">
  <priceTable name=""A"" unit=""USD""><record model=""AM080"" price=""1000"" quantity=""1"" combinationPrice=""900"" /></priceTable>
  <priceTable name=""B"" unit=""EUR""><record model=""AM080"" price=""950.5"" quantity=""2"" combinationPrice=""850"" />
    <record model=""AM100"" price=""1200"" quantity=""1"" combinationPrice=""1100"" /></priceTable>
</priceLayout>");
            using (var prices = new DvmPriceLayoutWrapper())
            {
                // Reads and writes both use the path last given to setInnerXmlPath, so pointing it
                // at copy before writing sends the output there and leaves the first file as it
                // is.
                prices.setInnerXmlPath(first);
                Assert.True(prices.readInnerXml());
                // Switching to B before the write is what makes the copy name B as current, which
                // is checked after the reread.
                Assert.True(prices.setCurPriceTable("B"));
                prices.setInnerXmlPath(copy);
                Assert.True(prices.writeInnerXml());

                // Clearing empties the tables in memory, so the counts after the reread can only
                // come from copy.xml, which the path still points at.
                prices.clearTable();
                Assert.Equal(0u, prices.getPriceTableCount());
                Assert.True(prices.readInnerXml());
                Assert.Equal(2u, prices.getPriceTableCount());
                Assert.Equal("B", prices.getCurPriceTable());
                Assert.Equal("EUR", prices.getCurPriceTableUnitName());
                Assert.Equal(2, prices.getPriceRecordCountOfCurPriceTable());
                double price = 0, quantity = 0, combination = 0;
                // The lookup is by model name in the current table B, so it yields B's 950.5, 2
                // and 850 rather than A's values.
                Assert.True(prices.getPriceRecordInfoOfCurPriceTable("AM080", ref price, ref quantity, ref combination));
                Assert.Equal(950.5, price);
                Assert.Equal(2, quantity);
                Assert.Equal(850, combination);
            }
        }
    }
}
