/*
 * Holds the lookup tables and parameter callbacks for a device with up to two control loops. The
 * enums give meaning to the integer values stored in parameters. The static helpers map an
 * operating mode to its loop count, or an analog output assignment to the controllers it uses.
 * Methods marked with FunctionType take a CParameterDataList whose entry order is fixed per
 * method, read values by position, and may write back values or Hidden flags. globalPreWrite and
 * globalPostWrite also talk to the device through a CEasyCommunicationAdapter and dispose it
 * before returning, so each call needs a fresh adapter.
 */
using System;

namespace IXRIRIO.Zenvitec6495_CS
{
	using DeviceModule;

	/// <summary>
	/// control points; B to E index the flags after the first controller entry (Edit.PostEditMonitoring)
	/// </summary>
	internal enum TController
	{
		CONTROLLER_A = 0,
		CONTROLLER_B = 1,
		CONTROLLER_C1 = 2,
		CONTROLLER_C2 = 3,
		CONTROLLER_D = 4,
		CONTROLLER_E = 5,
		CONTROLLER_3CONTACT = 6
	}

	internal class CMain
	{
		// results of getCountControlLoops
		public const int COUNT_1_CONTROLLER = 1;
		public const int COUNT_2_CONTROLLERS = 2;

		// results of getAOAssignedController: bit 1 controller 1, bit 2 controller 2
		public enum DO_Controller
		{
			/// <summary>
			/// Both bits set together (1 | 2 = 3), the value getAOAssignedController returns for
			/// the two MIX assignments.
			/// </summary>
			DO_C1_C2 = 3
		}

		public enum DOAInputRMode
		{
			IM_2NDCONTROL = 2
		}

		public enum TDevice
		{
			DEVICE_UNDEFINED = 0,
			DEVICE_INTERFACE = 1,
			DEVICE_POINT_SETTER = 2
		}

		// the four analog inputs
		public enum TInputAssignment
		{
			IA_FIRST_ELEMENT = 1,
			IA_LAST_ELEMENT = 4
		}

		public enum TInputMode
		{
			IM_FIRST_ELEMENT = 1,
			IM_LAST_ELEMENT = 4
		}

		public enum TLoopSelection
		{
			SELECT_A = 0
		}

		public enum TSetpointObject
		{
			INTERN = 0,
			EXTERN = 1,
			SLAVE = 2
		}

		public enum TStatus
		{
			OFF = 0
		}

		public enum TOperatingControl
		{
			CONTROL_NO = 0,
			CONTROL_FOLLOWUP = 1,
			CONTROL_RATIO = 2,
			CONTROL_CASCADE = 3,
			CONTROL_OVERRIDE = 4,
			CONTROL_2FOLLOWUP = 5,
			CONTROL_FOLLOWUPRATIO = 6,
			CONTROL_AUTO = 7,
			CONTROL_MAN = 8
		}

