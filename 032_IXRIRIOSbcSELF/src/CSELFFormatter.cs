/*
 * Converts protocol frames into acknowledgements, a packet kind and a list of data nodes, and back
 * again. read fills the inherited ack, streamType and data members from a byte frame, and write
 * builds a frame from the same members, so the text format of streamType is the contract between
 * the two methods. A frame starts with a count-prefixed list of acknowledgements, followed by one
 * code byte. Codes 250–255 mark control packets (open, open and close acknowledgements, close,
 * ping, pong). Any other value is the stream index of a data packet, whose nodes follow as
 * length-prefixed CSELFDataNode records.
 */
using System;
using IXRIRIO.allSbcModules;

namespace IXRIRIO.SbcSELF
{
	public class CSELFFormatter : CFormatter
	{
		/// <summary>
		/// Control codes sit at the top of the byte range; read treats every other code byte as a
		/// data stream index.
		/// </summary>
		private const byte      CLOSE_ACK       = 250;
		private const byte      OPEN_ACK        = 251;
		private const byte      CLOSE           = 252;
		private const byte      PING            = 253;
		private const byte      PONG            = 254;
		private const byte      OPEN            = 255;

        /// <summary>
        /// Deserialisierung
        /// </summary>
        /// <param name="a_Frame">byte array mit Daten</param>
        public override void read(byte[] a_Frame)
        {
            // Lese Quittungen
            int index = 0;
            // The first byte is the acknowledgement count (0–255). Each entry is a stream byte
            // plus a 16-bit little-endian unsent count, so entry i starts at offset 1 + 3*i.
            ack = new CAck[a_Frame[index++]];
            for (int i = 0; i < ack.Length; ++i)
            {
                byte stream = a_Frame[index++];
                int unsendCount = a_Frame[index++];
                unsendCount += (a_Frame[index++] <<8);
                ack[i] = new CAck((int)stream, unsendCount);
            }

            // Lese Typ
            byte typeCode = a_Frame[index++];
            // data is replaced on every read, so nodes from an earlier frame never carry over;
            // control packets leave it empty.
            data = new CDataNodeCollection(); // Datenfelder leeren
            switch (typeCode)
            {
                case OPEN:
                    {
                        byte stream = a_Frame[index++];
                        byte slave = a_Frame[index++];
                        // ackTimeOut and ackPacketsToDrop are each 32-bit little-endian values.
                        int ackTimeOut = a_Frame[index++];
                        ackTimeOut += (a_Frame[index++] <<8);
                        ackTimeOut += (a_Frame[index++] <<16);
                        ackTimeOut += (a_Frame[index++] <<24);

                        int ackPacketsToDrop = a_Frame[index++];
                        ackPacketsToDrop += (a_Frame[index++] <<8);
                        ackPacketsToDrop += (a_Frame[index++] <<16);
                        ackPacketsToDrop += (a_Frame[index++] <<24);

                        // The open details are packed into one string: stream 2, slave 1, timeout
                        // 1000 and drop 5 give "Open;2;True;1000;5", which write splits on ';' to
                        // rebuild the bytes.
                        streamType = "Open;" + stream + ";";
                        if (slave>0)
                            streamType += "True";
                        else
                            streamType += "False";
                        streamType += ";"+ackTimeOut+";"+ackPacketsToDrop;
                        break;
                    }
                case OPEN_ACK:
                    {
                        byte stream = a_Frame[index++];
                        // There is no separator: stream 3 gives "OpenAck3", and write parses the
                        // number back from offset 7.
                        streamType = "OpenAck" + stream;
                        break;
                    }
                case CLOSE_ACK:
                    {
                        byte stream = a_Frame[index++];
                        streamType = "CloseAck" + stream;
                        break;
                    }
                case CLOSE:
                    {
                        byte stream = a_Frame[index++];
                        streamType = "Close" + stream;
                        break;
                    }
                case PING:
                    {
                        streamType = "Ping";
                        break;
                    }
                case PONG:
                    {
                        streamType = "Pong";
                        break;
                    }
                default:
                    {
                        // The raw code byte is stored as decimal text, for example "12", and write
                        // turns it back into a byte with byte.Parse.
                        streamType = typeCode.ToString(); // Data-Pakete benutzen diesen Wert für ihren Stream


                        // Datenpaket extrahieren
                        int m_nSize;
                        byte[] m_bData;
                        CSELFDataNode node;
                        // The remaining bytes are a sequence of records, each a 4-byte
                        // little-endian length followed by that many bytes of one encoded node; an
                        // empty remainder leaves data empty.
                        while (index < a_Frame.Length)
                        {
                            // Dateninhalt laden
                            m_nSize = a_Frame[index++];
                            m_nSize += (a_Frame[index++] << 8);
                            m_nSize += (a_Frame[index++] << 16);
                            m_nSize += (a_Frame[index++] << 24);

                            // Länge gegen die verbleibenden Framedaten prüfen
                            if (m_nSize < 0 || m_nSize > a_Frame.Length - index)
                                throw (new Exception("Ungültige Datenlänge!"));

                            // Daten in byte[] schreiben
                            m_bData = new byte[m_nSize];
                            // Copying out exactly m_nSize bytes matters because
                            // CSELFDataNode.decode reads string and array values up to the end of
                            // its input.
                            Array.Copy(a_Frame, index, m_bData, 0, m_nSize);

                            // Daten dekodieren
                            node = new CSELFDataNode();
                            // decode takes the value type from the record's own tag byte.
                            node.decode(m_bData, null);

                            // Daten speichern
                            data.Add(node);

                            // Zu den nächsten Daten springen
                            index += m_nSize;
                        }
                        break;
                    }
            }
		}

