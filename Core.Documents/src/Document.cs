/*
 * Holds one document's elements and parameters, records their edits as undoable transactions, and
 * saves or loads them as XML. Edits go through ElementTable and ParameterTable, and
 * BeginTransaction and EndTransaction bracket them in the HistoryManager. AbortTransaction rolls
 * both tables back instead. Undo and Redo replay history and then accept the result in both
 * tables. Adding, removing or changing content clears IsSaved, and a save sets it again.
 */
using Core.Commons;
using Core.Documents.History;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media.Media3D;
using System.Xml;
using System.Xml.Linq;

namespace Core.Documents
{
    public class Document : INotifyPropertyChanged
    {
        /// <summary>
        /// Dialog filter in the form description|pattern, used by SaveAs.
        /// </summary>
        public const string FileFilter = "Xml File(*.xml)|*.xml";

        public const string FileExtension = ".xml";

        public event Action<Element> ElementAdded;

        public event Action<Element> ElementRemoving;

        public event Action<Document> BeforeClear;

        public event Action<Document> AfterClear;

        public event Action<Document> Closing;

        public event Action<Document> IsActiveChanged;

        public event Action<Document> BeforeEndTransaction;

        public event Action<Document> AfterEndTransaction;

        public event Action<Document> AfterAbortlTransaction;

        public event Action<Document, bool> AfterUndoRedo;

        public event Action<Document> IsSaveChanged;

        public event Action<Document> FileNameChanged;

        // Fields

        private ElementTable _elementTable;
        private ParameterTable _parameterTable;
        private HistoryManager _historyManager;
        private string _fileName = null;
        private bool _isSaved = false;
        private Dictionary<string, Type> m_xShape3s = new Dictionary<string, Type>();
        /// <summary>
        /// The most recently scheduled deferred EndTransaction timer. Only this timer's callback
        /// may end the transaction, so repeated InvokeEndTransaction calls collapse into one.
        /// </summary>
        private Timer m_invokeEndTransactionTimer = null;

        /// <summary>
        /// The tables get this document as owner before the history subscribes. ClearUndoStack runs
        /// last, so a new document starts with accepted tables and an empty history.
        /// </summary>
        internal Document()
        {
            _elementTable = new ElementTable(this);
            _parameterTable = new ParameterTable(this);
            _historyManager = new HistoryManager(this);
            _historyManager.PropertyChanged += OnHistoryManager_PropertyChanged;
            ClearUndoStack();
        }

        public bool IsActive
        {
            get
            {
                // Active means DocumentService points at this exact instance. Focus is the path
                // that sets it, and it skips hidden documents.
                return DocumentService.ActiveDocument == this;
            }
        }

        internal HistoryManager HistoryManager
        {
            get
            {
                return _historyManager;
            }
        }

        internal ElementTable ElementTable
        {
            get
            {
                return _elementTable;
            }
        }

        internal ParameterTable ParameterTable
        {
            get
            {
                return _parameterTable;
            }
        }

        public string FileName
        {
            get
            {
                return _fileName;
            }
            internal set
            {
                _fileName = value;
                if (FileNameChanged != null) FileNameChanged(this);
            }
        }

        public bool CanUndo
        {
            get
            {
                // UndoStackTopPos indexes the last applied command, and is -1 when everything is
                // undone. Example: 3 commands with top 1 gives CanUndo true and CanRedo true (3 >
                // 2); top -1 gives CanUndo false.
                return _historyManager.UndoStack.Count > 0 && _historyManager.UndoStackTopPos > -1;
            }
        }

        public bool CanRedo
        {
            get
            {
                // Redo is possible while commands sit above the top index. With 3 commands and top
                // 2, 3 > 3 fails.
                return _historyManager.UndoStack.Count > _historyManager.UndoStackTopPos + 1;
            }
        }

        public bool IsSaved
        {
            get
            {
                return _isSaved;
            }
            private set
            {
                _isSaved = value;
                // Only the active document forwards IsSaved to DocumentService, so a background
                // document's state does not reach service bindings. IsSaveChanged is not raised
                // here but by InvokeIsSavedChanged.
                if(IsActive)
                {
                    DocumentService.Instance.InvokePropertyChanged("IsSaved");
                }
            }
        }

        public IEnumerable<Element> Elements
        {
            get
            {
                // Every live element, children included (deleted ones are left out): the diagrams
                // look their nodes up here, a joint under a pipe as well as the outdoor unit.
                return this.ElementTable.Elements.Values.Where(o_ => !o_.IsDeleted && !o_.IsDisposed);
            }
        }

        public IEnumerable<Element> AllElements
        {
            get
            {
                // Unfiltered view, so deleted and disposed entries still in the table are
                // included.
                return this.ElementTable.Elements.Values;
            }
        }

        public bool IsHidden { get; internal set; }

        public bool IsReadOnly { get; internal set; }

        /// <summary>
        /// True only while Undo or Redo replays history, so handlers can tell replayed changes from
        /// direct edits.
        /// </summary>
        public bool IsUndoRedo { get; private set; }

