/*
 * Computes value lists for Zenvitec 6495 parameters that depend on other parameters. Each static
 * method of CRange reads integers from a_data[1] upward and writes its result into a_data[0], then
 * returns true. Most results are strings built from semicolon-separated entries and "a..b" spans,
 * appended in ascending order. The two input-signal limit methods write a double instead. Several
 * methods cast the integers to the enums declared here or to CMain enums, and ask CMain helpers
 * about output assignments, control loop counts and ratio control; CRange itself keeps no state.
 */
using IXRIRIO.DeviceModule;
using System;

namespace IXRIRIO.Zenvitec6495_CS
{
  #region '-' Enumeration '-' 
  /// <summary>
  /// \brief
  ///   Enumeration to define the different available signal ranges for the Zenvitec 6495 device.
  /// </summary>
  ///  
  internal enum TSignalType
  {
    /// <summary>
    /// Raw parameter integers are cast straight to this enum, so each explicit number must stay as
    /// it is; any integer not listed here lands in the default branch of a switch.
    /// </summary>
    SIGNAL_TYPE_NONE = 0,
    SIGNAL_TYPE_4_20_mA = 1,
    SIGNAL_TYPE_0_20_mA = 2,
    SIGNAL_TYPE_0_10_V = 3,
    SIGNAL_TYPE_2_10_V = 4,
    SIGNAL_TYPE_VIA_INTERFACE = 5,
    /// <summary>
    /// RangeInputUnit, RangeMinInputSignal and RangeMaxInputSignal handle PT100 and PT1000 as one
    /// case.
    /// </summary>
    SIGNAL_TYPE_PT100 = 6,
    SIGNAL_TYPE_PT1000 = 7,
    SIGNAL_TYPE_POTENTIOMETER = 8,
    /// <summary>
    /// No method here names a thermocouple type, so all TC_* values take the default branches:
    /// "0..0" in RangeInputUnit and -999/9999 for the input signal limits.
    /// </summary>
    SIGNAL_TYPE_TC_L = 9,
    SIGNAL_TYPE_TC_B = 10,
    SIGNAL_TYPE_TC_E = 11,
    SIGNAL_TYPE_TC_J = 12,
    SIGNAL_TYPE_TC_K = 13,
    SIGNAL_TYPE_TC_N = 14,
    SIGNAL_TYPE_TC_R = 15,
    SIGNAL_TYPE_TC_S = 16,
    SIGNAL_TYPE_TC_T = 17,
    SIGNAL_TYPE_TC_U = 18,
  }; // End Enumeration

  /// <summary>
  /// \brief
  ///   Enumeration to define the different more or less fail safe interfaces.
  /// </summary>
  ///  
  internal enum TSignalMonitoring
  {
    /// <summary>
    /// The explicit numbers must stay fixed, because these values stand for stored integers.
    /// </summary>
    SIGNAL_MONITORING_NONE = 0,
    SIGNAL_MONITORING_ON = 1,
    SIGNAL_MONITORING_DEFAULT = 2
  }

  /// <summary>
  /// \brief
  ///   Enumeration to define the measuring units.
  /// </summary>
  ///  
  internal enum TSignalUnit
  {
    /// <summary>
    /// Values are cast from parameter integers. SIGNAL_UNIT_C is the only unit tested in this file,
    /// and every other unit takes the non-Celsius branch of the input signal limits.
    /// </summary>
    SIGNAL_UNIT_NONE = 0,
    SIGNAL_UNIT_C = 1,
    SIGNAL_UNIT_F = 2,
    SIGNAL_UNIT_K = 3,
    SIGNAL_UNIT_bar = 4,
    SIGNAL_UNIT_mbar = 5,
    SIGNAL_UNIT_psi = 6,
    SIGNAL_UNIT_kPa = 7,
    SIGNAL_UNIT_m3_h = 8,
    SIGNAL_UNIT_l_h = 9,
    SIGNAL_UNIT_ft3_h = 10,
    SIGNAL_UNIT_kg_h = 11,
    SIGNAL_UNIT_t_h = 12,
    SIGNAL_UNIT_lb_h = 13,
    SIGNAL_UNIT_percent = 14,
    SIGNAL_UNIT_mFS = 15,
    SIGNAL_UNIT_mmFS = 16,
    SIGNAL_UNIT_inH2O = 17
  , SIGNAL_UNIT_percentRF = 18
  , SIGNAL_UNIT_kg_m3 = 19
  , SIGNAL_UNIT_pH = 20
  }; // End Enumeration
  #endregion // '-' Enumeration '-' 

