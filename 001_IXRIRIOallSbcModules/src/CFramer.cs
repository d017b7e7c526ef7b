using System;
using System.Text;
using System.Threading;
using System.IO;
using IXRIRIO.PureBaseTools;
using IXRIRIO.BaseInterfaces;
using IXRIRIO.CommunicationUtils.Exceptions;

namespace IXRIRIO.allSbcModules
{
	/**
	 * <summary>IXRIRIO Base Class for Communication.
	 * This class should be derived for each communication format (e.g. xml or csv).</summary>
	 */
	public abstract class CFramer : IfSbc
	{
		/// <summary>
		/// must be >= 2, else AckManager doesn't work with 0 size ack buffer;
		/// adjust it to your needs to avoid unnecessary memory consumption;
		/// </summary>
		public const Int32 MAX_STREAMS = 3;
		private CFormatter m_WriteFormatter;
		private CFormatter m_ReadFormatter;
		private CQoSManager m_QoSManager;
		private CAckManager m_AckManager;
		protected  System.Threading.ReaderWriterLock m_ixririoConnectionSync = new System.Threading.ReaderWriterLock();
		protected IfSc m_ixririoConnection;
		private CPingThread m_PingThread = new CPingThread();
		private CInputBuffer[] m_InputBuffer = new CInputBuffer[MAX_STREAMS];
		private CFramerReadThread m_ReadThread = null;
		private CDataNodeCollection[] m_WriteData = new CDataNodeCollection[MAX_STREAMS];
		private bool m_bKeepAlivePing = false;
		private Int32 m_nTimeout = 10000;
		private String[] m_strSharedSecret = new String[MAX_STREAMS];
		private System.Security.Cryptography.MD5 m_md5Hash = System.Security.Cryptography.MD5.Create();
		private CFramer m_OtherRoutingFramer = null;

		[FlagsAttribute]
		internal enum TStatus
		{
			/// <summary>stream closed</summary>
			closed = 0x00,
			/// <summary>stream open</summary>
			open = 0x01,
			/// <summary>received open ack</summary>
			ack = 0x02,
			/// <summary>bitwise or from open and ack</summary>
			openack = 0x03
		};

		private volatile TStatus[] m_Stati = new TStatus[MAX_STREAMS];
		private volatile Boolean[] m_bServerWaitingOpen = new Boolean[MAX_STREAMS];
		private CFrameRouterThread[] m_RouterThread = new CFrameRouterThread[MAX_STREAMS];

		/// <summary>
		/// use this constructor
		/// </summary>
		/// <param name="a_Formatter">an object from the same type that will be used during communication(e.g. <see cref="IXRIRIO.XML.CXMLFormatter" />)</param>
		/// <param name="a_IfSc">Interface to connection like and online or a file connection</param>
		/// <param name="a_strConnectionName">used for debugging purpose to distinguish multiple connections (e.g. client or server)</param>
		public CFramer(CFormatter a_Formatter, IfSc a_IfSc, string a_strConnectionName)
		{
			m_WriteFormatter = (CFormatter)Activator.CreateInstance(a_Formatter.GetType());
			m_ReadFormatter = (CFormatter)Activator.CreateInstance(a_Formatter.GetType());
			m_AckManager = new CAckManager(this);
			m_QoSManager = new CQoSManager();
			m_ixririoConnection = a_IfSc;

			m_PingThread.ifsbc = this;
			for (Int32 i = 0; i < MAX_STREAMS; ++i)
			{
				m_Stati[i] = TStatus.closed;
				m_bServerWaitingOpen[i] = false;
				m_WriteData[i] = new CDataNodeCollection();
				m_InputBuffer[i] = new CInputBuffer(m_AckManager, i);
				m_RouterThread[i] = null;
				m_strSharedSecret[i] = "";
			}
			m_ReadThread = new CFramerReadThread(this, a_strConnectionName);
			m_ReadThread.startThread();
			m_AckManager.startAckThread();
			m_QoSManager.startQoSThread();

			m_md5Hash.Initialize();
		}

		/// <summary>the protocol number of this framer implementation</summary>
		public abstract Int32 getProtocolNumber();

		/// <summary>timeout in milliseconds used while waiting for acks</summary>
		public Int32 timeout
		{
			get { return m_nTimeout; }
			set { m_nTimeout = value; }
		}

		internal CAckManager ackManager
		{
			get { return m_AckManager; }
		}

