/*
 * Draws an indoor unit on a board canvas as an icon, a red selection rectangle and up to three
 * text labels to its right, and adds drag-to-move and a context menu. Update removes the visuals
 * once the element has no parent; otherwise it builds the icon and selection mark once each and
 * rewires the board's mouse handlers. UpdateLabel resets m_region to the icon box and grows it by
 * each label's bounds, and BoundingBox returns that region, computing only the icon box when it is
 * empty. CmdMakeTwoPort is built once and switches the unit's manual two-port state through its
 * parent MCU inside a document transaction.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Input;
using Core.Documents;
using Core.Views;
using Core.Commons;
using Core.Views.Presenters;
using Elravex.DVM.Layouts;
using Elravex.DVM.Models;
using Elravex.DVM.Services;
using System.Linq;

namespace Elravex.DVM.Presenters
{
    /// <summary>
    /// The label properties and the command all dereference InDoor, so they rely on Element being a
    /// P_InDoor.
    /// </summary>
    [XElementPresenter]
    public class P_InDoorPresenter : P_NodePresenter
    {
        /// <summary>
        /// Stays null until Update sees a non-null IconImageSource, and is reset to null by Clear.
        /// </summary>
        protected System.Windows.Controls.Image m_iconImage;
        /// <summary>
        /// Red outline the size of the icon, hidden unless selected; OnIsSelectedChanged reads it,
        /// so it must exist before that call.
        /// </summary>
        protected System.Windows.Shapes.Rectangle m_selectionMark;

        /// <summary>
        /// Null when Element is not a P_InDoor, because of the as-cast.
        /// </summary>
        public P_InDoor InDoor { get { return this.Element as P_InDoor; } }

        /// <summary>
        /// The fixed size from PipingService sets the icon, the selection mark and the base of the
        /// bounding region.
        /// </summary>
        public override double Width { get { return PipingService.INDOOR_WIDTH; } }
        public override double Height { get { return PipingService.INDOOR_HEIGHT; } }
        /// <summary>
        /// For example, name "A1" and model "M1" give "A1(M1)".
        /// </summary>
        public override string Label0 { get { return string.Format("{0}({1})", InDoor.DvmInDoor.Name, InDoor.DvmInDoor.Model); } }
        public override string Label1 { get { return "Cooling Capa / Heating Capa"; } }
        public override string Label2 {
            get {
                // Cooling shows RealCCap and heating shows HCap, each followed by its revised
                // value in parentheses.
                var coolingCapa = InDoor.RealCCap;
                var heatingCapa = InDoor.HCap;
                var unitStr = "";
                var reviceCoolingCapa = 0.0;
                var reviceTotalCoolingCapa = 0.0;
                var reviceTotalHeatingCapa = 0.0;
                // The revised capacities come back through the ref arguments, looked up by the
                // unit's DvmID.
                DvmLayoutCaller.GetIndoorReviceCapacity(InDoor.DvmID, ref reviceCoolingCapa, ref reviceTotalCoolingCapa, ref reviceTotalHeatingCapa);
                // A heating capacity of zero or less is shown as cooling only, for example
                // "5.6(5.2)kw".
                if (heatingCapa <= 0)
                    return string.Format("{0}({1}){2}", DVMService.Instance.CapacityToDisplay(coolingCapa, out unitStr), DVMService.Instance.CapacityToDisplay(reviceCoolingCapa, out unitStr), unitStr);
                // Arguments are evaluated left to right and each call overwrites unitStr, so the
                // shared {4} suffix is the unit returned by the last call, the one for the revised
                // heating value.
                return string.Format("{0}({1}){4} / {2}({3}){4}", DVMService.Instance.CapacityToDisplay(coolingCapa, out unitStr), DVMService.Instance.CapacityToDisplay(reviceCoolingCapa, out unitStr), DVMService.Instance.CapacityToDisplay(heatingCapa, out unitStr), DVMService.Instance.CapacityToDisplay(reviceTotalHeatingCapa, out unitStr), unitStr);
            }
        }
        /// <summary>
        /// The icon box is vertically centred on Y with its left edge at X; for example, X=100,
        /// Y=50 and Height=40 give a box from y 30 to 70.
        /// </summary>
        public override Rect BoundingBox { get {
                if (this.m_region.IsEmpty)
                {
                    this.m_region = new Rect
                    {
                        X = this.X,
                        Y = this.Y - this.Height/2,
                        Width = this.Width,
                        Height = this.Height
                    };
                }
                // After UpdateLabel has run, this also covers the label bounds.
                return this.m_region;
            }}

        public override void Update()
        {
            //Referene를 잃을 경우 삭제한다.
            if (this.Parent == null)
            {
                // With no parent left, the drawn parts are cleared instead of refreshed.
                this.Clear();
            }
            else
            {
                base.Update();
                // Checked on every Update, so the icon appears on the first Update after a source
                // becomes available.
                if (this.m_iconImage == null && this.IconImageSource != null)
                {
                    this.m_iconImage = new Image
                    {
                        Source = this.IconImageSource,
                        Width = this.Width,
                        Height = this.Height,
                    };
                    // Moving the icon up by half its height lines it up with the BoundingBox,
                    // which is centred on the node's Y.
                    this.m_iconImage.RenderTransform = new TranslateTransform
                    {
                        X = 0,
                        Y = -this.Height / 2f
                    };
                    this.Board.Children.Add(this.m_iconImage);
                }
                if (this.m_selectionMark == null)
                {

                    // Created hidden; the call to OnIsSelectedChanged below sets its real
                    // visibility.
                    this.m_selectionMark = new Rectangle
                    {
                        Width = this.Width,
                        Height = this.Height,
                        Stroke = new SolidColorBrush(System.Windows.Media.Colors.Red),
                        StrokeThickness = 1,
                        Visibility = Visibility.Hidden
                    };
                    this.m_selectionMark.RenderTransform = new TranslateTransform
                    {
                        X = 0,
                        Y = -this.Height / 2f
                    };
                    this.Board.Children.Add(this.m_selectionMark);
                }
                this.OnIsSelectedChanged();
                // Removing both handlers before adding them keeps exactly one subscription of
                // each, however often Update runs.
                this.Board.MouseDown -= this.OnBoard_MouseDown;
                this.Board.MouseMove -= this.OnBoard_MouseMove;
                this.Board.MouseDown += this.OnBoard_MouseDown;
                this.Board.MouseMove += this.OnBoard_MouseMove;
            }
        }
        /// <summary>
        /// InDoor는 Pipe.Update()에서 Direction, IsReverse에 따라 레이아웃이 결정되기 때문에 
        /// Base.UpdteLabel()이 하위에서 중복 호출되더라도 가장 마지막으로 호출되는 InDoor의 위치가 최종적으로 적용된다.
        /// </summary>
        protected override void UpdateLabel() {


            // The region restarts from the icon box, so bounds of labels from an earlier layout
            // are dropped before the labels are measured again.
            m_region = new Rect
            {
                X = this.X,
                Y = this.Y - this.Height / 2f,
                Width = this.Width,
                Height = this.Height
            };
            // Each label's TextBlock is created once and added to the board; when its text becomes
            // null, the block is removed and forgotten.
            if (Label0 != null)
            {
                if (m_label0 == null)
                {
                    m_label0 = new TextBlock
                    {
                        FontSize = PipingService.INDOOR_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Left,
                    };
                    // Label0 is raised to a Z index of 10, which places it above siblings that
                    // keep the default index.
                    m_label0.SetValue(Canvas.ZIndexProperty, 10);
                    Board.Children.Add(m_label0);
                }
            }
            else
            {
                if (m_label0 != null) Board.Children.Remove(m_label0);
                m_label0 = null;
            }
            if (Label1 != null)
            {
                if (m_label1 == null)
                {
                    m_label1 = new TextBlock
                    {
                        FontSize = PipingService.INDOOR_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Left,
                        Foreground = new SolidColorBrush(System.Windows.Media.Colors.Blue)
                    };
                    Board.Children.Add(m_label1);
                }
            }
            else
            {
                if (m_label1 != null) Board.Children.Remove(m_label1);
                m_label1 = null;
            }
            if (Label2 != null)
            {
                if (m_label2 == null)
                {
                    m_label2 = new TextBlock
                    {
                        FontSize = PipingService.INDOOR_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Left,
                    };
                    Board.Children.Add(m_label2);
                }
            }
            else
            {
                if (m_label2 != null) Board.Children.Remove(m_label2);
                m_label2 = null;
            }

            // Labels start 2 units right of the icon, and local y 0 is the node's Y line; with a
            // text height of 12, the top edges of Label0, Label1 and Label2 fall at -18, 0 and
            // +18.
            System.Windows.Point pos = new System.Windows.Point(this.Width + 2, 0);
            string str = Label0;
            var label0 = m_label0;
            if (label0 != null)
            {
                // Width and height come from measuring the text with the first typeface of the
                // block's font family.
                Size size = MeasureTextSize(str, PipingService.INDOOR_LABEL_FONT_SIZE, label0.FontFamily.GetTypefaces().First());
                label0.Text = str;
                label0.Width = size.Width;
                label0.Height = size.Height;

                Rect boundRect0 = new System.Windows.Rect
                {
                    X = pos.X,
                    Y = pos.Y - (size.Height * 1.5),
                    Width = size.Width,
                    Height = size.Height,
                };
                // The transform uses board-local coordinates; the bound is then shifted by X and Y
                // so the stored bound and the region are in node coordinates.
                this.m_label0.RenderTransform = new TranslateTransform(boundRect0.X, boundRect0.Y);
                boundRect0.X += this.X;
                boundRect0.Y += this.Y;
                this.m_label0_bound = boundRect0;
                m_region = Rect.Union(m_region, boundRect0);
            }
            str = Label1;
            var label1 = m_label1;
            if (label1 != null)
            {
                // Same measure, place and union steps as Label0, drawn in blue on the node's Y
                // line.
                Size size = MeasureTextSize(str, PipingService.INDOOR_LABEL_FONT_SIZE, label1.FontFamily.GetTypefaces().First());
                label1.Text = str;
                label1.Width = size.Width;
                label1.Height = size.Height;

                Rect boundRect1 = new System.Windows.Rect
                {
                    X = pos.X,
                    Y = pos.Y,
                    Width = size.Width,
                    Height = size.Height,
                };
                label1.RenderTransform = new TranslateTransform(boundRect1.X, boundRect1.Y);
                boundRect1.X += this.X;
                boundRect1.Y += this.Y;
                this.m_label1_bound = boundRect1;
                m_region = Rect.Union(m_region, boundRect1);
            }
            str = Label2;
            var label2 = m_label2;
            if (label2 != null)
            {
                // Placed 1.5 text heights below the Y line, mirroring Label0 above it.
                Size size = MeasureTextSize(str, PipingService.INDOOR_LABEL_FONT_SIZE, label2.FontFamily.GetTypefaces().First());
                label2.Text = str;
                label2.Width = size.Width;
                label2.Height = size.Height;

                Rect boundRect2 = new System.Windows.Rect
                {
                    X = pos.X,
                    Y = pos.Y + (size.Height * 1.5),
                    Width = size.Width,
                    Height = size.Height,
                };
                label2.RenderTransform = new TranslateTransform(boundRect2.X, boundRect2.Y);
                boundRect2.X += this.X;
                boundRect2.Y += this.Y;
                this.m_label2_bound = boundRect2;
                m_region = Rect.Union(m_region, boundRect2);
            }
        }

        void OnBoard_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
        }
        public override void Clear()
        {
            // Nulling the references afterwards makes the next Update build a new icon and
            // selection mark.
            base.Clear();
            m_iconImage = null;
            m_selectionMark = null;
        }
        void OnBoard_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Dragging starts only on a left click while the pipe layout is in Manual drawing
            // mode.
            if (e.ChangedButton == MouseButton.Left && this.Node.PipeLayout.DrawingMode == PipeLayout.DrawingModes.Manual)
            {
                // The node itself is the drag data; WPF's DoDragDrop does not return until the
                // drop finishes.
                DragDrop.DoDragDrop(this.Board, this.Node, DragDropEffects.Move);
            }
        }
        protected override void OnIsSelectedChanged()
        {
            // Relies on m_selectionMark existing, which Update makes sure of before it calls this.
            if (this.IsSelected)
                this.m_selectionMark.Visibility = Visibility.Visible;
            else
                this.m_selectionMark.Visibility = Visibility.Hidden;
        }
        protected override void OnMouseEnter()
        {
            // Enter and leave pass the same mark to DefaultMarkIsOver, so any difference between
            // hover on and hover off comes from that helper.
            this.DefaultMarkIsOver(this.m_selectionMark);
        }
        protected override void OnMouseLeave()
        {
            this.DefaultMarkIsOver(this.m_selectionMark);
        }

        protected override void OnContextMenuOpening(object sender, ContextMenuEventArgs e) {
            var cm = (sender as System.Windows.Controls.Canvas).ContextMenu;
            // The menu is rebuilt on every opening: the two-port item is offered only in EPP mode
            // for an MCU child, and Remove is always offered.
            cm.Items.Clear();
            if (DVMService.Instance.AppMode == AppModeType.EPP && this.InDoor.IsMCUChild) {
                var item = new MenuItem()
                {
                    Header = StringService.TR("Connect with 2Port"),
                    Command = this.CmdMakeTwoPort,
                    IsCheckable = true,
                };
                // The check state is read again on each opening, so it follows Manual2Port even
                // though the cached command is built only once.
                item.IsChecked = InDoor.Manual2Port;
                cm.Items.Add(item);
            }
            cm.Items.Add(new MenuItem()
            {
                Header = StringService.TR("Remove"),
                Command = this.DelCmd,
            });
            // The menu is opened explicitly after it is filled.
            cm.IsOpen = true;
        }

        /// <summary>
        /// Created on the first get and reused after that.
        /// </summary>
        private XCommand m_cmdMakeTwoPort;

        public XCommand CmdMakeTwoPort
        {
            get
            {
                if(this.m_cmdMakeTwoPort == null)
                {
                    // IsChecked is taken from Manual2Port only when the command is created.
                    this.m_cmdMakeTwoPort = new XCommand
                    {
                        IsChecked = this.InDoor.Manual2Port, // check현재 상태 표현
                        CanExecuteFunc = () => true,
                        ExecuteFunc = _ =>
                        {
                            // The parent is cast to P_Pipe, and the pipe's From end must be the
                            // P_MCU that performs the two-port change.
                            var pipe = this.InDoor.Parent as P_Pipe;
                            var mcu = pipe.From as P_MCU;
                            if (!this.InDoor.Manual2Port)
                            {
                                // The pipe's Number is the index handed to the MCU's check.
                                int index = pipe.Number;
                                if(!mcu.CanMoveManual2PortIndoor(this.InDoor, ref index))
                                {
                                    // If the MCU refuses, the user sees a message and nothing is
                                    // changed.
                                    MessageBox.Show(StringService.TR("manual2port_msg_1"));
                                    return;
                                }
                                // Making a two-port connection asks for a Yes/No confirmation
                                // first.
                                if (MessageBox.Show(StringService.TR("manual2port_msg_2"), "", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                                {
                                    this.Document.BeginTransaction();
                                    // A failed change aborts the transaction so the document's
                                    // edits are discarded; a successful one is committed.
                                    if (!mcu.MakeManual2Port(this.InDoor))
                                        this.Document.AbortTransaction();
                                    else
                                        this.Document.EndTransaction();
                                };
                            }
                            else
                            {
                                // Cancelling an existing two-port connection needs no
                                // confirmation, but it uses the same abort-or-commit transaction.
                                this.Document.BeginTransaction();
                                if (!mcu.CancelManual2Port(this.InDoor))
                                    this.Document.AbortTransaction();
                                else
                                    this.Document.EndTransaction();
                            }
                        }
                    };
                }
                return this.m_cmdMakeTwoPort;
            }
        }
    }
}
