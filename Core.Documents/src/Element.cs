using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Core.Documents
{
    /// <summary>
    /// A node of the document: its data (ID, parent, master, name, number, type) lives in an
    /// ElementData, its values in parameters of the ParamTable. Changes are tracked against the
    /// data last accepted, so a transaction can be aborted or recorded for undo.
    /// </summary>
    public class Element : INotifyPropertyChanged
    {
        private ElementData m_curData = new ElementData();
        private ElementData m_oldData;
        private Document m_document;
        private ElementTable m_elementTable;
        private ParameterTable m_paramTable;
        private Element m_parent;
        private ParamCollection m_params;

        public event Action<Parameter> ParameterChanged;

        public event Action<Element> Disposing;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// An element outside a document owns its own tables, so a pasted graph can be built
        /// without one.
        /// </summary>
        public Element()
        {
            m_params = new ParamCollection { Elem = this };
        }

        #region properties

        public uint ID { get { return m_curData.ID; } }

        public uint PID { get { return m_curData.PID; } }

        public uint MasterID { get { return m_curData.Master; } }

        public string ElementType { get { return m_curData.ElementType; } }

        public string Name
        {
            get { return m_curData.Name; }
            set
            {
                if (m_curData.Name == value) return;
                BeginChange();
                m_curData.Name = value;
                InvokePropertyChanged("Name");
            }
        }

        /// <summary>
        /// Children are ordered by Number.
        /// </summary>
        public int Number
        {
            get { return m_curData.Number; }
            set
            {
                if (m_curData.Number == value) return;
                BeginChange();
                m_curData.Number = value;
                InvokePropertyChanged("Number");
            }
        }

        /// <summary>
        /// Parameters missing on this element are read from the master (see ParamCollection).
        /// </summary>
        public Element Master
        {
            get { return MasterID == 0 ? null : ElementTable.GetElement(MasterID); }
            set { SetMaster(value == null ? 0 : value.ID); }
        }

        /// <summary>
        /// In a document the parent is looked up by PID, so it follows undo and reload; outside
        /// a document it is the element last assigned.
        /// </summary>
        public Element Parent
        {
            get
            {
                if (Document == null) return m_parent;
                return PID == 0 ? null : ElementTable.GetElement(PID);
            }
            set
            {
                m_parent = value;
                SetParent(value == null ? 0 : value.ID);
            }
        }

        public IEnumerable<Element> Children { get { return GetChildren<Element>(); } }

        /// <summary>
        /// This element's own live parameters by name; inherited ones are not listed.
        /// </summary>
        public Dictionary<string, Parameter> Parameters { get { return ParamTable.GetParameters(this); } }

        public ParamCollection Params { get { return m_params; } }

        public Document Document { get { return m_document; } }

        public ElementTable ElementTable
        {
            get
            {
                if (m_document != null) return m_document.ElementTable;
                return m_elementTable ?? (m_elementTable = new ElementTable(this));
            }
        }

        public ParameterTable ParamTable
        {
            get
            {
                if (m_document != null) return m_document.ParameterTable;
                return m_paramTable ?? (m_paramTable = new ParameterTable(this));
            }
        }

        public ElementStates State { get; private set; }

        public bool IsDeleted { get; private set; }

        public bool IsDisposed { get; private set; }

        #endregion

        #region tree

        public IEnumerable<T> GetChildren<T>() where T : Element
        {
            return ElementTable.GetChildren<T>(this);
        }

        public T GetChild<T>() where T : Element
        {
            return GetChildren<T>().FirstOrDefault();
        }

        public T GetChild<T>(string name) where T : Element
        {
            return ElementTable.GetFirstChild<T>(this, name);
        }

        /// <summary>
        /// Creates a new child of a registered type, numbered after the last child.
        /// </summary>
        public T AddChild<T>() where T : Element
        {
            return ElementTable.CreateInstance<T>(this, null);
        }

        /// <summary>
        /// Moves an existing element under this one, after the last child.
        /// </summary>
        public T AddChild<T>(T child) where T : Element
        {
            child.Number = GetChildren<Element>().Where(o_ => o_ != child).Select(o_ => o_.Number + 1).LastOrDefault();
            child.Parent = this;
            OnChildAdded(child);
            InvokeChildAdded(child);
            return child;
        }

        /// <summary>
        /// The nearest element of type T above this one, this one not included.
        /// </summary>
        public T GetFirstAncestor<T>() where T : Element
        {
            for (var p = Parent; p != null; p = p.Parent)
            {
                if (p is T) return (T)p;
            }
            return null;
        }

        /// <summary>
        /// True when element is above this one in the tree. Example: child.IsAncestor(parent).
        /// </summary>
        public bool IsAncestor(Element element)
        {
            for (var p = Parent; p != null; p = p.Parent)
            {
                if (p == element) return true;
            }
            return false;
        }

        /// <summary>
        /// Owners of live parameters that refer to this element.
        /// </summary>
        public List<T> GetElementsReferThis<T>() where T : Element
        {
            return ParamTable.GetElemsByRefElement<T>(ID);
        }

        public List<T> GetElementsReferThisWithParam<T>(string param) where T : Element
        {
            return ParamTable.GetElemByRefElement<T>(ID, param);
        }

        #endregion

        #region data and states

        public ElementData GetCurData()
        {
            return Copy(m_curData);
        }

        /// <summary>
        /// The data last accepted; a new element has none and gives its current data.
        /// </summary>
        public ElementData GetOldData()
        {
            return Copy(m_oldData ?? m_curData);
        }

        /// <summary>
        /// Takes name, number, parent and master from data; ID and type stay.
        /// </summary>
        public void SetCurData(ElementData data)
        {
            Name = data.Name;
            Number = data.Number;
            SetParent(data.PID);
            SetMaster(data.Master);
        }

        internal void InitializeDocumentElement(Document document, ElementData data)
        {
            m_document = document;
            m_curData = Copy(data);
            m_oldData = null;
            State = ElementStates.New;
            IsDeleted = false;
        }

        /// <summary>
        /// A new or modified element becomes Old, and its data the accepted one. A deleted element
        /// leaves the table and is disposed.
        /// </summary>
        public void AcceptChange()
        {
            switch (State)
            {
                case ElementStates.New:
                case ElementStates.Modified:
                    State = ElementStates.Old;
                    m_oldData = Copy(m_curData);
                    ElementTable.SetUnChanged(this);
                    break;
                case ElementStates.Deleted:
                    ElementTable.Remove(this);
                    ParamTable.Remove(this);
                    Dispose();
                    break;
            }
        }

        /// <summary>
        /// A new element leaves the table and is disposed; a modified or deleted one gets its
        /// accepted data back and is Old again.
        /// </summary>
        public void AbortChange()
        {
            switch (State)
            {
                case ElementStates.New:
                    IsDeleted = true;
                    ElementTable.Remove(this);
                    ParamTable.Remove(this);
                    Dispose();
                    break;
                case ElementStates.Modified:
                case ElementStates.Deleted:
                    var old = m_oldData;
                    IsDeleted = false;
                    SetCurData(old);
                    State = ElementStates.Old;
                    m_oldData = Copy(old);
                    ElementTable.SetUnChanged(this);
                    break;
            }
        }

        /// <summary>
        /// Elements whose parameters refer to this one are told first (by default they drop the
        /// reference), then children and parameters are deleted with it. A new element leaves
        /// the table at once; an accepted one is kept as Deleted until the change is accepted or
        /// aborted.
        /// </summary>
        public void Delete()
        {
            if (IsDeleted || IsDisposed) return;

            foreach (var elem in GetElementsReferThis<Element>())
                elem.OnRefDeleting(this);
            foreach (var child in GetChildren<Element>().ToList())
                child.Delete();
            foreach (var param in Parameters.Values.ToList())
                param.Delete();

            IsDeleted = true;
            if (State == ElementStates.New)
            {
                ElementTable.Remove(this);
                ParamTable.Remove(this);
                Dispose();
                return;
            }
            State = ElementStates.Deleted;
            ElementTable.SetChanged(this);
        }

        /// <summary>
        /// Removes this element alone, at once and without telling others; undo uses it, because
        /// the recorded steps restore children, parameters and references themselves.
        /// </summary>
        internal void DeleteForced()
        {
            if (IsDisposed) return;
            IsDeleted = true;
            ElementTable.Remove(this);
            Dispose();
        }

        public void Dispose()
        {
            if (IsDisposed) return;
            OnDisposing();
            if (Disposing != null) Disposing(this);
            IsDisposed = true;
        }

        private void BeginChange()
        {
            if (State != ElementStates.Old) return;
            if (m_oldData == null) m_oldData = Copy(m_curData);
            State = ElementStates.Modified;
            ElementTable.SetChanged(this);
        }

        private void SetParent(uint pid)
        {
            if (pid == PID) return;
            var old = PID;
            BeginChange();
            m_curData.PID = pid;
            ElementTable.UpdateParent(ID, old, pid);
            InvokePropertyChanged("Parent");
        }

        private void SetMaster(uint master)
        {
            if (master == MasterID) return;
            var old = MasterID;
            BeginChange();
            m_curData.Master = master;
            ElementTable.UpdateMaster(ID, old, master);
            InvokePropertyChanged("Master");
        }

        private static ElementData Copy(ElementData data)
        {
            return new ElementData
            {
                ID = data.ID,
                PID = data.PID,
                Master = data.Master,
                Name = data.Name,
                Number = data.Number,
                ElementType = data.ElementType,
                IsSelected = data.IsSelected
            };
        }

        #endregion

        #region notifications

        internal void InvokeParameterChanged(Parameter parameter)
        {
            OnParameterChanged(parameter);
            if (ParameterChanged != null) ParameterChanged(parameter);
            if (Document != null) Document.InvokeParameterChanged(parameter);
        }

        internal void InvokeParameterAdded(Parameter parameter)
        {
            InvokeParameterChanged(parameter);
        }

        internal void InvokeParameterRemoving(Parameter parameter)
        {
            InvokeParameterChanged(parameter);
        }

        internal void InvokeChildAdded(Element child)
        {
            InvokePropertyChanged("Children");
        }

        public void InvokePropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        protected virtual void OnParameterChanged(Parameter parameter)
        {
        }

        protected virtual void OnDisposing()
        {
        }

        protected internal virtual void OnChildAdded(Element child)
        {
        }

        /// <summary>
        /// Called on the element a reference parameter now points at.
        /// </summary>
        protected internal virtual void OnAddRefence(Parameter parameter)
        {
        }

        protected internal virtual void OnRemoveReference(Parameter parameter)
        {
        }

        /// <summary>
        /// Called before element, which a parameter of this one refers to, is deleted. By default
        /// the reference is cleared: an ElementRef becomes 0, an ElementRefArray loses the ID.
        /// </summary>
        protected virtual void OnRefDeleting(Element element)
        {
            foreach (var param in Parameters.Values.ToList())
            {
                if (param.ParamaterType == ParamTypes.ElementRef && param.ElementRefValue == element.ID)
                    param.ElementRefValue = 0;
                else if (param.ParamaterType == ParamTypes.ElementRefArray && param.ElementRefArrayValue != null && param.ElementRefArrayValue.Contains(element.ID))
                    param.ElementRefArrayValue = param.ElementRefArrayValue.Where(o_ => o_ != element.ID).ToArray();
            }
        }

        #endregion

        public override string ToString()
        {
            return m_curData.ToString();
        }
    }
}
