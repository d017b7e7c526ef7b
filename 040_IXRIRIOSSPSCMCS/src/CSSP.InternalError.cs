using System;
using IXRIRIO.TurboDataSet;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.CommunicationUtils.Exceptions;

namespace IXRIRIO.SSPSCM_CS
{
	internal partial class CSSP
	{
		//Wandelt das interne Fehlerbyte einer Fehlerantwort (Byte 9, nach dem Fehlerbit INTERNAL_FAIL in Byte 8)
		//in eine Exception mit den Texten der Tabelle <Gerät>_ErrorTable (Spalte ID = Fehlerbyte, die übrigen Spalten = Sprachen)
		private Exception processInternalErrorByte(byte[] a_Reply)
		{
			if(m_InternalErrorByteTable == null || a_Reply.Length < 12)
				return new CUnknownErrorException(this);
			string[] row = m_InternalErrorByteTable.findRow("ID", a_Reply[9].ToString());
			if(row == null)
				return new CUnknownErrorException(this);

			int nID = m_InternalErrorByteTable.indexOfColumn("ID");
			string[] strMessages = new string[row.Length - 1];
			string[] strLanguages = new string[row.Length - 1];
			for(int n = 0, m = 0; n < row.Length; n++)
			{
				if(n == nID)
					continue;
				strMessages[m] = row[n];
				strLanguages[m] = m_InternalErrorByteTable.getColumnName(n);
				m++;
			}
			return new CGetLastErrorException(this, strMessages, strLanguages);
		}
	}
}
