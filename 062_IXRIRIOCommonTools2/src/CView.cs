/*
 * Renders images, bar graphs, XY graphs, histograms, a parameter readout and a status-code table
 * onto a caller-supplied Graphics inside a given rectangle. Each public drawing method is static
 * and reads its inputs from a CParameterDataList by fixed positions or by a running cursor, so the
 * order of list entries is the contract with callers. Graph methods turn flag strings into enum
 * values through convertEnum and then delegate layout and painting to CGraphView. ViewImage keeps
 * the last loaded image in static fields shared by all calls.
 */
using System;
using System.Drawing;
using IXRIRIO.DeviceModule;
using System.Windows.Forms;
using System.IO;
using IXRIRIO.Drawing;
using IXRIRIO.TurboDataSet;
using IXRIRIO.ManagedControlPaint;

namespace IXRIRIO.CommonTools2
{
    public class CView
    {
        /// <summary>
        /// Cache of the most recently loaded image, shared across all calls; it stays alive until a
        /// different path is requested, when it is disposed.
        /// </summary>
        private static System.Drawing.Image m_LastImage = null;
        /// <summary>
        /// Path that produced m_LastImage; starting empty means the first call always loads from
        /// disk.
        /// </summary>
        private static string m_strLastImagePath = "";

        /// <summary>
        /// Parameter 0 is the file name and parameter 1 the folder. Draws the image scaled to fit
        /// the rectangle with its aspect ratio kept, anchored at the top-left corner.
        /// </summary>
        [FunctionType(FunctionTypes.ViewFunction)]
        public static bool ViewImage(Rectangle a_rect, [AllowNull(false)]Graphics a_Graphics, [ListSize(2, 2)]CParameterDataList a_params)
        {
            try
            {
                a_Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                // the file is opened by libgdiplus, beyond MONO_IOMAP: joined with the platform's separator
                string strPath = Path.Combine(a_params[1].Value, a_params[0].Value);

                Image img = null;
                // Reusing the cached image avoids reopening the file on every repaint when the
                // path has not changed.
                if (strPath == m_strLastImagePath)
                    img = m_LastImage;
                else
                {
                    // The old image is released before loading so only one image is held at a
                    // time. The fields are cleared first so a failing FromFile leaves no disposed
                    // image in the cache.
                    if (m_LastImage != null)
                    {
                        m_LastImage.Dispose();
                        m_LastImage = null;
                        m_strLastImagePath = "";
                    }

                    img = System.Drawing.Image.FromFile(strPath);
                    m_strLastImagePath = strPath;
                    m_LastImage = img;
                }

                double dImageRatio = (double)img.Width / (double)img.Height;
                double dFrameRatio = (double)a_rect.Width / (double)a_rect.Height;

                // Shrinks whichever side would overflow. For example, a 400x200 image (ratio 2) in
                // a 300x300 frame (ratio 1) keeps width 300 and gets height 150.
                if (dImageRatio > dFrameRatio)
                    a_rect.Height = (int)((double)a_rect.Width / dImageRatio);
                else
                    a_rect.Width = (int)((double)a_rect.Height * dImageRatio);
                a_Graphics.DrawImage(img, a_rect);
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing file or a zero-height frame, is painted as red
                // exception text at the top-left corner, and false is returned.
                System.Drawing.Font font = new Font("Arial", 8.0F);
                a_Graphics.DrawString(ex.ToString(), font, Brushes.Red, new PointF(0, 0));
                font.Dispose();
                return false;
            }
            return true;
        }

