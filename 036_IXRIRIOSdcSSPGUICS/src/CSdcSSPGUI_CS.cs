/*
 * Configures a serial-protocol device as a COM-visible component that drives a protocol adapter
 * aimed at the "SSPSCM_CS" coclass and restores the last saved connection when it is created. A
 * host walks three dialogs with getFirstDialogID and getNextDialogID, then opens each through
 * showDialog. Dialog 1 briefly switches the adapter to "SSP_DETECT" to list ports, then restores
 * the previous connection. Dialog 2 runs the addressing wizard and returns a formatted serial
 * string. Read and write result bytes become localized messages through m_rm. Every saved
 * connection stores any USB port as "USB0".
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using IXRIRIO.SdcCOMInterface;
using IXRIRIO.ResourceManager;
using IXRIRIO.CommunicationUtils.Exceptions;

namespace IXRIRIO.SdcSSPGUI_CS
{
    /// <summary>
    /// Registered for COM under a fixed GUID, so hosts can create it by that identity; most
    /// behaviour comes from overriding CGenericCOMWrapper hooks.
    /// </summary>
    [Guid("DF9D5A2C-917D-4f49-8CAE-52184EF33FC1"), ComVisible(true)]
    public class CSdcSSPGUI_CS : CGenericCOMWrapper
    {
        /// <summary>
        /// Cursor for dialog enumeration. getFirstDialogID resets it to 0 and getNextDialogID
        /// advances it.
        /// </summary>
        private int m_nID;
        /// <summary>
        /// Supplies every user-visible string: dialog names, error texts and the serial-number
        /// label.
        /// </summary>
        private CLanguageResourceManager m_rm;

        public CSdcSSPGUI_CS()
        {
            // English is the default until a host calls setLanguage.
            m_rm = new CLanguageResourceManager("SdcSSPGUILanguages.xml");
            m_rm.setLanguage("eng");

            m_ProtocolAdapter.setTargetCoClass("SSPSCM_CS");

            // Falls back to connection "1" when nothing has been saved under SdcSSPGUI/Connection.
            string connectionString = loadStringParam("SdcSSPGUI", "Connection", "1");
            m_ProtocolAdapter.setConnection(connectionString);

        }


        #region overrides

        /// <summary>
        /// After getFirstDialogID the sequence is 1, 2, then -1 once m_nID reaches 3, which matches
        /// getDialogCount.
        /// </summary>
        public override void getNextDialogID(out int a_nID)
        {
            m_nID++;
            if (m_nID >= 3)
            {
                a_nID = -1;
                return;
            }
            a_nID = m_nID;
        }

        public override void showDialog(int a_nDialogID, string[] a_pParams, out string a_strRet)
        {
            // The real work is passed to showDialogSTAMarshaller with showDialogInternal as the
            // delegate.
            showDialogSTAMarshaller(a_nDialogID, a_pParams, out a_strRet, showDialogInternal);
        }

        /// <summary>
        /// Any exception is kept in m_lastError and surfaces to the COM caller only as a bare
        /// COMException, so m_lastError holds the details.
        /// </summary>
        private void showDialogInternal(int a_nDialogID, string[] a_pParams, out string a_strRet)
        {
            a_strRet = "";
            try
            {
                switch (a_nDialogID)
                {
                    case 0:
                        serverDialog(a_pParams);
                        break;

                    case 1:
                        {
                            //read all available com ports
                            string[] comPorts = new string[256 * 2 + 10];
                            // Default list of 522 entries. Even slots hold COM ports, with the
                            // number as the value and "COMn" as the label. Odd slots hold "USBn",
                            // and the last ten hold emulators. For example, i=3 fills slot 6 with
                            // "3"/"COM3" and slot 7 with "USB3".
                            string[] comItems = new string[256 * 2 + 10];
                            for (int i = 0; i < 256; i++)
                            {
                                comPorts[i * 2] = i.ToString();
                                comItems[i * 2] = "COM" + i.ToString();
                                comPorts[i * 2 + 1] = "USB" + i.ToString();
                                comItems[i * 2 + 1] = "USB" + i.ToString();
                            }
                            for (int i = 0; i < 10; i++)
                            {
                                comPorts[512 + i] = "EMULATOR" + i.ToString();
                                comItems[512 + i] = "EMULATOR" + i.ToString();
                            }

                            int nCount = comPorts.Length;

                            // Detection needs a running server. Otherwise the dialog shows the
                            // full default list.
                            if (m_ProtocolAdapter.isServerConnected() == true)
                            {
                                // If disconnecting from the current device fails, the device is
                                // treated as not connected, and the finally block will not
                                // reconnect it.
                                bool reconnect = true;
                                String oldConnection = m_ProtocolAdapter.getConnection();
                                try
                                {
                                    try
                                    {
                                        try
                                        {
                                            m_ProtocolAdapter.disconnectFromDevice();
                                        }
                                        catch (Exception e)
                                        {
                                            reconnect = false;
                                        }
                                        // The detection read uses the special "SSP_DETECT"
                                        // connection and item. A non-zero result throws and
                                        // abandons detection.
                                        m_ProtocolAdapter.setConnection("SSP_DETECT");
                                        m_ProtocolAdapter.connectToDevice();
                                        String strResult;
                                        byte nResult;
                                        m_ProtocolAdapter.readItem("SSP_DETECT", out strResult, out nResult);
                                        if (nResult != 0)
                                            throw new System.Exception();

                                        // The reply is space-separated. "3 USB0 EMULATOR1" gives
                                        // the labels "COM3", "USB0" and "EMULATOR1" and sets
                                        // nCount to 3. Default entries left past nCount are
                                        // excluded by that count.
                                        String[] parts = strResult.Split(' ');
                                        for (int i = 0; i < parts.Length; i++)
                                        {
                                            comPorts[i] = parts[i];
                                            if (parts[i].StartsWith("USB") || parts[i].StartsWith("EMULATOR"))
                                            {
                                                comItems[i] = comPorts[i];
                                            }
                                            else
                                            {
                                                comItems[i] = "COM" + comPorts[i];
                                            }
                                        }
                                        nCount = parts.Length;

                                    }
                                    catch (Exception e)
                                    {

                                    }
                                }
                                finally
                                {
                                    // Always runs, so the adapter goes back to its old connection
                                    // whether detection succeeded or not. Errors while
                                    // disconnecting from the detection session are ignored.
                                    try
                                    {
                                        m_ProtocolAdapter.disconnectFromDevice();
                                    }
                                    catch (Exception) { }
                                    m_ProtocolAdapter.setConnection(oldConnection);
                                    if (reconnect)
                                        m_ProtocolAdapter.connectToDevice();
                                }
                            }

                            // nCount limits how many entries of the arrays the chooser uses.
                            COMConnectionDialog("SdcSSPGUI", comPorts, comItems, nCount, true, null, 0);

                            String connection = m_ProtocolAdapter.getConnection();
                            // Every USB choice is saved as "USB0", the same rule setConnection
                            // follows.
                            if (connection.StartsWith("USB"))
                                connection = "USB0";

                            saveStringParam("SdcSSPGUI", "Connection", connection);

                        }
                        break;
                    case 2:
                        a_strRet = addressingDialog(a_pParams);
                        break;

                    default:
                        // Unknown IDs reach the outer catch and are reported as a COMException
                        // like any other failure.
                        throw new CUnknownDialogException(this);
                }
            }
            catch (Exception e)
            {
                m_lastError = e;
                throw new System.Runtime.InteropServices.COMException();
            }
        }

        /// <summary>
        /// Returns "" when the Ready bit is clear. When Ready is set but no known error bit is, the
        /// text comes from getLastItemError, and it falls back to "" if that yields null.
        /// </summary>
        public override void getReadError(string a_strItem, byte a_nResult, out string a_strError)
        {
            a_strError = "";
            if ((a_nResult & (byte)ESdcItemErrorBits.Ready) != (byte)ESdcItemErrorBits.Ready)
                return;

            a_strError = getReadErrorBits(a_nResult);

            if (a_strError == null)
            {
                getLastItemError(a_strItem, out a_strError);
                if (a_strError == null)
                    a_strError = "";
            }
        }

        /// <summary>
        /// Same flow as getReadError, but uses the write-specific bit table.
        /// </summary>
        public override void getWriteError(string a_strItem, byte a_nResult, out string a_strError)
        {
            a_strError = "";
            if ((a_nResult & (byte)ESdcItemErrorBits.Ready) != (byte)ESdcItemErrorBits.Ready)
                return;
            a_strError = getWriteErrorBits(a_nResult);

            if (a_strError == null)
            {
                getLastItemError(a_strItem, out a_strError);
                if (a_strError == null)
                    a_strError = "";
            }
        }


        /// <summary>
        /// Later checks overwrite earlier ones, so Parity beats TimeOut, which beats NoProtocol.
        /// With both TimeOut and Parity set, the "102" text is returned. Null means no known bit
        /// matched.
        /// </summary>
        private String getReadErrorBits(byte a_nResult)
        {
            if ((a_nResult & (byte)ESdcItemErrorBits.Ready) != (byte)ESdcItemErrorBits.Ready)
                return null;

            String strError = null;

            if ((a_nResult & (byte)ESdcItemErrorBits.NoProtocol) == (byte)ESdcItemErrorBits.NoProtocol)
                strError = m_rm.getString("100");

            if ((a_nResult & (byte)ESdcItemErrorBits.TimeOut) == (byte)ESdcItemErrorBits.TimeOut)
            {
                // The timeout wording depends on the current connection, so it is read at the
                // moment the error is translated.
                if (m_ProtocolAdapter.getConnection().StartsWith("USB"))
                    strError = m_rm.getString("strUSBTimeout");
                else
                    strError = m_rm.getString("strCOMTimeout");
            }

            if ((a_nResult & (byte)ESdcItemErrorBits.Parity) == (byte)ESdcItemErrorBits.Parity)
                strError = m_rm.getString("102");

            return strError;
        }

        /// <summary>
        /// Same precedence as the read table, followed by ReadOnly and then NotSaved, so NotSaved
        /// wins when several bits are set.
        /// </summary>
        private String getWriteErrorBits(byte a_nResult)
        {
            if ((a_nResult & (byte)ESdcItemErrorBits.Ready) != (byte)ESdcItemErrorBits.Ready)
                return null;

            String strError = null;

            if ((a_nResult & (byte)ESdcItemErrorBits.NoProtocol) == (byte)ESdcItemErrorBits.NoProtocol)
                strError = m_rm.getString("100");

            if ((a_nResult & (byte)ESdcItemErrorBits.TimeOut) == (byte)ESdcItemErrorBits.TimeOut)
            {
                if (m_ProtocolAdapter.getConnection().StartsWith("USB"))
                    strError = m_rm.getString("strUSBTimeout");
                else
                    strError = m_rm.getString("strCOMTimeout");
            }

            if ((a_nResult & (byte)ESdcItemErrorBits.Parity) == (byte)ESdcItemErrorBits.Parity)
                strError = m_rm.getString("102");

            if ((a_nResult & (byte)ESdcItemErrorBits.ReadOnly) == (byte)ESdcItemErrorBits.ReadOnly)
                strError = m_rm.getString("103");

            if ((a_nResult & (byte)ESdcItemErrorBits.NotSaved) == (byte)ESdcItemErrorBits.NotSaved)
                strError = m_rm.getString("104");

            return strError;
        }

        /// <summary>
        /// Unlike showReadError, the full byte is compared with NoError here, without masking.
        /// </summary>
        public override void showWriteError(string a_strDialogName, string a_strItem, byte a_nResult)
        {
            if (a_nResult == (byte)ESdcItemErrorBits.NoError)
                return;

            String strError;
            getWriteError(a_strItem, a_nResult, out strError);
            MessageBox.Show(strError, a_strDialogName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public override void showReadError(string a_strDialogName, String a_strItem, byte a_nResult)
        {
            // Keeps only the low six bits, so the two high bits take no part in either the NoError
            // check or the translation.
            a_nResult = (byte)(a_nResult & 63);
            if (a_nResult == (byte)ESdcItemErrorBits.NoError)
                return;

            String strError;
            getReadError(a_strItem, a_nResult, out strError);
            MessageBox.Show(strError, a_strDialogName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public override void getFirstDialogID(out int a_nID)
        {
            a_nID = 0;
            // Resetting the cursor here lets a host restart enumeration at any time.
            m_nID = 0;
        }

        public override void getDialogCount(out int a_pCount)
        {
            // Clears the stored exception, so a count query starts a fresh dialog session.
            m_lastError = null;
            a_pCount = 3;
        }

        public override void getTargetCLSID(out string a_strTargetCLSID)
        {
            a_strTargetCLSID = "SSPSCM_CS";
        }

        public override void getDialogName(int a_nDialogID, out string a_strDialogName)
        {
            // The dialog ID itself, as a string such as "0", "1" or "2", is the resource key.
            a_strDialogName = m_rm.getString(a_nDialogID.ToString());
        }

        #endregion overrides

        public override void setLanguage(String a_strLanguage)
        {
            base.setLanguage(a_strLanguage);
            // Updates both the base class and m_rm, so dialog names and error texts switch
            // language together.
            m_rm.setLanguage(a_strLanguage);
        }

        private String addressingDialog(string[] a_strParams)
        {
            bool editAddress = false;
            // A first parameter other than "0" turns on editing. Empty parameters only report the
            // current serial number.
            if (a_strParams.Length > 0)
            {
                if (a_strParams[0] != "0")
                    editAddress = true;
            }

            CAddressingWizard dialog = new CAddressingWizard(m_ProtocolAdapter, a_strParams, m_rm);

            //retrieve current parameters
            String[] oldParams = m_ProtocolAdapter.getDeviceParams();
            // Too few device parameters yield "" with no wizard shown.
            if (oldParams.Length < 4)
                return "";

            //careful: if serialNr > 2^31-1, it'll be negative, but the serialNr is
            //stored as uint -> conversion needed
            if (oldParams[3].StartsWith("-"))
                dialog.serialNr = Int32.Parse(oldParams[3]);
            else
                dialog.serialNr = (int)uint.Parse(oldParams[3]);

            //if server is not connected, do not set the device parameters
            if (m_ProtocolAdapter.isServerConnected() == false)
            {
                // Without a server, the stored serial number is reported and nothing is written.
                dialog.Dispose();
                return makeSerialString((int)long.Parse(oldParams[3]));
            }

            if (editAddress == true)
            {
                // Cancelling keeps the device unchanged and reports the old serial number.
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    dialog.Dispose();
                    return makeSerialString((int)long.Parse(oldParams[3]));
                }
            }

            // The wizard's value goes back into the parameter array, but the array is pushed to
            // the device only in edit mode.
            oldParams[3] = dialog.serialNr.ToString();

            dialog.Dispose();

            if (editAddress == true)
                setDeviceParams(oldParams);

            return makeSerialString(dialog.serialNr);
        }

        public override void setDeviceParams(string[] a_pParams)
        {
            base.setDeviceParams(a_pParams);
        }

        public override void setConnection(string a_strConnection)
        {
            // Every connection change is saved at once, with USB ports stored as "USB0", so the
            // next construction restores it.
            base.setConnection(a_strConnection);

            if (a_strConnection.StartsWith("USB"))
                saveStringParam("SdcSSPGUI", "Connection", "USB0");
            else
                saveStringParam("SdcSSPGUI", "Connection", a_strConnection);
        }


        public String makeSerialString(int a_nNr)
        {
            // -1 produces an empty string. Other values are shown unsigned, as the serial number is,
            // and zero-padded to at least six digits, so 4521 becomes the label followed by
            // " 004521"; longer numbers are not cut.
            if (a_nNr == -1)
                return "";
            return m_rm.getString("strSerialNr") + " " + string.Format("{0:D6}", (uint)a_nNr);
        }

    }
}
