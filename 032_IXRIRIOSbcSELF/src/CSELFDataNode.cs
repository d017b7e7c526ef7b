/*
 * Holds one named value of a fixed set of primitive or array types and converts it to and from a
 * self-describing byte record. Each constructor stores the name and value in the inherited
 * m_strName and m_object fields. encode picks a type tag from the runtime type of m_object, then
 * writes the tag, the name length and the UTF-8 name, and appends the bytes from getBytes. decode
 * reverses this layout: it reads the tag and the name, then parses everything after the name as
 * the value, so a record must be passed in with nothing trailing it. Multi-byte numbers are read
 * little-endian.
 */
using System;
using System.Text;
using IXRIRIO.allSbcModules;
namespace IXRIRIO.SbcSELF
{
	public class CSELFDataNode : CDataNode
	{
        /// <summary>
        /// Leaves name and value unset; CSELFFormatter.createNode and read build nodes this way
        /// before decode fills both fields.
        /// </summary>
        public CSELFDataNode()
        {
        }

        /// <summary>
        /// Each overload takes one of the eight types that encode maps to a TType tag, which limits
        /// the value to types encode can handle.
        /// </summary>
        public CSELFDataNode(string a_strName, byte a_object)
        {
            m_strName = a_strName;
            m_object = a_object;
        }

        public CSELFDataNode(string a_strName, Int16 a_object)
        {
            m_strName = a_strName;
            m_object = a_object;
        }

        public CSELFDataNode(string a_strName, Int32 a_object)
        {
            m_strName = a_strName;
            m_object = a_object;
        }

        public CSELFDataNode(string a_strName, string a_object)
        {
            m_strName = a_strName;
            m_object = a_object;
        }

        public CSELFDataNode(string a_strName, byte[] a_object)
        {
            m_strName = a_strName;
            m_object = a_object;
        }

        public CSELFDataNode(string a_strName, Int16[] a_object)
        {
            m_strName = a_strName;
            m_object = a_object;
        }

        public CSELFDataNode(string a_strName, Int32[] a_object)
        {
            m_strName = a_strName;
            m_object = a_object;
        }

        public CSELFDataNode(string a_strName, string[] a_object)
        {
            m_strName = a_strName;
            m_object = a_object;
        }

        /// <summary>
        /// Datenpacket in byte[] konvertieren
        /// </summary>
        /// <returns>byte[]</returns>
        public override object encode()
        {
            CByteArray data = new CByteArray();

            // Datenfeldname
            byte[] name = Encoding.UTF8.GetBytes(m_strName);

            // definieren des Typen
            TType type = TType.Byte;
            // Matching is by exact CLR type name, so only these eight types pass; a value such as
            // Int64 or UInt16 reaches default and throws, and a null value throws at GetType()
            // before the switch.
            switch (m_object.GetType().Name)
            {
                case "Byte":
                    type = TType.Byte;
                    break;
                case "Int16":
                    type = TType.Int16;
                    break;
                case "Int32":
                    type = TType.Int32;
                    break;
                case "String":
                    type = TType.String;
                    break;
                case "Byte[]":
                    type = TType.ByteArray;
                    break;
                case "Int16[]":
                    type = TType.Int16Array;
                    break;
                case "Int32[]":
                    type = TType.Int32Array;
                    break;
                case "String[]":
                    type = TType.StringArray;
                    break;
                default:
                    throw (new Exception("Unbekannter Datentyp!"));
            }

            // Header
            data.add((byte)type);          // Datentyp
            // The name length takes one byte, and decode reads exactly data[1] name bytes starting
            // at offset 2.
            data.add((byte)name.Length); // Länge der Datenfeldbezeichnung
            data.add(name);              // Bezeichnung des Datenfeldes

            // Datenfeld ranhängen
            byte[] array = getBytes();
            // The value bytes follow the name directly, with no length field of their own; decode
            // takes the value as everything from offset 2 + name length to the end of the array.
            data.add(array);

            return data.getData();
        }

