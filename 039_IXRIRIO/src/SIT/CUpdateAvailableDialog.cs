/*
 * Shows a fixed-size dialog saying that an update for the named program is available, optionally
 * with a clickable web address and a "never check again" box. The constructor builds every control
 * in code and picks German texts only for the language code "deu". It wires two handlers: clicking
 * the link passes the stored address to Process.Start, and closing the form writes
 * NeverCheckAgainUpdate = 1 under the current user's key for the project when the box is checked.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace IXRIRIO.SIT
{
	/// <summary>
	/// tells that an update is available, links the update web page and
	/// remembers "never check again" (HKCU\Software\IXRIRIO AG\SIT\&lt;project&gt;\NeverCheckAgainUpdate)
	/// </summary>
	public class CUpdateAvailableDialog : Form
	{
		/// <summary>
		/// Last part of the registry path Software\IXRIRIO AG\SIT\&lt;project&gt; that is written
		/// when the box is checked on close.
		/// </summary>
		private string		m_strProjectName;
		/// <summary>
		/// Address passed to Process.Start on a link click; a null address hides the link.
		/// </summary>
		private string		m_strWebPage;
		/// <summary>
		/// Created together with the field so that the FormClosed handler can still read its
		/// Checked state after the constructor has returned.
		/// </summary>
		private CheckBox	m_checkBoxNeverAgain = new CheckBox();

		public CUpdateAvailableDialog(string a_strProjectName, string a_strDisplayName, string a_strLanguage, string a_strWebPage, bool a_bAllowNeverAgain)
		{
			m_strProjectName = a_strProjectName;
			m_strWebPage = a_strWebPage;

			string strText = "An update for " + a_strDisplayName + " is available.";
			string strNeverAgain = "Never check again";
			// Only the exact, case-sensitive code "deu" selects German; any other value, null
			// included, keeps the English texts, and the button says "OK" in both cases.
			if (a_strLanguage == "deu")
			{
				strText = "Für " + a_strDisplayName + " ist ein Update verfügbar.";
				strNeverAgain = "Nie wieder prüfen";
			}

			Label labelText = new Label();
			labelText.SetBounds(12, 12, 360, 20);
			labelText.Text = strText;

			LinkLabel linkLabelWebPage = new LinkLabel();
			linkLabelWebPage.SetBounds(12, 40, 360, 20);
			linkLabelWebPage.Text = a_strWebPage;
			// Only null hides the link; an empty string leaves an empty link that is still
			// visible.
			linkLabelWebPage.Visible = (a_strWebPage != null);
			linkLabelWebPage.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabelWebPage_LinkClicked);

			m_checkBoxNeverAgain.Name = "m_checkBoxNeverAgain";
			m_checkBoxNeverAgain.SetBounds(12, 72, 250, 20);
			m_checkBoxNeverAgain.Text = strNeverAgain;
			// While hidden, the box keeps its default unchecked state, so closing the dialog
			// writes nothing to the registry.
			m_checkBoxNeverAgain.Visible = a_bAllowNeverAgain;

			Button buttonOK = new Button();
			buttonOK.SetBounds(297, 70, 75, 23);
			buttonOK.Text = "OK";
			buttonOK.DialogResult = DialogResult.OK;

			Controls.AddRange(new Control[] { labelText, linkLabelWebPage, m_checkBoxNeverAgain, buttonOK });
			AcceptButton = buttonOK;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(384, 105);
			Text = a_strDisplayName;
			// FormClosed fires however the dialog closes (OK, Enter or the title bar button), so
			// the checkbox choice is saved in each of these cases.
			FormClosed += new FormClosedEventHandler(CUpdateAvailableDialog_FormClosed);
		}

		private void linkLabelWebPage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// This handler is reachable only through the visible link, which is shown only when
			// the address is not null, so m_strWebPage is not null here.
			Process.Start(m_strWebPage);
		}

		private void CUpdateAvailableDialog_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (m_checkBoxNeverAgain.Checked)
			{
				// CreateSubKey opens the key, creating it and any missing parents; the int 1 is
				// stored as a DWORD value.
				RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\IXRIRIO AG\SIT\" + m_strProjectName);
				key.SetValue("NeverCheckAgainUpdate", 1);
				key.Close();
			}
		}
	}
}