		internal CInputBuffer[] inputBuffer
		{
			get { return m_InputBuffer; }
		}

		internal TStatus[] stati
		{
			get { return m_Stati; }
		}

		/// <summary>
		/// interface to the write formatter to set the outgoing file format.
		/// </summary>
		/// <returns>write formatter object</returns>
		public CFormatter writeFormatter
		{
			get { return m_WriteFormatter; }
		}
		/// <summary>
		/// interface to the read formatter to get the incoming file format.
		/// </summary>
		/// <returns>read formatter object</returns>
		public CFormatter readFormatter
		{
			get { return m_ReadFormatter; }
		}

		/// <summary>the shared secret of a stream</summary>
		internal String getSharedSecrect(Int32 a_nStream)
		{
			return m_strSharedSecret[a_nStream];
		}

		/// <summary>sets the shared secret of a stream</summary>
		/// <param name="a_nStream">destination stream</param>
		/// <param name="a_strSharedSecret">hash for this stream</param>
		public void setSharedSecrect(Int32 a_nStream, String a_strSharedSecret)
		{
			m_strSharedSecret[a_nStream] = a_strSharedSecret;
		}

		/// <summary>
		/// Performs all that must be done when opening a stream
		/// other than sending the "I want to open a stream" message
		/// </summary>
		internal void prepareOpenStream(Int32 a_nStream, Boolean a_bSendAck, Int32 a_nAckBufferSize, Int32 a_nPriority)
		{
			if ((m_Stati[a_nStream] & TStatus.open) == TStatus.open)
			{
				throw new CStreamAlreadyOpenException(this);
			}

			m_AckManager.openStream(a_nStream);
			m_AckManager.setSendAck(a_nStream, a_bSendAck);
			m_AckManager.setAckBufferSize(a_nStream, a_nAckBufferSize);
			m_QoSManager.openStream(a_nStream, a_nPriority);

			lock (m_Stati)
			{
				m_Stati[a_nStream] |= TStatus.open;
			}
		}

		/**
		 * gebe der Gegenseite Bescheid dass der Stream eit bestimmtem Ack geöffnet werden soll
		 * warte auf Ack über den geöffneten stream;
		 * Achtung streamType darf nicht namensgleich sein
		 * */
		/// <summary>
		/// opens a stream with given priority and ack settings
		/// </summary>
		/// <param name="a_nStream">destination stream</param>
		/// <param name="a_bSendAck">tells whether an Ack should be sent or not</param>
		/// <param name="a_nAckBufferSize">defines the size of the ack buffer; the higher the better</param>
		/// <param name="a_nPriority">the higher this value the more data can be sent over the line in a given period of time</param>
		public void openStream(Int32 a_nStream, Boolean a_bSendAck, Int32 a_nAckBufferSize, Int32 a_nPriority)
		{
			prepareOpenStream(a_nStream, a_bSendAck, a_nAckBufferSize, a_nPriority);

			if (isServer)
			{
				DateTime start = DateTime.Now;
				while (m_Stati[a_nStream] != TStatus.openack)
				{
					System.Threading.Thread.Sleep(20);
					TimeSpan diff = DateTime.Now - start;
					if (diff.TotalMilliseconds > 2 * timeout)
					{
						throw new CConnectionLostException(this);
					}
				}
			}
			else
			{
				lock (m_WriteFormatter)
				{
					m_WriteFormatter.ack = new CAck[0];
					m_WriteFormatter.data = new CDataNodeCollection();
					m_WriteFormatter.streamType = "Open;" + a_nStream + ";" + a_bSendAck.ToString() + ";" + a_nAckBufferSize + ";" + a_nPriority;
					sendFrame();
					System.Diagnostics.Trace.WriteLine("Open gesendet :" + a_nStream + " IsServer:" + this.isServer);
				}
				DateTime start = DateTime.Now;
				while (m_Stati[a_nStream] != TStatus.openack)
				{
					System.Threading.Thread.Sleep(20);
					TimeSpan diff = DateTime.Now - start;
					if (diff.TotalMilliseconds > 2 * timeout)
					{
						closeAll();
						throw new CConnectionLostException(this);
					}
				}
			}
		}

