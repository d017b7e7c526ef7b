/*
 * Holds version numbers, three file name strings and a block of integer settings as a plain value
 * type with no methods or checks, so each field takes whatever value is assigned.
 */
using System;
using TurboDataSet;
using CommunicationUtils;

using BaseDeviceModule;
using BaseTools;
using MAPI;
namespace TroEdDriverW10.T5576
{
    /// <summary>
    /// Sequential layout keeps the fields in declaration order when the struct is marshalled, so
    /// inserting, removing, reordering or retyping any field shifts the offset of every later
    /// field.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	public struct CObject5576_140
	{

        public ushort Version;
        public ushort subVersion;
		public ushort ID;
		/// <summary>
		/// The three strings are stored as references, not inline characters; in a
		/// default-constructed struct all three are null.
		/// </summary>
		public string LocofileName;
		public string IncofileName;
		public string KonffileName;
		
		/// <summary>
		/// Anlage is a short (2 bytes) placed right before ints, so default alignment adds padding
		/// before CS.
		/// </summary>
		public short Anlage;
		public int CS;
		public int Konfzustand;
		public int KonfZusKonv;
		public int KonfZusSD;
		
		public int MAX_SIGNALE;
		public int MAX_MELDUNGEN;
		public int MAX_KONSYSMELD;
		
		//-----Anlagenkonfiguration-------------------
		public int konfModba;
		public int konfModbcd;
		public int konfModar;
		public int konfModhv;
		public int konfModagu;
		public int konfModbfu;
		public int konfModbga;
		public int konfModbfa;
		public int konfModbfb;
		public int konfModag;
		public int konfModwaf;
		public int konfEb;
		public int konfStl;
		
		//-----Schutzeinrichtungen-------------------
		public int snPs1;
		public int snPs2;
		public int snMelder1;
		public int snMelder2;
		public int snMelder3;
		public int snSicher;
		public int snUe;
		public int snVl;
		public int snFw;

		public int kennPs;
		public int kennMelder;
		
		//-----Art der Bedienung---------------------
		public int artwachter;
		public int artstoerung;
		public int arttasten;
		
		//-----Bedienung und Anzeigeelemente---------
		public int anzschw;
		public int knbetrfst;
		public int klfshpknreset;
        //-----Betriebsart---------------------------
        public int betrart;

        public int kanal1;
        public int kanal2;
        public int kanal3;
        public int kanal4;
        public int kanal5;
        public int kanal6;
        public int kanal9;
	}
}
