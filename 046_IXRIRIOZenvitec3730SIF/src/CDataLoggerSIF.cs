/*
 * Shows a four-curve data logger (x, w, e and y over time) in a graph control and fills it from
 * device reads, project files and parameter lists. create builds the control and reads parameter
 * ids from a design list. read fetches hex-encoded blocks through the protocol adapter and hands
 * them to decompressAndAddData, which decodes records into points. The four graphs' point lists
 * are kept index-aligned. A dictionary keyed by relative time in tenths of a second maps each time
 * to its index, so a repeated sample overwrites its point instead of adding one. Times are stored
 * relative to m_fT, an absolute base time that writeToFile adds back, and setOnline starts or
 * stops a COnlineThread given the adapter and this object.
 */
using System;
using System.Collections.Generic;

using IXRIRIO.DeviceModule;
using IXRIRIO.BaseInterfaces;
using IXRIRIO.SdcCOMInterface;
using IXRIRIO.CalvoTo;
using IXRIRIO.TurboDataSet;
using IXRIRIO.TroFileManager;

using System.Windows.Forms;
using System.Drawing;
using System.Globalization;

namespace IXRIRIO.Zenvitec3730_SIF
{
  /// <summary>
  /// Implements the data logger SIF interface around one graph control. It holds the parameter ids,
  /// the time base and the online state that its methods share, and disposes the control in
  /// Dispose.
  /// </summary>
  public class CDataLoggerSIF : IfDataLoggerSIF, IDisposable
  {
    #region Properties
    
    // Limit points
    private const int MAX_POINTS = 500000;
    /// <summary>
    /// Once graph 0 holds more than MAX_POINTS points, removePoints drops this many of the oldest
    /// points from every graph and shifts the rest so the new first point sits at time zero.
    /// </summary>
    private const int MAX_POINTS_REMOVE = 10000;

    // Is modified
    private bool m_bChanged;

    // Graph object
    private IXRIRIO.CalvoTo.CIGfTVControl m_ctrlCalvoToControl;

    // Language setting
    private string m_strLanguage = "eng";

    // Events
    private event WM_UpdateDelegate m_WM_UpdateEvent;
    /// <summary>
    /// Returns the graph control built by create; it is null before create and after Dispose.
    /// </summary>
    public IXRIRIO.CalvoTo.CIGfTVControl control {
      get {
        return m_ctrlCalvoToControl;
      }
    }

    private event WM_PrintDelegate m_WM_PrintEvent;

    // IDs
    private int m_nXAxeParameterID;
    /// <summary>
    /// Each of these five ids is the first of 100 consecutive parameter ids (id + 0 to id + 99)
    /// that readFromFile and writeToFile use for the newest 100 samples. The first id is for times,
    /// the others are for x, w, e and y.
    /// </summary>
    private int m_nXGraphParameterID;
    private int m_nWGraphParameterID;
    private int m_nEGraphParameterID;
    private int m_nYGraphParameterID;
    /// <summary>
    /// Protocol item ids that read passes to the adapter: one for the logger data blocks and one
    /// for the sampling time. create takes both from the design list.
    /// </summary>
    private string m_strKompDataLoggerSSPID = "";
    private string m_strSamplingTimeSSPID = "";

    // Share X coordinates with time values
    private Dictionary<uint, int> m_XCoordinateDictionary = new Dictionary<uint, int>();

    // t value (in seconds)
    private double m_fT;
    /// <summary>
    /// Set when the layout must be recomputed. invokeUpdate calls calculateLayout only while this
    /// is set, then clears it.
    /// </summary>
    private bool m_bRecalculate;

    // Conversion factor for sample time (depends on device setting)
    private double m_fSamplingTimeConversion = 0.1;

    // Online and offline mode
    private IfProtocolAdapter m_protocolAdapter;
    /// <summary>
    /// The online thread runs only while both m_bOnline and m_bVisible are true. setOperatingMode
    /// sets the first, show and hide set the second, and each of them then calls setOnline.
    /// </summary>
    private bool m_bOnline;
    private bool m_bVisible;
    private COnlineThread m_OnlineThread;

    // Last received block number
    private int m_nLastBlockNr;

    /// <summary>
    /// Multiplied by the raw integer read from the sampling-time item: with the default 0.1, a raw
    /// value of 5 gives 0.5 s between samples. create overwrites it when the design list has a
    /// thirteenth entry.
    /// </summary>
    public double samplingTimeConversion {
      get {
        return m_fSamplingTimeConversion;
      }
      set {
        m_fSamplingTimeConversion = value;
      }
    }

    public string kompDataLoggerSSPID {
      get {
        return m_strKompDataLoggerSSPID;
      }
    }

    public string samplingTimeSSPID {
      get {
        return m_strSamplingTimeSSPID;
      }
    }
    #endregion

    #region Interface implementations

