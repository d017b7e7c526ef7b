/*
 * Holds one run of marked-up text together with a vertical step and a size step, and measures
 * where that run lands. The drawing code asks each run in turn for its rectangle at a given
 * offset. The rectangle is scaled by the run's size step and shifted up or down by its vertical
 * step.
 */
using System;
using System.Drawing;

namespace IXRIRIO.CalvoTo
{
    /// <summary>
    /// erweitert string
    /// </summary>
    public class CStringEx
    {
        // Text
        private string m_strText = "";

        // Position
        private int m_nPos;

        // Größe
        private int m_nSize;

        //=============================================================================
        /// <summary>
        /// Konstruktor,legt Objekt an, initialisiert evtl Vorbesetzte Werte
        /// </summary>
        /// <param name="a_strText">Text</param>
        /// <param name="a_nPos">Position</param>
        /// <param name="a_nSize">Grße</param>
        public CStringEx(string a_strText, int a_nPos, int a_nSize)
        {
            m_strText = a_strText;
            m_nPos = a_nPos;
            m_nSize = a_nSize;
        }
        //=============================================================================
        /// <summary>
        /// Set/Get Text
        /// </summary>
        public string text
        {
            get { return m_strText; }
            set { m_strText = value; }
        }
        //=============================================================================
        /// <summary>
        /// Set/Get Pos
        /// </summary>
        public int pos
        {
            get { return m_nPos; }
            set { m_nPos = value; }
        }
        //=============================================================================
        /// <summary>
        /// Set/Get Size
        /// </summary>
        public int size
        {
            get { return m_nSize; }
            set { m_nSize = value; }
        }
        //=============================================================================
        /// <summary>
        /// Berechnet Rechteck für den String
        /// </summary>
        /// <param name="a_graphics"></param>
        /// <param name="a_Font"></param>
        /// <param name="a_fXOffset"></param>
        /// <param name="a_fYOffset"></param>
        /// <returns></returns>
        public System.Drawing.RectangleF getRect(System.Drawing.Graphics a_graphics, System.Drawing.Font a_Font, float a_fXOffset, float a_fYOffset)
        {
            Font tempFont = a_Font;
            bool bTempFont = false;
            // A size of zero keeps the caller's font. Each step down multiplies the size by 0.75
            // and each step up by 1.25, so a 10 point font becomes 5.625 at -2 and 12.5 at +1.
            if (m_nSize != 0)
            {
                bTempFont = true;
                float fFontSize;

                if (m_nSize < 0)
                    fFontSize = a_Font.Size * (float)System.Math.Pow(0.75, (double)(-m_nSize));
                else
                    fFontSize = a_Font.Size * (float)System.Math.Pow(1.25, (double)m_nSize);
                tempFont = new Font(a_Font.Name, fFontSize, a_Font.Style);
            }
            

            // This unit is half the font size, converted from points to device units of the
            // vertical resolution; a 12 point font at 96 dpi gives 16 / 2 = 8.
            float fxSubScript = tempFont.Size / (72.0f / a_graphics.DpiY) / 2.0f;

            // A negative position raises the run and a positive one lowers it; with a unit of 8
            // and position -1 the run moves up by 8.
            float fyOffset = fxSubScript * m_nPos;

            SizeF size = a_graphics.MeasureString(m_strText, tempFont);

            RectangleF rect = new RectangleF(a_fXOffset, a_fYOffset+fyOffset, size.Width, size.Height);

            // The measured box is shifted left by a quarter of the unit and narrowed by half of it
            // (2 and 4 in the example above), which pulls adjacent runs closer together.
            rect.X -= fxSubScript / 4.0f;
            rect.Width -= fxSubScript / 2.0f;

            // Only the font created here is disposed; the caller keeps ownership of the font
            // passed in.
            if (bTempFont)
                tempFont.Dispose();

            return rect;
        }
    }
}
