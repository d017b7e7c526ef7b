/*
 * A fixed tool window that shows the pending device queues. setQueue lists each queued item's ID
 * and a name looked up through the stored CSSP instance: cyclic items go in the lower list, and
 * read or write items in the upper one. A close request is cancelled and the window minimized,
 * until Close sets m_bClosing.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace IXRIRIO.SSPSCM_CS
{
    public class CQueueMonitor : System.Windows.Forms.Form
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components;
        // Store the SSP instance.
        private CSSP m_SSP;
        private ListView m_ctrlAsyncListView;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Label m_ctrlQueueLabel;
        private ListView m_ctrlCyclicListView;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private Label m_ctrlCyclicQueueLabel;
        /// <summary>
        /// Set only by Close; while it is false, every close request is cancelled.
        /// </summary>
        private volatile bool m_bClosing = false;

        // Create the popup form with a reference to the SSP instance.
        internal CQueueMonitor(CSSP a_SSP)
        {
            // Code for Windows Forms Designer
            InitializeComponent();
            // Store SSP member
            m_SSP = a_SSP;
        }

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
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

        #region Vom Windows Form-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CQueueMonitor));
            this.m_ctrlAsyncListView = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.m_ctrlQueueLabel = new System.Windows.Forms.Label();
            this.m_ctrlCyclicListView = new System.Windows.Forms.ListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.m_ctrlCyclicQueueLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // m_ctrlAsyncListView
            // 
            this.m_ctrlAsyncListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.m_ctrlAsyncListView.Location = new System.Drawing.Point(8, 24);
            this.m_ctrlAsyncListView.Name = "m_ctrlAsyncListView";
            this.m_ctrlAsyncListView.Size = new System.Drawing.Size(456, 136);
            this.m_ctrlAsyncListView.TabIndex = 0;
            this.m_ctrlAsyncListView.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            this.columnHeader1.Width = 0;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "ID";
            this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Name";
            this.columnHeader3.Width = 370;
            // 
            // m_ctrlQueueLabel
            // 
            this.m_ctrlQueueLabel.Location = new System.Drawing.Point(8, 0);
            this.m_ctrlQueueLabel.Name = "m_ctrlQueueLabel";
            this.m_ctrlQueueLabel.Size = new System.Drawing.Size(320, 23);
            this.m_ctrlQueueLabel.TabIndex = 1;
            this.m_ctrlQueueLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // m_ctrlCyclicListView
            // 
            this.m_ctrlCyclicListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.m_ctrlCyclicListView.Location = new System.Drawing.Point(8, 192);
            this.m_ctrlCyclicListView.Name = "m_ctrlCyclicListView";
            this.m_ctrlCyclicListView.Size = new System.Drawing.Size(456, 136);
            this.m_ctrlCyclicListView.TabIndex = 2;
            this.m_ctrlCyclicListView.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "";
            this.columnHeader4.Width = 0;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "ID";
            this.columnHeader5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Name";
            this.columnHeader6.Width = 370;
            // 
            // m_ctrlCyclicQueueLabel
            // 
            this.m_ctrlCyclicQueueLabel.Location = new System.Drawing.Point(8, 168);
            this.m_ctrlCyclicQueueLabel.Name = "m_ctrlCyclicQueueLabel";
            this.m_ctrlCyclicQueueLabel.Size = new System.Drawing.Size(320, 23);
            this.m_ctrlCyclicQueueLabel.TabIndex = 3;
            this.m_ctrlCyclicQueueLabel.Text = "Cyclic Queue";
            this.m_ctrlCyclicQueueLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // CQueueMonitor
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(472, 336);
            this.Controls.Add(this.m_ctrlCyclicQueueLabel);
            this.Controls.Add(this.m_ctrlCyclicListView);
            this.Controls.Add(this.m_ctrlQueueLabel);
            this.Controls.Add(this.m_ctrlAsyncListView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CQueueMonitor";
            this.Text = "Warteschlangen";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.CQueueMonitor_Closing);
            this.ResumeLayout(false);

        }
        #endregion

        private void CQueueMonitor_Closing(object sender, CancelEventArgs e)
        {
            if (!m_bClosing)
            {
                // Closes not started by Close, such as the title bar button, minimize the window
                // instead.
                e.Cancel = true;
                WindowState = FormWindowState.Minimized;
            }
        }

        /// <summary>
        /// This hides Form.Close, so a call made through a Form reference skips the flag and only
        /// minimizes the window.
        /// </summary>
        public new void Close()
        {
            m_bClosing = true;
            base.Close();
        }
        internal void setQueue(CQueueDataset a_MonitorQueue)
        {
            ListView lCTRL = m_ctrlAsyncListView;
            // Read and write share the upper list and label, so whichever was set last replaces
            // the other's rows and count.
            if (a_MonitorQueue.cyclic)
            {
                lCTRL = m_ctrlCyclicListView;
                m_ctrlCyclicQueueLabel.Text = "Cyclic Queue:" + a_MonitorQueue.items.Length;
            }
            else if (a_MonitorQueue.write)
                m_ctrlQueueLabel.Text = "Schreiben..." + a_MonitorQueue.items.Length;
            else // lesen
                m_ctrlQueueLabel.Text = "Lesen..." + a_MonitorQueue.items.Length;
            lCTRL.BeginUpdate();
            lCTRL.Items.Clear();
            foreach (string s in a_MonitorQueue.items)
            {
                // Index 0 stays empty under the zero-width first column, so the ID shows in the
                // second column and the name in the third.
                string[] lCol = new string[3];
                lCol[1] = s;
                try
                {
                    // A failed int parse or lookup puts an error marker in the name column rather
                    // than stopping the refresh.
                    lCol[2] = m_SSP.getTableItem(m_SSP.convertItemToSSPItem(int.Parse(s))).name;
                }
                catch
                {
                    lCol[2] = "FEHELR!";
                }
                lCTRL.Items.Add(new ListViewItem(lCol));
            }
            lCTRL.EndUpdate();
        }
    }
}
