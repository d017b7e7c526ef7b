/*
 * Shows the initialization dialog modally and, when it closes with OK and applyValues is set,
 * copies its settings into the eleven-entry parameter list. Each copied value gets ":" plus the
 * assisted-mode marker and the UserMode flag. Any other result disposes the dialog and returns
 * false, leaving the list untouched.
 */
using System;
using IXRIRIO.ResourceManager;
using IXRIRIO.DeviceModule;

namespace IXRIRIO.Zenvitec373X_X_IBA
{
	public class CIBA
	{
        /// <summary>
        /// Appended to each written value; for example, expertRefTest 2 becomes
        /// "2:STATUS=STATUS_DEVICE".
        /// </summary>
        const String assistedMode = "STATUS=STATUS_DEVICE";

		[FunctionType(FunctionTypes.IXRIRIO_IBA)]
        public static Boolean startIBA(CEasyCommunicationAdapter a_EasyCommunicationAdapter, CLanguage a_language, [ListSize(11, 11)] CParameterDataList a_data)
		{
		    CIBADlg dlg = new CIBADlg(
                    a_EasyCommunicationAdapter, a_language.language);
			// its window exists before it shows: the dialog starts its communication on becoming visible,
			// and the results are passed to the window's thread (Mono shows a form while creating its window)
			IntPtr hWnd = dlg.Handle;

			if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				dlg.Dispose();
				return false;
			}

            // With OK but applyValues false, the method returns true without changing any entry.
            if (dlg.applyValues)
            {
                a_data[0].Value = dlg.expertRefTest + ":" + assistedMode;
                a_data[0].flags |= ParameterStateFlags.UserMode;

                a_data[1].Value = dlg.readingDirection + ":" + assistedMode;
                a_data[1].flags |= ParameterStateFlags.UserMode;

                a_data[2].Value = dlg.safePosition + ":" + assistedMode;
                a_data[2].flags |= ParameterStateFlags.UserMode;

                a_data[3].Value = dlg.pinPosition + ":" + assistedMode;
                a_data[3].flags |= ParameterStateFlags.UserMode;

                a_data[4].Value = dlg.initType + ":" + assistedMode;
                a_data[4].flags |= ParameterStateFlags.UserMode;

                a_data[5].Value = dlg.actuatorVersion + ":" + assistedMode;
                a_data[5].flags |= ParameterStateFlags.UserMode;

                // Entry 6 is set via doubleValue, and the marker is appended to the Value that
                // results. This happens only for initType 1, without the initYesNo check that
                // startInit also applies.
                if (dlg.initType == 1)
                {
                    a_data[6].doubleValue = dlg.nomRange;
                    a_data[6].Value += ":" + assistedMode;
                    a_data[6].flags |= ParameterStateFlags.UserMode;
                }

                a_data[7].Value = dlg.pressureLimit + ":" + assistedMode;
                a_data[7].flags |= ParameterStateFlags.UserMode;

                a_data[8].Value = dlg.stuffingBox + ":" + assistedMode;
                a_data[8].flags |= ParameterStateFlags.UserMode;

                // Entry 9 is made visible only with stuffingBox 254 and hidden otherwise, matching
                // when startInit writes the cycle counter.
                if (dlg.stuffingBox == 254)
                {
                    a_data[9].Value = dlg.maxCycleCounter + ":" + assistedMode;
                    a_data[9].flags |= ParameterStateFlags.Visible | ParameterStateFlags.UserMode;
                }
                else
                {
                    a_data[9].flags &= ~ParameterStateFlags.Visible;
                }

                // Entry 10 stays unchanged unless expertRefTest is positive, the same condition
                // startInit uses for the booster write.
                if (dlg.expertRefTest > 0)
                {
                    a_data[10].Value = dlg.booster + ":" + assistedMode;
                    a_data[10].flags |= ParameterStateFlags.UserMode;
                }
            }

            dlg.Dispose();
            return true;
        }
	}
}
