/*
 * Runs one client session of the TCP server on a worker thread. It polls the dialog's server for a
 * connection and reads a connect block holding the language, the target class ID and a reconnect
 * flag. The connection, communication and device parameters come from that block, or on reconnect
 * from the registry. It then raises the load-module event and, if any password is set, runs an MD5
 * challenge-response exchange before answering and entering the command loop. The loop maps each
 * command byte to a command object, runs it against this thread, and writes one answer block per
 * command. Named groups in a hashtable plus two unnamed groups track the client's items, which are
 * removed from the device thread's cyclic queue when the session ends and rebuilt when the device
 * module is swapped.
 */
namespace IXRIRIO.Sdc_Server.SCS_CS
{
	using System;
	using System.Text;
	using System.Windows.Forms;
	using Microsoft.Win32;
	using System.ComponentModel;
	using IXRIRIO.PureBaseTools;
	using IXRIRIO.BaseTools;
	using IXRIRIO.CommunicationTools;
	using IXRIRIO.CommunicationUtils;
	using IXRIRIO.CommunicationUtils.Exceptions;
	using IXRIRIO.BaseInterfaces;
	using IXRIRIO.HTTPServer;
	using IXRIRIO.HTTPUtils;
	using IXRIRIO.Evaluator;
	using System.Collections;
	using System.Security.Cryptography;

    /// <summary>
    /// Worker thread that owns one client connection: the handshake, the command dispatch, the
    /// group tables and the additional-service handles of that session.
    /// </summary>
    public class CTCPCommunicationThread : CMyWorkerThread
    {
		public delegate void ThreadConnectEventHandler( Object sender, EventArgs e );
		public delegate void ThreadLoadModuleEventHandler( Object sender, EventArgs e );
		/// <summary>
		/// The service event arguments are also the way back to this thread: loadAdditionalService
		/// reads the handle that the handler stores in them.
		/// </summary>
		public delegate void ThreadLoadServiceEventHandler( Object sender, CLoadServiceArgs e );
		public delegate void ThreadChangeServiceLanguageEventHandler( Object sender, CLoadServiceArgs e );
		public delegate void ThreadUnloadServiceEventHandler( Object sender, CUnloadServiceArgs e );
		
		/// <summary>
		/// The events are private and can only be changed through the add/remove method pairs
		/// below; none of the raising sites checks for a missing handler.
		/// </summary>
		private event ThreadConnectEventHandler			m_OnThreadConnectEventHandler;
		private event ThreadLoadModuleEventHandler		m_OnThreadLoadModuleEventHandler;
		private event ThreadLoadServiceEventHandler		m_OnThreadLoadServiceEventHandler;
		private event ThreadUnloadServiceEventHandler		m_OnThreadUnloadServiceEventHandler;
		private event ThreadChangeServiceLanguageEventHandler		m_OnThreadChangeServiceLanguageEventHandler;

		/// <summary>
		/// Read timeout for normal blocks; the password reply read waits sixty times this value.
		/// </summary>
		private const int TIMEOUT_READ_NORMAL = 10000;
		private const int IDS_RECONNECT_NOT_POSSIBLE = 1033;

		/// <summary>
		/// Both passwords start empty, and the handshake skips the challenge-response step entirely
		/// when both are still empty.
		/// </summary>
		private String 					m_strRWPassword = "";
		private String 					m_strReadOnlyPassword = "";
		private CSbcWrapper				m_sbc;
		private CLogging                m_logging;
		/// <summary>
		/// Volatile so that other threads polling isConnected or connectedToDevice see the value
		/// this worker thread writes.
		/// </summary>
		private volatile bool			m_bConnected;
		private volatile bool			m_bConnectedToDevice;
		/// <summary>
		/// Set to true only by the handshake when the client's digest matches the read-only
		/// password; while true, the command loop rejects every write-type command.
		/// </summary>
		private bool					m_bReadOnly;
		private CDeviceThread			m_DeviceThread;
        private String                  m_strTargetCLSID;
        private String[]                m_CommunicationParams;
        private String[]                m_DeviceParams;
        private String                  m_strConnection;
        private String                  m_strLanguage = "eng";
		/// <summary>
		/// Boxed int handles of services loaded by loadAdditionalService; the language setter
		/// notifies each one, and releaseAdditionalService removes its entry.
		/// </summary>
		private ArrayList				m_AdditionalServiceHandles = new ArrayList();

        /// <summary>
        /// Compared in the command loop against CPerformanceCounter.getAbsoluteMS; an idle gap
        /// above 30000 of those units closes the connection.
        /// </summary>
        private Int64					m_nLastCommandTime;      // timestamp of last communication acivity

        private String                  m_strRemoteComputerName;
        private String                  m_strRemoteUserName;

		/// <summary>
		/// Cleared before every command except set-language, get-last-error and ping, so a client
		/// can still fetch the error of its previous failed command with those three.
		/// </summary>
		private CGetLastErrorException	m_LastError;

		// unnamed group for items added with item management functions without group parameters
		private CGroup					m_UnnamedAsyncGroup = new CGroup( "UnnamedAsyncGroup");
		/// <summary>
		/// Members of this group are taken off the device thread's cyclic queue on cleanup and put
		/// back by changeDeviceThread.
		/// </summary>
		private CGroup					m_UnnamedCyclicGroup = new CGroup( "UnnamedCyclicGroup");

		// table of named groups
		private Hashtable				m_Groups = new Hashtable( 512 );

        /// <summary>
        /// workerMain and parentForm convert the stored invoke object back to the form, and
        /// workerMain converts it to CSCSDlg, so a session needs the dialog passed here.
        /// </summary>
        public CTCPCommunicationThread( Form a_Form )
			: base( (IInvokeObject)(CWinFormsInvokeWrapper)(Control)a_Form )
        {
        }

        public CTCPCommunicationThread( CMyWorkerThread a_thread )
			: base( a_thread )
        {
        }

		/// <summary>
		/// Copies the handle list into a new int array; ToArray(typeof(int)) requires every element
		/// to be an int, which holds while only loadAdditionalService adds to it.
		/// </summary>
		public int[] additionalServiceHandles
		{
			get
			{
				return (int[])m_AdditionalServiceHandles.ToArray(typeof(int));
			}
		}

		public Boolean readOnly
		{ 
			get
			{ 
				return m_bReadOnly;
			} 
			set
			{ 
				m_bReadOnly = value;
			} 
		}

