/*
 * Lets the user edit how one chart series is drawn and hands the choices back through five public
 * properties that read and write the controls directly, so the controls hold all the state and no
 * copy is kept in fields. The constructor builds the controls first and then pushes the initial
 * values in through those same properties. The caller reads the properties after the dialog
 * closes. OK and Cancel only set DialogResult, so nothing is reverted on Cancel and the caller
 * decides whether to use the values. Colour comes from a separate ColorChooserForm, and each style
 * radio button paints its own preview.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IXRIRIO;
using IXRIRIO.BaseResourceManager;
using IXRIRIO.ResourceManager;
using IXRIRIO.ColorChooser;

namespace IXRIRIO.CalvoTo
{
    /// <summary>
    /// Dialog for modifying graph properties
    /// </summary>	
    public class CGraphPropertiesDlg : System.Windows.Forms.Form
    {
        // language resource manager
        CLanguageResourceManager m_rm;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Colour swatch whose BackColor is the only place the chosen colour is kept; the color
        /// property and the constructor read and write it, and clicking it opens the colour picker.
        /// </summary>
        private System.Windows.Forms.Panel m_ctrlColorPanel;
        /// <summary>
        /// Clicking this label opens the colour picker, and the swatch click is routed through the
        /// same handler.
        /// </summary>
        private System.Windows.Forms.Label m_ctrlColorLabel;
        /// <summary>
        /// Has DialogResult OK and is the form's AcceptButton, so Enter or a click closes the
        /// dialog with OK.
        /// </summary>
        private System.Windows.Forms.Button m_ctrlOKButton;
        /// <summary>
        /// Has DialogResult Cancel and is the form's CancelButton, so Esc also closes with Cancel;
        /// the edited values stay in the controls either way.
        /// </summary>
        private System.Windows.Forms.Button m_ctrlCancelButton;
        /// <summary>
        /// Its Checked state is the graphVisible value.
        /// </summary>
        private System.Windows.Forms.CheckBox m_ctrlVisibleCheckBox;
        /// <summary>
        /// Holds the three dash radio buttons, so they form one mutually exclusive group apart from
        /// the marker buttons.
        /// </summary>
        private System.Windows.Forms.GroupBox m_ctrlLineStyleGroupBox;
        /// <summary>
        /// Holds the tension checkbox and its up-down.
        /// </summary>
        private System.Windows.Forms.GroupBox m_ctrlTensionGroupBox;
        /// <summary>
        /// Holds the five marker radio buttons as their own exclusive group.
        /// </summary>
        private System.Windows.Forms.GroupBox m_ctrlPointStyleGroupBox;
        /// <summary>
        /// Maps to TDashStyle.Dash; it is also what the getter returns when no dash button is
        /// checked.
        /// </summary>
        private System.Windows.Forms.RadioButton m_ctrlDashStyle3RadioButton;
        /// <summary>
        /// Maps to TDashStyle.Dot.
        /// </summary>
        private System.Windows.Forms.RadioButton m_ctrlDashStyle2RadioButton;
        /// <summary>
        /// Maps to TDashStyle.Solid.
        /// </summary>
        private System.Windows.Forms.RadioButton m_ctrlDashStyle1RadioButton;
        /// <summary>
        /// Maps to TDrawPointStyles.Triangle; it is also what the getter returns when no marker
        /// button is checked.
        /// </summary>
        private System.Windows.Forms.RadioButton m_ctrlDrawPointStyle5RadioButton;
        /// <summary>
        /// Maps to TDrawPointStyles.Square.
        /// </summary>
        private System.Windows.Forms.RadioButton m_ctrlDrawPointStyle4RadioButton;
        /// <summary>
        /// Maps to TDrawPointStyles.Cross.
        /// </summary>
        private System.Windows.Forms.RadioButton m_ctrlDrawPointStyle3RadioButton;
        /// <summary>
        /// Maps to TDrawPointStyles.Circle.
        /// </summary>
        private System.Windows.Forms.RadioButton m_ctrlDrawPointStyle2RadioButton;
        /// <summary>
        /// Maps to TDrawPointStyles.None, so its preview is a bare line with no marker.
        /// </summary>
        private System.Windows.Forms.RadioButton m_ctrlDrawPointStyle1RadioButton;
        /// <summary>
        /// Shows the tension with one decimal place and starts disabled; the checkbox handler
        /// enables it only while tension is switched on.
        /// </summary>
        private System.Windows.Forms.NumericUpDown m_ctrlTensionUpDown;
        /// <summary>
        /// Gates the tension value: unchecked makes the tension getter return 0 whatever the
        /// up-down shows.
        /// </summary>
        private System.Windows.Forms.CheckBox m_ctrlTensionCheckBox;

        /// <summary>
        /// Property that allows to get dash style from the dialog box and
        /// to set dash style choice in this dialog box.
        /// </summary>
        public TDashStyle dashStyle
        {
            // The first checked button wins.
            get
            {
                // If none of the three is checked, for example after the setter received a value
                // that matches no button, the final else returns Dash.
                if (m_ctrlDashStyle1RadioButton.Checked)
                {
                    // get solid style chosen 
                    return TDashStyle.Solid;
                }
                else if (m_ctrlDashStyle2RadioButton.Checked)
                {
                    // get dot style chosen 
                    return TDashStyle.Dot;
                }
                else
                {
                    // get dashed style chosen 
                    return TDashStyle.Dash;
                }

            }

            // Each button gets true only when it matches the value. Setting one true clears its
            // siblings in the same group box. An unmatched value leaves all three unchecked, and
            // the getter then reports Dash.
            set
            {
                // check solid style
                m_ctrlDashStyle1RadioButton.Checked = (value == TDashStyle.Solid);
                // check dot style
                m_ctrlDashStyle2RadioButton.Checked = (value == TDashStyle.Dot);
                // check dashed style
                m_ctrlDashStyle3RadioButton.Checked = (value == TDashStyle.Dash);
            }
        }

        /// <summary>
        /// Property that allows to get draw point style from the dialog box and
        /// to set draw point style choice in this dialog box.
        /// </summary>
        public TDrawPointStyles drawPointStyle
        {
            // The buttons are tested in order None, Circle, Cross, Square, and Triangle is the
            // fallback.
            get
            {
                // With no button checked this chain ends in the else and reports Triangle.
                if (m_ctrlDrawPointStyle1RadioButton.Checked)
                {
                    // get no draw point style chosen 
                    return TDrawPointStyles.None;
                }
                else if (m_ctrlDrawPointStyle2RadioButton.Checked)
                {
                    // get circle style chosen 
                    return TDrawPointStyles.Circle;
                }
                else if (m_ctrlDrawPointStyle3RadioButton.Checked)
                {
                    // get cross style chosen 
                    return TDrawPointStyles.Cross;
                }
                else if (m_ctrlDrawPointStyle4RadioButton.Checked)
                {
                    // get square style chosen 
                    return TDrawPointStyles.Square;
                }
                else
                {
                    // get triangle style chosen 
                    return TDrawPointStyles.Triangle;
                }
            }

            // Works like the dash setter: only the matching button is set true. A value outside
            // these five leaves the group empty, and the getter then returns Triangle.
            set
            {
                // check no draw point style
                m_ctrlDrawPointStyle1RadioButton.Checked = (value == TDrawPointStyles.None);
                // check circle style
                m_ctrlDrawPointStyle2RadioButton.Checked = (value == TDrawPointStyles.Circle);
                // check cross style
                m_ctrlDrawPointStyle3RadioButton.Checked = (value == TDrawPointStyles.Cross);
                // check square style
                m_ctrlDrawPointStyle4RadioButton.Checked = (value == TDrawPointStyles.Square);
                // check triangle style
                m_ctrlDrawPointStyle5RadioButton.Checked = (value == TDrawPointStyles.Triangle);
            }
        }

        /// <summary>
        /// Property that allows to get color from the dialog box and
        /// to set color choice in this dialog box.
        /// </summary>
        public Color color
        {
            // Reads the colour straight from the swatch, so it reflects any pick made with the
            // colour picker.
            get
            {
                // No separate colour field exists; the panel's BackColor is the value.
                return m_ctrlColorPanel.BackColor;
            }

            // Repaints the swatch with the given colour; the constructor sets the same panel
            // directly.
            set
            {
                // set the chosen color
                m_ctrlColorPanel.BackColor = value;
            }
        }

        /// <summary>
        /// Property that allows to get visibility from the dialog box and
        /// to set visibility choice in this dialog box.
        /// </summary>
        public bool graphVisible
        {
            // Visibility is just the checkbox state, so there is no separate flag to keep in step.
            get
            {
                // Returns the live checkbox state.
                return m_ctrlVisibleCheckBox.Checked;
            }

            // Writes through to the checkbox, so the user sees the new value at once.
            set
            {
                // set the visibility flag
                m_ctrlVisibleCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Property that allows to get line tension from the dialog box and
        /// to set line tension choice in this dialog box.
        /// </summary>
        public float tension
        {
            // Encodes "no tension" as 0. Example: checkbox checked with the up-down at 0.5 gives
            // 0.5f; checkbox cleared gives 0.0f even if the up-down still shows 0.5.
            get
            {
                // The checkbox decides between the up-down value and zero.
                if (m_ctrlTensionCheckBox.Checked)
                {
                    // Converts the up-down decimal to the float the caller expects.
                    return (float) m_ctrlTensionUpDown.Value;
                }
                else
                {
                    // Zero is the value that means smoothing is off.
                    return 0.0f;
                }
            }

            // Values of 0 or below turn tension off; positive values turn it on and load the
            // up-down. Example: 0.3f checks the box and shows 0.3, while 0 or -1 clears it and
            // parks the up-down at 0.1.
            set
            {
                // Changing Checked raises CheckedChanged, whose handler enables or disables the
                // up-down to match. This needs the handler already wired, which
                // InitializeComponent does before the constructor gets here.
                m_ctrlTensionCheckBox.Checked = (value > 0.0f);

                // Only a positive value is copied into the up-down. A value outside the up-down's
                // Minimum and Maximum makes the Value assignment throw
                // ArgumentOutOfRangeException.
                if (value > 0.0f)
                {
                    // float to decimal conversion for NumericUpDown.Value.
                    m_ctrlTensionUpDown.Value = (decimal) value;
                }
                else
                {
                    // Gives the disabled up-down a starting value, so checking the box later shows
                    // 0.1 rather than an older number; the getter ignores it while the box is
                    // unchecked.
                    m_ctrlTensionUpDown.Value = (decimal) 0.1;
                }

            }
        }
        
        /// <summary>
        ///  Constructor creates new dialog object.
        /// </summary>
        /// <param name="a_rm">Language resource manager.</param>
        /// <param name="a_strName">Dialog name.</param>
        /// <param name="a_color">Initial color for the dialog.</param>
        /// <param name="a_bGraphVisible">Initial visibility flag for the dialog.</param>
        /// <param name="a_dashStyle">Initial dash style for the dialog.</param>
        /// <param name="a_drawPointStyle">Initial draw point style for the dialog.</param>
        /// <param name="a_fTension">Initial central line tension for the dialog.</param>
        public CGraphPropertiesDlg(
            CLanguageResourceManager a_rm,
            string a_strName,
            Color a_color,
            bool a_bGraphVisible,
            TDashStyle a_dashStyle,
            TDrawPointStyles a_drawPointStyle,
            float a_fTension)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // initialize resource manager
            m_rm = a_rm;
            // initialize resource manager on form
            m_rm.initForm(this);

            // set properties
            m_ctrlColorPanel.BackColor = a_color;
            // Builds the title from the series name and the localized "strProperties" string.
            // Example: a name of "Temp" gives "Temp - " followed by that string.
            this.Text = a_strName + " - " + m_rm.getString("strProperties");

            // Visibility is written straight to the checkbox, which is the same effect as the
            // graphVisible setter.
            m_ctrlVisibleCheckBox.Checked = a_bGraphVisible;
            // Style values go through the property setters, so the enum-to-button mapping lives in
            // one place.
            dashStyle = a_dashStyle;
            // Same path as the dash style, for the marker radio buttons.
            drawPointStyle = a_drawPointStyle;
            // Set last. Through the tension setter this also raises CheckedChanged, which enables
            // the up-down when the value is positive.
            tension = a_fTension;
        }

        /// <summary>
        /// Event handler to change color.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Mouse event arguments.</param>
        private void m_ctrlColorPanel_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // process click as click on the color label
            m_ctrlColorLabel_Click(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Event handler to change color.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Event arguments.</param>
        private void m_ctrlColorLabel_Click(object sender, System.EventArgs e)
        {
            // create the color selection dialog
            using (ColorChooserForm dlg = new ColorChooserForm(true, m_rm.getLanguage()))
            {
                // initialize the dialog
                dlg.Color = m_ctrlColorPanel.BackColor;

                // show the dialog and act upon user selection
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // get the selected color
                    m_ctrlColorPanel.BackColor = dlg.Color;
                }
            }
        }

        /// <summary>
        /// Event handler to paint dash style option.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Paint event arguments.</param>
        private void m_ctrlDashStyle1RadioButton_Paint(object sender, PaintEventArgs e)
        {
            // create pen
            Pen pen = new Pen(Color.Black, 2);

            // create points
            Point pTo = new Point(m_ctrlDashStyle1RadioButton.Height, m_ctrlDashStyle1RadioButton.Height / 2);
            // Both ends sit at y = Height / 2, using integer division (24 / 2 = 12). The line runs
            // from x = Height (24), past the radio circle, to the right edge at x = Width (134).
            Point pFrom = new Point(m_ctrlDashStyle1RadioButton.Width, m_ctrlDashStyle1RadioButton.Height / 2);

            // paint pattern
            e.Graphics.DrawLine(pen, pTo, pFrom);

            // dispose of pen
            pen.Dispose();
        }

        /// <summary>
        /// Event handler to paint dash style option.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Paint event arguments.</param>
        private void m_ctrlDashStyle2RadioButton_Paint(object sender, PaintEventArgs e)
        {
            // create pen
            Pen pen = new Pen(Color.Black, 2);
            // GDI+ scales DashPattern entries by the pen width. With width 2, {1, 2} gives 2-pixel
            // dashes and 4-pixel gaps, which reads as dots.
            pen.DashPattern = new float[] { 1, 2 };

            // create points
            Point pTo = new Point(m_ctrlDashStyle2RadioButton.Height, m_ctrlDashStyle2RadioButton.Height / 2);
            // Same geometry as the solid preview, so the three samples line up.
            Point pFrom = new Point(m_ctrlDashStyle2RadioButton.Width, m_ctrlDashStyle2RadioButton.Height / 2);

            // paint pattern
            e.Graphics.DrawLine(pen, pTo, pFrom);

            // dispose of pen
            pen.Dispose();
        }

        /// <summary>
        /// Event handler to paint dash style option.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Paint event arguments.</param>
        private void m_ctrlDashStyle3RadioButton_Paint(object sender, PaintEventArgs e)
        {
            // create pen
            Pen pen = new Pen(Color.Black, 2);
            // Scaled by the pen width 2, this gives 8-pixel dashes with 8-pixel gaps.
            pen.DashPattern = new float[] { 4, 4 };

            // create points
            Point pTo = new Point(m_ctrlDashStyle3RadioButton.Height, m_ctrlDashStyle3RadioButton.Height / 2);
            // Same end points as the other dash previews.
            Point pFrom = new Point(m_ctrlDashStyle3RadioButton.Width, m_ctrlDashStyle3RadioButton.Height / 2);

            // paint pattern
            e.Graphics.DrawLine(pen, pTo, pFrom);

            // dispose of pen
            pen.Dispose();
        }

        /// <summary>
        /// Event handler to paint draw point style option.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Paint event arguments.</param>
        private void m_ctrlDrawPointStyle1RadioButton_Paint(object sender, PaintEventArgs e)
        {
            // create pen
            Pen pen = new Pen(Color.Black, 2);

            // create points
            Point pTo = new Point(m_ctrlDrawPointStyle1RadioButton.Height, m_ctrlDrawPointStyle1RadioButton.Height / 2);
            // The "no marker" choice shows only the line, with no CDrawPoint call.
            Point pFrom = new Point(m_ctrlDrawPointStyle1RadioButton.Width, m_ctrlDrawPointStyle1RadioButton.Height / 2);

            // paint pattern
            e.Graphics.DrawLine(pen, pTo, pFrom);

            // dispose of pen
            pen.Dispose();
        }

        /// <summary>
        /// Event handler to paint draw point style option.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Paint event arguments.</param>
        private void m_ctrlDrawPointStyle2RadioButton_Paint(object sender, PaintEventArgs e)
        {
            // create pen
            Pen pen = new Pen(Color.Black, 2);

            // create points
            Point pTo = new Point(m_ctrlDrawPointStyle2RadioButton.Height, m_ctrlDrawPointStyle2RadioButton.Height / 2);
            // For a 76 by 24 button the line runs from x = 24 to x = 76 at y = 12; the marker is
            // then drawn over it.
            Point pFrom = new Point(m_ctrlDrawPointStyle2RadioButton.Width, m_ctrlDrawPointStyle2RadioButton.Height / 2);

            // paint pattern
            e.Graphics.DrawLine(pen, pTo, pFrom);

            // dispose of pen
            pen.Dispose();

            // construct fake layout manager
            CLayoutManager layoutManager = new CLayoutManager();
            // A new CLayoutManager is made only to carry the marker size into
            // CDrawPoint.drawPoint. The size is Height / 2.5 on both axes, 24 / 2.5 = 9.6. The x
            // passed is the midpoint of the line, 24 + (76 - 24) / 2 = 50, and the y passed is 24
            // / 2 - 1 = 11.
            layoutManager.drawPointSize = new PointF(m_ctrlDrawPointStyle2RadioButton.Height / 2.5f, m_ctrlDrawPointStyle2RadioButton.Height / 2.5f);

            // write the draw point
            CDrawPoint.drawPoint(
                e.Graphics,
                m_ctrlDrawPointStyle2RadioButton.Height + (m_ctrlDrawPointStyle2RadioButton.Width - m_ctrlDrawPointStyle2RadioButton.Height) / 2.0f,
                m_ctrlDrawPointStyle2RadioButton.Height / 2.0f - 1,
                layoutManager,
                Color.Black,
                TDrawPointStyles.Circle);
        }

        /// <summary>
        /// Event handler to paint draw point style option.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Paint event arguments.</param>
        private void m_ctrlDrawPointStyle3RadioButton_Paint(object sender, PaintEventArgs e)
        {
            // create pen
            Pen pen = new Pen(Color.Black, 2);

            // create points
            Point pTo = new Point(m_ctrlDrawPointStyle3RadioButton.Height, m_ctrlDrawPointStyle3RadioButton.Height / 2);
            // Same line as the other marker previews, drawn before the cross.
            Point pFrom = new Point(m_ctrlDrawPointStyle3RadioButton.Width, m_ctrlDrawPointStyle3RadioButton.Height / 2);

            // paint pattern
            e.Graphics.DrawLine(pen, pTo, pFrom);

            // dispose of pen
            pen.Dispose();

            // construct fake layout manager
            CLayoutManager layoutManager = new CLayoutManager();
            // Same sizing as the circle preview, 9.6 for a height of 24, with
            // TDrawPointStyles.Cross passed.
            layoutManager.drawPointSize = new PointF(m_ctrlDrawPointStyle3RadioButton.Height / 2.5f, m_ctrlDrawPointStyle3RadioButton.Height / 2.5f);

            // write the draw point
            CDrawPoint.drawPoint(
                e.Graphics,
                m_ctrlDrawPointStyle3RadioButton.Height + (m_ctrlDrawPointStyle3RadioButton.Width - m_ctrlDrawPointStyle3RadioButton.Height) / 2.0f,
                m_ctrlDrawPointStyle3RadioButton.Height / 2.0f - 1,
                layoutManager,
                Color.Black,
                TDrawPointStyles.Cross);
        }

        /// <summary>
        /// Event handler to paint draw point style option.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Paint event arguments.</param>
        private void m_ctrlDrawPointStyle4RadioButton_Paint(object sender, PaintEventArgs e)
        {
            // create pen
            Pen pen = new Pen(Color.Black, 2);

            // create points
            Point pTo = new Point(m_ctrlDrawPointStyle4RadioButton.Height, m_ctrlDrawPointStyle4RadioButton.Height / 2);
            // Same line geometry, with the square drawn on top.
            Point pFrom = new Point(m_ctrlDrawPointStyle4RadioButton.Width, m_ctrlDrawPointStyle4RadioButton.Height / 2);

            // paint pattern
            e.Graphics.DrawLine(pen, pTo, pFrom);

            // dispose of pen
            pen.Dispose();

            // construct fake layout manager
            CLayoutManager layoutManager = new CLayoutManager();
            // Same 9.6 size and midpoint position, with TDrawPointStyles.Square passed.
            layoutManager.drawPointSize = new PointF(m_ctrlDrawPointStyle4RadioButton.Height / 2.5f, m_ctrlDrawPointStyle4RadioButton.Height / 2.5f);

            // write the draw point
            CDrawPoint.drawPoint(
                e.Graphics,
                m_ctrlDrawPointStyle4RadioButton.Height + (m_ctrlDrawPointStyle4RadioButton.Width - m_ctrlDrawPointStyle4RadioButton.Height) / 2.0f,
                m_ctrlDrawPointStyle4RadioButton.Height / 2.0f - 1,
                layoutManager,
                Color.Black,
                TDrawPointStyles.Square);
        }

        /// <summary>
        /// Event handler to paint draw point style option.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Paint event arguments.</param>
        private void m_ctrlDrawPointStyle5RadioButton_Paint(object sender, PaintEventArgs e)
        {
            // create pen
            Pen pen = new Pen(Color.Black, 2);

            // create points
            Point pTo = new Point(m_ctrlDrawPointStyle5RadioButton.Height, m_ctrlDrawPointStyle5RadioButton.Height / 2);
            // Same line geometry, with the triangle drawn on top.
            Point pFrom = new Point(m_ctrlDrawPointStyle5RadioButton.Width, m_ctrlDrawPointStyle5RadioButton.Height / 2);

            // paint pattern
            e.Graphics.DrawLine(pen, pTo, pFrom);

            // dispose of pen
            pen.Dispose();

            // construct fake layout manager
            CLayoutManager layoutManager = new CLayoutManager();
            // Same 9.6 size and midpoint position, with TDrawPointStyles.Triangle passed.
            layoutManager.drawPointSize = new PointF(m_ctrlDrawPointStyle5RadioButton.Height / 2.5f, m_ctrlDrawPointStyle5RadioButton.Height / 2.5f);

            // write the draw point
            CDrawPoint.drawPoint(
                e.Graphics,
                m_ctrlDrawPointStyle5RadioButton.Height + (m_ctrlDrawPointStyle5RadioButton.Width - m_ctrlDrawPointStyle5RadioButton.Height) / 2.0f,
                m_ctrlDrawPointStyle5RadioButton.Height / 2.0f - 1,
                layoutManager,
                Color.Black,
                TDrawPointStyles.Triangle);
        }

        /// <summary>
        /// Event handler to handle central line tension use setting event.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Event arguments.</param>
        private void m_ctrlTensionCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // set the use flag
            m_ctrlTensionUpDown.Enabled = m_ctrlTensionCheckBox.Checked;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed members are released only on an explicit Dispose, not from the finalizer
            // path.
            if (disposing)
            {
                // The components container may be null when no designer components were added to
                // it, so it is checked first.
                if (components != null)
                {
                    // Disposes every component registered in the container.
                    components.Dispose();
                }
            }
            // Always called, so the form's controls and window handle are released whichever path
            // triggered disposal.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CGraphPropertiesDlg));
            this.m_ctrlColorPanel = new System.Windows.Forms.Panel();
            this.m_ctrlColorLabel = new System.Windows.Forms.Label();
            this.m_ctrlOKButton = new System.Windows.Forms.Button();
            this.m_ctrlCancelButton = new System.Windows.Forms.Button();
            this.m_ctrlVisibleCheckBox = new System.Windows.Forms.CheckBox();
            this.m_ctrlLineStyleGroupBox = new System.Windows.Forms.GroupBox();
            this.m_ctrlTensionGroupBox = new System.Windows.Forms.GroupBox();
            this.m_ctrlPointStyleGroupBox = new System.Windows.Forms.GroupBox();
            this.m_ctrlDashStyle1RadioButton = new System.Windows.Forms.RadioButton();
            this.m_ctrlDashStyle2RadioButton = new System.Windows.Forms.RadioButton();
            this.m_ctrlDashStyle3RadioButton = new System.Windows.Forms.RadioButton();
            this.m_ctrlDrawPointStyle1RadioButton = new System.Windows.Forms.RadioButton();
            this.m_ctrlDrawPointStyle2RadioButton = new System.Windows.Forms.RadioButton();
            this.m_ctrlDrawPointStyle3RadioButton = new System.Windows.Forms.RadioButton();
            this.m_ctrlDrawPointStyle4RadioButton = new System.Windows.Forms.RadioButton();
            this.m_ctrlDrawPointStyle5RadioButton = new System.Windows.Forms.RadioButton();
            this.m_ctrlTensionCheckBox = new System.Windows.Forms.CheckBox();
            this.m_ctrlTensionUpDown = new System.Windows.Forms.NumericUpDown();
            this.m_ctrlLineStyleGroupBox.SuspendLayout();
            this.m_ctrlTensionGroupBox.SuspendLayout();
            this.m_ctrlPointStyleGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlTensionUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ctrlColorPanel
            // 
            this.m_ctrlColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.m_ctrlColorPanel.Location = new System.Drawing.Point(12, 56);
            this.m_ctrlColorPanel.Name = "m_ctrlColorPanel";
            this.m_ctrlColorPanel.Size = new System.Drawing.Size(14, 15);
            this.m_ctrlColorPanel.TabIndex = 0;
            this.m_ctrlColorPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.m_ctrlColorPanel_MouseClick);
            // 
            // m_ctrlColorLabel
            // 
            this.m_ctrlColorLabel.Location = new System.Drawing.Point(28, 51);
            this.m_ctrlColorLabel.Name = "m_ctrlColorLabel";
            this.m_ctrlColorLabel.Size = new System.Drawing.Size(176, 24);
            this.m_ctrlColorLabel.TabIndex = 1;
            this.m_ctrlColorLabel.Text = "m_ctrlColorLabel";
            this.m_ctrlColorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_ctrlColorLabel.Click += new System.EventHandler(this.m_ctrlColorLabel_Click);
            // 
            // m_ctrlOKButton
            // 
            this.m_ctrlOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_ctrlOKButton.Location = new System.Drawing.Point(110, 206);
            this.m_ctrlOKButton.Name = "m_ctrlOKButton";
            this.m_ctrlOKButton.Size = new System.Drawing.Size(94, 23);
            this.m_ctrlOKButton.TabIndex = 2;
            this.m_ctrlOKButton.Text = "m_ctrlOKButton";
            this.m_ctrlOKButton.UseVisualStyleBackColor = true;
            // 
            // m_ctrlCancelButton
            // 
            this.m_ctrlCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_ctrlCancelButton.Location = new System.Drawing.Point(233, 206);
            this.m_ctrlCancelButton.Name = "m_ctrlCancelButton";
            this.m_ctrlCancelButton.Size = new System.Drawing.Size(94, 23);
            this.m_ctrlCancelButton.TabIndex = 3;
            this.m_ctrlCancelButton.Text = "m_ctrlCancelButton";
            this.m_ctrlCancelButton.UseVisualStyleBackColor = true;
            // 
            // m_ctrlVisibleCheckBox
            // 
            this.m_ctrlVisibleCheckBox.Location = new System.Drawing.Point(12, 12);
            this.m_ctrlVisibleCheckBox.Name = "m_ctrlVisibleCheckBox";
            this.m_ctrlVisibleCheckBox.Size = new System.Drawing.Size(192, 24);
            this.m_ctrlVisibleCheckBox.TabIndex = 4;
            this.m_ctrlVisibleCheckBox.Text = "m_ctrlVisibleCheckBox";
            this.m_ctrlVisibleCheckBox.UseVisualStyleBackColor = true;
            // 
            // m_ctrlLineStyleGroupBox
            // 
            this.m_ctrlLineStyleGroupBox.Controls.Add(this.m_ctrlDashStyle3RadioButton);
            this.m_ctrlLineStyleGroupBox.Controls.Add(this.m_ctrlDashStyle2RadioButton);
            this.m_ctrlLineStyleGroupBox.Controls.Add(this.m_ctrlDashStyle1RadioButton);
            this.m_ctrlLineStyleGroupBox.Location = new System.Drawing.Point(12, 93);
            this.m_ctrlLineStyleGroupBox.Name = "m_ctrlLineStyleGroupBox";
            this.m_ctrlLineStyleGroupBox.Size = new System.Drawing.Size(192, 101);
            this.m_ctrlLineStyleGroupBox.TabIndex = 5;
            this.m_ctrlLineStyleGroupBox.TabStop = false;
            this.m_ctrlLineStyleGroupBox.Text = "m_ctrlLineStyleGroupBox";
            // 
            // m_ctrlTensionGroupBox
            // 
            this.m_ctrlTensionGroupBox.Controls.Add(this.m_ctrlTensionUpDown);
            this.m_ctrlTensionGroupBox.Controls.Add(this.m_ctrlTensionCheckBox);
            this.m_ctrlTensionGroupBox.Location = new System.Drawing.Point(233, 12);
            this.m_ctrlTensionGroupBox.Name = "m_ctrlTensionGroupBox";
            this.m_ctrlTensionGroupBox.Size = new System.Drawing.Size(192, 62);
            this.m_ctrlTensionGroupBox.TabIndex = 6;
            this.m_ctrlTensionGroupBox.TabStop = false;
            this.m_ctrlTensionGroupBox.Text = "m_ctrlTensionGroupBox";
            // 
            // m_ctrlPointStyleGroupBox
            // 
            this.m_ctrlPointStyleGroupBox.Controls.Add(this.m_ctrlDrawPointStyle5RadioButton);
            this.m_ctrlPointStyleGroupBox.Controls.Add(this.m_ctrlDrawPointStyle4RadioButton);
            this.m_ctrlPointStyleGroupBox.Controls.Add(this.m_ctrlDrawPointStyle3RadioButton);
            this.m_ctrlPointStyleGroupBox.Controls.Add(this.m_ctrlDrawPointStyle2RadioButton);
            this.m_ctrlPointStyleGroupBox.Controls.Add(this.m_ctrlDrawPointStyle1RadioButton);
            this.m_ctrlPointStyleGroupBox.Location = new System.Drawing.Point(233, 93);
            this.m_ctrlPointStyleGroupBox.Name = "m_ctrlPointStyleGroupBox";
            this.m_ctrlPointStyleGroupBox.Size = new System.Drawing.Size(192, 101);
            this.m_ctrlPointStyleGroupBox.TabIndex = 7;
            this.m_ctrlPointStyleGroupBox.TabStop = false;
            this.m_ctrlPointStyleGroupBox.Text = "m_ctrlPointStyleGroupBox";
            // 
            // m_ctrlDashStyle1RadioButton
            // 
            this.m_ctrlDashStyle1RadioButton.Location = new System.Drawing.Point(6, 19);
            this.m_ctrlDashStyle1RadioButton.Name = "m_ctrlDashStyle1RadioButton";
            this.m_ctrlDashStyle1RadioButton.Size = new System.Drawing.Size(134, 24);
            this.m_ctrlDashStyle1RadioButton.TabIndex = 0;
            this.m_ctrlDashStyle1RadioButton.TabStop = true;
            this.m_ctrlDashStyle1RadioButton.UseVisualStyleBackColor = true;
            this.m_ctrlDashStyle1RadioButton.Paint += new System.Windows.Forms.PaintEventHandler(this.m_ctrlDashStyle1RadioButton_Paint);
            // 
            // m_ctrlDashStyle2RadioButton
            // 
            this.m_ctrlDashStyle2RadioButton.Location = new System.Drawing.Point(6, 43);
            this.m_ctrlDashStyle2RadioButton.Name = "m_ctrlDashStyle2RadioButton";
            this.m_ctrlDashStyle2RadioButton.Size = new System.Drawing.Size(134, 24);
            this.m_ctrlDashStyle2RadioButton.TabIndex = 1;
            this.m_ctrlDashStyle2RadioButton.TabStop = true;
            this.m_ctrlDashStyle2RadioButton.UseVisualStyleBackColor = true;
            this.m_ctrlDashStyle2RadioButton.Paint += new System.Windows.Forms.PaintEventHandler(this.m_ctrlDashStyle2RadioButton_Paint);
            // 
            // m_ctrlDashStyle3RadioButton
            // 
            this.m_ctrlDashStyle3RadioButton.Location = new System.Drawing.Point(6, 67);
            this.m_ctrlDashStyle3RadioButton.Name = "m_ctrlDashStyle3RadioButton";
            this.m_ctrlDashStyle3RadioButton.Size = new System.Drawing.Size(134, 24);
            this.m_ctrlDashStyle3RadioButton.TabIndex = 2;
            this.m_ctrlDashStyle3RadioButton.TabStop = true;
            this.m_ctrlDashStyle3RadioButton.UseVisualStyleBackColor = true;
            this.m_ctrlDashStyle3RadioButton.Paint += new System.Windows.Forms.PaintEventHandler(this.m_ctrlDashStyle3RadioButton_Paint);
            // 
            // m_ctrlDrawPointStyle1RadioButton
            // 
            this.m_ctrlDrawPointStyle1RadioButton.Location = new System.Drawing.Point(6, 19);
            this.m_ctrlDrawPointStyle1RadioButton.Name = "m_ctrlDrawPointStyle1RadioButton";
            this.m_ctrlDrawPointStyle1RadioButton.Size = new System.Drawing.Size(76, 24);
            this.m_ctrlDrawPointStyle1RadioButton.TabIndex = 0;
            this.m_ctrlDrawPointStyle1RadioButton.TabStop = true;
            this.m_ctrlDrawPointStyle1RadioButton.UseVisualStyleBackColor = true;
            this.m_ctrlDrawPointStyle1RadioButton.Paint += new System.Windows.Forms.PaintEventHandler(this.m_ctrlDrawPointStyle1RadioButton_Paint);
            // 
            // m_ctrlDrawPointStyle2RadioButton
            // 
            this.m_ctrlDrawPointStyle2RadioButton.Location = new System.Drawing.Point(6, 43);
            this.m_ctrlDrawPointStyle2RadioButton.Name = "m_ctrlDrawPointStyle2RadioButton";
            this.m_ctrlDrawPointStyle2RadioButton.Size = new System.Drawing.Size(76, 24);
            this.m_ctrlDrawPointStyle2RadioButton.TabIndex = 1;
            this.m_ctrlDrawPointStyle2RadioButton.TabStop = true;
            this.m_ctrlDrawPointStyle2RadioButton.UseVisualStyleBackColor = true;
            this.m_ctrlDrawPointStyle2RadioButton.Paint += new System.Windows.Forms.PaintEventHandler(this.m_ctrlDrawPointStyle2RadioButton_Paint);
            // 
            // m_ctrlDrawPointStyle3RadioButton
            // 
            this.m_ctrlDrawPointStyle3RadioButton.Location = new System.Drawing.Point(6, 67);
            this.m_ctrlDrawPointStyle3RadioButton.Name = "m_ctrlDrawPointStyle3RadioButton";
            this.m_ctrlDrawPointStyle3RadioButton.Size = new System.Drawing.Size(76, 24);
            this.m_ctrlDrawPointStyle3RadioButton.TabIndex = 2;
            this.m_ctrlDrawPointStyle3RadioButton.TabStop = true;
            this.m_ctrlDrawPointStyle3RadioButton.UseVisualStyleBackColor = true;
            this.m_ctrlDrawPointStyle3RadioButton.Paint += new System.Windows.Forms.PaintEventHandler(this.m_ctrlDrawPointStyle3RadioButton_Paint);
            // 
            // m_ctrlDrawPointStyle4RadioButton
            // 
            this.m_ctrlDrawPointStyle4RadioButton.Location = new System.Drawing.Point(88, 19);
            this.m_ctrlDrawPointStyle4RadioButton.Name = "m_ctrlDrawPointStyle4RadioButton";
            this.m_ctrlDrawPointStyle4RadioButton.Size = new System.Drawing.Size(76, 24);
            this.m_ctrlDrawPointStyle4RadioButton.TabIndex = 3;
            this.m_ctrlDrawPointStyle4RadioButton.TabStop = true;
            this.m_ctrlDrawPointStyle4RadioButton.UseVisualStyleBackColor = true;
            this.m_ctrlDrawPointStyle4RadioButton.Paint += new System.Windows.Forms.PaintEventHandler(this.m_ctrlDrawPointStyle4RadioButton_Paint);
            // 
            // m_ctrlDrawPointStyle5RadioButton
            // 
            this.m_ctrlDrawPointStyle5RadioButton.Location = new System.Drawing.Point(88, 43);
            this.m_ctrlDrawPointStyle5RadioButton.Name = "m_ctrlDrawPointStyle5RadioButton";
            this.m_ctrlDrawPointStyle5RadioButton.Size = new System.Drawing.Size(76, 24);
            this.m_ctrlDrawPointStyle5RadioButton.TabIndex = 4;
            this.m_ctrlDrawPointStyle5RadioButton.TabStop = true;
            this.m_ctrlDrawPointStyle5RadioButton.UseVisualStyleBackColor = true;
            this.m_ctrlDrawPointStyle5RadioButton.Paint += new System.Windows.Forms.PaintEventHandler(this.m_ctrlDrawPointStyle5RadioButton_Paint);
            // 
            // m_ctrlTensionCheckBox
            // 
            this.m_ctrlTensionCheckBox.Location = new System.Drawing.Point(6, 26);
            this.m_ctrlTensionCheckBox.Name = "m_ctrlTensionCheckBox";
            this.m_ctrlTensionCheckBox.Size = new System.Drawing.Size(104, 20);
            this.m_ctrlTensionCheckBox.TabIndex = 0;
            this.m_ctrlTensionCheckBox.Text = "m_ctrlTensionCheckBox";
            this.m_ctrlTensionCheckBox.UseVisualStyleBackColor = true;
            this.m_ctrlTensionCheckBox.CheckedChanged += new System.EventHandler(this.m_ctrlTensionCheckBox_CheckedChanged);
            // 
            // m_ctrlTensionUpDown
            // 
            this.m_ctrlTensionUpDown.DecimalPlaces = 1;
            this.m_ctrlTensionUpDown.Enabled = false;
            this.m_ctrlTensionUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.m_ctrlTensionUpDown.Location = new System.Drawing.Point(108, 26);
            this.m_ctrlTensionUpDown.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_ctrlTensionUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.m_ctrlTensionUpDown.Name = "m_ctrlTensionUpDown";
            this.m_ctrlTensionUpDown.Size = new System.Drawing.Size(78, 20);
            this.m_ctrlTensionUpDown.TabIndex = 1;
            this.m_ctrlTensionUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_ctrlTensionUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            // 
            // CGraphPropertiesDlg
            // 
            this.AcceptButton = this.m_ctrlOKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_ctrlCancelButton;
            this.ClientSize = new System.Drawing.Size(436, 240);
            this.Controls.Add(this.m_ctrlPointStyleGroupBox);
            this.Controls.Add(this.m_ctrlTensionGroupBox);
            this.Controls.Add(this.m_ctrlLineStyleGroupBox);
            this.Controls.Add(this.m_ctrlVisibleCheckBox);
            this.Controls.Add(this.m_ctrlCancelButton);
            this.Controls.Add(this.m_ctrlOKButton);
            this.Controls.Add(this.m_ctrlColorLabel);
            this.Controls.Add(this.m_ctrlColorPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CGraphPropertiesDlg";
            this.Text = "CGraphPropertiesDlg";
            this.m_ctrlLineStyleGroupBox.ResumeLayout(false);
            this.m_ctrlTensionGroupBox.ResumeLayout(false);
            this.m_ctrlPointStyleGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_ctrlTensionUpDown)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
