/*
 * Bundles several undo/redo commands into one history step, so that a whole transaction is undone
 * or redone as a unit. Redo applies the commands in the order they were added. Dispose disposes
 * every member command before the group itself.
 */
using System.Collections.Generic;

namespace Core.Documents.History
{
    internal class CommandGroup : UndoRedoCommand
    {
        List<UndoRedoCommand> _commands = new List<UndoRedoCommand>();

        public CommandGroup(Document doc)
            : base(doc)
        {
        }

        public int Count
        {
            get { return _commands.Count; }
        }

        internal List<UndoRedoCommand> Commands
        {
            get { return _commands; }
        }

        public void AddRange(IEnumerable<UndoRedoCommand> commands)
        {
            _commands.AddRange(commands);
        }

        public void Add(UndoRedoCommand command)
        {
            _commands.Add(command);
        }

        /// <summary>
        /// Commands are undone in the reverse of the order they were added, the opposite of the order Redo applies them.
        /// </summary>
        public override void Undo()
        {
            for (int i = _commands.Count - 1; i >= 0; i--)
                _commands[i].Undo();
        }

        public override void Redo()
        {
            foreach (var item in _commands)
                item.Redo();
        }

        public override void Dispose()
        {
            foreach (var item in _commands)
                item.Dispose();

            base.Dispose();
        }
    }
}
