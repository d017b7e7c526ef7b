/*
 * The grid is drawn entirely in OnPaint, from the table's column names and items. The scroll bar's
 * Value is the index of the first data row on screen. rowAt and columnAt turn mouse pixels into
 * row and column indices for the mouse handlers. updatedDataTable keeps the scroll range and the
 * stored selection within the current row count. The selection holds row positions rather than row
 * objects, so it stays on the same positions after a sort.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IXRIRIO.TurboDataSet;

namespace IXRIRIO.MyGridControl {
// A grid that shows a CTurboDataTable: a header with the column names, one line per row in
// alternating colours, a select column on the left. A click selects a row (with Ctrl, several if
// MultiSelect), a click on a header sorts by that column if AllowSorting. The owner changes the
// table and calls updatedDataTable to show the change.
public class CMyGridControl : Control {
	public enum TNewLineCopyMode {
		ADD_TO_BIG_CELL
	};

	private CTurboDataTable m_dataTable;
	/// <summary>
	/// Columns beyond the end of this array are drawn with DefaultColumnWidth.
	/// </summary>
	private int[] m_nColumnWidths = new int[0];
	private int m_nRowHeight = 20;
	private List<int> m_selectedRows = new List<int>();
	private VScrollBar m_ctrlScrollBar = new VScrollBar();
	private ToolTip m_ctrlToolTip = new ToolTip();
	/// <summary>
	/// This is the tooltip text that was set last. Comparing against it avoids calling SetToolTip
	/// on every mouse move.
	/// </summary>
	private string m_strToolTip = "";

	public bool AllowAddRow;
	public bool AllowDeleteRow;
	public bool AllowDragAndDrop;
	public bool AllowSorting;
	public bool keepSelection;
	public bool MultiSelect;
	public bool showLongerText;
	public bool ShowRowNumber;
	public bool textScrollbar;
	public int ReadOnlyColumns;
	public TNewLineCopyMode copyLine;
	public Color BackColor1 = Color.White;
	public Color BackColor2 = Color.White;
	public Color SelectedRowColor = SystemColors.Highlight;
	public int DefaultColumnWidth = 60;
	public int LeftSelectColumnWidth = 30;

	public CMyGridControl() {
		// UserPaint with OptimizedDoubleBuffer means every pixel comes from OnPaint without
		// flicker, and ResizeRedraw repaints after each resize.
		SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
		m_ctrlScrollBar.Dock = DockStyle.Right;
		// Every scroll change moves the first visible row, so the whole grid is repainted.
		m_ctrlScrollBar.ValueChanged += delegate { Invalidate(); };
		Controls.Add(m_ctrlScrollBar);
	}

	public CTurboDataTable dataTable {
		get { return m_dataTable; }
		// A new table counts as new columns, so the selection is cleared unless keepSelection is
		// set.
		set { m_dataTable = value; updatedDataTable(true); }
	}

	public int[] columnWidths {
		get { return m_nColumnWidths; }
		// A null value becomes an empty array, so columnWidth needs no null check.
		set { m_nColumnWidths = value ?? new int[0]; Invalidate(); }
	}

	public int RowHeight {
		get { return m_nRowHeight; }
		// The minimum of 1 keeps the divisions in updatedDataTable and rowAt from dividing by
		// zero.
		set { m_nRowHeight = Math.Max(1, value); updatedDataTable(false); }
	}

	public int SelectedRow {
		// This is -1 when nothing is selected. With several rows selected, it is the earliest
		// entry still in the list.
		get { return m_selectedRows.Count > 0 ? m_selectedRows[0] : -1; }
		set { m_selectedRows.Clear(); if(value >= 0) m_selectedRows.Add(value); Invalidate(); }
	}

	// The table's rows (or, with a_bNewColumns, also its columns) changed: fit the scroll range and repaint.
	public void updatedDataTable(bool a_bNewColumns) {
		int nRows = m_dataTable == null ? 0 : m_dataTable.getRowCount();
		if(a_bNewColumns && !keepSelection)
			m_selectedRows.Clear();
		// If the table shrank, selected indices past its end are dropped.
		m_selectedRows.RemoveAll(delegate(int r) { return r >= nRows; });
		// This is the number of whole data rows below the header. For example, a height of 205
		// with a row height of 20 gives (205-20)/20 = 9. It is at least 1.
		int nVisible = Math.Max(1, (ClientSize.Height - m_nRowHeight) / m_nRowHeight);
		// With Maximum = nRows-1 and LargeChange = nVisible, the scroll bar lets the user reach
		// Value = nRows-nVisible at most. For 50 rows and 9 visible that is 41, which shows rows
		// 41 to 49.
		m_ctrlScrollBar.Maximum = Math.Max(0, nRows - 1);
		m_ctrlScrollBar.LargeChange = nVisible;
		// The current value is pulled back to that highest start, so a shrunken table or a taller
		// window does not leave the view past the last row.
		m_ctrlScrollBar.Value = Math.Min(m_ctrlScrollBar.Value, Math.Max(0, nRows - nVisible));
		Invalidate();
	}

	private int columnWidth(int a_nColumn) {
		return a_nColumn < m_nColumnWidths.Length ? m_nColumnWidths[a_nColumn] : DefaultColumnWidth;
	}

	// the column at x, or -1 in the select column, or -2 right of the last column
	private int columnAt(int a_nX) {
		// The column borders are summed from the left. With a select column of 30 and widths of
		// 60, x = 95 falls in column 1 because 30+60 = 90 is not greater than 95.
		int x = LeftSelectColumnWidth;
		if(a_nX < x)
			return -1;
		for(int c = 0; m_dataTable != null && c < m_dataTable.getColumnCount(); c++) {
			x += columnWidth(c);
			if(a_nX < x)
				return c;
		}
		return -2;
	}

	// the row at y, or -1 on the header
	private int rowAt(int a_nY) {
		// For example, a row height of 20, a scroll value of 10 and y = 45 give 45/20 - 1 + 10 =
		// 11. The result can be past the last row, so callers check it against getRowCount.
		return a_nY < m_nRowHeight ? -1 : (a_nY / m_nRowHeight) - 1 + m_ctrlScrollBar.Value;
	}

	protected override void OnResize(EventArgs e) {
		base.OnResize(e);
		updatedDataTable(false);
	}

	protected override void OnMouseWheel(MouseEventArgs e) {
		base.OnMouseWheel(e);
		// Math.Sign makes each wheel event move exactly 3 rows whatever the delta's size. A
		// positive delta moves toward the top.
		int nValue = m_ctrlScrollBar.Value - Math.Sign(e.Delta) * 3;
		// The value is clamped to the same highest start that updatedDataTable allows, Maximum -
		// LargeChange + 1.
		m_ctrlScrollBar.Value = Math.Max(m_ctrlScrollBar.Minimum, Math.Min(nValue, Math.Max(0, m_ctrlScrollBar.Maximum - m_ctrlScrollBar.LargeChange + 1)));
	}

	protected override void OnMouseDown(MouseEventArgs e) {
		base.OnMouseDown(e);
		// Taking the focus on a click lets the control receive the later mouse wheel events.
		Focus();
		if(m_dataTable == null)
			return;
		int nRow = rowAt(e.Y);
		if(nRow < 0) {
			int nColumn = columnAt(e.X);
			if(AllowSorting && nColumn >= 0) {
				m_dataTable.sort(nColumn);
				// The selection indices are kept as they are, so after the sort they mark the rows
				// now at those positions.
				updatedDataTable(false);
			}
			return;
		}
		// Clicks below the last row change nothing.
		if(nRow >= m_dataTable.getRowCount())
			return;
		if(MultiSelect && (ModifierKeys & Keys.Control) == Keys.Control) {
			// Remove returns false when the row was not selected, so a Ctrl click toggles that
			// row.
			if(!m_selectedRows.Remove(nRow))
				m_selectedRows.Add(nRow);
		} else {
			m_selectedRows.Clear();
			m_selectedRows.Add(nRow);
		}
		Invalidate();
	}

	protected override void OnMouseMove(MouseEventArgs e) {
		base.OnMouseMove(e);
		string strTip = "";
		int nRow = rowAt(e.Y);
		int nColumn = columnAt(e.X);
		// A negative nRow means the header and passes the row check, so header names also get a
		// tooltip.
		if(showLongerText && m_dataTable != null && nColumn >= 0 && nRow < m_dataTable.getRowCount()) {
			string strText = nRow < 0 ? m_dataTable.getColumnName(nColumn) : m_dataTable.getItem(nColumn, nRow);
			// The tooltip appears only when the text is wider than its column, which is when the
			// drawn text is cut off with an ellipsis.
			if(TextRenderer.MeasureText(strText, Font).Width > columnWidth(nColumn))
				strTip = strText;
		}
		if(strTip != m_strToolTip) {
			m_strToolTip = strTip;
			m_ctrlToolTip.SetToolTip(this, strTip);
		}
	}

	protected override void OnPaint(PaintEventArgs e) {
		Graphics g = e.Graphics;
		g.Clear(BackColor);
		if(m_dataTable == null)
			return;
		int nColumns = m_dataTable.getColumnCount();
		int nRows = m_dataTable.getRowCount();
		// The scroll bar is docked on the right, so its width is not used for cells.
		int nWidth = ClientSize.Width - m_ctrlScrollBar.Width;
		TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine;

		for(int line = 0; line * m_nRowHeight < ClientSize.Height; line++) {
			int nRow = line - 1 + m_ctrlScrollBar.Value;
			// The header line is always drawn, even for an empty table.
			if(line > 0 && nRow >= nRows)
				break;
			int y = line * m_nRowHeight;
			Rectangle rSelect = new Rectangle(0, y, LeftSelectColumnWidth, m_nRowHeight);
			g.FillRectangle(SystemBrushes.Control, rSelect);
			ControlPaint.DrawBorder3D(g, rSelect, Border3DStyle.RaisedInner);
			if(line > 0 && ShowRowNumber)
				TextRenderer.DrawText(g, (nRow + 1).ToString(), Font, rSelect, ForeColor, flags);

			int x = LeftSelectColumnWidth;
			// Columns that would start beyond the visible width are not drawn.
			for(int c = 0; c < nColumns && x < nWidth; c++) {
				Rectangle rCell = new Rectangle(x, y, columnWidth(c), m_nRowHeight);
				if(line == 0) {
					g.FillRectangle(SystemBrushes.Control, rCell);
					ControlPaint.DrawBorder3D(g, rCell, Border3DStyle.RaisedInner);
					TextRenderer.DrawText(g, m_dataTable.getColumnName(c), Font, rCell, ForeColor, flags);
				} else {
					// Selection colour wins. Otherwise the colour alternates by the absolute row
					// index, so each row keeps its colour while scrolling.
					Color back = m_selectedRows.Contains(nRow) ? SelectedRowColor : (nRow % 2 == 0 ? BackColor1 : BackColor2);
					using(SolidBrush brush = new SolidBrush(back))
						g.FillRectangle(brush, rCell);
					// The width and height are reduced by 1 so the grid line stays inside the cell
					// and is not painted over by the next cell.
					g.DrawRectangle(SystemPens.ControlLight, rCell.X, rCell.Y, rCell.Width - 1, rCell.Height - 1);
					TextRenderer.DrawText(g, m_dataTable.getItem(c, nRow), Font, rCell, ForeColor, flags);
				}
				x += rCell.Width;
			}
		}
	}
};
};
