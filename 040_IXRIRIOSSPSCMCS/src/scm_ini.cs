/*
 * Holds table entries that describe a parameter's read, write and execute byte commands, and
 * cache-line records that group such entries. Entries sort by read command, then write command,
 * then execute command, so entries sharing a read command end up next to each other.
 */
using System;

using IXRIRIO.GenericSCM;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.PureBaseTools;
using IXRIRIO.MyGridControl;

using System.Windows.Forms;

namespace IXRIRIO.SSPSCM_CS
{
    internal class TtableItem : IComparable
    {
        public int ID = 0;
        public byte[] readCommand = new byte[0];
        public byte[] writeCommand = new byte[0];
        public byte[] executeCommand = new byte[0];

        public byte position = 0;
        public Ttype typeRead = new Ttype();
        public Ttype typeWrite = new Ttype();
        public uint mask = 0xFFFFFFFF;
        public byte move = 0;
        public bool struktur = false;
        public bool noResponse = false;

        public string name = "";
        public string[] strRow = new string[12];

        public int cacheLine = 0;

        public int CompareTo(object obj)
        {
            // A non-TtableItem argument throws InvalidCastException, and null throws
            // NullReferenceException at the next line.
            TtableItem other = (TtableItem)obj;
            int cmp = compareArrays(readCommand, other.readCommand);
            if (cmp == 0)// the same readout_command - write the parameter sequentially
            {
                cmp = compareArrays(writeCommand, other.writeCommand);
                if (cmp == 0)
                    cmp = compareArrays(executeCommand, other.executeCommand);
            }
            return cmp;
        }

        private int compareArrays(byte[] a_myArray, byte[] a_otherArray)
        {
            // Bytes are compared as unsigned values up to the shorter length. If they match that
            // far, the shorter array sorts first, so {1,2} comes before {1,2,0}, and two empty
            // arrays compare equal.
            int minLength = Math.Min(a_myArray.Length, a_otherArray.Length);
            for (int i = 0; i < minLength; i++)
            {
                if (a_myArray[i] < a_otherArray[i])
                    return -1;
                if (a_myArray[i] > a_otherArray[i])
                    return 1;
            }

            if (a_otherArray.Length == a_myArray.Length)
                return 0;

            if (a_myArray.Length < a_otherArray.Length)
                return -1;
            return 1;
        }
    }

    internal class TCacheLine
    {
        public byte[] cache = null;
        public bool bKnownSize = false;
        public System.Collections.ArrayList items = new System.Collections.ArrayList();
    }
}
