/*
 * Gathers CAD entities from every node presenter in a layout's document and turns them into one
 * XML string, which goes to the service's export callback with a file name. WriteDWG fills the
 * shared Entities list. It then shows the debug dialog if that is switched on, and only after that
 * calls WriteXml, which serializes whatever the list holds at that moment. Entities from each
 * WriteDWG call are appended to those already held by the same instance.
 */
using Elravex.DVM.Layouts;
using Elravex.DVM.Presenters;
using Elravex.DVM.Services;
using Elravex.DVM.Views;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace Elravex.DVM.CAD
{
    class DwgExport
    {
        /// <summary>
        /// Layer names for exported entities; WriteXml sorts entities within each type by their
        /// Layer value.
        /// </summary>
        public const string LAYER_DVM_OUTDOOR = "DVM_OUTDOOR";
        public const string LAYER_DVM_INDOOR = "DVM_INDOOR";
        public const string LAYER_DVM_JOINT = "DVM_JOINT";
        public const string LAYER_DVM_HEADER = "DVM_HEADER";
        public const string LAYER_DVM_EEVKIT = "DVM_EEVKIT";
        public const string LAYER_DVM_MCU = "DVM_MCU";
        public const string LAYER_DVM_PIPE = "DVM_PIPE";
        public const string LAYER_DVM_POWER = "DVM_POWER";
        public const string LAYER_DVM_TRANS = "DVM_TRANS";
        public const string LAYER_DVM_POWERSUPPLY = "DVM_POWERSUPPLY";

        /// <summary>
        /// Shared by WriteDWG (fills it), ShowDebugWindow and WriteXml (read it).
        /// </summary>
        public List<CadEntity> Entities = new List<CadEntity>();
        
        public void WriteDWG(LayoutBase layout)
        {
            // Only NodePresenter instances contribute, and a null entity list from one of them is
            // skipped.
            foreach (var x in layout.View.DocumentPresenter.Presenters.Values.Where(o_ => o_ is NodePresenter).Cast<NodePresenter>())
            {
                var e = x.GetCadEntities();
                if (e == null) continue;
                Entities.AddRange(e);
            }
            // The dialog is modal, so the export waits until it is closed.
            if (DVMService.Instance.ShowExportToDwgDebugWindow) ShowDebugWindow();

            string xml = WriteXml();
            // The outdoor unit's name is used when there is one, else null; a
            // ControlSolutionLayout always uses its building name instead.
            string filename = layout.OutDoor != null ? layout.OutDoor.Name : null;
            if (layout is ControlSolutionLayout) filename = (layout as ControlSolutionLayout).BuildingName;
            DVMService.Instance.ExportToDwgCallBack(filename, xml);
        }

        void ShowDebugWindow()
        {
            var panel = new CAD.Test.Panel.TestPanel();
            // Entities other than blocks, polylines and texts are left out of the dialog.
            foreach(var o in Entities)
            {
                if(o is CadBlock)
                {
                    var e = panel.Document.AddElement<CAD.Test.Models.T_CadBlock>(null);
                    e.CadBlock = o as CAD.CadBlock;
                }
                else if(o is CadPLine)
                {
                    var e = panel.Document.AddElement<CAD.Test.Models.T_CadPLine>(null);
                    e.CadPLine = o as CAD.CadPLine;
                }
                else if (o is CadText)
                {
                    var e = panel.Document.AddElement<CAD.Test.Models.T_CadText>(null);
                    e.CadText = o as CAD.CadText;
                }
            }
            panel.ShowDialog();
        }

        /// <summary>
        /// Entities are grouped by runtime type name, with groups in alphabetical order, so all
        /// CadBlock elements come before CadPLine and then CadText; inside a group they are ordered
        /// by Layer. Entities whose ToXML returns null are dropped.
        /// </summary>
        public string WriteXml()
        {
            XNamespace dvm = "http://www.quavilor.com";
            XDocument doc = new XDocument();
            var ele = new XElement(dvm + "dwgExport", new XAttribute(XNamespace.Xmlns + "dvm", "http://www.quavilor.com"));
            doc.Add(ele);
            foreach (var group in Entities.GroupBy(o_ => o_.GetType().Name).OrderBy(o_ => o_.Key))
            {
                var list = group.OrderBy(o_ => o_.Layer).Select(o_ => o_.ToXML(dvm)).Where(o_ => o_ != null);
                foreach (var x in list)
                {
                    ele.Add(x);
                }
            }
            // XDocument.ToString gives indented XML without an XML declaration.
            return doc.ToString();
        }
    }
}
