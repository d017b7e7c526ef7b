using System;
using System.Drawing;

namespace IXRIRIO.SdcSSPGUI_CS
{
    public class CAddressingWizard : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private Divelements.WizardFramework.Wizard m_ctrlAddressingWizard;
        private Divelements.WizardFramework.WizardPage m_ctrlFirstWizardPage;
        private System.Windows.Forms.RadioButton m_ctrlMoreRadioButton;
        private System.Windows.Forms.RadioButton m_ctrlOneAndOnlyRadioButton;
        private Divelements.WizardFramework.WizardPage m_ctrlAutodetectWizardPage;
        private System.Windows.Forms.RadioButton m_ctrlManualEnterRadioButton;
        private System.Windows.Forms.RadioButton m_ctrlAutodetectRadioButton;
        private Divelements.WizardFramework.WizardPage m_ctrlManualEnterWizardPage;
        private System.Windows.Forms.TextBox m_ctrlSerialNumberTextBox;
        private Divelements.WizardFramework.FinishPage m_ctrlFinishWizardPage;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private string m_strDetectCommand;
        private string[] m_strShowCommandsWrite;
        private string[] m_strShowCommandsRead;
        private string[] m_strShowCommandsWriteValues;
        private System.Windows.Forms.Timer m_ctrlShowNumberTimer;
        private System.Windows.Forms.PictureBox m_ctrlPictureBox2;
        private System.Windows.Forms.PictureBox m_ctrlPictureBox1;
        private System.Windows.Forms.PictureBox m_ctrlPictureBox4;
        private System.Windows.Forms.PictureBox m_ctrlPictureBox3;
        private System.Windows.Forms.PictureBox m_ctrlPictureBox5;
        private IXRIRIO.BaseInterfaces.IfProtocolAdapter m_ProtocolAdapter;
        private Divelements.WizardFramework.WizardPage m_ctrlDetectingWizardPage;
        private System.Windows.Forms.Label m_ctrlDetectedNumberLabel;
        private System.Windows.Forms.Label m_ctrlDetectedCaptionLabel;
        private System.Windows.Forms.Label m_ctrlEnterNumberLabel;
        private System.Windows.Forms.Label m_ctrlReadDisplayLabel;
        private System.Drawing.Font m_SmallFont;


        private System.Windows.Forms.PictureBox m_ctrlPictureBox6;
        private IXRIRIO.ResourceManager.CLanguageResourceManager m_rm;

        //------------------------------------------------------------------------------
        private bool m_bTerminateThread;
        private bool m_bThreadRunning;
        private bool m_bShowNumber;


        //------------------------------------------------------------------------------
        private void InitializeComponentLanguages()
        {
            m_rm.initForm( this );

            this.Text = m_rm.getString( "2" );

            // clean up Wizard strings
            this.m_ctrlAddressingWizard.NextText = m_rm.getString( "strNext" );
            this.m_ctrlAddressingWizard.PreviousText = m_rm.getString( "strPrevious" );
            this.m_ctrlAddressingWizard.FinishText = m_rm.getString( "strFinish" );
            this.m_ctrlAddressingWizard.CancelText = m_rm.getString( "m_ctrlCancelButton" );
            // PAGE 0
            this.m_ctrlFirstWizardPage.Description = m_rm.getString( "m_ctrlFirstWizardPage_Desc" );
            this.m_ctrlFirstWizardPage.ProceedText = m_rm.getString( "m_ctrlFirstWizardPage_Proceed" );
            // PAGE 1
            this.m_ctrlAutodetectWizardPage.Description = m_rm.getString( "m_ctrlAutodetectWizardPage_Desc" );
            this.m_ctrlAutodetectWizardPage.ProceedText = m_rm.getString( "m_ctrlAutodetectWizardPage_Proceed" );
           
            // PAGE 2
            this.m_ctrlManualEnterWizardPage.Description = m_rm.getString( "m_ctrlManualEnterWizardPage_Desc" );
            this.m_ctrlManualEnterWizardPage.ProceedText = m_rm.getString( "m_ctrlManualEnterWizardPage_Proceed" );

            // PAGE 3
            this.m_ctrlFinishWizardPage.ProceedText = m_rm.getString( "m_ctrlFinishWizardPage_Proceed" );

            // Custom PAGE
            this.m_ctrlDetectingWizardPage.Description = m_rm.getString( "m_ctrlDetectingWizardPage_Desc" );
            this.m_ctrlDetectingWizardPage.ProceedText = m_rm.getString( "m_ctrlDetectingWizardPage_Proceed" );
        }


