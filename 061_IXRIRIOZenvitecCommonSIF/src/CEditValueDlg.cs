/*
 * Properties read and write the designer-built controls directly, so they work only after the
 * constructor's InitializeComponent call.
 */
using System.Windows.Forms;
using IXRIRIO.BaseTools;

namespace IXRIRIO.ZenvitecCommonSIF
{
    public partial class CEditValueDlg : Form
    {
        public CEditValueDlg()
        {
            InitializeComponent();
        }

        public string editValue
        {
            get
            {
                // Returns the current text even after Cancel, so check the dialog result first.
                return m_ctrlTextBox.Text;
            }
            set
            {
                m_ctrlTextBox.Text = value;
            }
        }
        public string label
        {
            set
            {
                m_ctrlLabel.Text = value;
            }
        }
    }
}
