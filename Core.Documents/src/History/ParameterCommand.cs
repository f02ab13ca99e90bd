namespace Core.Documents.History
{
    internal class ParameterCommand : UndoRedoCommand
    {

        private ParameterData _oldData;
        private ParameterData _curData;
        private ParameterStates _state;
        private uint _pid;
        private string _name;

        /// <summary>
        /// Captures ID, name, state and both data snapshots now, so the step can be replayed after
        /// the parameter instance is gone.
        /// </summary>
        public ParameterCommand(Parameter parameter)
            : base(parameter.Document)
        {
            _pid = parameter.ID;
            _name = parameter.Name;
            _state = parameter.State;
            _oldData = parameter.GetOldData();
            _curData = parameter.GetCurData();
        }

        /// <summary>
        /// Applies the inverse of the recorded state using the old data. New deletes, Deleted
        /// recreates, and Modified restores the old value.
        /// </summary>
        public override void Undo()
        {
            switch (_state)
            {
                case ParameterStates.New:
                    Do(ParameterStates.Deleted, _oldData);
                    break;
                case ParameterStates.Modified:
                    Do(ParameterStates.Modified, _oldData);
                    break;
                case ParameterStates.Deleted:
                    Do(ParameterStates.New, _oldData);
                    break;
            }
        }

        /// <summary>
        /// Repeats the recorded state using the current data.
        /// </summary>
        public override void Redo()
        {
            switch (_state)
            {
                case ParameterStates.New:
                    Do(ParameterStates.New, _curData);
                    break;
                case ParameterStates.Modified:
                    Do(ParameterStates.Modified, _curData);
                    break;
                case ParameterStates.Deleted:
                    Do(ParameterStates.Deleted, _curData);
                    break;
            }
        }

        /// <summary>
        /// Parameters are located by the ID stored in data. A delete step is skipped when no
        /// parameter with that ID exists.
        /// </summary>
        private void Do(ParameterStates state, ParameterData data)
        {
            Parameter parameter;
            switch (state)
            {
                case ParameterStates.New:
                    {
                        parameter = this.Document.ParameterTable.CreateParameter(data);
                    }
                    break;
                case ParameterStates.Modified:
                    {
                        parameter = this.Document.ParameterTable.GetParameter(data.ID);
                        parameter.SetCurData(data);
                    }
                    break;
                case ParameterStates.Deleted:
                    {
                        parameter = this.Document.ParameterTable.GetParameter(data.ID);
                        if (parameter != null)
                        {
                            parameter.Delete();
                        }
                    }
                    break;
            }
        }

        public override string ToString()
        {
            // Example output: "Modified Parameter[12] Width".
            return string.Format("{0} Parameter[{1}] {2}", _state, _pid, _name);
        }
    }
}
