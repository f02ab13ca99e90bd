/*
 * Tracks every open document and the one active document in static state. The single instance,
 * built in the static constructor, holds the recent-file list and the element and property events.
 * Initialize reads allowed assembly-name prefixes from a packaged config resource, registers
 * marked element types from this assembly and creates a first, active document. Documents made or
 * opened here get OnDocumentClosing, which removes them from the list and clears the active slot
 * if they were active. Changing the active document raises the static change event, then notifies
 * the old and the new document.
 */
namespace Core.Documents
{
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Xml;
    using System.Xml.Linq;

    public class DocumentService : INotifyPropertyChanged
    {
        /// <summary>
        /// Upper bound for MostRecentFiles; AddToMostRecentFiles trims entries past it from the
        /// end.
        /// </summary>
        static public int MaxMostRecentFileCount = 10;
        /// <summary>
        /// Backing delegate for the static ActiveDocumentChanged event; its accessors combine
        /// handlers into this field.
        /// </summary>
        static private Action<Document, Document> ActiveDocumentChangedEvent;
        static private List<Document> _documents = new List<Document>();
        static private Document _activeDocument = null;

        public event Action<Element> ElementAdded;
        public event Action<Element> ElementRemoving;

        public static event Action<Document, Document> ActiveDocumentChanged
        {
            add { ActiveDocumentChangedEvent += value; }
            remove { ActiveDocumentChangedEvent -= value; }
        }

        private DocumentService() { }

        
        static private Dictionary<string, Type> s_xShapes = new Dictionary<string, Type>();
        static private bool s_isInitialized = false;

        /// <summary>
        /// Prefixes compared with StartsWith against an assembly's full name; while empty,
        /// LoadXElements registers nothing.
        /// </summary>
        static private HashSet<String> s_allowedAssemblies = new HashSet<string>();
        public static void LoadXElements(Assembly assem)
        {
            if (!s_isInitialized) Initialize();
            // Becomes true at the first matching prefix, e.g. "Core." matches "Core.Documents,
            // ..." but not "System.Xml, ...".
            bool ss = false;
            foreach (var v in s_allowedAssemblies)
            {
                ss = assem.FullName.StartsWith(v);
                if (ss) break;
            }
            if (!ss) return;

            // Only types marked with XElementAttribute are registered. Where some types cannot
            // load (WPF types without WPF, under Mono), the ones that loaded are registered.
            Type[] types;
            try
            {
                types = assem.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(o_ => o_ != null).ToArray();
            }
            foreach (var v in types)
            {
                if (Attribute.GetCustomAttribute(v, typeof(XElementAttribute)) != null)
                {
                    ElementTable.RegisterElementType(v);
                }
            }
        }

        static public DocumentService Instance { private set; get; }

        static DocumentService()
        {
            // The static constructor creates the only instance, and the private setter keeps it
            // fixed.
            Instance = new DocumentService();
        }

        public static Document ActiveDocument
        {
            get
            {
                return _activeDocument;
            }
            set
            {
                // Assigning the same reference, including null to null, raises nothing.
                if (_activeDocument == value) return;
                var old = _activeDocument;
                _activeDocument = value;

                // Subscribers see the old and new values before either document gets its
                // IsActiveChanged call.
                if (ActiveDocumentChangedEvent != null)
                    ActiveDocumentChangedEvent(old, _activeDocument);

                if (old != null) old.InvokeIsActiveChanged();
                if (_activeDocument != null) _activeDocument.InvokeIsActiveChanged();
            }
        }
        private List<String> _mostRecentFiles = new List<String>();