        /// <summary>
        /// The setter only accepts real state changes: setting true while already true, or false
        /// while already false, throws. This class's own cleanup paths write the field directly to
        /// avoid those checks.
        /// </summary>
        public Boolean connectedToDevice
        {
            get
            {
                return m_bConnectedToDevice;
            }
            set
            {
                if (  value == true && m_bConnectedToDevice == true)
                {
                    throw new CAlreadyConnectedToDeviceException( this );
                }
                if ( value == false && m_bConnectedToDevice == false)
                {
                    throw new CNotConnectedToDeviceException( this );
                }

                m_bConnectedToDevice = value;
            }
        }

        public String[] communicationParams
        {
            get
            {
                return m_CommunicationParams;
            }
            set
            {
                m_CommunicationParams = value;
            }
        }

        public String[] deviceParams
        {
            get
            {
                return m_DeviceParams;
            }
            set
            {
                m_DeviceParams = value;
            }
        }

        public String connectionParam
        {
            get
            {
                return m_strConnection;
            }
            set
            {
                m_strConnection = value;
            }
        }

        public String targetCLSID
        {
            get
            {
                return m_strTargetCLSID;
            }
            set
            {
                m_strTargetCLSID = value;
            }
        }

        public CDeviceThread deviceThread
        {
            get
            {
                return m_DeviceThread;
            }
            set
            {
                m_DeviceThread = value;
            }
        }

        public CLogging logging
        {
            get
            {
                return m_logging;
            }
            set
            {
                m_logging = value;
            }
        }

        /// <summary>
        /// After storing the new language, the setter raises the change-language event through the
        /// invoke object once per loaded additional service. Each call gets fresh arguments
        /// carrying that handle and the new language, with an empty class name and null parameters.
        /// The handshake assigns this property too, so the event also fires there for any handles
        /// already in the list.
        /// </summary>
        public String language
        {
            get
            {
                return m_strLanguage;
            }
            set
            {
                m_strLanguage = value;

				CLoadServiceArgs args;
                {
					foreach( int handle in m_AdditionalServiceHandles )
                    {
						args = new CLoadServiceArgs( "", null, null, m_strLanguage);
						args.handle = handle;
						this.m_IInvokeObject.invoke( m_OnThreadChangeServiceLanguageEventHandler, 
							new object[] { this, args} );
                    }
                }
            }
        }

		
        public CGetLastErrorException lastError
        {
            get
            {
                return m_LastError;
            }
            set
            {
				m_LastError = value;
            }
        }

        public String remoteComputerName
        {
            get
            {
                return m_strRemoteComputerName;
            }
            set
            {
                m_strRemoteComputerName = value;
            }
        }

        public String remoteUserName
        {
            get
            {
                return m_strRemoteUserName;
            }
            set
            {
                m_strRemoteUserName = value;
            }
        }

		public CGroup unnamedAsyncGroup
		{
			get
			{
				return m_UnnamedAsyncGroup;
			}
        }
		public CGroup unnamedCyclicGroup
		{
			get
			{
				return m_UnnamedCyclicGroup;
			}
        }

		/// <summary>
		/// Reverses the conversion done in the form constructor, going back through the invoke
		/// wrapper and Control to the form.
		/// </summary>
		public Form parentForm
		{
			get
			{
				return (Form)(Control)(CWinFormsInvokeWrapper)m_IInvokeObject;
			}
		}



		/// <summary>
		/// Returns the named groups followed by the two unnamed ones. Example: with three named
		/// groups the array has five slots, indexes 0 to 2 in hashtable order, 3 the unnamed async
		/// group and 4 the unnamed cyclic group. The lock keeps the table from changing while it is
		/// copied.
		/// </summary>
		public CGroup[] getAllGroups()
		{
			lock( m_Groups )
			{
				CGroup[] groups = new CGroup[m_Groups.Count+2];
				IDictionaryEnumerator enumerator = m_Groups.GetEnumerator();
				// Reset places the enumerator before the first entry, so each pass must call
				// MoveNext before reading Value; the loop bound equals the table count, so every
				// entry is read once.
				enumerator.Reset();

				for( int i = 0; i < m_Groups.Count; i++ )
				{
					enumerator.MoveNext();
					groups[i] = (CGroup)enumerator.Value;
				}

				groups[m_Groups.Count] = m_UnnamedAsyncGroup;
				groups[m_Groups.Count+1] = m_UnnamedCyclicGroup;

				return groups;
			}
		}

		/// <summary>
		/// Same copy as getAllGroups without the two unnamed groups; with an empty table it returns
		/// an empty array.
		/// </summary>
		public CGroup[] getAllNamedGroups()
		{
			lock( m_Groups )
			{
				CGroup[] groups = new CGroup[m_Groups.Count];
				IDictionaryEnumerator enumerator = m_Groups.GetEnumerator();
				enumerator.Reset();

				for( int i = 0; i < m_Groups.Count; i++ )
				{
					enumerator.MoveNext();
					groups[i] = (CGroup)enumerator.Value;
				}

				return groups;
			}
		}

		/// <summary>
		/// With a_bCreate set, returns the existing group of that name or adds and returns a new
		/// one, so a duplicate name never creates a second entry. Without it, a missing name throws
		/// CGroupDoesNotExistException. The table key is the name, while deleteGroup and
		/// changeDeviceThread use the group's ToString as its key, so ToString has to give back
		/// this name for them to find the same entry.
		/// </summary>
		public CGroup getGroup( String a_strName, Boolean a_bCreate )
		{
			CGroup group;

			lock( m_Groups )
			{
				if( a_bCreate )
				{
					if( !m_Groups.Contains( a_strName ) )
					{
						group = new CGroup( a_strName );
						m_Groups.Add( a_strName, group );
						return group; 
					} 
					else
					{
						return (CGroup)m_Groups[a_strName];
					}
				}
				else
				{
					if( !m_Groups.Contains( a_strName ) )
					{
						throw new CGroupDoesNotExistException( this );
					}
					else
					{
						return (CGroup)m_Groups[a_strName];
					}
				}

			}
		}

		/// <summary>
		/// Only removes the table entry; Hashtable.Remove ignores a missing key, and the group's
		/// items stay in any cyclic queue they were added to.
		/// </summary>
		public void deleteGroup( CGroup a_Group )
		{
			lock( m_Groups )
			{
				m_Groups.Remove( a_Group.ToString() );
			}
		}
	