        //------------------------------------------------------------------------------
        public CAddressingWizard( IXRIRIO.BaseInterfaces.IfProtocolAdapter a_ProtocolAdapter, string[] a_strParams, IXRIRIO.ResourceManager.CLanguageResourceManager a_rm )
        {
            InitializeComponent();
            m_rm = a_rm;
            InitializeComponentLanguages();

            // damit der Hintergrund nicht weiß ist.
            this.m_ctrlFirstWizardPage.BackColor    = System.Drawing.SystemColors.Control;
            this.m_ctrlDetectingWizardPage.BackColor = System.Drawing.SystemColors.Control;
            this.m_ctrlAutodetectWizardPage.BackColor = System.Drawing.SystemColors.Control;
            this.m_ctrlManualEnterWizardPage.BackColor = System.Drawing.SystemColors.Control;

            m_SmallFont = new Font( "Arial", 6 );
            
            this.OnCheckChanged( null, null );

            if ( a_strParams.Length < 5 )
            {
                throw new System.ArgumentException( "Es wurden nicht genügent Parameter übergeben." );
            }

            m_strDetectCommand = a_strParams[1];
            int i = 2;

            m_strShowCommandsRead = new string[int.Parse( a_strParams[i] )];
            i++;
            for ( int j = 0; j < m_strShowCommandsRead.Length; j++ )
            {
                m_strShowCommandsRead[j] = a_strParams[i];
                i++;
            }
            m_strShowCommandsWrite = new string[int.Parse( a_strParams[i] )];
            m_strShowCommandsWriteValues = new string[int.Parse( a_strParams[i] )];
            i++;
            for ( int j = 0; j < m_strShowCommandsWrite.Length; j++ )
            {
                m_strShowCommandsWrite[j] = a_strParams[i];
                i++;
                m_strShowCommandsWriteValues[j] = a_strParams[i];
                i++;
            }
            
            m_ProtocolAdapter = a_ProtocolAdapter;
        }


