/*
 * Paints grid lines across the graph rectangle: a horizontal line at each scale value of the
 * assigned Y axis when X is true, and a vertical line at each scale value of the layout manager's
 * X axis when Y is true. YAxe must be set before paint whenever X is true. Both sets of lines
 * share one pen, a quarter of dist1.X wide.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace IXRIRIO.CalvoTo
{
    #region CGrid ---------------------------------------
    public class CGrid : IPaint
    {
        private Color m_color = Color.LightGray;
		private bool m_bX = true;
		private bool m_bY = true;
        private CYAxe m_YAxe;

		public bool X
		{
			set { m_bX = value; }
			get { return m_bX; }
		}

		public bool Y
		{
			set { m_bY = value; }
			get { return m_bY; }
		}

		public CYAxe YAxe
		{
			set { m_YAxe = value; }
			get { return m_YAxe; }
		}

		public Color color
		{
			set { m_color = value; }
			get { return m_color; }
		}

		public virtual void paint(Graphics a_graphics, CLayoutManager a_LayoutManager, bool a_bPreview)
		{
			Pen pn = new Pen(m_color, a_LayoutManager.dist1.X / 4);

			//Querstriche
			if (m_bX)
			{
				foreach (double dd in m_YAxe.scales)
				{
					double d = (double)dd;
					// Adding 0.5 before the int cast rounds a non-negative screen coordinate to
					// the nearest pixel, e.g. 41.6 becomes 42.
					int y = (int)(m_YAxe.convertValueYToScreenY(d) + 0.5f);
					a_graphics.DrawLine(pn, a_LayoutManager.graphRect.Left, y, a_LayoutManager.graphRect.Right, y);
				}
			}

			//Hochstriche:
			if (m_bY)
			{
				foreach (double dd in a_LayoutManager.XAxe.scales)
				{
					double d = (double)dd;
					int x = (int)(a_LayoutManager.XAxe.convertValueXToScreenX(d) + 0.5f);
					a_graphics.DrawLine(pn, x, a_LayoutManager.graphRect.Top, x, a_LayoutManager.graphRect.Bottom);
				}
			}
			pn.Dispose();
		}
    }
    #endregion
}
