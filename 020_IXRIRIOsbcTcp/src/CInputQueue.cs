// ==============================================================
// Eingangsqueue
// ==============================================================
using System;
using System.Collections.Generic;

namespace IXRIRIO.sbcTcp
{
    /// <summary>
    /// Dies ist eine technische Queue-Implementierung zum Abspeichern der Zeichen.
    /// Der Vorteil bei dieser .NET-Queue ist, dass man einzelne Bytes auslesen, als auch
    /// den aktuellen Füllstand bekommen kann.
    /// </summary>
    public class CInputQueue
    {
        private int m_nSize;
        private int m_nOffset;
        private byte[] m_buffer = new byte[64];

        /// <summary>
        /// Constructor, initialisiert nur das Byte-Array.
        /// </summary>
        public CInputQueue()
        {
            m_nSize = 0;
            m_nOffset = 16;
        }

        /// <summary>
        /// Property nAnzahl, liefert die aktuelle Anzahl an Bytes.
        /// </summary>
        public int count //nAnzahl
        {
            get 
            { 
                return m_nSize; 
            }
        }

        /// <summary>
        /// Speichert das aktuelle Zeichen auf den Stapel.
        /// </summary>
        /// <param name="a_Value">zu speicherndes Zeichen</param>
        public void enqueue(byte a_Value)
        {
            m_buffer[m_nOffset + m_nSize] = a_Value;
            m_nSize++;
            doubleCapacity();
        }

        /// <summary>
        /// Speichert das aktuelle Zeichen am Stapelende ab (Array in Richtung Anfang fortführen).
        /// </summary>
        /// <param name="a_Value">zu speicherndes Zeichen</param>
        public void enqueueAtExit(byte a_Value)
        {
            incOffset();

            m_nOffset--;
            m_nSize++;
            m_buffer[m_nOffset] = a_Value;

            doubleCapacity();
        }

        /// <summary>
        /// Entnimmt das Zeichen der Zeichenkette.
        /// </summary>
        /// <returns>entnommenes Zeichen</returns>
        public byte dequeue()
        {
            byte bci = m_buffer[m_nOffset];
            m_nOffset++;
            m_nSize--;
            reduceOffset();

            return bci;
        }

        private void doubleCapacity()
        {
            if (m_nOffset + m_nSize > m_buffer.Length - 16)
            {
                byte[] buffer = new byte[m_buffer.Length * 2];
                m_buffer.CopyTo(buffer, 0);
                m_buffer = buffer;
            }
        }

        private void reduceOffset()
        {
            if (m_nOffset >= 5000)
            {
                int i;
                int nNewOffset = m_nOffset - 4096;
                for (i = 0; i < m_nSize; i++)
                {
                    m_buffer[nNewOffset + i] = m_buffer[m_nOffset + i];
                }
                m_nOffset = nNewOffset;
            }
        }
        
        private void incOffset()
        {
            if (m_nOffset < 16)
            {
                int i;
                int newOffset = m_nOffset + 16;
                for (i = m_nSize - 1; i >= 0; i--)
                {
                    m_buffer[newOffset + i] = m_buffer[m_nOffset + i];
                }
                m_nOffset = newOffset;
            }
        }
    }
}
