/*
 * Modal, topmost, fixed-size dialog with an OK button and a change-key button. The change-key
 * button opens CChangeCDKeyDlg with the stored application name and product number. If that dialog
 * returns OK, this dialog also closes with OK. So the caller sees OK whether the user simply
 * confirmed or entered a new key.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace IXRIRIO.ProductAuthorization
{
	public class CNoTimeLeftDlg : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Label m_ctrNoTimeLeftLabel1;
		private System.Windows.Forms.Label m_ctrlNoTimeLeftLabel2;
		private System.Windows.Forms.Button m_ctrlOKButton;
		private System.Windows.Forms.Button m_ctrlChangeCDKeyButton;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Kept only to be passed on to CChangeCDKeyDlg when the change-key button is clicked.
		/// </summary>
		private string m_strApplicationName;
		private Int32 m_nProductNr;
		
		public CNoTimeLeftDlg(String a_strApplicationName, Int32 a_nProductNr)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

			m_strApplicationName = a_strApplicationName;
			m_nProductNr = a_nProductNr;

            // Called after InitializeComponent, so the form's controls already exist when it is
            // passed in.
            CProductAuthorizationManager.rm.initForm(this);
		}

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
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
			this.m_ctrNoTimeLeftLabel1 = new System.Windows.Forms.Label();
			this.m_ctrlNoTimeLeftLabel2 = new System.Windows.Forms.Label();
			this.m_ctrlOKButton = new System.Windows.Forms.Button();
			this.m_ctrlChangeCDKeyButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_ctrNoTimeLeftLabel1
			// 
			this.m_ctrNoTimeLeftLabel1.ForeColor = System.Drawing.Color.Red;
			this.m_ctrNoTimeLeftLabel1.Location = new System.Drawing.Point(26, 16);
			this.m_ctrNoTimeLeftLabel1.Name = "m_ctrNoTimeLeftLabel1";
			this.m_ctrNoTimeLeftLabel1.Size = new System.Drawing.Size(240, 24);
			this.m_ctrNoTimeLeftLabel1.TabIndex = 3;
			this.m_ctrNoTimeLeftLabel1.Text = "m_ctrNoTimeLeftLabel1";
			this.m_ctrNoTimeLeftLabel1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_ctrlNoTimeLeftLabel2
			// 
			this.m_ctrlNoTimeLeftLabel2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.m_ctrlNoTimeLeftLabel2.Location = new System.Drawing.Point(26, 56);
			this.m_ctrlNoTimeLeftLabel2.Name = "m_ctrlNoTimeLeftLabel2";
			this.m_ctrlNoTimeLeftLabel2.Size = new System.Drawing.Size(240, 52);
			this.m_ctrlNoTimeLeftLabel2.TabIndex = 4;
			this.m_ctrlNoTimeLeftLabel2.Text = "m_ctrlNoTimeLeftLabel2";
			this.m_ctrlNoTimeLeftLabel2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// m_ctrlOKButton
			// 
			this.m_ctrlOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_ctrlOKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlOKButton.Location = new System.Drawing.Point(14, 144);
			this.m_ctrlOKButton.Name = "m_ctrlOKButton";
			this.m_ctrlOKButton.Size = new System.Drawing.Size(89, 26);
			this.m_ctrlOKButton.TabIndex = 5;
			this.m_ctrlOKButton.Text = "m_ctrlOKButton";
			// 
			// m_ctrlChangeCDKeyButton
			// 
			this.m_ctrlChangeCDKeyButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlChangeCDKeyButton.Location = new System.Drawing.Point(118, 144);
			this.m_ctrlChangeCDKeyButton.Name = "m_ctrlChangeCDKeyButton";
			this.m_ctrlChangeCDKeyButton.Size = new System.Drawing.Size(160, 26);
			this.m_ctrlChangeCDKeyButton.TabIndex = 6;
			this.m_ctrlChangeCDKeyButton.Text = "m_ctrlChangeCDKeyButton";
			this.m_ctrlChangeCDKeyButton.Click += new System.EventHandler(this.m_ctrlChangeCDKeyButton_Click);
			// 
			// CNoTimeLeftDlg
			// 
			this.AcceptButton = this.m_ctrlOKButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 184);
			this.Controls.Add(this.m_ctrlChangeCDKeyButton);
			this.Controls.Add(this.m_ctrlOKButton);
			this.Controls.Add(this.m_ctrlNoTimeLeftLabel2);
			this.Controls.Add(this.m_ctrNoTimeLeftLabel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CNoTimeLeftDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CNoTimeLeftDlg";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
		#endregion

		private void m_ctrlChangeCDKeyButton_Click(object sender, System.EventArgs e)
		{
			CChangeCDKeyDlg aDlg = new CChangeCDKeyDlg(m_strApplicationName,m_nProductNr);
            if (aDlg.ShowDialog() == DialogResult.OK)
			{
				// Setting DialogResult on a modal form closes it.
				DialogResult = DialogResult.OK;
			}
			// Forms shown with ShowDialog are not disposed on close, so the child dialog is
			// disposed here explicitly.
			aDlg.Dispose();
		}
	}
}
