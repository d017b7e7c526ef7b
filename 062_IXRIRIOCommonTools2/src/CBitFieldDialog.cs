/*
 * Lets the user edit chosen bits of an integer with one generated checkbox per entry, and enables
 * OK only when the result exactly matches an allowed combination. The constructor copies each
 * entry's bit from the initial value into its checkbox. Every checkbox change reruns one handler,
 * which rebuilds the value from the boxes and checks it again. getValue returns that last result.
 */
namespace IXRIRIO.CommonTools2
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for BitFieldDialog.
	/// </summary>
	public class CBitFieldDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button m_ctrlCancelButton;
		private System.Windows.Forms.Button m_ctrlOKButton;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Parallel to m_ctrlCheckBoxes: box i shows and sets bit m_Entries[i].bitNr.
		/// </summary>
		private CBitFieldEntry[]					m_Entries;
		private int[]													m_nAllowedCombinations;


		private System.Windows.Forms.CheckBox[]		m_ctrlCheckBoxes;
		private System.Windows.Forms.Label m_ctrlNameLabel;
		private System.Windows.Forms.Label m_ctrlParamLabel;

		/// <summary>
		/// Holds only the bits of listed entries, so initial 0x0B with entries for bits 0 and 3
		/// yields 0x09.
		/// </summary>
		private int														m_nValue;

		public CBitFieldDialog(CBitFieldEntry[] a_Entries, int[] a_nAllowedCombinations, int a_nInitValue, string a_strName)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			CStaticLanguage.rm.initForm(this);

			m_ctrlParamLabel.Text = a_strName;

			m_nAllowedCombinations = a_nAllowedCombinations;

			m_Entries = a_Entries;

			m_ctrlCheckBoxes			= new System.Windows.Forms.CheckBox[m_Entries.Length];

			for (int i=0; i<m_ctrlCheckBoxes.Length; i++)
			{
				m_ctrlCheckBoxes[i] = new System.Windows.Forms.CheckBox();
				m_ctrlCheckBoxes[i].Text = m_Entries[i].name;
				m_ctrlCheckBoxes[i].FlatStyle = System.Windows.Forms.FlatStyle.System;
				// Boxes stack 40 pixels apart, starting at y=80 below the parameter label.
				m_ctrlCheckBoxes[i].Location = new System.Drawing.Point(8, 80+i*40);
				m_ctrlCheckBoxes[i].Size = new System.Drawing.Size(216, 32);
				m_ctrlCheckBoxes[i].Checked = ((a_nInitValue>>m_Entries[i].bitNr)&0x1) == 1;
				m_ctrlCheckBoxes[i].CheckedChanged +=  new System.EventHandler(this.CBitFieldDialog_CheckedChanged);
				m_ctrlCheckBoxes[i].Visible = true;
				this.Controls.Add(m_ctrlCheckBoxes[i]);
			}

			// Height grows by 40 per entry with a floor of 192: three entries give 232, while one
			// entry gives 152, which is raised to 192.
			this.Size = new System.Drawing.Size(336, Math.Max(112+m_ctrlCheckBoxes.Length*40, 192));

			// Sets m_nValue and the OK state for the initial value before any click.
			CBitFieldDialog_CheckedChanged(null, null);
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_ctrlCancelButton = new System.Windows.Forms.Button();
			this.m_ctrlOKButton = new System.Windows.Forms.Button();
			this.m_ctrlNameLabel = new System.Windows.Forms.Label();
			this.m_ctrlParamLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_ctrlCancelButton
			// 
			this.m_ctrlCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_ctrlCancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlCancelButton.Location = new System.Drawing.Point(232, 40);
			this.m_ctrlCancelButton.Name = "m_ctrlCancelButton";
			this.m_ctrlCancelButton.Size = new System.Drawing.Size(89, 26);
			this.m_ctrlCancelButton.TabIndex = 3;
			this.m_ctrlCancelButton.Text = "m_ctrlCancelButton";
			// 
			// m_ctrlOKButton
			// 
			this.m_ctrlOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_ctrlOKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlOKButton.Location = new System.Drawing.Point(232, 8);
			this.m_ctrlOKButton.Name = "m_ctrlOKButton";
			this.m_ctrlOKButton.Size = new System.Drawing.Size(89, 26);
			this.m_ctrlOKButton.TabIndex = 2;
			this.m_ctrlOKButton.Text = "m_ctrlOKButton";
			// 
			// m_ctrlNameLabel
			// 
			this.m_ctrlNameLabel.Location = new System.Drawing.Point(8, 16);
			this.m_ctrlNameLabel.Name = "m_ctrlNameLabel";
			this.m_ctrlNameLabel.Size = new System.Drawing.Size(216, 16);
			this.m_ctrlNameLabel.TabIndex = 4;
			this.m_ctrlNameLabel.Text = "m_ctrlNameLabel";
			// 
			// m_ctrlParamLabel
			// 
			this.m_ctrlParamLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_ctrlParamLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlParamLabel.Location = new System.Drawing.Point(8, 32);
			this.m_ctrlParamLabel.Name = "m_ctrlParamLabel";
			this.m_ctrlParamLabel.Size = new System.Drawing.Size(216, 40);
			this.m_ctrlParamLabel.TabIndex = 5;
			this.m_ctrlParamLabel.Text = "m_ctrlParamLabel";
			// 
			// CBitFieldDialog
			// 
			this.AcceptButton = this.m_ctrlOKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_ctrlCancelButton;
			this.ClientSize = new System.Drawing.Size(330, 160);
			this.Controls.Add(this.m_ctrlParamLabel);
			this.Controls.Add(this.m_ctrlNameLabel);
			this.Controls.Add(this.m_ctrlCancelButton);
			this.Controls.Add(this.m_ctrlOKButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CBitFieldDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "CBitFieldDialog";
			this.ResumeLayout(false);

		}
		#endregion
		private void CBitFieldDialog_CheckedChanged(object sender, System.EventArgs e)
		{
			m_nValue = 0;

			for (int i=0; i<m_ctrlCheckBoxes.Length; i++)
			{
				if (m_ctrlCheckBoxes[i].Checked)
				{
					m_nValue |= 1<<m_Entries[i].bitNr;
				}
			}

			bool bFound = false;
			foreach (int nAllowedCombination in m_nAllowedCombinations)
			{
				if (m_nValue == nAllowedCombination)
				{
					bFound = true;
					break;
				}
			}

			// An empty allowed list keeps OK disabled whatever is checked.
			m_ctrlOKButton.Enabled = bFound;
		}

		/// <summary>
		/// The value is updated even while OK is disabled.
		/// </summary>
		public int getValue()
		{
			return m_nValue;
		}
	}
}
