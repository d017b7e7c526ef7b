/*
 * Builds a topmost, centered, fixed-size window whose only content is the given message, centered
 * in a label that fills the client area; it has no control box and no buttons, so the code that
 * shows it has to close it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IXRIRIO.SIT
{
	/// <summary>
	/// shows a message while the installer waits for a process
	/// </summary>
	public class CWaitingForm : Form
	{
		public CWaitingForm(string a_strMessage)
		{
			Label labelMessage = new Label();
			labelMessage.Dock = DockStyle.Fill;
			labelMessage.TextAlign = ContentAlignment.MiddleCenter;
			labelMessage.Text = a_strMessage;
			Controls.Add(labelMessage);

			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(320, 80);
			TopMost = true;
		}
	}
}
