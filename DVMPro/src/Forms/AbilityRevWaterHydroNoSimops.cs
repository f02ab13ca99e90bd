/*
 * Customizes a hydro form's indoor grid and design-condition inputs. Row initialization switches
 * air-handling rows to a high-airflow list, pressing Return in a design-condition textbox copies
 * its temperature into every indoor data row, and the altitude checkbox toggles its textbox.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Win.UltraWinEditors;

namespace DVMPro.Forms
{
    public partial class AbilityRevWaterHydroNoSimops : AbilityRevGeneralHydroNoSimops
    {
        protected override void ugrdIndoors_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            try
            {
                // Rows whose AHUType is anything but "NO" (case-insensitive) get the high-airflow
                // value list, with airflowMode preset to 1. Any exception, such as a null AHUType
                // value, is swallowed so row initialization carries on.
                var ahuType = e.Row.Cells["AHUType"].Value.ToString();
                if (string.Compare(ahuType, "NO", true) != 0)
                {
                    e.Row.Cells["airflowMode"].ValueList = _highAirflowValueList;
                    e.Row.Cells["airflowMode"].Value = 1;
                }
            }
            catch (Exception)
            {
            }
        }

        //---------------------------------------------------------
        // hook up design conditions textboxes to applyallzones
        //---------------------------------------------------------
        protected override void IndoorDesignConditions_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                bool isCooling = true;
                var textbox = sender as TextBox;
                if (textbox == null)
                    return;

                // Any textbox other than txtIdrCwbt is treated as the heating input.
                if (textbox == this.txtIdrCwbt)
                    isCooling = true;
                else
                    isCooling = false;

                // -1000.0 marks "no usable value". An empty box leaves it unchanged and an
                // unparsable one resets it, so neither overwrites the rows.
                double tempFromGrid = -1000.0;
                double tempFromMfg = -1000.0;

                if (!String.IsNullOrEmpty(this.txtIdrCwbt.Text) && !Double.TryParse(this.txtIdrCwbt.Text, out tempFromGrid))
                    tempFromGrid = -1000.0;
                if (!String.IsNullOrEmpty(this.txtIdrHdbt.Text) && !Double.TryParse(this.txtIdrHdbt.Text, out tempFromMfg))
                    tempFromMfg = -1000.0;

                // For example, typing 19.5 in txtIdrCwbt and pressing Return sets coolingTempWB to
                // 19.5 in every row; heatingTempDB is left alone.
                foreach (UltraDataRow row in (this.udsIndoor.Rows))
                {
                    if (isCooling)
                    {
                        if (tempFromGrid != -1000.0)
                        {
                            row.SetCellValue("coolingTempWB", tempFromGrid);
                        }
                    }
                    else
                    {
                        if (tempFromMfg != -1000.0)
                        {
                            row.SetCellValue("heatingTempDB", tempFromMfg);
                        }
                    }
                }
            }
        }
        protected override void chkAltitude_CheckedChanged(object sender, EventArgs e)
        {
            // Flips the current enabled state rather than reading the checkbox, so each change
            // event inverts it once.
            txtAltitude.Enabled = !txtAltitude.Enabled;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer-created components before the base form disposes.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