		/// <summary>
		/// acknowledges an openStream with a given stream number
		/// </summary>
		/// <param name="a_nStream">connection stream of the open stream that should be acked</param>
		internal void sendOpenAck(Int32 a_nStream)
		{
			lock (m_WriteFormatter)
			{
				m_WriteFormatter.ack = new CAck[0];
				m_WriteFormatter.data = new CDataNodeCollection();
				m_WriteFormatter.streamType = "OpenAck" + a_nStream;
				sendFrame();
				System.Diagnostics.Trace.WriteLine("OpenAck gesendet :" + a_nStream + " IsServer:" + this.isServer);
			}
		}

		/// <summary>
		/// call it after openAck was received for given stream
		/// </summary>
		internal void openAckReceived(Int32 a_nStream)
		{
			if (m_OtherRoutingFramer != null)
			{
				m_OtherRoutingFramer.sendOpenAck(a_nStream);
			}
		}

		internal void openReceived(Int32 a_nStream, Boolean a_bSendAck, Int32 a_nAckBufferSize, Int32 a_nPriority)
		{
			if (m_OtherRoutingFramer != null)
			{
				//e.g. we are the ixririo server and the bin client has requested to open a stream
				if (m_OtherRoutingFramer.isServer)
				{
					//this might be called before we receive the servers ack during its openStream command
					m_bServerWaitingOpen[a_nStream] = true;
					//prepareOpen only because the server must be able 
					//to receive data immediately after our openAck, 
					//and we must not send any data to the server before he has received that ack 
					//(in theory the client might have a much faster connection and easily send us data
					//before we even got that ack)
					m_OtherRoutingFramer.prepareOpenStream(a_nStream, a_bSendAck, a_nAckBufferSize, a_nPriority);
					Object[] start_params = new Object[2] { null, a_nStream };
					Timer timer = new Timer(new System.Threading.TimerCallback(openAckWaiterThread), start_params, -1, -1);
					start_params[0] = timer;
					timer.Change(0, -1);
				}
				else
				{
					prepareOpenStream(a_nStream, a_bSendAck, a_nAckBufferSize, a_nPriority);
					m_OtherRoutingFramer.openStream(a_nStream, a_bSendAck, a_nAckBufferSize, a_nPriority);
				}
			}
			else
			{
				sendOpenAck(a_nStream);
			}
		}

		/// <summary>
		/// waits for this stream on the other routing framer and then sends the openAck
		/// </summary>
		private void openAckWaiterThread(Object a_o)
		{
			Object[] start_params = (Object[])a_o;
			Int32 a_nStream = (Int32)start_params[1];
			Timer timer = (Timer)start_params[0];
			try
			{
				DateTime start = DateTime.Now;
				while (!m_OtherRoutingFramer.m_bServerWaitingOpen[a_nStream])
				{
					Thread.Sleep(20);
					if ((DateTime.Now - start).TotalMilliseconds > timeout * 2)
					{
						m_OtherRoutingFramer.closeAll();
						closeAll();
						throw new CConnectionLostException(this);
					}
				}
				m_OtherRoutingFramer.m_bServerWaitingOpen[a_nStream] = false;
				m_OtherRoutingFramer.sendOpenAck(a_nStream);
			}
			catch (CConnectionLostException)
			{
				// both framers are closed already; on the timer's pool thread nobody else would catch it
			}
			finally
			{
				timer.Dispose();
			}
		}

		/// <summary>
		/// Performs all that must be done when closing a stream
		/// other than sending the "I want to close a stream" message
		/// </summary>
		internal void afterCloseStream(Int32 a_nStream)
		{
			m_WriteData[a_nStream].Clear();
			m_InputBuffer[a_nStream].clear();

			m_AckManager.closeStream(a_nStream);
			m_QoSManager.closeStream(a_nStream);
		}

		/// <summary>
		/// acks a close message for a stream
		/// </summary>
		/// <param name="a_nStream"> stream to be closed</param>	
		private void sendCloseAck(Int32 a_nStream)
		{
			lock (m_WriteFormatter)
			{
				m_WriteFormatter.ack = new CAck[0];
				m_WriteFormatter.data = new CDataNodeCollection();
				m_WriteFormatter.streamType = "CloseAck" + a_nStream;
				sendFrame();
			}
		}