        public T GetElement<T>(uint id) where T : Element
        {
            return this.ElementTable.GetElement<T>(id);
        }

        public T AddElement<T>() where T : Element
        {
            return AddElement<T>(null);
        }

        public T AddElement<T>(string name) where T : Element
        {
            // A null parent makes the new element top level; the name may be null.
            return this.ElementTable.CreateInstance<T>(null, name);
        }

        public T Element<T>(string name) where T : Element
        {
            // Matches only live top-level elements of type T. The first match wins, and null is
            // returned when none has this name.
            return this.Elements.Where(o_ => o_.Parent == null && o_ is T && o_.Name == name).Cast<T>().FirstOrDefault();
        }

        public void ClearUndoStack()
        {
            // Pending table changes are accepted before the history is emptied, so no leftover
            // edit survives outside the history. GC.Collect then asks the runtime to reclaim the
            // discarded commands.
            AcceptChanges();
            _historyManager.ClearUndoStack();
            GC.Collect();
        }

        public void Undo()
        {
            var time = DateTime.Now;

            // IsUndoRedo stays true through the replay and AcceptChanges. It is reset before
            // AfterUndoRedo fires, so listeners of that event see it false.
            IsUndoRedo = true;
            _historyManager.Undo();
            AcceptChanges();

            Debug.WriteLine("Undo :" + (DateTime.Now - time));
            GC.Collect();
            IsUndoRedo = false;

            InvokeAfterUndoRedo(true);
        }

        public void Redo()
        {
            var time = DateTime.Now;

            IsUndoRedo = true;
            _historyManager.Redo();
            AcceptChanges();

            Debug.WriteLine("Redo :" + (DateTime.Now - time));
            GC.Collect();
            IsUndoRedo = false;
            InvokeAfterUndoRedo(false);
        }

        public void BeginTransaction()
        {
            Debug.WriteLine("<BeginTransaction");
            _historyManager.BeginTransaction();
        }

        public void EndTransaction()
        {
            Debug.WriteLine(" EndTransaction>");
            // BeforeEndTransaction handlers run while the transaction is still open, so edits they
            // make happen before HistoryManager closes it. AfterEndTransaction handlers see the
            // closed result.
            if (BeforeEndTransaction != null) BeforeEndTransaction(this);
            _historyManager.EndTransaction(null);
            if (AfterEndTransaction != null) AfterEndTransaction(this);
        }

        /// <summary>
        /// Defers EndTransaction by the given delay. Each call replaces the current timer, and a
        /// timer that fires when it is no longer current only disposes itself. Example: calls at 0
        /// ms and 100 ms with 300 ms each run EndTransaction once, near 400 ms.
        /// </summary>
        internal void InvokeEndTransaction(int milliseconds)
        {
            Timer timer = new Timer();
            timer.AutoReset = false;
            timer.Interval = milliseconds;
            timer.Elapsed += (obj, e) =>
            {
                if (m_invokeEndTransactionTimer == timer)
                {
                    // Elapsed runs on a thread-pool thread, so EndTransaction is sent to the
                    // application's dispatcher and the timer thread waits for it.
                    Application.Current.Dispatcher.Invoke(new Action(()=> { EndTransaction(); }));
                }
                timer.Dispose();
            };
            timer.Start();
            m_invokeEndTransactionTimer = timer;
        }

        internal void AcceptChanges()
        {
            ElementTable.AcceptChange();
            ParameterTable.AcceptChange();
        }

        public void AbortTransaction()
        {
            // Both tables are reverted and listeners are told before the open transaction is
            // dropped from history.
            this.ElementTable.AbortChange();
            this.ParameterTable.AbortChange();
            if (AfterAbortlTransaction != null) AfterAbortlTransaction(this);
            _historyManager.ClearTransactionStack();
        }

       
        internal void ReadXml(XDocument xDocument)
        {
            // Uses the first Elements node at any depth; without one, the document is left
            // unchanged. Both tables read the same node, elements first.
            var xEle = xDocument.Descendants("Elements").FirstOrDefault();
            if (xEle != null)
            {
                _elementTable.ReadXml(xEle);
                _parameterTable.ReadXml(xEle);
            }
        }

        internal XElement WriteXml()
        {
            var xDoc = new XElement("Document");
            var xEles = new XElement("Elements");
            xDoc.Add(xEles);

            // Only root elements are written here, from the full table rather than the filtered
            // Elements view. WriteElement nests the children inside their parents.
            foreach (var element in this.ElementTable.Elements.Values.Where(o_ => o_.Parent == null)) WriteElement(element, xEles);
            return xDoc;
        }

        /// <summary>
        /// Writes the element's current data, then a Params node only when there are parameters,
        /// then each child recursively inside the element's own node. The XML tree thus mirrors the
        /// element tree. Example: a root with two parameters and one child yields its node holding
        /// Params with two entries, followed by the child's node.
        /// </summary>
        private void WriteElement(Element element, XElement pXlement)
        {
            var xEle = element.GetCurData().GetXElement();
            pXlement.Add(xEle);

            var parameters = element.Parameters;
            if (parameters.Count > 0)
            {
                XElement xParams = new XElement("Params");
                xEle.Add(xParams);

                foreach (var param in parameters.Values)
                {
                    var xParam = param.GetCurData().GetXElement();
                    xParams.Add(xParam);
                }
            }
            foreach (var child in element.Children) WriteElement(child, xEle);
        }

