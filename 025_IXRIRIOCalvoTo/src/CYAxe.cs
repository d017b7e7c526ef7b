/*
 * Lays out and paints a vertical axis; several can exist in the layout manager's YAxes.
 * calculateWidth sizes each axis from its labels and name, and calculatePosX places them by index.
 * calculateY spans them from the inner window's top down to the X axis line, then calls scale,
 * which fits as many ticks as the height allows. Axis 1 has its labels right of its line. paint
 * draws an optional zoom bar, the line and arrow, labels, a zero line and the name.
 */
using System;
using System.Drawing;
using static System.Math;
using System.Drawing.Drawing2D;

namespace IXRIRIO.CalvoTo
{
	public class CYAxe:CAxe
	{
		/// <summary>
		/// Only stored; nothing in this class reads it.
		/// </summary>
		private bool m_bRightAxe;

		private float m_fTextHeight;
		/// <summary>
		/// Set by calculateWidth for axis 1; moves the labels to the right of the line.
		/// </summary>
		private bool m_bRightGraph=false;

		public bool showZoomArea
		{
			get
			{
				return m_bShowZoomArea;
			}
			set
			{
				m_bShowZoomArea=value;
			}
		}

		private bool m_bShowZoomArea=true;

		public CYAxe()
		{
		}

		public CYAxe(double a_fAbsoluteMin, double a_fAbsoluteRange, double a_fCurrentMin, double a_fCurrentRange, double a_fMinRange, string a_strPrintFormatString) : base(a_fAbsoluteMin,a_fAbsoluteRange,a_fCurrentMin,a_fCurrentRange,a_fMinRange,a_strPrintFormatString)
		{
		}

