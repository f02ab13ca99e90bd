/*
 * Base for history commands. It keeps the owning document, its Undo and Redo do nothing until
 * overridden, and Dispose acts once, with later calls returning at the flag.
 */
using System;

namespace Core.Documents.History
{
    internal class UndoRedoCommand : IDisposable
    {
        private Document _document;

        private bool _isDisposed = false;

        public UndoRedoCommand(Document doc)
        {
            this.Document = doc;
        }

        public Document Document { get => _document; set => _document = value; }

        public virtual void Undo() { }

        public virtual void Redo() { }

        public virtual void Dispose()
        {
            if (_isDisposed)
                return;
            _isDisposed = true;
            GC.SuppressFinalize(this);
        }
    }
}
