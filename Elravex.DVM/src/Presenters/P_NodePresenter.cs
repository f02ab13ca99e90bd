/*
 * Lays out and displays the nodes of the piping tree. X and Y are computed lazily from the parent
 * and the previous sibling and cached through the base invalid flags, with model-fixed locations
 * taking precedence. Because a previous sibling's last descendant pushes later rows down, the
 * height of one subtree shifts everything below it. Update adds a vertically centered block bound
 * for CAD export, UpdateLabel places a single label above the node, and the context menu offers a
 * Remove command whose DelCmd edits the model inside one document transaction.
 * ShowMaterialSelector shows a mouse-placed popup listing layout materials of one type and reports
 * the pick through a callback.
 */
using System;
using System.Linq;
using Core.Commons;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Elravex.DVM.Models;
using System.Windows.Input;
using System.Xml.Linq;
using Elravex.DVM.Services;
using Core.Views.Presenters;

namespace Elravex.DVM.Presenters
{
    /// <summary>
    /// Node Presenter
    /// </summary>
    [XElementPresenter]
    public class P_NodePresenter : NodePresenter
    {
        /// <summary>
        /// Created on the first DelCmd read and reused after that.
        /// </summary>
        protected XCommand m_delCmd;
        #region NODE(Dvm Specific Methods)
        public P_NodePresenter()
        {
            ZOrder = 10;
        }

        public Elravex.DVM.Models.P_Node Node
        {
            get { return Element as Elravex.DVM.Models.P_Node; }
        }

        #region Node Relation
        public override double X
        {
            get
            {
                if (Node.LocX != null) return Node.LocX.Value;

                // Computed once per invalidation; the flag is cleared before computing, so a read
                // of X that re-enters while this runs gets the current m_locX instead of
                // recursing.
                if (!m_invalidLocX) return m_locX;

                m_invalidLocX = false;
                var done = false;

                // Rules in order: a root sits at 0; a node with a previous sibling takes that
                // sibling's column unless its parent is an outdoor unit; otherwise a pipe's child
                // shares the pipe's X and any other child sits HORIZONTAL_SPAN to the right, so a
                // parent at 100 gives 100 + HORIZONTAL_SPAN.
                if (Node.Parent == null)
                {
                    m_locX = 0;
                    done = true;
                }

                if (!done && Prev != null && !(Node.Parent is P_OutDoor))
                {
                    m_locX = Prev.X;
                    done = true;
                }

                // When no rule applies, for instance because the parent has no presenter, m_locX
                // keeps its previous value.
                if (!done && Parent != null)
                {
                    if (Parent is P_PipePresenter)
                    {
                        m_locX = Parent.X;
                    }
                    else
                    {
                        m_locX = Parent.X + PipingService.HORIZONTAL_SPAN;
                    }
                }

                return m_locX;
            }
        }

        public override double Y
        {
            get
            {
                if (Node.LocY != null) return Node.LocY.Value;

                // Cached the same way as X, with the flag cleared before the computation.
                if (!m_invalidLocY) return m_locY;

                var done = false;
                m_invalidLocY = false;

                if (Node.Parent == null)
                {
                    m_locY = 0;
                    done = true;
                }
                else if (Node.Parent is P_OutDoor)
                {
                    // Pipes out of an outdoor unit of class "FJM" that has more than one pipe
                    // child are stacked by their index among those pipes: the third pipe (index 2)
                    // goes to Parent.Y + 3 × VERTICAL_SPAN.
                    if (this is P_PipePresenter && Node.OutDoorData.Class == "FJM")
                    {
                        var pipeList = (Node.Parent as P_OutDoor).Children.Where(o_ => o_ is P_Pipe).ToList();
                        if (pipeList.Count > 1)
                        {
                            var idx = pipeList.IndexOf(Node) + 1;
                            m_locY = Parent.Y + PipingService.VERTICAL_SPAN * idx;
                            done = true;
                        }
                    }
                    if (!done)
                    {
                        // Other children of an outdoor unit share its row when the layout has
                        // modules, and otherwise sit one span below it.
                        if (Node.Parent is P_OutDoor && Node.PipeLayout.HasModules)
                            m_locY = Parent.Y;
                        else
                            m_locY = Parent.Y + PipingService.VERTICAL_SPAN;
                        done = true;
                    }
                }
                else if (Node.Parent is P_Pipe)
                {
                    // A pipe's child is placed on the pipe's row.
                    m_locY = Parent.Y;
                    done = true;
                }
                else if (Node.Parent is P_Material)
                {
                    var pipe = Node as P_Pipe;
                    var mat = Node.Parent as P_Material;
                    var mcu = mat as P_MCU;
                    var mcuConnection = pipe.mcuConnection;
                    // Under a material, a pipe with mcuConnection stays on the material's row, as
                    // does the first output pipe of a material that is neither a P_Head nor a
                    // P_MCU; other outputs fall through to the stacking below.
                    if (mcuConnection)
                    {
                        m_locY = Parent.Y;
                        done = true;

                    }
                    else if (mat != null && mat.OuputIndex(pipe) == 0)
                    {
                        if (!(mat is P_Head) && mcu == null)
                        {
                            m_locY = Parent.Y;
                            done = true;
                        }
                    }
                }

                // Fallback stacking puts the node one span below the last descendant of its
                // previous sibling, or of the parent's previous sibling when it has none, so a
                // subtree ending at Y = 300 gives 300 + VERTICAL_SPAN; with neither, it goes one
                // span below the parent.
                if (!done)
                {
                    var prevPresenter = Prev;
                    if(prevPresenter == null)
                    {
                        if (Parent != null && Parent.Prev != null)
                            prevPresenter = Parent.Prev;
                    }

                    if (prevPresenter != null)
                    {
                        m_locY = prevPresenter.LastDescendant.Y + PipingService.VERTICAL_SPAN;
                    }
                    else if (Parent != null)
                    {
                        m_locY = Parent.Y + PipingService.VERTICAL_SPAN;
                    }
                }

                return m_locY;
            }
        }

