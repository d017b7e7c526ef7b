/*
 * The chat window of the additional service ChatAS_CS: text messages, the whiteboard and file
 * transfer over stream 1 of each connection it is given (stream 0 carries the server's commands).
 * A timer reads what arrives. Every message is passed on to the window's other connections (the
 * server's window joins its clients) and then handled here: text is shown in its colour, a
 * whiteboard stroke is replayed on the whiteboard. A file offer (CFileInfo) is answered
 * (CFileInfoAnswer) by the user through a save dialog; after a yes the sender sends the file in
 * blocks (CFile) and both sides show the progress. File transfer is between two ends: a window
 * joining several connections only passes its messages on.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using IXRIRIO.BaseInterfaces;
using IXRIRIO.CommunicationTools;
using IXRIRIO.ResourceManager;

namespace IXRIRIO.ChatAS_CS
{
	/// <summary>
	/// Chat window: text, whiteboard and file transfer
	/// </summary>
	public class CChatASDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// stream of the chat on each connection
		/// </summary>
		private const int CHAT_STREAM = 1;

		/// <summary>
		/// bytes per CFile block
		/// </summary>
		private const int FILE_BLOCK_SIZE = 8192;

		/// <summary>
		/// Loaded from ChatAS_CS_Languages.xml. It supplies the control texts and the strings used
		/// in history lines and dialog titles, and its language can change while the window is
		/// open.
		/// </summary>
		private CLanguageResourceManager m_rm;
		/// <summary>
		/// The name sent with every message from this window; it stays the Windows user name until
		/// userName is set.
		/// </summary>
		private string m_strUserName = Environment.UserName;
		private Color m_TextColor = Color.Black;
		/// <summary>
		/// Writes and reads one object together with its transmitter name on a connection.
		/// </summary>
		private CMyFormatter m_Formatter = new CMyFormatter();

		/// <summary>
		/// a CSbcWrapper on the chat stream per connection
		/// </summary>
		private ArrayList m_Connections = new ArrayList();

		/// <summary>
		/// Holds the paint commands. The form showing them is created on first use and then reused.
		/// </summary>
		private CWhiteBoard m_WhiteBoard = new CWhiteBoard();
		private CWhiteBoardForm m_WhiteBoardForm;

		// the file offered or being sent
		private FileStream m_SendFile;
		/// <summary>
		/// Set only once the receiver has accepted the offer. Until then, a non-null m_SendFile
		/// alone means an offer is waiting for its answer.
		/// </summary>
		private bool m_bSending;
		private CProgressDlg m_SendProgressDlg;

		// the file being received
		private FileStream m_ReceiveFile;
		/// <summary>
		/// The size announced in the accepted offer; receiving ends once the written position
		/// reaches it.
		/// </summary>
		private int m_nReceiveSize;
		private CProgressDlg m_ReceiveProgressDlg;

		private System.Windows.Forms.RichTextBox m_ctrlHistoryTextBox;
		private System.Windows.Forms.TextBox m_ctrlMessageTextBox;
		private System.Windows.Forms.Button m_ctrlSendButton;
		private System.Windows.Forms.Button m_ctrlWhiteBoardButton;
		private System.Windows.Forms.Button m_ctrlFileButton;
		private System.Windows.Forms.Timer m_ctrlReceiveTimer;
		private System.Windows.Forms.OpenFileDialog m_ctrlOpenFileDialog;
		private System.Windows.Forms.SaveFileDialog m_ctrlSaveFileDialog;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// InitializeComponent must run first because initForm fills in the texts of controls that
		/// must already exist.
		/// </summary>
		public CChatASDlg(string a_strLanguage)
		{
			InitializeComponent();
			m_rm = new CLanguageResourceManager("ChatAS_CS_Languages.xml");
			m_rm.setLanguage(a_strLanguage);
			m_rm.initForm(this);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		public string userName
		{	set {m_strUserName = value;}
		}

		/// <summary>
		/// The chat stream is opened on the new connection before it joins the list, so the timer
		/// only ever reads opened streams.
		/// </summary>
		public void addConnection(IfSbc a_IfSbc)
		{	CSbcWrapper sbc = new CSbcWrapper(CHAT_STREAM);
			sbc.sbc = a_IfSbc;
			sbc.openStream(false, -1, 10);
			lock (m_Connections)
			{	m_Connections.Add(sbc);
			}
		}

		/// <summary>
		/// The loop stops at the first match because removing an item while a foreach is running
		/// would make the next step throw.
		/// </summary>
		public void removeConnection(IfSbc a_IfSbc)
		{	lock (m_Connections)
			{	foreach (CSbcWrapper sbc in m_Connections)
				{	if (sbc.sbc == a_IfSbc)
					{	m_Connections.Remove(sbc);
						closeConnection(sbc);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Every connection is closed before the list is emptied.
		/// </summary>
		public void removeAllConnections()
		{	lock (m_Connections)
			{	foreach (CSbcWrapper sbc in m_Connections)
					closeConnection(sbc);
				m_Connections.Clear();
			}
		}

		/// <summary>
		/// Errors while closing are ignored so that closing one broken connection can't stop the
		/// removal of the others.
		/// </summary>
		private void closeConnection(CSbcWrapper a_sbc)
		{	try
			{	if (a_sbc.stillConnected())
					a_sbc.closeStream();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// The timer starts disabled, so nothing is read from any connection until this is called.
		/// </summary>
		public void enableReceiveTimer()
		{	m_ctrlReceiveTimer.Enabled = true;
		}

		/// <summary>
		/// Calls from another thread are re-posted to the window's thread, because the controls may
		/// only be changed there.
		/// </summary>
		public void setLanguage(string a_strLanguage)
		{	if (InvokeRequired)
			{	BeginInvoke(new Action<string>(setLanguage), a_strLanguage);
				return;
			}
			m_rm.setLanguage(a_strLanguage);
			m_rm.initForm(this);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_ctrlHistoryTextBox = new System.Windows.Forms.RichTextBox();
			this.m_ctrlMessageTextBox = new System.Windows.Forms.TextBox();
			this.m_ctrlSendButton = new System.Windows.Forms.Button();
			this.m_ctrlWhiteBoardButton = new System.Windows.Forms.Button();
			this.m_ctrlFileButton = new System.Windows.Forms.Button();
			this.m_ctrlReceiveTimer = new System.Windows.Forms.Timer(this.components);
			this.m_ctrlOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.m_ctrlSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// m_ctrlHistoryTextBox
			// 
			this.m_ctrlHistoryTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_ctrlHistoryTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.m_ctrlHistoryTextBox.Location = new System.Drawing.Point(8, 8);
			this.m_ctrlHistoryTextBox.Name = "m_ctrlHistoryTextBox";
			this.m_ctrlHistoryTextBox.ReadOnly = true;
			this.m_ctrlHistoryTextBox.Size = new System.Drawing.Size(376, 216);
			this.m_ctrlHistoryTextBox.TabIndex = 4;
			this.m_ctrlHistoryTextBox.Text = "";
			// 
			// m_ctrlMessageTextBox
			// 
			this.m_ctrlMessageTextBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_ctrlMessageTextBox.Location = new System.Drawing.Point(8, 232);
			this.m_ctrlMessageTextBox.Name = "m_ctrlMessageTextBox";
			this.m_ctrlMessageTextBox.Size = new System.Drawing.Size(280, 20);
			this.m_ctrlMessageTextBox.TabIndex = 0;
			// 
			// m_ctrlSendButton
			// 
			this.m_ctrlSendButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.m_ctrlSendButton.Location = new System.Drawing.Point(296, 230);
			this.m_ctrlSendButton.Name = "m_ctrlSendButton";
			this.m_ctrlSendButton.Size = new System.Drawing.Size(88, 23);
			this.m_ctrlSendButton.TabIndex = 1;
			this.m_ctrlSendButton.Text = "m_ctrlSendButton";
			this.m_ctrlSendButton.Click += new System.EventHandler(this.m_ctrlSendButton_Click);
			// 
			// m_ctrlWhiteBoardButton
			// 
			this.m_ctrlWhiteBoardButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.m_ctrlWhiteBoardButton.Location = new System.Drawing.Point(8, 262);
			this.m_ctrlWhiteBoardButton.Name = "m_ctrlWhiteBoardButton";
			this.m_ctrlWhiteBoardButton.Size = new System.Drawing.Size(120, 23);
			this.m_ctrlWhiteBoardButton.TabIndex = 2;
			this.m_ctrlWhiteBoardButton.Text = "m_ctrlWhiteBoardButton";
			this.m_ctrlWhiteBoardButton.Click += new System.EventHandler(this.m_ctrlWhiteBoardButton_Click);
			// 
			// m_ctrlFileButton
			// 
			this.m_ctrlFileButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.m_ctrlFileButton.Location = new System.Drawing.Point(136, 262);
			this.m_ctrlFileButton.Name = "m_ctrlFileButton";
			this.m_ctrlFileButton.Size = new System.Drawing.Size(120, 23);
			this.m_ctrlFileButton.TabIndex = 3;
			this.m_ctrlFileButton.Text = "m_ctrlFileButton";
			this.m_ctrlFileButton.Click += new System.EventHandler(this.m_ctrlFileButton_Click);
			// 
			// m_ctrlReceiveTimer
			// 
			this.m_ctrlReceiveTimer.Interval = 50;
			this.m_ctrlReceiveTimer.Tick += new System.EventHandler(this.m_ctrlReceiveTimer_Tick);
			// 
			// CChatASDlg
			// 
			this.AcceptButton = this.m_ctrlSendButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(392, 293);
			this.Controls.Add(this.m_ctrlFileButton);
			this.Controls.Add(this.m_ctrlWhiteBoardButton);
			this.Controls.Add(this.m_ctrlSendButton);
			this.Controls.Add(this.m_ctrlMessageTextBox);
			this.Controls.Add(this.m_ctrlHistoryTextBox);
			this.Name = "CChatASDlg";
			this.Text = "CChatASDlg";
			this.Closed += new System.EventHandler(this.CChatASDlg_Closed);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// the connections at this moment
		/// </summary>
		private CSbcWrapper[] connections()
		{	lock (m_Connections)
			{	return (CSbcWrapper[])m_Connections.ToArray(typeof(CSbcWrapper));
			}
		}

		/// <summary>
		/// sends an object to every connection but one
		/// </summary>
		private void send(object a_Object, string a_strTransmitter, CSbcWrapper a_except)
		{	foreach (CSbcWrapper sbc in connections())
			{	if (sbc == a_except)
					continue;
				// A failing connection only loses this object; the loop still sends it to the
				// remaining connections.
				try
				{	m_Formatter.Serialize(sbc, a_Object, a_strTransmitter);
					sbc.writeBuffer();
				}
				catch (Exception)
				{	sbc.clearWriteBuffer();
				}
			}
		}

		/// <summary>
		/// Placing the caret at the end and setting the selection colour first makes the appended
		/// line take that colour.
		/// </summary>
		private void addLine(string a_strTransmitter, string a_strText, Color a_Color)
		{	m_ctrlHistoryTextBox.SelectionStart = m_ctrlHistoryTextBox.TextLength;
			m_ctrlHistoryTextBox.SelectionColor = a_Color;
			m_ctrlHistoryTextBox.AppendText(a_strTransmitter + ": " + a_strText + "\n");
		}

		private void showWhiteBoard()
		{	if (m_WhiteBoardForm == null)
				m_WhiteBoardForm = new CWhiteBoardForm(m_WhiteBoard, new CWhiteBoardForm.sendPaintCommandDelegate(sendPaintCommand), m_rm.getLanguage());
			m_WhiteBoardForm.Show();
		}

		private void sendPaintCommand(CPaintCommand a_PaintCommand)
		{	send(a_PaintCommand, m_strUserName, null);
		}

		#region Eventhandling
		/// <summary>
		/// send never returns a message to this window, so the sender adds its own line to the
		/// history directly.
		/// </summary>
		private void m_ctrlSendButton_Click(object sender, System.EventArgs e)
		{	if (m_ctrlMessageTextBox.Text.Length == 0)
				return;
			CTextMessage textMessage = new CTextMessage(m_ctrlMessageTextBox.Text, m_TextColor);
			send(textMessage, m_strUserName, null);
			addLine(m_strUserName, textMessage.message, textMessage.textColor);
			m_ctrlMessageTextBox.Text = "";
		}

		private void m_ctrlWhiteBoardButton_Click(object sender, System.EventArgs e)
		{	showWhiteBoard();
		}

		/// <summary>
		/// Only one offer or send runs at a time: a non-null m_SendFile blocks a new one. The offer
		/// carries only the file name and its length.
		/// </summary>
		private void m_ctrlFileButton_Click(object sender, System.EventArgs e)
		{	if (m_SendFile != null || m_ctrlOpenFileDialog.ShowDialog(this) != DialogResult.OK)
				return;
			m_SendFile = File.OpenRead(m_ctrlOpenFileDialog.FileName);
			m_bSending = false;
			send(new CFileInfo(Path.GetFileName(m_ctrlOpenFileDialog.FileName), (int)m_SendFile.Length), m_strUserName, null);
		}

		/// <summary>
		/// Each tick drains every connection in a snapshot of the list. Afterwards it sends at most
		/// one file block, so with 50 ms ticks and 8192-byte blocks the transfer is capped at about
		/// 160 KB per second.
		/// </summary>
		private void m_ctrlReceiveTimer_Tick(object sender, System.EventArgs e)
		{	foreach (CSbcWrapper sbc in connections())
			{	try
				{	while (sbc.isDataAvailable(0))
					{	string strTransmitter;
						object message;
						try
						{	message = m_Formatter.Deserialize(sbc, out strTransmitter);
						}
						catch (Exception)
						{	sbc.dropCurrentBlock();
							// A message that can't be read is dropped, and reading continues with
							// the next one.
							continue;
						}
						// The message is forwarded to every other connection before it is handled
						// here, which relays it between the server's clients.
						send(message, strTransmitter, sbc);
						handleMessage(message, strTransmitter);
					}
				}
				catch (Exception)
				{
				}
			}
			if (m_bSending)
				sendNextFileBlock();
		}

		/// <summary>
		/// The timer stops first so that no tick touches the files or dialogs closed below.
		/// </summary>
		private void CChatASDlg_Closed(object sender, System.EventArgs e)
		{	m_ctrlReceiveTimer.Enabled = false;
			if (m_WhiteBoardForm != null)
				m_WhiteBoardForm.Close();
			endSending();
			endReceiving();
		}
		#endregion

		/// <summary>
		/// A whiteboard stroke opens the whiteboard if it isn't shown and redraws it.
		/// </summary>
		private void handleMessage(object a_Message, string a_strTransmitter)
		{	if (a_Message is CTextMessage)
			{	addLine(a_strTransmitter, ((CTextMessage)a_Message).message, ((CTextMessage)a_Message).textColor);
				return;
			}
			if (a_Message is CPaintCommand)
			{	m_WhiteBoard.addCommand((CPaintCommand)a_Message);
				showWhiteBoard();
				m_WhiteBoardForm.Invalidate();
				return;
			}
			// file transfer is between two ends
			if (connections().Length != 1)
				return;
			// File messages are handled only when the window has exactly one connection. With
			// more, they have already been forwarded above and are not acted on here.
			if (a_Message is CFileInfo)
				answerFileOffer((CFileInfo)a_Message, a_strTransmitter);
			else if (a_Message is CFileInfoAnswer && m_SendFile != null && !m_bSending)
			{	if (((CFileInfoAnswer)a_Message).m_bContinue)
				{	m_bSending = true;
					m_SendProgressDlg = new CProgressDlg(m_rm);
					m_SendProgressDlg.Show();
				}
				else
				{	addLine(a_strTransmitter, m_rm.getString("strFileRefused"), Color.Gray);
					endSending();
				}
			}
			else if (a_Message is CFile && m_ReceiveFile != null)
				receiveFileBlock((CFile)a_Message, a_strTransmitter);
		}

		/// <summary>
		/// While a file is already being received, or if the user cancels the dialog, the answer
		/// goes back with m_bContinue left untouched. The dialog title is the strFileOffered text
		/// with $USER$, $FILE$ and $SIZE$ filled in.
		/// </summary>
		private void answerFileOffer(CFileInfo a_FileInfo, string a_strTransmitter)
		{	CFileInfoAnswer answer = new CFileInfoAnswer();
			if (m_ReceiveFile == null)
			{	m_ctrlSaveFileDialog.Title = m_rm.getString("strFileOffered").Replace("$USER$", a_strTransmitter).Replace("$FILE$", a_FileInfo.filename).Replace("$SIZE$", a_FileInfo.size.ToString());
				m_ctrlSaveFileDialog.FileName = a_FileInfo.filename;
				if (m_ctrlSaveFileDialog.ShowDialog(this) == DialogResult.OK)
				{	m_ReceiveFile = File.Create(m_ctrlSaveFileDialog.FileName);
					m_nReceiveSize = a_FileInfo.size;
					m_ReceiveProgressDlg = new CProgressDlg(m_rm);
					m_ReceiveProgressDlg.Show();
					answer.m_bContinue = true;
				}
			}
			send(answer, m_strUserName, null);
		}

		/// <summary>
		/// Sends one block of at most 8192 bytes taken at the current position. For a 20000-byte
		/// file the blocks start at 0, 8192 and 16384, the last holding 3616 bytes, and the
		/// progress shows 40, 81 and then 100. An empty file is sent as one zero-length block and
		/// reports 100.
		/// </summary>
		private void sendNextFileBlock()
		{	if (m_SendProgressDlg.DialogResult == DialogResult.Abort)
			{	endSending();
				return;
			}
			CFile file = new CFile();
			file.pos = (int)m_SendFile.Position;
			file.data = new byte[Math.Min(FILE_BLOCK_SIZE, m_SendFile.Length - m_SendFile.Position)];
			file.size = m_SendFile.Read(file.data, 0, file.data.Length);
			send(file, m_strUserName, null);
			m_SendProgressDlg.setProgess(m_SendFile.Length == 0 ? 100 : (int)(m_SendFile.Position * 100 / m_SendFile.Length));
			if (m_SendFile.Position == m_SendFile.Length)
			{	addLine(m_strUserName, m_rm.getString("strFileSent").Replace("$FILE$", Path.GetFileName(m_SendFile.Name)), Color.Gray);
				endSending();
			}
		}

		/// <summary>
		/// Each block is written at the offset it carries. The transfer ends once the position
		/// reaches the announced size, so for an announced size of 0 it ends on the first block.
		/// </summary>
		private void receiveFileBlock(CFile a_File, string a_strTransmitter)
		{	if (m_ReceiveProgressDlg.DialogResult == DialogResult.Abort)
			{	endReceiving();
				return;
			}
			m_ReceiveFile.Position = a_File.pos;
			m_ReceiveFile.Write(a_File.data, 0, a_File.size);
			m_ReceiveProgressDlg.setProgess(m_nReceiveSize == 0 ? 100 : (int)(m_ReceiveFile.Position * 100 / m_nReceiveSize));
			if (m_ReceiveFile.Position >= m_nReceiveSize)
			{	addLine(a_strTransmitter, m_rm.getString("strFileReceived").Replace("$FILE$", m_ReceiveFile.Name), Color.Gray);
				endReceiving();
			}
		}

		/// <summary>
		/// Clears all of the send state so a new offer can start; it also works when nothing is
		/// being sent.
		/// </summary>
		private void endSending()
		{	if (m_SendFile != null)
				m_SendFile.Close();
			m_SendFile = null;
			m_bSending = false;
			if (m_SendProgressDlg != null)
				m_SendProgressDlg.Close();
			m_SendProgressDlg = null;
		}

		/// <summary>
		/// Clears all of the receive state so the next offer can be accepted; it also works when
		/// nothing is being received.
		/// </summary>
		private void endReceiving()
		{	if (m_ReceiveFile != null)
				m_ReceiveFile.Close();
			m_ReceiveFile = null;
			if (m_ReceiveProgressDlg != null)
				m_ReceiveProgressDlg.Close();
			m_ReceiveProgressDlg = null;
		}
	}
}
