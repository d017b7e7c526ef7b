/*
 * The project's wrapper over Windows' Simple MAPI (mapi32.dll), used by the crash dialog to mail a
 * report with the default mail client: Logon opens a MAPI session, AddRecip and Attach collect the
 * recipients and files, Send hands one message to MAPISendMail, Logoff ends the session. Every call
 * keeps the MAPI result code, and Error() gives its text.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Web;

namespace IXRIRIO.Win32Mapi
{
	public class CMapi
	{
		#region pinvoke
		[DllImport( "mapi32.dll", CharSet=CharSet.Ansi )]
		private static extern uint MAPILogon( IntPtr ulUIParam, string lpszProfileName, string lpszPassword, uint flFlags, uint ulReserved, out IntPtr lplhSession );

		[DllImport( "mapi32.dll", CharSet=CharSet.Ansi )]
		private static extern uint MAPISendMail( IntPtr lhSession, IntPtr ulUIParam, MapiMessage lpMessage, uint flFlags, uint ulReserved );

		[DllImport( "mapi32.dll" )]
		private static extern uint MAPILogoff( IntPtr lhSession, IntPtr ulUIParam, uint flFlags, uint ulReserved );

		[StructLayout( LayoutKind.Sequential, CharSet=CharSet.Ansi )]
		private class MapiMessage
		{
			public uint ulReserved;
			public string lpszSubject;
			public string lpszNoteText;
			public string lpszMessageType;
			public string lpszDateReceived;
			public string lpszConversationID;
			public uint flFlags;
			public IntPtr lpOriginator;
			public uint nRecipCount;
			public IntPtr lpRecips;
			public uint nFileCount;
			public IntPtr lpFiles;
		}

		[StructLayout( LayoutKind.Sequential, CharSet=CharSet.Ansi )]
		private struct MapiRecipDesc
		{
			public uint ulReserved;
			public uint ulRecipClass;
			public string lpszName;
			public string lpszAddress;
			public uint ulEIDSize;
			public IntPtr lpEntryID;
		}

		[StructLayout( LayoutKind.Sequential, CharSet=CharSet.Ansi )]
		private struct MapiFileDesc
		{
			public uint ulReserved;
			public uint flFlags;
			public uint nPosition;
			public string lpszPathName;
			public string lpszFileName;
			public IntPtr lpFileType;
		}

		private const uint MAPI_LOGON_UI		= 0x00000001;
		private const uint MAPI_NEW_SESSION	= 0x00000002;
		private const uint MAPI_TO				= 1;
		private const uint MAPI_CC				= 2;
		/// <summary>
		/// The MAPI stub returns this when no mail client (no MAPI implementation) can be loaded.
		/// </summary>
		private const uint MAPI_E_CALL_FAILED	= 0x80004005;
		#endregion // pinvoke

		private static readonly string[] s_errors = {
			"OK", "User abort", "General MAPI failure", "MAPI login failure", "Disk full",
			"Insufficient memory", "Access denied", "Unknown error", "Too many sessions", "Too many files",
			"Too many recipients", "Attachment not found", "Attachment open failure", "Attachment write failure",
			"Unknown recipient", "Bad recipient type", "No messages", "Invalid message", "Text too large",
			"Invalid session", "Type not supported", "Ambiguous recipient", "Message in use", "Network failure",
			"Invalid edit fields", "Invalid recipients", "Not supported"
		};

		private IntPtr m_session = IntPtr.Zero;
		private IntPtr m_hwnd = IntPtr.Zero;
		private uint m_nError = 0;
		private ArrayList m_recips = new ArrayList();
		private ArrayList m_files = new ArrayList();

		public bool Logon( IntPtr a_hwnd )
		{
			m_hwnd = a_hwnd;
			m_nError = MAPILogon( a_hwnd, null, null, MAPI_LOGON_UI | MAPI_NEW_SESSION, 0, out m_session );
			return m_nError == 0;
		}

		public void Logoff()
		{
			if ( m_session == IntPtr.Zero )
				return;
			m_nError = MAPILogoff( m_session, m_hwnd, 0, 0 );
			m_session = IntPtr.Zero;
		}

		/// <summary>
		/// Adds a To (or Cc) recipient by its SMTP address; without a name the address is shown.
		/// </summary>
		public void AddRecip( string a_strAddress, string a_strName, bool a_bCc )
		{
			MapiRecipDesc recip = new MapiRecipDesc();
			recip.ulRecipClass = a_bCc ? MAPI_CC : MAPI_TO;
			recip.lpszName = a_strName != null ? a_strName : a_strAddress;
			recip.lpszAddress = "SMTP:" + a_strAddress;
			m_recips.Add( recip );
		}

		public void Attach( string a_strPath )
		{
			MapiFileDesc file = new MapiFileDesc();
			file.nPosition = 0xFFFFFFFF; // not placed in the text
			file.lpszPathName = a_strPath;
			m_files.Add( file );
		}

		/// <summary>
		/// Sends one message with the collected recipients and files, which are cleared afterwards.
		/// </summary>
		public bool Send( string a_strSubject, string a_strText )
		{
			MapiMessage msg = new MapiMessage();
			msg.lpszSubject = a_strSubject;
			msg.lpszNoteText = a_strText;
			msg.nRecipCount = (uint) m_recips.Count;
			msg.lpRecips = toUnmanaged( m_recips, typeof(MapiRecipDesc) );
			msg.nFileCount = (uint) m_files.Count;
			msg.lpFiles = toUnmanaged( m_files, typeof(MapiFileDesc) );
			try
			{
				m_nError = MAPISendMail( m_session, m_hwnd, msg, MAPI_LOGON_UI, 0 );
			}
			finally
			{
				freeUnmanaged( msg.lpRecips, m_recips.Count, typeof(MapiRecipDesc) );
				freeUnmanaged( msg.lpFiles, m_files.Count, typeof(MapiFileDesc) );
				m_recips.Clear();
				m_files.Clear();
			}
			return m_nError == 0;
		}

		public string Error()
		{
			if ( m_nError == MAPI_E_CALL_FAILED )
				return "No e-mail client is installed [0x80004005]";
			if ( m_nError < s_errors.Length )
				return s_errors[m_nError] + " [" + m_nError + "]";
			return "MAPI error [0x" + m_nError.ToString( "X8" ) + "]";
		}

		/// <summary>
		/// Text as HTML: special characters escaped, each line break a &lt;br&gt;.
		/// </summary>
		public static string convertToHTMLString( string a_strText )
		{
			return HttpUtility.HtmlEncode( a_strText ).Replace( "\r\n", "\n" ).Replace( "\n", "<br>\r\n" );
		}

		private static IntPtr toUnmanaged( ArrayList a_list, Type a_type )
		{
			if ( a_list.Count == 0 )
				return IntPtr.Zero;
			int size = Marshal.SizeOf( a_type );
			IntPtr ptr = Marshal.AllocHGlobal( size * a_list.Count );
			for ( int i = 0; i < a_list.Count; i++ )
				Marshal.StructureToPtr( a_list[i], new IntPtr( ptr.ToInt64() + i * size ), false );
			return ptr;
		}

		private static void freeUnmanaged( IntPtr a_ptr, int a_nCount, Type a_type )
		{
			if ( a_ptr == IntPtr.Zero )
				return;
			int size = Marshal.SizeOf( a_type );
			for ( int i = 0; i < a_nCount; i++ )
				Marshal.DestroyStructure( new IntPtr( a_ptr.ToInt64() + i * size ), a_type );
			Marshal.FreeHGlobal( a_ptr );
		}
	}
}
