using System;
using System.ComponentModel;

namespace IXRIRIO.CommonTools2
{
    partial class CEditValueExDlg
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components;
        private System.Windows.Forms.ComboBox m_ctrlComboBox;
        private System.Windows.Forms.NumericUpDown m_ctrlNumericUpDown;
        private System.Windows.Forms.Button m_ctrlCancelButton;
        private System.Windows.Forms.Button m_ctrlOKButton;
        private System.Windows.Forms.Label m_ctrlNameLabel2;
        private System.Windows.Forms.Label m_ctrlNameLabel;
        private System.Windows.Forms.Label m_ctrlRangeLabel;
        private System.Windows.Forms.Label m_ctrlRangeLabel2;
        private System.Windows.Forms.Label m_ctrlValueLabel;
        private System.Windows.Forms.Label m_ctrlUnitLabel;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_ctrlComboBox = new System.Windows.Forms.ComboBox();
            this.m_ctrlNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_ctrlCancelButton = new System.Windows.Forms.Button();
            this.m_ctrlOKButton = new System.Windows.Forms.Button();
            this.m_ctrlNameLabel2 = new System.Windows.Forms.Label();
            this.m_ctrlNameLabel = new System.Windows.Forms.Label();
            this.m_ctrlRangeLabel = new System.Windows.Forms.Label();
            this.m_ctrlRangeLabel2 = new System.Windows.Forms.Label();
            this.m_ctrlValueLabel = new System.Windows.Forms.Label();
            this.m_ctrlUnitLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ctrlComboBox
            // 
            this.m_ctrlComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_ctrlComboBox.FormattingEnabled = true;
            this.m_ctrlComboBox.Location = new System.Drawing.Point(12, 148);
            this.m_ctrlComboBox.Name = "m_ctrlComboBox";
            this.m_ctrlComboBox.Size = new System.Drawing.Size(178, 21);
            this.m_ctrlComboBox.TabIndex = 0;
            this.m_ctrlComboBox.SelectedIndexChanged += new System.EventHandler(this.m_ctrlComboBox_SelectedIndexChanged);
            // 
            // m_ctrlNumericUpDown
            // 
            this.m_ctrlNumericUpDown.Enabled = false;
            this.m_ctrlNumericUpDown.Location = new System.Drawing.Point(12, 175);
            this.m_ctrlNumericUpDown.Name = "m_ctrlNumericUpDown";
            this.m_ctrlNumericUpDown.Size = new System.Drawing.Size(120, 20);
            this.m_ctrlNumericUpDown.TabIndex = 1;
            // 
            // m_ctrlCancelButton
            // 
            this.m_ctrlCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_ctrlCancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ctrlCancelButton.Location = new System.Drawing.Point(196, 44);
            this.m_ctrlCancelButton.Name = "m_ctrlCancelButton";
            this.m_ctrlCancelButton.Size = new System.Drawing.Size(89, 26);
            this.m_ctrlCancelButton.TabIndex = 3;
            this.m_ctrlCancelButton.Text = "m_ctrlCancelButton";
            // 
            // m_ctrlOKButton
            // 
            this.m_ctrlOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_ctrlOKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ctrlOKButton.Location = new System.Drawing.Point(196, 9);
            this.m_ctrlOKButton.Name = "m_ctrlOKButton";
            this.m_ctrlOKButton.Size = new System.Drawing.Size(89, 26);
            this.m_ctrlOKButton.TabIndex = 2;
            this.m_ctrlOKButton.Text = "m_ctrlOKButton";
            // 
            // m_ctrlNameLabel2
            // 
            this.m_ctrlNameLabel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_ctrlNameLabel2.Location = new System.Drawing.Point(12, 27);
            this.m_ctrlNameLabel2.Name = "m_ctrlNameLabel2";
            this.m_ctrlNameLabel2.Size = new System.Drawing.Size(178, 43);
            this.m_ctrlNameLabel2.TabIndex = 4;
            this.m_ctrlNameLabel2.Text = "m_ctrlNameLabel2";
            // 
            // m_ctrlNameLabel
            // 
            this.m_ctrlNameLabel.Location = new System.Drawing.Point(9, 9);
            this.m_ctrlNameLabel.Name = "m_ctrlNameLabel";
            this.m_ctrlNameLabel.Size = new System.Drawing.Size(178, 18);
            this.m_ctrlNameLabel.TabIndex = 5;
            this.m_ctrlNameLabel.Text = "m_ctrlNameLabel";
            // 
            // m_ctrlRangeLabel
            // 
            this.m_ctrlRangeLabel.Location = new System.Drawing.Point(9, 78);
            this.m_ctrlRangeLabel.Name = "m_ctrlRangeLabel";
            this.m_ctrlRangeLabel.Size = new System.Drawing.Size(178, 18);
            this.m_ctrlRangeLabel.TabIndex = 7;
            this.m_ctrlRangeLabel.Text = "m_ctrlRangeLabel";
            // 
            // m_ctrlRangeLabel2
            // 
            this.m_ctrlRangeLabel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_ctrlRangeLabel2.Location = new System.Drawing.Point(12, 96);
            this.m_ctrlRangeLabel2.Name = "m_ctrlRangeLabel2";
            this.m_ctrlRangeLabel2.Size = new System.Drawing.Size(178, 20);
            this.m_ctrlRangeLabel2.TabIndex = 6;
            this.m_ctrlRangeLabel2.Text = "m_ctrlRangeLabel2";
            // 
            // m_ctrlValueLabel
            // 
            this.m_ctrlValueLabel.Location = new System.Drawing.Point(9, 127);
            this.m_ctrlValueLabel.Name = "m_ctrlValueLabel";
            this.m_ctrlValueLabel.Size = new System.Drawing.Size(178, 18);
            this.m_ctrlValueLabel.TabIndex = 8;
            this.m_ctrlValueLabel.Text = "m_ctrlValueLabel";
            // 
            // m_ctrlUnitLabel
            // 
            this.m_ctrlUnitLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_ctrlUnitLabel.Location = new System.Drawing.Point(139, 176);
            this.m_ctrlUnitLabel.Name = "m_ctrlUnitLabel";
            this.m_ctrlUnitLabel.Size = new System.Drawing.Size(51, 20);
            this.m_ctrlUnitLabel.TabIndex = 9;
            this.m_ctrlUnitLabel.Text = "m_ctrlUnitLabel";
            // 
            // CEditValueExDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(297, 208);
            this.Controls.Add(this.m_ctrlUnitLabel);
            this.Controls.Add(this.m_ctrlValueLabel);
            this.Controls.Add(this.m_ctrlRangeLabel);
            this.Controls.Add(this.m_ctrlRangeLabel2);
            this.Controls.Add(this.m_ctrlNameLabel);
            this.Controls.Add(this.m_ctrlNameLabel2);
            this.Controls.Add(this.m_ctrlCancelButton);
            this.Controls.Add(this.m_ctrlOKButton);
            this.Controls.Add(this.m_ctrlNumericUpDown);
            this.Controls.Add(this.m_ctrlComboBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CEditValueExDlg";
            this.ShowInTaskbar = false;
            this.Text = "CEditValueExDlg";
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlNumericUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
