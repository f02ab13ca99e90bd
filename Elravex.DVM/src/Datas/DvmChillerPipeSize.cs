/*
 * Holds a pipe size record with a sequence number and a size string, and derives a whole number
 * from the leading digits of that string.
 */
using System;
using System.Linq;
using System.Text;

namespace Elravex.DVM.Datas
{
    public class DvmChillerPipeSize : DvmData
    {
        #region Members
        private int m_seq;
        private string m_size;
        #endregion

        #region Properties
        [DvmProperty(Tag = "seq")]
        public int seq
        {
            get { return m_seq; }
            set { m_seq = value; }
        }
        [DvmProperty(Tag = "size")]
        public string size
        {
            get { return m_size; }
            set { m_size = value; }
        }
        /// <summary>
        /// Computed on every read, with no caching.
        /// </summary>
        public int SizeNum
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                // The size string must not be null, because its Length is read before any check.
                for (int i = 0; i < this.size.Length; i++)
                {
                    // Stops at the first non-digit, so "25A" gives "25", while "A25" gives an
                    // empty run.
                    if (Char.IsDigit((this.size[i])))
                        sb.Append(this.size[i]);
                    else
                        break;
                }

                // An empty run, from a leading non-digit or an empty string, gives 0 rather than
                // failing in int.Parse.
                if (sb.Length == 0)
                    return 0;

                // A digit run too long for an int, such as eleven digits, makes int.Parse throw
                // OverflowException.
                return int.Parse(sb.ToString());
            }
        }
        #endregion
    }
}
