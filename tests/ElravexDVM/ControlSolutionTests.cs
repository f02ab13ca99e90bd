/*
 * Drives the control-solution diagram through DVMService and ControlSolutionService in the order
 * the main window uses, with the shared Dvm helper opening a project of one outdoor unit. The
 * tests cover reading a saved control layout and writing it back unchanged, and a repeater placed
 * on its dummy in a transaction lasting through a resend of the connections. They also add, change
 * and remove a second outdoor unit, drop a central controller on the repeater's channel and check
 * its saved place and wire, and run the system check through the panel command. Each test first
 * calls OpenProject, so the layouts are rebuilt from the connections before the steps that follow.
 */
using System.Linq;
using System.Xml.Linq;
using Core.Documents;
using Elravex.DVM;
using Elravex.DVM.Models.ControlSolution;
using Elravex.DVM.Services;
using Elravex.DVM.ViewModels.ControlSolution;
using Xunit;

namespace DVMPro.Tests.ElravexDVM
{
    public class ControlSolutionTests
    {
        // From Dvm.Catalogue: the outdoor unit's repeater and power supply chosen in place of
        // their dummies, a central controller left of the repeater, wired to it; units numbered
        // on from 500000. As the main window hands it back: the service's layouts under the
        // project's own wiringLayout (SalesMain.AttachWiringLayoutXml, then SelectedTabChanged).
        const string Layout = @"<dvm:wiringLayout xmlns:dvm=""http://www.quavilor.com"">
  <dvm:layout bldId=""1"" bldName=""Main"">
    <dvm:units>
      <dvm:outdoor id=""1"" col=""2"" row=""1"" indoorNum=""3"" mcuNum=""0"" />
      <dvm:control id=""500001"" odr_id=""1"" dbid=""900"" col=""3"" row=""1"" model=""RP-1"" num=""0"" />
      <dvm:control id=""500002"" odr_id=""0"" dbid=""902"" col=""4"" row=""1"" model=""CC-1"" num=""3"" />
      <dvm:control id=""500003"" odr_id=""1"" dbid=""901"" col=""1"" row=""0"" model=""PS-1"" num=""0"" />
    </dvm:units>
    <dvm:wires>
      <dvm:wire idFrom=""500001"" idTo=""1"" portFrom=""0"" portTo=""0"" samelevel=""false"" tp=""TP1"" core=""2"" />
      <dvm:wire idFrom=""500002"" idTo=""500001"" portFrom=""0"" portTo=""0"" samelevel=""false"" tp=""TP2"" core=""3"" />
    </dvm:wires>
  </dvm:layout>
</dvm:wiringLayout>";

        [Fact]
        public void ControlLayoutIsReadAndWrittenBack()
        {
            // Builds the layout list from Dvm.Connections, so Single finds exactly one layout
            // below.
            Dvm.OpenProject();

            // The control units are matched to the catalogue by dbid: 900 is RP-1, 901 is PS-1 and
            // 902 is CC-1.
            DVMService.Instance.SetControlSolutionLayoutXml(Layout);

            var doc = ControlSolutionService.Instance.LayoutList.Single().Document;
            // The dummies were replaced by the chosen units; the indoor's power supply stays open.
            Assert.Equal("RP-1", doc.Elements.OfType<C_Repeater>().Single().DvmControlUnit.Model);
            Assert.Empty(doc.Elements.OfType<C_RepeaterDummy>());
            Assert.Equal("PS-1", doc.Elements.OfType<C_PowerSupply>().Single().DvmControlUnit.Model);
            Assert.Single(doc.Elements.OfType<C_PowerSupplyDummy>());
            // XElement.Parse drops whitespace between elements, but DeepEquals still needs the
            // same elements and attributes in the same order; the saved XML serves as the failure
            // message.
            Assert.True(XNode.DeepEquals(XElement.Parse(Layout), XElement.Parse(DVMService.Instance.GetControlSolutionLayoutXml())),
                DVMService.Instance.GetControlSolutionLayoutXml());
        }

        /// <summary>
        /// Replaces the repeater dummy under outdoor unit 1 with catalogue unit 900 and returns the
        /// new repeater; Single throws if unit 1 has no such dummy or more than one.
        /// </summary>
        static C_Repeater PlaceRepeater(Document doc)
        {
            // Dropped on the repeater dummy (C_RepeaterDummyPresenter, in one transaction).
            doc.BeginTransaction();
            var repeater = doc.Elements.OfType<C_RepeaterDummy>().Single(o_ => o_.Parent.DvmData.ID == 1).Replace(ControlSolutionService.Instance.GetControlUnit(900));
            doc.EndTransaction();
            return repeater;
        }

        [Fact]
        public void PlacedUnitSurvivesTheNextConnections()
        {
            Dvm.OpenProject();
            PlaceRepeater(ControlSolutionService.Instance.LayoutList.Single().Document);

            // The main window sends the project's connections again on its way to the diagram tabs
            // (SalesMain.SetPipingXML).
            DVMService.Instance.SetConnections(Dvm.Connections);

            // The repeater is looked up again, so this passes only if the layout kept the placed
            // unit instead of rebuilding the dummy.
            Assert.Equal("RP-1", ControlSolutionService.Instance.LayoutList.Single().Document
                .Elements.OfType<C_Repeater>().Single().DvmControlUnit.Model);
        }