		/// <summary>
		/// Call it when a close message was received.
		/// </summary>
		/// <param name="a_nStream">stream destination</param>
		internal void closeReceived(Int32 a_nStream)
		{
			if (m_OtherRoutingFramer != null)
			{
				//e.g. we are the ixririo server and the bin client has requested to close a stream
				if (m_OtherRoutingFramer.isServer)
				{
					m_OtherRoutingFramer.sendCloseAck(a_nStream);
					m_OtherRoutingFramer.afterCloseStream(a_nStream);
				}
				else
				{
					m_OtherRoutingFramer.closeStream(a_nStream);
					afterCloseStream(a_nStream);
				}
			}
			else
			{
				sendCloseAck(a_nStream);
			}
		}

		/// <summary>
		/// Call it when a closeAck was received.
		/// It has to be routed to the other framer.
		/// </summary>
		/// <param name="a_nStream">the stream that has become closed</param>
		internal void closeAckReceived(Int32 a_nStream)
		{
			if (m_OtherRoutingFramer != null)
			{
				m_OtherRoutingFramer.sendCloseAck(a_nStream);
			}
		}

		/// <summary> closes the stream </summary>
		/// <param name="a_nStream">stream which should be closed</param>
		public void closeStream(Int32 a_nStream)
		{
			if (isServer)
			{
				DateTime start = DateTime.Now;
				while (m_Stati[a_nStream] != 0)
				{
					System.Threading.Thread.Sleep(20);
					TimeSpan diff = DateTime.Now - start;
					if (diff.TotalMilliseconds > timeout)
					{
						throw new CConnectionLostException(this);
					}
				}

				afterCloseStream(a_nStream);
			}
			else
			{
				lock (m_WriteFormatter)
				{
					m_WriteFormatter.ack = new CAck[0];
					m_WriteFormatter.data = new CDataNodeCollection();
					m_WriteFormatter.streamType = "Close" + a_nStream;
					try
					{
						sendFrame();
					}
					catch { }
				}
				DateTime start = DateTime.Now;
				while (m_Stati[a_nStream] != 0)
				{
					System.Threading.Thread.Sleep(20);
					TimeSpan diff = DateTime.Now - start;
					if (diff.TotalMilliseconds > timeout)
					{
						throw new CConnectionLostException(this);
					}
				}

				afterCloseStream(a_nStream);
			}
		}

		internal void closeAllAsync()
		{
			Thread t = new Thread(this.closeAll);
			t.Start();
		}

		/// <summary> closes all streams </summary>
		/// <remarks> should be called at the end of your communication </remarks>
		public virtual void closeAll()
		{
			lock (this)
			{
				m_AckManager.stopAckThread();
				m_QoSManager.stopQoSThread();

				m_PingThread.stopThread();
				m_ReadThread.stopThread();
				m_PingThread.waitForTerminate();
				m_ReadThread.waitForTerminate();

				m_ixririoConnectionSync.AcquireReaderLock(-1);
				try
				{
					m_ixririoConnection.close();
				}
				finally
				{
					m_ixririoConnectionSync.ReleaseReaderLock();
				}
				//memory leak otherwise - deleted objects in the queue aren't deleted
				for (Int32 i = 0; i < MAX_STREAMS; ++i)
				{
					m_Stati[i] = TStatus.closed;
					m_bServerWaitingOpen[i] = false;
					m_WriteData[i] = new CDataNodeCollection();
					m_InputBuffer[i] = new CInputBuffer(m_AckManager, i);
					m_strSharedSecret[i] = "";
					if (m_RouterThread[i] != null)
					{
						m_RouterThread[i].stopThread();
						m_RouterThread[i].waitForTerminate();
						m_RouterThread[i] = null;
					}
				}
			}
		}

		abstract public void sendFrame();
		abstract public Boolean readNextFrame();
		/// <summary> is the connection still alive ? </summary>
		virtual public bool isConnected
		{
			get
			{
				m_ixririoConnectionSync.AcquireReaderLock(-1);
				try
				{
					return m_ixririoConnection.isConnected;
				}
				finally
				{
					m_ixririoConnectionSync.ReleaseReaderLock();
				}
			}
		}
		/// <summary> returns true if the operating system sockets are works that way </summary>
		public bool isServer
		{
			get
			{
				m_ixririoConnectionSync.AcquireReaderLock(-1);
				try
				{
					return m_ixririoConnection.isServer;
				}
				finally
				{
					m_ixririoConnectionSync.ReleaseReaderLock();
				}
			}
		}
		/// <summary> toggles the pings sent to keep the connection alive. </summary>
		/// <remarks> disable it if you implement your own idle ping during a time
		/// when you don't have anything better to send than pings</remarks>
		public Boolean keepAlivePing
		{
			get { lock (this) { return m_bKeepAlivePing; } }
			set
			{
				lock (this)
				{
					if (value == true)
					{
						if (m_ReadThread.isRunning && !m_PingThread.isRunning)
						{
							m_PingThread.startThread();
						}
					}
					else
					{
						if (m_PingThread.isRunning)
						{
							m_PingThread.stopThread();
							m_PingThread.waitForTerminate();
						}
					}
					m_bKeepAlivePing = value;
				}
			}
		}

