/*
 * Builds a diagram view from an XML layout table. The constructor reads one row per element and
 * creates labels, text boxes or buttons at pixel positions, storing each under its Name in a
 * dictionary whose CVisualObject is also linked to its control through the control's Tag. The
 * picture comes separately from setBlockDiagramImage and is painted behind the child controls by
 * OnPaint. Typing into a value field, or a button action that returns true, calls the host's
 * WM_UpdateEvent, and the host reads and writes values by name. print merges picture and controls
 * into one bitmap and draws it scaled into a rectangle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using IXRIRIO.DeviceModule;
using IXRIRIO.TurboDataSet;

namespace IXRIRIO.ZenvitecCommonSIF
{
  /// <summary>
  /// Child controls use the picture's pixel coordinates, so the picture and the layout table must
  /// match for the fields to sit over the right spots.
  /// </summary>
  public class CBlockDiagramControl : UserControl
  {
    /// <summary>
    /// Column names looked up in each row with indexOfColumn; Name, Type, Location, Size, Default
    /// and Function are read for every row, the rest by the branch for each type.
    /// </summary>
    private const string STR_TABLE_MAIN      = "_MAIN";
    private const string STR_COL_NAME        = "Name";
    private const string STR_COL_TYPE        = "Type";
    private const string STR_COL_LOCATION    = "Location";
    private const string STR_COL_SIZE        = "Size";
    private const string STR_COL_PROPERTY    = "Property";
    private const string STR_COL_DEFAULT     = "Default";
    private const string STR_COL_FUNCTION    = "Function";
    private const string STR_COL_TEXTALIGN   = "TextAlign";
    private const string STR_COL_TEXTCOLOR   = "TextColor";

    /// <summary>
    /// Type column values; the switch upper-cases the cell first, so it matches them in any letter
    /// case.
    /// </summary>
    private const string STR_TYPE_IMAGE      = "IMAGE";
    private const string STR_TYPE_TEXT       = "TEXT";
    private const string STR_TYPE_VALUE      = "VALUE";
    private const string STR_TYPE_BUTTON     = "BUTTON";

    /// <summary>
    /// Kept per control, so each instance remembers its own last loaded path.
    /// </summary>
    private string m_strLastImagePath = "";
    private IfSIF m_mySIF;
    private Image m_BlockDiagram;
    private string m_strImagePath = "";
    private CTurboDataSet m_dataSet;
    /// <summary>
    /// Keyed by the Name column; button functions and the host's get/set calls find elements here.
    /// </summary>
    private Dictionary<string, CVisualObject> m_dictVisualObjects = new Dictionary<string, CVisualObject>();
    private IContainer components;

    #region constructor
    public CBlockDiagramControl( string        a_strPath
                               , string        a_strNameDB
                               , string        a_strNameTable
                               , IfSIF         a_mySIF )
    {
      InitializeComponent();

      // UserPaint with AllPaintingInWmPaint leaves all background drawing to OnPaint, and double
      // buffering avoids flicker when the picture is redrawn under the controls.
      SetStyle( ControlStyles.AllPaintingInWmPaint    |
                ControlStyles.ContainerControl        |
                ControlStyles.OptimizedDoubleBuffer   |
                ControlStyles.ResizeRedraw            |
                ControlStyles.StandardClick           |
                ControlStyles.StandardDoubleClick     |
                ControlStyles.UserPaint
              , true
              );

      m_mySIF = a_mySIF;

      // Any parse or lookup failure ends loading at that row and shows a message; controls added
      // from earlier rows stay on the control.
      try
      {
        m_dataSet = new CTurboDataSet();
        m_dataSet.readXml( Path.Combine( a_strPath, a_strNameDB ) );
        m_strImagePath = a_strPath;

        // A 1x1 placeholder until setBlockDiagramImage runs, which also uses this size to tell
        // that no real image is loaded yet.
        m_BlockDiagram = new Bitmap( 1, 1 );

        // An empty table name creates no elements, leaving only the picture.
        if (a_strNameTable != "")
        {
          CTurboDataTable dataTable = m_dataSet.getTable( a_strNameTable );
          for ( int i = 0; i < dataTable.rowCount; ++i )
          {
            string[] astrRow = dataTable.getRow( i );

            // Location is "x,y", e.g. "120,45" gives the point (120, 45); Size uses the same form.
            string[] astrLocation  = astrRow[dataTable.indexOfColumn( STR_COL_LOCATION )].Split( new char[] { ',' } );
            string[] astrSize      = astrRow[dataTable.indexOfColumn( STR_COL_SIZE )].Split( new char[] { ',' } );

            CVisualObject visualObject = null;
            switch ( astrRow[dataTable.indexOfColumn( STR_COL_TYPE )].ToUpperInvariant() )
            {
              case STR_TYPE_TEXT:
                visualObject = new CVisualObject();
                Label lbl = new Label();
                lbl.Location = new Point( int.Parse( astrLocation[0] ),
                                          int.Parse( astrLocation[1] ) );
                lbl.Text = astrRow[dataTable.indexOfColumn( STR_COL_DEFAULT )];
                lbl.Tag = visualObject;
                visualObject.controlObject = lbl;
                lbl.TextAlign = (ContentAlignment)Enum.Parse( typeof( ContentAlignment ),
                                                              astrRow[dataTable.indexOfColumn( STR_COL_TEXTALIGN )] );
                // An empty Size cell splits to one empty string, which selects AutoSize instead of
                // reading a width and height.
                if (astrSize[0] == "")
                {
                  lbl.AutoSize = true;
                }
                else
                {
                  lbl.Size = new Size( int.Parse( astrSize[0] ),
                                       int.Parse( astrSize[1] ) );
                }
                lbl.ForeColor = convertColor( astrRow[dataTable.indexOfColumn( STR_COL_TEXTCOLOR )] );
                lbl.BackColor = Color.Transparent;
                // The Property column holds a BorderStyle name for TEXT rows and a numeric format
                // for VALUE rows.
                lbl.BorderStyle = (BorderStyle)Enum.Parse( typeof( BorderStyle ),
                                                           astrRow[dataTable.indexOfColumn( STR_COL_PROPERTY )] );
                
                Controls.Add( lbl );
                break;

              case STR_TYPE_VALUE:
                CVisualNumber visualNumber = new CVisualNumber();
                visualNumber.format = int.Parse( astrRow[dataTable.indexOfColumn( STR_COL_PROPERTY )] );
                visualObject = visualNumber;

                TextBox tb = new TextBox();
                tb.Location = new Point( int.Parse( astrLocation[0] ),
                                         int.Parse( astrLocation[1] ) );
                tb.Size = new Size( int.Parse( astrSize[0] ),
                                    int.Parse( astrSize[1] ) );
                tb.Text = astrRow[dataTable.indexOfColumn( STR_COL_DEFAULT )];
                tb.TextAlign = (HorizontalAlignment)Enum.Parse( typeof( HorizontalAlignment ),
                                                                astrRow[dataTable.indexOfColumn( STR_COL_TEXTALIGN )] );
                tb.ForeColor = convertColor( astrRow[dataTable.indexOfColumn( STR_COL_TEXTCOLOR )] );
                tb.Tag = visualObject;
                visualObject.controlObject = tb;
                Controls.Add( tb );
                // Attached only after the default text is set, so filling the field here does not
                // notify the host.
                tb.TextChanged += new EventHandler( textBox_TextChanged );
                break;

              case STR_TYPE_BUTTON:
                visualObject = new CVisualObject();
                Button b = new Button();
                b.Location = new Point( int.Parse( astrLocation[0] ),
                                        int.Parse( astrLocation[1] ) );
                b.TextAlign = (ContentAlignment)Enum.Parse( typeof( ContentAlignment ),
                                                            astrRow[dataTable.indexOfColumn( STR_COL_TEXTALIGN )] );
                // Without a size the button is an auto-sized captioned button; with a size it gets
                // no caption and is a translucent gray area over the picture that turns red on
                // hover.
                if (astrSize[0] == "")
                {
                  b.AutoSize = true;
                  b.Text = astrRow[dataTable.indexOfColumn( STR_COL_DEFAULT )];
                }
                else
                {
                  b.Size = new Size( int.Parse( astrSize[0] ),
                                     int.Parse( astrSize[1] ) );
                  b.FlatStyle = FlatStyle.Popup;
                  b.BackColor = Color.FromArgb( 50, Color.Gray );
                  b.MouseEnter += new EventHandler(b_MouseEnter);
                  b.MouseLeave += new EventHandler(b_MouseLeave);
                }
                b.ForeColor = convertColor( astrRow[dataTable.indexOfColumn( STR_COL_TEXTCOLOR )] );
                b.Tag = visualObject;
                visualObject.controlObject = b;
                Controls.Add( b );
                b.Click += new EventHandler( b_Click );
                break;

              default:
                // Any other Type value aborts loading through the catch below.
                throw new Exception( "Unknown type" );
            }

            if (visualObject != null)
            {
              visualObject.name = astrRow[dataTable.indexOfColumn( STR_COL_NAME )];
              // Unlike the switch, Enum.Parse here is case-sensitive, so the cell must match the
              // enum name's case.
              visualObject.type = (TVisualObjectType)Enum.Parse( typeof( TVisualObjectType ),
                                                                 astrRow[dataTable.indexOfColumn( STR_COL_TYPE )] );
              visualObject.location = new Point( int.Parse( astrLocation[0] ),
                                                 int.Parse( astrLocation[1] ) );
              visualObject.rawValue = astrRow[dataTable.indexOfColumn( STR_COL_DEFAULT )];
              visualObject.function = astrRow[dataTable.indexOfColumn( STR_COL_FUNCTION )];

              // A repeated Name makes Add throw, which also ends loading through the catch.
              m_dictVisualObjects.Add( visualObject.name, visualObject );
            }
          }
        }
      }
      catch ( Exception ex )
      {
        MessageBox.Show( ex.Message, "ZENVITEC-VIEW", MessageBoxButtons.OK, MessageBoxIcon.Stop );
      }

      Disposed += new EventHandler(CBlockDiagramControl_Disposed);
    }

    /// <summary>
    /// Restores the translucent gray set for sized buttons; only sized buttons get these handlers.
    /// </summary>
    void b_MouseLeave(object sender, EventArgs e)
    {
      ((Button)sender).BackColor = Color.FromArgb( 50, Color.Gray );
    }

    void b_MouseEnter(object sender, EventArgs e)
    {
      ((Button)sender).BackColor = Color.FromArgb( 50, Color.Red );
    }
    #endregion

    /// <summary>
    /// Works on a copy of the picture, so the screen bitmap is not altered by drawing the controls
    /// into it.
    /// </summary>
    public void print( Graphics a_g, Rectangle a_rectClient )
    {
      // get image of block diagram
      Bitmap wBitmap = new Bitmap( m_BlockDiagram );
      Graphics wGraphics = Graphics.FromImage( wBitmap );

      // paint contols into image of block diagram
      foreach ( Control control in Controls )
      {
        Bitmap tempBitmap = new Bitmap( control.Width, control.Height );
        // Each child is rendered offscreen and placed at its Location, so the printout shows
        // current values over the diagram.
        control.DrawToBitmap( tempBitmap, new Rectangle( new Point( 0, 0 ), control.Size ) );
        wGraphics.DrawImage( tempBitmap, control.Location );
        tempBitmap.Dispose();
      }
      wGraphics.Dispose();

      // calculate scale factor for image
      Rectangle rectTarget = new Rectangle( a_rectClient.Location, a_rectClient.Size );
      // The smaller ratio is used to keep the aspect ratio: a 600x300 diagram into 800x600 gives
      // ratios 1.33 and 2, so 1.33 is applied and the target becomes 800x400.
      double dblRatioX = (double)a_rectClient.Width / (double)m_BlockDiagram.Width;
      double dblRatioY = (double)a_rectClient.Height/ (double)m_BlockDiagram.Height;
      if (dblRatioX > dblRatioY)
      {
        rectTarget.Width  = (int)((double)m_BlockDiagram.Width  * dblRatioY);
        rectTarget.Height = (int)((double)m_BlockDiagram.Height * dblRatioY);
      }
      else
      {
        rectTarget.Width  = (int)((double)m_BlockDiagram.Width  * dblRatioX);
        rectTarget.Height = (int)((double)m_BlockDiagram.Height * dblRatioX);
      }

      // draw image with scale factor
      a_g.DrawImage( wBitmap, rectTarget );
      wBitmap.Dispose();
    }

    /// <summary>
    /// Copies the text into rawValue and notifies the host on every change; it also runs when
    /// editValue or setValueFromKey assign Text to a VALUE field.
    /// </summary>
    private void textBox_TextChanged( object sender, EventArgs e )
    {
      CVisualObject vo = (CVisualObject)((TextBox)sender).Tag;
      vo.rawValue = ((TextBox)sender).Text;
      m_mySIF.WM_UpdateEvent( EventArgs.Empty, this );
    }

    /// <summary>
    /// An empty Function shows the button's rawValue; otherwise Function names a method of this
    /// class and its arguments.
    /// </summary>
    private void b_Click( object sender, EventArgs e )
    {
      string strFunction = ((CVisualObject)((Button)sender).Tag).function;
      if (strFunction == "")
      {
        MessageBox.Show( ((CVisualObject)((Button)sender).Tag).rawValue + " Click!" );
      }
      else
      {
        // For "editValue(Temp1)" the name is "editValue", the rest is "Temp1)", and removing the
        // last character leaves the single argument "Temp1"; commas split further arguments.
        string strName = strFunction.Substring( 0, strFunction.IndexOf( '(' ) );
        string strParameter = strFunction.Substring( strFunction.IndexOf( '(' ) + 1 );
        strParameter = strParameter.Remove( strParameter.Length - 1 );
        string[] astrParameter = strParameter.Split( new char[] { ',' } );

        // Public or private instance methods are found; the target must take a string array and
        // return bool, since the result is cast.
        MethodInfo mf = this.GetType().GetMethod( strName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance );
        bool blSetValueOnChip = (bool)mf.Invoke( this, new object[] { astrParameter } );
        if (blSetValueOnChip)
        {
          m_mySIF.WM_UpdateEvent( EventArgs.Empty, this );
        }
      }
    }


    /// <summary>
    /// Opens the edit dialog for the element named by the first argument and writes the entered
    /// value back to it.
    /// </summary>
    private bool editValue( string[] a_strParameters )
    {
      CVisualObject vo = m_dictVisualObjects[a_strParameters[0]];
      CEditValueDlg dlg = new CEditValueDlg();
      dlg.label = vo.defaultValue;
      dlg.editValue = vo.getFormatedValue( vo.rawValue );
      dlg.StartPosition = FormStartPosition.CenterParent;
      // Only OK stores the value; on cancel nothing changes and false tells b_Click not to notify
      // the host.
      bool blRet = (dlg.ShowDialog() == DialogResult.OK);
      if (blRet)
      {
        vo.rawValue = dlg.editValue;
        vo.controlObject.Text = vo.getFormatedValue( vo.rawValue );
      }
      dlg.Dispose();

      return blRet;
    }

    /// <summary>
    /// Computes a*x + y, with a an integer argument and x, y elements named by the next two
    /// arguments; "mathLinear(2,X,Y)" with X = 1.5 and Y = 3 gives 6.
    /// </summary>
    private bool mathLinear( string[] a_strParameters )
    {
      double d = int.Parse( a_strParameters[0] );
      CVisualObject voX = m_dictVisualObjects[a_strParameters[1]];
      CVisualObject voY = m_dictVisualObjects[a_strParameters[2]];
      d *= double.Parse( voX.rawValue );
      d += double.Parse( voY.rawValue );

      // The format is "0.0", so the result shows one decimal place.
      MessageBox.Show( "Ergebnis = " + d.ToString( "0." + new string( '0', 1 ) ) );
      return true;
    }

    private void CBlockDiagramControl_Disposed(object sender, EventArgs e)
    {
      m_BlockDiagram.Dispose();
    }

    /// <summary>
    /// Clears first so areas outside the picture show the window colour; the child controls are
    /// drawn on top afterwards.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      e.Graphics.Clear(SystemColors.Window);    // default background color
      e.Graphics.DrawImage(m_BlockDiagram, new Point(0, 0));
    }

    /// <summary>
    /// Returns false when the same path is already loaded, true after a new image or a blank one
    /// has been set.
    /// </summary>
    public bool setBlockDiagramImage( string a_strImage )
    {
      string strPath = Path.Combine( m_strImagePath, a_strImage );
      // The size test makes a first call with a path matching the last path still load,
      // since the placeholder is 1x1.
      if (strPath == m_strLastImagePath && m_BlockDiagram.Size != new Size( 1, 1 ))
      {
        return false;   // image is already in use
      }
      m_BlockDiagram.Dispose();
      if (File.Exists( strPath ))
      {
        m_BlockDiagram = new Bitmap( strPath );
      }
      else
      {
        // A missing file gives an empty 600x300 bitmap, so layout and painting still work.
        m_BlockDiagram = new Bitmap( 600, 300 );
      }
      m_strLastImagePath = strPath;
      // Keeps the control from shrinking below the picture.
      MinimumSize = m_BlockDiagram.Size;

      return true;
    }

    /// <summary>
    /// Stores the value and updates the shown text only when isChanged reports true, returning that
    /// result; an unknown key throws KeyNotFoundException.
    /// </summary>
    public bool setValueFromKey(string a_strKey, string a_strValue)
    {
      CVisualObject vo = m_dictVisualObjects[a_strKey];
      vo.rawValue = a_strValue;
      if (vo.isChanged())
      {
        vo.controlObject.Text = vo.getFormatedValue( a_strValue );
      }
      return vo.isChanged();
    }

    public string getValueFromKey(string a_strKey)
    {
      CVisualObject vo = m_dictVisualObjects[a_strKey];
      return vo.rawValue;
    }

    /// <summary>
    /// Accepts "0x" hex strings or colour names such as "Red".
    /// </summary>
    public static Color convertColor( string a_strValue )
    {
      if (a_strValue.ToLowerInvariant().StartsWith("0x"))
      {
        if (a_strValue.Length == 10)     // Color("0x" With Alpha Value)
        {
          // "0xAABBGGRR", the order CParameterData.colorValue reads and writes
          byte bRed = Convert.ToByte( a_strValue.Substring( 8, 2 ), 16 );
          byte bGreen = Convert.ToByte( a_strValue.Substring( 6, 2 ), 16 );
          byte bBlue = Convert.ToByte( a_strValue.Substring( 4, 2 ), 16 );
          byte bAlpha = Convert.ToByte( a_strValue.Substring( 2, 2 ), 16 );
          return Color.FromArgb( bAlpha, bRed, bGreen, bBlue );
        }
        else                            // Color("0x" Without Alpha Value)
        {
          // Without alpha the low byte is red: "0x0000FF" gives red 255, green 0, blue 0.
          int i = Convert.ToInt32( a_strValue.Substring( 2 ), 16 );
          byte bRed = (byte)((i >> 0) & 0xff);
          byte bGreen = (byte)((i >> 8) & 0xff);
          byte bBlue = (byte)((i >> 16) & 0xff);
          return Color.FromArgb( bRed, bGreen, bBlue );
        }

      }
      return Color.FromName( a_strValue );
    }

    protected override void Dispose( bool disposing )
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Sets only scaling and the name; all child controls are created in the constructor from the
    /// table.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.AutoScaleDimensions = new SizeF( 6F, 13F );
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Name = "CBlockDiagramControl";
      this.ResumeLayout( false );
    }
  }
}
