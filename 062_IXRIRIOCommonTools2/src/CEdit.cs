using System;
using System.Collections.Generic;
using IXRIRIO.DeviceModule;
using IXRIRIO.BaseResourceManager;
using System.Windows.Forms;
using IXRIRIO.CommonTools2;
using System.Globalization;
using IXRIRIO.TurboDataSet;
using System.Threading;

namespace IXRIRIO.CommonTools2
{
    /// <summary>
    /// Diese Klasse stellt Editierroutinen zur Verfügung, die das Editieren von Parametern aber auch
    /// die Überprüfung von Relationen überprüfen.
    /// </summary>
    public class CEdit
    {
        /// <summary>
        /// Diese statische Methode vergleicht die Werte der beiden Parameter und setzt dann 
        /// bzw. löscht das Changed Flag des ersten Parameters.
        /// </summary>
        /// <param name="a_data">
        /// Parameter: <br></br>
        /// Der erste Parameter ist der Wert, dessn Flag geändert werden soll.
        /// Der zweite Parameter ist der Vergleichswert. Stimmen beide Werte überein, wird das Flag gesetzt.
        /// </param>
        /// <returns> 
        /// Rückgabwert: <br></br>
        /// Es wird immer true zurückgegeben, da diese Methode nur Parameter setzt, aber selber keine überprüft.
        /// </returns>
		[FunctionType(FunctionTypes.PostEditChangeOnly)]
		public static bool PostEditAlarmSet([ListSize(2)] CParameterDataList a_data)
		{
			bool changed;

			changed = Math.Abs(a_data[0].doubleValue - a_data[1].doubleValue) < 1e-10;
			if (changed)
			{
				a_data[0].flags |= ParameterStateFlags.Changed;
			}
			else
			{
				a_data[0].flags &= ~ParameterStateFlags.Changed;
			}
			return true;
		}

