/*
 * Holds a comment string, lays it out as a box along the bottom of the layout manager's legend
 * area, and paints it with an etched border and vertically centred text. calculateRect must run
 * before paint, because paint draws at the rectangle that calculateRect stores.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using IXRIRIO.ManagedControlPaint;


namespace IXRIRIO.CalvoTo
{
	/// <summary>
	/// Summary description for CComment.
	/// </summary>
	public class CComment : IPaint
	{
		String m_strComment;
		RectangleF m_rect;
		public CComment( String a_strComment )
		{
			this.m_strComment = a_strComment;
		}
		public String comment
		{
			get
			{
				return m_strComment;
			}

			set
			{
				m_strComment = value;	
			}
		}
		public RectangleF rect
		{
			get
			{
				return m_rect;
			}
		}

		public void paint( Graphics a_graphics, CLayoutManager a_LayoutManager, bool a_bPreview )
		{
			// Empty text draws nothing, not even the border. calculateRect gives it zero height.
			if( this.m_strComment == "" )
			{
				return;
			}
			
			CManagedControlPaint.DrawBorder3DEtched( a_graphics, (int)m_rect.Left, (int)m_rect.Top, (int)m_rect.Width, (int)m_rect.Height, (int)a_LayoutManager.dist1.X / 2 )  ;
			
			StringFormat sf= new StringFormat();
			sf.LineAlignment= StringAlignment.Center;
			RectangleF rectStrX = m_rect;
			// The text is inset by dist1.X on each side. For example, a width of 200 with dist1.X
			// of 5 gives text 190 wide, starting 5 to the right.
			rectStrX.Width = rectStrX.Width - (a_LayoutManager.dist1.X * 2);
			rectStrX.X += a_LayoutManager.dist1.X;
			a_LayoutManager.currentStringExGDI.drawString( m_strComment, a_LayoutManager.normalFont, SystemColors.WindowText, rectStrX, sf );
			sf.Dispose();
		}

		public bool calculateRect( CLayoutManager a_Layoutmanager )
		{
			bool fitInArea = true;

			// The box is the legend width less one dist1.X, and never below 1, so later divisions
			// and measurements get a positive width.
			m_rect.Width = Math.Max( 1 , a_Layoutmanager.legendAreaRect.Width - 1 * a_Layoutmanager.dist1.X );
			m_rect.X = a_Layoutmanager.legendAreaRect.Left + 1 * a_Layoutmanager.dist1.X;

			m_rect.Height = 0;
			if( m_strComment != "" )
			{
				m_rect.Height = 
					a_Layoutmanager.currentStringExGDI.getStringHeight( m_strComment, a_Layoutmanager.normalFont, m_rect.Width - 2 * a_Layoutmanager.dist1.X ) 
					+ 2 * a_Layoutmanager.dist1.Y;
			}

			// A box taller than half its width counts as not fitting, but its size is kept.
			if( m_rect.Height * 2 > m_rect.Width )
			{
				fitInArea = false;
			}

			// The box is clamped to the legend height, which also reports no fit.
			if( m_rect.Height > a_Layoutmanager.legendAreaRect.Height )
			{
				fitInArea = false;
				m_rect.Height = a_Layoutmanager.legendAreaRect.Height;
			}

			// The box sits on the legend area's bottom edge.
			m_rect.Y = a_Layoutmanager.legendAreaRect.Bottom - m_rect.Height;

			return fitInArea;

		}
	}
}
