/*
 * Post-edit handlers for a device's parameters: each one reads one or more selector entries from a
 * fixed-size CParameterDataList and then sets the Read_Only flag or the value of dependent
 * entries. Most handlers first clear Read_Only on every entry they manage and only then set it
 * again for the current case, so the result depends only on the current selections and not on what
 * an earlier edit locked. PostEditMonitoring is private and shared by PostEditInputMonitoring and
 * PostEditSetPointMonitoring, which differ only in which device value of entry 2 counts as the
 * interface. Every handler returns true unless the monitoring code throws.
 */
using System;
using System.Windows.Forms;
using System.IO;

using IXRIRIO.DeviceModule;

namespace IXRIRIO.Zenvitec6495_CS
{
	// *** CODE GENERATOR TEMPLATE INFO ***
	// File        = Edit.xml
	// Template    = cs_module_en.xsl
	// Date        = 10.07.2009 10:45:00
	// Application = Zenvitec6495_CS
	// Version     = 2.0.0.0
	// *** CODE GENERATOR TEMPLATE INFO ***
	/// <summary>
	/// Device editor, providing the parameter modifier.
	/// </summary>
	public class Edit
	{
		#region Post edit methods

		/// <summary>
		/// Input type.
		/// </summary>
		/// <param name="a_data">The data.</param>
		/// <returns></returns>
		[FunctionType(FunctionTypes.PostEdit)]
		public static bool PostEditInputType([ListSize(3, 3)] CParameterDataList a_data)
		{
			// Check Input type
			TSignalType enType = (TSignalType)a_data[0].intValue;

			// Disable temperature compensation
			a_data[2].flags &= ~ParameterStateFlags.Read_Only;

			// Input type
			switch (enType)
			{
				// Input via the interface locks entry 2, which was unlocked just above; every
				// other type leaves it editable.
				case TSignalType.SIGNAL_TYPE_VIA_INTERFACE:
					a_data[2].flags |= ParameterStateFlags.Read_Only;
					break;
				// Current, voltage and potentiometer inputs leave entry 1 as it is.
				case TSignalType.SIGNAL_TYPE_4_20_mA:
				case TSignalType.SIGNAL_TYPE_0_20_mA:
				case TSignalType.SIGNAL_TYPE_0_10_V:
				case TSignalType.SIGNAL_TYPE_2_10_V:
				case TSignalType.SIGNAL_TYPE_POTENTIOMETER:
					break;
				// Both resistance inputs force entry 1 to "1", while thermocouples, none and any
				// unlisted value force "0".
				case TSignalType.SIGNAL_TYPE_PT100:
				case TSignalType.SIGNAL_TYPE_PT1000:
					a_data[1].Value = "1";
					break;
				case TSignalType.SIGNAL_TYPE_NONE:
				case TSignalType.SIGNAL_TYPE_TC_L:
				case TSignalType.SIGNAL_TYPE_TC_B:
				case TSignalType.SIGNAL_TYPE_TC_E:
				case TSignalType.SIGNAL_TYPE_TC_J:
				case TSignalType.SIGNAL_TYPE_TC_K:
				case TSignalType.SIGNAL_TYPE_TC_N:
				case TSignalType.SIGNAL_TYPE_TC_R:
				case TSignalType.SIGNAL_TYPE_TC_S:
				case TSignalType.SIGNAL_TYPE_TC_T:
				case TSignalType.SIGNAL_TYPE_TC_U:
				default:
					a_data[1].Value = "0";
					break;
			}
			
			return true;
		}