        /// <summary>
        /// Diese statische Methode prüft, ob die beiden ersten Parameter (a_data[0].intValue und a_data[1].intValue)
        /// gleich sind. Wenn sie gleich sind, wird die eingebaute Messagebox-Methode mit einem vorsprechenden Text aufgerufen und
        /// der Rückgabewert dieses Aufrufes verwendet.
        /// </summary>
        /// <param name="a_data">
        /// a_data[0] ist ein integerwert, der als aktueller Zustand benutzt wird.
        /// a_data[1] ist ein integerwert, der als alter Zustand benutzt wird.
        /// a_data[2] ist der Hinweistext, der vor der Messagebox angezeigt werden soll.
        /// </param>
        /// <returns>
        /// Keine Messagebox --> true wird zurückgegeben
        /// Messagebox --> true, wenn DialogResult.OK gewählt wurde
        /// </returns>
        [FunctionType(FunctionTypes.PostEditChangeOnly)]
        public static bool PostEditBeforeWrite([ListSize(3)]CParameterDataList a_data
            , CApplicationTitle a_Title)
        {
            bool result = true;

            if (a_data[0].IntValue == a_data[1].IntValue)
            {
                result = (MessageBox.Show(a_data[2].Value, a_Title.applicationTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK);
            }


            return result;
        }

        /// <summary>
        /// Diese statische Methode prüft, ob die beiden ersten Parameter (a_data[0].intValue und a_data[1].intValue)
        /// gleich sind. Wenn sie gleich sind, wird die eingebaute Messagebox-Methode mit einem vorsprechenden Text a_data[2] 
        /// und der Titelzeile a_data[3] aufgerufen und der Rückgabewert dieses Aufrufes verwendet.
        /// </summary>
        /// <param name="a_data">
        /// a_data[0] ist ein integerwert, der als aktueller Zustand benutzt wird.
        /// a_data[1] ist ein integerwert, der als alter Zustand benutzt wird.
        /// a_data[2] ist der Hinweistext, der vor der Messagebox angezeigt werden soll.
        /// a_data[3] ist die Titelzeile der Messagebox.
        /// </param>
        /// <returns>
        /// Keine Messagebox --> true wird zurückgegeben
        /// Messagebox --> true, wenn DialogResult.OK gewählt wurde
        /// </returns>
        [FunctionType(FunctionTypes.PostEditChangeOnly)]
        public static bool PostEditBeforeWriteEx([ListSize(4)]CParameterDataList a_data)
        {
            bool result = true;

            if (a_data[0].IntValue == a_data[1].IntValue)
            {
                result = (MessageBox.Show(a_data[2].Value, a_data[3].Value, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK);
            }


            return result;
        }

        /// <summary>
        /// Diese statische Methode prüft, ob der erste Parameter a_data[0].IntValue mit einem (von mehreren) Parameter a_data[x+2].IntValue übereinstimmt.
        /// Wenn sie übereinstimmen, wird die eingebaute Messagebox-Methode mit dem dazugehörenden Text a_data[x+3] und
        /// der Titelzeile a_Title aufgerufen und der Rückgabewert dieses Aufrufes verwendet.
        /// </summary>
        /// <param name="a_data">
        /// a_data[0] ist der aktuelle Wert.
        /// a_data[1] ist die Anzahl der von mehreren Parametern (jeweils a_dat[x+2])
        /// a_data[x+2] ist ein integerwert, der mit a_data[0] verglichen wird.
        /// a_data[x+3] ist der Hinweistext, der vor der Messagebox angezeigt werden soll.
        /// </param>
        /// <param name="a_Title">
        /// Die Titelzeile der Messagebox.
        /// </param>
        /// <returns>
        /// Keine Übereinstimmung --> true wird zurückgegeben
        /// Übereinstimmung --> true, wenn DialogResult.OK gewählt wurde
        /// </returns>
        [FunctionType(FunctionTypes.PostEditChangeOnly)]
        public static bool PostEditMessageEx([ListSize(2, int.MaxValue)]CParameterDataList a_data
            , CApplicationTitle a_Title)
        {
            string msgString = "";
            int val = a_data[0].IntValue;
            int pairs = a_data[1].IntValue;

            if (a_data.Count != (pairs * 2) + 2)
            {
                throw new ArgumentOutOfRangeException("a_data", a_data.Count, "Die Anzahl der Parameter stimmt mit der angegenen überein.");
            }

            for (int x = 0; x < pairs; x++)
            {
                if (a_data[x * 2 + 2].IntValue == val)
                {
                    msgString = a_data[(x * 2) + 3].Value;
                    break;
                }
            }

            bool answer = true;
            if (msgString != "")
            {
            answer = (MessageBox.Show(msgString, a_Title.applicationTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK);
            }

            return answer;
        }

        /// <summary>
        /// Diese statische Methode öffnet den in diese Dlls eingebundenen Editdialog für die Eingabe von
        /// Zeiträumen.
        /// </summary>
        /// <param name="a_data">
        /// Die CParameterDataList für den Zeitraum in Sekunden (bei aktuellem Wert a_data[0])
        /// Die CParameterDataList für den Zeiteinheitsfaktor in Sekunden (a_data[1])
        /// Die CParameterDataList für die Minimalzeit in Sekunden (a_data[2])
        /// Die CParameterDataList für die Maximalzeit in Sekunden (a_data[3])
        /// Die CParameterDataList für die zu verwendenden Flags (a_data[4])
        /// </param>
        /// <param name="a_language">Zeiger auf die Sprache</param>
        /// <returns>true, wenn der Parameter a_data[0] durch den Dialog geändert wurde.</returns>
		[FunctionType(FunctionTypes.EditConfiguration)]
        public static bool EditTimeSpan([ListSize(5)]CParameterDataList a_data, CLanguage a_language)
        {
            ((CBaseLanguageResourceManager)CStaticLanguage.rm).setLanguage(a_language.language);

            long secs = long.Parse(a_data[0].Value);
            long unitFactor = long.Parse(a_data[1].Value);
            secs /= unitFactor;

            long minSecs = long.Parse(a_data[2].Value);
            minSecs /= unitFactor;

            long maxSecs = long.Parse(a_data[3].Value);
            maxSecs /= unitFactor;

            CEditTimeSpanDlg dlg = new CEditTimeSpanDlg();
            dlg.time = (uint)secs;
            dlg.minTime = (uint)minSecs;
            dlg.maxTime = (uint)maxSecs;
            dlg.flagString = a_data[4].Value;

            if (dlg.ShowDialog() != DialogResult.OK)
            {
                dlg.Dispose();
                return false;
            }

            secs = dlg.time;
            dlg.Dispose();
            secs *= unitFactor;
            a_data[0].Value = secs.ToString();

            return true;
        }

        /// <summary>
        /// Diese statische Methode öffnet den in diese Dlls eingebundenen Editdialog für die Eingabe von
        /// Datumswerten.
        /// </summary>
        /// <param name="a_data">
        /// Die CParameterDataList für das Datum (bei aktuellem Wert a_data[0])
        /// Die CParameterDataList für den zulässigen Datumsbereich im Format "dd.MM.yyyy..dd.MM.yyyy" (a_data[1])
        /// </param>
        /// <param name="a_language">Zeiger auf die Sprache</param>
        /// <returns>true, wenn der Parameter a_data[0] durch den Dialog geändert wurde.</returns>
		[FunctionType(FunctionTypes.EditConfiguration)]
        public static bool EditDate([ListSize(1, 2)]CParameterDataList a_data, CLanguage a_language)
        {
            ((CBaseLanguageResourceManager)CStaticLanguage.rm).setLanguage(a_language.language);

            string dateStr;

            string minDate = "01.01.1753";
            string maxDate = "31.12.9998";

            dateStr = a_data[0].Value;

            if (a_data.Count > 1)
            {
                string minMaxStr = a_data[1].Value;
                minDate = minMaxStr.Substring(0, minMaxStr.IndexOf(".."));
                maxDate = minMaxStr.Substring(minMaxStr.IndexOf("..") + 2);
            }

            DateTime curDate;


            if (dateStr == "")
            {
                curDate = DateTime.Today;
            }
            else
            {
                curDate = DateTime.ParseExact(dateStr, "dd.MM.yyyy", DateTimeFormatInfo.InvariantInfo);
            }


            DateTime minDt, maxDt;

            minDt = DateTime.ParseExact(minDate, "dd.MM.yyyy", DateTimeFormatInfo.InvariantInfo);
            maxDt = DateTime.ParseExact(maxDate, "dd.MM.yyyy", DateTimeFormatInfo.InvariantInfo);

            if (curDate < minDt)
            {
                curDate = minDt;
            }

            if (curDate > maxDt)
            {
                curDate = maxDt;
            }


            CDateEditDlg dlg = new CDateEditDlg();

            dlg.calendar.MinDate = minDt;
            dlg.calendar.MaxDate = maxDt;
            dlg.calendar.SelectionStart = curDate;
            dlg.calendar.SelectionEnd = curDate;


            if (dlg.ShowDialog() != DialogResult.OK)
            {
                dlg.Dispose();
                return false;
            }

            dateStr = dlg.calendar.SelectionStart.ToString("dd.MM.yyyy");
            dlg.Dispose();
            a_data[0].Value = dateStr;

            return true;
        }

        /// <summary>
        /// Diese statische Methode öffnet den in diese Dlls eingebundenen Editdialog für die Eingabe von
        /// Kennlinien (X/Y-Wertepaaren).
        /// </summary>
        /// <param name="a_data">
        /// a_data[0] = Dateiname
        /// a_data[1] bis a_data[20] = Darstellungs-, Achsen- und Bereichseinstellungen
        /// a_data[21] = Anzahl der Wertepaare
        /// Ab a_data[22] die Wertepaare (X, Y)
        /// </param>
        /// <param name="a_language">Zeiger auf die Sprache</param>
        /// <returns>true, wenn die Kennlinie durch den Dialog geändert wurde.</returns>
		[FunctionType(FunctionTypes.EditConfiguration)]
        public static bool EditLineXY([ListSize(21, int.MaxValue)]CParameterDataList a_data, CLanguage a_language)
        {
            ((CBaseLanguageResourceManager)CStaticLanguage.rm).setLanguage(a_language.language);

            CEditLineDlg dlg = new CEditLineDlg(a_data[12].doubleValue, a_data[13].doubleValue,
                a_data[14].doubleValue, a_data[15].doubleValue, a_data[0].Value);


            dlg.graphView.flags = ((TGraphViewFlags)CView.convertEnum(typeof(TGraphViewFlags), a_data[1].Value)) | TGraphViewFlags.showBackground;

            dlg.graphView.showLegend = false;
            dlg.graphView.name = a_data[2].Value;
            dlg.graph.flags = ((TGraphPresentationFlags)CView.convertEnum(typeof(TGraphPresentationFlags), a_data[3].Value));


            dlg.xAxe.name = a_data[4].Value;
            dlg.xAxe.shortName = a_data[5].Value;
            dlg.xAxe.unit = a_data[6].Value;

            dlg.yAxe.name = a_data[7].Value;
            dlg.yAxe.shortName = a_data[8].Value;
            dlg.yAxe.unit = a_data[9].Value;

            dlg.xAxe.format = a_data[10].Value;
            dlg.yAxe.format = a_data[11].Value;

            dlg.minPoints = a_data[16].IntValue;
            dlg.maxPoints = a_data[17].IntValue;

            dlg.deltaX = a_data[18].doubleValue;
            dlg.deltaY = a_data[19].doubleValue;

            dlg.editRanges = (TEditRanges)CView.convertEnum(typeof(TEditRanges), a_data[20].Value);


            int valuePairs = a_data[21].IntValue;

            int a = 22;

            for (int x = 0; x < valuePairs; x++)
            {
                dlg.graphData.Add(new CGraphPoint(a_data[a].doubleValue, a_data[a + 1].doubleValue));
                a += 2;
            }

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                a_data[0].Value = dlg.fileName;
                a_data[21].IntValue = dlg.graphData.Count;

                a = 22;

                for (int x = 0; x < dlg.graphData.Count; x++)
                {
                    if (a < a_data.Count)
                    {
                        a_data[a].doubleValue = dlg.graphData[x].X;
                    }
                    else
                    {
                        CParameterData newItem = new CParameterData("0", a_data[a_data.Count > 22 ? 22 : 21].flagsInt);

                        newItem.doubleValue = dlg.graphData[x].X;
                        a_data.Add(newItem);
                    }
                    a++;
                    if (a < a_data.Count)
                    {
                        a_data[a].doubleValue = dlg.graphData[x].Y;
                    }
                    else
                    {
                        CParameterData newItem = new CParameterData("0", a_data[a_data.Count > 23 ? 23 : 22].flagsInt);

                        newItem.doubleValue = dlg.graphData[x].Y;
                        a_data.Add(newItem);
                    }
                    a++;

                }

                if ((dlg.editRanges & TEditRanges.EditMinX) == TEditRanges.EditMinX)
                {
                    a_data[12].doubleValue = dlg.xAxe.realMin;
                }

                if ((dlg.editRanges & TEditRanges.EditMaxX) == TEditRanges.EditMaxX)
                {
                    a_data[13].doubleValue = dlg.xAxe.realMax;
                }

                if ((dlg.editRanges & TEditRanges.EditMinY) == TEditRanges.EditMinY)
                {
                    a_data[14].doubleValue = dlg.yAxe.realMin;
                }

                if ((dlg.editRanges & TEditRanges.EditMaxY) == TEditRanges.EditMaxY)
                {
                    a_data[15].doubleValue = dlg.yAxe.realMax;
                }

                dlg.Dispose();

                return true;
            }
            dlg.Dispose();
            return false;

        }

        /// <summary>
        /// Diese Funktion wird nicht mehr unterstützt und löst immer eine NotSupportedException aus.
        /// </summary>
        /// <param name="a_data">
        /// a_data[0] = 1-stelliger String
        /// a_data[1] = positive Ganzzahl, Länge des einzugebenden Strings.
        /// a_data[2] = einzugebende Werte (Länge Maximal a_data[1])
        /// </param>
		public static bool PostEditFillWithChar([ListSize(3)] CParameterDataList a_data)
        {
            throw new NotSupportedException("Diese Funktion wird nicht mehr unterstützt. Verwenden sie ConvertFilterSequence.");
        }

        /// <summary>
        /// Diese statische Methode kopiert einfach den Wert vom ersten Parameter in den zweiten Parameter.
        /// </summary>
        /// <param name="a_data">
        /// a_data[0] = Wert, der kopiert wird.
        /// a_data[1] = Wert, in den kopiert wird.
        /// </param>
        /// <returns> 
        /// Rückgabwert: <br></br>
        /// Es wird immer true zurückgegeben.
        /// </returns>
		[FunctionType(FunctionTypes.PostEditChangeOnly)]
		public static bool PostEditCopyDataToData([ListSize(2)] CParameterDataList a_data)
        {
            a_data[1].Value = a_data[0].Value;

            return true;
        }

        /// <summary>
        /// Diese statische Methode setzt bei beliebig vielen Gruppen (Anzahl, Text, Zielparameter) den angegebenen Text.
        /// </summary>
        /// <param name="a_data">
        /// a_data[0] = Anzahl der Gruppen.
        /// Ab a_data[1] die Gruppen: Anzahl der Zielparameter, Text, Zielparameter.
        /// </param>
        /// <returns>
        /// Immer true.
        /// </returns>
		[FunctionType(FunctionTypes.PostEditChangeOnly)]
		public static bool TextSet([ListSize(1, int.MaxValue)]CParameterDataList a_data)
        {

            int dupels = a_data[0].IntValue;
            int i = 1;

            for (int x = 0; x < dupels; x++)
            {
                int anz = a_data[i].IntValue;
                i++;
                string text = a_data[i].Value;
                i++;

                for (int z = 0; z < anz; z++)
                {
                    a_data[i].Value = text;
                    i++;
                }
            }

            return true;
        }

        /// <summary>
        /// Diese statische Methode öffnet den in diese Dlls eingebundenen Editierdialog für Bitfelder.
        /// </summary>
        /// <param name="a_data">
        /// a_data[0] = aktuellen Wert.
        /// a_data[1] = Decodierung der Bits.
        /// a_data[2] = Anzahl der BitFields (x)
        /// Ab a_data[3] = x Paare aus Wert und Text der BitFields.
        /// Danach die Anzahl der BitMasks (y), gefolgt von den y Masken.
        /// </param>
        /// <returns>true, wenn der Parameter a_data[0] durch den Dialog geändert wurde.</returns>
		[FunctionType(FunctionTypes.EditConfiguration)]
        public static bool EditBitField([ListSize(4, int.MaxValue)]CParameterDataList a_data)
        {
            CBitFieldEntry[] bitFields = new CBitFieldEntry[a_data[2].IntValue];

            int i = 3;

            for (int x = 0; x < bitFields.Length; x++)
            {
                bitFields[x] = new CBitFieldEntry(a_data[i].IntValue, a_data[i + 1].Value);
                i += 2;
            }

            int[] bitMaskList = new int[a_data[i].IntValue];
            i++;

            for (int x = 0; x < bitMaskList.Length; x++)
            {
                bitMaskList[x] = a_data[i].IntValue;
                i++;
            }

            CBitFieldDialog dlg = new CBitFieldDialog(bitFields, bitMaskList, a_data[0].IntValue, a_data[1].Value);

            if (dlg.ShowDialog() != DialogResult.OK)
            {
                dlg.Dispose();
                return false;
            }

            a_data[0].IntValue = dlg.getValue();
            dlg.Dispose();

            return true;
        }

        /// <summary>
        /// Diese statische Methode überprüft beliebig viele Parameter auf verbotene Wertebereiche.
        /// Ist ein Wert in einem verbotenen Bereich, wird eine Fehlermeldung angezeigt auch false zurückgegeben.
        /// </summary>
        /// <param name="a_data">
        /// 1. Parameter: Anzahl der zu prüfenden Parameter.
        /// Je zu prüfendem Parameter:
        ///   Unterparametercode zum lesen des Wertes.
        ///   Typ der Operation (r = aus dem Unterparameter lesen, sonst den Parameter selber nehmen)
        ///   Anzahl der zu prüfenden Bereiche.
        ///   Minimum, Maximum, Text für die verschiedenen Bereiche.
        /// Optional zum Schluss: Warnungstext, der bestätigt werden muss.
        /// </param>
        /// <param name="a_title">
        /// Der Anwendungstitel für die Meldung.
        /// </param>
        /// <param name="a_communication">
        /// Das Kommunikationsobjekt für die Meldungen.
        /// </param>
		[FunctionType(FunctionTypes.PostEditChangeOnly)]
        public static bool preActionAbortMessageBox([ListSize(2, int.MaxValue)]CParameterDataList a_data
            , CApplicationTitle a_title, CEasyCommunicationAdapter a_communication)
        {
            int anz1 = a_data[0].IntValue;
            int index = 1;

            a_communication.readAsyncResultEvent += new CReadItemCommand.ReadResultEventHandler(a_communication_readAsyncResultEvent);
            a_communication.errorResultEvent += new CEasyCommunicationThread.ErrorEventHandler(a_communication_errorResultEvent);

            m_communicationEvent.Reset();
            m_strErrorText = "";

            for (int x = 0; x < anz1; x++)
            {
                string subParamCode = a_data[index].Value;
                index++;

                int value = 0;

                string mode = a_data[index].Value;
                index++;

                if (mode.ToLowerInvariant() == "r")
                {

                    a_communication.readAsync(subParamCode);

                    m_communicationEvent.WaitOne();

                    if (m_strErrorText != "")
                    {
                        MessageBox.Show(m_strErrorText, a_title.applicationTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);

                        removeCommunicationHandlers(a_communication);
                        return false;
                    }

                    try
                    {
                        if (m_strReadAsyncValue != "")
                        {
                            value = int.Parse(m_strReadAsyncValue);
                        }
                    }
                    catch { }
                }
                else
                {
                    value = a_data[index - 2].IntValue;
                }

                int anz2 = a_data[index].IntValue;
                index++;

                for (int y = 0; y < anz2; y++)
                {
                    int min = a_data[index].IntValue;
                    index++;
                    int max = a_data[index].IntValue;
                    index++;
                    string text = a_data[index].Value;
                    index++;

                    if ((value >= min) && (value <= max))
                    {
                        MessageBox.Show(text, a_title.applicationTitle,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);

                        removeCommunicationHandlers(a_communication);
                        return false;
                    }
                }
            }

            if ((a_data.Count - 1) >= index)
            {
                string text = a_data[index].Value;
                index++;

                if (text != "")
                {

                    if (MessageBox.Show(text, a_title.applicationTitle,
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                    {
                        removeCommunicationHandlers(a_communication);
                        return false;
                    }
                 
                }
            }
            removeCommunicationHandlers(a_communication);
            return true;
        }

        private static void removeCommunicationHandlers(CEasyCommunicationAdapter a_communication)
        {
            a_communication.readAsyncResultEvent -= new CReadItemCommand.ReadResultEventHandler(a_communication_readAsyncResultEvent);
            a_communication.errorResultEvent -= new CEasyCommunicationThread.ErrorEventHandler(a_communication_errorResultEvent);
        }

        static string m_strReadAsyncValue = "";
        static string m_strErrorText = "";
        static AutoResetEvent m_communicationEvent = new AutoResetEvent(false);

        /// <summary>
        /// EventHandler für den Kommunikationsobjekt.
        /// </summary>
        /// <param name="a_Sender"></param>
        /// <param name="a_ReadEventArgs"></param>
        static void a_communication_readAsyncResultEvent(object a_Sender, CReadItemEventArg a_ReadEventArgs)
        {
            m_strReadAsyncValue = a_ReadEventArgs.Value;
            m_communicationEvent.Set();
        }

        /// <summary>
        /// EventHanlder für das Kommunikationsobjekt 
        /// </summary>
        /// <param name="a_Sender"></param>
        /// <param name="a_EventArgs"></param>
        static void a_communication_errorResultEvent(object a_Sender, CErrorEventArg a_EventArgs)
        {
            m_strErrorText = a_EventArgs.error;
            m_communicationEvent.Set();
        }

        /// <summary>
        /// Diese statische Methode setzt in beliebig vielen Parametern (a_data[0] bestimmt die Anzahl der Prüfungen) Flags abhängig
        /// vom Wert eines zu prüfenden Parameters. Liegt der Wert in einem der angegebenen Bereiche, werden die Flags der Zielparameter
        /// gemäß den zu diesem Bereich gehörenden Flagstrings gesetzt bzw. gelöscht. Liegt er in keinem Bereich, werden die
        /// abschließend angegebenen Flagstrings verwendet.
        /// </summary>
        /// <param name="a_data">
        /// a_data[0] = Anzahl der Prüfungen.
        /// Je Prüfung:
        /// 1. Parameter, der geprüft wird.
        /// 2. Anzahl der Zielparameter (n)
        /// 3. Die n Zielparameter
        /// 4. Anzahl der Bereiche
        /// Je Bereich: Mindestwert, Maximalwert, n Flagstrings
        /// Danach n Flagstrings für den Fall, dass kein Bereich zutrifft.
        /// Ein Flagstring enthält durch ',' bzw. ';' bzw. '|' getrennte Flagnamen, jeweils mit '+' (setzen) oder '-' (löschen) am Ende.
        /// </param>
        /// <returns>
        /// Immer true.
        /// </returns>
		[FunctionType(FunctionTypes.PostEditChangeOnly)]
        public static bool prePostSetFlags([ListSize(1, int.MaxValue)]CParameterDataList a_data)
        {
            int index = 1;// a_data[0] enthält die Anzahl der Prüfungen.

            for (int x = 0; x < a_data[0].IntValue; x++)
            {
                double value = a_data[index].doubleValue;
                index++;
                int subTargets = a_data[index].IntValue;
                index++;
                int subTargetIndex = index;
                index += subTargets;

                int zones = a_data[index].IntValue;
                index++;

                bool found = false;

                for (int y = 0; y < zones; y++)
                {
                    double min = a_data[index].doubleValue;
                    index++;

                    double max = a_data[index].doubleValue;
                    index++;

                    if ((value >= min) && (value <= max))
                    {

                        for (int z = 0; z < subTargets; z++)
                        {
                            string stateString = a_data[index].Value;
                            index++;

                            string[] stateStrEntries = stateString.Split(',', ';', '|');

                            foreach (string state in stateStrEntries)
                            {
                                string stateEntry = state.Trim();

                                if (stateEntry.Length == 0)
                                {
                                    continue;
                                }

                                char flagToken = stateEntry[stateEntry.Length - 1];

                                stateEntry = stateEntry.Substring(0, stateEntry.Length - 1);

                                ParameterStateFlags flag = (ParameterStateFlags)Enum.Parse(typeof(ParameterStateFlags), stateEntry, true);

                                if (flagToken == '+')
                                {
                                    a_data[subTargetIndex + z].flags |= flag;
                                }
                                else
                                {
                                    a_data[subTargetIndex + z].flags &= ~flag;
                                }

                            }
                        }

                        found = true;
                    }
                    else
                    {
                        index += subTargets;
                    }

                }


                if (!found)
                {
                    for (int y = 0; y < subTargets; y++)
                    {
                        string stateString = a_data[index].Value;
                        index++;

                        string[] stateStrEntries = stateString.Split(',', ';', '|');

                        foreach (string state in stateStrEntries)
                        {
                            string stateEntry = state.Trim();

                            if (stateEntry.Length == 0)
                            {
                                continue;
                            }

                            char flagToken = stateEntry[stateEntry.Length - 1];

                            stateEntry = stateEntry.Substring(0, stateEntry.Length - 1);

                            ParameterStateFlags flag = (ParameterStateFlags)Enum.Parse(typeof(ParameterStateFlags), stateEntry, true);

                            if (flagToken == '+')
                            {
                                a_data[subTargetIndex + y].flags |= flag;
                            }
                            else
                            {
                                a_data[subTargetIndex + y].flags &= ~flag;
                            }

                        }
                    }
                }
                else
                {
                    index += subTargets;
                }

            }

            return true;
        }

        /// <summary>
        /// Diese statische Methode öffnet den in diese Dlls eingebundenen Anzeige und Editierdialog für die Eingabe von
        /// Werten.
        /// </summary>
        /// <param name="a_dataList">
        /// Die CParameterDataList für den Wert in SI-Einheiten bei aktuellem Wert a_data[0].
        /// Die CParameterDataList für den Einheitentext (a_data[1])
        /// Die CParameterDataList für den zweiten Text (a_data[2])
        /// Die CParameterDatalist für den Umrechnungsfaktor (a_data[3])
        /// Die CParameterDatalist für die Anzahl der Textpaare aus Abort und Fehlertext (a_data[4])
        /// Die Abort-Fehlertextpaare a_data[x*2+5] und a_data[x*2+6]
        /// Die CParameterDatalist für den Minimalwert
        /// Die CParameterDatalist für den Maximalwert
        /// Die CParameterDatalist für die Nachkommastellen
        /// Die CParameterDatalist für die Anzahl der unzulässigen Bereiche
        /// </param>
        /// <param name="a_language">Zeiger auf die Sprache</param>
        /// <returns>true, wenn der Parameter a_data[0] durch den Dialog geändert wurde.</returns>
		[FunctionType(FunctionTypes.EditConfiguration)]
        public static bool EditValueEx([ListSize(9, int.MaxValue)]CParameterDataList a_dataList, CLanguage a_language)
        {

            CEditValueExDlg dlg;
            int i = 1;

            ((CBaseLanguageResourceManager)CStaticLanguage.rm).setLanguage(a_language.language);

            string caption = a_dataList[i].Value; 
            i++;
            string caption2 = a_dataList[i].Value;
            i++;

            double faktor = a_dataList[i].doubleValue;
            i++;

            int anz = a_dataList[i].intValue;
            i++;

            List<KeyValuePair<double, string>> abortErrorList = new List<KeyValuePair<double,string>>();

            for (int j = 0; j < anz; j++)
            {
                double ab = a_dataList[i].doubleValue;
                i++;

                string er = a_dataList[i].Value;
                i++;

                abortErrorList.Add(new KeyValuePair<double, string>(ab, er));
            }
            
            double min = a_dataList[i].doubleValue;
            i++;

            double max = a_dataList[i].doubleValue;
            i++;

            string format = a_dataList[i].Value;
            i++;

            int anz2 = a_dataList[i].intValue;
            i++;


            dlg = new CEditValueExDlg(caption, caption2, faktor, abortErrorList, min, max, format, anz2);

            dlg.Value = a_dataList[0].doubleValue;

            if (dlg.ShowDialog() != DialogResult.OK)
            {
                dlg.Dispose();
                return false;
            }

            a_dataList[0].doubleValue = dlg.Value;
            dlg.Dispose();

            return true;
        }

        /// <summary>
        /// Diese statische Methode öffnet den in diese Dlls eingebundenen Editierdialog für die Eingabe von
        /// Statusbits die auch mit der Statusbits-Datenbank verbunden werden.
        /// </summary>
        /// <param name="a_dataList">
        /// Die CParameterDataList für den Wert in (bei aktuellem Wert a_data[0]).
        /// Die CParameterDataList für den Gruppenstring
        /// Die CParameterDatalist für das Basisverzeichnis.
        /// Die CParameterDatalist für den Tabellendateinamen.
        /// Die CParameterDatalist für den Tabellennamen.
        /// </param>
        /// <param name="a_language">Zeiger auf die Sprache</param>
        /// <returns>true, wenn der Parameter a_data[0] durch den Dialog geändert wurde.</returns>
        [FunctionType(FunctionTypes.EditConfiguration)]
        public static bool EditStatusByte([ListSize(5, 5)]CParameterDataList a_dataList, CLanguage a_language)
        {

            CEditStatusByteDlg dlg;
            int i = 1;

            ((CBaseLanguageResourceManager)CStaticLanguage.rm).setLanguage(a_language.language);

            string caption = a_dataList[i].Value;
            i++;

            List<KeyValuePair<int, string>> statusBitList = new List<KeyValuePair<int, string>>();

            string basedir = a_dataList[i].Value;
            i++;

            string datafile = a_dataList[i].Value;
            i++;

            string tablename = a_dataList[i].Value;
            i++;

            try
            {
                CTurboDataSet sets = new CTurboDataSet();
                sets.readXml(System.IO.Path.Combine(basedir, datafile));

                CTurboDataTable tab = sets.getTable(tablename);

                tab.sort("ID");

                for (int j = 0; j < tab.rowCount; j++)
                {
                    string[] row = tab.getRow(j);

                    string maskstr = row[tab.indexOfColumn("BitMask")];

                    int mask = 0;
                    
                    if (maskstr.ToLowerInvariant().StartsWith("0x"))
                    {
                        mask = Convert.ToInt32(maskstr.Substring(2), 16);
                    }
                    else
                    {
                        mask = int.Parse(maskstr);
                    }

                    string text = row[tab.indexOfColumn("Code")] + "  ( " +
                        row[tab.indexOfColumn(a_language.language)] + " )";

                    statusBitList.Add(new KeyValuePair<int, string>(mask, text));
                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


            dlg = new CEditStatusByteDlg(caption, statusBitList);
            dlg.Value = a_dataList[0].intValue;

            if (dlg.ShowDialog() != DialogResult.OK)
            {
                dlg.Dispose();
                return false;
            }

            a_dataList[0].doubleValue = (double)dlg.Value;
            dlg.Dispose();
            return true;
        }

        /// <summary>
        /// Diese statische Methode lädt Kennlinienwerte aus einem externen TurboDataSet.
        /// </summary>
        /// <param name="a_params">1. Systempfad.
        ///                        2. Typ.
        ///                        3. Name der Datentabelle.
        ///                        4. Anzahl der Kennlinienpunkte.
        /// </param>
        /// <param name="a_title">Titel für Fehlermeldungen</param>
        /// <returns>Immer true</returns>
		[FunctionType(FunctionTypes.PostEditChangeOnly)]
		public static bool loadCharacteristic([ListSize(4, int.MaxValue)]CParameterDataList a_params, CApplicationTitle a_title)
        {
            if (a_params[0].Value == "")
            {
                return true;
            }

            if (a_params[1].Value == "")
            {
                return true;
            }

            if (a_params[2].Value == "")
            {
                return true;
            }

            string dirstr = a_params[0].Value;

            if (!dirstr.EndsWith("\\"))
            {
                dirstr += "\\";
            }

            string filestr = dirstr + a_params[1].Value;
            int numPoints = a_params[3].intValue;

            try
            {
                CTurboDataSet set = new CTurboDataSet();
                set.readXml(filestr);

                CTurboDataTable tab = set.getTable(a_params[2].Value);
                

                if (numPoints > tab.getRowCount())
                {
                    numPoints = tab.getRowCount();
                } 
 
                for (int i = 0; i < numPoints; i++)
                {
                    string[] row = tab.getRow(i);

                    a_params[4 + (2 * i)].Value = row[tab.indexOfColumn("X")];
                    a_params[5 + (2 * i)].Value = row[tab.indexOfColumn("Y")];

                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, a_title.applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }


            return true;
        }

        /// <summary>
        /// Diese statische Methode prüft, ob die beiden ersten Werte übereinstimmen.
        /// Ist das nicht der Fall, wird eine Fehlermeldung angezeigt und false zurückgegeben.
        /// </summary>
        /// <param name="a_data">
        /// 1. Parameter: erste Wert.
        /// 2. Parameter: zweiter Wert.
        /// 3. Parameter: Meldungstext.
        /// </param>
        /// <param name="a_title">
        /// Der Anwendungstitel für die Meldung.
        /// </param>
		[FunctionType(FunctionTypes.PostEditChangeOnly)]
        public static bool postReadAbortMessageBox([ListSize(3)]CParameterDataList a_data, CApplicationTitle a_title)
        {
            if (a_data[0].intValue != a_data[1].intValue)
            {
                MessageBox.Show(a_data[2].Value, a_title.applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Diese statische Methode hängt den zweiten Wert als Statusangabe (":STATUS=") an den ersten Wert an.
        /// </summary>
        /// <param name="a_data">
        /// 1. Parameter: erste Wert.
        /// 2. Parameter: zweiter Wert.
        /// </param>
		[FunctionType(FunctionTypes.PostEditChangeOnly)]
        public static bool prePostSetSource([ListSize(2,2)]CParameterDataList a_data)
        {
            a_data[0].Value = a_data[0].Value + ":STATUS=" + a_data[1].Value;

            return true;
        }

        /// <summary>
        /// Diese statische Methode prüft, ob die beiden ersten Werte übereinstimmen.
        /// Ist das nicht der Fall, wird ein Hinweis angezeigt. Es wird immer true zurückgegeben.
        /// </summary>
        /// <param name="a_data">
        /// 1. Parameter: erste Wert.
        /// 2. Parameter: zweiter Wert.
        /// 3. Parameter: Meldungstext.
        /// </param>
        /// <param name="a_title">
        /// Der Anwendungstitel für die Meldung.
        /// </param>
		[FunctionType(FunctionTypes.PostEditChangeOnly)]
        public static bool modifiedValueMessageBox([ListSize(3)]CParameterDataList a_data, CApplicationTitle a_title)
        {
            if (a_data[0].intValue != a_data[1].intValue)
            {
                MessageBox.Show(a_data[2].Value, a_title.applicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return true;
        }
    }
}
