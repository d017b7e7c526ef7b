/*
 * Lays out and paints the horizontal axis along the bottom of the view. calculateY sets the band
 * height and the line offset. calculateX spans the axis from the first Y axis to the legend area,
 * then calls scale, which searches for the most ticks whose labels still fit. paint draws the
 * line, arrow, name, labels and ticks. The conversion methods map values linearly from currentMin
 * at m_rect.Left to the window end at m_fInnerTop. CYAxe.calculateY reads middle, so this class's
 * calculateY has to run before it.
 */
using System;
using System.Drawing;
using static System.Math;
using System.Drawing.Drawing2D;
using IXRIRIO.ManagedControlPaint;


namespace IXRIRIO.CalvoTo
{
	public class CXAxe:CAxe
	{
		/// <summary>
		/// Step multipliers handed to calculateScale.
		/// </summary>
		protected double[] m_fScalesConst = new double[]{0.1,0.125,0.2,0.25,0.5,1};

		protected float m_fTextHeight;
		private float m_fTextWidth;
		/// <summary>
		/// True spreads the edge labels inward; false draws one extra, clipped label beyond each
		/// end.
		/// </summary>
		private bool m_bNonClippingMode=true;

		public CXAxe()
		{
			
		}

		public CXAxe(double a_fAbsoluteMin, double a_fAbsoluteRange, double a_fCurrentMin, double a_fCurrentRange, double a_fMinRange, string a_strPrintFormatString):base(a_fAbsoluteMin,a_fAbsoluteRange,a_fCurrentMin,a_fCurrentRange,a_fMinRange,a_strPrintFormatString)
		{
		}

