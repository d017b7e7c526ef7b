/*
 * Edits a characteristic curve (X/Y points) shown in a CGraphView. The points are listed; the
 * selected one is changed with two up-down fields that step by deltaX/deltaY and stay between the
 * neighbouring points (X always, Y when the graph is increasing or decreasing) and inside the axes.
 * Points are added after the selected one up to maxPoints and removed down to minPoints. The axes'
 * ranges are edited where editRanges allows it, and the file name in its text box. Callers set the
 * properties before showing the dialog and read graphData, fileName and the axes after OK.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using IXRIRIO.Drawing;

namespace IXRIRIO.CommonTools2
{
	/// <summary>
	/// The constructor wires the axes, the presentation and the view around the one point
	/// collection in m_GraphData, so an edit made in the list is what the panel paints and what
	/// graphData returns after OK.
	/// </summary>
	public class CEditLineDlg : System.Windows.Forms.Form
	{
		private CMyPanel m_ctrlGraphPanel;
		private ListBox m_ctrlPointListBox;
		private Label m_ctrlXLabel;
		private Label m_ctrlYLabel;
		private NumericUpDown m_ctrlXNumericUpDown;
		private NumericUpDown m_ctrlYNumericUpDown;
		private Button m_ctrlAddButton;
		private Button m_ctrlRemoveButton;
		private Label m_ctrlXRangeLabel;
		private Label m_ctrlYRangeLabel;
		private NumericUpDown m_ctrlMinXNumericUpDown;
		private NumericUpDown m_ctrlMaxXNumericUpDown;
		private NumericUpDown m_ctrlMinYNumericUpDown;
		private NumericUpDown m_ctrlMaxYNumericUpDown;
		private Label m_ctrlFileNameLabel;
		private TextBox m_ctrlFileNameTextBox;
		private Button m_ctrlOKButton;
		private Button m_ctrlCancelButton;

		private CAxe m_XAxe;
		private CAxe m_YAxe;
		/// <summary>
		/// This collection is shared with m_Graph and, through it, with m_GraphView, so each change
		/// made here appears on the next Paint of the panel.
		/// </summary>
		private CGraphPointCollection m_GraphData = new CGraphPointCollection();
		private CGraphPresentation m_Graph;
		private CGraphView m_GraphView;
		/// <summary>
		/// The default is 0, so unless a caller sets minPoints, Remove stays enabled down to the
		/// last point.
		/// </summary>
		private int m_nMinPoints;
		/// <summary>
		/// The default is int.MaxValue, so Add stays enabled unless a caller sets maxPoints.
		/// </summary>
		private int m_nMaxPoints = int.MaxValue;
		/// <summary>
		/// A zero or negative delta falls back to a step of 1, both in the fields and when Add
		/// steps past the last point; decimalsOf(0) gives 0 decimal places.
		/// </summary>
		private double m_fDeltaX;
		private double m_fDeltaY;
		private TEditRanges m_EditRanges = TEditRanges.None;
		/// <summary>Set while the fields are filled from the data, so their change events write nothing back.</summary>
		private bool m_bLoading;

		/// <summary>
		/// The view must exist before InitializeComponent because the panel's Paint handler draws
		/// it.
		/// </summary>
		public CEditLineDlg(double a_fMinX, double a_fMaxX, double a_fMinY, double a_fMaxY, string a_strFileName)
		{
			m_XAxe = new CAxe(a_fMinX, a_fMaxX);
			m_YAxe = new CAxe(a_fMinY, a_fMaxY);
			m_Graph = new CGraphPresentation(m_GraphData, m_XAxe, m_YAxe,
				TGraphPresentationFlags.ShowAxis | TGraphPresentationFlags.ShowGridX | TGraphPresentationFlags.ShowGridY | TGraphPresentationFlags.ShowPoints,
				Color.Blue, "");
			m_GraphView = new CGraphView(m_Graph);

			InitializeComponent();
			CStaticLanguage.rm.initForm(this);

			// The file name is written last because place gave the text box its control name as
			// its Text.
			m_ctrlFileNameTextBox.Text = a_strFileName;
		}

		public CGraphView graphView { get { return m_GraphView; } }
		public CGraphPresentation graph { get { return m_Graph; } }
		public CAxe xAxe { get { return m_XAxe; } }
		public CAxe yAxe { get { return m_YAxe; } }
		public CGraphPointCollection graphData { get { return m_GraphData; } }
		public int minPoints { get { return m_nMinPoints; } set { m_nMinPoints = value; } }
		public int maxPoints { get { return m_nMaxPoints; } set { m_nMaxPoints = value; } }
		public double deltaX { get { return m_fDeltaX; } set { m_fDeltaX = value; } }
		public double deltaY { get { return m_fDeltaY; } set { m_fDeltaY = value; } }
		internal TEditRanges editRanges { get { return m_EditRanges; } set { m_EditRanges = value; } }
		/// <summary>
		/// The text box is read live, so this returns whatever the user typed by the time the
		/// dialog closes.
		/// </summary>
		public string fileName { get { return m_ctrlFileNameTextBox.Text; } }

		private void InitializeComponent()
		{
			m_ctrlGraphPanel = new CMyPanel();
			m_ctrlPointListBox = new ListBox();
			m_ctrlXLabel = new Label();
			m_ctrlYLabel = new Label();
			m_ctrlXNumericUpDown = new NumericUpDown();
			m_ctrlYNumericUpDown = new NumericUpDown();
			m_ctrlAddButton = new Button();
			m_ctrlRemoveButton = new Button();
			m_ctrlXRangeLabel = new Label();
			m_ctrlYRangeLabel = new Label();
			m_ctrlMinXNumericUpDown = new NumericUpDown();
			m_ctrlMaxXNumericUpDown = new NumericUpDown();
			m_ctrlMinYNumericUpDown = new NumericUpDown();
			m_ctrlMaxYNumericUpDown = new NumericUpDown();
			m_ctrlFileNameLabel = new Label();
			m_ctrlFileNameTextBox = new TextBox();
			m_ctrlOKButton = new Button();
			m_ctrlCancelButton = new Button();
			this.SuspendLayout();

			place(m_ctrlGraphPanel, "m_ctrlGraphPanel", 8, 8, 360, 300);
			m_ctrlGraphPanel.Paint += new PaintEventHandler(m_ctrlGraphPanel_Paint);
			place(m_ctrlPointListBox, "m_ctrlPointListBox", 376, 8, 176, 120);
			m_ctrlPointListBox.SelectedIndexChanged += new EventHandler(m_ctrlPointListBox_SelectedIndexChanged);
			place(m_ctrlXLabel, "m_ctrlXLabel", 376, 136, 40, 20);
			place(m_ctrlXNumericUpDown, "m_ctrlXNumericUpDown", 416, 134, 136, 20);
			place(m_ctrlYLabel, "m_ctrlYLabel", 376, 162, 40, 20);
			place(m_ctrlYNumericUpDown, "m_ctrlYNumericUpDown", 416, 160, 136, 20);
			m_ctrlXNumericUpDown.ValueChanged += new EventHandler(m_ctrlPointNumericUpDown_ValueChanged);
			m_ctrlYNumericUpDown.ValueChanged += new EventHandler(m_ctrlPointNumericUpDown_ValueChanged);
			place(m_ctrlAddButton, "m_ctrlAddButton", 376, 188, 84, 24);
			m_ctrlAddButton.Click += new EventHandler(m_ctrlAddButton_Click);
			place(m_ctrlRemoveButton, "m_ctrlRemoveButton", 468, 188, 84, 24);
			m_ctrlRemoveButton.Click += new EventHandler(m_ctrlRemoveButton_Click);
			place(m_ctrlXRangeLabel, "m_ctrlXRangeLabel", 376, 220, 176, 16);
			place(m_ctrlMinXNumericUpDown, "m_ctrlMinXNumericUpDown", 376, 238, 84, 20);
			place(m_ctrlMaxXNumericUpDown, "m_ctrlMaxXNumericUpDown", 468, 238, 84, 20);
			place(m_ctrlYRangeLabel, "m_ctrlYRangeLabel", 376, 266, 176, 16);
			place(m_ctrlMinYNumericUpDown, "m_ctrlMinYNumericUpDown", 376, 284, 84, 20);
			place(m_ctrlMaxYNumericUpDown, "m_ctrlMaxYNumericUpDown", 468, 284, 84, 20);
			foreach (NumericUpDown range in new NumericUpDown[] { m_ctrlMinXNumericUpDown, m_ctrlMaxXNumericUpDown, m_ctrlMinYNumericUpDown, m_ctrlMaxYNumericUpDown })
			{
				range.Minimum = -1000000000;
				range.Maximum = 1000000000;
				range.ValueChanged += new EventHandler(m_ctrlRangeNumericUpDown_ValueChanged);
			}
			place(m_ctrlFileNameLabel, "m_ctrlFileNameLabel", 8, 320, 80, 20);
			place(m_ctrlFileNameTextBox, "m_ctrlFileNameTextBox", 88, 318, 280, 20);
			place(m_ctrlOKButton, "m_ctrlOKButton", 376, 316, 84, 24);
			m_ctrlOKButton.DialogResult = DialogResult.OK;
			place(m_ctrlCancelButton, "m_ctrlCancelButton", 468, 316, 84, 24);
			m_ctrlCancelButton.DialogResult = DialogResult.Cancel;

			this.AcceptButton = m_ctrlOKButton;
			this.CancelButton = m_ctrlCancelButton;
			this.ClientSize = new Size(560, 348);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "CEditLineDlg";
			this.Text = "CEditLineDlg";
			this.Load += new EventHandler(CEditLineDlg_Load);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Name and Text both receive the control name, so any caption has to be set after this
		/// call.
		/// </summary>
		private void place(Control a_Control, string a_strName, int a_nX, int a_nY, int a_nWidth, int a_nHeight)
		{
			a_Control.Name = a_strName;
			a_Control.Text = a_strName;
			a_Control.Location = new Point(a_nX, a_nY);
			a_Control.Size = new Size(a_nWidth, a_nHeight);
			this.Controls.Add(a_Control);
		}

		/// <summary>Decimal places that show one step, e.g. 0.25 gives 2.</summary>
		private static int decimalsOf(double a_fDelta)
		{
			// The format prints at most ten decimals, drops trailing zeros and always uses '.',
			// whatever the culture. For example, 0.25 gives "0.25" with the dot at 1, so the
			// result is 4-1-1 = 2; 5 gives "5", which has no dot, so the result is 0.
			string strDelta = a_fDelta.ToString("0.##########", CultureInfo.InvariantCulture);
			int nDot = strDelta.IndexOf('.');
			return nDot < 0 ? 0 : strDelta.Length - nDot - 1;
		}

		private static decimal clamp(double a_fValue, NumericUpDown a_Field)
		{
			// The value is cast to decimal and then bounded to the field's range, because
			// assigning a Value outside Minimum..Maximum makes NumericUpDown throw. For example, a
			// range of 0..10 turns 12.3 into 10.
			return Math.Max(a_Field.Minimum, Math.Min(a_Field.Maximum, (decimal)a_fValue));
		}

		private void CEditLineDlg_Load(object sender, EventArgs e)
		{
			// The flag stops the Value assignments in showRanges from firing the range handler,
			// which would write the fields back into the axes.
			m_bLoading = true;
			NumericUpDown[] xFields = { m_ctrlXNumericUpDown, m_ctrlMinXNumericUpDown, m_ctrlMaxXNumericUpDown };
			NumericUpDown[] yFields = { m_ctrlYNumericUpDown, m_ctrlMinYNumericUpDown, m_ctrlMaxYNumericUpDown };
			// Index 0 is the point field and indices 1 and 2 are the range fields of the same axe,
			// so all three step and round alike.
			for (int i = 0; i < 3; i++)
			{
				xFields[i].Increment = m_fDeltaX > 0 ? (decimal)m_fDeltaX : 1;
				xFields[i].DecimalPlaces = decimalsOf(m_fDeltaX);
				yFields[i].Increment = m_fDeltaY > 0 ? (decimal)m_fDeltaY : 1;
				yFields[i].DecimalPlaces = decimalsOf(m_fDeltaY);
			}
			// The ranges are shown only after Increment and DecimalPlaces are set, so the values
			// display with the step's precision.
			showRanges();
			m_ctrlMinXNumericUpDown.Enabled = (m_EditRanges & TEditRanges.EditMinX) == TEditRanges.EditMinX;
			m_ctrlMaxXNumericUpDown.Enabled = (m_EditRanges & TEditRanges.EditMaxX) == TEditRanges.EditMaxX;
			m_ctrlMinYNumericUpDown.Enabled = (m_EditRanges & TEditRanges.EditMinY) == TEditRanges.EditMinY;
			m_ctrlMaxYNumericUpDown.Enabled = (m_EditRanges & TEditRanges.EditMaxY) == TEditRanges.EditMaxY;
			m_bLoading = false;

			// This runs outside the guard. When points exist, selecting the first raises
			// SelectedIndexChanged and so calls loadPoint; with no points, fillList calls
			// loadPoint directly, which disables the fields.
			fillList(0);
		}

		private void fillList(int a_nSelected)
		{
			// Clearing the items drops the selection, so the selection is restored by index below.
			m_ctrlPointListBox.Items.Clear();
			foreach (CGraphPoint point in m_GraphData)
				m_ctrlPointListBox.Items.Add(point.ToString());
			// Setting SelectedIndex to a real item raises SelectedIndexChanged, which calls
			// loadPoint.
			if (a_nSelected < m_GraphData.Count)
				m_ctrlPointListBox.SelectedIndex = a_nSelected;
			else
				loadPoint();
			m_ctrlGraphPanel.Invalidate();
		}

		/// <summary>Puts the selected point into the fields, bounded by its neighbours and the axes.</summary>
		private void loadPoint()
		{
			// An index of -1 means no selection, so Remove and both fields are disabled; Add
			// depends only on the count.
			int nIndex = m_ctrlPointListBox.SelectedIndex;
			int nCount = m_GraphData.Count;
			m_ctrlAddButton.Enabled = nCount < m_nMaxPoints;
			m_ctrlRemoveButton.Enabled = nIndex >= 0 && nCount > m_nMinPoints;
			m_ctrlXNumericUpDown.Enabled = m_ctrlYNumericUpDown.Enabled = nIndex >= 0;
			if (nIndex < 0)
				return;

			// Y starts from the axe's range. On an increasing graph the previous point sets the
			// minimum and the next point sets the maximum; on a decreasing graph the two swap
			// roles. For example, neighbours at Y 2 and 5 limit an increasing graph to 2..5, and a
			// previous point at 5 with a next point at 2 also gives 2..5 on a decreasing graph.
			double fMinY = m_YAxe.realMin, fMaxY = m_YAxe.realMax;
			if (nIndex > 0 && m_Graph.increasing) fMinY = m_GraphData[nIndex - 1].Y;
			if (nIndex > 0 && m_Graph.decreasing) fMaxY = m_GraphData[nIndex - 1].Y;
			if (nIndex < nCount - 1 && m_Graph.increasing) fMaxY = m_GraphData[nIndex + 1].Y;
			if (nIndex < nCount - 1 && m_Graph.decreasing) fMinY = m_GraphData[nIndex + 1].Y;

			// Changing Minimum or Maximum can move Value and raise ValueChanged, and the flag
			// keeps those intermediate values out of the point.
			m_bLoading = true;
			m_ctrlXNumericUpDown.Minimum = (decimal)(nIndex > 0 ? m_GraphData[nIndex - 1].X : m_XAxe.realMin);
			m_ctrlXNumericUpDown.Maximum = (decimal)(nIndex < nCount - 1 ? m_GraphData[nIndex + 1].X : m_XAxe.realMax);
			m_ctrlYNumericUpDown.Minimum = (decimal)fMinY;
			m_ctrlYNumericUpDown.Maximum = (decimal)fMaxY;
			// Value is assigned after both limits and is clamped, because a stored point can lie
			// outside the axes after their range has changed.
			m_ctrlXNumericUpDown.Value = clamp(m_GraphData[nIndex].X, m_ctrlXNumericUpDown);
			m_ctrlYNumericUpDown.Value = clamp(m_GraphData[nIndex].Y, m_ctrlYNumericUpDown);
			m_bLoading = false;
		}

		private void m_ctrlPointListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			loadPoint();
		}

		private void m_ctrlPointNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			int nIndex = m_ctrlPointListBox.SelectedIndex;
			if (m_bLoading || nIndex < 0)
				return;
			// Both fields are read, so a change to either replaces the whole point. The list line
			// is rewritten in place rather than refilled, which keeps the selection.
			m_GraphData[nIndex] = new CGraphPoint((double)m_ctrlXNumericUpDown.Value, (double)m_ctrlYNumericUpDown.Value);
			m_ctrlPointListBox.Items[nIndex] = m_GraphData[nIndex].ToString();
			m_ctrlGraphPanel.Invalidate();
		}

		private void m_ctrlAddButton_Click(object sender, EventArgs e)
		{
			int nIndex = m_ctrlPointListBox.SelectedIndex;
			// This default is used for an empty collection: the axes' lower-left corner, inserted
			// at index 0 because nIndex stays -1.
			CGraphPoint point = new CGraphPoint(m_XAxe.realMin, m_YAxe.realMin);
			// With no selection, the new point goes after the last one.
			if (nIndex < 0 && m_GraphData.Count > 0)
				nIndex = m_GraphData.Count - 1;
			// For example, a selected point at (1,2) followed by (3,6) inserts (2,4).
			if (nIndex >= 0 && nIndex < m_GraphData.Count - 1)
			{
				// between the selected point and the next one
				point = new CGraphPoint((m_GraphData[nIndex].X + m_GraphData[nIndex + 1].X) / 2, (m_GraphData[nIndex].Y + m_GraphData[nIndex + 1].Y) / 2);
			}
			else if (nIndex >= 0)
			{
				// Past the last point, the new point steps right by deltaX (or by 1) and is held
				// at the axe's maximum. For example, a last X of 9.5 with step 1 and maximum 10
				// gives X = 10.
				point = new CGraphPoint(Math.Min(m_XAxe.realMax, m_GraphData[nIndex].X + (m_fDeltaX > 0 ? m_fDeltaX : 1)), m_GraphData[nIndex].Y);
			}
			m_GraphData.Insert(nIndex + 1, point);
			// Selecting the new point makes loadPoint give its fields the limits of its new
			// neighbours.
			fillList(nIndex + 1);
		}

		private void m_ctrlRemoveButton_Click(object sender, EventArgs e)
		{
			int nIndex = m_ctrlPointListBox.SelectedIndex;
			// loadPoint enables Remove only when a point is selected and the count is above
			// minPoints.
			m_GraphData.RemoveAt(nIndex);
			// The point that moved into the removed slot is selected, or the new last one. For
			// example, removing index 3 of 4 points selects index 2.
			fillList(Math.Min(nIndex, m_GraphData.Count - 1));
		}

		/// <summary>The axes' ranges into the range fields.</summary>
		private void showRanges()
		{
			// Clamping stops axe values beyond the ±1e9 field limits set in InitializeComponent
			// from throwing on assignment.
			m_ctrlMinXNumericUpDown.Value = clamp(m_XAxe.realMin, m_ctrlMinXNumericUpDown);
			m_ctrlMaxXNumericUpDown.Value = clamp(m_XAxe.realMax, m_ctrlMaxXNumericUpDown);
			m_ctrlMinYNumericUpDown.Value = clamp(m_YAxe.realMin, m_ctrlMinYNumericUpDown);
			m_ctrlMaxYNumericUpDown.Value = clamp(m_YAxe.realMax, m_ctrlMaxYNumericUpDown);
		}

		private void m_ctrlRangeNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			// Any of the four range fields triggers this, and both axes are updated from all four
			// fields each time.
			if (m_bLoading)
				return;
			// a range whose minimum is not below its maximum is refused: the fields go back to the axe
			if (m_ctrlMinXNumericUpDown.Value < m_ctrlMaxXNumericUpDown.Value)
				m_XAxe.setRealRange((double)m_ctrlMinXNumericUpDown.Value, (double)m_ctrlMaxXNumericUpDown.Value);
			if (m_ctrlMinYNumericUpDown.Value < m_ctrlMaxYNumericUpDown.Value)
				m_YAxe.setRealRange((double)m_ctrlMinYNumericUpDown.Value, (double)m_ctrlMaxYNumericUpDown.Value);
			// Rewriting the fields under the guard snaps a refused range back to the axe without
			// re-entering this handler.
			m_bLoading = true;
			showRanges();
			m_bLoading = false;
			// This recomputes the point fields' limits from the new ranges; the clamped value
			// shown is not written back, because m_bLoading is already false and loadPoint sets
			// the guard itself.
			loadPoint();
			m_ctrlGraphPanel.Invalidate();
		}

		private void m_ctrlGraphPanel_Paint(object sender, PaintEventArgs e)
		{
			// the panel paints opaquely: the view's background (or the control colour) fills it
			e.Graphics.FillRectangle(SystemBrushes.Control, m_ctrlGraphPanel.ClientRectangle);
			m_GraphView.draw(e.Graphics, m_ctrlGraphPanel.ClientRectangle);
		}
	}
}
