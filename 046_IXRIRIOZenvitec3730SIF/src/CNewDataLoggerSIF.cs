/*
 * Feeds a four-trace chart control (x, w, e, y over time) with data logger samples, and saves and
 * restores those samples. Samples arrive as hex strings. read fetches them block by block through
 * the protocol adapter, and decompressAndAddData, which is public, can also take them directly; it
 * unpacks each record, turns its time into a value relative to the shared origin m_fT, and appends
 * or overwrites one point in each of the four graphs. m_XCoordinateDictionary finds points by time
 * in tenths of a second, and clearView, removePoints and the reorder step keep the four point
 * lists equally long and the dictionary in step with them. create must run first because it builds
 * the control that most other methods use. readFromFile and writeToFile store the points in a
 * "Datalogger" table plus 100 numbered parameters per trace, and setOnline runs a background
 * thread only while online mode is set and the view is shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IXRIRIO.BaseInterfaces;
using IXRIRIO.SdcCOMInterface;
using IXRIRIO.DeviceModule;
using IXRIRIO.TroFileManager;
using IXRIRIO.CalvoTo;
using IXRIRIO.TurboDataSet;
using System.Globalization;

namespace IXRIRIO.Zenvitec3730_SIF
{
    /// <summary>
    /// Implements the data logger view: it owns the chart control, the time origin and the time
    /// index, and it switches a background online thread on or off.
    /// </summary>
    public class CNewDataLoggerSIF : IfDataLoggerSIF, IDisposable
    {
        /// <summary>
        /// Once graph 0 holds more than this many points, decompressAndAddData calls removePoints
        /// before it adds a new point.
        /// </summary>
        private const int MAX_POINTS = 500000;
        /// <summary>
        /// Number of oldest points that removePoints drops from every graph in one step; the X of
        /// the point at this index becomes the new time zero.
        /// </summary>
        private const int MAX_POINTS_REMOVE = 10000;
        private string m_strLanguage = "eng";
        private string m_strKompDataLoggerSSPID = "";
        private string m_strSamplingTimeSSPID = "";
        /// <summary>
        /// Set whenever points are read, decoded or the online thread starts; cleared after a file
        /// is read or written and by reinitialize; checkModified reports it.
        /// </summary>
        private bool m_bChanged;
        private CIGfTVControl m_ctrlCalvoToControl;
        /// <summary>
        /// Factor applied to the raw sampling time read from the device to give seconds; with the
        /// default 0.1, a raw value of 5 gives 0.5 s.
        /// </summary>
        private double m_fSamplingTimeConversion = 0.1;
        /// <summary>
        /// Base parameter IDs: file parameters use the 100 consecutive IDs base+0 to base+99 for
        /// each of time, x, w, e and y.
        /// </summary>
        private int m_nXAxeParameterID;
        private int m_nXGraphParameterID;
        private int m_nWGraphParameterID;
        private int m_nEGraphParameterID;
        private int m_nYGraphParameterID;
        /// <summary>
        /// Absolute time in seconds that maps to X = 0; every point X is stored relative to it and
        /// writeToFile adds it back. Zero means no origin has been taken yet.
        /// </summary>
        private double m_fT;
        /// <summary>
        /// Requests a full layout recalculation on the next invokeUpdate; initComment sets it
        /// because the comment text changes.
        /// </summary>
        private bool m_bRecalculate;

        /// <summary>
        /// Maps round(X * 10), the relative time in tenths of a second, to the index of the point
        /// with that time; the index is the same in all four graphs because their lists are kept
        /// equally long. Dictionary.Add throws if two points round to the same key.
        /// </summary>
        private Dictionary<uint, int> m_XCoordinateDictionary =
            new Dictionary<uint, int>();

        private IfProtocolAdapter m_protocolAdapter;
        private bool m_bOnline;
        private bool m_bVisible;
        private CNewOnlineThread m_OnlineThread;

        /// <summary>
        /// Block number (last byte) of the previously decoded block; a block 0 that follows a
        /// nonzero block clears the view.
        /// </summary>
        private int m_nLastBlockNr;


        public CIGfTVControl control
        {
            get
            {
                return m_ctrlCalvoToControl;
            }
        }

        private event WM_UpdateDelegate m_WM_UpdateEvent;
        private event WM_PrintDelegate m_WM_PrintEvent;

        public double samplingTimeConversion
        {
            get
            {
                return m_fSamplingTimeConversion;
            }

            set
            {
                m_fSamplingTimeConversion = value;
            }
        }

        public string kompDataLoggerSSPID
        {
            get
            {
                return m_strKompDataLoggerSSPID;
            }
        }

        public string samplingTimeSSPID
        {
            get
            {
                return m_strSamplingTimeSSPID;
            }
        }

        /// <summary>
        /// Builds the chart control and reads its settings from a_dataList by position: entries 0-4
        /// are the graph title and four graph names, 5-9 the five base parameter IDs, 10 and 11 the
        /// two item IDs, and entry 12, if present, the sampling time conversion.
        /// </summary>
        public Control create(string a_strApplicationTitle, CParameterDataList a_dataList)
        {
            m_ctrlCalvoToControl = new CIGfTVControl();
            m_ctrlCalvoToControl.setLanguage(m_strLanguage);
            m_ctrlCalvoToControl.MinimumSize = new Size(500, 275);
            m_ctrlCalvoToControl.Location = new Point(0, 0);
            m_ctrlCalvoToControl.valueTableAvailable = true;
            m_ctrlCalvoToControl.unlockYAvailable = true;
            m_ctrlCalvoToControl.layoutManager.showLegend = true;
            m_ctrlCalvoToControl.layoutManager.enableLegendButtons = true;

            // Must come before initLanguages, because it creates the graphs array that
            // initLanguages writes names into.
            initAxesAndControls();

            int nOffset = 0;
            initLanguages(a_dataList, ref nOffset);

            m_nXAxeParameterID = a_dataList[nOffset].intValue;
            ++nOffset;

            m_nXGraphParameterID = a_dataList[nOffset].intValue;
            ++nOffset;

            m_nWGraphParameterID = a_dataList[nOffset].intValue;
            ++nOffset;

            m_nEGraphParameterID = a_dataList[nOffset].intValue;
            ++nOffset;

            m_nYGraphParameterID = a_dataList[nOffset].intValue;
            ++nOffset;

            m_strKompDataLoggerSSPID = a_dataList[nOffset].Value;
            ++nOffset;

            m_strSamplingTimeSSPID = a_dataList[nOffset].Value;
            ++nOffset;

            // The conversion entry is optional: it is read only when the list has at least 13
            // entries, otherwise the current value (0.1 by default) is kept.
            if (a_dataList.Count - 1 >= nOffset)
            {
                m_fSamplingTimeConversion = a_dataList[nOffset].doubleValue;
                ++nOffset;
            }

            return m_ctrlCalvoToControl;
        }

        /// <summary>
        /// Consumes five entries starting at a_nOffset and advances it past them: the chart title,
        /// then the names of graphs 0 to 3 in order.
        /// </summary>
        private void initLanguages(CParameterDataList a_dataList, ref int a_nOffset)
        {
            m_ctrlCalvoToControl.layoutManager.graphName =
                new CGraphName(a_dataList[a_nOffset].Value);
            ++a_nOffset;

            m_ctrlCalvoToControl.layoutManager.graphs[0].name = a_dataList[a_nOffset].Value;
            ++a_nOffset;

            m_ctrlCalvoToControl.layoutManager.graphs[1].name = a_dataList[a_nOffset].Value;
            ++a_nOffset;

            m_ctrlCalvoToControl.layoutManager.graphs[2].name = a_dataList[a_nOffset].Value;
            ++a_nOffset;

            m_ctrlCalvoToControl.layoutManager.graphs[3].name = a_dataList[a_nOffset].Value;
            ++a_nOffset;
        }


        /// <summary>
        /// Applies only the title and graph names from the first five entries; the IDs read by
        /// create are left unchanged.
        /// </summary>
        public void updateFromSIF(CParameterDataList a_dataList)
        {
            int nOffset = 0;
            initLanguages(a_dataList, ref nOffset);

            m_ctrlCalvoToControl.calculateLayout(true);
            m_ctrlCalvoToControl.invalidateNow();
        }


        public void updateToSIF(CParameterDataList a_dataList)
        {
        }

        /// <summary>
        /// Reads the sampling time and up to four data blocks from the device, reporting progress
        /// 1, 6, 11, 16 and 21, which matches getReadItemCount. Despite its name, bOK is set when
        /// any step fails, so the method returns true only if nothing failed.
        /// </summary>
        public bool read(CParameterDataList a_dataList,
            progressDelegate a_ProgressDelegate)
        {
            clearView();

            bool bOK = false;
            string strSamplingTime;
            // One slot for the first block and one for each of the three further blocks.
            string[] astrData = new string[4];
            byte nResult;
            double fSamplingTime = 0.0;
            int nNumberOfBlock;

            try
            {
                readItem(m_strSamplingTimeSSPID, out strSamplingTime,
                    out nResult);

                // Bit 0 of the result byte marks a failed read; on failure fSamplingTime stays 0,
                // so all records of a block get the block's own time.
                if ((nResult & 1) == 0)
                {
                    int nSamplingTime = Int32.Parse(strSamplingTime);
                    // Example: a raw value of 50 with the default conversion 0.1 gives 5.0 s
                    // between increments.
                    fSamplingTime = nSamplingTime * m_fSamplingTimeConversion;
                }
                else
                {
                    bOK = true;
                }

                // read may run off the UI thread, so progress is reported through Invoke in that
                // case.
                if (m_ctrlCalvoToControl.InvokeRequired)
                {
                    m_ctrlCalvoToControl.Invoke(a_ProgressDelegate, 1);
                }
                else
                {
                    a_ProgressDelegate(1);
                }

                readItem(m_strKompDataLoggerSSPID, out astrData[0], out nResult);
            }
            catch (Exception)
            {
                nResult = 1;
                bOK = true;
            }

            if ((nResult & 1) == 0)
            {
                // The last two hex characters are the block's last byte, the same value
                // decompressAndAddData reads as the block number.
                nNumberOfBlock =
                    Convert.ToInt32(astrData[0].Substring(astrData[0].Length - 2), 16);
                decompressAndAddData(astrData[0], fSamplingTime);

                // A nonzero number in the first block causes exactly three more blocks to be read,
                // whatever the value is.
                if (nNumberOfBlock > 0)
                {
                    for (int nBlock = 0; nBlock < 3; ++nBlock)
                    {
                        try
                        {
                            readItem(m_strKompDataLoggerSSPID,
                                out astrData[nBlock + 1], out nResult);
                        }
                        catch (Exception)
                        {
                            nResult = 1;
                            bOK = true;
                        }

                        if ((nResult & 1) == 0)
                        {
                            decompressAndAddData(astrData[nBlock + 1], fSamplingTime);
                        }
                        else
                        {
                            bOK = true;
                        }

                        // Progress advances by 5 per extra block: 6, 11 and 16.
                        if (m_ctrlCalvoToControl.InvokeRequired)
                        {
                            m_ctrlCalvoToControl.Invoke(a_ProgressDelegate,
                                6 + nBlock * 5);
                        }
                        else
                        {
                            a_ProgressDelegate(6 + nBlock * 5);
                        }
                    }

                    // Runs only when every read succeeded; all four blocks are then decoded again
                    // in order, and samples whose rounded time already has a point replace that
                    // point in place.
                    if (!bOK)
                    {
                        for (int nBlock = 0; nBlock < 4; ++nBlock) 
                        {
                            decompressAndAddData(astrData[nBlock], fSamplingTime);
                        }
                    }
                }
            }
            else
            {
                bOK = true;
            }


            if (m_ctrlCalvoToControl.InvokeRequired)
            {
                m_ctrlCalvoToControl.Invoke(a_ProgressDelegate, 21);
            }
            else
            {
                a_ProgressDelegate(21);
            }

            m_bChanged = true;

            // Widens the X axis to show the whole recording from 0, but never to less than the
            // axis minimum range; a last X of (near) zero leaves the axis as clearView set it.
            if (m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count > 0)
            {
                double fLastTime = m_ctrlCalvoToControl.layoutManager.graphs[0].points[m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count - 1].X;

                if (fLastTime > 1e-8)
                {
                    double fNewXRange = Math.Max(fLastTime, m_ctrlCalvoToControl.layoutManager.XAxe.minimumRange);
                    m_ctrlCalvoToControl.layoutManager.XAxe.absoluteRange = fNewXRange;
                    m_ctrlCalvoToControl.layoutManager.XAxe.currentRange = fNewXRange;
                    m_ctrlCalvoToControl.layoutManager.XAxe.currentMin = 0.0;
                }
            }

            m_bRecalculate = true;
            invokeUpdate();

            return !bOK;
        }

        /// <summary>
        /// Matches the last progress value reported by read.
        /// </summary>
        public int getReadItemCount()
        {
            return 21;
        }

        public int getWriteItemCount()
        {
            return 0;
        }

        /// <summary>
        /// hide and show only change visibility; setOnline then decides whether the online thread
        /// should run.
        /// </summary>
        public void hide()
        {
            m_bVisible = false;
            setOnline();
        }

        public void show()
        {
            m_bVisible = true;
            setOnline();
        }

        /// <summary>
        /// Replaces the view with data from a file: first the rows of the "Datalogger" table, then
        /// the 100 numbered parameters per trace that writeToFile stores for the newest points.
        /// Times are made relative to the first nonzero t found while m_fT is still zero.
        /// </summary>
        public void readFromFile(CTroFile a_file)
        {
            clearView();

            m_fT = 0.0;
            CTurboDataTable dataTable = a_file.dataSet.getTable("Datalogger");

            if (dataTable != null)
            {
                int nColumnT = dataTable.indexOfColumn("t");
                int nColumnX = dataTable.indexOfColumn("x");
                int nColumnW = dataTable.indexOfColumn("w");
                int nColumnE = dataTable.indexOfColumn("e");
                int nColumnY = dataTable.indexOfColumn("y");

                for (int i = 0; i < dataTable.getRowCount(); ++i)
                {
                    // Decimal commas are turned into points so the invariant culture can parse
                    // values that were written with either separator.
                    double fT =
                        double.Parse(dataTable.getItem(nColumnT, i).Replace(',', '.'),
                        CultureInfo.InvariantCulture);

                    // m_fT is still zero here after clearView, so the first nonzero t becomes the
                    // origin; if the first rows have t = 0, the origin is taken from the first
                    // later row whose t is nonzero.
                    if (m_fT == 0.0)
                    {
                        m_fT = fT;
                    }

                    fT -= m_fT;

                    double fX =
                        double.Parse(dataTable.getItem(nColumnX, i).Replace(',', '.'),
                        CultureInfo.InvariantCulture);

                    double fW =
                        double.Parse(dataTable.getItem(nColumnW, i).Replace(',', '.'),
                        CultureInfo.InvariantCulture);

                    double fE =
                        double.Parse(dataTable.getItem(nColumnE, i).Replace(',', '.'),
                        CultureInfo.InvariantCulture);

                    double fY =
                        double.Parse(dataTable.getItem(nColumnY, i).Replace(',', '.'),
                        CultureInfo.InvariantCulture);

                    m_ctrlCalvoToControl.layoutManager.graphs[0].points
                        .Add(new CGraphPoint(fT, fX));
                    m_ctrlCalvoToControl.layoutManager.graphs[1].points
                        .Add(new CGraphPoint(fT, fW));
                    m_ctrlCalvoToControl.layoutManager.graphs[2].points
                        .Add(new CGraphPoint(fT, fE));
                    m_ctrlCalvoToControl.layoutManager.graphs[3].points
                        .Add(new CGraphPoint(fT, fY));

                    // Table rows are added without a duplicate check, so two rows whose times
                    // round to the same tenth of a second make Dictionary.Add throw.
                    m_XCoordinateDictionary.Add(
                        (uint)Math.Round(fT * 10.0),
                        m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count - 1);
                }
            }

            // Reads the 100 parameter slots written by writeToFile; slots stored as empty strings
            // fail TryParse and are skipped.
            for (int i = 0; i < 100; ++i)
            {
                bool bOK = true;
                double fT = 0;

                bOK &= Double.TryParse(a_file.parameterData
                    .getByTroItem((m_nXAxeParameterID + i).ToString()).Value,
                    NumberStyles.Float,
                    CultureInfo.InvariantCulture, out fT);

                if (m_fT == 0.0)
                {
                    m_fT = fT;
                }

                fT -= m_fT;

                double fX = 0.0;

                bOK &= Double.TryParse(a_file.parameterData
                    .getByTroItem((m_nXGraphParameterID + i).ToString()).Value,
                    NumberStyles.Float,
                    CultureInfo.InvariantCulture, out fX);

                double fW = 0.0;

                bOK &= Double.TryParse(a_file.parameterData
                    .getByTroItem((m_nWGraphParameterID + i).ToString()).Value,
                    NumberStyles.Float,
                    CultureInfo.InvariantCulture, out fW);

                double fE = 0.0;

                bOK &= Double.TryParse(a_file.parameterData
                    .getByTroItem((m_nEGraphParameterID + i).ToString()).Value,
                    NumberStyles.Float,
                    CultureInfo.InvariantCulture, out fE);

                double fY = 0.0;

                bOK &= Double.TryParse(a_file.parameterData
                    .getByTroItem((m_nYGraphParameterID + i).ToString()).Value,
                    NumberStyles.Float,
                    CultureInfo.InvariantCulture, out fY);

                uint nXCoordinate = (uint)Math.Round(fT * 10.0);

                // A slot is appended only if all five values parsed and its rounded time is not
                // already present, so slots that repeat a table row are ignored.
                if (bOK && !m_XCoordinateDictionary.ContainsKey(nXCoordinate))
                {
                    m_XCoordinateDictionary.Add(
                        nXCoordinate,
                        m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count);

                    m_ctrlCalvoToControl.layoutManager.graphs[0].points
                        .Add(new CGraphPoint(fT, fX));
                    m_ctrlCalvoToControl.layoutManager.graphs[1].points
                        .Add(new CGraphPoint(fT, fW));
                    m_ctrlCalvoToControl.layoutManager.graphs[2].points
                        .Add(new CGraphPoint(fT, fE));
                    m_ctrlCalvoToControl.layoutManager.graphs[3].points
                        .Add(new CGraphPoint(fT, fY));
                }
            }

            initComment();
            m_bChanged = false;

            // The X range covers the whole loaded recording but is never less than 20 s.
            if (m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count > 0)
            {
                m_ctrlCalvoToControl.layoutManager.XAxe.absoluteRange =
                    Math.Max(20.0, m_ctrlCalvoToControl.layoutManager.graphs[0].points[m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count - 1].X);
            }

            m_ctrlCalvoToControl.calculateLayout(true);
            m_ctrlCalvoToControl.invalidateNow();
        }

        /// <summary>
        /// Shows m_fT truncated to whole seconds as days.hours:minutes:seconds; for example 90061.7
        /// gives "t= 1.01:01:01". It also flags a layout recalculation because the comment changes.
        /// </summary>
        private void initComment()
        {
            long lTime = (long)m_fT;
            TimeSpan time = new TimeSpan(lTime * TimeSpan.TicksPerSecond);
            m_ctrlCalvoToControl.layoutManager.comment =
                new CComment("t= " + time.ToString() + " [d.h:min:sec]");
            m_bRecalculate = true;
        }

        /// <summary>
        /// Splits the points: all but the newest 100 go into a "Datalogger" table, and the newest
        /// 100 go into five sets of 100 numbered parameters. Example: with 250 points, rows 0-149
        /// form the table and points 150-249 fill parameters j = 0 to 99.
        /// </summary>
        public void writeToFile(CTroFile a_file)
        {
            int i;
            CTurboDataTable dataTable = null;

            // With 100 points or fewer the loop does not run, so no table is created or added to
            // the file.
            for (i = 0;
                i < m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count - 100;
                ++i)
            {
                if (dataTable == null)
                {
                    dataTable = new CTurboDataTable("Datalogger");
                    dataTable.addColumn("t");
                    dataTable.addColumn("x");
                    dataTable.addColumn("w");
                    dataTable.addColumn("e");
                    dataTable.addColumn("y");
                    a_file.dataSet.addTable(dataTable);
                }

                string[] astrEntry = new string[5];
                // The absolute time is restored by adding m_fT back. Time and x, w, e use two
                // decimals and y uses three.
                astrEntry[0] =
                    (m_ctrlCalvoToControl.layoutManager.graphs[0].points[i].X + m_fT)
                    .ToString("0.00", CultureInfo.InvariantCulture);
                astrEntry[1] =
                    m_ctrlCalvoToControl.layoutManager.graphs[0].points[i].Y
                    .ToString("0.00", CultureInfo.InvariantCulture);
                astrEntry[2] = m_ctrlCalvoToControl.layoutManager.graphs[1].points[i].Y
                    .ToString("0.00", CultureInfo.InvariantCulture);
                astrEntry[3] = m_ctrlCalvoToControl.layoutManager.graphs[2].points[i].Y
                    .ToString("0.00", CultureInfo.InvariantCulture);
                astrEntry[4] = m_ctrlCalvoToControl.layoutManager.graphs[3].points[i].Y
                    .ToString("0.000", CultureInfo.InvariantCulture);

                dataTable.addRow(astrEntry);
            }

            for (int j = 0; j < 100; ++j)
            {
                i = m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count - 100 + j;

                // With fewer than 100 points the leading slots are written empty with flag 1; for
                // example, with 30 points j = 0 to 69 are empty and j = 70 to 99 hold points 0 to
                // 29.
                if (i < 0)
                {
                    a_file.parameterData.add(new CTroParameter
                        ((m_nXAxeParameterID + j).ToString(), "", "", (byte)1));
                    a_file.parameterData.add(new CTroParameter
                        ((m_nXGraphParameterID + j).ToString(), "", "", (byte)1));
                    a_file.parameterData.add(new CTroParameter
                        ((m_nWGraphParameterID + j).ToString(), "", "", (byte)1));
                    a_file.parameterData.add(new CTroParameter
                        ((m_nEGraphParameterID + j).ToString(), "", "", (byte)1));
                    a_file.parameterData.add(new CTroParameter
                        ((m_nYGraphParameterID + j).ToString(), "", "", (byte)1));
                }
                else
                {
                    // Parameter values use the default invariant number format, not the fixed two-
                    // or three-decimal format of the table.
                    a_file.parameterData.add(new CTroParameter(
                        (m_nXAxeParameterID + j).ToString(),
                        (m_ctrlCalvoToControl.layoutManager.graphs[0].points[i].X + m_fT)
                        .ToString(CultureInfo.InvariantCulture), "", (byte)2));
                    a_file.parameterData.add(new CTroParameter(
                        (m_nXGraphParameterID + j).ToString(),
                        m_ctrlCalvoToControl.layoutManager.graphs[0].points[i].Y
                        .ToString(CultureInfo.InvariantCulture), "", (byte)2));
                    a_file.parameterData.add(new CTroParameter(
                        (m_nWGraphParameterID + j).ToString(),
                        m_ctrlCalvoToControl.layoutManager.graphs[1].points[i].Y
                        .ToString(CultureInfo.InvariantCulture), "", (byte)2));
                    a_file.parameterData.add(new CTroParameter(
                        (m_nEGraphParameterID + j).ToString(),
                        m_ctrlCalvoToControl.layoutManager.graphs[2].points[i].Y
                        .ToString(CultureInfo.InvariantCulture), "", (byte)2));
                    a_file.parameterData.add(new CTroParameter(
                        (m_nYGraphParameterID + j).ToString(),
                        m_ctrlCalvoToControl.layoutManager.graphs[3].points[i].Y
                        .ToString(CultureInfo.InvariantCulture), "", (byte)2));
                }
            }

            m_bChanged = false;
        }

        public void setCommunication(ISdcCOMInterface a_Sdc)
        {
            // The adapter may only be replaced while online mode is off, because the online thread
            // is built with the adapter.
            if (m_bOnline)
            {
                throw new InvalidOperationException(
                    "Kommunikation darf nicht im Onlinemodus geändert werden.");
            }

            m_protocolAdapter = a_Sdc.getProtocolAdapter();
        }

        /// <summary>
        /// Online mode is stored even while the view is hidden; setOnline starts the thread only
        /// when both flags are true.
        /// </summary>
        public void setOperatingMode(bool a_bOnline)
        {
            m_bOnline = a_bOnline;
            setOnline();
        }

        /// <summary>
        /// Restores axes, graphs, grid and comment to their defaults and empties the data, but
        /// keeps the four graph names, which initAxesAndControls would otherwise lose when it
        /// replaces the graphs array.
        /// </summary>
        public void reinitialize()
        {
            string strX = m_ctrlCalvoToControl.layoutManager.graphs[0].name;
            string strW = m_ctrlCalvoToControl.layoutManager.graphs[1].name;
            string strE = m_ctrlCalvoToControl.layoutManager.graphs[2].name;
            string strY = m_ctrlCalvoToControl.layoutManager.graphs[3].name;

            initAxesAndControls();

            m_ctrlCalvoToControl.layoutManager.graphs[0].name = strX;
            m_ctrlCalvoToControl.layoutManager.graphs[1].name = strW;
            m_ctrlCalvoToControl.layoutManager.graphs[2].name = strE;
            m_ctrlCalvoToControl.layoutManager.graphs[3].name = strY;
            m_ctrlCalvoToControl.XLines.Clear();

            m_ctrlCalvoToControl.calculateLayout(true);
            m_ctrlCalvoToControl.invalidateNow();

            m_bChanged = false;
        }

        /// <summary>
        /// Replaces the X axis (0 to 20 s), the three Y axes, the grid and all four graphs with new
        /// objects, which discards existing points and names. Graphs 0 (x) and 1 (w) share Y axis
        /// 2, graph 2 (e) uses Y axis 0, and graph 3 (y) uses Y axis 1.
        /// </summary>
        private void initAxesAndControls()
        {
            // Einstellung von Achsen und Gittern
            m_ctrlCalvoToControl.layoutManager.XAxe = 
                new CTXAxe(0.0, 20.0, 0.0, 20.0, 2.5, "0.0");
            m_ctrlCalvoToControl.layoutManager.XAxe.name = "t";
            m_ctrlCalvoToControl.layoutManager.XAxe.unit = "s";

            CYAxe[] aYAxes = new CYAxe[3];
            aYAxes[2] = new CYAxe(-120.0, 240.0, -120.0, 240.0, 1.0, "0.0");
            aYAxes[2].name = "x,w";
            aYAxes[2].unit = "%";

            aYAxes[1] = new CYAxe(0.0, 8.0, 0.0, 8.0, 0.01, "0.000");
            aYAxes[1].name = "Pout";
            aYAxes[1].unit = "bar";

            aYAxes[0] = new CYAxe(-120.0, 240.0, -10.0, 20.0, 0.1, "0.0");
            aYAxes[0].name = "e";
            aYAxes[0].unit = "%";

            // initComment is called here to reset the time text before the axes are assigned, and
            // again at the end.
            m_fT = 0.0;
            initComment();

            // Festlegung der Y-Achsen
            m_ctrlCalvoToControl.layoutManager.YAxes = aYAxes;

            // Anlegen und Einstellung der Gitter
            m_ctrlCalvoToControl.layoutManager.grids = new CGrid[1];
            m_ctrlCalvoToControl.layoutManager.grids[0] = new CGrid();
            m_ctrlCalvoToControl.layoutManager.grids[0].color = Color.LightGray;
            m_ctrlCalvoToControl.layoutManager.grids[0].YAxe =
                m_ctrlCalvoToControl.layoutManager.YAxes[2];

            // Anlegen und Einstellung der Graphen
            m_ctrlCalvoToControl.layoutManager.graphs = new CGraph[4];
            m_ctrlCalvoToControl.layoutManager.graphs[0] = new CLineGraph();
            m_ctrlCalvoToControl.layoutManager.graphs[0].shortName = "x";
            m_ctrlCalvoToControl.layoutManager.graphs[0].color = Color.Blue;
            m_ctrlCalvoToControl.layoutManager.graphs[0].YAxe =
                m_ctrlCalvoToControl.layoutManager.YAxes[2];
            (m_ctrlCalvoToControl.layoutManager.graphs[0] as CLineGraph).dataLogger = true;

            m_ctrlCalvoToControl.layoutManager.graphs[1] = new CLineGraph();
            m_ctrlCalvoToControl.layoutManager.graphs[1].shortName = "w";
            m_ctrlCalvoToControl.layoutManager.graphs[1].color = Color.Red;
            m_ctrlCalvoToControl.layoutManager.graphs[1].YAxe =
                m_ctrlCalvoToControl.layoutManager.YAxes[2];
            (m_ctrlCalvoToControl.layoutManager.graphs[1] as CLineGraph).dataLogger = true;

            m_ctrlCalvoToControl.layoutManager.graphs[2] = new CLineGraph();
            m_ctrlCalvoToControl.layoutManager.graphs[2].shortName = "e";
            m_ctrlCalvoToControl.layoutManager.graphs[2].color = Color.Green;
            m_ctrlCalvoToControl.layoutManager.graphs[2].YAxe =
                m_ctrlCalvoToControl.layoutManager.YAxes[0];
            (m_ctrlCalvoToControl.layoutManager.graphs[2] as CLineGraph).dataLogger = true;

            m_ctrlCalvoToControl.layoutManager.graphs[3] = new CLineGraph();
            m_ctrlCalvoToControl.layoutManager.graphs[3].shortName = "y";
            m_ctrlCalvoToControl.layoutManager.graphs[3].color = Color.FromArgb(223, 179, 0);
            m_ctrlCalvoToControl.layoutManager.graphs[3].YAxe =
                m_ctrlCalvoToControl.layoutManager.YAxes[1];
            (m_ctrlCalvoToControl.layoutManager.graphs[3] as CLineGraph).dataLogger = true;

            // The graphs were just replaced with empty ones, so the time index must be emptied to
            // match them.
            m_XCoordinateDictionary.Clear();

            m_fT = 0.0;
            initComment();
        }


        public bool checkModified()
        {
            return m_bChanged;
        }

        public virtual WM_UpdateDelegate WM_UpdateEvent
        {
            get
            {
                return m_WM_UpdateEvent;
            }
            set
            {
                m_WM_UpdateEvent = value;
            }
        }


        public virtual WM_PrintDelegate WM_PrintEvent
        {
            get
            {
                return m_WM_PrintEvent;
            }
            set
            {
                m_WM_PrintEvent = value;
            }
        }


        public virtual void print(Graphics a_g, Rectangle a_Rect)
        {
            m_ctrlCalvoToControl.print(a_g, a_Rect);
        }

        public bool write(CParameterDataList a_dataList, progressDelegate a_ProgressDelegate)
        {
            return true;
        }

        /// <summary>
        /// Acts only when the language really changes; the update event is raised only once the
        /// control exists.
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

        public void Dispose()
        {
            if (m_ctrlCalvoToControl != null)
            {
                m_ctrlCalvoToControl.Dispose();
                m_ctrlCalvoToControl = null;
            }
        }

        private void readItem(string a_strID,
            out string a_strData, out byte a_nResult)
        {
            m_protocolAdapter.readItem(a_strID, out a_strData, out a_nResult);
        }

        /// <summary>
        /// The online thread runs only while online mode is set and the view is visible. Starting
        /// is marshalled to the UI thread by calling setOnline again through Invoke, because it
        /// clears and relays out the control.
        /// </summary>
        private void setOnline()
        {
            bool bOnline = m_bOnline && m_bVisible;

            if (bOnline)
            {
                if (m_OnlineThread == null)
                {
                    if (m_ctrlCalvoToControl.InvokeRequired)
                    {
                        m_ctrlCalvoToControl.Invoke(new MethodInvoker(setOnline));
                    }
                    else
                    {
                        // The view is emptied before the thread starts, so online data begins on a
                        // fresh time origin.
                        clearView();
                        m_OnlineThread = new CNewOnlineThread(m_protocolAdapter, this);
                        m_OnlineThread.startThread();
                        m_bChanged = true;
                        m_ctrlCalvoToControl.calculateLayout(true);
                        m_ctrlCalvoToControl.invalidateNow();
                    }
                }
            }
            else
            {
                if (m_OnlineThread != null)
                {
                    // Stopping blocks in waitForTerminate until the thread has ended, then drops
                    // it so a later call can start a new one.
                    m_OnlineThread.stopThread();
                    m_OnlineThread.waitForTerminate(true);
                    m_OnlineThread = null;
                }
            }
        }

        /// <summary>
        /// Empties all graphs and the time index together, resets the X axis to 0 to 20 s and sets
        /// m_fT to zero so the next decoded block sets a new origin.
        /// </summary>
        private void clearView()
        {
            m_XCoordinateDictionary.Clear();

            foreach (CGraph graph in m_ctrlCalvoToControl.layoutManager.graphs)
            {
                graph.points.Clear();
            }

            m_ctrlCalvoToControl.layoutManager.XAxe.currentRange = 20.0;
            m_ctrlCalvoToControl.layoutManager.XAxe.absoluteRange = 20.0;
            m_ctrlCalvoToControl.layoutManager.XAxe.currentMin = 0.0;
            m_fT = 0.0;
            initComment();
        }

        /// <summary>
        /// Runs on the UI thread: when called from another thread it re-invokes itself there and
        /// returns.
        /// </summary>
        private void invokeUpdate()
        {
            if (m_ctrlCalvoToControl.InvokeRequired)
            {
                m_ctrlCalvoToControl.Invoke(new MethodInvoker(invokeUpdate));
                return;
            }

            if (m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count > 0)
            {
                double X = m_ctrlCalvoToControl.layoutManager.graphs[0].points[m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count - 1].X;

                // Scrolls only when the newest point lies past the visible right edge.
                if (X > m_ctrlCalvoToControl.layoutManager.XAxe.currentMax)
                {
                    m_ctrlCalvoToControl.ensureVisibleX(X, false);
                }
            }

            if (m_bRecalculate)
            {
                m_ctrlCalvoToControl.calculateLayout(false);
                m_bRecalculate = false;
            }
            m_ctrlCalvoToControl.invalidateNow();
        }

        /// <summary>
        /// Decodes one hex-encoded block and merges its samples into the graphs. Layout: bytes 0-3
        /// hold the block time in tenths of a second (little-endian), and the last byte holds the
        /// block number. Records start at byte 4. The first record is 6 bytes (4 data bytes and 2
        /// output bytes); each later record is 7 bytes, beginning with an increment byte. Every
        /// sample updates or appends one point in each of the four graphs.
        /// </summary>
        public void decompressAndAddData(string a_strData,
            double a_fSamplingTime)
        {
            m_bChanged = true;

            byte[] aData = new byte[a_strData.Length / 2];

            for (int j = 0; j < aData.Length; ++j)
            {
                // Each pair of hex characters becomes one byte; a trailing odd character is
                // ignored.
                aData[j] = Convert.ToByte(a_strData.Substring(j * 2, 2), 16);
            }

            int nBlockNr = aData[aData.Length - 1];

            // A block numbered 0 that arrives after a nonzero block starts a new recording, so the
            // view is cleared first.
            if (nBlockNr == 0 && m_nLastBlockNr > 0)
            {
                clearView();
            }

            m_nLastBlockNr = nBlockNr;


            uint nT = aData[3];
            nT = (nT << 8) + aData[2];
            nT = (nT << 8) + aData[1];
            nT = (nT << 8) + aData[0];
            // Example: bytes 0x10 0x27 0x00 0x00 give 10000 tenths, so fT = 1000.0 s.
            double fT = nT * 0.1;

            // The first block after a clear sets the origin, so its first sample lands at X = 0.
            if (m_fT == 0.0)
            {
                m_fT = fT;
                initComment();
            }
            else
            {
                // A block older than the current origin moves the origin back to it: every
                // existing point is shifted right by the difference and the index is rebuilt, so
                // all X values stay non-negative. Example: origin 1000 s and a block at 990 s move
                // each point 10 s to the right.
                if (fT < m_fT)
                {
                    double fDiffT = m_fT - fT;
                    m_fT = fT;
                    initComment();

                    foreach (CGraph graph in
                        m_ctrlCalvoToControl.layoutManager.graphs)
                    {
                        for (int k = 0; k < graph.points.Count; ++k)
                        {
                            graph.points[k] = new CGraphPoint(
                                graph.points[k].X + fDiffT,
                                graph.points[k].Y, graph.points[k].bVisible);
                        }
                    }

                    reinitXCoordinateDictionary();
                }
            }
           
            // The final byte is the block number, so the loop stops before it.
            for (int i = 4; (i < aData.Length - 1); )
            {
                byte nIncrement = 0;

                // The first record has no increment byte, so its increment stays 0; later records
                // read it first.
                if (i > 4)
                {
                    nIncrement = aData[i++];
                }

                // For block 0, decoding stops when a record would start at byte 172.
                if (nBlockNr == 0 && i == 172)
                { 
                    break;
                }

                // Increments count from the block time, not from the previous record. Example: fT
                // = 1000, m_fT = 990, increment 5 and sampling time 0.1 give fTime = 10.5.
                double fTime = fT + nIncrement * a_fSamplingTime - m_fT;

                uint nData = aData[i + 3]; 
                nData = (nData << 8) + aData[i + 2];
                nData = (nData << 8) + aData[i + 1];
                nData = (nData << 8) + aData[i];
                i += 4;

                // The low byte packs three small values. Example: 123 gives nX1 = 2, nX10 = 23,
                // nY1 = 2 and nY10 = 3; these become the high parts of fX, fY and fZ.
                uint nX1 = (nData & 0x000000ff) / 50; 
                uint nX10 = (nData & 0x000000ff) % 50;
                uint nY1 = nX10 / 10;
                uint nY10 = nX10 % 10;

                uint nZ = (nData & 0xff000000) >> 24;
                uint nOut1 =  (nData & 0x00ff0000) >> 16;
                uint nOut10 = (nData & 0x0000ff00) >> 8;

                // Example: nX1 = 2 and nZ = 16 give (512 + 16) / 10 - 7.5 = 45.3.
                double fX = (nX1 * 256 + nZ) / 10.0 - 7.5; 
                double fY = (nY1 * 256 + nOut1) / 10.0 - 7.5; 
                double fZ = (nY10 * 256 + nOut10) / 10.0 - 127.5;

                // The two bytes after the 4-byte word form a little-endian 16-bit value, plotted
                // in graph 3 after division by 1000; for example 2500 becomes 2.5.
                int nOut = (aData[i + 1] << 8) + aData[i];
                i += 2;

                // The key is the time in tenths of a second; 10.5 s gives key 105.
                uint nXCoordinate = (uint)Math.Round(fTime * 10.0);

                // A sample whose time already has a point replaces that point in all four graphs
                // and keeps its index.
                if (m_XCoordinateDictionary.ContainsKey(nXCoordinate))
                {
                    int nIndex = m_XCoordinateDictionary[nXCoordinate];

                    m_ctrlCalvoToControl.layoutManager.graphs[0].points[nIndex] =
                        new CGraphPoint(fTime, fX);
                    m_ctrlCalvoToControl.layoutManager.graphs[1].points[nIndex] =
                        new CGraphPoint(fTime, fY);
                    m_ctrlCalvoToControl.layoutManager.graphs[2].points[nIndex] =
                        new CGraphPoint(fTime, fZ);
                    m_ctrlCalvoToControl.layoutManager.graphs[3].points[nIndex] =
                        new CGraphPoint(fTime, nOut / 1000.0);
                }
                else
                {
                    // removePoints moves the time origin, so the sample's time and key are
                    // recomputed against the new origin.
                    if (m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count > MAX_POINTS)
                    {
                        removePoints(ref fTime);
                        nXCoordinate = (uint)Math.Round(fTime * 10.0);
                    }

                    // A sample earlier than the newest point truncates the history: every point
                    // whose key is greater than the new key is removed from all four graphs, so
                    // the lists stay sorted by time before the sample is appended.
                    if ((m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count > 0) && (nXCoordinate <
                        (uint)Math.Round(m_ctrlCalvoToControl.layoutManager.graphs[0].points[m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count - 1].X * 10.0)))
                    {
                        int nPos = m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count - 1;

                        while (nXCoordinate < (uint)Math.Round(m_ctrlCalvoToControl.layoutManager.graphs[0].points[nPos].X * 10.0))
                        {
                            --nPos;

                            // If every point is later than the sample, nPos becomes -1 and then 0,
                            // so all points are removed.
                            if (nPos < 0)
                            {
                                break;
                            }
                        }

                        ++nPos;

                        m_ctrlCalvoToControl.layoutManager.graphs[0].points.RemoveRange(nPos,
                            m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count - nPos);

                        m_ctrlCalvoToControl.layoutManager.graphs[1].points.RemoveRange(nPos,
                            m_ctrlCalvoToControl.layoutManager.graphs[1].points.Count - nPos);

                        m_ctrlCalvoToControl.layoutManager.graphs[2].points.RemoveRange(nPos,
                            m_ctrlCalvoToControl.layoutManager.graphs[2].points.Count - nPos);

                        m_ctrlCalvoToControl.layoutManager.graphs[3].points.RemoveRange(nPos,
                            m_ctrlCalvoToControl.layoutManager.graphs[3].points.Count - nPos);

                        reinitXCoordinateDictionary();
                    }

                    // A jump of more than 4 sampling intervals plus 10 s past the newest point
                    // starts a fresh view, with the origin at this sample's absolute time; with a
                    // 0.1 s sampling time the threshold is 10.4 s.
                    if (m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count > 0 &&
                        (fTime - m_ctrlCalvoToControl.layoutManager.graphs[0].points[m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count - 1].X) >
                        4.0 * a_fSamplingTime + 10.0)
                    {
                        clearView();
                        m_fT = fT + nIncrement * a_fSamplingTime;
                        initComment();
                        fTime = 0;
                        nXCoordinate = 0;
                    }

                    // The new index is the current count because the point is appended to the end
                    // of all four lists next.
                    m_XCoordinateDictionary.Add(
                        nXCoordinate,
                        m_ctrlCalvoToControl.layoutManager.graphs[0].points.Count);

                    m_ctrlCalvoToControl.layoutManager.graphs[0].points
                        .Add(new CGraphPoint(fTime, fX));
                    m_ctrlCalvoToControl.layoutManager.graphs[1].points
                        .Add(new CGraphPoint(fTime, fY));
                    m_ctrlCalvoToControl.layoutManager.graphs[2].points
                        .Add(new CGraphPoint(fTime, fZ));
                    m_ctrlCalvoToControl.layoutManager.graphs[3].points
                        .Add(new CGraphPoint(fTime, nOut / 1000.0));
                }
            }

            invokeUpdate();
        }

        /// <summary>
        /// Drops the oldest MAX_POINTS_REMOVE points from every graph and makes the point that was
        /// at that index the new zero. Example: if that point's X is 3600, the origin moves forward
        /// 3600 s, all remaining X values and a_fTime drop by 3600, and the index is rebuilt.
        /// </summary>
        private void removePoints(ref double a_fTime)
        {
            double fDelta =
                m_ctrlCalvoToControl.layoutManager.graphs[0].points[MAX_POINTS_REMOVE].X;

            m_fT += fDelta;
            a_fTime = a_fTime - fDelta;
            initComment();

            foreach (CGraph graph in m_ctrlCalvoToControl.layoutManager.graphs)
            {
                graph.points.RemoveRange(0, MAX_POINTS_REMOVE);

                for (int i = 0; i < graph.points.Count; ++i)
                {
                    CGraphPoint point = graph.points[i];
                    graph.points[i] = new CGraphPoint(point.X - fDelta, point.Y);
                }
            }

            reinitXCoordinateDictionary();
        }

        /// <summary>
        /// Rebuilds the time index from graph 0 after points were shifted or removed; index values
        /// refer to positions in all four lists.
        /// </summary>
        private void reinitXCoordinateDictionary()
        {
            m_XCoordinateDictionary.Clear();

            int nIndex = 0;

            foreach (CGraphPoint point in
                m_ctrlCalvoToControl.layoutManager.graphs[0].points)
            {
                m_XCoordinateDictionary.Add((uint)Math.Round(point.X * 10.0), nIndex);
                ++nIndex;
            }
        }

        /// <summary>
        /// Exports the table built by the chart control and renames it to "DATALOGGER", which
        /// differs in case from the "Datalogger" table that writeToFile creates.
        /// </summary>
        public virtual void exportToDataSet(CTurboDataSet a_dataSet)
        {
            CTurboDataTable table = m_ctrlCalvoToControl.generateDataTable();
            a_dataSet.addTable(table);
            a_dataSet.changeTableName(table, "DATALOGGER");
        }
    }
}
