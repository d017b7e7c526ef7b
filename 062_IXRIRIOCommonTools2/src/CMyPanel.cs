using System.Windows.Forms;

namespace IXRIRIO.CommonTools2
{
    #region Spezialpanel für BufferedPainting und OpaquePainting

    /// <summary>
    /// Summary description for CMyPanel.
    /// </summary>
    public class CMyPanel : System.Windows.Forms.Control
    {
        /// <summary>
        /// Konstruktor: setzt die Styles für opakes Zeichnen ohne Hintergrund
        /// </summary>
        public CMyPanel() : base()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.Opaque, true);
        }
    }

    #endregion
}
