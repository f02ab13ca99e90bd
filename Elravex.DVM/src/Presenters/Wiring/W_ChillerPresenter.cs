/*
 * Sizes the module container of a chiller outdoor unit from the number of chiller modules in use,
 * padding it by one module width on the left and by half a vertical wire length above and below.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media.Effects;

using Elravex.DVM.CAD;
using Elravex.DVM.Datas;
using Elravex.DVM.Layouts;
using Elravex.DVM.Models.Wiring;
using Elravex.DVM.Services;

using Core.Views.Presenters;

namespace Elravex.DVM.Presenters.Wiring
{
    [XElementPresenter]
    public class W_ChillerPresenter : W_OutDoorPresenter
    {

        public W_Chiller Chiller
        {
            get { return Element as W_Chiller; }
        }

        public override Rect ModulesContainerBox()
        {
            // Requires the wire layout to be a ChillerWireLayout; modules that are not in use take
            // no width.
            int count = (OutDoor.WireLayout as ChillerWireLayout).ChillerLayout.ChillerModules.Where(o_ => o_.IsUsed).Count();
            // calculate region
            double span = WiringService.OUTDOOR_MODULE_SPAN;
            double v_margin = WiringService.OUTDOOR_MODULE_VERT_MARGIN;
            double module_width = WiringService.OUTDOOR_MODULE_WIDTH;
            double module_height = WiringService.OUTDOOR_MODULE_HEIGHT;
            double w = (module_width + span) * count;
            double h = module_height + WiringService.WIRE_V_LEN_0;
            // With two used modules the width is 3 module widths plus 2 spans, and the height is
            // the module height plus 2 wire lengths.
            Rect region = new Rect
            {
                X = -module_width,
                Y = -WiringService.WIRE_V_LEN_0 / 2,
                Width = w + module_width,
                Height = h + WiringService.WIRE_V_LEN_0,
            };
            X = region.X;
            Y = region.Y;
            return region;
        }
    }
}
