/*
 * Builds and serialises the DOAS piping layout, where an outdoor node feeds a chain of joints and
 * MCUs that all end at a single indoor unit. Reset rebuilds the document inside a transaction,
 * adds the outdoor node and modules, then draws the layout automatically, since this layout
 * supports only automatic drawing. DrawAuto walks the Materials list in order and attaches each
 * joint or MCU beneath the newest joint that still has a free output. It then gives every MCU port
 * pair a down and an up pipe to the shared indoor node. WriteLayoutXml reads the finished document
 * back into an XML string of units and pipes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Elravex.DVM.Models;
using Core.Documents;
using Elravex.DVM.Datas;

namespace Elravex.DVM.Layouts
{
    using Datas.PipingLayout;

    /// <summary>
    /// Pipe layout for DOAS systems; it creates the DOAS-specific outdoor, MCU, pipe and indoor
    /// node types.
    /// </summary>
    public class DoasPipeLayout : PipeLayout
    {
        /// <summary>
        /// Rebuilds the whole document from the current outdoor, material and indoor data;
        /// Document.Clear runs before the transaction opens.
        /// </summary>
        public override void Reset()
        {
            // Clamps the drawing mode to one this layout supports; because CanManual is false, a
            // Manual setting is turned into Auto.
            if (!CanAuto && DrawingMode == DrawingModes.Auto)
                DrawingMode = DrawingModes.Manual;
            if (!CanManual && DrawingMode == DrawingModes.Manual)
                DrawingMode = DrawingModes.Auto;

            Document.Clear();
            Document.BeginTransaction();

            try
            {
                var outdoor = Document.AddElement<P_DoasOutDoor>("OutDoor");
                outdoor.DvmData = OutDoor;

                AddModules(outdoor);
                if (DrawingMode == DrawingModes.Auto)
                    DrawAuto();
                else
                    DrawManual();

                Document.EndTransaction();
            }
            catch (Exception ex)
            {
                DVMService.Instance.WriteException(ex);
                Document.AbortTransaction();
            }
            finally
            {
                // Runs whether the rebuild succeeded or was aborted, so undo never steps back into
                // a half-built or previous layout.
                Document.ClearUndoStack();
            }
            // These notifications run even after a failed rebuild, so listeners see the result
            // either way.
            InvokeAfterReset();
            ZoomFit();
            InvokePropertyChanged("Label");
        }

		public override bool CanAuto
		{
			get { return true; }
		}

		public override bool CanManual
		{
			get { return false; }
		}

		/// <summary>
		/// Draws the same tree as DrawAuto, but hangs joints and MCUs directly off the parent with
		/// AddChildWithPipe, with no extra joint pipe.
		/// </summary>
		private void DrawAuto_()
		{
            var indoorData = InDoors.FirstOrDefault();
            if (indoorData == null)
                return;
		    var mat_nodes = new List<P_Node>();
            Func<P_Node> getParent = () =>
		    {
                for (int j = mat_nodes.Count - 1; j >= 0; --j)
		        {
		            var joint = mat_nodes[j] as P_Joint;
                    if (joint != null && joint.Children.Count() < 2)
                        return joint;
                }
                return null;
            };

            for (int i = 0; i < Materials.Count; ++i)
            {
                var material = Materials[i];

                var parent = getParent() ?? OutDoorNode;

                P_Node node = null;
                if (material.IsJoint)
                {
                    node = parent.AddChildWithPipe<P_Joint>(material);
                }
                else if (material.IsMCU)
                {
                    node = parent.AddChildWithPipe<P_MCU>(material);
                }
                if(node != null)
                    mat_nodes.Add(node);
            }
             
            P_InDoor indoor = null;
		    foreach (var mcu in mat_nodes.OfType<P_MCU>())
		    {
		        var count = mcu.PortCount;
		        for (int i = 0; i < count; i+=2)
		        {
		            var down = mcu.AddChild<P_DoasPipe>();
		            var up = mcu.AddChild<P_DoasPipe>();
                    if(indoor == null)
                        indoor = down.AddChild<P_DoasInDoor>(indoorData);

                    down.To = indoor;
                    up.To = indoor;
                }
		    }
        }

        /// <summary>
        /// Returns without drawing anything beyond the outdoor node when there is no indoor data;
        /// only the first InDoors entry is used.
        /// </summary>
        private void DrawAuto()
        {
            var indoorData = InDoors.FirstOrDefault();
            if (indoorData == null)
                return;
            var mat_nodes = new List<P_Node>();
            // Searches from the newest node back and returns the most recent joint with fewer than
            // two children, or null so the caller falls back to OutDoorNode.
            Func<P_Node> getParent = () =>
            {
                for (int j = mat_nodes.Count - 1; j >= 0; --j)
                {
                    var joint = mat_nodes[j] as P_Joint;
                    if (joint != null && joint.Children.Count() < 2)
                        return joint;
                }
                return null;
            };

            for (int i = 0; i < Materials.Count; ++i)
            {
                var material = Materials[i];

                // For example, with materials [Joint A, MCU 1] the joint hangs off the outdoor
                // node and MCU 1 hangs off A.
                var parent = getParent() ?? OutDoorNode;

                P_Node node = null;
                if (material.IsJoint)
                {
                    var pipe = parent.AddChild<P_DoasPipe>();
                    node = pipe.AddChild<P_Joint>(material);
                }
                else if (material.IsMCU)
                {
                    //if the node is not joint, then the pipe that is connected to outdoor branched out from joint in reality
                    if (parent is P_Joint)
                    {
                        var pipe1 = parent.AddChild<P_DoasPipe>();
                    }
                    var pipe = parent.AddChild<P_DoasPipe>();
                    node = pipe.AddChild<P_DoasMCU>(material);
                }
                if (node != null)
                    mat_nodes.Add(node);
            }

            P_InDoor indoor = null;
            // Only nodes built here are visited, in the order the materials listed them.
            foreach (var mcu in mat_nodes.OfType<P_MCU>())
            {
                var count = mcu.PortCount;
                // Steps over ports in pairs, so a port count of 4 gives two down/up pairs, and an
                // odd count of 3 also gives two.
                for (int i = 0; i < count; i += 2)
                {
                    var down = mcu.AddChild<P_DoasPipe>();
                    var up = mcu.AddChild<P_DoasPipe>();
                    // One indoor node is shared: it is created as the child of the first down
                    // pipe, and every later pipe pair only points To it.
                    if (indoor == null)
                    {
                        indoor = down.AddChild<P_DoasInDoor>(indoorData);

                        //if we have joint-tree, force the indoor branch for the first line from the joint
                        var joint = mcu.GetFirstAncestor<P_Joint>();
                        // Requires the MCU to sit directly under the joint through a single pipe
                        // (MCU, pipe, joint).
                        if (joint != null && mcu.Parent != null && mcu.Parent.Parent == joint)
                        {
                            joint.FirstOutput.To = indoor;
                        }
                    }

                    down.To = indoor;
                    up.To = indoor;
                }
            }
        }

        private void DrawManual() { /* no-op */}

        /// <summary>
        /// Writes a snapshot of the current document; element names such as "outdoor", "joint",
        /// "mcu", "header", "indoor" and "pipe" come from nameof on the loop variables.
        /// </summary>
        protected override string WriteLayoutXml()
        {
            XNamespace ns = "http://www.hvac-layout.example";
            var doc = new XDocument();
            var root = new XElement(ns + "Layout",
                new XAttribute(XNamespace.Xmlns + "dvm", "http://www.hvac-layout.example")
            );

            doc.Add(root);
            var outdoor = OutDoorNode;
            // The floor height and ceiling offset use the format "0.##", so 3 becomes "3", 2.5
            // stays "2.5" and 2.456 becomes "2.46".
            var outdoorElement = new XElement(ns + nameof(outdoor),
                new XAttribute("id", outdoor.ID),
                new XAttribute("dbid", outdoor.DbID),
                new XAttribute("height", outdoor.Height),
                new XAttribute("handle", outdoor.ID),
                new XAttribute(nameof(outdoor.OutDoorData.floorHeight), outdoor.OutDoorData.floorHeight.ToString("0.##")),
                new XAttribute(nameof(outdoor.OutDoorData.ceilingOffset), outdoor.OutDoorData.ceilingOffset.ToString("0.##")),
                new XAttribute("class", "DOAS")
            );
            root.Add(outdoorElement);

            // Outdoor pipes are written only when modules are present; they are also left out of
            // the general pipes list below.
            if (HasModules)
            {
                var outdoorPipesElement = new XElement(ns + nameof(outdoor) + "Pipes");
                outdoorElement.Add(outdoorPipesElement);
                int outdoor_index = 0;
                foreach (var pipe in Document.Elements.Where(o_ => o_ is P_OutPipe).Cast<P_OutPipe>())
                {
                    var len0 = pipe.Length0;
                    var banding = pipe.Banding;
                    var id = pipe.ID;
                    var pElement = new XElement(ns + "outdoorPipe",
                        new XAttribute("pindex", pipe.PipeIndex),
                        new XAttribute("len", len0),
                        new XAttribute("bandCnt", banding),
                        new XAttribute("handle", id)
                    );
                    outdoorPipesElement.Add(pElement);
                    outdoor_index++;
                }
            }

            var unitsElement = new XElement(ns + "units");
            outdoorElement.Add(unitsElement);

            // Units are grouped by type in this fixed order: joints, MCUs, EEV kits, headers, then
            // indoors.
            foreach (var joint in Document.Elements.Where(o_ => o_ is P_Joint).Cast<P_Joint>())
            {
                var e = new XElement(ns + nameof(joint),
                    new XAttribute("id", joint.ID),
                    new XAttribute("handle", joint.ID)
                );
                unitsElement.Add(e);
            }

            foreach (var mcu in Document.Elements.Where(o_ => o_ is P_MCU).Cast<P_MCU>())
            {
                var e = new XElement(ns + nameof(mcu),
                    new XAttribute("id", mcu.ID),
                    new XAttribute("dbid", mcu.DbID),
                    new XAttribute("portCnt", mcu.PortCount),
                    new XAttribute("height", mcu.Height),
                    new XAttribute("handle", mcu.ID)
                );
                unitsElement.Add(e);
            }

            foreach (var eev in Document.Elements.Where(o_ => o_ is P_EEVKit).Cast<P_EEVKit>())
            {
                var e = new XElement(ns + "eevkit",
                    new XAttribute("id", eev.ID),
                    new XAttribute("portCnt", eev.PortCount),
                    new XAttribute("handle", eev.ID)
                );
                unitsElement.Add(e);
            }

            foreach (var header in Document.Elements.Where(o_ => o_ is P_Head).Cast<P_Head>())
            {
                var e = new XElement(ns + nameof(header),
                    new XAttribute("id", header.ID),
                    new XAttribute("portCnt", header.PortCount),
                    new XAttribute("handle", header.ID)
                );
                unitsElement.Add(e);
            }

            foreach(var indoor in Document.Elements.Where(o_ => o_ is P_InDoor).Cast<P_InDoor>())
            {
                var e = new XElement(ns + nameof(indoor),
                    new XAttribute("id", indoor.ID),
                    new XAttribute("dbid", indoor.DbID),
                    new XAttribute("height", indoor.Height),
                    new XAttribute("handle", indoor.ID)
                );
                unitsElement.Add(e);
            }

            var pipesElement = new XElement(ns + "pipes");
            outdoorElement.Add(pipesElement);

            // Pipes missing either end are left out, since both IDs are written as pid and cid.
            var pipesWithValidFromAndTo = Document.Elements
                .Where(o_ => !(o_ is P_OutPipe) && o_ is P_Pipe)
                .Cast<P_Pipe>()
                .Where(o_ => o_.From != null && o_.To != null);


            // Ordering by the From node's ID keeps pipes from the same parent together in the
            // output.
            foreach (var pipe in pipesWithValidFromAndTo
                .OrderBy(o_ => o_.From.ID))
            {
                // Pipes ending at a blank node are skipped and never appear in the XML.
                if (pipe.To is P_BlankNode)
                    continue;

                // Stays 0 when the pipe does not start at a material, for example a pipe leaving
                // the outdoor node.
                int portIndex = 0;
                if(pipe.From is P_Material)
                {
                    // The fixed value 1000 is written for MCU-connection pipes in place of a real
                    // output index.
                    if (pipe.mcuConnection)
                        portIndex = 1000;
                    else
                        portIndex = (pipe.From as P_Material).OuputIndex(pipe);
                }

                var e = new XElement(ns + nameof(pipe),
                    new XAttribute("pid", pipe.From.ID),
                    new XAttribute("cid", pipe.To.ID),
                    new XAttribute("portIndex", portIndex),
                    new XAttribute("len", pipe.Length0),
                    new XAttribute("bandCnt", pipe.Banding),
                    new XAttribute("handle", pipe.ID)
                );
                pipesElement.Add(e);
            }

            return doc.ToString();
        }

        /// <summary>
        /// The as cast gives null for an indoor node that is not a P_DoasInDoor, and that null is
        /// passed to the constructor.
        /// </summary>
        public override Dvm_P_Indoor Create_Dvm_P_Indoor(P_InDoor indoor)
        {
            return new Dvm_P_DoasIndoor(indoor as P_DoasInDoor);
        }

        /// <summary>
        /// With the default argument, or a non-DOAS outdoor, the constructor receives null.
        /// </summary>
        public override Dvm_P_Outdoor Create_Dvm_P_Outdoor(P_OutDoor outdoor = null)
        {
            return new Dvm_P_DoasOutdoor(outdoor as P_DoasOutDoor);
        }
    }
}
