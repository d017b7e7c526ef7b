/*
 * Shows a small topmost dialog with a masked text box and OK/Cancel buttons, then replaces its
 * captions with ones from a language file. The typed text reaches the password property only when
 * OK is clicked; Enter and Escape act as OK and Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using IXRIRIO.ResourceManager;
using IXRIRIO.SdcProtocolAdapter_CS;

namespace IXRIRIO.SdcProtocolAdapter_CS {
    /// <summary>
    /// Summary description for CPasswordDialog.
    /// </summary>
    internal class CPasswordDialog : Form {
        private TextBox m_ctrlPasswordTextBox;
        private Button m_ctrlOKButton;
        private Button m_ctrlCancelButton;

        /// Required designer variable.
        private System.ComponentModel.Container components;
        private CLanguageResourceManager m_rm = null;

        /// <summary>
        /// Stays empty unless OK is clicked or a caller sets it, so cancelling leaves the last
        /// stored value unchanged.
        /// </summary>
        private string m_strPassword = "";

        public CPasswordDialog(string a_strLanguage) {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            m_rm = new CLanguageResourceManager("ProtocolAdapterLanguages.xml");
            m_rm.setLanguage(a_strLanguage);
            // Runs after InitializeComponent and setLanguage, so the controls already exist and
            // get captions in the chosen language.
            InitializeComponentLanguages();
        }

        private void InitializeComponentLanguages() {
            m_rm.initForm(this);
        }

        public string password {
            get {
                return m_strPassword;
            }
            set {
                m_strPassword = value;
            }
        }

        protected override void Dispose( bool disposing ) {
            if (disposing) {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.m_ctrlPasswordTextBox = new System.Windows.Forms.TextBox();
            this.m_ctrlOKButton = new System.Windows.Forms.Button();
            this.m_ctrlCancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_ctrlPasswordTextBox
            // 
            this.m_ctrlPasswordTextBox.Location = new System.Drawing.Point(24, 24);
            this.m_ctrlPasswordTextBox.Name = "m_ctrlPasswordTextBox";
            this.m_ctrlPasswordTextBox.PasswordChar = '*';
            this.m_ctrlPasswordTextBox.Size = new System.Drawing.Size(224, 20);
            this.m_ctrlPasswordTextBox.TabIndex = 0;
            this.m_ctrlPasswordTextBox.Text = "";
            // 
            // m_ctrlOKButton
            // 
            this.m_ctrlOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_ctrlOKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ctrlOKButton.Location = new System.Drawing.Point(32, 56);
            this.m_ctrlOKButton.Name = "m_ctrlOKButton";
            this.m_ctrlOKButton.Size = new System.Drawing.Size(89, 26);
            this.m_ctrlOKButton.TabIndex = 1;
            this.m_ctrlOKButton.Text = "m_ctrlOKButton";
            this.m_ctrlOKButton.Click += new System.EventHandler(this.m_ctrlOKButton_Click);
            // 
            // m_ctrlCancelButton
            // 
            this.m_ctrlCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_ctrlCancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_ctrlCancelButton.Location = new System.Drawing.Point(152, 56);
            this.m_ctrlCancelButton.Name = "m_ctrlCancelButton";
            this.m_ctrlCancelButton.Size = new System.Drawing.Size(89, 26);
            this.m_ctrlCancelButton.TabIndex = 2;
            this.m_ctrlCancelButton.Text = "m_ctrlCancelButton";
            // 
            // CPasswordDialog
            // 
            this.AcceptButton = this.m_ctrlOKButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.m_ctrlCancelButton;
            this.ClientSize = new System.Drawing.Size(272, 91);
            this.Controls.Add(this.m_ctrlCancelButton);
            this.Controls.Add(this.m_ctrlOKButton);
            this.Controls.Add(this.m_ctrlPasswordTextBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CPasswordDialog";
            this.Text = "CPasswordDialog";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
        #endregion

        private void m_ctrlOKButton_Click(object sender, EventArgs e) {
            // When the dialog is shown with ShowDialog, the OK button's DialogResult closes it
            // after this handler returns, so the text is stored first.
            m_strPassword = m_ctrlPasswordTextBox.Text;
        }
    }
}
