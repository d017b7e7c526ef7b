/*
 * The chart control of the TemperatureViewer charts, as the SIF views (046 data logger, 061 line,
 * XY and histogram views) and the native trend view (065, through a GCHandle) use it. The caller
 * fills layoutManager (axes, graphs with their points, grids, legend, comment) and calls
 * calculateLayout and invalidateNow; the control lays out and paints through CLayoutManager, and
 * print does the same into any Graphics. Around the chart: a scroll bar for the X range and a
 * function bar (layoutManager.functionControl) with the unlock-Y button (Y zoom, only where
 * unlockYAvailable) and the value-table button (only where valueTableAvailable), which switches
 * between the chart and a table of the points (valuesModeChanged). Mouse: left drag zooms to the
 * dragged range (X, and Y too while unlocked), right click zooms out around the point, a click sets
 * or removes a vertical X line (enableXLines), a click on a legend button (enableLegendButtons)
 * opens the series-properties dialog. Texts: CalvoTo_Languages.xml.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using IXRIRIO.CalvoTo.Properties;
using IXRIRIO.ResourceManager;
using IXRIRIO.TurboDataSet;

namespace IXRIRIO.CalvoTo
{
    /// <summary>
    /// Chart control: paints the chart of its CLayoutManager
    /// </summary>
    public class CIGfTVControl : UserControl
    {
        // Auflösung des Scroll-Bars
        private const int SCROLL_STEPS = 1000;

        // Layout und Inhalt der Grafik
        private CLayoutManager m_layoutManager = new CLayoutManager();

        // Sprach-Ressourcen (auch für den Eigenschaften-Dialog)
        private CLanguageResourceManager m_rm;

        // Funktions-Leiste, Scroll-Bar, Wertetabelle
        private ToolStrip m_ctrlToolStrip;
        /// <summary>
        /// Tool strip button that switches the Y zoom between locked and unlocked; shown only while
        /// unlockYAvailable is set.
        /// </summary>
        private ToolStripButton m_ctrlUnlockYButton;
        /// <summary>
        /// Tool strip button that switches between chart and value table; shown only while
        /// valueTableAvailable is set.
        /// </summary>
        private ToolStripButton m_ctrlValueTableButton;
        /// <summary>
        /// Scroll bar over the absolute X range, in SCROLL_STEPS units; its thumb width is the
        /// share of the current X window.
        /// </summary>
        private HScrollBar m_ctrlScrollBarX;
        /// <summary>
        /// Read-only grid that covers the chart while values mode is on.
        /// </summary>
        private DataGridView m_ctrlValueTableGrid;

        private bool m_bValueTableAvailable;
        private bool m_bUnlockYAvailable;
        /// <summary>
        /// Only decides whether a click adds or removes a line; lines already in m_XLines are still
        /// painted when this is false.
        /// </summary>
        private bool m_bEnableXLines = true;
        /// <summary>
        /// While true, zooming in and out also changes every Y axis, not just X.
        /// </summary>
        private bool m_bUnlockY;
        /// <summary>
        /// True while the value table is shown; painting and mouse handling of the chart are
        /// skipped then.
        /// </summary>
        private bool m_bValuesMode;
        /// <summary>
        /// Passed to the layout manager's paint; true only while the scroll bar thumb is being
        /// dragged.
        /// </summary>
        private bool m_bPreview;

        // senkrechte Linien an diesen X-Werten
        private List<double> m_XLines = new List<double>();

        // Wertetabelle im Werte-Modus
        private CTurboDataTable m_dataTable;

        // Zoom-Rechteck mit der Maus
        private bool m_bZooming;
        /// <summary>
        /// Zoom drag start and current end, in client coordinates; only meaningful while m_bZooming
        /// is true.
        /// </summary>
        private Point m_zoomStart;
        private Point m_zoomEnd;

        /// <summary>
        /// Wird gefeuert, wenn zwischen Grafik und Wertetabelle umgeschaltet wurde
        /// </summary>
        public event EventHandler valuesModeChanged;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public CIGfTVControl()
        {
            // Double buffering with all painting in OnPaint avoids flicker; ResizeRedraw repaints
            // the whole control after a size change.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);

            // Fonts scale from the control font: with a 10 pt font, small is 8 pt and large is 15
            // pt bold.
            m_layoutManager.smallFont = new Font(Font.FontFamily, Font.Size * 0.8f);
            m_layoutManager.normalFont = Font;
            m_layoutManager.largeFont = new Font(Font.FontFamily, Font.Size * 1.5f, FontStyle.Bold);

            m_rm = new CLanguageResourceManager("CalvoTo_Languages.xml");

            m_ctrlScrollBarX = new HScrollBar();
            // With Maximum 999 the scroll bar can reach at most SCROLL_STEPS - LargeChange, the
            // same limit updateScrollBar clamps Value to.
            m_ctrlScrollBarX.Maximum = SCROLL_STEPS - 1;
            m_ctrlScrollBarX.Scroll += new ScrollEventHandler(m_ctrlScrollBarX_Scroll);
            // The layout manager keeps this reference; print clears it and sets it back
            // afterwards.
            m_layoutManager.scrollBarX = m_ctrlScrollBarX;

            m_ctrlUnlockYButton = new ToolStripButton();
            m_ctrlUnlockYButton.Name = "m_ctrlUnlockYButton";
            // Text and tooltip start as the button name; initForm at the end of the constructor,
            // and again in setLanguage, applies the language texts.
            m_ctrlUnlockYButton.Text = m_ctrlUnlockYButton.ToolTipText = "m_ctrlUnlockYButton";
            m_ctrlUnlockYButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            m_ctrlUnlockYButton.Image = Resources._lock;
            m_ctrlUnlockYButton.Click += new EventHandler(m_ctrlUnlockYButton_Click);

            m_ctrlValueTableButton = new ToolStripButton();
            m_ctrlValueTableButton.Name = "m_ctrlValueTableButton";
            m_ctrlValueTableButton.Text = m_ctrlValueTableButton.ToolTipText = "m_ctrlValueTableButton";
            m_ctrlValueTableButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            m_ctrlValueTableButton.Image = Resources.export1;
            m_ctrlValueTableButton.Click += new EventHandler(m_ctrlValueTableButton_Click);

            m_ctrlToolStrip = new ToolStrip(m_ctrlUnlockYButton, m_ctrlValueTableButton);
            m_ctrlToolStrip.Name = "m_ctrlToolStrip";
            // Not docked: calculateLayout reads the strip's Top to stop the value grid above it.
            m_ctrlToolStrip.Dock = DockStyle.None;
            m_ctrlToolStrip.GripStyle = ToolStripGripStyle.Hidden;

            m_ctrlValueTableGrid = new DataGridView();
            m_ctrlValueTableGrid.ReadOnly = true;
            m_ctrlValueTableGrid.AllowUserToAddRows = false;
            m_ctrlValueTableGrid.RowHeadersVisible = false;
            m_ctrlValueTableGrid.Visible = false;

            // The grid is added first, which puts it on top of the z-order, so when visible it
            // covers the other child controls.
            Controls.Add(m_ctrlValueTableGrid);
            Controls.Add(m_ctrlScrollBarX);
            Controls.Add(m_ctrlToolStrip);
            // Both availability flags are still false here, so the strip starts hidden and the
            // layout manager gets no function control.
            updateFunctionControl();

            m_rm.initForm(m_ctrlToolStrip);
        }

        #region public properties
        /// <summary>
        /// Get layoutManager
        /// </summary>
        public CLayoutManager layoutManager
        {
            get { return m_layoutManager; }
        }
        /// <summary>
        /// Set/Get valueTableAvailable: Umschalten auf die Wertetabelle möglich
        /// </summary>
        public bool valueTableAvailable
        {
            get { return m_bValueTableAvailable; }
            set
            {
                m_bValueTableAvailable = value;
                // Turning the table off while it is shown first switches back to the chart, which
                // also raises valuesModeChanged.
                if (!value && m_bValuesMode)
                    setValuesMode(false);
                updateFunctionControl();
            }
        }
        /// <summary>
        /// Set/Get unlockYAvailable: Y-Zoom kann freigeschaltet werden
        /// </summary>
        public bool unlockYAvailable
        {
            get { return m_bUnlockYAvailable; }
            set
            {
                m_bUnlockYAvailable = value;
                // Removing the option also locks Y again, so zooming cannot keep changing Y axes
                // without a visible button.
                if (!value)
                    setUnlockY(false);
                updateFunctionControl();
            }
        }
        /// <summary>
        /// Set/Get enableXLines: X-Linien per Mausklick
        /// </summary>
        public bool enableXLines
        {
            get { return m_bEnableXLines; }
            set { m_bEnableXLines = value; }
        }
        /// <summary>
        /// Get XLines: X-Werte der senkrechten Linien
        /// </summary>
        public List<double> XLines
        {
            // The live list is returned: callers may add or remove values directly, and they
            // appear on the next paint.
            get { return m_XLines; }
        }
        #endregion

        //=============================================================================
        /// <summary>
        /// Sprache umschalten
        /// </summary>
        public void setLanguage(string a_strLanguage)
        {
            m_rm.setLanguage(a_strLanguage);
            // initForm is applied again so the buttons take the texts of the new language.
            m_rm.initForm(m_ctrlToolStrip);
        }
        //=============================================================================
        /// <summary>
        /// Layout für die Größe des Controls berechnen
        /// </summary>
        /// <param name="a_bUpdateTable">im Werte-Modus auch die Wertetabelle neu erzeugen</param>
        public void calculateLayout(bool a_bUpdateTable)
        {
            // Without an X axis and at least one Y axis, or with an empty client area (e.g. a
            // minimized window), the previous layout stays as it is.
            if (!axesSet() || ClientSize.Width <= 0 || ClientSize.Height <= 0)
                return;

            // A temporary Graphics of the control is used only for the layout calculation and
            // released right after.
            Graphics graphics = CreateGraphics();
            m_layoutManager.calculateLayout(graphics, ClientRectangle);
            graphics.Dispose();

            // The scroll bar must follow the layout, since the layout may have changed the current
            // or absolute X range.
            updateScrollBar();
            // The grid spans the full width and reaches down to the tool strip when there is one,
            // otherwise to the bottom.
            m_ctrlValueTableGrid.SetBounds(0, 0, ClientSize.Width,
                m_layoutManager.functionControl != null ? m_ctrlToolStrip.Top : ClientSize.Height);

            // The table is rebuilt only on request and only while shown, since generating it walks
            // every point of every graph.
            if (a_bUpdateTable && m_bValuesMode)
            {
                m_dataTable = generateDataTable();
                updatedDataTable();
            }
        }
        //=============================================================================
        /// <summary>
        /// Sofort neu zeichnen
        /// </summary>
        public void invalidateNow()
        {
            // Invalidate(true) includes the child controls, and Update paints at once instead of
            // waiting for the message queue.
            Invalidate(true);
            Update();
        }
        //=============================================================================
        /// <summary>
        /// Verschiebt den X-Bereich (und erweitert den absoluten Bereich), so dass a_fX sichtbar ist
        /// </summary>
        /// <param name="a_fX">X-Wert</param>
        /// <param name="a_bUpdateTable">wie bei calculateLayout</param>
        public void ensureVisibleX(double a_fX, bool a_bUpdateTable)
        {
            CXAxe xAxe = m_layoutManager.XAxe;
            // Only the upper end of the absolute range grows: with absoluteMin 0 and a_fX 120,
            // absoluteRange becomes 120; a value below absoluteMin is left to the clamping in
            // setAxeRange.
            if (a_fX > xAxe.absoluteMax)
                xAxe.absoluteRange = a_fX - xAxe.absoluteMin;

            // The window keeps its width: with current range 20 and a_fX 120 it becomes 100..120;
            // a value left of the window makes it start at a_fX.
            if (a_fX > xAxe.currentMax)
                setAxeRange(xAxe, a_fX - xAxe.currentRange, a_fX);
            else if (a_fX < xAxe.currentMin)
                setAxeRange(xAxe, a_fX, a_fX + xAxe.currentRange);

            calculateLayout(a_bUpdateTable);
        }
        //=============================================================================
        /// <summary>
        /// Malt die Grafik in a_rect von a_graphics (Drucken)
        /// </summary>
        public void print(Graphics a_graphics, Rectangle a_rect)
        {
            if (!axesSet())
                return;

            // die Steuerelemente gehören nicht aufs Papier
            m_layoutManager.functionControl = null;
            m_layoutManager.scrollBarX = null;

            m_layoutManager.calculateLayout(a_graphics, a_rect);
            // Printing always paints at full quality, never in preview mode, and paints the chart
            // even while values mode is on.
            m_layoutManager.paint(a_graphics, false);
            paintXLines(a_graphics);

            // Restoring the controls and recalculating for the client area is needed because the
            // print layout overwrote the screen layout.
            m_layoutManager.scrollBarX = m_ctrlScrollBarX;
            updateFunctionControl();
            calculateLayout(false);
        }
        //=============================================================================
        /// <summary>
        /// Erzeugt eine Tabelle der Punkte: Spalte X-Achse, dann eine Spalte je Graph; eine Zeile
        /// je X-Wert (aufsteigend), leer wo ein Graph dort keinen Punkt hat
        /// </summary>
        public CTurboDataTable generateDataTable()
        {
            CTurboDataTable table = new CTurboDataTable();
            CXAxe xAxe = m_layoutManager.XAxe;
            CGraph[] graphs = m_layoutManager.graphs;

            table.addColumn(xAxe.getNameString());
            foreach (CGraph graph in graphs)
                table.addColumn(graph.name.Replace('¶', ' '));

            // Keyed by X, so rows come out in ascending X and points of different graphs at
            // exactly the same X share a row: graph A at X 1 and 2 and graph B at X 2 and 3 give
            // rows 1 (A, empty), 2 (A, B), 3 (empty, B).
            SortedDictionary<double, string[]> rows = new SortedDictionary<double, string[]>();
            for (int nGraph = 0; nGraph < graphs.Length; nGraph++)
            {
                foreach (CGraphPoint point in graphs[nGraph].points)
                {
                    // Abstandhalter gehören nicht in die Tabelle
                    if (!point.bVisible)
                        continue;

                    string[] row;
                    if (!rows.TryGetValue(point.X, out row))
                    {
                        // A new row has one cell per graph plus the X cell; graph cells start
                        // empty so graphs without a point at this X show nothing.
                        row = new string[graphs.Length + 1];
                        for (int i = 1; i < row.Length; i++)
                            row[i] = "";
                        row[0] = xAxe.getPrintNumberString(point.X);
                        rows.Add(point.X, row);
                    }
                    // Each value is formatted by its own graph's Y axis; a second point of the
                    // same graph at the same X overwrites the first.
                    row[nGraph + 1] = graphs[nGraph].YAxe.getPrintNumberString(point.Y);
                }
            }

            foreach (string[] row in rows.Values)
                table.addRow(row);

            return table;
        }
        //=============================================================================
        /// <summary>
        /// Die angezeigte Wertetabelle; null, wenn nicht im Werte-Modus
        /// </summary>
        public CTurboDataTable getDataTable()
        {
            return m_dataTable;
        }
        //=============================================================================
        /// <summary>
        /// Die Wertetabelle wurde von außen geändert: Anzeige erneuern
        /// </summary>
        public void updatedDataTable()
        {
            // The grid is emptied first, so a null table leaves an empty grid.
            m_ctrlValueTableGrid.Rows.Clear();
            m_ctrlValueTableGrid.Columns.Clear();
            if (m_dataTable == null)
                return;

            for (int nColumn = 0; nColumn < m_dataTable.getColumnCount(); nColumn++)
                m_ctrlValueTableGrid.Columns.Add("c" + nColumn, m_dataTable.getColumnName(nColumn));
            for (int nRow = 0; nRow < m_dataTable.getRowCount(); nRow++)
                m_ctrlValueTableGrid.Rows.Add(m_dataTable.getRow(nRow));
        }

        //=============================================================================
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Resizing changes the client area, so the layout is recalculated before the repaint
            // that ResizeRedraw triggers.
            calculateLayout(false);
        }
        //=============================================================================
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // In values mode the grid covers the chart, so nothing is painted underneath it.
            if (m_bValuesMode || !axesSet())
                return;

            // neue Achsen ohne Layout
            bool bScaled = m_layoutManager.XAxe.scales != null;
            foreach (CYAxe yAxe in m_layoutManager.YAxes)
                bScaled &= yAxe.scales != null;
            if (!bScaled)
                calculateLayout(false);

            m_layoutManager.paint(e.Graphics, m_bPreview);
            paintXLines(e.Graphics);

            if (m_bZooming)
            {
                // The zoom rectangle from the current drag is drawn dashed over the chart.
                Pen pen = new Pen(SystemColors.ControlText);
                pen.DashStyle = DashStyle.Dash;
                e.Graphics.DrawRectangle(pen, zoomRect());
                pen.Dispose();
            }
        }
        //=============================================================================
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (m_bValuesMode || !axesSet())
                return;

            // Legend buttons take precedence over the graph area: a left press on a legend item
            // only marks it pressed and redraws it; the dialog opens on mouse up.
            int nLegend = legendItemAt(e.Location);
            if (e.Button == MouseButtons.Left && nLegend >= 0 && m_layoutManager.enableLegendButtons)
            {
                m_layoutManager.pressedLegendNr = nLegend;
                calculateLayout(false);
                invalidateNow();
            }
            else if (CLayoutManager.rectangleContains(m_layoutManager.graphRect, e.Location))
            {
                // A left press starts a zoom drag with an empty rectangle; a right press zooms out
                // at once; other buttons do nothing.
                if (e.Button == MouseButtons.Left)
                {
                    m_bZooming = true;
                    m_zoomStart = m_zoomEnd = e.Location;
                }
                else if (e.Button == MouseButtons.Right)
                {
                    zoomOut(e.Location);
                }
            }
        }
        //=============================================================================
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_bZooming)
            {
                m_zoomEnd = e.Location;
                // Invalidate without Update is enough here; OnPaint draws the rectangle on the
                // next paint.
                Invalidate();
            }
        }
        //=============================================================================
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            int nPressed = m_layoutManager.pressedLegendNr;
            // The pressed state is cleared and redrawn first; the dialog only opens if the button
            // is released over the same legend item, so dragging off it cancels.
            if (nPressed >= 0)
            {
                m_layoutManager.pressedLegendNr = -1;
                calculateLayout(false);
                invalidateNow();
                if (legendItemAt(e.Location) == nPressed)
                    showGraphProperties(nPressed);
            }

            if (m_bZooming)
            {
                m_bZooming = false;
                m_zoomEnd = e.Location;
                // Only the horizontal distance counts: moving from X 100 to 110 zooms, to 102
                // counts as a click, even if Y moved further.
                if (Math.Abs(m_zoomEnd.X - m_zoomStart.X) > 3)
                    zoomIn();
                else if (m_bEnableXLines)
                    toggleXLine(m_zoomStart.X);
                // Repainting also removes the dashed rectangle left from the drag.
                invalidateNow();
            }
        }

        //=============================================================================
        private bool axesSet()
        {
            // Every chart operation needs the X axis and at least one Y axis; callers check this
            // before touching either.
            return m_layoutManager.XAxe != null && m_layoutManager.YAxes != null && m_layoutManager.YAxes.Length > 0;
        }
        //=============================================================================
        // Die Funktions-Leiste nur, wenn sie einen Knopf hat
        private void updateFunctionControl()
        {
            m_ctrlUnlockYButton.Visible = m_bUnlockYAvailable;
            m_ctrlValueTableButton.Visible = m_bValueTableAvailable;
            bool bVisible = m_bUnlockYAvailable || m_bValueTableAvailable;
            m_ctrlToolStrip.Visible = bVisible;
            m_layoutManager.functionControl = bVisible ? m_ctrlToolStrip : null;
        }
        //=============================================================================
        private void updateScrollBar()
        {
            CXAxe xAxe = m_layoutManager.XAxe;
            // Example: absoluteRange 100, currentRange 25, currentMin 50 above absoluteMin give
            // LargeChange 250, SmallChange 25 and Value 500; when the window covers the whole
            // range, nLarge reaches 1000 and the bar is disabled.
            int nLarge = (int)Math.Round(SCROLL_STEPS * xAxe.currentRange / xAxe.absoluteRange);
            m_ctrlScrollBarX.Enabled = nLarge < SCROLL_STEPS;
            // At least 1, so a very small window (nLarge 0) still leaves a usable thumb and step.
            m_ctrlScrollBarX.LargeChange = Math.Max(1, nLarge);
            m_ctrlScrollBarX.SmallChange = Math.Max(1, nLarge / 10);
            int nValue = (int)Math.Round(SCROLL_STEPS * (xAxe.currentMin - xAxe.absoluteMin) / xAxe.absoluteRange);
            // Value is clamped to 0..SCROLL_STEPS - LargeChange, the range the scroll bar itself
            // can reach.
            m_ctrlScrollBarX.Value = Math.Max(0, Math.Min(nValue, SCROLL_STEPS - m_ctrlScrollBarX.LargeChange));
        }
        //=============================================================================
        private void m_ctrlScrollBarX_Scroll(object sender, ScrollEventArgs e)
        {
            CXAxe xAxe = m_layoutManager.XAxe;
            // Inverse of updateScrollBar: with absoluteMin 0, absoluteRange 100 and NewValue 500
            // the window starts at 50 and keeps its width.
            double fMin = xAxe.absoluteMin + e.NewValue * xAxe.absoluteRange / SCROLL_STEPS;
            setAxeRange(xAxe, fMin, fMin + xAxe.currentRange);
            // beim Ziehen schnell zeichnen
            m_bPreview = e.Type != ScrollEventType.EndScroll;
            calculateLayout(false);
            invalidateNow();
        }
        //=============================================================================
        private void m_ctrlUnlockYButton_Click(object sender, EventArgs e)
        {
            setUnlockY(!m_bUnlockY);
        }
        //=============================================================================
        private void setUnlockY(bool a_bUnlockY)
        {
            m_bUnlockY = a_bUnlockY;
            m_ctrlUnlockYButton.Checked = a_bUnlockY;
            // The checked state and the open or closed lock image show whether Y zoom is unlocked.
            m_ctrlUnlockYButton.Image = a_bUnlockY ? Resources.lock_open : Resources._lock;
        }
        //=============================================================================
        private void m_ctrlValueTableButton_Click(object sender, EventArgs e)
        {
            setValuesMode(!m_bValuesMode);
        }
        //=============================================================================
        private void setValuesMode(bool a_bValuesMode)
        {
            m_bValuesMode = a_bValuesMode;
            m_ctrlValueTableButton.Image = a_bValuesMode ? Resources.line_chart : Resources.export1;
            m_ctrlValueTableGrid.Visible = a_bValuesMode;
            m_ctrlScrollBarX.Visible = !a_bValuesMode;
            // The old table is dropped in both directions; calculateLayout(true) builds a new one
            // only when entering values mode and the axes are set, so getDataTable returns null on
            // the chart.
            m_dataTable = null;
            updatedDataTable();
            calculateLayout(true);
            invalidateNow();

            // Raised after the switch is complete, so handlers already see the new mode and table.
            if (valuesModeChanged != null)
                valuesModeChanged(this, EventArgs.Empty);
        }
        //=============================================================================
        /// <summary>
        /// Setzt den aktuellen Bereich einer Achse auf a_fFrom..a_fTo, mindestens minimumRange
        /// (um die Mitte), höchstens den absoluten Bereich, und schiebt ihn in den absoluten Bereich
        /// </summary>
        private static void setAxeRange(CAxe a_axe, double a_fFrom, double a_fTo)
        {
            // Order does not matter thanks to Abs. Example with minimumRange 5 and absolute
            // 0..100: 10..12 becomes 8.5..13.5 around 11; 95..105 keeps width 10 but shifts to
            // 90..100; -50..200 is capped to width 100 and starts at 0.
            double fRange = Math.Min(Math.Max(Math.Abs(a_fTo - a_fFrom), a_axe.minimumRange), a_axe.absoluteRange);
            double fMin = (a_fFrom + a_fTo - fRange) / 2.0;
            fMin = Math.Max(a_axe.absoluteMin, Math.Min(fMin, a_axe.absoluteMax - fRange));
            a_axe.currentRange = fRange;
            a_axe.currentMin = fMin;
        }
        //=============================================================================
        // das gezogene Rechteck, ohne Y-Zoom über die ganze Höhe
        private Rectangle zoomRect()
        {
            // Normalized so a drag in any direction gives a positive width and height.
            Rectangle rect = Rectangle.FromLTRB(Math.Min(m_zoomStart.X, m_zoomEnd.X), Math.Min(m_zoomStart.Y, m_zoomEnd.Y),
                Math.Max(m_zoomStart.X, m_zoomEnd.X), Math.Max(m_zoomStart.Y, m_zoomEnd.Y));
            if (!m_bUnlockY)
            {
                // With Y locked only X is zoomed, so the rectangle spans the full graph height.
                rect.Y = (int)m_layoutManager.graphRect.Top;
                rect.Height = (int)m_layoutManager.graphRect.Height;
            }
            return rect;
        }
        //=============================================================================
        private void zoomIn()
        {
            CXAxe xAxe = m_layoutManager.XAxe;
            // The dragged X span in screen pixels becomes the new X window through setAxeRange,
            // which also enforces minimumRange and the absolute limits.
            setAxeRange(xAxe, xAxe.convertScreenXToValueX(m_zoomStart.X), xAxe.convertScreenXToValueX(m_zoomEnd.X));
            if (m_bUnlockY)
                foreach (CYAxe yAxe in m_layoutManager.YAxes)
                    setAxeRange(yAxe, yAxe.convertScreenYToValueY(m_zoomStart.Y), yAxe.convertScreenYToValueY(m_zoomEnd.Y));
            calculateLayout(false);
        }
        //=============================================================================
        // doppelter Bereich um den Punkt
        private void zoomOut(Point a_point)
        {
            CXAxe xAxe = m_layoutManager.XAxe;
            double fX = xAxe.convertScreenXToValueX(a_point.X);
            // Double width centred on the clicked value, then clamped: current range 20 and a
            // click at 50 give 30..70.
            setAxeRange(xAxe, fX - xAxe.currentRange, fX + xAxe.currentRange);
            if (m_bUnlockY)
            {
                foreach (CYAxe yAxe in m_layoutManager.YAxes)
                {
                    double fY = yAxe.convertScreenYToValueY(a_point.Y);
                    setAxeRange(yAxe, fY - yAxe.currentRange, fY + yAxe.currentRange);
                }
            }
            calculateLayout(false);
            invalidateNow();
        }
        //=============================================================================
        // eine X-Linie an der Stelle setzen oder, wenn dort eine ist, entfernen
        private void toggleXLine(int a_nScreenX)
        {
            CXAxe xAxe = m_layoutManager.XAxe;
            // Only the first line within 3 pixels of the click is removed; if none is that close,
            // a new line is added at the clicked value.
            for (int i = 0; i < m_XLines.Count; i++)
            {
                if (Math.Abs(xAxe.convertValueXToScreenX(m_XLines[i]) - a_nScreenX) <= 3)
                {
                    m_XLines.RemoveAt(i);
                    return;
                }
            }
            m_XLines.Add(xAxe.convertScreenXToValueX(a_nScreenX));
        }
        //=============================================================================
        private void paintXLines(Graphics a_graphics)
        {
            CXAxe xAxe = m_layoutManager.XAxe;
            RectangleF graphRect = m_layoutManager.graphRect;
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            foreach (double fX in m_XLines)
            {
                // Lines outside the current X window are kept in the list but not drawn.
                if (fX < xAxe.currentMin || fX > xAxe.currentMax)
                    continue;
                float fScreenX = xAxe.convertValueXToScreenX(fX);
                a_graphics.DrawLine(SystemPens.Highlight, fScreenX, graphRect.Top, fScreenX, graphRect.Bottom);
                // The label shows the X value and starts half of dist1.X to the right of the line,
                // at the top of the graph area.
                a_graphics.DrawString(xAxe.getNumberString(fX, 1), m_layoutManager.normalFont, SystemBrushes.Highlight,
                    fScreenX + m_layoutManager.dist1.X / 2, graphRect.Top, sf);
            }
            sf.Dispose();
        }
        //=============================================================================
        private int legendItemAt(Point a_point)
        {
            // Returns the index of the first legend item containing the point, or -1 if none does.
            CLegendItem[] legendItems = m_layoutManager.legendItems;
            for (int i = 0; i < legendItems.Length; i++)
                if (CLayoutManager.rectangleContains(legendItems[i].rect, a_point))
                    return i;
            return -1;
        }
        //=============================================================================
        /// <summary>
        /// Eigenschaften-Dialog des Graphen; mit OK wird der Graph so gezeichnet
        /// </summary>
        private void showGraphProperties(int a_nGraph)
        {
            CGraph graph = m_layoutManager.graphs[a_nGraph];
            CLineGraph lineGraph = graph as CLineGraph;
            // Only line graphs have dash style, point style and tension; other graphs give the
            // dialog Solid, None and 0.
            CGraphPropertiesDlg dlg = new CGraphPropertiesDlg(m_rm, graph.name.Replace('¶', ' '), graph.color, graph.visible,
                lineGraph != null ? lineGraph.dashStyle : TDashStyle.Solid,
                lineGraph != null ? lineGraph.drawPointStyle : TDrawPointStyles.None,
                lineGraph != null ? lineGraph.tension : 0.0f);

            // Only OK applies the dialog values; on cancel the graph is unchanged; the dialog is
            // disposed in both cases.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                graph.color = dlg.color;
                graph.visible = dlg.graphVisible;
                if (lineGraph != null)
                {
                    lineGraph.dashStyle = dlg.dashStyle;
                    lineGraph.drawPointStyle = dlg.drawPointStyle;
                    lineGraph.tension = dlg.tension;
                }
                calculateLayout(false);
                invalidateNow();
            }
            dlg.Dispose();
        }
    }
}
