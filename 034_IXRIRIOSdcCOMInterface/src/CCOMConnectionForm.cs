/*
 * Lets the user choose the connection the protocol adapter uses, and optionally a baud rate, from
 * parallel arrays of internal names and display names. Only the first a_nShowCount entries are
 * listed and searched. OK maps the chosen display name back to its internal name and sets it on
 * the adapter. Detect starts a worker thread that tries each listed connection in turn, puts the
 * previous connection back, and reports the first one where a device answered. The worker reaches
 * controls only through Invoke, and the form refuses to close while the thread reference is set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using IXRIRIO.SdcProtocolAdapter_CS;
using IXRIRIO.ResourceManager;
using System.Threading;

namespace IXRIRIO.SdcCOMInterface
{
	public class CCOMConnectionForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button m_ctrlOKButton;
		private System.Windows.Forms.Button m_ctrlCancelButton;
		private System.Windows.Forms.Label m_ctrlCOMLabel;
		private System.Windows.Forms.ComboBox m_ctrlCOMComboBox;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private IXRIRIO.BaseInterfaces.IfProtocolAdapter m_Protocoladapter;
		private System.Windows.Forms.Button m_ctrlDetectButton;
		private System.Windows.Forms.Label m_ctrlDetectLabel;
		private IXRIRIO.ResourceManager.CLanguageResourceManager m_rm;
		private System.Windows.Forms.GroupBox m_ctrlDetectGroupBox;
		private System.Windows.Forms.Button m_ctrlDetectCancelButton;
		private System.Threading.Thread m_detectThread;
		/// <summary>
		/// Set by the detect cancel button and read by the worker before each port; volatile so the
		/// worker sees the UI thread's write.
		/// </summary>
		private volatile bool m_bTerminated;
		/// <summary>
		/// Index i here is the internal name shown as m_strConnectionsDisplayName[i]; the
		/// constructor checks that both arrays have the same length.
		/// </summary>
		private string[] m_strConnections;
		private System.Windows.Forms.ComboBox m_ctrlBaudRateComboBox;
		private System.Windows.Forms.Label m_ctrlBaudRateLabel;
		private string[] m_strConnectionsDisplayName;
		private int m_nShowCount;
		private string m_strPreselectedConnection;

		public CCOMConnectionForm(IXRIRIO.BaseInterfaces.IfProtocolAdapter a_Protocoladapter, IXRIRIO.ResourceManager.CLanguageResourceManager a_rm, string[] a_strConnections, string[] a_strConnectionDisplayNames, int a_nShowCount, bool a_bDetectAvailable,string[] a_strBaudRates,int a_nBaudRateIndex)
		{
			m_Protocoladapter = a_Protocoladapter;

			//
			// Erforderlich für die Unterstützung des Windows Form-Designers
			//
			InitializeComponent();

			a_rm.initForm(this);
			m_rm = a_rm;
			m_nShowCount = a_nShowCount;
		
			//Detect button visible, if this feature is available.
			m_ctrlDetectGroupBox.Visible = a_bDetectAvailable;
			if (a_bDetectAvailable == false)
			{
				// Shrinks the window by the height of the hidden group box so no empty gap is
				// left.
				this.Height -= m_ctrlDetectGroupBox.Height;
			}

			if (a_strConnectionDisplayNames.Length != a_strConnections.Length)
			{
				throw new ArgumentException("Die Anzahl von a_strConnectionDisplayNames und a_strConnections muss gleich sein.");
			}

			// A count of 0 leaves the list empty, and a count equal to the array length lists
			// every entry.
			if ((a_nShowCount < 0) || (a_nShowCount > a_strConnectionDisplayNames.Length))
			{
				throw new ArgumentException("a_nShowCount darf nicht < 0 sein und nicht > a_strConnections");
			}
			m_strConnectionsDisplayName = a_strConnectionDisplayNames;
			m_strConnections = a_strConnections;

			for (int i=0; i < a_nShowCount; i++)
			{
				m_ctrlCOMComboBox.Items.Add(m_strConnectionsDisplayName[i]);
			}

			// BaudRate initialisieren
			if (a_strBaudRates != null)
			{// BaudRate verfügbar
				foreach(string str in a_strBaudRates)
				{
					m_ctrlBaudRateComboBox.Items.Add(str);
				}
				m_ctrlBaudRateComboBox.SelectedIndex = a_nBaudRateIndex;
			}
			else
			{
				m_ctrlBaudRateComboBox.Visible = false;
				m_ctrlBaudRateLabel.Visible = false;
			}


			// Preselects the adapter's current connection; a connection not found in the array
			// gives an empty text.
			m_strPreselectedConnection = m_Protocoladapter.getConnection();
			m_ctrlCOMComboBox.Text = getDisplayName(m_strPreselectedConnection);

			//Wenn keine Verbindung zum Server existiert, dann automatische Detection ausschalten.
			if (m_Protocoladapter.isServerConnected() == false)
			{
				m_ctrlDetectButton.Enabled = false;
			}
		}

		/// <summary>
		/// Linear search that returns the display name at the index of the first matching internal
		/// name, or an empty string when nothing matches.
		/// </summary>
		private string getDisplayName(string a_strConnection)
		{
			int nCount = 0;
			foreach(string str in m_strConnections)
			{
				if (a_strConnection == str)
				{
					return m_strConnectionsDisplayName[nCount];
				}
				nCount++;
			}

			return string.Empty;
		}

		/// <summary>
		/// Mirror of getDisplayName; when two display names are equal, the first one's internal
		/// name is returned.
		/// </summary>
		private string getName(string a_strConnectionDisplayName)
		{
			int nCount = 0;
			foreach(string str in m_strConnectionsDisplayName)
			{
				if (nCount >= m_nShowCount)
				{
					break;
				}
				if (a_strConnectionDisplayName == str)
				{
					return m_strConnections[nCount];
				}
				nCount++;
			}

			// The preselected current connection stays valid even when it is not listed.
			if (a_strConnectionDisplayName != "" && a_strConnectionDisplayName == getDisplayName(m_strPreselectedConnection))
			{
				return m_strPreselectedConnection;
			}

			return string.Empty;
		}

		public string baudRate
		{
			get
			{
				return m_ctrlBaudRateComboBox.Text;
			}
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_ctrlOKButton = new System.Windows.Forms.Button();
			this.m_ctrlCancelButton = new System.Windows.Forms.Button();
			this.m_ctrlCOMLabel = new System.Windows.Forms.Label();
			this.m_ctrlCOMComboBox = new System.Windows.Forms.ComboBox();
			this.m_ctrlDetectButton = new System.Windows.Forms.Button();
			this.m_ctrlDetectLabel = new System.Windows.Forms.Label();
			this.m_ctrlDetectGroupBox = new System.Windows.Forms.GroupBox();
			this.m_ctrlDetectCancelButton = new System.Windows.Forms.Button();
			this.m_ctrlBaudRateComboBox = new System.Windows.Forms.ComboBox();
			this.m_ctrlBaudRateLabel = new System.Windows.Forms.Label();
			this.m_ctrlDetectGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_ctrlOKButton
			// 
			this.m_ctrlOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_ctrlOKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlOKButton.Location = new System.Drawing.Point(232, 8);
			this.m_ctrlOKButton.Name = "m_ctrlOKButton";
			this.m_ctrlOKButton.Size = new System.Drawing.Size(89, 26);
			this.m_ctrlOKButton.TabIndex = 0;
			this.m_ctrlOKButton.Text = "m_ctrlOKButton";
			this.m_ctrlOKButton.Click += new System.EventHandler(this.m_ctrlOKButton_Click);
			// 
			// m_ctrlCancelButton
			// 
			this.m_ctrlCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_ctrlCancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlCancelButton.Location = new System.Drawing.Point(232, 40);
			this.m_ctrlCancelButton.Name = "m_ctrlCancelButton";
			this.m_ctrlCancelButton.Size = new System.Drawing.Size(89, 26);
			this.m_ctrlCancelButton.TabIndex = 1;
			this.m_ctrlCancelButton.Text = "m_ctrlCancelButton";
			this.m_ctrlCancelButton.Click += new System.EventHandler(this.m_ctrlCancelButton_Click);
			// 
			// m_ctrlCOMLabel
			// 
			this.m_ctrlCOMLabel.Location = new System.Drawing.Point(8, 0);
			this.m_ctrlCOMLabel.Name = "m_ctrlCOMLabel";
			this.m_ctrlCOMLabel.Size = new System.Drawing.Size(208, 24);
			this.m_ctrlCOMLabel.TabIndex = 2;
			this.m_ctrlCOMLabel.Text = "m_ctrlCOMLabel";
			this.m_ctrlCOMLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_ctrlCOMComboBox
			// 
			this.m_ctrlCOMComboBox.Location = new System.Drawing.Point(8, 24);
			this.m_ctrlCOMComboBox.Name = "m_ctrlCOMComboBox";
			this.m_ctrlCOMComboBox.Size = new System.Drawing.Size(136, 21);
			this.m_ctrlCOMComboBox.TabIndex = 3;
			// 
			// m_ctrlDetectButton
			// 
			this.m_ctrlDetectButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlDetectButton.Location = new System.Drawing.Point(48, 48);
			this.m_ctrlDetectButton.Name = "m_ctrlDetectButton";
			this.m_ctrlDetectButton.Size = new System.Drawing.Size(96, 26);
			this.m_ctrlDetectButton.TabIndex = 4;
			this.m_ctrlDetectButton.Text = "m_ctrlDetectButton";
			this.m_ctrlDetectButton.Click += new System.EventHandler(this.m_ctrlDetectButton_Click);
			// 
			// m_ctrlDetectLabel
			// 
			this.m_ctrlDetectLabel.Location = new System.Drawing.Point(16, 16);
			this.m_ctrlDetectLabel.Name = "m_ctrlDetectLabel";
			this.m_ctrlDetectLabel.Size = new System.Drawing.Size(280, 23);
			this.m_ctrlDetectLabel.TabIndex = 5;
			this.m_ctrlDetectLabel.Text = "m_ctrlDetectLabel";
			this.m_ctrlDetectLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_ctrlDetectGroupBox
			// 
			this.m_ctrlDetectGroupBox.Controls.Add(this.m_ctrlDetectCancelButton);
			this.m_ctrlDetectGroupBox.Controls.Add(this.m_ctrlDetectButton);
			this.m_ctrlDetectGroupBox.Controls.Add(this.m_ctrlDetectLabel);
			this.m_ctrlDetectGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlDetectGroupBox.Location = new System.Drawing.Point(8, 104);
			this.m_ctrlDetectGroupBox.Name = "m_ctrlDetectGroupBox";
			this.m_ctrlDetectGroupBox.Size = new System.Drawing.Size(312, 88);
			this.m_ctrlDetectGroupBox.TabIndex = 6;
			this.m_ctrlDetectGroupBox.TabStop = false;
			this.m_ctrlDetectGroupBox.Text = "m_ctrlDetectGroupBox";
			// 
			// m_ctrlDetectCancelButton
			// 
			this.m_ctrlDetectCancelButton.Enabled = false;
			this.m_ctrlDetectCancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlDetectCancelButton.Location = new System.Drawing.Point(168, 48);
			this.m_ctrlDetectCancelButton.Name = "m_ctrlDetectCancelButton";
			this.m_ctrlDetectCancelButton.Size = new System.Drawing.Size(96, 26);
			this.m_ctrlDetectCancelButton.TabIndex = 6;
			this.m_ctrlDetectCancelButton.Text = "m_ctrlDetectCancelButton";
			this.m_ctrlDetectCancelButton.Click += new System.EventHandler(this.m_ctrlDetectCancelButton_Click);
			// 
			// m_ctrlBaudRateComboBox
			// 
			this.m_ctrlBaudRateComboBox.Location = new System.Drawing.Point(8, 72);
			this.m_ctrlBaudRateComboBox.Name = "m_ctrlBaudRateComboBox";
			this.m_ctrlBaudRateComboBox.Size = new System.Drawing.Size(136, 21);
			this.m_ctrlBaudRateComboBox.TabIndex = 8;
			// 
			// m_ctrlBaudRateLabel
			// 
			this.m_ctrlBaudRateLabel.Location = new System.Drawing.Point(8, 48);
			this.m_ctrlBaudRateLabel.Name = "m_ctrlBaudRateLabel";
			this.m_ctrlBaudRateLabel.Size = new System.Drawing.Size(208, 24);
			this.m_ctrlBaudRateLabel.TabIndex = 7;
			this.m_ctrlBaudRateLabel.Text = "m_ctrlBaudRateLabel";
			this.m_ctrlBaudRateLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// CCOMConnectionForm
			// 
			this.AcceptButton = this.m_ctrlOKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_ctrlCancelButton;
			this.ClientSize = new System.Drawing.Size(330, 200);
			this.Controls.Add(this.m_ctrlBaudRateComboBox);
			this.Controls.Add(this.m_ctrlBaudRateLabel);
			this.Controls.Add(this.m_ctrlDetectGroupBox);
			this.Controls.Add(this.m_ctrlCOMComboBox);
			this.Controls.Add(this.m_ctrlCOMLabel);
			this.Controls.Add(this.m_ctrlCancelButton);
			this.Controls.Add(this.m_ctrlOKButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CCOMConnectionForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CCOMConnectionForm";
			this.TopMost = true;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CCOMConnectionForm_Closing);
			this.m_ctrlDetectGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void m_ctrlOKButton_Click(object sender, System.EventArgs e)
		{
			string strCOM = getName(m_ctrlCOMComboBox.Text);

			if (strCOM == "")
			{
				MessageBox.Show("Bitte geben sie eine gültige Verbindung an.");
				// Setting DialogResult back to None keeps the dialog open, because the OK button's
				// own DialogResult would otherwise close it after this handler.
				this.DialogResult = DialogResult.None;
				return;
			}

			m_Protocoladapter.setConnection(strCOM);
		}

		private void m_ctrlDetectButton_Click(object sender, System.EventArgs e)
		{
			// Disables every control that could change the connection or close the dialog while
			// the worker runs; endThread turns them back on.
			m_ctrlDetectButton.Enabled = false;
			m_ctrlCancelButton.Enabled = false;
			m_ctrlOKButton.Enabled = false;
			m_ctrlCOMComboBox.Enabled = false;
			m_bTerminated = false;
			m_detectThread = new Thread(new ThreadStart(detectThread));
			m_detectThread.Start();
			m_ctrlDetectCancelButton.Enabled = true;
		}

		private delegate void setTextDelegate(string a_strText);

		private void setDectectLabelText(string a_strText)
		{
			m_ctrlDetectLabel.Text = a_strText;
		}

		private void endThread()
		{
			m_ctrlDetectButton.Enabled = true;
			m_ctrlCancelButton.Enabled = true;
			m_ctrlDetectCancelButton.Enabled = false;
			m_ctrlOKButton.Enabled = true;
			m_ctrlCOMComboBox.Enabled = true;
		}

		private void setCOMComboboxText(string a_strText)
		{
			m_ctrlCOMComboBox.Text = a_strText;
		}

		private void detectThread()
		{
			// Records whether disconnecting the current device succeeded, so the old connection is
			// reconnected at the end only in that case.
			bool bConnected = true;
			string strOldConnection = m_Protocoladapter.getConnection();
			int nTeredoIndex = -1;

			try
			{
				try
				{
					m_Protocoladapter.disconnectFromDevice();
				}
				catch
				{
					bConnected = false;
				}

				for (int i=0; i < m_nShowCount; i++)
				{
					if (m_bTerminated)
					{
						break;
					}
					
					this.m_ctrlDetectLabel.Invoke(new setTextDelegate(this.setDectectLabelText), new object[] { m_rm.getString("strCheckCOMPort").Replace("$Port$",m_strConnectionsDisplayName[i])});

					m_Protocoladapter.setConnection(m_strConnections[i]);
					try
					{
						m_Protocoladapter.connectToDevice();
					}
					catch
					{
						// A port that fails to connect is skipped, and the loop moves on to the
						// next one.
						continue;
					}

					// The first port that reports a device wins; it is disconnected before the
					// loop ends so the old connection can be restored.
					if (m_Protocoladapter.isDeviceConnected())
					{
						m_Protocoladapter.disconnectFromDevice();
						nTeredoIndex = i;
						break;
					}
					
					m_Protocoladapter.disconnectFromDevice();
				}

				// Runs after a cancel or a hit too, so the adapter ends on the connection it had
				// before the search; a found port only goes into the combo box until OK sets it.
				m_Protocoladapter.setConnection(strOldConnection);
				
				if (bConnected == true)
				{
					m_Protocoladapter.connectToDevice();
				}
			}
			catch (Exception)
			{
				try
				{
					m_Protocoladapter.setConnection(strOldConnection);
					if (bConnected == true)
					{
						m_Protocoladapter.connectToDevice();
					}
				}
				catch
				{
				}
			}

			// The index stays -1 when no port answered, when cancel stopped the loop before a hit,
			// or when an exception left the loop early.
			if (nTeredoIndex < 0)
			{
				m_ctrlDetectLabel.Invoke(new setTextDelegate(this.setDectectLabelText), new object[] { m_rm.getString("strDetectNotFoundCOM")});
			}
			else
			{
				this.m_ctrlCOMComboBox.Invoke(new setTextDelegate(this.setCOMComboboxText), new object[] {m_strConnectionsDisplayName[nTeredoIndex]});
				m_ctrlDetectLabel.Invoke(new setTextDelegate(this.setDectectLabelText), new object[] { m_rm.getString("strDetectFoundCOM").Replace("$Port$",m_strConnectionsDisplayName[nTeredoIndex])});
			}
			this.m_ctrlDetectLabel.Invoke(new MethodInvoker(this.endThread));

			// Clearing the reference lets the Closing handler allow the form to close again.
			m_detectThread = null;
		}

		private void CCOMConnectionForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (m_detectThread != null)
			{
				// Closing is refused while the worker still runs, because it keeps calling Invoke
				// on this form's controls.
				e.Cancel = true;
			}
		}

		private void m_ctrlDetectCancelButton_Click(object sender, System.EventArgs e)
		{
			// Only requests a stop: the worker reads the flag before the next port, so a port
			// already being tried finishes first.
			m_bTerminated = true;
			m_ctrlDetectCancelButton.Enabled = false;
		}

		private void m_ctrlCancelButton_Click(object sender, System.EventArgs e)
		{
		
		}
	}
}
