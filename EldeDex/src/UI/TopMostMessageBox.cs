using System.Drawing;
using System.Windows.Forms;

namespace EldeDex.UI
{
	/// <summary>
	/// MessageBox를 TopMost형태로 보여주는 기능을 지원합니다.
	/// </summary>
	public static class TopMostMessageBox
	{
		/// <summary>
		/// MessageBox.Show(string)와 동일
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		public static DialogResult Show(string message)
		{
			return TopMostMessageBox.Show(message, string.Empty, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
		}
		/// <summary>
		/// MessageBox.Show(string, string)와 동일
		/// </summary>
		/// <param name="message"></param>
		/// <param name="title"></param>
		/// <returns></returns>
		public static DialogResult Show(string message, string title)
		{
			return TopMostMessageBox.Show(message, title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
		}
		/// <summary>
		/// MessageBox.Show(string, string, MessageBoxButtons)와 동일
		/// </summary>
		/// <param name="message"></param>
		/// <param name="title"></param>
		/// <param name="buttons"></param>
		/// <returns></returns>
		public static DialogResult Show(string message, string title, System.Windows.Forms.MessageBoxButtons buttons)
		{
			return TopMostMessageBox.Show(message, title, buttons, System.Windows.Forms.MessageBoxIcon.None);
		}
		/// <summary>
		/// MessageBox.Show(string, string, MessageBoxButtons, MessageBoxIcon)와 동일
		/// </summary>
		/// <param name="message"></param>
		/// <param name="title"></param>
		/// <param name="buttons"></param>
		/// <param name="icon"></param>
		/// <returns></returns>
		public static DialogResult Show(string message, string title, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon)
		{
			// This hidden form exists only as a top-most owner, which keeps the message box above
			// other windows.
			Form form = new Form();
			
			// At 1x1 pixels and placed from the virtual screen bounds plus 10, the owner form
			// stays out of the user's way.
			form.Size = new Size(1, 1);
			form.StartPosition = FormStartPosition.Manual;
			Rectangle rect = SystemInformation.VirtualScreen;
			form.Location = new Point(rect.Bottom + 10, rect.Right + 10);
			form.Show();
			form.Focus();
			form.BringToFront();
			// TopMost is set after Show so that the window handle already exists when it is
			// raised.
			form.TopMost = true;

			DialogResult dialogResult = MessageBox.Show(form, message, title, buttons, icon);

			// The owner is disposed only after the modal box returns, so it lives exactly as long
			// as the dialog.
			form.Dispose();

			return dialogResult;
		}
	}
}
