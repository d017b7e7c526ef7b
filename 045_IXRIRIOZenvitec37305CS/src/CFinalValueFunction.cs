/*
 * Runs the final-value function from start to end: it reads the operating mode and, if it is not
 * DATA_HAND, checks that hand mode is allowed, asks for confirmation and writes it. It then shows
 * CModifyFinalValueDlg modally, limited to the range from the parameters. Afterwards, if auto mode
 * is allowed and the user agrees, it writes DATA_AUTO. A null reply or a failed write ends the run
 * with false, and while this class is subscribed, each communication error appears in a message
 * box.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

using IXRIRIO.DeviceModule;
using IXRIRIO.ResourceManager;

namespace IXRIRIO.Zenvitec3730_5_CS
{
	//-----------------------------------------------------------------------------
	public class CFinalValueFunction
	{
		/// <summary>
		/// Command ids passed as strings to the adapter's synchronous reads and writes; a zero
		/// result from an allowed-mode read means that mode may not be selected.
		/// </summary>
		private const string CMD_OPERATING_MODE_READ  = "60520";
		private const string CMD_OPERATING_MODE_WRITE = "60510";
		private const string CMD_ALLOWED_MODE_HAND    = "60534";
		private const string CMD_ALLOWED_MODE_AUTO    = "60533";

		/// <summary>
		/// Mode values compared with the operating-mode read and written back; any mode other than
		/// DATA_HAND needs a switch.
		/// </summary>
		private const int DATA_HAND = 8;
		private const int DATA_AUTO = 16;

		/// <summary>
		/// Copied at the start of work so the error handler, which gets no title argument, can
		/// caption its message box.
		/// </summary>
		private string m_strApplicationTitle = "";

		private CEasyCommunicationAdapter m_communication;
		private CModifyFinalValueDlg m_dlgFinalValue;
		private CLanguageResourceManager m_rm;

		//-----------------------------------------------------------------------------
		private bool work(
			CParameterDataList a_params, 
			CEasyCommunicationAdapter a_communication, 
			CLanguage a_Language,
			CApplicationTitle a_title)
		{
			m_strApplicationTitle = a_title.applicationTitle;
			string strAssemblyName = Assembly.GetExecutingAssembly().GetName().Name;
			// The language file is named after the running assembly, so an assembly named Foo
			// loads Foo_language.xml.
			m_rm = new CLanguageResourceManager(strAssemblyName + "_language.xml");
			m_rm.setLanguage(a_Language.language);

			m_communication = a_communication;

			m_dlgFinalValue = new CModifyFinalValueDlg(
				a_communication,
				m_rm,
				a_title);
			
			// a_params[0] is the minimum and a_params[1] the maximum accepted by the dialog; the
			// entry point declares a list size of 2.
			m_dlgFinalValue.setRange(a_params[0].doubleValue, a_params[1].doubleValue);

			m_communication.errorResultEvent += new CEasyCommunicationThread.ErrorEventHandler(Communication_errorResultEvent);

			string strStatusRead = m_communication.readSyncWithMessageQueue(CMD_OPERATING_MODE_READ);

			// A null reply is treated as a failed read and ends the run before the dialog opens.
			if (strStatusRead == null) { detachErrorHandler(); return false; }

			int nResult = Int32.Parse(strStatusRead);

			// If the device is already in hand mode, the permission check, confirmation and mode
			// write are all skipped.
			if (nResult != DATA_HAND)
			{
				strStatusRead = m_communication.readSyncWithMessageQueue(CMD_ALLOWED_MODE_HAND);

				if (strStatusRead == null) { detachErrorHandler(); return false; }

				int nHandMode = Int32.Parse(strStatusRead);

				if (nHandMode == 0)
				{
					MessageBox.Show(
						m_rm.getString("strModeNotAllowed"),
						a_title.applicationTitle,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				
					detachErrorHandler();
					return false;
				}

				DialogResult res = MessageBox.Show(
					m_rm.getString("strWriteModeHAND"),
					a_title.applicationTitle,
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Warning);
				
				// Cancelling leaves the device mode unchanged.
				if (res != DialogResult.OK) { detachErrorHandler(); return false; }

				if (m_communication.writeSyncWithMessageQueue(CMD_OPERATING_MODE_WRITE, DATA_HAND) == false) { detachErrorHandler(); return false; }
			}

			// Detached while the dialog runs, so errors during that time reach only the handler
			// the dialog attaches in its Load event.
			m_communication.errorResultEvent -= new CEasyCommunicationThread.ErrorEventHandler(Communication_errorResultEvent);

			m_dlgFinalValue.ShowDialog();
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			m_dlgFinalValue.Dispose();

			m_communication.errorResultEvent += new CEasyCommunicationThread.ErrorEventHandler(Communication_errorResultEvent);

			// Runs whether or not this call switched modes, so the offer to return to auto also
			// appears when the device was already in hand mode.
			strStatusRead = m_communication.readSyncWithMessageQueue(CMD_ALLOWED_MODE_AUTO);

			if (strStatusRead == null) { detachErrorHandler(); return false; }

			int nAutoMode = Int32.Parse(strStatusRead);

			if (nAutoMode != 0)
			{
				DialogResult res = MessageBox.Show(
					m_rm.getString("strWriteModeAUTO"),
					a_title.applicationTitle,
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Warning);
				
				if (res == DialogResult.OK)
				{
					// Declining the prompt leaves the device in hand mode, and work still returns
					// true.
					m_communication.writeSyncWithMessageQueue(CMD_OPERATING_MODE_WRITE, DATA_AUTO);
				}
			}

			m_communication.errorResultEvent -= new CEasyCommunicationThread.ErrorEventHandler(Communication_errorResultEvent);

			return true;
		}

		//-----------------------------------------------------------------------------
		[FunctionType(FunctionTypes.ValueFunction)]
		public static bool ModifyFinalValue(
			[ListSize(2)]CParameterDataList a_params,
			CEasyCommunicationAdapter a_Communication,
			CLanguage a_Language,
			CApplicationTitle a_title)
		{
			// Each call gets a fresh instance, so the fields only hold state for one run.
			CFinalValueFunction x = new CFinalValueFunction();
			return x.work(a_params, a_Communication, a_Language, a_title);
		}

		//-----------------------------------------------------------------------------
		private void detachErrorHandler()
		{
			m_communication.errorResultEvent -= new CEasyCommunicationThread.ErrorEventHandler(Communication_errorResultEvent);
		}

		//-----------------------------------------------------------------------------
		private void Communication_errorResultEvent(object a_Sender, CErrorEventArg a_EventArgs)
		{
			MessageBox.Show(a_EventArgs.error, m_strApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