		public bool rightAxe
		{
			get
			{
				return m_bRightAxe;
			}
			set
			{
				m_bRightAxe=value;
			}
		}
		public void paint(Graphics a_graphics,CLayoutManager a_LayoutManager)
		{
			Pen penAxis=new Pen(m_color,a_LayoutManager.dist1.X/4);
			if(m_bShowZoomArea)
			{
				// When the view is zoomed in, a bar beside the line shows where the current window
				// lies in the absolute range. It fades from transparent at its edges to alpha 192
				// at the line.
				if(absoluteRange-currentRange>1e-9)
				{
					LinearGradientBrush lingr = new LinearGradientBrush(new RectangleF((float)(middle-a_LayoutManager.dist1.X),0,(float)(a_LayoutManager.dist1.X*2),1), Color.Black,Color.Black,0f);
					ColorBlend cb=new ColorBlend(3);
					cb.Colors = new Color[] { Color.FromArgb(0,255,192,0), Color.FromArgb(192,255,192,0),Color.FromArgb(0,255,192,0)};
					cb.Positions = new float[]{0,0.5f,1};
					lingr.InterpolationColors = cb;

					// Example: graph height 300, absolute 0..100, window 50..75: height 75, 3
					// pixels per unit, nStart 150, so the bar spans from 150 to 225 pixels above
					// the graph bottom.
					float height=(float)(((a_LayoutManager.graphRect.Height)/(absoluteRange/currentRange)));

					if(height<a_LayoutManager.dist1.Y)
					{
						height=a_LayoutManager.dist1.Y;
					}
					double fpixelPerValue=(a_LayoutManager.graphRect.Height)/absoluteRange;
					float nStart=(float) (fpixelPerValue*(currentMin-absoluteMin));

					nStart=(a_LayoutManager.graphRect.Bottom-nStart-height);
					a_graphics.FillRectangle(lingr,(float)(middle-a_LayoutManager.dist1.X),
						(float)(nStart),
						(float)(a_LayoutManager.dist1.X*2+1),
						(float)(height));
					lingr.Dispose();
				}
			}
			
			{ 
				a_graphics.DrawLine(penAxis,(Int32)(middle+0.5f),innerTop,(Int32)(middle+0.5f),m_rect.Bottom);
			}
		
			a_graphics.SmoothingMode=SmoothingMode.HighQuality;
				a_graphics.DrawLine(penAxis,(float)(Int32)(middle+0.5f),innerTop,(float)(Int32)(middle+0.5f),innerTop-a_LayoutManager.arrowSize.Y);
				a_graphics.DrawLine(penAxis,(float)(Int32)(middle+0.5f),innerTop-a_LayoutManager.arrowSize.Y,((Int32)(middle+0.5f))-a_LayoutManager.arrowSize.X/4,innerTop-a_LayoutManager.arrowSize.Y/2);
				a_graphics.DrawLine(penAxis,(float)(Int32)(middle+0.5f),innerTop-a_LayoutManager.arrowSize.Y,((Int32)(middle+0.5f))+a_LayoutManager.arrowSize.X/4,innerTop-a_LayoutManager.arrowSize.Y/2);
			a_graphics.SmoothingMode=SmoothingMode.None;

			
			StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Far;
			// Left axes right-align their labels against the line; axis 1 left-aligns them.
			if(m_bRightGraph)
			{
				stringFormat.Alignment = StringAlignment.Near;
			}


			foreach(double fScale in scales)
			{
				int nPos=(int)(convertValueYToScreenY(fScale)+0.5f);
				a_graphics.DrawLine(penAxis,middle-a_LayoutManager.arrowSize.X/2,nPos,
					                        middle+a_LayoutManager.arrowSize.X/2,nPos);
				RectangleF rect=new RectangleF(
					m_rect.Left+a_LayoutManager.dist1.X/2,
					nPos-m_fTextHeight/2,
					m_fMiddle-a_LayoutManager.arrowSize.X/2-a_LayoutManager.dist1.X,
					m_fTextHeight);
				if(m_bRightGraph)
				{
					rect=new RectangleF(
						m_rect.Left+m_fMiddle+a_LayoutManager.arrowSize.X/2+a_LayoutManager.dist1.X/2,
						nPos-m_fTextHeight/2,
						m_rect.Width-m_fMiddle-a_LayoutManager.arrowSize.X/2-a_LayoutManager.dist1.X,
						m_fTextHeight);
					// Right-side labels that would overlap the X axis band are skipped.
					if(CLayoutManager.rectangleIntersectsWith(rect,a_LayoutManager.XAxe.rect))
					{
						continue;
					}
				}
				a_LayoutManager.currentStringExGDI.drawString(getNumberString(fScale),a_LayoutManager.normalFont,m_color,
					rect,stringFormat);
				
			}

			// Draws a line across the graph at value 0 when 0 is inside the window.
			if(currentMin<=0 && currentMax>=0)
			{
				int nZero=(int)(convertValueYToScreenY(0)+0.5f);
				a_graphics.DrawLine(SystemPens.ControlText,a_LayoutManager.graphRect.Left,nZero,a_LayoutManager.graphRect.Right,nZero);
			}
			RectangleF rectName=new RectangleF(m_rect.Left,m_rect.Top,m_rect.Width,m_fInnerTop-a_LayoutManager.arrowSize.Y-m_rect.Top);
			a_LayoutManager.currentStringExGDI.drawString(getNameString(),a_LayoutManager.normalFont,m_color,rectName,stringFormat);
			penAxis.Dispose();
			stringFormat.Dispose();
		}

