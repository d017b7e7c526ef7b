/*
 * Declares a channel that carries typed values over numbered streams. Typed writers put bytes, 16-
 * and 32-bit integers, strings and arrays of each into an output buffer. Typed readers take the
 * same types from an input buffer. Each typed read and write names a stream by an int and takes a
 * description string along with the value.
 */
using System;

namespace IXRIRIO.BaseInterfaces
{
	/// <summary>
	/// Stream based communication: up to three logical streams over one connection,
	/// carrying named, typed values. Implemented by IXRIRIO.allSbcModules.CFramer.
	/// </summary>
	public interface IfSbc
	{
		bool isConnected { get; }
		bool isServer { get; }
		bool ping();
		bool pong();
		void closeAll();
		int getProtocolNumber();

		/// <summary>
		/// Besides the stream number, takes an acknowledgement flag, an acknowledgement buffer size
		/// and a priority.
		/// </summary>
		void openStream(int a_nStream, bool a_bSendAck, int a_nAckBufferSize, int a_nPriority);
		void closeStream(int a_nStream);
		void setSharedSecrect(int a_nStream, string a_strSharedSecret);

		void clearWriteBuffer(int a_nStream);
		void writeBuffer(int a_nStream);
		/// <summary>
		/// The bool selects whether the secret set with setSharedSecrect for this stream is used.
		/// </summary>
		void writeBuffer(int a_nStream, bool a_bUseSharedSecret);
		/// <summary>
		/// Returns a bool and waits up to the given timeout.
		/// </summary>
		bool isDataAvailable(int a_nStream, int a_nTimeout);
		void dropCurrentBlockInInputBuffer(int a_nStream);

		void writeBYTEToOutputBuffer(int a_nStream, byte a_nByte, string a_strDesc);
		void writeInt16ToOutputBuffer(int a_nStream, short a_nInt16, string a_strDesc);
		void writeInt32ToOutputBuffer(int a_nStream, int a_nInt32, string a_strDesc);
		void writeStringToOutputBuffer(int a_nStream, string a_strString, string a_strDesc);
		void writeBYTEArrayToOutputBuffer(int a_nStream, byte[] a_nBytes, string a_strDesc);
		void writeInt16ArrayToOutputBuffer(int a_nStream, short[] a_nInt16s, string a_strDesc);
		void writeInt32ArrayToOutputBuffer(int a_nStream, int[] a_nInt32s, string a_strDesc);
		void writeStringArrayToOutputBuffer(int a_nStream, string[] a_strStrings, string a_strDesc);

		/// <summary>
		/// Each reader returns the value directly instead of through an out parameter, unlike the
		/// IfSdc calls.
		/// </summary>
		byte readBYTEFromInputBuffer(int a_nStream, string a_strDesc);
		short readInt16FromInputBuffer(int a_nStream, string a_strDesc);
		int readInt32FromInputBuffer(int a_nStream, string a_strDesc);
		string readStringFromInputBuffer(int a_nStream, string a_strDesc);
		byte[] readBYTEArrayFromInputBuffer(int a_nStream, string a_strDesc);
		short[] readInt16ArrayFromInputBuffer(int a_nStream, string a_strDesc);
		int[] readInt32ArrayFromInputBuffer(int a_nStream, string a_strDesc);
		string[] readStringArrayFromInputBuffer(int a_nStream, string a_strDesc);
	}
}
