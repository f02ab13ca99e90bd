/*
 * Placeholder node in the piping tree that accepts dropped materials and indoor units and puts
 * them in its place. Each drop method first checks the input pipe's mcuConnection flag and the
 * surrounding P_MCU or P_HRC. When the placement is refused, it shows "can't connect indoors" and
 * stops. Accepted drops do one of three things: add new data on the input pipe and delete this
 * node, swap parents between this node and an existing node, or hand the move to the enclosing
 * MCU. Afterwards the MCUs involved refresh their two-port pipes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Collections.Generic;

using Core.Documents;
using Elravex.DVM.Datas;
using Elravex.DVM.Services;

namespace Elravex.DVM.Models
{
	[XElement]
	public class P_BlankNode : P_Node
	{
		public override string Label { get { return StringService.TR("Blank Node"); } }

		/// <summary>
		/// Places a new material from data on this blank's input pipe, and does nothing when there
		/// is no input pipe.
		/// </summary>
		public void DropMaterial(DvmMaterial mat)
		{
			var pipe = InputPipe;
			if (pipe == null) return;
			// On an MCU connection only a material with isType2MCU set is allowed, unless the
			// pipe's parent is a P_HRC.
			if (pipe.mcuConnection && !(mat.isType2MCU) && !(pipe.Parent is P_HRC))
			{
				MessageBox.Show(StringService.TR("can't connect indoors"));
				return;
			}

			// An MCU material may not go on an ordinary pipe inside an MCU. The exception is a
			// P_HRC where the pipe starts at a P_Joint, which is what the empty branch lets
			// through.
			if(!(pipe.mcuConnection) && mat.IsMCU)
			{
				var mcu = pipe.GetFirstAncestor<P_MCU>();
				var hrc = mcu as P_HRC;
				if(hrc != null && (pipe.From is P_Joint))
				{

				}
				else if (mcu != null)
				{
                    MessageBox.Show(StringService.TR("can't connect indoors"));
                    return;
				}
			}

			// The blank is removed first, and the material is then added on the freed pipe.
			Delete();
			pipe.AddMaterial(mat);
		}

		/// <summary>
		/// Swaps an existing material with this blank so that each takes the other's input pipe.
		/// Returns false when mat is an ancestor of this node or the move is refused.
		/// </summary>
		public bool DropMaterial(P_Material mat)
		{
			if (IsAncestor(mat)) return false;

            var from_mcu = mat.GetFirstAncestor<P_MCU>();
            var to_mcu = GetFirstAncestor<P_MCU>();


			var pipe = mat.InputPipe;
			if (pipe.mcuConnection || to_mcu is P_HRC)
			{
                MessageBox.Show(StringService.TR("can't connect indoors"));
                return false;
			}

            var to_pipe = InputPipe;

            // Both links change on each side, the node's Parent and the pipe's To. For example, a
            // material on pipe A and the blank on pipe B end with the material on B and the blank
            // on A.
            mat.Parent = to_pipe;
            to_pipe.To = mat;

            Parent = pipe;
            pipe.To = this;

            // The source MCU is refreshed here only when it differs from the destination, which is
            // refreshed below in any case.
            if (from_mcu != null && from_mcu != to_mcu)
            {
                from_mcu.Update2PortPipes();
            }

            if (to_mcu != null)
            {
                to_mcu.Update2PortPipes();
                // The move has already been applied when this check fails; it is undone before
                // the message is shown.
                if (!to_mcu.Check2PortAcceptable(mat))
                {
                    mat.Parent = pipe;
                    pipe.To = mat;
                    Parent = to_pipe;
                    to_pipe.To = this;
                    to_mcu.Update2PortPipes();
                    if (from_mcu != null && from_mcu != to_mcu)
                        from_mcu.Update2PortPipes();
                    MessageBox.Show(StringService.TR("can't connect indoors"));
                    return false;
                }
            }
			return true;
		}

		/// <summary>
		/// Moves an existing indoor unit to this blank's position. Inside an MCU the MCU does the
		/// move; otherwise it regroups around an EEVKit or does a plain parent swap.
		/// </summary>
		public void DropInDoor(P_InDoor inDoor)
		{
			if (IsAncestor(inDoor)) return;

			var pipe = InputPipe;
			if (pipe.mcuConnection && !(pipe.Parent is P_HRC))
			{
				MessageBox.Show(StringService.TR("can't connect indoors"));
				return;
			}

			var to_pipe = inDoor.InputPipe;

			var to_mcu = GetFirstAncestor<P_MCU>();
            var from_mcu = inDoor.GetFirstAncestor<P_MCU>();
            // The move is delegated to MoveIndoor with this blank's port number, and the source
            // MCU is refreshed afterwards.
            if(to_mcu != null) {
                to_mcu.MoveIndoor(inDoor, this, to_mcu.GetPortNum(this));
                if (from_mcu != null)
                    from_mcu.Update2PortPipes();
                return;
			}
			
			if (!inDoor.DvmInDoor.EEVKit)
			{
				var groupOwner = inDoor.InputPipe.Parent as P_EEVKit;
				var groupOwner1 = InputPipe.Parent as P_EEVKit;
				// groupChanging is true when every output pipe of the indoor's kit but one ends in
				// a blank; with four outputs, three blanks qualify.
				var groupChanging = groupOwner.OutputPipes.Where(o_ => (o_.To is P_BlankNode)).Count() == groupOwner.OutputPipeCount - 1;

				if (groupOwner1 == null)
				{
					// In that case the whole kit moves to this pipe instead of the single indoor,
					// and the blank takes the kit's old place.
					if (groupChanging)
					{

						to_pipe = groupOwner.InputPipe;
						groupOwner.Parent = pipe;
						Parent = to_pipe;

                        if (from_mcu != null)
                            from_mcu.Update2PortPipes();

						return;
					}

					// Otherwise a new indoor is built from the same data on this pipe after the
					// old one is deleted, and the blank moves to the old pipe.
					var inDoorData = inDoor.DvmInDoor;
					inDoor.Delete();
					pipe.AddInDoor(inDoorData);
					Parent = to_pipe;
				}
				else
				{
					// The destination is also under a kit, so the indoor is simply reparented. If
					// its old kit had only that indoor, the blank takes the kit's place and the
					// kit is deleted unless it is an ancestor of this node.
					inDoor.Parent = pipe;
					if (groupChanging)
					{
						Parent = groupOwner.InputPipe;
						if (!IsAncestor(groupOwner))
							groupOwner.Delete();
					}
					else
					{
						Parent = to_pipe;
					}
				}
            }
			else
			{
				inDoor.Parent = pipe;
				Parent = to_pipe;
            }
            if (from_mcu != null)
                from_mcu.Update2PortPipes();
		}

		public void DropInDoors(List<DvmInDoor> inDoors)
		{
			// Only the first unit in the list is placed, and an empty list does nothing.
			var first = inDoors.FirstOrDefault();
			if(first == null) return;
			var inputPipe = InputPipe;
			if (inputPipe.mcuConnection && !(inputPipe.Parent is P_HRC))
			{
				MessageBox.Show(StringService.TR("can't connect indoors"));
				return;
			}

			var mcu = inputPipe.GetFirstAncestor<P_MCU>();
			// Inside an MCU the MCU adds the unit at the port number of the input pipe.
			if(mcu != null)
			{
				var index = mcu.GetPortNum(inputPipe);
				mcu.AddIndoor(first, this, index);
				return;
			}

			// The blank is detached from the pipe before the indoor is added there, and then
			// deleted.
			Parent = null;
			inputPipe.AddInDoor(first);
			Delete();
		}
	}
}