        public bool Save()
        {
            // A document that was never saved has a null FileName, which sends SaveAs to the
            // dialog.
            var filename = this.FileName;
            return this.SaveAs(filename);
        }

        public bool SaveAs(string filename)
        {
            // The dialog appears when the name is null, has no extension or has no colon, meaning
            // it is not drive-qualified. Example: "Plan" is prefilled as "Plan.xml". Cancelling
            // returns false and leaves FileName and IsSaved untouched.
            if (filename == null || string.IsNullOrEmpty(Path.GetExtension(filename)) || !filename.Contains(":"))
            {
                if (string.IsNullOrEmpty(filename)) filename = this.FileName;
                if (string.IsNullOrEmpty(Path.GetExtension(filename))) filename += Document.FileExtension;

                var saveFileDialog = new Microsoft.Win32.SaveFileDialog();
                saveFileDialog.Filter = FileFilter;
                saveFileDialog.FileName = filename;
                var result = saveFileDialog.ShowDialog();
                if (result.GetValueOrDefault() && result != null)
                    filename = saveFileDialog.FileName;
                else
                    return false;
            }

            var old = DateTime.Now;

            var ext = Path.GetExtension(filename);
            // Case-sensitive comparison: only ".xml" is written, yet other names still update
            // FileName and IsSaved below.
            if (ext == Document.FileExtension)
            {
                var xDocument = this.WriteXml();
                xDocument.Save(filename);
            }

            // Hidden documents stay out of the recent-files list. Setting FileName raises
            // FileNameChanged.
            if (!IsHidden) DocumentService.Instance.AddToMostRecentFiles(filename);
            this.FileName = filename;
            this.IsSaved = true;
            Debug.WriteLine("Save " + (DateTime.Now - old));

            return true;
        }

        internal void Open(string filename)
        {
            var old = DateTime.Now;

            var ext = Path.GetExtension(filename);
            // Only .xml files are loaded and set FileName; the name goes to recent files whatever
            // its extension.
            if (ext == Document.FileExtension)
            {
                XDocument xDocument = XDocument.Load(filename);
                this.ReadXml(xDocument);
                this.FileName = filename;
            }
            DocumentService.Instance.AddToMostRecentFiles(filename);
            Debug.WriteLine("Open " + (DateTime.Now - old));
        }

        public void Close()
        {
            // Unlike Clear, this keeps the transaction and undo stacks and raises Closing instead
            // of BeforeClear and AfterClear.
            if (Closing != null) Closing(this);
            this.ElementTable.Clear();
            this.ParameterTable.Clear();
        }

        public void Clear()
        {
            if (BeforeClear != null) BeforeClear(this);
            this.ElementTable.Clear();
            this.ParameterTable.Clear();
            // History is emptied too, since ElementCommand replays by element ID against what is
            // now an empty table.
            HistoryManager.ClearTransactionStack();
            HistoryManager.ClearUndoStack();
            if (AfterClear != null) AfterClear(this);
        }

        private void OnHistoryManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to the undo stack or its top index can alter CanUndo and CanRedo. Both
            // are raised on the document and on DocumentService, so bindings to either refresh.
            if (e.PropertyName == "UndoStack" || e.PropertyName == "UndoStackTopPos")
            {
                InvokePropertyChanged("CanUndo");
                InvokePropertyChanged("CanRedo");

                DocumentService.Instance.InvokePropertyChanged("CanUndo");
                DocumentService.Instance.InvokePropertyChanged("CanRedo");
            }
        }

        internal void InvokeParameterChanged(Parameter parameter)
        {
            // Any parameter change marks the document unsaved; the parameter argument itself is
            // not read.
            this.IsSaved = false;
        }

        internal void InvokeAfterUndoRedo(bool isUndo)
        {
            if (AfterUndoRedo != null) AfterUndoRedo(this, isUndo);
        }

        internal void InvokeElementAdded(Element element)
        {
            // Listeners run first, then the document is marked unsaved.
            if (ElementAdded != null) ElementAdded(element);
            this.IsSaved = false;
        }

        internal void InvokeElementRemoving(Element element)
        {
            // Raised before removal, so listeners still see the element, and the document is then
            // marked unsaved.
            if (ElementRemoving != null) ElementRemoving(element);
            this.IsSaved = false;
        }

        internal void InvokeIsActiveChanged()
        {
            if (IsActiveChanged != null) IsActiveChanged(this);
        }

        internal void InvokeIsSavedChanged()
        {
            if (IsSaveChanged != null) IsSaveChanged(this);
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        private void InvokePropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        internal void Focus()
        {
            // Hidden documents never become the active one.
            if (!IsHidden) DocumentService.ActiveDocument = this;
        }

        #endregion INotifyPropertyChanged
    }
}
