/*
 * Runs read and write requests against a device protocol adapter on one background worker thread,
 * and can marshal result callbacks to a Windows Forms form. Callers enqueue command objects
 * through the async or sync methods. workerMain dequeues them one at a time, calls executeCommand
 * and then reportResults, and on any exception clears the queue and raises the error event. Queue
 * access is guarded by lock(this), and an AutoResetEvent wakes the worker. Volatile flags for
 * abort, sync done and sync error carry state between caller and worker, and the sync variants and
 * abortAll spin on them while pumping messages.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using IXRIRIO.CommunicationUtils;
using IXRIRIO.PureBaseTools;
using IXRIRIO.SdcCOMInterface;

namespace IXRIRIO.DeviceModule
{
    [ComVisible(false)]
    public class CApplicationTitle
    {
        public CApplicationTitle(string a_strTitle)
        {
            m_strTitle = a_strTitle;
        }
        private string m_strTitle;
        public string applicationTitle
        {
            get { return m_strTitle; }
        }
    }

    /// <summary>
    /// The constructor always assigns the field, so the exposed value is whatever was passed, null
    /// included, and the "eng" initializer never shows.
    /// </summary>
    [ComVisible(false)]
    public class CLanguage
    {
        public CLanguage(string a_strLanguage)
        {
            m_strLanguage = a_strLanguage;
        }
        private string m_strLanguage = "eng";
        public string language
        {
            get { return m_strLanguage; }
        }
    }

    /// <summary>
    /// Carries the item name and raw result string of one read to a ReadResultEventHandler. Numeric
    /// conversion happens only in the properties, so malformed text throws only when IntValue or
    /// DoubleValue is read.
    /// </summary>
    [ComVisible(false)]
    public class CReadItemEventArg : EventArgs
    {
        internal CReadItemEventArg(string a_strItem, string a_strResult)
        {
            m_strResult = a_strResult;
            m_strItem = a_strItem;
        }
        private string m_strResult;
		/// <summary>
		/// Returns the result string (as presented by the SDC interface).
		/// </summary>
        public string Value
        {
            get { return m_strResult; }
        }

		/// <summary>
		/// Returns the result as integer value.
		/// </summary>
		/// <remarks>
		/// The result string can be given in hex (preceeded with 0x or 0X) or in dec coding.
		/// The value is always interpreted in the culture context of the invariant culture.
		/// </remarks>
        public int IntValue
        {
			get 
			{
				// Only the prefix is matched case-insensitively. For example, "0x1A" becomes "1A"
				// and parses in base 16 to 26, and "0xFFFFFFFF" gives -1 because Convert.ToInt32
				// accepts eight hex digits as a signed value.
				if(m_strResult.ToLowerInvariant().StartsWith("0x"))
				{
					return Convert.ToInt32(m_strResult.Substring(2), 16);
				}
				else
				{
					// Decimal text is parsed as a double so that fractional results are accepted,
					// then rounded with Math.Round's default to-even rule: "2.5" gives 2 and "3.5"
					// gives 4.
					return (int)Math.Round(
						double.Parse(m_strResult, CultureInfo.InvariantCulture));
				}
			}
        }

		/// <summary>
		/// Returns the result as double value.
		/// </summary>
		/// <remarks>
		/// The value is always interpreted in the culture context of the invariant culture.
		/// </remarks>
        public double DoubleValue
        {
            get { 
				string value = m_strResult;
				// interpret immediately ","(comma) as "."(dot) seperator regardless control panel settings
				value = value.Replace(",", ".");    // DoubleValue!
                // After the replacement, "12,5" and "12.5" both parse to 12.5 under the invariant
                // culture, and non-numeric text throws FormatException here.
                return double.Parse(value, CultureInfo.InvariantCulture); }
        }

        private string m_strItem;
        public string Item
        {
            get { return m_strItem; }
        }
    }

    /// <summary>
    /// Names the item of a completed write and carries no value, since writeSync only yields an
    /// error code.
    /// </summary>
    [ComVisible(false)]
    public class CWriteItemEventArg : EventArgs
    {
        internal CWriteItemEventArg(string a_strItem)
        {
            m_strItem = a_strItem;
        }
        private string m_strItem;
        public string Item
        {
            get { return m_strItem; }
        }
    }

    [ComVisible(false)]
    public class CErrorEventArg : EventArgs
    {
        internal CErrorEventArg(string a_strItem, string a_strError)
        {
            m_strItem = a_strItem;
            m_strError = a_strError;
        }
        private string m_strError;
        public string error
        {
            get { return m_strError; }
        }
        private string m_strItem;
        public string item
        {
            get { return m_strItem; }
        }
    }

    /// <summary>
    /// The worker loop depends on this contract. executeCommand performs the device call and throws
    /// on any failure after storing text for getErrorText. reportResults delivers the outcome, and
    /// getErrorItem names the item used in the error event.
    /// </summary>
    [ComVisible(false)]
    public abstract class CEasyCommunicationCommand
    {
		public abstract void executeCommand(ISdcCOMInterface a_ProtocolAdapter);
		public abstract string getErrorText();
        public abstract void reportResults(CMyWorkerThread a_parentThread);
		public abstract string getErrorItem();
    }

    [ComVisible(false)]
    public class CReadItemCommand : CEasyCommunicationCommand
    {
        public delegate void ReadResultEventHandler(object a_Sender, CReadItemEventArg a_ReadEventArgs);
        /// <summary>
        /// This is a public field, not an event, and null means reportResults does nothing.
        /// </summary>
        public ReadResultEventHandler readResult;

		/// <summary>
		/// When set, callbacks are marshalled to this form's thread through Invoke; when null, they
		/// run on the worker thread.
		/// </summary>
		private Form m_invokeForm;
		public Form invokeForm
		{
			set { m_invokeForm = value; }
		}
        public override string getErrorItem()
        {
            return m_strItem;
        }
        internal CReadItemCommand(string a_strItem, string a_strLanguage)
        {
            m_strItem = a_strItem;
            m_strLanguage = a_strLanguage;
        }
        private string m_strItem;
        private string m_strData; /// returned result
        private string m_strLanguage = "eng";
		
		private string m_strErrorMessage = "";   /// error message if read didn't succeed

		/// <summary>
		/// Stores the read value in m_strData for reportResults. Adapter exceptions record their
		/// text and propagate unchanged, so workerMain's catch handles them.
		/// </summary>
		public override void executeCommand(ISdcCOMInterface a_ProtocolAdapter)
		{
			byte errorCode = 0;
			try
			{
				a_ProtocolAdapter.getProtocolAdapter().readItem(m_strItem, out m_strData, out errorCode);
			}
			catch(CGetLastErrorException e)
			{
				// CGetLastErrorException is rendered through its ToString overload with the
				// command's language, while other exceptions use the standard ToString, which
				// includes the stack trace.
				m_strErrorMessage = e.ToString(m_strLanguage);
				throw;
			}
			catch(Exception e)
			{
				m_strErrorMessage = e.ToString();
				throw;
			}

			if (errorCode != 0) // something went wrong (e.g. device was disconnected)
			{
				// A nonzero code means the call returned but failed. getReadError turns the code
				// into text, and the bare exception only unwinds to workerMain, which reads the
				// text back through getErrorText.
				a_ProtocolAdapter.getReadError(m_strItem, errorCode, out m_strErrorMessage);
				throw new Exception();   // abort and handle throw in calling code
			}
		}

		public override string getErrorText()
		{
			return m_strErrorMessage;
		}

        /// <summary>
        /// Waits in 20 ms steps for the form's window handle, stopping when the form is disposed or
        /// the parent thread terminates. Without a handle it throws, so the failure takes the error
        /// path. Any exception, including one from the callback, overwrites the error text with its
        /// Message and is rethrown.
        /// </summary>
        public override void reportResults(CMyWorkerThread a_parentThread)
        {
            if(readResult != null)
            {
                 try
                {
				  if(m_invokeForm != null) 
				  {
					while(!m_invokeForm.IsHandleCreated && !m_invokeForm.IsDisposed)
					{
						System.Threading.Thread.Sleep(20);
                        if (a_parentThread.isTerminating)
                        {
                            break;
                        }
					}
					if(m_invokeForm.IsHandleCreated)
					{
						// Invoke blocks the worker until the form's thread runs the callback, so
						// that thread must be pumping messages; the sync methods below do this
						// with Application.DoEvents.
						m_invokeForm.Invoke(readResult, new object[]{this, new CReadItemEventArg(m_strItem, m_strData)});
					}
					else
					{
						throw new InvalidOperationException("Invoke form is not available.");
					}
				  }
				  else
				  {
                     readResult(this, new CReadItemEventArg(m_strItem, m_strData));
				  }
                }				
                catch(Exception e)
                {
					m_strErrorMessage = e.Message; 
                    throw;
                }
				
				
            }
        }
    }

    /// <summary>
    /// Has the same structure as the read command, but the callback receives only the item name.
    /// </summary>
    [ComVisible(false)]
    public class CWriteItemCommand : CEasyCommunicationCommand
    {
        public delegate void WriteResultEventHandler(object a_Sender, CWriteItemEventArg a_EventArgs);
        public WriteResultEventHandler writeResult;

		private Form m_invokeForm;
		public Form invokeForm
		{
			set { m_invokeForm = value; }
		}
        internal CWriteItemCommand(string a_strItem, string a_strData, string a_strLanguage)
        {
            m_strItem = a_strItem;
            m_strData = a_strData;
            m_strLanguage = a_strLanguage;
        }
        private string m_strItem;
        private string m_strData;
        private string m_strErrorMessage = "";
        private string m_strLanguage = "eng";

        public override string getErrorItem()
        {
            return m_strItem;
        }


        public override void executeCommand(ISdcCOMInterface a_ProtocolAdapter)
		{
			byte errorCode = 0;
			try
			{
				a_ProtocolAdapter.getProtocolAdapter().writeSync(m_strItem, m_strData, out errorCode);
			}
			catch(CGetLastErrorException e)
			{
				m_strErrorMessage = e.ToString(m_strLanguage);
				throw;
			}
			catch(Exception e)
			{
				m_strErrorMessage = e.ToString();
				throw;
			}

			if (errorCode != 0) // something went wrong (e.g. device was disconnected)
			{
				// getWriteError supplies the text for a nonzero code, just as getReadError does
				// for reads.
				a_ProtocolAdapter.getWriteError(m_strItem, errorCode, out m_strErrorMessage);
				throw new Exception();   // abort and handle throw in calling code
			}
		}

        public override string getErrorText()
        {
            return m_strErrorMessage;
        }

        /// <summary>
        /// Uses the same handle wait and marshalling as the read command; m_strData is not passed
        /// on.
        /// </summary>
        public override void reportResults(CMyWorkerThread a_parentThread)
        {
            if(writeResult != null)
            {
                try
                {
				  if(m_invokeForm != null) 
				  {
					while(!m_invokeForm.IsHandleCreated && !m_invokeForm.IsDisposed)
					{
						System.Threading.Thread.Sleep(20);
                        if (a_parentThread.isTerminating)
                        {
                            break;
                        }
					}
					if(m_invokeForm.IsHandleCreated)
					{
						m_invokeForm.Invoke(writeResult, new object[]{this, new CWriteItemEventArg(m_strItem)});
					}
					else
					{
						throw new InvalidOperationException("Invoke form is not available.");
					}
				  }
				  else
				  {
                    writeResult(this, new CWriteItemEventArg(m_strItem));
				  }				
				}		
                catch(Exception e)
                {
					m_strErrorMessage = e.Message; 
                    throw;
                }				
            }
        }
    }

    /// <summary>
    /// Owns the command queue and the worker loop, so commands queued through one instance run
    /// strictly in FIFO order unless an abort or a failure clears the queue.
    /// </summary>
    [ComVisible(false)]
    public class CEasyCommunicationThread : CMyWorkerThread
    {
        private ISdcCOMInterface m_ProtocolAdapter;

        public delegate void ErrorEventHandler(object a_Sender, CErrorEventArg a_EventArgs);
        private ErrorEventHandler m_ErrorEvent;

        /// <summary>
        /// A non-generic Queue of CEasyCommunicationCommand, accessed only under lock(this),
        /// because callers enqueue from their own threads while the worker dequeues.
        /// </summary>
        private Queue m_CommandQueue = new Queue();

        /// <summary>
        /// Auto-reset, so one Set releases one WaitOne. The worker also polls every 50 ms, so a
        /// missed signal delays a command by at most that long.
        /// </summary>
        private AutoResetEvent m_QueuedEvent = new AutoResetEvent(false);

        private Form m_invokeForm;
        /// <summary>
        /// Set by abortAll or abortAllAsync and reset to false only by the worker. abortAll uses
        /// this to learn that the worker has reached a checkpoint and discarded work.
        /// </summary>
        private volatile bool m_bAbortAll = false;

        /// <summary>
        /// Minimum gap in milliseconds between the end of one read and the start of the next;
        /// writes neither wait for it nor update it.
        /// </summary>
        private volatile int m_nReadCommandDistance = 0;

        /// <summary>
        /// Initialised at construction, so even the first read may wait if it arrives within the
        /// distance.
        /// </summary>
        private DateTime m_lastReadCommand = DateTime.Now;

        // used for synchronous read
        private volatile bool m_bSyncDone = false;
        /// <summary>
        /// Reset to null before each sync read, so it stays null when that read fails or is
        /// aborted.
        /// </summary>
        private volatile string m_strReadSyncResult = null;

        // used for synchronous write
        private volatile bool m_bSyncError = false;

        private string m_strLanguage = "eng";

        internal CEasyCommunicationThread(ISdcCOMInterface a_ProtocolAdapter, string a_strLanguage)
        {
            m_ProtocolAdapter = a_ProtocolAdapter;
            m_strLanguage = a_strLanguage;
        }

        public override string getThreadName()
        {
            return "CEasyCommunicationThread";
        }

        /// <summary>
        /// Keeps a single handler and replaces any earlier one.
        /// </summary>
        public void setErrorEventHandler(ErrorEventHandler a_ErrorEventHandler)
        {
            m_ErrorEvent = a_ErrorEventHandler;
        }

        /// <summary>
        /// Affects commands created afterwards, the error event and whether abortAll pumps
        /// messages; commands already queued keep the form they captured.
        /// </summary>
        public void setInvokeForm(Form a_InvokeForm)
        {
            m_invokeForm = a_InvokeForm;
        }

        /// <summary>
        /// Runs until m_bTerminate is set. Each pass honours a pending abort, waits for a non-empty
        /// queue and dequeues one command. It checks the abort flag again before read spacing,
        /// after execution and after reporting. Every abort checkpoint resets the flag and sets
        /// m_bSyncDone, which releases blocked sync callers and abortAll.
        /// </summary>
        protected override int workerMain()
        {
            while(!m_bTerminate)
            {
                if(m_bAbortAll)
                {
                    lock(this)
                    { m_CommandQueue.Clear(); }

                    m_bAbortAll = false;

                    m_bSyncDone = true;

                    continue;
                }
                while(!m_bTerminate)
                {
                    // The 50 ms timeout lets the loop notice m_bTerminate and m_bAbortAll even
                    // when nothing signals the event.
                    m_QueuedEvent.WaitOne(50,false);
                    lock(this)
                    {
                        if(m_bAbortAll)
                        {
                            m_CommandQueue.Clear();
                            m_bAbortAll = false;
                            m_bSyncDone = true;
                        }
                        if(m_CommandQueue.Count > 0)
                        {
                            break;
                        }
                    }
                }


                if(m_bTerminate) break;
				CEasyCommunicationCommand command;
				// An abort can empty the queue between the break above and this lock, so an empty
				// queue yields null and the loop starts over.
				lock(this) { command = m_CommandQueue.Count > 0 ? (CEasyCommunicationCommand)m_CommandQueue.Dequeue() : null;}
				if(command == null) continue;

                if(m_bAbortAll)
                {
                    m_bAbortAll = false;
                    m_bSyncDone = true;
                    continue;
                }

                try
                {
                    if(command is CReadItemCommand)
                    {
                        // For example, with a distance of 100 and the last read finished 30 ms
                        // ago, this sleeps in 20 ms steps until 100 ms have passed, about four
                        // steps, and leaves early only on an abort.
                        while((DateTime.Now - m_lastReadCommand).TotalMilliseconds < m_nReadCommandDistance)
                        {
                            Thread.Sleep(20);

                            if(m_bAbortAll)
                            {
                                break;
                            }
                       }
                        if(m_bAbortAll)
                        {
                            m_bAbortAll = false;
                            m_bSyncDone = true;
                            continue;
                        }
                    }


					command.executeCommand(m_ProtocolAdapter);

                    if(command is CReadItemCommand)
                    {
                        // Stamped after execution, so the distance runs from the end of the
                        // previous read.
                        m_lastReadCommand = DateTime.Now;
                    }

                    if(m_bAbortAll)
                    {
                        m_bAbortAll = false;
                        m_bSyncDone = true;
                        continue;
                    }
                    // reportResults may block on Form.Invoke. The queue is cleared again after it
                    // because commands may have been enqueued during the callback.
                    command.reportResults(this);
                    if(m_bAbortAll)
                    {
                        lock(this){m_CommandQueue.Clear();}

                        m_bAbortAll = false;
                        m_bSyncDone = true;

                        continue;
                    }

                }
				catch(Exception)
				{
                    // A failure discards every pending command, so commands queued behind it never
                    // run and raise no events of their own.
                    lock(this){m_CommandQueue.Clear();}

                    if(m_bAbortAll)
                    {
                        // well of course not an error but only the result of our abort
                        lock(this){m_CommandQueue.Clear();}
                        m_bAbortAll = false;
                        m_bSyncError = true;
                        m_bSyncDone = true;

                        continue;
                    }

                    // Exception1: GetLastErrorException
                    // Exception2: ErrorReading/ErrorWriting

					if (m_ErrorEvent != null)
					{
                        if(m_invokeForm != null)
                        {					        
                            // Unlike the wait in reportResults, this one ends only on disposal or
                            // termination. Without a handle the error event is not raised.
                            while(!m_invokeForm.IsHandleCreated && !m_invokeForm.IsDisposed && !m_bTerminate)
						    {
							    System.Threading.Thread.Sleep(20);
						    }
						    if(m_invokeForm.IsHandleCreated && !m_bTerminate)
						    {
							    m_invokeForm.Invoke(m_ErrorEvent, 
								            new object[]{this, new CErrorEventArg(command.getErrorItem(),command.getErrorText())});
						    }
                        }
                        else
                        {
						    m_ErrorEvent(this, 
                                new CErrorEventArg(command.getErrorItem(),command.getErrorText()));
                        }
					}

                    // Set after the handler returns, so a sync caller sees the error only once it
                    // has been delivered; a sync read then returns null and a sync write returns
                    // false.
                    m_bSyncError = true;
                    m_bSyncDone = true;
				}				
            }
            return 0;
        }

        /// <summary>
        /// Read an item from the SDC.
        /// </summary>
        /// <param name="a_strItem">Item to read.</param>
        /// <param name="a_readCommand">Callback method to call on read error or successful read.</param>
        public void readItemAsync(string a_strItem, CReadItemCommand.ReadResultEventHandler a_readCommand)
        {
            // The current invoke form is captured now, so a later setInvokeForm does not affect
            // this command.
            CReadItemCommand command = new CReadItemCommand(a_strItem, m_strLanguage);
			command.readResult = a_readCommand;
			command.invokeForm = m_invokeForm;
            lock(this)
            {
                m_CommandQueue.Enqueue(command);
            }
            m_QueuedEvent.Set();
        }

        /// <summary>
        /// blocks until read has been performed
        /// </summary>
        internal string readItemSyncWithMessageQueue(string a_strItem)
        {
            // Resets the sync flags and queues a read whose callback stores the value. These flags
            // are single fields on this object, so they reflect whichever sync call reset them
            // last.
            CReadItemCommand command = new CReadItemCommand(a_strItem, m_strLanguage);
            command.readResult = new CReadItemCommand.ReadResultEventHandler(this.readItemSyncCallback);
            command.invokeForm = m_invokeForm;
            m_bSyncDone = false;
            m_strReadSyncResult = null;
            m_bSyncError = false;
            lock(this)
            {
                m_CommandQueue.Enqueue(command);
            }
            m_QueuedEvent.Set();

            while(!m_bSyncDone)
            {
                // Keeps this thread's message loop running. If this is the invoke form's thread,
                // the worker's Invoke of the callback or error handler could not complete without
                // it.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }

            return m_strReadSyncResult;
        }

        private void readItemSyncCallback(object sender,CReadItemEventArg args)
        {
            // The value is assigned before m_bSyncDone is set, so the waiting loop cannot return
            // before the result is stored.
            m_strReadSyncResult = args.Value;
            m_bSyncDone = true;
        }

        /// <summary>
        /// Write an item from the SDC.
        /// </summary>
        /// <param name="a_strItem">Item to write.</param>
        /// <param name="a_strData">Data to write.</param>
        /// <param name="a_writeCommand">Callback method to call on write error or successful write.</param>
        public void writeItemAsync(string a_strItem, string a_strData, CWriteItemCommand.WriteResultEventHandler a_writeCommand)
        {
            CWriteItemCommand command = new CWriteItemCommand(a_strItem, a_strData, m_strLanguage);
			command.writeResult = a_writeCommand;
			command.invokeForm = m_invokeForm;
            lock(this)
            {
                m_CommandQueue.Enqueue(command);
            }
            m_QueuedEvent.Set();
        }

        public bool isDeviceConnected()
        {
            // The wait watches the command's own done flag as well as the shared m_bSyncDone.
            CIsDeviceConnectedCommand command = new CIsDeviceConnectedCommand();
            m_bSyncDone = false;
            lock(this)
            {
                m_CommandQueue.Enqueue(command);
            }
            m_QueuedEvent.Set();

            // a failing command before it or an abort clears the queue and ends the wait with m_bSyncDone
            while(!command.done && !m_bSyncDone)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }

            // If the wait ended through m_bSyncDone rather than command.done, this returns
            // whatever command.result holds at that moment.
            return command.result;
        }

        /// <summary>
        /// Success means m_bSyncError stayed false. An abort reaching a checkpoint outside the
        /// catch sets only m_bSyncDone, so in that case this returns true.
        /// </summary>
        public bool writeItemSyncWithMessageQueue(string a_strItem, string a_strData)
        {
            CWriteItemCommand command = new CWriteItemCommand(a_strItem,a_strData,m_strLanguage);
            command.writeResult = new CWriteItemCommand.WriteResultEventHandler(writeItemSyncCallback);
            command.invokeForm = m_invokeForm;
            m_bSyncDone = false;     
            m_bSyncError = false;
            lock(this)
            {
                m_CommandQueue.Enqueue(command);
            }
            m_QueuedEvent.Set();

            while(!m_bSyncDone)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return !m_bSyncError; // negate the error because bool should mean: successfull
        }

        private void writeItemSyncCallback(object sender,CWriteItemEventArg args)
        {           
            // Only releases the waiting loop; success is judged by m_bSyncError.
            m_bSyncDone = true;
        }

        /// <summary>
        /// Clears queued commands, then blocks until the worker resets m_bAbortAll at a checkpoint.
        /// Checkpoints lie between device calls, so a running executeCommand always finishes first.
        /// With an invoke form it pumps messages so that a callback the worker is invoking on this
        /// thread can finish.
        /// </summary>
        public void abortAll()
        {
            lock(this)
            {
                m_CommandQueue.Clear();
            }

            m_bAbortAll = true;

            // wait for all pending commands to abort

            if(m_invokeForm != null)
            {
                while(m_bAbortAll)
                {

                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            }
            else
            {
                while(m_bAbortAll)
                    System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Does the same clearing and flagging as abortAll without waiting; the worker still resets
        /// the flag and releases sync waits at its next checkpoint.
        /// </summary>
        public void abortAllAsync()
        {
            lock(this)
            {
                m_CommandQueue.Clear();
            }
            m_bAbortAll = true;
        }

        /// <summary>
        /// Not validated; zero or a negative value makes the spacing loop's condition false at
        /// once, so reads are never delayed.
        /// </summary>
        public int readCommandDistance
        {
            get{return m_nReadCommandDistance;}
            set{m_nReadCommandDistance = value;}
        }
    }
}
