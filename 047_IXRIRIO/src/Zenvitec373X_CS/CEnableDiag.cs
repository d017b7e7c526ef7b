using System;
using IXRIRIO.SdcCOMInterface;
using IXRIRIO.DeviceModule;
using IXRIRIO.ResourceManager;
using IXRIRIO.SSPSCM_CS;
using System.Windows.Forms;

namespace IXRIRIO.Zenvitec373X_CS
{
	public class CEnableDiag
	{
		#region members

		// headers for variables: user code for API and Software count variable
		private const int IXRIRIO_USER_CODE	= 0;
		#endregion

		#region properties
		private static CLanguageResourceManager m_rm;
		private static CLanguageResourceManager rm
		{
			get
			{
				if (m_rm == null)
				{
					m_rm = new CLanguageResourceManager("Zenvitec373X_CS_Languages.xml");
				}
				return m_rm;
			}
		}
		#endregion

		#region private methods

		/// <summary>
		/// Find dongle 
		/// </summary>
		/// <returns>-1 if no dongle, -2 if no expert dongle, 0 or more dongle number </returns>
		private static short findDongleNr()
		{
			// how many dongles connected
			int nDonglesFound = CMatrixPInvoke.Dongle_Count(85);
			if (nDonglesFound > 0)
			{
				// if there are connected Dongles
				short nDongleNr = -2;	// -2  = no expert dongle
				for (short nD = 0; nD < nDonglesFound; nD++)
				{
					// check each if it is expert dongle
					int[] dongle_data = new int[2];
					if (CMatrixPInvoke.Dongle_ReadData(IXRIRIO_USER_CODE, dongle_data, 2, nD, 85) == 2)
					{
						if (dongle_data[0] == 3730)
						{
							nDongleNr = nD;
							if (dongle_data[1] > 0)
							{
								return nD;
							}
						}
					}
				}
				return nDongleNr;
			}
			else
			{
				return -1;
			}
		}
		#endregion

		#region public methods

