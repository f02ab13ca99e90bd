/*
 * Shows a standard message box owned by a 1×1 topmost form, so the dialog opens above other
 * windows. The shorter overloads fill in an empty title, OK button and no icon, then pass down to
 * the four-argument version, which builds the owner, shows the box and disposes the owner.
 */
namespace Updater.UI
{
    public static class TopMostMessageBox
    {
        public static System.Windows.Forms.DialogResult Show(string message)
        {
            return Show(message, string.Empty, System.Windows.Forms.MessageBoxButtons.OK);
        }

        public static System.Windows.Forms.DialogResult Show(string message, string title)
        {
            return Show(message, title, System.Windows.Forms.MessageBoxButtons.OK);
        }

        public static System.Windows.Forms.DialogResult Show(string message, string title, System.Windows.Forms.MessageBoxButtons buttons)
        {
            return Show(message, title, buttons, System.Windows.Forms.MessageBoxIcon.None);
        }

        public static System.Windows.Forms.DialogResult Show(string message, string title, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon)
        {
            var topMostForm = new System.Windows.Forms.Form()
            {
                Size = new System.Drawing.Size(1, 1),
                StartPosition = System.Windows.Forms.FormStartPosition.Manual
            };

            var rect = System.Windows.Forms.SystemInformation.VirtualScreen;
            topMostForm.Location = new System.Drawing.Point(rect.Bottom + 10, rect.Right + 10);
            topMostForm.Show();
            topMostForm.Focus();
            topMostForm.BringToFront();
            // TopMost is set once the owner has been shown, focused and brought forward; the modal
            // box then takes this form as its owner.
            topMostForm.TopMost = true;

            var result = System.Windows.Forms.MessageBox.Show(topMostForm, message, title, buttons, icon);
            // The owner is disposed as soon as the modal box returns, so each call creates and
            // releases its own form.
            topMostForm.Dispose();
            return result;
        }
    }
}
