using System; using System.IO; using Elravex.DVM;
using Elravex.DVM.Datas; using Core.Documents;
using Core.Views; using System.ComponentModel;
using Elravex.DVM.Views;

namespace Elravex.DVM.Layouts
{
    public class LayoutBase : INotifyPropertyChanged
    {
        private bool m_isActive = false;
        private Document m_document;
        // Kept as object: a field of the view's type would stop every layout class from loading
        // where WPF is missing (Mono). There the layouts keep their documents without views.
        private object m_view;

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
                return m_view as View;
            }
            protected set
            {
                m_view = value;
            }
        }

        /// <summary>
        /// Builds the view (create sets View). Where WPF is missing the view's types do not load:
        /// the layout then has no view, and ZoomFit, UpdateView and SaveViewImage do nothing.
        /// </summary>
        protected void CreateView(Action create)
        {
            try
            {
                create();
            }
            catch (FileNotFoundException) { }
            catch (TypeLoadException) { }
        }

        // Each call below touches the view only in a method of its own, reached only when there
        // is a view, so that the callers also run without WPF.
        internal void ZoomFit()
        {
            if (m_view != null) ViewZoomFit();
        }

        void ViewZoomFit()
        {
            View.ZoomFit();
        }

        /// <summary>
        /// Redraws the view from the document.
        /// </summary>
        internal void UpdateView()
        {
            if (m_view != null) ViewUpdate();
        }

        void ViewUpdate()
        {
            View.DocumentPresenter.Update();
        }

        internal void SaveViewImage(string file)
        {
            if (m_view != null) ViewSaveImage(file);
        }

        void ViewSaveImage(string file)
        {
            View.SaveImageAs(file);
        }

        /// <summary>
        /// Adds (or removes) a handler of the view's selection changes.
        /// </summary>
        internal void HookSelection(Action handler, bool add)
        {
            if (m_view != null) ViewHookSelection(handler, add);
        }

        void ViewHookSelection(Action handler, bool add)
        {
            if (add) View.DocumentPresenter.SelectinChanged += handler;
            else View.DocumentPresenter.SelectinChanged -= handler;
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
