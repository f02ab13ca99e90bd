/*
 * Records document edits as undoable steps. Transactions nest on a stack. When the outermost one
 * ends, the elements and parameters marked changed are turned into a single CommandGroup, and the
 * document then accepts its changes. The undo list and a top position act as a cursor: the entries
 * at or below the top can be undone, and the entries above it can be redone until a new step is
 * saved.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Documents.History
{
    internal class HistoryManager : INotifyPropertyChanged
    {
        Stack<Transaction> _transactionStack = new Stack<Transaction>();
        List<CommandGroup> _undoStack = new List<CommandGroup>();
        /// <summary>
        /// A value of -1 means there is nothing to undo.
        /// </summary>
        int _undoStackTopPos = -1;

        Document _document;

        public HistoryManager(Document document)
        {
            _document = document;
        }

        public List<CommandGroup> UndoStack
        {
            get { return _undoStack; }
        }

        public int UndoStackTopPos
        {
            get { return _undoStackTopPos; }
            private set { _undoStackTopPos = value; }
        }


        public void ClearTransactionStack()
        {
            _transactionStack.Clear();

            InvokePropertyChanged("UndoStack");
        }

        public Transaction BeginTransaction()
        {
            Transaction transaction = new Transaction();
            _transactionStack.Push(transaction);
            return transaction;
        }

        public void EndTransaction(Transaction transaction)
        {
            // A null argument closes just the innermost transaction.
            if (transaction == null)
            {
                if (_transactionStack.Count > 0)
                    _transactionStack.Pop();
            }
            else
            {
                Transaction tr = null;
                // Pops until the given transaction is removed, which also closes any transactions
                // opened inside it. If the transaction is not on the stack, the stack is emptied.
                while (tr != transaction && _transactionStack.Count > 0)
                {
                    tr = _transactionStack.Pop();
                }
            }

            if (_transactionStack.Count == 0)
            {
                // SaveChanges has to run before AcceptChanges because it picks the changes to
                // record from the element and parameter states.
                SaveChanges();

                _document.AcceptChanges();
            }

            InvokePropertyChanged("UndoStack");
        }

        public void Undo()
        {
            _transactionStack.Clear();

            if (_undoStackTopPos > -1)
            {
                // Undoes the group at the top and then moves the top down. For example, with three
                // groups and the top at 2, group 2 is undone and the top becomes 1.
                _undoStack[UndoStackTopPos--].Undo();
            }

            InvokePropertyChanged("UndoStack");
        }

        public void Redo()
        {
            _transactionStack.Clear();

            if (_undoStackTopPos < _undoStack.Count - 1)
            {
                // Moves the top up first and then redoes that group. This reverses exactly the
                // last Undo.
                _undoStack[++UndoStackTopPos].Redo();
            }

            InvokePropertyChanged("UndoStack");
        }

        public void ClearUndoStack()
        {
            _undoStack.Clear();
            _undoStackTopPos = -1;

            InvokePropertyChanged("UndoStack");
        }

        void SaveChanges()
        {
            CommandGroup commandGroup = new CommandGroup(_document);

            // Only elements in the New, Modified or Deleted state become commands.
            foreach (Element item in _document.ElementTable.ChangedElements)
            {
                if (item.State == ElementStates.Modified || item.State == ElementStates.Deleted || item.State == ElementStates.New)
                {
                    ElementCommand command = new ElementCommand(item);
                    commandGroup.Add(command);
                }
            }

            foreach (Parameter item in _document.ParameterTable.ChangedParameters)
            {
                if (item.State == ParameterStates.Modified || item.State == ParameterStates.Deleted || item.State == ParameterStates.New)
                {
                    ParameterCommand command = new ParameterCommand(item);
                    commandGroup.Add(command);
                }
            }

            // An empty group is not recorded, so a transaction with no changes keeps the redo
            // entries.
            if (commandGroup.Count > 0)
            {
                if (_undoStack.Count > 0)
                {
                    // Saving a new step discards every redoable entry above the top. For example,
                    // with five entries and the top at 2, entries 4 and 3 are disposed and
                    // removed, and the new group becomes entry 3.
                    for (int i = _undoStack.Count - 1; i > _undoStackTopPos; i--)
                    {
                        _undoStack[i].Dispose();

                        _undoStack.RemoveAt(i);
                    }
                }

                _undoStack.Add(commandGroup);
                UndoStackTopPos = _undoStack.Count - 1;

                InvokePropertyChanged("UndoStack");
            }

        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void InvokePropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }
    }
}
