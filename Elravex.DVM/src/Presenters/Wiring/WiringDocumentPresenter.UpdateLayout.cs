/*
 * Lays out a wiring diagram. Update first lets each node presenter run its pre-layout hook, then
 * positions everything, then runs the base update. Layout puts the outdoor unit and its modules
 * along the top and splits the outdoor unit's material, indoor and FCU children into rows no wider
 * than the column count. Each row is placed below the previous one, and NodesRegion grows to cover
 * the row nodes and the indoor units under materials. Power supplies and leakage breakers are
 * placed after that. Lines, LineYs and RowCount stay set for later reads such as GetLineRight.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Core.Views.Presenters;
using Elravex.DVM.Models;
using Elravex.DVM.Models.Wiring;
using Elravex.DVM.Layouts;
using Elravex.DVM.Services;

namespace Elravex.DVM.Presenters.Wiring
{
  internal class WiringDocumentPresenter : DocumentPresenter
  {
    /// <summary>
    /// 배선도 배치 갱신
    /// </summary>
    public override void Update()
    {
      // Every node presenter gets its hook before this pass assigns any position.
      foreach (var each in Presenters.Values.Where(o_ => o_ is NodePresenter).Cast<NodePresenter>())
      {
        each.BeforeUpdateLayout();
      }
      UpdateLayout();
      base.Update();
    }
    #region UpdateLayout 전용 멤버

    /// <summary>
    /// 전체 줄 수
    /// </summary>
    public int RowCount { get; private set; }
    /// <summary>
    /// 전체 열 수
    /// </summary>
    public int ColumnCount
    {
      get
      {
        // Falls back to the service's default column count when the document has no layout.
        WireLayout layout = WiringService.Instance.GetLayout(Document);
        if (layout == null)
          return WiringService.COLUMN_COUNT;
        return layout.ColumnCount;
      }
    }
    /// <summary>
    /// 노드가 배치된 영역
    /// </summary>
    public Rect NodesRegion { get; private set; }
    /// <summary>
    /// 실내기 행 목록 (UpdateLayout 메소드에 의해 갱신됨)
    /// </summary>
    internal List<List<Node>> Lines { get; private set; }
    /// <summary>
    /// 실내기 행별 Y 위치 (UpdateLayout 메소드에 의해 갱신됨)
    /// </summary>
    internal List<double> LineYs { get; private set; }

    /// <summary>
    /// Returns the right edge of the last node in the given row, or 0 when the index is past the
    /// end of Lines or the row is empty. For a material, the rect of its first node-presenter child
    /// is used when there is one. Lines must already be set by UpdateLayout.
    /// </summary>
    public double GetLineRight(int lineNum)
    {
      if (Lines.Count > lineNum)
      {
        Node lastNode = Lines[lineNum].LastOrDefault();
        if (lastNode != null)
        {
          W_NodePresenter present = GetPresenter<W_NodePresenter>(lastNode);
          Rect rect = present.Rect;
          if (present is W_MaterialPresenter)
          {
            present = present.Children.Where(o_ => o_ is W_NodePresenter).Cast<W_NodePresenter>().FirstOrDefault();
            if (present != null)
              rect = present.Rect;
          }
          return rect.Right;
        }
      }
      return 0.0;
    }
    /// <summary>
    /// 배치 갱신
    /// </summary>
    private void UpdateLayout()
    {
      // Reset first, so a document without an outdoor unit ends with an empty region.
      NodesRegion = Rect.Empty;
      W_OutDoor outdoor = Document.Element<W_OutDoor>("OutDoor");
      if (outdoor == null)
        return;
      var outdoorPvt = GetPresenter<W_OutDoorPresenter>(outdoor);
      // An outdoor unit without modules is pinned to the origin; one with modules is handed to
      // ModulesContainerBox.
      if (!outdoorPvt.OutDoor.HasModules)
      {
        outdoorPvt.X = 0;
        outdoorPvt.Y = 0;
      }
      else
      {
        outdoorPvt.ModulesContainerBox();
      }
      // Starts at the outdoor width so headerX works even without module presenters. Each module
      // then overwrites it, leaving the right edge of the last module. Modules sit at X = index *
      // (module width + module span): with a step of 100, the modules are at 0, 100 and 200.
      double outdoorModuleRight = WiringService.OUTDOOR_WIDTH;
      int outdoorHtNumber = -1;
      int outdoorHtCount = outdoor.Modules.Count;
      foreach (W_OutDoorModulePresenter modulePvt in outdoorPvt.Children.Where(o_ => o_ is W_OutDoorModulePresenter).Cast<W_OutDoorModulePresenter>())
      {
        outdoorHtNumber++;
        modulePvt.X = outdoorHtNumber * (WiringService.OUTDOOR_MODULE_WIDTH + WiringService.OUTDOOR_MODULE_SPAN);
        modulePvt.Y = 0;
        outdoorModuleRight = modulePvt.X + WiringService.OUTDOOR_MODULE_WIDTH;
      }
      var lines = CalculateLines();
      LineYs = new List<double>();
      Lines = lines;
      // Rows start one outdoor height plus a vertical span below the top. Columns start a
      // horizontal span to the right of the rightmost module.
      double headerY = WiringService.OUTDOOR_INDOOR_VT_SPAN + WiringService.OUTDOOR_HEIGHT;
      double headerX = outdoorModuleRight + WiringService.OUTDOOR_INDOOR_HR_SPAN;
      RowCount = lines.Count;
      NodesRegion = Rect.Empty;
      double indoorStep = WiringService.INDOOR_WIDTH + WiringService.INDOOR_INDOOR_SPAN;

      bool existsWifi = Document.Elements.OfType<W_WIFI>().FirstOrDefault() != null;
      bool existsMtfc = Document.Elements.OfType<W_MTFC>().FirstOrDefault() != null;
      //wifi, mtfc에 따른 indoor span 변경
      //arcolor에서는 wifi를 회피하기 위함
      if (existsWifi || existsMtfc)
      {
        // When a Wi-Fi or MTFC element exists, column spacing grows by 30 percent; a step of 100
        // becomes 130.
        indoorStep = indoorStep * 1.3;
      }

      for (int row = 0; row < lines.Count; row++)
      {
        List<Node> line = lines[row];
        int col = -1; //루프 시작에서 +1 되는데, 0이 index 수라서 -1로 시작해야 함
        LineYs.Add(headerY);
        bool indoorRemocon = false;//대수 리모콘 표시 여부
        for (int i = 0; i < line.Count; ++i)
        {
          col++;
          Node node = line[i];
          W_NodePresenter nodePresenter = GetPresenter<W_NodePresenter>(node);
          nodePresenter.ColumnNumber = col;
          nodePresenter.RowNumber = row;
          nodePresenter.Y = headerY;
          // X is headerX + col * indoorStep; with a step of 130, column 2 sits 260 to the right of
          // headerX.
          nodePresenter.X = headerX + (col * indoorStep);

          if (node is W_Material)
          {
            // A material's first indoor child is placed under the material in the same column.
            // CalculateLines appended the other indoor children to the row, so they get their own
            // columns.
            var inDoors = node.GetChildren<W_InDoor>().ToList();
            var inDoor = inDoors.FirstOrDefault();
            if (inDoor != null)
            {
              var present_ = GetPresenter<W_NodePresenter>(inDoor);
              present_.Y = headerY + WiringService.MATERIAL_HEIGHT + WiringService.MATERIAL_INDOOR_SPAN;
              present_.X = headerX + (col * indoorStep);
              present_.ColumnNumber = col;
              present_.RowNumber = row;
              // Rect is a struct, so the region is copied, widened and assigned back; the first
              // rect seeds it.
              if (NodesRegion.IsEmpty)
                NodesRegion = present_.Rect;
              else
              {
                Rect region = NodesRegion;
                region.Union(present_.Rect);
                NodesRegion = region;
              }
              present_.UpdateLayout();
            }
            var leakageBreaker = node.GetChildren<W_LeakageBreaker>().FirstOrDefault();
            if (leakageBreaker != null)
            {
              var presenter = GetPresenter<W_NodePresenter>(leakageBreaker);
              // The breaker takes the column to the right of the material, beside it at the same
              // height.
              presenter.ColumnNumber = col + 1;
              presenter.RowNumber = row;
              presenter.Y = nodePresenter.Y;
              presenter.X = nodePresenter.X + (WiringService.INDOOR_WIDTH + WiringService.IN_OUT_POWER_SUPPLY_SPAN);
              if (inDoors.Count < 2)
              {
                //하나짜리 실내기 + 누전차단기 전용, 1칸이 덜 쓰였음
                col++;
              }
            }
          }
          else if (node is W_InDoor && node.Parent is W_Material)
          {
            var inDoor = (node as W_InDoor);
            if (inDoor.Remote != null && inDoor.Remote2 != null)
              indoorRemocon = true;
            // The later indoor children of a material drop to the same level as the material's
            // first indoor unit.
            nodePresenter.Y = headerY + WiringService.MATERIAL_HEIGHT + WiringService.MATERIAL_INDOOR_SPAN;
          }
          else if (node is W_InDoor)
          {
            var inDoor = (node as W_InDoor);
            if (inDoor.Remote != null && inDoor.Remote2 != null)
              indoorRemocon = true;
          }
          nodePresenter.UpdateLayout();
          if (NodesRegion.IsEmpty)
            NodesRegion = nodePresenter.Rect;
          else
          {
            Rect region = NodesRegion;
            region.Union(nodePresenter.Rect);
            NodesRegion = region;
          }
        }
        // A row's height is an indoor unit, the remote span, a remote and a vertical span. It adds
        // another span and remote when any indoor unit in the row has both remotes, and the
        // material height plus its span when the row holds a material.
        headerY += WiringService.INDOOR_HEIGHT + WiringService.INDOOR_REMOCON_SPAN_V + WiringService.REMOTE_HEIGHT + WiringService.VERTICAL_SPAN;
        if (indoorRemocon)
        {
          headerY += WiringService.INDOOR_REMOCON_SPAN_V + WiringService.REMOTE_HEIGHT;
        }

        bool existsMaterial = line.Where(o_ => o_ is W_Material).FirstOrDefault() != null;
        if (existsMaterial)
        {
          headerY += WiringService.MATERIAL_HEIGHT;
          headerY += WiringService.MATERIAL_INDOOR_SPAN;
        }
      }
      // Leakage breakers are placed from their parents' rects, so this has to follow the row pass.
      UpdatePowerSupply(outdoor);
      UpdateLeakageBreaker();

      // For an ERV group, the first breaker presenter moves to Y 0. The first power supply
      // presenter moves directly above it, by its own height plus a span.
      if (outdoor is W_ERVGroup)
      {
        var lb = Presenters.Values.OfType<W_LeakageBreakerPresenter>().FirstOrDefault();
        var ps = Presenters.Values.OfType<W_PowerSupplyPresenter>().FirstOrDefault();
        lb.Y = 0;
        ps.Y = -WiringService.POWER_SUPPLY_HEIGHT - WiringService.POWER_SUPPLY_LEAKAGE_BREAKER_SPAN_V;
      }
    }
    /// <summary>
    /// 배전함 배치 갱신
    /// </summary>
    /// <param name="outdoor"></param>
    private void UpdatePowerSupply(W_OutDoor outdoor)
    {
      // mx is the highest positive HT_NUMBER among the power supplies, or 0 when there is none.
      int mx = Document.AllElements.OfType<W_PowerSupply>().Where(o_ => o_.HT_NUMBER > 0).OrderBy(o_ => o_.HT_NUMBER).Select(o_ => o_.HT_NUMBER).LastOrDefault();
      var outdoorPowerSupply = Document.Element<W_PowerSupply>("OutdoorPowerSupply");
      var outdoorPowerSupplyPvt = GetPresenter<W_NodePresenter>(outdoorPowerSupply);
      // Each non-outdoor supply is placed left of and above the origin. Numbered supplies shift
      // further left by two breaker widths per (mx - number + 1). With mx 3, number 3 shifts 2
      // widths and number 1 shifts 6, so higher numbers sit nearer the origin.
      foreach (W_PowerSupply o in Document.AllElements.OfType<W_PowerSupply>().Where(o_ => !o_.IsOutDoor))
      {
        W_NodePresenter present = GetPresenter<W_NodePresenter>(o);
        if (present != null)
        {
          Point point = new Point(0.0, 0.0);
          //in-out-powersupply span
          point.X -= WiringService.LEAKAGE_BREAKER_WIDTH + WiringService.IN_OUT_POWER_SUPPLY_SPAN;
          //size of leakagebreaker
          point.X -= WiringService.LEAKAGE_BREAKER_WIDTH + WiringService.POWER_SUPPLY_WIDTH / 2;
          //vertical span
          point.Y -= WiringService.LEAKAGE_BREAKER_HEIGHT + WiringService.OUTDOOR_LEAKAGE_BREAKER_SPAN_V;
          //vertical span
          point.Y -= WiringService.POWER_SUPPLY_HEIGHT + WiringService.POWER_SUPPLY_LEAKAGE_BREAKER_SPAN_V;

          if (o.HT_NUMBER > 0)
          {
            point.X -= WiringService.LEAKAGE_BREAKER_WIDTH * 2 * (mx - o.HT_NUMBER + 1);
          }

          present.X = point.X;
          present.Y = point.Y;
        }
      }
      if (outdoorPowerSupplyPvt != null)
      {
        Point outdoorPowerSupplyPos = new Point(0, 0);
        //in-out-powersupply span
        outdoorPowerSupplyPos.X -= WiringService.LEAKAGE_BREAKER_WIDTH / 2 + WiringService.OUTDOOR_LEAKAGE_BREAKER_SPAN_H;
        //size of leakagebreaker
        outdoorPowerSupplyPos.X -= WiringService.POWER_SUPPLY_WIDTH / 2;
        //vertical span 
        outdoorPowerSupplyPos.Y -= WiringService.LEAKAGE_BREAKER_HEIGHT + WiringService.OUTDOOR_LEAKAGE_BREAKER_SPAN_V;
        // With modules, the supply rises by another two breaker spans plus a breaker height.
        if (outdoor.HasModules)
        {
          //modules
          outdoorPowerSupplyPos.Y -= WiringService.OUTDOOR_LEAKAGE_BREAKER_SPAN_V * 2 + WiringService.LEAKAGE_BREAKER_HEIGHT;
        }
        outdoorPowerSupplyPos.Y -= WiringService.POWER_SUPPLY_HEIGHT + WiringService.POWER_SUPPLY_LEAKAGE_BREAKER_SPAN_V;

        //지그재그 방지
        Point outdoorPowerSupplyPos_ = outdoorPowerSupplyPos;
        // With more than one module, the same X offsets are applied from the last module's X, and
        // the supply sits midway between the two results. For three modules at a step of 100, the
        // last module is at 200, so the supply lands 100 to the right of its single-module X.
        if (outdoor.HasModules && outdoor.Modules.Count > 1)
        {
          outdoorPowerSupplyPos_.X = ((outdoor.Modules.Count - 1) * (WiringService.OUTDOOR_MODULE_WIDTH + WiringService.OUTDOOR_MODULE_SPAN));
          outdoorPowerSupplyPos_.X -= WiringService.LEAKAGE_BREAKER_WIDTH / 2 + WiringService.OUTDOOR_LEAKAGE_BREAKER_SPAN_H;
          //size of leakagebreaker
          outdoorPowerSupplyPos_.X -= WiringService.POWER_SUPPLY_WIDTH / 2;
        }

        outdoorPowerSupplyPvt.X = (outdoorPowerSupplyPos.X + outdoorPowerSupplyPos_.X) / 2;
        outdoorPowerSupplyPvt.Y = outdoorPowerSupplyPos.Y;
      }
      
    }
    /// <summary>
    /// 누전 차단기 배치 갱신
    /// </summary>
    private void UpdateLeakageBreaker()
    {
      int mx = Document.AllElements.OfType<W_LeakageBreaker>().Where(o_ => o_.HT_NUMBER > 0).OrderBy(o_ => o_.HT_NUMBER).Select(o_ => o_.HT_NUMBER).LastOrDefault();
      foreach (W_LeakageBreakerPresenter present in Presenters.Where(o_ => o_.Value is W_LeakageBreakerPresenter).Select(o_ => o_.Value as W_LeakageBreakerPresenter))
      {
        W_NodePresenter Parent = present.Parent as W_NodePresenter;
        Rect Rect = Parent.Rect;
        // Breakers under a material keep the position set during the row pass.
        if (Parent is W_MaterialPresenter)
        {
          //조절자항목 라인 연결은 MaterialPresenter에서 그리니까 여기서는 패스
        }
        else
        {
          // By default the breaker is centred horizontally just below its parent. A chiller's
          // breaker goes above the chiller's top instead, and half a span higher again when the
          // chiller has no modules.
          present.Y = Rect.Bottom + WiringService.OUTDOOR_LEAKAGE_BREAKER_SPAN_V;
          present.X = (Rect.Left + Rect.Right) / 2 - WiringService.LEAKAGE_BREAKER_WIDTH / 2;
          if (Parent is W_ChillerPresenter)
          {
            present.Y = Rect.Top - WiringService.OUTDOOR_LEAKAGE_BREAKER_SPAN_V;
            if (!(Parent as W_ChillerPresenter).Chiller.HasModules)
            {
              present.Y -= WiringService.OUTDOOR_LEAKAGE_BREAKER_SPAN_V / 2;
            }
          }
          //동일한 실외기에 대한 위치 조정
          var powerline = present.LeakageBreaker.Out_PowerLine;
          // A breaker that feeds an outdoor unit or module has its X moved to just left of that
          // unit's rect, keeping the Y chosen above.
          if (powerline != null)
          {
            if (powerline.To is W_OutDoor || powerline.To is W_OutDoorModule)
            {
              var presenter_ = GetPresenter<W_NodePresenter>(powerline.To);
              Rect = presenter_.Rect;
              present.X = Rect.X - WiringService.LEAKAGE_BREAKER_WIDTH - WiringService.OUTDOOR_LEAKAGE_BREAKER_SPAN_H;
            }
          }
          //일반 모델 > 인버터 동일위치 조정
          var powerline_ = present.LeakageBreaker.In_PowerLine;
          if (powerline_ != null)
          {
            // A breaker fed by another breaker drops one more vertical span below its default
            // spot.
            if (powerline_.From is W_LeakageBreaker)
            {
              present.Y += WiringService.OUTDOOR_LEAKAGE_BREAKER_SPAN_V;
            }
          }
        }
      }
    }
    /// <summary>
    /// 실외기 하위 노드를 열 수에 맞춰 행으로 나눔
    /// </summary>
    /// <returns>행 목록</returns>
    private List<List<Node>> CalculateLines()
    {
      // Takes the outdoor unit's material, indoor and FCU children in order and packs them into
      // rows of about ColumnCount entries.
      W_OutDoor outdoor = Document.Element<W_OutDoor>("OutDoor");
      List<Node> nodes = outdoor.Children.Where(o_ => o_ is W_Material || o_ is W_InDoor || o_ is W_FCU).ToList();
      int width = this.ColumnCount;
      List<List<Node>> result = new List<List<Node>>();
      List<Node> currentLine = new List<Node>();
      foreach (Node node in nodes)
      {
        if (node is W_InDoor)
        {
          currentLine.Add(node);
        }
        else if (node is W_FCU)
        {
          currentLine.Add(node);
        }
        else if (node is W_Material)
        {
          List<W_InDoor> inDoors = node.GetChildren<W_InDoor>().ToList();
          W_LeakageBreaker breaker = node.GetChildren<W_LeakageBreaker>().FirstOrDefault();
          // A material needs one column per indoor child, or one when it has only a breaker,
          // otherwise zero. If that doesn't fit the current non-empty row, the row is closed
          // first. With width 4 and a row of 3, a material with 2 indoor units starts a new row
          // holding the material and its second indoor unit.
          int length = inDoors.Count > 0 ? inDoors.Count : (breaker == null ? 0 : 1);
          if (currentLine.Count > 0 && length + currentLine.Count > width)
          {
            result.Add(currentLine);
            currentLine = new List<Node>();
          }
          currentLine.Add(node);
          for (int j = 1; j < inDoors.Count; j++)
            currentLine.Add(inDoors[j]);
        }
        // A row is closed as soon as it fills. A material with more indoor units than the width
        // still goes into one row: 6 indoor units with width 4 give a row of 6 entries.
        if (currentLine.Count >= width)
        {
          result.Add(currentLine);
          currentLine = new List<Node>();
        }
      }
      // The last partial row is kept; an outdoor unit with no such children yields an empty list.
      if (currentLine.Count > 0)
        result.Add(currentLine);
      return result;
    }
    #endregion

    #region 마우스 이벤트 처리
    /// <summary>
    /// Exceptions from the base mouse handling are logged and swallowed, so they don't escape the
    /// input event.
    /// </summary>
    protected override void OnMouseDown(System.Windows.Input.MouseButtonEventArgs e)
    {
      try
      {
        base.OnMouseDown(e);
      }
      catch (Exception ex)
      {
        LogService.WriteException(ex);
      }
    }
    /// <summary>
    /// Same logging wrapper for mouse moves.
    /// </summary>
    protected override void OnMouseMove(System.Windows.Input.MouseEventArgs e)
    {
      try
      {
        base.OnMouseMove(e);
      }
      catch (Exception ex)
      {
        LogService.WriteException(ex);
      }
    }
    /// <summary>
    /// Same logging wrapper for mouse release.
    /// </summary>
    protected override void OnMouseUp()
    {
      try
      {
        base.OnMouseUp();
      }
      catch (Exception ex)
      {
        LogService.WriteException(ex);
      }
    }
    #endregion
  }
}
