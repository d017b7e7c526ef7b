/*
 * Extends the grid with shaded horizontal bands. paint returns at once when visible is false;
 * otherwise it draws the base grid lines and then fills each band over the full graph width. Each
 * band is first clipped to the Y axis' current range and converted to screen rows. A band gets a
 * solid brush, or a gradient whose end colours are blended to match the clipped part. Bands are
 * painted after the grid lines, in list order, so later bands lie over earlier ones and over the
 * grid.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace IXRIRIO.CalvoTo
{
	public class CShadeGrid : CGrid
	{
		public CShadeGrid()
		{
			this.shadeBlocks = new List<CShadeBlock>();
			visible = true;
		}

        public bool visible
        {
            get;
            set;
        }

		public List<CShadeBlock> shadeBlocks
		{
			get;
			set;
		}

		/// <summary>
		/// zeichnet Hintergrund und Raster
		/// </summary>
		/// <param name="a_graphics"></param>
		/// <param name="a_LayoutManager"></param>
		public override void paint(Graphics a_graphics, CLayoutManager a_LayoutManager, bool a_bPreview)
		{
			if (!this.visible)
			{
				return;
			}
			base.paint(a_graphics, a_LayoutManager, a_bPreview);

			//coloring background blocks:
			if (shadeBlocks == null) 
			{
				return;
			}
			
			foreach (CShadeBlock sBlock in this.shadeBlocks)
            {
                Brush br = null;
				double dblStartY = sBlock.startY;
				double dblEndY = sBlock.endY;
                // A band lying wholly above or below the visible Y range is skipped.
                if (dblStartY > this.YAxe.currentMax
                    || dblEndY < this.YAxe.currentMin)
                {   // nothing to drawn for this shadeBlock; nothing left
                    continue;
                }
                else
				{	//=> shadeBlock cuts the area
					if (dblEndY > this.YAxe.currentMax)
					{
						dblEndY = this.YAxe.currentMax;
					}
					if (dblStartY < this.YAxe.currentMin)
					{
						dblStartY = YAxe.currentMin;
					}
				}
                // the area hasn't disappeared.. so go on...
				float posStartY = YAxe.convertValueYToScreenY(dblStartY);
				// These are the clipped values, so the rectangle never extends past the visible
				// range.
				float posEndY = YAxe.convertValueYToScreenY(dblEndY);

                //sonst bleibt der Block nur ein Strich:
                if(posStartY == posEndY)
                {
                    // When both ends land on the same screen row, the band is given one pixel of
                    // height so it stays visible.
                    posEndY = (int)(posEndY + 0.5f);
                    posStartY = posEndY+1;
                }

				// The rectangle's top is posEndY and its height is posStartY - posEndY; this is
				// positive when endY maps above startY, so bands are expected with endY no smaller
				// than startY.
				RectangleF rect = new RectangleF(
					a_LayoutManager.graphRect.X,
					posEndY,
					a_LayoutManager.graphRect.Width,
					posStartY - (posEndY));
				
				// A zero-height band also avoids the division by a zero range below.
				if (sBlock.startColor == sBlock.endColor || sBlock.startY == sBlock.endY)
				{
					//einfärbig:
					br = new SolidBrush(sBlock.startColor);
				}
				else
				{
					//Verlauf:
					double dblMin = sBlock.startY;
					double dblMax = sBlock.endY;

					double dblRange = dblMax - dblMin;
					// The factors locate the clipped part within the whole band, e.g. band 0..100
					// clipped to 20..60 gives 0.2 and 0.6, so the gradient runs between the
					// colours 20% and 60% of the way from startColor to endColor.
					double dblStartFactor = (dblStartY - dblMin) / dblRange;
					double dblEndFactor = (dblEndY - dblMin) / dblRange;

					Color dblStartColor = this.mixColor(sBlock.startColor, sBlock.endColor, dblStartFactor);
					Color dblEndColor = this.mixColor(sBlock.startColor, sBlock.endColor, dblEndFactor);

					// At 90 degrees the gradient runs top to bottom, so the top gets the colour at
					// the clipped endY and the bottom the colour at the clipped startY.
					br = new LinearGradientBrush(rect, dblEndColor, dblStartColor, 90);
				}
				a_graphics.FillRectangle(br, rect);

				br.Dispose();
			}
		}
		

		/// <summary>
		/// mischt zwei Farben
		/// </summary>
		/// <param name="a_color"></param>
		/// <param name="a_color2"></param>
		/// <param name="a_fStartColorFactor">Gewichtung der ersten Farbceil</param>
		/// <returns></returns>
		private Color mixColor(Color a_color, Color a_color2, double a_fStartColorFactor)
		{
			// The factor weights the second colour: 0 gives a_color, 1 gives a_color2. E.g. R 200
			// and 0 at factor 0.25 gives 150; the int casts truncate.
			double dblEndFactor = 1 - a_fStartColorFactor;
			double dblStartFactor = a_fStartColorFactor;

			return Color.FromArgb(
				(int)(a_color.A * dblEndFactor + a_color2.A * dblStartFactor),
				(int)(a_color.R * dblEndFactor + a_color2.R * dblStartFactor),
				(int)(a_color.G * dblEndFactor + a_color2.G * dblStartFactor),
				(int)(a_color.B * dblEndFactor + a_color2.B * dblStartFactor));
		}
	}
}
