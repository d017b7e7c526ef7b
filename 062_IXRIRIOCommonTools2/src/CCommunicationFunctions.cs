/*
 * Runs a list of device communication commands described by a flat parameter list, optionally
 * after an OK/Cancel prompt, and writes the results back into that list. SendCommandListEx acts as
 * a gate in front of SendCommandList. SendCommandList unpacks the commands, applies optional flag
 * changes to list entries and runs the commands through a CCommunicateDialog, with or without a
 * window. It then copies each command's data back and stores "1" or "0" in entry 0.
 */
namespace IXRIRIO.CommonTools2
{
    using System;
    using System.Windows.Forms;
    using IXRIRIO.DeviceModule;


    public class CCommunicationFunctions
    {

        [FunctionType(FunctionTypes.Communication)]
        public static bool SendCommandListEx([ListSize(7, int.MaxValue)] CParameterDataList a_data, CEasyCommunicationAdapter a_Communication, CApplicationTitle a_ApplicationTitle, CLanguage a_language)
        {
            // Entries 2 and 3 form a gate: the commands run only when their numeric values are
            // equal; otherwise nothing is sent and true is returned.
            if (a_data[2].doubleValue != a_data[3].doubleValue)
            {
                return true;
            }
            CParameterDataList pdl = new CParameterDataList();
            for (int i = 0; i < a_data.Count; i++)
            {
                // Every other entry keeps its order, so entry 4 becomes the header at index 2 of
                // the list passed on.
                if (i != 2 && i != 3)
                {
                    pdl.Add(a_data[i]);
                }
            }
            return SendCommandList(pdl, a_Communication, a_ApplicationTitle, a_language);
        }

        [FunctionType(FunctionTypes.Communication)]
        public static bool SendCommandList([ListSize(5, int.MaxValue)] CParameterDataList a_data, CEasyCommunicationAdapter a_Communication, CApplicationTitle a_ApplicationTitle, CLanguage a_language)
        {
            CStaticLanguage.rm.setLanguage(a_language.language);
            String header = a_data[2].Value;
            bool force_noDisplay = false;
            // The header "ALL_INVISIBLE" suppresses both the prompt and the dialog window.
            if (header == "ALL_INVISIBLE")
            {
                force_noDisplay = true;
            }
            string message = a_data[3].Value;
            if (message.Trim() != "" && !force_noDisplay)
            {
                // Cancel is the default button; any answer other than OK stops before any command
                // runs, and entry 0 is left unchanged.
                if (DialogResult.OK != MessageBox.Show(message, header, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2))
                {
                    return false;
                }
            }

            int commandCount = a_data[4].IntValue;
            CCommunicationCommand[] commands = new CCommunicationCommand[commandCount];
            // Each command takes four entries from index 5: type, command, text and data, so two
            // commands occupy entries 5 to 12.
            int offSet = 5;
            for (int index = 0; index < commandCount; index++)
            {
                commands[index] = new CCommunicationCommand();
                // The type is the first character of the trimmed text, so an empty or blank entry
                // throws.
                commands[index].type = a_data[offSet].Value.Trim()[0];
                offSet++;
                commands[index].command = a_data[offSet].Value;
                offSet++;
                commands[index].text = a_data[offSet].Value;
                offSet++;
                commands[index].data = a_data[offSet].Value;
                offSet++;
            }

            // handling of optional flag changes
            if (a_data.Count > offSet)
            {
                // After the commands comes a count, followed by that many pairs: the entry whose
                // flags change, then a list of flag names separated by ',', ';' or '|'.
                int flagChangeCount = a_data[offSet].IntValue;
                offSet++;
                for (int i = 0; i < flagChangeCount; i++)
                {
                    string[] splitList = a_data[offSet + 1].Value.Split(new char[] { ',', ';', '|' });
                    foreach (string splitString in splitList)
                    {
                        string flagName = splitString.Trim();
                        // A name ending in '+' sets its flag, and any other last character clears
                        // it; an empty item, such as one after a trailing separator, throws here.
                        char flagChange = flagName[flagName.Length - 1];
                        flagName = flagName.Substring(0, flagName.Length - 1);
                        // Names match ParameterStateFlags members ignoring case; an unknown name
                        // throws.
                        ParameterStateFlags flag = (ParameterStateFlags)Enum.Parse(typeof(ParameterStateFlags), flagName, true);
                        if (flagChange == '+')
                        {
                            a_data[offSet].flags |= flag;
                        }
                        else
                        {
                            a_data[offSet].flags = a_data[offSet].flags & ~flag;
                        }
                    }
                    offSet += 2;
                }
            }

            CCommunicateDialog dialog = new CCommunicateDialog(a_Communication, commands, a_ApplicationTitle.applicationTitle);
            if (force_noDisplay)
            {
                dialog.procesessCommandsWithoutGUI();
            }
            else
            {
                dialog.ShowDialog();
            }
            dialog.Dispose();

            for (int index = 0; index < commandCount; index++)
            {
                // The data entry of command i sits at 5 + 4*i + 3, so the data left by the dialog
                // in the commands array replaces it.
                a_data[index * 4 + 8].Value = commands[index].data;
            }
            if (dialog.error)
            {
                a_data[0].Value = "0";
            }
            else
            {
                a_data[0].Value = "1";
            }
            return !dialog.error;

        }
    }
}
