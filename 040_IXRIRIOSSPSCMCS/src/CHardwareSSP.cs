/*
 * Defines the transport layer that the SSP command path runs over: an abstract base that keeps the
 * owning CSerialSSP, whose settings a transport reads, and a TCP implementation that talks to an
 * emulator on the local machine. The emulator writes each frame as a 4-byte length prefix followed
 * by the payload. It reads whole length-prefixed frames into a byte queue and hands out exactly
 * the count asked for, so any leftover bytes go to the next call. openConnectionInternal must run
 * first, because setTimeout, sendData and receiveData use the client, stream and reader it
 * creates.
 */
namespace IXRIRIO.SSPSCM_CS
{
	internal abstract class CHardwareSSP
	{
		protected CSerialSSP m_serialSSP;
		internal abstract void openConnectionInternal();
		internal abstract void closeConnectionInternal();
		internal abstract void setTimeout(uint a_nTimeout);
		internal abstract bool clearCommunication();
		internal abstract bool sendData(byte[] a_nData);
		internal abstract bool receiveData(byte[] a_nArray, uint a_nCount);
		internal CHardwareSSP(CSerialSSP a_SerialSSP)
		{
			m_serialSSP=a_SerialSSP;
		}
	}

	internal class CEmulatorSSP : CHardwareSSP
	{
		private System.Net.Sockets.TcpClient m_tcpClient;
		private System.Net.Sockets.NetworkStream m_tcpStream;
		private System.IO.BinaryReader m_binaryReader;
		private System.Collections.Generic.Queue<byte> m_receiveQueue=new System.Collections.Generic.Queue<byte>(256);

		internal CEmulatorSSP(CSerialSSP a_SerialSSP) : base(a_SerialSSP)
		{}

		internal override void openConnectionInternal()
		{
			if(m_tcpClient!=null)
			{
				closeConnectionInternal();
			}
			m_tcpClient=new System.Net.Sockets.TcpClient();
			try
			{
				// The device number follows the 8-character prefix, so "EMULATOR3" gives 3 and
				// port 54333.
				int nDevice=int.Parse(m_serialSSP.connection.Substring(8));
				//port is 54330 plus the device number
				m_tcpClient.Connect(System.Net.IPAddress.Loopback, 54330+nDevice);
				m_tcpStream=m_tcpClient.GetStream();
				m_binaryReader=new System.IO.BinaryReader(m_tcpStream);
			}
			catch(System.Net.Sockets.SocketException)
			{
				// On a failed connect the client is dropped, so a later closeConnectionInternal
				// sees no connection and does nothing.
				m_tcpClient.Close();
				m_tcpClient=null;
				throw new IXRIRIO.CommunicationUtils.Exceptions.CUnableToOpenComException(this);
			}
		}
		internal override void closeConnectionInternal()
		{
			if(m_tcpClient!=null)
			{
				if(m_tcpClient.Connected)
				{
					m_tcpClient.Close();
				}
				m_tcpClient=null;
				m_binaryReader.Close();
				m_binaryReader=null;
				m_tcpStream=null;
				m_receiveQueue.Clear();
			}
		}
		internal override void setTimeout(uint a_nTimeout)
		{
			m_tcpClient.ReceiveTimeout=(int)a_nTimeout;
			m_tcpClient.SendTimeout=(int)a_nTimeout;
		}
		internal override bool clearCommunication()
		{
			// This only discards bytes already queued here; data still waiting in the socket is
			// read by the next receive.
			m_receiveQueue.Clear();
			return true;
		}
		internal override bool sendData(byte[] a_nData)
		{
			// The prefix is the 4-byte Int32 from BitConverter, in machine byte order.
			m_tcpStream.Write(System.BitConverter.GetBytes(a_nData.Length), 0, 4);
			m_tcpStream.Write(a_nData, 0, a_nData.Length);
			return true;
		}
		
		internal override bool receiveData(byte[] a_nArray, uint a_nCount)
		{
			// A socket timeout or a short frame ends in false, because EndOfStreamException is an
			// IOException. Bytes already queued stay for the next call.
			try
			{
				//read until queue contains enough data
				while(a_nCount > m_receiveQueue.Count)
				{
					readIntoQueue();
				}

				//copy from queue
				for(int i=0; i<a_nCount; ++i)
				{
					a_nArray[i]=m_receiveQueue.Dequeue();
				}
			}
			catch(System.IO.IOException)
			{
				return false;
			}
			return true;
		}

		private void readIntoQueue()
		{
			int nDataSize=m_binaryReader.ReadInt32();
			byte[] nData=m_binaryReader.ReadBytes(nDataSize);
			if(nData.Length<nDataSize)
				throw new System.IO.EndOfStreamException();
			for(int i=0; i<nDataSize; ++i)
			{
				m_receiveQueue.Enqueue(nData[i]);
			}
		}
	}
}
