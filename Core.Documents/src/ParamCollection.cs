/*
 * Gives an Element typed, name-keyed access to parameters that are stored in the element's
 * ParamTable rather than in this object. Reads go through the indexer, which falls back along the
 * chain of Master elements, so a value defined only on a master is visible to elements that use
 * it. Writes go through GetOrCreate, which reuses a parameter from the element's own Parameters or
 * creates one of the requested ParamTypes. Most getters return the caller's default both when no
 * parameter is found and when the found parameter's typed value is null. Elem must be assigned
 * before any member is used.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using Core.XMath;

namespace Core.Documents {
	public class ParamCollection : IEnumerable<Parameter> {
		/// <summary>
		/// Owning element; every member dereferences it and its ParamTable, so it must be set
		/// before first use.
		/// </summary>
		internal Element Elem;

		#region - Parameter -
		/// <summary>
		/// Looks up the name on this element through ParamTable and, when nothing is found, asks
		/// the master's Params indexer, which repeats the same lookup one level up; the result is
		/// null when no element in the chain has the name. Example: element A with master B, where
		/// only B defines "W", returns B's Parameter object for A.Params["W"].
		/// </summary>
		public Parameter this[string name] {
			get {
				var e = Elem.ParamTable.GetParameter(Elem, name);

				if (e == null && Elem.Master != null) {
					e = Elem.Master.Params[name];
				}

				return e;
			}
		}
		#endregion

		#region - suger
		/// <summary>
		/// A parameter that exists but has no boolean value (BooleanValue null) also yields
		/// defBool, the same as a missing one.
		/// </summary>
		public bool GetBool(string name, bool defBool) {
			var e = this[name];
			if (e != null) return e.BooleanValue ?? defBool;
			else return defBool;
		}
		/// <summary>
		/// Unlike the indexer, GetOrCreate does not consult Master, so the parameter written is one
		/// found in or created for this element.
		/// </summary>
		public void SetBool(string name, bool boolvalue) {
			var e = GetOrCreate(name, ParamTypes.Boolean);
			e.BooleanValue = boolvalue;
		}
		public bool[] GetBoolArray(string name, bool[] defBools) {
			var e = this[name];
			if (e != null) return e.BooleanArrayValue ?? defBools;
			else return defBools;
		}
		public void SetBoolArray(string name, bool[] boolvalues)
		{
			var e = GetOrCreate(name, ParamTypes.BooleanArray);
			e.BooleanArrayValue = boolvalues;
		}


		/// <summary>
		/// The remaining typed pairs follow the GetBool/SetBool pattern, differing only in the
		/// Parameter property read or written and the ParamTypes value passed when creating.
		/// </summary>
		public double GetLength(string name, double defLength) {
			var e = this[name];
			if (e != null) return e.LengthValue ?? defLength;
			else return defLength;
		}
		public void SetLength(string name, double length) {
			var e = GetOrCreate(name, ParamTypes.Length);
			e.LengthValue = length;
		}
		public double[] GetLengthArray(string name, double[] defVals) {
			var e = this[name];
			if (e != null) return e.LengthArrayValue ?? defVals;
			else return defVals;
		}
		public void SetLengthArray(string name, double[] value) {
			var p = this.GetOrCreate(name, ParamTypes.LengthArray);
			p.LengthArrayValue = value;
		}



		public double GetWeight(string name, double defWeight) {
			var e = this[name];
			if (e != null) return e.WeightValue ?? defWeight;
			else return defWeight;
		}
		public void SetWeight(string name, double weight) {
			var e = GetOrCreate(name, ParamTypes.Weight);
			e.WeightValue = weight;
		}
		public double[] GetWeightArray(string name, double[] defVals) {
			var e = this[name];
			if (e != null) return e.WeightArrayValue ?? defVals;
			else return defVals;
		}
		public void SetWeightArray(string name, double[] value) {
			var p = this.GetOrCreate(name, ParamTypes.WeightArray);
			p.WeightArrayValue = value;
		}



		public double GetArea(string name, double defArea) {
			var e = this[name];
			if (e != null) return e.AreaValue ?? defArea;
			else return defArea;
		}
		public void SetArea(string name, double area) {
			var e = GetOrCreate(name, ParamTypes.Area);
			e.AreaValue = area;
		}
		public double[] GetAreaArray(string name, double[] defVals) {
			var e = this[name];
			if (e != null) return e.AreaArrayValue ?? defVals;
			else return defVals;
		}
		public void SetAreaArray(string name, double[] value) {
			var p = this.GetOrCreate(name, ParamTypes.AreaArray);
			p.AreaArrayValue = value;
		}

		public double GetAngle(string name, double defAngle) {
			var e = this[name];
			if (e != null) return e.AngleValue ?? defAngle;
			else return defAngle;
		}
		public void SetAngle(string name, double angle) {
			var e = GetOrCreate(name, ParamTypes.Angle);
			e.AngleValue = angle;
		}
		public double[] GetAngleArray(string name, double[] defVals) {
			var e = this[name];
			if (e != null) return e.AngleArrayValue ?? defVals;
			else return defVals;
		}
		public void SetAngleArray(string name, double[] value) {
			var p = this.GetOrCreate(name, ParamTypes.AngleArray);
			p.AngleArrayValue = value;
		}


		/// <summary>
		/// Here the second argument is the default returned when the parameter or its integer value
		/// is missing.
		/// </summary>
		public int GetInteger(string name, int number) {
			var e = this[name];
			if (e != null) return e.IntegerValue ?? number;
			else return number;
		}
		public void SetInteger(string name, int number) {
			var e = GetOrCreate(name, ParamTypes.Integer);
			e.IntegerValue = number;
		}
		public int[] GetIntegerArray(string name, int[] defVals) {
			var e = this[name];
			if (e != null) return e.IntegerArrayValue ?? defVals;
			else return defVals;
		}
		public void SetIntegerArray(string name, int[] value) {
			var p = this.GetOrCreate(name, ParamTypes.IntegerArray);
			p.IntegerArrayValue = value;
		}

		public double GetDouble(string name, double number) {
			var e = this[name];
			if (e != null) return e.DoubleValue ?? number;
			else return number;
		}
		public void SetDouble(string name, double number) {
			var e = GetOrCreate(name, ParamTypes.Double);
			e.DoubleValue = number;
		}
		public double[] GetDoubleArray(string name, double[] defVals) {
			var e = this[name];
			if (e != null) return e.DoubleArrayValue ?? defVals;
			else return defVals;
		}
		public void SetDoubleArray(string name, double[] value) {
			var p = this.GetOrCreate(name, ParamTypes.DoubleArray);
			p.DoubleArrayValue = value;
		}

		public XVector2 GetVector2(string name, XVector2 defVect) {
			var e = this[name];
			if (e != null) return e.Vector2Value ?? defVect;
			else return defVect;
		}
		public void SetVector2(string name, XVector2 vect) {
			var e = GetOrCreate(name, ParamTypes.Vector2);
			e.Vector2Value = vect;
		}
		public XVector2[] GetVector2Array(string name, XVector2[] defVals) {
			var e = this[name];
			if (e != null) return e.Vector2ArrayValue ?? defVals;
			else return defVals;
		}
		public void SetVector2Array(string name, XVector2[] value) {
			var p = this.GetOrCreate(name, ParamTypes.Vector2Array);
			p.Vector2ArrayValue = value;
		}

		/// <summary>
		/// Location2 uses the same XVector2 type as Vector2 but is stored under its own ParamTypes
		/// value and read from Location2Value.
		/// </summary>
		public XVector2 GetLocation2(string name, XVector2 defVect) {
			var e = this[name];
			if (e != null) return e.Location2Value ?? defVect;
			else return defVect;
		}
		public void SetLocation2(string name, XVector2 vect) {
			var e = GetOrCreate(name, ParamTypes.Location2);
			e.Location2Value = vect;
		}
		public XVector2[] GetLocation2Array(string name, XVector2[] defVals) {
			var e = this[name];
			if (e != null) return e.Location2ArrayValue ?? defVals;
			else return defVals;
		}
		public void SetLocation2Array(string name, XVector2[] value) {
			var p = this.GetOrCreate(name, ParamTypes.Location2Array);
			p.Location2ArrayValue = value;
		}

		public XVector3 GetVector3(string name, XVector3 defVect) {
			var e = this[name];
			if (e != null) return e.Vector3Value ?? defVect;
			else return defVect;
		}
		public void SetVector3(string name, XVector3 vect) {
			var e = GetOrCreate(name, ParamTypes.Vector3);
			e.Vector3Value = vect;
		}
		public XVector3[] GetVector3Array(string name, XVector3[] defVals) {
			var e = this[name];
			if (e != null) return e.Vector3ArrayValue ?? defVals;
			else return defVals;
		}
		public void SetVector3Array(string name, XVector3[] value) {
			var p = this.GetOrCreate(name, ParamTypes.Vector3Array);
			p.Vector3ArrayValue = value;
		}

		public XVector3 GetLocation3(string name, XVector3 defVect) {
			var e = this[name];
			if (e != null) return e.Location3Value ?? defVect;
			else return defVect;
		}
		public void SetLocation3(string name, XVector3 vect) {
			var e = GetOrCreate(name, ParamTypes.Location3);
			e.Location3Value = vect;
		}
		public XVector3[] GetLocation3Array(string name, XVector3[] defVals) {
			var e = this[name];
			if (e != null) return e.Location3ArrayValue ?? defVals;
			else return defVals;
		}
		public void SetLocation3Array(string name, XVector3[] value) {
			var p = this.GetOrCreate(name, ParamTypes.Location3Array);
			p.Location3ArrayValue = value;
		}

		public XVector3 GetRotation3(string name, XVector3 defVect) {
			var e = this[name];
			if (e != null) return e.Rotation3Value ?? defVect;
			else return defVect;
		}
		public void SetRotation3(string name, XVector3 vect) {
			var e = GetOrCreate(name, ParamTypes.Rotation3);
			e.Rotation3Value = vect;
		}
		public XVector3[] GetRotation3Array(string name, XVector3[] defVals) {
			var e = this[name];
			if (e != null) return e.Rotation3ArrayValue ?? defVals;
			else return defVals;
		}
		public void SetRotation3Array(string name, XVector3[] value) {
			var p = this.GetOrCreate(name, ParamTypes.Rotation3Array);
			p.Rotation3ArrayValue = value;
		}



		public XVector4 GetVector4(string name, XVector4 defVect) {
			var e = this[name];
			if (e != null) return e.Vector4Value ?? defVect;
			else return defVect;
		}
		public void SetVector4(string name, XVector4 vect) {
			var e = GetOrCreate(name, ParamTypes.Vector4);
			e.Vector4Value = vect;
		}
		public XVector4[] GetVector4Array(string name, XVector4[] defVals) {
			var e = this[name];
			if (e != null) return e.Vector4ArrayValue ?? defVals;
			else return defVals;
		}
		public void SetVector4Array(string name, XVector4[] value) {
			var p = this.GetOrCreate(name, ParamTypes.Vector4Array);
			p.Vector4ArrayValue = value;
		}


		public XColor GetColor(string name, XColor defColor) {
			var e = this[name];
			if (e != null) return e.ColorValue ?? defColor;
			else return defColor;
		}
		public void SetColor(string name, XColor color) {
			var e = GetOrCreate(name, ParamTypes.Color);
			e.ColorValue = color;
		}
		public XColor[] GetColorArray(string name, XColor[] defVals) {
			var e = this[name];
			if (e != null) return e.ColorArrayValue ?? defVals;
			else return defVals;
		}
		public void SetColorArray(string name, XColor[] value) {
			var p = this.GetOrCreate(name, ParamTypes.ColorArray);
			p.ColorArrayValue = value;
		}


		/// <summary>
		/// Uses 0 as the default, so a result of 0 cannot tell a missing parameter from a stored
		/// reference of 0.
		/// </summary>
		public uint GetElementRef(string name) {
			return GetElementRef(name, 0);
		}
		public uint GetElementRef(string name, uint elemRef) {
			var e = this[name];
			if (e != null) return e.ElementRefValue ?? elemRef;
			else return elemRef;
		}
		public void SetElementRef(string name, uint elemRef) {
			var e = GetOrCreate(name, ParamTypes.ElementRef);
			e.ElementRefValue = elemRef;
		}
		/// <summary>
		/// Unlike most getters, refArray is returned only when no parameter is found; a found
		/// parameter whose ElementRefArrayValue is null yields null.
		/// </summary>
		public uint[] GetElementRefArray(string name, uint[] refArray) {
			var e = this[name];
			if (e != null) return e.ElementRefArrayValue;
			else return refArray;
		}
		public void SetElementRefArray(string name, uint[] refArray) {
			var p = this.GetOrCreate(name, ParamTypes.ElementRefArray);
			p.ElementRefArrayValue = refArray;
		}


		/// <summary>
		/// Defaults to null, so callers must handle a null result for a missing parameter.
		/// </summary>
		public string GetString(string name) {
			return GetString(name, null);
		}
		public string GetString(string name, string defStr) {
			var e = this[name];
			if (e != null) return e.StringValue ?? defStr;
			else return defStr;
		}
		public void SetString(string name, string str) {
			var e = GetOrCreate(name, ParamTypes.String);
			e.StringValue = str;
		}

		/// <summary>
		/// Script text is held under ParamTypes.Script and read from ScriptValue, separate from the
		/// String kind, though both carry a string.
		/// </summary>
		public string GetScript(string name, string defStr) {
			var e = this[name];
			if (e != null) return e.ScriptValue ?? defStr;
			else return defStr;
		}
		public void SetScript(string name, string str) {
			var e = GetOrCreate(name, ParamTypes.Script);
			e.ScriptValue = str;
		}


		/// <summary>
		/// As with GetElementRefArray, defData is used only when no parameter is found; a found
		/// parameter returns DataValue even when it is null.
		/// </summary>
		public byte[] GetXData(string name, byte[] defData) {
			var e = this[name];
			if (e != null) return e.DataValue;
			else return defData;
		}
		public void SetXData(string name, byte[] xData) {
			var e = GetOrCreate(name, ParamTypes.Data);
			e.DataValue = xData;
		}
		#endregion

		#region - Helper -
		/// <summary>
		/// Lists only the parameters recorded for this element's ID in
		/// elelement_parameter_relations, not those inherited from Master, resolving each entry
		/// through GetParameter and skipping any that resolve to null. The ContainsKey check turns
		/// an element with no recorded parameters into an empty sequence instead of indexing a
		/// missing key. The Select and Where run lazily, as the caller enumerates.
		/// </summary>
		public IEnumerator<Parameter> GetEnumerator() {
			if (!Elem.ParamTable.elelement_parameter_relations.ContainsKey(Elem.ID)) return new List<Parameter>().GetEnumerator();
			return Elem.ParamTable.elelement_parameter_relations[Elem.ID].Select(o_ => Elem.ParamTable.GetParameter(o_)).Where(o_ => o_ != null).GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

		/// <summary>
		/// paramType is used only when a new parameter has to be created; an existing parameter of
		/// the same name is returned whatever its type, and the null check also covers a name whose
		/// stored entry is null.
		/// </summary>
		private Parameter GetOrCreate(string name, ParamTypes paramType) {
			Parameter param = null;
			if (Elem.Parameters.ContainsKey(name)) param = Elem.Parameters[name];
			if (param == null) param = Elem.ParamTable.CreateParameter(Elem, name, paramType);
			return param;
		}
        #endregion

        /// <summary>
        /// Resolves through the indexer, so when this element lacks the name but a master has it,
        /// the master's parameter is the one deleted; a name found nowhere does nothing.
        /// </summary>
        public void DeleteItem(string p) {
            var pm = this[p];
            if (pm != null) pm.Delete();
        }
	}
}