		/// <summary>
		/// Generic set point monitering.
		/// </summary>
		/// <param name="a_bInterface">Interface?</param>
		/// <param name="a_data">The data.</param>
		/// <returns></returns>
		[FunctionType(FunctionTypes.PostEdit)]
		static bool PostEditMonitoring(bool a_bInterface, [ListSize(13, 13)] CParameterDataList a_data)
		{
			int iControlHardware								= a_data[0].IntValue;
			CMain.TOperatingControl enOperatingController		= (CMain.TOperatingControl)a_data[1].IntValue;
			TSignalMonitoring enMonitoring						= (TSignalMonitoring)a_data[3].IntValue;
			// Entries 4 and 5 are the controller and interface monitoring flags, and entries 7 to
			// 12 are one slot per control point, so entry 2 is read only by the callers.
			int iControlPoint									= a_data[6].IntValue;

			// Parameter index setup
			int iIndexMonitorController							= 4;
			int iIndexMonitorInterface							= 5;
			int iIndexController								= 7;
			
			// Disable the controller and the interface
			a_data[iIndexMonitorController].flags				&= ~ParameterStateFlags.Read_Only;
			a_data[iIndexMonitorInterface].flags				&= ~ParameterStateFlags.Read_Only;
			
			// Disable all control points 
			for (int i = 0; i <= 5; i++)
			{
				// Offsets 0 to 5 unlock entries 7 to 12, the whole control point block.
				a_data[iIndexController + i].flags				&= ~ParameterStateFlags.Read_Only;
			}
			
			// Select setpoint monitoring
			switch (enMonitoring)
			{
				// Modify the possible settings
				case TSignalMonitoring.SIGNAL_MONITORING_ON:	
					// ON never locks the controller monitoring entry 4; only DEFAULT does.
					if (true == a_bInterface)
					{
						a_data[iIndexMonitorInterface].flags		|= ParameterStateFlags.Read_Only;
					}
					// Control point A at entry 7 is locked when the control hardware value is 1 or
					// the operating mode has more than one control loop.
					if ((1 == iControlHardware) || (1 < CMain.getCountControlLoops(enOperatingController)))
					{
						a_data[iIndexController].flags				|= ParameterStateFlags.Read_Only;
					}
					// Both ON and DEFAULT continue into the NONE case for the per-control-point
					// locking.
					goto case TSignalMonitoring.SIGNAL_MONITORING_NONE;
				// Modify the possible settings
				case TSignalMonitoring.SIGNAL_MONITORING_DEFAULT:
					a_data[iIndexMonitorController].flags			|= ParameterStateFlags.Read_Only;
					if (true == a_bInterface)
					{
						a_data[iIndexMonitorInterface].flags		|= ParameterStateFlags.Read_Only;
					}
					if ((1 == iControlHardware) || (1 < CMain.getCountControlLoops(enOperatingController)))
					{
						a_data[iIndexController].flags				|= ParameterStateFlags.Read_Only;
					}
					goto case TSignalMonitoring.SIGNAL_MONITORING_NONE;
				// Disable the changes and active the control point (if necessary)
				case TSignalMonitoring.SIGNAL_MONITORING_NONE:
					// This guard is false only when the selection really is NONE, so NONE leaves
					// all entries unlocked and only entries arriving through goto go further.
					if (TSignalMonitoring.SIGNAL_MONITORING_NONE != enMonitoring)
					{
						if ((1 == iControlHardware) || (1 < CMain.getCountControlLoops(enOperatingController)))
						{
							// The control point value is used as an offset from entry 7, so B to E
							// lock the entry at 7 plus that value.
							switch (iControlPoint)
							{
								// A and the 3-contact point add nothing here, because entry 7 was
								// already locked above under the same condition.
								case (int)TController.CONTROLLER_A:
									break;
								case (int)TController.CONTROLLER_3CONTACT:
									break;
								case (int)TController.CONTROLLER_B:
								case (int)TController.CONTROLLER_C1:
								case (int)TController.CONTROLLER_C2:
								case (int)TController.CONTROLLER_D:
								case (int)TController.CONTROLLER_E:
									a_data[iIndexController + iControlPoint].flags |= ParameterStateFlags.Read_Only;
									break;
								// An unlisted control point throws only when the hardware and loop
								// condition holds; otherwise the value is never checked.
								default: 
									throw new ArgumentOutOfRangeException("Monitoring", "C1, manual: unknown control point.");
							}
						}
					}
					break;
				default: 
					throw new ArgumentOutOfRangeException("Monitoring", "Unknown monitoring type.");
			}
			
			return true;
		}

