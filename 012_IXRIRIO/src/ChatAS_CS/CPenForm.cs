using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ChatAS_CS
{
	/// <summary>
	/// Summary description for CPenForm.
	/// </summary>
	public class CPenForm : System.Windows.Forms.Form 
	{
		private System.ComponentModel.Container components = null;

		public CPenForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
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
			this.components = new System.ComponentModel.Container();
			this.Size = new System.Drawing.Size(300,300);
			this.Text = "CPenForm";
		}
		#endregion
	}
}
