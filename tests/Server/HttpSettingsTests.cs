/*
 * Tests the server's web settings page over HTTP with password authentication, and the request
 * header parser on its own. get sends one request, handles error statuses as a normal response
 * instead of an exception, and returns the status and body. The page is asked for with the right,
 * a wrong and no password, then used to move the TCP port and change the password. A later adapter
 * connect checks that the TCP side asks for the new password too.
 */
using System;
using System.IO;
using System.Net;
using IXRIRIO.SdcProtocolAdapter_CS;
using Xunit;

namespace IXRIRIO.Tests.Server
{
  public class HttpSettingsTests
  {
    static HttpStatusCode get(int a_nPort, string a_strPath, string a_strPassword, out string a_strBody)
    {
      HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + a_nPort + a_strPath);
      request.Proxy = null;
      request.Timeout = 20000;
      if (a_strPassword != null)
        request.Credentials = new NetworkCredential("admin", a_strPassword);
      HttpWebResponse response;
      try
      {
        response = (HttpWebResponse)request.GetResponse();
      }
      catch (WebException e) when (e.Response != null)
      {
        // A 401 or other error status arrives as a WebException that carries a response, which is
        // read like any other. Without a response, for example on a timeout, the exception goes
        // up.
        response = (HttpWebResponse)e.Response;
      }
      using (response)
      using (StreamReader reader = new StreamReader(response.GetResponseStream()))
      {
        a_strBody = reader.ReadToEnd();
        return response.StatusCode;
      }
    }

    [Fact]
    public void SettingsPageChangesPortAndPasswordWithDigestAuthentication()
    {
      using (ServerProcess server = new ServerProcess("/password:first"))
      {
        // The HTTP listener can start later than the process, so the test waits up to 10 s for its
        // port.
        Assert.True(ServerProcess.WaitFor(() => ServerProcess.IsListening(server.HttpPort), 10000));
        string body;
        // No credentials and a wrong password both give 401.
        Assert.Equal(HttpStatusCode.Unauthorized, get(server.HttpPort, "/", null, out body));
        Assert.Equal(HttpStatusCode.Unauthorized, get(server.HttpPort, "/", "wrong", out body));
        Assert.Equal(HttpStatusCode.OK, get(server.HttpPort, "/", "first", out body));
        // The root page points to process_eng.html.
        Assert.Contains("process_eng.html", body);

        Assert.Equal(HttpStatusCode.OK, get(server.HttpPort, "/process_eng.html", "first", out body));
        Assert.Contains("name=\"PORT\" value=" + server.Port, body);
        // The page shows the current TCP port and the read/write password option selected.
        Assert.Contains("value=\"RWPASSWORD\" checked=checked", body);

        // passwords that differ are refused with the error page
        Assert.Equal(HttpStatusCode.OK, get(server.HttpPort, "/process_eng.html?PORT=" + server.Port + "&PASSWORDRADIO=RWPASSWORD&RWPASSWORD=a&RWPASSWORD2=b&READONLYPASSWORD=&READONLYPASSWORD2=", "first", out body));
        // The refusal comes as a page with status 200, not as an HTTP error.
        Assert.Contains("The two read/write passwords differ.", body);

        // A port with no listener, for the server's TCP side to move to.
        int newPort = ServerProcess.FreePort();
        Assert.Equal(HttpStatusCode.OK, get(server.HttpPort, "/process_eng.html?PORT=" + newPort + "&PASSWORDRADIO=RWPASSWORD&RWPASSWORD=second&RWPASSWORD2=second&READONLYPASSWORD=&READONLYPASSWORD2=", "first", out body));
        // Only the TCP port moves. The requests below still reach the page on server.HttpPort.
        Assert.True(ServerProcess.WaitFor(() => ServerProcess.IsListening(newPort), 10000), "TCP port moved");
        // The old password no longer opens the page; the new one does.
        Assert.Equal(HttpStatusCode.Unauthorized, get(server.HttpPort, "/process_eng.html", "first", out body));
        Assert.Equal(HttpStatusCode.OK, get(server.HttpPort, "/process_eng.html", "second", out body));
        Assert.Contains("name=\"PORT\" value=" + newPort, body);

        // the TCP port asks for the new password as well
        System.Threading.Thread dialogs = PasswordTests.answerPasswordDialogs("second");
        CSdcProtocolAdapter pa = ServerProcess.Adapter(newPort, "DEMO");
        pa.connectToServer(10000, 0, 0);
        Assert.True(dialogs.Join(5000), "password asked");
        pa.disconnectFromServer();
      }
    }

    [Fact]
    public void HeadRequestAndUtf8PathAreParsed()
    {
      HTTPUtils.CHTTPServerHeaderParser header = new HTTPUtils.CHTTPServerHeaderParser();
      header.parse(new[] { "HEAD /index.html HTTP/1.1", "Host: 127.0.0.1" });
      // HEAD maps to HEADER, and %C3%BC, the UTF-8 encoding of ü, must come back as that single
      // character.
      Assert.Equal(HTTPUtils.CHTTPUtils.HTTPCommands.HEADER, header.HTTPCommand);
      Assert.Equal("/Pr\u00fcfung.html", HTTPUtils.CHTTPServerHeaderParser.convertUriToString("/Pr%C3%BCfung.html"));
    }

    [Fact]
    public void ARefusedSettingsRequestChangesNothing()
    {
      using (ServerProcess server = new ServerProcess("/password:first"))
      {
        Assert.True(ServerProcess.WaitFor(() => ServerProcess.IsListening(server.HttpPort), 10000));
        string body;
        get(server.HttpPort, "/process_eng.html?PORT=" + ServerProcess.FreePort() + "&PASSWORDRADIO=NOPASSWORD&RWPASSWORD=a&RWPASSWORD2=b&READONLYPASSWORD=&READONLYPASSWORD2=", "first", out body);
        // NOPASSWORD is chosen, but the differing read/write passwords still refuse the whole
        // request.
        Assert.Contains("The two read/write passwords differ.", body);
        Assert.Equal(HttpStatusCode.OK, get(server.HttpPort, "/process_eng.html", "first", out body));
        // The port and the password option are the same as before the refused request.
        Assert.Contains("name=\"PORT\" value=" + server.Port, body);
        Assert.Contains("value=\"RWPASSWORD\" checked=checked", body);
      }
    }
  }
}
