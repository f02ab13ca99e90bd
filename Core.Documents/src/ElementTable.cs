/*
 * Keeps every element of a document or of one parent element in a table keyed by ID, and indexes
 * them by parent ID and by master ID so that children and referrers can be found without a scan.
 * Element classes are first registered in static maps that link a type to its serialized type
 * name. Creation, XML loading and binary loading all go through CreateInstance, which puts the
 * element in the indexes, marks it changed and raises the added events. Changed elements are
 * collected in one set, which the history code reads and AcceptChange or AbortChange settles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;

namespace Core.Documents
{
    public class ElementTable
    {
        /// <summary>
        /// Reading this property uses up an ID, because it returns the current value and then
        /// increments the counter.
        /// </summary>
        internal uint NextID { get { return m_nextID++; } }

        Document m_doc;
        public Document Document { get { return m_doc; } }

        Element m_parentElement;
        public Element ParentElement { get { return m_parentElement; } }

        /// <summary>
        /// These static maps link a registration key to a type and a type back to its key. All
        /// tables share them, so a type is registered once per process and not once per document.
        /// </summary>
        static Dictionary<string, Type> m_elementTypes = new Dictionary<string, Type>();
        static Dictionary<Type, string> m_elementTypesRev = new Dictionary<Type, string>();
        /// <summary>
        /// Maps a parent ID to the IDs of its children. Root elements are filed under parent ID 0.
        /// </summary>
        Dictionary<uint, HashSet<uint>> m_parent_child_relations = new Dictionary<uint, HashSet<uint>>();
        /// <summary>
        /// Maps a master ID to the IDs of the elements whose MasterID points at it.
        /// </summary>
        Dictionary<uint, HashSet<uint>> m_master_referance_relations = new Dictionary<uint, HashSet<uint>>();
        Dictionary<uint, Element> m_elements = new Dictionary<uint, Element>();
        Dictionary<uint, Dictionary<string, HashSet<uint>>> m_parent_childname_relations = new Dictionary<uint, Dictionary<string, HashSet<uint>>>();
        /// <summary>
        /// Holds the elements added or altered since changes were last settled. Add puts every new
        /// instance here.
        /// </summary>
        HashSet<Element> m_changedElements = new HashSet<Element>();

        internal Dictionary<uint, Element> Elements { get { return m_elements; } }
        internal HashSet<Element> ChangedElements { get { return m_changedElements; } }
        uint m_nextID = 1;
        /// <summary>
        /// The first ID handed out by a document table. The Clear method also resets the counter to
        /// this value.
        /// </summary>
        uint m_startID = 100;

        #region ctor

        public ElementTable(Document doc)
        {
            m_doc = doc;
            m_nextID = m_startID;
        }

        /// <summary>
        /// A table built this way has no Document, so CreateInstance raises no document events for
        /// it. Its IDs also start at 1 rather than at m_startID.
        /// </summary>
        internal ElementTable(Element parentElement)
        {
            m_parentElement = parentElement;
        }

        #endregion

        #region properties

        internal IEnumerable<Element> RootElements
        {
            // Roots are the elements with PID 0, returned in ID order. Deleted or disposed
            // elements are not filtered out here.
            get { return Elements.Where(o_ => o_.Value.PID == 0).Select(o_ => o_.Value).OrderBy(o_ => o_.ID); }
        }
        #endregion

        #region methods

        internal void Clear()
        {
            m_parent_child_relations.Clear();
            m_master_referance_relations.Clear();
            m_elements.Clear();
            m_changedElements.Clear();
            m_nextID = m_startID;
        }

        internal void SetChanged(Element elem)
        {
            m_changedElements.Add(elem);
        }

        internal void SetUnChanged(Element elem)
        {
            m_changedElements.Remove(elem);
        }

        /// <summary>
        /// Unlike the non-generic overload, this one also returns deleted or disposed elements. It
        /// yields null when the ID is unknown or the element is not a T.
        /// </summary>
        public T GetElement<T>(uint id) where T : Element
        {
            if (m_elements.ContainsKey(id))
                return m_elements[id] as T;
            else
                return default(T);
        }

        public Element GetElement(uint id)
        {
            if (m_elements.ContainsKey(id) && !m_elements[id].IsDeleted && !m_elements[id].IsDisposed)
                return m_elements[id];

            return null;
        }

        public IEnumerable<T> GetChildren<T>(Element parent) where T : Element
        {
            // A null parent maps to ID 0, so GetChildren<T>(null) returns the root elements.
            uint pid = (uint)(parent == null ? 0 : parent.ID);
            if (!m_parent_child_relations.ContainsKey(pid))
            {
                return new List<T>();
            }

            // The query is lazy. It resolves each child ID, drops deleted, disposed and non-T
            // elements, and sorts the rest by Number.
            return m_parent_child_relations[pid].Select(o_ => m_elements[o_])
                .Where(o_ => !o_.IsDeleted && !o_.IsDisposed)
                .Where(o_ => o_ is T)
                .OrderBy(o_ => o_.Number)
                .Select(o_ => o_ as T);
        }

        public IEnumerable<T> GetChildren<T>(Element parent, string name) where T : Element
        {
            return GetChildren<T>(parent).Where(o_ => o_.Name == name);
        }

        public T GetFirstChild<T>(Element parent, string name) where T : Element
        {
            return GetChildren<T>(parent).Where(o_ => o_.Name == name).FirstOrDefault();
        }

        public static void RegisterElementType<T>() where T : Element
        {
            var type = typeof(T);
            // The key is the class name unless XElementAttribute supplies a Name. For example, a
            // class marked with Name "Rect" is stored under "Rect".
            string key_ = type.Name;
            var elAttr = Attribute.GetCustomAttribute(type, typeof(XElementAttribute)) as XElementAttribute;
            if (elAttr != null && elAttr.Name != null)
            {
                key_ = elAttr.Name;
            }

            // A key or type that is already registered makes this throw NotSupportedException, so
            // each type can be registered only once.
            if (m_elementTypes.ContainsKey(key_) || m_elementTypes.ContainsValue(typeof(T)))
                throw new NotSupportedException(); //duplicatedkey

            m_elementTypes[key_] = typeof(T);
            m_elementTypesRev[typeof(T)] = key_;
        }

        public static void RegisterElementType(Type type)
        {
            string key_ = type.Name;
            var elAttr = Attribute.GetCustomAttribute(type, typeof(XElementAttribute)) as XElementAttribute;
            if (elAttr != null && elAttr.Name != null)
            {
                key_ = elAttr.Name;
            }

            if (m_elementTypes.ContainsKey(key_) || m_elementTypes.ContainsValue(type))
                throw new NotSupportedException(); //duplicatedkey

            m_elementTypes[key_] = type;
            m_elementTypesRev[type] = key_;
        }

        /// <summary>
        /// Creates a new element of a registered type under parent (null for a root) with the next
        /// ID, numbered after its last sibling. Throws NotSupportedException for a type that was
        /// never registered.
        /// </summary>
        public T CreateInstance<T>(Element parent, string name) where T : Element
        {
            if (!m_elementTypesRev.ContainsKey(typeof(T)))
                throw new NotSupportedException();

            var data = new ElementData
            {
                ID = m_nextID++,
                PID = parent == null ? 0 : parent.ID,
                Name = name,
                ElementType = m_elementTypesRev[typeof(T)]
            };
            if (parent != null)
                data.Number = parent.GetChildren<Element>().Select(o_ => o_.Number + 1).LastOrDefault();
            return CreateInstance(data) as T;
        }

        internal Element CreateInstance(ElementData elemData)
        {
            return CreateInstance(elemData, false);
        }

        internal Element CreateInstance(ElementData elemData, bool isCopy)
        {
            // The ElementType must be a registered key, or this dictionary lookup throws
            // KeyNotFoundException.
            var type = m_elementTypes[elemData.ElementType];
            var instance = Activator.CreateInstance(type) as Element;
            if (isCopy)
            {
                // A copy gets a fresh ID and is numbered after the last existing child of its
                // parent, so it cannot clash with the element it was copied from.
                elemData.ID = m_nextID++;
                var parent_ = GetElement(elemData.PID);
                if (parent_ != null)
                    elemData.Number = parent_.GetChildren<Element>().Select(o_ => o_.Number + 1).LastOrDefault();
            }
            instance.InitializeDocumentElement(Document, elemData);
            // Loaded elements keep their stored IDs, so the counter is raised past them. For
            // example, loading ID 250 makes the next ID at least 251.
            m_nextID = Math.Max(m_nextID, instance.ID + 1);
            // The element is indexed before any event fires, so handlers can already find it
            // through GetElement and GetChildren.
            Add(instance);
            if (Document != null)
                Document.InvokeElementAdded(instance);

            if (instance.Parent != null)
            {
                instance.Parent.OnChildAdded(instance);
                instance.Parent.InvokeChildAdded(instance);
            }

            return instance;
        }

        internal void AbortChange()
        {
            // The loop runs over a copy because settling an element can change ChangedElements,
            // and changing a HashSet while it is enumerated throws an exception.
            foreach (var item in ChangedElements.ToList())
            {
                if (item.State != ElementStates.Old)
                    item.AbortChange();
            }
        }

        internal void AcceptChange()
        {
            foreach (var item in ChangedElements.ToList())
            {
                if (item.State != ElementStates.Old)
                    item.AcceptChange();
            }
        }

        internal void Remove(Element element)
        {
            // The removing event fires first, while the element is still indexed and can still be
            // reached by handlers.
            if (Document != null)
                Document.InvokeElementRemoving(element);

            if (m_parent_child_relations.ContainsKey(element.PID))
                m_parent_child_relations[element.PID].Remove(element.ID);

            if (m_master_referance_relations.ContainsKey(element.MasterID))
                m_master_referance_relations[element.MasterID].Remove(element.ID);

            // Drops the element's own child set and its referrer set. Its children and referrers
            // stay in m_elements but can no longer be reached through these indexes.
            m_parent_child_relations.Remove(element.ID);
            m_master_referance_relations.Remove(element.ID);
            m_elements.Remove(element.ID);
            m_changedElements.Remove(element);
        }

        internal void Add(Element instance)
        {
            var pid = instance.PID;
            var selfid = instance.ID;

            // Dictionary.Add throws ArgumentException if the ID is already in the table.
            m_elements.Add(selfid, instance);
            if (!m_parent_child_relations.ContainsKey(pid))
                m_parent_child_relations[pid] = new System.Collections.Generic.HashSet<uint>();

            // A MasterID of 0 means the element has no master, so nothing is indexed for it.
            if (instance.MasterID != 0)
            {
                if (!m_master_referance_relations.ContainsKey(instance.MasterID))
                    m_master_referance_relations[instance.MasterID] = new HashSet<uint>();

                m_master_referance_relations[instance.MasterID].Add(selfid);
            }

            m_parent_child_relations[pid].Add(selfid);

            m_changedElements.Add(instance);
        }

        internal T ConvertTo<T>(Element source) where T : Element
        {
            if (!m_elementTypesRev.ContainsKey(typeof(T)))
                throw new NotSupportedException();

            // The new element keeps the source's current data and ID, and only the type name is
            // replaced with the key registered for T.
            var data = source.GetCurData();
            data.ElementType = m_elementTypesRev[typeof(T)];

            var el = (Element)Activator.CreateInstance(typeof(T));
            el.InitializeDocumentElement(Document, data);

            m_elements[source.ID] = el;
            source.Dispose();

            Add(el);
            Document.InvokeElementAdded(el);

            return el as T;
        }

        internal void UpdateMaster(uint element, uint oldmaster, uint newmaster)
        {
            if (m_master_referance_relations.ContainsKey(oldmaster))
                m_master_referance_relations[oldmaster].Remove(element);

            // Unlike Add, this files the element under newmaster even when newmaster is 0.
            if (!m_master_referance_relations.ContainsKey(newmaster))
                m_master_referance_relations[newmaster] = new HashSet<uint>();

            m_master_referance_relations[newmaster].Add(element);
        }

        /// <summary>
        /// Moves one child ID from the old parent's set to the new one. It creates the new set if
        /// it does not exist yet.
        /// </summary>
        internal void UpdateParent(uint element, uint oldparent, uint newparent)
        {
            if (m_parent_child_relations.ContainsKey(oldparent))
                m_parent_child_relations[oldparent].Remove(element);

            if (!m_parent_child_relations.ContainsKey(newparent))
                m_parent_child_relations[newparent] = new HashSet<uint>();

            m_parent_child_relations[newparent].Add(element);
        }

        internal List<T> GetMasterRefers<T>(uint master) where T : Element
        {
            return GetMasterRefers(master).Where(o_ => o_ is T).Cast<T>().ToList();
        }

        internal List<Element> GetMasterRefers(uint master)
        {
            if (m_master_referance_relations.ContainsKey(master))
                return m_master_referance_relations[master].Select(o_ => GetElement(o_)).Where(o_ => o_ != null && !o_.IsDisposed && !o_.IsDeleted).ToList();
            else
                return new List<Element>();
        }

        internal bool HasMasterRefers(uint master)
        {
            // This counts the raw ID set, which can still hold deleted elements. It can therefore
            // return true while GetMasterRefers returns an empty list.
            return (m_master_referance_relations.ContainsKey(master) && m_master_referance_relations[master].Count > 0);
        }

        #endregion

        #region IO

        internal void ReadXml(XElement xElemTable)
        {
            Clear();

            // Every "Elm" element at any depth is loaded in document order. CreateInstance keeps
            // each stored ID, because these are not copies.
            var xElements = xElemTable.Descendants("Elm");
            if (xElements != null)
            {
                ElementData elmData;
                foreach (var item in xElements)
                {
                    elmData = new ElementData(item);
                    CreateInstance(elmData);
                }
            }
        }

        internal XElement GetXElement()
        {
            var xElemets = new XElement("Elements");
            XElement xElm;
            // Elements are written in ID order, and deleted ones are written as well.
            foreach (var item in m_elements.Values.OrderBy(o_ => o_.ID))
            {
                xElm = item.GetCurData().GetXElement();
                xElemets.Add(xElm);
            }
            return xElemets;
        }

        internal void ReadBinary(BinaryReader reader)
        {
            Clear();

            // Each record is read in the same order WriteBinary writes it. That order is a uint
            // ID, a uint parent ID, a uint master ID, an int Number, and then the type and the
            // name as length-prefixed strings.
            long count = reader.ReadInt64();
            for (long i = 0; i < count; i++)
            {
                uint id = reader.ReadUInt32();
                uint pid = reader.ReadUInt32();
                uint masterid = reader.ReadUInt32();
                int layer = reader.ReadInt32();
                string type = reader.ReadString();
                string name = reader.ReadString();

                ElementData elmData = new ElementData { ID = id, PID = pid, Master = masterid, Name = name, ElementType = type, Number = layer };
                Core.Documents.Element instance = this.CreateInstance(elmData);
            }
        }

        internal void WriteBinary(BinaryWriter writer)
        {
            //element
            writer.Write((long)Elements.Count);
            // Records come out in dictionary order. ReadBinary does not depend on that order,
            // because it keeps each stored ID.
            foreach (var item in Elements.Values)
            {
                writer.Write(item.ID);
                writer.Write(item.PID);
                writer.Write(item.MasterID);
                writer.Write(item.Number);
                // Null strings are written as empty strings because BinaryWriter.Write(string)
                // throws on null.
                writer.Write(item.ElementType == null ? String.Empty : item.ElementType);
                writer.Write(item.Name == null ? String.Empty : item.Name);
            }
        }
        #endregion
    }

    /// <summary>
    /// Gives a class the key that RegisterElementType stores it under. With the parameterless
    /// constructor, Name stays null and the class name is used.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class XElementAttribute : Attribute
    {
        public XElementAttribute() { }

        /// <summary>
        /// Registers the class under the name of the given type.
        /// </summary>
        public XElementAttribute(Type type)
        {
            name = type.Name;
        }

        string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }

}
