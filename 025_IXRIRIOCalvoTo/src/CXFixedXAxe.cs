/*
 * An X axis whose scale positions are integer indices into a label array, so value i shows label
 * i. scale fills m_fScales with consecutive integers starting at the ceiling of the current
 * minimum, and paint reads them. paint draws a sunken bar, the axis line with an arrow, the unit
 * name, the labels and the tick marks. With rangeStrings, a label containing ".." is split: its
 * first part is centred on its tick, and its second part is drawn at later plain ticks. A first
 * part too wide for its slot is held back while the slot widens. getNumberString maps a value to a
 * label, giving an empty string outside the array.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using IXRIRIO.ManagedControlPaint;

namespace IXRIRIO.CalvoTo
{
	/// <summary>
	/// X-Achse mit nur ganzzahligen Werten
	/// </summary>
	public class CXFixedXAxe : CXAxe
	{
		/// <summary>
		/// Labels indexed by truncated axis value.
		/// </summary>
		string[] m_strItems;
        private bool m_bRangeStrings;

        public bool rangeStrings
        {
            get { return m_bRangeStrings; }
            set { m_bRangeStrings = value; }
        }

		/// <summary>
		/// konstruiert eine Achse mit ganzzahligen Werten fuer die Beschriftung
		/// </summary>
		/// <param name="a_strItems">Beschriftung der Achse</param>
		public CXFixedXAxe(string[] a_strItems)
			: base(0, a_strItems.Length, 0, a_strItems.Length, 2, "")
		{
			m_strItems = a_strItems;
		}

        public override void paint(Graphics a_graphics, CLayoutManager a_LayoutManager)
        {
			//zeichnet eine Balkenförmige X-Achse mit löchern zur Konstruktionsunterstützung
			Pen pn = new Pen(m_color, a_LayoutManager.dist1.X / 4);
            // Draws a sunken 3D bar from the first Y axis' middle to past innerTop, just below the
            // axis line.
            CManagedControlPaint.DrawBorder3DSunken(a_graphics, (int)(a_LayoutManager.YAxes[0].middle), (int)(middle + pn.Width), (int)(innerTop - a_LayoutManager.YAxes[0].middle + a_LayoutManager.dist1.X), (int)(m_rect.Height - m_fMiddle), (int)(a_LayoutManager.dist1.X / 2));
			//normale Linie malen
			a_graphics.DrawLine(pn, m_rect.X, (int)(middle + 0.5f), innerTop, (int)(middle + 0.5f));
			//Pfeil malen
			a_graphics.SmoothingMode = SmoothingMode.HighQuality;
			// The arrow shaft extends arrowSize.X beyond innerTop, and the two head strokes run
			// back half that length at a quarter of arrowSize.Y up and down. Smoothing is on only
			// for these strokes.
			a_graphics.DrawLine(pn, innerTop, (int)(middle + 0.5f), innerTop + a_LayoutManager.arrowSize.X, (int)(middle + 0.5f));
			a_graphics.DrawLine(pn, innerTop + a_LayoutManager.arrowSize.X, (int)(middle + 0.5f), innerTop + a_LayoutManager.arrowSize.X / 2, (int)(middle + 0.5f) - a_LayoutManager.arrowSize.Y / 4);
			a_graphics.DrawLine(pn, innerTop + a_LayoutManager.arrowSize.X, (int)(middle + 0.5f), innerTop + a_LayoutManager.arrowSize.X / 2, (int)(middle + 0.5f) + a_LayoutManager.arrowSize.Y / 4);
			a_graphics.SmoothingMode = SmoothingMode.None;
			//MessEinheit
			RectangleF rect = new RectangleF(innerTop + a_LayoutManager.dist1.X + a_LayoutManager.arrowSize.X, middle - m_fTextHeight / 2, m_rect.Right - (innerTop + a_LayoutManager.dist1.X + a_LayoutManager.arrowSize.X), m_fTextHeight);
			// The unit name goes right of the arrow, vertically centred on the axis line, using
			// the name from getNameString.
			StringFormat sfmt = new StringFormat();
			sfmt.Alignment = StringAlignment.Near;
			sfmt.LineAlignment = StringAlignment.Center;
            a_LayoutManager.currentStringExGDI.drawString(getNameString(), a_LayoutManager.normalFont, m_color, rect, sfmt);
			//Skalenbeschriftung
			sfmt.Alignment = StringAlignment.Center;
			// Scale labels are centred horizontally in their rectangle and hang from its top.
			sfmt.LineAlignment = StringAlignment.Near;
			//sehr simpel --> kein Overlapping, oder vergleichbares, kein auslassen, etc.
			//aber nur was vorhanden ist:
			a_graphics.SetClip(new RectangleF(
				(int)(a_LayoutManager.YAxes[0].middle + a_LayoutManager.dist1.X / 2),
				(int)(middle+pn.Width),
				(int)(innerTop - a_LayoutManager.YAxes[0].middle),
				(int)(m_rect.Height-m_fMiddle)));
			
			// The label drawing is clipped to the strip between the first Y axis and innerTop
			// below the axis line, so labels for partly visible items are cut off rather than
			// spilling over.
			if (!m_bRangeStrings)
			{
				// If the first scale is not at the current minimum, the item one below it is
				// partly visible, so its label is drawn too. E.g. currentMin 2.4 gives scales from
				// 3, and label 2 is drawn left of the first tick, cut by the clip.
				if (Math.Abs(m_fScales[0] - m_fCurrentMin) > 1.0E-07)
				{
					//erste Skalenmarkierung immer malen:
					double d = m_fScales[0] - 1;
					int x = (int)(convertValueXToScreenX(d) + 0.5f);
					// w is the pixel width of one item: the inner width over the visible value
					// range, e.g. 400 px over 8 items gives 50. The label box starts at the tick
					// and is w wide, so with centred text each label sits between its tick and the
					// next.
					int w = (int)((m_fInnerTop - m_rect.Left) / currentRange);
					rect = new RectangleF(x, m_rect.Top + a_LayoutManager.arrowSize.Y, w, m_fTextHeight);
                    a_LayoutManager.currentStringExGDI.drawString(getNumberString(d), a_LayoutManager.normalFont, m_color, rect, sfmt);
				}
				for (int i = 0; i < m_fScales.Length; i++)
				{
					double d = m_fScales[i];
					int x = (int)(convertValueXToScreenX(d) + 0.5f);
					int w = (int)((m_fInnerTop - m_rect.Left) / currentRange);
					rect = new RectangleF(x, m_rect.Top + a_LayoutManager.arrowSize.Y, w, m_fTextHeight);
                    a_LayoutManager.currentStringExGDI.drawString(getNumberString(d), a_LayoutManager.normalFont, m_color, rect, sfmt);
				}
			}
			else
			{
				// In range mode extW carries the extra width owed to a range label that did not
				// fit, and lastX is the right edge of the last range label drawn. Plain labels
				// left of lastX are not drawn.
				int w = (int)((m_fInnerTop - m_rect.Left) / currentRange);
				String strRange = null;
				float extW = 0;
				float lastX = m_rect.Left;
				for (int i = 0; i < m_fScales.Length; i++)
				{
					double d = m_fScales[i];
					string str = getNumberString(d);
					int x = (int)(convertValueXToScreenX(d) + 0.5f);

					// A ".." at position 0 does not count as a range; such a label is drawn as a
					// plain one.
					if (str.IndexOf("..") > 0)
					{
						//Range:
						string[] strItems = new string[2];
						int nSplit = str.IndexOf("..");
						strItems[0] = str.Substring(0, nSplit);
						strItems[1] = str.Substring(nSplit + 2);
						rect = new RectangleF(x - w / 2, m_rect.Top + a_LayoutManager.arrowSize.Y, w, m_fTextHeight);
						// Unlike plain labels, a range label's box is centred on its tick, widened
						// equally on both sides by any width owed from earlier range labels.
						rect.X -= extW/2;
						rect.Width += extW;
						float neededWidth = a_LayoutManager.currentStringExGDI.getStringWidth(strItems[0], a_LayoutManager.normalFont);
						// A first part too wide for the box is not drawn. The next range label's
						// box grows by one item width, and this repeats until a label fits.
						if (neededWidth > rect.Width)
						{
							//merken vor, lassen bis passt
							extW += w;
						}
						else
						{
							a_LayoutManager.currentStringExGDI.drawString(strItems[0], a_LayoutManager.normalFont, m_color, rect, sfmt);
							lastX = rect.Right;
							extW = 0;

						}
						// The second part stays pending and is drawn at each following plain tick
						// until another range label replaces it.
						strRange = strItems[1];
					}
					else
					{
						// A plain label's box starts at its tick, as in non-range mode.
						rect = new RectangleF(x, m_rect.Top + a_LayoutManager.arrowSize.Y, w, m_fTextHeight);
						
						if (rect.Left >= lastX)
						{
                            a_LayoutManager.currentStringExGDI.drawString(getNumberString(d), a_LayoutManager.normalFont, m_color, rect, sfmt);
						}
						if (strRange != null)
						{
							// The pending range end is centred on the plain tick and is skipped if
							// it would start left of the last range label drawn.
							rect = new RectangleF(x - w / 2, m_rect.Top + a_LayoutManager.arrowSize.Y, w, m_fTextHeight);
							if (rect.Left >= lastX)
							{
                                a_LayoutManager.currentStringExGDI.drawString(strRange, a_LayoutManager.normalFont, m_color, rect, sfmt);
							}
						}

					}
				}
			}
			// The clip is removed before the ticks so they can reach above the label strip.
			a_graphics.ResetClip();
			//Markierungslinien
			foreach (double dd in m_fScales)
			{
				double d = dd;
				// Each tick is a vertical mark arrowSize.Y tall, centred on the axis line.
				int x = (int)(convertValueXToScreenX(d) + 0.5f);
				a_graphics.DrawLine(pn, x, middle - a_LayoutManager.arrowSize.Y / 2, x, middle + a_LayoutManager.arrowSize.Y / 2);
			}
			pn.Dispose();
			// Disposes the pen and the StringFormat created for this paint call.
			sfmt.Dispose();
		}

		public override string getNumberString(double a_fValue)
		{
			// Negative values and indices past the end have no label; the check for negatives
			// comes first because the int cast truncates toward zero, so -0.5 would otherwise map
			// to label 0.
			if (a_fValue < 0)
			{
				return "";
			}
			if ((int)a_fValue >= m_strItems.Length)
			{
				return "";
			}
			// The cast truncates, so 2.7 shows label 2.
			return m_strItems[(int)a_fValue];
		}

		/// <summary>
		/// The extra argument has no effect here; every overload resolves to the same array lookup.
		/// </summary>
		public override string getNumberString(double a_fValue, int a_nAdd)
		{
			return getNumberString(a_fValue);
		}

		public override string getPrintNumberString(double a_fValue)
		{
			return getNumberString(a_fValue);
		}

		public override void scale(CLayoutManager a_layoutManager)
		{
			m_strFormat = "";

            // The scales start at the first whole value not below the current minimum. Their count
            // is the ceiling of the distance to the current maximum, e.g. min 0.3 and max 5 give
            // nStart 1, a length of 4 and the scales 1, 2, 3, 4.
            int nStart = (int)Math.Ceiling(m_fCurrentMin);
			m_fScales = new double[(int)Math.Ceiling(currentMax - nStart)];
			m_fScales[0] = nStart;
			for (int i = 1; i < m_fScales.Length; i++)
			{
				// Each scale is one more than the previous one, so there is a tick at every item.
				m_fScales[i] = (int)(m_fScales[i - 1] + 1);
			}
		}	
	}
}
