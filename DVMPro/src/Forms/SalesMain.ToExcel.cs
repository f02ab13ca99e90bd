/*
 * Exports the equipment list to files in a folder the user picks, and closes two toolbar popups.
 * OnToExcelClick first checks that export is allowed, then builds a base file name from the
 * project name in the project XML, with characters that are invalid in paths removed. It then asks
 * for a folder and writes an .xlsx file and/or two .csv variants, according to flags on
 * equipListType. IsChillerExist searches the space layout for chiller elements at any depth.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DVMPro.Data;
using DVMPro.Resources;

namespace DVMPro.Forms
{
    public partial class SalesMain : Form
    {
        /// <summary>
        /// 현재 등록된 Chiller가 있는지 확인.
        /// </summary>
        /// <returns></returns>
        private bool IsChillerExist()
        {
            //Element:layout 하위에 있는 Chiller Element 검색.
            XElement xe = XmlHandler.GetElementOfSpaceLayout();
            // Descendants searches every depth under the layout element, and the name must carry
            // the DVM namespace to match.
            var chiller = xe.Descendants(XmlHandler.DvmNameSpace + "chiller");

            // Any single match is enough to return true.
            if (chiller.Count() > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 기자재리스트 Excel로 내보내기 수행하는 함수.
        /// </summary>
        private void OnToExcelClick()
        {
            if (!IsAvliableToExport())
            {
                MessageBox.Show(LocalStrings.GetLocalString(30175));
                return;
            }

            //Excel 파일 이름을 프로젝트 이름으로 설정.
            XElement xeInfo = XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "information");
            // The raw element value goes through entity conversion before it is used as a file
            // name.
            string projectName = XmlHandler.ConvertXmlEntities(xeInfo.Element(XmlHandler.DvmNameSpace + "projectName").Value, true);
            if (string.IsNullOrEmpty(projectName))
            {
                projectName = "EquipmentList";
            }
            else
            {
                //file path에서 사용할 수 없는 글자 제거.
                string invalid = new string(System.IO.Path.GetInvalidFileNameChars()) + new string(System.IO.Path.GetInvalidPathChars());
                // Escape keeps characters such as backslash literal inside the character class, so
                // "A/B:C" becomes "ABC".
                System.Text.RegularExpressions.Regex removeInvalidChars = new System.Text.RegularExpressions.Regex(string.Format("[{0}]", System.Text.RegularExpressions.Regex.Escape(invalid)));

                // The emptiness check ran before this step, so a name made only of invalid
                // characters stays empty here.
                projectName = removeInvalidChars.Replace(projectName, "");
            }

            using (FolderBrowserDialog folderSelect = new FolderBrowserDialog())
            {
                DialogResult result = folderSelect.ShowDialog();

                // Cancelling, or confirming without a selection, ends the method without writing
                // files or showing a message.
                if (result != DialogResult.OK || string.IsNullOrEmpty(folderSelect.SelectedPath))
                {
                    return;
                }

                // This base path has no extension, and each export adds its own suffix:
                // "C:\Out\Proj" yields "Proj.xlsx", "Proj (Dot).csv" and "Proj (Comma).csv".
                string path = string.Format(@"{0}\{1}", folderSelect.SelectedPath, projectName);

                try
                {
                    // The three flags are checked independently, so any combination can be
                    // exported, including none.
                    if (equipListType.IsExportingExcel)
                    {
                        OnExportPriceExcel(string.Format("{0}{1}", path, ".xlsx"));
                    }

                    if (equipListType.IsExportingCSVDot)
                    {
                        // The true here and the false below go with the (Dot) and (Comma) file
                        // name suffixes.
                        OnExportPriceCSV(string.Format("{0} (Dot){1}", path, ".csv"), true);
                    }

                    if (equipListType.IsExportingCSVComma)
                    {
                        OnExportPriceCSV(string.Format("{0} (Comma){1}", path, ".csv"), false);
                    }
                }
                catch (System.IO.IOException)
                {
                    // An IOException from any export skips the exports after it and replaces the
                    // completion message.
                    MessageBox.Show(LocalStrings.GetLocalString(30407));
                    return;
                }

                MessageBox.Show(LocalStrings.GetLocalString(30171));
            }
        }

        #region ToExcel PopupControl Close

        /// <summary>
        /// 단위 접두어 설정의 PopupControl을 닫아준다.
        /// </summary>
        public void InvokeCloseUnitPrefix()
        {
            // The cast gives null if the tool has another type, and the null check then makes this
            // call do nothing.
            var tool = ultraToolbarsManager1.Tools["UnitPrefix"] as Infragistics.Win.UltraWinToolbars.PopupControlContainerTool;

            if (tool != null)
            {
                tool.ClosePopup();
            }
        }

        /// <summary>
        /// Excel로 내보내기의 PopupControl을 닫아준다.
        /// </summary>
        public void InvokeCloseToExcel()
        {
            // This uses the same lookup and null guard as InvokeCloseUnitPrefix, for the "ToExcel"
            // tool.
            var tool = ultraToolbarsManager1.Tools["ToExcel"] as Infragistics.Win.UltraWinToolbars.PopupControlContainerTool;

            if (tool != null)
            {
                tool.ClosePopup();
            }
        }

        #endregion
    }
}
