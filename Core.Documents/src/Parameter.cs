using System;

using Core.XMath;

namespace Core.Documents
{
    /// <summary>
    /// A named value of an element, kept in the ParameterTable. Like elements, a parameter tracks
    /// its changes against the data last accepted, so they can be aborted or recorded for undo.
    /// The typed accessors read null when the stored value is not of that type.
    /// </summary>
    public class Parameter
    {
        private ParameterData m_curData;
        private ParameterData m_oldData;
        private Element m_element;

        public Parameter(ParameterData data)
        {
            m_curData = Copy(data);
            State = ParameterStates.New;
        }

        public Parameter(Element element, uint id, string name)
        {
            m_curData = new ParameterData { ID = id, EID = element == null ? 0 : element.ID, Name = name };
            m_element = element;
            State = ParameterStates.New;
        }

        #region properties

        public uint ID { get { return m_curData.ID; } }

        public uint EID { get { return m_curData.EID; } }

        public string Name { get { return m_curData.Name; } }

        public Document Document { get; internal set; }

        /// <summary>
        /// In a document the owner is looked up by EID, so a parameter finds the element again
        /// after undo has recreated it.
        /// </summary>
        public Element Element
        {
            get
            {
                if (Document != null) return Document.ElementTable.GetElement<Element>(EID);
                return m_element;
            }
            internal set { m_element = value; }
        }

        public ParamTypes ParamaterType
        {
            get { return m_curData.ParameterType; }
            internal set { m_curData.ParameterType = value; }
        }

        /// <summary>
        /// Setting a value marks an accepted parameter Modified, updates the reference maps for
        /// element references and tells the owner. Setting an equal non-array value does nothing.
        /// </summary>
        public object Value
        {
            get { return m_curData.Value; }
            set
            {
                if (!(value is Array) && Equals(m_curData.Value, value)) return;
                BeginChange();
                m_curData.Value = value;
                ValueChanged();
            }
        }

        public ParameterStates State { get; private set; }

        public bool IsDeleted { get; private set; }

        public bool IsDisposed { get; private set; }

        private ParameterTable Table
        {
            get
            {
                if (Document != null) return Document.ParameterTable;
                return m_element == null ? null : m_element.ParamTable;
            }
        }

        #endregion

        #region typed values

        public bool? BooleanValue
        {
            get { return ParameterData.ToBool(Value); }
            set { Value = value; }
        }

        public bool[] BooleanArrayValue
        {
            get { return ParameterData.ToBoolArray(Value); }
            set { Value = value; }
        }

        public double? LengthValue
        {
            get { return ParameterData.ToDouble(Value); }
            set { Value = value; }
        }

        public double[] LengthArrayValue
        {
            get { return ParameterData.ToDoubleArray(Value); }
            set { Value = value; }
        }

        public double? WeightValue
        {
            get { return ParameterData.ToDouble(Value); }
            set { Value = value; }
        }

        public double[] WeightArrayValue
        {
            get { return ParameterData.ToDoubleArray(Value); }
            set { Value = value; }
        }

        public double? AreaValue
        {
            get { return ParameterData.ToDouble(Value); }
            set { Value = value; }
        }

        public double[] AreaArrayValue
        {
            get { return ParameterData.ToDoubleArray(Value); }
            set { Value = value; }
        }

        public double? AngleValue
        {
            get { return ParameterData.ToDouble(Value); }
            set { Value = value; }
        }

        public double[] AngleArrayValue
        {
            get { return ParameterData.ToDoubleArray(Value); }
            set { Value = value; }
        }

        public double? DoubleValue
        {
            get { return ParameterData.ToDouble(Value); }
            set { Value = value; }
        }

        public double[] DoubleArrayValue
        {
            get { return ParameterData.ToDoubleArray(Value); }
            set { Value = value; }
        }

        public int? IntegerValue
        {
            get { return ParameterData.ToInteger(Value); }
            set { Value = value; }
        }

        public int[] IntegerArrayValue
        {
            get { return ParameterData.ToIntegerArray(Value); }
            set { Value = value; }
        }

        public XVector2? Vector2Value
        {
            get { return ParameterData.ToVector2(Value); }
            set { Value = value; }
        }

        public XVector2[] Vector2ArrayValue
        {
            get { return ParameterData.ToVector2Array(Value); }
            set { Value = value; }
        }

        public XVector2? Location2Value
        {
            get { return ParameterData.ToVector2(Value); }
            set { Value = value; }
        }

        public XVector2[] Location2ArrayValue
        {
            get { return ParameterData.ToVector2Array(Value); }
            set { Value = value; }
        }

        public XVector3? Vector3Value
        {
            get { return ParameterData.ToVector3(Value); }
            set { Value = value; }
        }

        public XVector3[] Vector3ArrayValue
        {
            get { return ParameterData.ToVector3Array(Value); }
            set { Value = value; }
        }

        public XVector3? Location3Value
        {
            get { return ParameterData.ToVector3(Value); }
            set { Value = value; }
        }

