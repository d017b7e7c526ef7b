/*
 * Histogram SIF that keeps one raw integer count per bar and draws each bar as that count's
 * percentage of the sum of all positive counts. Counts come from a one-shot device read, from a
 * file, or from the online thread; calcualteAndUpdatePoints then rebuilds the graph points from
 * them and appends a trailing point flagged false. create reads three ID ranges and two factors
 * from the parameter list after the entries consumed by createControl, and must run before the
 * other members, because reinitialize sizes the count array from the Y parameter IDs. updateToSIF
 * only decides whether the next redraw adds a column "n" with the raw counts to the control's data
 * table.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using IXRIRIO.DeviceModule;
using IXRIRIO.PureBaseTools;
using IXRIRIO.BaseInterfaces;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.TroFileManager;
using IXRIRIO.TurboDataSet;

namespace IXRIRIO.ZenvitecCommonSIF
{
    public class CSumHistogrammReplaceSIF : CHistogrammReplaceSIF
    {
        /// <summary>
        /// One count per Y parameter ID; -1 marks an item that failed to read.
        /// </summary>
        private int[] m_nRawValues;
        private bool m_bShowRawValues;

        internal int[] rawValues
        {
            get { return m_nRawValues; }
            set { m_nRawValues = value; }
        }

        public override Control create(string a_strApplicationTitle, CParameterDataList a_dataList)
        {
            // create may run only once per instance; a second call throws.
            if (m_ctrlCalvoToControl != null)
                throw new InvalidOperationException();

            int nCurDataListPos = 0;

            // createControl reads the leading entries and advances nCurDataListPos past them.
            CalvoTo.CBarGraph barGraph = createControl(a_dataList, ref nCurDataListPos);

            m_ctrlCalvoToControl.valuesModeChanged += m_ctrlCalvoToControl_valuesModeChanged;

            List<int> xParameterIDs = new List<int>();
            // Each range takes three entries: start, inclusive end and step, e.g. 100, 104, 2
            // gives 100, 102, 104. The step must be positive for the loop to end when start is not
            // above end.
            for (int i = a_dataList[nCurDataListPos].intValue; i <= a_dataList[nCurDataListPos + 1].intValue; i += a_dataList[nCurDataListPos + 2].intValue)
                xParameterIDs.Add(i);

            nCurDataListPos += 3;

            double decimalFactorY = a_dataList[nCurDataListPos].doubleValue;

            nCurDataListPos++;

            List<int> yParameterIDs = new List<int>();
            for (int i = a_dataList[nCurDataListPos].intValue; i <= a_dataList[nCurDataListPos + 1].intValue; i += a_dataList[nCurDataListPos + 2].intValue)
                yParameterIDs.Add(i);

            nCurDataListPos += 3;

            double dConvFactorY = a_dataList[nCurDataListPos].doubleValue;

            nCurDataListPos++;

            List<int> yCommIDs = new List<int>();
            for (int i = a_dataList[nCurDataListPos].intValue; i <= a_dataList[nCurDataListPos + 1].intValue; i += a_dataList[nCurDataListPos + 2].intValue)
                yCommIDs.Add(i);

            nCurDataListPos += 3;

            m_graphInfo = new CGraphInfo(barGraph, yParameterIDs, xParameterIDs, 0.0, decimalFactorY, null, yCommIDs);

            // Runs after m_graphInfo is set, because reinitialize sizes the count array from its Y
            // parameter IDs.
            reinitialize();
            
            return m_ctrlCalvoToControl;
        }

        /// <summary>
        /// A change of values mode always redraws through updateWithTable, which lays the control
        /// out with its table.
        /// </summary>
        private void m_ctrlCalvoToControl_valuesModeChanged(object sender, EventArgs e)
        {
            updateWithTable();
        }

        public override void readFromFile(CTroFile a_file)
        {
            reinitialize();
            m_graphInfo.graph.points.Clear();
            // The loop runs over XParameterIDs but also indexes YParameterIDs and m_nRawValues, so
            // those must hold at least as many entries.
            for (int i = 0; i < m_graphInfo.XParameterIDs.Count; i++)
            {
                // Commas become dots so both decimal separators parse under the invariant culture,
                // e.g. "12,5" reads as 12.5.
                string strValue = a_file.parameterData.getByTroItem(m_graphInfo.XParameterIDs[i].ToString()).Value.Replace(',', '.');
                double dValue = 0.0;
                bool bValid = true;
                bValid &= double.TryParse(strValue, NumberStyles.Float, CultureInfo.InvariantCulture, out dValue);
                m_graphInfo.graph.points.Add(new CalvoTo.CGraphPoint(i, dValue * m_graphInfo.convertFactorY, bValid));

                strValue = a_file.parameterData.getByTroItem(m_graphInfo.YParameterIDs[i].ToString()).Value.Replace(',', '.');
                dValue = 0.0;
                bValid &= double.TryParse(strValue, NumberStyles.Float, CultureInfo.InvariantCulture, out dValue);
                // The Y parameter value is truncated into the raw count; an unparsable value gives
                // 0.
                m_nRawValues[i] = (int)dValue;
            }
            // Trailing point at index YParameterIDs.Count, flagged false, matching what
            // calcualteAndUpdatePoints appends.
            m_graphInfo.graph.points.Add(new CalvoTo.CGraphPoint(m_graphInfo.YParameterIDs.Count, 0.0, false));
            updateWithTable();
            // A freshly loaded state counts as unmodified.
            m_bChanged = false;
        }

        public override void writeToFile(CTroFile a_file)
        {
            for (int i = 0; i < m_graphInfo.XParameterIDs.Count; i++)
            {
                int nEditable = 1;
                // Points flagged true are written with editable level 2, all others with 1.
                if (m_graphInfo.graph.points[i].bVisible)
                    nEditable = 2;

                // Dividing by convertFactorY undoes the scaling applied in readFromFile, so a
                // save-then-load cycle keeps the same Y.
                a_file.parameterData.add(new CTroParameter(m_graphInfo.XParameterIDs[i].ToString(), (m_graphInfo.graph.points[i].Y / m_graphInfo.convertFactorY).ToString(CultureInfo.InvariantCulture), "", nEditable));
                // The raw count is stored under the Y parameter ID, with the matching comm ID as
                // the third field.
                a_file.parameterData.add(new CTroParameter(m_graphInfo.YParameterIDs[i].ToString(), m_nRawValues[i].ToString(), m_graphInfo.YCommIDs[i].ToString(), nEditable));
            }
            m_bChanged = false;
        }

        protected override void createOnlineThread()
        {
            m_OnlineThread = new CSumHistogrammReplaceOnlineThread(m_protocolAdapter, this);
        }

        public override void reinitialize()
        {
            // Any previous counts are discarded; the new array has one zeroed entry per Y
            // parameter ID.
            m_nRawValues = new int[m_graphInfo.YParameterIDs.Count];
            for (int i = 0; i < m_nRawValues.Length; i++)
                m_nRawValues[i] = 0;

            base.reinitialize();
        }

        public override bool read(CParameterDataList a_dataList, progressDelegate a_ProgressDelegate)
        {
            // Without a protocol adapter nothing is read and the method reports failure.
            if (m_protocolAdapter == null)
                return false;

            bool bNoError = false;

            // Read all channels at once
            Dictionary<int, int> dictValueIndex;
            List<string> newReadIDs;
            // The group is created outside the try block, so a failure here propagates without a
            // clearGroup call.
            string strReadGroupID = createReadGroup(out newReadIDs, out dictValueIndex);
            string[] asValues = null;
            byte[] abDataErrors = null;
            try
            {
            m_protocolAdapter.readGroupAsyncPrepare(strReadGroupID);

            TServerProperties serverProperties = m_protocolAdapter.getServerProperties();
            byte bReadState = 0;
            byte iReadError = 0;
            // Polls the asynchronous read until its state reaches 100, waiting nPing * 4 + 2000 ms
            // each round, e.g. 2400 ms for nPing 100.
            while (bReadState < 100)
            {
                System.Threading.Thread.Sleep(serverProperties.nPing * 4 + 2000);
                m_protocolAdapter.getAsyncGroupState(strReadGroupID, out iReadError, out bReadState);
                // Progress is scaled to the item count: state 50 with 20 items reports 10.
                a_ProgressDelegate((bReadState * newReadIDs.Count) / 100);
            }
            m_protocolAdapter.readGroup(strReadGroupID, out asValues, out abDataErrors);
            }
            finally
            {
                // The group is cleared even when the read throws.
                m_protocolAdapter.clearGroup(strReadGroupID);
            }
            for (int i = 0; i < graphInfo.YParameterIDs.Count; i++)
            {
                string strValue = asValues[dictValueIndex[graphInfo.YCommIDs[i]]];
                double dValue = -1.0;
                // Any nonzero error byte marks the item as failed, not only bit 0 as in the online
                // thread.
                bool bValid = (abDataErrors[dictValueIndex[graphInfo.YCommIDs[i]]] == 0);
                if (!bValid)
                {
                    // Set when any item reports an error; the method then returns false, although
                    // all other counts are still stored.
                    bNoError = true;
                }
                
                bValid &= double.TryParse(strValue, NumberStyles.Float, CultureInfo.InvariantCulture, out dValue);
                // Failed or unparsable items get the count -1.
                m_nRawValues[i] = bValid ? (int)dValue : -1;
            }

            calcualteAndUpdatePoints();
            a_ProgressDelegate(abDataErrors.Length);

            // Values read from the device mark the SIF as modified.
            m_bChanged = true;
            invokedUpdateWithTable();
            return !bNoError;
        }

        internal void calcualteAndUpdatePoints()
        {
            // The points are cleared first, so when the sum is 0 the graph stays empty until
            // reinitialization.
            graphInfo.graph.points.Clear();
            double dSum = 0.0;

            // Only positive counts enter the sum; -1 error markers and zeros are left out.
            for(int i=0;i<m_nRawValues.Length;i++)
                if (m_nRawValues[i] > 0)
                    dSum += m_nRawValues[i];

            // Reached when every count is zero or negative, or when there are no counts.
            if (dSum == 0.0)
            {
                invokedReinitialize();
                return;
            }

            // Example: counts 1, 3 and -1 give a sum of 4 and points of 25, 75 and -25 (times
            // convertFactorY); only the -1 point is flagged false, and a zero count gives 0
            // flagged true.
            for (int i = 0; i < m_nRawValues.Length; i++)
                graphInfo.graph.points.Add(new CalvoTo.CGraphPoint(i, m_nRawValues[i] * 100.0 / dSum * graphInfo.convertFactorY, (m_nRawValues[i] >= 0)));
            m_graphInfo.graph.points.Add(new CalvoTo.CGraphPoint(m_graphInfo.YParameterIDs.Count, 0.0, false));
        }

        protected override void update()
        {
            // Unlike updateWithTable, the layout includes the table only while raw values are
            // shown.
            m_ctrlCalvoToControl.calculateLayout(m_bShowRawValues);
            if (m_bShowRawValues)
            {
                CTurboDataTable table = m_ctrlCalvoToControl.getDataTable();
                if (table != null)
                {
                    // Rows beyond the table's row count are skipped, so a shorter table shows only
                    // the first counts.
                    table.addColumn("n");
                    for (int i = 0; i < m_nRawValues.Length; i++)
                    {
                        if (i >= table.getRowCount())
                            break;
                        table.setItem("n", i, m_nRawValues[i].ToString()); 
                    }
                    m_ctrlCalvoToControl.updatedDataTable();
                }
            }
            // A missing data table skips the column but still repaints.
            m_ctrlCalvoToControl.invalidateNow();
        }

        protected override void updateWithTable()
        {
            m_ctrlCalvoToControl.calculateLayout(true);
            if (m_bShowRawValues)
            {
                CTurboDataTable table = m_ctrlCalvoToControl.getDataTable();
                if (table != null)
                {
                    table.addColumn("n");
                    for (int i = 0; i < m_nRawValues.Length; i++)
                    {
                        if (i >= table.getRowCount())
                            break;
                        table.setItem("n", i, m_nRawValues[i].ToString());
                    }
                    m_ctrlCalvoToControl.updatedDataTable();
                }
            }
            m_ctrlCalvoToControl.invalidateNow();
        }

        public override void updateToSIF(CParameterDataList a_dataList)
        {
            // The first entry is a flag value; the raw-count column is shown only if a later entry
            // equals it, e.g. 3, 1, 3 turns it on. Nothing is repainted here.
            m_bShowRawValues = false;
            int flagsValue = a_dataList[0].intValue;
            for (int i = 1; i < a_dataList.Count; i++)
            {
                if (flagsValue == a_dataList[i].intValue)
                {
                    m_bShowRawValues = true;
                    break;
                }
            }
        }
    }
}
