/*
 * Runs a Windows Forms server that accepts TCP clients, shares device connections between them,
 * loads service assemblies on request and shows a merged, time-ordered log. Main registers the
 * program path and takes a named mutex, then builds the dialog. The constructor reads the command
 * line, starts the TCP server, one waiting communication thread and the HTTP server. Each time a
 * thread reports a connection, a new waiting thread is started, so one listener is always pending.
 * Thread and service state lives in ArrayLists whose freed slots are set to null rather than
 * removed, so an index stays valid for as long as its entry is alive. On closing, every thread is
 * told to stop before any of them is waited for.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.Security;
using System.Timers;
using System.Threading;
using System.IO;
using System.Resources;
using Microsoft.Win32;
using IXRIRIO.BaseInterfaces;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.IfAS;
using IXRIRIO.BaseTools;
using IXRIRIO.CommunicationUtils.Exceptions;
using IXRIRIO.CommunicationTools;
using IXRIRIO.ResourceManager;
using IXRIRIO.PureBaseTools;
using IXRIRIO.HTTPServer;

namespace IXRIRIO.Sdc_Server.SCS_CS
{
    /// <summary>
    /// Main form and owner of all server state: TCP and device thread tables, service handle
    /// tables, logging buffers and the HTTP server all hang off this instance.
    /// </summary>
    public class CSCSDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox m_ctrlPort;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox m_ctrlLoggingCheck;
		private System.Windows.Forms.CheckBox m_ctrlTCPLogging;
		private System.Windows.Forms.CheckBox m_ctrlDeviceLogging;
		private System.Windows.Forms.CheckBox m_ctrlAllLogging;
		private System.Windows.Forms.ListView m_ctrlLoggingList;
		private System.Windows.Forms.ColumnHeader m_ctrlLoggingList_Header1;
		private System.Windows.Forms.ColumnHeader m_ctrlLoggingList_Header2;
		private System.Windows.Forms.ColumnHeader m_ctrlLoggingList_Header3;
		private System.Windows.Forms.ColumnHeader m_ctrlLoggingList_Header4;

		/// <summary>
		/// Holds CTCPCommunicationThread objects or null; startTCPThread refills the first null
		/// slot, and OnLogging names a log source "TCPThread:" plus its slot index.
		/// </summary>
		private ArrayList	m_TCPThreads	= new ArrayList();
		/// <summary>
		/// Holds CDeviceThread objects or null and is used as the lock object for most lookups and
		/// slot changes; log sources are named by slot index here as well.
		/// </summary>
		private ArrayList	m_DeviceThreads = new ArrayList();
		
		/// <summary>
		/// Source of the rotating tray icons and the message shown when the last connection closes;
		/// language-dependent dialog texts come from m_rm instead.
		/// </summary>
		private System.Resources.ResourceManager m_Resource = new System.Resources.ResourceManager("SCS_CS.SCS_CS", System.Reflection.Assembly.GetExecutingAssembly());

		/// <summary>
		/// One log buffer shared by every TCP thread; OnLogging drains it on each tick.
		/// </summary>
		private CLogging	m_TCPlogging		= new CLogging();
		/// <summary>
		/// One log buffer shared by every device thread; OnLogging drains it separately from the
		/// TCP buffer.
		/// </summary>
		private CLogging	m_DeviceLogging		= new CLogging();

		/// <summary>
		/// The four service lists are parallel, so index i in each refers to the same handle, and a
		/// handle equals index + 1. Entries are nulled on unload and never removed, which keeps
		/// every other handle valid. Several slots may point to the same service instance.
		/// </summary>
		private ArrayList	m_ServiceList		= new ArrayList();
		/// <summary>
		/// Holds the coClass string each handle was loaded with; OnLoadService looks for reuse here
		/// and OnUnloadService counts the remaining users here.
		/// </summary>
		private ArrayList	m_ServiceListCLSIDs = new ArrayList();
		/// <summary>
		/// Holds the temporary window created for a "$HWND" parameter, or null; only the slot that
		/// started the service owns a window.
		/// </summary>
		private ArrayList	m_ServiceForms		= new ArrayList();
		/// <summary>
		/// Holds the IfSbc passed at load time, so unloading can remove exactly that connection
		/// from a shared service.
		/// </summary>
		private ArrayList	m_ServiceListSbcs   = new ArrayList();

		/// <summary>
		/// Maps a connection string to its CScheduler; getScheduler fills it lazily.
		/// </summary>
		private Hashtable	m_Schedulers		= new Hashtable();
  
		private CGenericServer	m_Server	= new CGenericServer();
		
		/// <summary>
		/// HTTP listening port; the /httpport: switch can replace it before the HTTP server is
		/// created.
		/// </summary>
		private int m_nHTTPPort = 80;

		/// <summary>
		/// Snapshot of the password fields taken by apply and processCommandLine; startTCPThread
		/// reads these rather than the text boxes, so new threads use applied values, not text
		/// still being edited.
		/// </summary>
		private volatile string m_strRWPassword = "";
		private volatile string m_strReadOnlyPassword = "";

		private System.Windows.Forms.NotifyIcon		m_ctrlSystemTrayIcon;
		private System.Timers.Timer					m_ctrlLoggingTimer;
		private System.Timers.Timer					m_ctrlSelfTerminateTimer;
		private System.ComponentModel.IContainer	components;
		private System.Windows.Forms.ContextMenu	m_ctrlContextMenuLogging;
		private System.Windows.Forms.MenuItem		autoScroll;
		private System.Windows.Forms.MenuItem		menuItem1;
		private System.Windows.Forms.MenuItem		deleteAll;
		private System.Windows.Forms.MenuItem		selectAll;
		private System.Windows.Forms.MenuItem		selectNothing;
		private System.Windows.Forms.MenuItem		saveSelected;
		private System.Windows.Forms.SaveFileDialog m_ctrlSaveLogFileDlg;
		private System.Windows.Forms.TextBox m_ctrlRWPassword;
		private System.Windows.Forms.RadioButton m_ctrlNoPasswordRadio;
		private System.Windows.Forms.RadioButton m_ctrlRWPasswordRadio;
		private System.Windows.Forms.RadioButton m_ctrlReadOnlyPasswordRadio;
		private CSCSHTTPServer m_HTTPServer;
		private System.Windows.Forms.Label m_ctrlReadonlyPasswordLabel;
		private System.Windows.Forms.Label m_ctrlRWPasswordLabel;
		private System.Windows.Forms.Label m_ctrlTCPPortLabel;
		private System.Windows.Forms.TextBox m_ctrlReadOnlyPassword;
		private System.Windows.Forms.Timer m_ctrlSmallTimer;
		private System.Windows.Forms.CheckBox m_ctrlOnlyLocal;
		private System.Windows.Forms.GroupBox m_ctrlPropertiesGroupBox;
		private System.Windows.Forms.Button m_ctrlApplyButton;
		private System.Windows.Forms.Button m_ctrlCloseButton;
		private System.Windows.Forms.ColumnHeader m_ctrlLoggingList_Header5;

		/// <summary>
		/// Language-ResourceManager
		/// </summary>
		private IXRIRIO.ResourceManager.CLanguageResourceManager m_rm;

		/// <summary>
		/// Set by /selfterminate; together with m_bWasConnection it lets the self-terminate timer
		/// close the dialog.
		/// </summary>
		private bool m_bSelfTerminate	= false;
		/// <summary>
		/// Becomes true on the first client connection, so self-termination never happens before
		/// anyone has connected.
		/// </summary>
		private bool m_bWasConnection	= false;
		/// <summary>
		/// While true, OnVisibleChanged keeps the form hidden; the small timer clears it.
		/// </summary>
		private bool m_bNotVisible		= false;

		/// <summary>
		/// Applied radio-button state, read by startTCPThread to decide which passwords each new
		/// thread receives.
		/// </summary>
		private volatile bool m_bCheckedRWPasswordRadio = false;
		private volatile bool m_bCheckedReadOnlyPasswordRadio = false;

		/// <summary>
		/// Zeiger auf den COMMUNICATION_CENTERAlief-Server
		/// </summary>
		public CGenericServer server
		{
			// Exposes the shared TCP server object.
			get
			{
                return m_Server;
			}
		}

		/// <summary>
		/// Static, so code without a reference to the dialog can check shutdown through isShutDown;
		/// it is set in SCSDlg_Closing once the closing prompts allow it.
		/// </summary>
		private static volatile bool m_bShutDown = false;
        
		/// <summary>
		/// Initialisiert den Language-ResourceManager und die darin enthaltenen MessageTables
		/// </summary>
		private void InitializeComponentLanguage()
		{
			// neues Dialog mit Sprachierung
			m_rm.initForm(this);
		}

		/// <summary>
		/// The Conditional attribute removes every call to this method from builds without DEBUG
		/// defined; the body is empty.
		/// </summary>
		[System.Diagnostics.Conditional("DEBUG")]
		private void enableDebugFeatures()
		{
		}
		
  		/// <summary>
  		/// The order of steps matters: the command line must be read before the server, the TCP
  		/// thread and the HTTP server start, so /port:, /onlylocal and the passwords apply from the
  		/// start.
  		/// </summary>
  		public CSCSDlg(string[] a_args)
		{
            // Makes relative paths such as the language file and the web root resolve against the
            // program folder, whatever the launch directory was.
            Directory.SetCurrentDirectory(Application.StartupPath);

			// Initialisierung des Dialogs
			InitializeComponent();

			// Initialisierung von einigen Werten.
            int nBorderUpDown = Size.Height - ClientSize.Height ;
            // Collapses the form to the settings row: 120 pixels of client height plus the title
            // and border height. For example, with a 39-pixel border the outer height is fixed at
            // 159. The logging list stays hidden until logging is switched on.
            MinimumSize = new Size(628, 120 + nBorderUpDown);
            MaximumSize = new Size(628, 120 + nBorderUpDown);
            Size = new Size(628, 120 + nBorderUpDown);

			// Created after InitializeComponent, because initForm localises controls that must
			// already exist.
			m_rm = new CLanguageResourceManager("SCS_CS_Languages.xml");
			InitializeComponentLanguage();

			bool bSmall;
			// bSmall reports whether /s was given.
			processCommandLine(a_args, out bSmall);

			//Timer zum runter fahren starten
			m_ctrlSelfTerminateTimer.Start();
	
			// TCP-Server-Server starten.
			m_Server.startServer(Convert.ToInt32(m_ctrlPort.Text), m_ctrlOnlyLocal.Checked, "client->SCS_CS");
	
			// Thread zum Warten auf IfAS und COMMUNICATION_CENTER-Verbindung starten.
			startTCPThread();

			// HTTP-Server starten
			m_HTTPServer = new CSCSHTTPServer(this, "wwwRoot", "index.html", m_nHTTPPort);
			// A web-side apply runs the same handler as the Apply button.
			m_HTTPServer.addOnApply(new	CSCSHTTPServer.ApplyEventHandler(m_ctrlApply_Click));
			// In either password mode the HTTP server gets a single user, "admin", with the
			// read/write password; the read-only password is not passed to it.
			if (m_ctrlNoPasswordRadio.Checked == true)
			{
				m_HTTPServer.setPasswords(null, null);
			}
			else
			{
				string[] username = { "admin" };
				string[] password = { m_ctrlRWPassword.Text };
				m_HTTPServer.setPasswords(username, password);
			}
			// The HTTP server runs only when the TCP server is not restricted to local clients.
			if (m_ctrlOnlyLocal.Checked == false)
			{
				m_HTTPServer.startThread();
			}

			// Wenn der Dialog klein gefahren wird, wird eine Timmer gestartet
			// um den Dialog Oben links aus dem Bild verschwinden zu lassen
			if (bSmall)
			{
				// The form stays hidden until m_ctrlSmallTimer fires one second later and moves it
				// off-screen in the minimised state.
				m_bNotVisible = true;

				m_ctrlSmallTimer.Start();
			}
			else
			{
				// Den Dialog an eine definierte Stelle schieben.
                Location = new Point(Screen.PrimaryScreen.Bounds.Width / 6, Screen.PrimaryScreen.Bounds.Height  / 4);
			}
		}

		/// <summary>
		/// Wenn der Dialog Klein gefahren wird (icons-Dateiparamter)
		/// wird das Visible-Flag des Dialogs True gesetzt.
		/// Da der Dialog über einen Timmer zu Anfang weggeschoben wurde
		/// und zu einem Fenster minimiert wurde, bemerkt der Benutzer
		/// Null eine Veränderung.
		/// der Dialog sitzt dann oben links in der Bildschirmecke.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnVisibleChanged(EventArgs e)
		{
			// While m_bNotVisible is set, any attempt to show the form is turned back into hidden,
			// and the base handler is skipped.
			if (m_bNotVisible)
			{
				this.Visible = false;
			}
			else
			{
				base.OnVisibleChanged(e);
			}
		}

		/// <summary>
		/// Releases the resources used by the dialog.
		/// </summary>
		protected override void Dispose(bool a_bDisposing)
		{
			// Stop HTTP server
			m_HTTPServer.stopThread();
			// The HTTP server is stopped and awaited first. The TCP server is stopped only after
			// base.Dispose.
			m_HTTPServer.waitForTerminate();
			
			if (a_bDisposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			// Releases the designer container, which also disposes the tray icon and the small
			// timer created with it.
			base.Dispose(a_bDisposing);

			// TCP-Server Thread stoppen (Beenden)
			m_Server.stopServer();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CSCSDlg));
			this.m_ctrlPropertiesGroupBox = new System.Windows.Forms.GroupBox();
			this.m_ctrlOnlyLocal = new System.Windows.Forms.CheckBox();
			this.m_ctrlReadOnlyPassword = new System.Windows.Forms.TextBox();
			this.m_ctrlReadonlyPasswordLabel = new System.Windows.Forms.Label();
			this.m_ctrlReadOnlyPasswordRadio = new System.Windows.Forms.RadioButton();
			this.m_ctrlRWPasswordRadio = new System.Windows.Forms.RadioButton();
			this.m_ctrlNoPasswordRadio = new System.Windows.Forms.RadioButton();
			this.m_ctrlRWPassword = new System.Windows.Forms.TextBox();
			this.m_ctrlRWPasswordLabel = new System.Windows.Forms.Label();
			this.m_ctrlPort = new System.Windows.Forms.TextBox();
			this.m_ctrlTCPPortLabel = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.m_ctrlApplyButton = new System.Windows.Forms.Button();
			this.m_ctrlCloseButton = new System.Windows.Forms.Button();
			this.m_ctrlLoggingCheck = new System.Windows.Forms.CheckBox();
			this.m_ctrlTCPLogging = new System.Windows.Forms.CheckBox();
			this.m_ctrlDeviceLogging = new System.Windows.Forms.CheckBox();
			this.m_ctrlAllLogging = new System.Windows.Forms.CheckBox();
			this.m_ctrlLoggingList = new System.Windows.Forms.ListView();
			this.m_ctrlLoggingList_Header1 = new System.Windows.Forms.ColumnHeader();
			this.m_ctrlLoggingList_Header2 = new System.Windows.Forms.ColumnHeader();
			this.m_ctrlLoggingList_Header3 = new System.Windows.Forms.ColumnHeader();
			this.m_ctrlLoggingList_Header4 = new System.Windows.Forms.ColumnHeader();
			this.m_ctrlContextMenuLogging = new System.Windows.Forms.ContextMenu();
			this.autoScroll = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.selectAll = new System.Windows.Forms.MenuItem();
			this.selectNothing = new System.Windows.Forms.MenuItem();
			this.deleteAll = new System.Windows.Forms.MenuItem();
			this.saveSelected = new System.Windows.Forms.MenuItem();
			this.m_ctrlSystemTrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.m_ctrlLoggingTimer = new System.Timers.Timer();
			this.m_ctrlSelfTerminateTimer = new System.Timers.Timer();
			this.m_ctrlSaveLogFileDlg = new System.Windows.Forms.SaveFileDialog();
			this.m_ctrlSmallTimer = new System.Windows.Forms.Timer(this.components);
			this.m_ctrlLoggingList_Header5 = new System.Windows.Forms.ColumnHeader();
			this.m_ctrlPropertiesGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlLoggingTimer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlSelfTerminateTimer)).BeginInit();
			this.SuspendLayout();
			// 
			// m_ctrlPropertiesGroupBox
			// 
			this.m_ctrlPropertiesGroupBox.Controls.Add(this.m_ctrlOnlyLocal);
			this.m_ctrlPropertiesGroupBox.Controls.Add(this.m_ctrlReadOnlyPassword);
			this.m_ctrlPropertiesGroupBox.Controls.Add(this.m_ctrlReadonlyPasswordLabel);
			this.m_ctrlPropertiesGroupBox.Controls.Add(this.m_ctrlReadOnlyPasswordRadio);
			this.m_ctrlPropertiesGroupBox.Controls.Add(this.m_ctrlRWPasswordRadio);
			this.m_ctrlPropertiesGroupBox.Controls.Add(this.m_ctrlNoPasswordRadio);
			this.m_ctrlPropertiesGroupBox.Controls.Add(this.m_ctrlRWPassword);
			this.m_ctrlPropertiesGroupBox.Controls.Add(this.m_ctrlRWPasswordLabel);
			this.m_ctrlPropertiesGroupBox.Controls.Add(this.m_ctrlPort);
			this.m_ctrlPropertiesGroupBox.Controls.Add(this.m_ctrlTCPPortLabel);
			this.m_ctrlPropertiesGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlPropertiesGroupBox.Location = new System.Drawing.Point(11, 0);
			this.m_ctrlPropertiesGroupBox.Name = "m_ctrlPropertiesGroupBox";
			this.m_ctrlPropertiesGroupBox.Size = new System.Drawing.Size(480, 85);
			this.m_ctrlPropertiesGroupBox.TabIndex = 1;
			this.m_ctrlPropertiesGroupBox.TabStop = false;
			this.m_ctrlPropertiesGroupBox.Text = "m_ctrlPropertiesGroupBox";
			// 
			// m_ctrlOnlyLocal
			// 
			this.m_ctrlOnlyLocal.Location = new System.Drawing.Point(180, 13);
			this.m_ctrlOnlyLocal.Name = "m_ctrlOnlyLocal";
			this.m_ctrlOnlyLocal.Size = new System.Drawing.Size(226, 24);
			this.m_ctrlOnlyLocal.TabIndex = 9;
			this.m_ctrlOnlyLocal.Text = "m_ctrlOnlyLocal";
			// 
			// m_ctrlReadOnlyPassword
			// 
			this.m_ctrlReadOnlyPassword.Enabled = false;
			this.m_ctrlReadOnlyPassword.Location = new System.Drawing.Point(321, 59);
			this.m_ctrlReadOnlyPassword.MaxLength = 128;
			this.m_ctrlReadOnlyPassword.Name = "m_ctrlReadOnlyPassword";
			this.m_ctrlReadOnlyPassword.PasswordChar = '*';
			this.m_ctrlReadOnlyPassword.Size = new System.Drawing.Size(84, 20);
			this.m_ctrlReadOnlyPassword.TabIndex = 8;
			this.m_ctrlReadOnlyPassword.Text = "";
			// 
			// m_ctrlReadonlyPasswordLabel
			// 
			this.m_ctrlReadonlyPasswordLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlReadonlyPasswordLabel.Location = new System.Drawing.Point(193, 61);
			this.m_ctrlReadonlyPasswordLabel.Name = "m_ctrlReadonlyPasswordLabel";
			this.m_ctrlReadonlyPasswordLabel.Size = new System.Drawing.Size(121, 16);
			this.m_ctrlReadonlyPasswordLabel.TabIndex = 7;
			this.m_ctrlReadonlyPasswordLabel.Text = "m_ctrlReadonlyPasswordLabel";
			this.m_ctrlReadonlyPasswordLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// m_ctrlReadOnlyPasswordRadio
			// 
			this.m_ctrlReadOnlyPasswordRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlReadOnlyPasswordRadio.Location = new System.Drawing.Point(6, 57);
			this.m_ctrlReadOnlyPasswordRadio.Name = "m_ctrlReadOnlyPasswordRadio";
			this.m_ctrlReadOnlyPasswordRadio.Size = new System.Drawing.Size(169, 24);
			this.m_ctrlReadOnlyPasswordRadio.TabIndex = 6;
			this.m_ctrlReadOnlyPasswordRadio.Text = "m_ctrlReadOnlyPasswordRadio";
			this.m_ctrlReadOnlyPasswordRadio.CheckedChanged += new System.EventHandler(this.m_ctrlReadOnlyPasswordRadio_CheckedChanged);
			// 
			// m_ctrlRWPasswordRadio
			// 
			this.m_ctrlRWPasswordRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlRWPasswordRadio.Location = new System.Drawing.Point(6, 36);
			this.m_ctrlRWPasswordRadio.Name = "m_ctrlRWPasswordRadio";
			this.m_ctrlRWPasswordRadio.Size = new System.Drawing.Size(174, 24);
			this.m_ctrlRWPasswordRadio.TabIndex = 5;
			this.m_ctrlRWPasswordRadio.Text = "m_ctrlRWPasswordRadio";
			this.m_ctrlRWPasswordRadio.CheckedChanged += new System.EventHandler(this.m_ctrlRWPasswordRadio_CheckedChanged);
			// 
			// m_ctrlNoPasswordRadio
			// 
			this.m_ctrlNoPasswordRadio.Checked = true;
			this.m_ctrlNoPasswordRadio.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlNoPasswordRadio.Location = new System.Drawing.Point(6, 15);
			this.m_ctrlNoPasswordRadio.Name = "m_ctrlNoPasswordRadio";
			this.m_ctrlNoPasswordRadio.Size = new System.Drawing.Size(170, 24);
			this.m_ctrlNoPasswordRadio.TabIndex = 4;
			this.m_ctrlNoPasswordRadio.TabStop = true;
			this.m_ctrlNoPasswordRadio.Text = "m_ctrlNoPasswordRadio";
			this.m_ctrlNoPasswordRadio.CheckedChanged += new System.EventHandler(this.m_ctrlNoPasswordRadio_CheckedChanged);
			// 
			// m_ctrlRWPassword
			// 
			this.m_ctrlRWPassword.Enabled = false;
			this.m_ctrlRWPassword.Location = new System.Drawing.Point(321, 37);
			this.m_ctrlRWPassword.MaxLength = 128;
			this.m_ctrlRWPassword.Name = "m_ctrlRWPassword";
			this.m_ctrlRWPassword.PasswordChar = '*';
			this.m_ctrlRWPassword.Size = new System.Drawing.Size(84, 20);
			this.m_ctrlRWPassword.TabIndex = 3;
			this.m_ctrlRWPassword.Text = "";
			// 
			// m_ctrlRWPasswordLabel
			// 
			this.m_ctrlRWPasswordLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlRWPasswordLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.m_ctrlRWPasswordLabel.Location = new System.Drawing.Point(190, 39);
			this.m_ctrlRWPasswordLabel.Name = "m_ctrlRWPasswordLabel";
			this.m_ctrlRWPasswordLabel.Size = new System.Drawing.Size(125, 16);
			this.m_ctrlRWPasswordLabel.TabIndex = 2;
			this.m_ctrlRWPasswordLabel.Text = "m_ctrlRWPasswordLabel";
			this.m_ctrlRWPasswordLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// m_ctrlPort
			// 
			this.m_ctrlPort.Location = new System.Drawing.Point(427, 37);
			this.m_ctrlPort.MaxLength = 5;
			this.m_ctrlPort.Name = "m_ctrlPort";
			this.m_ctrlPort.Size = new System.Drawing.Size(46, 20);
			this.m_ctrlPort.TabIndex = 1;
			this.m_ctrlPort.Text = "55000";
			// 
			// m_ctrlTCPPortLabel
			// 
			this.m_ctrlTCPPortLabel.AutoSize = true;
			this.m_ctrlTCPPortLabel.Location = new System.Drawing.Point(425, 19);
			this.m_ctrlTCPPortLabel.Name = "m_ctrlTCPPortLabel";
			this.m_ctrlTCPPortLabel.Size = new System.Drawing.Size(106, 16);
			this.m_ctrlTCPPortLabel.TabIndex = 0;
			this.m_ctrlTCPPortLabel.Text = "m_ctrlTCPPortLabel";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(495, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(15, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "->";
			// 
			// m_ctrlApplyButton
			// 
			this.m_ctrlApplyButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlApplyButton.Location = new System.Drawing.Point(519, 20);
			this.m_ctrlApplyButton.Name = "m_ctrlApplyButton";
			this.m_ctrlApplyButton.Size = new System.Drawing.Size(80, 23);
			this.m_ctrlApplyButton.TabIndex = 3;
			this.m_ctrlApplyButton.Text = "m_ctrlApplyButton";
			this.m_ctrlApplyButton.Click += new System.EventHandler(this.m_ctrlApply_Click);
			// 
			// m_ctrlCloseButton
			// 
			this.m_ctrlCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_ctrlCloseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlCloseButton.Location = new System.Drawing.Point(519, 85);
			this.m_ctrlCloseButton.Name = "m_ctrlCloseButton";
			this.m_ctrlCloseButton.Size = new System.Drawing.Size(80, 23);
			this.m_ctrlCloseButton.TabIndex = 4;
			this.m_ctrlCloseButton.Text = "m_ctrlCloseButton";
			this.m_ctrlCloseButton.Click += new System.EventHandler(this.m_ctrlClose_Click);
			// 
			// m_ctrlLoggingCheck
			// 
			this.m_ctrlLoggingCheck.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlLoggingCheck.Location = new System.Drawing.Point(11, 85);
			this.m_ctrlLoggingCheck.Name = "m_ctrlLoggingCheck";
			this.m_ctrlLoggingCheck.Size = new System.Drawing.Size(64, 24);
			this.m_ctrlLoggingCheck.TabIndex = 5;
			this.m_ctrlLoggingCheck.Text = "Logging";
			this.m_ctrlLoggingCheck.Visible = false;
			this.m_ctrlLoggingCheck.CheckedChanged += new System.EventHandler(this.m_ctrlLoggingCheck_CheckedChanged);
			// 
			// m_ctrlTCPLogging
			// 
			this.m_ctrlTCPLogging.Checked = true;
			this.m_ctrlTCPLogging.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_ctrlTCPLogging.Enabled = false;
			this.m_ctrlTCPLogging.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlTCPLogging.Location = new System.Drawing.Point(91, 85);
			this.m_ctrlTCPLogging.Name = "m_ctrlTCPLogging";
			this.m_ctrlTCPLogging.Size = new System.Drawing.Size(128, 24);
			this.m_ctrlTCPLogging.TabIndex = 6;
			this.m_ctrlTCPLogging.Text = "TCP Kommunikation";
			this.m_ctrlTCPLogging.Visible = false;
			// 
			// m_ctrlDeviceLogging
			// 
			this.m_ctrlDeviceLogging.Checked = true;
			this.m_ctrlDeviceLogging.CheckState = System.Windows.Forms.CheckState.Checked;
			this.m_ctrlDeviceLogging.Enabled = false;
			this.m_ctrlDeviceLogging.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlDeviceLogging.Location = new System.Drawing.Point(235, 85);
			this.m_ctrlDeviceLogging.Name = "m_ctrlDeviceLogging";
			this.m_ctrlDeviceLogging.Size = new System.Drawing.Size(136, 24);
			this.m_ctrlDeviceLogging.TabIndex = 7;
			this.m_ctrlDeviceLogging.Text = "Gerätekommunikation";
			this.m_ctrlDeviceLogging.Visible = false;
			// 
			// m_ctrlAllLogging
			// 
			this.m_ctrlAllLogging.Enabled = false;
			this.m_ctrlAllLogging.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlAllLogging.Location = new System.Drawing.Point(387, 85);
			this.m_ctrlAllLogging.Name = "m_ctrlAllLogging";
			this.m_ctrlAllLogging.Size = new System.Drawing.Size(92, 24);
			this.m_ctrlAllLogging.TabIndex = 8;
			this.m_ctrlAllLogging.Text = "Alle erfassen";
			this.m_ctrlAllLogging.Visible = false;
			// 
			// m_ctrlLoggingList
			// 
			this.m_ctrlLoggingList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_ctrlLoggingList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								 this.m_ctrlLoggingList_Header1,
																								 this.m_ctrlLoggingList_Header5,
																								 this.m_ctrlLoggingList_Header2,
																								 this.m_ctrlLoggingList_Header3,
																								 this.m_ctrlLoggingList_Header4});
			this.m_ctrlLoggingList.ContextMenu = this.m_ctrlContextMenuLogging;
			this.m_ctrlLoggingList.FullRowSelect = true;
			this.m_ctrlLoggingList.LabelWrap = false;
			this.m_ctrlLoggingList.Location = new System.Drawing.Point(7, 125);
			this.m_ctrlLoggingList.Name = "m_ctrlLoggingList";
			this.m_ctrlLoggingList.Size = new System.Drawing.Size(606, 161);
			this.m_ctrlLoggingList.TabIndex = 9;
			this.m_ctrlLoggingList.View = System.Windows.Forms.View.Details;
			this.m_ctrlLoggingList.Visible = false;
			// 
			// m_ctrlLoggingList_Header1
			// 
			this.m_ctrlLoggingList_Header1.Text = "Zeitpunkt";
			this.m_ctrlLoggingList_Header1.Width = 120;
			// 
			// m_ctrlLoggingList_Header2
			// 
			this.m_ctrlLoggingList_Header2.Text = "Quelle";
			this.m_ctrlLoggingList_Header2.Width = 100;
			// 
			// m_ctrlLoggingList_Header3
			// 
			this.m_ctrlLoggingList_Header3.Text = "Modul";
			this.m_ctrlLoggingList_Header3.Width = 80;
			// 
			// m_ctrlLoggingList_Header4
			// 
			this.m_ctrlLoggingList_Header4.Text = "Ereigniss";
			this.m_ctrlLoggingList_Header4.Width = 800;
			// 
			// m_ctrlContextMenuLogging
			// 
			this.m_ctrlContextMenuLogging.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									  this.autoScroll,
																									  this.menuItem1,
																									  this.selectAll,
																									  this.selectNothing,
																									  this.deleteAll,
																									  this.saveSelected});
			// 
			// autoScroll
			// 
			this.autoScroll.Checked = true;
			this.autoScroll.Index = 0;
			this.autoScroll.Text = "Automatisch Scrollen";
			this.autoScroll.Click += new System.EventHandler(this.autoScroll_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 1;
			this.menuItem1.Text = "-";
			// 
			// selectAll
			// 
			this.selectAll.Index = 2;
			this.selectAll.Text = "Alle auswählen";
			this.selectAll.Click += new System.EventHandler(this.selectAll_Click);
			// 
			// selectNothing
			// 
			this.selectNothing.Index = 3;
			this.selectNothing.Text = "Nichts auswählen";
			this.selectNothing.Click += new System.EventHandler(this.selectNothing_Click);
			// 
			// deleteAll
			// 
			this.deleteAll.Index = 4;
			this.deleteAll.Text = "Alles löschen";
			this.deleteAll.Click += new System.EventHandler(this.deleteAll_Click);
			// 
			// saveSelected
			// 
			this.saveSelected.Index = 5;
			this.saveSelected.Text = "Auswahl speichern...";
			this.saveSelected.Click += new System.EventHandler(this.saveSelected_Click);
			// 
			// m_ctrlSystemTrayIcon
			// 
			this.m_ctrlSystemTrayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("m_ctrlSystemTrayIcon.Icon")));
			this.m_ctrlSystemTrayIcon.Text = "SCS";
			this.m_ctrlSystemTrayIcon.Click += new System.EventHandler(this.m_ctrlSystemTrayIcon_Click);
			// 
			// m_ctrlLoggingTimer
			// 
			this.m_ctrlLoggingTimer.Interval = 250;
			this.m_ctrlLoggingTimer.SynchronizingObject = this;
			this.m_ctrlLoggingTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnLogging);
			// 
			// m_ctrlSelfTerminateTimer
			// 
			this.m_ctrlSelfTerminateTimer.Interval = 1000;
			this.m_ctrlSelfTerminateTimer.SynchronizingObject = this;
			this.m_ctrlSelfTerminateTimer.Elapsed += new System.Timers.ElapsedEventHandler(this.m_ctrlSelfTerminateTimer_Elapsed);
			// 
			// m_ctrlSaveLogFileDlg
			// 
			this.m_ctrlSaveLogFileDlg.DefaultExt = "*.log";
			this.m_ctrlSaveLogFileDlg.Filter = "Log-Dateien|*.log";
			this.m_ctrlSaveLogFileDlg.RestoreDirectory = true;
			// 
			// m_ctrlSmallTimer
			// 
			this.m_ctrlSmallTimer.Interval = 1000;
			this.m_ctrlSmallTimer.Tick += new System.EventHandler(this.m_ctrlSmallTimer_Tick);
			// 
			// m_ctrlLoggingList_Header5
			// 
			this.m_ctrlLoggingList_Header5.Text = "Differenz";
			this.m_ctrlLoggingList_Header5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// SCS_CS
			// 
			this.AcceptButton = this.m_ctrlApplyButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_ctrlCloseButton;
			this.ClientSize = new System.Drawing.Size(622, 288);
			this.Controls.Add(this.m_ctrlLoggingList);
			this.Controls.Add(this.m_ctrlAllLogging);
			this.Controls.Add(this.m_ctrlDeviceLogging);
			this.Controls.Add(this.m_ctrlTCPLogging);
			this.Controls.Add(this.m_ctrlLoggingCheck);
			this.Controls.Add(this.m_ctrlCloseButton);
			this.Controls.Add(this.m_ctrlApplyButton);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.m_ctrlPropertiesGroupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(10000, 10000);
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(10000, 10000);
			this.MinimumSize = new System.Drawing.Size(628, 320);
			this.Name = "CSCSDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "IXRIRIO COMMUNICATION SERVER";
			this.Resize += new System.EventHandler(this.SCSDlg_Resize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SCSDlg_Closing);
			this.m_ctrlPropertiesGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlLoggingTimer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlSelfTerminateTimer)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Windows Forms and the dialogs shown here need a single-threaded apartment.
		/// </summary>
		[STAThread]
		static void Main( string[] a_strArgs )
		{
			//
			// notieren, wo wir was installiert haben
			//
			try
			{
				// Takes the executable file name in upper case, for example "C:\Apps\scs_cs.exe"
				// gives "SCS_CS.EXE".
				string str = Application.ExecutablePath.Substring(Application.ExecutablePath.LastIndexOf("\\")+1).ToUpper();
				// Writes the App Paths entry for this executable, with the default value set to
				// the full path and Path set to the folder. Any failure, such as missing rights to
				// HKLM, is ignored so startup continues.
				RegistryKey rkApp = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\MICROSOFT\WINDOWS\CurrentVersion\App Paths\" + str + @"\");
				rkApp.SetValue("", Application.ExecutablePath);
				rkApp.SetValue("Path", Application.StartupPath);
				rkApp.Close();
			}
			catch
			{
			}

			// The named mutex keeps to one instance per machine. The second instance waits up to
			// five seconds for it and then exits, unless /multi is given, in which case it runs
			// without holding the mutex.
			Mutex mtx = new Mutex(true, "SCS_CS");
			bool bLockAquired = false;
			if( !mtx.WaitOne( 5000, false ) )
			{
				// Matches /multi case-insensitively, ignoring surrounding spaces.
				bool bMulti = false;
				foreach(string param in a_strArgs)
				{
					if(param.Trim().ToLower() == "/multi")
						bMulti = true;
				}
				if( !bMulti )
				{
					return;
				}
			}
			else
			{
				// Records ownership so that finally releases only a mutex this process actually
				// holds.
				bLockAquired = true;
			}
			try
			{
				// The ThreadException handler is attached only after construction, so an exception
				// in the constructor reaches the catch below instead.
				CSCSDlg SCSDlg = new CSCSDlg(a_strArgs);
				Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
				Application.Run(SCSDlg);
			}
			catch(Exception e)
			{
				// Any exception escaping construction or the message loop is shown in the
				// exception form, and Main then returns.
				CUnhandeldExceptionForm dlg = new CUnhandeldExceptionForm(e); 
				dlg.ShowDialog();
			}
			finally
			{
				// Releasing a mutex this thread does not own would throw, hence the flag.
				if( bLockAquired )
					mtx.ReleaseMutex();
			}
		}


		#endregion

		/// <summary>
		/// Shows UI-thread exceptions in the exception form instead of ending the process.
		/// </summary>
		private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			CUnhandeldExceptionForm dlg = new CUnhandeldExceptionForm(e.Exception); 
			dlg.ShowDialog();
		}



		/// <summary>
		/// Goes through SCSDlg_Closing, which may still cancel the close.
		/// </summary>
		private void m_ctrlClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Frees the device thread's slot under the table lock, so OnLoadModule and
		/// startDeviceThread never see a half-updated table; the slot can be reused later.
		/// </summary>
		private void OnDeviceThreadSelfTerminate(object sender, System.EventArgs e)
		{
			lock(m_DeviceThreads)
			{
				int index = m_DeviceThreads.IndexOf(sender);
				m_DeviceThreads[index] = null;
			}
		}

		/// <summary>
		/// Callback-Routine des ThreadSelbstbeendetEvents
        /// Löscht den Thread, wenn der Client die Verbindung getrennt hat.
		/// </summary>
		/// <param name="sender">Der TCPThread der Beendet wurde</param>
		/// <param name="e">Die Parameter des Events</param>
		private void OnTCPThreadSelfTerminate(object sender, System.EventArgs e)
		{
			// Flushes pending log entries while the ending thread still occupies its slot, so its
			// entries get "TCPThread:n" as their source rather than the zombie name.
			if(m_ctrlLoggingCheck.Checked)
				OnLogging(	null,
							null);
			
			// Finds the finished thread by scanning for a non-null slot whose thread is no longer
			// running; with no break, the last such slot wins.
			int index = -1;

			// Gelöschten Thread suchen...
			for (int i = 0; i < m_TCPThreads.Count; ++i)
			{
				if (m_TCPThreads[i] != null && ((CTCPCommunicationThread)m_TCPThreads[i]).isRunning == false)
				{
					index = i;
				}
			}

			// ihn aus der Liste löschen.
			int[] arrHandles;                                // alle allokierten Servicehandles eines Clients/SCS_CS_Connections holen...
			// Unloads every extra service handle the client allocated; OnUnloadService turns each
			// 1-based handle into a list index.
			arrHandles = ((CTCPCommunicationThread)m_TCPThreads[index]).additionalServiceHandles;
			foreach (int handle in arrHandles)
			{
				CUnloadServiceArgs args = new CUnloadServiceArgs(handle);
				OnUnloadService(this, args);                // und deallozieren     
			}
			// The slot is freed only after its handles are released.
			m_TCPThreads[index] = null;
			
			// wenn die letzte Verbindung geschlossen wurde...
			int nCountConnections = 0;
			// Counts the slots still in use; the waiting listener thread counts as well.
			for (int i = 0; i < m_TCPThreads.Count; ++i)
			{
				if (m_TCPThreads[i] != null)
				{
					++nCountConnections;
				}
			}

			// Shows the message once no slot holds a thread.
			if (nCountConnections == 0)
			{
				// meldung, wenn die letzte Verbindung geschlossen wurde
    			MessageBox.Show(m_Resource.GetString("IDS_NO_THREAD_RUNNING"));
			}
		}

		/// <summary>
		/// Callback-Routine des Threadverbundenen-Events.
        /// Startet einen anderen Thread, der auf weitere Eintreffende Verbindungen wartet.
		/// </summary>
		/// <param name="sender">Der TCPThread der auf eine Verbindung wartete</param>
		/// <param name="e">Die Parameter des Events</param>
		private void OnThreadConnect(object sender, System.EventArgs e)
		{
			// Noch einen neuen "wartenden" Thread Starten.
			startTCPThread();

			// ein 'Verbindung vorhanden war'-Flag setzen
			m_bWasConnection = true;

			// und schön drehen das gute Icon
			this.BeginInvoke(new rotateConnectionDelegate(rotateConnection));
		}

		/// <summary>
		/// rotateConnection is marshalled to the UI thread with BeginInvoke from OnThreadConnect.
		/// </summary>
		private delegate void rotateConnectionDelegate();
		/// <summary>
		/// Shows three rotated icon frames 100 ms apart, then restores the default icon. It
		/// animates the tray icon when minimised and the window icon otherwise. The sleeps block
		/// the UI thread for about 300 ms.
		/// </summary>
		private void rotateConnection()
		{
			if (this.WindowState == FormWindowState.Minimized)
			{
				// Frames come from m_Resource; the final icon comes from the form's own resources,
				// so the default tray image is restored exactly.
				m_ctrlSystemTrayIcon.Icon = (System.Drawing.Icon)m_Resource.GetObject("App90.ico");
				Thread.Sleep(100);
				m_ctrlSystemTrayIcon.Icon = (System.Drawing.Icon)m_Resource.GetObject("App180.ico");
				Thread.Sleep(100);
				m_ctrlSystemTrayIcon.Icon = (System.Drawing.Icon)m_Resource.GetObject("App270.ico");
				Thread.Sleep(100);
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CSCSDlg));
				m_ctrlSystemTrayIcon.Icon = (System.Drawing.Icon)(resources.GetObject("m_ctrlSystemTrayIcon.Icon"));
			}
			else
			{
				this.Icon = (System.Drawing.Icon)m_Resource.GetObject("App90.ico");
				Thread.Sleep(100);
				this.Icon = (System.Drawing.Icon)m_Resource.GetObject("App180.ico");
				Thread.Sleep(100);
				this.Icon = (System.Drawing.Icon)m_Resource.GetObject("App270.ico");
				Thread.Sleep(100);
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CSCSDlg));
				this.Icon = (System.Drawing.Icon)(resources.GetObject("m_ctrlSystemTrayIcon.Icon"));
			}

		}


		/// <summary>
		/// Attaches a TCP thread that asked for a device module to a device thread. An existing
		/// thread is reused if it is live, not self-terminating, and fitting for the TCP thread's
		/// communication, device and connection parameters; otherwise a new one is started and the
		/// module is loaded into it. The whole search and creation runs under the table lock, so
		/// two clients cannot create duplicate device threads at once; startDeviceThread takes the
		/// same lock again, which Monitor allows on the same thread.
		/// </summary>
		private void OnLoadModule(object sender, System.EventArgs e)
		{
			CTCPCommunicationThread TCPThread = (CTCPCommunicationThread)sender;
			// Gibt es einen DeviceThread mit passenden Kommunikationsparametern?
			bool bExists = false;
			lock(m_DeviceThreads)
			{
				foreach(CDeviceThread DeviceThread in	m_DeviceThreads)
				{
					if(DeviceThread != null && DeviceThread.selfTerminateInProgress == false && DeviceThread.fittingParams(	TCPThread.communicationParams,
						TCPThread.deviceParams,
						TCPThread.connectionParam)==true)
					{
						bExists = true;
						DeviceThread.addTCPThread(TCPThread);
						TCPThread.deviceThread = DeviceThread;
						break;
					}
				}
				if(bExists == false)
				{
					// A new device thread already has this TCP thread registered by
					// startDeviceThread, so addTCPThread is not repeated here.
					TCPThread.deviceThread = startDeviceThread((CTCPCommunicationThread)sender);
					try
					{
						TCPThread.deviceThread.loadDeviceModule(TCPThread.targetCLSID);
					}
					// bei Fehler des COM-Objekt Laden (etz. fehler), gge. Abschalten und aus Liste holen!
					catch(CGetLastErrorException exc)
					{
						// When the module fails to load, the device thread is stopped and awaited,
						// its slot is freed, and the exception is rethrown to the TCP thread.
						TCPThread.deviceThread.stopThread();
						TCPThread.deviceThread.waitForTerminate();
						// >> Löschen des deviceThreads wenn er nicht geladen werden konnte:
						int index = m_DeviceThreads.IndexOf(TCPThread.deviceThread);
						m_DeviceThreads[index]= null;
						throw exc;
					}
				}
			}
		}

		/// <summary>
		/// Handles are 1-based, so handle 1 addresses list index 0.
		/// </summary>
		private void OnChangeServiceLanguage(object sender, CLoadServiceArgs e)
		{
			((IXRIRIO.IfAS.IfAS)m_ServiceList[e.handle-1]).setLanguage(e.language);
		}

		/// <summary>
		/// Resolves e.coClass to an assembly file in the program folder, instantiates the first
		/// class in it that implements IfAS, and registers a new handle for it. Any failure is
		/// reported as CServiceNotFoundException. If a service was already loaded for the same
		/// coClass, that instance is shared instead of the new one. The new handle is returned in
		/// e.handle.
		/// </summary>
		private void OnLoadService(object sender, CLoadServiceArgs e)
		{
			IXRIRIO.IfAS.IfAS Service = null;
			try
			{
				// The base folder comes from the executing assembly's location and is forced to
				// end with a separator. This stops a folder such as "C:\app2" from passing the
				// prefix test against "C:\app".
				string path = Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).LocalPath) + Path.DirectorySeparatorChar;
				string baseDir = Path.GetFullPath(path);
				if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
				{
					baseDir += Path.DirectorySeparatorChar;
				}
				string assemblyPath = Path.GetFullPath(path + e.coClass);
				// Rejects any coClass whose full path lands outside the program folder, for
				// example one containing "..\".
				if (!assemblyPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
				{
					throw new CServiceNotFoundException(this);
				}
				System.Reflection.Assembly as1 = System.Reflection.Assembly.LoadFrom(assemblyPath);	
				Type[] atypes = as1.GetTypes();
				foreach(Type type in atypes)
				{
					// Only the first matching class is used; the other types in the assembly are
					// ignored.
					if(type.IsClass == true && type.GetInterface("IfAS") != null)
					{
						Service = (IXRIRIO.IfAS.IfAS) System.Activator.CreateInstance(type);
						break;
					}
				}
				
			}
			catch
			{
				// Every exception from path handling, loading or construction is replaced by the
				// same not-found exception.
				throw new CServiceNotFoundException(this);
			}

			if(Service == null)
				throw new CServiceNotFoundException(this);

			// Searches for an earlier slot with the same coClass; null slots left by unloads never
			// match a non-null string.
			int index = -1;
			for(int i = 0; i < m_ServiceListCLSIDs.Count; ++i)
			{
				if((string)m_ServiceListCLSIDs[i] == e.coClass)
				{
					index = i;
					break;
				}
			}
			// Reuse path: the existing instance gets another connection and a new slot points at
			// it. The form slot stays null, since the window belongs to the first slot. For
			// example, with 3 slots the new one becomes index 3 and handle 4. The freshly created
			// instance is discarded without being started.
			if(index >= 0)
			{ 
				//HotFix: AddConnstion()
				((IXRIRIO.IfAS.IfAS)m_ServiceList[index]).addConnection(e.IfSbc);
				// Hack
				m_ServiceForms.Add(null);

				m_ServiceList.Add(m_ServiceList[index]);
				m_ServiceListCLSIDs.Add(e.coClass);
				m_ServiceListSbcs.Add(e.IfSbc);
				e.handle = m_ServiceList.Count;
			}
			else
			{
				Form hWnd_TempService = null;

				// Replaces placeholder parameters in place before the service starts. A parameter
				// starting with "$HWND" creates a visible 350×350 window whose caption is the text
				// after the sixth character, for example "$HWND:Trend" gives "Trend", and passes
				// the window handle as a decimal string. The four name placeholders must match
				// exactly and become the remote or local user or computer name.
				for(int i = 0; i < e.Params.Length; ++i)
				{
					if(e.Params[i].Length >= 5 && e.Params[i].Substring(0,5) == "$HWND")
					{
						string strCaption = e.Params[i].Length > 6 ? e.Params[i].Substring(6) : "";
						hWnd_TempService = new Form();
						hWnd_TempService.SuspendLayout();
						hWnd_TempService.Visible = true;
						hWnd_TempService.Width = 350;
						hWnd_TempService.Height = 350;
						hWnd_TempService.Text = strCaption;
						hWnd_TempService.ResumeLayout();

						e.Params[i] = hWnd_TempService.Handle.ToInt32().ToString();
						//wird in den wrapper geladen....
					}
					if(e.Params[i] == "$RemoteUserName")
					{
						e.Params[i] = ((CTCPCommunicationThread)sender).remoteUserName;
					}
					if(e.Params[i] == "$RemoteComputerName")
					{
						e.Params[i] = ((CTCPCommunicationThread)sender).remoteComputerName;
					}
					if(e.Params[i] == "$LocalUserName")
					{
						e.Params[i] = System.Environment.UserName;
					}
					if(e.Params[i] == "$LocalComputerName")
					{
						e.Params[i] = System.Environment.MachineName;
					}
				}

				// The service receives the substituted parameters; if it throws, no slot is added
				// and no handle is returned.
				Service.startService(e.IfSbc, e.Params, e.language);

				// The window is kept so the last unload of this service can dispose it.
				m_ServiceForms.Add(hWnd_TempService);
				m_ServiceList.Add(Service);
				m_ServiceListCLSIDs.Add(e.coClass);
				m_ServiceListSbcs.Add(e.IfSbc);
				e.handle = m_ServiceList.Count;
			}
		}

		/// <summary>
		/// Releases a 1-based handle; note that e.handle is decremented in place and so holds an
		/// index afterwards. A slot that is already null throws CInvalidHandleException. The code
		/// counts how many slots carry the same coClass, this one included. With more than one,
		/// only this connection is removed from the shared instance; otherwise the service is
		/// stopped and its window disposed. In both cases all four parallel slots are nulled.
		/// </summary>
		private void OnUnloadService(object sender, CUnloadServiceArgs e)
		{
			lock(this)
			{
   				--e.handle;
           
				if(m_ServiceList[e.handle] == null)
					throw new CInvalidHandleException(this);
                                
				IXRIRIO.IfAS.IfAS Service = ((IXRIRIO.IfAS.IfAS)m_ServiceList[e.handle]);

				int  nUserCount = 0;
				foreach (string strServiceCLSID in m_ServiceListCLSIDs)
				{
					if (strServiceCLSID == (string)m_ServiceListCLSIDs[e.handle])
					{
						nUserCount++;
					}
				}

				// Ist das Werkzeug nun wirklich leergeräumt?
				if(nUserCount > 1)          // nein: noch von anderen Gruppen verwendet
				{
					Service.removeConnection((IfSbc)m_ServiceListSbcs[e.handle]);

					m_ServiceList[e.handle] = null;
					m_ServiceListCLSIDs[e.handle] = null;
					m_ServiceForms[e.handle] = null;
					m_ServiceListSbcs[e.handle] = null;
				}else                       // gut geräumt:
				{
					Service.stopService();
					m_ServiceList[e.handle] = null;
					m_ServiceListCLSIDs[e.handle] = null;
					m_ServiceListSbcs[e.handle] = null;
					if(m_ServiceForms[e.handle] != null)
					{
						((Form)m_ServiceForms[e.handle]).Dispose();
						m_ServiceForms[e.handle] = null;
					}
				}
			}
		}


		/// <summary>
		/// Callback-Routine die aufgerufen wird, wenn der Benutzer einen Wert im Dialog verändert hat.
		/// </summary>
		internal void apply()
		{
			// Die im Dialog gewählen Optionen an den Server weiterreichen.
			int hlpInt;
			// Port check. Text that is not a number in 0..65535 throws, resets the field to
			// "55000" and shows message 100. A number below 80, such as "70", shows message 101
			// and is also reset to "55000". Either way apply goes on with the reset value.
			try
			{
				hlpInt = Convert.ToUInt16(m_ctrlPort.Text);
				if (hlpInt > 65535 || hlpInt < 80)
				{
					MessageBox.Show(m_rm.getString("101"), m_rm.getString("strERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					m_ctrlPort.Text = "55000";
				}
			}
			catch(Exception)
			{
				m_ctrlPort.Text = "55000";
				MessageBox.Show(m_rm.getString("100"), m_rm.getString("strERROR"), MessageBoxButtons.OK, MessageBoxIcon.Error);				
			}			

			// Takes the snapshot that startTCPThread reads for every thread created from now on.
			m_bCheckedRWPasswordRadio =		m_ctrlRWPasswordRadio.Checked;
			m_bCheckedReadOnlyPasswordRadio = m_ctrlReadOnlyPasswordRadio.Checked;
			m_strRWPassword = m_ctrlRWPassword.Text;
			m_strReadOnlyPassword = m_ctrlReadOnlyPassword.Text;

			// The HTTP server is stopped when only local access is allowed and started otherwise,
			// matching the constructor.
			if (m_ctrlOnlyLocal.Checked == true)
			{
				if (m_HTTPServer.isRunning)
				{
					m_HTTPServer.stopThread();
					m_HTTPServer.waitForTerminate(false);
				}
			}
			else
			{
				if (m_HTTPServer.isRunning == false)
				{
					m_HTTPServer.startThread();
				}
			}

			// Check all communication threads for inactive TCP sessions.
			for (int i = 0; i < m_TCPThreads.Count; i++)
			{
				if (m_TCPThreads[i] != null) 
				{
					CTCPCommunicationThread TCPThread = (CTCPCommunicationThread)m_TCPThreads[i];
					if (TCPThread.isRunning == true && TCPThread.isConnected() == false)
					{
						TCPThread.stopThread();
						TCPThread.waitForTerminate();
						OnLogging(null, null);
						
						m_TCPThreads[i] = null;

						break;
					}
				}
			}

			// Stop TCP server
			m_Server.stopServer();
			// Start TCP server
			m_Server.startServer(Convert.ToUInt16(m_ctrlPort.Text), m_ctrlOnlyLocal.Checked, "Client->SCS_CS");
			startTCPThread();

			// Repeats the constructor's password setup, so a change of radio button or password
			// reaches the HTTP server on apply.
			if (m_ctrlNoPasswordRadio.Checked == true)
			{
				m_HTTPServer.setPasswords(null, null);
			}
			else
			{
				string[] username = { "admin" };
				string[] password = { m_ctrlRWPassword.Text };
				m_HTTPServer.setPasswords(username, password);
			}
		}

		/// <summary>
		/// Callback-Routine die aufgerufen wird, wenn der Benutzer einen Wert im Dialog verändert hat.
		/// </summary>
		internal void m_ctrlApply_Click(object sender, System.EventArgs e)
		{
			// Also registered with the HTTP server, so a web apply lands here as well.
			apply();
		}

		/// <summary>
		/// Callback-Routine CheckBox: Logging ein-/ausschalten
		/// </summary>
		private void m_ctrlLoggingCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			// Wenn das Logging ausgewählt wurde, Dialog ein wenig vergrößern und Einträge/Optionen anzeigen.
			if (m_ctrlLoggingCheck.Checked)
			{
                
				// Switching logging on enlarges the form to at least 628×320 and makes it sizable,
				// because the constructor fixed it at the compact height. Switching logging off
				// does not shrink it back.
				this.MinimumSize = new System.Drawing.Size(628, 320);
				this.MaximumSize = new System.Drawing.Size(10000, 10000);
                if (this.Size.Height < 320)
                    this.Size = new System.Drawing.Size(628, 320);

				this.FormBorderStyle = FormBorderStyle.Sizable;
				this.MaximizeBox = true; 

				m_ctrlLoggingList.Visible = true;
				m_ctrlLoggingCheck.Visible = true;
				m_ctrlAllLogging.Visible = true;
				m_ctrlDeviceLogging.Visible = true;
				m_ctrlTCPLogging.Visible = true;
			}

			// Logging-Settings setzen.
			m_TCPlogging.enableLogging(m_ctrlLoggingCheck.Checked);
			// Both log buffers and every live device thread follow the checkbox.
			m_DeviceLogging.enableLogging(m_ctrlLoggingCheck.Checked);
			
			// Logging-Settings auch in allen Geräteverbindungsagenten setzen.
			for (int i = 0; i < m_DeviceThreads.Count; ++i)
			{
				if(m_DeviceThreads[i] != null)
					((CDeviceThread)m_DeviceThreads[i]).enableLogging = m_ctrlLoggingCheck.Checked;
			}
			
			// Einige Agenten höhen soll das Logging enabled werden.
			m_ctrlTCPLogging.Enabled = m_ctrlLoggingCheck.Checked;
			m_ctrlDeviceLogging.Enabled = m_ctrlLoggingCheck.Checked;
			m_ctrlAllLogging.Enabled = m_ctrlLoggingCheck.Checked;

			// LoggingTimer starten wenn eingeschaltet.
			if (m_ctrlLoggingCheck.Checked)
			{
				// The timer raises OnLogging every 250 ms on the UI thread through its
				// SynchronizingObject.
				m_ctrlLoggingTimer.Start();
			}
			else
			{
				m_ctrlLoggingTimer.Stop();
			}
		}

		/// <summary>
		/// Switches match case-insensitively. Prefix switches carry their value after the colon,
		/// and later arguments override earlier ones. A non-numeric /httpport: value throws out of
		/// the constructor into Main's catch. /logging also matches /loggingall, which in addition
		/// checks the "all" option.
		/// </summary>
		private void processCommandLine(string[] a_strArgs, out bool a_bSmall)
		{
			a_bSmall = false;

			for (int i = 0; i < a_strArgs.Length; i++)
			{
				string strParam = a_strArgs[i];

				if (strParam.Length > 6 && strParam.ToLower().Substring(0,6) == "/port:")
				{
					// The value is not checked here; the constructor converts it when it starts
					// the server.
					m_ctrlPort.Text = strParam.Substring(6);
				}

				if (strParam.Length > 10 && strParam.ToLower().Substring(0,10) == "/httpport:")
				{
					m_nHTTPPort = Convert.ToInt32(strParam.Substring(10));
				}

				if (strParam.Length >= 10 && strParam.ToLower().Substring(0,10) == "/password:")
				{
					m_ctrlRWPassword.Text = strParam.Substring(10);
				}

				if (strParam.Length >= 18 && strParam.ToLower().Substring(0,18) == "/readonlypassword:")
				{
					m_ctrlReadOnlyPassword.Text = strParam.Substring(18);
				}

				if (strParam.Length >= 8 && strParam.ToLower().Substring(0,8) == "/logging")
				{
					m_ctrlLoggingCheck.Checked = true;
					m_ctrlLoggingCheck_CheckedChanged(this, null);
					
					if (strParam.ToLower() == "/loggingall")
					{
						m_ctrlAllLogging.Checked = true;
					}
				}

                if (strParam.ToLower() == "/s")
				{
					a_bSmall = true;
				}

				if (strParam.ToLower() == "/selfterminate")
				{
					m_bSelfTerminate = true;
				}

				if (strParam.ToLower() == "/onlylocal")
				{
					m_ctrlOnlyLocal.Checked = true;
				}
			}

			// A non-empty password selects its radio button. The read-only check comes second, so
			// with both passwords given, read-only mode wins, because the radio buttons share a
			// group box.
			if (m_ctrlRWPassword.Text != "")
			{
				m_ctrlRWPasswordRadio.Checked = true;
			}
			if (m_ctrlReadOnlyPassword.Text != "")
			{
				m_ctrlReadOnlyPasswordRadio.Checked = true;
			}
			// Takes the same snapshot as apply so that the first listener thread, started in the
			// constructor, gets the command-line passwords.
			m_bCheckedRWPasswordRadio = m_ctrlRWPasswordRadio.Checked;
			m_bCheckedReadOnlyPasswordRadio = m_ctrlReadOnlyPasswordRadio.Checked;
			m_strRWPassword = m_ctrlRWPassword.Text;
			m_strReadOnlyPassword = m_ctrlReadOnlyPassword.Text;
		}

		/// <summary>
		/// Minimising hides the window from the taskbar and shows the tray icon instead.
		/// </summary>
		private void SCSDlg_Resize(object sender, System.EventArgs e)
		{
			if (this.WindowState == FormWindowState.Minimized)
			{
				m_ctrlSystemTrayIcon.Visible = true;
				this.Visible = false;
			}
			else
			{
				m_ctrlSystemTrayIcon.Visible = false;
			}
		}

		private void m_ctrlSystemTrayIcon_Click(object sender, System.EventArgs e)
		{
			this.Visible = true;
			m_ctrlSystemTrayIcon.Visible = false;
			this.WindowState = FormWindowState.Normal;
			// Restores the window to the same position the constructor uses.
			this.Location = new Point(Screen.PrimaryScreen.Bounds.Width / 6, Screen.PrimaryScreen.Bounds.Height / 4);
			this.BringToFront();
			this.Focus();
		}

		/// <summary>
		/// Creates a listener thread and stores it in the first free slot. The event handlers are
		/// attached before startThread, so no event from the new thread can arrive unhandled.
		/// lock(this) serialises this method with OnLogging and OnUnloadService.
		/// </summary>
		public void startTCPThread()
		{
			lock(this)
			{
			CTCPCommunicationThread TCPThread = new CTCPCommunicationThread(this);
			TCPThread.logging = m_TCPlogging;
			// The read/write password is set in both password modes; the read-only password is set
			// only in read-only mode. With no password mode selected, neither is set.
			if (m_bCheckedRWPasswordRadio == true || m_bCheckedReadOnlyPasswordRadio == true)
			{
				TCPThread.setRWPassword(m_strRWPassword);
			}
			if (m_bCheckedReadOnlyPasswordRadio == true)
			{
				TCPThread.setReadOnlyPassword(m_strReadOnlyPassword);
			}
			TCPThread.addOnThreadSelfTerminate(new IXRIRIO.PureBaseTools.CMyWorkerThread.SelfTerminateDelegate(OnTCPThreadSelfTerminate));
			TCPThread.addOnThreadConnect(new CTCPCommunicationThread.ThreadConnectEventHandler(OnThreadConnect));
			TCPThread.addOnThreadLoadModule(new CTCPCommunicationThread.ThreadLoadModuleEventHandler(OnLoadModule));
			TCPThread.addOnThreadLoadService(new CTCPCommunicationThread.ThreadLoadServiceEventHandler(OnLoadService));
			TCPThread.addOnThreadChangeServiceLanguage(new CTCPCommunicationThread.ThreadChangeServiceLanguageEventHandler(OnChangeServiceLanguage));
			TCPThread.addOnThreadUnloadService(new CTCPCommunicationThread.ThreadUnloadServiceEventHandler(OnUnloadService));
			TCPThread.startThread();
			
			// Freie Stelle im Thread-Array suchen...
			bool bfreeSpace = false;
			for(int i = 0;i < m_TCPThreads.Count; ++i)
			{
				if(m_TCPThreads[i] == null)
				{
					m_TCPThreads[i] = TCPThread;
					bfreeSpace = true;
					break;
				}
			}

			// ...oder ein neues Element hinzufügen.
			if(bfreeSpace == false)
			{
				m_TCPThreads.Add(TCPThread);
			}
			}
		}


		/// <summary>
		/// Drains both log buffers into the list view, keeping it ordered by timestamp. It is
		/// called by the timer and also directly before a thread slot is freed. The timer is
		/// stopped while this runs and restarted at the end, so ticks cannot pile up during a long
		/// update.
		/// </summary>
		internal void OnLogging(object sender, System.Timers.ElapsedEventArgs e)
		{
			lock (this)
			{
				if (m_ctrlLoggingCheck.Checked == false)
				{
					return;
				}


            m_ctrlLoggingTimer.Stop();

			// Feststellen welche loggingtypen selektiert sind und komplette Log holen.
			byte bOptions = 0;
			if (m_ctrlAllLogging.Checked)
			{
				// With "all" checked, getLog is asked with option 1 instead of 0.
				bOptions = 1;
			}

			bool bUpdatedList = false;

			// Im bedarfsfall die Liste updaten.
            ListView.SelectedIndexCollection SelectedIndexList = m_ctrlLoggingList.SelectedIndices;
			// TCP-Logtable auslesen
			if (m_ctrlTCPLogging.Checked)
			{
				CLogEntry[] Entries;
				m_TCPlogging.getLog(bOptions, out Entries);
                
                // Bessere Sortierung: direkt beim Einfuegen die Liste anhand der Zeit sortiert fuellen
                for (int i=0; i < Entries.Length; i++)
				{
					// Used when an entry's source is no longer in any slot.
					string strSourceName = "Zombie TCP!";
					for (int j = 0; j < m_TCPThreads.Count; j++)
					{
						if (m_TCPThreads[j] == Entries[i].Source)
						{
							strSourceName = "TCPThread:" + j.ToString();
							break;
						}
					}
					// Entry times are in microseconds. For example, 3,725,500,000 gives lHour = 1,
					// lMin = 62 − 60 = 2 and dSec = 3725.5 − 3720 = 5.5, shown as "01 : 02 :
					// 05.500000".
					long lHour = Entries[i].Time/1000000L/60/60;
					long lMin = Entries[i].Time/1000000L/60 - lHour*60;
					double dSec = (double)(Entries[i].Time/1000000.0) - (lHour*60*60 + lMin*60);

					string timestamp = String.Format("{0:#00} : {1:#00} : {2:#00.000000}", lHour, lMin, dSec);

                    ListViewItem li1 =  new ListViewItem(new string[] {timestamp, "", strSourceName, Entries[i].Module, Entries[i].Event});
					li1.Tag = Entries[i].Time;
                    if( !bUpdatedList )
                    {
                        bUpdatedList = true;
					    m_ctrlLoggingList.BeginUpdate();
                    }

                    // von hinten nach vorn bis passendes Item gefunden:
                    int insertItemAt = m_ctrlLoggingList.Items.Count;
                    // Walks back from the end while the existing timestamp text compares greater
                    // than or equal to the new one. The zero-padded format makes the text order
                    // follow the time order, so the list stays ascending, and an equal timestamp
                    // is placed before the existing entry.
                    for( ; insertItemAt > 0 && String.Compare(m_ctrlLoggingList.Items[insertItemAt-1].SubItems[0].Text, li1.SubItems[0].Text) >= 0 ; insertItemAt--);

                    if (insertItemAt != m_ctrlLoggingList.Items.Count)
					{
                        // The following entry's difference column is recomputed against the new
                        // entry. Microseconds divided by 1000 give milliseconds, for example
                        // 5,500,000 − 5,250,000 gives "250 ms".
                        long timeDiff = ((long)m_ctrlLoggingList.Items[insertItemAt].Tag - (long)li1.Tag)/1000;
                        m_ctrlLoggingList.Items[insertItemAt].SubItems[1].Text = timeDiff.ToString()+" ms";
					}
                    if (insertItemAt > 0)
                    {
                        // The new entry's difference is measured from the entry before it; the
                        // first entry in the list keeps an empty column.
                        li1.SubItems[1].Text = (((long)li1.Tag - (long)m_ctrlLoggingList.Items[insertItemAt-1].Tag)/1000).ToString()+" ms";
                    }

                    m_ctrlLoggingList.Items.Insert(insertItemAt, li1);
				}
			}

			// DeviceLog auslesen
			if (m_ctrlDeviceLogging.Checked)
			{
				CLogEntry[] Entries;
				m_DeviceLogging.getLog(bOptions, out Entries);
				// Every live device thread is asked to integrate its module log after this tick's
				// device entries have been fetched.
				for (int i = 0; i < m_DeviceThreads.Count; ++i)
				{
					if(m_DeviceThreads[i] != null)
						((CDeviceThread)m_DeviceThreads[i]).integrateDeivceModuleLog();
				}

                for (int i=0; i < Entries.Length; i++)
				{
					string strSourceName = "Zombie DEVICE!";
					for (int j = 0; j < m_DeviceThreads.Count; j++)
					{
						if (m_DeviceThreads[j] == Entries[i].Source)
						{
							strSourceName = "DeviceThread:" + j.ToString();
							break;
						}
					}
					long lHour = Entries[i].Time/1000000L/60/60;
					long lMin = Entries[i].Time/1000000L/60 - lHour*60;
					double dSec = (double)(Entries[i].Time/1000000.0) - (lHour*60*60 + lMin*60);

					string timestamp = String.Format("{0:#00} : {1:#00} : {2:#00.000000}", lHour, lMin, dSec);

                    ListViewItem li1 =  new ListViewItem(new string[] {timestamp, "", strSourceName, Entries[i].Module, Entries[i].Event});
					li1.Tag = Entries[i].Time;
                    if( !bUpdatedList )
                    {
                        bUpdatedList = true;
					    m_ctrlLoggingList.BeginUpdate();

                        // WORKAROUND: wegen der unten in der Schleife neu gesetzten Differenz-Werte muss das Hinzufuegen der DevideLog-Eintraege ungeordnet erfolgen!
                        m_ctrlLoggingList.Sorting = SortOrder.None;
                    }

                    // von hinten nach vorn bis passendes Item gefunden:
                    int insertItemAt = m_ctrlLoggingList.Items.Count;
                    // Same ordered insertion as for TCP entries, so both sources end up
                    // interleaved by time in one list.
                    for( ; insertItemAt > 0 && String.Compare(m_ctrlLoggingList.Items[insertItemAt-1].SubItems[0].Text, li1.SubItems[0].Text) >= 0 ; insertItemAt--);

                    if (insertItemAt != m_ctrlLoggingList.Items.Count)
					{
                        long timeDiff = ((long)m_ctrlLoggingList.Items[insertItemAt].Tag - (long)li1.Tag)/1000;
                        m_ctrlLoggingList.Items[insertItemAt].SubItems[1].Text = timeDiff.ToString()+" ms";
					}
                    if (insertItemAt > 0)
                    {
                        li1.SubItems[1].Text = (((long)li1.Tag - (long)m_ctrlLoggingList.Items[insertItemAt-1].Tag)/1000).ToString()+" ms";
                    }

                    m_ctrlLoggingList.Items.Insert(insertItemAt, li1);
				}
			}

			// Maximal 10000 Einträge in Logfenster, bei überschuss, die unteren 5000 Entfernen.
			if(m_ctrlLoggingList.Items.Count > 10000)
			{
				// Above 10000 entries, only the last 5000, the newest in ascending order, are
				// kept. For example, with 10003 items, indices 5003 to 10002 remain.
				ListViewItem[] items = new ListViewItem[5000];
				for(int i = 0; i < 5000; ++i)
				{
					items[i] = m_ctrlLoggingList.Items[m_ctrlLoggingList.Items.Count - 5000 + i];
				}
                m_ctrlLoggingList.Items.Clear();
				m_ctrlLoggingList.Items.AddRange(items);
				m_ctrlLoggingList.ResumeLayout();
			}

			// Wenn es etwas neues zu updaten gab, wird das ListView-Control neugezeichnet.
			if (bUpdatedList)
			{
				// EndUpdate runs only when BeginUpdate was called above, which happens on the
				// first inserted entry.
				m_ctrlLoggingList.EndUpdate();
				
				// Automatisches scrollen bei neuer Information.
				if (m_ctrlLoggingList.SelectedItems.Count == 0 && m_ctrlContextMenuLogging.MenuItems[0].Checked)
				{
					// Auto-scroll runs only when nothing is selected and the first context-menu
					// item is checked, so scrolling does not pull the view away from a selection.
					int iLASTINDEX = m_ctrlLoggingList.Items.Count - 1;
					if (iLASTINDEX >= 0)
					{
						m_ctrlLoggingList.EnsureVisible(iLASTINDEX);
					}
				}

                for( int i = 0; i < SelectedIndexList.Count; i++ )
                {
                    m_ctrlLoggingList.Items[SelectedIndexList[i]].Selected = true;
                }
			}

			// Wenn Logging noch eingeschaltet ist, LogTimer wieder starten
			if (m_ctrlLoggingCheck.Checked)
			{
				// LoggingTimer wieder starten.
				m_ctrlLoggingTimer.Start();
			}
		}
		}

		/// <summary>
		/// Creates a device thread with the requesting TCP thread already registered and the shared
		/// log buffer attached. The self-terminate handler is attached before start so the slot is
		/// always freed. The thread is placed in the first free slot under the table lock, and its
		/// logging flag is then set from the current checkbox state.
		/// </summary>
		private CDeviceThread startDeviceThread(CTCPCommunicationThread a_TCPThread)
		{
			CDeviceThread DeviceThread = new CDeviceThread(this);
			DeviceThread.addTCPThread(a_TCPThread);
			DeviceThread.addOnThreadSelfTerminate(new IXRIRIO.PureBaseTools.CMyWorkerThread.SelfTerminateDelegate(OnDeviceThreadSelfTerminate));

			DeviceThread.logging	= m_DeviceLogging;
			DeviceThread.startThread();

			// Freie Stelle im Thread-Array suchen...
			bool bfreeSpace = false;
			lock(m_DeviceThreads)
			{
				for(int i = 0;i < m_DeviceThreads.Count; ++i)
				{
					if(m_DeviceThreads[i] == null)
					{
						m_DeviceThreads[i] = DeviceThread;
						bfreeSpace = true;
						break;
					}
				}

				// ...oder ein neues Element hinzufügen.
				if(bfreeSpace == false)
				{
					m_DeviceThreads.Add(DeviceThread);
				}
			}
			// Logging für neuen Thread auf aktuelle Einstellungen setzen.
			DeviceThread.enableLogging = m_ctrlLoggingCheck.Checked;

			return DeviceThread;
		}

		/// <summary>
		/// Clears only the view; the log buffers are not touched.
		/// </summary>
		private void deleteAll_Click(object sender, System.EventArgs e)
		{
			m_ctrlLoggingList.Items.Clear();
		}

		private void autoScroll_Click(object sender, System.EventArgs e)
		{
			// Menu item 0 is the auto-scroll switch read by OnLogging.
			this.m_ctrlContextMenuLogging.MenuItems[0].Checked = !this.m_ctrlContextMenuLogging.MenuItems[0].Checked;
		}

		private void selectAll_Click(object sender, System.EventArgs e)
		{
			foreach (ListViewItem li in m_ctrlLoggingList.Items)
			{
				li.Selected = true;
			}
		}

		private void selectNothing_Click(object sender, System.EventArgs e)
		{
			foreach (ListViewItem li in m_ctrlLoggingList.Items)
			{
				li.Selected = false;
			}
		}

		/// <summary>
		/// True from the moment closing is confirmed.
		/// </summary>
		public static bool isShutDown
		{
			get
			{
				return m_bShutDown;
			}
		}


		/// <summary>
		/// Asks for confirmation when clients are connected and again when devices are still
		/// monitoring. Cancelling either prompt re-enables the self-terminate timer, which the
		/// timer handler disables before it calls Close. m_bShutDown is reset if the second prompt
		/// is cancelled. After confirmation, all threads are told to stop first and then awaited,
		/// so they wind down in parallel.
		/// </summary>
		private void SCSDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			bool bTCPConnected = isTCPThreadConnected();
			if (bTCPConnected)
			{
				if (MessageBox.Show(m_rm.getString("strStillConnections"),
					m_rm.getString("strClose"),
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Warning) != DialogResult.OK)
				{
					e.Cancel = true;

					// other timer re-start
					m_ctrlSelfTerminateTimer.Enabled = true;
				
					return;
				}
			}
			
			// global flag for shutdown
			m_bShutDown = true;

			bool bDeviceThreadsRunning = isDeviceThreadRunning();
			if (bDeviceThreadsRunning)
			{
				if (MessageBox.Show(m_rm.getString("strStillMonitoring"),
					m_rm.getString("strClose"),
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Warning) != DialogResult.OK)
				{
					e.Cancel = true;
					m_bShutDown = false;

					// other timer re-start
					m_ctrlSelfTerminateTimer.Enabled = true;
                
					return;
				}
			}
			// Loggingtimer beenden
            m_ctrlLoggingTimer.Enabled = false;
			// Both timers are disabled and closed before the threads are stopped, so no tick runs
			// against a half-stopped table.
			m_ctrlLoggingTimer.Close();
			// Selfterminatetimer beenden
			m_ctrlSelfTerminateTimer.Enabled = false;
			m_ctrlSelfTerminateTimer.Close();

			// .. an alle noch vorhandenen TCPThreads ein stop schicken.
			for (int i = 0; i < m_TCPThreads.Count; ++i)
			{
				if(m_TCPThreads[i] != null)
					((CTCPCommunicationThread)m_TCPThreads[i]).stopThread();
			}

			// .. an alle noch vorhandenen DeviceThreads ein stop schicken.
			for (int i = 0; i < m_DeviceThreads.Count; ++i)
			{
				if(m_DeviceThreads[i] != null)
					((CDeviceThread)m_DeviceThreads[i]).stopThread();
			}

			// ... und den Internen auf Ende warten.
			for (int i = 0; i < m_TCPThreads.Count; ++i)
			{
				if(m_TCPThreads[i] != null)
				{
					((CTCPCommunicationThread)m_TCPThreads[i]).waitForTerminate();
					int[] arrHandles;                                // alle allokierten Servicehandles eines Clients/SCS_CS_Connections holen...
					arrHandles = ((CTCPCommunicationThread)m_TCPThreads[i]).additionalServiceHandles;
					// Each client's extra service handles are released once its thread has ended,
					// as OnTCPThreadSelfTerminate does for a single thread.
					foreach (int handle in arrHandles)
					{
						CUnloadServiceArgs args = new CUnloadServiceArgs(handle);
						OnUnloadService(this, args);                // und deallozieren     
					}
				}
			}

			// ... und den Internen auf Ende warten.
			for (int i = 0; i < m_DeviceThreads.Count; ++i)
			{
				if (m_DeviceThreads[i] != null)
				{
					((CDeviceThread)m_DeviceThreads[i]).waitForTerminate();
				}
			}

			// Icon austragen
			m_ctrlSystemTrayIcon.Visible = false;
		}

		/// <summary>
		/// Writes only the selected rows, one per line, with right-aligned columns of 18, 8, 16 and
		/// 16 characters and then the event text.
		/// </summary>
		private void saveSelected_Click(object sender, System.EventArgs e)
		{
			DialogResult res = m_ctrlSaveLogFileDlg.ShowDialog();
			if (res == DialogResult.OK)
			{
				StreamWriter sw = new StreamWriter(m_ctrlSaveLogFileDlg.FileName);
				
				for (int i = 0; i < m_ctrlLoggingList.Items.Count; ++i)
				{
					if (m_ctrlLoggingList.Items[i].Selected)
					{
						string strLine = string.Format("{0,18}{1,8}{2,16}{3,16}   {4}",
							m_ctrlLoggingList.Items[i].SubItems[0].Text,
							m_ctrlLoggingList.Items[i].SubItems[1].Text,
							m_ctrlLoggingList.Items[i].SubItems[2].Text,
							m_ctrlLoggingList.Items[i].SubItems[3].Text,
							m_ctrlLoggingList.Items[i].SubItems[4].Text);
						sw.WriteLine(strLine);
					}
				}

				sw.Close();
			}
		}

		/// <summary>
		/// Read/write mode needs only the read/write password field.
		/// </summary>
		private void m_ctrlRWPasswordRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			m_ctrlRWPassword.Enabled = true;
			m_ctrlReadOnlyPassword.Enabled = false;
		}

		private void m_ctrlNoPasswordRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			// No password mode disables both fields; their text is kept.
			m_ctrlRWPassword.Enabled = false;
			m_ctrlReadOnlyPassword.Enabled = false;
		}

		private void m_ctrlReadOnlyPasswordRadio_CheckedChanged(object sender, System.EventArgs e)
		{
			// Read-only mode enables both fields, matching startTCPThread, which then sets both
			// passwords.
			m_ctrlRWPassword.Enabled = true;
			m_ctrlReadOnlyPassword.Enabled = true;
		}

		// ist noch eine verbundene Sitzung noch ein Thread in Bewegung?
		private bool isTCPThreadConnected()
		{
			// True as soon as one running thread has a live connection; the pending listener is
			// running but not connected, so it does not count.
			bool bReturnValue = false;
			for (int i = 0; i < m_TCPThreads.Count; ++i)
			{
				if(m_TCPThreads[i] != null)
				{
					CTCPCommunicationThread TCPThread = (CTCPCommunicationThread)m_TCPThreads[i];
					if (TCPThread.isRunning && TCPThread.isConnected())
					{
						bReturnValue = true;
						break;
					}
				}
			}
			return bReturnValue;
		}

		// sind noch laufende Monitoringverbindungen?
		private bool isDeviceThreadRunning()
		{
			// Checked under the device table lock so slots cannot change during the scan.
			bool bReturnValue = false;

			lock(m_DeviceThreads)
			{
				for (int i = 0; i < m_DeviceThreads.Count; ++i)
				{
					if(m_DeviceThreads[i] != null)
					{
						if(((CDeviceThread)m_DeviceThreads[i]).stillMonitoring() == true)
						{
							bReturnValue = true;
							break;
						}
					}
				}
			}
			return bReturnValue;
		}

		private bool canClose()
		{
			// Both checks must be false, meaning no connected client and no monitoring device.
			bool bDeviceThreadsRunning = isDeviceThreadRunning();
			bool bTCPConnected = isTCPThreadConnected();
			return !bDeviceThreadsRunning && !bTCPConnected;
		}
		/// <summary>
		/// Fires every second on the UI thread. It acts only after a first connection and only with
		/// /selfterminate, and closes once canClose finds nothing active. Because canClose was
		/// true, SCSDlg_Closing normally shows no prompt on this path.
		/// </summary>
		private void m_ctrlSelfTerminateTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			CSCSDlg hDlg = this;

			if (m_bWasConnection && m_bSelfTerminate)
			{
				bool bClose = canClose();

				// Wenn nein, Selbstbeenden Timer erneut starten
				if (bClose)
				{
					// Ja, Timmer stoppen und Close() on Dialog aufrufen.
					m_ctrlSelfTerminateTimer.Enabled = false;
                    hDlg.Close();
				}
			}
		}

        /// <summary>
        /// Zugriff auf die enthaltenen in den Strings erwähnen Streambasierten
        /// Scheduler
        /// </summary>
        /// <param name="a_strConnection">Der Connectionstring in dem der Lokation Konnektor z.B. com, tcp etc. angegeben ist.</param>
        /// <returns>Die erzeugte oder Gefundene Verbindung</returns>
        public CScheduler getScheduler( string a_strConnection )
        {
            // ist unter connectionstring schon ein Objekt in der Liste?
            if( m_Schedulers.Contains( a_strConnection ) )
            {
                return (CScheduler)m_Schedulers[a_strConnection];
            }

            // new...
            CScheduler hLink = new CScheduler();
            // One scheduler per distinct connection string; entries are never removed, and no lock
            // guards the table.
            m_Schedulers.Add( a_strConnection, hLink );
            return hLink;
        }

        public string[] getUsers()
        {
            // The first pass counts connected threads to size the array, and the second pass fills
            // it in the same slot order.
            int nCountConnections = 0;
            foreach (CTCPCommunicationThread j in m_TCPThreads)
                if (j != null && j.isConnected())
                    nCountConnections++;

            string[] strUsers = new string[nCountConnections];

            int i = 0;
            foreach (CTCPCommunicationThread j in m_TCPThreads)
            {
                if (j != null && j.isConnected())
                {
                    strUsers[i] = j.remoteUserName;
                    i++;
                }
            }
            return strUsers;
        }

		/// <summary>
		/// Fires once: it moves the form to 10000,10000, shows it and minimises it. The Resize
		/// handler then hides it and shows the tray icon, so the window never appears on screen.
		/// </summary>
		private void m_ctrlSmallTimer_Tick(object sender, System.EventArgs e)
		{
			m_bNotVisible = false;
			Location = new Point(10000, 10000);
			Visible = true;
			WindowState = FormWindowState.Minimized;
			m_ctrlSmallTimer.Stop();
		}

		internal int port
		{
			get
			{
				// Throws if the port text is not an integer.
				return Convert.ToInt32(m_ctrlPort.Text);
			}
			set
			{
				m_ctrlPort.Text = value.ToString();
			}
		}
		/// <summary>
		/// Maps the radio buttons to 0 for no password, 1 for read/write and 2 for read-only. It
		/// returns −1 if none is checked, and the setter ignores any other value. The change takes
		/// effect only when apply runs.
		/// </summary>
		internal int passwordRadio
		{
			get
			{
				if (m_ctrlNoPasswordRadio.Checked)
				{
					return 0;
				}
				else if (m_ctrlRWPasswordRadio.Checked)
				{
					return 1;
				}
				else if (m_ctrlReadOnlyPasswordRadio.Checked)
				{
					return 2;
				}
				return -1;
			}
			set
			{
				switch (value)
				{
					case 0:
						m_ctrlNoPasswordRadio.Checked = true;
						break;
					case 1:
						m_ctrlRWPasswordRadio.Checked = true;
						break;
					case 2:
						m_ctrlReadOnlyPasswordRadio.Checked = true;
						break;
					default:
						break;
				}
			}
		}
		internal string rwPassword
		{
			get
			{
				// Reads and writes the text box directly; startTCPThread sees the value only after
				// apply has copied it.
				return m_ctrlRWPassword.Text;
			}
			set
			{
				m_ctrlRWPassword.Text = value;
			}
		}
		internal string readOnlyPassword
		{
			get
			{
				// Reads and writes the text box directly, so the value reaches new threads only
				// after apply.
				return m_ctrlReadOnlyPassword.Text;
			}
			set
			{
				m_ctrlReadOnlyPassword.Text = value;
			}
		}
	}
}