		internal CPingThread pingThread
		{
			get { return m_PingThread; }
		}

		// write the node to the buffer
		/// <summary>write a byte to the stream with a name</summary>
		/// <param name="a_nStream">destination stream</param>
		/// <param name="a_nByte">value</param>
		/// <param name="a_strDesc">which identifies the value</param>
		public void writeBYTEToOutputBuffer(Int32 a_nStream, Byte a_nByte, String a_strDesc)
		{
			lock (m_WriteData[a_nStream])
			{
				CDataNode cur = m_WriteFormatter.createNode();
				cur.name = a_strDesc;
				cur.objectByte = a_nByte;
				m_WriteData[a_nStream].Add(cur);
			}
		}
		/// <summary>write an int16 to the stream with a name</summary>
		/// <param name="a_nStream">destination stream</param>
		/// <param name="a_nInt16">value</param>
		/// <param name="a_strDesc">which identifies the value</param>
		public void writeInt16ToOutputBuffer(Int32 a_nStream, Int16 a_nInt16, String a_strDesc)
		{
			lock (m_WriteData[a_nStream])
			{
				CDataNode cur = m_WriteFormatter.createNode();
				cur.name = a_strDesc;
				cur.objectInt16 = a_nInt16;
				m_WriteData[a_nStream].Add(cur);
			}
		}
		/// <summary>write an int32 to the stream with a name</summary>
		/// <param name="a_nStream">destination stream</param>
		/// <param name="a_nInt32">value</param>
		/// <param name="a_strDesc">which identifies the value</param>
		public void writeInt32ToOutputBuffer(Int32 a_nStream, Int32 a_nInt32, String a_strDesc)
		{
			lock (m_WriteData[a_nStream])
			{
				CDataNode cur = m_WriteFormatter.createNode();
				cur.name = a_strDesc;
				cur.objectInt32 = a_nInt32;
				m_WriteData[a_nStream].Add(cur);
			}
		}
		/// <summary>write a string to the stream with a name</summary>
		/// <param name="a_nStream">destination stream</param>
		/// <param name="a_strString">value</param>
		/// <param name="a_strDesc">which identifies the value</param>
		public void writeStringToOutputBuffer(Int32 a_nStream, String a_strString, String a_strDesc)
		{
			lock (m_WriteData[a_nStream])
			{
				CDataNode cur = m_WriteFormatter.createNode();
				cur.name = a_strDesc;
				cur.objectString = a_strString;
				m_WriteData[a_nStream].Add(cur);
			}
		}
		/// <summary>write bytes to the stream with a name</summary>
		/// <param name="a_nStream">destination stream</param>
		/// <param name="a_nBytes">value</param>
		/// <param name="a_strDesc">which identifies the value</param>
		public void writeBYTEArrayToOutputBuffer(Int32 a_nStream, Byte[] a_nBytes, String a_strDesc)
		{
			if (a_nBytes == null)
				a_nBytes = new Byte[0];
			lock (m_WriteData[a_nStream])
			{
				CDataNode cur = m_WriteFormatter.createNode();
				cur.name = a_strDesc;
				cur.objectByteArray = a_nBytes;
				m_WriteData[a_nStream].Add(cur);
			}
		}
		/// <summary>write int16s to the stream with a name</summary>
		/// <param name="a_nStream">destination stream</param>
		/// <param name="a_nInt16s">value</param>
		/// <param name="a_strDesc">which identifies the value</param>
		public void writeInt16ArrayToOutputBuffer(Int32 a_nStream, Int16[] a_nInt16s, String a_strDesc)
		{
			if (a_nInt16s == null)
				a_nInt16s = new Int16[0];
			lock (m_WriteData[a_nStream])
			{
				CDataNode cur = m_WriteFormatter.createNode();
				cur.name = a_strDesc;
				cur.objectInt16Array = a_nInt16s;
				m_WriteData[a_nStream].Add(cur);
			}
		}
		/// <summary>write int32s to the stream with a name</summary>
		/// <param name="a_nStream">destination stream</param>
		/// <param name="a_nInt32s">value</param>
		/// <param name="a_strDesc">which identifies the value</param>
		public void writeInt32ArrayToOutputBuffer(Int32 a_nStream, Int32[] a_nInt32s, String a_strDesc)
		{
			if (a_nInt32s == null)
				a_nInt32s = new Int32[0];
			lock (m_WriteData[a_nStream])
			{
				CDataNode cur = m_WriteFormatter.createNode();
				cur.name = a_strDesc;
				cur.objectInt32Array = a_nInt32s;
				m_WriteData[a_nStream].Add(cur);
			}
		}
		/// <summary>write strings to the stream with a name</summary>
		/// <param name="a_nStream">destination stream</param>
		/// <param name="a_strStrings">value</param>
		/// <param name="a_strDesc">which identifies the value</param>
		public void writeStringArrayToOutputBuffer(Int32 a_nStream, String[] a_strStrings, String a_strDesc)
		{
			if (a_strStrings == null)
				a_strStrings = new String[0];
			lock (m_WriteData[a_nStream])
			{
				CDataNode cur = m_WriteFormatter.createNode();
				cur.name = a_strDesc;
				cur.objectStringArray = a_strStrings;
				m_WriteData[a_nStream].Add(cur);
			}
		}
		/// <summary>clears the write buffer to the other end of connection</summary>
		public void clearWriteBuffer(Int32 a_nStream)
		{
			lock (m_WriteData[a_nStream])
			{
				m_WriteData[a_nStream].Clear();
			}
		}
		/// <summary>convenience method write all nodes saved in buffer</summary>
		/// <remarks>recommended when using md5 signature</remarks>
		public void writeBuffer(Int32 a_nStream)
		{
			writeBuffer(a_nStream, true);
		}

