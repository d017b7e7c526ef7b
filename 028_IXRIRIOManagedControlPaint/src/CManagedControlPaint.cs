/*
 * Paints beveled borders and separator lines with GDI+ by stacking one-pixel lines whose colors
 * are interpolated between system colors. Each border method draws four bands (top, left, bottom,
 * right) of nWidth lines, moving one pixel inward per line so the bands nest like picture frames.
 * Every color goes through getColor, which keeps the channels within 0..255. The x/y/width/height
 * overloads wrap their values in a Rectangle and forward to the Rectangle overloads. Nothing is
 * kept between calls; all methods are static and only draw onto the Graphics they are given.
 */
using System.Drawing;


namespace IXRIRIO.ManagedControlPaint
{
	/// <summary>
	/// Holds only static helpers and no fields, so callers never need an instance.
	/// </summary>
	public class CManagedControlPaint
	{
		/// <summary>
		/// Clamps each channel into 0..255 before building the color, because the gradient math can
		/// step slightly past its target; for example getColor(300, -5, 128) yields (255, 0, 128).
		/// </summary>
		public static Color getColor(int a_nRed, int a_nGreen, int a_nBlue)
		{
			if (a_nRed < 0)
				a_nRed = 0;
			if (a_nRed > 255)
				a_nRed = 255;
			if (a_nGreen < 0)
				a_nGreen = 0;
			if (a_nGreen > 255)
				a_nGreen = 255;
			if (a_nBlue < 0)
				a_nBlue = 0;
			if (a_nBlue > 255)
				a_nBlue = 255;
			// The three-argument FromArgb produces a fully opaque color.
			return Color.FromArgb(a_nRed, a_nGreen, a_nBlue);
		}
		
		/// <summary>
		/// Returns a band width of two device pixels, scaled up when the Graphics resolution
		/// exceeds that of a fresh bitmap.
		/// </summary>
		public static int getBorderWith(Graphics a_Graphics)
		{
			Bitmap l_bitmap = new Bitmap(1, 1);
			// If the bitmap reports 96 and the Graphics reports 144 DPI, the factor is 1.5.
			float l_factor = a_Graphics.DpiX/l_bitmap.HorizontalResolution;
			// Clamps the factor so the result is never below 2, and so a zero bitmap resolution,
			// which gives infinity, does not leak into the result.
			if (l_factor < 1.0f || float.IsInfinity(l_factor))
				l_factor = 1.0f;
			// The bitmap is needed only for its resolution, so it is released before returning.
			l_bitmap.Dispose();
			// The cast truncates: a factor of 1.5 gives 3, and a factor of 1.7 also gives 3.
			return (int)(l_factor*2);
		}
		
