/*
 * Adapts an ERV group to the outdoor layout model. The group becomes the outdoor, and a
 * group-specific wire layout replaces the one the base constructor built.
 */
using Elravex.DVM.Datas;
using Elravex.DVM.Services;
using System.Collections.Generic;
using System.Linq;

namespace Elravex.DVM.Layouts
{
	public class ERVGroupLayout : OutDoorLayout
	{
		public ERVGroupLayout(DvmERVGroup ervGroup) : base(ervGroup.Name)
		{
			DvmERVGroup = ervGroup;
			WireLayout = new WireLayoutERVGroup { OutDoorLayout = this };

			// ERVs that are not DvmInDoor instances are dropped by OfType.
			InDoors = ervGroup.ERVs.OfType<DvmInDoor>().ToList();
			Materials = new List<DvmMaterial>();
		}

		public DvmERVGroup DvmERVGroup
		{
			get { return OutDoor as DvmERVGroup; }
			private set { OutDoor = value; }
		}

		public override string ToString()
		{
			return Name;
		}

		public void Reset()
		{
			WireLayout.Reset();
		}
	}
}
