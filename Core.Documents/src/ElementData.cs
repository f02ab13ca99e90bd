/*
 * Holds an element's ID, parent and master IDs, name, number and type string, and converts them to
 * and from an Elm XML element and the ISerializable form using the same attribute keys; IsSelected
 * is kept in neither form.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace Core.Documents {
	[Serializable]
	public class ElementData : ISerializable {
		internal const string KEY_ELEMENT = "Elm";
		internal const string KEY_ID = "ID";
		internal const string KEY_PID = "P";
		internal const string KEY_NAME = "Nm";
		internal const string KEY_NUMBER = "NUM";
		internal const string KEY_MASTER = "Mst";
		internal const string KEY_ELEMENT_TYPE = "Ty";

		public uint ID;
		public uint PID;
		public uint Master;
		public String Name;
		public int Number;
		public String ElementType;

		public bool IsSelected;

		public ElementData() { }
		/// <summary>
		/// Reads an element written by GetXElement; ID and Ty must be present, and absent optional
		/// attributes leave zeros and a null Name.
		/// </summary>
		public ElementData(XElement xData) {
			ID = uint.Parse(xData.Attribute(KEY_ID).Value);

			if (xData.Attribute(KEY_NUMBER) != null) Number = int.Parse(xData.Attribute(KEY_NUMBER).Value);
			// TryParse leaves PID at 0 on text that is not a valid uint, whereas Number above
			// throws on bad text.
			if (xData.Attribute(KEY_PID) != null) uint.TryParse(xData.Attribute(KEY_PID).Value, out PID);
			if (xData.Attribute(KEY_NAME) != null) Name = xData.Attribute(KEY_NAME).Value;
			if (xData.Attribute(KEY_MASTER) != null) uint.TryParse(xData.Attribute(KEY_MASTER).Value, out Master);

			ElementType = xData.Attribute(KEY_ELEMENT_TYPE).Value;
		}
		/// <summary>
		/// Zero PID, Master and Number and an empty Name are omitted, so they come back as defaults
		/// when read.
		/// </summary>
		public XElement GetXElement() {
			var e = new XElement(KEY_ELEMENT);
			e.Add(new XAttribute(KEY_ID, ID));
			if (PID != 0) e.Add(new XAttribute(KEY_PID, PID));
			if (Master != 0) e.Add(new XAttribute(KEY_MASTER, Master));
			if (Number != 0) e.Add(new XAttribute(KEY_NUMBER, Number));
			e.Add(new XAttribute(KEY_ELEMENT_TYPE, ElementType));
			if (!String.IsNullOrEmpty(Name)) e.Add(new XAttribute(KEY_NAME, Name));

			return e;
		}
		public override String ToString() {
			return ElementType + "  " + ID + " " + Name;
		}

		internal ElementData(SerializationInfo info, StreamingContext context) {
			ID = info.GetUInt32(KEY_ID);
			PID = info.GetUInt32(KEY_PID);
			Master = info.GetUInt32(KEY_MASTER);
			Name = info.GetString(KEY_NAME);
			Number = info.GetInt32(KEY_NUMBER);
			ElementType = info.GetString(KEY_ELEMENT_TYPE);
		}
		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue(KEY_ID, ID);
			info.AddValue(KEY_PID, PID);
			info.AddValue(KEY_MASTER, Master);
			// A null Name is stored as an empty string, so it deserializes as "" rather than null.
			info.AddValue(KEY_NAME, Name ?? "");
			info.AddValue(KEY_NUMBER, Number);
			info.AddValue(KEY_ELEMENT_TYPE, ElementType);
		}
	}
}
