/*
 * Background worker that polls the parent sum-histogram's read group and stores the returned
 * values as raw integer counts in the parent's rawValues array. It creates the group through the
 * parent, registers it for cyclic reading and loops until m_bTerminate is set, sleeping nPing * 4
 * + 250 ms between polls. After each poll that returned data it has the parent rebuild its
 * percentage points on the control's thread and then requests a redraw. On a
 * CGetLastErrorException the loop ends and the group is unregistered and cleared on a best-effort
 * basis; other exceptions are not caught here.
 */
using System.Collections.Generic;
using IXRIRIO.PureBaseTools;
using IXRIRIO.BaseTools;
using IXRIRIO.BaseInterfaces;
using IXRIRIO.CalvoTo;
using IXRIRIO.CommunicationUtils;
using System.Threading;
using System.Globalization;

namespace IXRIRIO.ZenvitecCommonSIF
{
    public class CSumHistogrammReplaceOnlineThread : CMyWorkerThread
    {
        private CSumHistogrammReplaceSIF m_parentSif;
        private IfProtocolAdapter m_protocolAdapter;

        public CSumHistogrammReplaceOnlineThread(IfProtocolAdapter a_protocolAdapter, CSumHistogrammReplaceSIF a_parentSif)
            : base((CWinFormsInvokeWrapper)a_parentSif.control)
        {
            m_parentSif = a_parentSif;
            m_protocolAdapter = a_protocolAdapter;
        }

        protected override int workerMain()
        {
            Dictionary<int, int> dictValueIndex;
            List<string> newReadIDs;
            string strReadGroupID = null;

            try
            {
                strReadGroupID = m_parentSif.createReadGroup(out newReadIDs, out dictValueIndex);

                m_protocolAdapter.readGroupCyclicRegister(strReadGroupID);
                // Poll interval example: nPing 100 gives 650 ms between polls.
                int nPing = m_protocolAdapter.getServerProperties().nPing * 4 + 250;
                while (!m_bTerminate)
                {
                    string[] asValues = null;
                    string[] asValueStrings = null;
                    byte[] abDataErrors = null;

                    m_protocolAdapter.readGroupCyclicChanged(strReadGroupID, out asValues, out asValueStrings, out abDataErrors);
                    // An empty result leaves the counts and points unchanged and only waits for
                    // the next poll.
                    if (asValues.Length > 0)
                    {
                        // Maps each returned comm ID to its index in the result arrays; Add throws
                        // ArgumentException if the same ID comes back twice.
                        Dictionary<int, int> dictValuesTmp = new Dictionary<int, int>(asValues.Length);
                        for (int i = 0; i < asValues.Length; i++)
                        {
                            dictValuesTmp.Add(int.Parse(asValues[i]), i);
                        }

                        CGraphInfo info = m_parentSif.graphInfo;
                        // Position i in YCommIDs is also the index into rawValues, which
                        // reinitialize sizes to YParameterIDs.Count.
                        for (int i = 0; i < info.YCommIDs.Count; i++)
                        {
                            if (dictValuesTmp.ContainsKey(info.YCommIDs[i]))
                            {
                                int valueIndex = dictValuesTmp[info.YCommIDs[i]];
                                // Items with bit 0 of the error byte set get the count -1, which
                                // calcualteAndUpdatePoints leaves out of the sum and flags false.
                                if ((abDataErrors[valueIndex] & 1) == 0.0)
                                {
                                    double dValue = -1.0;
                                    bool bValid = double.TryParse(asValueStrings[valueIndex], NumberStyles.Float, CultureInfo.InvariantCulture, out dValue);
                                    // On a parse failure TryParse sets dValue to 0, so the count
                                    // becomes 0 rather than -1; fractions are truncated, e.g. 12.7
                                    // gives 12.
                                    m_parentSif.rawValues[i] = (int)dValue;
                                }
                                else
                                    m_parentSif.rawValues[i] = -1;
                            }
                        }
                        // the points list is the one the control paints: refill it on the control's thread
                        m_IInvokeObject.invoke(new MethodInvoker(m_parentSif.calcualteAndUpdatePoints));
                        // Requested once per poll that returned data.
                        m_parentSif.invokedUpdate();
                    }

                    System.Threading.Thread.Sleep(nPing);
                }
                // Normal exit after m_bTerminate is set releases the cyclic registration and the
                // group.
                m_protocolAdapter.readGroupCyclicUnregister(strReadGroupID);
                m_protocolAdapter.clearGroup(strReadGroupID);
            }
            catch (CGetLastErrorException)
            {
                try
                {
                    // strReadGroupID is still null if createReadGroup itself threw, and then there
                    // is nothing to release.
                    if (strReadGroupID != null)
                    {
                        // A failed unregister is swallowed so that clearGroup is still attempted.
                        try
                        {
                            m_protocolAdapter.readGroupCyclicUnregister(strReadGroupID);
                        }
                        catch
                        {
                        }
                        m_protocolAdapter.clearGroup(strReadGroupID);
                    }
                }
                catch
                {
                }
            }

            return 0;
        }
    }
}
