/*
 * Asks the protocol adapter whether the device is connected, on whichever thread runs
 * executeCommand. The answer is left in two volatile flags that another thread polls, not
 * delivered through reportResults.
 */
namespace IXRIRIO.DeviceModule
{
    using IXRIRIO.PureBaseTools;
    using IXRIRIO.SdcCOMInterface;
    using System;

    [System.Runtime.InteropServices.ComVisible(false)]
    internal class CIsDeviceConnectedCommand : CEasyCommunicationCommand
    {
        /// <summary>
        /// Volatile and written after m_bResult, so a reader that sees done as true also sees the
        /// final result.
        /// </summary>
        private volatile bool m_bDone;
        private volatile bool m_bResult;

        internal CIsDeviceConnectedCommand()
        {
        }

        public override string getErrorItem()
        {
            return null;
        }

        public override string getErrorText()
        {
            return null;
        }

        internal bool done
        {
            get
            {
                return this.m_bDone;
            }
        }

        internal bool result
        {
            get
            {
                return this.m_bResult;
            }
        }

        public override void executeCommand(ISdcCOMInterface a_ProtocolAdapter)
        {
            try
            {
                byte pErr = 0;
                a_ProtocolAdapter.isDeviceConnected(out pErr);
                // A nonzero pErr means connected. An exception yields false, and done is set
                // either way.
                this.m_bResult = pErr != 0;
            }
            catch (Exception)
            {
                this.m_bResult = false;
            }
            finally
            {
                this.m_bDone = true;
            }
        }

        public override void reportResults(CMyWorkerThread a_parentThread)
        {
        }
    }
}
