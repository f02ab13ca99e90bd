/*
 * Loads one language's UI strings from the SQLite language database and applies them to plain
 * strings, control trees, grids and HTML. LanguageCode must be set before any lookup, because
 * setting it fills the shared table that every GetLocalString call reads. Each lookup passes
 * through ConvertUnitString, which swaps placeholders such as %kW% for the current unit labels
 * from Units. LocalizeControlText walks a control tree recursively, treating numeric Tag values as
 * keys and passing grids to LocalizeGrid. LocalizeHtml replaces markers made of @$ and five
 * digits.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;

namespace DVMPro.Resources
{
    static class LocalStrings
    {
        /// <summary>
        /// LanguageCode accepts only these codes; any other value falls back to "02".
        /// </summary>
        public static string[] UsableLanguages = new string[] { "01", "02", "03", "04", "05", "06", "08", "09", "11", "12" };

        /// <summary>
        /// Stays null until LanguageCode is first set, so any GetLocalString call before then
        /// throws a NullReferenceException.
        /// </summary>
        static DataTable _dtStrings = null;
        static string _languageCode = null;

        public static DataTable StringsTalble { get { return _dtStrings; } }

        public static string LanguageCode
        {
            get { return _languageCode; }
            set
            {
                if (UsableLanguages.Contains(value))
                    _languageCode = value;
                else
                    _languageCode = "02";   // Default

                // The code goes straight into the query text, and by this point it is always one
                // of UsableLanguages or the default.
                string strQuery = string.Format("select key, string from LocalStrings where langBCD = '{0}'", _languageCode);

                // The path is built from the executable folder, so the DB folder with Language.db3
                // must sit beside the program.
                EldeDex.Data.SQLite langDB = new EldeDex.Data.SQLite(string.Format(@"Data Source={0}\DB\Language.db3; Version=3;", Application.StartupPath));
                _dtStrings = langDB.GetDataSet(strQuery).Tables[0];
            }
        }

        public static string GetLocalString(int key)
        {
            // Uses the first row whose key matches, so a duplicate key resolves to that first row;
            // a missing key gives an empty array, and indexing [0] then throws
            // IndexOutOfRangeException.
            return ConvertUnitString(_dtStrings.Select(string.Format("key = {0}", key))[0]["string"].ToString());
        }

        public static string GetLocalString(StringKey key)
        {
            return GetLocalString((int)key);
        }


        public static void LocalizeGrid(Infragistics.Win.UltraWinGrid.UltraGrid grid)
        {
            foreach (Infragistics.Win.UltraWinGrid.UltraGridBand band in grid.DisplayLayout.Bands)
            {
                foreach (Infragistics.Win.UltraWinGrid.UltraGridGroup group in band.Groups)
                {
                    if (group.Header.Tag != null)
                    {
                        // Group tags are cast straight to int, so a group tag that isn't a boxed
                        // int throws here.
                        group.Header.Caption = GetLocalString((int)group.Header.Tag);
                    }
                }

                foreach (Infragistics.Win.UltraWinGrid.UltraGridColumn column in band.Columns)
                {
                    if (column.Header.Tag != null)
                    {
                        // The three placeholder strings set the current unit label as the caption.
                        // A non-string tag becomes null under the as cast and goes to the default
                        // branch.
                        switch (column.Header.Tag as string)
                        {
                            case "%flowRate%":
                                column.Header.Caption = UserControls.Units.FlowRateString;
                                break;
                            case "%pressure%":
                                column.Header.Caption = UserControls.Units.PressUnitString;
                                break;
                            case "%temp%":
                                column.Header.Caption = UserControls.Units.TempUnitString;
                                break;
                            default:
                                {
                                    // Here the tag must be a boxed int, and any other string tag
                                    // throws InvalidCastException.
                                    int key = (int)column.Header.Tag;
                                    column.Header.Caption = GetLocalString(key);

                                    switch (key)
                                    {
                                        // Besides the caption, these two keys also take the
                                        // capacity number format from Units.
                                        case 30419:
                                        case 30420:
                                            column.Format = UserControls.Units.CapacityFormat;
                                            break;
                                    }
                                }
                                break; 
                        }
                    }
                }
            }
        }

        private static string ConvertUnitString(string value)
        {
            // Each placeholder is replaced by its current unit label, so "Capacity (%kW%)" becomes
            // "Capacity (" plus CapacityUnitString plus ")". No placeholder occurs inside another
            // one, so the order of the Replace calls doesn't change the result.
            return value.Replace("%kW%", UserControls.Units.CapacityUnitString)
                .Replace("%C%", UserControls.Units.TempUnitString)
                .Replace("%m%", UserControls.Units.PipeLenUnitString)
                .Replace("%mm%", UserControls.Units.LengthUnitString)
                .Replace("%cmm%", UserControls.Units.AirVolumeUnitString)
                .Replace("%kg%", UserControls.Units.WeightUnitString)
                .Replace("%@mm%", UserControls.Units.PipeDiaUnitString)
                .Replace("%mmaq%", UserControls.Units.PressUnitString)
                .Replace("%flowRate%", UserControls.Units.FlowRateString);
        }

        public static void LocalizeControlText(Control ctrl)
        {
            int key;
            // Controls with no tag or a non-numeric tag keep their existing text.
            if (ctrl.Tag != null && Int32.TryParse(ctrl.Tag.ToString(), out key))
            {
                ctrl.Text = GetLocalString(key);
            }

            if (ctrl is Infragistics.Win.UltraWinGrid.UltraGrid)
            {
                LocalizeGrid((Infragistics.Win.UltraWinGrid.UltraGrid)ctrl);
            }

            // Recurses into every child, so one call on a form localizes the whole tree, grids
            // included.
            foreach (Control control in ctrl.Controls)
            {
                LocalizeControlText(control);
            }
        }

        public static string LocalizeHtml(string html)
        {
            // A marker is @$ followed by exactly five digits, so "@$30018" is replaced by the
            // string for key 30018.
            string pattern = @"@$";
            int index = html.IndexOf(pattern);
            while (index > -1)
            {
                int key;
                // Fewer than five characters left after a marker makes Substring throw
                // ArgumentOutOfRangeException.
                if (Int32.TryParse(html.Substring(index + pattern.Length, 5), out key))
                {
                    // Replace swaps every copy of this marker at once, and the next search starts
                    // again from the beginning of the updated html.
                    html = html.Replace(html.Substring(index, pattern.Length + 5), GetLocalString(key));
                    index = html.IndexOf(pattern);
                }
                else
                {
                    // A marker not followed by five digits ends the scan, so it and any markers
                    // after it stay in the html.
                    index = -1;
                }
            }

            return html;
        }

        /// <summary>
        /// Named keys for GetLocalString(StringKey); each value is a key row in the LocalStrings
        /// table.
        /// </summary>
        public enum StringKey
        {
            Indoor = 30013,
            Outdoor = 30014,
            Piping = 30015,
            Wiring = 30016,
            SolutionController = 30017,
            New = 30018,
            Open = 30019,
            Save = 30020,
            Information = 30021,
            Space = 30022,
            Reports = 30023,
            Building = 30024,
            Add = 30025,
            Property = 30026,
            AddIndoor = 30027,
            File = 30028,
            Project = 30029,
            Setting = 30030,
            Language = 30031,

            ProjectInfo = 30041,

            DBT = 30056,
            WBT = 30057,
            RHP = 30058,
        }
    }
}
