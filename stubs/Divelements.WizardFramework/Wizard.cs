// Stand-in for the third-party wizard control Divelements.WizardFramework, with only the members
// that 036 CAddressingWizard, 048 CIBADlg and 056 CWizardFunctionTest use. The pages are added to
// the wizard's Controls; one page shows at a time, with Back, Next (Finish on a FinishPage) and
// Cancel below it. Next and Back raise the page's BeforeMoveNext/BeforeMoveBack (which can cancel)
// and follow NextPage/PreviousPage; the new page gets BeforeDisplay before it shows and
// AfterDisplay after. Finish and Cancel raise the wizard's events and close OwnerForm with OK or
// Cancel.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Divelements.WizardFramework
{
	public delegate void WizardPageEventHandler(object sender, CancelEventArgs e);

	public class Wizard : Control
	{
		private readonly Label m_header = new Label();
		private readonly Button m_back = new Button();
		private readonly Button m_next = new Button();
		private readonly Button m_cancel = new Button();
		private WizardPage m_selected;
		private string m_strNextText = "Next >";
		private string m_strFinishText = "Finish";

		public event EventHandler Finish;
		public event EventHandler Cancel;

		public Wizard()
		{
			m_header.Name = "HeaderLabel";
			m_header.Location = new Point(8, 8);
			m_header.Size = new Size(560, 60);
			m_back.Name = "BackButton";
			m_back.Text = "< Back";
			m_next.Name = "NextButton";
			m_cancel.Name = "CancelButton";
			m_cancel.Text = "Cancel";
			m_back.Click += delegate { moveBack(); };
			m_next.Click += delegate { moveNext(); };
			m_cancel.Click += delegate { cancel(); };
			Controls.AddRange(new Control[] { m_header, m_back, m_next, m_cancel });
		}

		public string NextText { get { return m_strNextText; } set { m_strNextText = value; updateButtons(); } }
		public string FinishText { get { return m_strFinishText; } set { m_strFinishText = value; updateButtons(); } }
		public string PreviousText { get { return m_back.Text; } set { m_back.Text = value; } }
		public string CancelText { get { return m_cancel.Text; } set { m_cancel.Text = value; } }
		public Image BannerImage { get; set; }
		public Image MarginImage { get; set; }
		/// <summary>The form that Finish and Cancel close.</summary>
		public Form OwnerForm { get; set; }

		/// <summary>The page shown; setting it raises BeforeDisplay, shows it and raises AfterDisplay.</summary>
		public WizardPage SelectedPage
		{
			get { return m_selected; }
			set
			{
				value.raiseBeforeDisplay();
				if (m_selected != null && m_selected != value)
					m_selected.Visible = false;
				m_selected = value;
				value.Visible = true;
				value.BringToFront();
				updateButtons();
				value.raiseAfterDisplay();
			}
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			WizardPage page = e.Control as WizardPage;
			if (page == null)
				return;
			page.m_wizard = this;
			// the first page added shows first, unless SelectedPage names another
			page.Visible = m_selected == null;
			if (m_selected == null)
			{
				m_selected = page;
				updateButtons();
			}
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			int y = ClientSize.Height - m_next.Height - 8;
			m_cancel.Location = new Point(ClientSize.Width - m_cancel.Width - 8, y);
			m_next.Location = new Point(m_cancel.Left - m_next.Width - 16, y);
			m_back.Location = new Point(m_next.Left - m_back.Width, y);
		}

		internal void updateButtons()
		{
			WizardPage page = m_selected;
			if (page == null)
				return;
			m_back.Enabled = page.PreviousPage != null && page.AllowMovePrevious;
			m_next.Enabled = page.AllowMoveNext;
			m_next.Text = page is FinishPage ? m_strFinishText : m_strNextText;
			m_cancel.Enabled = page.AllowCancel;
			if (page is FinishPage)
				m_header.Text = ((FinishPage)page).FinishText;
			else if (page is IntroductionPage)
				m_header.Text = ((IntroductionPage)page).IntroductionText;
			else
				m_header.Text = page.Text + "\r\n" + page.Description;
		}

		private void moveNext()
		{
			if (m_selected is FinishPage)
			{
				if (Finish != null)
					Finish(this, EventArgs.Empty);
				closeOwner(DialogResult.OK);
				return;
			}
			CancelEventArgs e = new CancelEventArgs();
			m_selected.raiseBeforeMoveNext(e);
			if (!e.Cancel && m_selected.NextPage != null)
				SelectedPage = (WizardPage)m_selected.NextPage;
		}

		private void moveBack()
		{
			CancelEventArgs e = new CancelEventArgs();
			m_selected.raiseBeforeMoveBack(e);
			if (!e.Cancel && m_selected.PreviousPage != null)
				SelectedPage = (WizardPage)m_selected.PreviousPage;
		}

		private void cancel()
		{
			if (Cancel != null)
				Cancel(this, EventArgs.Empty);
			closeOwner(DialogResult.Cancel);
		}

		private void closeOwner(DialogResult a_result)
		{
			if (OwnerForm == null)
				return;
			OwnerForm.DialogResult = a_result;
			if (!OwnerForm.Modal)
				OwnerForm.Close();
		}
	}

	/// <summary>A page as the wizard's page chain links it.</summary>
	public class WizardPageBase : Panel
	{
		public WizardPageBase NextPage { get; set; }
		public WizardPageBase PreviousPage { get; set; }
	}

	public class WizardPage : WizardPageBase
	{
		internal Wizard m_wizard;
		private bool m_bAllowMoveNext = true;
		private bool m_bAllowMovePrevious = true;
		private bool m_bAllowCancel = true;
		private string m_strDescription = "";

		public event EventHandler BeforeDisplay;
		public event EventHandler AfterDisplay;
		public event WizardPageEventHandler BeforeMoveNext;
		public event WizardPageEventHandler BeforeMoveBack;

		public string Description { get { return m_strDescription; } set { m_strDescription = value; changed(); } }
		public string ProceedText { get; set; }
		public bool AllowMoveNext { get { return m_bAllowMoveNext; } set { m_bAllowMoveNext = value; changed(); } }
		public bool AllowMovePrevious { get { return m_bAllowMovePrevious; } set { m_bAllowMovePrevious = value; changed(); } }
		public bool AllowCancel { get { return m_bAllowCancel; } set { m_bAllowCancel = value; changed(); } }

		protected void changed()
		{
			if (m_wizard != null && m_wizard.SelectedPage == this)
				m_wizard.updateButtons();
		}

		internal void raiseBeforeDisplay() { if (BeforeDisplay != null) BeforeDisplay(this, EventArgs.Empty); }
		internal void raiseAfterDisplay() { if (AfterDisplay != null) AfterDisplay(this, EventArgs.Empty); }
		internal void raiseBeforeMoveNext(CancelEventArgs e) { if (BeforeMoveNext != null) BeforeMoveNext(this, e); }
		internal void raiseBeforeMoveBack(CancelEventArgs e) { if (BeforeMoveBack != null) BeforeMoveBack(this, e); }
	}

	public class IntroductionPage : WizardPage
	{
		private string m_strIntroductionText = "";
		public string IntroductionText { get { return m_strIntroductionText; } set { m_strIntroductionText = value; changed(); } }
	}

	public class FinishPage : WizardPage
	{
		private string m_strFinishText = "";
		public string FinishText { get { return m_strFinishText; } set { m_strFinishText = value; changed(); } }
	}
}