		/// <summary>
		/// getAOAssignedController sorts these by controller: 1, 3 and 5 to 21 belong to controller
		/// 1; 2 and 22 to 37 belong to controller 2; 38 and 39 belong to both; 0 and 4 belong to
		/// none.
		/// </summary>
		public enum TOutputAssignement
		{
			OUTPUT_ASSIGNEMENT_NONE = 0,
			OUTPUT_ASSIGNEMENT_C1M1 = 1,
			OUTPUT_ASSIGNEMENT_C2 = 2,
			OUTPUT_ASSIGNEMENT_C1M2 = 3,
			OUTPUT_ASSIGNEMENT_KONSTANTE = 4,
			OUTPUT_ASSIGNEMENT_PV1_VOR = 5, 
			OUTPUT_ASSIGNEMENT_PV1_NACH = 6, 
			OUTPUT_ASSIGNEMENT_ISTWERT_C1 = 7, 
			OUTPUT_ASSIGNEMENT_SPE1_VOR = 8, 
			OUTPUT_ASSIGNEMENT_SPE1_NACH = 9, 
			OUTPUT_ASSIGNEMENT_DV1_VOR = 10, 
			OUTPUT_ASSIGNEMENT_DV1_NACH = 11, 
			OUTPUT_ASSIGNEMENT_TR1_VOR = 12, 
			OUTPUT_ASSIGNEMENT_TR1_NACH = 13, 
			OUTPUT_ASSIGNEMENT_FB1_VOR = 14, 
			OUTPUT_ASSIGNEMENT_SIGNAL_A1 = 15, 
			OUTPUT_ASSIGNEMENT_SIGNAL_B1 = 16, 
			OUTPUT_ASSIGNEMENT_SOLLWERT_C1 = 17, 
			OUTPUT_ASSIGNEMENT_E1 = 18, 
			OUTPUT_ASSIGNEMENT_E1_BETRAG = 19, 
			OUTPUT_ASSIGNEMENT_SOLLVERHAELTNIS = 20, 
			OUTPUT_ASSIGNEMENT_ISTVERHAELTNIS = 21, 
			OUTPUT_ASSIGNEMENT_PV2_VOR = 22, 
			OUTPUT_ASSIGNEMENT_PV2_NACH = 23, 
			OUTPUT_ASSIGNEMENT_ISTWERT_C2 = 24, 
			OUTPUT_ASSIGNEMENT_SPE2_VOR = 25, 
			OUTPUT_ASSIGNEMENT_SPE2_NACH = 26, 
			OUTPUT_ASSIGNEMENT_DV2_VOR = 27, 
			OUTPUT_ASSIGNEMENT_DV2_NACH = 28, 
			OUTPUT_ASSIGNEMENT_TR2_VOR = 29, 
			OUTPUT_ASSIGNEMENT_TR2_NACH = 30, 
			OUTPUT_ASSIGNEMENT_FB2_VOR = 31, 
			OUTPUT_ASSIGNEMENT_SIGNAL_A2 = 32, 
			OUTPUT_ASSIGNEMENT_SIGNAL_B2 = 33, 
			OUTPUT_ASSIGNEMENT_SOLLWERT_C2 = 34, 
			OUTPUT_ASSIGNEMENT_E2 = 35, 
			OUTPUT_ASSIGNEMENT_E2_BETRAG = 36, 
			OUTPUT_ASSIGNEMENT_OM = 37, 
			OUTPUT_ASSIGNEMENT_MIX_1 = 38, 
			OUTPUT_ASSIGNEMENT_MIX_2 = 39,
			/// <summary>
			/// As an alias it shares value 4 with OUTPUT_ASSIGNEMENT_KONSTANTE, so both names
			/// compare equal and a switch can list only one of them.
			/// </summary>
			OA_Y4 = OUTPUT_ASSIGNEMENT_KONSTANTE,	// Y1 to Y4 are the first four assignments
		}

		public enum TOutputSignal
		{
			OUTPUT_SIGNAL_NO		= 0,
			OUTPUT_SIGNAL_3STEP_INT = 1,
			OUTPUT_SIGNAL_3STEP_EXT = 2,
			OUTPUT_SIGNAL_2PWM_PLUS = 3,
			OUTPUT_SIGNAL_2PWM_MINUS = 4,
			OUTPUT_SIGNAL_3STEP_PWM_INT = 5,
			OUTPUT_SIGNAL_3STEP_PWM_EXT = 6
		}


		/// <summary>
		/// Values 0 to 15 match TOutputSignalDO6 one for one. Only 16 to 18 differ, each naming the
		/// digital output a step or PWM output occupies, and setVisibilitySODO compares against
		/// those.
		/// </summary>
		public enum TOutputSignalDO5
		{
			DO_ASSIGN_NO						= 0,
			DO_ASSIGN_DI1						= 1,
			DO_ASSIGN_DI2						= 2,
			DO_ASSIGN_DI3						= 3,
			DO_ASSIGN_DI4						= 4,
			DO_ASSIGN_ERROR_SENSOR				= 5,
			DO_ASSIGN_ERROR_COMMUNICATION		= 6,
			DO_ASSIGN_CASCADE_OPENED			= 7,
			DO_ASSIGN_C1_AUTO					= 8,
			DO_ASSIGN_C1_HAND					= 9,
			DO_ASSIGN_C1_EXT_SP_ACTIVE			= 10,
			DO_ASSIGN_C1_EXT_Y_ACTIVE			= 11,
			DO_ASSIGN_C2_AUTO					= 12,
			DO_ASSIGN_C2_HAND					= 13,
			DO_ASSIGN_C2_EXT_SP_ACTIVE			= 14,
			DO_ASSIGN_C2_EXT_Y_ACTIVE			= 15,
			DO_ASSIGN_3STEP_SO1_DO1				= 16,
			DO_ASSIGN_3STEP_SO2_DO3				= 17,
			DO_ASSIGN_2PWM_SO1_DO1				= 18
		}

