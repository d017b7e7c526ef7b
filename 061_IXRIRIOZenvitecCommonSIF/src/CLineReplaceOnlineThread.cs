/*
 * On a worker thread, polls a cyclic read group for a CLineXYReplaceSIF and copies each changed
 * value into the matching graph points, then asks the parent to redraw. workerMain registers the
 * group built by the parent's createReadGroup and reads changes until m_bTerminate is set. On exit
 * it unregisters and clears the group. Points are changed in place on this thread; only the redraw
 * is marshalled through invokedUpdate.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

using IXRIRIO.PureBaseTools;
using IXRIRIO.BaseInterfaces;
using IXRIRIO.BaseTools;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.CalvoTo;

namespace IXRIRIO.ZenvitecCommonSIF
{
    public class CLineReplaceOnlineThread : CMyWorkerThread
    {
        #region Faktoren
        private CLineXYReplaceSIF m_parentSif;
        private IfProtocolAdapter m_protocolAdapter;
        #endregion Faktoren

        #region Konstruktion
        /// <summary>
        /// The base class gets the parent's control cast to CWinFormsInvokeWrapper.
        /// </summary>
        public CLineReplaceOnlineThread(IfProtocolAdapter a_protocolAdapter, CLineXYReplaceSIF a_parentSif) : base((CWinFormsInvokeWrapper)a_parentSif.control)
        {
            m_parentSif = a_parentSif;
            m_protocolAdapter = a_protocolAdapter;
        }
        #endregion Konstruktion

        #region Funktionen
        protected override int workerMain()
        {
            Dictionary<int, int> dictCommIDsToIndexInItems;
            List<string> itemList;
            string strGUID = null;

            try
            {
                strGUID = m_parentSif.createReadGroup(out itemList, out dictCommIDsToIndexInItems);
                m_protocolAdapter.readGroupCyclicRegister(strGUID);

                // With nPing 50 the loop sleeps 450 ms between reads.
                int nReadTimeout = m_protocolAdapter.getServerProperties().nPing * 4 + 250;
                while (!m_bTerminate)
                {
                    string[] changedItemNames = null; 
                    string[] changedItemValues = null;
                    byte[] changedItemStates = null;
                    
                    m_protocolAdapter.readGroupCyclicChanged(strGUID, out changedItemNames, out changedItemValues, out changedItemStates);
                    if (changedItemNames.Length > 0)
                    {
                        // Item names are comm IDs as decimal strings, so parsing them back maps
                        // each comm ID to its index in the changed arrays.
                        Dictionary<int, int> dictChangedParameters = new Dictionary<int, int>(changedItemNames.Length);
                        for (int i = 0; i < changedItemNames.Length; i++)
                            dictChangedParameters.Add(int.Parse(changedItemNames[i]), i);

                        foreach (CGraphInfo gi in m_parentSif.graphInfos)
                        {
                            // Comm IDs and points are matched by position: the X comm ID at x
                            // updates point x.
                            for (int x = 0; x < gi.XCommIDs.Count; x++)
                            {
                                if (dictChangedParameters.ContainsKey(gi.XCommIDs[x]))
                                {
                                    int nIndex = dictChangedParameters[gi.XCommIDs[x]];
                                    // Bit 0 clear means a usable value: X becomes the scaled value
                                    // and Y is kept, while an unparsable value hides the point
                                    // with X 0. With bit 0 set the point keeps its coordinates but
                                    // is hidden.
                                    if ((changedItemStates[nIndex] & 1) == 0)
                                    {
                                        double dValue = 0.0;
                                        bool bVisible = double.TryParse(changedItemValues[nIndex], NumberStyles.Float, CultureInfo.InvariantCulture, out dValue);
                                        gi.graph.points[x] = new CGraphPoint(dValue * gi.convertFactorX, gi.graph.points[x].Y, bVisible);
                                    }
                                    else
                                        gi.graph.points[x] = new CGraphPoint(gi.graph.points[x].X, gi.graph.points[x].Y, false);
                                }                            
                            }
                            // Y comm IDs work the same way but replace only Y, scaled by
                            // convertFactorY.
                            for (int y = 0; y < gi.YCommIDs.Count; y++)
                            {
                                if (dictChangedParameters.ContainsKey(gi.YCommIDs[y]))
                                {
                                    int nIndex = dictChangedParameters[gi.YCommIDs[y]];
                                    if ((changedItemStates[nIndex] & 1) == 0)
                                    {
                                        double dValue = 0.0;
                                        bool bVisible = double.TryParse(changedItemValues[nIndex], NumberStyles.Float, CultureInfo.InvariantCulture, out dValue);
                                        gi.graph.points[y] = new CGraphPoint(gi.graph.points[y].X, dValue * gi.convertFactorY, bVisible);
                                    }
                                    else
                                        gi.graph.points[y] = new CGraphPoint(gi.graph.points[y].X, gi.graph.points[y].Y, false);
                                }                            
                            }
                        }
                        // The redraw runs only when some item changed.
                        m_parentSif.invokedUpdate();

                    }

                    Thread.Sleep(nReadTimeout);
                }

                m_protocolAdapter.readGroupCyclicUnregister(strGUID);
                m_protocolAdapter.clearGroup(strGUID);
            }
            catch (CGetLastErrorException)
            {
                // After a protocol error, a failed unregister is ignored so clearGroup is still
                // tried, and a failure there is swallowed too; other exception types leave
                // workerMain without this cleanup.
                try { if (strGUID != null) { try { m_protocolAdapter.readGroupCyclicUnregister(strGUID); } catch { } m_protocolAdapter.clearGroup(strGUID); } }
                catch { }
            }

            return 0;
        }
        #endregion Funktionen
    }
}