		public virtual void paint(Graphics a_graphics,CLayoutManager a_LayoutManager)
		{

			Pen penAxis=new Pen(m_color,a_LayoutManager.dist1.X/4);
			// Sunken frame below the axis line, from the first Y axis to just past m_fInnerTop.
			CManagedControlPaint.DrawBorder3DSunken(a_graphics,(Int32)(a_LayoutManager.YAxes[0].middle),(Int32)(middle+penAxis.Width),(Int32)(innerTop-a_LayoutManager.YAxes[0].middle+a_LayoutManager.dist1.X),(Int32)(m_rect.Height-m_fMiddle+0),(int)(a_LayoutManager.dist1.X/2));
			a_graphics.DrawLine(penAxis,m_rect.X,(float)(Int32)(middle+0.5f),innerTop,(float)(Int32)(middle+0.5f));

			// Anti-aliasing is on only for the arrow shaft and head; it is switched off again
			// before the text and ticks are drawn.
			a_graphics.SmoothingMode=SmoothingMode.HighQuality;
			a_graphics.DrawLine(penAxis,innerTop,(float)(Int32)(middle+0.5f),innerTop+a_LayoutManager.arrowSize.X,(float)(Int32)(middle+0.5f));
			a_graphics.DrawLine(penAxis,(innerTop+a_LayoutManager.arrowSize.X),(float)(Int32)(middle+0.5f),(innerTop+a_LayoutManager.arrowSize.X/2),(((Int32)(middle+0.5f))-a_LayoutManager.arrowSize.Y/4));
			a_graphics.DrawLine(penAxis,(innerTop+a_LayoutManager.arrowSize.X),(float)(Int32)(middle+0.5f),(innerTop+a_LayoutManager.arrowSize.X/2),(((Int32)(middle+0.5f))+a_LayoutManager.arrowSize.Y/4));
			a_graphics.SmoothingMode=SmoothingMode.None;

			RectangleF rect=new RectangleF(innerTop+a_LayoutManager.dist1.X*1.5f+a_LayoutManager.arrowSize.X,middle-m_fTextHeight/2,m_rect.Right-(innerTop+a_LayoutManager.dist1.X+a_LayoutManager.arrowSize.X),
				m_fTextHeight);
			StringFormat StF=new StringFormat();
			StF.Alignment=StringAlignment.Near;
			StF.LineAlignment=StringAlignment.Center;
			a_LayoutManager.currentStringExGDI.drawString(getNameString(),a_LayoutManager.normalFont,m_color,rect,StF);

			StF.Alignment=StringAlignment.Center;
			StF.LineAlignment=StringAlignment.Near;

			
			// Labels are clipped to the span between the first Y axis and m_fInnerTop; ticks are
			// drawn after ResetClip.
			a_graphics.SetClip(new RectangleF((Int32)(a_LayoutManager.YAxes[0].middle+a_LayoutManager.dist1.X/2),(Int32)(middle+penAxis.Width),(Int32)(innerTop-a_LayoutManager.YAxes[0].middle),(Int32)(m_rect.Height-m_fMiddle)));
			int i=0;
			// If the first label's half-width overhangs m_rect.Left, fAddX is that overhang.
			// Labels from the left are shifted right by fAddX, which shrinks by each label's spare
			// slot width. Example: overhang 15, slot 60, label 40: the spare 20 is capped at 15,
			// so only the first label moves.
			if(m_bNonClippingMode)
			{
				float fAddX=0;

				double fScale=scales[0];
				int nPos=(int)(convertValueXToScreenX(fScale)+0.5f);
				float fHalbSize=a_LayoutManager.currentStringExGDI.getStringWidth(getNumberString(fScale),a_LayoutManager.normalFont)+a_LayoutManager.dist1.X;
				if(fHalbSize/2>nPos-m_rect.Left)
				{
					fAddX=fHalbSize/2-(nPos-m_rect.Left);
				}
				while(fAddX>1e-6 && i<scales.Length-1)
				{
					fScale=scales[i];
					nPos=(int)(convertValueXToScreenX(fScale)+0.5f);
					fHalbSize=a_LayoutManager.currentStringExGDI.getStringWidth(getNumberString(fScale),a_LayoutManager.normalFont)+a_LayoutManager.dist1.X/2;

					rect=new RectangleF(nPos-fHalbSize/2,m_rect.Top+a_LayoutManager.arrowSize.Y,fHalbSize,m_fTextHeight);
					rect.X+=fAddX;
					float fToSub=m_fTextWidth-fHalbSize;
					if(fToSub>fAddX)
					{
						fToSub=fAddX;
					}
					fAddX-=fToSub;
					a_LayoutManager.currentStringExGDI.drawString(getNumberString(fScale),a_LayoutManager.normalFont,m_color,rect,StF);
					i++;
				}
			}
			
			int nLast=scales.Length-1;

			// Same correction from the right end, shifting labels left and stopping before any
			// label already drawn from the left.
			if(m_bNonClippingMode)
			{
				float fAddX=0;
				
				double fScale=scales[scales.Length-1];
				int nPos=(int)(convertValueXToScreenX(fScale)+0.5f);
				float fHalbSize=a_LayoutManager.currentStringExGDI.getStringWidth(getNumberString(fScale),a_LayoutManager.normalFont);
				if(fHalbSize/2>innerTop-nPos)
				{
					fAddX=fHalbSize/2-(innerTop-nPos);
				}
				while(fAddX>1e-6 && nLast>i)
				{
					fScale=scales[nLast];
					nPos=(int)(convertValueXToScreenX(fScale)+0.5f);
					fHalbSize=a_LayoutManager.currentStringExGDI.getStringWidth(getNumberString(fScale),a_LayoutManager.normalFont)+a_LayoutManager.dist1.X/2;

					rect=new RectangleF(nPos-fHalbSize/2,m_rect.Top+a_LayoutManager.arrowSize.Y,fHalbSize,m_fTextHeight);
					rect.X-=fAddX;
					float fToSub=m_fTextWidth-fHalbSize;
					if(fToSub>fAddX)
					{
						fToSub=fAddX;
					}
					fAddX-=fToSub;
					a_LayoutManager.currentStringExGDI.drawString(getNumberString(fScale),a_LayoutManager.normalFont,m_color,rect,StF);
					nLast--;
				}
			}
			// Labels not handled above are centred in slots of m_fTextWidth.
			for(int j=i;j<nLast+1;j++)
			{
				double fScale=scales[j];
				int nPos=(int)(convertValueXToScreenX(fScale)+0.5f);
				rect=new RectangleF(nPos-m_fTextWidth/2,m_rect.Top+a_LayoutManager.arrowSize.Y,m_fTextWidth,m_fTextHeight);
				a_LayoutManager.currentStringExGDI.drawString(getNumberString(fScale),a_LayoutManager.normalFont,m_color,rect,StF);
			}
			// Adds a label one step outside each end, partly hidden by the clip. scales[1] is
			// read, so at least two ticks are needed.
			if(!m_bNonClippingMode)
			{
				double fScale=scales[0]-(scales[1]-scales[0]);
				int nPos=(int)(convertValueXToScreenX(fScale)+0.5f);
				rect=new RectangleF(nPos-m_fTextWidth/2,m_rect.Top+a_LayoutManager.arrowSize.Y,m_fTextWidth,m_fTextHeight);
				a_LayoutManager.currentStringExGDI.drawString(getNumberString(fScale),a_LayoutManager.normalFont,m_color,rect,StF);

				fScale=scales[scales.Length-1]+(scales[1]-scales[0]);
				nPos=(int)(convertValueXToScreenX(fScale)+0.5f);
				rect=new RectangleF(nPos-m_fTextWidth/2,m_rect.Top+a_LayoutManager.arrowSize.Y,m_fTextWidth,m_fTextHeight);
				a_LayoutManager.currentStringExGDI.drawString(getNumberString(fScale),a_LayoutManager.normalFont,m_color,rect,StF);
			}

			a_graphics.ResetClip();
		
			foreach(double fScale in scales)
			{
				int nPos=(int)(convertValueXToScreenX(fScale)+0.5f);
				a_graphics.DrawLine(penAxis,nPos,middle-a_LayoutManager.arrowSize.Y/2,nPos,middle+a_LayoutManager.arrowSize.Y/2);
			}
			penAxis.Dispose();
			StF.Dispose();
		}

