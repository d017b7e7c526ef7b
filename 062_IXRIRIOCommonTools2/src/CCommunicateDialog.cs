/*
 * Sends an array of read and write commands through a communication adapter and counts the results
 * as they come back, storing each read value in the command at the current position. A start timer
 * queues every command at once, after the window handle exists. Each read, write or error event
 * then advances a shared index, the progress bar and the label. Closing is cancelled until the
 * last result or an error sets the close flag, which the hidden run also polls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using IXRIRIO.BaseResourceManager;
using IXRIRIO.DeviceModule;

namespace IXRIRIO.CommonTools2
{
	/// <summary>
	/// Dialog to communicate with the devices
	/// </summary>
	public class CCommunicateDialog : System.Windows.Forms.Form
	{
		private ProgressBar m_ctrlProgressBar;
		private Label m_ctrlPleaseWaitLabel;
		private PictureBox m_ctrlIXRIRIOPictureBox;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Set true by the last result or by an error; until then the Closing handler cancels every
		/// close and procesessCommandsWithoutGUI keeps waiting.
		/// </summary>
		private bool m_bCanClose;
		private CCommunicationCommand[] m_Commands;
		/// <summary>
		/// Index of the command whose result is expected next, so read values are matched to
		/// commands by position and results must arrive in the order the commands were queued.
		/// </summary>
		private int m_nCommandNr;
		private CEasyCommunicationAdapter m_Communication;
		private Timer m_ctrlStartTimer;
		private string m_strApplicationTitle;

		private bool m_bError;
		/// <summary>
		/// true if the communication has an error
		/// </summary>
		public bool error {
			get {
				return m_bError;
			}
		}

		/// <summary>
		/// Constructor. Save the values and register newResultEvent from m_Communication
		/// </summary>
		/// <param name="a_Communication">Communication to read or write</param>
		/// <param name="a_Commands">Commands for <paramref name="a_Communication"/>></param>
		/// <param name="a_strApplicationTitle">Caption of the Application</param>
		/// <seealso cref="CCommunicationCommand"/>
		public CCommunicateDialog(CEasyCommunicationAdapter a_Communication, CCommunicationCommand[] a_Commands, string a_strApplicationTitle)
		{
			InitializeComponent();
			CStaticLanguage.rm.initForm(this);

			m_bCanClose = false;
			m_nCommandNr = 0;

			m_Commands = a_Commands;
			// The bar moves one step per result: three commands give a maximum of 3 and values 1,
			// 2 and 3.
			m_ctrlProgressBar.Maximum = m_Commands.Length;

			m_Communication = a_Communication;

			m_strApplicationTitle = a_strApplicationTitle;

			a_Communication.errorResultEvent += new CEasyCommunicationThread.ErrorEventHandler(a_Communication_errorResultEvent);
			a_Communication.readAsyncResultEvent += new CReadItemCommand.ReadResultEventHandler(a_Communication_readAsyncResultEvent);
			a_Communication.writeAsyncResultEvent += new CWriteItemCommand.WriteResultEventHandler(a_Communication_writeAsyncResultEvent);
			m_bError = false;

			a_Communication.invokeForm = this;
		}

		/// <summary>
		/// Process all commands without displaing the progress bar
		/// </summary>
		public void procesessCommandsWithoutGUI()
		{
			// Clears the form set by the constructor before queuing, then blocks the caller,
			// checking the close flag every 100 ms until the last result or an error arrives.
			m_Communication.invokeForm = null;
			processCommands();
			while (!m_bCanClose)
			{
				System.Threading.Thread.Sleep(100);
			}
		}

		/// <summary>
		/// Ausführen der kommandos in m_Commands
		/// </summary>
		private void processCommands()
		{
			foreach (CCommunicationCommand command in m_Commands)
			{
				switch (command.type)
				{
					case 'w':
					case 'W':
					case 'x':
					case 'X':
						// Lower and upper case w and x both write the command's data, and r reads.
						// Any other type throws after the earlier commands in the array have
						// already been queued.
						m_Communication.writeAsync(command.command, command.data);
						break;
					case 'r':
					case 'R':
						m_Communication.readAsync(command.command);
						break;
					default:
						throw new ArgumentException(command.type + " ist ungültig. Verwenden sie R oder W.");
				}
			}
		}

		/// <summary>
		/// Cleaning up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CCommunicateDialog));
			this.m_ctrlProgressBar = new System.Windows.Forms.ProgressBar();
			this.m_ctrlPleaseWaitLabel = new System.Windows.Forms.Label();
			this.m_ctrlIXRIRIOPictureBox = new System.Windows.Forms.PictureBox();
			this.m_ctrlStartTimer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// m_ctrlProgressBar
			// 
			this.m_ctrlProgressBar.Location = new System.Drawing.Point(64, 48);
			this.m_ctrlProgressBar.Name = "m_ctrlProgressBar";
			this.m_ctrlProgressBar.Size = new System.Drawing.Size(240, 23);
			this.m_ctrlProgressBar.TabIndex = 0;
			// 
			// m_ctrlPleaseWaitLabel
			// 
			this.m_ctrlPleaseWaitLabel.Location = new System.Drawing.Point(64, 8);
			this.m_ctrlPleaseWaitLabel.Name = "m_ctrlPleaseWaitLabel";
			this.m_ctrlPleaseWaitLabel.Size = new System.Drawing.Size(240, 32);
			this.m_ctrlPleaseWaitLabel.TabIndex = 1;
			this.m_ctrlPleaseWaitLabel.Text = "m_ctrlPleaseWaitLabel";
			this.m_ctrlPleaseWaitLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_ctrlIXRIRIOPictureBox
			// 
			this.m_ctrlIXRIRIOPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlIXRIRIOPictureBox.Image")));
			this.m_ctrlIXRIRIOPictureBox.Location = new System.Drawing.Point(8, 16);
			this.m_ctrlIXRIRIOPictureBox.Name = "m_ctrlIXRIRIOPictureBox";
			this.m_ctrlIXRIRIOPictureBox.Size = new System.Drawing.Size(48, 48);
			this.m_ctrlIXRIRIOPictureBox.TabIndex = 2;
			this.m_ctrlIXRIRIOPictureBox.TabStop = false;
			// 
			// m_ctrlStartTimer
			// 
			this.m_ctrlStartTimer.Enabled = true;
			this.m_ctrlStartTimer.Tick += new System.EventHandler(this.m_ctrlStartTimer_Tick);
			// 
			// CCommunicateDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(314, 80);
			this.Controls.Add(this.m_ctrlIXRIRIOPictureBox);
			this.Controls.Add(this.m_ctrlPleaseWaitLabel);
			this.Controls.Add(this.m_ctrlProgressBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "CCommunicateDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CCommunicateDialog";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CCommunicateDialog_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// newResult Event from the communication
		/// </summary>
		/// <param name="a_Sender">Communication</param>
		/// <param name="a_ReadEventArgs">Data read from the communication</param>
		private void a_Communication_readAsyncResultEvent(object a_Sender, CReadItemEventArg a_ReadEventArgs)
		{
			// The caller finds read results in its own array after the run.
			m_Commands[m_nCommandNr].data = a_ReadEventArgs.Value;
			nextCommand();
		}

		/// <summary>
		/// newResult Event from the communication
		/// </summary>
		/// <param name="a_Sender">Communication</param>
		/// <param name="a_EventArgs">Status information</param>
		private void a_Communication_writeAsyncResultEvent(object a_Sender, CWriteItemEventArg a_EventArgs)
		{
			nextCommand();
		}

		/// <summary>
		/// Go to the next Command. If all Command processed close dialog
		/// </summary>
		private void nextCommand()
		{
			// Shows the text of the command at the current index before the index moves on.
			setText();

			m_nCommandNr++;

			// The controls are touched only on the form's own thread; otherwise the update is
			// skipped while the count still advances.
			if (!InvokeRequired)
			{
				m_ctrlProgressBar.Value = m_nCommandNr;
			}
			if (m_nCommandNr == m_Commands.Length)
			{
				m_bCanClose = true;
				detachEvents();
				if (!InvokeRequired)
				{
					// A hidden dialog is not closed; in the hidden run the flag alone ends the
					// wait.
					if (this.Visible)
					{
						this.Close();
					}
				}
			}
		}

		/// <summary>
		/// Set the text (if the text of the command is "" the m_ctrlPleaseWaitLabel)
		/// </summary>
		private void setText()
		{
			if (InvokeRequired)
			{
				return;
			}
			// Empty or whitespace-only command text falls back to the localized wait message.
			if (m_Commands[m_nCommandNr].text.Trim() == "")
			{
				m_ctrlPleaseWaitLabel.Text = CStaticLanguage.rm.getString("m_ctrlPleaseWaitLabel");
			}
			else
			{
				m_ctrlPleaseWaitLabel.Text = m_Commands[m_nCommandNr].text;
			}
		}

		/// <summary>
		/// Unable to close this form if the communication is still running
		/// </summary>
		/// <param name="sender">unused</param>
		/// <param name="e">Let the closing cancel if the communication ist still running</param>
		private void CCommunicateDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = !m_bCanClose;
		}

		/// <summary>
		/// Remove the handlers registered on m_Communication by the constructor
		/// </summary>
		private void detachEvents()
		{
			m_Communication.errorResultEvent -= new CEasyCommunicationThread.ErrorEventHandler(a_Communication_errorResultEvent);
			m_Communication.readAsyncResultEvent -= new CReadItemCommand.ReadResultEventHandler(a_Communication_readAsyncResultEvent);
			m_Communication.writeAsyncResultEvent -= new CWriteItemCommand.WriteResultEventHandler(a_Communication_writeAsyncResultEvent);
		}


		private void m_ctrlStartTimer_Tick(object sender, System.EventArgs e)
		{
			// Commands are sent only once the window handle exists; earlier ticks do nothing, and
			// disabling the timer keeps the commands from being queued twice.
			if (this.IsHandleCreated)
			{
				processCommands();
				setText();
				m_ctrlStartTimer.Enabled = false;
			}
		}

		/// <summary>
		/// An error on communication
		/// </summary>
		/// <param name="a_Sender">unused</param>
		/// <param name="a_EventArgs">Contains the error string</param>
		private void a_Communication_errorResultEvent(object a_Sender, CErrorEventArg a_EventArgs)
		{
			MessageBox.Show(a_EventArgs.error, m_strApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			// The error ends the run: the flag lets the dialog close, and the error property
			// reports true to the caller.
			m_bError = true;
			m_bCanClose = true;
			detachEvents();
			if (!InvokeRequired)
			{
				Close();
			}
		}
	}
}