		/// <summary>
		/// sends a ping. This is no frame with data inside so the formatter must write
		/// the ping in a simple way, e.g. as a zero byte.
		/// </summary>
		public Boolean ping()
		{
			if (Monitor.TryEnter(m_WriteFormatter, 500))
			{
				try
				{
					m_WriteFormatter.streamType = "Ping";
					m_WriteFormatter.data = new CDataNodeCollection();
					m_WriteFormatter.ack = m_AckManager.sendAck();
					sendFrame();
					return true;
				}
				catch (Exception e)
				{
					throw e;
				}
				finally
				{
					Monitor.Exit(m_WriteFormatter);
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// sends a pong. This is no frame with data inside so the formatter must write
		/// the pong in a simple way, e.g. as a zero byte.
		/// </summary>
		public Boolean pong()
		{
			if (Monitor.TryEnter(m_WriteFormatter, 500))
			{
				try
				{
					m_WriteFormatter.streamType = "Pong";
					m_WriteFormatter.data = new CDataNodeCollection();
					m_WriteFormatter.ack = m_AckManager.sendAck();
					sendFrame();
					return true;
				}
				catch
				{
					return false;
				}
				finally
				{
					Monitor.Exit(m_WriteFormatter);
				}
			}
			else
			{
				return false;
			}
		}

		// write buffer nodes to e.g TCP
		/// <summary>
		/// write all nodes saved in buffer with or without using shared secret
		/// </summary>
		/// <remarks>
		/// not recommended since md5 is used now; shared secret is still the standard for
		/// manager implementations; checks wether the data sent to it is really from it
		/// </remarks>
		/// <param name="a_nStream">destination stream</param>
		/// <param name="a_bUseSharedSecret">decide how your manager checks if you have control access or not</param>
		// after writing it is empty again
		public void writeBuffer(Int32 a_nStream, Boolean a_bUseSharedSecret)
		{
			lock (m_WriteData[a_nStream])
			{
				if (m_Stati[a_nStream] == 0)
				{
					throw new CStreamNotOpenException(this);
				}
				m_AckManager.sendPackage(a_nStream);
				if (!isConnected)
					return;
				m_QoSManager.sendData(a_nStream, m_WriteData[a_nStream].getCompleteSize());
				lock (m_WriteFormatter)
				{
					m_WriteFormatter.streamType = a_nStream.ToString();
					if (a_bUseSharedSecret && m_strSharedSecret[a_nStream] != "")
					{
						CByteArray ba = m_WriteData[a_nStream].getByteArray();
						ba.add(System.Text.Encoding.UTF8.GetBytes(m_strSharedSecret[a_nStream]));
						m_md5Hash.Initialize();
						Byte[] hashed = m_md5Hash.ComputeHash(ba.getData());
						CDataNode cur = m_WriteFormatter.createNode();
						cur.name = "MD5";
						m_md5Hash.Initialize();
						cur.objectByteArray = hashed;
						m_WriteData[a_nStream].Add(cur);
					}
					m_WriteFormatter.data = m_WriteData[a_nStream];
					m_WriteFormatter.ack = m_AckManager.sendAck();
					sendFrame();
				}
				m_QoSManager.dataSended(a_nStream);
				m_WriteData[a_nStream].Clear();
			}
		}

		// read nodes from buffer
		/// <summary>read a byte from the stream</summary>
		/// <param name="a_nStream">source stream</param>
		/// <param name="a_strDesc">name of value to read, must be same as at other side in write</param>
		public Byte readBYTEFromInputBuffer(Int32 a_nStream, String a_strDesc)
		{
			CDataNode node = m_InputBuffer[a_nStream].readNode();
			if (node.name != ""
			 && node.name != a_strDesc)
			{
				throw new Exception("Empfangener Name " + node.name + " stimmt nicht mit abgefragten Namen " + a_strDesc + " überein.");
			}
			return node.objectByte;
		}
		/// <summary>read an int16 from the stream</summary>
		/// <param name="a_nStream">source stream</param>
		/// <param name="a_strDesc">name of value to read, must be same as at other side in write</param>
		public Int16 readInt16FromInputBuffer(Int32 a_nStream, String a_strDesc)
		{
			CDataNode node = m_InputBuffer[a_nStream].readNode();
			if (node.name != ""
			 && node.name != a_strDesc)
			{
				throw new Exception("Empfangener Name " + node.name + " stimmt nicht mit abgefragten Namen " + a_strDesc + " überein.");
			}
			return node.objectInt16;
		}
		/// <summary>read an int32 from the stream</summary>
		/// <param name="a_nStream">source stream</param>
		/// <param name="a_strDesc">name of value to read, must be same as at other side in write</param>
		public Int32 readInt32FromInputBuffer(Int32 a_nStream, String a_strDesc)
		{
			CDataNode node = m_InputBuffer[a_nStream].readNode();
			if (node.name != ""
			 && node.name != a_strDesc)
			{
				throw new Exception("Empfangener Name " + node.name + " stimmt nicht mit abgefragten Namen " + a_strDesc + " überein.");
			}
			return node.objectInt32;
		}
		/// <summary>read a string from the stream</summary>
		/// <param name="a_nStream">source stream</param>
		/// <param name="a_strDesc">name of value to read, must be same as at other side in write</param>
		public String readStringFromInputBuffer(Int32 a_nStream, String a_strDesc)
		{
			CDataNode node = m_InputBuffer[a_nStream].readNode();
			if (node.name != ""
			 && node.name != a_strDesc)
			{
				throw new Exception("Empfangener Name " + node.name + " stimmt nicht mit abgefragten Namen " + a_strDesc + " überein.");
			}
			return node.objectString;
		}
		/// <summary>read bytes from the stream</summary>
		/// <param name="a_nStream">source stream</param>
		/// <param name="a_strDesc">name of value to read, must be same as at other side in write</param>
		public Byte[] readBYTEArrayFromInputBuffer(Int32 a_nStream, String a_strDesc)
		{
			CDataNode node = m_InputBuffer[a_nStream].readNode();
			if (node.name != ""
			 && node.name != a_strDesc)
			{
				throw new Exception("Empfangener Name " + node.name + " stimmt nicht mit abgefragten Namen " + a_strDesc + " überein.");
			}
			return node.objectByteArray;
		}
		/// <summary>read int16s from the stream</summary>
		/// <param name="a_nStream">source stream</param>
		/// <param name="a_strDesc">name of value to read, must be same as at other side in write</param>
		public Int16[] readInt16ArrayFromInputBuffer(Int32 a_nStream, String a_strDesc)
		{
			CDataNode node = m_InputBuffer[a_nStream].readNode();
			if (node.name != ""
			 && node.name != a_strDesc)
			{
				throw new Exception("Empfangener Name " + node.name + " stimmt nicht mit abgefragten Namen " + a_strDesc + " überein.");
			}
			return node.objectInt16Array;
		}
		/// <summary>read int32s from the stream</summary>
		/// <param name="a_nStream">source stream</param>
		/// <param name="a_strDesc">name of value to read, must be same as at other side in write</param>
		public Int32[] readInt32ArrayFromInputBuffer(Int32 a_nStream, String a_strDesc)
		{
			CDataNode node = m_InputBuffer[a_nStream].readNode();
			if (node.name != ""
			 && node.name != a_strDesc)
			{
				throw new Exception("Empfangener Name " + node.name + " stimmt nicht mit abgefragten Namen " + a_strDesc + " überein.");
			}
			return node.objectInt32Array;
		}
		/// <summary>read strings from the stream</summary>
		/// <param name="a_nStream">source stream</param>
		/// <param name="a_strDesc">name of value to read, must be same as at other side in write</param>
		public String[] readStringArrayFromInputBuffer(Int32 a_nStream, String a_strDesc)
		{
			CDataNode node = m_InputBuffer[a_nStream].readNode();
			if (node.name != ""
			 && node.name != a_strDesc)
			{
				throw new Exception("Empfangener Name " + node.name + " stimmt nicht mit abgefragten Namen " + a_strDesc + " überein.");
			}
			return node.objectStringArray;
		}
		/// <summary>if the reader doesn't need the rest of an received data he may drop it</summary>
		/// <param name="a_nStream">stream</param>
		public void dropCurrentBlockInInputBuffer(Int32 a_nStream)
		{
			m_InputBuffer[a_nStream].dropCurrentBlock();
		}

		public Boolean isDataAvailable(Int32 a_nStream, Int32 a_nTimeout)
		{
			DateTime start = DateTime.Now;
			TimeSpan diff = TimeSpan.FromMilliseconds(0);
			while (diff.TotalMilliseconds < a_nTimeout
						&& m_Stati[a_nStream] != TStatus.openack)
			{
				System.Threading.Thread.Sleep(20);
				diff = DateTime.Now - start;
			}
			return m_InputBuffer[a_nStream].isDataAvailable(a_nTimeout);
		}

		/// <summary>get the type of the data which has not yet been read from the read buffer</summary>
		/// <param name="a_nStream">stream</param>
		/// <returns>type of value at position in buffer</returns>
		public Type getNextType(Int32 a_nStream) { return m_InputBuffer[a_nStream].peekNode().objectType; }

		/// <summary> can be used to check wether all objects of a frame have been read from the biffer</summary>
		/// <param name="a_nStream"> stream </param>
		/// <returns> number of objects still to read </returns>
		public Int32 getObjectCountInFrame(Int32 a_nStream) { return m_InputBuffer[a_nStream].getObjectCountInFrame(); }
		/// <summary>get the name of the data which has not yet been read from the read buffer</summary>
		/// <param name="a_nStream">stream</param>
		/// <returns>name of value at position in buffer</returns>
		public String getNextName(Int32 a_nStream)
		{
			CDataNode cur = m_InputBuffer[a_nStream].peekNode();
			return cur.name;
		}

		/// <summary>
		/// use this instead of copying data manually;
		/// routing over different framer implementation is not compatible so framer 
		/// must be from the same type
		/// </summary>
		/// <remarks>
		/// this method must be called on one framer with the other as a parameter
		/// both framers then act as routers
		/// </remarks>
		public void startRouting(IfSbc a_Framer)
		{
			m_OtherRoutingFramer = (CFramer)a_Framer;
			for (int i = 0; i < CFramer.MAX_STREAMS; ++i)
			{
				m_RouterThread[i] = new CFrameRouterThread(m_OtherRoutingFramer, this, i);
				m_RouterThread[i].startThread();
			}
		}

		/// <summary>
		/// used by the router thread to decide wether it should stop or not
		/// </summary>
		public Boolean stillRouting()
		{
			m_ixririoConnectionSync.AcquireReaderLock(-1);
			try
			{
				if (!isConnected)
					return false;
				if (!m_OtherRoutingFramer.isConnected)
					return false;
				for (Int32 i = 0; i < MAX_STREAMS; ++i)
				{
					if (!m_RouterThread[i].isRunning)
						return false;
				}
				return true;
			}
			finally
			{
				m_ixririoConnectionSync.ReleaseReaderLock();
			}
		}
	}
}
