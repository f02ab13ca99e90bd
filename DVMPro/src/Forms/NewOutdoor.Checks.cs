/*
 * Builds an HTML specification sheet for a chosen outdoor unit and shows it in the form's browser
 * control, runs the final checks on whether the selected indoor units may join that outdoor unit,
 * and keeps the ratio spinners, option checkboxes and status label in step with the combo-box
 * selections. Spec display runs LoadOutdoorSpec, then LocalStrings.LocalizeHtml, then HTMLReplacer
 * (one database query plus HtmlHandler structs), then DisplayHtml. The three FinalChk_ methods
 * each query the database for one outdoor ID and compare the result with the indoor grid or data
 * source. Each returns true to pass, and most failures leave a localized message in lblStatus.
 * Ratio handling flows from LoadCombinationLimit setting numCombRatio's range into
 * CalcCombination, which reloads models and rechecks DOAS connections only when that range is
 * usable. Every query goes through the shared Globals.DBHandler command, whose parameters are
 * cleared first.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DVMPro.Data;
using DVMPro.Resources;

#endregion

namespace DVMPro.Forms    
{
    public partial class NewOutdoor : Form
    {
        #region load specification and display html
        /// <summary>
        /// Produces the spec sheet for one outdoor ID and hands it to DisplayHtml, or blanks the
        /// browser when HTMLReplacer cannot fill it. The template is rebuilt from the literal on
        /// every call, so no filled values carry over from an earlier selection.
        /// </summary>
        private void LoadOutdoorSpec(string outdoorID)
        {
            // HTMLReplacer fills only the @@name@@ tokens, with one Replace call per token. Any
            // other token must be handled by the localization call that follows. The power and
            // current rows take a "cool/heat" pair in a single cell, while the temperature, cable
            // and range rows split their two values over two cells.
            string html = @"<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">
                            <html xmlns=""http://www.w3.org/1999/xhtml"">
                            <head>
                            <meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
                            <title>Specification</title>
                            <style type=""text/css"">
                            body {
                             margin-left: 0px;
                             margin-top: 0px;
                             margin-right: 0px;
                             margin-bottom: 0px;
                            }

                            .title01 {
	                            font-family: ""Arial"", Arial;
	                            font-size: 9pt;
	                            color: #fff;
                            }
                            .title02 {
	                            font-family: ""Arial"", Arial;
	                            font-size: 9pt;
	                            color: #000;
	                            padding-left: 3px;
	                            padding-right: 3px;
                            }
                            .contents01 {
	                            font-family: ""Arial"", Arial;
	                            font-size: 9pt;
	                            color: #000;
	                            padding-left: 3px;
	                            padding-right: 3px;
                            }
                            .contents02 {
	                            font-family: ""Arial"", Arial;
	                            font-size: 9pt;
	                            color: #000;
	                            padding-left: 3px;
	                            padding-right: 3px;
                            }
                            </style>
                            </head>

                            <body style=""font-family:'Arial'; font-size:9pt"">
                            <table width=""100%"" border=""0"" cellpadding=""0"" cellspacing=""0"">
                              <tr>
                                <td bgcolor=""#6fa1d9""><table width=""100%"" border=""0"" cellpadding=""0"" cellspacing=""1"">
                                  <tr class=""title01"">
                                    <td height=""25"" align=""center"" valign=""middle"" bgcolor=""#4A607B"">@$30117</td>
                                    <td height=""25"" align=""center"" valign=""middle"" bgcolor=""#4A607B"">@$30118</td>
                                    <td height=""25"" colspan=""2"" align=""center"" valign=""middle"" bgcolor=""#4A607B"">@@modelNM@@</td>
                                  </tr>
                                  <tr>
                                    <td align=""left"" valign=""middle"" bgcolor=""#e4ecf7"" class=""title02"">@$30119</td>
                                    <td height=""17"" align=""center"" valign=""middle"" bgcolor=""#FFF7FB"" class=""contents01"">kW</td>
                                    <td height=""17"" colspan=""2"" align=""left"" valign=""middle"" bgcolor=""#FFFFFF"" class=""contents02"">@@fpower@@</td>
                                  </tr>
                                  <tr>
                                    <td align=""left"" valign=""middle"" bgcolor=""#e4ecf7"" class=""title02"">@$30120</td>
                                    <td height=""17"" align=""center"" valign=""middle"" bgcolor=""#FFF7FB"" class=""contents01"">A</td>
                                    <td height=""17"" colspan=""2"" align=""left"" valign=""middle"" bgcolor=""#FFFFFF"" class=""contents02"">@@fcurrent@@</td>
                                  </tr>
                                  <tr>
                                    <td align=""left"" valign=""middle"" bgcolor=""#e4ecf7"" class=""title02"">@$30121</td>
                                    <td height=""17"" align=""center"" valign=""middle"" bgcolor=""#FFF7FB"" class=""contents01"">A</td>
                                    <td height=""17"" align=""left"" valign=""middle"" bgcolor=""#FFFFFF"" class=""contents02"">@@temperDivBCDCurrent@@</td>
                                    <td height=""17"" align=""left"" valign=""middle"" bgcolor=""#FFFFFF"" class=""contents02"">@@maxCurrent@@</td>
                                  </tr>
                                  <tr>
                                    <td height=""17"" colspan=""2"" align=""left"" valign=""middle"" bgcolor=""#e4ecf7"" class=""title02"">MCCB</td>
                                    <td height=""17"" colspan=""2"" align=""left"" valign=""middle"" bgcolor=""#FFFFFF"" class=""contents02"">@@mccb@@</td>
                                  </tr>
                                  <tr>
                                    <td height=""17"" colspan=""2"" align=""left"" valign=""middle"" bgcolor=""#e4ecf7"" class=""title02"">@$30122</td>
                                    <td height=""17"" align=""left"" valign=""middle"" bgcolor=""#FFFFFF"" class=""contents02"">@@wire@@</td>
                                    <td height=""17"" align=""left"" valign=""middle"" bgcolor=""#FFFFFF"" class=""contents02"">@@cable@@</td>
                                  </tr>
                                  <tr>
                                    <td align=""left"" valign=""middle"" bgcolor=""#e4ecf7"" class=""title02"">@$30080</td>
                                    <td height=""17"" align=""center"" valign=""middle"" bgcolor=""#FFF7FB"" class=""contents01"">@$30427</td>
                                    <td height=""17"" colspan=""2"" align=""left"" valign=""middle"" bgcolor=""#FFFFFF"" class=""contents02"">@@liqPipe@@</td>
                                  </tr>
                                  <tr>
                                    <td align=""left"" valign=""middle"" bgcolor=""#e4ecf7"" class=""title02"">@$40058</td>
                                    <td height=""17"" align=""center"" valign=""middle"" bgcolor=""#FFF7FB"" class=""contents01"">@$30427</td>
                                    <td height=""17"" colspan=""2"" align=""left"" valign=""middle"" bgcolor=""#FFFFFF"" class=""contents02"">@@gasPipe1@@</td>
                                  </tr>
                                  <tr>
                                    <td align=""left"" valign=""middle"" bgcolor=""#e4ecf7"" class=""title02"">@$40059</td>
                                    <td height=""17"" align=""center"" valign=""middle"" bgcolor=""#FFF7FB"" class=""contents01"">@$30427</td>
                                    <td height=""17"" colspan=""2"" align=""left"" valign=""middle"" bgcolor=""#FFFFFF"" class=""contents02"">@@gasPipe2@@</td>
                                  </tr>
                                  <tr>
                                    <td align=""left"" valign=""middle"" bgcolor=""#e4ecf7"" class=""title02"">@$30124</td>
                                    <td height=""17"" align=""center"" valign=""middle"" bgcolor=""#FFF7FB"" class=""contents01"">@$30427</td>
                                    <td height=""17"" colspan=""2"" align=""left"" valign=""middle"" bgcolor=""#FFFFFF"" class=""contents02"">@@oilPipe@@</td>
                                  </tr>
                                  <tr>
                                    <td align=""left"" valign=""middle"" bgcolor=""#e4ecf7"" class=""title02"">@$17087</td><!--@$30125-->
                                    <td height=""17"" align=""center"" valign=""middle"" bgcolor=""#FFF7FB"" class=""contents01"">@$30426</td>
                                    <td height=""17"" colspan=""2"" align=""left"" valign=""middle"" bgcolor=""#FFFFFF"" class=""contents02"">@@refriCharging@@</td>
                                  </tr>
                                  <tr>
                                    <td align=""left"" valign=""middle"" bgcolor=""#e4ecf7"" class=""title02"">@$30145</td>
                                    <td height=""17"" align=""center"" valign=""middle"" bgcolor=""#FFF7FB"" class=""contents01"">@$30424</td>
                                    <td height=""17"" colspan=""2"" align=""left"" valign=""middle"" bgcolor=""#FFFFFF"" class=""contents02"">@@size@@</td>
                                  </tr>
                                  <tr>
                                    <td align=""left"" valign=""middle"" bgcolor=""#e4ecf7"" class=""title02"">@$30126 (C/H)</td>
                                    <td height=""17"" align=""center"" valign=""middle"" bgcolor=""#FFF7FB"" class=""contents01"">@$30421</td>
                                    <td height=""17"" align=""left"" valign=""middle"" bgcolor=""#FFFFFF"" class=""contents02"">@@coolingTemperRange@@</td>
                                    <td height=""17"" align=""left"" valign=""middle"" bgcolor=""#FFFFFF"" class=""contents02"">@@heatingTemperRange@@</td>
                                  </tr>
                                </table></td>
                              </tr>
                            </table>
                            </body>
                            </html>";

            // Localization runs on the bare template before any data is substituted, so the model
            // names and values inserted later never pass through it.
            html = LocalStrings.LocalizeHtml(html);

            // A false result means the unit type is not one HTMLReplacer handles, so the previous
            // sheet is cleared rather than left on screen.
            if (HTMLReplacer(ref html, outdoorID))
                DisplayHtml(html, false);
            else
                DisplayHtml(null, true);
        }

        /// <summary>
        /// Fills the template in place and returns true. It returns false only when the unit type
        /// is neither OutdoorDVM_FJM nor OutdoorDVM_WATER; a failed or empty database query still
        /// returns true, with three of the fields left empty.
        /// </summary>
        private bool HTMLReplacer(ref string html, string outdoorID)
        {
            // These three stay empty unless the query below returns a row, so their placeholders
            // are then replaced with nothing.
            string temperBCD = "";
            string maxCurrent = "";
            string oilPipeID = "";

            DataSet ds = null;
            HtmlHandler.structHTMLData stOutdoor;

            HtmlHandler.UnitType type = HtmlHandler.GetUnitType(outdoorID, true);

            // Only the two DVM outdoor types share a specification loader here; any other type
            // stops before the database is touched.
            switch (type)
            {
                case (HtmlHandler.UnitType.OutdoorDVM_FJM):
                case (HtmlHandler.UnitType.OutdoorDVM_WATER):
                    stOutdoor = HtmlHandler.GetOutdoorDVM_FJM_Specification(outdoorID);
                    break;
                default:
                    return false;
            }

            // Fetches the localized temperature-division name, the maximum input current and the
            // oil pipe caliber. The b.groupCD and b.langBCD filters sit in the WHERE clause, so an
            // outdoor with no naming row for the current language yields no row at all, and all
            // three values stay empty.
            string strQuery = String.Format(@"Select b.name As temperDivBCDCurrent,a.currentInput As maxCurrentInput,p4.caliberMM As oilPipeID 
                                  From (OutdoorDVM a 
                                  Left Outer Join BaseCodeNaming b On a.temperDivBCDCurrent=b.baseCD) 
                                  Left Outer Join PipeCaliber p4 On a.oilPipeID = p4.pipeID 
                                  Where a.outdoorID={0} And b.groupCD='22' And b.langBCD='{1}';", outdoorID, LocalStrings.LanguageCode);
            try
            {
                // The command object is shared through Globals, so parameters left by an earlier
                // caller are cleared before this query runs.
                Globals.DBHandler.Command.Parameters.Clear();
                ds = Globals.DBHandler.GetDataSet(strQuery);
            }
            catch (Exception ex)
            {
                // A failed query is treated the same as an empty result: the sheet is still
                // produced, just without the three database fields.
                ds = null;
            }

            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                // Only the first row is read; the query is keyed on a single outdoorID.
                temperBCD = ds.Tables[0].Rows[0]["temperDivBCDCurrent"].ToString();
                maxCurrent = ds.Tables[0].Rows[0]["maxCurrentInput"].ToString();
                oilPipeID = ds.Tables[0].Rows[0]["oilPipeID"].ToString();
            }

            // Runs after the switch, so the model-specific fields are already in stOutdoor; the
            // general fields are added next, and ReformDataUnit adjusts the struct in place before
            // any value is read out below.
            HtmlHandler.GetOutdoorGeneralSpec(outdoorID, ref stOutdoor);
            HtmlHandler.ReformDataUnit(ref stOutdoor);

            // string.Replace with a null new value removes the token, so a missing field shows as
            // an empty cell rather than the raw placeholder.
            html = html.Replace("@@modelNM@@", stOutdoor.modelNM);
            // Cooling and heating values share one cell, each passed through EmptyReplacer first;
            // for example, powerCool "10.5" and powerHeat "12" become "10.5/12".
            html = html.Replace("@@fpower@@", String.Format("{0}/{1}", HtmlHandler.EmptyReplacer(stOutdoor.powerCool),
                                                                        HtmlHandler.EmptyReplacer(stOutdoor.powerHeat)));

            html = html.Replace("@@fcurrent@@", String.Format("{0}/{1}", HtmlHandler.EmptyReplacer(stOutdoor.currentCool),
                                                                        HtmlHandler.EmptyReplacer(stOutdoor.currentHeat)));

            html = html.Replace("@@temperDivBCDCurrent@@", temperBCD);
            html = html.Replace("@@maxCurrent@@", maxCurrent);
            html = html.Replace("@@mccb@@", stOutdoor.circuitBreaker);
            html = html.Replace("@@wire@@", stOutdoor.wire);
            html = html.Replace("@@cable@@", stOutdoor.cable);
            html = html.Replace("@@liqPipe@@", stOutdoor.liqPipe);
            html = html.Replace("@@gasPipe1@@", stOutdoor.gasPipe);
            html = html.Replace("@@gasPipe2@@", stOutdoor.highGasPipe);
            html = html.Replace("@@oilPipe@@", oilPipeID);
            html = html.Replace("@@refriCharging@@", stOutdoor.refriVol);
            html = html.Replace("@@size@@", stOutdoor.size);
            html = html.Replace("@@coolingTemperRange@@", stOutdoor.rangeCool);
            html = html.Replace("@@heatingTemperRange@@", stOutdoor.rangeHeat);

            return true;
        }

        /// <summary>
        /// Shows html in odSpecBrowser, or leaves it on about:blank when bBlank is set or html is
        /// null or empty.
        /// </summary>
        private void DisplayHtml(string html, bool bBlank)
        {
            // Navigating to about:blank first means the old sheet is cleared even on the
            // early-return path below.
            odSpecBrowser.Navigate("about:blank");

            if (bBlank || String.IsNullOrEmpty(html))
                return;

            if (odSpecBrowser.Document != null)
            {
                // Writes an empty string into any existing document before the new text is
                // assigned to DocumentText.
                odSpecBrowser.Document.Write(string.Empty);
            }

            odSpecBrowser.DocumentText = html;
        }
        #endregion
       
        #region OK Checking methods

        /// <summary>
        /// 실외기와 연결할 수 없는 실내기가 포함되어 있는지 체크합니다.
        /// </summary>
        private bool FinalChk_DisabledConnection(string outdoorID)
        {
            // Starts false, so each early return below reports failure unless the code reaches the
            // success assignment.
            bool bOK = false;

            // Without an active outdoor row, the check fails with message 30131 and the database
            // is not queried.
            if (ugrdOutdoors.ActiveRow != null)
            {
                // UnfitInOutdoor lists the indoor IDs that may not be connected to this outdoor
                // unit.
                string strQuery = String.Format(@"Select indoorID From UnfitInOutdoor Where outdoorID={0};", outdoorID);
                DataSet ds = null;
                try
                {
                    Globals.DBHandler.Command.Parameters.Clear();
                    ds = Globals.DBHandler.GetDataSet(strQuery);
                }
                catch (Exception ex)
                {
                    // A query failure fails the check without setting a status message.
                    return bOK;
                }

                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    string indoorNM = "";
                    List<string> lstIndoorNM = new List<string>();

                    // Each unfit indoor ID is compared with the dbid cell of every indoor grid
                    // row, and matching rows contribute their names. For example, unfit IDs 5 and
                    // 9 with a grid row whose dbid is 9 and name is "Lobby" give the list
                    // ["Lobby"].
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        for (int i = 0; i < ugrdIndoors.Rows.Count; i++)
                        {
                            if (dr["indoorID"].ToString() == ugrdIndoors.Rows[i].Cells["dbid"].Value.ToString())
                                lstIndoorNM.Add(ugrdIndoors.Rows[i].Cells["name"].Value.ToString());
                        }
                    }

                    if (lstIndoorNM.Count > 0)
                    {
                        // Joins the collected names with commas and no spaces, for example
                        // "Lobby,Hall", for message 30132.
                        for (int i = 0; i < lstIndoorNM.Count; i++)
                        {
                            if (i != 0) indoorNM += ",";
                            indoorNM += lstIndoorNM[i];
                        }
                        SetStatusLabel(String.Format(LocalStrings.GetLocalString(30132), indoorNM));
                        return bOK;
                    }
                }

                // Reached when no unfit rows exist or none of them is in the grid; both cases
                // pass.
                bOK = true;                    
            }
            else
                SetStatusLabel(LocalStrings.GetLocalString(30131));


            return bOK;
        }

        /// <summary>
        /// Perform Piping Available
        /// </summary>
        private bool FinalChk_FJMPipingAvaliable(string outdoorID)
        {
            bool bOK = false;
            // A row comes back only when the model's outdoorClass2BCD starts with "02"; an empty
            // result sends control to the final else, which passes.
            string strQuery = String.Format(@"Select outdoorID,modelNM From OutdoorDVM Where outdoorID={0} And Substr(outdoorClass2BCD,1,2)='02';",
                                             outdoorID);
            DataSet ds = null;
            try
            {
                Globals.DBHandler.Command.Parameters.Clear();
                ds = Globals.DBHandler.GetDataSet(strQuery);
            }
            catch (Exception ex)
            {
                return bOK;
            }

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // With no indoor rows this branch is skipped and bOK stays false, with no status
                // message set.
                if (udsIndoor.Rows.Count > 0)
                {
                    DataSet dsOutdoor, dsIndoor;
                    string strPipeID = "";

                    // Builds a comma-separated list of indoor dbids for the IN clause below, for
                    // example "12,15,21".
                    for (int i = 0; i < udsIndoor.Rows.Count; i++)
                    {
                        if (!String.IsNullOrEmpty(strPipeID)) strPipeID += ",";
                        strPipeID += udsIndoor.Rows[i]["dbid"].ToString();
                    }

                    // For each of liquid and gas, takes the larger of the outdoor's two pipe
                    // calibers, counting a missing one as 0.0 in the comparison. For example,
                    // liquid 9.52 and null gives 9.52. When both are null, 0.0 > 0.0 is false, so
                    // op2's NULL is returned; it parses below as 0.0.
                    strQuery = String.Format(@"Select 

                                        Case (IFNULL(op1.caliberMM,0.0) > IFNULL(op2.caliberMM,0.0))
                                        When 1 Then op1.caliberMM
                                        When 0 Then op2.caliberMM
                                        End As liqPipe,

                                        Case (IFNULL(op3.caliberMM,0.0) > IFNULL(op4.caliberMM,0.0))
                                        When 1 Then op3.caliberMM
                                        When 0 Then op4.caliberMM
                                        End As gasPipe

                                        From (((OutdoorDVM d
                                        Left Outer Join PipeCaliber op1 On d.liqPipe1ID=op1.pipeID)
                                        Left Outer Join PipeCaliber op2 On d.liqPipe2ID=op2.pipeID)
                                        Left Outer Join PipeCaliber op3 On d.gasPipe1ID=op3.pipeID)
                                        Left Outer Join PipeCaliber op4 On d.gasPipe2ID=op4.pipeID
                                        Where d.outdoorID={0};", outdoorID);
                    try
                    {
                        Globals.DBHandler.Command.Parameters.Clear();
                        dsOutdoor = Globals.DBHandler.GetDataSet(strQuery);
                    }
                    catch (Exception ex)
                    {
                        return bOK;
                    }

                    // MAX over all listed indoors yields one row holding the largest liquid and
                    // gas calibers among them.
                    strQuery = String.Format(@"Select MAX(ip1.caliberMM) As liqPipeID, MAX(ip2.caliberMM) As gasPipeID From (IndoorDVM d 
                                          Left Outer Join PipeCaliber ip1 On d.liqPipeID=ip1.pipeID)
                                          Left Outer Join PipeCaliber ip2 On d.gasPipeID=ip2.pipeID
                                          Where indoorID IN ({0});", strPipeID);
                    try
                    {
                        Globals.DBHandler.Command.Parameters.Clear();
                        dsIndoor = Globals.DBHandler.GetDataSet(strQuery);
                    }
                    catch (Exception ex)
                    {
                        return bOK;
                    }

                    // Both result sets must have a row; otherwise bOK stays false with no status
                    // message.
                    if (dsOutdoor != null && dsIndoor != null && dsOutdoor.Tables.Count > 0 && dsIndoor.Tables.Count > 0 &&
                         dsOutdoor.Tables[0].Rows.Count > 0 && dsIndoor.Tables[0].Rows.Count > 0)
                    {
                        #region check pipe size
                        double doutLiqSize = 0.0, dinLiqSize = 0.0, doutGasSize = 0.0, dinGasSize = 0.0;
                        string dbid = "";

                        // A row's name is added when the outdoor's larger liquid or gas caliber is
                        // below the largest one among the selected indoors. Unparsable or empty
                        // values count as 0.0.
                        for (int i = 0; i < udsIndoor.Rows.Count; i++)
                        {
                            if (!double.TryParse(dsOutdoor.Tables[0].Rows[0]["liqPipe"].ToString(), out doutLiqSize)) doutLiqSize = 0.0;
                            if (!double.TryParse(dsIndoor.Tables[0].Rows[0]["liqPipeID"].ToString(), out dinLiqSize)) dinLiqSize = 0.0;
                            if (!double.TryParse(dsOutdoor.Tables[0].Rows[0]["gasPipe"].ToString(), out doutGasSize)) doutGasSize = 0.0;
                            if (!double.TryParse(dsIndoor.Tables[0].Rows[0]["gasPipeID"].ToString(), out dinGasSize)) dinGasSize = 0.0;

                            if (doutLiqSize < dinLiqSize || doutGasSize < dinGasSize)
                            {
                                if (!String.IsNullOrEmpty(dbid)) dbid += ",";

                                dbid += udsIndoor.Rows[i]["name"].ToString();
                            }
                        }

                        // Any collected names fail the check and are reported through message
                        // 30133.
                        if (!String.IsNullOrEmpty(dbid))
                            SetStatusLabel(String.Format(LocalStrings.GetLocalString(30133), dbid));
                        else
                            bOK = true;
                        #endregion
                    }
                }
            } //outdoor result
            else //not ODU FJM
                bOK = true;

            return bOK;
        }

        /// <summary>
        /// Perform Indoor connect limitation check
        /// </summary>
        private bool FinalChk_IndoorConnectLimitation(string outdoorID)
        {
            bool bOK = false;

            string strQuery = String.Format("Select minIndoorCnt,maxIndoorCnt From OutdoorDVM Where outdoorID={0};",
                                            outdoorID);
            DataSet ds = null;
            try
            {
                Globals.DBHandler.Command.Parameters.Clear();
                ds = Globals.DBHandler.GetDataSet(strQuery);
            }
            catch (Exception ex)
            {
                // A query failure fails the check without a status message; all other failures
                // below set one.
                return bOK;
            }

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                int iCount = 0, iMin = 0, iMax = 0;

                iCount = udsIndoor.Rows.Count;

                if (int.TryParse(ds.Tables[0].Rows[0]["minIndoorCnt"].ToString(), out iMin) &&
                    int.TryParse(ds.Tables[0].Rows[0]["maxIndoorCnt"].ToString(), out iMax))
                {
                    // Inclusive on both ends. For example, with min 2 and max 16, a count of 1
                    // gives message 30134 with 2, a count of 17 gives 30135 with 16, and a count
                    // from 2 to 16 passes.
                    if (iCount >= iMin && iCount <= iMax)
                        bOK = true;
                    else if (iCount < iMin)
                        SetStatusLabel(String.Format(LocalStrings.GetLocalString(30134), iMin));
                    else
                        SetStatusLabel(String.Format(LocalStrings.GetLocalString(30135), iMax));
                    
                    return bOK;
                }
            }

            // Reached when there is no row, or either limit does not parse as an integer; the
            // check fails with the generic message 30136.
            SetStatusLabel(LocalStrings.GetLocalString(30136));

            return bOK;
        }

        /// <summary>
        /// Returns true when any indoor element under any outdoor element in the project's
        /// layout/unitLayout section has an id attribute equal to indoorID.
        /// </summary>
        private bool IsConnected(string indoorID)
        {
            // Requires both the layout and unitLayout elements to exist in XmlHandler.XDocProj;
            // Element returns null otherwise, and the chained call would throw.
            XElement xeProj = XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout").Element(XmlHandler.DvmNameSpace + "unitLayout");
            IEnumerable<XElement> query = xeProj.Descendants(XmlHandler.DvmNameSpace + "outdoor");

            foreach (var xeValue in query)
            {
                foreach (var xeIDU in xeValue.Descendants(XmlHandler.DvmNameSpace + "indoor"))
                {
                    // The comparison is an exact, case-sensitive string match. An indoor element
                    // without an id attribute would make Attribute return null here.
                    if (xeIDU.Attribute("id").Value.ToString() == indoorID)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion

        #region Investigate UI

        /// <summary>
        /// 현재 실내기의 냉난방 가용무를 판별하는 부분입니다.
        /// isOk컬럼에 연산된 값을 삽입 시킵니다.
        /// </summary>
        private void MarkUsableIndoors(bool bAllNG)
        {
            // When bAllNG is set, every grid row is marked unusable and neither combo box is read.
            if (bAllNG) //reset(false)
            {
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow gridRow in ugrdIndoors.Rows)
                    gridRow.Cells["isOk"].Value = false;
            }
            else
            {
                foreach (Infragistics.Win.UltraWinGrid.UltraGridRow gridRow in ugrdIndoors.Rows)
                {
                    if (gridRow.GetCellValue("outdoorClass1BCD").ToString() == cmbClass1.SelectedValue.ToString())
                    {
                        string coolingCpct, heatingCpct, hvacType;

                        coolingCpct = gridRow.Cells["oriCoolingCpct"].Value.ToString();
                        heatingCpct = gridRow.Cells["oriHeatingCpct"].Value.ToString();
                        hvacType = cmbHvac.SelectedValue.ToString();

                        // Codes "01" and "02" apply the same rule: hydro rows (isHydro "1") need a
                        // heating capacity and other rows need a cooling capacity. Code "03" needs
                        // a cooling capacity whatever the isHydro value. Any other code marks the
                        // row false. For example, under "01" a hydro row with heating "" and
                        // cooling "5.6" is false.
                        switch (hvacType)
                        {
                            case "01" : 
                                if (gridRow.GetCellValue("isHydro").ToString() == "1")
                                {
                                    if (!String.IsNullOrEmpty(heatingCpct))
                                        gridRow.Cells["isOk"].Value = true;
                                    else
                                        gridRow.Cells["isOk"].Value = false;
                                }
                                else
                                {
                                    if (!String.IsNullOrEmpty(coolingCpct))
                                        gridRow.Cells["isOk"].Value = true;
                                    else
                                        gridRow.Cells["isOk"].Value = false;
                                }
                                break;
                            case "02":
                                if (gridRow.GetCellValue("isHydro").ToString() == "1")
                                {
                                    if (!String.IsNullOrEmpty(heatingCpct))
                                        gridRow.Cells["isOk"].Value = true;
                                    else
                                        gridRow.Cells["isOk"].Value = false;
                                }
                                else
                                {
                                    if (!String.IsNullOrEmpty(coolingCpct))
                                        gridRow.Cells["isOk"].Value = true;
                                    else
                                        gridRow.Cells["isOk"].Value = false;
                                }
                                break;
                            case "03":
                                if (!String.IsNullOrEmpty(coolingCpct))
                                    gridRow.Cells["isOk"].Value = true;
                                else
                                    gridRow.Cells["isOk"].Value = false;
                                break;
                            default :
                                gridRow.Cells["isOk"].Value = false;
                                break;
                        }
                    }
                    else
                        gridRow.Cells["isOk"].Value = false;
                }
            }
        }

        private void SetStatusLabel(string message)
        {
            lblStatus.Text = message;
        }

        private void ClearStatusLabel()
        {
            lblStatus.Text = "";
        }

        /// <summary>
        /// In HydroMode MIXED with chkHySimops unchecked, the combined and hydro ratios together
        /// must reach 50. The minimum is raised by the shortfall; otherwise it drops back to 1.
        /// </summary>
        private void numCombRatio_ValueChanged(object sender, EventArgs e)
        {
            if (HydroMode == HydroMixMode.MIXED && !chkHySimops.Checked)
            {
                if (numCombRatio.Value + numHydroRatio.Value < 50)
                {
                    // The new minimum is the current value plus the shortfall. For example, comb
                    // 30 and hydro 10 sum to 40, 10 short of 50, so Minimum becomes 40; together
                    // with hydro 10 that is exactly 50. NumericUpDown raises Value to a Minimum
                    // set above it.
                    numCombRatio.Minimum = numCombRatio.Value + (50 - (numCombRatio.Value + numHydroRatio.Value));
                }
                else
                {
                    numCombRatio.Minimum = 1;
                }
            }

            // Runs in every mode, so each change of the combined ratio reloads the model list when
            // the range allows it.
            CalcCombination();
        }

        /// <summary>
        /// Enables chkApplyHA only when the selected row of cmbClass3's table has a baseCD among
        /// the three codes in outClass. Every other case both unchecks and disables it, so a hidden
        /// checked state cannot survive a class change.
        /// </summary>
        private void UpdateHighAmbientOption()
        {
            if (cmbClass3.DataSource != null)
            {
                int iOutClassIndex = cmbClass3.SelectedIndex;
                string[] outClass = new string[] { "17", "43", "60" };

                if (iOutClassIndex < 0)
                {
                    chkApplyHA.Checked = false;
                    chkApplyHA.Enabled = false;
                    return;
                }

                string chkClass = string.Empty;
                // Assumes cmbClass3 is bound to a DataTable whose row order matches the combo's
                // indices, so SelectedIndex can address the row directly.
                DataTable dt = (DataTable)cmbClass3.DataSource;
                if (iOutClassIndex >= 0)
                {
                    chkClass = dt.Rows[iOutClassIndex]["baseCD"].ToString();

                    if (outClass.Contains(chkClass))
                    {
                        chkApplyHA.Enabled = true;
                    }
                    else
                    {
                        chkApplyHA.Checked = false;
                        chkApplyHA.Enabled = false;
                    }
                }
            }
            else
            {
                chkApplyHA.Checked = false;
                chkApplyHA.Enabled = false;
            }
        }

        /// <summary>
        /// Enables chkOpr5 only when both combos are bound and selected, cmbClass2's value is
        /// "0110" or "0111", and cmbHvac's value is "02". The checkbox's checked state is never
        /// changed here.
        /// </summary>
        private void ActivateOprCpct5()
        {
            bool bEnabled = false;

            if (cmbClass2.DataSource != null && cmbHvac.DataSource != null)
            {
                // Bound combos with no selection disable the option rather than calling ToString
                // on a null value.
                if (cmbClass2.SelectedValue == null || cmbHvac.SelectedValue == null)
                {
                    chkOpr5.Enabled = bEnabled;
                    return;
                }

                string outDiv2 = cmbClass2.SelectedValue.ToString();

                if (String.Compare(outDiv2, "0110") == 0 || String.Compare(outDiv2, "0111") == 0)
                {
                    string hvacType = cmbHvac.SelectedValue.ToString();

                    if (String.Compare(hvacType, "02") == 0)
                    {
                        bEnabled = true;
                    }
                }
            }
            chkOpr5.Enabled = bEnabled;
        }

        private void chkApplyHA_CheckStateChanged(object sender, EventArgs e)
        {
            CalcCombination();
        }

        /// <summary>
        /// Reloads the matching outdoor models and rechecks DOAS connections only when the combined
        /// ratio is non-zero and its range is not collapsed. LoadCombinationLimit passes through
        /// Value 0 and Minimum equal to Maximum while it resets the control, and this guard skips
        /// those states.
        /// </summary>
        private void CalcCombination()
        {
            if (numCombRatio.Value != 0 && numCombRatio.Minimum != numCombRatio.Maximum)
            {
                LoadAppropriateModels();

                CheckDOASConnection();
            }

            // When no outdoor model remains in the grid, the spec browser is blanked so it does
            // not keep describing a unit that is no longer listed.
            if (ugrdOutdoors.Rows.Count <= 0)
            {
                DisplayHtml(null, true);
            }
        }

        /// <summary>
        /// Same flow as CalcCombination, but the guard is on numHydroRatio's value and range.
        /// </summary>
        private void CalcCombinationHydro()
        {
            if (numHydroRatio.Value != 0 && numHydroRatio.Minimum != numHydroRatio.Maximum)
            {
                LoadAppropriateModels();

                CheckDOASConnection();
            }

            if (ugrdOutdoors.Rows.Count <= 0)
            {
                DisplayHtml(null, true);
            }
        }

        /// <summary>
        /// Sets which ratio spinners and the chkHySimops box can be used for the current HydroMode.
        /// A mode not listed in the switch leaves every control as it was.
        /// </summary>
        private void EnableCombinations()
        {
            switch (HydroMode)
            {
                case HydroMixMode.ALL_GENERAL_IDU :
                    // All-general units: chkHySimops is locked checked and only the combined ratio
                    // is editable, unless a DOAS selection is active, which locks both ratios.
                    if (!IsDOASSelection)
                    {
                        chkHySimops.Enabled = false;
                        chkHySimops.Checked = true;
                        numCombRatio.Enabled = true;
                        numHydroRatio.Enabled = false;
                    }
                    else
                    { //const
                        chkHySimops.Enabled = false;
                        chkHySimops.Checked = true;
                        numCombRatio.Enabled = false;
                        numHydroRatio.Enabled = false;
                    }
                    break;
                case HydroMixMode.MIXED:
                    // Hydro limits are reloaded before the controls change, so the spinners
                    // already hold their new ranges when they are enabled.
                    LoadHydroCombinationLimit(false);
                    if (cmbHvac.SelectedValue != null)
                    {
                        // With _bEHSHydroSelection set, chkHySimops is forced unchecked and locked
                        // and both ratios become editable. Otherwise simultaneous operation is
                        // checked but still user-selectable, and only the combined ratio is
                        // editable.
                        if (!_bEHSHydroSelection)
                        {
                            chkHySimops.Enabled = true;
                            chkHySimops.Checked = true;
                            numCombRatio.Enabled = true;
                            numHydroRatio.Enabled = false;
                        }
                        else
                        {
                            chkHySimops.Enabled = false;
                            chkHySimops.Checked = false;
                            numCombRatio.Enabled = true;
                            numHydroRatio.Enabled = true;
                        }
                    }
                    else
                    {
                        chkHySimops.Enabled = true;
                        chkHySimops.Checked = true;
                        numCombRatio.Enabled = true;
                        numHydroRatio.Enabled = false;
                    }
                    break;
                case HydroMixMode.ALL_HYDRO_UNIT :
                    LoadHydroCombinationLimit(false);
                    chkHySimops.Enabled = false;
                    chkHySimops.Checked = true;
                    numCombRatio.Enabled = true;
                    numHydroRatio.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// When chkHySimops is checked, only the combined ratio applies, so the hydro spinner is
        /// disabled and the combined range is reloaded. When it is unchecked, the hydro spinner is
        /// enabled and the hydro range is loaded. Either way the model list and DOAS check are then
        /// refreshed.
        /// </summary>
        private void chkHydroDrive_CheckedChanged(object sender, EventArgs e)
        {
            if (chkHySimops.Checked)
            {
                numHydroRatio.Enabled = false;
                LoadCombinationLimit();
            }
            else
            {
                numHydroRatio.Enabled = true;
                LoadHydroCombinationLimit(false);
            }

            // Called directly, not through CalcCombination, so the models reload even when the
            // ratio guard there would skip it.
            LoadAppropriateModels();

            CheckDOASConnection();
        }
        #endregion

        #region Load DCS Data
        /// <summary>
        /// Sets numCombRatio's range and starting value. The range is a fixed 50 to 100 in MIXED
        /// mode without simultaneous operation; otherwise it comes from the volume limits of
        /// outdoor models matching the three combo selections and the user's nation. Any exception
        /// is shown in a message box instead of being thrown.
        /// </summary>
        private void LoadCombinationLimit()
        {
            try
            {
                decimal limitMin = 0, limitMax = 0;

                // Takes the widest volume range over matching models: the smallest volLower and
                // the largest volUpper. Models with saleStateBCD '01' are excluded, and a model
                // must appear in DepartNation with equipTypeBCD '02' for Globals.MyNationID.
                string strQuery = String.Format(@"Select MAX(volUpper) As volumeUpper,MIN(volLower) As volumeLower From OutdoorDVM Where outdoorClass2BCD='{0}'
                                  And hvacTypeBCD='{1}' And outdoorClass3BCD='{2}' And saleStateBCD <> '01' And outdoorID in (Select equipID From DepartNation Where equipTypeBCD='02' And 
                                  nationID = {3});", cmbClass2.SelectedValue, cmbHvac.SelectedValue, cmbClass3.SelectedValue, Globals.MyNationID);
                DataSet ds = null;
                try
                {
                    Globals.DBHandler.Command.Parameters.Clear();
                    ds = Globals.DBHandler.GetDataSet(strQuery);
                }
                catch (Exception ex)
                {
                    // A query failure returns before numCombRatio is touched, so the previous
                    // range and value stay in place.
                    return;
                }

                // Zeroing all three first clears the previous range, so the new limits are applied
                // from a known state. Each change passes through Value 0, which CalcCombination's
                // guard ignores.
                numCombRatio.Minimum = 0;
                numCombRatio.Value = 0;
                numCombRatio.Maximum = 0;

                if (HydroMode == HydroMixMode.MIXED && !chkHySimops.Checked)
                {
                    // Fixed range in MIXED mode without simultaneous operation; the query result
                    // is not used in this branch.
                    limitMin = 50;
                    limitMax = 100;
                }
                else
                {
                    // The first row is read only when the DataSet has a table with at least one
                    // row; otherwise both limits stay 0.
                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        int iMin = 0, iMax = 0;
                        
                        // The aggregate query returns one row even when no model matches, with
                        // NULL values that become "" and fail to parse. Both limits then stay 0,
                        // which collapses the range. The upper limit is read only when the lower
                        // one parsed.
                        if (int.TryParse(ds.Tables[0].Rows[0]["volumeLower"].ToString(), out iMin))
                        {
                            limitMin = iMin;
                            
                            if (int.TryParse(ds.Tables[0].Rows[0]["volumeUpper"].ToString(), out iMax))
                            {
                                limitMax = iMax;
                            }
                        }
                    }
                }

                numCombRatio.Minimum = limitMin;
                numCombRatio.Maximum = limitMax;
                // Moves in steps of 10 from the starting value set below.
                numCombRatio.Increment = 10;

                // Starts at 100 whenever the range reaches it, otherwise at the maximum. For
                // example, range 50 to 130 starts at 100, and range 80 to 90 starts at 90.
                if (limitMax >= 100)
                    numCombRatio.Value = 100;
                else
                    numCombRatio.Value = limitMax;
            }
            catch (Exception ex)
            {
                // Shows the message and stack trace to the user; numCombRatio may be left partly
                // reset if the failure came after the zeroing above.
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace);
            }
        }
        #endregion
    }


}
