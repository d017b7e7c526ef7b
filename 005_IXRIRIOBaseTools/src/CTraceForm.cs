/*
 * Window that shows trace lines handed in from any thread. writeLine queues them under a lock on
 * m_Lines, and the UI timer moves the queue into the list box on each tick while keeping the list
 * bounded. Closing is cancelled, so the window stays alive for its listener.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;


namespace IXRIRIO.BaseTools
{
	public class CTraceForm : System.Windows.Forms.Form
	{
		private ArrayList				m_Lines = new ArrayList();

		private System.Windows.Forms.ListBox		m_ctrlListBox;
		private System.Windows.Forms.Timer			m_ctrlAddTimer;
		private System.Windows.Forms.ContextMenu	m_ctrlContextMenu;
		private System.Windows.Forms.MenuItem		menuItem1;
		private System.ComponentModel.IContainer	components;
		
		public						CTraceForm()
		{
			InitializeComponent();
			this.Text	= "Trace "+Application.ProductName;
		}


		protected override void		Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( components != null ) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Only queues the line; the lock lets other threads call this without touching the
		/// control.
		/// </summary>
		internal void				writeLine( string a_strLine )
		{
			Monitor.Enter(m_Lines);
			try
			{
				m_Lines.Add( a_strLine );
			}
			finally
			{
				Monitor.Exit(m_Lines);
			}
		}

		private void				InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_ctrlListBox = new System.Windows.Forms.ListBox();
			this.m_ctrlContextMenu = new System.Windows.Forms.ContextMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.m_ctrlAddTimer = new System.Windows.Forms.Timer( this.components );
			this.SuspendLayout();

			this.m_ctrlListBox.ContextMenu = this.m_ctrlContextMenu;
			this.m_ctrlListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_ctrlListBox.Location = new System.Drawing.Point(0, 0);
			this.m_ctrlListBox.Name = "m_ctrlListBox";
			this.m_ctrlListBox.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.m_ctrlListBox.Size = new System.Drawing.Size(648, 160);
			this.m_ctrlListBox.TabIndex = 0;

			this.m_ctrlContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							   this.menuItem1});
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "Löschen";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);

			this.m_ctrlAddTimer.Enabled = true;
			this.m_ctrlAddTimer.Tick += new System.EventHandler(this.m_ctrlAddTimer_Tick);

			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(648, 167);
			this.Controls.Add(this.m_ctrlListBox);
			this.Name = "CTraceForm";
			this.Text = "Trace";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CTraceForm_Closing);

			this.ResumeLayout(false);
		}

		private void				m_ctrlAddTimer_Tick( object sender, System.EventArgs e )
		{
			Monitor.Enter(m_Lines);
			try
			{
				if ( m_Lines.Count > 0 )
				{
					m_ctrlListBox.Items.AddRange( (string[]) m_Lines.ToArray( typeof(string) ) );
					// Once the list passes 1000 items, only the newest 500 are kept: 998 items
					// plus 5 new ones give 1003, which shrink to items 503 through 1002.
					if ( m_ctrlListBox.Items.Count > 1000 )
					{
						m_ctrlListBox.SuspendLayout();
						{
							object[] tmp = new object[500];
							for ( int i = 0; i < 500; i++ )
								tmp[i] = m_ctrlListBox.Items[m_ctrlListBox.Items.Count-500+i];
							m_ctrlListBox.Items.Clear();
							m_ctrlListBox.Items.AddRange( tmp );
						}
						m_ctrlListBox.ResumeLayout();
					}
					m_Lines.Clear();
				}
			}
			finally
			{
				Monitor.Exit(m_Lines);
			}
		}

		private void				CTraceForm_Closing( object sender, System.ComponentModel.CancelEventArgs e )
		{
				// The user can't close the window; the form and its queue stay usable.
				e.Cancel	= true;
		}

		private void				menuItem1_Click( object sender, System.EventArgs e )
		{
			// Clears only the lines already shown; queued lines still appear on the next tick.
			m_ctrlListBox.Items.Clear();
		}
	}
}
