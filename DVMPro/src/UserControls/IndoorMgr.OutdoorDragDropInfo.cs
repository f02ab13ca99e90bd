/*
 * Groups four values from one drag-and-drop event: the sender, its DragEventArgs, an Infragistics
 * UI element and a grid row.
 */
#region Using Directives

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using System.Windows.Forms;

#endregion


namespace DVMPro.UserControls
{
    /// <summary>
    /// 실내기 인벤토리를 관리하는 컨트롤 입니다.
    /// </summary>
    public partial class IndoorMgr : UserControl
    {
        /// <summary>
        /// As a struct, it is copied on assignment, so changing a copy's fields leaves the original
        /// unchanged.
        /// </summary>
        private struct OutdoorDragDropInfo
        {
            public object sender;
            public DragEventArgs e;
            public UIElement dropElementUI;
            public UltraGridRow underRow;
        }
    }
}
