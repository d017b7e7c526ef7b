/*
 * Runs a wizard dialog that walks a device through an end-position test, an output switching test
 * and a live reading page over a shared communication adapter. Leaving a page in either direction
 * sets up the page being entered. That setup writes commands that depend on nVersion, where 100
 * packs everything into one bitmask command and 200 uses one command per output, and then starts
 * an async read. Each read result lands in the read handler, which updates the current page and
 * issues the next read, so polling continues only while page 1, 2 or 4 is shown. A 500 ms timer
 * animates the moving actuator and re-sends the trigger command every 11 ticks, and Cancel or
 * Finish stop the timer and write the trigger off.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using IXRIRIO.DeviceModule;
using IXRIRIO.BaseResourceManager;
using IXRIRIO.ResourceManager;

using Divelements.WizardFramework;

namespace IXRIRIO.Zenvitec5757_7_CS
{
	/// <summary>
	/// Form hosting the wizard; Load subscribes to the adapter's events and Closing removes those
	/// subscriptions again.
	/// </summary>
	public class CWizardFunctionTest : Form
	{
		#region Private fields
		/// <summary>
		/// Written with DATA_TRIGGER_ON when leaving the introduction and on every 11th timer tick,
		/// and with DATA_TRIGGER_OFF on Cancel or Finish.
		/// </summary>
		private const string CMD_TRIGGER = "269";
		/// <summary>
		/// Status commands polled on page 2 and page 1 respectively until the device returns
		/// DATA_INOUT_ACHIEVED.
		/// </summary>
		private const string CMD_STATE_RETRACT = "409";
		private const string CMD_STATE_EXTEND = "410";

		/// <summary>
		/// Sensor read commands, polled in rotation on page 4 through the sensorID table.
		/// </summary>
		private const string CMD_SENSOR_1 = "401";
		private const string CMD_SENSOR_2 = "402";
		private const string CMD_SENSOR_3 = "403";
		private const string CMD_SENSOR_4 = "404";

		private const string DATA_TRIGGER_ON = "1";
		private const string DATA_TRIGGER_OFF = "0";

		/// <summary>
		/// Read results are compared only against DATA_INOUT_ACHIEVED; any other value, including
		/// DATA_INOUT_RUNNING, counts as still moving.
		/// </summary>
		private const string DATA_INOUT_RUNNING = "0";
		private const string DATA_INOUT_ACHIEVED = "1";

		/// <summary>
		/// Version 100 drives the device through this single command with a bitmask built from the
		/// BIT_ values; each is a distinct power of two except BIT_RESET, which writes 0 and so
		/// clears every bit.
		/// </summary>
		private const string CMD_CONTROL = "241";
		private const int BIT_RESET = 0;
		private const int BIT_RETRACT = 1;
		private const int BIT_EXTEND = 2;
		private const int BIT_LED_OPERATING = 4;
		private const int BIT_LED_ERROR = 8;
		private const int BIT_BINARY_OUTPUT = 16;

		/// <summary>
		/// Version 200 uses one command per output instead, each written with 0 or 1.
		/// </summary>
		private const string CMD_ENABLE_OUTPUTS = "672";
		private const string CMD_RETRACT = "683";
		private const string CMD_EXTEND = "684";
		private const string CMD_SET_MANUAL = "685";
		private const string CMD_LED_OPERATING = "702";
		private const string CMD_LED_ERROR = "703";
		private const string CMD_BINARY_OUTPUT = "704";
		#endregion

		#region Constructor
		/// <summary>
		/// Takes the caller's adapter without disposing it; event subscriptions are added in Load
		/// and removed in Closing.
		/// </summary>
		public CWizardFunctionTest(CLanguage a_Language, CEasyCommunicationAdapter a_communication, CApplicationTitle a_title)
		{
			InitializeComponent();

			m_strApplicationTitle = a_title.applicationTitle;

			string strAssemblyName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
			// Localized text comes from an XML file named after the executing assembly plus
			// _language.xml; the designer texts are only the resource keys and are all replaced
			// below.
			m_rm = new CLanguageResourceManager(strAssemblyName + "_language.xml");
			m_rm.setLanguage(a_Language.language);

			m_communication = a_communication;

			this.Text = m_rm.getString("m_ctrlTitle");
			this.m_ctrlWizard.CancelText = m_rm.getString("m_ctrlCancel");
			this.m_ctrlWizard.FinishText = m_rm.getString("m_ctrlFinish");
			this.m_ctrlWizard.NextText = m_rm.getString("m_ctrlNext");
			this.m_ctrlWizard.PreviousText = m_rm.getString("m_ctrlBack");
			this.m_ctrlIntroductionPage.IntroductionText = m_rm.getString("m_ctrlIntroductionPageIntroductionText");
			this.m_ctrlIntroductionPage.ProceedText = m_rm.getString("m_ctrlIntroductionPageProceedText");
			this.m_ctrlIntroductionPage.Text = m_rm.getString("m_ctrlIntroductionPageText");
			this.m_ctrlPage1.Description = m_rm.getString("m_ctrlPage1Description");
			this.m_ctrlPage1.Text = m_rm.getString("m_ctrlPage1Text");
			this.m_ctrlPage1Message.Text = m_rm.getString("m_ctrlPage1Message");
			this.m_ctrlPage2.Description = m_rm.getString("m_ctrlPage2Description");
			this.m_ctrlPage2.Text = m_rm.getString("m_ctrlPage2Text");
			this.m_ctrlPage2Message.Text = m_rm.getString("m_ctrlPage2Message");
			this.m_ctrlPage3.Description = m_rm.getString("m_ctrlPage3Description");
			this.m_ctrlPage3.Text = m_rm.getString("m_ctrlPage3Text");
			this.m_ctrlCheckBoxOperationLED.Text = m_rm.getString("m_ctrlCheckBoxOperationLED");
			this.m_ctrlCheckBoxErrorLED.Text = m_rm.getString("m_ctrlCheckBoxErrorLED");
			this.m_ctrlCheckBoxBinaryOuput.Text = m_rm.getString("m_ctrlCheckBoxBinaryOutput");
			this.m_ctrlPage4.Description = m_rm.getString("m_ctrlPage4Description");
			this.m_ctrlPage4.Text = m_rm.getString("m_ctrlPage4Text");
			this.m_ctrlLabelSensor1.Text = m_rm.getString("m_ctrlLabelSensor1");
			this.m_ctrlLabelSensor2.Text = m_rm.getString("m_ctrlLabelSensor2");
			this.m_ctrlLabelSensor3.Text = m_rm.getString("m_ctrlLabelSensor3");
			this.m_ctrlLabelSensor4.Text = m_rm.getString("m_ctrlLabelSensor4");
			this.m_ctrlFinishPage.FinishText = m_rm.getString("m_ctrlFinishPageFinishText");
			this.m_ctrlFinishPage.ProceedText = m_rm.getString("m_ctrlFinishPageProceedText");
			this.m_ctrlFinishPage.Text = m_rm.getString("m_ctrlFinishPageText");
		}

		/// <summary>
		/// Selects the protocol: 100 uses the CMD_CONTROL bitmask, 200 the per-output commands and
		/// a divide by 10 on sensor readings; any other value skips every version-specific write
		/// but still polls.
		/// </summary>
		private int m_nVersion = 200;
		public int nVersion
		{
			get { return m_nVersion; }
			set { m_nVersion = value; }
		}
		#endregion
		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private Divelements.WizardFramework.Wizard m_ctrlWizard;
		private Divelements.WizardFramework.IntroductionPage m_ctrlIntroductionPage;
		private Divelements.WizardFramework.WizardPage m_ctrlPage1;
		private Divelements.WizardFramework.WizardPage m_ctrlPage2;
		private Divelements.WizardFramework.WizardPage m_ctrlPage3;
		private Divelements.WizardFramework.WizardPage m_ctrlPage4;
		private Divelements.WizardFramework.FinishPage m_ctrlFinishPage;
		private System.Windows.Forms.Timer m_ctrlTimer;
		private System.Windows.Forms.Label m_ctrlPage1Label;
		private System.Windows.Forms.Label m_ctrlPage2Label;
		private System.Windows.Forms.PictureBox m_ctrlPage1Picture;
		private System.Windows.Forms.PictureBox m_ctrlPage2Picture;
		private System.Windows.Forms.CheckBox m_ctrlCheckBoxOperationLED;
		private System.Windows.Forms.CheckBox m_ctrlCheckBoxErrorLED;
		private System.Windows.Forms.CheckBox m_ctrlCheckBoxBinaryOuput;
		private System.Windows.Forms.Label m_ctrlLabelSensor1;
		private System.Windows.Forms.Label m_ctrlLabelSensor2;
		private System.Windows.Forms.Label m_ctrlLabelSensor3;
		private System.Windows.Forms.Label m_ctrlValueSensor1;
		private System.Windows.Forms.Label m_ctrlValueSensor2;
		private System.Windows.Forms.Label m_ctrlValueSensor3;
		private DeviceModule.CEasyCommunicationAdapter m_communication;
		private ResourceManager.CLanguageResourceManager m_rm;
		#endregion
		private System.Windows.Forms.PictureBox m_ctrlPage2PictureUp;
		private System.Windows.Forms.PictureBox m_ctrlPage1PictureDown;
		private System.Windows.Forms.Label m_ctrlLabelSensor4;
		private System.Windows.Forms.Label m_ctrlValueSensor4;
		private string m_strApplicationTitle;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label m_ctrlPage2Message;
		private System.Windows.Forms.Label m_ctrlPage1Message;
		private System.Windows.Forms.Label m_ctrlPage2Position;
		private System.Windows.Forms.Label m_ctrlPage1Position;
		private System.Windows.Forms.PictureBox m_ctrlPage1PictureDownEnd;
		private System.Windows.Forms.PictureBox m_ctrlPage2PictureUpEnd;
		private System.Windows.Forms.PictureBox m_ctrlPage3PictureDeviceRed;
		private System.Windows.Forms.PictureBox m_ctrlPage3PictureDeviceYellow;
		private System.Windows.Forms.PictureBox m_ctrlPage3PictureDevice;
		private System.Windows.Forms.PictureBox m_ctrlPage3PictureDeviceYellowRed;
		private Panel m_ctrlPanelSensor1;
		private Panel m_ctrlPanelSensor4;
		private Panel m_ctrlPanelSensor3;
		private Panel m_ctrlPanelSensor2;
		private PictureBox m_ctrlFinishPagePictureOK;
		/// <summary>
		/// Index into sensorID of the sensor whose read is outstanding; runs 1 to 4 and is reset to
		/// 1 whenever page 4 is set up.
		/// </summary>
		private int m_nSensorIndex = 1;

		/// <summary>
		/// True while page 1 or 2 has read a state other than DATA_INOUT_ACHIEVED; the timer
		/// animates the pictures only while it is set.
		/// </summary>
		private bool m_bRunningDevice;
		/// <summary>
		/// Ticks since the trigger command was last re-sent by the timer.
		/// </summary>
		private int m_nTickCounter = 0;
		/// <summary>
		/// Cleared while page 3 resets its check boxes so the CheckedChanged handlers write
		/// nothing.
		/// </summary>
		private bool m_bActivateCheckBox = true;

		/// <summary>
		/// Slot 0 holds the sensor count as text, parsed in the read handler as the wrap limit;
		/// slots 1 to 4 hold the read commands, so the index never reads slot 0 as a command.
		/// </summary>
		private string[] sensorID = { "4", CMD_SENSOR_1, CMD_SENSOR_2, CMD_SENSOR_3, CMD_SENSOR_4 };

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CWizardFunctionTest));
			this.m_ctrlWizard = new Divelements.WizardFramework.Wizard();
			this.m_ctrlPage3 = new Divelements.WizardFramework.WizardPage();
			this.m_ctrlCheckBoxOperationLED = new System.Windows.Forms.CheckBox();
			this.m_ctrlCheckBoxErrorLED = new System.Windows.Forms.CheckBox();
			this.m_ctrlCheckBoxBinaryOuput = new System.Windows.Forms.CheckBox();
			this.m_ctrlPage3PictureDevice = new System.Windows.Forms.PictureBox();
			this.m_ctrlPage3PictureDeviceYellowRed = new System.Windows.Forms.PictureBox();
			this.m_ctrlPage3PictureDeviceRed = new System.Windows.Forms.PictureBox();
			this.m_ctrlPage3PictureDeviceYellow = new System.Windows.Forms.PictureBox();
			this.m_ctrlPage4 = new Divelements.WizardFramework.WizardPage();
			this.m_ctrlPanelSensor4 = new System.Windows.Forms.Panel();
			this.m_ctrlPanelSensor3 = new System.Windows.Forms.Panel();
			this.m_ctrlPanelSensor2 = new System.Windows.Forms.Panel();
			this.m_ctrlPanelSensor1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.m_ctrlValueSensor1 = new System.Windows.Forms.Label();
			this.m_ctrlLabelSensor1 = new System.Windows.Forms.Label();
			this.m_ctrlLabelSensor2 = new System.Windows.Forms.Label();
			this.m_ctrlLabelSensor3 = new System.Windows.Forms.Label();
			this.m_ctrlValueSensor2 = new System.Windows.Forms.Label();
			this.m_ctrlValueSensor3 = new System.Windows.Forms.Label();
			this.m_ctrlLabelSensor4 = new System.Windows.Forms.Label();
			this.m_ctrlValueSensor4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.m_ctrlFinishPage = new Divelements.WizardFramework.FinishPage();
			this.m_ctrlPage2 = new Divelements.WizardFramework.WizardPage();
			this.m_ctrlPage2Position = new System.Windows.Forms.Label();
			this.m_ctrlPage2Message = new System.Windows.Forms.Label();
			this.m_ctrlPage2PictureUp = new System.Windows.Forms.PictureBox();
			this.m_ctrlPage2Picture = new System.Windows.Forms.PictureBox();
			this.m_ctrlPage2Label = new System.Windows.Forms.Label();
			this.m_ctrlPage2PictureUpEnd = new System.Windows.Forms.PictureBox();
			this.m_ctrlPage1 = new Divelements.WizardFramework.WizardPage();
			this.m_ctrlPage1Position = new System.Windows.Forms.Label();
			this.m_ctrlPage1Message = new System.Windows.Forms.Label();
			this.m_ctrlPage1PictureDown = new System.Windows.Forms.PictureBox();
			this.m_ctrlPage1Picture = new System.Windows.Forms.PictureBox();
			this.m_ctrlPage1Label = new System.Windows.Forms.Label();
			this.m_ctrlPage1PictureDownEnd = new System.Windows.Forms.PictureBox();
			this.m_ctrlIntroductionPage = new Divelements.WizardFramework.IntroductionPage();
			this.m_ctrlTimer = new System.Windows.Forms.Timer(this.components);
			this.m_ctrlFinishPagePictureOK = new System.Windows.Forms.PictureBox();
			this.m_ctrlWizard.SuspendLayout();
			this.m_ctrlPage3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlPage3PictureDevice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlPage3PictureDeviceYellowRed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlPage3PictureDeviceRed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlPage3PictureDeviceYellow)).BeginInit();
			this.m_ctrlPage4.SuspendLayout();
			this.m_ctrlFinishPage.SuspendLayout();
			this.m_ctrlPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlPage2PictureUp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlPage2Picture)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlPage2PictureUpEnd)).BeginInit();
			this.m_ctrlPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlPage1PictureDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlPage1Picture)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlPage1PictureDownEnd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlFinishPagePictureOK)).BeginInit();
			this.SuspendLayout();
			// 
			// m_ctrlWizard
			// 
			this.m_ctrlWizard.BannerImage = ((System.Drawing.Image)(resources.GetObject("m_ctrlWizard.BannerImage")));
			this.m_ctrlWizard.CancelText = "m_ctrlCancel";
			this.m_ctrlWizard.Controls.Add(this.m_ctrlPage4);
			this.m_ctrlWizard.Controls.Add(this.m_ctrlPage3);
			this.m_ctrlWizard.Controls.Add(this.m_ctrlPage1);
			this.m_ctrlWizard.Controls.Add(this.m_ctrlPage2);
			this.m_ctrlWizard.Controls.Add(this.m_ctrlFinishPage);
			this.m_ctrlWizard.Controls.Add(this.m_ctrlIntroductionPage);
			this.m_ctrlWizard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ctrlWizard.FinishText = "m_ctrlFinish";
			this.m_ctrlWizard.Location = new System.Drawing.Point(0, 0);
			this.m_ctrlWizard.MarginImage = ((System.Drawing.Image)(resources.GetObject("m_ctrlWizard.MarginImage")));
			this.m_ctrlWizard.Name = "m_ctrlWizard";
			this.m_ctrlWizard.NextText = "m_ctrlNext";
			this.m_ctrlWizard.OwnerForm = this;
			this.m_ctrlWizard.PreviousText = "m_ctrlBack";
			this.m_ctrlWizard.SelectedPage = this.m_ctrlIntroductionPage;
			this.m_ctrlWizard.Size = new System.Drawing.Size(616, 398);
			this.m_ctrlWizard.TabIndex = 0;
			this.m_ctrlWizard.Finish += new System.EventHandler(this.m_ctrlWizard_Finish);
			this.m_ctrlWizard.Cancel += new System.EventHandler(this.m_ctrlWizard_Cancel);
			// 
			// m_ctrlPage3
			// 
			this.m_ctrlPage3.Controls.Add(this.m_ctrlCheckBoxOperationLED);
			this.m_ctrlPage3.Controls.Add(this.m_ctrlCheckBoxErrorLED);
			this.m_ctrlPage3.Controls.Add(this.m_ctrlCheckBoxBinaryOuput);
			this.m_ctrlPage3.Controls.Add(this.m_ctrlPage3PictureDevice);
			this.m_ctrlPage3.Controls.Add(this.m_ctrlPage3PictureDeviceYellowRed);
			this.m_ctrlPage3.Controls.Add(this.m_ctrlPage3PictureDeviceRed);
			this.m_ctrlPage3.Controls.Add(this.m_ctrlPage3PictureDeviceYellow);
			this.m_ctrlPage3.Description = "m_ctrlPage3Description";
			this.m_ctrlPage3.Location = new System.Drawing.Point(19, 73);
			this.m_ctrlPage3.Name = "m_ctrlPage3";
			this.m_ctrlPage3.NextPage = this.m_ctrlPage4;
			this.m_ctrlPage3.PreviousPage = this.m_ctrlPage2;
			this.m_ctrlPage3.Size = new System.Drawing.Size(578, 265);
			this.m_ctrlPage3.TabIndex = 1007;
			this.m_ctrlPage3.Text = "m_ctrlPage3Text";
			this.m_ctrlPage3.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.m_ctrlPage3_BeforeMoveNext);
			this.m_ctrlPage3.BeforeMoveBack += new Divelements.WizardFramework.WizardPageEventHandler(this.m_ctrlPage3_BeforeMoveBack);
			this.m_ctrlPage3.BeforeDisplay += new System.EventHandler(this.m_ctrlPage3_BeforeDisplay);
			// 
			// m_ctrlCheckBoxOperationLED
			// 
			this.m_ctrlCheckBoxOperationLED.Location = new System.Drawing.Point(236, 16);
			this.m_ctrlCheckBoxOperationLED.Name = "m_ctrlCheckBoxOperationLED";
			this.m_ctrlCheckBoxOperationLED.Size = new System.Drawing.Size(316, 24);
			this.m_ctrlCheckBoxOperationLED.TabIndex = 1;
			this.m_ctrlCheckBoxOperationLED.Text = "m_ctrlCheckBoxOperationLED";
			this.m_ctrlCheckBoxOperationLED.CheckedChanged += new System.EventHandler(this.m_ctrlCheckBoxOperationLED_CheckedChanged);
			// 
			// m_ctrlCheckBoxErrorLED
			// 
			this.m_ctrlCheckBoxErrorLED.Location = new System.Drawing.Point(236, 48);
			this.m_ctrlCheckBoxErrorLED.Name = "m_ctrlCheckBoxErrorLED";
			this.m_ctrlCheckBoxErrorLED.Size = new System.Drawing.Size(316, 24);
			this.m_ctrlCheckBoxErrorLED.TabIndex = 1;
			this.m_ctrlCheckBoxErrorLED.Text = "m_ctrlCheckBoxErrorLED";
			this.m_ctrlCheckBoxErrorLED.CheckedChanged += new System.EventHandler(this.m_ctrlCheckBoxErrorLED_CheckedChanged);
			// 
			// m_ctrlCheckBoxBinaryOuput
			// 
			this.m_ctrlCheckBoxBinaryOuput.Location = new System.Drawing.Point(236, 119);
			this.m_ctrlCheckBoxBinaryOuput.Name = "m_ctrlCheckBoxBinaryOuput";
			this.m_ctrlCheckBoxBinaryOuput.Size = new System.Drawing.Size(316, 24);
			this.m_ctrlCheckBoxBinaryOuput.TabIndex = 1;
			this.m_ctrlCheckBoxBinaryOuput.Text = "m_ctrlCheckBoxBinaryOuput";
			this.m_ctrlCheckBoxBinaryOuput.CheckedChanged += new System.EventHandler(this.m_ctrlCheckBoxBinaryOuput_CheckedChanged);
			// 
			// m_ctrlPage3PictureDevice
			// 
			this.m_ctrlPage3PictureDevice.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlPage3PictureDevice.Image")));
			this.m_ctrlPage3PictureDevice.Location = new System.Drawing.Point(0, 16);
			this.m_ctrlPage3PictureDevice.Name = "m_ctrlPage3PictureDevice";
			this.m_ctrlPage3PictureDevice.Size = new System.Drawing.Size(218, 127);
			this.m_ctrlPage3PictureDevice.TabIndex = 4;
			this.m_ctrlPage3PictureDevice.TabStop = false;
			this.m_ctrlPage3PictureDevice.Visible = false;
			// 
			// m_ctrlPage3PictureDeviceYellowRed
			// 
			this.m_ctrlPage3PictureDeviceYellowRed.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlPage3PictureDeviceYellowRed.Image")));
			this.m_ctrlPage3PictureDeviceYellowRed.Location = new System.Drawing.Point(0, 16);
			this.m_ctrlPage3PictureDeviceYellowRed.Name = "m_ctrlPage3PictureDeviceYellowRed";
			this.m_ctrlPage3PictureDeviceYellowRed.Size = new System.Drawing.Size(218, 127);
			this.m_ctrlPage3PictureDeviceYellowRed.TabIndex = 4;
			this.m_ctrlPage3PictureDeviceYellowRed.TabStop = false;
			this.m_ctrlPage3PictureDeviceYellowRed.Visible = false;
			// 
			// m_ctrlPage3PictureDeviceRed
			// 
			this.m_ctrlPage3PictureDeviceRed.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlPage3PictureDeviceRed.Image")));
			this.m_ctrlPage3PictureDeviceRed.Location = new System.Drawing.Point(0, 16);
			this.m_ctrlPage3PictureDeviceRed.Name = "m_ctrlPage3PictureDeviceRed";
			this.m_ctrlPage3PictureDeviceRed.Size = new System.Drawing.Size(218, 127);
			this.m_ctrlPage3PictureDeviceRed.TabIndex = 4;
			this.m_ctrlPage3PictureDeviceRed.TabStop = false;
			this.m_ctrlPage3PictureDeviceRed.Visible = false;
			// 
			// m_ctrlPage3PictureDeviceYellow
			// 
			this.m_ctrlPage3PictureDeviceYellow.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlPage3PictureDeviceYellow.Image")));
			this.m_ctrlPage3PictureDeviceYellow.Location = new System.Drawing.Point(0, 16);
			this.m_ctrlPage3PictureDeviceYellow.Name = "m_ctrlPage3PictureDeviceYellow";
			this.m_ctrlPage3PictureDeviceYellow.Size = new System.Drawing.Size(218, 127);
			this.m_ctrlPage3PictureDeviceYellow.TabIndex = 4;
			this.m_ctrlPage3PictureDeviceYellow.TabStop = false;
			this.m_ctrlPage3PictureDeviceYellow.Visible = false;
			// 
			// m_ctrlPage4
			// 
			this.m_ctrlPage4.Controls.Add(this.m_ctrlPanelSensor4);
			this.m_ctrlPage4.Controls.Add(this.m_ctrlPanelSensor3);
			this.m_ctrlPage4.Controls.Add(this.m_ctrlPanelSensor2);
			this.m_ctrlPage4.Controls.Add(this.m_ctrlPanelSensor1);
			this.m_ctrlPage4.Controls.Add(this.label1);
			this.m_ctrlPage4.Controls.Add(this.m_ctrlValueSensor1);
			this.m_ctrlPage4.Controls.Add(this.m_ctrlLabelSensor1);
			this.m_ctrlPage4.Controls.Add(this.m_ctrlLabelSensor2);
			this.m_ctrlPage4.Controls.Add(this.m_ctrlLabelSensor3);
			this.m_ctrlPage4.Controls.Add(this.m_ctrlValueSensor2);
			this.m_ctrlPage4.Controls.Add(this.m_ctrlValueSensor3);
			this.m_ctrlPage4.Controls.Add(this.m_ctrlLabelSensor4);
			this.m_ctrlPage4.Controls.Add(this.m_ctrlValueSensor4);
			this.m_ctrlPage4.Controls.Add(this.label2);
			this.m_ctrlPage4.Controls.Add(this.label3);
			this.m_ctrlPage4.Controls.Add(this.label4);
			this.m_ctrlPage4.Description = "m_ctrlPage4Description";
			this.m_ctrlPage4.Location = new System.Drawing.Point(19, 73);
			this.m_ctrlPage4.Name = "m_ctrlPage4";
			this.m_ctrlPage4.NextPage = this.m_ctrlFinishPage;
			this.m_ctrlPage4.PreviousPage = this.m_ctrlPage3;
			this.m_ctrlPage4.Size = new System.Drawing.Size(578, 265);
			this.m_ctrlPage4.TabIndex = 1008;
			this.m_ctrlPage4.Text = "m_ctrlPage4Text";
			this.m_ctrlPage4.BeforeMoveBack += new Divelements.WizardFramework.WizardPageEventHandler(this.m_ctrlPage4_BeforeMoveBack);
			this.m_ctrlPage4.BeforeDisplay += new System.EventHandler(this.m_ctrlPage4_BeforeDisplay);
			// 
			// m_ctrlPanelSensor4
			// 
			this.m_ctrlPanelSensor4.BackColor = System.Drawing.SystemColors.Control;
			this.m_ctrlPanelSensor4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_ctrlPanelSensor4.Location = new System.Drawing.Point(394, 112);
			this.m_ctrlPanelSensor4.Name = "m_ctrlPanelSensor4";
			this.m_ctrlPanelSensor4.Size = new System.Drawing.Size(37, 23);
			this.m_ctrlPanelSensor4.TabIndex = 4;
			// 
			// m_ctrlPanelSensor3
			// 
			this.m_ctrlPanelSensor3.BackColor = System.Drawing.SystemColors.Control;
			this.m_ctrlPanelSensor3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_ctrlPanelSensor3.Location = new System.Drawing.Point(394, 80);
			this.m_ctrlPanelSensor3.Name = "m_ctrlPanelSensor3";
			this.m_ctrlPanelSensor3.Size = new System.Drawing.Size(37, 23);
			this.m_ctrlPanelSensor3.TabIndex = 4;
			// 
			// m_ctrlPanelSensor2
			// 
			this.m_ctrlPanelSensor2.BackColor = System.Drawing.SystemColors.Control;
			this.m_ctrlPanelSensor2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_ctrlPanelSensor2.Location = new System.Drawing.Point(394, 48);
			this.m_ctrlPanelSensor2.Name = "m_ctrlPanelSensor2";
			this.m_ctrlPanelSensor2.Size = new System.Drawing.Size(37, 23);
			this.m_ctrlPanelSensor2.TabIndex = 4;
			// 
			// m_ctrlPanelSensor1
			// 
			this.m_ctrlPanelSensor1.BackColor = System.Drawing.SystemColors.Control;
			this.m_ctrlPanelSensor1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_ctrlPanelSensor1.Location = new System.Drawing.Point(394, 16);
			this.m_ctrlPanelSensor1.Name = "m_ctrlPanelSensor1";
			this.m_ctrlPanelSensor1.Size = new System.Drawing.Size(37, 23);
			this.m_ctrlPanelSensor1.TabIndex = 4;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(336, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(52, 23);
			this.label1.TabIndex = 2;
			this.label1.Text = "°C";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_ctrlValueSensor1
			// 
			this.m_ctrlValueSensor1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_ctrlValueSensor1.Location = new System.Drawing.Point(232, 16);
			this.m_ctrlValueSensor1.Name = "m_ctrlValueSensor1";
			this.m_ctrlValueSensor1.Size = new System.Drawing.Size(100, 23);
			this.m_ctrlValueSensor1.TabIndex = 1;
			this.m_ctrlValueSensor1.Text = "---";
			this.m_ctrlValueSensor1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_ctrlLabelSensor1
			// 
			this.m_ctrlLabelSensor1.Location = new System.Drawing.Point(72, 16);
			this.m_ctrlLabelSensor1.Name = "m_ctrlLabelSensor1";
			this.m_ctrlLabelSensor1.Size = new System.Drawing.Size(152, 23);
			this.m_ctrlLabelSensor1.TabIndex = 0;
			this.m_ctrlLabelSensor1.Text = "m_ctrlLabelSensor1";
			this.m_ctrlLabelSensor1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_ctrlLabelSensor2
			// 
			this.m_ctrlLabelSensor2.Location = new System.Drawing.Point(72, 48);
			this.m_ctrlLabelSensor2.Name = "m_ctrlLabelSensor2";
			this.m_ctrlLabelSensor2.Size = new System.Drawing.Size(152, 23);
			this.m_ctrlLabelSensor2.TabIndex = 0;
			this.m_ctrlLabelSensor2.Text = "m_ctrlLabelSensor2";
			this.m_ctrlLabelSensor2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_ctrlLabelSensor3
			// 
			this.m_ctrlLabelSensor3.Location = new System.Drawing.Point(72, 80);
			this.m_ctrlLabelSensor3.Name = "m_ctrlLabelSensor3";
			this.m_ctrlLabelSensor3.Size = new System.Drawing.Size(152, 23);
			this.m_ctrlLabelSensor3.TabIndex = 0;
			this.m_ctrlLabelSensor3.Text = "m_ctrlLabelSensor3";
			this.m_ctrlLabelSensor3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_ctrlValueSensor2
			// 
			this.m_ctrlValueSensor2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_ctrlValueSensor2.Location = new System.Drawing.Point(232, 48);
			this.m_ctrlValueSensor2.Name = "m_ctrlValueSensor2";
			this.m_ctrlValueSensor2.Size = new System.Drawing.Size(100, 23);
			this.m_ctrlValueSensor2.TabIndex = 1;
			this.m_ctrlValueSensor2.Text = "---";
			this.m_ctrlValueSensor2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_ctrlValueSensor3
			// 
			this.m_ctrlValueSensor3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_ctrlValueSensor3.Location = new System.Drawing.Point(232, 80);
			this.m_ctrlValueSensor3.Name = "m_ctrlValueSensor3";
			this.m_ctrlValueSensor3.Size = new System.Drawing.Size(100, 23);
			this.m_ctrlValueSensor3.TabIndex = 1;
			this.m_ctrlValueSensor3.Text = "---";
			this.m_ctrlValueSensor3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// m_ctrlLabelSensor4
			// 
			this.m_ctrlLabelSensor4.Location = new System.Drawing.Point(72, 112);
			this.m_ctrlLabelSensor4.Name = "m_ctrlLabelSensor4";
			this.m_ctrlLabelSensor4.Size = new System.Drawing.Size(152, 23);
			this.m_ctrlLabelSensor4.TabIndex = 0;
			this.m_ctrlLabelSensor4.Text = "m_ctrlLabelSensor4";
			this.m_ctrlLabelSensor4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_ctrlValueSensor4
			// 
			this.m_ctrlValueSensor4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_ctrlValueSensor4.Location = new System.Drawing.Point(232, 112);
			this.m_ctrlValueSensor4.Name = "m_ctrlValueSensor4";
			this.m_ctrlValueSensor4.Size = new System.Drawing.Size(100, 23);
			this.m_ctrlValueSensor4.TabIndex = 1;
			this.m_ctrlValueSensor4.Text = "---";
			this.m_ctrlValueSensor4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(336, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(52, 23);
			this.label2.TabIndex = 2;
			this.label2.Text = "°C";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(336, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(52, 23);
			this.label3.TabIndex = 2;
			this.label3.Text = "°C";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(336, 112);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(52, 23);
			this.label4.TabIndex = 2;
			this.label4.Text = "%";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_ctrlFinishPage
			// 
			this.m_ctrlFinishPage.AllowCancel = false;
			this.m_ctrlFinishPage.Controls.Add(this.m_ctrlFinishPagePictureOK);
			this.m_ctrlFinishPage.FinishText = "m_ctrlFinishPageFinishText";
			this.m_ctrlFinishPage.Location = new System.Drawing.Point(177, 66);
			this.m_ctrlFinishPage.Name = "m_ctrlFinishPage";
			this.m_ctrlFinishPage.PreviousPage = this.m_ctrlPage4;
			this.m_ctrlFinishPage.ProceedText = "m_ctrlFinishPageProceedText";
			this.m_ctrlFinishPage.Size = new System.Drawing.Size(426, 272);
			this.m_ctrlFinishPage.TabIndex = 1005;
			this.m_ctrlFinishPage.Text = "m_ctrlFinishPageText";
			this.m_ctrlFinishPage.BeforeMoveBack += new Divelements.WizardFramework.WizardPageEventHandler(this.m_ctrlFinishPage_BeforeMoveBack);
			// 
			// m_ctrlPage2
			// 
			this.m_ctrlPage2.Controls.Add(this.m_ctrlPage2Position);
			this.m_ctrlPage2.Controls.Add(this.m_ctrlPage2Message);
			this.m_ctrlPage2.Controls.Add(this.m_ctrlPage2PictureUp);
			this.m_ctrlPage2.Controls.Add(this.m_ctrlPage2Picture);
			this.m_ctrlPage2.Controls.Add(this.m_ctrlPage2Label);
			this.m_ctrlPage2.Controls.Add(this.m_ctrlPage2PictureUpEnd);
			this.m_ctrlPage2.Description = "m_ctrlPage2Description";
			this.m_ctrlPage2.Location = new System.Drawing.Point(19, 73);
			this.m_ctrlPage2.Name = "m_ctrlPage2";
			this.m_ctrlPage2.NextPage = this.m_ctrlPage3;
			this.m_ctrlPage2.PreviousPage = this.m_ctrlPage1;
			this.m_ctrlPage2.Size = new System.Drawing.Size(578, 265);
			this.m_ctrlPage2.TabIndex = 1006;
			this.m_ctrlPage2.Text = "m_ctrlPage2Text";
			this.m_ctrlPage2.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.m_ctrlPage2_BeforeMoveNext);
			this.m_ctrlPage2.BeforeMoveBack += new Divelements.WizardFramework.WizardPageEventHandler(this.m_ctrlPage2_BeforeMoveBack);
			this.m_ctrlPage2.BeforeDisplay += new System.EventHandler(this.m_ctrlPage2_BeforeDisplay);
			// 
			// m_ctrlPage2Position
			// 
			this.m_ctrlPage2Position.Location = new System.Drawing.Point(296, 96);
			this.m_ctrlPage2Position.Name = "m_ctrlPage2Position";
			this.m_ctrlPage2Position.Size = new System.Drawing.Size(248, 23);
			this.m_ctrlPage2Position.TabIndex = 5;
			this.m_ctrlPage2Position.Text = "label5";
			this.m_ctrlPage2Position.Visible = false;
			// 
			// m_ctrlPage2Message
			// 
			this.m_ctrlPage2Message.Location = new System.Drawing.Point(296, 160);
			this.m_ctrlPage2Message.Name = "m_ctrlPage2Message";
			this.m_ctrlPage2Message.Size = new System.Drawing.Size(248, 96);
			this.m_ctrlPage2Message.TabIndex = 4;
			this.m_ctrlPage2Message.Text = "Message";
			this.m_ctrlPage2Message.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.m_ctrlPage2Message.Visible = false;
			// 
			// m_ctrlPage2PictureUp
			// 
			this.m_ctrlPage2PictureUp.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlPage2PictureUp.Image")));
			this.m_ctrlPage2PictureUp.Location = new System.Drawing.Point(0, 0);
			this.m_ctrlPage2PictureUp.Name = "m_ctrlPage2PictureUp";
			this.m_ctrlPage2PictureUp.Size = new System.Drawing.Size(288, 264);
			this.m_ctrlPage2PictureUp.TabIndex = 3;
			this.m_ctrlPage2PictureUp.TabStop = false;
			this.m_ctrlPage2PictureUp.Visible = false;
			// 
			// m_ctrlPage2Picture
			// 
			this.m_ctrlPage2Picture.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlPage2Picture.Image")));
			this.m_ctrlPage2Picture.Location = new System.Drawing.Point(0, 0);
			this.m_ctrlPage2Picture.Name = "m_ctrlPage2Picture";
			this.m_ctrlPage2Picture.Size = new System.Drawing.Size(288, 264);
			this.m_ctrlPage2Picture.TabIndex = 1;
			this.m_ctrlPage2Picture.TabStop = false;
			// 
			// m_ctrlPage2Label
			// 
			this.m_ctrlPage2Label.Location = new System.Drawing.Point(296, 8);
			this.m_ctrlPage2Label.Name = "m_ctrlPage2Label";
			this.m_ctrlPage2Label.Size = new System.Drawing.Size(100, 23);
			this.m_ctrlPage2Label.TabIndex = 0;
			this.m_ctrlPage2Label.Text = "label1";
			this.m_ctrlPage2Label.Visible = false;
			// 
			// m_ctrlPage2PictureUpEnd
			// 
			this.m_ctrlPage2PictureUpEnd.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlPage2PictureUpEnd.Image")));
			this.m_ctrlPage2PictureUpEnd.Location = new System.Drawing.Point(0, 0);
			this.m_ctrlPage2PictureUpEnd.Name = "m_ctrlPage2PictureUpEnd";
			this.m_ctrlPage2PictureUpEnd.Size = new System.Drawing.Size(288, 264);
			this.m_ctrlPage2PictureUpEnd.TabIndex = 3;
			this.m_ctrlPage2PictureUpEnd.TabStop = false;
			this.m_ctrlPage2PictureUpEnd.Visible = false;
			// 
			// m_ctrlPage1
			// 
			this.m_ctrlPage1.Controls.Add(this.m_ctrlPage1Position);
			this.m_ctrlPage1.Controls.Add(this.m_ctrlPage1Message);
			this.m_ctrlPage1.Controls.Add(this.m_ctrlPage1PictureDown);
			this.m_ctrlPage1.Controls.Add(this.m_ctrlPage1Picture);
			this.m_ctrlPage1.Controls.Add(this.m_ctrlPage1Label);
			this.m_ctrlPage1.Controls.Add(this.m_ctrlPage1PictureDownEnd);
			this.m_ctrlPage1.Description = "m_ctrlPage1Description";
			this.m_ctrlPage1.Location = new System.Drawing.Point(19, 73);
			this.m_ctrlPage1.Name = "m_ctrlPage1";
			this.m_ctrlPage1.NextPage = this.m_ctrlPage2;
			this.m_ctrlPage1.PreviousPage = this.m_ctrlIntroductionPage;
			this.m_ctrlPage1.Size = new System.Drawing.Size(578, 265);
			this.m_ctrlPage1.TabIndex = 1004;
			this.m_ctrlPage1.Text = "m_ctrlPage1Text";
			this.m_ctrlPage1.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.m_ctrlPage1_BeforeMoveNext);
			this.m_ctrlPage1.BeforeMoveBack += new Divelements.WizardFramework.WizardPageEventHandler(this.m_ctrlPage1_BeforeMoveBack);
			this.m_ctrlPage1.BeforeDisplay += new System.EventHandler(this.m_ctrlPage1_BeforeDisplay);
			// 
			// m_ctrlPage1Position
			// 
			this.m_ctrlPage1Position.Location = new System.Drawing.Point(296, 96);
			this.m_ctrlPage1Position.Name = "m_ctrlPage1Position";
			this.m_ctrlPage1Position.Size = new System.Drawing.Size(248, 23);
			this.m_ctrlPage1Position.TabIndex = 6;
			this.m_ctrlPage1Position.Text = "label5";
			this.m_ctrlPage1Position.Visible = false;
			// 
			// m_ctrlPage1Message
			// 
			this.m_ctrlPage1Message.Location = new System.Drawing.Point(296, 160);
			this.m_ctrlPage1Message.Name = "m_ctrlPage1Message";
			this.m_ctrlPage1Message.Size = new System.Drawing.Size(248, 96);
			this.m_ctrlPage1Message.TabIndex = 5;
			this.m_ctrlPage1Message.Text = "Message";
			this.m_ctrlPage1Message.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.m_ctrlPage1Message.Visible = false;
			// 
			// m_ctrlPage1PictureDown
			// 
			this.m_ctrlPage1PictureDown.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlPage1PictureDown.Image")));
			this.m_ctrlPage1PictureDown.Location = new System.Drawing.Point(0, 0);
			this.m_ctrlPage1PictureDown.Name = "m_ctrlPage1PictureDown";
			this.m_ctrlPage1PictureDown.Size = new System.Drawing.Size(288, 264);
			this.m_ctrlPage1PictureDown.TabIndex = 3;
			this.m_ctrlPage1PictureDown.TabStop = false;
			this.m_ctrlPage1PictureDown.Visible = false;
			// 
			// m_ctrlPage1Picture
			// 
			this.m_ctrlPage1Picture.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlPage1Picture.Image")));
			this.m_ctrlPage1Picture.Location = new System.Drawing.Point(0, 0);
			this.m_ctrlPage1Picture.Name = "m_ctrlPage1Picture";
			this.m_ctrlPage1Picture.Size = new System.Drawing.Size(288, 264);
			this.m_ctrlPage1Picture.TabIndex = 1;
			this.m_ctrlPage1Picture.TabStop = false;
			// 
			// m_ctrlPage1Label
			// 
			this.m_ctrlPage1Label.Location = new System.Drawing.Point(296, 8);
			this.m_ctrlPage1Label.Name = "m_ctrlPage1Label";
			this.m_ctrlPage1Label.Size = new System.Drawing.Size(100, 23);
			this.m_ctrlPage1Label.TabIndex = 0;
			this.m_ctrlPage1Label.Text = "label1";
			this.m_ctrlPage1Label.Visible = false;
			// 
			// m_ctrlPage1PictureDownEnd
			// 
			this.m_ctrlPage1PictureDownEnd.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlPage1PictureDownEnd.Image")));
			this.m_ctrlPage1PictureDownEnd.Location = new System.Drawing.Point(0, 0);
			this.m_ctrlPage1PictureDownEnd.Name = "m_ctrlPage1PictureDownEnd";
			this.m_ctrlPage1PictureDownEnd.Size = new System.Drawing.Size(288, 264);
			this.m_ctrlPage1PictureDownEnd.TabIndex = 3;
			this.m_ctrlPage1PictureDownEnd.TabStop = false;
			this.m_ctrlPage1PictureDownEnd.Visible = false;
			// 
			// m_ctrlIntroductionPage
			// 
			this.m_ctrlIntroductionPage.IntroductionText = "m_ctrlIntroductionPageIntroductionText";
			this.m_ctrlIntroductionPage.Location = new System.Drawing.Point(177, 66);
			this.m_ctrlIntroductionPage.Name = "m_ctrlIntroductionPage";
			this.m_ctrlIntroductionPage.NextPage = this.m_ctrlPage1;
			this.m_ctrlIntroductionPage.ProceedText = "m_ctrlIntroductionPageProceedText";
			this.m_ctrlIntroductionPage.Size = new System.Drawing.Size(426, 272);
			this.m_ctrlIntroductionPage.TabIndex = 1003;
			this.m_ctrlIntroductionPage.Text = "m_ctrlIntroductionPageText";
			this.m_ctrlIntroductionPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.m_ctrlIntroductionPage_BeforeMoveNext);
			// 
			// m_ctrlTimer
			// 
			this.m_ctrlTimer.Interval = 500;
			this.m_ctrlTimer.Tick += new System.EventHandler(this.m_ctrlTimer_Tick);
			// 
			// m_ctrlFinishPagePictureOK
			// 
			this.m_ctrlFinishPagePictureOK.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlFinishPagePictureOK.Image")));
			this.m_ctrlFinishPagePictureOK.Location = new System.Drawing.Point(28, 60);
			this.m_ctrlFinishPagePictureOK.Name = "m_ctrlFinishPagePictureOK";
			this.m_ctrlFinishPagePictureOK.Size = new System.Drawing.Size(365, 152);
			this.m_ctrlFinishPagePictureOK.TabIndex = 0;
			this.m_ctrlFinishPagePictureOK.TabStop = false;
			// 
			// CWizardFunctionTest
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(616, 398);
			this.Controls.Add(this.m_ctrlWizard);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CWizardFunctionTest";
			this.Load += new System.EventHandler(this.CWizardFunctionTest_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CWizardFunctionTest_Closing);
			this.m_ctrlWizard.ResumeLayout(false);
			this.m_ctrlPage3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlPage3PictureDevice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlPage3PictureDeviceYellowRed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlPage3PictureDeviceRed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlPage3PictureDeviceYellow)).EndInit();
			this.m_ctrlPage4.ResumeLayout(false);
			this.m_ctrlFinishPage.ResumeLayout(false);
			this.m_ctrlPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlPage2PictureUp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlPage2Picture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlPage2PictureUpEnd)).EndInit();
			this.m_ctrlPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlPage1PictureDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlPage1Picture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlPage1PictureDownEnd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlFinishPagePictureOK)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed; the communication adapter came from the
			// caller and is left to it.
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Event-handlers

		private void CWizardFunctionTest_Load(object sender, System.EventArgs e)
		{
			// Paired with the removals in Closing; without those removals a closed form would keep
			// receiving adapter results.
			this.m_communication.readAsyncResultEvent += new CReadItemCommand.ReadResultEventHandler(this.m_communication_readAsyncResultEvent);
			this.m_communication.writeAsyncResultEvent += new CWriteItemCommand.WriteResultEventHandler(this.m_communication_writeAsyncResultEvent);
			this.m_communication.errorResultEvent += new CEasyCommunicationThread.ErrorEventHandler(this.m_communication_errorResultEvent);

			// The adapter is given this form as invokeForm; Closing sets it back to null.
			this.m_communication.invokeForm = this;

			this.m_ctrlWizard.SelectedPage = this.m_ctrlIntroductionPage;
		}

		private void CWizardFunctionTest_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Removing with a new delegate instance works because delegates compare equal by
			// target and method.
			this.m_communication.readAsyncResultEvent -= new CReadItemCommand.ReadResultEventHandler(this.m_communication_readAsyncResultEvent);
			this.m_communication.writeAsyncResultEvent -= new CWriteItemCommand.WriteResultEventHandler(this.m_communication_writeAsyncResultEvent);
			this.m_communication.errorResultEvent -= new CEasyCommunicationThread.ErrorEventHandler(this.m_communication_errorResultEvent);
		
			this.m_communication.invokeForm = null;
		}
		#endregion

		#region Auxilliary methods
		/// <summary>
		/// Receives every async read result and chooses the next read from the currently selected
		/// page, so each result starts at most one follow-up read; on page 3 and the finish page no
		/// read follows, which ends polling there.
		/// </summary>
		private void m_communication_readAsyncResultEvent(object a_Sender, CReadItemEventArg a_ReadEventArgs)
		{
			if (this.m_ctrlWizard.SelectedPage == this.m_ctrlPage1)
			{
				this.m_ctrlPage1Label.Text = a_ReadEventArgs.Value.ToString();

				// End position reached: stop the animation, re-enable the navigation that
				// beforeDisplayPage1 blocked, and show the end picture and message; no further
				// read is issued, so polling on this page stops.
				if (a_ReadEventArgs.Value == DATA_INOUT_ACHIEVED)
				{
					this.m_bRunningDevice = false;

					this.m_ctrlPage1.AllowMovePrevious = true;
					this.m_ctrlPage1.AllowMoveNext = true;

					this.m_ctrlPage1PictureDown.Visible = false;
					this.m_ctrlPage1Picture.Visible = false;
					this.m_ctrlPage1PictureDownEnd.Visible = true;
					this.m_ctrlPage1Message.Visible = true;
				}
				else
				{
					// Still moving: keep the timer animation running and poll the same status
					// again.
					this.m_bRunningDevice = true;
					this.m_ctrlPage1Message.Visible = false;
					this.m_communication.readAsync(CMD_STATE_EXTEND);
				}
			}
			// Mirror of the page 1 branch for the opposite direction, polling CMD_STATE_RETRACT.
			if (this.m_ctrlWizard.SelectedPage == this.m_ctrlPage2)
			{
				this.m_ctrlPage2Label.Text = a_ReadEventArgs.Value.ToString();

				if (a_ReadEventArgs.Value == DATA_INOUT_ACHIEVED)
				{
					this.m_bRunningDevice = false;

					this.m_ctrlPage2.AllowMovePrevious = true;
					this.m_ctrlPage2.AllowMoveNext = true;

					this.m_ctrlPage2PictureUp.Visible = false;
					this.m_ctrlPage2Picture.Visible = false;
					this.m_ctrlPage2PictureUpEnd.Visible = true;
					this.m_ctrlPage2Message.Visible = true;
				}
				else
				{
					this.m_bRunningDevice = true;
					this.m_ctrlPage2Message.Visible = false;
					this.m_communication.readAsync(CMD_STATE_RETRACT);
				}
			}

			if (this.m_ctrlWizard.SelectedPage == this.m_ctrlPage4)
			{
				double dValue = a_ReadEventArgs.DoubleValue;

				// Version 200 readings are divided by 10: a DoubleValue of 235 becomes 23.5 and is
				// shown as 23.5 with F1 formatting.
				if (this.m_nVersion == 200) dValue /= 10;

				string strText = dValue.ToString("F1");
				System.Drawing.Color oColor = System.Drawing.Color.Lime;
				// An integer reading of 3000 or more is shown as --- with a red marker instead of
				// the value; anything below gets a lime marker.
				if (a_ReadEventArgs.IntValue >= 3000)
				{
					strText = "---";
					oColor = System.Drawing.Color.Red;
				}
				switch (this.m_nSensorIndex)
				{
					case 1:
						this.m_ctrlValueSensor1.Text = strText;
						this.m_ctrlPanelSensor1.BackColor = oColor;
						break;

					case 2:
						this.m_ctrlValueSensor2.Text = strText;
						this.m_ctrlPanelSensor2.BackColor = oColor;
						break;

					case 3:
						this.m_ctrlValueSensor3.Text = strText;
						this.m_ctrlPanelSensor3.BackColor = oColor;
						break;
					case 4:
						this.m_ctrlValueSensor4.Text = strText;
						this.m_ctrlPanelSensor4.BackColor = oColor;
						break;
				}
				// Round robin over the sensors: with sensorID[0] parsed as 4, index 4 wraps to 1
				// and the others advance by one, giving reads 1, 2, 3, 4, 1 and so on.
				if (this.m_nSensorIndex >= int.Parse(sensorID[0]))
				{
					this.m_nSensorIndex = 1;
				}
				else
				{
					this.m_nSensorIndex++;
				}
				this.m_communication.readAsync(sensorID[this.m_nSensorIndex]);
			}
		}

		private void m_communication_writeAsyncResultEvent(object a_Sender, CWriteItemEventArg a_EventArgs)
		{
		}

		/// <summary>
		/// On a communication error the animation stops and the read for the current page is
		/// retried with the same command; m_bRunningDevice is set again by the next non-final
		/// status result.
		/// </summary>
		private void m_communication_errorResultEvent(object a_Sender, CErrorEventArg a_EventArgs)
		{
			this.m_bRunningDevice = false;

			if (this.m_ctrlWizard.SelectedPage == this.m_ctrlPage1)
			{
				this.m_communication.readAsync(CMD_STATE_EXTEND);
			}
			if (this.m_ctrlWizard.SelectedPage == this.m_ctrlPage2)
			{
				this.m_communication.readAsync(CMD_STATE_RETRACT);
			}
			if (this.m_ctrlWizard.SelectedPage == this.m_ctrlPage4)
			{
				this.m_communication.readAsync(sensorID[this.m_nSensorIndex]);
			}
		}

		/// <summary>
		/// Blocks navigation until the read handler sees the end position, starts the timer,
		/// commands the movement and starts the status poll.
		/// </summary>
		private void beforeDisplayPage1()
		{
			this.m_ctrlPage1.AllowMovePrevious = false;
			this.m_ctrlPage1.AllowMoveNext = false;

			this.m_ctrlTimer.Start();
			if (this.nVersion == 100)
			{
				this.m_communication.writeAsync(CMD_CONTROL, BIT_EXTEND);
			}

			if (this.nVersion == 200)
			{
				// The other direction and the other outputs are written as 0 before CMD_EXTEND is
				// written as 1, so the earlier direction command is cleared first.
				this.m_communication.writeAsync(CMD_RETRACT, 0);
				this.m_communication.writeAsync(CMD_SET_MANUAL, 0);
				this.m_communication.writeAsync(CMD_LED_OPERATING, 0);
				this.m_communication.writeAsync(CMD_LED_ERROR, 0);
				this.m_communication.writeAsync(CMD_BINARY_OUTPUT, 0);
				this.m_communication.writeAsync(CMD_EXTEND, 1);
			}

			this.m_communication.readAsync(CMD_STATE_EXTEND);
		}

		/// <summary>
		/// Same setup as beforeDisplayPage1 with the direction swapped: CMD_EXTEND cleared,
		/// CMD_RETRACT set, CMD_STATE_RETRACT polled.
		/// </summary>
		private void beforeDisplayPage2()
		{
			this.m_ctrlPage2.AllowMovePrevious = false;
			this.m_ctrlPage2.AllowMoveNext = false;

			this.m_ctrlTimer.Enabled = true;

			if (this.nVersion == 100)
			{
				this.m_communication.writeAsync(CMD_CONTROL, BIT_RETRACT);
			}

			if (this.nVersion == 200)
			{
				this.m_communication.writeAsync(CMD_EXTEND, 0);
				this.m_communication.writeAsync(CMD_SET_MANUAL, 0);
				this.m_communication.writeAsync(CMD_LED_OPERATING, 0);
				this.m_communication.writeAsync(CMD_LED_ERROR, 0);
				this.m_communication.writeAsync(CMD_BINARY_OUTPUT, 0);
				this.m_communication.writeAsync(CMD_RETRACT, 1);
			}

			this.m_communication.readAsync(CMD_STATE_RETRACT);
		}

		/// <summary>
		/// Resets the outputs for the manual switching page; no read is started, so nothing polls
		/// while page 3 is shown.
		/// </summary>
		private void beforeDisplayPage3()
		{
			this.m_ctrlTimer.Enabled = true;

			// With the flag cleared, setting Checked here still raises CheckedChanged, but
			// writeControlData returns at once; the explicit writes below clear the outputs
			// instead.
			this.m_bActivateCheckBox = false;
			this.m_ctrlCheckBoxOperationLED.Checked = false;
			this.m_ctrlCheckBoxErrorLED.Checked = false;
			this.m_ctrlCheckBoxBinaryOuput.Checked = false;
			this.m_bActivateCheckBox = true;

			// Shows the picture for both lights off, matching the unchecked boxes.
			this.m_ctrlPage3PictureDeviceYellowRed.Visible = false;
			this.m_ctrlPage3PictureDeviceRed.Visible = false;
			this.m_ctrlPage3PictureDeviceYellow.Visible = false;
			this.m_ctrlPage3PictureDevice.Visible = true;

			if (this.nVersion == 100)
			{
				this.m_communication.writeAsync(CMD_CONTROL, BIT_RESET);
			}

			if (this.nVersion == 200)
			{
				this.m_communication.writeAsync(CMD_EXTEND, 0);
				this.m_communication.writeAsync(CMD_RETRACT, 0);
				this.m_communication.writeAsync(CMD_SET_MANUAL, 0);
				this.m_communication.writeAsync(CMD_LED_OPERATING, 0);
				this.m_communication.writeAsync(CMD_LED_ERROR, 0);
				this.m_communication.writeAsync(CMD_BINARY_OUTPUT, 0);
			}
		}

		/// <summary>
		/// Starts the sensor rotation at the first sensor; the read handler keeps it going.
		/// </summary>
		private void beforeDisplayPage4()
		{
			this.m_ctrlTimer.Enabled = true;

			this.m_nSensorIndex = 1;
			this.m_communication.readAsync(sensorID[this.m_nSensorIndex]);
		}
		#endregion

		#region WizardPage Events

		/// <summary>
		/// Stops the timer before writing, so no later tick re-sends the trigger on.
		/// </summary>
		private void m_ctrlWizard_Cancel(object sender, System.EventArgs e)
		{
			this.m_ctrlTimer.Stop();

			this.m_bRunningDevice = false;

			// Uses the synchronous write, the only place in this form that does not call
			// writeAsync.
			this.m_communication.writeSyncWithMessageQueue(CMD_TRIGGER, DATA_TRIGGER_OFF);
		}

		/// <summary>
		/// Entering page 1 from the introduction: the trigger is switched on, version 200 also
		/// writes CMD_ENABLE_OUTPUTS, and then page 1 is set up.
		/// </summary>
		private void m_ctrlIntroductionPage_BeforeMoveNext(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.m_communication.writeAsync(CMD_TRIGGER, DATA_TRIGGER_ON);

			if (this.nVersion == 200)
			{
				this.m_communication.writeAsync(CMD_ENABLE_OUTPUTS, 1);
			}

			this.beforeDisplayPage1();
		}

		/// <summary>
		/// Returning to the introduction stops the timer; once page 1 is no longer selected, late
		/// results start no new read.
		/// </summary>
		private void m_ctrlPage1_BeforeMoveBack(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.m_ctrlTimer.Stop();
		}

		/// <summary>
		/// Page setup runs from the move events of the page being left, not from the empty
		/// BeforeDisplay handlers, so each page's setup is called from both of its neighbours.
		/// </summary>
		private void m_ctrlPage1_BeforeMoveNext(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.beforeDisplayPage2();
		}

		private void m_ctrlPage2_BeforeMoveBack(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.beforeDisplayPage1();
		}

		private void m_ctrlPage2_BeforeMoveNext(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.beforeDisplayPage3();
		}

		private void m_ctrlPage1_BeforeDisplay(object sender, System.EventArgs e)
		{

		}

		private void m_ctrlPage2_BeforeDisplay(object sender, System.EventArgs e)
		{

		}

		private void m_ctrlPage3_BeforeDisplay(object sender, System.EventArgs e)
		{

		}

		private void m_ctrlPage4_BeforeDisplay(object sender, System.EventArgs e)
		{

		}

		private void m_ctrlPage3_BeforeMoveBack(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.beforeDisplayPage2();
		}

		/// <summary>
		/// Clears the page 3 outputs with the same writes as beforeDisplayPage3 before starting the
		/// sensor poll.
		/// </summary>
		private void m_ctrlPage3_BeforeMoveNext(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.nVersion == 100)
			{
				this.m_communication.writeAsync(CMD_CONTROL, BIT_RESET);
			}

			if (this.nVersion == 200)
			{
				this.m_communication.writeAsync(CMD_EXTEND, 0);
				this.m_communication.writeAsync(CMD_RETRACT, 0);
				this.m_communication.writeAsync(CMD_SET_MANUAL, 0);
				this.m_communication.writeAsync(CMD_LED_OPERATING, 0);
				this.m_communication.writeAsync(CMD_LED_ERROR, 0);
				this.m_communication.writeAsync(CMD_BINARY_OUTPUT, 0);
			}

			this.beforeDisplayPage4();
		}

		private void m_ctrlPage4_BeforeMoveBack(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.beforeDisplayPage3();
		}

		/// <summary>
		/// Going back from the finish page restarts the sensor rotation at the first sensor.
		/// </summary>
		private void m_ctrlFinishPage_BeforeMoveBack(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.beforeDisplayPage4();
		}

		/// <summary>
		/// Same shutdown as Cancel.
		/// </summary>
		private void m_ctrlWizard_Finish(object sender, System.EventArgs e)
		{
			this.m_ctrlTimer.Stop();

			this.m_bRunningDevice = false;

			this.m_communication.writeSyncWithMessageQueue(CMD_TRIGGER, DATA_TRIGGER_OFF);
		}
		#endregion
		/// <summary>
		/// The timer is stopped on entry and re-enabled at the end, so the next 500 ms interval
		/// counts from when this handler finishes.
		/// </summary>
		private void m_ctrlTimer_Tick(object sender, System.EventArgs e)
		{
			this.m_ctrlTimer.Stop();

			this.m_nTickCounter++;
			// With the 500 ms interval, tick 10 gives 5000, which is not above the limit, and tick
			// 11 gives 5500, so the trigger is re-sent every 11 ticks, about every 5.5 s.
			if (this.m_nTickCounter * this.m_ctrlTimer.Interval > 5000)
			{
				this.m_nTickCounter = 0;
				this.m_communication.writeAsync(CMD_TRIGGER, DATA_TRIGGER_ON);
			}

			if (this.m_ctrlWizard.SelectedPage == this.m_ctrlPage1 && this.m_bRunningDevice)
			{
				// Blinks the movement pictures: the end picture is hidden and PictureDown and
				// Picture swap visibility on each tick.
				this.m_ctrlPage1PictureDownEnd.Visible = false;
				this.m_ctrlPage1PictureDown.Visible = !this.m_ctrlPage1PictureDown.Visible;
				this.m_ctrlPage1Picture.Visible = !this.m_ctrlPage1PictureDown.Visible;
			}

			if (this.m_ctrlWizard.SelectedPage == this.m_ctrlPage2 && this.m_bRunningDevice)
			{
				this.m_ctrlPage2PictureUpEnd.Visible = false;
				this.m_ctrlPage2PictureUp.Visible = !this.m_ctrlPage2PictureUp.Visible;
				this.m_ctrlPage2Picture.Visible = !this.m_ctrlPage2PictureUp.Visible;
			}

			this.m_ctrlTimer.Enabled = true;
		}

		/// <summary>
		/// Each check box handler forwards its own state and command; version 100 ignores both and
		/// rebuilds the full bitmask from all three boxes.
		/// </summary>
		private void m_ctrlCheckBoxOperationLED_CheckedChanged(object sender, System.EventArgs e)
		{
			this.writeControlData(this.m_ctrlCheckBoxOperationLED.Checked, CMD_LED_OPERATING);
		}

		private void m_ctrlCheckBoxErrorLED_CheckedChanged(object sender, System.EventArgs e)
		{
			this.writeControlData(this.m_ctrlCheckBoxErrorLED.Checked, CMD_LED_ERROR);
		}

		private void m_ctrlCheckBoxBinaryOuput_CheckedChanged(object sender, System.EventArgs e)
		{
			this.writeControlData(this.m_ctrlCheckBoxBinaryOuput.Checked, CMD_BINARY_OUTPUT);
		}

		/// <summary>
		/// Writes the output change and updates the device picture, and does nothing while
		/// m_bActivateCheckBox is false.
		/// </summary>
		private void writeControlData(bool a_bChecked, string a_strCmd)
		{
			if (this.m_bActivateCheckBox)
			{
				if (this.nVersion == 100)
				{
					// Example: with the operating LED and binary output checked, 4 | 16 = 20 is
					// written to CMD_CONTROL.
					int nValue = 0;

					if (this.m_ctrlCheckBoxOperationLED.Checked)
					{
						nValue |= BIT_LED_OPERATING;
					}
					else
					{
						nValue &= ~BIT_LED_OPERATING;
					}

					if (this.m_ctrlCheckBoxErrorLED.Checked)
					{
						nValue |= BIT_LED_ERROR;
					}
					else
					{
						nValue &= ~BIT_LED_ERROR;
					}

					if (this.m_ctrlCheckBoxBinaryOuput.Checked)
					{
						nValue |= BIT_BINARY_OUTPUT;
					}
					else
					{
						nValue &= ~BIT_BINARY_OUTPUT;
					}

					this.m_communication.writeAsync(CMD_CONTROL, nValue);
				}

				if (this.nVersion == 200)
				{
					if (a_bChecked)
						this.m_communication.writeAsync(a_strCmd, 1);
					else
						this.m_communication.writeAsync(a_strCmd, 0);
				}

				// All four device pictures are hidden and exactly one is shown again, chosen from
				// the two LED boxes; the binary output box has no picture.
				this.m_ctrlPage3PictureDeviceYellowRed.Visible = false;
				this.m_ctrlPage3PictureDeviceRed.Visible = false;
				this.m_ctrlPage3PictureDeviceYellow.Visible = false;
				this.m_ctrlPage3PictureDevice.Visible = false;

				if (this.m_ctrlCheckBoxOperationLED.Checked && this.m_ctrlCheckBoxErrorLED.Checked)
				{
					this.m_ctrlPage3PictureDeviceYellowRed.Visible = true;
				}
				if (this.m_ctrlCheckBoxOperationLED.Checked && !this.m_ctrlCheckBoxErrorLED.Checked)
				{
					this.m_ctrlPage3PictureDeviceYellow.Visible = true;
				}
				if (!this.m_ctrlCheckBoxOperationLED.Checked && this.m_ctrlCheckBoxErrorLED.Checked)
				{
					this.m_ctrlPage3PictureDeviceRed.Visible = true;
				}
				if (!this.m_ctrlCheckBoxOperationLED.Checked && !this.m_ctrlCheckBoxErrorLED.Checked)
				{
					this.m_ctrlPage3PictureDevice.Visible = true;
				}
			}
		}
	}
}
