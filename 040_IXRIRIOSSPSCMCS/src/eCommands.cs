namespace IXRIRIO.SSPSCM_CS
{
	//Befehle und Antworten eines SSP-Telegramms (Byte 7) und die Fehlerbits einer ACKNOWLEDGE-Antwort (Byte 8)
	internal enum eCommands : byte
	{
		//Master -> Gerät
		QUERY_DATA = 1,
		VAR_WRITE = 2,
		RUN_ITEM = 3,

		//Gerät -> Master
		ACKNOWLEDGE = 0,
		STATUS_READ = 1,

		//Fehlerbits der ACKNOWLEDGE-Antwort
		NO_SUCH_ITEM = 0x01,
		ILLEGAL_COMMAND = 0x02,
		INTERNAL_FAIL = 0x04,
		WRITE_PROTECTED = 0x08,
		DEVICE_BUSY = 0x10,
		DEVICE_FAULT = 0x20
	}
}