  /// <summary>
  /// Holds the range functions. Each takes one CParameterDataList: index 0 receives the result and
  /// the higher indices supply the input values.
  /// </summary>
  public class CRange
  {
    #region '-' Range functions '-'
    /// <summary>
    /// Sets a_data[0] from the signal type in a_data[1]. Current, voltage, interface and
    /// potentiometer inputs get an empty string, PT100/PT1000 get "1..2", and every other value,
    /// including SIGNAL_TYPE_NONE, gets "0..0".
    /// </summary>
    [FunctionType(FunctionTypes.WriteData)]
    public static bool RangeInputUnit(
      [ListSize(2, 2)]CParameterDataList a_data
    )
    {
      // The cast does not check the value, so an integer outside TSignalType reaches the default
      // branch.
      TSignalType signalType = (TSignalType)a_data[1].intValue;

      switch (signalType)
      {
        case TSignalType.SIGNAL_TYPE_4_20_mA:
        case TSignalType.SIGNAL_TYPE_0_20_mA:
        case TSignalType.SIGNAL_TYPE_0_10_V:
        case TSignalType.SIGNAL_TYPE_2_10_V:
        case TSignalType.SIGNAL_TYPE_VIA_INTERFACE:
        case TSignalType.SIGNAL_TYPE_POTENTIOMETER:
          {
            a_data[0].Value = "";
            break;
          }
        case TSignalType.SIGNAL_TYPE_PT100:
        case TSignalType.SIGNAL_TYPE_PT1000:
          {
            a_data[0].Value = "1..2";
            break;
          }
        default:
          {
            a_data[0].Value = "0..0";
            break;
          }
      } // End switch (signalType)

      return true;
    }

    /// <summary>
    /// Starts with "0", adds each loop number 1..5 whose output assignment in a_data[1 + loop]
    /// (indices 2..6) maps to a controller that contains every bit of a_data[1], and always ends
    /// with ";6". For example, with a_data[1] = 1 and a controller value of 3, 1 &amp; 3 == 1 and
    /// the number is added.
    /// </summary>
    [FunctionType(FunctionTypes.WriteData)]
    public static bool RangeInputManual(
      [ListSize(7, 7)]CParameterDataList a_data
    )
    {
      int loop = 0;
      a_data[0].Value = "0";
      for (loop = 1; loop <= 5; loop++)
      {
        // The test is a subset check on bits, not an equality check. If a_data[1] is 0, then 0 & x
        // == 0 holds for every slot, and all of 1..5 are added.
        if ((a_data[1].IntValue & CMain.getAOAssignedController((CMain.TOutputAssignement)a_data[1 + loop].IntValue)) == a_data[1].IntValue)
        {
          a_data[0].Value += ";" + loop.ToString();
        }
      }

      a_data[0].Value += ";6";

      return true;
    }

    /// <summary>
    /// Tests the same five assignment slots as RangeInputManual, but for 15 numbers. Each slot in
    /// a_data[2..6] decides three numbers that lie five apart, and the result always starts with
    /// "0".
    /// </summary>
    [FunctionType(FunctionTypes.WriteData)]
    public static bool RangeRestartCondition(
      [ListSize(7, 7)]CParameterDataList a_data
    )
    {
      int check = 0;
      int loop = 0;

      a_data[0].Value = "0";
      for (loop = 1; loop <= 15; loop++)
      {
        check = 2;
        // Maps loop 1..15 onto indices 2..6 in a cycle. For example, loop 7 gives check = 2 + (6 %
        // 5) = 3, so numbers 2, 7 and 12 all depend on a_data[3].
        check += (loop - 1) % 5;
        if ((a_data[1].IntValue & CMain.getAOAssignedController((CMain.TOutputAssignement)a_data[check].IntValue)) == a_data[1].IntValue)
        {
          a_data[0].Value += ";" + loop.ToString();
        }
      } // for (loop = 1; loop <= 15; loop++)
      return true;
    }
            