        public List<String> MostRecentFiles
        {
            get
            {
                return _mostRecentFiles;
            }
        }
        /// <summary>
        /// Initialize object
        /// </summary>
        static public void Initialize()
        {
            if (s_isInitialized) return;
            // Set before LoadXElements runs, so its own check does not call Initialize again.
            s_isInitialized = true;

            Action buff = new Action(() =>
            {
                Uri IdialogUri = new Uri("/Core.Document;component/Configure/Config.xml", UriKind.Relative);

                // Any failure while reading the config is swallowed, leaving the allowed set as
                // far as it was filled.
                try
                {
                    var ss = Core.Commons.ComponentResource.Open(IdialogUri);
                    if (ss != null)
                    {
                        var xmlreader = XmlReader.Create(ss);
                        var xmldoc = XDocument.Load(xmlreader);
                        foreach (var v in xmldoc.Descendants("AllowedAssembly"))
                        {
                            // An AllowedAssembly element without a name attribute throws here,
                            // which ends the loop; names added before it stay.
                            s_allowedAssemblies.Add(v.Attribute("name").Value);
                        }
                    }
                }
                catch { }
            });
            buff();

            Assembly asssem = typeof(DocumentService).Assembly;
            LoadXElements(asssem);
            // OpenModes.None makes this first document the active one.
            NewDocument(OpenModes.None);
        }



        static public Document NewDocument()
        {
            return NewDocument(OpenModes.None);
        }

        static public Document NewDocument(OpenModes arg)
        {
            Document doc = new Document();
            doc.FileName = "New";
            _documents.Add(doc);
            doc.Closing += new Action<Document>(OnDocumentClosing);
            doc.IsHidden = (arg & OpenModes.Hidden) == OpenModes.Hidden;
            doc.IsReadOnly = (arg & OpenModes.ReadOnly) == OpenModes.ReadOnly;
            // Only a call with no flags activates the document; Hidden or ReadOnly leaves the
            // current active document in place.
            if (arg == OpenModes.None) ActiveDocument = doc;
            return doc;
        }

        static public Document OpenDocument(OpenModes arg)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "SketchX File(*.skx)|*.skx|SketchX File(*.skb)|*.skb";
            // ShowDialog returns a nullable bool, so a cancel or null result both lead to
            // returning null.
            if (ofd.ShowDialog() == true)
            {
                return OpenDocument(ofd.FileName, arg);
            }
            return null;
        }

        static public Document OpenDocument(string filename, OpenModes arg)
        {
            Document doc = new Document();
            // Closing is hooked before Open; if Open throws, the document is never added to the
            // list.
            doc.Closing += new Action<Document>(OnDocumentClosing);
            doc.Open(filename);
            _documents.Add(doc);
            if (arg == OpenModes.None)
            {
                // With no flags, the current active document is closed before the new one takes
                // its place.
                if (ActiveDocument != null) ActiveDocument.Close();
                ActiveDocument = doc;
            }
            doc.IsHidden = (arg &  OpenModes.Hidden) == OpenModes.Hidden;
            doc.IsReadOnly = (arg & OpenModes.ReadOnly) == OpenModes.ReadOnly;
            doc.ClearUndoStack();
            return doc;
        }

        static void OnDocumentClosing(Document obj)
        {
            // Removing a document that is not in the list leaves the list unchanged.
            _documents.Remove(obj);
            if (ActiveDocument == obj) ActiveDocument = null;
        }

        internal void AddToMostRecentFiles(string file)
        {
            // Moves an existing entry to the front; e.g. [a, b, c] plus b gives [b, a, c], and an
            // eleventh distinct file drops the last one.
            if (_mostRecentFiles.Contains(file)) _mostRecentFiles.Remove(file);

            if (_mostRecentFiles.Count > 0)
                _mostRecentFiles.Insert(0, file);
            else
                _mostRecentFiles.Add(file);

            while (_mostRecentFiles.Count > MaxMostRecentFileCount)
                _mostRecentFiles.RemoveAt(_mostRecentFiles.Count - 1);
        }

        public void OnExit()
        {
        }

        internal void InvokeElementAdded(Element element)
        {
            // Raises only when there are handlers; this is called when an element is added.
            if (ElementAdded != null)
                ElementAdded(element);
        }

        internal void InvokeElementRemoving(Element element)
        {
            // Raises only when there are handlers; this is called before an element is removed.
            if (ElementRemoving != null)
                ElementRemoving(element);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given property name, with this instance as the sender.
        /// </summary>
        public void InvokePropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
