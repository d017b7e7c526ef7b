/*
 * Asks the user for a numeric code within a lower and upper bound and keeps the dialog open until
 * that code passes validation. The caller builds the form with a language and a title, then sets
 * the shown name, the range and optionally a starting value before showing it modally. Every edit
 * to the input box is filtered down to digits. When OK is pressed, the text is checked against the
 * bounds, and a failure shows a localized warning and cancels the close.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using IXRIRIO.DeviceModule;

namespace IXRIRIO.Zenvitec373X_CS
{
	public class CEditPasswordDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button m_ctrlOKButton;
		private System.Windows.Forms.Button m_ctrlCancelButton;
		private System.Windows.Forms.Label m_ctrlNameLabel;
		private System.Windows.Forms.Label m_ctrlName;
		private System.Windows.Forms.Label m_ctrlRangeLabel;
		private System.Windows.Forms.Label m_ctrlRange;
		private System.Windows.Forms.Label m_ctrlValueLabel;
		private System.Windows.Forms.TextBox m_ctrlValue;
		/// <summary>
		/// The bounds are 0 and 9999 until setRange replaces them, and both are inclusive.
		/// </summary>
		private int m_nMin;
		private int m_nMax = 9999;
		private ResourceManager.CLanguageResourceManager m_rm;
        private string m_strApplicationTitle = "";
		private System.ComponentModel.Container components = null;

		public CEditPasswordDlg(string a_strLanguage, CEasyCommunicationAdapter a_Communication, 
			ResourceManager.CLanguageResourceManager a_rm, CApplicationTitle a_title )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // The title becomes the caption of every warning box this dialog shows.
            m_strApplicationTitle = a_title.applicationTitle; 

			string strAssemblyName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
			// The language table is named after the executing assembly, so it must ship beside it.
			// initForm runs after setLanguage so that the captions come out in the chosen
			// language.
			m_rm = new ResourceManager.CLanguageResourceManager(strAssemblyName + "_language.xml");
			((BaseResourceManager.CBaseLanguageResourceManager)m_rm).setLanguage( a_strLanguage );
			m_rm.initForm( (System.Windows.Forms.Form) this );
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.m_ctrlOKButton = new System.Windows.Forms.Button();
			this.m_ctrlCancelButton = new System.Windows.Forms.Button();
			this.m_ctrlNameLabel = new System.Windows.Forms.Label();
			this.m_ctrlName = new System.Windows.Forms.Label();
			this.m_ctrlRangeLabel = new System.Windows.Forms.Label();
			this.m_ctrlRange = new System.Windows.Forms.Label();
			this.m_ctrlValueLabel = new System.Windows.Forms.Label();
			this.m_ctrlValue = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// m_ctrlOKButton
			// 
			this.m_ctrlOKButton.Location = new System.Drawing.Point(200, 8);
			this.m_ctrlOKButton.Name = "m_ctrlOKButton";
			this.m_ctrlOKButton.Size = new System.Drawing.Size(88, 24);
			this.m_ctrlOKButton.TabIndex = 6;
			this.m_ctrlOKButton.Text = "m_ctrlOKButton";
			this.m_ctrlOKButton.Click += new System.EventHandler(this.m_ctrlOKButton_Click);
			// 
			// m_ctrlCancelButton
			// 
			this.m_ctrlCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_ctrlCancelButton.Location = new System.Drawing.Point(200, 40);
			this.m_ctrlCancelButton.Name = "m_ctrlCancelButton";
			this.m_ctrlCancelButton.Size = new System.Drawing.Size(88, 24);
			this.m_ctrlCancelButton.TabIndex = 7;
			this.m_ctrlCancelButton.Text = "m_ctrlCancelButton";
			this.m_ctrlCancelButton.Click += new System.EventHandler(this.m_ctrlCancelButton_Click);
			// 
			// m_ctrlNameLabel
			// 
			this.m_ctrlNameLabel.Location = new System.Drawing.Point(8, 8);
			this.m_ctrlNameLabel.Name = "m_ctrlNameLabel";
			this.m_ctrlNameLabel.Size = new System.Drawing.Size(184, 16);
			this.m_ctrlNameLabel.TabIndex = 0;
			this.m_ctrlNameLabel.Text = "m_ctrlNameLabel";
			// 
			// m_ctrlName
			// 
			this.m_ctrlName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_ctrlName.Location = new System.Drawing.Point(8, 24);
			this.m_ctrlName.Name = "m_ctrlName";
			this.m_ctrlName.Size = new System.Drawing.Size(184, 40);
			this.m_ctrlName.TabIndex = 1;
			this.m_ctrlName.Text = "m_ctrlName";
			// 
			// m_ctrlRangeLabel
			// 
			this.m_ctrlRangeLabel.Location = new System.Drawing.Point(8, 80);
			this.m_ctrlRangeLabel.Name = "m_ctrlRangeLabel";
			this.m_ctrlRangeLabel.Size = new System.Drawing.Size(184, 16);
			this.m_ctrlRangeLabel.TabIndex = 2;
			this.m_ctrlRangeLabel.Text = "m_ctrlRangeLabel";
			// 
			// m_ctrlRange
			// 
			this.m_ctrlRange.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_ctrlRange.Location = new System.Drawing.Point(8, 96);
			this.m_ctrlRange.Name = "m_ctrlRange";
			this.m_ctrlRange.Size = new System.Drawing.Size(184, 16);
			this.m_ctrlRange.TabIndex = 3;
			this.m_ctrlRange.Text = "m_ctrlRange";
			// 
			// m_ctrlValueLabel
			// 
			this.m_ctrlValueLabel.Location = new System.Drawing.Point(8, 128);
			this.m_ctrlValueLabel.Name = "m_ctrlValueLabel";
			this.m_ctrlValueLabel.Size = new System.Drawing.Size(184, 16);
			this.m_ctrlValueLabel.TabIndex = 4;
			this.m_ctrlValueLabel.Text = "m_ctrlValueLabel";
			// 
			// m_ctrlValue
			// 
			this.m_ctrlValue.Location = new System.Drawing.Point(8, 144);
			this.m_ctrlValue.Name = "m_ctrlValue";
			this.m_ctrlValue.PasswordChar = '*';
			this.m_ctrlValue.TabIndex = 5;
			this.m_ctrlValue.Text = "m_ctrlValue";
			this.m_ctrlValue.TextChanged += new System.EventHandler(this.m_ctrlValue_TextChanged);
			// 
			// CEditPasswordDlg
			// 
			this.AcceptButton = this.m_ctrlOKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_ctrlCancelButton;
			this.ClientSize = new System.Drawing.Size(298, 176);
			this.Controls.Add(this.m_ctrlValue);
			this.Controls.Add(this.m_ctrlNameLabel);
			this.Controls.Add(this.m_ctrlCancelButton);
			this.Controls.Add(this.m_ctrlOKButton);
			this.Controls.Add(this.m_ctrlName);
			this.Controls.Add(this.m_ctrlRangeLabel);
			this.Controls.Add(this.m_ctrlRange);
			this.Controls.Add(this.m_ctrlValueLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CEditPasswordDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CEditPasswordDlg";
			this.ResumeLayout(false);

		}
		#endregion
		public string name
		{
			set
			{
				m_ctrlName.Text = value;
			}
		}
		
		public void setRange( int a_nMin, int a_nMax )
		{
			m_nMin = a_nMin;
			m_nMax = a_nMax;
			// For example, setRange(0, 9999) shows "0 .. 9999" and validates against those values.
			m_ctrlRange.Text = a_nMin.ToString() + " .. " + a_nMax.ToString();
		}

		public string rawValue
		{
			get
			{
				// This is the text after the digit filter, not a parsed number.
				return( m_ctrlValue.Text );
			}
			set
			{
				m_ctrlValue.Text = value;
			}
		}

		#region Event Handlers
		private void m_ctrlOKButton_Click(object sender, System.EventArgs e)
		{
			// An empty box gets the message that names both bounds.
			if( m_ctrlValue.Text == "" )
			{
				String strMessageText = ((BaseResourceManager.CBaseLanguageResourceManager)m_rm).getString( "strOutOfRange" );
				strMessageText = strMessageText.Replace("$VALUEMIN$" , m_nMin.ToString() );
				strMessageText = strMessageText.Replace("$VALUEMAX$" , m_nMax.ToString() );
				MessageBox.Show(strMessageText, m_strApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                return;
			}
			long nValue;
			if( !long.TryParse( m_ctrlValue.Text, out nValue ) )
			{
				// Digit strings too long for a long, such as twenty nines, become long.MaxValue
				// and are reported as above the maximum.
				nValue = long.MaxValue;
			}
			if( nValue < m_nMin )
			{
				String strMessageText = ((BaseResourceManager.CBaseLanguageResourceManager)m_rm).getString( "strOutOfRangeMin" );
				strMessageText = strMessageText.Replace("$VALUEMIN$" , m_nMin.ToString() );
				MessageBox.Show(strMessageText, m_strApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                return;
			}
			if( nValue > m_nMax )
			{
				String strMessageText = ((BaseResourceManager.CBaseLanguageResourceManager)m_rm).getString( "strOutOfRangeMax" );
				strMessageText = strMessageText.Replace("$VALUEMAX$" , m_nMax.ToString() );
				MessageBox.Show(strMessageText, m_strApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning );
                return;
			}
			DialogResult = DialogResult.OK;
		}

		private void m_ctrlCancelButton_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		
		private void m_ctrlValue_TextChanged(object sender, System.EventArgs e)
		{
			string strDigits="";
			for( int i=0; i < m_ctrlValue.Text.Length; i++ )
			{
				// Char.IsNumber also accepts numerals such as superscripts. TryParse rejects
				// those, so they take the too-large path on OK.
				if( Char.IsNumber( m_ctrlValue.Text, i ) )
				{
					strDigits += m_ctrlValue.Text.Substring( i, 1 );
				}
			}
			m_ctrlValue.Text = strDigits;
		}	
		#endregion
	}
}