		public Boolean isConnected()
		{
			return m_bConnected;
		}

		/// <summary>
		/// Each add/remove pair wraps += and -= on the matching private event.
		/// </summary>
		public void addOnThreadConnect( ThreadConnectEventHandler a_handler )
		{
			m_OnThreadConnectEventHandler += a_handler;
		}

		public void removeOnThreadConnect( ThreadConnectEventHandler a_handler )
		{
			m_OnThreadConnectEventHandler -= a_handler;
		}

		public void addOnThreadLoadModule( ThreadLoadModuleEventHandler a_handler )
		{
			m_OnThreadLoadModuleEventHandler += a_handler;
		}

		public void removeOnThreadLoadModule( ThreadLoadModuleEventHandler a_handler )
		{
			m_OnThreadLoadModuleEventHandler -= a_handler;
		}

		public void addOnThreadLoadService( ThreadLoadServiceEventHandler a_handler )
		{
			m_OnThreadLoadServiceEventHandler += a_handler;
		}

		public void removeOnThreadLoadService( ThreadLoadServiceEventHandler a_handler )
		{
			m_OnThreadLoadServiceEventHandler -= a_handler;
		}

		public void addOnThreadChangeServiceLanguage( ThreadChangeServiceLanguageEventHandler a_handler )
		{
			m_OnThreadChangeServiceLanguageEventHandler += a_handler;
		}

		public void removeOnThreadChangeServiceLanguage( ThreadChangeServiceLanguageEventHandler a_handler )
		{
			m_OnThreadChangeServiceLanguageEventHandler -= a_handler;
		}

		public void addOnThreadUnloadService( ThreadUnloadServiceEventHandler a_handler )
		{
			m_OnThreadUnloadServiceEventHandler += a_handler;
		}

		public void removeOnThreadUnloadService( ThreadUnloadServiceEventHandler a_handler )
		{
			m_OnThreadUnloadServiceEventHandler -= a_handler;
		}

        /// <summary>
        /// The passwords are read once, at the handshake's challenge step, so they must be set
        /// before a client reaches that point.
        /// </summary>
        public void setRWPassword( String a_strPassword )
        {
            m_strRWPassword = a_strPassword;
        }

        public void setReadOnlyPassword( String a_strPassword )
        {
            m_strReadOnlyPassword = a_strPassword;
        }

        /// <summary>
        /// m_sbc is null until workerMain creates its wrapper, hence the check before closing.
        /// </summary>
        public override void stopThread()
        {
            base.stopThread();

            // close connection, this will cause an exception in Command Loop
            // and thread will be terminated
            if( m_sbc != null) m_sbc.closeAll();
        }

        /// <summary>
        /// Heartbeat: writes the current DateTime ticks to the "alive" value of a fixed subkey
        /// under HKEY_CURRENT_USER, creating the key if needed. It runs after every
        /// getServerConnection call that does not throw.
        /// </summary>
        private void updateRegAlive()
        {
            RegistryKey key;
            key    = Registry.CurrentUser.CreateSubKey("SOFTWARE\\IXRIRIO AG\\SCS_CS");
			key.SetValue("alive", DateTime.Now.Ticks );
			key.Close();
        }