        public XVector3[] Location3ArrayValue
        {
            get { return ParameterData.ToVector3Array(Value); }
            set { Value = value; }
        }

        public XVector3? Rotation3Value
        {
            get { return ParameterData.ToVector3(Value); }
            set { Value = value; }
        }

        public XVector3[] Rotation3ArrayValue
        {
            get { return ParameterData.ToVector3Array(Value); }
            set { Value = value; }
        }

        public XVector4? Vector4Value
        {
            get { return ParameterData.ToVector4(Value); }
            set { Value = value; }
        }

        public XVector4[] Vector4ArrayValue
        {
            get { return ParameterData.ToVector4Array(Value); }
            set { Value = value; }
        }

        public XColor? ColorValue
        {
            get { return ParameterData.ToColor(Value); }
            set { Value = value; }
        }

        public XColor[] ColorArrayValue
        {
            get { return ParameterData.ToColorArray(Value); }
            set { Value = value; }
        }

        public uint? ElementRefValue
        {
            get { return ParameterData.ToUInt(Value); }
            set { Value = value; }
        }

        public uint[] ElementRefArrayValue
        {
            get { return ParameterData.ToUIntArray(Value); }
            set { Value = value; }
        }

        public string StringValue
        {
            get { return Value as string; }
            set { Value = value; }
        }

        public string ScriptValue
        {
            get { return Value as string; }
            set { Value = value; }
        }

        public byte[] DataValue
        {
            get { return Value as byte[]; }
            set { Value = value; }
        }

        #endregion

        #region data and states

        public ParameterData GetCurData()
        {
            return Copy(m_curData);
        }

        /// <summary>
        /// The data last accepted; a new parameter has none and gives its current data.
        /// </summary>
        public ParameterData GetOldData()
        {
            return Copy(m_oldData ?? m_curData);
        }

        /// <summary>
        /// Takes type and value from data, as a change of this parameter.
        /// </summary>
        public void SetCurData(ParameterData data)
        {
            BeginChange();
            m_curData = Copy(data);
            ValueChanged();
        }

        /// <summary>
        /// A new or modified parameter becomes Old, and its data the accepted one. A deleted
        /// parameter leaves the table and is disposed.
        /// </summary>
        public void AcceptChange()
        {
            switch (State)
            {
                case ParameterStates.New:
                case ParameterStates.Modified:
                    State = ParameterStates.Old;
                    m_oldData = Copy(m_curData);
                    Table.SetUnChanged(this);
                    break;
                case ParameterStates.Deleted:
                    Table.Remove(this);
                    IsDisposed = true;
                    break;
            }
        }

        /// <summary>
        /// A new parameter leaves the table and is disposed; a modified or deleted one gets its
        /// accepted data back and is Old again.
        /// </summary>
        public void AbortChange()
        {
            switch (State)
            {
                case ParameterStates.New:
                    IsDisposed = true;
                    Table.Remove(this);
                    break;
                case ParameterStates.Modified:
                case ParameterStates.Deleted:
                    IsDeleted = false;
                    m_curData = Copy(m_oldData);
                    State = ParameterStates.Old;
                    Table.SetUnChanged(this);
                    ValueChanged();
                    break;
            }
        }

        /// <summary>
        /// The parameter drops out of its element's parameters at once. A new one leaves the table
        /// too; an accepted one is kept as Deleted until the change is accepted or aborted.
        /// </summary>
        public void Delete()
        {
            if (IsDeleted || IsDisposed) return;
            IsDeleted = true;
            if (State == ParameterStates.New)
            {
                Table.Remove(this);
                IsDisposed = true;
                return;
            }
            if (m_oldData == null) m_oldData = Copy(m_curData);
            State = ParameterStates.Deleted;
            Table.SetChanged(this);
            Table.UpdateElementReferenceTable(this);
        }

        private void BeginChange()
        {
            if (State != ParameterStates.Old) return;
            if (m_oldData == null) m_oldData = Copy(m_curData);
            State = ParameterStates.Modified;
            if (Table != null) Table.SetChanged(this);
        }

        private void ValueChanged()
        {
            var table = Table;
            if (table != null && (ParamaterType == ParamTypes.ElementRef || ParamaterType == ParamTypes.ElementRefArray))
                table.UpdateElementReferenceTable(this);

            var element = Element;
            if (element != null) element.InvokeParameterChanged(this);
        }

        /// <summary>
        /// Arrays are copied too, so a snapshot does not change with the array in use.
        /// </summary>
        private static ParameterData Copy(ParameterData data)
        {
            var array = data.Value as Array;
            return new ParameterData
            {
                ID = data.ID,
                EID = data.EID,
                Name = data.Name,
                ParameterType = data.ParameterType,
                Value = array != null ? array.Clone() : data.Value
            };
        }

        #endregion

        public override string ToString()
        {
            return m_curData.ToString();
        }
    }
}
