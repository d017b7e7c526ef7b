/*
 * Describes a horizontal band between two Y values, with the colour at startY and at endY; by
 * default it is a zero-height, half-transparent light gray band.
 */
using System.Drawing;

namespace IXRIRIO.CalvoTo
{
	public class CShadeBlock
	{
		public CShadeBlock()
		{
			startColor = Color.FromArgb(128, Color.LightGray);
			endColor = startColor;
			startY = 0;
			endY = 0;
		}

		public Color startColor
		{
			get;
			set;
		}

		public Color endColor
		{
			get;
			set;
		}

        public double startY
		{
			get;
			set;
		}

        public double endY
		{
			get;
			set;
		}
	}
}