		public static void DrawBorder3DRaised(Graphics a_Graphics, int a_nX, int a_nY, int a_nWidth, int a_nHeight, int nWidth)
		{
			DrawBorder3DRaised(a_Graphics, new Rectangle(a_nX, a_nY, a_nWidth, a_nHeight), nWidth);
		}
		/// <summary>
		/// Draws a raised bevel whose top and left bands brighten toward the inside and whose
		/// bottom and right bands start dark at the outer edge. Rectangle.Right and Bottom are
		/// exclusive, which is why the far edges use -1. When nWidth is zero or negative, no loop
		/// runs and nothing is drawn.
		/// </summary>
		public static void DrawBorder3DRaised(Graphics a_Graphics, Rectangle a_Rectangle, int nWidth)
		{
			Color l_Color = SystemColors.Control;
			Color l_Color2 = SystemColors.ControlLightLight;
			// Per-line change for each channel, kept as a float so fractional steps accumulate
			// without rounding until the final cast.
			float l_Red = ((float)l_Color2.R - (float)l_Color.R)/nWidth;
			float l_Green = ((float)l_Color2.G - (float)l_Color.G)/nWidth;
			float l_Blue = ((float)l_Color2.B - (float)l_Color.B)/nWidth;
			for (int i = 0; i < nWidth; i++)
			{
				// Using i+1 makes the outermost line already one step away from Control and the
				// innermost line land exactly on ControlLightLight. If Control.R were 200,
				// ControlLightLight.R 255 and nWidth 2, the step would be 27.5 and the red values
				// would be 227 and 255.
				Color l_Color3 = getColor((int)(l_Color.R+l_Red*(i+1)), (int)(l_Color.G+l_Green*(i+1)), (int)(l_Color.B+l_Blue*(i+1)));
				Pen l_pen = new Pen(l_Color3, 1);
				// Line i is inset by i on both ends, so each successive line is shorter and sits
				// one pixel lower.
				a_Graphics.DrawLine(l_pen, a_Rectangle.Left+i, a_Rectangle.Top+i, a_Rectangle.Right-i-1, a_Rectangle.Top+i);
				l_pen.Dispose();
			}
			for (int i = 0; i < nWidth; i++)
			{
				Color l_Color3 = getColor((int)(l_Color.R+l_Red*(i+1)), (int)(l_Color.G+l_Green*(i+1)), (int)(l_Color.B+l_Blue*(i+1)));
				Pen l_pen = new Pen(l_Color3, 1);
				a_Graphics.DrawLine(l_pen, a_Rectangle.Left+i, a_Rectangle.Top+i, a_Rectangle.Left+i, a_Rectangle.Bottom-i-1);
				l_pen.Dispose();
			}
			// The shadow side runs from ControlDarkDark toward Control, over the same number of
			// steps.
			l_Color = SystemColors.ControlDarkDark;
			l_Color2 = SystemColors.Control;
			l_Red = ((float)l_Color2.R - (float)l_Color.R)/nWidth;
			l_Green = ((float)l_Color2.G - (float)l_Color.G)/nWidth;
			l_Blue = ((float)l_Color2.B - (float)l_Color.B)/nWidth;
			for (int i = 0; i < nWidth; i++)
			{
				// Here i starts at 0, so the outermost shadow line is exactly ControlDarkDark and
				// the innermost stops one step short of Control.
				Color l_Color3 = getColor((int)(l_Color.R+l_Red*i), (int)(l_Color.G+l_Green*i), (int)(l_Color.B+l_Blue*i));
				Pen l_pen = new Pen(l_Color3, 1);
				a_Graphics.DrawLine(l_pen, a_Rectangle.Left+i, a_Rectangle.Bottom-i-1, a_Rectangle.Right-i-1, a_Rectangle.Bottom-i-1);
				l_pen.Dispose();
			}
			for (int i = 0; i < nWidth; i++)
			{
				Color l_Color3 = getColor((int)(l_Color.R+l_Red*i), (int)(l_Color.G+l_Green*i), (int)(l_Color.B+l_Blue*i));
				Pen l_pen = new Pen(l_Color3, 1);
				// The right band is drawn last, so it overwrites the corner pixels it shares with
				// the top band; reordering the loops would change which color shows in the
				// corners.
				a_Graphics.DrawLine(l_pen, a_Rectangle.Right-i-1, a_Rectangle.Top+i, a_Rectangle.Right-i-1, a_Rectangle.Bottom-i-1);
				l_pen.Dispose();
			}
		}
		
