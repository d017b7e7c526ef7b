/*
 * Keeps a running list of telegrams sent to and received from the device. Each row holds its
 * CMonitorDataset in the Tag and its kind in the image index. The add methods classify incoming
 * data and append rows through addData, which computes the pause from the previous row's text
 * columns. Selecting a row repaints the detail panel, which draws that telegram with its
 * neighbours, and refills the detail list by asking m_SSP which table items the telegram
 * addresses. The context menu clears the list, writes it to a log file through a dialog shown on
 * its own STA thread, or selects the reply with the longest preceding pause.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Drawing.Drawing2D;

namespace IXRIRIO.SSPSCM_CS
{
	/// <summary>
	/// Zusammenfassung für Monitor.
	/// </summary>
	public class CSSPMonitor : System.Windows.Forms.Form
	{
		/// <summary>
		/// Indices into m_ctrlIconImageList that also serve as the row kind. Painting, details,
		/// saving and the max search all switch on ListViewItem.ImageIndex, so changing a value
		/// means the image order must change with it.
		/// </summary>
		private const int ICON_SEND = 0;
		private const int ICON_RECEIVED = 1;
		private const int ICON_TIMEOUT = 2;
		private const int ICON_ERROR = 3;
		private const int ICON_BUSY = 4;
		private const int ICON_NOISE = 5;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel m_ctrlDetailPanel;
		private System.Windows.Forms.Splitter splitter2;
		private System.Windows.Forms.ListView m_ctrlDetailListView;
		private System.Windows.Forms.MenuItem m_ctrlFindMaxAnswerTimeMenuItem;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.ColumnHeader columnHeader10;
		private System.Windows.Forms.ColumnHeader columnHeader11;
		private System.Windows.Forms.ColumnHeader columnHeader12;

		/// <summary>
		/// Protocol object passed in by the constructor. It is used for CRC checks, finding the
		/// cache line that matches a request, reading table items and converting parameter bytes to
		/// text.
		/// </summary>
		private CSSP                m_SSP;
		private System.Windows.Forms.ListView m_ctrlCommunicationListView;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ImageList m_ctrlIconImageList;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ContextMenu m_ctrlContextListMenu;
		private System.Windows.Forms.MenuItem m_ctrlDeleteMenuItem;
		private System.Windows.Forms.MenuItem m_ctrlSaveMenuItem;
		private System.Windows.Forms.SaveFileDialog m_ctrlSaveFileDialog;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;

		internal CSSPMonitor(CSSP a_SSP)
		{

			InitializeComponent();
			this.m_SSP   = a_SSP;
				
		}

		/// <summary>
		/// Bereinigen, alle verwendeten Ressourcen freigeben
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null)
					components.Dispose();
			base.Dispose( disposing );
		}

		#region Vom Windows Form Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CSSPMonitor));
			this.m_ctrlCommunicationListView = new System.Windows.Forms.ListView();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.m_ctrlContextListMenu = new System.Windows.Forms.ContextMenu();
			this.m_ctrlDeleteMenuItem = new System.Windows.Forms.MenuItem();
			this.m_ctrlSaveMenuItem = new System.Windows.Forms.MenuItem();
			this.m_ctrlFindMaxAnswerTimeMenuItem = new System.Windows.Forms.MenuItem();
			this.m_ctrlIconImageList = new System.Windows.Forms.ImageList(this.components);
			this.m_ctrlSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.m_ctrlDetailPanel = new System.Windows.Forms.Panel();
			this.splitter2 = new System.Windows.Forms.Splitter();
			this.m_ctrlDetailListView = new System.Windows.Forms.ListView();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// m_ctrlCommunicationListView
			// 
			this.m_ctrlCommunicationListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																										   this.columnHeader3,
																										   this.columnHeader4,
																										   this.columnHeader1,
																										   this.columnHeader5,
																										   this.columnHeader6,
																										   this.columnHeader2});
			this.m_ctrlCommunicationListView.ContextMenu = this.m_ctrlContextListMenu;
			this.m_ctrlCommunicationListView.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_ctrlCommunicationListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_ctrlCommunicationListView.FullRowSelect = true;
			this.m_ctrlCommunicationListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.m_ctrlCommunicationListView.HideSelection = false;
			this.m_ctrlCommunicationListView.Location = new System.Drawing.Point(0, 0);
			this.m_ctrlCommunicationListView.MultiSelect = false;
			this.m_ctrlCommunicationListView.Name = "m_ctrlCommunicationListView";
			this.m_ctrlCommunicationListView.Size = new System.Drawing.Size(552, 200);
			this.m_ctrlCommunicationListView.SmallImageList = this.m_ctrlIconImageList;
			this.m_ctrlCommunicationListView.TabIndex = 0;
			this.m_ctrlCommunicationListView.View = System.Windows.Forms.View.Details;
			this.m_ctrlCommunicationListView.SelectedIndexChanged += new System.EventHandler(this.m_ctrlCommunicationListView_SelectedIndexChanged);
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "";
			this.columnHeader3.Width = 20;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "∆Zeit";
			this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader4.Width = 50;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Start Zeit";
			this.columnHeader1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader1.Width = 70;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Dauer";
			this.columnHeader5.Width = 40;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Länge";
			this.columnHeader6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeader6.Width = 38;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Daten";
			this.columnHeader2.Width = 310;
			// 
			// m_ctrlContextListMenu
			// 
			this.m_ctrlContextListMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								   this.m_ctrlDeleteMenuItem,
																								   this.m_ctrlSaveMenuItem,
																								   this.m_ctrlFindMaxAnswerTimeMenuItem});
			// 
			// m_ctrlDeleteMenuItem
			// 
			this.m_ctrlDeleteMenuItem.Index = 0;
			this.m_ctrlDeleteMenuItem.Text = "löschen";
			this.m_ctrlDeleteMenuItem.Click += new System.EventHandler(this.m_ctrlDeleteMenuItem_Click);
			// 
			// m_ctrlSaveMenuItem
			// 
			this.m_ctrlSaveMenuItem.Index = 1;
			this.m_ctrlSaveMenuItem.Text = "speichern...";
			this.m_ctrlSaveMenuItem.Click += new System.EventHandler(this.m_ctrlSaveMenuItem_Click);
			// 
			// m_ctrlFindMaxAnswerTimeMenuItem
			// 
			this.m_ctrlFindMaxAnswerTimeMenuItem.Index = 2;
			this.m_ctrlFindMaxAnswerTimeMenuItem.Text = "max. Antwortzeit finden";
			this.m_ctrlFindMaxAnswerTimeMenuItem.Click += new System.EventHandler(this.m_ctrlFindMaxAnswerTimeMenuItem_Click);
			// 
			// m_ctrlIconImageList
			// 
			this.m_ctrlIconImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.m_ctrlIconImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.m_ctrlIconImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ctrlIconImageList.ImageStream")));
			this.m_ctrlIconImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// m_ctrlSaveFileDialog
			// 
			this.m_ctrlSaveFileDialog.DefaultExt = "*.log";
			this.m_ctrlSaveFileDialog.Filter = "(LOG-Datei)*.log|*.log";
			this.m_ctrlSaveFileDialog.RestoreDirectory = true;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(0, 200);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(552, 3);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// m_ctrlDetailPanel
			// 
			this.m_ctrlDetailPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_ctrlDetailPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.m_ctrlDetailPanel.Location = new System.Drawing.Point(0, 203);
			this.m_ctrlDetailPanel.Name = "m_ctrlDetailPanel";
			this.m_ctrlDetailPanel.Size = new System.Drawing.Size(552, 109);
			this.m_ctrlDetailPanel.TabIndex = 2;
			this.m_ctrlDetailPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.m_ctrlDetailPanel_Paint);
			// 
			// splitter2
			// 
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter2.Location = new System.Drawing.Point(0, 312);
			this.splitter2.Name = "splitter2";
			this.splitter2.Size = new System.Drawing.Size(552, 3);
			this.splitter2.TabIndex = 3;
			this.splitter2.TabStop = false;
			// 
			// m_ctrlDetailListView
			// 
			this.m_ctrlDetailListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								   this.columnHeader7,
																								   this.columnHeader8,
																								   this.columnHeader9,
																								   this.columnHeader10,
																								   this.columnHeader11,
																								   this.columnHeader12});
			this.m_ctrlDetailListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ctrlDetailListView.FullRowSelect = true;
			this.m_ctrlDetailListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.m_ctrlDetailListView.Location = new System.Drawing.Point(0, 315);
			this.m_ctrlDetailListView.Name = "m_ctrlDetailListView";
			this.m_ctrlDetailListView.Size = new System.Drawing.Size(552, 99);
			this.m_ctrlDetailListView.TabIndex = 4;
			this.m_ctrlDetailListView.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "";
			this.columnHeader7.Width = 0;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "ID";
			this.columnHeader8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "Name";
			this.columnHeader9.Width = 180;
			// 
			// columnHeader10
			// 
			this.columnHeader10.Text = "Typ";
			this.columnHeader10.Width = 120;
			// 
			// columnHeader11
			// 
			this.columnHeader11.Text = "Pos";
			this.columnHeader11.Width = 50;
			// 
			// columnHeader12
			// 
			this.columnHeader12.Text = "Daten";
			this.columnHeader12.Width = 120;
			// 
			// CSSPMonitor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(552, 414);
			this.Controls.Add(this.m_ctrlDetailListView);
			this.Controls.Add(this.splitter2);
			this.Controls.Add(this.m_ctrlDetailPanel);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.m_ctrlCommunicationListView);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(300, 200);
			this.Name = "CSSPMonitor";
			this.Text = "CSSPMonitor";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CSSPMonitor_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Closing is cancelled and the window minimized unless m_bClosed was set first, so the
		/// user cannot really close the monitor; only Close below lets it go.
		/// </summary>
		private void CSSPMonitor_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!m_bClosed)
			{
				e.Cancel = true;
				WindowState = FormWindowState.Minimized;
			}
		}

		private volatile bool m_bClosed = false;

		/// <summary>
		/// Hides Form.Close rather than overriding it, so the flag is set only when called through
		/// a CSSPMonitor reference. A call through a Form reference still ends up cancelled and
		/// minimized.
		/// </summary>
		public void Close()
		{
			m_bClosed = true;
			base.Close();
		}



		/// <summary>
		/// Names for the type codes 0 to 18, indexed by the code; entries 0 and 17 hold just the
		/// code as text. Callers check that the code is below 19 before indexing.
		/// </summary>
		readonly string[] DATATYPE = {
			"0",
			"BYTE",
			"INT16 Intel",
			"INT32 Intel",
			"FLOAT Intel",
			"DOUBLE Intel",
			"INT16 Motorola",
			"INT32 Motorola",
			"FLOAT Motorola",
			"DOUBLE Motorola",
			"WORD Intel",
			"DWORD Intel",
			"WORD Motorola",
			"DWORD Motorola",
			"SBYTE",
			"STRING",
			"BYTEARRAY",
			"17",
			"PACKED ASCII"};

		/// <summary>
		/// Turns a dataset into a list row: column 1 is the pause since the previous row ended, 2
		/// the start time, 3 the duration, 4 the byte count, and 5 the bytes in hex followed by the
		/// message. Columns 2 and 3 are parsed back as long values for the next row, so they must
		/// stay plain numbers.
		/// </summary>
		private void addData(
			CMonitorDataset a_Dataset,
			int             a_nIcon,
			string          a_strMessage)
		{
			int nLastItem = m_ctrlCommunicationListView.Items.Count - 1;
			ListViewItem item;
			string[] data = new string[6];

			data[2] = a_Dataset.startTime.ToString();
			data[3] = (a_Dataset.endTime - a_Dataset.startTime).ToString();

			// The first row has no predecessor and gets an empty pause, which the max answer
			// search skips.
			if (nLastItem < 0)
				data[1] = "";
			else
			{
				// Pause = new start - last start - last duration. Example: the last row started at
				// 1000 and lasted 20, and the new row starts at 1050, so the pause is 30, shown as
				// "+30". Overlaps give negative values without a sign prefix, and zero shows as
				// "0".
				long lLastStartTime = long.Parse(m_ctrlCommunicationListView.Items[nLastItem].SubItems[2].Text);
				long lLastDauer     = long.Parse(m_ctrlCommunicationListView.Items[nLastItem].SubItems[3].Text);
				long lLastPause     = a_Dataset.startTime - lLastStartTime - lLastDauer;

				if (lLastPause > 0)
					data[1] = "+" + lLastPause.ToString();
				else
					data[1] = lLastPause.ToString();
			}

			data[4] = a_Dataset.data.Length.ToString();
			data[5] = "";
			// Each byte becomes two upper-case hex digits and a space, e.g. 0x0A becomes "0A ".
			foreach (byte b in a_Dataset.data)
				data[5] += String.Format("{0:X2} ", b);
			data[5] += a_strMessage;

			item = new ListViewItem(data, a_nIcon);
			// Everything but sent telegrams, including timeouts and noise, is shown in blue.
			if (a_nIcon != ICON_SEND)
				item.ForeColor = Color.Blue;

			item.UseItemStyleForSubItems = true;
			// The dataset kept in Tag is what painting and the detail list read later.
			item.Tag = a_Dataset;

			// If the row count still matches the one read at the start, the row is appended;
			// otherwise it is inserted right after the row its pause was computed from.
			if (nLastItem == m_ctrlCommunicationListView.Items.Count - 1)
				m_ctrlCommunicationListView.Items.Add(item);
			else
				m_ctrlCommunicationListView.Items.Insert(nLastItem + 1, item);
			m_ctrlCommunicationListView.EnsureVisible(m_ctrlCommunicationListView.Items.Count - 1);
		}

		internal void addTimeout(
			long    a_nTimeout)
		{
			// A timeout row has no bytes and starts and ends at the given time, so its duration
			// and length are 0 and its pause runs up to that time.
			addData(new CMonitorDataset(new byte[0], a_nTimeout, a_nTimeout), ICON_TIMEOUT, "Timeout");
		}

		internal void addSendData(
			CMonitorDataset a_SendData)
		{
			addData(a_SendData, ICON_SEND, "");
		}

		internal void addReceivedData(
			CMonitorDataset a_ReceivedData)
		{
			// Replies are checked in order: at least 10 bytes, byte 6 equal to the count of bytes
			// after it, and a valid CRC. Any failure logs the row as noise without flags.
			if (a_ReceivedData.data.Length < 10)
			{
				addData(a_ReceivedData, ICON_NOISE, "");
				return;
			}

			// Example: a 12-byte reply must carry 5 in byte 6.
			if (a_ReceivedData.data[6] != (a_ReceivedData.data.Length - 7))
			{
				addData(a_ReceivedData, ICON_NOISE, "");
				return;
			}

			if (!m_SSP.checkCRC(a_ReceivedData.data))
			{
				addData(a_ReceivedData, ICON_NOISE, "");
				return;
			}

			int nIcon = ICON_RECEIVED;
			string strError = "";
			// Byte 7 equal to zero marks an error reply whose flags sit in byte 8. BUSY changes
			// the icon from error to busy; the other bits only add text.
			if (a_ReceivedData.data[7] == 0)
			{
				nIcon = ICON_ERROR;
				if ((a_ReceivedData.data[8] & 0x10) == 0x10)
				{
					nIcon = ICON_BUSY;
					strError += "BUSY|";
				}
				if ((a_ReceivedData.data[8] & 0x08) == 0x08)
					strError += "WRITE PROT.|";
				if ((a_ReceivedData.data[8] & 0x04) == 0x04)
					strError += "FEHLERWORD|";
				if ((a_ReceivedData.data[8] & 0x02) == 0x02)
					strError += "UNZUL. BEFHEL|";
				if ((a_ReceivedData.data[8] & 0x01) == 0x01)
					strError += "UNBEK. BEFEHL|";
			}
			// Drops the trailing separator, so flags 0x11 give "BUSY|UNBEK. BEFEHL" with the busy
			// icon.
			if (strError.EndsWith("|"))
				strError = strError.Substring(0, strError.Length - 1);

			addData(a_ReceivedData, nIcon, strError);
		}

		internal void addNoise(
			CMonitorDataset a_NoiseData)
		{
			addData(a_NoiseData, ICON_NOISE, "");
		}



		private void m_ctrlDeleteMenuItem_Click(object sender, System.EventArgs e)
		{
			// Removes all rows; the next added row then starts again with an empty pause.
			m_ctrlCommunicationListView.Items.Clear();
		}



		private void m_ctrlSaveMenuItem_Click(object sender, System.EventArgs e)
		{
			// The dialog runs on a separate STA thread, and Join blocks the UI thread until it
			// returns. The outcome comes back through m_saveDlgResult, which is read only after
			// Join.
			Thread t = new Thread(new ThreadStart(saveDlgThread));
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
			t.Join();

			if (m_saveDlgResult == DialogResult.OK)
			{
				// File.CreateText replaces any existing file; the overwrite question was already
				// asked in saveDlgThread.
				StreamWriter ausgabeDatei = File.CreateText(m_ctrlSaveFileDialog.FileName);
				foreach (ListViewItem item in m_ctrlCommunicationListView.Items)
				{
					// Each line starts with a six-character direction marker from the row kind,
					// then the pause, start, duration, length and data columns padded to fixed
					// widths.
					switch (item.ImageIndex)
					{
						case ICON_SEND    : ausgabeDatei.Write("->    "); break;
						case ICON_RECEIVED: ausgabeDatei.Write("<-    "); break;
						case ICON_TIMEOUT : ausgabeDatei.Write("x<-   "); break;
						case ICON_ERROR   : ausgabeDatei.Write("!<-   "); break;
						case ICON_BUSY    : ausgabeDatei.Write("busy<-"); break;
						case ICON_NOISE   : ausgabeDatei.Write("?<-   "); break;
						default           : break;
					}

					ausgabeDatei.WriteLine("{0,10} {1,10} {2,6} {3,4}  {4}",
						item.SubItems[1].Text,
						item.SubItems[2].Text,
						item.SubItems[3].Text,
						item.SubItems[4].Text,
						item.SubItems[5].Text);
				}

				ausgabeDatei.Close();
			}
		}

		DialogResult m_saveDlgResult;
		private void saveDlgThread()
		{
			// The built-in overwrite prompt is off and replaced by the MessageBox below. Answering
			// No turns the result into Cancel, so nothing is written.
			m_ctrlSaveFileDialog.OverwritePrompt = false;
			m_saveDlgResult = m_ctrlSaveFileDialog.ShowDialog();

			if (m_saveDlgResult == DialogResult.OK)
			{
				if (File.Exists(m_ctrlSaveFileDialog.FileName))
				{
					if (MessageBox.Show(
						m_ctrlSaveFileDialog.FileName + " ist bereits vorhanden.\r\nMöchten Sie es ersetzen?",
						"Speichern unter",
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Exclamation) != DialogResult.Yes)
					{
						m_saveDlgResult = DialogResult.Cancel;
					}
				}
			}
		}

		/// <summary>
		/// Both detail views depend only on the current selection, so each change repaints the
		/// panel and rebuilds the list.
		/// </summary>
		private void m_ctrlCommunicationListView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_ctrlDetailPanel.Invalidate();
			updateDetailListView();
		}

		/// <summary>
		/// Draws the selected telegram in the middle and the neighbouring rows to the left and
		/// right, with the pauses between them. The upper lane (y 5) is for sent telegrams and the
		/// lower (y 45) for replies. Timeout and noise rows are drawn in none of the three places,
		/// and nothing is drawn unless exactly one row is selected.
		/// </summary>
		private void m_ctrlDetailPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			int nOffsetYSend    = 5;
			int nOffsetYReceived= 45;

			if (m_ctrlCommunicationListView.SelectedItems.Count != 1)
				return;

			ListViewItem item = m_ctrlCommunicationListView.SelectedItems[0];
			int nSelectedIcon= item.ImageIndex;
			CMonitorDataset dataSelected = (CMonitorDataset)item.Tag;

			int nLasItemtIndex = item.Index - 1;
			ListViewItem lastItem   = null;
			int nLastIcon           = -1;
			CMonitorDataset dataLast= null;
			if (nLasItemtIndex >= 0)
			{
				lastItem = m_ctrlCommunicationListView.Items[nLasItemtIndex];
				nLastIcon= lastItem.ImageIndex;
				dataLast = (CMonitorDataset)lastItem.Tag;
			}

			int nNextItemIndex = item.Index + 1;
			ListViewItem nextItem    = null;
			int nNextIcon            = -1;
			CMonitorDataset dataNext = null;
			if (nNextItemIndex < m_ctrlCommunicationListView.Items.Count)
			{
				nextItem = m_ctrlCommunicationListView.Items[nNextItemIndex];
				nNextIcon= nextItem.ImageIndex;
				dataNext = (CMonitorDataset)nextItem.Tag;
			}

			switch (nSelectedIcon)
			{
				case ICON_SEND    : drawSelectedTelegramm(e.Graphics, dataSelected, nOffsetYSend); break;
				case ICON_RECEIVED:
				case ICON_ERROR   :
				case ICON_BUSY    : drawSelectedTelegramm(e.Graphics, dataSelected, nOffsetYReceived); break;
				default           : break;
			}

			switch (nLastIcon)
			{
				// The previous row's pause is measured to the selected start, and the next row's
				// pause from the selected end.
				case ICON_SEND    : drawLastTelegramm(e.Graphics, dataLast, nOffsetYSend, dataSelected.startTime); break;
				case ICON_RECEIVED:
				case ICON_ERROR   :
				case ICON_BUSY    : drawLastTelegramm(e.Graphics, dataLast, nOffsetYReceived, dataSelected.startTime); break;
				default           : break;
			}

			switch (nNextIcon)
			{
				case ICON_SEND    : drawNextTelegramm(e.Graphics, dataNext, nOffsetYSend, dataSelected.endTime); break;
				case ICON_RECEIVED:
				case ICON_ERROR   :
				case ICON_BUSY    : drawNextTelegramm(e.Graphics, dataNext, nOffsetYReceived, dataSelected.endTime); break;
				default           : break;
			}
		}

		/// <summary>
		/// Draws the end of the previous telegram as a bar fading in from the left with a closing
		/// edge on the right, then the pause to the selected telegram between brackets at x 80 to
		/// 150. The pause text and brackets sit at a fixed y of 45 to 55, whatever lane the bar is
		/// in.
		/// </summary>
		private void drawLastTelegramm(
			Graphics a_graphics,
			CMonitorDataset a_dataset,
			int a_nOffsetY,
			long a_nNextStartTime)
		{
			int nOffsetX = 0;
			int nWidth   = 80;
			int nHeight  = 12;
			Brush dashGradientBrush = new LinearGradientBrush(
			   new Rectangle(nOffsetX, a_nOffsetY + nHeight * 2, nWidth, nHeight),
			   Color.FromArgb(0, Color.Violet),
			   Color.Violet,
			   LinearGradientMode.Horizontal);
			Brush dashGradientOnOffBrush = new LinearGradientBrush(
			   new Rectangle(nOffsetX, a_nOffsetY + nHeight * 2, nWidth, nHeight),
			   Color.FromArgb(0, Color.Black),
			   Color.Black,
			   LinearGradientMode.Horizontal);

			a_graphics.FillRectangle(dashGradientBrush, nOffsetX, a_nOffsetY + nHeight * 2, nWidth, nHeight);
			a_graphics.FillRectangle(dashGradientOnOffBrush, nOffsetX, a_nOffsetY + nHeight * 2,          nWidth, 1);
			a_graphics.FillRectangle(dashGradientOnOffBrush, nOffsetX, a_nOffsetY + nHeight * 3 - 1,      nWidth, 1);
			a_graphics.FillRectangle(Brushes.Black,          nOffsetX + nWidth, a_nOffsetY + nHeight * 2, 1,      nHeight);
			dashGradientBrush.Dispose();
			dashGradientOnOffBrush.Dispose();

			long lPause =  a_nNextStartTime - a_dataset.endTime;
			string strPause = lPause.ToString() + " ms";
			// Units: up to 10000 the pause is in ms, above that in whole seconds, and above 600000
			// in whole minutes, each truncated. So 15500 becomes "15 s" and 720000 becomes "12
			// min".
			if (lPause > 10000)
			{
				long lPause_s = lPause / 1000;
				strPause = lPause_s.ToString() + " s";
			}
			if (lPause > 600000)
				strPause = (lPause / 60000).ToString() + " min";
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;

			a_graphics.DrawString(
				strPause,
				this.Font,
				Brushes.Black,
				new Rectangle(90, 45, 50, nHeight),
				format);
			format.Dispose();
			a_graphics.DrawLine(Pens.Black, 80, 50, 90, 50);
			a_graphics.DrawLine(Pens.Black, 80, 45, 80, 55);
			a_graphics.DrawLine(Pens.Black, 140, 50, 150, 50);
			a_graphics.DrawLine(Pens.Black, 150, 45, 150, 55);
		}

		/// <summary>
		/// Mirror of drawLastTelegramm at x 460: the 180 degree gradient fades toward the right and
		/// the edge is on the left. The pause from the selected end to the next start is bracketed
		/// between x 390 and 460.
		/// </summary>
		private void drawNextTelegramm(
			Graphics a_graphics,
			CMonitorDataset a_dataset,
			int a_nOffsetY,
			long a_nLastEndTime)
		{
			int nOffsetX = 460;
			int nWidth   = 80;
			int nHeight  = 12;
			Brush dashGradientBrush = new LinearGradientBrush(
				new Rectangle(nOffsetX, a_nOffsetY + nHeight * 2, nWidth, nHeight),
				Color.FromArgb(0, Color.Violet),
				Color.Violet,
				180);
			Brush dashGradientOnOffBrush = new LinearGradientBrush(
				new Rectangle(nOffsetX, a_nOffsetY + nHeight * 2, nWidth, nHeight),
				Color.FromArgb(0, Color.Black),
				Color.Black,
				180);

			a_graphics.FillRectangle(dashGradientBrush, nOffsetX,           a_nOffsetY + nHeight * 2, nWidth, nHeight);
			a_graphics.FillRectangle(dashGradientOnOffBrush, nOffsetX,      a_nOffsetY + nHeight * 2, nWidth, 1);
			a_graphics.FillRectangle(dashGradientOnOffBrush, nOffsetX,      a_nOffsetY + nHeight * 3 - 1, nWidth, 1);
			a_graphics.FillRectangle(Brushes.Black,      nOffsetX,          a_nOffsetY + nHeight * 2, 1, nHeight);
			dashGradientBrush.Dispose();
			dashGradientOnOffBrush.Dispose();

			long lPause = a_dataset.startTime - a_nLastEndTime;
			string strPause = lPause.ToString() + " ms";
			if (lPause > 10000)
			{
				long lPause_s = lPause / 1000;
				strPause = lPause_s.ToString() + " s";
			}
			if (lPause > 600000)
				strPause = (lPause / 60000).ToString() + " min";
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			a_graphics.DrawString(
				strPause,
				this.Font,
				Brushes.Black,
				new Rectangle(400, 45, 50, nHeight),
				format);
			format.Dispose();
			a_graphics.DrawLine(Pens.Black, 390, 50, 400, 50);
			a_graphics.DrawLine(Pens.Black, 390, 45, 390, 55);
			a_graphics.DrawLine(Pens.Black, 450, 50, 460, 50);
			a_graphics.DrawLine(Pens.Black, 460, 45, 460, 55);
		}

		/// <summary>
		/// Draws the telegram as 20-pixel cells from x 150: bytes 0 and 1 (type number), 2 to 5
		/// (serial number), 6 (length) and 7 (command), then a double-width "..." cell, then the
		/// last two bytes in slots 10 and 11. It reads bytes 0 to 7 and the last two, so the data
		/// must hold at least 8 bytes.
		/// </summary>
		private void drawSelectedTelegramm(
			Graphics a_graphics,
			CMonitorDataset a_dataset,
			int a_nOffsetY)
		{
			int nOffsetX = 150;
			int nWidth   = 20;
			int nHeight  = 12;
			Brush headerBrush   = new SolidBrush(Color.LightGreen);
			Brush dataBrush     = new SolidBrush(Color.LightYellow);
			Brush typeBrush     = new SolidBrush(Color.LightBlue);
			Brush crcBrush      = new SolidBrush(Color.Orange);
			Brush dotsBrush     = new SolidBrush(SystemColors.ControlLight);
			Brush crcNoBrush    = new SolidBrush(Color.LightCoral);

			for (int i = 0; i < 8; i++)
			{
				Brush brush = null;
				switch (i)
				{
					case 0 :
					case 1 : brush = headerBrush; break;
					case 2 :
					case 3 :
					case 4 :
					case 5 : brush = dataBrush; break;
					case 6 : brush = crcBrush; break;
					case 7 : brush = typeBrush; break;
					default: brush = Brushes.White; break;
				}

				Rectangle rect1 = new Rectangle(nOffsetX + i * nWidth, a_nOffsetY + nHeight * 2, nWidth, nHeight);
				a_graphics.FillRectangle(brush, rect1);
				a_graphics.DrawRectangle(Pens.Black, rect1);
				a_graphics.DrawString(
					String.Format("{0:X2}", a_dataset.data[i]),
					this.Font,
					Brushes.Black,
					rect1);
			}
			Rectangle rectDots = new Rectangle(nOffsetX + 8 * nWidth, a_nOffsetY + nHeight * 2, nWidth * 2, nHeight);
			a_graphics.FillRectangle(dotsBrush, rectDots);
			a_graphics.DrawRectangle(Pens.Black, rectDots);
			a_graphics.DrawString("...", this.Font, Brushes.Black, rectDots);

			for (int i = 10; i < 12; i++)
			{
				Rectangle rect1 = new Rectangle(nOffsetX + i * nWidth, a_nOffsetY + nHeight * 2, nWidth, nHeight);
				a_graphics.FillRectangle(crcNoBrush, rect1);
				a_graphics.DrawRectangle(Pens.Black, rect1);
				// For i = 10 and 11 the index is Length-2 and Length-1, the two trailing bytes.
				a_graphics.DrawString(
					String.Format("{0:X2}", a_dataset.data[a_dataset.data.Length - (2 - (i-10))]),
					this.Font,
					Brushes.Black,
					rect1.Left, rect1.Top);
			}

			a_graphics.DrawString(
				"TypNr.   Seriennummer   len  com              CRC",
				this.Font,
				Brushes.Black,
				new Point(nOffsetX, a_nOffsetY));

			// The type number and serial number are read big-endian. The serial is built in an
			// int, so bytes FF FF FF FF wrap to -1, which is printed as -1 instead of eight
			// digits.
			int nTypNr = a_dataset.data[1] + (a_dataset.data[0] << 8);
			int nSerNr = a_dataset.data[2];
					nSerNr = (nSerNr << 8) + a_dataset.data[3];
					nSerNr = (nSerNr << 8) + a_dataset.data[4];
					nSerNr = (nSerNr << 8) + a_dataset.data[5];
			// Command bytes 1, 2 and 3 become read, write and exec.; any other value shows as
			// error.
			string strCom = "error";
			if (a_dataset.data[7] == 1) strCom = "read ";
			if (a_dataset.data[7] == 2) strCom = "write";
			if (a_dataset.data[7] == 3) strCom = "exec.";
			string strSerNr = "          -1         ";
			if (nSerNr != -1)
				strSerNr = String.Format("    {0:00000000}  ", nSerNr);

			a_graphics.DrawString(
				String.Format("{0:0000}       {1}   {2:000} {3}              OK",
				nTypNr,
				strSerNr,
				a_dataset.data[6],
				strCom),
				this.Font,
				Brushes.Black,
				new Point(nOffsetX, a_nOffsetY + nHeight));

			// The len bracket runs from slot 7 to the end of slot 11, covering the bytes that byte
			// 6 counts.
			Point p      = new Point(nOffsetX + 7 * nWidth, a_nOffsetY + 3 * nHeight + 5);
			Point pRight = new Point(nOffsetX + 12 * nWidth, a_nOffsetY + 3 * nHeight + 5);
			a_graphics.DrawLine(Pens.Black, p, pRight);
			a_graphics.DrawLine(Pens.Black, p, new Point(p.X, p.Y - 5));
			a_graphics.DrawString("len", this.Font, Brushes.Black, p.X+20, p.Y);

			// The duration is shown between two lines below the cells, from slot 0 to 2 and from
			// slot 6 to 12, with the text centred in slots 2 to 6.
			a_graphics.DrawLine(
				Pens.Black,
				nOffsetX,                    a_nOffsetY + (int)(4.5 * nHeight),
				nOffsetX + nWidth * 2,       a_nOffsetY + (int)(4.5 * nHeight));
			a_graphics.DrawLine(Pens.Black,
				nOffsetX,                    a_nOffsetY + (int)(4.5 * nHeight) - 3,
				nOffsetX,                    a_nOffsetY + (int)(4.5 * nHeight) + 3);

			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;

			a_graphics.DrawString(
				(a_dataset.endTime - a_dataset.startTime).ToString() + " ms",
				this.Font,
				Brushes.Black,
				new Rectangle(nOffsetX + nWidth*2, a_nOffsetY + 4 * nHeight, nWidth*4, nHeight),
				format);
			format.Dispose();


			a_graphics.DrawLine(
				Pens.Black,
				nOffsetX + nWidth * 6, a_nOffsetY + (int)(4.5 * nHeight),
				nOffsetX + nWidth * 12, a_nOffsetY + (int)(4.5 * nHeight));
			a_graphics.DrawLine(Pens.Black,
				nOffsetX + nWidth * 12, a_nOffsetY + (int)(4.5 * nHeight) - 3,
				nOffsetX + nWidth * 12, a_nOffsetY + (int)(4.5 * nHeight) + 3);

			headerBrush.Dispose();
			dataBrush.Dispose();
			typeBrush.Dispose();
			crcBrush.Dispose();
			dotsBrush.Dispose();
			crcNoBrush.Dispose();
		}

		/// <summary>
		/// Selects the reply with the largest pause column among received, busy and error rows. The
		/// search starts at 0, so only positive pauses qualify and ties keep the earlier row. If
		/// none qualifies, the selection stays cleared. Setting Selected raises
		/// SelectedIndexChanged, which redraws the details.
		/// </summary>
		private void m_ctrlFindMaxAnswerTimeMenuItem_Click(object sender, System.EventArgs e)
		{
			m_ctrlCommunicationListView.SelectedItems.Clear();

			long lItemTime = 0;
			ListViewItem foundItem = null;
			foreach (ListViewItem item in m_ctrlCommunicationListView.Items)
			{
				if (item.ImageIndex == ICON_RECEIVED ||
					item.ImageIndex == ICON_BUSY     ||
					item.ImageIndex == ICON_ERROR
					)
				{
					if (item.SubItems[1].Text == "")
						continue;

					long lCurrentItemTime = long.Parse(item.SubItems[1].Text);
					if (lCurrentItemTime > lItemTime)
					{
						lItemTime = lCurrentItemTime;
						foundItem = item;
					}
				}
			}

			if (foundItem != null)
			{
				foundItem.Selected = true;
				m_ctrlCommunicationListView.EnsureVisible(foundItem.Index);
			}
		}

		/// <summary>
		/// Only sent and plain received rows get details; error, busy, timeout and noise rows leave
		/// the list empty.
		/// </summary>
		private void updateDetailListView()
		{
			m_ctrlDetailListView.Items.Clear();

			if (m_ctrlCommunicationListView.SelectedItems.Count != 1)
				return;
			ListViewItem item   = m_ctrlCommunicationListView.SelectedItems[0];
			int icon            = item.ImageIndex;
			CMonitorDataset data= (CMonitorDataset)item.Tag;

			switch (icon)
			{
				case ICON_SEND     : addSendDetail(data); break;
				case ICON_RECEIVED  :
				{
					CMonitorDataset lastData= null;
					// Walks back over the unbroken run of sent rows before the reply and keeps the
					// earliest of them, so for rows send, send, reply the first send is used. A
					// reply without a sent row right before it shows nothing.
					for (int i = m_ctrlCommunicationListView.SelectedItems[0].Index; i > 0; )
					{
						i -= 1;
						if (m_ctrlCommunicationListView.Items[i].ImageIndex != ICON_SEND)
							break;
						lastData = (CMonitorDataset)m_ctrlCommunicationListView.Items[i].Tag;
					}
					if (lastData != null)
						addReceivedDetail(lastData, data);
				} break;
			}
		}

		/// <summary>
		/// Lists the table items whose request matches this sent telegram; no match leaves the list
		/// empty. Byte 7 equal to 1 marks a read, which shows the read types and no value.
		/// </summary>
		private void addSendDetail(CMonitorDataset a_dataset)
		{
			TCacheLine CacheLine = m_SSP.findMatchingCacheLine(a_dataset.data);
			if (CacheLine == null)
				return;
			foreach (int i in CacheLine.items)
			{
				string[] strItem = new string[6];
				TtableItem item = m_SSP.getTableItem(i);
				strItem[1] = item.ID.ToString();
				strItem[2] = item.name;
				Ttype type = item.typeWrite;
				bool bIsRead = (a_dataset.data[7] == 1);
				if (bIsRead)
					type = item.typeRead;
				string strType = type.type.ToString();
				// Codes below 19 are named from DATATYPE, with the size added when positive; 255
				// shows as ANTWORT, and any other code stays a number.
				if (type.type < 19)
				{
					strType = DATATYPE[type.type];
					if (type.size > 0)
						strType = strType + ":" + type.size.ToString();
					if (type.type == 15 && type.bMustWriteZero)
						strType += " immer mit /0";
				}
				else if (type.type == 255)
					strType = "ANTWORT";
					
				strItem[3] = strType;
				strItem[4] = item.position.ToString();

				if (bIsRead)
					strItem[5] = "-";
				else
				{
					// The written value fills the bytes between the 10 fixed telegram bytes plus
					// the command and the two CRC bytes at the end. Example: 16 bytes with a
					// 2-byte write command leave 4 value bytes, copied from index 10 to 13.
					// Without a write command, the execute command length is used.
					int nLength = a_dataset.data.Length - item.writeCommand.Length - 10;
					if (item.writeCommand.Length == 0)
						nLength = a_dataset.data.Length - item.executeCommand.Length - 10;
					byte[] values = new byte[nLength];
					Array.Copy(
						a_dataset.data,
						a_dataset.data.Length - (values.Length + 2),
						values,
						0,
						values.Length);
					strItem[5] = m_SSP.convertResultTypeInternal(i, values, item.typeWrite);
				}

				m_ctrlDetailListView.Items.Add(new ListViewItem(strItem));
			}
		}

		/// <summary>
		/// Decodes a reply using the cache line that matches its request, so the request telegram
		/// selects the items while the reply supplies the read flag and the bytes.
		/// </summary>
		private void addReceivedDetail(CMonitorDataset a_lastDataSet, CMonitorDataset a_dataset)
		{
			TCacheLine CacheLine = m_SSP.findMatchingCacheLine(a_lastDataSet.data);
			if (CacheLine == null)
				return;
			foreach (int i in CacheLine.items)
			{
				string[] strItem = new string[6];
				TtableItem item = m_SSP.getTableItem(i);
				strItem[1] = item.ID.ToString();
				strItem[2] = item.name;
				Ttype type = item.typeWrite;
				bool bIsRead = (a_dataset.data[7] == 1);
				if (bIsRead)
					type = item.typeRead;
				string strType = type.type.ToString();
				int nType = type.type;
				// Type 255 takes its real code from reply byte 9.
				if (nType == 255)
					nType = a_dataset.data[9];
				if (nType < 19)
				{
					strType = DATATYPE[nType];
					if (type.size > 0)
						strType = strType + ":" + type.size.ToString();
					if (nType == 15 && type.bMustWriteZero)
						strType += " immer mit /0";
				}
					
				strItem[3] = strType;
				strItem[4] = item.position.ToString();

				if (bIsRead)
				{
					// A read needs a cache line of known size, because its cache length decides
					// how many bytes to take; otherwise an exception is thrown.
					if (CacheLine.bKnownSize == false)
						throw new Exception(
							"Dieser Absturz wurde ihnen Präsentiert von einer fehlerhaften SSP-Datenbank." +
							" (doppelte Einträge oder Subbefehl 200 in der Datenbank)");
					// The value is the last cache-length bytes before the two CRC bytes. With a
					// 4-byte cache and a 15-byte reply, that is bytes 9 to 12.
					byte[] values = new byte[CacheLine.cache.Length];
					Array.Copy(
						a_dataset.data,
						a_dataset.data.Length - (values.Length + 2),
						values,
						0,
						values.Length);
					strItem[5] = m_SSP.convertResultTypeInternal(i, values, item.typeRead);

				}
				else
					strItem[5] = "-";

				m_ctrlDetailListView.Items.Add(new ListViewItem(strItem));
			}
		}
	}
}