    /// <summary>
    /// Builds the list from the fixed span "0..4" plus conditional numbers up to 18. The inputs are
    /// a_data[1], a_data[6] and a_data[7] for mode tests, a_data[2..5] and a_data[13..14] for
    /// positive-value tests, and a_data[10..12] for set membership. Entries are appended in
    /// ascending order.
    /// </summary>
    [FunctionType(FunctionTypes.WriteData)]
    public static bool RangeAssignmentDO56(
      [ListSize(15, 15)]CParameterDataList a_data
    )
    {
      a_data[0].Value = "0..4";

      // Pulsing output controller 1
      if (a_data[2].IntValue > 0 ||
          a_data[3].IntValue > 0 ||
          a_data[4].IntValue > 0 ||
          a_data[5].IntValue > 0
          )
      {
        a_data[0].Value += ";5";
      }
      // Alarm PVmax or/and PVmin
      if (a_data[2].IntValue > 0 ||
          a_data[3].IntValue > 0 ||
          a_data[4].IntValue > 0 ||
          a_data[5].IntValue > 0 ||
          a_data[13].IntValue > 0 ||
          a_data[14].IntValue > 0
          )
      {
        // Covers a superset of the condition for ";5": whenever 5 is offered, 6 is offered too.
        a_data[0].Value += ";6";
      }
      // Alarm self-tuning or operating time monitor
      if (a_data[1].IntValue == 3)
      {
        a_data[0].Value += ";7";
      }
      // Alarm SP/X
      a_data[0].Value += ";8";
      // Numbers 8 and 9 are added whatever the inputs are.
      a_data[0].Value += ";9";
      if (a_data[6].IntValue == 1)
      {
        a_data[0].Value += ";10";
      }
      // Switching output
      if (a_data[7].IntValue > 0)
      {
        a_data[0].Value += ";11";
      }
      // Controller 2
      if (CMain.getCountControlLoops((CMain.TOperatingControl)a_data[1].intValue) > 1)
      {
        a_data[0].Value += ";12";
        a_data[0].Value += ";13";
        // Pulsing output controller 2
        if (a_data[8].IntValue > 0)
        {
          a_data[0].Value += ";14";
        }
        if (a_data[9].IntValue > 0)
        {
          a_data[0].Value += ";15";
        }
      }
      // Alarm X1
      switch (a_data[10].IntValue)
      {
        case 1:
        case 2:
        case 5:
        case 6:
          {
            a_data[0].Value += ";16";
            break;
          }
      }
      // Alarm X2
      switch (a_data[11].IntValue)
      {
        case 1:
        case 2:
        case 5:
        case 6:
          {
            a_data[0].Value += ";17";
            break;
          }
      }
      // Only values 3 and 4 of a_data[12] add 18.
      switch (a_data[12].IntValue)
      {
        case 3:
        case 4:
          {
            a_data[0].Value += ";18";
            break;
          }
      }

      return true;
    }

    /// <summary>
    /// In ratio control, the list is one entry longer than otherwise: "1..4" instead of "1..3".
    /// </summary>
    [FunctionType(FunctionTypes.WriteData)]
    public static bool RangeControllerDisplayLine1(
      [ListSize(2, 2)]CParameterDataList a_data
    )
    {
      if (CMain.isControlRatio((CMain.TOperatingControl)a_data[1].IntValue))
      {
        a_data[0].Value = "1..4";
      }
      else
      {
        a_data[0].Value = "1..3";
      }
      return true;
    }

    /// <summary>
    /// Follows the same pattern as RangeControllerDisplayLine1, shifted down by one: "1..3" in
    /// ratio control, "1..2" otherwise.
    /// </summary>
    [FunctionType(FunctionTypes.WriteData)]
    public static bool RangeControllerDisplayLine3(
      [ListSize(2, 2)]CParameterDataList a_data
    )
    {
      if (CMain.isControlRatio((CMain.TOperatingControl)a_data[1].IntValue))
      {
        a_data[0].Value = "1..3";
      }
      else
      {
        a_data[0].Value = "1..2";
      }
      return true;
    }

