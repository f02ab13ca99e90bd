using System.Windows;
using System.Windows.Controls;
using Core.Views.Presenters;
using Elravex.DVM.Datas;
using Elravex.DVM.Layouts;
using Elravex.DVM.Models.Piping;
using Elravex.DVM.Services;

namespace Elravex.DVM.Presenters.Piping
{
    /// <summary>
    /// Free cell of a chiller's module grid in manual drawing: the dashed box of a blank node in
    /// the cell a module would take (P_ChillerModuleBlank's Row and Column), taking the chiller
    /// modules dragged from the panel's list (P_ChillerModuleBlank.DropModules).
    /// </summary>
    [XElementPresenter]
    public class P_ChillerModuleBlankPresenter : P_BlankNodePresenter
    {
        public P_ChillerModuleBlank ModuleBlank { get { return Element as P_ChillerModuleBlank; } }

        public P_ChillerPresenter ChillerPresenter { get { return DocumentPresenter.GetPresenter<P_ChillerPresenter>(ModuleBlank.Parent); } }

        /// <summary>
        /// The left edge of the cell, as P_ChillerModulePresenter spaces the columns.
        /// </summary>
        public override double X { get { return ChillerPresenter.ModuleOrignX + ModuleBlank.Column * (Width + PipingService.CHILLER_MODULE_HORZ_MARGIN * 2); } }
        /// <summary>
        /// The middle of the cell, as P_ChillerModulePresenter spaces the rows.
        /// </summary>
        public override double Y { get { return ChillerPresenter.ModuleOrignY + ModuleBlank.Row * (Height + PipingService.CHILLER_MODULE_VERT_MARGIN) + Height / 2; } }

        public override double Width { get { return PipingService.CHILLER_MODULE_WIDTH; } }
        public override double Height { get { return PipingService.CHILLER_MODULE_HEIGHT; } }

        protected override bool AcceptsDrop(DragEventArgs e)
        {
            return DroppedInDoors<DvmChillerModule>(e)?.Count > 0;
        }

        protected override void OnDrop(DragEventArgs e)
        {
            OnIsSelectedChanged();
            if (Node.PipeLayout.DrawingMode == PipeLayout.DrawingModes.Auto) return;

            var modules = DroppedInDoors<DvmChillerModule>(e);
            if (modules?.Count > 0)
                Run(() => ModuleBlank.DropModules(modules));
            e.Handled = true;
        }

        /// <summary>
        /// The chiller's blanks follow its modules: nothing to remove here.
        /// </summary>
        protected override void OnContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            e.Handled = true;
        }
    }
}