        /// <summary>
        /// list of strings. count,name,short name,unit,format,min value, max value, bar color,bar color 2,base,min, max, marker count, markerlist, value, Text
        /// </summary>
        [FunctionType(FunctionTypes.ViewFunction)]
        public static bool DrawBarGraph(Rectangle a_rect, [AllowNull(false)]Graphics a_Graphics, [ListSize(1, Int32.MaxValue)]CParameterDataList a_params)
        {
            // Layout: entry 0 is the bar count. Per bar there are eleven fixed entries, then a
            // marker count, the markers, and one value entry; j walks through them in that order.
            int barCounts = a_params[0].IntValue;
            int j = 1;
            int linePos = a_rect.Top;
            // Bar height follows from the width, so a width of 375 gives bars 40 high.
            int height = (int)((double)a_rect.Width / 9.375);
            int width = a_rect.Width;

            // compute size of bar graph.
            if (height * barCounts > a_rect.Height)
            {
                // When the stacked bars would not fit, the height is split evenly and the width is
                // rescaled. With 5 bars in a 150-high rectangle, height becomes 30 and width
                // becomes 281.
                double dRatio = (double)a_rect.Height / (double)barCounts;
                height = (int)dRatio;
                width = (int)(dRatio * 9.375);
            }

            for (int i = 0; i < barCounts; i++)
            {
                CBarGraph bar = new CBarGraph();
                bar.location = new Point(a_rect.Left, linePos);
                bar.Size = new Size(width, height);

                bar.name = a_params[j++].Value;
                bar.shortName = a_params[j++].Value;
                bar.unit = a_params[j++].Value;
                bar.formatString = a_params[j++].Value;
                bar.min = a_params[j++].doubleValue;
                bar.max = a_params[j++].doubleValue;
                bar.barColor = a_params[j++].colorValue;
                bar.barColor2 = a_params[j++].colorValue;
                bar.baseValue = a_params[j++].doubleValue;
                bar.minBar = a_params[j++].doubleValue;
                bar.maxBar = a_params[j++].doubleValue;

                // The marker count is read here and j is advanced past it separately, so the
                // following loop starts at the first marker.
                double[] markers = new double[a_params[j].IntValue];
                j++;
                for (int k = 0; k < markers.Length; k++)
                    markers[k] = a_params[j++].doubleValue;
                bar.markers = markers;

                double d;
                // The value is only tested for being numeric, after turning commas into dots under
                // the invariant culture. When it is numeric, the entry's own doubleValue is stored
                // rather than the parsed d.
                if (Double.TryParse(a_params[j].Value.Trim().Replace(",", "."), System.Globalization.NumberStyles.Float,
                    System.Globalization.CultureInfo.InvariantCulture, out d))
                    bar.Value = a_params[j].doubleValue;
                else
                {
                    // Non-numeric input shows a zero bar. Non-blank text is kept as valueText;
                    // blank text leaves valueText unset.
                    bar.Value = 0;
                    if (a_params[j].Value.Trim().Length > 0)
                        bar.valueText = a_params[j].Value;
                }
                j++;

                // Bars are stacked downward from the rectangle's top, each starting where the
                // previous one ended.
                linePos += bar.Size.Height;

                bar.draw(a_Graphics);
                bar.Dispose();
            }
            return true;
        }

        [FunctionType(FunctionTypes.ViewFunction)]
        public static bool DrawGraph_XY([AllowNull(false)]Graphics a_Graphics, Rectangle a_Rect, [ListSize(16, Int32.MaxValue)] CParameterDataList a_params)
        {
            // Fixed layout: 0 view flags, 1 name, 2 presentation flags, 3 graph name, 4/5 and 7/8
            // axis label and unit, 9/10 formats, 11-14 axis min/max, 15 point count, then x,y
            // pairs from 16. Unknown flag names make Enum.Parse throw, and nothing here catches
            // it.
            TGraphViewFlags flags = (TGraphViewFlags)convertEnum(typeof(TGraphViewFlags), a_params[0].Value);
            flags |= TGraphViewFlags.showBackground;
            TGraphPresentationFlags presentationFlags = (TGraphPresentationFlags)convertEnum(typeof(TGraphPresentationFlags), a_params[2].Value);
            CAxe xAxe = new CAxe(a_params[11].doubleValue, a_params[12].doubleValue, "", a_params[4].Value, a_params[5].Value);
            CAxe yAxe = new CAxe(a_params[13].doubleValue, a_params[14].doubleValue, "", a_params[7].Value, a_params[8].Value);
            xAxe.format = a_params[9].Value;
            yAxe.format = a_params[10].Value;

            CGraphPointCollection pointList = new CGraphPointCollection();
            for (int i = 0; i < a_params[15].IntValue; i++)
            {
                // An empty x or y produces a placeholder point at Double.MaxValue with the false
                // flag, instead of failing to parse.
                if (a_params[16 + i * 2].Value == "" || a_params[17 + i * 2].Value == "")
                    pointList.Add(new CGraphPoint(Double.MaxValue, Double.MaxValue, false));
                else
                    pointList.Add(new CGraphPoint(a_params[16 + i * 2].doubleValue, a_params[17 + i * 2].doubleValue));
            }

            CGraphPresentation g = new CGraphPresentation(pointList, xAxe, yAxe, presentationFlags, Color.Black, a_params[3].Value);
            CGraphView view = new CGraphView(g);
            view.flags = flags;
            view.name = a_params[1].Value;
            view.draw(a_Graphics, a_Rect);

            return true;
        }