    //--------------------------------------------------------------------------
    // Interface implementation of CSAIControlSIF.create
    public System.Windows.Forms.Control create(String a_strApplicationTitle, CParameterDataList a_dataList) {
      // Create control
      m_ctrlCalvoToControl = new IXRIRIO.CalvoTo.CIGfTVControl();
      m_ctrlCalvoToControl.setLanguage(m_strLanguage);
      m_ctrlCalvoToControl.MinimumSize = new Size(500, 275);
      m_ctrlCalvoToControl.Location = new Point(0,0);
      m_ctrlCalvoToControl.valueTableAvailable = true;
      m_ctrlCalvoToControl.unlockYAvailable = true;

      m_ctrlCalvoToControl.layoutManager.showLegend = true;
      m_ctrlCalvoToControl.layoutManager.enableLegendButtons = true;

      // Default setup
      initAxesAndControls();

      // Read ids and values from design data list
      int nOffset = 0;
      
      // Languages
      initLanguages(a_dataList, ref nOffset);

      // initLanguages has consumed entries 0 to 4, and it relies on the graphs that
      // initAxesAndControls created just before. Entries 5 to 9 are the five parameter base ids,
      // 10 and 11 are the two protocol ids, and an optional entry 12 is the conversion factor.
      m_nXAxeParameterID = a_dataList[nOffset].intValue;
      nOffset++;
      m_nXGraphParameterID = a_dataList[nOffset].intValue;
      nOffset++;
      m_nWGraphParameterID = a_dataList[nOffset].intValue;
      nOffset++;
      m_nEGraphParameterID = a_dataList[nOffset].intValue;
      nOffset++;
      m_nYGraphParameterID = a_dataList[nOffset].intValue;
      nOffset++;
      m_strKompDataLoggerSSPID = a_dataList[nOffset].Value;
      nOffset++;
      m_strSamplingTimeSSPID = a_dataList[nOffset].Value;
      nOffset++;

        // Count - 1 >= nOffset means the list has at least 13 entries; a shorter list keeps the
        // current conversion factor.
        if (a_dataList.Count - 1 >= nOffset) {
            this.m_fSamplingTimeConversion = a_dataList[nOffset].doubleValue;
            nOffset++;
        }

        return m_ctrlCalvoToControl;
    }

    /// <summary>
    /// Reads five consecutive names starting at a_nOffset: the graph title, then graphs 0 to 3 (x,
    /// w, e, y). It advances the offset past them. The four graphs must already exist, so
    /// initAxesAndControls has to run first.
    /// </summary>
    private void initLanguages(CParameterDataList a_dataList, ref int a_nOffset) {
      // Languages
      m_ctrlCalvoToControl.layoutManager.graphName = new CGraphName(a_dataList[a_nOffset].Value);
      a_nOffset++;
      m_ctrlCalvoToControl.layoutManager.graphs[0].name = a_dataList[a_nOffset].Value;
      a_nOffset++;
      m_ctrlCalvoToControl.layoutManager.graphs[1].name = a_dataList[a_nOffset].Value;
      a_nOffset++;
      m_ctrlCalvoToControl.layoutManager.graphs[2].name = a_dataList[a_nOffset].Value;
      a_nOffset++;
      m_ctrlCalvoToControl.layoutManager.graphs[3].name = a_dataList[a_nOffset].Value;
      a_nOffset++;
    }

    //--------------------------------------------------------------------------
    // Interface implementation of CSAIControlSIF.updateFromSIF
    public void updateFromSIF(CParameterDataList a_dataList) {
      // Set running parameters from a given template
      int nOffset = 0;
      // Only the five names are taken from the template; the ids and the conversion factor stay as
      // create set them.
      initLanguages(a_dataList, ref nOffset);
      
      // Recalculate
      m_ctrlCalvoToControl.calculateLayout(true);
      m_ctrlCalvoToControl.invalidateNow();
    }

    //--------------------------------------------------------------------------
    // Interface implementation of CSAIControlSIF.updateToSIF
    public void updateToSIF(CParameterDataList a_dataList) {
      
      // Set running parameters to a given template
    }

    //--------------------------------------------------------------------------
    // Interface implementation of CSAIControlSIF.read
    public bool read(CParameterDataList a_dataList, progressDelegate a_ProgressDelegate) {
      // Clear view
      clearView();

      // Is error
      bool bIsError = false;

      // Read time base
      string[] strTime = new string[4];
      // The result byte from readItem means success when bit 0 is clear; every check below tests
      // only that bit.
      byte nResult = 1;
      double fSamplingTime = 0.0;
      try {
        // Read sampling time in order to correctly show the time series
        readItem(m_strSamplingTimeSSPID, out strTime[0], out nResult);

        if ((nResult & 1)==0)
        {
          // The sampling time arrives as integer text. Int32.Parse throws on anything else, and
          // the catch below turns that into an error.
          int nTime = Int32.Parse(strTime[0]);
          fSamplingTime = nTime * m_fSamplingTimeConversion;
        }
        else
        {
          bIsError = true;
        }
        // The progress callback is marshalled onto the control's UI thread when read runs on
        // another thread. Progress goes 1, 6, 11, 16 and ends at 21, the count that
        // getReadItemCount reports.
        if (m_ctrlCalvoToControl.InvokeRequired) {
          m_ctrlCalvoToControl.Invoke(a_ProgressDelegate, 1);
        }
        else {
          a_ProgressDelegate(1);
        }

        // strTime[0] is reused here and now holds the first hex-encoded data block.
        readItem(m_strKompDataLoggerSSPID, out strTime[0], out nResult);
      }
      catch (Exception)
      {
        nResult = 1;
        bIsError = true;
      }

      if ((nResult & 1)==0)
      {
        // The last two hex digits are the block number, the same byte that decompressAndAddData
        // takes as the block's last byte.
        int nBlockNr = Convert.ToInt32(strTime[0].Substring(strTime[0].Length - 2), 16);

        // The first block is decoded at once, so with block number 0 the read ends after this
        // single block.
        decompressAndAddData(strTime[0], fSamplingTime);

        // A nonzero block number leads to three more reads into strTime[1] to strTime[3], each
        // decoded as it arrives.
        if (nBlockNr > 0)
        {
          // Read blocks of 171/172 points
          for (int i = 0; i < 3; i++)
          {
            try {
              readItem(m_strKompDataLoggerSSPID, out strTime[i+1], out nResult);
            }
            catch (Exception)
            {
              nResult = 1;
              bIsError = true;
            }
            if ((nResult & 1)==0)
            {
              decompressAndAddData(strTime[i+1], fSamplingTime);
            }
            else
            {
              bIsError = true;
            }
            if (m_ctrlCalvoToControl.InvokeRequired) {
              m_ctrlCalvoToControl.Invoke(a_ProgressDelegate, 6+i*5);
            }
            else {
              a_ProgressDelegate(6+i*5);
            }
          }

          // Process all read blocks again
          if (!bIsError)
          {
            // When all four blocks were read without error, they are decoded again in order.
            // Points whose tenth-second time already has an index are overwritten in place; the
            // others are appended.
            for (int i = 0; i < 4; i++)
            {
              decompressAndAddData(strTime[i], fSamplingTime);
            }
          }
        }
      }
      else
      {
        bIsError = true;
      }

      if (m_ctrlCalvoToControl.InvokeRequired) {
        m_ctrlCalvoToControl.Invoke(a_ProgressDelegate, 21);
      }
      else {
        a_ProgressDelegate(21);
      }

      // Is changed
      m_bChanged = true;

      // Fit measuring range
      if (m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count>0) {
        // Fits the X axis to the newest point, but never narrower than the axis minimum range. A
        // last time of about 0 leaves the 0 to 20 s view that clearView set.
        double fLastX = m_ctrlCalvoToControl.layoutManager.graphs[0].points[m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count-1].X;
        if (fLastX>0.00000001) {
          double fRange = Math.Max(fLastX, m_ctrlCalvoToControl.layoutManager.XAxe.minimumRange);
          m_ctrlCalvoToControl.layoutManager.XAxe.absoluteRange = fRange;
          m_ctrlCalvoToControl.layoutManager.XAxe.currentRange = fRange;
          m_ctrlCalvoToControl.layoutManager.XAxe.currentMin = 0.0;
        }
      }

      // Request update
      m_bRecalculate = true;
      invokeUpdate();

      return !bIsError;
    }
    