		public override float middle
		{
			get
			{
				return m_rect.Top+m_fMiddle;
			}
		}

		public bool nonClippingMode
		{
			get
			{
				return m_bNonClippingMode;
			}
			set
			{
				m_bNonClippingMode=value;
			}
		}
		

		/// <summary>
		/// Band height is the arrow, a gap and one label row, anchored at viewRect's bottom; the
		/// line sits half an arrow below the band's top.
		/// </summary>
		public void calculateY(CLayoutManager a_layoutManager)
		{
			m_fTextHeight=a_layoutManager.currentStringExGDI.getStringHeight("-1234567890,0",a_layoutManager.normalFont,1e9f);
			m_rect.Height=a_layoutManager.arrowSize.Y+a_layoutManager.dist1.Y+m_fTextHeight;
			m_rect.Y=a_layoutManager.viewRect.Bottom-m_rect.Height;
			m_fMiddle=a_layoutManager.arrowSize.Y/2;
		}

		public void calculateX(CLayoutManager a_layoutManager)
		{	
			m_rect.X=a_layoutManager.YAxes[0].middle;
			m_rect.Width=a_layoutManager.legendAreaRect.Left-m_rect.Left;
			// With a second Y axis, the window ends on that axis's line; otherwise room is left
			// for the arrow and the axis name.
			if(a_layoutManager.YAxes.Length>1)
			{
				m_fInnerTop=a_layoutManager.YAxes[1].middle;
			}
			else
			{
				m_fInnerTop=m_rect.Right-a_layoutManager.arrowSize.X-a_layoutManager.dist1.X-a_layoutManager.currentStringExGDI.getStringWidth(getNameString(),a_layoutManager.normalFont);
			}
			scale(a_layoutManager);
		}

		/// <summary>
		/// Asks calculateScale for 3, 4, ... ticks. Whenever the count changes, it tests whether
		/// that many labels, each as wide as the widest absolute-limit label plus a gap, overflow
		/// the axis width. It stops at the first count that does.
		/// </summary>
		public override void scale(CLayoutManager a_layoutManager)
		{
			checkValidAxeState();
			int nNrOldScales=-1;
			
			int i=2;
			bool bRun=true;
			while(bRun)
			{
				i++;
				calculateScale(i,m_fScalesConst);
				if(m_fScales.Length!=nNrOldScales)
				{
					nNrOldScales=m_fScales.Length;
					float textMaxWidth=0;
					textMaxWidth=(float)Max(textMaxWidth,a_layoutManager.currentStringExGDI.getStringWidth(getNumberString(absoluteMax),a_layoutManager.normalFont));
					textMaxWidth=(float)Max(textMaxWidth,a_layoutManager.currentStringExGDI.getStringWidth(getNumberString(absoluteMin),a_layoutManager.normalFont));
					if((textMaxWidth+a_layoutManager.dist1.X)*m_nMaxScales>m_fInnerTop-m_rect.Left)
					{
						bRun=false;
					}
				}
			}
			// Recomputes with one tick fewer than the count that overflowed, so m_fScales and
			// m_strFormat match the final choice.
			calculateScale(i-1,m_fScalesConst);

			// Slot width per label, used by paint to centre labels.
			m_fTextWidth=(m_fInnerTop-m_rect.Left)/m_nMaxScales;
		}
		/// <summary>
		/// Example: m_rect.Left 50, m_fInnerTop 450 and window 0..100 give 4 pixels per unit, so 25
		/// maps to 150; convertScreenXToValueX reverses this.
		/// </summary>
		public float convertValueXToScreenX(double a_fValue)
		{
			double fpixelPerValue=(m_fInnerTop-m_rect.Left)/currentRange;
			return (float)m_rect.Left+(float)((a_fValue-currentMin)*fpixelPerValue);
		}
		public double convertScreenXToValueX(float a_fValue)
		{
			double fpixelPerValue=(m_fInnerTop-m_rect.Left)/currentRange;
			a_fValue-=m_rect.Left;
			return (a_fValue)/fpixelPerValue+currentMin;
		}



	}
}
