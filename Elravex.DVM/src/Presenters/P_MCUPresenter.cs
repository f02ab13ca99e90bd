/*
 * Draws an MCU material as a fixed-size rectangle with a white fill and black outline on the
 * presenter's board, and supplies its two text labels. Update creates the rectangle once and
 * repositions it on every call. Selection switches the outline between red and black, and mouse
 * enter and leave both pass the rectangle to the shared hover marking. Label0 joins the
 * upper-cased material type with an MCU name cut to 32 characters.
 */
using Elravex.DVM.Models;
using Elravex.DVM.Services;
using Core.Documents;
using Core.Views.Presenters;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Elravex.DVM.Presenters
{
  /// <summary>
  /// MCU Presenter
  /// </summary>
  [XElementPresenter]
  public class P_MCUPresenter : P_MaterialPresenter
  {
    /// <summary>
    /// Update creates this once and reuses it afterwards; the selection and hover handlers use it,
    /// so they rely on Update having run first.
    /// </summary>
    private Rectangle m_rectangle = null;//자재 외곽선

    /// <summary>
    /// 부속명
    /// </summary>
    public override string Label0
    {
      get
      {
        if (Material == null || Material.DvmMaterial == null)
          return null;
        string modelName = this.Material.DvmMaterial.Type.ToUpper();
        var mcu = this.Material as Models.P_MCU;
        if (!(string.IsNullOrEmpty(mcu.MCUName)))
        {
          // Example: type "mcu-a" with a 40-character name gives "MCU-A (" plus the first 32
          // characters plus ")"; a null or empty name leaves just "MCU-A".
          var text = mcu.MCUName.Length > 32 ? mcu.MCUName.Substring(0, 32) : mcu.MCUName;
          modelName = $"{modelName} ({text})";
        }
        
        return modelName;
      }
    }
    /// <summary>
    /// 부속 모델
    /// </summary>
    public override string Label1
    {
      get{ return Node.Model; }
    }

    public override double Width
    {
      get { return PipingService.MCU_WIDTH; }
    }

    public override double Height
    {
      get { return PipingService.MCU_HEIGHT; }
    }
    /// <summary>
    /// 컨트롤 갱신
    /// </summary>
    public override void Update()
    {
      base.Update();
      // Only the first call adds the rectangle to the board, so repeated updates don't stack
      // copies.
      if (m_rectangle == null)
      {
        m_rectangle = new Rectangle() { Width = Width, Height = Height, Fill = new SolidColorBrush(Colors.White), Stroke = new SolidColorBrush(Colors.Black), StrokeThickness = 1 };
        Board.Children.Add(m_rectangle);
      }
      // Shifting up by half the height centres the rectangle vertically on the presenter's origin;
      // a height of 40 puts its top at -20.
      m_rectangle.RenderTransform = new TranslateTransform() { X = 0, Y = -Height / 2 };
    }
    /// <summary>
    /// 컨트롤 지우기
    /// </summary>
    public override void Clear()
    {
      base.Clear();
      if (m_rectangle != null)
      {
        // With the field cleared, the next Update creates and adds a new rectangle.
        m_rectangle = null;
      }
    }
    /// <summary>
    /// 선택 여부가 바뀔 때 실행
    /// </summary>
    protected override void OnIsSelectedChanged()
    {
      if (this.IsSelected)
        m_rectangle.Stroke = new SolidColorBrush(Colors.Red);
      else
        m_rectangle.Stroke = new SolidColorBrush(Colors.Black);
    }

    protected override void OnMouseEnter()
    {
      DefaultMarkIsOver(m_rectangle);
    }

    protected override void OnMouseLeave()
    {
      DefaultMarkIsOver(m_rectangle);
    }
  }
}