        //------------------------------------------------------------------------------
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                m_SmallFont.Dispose();
                while (m_bThreadRunning)
                {
                    System.Threading.Thread.Sleep(100);
                } 
                
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CAddressingWizard));
            this.m_ctrlAddressingWizard = new Divelements.WizardFramework.Wizard();
            this.m_ctrlFirstWizardPage = new Divelements.WizardFramework.WizardPage();
            this.m_ctrlMoreRadioButton = new System.Windows.Forms.RadioButton();
            this.m_ctrlPictureBox2 = new System.Windows.Forms.PictureBox();
            this.m_ctrlOneAndOnlyRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_ctrlPictureBox1 = new System.Windows.Forms.PictureBox();
            this.m_ctrlDetectingWizardPage = new Divelements.WizardFramework.WizardPage();
            this.m_ctrlPictureBox6 = new System.Windows.Forms.PictureBox();
            this.m_ctrlDetectedNumberLabel = new System.Windows.Forms.Label();
            this.m_ctrlDetectedCaptionLabel = new System.Windows.Forms.Label();
            this.m_ctrlAutodetectWizardPage = new Divelements.WizardFramework.WizardPage();
            this.m_ctrlPictureBox4 = new System.Windows.Forms.PictureBox();
            this.m_ctrlPictureBox3 = new System.Windows.Forms.PictureBox();
            this.m_ctrlManualEnterRadioButton = new System.Windows.Forms.RadioButton();
            this.m_ctrlAutodetectRadioButton = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.m_ctrlManualEnterWizardPage = new Divelements.WizardFramework.WizardPage();
            this.m_ctrlEnterNumberLabel = new System.Windows.Forms.Label();
            this.m_ctrlReadDisplayLabel = new System.Windows.Forms.Label();
            this.m_ctrlSerialNumberTextBox = new System.Windows.Forms.TextBox();
            this.m_ctrlPictureBox5 = new System.Windows.Forms.PictureBox();
            this.m_ctrlFinishWizardPage = new Divelements.WizardFramework.FinishPage();
            this.m_ctrlShowNumberTimer = new System.Windows.Forms.Timer(this.components);
            this.m_ctrlAddressingWizard.SuspendLayout();
            this.m_ctrlFirstWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlPictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlPictureBox1)).BeginInit();
            this.m_ctrlDetectingWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlPictureBox6)).BeginInit();
            this.m_ctrlAutodetectWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlPictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlPictureBox3)).BeginInit();
            this.m_ctrlManualEnterWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlPictureBox5)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ctrlAddressingWizard
            // 
            this.m_ctrlAddressingWizard.BannerImage = ((System.Drawing.Image)(resources.GetObject("m_ctrlAddressingWizard.BannerImage")));
            this.m_ctrlAddressingWizard.Controls.Add( this.m_ctrlFirstWizardPage );
            this.m_ctrlAddressingWizard.Controls.Add( this.m_ctrlAutodetectWizardPage );
            this.m_ctrlAddressingWizard.Controls.Add( this.m_ctrlManualEnterWizardPage );
            this.m_ctrlAddressingWizard.Controls.Add( this.m_ctrlFinishWizardPage );
            this.m_ctrlAddressingWizard.Controls.Add( this.m_ctrlDetectingWizardPage );
            this.m_ctrlAddressingWizard.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlAddressingWizard.MarginImage = ((System.Drawing.Image)(resources.GetObject("m_ctrlAddressingWizard.MarginImage")));
            this.m_ctrlAddressingWizard.Name = "m_ctrlAddressingWizard";
            this.m_ctrlAddressingWizard.OwnerForm = this;
            this.m_ctrlAddressingWizard.Size = new System.Drawing.Size(600, 457);
            this.m_ctrlAddressingWizard.TabIndex = 0;
            this.m_ctrlAddressingWizard.Finish += new System.EventHandler( this.m_ctrlAddressingWizard_Finish );
            this.m_ctrlAddressingWizard.Cancel += new System.EventHandler( this.m_ctrlAddressingWizard_Cancel );
            // 
            // m_ctrlFirstWizardPage
            // 
            this.m_ctrlFirstWizardPage.BackColor = System.Drawing.Color.White;
            this.m_ctrlFirstWizardPage.Controls.Add( this.m_ctrlMoreRadioButton );
            this.m_ctrlFirstWizardPage.Controls.Add( this.m_ctrlPictureBox2 );
            this.m_ctrlFirstWizardPage.Controls.Add( this.m_ctrlOneAndOnlyRadioButton );
            this.m_ctrlFirstWizardPage.Controls.Add( this.groupBox1 );
            this.m_ctrlFirstWizardPage.Controls.Add( this.m_ctrlPictureBox1 );
            this.m_ctrlFirstWizardPage.Description = "This should be a piece of descriptive text about this page.";
            this.m_ctrlFirstWizardPage.Location = new System.Drawing.Point(38, 92);
            this.m_ctrlFirstWizardPage.Name = "m_ctrlFirstWizardPage";
            this.m_ctrlFirstWizardPage.NextPage = this.m_ctrlDetectingWizardPage;
            this.m_ctrlFirstWizardPage.Size = new System.Drawing.Size(540, 295);
            this.m_ctrlFirstWizardPage.TabIndex = 1004;
            this.m_ctrlFirstWizardPage.Text = "Wizard Page";
            this.m_ctrlFirstWizardPage.BeforeDisplay += new System.EventHandler( this.m_ctrlFirstWizardPage_BeforeDisplay );
            // 
            // m_ctrlMoreRadioButton
            // 
            this.m_ctrlMoreRadioButton.Location = new System.Drawing.Point(40, 143);
            this.m_ctrlMoreRadioButton.Name = "m_ctrlMoreRadioButton";
            this.m_ctrlMoreRadioButton.Size = new System.Drawing.Size(360, 104);
            this.m_ctrlMoreRadioButton.TabIndex = 4;
            this.m_ctrlMoreRadioButton.Text = "m_ctrlMoreRadioButton";
            this.m_ctrlMoreRadioButton.CheckedChanged += new System.EventHandler( this.OnCheckChanged );
            // 
            // m_ctrlPictureBox2
            // 
            this.m_ctrlPictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlPictureBox2.Image")));
            this.m_ctrlPictureBox2.Location = new System.Drawing.Point(408, 143);
            this.m_ctrlPictureBox2.Name = "m_ctrlPictureBox2";
            this.m_ctrlPictureBox2.Size = new System.Drawing.Size(113, 104);
            this.m_ctrlPictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_ctrlPictureBox2.TabIndex = 3;
            this.m_ctrlPictureBox2.TabStop = false;
            this.m_ctrlPictureBox2.Click += new System.EventHandler( this.m_ctrlPictureBox2_Click );
            // 
            // m_ctrlOneAndOnlyRadioButton
            // 
            this.m_ctrlOneAndOnlyRadioButton.Checked = true;
            this.m_ctrlOneAndOnlyRadioButton.Location = new System.Drawing.Point(40, 24);
            this.m_ctrlOneAndOnlyRadioButton.Name = "m_ctrlOneAndOnlyRadioButton";
            this.m_ctrlOneAndOnlyRadioButton.Size = new System.Drawing.Size(360, 104);
            this.m_ctrlOneAndOnlyRadioButton.TabIndex = 2;
            this.m_ctrlOneAndOnlyRadioButton.TabStop = true;
            this.m_ctrlOneAndOnlyRadioButton.Text = "m_ctrlOneAndOnlyRadioButton";
            this.m_ctrlOneAndOnlyRadioButton.CheckedChanged += new System.EventHandler( this.OnCheckChanged );
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(32, 134);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(496, 3);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // m_ctrlPictureBox1
            // 
            this.m_ctrlPictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlPictureBox1.Image")));
            this.m_ctrlPictureBox1.Location = new System.Drawing.Point(408, 24);
            this.m_ctrlPictureBox1.Name = "m_ctrlPictureBox1";
            this.m_ctrlPictureBox1.Size = new System.Drawing.Size(96, 104);
            this.m_ctrlPictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_ctrlPictureBox1.TabIndex = 0;
            this.m_ctrlPictureBox1.TabStop = false;
            // 
            // m_ctrlDetectingWizardPage
            // 
            this.m_ctrlDetectingWizardPage.BackColor = System.Drawing.Color.White;
            this.m_ctrlDetectingWizardPage.Controls.Add( this.m_ctrlPictureBox6 );
            this.m_ctrlDetectingWizardPage.Controls.Add( this.m_ctrlDetectedNumberLabel );
            this.m_ctrlDetectingWizardPage.Controls.Add( this.m_ctrlDetectedCaptionLabel );
            this.m_ctrlDetectingWizardPage.Description = "This should be a piece of descriptive text about this page.";
            this.m_ctrlDetectingWizardPage.Location = new System.Drawing.Point(38, 92);
            this.m_ctrlDetectingWizardPage.Name = "m_ctrlDetectingWizardPage";
            this.m_ctrlDetectingWizardPage.NextPage = this.m_ctrlAutodetectWizardPage;
            this.m_ctrlDetectingWizardPage.PreviousPage = this.m_ctrlFirstWizardPage;
            this.m_ctrlDetectingWizardPage.Size = new System.Drawing.Size(540, 295);
            this.m_ctrlDetectingWizardPage.TabIndex = 1008;
            this.m_ctrlDetectingWizardPage.Text = "Wizard Page";
            this.m_ctrlDetectingWizardPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler( this.m_ctrlDetectingWizardPage_BeforeMoveNext );
            this.m_ctrlDetectingWizardPage.BeforeMoveBack += new Divelements.WizardFramework.WizardPageEventHandler( this.m_ctrlDetectingWizardPage_BeforeMoveBack );
            this.m_ctrlDetectingWizardPage.BeforeDisplay += new System.EventHandler( this.m_ctrlDetectingWizardPage_BeforeDisplay );
            // 
            // m_ctrlPictureBox6
            // 
            this.m_ctrlPictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlPictureBox6.Image")));
            this.m_ctrlPictureBox6.Location = new System.Drawing.Point(192, 8);
            this.m_ctrlPictureBox6.Name = "m_ctrlPictureBox6";
            this.m_ctrlPictureBox6.Size = new System.Drawing.Size(178, 184);
            this.m_ctrlPictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_ctrlPictureBox6.TabIndex = 8;
            this.m_ctrlPictureBox6.TabStop = false;
            // 
            // m_ctrlDetectedNumberLabel
            // 
            this.m_ctrlDetectedNumberLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_ctrlDetectedNumberLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ctrlDetectedNumberLabel.Location = new System.Drawing.Point(201, 264);
            this.m_ctrlDetectedNumberLabel.Name = "m_ctrlDetectedNumberLabel";
            this.m_ctrlDetectedNumberLabel.Size = new System.Drawing.Size(160, 16);
            this.m_ctrlDetectedNumberLabel.TabIndex = 7;
            this.m_ctrlDetectedNumberLabel.Text = "-";
            this.m_ctrlDetectedNumberLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.m_ctrlDetectedNumberLabel.TextChanged += new System.EventHandler( this.m_ctrlDetectedNumberLabel_TextChanged );
            // 
            // m_ctrlDetectedCaptionLabel
            // 
            this.m_ctrlDetectedCaptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ctrlDetectedCaptionLabel.Location = new System.Drawing.Point(85, 232);
            this.m_ctrlDetectedCaptionLabel.Name = "m_ctrlDetectedCaptionLabel";
            this.m_ctrlDetectedCaptionLabel.Size = new System.Drawing.Size(392, 16);
            this.m_ctrlDetectedCaptionLabel.TabIndex = 6;
            this.m_ctrlDetectedCaptionLabel.Text = "m_ctrlDetectedCaptionLabel";
            this.m_ctrlDetectedCaptionLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // m_ctrlAutodetectWizardPage
            // 
            this.m_ctrlAutodetectWizardPage.BackColor = System.Drawing.Color.White;
            this.m_ctrlAutodetectWizardPage.Controls.Add( this.m_ctrlPictureBox4 );
            this.m_ctrlAutodetectWizardPage.Controls.Add( this.m_ctrlPictureBox3 );
            this.m_ctrlAutodetectWizardPage.Controls.Add( this.m_ctrlManualEnterRadioButton );
            this.m_ctrlAutodetectWizardPage.Controls.Add( this.m_ctrlAutodetectRadioButton );
            this.m_ctrlAutodetectWizardPage.Controls.Add( this.groupBox2 );
            this.m_ctrlAutodetectWizardPage.Description = "This should be a piece of descriptive text about this page.";
            this.m_ctrlAutodetectWizardPage.Location = new System.Drawing.Point(38, 92);
            this.m_ctrlAutodetectWizardPage.Name = "m_ctrlAutodetectWizardPage";
            this.m_ctrlAutodetectWizardPage.NextPage = this.m_ctrlManualEnterWizardPage;
            this.m_ctrlAutodetectWizardPage.PreviousPage = this.m_ctrlDetectingWizardPage;
            this.m_ctrlAutodetectWizardPage.Size = new System.Drawing.Size(540, 295);
            this.m_ctrlAutodetectWizardPage.TabIndex = 1006;
            this.m_ctrlAutodetectWizardPage.Text = "Wizard Page";
            this.m_ctrlAutodetectWizardPage.BeforeDisplay += new System.EventHandler( this.m_ctrlAutodetectWizardPage_BeforeDisplay );
            // 
            // m_ctrlPictureBox4
            // 
            this.m_ctrlPictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlPictureBox4.Image")));
            this.m_ctrlPictureBox4.Location = new System.Drawing.Point(408, 143);
            this.m_ctrlPictureBox4.Name = "m_ctrlPictureBox4";
            this.m_ctrlPictureBox4.Size = new System.Drawing.Size(113, 104);
            this.m_ctrlPictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_ctrlPictureBox4.TabIndex = 6;
            this.m_ctrlPictureBox4.TabStop = false;
            // 
            // m_ctrlPictureBox3
            // 
            this.m_ctrlPictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlPictureBox3.Image")));
            this.m_ctrlPictureBox3.Location = new System.Drawing.Point(408, 24);
            this.m_ctrlPictureBox3.Name = "m_ctrlPictureBox3";
            this.m_ctrlPictureBox3.Size = new System.Drawing.Size(113, 104);
            this.m_ctrlPictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_ctrlPictureBox3.TabIndex = 5;
            this.m_ctrlPictureBox3.TabStop = false;
            // 
            // m_ctrlManualEnterRadioButton
            // 
            this.m_ctrlManualEnterRadioButton.Location = new System.Drawing.Point(40, 143);
            this.m_ctrlManualEnterRadioButton.Name = "m_ctrlManualEnterRadioButton";
            this.m_ctrlManualEnterRadioButton.Size = new System.Drawing.Size(360, 104);
            this.m_ctrlManualEnterRadioButton.TabIndex = 4;
            this.m_ctrlManualEnterRadioButton.Text = "m_ctrlManualEnterRadioButton";
            this.m_ctrlManualEnterRadioButton.CheckedChanged += new System.EventHandler( this.OnCheckChanged );
            // 
            // m_ctrlAutodetectRadioButton
            // 
            this.m_ctrlAutodetectRadioButton.Checked = true;
            this.m_ctrlAutodetectRadioButton.Location = new System.Drawing.Point(40, 24);
            this.m_ctrlAutodetectRadioButton.Name = "m_ctrlAutodetectRadioButton";
            this.m_ctrlAutodetectRadioButton.Size = new System.Drawing.Size(360, 104);
            this.m_ctrlAutodetectRadioButton.TabIndex = 3;
            this.m_ctrlAutodetectRadioButton.TabStop = true;
            this.m_ctrlAutodetectRadioButton.Text = "m_ctrlAutodetectRadioButton";
            this.m_ctrlAutodetectRadioButton.CheckedChanged += new System.EventHandler( this.OnCheckChanged );
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(32, 134);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(496, 3);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            // 
            // m_ctrlManualEnterWizardPage
            // 
            this.m_ctrlManualEnterWizardPage.BackColor = System.Drawing.Color.White;
            this.m_ctrlManualEnterWizardPage.Controls.Add( this.m_ctrlEnterNumberLabel );
            this.m_ctrlManualEnterWizardPage.Controls.Add( this.m_ctrlReadDisplayLabel );
            this.m_ctrlManualEnterWizardPage.Controls.Add( this.m_ctrlSerialNumberTextBox );
            this.m_ctrlManualEnterWizardPage.Controls.Add( this.m_ctrlPictureBox5 );
            this.m_ctrlManualEnterWizardPage.Description = "This should be a piece of descriptive text about this page.";
            this.m_ctrlManualEnterWizardPage.Location = new System.Drawing.Point(38, 92);
            this.m_ctrlManualEnterWizardPage.Name = "m_ctrlManualEnterWizardPage";
            this.m_ctrlManualEnterWizardPage.NextPage = this.m_ctrlFinishWizardPage;
            this.m_ctrlManualEnterWizardPage.PreviousPage = this.m_ctrlAutodetectWizardPage;
            this.m_ctrlManualEnterWizardPage.Size = new System.Drawing.Size(540, 295);
            this.m_ctrlManualEnterWizardPage.TabIndex = 1007;
            this.m_ctrlManualEnterWizardPage.Text = "Wizard Page";
            this.m_ctrlManualEnterWizardPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler( this.m_ctrlManualEnterWizardPage_BeforeMoveNext );
            this.m_ctrlManualEnterWizardPage.BeforeMoveBack += new Divelements.WizardFramework.WizardPageEventHandler( this.m_ctrlManualEnterWizardPage_BeforeMoveBack );
            this.m_ctrlManualEnterWizardPage.BeforeDisplay += new System.EventHandler( this.m_ctrlManualEnterWizardPage_BeforeDisplay );
            // 
            // m_ctrlEnterNumberLabel
            // 
            this.m_ctrlEnterNumberLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ctrlEnterNumberLabel.Location = new System.Drawing.Point(32, 216);
            this.m_ctrlEnterNumberLabel.Name = "m_ctrlEnterNumberLabel";
            this.m_ctrlEnterNumberLabel.Size = new System.Drawing.Size(168, 24);
            this.m_ctrlEnterNumberLabel.TabIndex = 3;
            this.m_ctrlEnterNumberLabel.Text = "2. Seriennummer eintragen";
            this.m_ctrlEnterNumberLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_ctrlReadDisplayLabel
            // 
            this.m_ctrlReadDisplayLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_ctrlReadDisplayLabel.Location = new System.Drawing.Point(32, 8);
            this.m_ctrlReadDisplayLabel.Name = "m_ctrlReadDisplayLabel";
            this.m_ctrlReadDisplayLabel.Size = new System.Drawing.Size(160, 40);
            this.m_ctrlReadDisplayLabel.TabIndex = 2;
            this.m_ctrlReadDisplayLabel.Text = "1. Anzeige ablesen";
            // 
            // m_ctrlSerialNumberTextBox
            // 
            this.m_ctrlSerialNumberTextBox.Location = new System.Drawing.Point(240, 216);
            this.m_ctrlSerialNumberTextBox.Name = "m_ctrlSerialNumberTextBox";
            this.m_ctrlSerialNumberTextBox.Size = new System.Drawing.Size(120, 20);
            this.m_ctrlSerialNumberTextBox.TabIndex = 1;
            this.m_ctrlSerialNumberTextBox.Text = "0";
            this.m_ctrlSerialNumberTextBox.TextChanged += new System.EventHandler( this.m_ctrlSerialNumberTextBox_TextChanged );
            // 
            // m_ctrlPictureBox5
            // 
            this.m_ctrlPictureBox5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_ctrlPictureBox5.Image = ((System.Drawing.Image)(resources.GetObject("m_ctrlPictureBox5.Image")));
            this.m_ctrlPictureBox5.Location = new System.Drawing.Point(192, 8);
            this.m_ctrlPictureBox5.Name = "m_ctrlPictureBox5";
            this.m_ctrlPictureBox5.Size = new System.Drawing.Size(202, 185);
            this.m_ctrlPictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.m_ctrlPictureBox5.TabIndex = 4;
            this.m_ctrlPictureBox5.TabStop = false;
            this.m_ctrlPictureBox5.Paint += new System.Windows.Forms.PaintEventHandler( this.m_ctrlPictureBox5_Paint );
            // 
            // m_ctrlFinishWizardPage
            // 
            this.m_ctrlFinishWizardPage.BackColor = System.Drawing.Color.White;
            this.m_ctrlFinishWizardPage.FinishText = "You have successfully completed the Sample Wizard.";
            this.m_ctrlFinishWizardPage.Location = new System.Drawing.Point(38, 92);
            this.m_ctrlFinishWizardPage.Name = "m_ctrlFinishWizardPage";
            this.m_ctrlFinishWizardPage.PreviousPage = this.m_ctrlManualEnterWizardPage;
            this.m_ctrlFinishWizardPage.Size = new System.Drawing.Size(540, 295);
            this.m_ctrlFinishWizardPage.TabIndex = 1005;
            this.m_ctrlFinishWizardPage.Text = "Completing the Sample Wizard";
            this.m_ctrlFinishWizardPage.BeforeDisplay += new System.EventHandler( this.m_ctrlFinishWizardPage_BeforeDisplay );
            // 
            // m_ctrlShowNumberTimer
            // 
            this.m_ctrlShowNumberTimer.Enabled = true;
            this.m_ctrlShowNumberTimer.Interval = 1000;
            this.m_ctrlShowNumberTimer.Tick += new System.EventHandler( this.m_ctrlShowNumberTimer_Tick );
            // 
            // CAddressingWizard
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(600, 457);
            this.Controls.Add( this.m_ctrlAddressingWizard );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "CAddressingWizard";
            this.Text = "CAddressingWizard";
            this.Closed += new System.EventHandler( this.CAddressingWizard_Closed );
            this.Closing += new System.ComponentModel.CancelEventHandler( this.CAddressingWizard_Closing );
            this.m_ctrlAddressingWizard.ResumeLayout( false );
            this.m_ctrlFirstWizardPage.ResumeLayout( false );
            this.m_ctrlFirstWizardPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlPictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlPictureBox1)).EndInit();
            this.m_ctrlDetectingWizardPage.ResumeLayout( false );
            this.m_ctrlDetectingWizardPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlPictureBox6)).EndInit();
            this.m_ctrlAutodetectWizardPage.ResumeLayout( false );
            this.m_ctrlAutodetectWizardPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlPictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlPictureBox3)).EndInit();
            this.m_ctrlManualEnterWizardPage.ResumeLayout( false );
            this.m_ctrlManualEnterWizardPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlPictureBox5)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        void OnCheckChanged( object sender, EventArgs e )
        {
            if ( this.m_ctrlOneAndOnlyRadioButton.Checked )
            {
                this.m_ctrlFirstWizardPage.NextPage = this.m_ctrlFinishWizardPage;
                this.m_ctrlFinishWizardPage.PreviousPage = this.m_ctrlFirstWizardPage;
                return;
            }

            if ( this.m_ctrlSerialNumberTextBox.Text == "-1" )
                this.m_ctrlSerialNumberTextBox.Text = "0";

            this.m_ctrlFirstWizardPage.NextPage = this.m_ctrlAutodetectWizardPage;
            this.m_ctrlAutodetectWizardPage.PreviousPage = this.m_ctrlFirstWizardPage;

            if ( this.m_ctrlAutodetectRadioButton.Checked )
            {
                this.m_ctrlAutodetectWizardPage.NextPage = m_ctrlDetectingWizardPage;

                this.m_ctrlDetectingWizardPage.PreviousPage = this.m_ctrlAutodetectWizardPage;
                this.m_ctrlDetectingWizardPage.NextPage = this.m_ctrlFinishWizardPage;
                this.m_ctrlFinishWizardPage.PreviousPage = this.m_ctrlDetectingWizardPage;
                return;
            }

            this.m_ctrlAutodetectWizardPage.NextPage = this.m_ctrlManualEnterWizardPage;
            this.m_ctrlManualEnterWizardPage.PreviousPage = this.m_ctrlAutodetectWizardPage;
            this.m_ctrlManualEnterWizardPage.NextPage = this.m_ctrlFinishWizardPage;
            this.m_ctrlFinishWizardPage.PreviousPage = this.m_ctrlManualEnterWizardPage;
        }


        private void m_ctrlFinishWizardPage_BeforeDisplay( object sender, EventArgs e )
        {
            m_bTerminateThread = true;

            string strText = "";

            if ( this.m_ctrlAutodetectRadioButton.Checked && this.m_ctrlMoreRadioButton.Checked )
            {
                this.m_ctrlSerialNumberTextBox.Text = this.m_ctrlDetectedNumberLabel.Text; 
                strText = m_rm.getString( "strFinish1" ).Replace( "$SerNr$", this.m_ctrlSerialNumberTextBox.Text );
            }

            if ( this.m_ctrlOneAndOnlyRadioButton.Checked )
            {
                this.m_ctrlSerialNumberTextBox.Text = "-1";
                strText = m_rm.getString( "strFinish2" );
            }

            if ( this.m_ctrlManualEnterRadioButton.Checked && this.m_ctrlMoreRadioButton.Checked )
            {
                strText = m_rm.getString( "strFinish3" ).Replace( "$SerNr$", this.m_ctrlSerialNumberTextBox.Text );
            }
            this.m_ctrlFinishWizardPage.FinishText = strText;
        }

        private void m_ctrlAutodetectWizardPage_BeforeDisplay( object sender, EventArgs e )
        {
            m_bTerminateThread = true;
        }
        private void m_ctrlSerialNumberTextBox_TextChanged( object sender, EventArgs e )
        {
            if ( this.m_ctrlSerialNumberTextBox.Text.StartsWith( "-" ) )
            {
                this.m_ctrlManualEnterWizardPage.AllowMoveNext = false;
                return;
            }
            try
            {
                uint.Parse( this.m_ctrlSerialNumberTextBox.Text );
                this.m_ctrlManualEnterWizardPage.AllowMoveNext = true;
            }
            catch
            {
                this.m_ctrlManualEnterWizardPage.AllowMoveNext = false;
            }
        }

        private void m_ctrlManualEnterWizardPage_BeforeDisplay( object sender, EventArgs e )
        {
            while (m_bThreadRunning)
            {
                System.Threading.Thread.Sleep(100);
            } 
            
            System.Threading.Thread thrd = new System.Threading.Thread( new System.Threading.ThreadStart( this.showNumberThread ) );
            thrd.IsBackground = true;
            m_bTerminateThread = false;
            thrd.Start();
        }

        public int serialNr
        {
            get { return (int)long.Parse( this.m_ctrlSerialNumberTextBox.Text ); }
            set { this.m_ctrlSerialNumberTextBox.Text = value.ToString(); }
        }
         
        private void showNumberThread()
        {
            while (m_bThreadRunning)
            {
                System.Threading.Thread.Sleep(100);
            } 

            try
            {
                m_bThreadRunning = true;
                bool bReconnect = true;
                try
                {
                    this.m_ProtocolAdapter.disconnectFromDevice();
                }
                catch
                {
                    bReconnect = false;
                }
                string[] strDeviceParams = m_ProtocolAdapter.getDeviceParams();
                int iNumParamsToSet = System.Math.Max( strDeviceParams.Length, 4 );
                string[] strNewDeviceParams = new string[iNumParamsToSet];
                for ( int i = 0; i < strDeviceParams.Length; i++ )
                {
                    strNewDeviceParams[i] = strDeviceParams[i];
                }
                strNewDeviceParams[3] = "-2"; //unmögliche Deviceadresse, um nicht versehentlich was zu beschreiben
                this.m_ProtocolAdapter.setDeviceParams( strNewDeviceParams );

                this.m_ProtocolAdapter.connectToDevice();

                while ( !this.m_bTerminateThread )
                {
                    for ( int i = 0; i < this.m_strShowCommandsRead.Length; i++ )
                    {
                        byte bErrorCode = 0;
                        try
                        {
                            string val;
                            this.m_ProtocolAdapter.readItem( this.m_strShowCommandsRead[i], out val, out bErrorCode );
                        }
                        catch
                        {
                        }
                        System.Threading.Thread.Sleep( 2000 );
                    }

                    for ( int i = 0; i < this.m_strShowCommandsWrite.Length; i++ )
                    {
                        byte bErrorCode = 0;
                        try
                        {
                            this.m_ProtocolAdapter.writeSync( this.m_strShowCommandsWrite[i], this.m_strShowCommandsWriteValues[i], out bErrorCode );
                        }
                        catch
                        {
                        }
                        System.Threading.Thread.Sleep( 2000 );
                    }
                }

                this.m_ProtocolAdapter.disconnectFromDevice();

                //wieder auf alt zurücksetzen
                this.m_ProtocolAdapter.setDeviceParams( strDeviceParams );
                
                if ( bReconnect )
                {
                    this.m_ProtocolAdapter.connectToDevice();
                }

            }
            catch ( System.Exception )
            {
            }
            finally
            {
                m_bThreadRunning = false;
            }
        }

        private void m_ctrlAddressingWizard_Cancel( object sender, EventArgs e )
        {
            m_bTerminateThread = true;
        }

        private void CAddressingWizard_Closing( object sender, System.ComponentModel.CancelEventArgs e)
        {
            m_bTerminateThread = true;
        }

        private void m_ctrlShowNumberTimer_Tick( object sender, EventArgs e )
        {
            if ( this.m_ctrlPictureBox5.Visible )
            {
                m_bShowNumber = !m_bShowNumber;
                this.m_ctrlPictureBox5.Invalidate();
            }
        }

        private void m_ctrlPictureBox5_Paint( object sender, System.Windows.Forms.PaintEventArgs e )
        {
            e.Graphics.RotateTransform( 6.0f );
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            if ( m_bShowNumber )
            {
                e.Graphics.DrawString( "1234", m_SmallFont, System.Drawing.Brushes.LightGreen, 37, 30 );
                e.Graphics.DrawString( "4321", m_SmallFont, System.Drawing.Brushes.LightGreen, 82, 30 );
                e.Graphics.DrawString( "5678", m_SmallFont, System.Drawing.Brushes.LightGreen, 125, 30 );
            }
            else
            {
                e.Graphics.DrawString( "S-No", m_SmallFont, System.Drawing.Brushes.LightGreen, 37, 30 );
                e.Graphics.DrawString( "S-No", m_SmallFont, System.Drawing.Brushes.LightGreen, 82, 30 );
                e.Graphics.DrawString( "S-No", m_SmallFont, System.Drawing.Brushes.LightGreen, 125, 30 );
            }
        }

        private void m_ctrlDetectingWizardPage_BeforeDisplay( object sender, EventArgs e )
        {
            this.m_ctrlDetectedNumberLabel.Text = "-";
            this.m_ctrlDetectingWizardPage.AllowMoveNext = false;

            while (m_bThreadRunning)
            {
                System.Threading.Thread.Sleep(100);
            } 
            
            System.Threading.Thread thrd = new System.Threading.Thread( new System.Threading.ThreadStart( this.detectThread ) );
            thrd.IsBackground = true;

            m_bTerminateThread = false;
            thrd.Start();
        }

        private void detectThread()
        {
            while (m_bThreadRunning)
            {
                System.Threading.Thread.Sleep(100);
            } 

            try
            {
                m_bThreadRunning = true;
                bool bReconnect = true;
                try
                {
                    this.m_ProtocolAdapter.disconnectFromDevice();
                }
                catch
                {
                    bReconnect = false;
                }
                string[] strDeviceParams = m_ProtocolAdapter.getDeviceParams();
                int iNumParamsToSet = System.Math.Max( strDeviceParams.Length, 4 );
                string[] strNewDeviceParams = new string[iNumParamsToSet];
                for ( int i = 0; i < strDeviceParams.Length; i++ )
                {
                    strNewDeviceParams[i] = strDeviceParams[i];
                }
                strNewDeviceParams[3] = "-1"; //Broadcast
                this.m_ProtocolAdapter.setDeviceParams( strNewDeviceParams );

                this.m_ProtocolAdapter.connectToDevice();

                while ( !this.m_bTerminateThread )
                {
                    byte bErrorCode = 0;
                    try
                    {
                        string val;
                        this.m_ProtocolAdapter.readItem( this.m_strDetectCommand, out val, out bErrorCode );
                        if ( bErrorCode == 0 )
                            this.m_ctrlDetectedNumberLabel.Text = val;
                    }
                    catch
                    {
                    }
                }

                this.m_ProtocolAdapter.disconnectFromDevice();
                //wieder auf alt zurücksetzen
                this.m_ProtocolAdapter.setDeviceParams( strDeviceParams );
                if ( bReconnect )
                {
                    this.m_ProtocolAdapter.connectToDevice();
                }
            }
            catch ( System.Exception )
            {
            }
            finally
            {
                m_bThreadRunning = false;
            }
        }

        private void m_ctrlDetectedNumberLabel_TextChanged( object sender, EventArgs e )
        {
            this.m_ctrlDetectingWizardPage.AllowMoveNext = ( this.m_ctrlDetectedNumberLabel.Text != "-" );
        }

        private void m_ctrlAddressingWizard_Finish( object sender, EventArgs e )
        {
            m_bTerminateThread = true;
        }

        private void m_ctrlManualEnterWizardPage_BeforeMoveBack( object sender, System.ComponentModel.CancelEventArgs e )
        {
            m_bTerminateThread = true;
        }

        private void m_ctrlManualEnterWizardPage_BeforeMoveNext( object sender, System.ComponentModel.CancelEventArgs e )
        {
            m_bTerminateThread = true;
        }

        private void m_ctrlDetectingWizardPage_BeforeMoveBack( object sender, System.ComponentModel.CancelEventArgs e )
        {
            m_bTerminateThread = true;
        }

        private void m_ctrlDetectingWizardPage_BeforeMoveNext( object sender, System.ComponentModel.CancelEventArgs e )
        {
            m_bTerminateThread = true;
        }

        private void m_ctrlFirstWizardPage_BeforeDisplay( object sender, EventArgs e )
        {
        }

        private void CAddressingWizard_Closed( object sender, EventArgs e )
        {
        }

        private void m_ctrlPictureBox2_Click( object sender, EventArgs e )
        {
        }
    }
}
