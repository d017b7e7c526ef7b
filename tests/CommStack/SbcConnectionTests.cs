/*
 * Builds a loopback pair: CGenericServer listens on a free port, CGenericClient connects from a
 * task, and each side's IfSbc is put into a CSbcWrapper for stream 0. The tests queue named, typed
 * values on one side, send them as a frame and read them back by name on the other. They then
 * switch on signing with a shared secret and show that a frame signed with another secret is
 * dropped while the connection stays. They also cover a read under the wrong name, a stray HTTP
 * request on the port and a frame for a stream that does not exist.
 */
using System;
using System.Threading.Tasks;
using IXRIRIO.BaseInterfaces;
using IXRIRIO.CommunicationTools;
using Xunit;

namespace IXRIRIO.Tests.CommStack
{
  /// <summary>
  /// A server (as 033 takes its connections) and a client (as 035 connects) on loopback,
  /// each using the stream-0 wrapper CSbcWrapper.
  /// </summary>
  public sealed class SbcConnection : IDisposable
  {
    /// <summary>
    /// Protocol numbers handed to connectToServer; the constructor checks that the client
    /// connection reports the same one back.
    /// </summary>
    public const int SELF = 0, XML_HTTP = 1;
    public readonly CGenericServer server = new CGenericServer();
    /// <summary>
    /// Both wrappers have no connection until the constructor assigns the server's and the client's
    /// sbc.
    /// </summary>
    public readonly CSbcWrapper serverSbc = new CSbcWrapper(0);
    public readonly CSbcWrapper clientSbc = new CSbcWrapper(0);

    public SbcConnection(int a_nProtocol)
    {
      int port = Server.ServerProcess.FreePort();

      server.startServer(port, true, "test server");
      // The connect runs on its own task so that this thread can poll the server side for the
      // accepted connection at the same time.
      Task<IfSbc> client = Task.Run(() => CGenericClient.connectToServer("127.0.0.1", port, a_nProtocol, 5000, false, "test client"));
      // The poll stores each result in serverSbc as it goes; a timeout is not checked here but by
      // the NotNull below.
      Server.ServerProcess.WaitFor(() => (serverSbc.sbc = server.getServerConnection(false)) != null, 10000);
      Assert.True(client.Wait(10000), "client did not connect");
      clientSbc.sbc = client.Result;
      Assert.NotNull(serverSbc.sbc);
      Assert.Equal(a_nProtocol, clientSbc.sbc.getProtocolNumber());
    }

    /// <summary>
    /// Closes the client side first, then the server side, and only then stops the listener.
    /// </summary>
    public void Dispose()
    {
      clientSbc.closeAll();
      serverSbc.closeAll();
      server.stopServer();
    }
  }

  public class SbcConnectionTests
  {
    [Theory]
    [InlineData(SbcConnection.SELF)]
    [InlineData(SbcConnection.XML_HTTP)]
    public void ServerAndClientExchangeTypedValuesPlainAndSigned(int a_nProtocol)
    {
      // One fresh connection for each protocol in the theory's data.
      using (SbcConnection c = new SbcConnection(a_nProtocol))
      {
        // client request
        c.clientSbc.writeStringToSendBuffer("eng", "Language");
        c.clientSbc.writeBYTEToSendBuffer(0, "Reconnect");
        c.clientSbc.writeStringArrayToSendBuffer(new[] { "COM1", "9600" }, "CommunicationParams");
        // writeBuffer sends every value queued since the last send as one frame; readBuffer waits
        // up to 5000 ms for a frame before the values are read by name.
        c.clientSbc.writeBuffer();
        c.serverSbc.readBuffer(5000);
        Assert.Equal("eng", c.serverSbc.readStringFromInputBuffer("Language"));
        Assert.Equal(0, c.serverSbc.readBYTEFromInputBuffer("Reconnect"));
        Assert.Equal(new[] { "COM1", "9600" }, c.serverSbc.readStringArrayFromInputBuffer("CommunicationParams"));

        // server answer, then both sides sign with the password (MD5), as 033 and 035 do
        c.serverSbc.writeBYTEToSendBuffer(1, "ServerAnswer");
        // The answer goes out before the server sets its secret, so it is sent unsigned; only
        // later frames carry a signature.
        c.serverSbc.sbc.writeBuffer(0, false);
        c.serverSbc.sbc.setSharedSecrect(0, "secret");
        // The client reads the unsigned answer before setting its own secret, so this frame still
        // passes its check.
        c.clientSbc.readBuffer(5000);
        Assert.Equal(1, c.clientSbc.readBYTEFromInputBuffer("ServerAnswer"));
        c.clientSbc.sbc.setSharedSecrect(0, "secret");

        // With both sides holding the same secret, these signed frames carry negative numbers and
        // arrays each way.
        c.clientSbc.writeInt16ToSendBuffer(-12, "Short");
        c.clientSbc.writeInt32ToSendBuffer(123456789, "Int");
        c.clientSbc.writeBOOLToSendBuffer(true, "Bool");
        c.clientSbc.writeBYTEArrayToSendBuffer(new byte[] { 0, 1, 0xFF }, "Bytes");
        c.clientSbc.writeInt16ArrayToSendBuffer(new short[] { 1, -2 }, "Shorts");
        c.clientSbc.writeInt32ArrayToSendBuffer(new[] { 3, -4 }, "Ints");
        c.clientSbc.writeBuffer();
        c.serverSbc.readBuffer(5000);
        Assert.Equal(-12, c.serverSbc.readInt16FromInputBuffer("Short"));
        Assert.Equal(123456789, c.serverSbc.readInt32FromInputBuffer("Int"));
        Assert.True(c.serverSbc.readBOOLFromInputBuffer("Bool"));
        Assert.Equal(new byte[] { 0, 1, 0xFF }, c.serverSbc.readBYTEArrayFromInputBuffer("Bytes"));
        Assert.Equal(new short[] { 1, -2 }, c.serverSbc.readInt16ArrayFromInputBuffer("Shorts"));
        Assert.Equal(new[] { 3, -4 }, c.serverSbc.readInt32ArrayFromInputBuffer("Ints"));

        c.serverSbc.writeStringToSendBuffer("Demo", "ModuleName");
        c.serverSbc.writeBuffer();
        c.clientSbc.readBuffer(5000);
        Assert.Equal("Demo", c.clientSbc.readStringFromInputBuffer("ModuleName"));
      }
    }

