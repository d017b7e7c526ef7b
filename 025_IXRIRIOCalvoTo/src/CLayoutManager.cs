using System.Drawing;
using System.Windows.Forms;

namespace IXRIRIO.CalvoTo
{
    /// <summary>
    /// Verwaltet die Zeichnung eines TemperatureViewer (Dimensionen, Grenzen... alles)
    /// </summary>
    public class CLayoutManager
    {
        //// Schriftart
        private Font m_smallFont;
        private Font m_normalFont;
        private Font m_largeFont;

        //// erster Abstand
        private PointF m_dist1;

        //// das Rechteck des Viewers
        private RectangleF m_legendAreaRect;
        private RectangleF m_legendRect;

        private RectangleF m_innerWindowRect;

        // Rechteck des Views
        private RectangleF m_viewRect;

        //// das Rechteck des Graphen (die Grafik innerhalb der beiden Achsen
        private RectangleF m_graphRect;

        //// das Rechteck des Graphen plus ein bisschen
        private RectangleF m_graphRectEx;

        //// das Rechteck am unteren Rand für die Zeitachse etc
        private RectangleF m_BottomRect;

        //// das Rechteck am linken Rand für die Temperatur-Achse etc
        private RectangleF m_SideRect;

        // Scroll-Bar, Kontroll-Buttons, usw
        private ScrollBar m_ctrlScrollBarX;

        // Achsen
        private CXAxe m_XAxe;
        private CYAxe[] m_YAxes;

        // Größe des Pfeils an den Achsen
        private PointF m_arrowSize;

        // die Funktions-Leiste
        private Control m_ctrlFunctionControl;

        // Größe der Kreise, die die Datenpunkte markieren
        private PointF m_drawPointSize;

        // Temperatur-Grafen
        private CGraph[] m_graphs = new CGraph[0];

        // enable legend buttons
        private bool m_bEnableLegendButtons;

        // CStringExGDI
        private CStringExGDI m_stringExGDI;

        // Karteiblätter
        private CGrid[] m_Grids = new CGrid[0];

        // Suspend Layout
        private bool m_bSuspendLayout;
        // Kommentar
        private CComment m_comment = new CComment("");
        // Legende
        private CLegendItem[] m_legendItems = new CLegendItem[0];
        // Name des Graphen
        private CGraphName m_graphName = new CGraphName("");

        private bool m_bShowLegend = true;

        private int m_nPressedLegendNr = -1;

