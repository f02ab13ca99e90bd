/*
 * Draws one power line of the wiring diagram as WPF shapes on Board and exports the same geometry
 * as CAD polylines. Update first lets the base class run with label updates suppressed. It then
 * has UpdatePath pick a routing method from the presenter types at each end. Those methods fill
 * the polyline list and the shared lists of slash, box and label anchor points. UpdateLabel,
 * UpdateSlash and GetBoxLines read those lists afterwards, so UpdatePath must run before them.
 * GetCadEntities reruns UpdatePath in CAD mode, which overwrites the same fields until the next
 * Update; the conductor count from LineCount sets the ticks per anchor and, in some cases, the
 * label text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Documents;

using Core.Views;
using Core.Documents;
using Core.Views.Presenters;

using Elravex.DVM.Models;
using Elravex.DVM.Models.Wiring;
using Elravex.DVM.Services;

using Color = System.Windows.Media.Color;
using Elravex.DVM.Layouts;
using Elravex.DVM.CAD;

namespace Elravex.DVM.Presenters.Wiring
{
  //
  // 無線室外機-操作コントローラ間の電源線
  //
  [XElementPresenter()]
  public class W_PowerLinePresenter : W_NodePresenter
  {
    /// <summary>
    /// Pick tolerance in screen pixels for Contains; the same value is also used as a small
    /// world-space offset for the trunk anchor and for label anchors.
    /// </summary>
    public const double PICK_PIXEL = 10.0;

    /// <summary>
    /// One Path holds every polyline figure and every box outline; Update creates it once and Clear
    /// drops it.
    /// </summary>
    private Path m_path;       // 全体線
    private Path m_slash;      // 傾き線
    /// <summary>
    /// Polylines in world coordinates, rebuilt by UpdatePath; each inner list is drawn as one open
    /// figure and exported as one CAD polyline.
    /// </summary>
    private List<List<Point>> m_pathList;
    /// <summary>
    /// Centre points of the small rectangles drawn at junctions, filled by the routing methods and
    /// turned into corners by GetBoxLines.
    /// </summary>
    private List<Point> m_boxLocs;

    // 傾き線位置
    private List<Point> m_slashLocs_H;
    /// <summary>
    /// Ticks at H anchors are spread along X and ticks at V anchors along Y; both lists are
    /// recreated on every UpdatePath.
    /// </summary>
    private List<Point> m_slashLocs_V;

    // 線上のラベル位置
    private List<Point> m_labelLocs;

    private List<List<Point>> m_slashList = new List<List<Point>>();
    /// <summary>
    /// True only while base.Update runs, so any UpdateLabel call reached from there returns before
    /// the routing lists for this pass exist.
    /// </summary>
    private bool skipUpdateLabel = false;

    public W_PowerLinePresenter()
    {
      ZOrder = -1;
    }

    private Color LineColor { get { return WiringService.COLOR_PW_LINE; } }

    /// <summary>
    /// Node cast to W_PowerLine; null if the node is of another type.
    /// </summary>
    public W_PowerLine PowerLine { get { return Node as W_PowerLine; } }
    /// <summary>
    /// From and To are looked up through DocumentPresenter on every access, so each use sees the
    /// current presenter.
    /// </summary>
    public W_NodePresenter From { get { return DocumentPresenter.GetPresenter<W_NodePresenter>(PowerLine.From); } }
    /// <summary>
    /// To can be null, which UpdatePath treats as a breaker feeding a bus of indoor units.
    /// </summary>
    public W_NodePresenter To { get { return DocumentPresenter.GetPresenter<W_NodePresenter>(PowerLine.To); } }

    /// <summary>
    /// m_region is the bounding rectangle of all polyline points from the last UpdatePath that
    /// produced points.
    /// </summary>
    public override Rect BoundingBox { get { return m_region; } }

    /// <summary>
    /// Text for the wire label, or null for none, which makes UpdateLabel remove the TextBlock.
    /// Checks run in order: captions switched off, a supply source, an MTFC target, a breaker
    /// target, a breaker feeding an HE indoor, a breaker under a material, and finally the FJM and
    /// CAC cases that build a terminal list from LineCount.
    /// </summary>
    public override String Label0
    {
      get
      {
        var f = From as W_PowerSupplyPresenter;
        // This check comes before every endpoint check, so with captions off no label is shown for
        // any pair.
        if (!WiringService.Instance.ShowPowerCaps) return null;
        else if (f != null)
        {
          return f.PowerSupply.Power;
        }
        else if (To is W_MTFCPresenter && (From == null || From is W_LeakageBreakerPresenter))
        {
          // MTFC targets fed from a breaker or from nothing always read this fixed text.
          return "AC 24V";
        }
        var t = To as W_LeakageBreakerPresenter;
        if (t != null)
        {
          return t.LeakageBreaker.Power;
        }
        else
        {
          int c = 0;

          var l2 = From as W_LeakageBreakerPresenter;
          if (l2 != null && To is W_InDoorPresenter && (To as W_InDoorPresenter).InDoor.DvmInDoor.idMode == "HE")
          {
            c = (To as W_InDoorPresenter).InDoor.DvmInDoor.PowerLineCount;
            return (To as W_InDoorPresenter).InDoor.DvmInDoor.POWER;
          }
          else if (l2 != null && l2.LeakageBreaker.Parent is W_Material)
          {
            W_Material mm = l2.LeakageBreaker.Parent as W_Material;
            return mm.DvmMaterial.power;
          }
          else
          {
            // FJM layouts whose connect type is not 2 list terminals for outdoor-to-indoor or
            // outdoor-to-material lines; CAC layouts do the same for breaker lines with no To.
            if (Node.WireLayout.IsFJM && Node.WireLayout.InOutPowerConnectType != 2 && (From is W_OutDoorPresenter && (To is W_InDoorPresenter || To is W_MaterialPresenter)))
            {
              c = LineCount;
            }
            else if (Node.WireLayout.IsCAC && Node.WireLayout.InOutPowerConnectType != 2 && (From is W_LeakageBreakerPresenter && To == null))
            {
              c = LineCount;
            }

            // Terminals follow the count: 1 gives "1(L)", 2 gives "1(L)/2(N)", 3 or more gives
            // "1(L)/2(N)/3(C)", and 0 gives no label.
            if (c > 0)
            {
              String lb = "";
              lb += "1(L)";
              if (c > 1) lb += "/2(N)";
              if (c > 2) lb += "/3(C)";
              return lb;
            }
            else return null;
          }
        }
      }
    }

    /// <summary>
    /// Number of conductors, which sets how many ticks GetSlashLines draws at each anchor and the
    /// terminal list in Label0. Lines without To read it from the breaker's parent material, its
    /// first HT indoor or the layout. Lines from a non-outdoor supply use the target breaker's
    /// first HT indoor or the layout indoor count. The listed indoor, material, remote and MTFC
    /// pairs use the indoor count, and everything else uses the layout PowerLineCount.
    /// </summary>
    private int LineCount
    {
      get
      {
        if (To == null)
        {
          var lb = From.Node as W_LeakageBreaker;
          if (lb != null && lb.Parent is W_Material)
          {
            W_Material mm = lb.Parent as W_Material;
            return mm.DvmMaterial.PowerLineCount;
          }
          else
          {
            if (lb != null && lb.IsInDoor)
            {
              var i = lb.HT_INDOORS.FirstOrDefault();
              // With indoor wires hidden the count is fixed at 3, before the first indoor is
              // consulted.
              if (PowerLine.WireLayout.HideInDoorWire) return 3;
              if (i != null) return i.DvmInDoor.PowerLineCount;
            }
            return Node.WireLayout.InDoorPowerLineCount;
          }
        }

        // ２キャップ調査
        if (From is W_PowerSupplyPresenter)
        {
          // Supplies marked as outdoor skip this block and reach the layout PowerLineCount at the
          // end.
          if (!(From.Node as W_PowerSupply).IsOutDoor)
          {
            var lb = To.Node as W_LeakageBreaker;
            // Breakers with an HT number take the first matching indoor's count; an empty
            // HT_INDOORS gives 0 from FirstOrDefault, which means no ticks.
            if (lb != null && lb.HT_NUMBER > 0) return lb.HT_INDOORS.Select(o_ => o_.DvmInDoor.PowerLineCount).FirstOrDefault();
            return Node.WireLayout.InDoorPowerLineCount;
          }
        }

        // ２キャップ調査
        else if (From is W_InDoorPresenter || From is W_MaterialPresenter || From is W_RemotePresenter || To is W_MTFCPresenter)
        {
          // Indoor, material and remote sources, and any MTFC target, use the indoor conductor
          // count.
          return Node.WireLayout.InDoorPowerLineCount;
        }
        else if (From is W_LeakageBreakerLinkPresenter && To is W_InDoorPresenter)
        {
          return Node.WireLayout.InDoorPowerLineCount;
        }

        // Fallback for every other pair, including lines from an outdoor supply.
        return Node.WireLayout.PowerLineCount;
      }
    }




    // 非表示か
    private bool IsHidden()
    {
      // Nothing is hidden unless the in/out power connection setting is on.
      if (!WiringService.Instance.InOutPowerConnect)
        return false;

      // Supply-to-breaker lines are hidden when the supply is not outdoor and the layout is not an
      // ERV group.
      if (From is W_PowerSupplyPresenter && To is W_LeakageBreakerPresenter)
      {
        if (!(Node.WireLayout is WireLayoutERVGroup))
        {
          if (!(From.Node as W_PowerSupply).IsOutDoor)
          {
            return true;
          }
        }
      }

      // Breaker lines with an HT number and no To are hidden as well.
      if (From is W_LeakageBreakerPresenter &&
          (From as W_LeakageBreakerPresenter).LeakageBreaker.HT_NUMBER > 0 &&
          To == null)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Hit test in world coordinates. A hit on any visual on Board counts first; otherwise the
    /// point must lie within PICK_PIXEL screen pixels of a polyline. The square search area is
    /// sized in world units by dividing by the view scale: at scale 2 the half-size is 10 / 2 = 5,
    /// giving a 10 by 10 square, and a region that misses it rejects the point before any segment
    /// math.
    /// </summary>
    protected override bool Contains(Point wsPt)
    {
      // No routed geometry yet means nothing to hit.
      if (m_pathList == null) return false;

      if (Board != null)
      {
        // Board hit-testing reaches the labels and other children on it; the line and slash paths
        // have IsHitTestVisible off and do not answer here.
        HitTestResult htrs = VisualTreeHelper.HitTest(Board, wsPt);
        if (htrs != null) return true;
      }

      // 領域ピクセル数
      double scale = this.View.WorkArea.Scale;

      // 領域矩形
      var area = new Rect
      {
        Location = new Point {
          X = wsPt.X - (PICK_PIXEL / scale),
          Y = wsPt.Y - (PICK_PIXEL / scale)
        },
        Size = new Size() {
          Width = (PICK_PIXEL / scale) * 2,
          Height = (PICK_PIXEL / scale) * 2
        }
      };

      // 領域が矩形に重なっているかチェック
      if (!m_region.IntersectsWith(area))
        return false;

      // min is kept across all polylines, so a later polyline's nearest point moves off its first
      // point only when one of its segments is closer than every segment seen before.
      double min = double.MaxValue;

      foreach (var pts in m_pathList)
      {
        // 線上で最も近い点
        Point nearPt = pts[0];

        // ２点間の全線分中の最短距離を算出
        for (int i = 1; i < pts.Count; i++)
        {
          var pt0 = pts[i - 1];
          var pt1 = pts[i];

          // Squared distances only rank the segments; the final test converts both points to
          // screen space and uses the true distance.
          var sqrDist = XMathUtil.DistanceSquaredSegmentPoint(pt0, pt1, wsPt, out Point pt);
          if (sqrDist < min)
          {
            min = sqrDist;
            nearPt = pt;
          }
        }

        var scrNearPt = View.WorldToScreen(nearPt);
        var scrWsPt = View.WorldToScreen(wsPt);

        // Comparing in screen pixels keeps the pick tolerance the same at any zoom.
        if (XMathUtil.Distance(scrNearPt, scrWsPt) < PICK_PIXEL)
          return true;
      }
      return false;
    }

    /// <summary>
    /// Rebuilds the drawing. The order matters: base update with labels suppressed, visibility,
    /// path creation, UpdatePath to refresh every list, then geometry, label and slash from those
    /// lists, and last the selection colouring, which needs m_path to exist.
    /// </summary>
    public override void Update()
    {
      skipUpdateLabel = true;
      base.Update();
      skipUpdateLabel = false;

      // Without a From presenter there is nothing to route from, so all visuals are cleared.
      if (From == null)
      {
        Clear();
        return;
      }

      // 配線を表示するか
      if (IsHidden())
      {
        // Hidden lines keep their visuals and geometry from the last visible pass; only visibility
        // changes and no rerouting is done.
        if (m_path != null)   m_path.Visibility = Visibility.Hidden;
        if (m_label0 != null) m_label0.Visibility = Visibility.Hidden;
        if (m_label1 != null) m_label1.Visibility = Visibility.Hidden;
        if (m_slash != null)  m_slash.Visibility = Visibility.Hidden;
      }
      else
      {
        if (m_path != null)   m_path.Visibility = Visibility.Visible;
        if (m_label0 != null) m_label0.Visibility = Visibility.Visible;
        if (m_label1 != null) m_label1.Visibility = Visibility.Visible;
        if (m_slash != null)  m_slash.Visibility = Visibility.Visible;

        // 移動時に下下がりにならないように
        Board.RenderTransform = null;

        // 全体線
        if (m_path == null)
        {
          m_path = new Path()
          {
            Stroke = new SolidColorBrush() { Color = LineColor },
            StrokeThickness = WiringService.POWER_LINE_THICK,
            IsHitTestVisible = false,
          };
          // ZIndex -1 keeps the line under the labels, which use ZIndex 10.
          m_path.SetValue(Panel.ZIndexProperty, -1);

          Board.Children.Add(m_path);
        }

        // Screen routing, with isCad false; this refills m_pathList, the slash, box and label
        // lists, and m_region.
        this.UpdatePath(false);

        if (m_pathList != null)
        {
          // Each polyline becomes an open figure; box outlines join the same geometry as closed
          // four-corner figures, so one Path strokes both.
          PathGeometry pathGeo = new PathGeometry();
          foreach (var pts in m_pathList)
          {
            PathFigure pathFigure = new PathFigure() { StartPoint = pts[0] };
            for (int i = 1; i < pts.Count; i++)
            {
              pathFigure.Segments.Add(new LineSegment(pts[i], true));
            }
            pathGeo.Figures.Add(pathFigure);
          }
          var boxLines = this.GetBoxLines();
          // GetBoxLines yields corners in groups of four; the bound Count - 3 stops before an
          // incomplete group.
          for (int i = 0; i < boxLines.Count - 3; i += 4)
          {
            PathFigure pathFigure = new PathFigure()
            {
              StartPoint = boxLines[i],
              IsClosed = true,
              Segments = {
                new LineSegment(boxLines[i + 1], true),
                new LineSegment(boxLines[i + 2], true),
                new LineSegment(boxLines[i + 3], true),
              }
            };
            pathGeo.Figures.Add(pathFigure);
          }

          m_path.Data = pathGeo;
          // Label and slash must follow UpdatePath because they read m_labelLocs and the slash
          // lists it just rebuilt.
          this.UpdateLabel();
          this.UpdateSlash();

          // Reapplies the stroke so a newly created path also shows the selection colour.
          OnIsSelectedChanged();
        }
      }
    }

    /// <summary>
    /// Places the caption from Label0. The anchor is the first entry of m_labelLocs when a routing
    /// method supplied one; otherwise it is derived from the endpoint types, checked in order. The
    /// measured text box is then shifted relative to that anchor and stored as the label bound.
    /// </summary>
    protected override void UpdateLabel()
    {
      // Skipped while base.Update runs; Update calls this again after UpdatePath has filled the
      // lists.
      if (skipUpdateLabel) return;
      String label0 = Label0;

      if (label0 != null)
      {
        if (m_label0 == null)
        {
          m_label0 = new TextBlock()
          {
            FontSize = WiringService.WIRE_LABEL_FONT_SIZE,
            TextAlignment = TextAlignment.Left,
          };
          m_label0.SetValue(Panel.ZIndexProperty, 10);
          Board.Children.Add(m_label0);
        }
      }
      else
      {
        // Removing and nulling lets the next non-null caption create a fresh TextBlock.
        if (m_label0 != null) Board.Children.Remove(m_label0);
        m_label0 = null;
        return;
      }

      // 配置座標
      Point lblLoc = new Point(0, 0);

      // A routing method that adds label locations takes priority over every type-based rule
      // below, and only its first location is used.
      if(m_labelLocs.Count > 0)
      {
        lblLoc = m_labelLocs[0];
      }
      //素ブレ２
      else if (From is W_PowerSupplyPresenter && To is W_LeakageBreakerLinkPresenter)
      {
        // Anchor at 40% of the link's width, one link spacing below its bottom, which is the lower
        // end of the stub from GetPath_PowerSupply_LeakageBreaker_HT_1.
        var r = (To as W_LeakageBreakerLinkPresenter).Rect;

        // ラベル始点
        var dp = new Point(r.X + r.Width * 0.4, r.Bottom);

        // ラベル終点
        var dp2 = new Point(dp.X, dp.Y + WiringService.LEAKAGE_BREAKER_LINK_SPACE);

        m_label0.TextAlignment = TextAlignment.Center;
        lblLoc = dp2;
      }
      // オプションボード
      else if (From is W_LeakageBreakerPresenter && From.Parent is W_MaterialPresenter)
      {
        // Breakers inside a material get the caption centred over them, one supply-breaker spacing
        // above.
        m_label0.TextAlignment = TextAlignment.Center;
        lblLoc.X = From.X + From.Width / 2;
        lblLoc.Y = From.Y - WiringService.POWER_SUPPLY_LEAKAGE_BREAKER_SPAN_V;
      }

      //素ブレ２HE
      else if (From is W_LeakageBreakerPresenter && To is W_InDoorPresenter && (To as W_InDoorPresenter).InDoor.DvmInDoor.idMode == "HE")
      {
        // HE indoors: anchor at 80% of the width, one link spacing below the bottom, which is the
        // end of the stub from GetPath_LeakageBreaker_InDoor_HE.
        m_label0.TextAlignment = TextAlignment.Center;
        lblLoc.X = To.X + To.Width * 0.8;
        lblLoc.Y = To.Y + To.Height + WiringService.LEAKAGE_BREAKER_LINK_SPACE;
      }

      // 電源ー素子
      else if (From is W_PowerSupplyPresenter)
      {
        // Supply lines are labelled at the centre of the supply box's bottom edge.
        m_label0.TextAlignment = TextAlignment.Center;
        lblLoc.X = From.X + (From.Width / 2.0);
        lblLoc.Y = From.Y + From.Height;
      }
      else if (To != null)
      {
        // 素子ー素子
        lblLoc.X = To.X  + To.Width / 2.0 + 2;

        // Element to element: 2 units right of To's centre, half the outdoor-breaker spacing above
        // it.
        lblLoc.Y = To.Y - WiringService.OUTDOOR_LEAKAGE_BREAKER_SPAN_V / 2.0;
      }

      // Box size is the measured text plus 2 units of width and 10% extra height; 40 by 12 becomes
      // 42 by 13.2.
      var boxSize = MeasureTextSize(label0, WiringService.WIRE_LABEL_FONT_SIZE, m_label0.FontFamily.GetTypefaces().First());
      boxSize.Width += 2;
      boxSize.Height *= 1.1;

      m_label0.Text = label0;
      m_label0.Width = boxSize.Width;
      m_label0.Height = boxSize.Height;

      // The rectangle starts with its bottom-left corner at the anchor; the cases below shift it
      // relative to that corner.
      Rect labelArea = new Rect
      {
        X = lblLoc.X,
        Y = lblLoc.Y - boxSize.Height,
        Width = boxSize.Width,
        Height = boxSize.Height
      };

      if (m_labelLocs.Count > 0)
      {
        // With label locations, only the MTFC case moves the box, centring it with its top at the
        // anchor; other routed labels keep the bottom-left placement.
        if (To is W_MTFCPresenter && (From == null || From is W_LeakageBreakerPresenter))
        {
          labelArea.X -= boxSize.Width / 2;
          labelArea.Y += boxSize.Height;
        }
      }
      // CAC
      else if (From is W_PowerSupplyPresenter && To is W_LeakageBreakerLinkPresenter)
      {
        // Breaker-link labels are centred with their top at the anchor, so the text hangs below
        // the stub end.
        labelArea.X -= boxSize.Width / 2;
        labelArea.Y += boxSize.Height;
      }
      else if (From is W_LeakageBreakerPresenter)
      {
        // CACのHE
        if (To is W_InDoorPresenter && (To as W_InDoorPresenter).InDoor.DvmInDoor.idMode == "HE")
        {
          labelArea.X -= boxSize.Width / 2;
          labelArea.Y += boxSize.Height;
        }
        else
        {
          // Other breaker lines are centred and lifted one more height, so the box bottom sits one
          // height above the anchor.
          labelArea.X -= boxSize.Width / 2;
          labelArea.Y -= boxSize.Height;
        }

      }
      else if (From is W_PowerSupplyPresenter)
      {
        // Supply lines are centred horizontally with their bottom at the anchor.
        labelArea.X -= boxSize.Width / 2;
      }
      else
      {
        // Element to element: 6 units right of the anchor and vertically centred on it.
        labelArea.X += 6;
        labelArea.Y += boxSize.Height * 0.5;
      }

      // The same rectangle is kept in m_label0_bound and applied to the TextBlock as a translate
      // transform.
      m_label0_bound = labelArea;
      m_label0.RenderTransform = new TranslateTransform(labelArea.X, labelArea.Y);
    }

    /// <summary>
    /// Rebuilds the tick marks from the slash anchors. No ticks removes the Path from Board;
    /// otherwise each consecutive point pair becomes one figure in a fresh geometry.
    /// </summary>
    void UpdateSlash()
    {
      // 傾き線の始点・終点を算出
      List<Point> locs = this.GetSlashLines();

      if (locs.Count == 0)
      {
        if(m_slash != null)
        {
          Board.Children.Remove(m_slash);
          m_slash = null;
        }
      }
      else
      {
        if (m_slash == null)
        {
          m_slash = new Path()
          {
            Stroke = new SolidColorBrush() { Color = LineColor },
            StrokeThickness = WiringService.POWER_LINE_THICK,
            IsHitTestVisible = false,
          };
          m_slash.SetValue(Panel.ZIndexProperty, -1);

          Board.Children.Add(m_slash);
        }
        var pathGeo = new PathGeometry();
        m_slash.Data = pathGeo;

        // 傾き線をすべて追加
        for (int i = 0; i < locs.Count - 1; i += 2)
        {
          var pt0 = locs[i];
          var pt1 = locs[i + 1];
          var pathFigure = new PathFigure()
          {
            StartPoint = pt0,
            IsClosed = true,
            Segments = { new LineSegment(pt1, true) }
          };
          pathGeo.Figures.Add(pathFigure);
        }
      }
    }

    /// <summary>
    /// Chooses a routing method from the presenter types of From and To, tested in order so earlier
    /// pairs win, and stores the result in m_pathList. Every call starts new slash, box and label
    /// lists, which the routing methods append to. isCad moves some endpoints to their CAD export
    /// positions. A pair with no match returns before the bounds are updated.
    /// </summary>
    void UpdatePath(bool isCad)
    {
      // 全体線
      m_pathList = new List<List<Point>>();

      // 傾きリスト
      m_slashLocs_H = new List<Point>();
      m_slashLocs_V = new List<Point>();
      // Box and label lists are reset too, so junctions and label anchors from a previous route
      // never carry over.
      m_boxLocs = new List<Point>();
      m_labelLocs = new List<Point>();


      // 素子　-　素子
      if (From is W_LeakageBreakerPresenter &&
               (To is W_OutDoorModulePresenter || To is W_OutDoorPresenter))
      {
        // Outdoor unit and outdoor module targets share one L-shaped route.
        var path = GetPath_LeakageBreaker_OutDoor(isCad);
        if(path != null)
          m_pathList.Add(path);
      }

      else if (From is W_LeakageBreakerPresenter && To is W_ChillerModulePresenter)
      {
        // Chiller modules reuse the outdoor route.
        var path = GetPath_LeakageBreaker_OutDoor(isCad);
        if (path != null)
          m_pathList.Add(path);
      }
      else if (From is W_LeakageBreakerPresenter && To is W_LeakageBreakerPresenter)
      {
        var path = GetPath_LeakageBreaker_LeakageBreaker();
        if (path != null)
          m_pathList.Add(path);
      }
      else if (From is W_LeakageBreakerLinkPresenter && To is W_InDoorPresenter)
      {
        m_pathList.Add(GetPath_LeakageBreaker_InDoor_HT_1(isCad));
      }
      else if (From is W_PowerSupplyPresenter && To is W_LeakageBreakerLinkPresenter)
      {
        m_pathList.Add(GetPath_PowerSupply_LeakageBreaker_HT_1(isCad));
      }
      else if (From is W_PowerSupplyPresenter && To is W_LeakageBreakerPresenter)
      {
        // A breaker with an HT number is fed through stubs under each matching indoor rather than
        // a direct line.
        var lb = To.Node as W_LeakageBreaker;
        if (lb.HT_NUMBER > 0)
        {
          var paths = GetPath_PowerSupply_LeakageBreaker_HT();
          if (paths != null)
            m_pathList.AddRange(paths);
        }
        else
        {
          var path = GetPath_PowerSupply_LeakageBreaker();
          if (path != null)
            m_pathList.Add(path);
        }
      }
      else if (From is W_MaterialPresenter && To is W_InDoorPresenter)
      {
        // Indoors with an HT number get no route from the material, which leaves m_pathList empty.
        if ((To as W_InDoorPresenter).InDoor.HT_NUMBER == 0)
        {
          var path = GetPath_Material_Indoor();
          if (path != null)
            m_pathList.Add(path);
        }
      }
      else if (From is W_InDoorPresenter && To is W_RemotePresenter)
      {
        var path = GetPath_Indoor_Remote();
        if (path != null)
          m_pathList.Add(path);
      }
      else if (From is W_RemotePresenter && To is W_RemotePresenter)
      {
        var path = GetPath_Remote_Remote();
        if (path != null)
          m_pathList.Add(path);
      }
      else if (From is W_InDoorPresenter && To is W_RemoteRPresenter)
      {
        var path = GetPath_Indoor_RemoteR();
        if (path != null)
          m_pathList.Add(path);
      }
      else if (To is W_MTFCPresenter)
      {
        if (From is W_InDoorPresenter)
        {
          var path = GetPath_Indoor_MTFC();
          if (path != null)
            m_pathList.Add(path);
        }
        else if (From is W_LeakageBreakerPresenter || From == null)
        {
          var path = GetPath_LeakageBreaker_MTFC();
          if (path != null)
            m_pathList.Add(path);
        }
      }
      else if (From is W_InDoorPresenter && To is W_WIFIPresenter)
      {
        var path = GetPath_Indoor_WIFI();
        if (path != null)
          m_pathList.Add(path);
      }
      else if (From is W_MaterialPresenter && To is W_LeakageBreakerPresenter)
      {
        var path = GetPath_Material_LeakageBreaker();
        if (path != null)
          m_pathList.Add(path);
      }
      else if ((PowerLine.WireLayout.OutDoor.Class == "FJM") && From is W_OutDoorPresenter && (To is W_MaterialPresenter || To is W_InDoorPresenter))
      {
        // FJM outdoor to material or indoor; the method returns null when the connect type is 2.
        var path = GetPath_Outdoor_Node_FJM(isCad);
        if (path != null)
          m_pathList.Add(path);
      }
      else if ((PowerLine.WireLayout.OutDoor.Class == "EHS") && From is W_LeakageBreakerPresenter && To is W_InDoorPresenter && ((To as W_InDoorPresenter).InDoor.DvmInDoor.idMode == "HE"))
      {
        // EHS breaker to HE indoor: a short stub under the indoor.
        var path = GetPath_LeakageBreaker_InDoor_HE(isCad);
        if (path != null)
          m_pathList.Add(path);
      }
      else if (To == null)
      {
        // With no To, the breaker's MCU link, then its HT number, then the general indoor bus
        // decide the route.
        var path = From.Node as W_LeakageBreaker;

        if (path != null && path.MCU != null)
        {
          m_pathList.Add(GetPath_MCULeakageBreaker());
        }
        else if (path != null && path.HT_NUMBER > 0)
        {
          m_pathList.AddRange(GetPath_LeakageBreaker_InDoor_HT(isCad));
        }
        else m_pathList.AddRange(GetPath_LeakageBreaker_InDoor(isCad));

      }
      else return;
      // Bounds scan. With an empty m_pathList the extremes keep their start values, w and h come
      // out negative, and the previous region is kept.
      Point minLoc = new Point(double.MaxValue, double.MaxValue);
      Point maxLoc = new Point(double.MinValue, double.MinValue);
      foreach (var pList in m_pathList)
      {
        var pts = pList;
        foreach (var pt in pts)
        {
          minLoc = XMathUtil.Min(pt, minLoc);
          maxLoc = XMathUtil.Max(pt, maxLoc);
        }
      }
      // サイズを求める
      double w = maxLoc.X - minLoc.X, h = maxLoc.Y - minLoc.Y;
      // The bounds are only replaced when both sides are non-negative. A purely straight horizontal
      // or vertical line gets a zero-width or zero-height region.
      if (w >= 0 && h >= 0)
      {
        m_region = new Rect()
        {
          Location = minLoc,
          Size = new Size(maxLoc.X - minLoc.X, maxLoc.Y - minLoc.Y),
        };
      }
    }

    /// <summary>
    /// Straight vertical from the supply's bottom centre down to the breaker's top edge, keeping
    /// the supply's X; the tick anchor is the midpoint.
    /// </summary>
    List<Point> GetPath_PowerSupply_LeakageBreaker()
    {
      var r0 = From.Rect;
      var r1 = To.Rect;

      // 開始点
      Point st = new Point(
        r0.X + r0.Width / 2,
        r0.Y + r0.Height);

      Point mid = new Point()
      {
        X = st.X,
        Y = r1.Y
      };

      var linePts = new List<Point>() { st, mid };
      m_slashLocs_V.Add(XMathUtil.ToPoint((XMathUtil.ToVec2(linePts[0]) + XMathUtil.ToVec2(linePts[1])) / 2));
      return linePts;
    }

    /// <summary>
    /// Z-shaped route: down from From's bottom centre to half the gap, across to To's centre X,
    /// then down to To's top. Ticks go on the last vertical leg. With st.Y 100 and an end at 140,
    /// the crossbar is at 120.
    /// </summary>
    List<Point> GetPath_LeakageBreaker_LeakageBreaker()
    {
      var r0 = From.Rect;
      var r1 = To.Rect;

      // 開始点
      Point st = new Point(
        r0.X + r0.Width / 2,
        r0.Y + r0.Height);

      Point endpt = new Point(
        r1.X + r1.Width / 2,
        r1.Y);

      Point mid0 = new Point(st.X, (st.Y + endpt.Y) / 2);
      Point mid1 = new Point(endpt.X, mid0.Y);

      List<Point> linePts = new List<Point>() { st, mid0, mid1, endpt };
      m_slashLocs_V.Add(XMathUtil.ToPoint((XMathUtil.ToVec2(mid1) + XMathUtil.ToVec2(endpt)) / 2));
      return linePts;
    }

    /// <summary>
    /// L-shaped route: down from the breaker's bottom centre to the target's top edge plus
    /// PWLINE_OUTDR_LFT_TOP_MRGN, then across to the target's top centre, or to its left edge in
    /// CAD mode. Ticks sit on the vertical leg.
    /// </summary>
    List<Point> GetPath_LeakageBreaker_OutDoor(bool isCad)
    {
      var r0 = From.Rect;
      var r1 = To.Rect;

      bool isC = isCad;
      // 開始点
      Point st = new Point(
        r0.X + r0.Width / 2,
        r0.Y + r0.Height);

      Point endpt = new Point()
      {
        X = r1.X + (isC ? 0 : r1.Width / 2),
        Y = r1.Y
      };

      endpt.Y += WiringService.PWLINE_OUTDR_LFT_TOP_MRGN;

      var p = new List<Point>() { st, new Point(st.X, endpt.Y), endpt };
      m_slashLocs_V.Add(XMathUtil.ToPoint((XMathUtil.ToVec2(p[0]) + XMathUtil.ToVec2(p[1])) / 2));
      return p;
    }

    /// <summary>
    /// Staggers children: From's width is split into childnum*2+2 units, and each child's start and
    /// turn level are set by its distance from the last child. Width 60 with 2 children gives units
    /// of 10, so child 0 starts 20 left of the right edge.
    /// </summary>
    List<Point> GetPath_Material_Indoor_old()
    {
      int childnum = From.Children.Count;
      int index = From.Children.IndexOf(To);

      double unit_h = From.Width / ((childnum * 2) + 2);
      double unit_v = (To.Y - (From.Y + From.Height)) / ((childnum * 2) + 2);

      Point start = new Point()
      {
        X = From.X + From.Width - unit_h * (childnum - index),
        Y = From.Y + From.Height
      };
      Point end = new Point()
      {
        X = To.X + To.Width - To.PWLINE_TOP_RGT_MARGIN,
        Y = To.Y
      };

      double top = end.Y - WiringService.WIRE_V_LEN_2 - (WiringService.WIRE_V_LEN_3) * childnum;

      Point mid1 = new Point()
      {
        X = start.X,
        Y = start.Y + unit_v * (childnum - index)
      };
      Point mid0 = new Point()
      {
        X = end.X,
        Y = mid1.Y
      };

      m_slashLocs_H.Add(XMathUtil.ToPoint((XMathUtil.ToVec2(mid1) + XMathUtil.ToVec2(mid0)) / 2));

      return new List<Point>() { start, mid1, mid0, end };
    }


    /// <summary>
    /// First child: a straight drop at 5/6 of the material's width. Later children: a tap on the
    /// previous sibling's line, then across and down to the child, with a junction box at the tap.
    /// </summary>
    List<Point> GetPath_Material_Indoor()
    {
      int childnum = From.Children.Count;
      int index = From.Children.IndexOf(To);

      // 出発点
      var start = new Point()
      {
        X = From.X + (From.Width * 5 / 6),
        Y = From.Y + From.Height
      };

      // 右端の中心点
      var end = new Point()
      {
        X = start.X,
        Y = To.Y,
      };

      Point mid0;
      // For the first child the tick anchor sits three quarters of the way down, or halfway for a
      // lone child; start 100 and end 200 give 175, or 150 with one child.
      if (index == 0)
      {
        mid0 = new Point()
        {
          X = start.X,
          Y = start.Y + (end.Y - start.Y) * 3.0 / 4.0
        };

        if (childnum == 1)
          mid0.Y = (end.Y + start.Y) / 2;

        m_slashLocs_V.Add(mid0);

        return new List<Point>() { start, end };
      }
      else
      {
        // The tap X is the previous child's X plus 5/6 of the material's width, and the tap is a
        // quarter of the way down.
        var prev = From.Children[index - 1];
        start.X = prev.X + (From.Width* 5 / 6);
        start.Y = start.Y + (end.Y - start.Y) / 4;

        // 右端の点
        end = new Point()
        {
          X = To.X + (From.Width * 5 / 6),
          Y = To.Y,
        };

        Point mid1 = new Point()
        {
          X = end.X,
          Y = start.Y
        };

        m_slashLocs_H.Add(XMathUtil.ToPoint((XMathUtil.ToVec2(start) + XMathUtil.ToVec2(mid1)) / 2));

        m_boxLocs = m_boxLocs ?? new List<Point>();
        m_boxLocs.Add(start);

        return new List<Point>() { start, mid1, end };
      }
    }


    /// <summary>
    /// Drops WIRE_V_LEN_0 from 5/6 along the material's bottom, runs across to the breaker's centre
    /// X, and ends at the breaker's bottom edge; ticks sit on the horizontal run.
    /// </summary>
    List<Point> GetPath_Material_LeakageBreaker()
    {
      int childnum = From.Children.Count;
      int index = From.Children.IndexOf(To);

      var start = new Point()
      {
        X = From.X + (From.Width * 5 / 6),
        Y = From.Y + From.Height
      };

      var end = new Point()
      {
        X = To.X + To.Width / 2,
        Y = To.Y + To.Height,
      };

      var mid0 = new Point()
      {
        X = start.X,
        Y = start.Y + WiringService.WIRE_V_LEN_0
      };

      Point mid1 = new Point()
      {
        X = end.X,
        Y = mid0.Y
      };

      m_slashLocs_H.Add(XMathUtil.ToPoint((XMathUtil.ToVec2(mid0) + XMathUtil.ToVec2(mid1)) / 2));

      return new List<Point>() { start, mid0, mid1, end };
    }

    /// <summary>
    /// Short vertical running up from From's top centre by OUTDOOR_LEAKAGE_BREAKER_SPAN_V.
    /// </summary>
    List<Point> GetPath_MCULeakageBreaker()
    {
      int childnum = From.Children.Count;

      var start = new Point()
      {
        X = From.X + From.Width * 0.5,
        Y = From.Y
      };

      var end = new Point()
      {
        X = start.X,
        Y = start.Y - WiringService.OUTDOOR_LEAKAGE_BREAKER_SPAN_V
      };

      m_slashLocs_V.Add(XMathUtil.ToPoint((XMathUtil.ToVec2(start)+ XMathUtil.ToVec2(end) )/ 2));
      return new List<Point>() { start, end };
    }

    /// <summary>
    /// Builds the bus that feeds indoor rows when the line has no To. A trunk anchor is found, each
    /// diagram row gets a horizontal run with one drop per fed unit, boxes mark junctions, and a
    /// final vertical joins the anchor to the last row reached. ptou carries the previous row's pin
    /// across rows, so each row's vertical tick lies between consecutive pins.
    /// </summary>
    List<List<Point>> GetPath_LeakageBreaker_InDoor(bool isCad)
    {
      var paths = new List<List<Point>>();

      int exPowerSup = WiringService.Instance.InOutPowerConnectType;
      // FJM layouts draw no bus unless the connect type is 2; the empty list leaves m_region
      // unchanged.
      if (PowerLine.WireLayout.OutDoor.Class == "FJM" && exPowerSup != 2)
        return paths;

      // ODUの室外電源コネクタの座標を算出
      // 子機の位置関係が崩れるので暫定としてNodeをFromにしておく

      NodePresenter lnde = From;
      // 室外機もしくはモジュールの電源コネクタ座標を算出
      if (WiringService.Instance.InOutPowerConnect)
      {
        // Only presenters whose key is exactly a W_OutDoor count; when that outdoor has modules,
        // the first module's presenter replaces it as the anchor.
        var od = DocumentPresenter.Presenters.Where(o_ => o_.Key.GetType() == typeof(W_OutDoor)).Select(o_ => o_.Value).OfType<W_OutDoorPresenter>().FirstOrDefault();

        lnde = od != null ? od : lnde;

        if (od != null && od.OutDoor.HasModules)
        {
          var o_mdl = od.OutDoor.Modules.FirstOrDefault();
          lnde = DocumentPresenter.Presenters.Values.OfType<W_OutDoorModulePresenter>().Where(o_ => o_.OutDoorModule == o_mdl).FirstOrDefault();
        }
      }

      // ２キャップでないときは座標が違う
      var lr = lnde.Rect;
      var lt = new Point(lr.X + lr.Width / 2, lr.Y + lr.Height);

      // With the connection on and no ERV group, the anchor sits PICK_PIXEL right of the centre at
      // mid-height, or at the bottom in CAD mode.
      if (!(Node.WireLayout is WireLayoutERVGroup) && WiringService.Instance.InOutPowerConnect)
      {
        lt = new Point(lr.X + lr.Width / 2 + PICK_PIXEL, lr.Y + lr.Height / 2);

        if (isCad)
        {
          lt.Y = lr.Y + lr.Height;
        }
      }

      Point ptou = lt;

      m_boxLocs = new List<Point>();

      // Rows made only of indoors with an HT number are skipped entirely; an empty row also passes
      // this test, since 0 equals 0.
      HashSet<int> interLocIndexes = new HashSet<int>();

      // インナーを調査
      for (int li = 0; li < DocumentPresenter.Lines.Count; ++li)
      {
        var line = DocumentPresenter.Lines[li];

        // インナーON/OFFブレーカはスキップ
        var interCount = line.OfType<W_InDoor>().Where(o_ => o_.HT_NUMBER > 0).Count();
        if (interCount == line.Count)
          interLocIndexes.Add(li);
      }

      bool isEHS = Node.DvmOutDoor.Class == "EHS";

      for (int li = 0; li < DocumentPresenter.Lines.Count; ++li)
      {
        var line = DocumentPresenter.Lines[li];
        if(interLocIndexes.Contains(li))
        {
          continue;
        }

        var lineY = DocumentPresenter.LineYs[li];

        // Each row's bus runs 22 units above the row's Y line.
        Point pin = new Point(lt.X, lineY - 22);
        var cp = pin;
        var cp2 = cp;
        List<List<Point>> branches = new List<List<Point>>();
        bool writtenLine = false;


        // First pass covers units directly on the row. Items inside a material, type-2 MCU
        // materials, HT indoors, HE indoors under EHS, and heater-kit indoors outside CAC get no
        // drop.
        for (int n = 0; n < line.Count; ++n)
        {
          var n_pre = DocumentPresenter.GetPresenter<W_NodePresenter>(line[n]);

          // オプションボードの中は無視
          if (n_pre is W_MaterialPresenter mm && mm.Material.DvmMaterial.isType2MCU) continue;
          if (n_pre.Parent is W_MaterialPresenter) continue;

          // TypeWindOrDoorならスキップ
          var indoor = (n_pre.Node as W_InDoor);

          if (indoor != null && (indoor.DvmInDoor.idMode == "HT" || (indoor.DvmInDoor.idMode == "HE" && isEHS))) 
            continue;

          if (!Node.WireLayout.IsCAC && indoor != null && indoor.DvmInDoor.heaterKit)
            continue;

          var r = n_pre.Rect;
          // The drop X is the node's right edge less its PWLINE_TOP_RGT_MARGIN, and the drop runs
          // from the bus down to the node's top.
          cp2 = new Point(r.X + r.Width - n_pre.PWLINE_TOP_RGT_MARGIN, cp.Y);

          var p0 = new Point(cp2.X, r.Y);
          branches.Add(new List<Point>() { cp2, p0 });

          var mid_loc = XMathUtil.ToPoint((XMathUtil.ToVec2(cp) + XMathUtil.ToVec2(cp2)) / 2);

          // CAC layouts pull the tick anchor 11 units left and add a label anchor offset by
          // PICK_PIXEL on both axes; UpdateLabel uses only the first.
          if (Node.WireLayout.IsCAC)
          {
            mid_loc.X -= 11;
            m_labelLocs.Add(new Point(mid_loc.X + PICK_PIXEL, mid_loc.Y + PICK_PIXEL));
            
          }

          m_slashLocs_H.Add(mid_loc);

          cp = cp2;
          writtenLine = true;
        }


        if (writtenLine)
        {
          // A box goes at the pin unless this is the last row or the next row is skipped.
          if (!interLocIndexes.Contains(li + 1) && li < DocumentPresenter.Lines.Count - 1)
            m_boxLocs.Add(pin);

          // 最初のラインのとき,
          if (li == 0 && WiringService.Instance.InOutPowerConnect)
          {

            // First row with the connection on: the vertical tick sits halfway between the pin and
            // the bottom of the anchor presenter.
            var yy = (pin.Y + lr.Y + lr.Height) / 2;

            var mid_loc = new Point(ptou.X, yy);

            m_slashLocs_V.Add(mid_loc);
          }
          else
          {
            m_slashLocs_V.Add(XMathUtil.ToPoint((XMathUtil.ToVec2(ptou) + XMathUtil.ToVec2(pin)) / 2));
          }

          paths.Add(new List<Point>() { pin, cp });
          ptou = pin;
        }

        // Material
        pin.Y += WiringService.MATERIAL_HEIGHT;
        // The second pass moves the bus below the material band, by one material height plus the
        // material-indoor span.
        pin.Y += WiringService.MATERIAL_INDOOR_SPAN;

        writtenLine = false;
        cp2 = cp = pin;

        // インナーを調査
        for (int n = 0; n < line.Count; ++n)
        {
          var n_pre = DocumentPresenter.GetPresenter<W_NodePresenter>(line[n]);

          var indoor = n_pre.Node as W_InDoor;
          var mm = n_pre as W_MaterialPresenter;
          // MCU or HRC materials are replaced by their first child presenter, so the indoor inside
          // them is tested.
          if (mm != null && (mm.Material.DvmMaterial.IsMCU || mm.Material.DvmMaterial.IsHRC))
          {
            n_pre = (n_pre.Children.FirstOrDefault() as W_NodePresenter);
            if (n_pre != null)
              indoor = n_pre.Node as W_InDoor;
          }

          // This pass takes only indoors whose parent is a material, and further down only those
          // with type-2 MCU parents.
          if (indoor == null || !(n_pre.Parent is W_MaterialPresenter))
            continue;


          // TypeWindOrDoorならスキップ
          if (indoor != null && indoor.DvmInDoor.heaterKit)
            continue;

          // ヒーターキットならスキップ＋残線
          if (indoor != null && indoor.DvmInDoor.idMode == "HT")
          {
            // HT indoors already fed through a breaker link are skipped.
            var pow = indoor.GetElementsReferThis<W_PowerLine>().Where(o_ => o_.From is W_LeakageBreakerLink).FirstOrDefault();
            if (pow != null)
              continue;
          }

          var mat_pre = n_pre.Parent as W_MaterialPresenter;
          if (!mat_pre.Material.DvmMaterial.isType2MCU) continue;


          var r = n_pre.Rect;
          cp2 = new Point(r.X + r.Width - n_pre.PWLINE_TOP_RGT_MARGIN, cp.Y);

          var p0 = new Point(cp2.X, r.Y);
          branches.Add(new List<Point>() { cp2, p0 });

          var mid_loc = XMathUtil.ToPoint((XMathUtil.ToVec2(cp) + XMathUtil.ToVec2(cp2)) / 2);

          if (Node.WireLayout.IsCAC)
          {
            mid_loc.X -= 11;
            m_labelLocs.Add(new Point(mid_loc.X + PICK_PIXEL, mid_loc.Y + PICK_PIXEL));
          }

          m_slashLocs_H.Add(mid_loc);

          writtenLine = true;
          cp = cp2;
        }

        if (writtenLine)
        {
          if (!interLocIndexes.Contains(li + 1) && li < DocumentPresenter.Lines.Count - 1)
            m_boxLocs.Add(pin);

          // 最初のラインのとき,
          if (li == 0 && WiringService.Instance.InOutPowerConnect)
          {

            var yy = (pin.Y + lr.Y + lr.Height) / 2;

            var mid_loc = new Point(ptou.X, yy);

            m_slashLocs_V.Add(mid_loc);
          }
          else
          {
            m_slashLocs_V.Add(XMathUtil.ToPoint((XMathUtil.ToVec2(ptou) + XMathUtil.ToVec2(pin)) / 2));
          }
          paths.Add(new List<Point>() { pin, cp });
          ptou = pin;
        }

        // Drops are added after both passes; every drop except the last gets a box at its top
        // junction.
        for (int i = 0; i < branches.Count; ++i)
        {
          if (i < branches.Count - 1)
            m_boxLocs.Add(branches[i][0]);

          paths.Add(branches[i]);
        }
      }

      // Final trunk from the anchor to the last pin; if no row wrote a run, ptou is still the
      // anchor and this segment has zero length.
      paths.Add(new List<Point>() { lt, ptou });

      return paths;

    }

    /// <summary>
    /// For every indoor sharing the target breaker's HT number, a vertical stub at 90% of the
    /// indoor's width that starts one link spacing plus the link height below its bottom; one
    /// polyline and one tick anchor per indoor.
    /// </summary>
    List<List<Point>> GetPath_PowerSupply_LeakageBreaker_HT()
    {
      var paths = new List<List<Point>>();

      var lb = To.Node as W_LeakageBreaker;

      var ht_num = lb.HT_NUMBER;

      var inds = DocumentPresenter.Presenters.Values.OfType<W_InDoorPresenter>().Where(o_ => o_.InDoor.HT_NUMBER == ht_num).ToList();

      foreach (var ind in inds)
      {
        var r = ind.Rect;

        // ラベル始点
        var dp = new Point(r.X + r.Width * 0.9, r.Bottom + WiringService.LEAKAGE_BREAKER_LINK_SPACE + WiringService.LEAKAGE_BREAKER_LINK_HEIGHT);

        // ラベル終点
        var dp2 = new Point(dp.X, dp.Y + WiringService.LEAKAGE_BREAKER_LINK_SPACE);

        paths.Add(new List<Point>() { dp, dp2 });

        m_slashLocs_V.Add(XMathUtil.ToPoint((XMathUtil.ToVec2(dp) + XMathUtil.ToVec2(dp2)) / 2));

      }

      return paths;
    }

    /// <summary>
    /// Like the supply version, except that each stub starts right at the indoor's bottom edge.
    /// </summary>
    List<List<Point>> GetPath_LeakageBreaker_InDoor_HT(bool isCad)
    {
      var paths = new List<List<Point>>();

      var r = From.Rect;

      var lb = From.Node as W_LeakageBreaker;

      var ht_num = lb.HT_NUMBER;

      var inds = DocumentPresenter.Presenters.Values.OfType<W_InDoorPresenter>().Where(o_ => o_.InDoor.HT_NUMBER == ht_num).ToList();

      foreach (var ind in inds)
      {
        var r2 = ind.Rect;

        // ラベル始点
        var dp = new Point(r2.X + r2.Width * 0.9, r2.Bottom);

        // ラベル終点
        var dp2 = new Point(dp.X, dp.Y + WiringService.LEAKAGE_BREAKER_LINK_SPACE);

        paths.Add(new List<Point>() { dp, dp2 });

        m_slashLocs_V.Add(XMathUtil.ToPoint((XMathUtil.ToVec2(dp) + XMathUtil.ToVec2(dp2)) / 2));

      }

      return paths;
    }

    /// <summary>
    /// Single-indoor form: one stub below To at 90% of its width.
    /// </summary>
    List<Point> GetPath_LeakageBreaker_InDoor_HT_1(bool isCad)
    {
      var path = new List<Point>();
      var r = (To as W_InDoorPresenter).Rect;

      // ラベル始点
      var dp = new Point(r.X + r.Width * 0.9, r.Bottom);

      // ラベル終点
      var dp2 = new Point(dp.X, dp.Y + WiringService.LEAKAGE_BREAKER_LINK_SPACE);

      path = new List<Point>() { dp, dp2 };

      m_slashLocs_V.Add(XMathUtil.ToPoint((XMathUtil.ToVec2(dp) + XMathUtil.ToVec2(dp2)) / 2));

      return path;
    }

    /// <summary>
    /// Stub below a breaker link at 40% of its width; UpdateLabel places the caption at its lower
    /// end.
    /// </summary>
    List<Point> GetPath_PowerSupply_LeakageBreaker_HT_1(bool isCad)
    {
      var path = new List<Point>();
      var r2 = (To as W_LeakageBreakerLinkPresenter).Rect;

      // ラベル始点
      var dp = new Point(r2.X + r2.Width * 0.4, r2.Bottom);

      // ラベル終点
      var dp2 = new Point(dp.X, dp.Y + WiringService.LEAKAGE_BREAKER_LINK_SPACE);

      path = new List<Point>() { dp, dp2 };

      m_slashLocs_V.Add(XMathUtil.ToPoint((XMathUtil.ToVec2(dp) + XMathUtil.ToVec2(dp2)) / 2));

      return path;
    }

    /// <summary>
    /// Stub below an HE indoor at 80% of its width.
    /// </summary>
    List<Point> GetPath_LeakageBreaker_InDoor_HE(bool isCad)
    {
      var path = new List<Point>();

      var r = (To as W_InDoorPresenter).Rect;

      // ラベル始点
      var dp = new Point(r.X + r.Width * 0.8, r.Bottom);

      // ラベル終点
      var dp2 = new Point(dp.X, dp.Y + WiringService.LEAKAGE_BREAKER_LINK_SPACE);

      path = new List<Point>() { dp, dp2 };

      m_slashLocs_V.Add(XMathUtil.ToPoint((XMathUtil.ToVec2(dp) + XMathUtil.ToVec2(dp2)) / 2));

      return path;
    }


    /// <summary>
    /// Route from the outdoor unit to one indoor or material, offset per column. The start X shifts
    /// 5 units per column around the centre, using integer division: with maxColNum 4 and col 1,
    /// 4*5/2 - 1*5 = 5, so the start is 5 left of centre, and 3 columns give 7. Connect type 0
    /// steps right by (col + 1) * 5 instead, and CAD export moves the start to the bottom-left
    /// margin.
    /// </summary>
    List<Point> GetPath_Outdoor_Node_FJM(bool isCadExport)
    {
      var exPowerSup = WiringService.Instance.InOutPowerConnectType;
      // Connect type 2 means no outdoor route, and the caller then adds nothing.
      if (exPowerSup == 2) return null;

      int row = To.RowNumber; int col = To.ColumnNumber;

      // インナー／マテリアルの最大列レベルを算出する
      int r = 5, c = 5;
      int maxColNum = DocumentPresenter.Presenters.Values.OfType<W_NodePresenter>().Where(o_ => o_ is W_InDoorPresenter || o_ is W_MaterialPresenter).Max(o_ => o_.ColumnNumber);

      Point inDoorOdu = new Point()
      {
        X = From.X + From.Width / 2 - ((maxColNum * 5 / 2) - (col * 5)),
        Y = From.Y + From.Height / 2
      };

      if (WiringService.Instance.InOutPowerConnectType == 0)
      {
        inDoorOdu = new Point()
        {
          X = From.X + From.Width / 2 + ((col + 1) * 5),
          Y = From.Y + From.Height / 2
        };
      }

      if (isCadExport)
      {
        inDoorOdu.X = From.X + WiringService.PWLINE_OUTDR_BTM_LFT_MRGN;
        inDoorOdu.Y = From.Y + From.Height;
      }

      Point rightConnect = new Point()
      {
        X = To.X + To.Width / 2,
        Y = To.Y
      };

        // The turn level rises col * 5 plus WIRE_V_LEN_0 above the target's top.
        Point midConnect = new Point()
        {
          X = inDoorOdu.X,
          Y = rightConnect.Y - col * c - WiringService.WIRE_V_LEN_0
        };

      if (WiringService.Instance.InOutPowerConnectType == 0)
      {
        rightConnect = new Point()
        {
          X = To.X + To.Width - To.PWLINE_TOP_RGT_MARGIN,
          Y = To.Y 
        };
        // Type 0 ends at the target's top right less its margin and turns half
        // OUTDOOR_INDOOR_VT_SPAN above it, stepped by (col + 1) * 5.
        midConnect = new Point()
        {
          X = inDoorOdu.X,
          Y = rightConnect.Y - WiringService.OUTDOOR_INDOOR_VT_SPAN / 2 - (col + 1) * c
        };
      }

      Point midConnectTop = new Point()
      {
        X = rightConnect.X,
        Y = midConnect.Y
      };

      var paths = new List<Point>() { inDoorOdu, midConnect, midConnectTop, rightConnect };

      if(isCadExport)
        this.m_slashLocs_V.Clear();

      // Tick anchor 60 left of the last corner on the horizontal run; the label anchor is 50 left
      // of it and PICK_PIXEL below.
      m_slashLocs_H.Add(new Point(midConnectTop.X - 60, midConnectTop.Y));

      // ラベル
      m_labelLocs.Add(new Point(midConnectTop.X - 50, midConnectTop.Y + PICK_PIXEL));
      return paths;
    }


    /// <summary>
    /// Route from an indoor down to its remote. Nothing is drawn when the outdoor has wrcpd set or
    /// From is an ERV. The usual route is Z-shaped and turns half INDOOR_REMOCON_SPAN_V above the
    /// remote; with ShowRemoteJump it becomes a straight drop with two points inserted before it.
    /// </summary>
    List<Point> GetPath_Indoor_Remote()
    {
      if (PowerLine.DvmOutDoor.wrcpd || From is W_ERVPresenter)
        return null;

      var inDoorStart = new Point()
      {
        X = From.X + WiringService.PWLINE_INDOOR_BTM_LFT_MRGN,
        Y = From.Y + From.Height
      };

      Point inDoorEnd = new Point()
      {
        X = From.X + WiringService.PWLINE_INDOOR_BTM_LFT_MRGN / 2,
        Y = To.Y
      };

      // 室内ジャンプ配線
      var inDoor = From.Node as W_InDoor;
      bool isJump = inDoor.ShowRemoteJump;
      if (isJump)
      {
        // 開始
        inDoorStart = new Point()
        {
          X = From.X + WiringService.WIRE_INDOOR_BTM_LFT_MRGN * 2,
          Y = From.Y + From.Height
        };
        inDoorEnd = new Point()
        {
          X = inDoorStart.X,
          Y = To.Y
        };

        var paths = new List<Point>()
        {
          inDoorStart,
          inDoorEnd
        };

        // Jump points with s = 10: j1 is 20 right of and 25 below the drop start, and j0 is 8
        // further right, so the path runs j0, j1 and then joins the drop.
        var s = WiringService.WIRE_INDOOR_BTM_LFT_MRGN;
        var j1 = new Point(inDoorStart.X + (s * 2), inDoorStart.Y + (s * 2) + s / 2);
        var j0 = new Point(j1.X + s - 2, j1.Y);

        paths.Insert(0, j1);
        paths.Insert(0, j0);

        return paths;
      }
      else
      {
        // Only the Z-shaped route gets a tick anchor, on its horizontal run.
        var mid0 = new Point()
        {
          X = inDoorStart.X,
          Y = inDoorEnd.Y - WiringService.INDOOR_REMOCON_SPAN_V / 2
        };

        Point mid1 = new Point()
        {
          X = inDoorEnd.X,
          Y = mid0.Y
        };

        m_slashLocs_H.Add(XMathUtil.ToPoint((XMathUtil.ToVec2(mid0) + XMathUtil.ToVec2(mid1)) / 2));

        return new List<Point>()
        {
          inDoorStart,
          mid0,
          mid1,
          inDoorEnd
        };
      }
    }

    /// <summary>
    /// Same Z-shaped route as between an indoor and a remote, with no jump variant.
    /// </summary>
    List<Point> GetPath_Remote_Remote()
    {
      if (PowerLine.DvmOutDoor.wrcpd || From is W_ERVPresenter)
        return null;

      var inDoorStart = new Point()
      {
        X = From.X + WiringService.PWLINE_INDOOR_BTM_LFT_MRGN,
        Y = From.Y + From.Height
      };

      Point inDoorEnd = new Point()
      {
        X = From.X + WiringService.PWLINE_INDOOR_BTM_LFT_MRGN / 2,
        Y = To.Y
      };

      {
        var mid0 = new Point()
        {
          X = inDoorStart.X,
          Y = inDoorEnd.Y - WiringService.INDOOR_REMOCON_SPAN_V / 2
        };

        Point mid1 = new Point()
        {
          X = inDoorEnd.X,
          Y = mid0.Y
        };

        m_slashLocs_H.Add(XMathUtil.ToPoint((XMathUtil.ToVec2(mid0) + XMathUtil.ToVec2(mid1)) / 2));

        return new List<Point>()
        {
          inDoorStart,
          mid0,
          mid1,
          inDoorEnd
        };
      }
    }

    /// <summary>
    /// Route to an R-type remote: down at three margins in from the indoor's left edge to three
    /// quarters of the remote's height, then left to 2 units past the indoor's left edge.
    /// </summary>
    List<Point> GetPath_Indoor_RemoteR()
    {
      if (PowerLine.DvmOutDoor.wrcpd || From is W_ERVPresenter)
        return null;

      var inDoor = From.Node as W_InDoor;
      var remoteR = To.Node as W_RemoteR;

      // The other RemoteR under the same indoor, if there is one, is used only in the empty-label
      // check below.
      var o_remotr_pre = inDoor.Children.OfType<W_RemoteR>().
                                  Select(o_ => DocumentPresenter.GetPresenter<W_RemoteRPresenter>(o_)).
                                  Where(o_ => o_ != To).FirstOrDefault();


      // No route is drawn for the second RemoteR, or when the indoor already has a remote.
      if(remoteR.num == 2 || inDoor.Remote != null || inDoor.Remote2 != null)
      {
        return null;
      }

      // The route is drawn only if this RemoteR or its sibling shows a label.
      if (string.IsNullOrEmpty(To.Label0) && string.IsNullOrEmpty(o_remotr_pre?.Label0))
        return null;
      // 始点
      var inDoorStart = new Point()
      {
        X = From.X + (WiringService.WIRE_INDOOR_BTM_LFT_MRGN * 3),
        Y = From.Y + From.Height
      };

      var remoteREnd = new Point()
      {
        X = inDoorStart.X,
        Y = To.Y + To.Height / 2 + To.Height / 4
      };

      var wireStart = new Point()
      {
        X = From.X - 2,
        Y = remoteREnd.Y
      };

      var indoorPre = From as W_InDoorPresenter;
      // 室内ジャンプ配線

      var paths = new List<Point>()
      {
        inDoorStart,
        remoteREnd,
        wireStart
      };
        m_slashLocs_H.Add(new Point((inDoorStart.X+ remoteREnd.X)/2, (inDoorStart.Y + remoteREnd.Y) / 2));


      bool isJump = inDoor.ShowRemoteJump;
      if (isJump)
      {
        var s = WiringService.WIRE_INDOOR_BTM_LFT_MRGN;
        // The jump offset here is s to the right, rather than 2s as in GetPath_Indoor_Remote.
        var j1 = new Point(inDoorStart.X + (s), inDoorStart.Y + (s * 2) + s / 2);
        var j0 = new Point(j1.X + s - 2, j1.Y);

        paths.Insert(0, j1);
        paths.Insert(0, j0);
      }

      return paths;
    }

    /// <summary>
    /// From the indoor's right middle to the MTFC's left middle, with the vertical jog at the
    /// halfway X; the tick sits on the jog.
    /// </summary>
    List<Point> GetPath_Indoor_MTFC()
    {
      var inDoorEnd = new Point()
      {
        X = From.X + From.Width,
        Y = From.Y + From.Height / 2
      };

      var mtfcTart = new Point()
      {
        X = To.X,
        Y = To.Y + To.Height / 2
      };

      Point mid0 = new Point((inDoorEnd.X + mtfcTart.X) / 2, inDoorEnd.Y);
      Point mid1 = new Point(mid0.X, mtfcTart.Y);

      m_slashLocs_H.Add(XMathUtil.ToPoint((XMathUtil.ToVec2(mid0) + XMathUtil.ToVec2(mid1)) / 2));

      return new List<Point>()
      {
        inDoorEnd,
        mid0,
        mid1,
        mtfcTart
      };
    }

    /// <summary>
    /// Stub 30 units straight down from the MTFC's bottom centre, listed from its far end; that far
    /// end becomes the label anchor.
    /// </summary>
    List<Point> GetPath_LeakageBreaker_MTFC()
    {
      Point st = new Point();

      st.X = To.X + To.Width / 2;
      st.Y = To.Y + To.Height;

      var end = new Point(st.X, st.Y + 30);


      m_slashLocs_V.Add(XMathUtil.ToPoint((XMathUtil.ToVec2(end) + XMathUtil.ToVec2(st)) / 2));
      m_labelLocs.Add(end);
      return new List<Point>
      {
        end, st
      };
    }

    /// <summary>
    /// Horizontal at the WIFI box's mid-height, from the indoor's right edge to the WIFI box's left
    /// edge.
    /// </summary>
    List<Point> GetPath_Indoor_WIFI()
    {
      var st = new Point()
      {
        X = From.X + From.Width,
        Y = To.Y + To.Height / 2
      };

      var end = new Point()
      {
        X = To.X,
        Y = st.Y
      };

      m_slashLocs_H.Add(XMathUtil.ToPoint((XMathUtil.ToVec2(st) + XMathUtil.ToVec2(end)) / 2));

      return new List<Point>() { st, end };
    }



    /// <summary>
    /// Drops references after the base clear, so the next Update creates the path, slash and labels
    /// anew.
    /// </summary>
    public override void Clear()
    {
      base.Clear();
      m_path = null;
      m_slash = null;

      m_label0 = null;
      m_label1 = null;
    }

    /// <summary>
    /// Selected lines are stroked red and others in the power line colour; the thickness is reset
    /// on every call.
    /// </summary>
    protected override void OnIsSelectedChanged()
    {
      m_path.StrokeThickness = WiringService.POWER_LINE_THICK;

      if (IsSelected)
        m_path.Stroke = new SolidColorBrush(Colors.Red);
      else
        m_path.Stroke = new SolidColorBrush(LineColor);
    }

    /// <summary>
    /// Hover marking is skipped for hidden lines.
    /// </summary>
    protected override void OnMouseEnter()
    {
      if (IsHidden()) return;
      DefaultMarkIsOver(m_path);
    }

    protected override void OnMouseLeave()
    {
      if (IsHidden()) return;
      DefaultMarkIsOver(m_path);
    }

    // 傾き線のリストを算出
    public static List<Point> GetSlashLines(List<Point> locs, int linecount, bool isHorizontal)
    {
      // 傾き線
      var angle = WiringService.POWER_LINE_SLASH_ANGLE;
      var length = WiringService.POWER_LINE_SLASH_LENGTH;
      var step = WiringService.POWER_LINE_SLASH_SPAN;

      // Static form of the tick builder for a given anchor list and direction; each anchor yields
      // linecount ticks, each stored as two points.
      var lines = new List<Point>();

      for (int i = 0; i < locs.Count; ++i)
      {
        Point pt = locs[i];

        // Ticks start linecount/2 steps before the anchor: with 3 lines and step 4 the offset is
        // 6, giving ticks at -6, -2 and +2 from the anchor.
        var start_tmp = linecount / 2.0 * step;

        if (isHorizontal) pt.X -= start_tmp;
        if (!isHorizontal) pt.Y -= start_tmp;

        for (int n = 0; n < linecount; ++n)
        {
          // 傾き
          Point pt0 = new Point(-Math.Sin(angle) * length, Math.Cos(angle) * length);
          // Each tick is centred on pt and reaches length units to either side along the slash
          // angle.
          Point pt1 = new Point(-pt0.X, -pt0.Y);

          pt0.X += pt.X; pt0.Y += pt.Y;
          pt1.X += pt.X; pt1.Y += pt.Y;
          lines.Add(pt0); lines.Add(pt1);
          if (isHorizontal) pt.X += step;
          if (!isHorizontal) pt.Y += step;
        }
      }

      return lines;
    }

    /// <summary>
    /// Applies the same tick layout to both anchor lists, with H anchors shifting along X and V
    /// anchors along Y, and takes the count from LineCount. A count of 0 yields no ticks, which
    /// makes UpdateSlash remove its Path.
    /// </summary>
    List<Point> GetSlashLines()
    {
      // 傾き線
      var angle = WiringService.POWER_LINE_SLASH_ANGLE;
      var length = WiringService.POWER_LINE_SLASH_LENGTH;
      var step = WiringService.POWER_LINE_SLASH_SPAN;

      // 配線本数
      int lineCount = LineCount;

      // 傾き線を求める
      List<Point> locs = new List<Point>();
      var list = 
        new List<List<Point>>()
        {
           m_slashLocs_H,   m_slashLocs_V
        };
      foreach(var slashLines in list)
      {
        if (slashLines == null) continue;
        for (int i = 0; i < slashLines.Count; ++i)
        {
          Point pt = slashLines[i];

          var start_tmp = lineCount / 2.0 * step;

          // Reference checks pick the axis, so the two lists must be distinct objects, as
          // UpdatePath makes them.
          if (slashLines == m_slashLocs_H) pt.X -= start_tmp;
          if (slashLines == m_slashLocs_V)  pt.Y -= start_tmp;

          for (int n = 0; n < lineCount; ++n)
          {
            // 傾き
            Point pt0 = new Point(-Math.Sin(angle) * length, Math.Cos(angle) * length);
            Point pt1 = new Point(-pt0.X, -pt0.Y);

            pt0.X += pt.X; pt0.Y += pt.Y;
            pt1.X += pt.X; pt1.Y += pt.Y;
            locs.Add(pt0); locs.Add(pt1);
            if (slashLines == m_slashLocs_H)  pt.X += step;
            if (slashLines == m_slashLocs_V)  pt.Y += step;
          }
        }
      }

      return locs;
    }

    /// <summary>
    /// Four corners per box, clockwise on screen from the top-left, centred on each junction point
    /// with POWER_LINE_BOX_WIDTH by POWER_LINE_BOX_HEIGHT.
    /// </summary>
    List<Point> GetBoxLines()
    {
      var lines = new List<Point>();
      if (m_boxLocs != null && m_boxLocs.Count > 0)
      {
        foreach (var pt in m_boxLocs)
        {
          double height, width;
          height = WiringService.POWER_LINE_BOX_HEIGHT;
          width = WiringService.POWER_LINE_BOX_WIDTH;

          var p0 = new Point(pt.X - width / 2, pt.Y - height / 2);
          var p1 = new Point(p0.X + width, p0.Y);
          var p2 = new Point(p0.X + width, p0.Y + height);
          var p3 = new Point(p0.X, p0.Y + height);

          lines.Add(p0);
          lines.Add(p1);
          lines.Add(p2);
          lines.Add(p3);
        }
      }
      return lines;
    }

    /// <summary>
    /// Exports the line as CAD polylines: nothing when hidden, otherwise the base entities plus one
    /// polyline per route, one two-point polyline per tick, and a closed five-point polyline per
    /// box.
    /// </summary>
    internal override List<CadEntity> GetCadEntities()
    {
      if (IsHidden())
      {
        return new List<CadEntity>();
      }
      // A null from the base becomes an empty list so that entities can be added.
      var entities = base.GetCadEntities() ?? new List<CadEntity>();

      // 配線情報を更新
      UpdatePath(true);

      // UpdatePath(true) has just replaced the routing lists with CAD positions; they stay that
      // way until the next Update reroutes for the screen.
      if (m_pathList != null)
      {
        // 全線
        foreach (var pts in m_pathList)
        {
          CadPLine pl = new CadPLine()
          {
            Node = Node,
            Points = pts.ToList(),
          };
          entities.Add(pl);
        }
      }

      // 傾き線
      var locs = this.GetSlashLines();
      // Ticks are read in pairs, as in UpdateSlash.
      for (int i = 0; i < locs.Count - 1; i += 2)
      {
        var pt0 = locs[i];
        var pt1 = locs[i + 1];

        CadPLine pl = new CadPLine()
        {
          Node = Node,
          Points = new List<Point>() { pt0, pt1 }
        };
        entities.Add(pl);
      }

      // 箱
      var boxLines = GetBoxLines();
      for (int i = 0; i < boxLines.Count - 3; i+= 4)
      {
        // The first corner is repeated to close the outline.
        CadPLine pl = new CadPLine()
        {
          Node = Node,
          Points = new List<Point>(){ boxLines[i], boxLines[i + 1], boxLines[i + 2], boxLines[i + 3], boxLines[i] }
        };
        entities.Add(pl);
      }

      return entities;
    }
  }
}
