/*
 * Presents a power-supply node on the wiring board with a fixed size from WiringService and a
 * region whose top-left corner is the node position. Update refreshes that region and runs the
 * base update. It then hides the whole board when the supply is not outdoor and HT_NUMBER is
 * positive; otherwise it shows the board and reapplies the selection stroke.
 */
using System.Collections.Generic;
using Core.Views.Presenters;
using Elravex.DVM.Models;
using Elravex.DVM.Models.Piping;
using Elravex.DVM.Models.Wiring;
using System.Windows;

using System.Xml.Linq;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows.Controls;
using Elravex.DVM.CAD;

namespace Elravex.DVM.Presenters.Wiring
{
    [XElementPresenter]
    public class W_PowerSupplyPresenter : W_NodePresenter
    {
        #region objects
        /// <summary>
        /// The hover and selection handlers do nothing while this rectangle is null.
        /// </summary>
        Rectangle m_rectangle;
        #endregion
      
        #region properties

        public override double Width
        {
            get { return Services.WiringService.POWER_SUPPLY_WIDTH; }
        }

        public override double Height
        {
            get { return Services.WiringService.POWER_SUPPLY_HEIGHT; }
        }

        /// <summary>
        /// Computes m_region only when it is empty; Update rebuilds it on every call anyway.
        /// </summary>
        public override Rect BoundingBox
        {
            get
            {
                if (m_region.IsEmpty)
                {
                    UpdateRegion();
                }
                return m_region;
            }
        }

        public W_PowerSupply PowerSupply { get { return Node as W_PowerSupply; } }
        #endregion
        public override void Update()
        {
            UpdateRegion();
            base.Update();
            // The hidden branch skips OnIsSelectedChanged, so the selection stroke is refreshed
            // only while the board is visible.
            if (PowerSupply.IsOutDoor == false && ( PowerSupply.HT_NUMBER > 0))
            {
                Board.Visibility = System.Windows.Visibility.Hidden;


            }
            else
            { 
                Board.Visibility=System.Windows.Visibility.Visible;
                OnIsSelectedChanged();
            }
        }
        public override void UpdateRegion()
        {
            // Unlike the centred piping boxes, the node position is the top-left corner here; for
            // example, a node at (100, 50) spans to (100 + Width, 50 + Height).
            m_region = new Rect(X, Y, Width, Height);
        }

        protected override void OnMouseEnter()
        {
            if (m_rectangle == null) return;
            DefaultMarkIsOver(m_rectangle);
        }

        protected override void OnMouseLeave()
        {
            if (m_rectangle == null) return;

            DefaultMarkIsOver(m_rectangle);
        }
        protected override void OnIsSelectedChanged()
        {
            if (m_rectangle == null) return;
            m_rectangle.StrokeThickness = 1;
            if (IsSelected)
                m_rectangle.Stroke = new SolidColorBrush(Colors.Red);
            else
                m_rectangle.Stroke = new SolidColorBrush(Colors.Black);
        }
        /// <summary>
        /// Returns null rather than an empty list, so callers must allow for a missing entity list.
        /// </summary>
        internal override List<CadEntity> GetCadEntities()
        {
            return null;
        }
    }
}