        /// <summary>
        /// Order of the session: wait for a connection, raise the connect event, read the connect
        /// block, load the device module, check the password, save the parameters, answer, then run
        /// commands. Any CGetLastErrorException during the handshake sends an error answer and
        /// returns WRONG_PASSWORD, whatever its cause; after the handshake, errors are logged and
        /// the method still cleans up and returns SUCCESS.
        /// </summary>
        protected override int workerMain()
        {
			m_logging.addLogLine( "TCPCommunication Thread start", 
                "TCPThread", 0, this);

			// wait for incoming connection (assume a network connection for now)
            m_logging.addLogLine( "Waiting ...", 
                "TCPThread", 1, this);
            // The wrapper starts without an inner connection; the loop polls the server every 200
            // ms until it hands one out or termination is requested, and a throwing poll is only
            // logged.
            m_sbc = new CSbcWrapper( 0 );
			while( m_sbc.sbc == null )
			{
				try{
					m_sbc.sbc = ((CSCSDlg)(CWinFormsInvokeWrapper)m_IInvokeObject).server.getServerConnection( false );
					updateRegAlive();
				} catch( Exception ex ) {
                    m_logging.addLogLine( "Exception :" + ex.Message, 
                        "TCPThread", 0, this);
				}
				System.Threading.Thread.Sleep( 200 );
				// Checked after the sleep, so a stop request is noticed within about one 200 ms
				// polling interval.
				if( m_bTerminate ) break;
			}

			// Stopped before any client connected: close the wrapper and return 0 without raising
			// the connect event.
			if( m_bTerminate)
			{
				m_sbc.closeAll();
				return 0;
			}


			// The connect flag is set and the connect event raised directly on this worker thread,
			// not through the invoke object.
			m_bConnected = true;
			m_OnThreadConnectEventHandler( this, new EventArgs());

            m_logging.addLogLine( "TCP connected.", 
                "TCPThread", 0, this);

			if (m_sbc == null)
				return (int)TCP_CLIENT_ERROR_CODES.WRONG_PASSWORD;


			// clear receive and send buffer
			m_sbc.clearWriteBuffer();

			String											password = "";

			byte											command;
			int												i;
			byte[]											PasswordMD5Array;
			byte[]											ReadOnlyMD5Array;
			byte[]											RWMD5Array;
			byte[]											challanger;
			RandomNumberGenerator							rand;
			String											challange;
			MD5CryptoServiceProvider						md5;

			try
			{
				// read the blocktype (first byte) : must be "Connect"
				m_sbc.readBuffer( TIMEOUT_READ_NORMAL );

                // Read Language
                language = m_sbc.readStringFromInputBuffer( "Language" );
                // The language was stored through the property setter, so the value logged here is
                // the one now used for service notifications and error texts.
                m_logging.addLogLine( "received language:" + language.ToString(), 
                    "TCPThread", 1, this);

				// read the name of the called CoClass
				m_strTargetCLSID = m_sbc.readStringFromInputBuffer( "TargetCLSID" );
                m_logging.addLogLine( "received CLSID:" + m_strTargetCLSID, 
                    "TCPThread", 1, this);

				// check reconnect state
				command = m_sbc.readBYTEFromInputBuffer( "Reconnect" );
				// A zero reconnect byte means the client sends all parameters in this block; any
				// other value restores them from the registry key named by the target class ID,
				// which is why the class ID is read first.
				if( command == 0 )
				{
                    m_logging.addLogLine( "received: 'no reconnect.'", 
                        "TCPThread", 1, this);

					// read connection parameter
					m_strConnection = m_sbc.readStringFromInputBuffer( 
						"ConnectionParameter" );
                    m_logging.addLogLine( "received ConnectionParameter:" + m_strConnection, 
                        "TCPThread", 1, this);

					// read communication params
					m_CommunicationParams
						= m_sbc.readStringArrayFromInputBuffer( 
							"CommunicationParams" );
					foreach ( String Param in m_CommunicationParams )
					{
                        m_logging.addLogLine( "received CommunicationParams:" + Param, 
                            "TCPThread", 1, this);
					}
					
					// read device parameters
					m_DeviceParams 
						= m_sbc.readStringArrayFromInputBuffer( 
							"DeviceParams" );
					foreach ( String Param in m_DeviceParams )
					{
                        m_logging.addLogLine( "received DeviceParams:" + Param, 
                            "TCPThread", 1, this);
					}
				}
				else
				{
                    m_logging.addLogLine( "received: 'reconnect.'", 
                        "TCPThread", 1, this);

					// load parameters from registry
					loadRegistry();
					// loadRegistry already throws when the key itself is missing; this handles a
					// key without a connection value.
					if( m_strConnection == null )
                    {
                        // invalid params in registry
                        m_logging.addLogLine( "Error: Reconnect params not found in registry !", 
                            "TCPThread", 0, this);
						throw new CReconnectNotPossibleException( this );
                    }
                    m_logging.addLogLine( "loaded ConnectedParameter:" + m_strConnection, 
                        "TCPThread", 1, this);

					// read communication params
					foreach ( String Param in m_CommunicationParams )
					{
                        m_logging.addLogLine( "loaded CommunicationParams:" + Param, 
                            "TCPThread", 1, this);
					}
					
					// read device parameters
					foreach ( String Param in m_DeviceParams )
					{
                        m_logging.addLogLine( "loaded DeviceParams:" + Param, 
                            "TCPThread", 1, this);
					}

				}

                // load device module

                // Delphi FormHandle is here still 0 under .NET
                // until formhandle is created this thread has to stop
                // 
                m_logging.addLogLine( "Loading device module...", 
                    "TCPThread", 1, this);

                // IsHandleCreated is polled every 20 ms with no timeout, so the handshake waits
                // for as long as the form has no handle.
                while (!((Control)(CWinFormsInvokeWrapper)m_IInvokeObject).IsHandleCreated)
                {
                    System.Threading.Thread.Sleep( 20 );
                }

                // Raised directly on this thread, after the parameters are known, so the handler
                // can use them to load the device module.
                m_OnThreadLoadModuleEventHandler( this, new EventArgs());
                m_logging.addLogLine( "Device module loaded.", 
                    "TCPThread", 1, this);

				// The challenge-response step runs when at least one of the two passwords is set;
				// otherwise the session is read-write with no check.
				if (( m_strRWPassword != "" ) || ( m_strReadOnlyPassword != "" ))
				{
					// challange-respond password request
					i = 0;
					PasswordMD5Array = null ;
					ReadOnlyMD5Array = null ;
					// At most three rounds, each with a fresh challenge; a match leaves with break
					// while i is still below 3, so i equals 3 only when all rounds failed.
					for( ; i < 3; i++ )
					{
                        m_logging.addLogLine( "Sending password request.", 
                            "TCPThread", 1, this);

						// Answer byte 2 asks for a password; the success answer is 1 and the error
						// answer is 0.
						m_sbc.writeBYTEToSendBuffer( (byte)2, "ServerAnswer" );

						// create 128 bit random number
						challanger = new byte[16];
						rand = new RNGCryptoServiceProvider();
						rand.GetBytes( challanger );
						challange = String.Format("{0:x2}{1:x2}{2:x2}{3:x2}{4:x2}{5:x2}{6:x2}{7:x2}{8:x2}{9:x2}{10:x2}{11:x2}{12:x2}{13:x2}{14:x2}{15:x2}",challanger[0],challanger[1],challanger[2],challanger[3],challanger[4],challanger[5],challanger[6],challanger[7],challanger[8],challanger[9],challanger[10],challanger[11],challanger[12],challanger[13],challanger[14],challanger[15]);
						m_sbc.writeStringToSendBuffer( challange, "Challenge");
						m_sbc.writeBuffer();

						// The client gets sixty times the normal timeout to return its digest.
						m_sbc.readBuffer( 60 * TIMEOUT_READ_NORMAL );

						// create SharedSecrect = MD5( challange + ":" + password )
						md5 = new MD5CryptoServiceProvider();
						// Expected digest = MD5 of the ASCII bytes of challenge + ":" + password,
						// computed for both passwords each round; the client's 16-byte reply is
						// compared against them.
						ReadOnlyMD5Array = md5.ComputeHash( System.Text.Encoding.ASCII.GetBytes( challange + ":" + m_strReadOnlyPassword ) );
						md5 = new MD5CryptoServiceProvider();
						RWMD5Array = md5.ComputeHash( System.Text.Encoding.ASCII.GetBytes( challange + ":" + m_strRWPassword ) );
                
						PasswordMD5Array = m_sbc.readBYTEArrayFromInputBuffer( "Password" );

						// evaluate
						if ( ( m_strReadOnlyPassword == "" ) && ( m_strRWPassword != "" ) && ( compareMD5Arrays( RWMD5Array, PasswordMD5Array ) == true ))
						{
							// R/W password given and accepted
							// assume shared secrect which can be used as link password
							password = m_strRWPassword;
							break;
						}
						else if ( ( m_strReadOnlyPassword != "" ) && ( m_strRWPassword == "" ) && ( compareMD5Arrays( ReadOnlyMD5Array, PasswordMD5Array ) == true ))
						{
							// ReadOnly password given and accepted
							// assume shared secrect which can be used as link password
							password = m_strReadOnlyPassword;
							break;
						}
						else if ( ( m_strReadOnlyPassword != "" ) && ( m_strRWPassword != "" ) )
						{
							if ( compareMD5Arrays( ReadOnlyMD5Array, PasswordMD5Array ) == true )
							{
								// ReadOnly password given and accepted
								// assume shared secrect which can be used as link password
								password = m_strReadOnlyPassword;
								break;
							}

							if ( compareMD5Arrays( RWMD5Array, PasswordMD5Array ) == true )
							{
								// R/W password given and accepted
								// assume shared secrect which can be used as link password
								password = m_strRWPassword;
								break;
							}
						}

						m_logging.addLogLine( "Password wrong.", 
							"TCPThread", 1, this);
					}

					if( i == 3)
					{
                        m_logging.addLogLine( "Wrong password 3 times. Closing connection!", 
                            "TCPThread", 0, this);

						throw new CPasswordNotAcceptedException( this );
					}

					// check for ReadOnly passwords
					if( compareMD5Arrays( ReadOnlyMD5Array, PasswordMD5Array ) == true )
					{
                        m_logging.addLogLine( "Connection is read-only!", 
                            "TCPThread", 0, this);
						m_bReadOnly = true;
					}
				}
			}
			catch (CGetLastErrorException e)
			{
                // e.g. CCanNotLoadComModuleException
                // (occours when reconnecting to a SCS_DP dll with the wrong name 
                // in registry) 
                m_logging.addLogLine( "Exiting thread !",
                    "TCPThread", 0, this);
				
				// The error answer is byte 0 followed by the exception text in the session
				// language. The 4 s pause after flushing gives the client time to read it before
				// the connection closes, and a failing write is ignored so the close still
				// happens.
				m_sbc.writeBYTEToSendBuffer( (byte)0, "ServerAnswer" );
				m_sbc.writeStringToSendBuffer( e.ToString( m_strLanguage ), "Error" );
				try {
					m_sbc.writeBuffer();
					System.Threading.Thread.Sleep( 4000 );
				}catch{}
				m_sbc.closeAll();
				return (int)TCP_CLIENT_ERROR_CODES.WRONG_PASSWORD;
			}

			try
            {
				// save registry settings for reconnect
				saveRegistry();

				// Parameters are saved first so a later reconnect can restore them; then answer 1
				// is queued, the accepted password is set as shared secret, and the block is sent
				// through the inner connection.
				m_sbc.writeBYTEToSendBuffer( (byte)1, "ServerAnswer" );
				m_sbc.sbc.setSharedSecrect( 0,password );
				m_sbc.sbc.writeBuffer( 0,false);

                // set our timestamp of last communication activity to current time
                m_nLastCommandTime = CPerformanceCounter.getAbsoluteMS();

                // start the command/event loop
                commandLoop();

            }
            catch (CGetLastErrorException ex)
			{
				//standard exception catcher
                m_logging.addLogLine( "Exception: " + ex.ToString("eng"),
                    "TCPThread", 0, this);
			}
            catch (Exception ex)
			{
                m_logging.addLogLine( "Exception: " + ex.Message,
                    "TCPThread", 0, this);
			}

			// Reached after the command loop returns or throws: close the connection, then detach
			// from the device thread and clear all groups.
			if ( m_sbc != null) m_sbc.closeAll();

            // cleanup
            cleanupAndRemoveFromDeviceThread( m_DeviceThread );

            return (int)TCP_CLIENT_ERROR_CODES.SUCCESS;
        }

