/*
 * Edits how the application connects to its server, keeping each value twice: once in a private
 * field and once in a control. The property setters write both and then call checkLocal, which
 * switches the selection back to local when the address, port and protocol equal the local
 * defaults. The radio button handlers enable exactly one group box. The OK handler reads the
 * protocol and port back from the controls and checks that the port is in 1..65535. If the port is
 * invalid, it keeps the old port and holds the dialog open only when TCP/IP is selected. Address
 * and automatic flag are copied only after that check.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IXRIRIO.ResourceManager;


namespace IXRIRIO.SdcCOMInterface {
    /// <summary>
    /// A form to edit communication settings.
    /// </summary>
    public class CServerForm : Form {
        /// <summary>
        /// Connection methods
        /// </summary>
        public enum TConnectionMethod : int {
            /// <summary>
            /// connect to local started server
            /// </summary>
            local,
            /// <summary>
            /// connect directly to a TCP/IP server
            /// </summary>
            tcpip,
            /// <summary>
            /// connect to a nameserver
            /// </summary>
            nameserver
        }

        #region Variablendefinition
        //Controls
        private Button m_ctrlOKButton;
        private Button m_ctrlCancelButton;
        private RadioButton m_ctrlLocalRadioButton;
        private RadioButton m_ctrlTCPIPRadioButton;
        private TextBox m_ctrlServerAddressTextBox;
        private TextBox m_ctrlServerPortTextBox;
        private Label label1;
        private Label m_ctrlServerAddressLabel;
        private Label m_ctrlServerPortLabel;

        private RadioButton m_ctrlNameserverRadioButton;

        private CheckBox m_ctrlAutomaticCheckBox;

        private Label m_ctrlNameServerPortLabel;
        private Label m_ctrlNameServerAddressLabel;
        private Label label4;
        private TextBox m_ctrlNameServerPortTextBox;
        private TextBox m_ctrlNameServerAddressTextBox;
        private TextBox m_ctrlUsernameTextBox;
        private TextBox m_ctrlPasswordTextBox;
        private Label m_ctrlUsernameLabel;
        private Label m_ctrlPasswordLabel;
        private Button m_ctrlListButton;
        private ListView m_ctrlDeviceList;
        private ColumnHeader m_ctrlDeviceColumnHeader;
        private ColumnHeader m_ctrlLastUpdateColumnHeader;
        private CheckBox m_ctrlThroughNameServer;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private System.Windows.Forms.GroupBox m_ctrlLocalGroupBox;
        private System.Windows.Forms.GroupBox m_ctrlTCPIPGroupBox;
        private System.Windows.Forms.GroupBox m_ctrlNameServerGroupBox;
        private RadioButton m_ctrlSELFRadioButton;
        private RadioButton m_ctrlXMLRadioButton;

        //Resource-Manager
        private CLanguageResourceManager m_rm;
        #endregion //variablendefinition

        /// <summary>
        /// initializes the language independent controls
        /// </summary>
        private void InitializeComponentLanguages() {
            //Resource-Manager initialisieren
            m_rm.initForm(this);
        }

        /// <summary>
        /// constructs the connection dialog
        /// </summary>
        /// <param name="a_rm">resource manager</param>
        public CServerForm(CLanguageResourceManager a_rm) {
            // m_rm is assigned first because InitializeComponentLanguages calls initForm through
            // it, and that call needs the controls InitializeComponent creates.
            m_rm = a_rm;
            InitializeComponent();
            InitializeComponentLanguages();

            // A 1x1 bitmap only supplies a Graphics object for measuring the radio button texts as
            // they are after initForm. Each width becomes 20 plus the truncated text width, e.g. a
            // measured 87.6 gives 107.
            Bitmap testImage = new Bitmap(1,1);
            Graphics g = Graphics.FromImage(testImage);
            SizeF textsize = g.MeasureString(m_ctrlLocalRadioButton.Text, m_ctrlLocalRadioButton.Font);
            int textwidth = (int)textsize.Width;
            m_ctrlLocalRadioButton.Size = new Size(20 + textwidth, 16);

            textsize = g.MeasureString(m_ctrlTCPIPRadioButton.Text, m_ctrlTCPIPRadioButton.Font);
            textwidth = (int)textsize.Width;
            m_ctrlTCPIPRadioButton.Size = new Size(20 + textwidth, 16);


            textsize = g.MeasureString(m_ctrlNameserverRadioButton.Text, m_ctrlNameserverRadioButton.Font);
            textwidth = (int)textsize.Width;
            m_ctrlNameserverRadioButton.Size = new Size(20 + textwidth, 16);

            // Field initializers run before the constructor body, so the controls start with
            // false, "" and "55000".
            m_ctrlAutomaticCheckBox.Checked = m_bAutomaticConnect;

            m_ctrlServerAddressTextBox.Text = m_strServerAddress;
            m_ctrlServerPortTextBox.Text = m_nServerPort.ToString();


            // The height is the TCP/IP group bottom (88+128=216), plus the frame (Height minus
            // ClientSize.Height), plus the 16-pixel top margin, giving a 232 client height. This
            // ends the client area exactly where the name server radio button and group begin, so
            // they are cut off.
            Height = m_ctrlTCPIPGroupBox.Bottom + (Height - ClientSize.Height) + m_ctrlLocalGroupBox.Top;
            g.Dispose();
            testImage.Dispose();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // components is only disposed on explicit disposal; the base call always runs.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows-Form-Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.m_ctrlOKButton = new System.Windows.Forms.Button();
            this.m_ctrlCancelButton = new System.Windows.Forms.Button();
            this.m_ctrlLocalGroupBox = new System.Windows.Forms.GroupBox();
            this.m_ctrlAutomaticCheckBox = new System.Windows.Forms.CheckBox();
            this.m_ctrlLocalRadioButton = new System.Windows.Forms.RadioButton();
            this.m_ctrlTCPIPGroupBox = new System.Windows.Forms.GroupBox();
            this.m_ctrlXMLRadioButton = new System.Windows.Forms.RadioButton();
            this.m_ctrlSELFRadioButton = new System.Windows.Forms.RadioButton();
            this.m_ctrlServerPortLabel = new System.Windows.Forms.Label();
            this.m_ctrlServerAddressLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.m_ctrlServerPortTextBox = new System.Windows.Forms.TextBox();
            this.m_ctrlServerAddressTextBox = new System.Windows.Forms.TextBox();
            this.m_ctrlTCPIPRadioButton = new System.Windows.Forms.RadioButton();
            this.m_ctrlNameServerGroupBox = new System.Windows.Forms.GroupBox();
            this.m_ctrlThroughNameServer = new System.Windows.Forms.CheckBox();
            this.m_ctrlDeviceList = new System.Windows.Forms.ListView();
            this.m_ctrlDeviceColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.m_ctrlLastUpdateColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.m_ctrlListButton = new System.Windows.Forms.Button();
            this.m_ctrlPasswordLabel = new System.Windows.Forms.Label();
            this.m_ctrlUsernameLabel = new System.Windows.Forms.Label();
            this.m_ctrlPasswordTextBox = new System.Windows.Forms.TextBox();
            this.m_ctrlUsernameTextBox = new System.Windows.Forms.TextBox();
            this.m_ctrlNameServerPortLabel = new System.Windows.Forms.Label();
            this.m_ctrlNameServerAddressLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.m_ctrlNameServerPortTextBox = new System.Windows.Forms.TextBox();
            this.m_ctrlNameServerAddressTextBox = new System.Windows.Forms.TextBox();
            this.m_ctrlNameserverRadioButton = new System.Windows.Forms.RadioButton();
            this.m_ctrlLocalGroupBox.SuspendLayout();
            this.m_ctrlTCPIPGroupBox.SuspendLayout();
            this.m_ctrlNameServerGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_ctrlOKButton
            // 
            this.m_ctrlOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_ctrlOKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ctrlOKButton.Location = new System.Drawing.Point(296, 16);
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
            this.m_ctrlCancelButton.Location = new System.Drawing.Point(296, 48);
            this.m_ctrlCancelButton.Name = "m_ctrlCancelButton";
            this.m_ctrlCancelButton.Size = new System.Drawing.Size(89, 26);
            this.m_ctrlCancelButton.TabIndex = 1;
            this.m_ctrlCancelButton.Text = "m_ctrlCancelButton";
            // 
            // m_ctrlLocalGroupBox
            // 
            this.m_ctrlLocalGroupBox.Controls.Add(this.m_ctrlAutomaticCheckBox);
            this.m_ctrlLocalGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ctrlLocalGroupBox.Location = new System.Drawing.Point(16, 16);
            this.m_ctrlLocalGroupBox.Name = "m_ctrlLocalGroupBox";
            this.m_ctrlLocalGroupBox.Size = new System.Drawing.Size(272, 56);
            this.m_ctrlLocalGroupBox.TabIndex = 2;
            this.m_ctrlLocalGroupBox.TabStop = false;
            // 
            // m_ctrlAutomaticCheckBox
            // 
            this.m_ctrlAutomaticCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ctrlAutomaticCheckBox.Location = new System.Drawing.Point(32, 16);
            this.m_ctrlAutomaticCheckBox.Name = "m_ctrlAutomaticCheckBox";
            this.m_ctrlAutomaticCheckBox.Size = new System.Drawing.Size(232, 32);
            this.m_ctrlAutomaticCheckBox.TabIndex = 0;
            this.m_ctrlAutomaticCheckBox.Text = "m_ctrlAutomaticCheckBox";
            // 
            // m_ctrlLocalRadioButton
            // 
            this.m_ctrlLocalRadioButton.Checked = true;
            this.m_ctrlLocalRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ctrlLocalRadioButton.Location = new System.Drawing.Point(30, 15);
            this.m_ctrlLocalRadioButton.Name = "m_ctrlLocalRadioButton";
            this.m_ctrlLocalRadioButton.Size = new System.Drawing.Size(234, 16);
            this.m_ctrlLocalRadioButton.TabIndex = 3;
            this.m_ctrlLocalRadioButton.TabStop = true;
            this.m_ctrlLocalRadioButton.Text = "m_ctrlLocalRadioButton";
            this.m_ctrlLocalRadioButton.Click += new System.EventHandler(this.m_ctrlLocalRadioButton_Click);
            // 
            // m_ctrlTCPIPGroupBox
            // 
            this.m_ctrlTCPIPGroupBox.Controls.Add(this.m_ctrlXMLRadioButton);
            this.m_ctrlTCPIPGroupBox.Controls.Add(this.m_ctrlSELFRadioButton);
            this.m_ctrlTCPIPGroupBox.Controls.Add(this.m_ctrlServerPortLabel);
            this.m_ctrlTCPIPGroupBox.Controls.Add(this.m_ctrlServerAddressLabel);
            this.m_ctrlTCPIPGroupBox.Controls.Add(this.label1);
            this.m_ctrlTCPIPGroupBox.Controls.Add(this.m_ctrlServerPortTextBox);
            this.m_ctrlTCPIPGroupBox.Controls.Add(this.m_ctrlServerAddressTextBox);
            this.m_ctrlTCPIPGroupBox.Enabled = false;
            this.m_ctrlTCPIPGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ctrlTCPIPGroupBox.Location = new System.Drawing.Point(16, 88);
            this.m_ctrlTCPIPGroupBox.Name = "m_ctrlTCPIPGroupBox";
            this.m_ctrlTCPIPGroupBox.Size = new System.Drawing.Size(272, 128);
            this.m_ctrlTCPIPGroupBox.TabIndex = 4;
            this.m_ctrlTCPIPGroupBox.TabStop = false;
            // 
            // m_ctrlXMLRadioButton
            // 
            this.m_ctrlXMLRadioButton.Location = new System.Drawing.Point(8, 96);
            this.m_ctrlXMLRadioButton.Name = "m_ctrlXMLRadioButton";
            this.m_ctrlXMLRadioButton.Size = new System.Drawing.Size(248, 24);
            this.m_ctrlXMLRadioButton.TabIndex = 6;
            this.m_ctrlXMLRadioButton.Text = "m_ctrlXMLRadioButton";
            // 
            // m_ctrlSELFRadioButton
            // 
            this.m_ctrlSELFRadioButton.Checked = true;
            this.m_ctrlSELFRadioButton.Location = new System.Drawing.Point(8, 72);
            this.m_ctrlSELFRadioButton.Name = "m_ctrlSELFRadioButton";
            this.m_ctrlSELFRadioButton.Size = new System.Drawing.Size(248, 24);
            this.m_ctrlSELFRadioButton.TabIndex = 5;
            this.m_ctrlSELFRadioButton.TabStop = true;
            this.m_ctrlSELFRadioButton.Text = "m_ctrlSELFRadioButton";
            // 
            // m_ctrlServerPortLabel
            // 
            this.m_ctrlServerPortLabel.Location = new System.Drawing.Point(208, 24);
            this.m_ctrlServerPortLabel.Name = "m_ctrlServerPortLabel";
            this.m_ctrlServerPortLabel.Size = new System.Drawing.Size(48, 24);
            this.m_ctrlServerPortLabel.TabIndex = 4;
            this.m_ctrlServerPortLabel.Text = "m_ctrlServerPortLabel";
            this.m_ctrlServerPortLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_ctrlServerAddressLabel
            // 
            this.m_ctrlServerAddressLabel.Location = new System.Drawing.Point(8, 24);
            this.m_ctrlServerAddressLabel.Name = "m_ctrlServerAddressLabel";
            this.m_ctrlServerAddressLabel.Size = new System.Drawing.Size(184, 23);
            this.m_ctrlServerAddressLabel.TabIndex = 3;
            this.m_ctrlServerAddressLabel.Text = "m_ctrlServerAddressLabel";
            this.m_ctrlServerAddressLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(196, 50);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(07, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = ":";
            // 
            // m_ctrlServerPortTextBox
            // 
            this.m_ctrlServerPortTextBox.Location = new System.Drawing.Point(208, 48);
            this.m_ctrlServerPortTextBox.Name = "m_ctrlServerPortTextBox";
            this.m_ctrlServerPortTextBox.Size = new System.Drawing.Size(48, 20);
            this.m_ctrlServerPortTextBox.TabIndex = 1;
            this.m_ctrlServerPortTextBox.Text = "";
            // 
            // m_ctrlServerAddressTextBox
            // 
            this.m_ctrlServerAddressTextBox.Location = new System.Drawing.Point(8, 48);
            this.m_ctrlServerAddressTextBox.Name = "m_ctrlServerAddressTextBox";
            this.m_ctrlServerAddressTextBox.Size = new System.Drawing.Size(184, 20);
            this.m_ctrlServerAddressTextBox.TabIndex = 0;
            this.m_ctrlServerAddressTextBox.Text = "";
            // 
            // m_ctrlTCPIPRadioButton
            // 
            this.m_ctrlTCPIPRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ctrlTCPIPRadioButton.Location = new System.Drawing.Point(30, 86);
            this.m_ctrlTCPIPRadioButton.Name = "m_ctrlTCPIPRadioButton";
            this.m_ctrlTCPIPRadioButton.Size = new System.Drawing.Size(242, 16);
            this.m_ctrlTCPIPRadioButton.TabIndex = 5;
            this.m_ctrlTCPIPRadioButton.Text = "m_ctrlTCPIPRadioButton";
            this.m_ctrlTCPIPRadioButton.CheckedChanged += new System.EventHandler(this.m_ctrlTCPIPRadioButton_CheckedChanged);
            // 
            // m_ctrlNameServerGroupBox
            // 
            this.m_ctrlNameServerGroupBox.Controls.Add(this.m_ctrlThroughNameServer);
            this.m_ctrlNameServerGroupBox.Controls.Add(this.m_ctrlDeviceList);
            this.m_ctrlNameServerGroupBox.Controls.Add(this.m_ctrlListButton);
            this.m_ctrlNameServerGroupBox.Controls.Add(this.m_ctrlPasswordLabel);
            this.m_ctrlNameServerGroupBox.Controls.Add(this.m_ctrlUsernameLabel);
            this.m_ctrlNameServerGroupBox.Controls.Add(this.m_ctrlPasswordTextBox);
            this.m_ctrlNameServerGroupBox.Controls.Add(this.m_ctrlUsernameTextBox);
            this.m_ctrlNameServerGroupBox.Controls.Add(this.m_ctrlNameServerPortLabel);
            this.m_ctrlNameServerGroupBox.Controls.Add(this.m_ctrlNameServerAddressLabel);
            this.m_ctrlNameServerGroupBox.Controls.Add(this.label4);
            this.m_ctrlNameServerGroupBox.Controls.Add(this.m_ctrlNameServerPortTextBox);
            this.m_ctrlNameServerGroupBox.Controls.Add(this.m_ctrlNameServerAddressTextBox);
            this.m_ctrlNameServerGroupBox.Enabled = false;
            this.m_ctrlNameServerGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ctrlNameServerGroupBox.Location = new System.Drawing.Point(16, 232);
            this.m_ctrlNameServerGroupBox.Name = "m_ctrlNameServerGroupBox";
            this.m_ctrlNameServerGroupBox.Size = new System.Drawing.Size(272, 280);
            this.m_ctrlNameServerGroupBox.TabIndex = 6;
            this.m_ctrlNameServerGroupBox.TabStop = false;
            // 
            // m_ctrlThroughNameServer
            // 
            this.m_ctrlThroughNameServer.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ctrlThroughNameServer.Location = new System.Drawing.Point(8, 256);
            this.m_ctrlThroughNameServer.Name = "m_ctrlThroughNameServer";
            this.m_ctrlThroughNameServer.Size = new System.Drawing.Size(248, 16);
            this.m_ctrlThroughNameServer.TabIndex = 16;
            this.m_ctrlThroughNameServer.Text = "m_ctrlThroughNameServer";
            // 
            // m_ctrlDeviceList
            // 
            this.m_ctrlDeviceList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_ctrlDeviceColumnHeader,
            this.m_ctrlLastUpdateColumnHeader});
            this.m_ctrlDeviceList.Location = new System.Drawing.Point(8, 152);
            this.m_ctrlDeviceList.MultiSelect = false;
            this.m_ctrlDeviceList.Name = "m_ctrlDeviceList";
            this.m_ctrlDeviceList.Size = new System.Drawing.Size(248, 97);
            this.m_ctrlDeviceList.TabIndex = 15;
            this.m_ctrlDeviceList.View = System.Windows.Forms.View.List;
            // 
            // m_ctrlDeviceColumnHeader
            // 
            this.m_ctrlDeviceColumnHeader.Text = "Gerät";
            this.m_ctrlDeviceColumnHeader.Width = 122;
            // 
            // m_ctrlLastUpdateColumnHeader
            // 
            this.m_ctrlLastUpdateColumnHeader.Text = "Letzte Aktualisierung";
            this.m_ctrlLastUpdateColumnHeader.Width = 122;
            // 
            // m_ctrlListButton
            // 
            this.m_ctrlListButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ctrlListButton.Location = new System.Drawing.Point(8, 120);
            this.m_ctrlListButton.Name = "m_ctrlListButton";
            this.m_ctrlListButton.Size = new System.Drawing.Size(248, 26);
            this.m_ctrlListButton.TabIndex = 14;
            this.m_ctrlListButton.Text = "m_ctrlListButton";
            // 
            // m_ctrlPasswordLabel
            // 
            this.m_ctrlPasswordLabel.Location = new System.Drawing.Point(144, 72);
            this.m_ctrlPasswordLabel.Name = "m_ctrlPasswordLabel";
            this.m_ctrlPasswordLabel.Size = new System.Drawing.Size(112, 16);
            this.m_ctrlPasswordLabel.TabIndex = 13;
            this.m_ctrlPasswordLabel.Text = "m_ctrlPasswordLabel";
            this.m_ctrlPasswordLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_ctrlUsernameLabel
            // 
            this.m_ctrlUsernameLabel.Location = new System.Drawing.Point(8, 72);
            this.m_ctrlUsernameLabel.Name = "m_ctrlUsernameLabel";
            this.m_ctrlUsernameLabel.Size = new System.Drawing.Size(128, 16);
            this.m_ctrlUsernameLabel.TabIndex = 12;
            this.m_ctrlUsernameLabel.Text = "m_ctrlUsernameLabel";
            this.m_ctrlUsernameLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_ctrlPasswordTextBox
            // 
            this.m_ctrlPasswordTextBox.Location = new System.Drawing.Point(144, 88);
            this.m_ctrlPasswordTextBox.Name = "m_ctrlPasswordTextBox";
            this.m_ctrlPasswordTextBox.PasswordChar = '*';
            this.m_ctrlPasswordTextBox.Size = new System.Drawing.Size(112, 20);
            this.m_ctrlPasswordTextBox.TabIndex = 11;
            this.m_ctrlPasswordTextBox.Text = "";
            // 
            // m_ctrlUsernameTextBox
            // 
            this.m_ctrlUsernameTextBox.Location = new System.Drawing.Point(8, 88);
            this.m_ctrlUsernameTextBox.Name = "m_ctrlUsernameTextBox";
            this.m_ctrlUsernameTextBox.Size = new System.Drawing.Size(128, 20);
            this.m_ctrlUsernameTextBox.TabIndex = 10;
            this.m_ctrlUsernameTextBox.Text = "";
            // 
            // m_ctrlNameServerPortLabel
            // 
            this.m_ctrlNameServerPortLabel.Location = new System.Drawing.Point(208, 24);
            this.m_ctrlNameServerPortLabel.Name = "m_ctrlNameServerPortLabel";
            this.m_ctrlNameServerPortLabel.Size = new System.Drawing.Size(48, 24);
            this.m_ctrlNameServerPortLabel.TabIndex = 9;
            this.m_ctrlNameServerPortLabel.Text = "m_ctrlNameServerPortLabel";
            this.m_ctrlNameServerPortLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_ctrlNameServerAddressLabel
            // 
            this.m_ctrlNameServerAddressLabel.Location = new System.Drawing.Point(8, 24);
            this.m_ctrlNameServerAddressLabel.Name = "m_ctrlNameServerAddressLabel";
            this.m_ctrlNameServerAddressLabel.Size = new System.Drawing.Size(184, 23);
            this.m_ctrlNameServerAddressLabel.TabIndex = 8;
            this.m_ctrlNameServerAddressLabel.Text = "m_ctrlNameServerAddressLabel";
            this.m_ctrlNameServerAddressLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(196, 50);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(07, 16);
            this.label4.TabIndex = 7;
            this.label4.Text = ":";
            // 
            // m_ctrlNameServerPortTextBox
            // 
            this.m_ctrlNameServerPortTextBox.Location = new System.Drawing.Point(208, 48);
            this.m_ctrlNameServerPortTextBox.Name = "m_ctrlNameServerPortTextBox";
            this.m_ctrlNameServerPortTextBox.Size = new System.Drawing.Size(48, 20);
            this.m_ctrlNameServerPortTextBox.TabIndex = 6;
            this.m_ctrlNameServerPortTextBox.Text = "";
            // 
            // m_ctrlNameServerAddressTextBox
            // 
            this.m_ctrlNameServerAddressTextBox.Location = new System.Drawing.Point(8, 48);
            this.m_ctrlNameServerAddressTextBox.Name = "m_ctrlNameServerAddressTextBox";
            this.m_ctrlNameServerAddressTextBox.Size = new System.Drawing.Size(184, 20);
            this.m_ctrlNameServerAddressTextBox.TabIndex = 5;
            this.m_ctrlNameServerAddressTextBox.Text = "";
            // 
            // m_ctrlNameserverRadioButton
            // 
            this.m_ctrlNameserverRadioButton.Enabled = false;
            this.m_ctrlNameserverRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ctrlNameserverRadioButton.Location = new System.Drawing.Point(30, 232);
            this.m_ctrlNameserverRadioButton.Name = "m_ctrlNameserverRadioButton";
            this.m_ctrlNameserverRadioButton.Size = new System.Drawing.Size(250, 16);
            this.m_ctrlNameserverRadioButton.TabIndex = 7;
            this.m_ctrlNameserverRadioButton.Text = "m_ctrlNameserverRadioButton";
            this.m_ctrlNameserverRadioButton.CheckedChanged += new System.EventHandler(this.m_ctrlNameserverRadioButton_CheckedChanged);
            // 
            // CServerForm
            // 
            this.AcceptButton = this.m_ctrlOKButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.m_ctrlCancelButton;
            this.ClientSize = new System.Drawing.Size(394, 520);
            this.Controls.Add(this.m_ctrlNameserverRadioButton);
            this.Controls.Add(this.m_ctrlNameServerGroupBox);
            this.Controls.Add(this.m_ctrlTCPIPRadioButton);
            this.Controls.Add(this.m_ctrlTCPIPGroupBox);
            this.Controls.Add(this.m_ctrlLocalRadioButton);
            this.Controls.Add(this.m_ctrlLocalGroupBox);
            this.Controls.Add(this.m_ctrlCancelButton);
            this.Controls.Add(this.m_ctrlOKButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CServerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CServerForm";
            this.TopMost = true;
            this.m_ctrlLocalGroupBox.ResumeLayout(false);
            this.m_ctrlTCPIPGroupBox.ResumeLayout(false);
            this.m_ctrlNameServerGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// activates the local server button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_ctrlLocalRadioButton_Click(object sender, EventArgs e) {
            // This handler is wired to Click, so it does not run when Checked is set in code; the
            // connectionMethod setter calls it itself.
            m_ctrlLocalGroupBox.Enabled = true;
            m_ctrlTCPIPGroupBox.Enabled = false;
            m_ctrlNameServerGroupBox.Enabled = false;
        }

        /// <summary>
        /// activates the tcpip button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_ctrlTCPIPRadioButton_CheckedChanged(object sender, EventArgs e) {
            // CheckedChanged also fires when this button is unchecked, so this runs on deselection
            // too.
            m_ctrlLocalGroupBox.Enabled = false;
            m_ctrlTCPIPGroupBox.Enabled = true;
            m_ctrlNameServerGroupBox.Enabled = false;
        }

        /// <summary>
        /// activates the nameserver button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_ctrlNameserverRadioButton_CheckedChanged(object sender, EventArgs e) {
            // The name server radio button starts disabled, so this mostly runs through the
            // connectionMethod setter.
            m_ctrlLocalGroupBox.Enabled = false;
            m_ctrlTCPIPGroupBox.Enabled = false;
            m_ctrlNameServerGroupBox.Enabled = true;
        }

        /// <summary>
        /// gets/sets the connection method as selected in the dialog
        /// </summary>
        public TConnectionMethod connectionMethod {
            get {
                // Local wins if checked; anything that is neither local nor TCP/IP is reported as
                // nameserver.
                if (m_ctrlLocalRadioButton.Checked) {
                    return TConnectionMethod.local;
                }
                if (m_ctrlTCPIPRadioButton.Checked) {
                    return TConnectionMethod.tcpip;
                }
                return TConnectionMethod.nameserver;
            }
            set {
                switch (value) {
                    case TConnectionMethod.local:
                        m_ctrlLocalRadioButton.Checked = true;
                        // Setting Checked raises no Click, so the group boxes are updated by
                        // calling the handler directly with null arguments.
                        m_ctrlLocalRadioButton_Click(null, null);
                        break;
                    case TConnectionMethod.tcpip:
                        m_ctrlTCPIPRadioButton.Checked = true;
                        // The explicit call also covers the case where the button was already
                        // checked and no CheckedChanged fires.
                        m_ctrlTCPIPRadioButton_CheckedChanged(null, null);
                        // May immediately switch back to local when the stored address, port and
                        // protocol are the local defaults. The local branch does not call
                        // checkLocal, so there is no loop.
                        checkLocal();
                        break;
                    case TConnectionMethod.nameserver:
                        m_ctrlNameserverRadioButton.Checked = true;
                        m_ctrlNameserverRadioButton_CheckedChanged(null, null);
                        break;
                }
            }
        }

        /// <summary>
        /// The checkbox is read back into this field only by the OK handler.
        /// </summary>
        private bool m_bAutomaticConnect = false;
        /// <summary>
        /// determines if the selected connection method should be made the default
        /// </summary>
        public bool automaticConnect {
            get {
                return m_bAutomaticConnect;
            }
            set {
                m_ctrlAutomaticCheckBox.Checked = value;
                m_bAutomaticConnect = value;
            }
        }

        /// <summary>
        /// Compared literally by checkLocal and overwritten from the text box on OK.
        /// </summary>
        private String m_strServerAddress = "";
        /// <summary>
        /// the address of the tcpip server
        /// </summary>
        public String serverAddress {
            get {
                return m_strServerAddress;
            }
            set {
                m_ctrlServerAddressTextBox.Text = value;
                m_strServerAddress = value;
                // For example, "localhost" with port 55000 and protocol 0 selects local, so
                // setting a TCP/IP choice before these values can be undone by them.
                checkLocal();
            }
        }

        /// <summary>
        /// 55000 is also the port checkLocal treats as local.
        /// </summary>
        private int m_nServerPort = 55000;
        /// <summary>
        /// the port of the tcpip server
        /// </summary>
        public int serverPort {
            get {
                return m_nServerPort;
            }
            set {
                m_ctrlServerPortTextBox.Text = value.ToString();
                m_nServerPort = value;
                checkLocal();
            }
        }

        /// <summary>
        /// 0 corresponds to the SELF radio button and 1 to the XML radio button.
        /// </summary>
        private int m_nProtocol = 0;
        /// <summary>
        /// the protocol
        /// </summary>
        public int protocol {
            get {
                return m_nProtocol;
            }
            set {
                switch (value) {
                    case 0:
                        m_ctrlSELFRadioButton.Checked = true;
                        m_ctrlXMLRadioButton.Checked = false;
                        break;
                    case 1:
                        m_ctrlSELFRadioButton.Checked = false;
                        m_ctrlXMLRadioButton.Checked = true;
                        break;
                    default:
                        // Thrown before the field is written, so an unknown value leaves
                        // m_nProtocol unchanged.
                        throw new ArgumentException("Unbekanntes Protokoll");
                }
                m_nProtocol = value;
                checkLocal();
            }
        }
        /// <summary>
        /// checks if the given address and port are trough to the local server
        /// the connectionMethod is changed accordingly
        /// </summary>
        private void checkLocal() {
            bool localAddress = (m_strServerAddress == "127.0.0.1") || (m_strServerAddress == "localhost");
            if (localAddress && (m_nServerPort == 55000) && (m_nProtocol == 0)) {
                // Only ever switches to local, never away from it.
                connectionMethod = TConnectionMethod.local;
            }

        }

        /// <summary>
        /// tries to apply the changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_ctrlOKButton_Click(object sender, EventArgs e) {
            // Kept so a failed parse or range check can restore the previous port.
            int oldport = m_nServerPort;
            try {
                // The protocol is taken from the buttons before the port is parsed, so it is
                // stored even if the port turns out invalid.
                m_nProtocol = 0;
                if (m_ctrlXMLRadioButton.Checked) {
                    m_nProtocol = 1;
                }
                // Convert.ToInt32 throws on empty or non-numeric text and on values outside int.
                // Zero, negatives and values above 65535 (e.g. "70000") are routed into the same
                // catch by throwing.
                m_nServerPort = Convert.ToInt32(m_ctrlServerPortTextBox.Text);
                if (m_nServerPort <= 0) {
                    throw new Exception();
                }
                if (m_nServerPort > 65535) {
                    throw new Exception();
                }
            }
            catch {
                m_nServerPort = oldport;
                // With local or name server selected, a bad port is ignored and the dialog still
                // closes with OK, keeping the old port.
                if (m_ctrlTCPIPRadioButton.Checked) { //Fehler nur wenn TCPIP als Kommunikationsart gewählt ist
                    MessageBox.Show(m_rm.getString("strPortError"), m_rm.getString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    // Resetting DialogResult overrides the OK button's own result and keeps the
                    // form open for correction.
                    DialogResult = DialogResult.None;
                    return;
                }
            }
            // Reached after a valid port or an ignored port error; address and automatic flag are
            // taken unchecked.
            m_bAutomaticConnect = m_ctrlAutomaticCheckBox.Checked;
            m_strServerAddress = m_ctrlServerAddressTextBox.Text;
        }
    }
}