    /// <summary>
    /// Builds the list for a 23-entry input. It reads a_data[1] (compared with both controller
    /// values and operating controls), a_data[2] (operating control), a_data[3..7] (feature
    /// counts), a_data[8..12] (output assignments) and a_data[13..21]. Numbers 9 and 21 are never
    /// appended.
    /// </summary>
    [FunctionType(FunctionTypes.WriteData)]
    public static bool RangeControllerDisplay(
      [ListSize(23, 23)]CParameterDataList a_data
    )
    {
      a_data[0].Value = "0";
      // What is displayed at the plant pictogram?
      if ((a_data[8].IntValue > 0) ||
          (a_data[9].IntValue > 0) ||
          (a_data[10].IntValue > 0) ||
          (a_data[11].IntValue > 0) ||
          (a_data[12].IntValue > 0))
      {
        a_data[0].Value += ";1";
      }
      // Slots 8 to 10 pass when their controller equals a_data[1], when it is DO_C1_C2, or when
      // the slot itself holds OA_Y4. getAOAssignedController is called twice per test, once for
      // each comparison.
      if ((CMain.getAOAssignedController((CMain.TOutputAssignement)a_data[8].IntValue) == a_data[1].IntValue) ||
          (CMain.getAOAssignedController((CMain.TOutputAssignement)a_data[8].IntValue) == (int)CMain.DO_Controller.DO_C1_C2) ||
          (a_data[8].IntValue == (int)CMain.TOutputAssignement.OA_Y4)
            )
      {
        a_data[0].Value += ";2";
      }
      if ((CMain.getAOAssignedController((CMain.TOutputAssignement)a_data[9].IntValue) == a_data[1].IntValue) ||
          (CMain.getAOAssignedController((CMain.TOutputAssignement)a_data[9].IntValue) == (int)CMain.DO_Controller.DO_C1_C2) ||
          (a_data[9].intValue == (int)CMain.TOutputAssignement.OA_Y4)
        )
      {
        a_data[0].Value += ";3";
      }
      if ((CMain.getAOAssignedController((CMain.TOutputAssignement)a_data[10].IntValue) == a_data[1].IntValue) ||
          (CMain.getAOAssignedController((CMain.TOutputAssignement)a_data[10].IntValue) == (int)CMain.DO_Controller.DO_C1_C2) ||
          (a_data[10].intValue == (int)CMain.TOutputAssignement.OA_Y4)
        )
      {
        a_data[0].Value += ";4";
      }
      // Slots 11 and 12 have no OA_Y4 alternative, unlike slots 8 to 10.
      if ((CMain.getAOAssignedController((CMain.TOutputAssignement)a_data[11].IntValue) == a_data[1].IntValue) ||
          (CMain.getAOAssignedController((CMain.TOutputAssignement)a_data[11].IntValue) == (int)CMain.DO_Controller.DO_C1_C2)
          )
      {
        a_data[0].Value += ";5";
      }
      if ((CMain.getAOAssignedController((CMain.TOutputAssignement)a_data[12].IntValue) == a_data[1].IntValue) ||
          (CMain.getAOAssignedController((CMain.TOutputAssignement)a_data[12].IntValue) == (int)CMain.DO_Controller.DO_C1_C2)
        )
      {
        a_data[0].Value += ";6";
      }
      if (a_data[1].IntValue == ((int)CMain.TOperatingControl.CONTROL_AUTO))
      {
        a_data[0].Value += ";7";
      }
      if (a_data[1].IntValue == ((int)CMain.TOperatingControl.CONTROL_MAN))
      {
        a_data[0].Value += ";8";
      }

      // Further displays
      if (a_data[2].IntValue == ((int)CMain.TOperatingControl.CONTROL_CASCADE))
      {
        a_data[0].Value += ";10";
      }
      if ((a_data[3].IntValue > 0) )
      {
        a_data[0].Value += ";11;12";
      }
      a_data[0].Value += ";13";
      // Number 14 needs both a non-zero a_data[3] and ratio control in a_data[2].
      if ((a_data[3].IntValue > 0) && (CMain.isControlRatio((CMain.TOperatingControl)a_data[2].IntValue)))
      {
        a_data[0].Value += ";14";
      }
      if (a_data[4].IntValue > 0)
      {
        a_data[0].Value += ";15;16";
      }
      if (a_data[5].IntValue > 0)
      {
        a_data[0].Value += ";17;18";
      }
      if (a_data[6].IntValue > 0)
      {
        a_data[0].Value += ";19;20";
      }
      if (a_data[7].IntValue > 0)
      {
        a_data[0].Value += ";22;23";
      }
      if ((a_data[19].IntValue > 0) || (a_data[20].IntValue > 0))
      {
        a_data[0].Value += ";24";
      }
      if (a_data[20].IntValue > 0)
      {
        a_data[0].Value += ";25";
      }
      if (a_data[21].IntValue > 0)
      {
        a_data[0].Value += ";26";
      }
      // The thresholds on a_data[21] are cumulative. For example, the value 3 adds 26, 27 and 28
      // but not 29, while the exact value 2 also adds 32 further down.
      if (a_data[21].IntValue > 1)
      {
        a_data[0].Value += ";27";
      }
      if (a_data[21].IntValue > 2)
      {
        a_data[0].Value += ";28";
      }
      if (a_data[21].IntValue > 3)
      {
        a_data[0].Value += ";29";
      }
      // Numbers 30, 33, 34, 36, 39, 40 and 41 are added whatever the inputs are.
      a_data[0].Value += ";30";
      if (a_data[2].IntValue == ((int)CMain.TOperatingControl.CONTROL_CASCADE))
      {
        a_data[0].Value += ";31";
      }
      if (a_data[21].IntValue == 2)
      {
        a_data[0].Value += ";32";
      }
      a_data[0].Value += ";33";
      a_data[0].Value += ";34";
      if (CMain.isControlRatio((CMain.TOperatingControl)a_data[2].IntValue))
      {
        a_data[0].Value += ";35";
      }
      a_data[0].Value += ";36";
      if ((a_data[13].IntValue > 0) ||
          (a_data[14].IntValue > 0) ||
          (a_data[15].IntValue > 0) ||
          (a_data[16].IntValue > 0)
        )
      {
        a_data[0].Value += ";37";
      }
      if ((a_data[17].IntValue > 0) ||
          (a_data[18].IntValue > 0)
        )
      {
        a_data[0].Value += ";38";
      }
      a_data[0].Value += ";39";
      a_data[0].Value += ";40;41";

      return true;
    }