		/// <summary>
		/// Input monitering.
		/// </summary>
		/// <param name="a_data">The data.</param>
		/// <returns></returns>
		[FunctionType(FunctionTypes.PostEdit)]
		public static bool PostEditInputMonitoring([ListSize(13, 13)] CParameterDataList a_data)
		{
			// Entry 2 counts as the interface when it equals DEVICE_INTERFACE, which makes ON and
			// DEFAULT lock entry 5.
			PostEditMonitoring(((int)CMain.TDevice.DEVICE_INTERFACE == a_data[2].IntValue), a_data);

			return true;
		}

		/// <summary>
		/// Set point monitering.
		/// </summary>
		/// <param name="a_data">The data.</param>
		/// <returns></returns>
		[FunctionType(FunctionTypes.PostEdit)]
		public static bool PostEditSetPointMonitoring([ListSize(13, 13)] CParameterDataList a_data)
		{
			// Same as the input variant, except the interface case is DEVICE_POINT_SETTER.
			PostEditMonitoring(((int)CMain.TDevice.DEVICE_POINT_SETTER == a_data[2].IntValue), a_data);
			
			return true;
		}

		/// <summary>
		/// Set point type.
		/// </summary>
		/// <param name="a_data">The data.</param>
		/// <returns></returns>
		[FunctionType(FunctionTypes.PostEdit)]
		public static bool PostEditSetPointType([ListSize(4, 4)] CParameterDataList a_data)
		{
			// Check set point type
			int iType											= a_data[0].intValue;

			// Disable all controls
			a_data[1].flags												&= ~ParameterStateFlags.Read_Only;
			a_data[3].flags												&= ~ParameterStateFlags.Read_Only;
			
			// Set point type
			switch (iType)
			{
				// Internal and external set points reset the device in entry 2 to DEVICE_UNDEFINED
				// and keep entries 1 and 3 editable.
				case (int)CMain.TSetpointObject.INTERN:  
				case (int)CMain.TSetpointObject.EXTERN:
					a_data[2].IntValue									= (int)CMain.TDevice.DEVICE_UNDEFINED;
					break;
				// A slave set point locks entries 1 and 3, and any other type leaves them
				// unlocked.
				case (int)CMain.TSetpointObject.SLAVE:
					a_data[1].flags										|= ParameterStateFlags.Read_Only;
					a_data[3].flags										|= ParameterStateFlags.Read_Only;
					break;
			}
			
			return true;
		}

