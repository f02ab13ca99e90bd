/*
 * Draws one chiller module on the piping board as an icon image with a hidden red selection
 * rectangle, and places it in a row and column grid that starts at its parent chiller presenter's
 * module origin. Three text labels (model, a caption, and capacities) are stacked upward above the
 * icon's top-left corner. The label pass also grows the hit region to cover them. A delete command
 * and a context menu remove the module inside a document transaction. The CAD hooks give the
 * module's block bound as just the icon rectangle.
 */
using Elravex.DVM.Models.Piping;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Windows.Shapes;
using Core;
using Core.Commons;
using Core.Documents;
using Core.Views;
using Core.Views.Presenters;
using Elravex.DVM.Models;
using Elravex.DVM;
using Elravex.DVM.Services;
using Elravex.DVM.CAD;
using Elravex.DVM.Layouts;

namespace Elravex.DVM.Presenters.Piping
{
    /// <summary>
    /// Presenter for P_ChillerModule elements; X and Y are the module's center, and the visuals are
    /// shifted by half the size so they sit around that center.
    /// </summary>
    [XElementPresenter]
    public class P_ChillerModulePresenter : P_NodePresenter
    {
        /// <summary>
        /// Created once in Update, and only if the data model supplies an image source; until then
        /// it stays null.
        /// </summary>
        Image m_iconImage = null;
        /// <summary>
        /// Outline shown while selected; created in Update and read by OnIsSelectedChanged, so
        /// Update must run before selection changes are handled.
        /// </summary>
        Rectangle m_selectionMark = null;

        public P_ChillerModulePresenter()
        {
            // Draw order for this presenter.
            ZOrder = 20;
        }

        /// <summary>
        /// Looks up the presenter of the owning chiller, whose module origin anchors the grid;
        /// called again on every X or Y read.
        /// </summary>
        public P_ChillerPresenter ChillerPresenter { get { return DocumentPresenter.GetPresenter<P_ChillerPresenter>(ChillerModule.Parent); } }
        /// <summary>
        /// Each column steps by the width plus a horizontal margin on both sides, plus half a width
        /// to reach the center; with width 100 and margin 10, column 2 gives origin + 2·120 + 50 =
        /// origin + 290.
        /// </summary>
        public override double X { get { var cp = ChillerPresenter; return cp.ModuleOrignX + ChillerModule.Column * (Width + DVM.Services.PipingService.CHILLER_MODULE_HORZ_MARGIN * 2) + Width / 2; } }
        /// <summary>
        /// Rows step by the height plus one vertical margin (not two, unlike columns), then half a
        /// height to the center.
        /// </summary>
        public override double Y { get { var cp = ChillerPresenter; return cp.ModuleOrignY + ChillerModule.Row * (Height + DVM.Services.PipingService.CHILLER_MODULE_VERT_MARGIN) + Height / 2; } }

        public P_ChillerModule ChillerModule { get { return Element as P_ChillerModule; } }


        public override double Width { get { return PipingService.OUTDOOR_MODULE_WIDTH; } }
        public override double Height { get { return PipingService.OUTDOOR_MODULE_HEIGHT; } }

        public override string Label0 { get { return $"{ChillerModule.DvmData.Model}"; } }
        public override string Label1 { get { return "Cooling Capa / Heating Capa"; } }
        /// <summary>
        /// Shows cooling capacity only when the heating capacity is zero or negative, otherwise
        /// "cool / heat"; both values go through the display converter, and the unit printed is the
        /// one left by the last conversion.
        /// </summary>
        public override string Label2
        {
            get
            {
                var capa = ChillerModule.CCap;
                var hcapa = ChillerModule.HCap;
                string unit = "";
                double revCoolCapa = 0, revHeatCapa = 0;
                DvmLayoutCaller.GetOutdoorReviceCapacity(ChillerModule.DvmID, ref revCoolCapa, ref revHeatCapa);

                if (hcapa <= 0)
                    return $"{DVMService.Instance.CapacityToDisplay(capa, out unit)}{unit}";
                else
                    return string.Format("{0}{2} / {1}{2}", DVMService.Instance.CapacityToDisplay(capa, out unit), DVMService.Instance.CapacityToDisplay(hcapa, out unit), unit);
            }
        }

        /// <summary>
        /// Built lazily from the icon rectangle only while the region is empty; once UpdateLabel
        /// has set the region, this returns that wider rectangle instead.
        /// </summary>
        public override Rect BoundingBox
        {
            get
            {
                if (m_region.IsEmpty == true)
                {
                    m_region = new Rect()
                    {
                        X = X - Width / 2,
                        Y = Y - Height / 2,
                        Width = Width,
                        Height = Height
                    };
                }

                return m_region;
            }
        }

