/*
 * Shows one bar graph of device parameters in a chart control and moves its values between the
 * device, files and a data set. create reads a flat parameter list whose entries come in a fixed
 * order. createControl takes the layout entries and builds the control. create then takes two
 * start, end, step ranges and a Y scale factor and stores them with the bar graph in m_graphInfo,
 * which every later method reads. read fetches all values once through an asynchronous protocol
 * group from createReadGroup. setOnline starts or stops a background thread whenever online mode
 * or visibility changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using IXRIRIO.BaseInterfaces;
using IXRIRIO.DeviceModule;
using IXRIRIO.CalvoTo;
using IXRIRIO.PureBaseTools;
using IXRIRIO.SdcCOMInterface;
using IXRIRIO.TroFileManager;
using IXRIRIO.TurboDataSet;
using MethodInvoker = System.Windows.Forms.MethodInvoker;
    
namespace IXRIRIO.ZenvitecCommonSIF
{
    public class CHistogrammReplaceSIF : IfSIF, IDisposable
    {
        #region Faktoren
        /// <summary>
        /// Name given to the exported data table in exportToDataSet; it is the first entry of the
        /// create list.
        /// </summary>
        protected string m_strExportName = "";
        private string m_strLanguage = "eng";
        protected CIGfTVControl m_ctrlCalvoToControl;
        protected CGraphInfo m_graphInfo;
        protected CMyWorkerThread m_OnlineThread;
        protected IfProtocolAdapter m_protocolAdapter;
        private event WM_UpdateDelegate m_WM_UpdateEvent;
        private event WM_PrintDelegate m_WM_PrintEvent;
        /// <summary>
        /// Set by a device read or by going online; cleared by reinitialize, readFromFile and
        /// writeToFile, and returned by checkModified.
        /// </summary>
        protected bool m_bChanged;
        /// <summary>
        /// m_bVisible and m_bOnline together decide in setOnline whether the online thread runs;
        /// neither one alone starts it.
        /// </summary>
        private bool m_bVisible;
        private bool m_bOnline;
        #endregion Faktoren

        #region Konstruktion
        public CHistogrammReplaceSIF() { }
        #endregion Konstruktion

        #region Eigenschaften
        public CIGfTVControl control { get { return m_ctrlCalvoToControl; } }
        internal CGraphInfo graphInfo { get { return m_graphInfo; } }
        #endregion Eigenschaften

        #region Funktionen
        #region SifBase-Implementierung
        /// <summary>
        /// The control can be built only once per instance: a second call throws
        /// InvalidOperationException because m_ctrlCalvoToControl is already set. createControl
        /// advances nOffset past the layout entries, so the range entries read here start right
        /// after them.
        /// </summary>
        public virtual Control create(string a_strApplicationTitle, CParameterDataList a_dataList)
        {
            if (m_ctrlCalvoToControl != null) { throw new InvalidOperationException(); }

            int nOffset = 0;
            CBarGraph graph = createControl(a_dataList, ref nOffset);

            List<int> xList = new List<int>();
            // Inclusive range given as start, end and step: 10, 14, 2 yields 10, 12, 14.
            for (int i = a_dataList[nOffset].intValue; i <= a_dataList[nOffset + 1].intValue; i += a_dataList[nOffset + 2].intValue) { xList.Add(i); }
            nOffset += 3;

            // read and readFromFile multiply incoming values by this factor, and writeToFile
            // divides by it.
            double convertFactorY = a_dataList[nOffset].doubleValue;
            nOffset++;

            List<int> commIDs = new List<int>();
            // Second range in the same start, end, step form, passed last to CGraphInfo.
            for (int i = a_dataList[nOffset].intValue; i <= a_dataList[nOffset + 1].intValue; i += a_dataList[nOffset + 2].intValue) { commIDs.Add(i); }
            nOffset += 3;
            
            m_graphInfo = new CGraphInfo(graph, null, xList, 0.0, convertFactorY, null, commIDs);

            // reinitialize reads m_graphInfo, so it can run only after the assignment above; it
            // fills the placeholder points and redraws.
            reinitialize();
            return m_ctrlCalvoToControl; 
        }
        
        /// <summary>
        /// Takes layout entries in this order from a_nOffset: export name, graph name, value-table
        /// flag, X name, X unit, a label count n and then n labels, eight Y axis entries, comment,
        /// legend flag, grid color, grid X and Y flags, then bar name, short name and color. With
        /// three labels it advances a_nOffset by 25. A flag is true when its integer is nonzero.
        /// </summary>
        protected CBarGraph createControl (CParameterDataList a_dataList, ref int a_nOffset)
        {
            m_strExportName = a_dataList[a_nOffset].Value;
            a_nOffset++;
            m_ctrlCalvoToControl = new CIGfTVControl();
            m_ctrlCalvoToControl.MinimumSize = new System.Drawing.Size(500, 275);
            m_ctrlCalvoToControl.Location = new System.Drawing.Point(0, 0);

            m_ctrlCalvoToControl.layoutManager.graphName = new CGraphName(a_dataList[a_nOffset].Value); a_nOffset++;
            m_ctrlCalvoToControl.valueTableAvailable = a_dataList[a_nOffset].intValue != 0; a_nOffset++;
            m_ctrlCalvoToControl.enableXLines = false;
            m_ctrlCalvoToControl.unlockYAvailable = false;

            string strXName = a_dataList[a_nOffset].Value; a_nOffset++;
            string strXUnit = a_dataList[a_nOffset].Value; a_nOffset++;
            string[] xValues = new string[a_dataList[a_nOffset].intValue]; a_nOffset++;
            for (int i = 0; i < xValues.Length; i++) { xValues[i] = a_dataList[a_nOffset].Value; a_nOffset++; }
            m_ctrlCalvoToControl.layoutManager.XAxe = new CXFixedXAxe(xValues);
            ((CXFixedXAxe)m_ctrlCalvoToControl.layoutManager.XAxe).rangeStrings = true;
            m_ctrlCalvoToControl.layoutManager.XAxe.name = strXName;
            m_ctrlCalvoToControl.layoutManager.XAxe.unit = strXUnit;

            // Offsets +2 to +7 go to the CYAxe constructor and +0, +1 are name and unit, so the
            // whole eight-entry block is read before the offset moves.
            CYAxe[] yAxis = new CYAxe[1]
            {
                new CYAxe(a_dataList[a_nOffset + 2].doubleValue, a_dataList[a_nOffset + 3].doubleValue,
                          a_dataList[a_nOffset + 4].doubleValue, a_dataList[a_nOffset + 5].doubleValue,
                          a_dataList[a_nOffset + 6].doubleValue, a_dataList[a_nOffset + 7].Value)
            };
            yAxis[0].name = a_dataList[a_nOffset].Value; yAxis[0].unit = a_dataList[a_nOffset + 1].Value;
            a_nOffset += 8;
            m_ctrlCalvoToControl.layoutManager.YAxes = yAxis;

            m_ctrlCalvoToControl.layoutManager.comment = new CComment(a_dataList[a_nOffset].Value); a_nOffset++;
            m_ctrlCalvoToControl.layoutManager.showLegend = a_dataList[a_nOffset].intValue != 0; a_nOffset++;

            // The single grid is tied to the control's only Y axis.
            m_ctrlCalvoToControl.layoutManager.grids = new CGrid[1];
            m_ctrlCalvoToControl.layoutManager.grids[0] = new CGrid();
            m_ctrlCalvoToControl.layoutManager.grids[0].color = a_dataList[a_nOffset].colorValue; a_nOffset++;
            m_ctrlCalvoToControl.layoutManager.grids[0].YAxe = m_ctrlCalvoToControl.layoutManager.YAxes[0];
            m_ctrlCalvoToControl.layoutManager.grids[0].X = a_dataList[a_nOffset].intValue != 0; a_nOffset++;
            m_ctrlCalvoToControl.layoutManager.grids[0].Y = a_dataList[a_nOffset].intValue != 0; a_nOffset++;
            
            // The bar shares that same Y axis; it is returned so create can pair it with the
            // ranges in m_graphInfo.
            CBarGraph pGraph = new CBarGraph();
            pGraph.name = a_dataList[a_nOffset].Value; a_nOffset++;
            pGraph.shortName = a_dataList[a_nOffset].Value; a_nOffset++;
            pGraph.color = a_dataList[a_nOffset].colorValue; a_nOffset++;
            pGraph.YAxe = m_ctrlCalvoToControl.layoutManager.YAxes[0];
            
            m_ctrlCalvoToControl.layoutManager.graphs = new CGraph[1] { pGraph };

            return pGraph;
        }

		#region Eigenschaften
        public virtual WM_UpdateDelegate WM_UpdateEvent { get { return m_WM_UpdateEvent; } set { m_WM_UpdateEvent = value; } }
        public virtual WM_PrintDelegate WM_PrintEvent { get { return m_WM_PrintEvent; } set { m_WM_PrintEvent = value; } }
		#endregion Eigenschaften

		#region Operationen
        /// <summary>
        /// show and hide only change visibility; setOnline then starts or stops the thread
        /// depending on both visibility and online mode.
        /// </summary>
        public void show()
        {
            m_bVisible = true;
            setOnline();
        }
        public void hide()
        {
            m_bVisible = false;
            setOnline();
        }
		#endregion Operationen

		#region Parameteraußtausch
        public virtual void updateToSIF(CParameterDataList a_dataList)
        {
        }
        /// <summary>
        /// Reapplies six text entries in order: graph name, X axis name, Y axis name, comment, bar
        /// name, short name. It writes into the existing control, so create must have run first.
        /// </summary>
        public void updateFromSIF(CParameterDataList a_dataList)
        {
            int nOffset = 0;

                m_ctrlCalvoToControl.layoutManager.graphName = new CGraphName(a_dataList[nOffset].Value); nOffset++;
                m_ctrlCalvoToControl.layoutManager.XAxe.name = a_dataList[nOffset].Value; nOffset++;
                m_ctrlCalvoToControl.layoutManager.YAxes[0].name = a_dataList[nOffset].Value; nOffset++;
                m_ctrlCalvoToControl.layoutManager.comment = new CComment(a_dataList[nOffset].Value); nOffset++;

                m_ctrlCalvoToControl.layoutManager.graphs[0].name = a_dataList[nOffset].Value; nOffset++;
                m_ctrlCalvoToControl.layoutManager.graphs[0].shortName = a_dataList[nOffset].Value; nOffset++;

                updateWithTable();
        }
        public virtual void print(Graphics a_g, Rectangle a_Rect)
        {
            m_ctrlCalvoToControl.print(a_g, a_Rect);
        }
        /// <summary>
        /// Reads every value once and replaces the bar points. It returns false when no protocol
        /// adapter is set or when any item comes back with a nonzero state.
        /// </summary>
        public virtual bool read(CParameterDataList a_dataList, progressDelegate a_ProgressDelegate)
        {
            if (m_protocolAdapter == null) { return false; }

            bool bVisible = false;

            Dictionary<int, int> dictCommIDsToIndexInItems;
            List<string> itemList;
            // dictCommIDsToIndexInItems maps each comm ID to its position in retVal and retState.
            string strGuid = createReadGroup(out itemList, out dictCommIDsToIndexInItems);

            string[] retVal = null;
            byte[] retState = null;
            try
            {
            m_protocolAdapter.readGroupAsyncPrepare(strGuid);

            IXRIRIO.BaseInterfaces.TServerProperties serverProps = m_protocolAdapter.getServerProperties();
            byte finished = 0;
            byte asyncError = 0;
            // Polls every nPing * 4 + 2000 ms until the server reports 100 percent; nPing 50 gives
            // 2200 ms per poll. Progress is scaled to the item count: 50 percent of 8 items
            // reports 4.
            while (finished < 100)
            {
                Thread.Sleep(serverProps.nPing * 4 + 2000);
                m_protocolAdapter.getAsyncGroupState(strGuid, out asyncError, out finished);
                a_ProgressDelegate(finished * itemList.Count / 100);
            }

            m_protocolAdapter.readGroup(strGuid, out retVal, out retState);
            }
            finally
            {
                // The group is cleared even when a protocol call throws; the exception still
                // leaves the method before the points are touched.
                m_protocolAdapter.clearGroup(strGuid);
            }

            graphInfo.graph.points.Clear();

            for (int i = 0; i < graphInfo.YParameterIDs.Count; i++)
            {
                string strValue = retVal[dictCommIDsToIndexInItems[graphInfo.YCommIDs[i]]];
                double d = 0.0;
                // An item with a nonzero state is drawn hidden and makes the method return false.
                // A value that does not parse under the invariant culture is also hidden, but it
                // does not change the result.
                bool bVis = retState[dictCommIDsToIndexInItems[graphInfo.YCommIDs[i]]] == 0;
                if (!bVis) { bVisible = true; }
                bVis &= double.TryParse(strValue, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
                // d stays 0 when parsing fails; a value of "12.5" with factor 2 is stored as 25.
                graphInfo.graph.points.Add(new CGraphPoint(i, d * graphInfo.convertFactorY, bVis));
            }
            // A hidden trailing point at X equal to the parameter count follows the per-parameter
            // points, as reinitialize and readFromFile also append.
            m_graphInfo.graph.points.Add(new CGraphPoint(m_graphInfo.YParameterIDs.Count, 0.0, false));

            // Final progress is retState.Length, the distinct item count that getReadItemCount
            // also reports.
            a_ProgressDelegate(retState.Length);
            // read may run off the UI thread, so the redraw goes through the invoking wrapper.
            invokedUpdateWithTable();
            m_bChanged = true;
            
            return !bVisible;
        }
        /// <summary>
        /// Counts distinct comm IDs, the same number of items that createReadGroup registers: 5, 7,
        /// 5 gives 2.
        /// </summary>
        public int getReadItemCount() {
            Dictionary<int, int> itemsUsed = new Dictionary<int, int>();
            foreach (int nCommID in m_graphInfo.YCommIDs)
            {
                if (!itemsUsed.ContainsKey(nCommID)) 
                { 
                    itemsUsed.Add(nCommID, nCommID); 
                }
            }
            return itemsUsed.Count;
        }

        /// <summary>
        /// Does nothing and reports success; getWriteItemCount reports zero items to match.
        /// </summary>
        public virtual bool write(CParameterDataList a_dataList, progressDelegate a_ProgressDelegate)
        {
            return true;
        }
        public int getWriteItemCount() { return 0; }
		#endregion Parameteraußtausch

		#region Operationsmodus
		/// <summary>
		/// Going through setOnline means that leaving online mode stops the thread and waits for
		/// it.
		/// </summary>
		public void setOperatingMode(bool a_bOnline)
		{
			m_bOnline = a_bOnline;
			setOnline();
		}
		#endregion Operationsmodus

        #region Sonstiges
        /// <summary>
        /// Only a real change reaches the control, and only once the control exists; the update
        /// event is then raised with this instance as sender.
        /// </summary>
        public void setLanguage(string a_strLanguage)
        {
            if (m_strLanguage != a_strLanguage)
            {
                m_strLanguage = a_strLanguage;
                if (m_ctrlCalvoToControl != null)
                {
                    m_ctrlCalvoToControl.setLanguage(a_strLanguage);
                    m_WM_UpdateEvent(EventArgs.Empty, this);
                }
            }
        }
        public void setCommunication(ISdcCOMInterface a_Sdc)
        {
            // Rejected while online because the running thread was built with the adapter that was
            // current at its start.
            if (m_bOnline) { throw new InvalidOperationException("Kommunikation darf nicht im Onlinemodus geändert werden."); }
            m_protocolAdapter = a_Sdc.getProtocolAdapter();
        }
        #endregion Sonstiges
        #endregion SifBase-Implementierung

        /// <summary>
        /// reinitialize resets the axes and points first; then one point per parameter ID is read
        /// from the file.
        /// </summary>
        public virtual void readFromFile(CTroFile a_file)
        {
            reinitialize();
            m_graphInfo.graph.points.Clear();
            for (int i = 0; i < m_graphInfo.YParameterIDs.Count; i++)
            {
                // Values are looked up by the ID's decimal string, and commas become dots, so
                // "1,5" and "1.5" both parse as 1.5.
                string strValue = a_file.parameterData.getByTroItem(m_graphInfo.YParameterIDs[i].ToString()).Value.Replace(',', '.');
                double d = 0.0;
                bool bVis = true;
                // A value that cannot be parsed gives a hidden point with value 0.
                bVis &= double.TryParse(strValue, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
                m_graphInfo.graph.points.Add(new CGraphPoint(i, d * m_graphInfo.convertFactorY, bVis));
            }
            m_graphInfo.graph.points.Add(new CGraphPoint(m_graphInfo.YParameterIDs.Count, 0.0, false));
            updateWithTable();
            // Freshly loaded values count as unmodified.
            m_bChanged = false;
        }
        /// <summary>
        /// Writes one parameter per ID with value Y / convertFactorY in the invariant culture, its
        /// comm ID, and a flag of 2 for visible points or 1 otherwise; Y 25 with factor 2 stores
        /// "12.5". The trailing point is not written.
        /// </summary>
        public virtual void writeToFile(CTroFile a_file)
        {
            for (int i = 0; i < m_graphInfo.YParameterIDs.Count; i++)
            {
                int nVis = 1;
                if (m_graphInfo.graph.points[i].bVisible) { nVis = 2; }
                a_file.parameterData.add(new CTroParameter(m_graphInfo.YParameterIDs[i].ToString(), (m_graphInfo.graph.points[i].Y / m_graphInfo.convertFactorY).ToString(CultureInfo.InvariantCulture), m_graphInfo.YCommIDs[i].ToString(), nVis));
            }
            m_bChanged = false;
        }
        
        #region SifCommon-Implementierung
        public bool checkModified()
        {
            return m_bChanged;
        }
        /// <summary>
        /// When called off the UI thread it re-invokes itself on the control's thread, where
        /// InvokeRequired is false and reinitialize runs.
        /// </summary>
        public void invokedReinitialize()
        {
            if (m_ctrlCalvoToControl.InvokeRequired)
            {
                m_ctrlCalvoToControl.Invoke(new MethodInvoker(invokedReinitialize));
                return;
            }

            reinitialize();
        }
        /// <summary>
        /// Resets both axes to their default ranges, replaces all points with hidden zero points
        /// (one per parameter ID plus the trailing point), then clears m_bChanged.
        /// </summary>
        public virtual void reinitialize()
        {
            m_ctrlCalvoToControl.layoutManager.XAxe.currentMin = m_ctrlCalvoToControl.layoutManager.XAxe.defaultMin;
            m_ctrlCalvoToControl.layoutManager.XAxe.currentRange = m_ctrlCalvoToControl.layoutManager.XAxe.defaultRange;
            foreach (CYAxe yAxe in m_ctrlCalvoToControl.layoutManager.YAxes)
            {
                yAxe.currentMin = yAxe.defaultMin;
                yAxe.currentRange = yAxe.defaultRange;
            }

            m_graphInfo.graph.points.Clear();
            for (int i = 0; i < m_graphInfo.YParameterIDs.Count; i++)
            {
                m_graphInfo.graph.points.Add(new CGraphPoint(0, 0, false));
            }
            m_graphInfo.graph.points.Add(new CGraphPoint(m_graphInfo.YParameterIDs.Count, 0, false));
            m_graphInfo.applyDefaults();
            updateWithTable();
            m_bChanged = false;
        }
        /// <summary>
        /// The exported table is renamed to the export name read in create.
        /// </summary>
        public virtual void exportToDataSet(CTurboDataSet a_dataSet)
        {
            CTurboDataTable dataTable = m_ctrlCalvoToControl.generateDataTable();
            a_dataSet.addTable(dataTable);
            a_dataSet.changeTableName(dataTable, m_strExportName);
        }
        /// <summary>
        /// Setting the field to null makes a second Dispose do nothing.
        /// </summary>
        public void Dispose()
        {
            if (m_ctrlCalvoToControl != null)
            {
                m_ctrlCalvoToControl.Dispose();
                m_ctrlCalvoToControl = null;
            }
        }
        #endregion SifCommon-Implementierung

        #region Onlinefunktionen
        private void setOnline()
        {
            bool bOnline = m_bOnline && m_bVisible;
            if (bOnline)
            {
                // Start is skipped when a thread already exists, so repeated show calls create no
                // second thread; going live marks the graph changed.
                if (m_OnlineThread == null)
                {
                    createOnlineThread();
                    m_OnlineThread.startThread();

                    m_bChanged = true;
                }
            }
            else
            {
                if (m_OnlineThread != null)
                {
                    m_OnlineThread.stopThread();
                    // Waits through waitForTerminate before the field is cleared, so a later start
                    // creates a fresh thread.
                    m_OnlineThread.waitForTerminate(true);
                    m_OnlineThread = null;
                }
            }
        }

        /// <summary>
        /// Overridable so a derived class can supply its own thread; this one gets the current
        /// protocol adapter.
        /// </summary>
        protected virtual void createOnlineThread()
        {
            m_OnlineThread = new CHistogrammReplaceOnlineThread(m_protocolAdapter, this);
        }

        /// <summary>
        /// Marshals a layout-only redraw onto the control's thread; invokedUpdateWithTable does the
        /// same for updateWithTable.
        /// </summary>
        internal void invokedUpdate()
        {
            if (m_ctrlCalvoToControl.InvokeRequired)
            {
                m_ctrlCalvoToControl.Invoke(new MethodInvoker(update));
                return;
            }

            update();
        }
        internal void invokedUpdateWithTable()
        {
            if (m_ctrlCalvoToControl.InvokeRequired)
            {
                m_ctrlCalvoToControl.Invoke(new MethodInvoker(updateWithTable));
                return;
            }

            updateWithTable();
        }
        /// <summary>
        /// The only difference between the two redraws is the flag: false here, true in
        /// updateWithTable.
        /// </summary>
        protected virtual void update()
        {
            m_ctrlCalvoToControl.calculateLayout(false);
            m_ctrlCalvoToControl.invalidateNow();
        }
        protected virtual void updateWithTable()
        {
            m_ctrlCalvoToControl.calculateLayout(true);
            m_ctrlCalvoToControl.invalidateNow();
        }
        #endregion Onlinefunktionen

        /// <summary>
        /// Returns a new group named by a GUID that holds each distinct comm ID once, as its
        /// decimal string, plus a map from comm ID to item index. For comm IDs 5, 7, 5 the items
        /// are "5", "7" and the map is 5 to 0, 7 to 1. The caller must clear the group.
        /// </summary>
        internal string createReadGroup(out List<string> a_strItems, out Dictionary<int, int> a_dictItems)
        {
            string strGUID = Guid.NewGuid().ToString();
            a_strItems = new List<string>();
            a_dictItems = new Dictionary<int, int>();
            foreach (int nCommID in m_graphInfo.YCommIDs)
            {
                if (!a_dictItems.ContainsKey(nCommID)) 
                { 
                    a_dictItems.Add(nCommID, a_strItems.Count); 
                    a_strItems.Add(nCommID.ToString()); 
                }
            }
            m_protocolAdapter.addItemListToGroup(strGUID, a_strItems.ToArray());
            return strGUID;
        }
        #endregion Funktionen
    }
}
