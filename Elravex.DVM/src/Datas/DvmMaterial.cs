/*
 * Describes one piping material, such as a joint, header, EEV kit, MCU or HRC. ReadXml calls the
 * base reader, then sets Type from the XML element's tag name and applies per-type defaults. The
 * MCU methods check each indoor unit's capacity against the CapFrom..CapTo window.
 * MCU_GetMaxConnectableIndoors then picks indoors greedily while the total capacity and port
 * limits hold.
 */
using Elravex.DVM.Services;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Elravex.DVM.Datas
{
    public class DvmMaterial : DvmData
    {
        public const String TYPE_JOINT = "joint";
		public const String TYPE_HEADER = "header";
		public const String TYPE_EEVKIT = "eevkit";
		public const String TYPE_MCU = "mcu";
		public const String TYPE_HRC = "hrc";

		/// <summary>
		/// -1 means the power string has not yet given a count; PowerLineCount caches the parsed
		/// value here.
		/// </summary>
		private int m_powerLineCount = -1;
		#region Properties

		[DvmProperty]
        public String Type { get; set; }
		[DvmProperty(Tag = "portCount")]
		public int PortCount { get; set; }
		
        public override String Label { get { return StringService.TR(Type); } }
		[DvmProperty(Tag = "eevkit")]
		public bool EEVKit { get; set; }
		public int Address { get; set; }
		[DvmProperty(Tag = "isHRC")]
		public bool isHRC { get; set; }
		
		public bool IsJoint { get { return Type == TYPE_JOINT; } }
		public bool IsHeader { get { return Type == TYPE_HEADER; } }
		public bool IsEEVKit { get { return Type == TYPE_EEVKIT; } }
		public bool IsMCU { get { return Type == TYPE_MCU; } }
		public bool IsHRC { get { return Type == TYPE_HRC; } } 

		[DvmProperty(Tag = "capFrom")]
		public double CapFrom { get; set; }
		[DvmProperty(Tag = "capTo")]
		public double CapTo { get; set; }
		[DvmProperty(Tag = "cap2Port")]
		public double Cap2Port { get; set; }
		[DvmProperty(Tag = "capTot")]
		public double CapTot { get; set; }
        [DvmProperty(Tag = "isType2MCU")]
        public bool isType2MCU { get; set; }
        #endregion

        [DvmProperty(Tag = "mci")]
        public String mci { get; set; }
        [DvmProperty(Tag = "cbrkName")]
		public String cbrkName { get; set; }
		[DvmProperty(Tag = "power")]
		public String power { get; set; }
        [DvmProperty(Tag = "mcuConnection")]
        public bool mcuConnection { get; set; }

        #region Method
        public bool IsMCUAccept(DvmInDoor indoor, out int portCount)
        {
            portCount = 1;
            // Accepts only CapFrom < capacity <= CapTo; with CapFrom 0 and CapTo 5.6, a capacity
            // of 5.6 is accepted and 0 is rejected.
            if (indoor.CCap <= CapFrom || CapTo < indoor.CCap)
                return false;

            // Capacities at or above Cap2Port occupy two ports instead of one.
            if (Cap2Port <= indoor.CCap)
                portCount = 2;
            return true;
        }
        public bool IsMCUAccept(double indoor_cap, out int portCount)
        {
            portCount = 1;
            if (indoor_cap <= CapFrom || CapTo < indoor_cap)
                return false;

            if (Cap2Port <= indoor_cap)
                portCount = 2;
            return true;
        }

		public int PowerLineCount
		{
			get
			{
				// When parsing fails, the field stays -1, so every later read parses the string
				// again.
				if (m_powerLineCount == -1 && !String.IsNullOrEmpty(power))
				{
					String[] type = power.Split(',');
					int c = 0;
					// Reads the second comma-separated field; "x,3" gives 3, while "x" alone
					// leaves -1.
					if (type.Length > 1 && Int32.TryParse(type[1], out c))
					{
						m_powerLineCount = c;
					}
					return m_powerLineCount;
				}
				else
					return m_powerLineCount;
			}
		}
		/// <summary>
		/// Every indoor must fit the capacity window; an empty list returns true.
		/// </summary>
		public bool IsMCUAccept( List<DvmInDoor> indoors )
		{
			int portCount;
			foreach( DvmInDoor indoor in indoors )
			{
				if( !IsMCUAccept( indoor, out portCount ) ) return false;
			}
			return true;
		}

		/// <summary>
		/// Walks indoors in list order and skips any that do not fit instead of stopping, so a
		/// later, smaller indoor can still be added. needPort returns nextPort plus all ports used.
		/// </summary>
		public List<DvmInDoor> MCU_GetMaxConnectableIndoors( List<DvmInDoor> indoors, double currentCap, int nextPort, out int needPort)
        {
            List<DvmInDoor> result = new List<DvmInDoor>();
            double calCap = currentCap;
            needPort = nextPort;
            int portCount;
            foreach (DvmInDoor indoor in indoors)
            {
                if (IsMCUAccept(indoor, out portCount) == false)
                    continue;

                if ((indoor.CCap + calCap) > CapTot)
                    continue;

                // A two-port indoor counted from an odd port takes three: with needPort 3, it
                // becomes 6.
                if (portCount == 2 && needPort % 2 == 1)
                    portCount = 3;

                if ((needPort + portCount) > PortCount)
                    continue;

                needPort = needPort + portCount;
                calCap += indoor.CCap;

                result.Add(indoor);
            }
            return result;
        }
		#endregion

		public override void ReadXml( XElement xElement )
		{
			base.ReadXml( xElement );
			// The tag name replaces any Type read earlier, so the Is* checks compare against the
			// element name.
			this.Type = xElement.Name.LocalName;
			// A joint with no port count, or zero, gets 2.
			if( Type == TYPE_JOINT && PortCount == 0 ) PortCount = 2;
			// After this, an mcu element flagged isHRC reports IsHRC and not IsMCU.
			if( Type == TYPE_MCU && isHRC ) Type = TYPE_HRC;
		}
    }
}
