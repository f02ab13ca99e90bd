/*
 * Module data that can act as an indoor unit and reports whether it is in use by asking the
 * outdoor layout's pipe layout on every read.
 */
namespace Elravex.DVM.Datas
{
    public class DvmChillerModule : DvmModule, IDvmInDoor
    {
        #region Properties
        public bool IsUsed
        {
            // The pipe layout must be a ChillerPipeLayout; otherwise the as-cast gives null and
            // this call throws.
            get { return (this.OutDoorLayout.PipeLayout as Layouts.ChillerPipeLayout).IsModuleUsed(this); }
        }
        public bool CanUse
        {
            get { return !this.IsUsed; }
        }
        public override string Label
        {
            get { return this.Model; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Both keys are raised here because IsUsed and CanUse are computed and have no setters
        /// that could raise them.
        /// </summary>
        public override void InvokePropertyChangedAll()
        {
            this.InvokePropertyChanged(KEY_CAN_USE);
            this.InvokePropertyChanged(KEY_IS_USED);
        } 
        #endregion
    }
}
