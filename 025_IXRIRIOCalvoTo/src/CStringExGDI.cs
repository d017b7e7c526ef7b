/*
 * Measures and draws text on one Graphics object; the overload that takes a StringFormat also
 * splits the text at '|' escapes into runs placed side by side. parseString turns the text into
 * CStringEx runs, each carrying a running vertical step and size step. drawString then asks each
 * run for its rectangle, starting at the target's left edge and continuing from the right edge of
 * the previous run. The measuring methods and the overloads without a StringFormat pass the text
 * through unparsed.
 */
using System.Collections;
using System.Text;
using System.Drawing;

namespace IXRIRIO.CalvoTo
{
    /// <summary>
    /// erzeugt StringEx
    /// | ist einmaskierungszeichen
    /// |u hoch
    /// |U neues Hoch Niveau
    /// |d tief
    /// |D neues tief Niveau
    /// |s kleiner
    /// |S neues kleiner Niveau
    /// |l größer
    /// |L neues größer Niveau
    /// ||
    /// </summary>
    public class CStringExGDI
    {
        // Graphics-Objekt
        private Graphics m_graphics;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="a_graphics"></param>
        public CStringExGDI(Graphics a_graphics)
        {
            // Every call measures or draws on this object, so an instance is tied to the Graphics
            // it was built with.
            m_graphics = a_graphics;
        }
        //==============================================================================
        /// <summary>
        /// Zeichenkette mit Attributen wie groß etc
        /// </summary>
        /// <param name="a_strString">der Text</param>
        /// <param name="a_font">Schriftart</param>
        /// <returns>Breite</returns>
        public float getStringWidth(string a_strString, Font a_font)
        {
            float width = m_graphics.MeasureString(a_strString, a_font).Width;

            return width;
        }
        //==============================================================================
        /// <summary>
        /// Zeichenkette mit Attributen wie groß etc
        /// </summary>
        /// <param name="a_strString">der Text</param>
        /// <param name="a_font">Schriftart</param>
        /// <returns>Höhe</returns>
        public float getStringHeight(string a_strString, Font a_font, float a_fWidth)
        {
            float height;
            // The layout width wraps the text while the height is unbounded, so the result is the
            // full wrapped height at that width.
            using (StringFormat sf = new StringFormat())
                height = m_graphics.MeasureString(a_strString, a_font, new SizeF(a_fWidth, float.MaxValue), sf).Height;

            return height;
        }
        //==============================================================================
        /// <summary>
        /// Kurzform für DrawStringEx(string strString,Font font,Brush brush,RectangleF rect,StringFormat sf)
        /// </summary>
        /// <param name="a_strString">der Text</param>
        /// <param name="a_font">Schriftart</param>
        /// <param name="a_Color">Farbe</param>
        /// <param name="a_rect">Anzeigefläche</param>
        public void drawString(string a_strString, Font a_font, Color a_Color, RectangleF a_rect)
        {
            // Draws the text as given, without parsing escapes, and disposes its brush afterwards.
            Brush brush = new SolidBrush(a_Color);

            m_graphics.DrawString(a_strString, a_font, brush, a_rect);
            brush.Dispose();
        }
        //==============================================================================
        /// <summary>
        /// Kurzform für DrawStringEx(string strString,Font font,Brush brush,RectangleF rect,StringFormat sf)
        /// </summary>
        /// <param name="a_strString">der Text</param>
        /// <param name="a_font">Schriftart</param>
        /// <param name="a_Color">Farbe</param>
        /// <param name="a_rect">Anzeigefläche</param>
        public void drawString(string a_strString, Font a_font, Color a_Color, System.Drawing.Rectangle a_rect)
        {
            drawString(a_strString, a_font, a_Color, new System.Drawing.RectangleF((float)a_rect.Left, (float)a_rect.Top, (float)a_rect.Width, (float)a_rect.Height));
        }
        //==============================================================================
        /// <summary>
        /// schreibt Text
        /// </summary>
        /// <param name="a_strString">der Text</param>
        /// <param name="a_font">Font</param>
        /// <param name="a_Color">Farbe</param>
        /// <param name="a_rect">Anzeigefläche</param>
        /// <param name="a_sf">Formatstrings</param>
        public void drawString(string a_strString, Font a_font, Color a_Color, RectangleF a_rect, StringFormat a_sf)
        {
            Brush brush = new SolidBrush(a_Color);

            CStringEx[] stringArray = parseString(a_strString);

            float fOffsetX = a_rect.Left;

            // Runs are laid out one by one only when parsing yields more than one. With one run or
            // none, the original string is drawn into the whole rectangle with the given format.
            if (stringArray.Length > 1)
            {
                foreach (CStringEx s in stringArray)
                {
                    // Each run starts where the previous one ended, at the top of the target; its
                    // own vertical step moves it from there.
                    RectangleF rectEx = s.getRect(m_graphics, a_font, fOffsetX, a_rect.Top);
                    fOffsetX = rectEx.Right;
                    m_graphics.DrawString(s.text, a_font, brush, rectEx, a_sf);
                }
            }
            else
            {
                m_graphics.DrawString(a_strString, a_font, brush, a_rect, a_sf);
            }
            brush.Dispose();
        }
        //=============================================================================
        /// <summary>
        /// parse | commands and create CStringEx cObjects
        /// </summary>
        /// <param name="a_strString"></param>
        /// <returns></returns>
        private CStringEx[] parseString(string a_strString)
        {
            int nStrPos = 0;

            ArrayList strList = new ArrayList(a_strString.Length);
            StringBuilder strItem = new StringBuilder(a_strString.Length);

            // Both levels are cumulative and never reset, so '|u|u' raises the following text two
            // steps. A negative nPosSub means raised and a negative nPosSize means smaller.
            int nPosSub = 0;
            int nPosSize = 0;

            while (nStrPos < a_strString.Length)
            {
                if (a_strString[nStrPos] == '|')
                {
                    // A '|' that is the last character has nothing after it and is dropped.
                    if (nStrPos < a_strString.Length - 1)
                    {
                        // Stepping onto the escape letter here, plus the advance at the end of the
                        // loop, consumes both characters, so an unknown letter is dropped together
                        // with its '|'.
                        nStrPos += 1;
                        if (a_strString[nStrPos] == '|')
                        {
                            strItem.Append('|');
                        }
                        else
                        {
                            switch (a_strString[nStrPos])
                            {
                                case 'U':
                                case 'u':
                                    // The text gathered so far is closed as a run with the levels
                                    // in force before the change. An empty buffer adds no run, so
                                    // escapes in a row leave no empty runs. Upper and lower case
                                    // letters act the same.
                                    if (strItem.Length > 0)
                                        strList.Add(new CStringEx(strItem.ToString(), nPosSub, nPosSize));
                                    nPosSub -= 1;
                                    strItem.Length = 0;
                                    break;
                                case 'D':
                                case 'd':
                                    if (strItem.Length > 0)
                                        strList.Add(new CStringEx(strItem.ToString(), nPosSub, nPosSize));
                                    nPosSub += 1;
                                    strItem.Length = 0;
                                    break;
                                case 'S':
                                case 's':
                                    if (strItem.Length > 0)
                                        strList.Add(new CStringEx(strItem.ToString(), nPosSub, nPosSize));
                                    nPosSize -= 1;
                                    strItem.Length = 0;
                                    break;
                                case 'L':
                                case 'l':
                                    if (strItem.Length > 0)
                                        strList.Add(new CStringEx(strItem.ToString(), nPosSub, nPosSize));
                                    nPosSize += 1;
                                    strItem.Length = 0;
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    strItem.Append(a_strString[nStrPos]);
                }
                nStrPos += 1;
            }

            // The text after the last escape becomes the final run. For example, 'm|u2' yields
            // ('m', 0, 0) and ('2', -1, 0), and an empty input yields an empty array.
            if (strItem.Length != 0)
                strList.Add(new CStringEx(strItem.ToString(), nPosSub, nPosSize));

            return (CStringEx[])strList.ToArray(typeof(CStringEx));
        }
    }
}
