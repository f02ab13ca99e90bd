/*
 * Keeps one ElementPresenter per document element whose type has a registered presenter type, and
 * routes document events, selection, mouse input and drag input to those presenters. Reset
 * subscribes to the document and builds presenters for the elements already in it. Element add and
 * remove events then keep the map in step, and transaction, undo and redo events refresh every
 * presenter. Selection is a set of elements held here; each change notifies the affected
 * presenters and then raises SelectinChanged. Mouse and drag handlers hit-test through Pick, which
 * returns the hit presenter with the highest ZOrder at a world-space point.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Core.XMath;
using Core.Documents;

namespace Core.Views.Presenters
{
    public class DocumentPresenter
    {
        /// <summary>
        /// Keyed by document element; an element whose type has no registered presenter type has no
        /// entry. The map stays null until Reset runs with a document.
        /// </summary>
        protected Dictionary<Element, ElementPresenter> m_presenters;

        #region Properties...
        public Dictionary<Element, ElementPresenter> Presenters
        {
            get
            {
                return m_presenters;
            }
        }

        public View View
        {
            get;
            internal set;
        }

        public Document Document
        {
            get
            {
                return View.Document;
            }
        }

        public string ViewType
        {
            get;
            set;
        }
        #endregion Properties:

        #region Methods:
        /// <summary>
        /// Needs View and its Document set; with no document it returns before creating the map.
        /// Handlers are attached before the existing elements are walked, so the initial build goes
        /// through the same OnElementAdded path as later additions.
        /// </summary>
        protected internal void Reset()
        {
            if (Document == null) return;
            m_presenters = new Dictionary<Element, ElementPresenter>();
            Document.ElementAdded += OnElementAdded;
            Document.ElementRemoving += OnElementRemoving;

            Document.AfterEndTransaction += OnAfterEndTransaction;
            Document.AfterAbortlTransaction += OnAfterAbortlTransaction;
            Document.AfterUndoRedo += OnAfterUndoRedo;
            Document.AfterClear += OnAfterClear;
            foreach (var item in Document.AllElements)
            {
                OnElementAdded(item);
            }
            // One update pass runs after all presenters exist, so PrepareUpdate and Update see the
            // complete set.
            Update();
        }

        /// <summary>
        /// Tracks the presenter under the cursor. A change switches IsMouseOver off on the old
        /// presenter before switching it on for the new one, so each gets its leave or enter
        /// callback once per change.
        /// </summary>
        public ElementPresenter UnderPresenter
        {
            get
            {
                return m_underPresenter;
            }
            set
            {
                if (m_underPresenter == value) return;
                if (m_underPresenter != null) m_underPresenter.IsMouseOver = false;
                m_underPresenter = value;
                if (m_underPresenter != null) m_underPresenter.IsMouseOver = true;
            }
        }

        public Rect BoundingBox
        {
            get
            {
                // With no presenters a zero-size rectangle at the origin is returned, so callers
                // should not depend on an empty result.
                var minX = double.MaxValue;
                var maxX = double.MinValue;
                var minY = double.MaxValue;
                var maxY = double.MinValue;
                // Rect.Empty reports Left and Top as positive infinity and Right and Bottom as
                // negative infinity, so presenters with empty boxes leave the running extremes
                // unchanged.
                foreach (var item in Presenters)
                {
                    var bb = item.Value.BoundingBox;
                    minX = System.Math.Min(bb.Left, minX);
                    maxX = System.Math.Max(bb.Right, maxX);
                    minY = System.Math.Min(bb.Top, minY);
                    maxY = System.Math.Max(bb.Bottom, maxY);
                }

                if (Presenters.Count == 0) return new Rect();
                var outRect = new Rect();
                outRect.X = minX;
                outRect.Y = minY;
                outRect.Width = maxX - minX;
                outRect.Height = maxY - minY;
                return outRect;
            }
        }

        public Rect SelectionRegion
        {
            get
            {
                // Starting from Rect.Empty makes the first Union adopt that box. With nothing
                // selected, or no selected element having a presenter, the result stays
                // Rect.Empty.
                var rg = Rect.Empty;
                foreach (var item in m_selection
                    .Select(o_ => GetPresenter(o_))
                    .Where(o_ => o_ != null)
                    .Select(o_ => o_.BoundingBox))
                {
                    rg.Union(item);
                }
                return rg;
            }
        }

        /// <summary>
        /// Gets an element presenter of the specified element.
        /// </summary>
        public ElementPresenter GetPresenter(Element element)
        {
            if (element != null && Presenters.ContainsKey(element)) return Presenters[element];

            return null;
        }


        /// <summary>
        /// Gets an element presenter of the specified element.
        /// </summary>
        public T GetPresenter<T>(Element element) where T : ElementPresenter
        {
            if (element != null && Presenters.ContainsKey(element)) return Presenters[element] as T;

            return null;
        }

        /// <summary>
        /// Update the presenter
        /// </summary>
        public virtual void Update()
        {
            // Two passes: every presenter is prepared before any is updated, so an Update may rely
            // on the other presenters' PrepareUpdate having run.
            foreach (var presenter in Presenters.Values)
            {
                presenter.PrepareUpdate();
            }
            foreach (var presenter in Presenters.Values)
            {
                presenter.Update();
            }
        }


        /// <summary>
        /// Pick an element among all of the elements in the document.
        /// </summary>
        public ElementPresenter Pick<T>(Point wsPt) where T : Element
        {
            // Only presenters whose element is a T and whose Contains accepts the point compete,
            // and the highest ZOrder wins. On a tie the stable sort keeps dictionary enumeration
            // order. Returns null when nothing is hit.
            return m_presenters
                .Where(o_ => o_.Key is T)
                .Select(o_ => o_.Value)
                .Where(o_ => o_.Contains(wsPt))
                .OrderByDescending(o_ => o_.ZOrder)
                .FirstOrDefault();
        }
        #endregion Methods:

        #region Events and Callbacks...
        protected virtual void OnElementAdded(Element element)
        {
            // Looks up the presenter type for the current ViewType and falls back to the shared
            // "All" registrations; a null ViewType goes straight to "All".
            var type = ViewService.GetElementPersenterType(ViewType ?? ViewService.KEY_ALL, element.ElementType);
            // With no registered type the element gets no presenter, so it can never be picked.
            if (type != null)
            {
                // Activator.CreateInstance with only a type needs a public parameterless
                // constructor.
                var presenter = System.Activator.CreateInstance(type) as ElementPresenter;
                // Assigning Element runs the presenter's Initialize before DocumentPresenter is
                // set on the next line, so Initialize cannot yet reach View or DocumentPresenter.
                presenter.Element = element;
                presenter.DocumentPresenter = this;
                // Indexer assignment replaces any presenter already stored for the same element.
                m_presenters[element] = presenter;
            }
        }

        protected virtual void OnElementRemoving(Element element)
        {
            // Deselecting first lets the selection notification still find this element's
            // presenter before that presenter is cleared and removed.
            Deselect(element);
            if (Presenters.ContainsKey(element))
            {
                Presenters[element].Clear();
                Presenters.Remove(element);
            }

            // The hover field is reset directly rather than through UnderPresenter, so the removed
            // presenter gets no OnMouseLeave.
            if (m_underPresenter != null && m_underPresenter.Element == element)
            {
                m_underPresenter = null;
            }
        }

        /// <summary>
        /// After a transaction ends or aborts, or after an undo or redo, SelectinChanged is raised
        /// without per-presenter notification and every presenter is refreshed.
        /// </summary>
        protected virtual void OnAfterAbortlTransaction(Document document)
        {
            InvokeSelectionChanged();
            Update();
        }

        protected virtual void OnAfterEndTransaction(Document document)
        {
            InvokeSelectionChanged();
            Update();
        }

        protected virtual void OnAfterUndoRedo(Document document, bool isUndo)
        {
            InvokeSelectionChanged();
            Update();
        }

        /// <summary>
        /// Empties the view and drops every presenter without calling its Clear.
        /// </summary>
        protected virtual void OnAfterClear(Document document)
        {
            View.Clear();
            m_presenters.Clear();
        }
        #endregion  Events and Callbacks...

        #region Events...
        public event System.Action SelectinChanged;
        #endregion Events...

        #region Selection Methods...
        public IEnumerable<Element> Selection
        {
            get
            {
                return m_selection;
            }
        }

        /// <summary>
        /// The set is copied before clearing so the previously selected elements can still be
        /// notified; by then IsSelected already reports false for them. An empty selection raises
        /// nothing.
        /// </summary>
        public void ClearSelection()
        {
            if (m_selection.Count > 0)
            {
                var lst = Selection.ToList();
                m_selection.Clear();
                InvokeSelectionChanged(lst.ToArray());
            }
        }

        public void Select(Element element, bool isClear)
        {
            // Returns early when the element is already selected and either no clearing was asked
            // for or it is the only selected element. Example: with {A, B} selected, Select(A,
            // true) clears and notifies A and B, then re-adds A and notifies it, so
            // SelectinChanged fires twice.
            if (m_selection.Contains(element) && (!isClear || (isClear && m_selection.Count == 1))) return;

            if (isClear) ClearSelection();

            m_selection.Add(element);
            InvokeSelectionChanged(element);
        }

        public bool IsSelected(Element element)
        {
            return m_selection.Contains(element);
        }

        public void Deselect(Element element)
        {
            if (m_selection.Contains(element))
            {
                m_selection.Remove(element);
                // A disposed element is removed silently: neither its presenter nor
                // SelectinChanged listeners are told.
                if (!element.IsDisposed)
                    InvokeSelectionChanged(element);
            }
        }

        /// <summary>
        /// Skips null and disposed elements and those without a presenter, then raises the event
        /// once after all presenters have been told.
        /// </summary>
        public void InvokeSelectionChanged(params Element[] elements)
        {
            foreach (Element item in elements)
            {
                if (item != null && !item.IsDisposed)
                {
                    var presenter = GetPresenter(item);
                    if (presenter != null)
                        presenter.OnIsSelectedChanged();
                }
            }
            
            InvokeSelectionChanged();
        }

        public void InvokeSelectionChanged()
        {
            if (SelectinChanged != null) SelectinChanged();
        }

        /// <summary>
        /// Holds elements, not presenters; Select adds an element without checking whether it has a
        /// presenter.
        /// </summary>
        HashSet<Element> m_selection = new HashSet<Element>();
        #endregion Selection Methods...

        #region Event Hanlders...
        ElementPresenter m_underPresenter = null;
        protected internal virtual void OnMouseDown(MouseButtonEventArgs e)
        {
            // Only the left button hit-tests. The press point is converted to world space, and the
            // top presenter under it becomes the hover target and the sole selection; when nothing
            // is hit, the selection is cleared.
            if (e.ChangedButton == MouseButton.Left)
            {
                Point ptDn = View.ScreenToWorld(View.CurDn);
                UnderPresenter = Pick<Element>(ptDn);
                if (UnderPresenter != null)
                    Select(UnderPresenter.Element, true);
                else
                    ClearSelection();
            }
        }

        protected internal virtual void OnMouseUp()
        {
        }

        protected internal virtual void OnMouseMove(MouseEventArgs e)
        {
            // Hover is tracked only while the left button is up, so during a left drag the hover
            // target keeps what it had at the press.
            if (e.LeftButton == MouseButtonState.Released)
            {
                var pt = View.ScreenToWorld(View.CurMv);
                UnderPresenter = Pick<Element>(pt);
            }
        }

        protected internal virtual void OnMouseWheel(MouseWheelEventArgs e)
        {
        }

        /// <summary>
        /// The presenter currently receiving drag callbacks; it is reset on drag enter, leave and
        /// drop.
        /// </summary>
        ElementPresenter m_dragTarget;
        /// <summary>
        /// The width of the edge band that triggers auto-scroll, in screen pixels; it is also the
        /// scroll step once converted to world units.
        /// </summary>
        const double AutoScrollMargin = 30;
        System.DateTime m_prevAutoScrollTime = new System.DateTime();
        protected internal virtual void OnDragEnter(DragEventArgs e)
        {
            m_dragTarget = null;
        }

        protected internal virtual void OnDragOver(DragEventArgs e)
        {
            var sPoint = e.GetPosition(View);
            var wsPt = View.ScreenToWorld(sPoint);
            // Throttles auto-scroll. If more than 2 s have passed since the mark, the mark moves 1
            // s into the future, which makes t negative. Scrolling starts once t reaches 300 ms
            // and then repeats every 300 ms. Example: when the cursor reaches an edge after a
            // pause, the first call arms the timer, the first scroll comes about 1.3 s later, and
            // then one follows every 300 ms.
            var t = System.DateTime.Now - m_prevAutoScrollTime;
            if (t > new System.TimeSpan(0, 0, 0, 2))
            {
                m_prevAutoScrollTime = System.DateTime.Now + new System.TimeSpan(0, 0, 0, 1);
            }
            else if (t >= new System.TimeSpan(0, 0, 0, 0, 300))
            {
                // Scrolling is allowed only while the world point lies inside the content bounds
                // grown by half their size on every side; for example, a 100 by 50 box at (0,0)
                // becomes 200 by 100 at (-50,-25).
                var rg = BoundingBox.Expand(new System.Windows.Size(BoundingBox.Width, BoundingBox.Height));
                if (rg.Contains(wsPt))
                {
                    // The edge bands are tested in screen space against the view's actual size.
                    // When the view is narrower or shorter than twice the margin, left wins over
                    // right and up wins over down.
                    var leftWindow = sPoint.X < AutoScrollMargin;
                    var rightWindow = sPoint.X > View.ActualWidth - AutoScrollMargin;
                    var upWindow = sPoint.Y < AutoScrollMargin;
                    var downWindow = sPoint.Y > View.ActualHeight - AutoScrollMargin;

                    if (leftWindow || rightWindow || upWindow || downWindow)
                    {
                        // LookAt moves by one margin in world units, negative towards the left or
                        // top edge.
                        var distance = View.ScreenToWorldDistance(AutoScrollMargin);
                        var autoScroll = new XVector2()
                        {
                            X = (leftWindow ? -distance : (rightWindow ? distance : 0)),
                            Y = (upWindow ? -distance : (downWindow ? distance : 0))
                        };

                        View.Viewport.LookAt += autoScroll;
                        m_prevAutoScrollTime = System.DateTime.Now;
                    }
                }
            }

            // Drag enter and leave reach presenters only when the target under the cursor changes.
            var prevTarget = m_dragTarget;
            m_dragTarget = Pick<Element>(wsPt);
            if (m_dragTarget == prevTarget) return;

            if (prevTarget != null) prevTarget.OnDragLeave(e);
            if (m_dragTarget != null) m_dragTarget.OnDragEnter(e);
        }

        /// <summary>
        /// Forwards the leave to the current target and forgets it, so the next drag starts with no
        /// target; OnDrop does the same after delivering the drop.
        /// </summary>
        protected internal virtual void OnDragLeave(DragEventArgs e)
        {
            if (m_dragTarget != null)
                m_dragTarget.OnDragLeave(e);
            m_dragTarget = null;
        }

        protected internal virtual void OnDrop(DragEventArgs e)
        {
            if (m_dragTarget != null)
                m_dragTarget.OnDrop(e);
            m_dragTarget = null;
        }
        #endregion Event Hanlders...
    }
}
