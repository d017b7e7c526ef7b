/*
 * Growable byte buffer: m_pData is the backing array and m_nSize counts the bytes in use, so
 * capacity and length differ. The add overloads append and reallocate through setCapacity when
 * room runs out. removeFirst shifts bytes forward and shrinks the buffer once it is mostly empty.
 * getData trims the array to the used length before handing it out. The instance is also its own
 * enumerator and walks only the first m_nSize bytes.
 */
using System;
using System.Collections;
using System.Diagnostics;

namespace IXRIRIO.allSbcModules
{
    public class CByteArray : IEnumerable, IEnumerator
    {
        /// <summary>
        /// Number of valid bytes; everything in m_pData from this index on is spare capacity.
        /// </summary>
        int m_nSize;
        byte[] m_pData;
        /// <summary>
        /// -1 means before the first element; MoveNext advances it before Current is read.
        /// </summary>
        int m_nEnumeratorPos = -1;

        public CByteArray()
        {
            m_pData = new byte[0];
        }
        public CByteArray( int a_nCapacity )
        {
            m_pData = new byte[ a_nCapacity ];
        }

        /// <summary>
        /// Indexing goes straight to the backing array, so an index between Length and the capacity
        /// does not throw and returns a spare byte.
        /// </summary>
        public byte getAt( int a_nIndex )
        {
            return m_pData[ a_nIndex ];
        }
        /// <summary>
        /// Drops the first a_nCount bytes by copying the rest to the start of the same array.
        /// </summary>
        public void removeFirst( int a_nCount )
        {
            if ( a_nCount > m_nSize )
            {
                throw new IndexOutOfRangeException(
                    "Count darf nicht größer als die Größe sein" );
            }
            Array.Copy( m_pData, a_nCount, m_pData, 0, m_nSize - a_nCount );
            m_nSize -= a_nCount;
            // Shrinks when used bytes plus 16 fall below a quarter of capacity, rounding the size
            // up to the next multiple of 16 (a full extra 16 when already a multiple). Example:
            // capacity 256 and size 10 after removal gives 26 < 64, so capacity becomes 10 + 6 =
            // 16.
            if ( m_nSize + 16 < m_pData.Length / 4 )
                setCapacity( m_nSize + ( 16 - m_nSize % 16 ), true );
        }
        public void setAt( int a_nIndex, byte a_nByte )
        {
            m_pData[ a_nIndex ] = a_nByte;
        }
        public byte this[ int a_nIndex ]
        {
            get
            {
                return m_pData[ a_nIndex ];
            }
            set
            {
                m_pData[ a_nIndex ] = value;
            }
        }
        public void add( byte a_nByte )
        {
            if ( m_nSize < m_pData.Length )
            {
                m_pData[ m_nSize ] = a_nByte;
                m_nSize++;
            }
            else
            {
                // Grows to 16 plus twice the current size, e.g. 0 -> 16 and 16 -> 48, so an array
                // from the default constructor still gets room.
                setCapacity( 16 + m_nSize * 2, true );

                m_pData[ m_nSize ] = a_nByte;
                m_nSize++;
            }
        }
        public int Length
        {
            get
            {
                return m_nSize;
            }
        }

        public void add( byte[] a_nBytes )
        {
            if ( m_nSize + a_nBytes.Length < m_pData.Length )
            {
                a_nBytes.CopyTo( m_pData, m_nSize );
                m_nSize += a_nBytes.Length;
            }
            else
            {
                // Room for the incoming bytes plus a doubling of the existing ones.
                setCapacity( 16 + a_nBytes.Length + m_nSize * 2, true );
                a_nBytes.CopyTo( m_pData, m_nSize );
                m_nSize += a_nBytes.Length;
            }
        }
        public void add( CByteArray a_ByteArray )
        {
            if ( m_nSize + a_ByteArray.Length < m_pData.Length )
            {
                // Reads the other instance's backing field directly; only its first Length bytes
                // are copied.
                Array.Copy( a_ByteArray.m_pData, 0, m_pData, m_nSize, a_ByteArray.Length );
                m_nSize += a_ByteArray.Length;
            }
            else
            {
                // Growth here adds the incoming length and 16 to the current size, without
                // doubling.
                setCapacity( 16 + a_ByteArray.Length + m_nSize, true );
                Array.Copy( a_ByteArray.m_pData, 0, m_pData, m_nSize, a_ByteArray.Length );
                m_nSize += a_ByteArray.Length;
            }
        }
        /// <summary>
        /// Reallocates to exactly Length bytes and returns the backing array itself, so the caller
        /// shares it with this instance until a later add reallocates.
        /// </summary>
        public byte[] getData()
        {
            setCapacity( m_nSize, true );
            return m_pData;
        }
        /// <summary>
        /// Replaces the buffer with 16 new zero bytes; old content is dropped, not cleared in
        /// place.
        /// </summary>
        public void clear()
        {
            setCapacity( 16, false );
            m_nSize = 0;
        }


        /// <summary>
        /// Content is discarded: the new buffer is all zeros and Length becomes a_nNewSize.
        /// </summary>
        public void setSize( int a_nNewSize )
        {
            setCapacity( a_nNewSize, false );
            m_nSize = a_nNewSize;
        }
        /// <summary>
        /// With a_bKeepContent the first m_nSize bytes go into a new array of a_nNewSize, so
        /// a_nNewSize must be at least m_nSize or Array.Copy throws. Without it the array is
        /// replaced and m_nSize is left for the caller to set.
        /// </summary>
        public void setCapacity( int a_nNewSize, bool a_bKeepContent )
        {
            if ( a_bKeepContent )
            {
                byte[] newArray = new byte[a_nNewSize];
                Array.Copy( m_pData, 0, newArray, 0, m_nSize );
                m_pData = newArray;
            }
            else
            {
                m_pData = new byte[ a_nNewSize ];
            }
        }

        [Conditional( "DEBUG" )]
        private void checkIndex( int a_nIndex )
        {
            if ( a_nIndex >= m_nSize )
            {
                throw new ArgumentOutOfRangeException( "a_nIndex", a_nIndex,
                  "Index war außerhalb des Wertebereichs." );
            }
        }
        [Conditional( "DEBUG" )]
        private void checkNewSize( int a_nNewSize )
        {
            if ( a_nNewSize < m_nSize )
            {
                throw new ArgumentOutOfRangeException( "a_nNewSize", a_nNewSize,
                      "Die neue Größe darf nicht kleiner als die bisherige sein." );
            }
        }

        // IEnumerable-Implementierung

        public IEnumerator GetEnumerator()
        {
            // Enumeration state lives in this instance, so every GetEnumerator call rewinds the
            // same position.
            Reset();
            return this;
        }

        // IEnumerator-Implementierung

        public void Reset()
        {
            m_nEnumeratorPos = -1;
        }

        public object Current
        {
            get { return m_pData[ m_nEnumeratorPos ]; }
        }

        public bool MoveNext()
        {
            m_nEnumeratorPos++;

            if ( m_nEnumeratorPos >= m_nSize )
                return false;
            else
                return true;
        }

    }
}