        /// <summary>
        /// Mirrors read: acknowledgements first, then the code byte chosen from the text of
        /// streamType, then any payload.
        /// </summary>
        public override byte[] write()
        {
            CByteArray paket = new CByteArray();

            // Schreibe alle Quittungen

            paket.add((byte)base.ack.Length);
            foreach (CAck ack in base.ack)
            {
                paket.add((byte) ack.stream);
                // Only the low 16 bits of unsendCount are written, low byte first, matching the
                // two bytes read expects; for example, 300 becomes 0x2C, 0x01.
                paket.add((byte) (ack.unsendCount&0xFF));
                paket.add((byte) ((ack.unsendCount>>8)&0xFF));
            }

			// OpenAck and CloseAck are tested inside the Open and Close branches because they
			// start with the same prefixes; testing only the outer prefix would write an
			// acknowledgement as an open or close packet.
			if (streamType.StartsWith("Open"))
			{
				if (streamType.StartsWith("OpenAck"))
				{
					paket.add(OPEN_ACK);
					// Substring(7) skips "OpenAck"; Substring(8) and Substring(5) below skip
					// "CloseAck" and "Close".
					paket.add(byte.Parse(streamType.Substring(7)));
				}
				else
				{
					paket.add(OPEN);
                    char[] heading = new char[] { ';' };
					string[] header = streamType.Split(heading);
					// header[1] is the stream, header[2] the slave flag, and header[3] and
					// header[4] the two 32-bit values, written little-endian, so a timeout of 1000
					// becomes E8 03 00 00.
					paket.add(byte.Parse(header[1]));
					if (header[2] == "True")
						paket.add((byte)1);
					else
						paket.add((byte)0);
					int ackTimeOut = int.Parse(header[3]);
					paket.add((byte) (ackTimeOut&0xFF));
					paket.add((byte) ((ackTimeOut>>8)&0xFF));
					paket.add((byte) ((ackTimeOut>>16)&0xFF));
					paket.add((byte) ((ackTimeOut>>24)&0xFF));
					int ackPacketsToDrop = int.Parse(header[4]);
					paket.add((byte) (ackPacketsToDrop&0xFF));
					paket.add((byte) ((ackPacketsToDrop>>8)&0xFF));
					paket.add((byte) ((ackPacketsToDrop>>16)&0xFF));
					paket.add((byte) ((ackPacketsToDrop>>24)&0xFF));
				}
			}
			else if (streamType.StartsWith("Close"))
			{
				if (streamType.StartsWith("CloseAck"))
				{
					paket.add(CLOSE_ACK);
					paket.add(byte.Parse(streamType.Substring(8)));
				}
				else
				{
					paket.add(CLOSE);
					paket.add(byte.Parse(streamType.Substring(5)));
				}
			}
			else if (streamType.StartsWith("P"))
			{
                // Any other text starting with "P", not only "Pong", is written as PONG.
                if (streamType == "Ping")
                    paket.add(PING);
                else
                    paket.add(PONG);
			}
			else
			{
				// byte.Parse limits data stream indexes to 0–255 and throws for text that is not a
				// number, such as an unrecognised packet name.
				byte stream = byte.Parse(streamType);
				paket.add(stream); // Streamindex; max 256 Streams

                // Daten an Frame anhängen
                foreach (CSELFDataNode dataNode in data)
                {
                    // Each node is written as a 4-byte little-endian length followed by its
                    // encoded bytes, the layout that read's loop expects; an element of data that
                    // is not a CSELFDataNode fails the foreach cast.
                    byte[] pds = (byte[])dataNode.encode();
                    paket.add((byte)(pds.Length & 0xFF));
                    paket.add((byte)((pds.Length >> 8) & 0xFF));
                    paket.add((byte)((pds.Length >> 16) & 0xFF));
                    paket.add((byte)((pds.Length >> 24) & 0xFF));
                    paket.add(pds);
                }
			}
            return paket.getData();
        }

        /// <summary>
        /// erzeugen eines neuen Datenknotens
        /// </summary>
        public override CDataNode createNode()
        {
            // Returns an empty node of the type whose encode and decode layout matches the records
            // that read and write handle.
            return new CSELFDataNode();
        }
	};
}
