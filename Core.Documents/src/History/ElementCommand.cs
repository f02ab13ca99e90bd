/*
 * Records one element change as an undoable command and replays it against the document's
 * ElementTable. The constructor snapshots the element's type, ID, name, state, and its old and
 * current data. Undo applies the inverse of the recorded state with the old data, and Redo repeats
 * the state with the current data. Both go through Do, which recreates, overwrites or
 * force-deletes the element by ID.
 */
namespace Core.Documents.History
{
    internal class ElementCommand : UndoRedoCommand
    {

        private ElementData _oldData;
        private ElementData _curData;
        private ElementStates _state;
        private uint _eid;
        private string _name;
        private System.Type _type;

        public ElementCommand(Element element)
            : base(element.Document)
        {
            _type = element.GetType();
            _eid = element.ID;
            _name = element.Name;
            _state = element.State;
            _oldData = element.GetOldData();
            _curData = element.GetCurData();
        }

        public override void Undo()
        {
            // Example: an element recorded as New is deleted on Undo and recreated from its
            // current data on Redo. A Deleted one is recreated from its old data on Undo.
            switch (_state)
            {
                case ElementStates.New:
                    Do(ElementStates.Deleted, _oldData);
                    break;
                case ElementStates.Modified:
                    Do(ElementStates.Modified, _oldData);
                    break;
                case ElementStates.Deleted:
                    Do(ElementStates.New, _oldData);
                    break;
            }
        }

        public override void Redo()
        {
            switch (_state)
            {
                case ElementStates.New:
                    Do(ElementStates.New, _curData);
                    break;
                case ElementStates.Modified:
                    Do(ElementStates.Modified, _curData);
                    break;
                case ElementStates.Deleted:
                    Do(ElementStates.Deleted, _curData);
                    break;
            }
        }

        /// <summary>
        /// Elements are found through data.ID rather than a held Element reference. A missing
        /// element is skipped only in the Deleted case.
        /// </summary>
        private void Do(ElementStates state, ElementData data)
        {
            Element element;
            switch (state)
            {
                case ElementStates.New:
                    {
                        element = this.Document.ElementTable.CreateInstance(data);
                    }
                    break;
                case ElementStates.Modified:
                    {
                        element = this.Document.ElementTable.GetElement(data.ID);
                        element.SetCurData(data);
                    }
                    break;
                case ElementStates.Deleted:
                    {
                        element = this.Document.ElementTable.GetElement(data.ID);
                        if (element != null)
                        {
                            element.DeleteForced();
                        }
                    }
                    break;
            }
        }

        public override string ToString()
        {
            // Example output: "Modified Element[7] Wall", giving the state, type name, ID in
            // brackets and name.
            return string.Format("{0} {3}[{1}] {2}", _state, _eid, _name, _type.Name);
        }
    }
}
