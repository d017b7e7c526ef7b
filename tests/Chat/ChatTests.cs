/*
 * End-to-end tests of the chat service, most built on a ChatSession that starts a server with two
 * adapters and opens chat windows A and B. They drive the windows on the windows' own threads
 * through ChatSession.on. ServerProcess.WaitFor waits for effects that arrive through the server.
 * Counts of viewable windows titled Chat show when the service starts and stops, and text,
 * whiteboard strokes and files are checked on the receiving side. The last test runs the chat
 * formatter over a loopback connection with no window, and the Chat collection keeps these tests
 * from running in parallel on the shared display.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IXRIRIO.Tests.Server;
using Xunit;

namespace IXRIRIO.Tests.Chat
{
  [Collection("Chat")]
  public class ChatTests
  {
    [Fact]
    public void ServiceStartsForEachUserAndStopsWhenTheLastLeaves()
    {
      // With false, the adapters connect but request no chat, so the count starts at zero.
      using (ChatSession s = new ChatSession(false))
      {
        Assert.Equal(0, ChatSession.windows());
        s.A = ChatSession.request(s.ClientA, "A", out s.HandleA);
        // A's window and the server's
        Assert.True(ServerProcess.WaitFor(() => ChatSession.windows() == 2, 10000), "windows: " + ChatSession.windows());
        // B adds only its own window because the server's window already exists, which takes the
        // count from 2 to 3.
        s.B = ChatSession.request(s.ClientB, "B", out s.HandleB);
        Assert.True(ServerProcess.WaitFor(() => ChatSession.windows() == 3, 10000), "windows: " + ChatSession.windows());

        // A leaves: the server's service goes on for B
        s.ClientA.releaseAdditonalService(s.HandleA);
        // Set to -1 so that Dispose, which releases only handles of 0 or more, does not release
        // this one again.
        s.HandleA = -1;
        Assert.True(ServerProcess.WaitFor(() => ChatSession.windows() == 2, 10000), "windows: " + ChatSession.windows());
        // Releasing the service disposes A's window in this process.
        Assert.True(s.A.IsDisposed);

        // B leaves without releasing: the service stops and the server's window closes
        s.ClientB.disconnectFromServer();
        // The connection is gone, so Dispose must not try to release B's handle.
        s.HandleB = -1;
        Assert.True(ServerProcess.WaitFor(() => ChatSession.windows() == 0, 10000), "windows: " + ChatSession.windows());
      }
    }
  
    [Fact]
    public void TextTypedOnOneSideArrivesOnTheOther()
    {
      using (ChatSession s = new ChatSession())
      {
        // Controls are touched only on the window's thread: the test types the text, then presses
        // Send.
        ChatSession.on(s.A, () =>
        {
          ChatSession.control(s.A, "m_ctrlMessageTextBox").Text = "hello from A";
          ((Button)ChatSession.control(s.A, "m_ctrlSendButton")).PerformClick();
        });
        Control history = ChatSession.control(s.B, "m_ctrlHistoryTextBox");
        // B's history prefixes the line with the sender's user name; WaitFor rereads it on B's
        // thread for up to 10 s.
        Assert.True(ServerProcess.WaitFor(() => ChatSession.on(history, () => history.Text).Contains("A: hello from A"), 10000),
          "B shows: " + ChatSession.on(history, () => history.Text));
      }
    }

    [Fact]
    public void StrokeDrawnOnOneSideIsReplayedOnTheOther()
    {
      using (ChatSession s = new ChatSession())
      {
        // Opens A's whiteboard; Single asserts that no other board is open in this process.
        ChatSession.on(s.A, () => ((Button)ChatSession.control(s.A, "m_ctrlWhiteBoardButton")).PerformClick());
        Form boardA = ChatSession.forms("CWhiteBoardForm").Single();
        ChatSession.on(boardA, () =>
        {
          // A left-button stroke from (20,50) to (120,50) in two moves, raised through the
          // protected handlers as the window system would.
          ChatSession.raise(boardA, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 20, 50, 0));
          ChatSession.raise(boardA, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 70, 50, 0));
          ChatSession.raise(boardA, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 120, 50, 0));
          ChatSession.raise(boardA, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 120, 50, 0));
        });

        // B's whiteboard opens with the stroke
        Form boardB = null;
        // B's board is the CWhiteBoardForm that is not A's, and the test waits for it to appear.
        Assert.True(ServerProcess.WaitFor(() => (boardB = ChatSession.forms("CWhiteBoardForm").FirstOrDefault(f => f != boardA)) != null, 10000));
        using (Bitmap bmp = ChatSession.on(boardB, () => { Bitmap b = new Bitmap(boardB.ClientSize.Width, boardB.ClientSize.Height); boardB.DrawToBitmap(b, new Rectangle(Point.Empty, b.Size)); return b; }))
        {
          // dark(x, y) is the lowest brightness, scaled 0-255, over the five pixels y-2 to y+2, so
          // a line one or two pixels off 50 still counts.
          Func<int, int, int> dark = (x, y) => Enumerable.Range(y - 2, 5).Min(yy => (int)(bmp.GetPixel(x, yy).GetBrightness() * 255));
          // Point 70 checks the first segment and 100 the second; at 90, 40 pixels below the
          // stroke, the board must stay light.
          Assert.True(dark(70, 50) < 128, "no stroke at 70,50");
          Assert.True(dark(100, 50) < 128, "no stroke at 100,50");
          Assert.True(dark(70, 90) > 200, "paint below the stroke");
        }
      }
      // the whiteboards close with their chat windows
      Assert.Empty(ChatSession.forms("CWhiteBoardForm"));
    }

    [Fact]
    public void FastDragKeepsEverySegmentOnTheBoard()
    {
      using (ChatSession s = new ChatSession())
      {
        ChatSession.on(s.A, () => ((Button)ChatSession.control(s.A, "m_ctrlWhiteBoardButton")).PerformClick());
        Form board = ChatSession.forms("CWhiteBoardForm").Single();
        // several moves before the queued repaint runs: the board then holds the whole stroke
        using (Bitmap bmp = ChatSession.on(board, () =>
        {
          // The moves and the capture run in one Invoke, so no queued repaint runs between them.
          // x=45 lies on the first segment (20 to 70). The grey fill has a brightness of about
          // 128, above the threshold of 100, so only a painted stroke passes.
          ChatSession.raise(board, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 20, 50, 0));
          ChatSession.raise(board, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 70, 50, 0));
          ChatSession.raise(board, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 120, 50, 0));
          Bitmap b = new Bitmap(board.ClientSize.Width, board.ClientSize.Height);
          using (Graphics g = Graphics.FromImage(b)) g.Clear(Color.Gray);
          board.DrawToBitmap(b, new Rectangle(Point.Empty, b.Size));
          return b;
        }))
          Assert.True(Enumerable.Range(48, 5).Min(y => (int)(bmp.GetPixel(45, y).GetBrightness() * 255)) < 100, "first segment missing");
      }
    }
  
    [Fact]
    public void FileOfferedOnOneSideIsAcceptedAndArrivesWholeWithProgress()
    {
      // A fresh directory for each run, removed in finally.
      string dir = Path.Combine(Path.GetTempPath(), "chat" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(dir);
      try
      {
        byte[] data = new byte[100000];
        // A fixed seed gives the same 100000 bytes every run.
        new Random(1).NextBytes(data);
        string source = Path.Combine(dir, "data.bin"), target = Path.Combine(dir, "received.bin");
        File.WriteAllBytes(source, data);
        using (ChatSession s = new ChatSession())
        {
          // A picks the file, B is asked where to save it
          ChatSession.answerFileDialog("Open", source);
          // The save dialog's title names the sender, the file and its size; B answers with the
          // target path.
          ChatSession.answerFileDialog("A sends data.bin (100000 bytes): save as", target);
          // BeginInvoke, not Invoke: the click opens modal file dialogs that the background
          // answerers close, so this thread must go on polling.
          s.A.BeginInvoke((Action)(() => ((Button)ChatSession.control(s.A, "m_ctrlFileButton")).PerformClick()));

          // Holds, for each progress dialog, every bar value seen while polling.
          Dictionary<Form, HashSet<int>> progress = new Dictionary<Form, HashSet<int>>();
          Control history = ChatSession.control(s.B, "m_ctrlHistoryTextBox");
          Assert.True(ServerProcess.WaitFor(() =>
          {
            foreach (Form dlg in ChatSession.forms("CProgressDlg"))
            {
              try
              {
                // Reads the bar on the dialog's thread. A dialog that closes between listing and
                // reading throws, and the catch skips it.
                int value = ChatSession.on(dlg, () => ((ProgressBar)ChatSession.control(dlg, "m_ctrlProgressBar")).Value);
                if (!progress.ContainsKey(dlg)) progress[dlg] = new HashSet<int>();
                progress[dlg].Add(value);
              }
              catch (Exception) { }   // closed meanwhile
            }
            // The transfer counts as done once B's history reports the received file.
            return ChatSession.on(history, () => history.Text).Contains("received.bin received.");
          }, 20000), "B shows: " + ChatSession.on(history, () => history.Text));

          Assert.Equal(data, File.ReadAllBytes(target));
          Assert.Equal(2, progress.Count);     // sender's and receiver's
          // Each side must have shown a value strictly between 0 and 100, which it can only do
          // while the transfer runs.
          Assert.All(progress.Values, v => Assert.Contains(v, p => p > 0 && p < 100));
        }
      }
      finally
      {
        Directory.Delete(dir, true);
      }
    }
  
    [Fact]
    public void RefusedFileIsNotSent()
    {
      // An empty temporary file, hence "0 bytes" in the save dialog's title.
      string source = Path.GetTempFileName();
      try
      {
        using (ChatSession s = new ChatSession())
        {
          ChatSession.answerFileDialog("Open", source);
          // A null file name makes the answerer press Cancel in B's save dialog.
          ChatSession.answerFileDialog("A sends " + Path.GetFileName(source) + " (0 bytes): save as", null);
          s.A.BeginInvoke((Action)(() => ((Button)ChatSession.control(s.A, "m_ctrlFileButton")).PerformClick()));
          Control history = ChatSession.control(s.A, "m_ctrlHistoryTextBox");
          // The refusal appears in A's history under B's name.
          Assert.True(ServerProcess.WaitFor(() => ChatSession.on(history, () => history.Text).Contains("B: The file was refused."), 20000),
            "A shows: " + ChatSession.on(history, () => history.Text));
          // With the file refused, no progress dialog opens.
          Assert.Empty(ChatSession.forms("CProgressDlg"));
        }
      }
      finally
      {
        File.Delete(source);
      }
    }

    [Fact]
    public void ASoapObjectOfATypeTheChatDoesNotSendIsRefused()
    {
      // Connects to itself, so what the client side writes, the server side reads.
      using (CommStack.SbcConnection c = new CommStack.SbcConnection(CommStack.SbcConnection.SELF))
      {
        IXRIRIO.ChatAS_CS.CMyFormatter formatter = new IXRIRIO.ChatAS_CS.CMyFormatter();
        // pass serializes an object as sent by user A, flushes it, reads it on the other side
        // within 5 s and deserializes it.
        Func<object, object> pass = o =>
        {
          formatter.Serialize(c.clientSbc, o, "A");
          c.clientSbc.writeBuffer();
          c.serverSbc.readBuffer(5000);
          string strTransmitter;
          return formatter.Deserialize(c.serverSbc, out strTransmitter);
        };
        IXRIRIO.ChatAS_CS.CFile file = new IXRIRIO.ChatAS_CS.CFile();
        file.data = new byte[] { 1, 2, 3 };
        Assert.Equal(new byte[] { 1, 2, 3 }, ((IXRIRIO.ChatAS_CS.CFile)pass(file)).data);
        // An object of a type the chat does not send makes pass throw SerializationException.
        Assert.Throws<System.Runtime.Serialization.SerializationException>(() => pass(new Uri("http://localhost/")));
      }
    }
  }
}