        /// <summary>
        /// konvertieren ein byte Array in eine Instanz einer CSerializable abgeleiteten Klasse
        /// </summary>
        /// <param name="a_Object">DatenfeldObjekt</param>
        /// <param name="a_Type">Datentyp</param>
        public override void decode(object a_Object, Type a_Type)
        {
            // Cast erstellen
            byte[] data = (byte[])a_Object;

            // Typ auslesen
            TType type = (TType)data[0];

            // DatenfeldnamenLänge auslesen
            int length = data[1];

            // Feldnamen laden
            byte[] nameBytes = new byte[length];
            Array.Copy(data, 2, nameBytes, 0, length);
            m_strName = System.Text.Encoding.UTF8.GetString(nameBytes, 0, nameBytes.Length);

            // Datenfeld einlesen
            int i = 2 + length;
            // i is the offset of the value; for example, a name "ab" (two bytes) gives i = 4.
            switch (type)
            {
                case TType.Byte:
                    m_object = data[i];
                    break;
                case TType.Int16:
                    {
                        // Little-endian, low byte first: bytes 0x34, 0x12 give 0x1234 = 4660, and
                        // bytes 0x01, 0xFF give the sum 65281, which narrows to Int16 as -255.
                        Int16 tmp = (Int16)data[i];
                        tmp = (Int16)((data[i + 1] << 8) + tmp);
                        m_object = tmp;
                        break;
                    }
                case TType.Int32:
                    {
                        // The same little-endian assembly over four bytes; for example, 0xE8,
                        // 0x03, 0x00, 0x00 gives 1000.
                        Int32 tmp = (Int32)data[i];
                        tmp = (data[i + 1] << 8) + tmp;
                        tmp = (data[i + 2] << 16) + tmp;
                        tmp = (data[i + 3] << 24) + tmp;
                        m_object = tmp;
                        break;
                    }
                case TType.String:
                    // A string value has no length prefix and runs to the end of the record.
                    m_object = Encoding.UTF8.GetString(data, i, data.Length - i);
                    break;
                case TType.ByteArray:
                    byte[] bytes = new byte[data.Length - i];
                    Array.Copy(data, i, bytes, 0, bytes.Length);
                    m_object = bytes;
                    break;
                case TType.Int16Array:
                    // The element count is the remaining byte count divided by 2, so an odd
                    // trailing byte is not read; each element is its low byte followed by its high
                    // byte.
                    Int16[] int16 = new Int16[(data.Length - i) / 2];
                    for (int a = 0; a < int16.Length; ++a)
                    {
                        int16[a] = (short)data[i];
                        ++i;
                        int16[a] += (Int16)(data[i] << 8);
                        ++i;
                    }
                    m_object = int16;
                    break;
                case TType.Int32Array:
                    // The element count is the remaining byte count divided by 4; one to three
                    // leftover bytes are not read.
                    Int32[] int32 = new Int32[(data.Length - i) / 4];
                    for (int a = 0; a < int32.Length; ++a)
                    {
                        int32[a] = (short)data[i];
                        ++i;
                        int32[a] += data[i] << 8;
                        ++i;
                        int32[a] += data[i] << 16;
                        ++i;
                        int32[a] += data[i] << 24;
                        ++i;
                    }
                    m_object = int32;
                    break;
                case TType.StringArray:
                    System.Collections.ArrayList strings = new System.Collections.ArrayList();
                    // Each string carries a 4-byte little-endian byte-length prefix, so 03 00 00
                    // 00 followed by "abc" yields "abc"; the loop runs until the data is used up,
                    // and an empty value area yields an empty array.
                    while (i < data.Length)
                    {
                        int strLength = data[i++];
                        strLength += data[i++] << 8;
                        strLength += data[i++] << 16;
                        strLength += data[i++] << 24;
                        strings.Add(Encoding.UTF8.GetString(data, i, strLength));
                        i += strLength;
                    }
                    // The typed ToArray overload is needed because a plain ToArray() would return
                    // object[], which cannot be cast to string[].
                    m_object = (string[])strings.ToArray(typeof(string));
                    break;
                default:
                    // The tag byte follows the declaration order of TType (Byte = 0 through
                    // StringArray = 7), so any byte above 7 throws.
                    throw (new Exception("Unbekannter Datentyp!"));
            }
        }

        // aufzählung der unterstützen Datentypen
        enum TType { Byte, Int16, Int32, String, ByteArray, Int16Array, Int32Array, StringArray };
    };
}
