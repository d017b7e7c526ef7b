/*
 * Edits status flags as a checklist of key/text pairs: each checked item ORs its key into the
 * result, and a zero-key item means no flag. Setting Value fills the list, so it must happen
 * before the dialog is shown. Reading Value combines the checked keys. The ItemCheck handler keeps
 * the zero-key item and the nonzero items mutually exclusive.
 */
namespace IXRIRIO.CommonTools2
{
	using System.Collections.Generic;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for CEditStatusByteDlg.
	/// </summary>
	public class CEditStatusByteDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label m_ctrlNameLabel;
		private System.Windows.Forms.CheckedListBox m_ctrlCheckedListBox;
		private System.Windows.Forms.Button m_ctrlOKButton;
		private System.Windows.Forms.Button m_ctrlCancelButton;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label m_ctrlNameLabel2;

		private IList<KeyValuePair<int, string>>		m_listStatus;
		private int										m_nStatus;
		/// <summary>
		/// Stops the handler from reacting to the ItemCheck events raised by its own SetItemChecked
		/// calls.
		/// </summary>
		private	bool									m_bItemCheck;

		public CEditStatusByteDlg(string a_strName, IList<KeyValuePair<int,string> > a_listStatus)
		{
			InitializeComponent();

			CStaticLanguage.rm.initForm(this);

			m_ctrlNameLabel2.Text = a_strName;
			m_listStatus = a_listStatus;
			m_bItemCheck = false;
		}

		public int Value
		{
			get
			{
				m_nStatus = 0;
				int iIndex = 0;

				for (int i=0; i<m_listStatus.Count; i++)
				{
					if (m_ctrlCheckedListBox.GetItemChecked(iIndex))
					{
						m_nStatus |= m_listStatus[i].Key;
					}
					iIndex++;
				}

				return m_nStatus;
			}
			set
			{
				m_nStatus = value;

				for (int i=0; i<m_listStatus.Count; i++)
				{
					// A zero key always passes this test, so it is turned off whenever any flag is
					// set. For example, status 0x05 with keys 0, 1, 4, 2 checks only 1 and 4, and
					// status 0 checks only the zero key.
					bool bOn = (m_nStatus&m_listStatus[i].Key)==m_listStatus[i].Key;

					if (m_nStatus!=0)
					{
						if (m_listStatus[i].Key==0)
						{
							bOn = false;
						}
					}
					

					// Each set appends items, so setting Value twice lists every entry twice.
					m_ctrlCheckedListBox.Items.Add(m_listStatus[i].Value, bOn);
				}
			}
		}

		private void m_ctrlCheckedListBox_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			int nSelectedIndex = m_ctrlCheckedListBox.SelectedIndex;

			if (nSelectedIndex<0)
			{
				return;
			}

			if (m_bItemCheck)
			{
				return;
			}

			m_bItemCheck = true;

			// ItemCheck fires before the state changes, so unchecked here means the item is being
			// checked, and only then are the opposing items cleared.
			if (!m_ctrlCheckedListBox.GetItemChecked(nSelectedIndex))
			{
				for (int i=0; i<m_listStatus.Count; i++)
				{
					if (m_listStatus[nSelectedIndex].Key==0)
					{
						if (m_listStatus[i].Key!=0)
						{
							m_ctrlCheckedListBox.SetItemChecked(i, false);
						}
					}
					else
					{
						if (m_listStatus[i].Key==0)
						{
							m_ctrlCheckedListBox.SetItemChecked(i, false);
						}
					}
				}
			}
			m_bItemCheck = false;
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
			this.m_ctrlNameLabel = new System.Windows.Forms.Label();
			this.m_ctrlCheckedListBox = new System.Windows.Forms.CheckedListBox();
			this.m_ctrlOKButton = new System.Windows.Forms.Button();
			this.m_ctrlCancelButton = new System.Windows.Forms.Button();
			this.m_ctrlNameLabel2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_ctrlNameLabel
			// 
			this.m_ctrlNameLabel.Location = new System.Drawing.Point(9, 9);
			this.m_ctrlNameLabel.Name = "m_ctrlNameLabel";
			this.m_ctrlNameLabel.Size = new System.Drawing.Size(178, 18);
			this.m_ctrlNameLabel.TabIndex = 6;
			this.m_ctrlNameLabel.Text = "m_ctrlNameLabel";
			// 
			// m_ctrlCheckedListBox
			// 
			this.m_ctrlCheckedListBox.CheckOnClick = true;
			this.m_ctrlCheckedListBox.FormattingEnabled = true;
			this.m_ctrlCheckedListBox.Location = new System.Drawing.Point(12, 73);
			this.m_ctrlCheckedListBox.Name = "m_ctrlCheckedListBox";
			this.m_ctrlCheckedListBox.Size = new System.Drawing.Size(273, 199);
			this.m_ctrlCheckedListBox.TabIndex = 7;
			this.m_ctrlCheckedListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.m_ctrlCheckedListBox_ItemCheck);
			// 
			// m_ctrlOKButton
			// 
			this.m_ctrlOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_ctrlOKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlOKButton.Location = new System.Drawing.Point(12, 284);
			this.m_ctrlOKButton.Name = "m_ctrlOKButton";
			this.m_ctrlOKButton.Size = new System.Drawing.Size(89, 26);
			this.m_ctrlOKButton.TabIndex = 8;
			this.m_ctrlOKButton.Text = "m_ctrlOKButton";
			// 
			// m_ctrlCancelButton
			// 
			this.m_ctrlCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_ctrlCancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_ctrlCancelButton.Location = new System.Drawing.Point(196, 284);
			this.m_ctrlCancelButton.Name = "m_ctrlCancelButton";
			this.m_ctrlCancelButton.Size = new System.Drawing.Size(89, 26);
			this.m_ctrlCancelButton.TabIndex = 9;
			this.m_ctrlCancelButton.Text = "m_ctrlCancelButton";
			// 
			// m_ctrlNameLabel2
			// 
			this.m_ctrlNameLabel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_ctrlNameLabel2.Location = new System.Drawing.Point(12, 27);
			this.m_ctrlNameLabel2.Name = "m_ctrlNameLabel2";
			this.m_ctrlNameLabel2.Size = new System.Drawing.Size(273, 43);
			this.m_ctrlNameLabel2.TabIndex = 10;
			this.m_ctrlNameLabel2.Text = "m_ctrlNameLabel2";
			// 
			// CEditStatusByteDlg
			// 
			this.AcceptButton = this.m_ctrlOKButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.m_ctrlCancelButton;
			this.ClientSize = new System.Drawing.Size(297, 318);
			this.Controls.Add(this.m_ctrlNameLabel2);
			this.Controls.Add(this.m_ctrlCancelButton);
			this.Controls.Add(this.m_ctrlOKButton);
			this.Controls.Add(this.m_ctrlCheckedListBox);
			this.Controls.Add(this.m_ctrlNameLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CEditStatusByteDlg";
			this.ShowInTaskbar = false;
			this.Text = "CEditStatusByteDlg";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