    /// <summary>
    /// Maps a_data[1] to a list: 1, 5 and 6 give "1..5"; 37, 38 and 39 give the single value "6";
    /// every other value gives "1..4".
    /// </summary>
    [FunctionType(FunctionTypes.WriteData)]
    public static bool RangeControllerDisplayRepresentation(
      [ListSize(2, 2)]CParameterDataList a_data
    )
    {
      switch (a_data[1].IntValue)
      {
        case 1:
        case 5:
        case 6:
          {
            a_data[0].Value = "1..5";
            break;
            
          }
        case 37:
        case 38:
        case 39:
          {
            a_data[0].Value = "6";
            break;
          }
        default:
          {
            a_data[0].Value = "1..4";
            break;
          }
      }
      return true;
    }

    /// <summary>
    /// Offers "0..2" when cascade control in a_data[2] is combined with the IM_2NDCONTROL input
    /// mode in a_data[1]. Otherwise a_data[3] decides: 0 gives "0;2", which leaves out 1, and any
    /// other value gives "0..2".
    /// </summary>
    [FunctionType(FunctionTypes.WriteData)]
    public static bool RangeSetPointExternal(
      [ListSize(4, 4)]CParameterDataList a_data
    )
    {
      CMain.TOperatingControl getControlTemp =
        (CMain.TOperatingControl)a_data[2].IntValue;
      if ((getControlTemp == CMain.TOperatingControl.CONTROL_CASCADE) &&
          (a_data[1].IntValue == ((int)CMain.DOAInputRMode.IM_2NDCONTROL))
        )
      {
        a_data[0].Value = "0..2";
      }
      else
      {
        if (a_data[3].IntValue == 0)
        {
          a_data[0].Value = "0;2";
        }
        else
        {
          a_data[0].Value = "0..2";
        }
      }
      return true;
    }

