using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using DVMPro.Data;
using DVMPro.Forms;
using DVMPro.Tests.Program;
using Elravex.DVM;
using Elravex.DVM.Layouts;
using Elravex.DVM.Models;
using Elravex.DVM.Services;
using Infragistics.Win.UltraWinTabControl;
using Xunit;

namespace DVMPro.Tests.Selection
{
    /// <summary>
    /// The capacity correction of the piping tab: after its system check, its capacity command hands the
    /// longest pipe and the height of the system to the main program's PipingLayout (DvmLayoutCaller), which
    /// opens the correction dialog of the outdoor unit.
    /// </summary>
    [Collection("Program")]
    public class CapacityCorrectionTests
    {
        readonly ProgramFixture _p;

        public CapacityCorrectionTests(ProgramFixture p)
        {
            _p = p;
        }

        /// <summary>A saved project: OU-080 on the roof (at 75 %) with three IC-056 on the first floor.</summary>
        internal const string Project = @"<dvm:project xmlns:dvm='http://www.quavilor.com'>
  <dvm:information><dvm:projectName>Correction</dvm:projectName><dvm:designCondition>
    <dvm:region><dvm:country>United Kingdom</dvm:country></dvm:region>
    <dvm:cooling><dvm:outdoor><dvm:DBT>35</dvm:DBT><dvm:RHP>40</dvm:RHP></dvm:outdoor><dvm:indoor><dvm:DBT>27</dvm:DBT><dvm:WBT>19</dvm:WBT></dvm:indoor></dvm:cooling>
    <dvm:heating><dvm:outdoor><dvm:DBT>7</dvm:DBT><dvm:RHP>87</dvm:RHP></dvm:outdoor><dvm:indoor><dvm:DBT>20</dvm:DBT><dvm:WBT>15</dvm:WBT></dvm:indoor></dvm:heating>
  </dvm:designCondition></dvm:information>
  <dvm:layout>
    <dvm:spaceLayout><dvm:building id='1000' name='B1'>
      <dvm:floor id='2000' code='10000' name='Roof' height='0' ceilOffset='0'>
        <dvm:outdoor id='200000' dbid='2001' name='OU1' cbRateCool='75.00' cbRateHeat='75.00' cbHyConcurrent='1' cbUseCpct46='0' sctc='' shtc='' sysType='' alt='' />
      </dvm:floor>
      <dvm:floor id='2001' code='1' name='1F' height='3000' ceilOffset='1000'>
        <dvm:indoor id='300000' dbid='1002' name='IC1' sctc='' scshc='' shtc='' />
        <dvm:indoor id='300001' dbid='1002' name='IC2' sctc='' scshc='' shtc='' />
        <dvm:indoor id='300002' dbid='1002' name='IC3' sctc='' scshc='' shtc='' />
      </dvm:floor>
    </dvm:building></dvm:spaceLayout>
    <dvm:unitLayout><dvm:outdoor id='200000'><dvm:indoor id='300000' /><dvm:indoor id='300001' /><dvm:indoor id='300002' /></dvm:outdoor></dvm:unitLayout>
  </dvm:layout>
</dvm:project>";

        /// <summary>
        /// The main pipe set to a length (the others 1 m), the system checked, the correction dialog opened from
        /// the report's longest pipe and height, calculated and confirmed; returns the two.
        /// </summary>
        double[] Correct(double mainPipe)
        {
            double longest = 0, head = 0;
            int outdoorId = 0;
            _p.Run(() =>
            {
                PipeLayout layout = DVMService.Instance.OutDoorLayouts.Single().PipeLayout;
                layout.Document.BeginTransaction();
                foreach (P_Pipe pipe in layout.Document.Elements.OfType<P_Pipe>())
                    pipe.Length0 = pipe.From is P_OutDoor ? mainPipe : 1;
                layout.Document.EndTransaction();
                layout.SystemCheck();
                Assert.True(layout.IsSystemChecked);
                Func<string, double> rlen = name => double.Parse(ProgramFixture.Get<string>(ProgramFixture.Call(
                    ProgramFixture.Call(layout.Report, "FindElement", name), "Attribute", "rlen"), "Value"));
                longest = rlen("maxPipeLen");
                head = rlen("heightHead");
                outdoorId = (int)layout.OutDoor.ID;
            });
            Task done;
            var dialog = _p.Modal<AbilityRev>(() => DvmLayoutCaller.ReviceCapacity(outdoorId, longest, head), out done);
            _p.In(dialog, () =>
            {
                Steps.Get<Button>(dialog, "btnCalc").PerformClick();
                Steps.Get<Button>(dialog, "btnOK").PerformClick();
            });
            _p.End(done);
            return new[] { longest, head };
        }

        static double Attr(XElement unit, string name)
        {
            return double.Parse(unit.Attribute(name).Value);
        }

        [Fact]
        public void LongerPipeGivesLowerCapacitiesWrittenBack()
        {
            string file = Path.Combine(TestUtil.NewTempDir(), "correction.dvmx");
            File.WriteAllText(file, Project);
            _p.AnswerFileDialog(() => Steps.Call(_p.Main.ultraToolbarsManager1.Tools["open"], "OnClick"), file);
            _p.Run(() =>
            {
                var tabs = Steps.Get<UltraTabControl>(_p.Main, "ultraTabControl1");
                tabs.SelectedTab = tabs.Tabs["pipe"];
                Assert.Equal("pipe", tabs.SelectedTab.Key);
            });

            // 7 m, then 1 m to the next joint, its EEV kit and the farthest unit: 2.5 m over 7.5 m, 0.25 % less;
            // the outdoor unit on the roof 3 m up, the units at 2 m (3 m floor, 1 m ceiling offset): 0.05 % less;
            // the design conditions are the rating's (heating indoors at 20 degC dry bulb).
            Assert.Equal(new double[] { 10, 1 }, Correct(7));
            XElement outdoor = XmlHandler.GetElementOfOutdoor("200000");
            XElement unit = XmlHandler.GetElementOfIndoor("300000");
            Assert.Equal(5.6 * 0.9975 * 0.9995, Attr(unit, "sctc"), 6);
            Assert.Equal(3 * 5.6 * 0.9975 * 0.9995, Attr(outdoor, "sctc"), 6);
            Assert.Equal(6.3 * 0.9975 * 0.9995, Attr(unit, "shtc"), 6);

            // 100 m: 9.25 % less.
            Assert.Equal(new double[] { 100, 1 }, Correct(97));
            Assert.Equal(5.6 * 0.9075 * 0.9995, Attr(unit, "sctc"), 6);
            Assert.Equal(3 * 5.6 * 0.9075 * 0.9995, Attr(outdoor, "sctc"), 6);
            Assert.Equal(6.3 * 0.9075 * 0.9995, Attr(unit, "shtc"), 6);
        }
    }
}