        #region ICommandComponent

        public override ImageSource IconImageSource
        {
            get { return ChillerModule.DvmData.ImageSource; }
        }

        /// <summary>
        /// Cached after first use so the context menu and other callers share one command instance.
        /// </summary>
        public override XCommand DelCmd
        {
            get
            {
                if (m_delCmd == null)
                {
                    m_delCmd = new XCommand()
                    {
                        CanExecuteFunc = () =>
                        {
                            // Modules can always be deleted; the later checks only apply if Node
                            // is some other type.
                            if (Node is P_ChillerModule) return true;
                            if (Node is P_Pipe) return false;

                            return Node.PipeLayout.DrawingMode == PipeLayout.DrawingModes.Manual;
                        },
                        ExecuteFunc = (prm) =>
                        {
                            // Remove runs between BeginTransaction and EndTransaction so the
                            // deletion is recorded as one document change.
                            var cm = Node as P_ChillerModule;
                            cm.Document.BeginTransaction();
                            cm.Remove();
                            cm.Document.EndTransaction();
                        }
                    };
                }

                return m_delCmd;
            }
        }


        #endregion


        public override void Update()
        {
            base.Update();

            // Both conditions keep the image from being added twice and skip it when the model has
            // no icon.
            if (m_iconImage == null && IconImageSource != null)
            {
                m_iconImage = new Image()
                {
                    Source = IconImageSource,
                    Width = Width,
                    Height = Height
                };
                // Moves the top-left corner up and left by half the size, so the image is centered
                // on the presenter's origin.
                m_iconImage.RenderTransform = new TranslateTransform() { X = -Width / 2, Y = -Height / 2 };
                Board.Children.Add(m_iconImage);
            }

            if (m_selectionMark == null)
            {
                m_selectionMark = new Rectangle()
                {
                    Width = Width,
                    Height = Height,
                    Stroke = new SolidColorBrush(Colors.Red),
                    StrokeThickness = 1.0,
                    Visibility = Visibility.Hidden
                };
                // Same centering offset as the icon, so the outline lines up with it exactly.
                m_selectionMark.RenderTransform = new TranslateTransform() { X = -Width / 2, Y = -Height / 2 };

                Board.Children.Add(m_selectionMark);
            }

            // Syncs the newly created mark with the current selection state.
            OnIsSelectedChanged();
        }

