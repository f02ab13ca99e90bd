/*
 * Presents a leakage breaker that belongs to an indoor unit and is drawn beneath it. It always
 * reports itself visible, takes its labels from the linked indoor's breaker name, type and mci,
 * and positions itself from the indoor presenter's rectangle before the base breaker update runs.
 */
using Elravex.DVM.Models.Wiring;
using Core.Views;
using Core.Documents;
using System.Windows;
using System.Windows.Controls;

namespace Elravex.DVM.Presenters.Wiring
{
    [Core.Views.Presenters.XElementPresenter]
    public class W_LeakageBreakerLinkPresenter : W_LeakageBreakerPresenter
    {
        
        public W_LeakageBreakerLink LeakageBreakerLink
        {
            get { return this.Node as W_LeakageBreakerLink; }
        }

        public override bool Visible
        {
            get
            {
                return true;
            }
        }

        public override double X
        {
            get { return base.X; }
            set
            {
                base.X = value;
            }
        }


        public override string Label0
        {
            get
            {
                // Joins the name and type with a comma. "A" and "B" give "A,B", and an empty name
                // gives just "B".
                var indoor = LeakageBreakerLink.InDoor;
                string name = indoor.cbrkName;
                string type = indoor.cbrk; 
                string label = name;
                if (!string.IsNullOrEmpty(label)) label += ",";
                label += type;
                return label;
            }
        }
        public override string Label1
        {
            get
            {
                return LeakageBreakerLink.InDoor.mci;
            }
        }
        public override string Label2
        {
            get
            {
                return LeakageBreaker.HT_NUMBER.ToString("0");
            }
        }


        public override double Width { get { return Elravex.DVM.Services.WiringService.LEAKAGE_BREAKER_LINK_WIDTH; } }
        public override double Height { get { return Elravex.DVM.Services.WiringService.LEAKAGE_BREAKER_LINK_HEIGHT; } }

        public override void Update()
        {
            // The indoor's presenter must already have its rectangle, because this breaker's
            // position is derived from it.
            var inPre = DocumentPresenter.GetPresenter<W_InDoorPresenter>( LeakageBreakerLink.InDoor );
            var inRect = inPre.Rect;

            double lb_width = 
                this.Width;
            double lb_height = 
                this.Height;

            this.Y = inRect.Bottom + Services.WiringService.LEAKAGE_BREAKER_LINK_SPACE;
            // With an indoor whose right edge is 300 and width is 100, and a link width of 40, X =
            // 300 + (40 − 100)/2 − 20 = 250.
            this.X = inRect.Right + (lb_width - inRect.Width) / 2 - inRect.Width*0.2;

            // The region is refreshed from the new X and Y before base.Update lays out the board
            // and labels.
            UpdateRegion();
            base.Update();
        }
    }
}
