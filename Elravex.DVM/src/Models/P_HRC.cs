/*
 * Fills an HRC unit with its default children. If the material requires one, it first adds an
 * MCU-connection pipe, then adds one child per material port, wrapping any node that is not a pipe
 * in a new pipe.
 */
using Core.Documents;
using Elravex.DVM.Datas;

namespace Elravex.DVM.Models
{
	[XElement]
	public class P_HRC : P_MCU
	{
		internal override void SetDefaultChildren(P_Node[] children)
		{
			var mat = DvmMaterial;
			if (DvmMaterial.IsHRC)
			{
				var mcuPipe = OutputPipeMcuConnection;
				if (mcuPipe == null)
				{
					var blank = AddBlankNode();
					mcuPipe = blank.Parent as P_Pipe;
					mcuPipe.mcuConnection = true;
				}
			}

			for (int i = 0; i < mat.PortCount; i++)
			{
				// If the array is null, too short or has a null slot, that port index gets a blank
				// node instead.
				if (children != null &&
					children.Length > i &&
					children[i] != null)
				{
					var node = children[i];
					if (node is P_Pipe) AddChild<P_Node>(node);
					else
					{
						var pipe = AddChild<P_Pipe>();
						pipe.AddChild<P_Node>(node);
					}
				}
				else
				{
					AddBlankNode();
				}
			}
		}

		public P_HRC()
		{
		}
	}
}
