/*
 * Shows a shared drawing board in a window and turns left-button mouse drags into line segments.
 * Each mouse move while the button is held builds a CLinePaintCommand from the previous point to
 * the current one. It stores that segment in the shared CWhiteBoard and in the current stroke,
 * then asks for a repaint that draws just that segment. Releasing the button hands the whole
 * stroke to the send delegate given to the constructor. The background erase is suppressed, so
 * partial repaints add to what is on screen, while full repaints clear the area and replay the
 * board. Closing with X only hides the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using IXRIRIO.BaseResourceManager;
using IXRIRIO.ColorChooser;
using IXRIRIO.ResourceManager;

namespace IXRIRIO.ChatAS_CS
{
	/// <summary>
	/// This forms shows the whiteboard and handles the drawing
	/// </summary>
	public class CWhiteBoardForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		//multi language support members

		/// <summary>
		/// Instance of resource manager 
		/// </summary>
		private CLanguageResourceManager m_rm;

		/// <summary>
		/// The current selected language 
		/// </summary>
		private string m_strLanguage = "eng";

		/// <summary>
		/// Initialize all language dependent controls 
		/// </summary>
		/// <remarks>Multilanguage support </remarks>
		public void InitializeComponentLanguages()
		{
			// if color dialog created, initialize it also
			if (m_ColorDlg != null) 
			{
				// The colour dialog has its own texts, so it is switched to the new language too;
				// it exists only while it is open.
				m_ColorDlg.InitializeComponentLanguages();
			}
			
			//Init Form title
			this.Text = m_rm.getString("205");
			// Each string id fills one menu item and replaces the German texts set in
			// InitializeComponent; m_rm must already exist, which the constructor ensures before
			// its first call.
			m_ctrlColorMenuItem.Text = m_rm.getString("200");
			m_ctrlPen1MenuItem.Text = m_rm.getString("201");
			m_ctrlPen3MenuItem.Text = m_rm.getString("202");
			m_ctrlPen5MenuItem.Text = m_rm.getString("203");
			m_ctrlPen10MenuItem.Text = m_rm.getString("204");
		}
		
		/// <summary>
		/// Color for Color Picker dlg
		/// </summary>
		private Color m_Color = Color.Black;

		/// <summary>
		/// Pen width for Paint
		/// </summary>
		private int m_nPenWidth = 1;

		/// <summary>
		/// Create a new whiteboard
		/// </summary>
		/// <param name="a_WhiteBoard">the white board to use</param>
		/// <param name="a_SendPaintCommandDelegate">The delegate for sending paintcommand</param>
		/// <param name="a_strLanguage">The language te whiteboard form</param>
		/// <remarks>The white board handles the background image and the paint commands</remarks>
		public CWhiteBoardForm( CWhiteBoard a_WhiteBoard, 
								sendPaintCommandDelegate a_SendPaintCommandDelegate,
								string a_strLanguage )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//multilanguage support	
			m_rm = new CLanguageResourceManager( "Whiteboard_Languages.xml");
			// The language must be set before InitializeComponentLanguages loads the texts, and
			// InitializeComponent has to run earlier still so the menu items exist.
			m_rm.setLanguage( a_strLanguage );				
			m_strLanguage = a_strLanguage;				
			InitializeComponentLanguages();
			// -----------------
			this.m_sendPaintCommand = a_SendPaintCommandDelegate;
			// Assigned last, so the board's size overrides the designer's client size of 292 by
			// 266.
			this.whiteBoard = a_WhiteBoard;
		}

		private CWhiteBoard m_WhiteBoard;
		public CWhiteBoard whiteBoard
		{
			get{ return this.m_WhiteBoard; }
			set
			{
				this.m_WhiteBoard = value;
				// Doubles both sides until each is at least 100, e.g. 40 by 60 becomes 80 by 120
				// and then 160 by 240; the grown size is written back into the shared board, so
				// its background is later stretched to it too.
				while( this.m_WhiteBoard.size.Width < 100 || this.m_WhiteBoard.size.Height < 100)
				{
					this.m_WhiteBoard.size = new Size(this.m_WhiteBoard.size.Width*2,this.m_WhiteBoard.size.Height*2);
				}
				// The client area matches the board exactly, since CWhiteBoard.paint draws the
				// background from the origin at the board size.
				this.ClientSize = m_WhiteBoard.size;
			}
		}

		// context menu object of the whiteboard form
		private System.Windows.Forms.ContextMenu m_ctrlMainContextMenu;
		private System.Windows.Forms.MenuItem m_ctrlColorMenuItem;
		private System.Windows.Forms.MenuItem m_ctrlPen1MenuItem;
		private System.Windows.Forms.MenuItem m_ctrlPen3MenuItem;
		private System.Windows.Forms.MenuItem m_ctrlPen5MenuItem;
		private System.Windows.Forms.MenuItem m_ctrlPen10MenuItem;
		

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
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
			this.m_ctrlMainContextMenu = new System.Windows.Forms.ContextMenu();
			this.m_ctrlColorMenuItem = new System.Windows.Forms.MenuItem();
			this.m_ctrlPen1MenuItem = new System.Windows.Forms.MenuItem();
			this.m_ctrlPen3MenuItem = new System.Windows.Forms.MenuItem();
			this.m_ctrlPen5MenuItem = new System.Windows.Forms.MenuItem();
			this.m_ctrlPen10MenuItem = new System.Windows.Forms.MenuItem();
			this.m_ctrlMainContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.m_ctrlColorMenuItem,
				this.m_ctrlPen1MenuItem,
				this.m_ctrlPen3MenuItem,
				this.m_ctrlPen5MenuItem,
				this.m_ctrlPen10MenuItem}
			);
			// 
			// m_ctrlColorMenuItem
			// 
			this.m_ctrlColorMenuItem.Index = 0;
			this.m_ctrlColorMenuItem.Text = "Farbe...";
			this.m_ctrlColorMenuItem.Click += new System.EventHandler(this.m_ctrlColorMenuItem_Click);
			// 
			// m_ctrlPen1MenuItem
			// 
			this.m_ctrlPen1MenuItem.Checked = true;
			this.m_ctrlPen1MenuItem.Index = 1;
			this.m_ctrlPen1MenuItem.Text = "Pinsel 1px";
			this.m_ctrlPen1MenuItem.Click += new System.EventHandler(this.m_ctrlPen1MenuItem_Click);
			// 
			// m_ctrlPen3MenuItem
			// 
			this.m_ctrlPen3MenuItem.Index = 2;
			this.m_ctrlPen3MenuItem.Text = "Pinsel 3px";
			this.m_ctrlPen3MenuItem.Click += new System.EventHandler(this.m_ctrlPen3MenuItem_Click);
			// 
			// m_ctrlPen5MenuItem
			// 
			this.m_ctrlPen5MenuItem.Index = 3;
			this.m_ctrlPen5MenuItem.Text = "Pinsel 5px";
			this.m_ctrlPen5MenuItem.Click += new System.EventHandler(this.m_ctrlPen5MenuItem_Click);
			// 
			// m_ctrlPen10MenuItem
			// 
			this.m_ctrlPen10MenuItem.Index = 4;
			this.m_ctrlPen10MenuItem.Text = "Pinsel 10px";
			this.m_ctrlPen10MenuItem.Click += new System.EventHandler(this.m_ctrlPen10MenuItem_Click);
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.ContextMenu = this.m_ctrlMainContextMenu;
			this.Cursor = System.Windows.Forms.Cursors.Cross;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CWhiteBoardForm";
			this.Text = "Zeichenbrett";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CWhiteBoardForm_MouseDown);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CWhiteBoardForm_Closing);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CWhiteBoardForm_MouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.CWhiteBoardForm_Paint);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CWhiteBoardForm_MouseMove);
		}
		#endregion


		/// <summary>
		/// paint the white board
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <remarks>This handles the complete refesh and partial refresh</remarks>
		private void CWhiteBoardForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			// m_lastCommand is set only by MouseMove; while one is pending, just that segment is
			// drawn over the existing pixels, which works because OnPaintBackground does not
			// erase; otherwise the whole board is cleared and replayed.
			if ( null == this.m_lastCommand )
			{
				this.m_WhiteBoard.paint(e.Graphics,true);
			}
			else
			{
				this.m_lastCommand.paint(e.Graphics);
				// Cleared so that any later Paint without a new segment, such as after Refresh or
				// uncovering the window, does a full redraw.
				this.m_lastCommand = null;
			}
		}

		private sendPaintCommandDelegate m_sendPaintCommand;
		/// <summary>
		/// True between a left-button press and its release; MouseMove records segments only while
		/// it is set.
		/// </summary>
		private bool m_bBeginPaint;
		/// <summary>
		/// End point of the previous segment, so consecutive segments join into one continuous
		/// line.
		/// </summary>
		private Point m_lastPoint;
		/// <summary>
		/// Segments of the stroke in progress, created anew on each left press and sent as one
		/// command on release.
		/// </summary>
		private CLineArrayPaintCommand m_LineArray;

		/// <summary>
		/// handle to start the painting
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CWhiteBoardForm_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ( e.Button == System.Windows.Forms.MouseButtons.Left )
			{
				this.m_bBeginPaint = true;
				this.m_lastPoint = new Point(e.X,e.Y);
				this.m_LineArray = new CLineArrayPaintCommand();
				// Refresh repaints at once, and with no segment pending this redraws the whole
				// board.
				this.Refresh();
			}
		}
	
		/// <summary>
		/// handles the end of the painting
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <remarks>the command is transfered to the server </remarks>
		private void CWhiteBoardForm_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ( MouseButtons.Left == e.Button )
			{
				this.m_bBeginPaint = false;
				// Queues a repaint; whether it draws one pending segment or the whole board
				// depends on m_lastCommand when Paint runs.
				this.Invalidate(false);

				// sent paint command
				this.m_sendPaintCommand(this.m_LineArray);
			}
		}

		/// <summary>
		/// Segment waiting to be drawn by the next Paint; null means a full redraw.
		/// </summary>
		private CPaintCommand m_lastCommand = null;
		/// <summary>
		/// handle for the real drawing
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <remarks>This means the drwaing of a line command</remarks>
		private void CWhiteBoardForm_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ( this.m_bBeginPaint )
			{
				CLinePaintCommand command = new CLinePaintCommand();
				command.color = this.m_Color;
				command.point1 = this.m_lastPoint;
				command.point2 = new Point(e.X,e.Y);
				command.width = this.m_nPenWidth;

				// The new end becomes the next start, so a drag from (10,10) via (12,14) to
				// (15,20) yields the segments (10,10)-(12,14) and (12,14)-(15,20).
				this.m_lastPoint = command.point2;
				// Stored in the board so every full repaint replays it, and in the stroke so it is
				// sent on release.
				this.m_WhiteBoard.addCommand(command);
				this.m_LineArray.addLineCommand(command);
				this.m_lastCommand = command;
				this.Invalidate(false);
				this.Update();
			}
		}

		/// <summary>
		/// Prevent automatic paint of background
		/// </summary>
		/// <param name="pevent">Refresh event which described what to refresh</param>
		/// <remarks>To enhance performance we only update the chart items that are modified so we can't allow a complete pass to reset the background as this causes screen flicker</remarks>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			// Empty, so partial paints keep the earlier pixels; full paints clear the area
			// themselves through CWhiteBoard.paint.
			;
		}

		/// <summary>
		/// Set only by Close; while false, the X button hides the form instead of closing it.
		/// </summary>
		private bool m_bClose = false;
		/// <summary>
		/// Hide this window on closing using X in the form.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <remarks>No real Closing </remarks>
		private void CWhiteBoardForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if ( this.m_bClose == false)
			{
				// Cancelling keeps the form with its board, colour and pen width alive, so it can
				// be shown again.
				e.Cancel = true;
				this.Visible = false;
			}
		}

		/// <summary>
		/// the real close method
		/// </summary>
		public void Close()
		{
			// Set before base.Close so the Closing handler lets this close go through.
			this.m_bClose = true;
			base.Close();
		}

		/// <summary>
		/// Non-modal colour dialog, non-null only while it is open, so the menu never opens a
		/// second one.
		/// </summary>
		private IXRIRIO.ColorChooser.ColorChooserForm m_ColorDlg;
		/// <summary>
		/// handle for the color selection
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_ctrlColorMenuItem_Click(object sender, System.EventArgs e)
		{
			if( null == m_ColorDlg )
			{
				m_ColorDlg = new ColorChooserForm(true, this.m_strLanguage);
				// The dialog starts from the colour currently in use.
				this.m_ColorDlg.Color = m_Color;
				this.m_ColorDlg.Closed += new EventHandler(m_ColorDlg_Closed);
				this.m_ColorDlg.Show();
			}
		}

		/// <summary>
		/// only for color selection
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void m_ColorDlg_Closed(object sender, System.EventArgs e)
		{
			// The new colour is taken only when the dialog closed with OK; any other result keeps
			// the old one.
			if( DialogResult.OK == m_ColorDlg.DialogResult )
			{
				this.m_Color = this.m_ColorDlg.Color;
			}
			// Reset so the menu can open a fresh dialog next time.
			this.m_ColorDlg = null;
			
		}
		/// <summary>
		/// Paint width for Pen
		/// </summary>
		private void m_ctrlPen1MenuItem_Click(object sender, System.EventArgs e)
		{
			// A width applies only to segments made from now on; drawn segments keep the width
			// stored in them.
			this.m_nPenWidth = 1;
			this.checkPens();
		}

		/// <summary>
		/// Paint width for Pen
		/// </summary>
		private void m_ctrlPen3MenuItem_Click(object sender, System.EventArgs e)
		{
			this.m_nPenWidth = 3;
			this.checkPens();
		}
		/// <summary>
		/// Paint width for Pen
		/// </summary>
		private void m_ctrlPen5MenuItem_Click(object sender, System.EventArgs e)
		{
			this.m_nPenWidth = 5;
			this.checkPens();
		}
		/// <summary>
		/// Paint width for Pen
		/// </summary>
		private void m_ctrlPen10MenuItem_Click(object sender, System.EventArgs e)
		{
			this.m_nPenWidth = 10;
			this.checkPens();
		}

		/// <summary>
		/// Checks the coorect pen width
		/// </summary>
		private void checkPens()
		{
			// Exactly one item ends up checked, the one matching the current width, just as the
			// designer checks the 1 px item while m_nPenWidth starts at 1.
			this.m_ctrlPen1MenuItem.Checked = this.m_nPenWidth == 1;
			this.m_ctrlPen3MenuItem.Checked = this.m_nPenWidth == 3;
			this.m_ctrlPen5MenuItem.Checked = this.m_nPenWidth == 5;
			this.m_ctrlPen10MenuItem.Checked = this.m_nPenWidth == 10;
		}
		/// <summary>
		/// Called on each left-button release with the finished stroke as a CLineArrayPaintCommand.
		/// </summary>
		public delegate void sendPaintCommandDelegate(CPaintCommand a_PaintCommand);
	}
	

	
}
