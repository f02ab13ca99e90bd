using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Core.Documents;
using Elravex.DVM;
using Elravex.DVM.Models;
using Elravex.DVM.Models.Piping;
using Elravex.DVM.Models.Wiring;
using Elravex.DVM.Services;
using Xunit;

namespace DVMPro.Tests.ElravexDVM
{
    /// <summary>
    /// The diagrams as the main window drives them through DVMService, where WPF is missing (Mono):
    /// the layouts keep their documents without views.
    /// </summary>
    static class Dvm
    {
        static Dvm()
        {
            // The main program's calculation layer answers for the control units (its wrapper's
            // getControlUnitsAll and getControlUnits): the central controller links to the
            // repeater's input channel.
            DvmLayoutCaller.GetControlUnitsAll = (ref string xml) => { xml = Catalogue; return true; };
            DvmLayoutCaller.GetControlUnits = (int id, string type, bool parent, int port, ref string xml) =>
            {
                xml = @"<dvm:linkUnit xmlns:dvm=""http://www.quavilor.com""><dvm:unit dbid=""902"" sameLevel=""false"" tp=""TP2"" core=""3"" isFcuIFModule=""false"" /></dvm:linkUnit>";
                return id == 900 && type == "control" && parent;
            };
            // The main window's first touch of the services (SalesMain.InitializePipingControls);
            // it initializes DVMService, which registers the element types.
            PipingService.Instance.AddChildCallBack = s_ => s_;
        }

        public const string Catalogue = @"<dvm:controls xmlns:dvm=""http://www.quavilor.com"">
  <dvm:group name=""Repeater""><dvm:unit dbid=""900"" model=""RP-1"" pp=""1"" cp=""1"" /></dvm:group>
  <dvm:group name=""Power""><dvm:unit dbid=""901"" model=""PS-1"" pp=""1"" cp=""1"" /></dvm:group>
  <dvm:group name=""Central""><dvm:unit dbid=""902"" model=""CC-1"" pp=""0"" cp=""1"" editNum=""true"" /></dvm:group>
</dvm:controls>";