		// test if MD5 arrays are the same
		private bool compareMD5Arrays( byte[] a_nArray1, byte[] a_nArray2 )
		{
			// Only two arrays of exactly 16 bytes can match; the byte loop returns false at the
			// first difference.
			if ( a_nArray1.Length != 16 )
				return false;
			if ( a_nArray2.Length != 16 )
				return false ;
			
			for ( int i = 0 ; i < 16 ; i++ )
			{
				if ( a_nArray1[i] != a_nArray2[i] )
					return false ;
			}

			return true;

		}

		/// <summary>
		/// Runs until termination, an idle timeout, a lost connection, a disconnect command or a
		/// non-CGetLastErrorException. Each command gets exactly one answer block starting with the
		/// return-value byte, except disconnect, which closes without an answer.
		/// </summary>
		private void commandLoop()
		{
			m_logging.addLogLine( "Entering command loop...",
				"TCPThread", 1, this);
			
			while ( !m_bTerminate )
			{
				// No data within the wait: check the idle limit and the connection. Example: last
				// command at 1000 and now 31001 gives 30001, which is above 30000, so the
				// connection is closed.
				if( m_sbc.isDataAvailable( 100 ) == false )
				{
					// check for timeout of last received command
					if( ( CPerformanceCounter.getAbsoluteMS () - m_nLastCommandTime ) > 30000 )
					{
						m_logging.addLogLine( "Idle time too long! Closing TCP-connection...",
							"TCPThread", 0, this);

						m_sbc.closeAll();
						return;
					}

					// check if connection has been closed without a disconnect command
					if( m_sbc.stillConnected() == false )
					{
						m_logging.addLogLine( "TCP-connection lost !",
							"TCPThread", 0, this);
						m_sbc.closeAll();
						return;
					}
				}
				else
				{
					// read blocktype command
					m_sbc.readBuffer( TIMEOUT_READ_NORMAL );
					// The timestamp below is refreshed as soon as a command arrives, so a slow
					// command does not count as idle time.
					byte	commandID = m_sbc.readBYTEFromInputBuffer( "Command" );
					m_logging.addLogLine( "Command ID = " + commandID + " received.",
						"TCPThread", 1, this );


					// set timestamp of last command received
					m_nLastCommandTime =  CPerformanceCounter.getAbsoluteMS();

					//leave loop if disconnect was requested
					if( commandID ==  (byte)TCP_COM_COMMANDS.DISCONNECT )
					{
						m_logging.addLogLine( "disconnectFromServer()",
							"TCPThread", 0, this);
						m_sbc.closeAll();
						return;
					}

					// These three commands leave the last error untouched so they can run between
					// a failing command and the client's error query.
					if( commandID != (byte)TCP_COM_COMMANDS.SET_LANGUAGE &&
						commandID != (byte)TCP_COM_COMMANDS.GET_LAST_ERROR &&
                        commandID != (byte)TCP_COM_COMMANDS.PING)
					{
						// reset last error flag
						m_LastError = null;
					}


					// clear send buffer
					m_sbc.clearWriteBuffer();

					// write error code
					m_sbc.writeBYTEToSendBuffer( (byte)TCP_SERVER_ANSWERS.RETURN_VALUE, 
						"ReturnValue" );

					// readin params
					// call appropriate function
					// check and write return value
					try
					{
                        IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.CTCPCommand command = null;

						// Write-type commands in a read-only session throw CNoWriteAccessException
						// before any command object is created; the catch below turns that into an
						// error answer. Unknown IDs get the base CTCPCommand.
						switch (commandID)
						{
							//CTCPServer
							case (byte) TCP_COM_COMMANDS.RECEIVE_SERVER_PROPERTIES:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_receiveServerProperties();
								break;
							case (byte) TCP_COM_COMMANDS.PING:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_ping();
								break;
							case (byte) TCP_COM_COMMANDS.SET_LANGUAGE:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_setLanguage();
								break;
							case (byte) TCP_COM_COMMANDS.GET_LAST_ERROR:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_getLastError();
								break;

							//CTCPDevice
							case (byte) TCP_COM_COMMANDS.CONNECT_TO_DEVICE:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_connectToDevice();
								break;
							case (byte) TCP_COM_COMMANDS.DISCONNECT_FROM_DEVICE:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_disconnectFromDevice();
								break;
							case (byte) TCP_COM_COMMANDS.READ:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_readItem( false );
								break;
							case (byte) TCP_COM_COMMANDS.READ_WITH_STATUS:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_readItem( true );
								break;
							case (byte) TCP_COM_COMMANDS.READ_ASYNC_PREPARE:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_readAsyncPrepare();
								break;
							case (byte) TCP_COM_COMMANDS.READ_CYCLIC_REGISTER:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_readCyclicRegister();
								break;
							case (byte) TCP_COM_COMMANDS.READ_CYCLIC_UNREGISTER:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_readCyclicUnregister();
								break;
							case (byte) TCP_COM_COMMANDS.READ_CYCLIC_UNREGISTER_ALL:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_readCyclicUnregisterAll();
								break;
							case (byte) TCP_COM_COMMANDS.WRITE:
								if ( m_bReadOnly )
								{
									throw new CNoWriteAccessException( this );
								}
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_writeSync();
								break;
							case (byte) TCP_COM_COMMANDS.WRITE_ASYNC:
								if ( m_bReadOnly )
								{
									throw new CNoWriteAccessException( this );
								}
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_writeAsync();
								break;
							case (byte) TCP_COM_COMMANDS.WRITE_ASYNC_RESULT:
								if ( m_bReadOnly )
								{
									throw new CNoWriteAccessException( this );
								}
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_writeAsyncResult();
								break;
							case (byte) TCP_COM_COMMANDS.IS_DEVICE_CONNECTED:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_isDeviceConnected();
								break;
							case (byte) TCP_COM_COMMANDS.SET_CONNECTION:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_setConnection();
								break;
							case (byte) TCP_COM_COMMANDS.SET_COMMUNICATION_PARAMS:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_setCommunicationParams();
								break;
							case (byte) TCP_COM_COMMANDS.SET_DEVICE_PARAMS:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_setDeviceParams();
								break;
							case (byte) TCP_COM_COMMANDS.GET_CONNECTION:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_getConnection();
								break;
							case (byte) TCP_COM_COMMANDS.GET_COMMUNICATION_PARAMS:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_getCommunicationParams();
								break;
							case (byte) TCP_COM_COMMANDS.GET_DEVICE_PARAMS:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_getDeviceParams();
								break;

							//CTCPServices
							case (byte) TCP_COM_COMMANDS.REQUEST_ADDITIONAL_SERVICE:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_requestAdditionalService();
								break;
							case (byte) TCP_COM_COMMANDS.RELEASE_ADDITIONAL_SERVICE:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_releaseAdditionalService();
								break;

							//CTCPItemManagement
							case (byte) TCP_COM_COMMANDS.ADD_ITEM_LIST_TO_GROUP:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_addItemListToGroup();
								break;
							case (byte) TCP_COM_COMMANDS.REMOVE_ITEM_LIST_FROM_GROUP:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_removeItemListFromGroup();
								break;
							case (byte) TCP_COM_COMMANDS.IS_ITEM_MEMBER_OF_GROUP:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_isItemMemberOfGroup();
								break;
							case (byte) TCP_COM_COMMANDS.GET_MODULE_NAME:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_getModuleName();
								break;
							case (byte) TCP_COM_COMMANDS.CLEAR_GROUP:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_clearGroup();
								break;
							case (byte) TCP_COM_COMMANDS.CLEAR_ALL_GROUPS:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_clearAllGroups();
								break;
							case (byte) TCP_COM_COMMANDS.GET_GROUP_COUNT:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_getGroupCount();
								break;
							case (byte) TCP_COM_COMMANDS.GET_GROUP_MEMBERS:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_getGroupMembers();
								break;

							//CTCPGroupedAccess
							case (byte) TCP_COM_COMMANDS.READ_GROUP_CYCLIC_REGISTER:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_readGroupCyclicRegister();
								break;
							case (byte) TCP_COM_COMMANDS.READ_GROUP_CYCLIC_UNREGISTER:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_readGroupCyclicUnregister();
								break;
							case (byte) TCP_COM_COMMANDS.READ_GROUP:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_readGroup( false );
								break;
							case (byte) TCP_COM_COMMANDS.READ_GROUP_WITH_STATUS:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_readGroup( true );
								break;
							case (byte) TCP_COM_COMMANDS.READ_GROUP_ASYNC_PREPARE:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_readGroupAsyncPrepare();
								break;
							case (byte) TCP_COM_COMMANDS.GET_ASYNC_GROUP_STATE:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_getAsyncGroupState();
								break;
							case (byte) TCP_COM_COMMANDS.READ_GROUP_CYCLIC_CHANGED:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_readGroupCyclicChanged( false );
								break;
							case (byte) TCP_COM_COMMANDS.READ_GROUP_CYCLIC_CHANGED_WITH_STATUS:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_readGroupCyclicChanged( true );
								break;
							case (byte) TCP_COM_COMMANDS.READ_GROUP_ITEM:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_readGroupItem( false );
								break;
							case (byte) TCP_COM_COMMANDS.READ_GROUP_ITEM_WITH_STATUS:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_readGroupItem( true );
								break;
							case (byte) TCP_COM_COMMANDS.WRITE_GROUP_ASYNC:
								if ( m_bReadOnly )
								{
									throw new CNoWriteAccessException( this );
								}
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_writeGroupAsync();
								break;
							case (byte) TCP_COM_COMMANDS.WRITE_GROUP_ASYNC_RESULT:
								if ( m_bReadOnly )
								{
									throw new CNoWriteAccessException( this );
								}
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_writeGroupAsyncResult();
								break;
							case (byte) TCP_COM_COMMANDS.WRITE_GROUP_SYNC:
								if ( m_bReadOnly )
								{
									throw new CNoWriteAccessException( this );
								}
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_writeGroupSync();
								break;
							case (byte) TCP_COM_COMMANDS.REGISTER_MONITOR_FUNCTION:
								if ( m_bReadOnly )
								{
									throw new CNoWriteAccessException( this );
								}
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_registerMonitorFunction();
								break;
							case (byte) TCP_COM_COMMANDS.UNREGISTER_MONITOR_FUNCTION:
								if ( m_bReadOnly )
								{
									throw new CNoWriteAccessException( this );
								}
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_unregisterMonitorFunction();
								break;
							case (byte) TCP_COM_COMMANDS.GET_MONITOR_FUNCTION:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_getMonitorFunction();
								break;
							case (byte) TCP_COM_COMMANDS.GET_MONITOR_FUNCTION_COUNT:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_getMonitorFunctionCount();
								break;
							case (byte) TCP_COM_COMMANDS.GET_MONITOR_FUNCTIONS:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_getMonitorFunctions();
								break;
							case (byte) TCP_COM_COMMANDS.SET_NOTIFICATION_METHOD:
								if ( m_bReadOnly )
								{
									throw new CNoWriteAccessException( this );
								}
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_setNotificationMethod();
								break;
							case (byte) TCP_COM_COMMANDS.TEST_NOTIFICATION:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_testNotification();
								break;
							case (byte) TCP_COM_COMMANDS.GET_NOTIFICATION_METHOD:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_getNotificationMethod();
								break;

							case (byte) TCP_COM_COMMANDS.GET_USER_COUNT:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_getUserCount();
								break;
							case (byte) TCP_COM_COMMANDS.GET_USERS:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_getUsers();
								break;

							case (byte) TCP_COM_COMMANDS.GET_LAST_ITEM_ERROR:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.COMMAND_getLastItemError();
								break;
							// invalid command ID
							default:
                                command = new IXRIRIO.Sdc_Server.SCS_CS.TCPCommands.CTCPCommand();
								break;
						}
                        // The command is handed this thread before execute so it can reach the
                        // session state exposed by this class.
                        command.setTCPThread( this );
                        command.execute();
					}
					catch (CGetLastErrorException e)
					{
						// first clear buffer to remove any unfinished stuff
						m_sbc.clearWriteBuffer();

						// write ERROR state back to sbc
						m_sbc.writeBYTEToSendBuffer( (byte)0, "ReturnValue" );

						// set internal error variable
						m_LastError = e;

						// log error
                        if ( e.getError () != null )
                        {
                            m_logging.addLogLine( "Exception:" + e.getError().ToString("eng"), 
                                "TCPThread", 0, this);
                        }
                        else
                        {
                            m_logging.addLogLine( "Exception: No Exception", 
                                "TCPThread", 0, this);
                        }

						// drop current blocktyp
						m_sbc.dropCurrentBlock();
					}
                    catch (System.Exception)
                    {
                        // During shutdown, other exceptions end the loop quietly without an
                        // answer; otherwise they propagate to workerMain, which logs them and
                        // cleans up.
                        if ( CSCSDlg.isShutDown == true)
                        {
                            return;
                        }
                        else
                        {
                            throw;
                        }
                    }

					// finally write buffer
					m_sbc.writeBuffer();

					// set our timestamp of last communication acivity to current time
					m_nLastCommandTime = CPerformanceCounter.getAbsoluteMS ();

				}

			}//while (!m_bTerminate)

			// Only closes here when the loop ended by termination; the other exits close before
			// returning.
			if ((m_bTerminate) && (m_sbc != null)) m_sbc.closeAll();
		}

