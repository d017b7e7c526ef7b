/*
 * Shows a modal dialog that collects a free-text problem description and a choice of whether to
 * include a screenshot. The Send handler copies both control values into private fields, which the
 * read-only properties expose, then sets DialogResult to OK to close the dialog. Cancel closes the
 * dialog through its DialogResult and leaves the fields at their defaults. Callers should read
 * addText and screenShoot only after ShowDialog returns OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using IXRIRIO.Win32Mapi;
using IXRIRIO.PureBaseTools;

namespace IXRIRIO.BaseTools {
	public class CEmailForm : System.Windows.Forms.Form {
        private System.Windows.Forms.CheckBox m_ctrlSendScreenShootcheckBox;
        private System.Windows.Forms.TextBox m_ctrlAddTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button m_ctrlSendButton;
        private System.Windows.Forms.Button m_ctrlCancelButton;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CEmailForm() {
			//
			// Erforderlich für die Windows Form-Designerunerstützung.
			//
			InitializeComponent();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
            this.m_ctrlSendScreenShootcheckBox = new System.Windows.Forms.CheckBox();
            this.m_ctrlAddTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.m_ctrlSendButton = new System.Windows.Forms.Button();
            this.m_ctrlCancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_ctrlSendScreenShootcheckBox
            // 
            this.m_ctrlSendScreenShootcheckBox.Checked = true;
            this.m_ctrlSendScreenShootcheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.m_ctrlSendScreenShootcheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ctrlSendScreenShootcheckBox.Location = new System.Drawing.Point(24, 184);
            this.m_ctrlSendScreenShootcheckBox.Name = "m_ctrlSendScreenShootcheckBox";
            this.m_ctrlSendScreenShootcheckBox.Size = new System.Drawing.Size(256, 40);
            this.m_ctrlSendScreenShootcheckBox.TabIndex = 12;
            this.m_ctrlSendScreenShootcheckBox.Text = "include screenshoot";
            // 
            // m_ctrlAddTextBox
            // 
            this.m_ctrlAddTextBox.AcceptsReturn = true;
            this.m_ctrlAddTextBox.Location = new System.Drawing.Point(24, 48);
            this.m_ctrlAddTextBox.Multiline = true;
            this.m_ctrlAddTextBox.Name = "m_ctrlAddTextBox";
            this.m_ctrlAddTextBox.Size = new System.Drawing.Size(248, 128);
            this.m_ctrlAddTextBox.TabIndex = 13;
            this.m_ctrlAddTextBox.Text = "...";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(24, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(248, 40);
            this.label1.TabIndex = 14;
            this.label1.Text = "Please enter additional information about the problem and what steps are necessar" +
                "y to reproduce it.";
            // 
            // m_ctrlSendButton
            // 
            this.m_ctrlSendButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ctrlSendButton.Location = new System.Drawing.Point(48, 232);
            this.m_ctrlSendButton.Name = "m_ctrlSendButton";
            this.m_ctrlSendButton.Size = new System.Drawing.Size(75, 23);
            this.m_ctrlSendButton.TabIndex = 15;
            this.m_ctrlSendButton.Text = "Send";
            this.m_ctrlSendButton.Click += new System.EventHandler(this.m_ctrlSendButton_Click);
            // 
            // m_ctrlCancelButton
            // 
            this.m_ctrlCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_ctrlCancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ctrlCancelButton.Location = new System.Drawing.Point(160, 232);
            this.m_ctrlCancelButton.Name = "m_ctrlCancelButton";
            this.m_ctrlCancelButton.Size = new System.Drawing.Size(75, 23);
            this.m_ctrlCancelButton.TabIndex = 16;
            this.m_ctrlCancelButton.Text = "Cancel";
            // 
            // CEmailForm
            // 
            this.AcceptButton = this.m_ctrlSendButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.m_ctrlCancelButton;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.m_ctrlCancelButton);
            this.Controls.Add(this.m_ctrlSendButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_ctrlAddTextBox);
            this.Controls.Add(this.m_ctrlSendScreenShootcheckBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CEmailForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Send an EMail";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Holds the user's text only after a successful Send; after Cancel it stays empty.
        /// </summary>
        private string m_strAddText = "";

        /// <summary>
        /// Defaults to true, matching the checkbox's initial Checked state.
        /// </summary>
        private bool m_bScreenShoot = true;

        public String addText {
            get {
                return m_strAddText;
            }
        }

        public bool screenShoot {
            get {
                return m_bScreenShoot;
            }
        }

        private void m_ctrlSendButton_Click(object sender, EventArgs e)
        {
            // In a beta app domain, any text under 20 characters (the default "..." has 3) shows a
            // notice and returns, so the dialog stays open.
            if (BetaVersionAttribute.isBetaAppDomain()) {
                if (m_ctrlAddTextBox.Text.Length < 20) { // may not be the best way to validate input, but everybody prfers typeing 20 random characters instead if typing some useful information...
                    MessageBox.Show("The software (or one part of it) is BETA Software. Please help us to fix this bug for the final release of the software by entering additional informations." + "\r\n" + "Thank you!");
                    return;
                }
            }
            m_bScreenShoot = m_ctrlSendScreenShootcheckBox.Checked;
            m_strAddText = m_ctrlAddTextBox.Text;
            // Setting DialogResult on a modal form closes it and makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
        }
    }
}
