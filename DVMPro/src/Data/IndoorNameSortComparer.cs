/*
 * Orders two grid cells numerically by the run of digits that ends each cell's text, so "Room3"
 * sorts before "Room12". A database null counts as 0, and any failure to read or convert either
 * value makes the pair compare as equal.
 */
namespace DVMPro.Data
{
    using System;
    using System.Collections;
    using Infragistics.Win.UltraWinGrid;

    internal class IndoorNameSortComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            long num;
            long num2;
            try
            {
                char ch;
                UltraGridCell cell = (UltraGridCell)x;
                UltraGridCell cell2 = (UltraGridCell)y;
                string number1_Str = (cell.Value is DBNull) ? "0" : cell.Value.ToString();
                string number2_Str = (cell2.Value is DBNull) ? "0" : cell2.Value.ToString();
                // These stay -1 unless the text ends in a digit; the backward scan moves the index
                // left while characters are digits, so "Room12" yields start 4.
                int start = -1;
                int num3 = -1;
                if (!string.IsNullOrEmpty(number1_Str))
                {
                    for (int i = number1_Str.Length - 1; i >= 0; i--)
                    {
                        ch = number1_Str[i];
                        if ((ch < '0') || (ch > '9'))
                        {
                            break;
                        }
                        start = i;
                    }
                }
                if (!string.IsNullOrEmpty(number2_Str))
                {
                    for (int j = number2_Str.Length - 1; j >= 0; j--)
                    {
                        ch = number2_Str[j];
                        if ((ch < '0') || (ch > '9'))
                        {
                            break;
                        }
                        num3 = j;
                    }
                }
                // With no trailing digits the whole text is kept, so a value like "Room" fails
                // conversion below and reaches the catch.
                if (start != -1)
                {
                    number1_Str = number1_Str.Substring(start, number1_Str.Length - start);
                }
                if (num3 != -1)
                {
                    number2_Str = number2_Str.Substring(num3, number2_Str.Length - num3);
                }
                // A leading minus sign stops the scan, so "-5" reads as 5; values beyond the Int32
                // range throw and compare as equal.
                num = Convert.ToInt32(number1_Str);
                num2 = Convert.ToInt32(number2_Str);
            }
            catch (Exception)
            {
                return 0;
            }
            if (num > num2)
                return 1;
            if (num < num2)
                return -1;
            return 0;
        }
    }
}
