using System.Collections.Generic;

namespace IXRIRIO.CalvoTo
{
    /// <summary>
    /// Basisklasse für Graph
    /// </summary>
    public abstract class CGraph : IPaint
    {
        // wird ganz nach außen gereicht, damit ein IXRIRIO-Programm danach
        // fragen kann, welche Grafen vom Benutzer ausgeblendet wurden
        private object m_tag;

        // Name im Diagramm-Namensschild
        protected string m_strName;

        // Name in der Legende
        protected string m_strShortName;

        // Farbe
        protected System.Drawing.Color m_color;

        // auf welche Y-Achse sich der Graph bezieht
        protected CYAxe m_YAxe;

        // der ursprüngliche Formatstring (vor Konvertierung)
        private string m_strNativeFormatStringY;

        // die ursprüngliche Einheit (vor Konvertierung)
        private string m_strNativeUnitY;

        protected bool m_bVisible = true;

        // Liste der Graph-Punkte 
        protected System.Collections.Generic.List<CGraphPoint> m_points = new System.Collections.Generic.List<CGraphPoint>();
        //==============================================================================
        /// <summary>
        /// Create a Pen for painting in the Viewwindow
        /// </summary>
        /// <param name="a_bPreview">true for screen preview</param>
        /// <returns>new Pen</returns>
        public abstract System.Drawing.Pen createPen(bool a_bPreview,CLayoutManager a_LayoutManager);
        //==============================================================================
        /// <summary>
        /// Get points
        /// </summary>
        public System.Collections.Generic.List<CGraphPoint> points
        {
            get { return m_points; }
        }
        //==============================================================================
        /// <summary>
        /// Set/Get visible
        /// </summary>
        /// <returns>visible</returns>
        public bool visible
        {
            get { return m_bVisible; }
            set { m_bVisible = value; }
        }
        //==============================================================================
        /// <summary>
        /// Set/Get Name
        /// </summary>
        public string name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }
        //==============================================================================
        /// <summary>
        /// Set/Get ShortName
        /// </summary>
        public string shortName
        {
            get { return m_strShortName; }
            set { m_strShortName = value; }
        }
        //==============================================================================
        /// <summary>
        /// Set/Get Color
        /// </summary>
        public System.Drawing.Color color
        {
            get { return m_color; }
            set { m_color = value; }
        }
        //==============================================================================
        /// <summary>
        /// Set/Get YAxe
        /// </summary>
        public CYAxe YAxe
        {
            get { return m_YAxe; }
            set { m_YAxe = value; }
        }
        //==============================================================================
        /// <summary>
        /// get/set tag
        /// </summary>
        public object tag
        {
            get { return m_tag; }
            set { m_tag = value; }
        }
        //==============================================================================
        /// <summary>
        /// Set/Get m_nativeFormatStringY
        /// </summary>
        public string nativeFormatStringY
        {
            get { return m_strNativeFormatStringY; }
            set { m_strNativeFormatStringY = value; }
        }
        //==============================================================================
        /// <summary>
        /// Set/Get m_nativeUnitY
        /// </summary>
        public string nativeUnitY
        {
            get { return m_strNativeUnitY; }
            set { m_strNativeUnitY = value; }
        }
        //==============================================================================
        /// <summary>
        /// Malt den Graphen
        /// </summary>
        /// <param name="a_graphics"></param>
        public abstract void paint(System.Drawing.Graphics a_graphics, CLayoutManager a_LayoutManager, bool a_bPreview);
    }
}