    /// <summary>
    /// Writes a double lower limit instead of a string. PT100/PT1000 get -50 in Celsius and -58 in
    /// any other unit (-50 × 9/5 + 32 = -58). All other signal types get -999.
    /// </summary>
    [FunctionType(FunctionTypes.WriteDataMaxRange)]
    public static bool RangeMinInputSignal(
      [ListSize(3, 3)]CParameterDataList a_data
    )
    {
      TSignalType signalType = (TSignalType)a_data[1].IntValue;
      TSignalUnit unit = (TSignalUnit)a_data[2].IntValue;
      switch (signalType)
      {
        case TSignalType.SIGNAL_TYPE_PT100:
        case TSignalType.SIGNAL_TYPE_PT1000:
          {
            if (unit == TSignalUnit.SIGNAL_UNIT_C)
            {
              a_data[0].doubleValue = -50.0;
            }
            else
            {
              a_data[0].doubleValue = -58.0;
            } 
            break;
          }
        default:
          {
            a_data[0].doubleValue = -999.0;
            break;
          }
      }
      return true;
    }

    /// <summary>
    /// Counterpart of RangeMinInputSignal for the upper limit. PT100/PT1000 get 300 in Celsius and
    /// 572 otherwise (300 × 9/5 + 32 = 572). All other signal types get 9999.
    /// </summary>
    [FunctionType(FunctionTypes.WriteDataMaxRange)]
    public static bool RangeMaxInputSignal(
      [ListSize(3, 3)]CParameterDataList a_data
    )
    {
      TSignalType signalType = (TSignalType)a_data[1].IntValue;
      TSignalUnit unit = (TSignalUnit)a_data[2].IntValue;
      switch (signalType)
      {
        case TSignalType.SIGNAL_TYPE_PT100:
        case TSignalType.SIGNAL_TYPE_PT1000:
          {

            if (unit == TSignalUnit.SIGNAL_UNIT_C)
            {
              a_data[0].doubleValue = 300.0;
            }
            else
            {
              a_data[0].doubleValue = 572.0;
            } 
            break;
          }
        default:
          {
            a_data[0].doubleValue = 9999.0;
            break;
          }
      }
      return true;
    }