        /// <summary>
        /// One outdoor unit with three indoor units and the joint, as the main window's
        /// XmlHandler.CreatePipingXml writes them.
        /// </summary>
        public const string Connections = @"<?xml version=""1.0"" encoding=""UTF-8"" standalone=""no""?>
<dvm:connections xmlns:dvm=""http://www.quavilor.com"" appmode=""0"">
  <dvm:connection>
    <dvm:outdoor bldId=""1"" bldName=""Main"" id=""1"" dbid=""10"" name=""OU-1"" model=""AM080"" ccap=""22.4"" hcap=""25.2"" power=""3,4,380,60Hz"" cbrkName=""ELB"" idcbrkName=""ELB"" cbrk=""30A"" idcbrk="""" mci=""20A"" idmci=""1.2A"" class=""DVM"" htype=""HP"" pipeCount=""1"" height=""0"" oilpipe=""false"" wrcpd=""true"" acc="""" floorHeight=""3"" ceilingOffset=""0.5"" oprCpct5=""false"" image=""img_ou_080"" block=""OU_080"">
      <dvm:indoor id=""11"" dbid=""20"" num=""0"" name=""ID-1"" model=""AM022"" ccap=""2.2"" hcap=""2.5"" ccapvt=""0"" idMode=""ID"" power=""1,2,220,60Hz"" cbrkName=""ELB"" cbrk="""" mci=""0.4A"" eevkit=""true"" wr="""" wr2="""" wr2wire=""false"" wr2wire2=""false"" wrclass="""" wr2class="""" mtfc="""" wifi="""" heaterKit=""false"" height=""-3"" image=""img_id"" block=""ID"" />
      <dvm:indoor id=""12"" dbid=""20"" num=""1"" name=""ID-2"" model=""AM022"" ccap=""2.2"" hcap=""2.5"" ccapvt=""0"" idMode=""ID"" power=""1,2,220,60Hz"" cbrkName=""ELB"" cbrk="""" mci=""0.4A"" eevkit=""true"" wr="""" wr2="""" wr2wire=""false"" wr2wire2=""false"" wrclass="""" wr2class="""" mtfc="""" wifi="""" heaterKit=""false"" height=""-3"" image=""img_id"" block=""ID"" />
      <dvm:indoor id=""13"" dbid=""20"" num=""2"" name=""ID-3"" model=""AM022"" ccap=""2.2"" hcap=""2.5"" ccapvt=""0"" idMode=""ID"" power=""1,2,220,60Hz"" cbrkName=""ELB"" cbrk="""" mci=""0.4A"" eevkit=""true"" wr="""" wr2="""" wr2wire=""false"" wr2wire2=""false"" wrclass="""" wr2class="""" mtfc="""" wifi="""" heaterKit=""false"" height=""-3"" image=""img_id"" block=""ID"" />
    </dvm:outdoor>
    <dvm:material>
      <dvm:joint image=""AC_PM_JOINT"" block=""AC_PM_JOINT"" />
    </dvm:material>
  </dvm:connection>
</dvm:connections>";

        /// <summary>
        /// A chiller CH-1 of quantity 2, as XmlHandler.CreatePipingXml writes it: one module entry
        /// per unit.
        /// </summary>
        public const string ChillerConnections = @"<?xml version=""1.0"" encoding=""UTF-8"" standalone=""no""?>
<dvm:connections xmlns:dvm=""http://www.quavilor.com"" appmode=""0"">
  <dvm:connection>
    <dvm:chiller bldId=""1"" bldName=""Main"" id=""1"" dbid=""3001"" name=""CH-1"" model=""CH-065"" ccap=""65"" sccap=""0"" hcap=""70"" shcap=""0"" power=""3,4,380,60Hz"" cbrkName=""ELB"" cbrk=""100A"" mci=""80A"" class=""CHILLER"" htype=""HP"" height=""0"" oilpipe=""false"" wrcpd=""false"" floorHeight=""3"" ceilingOffset=""0.5"" oprCpct5=""false"" image=""img_ch"" block=""CH"">
      <dvm:module>
        <dvm:chiller dbid=""3001"" model=""CH-065"" ccap=""65"" hcap=""70"" power=""3,4,380,60Hz"" cbrk=""100A"" mci=""80A"" cbrkName=""ELB"" image=""img_ch"" block=""CH"" />
        <dvm:chiller dbid=""3001"" model=""CH-065"" ccap=""65"" hcap=""70"" power=""3,4,380,60Hz"" cbrk=""100A"" mci=""80A"" cbrkName=""ELB"" image=""img_ch"" block=""CH"" />
      </dvm:module>
    </dvm:chiller>
  </dvm:connection>
</dvm:connections>";

        /// <summary>
        /// A new project's empty connections (SalesMain.LoadLanguageList) and then the project's:
        /// the layouts are built afresh. Returns what the services logged meanwhile.
        /// </summary>
        public static List<System.Exception> OpenProject(string connections = Connections)
        {
            DVMService.Instance.Exceptions.Clear();
            DVMService.Instance.SetConnections(@"<dvm:connections xmlns:dvm=""http://www.quavilor.com"" appmode=""0""/>");
            DVMService.Instance.SetConnections(connections);
            return DVMService.Instance.Exceptions.ToList();
        }

        /// <summary>
        /// The node tree under an element, children in their order: "Type[child,child]".
        /// </summary>
        public static string Tree(Element element)
        {
            var name = element.GetType().Name;
            if (element is P_InDoor) name += " " + ((P_InDoor)element).DvmData.ID;
            var children = element.Children.Select(Tree).ToList();
            return children.Count == 0 ? name : name + "[" + string.Join(",", children) + "]";
        }
    }

    public class DiagramTests
    {
        [Fact]
        public void ConnectionsBuildThePipingTreeAndTheWiring()
        {
            var logged = Dvm.OpenProject();

            Assert.Empty(logged);
            var layout = DVMService.Instance.OutDoorLayouts.Single();
            var outDoor = layout.PipeLayout.Document.Element<P_OutDoor>("OutDoor");
            // Drawn automatically: a chain of joints, the last joint feeding the last two units.
            Assert.Equal(
                "P_OutDoor[P_Pipe[P_Joint[P_Pipe[P_InDoor 11],P_Pipe[P_Joint[P_Pipe[P_InDoor 12],P_Pipe[P_InDoor 13]]]]]]",
                Dvm.Tree(outDoor));
            Assert.Equal("OU-1", outDoor.DvmData.Name);
            // The wiring shows the same indoor units.
            Assert.Equal(new[] { 11, 12, 13 },
                layout.WireLayout.Document.Elements.OfType<W_InDoor>().Select(o_ => o_.DvmData.ID).OrderBy(o_ => o_));
        }

        [Fact]
        public void DoasConnectionsBuildTheWiring()
        {
            // An outdoor unit of class DOAS gets a DoasLayout: its first indoor unit hangs off the
            // MCU, and the wiring takes it as a DOAS indoor unit.
            var logged = Dvm.OpenProject(Dvm.Connections.Replace(@"class=""DVM""", @"class=""DOAS""")
                .Replace(@"<dvm:joint image=""AC_PM_JOINT"" block=""AC_PM_JOINT"" />", @"<dvm:mcu dbid=""30"" portCount=""2"" image=""AC_PM_MCU"" block=""AC_PM_MCU"" />"));

            Assert.Empty(logged);
            Assert.Equal(11, DVMService.Instance.OutDoorLayouts.Single().WireLayout.Document
                .Elements.OfType<W_DoasInDoor>().Single().DvmData.ID);
        }

        [Fact]
        public void PipingLayoutSurvivesARedraw()
        {
            Dvm.OpenProject();
            var layout = DVMService.Instance.OutDoorLayouts.Single().PipeLayout;
            var lengths = new Dictionary<int, double> { { 11, 3 }, { 12, 6 }, { 13, 7.75 } };
            var doc = layout.Document;
            doc.BeginTransaction();
            foreach (var pipe in doc.Elements.OfType<P_Pipe>())
            {
                if (pipe.From is P_OutDoor) { pipe.Length0 = 12.5; pipe.Banding = 2; }
                else if (pipe.To is P_InDoor) pipe.Length0 = lengths[pipe.To.DvmData.ID];
                else pipe.Length0 = 4.25;
            }
            doc.EndTransaction();

            string saved = DVMService.Instance.GetPipingLayoutXml();
            XNamespace dvm = "http://www.quavilor.com";
            var xPipes = XDocument.Parse(saved).Descendants(dvm + "pipe")
                .Select(o_ => o_.Attribute("pid").Value + ">" + o_.Attribute("cid").Value + " " + o_.Attribute("len").Value + "/" + o_.Attribute("bandCnt").Value);
            // The joints take the ids after the highest unit id (500000 at least).
            Assert.Equal(new[] { "1>500001 12.5/2", "500001>11 3/0", "500001>500002 4.25/0", "500002>12 6/0", "500002>13 7.75/0" }, xPipes);

            DVMService.Instance.InitPipingLayout(1);
            Assert.All(layout.Document.Elements.OfType<P_Pipe>(), o_ => Assert.Equal(1, o_.Length0));

            DVMService.Instance.SetPipingLayoutXml(saved);
            var first = layout.Document.Elements.OfType<P_Pipe>().Single(o_ => o_.From is P_OutDoor);
            Assert.Equal(12.5, first.Length0);
            Assert.Equal(2, first.Banding);
            Assert.Equal(7.75, layout.Document.Elements.OfType<P_Pipe>().Single(o_ => o_.To is P_InDoor && o_.To.DvmData.ID == 13).Length0);
            Assert.Equal(saved, DVMService.Instance.GetPipingLayoutXml());
        }

        [Fact]
        public void AnAutoLayoutOfAUnitChangedToHeatRecoveryIsRedrawnByHand()
        {
            Dvm.OpenProject();
            string saved = DVMService.Instance.GetPipingLayoutXml();
            // The unit's model becomes a heat recovery one, which is not drawn automatically,
            // while the project's layout still says drawn automatically.
            Dvm.OpenProject(Dvm.Connections.Replace(@"htype=""HP""", @"htype=""HR"""));
            var layout = DVMService.Instance.OutDoorLayouts.Single().PipeLayout;
            var doc = layout.Document;
            doc.BeginTransaction();
            doc.Elements.OfType<P_Pipe>().Single().DropInDoors(layout.InDoors.ToList());
            doc.EndTransaction();

            // Read back, the diagram is drawn afresh by hand, without the units dropped meanwhile.
            DVMService.Instance.SetPipingLayoutXml(saved);
            Assert.Equal("P_OutDoor[P_Pipe[P_BlankNode]]", Dvm.Tree(doc.Element<P_OutDoor>("OutDoor")));
        }

        [Fact]
        public void PipeLengthsWithoutTheMainWindowsConversionAreLabelledInMetres()
        {
            Dvm.OpenProject();
            var pipe = DVMService.Instance.OutDoorLayouts.Single().PipeLayout.Document.Elements.OfType<P_Pipe>().First();
            var convert = DVMService.Instance.ConvertPipeLengthUnitCallback;
            DVMService.Instance.ConvertPipeLengthUnitCallback = null;
            try
            {
                using (var row = pipe.GetXProperties().OfType<XPipeLengthProperty>().First())
                    Assert.Equal("m", row.UnitString);
            }
            finally
            {
                DVMService.Instance.ConvertPipeLengthUnitCallback = convert;
            }
        }

        [Fact]
        public void ManualChillerPipingIsSavedAndReadBackWithItsLengthsAndJoint()
        {
            Assert.Empty(Dvm.OpenProject(Dvm.ChillerConnections));
            var doc = DVMService.Instance.OutDoorLayouts.Single().PipeLayout.Document;
            System.Func<IEnumerable<string>> pipes = () => doc.Elements.OfType<P_ChillerPipe>()
                .Select(o_ => o_.FromColumn + ">" + o_.ToColumn + " " + o_.Length0 + "/" + o_.Banding);
            int length = 5;
            foreach (var pipe in doc.Elements.OfType<P_ChillerPipe>())
            {
                pipe.Length0 = length;
                pipe.Banding = length++ - 4;
            }
            var joint = doc.Elements.OfType<P_ChillerJoint>().Single();
            joint.DbID = 40;
            joint.Model = "CJ-1";
            string[] drawn = pipes().ToArray();

            // Saved as drawn by hand, and read back.
            string saved = DVMService.Instance.GetPipingLayoutXml().Replace(@"autoDraw=""true""", @"autoDraw=""false""");
            DVMService.Instance.SetPipingLayoutXml(saved);
            Assert.Empty(DVMService.Instance.Exceptions);
            Assert.Equal(drawn, pipes());
            joint = doc.Elements.OfType<P_ChillerJoint>().Single();
            Assert.Equal(new object[] { 40, "CJ-1" }, new object[] { joint.DbID, joint.Model });

            // A module whose model the project no longer has is left out with its pipe.
            DVMService.Instance.SetPipingLayoutXml(new Regex(@"(<dvm:chiller id=""\d+"" dbid=""3001"" model="")CH-065").Replace(saved, "${1}CH-080", 1));
            Assert.Empty(DVMService.Instance.Exceptions);
            Assert.Equal(drawn.Skip(1), pipes());
        }
    }
}