    [Fact]
    public void ReadingAValueUnderAnotherNameThrows()
    {
      using (SbcConnection c = new SbcConnection(SbcConnection.SELF))
      {
        c.clientSbc.writeInt32ToSendBuffer(7, "Handle");
        c.clientSbc.writeBuffer();
        c.serverSbc.readBuffer(5000);
        // The frame holds "Handle", not "Flags"; the read throws a plain Exception whose message
        // names the value actually found.
        Exception e = Assert.Throws<Exception>(() => c.serverSbc.readInt32FromInputBuffer("Flags"));
        Assert.Contains("Handle", e.Message);
      }
    }

    [Theory]
    [InlineData("secret", "other")] // signed with the wrong secret
    [InlineData("secret", "")]      // not signed
    [InlineData("", "secret")]      // signed, but the receiver expects no signature
    public void FrameNotSignedWithTheReceiversSecretIsDropped(string a_strServerSecret, string a_strClientSecret)
    {
      using (SbcConnection c = new SbcConnection(SbcConnection.SELF))
      {
        // Each case leaves the two sides with different secrets; an empty secret means no
        // signature is sent or expected.
        c.serverSbc.sbc.setSharedSecrect(0, a_strServerSecret);
        c.clientSbc.sbc.setSharedSecrect(0, a_strClientSecret);
        c.clientSbc.writeStringToSendBuffer("forged", "Command");
        c.clientSbc.writeBuffer();
        // The frame is dropped without a sign: nothing arrives within 1 s.
        Assert.False(c.serverSbc.isDataAvailable(1000));

        // the connection stays, a frame signed with the right secret gets through
        c.clientSbc.sbc.setSharedSecrect(0, a_strServerSecret);
        // The client now uses the server's secret, which in the last case is empty, so this frame
        // goes out unsigned as the server expects.
        c.clientSbc.writeStringToSendBuffer("genuine", "Command");
        c.clientSbc.writeBuffer();
        c.serverSbc.readBuffer(5000);
        Assert.Equal("genuine", c.serverSbc.readStringFromInputBuffer("Command"));
      }
    }

    [Fact]
    public void RequestWithoutSessionIdDoesNotStopTheServerAccepting()
    {
      // Its own server rather than SbcConnection, because the stray request has to arrive before
      // any client connects.
      CGenericServer server = new CGenericServer();
      int port = Server.ServerProcess.FreePort();
      server.startServer(port, true, "test server");
      try
      {
        // e.g. a browser on the port: an HTTP request whose path holds no session id
        using (System.Net.Sockets.TcpClient browser = new System.Net.Sockets.TcpClient("127.0.0.1", port))
        {
          // A minimal HTTP request whose path is just "/", so it carries no session id.
          byte[] request = System.Text.Encoding.ASCII.GetBytes("GET / HTTP/1.1\r\nHost: 127.0.0.1\r\n\r\n");
          browser.GetStream().Write(request, 0, request.Length);
          // Gives the server time to take and handle the request before the real client comes.
          System.Threading.Thread.Sleep(500);
        }
        Task<IfSbc> client = Task.Run(() => CGenericClient.connectToServer("127.0.0.1", port, SbcConnection.SELF, 5000, false, "test client"));
        IfSbc serverConn = null;
        Assert.True(Server.ServerProcess.WaitFor(() => (serverConn = server.getServerConnection(false)) != null, 10000), "no client accepted after it");
        serverConn.closeAll();
        // The client side is closed only if its connect has finished.
        if (client.Wait(10000)) client.Result.closeAll();
      }
      finally
      {
        server.stopServer();
      }
    }

    // the listed input of the read thread: a data frame for a stream that does not exist (0..2 do)
    [Fact]
    public void FrameForAStreamThatDoesNotExistClosesTheConnection()
    {
      using (SbcConnection c = new SbcConnection(SbcConnection.SELF))
      {
        // Casts the client's sbc to CFramer to reach its write formatter and send a hand-built
        // frame.
        allSbcModules.CFramer framer = (allSbcModules.CFramer)c.clientSbc.sbc;
        // Held while the formatter's fields are set and the frame is sent, so no other write can
        // mix into this frame.
        lock (framer.writeFormatter)
        {
          allSbcModules.CDataNode node = framer.writeFormatter.createNode();
          node.name = "Command";
          node.objectByte = 1;
          // An empty ack list and a fresh data list with the one node, so the frame carries
          // nothing but the data for stream "5".
          framer.writeFormatter.ack = new allSbcModules.CAck[0];
          framer.writeFormatter.data = new allSbcModules.CDataNodeCollection();
          framer.writeFormatter.data.Add(node);
          framer.writeFormatter.streamType = "5";
          framer.sendFrame();
        }
        // the server's framer closes instead of staying connected with a dead read thread
        Assert.True(Server.ServerProcess.WaitFor(() => !c.serverSbc.stillConnected(), 5000));
      }
    }
  }
}
