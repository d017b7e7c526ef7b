/*
 * Runs a Windows Forms wizard that collects positioner settings page by page, shows them in a
 * summary list, and then drives the device initialization through a CCommunicationManager. The
 * page order comes from the designer's PreviousPage/NextPage links. The constructor records the
 * full chain in m_pages, and setPageFlow relinks neighbours so the nominal-range, expert and
 * fail-safe pages are skipped when the current choices make them irrelevant. Every page's
 * VisibleChanged handler funnels into changedCurrentPage, which updates the step label, the page
 * flow and which device values are polled. Device reads arrive as events that enable or lock
 * controls. After the summary is confirmed, the init page starts the initialization and follows
 * its progress events until endInitEvent moves to the finish page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using IXRIRIO.ResourceManager;
using Divelements.WizardFramework;
using System.Runtime.InteropServices;
using IXRIRIO.DeviceModule;
using System.Media;

namespace IXRIRIO.Zenvitec373X_X_IBA
{
	public class CIBADlg : Form
	{
		/// <summary>
		/// Fail-safe position. With a hardware switch, the device's ATO value is cast straight into
		/// this enum, so the numbers must match what the communication manager reports.
		/// </summary>
		private enum TFailSafePos
		{
			ATC,
			ATO,
			/// <summary>
			/// Value 2 is skipped, so a raw value of 2 maps to no named member.
			/// </summary>
			NoDef = 3
		}

		/// <summary>
		/// Pin positions, passed out as plain ints through pinPosition. Value 7 is not used, and 8
		/// and 9 are set explicitly.
		/// </summary>
		internal enum TPinPos
		{
			Off,
			_17mm,
			_25mm,
			_35mm,
			_50mm,
			_70mm,
			_100mm,
			_200mm = 8,
			_90Grad = 9
		}

		public enum TInitTyp
		{
			Max,
			Nom
		}

		/// <summary>
		/// The member order must match the order in which setPressureLimitControls fills the combo
		/// box, because pressureLimitInternal casts SelectedIndex directly.
		/// </summary>
		public enum TPressureLimit
		{
			_14bar,
			_24bar,
			_37bar,
			OFF = 3
		}

		/// <summary>
		/// Reported as an int through stuffingBox, so Other comes out as 254.
		/// </summary>
		private enum TStuffingBox
		{
			SelfAdjusting,
			AdjustablePacking = 1,
			BellowsSeal,
			Other = 0xFE
		}

		public enum FLASHWINFOFLAGS
		{
			FLASHW_STOP,
			FLASHW_CAPTION,
			FLASHW_TRAY,
			FLASHW_ALL,
			FLASHW_TIMER = 4,
			FLASHW_TIMERNOFG = 12
		}

		/// <summary>
		/// Matches the Win32 FLASHWINFO layout used by FlashWindowEx. cbSize must hold the
		/// marshalled size of this struct.
		/// </summary>
		public struct FLASHWINFO
		{
			public uint cbSize;
			public IntPtr hwnd;
			public Int32 dwFlags;
			public uint uCount;
			public Int32 dwTimeout;
		}

		[DllImport("user32.dll")]
		static extern int FlashWindowEx(ref FLASHWINFO pfwi);

		private IContainer components;

		private Wizard m_ctrlWizard;

		private IntroductionPage m_ctrlStartPage;

		private WizardPage m_ctrlInitTypePage;

		private FinishPage m_ctrlFinishPage;

		private Label m_ctrlStepLabel;

		private WizardPage m_ctrlReadingDirectionPage;

		private GroupBox m_ctrlInitGroupBox;

		private Label m_ctrlResetLabel;

		private Button m_ctrlResetButton;

		private RadioButton m_ctrlMaxInitRatioButton;

		private RadioButton m_ctrlPneumaticRightRadioButton;

		private RadioButton m_ctrlPneumaticLeftRadioButton;

		private PictureBox m_ctrlPneumaticRightPictureBox;

		private PictureBox m_ctrlPneumaticLeftPictureBox;

		private WizardPage m_ctrlValveTypePage;

		private RadioButton m_ctrlLinearRadioButton;

		private RadioButton m_ctrlRotaryRadioButton;

		private PictureBox m_ctrlLinearPictureBox;

		private PictureBox m_ctrlRotaryPictureBox;

		private WizardPage m_ctrlActuatorVersionPage;

		private RadioButton m_ctrlDoubleActingRadioButton;

		private RadioButton m_ctrlSingleActingRadioButton;

		private PictureBox m_ctrlSingleActingPictureBox;

		private WizardPage m_ctrlPinPositionPage;

		private RadioButton m_ctrlPinMMRadioButton;

		private RadioButton m_ctrlNoPinRadioButton;

		private RadioButton m_ctrlPinGradRadioButton;

		private DomainUpDown m_ctrlMMUpDown;

		private PictureBox m_ctrlPinPictureBox;

		private WizardPage m_ctrlNomValuesPage;

		private Label m_ctrlAlreadyInitLabel;

		private NumericUpDown m_ctrlRequiredNominalRageUpDown;

		private Button m_ctrlResetButton2;

		private Label m_ctrlNominalRangeUnitLabel;

		private WizardPage m_ctrlFailSafePage;

		private Label m_ctrlPossibleSafePositionsLabel2;

		private RadioButton m_ctrlATCRadioButton;

		private Label m_ctrlPossibleSafePositionsLabel;

		private Label m_ctrlCurrentFailSafeLabel2;

		private GroupBox m_ctrlChooseSafePosGroupBox;

		private PictureBox m_ctrl3730FailSafePictureBox;

		private RadioButton m_ctrlATORadioButton;

		private Label m_ctrlCurrentFailSafeLabel;

		private IXRIRIO.ResourceManager.CLanguageResourceManager m_rm;

		/// <summary>
		/// Translated step-label prefix, captured once in the constructor. updateStepLabel appends
		/// "n/total" to it on every page change.
		/// </summary>
		private string m_strStepLabelText;

		private CCommunicationManager m_communication;

		/// <summary>
		/// Every wizard page in designer order, including pages that setPageFlow may later unlink.
		/// Step numbers therefore stay fixed even when pages are skipped.
		/// </summary>
		private List<WizardPageBase> m_pages;

		/// <summary>
		/// Pin position seen on the previous setNomValuesPageDefaults call. It starts at Off (0),
		/// so the first real pin choice loads its default range value.
		/// </summary>
		private TPinPos m_lastPinPos;

		/// <summary>
		/// Number of init progress rows without, and with, the expert reference run.
		/// </summary>
		private const int cMaxInitSteps = 6;

		private const int cMaxInitStepsExpertRef = 8;

		private const int cMaxStuffingBoxCycles = 1000000000;

		/// <summary>
		/// Row count built by initInitItems. Progress states at or above it are not drawn.
		/// </summary>
		private int m_nNumberOfSteps;

		/// <summary>
		/// Highest image index used as an hourglass frame. Frames run from 2 to 7, index 0 is
		/// "pending" and index 1 is "done".
		/// </summary>
		private const int cNumberOfImagesForHourglassAnimation = 7;

		/// <summary>
		/// Last init state handled by the progress handler, so the list only changes when the state
		/// moves.
		/// </summary>
		private TInitState m_lastInitState;

		/// <summary>
		/// Which fail-safe positions the current actuator choice permits. setFailSaveControls
		/// recomputes both, and the switch-read handler uses them to gate the Next button.
		/// </summary>
		private bool m_bAllowATO = true;

		private bool m_bAllowATC = true;

		/// <summary>
		/// Set once the user confirms a reset. It suppresses the warning shown when leaving the
		/// start page.
		/// </summary>
		private bool m_bReset;

		private WizardPage m_ctrlPressureLimitPage;

		private ComboBox m_ctrlPressureLimitComboBox;

		private TextBox m_ctrlPressureInfoTextBox;

		private TextBox m_ctrlSoftwareSafeInfoTextBox;

		private TextBox m_ctrlSwitchSafeInfoTextBox;

		private WizardPage m_ctrlVolumeRestrictionPage;

		private TextBox m_ctrlQInfo30TextBox;

		private PictureBox m_ctrlQPictureBox;

		private TextBox m_ctrlQInfo31TextBox;

		private WizardPage m_ctrlSummaryPage;

		private ListView m_ctrlSummaryListView;

		private ColumnHeader m_ctrlSummaryNameColumn;

		private ColumnHeader m_ctrlSummaryValueColumn;

		private WizardPage m_ctrlInitPage;

		private ListView m_ctrlInitListView;

		private ColumnHeader m_ctrlInitColumnHeader;

		private ImageList m_ctrlImageList;

		private CheckBox m_ctrlApplyValuesCheckBox;

		private Label m_ctrlResultLabel;

		private PictureBox m_ctrlErrorPictureBox;

		private PictureBox m_ctrlOKPictureBox;

		private PictureBox m_ctrlWarningPictureBox;

		private Label m_ctrlNomInitInfoLabel;

		private Label m_ctrlMaxInitInfoLabel;

		private RadioButton m_ctrlNomInitRatioButton;

		private TextBox m_ctrlPinPosInfoTextBox;

		private WizardPage m_ctrlExpertPage;

		private CheckBox m_ctrlExpertRefTestCheckBox;

		private CheckBox m_ctrlBoosterCheckBox;

		private GroupBox m_ctrlStuffingBoxGroupBox;

		private NumericUpDown m_ctrlMaxCycleCounterLimitUpDown;

		private RadioButton m_ctrlBellowsSealStuffingBoxRadioButton;

		private RadioButton m_ctrlAdjustablePackingStuffingBoxRadioButton;

		private RadioButton m_ctrlSelfAdjustingStuffingBoxRadioButton;

		private RadioButton m_ctrlOtherStuffingBoxRadioButton;

		private Label m_ctrlDoubleActionNoExpertInfoLabel;

		private Label m_ctrlRequiredNomRangeLabel;

		/// <summary>
		/// Text of the nominal-range box as recorded at its last LostFocus. The Validating handler
		/// compares the current text against it.
		/// </summary>
		private string m_strNominalRageRawValue = "";

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CIBADlg));
			this.m_ctrlWizard = new Divelements.WizardFramework.Wizard();
			this.m_ctrlStartPage = new Divelements.WizardFramework.IntroductionPage();
			this.m_ctrlResetLabel = new System.Windows.Forms.Label();
			this.m_ctrlResetButton = new System.Windows.Forms.Button();
			this.m_ctrlReadingDirectionPage = new Divelements.WizardFramework.WizardPage();
			this.m_ctrlPneumaticRightRadioButton = new System.Windows.Forms.RadioButton();
			this.m_ctrlPneumaticLeftRadioButton = new System.Windows.Forms.RadioButton();
			this.m_ctrlPneumaticRightPictureBox = new System.Windows.Forms.PictureBox();
			this.m_ctrlPneumaticLeftPictureBox = new System.Windows.Forms.PictureBox();
			this.m_ctrlInitTypePage = new Divelements.WizardFramework.WizardPage();
			this.m_ctrlInitGroupBox = new System.Windows.Forms.GroupBox();
			this.m_ctrlNomInitInfoLabel = new System.Windows.Forms.Label();
			this.m_ctrlMaxInitInfoLabel = new System.Windows.Forms.Label();
			this.m_ctrlMaxInitRatioButton = new System.Windows.Forms.RadioButton();
			this.m_ctrlNomInitRatioButton = new System.Windows.Forms.RadioButton();
			this.m_ctrlStepLabel = new System.Windows.Forms.Label();
			this.m_ctrlValveTypePage = new Divelements.WizardFramework.WizardPage();
			this.m_ctrlLinearRadioButton = new System.Windows.Forms.RadioButton();
			this.m_ctrlRotaryRadioButton = new System.Windows.Forms.RadioButton();
			this.m_ctrlLinearPictureBox = new System.Windows.Forms.PictureBox();
			this.m_ctrlRotaryPictureBox = new System.Windows.Forms.PictureBox();
			this.m_ctrlActuatorVersionPage = new Divelements.WizardFramework.WizardPage();
			this.m_ctrlDoubleActionNoExpertInfoLabel = new System.Windows.Forms.Label();
			this.m_ctrlDoubleActingRadioButton = new System.Windows.Forms.RadioButton();
			this.m_ctrlSingleActingRadioButton = new System.Windows.Forms.RadioButton();
			this.m_ctrlSingleActingPictureBox = new System.Windows.Forms.PictureBox();
			this.m_ctrlExpertPage = new Divelements.WizardFramework.WizardPage();
			this.m_ctrlStuffingBoxGroupBox = new System.Windows.Forms.GroupBox();
			this.m_ctrlOtherStuffingBoxRadioButton = new System.Windows.Forms.RadioButton();
			this.m_ctrlMaxCycleCounterLimitUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_ctrlBellowsSealStuffingBoxRadioButton = new System.Windows.Forms.RadioButton();
			this.m_ctrlAdjustablePackingStuffingBoxRadioButton = new System.Windows.Forms.RadioButton();
			this.m_ctrlSelfAdjustingStuffingBoxRadioButton = new System.Windows.Forms.RadioButton();
			this.m_ctrlBoosterCheckBox = new System.Windows.Forms.CheckBox();
			this.m_ctrlExpertRefTestCheckBox = new System.Windows.Forms.CheckBox();
			this.m_ctrlPinPositionPage = new Divelements.WizardFramework.WizardPage();
			this.m_ctrlPinPosInfoTextBox = new System.Windows.Forms.TextBox();
			this.m_ctrlPinMMRadioButton = new System.Windows.Forms.RadioButton();
			this.m_ctrlNoPinRadioButton = new System.Windows.Forms.RadioButton();
			this.m_ctrlPinGradRadioButton = new System.Windows.Forms.RadioButton();
			this.m_ctrlMMUpDown = new System.Windows.Forms.DomainUpDown();
			this.m_ctrlPinPictureBox = new System.Windows.Forms.PictureBox();
			this.m_ctrlNomValuesPage = new Divelements.WizardFramework.WizardPage();
			this.m_ctrlRequiredNomRangeLabel = new System.Windows.Forms.Label();
			this.m_ctrlAlreadyInitLabel = new System.Windows.Forms.Label();
			this.m_ctrlRequiredNominalRageUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_ctrlResetButton2 = new System.Windows.Forms.Button();
			this.m_ctrlNominalRangeUnitLabel = new System.Windows.Forms.Label();
			this.m_ctrlFailSafePage = new Divelements.WizardFramework.WizardPage();
			this.m_ctrl3730FailSafePictureBox = new System.Windows.Forms.PictureBox();
			this.m_ctrlSwitchSafeInfoTextBox = new System.Windows.Forms.TextBox();
			this.m_ctrlSoftwareSafeInfoTextBox = new System.Windows.Forms.TextBox();
			this.m_ctrlPossibleSafePositionsLabel2 = new System.Windows.Forms.Label();
			this.m_ctrlPossibleSafePositionsLabel = new System.Windows.Forms.Label();
			this.m_ctrlCurrentFailSafeLabel2 = new System.Windows.Forms.Label();
			this.m_ctrlChooseSafePosGroupBox = new System.Windows.Forms.GroupBox();
			this.m_ctrlATCRadioButton = new System.Windows.Forms.RadioButton();
			this.m_ctrlATORadioButton = new System.Windows.Forms.RadioButton();
			this.m_ctrlCurrentFailSafeLabel = new System.Windows.Forms.Label();
			this.m_ctrlVolumeRestrictionPage = new Divelements.WizardFramework.WizardPage();
			this.m_ctrlQInfo30TextBox = new System.Windows.Forms.TextBox();
			this.m_ctrlQPictureBox = new System.Windows.Forms.PictureBox();
			this.m_ctrlQInfo31TextBox = new System.Windows.Forms.TextBox();
			this.m_ctrlPressureLimitPage = new Divelements.WizardFramework.WizardPage();
			this.m_ctrlPressureLimitComboBox = new System.Windows.Forms.ComboBox();
			this.m_ctrlPressureInfoTextBox = new System.Windows.Forms.TextBox();
			this.m_ctrlSummaryPage = new Divelements.WizardFramework.WizardPage();
			this.m_ctrlSummaryListView = new System.Windows.Forms.ListView();
			this.m_ctrlSummaryNameColumn = new System.Windows.Forms.ColumnHeader();
			this.m_ctrlSummaryValueColumn = new System.Windows.Forms.ColumnHeader();
			this.m_ctrlInitPage = new Divelements.WizardFramework.WizardPage();
			this.m_ctrlInitListView = new System.Windows.Forms.ListView();
			this.m_ctrlInitColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.m_ctrlImageList = new System.Windows.Forms.ImageList(this.components);
			this.m_ctrlFinishPage = new Divelements.WizardFramework.FinishPage();
			this.m_ctrlApplyValuesCheckBox = new System.Windows.Forms.CheckBox();
			this.m_ctrlResultLabel = new System.Windows.Forms.Label();
			this.m_ctrlErrorPictureBox = new System.Windows.Forms.PictureBox();
			this.m_ctrlOKPictureBox = new System.Windows.Forms.PictureBox();
			this.m_ctrlWarningPictureBox = new System.Windows.Forms.PictureBox();
			this.m_ctrlWizard.SuspendLayout();
			this.m_ctrlStartPage.SuspendLayout();
			this.m_ctrlReadingDirectionPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlPneumaticRightPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlPneumaticLeftPictureBox)).BeginInit();
			this.m_ctrlInitTypePage.SuspendLayout();
			this.m_ctrlInitGroupBox.SuspendLayout();
			this.m_ctrlValveTypePage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlLinearPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlRotaryPictureBox)).BeginInit();
			this.m_ctrlActuatorVersionPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlSingleActingPictureBox)).BeginInit();
			this.m_ctrlExpertPage.SuspendLayout();
			this.m_ctrlStuffingBoxGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlMaxCycleCounterLimitUpDown)).BeginInit();
			this.m_ctrlPinPositionPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlPinPictureBox)).BeginInit();
			this.m_ctrlNomValuesPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlRequiredNominalRageUpDown)).BeginInit();
			this.m_ctrlFailSafePage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrl3730FailSafePictureBox)).BeginInit();
			this.m_ctrlChooseSafePosGroupBox.SuspendLayout();
			this.m_ctrlVolumeRestrictionPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlQPictureBox)).BeginInit();
			this.m_ctrlPressureLimitPage.SuspendLayout();
			this.m_ctrlSummaryPage.SuspendLayout();
			this.m_ctrlInitPage.SuspendLayout();
			this.m_ctrlFinishPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlErrorPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlOKPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlWarningPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// m_ctrlWizard
			// 
			this.m_ctrlWizard.BannerImage = ((System.Drawing.Image)(resources.GetObject("m_ctrlWizard.BannerImage")));
			this.m_ctrlWizard.CancelText = "CIBADlg.m_ctrlWizard.CancelText";
			this.m_ctrlWizard.Controls.Add(this.m_ctrlStartPage);
			this.m_ctrlWizard.Controls.Add(this.m_ctrlFailSafePage);
			this.m_ctrlWizard.Controls.Add(this.m_ctrlVolumeRestrictionPage);
			this.m_ctrlWizard.Controls.Add(this.m_ctrlInitTypePage);
			this.m_ctrlWizard.Controls.Add(this.m_ctrlFinishPage);
			this.m_ctrlWizard.Controls.Add(this.m_ctrlPinPositionPage);
			this.m_ctrlWizard.Controls.Add(this.m_ctrlActuatorVersionPage);
			this.m_ctrlWizard.Controls.Add(this.m_ctrlExpertPage);
			this.m_ctrlWizard.Controls.Add(this.m_ctrlReadingDirectionPage);
			this.m_ctrlWizard.Controls.Add(this.m_ctrlValveTypePage);
			this.m_ctrlWizard.Controls.Add(this.m_ctrlNomValuesPage);
			this.m_ctrlWizard.Controls.Add(this.m_ctrlPressureLimitPage);
			this.m_ctrlWizard.Controls.Add(this.m_ctrlSummaryPage);
			this.m_ctrlWizard.Controls.Add(this.m_ctrlInitPage);
			this.m_ctrlWizard.FinishText = "CIBADlg.m_ctrlWizard.FinishText";
			this.m_ctrlWizard.Location = new System.Drawing.Point(0, 0);
			this.m_ctrlWizard.MarginImage = ((System.Drawing.Image)(resources.GetObject("m_ctrlWizard.MarginImage")));
			this.m_ctrlWizard.Name = "m_ctrlWizard";
			this.m_ctrlWizard.NextText = "CIBADlg.m_ctrlWizard.NextText";
			this.m_ctrlWizard.OwnerForm = this;
			this.m_ctrlWizard.PreviousText = "CIBADlg.m_ctrlWizard.PreviousText";
			this.m_ctrlWizard.Size = new System.Drawing.Size(621, 431);
			this.m_ctrlWizard.TabIndex = 0;
			this.m_ctrlWizard.Cancel += new System.EventHandler(this.m_ctrlWizard_Cancel);
			// 
			// m_ctrlStartPage
			// 
			this.m_ctrlStartPage.BackColor = System.Drawing.Color.White;
			this.m_ctrlStartPage.Controls.Add(this.m_ctrlResetLabel);
			this.m_ctrlStartPage.Controls.Add(this.m_ctrlResetButton);
			this.m_ctrlStartPage.IntroductionText = "CIBADlg.m_ctrlStartPage.IntroductionText";
			this.m_ctrlStartPage.Location = new System.Drawing.Point(38, 92);
			this.m_ctrlStartPage.Name = "m_ctrlStartPage";
			this.m_ctrlStartPage.NextPage = this.m_ctrlReadingDirectionPage;
			this.m_ctrlStartPage.ProceedText = "CIBADlg.m_ctrlStartPage.ProceedText";
			this.m_ctrlStartPage.Size = new System.Drawing.Size(561, 269);
			this.m_ctrlStartPage.TabIndex = 1003;
			this.m_ctrlStartPage.Text = "CIBADlg.m_ctrlStartPage.Text";
			this.m_ctrlStartPage.VisibleChanged += new System.EventHandler(this.m_ctrlStartPage_VisibleChanged);
			this.m_ctrlStartPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.m_ctrlStartPage_BeforeMoveNext);
			// 
			// m_ctrlResetLabel
			// 
			this.m_ctrlResetLabel.Location = new System.Drawing.Point(3, 93);
			this.m_ctrlResetLabel.Name = "m_ctrlResetLabel";
			this.m_ctrlResetLabel.Size = new System.Drawing.Size(415, 76);
			this.m_ctrlResetLabel.TabIndex = 2;
			this.m_ctrlResetLabel.Text = "CIBADlg.m_ctrlResetLabel.Text";
			// 
			// m_ctrlResetButton
			// 
			this.m_ctrlResetButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlResetButton.Location = new System.Drawing.Point(142, 172);
			this.m_ctrlResetButton.Name = "m_ctrlResetButton";
			this.m_ctrlResetButton.Size = new System.Drawing.Size(100, 25);
			this.m_ctrlResetButton.TabIndex = 1;
			this.m_ctrlResetButton.Text = "CIBADlg.m_ctrlResetButton.Text";
			this.m_ctrlResetButton.Click += new System.EventHandler(this.m_ctrlResetButton_Click);
			// 
			// m_ctrlReadingDirectionPage
			// 
			this.m_ctrlReadingDirectionPage.BackColor = System.Drawing.Color.White;
			this.m_ctrlReadingDirectionPage.Controls.Add(this.m_ctrlPneumaticRightRadioButton);
			this.m_ctrlReadingDirectionPage.Controls.Add(this.m_ctrlPneumaticLeftRadioButton);
			this.m_ctrlReadingDirectionPage.Controls.Add(this.m_ctrlPneumaticRightPictureBox);
			this.m_ctrlReadingDirectionPage.Controls.Add(this.m_ctrlPneumaticLeftPictureBox);
			this.m_ctrlReadingDirectionPage.Description = "CIBADlg.m_ctrlReadingDirectionPage.Description";
			this.m_ctrlReadingDirectionPage.Location = new System.Drawing.Point(11, 71);
			this.m_ctrlReadingDirectionPage.Name = "m_ctrlReadingDirectionPage";
			this.m_ctrlReadingDirectionPage.NextPage = this.m_ctrlInitTypePage;
			this.m_ctrlReadingDirectionPage.PreviousPage = this.m_ctrlStartPage;
			this.m_ctrlReadingDirectionPage.ProceedText = "CIBADlg.m_ctrlReadingDirectionPage.ProceedText";
			this.m_ctrlReadingDirectionPage.Size = new System.Drawing.Size(599, 302);
			this.m_ctrlReadingDirectionPage.TabIndex = 1006;
			this.m_ctrlReadingDirectionPage.Text = "CIBADlg.m_ctrlReadingDirectionPage.Text";
			this.m_ctrlReadingDirectionPage.VisibleChanged += new System.EventHandler(this.m_ctrlReadingDirectionPage_VisibleChanged);
			this.m_ctrlReadingDirectionPage.BeforeDisplay += new System.EventHandler(this.m_ctrlReadingDirectionPage_BeforeDisplay);
			// 
			// m_ctrlPneumaticRightRadioButton
			// 
			this.m_ctrlPneumaticRightRadioButton.Checked = true;
			this.m_ctrlPneumaticRightRadioButton.Enabled = false;
			this.m_ctrlPneumaticRightRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlPneumaticRightRadioButton.Location = new System.Drawing.Point(94, 155);
			this.m_ctrlPneumaticRightRadioButton.Name = "m_ctrlPneumaticRightRadioButton";
			this.m_ctrlPneumaticRightRadioButton.Size = new System.Drawing.Size(170, 30);
			this.m_ctrlPneumaticRightRadioButton.TabIndex = 4;
			this.m_ctrlPneumaticRightRadioButton.TabStop = true;
			this.m_ctrlPneumaticRightRadioButton.Text = "CIBADlg.m_ctrlPneumaticRightRadioButton.Text";
			this.m_ctrlPneumaticRightRadioButton.CheckedChanged += new System.EventHandler(this.m_ctrlPneumaticRightRadioButton_CheckedChanged);
			// 
			// m_ctrlPneumaticLeftRadioButton
			// 
			this.m_ctrlPneumaticLeftRadioButton.Enabled = false;
			this.m_ctrlPneumaticLeftRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlPneumaticLeftRadioButton.Location = new System.Drawing.Point(307, 155);
			this.m_ctrlPneumaticLeftRadioButton.Name = "m_ctrlPneumaticLeftRadioButton";
			this.m_ctrlPneumaticLeftRadioButton.Size = new System.Drawing.Size(170, 30);
			this.m_ctrlPneumaticLeftRadioButton.TabIndex = 5;
			this.m_ctrlPneumaticLeftRadioButton.Text = "CIBADlg.m_ctrlPneumaticLeftRadioButton.Text";
			// 
			// m_ctrlPneumaticRightPictureBox
			// 
			this.m_ctrlPneumaticRightPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_ctrlPneumaticRightPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlPneumaticRightPictureBox.Image")));
			this.m_ctrlPneumaticRightPictureBox.Location = new System.Drawing.Point(94, 82);
			this.m_ctrlPneumaticRightPictureBox.Name = "m_ctrlPneumaticRightPictureBox";
			this.m_ctrlPneumaticRightPictureBox.Size = new System.Drawing.Size(152, 66);
			this.m_ctrlPneumaticRightPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.m_ctrlPneumaticRightPictureBox.TabIndex = 2;
			this.m_ctrlPneumaticRightPictureBox.TabStop = false;
			// 
			// m_ctrlPneumaticLeftPictureBox
			// 
			this.m_ctrlPneumaticLeftPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_ctrlPneumaticLeftPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlPneumaticLeftPictureBox.Image")));
			this.m_ctrlPneumaticLeftPictureBox.Location = new System.Drawing.Point(307, 82);
			this.m_ctrlPneumaticLeftPictureBox.Name = "m_ctrlPneumaticLeftPictureBox";
			this.m_ctrlPneumaticLeftPictureBox.Size = new System.Drawing.Size(152, 66);
			this.m_ctrlPneumaticLeftPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.m_ctrlPneumaticLeftPictureBox.TabIndex = 3;
			this.m_ctrlPneumaticLeftPictureBox.TabStop = false;
			// 
			// m_ctrlInitTypePage
			// 
			this.m_ctrlInitTypePage.BackColor = System.Drawing.Color.White;
			this.m_ctrlInitTypePage.Controls.Add(this.m_ctrlInitGroupBox);
			this.m_ctrlInitTypePage.Controls.Add(this.m_ctrlStepLabel);
			this.m_ctrlInitTypePage.Description = "CIBADlg.m_ctrlInitTypePage.Description";
			this.m_ctrlInitTypePage.Location = new System.Drawing.Point(11, 71);
			this.m_ctrlInitTypePage.Name = "m_ctrlInitTypePage";
			this.m_ctrlInitTypePage.NextPage = this.m_ctrlValveTypePage;
			this.m_ctrlInitTypePage.PreviousPage = this.m_ctrlReadingDirectionPage;
			this.m_ctrlInitTypePage.ProceedText = "CIBADlg.m_ctrlInitTypePage.ProceedText";
			this.m_ctrlInitTypePage.Size = new System.Drawing.Size(599, 302);
			this.m_ctrlInitTypePage.TabIndex = 1004;
			this.m_ctrlInitTypePage.Text = "CIBADlg.m_ctrlInitTypePage.Text";
			this.m_ctrlInitTypePage.VisibleChanged += new System.EventHandler(this.m_ctrlInitTypePage_VisibleChanged);
			this.m_ctrlInitTypePage.BeforeDisplay += new System.EventHandler(this.m_ctrlInitTypePage_BeforeDisplay);
			// 
			// m_ctrlInitGroupBox
			// 
			this.m_ctrlInitGroupBox.Controls.Add(this.m_ctrlNomInitInfoLabel);
			this.m_ctrlInitGroupBox.Controls.Add(this.m_ctrlMaxInitInfoLabel);
			this.m_ctrlInitGroupBox.Controls.Add(this.m_ctrlMaxInitRatioButton);
			this.m_ctrlInitGroupBox.Controls.Add(this.m_ctrlNomInitRatioButton);
			this.m_ctrlInitGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlInitGroupBox.Location = new System.Drawing.Point(27, 50);
			this.m_ctrlInitGroupBox.Name = "m_ctrlInitGroupBox";
			this.m_ctrlInitGroupBox.Size = new System.Drawing.Size(518, 166);
			this.m_ctrlInitGroupBox.TabIndex = 3;
			this.m_ctrlInitGroupBox.TabStop = false;
			this.m_ctrlInitGroupBox.Text = "CIBADlg.m_ctrlInitGroupBox.Text";
			// 
			// m_ctrlNomInitInfoLabel
			// 
			this.m_ctrlNomInitInfoLabel.Location = new System.Drawing.Point(27, 117);
			this.m_ctrlNomInitInfoLabel.Name = "m_ctrlNomInitInfoLabel";
			this.m_ctrlNomInitInfoLabel.Size = new System.Drawing.Size(480, 36);
			this.m_ctrlNomInitInfoLabel.TabIndex = 8;
			this.m_ctrlNomInitInfoLabel.Text = "CIBADlg.m_ctrlNomInitInfoLabel.Text";
			// 
			// m_ctrlMaxInitInfoLabel
			// 
			this.m_ctrlMaxInitInfoLabel.Location = new System.Drawing.Point(27, 51);
			this.m_ctrlMaxInitInfoLabel.Name = "m_ctrlMaxInitInfoLabel";
			this.m_ctrlMaxInitInfoLabel.Size = new System.Drawing.Size(480, 36);
			this.m_ctrlMaxInitInfoLabel.TabIndex = 7;
			this.m_ctrlMaxInitInfoLabel.Text = "CIBADlg.m_ctrlMaxInitInfoLabel.Text";
			// 
			// m_ctrlMaxInitRatioButton
			// 
			this.m_ctrlMaxInitRatioButton.Checked = true;
			this.m_ctrlMaxInitRatioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlMaxInitRatioButton.Location = new System.Drawing.Point(14, 24);
			this.m_ctrlMaxInitRatioButton.Name = "m_ctrlMaxInitRatioButton";
			this.m_ctrlMaxInitRatioButton.Size = new System.Drawing.Size(493, 24);
			this.m_ctrlMaxInitRatioButton.TabIndex = 5;
			this.m_ctrlMaxInitRatioButton.TabStop = true;
			this.m_ctrlMaxInitRatioButton.Text = "CIBADlg.m_ctrlMaxInitRatioButton.Text";
			// 
			// m_ctrlNomInitRatioButton
			// 
			this.m_ctrlNomInitRatioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlNomInitRatioButton.Location = new System.Drawing.Point(14, 90);
			this.m_ctrlNomInitRatioButton.Name = "m_ctrlNomInitRatioButton";
			this.m_ctrlNomInitRatioButton.Size = new System.Drawing.Size(493, 24);
			this.m_ctrlNomInitRatioButton.TabIndex = 6;
			this.m_ctrlNomInitRatioButton.Text = "CIBADlg.m_ctrlNomInitRatioButton.Text";
			this.m_ctrlNomInitRatioButton.CheckedChanged += new System.EventHandler(this.m_ctrlNomInitRatioButton_CheckedChanged);
			// 
			// m_ctrlStepLabel
			// 
			this.m_ctrlStepLabel.ForeColor = System.Drawing.SystemColors.GrayText;
			this.m_ctrlStepLabel.Location = new System.Drawing.Point(396, 254);
			this.m_ctrlStepLabel.Name = "m_ctrlStepLabel";
			this.m_ctrlStepLabel.Size = new System.Drawing.Size(162, 15);
			this.m_ctrlStepLabel.TabIndex = 1;
			this.m_ctrlStepLabel.Text = "CIBADlg.m_ctrlStepLabel.Text";
			this.m_ctrlStepLabel.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// m_ctrlValveTypePage
			// 
			this.m_ctrlValveTypePage.BackColor = System.Drawing.Color.White;
			this.m_ctrlValveTypePage.Controls.Add(this.m_ctrlLinearRadioButton);
			this.m_ctrlValveTypePage.Controls.Add(this.m_ctrlRotaryRadioButton);
			this.m_ctrlValveTypePage.Controls.Add(this.m_ctrlLinearPictureBox);
			this.m_ctrlValveTypePage.Controls.Add(this.m_ctrlRotaryPictureBox);
			this.m_ctrlValveTypePage.Description = "CIBADlg.m_ctrlValveTypePage.Description";
			this.m_ctrlValveTypePage.Location = new System.Drawing.Point(11, 71);
			this.m_ctrlValveTypePage.Name = "m_ctrlValveTypePage";
			this.m_ctrlValveTypePage.NextPage = this.m_ctrlActuatorVersionPage;
			this.m_ctrlValveTypePage.PreviousPage = this.m_ctrlInitTypePage;
			this.m_ctrlValveTypePage.ProceedText = "CIBADlg.m_ctrlValveTypePage.ProceedText";
			this.m_ctrlValveTypePage.Size = new System.Drawing.Size(599, 302);
			this.m_ctrlValveTypePage.TabIndex = 1007;
			this.m_ctrlValveTypePage.Text = "CIBADlg.m_ctrlValveTypePage.Text";
			this.m_ctrlValveTypePage.VisibleChanged += new System.EventHandler(this.m_ctrlValveTypePage_VisibleChanged);
			this.m_ctrlValveTypePage.BeforeDisplay += new System.EventHandler(this.m_ctrlValveTypePage_BeforeDisplay);
			// 
			// m_ctrlLinearRadioButton
			// 
			this.m_ctrlLinearRadioButton.Checked = true;
			this.m_ctrlLinearRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlLinearRadioButton.Location = new System.Drawing.Point(103, 193);
			this.m_ctrlLinearRadioButton.Name = "m_ctrlLinearRadioButton";
			this.m_ctrlLinearRadioButton.Size = new System.Drawing.Size(158, 24);
			this.m_ctrlLinearRadioButton.TabIndex = 4;
			this.m_ctrlLinearRadioButton.TabStop = true;
			this.m_ctrlLinearRadioButton.Text = "CIBADlg.m_ctrlLinearRadioButton.Text";
			// 
			// m_ctrlRotaryRadioButton
			// 
			this.m_ctrlRotaryRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlRotaryRadioButton.Location = new System.Drawing.Point(316, 193);
			this.m_ctrlRotaryRadioButton.Name = "m_ctrlRotaryRadioButton";
			this.m_ctrlRotaryRadioButton.Size = new System.Drawing.Size(152, 24);
			this.m_ctrlRotaryRadioButton.TabIndex = 5;
			this.m_ctrlRotaryRadioButton.Text = "CIBADlg.m_ctrlRotaryRadioButton.Text";
			// 
			// m_ctrlLinearPictureBox
			// 
			this.m_ctrlLinearPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_ctrlLinearPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlLinearPictureBox.Image")));
			this.m_ctrlLinearPictureBox.Location = new System.Drawing.Point(103, 51);
			this.m_ctrlLinearPictureBox.Name = "m_ctrlLinearPictureBox";
			this.m_ctrlLinearPictureBox.Size = new System.Drawing.Size(158, 142);
			this.m_ctrlLinearPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.m_ctrlLinearPictureBox.TabIndex = 2;
			this.m_ctrlLinearPictureBox.TabStop = false;
			// 
			// m_ctrlRotaryPictureBox
			// 
			this.m_ctrlRotaryPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_ctrlRotaryPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlRotaryPictureBox.Image")));
			this.m_ctrlRotaryPictureBox.Location = new System.Drawing.Point(316, 51);
			this.m_ctrlRotaryPictureBox.Name = "m_ctrlRotaryPictureBox";
			this.m_ctrlRotaryPictureBox.Size = new System.Drawing.Size(152, 142);
			this.m_ctrlRotaryPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.m_ctrlRotaryPictureBox.TabIndex = 3;
			this.m_ctrlRotaryPictureBox.TabStop = false;
			// 
			// m_ctrlActuatorVersionPage
			// 
			this.m_ctrlActuatorVersionPage.BackColor = System.Drawing.Color.White;
			this.m_ctrlActuatorVersionPage.Controls.Add(this.m_ctrlDoubleActionNoExpertInfoLabel);
			this.m_ctrlActuatorVersionPage.Controls.Add(this.m_ctrlDoubleActingRadioButton);
			this.m_ctrlActuatorVersionPage.Controls.Add(this.m_ctrlSingleActingRadioButton);
			this.m_ctrlActuatorVersionPage.Controls.Add(this.m_ctrlSingleActingPictureBox);
			this.m_ctrlActuatorVersionPage.Description = "CIBADlg.m_ctrlActuatorVersionPage.Description";
			this.m_ctrlActuatorVersionPage.Location = new System.Drawing.Point(11, 71);
			this.m_ctrlActuatorVersionPage.Name = "m_ctrlActuatorVersionPage";
			this.m_ctrlActuatorVersionPage.NextPage = this.m_ctrlExpertPage;
			this.m_ctrlActuatorVersionPage.PreviousPage = this.m_ctrlValveTypePage;
			this.m_ctrlActuatorVersionPage.ProceedText = "CIBADlg.m_ctrlActuatorVersionPage.ProceedText";
			this.m_ctrlActuatorVersionPage.Size = new System.Drawing.Size(599, 302);
			this.m_ctrlActuatorVersionPage.TabIndex = 1008;
			this.m_ctrlActuatorVersionPage.Text = "CIBADlg.m_ctrlActuatorVersionPage.Text";
			this.m_ctrlActuatorVersionPage.VisibleChanged += new System.EventHandler(this.m_ctrlActuatorVersionPage_VisibleChanged);
			this.m_ctrlActuatorVersionPage.BeforeDisplay += new System.EventHandler(this.m_ctrlActuatorVersionPage_BeforeDisplay);
			// 
			// m_ctrlDoubleActionNoExpertInfoLabel
			// 
			this.m_ctrlDoubleActionNoExpertInfoLabel.Location = new System.Drawing.Point(264, 159);
			this.m_ctrlDoubleActionNoExpertInfoLabel.Name = "m_ctrlDoubleActionNoExpertInfoLabel";
			this.m_ctrlDoubleActionNoExpertInfoLabel.Size = new System.Drawing.Size(265, 80);
			this.m_ctrlDoubleActionNoExpertInfoLabel.TabIndex = 8;
			this.m_ctrlDoubleActionNoExpertInfoLabel.Text = "CIBADlg.m_ctrlDoubleActionNoExpertInfoLabel.Text";
			this.m_ctrlDoubleActionNoExpertInfoLabel.Visible = false;
			// 
			// m_ctrlDoubleActingRadioButton
			// 
			this.m_ctrlDoubleActingRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlDoubleActingRadioButton.Location = new System.Drawing.Point(264, 132);
			this.m_ctrlDoubleActingRadioButton.Name = "m_ctrlDoubleActingRadioButton";
			this.m_ctrlDoubleActingRadioButton.Size = new System.Drawing.Size(255, 24);
			this.m_ctrlDoubleActingRadioButton.TabIndex = 4;
			this.m_ctrlDoubleActingRadioButton.Text = "CIBADlg.m_ctrlDoubleActingRadioButton.Text";
			this.m_ctrlDoubleActingRadioButton.CheckedChanged += new System.EventHandler(this.m_ctrlDoubleActingRadioButton_CheckedChanged);
			// 
			// m_ctrlSingleActingRadioButton
			// 
			this.m_ctrlSingleActingRadioButton.Checked = true;
			this.m_ctrlSingleActingRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlSingleActingRadioButton.Location = new System.Drawing.Point(264, 107);
			this.m_ctrlSingleActingRadioButton.Name = "m_ctrlSingleActingRadioButton";
			this.m_ctrlSingleActingRadioButton.Size = new System.Drawing.Size(255, 24);
			this.m_ctrlSingleActingRadioButton.TabIndex = 3;
			this.m_ctrlSingleActingRadioButton.TabStop = true;
			this.m_ctrlSingleActingRadioButton.Text = "CIBADlg.m_ctrlSingleActingRadioButton.Text";
			// 
			// m_ctrlSingleActingPictureBox
			// 
			this.m_ctrlSingleActingPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_ctrlSingleActingPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlSingleActingPictureBox.Image")));
			this.m_ctrlSingleActingPictureBox.Location = new System.Drawing.Point(106, 82);
			this.m_ctrlSingleActingPictureBox.Name = "m_ctrlSingleActingPictureBox";
			this.m_ctrlSingleActingPictureBox.Size = new System.Drawing.Size(152, 102);
			this.m_ctrlSingleActingPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.m_ctrlSingleActingPictureBox.TabIndex = 2;
			this.m_ctrlSingleActingPictureBox.TabStop = false;
			// 
			// m_ctrlExpertPage
			// 
			this.m_ctrlExpertPage.BackColor = System.Drawing.Color.White;
			this.m_ctrlExpertPage.Controls.Add(this.m_ctrlStuffingBoxGroupBox);
			this.m_ctrlExpertPage.Controls.Add(this.m_ctrlBoosterCheckBox);
			this.m_ctrlExpertPage.Controls.Add(this.m_ctrlExpertRefTestCheckBox);
			this.m_ctrlExpertPage.Description = "CIBADlg.m_ctrlExpertPage.Description";
			this.m_ctrlExpertPage.Location = new System.Drawing.Point(11, 71);
			this.m_ctrlExpertPage.Name = "m_ctrlExpertPage";
			this.m_ctrlExpertPage.NextPage = this.m_ctrlPinPositionPage;
			this.m_ctrlExpertPage.PreviousPage = this.m_ctrlActuatorVersionPage;
			this.m_ctrlExpertPage.ProceedText = "CIBADlg.m_ctrlExpertPage.ProceedText";
			this.m_ctrlExpertPage.Size = new System.Drawing.Size(599, 302);
			this.m_ctrlExpertPage.TabIndex = 1016;
			this.m_ctrlExpertPage.Text = "CIBADlg.m_ctrlExpertPage.Text";
			this.m_ctrlExpertPage.VisibleChanged += new System.EventHandler(this.m_ctrlExpertPage_VisibleChanged);
			this.m_ctrlExpertPage.BeforeDisplay += new System.EventHandler(this.m_ctrlExpertPage_BeforeDisplay);
			// 
			// m_ctrlStuffingBoxGroupBox
			// 
			this.m_ctrlStuffingBoxGroupBox.Controls.Add(this.m_ctrlOtherStuffingBoxRadioButton);
			this.m_ctrlStuffingBoxGroupBox.Controls.Add(this.m_ctrlMaxCycleCounterLimitUpDown);
			this.m_ctrlStuffingBoxGroupBox.Controls.Add(this.m_ctrlBellowsSealStuffingBoxRadioButton);
			this.m_ctrlStuffingBoxGroupBox.Controls.Add(this.m_ctrlAdjustablePackingStuffingBoxRadioButton);
			this.m_ctrlStuffingBoxGroupBox.Controls.Add(this.m_ctrlSelfAdjustingStuffingBoxRadioButton);
			this.m_ctrlStuffingBoxGroupBox.Location = new System.Drawing.Point(26, 80);
			this.m_ctrlStuffingBoxGroupBox.Name = "m_ctrlStuffingBoxGroupBox";
			this.m_ctrlStuffingBoxGroupBox.Size = new System.Drawing.Size(420, 155);
			this.m_ctrlStuffingBoxGroupBox.TabIndex = 8;
			this.m_ctrlStuffingBoxGroupBox.TabStop = false;
			this.m_ctrlStuffingBoxGroupBox.Text = "CIBADlg.m_ctrlStuffingBoxGroupBox.Text";
			// 
			// m_ctrlOtherStuffingBoxRadioButton
			// 
			this.m_ctrlOtherStuffingBoxRadioButton.Location = new System.Drawing.Point(7, 101);
			this.m_ctrlOtherStuffingBoxRadioButton.Name = "m_ctrlOtherStuffingBoxRadioButton";
			this.m_ctrlOtherStuffingBoxRadioButton.Size = new System.Drawing.Size(407, 22);
			this.m_ctrlOtherStuffingBoxRadioButton.TabIndex = 4;
			this.m_ctrlOtherStuffingBoxRadioButton.Text = "CIBADlg.m_ctrlOtherStuffingBoxRadioButton.Text";
			this.m_ctrlOtherStuffingBoxRadioButton.UseVisualStyleBackColor = true;
			this.m_ctrlOtherStuffingBoxRadioButton.CheckedChanged += new System.EventHandler(this.m_ctrlOtherStuffingBoxRadioButton_CheckedChanged);
			// 
			// m_ctrlMaxCycleCounterLimitUpDown
			// 
			this.m_ctrlMaxCycleCounterLimitUpDown.Enabled = false;
			this.m_ctrlMaxCycleCounterLimitUpDown.Increment = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.m_ctrlMaxCycleCounterLimitUpDown.Location = new System.Drawing.Point(25, 129);
			this.m_ctrlMaxCycleCounterLimitUpDown.Maximum = new decimal(new int[] {
			1000000000,
			0,
			0,
			0});
			this.m_ctrlMaxCycleCounterLimitUpDown.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.m_ctrlMaxCycleCounterLimitUpDown.Name = "m_ctrlMaxCycleCounterLimitUpDown";
			this.m_ctrlMaxCycleCounterLimitUpDown.Size = new System.Drawing.Size(123, 20);
			this.m_ctrlMaxCycleCounterLimitUpDown.TabIndex = 3;
			this.m_ctrlMaxCycleCounterLimitUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.m_ctrlMaxCycleCounterLimitUpDown.ThousandsSeparator = true;
			this.m_ctrlMaxCycleCounterLimitUpDown.Value = new decimal(new int[] {
			1000000,
			0,
			0,
			0});
			// 
			// m_ctrlBellowsSealStuffingBoxRadioButton
			// 
			this.m_ctrlBellowsSealStuffingBoxRadioButton.Location = new System.Drawing.Point(7, 78);
			this.m_ctrlBellowsSealStuffingBoxRadioButton.Name = "m_ctrlBellowsSealStuffingBoxRadioButton";
			this.m_ctrlBellowsSealStuffingBoxRadioButton.Size = new System.Drawing.Size(407, 17);
			this.m_ctrlBellowsSealStuffingBoxRadioButton.TabIndex = 2;
			this.m_ctrlBellowsSealStuffingBoxRadioButton.Text = "CIBADlg.m_ctrlBellowsSealStuffingBoxRadioButton.Text";
			this.m_ctrlBellowsSealStuffingBoxRadioButton.UseVisualStyleBackColor = true;
			// 
			// m_ctrlAdjustablePackingStuffingBoxRadioButton
			// 
			this.m_ctrlAdjustablePackingStuffingBoxRadioButton.Location = new System.Drawing.Point(7, 54);
			this.m_ctrlAdjustablePackingStuffingBoxRadioButton.Name = "m_ctrlAdjustablePackingStuffingBoxRadioButton";
			this.m_ctrlAdjustablePackingStuffingBoxRadioButton.Size = new System.Drawing.Size(407, 17);
			this.m_ctrlAdjustablePackingStuffingBoxRadioButton.TabIndex = 1;
			this.m_ctrlAdjustablePackingStuffingBoxRadioButton.Text = "CIBADlg.m_ctrlAdjustablePackingStuffingBoxRadioButton.Text";
			this.m_ctrlAdjustablePackingStuffingBoxRadioButton.UseVisualStyleBackColor = true;
			// 
			// m_ctrlSelfAdjustingStuffingBoxRadioButton
			// 
			this.m_ctrlSelfAdjustingStuffingBoxRadioButton.Checked = true;
			this.m_ctrlSelfAdjustingStuffingBoxRadioButton.Location = new System.Drawing.Point(7, 30);
			this.m_ctrlSelfAdjustingStuffingBoxRadioButton.Name = "m_ctrlSelfAdjustingStuffingBoxRadioButton";
			this.m_ctrlSelfAdjustingStuffingBoxRadioButton.Size = new System.Drawing.Size(407, 17);
			this.m_ctrlSelfAdjustingStuffingBoxRadioButton.TabIndex = 0;
			this.m_ctrlSelfAdjustingStuffingBoxRadioButton.TabStop = true;
			this.m_ctrlSelfAdjustingStuffingBoxRadioButton.Text = "CIBADlg.m_ctrlSelfAdjustingStuffingBoxRadioButton.Text";
			this.m_ctrlSelfAdjustingStuffingBoxRadioButton.UseVisualStyleBackColor = true;
			// 
			// m_ctrlBoosterCheckBox
			// 
			this.m_ctrlBoosterCheckBox.Enabled = false;
			this.m_ctrlBoosterCheckBox.Location = new System.Drawing.Point(51, 24);
			this.m_ctrlBoosterCheckBox.Name = "m_ctrlBoosterCheckBox";
			this.m_ctrlBoosterCheckBox.Size = new System.Drawing.Size(507, 50);
			this.m_ctrlBoosterCheckBox.TabIndex = 6;
			this.m_ctrlBoosterCheckBox.Text = "CIBADlg.m_ctrlBoosterCheckBox.Text";
			this.m_ctrlBoosterCheckBox.UseVisualStyleBackColor = true;
			// 
			// m_ctrlExpertRefTestCheckBox
			// 
			this.m_ctrlExpertRefTestCheckBox.Location = new System.Drawing.Point(26, 6);
			this.m_ctrlExpertRefTestCheckBox.Name = "m_ctrlExpertRefTestCheckBox";
			this.m_ctrlExpertRefTestCheckBox.Size = new System.Drawing.Size(518, 24);
			this.m_ctrlExpertRefTestCheckBox.TabIndex = 5;
			this.m_ctrlExpertRefTestCheckBox.Text = "CIBADlg.m_ctrlExpertRefTestCheckBox.Text";
			this.m_ctrlExpertRefTestCheckBox.UseVisualStyleBackColor = true;
			this.m_ctrlExpertRefTestCheckBox.CheckedChanged += new System.EventHandler(this.m_ctrlExpertRefTestCheckBox_CheckedChanged);
			// 
			// m_ctrlPinPositionPage
			// 
			this.m_ctrlPinPositionPage.BackColor = System.Drawing.Color.White;
			this.m_ctrlPinPositionPage.Controls.Add(this.m_ctrlPinPosInfoTextBox);
			this.m_ctrlPinPositionPage.Controls.Add(this.m_ctrlPinMMRadioButton);
			this.m_ctrlPinPositionPage.Controls.Add(this.m_ctrlNoPinRadioButton);
			this.m_ctrlPinPositionPage.Controls.Add(this.m_ctrlPinGradRadioButton);
			this.m_ctrlPinPositionPage.Controls.Add(this.m_ctrlMMUpDown);
			this.m_ctrlPinPositionPage.Controls.Add(this.m_ctrlPinPictureBox);
			this.m_ctrlPinPositionPage.Description = "CIBADlg.m_ctrlPinPositionPage.Description";
			this.m_ctrlPinPositionPage.Location = new System.Drawing.Point(11, 71);
			this.m_ctrlPinPositionPage.Name = "m_ctrlPinPositionPage";
			this.m_ctrlPinPositionPage.NextPage = this.m_ctrlNomValuesPage;
			this.m_ctrlPinPositionPage.PreviousPage = this.m_ctrlExpertPage;
			this.m_ctrlPinPositionPage.ProceedText = "CIBADlg.m_ctrlPinPositionPage.ProceedText";
			this.m_ctrlPinPositionPage.Size = new System.Drawing.Size(599, 302);
			this.m_ctrlPinPositionPage.TabIndex = 1009;
			this.m_ctrlPinPositionPage.Text = "CIBADlg.m_ctrlPinPositionPage.Text";
			this.m_ctrlPinPositionPage.VisibleChanged += new System.EventHandler(this.m_ctrlPinPositionPage_VisibleChanged);
			this.m_ctrlPinPositionPage.BeforeDisplay += new System.EventHandler(this.m_ctrlPinPositionPage_BeforeDisplay);
			// 
			// m_ctrlPinPosInfoTextBox
			// 
			this.m_ctrlPinPosInfoTextBox.Location = new System.Drawing.Point(28, 102);
			this.m_ctrlPinPosInfoTextBox.Multiline = true;
			this.m_ctrlPinPosInfoTextBox.Name = "m_ctrlPinPosInfoTextBox";
			this.m_ctrlPinPosInfoTextBox.ReadOnly = true;
			this.m_ctrlPinPosInfoTextBox.Size = new System.Drawing.Size(518, 146);
			this.m_ctrlPinPosInfoTextBox.TabIndex = 13;
			this.m_ctrlPinPosInfoTextBox.Text = "CIBADlg.m_ctrlPinPosInfoTextBox.Text";
			this.m_ctrlPinPosInfoTextBox.VisibleChanged += new System.EventHandler(this.m_ctrlTextBox_VisibleChanged);
			// 
			// m_ctrlPinMMRadioButton
			// 
			this.m_ctrlPinMMRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlPinMMRadioButton.Location = new System.Drawing.Point(28, 37);
			this.m_ctrlPinMMRadioButton.Name = "m_ctrlPinMMRadioButton";
			this.m_ctrlPinMMRadioButton.Size = new System.Drawing.Size(187, 24);
			this.m_ctrlPinMMRadioButton.TabIndex = 6;
			this.m_ctrlPinMMRadioButton.Text = "CIBADlg.m_ctrlPinMMRadioButton.Text";
			this.m_ctrlPinMMRadioButton.CheckedChanged += new System.EventHandler(this.m_ctrlPinMMRadioButton_CheckedChanged);
			// 
			// m_ctrlNoPinRadioButton
			// 
			this.m_ctrlNoPinRadioButton.Checked = true;
			this.m_ctrlNoPinRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlNoPinRadioButton.Location = new System.Drawing.Point(28, 0);
			this.m_ctrlNoPinRadioButton.Name = "m_ctrlNoPinRadioButton";
			this.m_ctrlNoPinRadioButton.Size = new System.Drawing.Size(366, 33);
			this.m_ctrlNoPinRadioButton.TabIndex = 5;
			this.m_ctrlNoPinRadioButton.TabStop = true;
			this.m_ctrlNoPinRadioButton.Text = "CIBADlg.m_ctrlNoPinRadioButton.Text";
			this.m_ctrlNoPinRadioButton.CheckedChanged += new System.EventHandler(this.m_ctrlNoPinRadioButton_CheckedChanged);
			// 
			// m_ctrlPinGradRadioButton
			// 
			this.m_ctrlPinGradRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlPinGradRadioButton.Location = new System.Drawing.Point(28, 72);
			this.m_ctrlPinGradRadioButton.Name = "m_ctrlPinGradRadioButton";
			this.m_ctrlPinGradRadioButton.Size = new System.Drawing.Size(337, 24);
			this.m_ctrlPinGradRadioButton.TabIndex = 8;
			this.m_ctrlPinGradRadioButton.Text = "CIBADlg.m_ctrlPinGradRadioButton.Text";
			this.m_ctrlPinGradRadioButton.CheckedChanged += new System.EventHandler(this.m_ctrlPinGradRadioButton_CheckedChanged);
			// 
			// m_ctrlMMUpDown
			// 
			this.m_ctrlMMUpDown.BackColor = System.Drawing.SystemColors.Window;
			this.m_ctrlMMUpDown.Enabled = false;
			this.m_ctrlMMUpDown.Items.Add("200 mm");
			this.m_ctrlMMUpDown.Items.Add("100 mm");
			this.m_ctrlMMUpDown.Items.Add("70 mm");
			this.m_ctrlMMUpDown.Items.Add("50 mm");
			this.m_ctrlMMUpDown.Items.Add("35 mm");
			this.m_ctrlMMUpDown.Items.Add("25 mm");
			this.m_ctrlMMUpDown.Items.Add("17 mm");
			this.m_ctrlMMUpDown.Location = new System.Drawing.Point(221, 39);
			this.m_ctrlMMUpDown.Name = "m_ctrlMMUpDown";
			this.m_ctrlMMUpDown.ReadOnly = true;
			this.m_ctrlMMUpDown.SelectedIndex = 4;
			this.m_ctrlMMUpDown.Size = new System.Drawing.Size(117, 20);
			this.m_ctrlMMUpDown.TabIndex = 7;
			this.m_ctrlMMUpDown.Text = "35 mm";
			this.m_ctrlMMUpDown.SelectedItemChanged += new System.EventHandler(this.m_ctrlMMUpDown_SelectedItemChanged);
			// 
			// m_ctrlPinPictureBox
			// 
			this.m_ctrlPinPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_ctrlPinPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlPinPictureBox.Image")));
			this.m_ctrlPinPictureBox.Location = new System.Drawing.Point(394, 0);
			this.m_ctrlPinPictureBox.Name = "m_ctrlPinPictureBox";
			this.m_ctrlPinPictureBox.Size = new System.Drawing.Size(152, 96);
			this.m_ctrlPinPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.m_ctrlPinPictureBox.TabIndex = 4;
			this.m_ctrlPinPictureBox.TabStop = false;
			// 
			// m_ctrlNomValuesPage
			// 
			this.m_ctrlNomValuesPage.BackColor = System.Drawing.Color.White;
			this.m_ctrlNomValuesPage.Controls.Add(this.m_ctrlRequiredNomRangeLabel);
			this.m_ctrlNomValuesPage.Controls.Add(this.m_ctrlAlreadyInitLabel);
			this.m_ctrlNomValuesPage.Controls.Add(this.m_ctrlRequiredNominalRageUpDown);
			this.m_ctrlNomValuesPage.Controls.Add(this.m_ctrlResetButton2);
			this.m_ctrlNomValuesPage.Controls.Add(this.m_ctrlNominalRangeUnitLabel);
			this.m_ctrlNomValuesPage.Description = "CIBADlg.m_ctrlNomValuesPage.Description";
			this.m_ctrlNomValuesPage.Location = new System.Drawing.Point(11, 71);
			this.m_ctrlNomValuesPage.Name = "m_ctrlNomValuesPage";
			this.m_ctrlNomValuesPage.NextPage = this.m_ctrlFailSafePage;
			this.m_ctrlNomValuesPage.PreviousPage = this.m_ctrlPinPositionPage;
			this.m_ctrlNomValuesPage.ProceedText = "CIBADlg.m_ctrlNomValuesPage.ProceedText";
			this.m_ctrlNomValuesPage.Size = new System.Drawing.Size(599, 302);
			this.m_ctrlNomValuesPage.TabIndex = 1010;
			this.m_ctrlNomValuesPage.Text = "CIBADlg.m_ctrlNomValuesPage.Text";
			this.m_ctrlNomValuesPage.VisibleChanged += new System.EventHandler(this.m_ctrlNomValuesPage_VisibleChanged);
			this.m_ctrlNomValuesPage.BeforeDisplay += new System.EventHandler(this.m_ctrlNomValuesPage_BeforeDisplay);
			// 
			// m_ctrlRequiredNomRangeLabel
			// 
			this.m_ctrlRequiredNomRangeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlRequiredNomRangeLabel.Location = new System.Drawing.Point(62, 45);
			this.m_ctrlRequiredNomRangeLabel.Name = "m_ctrlRequiredNomRangeLabel";
			this.m_ctrlRequiredNomRangeLabel.Size = new System.Drawing.Size(200, 16);
			this.m_ctrlRequiredNomRangeLabel.TabIndex = 11;
			this.m_ctrlRequiredNomRangeLabel.Text = "CIBADlg.m_ctrlRequiredNomRangeLabel.Text";
			// 
			// m_ctrlAlreadyInitLabel
			// 
			this.m_ctrlAlreadyInitLabel.Location = new System.Drawing.Point(60, 100);
			this.m_ctrlAlreadyInitLabel.Name = "m_ctrlAlreadyInitLabel";
			this.m_ctrlAlreadyInitLabel.Size = new System.Drawing.Size(474, 65);
			this.m_ctrlAlreadyInitLabel.TabIndex = 3;
			this.m_ctrlAlreadyInitLabel.Text = "CIBADlg.m_ctrlAlreadyInitLabel.Text";
			// 
			// m_ctrlRequiredNominalRageUpDown
			// 
			this.m_ctrlRequiredNominalRageUpDown.DecimalPlaces = 1;
			this.m_ctrlRequiredNominalRageUpDown.Enabled = false;
			this.m_ctrlRequiredNominalRageUpDown.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.m_ctrlRequiredNominalRageUpDown.Location = new System.Drawing.Point(62, 64);
			this.m_ctrlRequiredNominalRageUpDown.Maximum = new decimal(new int[] {
			35,
			0,
			0,
			0});
			this.m_ctrlRequiredNominalRageUpDown.Minimum = new decimal(new int[] {
			75,
			0,
			0,
			65536});
			this.m_ctrlRequiredNominalRageUpDown.Name = "m_ctrlRequiredNominalRageUpDown";
			this.m_ctrlRequiredNominalRageUpDown.Size = new System.Drawing.Size(70, 20);
			this.m_ctrlRequiredNominalRageUpDown.TabIndex = 4;
			this.m_ctrlRequiredNominalRageUpDown.Value = new decimal(new int[] {
			15,
			0,
			0,
			0});
			this.m_ctrlRequiredNominalRageUpDown.Validating += new System.ComponentModel.CancelEventHandler(this.m_ctrlRequiredNominalRageUpDown_Validating);
			// 
			// m_ctrlResetButton2
			// 
			this.m_ctrlResetButton2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlResetButton2.Location = new System.Drawing.Point(156, 178);
			this.m_ctrlResetButton2.Name = "m_ctrlResetButton2";
			this.m_ctrlResetButton2.Size = new System.Drawing.Size(100, 25);
			this.m_ctrlResetButton2.TabIndex = 1;
			this.m_ctrlResetButton2.Text = "CIBADlg.m_ctrlResetButton2.Text";
			this.m_ctrlResetButton2.Click += new System.EventHandler(this.m_ctrlResetButton_Click);
			// 
			// m_ctrlNominalRangeUnitLabel
			// 
			this.m_ctrlNominalRangeUnitLabel.Location = new System.Drawing.Point(140, 65);
			this.m_ctrlNominalRangeUnitLabel.Name = "m_ctrlNominalRangeUnitLabel";
			this.m_ctrlNominalRangeUnitLabel.Size = new System.Drawing.Size(100, 23);
			this.m_ctrlNominalRangeUnitLabel.TabIndex = 2;
			this.m_ctrlNominalRangeUnitLabel.Text = "mm";
			this.m_ctrlNominalRangeUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_ctrlFailSafePage
			// 
			this.m_ctrlFailSafePage.BackColor = System.Drawing.Color.White;
			this.m_ctrlFailSafePage.Controls.Add(this.m_ctrl3730FailSafePictureBox);
			this.m_ctrlFailSafePage.Controls.Add(this.m_ctrlSwitchSafeInfoTextBox);
			this.m_ctrlFailSafePage.Controls.Add(this.m_ctrlSoftwareSafeInfoTextBox);
			this.m_ctrlFailSafePage.Controls.Add(this.m_ctrlPossibleSafePositionsLabel2);
			this.m_ctrlFailSafePage.Controls.Add(this.m_ctrlPossibleSafePositionsLabel);
			this.m_ctrlFailSafePage.Controls.Add(this.m_ctrlCurrentFailSafeLabel2);
			this.m_ctrlFailSafePage.Controls.Add(this.m_ctrlChooseSafePosGroupBox);
			this.m_ctrlFailSafePage.Controls.Add(this.m_ctrlCurrentFailSafeLabel);
			this.m_ctrlFailSafePage.Description = "CIBADlg.m_ctrlFailSavePage.Description";
			this.m_ctrlFailSafePage.Location = new System.Drawing.Point(11, 71);
			this.m_ctrlFailSafePage.Name = "m_ctrlFailSafePage";
			this.m_ctrlFailSafePage.NextPage = this.m_ctrlVolumeRestrictionPage;
			this.m_ctrlFailSafePage.PreviousPage = this.m_ctrlNomValuesPage;
			this.m_ctrlFailSafePage.ProceedText = "CIBADlg.m_ctrlFailSavePage.ProceedText";
			this.m_ctrlFailSafePage.Size = new System.Drawing.Size(599, 302);
			this.m_ctrlFailSafePage.TabIndex = 1011;
			this.m_ctrlFailSafePage.Text = "CIBADlg.m_ctrlFailSavePage.Text";
			this.m_ctrlFailSafePage.VisibleChanged += new System.EventHandler(this.m_ctrlFailSavePage_VisibleChanged);
			this.m_ctrlFailSafePage.BeforeDisplay += new System.EventHandler(this.m_ctrlFailSavePage_BeforeDisplay);
			// 
			// m_ctrl3730FailSafePictureBox
			// 
			this.m_ctrl3730FailSafePictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_ctrl3730FailSafePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrl3730FailSafePictureBox.Image")));
			this.m_ctrl3730FailSafePictureBox.Location = new System.Drawing.Point(27, 112);
			this.m_ctrl3730FailSafePictureBox.Name = "m_ctrl3730FailSafePictureBox";
			this.m_ctrl3730FailSafePictureBox.Size = new System.Drawing.Size(202, 115);
			this.m_ctrl3730FailSafePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.m_ctrl3730FailSafePictureBox.TabIndex = 2;
			this.m_ctrl3730FailSafePictureBox.TabStop = false;
			// 
			// m_ctrlSwitchSafeInfoTextBox
			// 
			this.m_ctrlSwitchSafeInfoTextBox.Location = new System.Drawing.Point(256, 10);
			this.m_ctrlSwitchSafeInfoTextBox.Multiline = true;
			this.m_ctrlSwitchSafeInfoTextBox.Name = "m_ctrlSwitchSafeInfoTextBox";
			this.m_ctrlSwitchSafeInfoTextBox.ReadOnly = true;
			this.m_ctrlSwitchSafeInfoTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_ctrlSwitchSafeInfoTextBox.Size = new System.Drawing.Size(287, 232);
			this.m_ctrlSwitchSafeInfoTextBox.TabIndex = 12;
			this.m_ctrlSwitchSafeInfoTextBox.Text = "CIBADlg.m_ctrlSwitchSafeInfoTextBox.Text";
			this.m_ctrlSwitchSafeInfoTextBox.VisibleChanged += new System.EventHandler(this.m_ctrlTextBox_VisibleChanged);
			// 
			// m_ctrlSoftwareSafeInfoTextBox
			// 
			this.m_ctrlSoftwareSafeInfoTextBox.Location = new System.Drawing.Point(256, 10);
			this.m_ctrlSoftwareSafeInfoTextBox.Multiline = true;
			this.m_ctrlSoftwareSafeInfoTextBox.Name = "m_ctrlSoftwareSafeInfoTextBox";
			this.m_ctrlSoftwareSafeInfoTextBox.ReadOnly = true;
			this.m_ctrlSoftwareSafeInfoTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_ctrlSoftwareSafeInfoTextBox.Size = new System.Drawing.Size(287, 232);
			this.m_ctrlSoftwareSafeInfoTextBox.TabIndex = 11;
			this.m_ctrlSoftwareSafeInfoTextBox.Text = "CIBADlg.m_ctrlSoftwareSafeInfoTextBox.Text";
			this.m_ctrlSoftwareSafeInfoTextBox.VisibleChanged += new System.EventHandler(this.m_ctrlTextBox_VisibleChanged);
			// 
			// m_ctrlPossibleSafePositionsLabel2
			// 
			this.m_ctrlPossibleSafePositionsLabel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_ctrlPossibleSafePositionsLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlPossibleSafePositionsLabel2.Location = new System.Drawing.Point(28, 26);
			this.m_ctrlPossibleSafePositionsLabel2.Name = "m_ctrlPossibleSafePositionsLabel2";
			this.m_ctrlPossibleSafePositionsLabel2.Size = new System.Drawing.Size(200, 16);
			this.m_ctrlPossibleSafePositionsLabel2.TabIndex = 8;
			// 
			// m_ctrlPossibleSafePositionsLabel
			// 
			this.m_ctrlPossibleSafePositionsLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlPossibleSafePositionsLabel.Location = new System.Drawing.Point(28, 10);
			this.m_ctrlPossibleSafePositionsLabel.Name = "m_ctrlPossibleSafePositionsLabel";
			this.m_ctrlPossibleSafePositionsLabel.Size = new System.Drawing.Size(200, 16);
			this.m_ctrlPossibleSafePositionsLabel.TabIndex = 10;
			this.m_ctrlPossibleSafePositionsLabel.Text = "CIBADlg.m_ctrlPossibleSafePositionsLabel.Text";
			// 
			// m_ctrlCurrentFailSafeLabel2
			// 
			this.m_ctrlCurrentFailSafeLabel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_ctrlCurrentFailSafeLabel2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlCurrentFailSafeLabel2.Location = new System.Drawing.Point(28, 63);
			this.m_ctrlCurrentFailSafeLabel2.Name = "m_ctrlCurrentFailSafeLabel2";
			this.m_ctrlCurrentFailSafeLabel2.Size = new System.Drawing.Size(200, 16);
			this.m_ctrlCurrentFailSafeLabel2.TabIndex = 6;
			this.m_ctrlCurrentFailSafeLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_ctrlChooseSafePosGroupBox
			// 
			this.m_ctrlChooseSafePosGroupBox.Controls.Add(this.m_ctrlATCRadioButton);
			this.m_ctrlChooseSafePosGroupBox.Controls.Add(this.m_ctrlATORadioButton);
			this.m_ctrlChooseSafePosGroupBox.Location = new System.Drawing.Point(28, 82);
			this.m_ctrlChooseSafePosGroupBox.Name = "m_ctrlChooseSafePosGroupBox";
			this.m_ctrlChooseSafePosGroupBox.Size = new System.Drawing.Size(200, 105);
			this.m_ctrlChooseSafePosGroupBox.TabIndex = 3;
			this.m_ctrlChooseSafePosGroupBox.TabStop = false;
			this.m_ctrlChooseSafePosGroupBox.Text = "CIBADlg.m_ctrlChooseSafePosGroupBox.Text";
			// 
			// m_ctrlATCRadioButton
			// 
			this.m_ctrlATCRadioButton.Checked = true;
			this.m_ctrlATCRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlATCRadioButton.Location = new System.Drawing.Point(19, 36);
			this.m_ctrlATCRadioButton.Name = "m_ctrlATCRadioButton";
			this.m_ctrlATCRadioButton.Size = new System.Drawing.Size(150, 20);
			this.m_ctrlATCRadioButton.TabIndex = 7;
			this.m_ctrlATCRadioButton.TabStop = true;
			this.m_ctrlATCRadioButton.Text = "CIBADlg.m_ctrlATCRadioButton.Text";
			// 
			// m_ctrlATORadioButton
			// 
			this.m_ctrlATORadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlATORadioButton.Location = new System.Drawing.Point(19, 62);
			this.m_ctrlATORadioButton.Name = "m_ctrlATORadioButton";
			this.m_ctrlATORadioButton.Size = new System.Drawing.Size(150, 20);
			this.m_ctrlATORadioButton.TabIndex = 11;
			this.m_ctrlATORadioButton.Text = "CIBADlg.m_ctrlATORadioButton.Text";
			// 
			// m_ctrlCurrentFailSafeLabel
			// 
			this.m_ctrlCurrentFailSafeLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlCurrentFailSafeLabel.Location = new System.Drawing.Point(28, 47);
			this.m_ctrlCurrentFailSafeLabel.Name = "m_ctrlCurrentFailSafeLabel";
			this.m_ctrlCurrentFailSafeLabel.Size = new System.Drawing.Size(200, 16);
			this.m_ctrlCurrentFailSafeLabel.TabIndex = 4;
			this.m_ctrlCurrentFailSafeLabel.Text = "CIBADlg.m_ctrlCurrentFailSafeLabel.Text";
			// 
			// m_ctrlVolumeRestrictionPage
			// 
			this.m_ctrlVolumeRestrictionPage.BackColor = System.Drawing.Color.White;
			this.m_ctrlVolumeRestrictionPage.Controls.Add(this.m_ctrlQInfo30TextBox);
			this.m_ctrlVolumeRestrictionPage.Controls.Add(this.m_ctrlQPictureBox);
			this.m_ctrlVolumeRestrictionPage.Controls.Add(this.m_ctrlQInfo31TextBox);
			this.m_ctrlVolumeRestrictionPage.Description = "CIBADlg.m_ctrlVolumeRestrictionPage.Description";
			this.m_ctrlVolumeRestrictionPage.Location = new System.Drawing.Point(11, 71);
			this.m_ctrlVolumeRestrictionPage.Name = "m_ctrlVolumeRestrictionPage";
			this.m_ctrlVolumeRestrictionPage.NextPage = this.m_ctrlPressureLimitPage;
			this.m_ctrlVolumeRestrictionPage.PreviousPage = this.m_ctrlFailSafePage;
			this.m_ctrlVolumeRestrictionPage.ProceedText = "CIBADlg.m_ctrlVolumeRestrictionPage.ProceedText";
			this.m_ctrlVolumeRestrictionPage.Size = new System.Drawing.Size(599, 302);
			this.m_ctrlVolumeRestrictionPage.TabIndex = 1013;
			this.m_ctrlVolumeRestrictionPage.Text = "CIBADlg.m_ctrlVolumeRestrictionPage.Text";
			this.m_ctrlVolumeRestrictionPage.VisibleChanged += new System.EventHandler(this.m_ctrlVolumeRestrictionPage_VisibleChanged);
			this.m_ctrlVolumeRestrictionPage.BeforeDisplay += new System.EventHandler(this.m_ctrlVolumeRestrictionPage_BeforeDisplay);
			// 
			// m_ctrlQInfo30TextBox
			// 
			this.m_ctrlQInfo30TextBox.BackColor = System.Drawing.SystemColors.Control;
			this.m_ctrlQInfo30TextBox.Location = new System.Drawing.Point(276, 62);
			this.m_ctrlQInfo30TextBox.Multiline = true;
			this.m_ctrlQInfo30TextBox.Name = "m_ctrlQInfo30TextBox";
			this.m_ctrlQInfo30TextBox.ReadOnly = true;
			this.m_ctrlQInfo30TextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_ctrlQInfo30TextBox.Size = new System.Drawing.Size(213, 122);
			this.m_ctrlQInfo30TextBox.TabIndex = 2;
			this.m_ctrlQInfo30TextBox.Text = "CIBADlg.m_ctrlQInfo30TextBox.Text";
			this.m_ctrlQInfo30TextBox.VisibleChanged += new System.EventHandler(this.m_ctrlTextBox_VisibleChanged);
			// 
			// m_ctrlQPictureBox
			// 
			this.m_ctrlQPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_ctrlQPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlQPictureBox.Image")));
			this.m_ctrlQPictureBox.Location = new System.Drawing.Point(77, 62);
			this.m_ctrlQPictureBox.Name = "m_ctrlQPictureBox";
			this.m_ctrlQPictureBox.Size = new System.Drawing.Size(202, 122);
			this.m_ctrlQPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.m_ctrlQPictureBox.TabIndex = 1;
			this.m_ctrlQPictureBox.TabStop = false;
			// 
			// m_ctrlQInfo31TextBox
			// 
			this.m_ctrlQInfo31TextBox.BackColor = System.Drawing.SystemColors.Control;
			this.m_ctrlQInfo31TextBox.Location = new System.Drawing.Point(131, 62);
			this.m_ctrlQInfo31TextBox.Multiline = true;
			this.m_ctrlQInfo31TextBox.Name = "m_ctrlQInfo31TextBox";
			this.m_ctrlQInfo31TextBox.ReadOnly = true;
			this.m_ctrlQInfo31TextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_ctrlQInfo31TextBox.Size = new System.Drawing.Size(309, 142);
			this.m_ctrlQInfo31TextBox.TabIndex = 3;
			this.m_ctrlQInfo31TextBox.Text = "CIBADlg.m_ctrlQInfo31TextBox.Text";
			this.m_ctrlQInfo31TextBox.VisibleChanged += new System.EventHandler(this.m_ctrlTextBox_VisibleChanged);
			// 
			// m_ctrlPressureLimitPage
			// 
			this.m_ctrlPressureLimitPage.BackColor = System.Drawing.Color.White;
			this.m_ctrlPressureLimitPage.Controls.Add(this.m_ctrlPressureLimitComboBox);
			this.m_ctrlPressureLimitPage.Controls.Add(this.m_ctrlPressureInfoTextBox);
			this.m_ctrlPressureLimitPage.Description = "CIBADlg.m_ctrlPressureLimitPage.Description";
			this.m_ctrlPressureLimitPage.Location = new System.Drawing.Point(11, 71);
			this.m_ctrlPressureLimitPage.Name = "m_ctrlPressureLimitPage";
			this.m_ctrlPressureLimitPage.NextPage = this.m_ctrlSummaryPage;
			this.m_ctrlPressureLimitPage.PreviousPage = this.m_ctrlVolumeRestrictionPage;
			this.m_ctrlPressureLimitPage.ProceedText = "CIBADlg.m_ctrlPressureLimitPage.ProceedText";
			this.m_ctrlPressureLimitPage.Size = new System.Drawing.Size(599, 302);
			this.m_ctrlPressureLimitPage.TabIndex = 1012;
			this.m_ctrlPressureLimitPage.Text = "CIBADlg.m_ctrlPressureLimitPage.Text";
			this.m_ctrlPressureLimitPage.VisibleChanged += new System.EventHandler(this.m_ctrlPressureLimitPage_VisibleChanged);
			this.m_ctrlPressureLimitPage.BeforeDisplay += new System.EventHandler(this.m_ctrlPressureLimitPage_BeforeDisplay);
			// 
			// m_ctrlPressureLimitComboBox
			// 
			this.m_ctrlPressureLimitComboBox.Location = new System.Drawing.Point(126, 58);
			this.m_ctrlPressureLimitComboBox.Name = "m_ctrlPressureLimitComboBox";
			this.m_ctrlPressureLimitComboBox.Size = new System.Drawing.Size(319, 21);
			this.m_ctrlPressureLimitComboBox.TabIndex = 2;
			// 
			// m_ctrlPressureInfoTextBox
			// 
			this.m_ctrlPressureInfoTextBox.Location = new System.Drawing.Point(126, 85);
			this.m_ctrlPressureInfoTextBox.Multiline = true;
			this.m_ctrlPressureInfoTextBox.Name = "m_ctrlPressureInfoTextBox";
			this.m_ctrlPressureInfoTextBox.ReadOnly = true;
			this.m_ctrlPressureInfoTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.m_ctrlPressureInfoTextBox.Size = new System.Drawing.Size(319, 123);
			this.m_ctrlPressureInfoTextBox.TabIndex = 1;
			this.m_ctrlPressureInfoTextBox.Text = "CIBADlg.m_ctrlPressureInfoTextBox.Text";
			this.m_ctrlPressureInfoTextBox.VisibleChanged += new System.EventHandler(this.m_ctrlTextBox_VisibleChanged);
			// 
			// m_ctrlSummaryPage
			// 
			this.m_ctrlSummaryPage.BackColor = System.Drawing.Color.White;
			this.m_ctrlSummaryPage.Controls.Add(this.m_ctrlSummaryListView);
			this.m_ctrlSummaryPage.Description = "CIBADlg.m_ctrlSummaryPage.Description";
			this.m_ctrlSummaryPage.Location = new System.Drawing.Point(11, 71);
			this.m_ctrlSummaryPage.Name = "m_ctrlSummaryPage";
			this.m_ctrlSummaryPage.NextPage = this.m_ctrlInitPage;
			this.m_ctrlSummaryPage.PreviousPage = this.m_ctrlPressureLimitPage;
			this.m_ctrlSummaryPage.ProceedText = "CIBADlg.m_ctrlSummaryPage.ProceedText";
			this.m_ctrlSummaryPage.Size = new System.Drawing.Size(599, 302);
			this.m_ctrlSummaryPage.TabIndex = 1014;
			this.m_ctrlSummaryPage.Text = "CIBADlg.m_ctrlSummaryPage.Text";
			this.m_ctrlSummaryPage.VisibleChanged += new System.EventHandler(this.m_ctrlSummaryPage_VisibleChanged);
			this.m_ctrlSummaryPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.m_ctrlSummaryPage_BeforeMoveNext);
			this.m_ctrlSummaryPage.BeforeDisplay += new System.EventHandler(this.m_ctrlSummaryPage_BeforeDisplay);
			// 
			// m_ctrlSummaryListView
			// 
			this.m_ctrlSummaryListView.BackColor = System.Drawing.Color.White;
			this.m_ctrlSummaryListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.m_ctrlSummaryNameColumn,
			this.m_ctrlSummaryValueColumn});
			this.m_ctrlSummaryListView.ForeColor = System.Drawing.Color.Black;
			this.m_ctrlSummaryListView.FullRowSelect = true;
			this.m_ctrlSummaryListView.GridLines = true;
			this.m_ctrlSummaryListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.m_ctrlSummaryListView.Location = new System.Drawing.Point(20, 15);
			this.m_ctrlSummaryListView.MultiSelect = false;
			this.m_ctrlSummaryListView.Name = "m_ctrlSummaryListView";
			this.m_ctrlSummaryListView.Size = new System.Drawing.Size(518, 224);
			this.m_ctrlSummaryListView.TabIndex = 1;
			this.m_ctrlSummaryListView.UseCompatibleStateImageBehavior = false;
			this.m_ctrlSummaryListView.View = System.Windows.Forms.View.Details;
			this.m_ctrlSummaryListView.VisibleChanged += new System.EventHandler(this.m_ctrlSummaryListView_VisibleChanged);
			// 
			// m_ctrlSummaryNameColumn
			// 
			this.m_ctrlSummaryNameColumn.Text = "CIBADlg.m_ctrlSummaryNameColumn.Text";
			this.m_ctrlSummaryNameColumn.Width = 240;
			// 
			// m_ctrlSummaryValueColumn
			// 
			this.m_ctrlSummaryValueColumn.Text = "CIBADlg.m_ctrlSummaryValueColumn.Text";
			this.m_ctrlSummaryValueColumn.Width = 274;
			// 
			// m_ctrlInitPage
			// 
			this.m_ctrlInitPage.AllowMoveNext = false;
			this.m_ctrlInitPage.AllowMovePrevious = false;
			this.m_ctrlInitPage.BackColor = System.Drawing.Color.White;
			this.m_ctrlInitPage.Controls.Add(this.m_ctrlInitListView);
			this.m_ctrlInitPage.Description = "CIBADlg.m_ctrlInitPage.Description";
			this.m_ctrlInitPage.Location = new System.Drawing.Point(11, 71);
			this.m_ctrlInitPage.Name = "m_ctrlInitPage";
			this.m_ctrlInitPage.NextPage = this.m_ctrlFinishPage;
			this.m_ctrlInitPage.PreviousPage = this.m_ctrlSummaryPage;
			this.m_ctrlInitPage.Size = new System.Drawing.Size(599, 302);
			this.m_ctrlInitPage.TabIndex = 1015;
			this.m_ctrlInitPage.Text = "CIBADlg.m_ctrlInitPage.Text";
			this.m_ctrlInitPage.VisibleChanged += new System.EventHandler(this.m_ctrlInitPage_VisibleChanged);
			this.m_ctrlInitPage.AfterDisplay += new System.EventHandler(this.m_ctrlInitPage_AfterDisplay);
			this.m_ctrlInitPage.BeforeDisplay += new System.EventHandler(this.m_ctrlInitPage_BeforeDisplay);
			// 
			// m_ctrlInitListView
			// 
			this.m_ctrlInitListView.BackColor = System.Drawing.Color.White;
			this.m_ctrlInitListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.m_ctrlInitColumnHeader});
			this.m_ctrlInitListView.ForeColor = System.Drawing.Color.Black;
			this.m_ctrlInitListView.FullRowSelect = true;
			this.m_ctrlInitListView.GridLines = true;
			this.m_ctrlInitListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.m_ctrlInitListView.Location = new System.Drawing.Point(20, 15);
			this.m_ctrlInitListView.MultiSelect = false;
			this.m_ctrlInitListView.Name = "m_ctrlInitListView";
			this.m_ctrlInitListView.Size = new System.Drawing.Size(518, 224);
			this.m_ctrlInitListView.SmallImageList = this.m_ctrlImageList;
			this.m_ctrlInitListView.StateImageList = this.m_ctrlImageList;
			this.m_ctrlInitListView.TabIndex = 2;
			this.m_ctrlInitListView.UseCompatibleStateImageBehavior = false;
			this.m_ctrlInitListView.View = System.Windows.Forms.View.Details;
			// 
			// m_ctrlInitColumnHeader
			// 
			this.m_ctrlInitColumnHeader.Text = "CIBADlg.m_ctrlInitColumnHeader.Text";
			this.m_ctrlInitColumnHeader.Width = 514;
			// 
			// m_ctrlImageList
			// 
			this.m_ctrlImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ctrlImageList.ImageStream")));
			this.m_ctrlImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.m_ctrlImageList.Images.SetKeyName(0, "");
			this.m_ctrlImageList.Images.SetKeyName(1, "");
			this.m_ctrlImageList.Images.SetKeyName(2, "");
			this.m_ctrlImageList.Images.SetKeyName(3, "");
			this.m_ctrlImageList.Images.SetKeyName(4, "");
			this.m_ctrlImageList.Images.SetKeyName(5, "");
			this.m_ctrlImageList.Images.SetKeyName(6, "");
			this.m_ctrlImageList.Images.SetKeyName(7, "");
			// 
			// m_ctrlFinishPage
			// 
			this.m_ctrlFinishPage.AllowMovePrevious = false;
			this.m_ctrlFinishPage.BackColor = System.Drawing.SystemColors.Window;
			this.m_ctrlFinishPage.Controls.Add(this.m_ctrlApplyValuesCheckBox);
			this.m_ctrlFinishPage.Controls.Add(this.m_ctrlResultLabel);
			this.m_ctrlFinishPage.Controls.Add(this.m_ctrlErrorPictureBox);
			this.m_ctrlFinishPage.Controls.Add(this.m_ctrlOKPictureBox);
			this.m_ctrlFinishPage.Controls.Add(this.m_ctrlWarningPictureBox);
			this.m_ctrlFinishPage.FinishText = "CIBADlg.m_ctrlFinishPage.FinishText";
			this.m_ctrlFinishPage.Location = new System.Drawing.Point(175, 71);
			this.m_ctrlFinishPage.Name = "m_ctrlFinishPage";
			this.m_ctrlFinishPage.PreviousPage = this.m_ctrlInitPage;
			this.m_ctrlFinishPage.ProceedText = "CIBADlg.m_ctrlFinishPage.ProceedText";
			this.m_ctrlFinishPage.Size = new System.Drawing.Size(424, 302);
			this.m_ctrlFinishPage.TabIndex = 1005;
			this.m_ctrlFinishPage.Text = "CIBADlg.m_ctrlFinishPage.Text";
			this.m_ctrlFinishPage.VisibleChanged += new System.EventHandler(this.m_ctrlFinishPage_VisibleChanged);
			// 
			// m_ctrlApplyValuesCheckBox
			// 
			this.m_ctrlApplyValuesCheckBox.Location = new System.Drawing.Point(36, 195);
			this.m_ctrlApplyValuesCheckBox.Name = "m_ctrlApplyValuesCheckBox";
			this.m_ctrlApplyValuesCheckBox.Size = new System.Drawing.Size(358, 45);
			this.m_ctrlApplyValuesCheckBox.TabIndex = 4;
			this.m_ctrlApplyValuesCheckBox.Text = "CIBADlg.m_ctrlApplyValuesCheckBox.Text";
			// 
			// m_ctrlResultLabel
			// 
			this.m_ctrlResultLabel.Location = new System.Drawing.Point(99, 62);
			this.m_ctrlResultLabel.Name = "m_ctrlResultLabel";
			this.m_ctrlResultLabel.Size = new System.Drawing.Size(295, 130);
			this.m_ctrlResultLabel.TabIndex = 5;
			this.m_ctrlResultLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// m_ctrlErrorPictureBox
			// 
			this.m_ctrlErrorPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlErrorPictureBox.Image")));
			this.m_ctrlErrorPictureBox.Location = new System.Drawing.Point(36, 102);
			this.m_ctrlErrorPictureBox.Name = "m_ctrlErrorPictureBox";
			this.m_ctrlErrorPictureBox.Size = new System.Drawing.Size(48, 48);
			this.m_ctrlErrorPictureBox.TabIndex = 3;
			this.m_ctrlErrorPictureBox.TabStop = false;
			this.m_ctrlErrorPictureBox.Visible = false;
			// 
			// m_ctrlOKPictureBox
			// 
			this.m_ctrlOKPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlOKPictureBox.Image")));
			this.m_ctrlOKPictureBox.Location = new System.Drawing.Point(36, 102);
			this.m_ctrlOKPictureBox.Name = "m_ctrlOKPictureBox";
			this.m_ctrlOKPictureBox.Size = new System.Drawing.Size(48, 48);
			this.m_ctrlOKPictureBox.TabIndex = 1;
			this.m_ctrlOKPictureBox.TabStop = false;
			// 
			// m_ctrlWarningPictureBox
			// 
			this.m_ctrlWarningPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlWarningPictureBox.Image")));
			this.m_ctrlWarningPictureBox.Location = new System.Drawing.Point(36, 102);
			this.m_ctrlWarningPictureBox.Name = "m_ctrlWarningPictureBox";
			this.m_ctrlWarningPictureBox.Size = new System.Drawing.Size(48, 48);
			this.m_ctrlWarningPictureBox.TabIndex = 2;
			this.m_ctrlWarningPictureBox.TabStop = false;
			this.m_ctrlWarningPictureBox.Visible = false;
			// 
			// CIBADlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(621, 431);
			this.Controls.Add(this.m_ctrlWizard);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CIBADlg";
			this.Text = "CIBADlg";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CIBADlg_FormClosing);
			this.m_ctrlWizard.ResumeLayout(false);
			this.m_ctrlStartPage.ResumeLayout(false);
			this.m_ctrlReadingDirectionPage.ResumeLayout(false);
			this.m_ctrlReadingDirectionPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlPneumaticRightPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlPneumaticLeftPictureBox)).EndInit();
			this.m_ctrlInitTypePage.ResumeLayout(false);
			this.m_ctrlInitGroupBox.ResumeLayout(false);
			this.m_ctrlValveTypePage.ResumeLayout(false);
			this.m_ctrlValveTypePage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlLinearPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlRotaryPictureBox)).EndInit();
			this.m_ctrlActuatorVersionPage.ResumeLayout(false);
			this.m_ctrlActuatorVersionPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlSingleActingPictureBox)).EndInit();
			this.m_ctrlExpertPage.ResumeLayout(false);
			this.m_ctrlStuffingBoxGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlMaxCycleCounterLimitUpDown)).EndInit();
			this.m_ctrlPinPositionPage.ResumeLayout(false);
			this.m_ctrlPinPositionPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlPinPictureBox)).EndInit();
			this.m_ctrlNomValuesPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlRequiredNominalRageUpDown)).EndInit();
			this.m_ctrlFailSafePage.ResumeLayout(false);
			this.m_ctrlFailSafePage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrl3730FailSafePictureBox)).EndInit();
			this.m_ctrlChooseSafePosGroupBox.ResumeLayout(false);
			this.m_ctrlVolumeRestrictionPage.ResumeLayout(false);
			this.m_ctrlVolumeRestrictionPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlQPictureBox)).EndInit();
			this.m_ctrlPressureLimitPage.ResumeLayout(false);
			this.m_ctrlPressureLimitPage.PerformLayout();
			this.m_ctrlSummaryPage.ResumeLayout(false);
			this.m_ctrlInitPage.ResumeLayout(false);
			this.m_ctrlFinishPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlErrorPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlOKPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlWarningPictureBox)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Designer layout runs first, so the controls exist before colours, translation and event
		/// wiring touch them.
		/// </summary>
		public CIBADlg(CEasyCommunicationAdapter a_EasyCommunicationAdapter, string a_strLanguage )
		{
			InitializeComponent();
			m_ctrlReadingDirectionPage.BackColor = System.Drawing.SystemColors.Control;
			m_ctrlInitTypePage.BackColor = System.Drawing.SystemColors.Control;
			m_ctrlValveTypePage.BackColor = System.Drawing.SystemColors.Control;
			m_ctrlActuatorVersionPage.BackColor = System.Drawing.SystemColors.Control;
			m_ctrlExpertPage.BackColor = System.Drawing.SystemColors.Control;
			m_ctrlPinPositionPage.BackColor = System.Drawing.SystemColors.Control;
			m_ctrlNomValuesPage.BackColor = System.Drawing.SystemColors.Control;
			m_ctrlFailSafePage.BackColor = System.Drawing.SystemColors.Control;
			m_ctrlVolumeRestrictionPage.BackColor = System.Drawing.SystemColors.Control;
			m_ctrlPressureLimitPage.BackColor = System.Drawing.SystemColors.Control;
			m_ctrlSummaryPage.BackColor = System.Drawing.SystemColors.Control;
			m_ctrlInitPage.BackColor = System.Drawing.SystemColors.Control;

			// Translation must come before the step-label text is captured, so m_strStepLabelText
			// holds the translated text.
			m_rm = new CLanguageResourceManager("Zenvitec373X_X_IBA_Languages.xml");
			m_rm.setLanguage(a_strLanguage);
			m_rm.translateObject(this);
			m_strStepLabelText = m_ctrlStepLabel.Text;

			// Device events are hooked before the dialog becomes visible, because communication
			// only starts from CIBADlg_VisibleChanged.
			m_communication = new CCommunicationManager(a_EasyCommunicationAdapter, m_rm);
			m_communication.readingDirectionReadEvent +=new EventHandler(m_communication_readingDirectionReadEvent);
			m_communication.initYesNoReadEvent += new EventHandler(m_communication_initYesNoReadEvent);
			m_communication.failSafeSwitchReadEvent += new EventHandler(m_communication_failSaveSwitchReadEvent);
			VisibleChanged += new EventHandler(CIBADlg_VisibleChanged);

			// The NextPage chain is walked here, before any setPageFlow call has unlinked a page.
			// It yields all 14 pages from the start page to the finish page.
			m_pages = new List<WizardPageBase>();
			WizardPageBase ctrlPage = m_ctrlStartPage;
			m_ctrlRequiredNominalRageUpDown.LostFocus += new EventHandler(m_ctrlRequiredNominalRageUpDown_LostFocus);
			do
			{
				m_pages.Add(ctrlPage);
				ctrlPage = ctrlPage.NextPage;
			}
			while (ctrlPage != null);

		}

		void CIBADlg_VisibleChanged(object sender, EventArgs e)
		{
			//Start communication when this dialog becomes visible.
			//This is the signal, that this dialog is ready for 
			//communication.
			if (Visible == true)
			{
				m_communication.start(this);
			}
		}

		/// <summary>
		/// Single entry point for every page change. The step label and page links are refreshed
		/// first, then polling is switched so that only the page currently shown reads its live
		/// device value.
		/// </summary>
		void changedCurrentPage()
		{
			updateStepLabel();
			setPageFlow();

			if (m_ctrlWizard.SelectedPage == m_ctrlNomValuesPage)
			{
				m_communication.startReadingInitYesNo();
			}
			else
			{
				m_communication.stopReadingInitYesNo();
			}

            //Fail save switch:
			if (m_communication.hasATCSwitch == true)
			{
				if (m_ctrlWizard.SelectedPage == m_ctrlFailSafePage)
				{
					m_communication.startReadingFailSafeSwitch();
				}
				else
				{
					m_communication.stopReadingFailSafeSwitch();
				}
			}
		}

		/// <summary>
		/// The one shared step label is moved onto whichever page is shown. The first and last
		/// entries of m_pages get no label. With 14 pages, the valve-type page (index 3) shows
		/// "prefix 3/12". If the nominal-range page is skipped, the numbering jumps from 6 to 8.
		/// </summary>
		void updateStepLabel()
		{
			if (m_ctrlStepLabel.Parent != null)
			{
				m_ctrlStepLabel.Parent.Controls.Remove(m_ctrlStepLabel);
			}

			int n = m_pages.IndexOf(m_ctrlWizard.SelectedPage);
			if ((n > 0) && (n < m_pages.Count - 1))
			{
				m_ctrlStepLabel.Text = m_strStepLabelText + " " + n + "/" + (m_pages.Count - 2).ToString();
				m_ctrlWizard.SelectedPage.Controls.Add(m_ctrlStepLabel);
			}
		}

		private void m_ctrlStartPage_VisibleChanged(object sender, EventArgs e)
		{
			//we use visibleChanged. BeforeDisplay is called also if the user clicks the
			//"next" button.
			if (((Control)sender).Visible == true)
			{
				changedCurrentPage();
			}
		}

		private void m_ctrlReadingDirectionPage_VisibleChanged(object sender, EventArgs e)
		{
			if (((Control)sender).Visible == true)
			{
				changedCurrentPage();
			}
		}

		private void m_ctrlInitTypePage_VisibleChanged(object sender, EventArgs e)
		{
			if (((Control)sender).Visible == true)
			{
				changedCurrentPage();
			}
		}

		private void m_ctrlValveTypePage_VisibleChanged(object sender, EventArgs e)
		{
			if (((Control)sender).Visible == true)
			{
				changedCurrentPage();
			}
		}

		private void m_ctrlActuatorVersionPage_VisibleChanged(object sender, EventArgs e)
		{
			if (((Control)sender).Visible == true)
			{
				changedCurrentPage();
			}
		}

		private void m_ctrlExpertPage_VisibleChanged(object sender, EventArgs e)
		{
			if (((Control)sender).Visible == true)
			{
				changedCurrentPage();
			}
		}

		private void m_ctrlPinPositionPage_VisibleChanged(object sender, EventArgs e)
		{
			if (((Control)sender).Visible == true)
			{
				changedCurrentPage();
			}
			// Runs on hide as well as on show, so the pin controls and range defaults are also
			// recomputed when leaving this page.
			setPinPosControls();
		}

		private void m_ctrlNomValuesPage_VisibleChanged(object sender, EventArgs e)
		{
			if (((Control)sender).Visible == true)
			{
				changedCurrentPage();
			}
		}

		private void m_ctrlFailSavePage_VisibleChanged(object sender, EventArgs e)
		{
			//we use visibleChanged. BeforeDisplay is called also if the user clicks the
			//"next" button.
			if (((Control)sender).Visible == true)
			{
				changedCurrentPage();
			}
		}

		private void m_ctrlVolumeRestrictionPage_VisibleChanged(object sender, EventArgs e)
		{
			//we use visibleChanged. BeforeDisplay is called also if the user clicks the
			//"next" button.
			if (((Control)sender).Visible == true)
			{
				changedCurrentPage();
			}
		}

		private void m_ctrlPressureLimitPage_VisibleChanged(object sender, EventArgs e)
		{
			//we use visibleChanged. BeforeDisplay is called also if the user clicks the
			//"next" button.
			if (((Control)sender).Visible == true)
			{
				changedCurrentPage();
			}
		}

		private void m_ctrlSummaryPage_VisibleChanged(object sender, EventArgs e)
		{
			//we use visibleChanged. BeforeDisplay is called also if the user clicks the
			//"next" button.
			if (((Control)sender).Visible == true)
			{
				changedCurrentPage();
			}
		}

		private void m_ctrlInitPage_VisibleChanged(object sender, EventArgs e)
		{
			//we use visibleChanged. BeforeDisplay is called also if the user clicks the
			//"next" button.
			if (((Control)sender).Visible == true)
			{
				changedCurrentPage();
			}
		}

		private void m_ctrlFinishPage_VisibleChanged(object sender, EventArgs e)
		{
			//we use visibleChanged. BeforeDisplay is called also if the user clicks the
			//"next" button.
			if (((Control)sender).Visible == true)
			{
				changedCurrentPage();
			}
		}

		/// <summary>
		/// Each call recomputes all three optional pages from the current controls. The
		/// nominal-range page is handled before the fail-safe page because they are neighbours.
		/// Re-excluding the nominal-range page points the pin page at the fail-safe page, and the
		/// fail-safe step that follows then repairs that link.
		/// </summary>
		void setPageFlow()
		{
			if (m_ctrlNomInitRatioButton.Checked)
			{
				includePage(m_ctrlNomValuesPage);
			}
			else
			{
				excludePage(m_ctrlNomValuesPage);
			}

			if (m_ctrlSingleActingRadioButton.Checked)
			{
				includePage(m_ctrlExpertPage);
			}
			else
			{
				excludePage(m_ctrlExpertPage);
			}

			// The fail-safe page is skipped only for a double-acting actuator on a device without
			// a fail-safe switch.
			if ((m_ctrlDoubleActingRadioButton.Checked) && (m_communication.hasATCSwitch == false))
			{
				excludePage(m_ctrlFailSafePage);
			}
			else
			{
				includePage(m_ctrlFailSafePage);
			}


		}

		/// <summary>
		/// The page keeps its own PreviousPage/NextPage while it is unlinked, so relinking only
		/// needs to point its neighbours back at it. Repeating the call sets the same links again.
		/// </summary>
		void includePage(WizardPageBase a_page)
		{
			a_page.PreviousPage.NextPage = a_page;
			a_page.NextPage.PreviousPage = a_page;
		}

		/// <summary>
		/// Unlinks the page by connecting its neighbours to each other, leaving the page's own
		/// links intact for a later includePage.
		/// </summary>
		void excludePage(WizardPageBase a_page)
		{
			a_page.PreviousPage.NextPage = a_page.NextPage;
			a_page.NextPage.PreviousPage = a_page.PreviousPage;
		}

		private void m_ctrlStartPage_BeforeMoveNext(object sender, CancelEventArgs e)
		{
			if (!m_bReset)
			{
				MessageBox.Show(m_rm.getString("strNoResetWarning"), m_rm.getString("strWarning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void m_ctrlPneumaticRightRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (m_ctrlPneumaticRightRadioButton.Checked == true)
			{
				// The reading direction is written to the device as soon as the selection changes:
				// 0 for right and 1 for left. Only the right button carries this handler; checking
				// the left one unchecks the right one and fires it.
				m_communication.writeReadingDirection(0);
			}
			else
			{
				m_communication.writeReadingDirection(1);
			}
		}

		TInitTyp initTypeInternal
		{
			get
			{
				if (m_ctrlMaxInitRatioButton.Checked)
				{
					return TInitTyp.Max;
				}
				else
				{
					return TInitTyp.Nom;
				}
			}
		}

		private void m_ctrlNomInitRatioButton_CheckedChanged(object sender, EventArgs e)
		{
			setPageFlow();
		}

		private void m_ctrlDoubleActingRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// Choosing double acting clears the expert reference run, and the info label explains
			// why.
			m_ctrlDoubleActionNoExpertInfoLabel.Visible = m_ctrlDoubleActingRadioButton.Checked;
			if (m_ctrlDoubleActionNoExpertInfoLabel.Visible == true)
			{
				m_ctrlExpertRefTestCheckBox.Checked = false;
			}

			setPageFlow();
			setFailSaveControls();
		}



		private void m_ctrlExpertRefTestCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			m_ctrlBoosterCheckBox.Enabled = m_ctrlExpertRefTestCheckBox.Checked;
		}

		private void m_ctrlOtherStuffingBoxRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			m_ctrlMaxCycleCounterLimitUpDown.Enabled = m_ctrlOtherStuffingBoxRadioButton.Checked;
		}

		TStuffingBox stuffingBoxInternal
		{
			get
			{
				if (m_ctrlSelfAdjustingStuffingBoxRadioButton.Checked)
				{
					return TStuffingBox.SelfAdjusting;
				}
				else
					if (m_ctrlAdjustablePackingStuffingBoxRadioButton.Checked)
					{
						return TStuffingBox.AdjustablePacking;
					}
					else
						if (m_ctrlBellowsSealStuffingBoxRadioButton.Checked)
						{
							return TStuffingBox.BellowsSeal;
						}
						else
						{
							return TStuffingBox.Other;
						}
			}
		}

		/// <summary>
		/// Keeps the pin choice consistent with the valve and init type. Rotary allows only the 90°
		/// pin. Linear disables 90°, and nominal init forbids "no pin" and switches it to a mm pin.
		/// Setting Checked here raises the radio buttons' CheckedChanged handlers, which re-enter
		/// this method and see the already-updated state until nothing changes.
		/// </summary>
		void setPinPosControls()
		{
			if (m_ctrlRotaryRadioButton.Checked)
			{
				m_ctrlPinMMRadioButton.Enabled = false;
				m_ctrlNoPinRadioButton.Enabled = false;
				m_ctrlPinGradRadioButton.Enabled = true;
				m_ctrlPinGradRadioButton.Checked = true;
			}
			else
			{
				m_ctrlPinMMRadioButton.Enabled = true;
				m_ctrlPinGradRadioButton.Enabled = false;
				if (m_ctrlPinGradRadioButton.Checked)
				{
					m_ctrlNoPinRadioButton.Checked = true;
				}
				if (initTypeInternal == TInitTyp.Nom)
				{
					m_ctrlNoPinRadioButton.Enabled = false;
					if (m_ctrlNoPinRadioButton.Checked)
					{
						m_ctrlPinMMRadioButton.Checked = true;
					}
				}
				else
				{
					m_ctrlNoPinRadioButton.Enabled = true;
				}
			}
			m_ctrlMMUpDown.Enabled = m_ctrlPinMMRadioButton.Checked;
			// Refreshes the nominal-range limits for whatever pin the above left selected.
			setNomValuesPageDefaults();
		}

		private void m_ctrlPinMMRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			setPinPosControls();
		}

		private void m_ctrlNoPinRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			setPinPosControls();
		}

		private void m_ctrlPinGradRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			setPinPosControls();
		}

		internal TPinPos pinPosInternal
		{
			get
			{
				if (m_ctrlNoPinRadioButton.Checked)
				{
					return TPinPos.Off;
				}
				
				if (m_ctrlPinGradRadioButton.Checked)
				{
					return TPinPos._90Grad;
				}
				
				// The DomainUpDown lists its items from largest to smallest. Index 0 "200 mm" maps
				// to _200mm and index 6 "17 mm" to _17mm, and the designer default index 4 gives
				// _35mm. Any other index throws.
				switch (m_ctrlMMUpDown.SelectedIndex)
				{
					case 6:
						return TPinPos._17mm;
					case 5:
						return TPinPos._25mm;
					case 4:
						return TPinPos._35mm;
					case 3:
						return TPinPos._50mm;
					case 2:
						return TPinPos._70mm;
					case 1:
						return TPinPos._100mm;
					case 0:
						return TPinPos._200mm;
					default:
						throw new Exception("Unbekannte Pin Position!");
				}
			}
		}

		private void m_ctrlMMUpDown_SelectedItemChanged(object sender, EventArgs e)
		{
			setNomValuesPageDefaults();
		}

		/// <summary>
		/// Sets the unit, limits and default of the nominal-range box for the current pin. For the
		/// 35 mm pin the range is 7 to 35.4 mm with a default of 15. For the 90° pin it is 24 to
		/// 110° with a default of 90.
		/// </summary>
		private void setNomValuesPageDefaults()
		{
			double minValue = 0;
			double maxValue = 100;
			double defaultValue = 0;
			string unit = "mm";

			switch (pinPosInternal)
			{
				case TPinPos.Off:
					break;
				case TPinPos._90Grad:
					minValue = 24;
					maxValue = 110;
					defaultValue = 90;
					unit = "°";
					break;
				case TPinPos._17mm:
					minValue = 3.6f;
					maxValue = 17.7f;
					defaultValue = 7.5;
					break;
				case TPinPos._25mm:
					minValue = 5;
					maxValue = 25;
					defaultValue = 7.5;
					break;
				case TPinPos._35mm:
					minValue = 7;
					maxValue = 35.4f;
					defaultValue = 15;
					break;
				case TPinPos._50mm:
					minValue = 10;
					maxValue = 50;
					defaultValue = 30;
					break;
				case TPinPos._70mm:
					minValue = 14;
					maxValue = 70.7f;
					defaultValue = 50;
					break;
				case TPinPos._100mm:
					minValue = 20;
					maxValue = 100;
					defaultValue = 60;
					break;
				case TPinPos._200mm:
					minValue = 40;
					maxValue = 200;
					defaultValue = 120;
					break;
				default:
					throw new Exception("Unbekannte oder ungültige Stiftposition");
			}
			m_ctrlNominalRangeUnitLabel.Text = unit;
			// Minimum and Maximum are set before Value, so any value the user kept is first pulled
			// into the new range.
			m_ctrlRequiredNominalRageUpDown.Minimum = (decimal)minValue;
			m_ctrlRequiredNominalRageUpDown.Maximum = (decimal)maxValue;
			// The default is only loaded when the pin actually changed, so a value the user typed
			// survives revisiting the page.
			if (m_lastPinPos != pinPosInternal)
			{
				m_ctrlRequiredNominalRageUpDown.Value = (decimal)defaultValue;
			}
			m_lastPinPos = pinPosInternal;
		}

		string getNomValueString()
		{
			// For a value of 15 with unit mm this gives "15.0 mm". The decimal separator follows
			// the current culture.
			return m_ctrlRequiredNominalRageUpDown.Value.ToString("0.0") + " " + m_ctrlNominalRangeUnitLabel.Text;
		}

		private void m_ctrlFailSavePage_BeforeDisplay(object sender, EventArgs e)
		{
			setFailSaveControls();
		}

		/// <summary>
		/// A double-acting actuator rules out ATC. With a hardware switch, the user cannot choose,
		/// so Next stays blocked until failSaveSwitchReadEvent sees an allowed switch position.
		/// Without a switch, the radio buttons are shown and a disallowed ATC choice is moved to
		/// ATO.
		/// </summary>
		void setFailSaveControls()
		{
            //Allow ATC and ATO:
			m_bAllowATO = true;
			m_bAllowATC = true;

			if(m_ctrlDoubleActingRadioButton.Checked)
			{
				m_bAllowATC = false;
			}            

			if (m_communication.hasATCSwitch == true)
			{
				m_ctrl3730FailSafePictureBox.Visible = true;
				m_ctrlChooseSafePosGroupBox.Visible = false;
				m_ctrlSwitchSafeInfoTextBox.Visible = true;
				m_ctrlSoftwareSafeInfoTextBox.Visible = false;
				m_ctrlCurrentFailSafeLabel.Visible = true;
				m_ctrlCurrentFailSafeLabel2.Visible = true;
				m_ctrlFailSafePage.AllowMoveNext = false;
				m_ctrlCurrentFailSafeLabel2.ForeColor = System.Drawing.Color.Tomato;
			}
			else
			{
				m_ctrl3730FailSafePictureBox.Visible = false;
				m_ctrlChooseSafePosGroupBox.Visible = true;
				m_ctrlSwitchSafeInfoTextBox.Visible = false;
				m_ctrlSoftwareSafeInfoTextBox.Visible = true;
				m_ctrlCurrentFailSafeLabel.Visible = false;
				m_ctrlCurrentFailSafeLabel2.Visible = false;
				m_ctrlATCRadioButton.Enabled = m_bAllowATC;
				m_ctrlFailSafePage.AllowMoveNext = true;
				if((m_ctrlATCRadioButton.Checked == true) && (m_bAllowATC == false))
				{
					m_ctrlATORadioButton.Checked = true;
				}
			}
            //set message string "allowed safe positions"
			if (m_bAllowATC && m_bAllowATO)
			{
				m_ctrlPossibleSafePositionsLabel2.Text = m_rm.getString("strATCAndATO");
			}
			if (m_bAllowATC && (!m_bAllowATO))
			{
                m_ctrlPossibleSafePositionsLabel2.Text = m_rm.getString("strOnlyATC");
			}
			if ((!m_bAllowATC) && m_bAllowATO)
			{
				m_ctrlPossibleSafePositionsLabel2.Text = m_rm.getString("strOnlyATO");
			}
		}

		/// <summary>
		/// With a hardware switch, the value last read from the device is used and the radio
		/// buttons are ignored.
		/// </summary>
		TFailSafePos failSafePosInternal
		{
			get
			{
				if (m_communication.hasATCSwitch == true)
				{
					return (TFailSafePos)m_communication.ATO;
				}
				else
				{
					if (m_ctrlATCRadioButton.Checked)
					{
						return TFailSafePos.ATC;
					}
					else
					{
						return TFailSafePos.ATO;
					}
				}
			}
		}

		private void m_ctrlVolumeRestrictionPage_BeforeDisplay(object sender, EventArgs e)
		{
			setVolumneRestrictionControls();
		}

		void setVolumneRestrictionControls()
		{
			// The 3731 variant gets its own text only, and the other variant gets the picture with
			// its text.
			if (m_communication.is3731)
			{
				m_ctrlQPictureBox.Visible = false;
				m_ctrlQInfo30TextBox.Visible = false;
				m_ctrlQInfo31TextBox.Visible = true;
			}
			else
			{
				m_ctrlQPictureBox.Visible = true;
				m_ctrlQInfo30TextBox.Visible = true;
				m_ctrlQInfo31TextBox.Visible = false;
			}
		}

		TPressureLimit pressureLimitInternal
		{
			get
			{
				// Relies on the combo items having been added in enum order. Before
				// setPressureLimitControls has run, the index is -1, which matches no member.
				return (TPressureLimit)m_ctrlPressureLimitComboBox.SelectedIndex;
			}
		}

		private void m_ctrlPressureLimitPage_BeforeDisplay(object sender, EventArgs e)
		{
			setPressureLimitControls();
		}

		/// <summary>
		/// Fills the list only once, so a choice made earlier survives revisits. The default is
		/// index 3 (OFF), and DropDownList blocks free text so the index stays within the four
		/// items.
		/// </summary>
		void setPressureLimitControls()
		{
			if(m_ctrlPressureLimitComboBox.Items.Count > 0)
			{
				return;
			}
			
			m_ctrlPressureLimitComboBox.Items.Add(m_rm.getString("strPressureLimit14"));
			m_ctrlPressureLimitComboBox.Items.Add(m_rm.getString("strPressureLimit24"));
			m_ctrlPressureLimitComboBox.Items.Add(m_rm.getString("strPressureLimit37"));
			m_ctrlPressureLimitComboBox.Items.Add(m_rm.getString("strPressureLimitOff"));
			m_ctrlPressureLimitComboBox.SelectedIndex = 3;
			m_ctrlPressureLimitComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		}

		private void m_ctrlSummaryListView_VisibleChanged(object sender, EventArgs e)
		{
			if (m_ctrlSummaryListView.Visible == true)
			{
				setSummary();
			}
		}

		/// <summary>
		/// Rebuilt from scratch every time the list becomes visible, so it always reflects the
		/// current controls. BeginUpdate/EndUpdate avoid redrawing after each added row.
		/// </summary>
		void setSummary()
		{
			m_ctrlSummaryListView.BeginUpdate();
			m_ctrlSummaryListView.Items.Clear();
			addDeviceFirmwareLine();
			addReadingDirectionLine();
			addInitTypeLine();
			addActuatorTypeLine();
			addExpertRefLine();
			addStuffingAndBoosterLines();
			addPinPosLine();
			addSafePosLine();
			addPressureLimieLine();
			addSolenoidValveLine();
			m_ctrlSummaryListView.EndUpdate();
		}

		void addSolenoidValveLine()
		{
			string strValue = m_rm.getString("strNotAvailable");
			if (m_communication.solenoidValveBuildIn == true)
			{
				strValue = m_rm.getString("strBuildIn");
			}
			m_ctrlSummaryListView.Items.Add(new ListViewItem(new string[] { m_rm.getString("strSolenoidValve"), strValue }));
		}

		void addPressureLimieLine()
		{
			string strPressureLimit;
			switch (pressureLimitInternal)
			{
				case TPressureLimit._14bar:
					strPressureLimit = m_rm.getString("strPressureLimit14");
					break;
				case TPressureLimit._24bar:
					strPressureLimit = m_rm.getString("strPressureLimit24");
					break;
				case TPressureLimit._37bar:
					strPressureLimit = m_rm.getString("strPressureLimit37");
					break;
				case TPressureLimit.OFF:
					strPressureLimit = m_rm.getString("strPressureLimitOff");
					break;
				default:
					throw new Exception("Unbekannte Druckbegrenzung.");
			}
			m_ctrlSummaryListView.Items.Add(new ListViewItem(new string[] { m_rm.getString("strPressureLimit"), strPressureLimit }));
		}

		void addSafePosLine()
		{
			string strSafePosition = m_rm.getString("strATO");
			if (failSafePosInternal == TFailSafePos.ATC)
			{
				strSafePosition = m_rm.getString("strATC");
			}
			m_ctrlSummaryListView.Items.Add(new ListViewItem(new string[] { m_rm.getString("strSafePosition"), strSafePosition }));
		}

		void addPinPosLine()
		{
			string strPinPos;
			switch (pinPosInternal)
			{
				case TPinPos._17mm:
					strPinPos = "S / 17 mm";
					break;
				case TPinPos._25mm:
					strPinPos = "M / 25 mm";
					break;
				case TPinPos._35mm:
					strPinPos = "M / 35 mm";
					break;
				case TPinPos._50mm:
					strPinPos = "M / 50 mm";
					break;
				case TPinPos._70mm:
					strPinPos = "L / 70 mm";
					break;
				case TPinPos._100mm:
					strPinPos = "L / 100 mm";
					break;
				case TPinPos._200mm:
					strPinPos = "XL / 200 mm";
					break;
				case TPinPos._90Grad:
					strPinPos = "M / 90 °";
					break;
				case TPinPos.Off:
				default:
					strPinPos = m_rm.getString("strNotSelected");
					break;
			}
			m_ctrlSummaryListView.Items.Add(new ListViewItem(new string[] { m_rm.getString("strPinPos"), strPinPos }));
		}


		void addStuffingAndBoosterLines()
		{
			string strValue;

			// The booster line only appears when the expert reference run is selected, because the
			// booster box is only enabled then.
			if (m_ctrlExpertRefTestCheckBox.Checked == true)
			{
				strValue = m_rm.getString("strNo");
				if (m_ctrlBoosterCheckBox.Checked == true)
				{
					strValue = m_rm.getString("strYes");
				}
				m_ctrlSummaryListView.Items.Add(new ListViewItem(new string[] { m_rm.getString("strBooster"), strValue }));
			}

			switch (stuffingBoxInternal)
			{
				case TStuffingBox.SelfAdjusting:
					strValue = m_rm.getString("strSelfAdjusting");
					break;
				case TStuffingBox.AdjustablePacking:
					strValue = m_rm.getString("strAdjustablePacking");
					break;
				case TStuffingBox.BellowsSeal:
					strValue = m_rm.getString("strBellowsSeal");
					break;
				case TStuffingBox.Other:
					// For "Other", the $MaxCycleCount$ placeholder in the translated text is
					// replaced with the cycle limit entered.
					strValue = m_rm.getString("strOtherStuffingBox").Replace("$MaxCycleCount$", m_ctrlMaxCycleCounterLimitUpDown.Value.ToString());
					break;
				default:
					throw new Exception("Unknown stuffing box.");
			}
			m_ctrlSummaryListView.Items.Add(new ListViewItem(new string[] { m_rm.getString("strStuffingBox"), strValue }));
		}

		void addExpertRefLine()
		{
			string strValue = m_rm.getString("strNo");
			if (m_ctrlExpertRefTestCheckBox.Checked == true)
			{
				strValue = m_rm.getString("strYes");
			}
			m_ctrlSummaryListView.Items.Add(new ListViewItem(new string[] { m_rm.getString("strExpertRefRun"), strValue }));
		}

		void addActuatorTypeLine()
		{
			string strType = m_rm.getString("strLinear");
			if(m_ctrlRotaryRadioButton.Checked)
			{
				strType = m_rm.getString("strRotary");
			}
			if(m_ctrlDoubleActingRadioButton.Checked)
			{
				strType = strType + ", " + m_rm.getString("strDoubleActing");
			}
			else
			{
				strType = strType + ", " + m_rm.getString("strSingleActing");
			}
			m_ctrlSummaryListView.Items.Add(new ListViewItem(new string[] { m_rm.getString("strActuatorType"), strType }));
		}

		void addInitTypeLine()
		{
			string strInitTyp;
			switch (initTypeInternal)
			{
				case TInitTyp.Max:
					strInitTyp = m_rm.getString("strMAX");
					break;
				case TInitTyp.Nom:
					// The $NominalRange$ placeholder is filled from getNomValueString, e.g. "15.0
					// mm".
					strInitTyp = m_rm.getString("strNOM").Replace("$NominalRange$", getNomValueString());
					break;
				default:
					throw new Exception("Unbekannter Init Typ");
			}
			m_ctrlSummaryListView.Items.Add(new ListViewItem(new string[] { m_rm.getString("strInitType"), strInitTyp }));
		}

		void addReadingDirectionLine()
		{
			string strReadingDirection = m_rm.getString("strPnAttachmentRight");
			if (m_ctrlPneumaticLeftRadioButton.Checked)
			{
				strReadingDirection = m_rm.getString("strPnAttachmentLeft");
			}
			m_ctrlSummaryListView.Items.Add(new ListViewItem(new string[] { m_rm.getString("strReadingDirection"), strReadingDirection }));
		}

		/// <summary>
		/// The firmware number is split into major and minor by /100 and %100, so 245 shows as
		/// "2.45" and 205 as "2.5". A non-zero second version switches to the "R… / K…" form with
		/// both numbers.
		/// </summary>
		void addDeviceFirmwareLine()
		{
			string strText = "3730-";
			if(m_communication.is3731)
			{
				strText = "3731-";
			}
			strText = strText + m_communication.deviceType + " / ";

			if (m_communication.firmwareVersion2 == 0)
			{
				//ONLY ONE FIRMWARE VERSION
				strText = strText + (m_communication.firmwareVersion / 100) + "." + (m_communication.firmwareVersion % 100);
			}
			else
			{
				//TWO FIRMWARE VERSIONS
				strText = strText + "R" + (m_communication.firmwareVersion / 100) + "." + (m_communication.firmwareVersion % 100);
				strText = strText + " / K" + (m_communication.firmwareVersion2 / 100) + "." + (m_communication.firmwareVersion2 % 100);
			}

			m_ctrlSummaryListView.Items.Add(new ListViewItem(new string[] { m_rm.getString("strDeviceAndFirmwareVersion"), strText }));
		}

		/// <summary>
		/// Leaving the summary starts the initialization, so moving on is cancelled unless the user
		/// answers OK. Cancel is the default button.
		/// </summary>
		private void m_ctrlSummaryPage_BeforeMoveNext(object sender, CancelEventArgs e)
		{
			e.Cancel = true;
			if (MessageBox.Show(m_rm.getString("strInitWaring"), m_rm.getString("strWarning"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK)
			{
				e.Cancel = false;
			}
		}

		/// <summary>
		/// The rows and m_lastInitState are reset before the handlers are attached and startInit is
		/// called, so the first progress event is compared against NotRunning.
		/// </summary>
		private void m_ctrlInitPage_AfterDisplay(object sender, EventArgs e)
		{
			initInitItems();
			m_lastInitState = TInitState.NotRunning;
			m_communication.initProgressEvent +=new EventHandler(m_communication_initProgressEvent);
			m_communication.endInitEvent +=new EventHandler(m_communication_endInitEvent);
			m_communication.startInit();
		}

		/// <summary>
		/// A user abort from the GUI closes the dialog outright. Every other end state is shown on
		/// the finish page.
		/// </summary>
		void m_communication_endInitEvent(object sender, EventArgs e)
		{
			if (m_communication.initState == TInitState.Abort_Init_User_GUI)
			{
				Close();
				return;
			}
			setFinishControls();
			m_ctrlWizard.SelectedPage = m_ctrlFinishPage;
		}

		/// <summary>
		/// Every event advances the hourglass. Rows are only marked done when the state changes,
		/// and the state's numeric value is taken as the count of finished steps. State 3 marks
		/// rows 0 to 2, and values at or beyond the row count are ignored.
		/// </summary>
		void m_communication_initProgressEvent(object sender, EventArgs e)
		{
			rotateHourGlass();
			if (m_lastInitState != m_communication.initState)
			{
				m_lastInitState = m_communication.initState;
				if ((int)m_lastInitState < m_nNumberOfSteps)
				{
					setProgress((int)m_lastInitState);
				}
			}
		}

		void initInitItems()
		{
			m_nNumberOfSteps = cMaxInitSteps;
			if (m_ctrlExpertRefTestCheckBox.Checked == true)
			{
				m_nNumberOfSteps = cMaxInitStepsExpertRef;
			}

			m_ctrlInitListView.Items.Clear();
			// Row texts come from the keys strInit1 to strInit6, or up to strInit8 with the expert
			// run. All rows start with image 0.
			for (int i = 1; i <= m_nNumberOfSteps; i++)
			{
				ListViewItem item = new ListViewItem(new string[] { m_rm.getString("strInit" + i.ToString()) }, 0);
				m_ctrlInitListView.Items.Add(item);
			}
		}

		void setProgress(int a_nProgress)
		{
			for (int i = 0; i < a_nProgress; i++)
			{
				m_ctrlInitListView.Items[i].ImageIndex = 1;
			}
		}

		/// <summary>
		/// Animates the first row not yet marked done (image 1). Its image steps 0→2→3…→7 and then
		/// wraps back to 2.
		/// </summary>
		void rotateHourGlass()
		{
			//get next hourglass:
			int ID = -1;
			for (int i = 0; i < m_ctrlInitListView.Items.Count; i++)
			{
				if (m_ctrlInitListView.Items[i].ImageIndex != 1)
				{
					ID = i;
					break;
				}
			}

			if (ID >= 0)
			{
				int imgID = m_ctrlInitListView.Items[ID].ImageIndex;
				if (imgID == 0)
				{
					imgID = 1;//explicit use this image at first
				}
				imgID++;
				if (imgID > cNumberOfImagesForHourglassAnimation)
				{
					imgID = 2;
				}
				m_ctrlInitListView.Items[ID].ImageIndex = imgID;
			}

		}

		/// <summary>
		/// States 0 to 127 count as a running initialization. Closing is then refused, and on Yes
		/// only abortInit is requested. endInitEvent calls Close when the state is
		/// Abort_Init_User_GUI.
		/// </summary>
		private void CIBADlg_FormClosing(object sender, FormClosingEventArgs e)
		{
			e.Cancel = false;
			if ((Int32)m_communication.initState >= 0 && (Int32)m_communication.initState < 128)
			{
				e.Cancel = true;
				if (MessageBox.Show(m_rm.getString("strInitAbort"), m_rm.getString("strWarning"), MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					m_communication.abortInit();
				}
			}
		}

		/// <summary>
		/// All result icons and the apply box are hidden first, so only the matching case shows
		/// them. The apply box is offered for a clean init and for the two reference-run results.
		/// States not listed keep the label text and show no icon.
		/// </summary>
		void setFinishControls()
		{
			m_ctrlErrorPictureBox.Visible = false;
			m_ctrlWarningPictureBox.Visible = false;
			m_ctrlOKPictureBox.Visible = false;
			m_ctrlApplyValuesCheckBox.Visible = false;
			switch (m_communication.initState)
			{
				case TInitState.Init_OK:
					m_ctrlResultLabel.Text = m_rm.getString("strNoErrorInit");
					m_ctrlOKPictureBox.Visible = true;
					m_ctrlApplyValuesCheckBox.Visible = true;
					break;
				case TInitState.Abort_Comm_Error:
					m_ctrlResultLabel.Text = m_communication.errorMessage;
					m_ctrlErrorPictureBox.Visible = true;
					break;
				case TInitState.Abort_Init_Error:
					string strErrorText = m_rm.getString("strInitError");
					strErrorText += "\r\n" + m_rm.getString("strError_V43");
					m_ctrlResultLabel.Text = strErrorText;
					m_ctrlErrorPictureBox.Visible = true;
					break;
				case TInitState.Abort_Init_User:
					m_ctrlResultLabel.Text = m_rm.getString("strAbortInitWithStar");
					m_ctrlErrorPictureBox.Visible = true;
					break;
				case TInitState.Abort_Ref_Error:
					m_ctrlResultLabel.Text = m_rm.getString("strAbortErrorInDiag");
					m_ctrlWarningPictureBox.Visible = true;
					m_ctrlApplyValuesCheckBox.Visible = true;
					break;
				case TInitState.Abort_Ref_User:
					m_ctrlResultLabel.Text = m_rm.getString("strAbortInitWithStarInDiag");
					m_ctrlWarningPictureBox.Visible = true;
					m_ctrlApplyValuesCheckBox.Visible = true;
					break;
			}
		}

		internal bool applyValues
		{
			get
			{
				return m_ctrlApplyValuesCheckBox.Checked;
			}
		}

		internal int expertRefTest
		{
			get
			{
				if (m_ctrlExpertRefTestCheckBox.Checked == true)
				{
					return 1;
				}
				else
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// 0 for pneumatic attachment right and 1 for left, the same values writeReadingDirection
		/// sends.
		/// </summary>
		internal int readingDirection
		{
			get
			{
				if (m_ctrlPneumaticRightRadioButton.Checked)
				{
					return 0;
				}
				else
				{
					return 1;
				}
			}
		}

		internal int safePosition
		{
			get
			{
				return (int)failSafePosInternal;
			}
		}

		internal int pinPosition
		{
			get
			{
				return (int)pinPosInternal;
			}
		}

		internal int initType
		{
			get
			{
				return (int)initTypeInternal;
			}
		}

		internal int actuatorVersion
		{
			get
			{
				if (m_ctrlDoubleActingRadioButton.Checked)
				{
					return 1;//double acting
				}
				else
				{
					return 0;//single acting
				}
			}
		}

		internal float nomRange
		{
			get
			{
				return (float)m_ctrlRequiredNominalRageUpDown.Value;
			}
		}

		internal int pressureLimit
		{
			get
			{
				return (int)pressureLimitInternal;
			}
		}

		internal int stuffingBox
		{
			get
			{
				return (int)stuffingBoxInternal;
			}
		}

		internal int maxCycleCounter
		{
			get
			{
				// The box allows 1 to 1,000,000,000, so the value always fits in an int.
				return (int)m_ctrlMaxCycleCounterLimitUpDown.Value;
			}
		}

		internal int booster
		{
			get
			{
				if (m_ctrlBoosterCheckBox.Checked == true)
				{
					return 1;
				}
				else
				{
					return 0;
				}
			}
		}

		private void m_ctrlTextBox_VisibleChanged(object sender, EventArgs e)
		{
			((TextBox)sender).Select(0, 0);
		}

		/// <summary>
		/// Shared by the reset buttons on the start page and the nominal-range page. Only a
		/// confirmed Yes sends the code and sets m_bReset.
		/// </summary>
		private void m_ctrlResetButton_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(m_rm.getString("strResetWarning"), m_rm.getString("strWarning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				m_bReset = true;
				m_communication.sendCode36();
			}
		}

		/// <summary>
		/// The direction radio buttons stay disabled until the device's value has been read. If the
		/// read value changes the right button's state, its CheckedChanged handler writes that
		/// value straight back.
		/// </summary>
		private void m_communication_readingDirectionReadEvent(object sender, EventArgs e)
		{
			m_ctrlPneumaticRightRadioButton.Checked = (m_communication.readingDirection == 0);
			m_ctrlPneumaticLeftRadioButton.Checked = (!m_ctrlPneumaticRightRadioButton.Checked);
			m_ctrlPneumaticLeftRadioButton.Enabled = true;
			m_ctrlPneumaticRightRadioButton.Enabled = true;
		}

		/// <summary>
		/// On an already initialized device the nominal range is locked, and the reset button and
		/// notice are shown instead.
		/// </summary>
		private void m_communication_initYesNoReadEvent(object sender, EventArgs e)
		{
			m_ctrlRequiredNominalRageUpDown.Enabled = !m_communication.initYesNo;
			m_ctrlResetButton2.Visible = m_communication.initYesNo;
			m_ctrlAlreadyInitLabel.Visible = m_communication.initYesNo;
		}

        /// <summary>
        /// Updates the shown switch position and gates Next. An undefined position always blocks. A
        /// defined position is allowed only if m_bAllowATO or m_bAllowATC permits it, e.g. a switch
        /// on ATC with a double-acting actuator keeps Next disabled and the label red.
        /// </summary>
        void m_communication_failSaveSwitchReadEvent(object sender, EventArgs e)
        {
            if(m_communication.ATO == FailSafePos.NoDef)
            {
                m_ctrlCurrentFailSafeLabel2.Text = "---";
                m_ctrlCurrentFailSafeLabel2.ForeColor = System.Drawing.Color.Tomato;
                m_ctrlFailSafePage.AllowMoveNext = false;
            }
            else
            {
                if (m_communication.ATO == FailSafePos.ATO)
                {
                    m_ctrlCurrentFailSafeLabel2.Text = m_rm.getString("strATO");
                    m_ctrlFailSafePage.AllowMoveNext = m_bAllowATO;
                    if (m_ctrlFailSafePage.AllowMoveNext == true)
                    {
                        m_ctrlCurrentFailSafeLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
                    }
                    else
                    {
                        m_ctrlCurrentFailSafeLabel2.ForeColor = System.Drawing.Color.Tomato;
                    }
                }
                else
                {
                    m_ctrlCurrentFailSafeLabel2.Text = m_rm.getString("strATC");
                    m_ctrlFailSafePage.AllowMoveNext = m_bAllowATC;
                    if (m_ctrlFailSafePage.AllowMoveNext == true)
                    {
                        m_ctrlCurrentFailSafeLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
                    }
                    else
                    {
                        m_ctrlCurrentFailSafeLabel2.ForeColor = System.Drawing.Color.Tomato;
                    }
                }
            }
        }

		private void m_ctrlInitPage_BeforeDisplay(object sender, EventArgs e)
		{
		}

		private void m_ctrlValveTypePage_BeforeDisplay(object sender, EventArgs e)
		{
		}

		private void m_ctrlActuatorVersionPage_BeforeDisplay(object sender, EventArgs e)
		{
		}

		private void m_ctrlNomValuesPage_BeforeDisplay(object sender, EventArgs e)
		{
		}

		private void m_ctrlReadingDirectionPage_BeforeDisplay(object sender, EventArgs e)
		{
		}

		private void m_ctrlExpertPage_BeforeDisplay(object sender, EventArgs e)
		{
		}

		private void m_ctrlInitTypePage_BeforeDisplay(object sender, EventArgs e)
		{
		}

		private void m_ctrlSummaryPage_BeforeDisplay(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Focus cannot leave the box while its text differs from the text recorded at its last
		/// LostFocus or last refused leave, so a new text is accepted on the second leave. The
		/// window then flashes 5 times at 100 ms, a beep plays, and the text is selected for
		/// retyping.
		/// </summary>
		private void m_ctrlRequiredNominalRageUpDown_Validating(object sender, CancelEventArgs e)
		{
			e.Cancel = m_ctrlRequiredNominalRageUpDown.Text != m_strNominalRageRawValue;
			if (e.Cancel == true)
			{
				m_strNominalRageRawValue = m_ctrlRequiredNominalRageUpDown.Text;

				FLASHWINFO fInfo = new FLASHWINFO();

				fInfo.cbSize = System.Convert.ToUInt32(Marshal.SizeOf(typeof(FLASHWINFO)));
				fInfo.hwnd = this.Handle;
				fInfo.dwFlags = (int)FLASHWINFOFLAGS.FLASHW_ALL;
				fInfo.dwTimeout = 100;
				fInfo.uCount = 5;
				FlashWindowEx(ref fInfo);

				SystemSounds.Beep.Play();
				m_ctrlRequiredNominalRageUpDown.Select(0, m_ctrlRequiredNominalRageUpDown.Text.Length);
			}
		}

		private void m_ctrlRequiredNominalRageUpDown_LostFocus(object sender, EventArgs e)
		{
			m_strNominalRageRawValue = m_ctrlRequiredNominalRageUpDown.Text;
		}

		private void m_ctrlPinPositionPage_BeforeDisplay(object sender, EventArgs e)
		{
		}

		private void m_ctrlWizard_Cancel(object sender, EventArgs e)
		{

		}

	}
}
