/*
 * Shows the current connection, communication and device settings of the SSP module, one row
 * each. CMonitorThread calls the set methods whenever the settings change; the window only shows
 * them.
 */
using System.Windows.Forms;

namespace IXRIRIO.SSPSCM_CS
{
	public class CSSPSettings : System.Windows.Forms.Form
	{
		/// <summary>
		/// Two columns: the setting name and its current value as text, which the set methods
		/// overwrite.
		/// </summary>
		private System.Windows.Forms.ListView m_ctrlSettingsListView;

		/// <summary>
		/// The order of these names fixes the row index each set method writes to, from 0 for
		/// "Verbindung" to 17 for "Wiederholungen Verbindungstest"; inserting or removing a name
		/// shifts the rows the setters write to.
		/// </summary>
		private static readonly string[] NAMES = {
			"Verbindung", "Verbunden", "Baudrate", "Timeout", "Wiederholungen", "Busy-Wiederholungen",
			"Busy-Wartezeit", "Befehlspause", "Datenbank", "Gerätetyp", "Adressierung", "Sprache",
			"Neu öffnen", "Wartezeit nach Öffnen", "Geladene Version", "Benötigte Version",
			"Schreib-Timeout", "Wiederholungen Verbindungstest"};

		public CSSPSettings()
		{
			m_ctrlSettingsListView = new System.Windows.Forms.ListView();
			SuspendLayout();
			m_ctrlSettingsListView.Columns.Add("Einstellung", 160, HorizontalAlignment.Left);
			m_ctrlSettingsListView.Columns.Add("Wert", 140, HorizontalAlignment.Left);
			m_ctrlSettingsListView.Dock = System.Windows.Forms.DockStyle.Fill;
			m_ctrlSettingsListView.FullRowSelect = true;
			m_ctrlSettingsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			m_ctrlSettingsListView.Name = "m_ctrlSettingsListView";
			m_ctrlSettingsListView.View = System.Windows.Forms.View.Details;
			// Adds one row per name with an empty value column, so every setter index from 0 to 17
			// exists before the first value arrives.
			foreach (string strName in NAMES)
				m_ctrlSettingsListView.Items.Add(new ListViewItem(new string[] { strName, "" }));
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(304, 400);
			Controls.Add(m_ctrlSettingsListView);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			Name = "CSSPSettings";
			Text = "Einstellungen";
			ResumeLayout(false);
		}

		private void setValue(int a_nRow, string a_strValue)
		{
			// Overwrites only the value column of the row; an index outside 0 to 17 makes the
			// ListView item indexer throw.
			m_ctrlSettingsListView.Items[a_nRow].SubItems[1].Text = a_strValue;
		}

		public void setConnection(string a_strConnection) { setValue(0, a_strConnection); }
		/// <summary>
		/// Booleans are shown as "Ja" or "Nein".
		/// </summary>
		public void setConnectionState(bool a_bConnected) { setValue(1, a_bConnected ? "Ja" : "Nein"); }
		public void setBaud(int a_nBaud) { setValue(2, a_nBaud.ToString()); }
		/// <summary>
		/// Times get an " ms" suffix, e.g. 500 becomes "500 ms".
		/// </summary>
		public void setTimeout(int a_nTimeout) { setValue(3, a_nTimeout + " ms"); }
		public void setRetries(int a_nRetries) { setValue(4, a_nRetries.ToString()); }
		public void setBusyRetries(int a_nRetries) { setValue(5, a_nRetries.ToString()); }
		public void setBusyWait(int a_nWait) { setValue(6, a_nWait + " ms"); }
		public void setManualCommandDelay(int a_nDelay) { setValue(7, a_nDelay + " ms"); }
		public void setDatabase(string a_strDatabase) { setValue(8, a_strDatabase); }
		/// <summary>
		/// The device type is shown as a plain decimal number.
		/// </summary>
		public void setDeviceType(ushort a_nType) { setValue(9, a_nType.ToString()); }
		/// <summary>
		/// The serial number is cast to int before formatting, so values above int.MaxValue are
		/// shown as negative numbers, e.g. 0xFFFFFFFF is shown as "-1".
		/// </summary>
		public void setAddressing(uint a_nSerialNr) { setValue(10, ((int)a_nSerialNr).ToString()); }
		public void setLanguage(string a_strLanguage) { setValue(11, a_strLanguage); }
		public void setReopen(bool a_bReopen) { setValue(12, a_bReopen ? "Ja" : "Nein"); }
		public void setOpenWaitTime(uint a_nTime) { setValue(13, a_nTime + " ms"); }
		public void setLoadedVersion(int a_nVersion) { setValue(14, a_nVersion.ToString()); }
		public void setRequiredVersion(int a_nVersion) { setValue(15, a_nVersion.ToString()); }
		public void setWriteTimeout(uint a_nTimeout) { setValue(16, a_nTimeout + " ms"); }
		public void setIsDeviceConnectedRetries(int a_nRetries) { setValue(17, a_nRetries.ToString()); }
	}
}