        //==============================================================================
        /// <summary>
        /// Testet, ob ein Rechteck ein anderes schneidet
        /// </summary>
        /// <param name="a_rect"></param>
        /// <param name="a_rect2"></param>
        /// <returns></returns>
        public static bool rectangleIntersectsWith(System.Drawing.RectangleF a_rect, System.Drawing.RectangleF a_rect2)
        {
            return ((a_rect2.X < (a_rect.X + a_rect.Width)) &&
                    (a_rect.X < (a_rect2.X + a_rect2.Width)) &&
                    (a_rect2.Y < (a_rect.Y + a_rect.Height)) &&
                    (a_rect.Y < (a_rect2.Y + a_rect2.Height)));
        }
        //==============================================================================
        /// <summary>
        /// Testet, ob a_rect a_Point enthält
        /// </summary>
        /// <param name="a_rect"></param>
        /// <param name="a_Point"></param>
        /// <returns></returns>
        public static bool rectangleContains(System.Drawing.RectangleF a_rect, System.Drawing.PointF a_Point)
        {
            return (a_rect.X <= a_Point.X &&
                   a_Point.X <= a_rect.X + a_rect.Width &&
                   a_rect.Y <= a_Point.Y &&
                   a_Point.Y <= a_rect.Y + a_rect.Height);
        }
        //=============================================================================
        /// <summary>
        /// Testet, obs a_rect a_Point enthält
        /// </summary>
        /// <param name="a_rect"></param>
        /// <param name="a_Point"></param>
        /// <returns></returns>
        public static bool rectangleContains(System.Drawing.RectangleF a_rect, System.Drawing.Point a_Point)
        {
            return (a_rect.X <= a_Point.X &&
                   a_Point.X <= a_rect.X + a_rect.Width &&
                   a_rect.Y <= a_Point.Y &&
                   a_Point.Y <= a_rect.Y + a_rect.Height);
        }
        //=============================================================================
        /// <summary>
        /// Testet, obs a_rect a_Point enthält
        /// </summary>
        /// <param name="a_rect"></param>
        /// <param name="a_Point"></param>
        /// <returns></returns>
        public static bool rectangleContains(System.Drawing.Rectangle a_rect, System.Drawing.Point a_Point)
        {
            return (a_rect.X <= a_Point.X &&
                   a_Point.X <= a_rect.X + a_rect.Width&&
                   a_rect.Y <= a_Point.Y &&
                   a_Point.Y <= a_rect.Y + a_rect.Height);
        }
        //=============================================================================
        /// <summary>
        /// Testet, obs a_rect den Punkt (a_fX, a_fY) enthält
        /// </summary>
        /// <param name="a_rect"></param>
        /// <param name="a_fX"></param>
        /// <param name="a_fY"></param>
        /// <returns></returns>
        public static bool rectangleContains(System.Drawing.RectangleF a_rect, float a_fX, float a_fY)
        {
            return (a_rect.X <= a_fX &&
                   a_fX <= a_rect.X + a_rect.Width &&
                   a_rect.Y <= a_fY &&
                   a_fY <= a_rect.Y + a_rect.Height);
        }
        //==============================================================================
        #region public properties
        /// <summary>
        /// Set/Get enableLegendButtons
        /// </summary>
        public bool enableLegendButtons
        {
            get { return m_bEnableLegendButtons; }
            set { m_bEnableLegendButtons = value; }
        }
        /// <summary>
        /// Set/Get pressedLegendNr
        /// </summary>
        public int pressedLegendNr
        {
            get { return m_nPressedLegendNr; }
            set { m_nPressedLegendNr = value; }
        }
        public bool showLegend
        {
            get { return m_bShowLegend; }
            set { m_bShowLegend = value; }
        }
        /// <summary>
        /// Set/Get grids
        /// </summary>
        public CGrid[] grids
        {
            get { return m_Grids; }
            set { m_Grids = value; }
        }
        //==============================================================================
        /// <summary>
        /// Get legendItems
        /// </summary>
        public CLegendItem[] legendItems
        {
            get { return m_legendItems; }
        }
        //==============================================================================
        /// <summary>
        /// Set/Get drawPointSize
        /// </summary>
        public PointF drawPointSize
        {
         get {return m_drawPointSize; }
         set { m_drawPointSize = value; }
        }
        //==============================================================================
        /// <summary>
        /// Set/Get graphRect
        /// </summary>
        public RectangleF graphRect
        {
            get {return m_graphRect; }
            set { m_graphRect = value; }
        }
        //==============================================================================
        /// <summary>
        /// Set/Get graphRectEx
        /// </summary>
        public RectangleF graphRectEx
        {
            get {return m_graphRectEx; }
            set { m_graphRectEx = value; }
        }
        //==============================================================================
        /// <summary>
        /// Set/Get graphName
        /// </summary>
        public CGraphName graphName
        {
            get {return m_graphName; }
            set { m_graphName = value; }
        }
        //==============================================================================
        /// <summary>
        /// Set/Get functionControl
        /// </summary>
        public Control functionControl
        {
            get {return m_ctrlFunctionControl; }
            set { m_ctrlFunctionControl = value; }
        }
        //==============================================================================
        /// <summary>
        /// Set/Get innerWindowRect
        /// </summary>
        public RectangleF innerWindowRect
        {
            get { return m_innerWindowRect; }
            set { m_innerWindowRect = value;}
        }
        //==============================================================================
        /// <summary>
        /// Set/Get SideRect
        /// </summary>
        public RectangleF sideRect
        {
            get { return m_SideRect; }
            set { m_SideRect = value; }
        }
        //=============================================================================
        /// <summary>
        /// Set/Get viewRect
        /// </summary>
        public RectangleF viewRect
        {
            get { return m_viewRect; }
            set { m_viewRect = value; }
        }
        //=============================================================================
        /// <summary>
        /// Set/Get arrowSize
        /// </summary>
        public PointF arrowSize
        {
            get { return m_arrowSize; }
            set { m_arrowSize = value; }
        }
        //=============================================================================
        /// <summary>
        /// Set/Get XAxe
        /// </summary>
        public CXAxe XAxe
        {
            get { return m_XAxe; }
            set { m_XAxe = value; }
        }
        //=================================================================================
        /// <summary>
        /// Set?Get YAxes
        /// </summary>
        public CYAxe[] YAxes
        {
            get { return m_YAxes; }
            set { m_YAxes = value; }
        }
        //==============================================================================
        /// <summary>
        /// Set/Get ScrollBar
        /// </summary>
        public ScrollBar scrollBarX
        {
            get { return m_ctrlScrollBarX; }
            set { m_ctrlScrollBarX = value; }
        }
        //==============================================================================
        /// <summary>
        /// get/set graphs
        /// </summary>
        public CGraph[] graphs
        {
            get { return m_graphs; }
            set { m_graphs = value; }
        }
        //==============================================================================
        /// <summary>
        /// Set/Get legendAreaRect
        /// </summary>
        public RectangleF legendAreaRect
        {
            get { return m_legendAreaRect; }
        }
        //==============================================================================
        /// <summary>
        /// Set/Get legendRect
        /// </summary>
        public RectangleF legendRect
        {
            get { return m_legendRect; }
        }
        //==============================================================================
        /// <summary>
        /// Set/Get comment
        /// </summary>
        public CComment comment
        {
            get { return m_comment; }
            set { m_comment = value; }
        }
        #endregion
        /// <summary>
        /// Konstruktor
        /// </summary>
        public CLayoutManager()
        {
            m_dist1 = new PointF(4.0f, 4.0f);
            m_arrowSize = new PointF(12.0f, 12.0f);
            m_drawPointSize = new PointF(6.0f, 6.0f);
        }
        //=============================================================================
        /// <summary>
        /// Set/Get smallFont
        /// </summary>
        public Font smallFont
        {
            get { return m_smallFont; }
            set { m_smallFont = value; }
        }
        //=============================================================================
        /// <summary>
        /// Set/Get normalFont
        /// </summary>
        public Font normalFont
        {
            get { return m_normalFont; }
            set { m_normalFont = value; }
        }
        //=============================================================================
        /// <summary>
        /// Set/Get largeFont
        /// </summary>
        public Font largeFont
        {
            get { return m_largeFont; }
            set { m_largeFont = value; }
        }
        //=============================================================================
        /// <summary>
        /// Set/Get dist1
        /// </summary>
        public PointF dist1
        {
            get { return m_dist1; }
            set { m_dist1 = value; }
        }
        //=============================================================================
        /// <summary>
        /// erstelle CStringExGDI
        /// </summary>
        public CStringExGDI currentStringExGDI
        {
            get { return m_stringExGDI; }
            set { m_stringExGDI = value; }
        }
        //=============================================================================
        /// <summary>
        /// Set/Get suspendLayout
        /// </summary>
        public bool suspendLayout
        {
            get { return m_bSuspendLayout; }
            set { m_bSuspendLayout = value; }
        }
        //=============================================================================
        /// <summary>
        /// Führt das Layout anhand von a_WindowRect durch
        /// </summary>
        /// <param name="a_graphics">das Graphics-Objekt</param>
        /// <param name="a_WindowRect">die Größe des Fensters</param>
        public void calculateLayout(Graphics a_graphics,RectangleF a_WindowRect)
        {
            // Immer wenn der Graph geändert wird, wird Calulate aufgerufen.
            // Manchmal will man malen und dabei nicht, dass irgendwelche
            // Änderungen am Layout die Zeichnung stören. Dann rufe Calculate
            // deaktivieren setzen, und nach dem Malen wieder aktivieren
            if (m_bSuspendLayout)
                return;

            m_stringExGDI  = new CStringExGDI(a_graphics);

            if (m_bShowLegend)
            {
                m_legendItems = new CLegendItem[m_graphs.Length];
                for (int graph = 0; graph < m_legendItems.Length; ++graph)
                {
                    m_legendItems[graph] = new CLegendItem();
                    m_legendItems[graph].graph = m_graphs[graph];
                    if (m_bEnableLegendButtons)
                    {
                        m_legendItems[graph].style = TLegendBorderStyle.Raised;
                        if (graph == m_nPressedLegendNr)
                            m_legendItems[graph].style = TLegendBorderStyle.Sunken;
                    }
                    else
                        m_legendItems[graph].style = TLegendBorderStyle.Etched;
                }
            }
            else
            {
                m_legendItems = new CLegendItem[0];
            }

            // inneres Fenster-Rechteck berechnen
            m_innerWindowRect.Height = a_WindowRect.Height - 2.0f * m_dist1.Y;
            m_innerWindowRect.Width = a_WindowRect.Width - 2.0f * m_dist1.X;

            m_innerWindowRect.Y = a_WindowRect.Top + 1.0f * m_dist1.Y;
            m_innerWindowRect.X = a_WindowRect.Left + 1.0f * m_dist1.X;

            m_legendAreaRect.Height = m_innerWindowRect.Height;
            // wird variabel berechnet
            m_legendAreaRect.Width = 0.0f;

            if (m_comment.comment != "" || m_legendItems.Length > 0)
            {
                m_legendAreaRect.Width = 0.333f * m_innerWindowRect.Width;

                float fReduceBy = m_legendAreaRect.Width * 0.05f;

                bool bCalculateOK = calculateLegendArea();

                while (bCalculateOK)
                {
                    m_legendAreaRect.Width -= fReduceBy;
                    bCalculateOK = calculateLegendArea();
                    if (!bCalculateOK)
                        m_legendAreaRect.Width += fReduceBy;
                }

            }
            m_legendAreaRect.X = m_innerWindowRect.Right - m_legendAreaRect.Width;
            m_legendAreaRect.Y = m_innerWindowRect.Top;
            calculateLegendArea();

            m_BottomRect.Height = 1.0f * m_dist1.Y;
            if (m_ctrlFunctionControl != null)
                m_BottomRect.Height += m_ctrlFunctionControl.Height;
            if (m_ctrlScrollBarX != null)
                m_BottomRect.Height += m_ctrlScrollBarX.Height;

            m_BottomRect.Y = m_innerWindowRect.Bottom - m_BottomRect.Height;

            m_SideRect.X = m_innerWindowRect.Left;
            m_SideRect.Width = 0.0f;

            //// 3. Rechteck, das den zum Zeichnen verfügbaren Platz umschließt.
            m_viewRect.X = m_SideRect.Right;
            m_viewRect.Y = m_innerWindowRect.Top;
            m_viewRect.Width = m_legendAreaRect.Left - m_viewRect.Left;
            m_viewRect.Height = m_BottomRect.Top - m_viewRect.Y;


            // Y-Achse:
            m_XAxe.calculateY(this);


            for (int i = 0; i < m_YAxes.Length; i++)
                m_YAxes[i].calculateY(this);

            for (int i = 0; i < m_YAxes.Length; i++)
                m_YAxes[i].calculateWidth(i, this);

            for (int i = 0; i < m_YAxes.Length; i++)
                m_YAxes[i].calculatePosX(i, this);

            m_XAxe.calculateX(this);


            //// z.B. am unteren Rand auf Höhe der Zeitachse
            m_BottomRect.X = m_YAxes[0].middle;
            m_BottomRect.Width = m_XAxe.innerTop - m_BottomRect.Left;

            m_SideRect.Y = m_YAxes[0].innerTop;
            m_SideRect.Height = m_XAxe.middle - m_SideRect.Top;

            //// z.B. die Zeitspanne von 10:01 - 15:00 wird hier eingetragen
            m_graphRect.X = m_YAxes[0].middle;
            m_graphRect.Width = m_XAxe.innerTop - m_graphRect.Left;

            //// z.B. die Temperaturspanne von 15.23 bis 32.01
            m_graphRect.Y = m_YAxes[0].innerTop;
            m_graphRect.Height = m_XAxe.middle - m_graphRect.Top;

            m_graphRectEx.X = m_graphRect.Left - m_drawPointSize.X / 2.0f;
            m_graphRectEx.Width = m_graphRect.Width + m_drawPointSize.X;
            m_graphRectEx.Y = m_graphRect.Top - m_drawPointSize.Y / 2.0f;
            m_graphRectEx.Height = m_graphRect.Height + m_drawPointSize.Y;

            m_graphName.calculateRect(this);

            // die Rechtecke für den Aus/einschalt Button, den Scroll Bar
            // es handelt sich natürlich um von den ManagedControls bereits vorhandene
            // Controls, keine Schaltflächen, die wir im Temperature Viewer implementieren
            if (m_ctrlFunctionControl != null)
            {
                m_ctrlFunctionControl.Top = (int)m_BottomRect.Bottom - m_ctrlFunctionControl.Height;
                m_ctrlFunctionControl.Left = (int)m_BottomRect.Left;
                m_ctrlFunctionControl.Width = (int)m_BottomRect.Width;
            }

            if (m_ctrlScrollBarX != null)
            {
                m_ctrlScrollBarX.Left = (int)m_BottomRect.Left;
                m_ctrlScrollBarX.Width = (int)m_BottomRect.Width + 4;
                m_ctrlScrollBarX.Top = (int)m_BottomRect.Top;
            }
        }
        //=============================================================================
        /// <summary>
        /// calculate rectLegendArea
        /// </summary>
        private bool calculateLegendArea()
        {
            bool bResult = m_comment.calculateRect(this);

            //// Das Rechteck für die Legende berechnen. Ergibt sich aus dem Comment-Rechteck
            //// (Breite und Platz links, oben, wenn vorhanden) und dem Rest
            m_legendRect.Width = m_comment.rect.Width;
            m_legendRect.X = m_comment.rect.Left;
            m_legendRect.Y = m_legendAreaRect.Top;
            m_legendRect.Height = m_comment.rect.Top - m_legendRect.Top;

            if (m_comment.rect.Height > 0.0f)
                m_legendRect.Height -= 1.0f * m_dist1.Y;

            int nLegendItem = 0;
            foreach (CLegendItem legendItem in m_legendItems)
            {
                bResult &= legendItem.calulateRect(nLegendItem, m_legendItems.Length, this);
                ++nLegendItem;
            }

            return bResult;
        }
        //=============================================================================
        /// <summary>
        /// Malt die im Layout angegebene Grafik mit a_graphics
        /// </summary>
        /// <param name="a_graphics"></param>
        public void paint(Graphics a_graphics,bool a_bPreview)
        {
            // aktuellen StringExGDI holen
            m_stringExGDI  = new CStringExGDI(a_graphics);

            a_graphics.FillRectangle(System.Drawing.SystemBrushes.Window,m_graphRect.Left,m_graphRect.Top,m_graphRect.Width,m_graphRect.Height);

            m_comment.paint(a_graphics, this,a_bPreview);


            foreach (CLegendItem legendItem in m_legendItems)
                legendItem.paint(a_graphics,this,a_bPreview);

            foreach (CGrid grid in m_Grids)
                grid.paint(a_graphics, this, a_bPreview);

            // X-Achse
            m_XAxe.paint(a_graphics, this);

            // die Linie oben begrenzt auch die Y-Achsen oben
            a_graphics.DrawLine(System.Drawing.SystemPens.ControlText, (int)(m_graphRect.Left + 0.5f), (int)(m_graphRect.Top + 0.5f), (int)(m_graphRect.Right + 0.5f), (int)(m_graphRect.Top + 0.5f));

            // Y-Achse
            foreach (CYAxe yaxe in m_YAxes)
                yaxe.paint(a_graphics, this);

            // Name des Graphen
            m_graphName.paint(a_graphics,this,a_bPreview);

            // Eine Linie zum Abschluss des Diagramms
            if (m_YAxes.Length < 2)
              a_graphics.DrawLine(System.Drawing.SystemPens.ControlText, (int)(m_graphRect.Right + 0.5f), (int)(m_graphRect.Top + 0.5f), (int)(m_graphRect.Right + 0.5f), (int)(m_graphRect.Bottom + 0.5f));

            if (!a_bPreview)
                a_graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            // und endlich: Die Grafen
            foreach (CGraph graph in m_graphs)
                if (graph.visible)
                    graph.paint(a_graphics, this,a_bPreview);

            if (!a_bPreview)
                a_graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
        }
    }
}