		/// <summary>
		/// Width is the arrow plus the widest absolute-limit label and gap, widened if needed to
		/// fit the name. Axis 1 also makes room for the X axis name, which is drawn right of the X
		/// arrow at this axis's line. Axis 1 puts its line before its labels; the others put it
		/// after.
		/// </summary>
		public void calculateWidth(int a_nNr,CLayoutManager a_layoutManager)
		{
			float fInnerWidth;
			float fTextMax;
			float fNameWidth;

			fInnerWidth=a_layoutManager.arrowSize.X;
			fTextMax=a_layoutManager.dist1.X+a_layoutManager.currentStringExGDI.getStringWidth(getNumberString(absoluteMax),a_layoutManager.normalFont);
			fTextMax=(float)Max(fTextMax,a_layoutManager.dist1.X+a_layoutManager.currentStringExGDI.getStringWidth(getNumberString(absoluteMin),a_layoutManager.normalFont));
			
			fNameWidth=a_layoutManager.currentStringExGDI.getStringWidth(getNameString(),a_layoutManager.normalFont);
			if(a_nNr==1)
			{
				m_bRightGraph=true;
				fTextMax=(float)Max(fTextMax,a_layoutManager.arrowSize.X*0.5f+a_layoutManager.dist1.X+a_layoutManager.currentStringExGDI.getStringWidth(a_layoutManager.XAxe.getNameString(),a_layoutManager.normalFont));
				fInnerWidth+=fTextMax;
				m_rect.Width=(float)Max(fNameWidth,fInnerWidth);
				
				m_fMiddle=m_rect.Width-fInnerWidth+a_layoutManager.arrowSize.X/2;
			}
			else
			{
				fInnerWidth+=fTextMax;
				m_bRightGraph=false;
				m_fMiddle=fInnerWidth-a_layoutManager.arrowSize.X/2;
				m_rect.Width=(float)Max(fNameWidth,fInnerWidth);
			}
		}
		/// <summary>
		/// Axis 1 sits against the legend area. The others stack from sideRect.Right past every
		/// higher-index axis except 1, so those widths must already be known. Example with four
		/// axes: axis 3 starts at sideRect.Right, axis 2 after it, and axis 0 after both.
		/// </summary>
		public void calculatePosX(int a_nNr,CLayoutManager a_layoutManager)
		{
			if(a_nNr==1)
			{
				m_rect.X=a_layoutManager.legendAreaRect.Left-m_rect.Width;
			}
			else
			{
				float pos=a_layoutManager.sideRect.Right;
				for(Int32 i=a_layoutManager.YAxes.Length-1;i>a_nNr;i--)
				{
					if(i!=1)
					{
						pos+=a_layoutManager.YAxes[i].rect.Width;
					}
				}
				m_rect.X=pos;
			}
		}

		public override float middle
		{
			get
			{
				return m_rect.Left+m_fMiddle;
			}
		}
		/// <summary>
		/// Spans from innerWindowRect's top to the X axis line; m_fInnerTop leaves room for the
		/// arrow, a gap and the name row.
		/// </summary>
		public void calculateY(CLayoutManager a_layoutManager)
		{
			m_rect.Y=a_layoutManager.innerWindowRect.Top;
			m_rect.Height=a_layoutManager.XAxe.middle-m_rect.Top;
			m_fInnerTop=m_rect.Top+a_layoutManager.arrowSize.Y+a_layoutManager.dist1.Y+a_layoutManager.currentStringExGDI.getStringHeight("Hq",a_layoutManager.normalFont,1e9f);
			scale(a_layoutManager);
		}
		public override void scale(CLayoutManager a_layoutManager)
		{
			checkValidAxeState();

			m_fTextHeight=a_layoutManager.currentStringExGDI.getStringHeight("9,",a_layoutManager.normalFont,1e9f);
			
			// Tick limit is the height divided by two gaps plus a label height, at least 2.
			// Example: 300 pixels, gap 5 and text 15 give 12.
			Int32 nMaxIntervalls=(Int32)((m_rect.Bottom-m_fInnerTop)/(a_layoutManager.dist1.Y*2+m_fTextHeight));
			if(nMaxIntervalls<2)
			{
				nMaxIntervalls=2;
			}
			
			calculateScale(nMaxIntervalls,new double[]{0.1,0.125,0.2,0.25,0.5,1});
		}
		/// <summary>
		/// The mapping is inverted: currentMin maps to m_rect.Bottom and the window end to
		/// m_fInnerTop, so larger values appear higher; convertScreenYToValueY reverses it.
		/// </summary>
		public float convertValueYToScreenY(double a_fValue)
		{
			double fpixelPerValue=(m_rect.Bottom-m_fInnerTop)/currentRange;
			return (float)(m_rect.Bottom-(a_fValue-currentMin)*fpixelPerValue);
		}
		public double convertScreenYToValueY(float a_fValue)
		{
			double fpixelPerValue=(m_rect.Bottom-m_fInnerTop)/currentRange;
			a_fValue=(m_rect.Bottom-a_fValue);
			return a_fValue/fpixelPerValue+currentMin;
		}



	}
}