		public override String getThreadName()
		{
			return "CTCPCommunicationThread";
		}

		/// <summary>
		/// Null until workerMain has started and created the wrapper.
		/// </summary>
		public CSbcWrapper getSbc()
		{
			return m_sbc;
		}

		/// <summary>
		/// Stores the parameters under a current-user subkey named by the target class ID: the
		/// connection as a string and both parameter arrays as multi-string values, which
		/// loadRegistry reads back on reconnect.
		/// </summary>
		private void saveRegistry()
		{
            m_logging.addLogLine( "saving Params(Connection,Device,Communication) in the registry.", 
                "TCPThread", 1, this);

            RegistryKey key;
			key    = Registry.CurrentUser.CreateSubKey( "Software\\IXRIRIO AG\\"+m_strTargetCLSID );
			key.SetValue( "connection", m_strConnection );
			key.SetValue( "communication", m_CommunicationParams );
			key.SetValue( "device", m_DeviceParams );
			key.Close();
		}

		/// <summary>
		/// A missing key throws CCanNotLoadComModuleException; missing values come back as null.
		/// The casts expect the string and string-array types that saveRegistry writes.
		/// </summary>
		private void loadRegistry()
		{
			RegistryKey key;
			key    = Registry.CurrentUser.OpenSubKey( "Software\\IXRIRIO AG\\"+m_strTargetCLSID );
			if( key == null )
                throw new CCanNotLoadComModuleException( this );

			m_strConnection = (String)key.GetValue( "connection", null );
			m_CommunicationParams = (String[])key.GetValue( "communication", null );
			m_DeviceParams = (String[])key.GetValue( "device", null );
			key.Close();
		}