		public enum TOutputSignalDO6
		{
			DO_ASSIGN_NO						= 0,
			DO_ASSIGN_DI1						= 1,
			DO_ASSIGN_DI2						= 2,
			DO_ASSIGN_DI3						= 3,
			DO_ASSIGN_DI4						= 4,
			DO_ASSIGN_ERROR_SENSOR				= 5,
			DO_ASSIGN_ERROR_COMMUNICATION		= 6,
			DO_ASSIGN_CASCADE_OPENED			= 7,
			DO_ASSIGN_C1_AUTO					= 8,
			DO_ASSIGN_C1_HAND					= 9,
			DO_ASSIGN_C1_EXT_SP_ACTIVE			= 10,
			DO_ASSIGN_C1_EXT_Y_ACTIVE			= 11,
			DO_ASSIGN_C2_AUTO					= 12,
			DO_ASSIGN_C2_HAND					= 13,
			DO_ASSIGN_C2_EXT_SP_ACTIVE			= 14,
			DO_ASSIGN_C2_EXT_Y_ACTIVE			= 15,
			DO_ASSIGN_3STEP_SO1_DO2				= 16,
			DO_ASSIGN_3STEP_SO2_DO4				= 17,
			DO_ASSIGN_2PWM_SO2_DO3				= 18
		}


		/// <summary>
		/// Turns an empty first entry into the integer -1 and otherwise leaves it unchanged; the
		/// edit is never rejected.
		/// </summary>
		[FunctionType(FunctionTypes.PostEdit)]
		public static bool GlobalValidate([ListSize(1, 1)]CParameterDataList a_data)
		{
			if (a_data[0].Value == "")
			{
				a_data[0].IntValue = -1;
			}
			return true;
		}

		/// <summary>
		/// Cascade, override, double follow-up and follow-up ratio use two loops, ratio and
		/// follow-up use one, and none uses zero. CONTROL_AUTO, CONTROL_MAN and any undefined value
		/// fall to the default and throw, so callers must pass only the first seven modes.
		/// </summary>
		public static int getCountControlLoops(TOperatingControl a_nControlMode)
		{
			switch (a_nControlMode)
			{
				case TOperatingControl.CONTROL_CASCADE:
				case TOperatingControl.CONTROL_OVERRIDE:
				case TOperatingControl.CONTROL_2FOLLOWUP:
				case TOperatingControl.CONTROL_FOLLOWUPRATIO:
					return 2;
				case TOperatingControl.CONTROL_RATIO:
				case TOperatingControl.CONTROL_FOLLOWUP:
					return 1;
				case TOperatingControl.CONTROL_NO:
					return 0;
				default:
					throw new ArgumentOutOfRangeException("Main", "Unknown output assignement.");
			}
		}

		/// <summary>
		/// Returns a bit mask of the controllers an analog output assignment depends on: 0 for none
		/// or a constant, 1 for controller 1, 2 for controller 2 and 3 for both. An undefined value
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		public static int getAOAssignedController(TOutputAssignement a_nAssignement)
		{
			switch (a_nAssignement)
			{
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_NONE:
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_KONSTANTE:
					return 0;

				case TOutputAssignement.OUTPUT_ASSIGNEMENT_C1M1:
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_C1M2:
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_PV1_VOR: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_PV1_NACH: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_ISTWERT_C1: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_SPE1_VOR: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_SPE1_NACH: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_DV1_VOR: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_DV1_NACH: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_TR1_VOR: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_TR1_NACH: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_FB1_VOR: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_SIGNAL_A1: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_SIGNAL_B1: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_SOLLWERT_C1: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_E1: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_E1_BETRAG: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_SOLLVERHAELTNIS: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_ISTVERHAELTNIS: 
					return 1;

				case TOutputAssignement.OUTPUT_ASSIGNEMENT_C2:
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_PV2_VOR: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_PV2_NACH: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_ISTWERT_C2: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_SPE2_VOR: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_SPE2_NACH: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_DV2_VOR: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_DV2_NACH: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_TR2_VOR: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_TR2_NACH: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_FB2_VOR: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_SIGNAL_A2: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_SIGNAL_B2: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_SOLLWERT_C2: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_E2: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_E2_BETRAG: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_OM: 
					return 2;

				case TOutputAssignement.OUTPUT_ASSIGNEMENT_MIX_1: 
				case TOutputAssignement.OUTPUT_ASSIGNEMENT_MIX_2: // Zenvitec 6495
					return 3;

				default:
					throw new ArgumentOutOfRangeException("Main", "Unknown output assignement.");
			}
		}

