/*
 * Exposes one dialog to a COM host through the shared generic wrapper. The host enumerates dialogs
 * with getDialogCount, getFirstDialogID and getNextDialogID, and asks for names with
 * getDialogName. It opens a dialog through showDialog, which runs showDialogInternal by way of the
 * base class's STA marshaller. Result bytes for reads and writes become message strings: the bit
 * decoders are tried first, then the last item error, and the show methods put that string in a
 * message box. The m_nID field carries the enumeration position between calls, and language
 * changes reach both the base class and the resource manager that supplies dialog names.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using IXRIRIO.ResourceManager;
using IXRIRIO.SdcCOMInterface;
using IXRIRIO.CommunicationUtils.Exceptions;

namespace IXRIRIO.BRIRITIX
{
	/// <summary>
	/// A GUI front end class for an ODK manipulation dialog.
	/// </summary>
    [ComVisible(true)]
    [Guid("65F93FB4-E036-4f8e-988C-97DDC963DFC4")]
	public class CDEMOGUI_CS : CGenericCOMWrapper
	{
        /// <summary>
        /// Enumeration position, reset to 0 by getFirstDialogID and advanced only by
        /// getNextDialogID.
        /// </summary>
        private int m_nID;
        /// <summary>
        /// Supplies localized strings from DEMOGUILanguages.xml; getDialogName reads key "0" from
        /// it and setLanguage switches its language.
        /// </summary>
        private CLanguageResourceManager m_rm;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public CDEMOGUI_CS()
            : base()
        {
            // Uses the same name that getTargetCLSID reports.
            m_ProtocolAdapter.setTargetCoClass("DemoSCM"); ;
            m_rm = new CLanguageResourceManager("DEMOGUILanguages.xml");
        }
        /// <summary>
        /// Gets the next dialog ID.
        /// </summary>
        /// <returns>A valid dialog ID, will return -1 if no valid ID could be found.</returns>
        public override void getNextDialogID(out int a_nID)
        {
            // Only ID 0 exists, so after getFirstDialogID sets m_nID to 0 the first call here
            // makes it 1 and returns -1, ending the enumeration; since m_nID only grows here,
            // every later call also returns -1.
            m_nID++;
            if (m_nID >= 1) a_nID = -1;
            else a_nID = m_nID;
        }
        /// <summary>
        /// Called when a dialog should be shown.
        /// </summary>
        /// <param name="a_nDialogID">ID of the dialog.</param>
        /// <exception cref="IXRIRIO.CommunicationUtils.Exceptions.CUnknownDialogException">Unknow dialog ID.</exception>
        public override void showDialog(int a_nDialogID, string[] a_pParams, out string a_strRet)
        {
            base.showDialogSTAMarshaller(a_nDialogID, a_pParams, out a_strRet, showDialogInternal);   //( see GenericCOMWrapper for more infos )
        }

        /// <summary>
        /// Shows the dialog on the marshalled thread.
        /// </summary>
        /// <param name="a_nDialogID">ID of the dialog.</param>
        /// <exception cref="IXRIRIO.CommunicationUtils.Exceptions.CUnknownDialogException">Unknow dialog ID.</exception>
        private void showDialogInternal(int a_nDialogID, string[] a_pParams, out string a_strRet)
        {
            a_strRet = "";
            try
            {
                // ID 0 is the only dialog; any other ID throws CUnknownDialogException, which the
                // catch below turns into a COMException.
                switch (a_nDialogID)
                {
                    case 0:
                        serverDialog(a_pParams);
                        break;
                    default:
                        throw new CUnknownDialogException(this);
                }
            }
            catch (Exception e)
            {
                // The full exception is kept in m_lastError while the COM caller receives only a
                // generic COMException, so the details have to be read from m_lastError.
                m_lastError = e;
                throw new System.Runtime.InteropServices.COMException();
            }
        }

        /// <summary>
        /// Gets the read error.
        /// </summary>
        /// <param name="a_strItem">Item.</param>
        /// <param name="a_nResult">Errorlevel.</param>
        /// <param name="a_strError">Error String</param>
        public override void getReadError(string a_strItem, byte a_nResult, out string a_strError)
        {
            // getReadErrorBits always returns null, so the text comes from getLastItemError for
            // the item, and a null there becomes an empty string so callers never receive null.
            a_strError = getReadErrorBits(a_nResult);

            if (a_strError == null)
            {
                getLastItemError(a_strItem, out a_strError);

                if (a_strError == null)
                {
                    a_strError = "";
                }
            }
        }

        /// <summary>
        /// Gets the write error.
        /// </summary>
        /// <param name="a_strItem">Item.</param>
        /// <param name="a_nResult">Error level.</param>
        /// <param name="a_strError">Error string.</param>
        public override void getWriteError(string a_strItem, byte a_nResult, out string a_strError)
        {
            // Same fallback as getReadError: getWriteErrorBits always returns null, so the item's
            // last error is used, or an empty string.
            a_strError = getWriteErrorBits(a_nResult);

            if (a_strError == null)
            {
                getLastItemError(a_strItem, out a_strError);

                if (a_strError == null)
                {
                    a_strError = "";
                }
            }
        }
        /// <summary>
        /// Gets the read error bits.
        /// </summary>
        /// <param name="a_nResult">Result.</param>
        /// <returns></returns>
        private string getReadErrorBits(byte a_nResult)
        {
            return (null);
        }
        /// <summary>
        /// Gets the write error bits.
        /// </summary>
        /// <param name="a_nResult">Result.</param>
        /// <returns></returns>
        private string getWriteErrorBits(byte a_nResult)
        {
            return (null);
        }

        /// <summary>
        /// Shows the write error.
        /// </summary>
        /// <param name="a_strDialogName">Dialog.</param>
        /// <param name="a_strItem">Item.</param>
        /// <param name="a_nResult">Levelness.</param>
        public override void showWriteError(string a_strDialogName, string a_strItem, byte a_nResult)
        {
            // Zero means nothing to report; any other value, with no masking here, leads to a
            // message box.
            if (a_nResult == 0)
            {
                return;
            }

            string strError;

            getWriteError(a_strItem, a_nResult, out strError);

            MessageBox.Show(strError, a_strDialogName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        /// <summary>
        /// Shows the read error.
        /// </summary>
        /// <param name="a_strDialogName">Dialog Name.</param>
        /// <param name="a_strItem">Item.</param>
        /// <param name="a_nResult">Level.</param>
        public override void showReadError(string a_strDialogName, string a_strItem, byte a_nResult)
        {
            string strError;

            // Keeps only the low six bits, so 0xC1 becomes 0x01 and is reported, while 0xC0
            // becomes 0 and shows nothing.
            a_nResult = (byte)(a_nResult & 0x3f);

            if (a_nResult == 0)
            {
                return;
            }

            getReadError(a_strItem, a_nResult, out strError);

            MessageBox.Show(strError, a_strDialogName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        /// <summary>
        /// Gets the first dialog ID.
        /// </summary>
        /// <returns>The ID of the first dialog.</returns>
        public override void getFirstDialogID(out int a_nID)
        {
            a_nID = 0;
            m_nID = 0;
        }

        /// <summary>
        /// Gets the number of dialogs which this class implements.
        /// </summary>
        /// <returns>Number of dialogs in this class.</returns>
        public override void getDialogCount(out int a_pCount)
        {
            // Clears any error stored by an earlier call as enumeration starts.
            m_lastError = null;
            a_pCount = 1;
        }
		
		/// <summary>
		/// Gets the ID of the object interface.
		/// </summary>
		/// <returns>The object ID.</returns>
		public override void getTargetCLSID(out string a_strTargetCLSID)
		{
			a_strTargetCLSID = "DemoSCM";
		}
		/// <summary>
		/// Gets the name of the dialog.
		/// </summary>
		/// <param name="a_nDialogID">ID of the dialog name to get.</param>
        /// <param name="a_strDialogName">Retun value containing the name of the dialog.</param>
		public override void getDialogName(int a_nDialogID, out string a_strDialogName)
		{
            a_strDialogName = "-";
            // Only dialog 0 has a name; every other ID keeps "-", while 0 reads
            // resource key "0".
            if (a_nDialogID != 0)
                return;

            a_strDialogName = m_rm.getString("0");
		}
        /// <summary>
        /// Sets the language.
        /// </summary>
        /// <param name="a_strLanguage">Language code [en/nl].</param>
        public override void setLanguage(string a_strLanguage)
        {
            // Base class and resource manager are both updated so the wrapper and the dialog names
            // use the same language.
            base.setLanguage(a_strLanguage);
            m_rm.setLanguage(a_strLanguage);
        }
    }
}
