/*
 * Builds and refreshes a chiller layout from a connection XML element. The first "chiller" element
 * becomes the outdoor unit, and its modules, chiller pipe sizes and FCUs are read from it.
 * SetConnection discards all current data and rebuilds it, then resets the pipe and wire layouts.
 * UpdateConnection parses the same structure into separate lists and compares them with the
 * current data. When nothing structural changed, it copies only the outdoor values in place;
 * otherwise it saves the piping layout, calls SetConnection and restores the piping.
 * UpdateLastDvmID widens the base ID maximum to cover FCU IDs.
 */
using Elravex.DVM.Datas;
using Elravex.DVM.Layouts;
using Elravex.DVM.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Elravex.DVM.Layouts
{
    public class ChillerLayout : OutDoorLayout
    {
        /// <summary>
        /// Each child layout gets this instance as its OutDoorLayout. FCUs starts as an empty list,
        /// so it is not null before the first SetConnection.
        /// </summary>
        public ChillerLayout():base(null)
        {
            this.PipeLayout = new ChillerPipeLayout() { OutDoorLayout = this };
            this.WireLayout = new ChillerWireLayout() { OutDoorLayout = this };
            this.FCUs = new List<DvmFCU>();
        }

        /// <summary>
        /// Chillerを取得する
        /// </summary>
        public DvmChiller DvmChiller
        {
            // Because of the 'as' cast, this returns null when OutDoor is null or is some other
            // outdoor type.
            get
            {
                return OutDoor as DvmChiller;
            }
        }

        /// <summary>
        /// Holds the FCUs read from "fcu" elements under the chiller element; SetConnection
        /// replaces the whole list.
        /// </summary>
        private List<DvmFCU> _fcus;

        public List<DvmFCU> FCUs
        {
            get => _fcus;
            protected set => _fcus = value;
        }

        public List<DvmChillerModule> ChillerModules
        {
            get
            {
                // Built from Modules on each call, so adding to the returned list does not change
                // Modules.
                return Modules.OfType<DvmChillerModule>().ToList();
            }
        }

        /// <summary>
        /// Starts empty; SetConnection assigns a new list before parsing, so entries from an
        /// earlier connection never remain.
        /// </summary>
        private List<DvmChillerPipeSize> _chillerPipeSizes = new List<DvmChillerPipeSize>();
        public List<DvmChillerPipeSize> ChillerPipeSizes
        {
            get
            {
                return _chillerPipeSizes;
            }
            private set
            {
                _chillerPipeSizes = value;
            }
        }

        /// <summary>
        /// Everything is cleared before parsing, so a connection without a "chiller" element leaves
        /// the layout empty. Exceptions are caught and only reported to DVMService, so a failure
        /// mid-parse leaves the layout partly filled without throwing. The elapsed time is logged
        /// in every case.
        /// </summary>
        internal override void SetConnection(XElement xconnection)
        {
            LogService.WriteLog("SetConnection");
            var time = DateTime.Now;
            try
            {
                this.m_dvmHandleTable.Clear();
                this.OutDoor = null;
                this.Modules = new List<DvmModule>();
                this.ChillerPipeSizes = new List<DvmChillerPipeSize>();
                this.FCUs = new List<DvmFCU>();
                // Only the first "chiller" child is used. Elements are matched by LocalName, so
                // any XML namespace prefix is ignored.
                var o = xconnection.Elements().Where(o_ => o_.Name.LocalName == "chiller").FirstOrDefault();
                if (o != null)
                {
                    this.OutDoor = (DvmOutDoor)this.CreateDvm<DvmChiller>(o);
                    this.OutDoor.DvmType = o.Name.LocalName;

                    // A layout that already has a name keeps it; only an empty name is taken from
                    // the outdoor unit.
                    if (string.IsNullOrEmpty(Name))
                        this.Name = OutDoor.Name;

                    // The "module" container is looked for under the chiller first, then directly
                    // under the connection. Within it, each "chiller" child becomes a chiller
                    // module.
                    var xmodule = o.Elements().Where(o_ => o_.Name.LocalName == "module").FirstOrDefault();
                    if (xmodule == null)
                    {
                        xmodule = xconnection.Elements().Where(o_ => o_.Name.LocalName == "module").FirstOrDefault();
                    }
                    if (xmodule != null)
                    {
                        var olsModules = xmodule.Elements().Where(o_ => o_.Name.LocalName == "chiller");
                        foreach (var ol in olsModules)
                        {
                            var mdl = this.CreateDvm<DvmChillerModule>(ol);
                            mdl.DvmType = ol.Name.LocalName;
                            this.Modules.Add(mdl);
                        }
                    }
                    // This uses the same two-level lookup as modules; only "chillerPipe" children
                    // become pipe sizes.
                    var xchillerpipesize = o.Elements().Where(o_ => o_.Name.LocalName == "chillerPipeSize").FirstOrDefault();
                    if (xchillerpipesize == null)
                    {
                        xchillerpipesize = xconnection.Elements().Where(o_ => o_.Name.LocalName == "chillerPipeSize").FirstOrDefault();
                    }
                    if (xchillerpipesize != null)
                    {
                        var olsPipesize = xchillerpipesize.Elements().Where(o_ => o_.Name.LocalName == "chillerPipe");
                        foreach (var ol in olsPipesize)
                        {
                            var n_pipesize = this.CreateDvm<DvmChillerPipeSize>(ol);
                            n_pipesize.DvmType = ol.Name.LocalName;

                            this.ChillerPipeSizes.Add(n_pipesize);
                        }
                    }
                    // FCUs are read only from under the chiller element, with no connection-level
                    // fallback. They are built with ReadXml rather than CreateDvm.
                    var fcuElements = o.Elements().Where(o_ => o_.Name.LocalName == "fcu");

                    foreach (var f in fcuElements)
                    {
                        var mdl = new DvmFCU();
                        mdl.ReadXml(f);
                        this.FCUs.Add(mdl);
                    }
                }

                // This runs after all items, FCUs included, exist, so the overridden
                // UpdateLastDvmID sees their IDs.
                this.UpdateLastDvmID();

                // The child layouts are reset only after the data they draw from has been
                // replaced.
                this.PipeLayout.Reset();
                this.WireLayout.Reset();
            }
            catch (Exception e)
            {
                DVMService.Instance.WriteException(e);
            }
            finally
            {
                LogService.AppendLog("SetConnection() " + (DateTime.Now - time));
            }
        }

        /// <summary>
        /// Parses into local lists and leaves the current outdoor unit, modules, pipe sizes and
        /// FCUs untouched until the comparison decides between an in-place copy and a full rebuild.
        /// </summary>
        internal override void UpdateConnection(XElement xconnection)
        {
            var oldOutdoor = this.OutDoor;
            DvmOutDoor newOutdoor = null;
            var newModules = new List<DvmModule>();
            var newPipesize = new List<DvmChillerPipeSize>();
            var n_fcus = new List<DvmFCU>();
            var o = xconnection.Elements().Where(o_ => o_.Name.LocalName == "chiller").FirstOrDefault();
            if (o != null)
            {
                newOutdoor = this.CreateDvm<DvmChiller>(o, true);

                // As in SetConnection, a "module" element directly under the connection is also
                // accepted when the chiller has none.
                var xmodule = o.Elements().Where(o_ => o_.Name.LocalName == "module").FirstOrDefault();
                if (xmodule == null)
                {
                    xmodule = xconnection.Elements().Where(o_ => o_.Name.LocalName == "module").FirstOrDefault();
                }
                if (xmodule != null)
                {
                    var olsModules = xmodule.Elements().Where(o_ => o_.Name.LocalName == "chiller");
                    foreach (var ol in olsModules)
                    {
                        var mdl = this.CreateDvm<DvmChillerModule>(ol, true);
                        newModules.Add(mdl);
                    }
                }
                var xchillerpipesize = o.Elements().Where(o_ => o_.Name.LocalName == "chillerPipeSize").FirstOrDefault();
                if (xchillerpipesize == null)
                {
                    xchillerpipesize = xconnection.Elements().Where(o_ => o_.Name.LocalName == "chillerPipeSize").FirstOrDefault();
                }
                if (xchillerpipesize != null)
                {
                    var olsPipesize = xchillerpipesize.Elements().Where(o_ => o_.Name.LocalName == "chillerPipe");
                    foreach (var ol in olsPipesize)
                    {
                        var n_pipesize = this.CreateDvm<DvmChillerPipeSize>(ol);
                        n_pipesize.DvmType = ol.Name.LocalName;

                        newPipesize.Add(n_pipesize);
                    }
                }

                var fcuElements = o.Elements().Where(o_ => o_.Name.LocalName == "fcu");
                foreach (var f in fcuElements)
                {
                    var mdl = new DvmFCU();
                    mdl.ReadXml(f);
                    n_fcus.Add(mdl);
                }
            }

            // A null current list is treated as empty, so the count checks below cannot throw.
            HashSet<DvmModule> modules = new HashSet<DvmModule>(this.Modules ?? new List<DvmModule>());
            HashSet<DvmFCU> fcus = new HashSet<DvmFCU>(this.FCUs ?? new List<DvmFCU>());
            HashSet<DvmChillerPipeSize> pipesize = new HashSet<DvmChillerPipeSize>(this.ChillerPipeSizes ?? new List<DvmChillerPipeSize>());

            // No "chiller" element in the update, or none in the layout, counts as a change.
            var isSame = oldOutdoor != null && newOutdoor != null && newOutdoor.ID == oldOutdoor.ID
                && newOutdoor.Name == oldOutdoor.Name
                && newOutdoor.Class == oldOutdoor.Class
                && newOutdoor.HType == oldOutdoor.HType;

            // A count difference ends the comparison early; for example, two current FCUs against
            // three new ones gives false and skips the per-item loops.
            isSame = isSame && newModules.Count == modules.Count;
            isSame = isSame && n_fcus.Count == fcus.Count;
            isSame = isSame && newPipesize.Count == pipesize.Count;

            if (isSame)
            {
                foreach (var mdl in newModules)
                {
                    // Each new module must find a current module with the same ID that IsSameWith
                    // reports as equal. A missing ID counts as a change, and with duplicate IDs
                    // only the first match is compared.
                    var isEqual = modules.Where(o_ => o_.ID == mdl.ID).FirstOrDefault() is DvmModule oldModule ? mdl.IsSameWith(oldModule) : false;
                    if (isEqual == false)
                    {
                        isSame = false;
                        break;
                    }
                }
            }
            if (isSame)
            {
                foreach (var mdl in n_fcus)
                {
                    // FCUs follow the same ID-match-then-IsSameWith rule as modules.
                    var isEqual = fcus.Where(o_ => o_.ID == mdl.ID).FirstOrDefault() is DvmFCU oldFcu ? mdl.IsSameWith(oldFcu) : false;
                    if (isEqual == false)
                    {
                        isSame = false;
                        break;
                    }
                }
            }
            if (isSame)
            {
                foreach (var n_pipesize in newPipesize)
                {
                    // Pipe sizes follow the same rule. Any mismatch sends the update down the
                    // rebuild path.
                    var isEqual = pipesize.Where(o_ => o_.ID == n_pipesize.ID).FirstOrDefault() is DvmChillerPipeSize oldPipesize ? n_pipesize.IsSameWith(oldPipesize) : false;
                    if (isEqual == false)
                    {
                        isSame = false;
                        break;
                    }
                }
            }

            if (isSame)
            {
                // Only the outdoor unit's values are copied into the existing object; modules,
                // FCUs and pipe sizes keep their current instances. The Label notifications let
                // both child layouts refresh their displayed text.
                this.OutDoor.CopyFrom(newOutdoor);
                this.PipeLayout.InvokePropertyChanged("Label");
                this.WireLayout.InvokePropertyChanged("Label");
            }
            else
            {
                // The current piping layout is written out with inner IDs before SetConnection
                // clears everything, and read back afterwards, so the drawn piping outlives the
                // rebuild. lastDvmID is passed by ref, so the writer can advance it.
                XNamespace dvmns = "http://www.samsung.com";
                var xpip = new XElement(dvmns + "pipingLayout", new XAttribute(XNamespace.Xmlns + "dvm", dvmns.NamespaceName));
                int lastDvmID = DVMService.Instance.LastDvmID;
                var xpipOld = this.PipeLayout.WirtePipingLayoutXml(dvmns, ref lastDvmID, useInnerID: true);
                xpip.Add(xpipOld);
                this.SetConnection(xconnection);
                this.PipeLayout.ReadPipingLayoutXml(xpipOld);
            }
        }
        /// <summary>
        /// For example, if the base gives 12 and the FCU IDs are 5 and 20, m_lastDvmID ends at 20.
        /// A null FCUs list leaves the base result unchanged.
        /// </summary>
        protected override void UpdateLastDvmID()
        {
            base.UpdateLastDvmID();
            if (FCUs != null)
            {
                foreach (var o in FCUs)
                {
                    this.m_lastDvmID = Math.Max(o.ID, this.m_lastDvmID);
                }
            }
        }
    }
}
