/*
 * Base class for the view-side object that draws and hit-tests one document element.
 * DocumentPresenter creates it by reflection, then sets Element and then DocumentPresenter.
 * Setting Element calls Initialize, which subscribes to the element's parameter, property and
 * disposing events; disposing leads to Clear. The base geometry is inert: an empty bounding box,
 * no hits and ZOrder -1, so subclasses override BoundingBox and Contains to take part in bounds
 * and picking. Hover, selection and drag changes arrive as callbacks from DocumentPresenter.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using Core.Documents;

namespace Core.Views.Presenters
{
    /// <summary>
    /// Represents an view(UI) element.
    /// </summary>
    public class ElementPresenter
    {
        public ElementPresenter()
        {
        }

        #region Properties and Methods...
        /// <summary>
        /// Gets the DocumentPresenter in which this element is placed
        /// </summary>
        public DocumentPresenter DocumentPresenter
        {
            get;
            internal set;
        }

        public Element Element
        {
            get
            {
                return m_element;
            }
            // Each assignment runs Initialize against the new element; DocumentPresenter assigns
            // it once, right after construction.
            internal set
            {
                m_element = value;
                Initialize();
            }
        }

        public Document Document
        {
            get
            {
                return Element.Document;
            }
        }

        /// <summary>
        /// View and WorkCanvas dereference DocumentPresenter, which is assigned only after
        /// Initialize has run.
        /// </summary>
        public View View
        {
            get
            {
                return DocumentPresenter.View;
            }
        }

        public Canvas WorkCanvas
        {
            get
            {
                return View.WorkArea.WorkCanvas;
            }
        }

        /// <summary>
        /// Not stored here: the owning DocumentPresenter's selection set is asked on each read.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return DocumentPresenter.IsSelected(Element);
            }
        }
        #endregion Properties and Methods...

        #region Mouse Interactivities...
        public bool IsMouseOver
        {
            get
            {
                return m_isMouseOver;
            }
            // Set through DocumentPresenter.UnderPresenter; enter or leave is raised only on a
            // real change.
            internal set
            {
                if (m_isMouseOver == value) return;
                m_isMouseOver = value;
                if (m_isMouseOver) OnMouseEnter();
                else OnMouseLeave();
            }
        }
        #endregion Mouse Interactivities...

        #region Geometrical Methods and Properties...
        /// <summary>
        /// Gets bounding box of an element.
        /// </summary>
        public virtual Rect BoundingBox
        {
            // Rect.Empty makes DocumentPresenter.BoundingBox and SelectionRegion leave this
            // presenter out.
            get
            {
                return Rect.Empty;
            }
        }
        #endregion Geometrical Methods and Properties...

        #region Z-Order...
        /// <summary>
        /// Among hit presenters, Pick prefers the highest value.
        /// </summary>
        public virtual int ZOrder
        {
            get
            {
                return m_zOrder;
            }
            set
            {
                m_zOrder = value;
            }
        }
        #endregion Z-Order...

        #region Virtual Methods...
        /// <summary>
        /// Initialize ElementPresenter
        /// </summary>
        protected virtual void Initialize()
        {
            // An override that skips the base loses these subscriptions, including the link from
            // disposal to Clear.
            Element.ParameterChanged += OnParameterChanged;
            Element.PropertyChanged += OnPropertyChanged;
            Element.Disposing += OnElementDisposing;
        }

        public void Invalidate()
        {
        }

        /// <summary>
        /// Update UI
        /// </summary>
        public virtual void PrepareUpdate()
        {
        }

        /// <summary>
        /// DocumentPresenter calls this only after PrepareUpdate has run on every presenter.
        /// </summary>
        public virtual void Update()
        {
        }

        /// <summary>
        /// Clear UI elements
        /// </summary>
        public virtual void Clear()
        {
        }

        protected internal virtual void Render(DrawingContext drawingContext)
        {
        }

        /// <summary>
        /// Test whether the given point intersect to the drawing element in this UI element.
        /// </summary>
        protected internal virtual bool Contains(Point wsPt)
        {
            // The base never hits, so Pick never returns a presenter that does not override this.
            return false;
        }
        #endregion Virtual Methods...

        #region Event Handling...
        /// <summary>
        /// The invokation of this member indicates the UI should be updated.
        /// </summary>
        protected virtual void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Removes the UI when the element is disposed; DocumentPresenter separately calls Clear
        /// when the element is removed from the document.
        /// </summary>
        protected virtual void OnElementDisposing(Element element)
        {
            Clear();
        }

        #region Element's callbacks...
        protected virtual void OnParameterChanged(Parameter parameter)
        {
        }

        protected virtual void OnMouseEnter()
        {
        }

        protected virtual void OnMouseLeave()
        {
        }

        /// <summary>
        /// Called after the selection set has changed, so IsSelected already gives the new state.
        /// </summary>
        protected internal virtual void OnIsSelectedChanged()
        {
        }

        /// <summary>
        /// Called by DocumentPresenter when this presenter becomes the drag target under the
        /// cursor; leave and drop follow the same way.
        /// </summary>
        protected internal virtual void OnDragEnter(DragEventArgs e)
        {
        }

        protected internal virtual void OnDragOver(DragEventArgs e)
        {
        }

        protected internal virtual void OnDragLeave(DragEventArgs e)
        {
        }

        protected internal virtual void OnDrop(DragEventArgs e)
        {
        }
        #endregion - Element's callbacks...
        #endregion Events...

        #region Z-Order...
        /// <summary>
        /// Stays -1 until a subclass or caller sets ZOrder.
        /// </summary>
        int m_zOrder = -1;
        #endregion Z-Order...

        #region Internal Members...
        bool m_isMouseOver = false;
        Element m_element;
        #endregion Internal Members...
    }
}