		/// <summary>
		/// Output assignement dependancy.
		/// </summary>
		/// <param name="a_data">The data.</param>
		/// <returns></returns>
		[FunctionType(FunctionTypes.PostEdit)]
		public static bool PostEditOutputAssignmentDependancy([ListSize(12, 12)] CParameterDataList a_data)
		{
			int iNewElement;

			// Check output assignement
			int iAssignment										= CMain.getAOAssignedController((CMain.TOutputAssignement)a_data[0].IntValue);
			// Entry 1 is the control point being checked; entries 2 to 9 alternate between two
			// outputs, with even indices for the first and odd for the second, and entries 10 and
			// 11 are extra selections for each output.
			int iCtrlPointAA									= a_data[1].IntValue;

			// A clear bit 0 means the first output is not assigned to this controller, so any of
			// its entries that point at the control point are cleared.
			if (1 != (iAssignment & 0x01))
			{
				for (int i = 1; i <= 4; i++)
				{
					if (iCtrlPointAA == a_data[i * 2].IntValue)
					{
						a_data[i * 2].IntValue							= 0;
					}
				}
				
				// Reduces entry 10 to a control point number from 1 to 5, for example 7 gives 1 +
				// (6 % 5) = 2; a value of 0 gives 1 + (-1) = 0.
				iNewElement 										= 1 + ((a_data[10].IntValue -1) % 5);
				if (iCtrlPointAA == iNewElement)
				{
					a_data[10]			.IntValue						= 0;
				}
			}

			// A clear bit 1 does the same for the second output, which covers the odd entries 3 to
			// 9 and entry 11.
			if (2 != (iAssignment & 0x02))
			{
				for (int i = 1; i <= 4; i++)
				{
					if (iCtrlPointAA == a_data[i * 2 + 1].IntValue)
					{
						a_data[i * 2 + 1].IntValue						= 0;
					}
				}
				
				iNewElement 										= 1 + ((a_data[11].IntValue -1) % 5);
				if (iCtrlPointAA == iNewElement)
				{
					a_data[11].IntValue								= 0;
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Digital output DO function.
		/// </summary>
		/// <param name="a_data">The data.</param>
		/// <returns></returns>
		[FunctionType(FunctionTypes.PostEdit)]
		public static bool PostEditDOFunction([ListSize(3, 3)] CParameterDataList a_data)
		{
			// Check signal
			if ((0 == a_data[0].IntValue) || (2 < a_data[0].IntValue))
			{
				// A signal value of 0 or above 2 resets the status to OFF and the loop to
				// SELECT_A; values 1 and 2 keep both.
				a_data[1].IntValue										= (int)CMain.TStatus.OFF;
				a_data[2].IntValue										= (int)CMain.TLoopSelection.SELECT_A;
			}
			
			return true;
		}
		
		/// <summary>
		/// Output signal.
		/// </summary>
		/// <param name="a_data">The data.</param>
		/// <returns></returns>
		[FunctionType(FunctionTypes.PostEdit)]
		public static bool PostEditDOSignal([ListSize(2, 2)] CParameterDataList a_data)
		{
			// Check Output signal
			if (0 == a_data[0].IntValue)
			{
				// With no output signal the status entry is forced to OFF; otherwise it stays as
				// it is.
				a_data[1].IntValue										= (int)CMain.TStatus.OFF;
			}
			
			return true;
		}

		/// <summary>
		/// Digital output DO5 function.
		/// </summary>
		/// <param name="a_data">The data.</param>
		/// <returns></returns>
		[FunctionType(FunctionTypes.PostEdit)]
		public static bool PostEditDO5Function([ListSize(2, 2)] CParameterDataList a_data)
		{
			int iElement							= 0;
			CMain.TOutputSignalDO5 enDO5			= (CMain.TOutputSignalDO5)a_data[iElement++].intValue;
			// Entry 1 is read here as a DO6 value and is both tested and overwritten through this
			// reference.
			CParameterData ParamBehavior			= a_data[iElement++];
			CMain.TOutputSignalDO6 enDO6			= (CMain.TOutputSignalDO6)ParamBehavior.intValue;
			
			// Restart condition
			if ((int)enDO5 == 0)
			{
				// When DO5 is cleared, DO6 is reset to 0 if it holds one of the 3-step assignments
				// that belong with DO5.
				if (enDO6 == CMain.TOutputSignalDO6.DO_ASSIGN_3STEP_SO1_DO2 || enDO6 == CMain.TOutputSignalDO6.DO_ASSIGN_3STEP_SO2_DO4)
				{
					ParamBehavior.intValue			= 0;
				}
			}

			// Choosing a 3-step assignment on DO5 sets DO6 to the matching value, 16 or 17; the
			// later checks win over the reset above.
			if (enDO5 == CMain.TOutputSignalDO5.DO_ASSIGN_3STEP_SO1_DO1)
			{
				ParamBehavior.intValue		= 16;
			}
			if (enDO5 == CMain.TOutputSignalDO5.DO_ASSIGN_3STEP_SO2_DO3)
			{
				ParamBehavior.intValue		= 17;
			}

			return true;
		}

		/// <summary>
		/// Digital output DO6 function.
		/// </summary>
		/// <param name="a_data">The data.</param>
		/// <returns></returns>
		[FunctionType(FunctionTypes.PostEdit)]
		public static bool PostEditDO6Function([ListSize(2, 2)] CParameterDataList a_data)
		{
			int iElement							= 0;
			// Mirror of PostEditDO5Function, with the roles swapped: entry 0 is DO6 and entry 1 is
			// read and written as DO5.
			CMain.TOutputSignalDO6 enDO6			= (CMain.TOutputSignalDO6)a_data[iElement++].intValue;
			CParameterData ParamBehavior			= a_data[iElement++];
			CMain.TOutputSignalDO5 enDO5			= (CMain.TOutputSignalDO5)ParamBehavior.intValue;
			
			// Restart condition
			if ((int)enDO6 == 0)
			{
				// When DO6 is cleared, a DO5 that holds one of the paired 3-step assignments is
				// reset to 0.
				if (enDO5 == CMain.TOutputSignalDO5.DO_ASSIGN_3STEP_SO1_DO1 || enDO5 == CMain.TOutputSignalDO5.DO_ASSIGN_3STEP_SO2_DO3)
				{
					ParamBehavior.intValue			= 0;
				}
			}

			if (enDO6 == CMain.TOutputSignalDO6.DO_ASSIGN_3STEP_SO1_DO2)
			{
				ParamBehavior.intValue		= 16;
			}
			if (enDO6 == CMain.TOutputSignalDO6.DO_ASSIGN_3STEP_SO2_DO4)
			{
				ParamBehavior.intValue		= 17;
			}

			return true;
		}

		/// <summary>
		/// Restart condition.
		/// </summary>
		/// <param name="a_data">The data.</param>
		/// <returns></returns>
		[FunctionType(FunctionTypes.PostEdit)]
		public static bool PostEditRestartCondition([ListSize(6, 6)] CParameterDataList a_data)
		{
			// Unlocks entries 1 to 5 before the current selection locks at most one of them.
			for (int i = 1; i <= 5; i++)
			{
				a_data[i].flags												&= ~ParameterStateFlags.Read_Only;
			}
			
			// A value of 0 leaves all five entries editable.
			if (a_data[0].IntValue == 0)
			{
				return true;
			}

			// Maps the selection onto entries 1 to 5 in a repeating cycle, for example 1 gives 1,
			// 5 gives 5, 6 gives 1 and 7 gives 2.
			int iIndex = 1 + ((a_data[0].IntValue-1) % 5);
			a_data[iIndex].flags											|= ParameterStateFlags.Read_Only;
			
			return true;
		}

		/// <summary>
		/// Set point count.
		/// </summary>
		/// <param name="a_data">The data.</param>
		/// <returns></returns>
		[FunctionType(FunctionTypes.PostEdit)]
		public static bool PostEditSetPointCount([ListSize(10, 10)] CParameterDataList a_data)
		{
			// Unlocks entries 1 to 9, three entries for each of three set point groups.
			for (int i = 1; i <= 9; i++)
			{
				a_data[i].flags												&= ~ParameterStateFlags.Read_Only;
			}
			
			int Index = 1;
			// One group of three is locked for each count from 2 upward, so a count of 3 locks
			// entries 1 to 6 and a count of 1 or less locks nothing.
			for (int i = 2; i <= a_data[0].IntValue; i++)
			{
				a_data[Index + 0].flags										|= ParameterStateFlags.Read_Only;
				a_data[Index + 1].flags										|= ParameterStateFlags.Read_Only;
				a_data[Index + 2].flags										|= ParameterStateFlags.Read_Only;
				// Moves to the next group of three, so the groups start at entries 1, 4 and 7.
				Index														+= 3;
			}
			
			return true;
		}
		#endregion
	}
}