		/// <summary>
		/// Main method for device assistant.
		/// </summary>
		/// <param name="a_communication">SDC Communication interface crom CP373X</param>
		/// <param name="a_language">language of IXRIRIO GUI</param>
		/// <param name="a_params">more params - see *.sdcdef file of CP373X</param>
		/// <returns>true if function is successful, else false</returns>
		[FunctionType(FunctionTypes.Device | FunctionTypes.Expert)]
		public static bool enableDiag(ISdcCOMInterface a_communication, CLanguage a_language,
			[ListSize(6, int.MaxValue)] CParameterDataList a_params)
		{
			// set the language used for translation
			rm.setLanguage(a_language.language);

			// check preconditions first
			if (!preCheck(a_communication, a_params))
			{
				return false;
			}
			
			// Init Matrix API
			CMatrixPInvoke.Init_MatrixAPI();

			try
			{
				// find dongle
				short nDongleNr = findDongleNr();
				if (nDongleNr == -1) // -1 = no hardware dongles
				{
					MessageBox.Show(rm.getString("strNoDongle"), rm.getString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				else if (nDongleNr == -2) // -2 = no expert dongles
				{
					MessageBox.Show(rm.getString("strNoExpertDongle"), rm.getString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				// check count 
				int nSoftwareCount = 0;
				int[] dongle_data = new int[2];
				if (CMatrixPInvoke.Dongle_ReadData(IXRIRIO_USER_CODE, dongle_data, 2, nDongleNr, 85) == 2)
				{
					if (dongle_data[0] == 3730)
					{
						nSoftwareCount = dongle_data[1];
					}
				}
				if (nSoftwareCount <= 0)
				{
					MessageBox.Show(rm.getString("strDongleEmpty"), rm.getString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				// ask user to continue (decrese count on dongle)
				if (MessageBox.Show(rm.getString("strContinue").Replace("$DONGLE_COUNT$", nSoftwareCount.ToString()), 
					rm.getString("strWarning"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
				{
					return false;
				}

				// check conditions in regulator
				if (!checkDevice(a_communication, a_params))
				{
					string strMessage = rm.getString("strV43MessageText");
					if (strMessage != "")
					{
						// show possible message just for V43 FW o CP373X
						MessageBox.Show(strMessage, rm.getString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					return false;
				}

				// consume one software count
				if (!reduceCount(nDongleNr))
				{
					MessageBox.Show(rm.getString("strNoDongle"), rm.getString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				// send enable command
				if (enableDevice(a_communication, a_params))
				{
					// enable done successfuly
					MessageBox.Show(rm.getString("strExpertPlusEnabled"), rm.getString("strExpertPlusEnabledCaption"),MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				else
				{
					// add count if communication fails
					addCount(nDongleNr);
					return false;
				}
			}
			finally
			{
				// release Matrix API
				CMatrixPInvoke.Release_MatrixAPI();
			}
			return true;
		}


		/// <summary>
		/// Check the current state of device whether Expert or defect.
		/// </summary>
		/// <param name="a_communication">SDC Communication interface crom CP373X</param>
		/// <param name="a_params">more params - see *.sdcdef file of CP373X</param>
		private static bool checkDevice(ISdcCOMInterface a_communication, CParameterDataList a_params)
		{
			byte nStatus = 1;
			string strValue = "0";
			try
			{
				// read firmware number paramater
				a_communication.readItem(a_params[1].Value, out strValue, out nStatus);
			}
			catch(Exception)
			{
				// any problem in getting parameter => fall to error handling
				nStatus = 1;
			}
			if(nStatus != 0)
			{
				// looks like some comunication error, so show it
				a_communication.showReadError("ZENVITEC-VIEW", a_params[1].Value, nStatus);
				return false;
			}

			// based on list of possible fw numbers for enable Expert functionality;
			int nIndex = 4;				// first valid index in a_parama ListBox
			// valid expert devices
			int nCountValid = a_params[nIndex].intValue;	// number of items
			nIndex++;
			for (int nI = 0; nI < nCountValid; nI++ )
			{
				if (a_params[nIndex].Value == strValue)
				{
					// return if firware number is valid
					return true;
				}
				nIndex++;
			}
			// list of items which we can not enable but looks like is expert already
			nCountValid = a_params[nIndex].intValue;	// number of items
			nIndex++;
			for (int nI = 0; nI < nCountValid; nI++ )
			{
				if (a_params[nIndex].Value == strValue)
				{
					MessageBox.Show(rm.getString("strAleadyExpertPlus"), rm.getString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				nIndex++;
			}
			// list of items with wrong firmware numbers
			nCountValid = a_params[nIndex].intValue;	// number of items
			nIndex++;
			for (int nI = 0; nI < nCountValid; nI++ )
			{
				if (a_params[nIndex].Value == strValue)
				{
					MessageBox.Show(rm.getString("strWrongFirmware"), rm.getString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				nIndex++;
			}

			// if we can not classify the fw number so at all send the message about unable to enable
			MessageBox.Show(rm.getString("strUnknownFirmware"), rm.getString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			return false;
		}


		/// <summary>
		/// Check the preconditions for enabling the expert
		/// </summary>
		/// <param name="a_communication">SDC Communication interface crom CP373X</param>
		/// <param name="a_params">more params - see *.sdcdef file of CP373X</param>
		private static bool preCheck(ISdcCOMInterface a_communication, CParameterDataList a_params)
		{
			// local connection
			if (!checkLocalConnection(a_communication))
			{
				MessageBox.Show(rm.getString("strNoLocalConnection"), rm.getString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			// only in OFF-line mode
			if (a_params[0].intValue != 0)
			{
				MessageBox.Show(rm.getString("strOnlineMode"), rm.getString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Check whether communication is through local server
		/// </summary>
		/// <param name="a_communication">SDC Communication interface crom CP373X</param>
		/// <returns>true if device is connected on local machine</returns>
		private static bool checkLocalConnection(ISdcCOMInterface a_communication)
		{
			// get server settings
			string sAddress = "";
			a_communication.getServerAddress(out sAddress);
			int nPort = 0;
			a_communication.getServerPort(out nPort);

			// check wether per connection
			if ((sAddress != "127.0.0.1" &&  sAddress != "localhost") || nPort != 55000)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Consume one software count
		/// </summary>
		/// <param name="a_nDongleNr">dongle number 0 or more</param>
		private static bool reduceCount(short a_nDongleNr)
		{
			// read number of avaliable sofware activation
			int[] dongle_data = new int[2];
			if (CMatrixPInvoke.Dongle_ReadData(IXRIRIO_USER_CODE, dongle_data, 2, a_nDongleNr, 85) == 2)
			{
				// check wether a data are valid
				if (dongle_data[0] == 3730)
				{
					if (dongle_data[1] <= 0)
					{
						// nothing to decrese if count is not positive
						return false;
					}
				}
				else
				{
					// read wrong id number
					return false;
				}

				// decrese the counter
				dongle_data[1] = dongle_data[1] - 1;

				// write the count back
				if (CMatrixPInvoke.Dongle_WriteData(IXRIRIO_USER_CODE, dongle_data, 2, a_nDongleNr, 85) != 2)
				{
					return false;
				}
				return true;
			}
			return false;
		}


		/// <summary>
		/// enable expert
		/// </summary>
		/// <param name="a_communication">SDC Communication interface crom CP373X</param>
		/// <param name="a_params">more params - see *.sdcdef file of CP373X</param>
		private static bool enableDevice(ISdcCOMInterface a_communication, CParameterDataList a_params)
		{
			// read iud from the
			byte nStatus = 1;
			string strValue = "0";
			try
			{
				// read iud of CP373x
				a_communication.readItem(a_params[2].Value, out strValue, out nStatus);
			}
			catch(Exception)
			{
				// any problem in getting parameter => fall to error handling
				nStatus = 1;
			}
			if(nStatus != 0)
			{
				// looks like some comunication error, so show it
				a_communication.showReadError("ZENVITEC-VIEW", a_params[2].Value, nStatus);
				return false;
			}

			// Calculate random Key fro communication with permit bits
			int nKey = 0;
			try
			{
				long nIUD = long.Parse(strValue);
				Random rnd = new Random((int)nIUD);
				nKey = rnd.Next(9999);

				// Write the key
				a_communication.writeSync(a_params[3].Value, nKey.ToString(), out nStatus);
			}
			catch (Exception)
			{
				// any problem in getting parameter => fall to error handling
				nStatus = 1;
			}
			if(nStatus != 0)
			{
				// looks like some comunication error, so show it
				a_communication.showWriteError("ZENVITEC-VIEW", a_params[3].Value, nStatus);
				return false;
			}

			// create serial port comunication
			CSerialSSP serialPort = new CSerialSSP();
			try
			{
				// preparte the the serial port settings
				string sCom;
				a_communication.getConnection(out sCom);
				serialPort.baud = 4800;
				serialPort.comPort = byte.Parse(sCom);
				serialPort.manualCommandDelay = 50;
				serialPort.openWaitTime = 100;
				serialPort.timeout = 1500;
				serialPort.writeTimeout = 1500;

				// disconnec serial port from other apps
				a_communication.disconnectFromDevice();

				// open serial port
				serialPort.openComPort();

				// find if FR is v32 or v43 (FR is contained at index 2 in device description)
				int nLenght = 0;
				string[] sDeviceParams = new string[256];
				a_communication.getDeviceParams(sDeviceParams, out nLenght);
				byte[] Command = new byte[15];
				if (sDeviceParams[2] == "3730")
				{
					//Command = CP373x, SLAVE_ADDR, ENABLE AP (V32), ENABLE CP373X USB, nAdd1, nAdd2, FR LENGTH=8, APPLICATION=02, FR=V32, RET_TO_NORMAL=01, LOW BYTE KEY, HIGH BYTE KEY, CRC LO, CRC HIGH
					Command = new byte[15] { 0x0E, 0x92, 0xFF, 0xFF, 0xFF, 0xFF, 0x08, 0x02, 0xCE, 0x1E, 0x33, 0x01, 0x01, 0xF4, 0xB2 };
				}
				else
				{
					Command = new byte[15] { 0x0E, 0x93, 0xFF, 0xFF, 0xFF, 0xFF, 0x08, 0x02, 0xCE, 0x1E, 0x33, 0x01, 0x01, 0x09, 0x71 };
				}

				// execute command
				bool ret = serialPort.executeCommand(ref Command, false);
				if (!ret)
				{
					throw new Exception();
				}

				// check answer
				if (Command.Length != 11)
				{
					// command lenth is wrong
					throw new Exception();
				}
				// Address 1 = low byte from CP373X SERIAL COMMAND
				if (Command[0] != 0x0E)
				{
					// Nachricht kommt nicht von CP373X
					throw new Exception();
				}
				// Commandtype, 0x02 = key command
				if (Command[7] != 0x02)
				{
					// wrong key command
					throw new Exception();
				}

				// close serial port
				serialPort.closeComPort();

				// hold  the link with server
				a_communication.connectToDevice();
			} 
			catch (Exception)
			{
				// close serial port on any error
				serialPort.closeComPort();
				try
				{
					// and try repair connection
					a_communication.connectToDevice();
				}
				catch (Exception)
				{
					// no problem in case noready COM support
				}
				MessageBox.Show(rm.getString("strErrorNoExpert"), rm.getString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			// command write successfuly
			return true;
		}


		/// <summary>
		/// consume count back
		/// </summary>
		/// <param name="a_nDongleNr">dongle number 0 or more</param>
		private static void addCount(short a_nDongleNr)
		{
			// add count back
			while (!addOneCount(a_nDongleNr))
			{
				// try coutm over again
				if (MessageBox.Show(rm.getString("strPleaseReconnectDongle"), rm.getString("strWarning"), 
					MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
				{
					// no touch count if we can not add it
					return ;
				}

				// find if there is a dongle again
				short nTmpDongleNr = findDongleNr();
				if (nTmpDongleNr >= 0)
				{
					// if dongle is connected, set dongle number
					a_nDongleNr = nTmpDongleNr;
				}
			}
		}


		/// <summary>
		/// Access count in dongle and inreasy it attmp
		/// </summary>
		/// <param name="a_nDongleNr">dongle number 0 or more</param>
		private static bool addOneCount(short a_nDongleNr)
		{
			// read previous value
			int[] dongle_data = new int[2];
			if (CMatrixPInvoke.Dongle_ReadData(IXRIRIO_USER_CODE, dongle_data, 2, a_nDongleNr, 85) == 2)
			{
				// Check ID number
				if (dongle_data[0] != 3730)
				{
					return false;
				}

				// Increment nCount
				dongle_data[1] = dongle_data[1] + 1;

				// Write new value 
				if (CMatrixPInvoke.Dongle_WriteData(IXRIRIO_USER_CODE, dongle_data, 2, a_nDongleNr, 85) != 2)
				{
					return false;
				}

				return true;
			}
			return false;
		}

		#endregion

	}
}