		public static bool isControlRatio(TOperatingControl a_nControlMode)
		{
			if (a_nControlMode == TOperatingControl.CONTROL_RATIO ||
				a_nControlMode == TOperatingControl.CONTROL_FOLLOWUPRATIO)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Checks one input's signal code against the 2-bit switch position read for that input.
		/// Codes 1 to 4 need position 0, code 5 accepts any position, codes 6 to 11 need position
		/// 3, and every other code, including 0, is rejected. For example, position 3 with code 2
		/// fails and position 3 with code 8 passes.
		/// </summary>
		private static bool isInputSignalValid(int a_nSwitchPosition, int a_nInputSignal)
		{
			switch (a_nInputSignal)
			{
				case 1:
				case 2:
				case 3:
				case 4:
					// break leaves the switch to the shared return false below, so a mismatched
					// position is treated like an unknown code.
					if (a_nSwitchPosition != 0) break;
					return true;
				case 5:
					return true;
				case 6:
				case 7:
				case 8:
				case 9:
				case 10:
				case 11:
					if (a_nSwitchPosition != 3) break;
					return true;
				default:
					break;
			}
			return false;
		}

		/// <summary>
		/// Reads a switch position word from the device and checks the signals chosen for the four
		/// inputs against it. On success it may write one extra value when more than one loop is
		/// set. Entries: 0 loop count, 1 and 2 channel and value to write, 3 channel to read, 4 to
		/// 7 input signals, 8 error text.
		/// </summary>
		[FunctionType(FunctionTypes.PostEdit)]
		public static bool globalPreWrite(
			[ListSize(10, 10)]CParameterDataList a_data,
			CEasyCommunicationAdapter a_Communication,
			CApplicationTitle a_ApplicationTitle)
		{
			try
			{
				bool bIsValidSwitchPosition = false;
				// int.Parse throws on a reply that is not an integer; the exception leaves the
				// method, but the finally block still disposes the adapter.
				int nSwitchPosition = int.Parse(a_Communication.readSyncWithMessageQueue(a_data[3].Value));

                // Each input has two bits in the word, from input 1 in bits 0-1 up to input 4 in
                // bits 6-7. For 0xC0, inputs 1 to 3 read position 0 and input 4 reads 3. Checking
                // stops at the first invalid input.
                bIsValidSwitchPosition = isInputSignalValid((nSwitchPosition & 0x3), a_data[4].intValue);
				if (bIsValidSwitchPosition)
				{
					bIsValidSwitchPosition = isInputSignalValid((nSwitchPosition >> 2) & 0x3, a_data[5].intValue);
				}
				if (bIsValidSwitchPosition)
				{
					bIsValidSwitchPosition = isInputSignalValid((nSwitchPosition >> 4) & 0x3, a_data[6].intValue);
				}
				if (bIsValidSwitchPosition)
				{
					bIsValidSwitchPosition = isInputSignalValid((nSwitchPosition >> 6) & 0x3, a_data[7].intValue);
				}

				// The box shows entry 8 as text with the application title as caption, and the
				// method returns false without writing anything.
				if (!bIsValidSwitchPosition)
				{
					System.Windows.Forms.MessageBox.Show(a_data[8].Value, a_ApplicationTitle.applicationTitle, 
						System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
					return false;
				}

				// The write happens only for a loop count above one; entry 2 goes to channel entry
				// 1, and the write result becomes the return value.
				int nCountControlLoops = a_data[0].IntValue;
				if (nCountControlLoops > 1)
				{
					string nChannel = a_data[1].Value;
					string nValue = a_data[2].Value;
					return a_Communication.writeSyncWithMessageQueue(nChannel, nValue);
				}
				return true;
			}
			finally
			{
				// Disposing here covers every exit, including the early return and exceptions, so
				// the adapter cannot be used again after this call.
				a_Communication.Dispose();
			}
		}

		/// <summary>
		/// Does the same conditional write as the end of globalPreWrite, without the input check:
		/// entry 0 is the loop count, and entries 1 and 2 are channel and value.
		/// </summary>
		[FunctionType(FunctionTypes.PostEdit)]
		public static bool globalPostWrite(
			[ListSize(3, 3)]CParameterDataList a_data,
			CEasyCommunicationAdapter a_Communication)
		{
			try
			{
				int nCountControlLoops = a_data[0].IntValue;
				if (nCountControlLoops > 1)
				{
					string nChannel = a_data[1].Value;
					string nValue = a_data[2].Value;
					return a_Communication.writeSyncWithMessageQueue(nChannel, nValue);
				}
				return true;
			}
			finally
			{
				a_Communication.Dispose();
			}
		}

		/// <summary>
		/// True for the four three-step variants, the same group that makes setVisibilitySODO show
		/// two digital outputs for one step output.
		/// </summary>
		public static bool is3Step(TOutputSignal a_nSO)
		{
			switch (a_nSO)
			{
				case TOutputSignal.OUTPUT_SIGNAL_3STEP_INT:
				case TOutputSignal.OUTPUT_SIGNAL_3STEP_EXT:
				case TOutputSignal.OUTPUT_SIGNAL_3STEP_PWM_INT:
				case TOutputSignal.OUTPUT_SIGNAL_3STEP_PWM_EXT:
					return true;

				case TOutputSignal.OUTPUT_SIGNAL_NO:
				default:
					return false;
			}
		}

		/// <summary>
		/// Sets the Hidden flag of the four digital output parameters (entries 4 to 7) from the two
		/// step outputs (entries 0 and 1) and the DO5 and DO6 assignments (entries 2 and 3). Step
		/// output 1 uses DO1 and, when three-step, also DO2; step output 2 uses DO3 and DO4 the
		/// same way.
		/// </summary>
		[FunctionType(FunctionTypes.PostEdit)]
		public static bool setVisibilitySODO([ListSize(8, 8)]CParameterDataList a_data)
		{
			int nIndex = 0;
			TOutputSignal eSO1 = (TOutputSignal)a_data[nIndex++].intValue;
			TOutputSignal eSO2 = (TOutputSignal)a_data[nIndex++].intValue;
			TOutputSignalDO5 nDO5 = (TOutputSignalDO5)a_data[nIndex++].intValue;
			TOutputSignalDO6 nDO6 = (TOutputSignalDO6)a_data[nIndex++].intValue;

			CParameterData ParamDO1 = a_data[nIndex++];
			CParameterData ParamDO2 = a_data[nIndex++];
			CParameterData ParamDO3 = a_data[nIndex++];
			CParameterData ParamDO4 = a_data[nIndex++];

			bool bShowDO1 = false, bShowDO2 = false;
			// A PWM output needs one digital output and a three-step output needs two; no signal
			// or an unknown value leaves both hidden.
			switch (eSO1)
			{
				case TOutputSignal.OUTPUT_SIGNAL_2PWM_PLUS:
				case TOutputSignal.OUTPUT_SIGNAL_2PWM_MINUS:
					bShowDO1 = true;
					break;
				case TOutputSignal.OUTPUT_SIGNAL_3STEP_INT:
				case TOutputSignal.OUTPUT_SIGNAL_3STEP_EXT:
				case TOutputSignal.OUTPUT_SIGNAL_3STEP_PWM_INT:
				case TOutputSignal.OUTPUT_SIGNAL_3STEP_PWM_EXT:
					bShowDO1 = true;
					bShowDO2 = true;
					break;
				case TOutputSignal.OUTPUT_SIGNAL_NO:
				default:
					break;
			}

			bool bShowDO3 = false, bShowDO4 = false;
			switch (eSO2)
			{
				case TOutputSignal.OUTPUT_SIGNAL_2PWM_PLUS:
				case TOutputSignal.OUTPUT_SIGNAL_2PWM_MINUS:
					bShowDO3 = true;
					break;
				case TOutputSignal.OUTPUT_SIGNAL_3STEP_INT:
				case TOutputSignal.OUTPUT_SIGNAL_3STEP_EXT:
				case TOutputSignal.OUTPUT_SIGNAL_3STEP_PWM_INT:
				case TOutputSignal.OUTPUT_SIGNAL_3STEP_PWM_EXT:
					bShowDO3 = true;
					bShowDO4 = true;
					break;
				case TOutputSignal.OUTPUT_SIGNAL_NO:
				default:
					break;
			}

			// Remove Hidden flag
			ParamDO1.flags &= (~ParameterStateFlags.Hidden);
			ParamDO2.flags &= (~ParameterStateFlags.Hidden);
			ParamDO3.flags &= (~ParameterStateFlags.Hidden);
			ParamDO4.flags &= (~ParameterStateFlags.Hidden);

			// All flags are cleared first, so the result depends only on the current entries. A
			// used output still stays hidden when DO5 or DO6 is assigned to it. For example, SO1 =
			// 3STEP_INT with DO5 = DO_ASSIGN_3STEP_SO1_DO1 hides DO1 but shows DO2, unless DO6 is
			// DO_ASSIGN_3STEP_SO1_DO2.
			if (bShowDO1)
			{
				if (nDO5 == TOutputSignalDO5.DO_ASSIGN_3STEP_SO1_DO1 ||
					nDO5 == TOutputSignalDO5.DO_ASSIGN_2PWM_SO1_DO1)
				{
					ParamDO1.flags |= ParameterStateFlags.Hidden;
				}
			}
			else
			{
				ParamDO1.flags |= ParameterStateFlags.Hidden;
			}

			if (bShowDO2)
			{
				if (nDO6 == TOutputSignalDO6.DO_ASSIGN_3STEP_SO1_DO2)
				{
					ParamDO2.flags |= ParameterStateFlags.Hidden;
				}
			}
			else
			{
				ParamDO2.flags |= ParameterStateFlags.Hidden;
			}

			if (bShowDO3)
			{
				// DO3 can be taken by DO5 (3STEP_SO2_DO3) or by DO6 (2PWM_SO2_DO3), so both are
				// checked.
				if (nDO5 == TOutputSignalDO5.DO_ASSIGN_3STEP_SO2_DO3 ||
					nDO6 == TOutputSignalDO6.DO_ASSIGN_2PWM_SO2_DO3)
				{
					ParamDO3.flags |= ParameterStateFlags.Hidden;
				}
			}
			else
			{
				ParamDO3.flags |= ParameterStateFlags.Hidden;
			}

			if (bShowDO4)
			{
				if (nDO6 == TOutputSignalDO6.DO_ASSIGN_3STEP_SO2_DO4)
				{
					ParamDO4.flags |= ParameterStateFlags.Hidden;
				}
			}
			else
			{
				ParamDO4.flags |= ParameterStateFlags.Hidden;
			}

			return true;
		}

		/// <summary>
		/// When the first two entries are equal, writes constants into the entries that follow.
		/// They are laid out as a group count, then for each group a target count, a value and that
		/// many targets. Example: 5, 5, 2, 1, 7, a, 2, 0, b, c sets a to 7 and b and c to 0. With
		/// unequal values nothing changes, and it always returns true.
		/// </summary>
		[FunctionType(FunctionTypes.PostEdit)]
		public static bool MathIfEqualSetEx([ListSize(3, Int32.MaxValue)]CParameterDataList a_data)
		{
			int index = 0;

			double value1 = a_data[index].doubleValue;
			index++;
			double value2 = a_data[index].doubleValue;
			index++;

			// This is an exact double comparison, so values that differ only by rounding do not
			// match.
			if (value1 == value2)
			{
				int count = a_data[index].IntValue;
				index++;

				for (int i = 0; i < count; i++)
				{
					int subCount = a_data[index].IntValue;
					index++;
					double subValue = a_data[index].doubleValue;
					index++;

					for (int j = 0; j < subCount; j++)
					{
						a_data[index].doubleValue = subValue;
						index++;
					}
				}
			}
			return true;
		}

		[FunctionType(FunctionTypes.ConvertVersion)]
		public static bool ConvertVersion([ListSize(3, 3)]CParameterDataList a_data)
		{
			int index = 0;
			int major = a_data[index].IntValue;
			index++;
			int minor = a_data[index].IntValue;
			index++;
			int build = a_data[index].IntValue;
			index++;
			return true;
		}

	}
}