        [FunctionType(FunctionTypes.ViewFunction)]
        public static bool DrawHistogram(Rectangle a_rect, [AllowNull(false)]Graphics a_Graphics, [ListSize(16, Int32.MaxValue)] CParameterDataList a_params)
        {
            // Layout: 0 view flags, 1 name, 2 color, 3 presentation flags, 4 graph name, 5/6 x
            // label and unit, 8/9 y label and unit, 11 y format, 14/15 y min/max, 16 bar count,
            // then name,value pairs from 17.
            TGraphViewFlags flags = (TGraphViewFlags)convertEnum(typeof(TGraphViewFlags), a_params[0].Value);
            flags |= TGraphViewFlags.BarGraph | TGraphViewFlags.showBackground;
            TGraphPresentationFlags presentationFlags = (TGraphPresentationFlags)convertEnum(typeof(TGraphPresentationFlags), a_params[3].Value);

            CAxe yAxe = new CAxe(a_params[14].doubleValue, a_params[15].doubleValue, "", a_params[8].Value, a_params[9].Value);
            yAxe.format = a_params[11].Value;

            CGraphPointCollection pointList = new CGraphPointCollection();
            // Bar names at odd positions 17, 19, ... become the x axis category labels.
            string[] nameList = new string[a_params[16].IntValue];

            for (int i = 0; i < a_params[16].IntValue; i++)
                nameList[i] = a_params[17 + i * 2].Value;

            // With CenterBarGraphValues, every value is plotted at x = its index.
            if ((flags & TGraphViewFlags.CenterBarGraphValues) == TGraphViewFlags.CenterBarGraphValues)
                for (int i = 0; i < a_params[16].IntValue; i++)
                    pointList.Add(new CGraphPoint((double)i, a_params[18 + i * 2].doubleValue));
            else
            {
                // Without CenterBarGraphValues, the first point is fixed at (0,0) and the first
                // value entry (position 18) is ignored. Bars 1 onward keep x = index.
                pointList.Add(new CGraphPoint(0, 0));
                for (int i = 1; i < a_params[16].IntValue; i++)
                    pointList.Add(new CGraphPoint((double)i, a_params[18 + i * 2].doubleValue));
            }

            CAxe xAxe = new CAxe("", a_params[5].Value, a_params[6].Value, nameList);
            CGraphPresentation g = new CGraphPresentation(pointList, xAxe, yAxe, presentationFlags,
                a_params[2].colorValue, a_params[4].Value);
            CGraphView view = new CGraphView(g);
            view.flags = flags;
            view.name = a_params[1].Value;
            view.draw(a_Graphics, a_rect);

            return true;
        }

        [FunctionType(FunctionTypes.ViewFunction)]
        public static bool DrawGraph_XYEx(Rectangle a_Rect, [AllowNull(false)]Graphics a_Graphics, [ListSize(16, Int32.MaxValue)] CParameterDataList a_params)
        {
            // A single cursor i walks the list, so each graph block's size depends on its own
            // point count, and blocks must appear back to back.
            int i = 0;
            TGraphViewFlags flags = (TGraphViewFlags)convertEnum(typeof(TGraphViewFlags), a_params[i++].Value);
            flags |= TGraphViewFlags.showBackground;

            // The count must be at least one, because the view is built from g[0]; with zero
            // graphs that index is out of range.
            int graphCount = a_params[i++].IntValue;
            CGraphPresentation[] g = new CGraphPresentation[graphCount];

            for (int j = 0; j < graphCount; j++)
            {
                Color color = a_params[i++].colorValue;
                i++;  //Color2 Not used
                TGraphPresentationFlags presentationFlags = (TGraphPresentationFlags)convertEnum(typeof(TGraphPresentationFlags), a_params[i++].Value);
                // These two skipped entries keep the block layout aligned with the caller's
                // format; removing an increment shifts every later read.
                i++;  // not used

                string strAxeXLabel = a_params[i++].Value;
                string strAxeXUnit = a_params[i++].Value;
                string strName = a_params[i++].Value;
                string strAxeYLabel = a_params[i++].Value;
                string strAxeYUnit = a_params[i++].Value;
                string strAxeXFormat = a_params[i++].Value;
                string strAxeYFormat = a_params[i++].Value;

                double dAxeXMinValue = a_params[i++].doubleValue;
                double dAxeXMaxValue = a_params[i++].doubleValue;
                double dAxeYMinValue = a_params[i++].doubleValue;
                double dAxeYMaxValue = a_params[i++].doubleValue;
                int pointCount = a_params[i++].IntValue;

                CAxe xAxe = new CAxe(dAxeXMinValue, dAxeXMaxValue, "", strAxeXLabel, strAxeXUnit);
                CAxe yAxe = new CAxe(dAxeYMinValue, dAxeYMaxValue, "", strAxeYLabel, strAxeYUnit);
                xAxe.format = strAxeXFormat;
                yAxe.format = strAxeYFormat;

                CGraphPointCollection pointList = new CGraphPointCollection();
                for (int k = 0; k < pointCount; k++)
                {
                    // Same empty-coordinate placeholder rule as DrawGraph_XY. The cursor advances
                    // by two whether or not the pair is empty.
                    if (a_params[i].Value == "" || a_params[i + 1].Value == "")
                        pointList.Add(new CGraphPoint(Double.MaxValue, Double.MaxValue, false));
                    else
                        pointList.Add(new CGraphPoint(a_params[i].doubleValue, a_params[i + 1].doubleValue));
                    i += 2;
                }

                g[j] = new CGraphPresentation(pointList, xAxe, yAxe, presentationFlags, color, strName);
            }

            // The first presentation seeds the view, and the rest are added to view.graphs below.
            CGraphView view = new CGraphView(g[0]);

            // Trailing entries are optional: a line count followed by that many lines, which are
            // concatenated into the view comment with no separator.
            if (a_params.Count > i)
            {
                int linesCount = a_params[i++].IntValue;
                for (int l = 0; l < linesCount; l++)
                    view.comment += a_params[i++].Value;
            }

            for (int j = 1; j < g.Length; j++)
                view.graphs.Add(g[j]);

            view.flags = flags;
            view.name = "";
            view.draw(a_Graphics, a_Rect);

            return true;
        }

