/*
 * Puts a set of elements on the Windows clipboard as one binary-serialized object under a custom
 * format name, and reads them back for pasting. The static SetClipboard drops repeated elements
 * and wraps each in an XElementGraph; the instance SetClipboard then serializes the whole object
 * into a MemoryStream. GetClipboard finds the format, rewinds the stream and deserializes through
 * ClipboardBinder. GetObjectData and the serialization constructor must agree on the same keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Controls;

namespace Core.Documents.CopyPaste
{
    [Serializable]
    public class XClipboard : ISerializable
    {
        public List<XElementGraph> Items { get { return _items; } }
        private List<XElementGraph> _items = new List<XElementGraph>();

        public XClipboard() { }

        public void SetClipboard() 
        {
            // With no items nothing is written, so whatever the clipboard held before stays there.
            if (_items.Count < 1) return;
            MemoryStream stream = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(stream, this);
            Clipboard.SetData("SketchX.XClipboard", stream);
        }

        public static void SetClipboard(IEnumerable<Element> items)
        {
            // Repeated elements, by Element's equality, become one graph each rather than being
            // copied twice.
            HashSet<Element> items_s = new HashSet<Element>(items);
            XClipboard clipboard = new XClipboard()
            {
                _items = items_s.Select(o_ => new XElementGraph(o_)).ToList()
            };
            clipboard.SetClipboard();
        }

        public static XClipboard GetClipboard()
        {
            DataObject data_object = (DataObject)Clipboard.GetDataObject();
            string[] formats = data_object.GetFormats();
            foreach(string f in  formats) 
            {
                if(f == "SketchX.XClipboard") 
                {
                    MemoryStream stream = Clipboard.GetData(f) as MemoryStream;
                    BinaryFormatter bf = new BinaryFormatter() { Binder = new ClipboardBinder() };
                    // Reading starts from position zero whatever position the returned stream has.
                    stream.Seek(0, SeekOrigin.Begin);
                    return bf.Deserialize(stream) as XClipboard; 
                }
            }

            // Null means the clipboard holds no data in this format.
            return null;
        }

        public List<Element> CreateElements() 
        {
            // Each graph builds a fresh element, with both arguments passed as null.
            return Items.Select(o_ => o_.CreateInstance(null, null)).ToList();
        }

        internal XClipboard(SerializationInfo info, StreamingContext context)
        {
            _items = new List<XElementGraph>(); 
            int ver = info.GetInt32("VER");
            // Items are read under keys "I_0" to "I_{count-1}", matching what GetObjectData wrote;
            // a count of zero gives an empty list.
            int count = info.GetInt32("IC");
            for (int i = 0; i < count; i++) 
            {
                XElementGraph graph = info.GetValue("I_" + i, typeof(XElementGraph)) as XElementGraph;
                _items.Add(graph);
            }
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The version is written as 1, alongside the item count under "IC".
            info.AddValue("VER", 1);
            info.AddValue("IC", _items.Count);

            for (int i = 0; i < _items.Count; i++)
                info.AddValue("I_" + i, _items[i]);
        }

        /// <summary>
        /// Another process can place any bytes under the clipboard format, so only the types that
        /// SetClipboard writes are read back; any other type stops the paste.
        /// </summary>
        internal sealed class ClipboardBinder : SerializationBinder
        {
            static readonly Type[] s_types = { typeof(XClipboard), typeof(XElementGraph), typeof(ElementData), typeof(ParameterData) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Both the full type name and the full assembly name must match, so the same type
                // from another assembly version is also rejected.
                var type = s_types.FirstOrDefault(o_ => o_.FullName == typeName && o_.Assembly.FullName == assemblyName);
                if (type == null) throw new SerializationException(typeName);
                return type;
            }
        }
    }
}
