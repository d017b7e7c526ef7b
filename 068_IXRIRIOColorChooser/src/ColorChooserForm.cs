/*
 * Colour picker of the chart's series dialog (025 CGraphPropertiesDlg, shown modally) and of the
 * whiteboard (066 CWhiteBoardForm, shown modeless; it reads Color in its Closed handler when the
 * DialogResult is OK). A click on one of the colour buttons makes that colour the chosen one, which
 * the swatch below shows; OK closes with DialogResult.OK, Cancel with DialogResult.Cancel. Without
 * the OK and Cancel buttons (first constructor argument false) a colour click is the choice and
 * closes the form with OK. Texts come from ColorChooser_Languages.xml.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using IXRIRIO.ResourceManager;

namespace IXRIRIO.ColorChooser
{
	/// <summary>
	/// Dialog for choosing a colour
	/// </summary>
	public class ColorChooserForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The colours offered, eight a row
		/// </summary>
		private static readonly Color[] s_colors = new Color[]
		{
			Color.Black, Color.Gray, Color.Maroon, Color.Olive, Color.Green, Color.Teal, Color.Navy, Color.Purple,
			Color.White, Color.Silver, Color.Red, Color.Yellow, Color.Lime, Color.Cyan, Color.Blue, Color.Magenta,
			Color.DimGray, Color.DarkGray, Color.Brown, Color.Orange, Color.DarkGreen, Color.DarkCyan, Color.DarkBlue, Color.DarkViolet,
			Color.LightGray, Color.Gainsboro, Color.Salmon, Color.Gold, Color.LightGreen, Color.LightBlue, Color.CornflowerBlue, Color.Violet,
			Color.SaddleBrown, Color.Chocolate, Color.Tomato, Color.Khaki, Color.YellowGreen, Color.Turquoise, Color.SteelBlue, Color.Pink
		};

		/// <summary>
		/// language resource manager
		/// </summary>
		private CLanguageResourceManager m_rm;

		/// <summary>
		/// true: choose with OK and Cancel, false: a colour click is the choice
		/// </summary>
		private bool m_bOKButtons;

		/// <summary>
		/// Shows the chosen colour; its BackColor is the Color property
		/// </summary>
		private System.Windows.Forms.Panel m_ctrlColorPanel;
		private System.Windows.Forms.Button m_ctrlOKButton;
		private System.Windows.Forms.Button m_ctrlCancelButton;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="a_bOKButtons">true: with OK and Cancel buttons</param>
		/// <param name="a_strLanguage">language (ISO 639-2, e.g. "eng", "deu")</param>
		public ColorChooserForm(bool a_bOKButtons, string a_strLanguage)
		{
			m_bOKButtons = a_bOKButtons;
			InitializeComponent();

			m_rm = new CLanguageResourceManager("ColorChooser_Languages.xml");
			m_rm.setLanguage(a_strLanguage);
			InitializeComponentLanguages();
		}

		/// <summary>
		/// The chosen colour
		/// </summary>
		public Color Color
		{
			get { return m_ctrlColorPanel.BackColor; }
			set { m_ctrlColorPanel.BackColor = value; }
		}

		/// <summary>
		/// Initialize all language dependent controls
		/// </summary>
		public void InitializeComponentLanguages()
		{
			m_rm.initForm(this);
		}

		private void colorButton_Click(object sender, EventArgs e)
		{
			this.Color = ((Button)sender).BackColor;
			if (!m_bOKButtons)
				m_ctrlOKButton_Click(sender, e);
		}

		// DialogResult alone closes only a modal form; Close ends the modeless one too
		private void m_ctrlOKButton_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void m_ctrlCancelButton_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void InitializeComponent()
		{
			this.m_ctrlColorPanel = new System.Windows.Forms.Panel();
			this.m_ctrlOKButton = new System.Windows.Forms.Button();
			this.m_ctrlCancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// colour buttons
			// 
			for (int i = 0; i < s_colors.Length; i++)
			{
				Button colorButton = new Button();
				colorButton.FlatStyle = FlatStyle.Flat;
				colorButton.BackColor = s_colors[i];
				colorButton.UseVisualStyleBackColor = false;
				colorButton.Location = new Point(12 + (i % 8) * 28, 12 + (i / 8) * 28);
				colorButton.Size = new Size(24, 24);
				colorButton.TabIndex = 3 + i;
				colorButton.Click += new EventHandler(this.colorButton_Click);
				this.Controls.Add(colorButton);
			}
			// 
			// m_ctrlColorPanel
			// 
			this.m_ctrlColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_ctrlColorPanel.Location = new System.Drawing.Point(12, 160);
			this.m_ctrlColorPanel.Name = "m_ctrlColorPanel";
			this.m_ctrlColorPanel.Size = new System.Drawing.Size(220, 24);
			this.m_ctrlColorPanel.TabIndex = 0;
			// 
			// m_ctrlOKButton
			// 
			this.m_ctrlOKButton.Location = new System.Drawing.Point(76, 196);
			this.m_ctrlOKButton.Name = "m_ctrlOKButton";
			this.m_ctrlOKButton.Size = new System.Drawing.Size(75, 23);
			this.m_ctrlOKButton.TabIndex = 1;
			this.m_ctrlOKButton.Text = "m_ctrlOKButton";
			this.m_ctrlOKButton.Visible = m_bOKButtons;
			this.m_ctrlOKButton.Click += new System.EventHandler(this.m_ctrlOKButton_Click);
			// 
			// m_ctrlCancelButton
			// 
			this.m_ctrlCancelButton.Location = new System.Drawing.Point(157, 196);
			this.m_ctrlCancelButton.Name = "m_ctrlCancelButton";
			this.m_ctrlCancelButton.Size = new System.Drawing.Size(75, 23);
			this.m_ctrlCancelButton.TabIndex = 2;
			this.m_ctrlCancelButton.Text = "m_ctrlCancelButton";
			this.m_ctrlCancelButton.Visible = m_bOKButtons;
			this.m_ctrlCancelButton.Click += new System.EventHandler(this.m_ctrlCancelButton_Click);
			// 
			// ColorChooserForm
			// 
			this.AcceptButton = this.m_ctrlOKButton;
			this.CancelButton = this.m_ctrlCancelButton;
			this.ClientSize = new System.Drawing.Size(244, m_bOKButtons ? 231 : 196);
			this.Controls.Add(this.m_ctrlColorPanel);
			this.Controls.Add(this.m_ctrlOKButton);
			this.Controls.Add(this.m_ctrlCancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ColorChooserForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ColorChooserForm";
			this.ResumeLayout(false);
		}
	}
}
