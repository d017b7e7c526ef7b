namespace IXRIRIO.SSPSCM_CS
{
	//Datentypen der Spalten Typ_L und Typ_S (die Nummern der Gerätedatei)
	internal enum eTypes
	{
		eNone = 0,
		eByte = 1,
		eInt16Intel = 2,
		eInt32Intel = 3,
		eFloatIntel = 4,
		eDoubleIntel = 5,
		eInt16Motorola = 6,
		eInt32Motorola = 7,
		eFloatMotorola = 8,
		eDoubleMotorola = 9,
		eWordIntel = 10,
		eDWordIntel = 11,
		eWordMotorola = 12,
		eDWordMotorola = 13,
		eSByte = 14,
		eString = 15,
		eByteArray = 16,
		eStringArray = 17,
		ePackedAscII = 18,
		eResponse = 255
	}
}
