using System.Drawing;

namespace IXRIRIO.CalvoTo
{
    /// <summary>
    /// Name des Diagramms
    /// </summary>
    public class CGraphName : IPaint
    {
        // Name des Diagramms
        private string m_strName;

        // Rechteck des Diagrammnamenschilfes
        private RectangleF m_rect;

        //==============================================================================
        /// <summary>
        /// Konstruktor
        /// </summary>
        public CGraphName(string a_strName)
        {
            m_strName = a_strName;
        }
        //==============================================================================
        /// <summary>
        /// Get m_rect
        /// </summary>
        public RectangleF rect
        {
            get { return m_rect; }
        }
        //==============================================================================
        /// <summary>
        /// Malt Diagrammnamen
        /// </summary>
        /// <param name="a_graphics"></param>
        /// <param name="a_LayoutManager"></param>
        public void paint(Graphics a_graphics, CLayoutManager a_LayoutManager,bool a_bPreview)
        {
            // Ist ja auch egal, eigentlich sowieso nicht zu sehen, da hinter der
            // ersten Y-Achse
            if (m_strName == "")
                return;

            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Near;
            sf.Alignment = StringAlignment.Center;

            RectangleF rectText = new RectangleF();

            rectText.Height = m_rect.Height;
            rectText.Y = m_rect.Y;

            float textWidth = a_LayoutManager.dist1.X + a_LayoutManager.currentStringExGDI.getStringWidth(m_strName, a_LayoutManager.largeFont);

            rectText.Width = textWidth;
            rectText.X = a_LayoutManager.graphRect.X+(a_LayoutManager.graphRect.Width - textWidth)/2.0f;

            if (rectText.Right > m_rect.Right)
                rectText.X -= rectText.Right - m_rect.Right;

            if (rectText.Left < m_rect.Left)
                rectText.X += m_rect.Left - rectText.Left;

            if (rectText.Right > m_rect.Right)
                rectText.Width -= rectText.Right - m_rect.Right;

            if (rectText.Width < 0)
                rectText.Width = 0;

            a_LayoutManager.currentStringExGDI.drawString(m_strName, a_LayoutManager.largeFont, System.Drawing.SystemColors.ControlText, rectText, sf);
            sf.Dispose();
        }
        //==============================================================================
        /// <summary>
        /// calculate rectangle
        /// </summary>
        /// <param name="a_layoutManager"></param>
        public void calculateRect(CLayoutManager a_layoutManager)
        {
            // Kennzeichnungs-Kasten passend zur ersten Y-Achse ...
            m_rect.X = a_layoutManager.YAxes[0].rect.Right;

            // ... und bis zum Anfang des Graphen
            //(die Breite des Graphen entspricht der der Zeitachse, 
            // oder wenn 2 Y-Achsen da sind, muß man anders ermitteln
            float fGraphRight = a_layoutManager.XAxe.innerTop;

            if (a_layoutManager.YAxes.Length > 1)
            {
                RectangleF rectLastYAxe = a_layoutManager.YAxes[1].rect;
                fGraphRight = rectLastYAxe.Left;
            }

            m_rect.Width = fGraphRight - m_rect.Left;
            m_rect.Y = a_layoutManager.viewRect.Top;
            m_rect.Height = a_layoutManager.graphRect.Top - m_rect.Top;
        }

        //==============================================================================
        /// <summary>
        /// Get name
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return m_strName;
        }
    }
}