    /// <summary>
    /// Reads a_data[1..6] in order through a moving index: input mode, three input assignments,
    /// control and batch mode. Because the index only moves forward, reordering the reads shifts
    /// every later field.
    /// </summary>
    [FunctionType(FunctionTypes.WriteData)]
    public static bool RangeLinkPV(
      [ListSize(7, 7)]CParameterDataList a_data
    )
    {
      int aIMIndex = 1;
    
      int getIM = a_data[aIMIndex].IntValue;
      aIMIndex++;
      int getIA = a_data[aIMIndex].IntValue;
      aIMIndex++;
      int getIA1 = a_data[aIMIndex].IntValue;
      aIMIndex++;
      int getIA2 = a_data[aIMIndex].IntValue;
      aIMIndex++;
      int getControl = a_data[aIMIndex].IntValue;
      aIMIndex++;
      int getBatchMode = a_data[aIMIndex].IntValue;
      aIMIndex++;
      
      // An assignment counts only when it lies between IA_FIRST_ELEMENT and IA_LAST_ELEMENT, both
      // ends included.
      bool IAAssigned = ((getIA >= ((int)CMain.TInputAssignment.IA_FIRST_ELEMENT)) &&
                         (getIA <= ((int)CMain.TInputAssignment.IA_LAST_ELEMENT)));
      bool CA1Assigned = ((getIA1 >= ((int)CMain.TInputAssignment.IA_FIRST_ELEMENT)) &&
                          (getIA1 <= ((int)CMain.TInputAssignment.IA_LAST_ELEMENT)));
      bool CA2Assigned = ((getIA2 >= ((int)CMain.TInputAssignment.IA_FIRST_ELEMENT)) &&
                          (getIA2 <= ((int)CMain.TInputAssignment.IA_LAST_ELEMENT)));

      a_data[0].Value = "0";
      
      // If the input mode is outside its first..last range, nothing is appended and the result
      // stays "0".
      if ((getIM >= ((int)CMain.TInputMode.IM_FIRST_ELEMENT)) &&
          (getIM <= ((int)CMain.TInputMode.IM_LAST_ELEMENT)) )
      {
        if ((getControl == 1) ||
          (getBatchMode == 1) 
          )
        {
          a_data[0].Value += ";1..7";
        }
        if (IAAssigned)
        {
          a_data[0].Value += ";8..11";
        }
        if (CA1Assigned)
        {
          a_data[0].Value += ";12..15";
        }
        // The spans build on each other. For example, with IA and CA1 assigned, CA2 not assigned,
        // and control and batch mode both different from 1, the result is "0;8..11;12..15;16..18".
        if ((IAAssigned) && (CA1Assigned))
        {
          a_data[0].Value += ";16..18";
        }
        if ((IAAssigned) && (CA1Assigned) && (CA2Assigned))
        {
          a_data[0].Value += ";19..21";
        }
      }

      return true;
    }

    /// <summary>
    /// Reads the operating control from a_data[1] and seven controller-1 fields from a_data[2..8],
    /// again through a moving index. The seven controller-2 fields in a_data[9..15] are read only
    /// when there are two control loops. Every result includes 0, 1, 4, 7 and 17..19.
    /// </summary>
    [FunctionType(FunctionTypes.WriteData)]
    public static bool RangeOutputAssignment(
      [ListSize(16, 16)]CParameterDataList a_data
    )
    {
      int aIMIndex = 1;
    
      CMain.TOperatingControl getControl =
        (CMain.TOperatingControl)a_data[aIMIndex].intValue;
      aIMIndex++;

      a_data[0].Value = "0";
      a_data[0].Value += ";1";
      // COUNT_2_CONTROLLERS is checked three times in this method; each check adds its own
      // entries, so the result stays in ascending order.
      if (CMain.getCountControlLoops(getControl) == CMain.COUNT_2_CONTROLLERS)
      {
        a_data[0].Value += ";2";
      }
      a_data[0].Value += ";4";

      int getC1Type = a_data[aIMIndex].intValue;
      aIMIndex++;
      int getC1C2CascadeCountQty = a_data[aIMIndex].intValue;
      aIMIndex++;
      int getC1C2CascadeStepIndx1 = a_data[aIMIndex].intValue;
      aIMIndex++;
      int getC1C2CascadeStepIndx2 = a_data[aIMIndex].intValue;
      aIMIndex++;
      int getC1SplitStep = a_data[aIMIndex].intValue;
      aIMIndex++;
      int getC1StepFix = a_data[aIMIndex].intValue;
      aIMIndex++;
      int getC1YF = a_data[aIMIndex].intValue;
      aIMIndex++;

      if (getC1Type > 0)
      {
        a_data[0].Value += ";5;6";
      }
      a_data[0].Value += ";7";
      if (getC1C2CascadeCountQty > 0)
      {
        a_data[0].Value += ";8;9";
      }
      if (getC1C2CascadeStepIndx1 > 0)
      {
        a_data[0].Value += ";10;11";
      }
      if (getC1C2CascadeStepIndx2 > 0)
      {
        a_data[0].Value += ";12;13";
      }
      if (getC1SplitStep > 0)
      {
         a_data[0].Value += ";14";
      }
      // Number 15 needs StepFix or YF to be positive, and 16 needs YF alone, so a positive YF adds
      // both.
      if ((getC1StepFix > 0) || (getC1YF > 0))
      {
         a_data[0].Value += ";15";
      }
      if (getC1YF > 0)
      {
         a_data[0].Value += ";16";
      }
      // Standard output assignments
      a_data[0].Value += ";17..19";
      if (CMain.isControlRatio(getControl))
      {
        a_data[0].Value += ";20;21";
      }
      // When this block is skipped, the index stays at 9 and a_data[9..15] are never read.
      if (CMain.getCountControlLoops(getControl) == CMain.COUNT_2_CONTROLLERS)
      {
        int getC2Type = a_data[aIMIndex].intValue;
        aIMIndex++;
        int getC2C1CascadeCountQty = a_data[aIMIndex].intValue;
        aIMIndex++;
        int getC2C1CascadeStepIndx1 = a_data[aIMIndex].intValue;
        aIMIndex++;
        int getC2C1CascadeStepIndx2 = a_data[aIMIndex].intValue;
        aIMIndex++;
        int getC2SplitStep = a_data[aIMIndex].intValue;
        aIMIndex++;
        int getC2StepFix = a_data[aIMIndex].intValue;
        aIMIndex++;
        int getC2YF = a_data[aIMIndex].intValue;
        aIMIndex++;

        if (getC2Type > 0)
        {
          a_data[0].Value += ";22;23";
        }
        a_data[0].Value += ";24";
        if (getC2C1CascadeCountQty > 0)
        {
          a_data[0].Value += ";25;26";
        }
        if (getC2C1CascadeStepIndx1 > 0)
        {
          a_data[0].Value += ";27;28";
        }
        if (getC2C1CascadeStepIndx2 > 0)
        {
          a_data[0].Value += ";29;30";
        }
        if (getC2SplitStep > 0)
        {
          a_data[0].Value += ";31";
        }
        if ((getC2StepFix > 0) || (getC2YF > 0))
        {
          a_data[0].Value += ";32";
        }
        if (getC2YF > 0)
        {
          a_data[0].Value += ";33";
        }
        // Standard output assignments
        a_data[0].Value += ";34..36";
      }
      // Number 37 depends only on cascade control and is placed between the controller-2 entries
      // and 38;39.
      if (getControl == CMain.TOperatingControl.CONTROL_CASCADE)
      {
        a_data[0].Value += ";37";
      }
      if (CMain.getCountControlLoops(getControl) == CMain.COUNT_2_CONTROLLERS)
      {
        a_data[0].Value += ";38;39";
      }      

      return true;
    }