        /// <summary>
        /// Fixed piping node size from PipingService.
        /// </summary>
        public override double Width
        {
            get { return PipingService.NODE_WIDTH; }
        }

        public override double Height
        {
            get { return PipingService.NODE_HEIGHT; }
        }


        #endregion
        #region UI(Visualized Representation)

        #region Visual Representation
        public override void Update()
        {
            base.Update();

            // The block bound is centered vertically on Y, matching BoundingBox, and is what
            // GetCadEntities exports.
            if(Node.Block != null)
            {
                m_block_bound = new Rect()
                {
                    X = X,
                    Y = Y - Height / 2,
                    Width = Width,
                    Height = Height,
                };
            }

        }

        protected override void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // The menu is rebuilt on each opening with a single translated Remove item bound to
            // DelCmd, then opened.
            var cmenu = (sender as Canvas).ContextMenu;
            cmenu.Items.Clear();
            cmenu.Items.Add(new MenuItem() { Header = StringService.TR("Remove"), Command = DelCmd });
            cmenu.IsOpen = true;
        }

        protected override void UpdateLabel()
        {
            // Only Label0 is drawn; the TextBlock and its text are set when it is first created.
            if(Label0 != null)
            {
                if(m_label0 == null)
                {
                    m_label0 = new TextBlock() { Text = Label0, FontSize = PipingService.LABEL_FONT_SIZE };
                    Board.Children.Add(m_label0);
                }

                var sizeTextMeasure = MeasureTextSize(Label0, m_label0.FontSize, m_label0.FontFamily.GetTypefaces().First());

                m_label0.TextAlignment = TextAlignment.Center;
                // The label is at least as wide as the node and centered over it: node width 40
                // and text 60 wide give a 60-wide label shifted 10 left. Its 24-high box ends 10
                // units above the board origin, at Y = -34.
                m_label0.Width = Math.Max(Width, sizeTextMeasure.Width);
                m_label0.Height = 24;
                m_label0.RenderTransform = new TranslateTransform() { X = -(m_label0.Width - Width) / 2, Y = -10 - m_label0.Height };
            }
        }
        #endregion
        #region Material Selection Popup
        /// <summary>
        /// One popup per presenter; each ShowMaterialSelector call replaces its content.
        /// </summary>
        private System.Windows.Controls.Primitives.Popup m_matSelectorPopup = new System.Windows.Controls.Primitives.Popup();

        private GridView CreateMaterialSelectionView(Elravex.DVM.Datas.DvmMaterial dvmMat)
        {
            // Every material type gets Icon and Port columns; "mcu" and "hrc" also get Model, a
            // read-only EEV check box and Remark, in the order Icon, Model, Port, EEV, Remark.
            var gv = new GridView();
            var gvc = new GridViewColumn();

            gvc.Header = StringService.TR("Icon");

            var factory = new FrameworkElementFactory(typeof(Image));
            factory.SetBinding(Image.SourceProperty, new System.Windows.Data.Binding("ImageSource"));
            gvc.CellTemplate = new DataTemplate() { VisualTree = factory };
            gvc.Width = 60;

            gv.Columns.Add(gvc);

            if(dvmMat.Type == "mcu" || dvmMat.Type == "hrc")
            {
                gvc = new GridViewColumn();
                gvc.DisplayMemberBinding = new System.Windows.Data.Binding("Model");
                gvc.Header = StringService.TR("Model");
                gvc.Width = 100;
                gv.Columns.Add(gvc);
            }

            gvc = new GridViewColumn();
            gvc.DisplayMemberBinding = new System.Windows.Data.Binding("PortCount");
            gvc.Header = StringService.TR("Port");
            gvc.Width = 30;
            gv.Columns.Add(gvc);

            if (dvmMat.Type == "mcu" || dvmMat.Type == "hrc")
            {
                gvc = new GridViewColumn();
                gvc.Header = StringService.TR("EEV");
                gvc.Width = 40;
                
                factory = new FrameworkElementFactory(typeof(CheckBox));
                factory.SetBinding(CheckBox.IsCheckedProperty, new System.Windows.Data.Binding("EEVKit")
                { });
                factory.SetValue(Control.IsEnabledProperty, false);
                gvc.CellTemplate = new DataTemplate() { VisualTree = factory };
                gv.Columns.Add(gvc);

                gvc = new GridViewColumn();
                gvc.DisplayMemberBinding = new System.Windows.Data.Binding("Remark");
                gvc.Header = StringService.TR("Remark");
                gvc.Width = 200;
                gv.Columns.Add(gvc);
            }

            return gv;
        }

