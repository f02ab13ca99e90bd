using System.Windows.Forms;

namespace DVMChillerReport
{
    /// <summary>
    /// Shows the report's messages to the user.
    /// </summary>
    public static class MsgManager
    {
        public static void MsgError(string msg)
        {
            MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
