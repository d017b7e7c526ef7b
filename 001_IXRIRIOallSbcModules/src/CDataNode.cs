/*
 * Base class for a named value that holds a byte, Int16, Int32 or string, or an array of one of
 * these, in a single object field. The typed properties store into that field and unbox it.
 * getSize and getBytes both switch on the runtime type name, giving a byte length and a
 * little-endian byte serialization that match each other. Derived classes supply decode and
 * encode.
 */
using System;
using System.Text;

namespace IXRIRIO.allSbcModules
{
    public abstract class CDataNode
    {
        protected string m_strName;
        /// <summary>
        /// Held as object, so value types are boxed; each typed getter casts and throws
        /// InvalidCastException if a different type is stored.
        /// </summary>
        protected Object m_object;

        public abstract void decode( Object a_Value, Type a_Type );
        public abstract Object encode(); 

        public string name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        /// <summary>
        /// Returns the length getBytes produces for the same value without building the bytes; it
        /// matches on the CLR type name, so any type outside the listed cases throws.
        /// </summary>
        public int getSize()
        {
            int rt = 0;
            switch ( m_object.GetType().Name )
            {
                case "Byte" : rt = 1; break;
                case "Int16" : rt = 2; break;
                case "Int32" : rt = 4; break;
                // Counts UTF-8 bytes, not characters: "ä" gives 2.
                case "String" : rt = Encoding.UTF8.GetByteCount( (String)m_object ); break;
                case "Byte[]" : rt = ((byte[])m_object).Length; break;
                case "Int16[]" : rt = ((Int16[])m_object).Length * 2; break;
                case "Int32[]" : rt = ((Int32[])m_object).Length * 4; break;
                // Each element costs a 4-byte length prefix plus its UTF-8 bytes; a null element
                // counts as the prefix alone. Example: {"ab", null} gives 4+2+4 = 10.
                case "String[]" : foreach ( String rs in (String[])m_object ) rt += 4 + ( rs != null ? Encoding.UTF8.GetByteCount( rs ) : 0 );
                    break;
                default : throw new Exception( "Unbekannter Datentyp" );
            }
            return rt;
        }
        public byte objectByte
        {
            get { return (byte)m_object; }
            set { m_object = value; }
        }
        public Int16 objectInt16
        {
            get { return (Int16)m_object; }
            set { m_object = value; }
        }
        public Int32 objectInt32
        {
            get { return (Int32)m_object; }
            set { m_object = value; }
        }
        public string objectString
        {
            get { return (string)m_object; }
            set { m_object = value; }
        }
        public byte[] objectByteArray
        {
            get { return (byte[])m_object; }
            set { m_object = value; }
        }
        public Int16[] objectInt16Array
        {
            get { return (Int16[])m_object; }
            set { m_object = value; }
        }
        public Int32[] objectInt32Array
        {
            get { return (Int32[])m_object; }
            set { m_object = value; }
        }
        public string[] objectStringArray
        {
            get { return (string[])m_object; }
            set { m_object = value; }
        }
        public Type objectType
        {
            // GetType is called on m_object, so reading this with no value stored throws.
            get { return m_object.GetType(); }
        }
        /// <summary>
        /// Serializes in the layout getSize measures; integers are written least significant byte
        /// first.
        /// </summary>
        public byte[] getBytes()
        {
            byte[] rtBytes;
            switch ( m_object.GetType().Name )
            {
                case "Byte":
                    rtBytes = new byte[1];
                    rtBytes[ 0 ] = (byte)m_object;
                    break;
                case "Int16":
                    Int16 i16Temp = (Int16)m_object;
                    rtBytes = new byte[2];
                    // Example: 0x1234 becomes {0x34, 0x12}, and -1 gives {0xFF, 0xFF} because the
                    // mask keeps only the low byte after the sign-extending shift.
                    rtBytes[ 0 ] = (byte)( i16Temp & 0xff );
                    rtBytes[ 1 ] = (byte)( ( i16Temp >> 8 ) & 0xff );
                    break;
                case "Int32":
                    Int32 i32Temp = (Int32)m_object;
                    rtBytes = new byte[4];
                    rtBytes[ 0 ] = (byte)( i32Temp & 0xff );
                    rtBytes[ 1 ] = (byte)( ( i32Temp >> 8 ) & 0xff );
                    rtBytes[ 2 ] = (byte)( ( i32Temp >> 16 ) & 0xff );
                    rtBytes[ 3 ] = (byte)( ( i32Temp >> 24 ) & 0xff );
                    break;
                case "String":
                    rtBytes = Encoding.UTF8.GetBytes( m_object.ToString() );
                    break;
                case "Byte[]":
                    // Returns the stored array reference, so changing the result changes the
                    // node's value.
                    rtBytes = (byte[])m_object;
                    break;
                case "Int16[]":
                    Int16[] ai16 = (Int16[])m_object;
                    rtBytes = new byte[ai16.Length * 2];
                    for ( int i = 0; i < ai16.Length; i++ )
                    {
                        // Element i occupies bytes 2i and 2i+1, low byte first.
                        rtBytes[ i * 2 ] = (byte)( ai16[ i ] & 0xff );
                        rtBytes[ i * 2 + 1 ] = (byte)( ( ai16[ i ] >> 8 ) & 0xff );
                    }
                    break;
                case "Int32[]":
                    Int32[] ai32 = (Int32[])m_object;
                    rtBytes = new byte[ai32.Length * 4];
                    for ( int i = 0; i < ai32.Length; i++ )
                    {
                        // Element i occupies bytes 4i to 4i+3, low byte first.
                        rtBytes[ i * 4 ] = (byte)( ai32[ i ] & 0xff );
                        rtBytes[ i * 4 + 1 ] = (byte)( ( ai32[ i ] >> 8 ) & 0xff );
                        rtBytes[ i * 4 + 2 ] = (byte)( ( ai32[ i ] >> 16 ) & 0xff );
                        rtBytes[ i * 4 + 3 ] = (byte)( ( ai32[ i ] >> 24 ) & 0xff );
                    }
                    break;
                case "String[]":
                    // Builds a length-prefixed sequence: for each string a 4-byte little-endian
                    // byte count followed by its UTF-8 bytes.
                    CByteArray abTemp = new CByteArray();
                    foreach ( String rstring in (String[])m_object )
                    {
                        byte[] rs;
                        // A null element is written like an empty string, with length 0 and no
                        // payload.
                        if ( rstring == null )
                            rs = new byte[0];
                        else
                            rs = Encoding.UTF8.GetBytes( rstring );

                        abTemp.add( (byte)( rs.Length & 0xff ) );
                        abTemp.add( (byte)( ( rs.Length >> 8 ) & 0xff ) );
                        abTemp.add( (byte)( ( rs.Length >> 16 ) & 0xff ) );
                        abTemp.add( (byte)( ( rs.Length >> 24 ) & 0xff ) );
                        abTemp.add( rs );
                    }
                    // getData trims the buffer to the bytes written, so the result has exactly
                    // getSize() bytes.
                    rtBytes = abTemp.getData();
                    break;
                default:
                    throw new Exception( "Unbekannter Type:" + m_object.GetType().Name );
            }
            return rtBytes;
        }
    }
}