        public static Enum convertEnum(Type a_enum, String a_strValue)
        {
            // Lets callers write combined flags as "A|B". Enum.Parse accepts the comma-separated
            // form, and matching ignores case.
            String strValue = a_strValue.Replace("|", ", ");
            return (Enum)Enum.Parse(a_enum, strValue, true);
        }

        /// <summary>
        /// Layout: 0 top text, 1 bottom text, 2 current line number, 3 icon folder, 4 icon count,
        /// then (line, file) pairs, then a default icon file name.
        /// </summary>
        [FunctionType(FunctionTypes.ViewFunction)]
        public static bool viewParameter(Rectangle a_rect, [AllowNull(false)]Graphics a_Graphics, [ListSize(5, Int32.MaxValue)]CParameterDataList a_params)
        {
            Icon i = null;
            string path = a_params[3].Value;
            // File names are appended directly to the folder, so a trailing backslash is added
            // here.
            if (!path.EndsWith("\\"))
                path += "\\";
            int line = a_params[2].intValue;
            int iconCount = a_params[4].intValue;
            int index = 5;
            int j;

            for (int c = 0; c < iconCount; c++)
            {
                // The first pair whose line matches and whose file exists wins. A matching line
                // with a missing file keeps searching.
                j = a_params[index].intValue;
                if (j == line)
                    if (System.IO.File.Exists(path + a_params[index + 1].Value))
                    {
                        i = new Icon(path + a_params[index + 1].Value);
                        break;
                    }
                index += 2;
            }

            // When no pair matched, index has walked past all pairs and now points at the default
            // icon entry. After a break, i is non-null, so that entry is not read.
            if ((i == null) && System.IO.File.Exists(path + a_params[index].Value))
                i = new Icon(path + a_params[index].Value);

            System.Drawing.Font font = new Font("Arial", 12.0F);

            Rectangle d1Rect = a_rect;
            Rectangle d2Rect = new Rectangle(a_rect.Left, a_rect.Top, a_rect.Width, a_rect.Height - 2);

            if (i != null)
            {
                // With an icon, both text areas lose 36 pixels on the right. The icon sits 32
                // pixels from the right edge, vertically centred.
                d1Rect = new Rectangle(a_rect.Left, a_rect.Top, a_rect.Width - 36, a_rect.Height);
                d2Rect = new Rectangle(a_rect.Left, a_rect.Top, a_rect.Width - 36, a_rect.Height - 2);
                a_Graphics.DrawIcon(i, a_rect.Right - 32, a_rect.Top + a_rect.Height / 2 - i.Height / 2);
            }

            TextRenderer.DrawText(a_Graphics, a_params[0].Value, font, d1Rect, SystemColors.HighlightText, System.Windows.Forms.TextFormatFlags.Right);
            TextRenderer.DrawText(a_Graphics, a_params[1].Value, font, d2Rect, SystemColors.HighlightText, System.Windows.Forms.TextFormatFlags.Bottom | System.Windows.Forms.TextFormatFlags.Right);

            SizeF d2TextSize = a_Graphics.MeasureString(a_params[1].Value, font);
            // The border box is the measured text width plus 6, with the height rounded to the
            // nearest pixel.
            Size d2Size = new Size((int)(d2TextSize.Width + 6), (int)(d2TextSize.Height + 0.5));
            
            // The +2 offsets the 2 pixels taken off d2Rect, so the sunken border ends at the
            // rectangle's bottom.
            Rectangle d2Rect2 = new Rectangle(d2Rect.Right - d2Size.Width, d2Rect.Bottom - d2Size.Height + 2, d2Size.Width, d2Size.Height);
            CManagedControlPaint.DrawBorder3DSunken(a_Graphics, d2Rect2, 1);

            font.Dispose();

            if (i != null)
                i.Dispose();

            return true;
        }

