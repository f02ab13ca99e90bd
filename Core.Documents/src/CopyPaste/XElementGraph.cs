/*
 * Captures an element subtree as a serializable snapshot and rebuilds copies of it under a new
 * parent. Construction walks the live element recursively, storing the element's current data, its
 * parameters' current data and one nested graph per child. The public CreateInstance rebuilds the
 * tree depth first, parents before children, and records maps from old to new elements and
 * parameters. It then rewrites element-reference parameters so that links inside the copied
 * subtree point at the new copies. GetObjectData and the serialization constructor write and read
 * the same versioned key layout, nesting child graphs recursively.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Core.Documents.CopyPaste
{
    [Serializable]
    public class XElementGraph : ISerializable
    {
        /// <summary>
        /// Keys of the version-1 layout; parameters and children go under indexed keys "P_0",
        /// "P_1"… and "C_0", "C_1"…, whose counts are stored under PC and CC.
        /// </summary>
        internal const string KEY_VERSION = "VER";
        internal const string KEY_PARAM_COUNT = "PC";
        internal const string KEY_CHILD_COINT = "CC";
        internal const string KEY_DATA = "DT";

        private ElementData _elementData;
        private List<ParameterData> _paramData = new List<ParameterData>();
        private List<XElementGraph> _children = new List<XElementGraph>();

        public XElementGraph(Element element)
        {
            ReadElement(element);
        }

        /// <summary>
        /// Recursive step: builds a copy of this snapshot under parent and registers it, its
        /// parameters and all descendants in the two maps, keyed by the snapshot IDs. The stored
        /// data objects are modified in place (parent ID, master, parameter element IDs), so the
        /// snapshot keeps these values afterwards.
        /// </summary>
        private Element CreateInstance(Element parent, Dictionary<uint, Element> elemTbl, Dictionary<uint, Parameter> paramTbl)
        {
            if (parent == null) parent = new Element();
            _elementData.PID = parent.ID;

            // Master is remapped only when it names an element already copied in this call;
            // because parents are created before children, that covers ancestors and
            // earlier-copied subtrees, otherwise the old ID is kept.
            if (_elementData.Master > 0 && elemTbl.ContainsKey(_elementData.Master))
                _elementData.Master = elemTbl[_elementData.Master].ID;

            // The old ID is read before the table call so the map stays keyed by the snapshot's ID
            // even if creating the copy gives the data a new one.
            var refid = _elementData.ID;

            var elm = parent.ElementTable.CreateInstance(_elementData, true);
            elm.Parent = parent;
            elemTbl[refid] = elm;

            foreach (var paramData in _paramData)
            {
                // Ties the parameter to the new element; its old ID is read first because
                // CreateParameter with isCopy set overwrites data.ID with a fresh one.
                paramData.EID = elm.ID;
                var refIDx = paramData.ID;
                var param = elm.ParamTable.CreateParameter(paramData, true);
                param.Element = elm;
                paramTbl[refIDx] = param;
            }

            foreach (var child in _children)
            {
                child.CreateInstance(elm, elemTbl, paramTbl);
            }

            return elm;
        }
        /// <summary>
        /// A non-null name replaces the root's stored name. After the whole tree exists, reference
        /// parameters are remapped; CreateParameter already indexed them with their old targets, so
        /// each one is re-indexed with UpdateElementReferenceTable.
        /// </summary>
        public Element CreateInstance(Element parent, string name)
        {
            if (parent == null ) parent = new Element();
            var elmTbl = new Dictionary<uint, Element>();
            var paramTbl = new Dictionary<uint, Parameter>();
            if (name != null)
            _elementData.Name = name;
            var elm = CreateInstance(parent, elmTbl, paramTbl);
            
            foreach (var kvp in paramTbl)
            {
                uint refid;
                if (kvp.Value.ParamaterType == ParamTypes.ElementRef)
                {
                    // A null single reference is treated as 0.
                    refid = kvp.Value.ElementRefValue ?? 0;
                    kvp.Value.ElementRefValue = GetNewRefID(elmTbl, elm.ElementTable, refid);
                }
                else if (kvp.Value.ParamaterType == ParamTypes.ElementRefArray)
                {

                    var refIDs = kvp.Value.ElementRefArrayValue;
                    if (refIDs != null)
                    {
                        for (var i = 0; i < refIDs.Length; i++)
                        {
                            refIDs[i] = GetNewRefID(elmTbl, elm.ElementTable, refIDs[i]);
                        }
                        kvp.Value.ElementRefArrayValue = refIDs;
                    }
                }
                else continue;
                kvp.Value.Element.ParamTable.UpdateElementReferenceTable(kvp.Value);
            }
            return elm;
        }

        /// <summary>
        /// Translates an old element ID: IDs of copied elements map to their copies, IDs the table
        /// still resolves map to that element's ID, and anything else is returned unchanged. With 5
        /// copied as 12, 5 becomes 12, while an outside element 7 that still exists stays 7.
        /// </summary>
        static uint GetNewRefID(Dictionary<uint, Element> elmMap, ElementTable table, uint refid)
        {
            var elm = elmMap.ContainsKey(refid) ? elmMap[refid] : table.GetElement(refid);
            refid = (elm != null ? elm.ID : refid);
            return refid;
        }

        private void ReadElement(Element element)
        {
            _elementData = element.GetCurData();
            foreach (var param in element.Parameters.Values)
            {
                var paramData = param.GetCurData();
                _paramData.Add(paramData);
            }
            foreach (var child in element.Children)
            {
                _children.Add(new XElementGraph(child));
            }
        }

        /// <summary>
        /// Reads only version 1; any other version leaves no element data and empty parameter and
        /// child lists. Child graphs come back through this same constructor.
        /// </summary>
        internal XElementGraph(SerializationInfo info, StreamingContext context)
        {
            int version = info.GetInt32(KEY_VERSION);
            if (version == 1)
            {
                int prmCount = info.GetInt32(KEY_PARAM_COUNT);
                int chdCount = info.GetInt32(KEY_CHILD_COINT);
                _elementData = info.GetValue(KEY_DATA, typeof(ElementData)) as ElementData;
                for (int i = 0; i < prmCount; i++)
                {
                    var prmData = info.GetValue("P_" + i, typeof(ParameterData)) as ParameterData;
                    _paramData.Add(prmData);
                }

                for (int i = 0; i < chdCount; i++)
                {
                    var chdData = info.GetValue("C_" + i, typeof(XElementGraph)) as XElementGraph;
                    _children.Add(chdData);
                }
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(KEY_VERSION, 1);
            info.AddValue(KEY_PARAM_COUNT, _paramData.Count);
            info.AddValue(KEY_CHILD_COINT, _children.Count);
            info.AddValue(KEY_DATA, _elementData);

            for (int i = 0; i < _paramData.Count; i++)
            {
                info.AddValue("P_" + i, _paramData[i]);
            }
            for (int i = 0; i < _children.Count; i++)
            {
                info.AddValue("C_" + i, _children[i]);
            }
        }
    }
}