    //--------------------------------------------------------------------------
    // Interface implementation of CSAIControlSIF.getReadItemCount
    public int getReadItemCount() {
      // Return number of used parameters
      return 21;
    }
    
    //--------------------------------------------------------------------------
    // Interface implementation of CSAIControlSIF.getWriteItemCount
    public int getWriteItemCount() {
      // Return number of used parameters
      return 0;
    }
    
    //--------------------------------------------------------------------------
    // Interface implementation of CSAIControlSIF.hide
    public void hide() {
      // Deactivate control and progam module
      m_bVisible = false;
      // Dropping visibility stops a running online thread; show restarts it if the SIF is still in
      // online mode.
      setOnline();
    }
    
    //--------------------------------------------------------------------------
    // Interface implementation of CSAIControlSIF.show
    public void show() {
      // Activate control and progam module
      m_bVisible = true;
      setOnline();
    }
    
    //--------------------------------------------------------------------------
    // Interface implementation of CSAIControlSIF.readFromFile
    public void readFromFile(CTroFile a_file) {
      // Clear view
      clearView();

      // Fit with absolute time
      m_fT = 0.0;

      // Older samples come from the "Datalogger" table with columns t, x, w, e and y. Without that
      // table, only the parameter slots below are read.
      CTurboDataTable dataTable = a_file.dataSet.getTable("Datalogger");
      if (dataTable != null) {
        int nTIndex = dataTable.indexOfColumn("t");
        int nXIndex = dataTable.indexOfColumn("x");
        int nWIndex = dataTable.indexOfColumn("w");
        int nEIndex = dataTable.indexOfColumn("e");
        int nYIndex = dataTable.indexOfColumn("y");
        for (int i = 0; i < dataTable.getRowCount(); i++) {
          // Read time
          double fT = double.Parse(dataTable.getItem(nTIndex, i).Replace(',','.'), System.Globalization.CultureInfo.InvariantCulture);
          // The first row's time becomes the base m_fT and every time is stored relative to it:
          // rows at 1000.0 and 1000.5 become 0.0 and 0.5. A base of exactly 0 counts as unset, so
          // in that case the next row sets it.
          if (m_fT == 0) {
            m_fT = fT;
          }
          fT = fT-m_fT;

          // Read graph values
          double fX = double.Parse(dataTable.getItem(nXIndex, i).Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
          double fW = double.Parse(dataTable.getItem(nWIndex, i).Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
          double fE = double.Parse(dataTable.getItem(nEIndex, i).Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
          double fY = double.Parse(dataTable.getItem(nYIndex, i).Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);

          m_ctrlCalvoToControl.layoutManager.graphs[0].points.Add(new CGraphPoint(fT, fX));
          m_ctrlCalvoToControl.layoutManager.graphs[1].points.Add(new CGraphPoint(fT, fW));
          m_ctrlCalvoToControl.layoutManager.graphs[2].points.Add(new CGraphPoint(fT, fE));
          m_ctrlCalvoToControl.layoutManager.graphs[3].points.Add(new CGraphPoint(fT, fY));
          // Rows must have distinct times at 0.1 s resolution, because Dictionary.Add throws on a
          // repeated key.
          m_XCoordinateDictionary.Add((uint)Math.Round(fT * 10), m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count - 1);
        }
      }


      // Reads the newest 100 samples from the parameter slots that writeToFile fills. A slot is
      // added only when all five values parse and its tenth-second time is not already present, so
      // empty slots and slots repeating table rows are skipped.
      for (int i = 0; i < 100; i++) {
        bool bParseOk = true;

        // x values
        double fX = 0.0;
        bParseOk &= double.TryParse(a_file.parameterData.getByTroItem((m_nXAxeParameterID + i).ToString()).Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out fX);
        // When there was no table (base still 0), the first slot's time sets the base.
        if (m_fT==0)
        {
          m_fT = fX;
        }
        fX -= m_fT;

        // Graph values
        double fXGraph = 0.0;
        bParseOk &= double.TryParse(a_file.parameterData.getByTroItem((m_nXGraphParameterID + i).ToString()).Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out fXGraph);
        double fWGraph = 0.0;
        bParseOk &= double.TryParse(a_file.parameterData.getByTroItem((m_nWGraphParameterID + i).ToString()).Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out fWGraph);
        double fEGraph = 0.0;
        bParseOk &= double.TryParse(a_file.parameterData.getByTroItem((m_nEGraphParameterID + i).ToString()).Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out fEGraph);
        double fYGraph = 0.0;
        bParseOk &= double.TryParse(a_file.parameterData.getByTroItem((m_nYGraphParameterID + i).ToString()).Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out fYGraph);

        // Uses the same key as the dictionary: relative seconds × 10, rounded.
        uint nX = (uint)Math.Round(fX * 10);
        if (bParseOk && !m_XCoordinateDictionary.ContainsKey(nX))
        {
          m_XCoordinateDictionary.Add(nX, m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count);

          m_ctrlCalvoToControl.layoutManager.graphs[0].points.Add(new CGraphPoint(fX, fXGraph));
          m_ctrlCalvoToControl.layoutManager.graphs[1].points.Add(new CGraphPoint(fX, fWGraph));
          m_ctrlCalvoToControl.layoutManager.graphs[2].points.Add(new CGraphPoint(fX, fEGraph));
          m_ctrlCalvoToControl.layoutManager.graphs[3].points.Add(new CGraphPoint(fX, fYGraph));
        }
      }

      // Init comment
      initComment();

      // Not changed
      m_bChanged = false;

      // Update range
      if (m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count > 0) {
        // The absolute range covers the newest point but is never less than 20 s.
        m_ctrlCalvoToControl.layoutManager.XAxe.absoluteRange = Math.Max(20.0, m_ctrlCalvoToControl.layoutManager.graphs[0].points[m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count-1].X);
      }

      // Calculate and invalidate
      m_ctrlCalvoToControl.calculateLayout(true);
      m_ctrlCalvoToControl.invalidateNow();
    }

    /// <summary>
    /// Shows the base time as a TimeSpan. Fractional seconds are dropped and one second is
    /// 10,000,000 ticks, so m_fT = 90061.7 appears as 1.01:01:01. It also flags a layout
    /// recalculation for the next invokeUpdate.
    /// </summary>
    private void initComment() {
      long lT = (long)m_fT;
      TimeSpan tT = new TimeSpan(lT*10000000);
      m_ctrlCalvoToControl.layoutManager.comment = new CComment("t= "+ tT.ToString() + " [d.h:min:sec]");
      m_bRecalculate = true;
    }
    
    //--------------------------------------------------------------------------
    // Interface implementation of CSAIControlSIF.writeToFile
    public void writeToFile(CTroFile a_file) {

      int n = 0;

      // Store potential datalogger curve
      CTurboDataTable dataTable = null;
      // Every point except the newest 100 goes into the "Datalogger" table, which is created only
      // when at least one such row exists. With 150 points, rows 0 to 49 are written; with 100 or
      // fewer, no table is added.
      for (; n < m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count - 100; n++) {
        if (!(dataTable != null)) {
          // Create data logger open loop
          dataTable = new CTurboDataTable("Datalogger");
          dataTable.addColumn("t");
          dataTable.addColumn("x");
          dataTable.addColumn("w");
          dataTable.addColumn("e");
          dataTable.addColumn("y");

          a_file.dataSet.addTable(dataTable);
        }

        // Times are written as absolute values (relative X plus m_fT) with two decimals, and y as
        // a whole number. Invariant culture is used so that readFromFile can parse them back.
        string[] strRow = new string[5] {
          (m_ctrlCalvoToControl.layoutManager.graphs[0].points[n].X + m_fT).ToString("0.00", CultureInfo.InvariantCulture),
          m_ctrlCalvoToControl.layoutManager.graphs[0].points[n].Y.ToString("0.00", CultureInfo.InvariantCulture),
          m_ctrlCalvoToControl.layoutManager.graphs[1].points[n].Y.ToString("0.00", CultureInfo.InvariantCulture),
          m_ctrlCalvoToControl.layoutManager.graphs[2].points[n].Y.ToString("0.00", CultureInfo.InvariantCulture),
          m_ctrlCalvoToControl.layoutManager.graphs[3].points[n].Y.ToString("0", CultureInfo.InvariantCulture) };
        dataTable.addRow(strRow);
      }

      // Store max 100 values
      for (int i = 0; i < 100; i++) {
        // Slot i holds point Count - 100 + i, so the newest point always lands in slot 99. With 30
        // points, slots 0 to 69 get n < 0 and are written empty with flag 1, while slots 70 to 99
        // hold points 0 to 29 with flag 2.
        n = m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count - 100 + i;
        if (n < 0) {
          a_file.parameterData.add(new CTroParameter((m_nXAxeParameterID + i).ToString(), "", "", 1));
          a_file.parameterData.add(new CTroParameter((m_nXGraphParameterID + i).ToString(), "", "", 1));
          a_file.parameterData.add(new CTroParameter((m_nWGraphParameterID + i).ToString(), "", "", 1));
          a_file.parameterData.add(new CTroParameter((m_nEGraphParameterID + i).ToString(), "", "", 1));
          a_file.parameterData.add(new CTroParameter((m_nYGraphParameterID + i).ToString(), "", "", 1));
        }
        else {
          a_file.parameterData.add(new CTroParameter((m_nXAxeParameterID + i).ToString(), (m_ctrlCalvoToControl.layoutManager.graphs[0].points[n].X + m_fT).ToString(System.Globalization.CultureInfo.InvariantCulture), "", 2));
          a_file.parameterData.add(new CTroParameter((m_nXGraphParameterID + i).ToString(), m_ctrlCalvoToControl.layoutManager.graphs[0].points[n].Y.ToString(System.Globalization.CultureInfo.InvariantCulture), "", 2));
          a_file.parameterData.add(new CTroParameter((m_nWGraphParameterID + i).ToString(), m_ctrlCalvoToControl.layoutManager.graphs[1].points[n].Y.ToString(System.Globalization.CultureInfo.InvariantCulture), "", 2));
          a_file.parameterData.add(new CTroParameter((m_nEGraphParameterID + i).ToString(), m_ctrlCalvoToControl.layoutManager.graphs[2].points[n].Y.ToString(System.Globalization.CultureInfo.InvariantCulture), "", 2));
          // Unlike the other values, y is cast to int, so its fraction is dropped.
          a_file.parameterData.add(new CTroParameter((m_nYGraphParameterID + i).ToString(), ((int) m_ctrlCalvoToControl.layoutManager.graphs[3].points[n].Y).ToString(), "", 2));
        }
      }
      
      // Not changed
      m_bChanged = false;
    }
    
    //--------------------------------------------------------------------------
    // Interface implementation of CSAIControlSIF.setCommunication
    public void setCommunication(IXRIRIO.SdcCOMInterface.ISdcCOMInterface a_Sdc) {
      // Connection parameters cannot be changed in online mode
      if (m_bOnline) {
        // The online thread is constructed with the current adapter, so the adapter may only be
        // replaced while offline.
        throw new InvalidOperationException("Kommunikation darf nicht im Onlinemodus geändert werden.");
      }

      // Store protocol adapter
      m_protocolAdapter = a_Sdc.getProtocolAdapter();
    }
    
    //--------------------------------------------------------------------------
    // Interface implementation of CSAIControlSIF.setOperatingMode
    public void setOperatingMode(bool a_bOnline) {
      // The thread starts only if the SIF is also visible; setOnline combines both flags.
      m_bOnline = a_bOnline;

      // Adopt online mode
      setOnline();
    }
    
    //--------------------------------------------------------------------------
    // Interface implementation of CSAIControlSIF.reinitialize
    public void reinitialize() {
      // Store language settings
      string strGraph1 = m_ctrlCalvoToControl.layoutManager.graphs[0].name;
      // initAxesAndControls replaces the graph array, so the names set by initLanguages are saved
      // here and restored after it. Points, dictionary and base time are reset along with it.
      string strGraph2 = m_ctrlCalvoToControl.layoutManager.graphs[1].name;
      string strGraph3 = m_ctrlCalvoToControl.layoutManager.graphs[2].name;
      string strGraph4 = m_ctrlCalvoToControl.layoutManager.graphs[3].name;

      // Default setup
      initAxesAndControls();

      // Restore language settings
      m_ctrlCalvoToControl.layoutManager.graphs[0].name = strGraph1;
      m_ctrlCalvoToControl.layoutManager.graphs[1].name = strGraph2;
      m_ctrlCalvoToControl.layoutManager.graphs[2].name = strGraph3;
      m_ctrlCalvoToControl.layoutManager.graphs[3].name = strGraph4;


      // Clear lines
      m_ctrlCalvoToControl.XLines.Clear();

      // Calculate and invalidate
      m_ctrlCalvoToControl.calculateLayout(true);
      m_ctrlCalvoToControl.invalidateNow();

      // Not changed
      m_bChanged = false;
    }

    /// <summary>
    /// Builds the default layout that every other method indexes into: a 0 to 20 s time axis, three
    /// Y axes and four line graphs x, w, e and y at indices 0 to 3. x and w share YAxes[2], e uses
    /// YAxes[0], y uses YAxes[1], and the grid follows YAxes[2]. Because the graphs are new
    /// objects, the dictionary and base time are reset to match.
    /// </summary>
    private void initAxesAndControls() {
      m_ctrlCalvoToControl.layoutManager.XAxe = new IXRIRIO.Zenvitec3730_SIF.CTXAxe(0, 20, 0, 20, 2.5, "0.0");
      m_ctrlCalvoToControl.layoutManager.XAxe.name = "t";
      m_ctrlCalvoToControl.layoutManager.XAxe.unit = "s";

      IXRIRIO.CalvoTo.CYAxe[] YAxes = new IXRIRIO.CalvoTo.CYAxe[3];
      YAxes[2] = new IXRIRIO.CalvoTo.CYAxe(-120, 240, -120, 240, 1.0, "0.0");
      YAxes[2].name = "x,w";
      YAxes[2].unit = "%";
      YAxes[1] = new IXRIRIO.CalvoTo.CYAxe(0, 10000, 0, 10000, 10, "0");
      YAxes[1].name = "y";
      YAxes[1].unit = "1/s";
      YAxes[0] = new IXRIRIO.CalvoTo.CYAxe(-120, 240, -10, 20, 0.1, "0.0");
      YAxes[0].name = "e";
      YAxes[0].unit = "%";

      m_fT = 0.00;
      initComment();
      
      m_ctrlCalvoToControl.layoutManager.YAxes = YAxes;

      m_ctrlCalvoToControl.layoutManager.grids = new IXRIRIO.CalvoTo.CGrid[1];
      m_ctrlCalvoToControl.layoutManager.grids[0] = new IXRIRIO.CalvoTo.CGrid();
      m_ctrlCalvoToControl.layoutManager.grids[0].color = Color.LightGray;
      m_ctrlCalvoToControl.layoutManager.grids[0].YAxe = m_ctrlCalvoToControl.layoutManager.YAxes[2];

      m_ctrlCalvoToControl.layoutManager.graphs = new IXRIRIO.CalvoTo.CGraph[4];
      m_ctrlCalvoToControl.layoutManager.graphs[0] = new IXRIRIO.CalvoTo.CLineGraph();
      m_ctrlCalvoToControl.layoutManager.graphs[0].shortName = "x";
      m_ctrlCalvoToControl.layoutManager.graphs[0].color = Color.Blue;
      m_ctrlCalvoToControl.layoutManager.graphs[0].YAxe = m_ctrlCalvoToControl.layoutManager.YAxes[2];
      ((IXRIRIO.CalvoTo.CLineGraph)m_ctrlCalvoToControl.layoutManager.graphs[0]).dataLogger = true;

      m_ctrlCalvoToControl.layoutManager.graphs[1] = new IXRIRIO.CalvoTo.CLineGraph();
      m_ctrlCalvoToControl.layoutManager.graphs[1].shortName = "w";
      m_ctrlCalvoToControl.layoutManager.graphs[1].color = Color.Red;
      m_ctrlCalvoToControl.layoutManager.graphs[1].YAxe = m_ctrlCalvoToControl.layoutManager.YAxes[2];
      ((IXRIRIO.CalvoTo.CLineGraph)m_ctrlCalvoToControl.layoutManager.graphs[1]).dataLogger = true;

      m_ctrlCalvoToControl.layoutManager.graphs[2] = new IXRIRIO.CalvoTo.CLineGraph();
      m_ctrlCalvoToControl.layoutManager.graphs[2].shortName = "e";
      m_ctrlCalvoToControl.layoutManager.graphs[2].color = Color.Green;
      m_ctrlCalvoToControl.layoutManager.graphs[2].YAxe = m_ctrlCalvoToControl.layoutManager.YAxes[0];
      ((IXRIRIO.CalvoTo.CLineGraph)m_ctrlCalvoToControl.layoutManager.graphs[2]).dataLogger = true;

      m_ctrlCalvoToControl.layoutManager.graphs[3] = new IXRIRIO.CalvoTo.CLineGraph();
      m_ctrlCalvoToControl.layoutManager.graphs[3].shortName = "y";
      m_ctrlCalvoToControl.layoutManager.graphs[3].color = Color.FromArgb(223, 179, 0);
      m_ctrlCalvoToControl.layoutManager.graphs[3].YAxe = m_ctrlCalvoToControl.layoutManager.YAxes[1];
      ((IXRIRIO.CalvoTo.CLineGraph)m_ctrlCalvoToControl.layoutManager.graphs[3]).dataLogger = true;
      m_XCoordinateDictionary.Clear();

      m_fT = 0;
      initComment();
    }


    #endregion

    #region CSAIControlSIF_v001

    /// <summary>
    /// Returns true after read, after decoded data arrive, or after going online; readFromFile,
    /// writeToFile and reinitialize set it back to false.
    /// </summary>
    public bool checkModified() {
      return m_bChanged;
    }

    /// <summary>
    /// Holds the handler that setLanguage invokes after it changes the control language.
    /// </summary>
    public virtual WM_UpdateDelegate WM_UpdateEvent {
      get {
        return m_WM_UpdateEvent;
      }
      set {
        m_WM_UpdateEvent = value;
      }
    }

    /// <summary>
    /// Only stored and returned here; nothing in this class raises it.
    /// </summary>
    public virtual WM_PrintDelegate WM_PrintEvent {
      get {
        return m_WM_PrintEvent;
      }
      set {
        m_WM_PrintEvent = value;
      }
    }

    /// <summary>
    /// Drawing is delegated to the graph control, into the given rectangle.
    /// </summary>
    public virtual void print(Graphics a_g, System.Drawing.Rectangle a_Rect) {
      m_ctrlCalvoToControl.print(a_g, a_Rect);
    }

    /// <summary>
    /// Nothing is sent to the device. getWriteItemCount reports 0 items and this method reports
    /// success.
    /// </summary>
    public bool write(CParameterDataList a_dataList, progressDelegate a_ProgressDelegate) {
      return true;
    }
    #endregion

    #region IfSIF

    /// <summary>
    /// Acts only on a real change. Before create there is no control yet, so only the code is
    /// stored, and create applies it to the new control.
    /// </summary>
    public void setLanguage(string a_strLanguage) {
      if (m_strLanguage!=a_strLanguage) {
        m_strLanguage = a_strLanguage;

        if (m_ctrlCalvoToControl!=null) {
          m_ctrlCalvoToControl.setLanguage(a_strLanguage);
          m_WM_UpdateEvent(EventArgs.Empty, this);
        }
      }
    }

    /// <summary>
    /// Clears the reference after disposing, so a second Dispose call does nothing.
    /// </summary>
    public void Dispose() {
      if (!(m_ctrlCalvoToControl == null)) {
        m_ctrlCalvoToControl.Dispose();
        m_ctrlCalvoToControl = null;
      }
    }
    #endregion

    #region Communication
    private void readItem(string a_strID, out string a_strData, out byte a_nResult)
    {
        // Thin pass-through to the adapter that setCommunication stored.
        m_protocolAdapter.readItem(a_strID, out a_strData, out a_nResult);
    }

    //--------------------------------------------------------------------------
    // Set communication and start online thread
    private void setOnline() {
      // Aktivate communication thread if SIF is online and visible, else deaktivate it
      bool bOnline = m_bOnline && m_bVisible;

      // Set the online or offline mode
      if (bOnline) {
        // Change to online mode: Start or resume thread
        if (m_OnlineThread == null) {
          // Run new thread
          if (m_ctrlCalvoToControl.InvokeRequired) {
            // Creating the thread and clearing the view touch the control, so a call from another
            // thread re-enters setOnline on the UI thread and returns here.
            m_ctrlCalvoToControl.Invoke(new MethodInvoker(setOnline));
            return;
          }

          // Going online starts from an empty view, so live points are not mixed with points
          // loaded earlier.
          clearView();

          m_OnlineThread = new COnlineThread(m_protocolAdapter, this);
          m_OnlineThread.startThread();

          m_bChanged = true;
          m_ctrlCalvoToControl.calculateLayout(true);
          m_ctrlCalvoToControl.invalidateNow();
        }
      }

      // Else stop online thread
      else {
        if (m_OnlineThread != null) {
          // Stop thread
          m_OnlineThread.stopThread();
          m_OnlineThread.waitForTerminate(true);
          m_OnlineThread = null;
        }
      }
    }

    /// <summary>
    /// Empties all four point lists and the dictionary together, resets the X view to 0 to 20 s and
    /// marks the base time unset. The axes and graph objects stay.
    /// </summary>
    private void clearView() {
      // Clear memory
      m_XCoordinateDictionary.Clear();
      foreach (IXRIRIO.CalvoTo.CGraph graph in m_ctrlCalvoToControl.layoutManager.graphs) {
        graph.points.Clear();
      }
      // Reset limits without changing axe
      m_ctrlCalvoToControl.layoutManager.XAxe.currentRange = 20.0;
      m_ctrlCalvoToControl.layoutManager.XAxe.absoluteRange = 20.0;
      m_ctrlCalvoToControl.layoutManager.XAxe.currentMin = 0.0;

      // Reset t value
      m_fT = 0;
      initComment();
    }

    //--------------------------------------------------------------------------
    // Send update command to GUI
    private void invokeUpdate() {
      // Re-posts itself to the UI thread when called from another thread. It scrolls the X axis
      // when the newest point lies past the right edge, recalculates the layout only when
      // m_bRecalculate is set, and always repaints.
      if (m_ctrlCalvoToControl.InvokeRequired) {
        m_ctrlCalvoToControl.Invoke(new MethodInvoker(invokeUpdate));
      }
      else {
        if (m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count>0) {
          double fT = m_ctrlCalvoToControl.layoutManager.graphs[0].points[m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count-1].X;
          if (fT>m_ctrlCalvoToControl.layoutManager.XAxe.currentMax) {
            m_ctrlCalvoToControl.ensureVisibleX(fT, false);
          }
        }

        if (m_bRecalculate) {
          m_ctrlCalvoToControl.calculateLayout(false);
          m_bRecalculate = false;
        }
        m_ctrlCalvoToControl.invalidateNow();
      }
    }

    //--------------------------------------------------------------------------
    // Decompress
    public void decompressAndAddData(string a_strData, double a_fSamplingTime) {
      // Decodes one block given as hex text, two digits per byte. Bytes 0 to 3 are the block's
      // absolute time in 0.1 s units, little-endian, and the last byte is the block number.
      // Records fill the bytes in between: 4 bytes for x, w and e plus 2 bytes for y. Every record
      // except the first is preceded by a one-byte step count.
      m_bChanged = true;

      // Convert to byte array
      byte[] aData = new byte[a_strData.Length / 2];
      for (int i = 0; i < aData.Length; i++) {
        // Convert.ToByte throws on non-hex digits; an odd trailing digit is dropped by the integer
        // halving of the length.
        aData[i] = Convert.ToByte(a_strData.Substring(i * 2, 2), 16);
      }
      int nBlockNr = aData[aData.Length-1];
      // Block 0 arriving after a nonzero block starts a new series, so the old points are dropped
      // first.
      if (nBlockNr == 0 && m_nLastBlockNr > 0)
      {
        // Clear view to avoid accumulation
        clearView();
      }
      m_nLastBlockNr = nBlockNr;

      // Get absolute time
      UInt32 nTimeMSB = aData[3];
      nTimeMSB = (nTimeMSB<<8) + aData[2];
      nTimeMSB = (nTimeMSB<<8) + aData[1];
      nTimeMSB = (nTimeMSB<<8) + aData[0];
      // Example: bytes 0x10 0x27 0x00 0x00 give 10000, which is 1000.0 s.
      double fT = nTimeMSB*0.1;
      // The first block after a reset sets the base time and the comment text.
      if (m_fT==0) {
        m_fT = fT;
        initComment();
      }
      else if(fT<m_fT) {
        // Correct time values following from one device reset
        double fTOffset = m_fT-fT;
        m_fT = fT;
        initComment();

        foreach (IXRIRIO.CalvoTo.CGraph graph in m_ctrlCalvoToControl.layoutManager.graphs) {
          for (int i = 0; i < graph.points.Count; i++) {
            graph.points[i] = new CGraphPoint(graph.points[i].X+fTOffset, graph.points[i].Y, graph.points[i].bVisible);
          }
        }

        reinitXCoordinateDictionary();
      }

      // Decompress values from data
      for (int i = 4; i < aData.Length-1;) {
        byte nT = 0;
        // Only records after the first carry a leading step byte; the first record sits at the
        // block time itself, with nT = 0.
        if (i>4) {
          nT = aData[i];
          i++;
        }
        // Last data if log incomplete
        if (nBlockNr == 0 && i==172) {
          break;
        }

        // Relative time is block time plus steps × sampling time minus base. For example, fT =
        // 1000.0, m_fT = 990.0, nT = 3 and 0.5 s sampling give 11.5 s.
        double fTActual = fT+nT*a_fSamplingTime-m_fT;

        // Unpack values from data
        UInt32 nData = aData[i+3];
        nData = (nData<<8) + aData[i+2];
        nData = (nData<<8) + aData[i+1];
        nData = (nData<<8) + aData[i];
        i += 4;
        // The low byte packs three high parts: the value divided by 50, then the tens and units of
        // the remainder. For 137 this gives nHi = 2, nMid = 3 and nLow = 7. Each part is
        // multiplied by 256 and added to one of the other bytes, so x with nH = 100 is (2·256 +
        // 100)/10 − 7.5 = 53.7.
        UInt32 nHi = (nData & 0x000000ff)/50;
        UInt32 nMid = ((nData & 0x000000ff)%50)/10;
        UInt32 nLow = ((nData & 0x000000ff)%50)%10;
        UInt32 nH = (nData & 0xff000000)>>24;
        UInt32 nM = (nData & 0x00ff0000)>>16;
        UInt32 nL = (nData & 0x0000ff00)>>8;
        
        double fX = ((nHi*256+nH)/10.0) - 7.5;
        double fW = ((nMid*256+nM)/10.0) - 7.5;
        // e is built the same way but with an offset of 127.5 instead of 7.5.
        double fE = ((nLow*256+nL)/10.0) - 127.5;

        // Read y value
        int nY = aData[i+1];
        // y is a 16-bit little-endian value, used as is.
        nY = (nY<<8) + aData[i];
        i += 2;

        // Store values as graph points
        uint nTActual = (uint)Math.Round(fTActual*10);
        // Update line
        if (m_XCoordinateDictionary.ContainsKey(nTActual)) {
          // The key is the relative time rounded to tenths, so 11.5 s becomes 115. A known key
          // overwrites that index in all four graphs, so re-decoding a block adds no duplicates.
          int nIndex = m_XCoordinateDictionary[nTActual];

          // Adopt values
          m_ctrlCalvoToControl.layoutManager.graphs[0].points[nIndex] = new CGraphPoint(fTActual, fX);
          m_ctrlCalvoToControl.layoutManager.graphs[1].points[nIndex] = new CGraphPoint(fTActual, fW);
          m_ctrlCalvoToControl.layoutManager.graphs[2].points[nIndex] = new CGraphPoint(fTActual, fE);
          m_ctrlCalvoToControl.layoutManager.graphs[3].points[nIndex] = new CGraphPoint(fTActual, nY);
        }
        // New line
        else {
          // Beyond MAX_POINTS the oldest points are cut. Because the base moves, the new time and
          // its key are recomputed.
          if (m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count > MAX_POINTS) {
            removePoints(ref fTActual);
            nTActual = (uint)Math.Round(fTActual*10);
          }

          // Clear if necessary
          if (m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count > 0 && nTActual < (uint)Math.Round(m_ctrlCalvoToControl.layoutManager.graphs[0].points[m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count - 1].X * 10)) {
            // A new key below the last point's key walks back from the end to the last point whose
            // key is not greater. All later points are then removed from all four graphs, which
            // keeps the lists time-ordered, and the dictionary is rebuilt.
            int nIndex = m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count - 1;
            while (nTActual < (uint)Math.Round(m_ctrlCalvoToControl.layoutManager.graphs[0].points[nIndex].X * 10)) {
              nIndex--;
              if (nIndex<0) {
                break;
              }
            }
            nIndex++;
            
            m_ctrlCalvoToControl.layoutManager.graphs[0].points.RemoveRange(nIndex, m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count - nIndex);
            m_ctrlCalvoToControl.layoutManager.graphs[1].points.RemoveRange(nIndex, m_ctrlCalvoToControl.layoutManager.graphs[1].points.Count - nIndex);
            m_ctrlCalvoToControl.layoutManager.graphs[2].points.RemoveRange(nIndex, m_ctrlCalvoToControl.layoutManager.graphs[2].points.Count - nIndex);
            m_ctrlCalvoToControl.layoutManager.graphs[3].points.RemoveRange(nIndex, m_ctrlCalvoToControl.layoutManager.graphs[3].points.Count - nIndex);

            reinitXCoordinateDictionary();
          }

          // A gap of more than 4 sampling times plus 10 s after the last point (12 s at 0.5 s
          // sampling) clears the view and makes this sample the new base at time 0.
          if (m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count > 0 && fTActual - m_ctrlCalvoToControl.layoutManager.graphs[0].points[m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count-1].X > (4 * a_fSamplingTime) + 10) {
            // clear and restart
            clearView();
            m_fT = fT+nT*a_fSamplingTime;
            initComment();
            fTActual = 0.0;
            nTActual = 0;
          }

          // Add to list
          m_XCoordinateDictionary.Add(nTActual, m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count);

          // Add values
          m_ctrlCalvoToControl.layoutManager.graphs[0].points.Add(new CGraphPoint(fTActual, fX));
          m_ctrlCalvoToControl.layoutManager.graphs[1].points.Add(new CGraphPoint(fTActual, fW));
          m_ctrlCalvoToControl.layoutManager.graphs[2].points.Add(new CGraphPoint(fTActual, fE));
          m_ctrlCalvoToControl.layoutManager.graphs[3].points.Add(new CGraphPoint(fTActual, nY));
        }
      }

      // Repaints once per block rather than once per record.
      invokeUpdate();
    }

    /// <summary>
    /// fDiff is the time of the point that becomes first after the cut, so the remaining points
    /// start at 0 and the base moves forward by the same amount. The caller's new time is shifted
    /// likewise. The MAX_POINTS check ensures there are more than MAX_POINTS_REMOVE points.
    /// </summary>
    private void removePoints(ref double a_fTime) {
      double fDiff = m_ctrlCalvoToControl.layoutManager.graphs[0].points[MAX_POINTS_REMOVE].X;
      m_fT += fDiff;
      a_fTime = a_fTime-fDiff;
      initComment();

      foreach (IXRIRIO.CalvoTo.CGraph graph in m_ctrlCalvoToControl.layoutManager.graphs) {
        graph.points.RemoveRange(0, MAX_POINTS_REMOVE);

        for (int i = 0; i < graph.points.Count; i++) {
          CGraphPoint graphPoint = graph.points[i];
          graph.points[i] = new CGraphPoint(graphPoint.X-fDiff, graphPoint.Y);
        }
      }

      reinitXCoordinateDictionary();
    }

    /// <summary>
    /// Rebuilds the time-to-index map from graph 0 alone, which works only because all four graphs
    /// keep equal, index-aligned point lists. Two points that round to the same tenth of a second
    /// would make Add throw.
    /// </summary>
    private void reinitXCoordinateDictionary() {
      m_XCoordinateDictionary.Clear();
      int nIndex = 0;
      foreach (CGraphPoint value in m_ctrlCalvoToControl.layoutManager.graphs[0].points) {
        m_XCoordinateDictionary.Add((uint)Math.Round(value.X * 10), nIndex);
        nIndex++;
      }
    }
    #endregion

    #region IDataExport

    //--------------------------------------------------------------------------
    public virtual void exportToDataSet(IXRIRIO.TurboDataSet.CTurboDataSet a_dataSet) {
      // Graph
      IXRIRIO.TurboDataSet.CTurboDataTable dataTable = m_ctrlCalvoToControl.generateDataTable();
      // The table is generated by the control from its current graphs and renamed to DATALOGGER
      // inside the data set.
      a_dataSet.addTable(dataTable);
      a_dataSet.changeTableName(dataTable, "DATALOGGER");
    }
    #endregion
  }
}
