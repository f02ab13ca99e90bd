/*
 * Builds and refreshes a layout's device model from a connection XML element. SetConnection
 * discards the current outdoor unit, modules, indoor units and materials, fills them again from
 * the XML, and then resets the pipe and wire layouts. UpdateConnection parses the same XML into
 * separate objects and compares them with the current ones. If nothing structural changed, it
 * copies only the outdoor fields in place. Otherwise it saves the piping layout to XML, rebuilds
 * through SetConnection, and reads the piping back so that it survives the rebuild.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Elravex.DVM.Datas;
using Elravex.DVM.Services;

namespace Elravex.DVM.Layouts
{
    public class DoasLayout : OutDoorLayout
    {
        public DoasLayout()
            : base(null)
        {
            // Both sub-layouts hold a back-reference to this layout, and SetConnection resets both
            // of them after the device collections are refilled.
            this.PipeLayout = new DoasPipeLayout() { OutDoorLayout = this };
            this.WireLayout = new DoasWireLayout() { OutDoorLayout = this };
        }

        internal override void SetConnection(XElement xconnection)
        {
            LogService.WriteLog("SetConnection");
            var dtStart = DateTime.Now;
            try
            {
                // The handle table is cleared before any CreateDvm call of this rebuild, so no
                // entry from the previous connection is still present when the new objects are
                // created.
                m_dvmHandleTable.Clear();

                this.OutDoor = null;
                // The collections are replaced with new lists rather than cleared, so anything
                // still holding the old lists keeps its previous contents.
                this.Modules = new List<DvmModule>();
                this.Materials = new List<DvmMaterial>();
                this.InDoors = new List<DvmInDoor>();


                // Only the first "outdoor" child is used, and matching on LocalName ignores the
                // XML namespace.
                var outdoor = xconnection.Elements().Where(o_ => o_.Name.LocalName == "outdoor").FirstOrDefault();
                //OutDoor
                if (outdoor != null)
                {
                    ////DvmOutDoor
                    this.OutDoor = this.CreateDvm<DvmOutDoor>(outdoor);
                    this.OutDoor.DvmType = outdoor.Name.LocalName;
                    // The outdoor name is copied only when the layout has no name yet, so an
                    // existing name survives a reconnect.
                    if (string.IsNullOrEmpty(this.Name))
                        this.Name = this.OutDoor.Name;

                    //Module
                    var module = outdoor.Elements().Where(o_ => o_.Name.LocalName == "module").FirstOrDefault();
                    if (module != null)
                    {
                        // Modules are the "outdoor" elements nested inside the outdoor's "module"
                        // child, not direct children of the connection.
                        var otrs = module.Elements().Where(o_ => o_.Name.LocalName == "outdoor");
                        foreach (var otr in otrs)
                        {
                            var mdl = this.CreateDvm<DvmModule>(otr);
                            mdl.DvmType = otr.Name.LocalName;
                            this.Modules.Add(mdl);
                        }
                    }

                    var indoors = outdoor.Elements().Where(o_ => o_.Name.LocalName == "indoor");
                    foreach (var indoor in indoors)
                    {
                        // Indoor units are created as DvmDoasInDoor but stored in the DvmInDoor
                        // list.
                        var indr = this.CreateDvm<DvmDoasInDoor>(indoor);
                        indr.DvmType = indoor.Name.LocalName;
                        this.InDoors.Add(indr);
                    }

                    //Material
                    var material = xconnection.Elements().Where(o_ => o_.Name.LocalName == "material").FirstOrDefault();
                    if (material != null)
                    {
                        foreach (var header in material.Elements())
                        {
                            var mat = this.CreateDvm<DvmMaterial>(header);
                            mat.DvmType = header.Name.LocalName;
                            this.Materials.Add(mat);
                        }
                    }
                }


                // Renumbering happens only when no indoor unit has a positive Number. For example,
                // three units all numbered 0 become 0, 1 and 2, but if any one of them is numbered
                // 5, none is changed.
                if (this.InDoors.Where(o_ => o_.Number > 0).FirstOrDefault() == null)
                {
                    for(var i = 0; i < this.InDoors.Count; i++)
                        InDoors[i].Number = i;
                }

                // This runs after every CreateDvm call of the rebuild has finished.
                this.UpdateLastDvmID();

                // The reset comes after the collections are filled, because the sub-layouts
                // rebuild from this layout's members.
                this.PipeLayout.Reset();
                this.WireLayout.Reset();
            }
            catch (Exception e)
            {
                // Exceptions are reported and swallowed, so a failure can leave the collections
                // partly filled.
                DVMService.Instance.WriteException(e);
            }
            finally
            {
                // Elapsed time is logged whether the rebuild succeeded or failed.
                LogService.AppendLog("SetConnection() " + (DateTime.Now - dtStart));
            }
        }

        internal override void UpdateConnection(XElement xconnection)
        {
            var oundoor_o = this.OutDoor;
            DvmOutDoor outdoor_n = null;
            var modules_n = new List<DvmModule>();
            var materials_n = new List<DvmMaterial>();
            var indoors_n = new List<DvmInDoor>();


            #region - Define New Members

            var outdoor = xconnection.Elements().Where(o_ => o_.Name.LocalName == "outdoor").FirstOrDefault();
            if (outdoor != null)
            {
                // Objects are created with the second CreateDvm argument set to true and kept only
                // in local variables, so the current collections are untouched until a decision is
                // made.
                outdoor_n = this.CreateDvm<DvmOutDoor>(outdoor, true);

                //Module
                var module = outdoor.Elements().Where(o_ => o_.Name.LocalName == "module").FirstOrDefault();
                if (module != null)
                {
                    var otrs = module.Elements().Where(o_ => o_.Name.LocalName == "outdoor");
                    foreach (var otr in otrs)
                    {
                        var mdl = this.CreateDvm<DvmModule>(otr, true);
                        modules_n.Add(mdl);
                    }
                }

                var indoors = outdoor.Elements().Where(o_ => o_.Name.LocalName == "indoor");
                foreach (var indoor in indoors)
                {
                    var indr = this.CreateDvm<DvmDoasInDoor>(indoor, true);
                    indoors_n.Add(indr);
                }

                //Material
                var material = xconnection.Elements().Where(o_ => o_.Name.LocalName == "material").FirstOrDefault();
                if (material != null)
                {
                    foreach (var header in material.Elements())
                    {
                        var mat = this.CreateDvm<DvmMaterial>(header, true);
                        materials_n.Add(mat);
                    }
                }
            }

            #endregion

            #region - Compare Two Materials
            // Null collections count as empty. The counts compared below are those of the sets,
            // not of the original lists.
            var hs_modules_o = new HashSet<DvmModule>(this.Modules ?? new List<DvmModule>());
            var hs_indoors_o = new HashSet<DvmInDoor>(this.InDoors ?? new List<DvmInDoor>());
            var hs_materials_o = new HashSet<DvmMaterial>(this.Materials ?? new List<DvmMaterial>());

            // Reads ID and other fields of both outdoor units; a connection without an outdoor
            // element, or a layout with no current outdoor unit, forces a rebuild.
            bool subst = outdoor_n == null || oundoor_o == null || outdoor_n.ID != oundoor_o.ID || outdoor_n.Name != oundoor_o.Name || outdoor_n.Class != oundoor_o.Class || outdoor_n.HType != oundoor_o.HType;
            subst |= modules_n.Count != hs_modules_o.Count;
            subst |= indoors_n.Count != hs_indoors_o.Count;
            subst |= materials_n.Count != hs_materials_o.Count;

            if (!subst)
            {
                foreach (var mdl in modules_n)
                {
                    // Modules are paired by ID, and a new module without a matching ID forces a
                    // rebuild.
                    var tp = hs_modules_o.Where(o_ => o_.ID == mdl.ID).FirstOrDefault();
                    if (tp == null || mdl.IsSameWith(tp) == false)
                    {
                        subst = true;
                        break;
                    }
                }
            }

            if (!subst)
            {
                foreach (var indr in indoors_n)
                {
                    var tp = hs_indoors_o.Where(o_ => o_.ID == indr.ID).FirstOrDefault();
                    if (tp == null || indr.IsSameWith(tp) == false)
                    {
                        subst = true;
                        break;
                    }
                }
            }

            if (!subst)
            {
                foreach (var mat in materials_n)
                {
                    // Materials are paired by Type, DbID and PortCount together, taking the first
                    // match.
                    var tp = hs_materials_o.Where(o_ => o_.Type == mat.Type && o_.DbID == mat.DbID && o_.PortCount == mat.PortCount).FirstOrDefault();
                    if (tp == null || mat.IsSameWith(tp) == false)
                    {
                        subst = true;
                        break;
                    }
                }
            }
            #endregion

            if (!subst)
            {
                // Only the outdoor unit is updated in place. Modules, indoor units and materials
                // are left as they are because they compared equal.
                this.OutDoor.CopyFrom(outdoor_n);
                // Both sub-layouts raise a "Label" change notification so that anything bound to
                // it can refresh.
                this.PipeLayout.InvokePropertyChanged("Label");
                this.WireLayout.InvokePropertyChanged("Label");
            }
            else
            {
                XNamespace ns = "http://www.vendor.example";
                var xpiping = new XElement(ns + "pipingLayout", new XAttribute(XNamespace.Xmlns + "dvm", "http://www.vendor.example"));
                //Save piping
                int id = DVMService.Instance.LastDvmID;
                // The piping must be captured before SetConnection, because that call resets the
                // pipe layout.
                var xpip = this.PipeLayout.WirtePipingLayoutXml(ns, ref id, true);
                xpiping.Add(xpip);

                this.SetConnection(xconnection);

                // The piping saved before the rebuild is read back into the pipe layout that
                // SetConnection just reset.
                this.PipeLayout.ReadPipingLayoutXml(xpip);
            }
        }
    }
}