		public static void DrawBorder3DSunken(Graphics a_Graphics, int a_nX, int a_nY, int a_nWidth, int a_nHeight, int nWidth)
		{
			DrawBorder3DSunken(a_Graphics, new Rectangle(a_nX, a_nY, a_nWidth, a_nHeight), nWidth);
		}
		/// <summary>
		/// Mirrors DrawBorder3DRaised with the colors swapped: top and left darken toward
		/// ControlDarkDark, and bottom and right begin at ControlLightLight on the outer edge and
		/// fade toward Control.
		/// </summary>
		public static void DrawBorder3DSunken(Graphics a_Graphics, Rectangle a_Rectangle, int nWidth)
		{
			Color l_Color = SystemColors.Control;
			Color l_Color2 = SystemColors.ControlDarkDark;
			float l_Red = ((float)l_Color2.R - (float)l_Color.R)/nWidth;
			float l_Green = ((float)l_Color2.G - (float)l_Color.G)/nWidth;
			float l_Blue = ((float)l_Color2.B - (float)l_Color.B)/nWidth;
			for (int i = 0; i < nWidth; i++)
			{
				Color l_Color3 = getColor((int)(l_Color.R+l_Red*(i+1)), (int)(l_Color.G+l_Green*(i+1)), (int)(l_Color.B+l_Blue*(i+1)));
				Pen l_pen = new Pen(l_Color3, 1);
				a_Graphics.DrawLine(l_pen, a_Rectangle.Left+i, a_Rectangle.Top+i, a_Rectangle.Right-i-1, a_Rectangle.Top+i);
				l_pen.Dispose();
			}
			for (int i = 0; i < nWidth; i++)
			{
				Color l_Color3 = getColor((int)(l_Color.R+l_Red*(i+1)), (int)(l_Color.G+l_Green*(i+1)), (int)(l_Color.B+l_Blue*(i+1)));
				Pen l_pen = new Pen(l_Color3, 1);
				a_Graphics.DrawLine(l_pen, a_Rectangle.Left+i, a_Rectangle.Top+i, a_Rectangle.Left+i, a_Rectangle.Bottom-i-1);
				l_pen.Dispose();
			}
			// The lit side uses i rather than i+1, so its outermost line is exactly
			// ControlLightLight.
			l_Color = SystemColors.ControlLightLight;
			l_Color2 = SystemColors.Control;
			l_Red = ((float)l_Color2.R - (float)l_Color.R)/nWidth;
			l_Green = ((float)l_Color2.G - (float)l_Color.G)/nWidth;
			l_Blue = ((float)l_Color2.B - (float)l_Color.B)/nWidth;
			for (int i = 0; i < nWidth; i++)
			{
				Color l_Color3 = getColor((int)(l_Color.R+l_Red*i), (int)(l_Color.G+l_Green*i), (int)(l_Color.B+l_Blue*i));
				Pen l_pen = new Pen(l_Color3, 1);
				a_Graphics.DrawLine(l_pen, a_Rectangle.Left+i, a_Rectangle.Bottom-i-1, a_Rectangle.Right-i-1, a_Rectangle.Bottom-i-1);
				l_pen.Dispose();
			}
			for (int i = 0; i < nWidth; i++)
			{
				Color l_Color3 = getColor((int)(l_Color.R+l_Red*i), (int)(l_Color.G+l_Green*i), (int)(l_Color.B+l_Blue*i));
				Pen l_pen = new Pen(l_Color3, 1);
				a_Graphics.DrawLine(l_pen, a_Rectangle.Right-i-1, a_Rectangle.Top+i, a_Rectangle.Right-i-1, a_Rectangle.Bottom-i-1);
				l_pen.Dispose();
			}
		}
		public static void DrawBorder3DEtched(Graphics a_Graphics, int a_nX, int a_nY, int a_nWidth, int a_nHeight, int nWidth)
		{
			DrawBorder3DEtched(a_Graphics, new Rectangle(a_nX, a_nY, a_nWidth, a_nHeight), nWidth);
		}
		/// <summary>
		/// Draws each band as two halves: the first half fades from Control toward ControlDark, the
		/// second from Control toward ControlLightLight. Top and left put the dark half outside,
		/// while bottom and right reverse their index so the dark half is inside, which gives a
		/// grooved look.
		/// </summary>
		public static void DrawBorder3DEtched(Graphics a_Graphics, Rectangle a_Rectangle, int nWidth)
		{
			// horizontal - upper
			Color l_Color = SystemColors.Control;
			Color l_Color2 = SystemColors.ControlDark;
			// Uses integer division, so the gradient spans only nWidth/2 lines. With nWidth 4 the
			// step is computed over 2 lines.
			float l_Red = ((float)l_Color2.R - (float)l_Color.R)/(nWidth/2);
			float l_Green = ((float)l_Color2.G - (float)l_Color.G)/(nWidth/2);
			float l_Blue = ((float)l_Color2.B - (float)l_Color.B)/(nWidth/2);
			// The step counter for the current half; the loop increments it before use and resets
			// it when the halves switch.
			int j = 0;
			for (int i = 0; i < nWidth; i++)
			{
				j++;
				int l_nRed = (int)(l_Color.R+l_Red*(j));
				int l_nGreen = (int)(l_Color.G+l_Green*(j));
				int l_nBlue = (int)(l_Color.B+l_Blue*(j));
				Color l_Color3 = getColor(l_nRed, l_nGreen, l_nBlue);
				// Switches to the second gradient only after this line's color has been computed,
				// so line nWidth/2-1 still receives the full ControlDark value. With an odd nWidth
				// such as 5, the second half has three lines for a two-step gradient; its last
				// line passes ControlLightLight, and getColor clamps only the 0..255 range.
				if (i == nWidth/2-1)
				{
					l_Color = SystemColors.Control;
					l_Color2 = SystemColors.ControlLightLight;
					l_Red = ((float)l_Color2.R - (float)l_Color.R)/(nWidth/2);
					l_Green = ((float)l_Color2.G - (float)l_Color.G)/(nWidth/2);
					l_Blue = ((float)l_Color2.B - (float)l_Color.B)/(nWidth/2);
					j = 0;
				}
				Pen l_pen = new Pen(l_Color3, 1);
				// Same nested geometry as the raised bevel: line i is inset by i from the left,
				// top and right.
				a_Graphics.DrawLine(l_pen, a_Rectangle.Left+i, a_Rectangle.Top+i, a_Rectangle.Right-i-1, a_Rectangle.Top+i);
				l_pen.Dispose();
			}
			
			// vertikal - left
			l_Color = SystemColors.Control;
			l_Color2 = SystemColors.ControlDark;
			l_Red = ((float)l_Color2.R - (float)l_Color.R)/(nWidth/2);
			l_Green = ((float)l_Color2.G - (float)l_Color.G)/(nWidth/2);
			l_Blue = ((float)l_Color2.B - (float)l_Color.B)/(nWidth/2);
			j = 0;
			for (int i = 0; i < nWidth; i++)
			{
				j++;
				Color l_Color3 = getColor((int)(l_Color.R+l_Red*(j)), (int)(l_Color.G+l_Green*(j)), (int)(l_Color.B+l_Blue*(j)));
				if (i == nWidth/2-1)
				{
					l_Color = SystemColors.Control;
					l_Color2 = SystemColors.ControlLightLight;
					l_Red = ((float)l_Color2.R - (float)l_Color.R)/(nWidth/2);
					l_Green = ((float)l_Color2.G - (float)l_Color.G)/(nWidth/2);
					l_Blue = ((float)l_Color2.B - (float)l_Color.B)/(nWidth/2);
					j = 0;
				}
				Pen l_pen = new Pen(l_Color3, 1);
				a_Graphics.DrawLine(l_pen, a_Rectangle.Left+i, a_Rectangle.Top+i, a_Rectangle.Left+i, a_Rectangle.Bottom-i-1);
				l_pen.Dispose();
			}
			
			// horizontal - bottom
			l_Color = SystemColors.Control;
			// The bottom and right bands reuse the same color sequence but draw it from the
			// innermost line outward.
			l_Color2 = SystemColors.ControlDark;
			l_Red = ((float)l_Color2.R - (float)l_Color.R)/(nWidth/2);
			l_Green = ((float)l_Color2.G - (float)l_Color.G)/(nWidth/2);
			l_Blue = ((float)l_Color2.B - (float)l_Color.B)/(nWidth/2);
			j = 0;
			for (int i = 0; i < nWidth; i++)
			{
				j++;
				Color l_Color3 = getColor((int)(l_Color.R+l_Red*(j)), (int)(l_Color.G+l_Green*(j)), (int)(l_Color.B+l_Blue*(j)));
				if (i == nWidth/2-1)
				{
					l_Color = SystemColors.Control;
					l_Color2 = SystemColors.ControlLightLight;
					l_Red = ((float)l_Color2.R - (float)l_Color.R)/(nWidth/2);
					l_Green = ((float)l_Color2.G - (float)l_Color.G)/(nWidth/2);
					l_Blue = ((float)l_Color2.B - (float)l_Color.B)/(nWidth/2);
					j = 0;
				}
				Pen l_pen = new Pen(l_Color3, 1);
				// nWidth-1-i maps i=0 to the innermost offset, so the dark half lands nearest the
				// interior. With nWidth 4, i=0 draws at Bottom-4 and i=3 draws at Bottom-1.
				a_Graphics.DrawLine(l_pen, a_Rectangle.Left+(nWidth-1-i), a_Rectangle.Bottom-1-(nWidth-1-i), a_Rectangle.Right-1-(nWidth-1-i), a_Rectangle.Bottom-1-(nWidth-1-i));
				l_pen.Dispose();
			}
			
			// vertikal - right
			l_Color = SystemColors.Control;
			l_Color2 = SystemColors.ControlDark;
			l_Red = ((float)l_Color2.R - (float)l_Color.R)/(nWidth/2);
			l_Green = ((float)l_Color2.G - (float)l_Color.G)/(nWidth/2);
			l_Blue = ((float)l_Color2.B - (float)l_Color.B)/(nWidth/2);
			j = 0;
			for (int i = 0; i < nWidth; i++)
			{
				j++;
				Color l_Color3 = getColor((int)(l_Color.R+l_Red*(j)), (int)(l_Color.G+l_Green*(j)), (int)(l_Color.B+l_Blue*(j)));
				if (i == nWidth/2-1)
				{
					l_Color = SystemColors.Control;
					l_Color2 = SystemColors.ControlLightLight;
					l_Red = ((float)l_Color2.R - (float)l_Color.R)/(nWidth/2);
					l_Green = ((float)l_Color2.G - (float)l_Color.G)/(nWidth/2);
					l_Blue = ((float)l_Color2.B - (float)l_Color.B)/(nWidth/2);
					j = 0;
				}
				Pen l_pen = new Pen(l_Color3, 1);
				// The right line runs from bottom to top; it covers the same pixels as a top-down
				// line, so only the inset matters.
				a_Graphics.DrawLine(l_pen, a_Rectangle.Right-1-(nWidth-1-i), a_Rectangle.Bottom-1-(nWidth-1-i), a_Rectangle.Right-1-(nWidth-1-i), a_Rectangle.Top+(nWidth-1-i));
				l_pen.Dispose();
			}
		}
		public static void DrawBorder3DBump(Graphics a_Graphics, int a_nX, int a_nY, int a_nWidth, int a_nHeight, int nWidth)
		{
			DrawBorder3DBump(a_Graphics, new Rectangle(a_nX, a_nY, a_nWidth, a_nHeight), nWidth);
		}
		/// <summary>
		/// Same two-half structure and reversed bottom and right bands as DrawBorder3DEtched, but
		/// the first half fades toward ControlLight and the second toward ControlDarkDark. Top and
		/// left therefore show light outside and dark inside, while bottom and right show light
		/// inside and dark on the outer edge, so the band appears raised.
		/// </summary>
		public static void DrawBorder3DBump(Graphics a_Graphics, Rectangle a_Rectangle, int nWidth)
		{
			// horizontal - upper
			Color l_Color = SystemColors.Control;
			Color l_Color2 = SystemColors.ControlLight;
			float l_Red = ((float)l_Color2.R - (float)l_Color.R)/(nWidth/2);
			float l_Green = ((float)l_Color2.G - (float)l_Color.G)/(nWidth/2);
			float l_Blue = ((float)l_Color2.B - (float)l_Color.B)/(nWidth/2);
			int j = 0;
			for (int i = 0; i < nWidth; i++)
			{
				j++;
				Color l_Color3 = getColor((int)(l_Color.R+l_Red*(j)), (int)(l_Color.G+l_Green*(j)), (int)(l_Color.B+l_Blue*(j)));
				if (i == nWidth/2-1)
				{
					l_Color = SystemColors.Control;
					// The second half uses the darkest system shade, which gives a stronger
					// contrast than the etched variant's ControlDark.
					l_Color2 = SystemColors.ControlDarkDark;
					l_Red = ((float)l_Color2.R - (float)l_Color.R)/(nWidth/2);
					l_Green = ((float)l_Color2.G - (float)l_Color.G)/(nWidth/2);
					l_Blue = ((float)l_Color2.B - (float)l_Color.B)/(nWidth/2);
					j = 0;
				}
				Pen l_pen = new Pen(l_Color3, 1);
				a_Graphics.DrawLine(l_pen, a_Rectangle.Left+i, a_Rectangle.Top+i, a_Rectangle.Right-i-1, a_Rectangle.Top+i);
				l_pen.Dispose();
			}
			
			// vertikal - left
			l_Color = SystemColors.Control;
			l_Color2 = SystemColors.ControlLight;
			l_Red = ((float)l_Color2.R - (float)l_Color.R)/(nWidth/2);
			l_Green = ((float)l_Color2.G - (float)l_Color.G)/(nWidth/2);
			l_Blue = ((float)l_Color2.B - (float)l_Color.B)/(nWidth/2);
			j = 0;
			for (int i = 0; i < nWidth; i++)
			{
				j++;
				Color l_Color3 = getColor((int)(l_Color.R+l_Red*(j)), (int)(l_Color.G+l_Green*(j)), (int)(l_Color.B+l_Blue*(j)));
				if (i == nWidth/2-1)
				{
					l_Color = SystemColors.Control;
					l_Color2 = SystemColors.ControlDarkDark;
					l_Red = ((float)l_Color2.R - (float)l_Color.R)/(nWidth/2);
					l_Green = ((float)l_Color2.G - (float)l_Color.G)/(nWidth/2);
					l_Blue = ((float)l_Color2.B - (float)l_Color.B)/(nWidth/2);
					j = 0;
				}
				Pen l_pen = new Pen(l_Color3, 1);
				a_Graphics.DrawLine(l_pen, a_Rectangle.Left+i, a_Rectangle.Top+i, a_Rectangle.Left+i, a_Rectangle.Bottom-i-1);
				l_pen.Dispose();
			}
			
			// horizontal - bottom
			l_Color = SystemColors.Control;
			l_Color2 = SystemColors.ControlLight;
			l_Red = ((float)l_Color2.R - (float)l_Color.R)/(nWidth/2);
			l_Green = ((float)l_Color2.G - (float)l_Color.G)/(nWidth/2);
			l_Blue = ((float)l_Color2.B - (float)l_Color.B)/(nWidth/2);
			j = 0;
			for (int i = 0; i < nWidth; i++)
			{
				j++;
				Color l_Color3 = getColor((int)(l_Color.R+l_Red*(j)), (int)(l_Color.G+l_Green*(j)), (int)(l_Color.B+l_Blue*(j)));
				if (i == nWidth/2-1)
				{
					l_Color = SystemColors.Control;
					l_Color2 = SystemColors.ControlDarkDark;
					l_Red = ((float)l_Color2.R - (float)l_Color.R)/(nWidth/2);
					l_Green = ((float)l_Color2.G - (float)l_Color.G)/(nWidth/2);
					l_Blue = ((float)l_Color2.B - (float)l_Color.B)/(nWidth/2);
					j = 0;
				}
				Pen l_pen = new Pen(l_Color3, 1);
				// With the reversed index, the ControlLight half is drawn nearest the interior and
				// the ControlDarkDark half ends on the outer edge.
				a_Graphics.DrawLine(l_pen, a_Rectangle.Left+(nWidth-1-i), a_Rectangle.Bottom-1-(nWidth-1-i), a_Rectangle.Right-1-(nWidth-1-i), a_Rectangle.Bottom-1-(nWidth-1-i));
				l_pen.Dispose();
			}
			
			// vertikal - right
			l_Color = SystemColors.Control;
			l_Color2 = SystemColors.ControlLight;
			l_Red = ((float)l_Color2.R - (float)l_Color.R)/(nWidth/2);
			l_Green = ((float)l_Color2.G - (float)l_Color.G)/(nWidth/2);
			l_Blue = ((float)l_Color2.B - (float)l_Color.B)/(nWidth/2);
			j = 0;
			for (int i = 0; i < nWidth; i++)
			{
				j++;
				Color l_Color3 = getColor((int)(l_Color.R+l_Red*(j)), (int)(l_Color.G+l_Green*(j)), (int)(l_Color.B+l_Blue*(j)));
				if (i == nWidth/2-1)
				{
					l_Color = SystemColors.Control;
					l_Color2 = SystemColors.ControlDarkDark;
					l_Red = ((float)l_Color2.R - (float)l_Color.R)/(nWidth/2);
					l_Green = ((float)l_Color2.G - (float)l_Color.G)/(nWidth/2);
					l_Blue = ((float)l_Color2.B - (float)l_Color.B)/(nWidth/2);
					j = 0;
				}
				Pen l_pen = new Pen(l_Color3, 1);
				a_Graphics.DrawLine(l_pen, a_Rectangle.Right-1-(nWidth-1-i), a_Rectangle.Bottom-1-(nWidth-1-i), a_Rectangle.Right-1-(nWidth-1-i), a_Rectangle.Top+(nWidth-1-i));
				l_pen.Dispose();
			}
		}
		
