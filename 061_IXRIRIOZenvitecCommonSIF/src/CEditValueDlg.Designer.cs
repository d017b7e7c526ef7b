namespace IXRIRIO.ZenvitecCommonSIF
{
    partial class CEditValueDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_ctrlTextBox = new System.Windows.Forms.TextBox();
            this.m_ctrlLabel = new System.Windows.Forms.Label();
            this.m_ctrlButtonOK = new System.Windows.Forms.Button();
            this.m_ctrlButtonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_ctrlTextBox
            // 
            this.m_ctrlTextBox.Location = new System.Drawing.Point(12, 25);
            this.m_ctrlTextBox.Name = "m_ctrlTextBox";
            this.m_ctrlTextBox.Size = new System.Drawing.Size(104, 20);
            this.m_ctrlTextBox.TabIndex = 0;
            // 
            // m_ctrlLabel
            // 
            this.m_ctrlLabel.AutoSize = true;
            this.m_ctrlLabel.Location = new System.Drawing.Point(9, 9);
            this.m_ctrlLabel.Name = "m_ctrlLabel";
            this.m_ctrlLabel.Size = new System.Drawing.Size(35, 13);
            this.m_ctrlLabel.TabIndex = 1;
            this.m_ctrlLabel.Text = "label1";
            // 
            // m_ctrlButtonOK
            // 
            this.m_ctrlButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_ctrlButtonOK.Location = new System.Drawing.Point(12, 60);
            this.m_ctrlButtonOK.Name = "m_ctrlButtonOK";
            this.m_ctrlButtonOK.Size = new System.Drawing.Size(75, 23);
            this.m_ctrlButtonOK.TabIndex = 2;
            this.m_ctrlButtonOK.Text = "OK";
            this.m_ctrlButtonOK.UseVisualStyleBackColor = true;
            // 
            // m_ctrlButtonCancel
            // 
            this.m_ctrlButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_ctrlButtonCancel.Location = new System.Drawing.Point(93, 60);
            this.m_ctrlButtonCancel.Name = "m_ctrlButtonCancel";
            this.m_ctrlButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.m_ctrlButtonCancel.TabIndex = 3;
            this.m_ctrlButtonCancel.Text = "Abbrechen";
            this.m_ctrlButtonCancel.UseVisualStyleBackColor = true;
            // 
            // CEditValueDlg
            // 
            this.AcceptButton = this.m_ctrlButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_ctrlButtonCancel;
            this.ClientSize = new System.Drawing.Size(176, 95);
            this.Controls.Add(this.m_ctrlButtonCancel);
            this.Controls.Add(this.m_ctrlButtonOK);
            this.Controls.Add(this.m_ctrlLabel);
            this.Controls.Add(this.m_ctrlTextBox);
            this.Name = "CEditValueDlg";
            this.Text = "CEditValueDlg";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox m_ctrlTextBox;
        private System.Windows.Forms.Label m_ctrlLabel;
        private System.Windows.Forms.Button m_ctrlButtonOK;
        private System.Windows.Forms.Button m_ctrlButtonCancel;
    }
}