		/// <summary>
		/// The load-service handler receives the class name, parameters, inner connection and
		/// language and sets args.handle. The handle is read right after invoke returns, so the
		/// handler's assignment must have happened by then. The handle is remembered for language
		/// updates and cleanup.
		/// </summary>
		public int loadAdditionalService( String a_strCoClass, String[] a_strParams )
		{
			CLoadServiceArgs loadServiceArgs = new CLoadServiceArgs( a_strCoClass, a_strParams, m_sbc.sbc, m_strLanguage);

			this.m_IInvokeObject.invoke( m_OnThreadLoadServiceEventHandler,
				new object[] { this, loadServiceArgs } );

			// remember handles of additional services for later cleanup
			m_AdditionalServiceHandles.Add( loadServiceArgs.handle);

			return loadServiceArgs.handle;
		}

		/// <summary>
		/// ArrayList.Remove drops the first equal boxed int and does nothing if the handle is not
		/// in the list.
		/// </summary>
		public void releaseAdditionalService( int a_nHandle )
		{
			CUnloadServiceArgs unloadServiceArgs = new CUnloadServiceArgs( a_nHandle );

			this.m_IInvokeObject.invoke( m_OnThreadUnloadServiceEventHandler,
				new object[] { this, unloadServiceArgs } );

			// remove handle from list of additional services
			m_AdditionalServiceHandles.Remove( a_nHandle );
		}