		/// <summary>
		/// Draws a single etched band nWidth pixels thick, a_nSize pixels long, starting at (a_nX,
		/// a_nY). The first nWidth/2 lines fade toward ControlDark and the rest toward
		/// ControlLightLight, as in one side of DrawBorder3DEtched.
		/// </summary>
		public static void Draw3DLineEtched(Graphics a_Graphics, int a_nX, int a_nY, int a_nSize, int nWidth, TLineDirection a_direction)
		{
			// Only Horizontal takes this branch; Vertikal, or any other value of the enum, draws
			// vertically.
			if (a_direction == TLineDirection.Horizontal)
			{
				// horizontal - upper
				Color l_Color = SystemColors.Control;
				Color l_Color2 = SystemColors.ControlDark;
				float l_Red = ((float)l_Color2.R - (float)l_Color.R)/(nWidth/2);
				float l_Green = ((float)l_Color2.G - (float)l_Color.G)/(nWidth/2);
				float l_Blue = ((float)l_Color2.B - (float)l_Color.B)/(nWidth/2);
				int j = 0;
				for (int i = 0; i < nWidth; i++)
				{
					j++;
					Color l_Color3 = getColor((int)(l_Color.R+l_Red*(j)), (int)(l_Color.G+l_Green*(j)), (int)(l_Color.B+l_Blue*(j)));
					if (i == nWidth/2-1)
					{
						l_Color = SystemColors.Control;
						l_Color2 = SystemColors.ControlLightLight;
						l_Red = ((float)l_Color2.R - (float)l_Color.R)/(nWidth/2);
						l_Green = ((float)l_Color2.G - (float)l_Color.G)/(nWidth/2);
						l_Blue = ((float)l_Color2.B - (float)l_Color.B)/(nWidth/2);
						j = 0;
					}
					Pen l_pen = new Pen(l_Color3, 1);
					// Lines stack downward from a_nY, and each spans a_nSize pixels including both
					// endpoints.
					a_Graphics.DrawLine(l_pen, a_nX, a_nY+i, a_nX+a_nSize-1, a_nY+i);
					l_pen.Dispose();
				}
			}
			else
			{
				// vertikal - left
				Color l_Color = SystemColors.Control;
				Color l_Color2 = SystemColors.ControlDark;
				float l_Red = ((float)l_Color2.R - (float)l_Color.R)/(nWidth/2);
				float l_Green = ((float)l_Color2.G - (float)l_Color.G)/(nWidth/2);
				float l_Blue = ((float)l_Color2.B - (float)l_Color.B)/(nWidth/2);
				int j = 0;
				for (int i = 0; i < nWidth; i++)
				{
					j++;
					Color l_Color3 = getColor((int)(l_Color.R+l_Red*(j)), (int)(l_Color.G+l_Green*(j)), (int)(l_Color.B+l_Blue*(j)));
					if (i == nWidth/2-1)
					{
						l_Color = SystemColors.Control;
						l_Color2 = SystemColors.ControlLightLight;
						l_Red = ((float)l_Color2.R - (float)l_Color.R)/(nWidth/2);
						l_Green = ((float)l_Color2.G - (float)l_Color.G)/(nWidth/2);
						l_Blue = ((float)l_Color2.B - (float)l_Color.B)/(nWidth/2);
						j = 0;
					}
					Pen l_pen = new Pen(l_Color3, 1);
					// Lines stack rightward from a_nX, and each spans a_nSize pixels downward.
					a_Graphics.DrawLine(l_pen, a_nX+i, a_nY, a_nX+i, a_nY+a_nSize-1);
					l_pen.Dispose();
				}
			}
		}
	}
	
	/// <summary>
	/// Selects the orientation for Draw3DLineEtched.
	/// </summary>
	public enum TLineDirection
	{
		Horizontal,
		Vertikal
	}
}
