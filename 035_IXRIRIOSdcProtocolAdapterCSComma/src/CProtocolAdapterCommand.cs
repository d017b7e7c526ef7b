/*
 * Runs one request and reply with the server. execute binds the adapter and takes a lock on it.
 * executeInternal clears the shared sbc send buffer, writes the command code, lets the subclass
 * add its arguments in send, transmits the buffer and waits up to readTimeout for the reply. It
 * then checks the leading return byte and lets the subclass parse the remaining fields in read.
 * The lock on the adapter stops two commands from interleaving their writes and reads on the same
 * sbc buffers.
 */
using System.Threading;
using IXRIRIO.CommunicationTools;
using IXRIRIO.CommunicationUtils;

namespace IXRIRIO.SdcProtocolAdapter_CS.Commands {
  abstract class CProtocolAdapterCommand {
    static AutoResetEvent m_newCommandEvent    = new AutoResetEvent(false) ;
    static AutoResetEvent m_commandDoneEvent   = new AutoResetEvent(false) ;

    protected CSdcProtocolAdapter m_ProtocolAdapter ;

    protected abstract byte commandCode { get ; }
    protected abstract int readTimeout { get ; }
    
    protected virtual void send() {}
    protected virtual void read() {}

    /// <summary>
    /// Subclasses normally override only send and read. If this method is overridden, the order
    /// clear, code, arguments, write, read, return byte, fields must be kept, because the reply is
    /// parsed strictly in sequence.
    /// </summary>
    protected virtual void executeInternal() {
      // clear sbc buffer
      m_ProtocolAdapter.sbc.clearWriteBuffer() ;

      // write command code 
      m_ProtocolAdapter.sbc.writeBYTEToSendBuffer(commandCode, "Command");

      // sen command to server
      send() ;

      // communicate with server
      m_ProtocolAdapter.sbc.writeBuffer() ;
      m_ProtocolAdapter.sbc.readBuffer(readTimeout) ;

      // read answer and check return value
      byte returnValue = m_ProtocolAdapter.sbc.readBYTEFromInputBuffer("ReturnValue") ;
      if(returnValue==0) {
        // return-Value ist 0 (=BFALSE) -> Fehlerbedingung aufgetreten
        // Fehler auslesen und an Aufrufer weiterleiten
        throw new CGetLastErrorException(this, m_ProtocolAdapter.getLastError()) ;
      }

      // read runs only after a nonzero return byte, so on a server error every output field keeps
      // its initial value.
      read() ;
    }

    internal void execute(CSdcProtocolAdapter a_Adapter) {
      m_ProtocolAdapter = a_Adapter ;
      if(m_ProtocolAdapter.sbc==null) throw new CommunicationUtils.Exceptions.CNotConnectedException(this) ;
      lock(m_ProtocolAdapter) {
        // Checked again once the lock is held, because the first check ran before this thread
        // waited for the lock.
        if(m_ProtocolAdapter.sbc==null) throw new CommunicationUtils.Exceptions.CNotConnectedException(this) ;
        executeInternal() ;
      }
    }
  }
}