        public void ShowMaterialSelector(Elravex.DVM.Datas.DvmMaterial dvmMat, Action<Elravex.DVM.Datas.DvmMaterial> onItemSelected)
        {
            // A "joint" needs no choice, so the given material goes straight to the callback and
            // no popup opens.
            if(dvmMat.Type == "joint")
            {
                if (onItemSelected != null)
                    onItemSelected(dvmMat);
                return;
            }

            // Candidates are layout materials of the same Type; when the node's parent pipe has
            // mcuConnection, only those with isType2MCU are listed.
            var pipe = Node.Parent as P_Pipe;
            GridView gv = CreateMaterialSelectionView(dvmMat);
            var lv = new ListView();
            lv.View = gv;
            lv.ItemsSource = Node.PipeLayout.Materials
                .Where(o_ => o_.Type == dvmMat.Type)
                .Where(o_ => 
                {
                    if(pipe == null || !pipe.mcuConnection)
                    {
                        return true;
                    }

                    if(pipe.mcuConnection && !o_.isType2MCU)
                   {
                       return false;
                   }
                   else
                   {
                       return true;
                   }

                });
            // Any selection change closes the popup, but the callback runs only when an item is
            // actually selected.
            lv.SelectionChanged += (sender, e) =>
            {
                if(lv.SelectedItem != null)
                {
                    if (onItemSelected != null)
                        onItemSelected(lv.SelectedItem as Datas.DvmMaterial);
                }
                m_matSelectorPopup.IsOpen = false;
            };

            // MCU and HRC lists get a red translated caution text above them.
            if(dvmMat.IsMCU || dvmMat.IsHRC)
            {
                var panel = new StackPanel();
                panel.Background = new SolidColorBrush(Colors.White);
                panel.Orientation = Orientation.Vertical;
                var mcuCls = new TextBlock();
                mcuCls.Margin = new Thickness(2);
                mcuCls.TextWrapping = TextWrapping.Wrap;
                mcuCls.Background = new SolidColorBrush(Colors.White);
                mcuCls.Foreground = new SolidColorBrush(Colors.Red);
                mcuCls.FontSize = 14;
                mcuCls.Text = StringService.TR("new mcu and old mcu can not be installed together");
                if (dvmMat.IsHRC)
                {
                    mcuCls.Text = StringService.TR("HR Changer Caution");
                }
                panel.Children.Add(mcuCls);
                panel.Children.Add(lv);
                System.Windows.Controls.Primitives.Popup.CreateRootPopup(m_matSelectorPopup, panel);
            }
            else
            {
                System.Windows.Controls.Primitives.Popup.CreateRootPopup(m_matSelectorPopup, lv);
            }
            // With StaysOpen false, a click outside closes the popup; it opens at the mouse
            // position.
            m_matSelectorPopup.StaysOpen = false;
            m_matSelectorPopup.Placement = System.Windows.Controls.Primitives.PlacementMode.Mouse;
            m_matSelectorPopup.IsOpen = true;
        }
        #endregion
        #endregion
        #region User Events
        public virtual XCommand DelCmd
        {
            get
            {
                // A blank node fed by a pipe that comes from an outdoor unit can't be removed;
                // otherwise only non-pipe nodes can be removed, and only in Manual drawing mode.
                return m_delCmd ?? (m_delCmd = new XCommand
                {
                    CanExecuteFunc = () =>
                    {
                        if (Node is P_BlankNode)
                        {
                            var pipe = Node.InputPipe;
                            if (pipe != null && pipe.From is P_OutDoor) return false;
                        }

                        return (!(Node is P_Pipe) && Node.PipeLayout.DrawingMode == Layouts.PipeLayout.DrawingModes.Manual);

                    },

                    ExecuteFunc = (prm) =>
                    {
                        // Inside one document transaction, a blank node is removed through the
                        // layout, while any other node directly under a pipe is deleted and the
                        // pipe gets a blank node in its place; other nodes are left alone. The MCU
                        // ancestor is looked up before anything is removed, and afterwards it
                        // refreshes its two-port pipes.
                        var node = Node;
                        var mcu = node.GetFirstAncestor<Elravex.DVM.Models.P_MCU>();
                        node.Document.BeginTransaction();
                        if (node is P_BlankNode)
                        {
                            node.PipeLayout.RemoveEmptyNode(node);
                        }
                        else
                        {
                            if(node.Parent is P_Pipe)
                            {
                                var pipe = node.Parent as P_Pipe;
                                node.Delete();
                                pipe.AddBlankNode();
                            }
                        }

                        if (mcu != null)
                            mcu.Update2PortPipes();

                        node.Document.EndTransaction();
                    }
                });
            }
        }
        #endregion
        #endregion
    }
}