        // cleanup
        private void cleanupAndRemoveFromDeviceThread( CDeviceThread a_DeviceThread )
        {
            // The flag is cleared directly rather than through connectedToDevice, so cleanup does
            // not throw when the state is already known.
            if( m_bConnectedToDevice == true )
            {
                m_bConnectedToDevice = false;
                a_DeviceThread.disconnectFromDevice();
            }
 
            // remove all groups from list of async groups in corresponding device thread
            CGroup group;
            // Only cyclic named groups put items in the device thread's cyclic queue, so only
            // their members are deleted from it; this walk does not take the table lock.
            IDictionaryEnumerator enumerator = m_Groups.GetEnumerator();
            enumerator.Reset();

            for( int i = 0; i < m_Groups.Count; i++ )
            {
                enumerator.MoveNext();

                group = (CGroup)enumerator.Value;
                if ( group.cyclic == true )
                {
                    a_DeviceThread.cyclicQueue.deleteItems( group.getMembers() );
                }
            }

			// The unnamed cyclic group is always drained from the queue, whatever its cyclic flag
			// says.
			a_DeviceThread.cyclicQueue.deleteItems( m_UnnamedCyclicGroup.getMembers() );

			a_DeviceThread.removeTCPThread( this );

			// empty all groups in case we are reconnected
			m_Groups.Clear();
			// All groups are emptied so a later session or changeDeviceThread starts from empty
			// tables.
			m_UnnamedAsyncGroup.deleteAllMembers();
			m_UnnamedCyclicGroup.deleteAllMembers();
        }

        /// <summary>
        /// Swaps the device module while keeping the client's groups. It disconnects, raises the
        /// load-module event, and snapshots group names, cyclic flags and item names. It then
        /// cleans up against the old device thread and rebuilds every group from the new device
        /// thread's items. The code after the event treats m_DeviceThread as the newly loaded
        /// thread and oldDeviceThread as the previous one. The device connection is restored only
        /// if it existed before.
        /// </summary>
        public void changeDeviceThread()
        {
            m_logging.addLogLine( "Changing device module (new Params are not fitting to the current)...",
                "TCPThread", 1, this);

            bool wasConnectedToDevice = m_bConnectedToDevice;

            // disconnect from device
            if ( m_bConnectedToDevice == true )
            {
                m_bConnectedToDevice = false;
                m_DeviceThread.disconnectFromDevice();
            }

            // get reference to current device thread for later remove from queue
            CDeviceThread oldDeviceThread = m_DeviceThread;

            // load device module
            // 
            m_logging.addLogLine( "Loading device module...", 
                "TCPThread", 1, this);
            m_OnThreadLoadModuleEventHandler( this, new EventArgs());
            m_logging.addLogLine( "Device module loaded.",
                    "TCPThread", 1, this);

            
            // save items in named groups
            String[][] GroupNames = new String[m_Groups.Count][];
            Boolean[] GroupCyclic = new Boolean[m_Groups.Count];
            String[][] GroupMemberNames = new String[m_Groups.Count][];
            CItem[] items;

            IDictionaryEnumerator enumerator = m_Groups.GetEnumerator();
            enumerator.Reset();
            for( int i = 0; i < m_Groups.Count; i++ )
            {
                enumerator.MoveNext();
                CGroup group = (CGroup)enumerator.Value;
                GroupNames[i] = new String[1];
                GroupNames[i][0] = group.ToString();
                GroupCyclic[i] = group.cyclic;

                // save names of group members

                // get pointer to group items
                items = group.getMembers();
                GroupMemberNames[i] = new String[items.Length];

                for( int j = 0; j < items.Length; j++)
                {
                    GroupMemberNames[i][j] = items[j].ToString();
                }
            }

            // save items in unnamed cyclic group
            items = m_UnnamedCyclicGroup.getMembers();
            String[] UnnamedCyclicGroupItems = new String[items.Length];
            for( int j = 0; j < items.Length; j++)
            {
                UnnamedCyclicGroupItems[j] = items[j].ToString();
            }

            // Cleanup runs against the old thread after the snapshot, so the old queue entries go
            // away and the tables are empty for the rebuild.
            cleanupAndRemoveFromDeviceThread( oldDeviceThread );

            // reinitalize groups
            for( int i = 0; i < GroupNames.Length; i++ )
            {
                CGroup group = new CGroup( GroupNames[i][0] );
                group.cyclic = GroupCyclic[i];
                items = m_DeviceThread.getItems( GroupMemberNames[i] );
                group.addMembers( items );
                m_Groups.Add( GroupNames[i][0], group );

                // add cyclic items
                if ( group.cyclic == true )
                {
                    foreach( CItem it in items )
                    {
                        // Each re-added cyclic item starts with its newValue status set in its
                        // group.
                        group.getItemStatus( it ).newValue = true;
                    }

                    m_DeviceThread.cyclicQueue.addItems( items );
                }
            }

            // reinitalize unnamed cyclic group
            items = m_DeviceThread.getItems( UnnamedCyclicGroupItems );
            m_UnnamedCyclicGroup.addMembers( items );
            // The rebuilt unnamed cyclic group is marked cyclic and all its items are queued on
            // the new device thread.
            m_UnnamedCyclicGroup.cyclic = true;
            foreach( CItem it in items )
            {
                m_UnnamedCyclicGroup.getItemStatus( it ).newValue = true;
            }

            m_DeviceThread.cyclicQueue.addItems( items );
            

            // reconnect to device
            if ( wasConnectedToDevice == true )
            {
                m_bConnectedToDevice = true;
                m_DeviceThread.connectToDevice();
            }
        }

    }
}