        /// <summary>
        /// Resets the region, creates or drops each label's TextBlock by whether its text is null,
        /// then places the labels bottom-up: Label2 just above the icon, Label1 above it, Label0 on
        /// top, each widening the region.
        /// </summary>
        protected override void UpdateLabel()
        {
            // Update region
            m_region = new Rect()
            {
                X = X,
                Y = Y - Height / 2,
                Width = Width,
                Height = Height
            };

            // Create or Remove TextBlocks --------------------------------------
            if (Label0 != null)
            {
                if (m_label0 == null)
                {
                    m_label0 = new TextBlock()
                    {
                        FontSize = PipingService.INDOOR_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Left,
                    };
                    // Keeps the model name drawn above the other children of the board.
                    m_label0.SetValue(Panel.ZIndexProperty, 10);
                    Board.Children.Add(m_label0);
                }
            }
            else
            {
                if (m_label0 != null)
                    Board.Children.Remove(m_label0);
                m_label0 = null;
            }

            if (Label1 != null)
            {
                if (m_label1 == null)
                {
                    m_label1 = new TextBlock()
                    {
                        FontSize = PipingService.INDOOR_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Left,
                        Foreground = new SolidColorBrush(Colors.Blue)
                    };
                    Board.Children.Add(m_label1);
                }
            }
            else
            {
                if (m_label1 != null)
                    Board.Children.Remove(m_label1);
                m_label1 = null;
            }

            if (Label2 != null)
            {
                if (m_label2 == null)
                {
                    m_label2 = new TextBlock()
                    {
                        FontSize = PipingService.INDOOR_LABEL_FONT_SIZE,
                        TextAlignment = TextAlignment.Left,
                    };
                    Board.Children.Add(m_label2);
                }
            }
            else
            {
                if (m_label2 != null)
                    Board.Children.Remove(m_label2);
                m_label2 = null;
            }

            // Icon's top-left corner in local coordinates; each label's bottom edge is measured up
            // from here.
            Point gp = new Point(-Width / 2, -Height / 2);
            // Label --> Text Block
            if (m_label2 != null)
            {
                var note = Label2;
                // The label is sized to its measured text so the stacking offsets and region union
                // use real text extents.
                var noteSize = MeasureTextSize(note, PipingService.INDOOR_LABEL_FONT_SIZE, m_label2.FontFamily.GetTypefaces().First());
                m_label2.Text = note;
                m_label2.Width = noteSize.Width;
                m_label2.Height = noteSize.Height;

                // With an icon height of 80 and text height 14, this label spans local Y -54 to
                // -40, right above the icon top at -40.
                Rect rgNote = new Rect()
                {
                    X = gp.X,
                    Y = gp.Y - noteSize.Height,
                    Width = noteSize.Width,
                    Height = noteSize.Height
                };
                m_label2.RenderTransform = new TranslateTransform(rgNote.X, rgNote.Y);

                // Turns the local rectangle into board coordinates before merging it into the
                // region.
                rgNote.X += X;
                rgNote.Y += Y;

                m_region = Rect.Union(m_region, rgNote);
            }

            if (m_label1 != null)
            {
                var note = Label1;
                var noteSize = MeasureTextSize(note, PipingService.INDOOR_LABEL_FONT_SIZE, m_label1.FontFamily.GetTypefaces().First());
                m_label1.Text = note;
                m_label1.Width = noteSize.Width;
                m_label1.Height = noteSize.Height;

                Rect rgNote = new Rect()
                {
                    X = gp.X,
                    Y = gp.Y - noteSize.Height - (m_label2 != null ? m_label2.Height : 0),
                    Width = noteSize.Width,
                    Height = noteSize.Height
                };
                m_label1.RenderTransform = new TranslateTransform(rgNote.X, rgNote.Y);

                rgNote.X += X;
                rgNote.Y += Y;

                m_region = Rect.Union(m_region, rgNote);
            }

            if (m_label0 != null)
            {
                var note = Label0;
                var noteSize = MeasureTextSize(note, PipingService.INDOOR_LABEL_FONT_SIZE, m_label0.FontFamily.GetTypefaces().First());
                m_label0.Text = note;
                m_label0.Width = noteSize.Width;
                m_label0.Height = noteSize.Height;

                Rect rgNote = new Rect()
                {
                    X = gp.X,
                    Y = gp.Y - noteSize.Height - (m_label2 != null ? m_label2.Height : 0) - (m_label1 != null ? m_label1.Height : 0),
                    Width = noteSize.Width,
                    Height = noteSize.Height
                };
                m_label0.RenderTransform = new TranslateTransform(rgNote.X, rgNote.Y);

                rgNote.X += X;
                rgNote.Y += Y;

                m_region = Rect.Union(m_region, rgNote);
            }

        }

        /// <summary>
        /// The Remove menu is built only in manual drawing mode, but the event is marked handled in
        /// every mode, so no other menu opens.
        /// </summary>
        protected override void OnContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            if (ChillerModule.PipeLayout.DrawingMode == PipeLayout.DrawingModes.Manual)
            {
                var contextMenu = (sender as Canvas).ContextMenu;
                if (contextMenu == null)
                    contextMenu = new System.Windows.Controls.ContextMenu();
                // Items are rebuilt on each opening so entries do not pile up.
                contextMenu.Items.Clear();

                contextMenu.Items.Add(new MenuItem() { Header = StringService.TR("Remove"), Command = DelCmd });

                // Opens the menu directly rather than leaving WPF to show it.
                contextMenu.IsOpen = true;
            }
            e.Handled = true;
        }

        protected override void OnIsSelectedChanged()
        {
            if (IsSelected == true)
                m_selectionMark.Visibility = Visibility.Visible;
            else
                m_selectionMark.Visibility = Visibility.Hidden;
        }

        protected override void OnMouseEnter()
        {
            // Enter and leave make the same call, passing the selection mark.
            DefaultMarkIsOver(m_selectionMark);
        }

        protected override void OnMouseLeave()
        {
            DefaultMarkIsOver(m_selectionMark);
        }

        #region for CAD

        /// <summary>
        /// The CAD block bound covers only the icon rectangle around the center, not the labels.
        /// </summary>
        internal override void UpdateCadRegion()
        {
            base.UpdateCadRegion();

            m_block_bound = new Rect()
            {
                X = X - Width / 2,
                Y = Y - Height / 2,
                Width = Width,
                Height = Height
            };
        }

        /// <summary>
        /// Adds nothing of its own and returns the base list as is.
        /// </summary>
        internal override List<CadEntity> GetCadEntities()
        {
            var ents = base.GetCadEntities();

            return ents;
        }

        #endregion
    }
}
