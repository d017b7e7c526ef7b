/*
 * Collects a station address and a direct-or-phone access choice, and exposes them through the
 * stationAddress, key and phone properties. The constructor builds the controls and loads the
 * texts from the resource manager. Both radio buttons share OnCheckChanged, and OK or Cancel
 * closes the dialog with its DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IXRIRIO.BaseInterfaces;
using IXRIRIO.ResourceManager;
using IXRIRIO.CommunicationUtils;

namespace IXRIRIO.BRIRITIX_CS
{
	/// <summary>
	/// Summary description for CAddressingForm.
	/// </summary>
	public class CAddressingForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button m_ctrlCancelButton;
		private System.Windows.Forms.Button m_ctrlOKButton;
		private System.Windows.Forms.GroupBox m_ctrlTelGroupBox;
		private System.Windows.Forms.NumericUpDown m_ctrlStationAddressNumericUpDown;
		private System.Windows.Forms.Label m_ctrlStationAddressLabel;
		private System.Windows.Forms.RadioButton m_ctrlNoTelRadioButton;
		private System.Windows.Forms.RadioButton m_ctrlTelRadioButton;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.NumericUpDown m_ctrlKeyNumericUpDown;
		private System.Windows.Forms.Label m_ctrlKeyLabel;
		private System.Windows.Forms.TextBox m_ctrlPhoneTextBox;
		private System.Windows.Forms.Label m_ctrlPhoneLabel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		CLanguageResourceManager m_rm;
		IfProtocolAdapter m_ProtocolAdapter;

		public CAddressingForm(
			IfProtocolAdapter a_ProtocolAdapter,
			CLanguageResourceManager a_rm)
		{
			//
			// Required for Windows Form Designer support
			//
			m_rm = a_rm;

			m_ProtocolAdapter = a_ProtocolAdapter;

			InitializeComponent();

			Text = m_rm.getString("2");

			m_rm.initForm(this);

			// Runs the handler once so the key and phone fields start disabled, because direct
			// access is preselected. The null arguments are fine because the handler reads only
			// the radio state.
			OnCheckChanged(null, null);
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
			this.m_ctrlTelGroupBox = new System.Windows.Forms.GroupBox();
			this.m_ctrlPhoneLabel = new System.Windows.Forms.Label();
			this.m_ctrlPhoneTextBox = new System.Windows.Forms.TextBox();
			this.m_ctrlKeyLabel = new System.Windows.Forms.Label();
			this.m_ctrlKeyNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.m_ctrlTelRadioButton = new System.Windows.Forms.RadioButton();
			this.m_ctrlNoTelRadioButton = new System.Windows.Forms.RadioButton();
			this.m_ctrlStationAddressNumericUpDown = new System.Windows.Forms.NumericUpDown();
			this.m_ctrlStationAddressLabel = new System.Windows.Forms.Label();
			this.m_ctrlTelGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlKeyNumericUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlStationAddressNumericUpDown)).BeginInit();
			this.SuspendLayout();
			// 
			// m_ctrlCancelButton
			// 
			this.m_ctrlCancelButton.Cursor = System.Windows.Forms.Cursors.Default;
			this.m_ctrlCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_ctrlCancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlCancelButton.Location = new System.Drawing.Point(320, 48);
			this.m_ctrlCancelButton.Name = "m_ctrlCancelButton";
			this.m_ctrlCancelButton.Size = new System.Drawing.Size(88, 24);
			this.m_ctrlCancelButton.TabIndex = 3;
			this.m_ctrlCancelButton.Text = "m_ctrlCancelButton";
			// 
			// m_ctrlOKButton
			// 
			this.m_ctrlOKButton.Cursor = System.Windows.Forms.Cursors.Default;
			this.m_ctrlOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_ctrlOKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlOKButton.Location = new System.Drawing.Point(320, 16);
			this.m_ctrlOKButton.Name = "m_ctrlOKButton";
			this.m_ctrlOKButton.Size = new System.Drawing.Size(88, 24);
			this.m_ctrlOKButton.TabIndex = 2;
			this.m_ctrlOKButton.Text = "m_ctrlOKButton";
			this.m_ctrlOKButton.Click += new System.EventHandler(this.m_ctrlOKButton_Click);
			// 
			// m_ctrlTelGroupBox
			// 
			this.m_ctrlTelGroupBox.Controls.Add(this.m_ctrlPhoneLabel);
			this.m_ctrlTelGroupBox.Controls.Add(this.m_ctrlPhoneTextBox);
			this.m_ctrlTelGroupBox.Controls.Add(this.m_ctrlKeyLabel);
			this.m_ctrlTelGroupBox.Controls.Add(this.m_ctrlKeyNumericUpDown);
			this.m_ctrlTelGroupBox.Controls.Add(this.groupBox1);
			this.m_ctrlTelGroupBox.Controls.Add(this.m_ctrlTelRadioButton);
			this.m_ctrlTelGroupBox.Controls.Add(this.m_ctrlNoTelRadioButton);
			this.m_ctrlTelGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlTelGroupBox.Location = new System.Drawing.Point(16, 64);
			this.m_ctrlTelGroupBox.Name = "m_ctrlTelGroupBox";
			this.m_ctrlTelGroupBox.Size = new System.Drawing.Size(288, 192);
			this.m_ctrlTelGroupBox.TabIndex = 4;
			this.m_ctrlTelGroupBox.TabStop = false;
			this.m_ctrlTelGroupBox.Text = "m_ctrlTelGroupBox";
			// 
			// m_ctrlPhoneLabel
			// 
			this.m_ctrlPhoneLabel.Location = new System.Drawing.Point(32, 144);
			this.m_ctrlPhoneLabel.Name = "m_ctrlPhoneLabel";
			this.m_ctrlPhoneLabel.Size = new System.Drawing.Size(216, 16);
			this.m_ctrlPhoneLabel.TabIndex = 6;
			this.m_ctrlPhoneLabel.Text = "m_ctrlPhoneLabel";
			// 
			// m_ctrlPhoneTextBox
			// 
			this.m_ctrlPhoneTextBox.Location = new System.Drawing.Point(32, 160);
			this.m_ctrlPhoneTextBox.Name = "m_ctrlPhoneTextBox";
			this.m_ctrlPhoneTextBox.Size = new System.Drawing.Size(224, 20);
			this.m_ctrlPhoneTextBox.TabIndex = 5;
			this.m_ctrlPhoneTextBox.Text = "m_ctrlPhoneTextBox";
			// 
			// m_ctrlKeyLabel
			// 
			this.m_ctrlKeyLabel.Location = new System.Drawing.Point(32, 96);
			this.m_ctrlKeyLabel.Name = "m_ctrlKeyLabel";
			this.m_ctrlKeyLabel.Size = new System.Drawing.Size(192, 16);
			this.m_ctrlKeyLabel.TabIndex = 4;
			this.m_ctrlKeyLabel.Text = "m_ctrlKeyLabel";
			// 
			// m_ctrlKeyNumericUpDown
			// 
			this.m_ctrlKeyNumericUpDown.Location = new System.Drawing.Point(32, 112);
			this.m_ctrlKeyNumericUpDown.Maximum = new System.Decimal(new int[] {
																				   1900,
																				   0,
																				   0,
																				   0});
			this.m_ctrlKeyNumericUpDown.Minimum = new System.Decimal(new int[] {
																				   100,
																				   0,
																				   0,
																				   0});
			this.m_ctrlKeyNumericUpDown.Name = "m_ctrlKeyNumericUpDown";
			this.m_ctrlKeyNumericUpDown.TabIndex = 3;
			this.m_ctrlKeyNumericUpDown.Value = new System.Decimal(new int[] {
																				 1732,
																				 0,
																				 0,
																				 0});
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(32, 56);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(224, 2);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			// 
			// m_ctrlTelRadioButton
			// 
			this.m_ctrlTelRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlTelRadioButton.Location = new System.Drawing.Point(16, 64);
			this.m_ctrlTelRadioButton.Name = "m_ctrlTelRadioButton";
			this.m_ctrlTelRadioButton.Size = new System.Drawing.Size(208, 24);
			this.m_ctrlTelRadioButton.TabIndex = 1;
			this.m_ctrlTelRadioButton.Text = "m_ctrlTelRadioButton";
			this.m_ctrlTelRadioButton.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_ctrlNoTelRadioButton
			// 
			this.m_ctrlNoTelRadioButton.Checked = true;
			this.m_ctrlNoTelRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlNoTelRadioButton.Location = new System.Drawing.Point(16, 24);
			this.m_ctrlNoTelRadioButton.Name = "m_ctrlNoTelRadioButton";
			this.m_ctrlNoTelRadioButton.Size = new System.Drawing.Size(208, 24);
			this.m_ctrlNoTelRadioButton.TabIndex = 0;
			this.m_ctrlNoTelRadioButton.TabStop = true;
			this.m_ctrlNoTelRadioButton.Text = "m_ctrlNoTelRadioButton";
			this.m_ctrlNoTelRadioButton.CheckedChanged += new System.EventHandler(this.OnCheckChanged);
			// 
			// m_ctrlStationAddressNumericUpDown
			// 
			this.m_ctrlStationAddressNumericUpDown.Location = new System.Drawing.Point(16, 24);
			this.m_ctrlStationAddressNumericUpDown.Maximum = new System.Decimal(new int[] {
																							  247,
																							  0,
																							  0,
																							  0});
			this.m_ctrlStationAddressNumericUpDown.Minimum = new System.Decimal(new int[] {
																							  1,
																							  0,
																							  0,
																							  0});
			this.m_ctrlStationAddressNumericUpDown.Name = "m_ctrlStationAddressNumericUpDown";
			this.m_ctrlStationAddressNumericUpDown.Size = new System.Drawing.Size(96, 20);
			this.m_ctrlStationAddressNumericUpDown.TabIndex = 5;
			this.m_ctrlStationAddressNumericUpDown.Value = new System.Decimal(new int[] {
																							1,
																							0,
																							0,
																							0});
			// 
			// m_ctrlStationAddressLabel
			// 
			this.m_ctrlStationAddressLabel.Location = new System.Drawing.Point(16, 8);
			this.m_ctrlStationAddressLabel.Name = "m_ctrlStationAddressLabel";
			this.m_ctrlStationAddressLabel.Size = new System.Drawing.Size(192, 16);
			this.m_ctrlStationAddressLabel.TabIndex = 6;
			this.m_ctrlStationAddressLabel.Text = "m_ctrlStationAddressLabel";
			// 
			// CAddressingForm
			// 
			this.AcceptButton = this.m_ctrlOKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_ctrlCancelButton;
			this.ClientSize = new System.Drawing.Size(418, 266);
			this.Controls.Add(this.m_ctrlStationAddressLabel);
			this.Controls.Add(this.m_ctrlStationAddressNumericUpDown);
			this.Controls.Add(this.m_ctrlTelGroupBox);
			this.Controls.Add(this.m_ctrlCancelButton);
			this.Controls.Add(this.m_ctrlOKButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CAddressingForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CAdressingForm";
			this.TopMost = true;
			this.m_ctrlTelGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlKeyNumericUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ctrlStationAddressNumericUpDown)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void OnCheckChanged(object sender, System.EventArgs e)
		{
			// Reads only the phone radio button, so the result is the same whichever radio button
			// raised the event.
			m_ctrlKeyNumericUpDown.Enabled = m_ctrlTelRadioButton.Checked;
			m_ctrlPhoneTextBox.Enabled = m_ctrlTelRadioButton.Checked;

		}

		private void m_ctrlOKButton_Click(object sender, System.EventArgs e)
		{

		}


		public int stationAddress
		{
			get
			{
				return (int) m_ctrlStationAddressNumericUpDown.Value;
			}
			set
			{
				// NumericUpDown throws ArgumentOutOfRangeException for values outside 1–247.
				m_ctrlStationAddressNumericUpDown.Value = value;
			}
		}

		public int key
		{
			get
			{
				return (int) m_ctrlKeyNumericUpDown.Value;
			}
			set
			{
				// Accepts only 100–1900. Other values throw ArgumentOutOfRangeException.
				m_ctrlKeyNumericUpDown.Value = value;
			}
		}

		public string phone
		{
			get
			{
				// With direct access checked, any number left in the text box is ignored.
				if (m_ctrlNoTelRadioButton.Checked)
					return "";
				return m_ctrlPhoneTextBox.Text;
			}
			set
			{
				m_ctrlPhoneTextBox.Text = value;
				// An empty value leaves the radio choice unchanged. A non-empty value selects
				// phone access, which enables the key and phone fields.
				if (value != "")
					m_ctrlTelRadioButton.Checked = true;
			}
		}

	}
}
