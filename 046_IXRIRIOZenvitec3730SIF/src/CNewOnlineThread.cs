/*
 * Runs as a worker thread that streams compressed data-logger values from a protocol adapter into
 * the parent interface, scaled by a sampling time read from the same adapter. It reads the
 * sampling time once, then registers a group holding both items for cyclic reading. It polls
 * changed values until termination is requested, then unregisters and clears the group.
 */
using System;
using System.Threading;

using IXRIRIO.PureBaseTools;
using IXRIRIO.BaseTools;
using IXRIRIO.BaseInterfaces;
using IXRIRIO.CommunicationUtils;

namespace IXRIRIO.Zenvitec3730_SIF
{
    class CNewOnlineThread : CMyWorkerThread
    {
        IfDataLoggerSIF m_parentSif;   
        IfProtocolAdapter m_protocolAdapter;

        /// <summary>
        /// The base worker is given the parent's control, cast to the invoke wrapper type.
        /// </summary>
        public CNewOnlineThread(IfProtocolAdapter a_protocolAdapter, IfDataLoggerSIF a_parentSif) : base((CWinFormsInvokeWrapper)(System.Windows.Forms.Control)a_parentSif.control)
        {
            m_parentSif = a_parentSif;
            m_protocolAdapter = a_protocolAdapter;
        }

        protected override int workerMain()
        {
            try
            {
                // A fresh GUID string names the group, so each thread gets its own group on the
                // adapter.
                Guid gID = Guid.NewGuid();
                string sID = gID.ToString();
                byte usQualityStamp;
                string rawDataValue;
                int intValue;
                double samplingTimeValue = 0d;
                int readingPeriod;
                string[] sspIDs;
                string[] rawDataValues;
                byte[] usQualityStamps;
                int i;

                usQualityStamp = 0;
                rawDataValue = "";
                m_protocolAdapter.readItem(m_parentSif.samplingTimeSSPID, out rawDataValue, out usQualityStamp);
                // A zero quality stamp counts as good; if parsing fails, intValue is 0, so the
                // sampling time becomes 0. For example, raw "10" with a conversion of 0.1 gives
                // 1.0.
                if (usQualityStamp == 0)
                {
                    int.TryParse(rawDataValue, out intValue);
                    samplingTimeValue = intValue * m_parentSif.samplingTimeConversion;
                }
                else samplingTimeValue = 0;

                // Gruppen aufbauen
                m_protocolAdapter.addItemListToGroup(sID, new string[] { m_parentSif.samplingTimeSSPID, m_parentSif.kompDataLoggerSSPID });
                
                // Online Daten holen
                m_protocolAdapter.readGroupCyclicRegister(sID);

                try
                {
                // The wait between polls derives from the server ping: nPing 100 gives 100*4+250 =
                // 650 ms.
                readingPeriod = m_protocolAdapter.getServerProperties().nPing*4 + 250;

                // Datenabholschleife
                while (!this.m_bTerminate)
                {
                    sspIDs = null;
                    rawDataValues = null;
                    usQualityStamps = null;
                    try
                    {
                        m_protocolAdapter.readGroupCyclicChanged(sID, out sspIDs, out rawDataValues, out usQualityStamps);
                    }
                    catch (CGetLastErrorException)
                    {
                        // Unerwarteter Fehler
                        Thread.Sleep(1000);
                        // On an adapter error the loop waits one second and retries, skipping the
                        // normal reading-period sleep.
                        continue;
                    }

                    for (i = 0; i < sspIDs.Length; i++)
                    {
                        // Entries with bit 0 of the quality stamp set are skipped.
                        if ((usQualityStamps[i] & 0x01) == 0)
                        {
                            // Logger data is handled before any sampling-time update, so logger
                            // data in the same batch uses the previous sampling time.
                            if (sspIDs[i] == m_parentSif.kompDataLoggerSSPID)
                            {
                                this.m_parentSif.decompressAndAddData(rawDataValues[i], samplingTimeValue);
                            }

                            if (sspIDs[i] == m_parentSif.samplingTimeSSPID)
                            {
                                int.TryParse(rawDataValues[i], out intValue);
                                samplingTimeValue = intValue * m_parentSif.samplingTimeConversion;
                            }
                        }
                    }

                    // Warten, bis Wert wieder gültig
                    Thread.Sleep(readingPeriod);
                }
                }
                finally
                {
                // Zyklische Datenabholung beenden
                try
                {
                    // Errors during cleanup are swallowed so the group is still cleared where
                    // possible.
                    m_protocolAdapter.readGroupCyclicUnregister(sID);
                    // Gruppe löschen
                    m_protocolAdapter.clearGroup(sID);
                }
                catch (Exception) { }
                }
            }
            catch (Exception )
            {
            }

            // Exceptions are swallowed, so the method returns 0 in every case.
            return 0x00;
        }
    }
}