        [Fact]
        public void RemovedAndChangedOutdoorUnitsFollowTheProject()
        {
            // A second system: outdoor unit 2 with indoor units 21-23.
            XNamespace dvm = "http://www.quavilor.com";
            var project = XDocument.Parse(Dvm.Connections);
            // Copies the first connection so that system 2 starts with the same indoor units
            // before they are renumbered.
            var system2 = new XElement(project.Root.Element(dvm + "connection"));
            var unit2 = system2.Element(dvm + "outdoor");
            unit2.SetAttributeValue("id", 2);
            int id = 21;
            // The id++ gives the copied indoors the ids 21, 22 and 23 in document order.
            foreach (var indoor in unit2.Elements(dvm + "indoor"))
                indoor.SetAttributeValue("id", id++);
            project.Root.Add(system2);
            // Both outdoor units share the single control layout that LayoutList.Single returns.
            Dvm.OpenProject(project.ToString());
            var doc = ControlSolutionService.Instance.LayoutList.Single().Document;
            PlaceRepeater(doc);

            // Unit 2 changed to a model of two modules (XmlHandler.CreatePipingXml's module list).
            unit2.SetAttributeValue("model", "AM160");
            var module = new XElement(dvm + "outdoor", new XAttribute("dbid", 10), new XAttribute("model", "AM080"));
            // Two copies of the same AM080 module, so the changed unit has two modules.
            unit2.AddFirst(new XElement(dvm + "module", module, new XElement(module)));
            DVMService.Instance.SetConnections(project.ToString());

            // The exact type test leaves out subclasses of C_OutDoor, so only the unit elements
            // themselves are counted.
            var shown = doc.Elements.OfType<C_OutDoor>().Single(o_ => o_.GetType() == typeof(C_OutDoor) && o_.DvmData.ID == 2);
            // Assert.Same passes only if the diagram element holds the service's own outdoor data
            // object.
            Assert.Same(DVMService.Instance.OutDoorLayouts.Single(o_ => o_.OutDoor.ID == 2).OutDoor, shown.DvmData);
            Assert.True(shown.HasModules);
            // Both values are joined so one assertion shows both: 2 modules and row 2.
            Assert.Equal("2 2", shown.Modules.Count + " " + shown.Row);

            // Unit 2 removed from the project.
            system2.Remove();
            // Sending the project without system2 takes unit 2 out of the diagram and out of the
            // saved XML.
            DVMService.Instance.SetConnections(project.ToString());

            Assert.Equal(new[] { 1 }, doc.Elements.OfType<C_OutDoor>().Where(o_ => o_.GetType() == typeof(C_OutDoor)).Select(o_ => o_.DvmData.ID));
            var saved = XElement.Parse(DVMService.Instance.GetControlSolutionLayoutXml());
            Assert.Equal(new[] { "1" }, saved.Descendants(dvm + "outdoor").Select(o_ => o_.Attribute("id").Value));
            // The repeater placed on unit 1 stays.
            Assert.Equal("RP-1", doc.Elements.OfType<C_Repeater>().Single().DvmControlUnit.Model);
            // None of the changes above logged an exception in the services.
            Assert.Empty(DVMService.Instance.Exceptions);
        }

        [Fact]
        public void CentralControllerDroppedOnAChannelIsSaved()
        {
            Dvm.OpenProject();
            var doc = ControlSolutionService.Instance.LayoutList.Single().Document;
            var repeater = PlaceRepeater(doc);

            // Dropped on the repeater's input channel (C_NodePresenter.OnDrop).
            doc.BeginTransaction();
            // AddNode is wrapped in a transaction, the same way PlaceRepeater wraps its replace.
            repeater.InChannels.Single().AddNode(ControlSolutionService.Instance.GetControlUnit(902));
            doc.EndTransaction();

            XNamespace dvm = "http://www.quavilor.com";
            var saved = XElement.Parse(DVMService.Instance.GetControlSolutionLayoutXml());
            var controller = saved.Descendants(dvm + "control").Single(o_ => o_.Attribute("model").Value == "CC-1");
            // Column 4 and row 1 are where Layout places CC-1.
            Assert.Equal("4/1", controller.Attribute("col").Value + "/" + controller.Attribute("row").Value);
            var wire = saved.Descendants(dvm + "wire").Single(o_ => o_.Attribute("idFrom").Value == controller.Attribute("id").Value);
            // TP2 and 3 are the tp and core that Dvm's GetControlUnits returns for unit 900's
            // parent link.
            Assert.Equal("TP2 3", wire.Attribute("tp").Value + " " + wire.Attribute("core").Value);
        }

        [Fact]
        public void SystemCheckButtonListsTheResults()
        {
            Dvm.OpenProject();
            // The main program's calculation layer answers the check (SalesMain.InitializePipingControls).
            var before = DvmLayoutCaller.DvmLayoutType;
            DvmLayoutCaller.SetWrapper<DVMPro.Layout.PipingLayout>();
            try
            {
                var panel = new ControlSolutionDiagramPanelVM();
                panel.SystemCheckCmd.Execute(null);

                // The layout is not marked as checked; the results are a pass and then a reject
                // whose message mentions a missing wire.
                Assert.False(panel.ActiveLayout.IsSystemChecked);
                Assert.Equal(new[] { "pass", "reject" }, panel.SystemCheckResults.Select(o_ => o_.ResultType));
                Assert.Contains("has no wire", panel.SystemCheckResults[1].Message);
            }
            finally
            {
                DvmLayoutCaller.DvmLayoutType = before;
            }
        }
    }
}
