using System; using Elravex.DVM;
using Elravex.DVM.Datas; using Core.Documents;
using Core.Views; using System.ComponentModel;

namespace Elravex.DVM.Layouts
{
    public class LayoutBase : INotifyPropertyChanged
    {
        private bool m_isActive = false;
        private Document m_document;
        private View m_view;

        public event Action<LayoutBase> DocumentChanged;

        public Document Document
        {
            get
            {
                return m_document;
            }
            protected set
            {
                m_document = value;
                // A null document is stored without hooking any events, so it never raises
                // DocumentChanged.
                if (m_document != null)
                {
                    // Aborting, ending, undoing and redoing a transaction all go through
                    // OnDocumentChanged, so a subclass can react to every edit in one override.
                    m_document.AfterAbortlTransaction += (doc) =>
                    {
                        OnDocumentChanged();
                    };
                    m_document.AfterEndTransaction += (doc) =>
                    {
                        OnDocumentChanged();
                    };
                    m_document.AfterUndoRedo += (doc, isundo) =>
                    {
                        OnDocumentChanged();
                    };
                }
            }
        }
        public View View
        {
            get
            {
                return m_view;
            }
            protected set
            {
                m_view = value;
            }
        }
        public virtual bool IsActive
        {
            get
            {
                return m_isActive;
            }
            protected internal set
            {
                m_isActive = value;
            }
        }
        /// <summary>
        /// The base layout has no outdoor unit, so callers must handle null.
        /// </summary>
        public virtual DvmOutDoor OutDoor
        {
            get
            {
                return null;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 任何属性变化均接收
        /// </summary>
        public virtual void InvokePropertyChanged(string property)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property));
        }
        /// <summary>
        /// An override that does not call the base or InvokeDocumentChanged stops DocumentChanged
        /// from being raised.
        /// </summary>
        protected virtual void OnDocumentChanged()
        {
            InvokeDocumentChanged();
        }
        protected void InvokeDocumentChanged()
        {
            DocumentChanged?.Invoke(this);
        }
    }
}
