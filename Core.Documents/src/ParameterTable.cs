/*
 * Holds the parameters of a document or element, keyed by numeric ID, with indexes for which
 * parameters belong to an element, which elements a parameter references, and which parameters
 * reference an element. Creating a parameter adds it to the ID and owner maps, marks it changed,
 * notifies the owning element and, for element-reference types, indexes its targets; removal
 * reverses these steps. The changed set drives AcceptChange and AbortChange. Parameters round-trip
 * through an XML element list and a binary stream, both rebuilding the table with their stored IDs
 * and advancing the ID counter past them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Core.Documents
{
    public class ParameterTable
    {
        /// <summary>
        /// Owner element ID mapped to the IDs of its parameters.
        /// </summary>
        private Dictionary<uint, HashSet<uint>>
                _elelement_parameter_relations = new Dictionary<uint, HashSet<uint>>();
        private Dictionary<uint, Parameter>
                _parameters = new Dictionary<uint, Parameter>();
        /// <summary>
        /// Referenced element ID mapped to the IDs of parameters pointing at it; this is the
        /// reverse of m_param_refElem_table, and AddElementReference and
        /// UpdateElementReferenceTable keep both in step.
        /// </summary>
        private Dictionary<uint, HashSet<uint>>
            m_refElem_params_table = new Dictionary<uint, HashSet<uint>>();
        private Dictionary<uint, HashSet<uint>>
            m_param_refElem_table = new Dictionary<uint, HashSet<uint>>();

        private HashSet<Parameter> _changedParameters = new HashSet<Parameter>();

        /// <summary>
        /// Next ID to hand out; it starts at 1 and only grows, including when loaded parameters
        /// carry higher IDs.
        /// </summary>
        private uint _nextID = 1;

        private Document _document;
        private Element _element;

        public ParameterTable(Document document)
        {
            _document = document;
        }

        /// <summary>
        /// Table owned by an element; Document then stays null, so parameters created here get a
        /// null Document.
        /// </summary>
        internal ParameterTable(Element parentElement)
        {
            _element = parentElement;
        }
        public Document Document { get { return _document; } }
        public Element ParentElement { get { return _element; } }

        /// <summary>
        /// Each read consumes an ID, since the getter post-increments.
        /// </summary>
        internal uint NextID
        {
            get { return _nextID++; }
        }

        internal Dictionary<uint, HashSet<uint>>
            elelement_parameter_relations { get { return _elelement_parameter_relations; } }

        internal Dictionary<uint, Parameter> Parameters { get { return _parameters; } }

        internal HashSet<Parameter> ChangedParameters { get { return _changedParameters; } }

        /// <summary>
        /// Empties only the owner and parameter maps; the reference indexes, the changed set and
        /// the ID counter keep their contents.
        /// </summary>
        internal void Clear()
        {
            _elelement_parameter_relations.Clear();
            _parameters.Clear();
        }

        /// <summary>
        /// Returns null for unknown IDs and for parameters flagged deleted or disposed; the lookups
        /// below rely on this to filter stale entries.
        /// </summary>
        public Parameter GetParameter(uint id)
        {
            if (_parameters.ContainsKey(id) && !_parameters[id].IsDeleted && !_parameters[id].IsDisposed)
                return _parameters[id];

            return null;
        }

        /// <summary>
        /// Live parameters referencing refElem, or null when that element was never indexed (the
        /// generic variants return an empty list instead).
        /// </summary>
        public List<Parameter> GetParamsByRefElement(uint refElem)
        {
            if (m_refElem_params_table.ContainsKey(refElem))
                    return m_refElem_params_table[refElem].Select(o_=>GetParameter(o_)).Where(o_=>o_!=null).ToList();
            else return null;
        }

        /// <summary>
        /// Owner elements of type T of the parameters referencing refElem, skipping deleted or
        /// disposed ones; an element appears once per referencing parameter and is not
        /// deduplicated.
        /// </summary>
        public List<T> GetElemsByRefElement<T>(uint refElem) where T : Element
        {
            if (m_refElem_params_table.ContainsKey(refElem))
                return m_refElem_params_table[refElem].Select(o_ => GetParameter(o_)).
                    Where(o_ => o_!=null && o_.Element is T).Select(o_ => o_.Element as T).
                    Where(o_=>!o_.IsDeleted && !o_.IsDisposed).ToList();
            else return new List<T>();
        }

        /// <summary>
        /// Same as GetElemsByRefElement, but counts only parameters named param.
        /// </summary>
        public List<T> GetElemByRefElement<T>(uint refElem, string param) where T : Element
        {
            if (m_refElem_params_table.ContainsKey(refElem))
                return m_refElem_params_table[refElem].Select(o_ => GetParameter(o_)).
                    Where(o_ => o_ != null && o_.Name== param && o_.Element is T).Select(o_ => o_.Element as T).
                    Where(o_ => !o_.IsDeleted && !o_.IsDisposed).ToList();
            else return new List<T>();
        }
        /// <summary>
        /// Elements of type T referenced by any live parameter of element, resolved through that
        /// element's table; the hash set collapses targets referenced several times, and IDs that
        /// no longer resolve are dropped.
        /// </summary>
        public List<T> GetRefedElementsByThis<T>(Element element) where T : Element
        {
            var id=element.ID;
            var elmTable = element.ElementTable;
            var rtn = new HashSet<T>();
                foreach (var param in GetParameters(id))
            {
                if (m_param_refElem_table.ContainsKey(param.ID))
                {
                        foreach (var elm in m_param_refElem_table[param.ID].Select(o_ => elmTable.GetElement(o_)).
                        Where(o_ => o_ != null && !o_.IsDeleted && !o_.IsDisposed && o_ is T).Cast<T>())
                    {
                        rtn.Add(elm);
                    }
                }
            }
            return rtn.ToList();
        }

        internal void SetChanged(Parameter parm)
        {
            _changedParameters.Add(parm);
        }

        internal void SetUnChanged(Parameter parm)
        {
            _changedParameters.Remove(parm);
        }

        /// <summary>
        /// Maps each name to a parameter among the element's live parameters; if two share a name,
        /// the one enumerated last wins.
        /// </summary>
        internal Dictionary<string, Parameter> GetParameters(Element element)
        {
            var rtn = new Dictionary<string, Parameter>();
            var id = element.ID;
            if (!this.elelement_parameter_relations.ContainsKey(id)) return rtn;

            foreach (var o in this.elelement_parameter_relations[id].
                Select(o_ => this.GetParameter(o_)).
                Where(o_ => o_ != null))
            {
                rtn[o.Name] = o;
            }

            return rtn;
        }
        internal Parameter GetParameter(Element element, string param)
        {
            var id = element.ID;
            if (this.elelement_parameter_relations.ContainsKey(id))
            {
                return this.elelement_parameter_relations[id].Select(o_ => this.GetParameter(o_))
                                                             .Where(o_ => o_ != null && o_.Name == param)
                                                             .FirstOrDefault();
            }
            else return null;
        }

        /// <summary>
        /// Lazy: the query runs when it is enumerated, so it sees the table as it is at that time.
        /// </summary>
        internal IEnumerable<Parameter> GetParameters(uint elemID)
        {
            if (!_elelement_parameter_relations.ContainsKey(elemID)) return new List<Parameter>();
            return _elelement_parameter_relations[elemID].Select(o_ => GetParameter(o_)).
                Where(o_ => o_ != null);
        }

        /// <summary>
        /// Gives the parameter the next free ID and registers it as changed; no reference indexing
        /// happens because no value is set yet.
        /// </summary>
        public Parameter CreateParameter(Element element, string name, ParamTypes paramType)
        {
            var _ele = element;
            var param = new Parameter(_ele, _nextID++, name);
            Add(param);
            param.Document = this.Document;
            param.Element = element;
            param.ParamaterType = paramType;
           
            if (param.Element != null)
            {
                param.Element.InvokeParameterAdded(param);
            }

            return param;
        }

        public Parameter CreateParameter(ParameterData data)
        {
            return CreateParameter(data, false);
        }

        /// <summary>
        /// With isCopy the data's ID is overwritten with a fresh one; otherwise the stored ID is
        /// kept and the counter moved past it. Loading ID 40 while _nextID is 3 leaves _nextID at
        /// 41, so later IDs do not collide with it.
        /// </summary>
        public Parameter CreateParameter(ParameterData data, bool isCopy)
        {
            if (isCopy)
            {
                data.ID = _nextID++;
            }

            var param = new Parameter(data);
            _nextID = Math.Max(_nextID, param.ID + 1);

            Add(param);
            param.Document = this.Document;
            if (param.Element != null)
            {
                param.Element.InvokeParameterAdded(param);
            }

            if(param.ParamaterType == ParamTypes.ElementRefArray || param.ParamaterType == ParamTypes.ElementRef)
            UpdateElementReferenceTable(param);

            return param;
        }

        /// <summary>
        /// Iterates a snapshot of the changed set so the set can change during the loop; parameters
        /// already in the Old state are skipped.
        /// </summary>
        internal void AbortChange()
        {
            foreach (var param in ChangedParameters.ToList())
            {
                if (param.State != ParameterStates.Old) param.AbortChange();
            }
        }

        /// <summary>
        /// Same walk as AbortChange, committing changes instead of reverting them.
        /// </summary>
        internal void AcceptChange()
        {
            foreach (var param in ChangedParameters.ToList())
            {
                if (param.State != ParameterStates.Old) param.AcceptChange();
            }
        }

        /// <summary>
        /// Rebuilds the reference index for one parameter. Every old target is first unlinked from
        /// both maps and notified through OnRemoveReference; then, unless the parameter is deleted
        /// or disposed, its current value is indexed again. Calling it after any value change keeps
        /// both maps in step.
        /// </summary>
        internal void UpdateElementReferenceTable(Parameter param)
        {
            if (m_param_refElem_table.ContainsKey(param.ID))
            {
                foreach (var oldRefid in m_param_refElem_table[param.ID])
                {
                    if (param.Element != null)
                    {
                        var refElemment
                            = param.Element.ElementTable.GetElement(oldRefid);
                        if (refElemment != null)
                            refElemment.OnRemoveReference(param);
                    }
                    // Indexed directly because every target recorded for a parameter was also
                    // added to the reverse map by AddElementReference; emptied sets are left in
                    // place.
                    m_refElem_params_table[oldRefid].Remove(param.ID);
                }
                m_param_refElem_table[param.ID].Clear();
            }

            if (param.IsDeleted || param.IsDisposed) return;

            uint refid; 
            if(param.ParamaterType == ParamTypes.ElementRef)
            {
                refid = param.ElementRefValue ?? 0;
                // A null or 0 single reference means no target.
                if (refid == 0) return;
                AddElementReference(param, refid);
                return;
            }
            else if(param.ParamaterType == ParamTypes.ElementRefArray)
            {
                var refids = param.ElementRefArrayValue;
                if (refids == null) return;
                // Array entries are indexed as given, 0 included; the hash sets store repeated IDs
                // once.
                foreach (var refidx in refids)
                {
                    refid = refidx;
                    AddElementReference(param, refid);
                }
                return;
            }
        }

        /// <summary>
        /// Records the link in both directions and, if the target resolves in the owner's element
        /// table, tells it through OnAddRefence.
        /// </summary>
        void AddElementReference(Parameter param, uint elmid)
        {
            if (!m_param_refElem_table.ContainsKey(param.ID))
                m_param_refElem_table[param.ID] = new HashSet<uint>();
            m_param_refElem_table[param.ID].Add(elmid);

            if (!m_refElem_params_table.ContainsKey(elmid))
                m_refElem_params_table[elmid] = new HashSet<uint>();
            m_refElem_params_table[elmid].Add(param.ID);

            if (param.Element != null)
            {
                var refedElemment
                = param.Element.ElementTable.GetElement(elmid);
                if (refedElemment != null)
                    refedElemment.OnAddRefence(param);
            }
        }

        /// <summary>
        /// Registers the parameter under the owner ID in param.EID, overwrites any parameter with
        /// the same ID and marks it changed.
        /// </summary>
        void Add(Parameter param)
        {
            var elemID = param.EID;
            if (!_elelement_parameter_relations.ContainsKey(elemID))
            {
                _elelement_parameter_relations[elemID] = new HashSet<uint>();
            }
            _elelement_parameter_relations[elemID].Add(param.ID);
            _parameters[param.ID] = param;
            _changedParameters.Add(param);
        }

        /// <summary>
        /// Drops only the owner-to-parameter link; the parameters stay in _parameters and in the
        /// reference indexes.
        /// </summary>
        internal void Remove(Element element)
        {
            _elelement_parameter_relations.Remove(element.ID);
        }

        /// <summary>
        /// References are unlinked first, then the owner is notified, then the parameter leaves the
        /// owner map, the ID map and the changed set.
        /// </summary>
        internal void Remove(Parameter parameter)
        {
            UpdateElementReferenceTable(parameter);

            if (parameter.Element != null)
                parameter.Element.InvokeParameterRemoving(parameter);

            if (_elelement_parameter_relations.ContainsKey(parameter.EID)) 
                _elelement_parameter_relations[parameter.EID].Remove(parameter.ID);
            _parameters.Remove(parameter.ID);

            _changedParameters.Remove(parameter);
        }

        /// <summary>
        /// Replaces the table with every "Prm" element at any depth below xParamTable, keeping each
        /// stored ID.
        /// </summary>
        internal void ReadXml(XElement xParamTable)
        {
            Clear();

            var xPrms = xParamTable.Descendants("Prm");
            if (xPrms != null)
            {
                ParameterData prmData;
                foreach (var xPrm in xPrms)
                {
                    prmData = new ParameterData(xPrm);
                    CreateParameter(prmData, false);
                }
            }
        }

        /// <summary>
        /// Writes every stored parameter, including deleted or disposed ones, sorted by ID so the
        /// output order is stable.
        /// </summary>
        internal XElement GetXElement()
        {
            var xPrms = new XElement("Params");

            foreach (var param in Parameters.Values.OrderBy(o_ => o_.ID))
            {
                var xPrm = param.GetCurData().GetXElement();
                xPrms.Add(xPrm);
            }

            return xPrms;
        }

        /// <summary>
        /// Expects what WriteBinary emits: an Int64 count, then for each parameter a UInt32 ID, a
        /// UInt32 owner ID, an Int32 type, a name string and a value string; stored IDs are kept.
        /// </summary>
        internal void ReadBinary(System.IO.BinaryReader reader)
        {
            Clear();

            var cnt = reader.ReadInt64();
            for (long i = 0; i < cnt; i++)
            {
                var id = reader.ReadUInt32();
                var eid = reader.ReadUInt32();
                var type = (ParamTypes)reader.ReadInt32();
                var name = reader.ReadString();
                var val = ParameterData.ValueFromString(type, reader.ReadString());
                var prmData = new ParameterData
                {
                    ID = id,
                    EID = eid,
                    Name = name,
                    ParameterType = type,
                    Value = val
                };
                CreateParameter(prmData);
            }
        }

        /// <summary>
        /// Fields must stay in the order ReadBinary reads them; parameters are written in
        /// dictionary order, and a null name is stored as an empty string.
        /// </summary>
        internal void WriteBinary(System.IO.BinaryWriter writer)
        {
            writer.Write((long)Parameters.Count);

            foreach (var param in Parameters.Values)
            {
                writer.Write(param.ID);
                writer.Write(param.EID);
                writer.Write((int)param.ParamaterType);
                writer.Write(param.Name??"");
                writer.Write(ParameterData.ValueToString(param.ParamaterType, param.Value));
            }
        }
    }
}
