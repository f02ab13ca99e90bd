using System.Windows.Controls;
using Core.Documents;
using Core.Views;
using Core.Views.Presenters;

/// <summary>Element의 CAD 생성 API의 테스트를 위해 활용된다</summary>
namespace Elravex.DVM.CAD.Test.Models
{
    /// <summary>
    /// Holds one CAD polyline for displaying the CAD output.
    /// </summary>
    [XElement]
    public class T_CadPLine : Element
    {
        internal CadPLine CadPLine;
    }
}
