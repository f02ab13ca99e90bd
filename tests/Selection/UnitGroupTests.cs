using System;
using System.Linq;
using System.Xml.Linq;
using DVMPro.Data;
using DVMPro.Tests.Program;
using DVMPro.UserControls;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace DVMPro.Tests.Selection
{
    /// <summary>ERV groups and the accessories of indoor units, in the main window's unit panel.</summary>
    [Collection("Program")]
    public class UnitGroupTests : IDisposable
    {
        readonly ProgramFixture _p;
        IndoorMgr Mgr { get { return _p.Main.indoorMgr1; } }

        public UnitGroupTests(ProgramFixture p)
        {
            _p = p;
        }

        /// <summary>The unit panel back on VRF units, as other tests find it.</summary>
        public void Dispose()
        {
            _p.Run(() => Steps.ShowClass(Mgr, "01"));
        }

        /// <summary>A group name typed for an ERV puts it in that group; a name in use is refused.</summary>
        [Fact]
        public void ERVJoinsTheGroupNamedForIt()
        {
            _p.NewProject();
            _p.TakeBoxes();
            _p.Run(() =>
            {
                Steps.ShowClass(Mgr, "04");
                Steps.AddIndoors(Mgr, "1001", "EV-050", 2);
                var ervs = Steps.Get<UltraGrid>(Mgr, "ugrdERV");
                UltraGridRow[] rows = ervs.Rows.Where(r => r.GetCellValue("inModelNM").ToString() == "EV-050").ToArray();
                Assert.Equal(2, rows.Length);
                Steps.Type(ervs, rows[0].Cells["groupNM"], "Hall");
                Steps.Type(ervs, rows[1].Cells["groupNM"], "Hall");

                XElement group = XmlHandler.GetElementOfERVGroup("Hall");
                Assert.Equal(new[] { rows[0].GetCellValue("id").ToString() }, group.Elements(XmlHandler.DvmNameSpace + "indoor").Select(i => i.Attribute("id").Value));
                Assert.Equal("Hall", XmlHandler.GetERVGroupName(rows[0].GetCellValue("id").ToString()));
                Assert.Equal("", XmlHandler.GetERVGroupName(rows[1].GetCellValue("id").ToString()));
            });
            Assert.Equal(new[] { "A group with this name already exists." }, _p.TakeBoxes());
        }

        /// <summary>
        /// The accessories the model takes are listed for the selected unit, the panel it must have ticked;
        /// ticking one adds it to the unit, and more than two wired remote controllers are refused.
        /// </summary>
        [Fact]
        public void AccessoryTickedForAnIndoorUnit()
        {
            _p.NewProject();
            _p.TakeBoxes();
            _p.Run(() =>
            {
                Steps.ShowClass(Mgr, "01");
                Steps.AddIndoors(Mgr, "0101", "IC-056", 1);
                var indoors = Steps.Get<UltraGrid>(Mgr, "ugrdIndoors");
                UltraGridRow unit = indoors.Rows.Single(r => r.GetCellValue("indoorID") != DBNull.Value);
                indoors.ActiveRow = unit;
                Steps.Select(indoors, "inName", r => r == unit);
                Steps.Call(Mgr, "ugrdIndoors_AfterSelectChange", indoors, null);

                var list = Steps.Get<UltraGrid>(Mgr.accessory1, "ugrdAcc");
                Assert.Equal(new[] { "True PN-C84 1", "False Wired remote controller 1" },
                    list.Rows.Select(r => r.GetCellValue("use") + " " + r.GetCellValue("name") + " " + r.GetCellValue("cnt")));
                UltraGridRow remote = list.Rows.Single(r => r.GetCellValue("accBCD").ToString() == "2401");
                Steps.Type(list, remote.Cells["use"], true);
                Steps.Type(list, remote.Cells["cnt"], 2);
                Steps.Type(list, list.Rows.Single(r => r.GetCellValue("accBCD").ToString() == "2401").Cells["cnt"], 3);

                XElement indoor = XmlHandler.GetElementOfIndoor(unit.GetCellValue("id").ToString());
                Assert.Equal(new[] { "00/1/1", "24/2401/2" }, indoor.Elements(XmlHandler.DvmNameSpace + "indoorAccessory")
                    .Select(a => a.Attribute("accClassBCD").Value + "/" + a.Attribute("accBCD").Value + "/" + a.Attribute("accCnt").Value));
            });
            Assert.Equal(new[] { "The number of wired remote controllers is out of range." }, _p.TakeBoxes());
        }
    }
}
