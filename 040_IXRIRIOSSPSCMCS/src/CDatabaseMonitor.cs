/*
 * Shows a table of data points in a grid and marks each one as read or written. Callers add rows
 * and mark reads or writes by ID. Each change sets a dirty flag, and the timer checks that flag to
 * refresh the grid once per tick. A user close only minimizes the window; the public Close sets
 * the flag that lets it really close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IXRIRIO.TurboDataSet;
using IXRIRIO.GenericSCM;
using System.Threading;


namespace IXRIRIO.SSPSCM_CS
{
	public class CDatabaseMonitor : Form
	{
		private IXRIRIO.MyGridControl.CMyGridControl m_ctrlGridControl;
		private System.Windows.Forms.Timer m_ctrlUpdateGridTimer;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Set only by Close; while it is false, the Closing handler cancels every close.
		/// </summary>
		volatile bool m_bClosed;
		/// <summary>
		/// Cleared by the timer after a refresh, so several changes between ticks cause one
		/// refresh.
		/// </summary>
		bool m_bUpdated;
		
		IXRIRIO.TurboDataSet.CTurboDataTable m_dbTable = new IXRIRIO.TurboDataSet.CTurboDataTable();


		public CDatabaseMonitor()
		{

			InitializeComponent();

			// setRead and setWrite search column 0 for the ID, so ID must stay the first column.
			m_dbTable.addColumn( "ID" );
			m_dbTable.addColumn( "Name" );
			m_dbTable.addColumn( "Status" );
			m_dbTable.addColumn( "Lesen" );
			m_dbTable.addColumn( "Schreiben" );
			m_dbTable.addColumn( "Funkt" );
			m_dbTable.addColumn( "Typ_L" );
			m_dbTable.addColumn( "Typ_S" );
			m_dbTable.addColumn( "Position" );
			m_dbTable.addColumn( "Struktur" );
			m_dbTable.addColumn( "Zugriff Lesen" );
			m_dbTable.addColumn( "Zugriff Schreiben" );

			m_ctrlGridControl.dataTable = m_dbTable;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CDatabaseMonitor));
            this.m_ctrlGridControl = new IXRIRIO.MyGridControl.CMyGridControl();
            this.m_ctrlUpdateGridTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // m_ctrlGridControl
            this.m_ctrlGridControl.AllowAddRow = false;
            this.m_ctrlGridControl.AllowDeleteRow = false;
            this.m_ctrlGridControl.AllowDragAndDrop = false;
            this.m_ctrlGridControl.AllowSorting = true;
            this.m_ctrlGridControl.BackColor1 = System.Drawing.Color.LightYellow;
            this.m_ctrlGridControl.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.m_ctrlGridControl.columnWidths = new int[0];
            this.m_ctrlGridControl.copyLine = IXRIRIO.MyGridControl.CMyGridControl.TNewLineCopyMode.ADD_TO_BIG_CELL;
            this.m_ctrlGridControl.dataTable = null;
            this.m_ctrlGridControl.DefaultColumnWidth = 60;
            this.m_ctrlGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_ctrlGridControl.keepSelection = false;
            this.m_ctrlGridControl.LeftSelectColumnWidth = 30;
            this.m_ctrlGridControl.Location = new System.Drawing.Point(0, 0);
            this.m_ctrlGridControl.MultiSelect = true;
            this.m_ctrlGridControl.Name = "m_ctrlGridControl";
            this.m_ctrlGridControl.ReadOnlyColumns = 12;
            this.m_ctrlGridControl.RowHeight = 20;
            this.m_ctrlGridControl.SelectedRow = -1;
            this.m_ctrlGridControl.SelectedRowColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.m_ctrlGridControl.showLongerText = true;
            this.m_ctrlGridControl.ShowRowNumber = false;
            this.m_ctrlGridControl.Size = new System.Drawing.Size(292, 266);
            this.m_ctrlGridControl.TabIndex = 0;
            this.m_ctrlGridControl.Text = "cMyGridControl1";
            this.m_ctrlGridControl.textScrollbar = false;
            // m_ctrlUpdateGridTimer
            this.m_ctrlUpdateGridTimer.Enabled = true;
            this.m_ctrlUpdateGridTimer.Tick += new System.EventHandler(this.m_ctrlUpdateGridTimer_Tick);
            // CDatabaseMonitor
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.m_ctrlGridControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CDatabaseMonitor";
            this.Text = "Datenbank";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CDatabaseMonitor_Closing);
            this.ResumeLayout(false);

		}

		private void CDatabaseMonitor_Closing(object sender, CancelEventArgs e)
		{
			if( !m_bClosed )
			{
				e.Cancel = true;
				this.WindowState = FormWindowState.Minimized;
			}
		}

		public void Close()
		{
			// Set before base.Close so that the Closing handler lets this close go through.
			m_bClosed = true;
			base.Close();
		}

		public void  addRow( string[] a_strRow )
		{
			m_dbTable.addRow( a_strRow );
			m_bUpdated = true;
		}

		public void  setRead( int a_nId )
		{
			// IDs are matched as text, so ID 7 matches a first cell of "7"; an unknown ID is
			// ignored and sets no flag.
			int nRow = m_dbTable.findRowIndex( 0, a_nId.ToString() );
			if( nRow < 0 ) return;
			m_dbTable.setItem( "Zugriff Lesen", nRow, "Ja" );
			m_bUpdated = true;
		}

		public void  setWrite( int a_nId )
		{
			int nRow = m_dbTable.findRowIndex( 0, a_nId.ToString() );
			if( nRow < 0 ) return;
			m_dbTable.setItem( "Zugriff Schreiben", nRow, "Ja" );
			m_bUpdated = true;
		}


		private void m_ctrlUpdateGridTimer_Tick(object sender, System.EventArgs e)
		{
			if( m_bUpdated )
			{
				m_ctrlGridControl.updatedDataTable( false );
				m_bUpdated = false;
			}
		}

	}
}
