using Core.Commons;
using Core.Views.Presenters;
using Elravex.DVM.Datas;
using Elravex.DVM.Models.ControlSolution;
using Elravex.DVM.Services;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Elravex.DVM.Presenters.ControlSolution
{
    /// <summary>
    /// Node presenter for the control solution grid. Subclasses adjust it through the virtual Can*,
    /// On*, IsChannelVisible and layout hooks.
    /// </summary>
    [XElementPresenterAttribute]
    public class C_NodePresenter : NodePresenter
    {
        /// <summary>
        /// An 'as' cast, so it is null when the base node is not a C_Node.
        /// </summary>
        public C_Node Node => base.Node as C_Node;
        public ControlSolutionPresenter DocumentPresenter => base.DocumentPresenter as ControlSolutionPresenter;

        /// <summary>
        /// Row and Column pass straight through to the model, so setting them moves the node in the
        /// document.
        /// </summary>
        public int Column { get => Node.Column; set => Node.Column = value; }
        public int Row { get => Node.Row; set => Node.Row = value; }
        /// <summary>
        /// Both sizes default to 0; subclasses override them to ask for cell space.
        /// </summary>
        public virtual double DesiredCellHeight => 0;
        public virtual double DesiredCellWidth => 0;

        /// <summary>
        /// With an icon and UseImageRate set, the width follows the icon's aspect ratio. For
        /// example, Height 40 with an 80x40 image gives 80.
        /// </summary>
        public override double Width
        {
            get
            {
                if (IconImageSource != null && UseImageRate)
                {
                    return Height * (IconImageSource.Width / IconImageSource.Height);
                }

                return base.Width;
            }
        }

        public override Rect Rect
        {
            // Computes the region lazily on first read, so callers such as GetChannelLocation see
            // a valid rectangle.
            get
            {
                if (m_region.IsEmpty)
                    UpdateRegion();
                return base.Rect;
            }
        }

        public Rect CellRegion => DocumentPresenter.GetCellRegion(Row, Column);

        /// <summary>
        /// Off by default, so Width falls back to the base width.
        /// </summary>
        public bool UseImageRate = false;

        /// <summary>
        /// One brush shared by all four move buttons.
        /// </summary>
        private SolidColorBrush m_buttonFill = new SolidColorBrush(Colors.DarkOrange);

        /// <summary>
        /// Read on deselection to choose between showing target channels and hiding all channels.
        /// </summary>
        private bool m_isChannelTarget;
        public bool IsChannelTarget { get => m_isChannelTarget; set => m_isChannelTarget = value; }

        /// <summary>
        /// Null means no channel presenters are shown. ShowChannels and ShowTargetChannels fill it,
        /// and both Hide methods reset it to null so the next show rebuilds it.
        /// </summary>
        private List<C_ChannelPresenter> m_channelPresenters;
        internal List<C_ChannelPresenter> ChannelPresenters => m_channelPresenters;

        /// <summary>
        /// Each button exists only while shown; the Hide methods remove it from the canvas and null
        /// it.
        /// </summary>
        private Polygon m_btnMvUp;
        private Polygon m_btnMvDn;
        private Polygon m_btnMvLft;
        private Polygon m_btnMvRgt;

        /// <summary>
        /// The hit test checks the node body first, then the up and down buttons, then each shown
        /// channel presenter.
        /// </summary>
        protected override bool Contains(Point wsPt)
        {
            if (base.Contains(wsPt))
                return true;
            if (IsContains(m_btnMvUp, ref wsPt))
                return true;
            if (IsContains(m_btnMvDn, ref wsPt))
                return true;
            if (m_channelPresenters != null)
            {
                foreach (C_ChannelPresenter channelPresenter in m_channelPresenters)
                    if (channelPresenter.Contains(wsPt))
                        return true;
            }
            return false;
        }

        private bool IsContains(Polygon btn, ref Point wsPt)
        {
            if (btn == null)
                return false;

            // Polygon points are relative to the button origin, so the TranslateTransform offset
            // set by the Show methods is subtracted to get a local point.
            Point localPt = new Point { X = wsPt.X - (btn.RenderTransform as TranslateTransform).X, Y = wsPt.Y - (btn.RenderTransform as TranslateTransform).Y };

            return VisualTreeHelper.HitTest(btn, localPt) != null;
        }

        public virtual void UpdateLayout()
        {
        }

        /// <summary>
        /// Channel Loc holds fractions of the node rectangle. Rect (100,50,40,20) with Loc (0,0.5)
        /// gives (100,60). A null channel gives the origin.
        /// </summary>
        public Point GetChannelLocation(C_Channel channel)
        {
            if (channel == null)
                return new Point(0, 0);

            Rect rt = Rect;
            return new Point
            {
                X = rt.X + rt.Width * channel.Loc.X,
                Y = rt.Y + rt.Height * channel.Loc.Y
            };
        }

        public override void Clear()
        {
            // Canvas extras are removed before the base clears the node itself.
            HideChannels();
            HideMoveUpButton();
            HideMoveDnButton();
            HideMoveLeftButton();
            HideMoveRightButton();
            base.Clear();
        }

        protected override void OnIsSelectedChanged()
        {
            base.OnIsSelectedChanged();
            // Selected shows every visible channel. Unselected but a channel target shows only the
            // link candidates. Otherwise all channels are hidden.
            if (IsSelected)
                ShowChannels();
            else
                if (IsChannelTarget)
                ShowTargetChannels();
            else
                HideChannels();

            // Each button is shown only while selected and its Can* check passes; every other case
            // removes it.
            if (IsSelected && CanMoveUp())
                ShowMoveUpButton();
            else
                HideMoveUpButton();

            if (IsSelected && CanMoveDown())
                ShowMoveDnButton();
            else
                HideMoveDnButton();

            if (IsSelected && CanMoveLeft())
                ShowMoveLeftButton();
            else
                HideMoveLeftButton();

            if (IsSelected && CanMoveRight())
                ShowMoveRightButton();
            else
                HideMoveRightButton();
        }

        /// <summary>
        /// Filter used by both ShowChannels and ShowTargetChannels; the default keeps every
        /// channel.
        /// </summary>
        protected virtual bool IsChannelVisible(C_Channel channel) { return true; }

        internal virtual void SelectedChannelChanged(C_Channel old, C_Channel cur)
        {
            if (m_channelPresenters != null)
            {
                // Only redraws when the old or the new selected channel belongs to this node, and
                // then every shown channel refreshes its selection look.
                if ((old != null && old.Node == Node) || (cur != null && cur.Node == Node))
                {
                    foreach (var channelPresenter in m_channelPresenters)
                        channelPresenter.ShowSelected();
                }
            }
        }

        protected virtual void ShowChannels()
        {
            // The list is built once and reused by later calls until HideChannels drops it.
            if (m_channelPresenters == null)
            {
                m_channelPresenters = new List<C_ChannelPresenter>();
                foreach (C_Channel channel in Node.Channels)
                {
                    if (IsChannelVisible(channel))
                    {
                        C_ChannelPresenter chpr = new C_ChannelPresenter { Parent = this, Channel = channel };
                        m_channelPresenters.Add(chpr);
                    }
                }
            }
            foreach (C_ChannelPresenter p in m_channelPresenters)
                p.Show();
        }
        /// <summary>
        /// Nulling the list means a later ShowChannels rebuilds it from Node.Channels.
        /// </summary>
        protected virtual void HideChannels()
        {
            if (m_channelPresenters != null && m_channelPresenters.Count > 0)
            {
                foreach (C_ChannelPresenter channelVisible in m_channelPresenters)
                    channelVisible.Hide();
            }
            m_channelPresenters = null;
        }

        internal virtual void ShowTargetChannels()
        {
            // Does nothing if a list is already shown or the service has no selected source
            // channel.
            if (m_channelPresenters != null || ControlSolutionService.Instance.SelectedChannel == null)
                return;
            m_channelPresenters = new List<C_ChannelPresenter>();
            foreach (C_Channel channel in Node.Channels)
            {
                C_Channel src = ControlSolutionService.Instance.SelectedChannel;
                // A link needs one input and one output, so a channel with the same direction as
                // the source is skipped.
                if (channel.IsInput == src.IsInput)
                {
                    continue;
                }
                // A linked input, whether the source or the candidate, cannot take another link.
                if (src.IsInput && src.IsLinked)
                {
                    continue;
                }
                if (channel.IsInput && channel.IsLinked)
                {
                    continue;
                }
                
                // Output is the candidate when it reports IsOutput, otherwise the source; input is
                // whichever one output is not. For example, with an output as source and an
                // unlinked input candidate, output=src and input=channel.
                C_Channel output = channel.IsOutput ? channel : src;
                C_Channel input = (output != channel) ? channel : src;

                string msg = "";
                int messageType = 0;
                // The service decides whether the link is allowed, using node DbIDs and channel
                // numbers. The message and type it returns are not used here.
                if (!ControlSolutionService.Instance.CheckConnection(output.Node.DbID, input.Node.DbID, output.Number, input.Number, ref msg, ref messageType))
                {
                    continue;
                }

                if (IsChannelVisible(channel))
                {
                    // IsTarget marks the presenter as a link candidate rather than a plain
                    // selected-node channel.
                    C_ChannelPresenter chpr = new C_ChannelPresenter { Parent = this, Channel = channel, IsTarget = true };
                    m_channelPresenters.Add(chpr);
                }
            }
            foreach (C_ChannelPresenter p in m_channelPresenters)
                p.Show();
        }

        internal virtual void HideTargetChannels()
        {
            if (m_channelPresenters != null && m_channelPresenters.Count > 0)
            {
                foreach (C_ChannelPresenter channelVisible in m_channelPresenters)
                {
                    // IsTarget is cleared before hiding so a presenter does not keep the target
                    // state.
                    channelVisible.IsTarget = false;
                    channelVisible.Hide();
                }
            }
            m_channelPresenters = null;
        }

        internal void ShowContextMenu()
        {
            // The handler reads the ContextMenu of the Canvas passed as sender, so Board is passed
            // in that role. The null event args are not read.
            OnContextMenuOpening(Board, null);
        }

        protected override void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            ContextMenu cmenu = (sender as Canvas).ContextMenu;
            // The menu is rebuilt on each opening, so the move items always match the current Can*
            // results.
            cmenu.Items.Clear();
            cmenu.Items.Add(new MenuItem { Header = StringService.TR("Remove"), Command = this.DelCmd });
            if (CanMoveUp())
                cmenu.Items.Add(new MenuItem { FontSize = 12, Header = StringService.TR("Move up"), Command = this.CmdMvUp });
            if (CanMoveDown())
                cmenu.Items.Add(new MenuItem { FontSize = 12, Header = StringService.TR("Move down"), Command = this.CmdMvDn });
            if (CanMoveLeft())
                cmenu.Items.Add(new MenuItem { FontSize = 12, Header = StringService.TR("Move left"), Command = this.CmdMvLeft });
            if (CanMoveRight())
                cmenu.Items.Add(new MenuItem { FontSize = 12, Header = StringService.TR("Move right"), Command = this.CmdMvRight });
            // The separator goes after Remove only when at least one move item follows it.
            if (cmenu.Items.Count > 1)
                cmenu.Items.Insert(1, new Separator());

            // Opens the menu directly.
            cmenu.IsOpen = true;
        }
        /// <summary>
        /// Empty overrides that do not call the base, so hovering the node does nothing here.
        /// </summary>
        protected override void OnMouseEnter()
        {
        }
        protected override void OnMouseLeave()
        {
        }

        /// <summary>
        /// A control unit dragged from the panel and dropped on the node is placed (Place) in one
        /// transaction.
        /// </summary>
        protected override void OnDrop(DragEventArgs e)
        {
            // Marked handled first, so the drop stops here even when the data is not a control
            // unit.
            e.Handled = true;
            var unit = e.Data.GetData(typeof(DvmControlUnit)) as DvmControlUnit;
            if (unit == null)
                return;
            var document = Document;
            document.BeginTransaction();
            try
            {
                Place(unit, View.ScreenToWorld(e.GetPosition(View)));
                document.EndTransaction();
            }
            catch (System.Exception ex)
            {
                // On failure the exception is logged and the transaction aborted, so a partial
                // placement is rolled back.
                DVMService.Instance.WriteException(ex);
                document.AbortTransaction();
            }
        }

        /// <summary>
        /// Dropped on a shown input channel whose links list it, the unit is added left of the node
        /// and wired to that channel (C_Channel.AddNode); dropped elsewhere it is not placed.
        /// </summary>
        protected virtual void Place(DvmControlUnit unit, Point wsPt)
        {
            // The first shown channel presenter under the point wins. With no presenters shown,
            // channel is null and nothing is placed.
            var channel = m_channelPresenters?.Where(o_ => o_.Contains(wsPt)).Select(o_ => o_.Channel).FirstOrDefault();
            if (channel != null && channel.Links.Any(o_ => o_.DbID == unit.DbID))
                channel.AddNode(unit);
        }

        private void ShowMoveUpButton()
        {
            // The button is created and wired once per show cycle; HideMoveUpButton nulls it so
            // the next show recreates it.
            if (m_btnMvUp == null)
            {
                m_btnMvUp = new Polygon { Fill = m_buttonFill, Points = { new Point(MOVE_BTN_W / 2, 0), new Point(0, MOVE_BTN_H), new Point(MOVE_BTN_W, MOVE_BTN_H) }
                    , ToolTip = StringService.TR("Move up")
                };
                // The high Z index keeps the button above the node on the canvas.
                Panel.SetZIndex(m_btnMvUp, 2000);
                // A click moves the node in its own transaction and is marked handled, so the
                // canvas does not also process it.
                m_btnMvUp.MouseDown += (s_, e_) =>
                {
                    base.Document.BeginTransaction();
                    OnMoveUp();
                    base.Document.EndTransaction();
                    e_.Handled = true;
                };
                // Move and enter are swallowed too, so canvas handlers do not react while the
                // pointer is over the button.
                m_btnMvUp.MouseMove += (s_, e_) =>
                {
                    e_.Handled = true;
                };
                m_btnMvUp.MouseEnter += (s_, e_) =>
                {
                    e_.Handled = true;
                };
                View.WorkArea.WorkCanvas.Children.Add(m_btnMvUp);
            }
            // The position is recomputed on every show so it follows the node. With X=100,
            // Width=60, Y=50 the origin is (120,32), so the 15-high triangle ends 3 above the
            // node.
            m_btnMvUp.RenderTransform = new TranslateTransform(X + (Width - 20)/2, Y - 18);
        }
        private void ShowMoveDnButton()
        {
            if (m_btnMvDn == null)
            {
                // Apex at the bottom, so the triangle points down.
                m_btnMvDn = new Polygon { Fill = m_buttonFill, Points = { new Point(0, 0), new Point(MOVE_BTN_W / 2, MOVE_BTN_H), new Point(MOVE_BTN_W , 0)}
                    , ToolTip = StringService.TR("Move down") };
                Panel.SetZIndex(m_btnMvDn, 2000);
                m_btnMvDn.MouseDown += (s_, e_) =>
                {
                    base.Document.BeginTransaction();
                    OnMoveDn();
                    base.Document.EndTransaction();
                    e_.Handled = true;
                };
                m_btnMvDn.MouseMove += (s_, e_) =>
                {
                    e_.Handled = true;
                };
                m_btnMvDn.MouseEnter += (s_, e_) =>
                {
                    e_.Handled = true;
                };
                View.WorkArea.WorkCanvas.Children.Add(m_btnMvDn);
            }
            // Placed at the node's bottom edge, overlapping it by 2.
            m_btnMvDn.RenderTransform = new TranslateTransform(X + (Width - 20)/2, Y + Height - 2);
        }
        private void ShowMoveLeftButton()
        {
            if (m_btnMvLft == null)
            {
                // The points lie left of the origin, so the triangle points left and sits outside
                // the node.
                m_btnMvLft = new Polygon { Fill = m_buttonFill, Points = { new Point(0, -MOVE_BTN_H/2), new Point(-MOVE_BTN_W, 0), new Point(0, MOVE_BTN_H / 2) }
                , ToolTip = StringService.TR("Move left") };
                Panel.SetZIndex(m_btnMvLft, 2000);
                m_btnMvLft.MouseDown += (s_, e_) =>
                {
                    base.Document.BeginTransaction();
                    OnMoveLeft();
                    base.Document.EndTransaction();
                    e_.Handled = true;
                };
                m_btnMvLft.MouseMove += (s_, e_) =>
                {
                    e_.Handled = true;
                };
                m_btnMvLft.MouseEnter += (s_, e_) =>
                {
                    e_.Handled = true;
                };
                View.WorkArea.WorkCanvas.Children.Add(m_btnMvLft);
            }
            // The origin is the node's left edge at mid-height.
            m_btnMvLft.RenderTransform = new TranslateTransform(X, Y + Height/2);
        }
        private void ShowMoveRightButton()
        {
            if (m_btnMvRgt == null)
            {
                // The points lie right of the origin, so the triangle points right.
                m_btnMvRgt = new Polygon { Fill = m_buttonFill, Points = { new Point(0, -MOVE_BTN_H / 2), new Point(MOVE_BTN_W, 0), new Point(0, MOVE_BTN_H / 2) }
                , ToolTip = StringService.TR("Move right")};
                Panel.SetZIndex(m_btnMvRgt, 2000);
                m_btnMvRgt.MouseDown += (s_, e_) =>
                {
                    base.Document.BeginTransaction();
                    OnMoveRight();
                    base.Document.EndTransaction();
                    e_.Handled = true;
                };
                m_btnMvRgt.MouseMove += (s_, e_) =>
                {
                    e_.Handled = true;
                };
                m_btnMvRgt.MouseEnter += (s_, e_) =>
                {
                    e_.Handled = true;
                };
                View.WorkArea.WorkCanvas.Children.Add(m_btnMvRgt);
            }
            // The origin is the node's right edge at mid-height.
            m_btnMvRgt.RenderTransform = new TranslateTransform(X + Width, Y + Height / 2);
        }

        private void HideMoveUpButton()
        {
            if (m_btnMvUp != null)
            {
                View.WorkArea.WorkCanvas.Children.Remove(m_btnMvUp);
                m_btnMvUp = null;
            }
        }
        private void HideMoveDnButton()
        {
            if (m_btnMvDn != null)
            {
                View.WorkArea.WorkCanvas.Children.Remove(m_btnMvDn);
                m_btnMvDn = null;
            }
        }
        private void HideMoveLeftButton()
        {
            if (m_btnMvLft != null)
            {
                View.WorkArea.WorkCanvas.Children.Remove(m_btnMvLft);
                m_btnMvLft = null;
            }
        }
        private void HideMoveRightButton()
        {
            if (m_btnMvRgt != null)
            {
                View.WorkArea.WorkCanvas.Children.Remove(m_btnMvRgt);
                m_btnMvRgt = null;
            }
        }

        /// <summary>
        /// Collects every canvas element that must be hidden while the image is written: shown move
        /// buttons, then each channel presenter's elements, then the base node's.
        /// </summary>
        internal override void PrepareWriteImage(HashSet<UIElement> hide)
        {
            if (m_btnMvDn != null)
                hide.Add(m_btnMvDn);
            if (m_btnMvUp != null)
                hide.Add(m_btnMvUp);
            if (m_btnMvLft != null)
                hide.Add(m_btnMvLft);
            if (m_btnMvRgt != null)
                hide.Add(m_btnMvRgt);

            if (ChannelPresenters != null)
            {
                foreach (C_ChannelPresenter presenter in ChannelPresenters)
                    presenter.PrepareWriteImage(hide);
            }

            base.PrepareWriteImage(hide);
        }

        #region MenuCommands

        /// <summary>
        /// Commands are created lazily on first access and cached, so menu items bind to the same
        /// instance each time.
        /// </summary>
        private XCommand m_delCmd;
        public XCommand DelCmd => m_delCmd ?? (m_delCmd = new XCommand
        {
            CanExecuteFunc = () => CanDelete(),
            ExecuteFunc = prm => OnDelete()
        });

        private XCommand m_cmdMvUp;
        public XCommand CmdMvUp => m_cmdMvUp ?? (m_cmdMvUp = new XCommand
        {
            CanExecuteFunc = () => CanMoveUp(),
            ExecuteFunc = prm_ =>
            {
                // Each move runs in one transaction, like the button clicks.
                base.Document.BeginTransaction();
                OnMoveUp();
                base.Document.EndTransaction();
            }
        });

        private XCommand m_cmdMvDown;
        public XCommand CmdMvDn => m_cmdMvDown ?? (m_cmdMvDown = new XCommand
        {
            CanExecuteFunc = () => CanMoveDown(),
            ExecuteFunc = prm_ =>
            {
                base.Document.BeginTransaction();
                OnMoveDn();
                base.Document.EndTransaction();
            }
        });

        private XCommand m_cmdMvLeft;
        public XCommand CmdMvLeft => m_cmdMvLeft ?? (m_cmdMvLeft = new XCommand
        {
            CanExecuteFunc = () => CanMoveLeft(),
            ExecuteFunc = prm_ =>
            {
                base.Document.BeginTransaction();
                OnMoveLeft();
                base.Document.EndTransaction();
            }
        });

        private XCommand m_cmdMvRight;
        public XCommand CmdMvRight => m_cmdMvRight ?? (m_cmdMvRight = new XCommand
        {
            CanExecuteFunc = () => CanMoveRight(),
            ExecuteFunc = prm_ =>
            {
                base.Document.BeginTransaction();
                OnMoveRight();
                base.Document.EndTransaction();
            }
        });

        /// <summary>
        /// Deletion is always allowed by default.
        /// </summary>
        protected virtual bool CanDelete()
        {
            return true;
        }
        /// <summary>
        /// Vertical moves are off by default; subclasses enable them.
        /// </summary>
        protected virtual bool CanMoveUp()
        {
            return false;
        }
        protected virtual bool CanMoveDown()
        {
            return false;
        }
        /// <summary>
        /// Column grows leftward: moving left means Column+1. Column must be at least 4 and the
        /// target cell empty. For example, Row 2, Column 5 may move left only if cell (2,6) is
        /// empty.
        /// </summary>
        protected virtual bool CanMoveLeft()
        {
            return Node.Column >= 4 && Document.IsEmptyCell(Node.Row, Node.Column + 1);
        }
        protected virtual bool CanMoveRight()
        {
            // Needs Column at least 5, so moving right never goes below Column 4.
            return Node.Column >= 5 && Document.IsEmptyCell(Node.Row, Node.Column - 1);
        }

        protected virtual void OnDelete()
        {
            var doc = Document;
            // Row and column are captured before deletion, while the node still holds them.
            int row = Node.Row;
            int col = Node.Column;
            doc.BeginTransaction();
            Node.Delete();
            #region 删除行之后下面的行前移
            // b1 is true when no node is left in the deleted row, and b2 when none is left in the
            // node's column.
            bool b1 = Document.Elements.Where(o_ => o_ is C_Node).Cast<C_Node>().Where(o_ => o_.Row == row).FirstOrDefault() == null;
            bool b2 = Document.Elements.Where(o_ => o_ is C_Node).Cast<C_Node>().Where(o_ => o_.Column == Column).FirstOrDefault() == null;
            if (b1)
            {
                // Closes the emptied row. For example, deleting the only node in row 3 moves rows
                // 4 and 5 to 3 and 4.
                foreach (C_Node node in Document.Elements.Where(o_ => o_ is C_Node).Cast<C_Node>().Where(o_ => o_.Row > row))
                {
                    node.Row -= 1;
                }
            }
            if (b2)
            {
                // Closes an emptied column the same way, shifting every higher column down by one.
                foreach (C_Node node in Document.Elements.Where(o_ => o_ is C_Node).Cast<C_Node>().Where(o_ => o_.Column > col))
                {
                    node.Column -= 1;
                }
            }
            #endregion
            doc.EndTransaction();
        }

        /// <summary>
        /// If the node directly above sits in the adjacent row, the two swap. Row 3 with up at row
        /// 2 leaves up at 3 and this node at 2; otherwise only this node moves.
        /// </summary>
        protected virtual void OnMoveUp()
        {
            C_Node up = Node.UpNode;
            if (up != null && up.Row + 1 == Node.Row)
            {
                up.Row += 1;
            }
            Node.Row -= 1;
        }
        /// <summary>
        /// Mirror of OnMoveUp: an adjacent node below takes this row.
        /// </summary>
        protected virtual void OnMoveDn()
        {
            C_Node dn = Node.DownNode;
            if (dn != null && dn.Row - 1 == Node.Row)
            {
                dn.Row -= 1;
            }
            Node.Row += 1;
        }
        /// <summary>
        /// An adjacent node at Column+1 swaps into this column while this node takes Column+1.
        /// </summary>
        protected virtual void OnMoveLeft()
        {
            C_Node left = Node.LeftNode;
            if (left != null && left.Column == Node.Column + 1)
            {
                left.Column -= 1;
            }
            Node.Column += 1;
        }
        /// <summary>
        /// Mirror of OnMoveLeft: a neighbor at Column-1 takes this column.
        /// </summary>
        protected virtual void OnMoveRight()
        {
            C_Node right = Node.RightNode;
            if (right != null && right.Column == Node.Column - 1)
            {
                right.Column += 1;
            }
            Node.Column -= 1;
        }
        /// <summary>
        /// Static and writable. They are read when the polygons are built, so changing them affects
        /// only buttons created afterward.
        /// </summary>
        public static double MOVE_BTN_W = 15;
        public static double MOVE_BTN_H = 15;

        #endregion
    }
}
