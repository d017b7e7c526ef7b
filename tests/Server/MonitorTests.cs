/*
 * Starts a local SMTP server on a free port, points the server's e-mail notification at it, and
 * checks the mails sent by the test notification and by a monitor function. The SMTP server is
 * stopped in the finally block even when the server process or an assertion fails. Order matters:
 * a monitor function is refused until a notification method is set.
 */
using System;
using System.Linq;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.SdcProtocolAdapter_CS;
using netDumbster.smtp;
using Xunit;

namespace IXRIRIO.Tests.Server
{
  public class MonitorTests
  {
    [Fact]
    public void MonitorFunctionMailsTheEvaluatedTermThroughSmtp()
    {
      SimpleSmtpServer smtp = SimpleSmtpServer.Start(ServerProcess.FreePort());
      try
      {
        using (ServerProcess server = new ServerProcess("/onlylocal"))
        {
          CSdcProtocolAdapter pa = server.Connect();
          pa.connectToDevice();
          // Receives the monitor function's handle, used later to read the function back and to
          // remove it.
          int handle;
          // a monitor function needs a notification method first
          Assert.Throws<CGetLastErrorException>(() => pa.registerMonitorFunction("Level", "[0] < 5", "Level $[0]$ too high", new[] { "103" }, 0, out handle));

          // POP before SMTP: parameters incomplete are refused; without a POP3 login no mail goes out
          string smtpServer = "127.0.0.1:" + smtp.Configuration.Port;
          // With pop3 the call below passes eight fields; this list of six is refused.
          Assert.Throws<CGetLastErrorException>(() => pa.setNotificationMethod(new[] { "EMAIL", "scs@example.com", "admin@example.com", smtpServer, "pop3", "user" }));
          // The POP3 address is a free port where nothing listens, so testNotification sends no
          // mail.
          pa.setNotificationMethod(new[] { "EMAIL", "scs@example.com", "admin@example.com", smtpServer, "pop3", "user", "pw", "127.0.0.1:" + ServerProcess.FreePort() });
          pa.testNotification();
          Assert.Equal(0, smtp.ReceivedEmailCount);

          // "none" in the fifth field skips the POP3 step. Two recipients are separated by a
          // semicolon.
          string[] notify = { "EMAIL", "scs@example.com", "admin@example.com;second@example.com", smtpServer, "none" };
          pa.setNotificationMethod(notify);
          // The method comes back exactly as it was set, field for field.
          Assert.Equal(notify, pa.getNotificationMethod());
          pa.testNotification();
          // The test mail is the first and only mail so far.
          Assert.Equal(1, smtp.ReceivedEmailCount);
          Assert.Contains("test", smtp.ReceivedEmail[0].Headers["Subject"]);
          Assert.Equal(2, smtp.ReceivedEmail[0].ToAddresses.Length);

          byte result;
          // 12.5 is written before the function is registered, so its first evaluation already
          // sees it.
          pa.writeSync("103", "12.5", out result);
          pa.registerMonitorFunction("Level", "[0] < 5", "Level $[0]$ too high", new[] { "103" }, 0, out handle);
          Assert.Equal(1, pa.getMonitorFunctionCount());
          Assert.Equal(new[] { handle }, pa.getMonitorFunctions());
          string name, function, message;
          string[] items;
          int flags;
          pa.getMonitorFunction(handle, out name, out function, out message, out items, out flags);
          Assert.Equal(new object[] { "Level", "[0] < 5", "Level $[0]$ too high", 0 }, new object[] { name, function, message, flags });
          Assert.Equal(new[] { "103" }, items);

          // the term is false for 12.5: a warning goes out, with the $...$ term evaluated
          Assert.True(ServerProcess.WaitFor(() => smtp.ReceivedEmailCount == 2, 15000), "warning mail");
          // Single picks the one mail with "warning" in its subject and throws if there is more
          // than one.
          SmtpMessage warning = smtp.ReceivedEmail.Single(m => m.Headers["Subject"].Contains("warning"));
          string body = warning.MessageParts[0].BodyData;
          // Commas are replaced so the number matches in either decimal notation.
          Assert.Contains("Level 12.5 too high", body.Replace(",", "."));

          pa.unregisterMonitorFunction(handle);
          Assert.Equal(0, pa.getMonitorFunctionCount());
          // A removed handle is unknown, so a second removal throws.
          Assert.Throws<CGetLastErrorException>(() => pa.unregisterMonitorFunction(handle));
          pa.disconnectFromServer();
        }
      }
      finally
      {
        smtp.Stop();
      }
    }
  }
}