        [FunctionType(FunctionTypes.ViewFunction)]
        public static bool viewStatusBytes(Rectangle a_rect, [AllowNull(false)]Graphics a_Graphics, [ListSize(4, 4)]CParameterDataList a_params, CLanguage a_language)
        {
            try
            {
                // Layout: 0 root folder, 1 XML file, 2 table name, 3 column count. Rows sorted by
                // ID are laid out top to bottom, then column by column.
                string strRootPath = a_params[0].Value;
                string strFile = a_params[1].Value;
                string strDataSet = a_params[2].Value;
                int iColumnCount = a_params[3].IntValue;

                CTurboDataSet dataSet = new CTurboDataSet();
                dataSet.readXml(System.IO.Path.Combine(strRootPath, strFile));
                CTurboDataTable table = dataSet.getTable(strDataSet);
                table.sort("ID");

                float fOffset = 8.5F;
                // A smaller font size is used above 200 DPI.
                if (a_Graphics.DpiX > 200)
                    fOffset = 6.5F;

                Font font = new Font("Arial", fOffset);
                Pen pen = new Pen(Color.Black);

                // Line height is a sample string's height plus 10 percent.
                float fH = a_Graphics.MeasureString("Hq", font).Height * 1.1F;

                float fL = a_rect.Left;
                int iRow = 0;
                for (int i = 1; i <= iColumnCount; i++)
                {
                    // A frame is drawn for each column visited, inset 2 pixels inside its share of
                    // the width.
                    a_Graphics.DrawRectangle(pen, fL + 2, a_rect.Top + 2, (a_rect.Width / (float)iColumnCount) - 4, a_rect.Height - 4);

                    int ii = iRow;
                    // ii resumes from the first row not yet drawn; iiii is the row's slot within
                    // the current column.
                    for (; ii < table.rowCount; ii++)
                    {
                        int iiii = ii - iRow;
                        // When the next row would overflow the height, iRow records where the next
                        // column must continue.
                        if (fH / 2.0F + (iiii + 1) * fH > a_rect.Height)
                        {
                            iRow = ii;
                            break;
                        }

                        string[] row = table.getRow(ii);

                        string bitMask = row[table.indexOfColumn("BitMask")];
                        string strText = row[table.indexOfColumn(a_language.language)];

                        // The code column is at a quarter line-height inset; the localized text
                        // starts four line-heights further right. The language name selects the
                        // text column.
                        a_Graphics.DrawString(row[table.indexOfColumn("Code")], font, Brushes.Black,
                            fL + fH / 4, a_rect.Top + fH / 4 + iiii * fH);

                        a_Graphics.DrawString(row[table.indexOfColumn(a_language.language)], font, Brushes.Black,
                            fL + fH / 4 + fH * 4, a_rect.Top + fH / 4 + iiii * fH);
                    }

                    // If the inner loop ran out of rows, ii exceeds iRow, so drawing stops without
                    // framing empty columns. After an overflow break, iRow equals ii and the next
                    // column continues.
                    if (iRow < ii)
                        break;

                    fL += a_rect.Width / (float)iColumnCount;
                }

                pen.Dispose();
                font.Dispose();
            }
            catch (Exception ex)
            {
                // Failures such as a missing file, table or column are shown as red exception
                // text, and false is returned.
                System.Drawing.Font font = new Font("Arial", 8.0F);
                a_Graphics.DrawString(ex.ToString(), font, Brushes.Red, new PointF(0, 0));
                font.Dispose();
                return false;
            }
            return true;
        }
    }
}