    /// <summary>
    /// Lists the values from which the one equal to a_data[2] is removed. The controller count
    /// comes from the operating control in a_data[1].
    /// </summary>
    [FunctionType(FunctionTypes.WriteData)]
    public static bool RangeGeneralDisplay(
      [ListSize(3, 3)]CParameterDataList a_data
    )
    {
      int getQp = a_data[2].intValue;
      // Any count other than one or two gives only "0".
      switch (CMain.getCountControlLoops((CMain.TOperatingControl)a_data[1].intValue))
      {
        case CMain.COUNT_1_CONTROLLER:
          {
            // Qp values other than 1 and 2 leave the full list "0;1;2" unchanged.
            a_data[0].Value = "0;1;2";
            if (getQp == 1)
            {
              a_data[0].Value = "0;2";
            }
            if (getQp == 2)
            {
              a_data[0].Value = "0;1";
            }
            break;
          }
        case CMain.COUNT_2_CONTROLLERS:
          {
            // Each Qp value from 1 to 4 removes itself from "0..4"; for example, Qp = 3 gives
            // "0..2;4". Qp values 0 or above 4 keep "0..4".
            a_data[0].Value = "0..4";
            if (getQp == 1)
            {
              a_data[0].Value = "0;2..4";
            }
            if (getQp == 2)
            {
              a_data[0].Value = "0;1;3;4";
            }
            if (getQp == 3)
            {
              a_data[0].Value = "0..2;4";
            }
            if (getQp == 4)
            {
              a_data[0].Value = "0..3";
            }
            break;
          } // End case CMain.COUNT_2_CONTROLLERS:
        default:
          {
            a_data[0].Value = "0";
            break;
          }
      }
      return true;
    }
    #endregion // '-' Range functions '-'

  }
}
