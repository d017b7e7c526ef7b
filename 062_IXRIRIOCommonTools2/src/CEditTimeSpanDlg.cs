/*
 * Collects a duration in seconds through four up-down fields (days, hours, minutes, seconds) and
 * checks it against a lower and an upper limit when the user confirms. Callers set flagString,
 * minTime, maxTime and time before showing the dialog, then read time after it closes. Load
 * disables and zeroes the switched-off fields. The OK handler keeps the dialog open while the
 * value is out of range.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXRIRIO.CommonTools2
{
	public class CEditTimeSpanDlg : System.Windows.Forms.Form
	{
      private System.Windows.Forms.Button m_ctrlCancelButton;
      private System.Windows.Forms.Button m_ctrlOKButton;
      private System.Windows.Forms.NumericUpDown m_ctrlDaysNumericUpDown;
      private System.Windows.Forms.NumericUpDown m_ctrlHoursNumericUpDown;
      private System.Windows.Forms.NumericUpDown m_ctrlMinuteNumericUpDown;
      private System.Windows.Forms.NumericUpDown m_ctrlSecondsNumericUpDown;
      private System.Windows.Forms.Label m_ctrlDaysLabel;
      private System.Windows.Forms.Label m_ctrlMinutesLabel;
      private System.Windows.Forms.Label m_ctrlSecondsLabel;
      private System.Windows.Forms.Label m_ctrlHoursLabel;
		private System.ComponentModel.Container components = null;
      /// <summary>
      /// Inclusive bounds in seconds that the OK handler enforces; the defaults are 0 and
      /// int.MaxValue.
      /// </summary>
      private uint              m_nMinTime;
      private bool              m_bDays = true;
      private bool              m_bHoures = true;
      private bool              m_bMinutes = true;
      private bool              m_bSeconds = true;
      private uint              m_nMaxTime = int.MaxValue;

      public CEditTimeSpanDlg()
      {
	      //
	      // Required for Windows Form Designer support
	      //
         InitializeComponent();

         // Runs after InitializeComponent, so the controls it reaches through the form already
         // exist.
         CStaticLanguage.rm.initForm( this );	  
      }

      public uint minTime
      {
         get
         {
            return m_nMinTime;
         }
         set
         {
            m_nMinTime = value;
         }
      }

      /// <summary>The days and times allowed for editing.</summary>
      /// <value>A string with "DHMS" flags for enabling/disabling days, hour, 
      /// minutes and seconds editing.</value>
      public string flagString
      { 
         get
         {
            // Letters always come out in the fixed order D, H, M, S whatever order the setter got;
            // all flags off gives an empty string.
            string sRet = "";
            if( m_bDays ) sRet += "D";
            if( m_bHoures ) sRet += "H";
            if( m_bMinutes ) sRet += "M";
            if( m_bSeconds ) sRet += "S";
            return sRet;
         }
         set
         {
            // The match is case-sensitive and position does not matter: "SMD" switches hours off,
            // and "" switches every field off. These flags take effect only in Load, so set them
            // before showing the dialog.
            m_bDays     = ( value.IndexOf("D") >= 0 );
            m_bHoures   = ( value.IndexOf("H") >= 0 );
            m_bMinutes  = ( value.IndexOf("M") >= 0 );
            m_bSeconds  = ( value.IndexOf("S") >= 0 );
         }
      }

      public uint maxTime
      {
         get
         {
            return m_nMaxTime;
         }
         set
         {
            m_nMaxTime = value;
         }
      }


      public uint time
      {
         get
         {
            // Folds the fields into seconds using decimal arithmetic. For example, 1 day, 2 h, 3
            // min, 4 s gives ((1*24+2)*60+3)*60+4 = 93784.
            return (uint) ( ( ( ( m_ctrlDaysNumericUpDown.Value * 24 ) + 
                                m_ctrlHoursNumericUpDown.Value ) * 60 +
                                m_ctrlMinuteNumericUpDown.Value ) * 60 +
                                m_ctrlSecondsNumericUpDown.Value );
         }
         set
         {
            // Splits the seconds into components, so 93784 gives 1, 2, 3, 4. Assigning a Days
            // value above the control's Maximum throws ArgumentOutOfRangeException.
            TimeSpan timeSpan = TimeSpan.FromSeconds( value );
            m_ctrlDaysNumericUpDown.Value = timeSpan.Days;
            m_ctrlHoursNumericUpDown.Value = timeSpan.Hours;
            m_ctrlMinuteNumericUpDown.Value = timeSpan.Minutes;
            m_ctrlSecondsNumericUpDown.Value = timeSpan.Seconds;
         }
      }

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
      private void InitializeComponent()
      {
         this.m_ctrlCancelButton = new System.Windows.Forms.Button();
         this.m_ctrlOKButton = new System.Windows.Forms.Button();
         this.m_ctrlDaysNumericUpDown = new System.Windows.Forms.NumericUpDown();
         this.m_ctrlHoursNumericUpDown = new System.Windows.Forms.NumericUpDown();
         this.m_ctrlMinuteNumericUpDown = new System.Windows.Forms.NumericUpDown();
         this.m_ctrlSecondsNumericUpDown = new System.Windows.Forms.NumericUpDown();
         this.m_ctrlDaysLabel = new System.Windows.Forms.Label();
         this.m_ctrlHoursLabel = new System.Windows.Forms.Label();
         this.m_ctrlMinutesLabel = new System.Windows.Forms.Label();
         this.m_ctrlSecondsLabel = new System.Windows.Forms.Label();
         ((System.ComponentModel.ISupportInitialize)(this.m_ctrlDaysNumericUpDown)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_ctrlHoursNumericUpDown)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_ctrlMinuteNumericUpDown)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_ctrlSecondsNumericUpDown)).BeginInit();
         this.SuspendLayout();
         // 
         // m_ctrlCancelButton
         // 
         this.m_ctrlCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.m_ctrlCancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.m_ctrlCancelButton.Location = new System.Drawing.Point(320, 51);
         this.m_ctrlCancelButton.Name = "m_ctrlCancelButton";
         this.m_ctrlCancelButton.Size = new System.Drawing.Size(89, 26);
         this.m_ctrlCancelButton.TabIndex = 3;
         this.m_ctrlCancelButton.Text = "m_ctrlCancelButton";
         // 
         // m_ctrlOKButton
         // 
         this.m_ctrlOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.m_ctrlOKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
         this.m_ctrlOKButton.Location = new System.Drawing.Point(320, 19);
         this.m_ctrlOKButton.Name = "m_ctrlOKButton";
         this.m_ctrlOKButton.Size = new System.Drawing.Size(89, 26);
         this.m_ctrlOKButton.TabIndex = 2;
         this.m_ctrlOKButton.Text = "m_ctrlOKButton";
         this.m_ctrlOKButton.Click += new System.EventHandler(this.m_ctrlOKButton_Click);
         // 
         // m_ctrlDaysNumericUpDown
         // 
         this.m_ctrlDaysNumericUpDown.Location = new System.Drawing.Point(16, 46);
         this.m_ctrlDaysNumericUpDown.Maximum = new decimal(new int[] {
                                                                         24850,
                                                                         0,
                                                                         0,
                                                                         0});
         this.m_ctrlDaysNumericUpDown.Name = "m_ctrlDaysNumericUpDown";
         this.m_ctrlDaysNumericUpDown.Size = new System.Drawing.Size(64, 20);
         this.m_ctrlDaysNumericUpDown.TabIndex = 4;
         // 
         // m_ctrlHoursNumericUpDown
         // 
         this.m_ctrlHoursNumericUpDown.Location = new System.Drawing.Point(88, 46);
         this.m_ctrlHoursNumericUpDown.Maximum = new decimal(new int[] {
                                                                          23,
                                                                          0,
                                                                          0,
                                                                          0});
         this.m_ctrlHoursNumericUpDown.Name = "m_ctrlHoursNumericUpDown";
         this.m_ctrlHoursNumericUpDown.Size = new System.Drawing.Size(64, 20);
         this.m_ctrlHoursNumericUpDown.TabIndex = 5;
         // 
         // m_ctrlMinuteNumericUpDown
         // 
         this.m_ctrlMinuteNumericUpDown.Location = new System.Drawing.Point(160, 46);
         this.m_ctrlMinuteNumericUpDown.Maximum = new decimal(new int[] {
                                                                           59,
                                                                           0,
                                                                           0,
                                                                           0});
         this.m_ctrlMinuteNumericUpDown.Name = "m_ctrlMinuteNumericUpDown";
         this.m_ctrlMinuteNumericUpDown.Size = new System.Drawing.Size(64, 20);
         this.m_ctrlMinuteNumericUpDown.TabIndex = 6;
         // 
         // m_ctrlSecondsNumericUpDown
         // 
         this.m_ctrlSecondsNumericUpDown.Location = new System.Drawing.Point(232, 46);
         this.m_ctrlSecondsNumericUpDown.Maximum = new decimal(new int[] {
                                                                            59,
                                                                            0,
                                                                            0,
                                                                            0});
         this.m_ctrlSecondsNumericUpDown.Name = "m_ctrlSecondsNumericUpDown";
         this.m_ctrlSecondsNumericUpDown.Size = new System.Drawing.Size(64, 20);
         this.m_ctrlSecondsNumericUpDown.TabIndex = 7;
         // 
         // m_ctrlDaysLabel
         // 
         this.m_ctrlDaysLabel.Location = new System.Drawing.Point(16, 30);
         this.m_ctrlDaysLabel.Name = "m_ctrlDaysLabel";
         this.m_ctrlDaysLabel.Size = new System.Drawing.Size(64, 16);
         this.m_ctrlDaysLabel.TabIndex = 8;
         this.m_ctrlDaysLabel.Text = "m_ctrlDaysLabel";
         // 
         // m_ctrlHoursLabel
         // 
         this.m_ctrlHoursLabel.Location = new System.Drawing.Point(88, 30);
         this.m_ctrlHoursLabel.Name = "m_ctrlHoursLabel";
         this.m_ctrlHoursLabel.Size = new System.Drawing.Size(64, 16);
         this.m_ctrlHoursLabel.TabIndex = 9;
         this.m_ctrlHoursLabel.Text = "m_ctrlHoursLabel";
         // 
         // m_ctrlMinutesLabel
         // 
         this.m_ctrlMinutesLabel.Location = new System.Drawing.Point(160, 30);
         this.m_ctrlMinutesLabel.Name = "m_ctrlMinutesLabel";
         this.m_ctrlMinutesLabel.Size = new System.Drawing.Size(64, 16);
         this.m_ctrlMinutesLabel.TabIndex = 10;
         this.m_ctrlMinutesLabel.Text = "m_ctrlMinutesLabel";
         // 
         // m_ctrlSecondsLabel
         // 
         this.m_ctrlSecondsLabel.Location = new System.Drawing.Point(232, 30);
         this.m_ctrlSecondsLabel.Name = "m_ctrlSecondsLabel";
         this.m_ctrlSecondsLabel.Size = new System.Drawing.Size(64, 16);
         this.m_ctrlSecondsLabel.TabIndex = 11;
         this.m_ctrlSecondsLabel.Text = "m_ctrlSecondsLabel";
         // 
         // CEditTimeSpanDlg
         // 
         this.AcceptButton = this.m_ctrlOKButton;
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
         this.CancelButton = this.m_ctrlCancelButton;
         this.ClientSize = new System.Drawing.Size(426, 96);
         this.Controls.Add(this.m_ctrlSecondsLabel);
         this.Controls.Add(this.m_ctrlMinutesLabel);
         this.Controls.Add(this.m_ctrlHoursLabel);
         this.Controls.Add(this.m_ctrlDaysLabel);
         this.Controls.Add(this.m_ctrlSecondsNumericUpDown);
         this.Controls.Add(this.m_ctrlMinuteNumericUpDown);
         this.Controls.Add(this.m_ctrlHoursNumericUpDown);
         this.Controls.Add(this.m_ctrlDaysNumericUpDown);
         this.Controls.Add(this.m_ctrlCancelButton);
         this.Controls.Add(this.m_ctrlOKButton);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "CEditTimeSpanDlg";
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "CEditTimeSpanDlg";
         this.Load += new System.EventHandler(this.CEditTimeSpanDlg_Load);
         ((System.ComponentModel.ISupportInitialize)(this.m_ctrlDaysNumericUpDown)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_ctrlHoursNumericUpDown)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_ctrlMinuteNumericUpDown)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_ctrlSecondsNumericUpDown)).EndInit();
         this.ResumeLayout(false);

      }
		#endregion

      private void m_ctrlOKButton_Click(object sender, System.EventArgs e)
      {
         // The OK button already set DialogResult to OK. Resetting it to None keeps the form open
         // so the user can correct the value.
         if( time < minTime )
         {
            // The limit appears in TimeSpan's default format, for example 93784 seconds shows as
            // "1.02:03:04".
            MessageBox.Show(  CStaticLanguage.rm.getString("strTimeSpanTooLow").Replace("$MIN_TIME$",TimeSpan.FromSeconds(minTime).ToString()),
                              CStaticLanguage.rm.getString("strError"),
                              MessageBoxButtons.OK, MessageBoxIcon.Error );

            DialogResult = DialogResult.None;
         }

         // Runs even when the lower check failed.
         if( time > maxTime )
         {
            MessageBox.Show(  CStaticLanguage.rm.getString("strTimeSpanTooHigh").Replace("$MAX_TIME$",TimeSpan.FromSeconds(maxTime).ToString()),
                              CStaticLanguage.rm.getString("strError"),
                              MessageBoxButtons.OK, MessageBoxIcon.Error );

            DialogResult = DialogResult.None;
         }
      }

      private void CEditTimeSpanDlg_Load(object sender, System.EventArgs e)
      {
         if( !m_bDays )
         {
            m_ctrlDaysNumericUpDown.Enabled = false;
            // Zeroing drops that part of any time set earlier. For example, 93784 with flags "HMS"
            // leaves 2 h 3 min 4 s, which is 7384 seconds. The day is not carried into hours.
            m_ctrlDaysNumericUpDown.Value = 0;
         }

         if( !m_bHoures )
         {
            m_ctrlHoursNumericUpDown.Enabled = false;
            m_ctrlHoursNumericUpDown.Value = 0;
         }

         if( !m_bMinutes )
         {
            m_ctrlMinuteNumericUpDown.Enabled = false;
            m_ctrlMinuteNumericUpDown.Value = 0;
         }

         if( !m_bSeconds )
         {
            m_ctrlSecondsNumericUpDown.Enabled = false;
            m_ctrlSecondsNumericUpDown.Value = 0;
         }
      }
   }
}
