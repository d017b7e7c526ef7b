/*
 * Watches a set of device items against a boolean term and sends notification mails when the
 * result changes. The constructor splits a_nFlags into a wait time and three send switches, and
 * seeds one variable per item, keyed "0", "1" and so on, with 0. Each test() call is throttled by
 * the wait time. It reads all items through the small interface or, if present, the extended one,
 * and stores them as doubles in those variables. It then evaluates the term with CEvaluator and
 * sends a message through CNotifyManager only after a changed result has lasted the wait time.
 * Equality and hashing use the ToString text.
 */
using System;
using System.Collections;
using IXRIRIO.PureBaseTools;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.GenericSCM;
using IXRIRIO.Evaluator;

namespace IXRIRIO.Sdc_Server.SCS_CS
{
	public class CMonitorFunction
	{
		private string m_strFunctionName;
		private string m_strFunction;
		private string m_strErrorMessage;
		private Hashtable m_Variables = new Hashtable();
		private CItem[] m_Items;
		private int m_nFlags;
		private CNotifyManager m_NotifyManager;
		private bool m_bSendOnRevalid, m_bSendOnError, m_bSendOnUnregister;
		private int m_nWaitTime;
		private IfSdcSmall m_IfSdcSmall;
		private IfSdcSmallEx m_IfSdcSmallEx;
		/// <summary>
		/// m_bLastState and m_bLastMessageState both start true. A term that is false from the
		/// first test therefore counts as a change and brings a warning after the wait time.
		/// </summary>
		private bool m_bLastState = true;
		private long m_nLastStateChangeTime = -1;
		private bool m_bLastMessageState = true;
		private bool m_bLastErrorState;
		private long m_nLastTestTime;

		public CMonitorFunction(string a_strFunctionName, string a_strFunction, 
					string a_strErrorMessage, CItem[] a_items, int a_nFlags,
					IfSdcSmall a_IfSdcSmall, IfSdcSmallEx a_IfSdcSmallEx, CNotifyManager a_NotifyManager)
		{
			m_strFunctionName = a_strFunctionName;
			m_strFunction = a_strFunction;
			m_strErrorMessage = a_strErrorMessage;
			m_Items = a_items;
			m_IfSdcSmall = a_IfSdcSmall;
			m_IfSdcSmallEx = a_IfSdcSmallEx;
			// Bits 0-7 are the wait time: tenths of a second for throttling test() and whole
			// seconds for the state-change delay. Bits 256, 512 and 1024 switch on the revalid,
			// error and unregister mails. For example, flags 0x305 give wait 5 with revalid and
			// error on.
			m_nWaitTime = a_nFlags & 255;
			m_bSendOnRevalid = (a_nFlags & 256) == 256;
			m_bSendOnError = (a_nFlags & 512) == 512;
			m_bSendOnUnregister = (a_nFlags & 1024) == 1024;
			m_nFlags = a_nFlags;
			for (int j = 0; j < m_Items.Length; j++)
			{
				m_Variables.Add(j.ToString(), 0);
			}
			m_NotifyManager = a_NotifyManager;
		}


		public string functionName
		{
			get
			{
				return m_strFunctionName;
			}
		}

		public string function
		{
			get
			{
				return m_strFunction;
			}
		}


		public string errorMessage
		{
			get
			{
				return m_strErrorMessage;
			}
		}

		public CItem[] items
		{
			get
			{
				return m_Items;
			}
		}

		public int flags
		{
			get
			{
				return m_nFlags;
			}
		}

		/// <summary>
		/// A call is skipped if fewer than m_nWaitTime*100 ms have passed since the last run; with
		/// wait time 0 every call runs.
		/// </summary>
		public void test()
		{
			// Performance-Stuff
			if (m_nLastTestTime + m_nWaitTime*100 > CPerformanceCounter.getAbsoluteMS())
			{
				return;
			}
			m_nLastTestTime = CPerformanceCounter.getAbsoluteMS();
			// Standard-Aktionen:
			int i = 0;
			bool bError = false;
			// Without the extended interface, items are read one at a time. A read exception
			// counts as status bit 0 set, and the first failing item ends the loop with bError.
			if (m_IfSdcSmallEx == null)
			{
				foreach (CItem item in m_Items)
				{
					string value = "";
					byte status = 0;
					int t;
					try
					{
						m_IfSdcSmall.readItemWithTime(item.ToString(), out value, out t, out status);
					}
					catch (Exception)
					{
						status = 1;
					}

					if ((status & 1) == 0)
					{
						value = value.Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
						value = value.Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
						try
						{
							m_Variables[i.ToString()] = Convert.ToDouble(value);
						}
						catch (Exception)
						{
							bError = true;
							break;
						}
					}
					else
					{
						bError = true;
						break;
					}
					i++;
				}
			}
			else
			{
				string[] items = new string[m_Items.Length];
				string[] values = null, unitStrings = null;
				int[] times = null;
				byte[] states = null;
				for (i = 0; i < items.Length; i++)
				{
					items[i] = m_Items[i].ToString();
				}
				try
				{
					// Starts an asynchronous list read and then polls readResult every 150 ms. j
					// is recounted on each pass as the number of ready items. Polling ends when
					// all items are ready or when any ready item reports an error.
					m_IfSdcSmallEx.readItemListWithTimeAsync(items);
					int j = 0;
					while ((j < items.Length) && !bError)
					{
						j = 0;
						m_IfSdcSmallEx.readResult(out values, out times, out states);
						for (int k = 0; k < items.Length; k++)
						{
							CItemStatusRead its = new CItemStatusRead();
							its.Value = states[k];
							if (!its.asyncNotReady)
							{
								j++;
							}
							if (its.error && !its.asyncNotReady)
							{
								bError = true;
							}
						}
						System.Threading.Thread.Sleep(150);
					}
				}
				catch (CGetLastErrorException)
				{
					bError = true;
				}
				// Konvertiere values nach m_Variables
				if (!bError)
				{
					// The index i is also the variable key, so variable "k" in the term stands for
					// the k-th item.
					for (i = 0; i < items.Length; i++)
					{
						try
						{
							values[i] = values[i].Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
							values[i] = values[i].Replace(",", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
							m_Variables[i.ToString()] = Convert.ToDouble(values[i]);
						}
						catch (Exception)
						{
							bError = true;
							break;
						}
					}
				}
			}
			// Auswertung:
			if (!bError)
			{// Kein Fehler bei Messung -> Auswertung
				// Only a result whose string form is "True" counts as true; any other result
				// counts as false.
				bool bState = CEvaluator.evaluateTerm(m_strFunction, m_Variables).ToString() == "True";
				if (bState != m_bLastState)
				{
					// A pending change is acted on once it is older than m_nWaitTime seconds, or
					// at once if the wait time is 0; the marker then returns to -1. For example,
					// with wait 5, a fall to false at 10 s sends the warning on the first test
					// after 15 s. A flip back before then restarts the timer and sends nothing,
					// because it matches the last sent state.
					m_nLastStateChangeTime = CPerformanceCounter.getAbsoluteMS();
					m_bLastState = bState;
				}
				// Warten ist vorbei. Koennen wir reagieren?
				if (m_nLastStateChangeTime != -1 &&
					(m_nLastStateChangeTime + m_nWaitTime*1000 < CPerformanceCounter.getAbsoluteMS() || m_nWaitTime == 0))
				{
					if (m_bLastMessageState != bState)
					{
						if (bState)
						{
							if (m_bSendOnRevalid)
							{
								m_NotifyManager.sendTypedMessage("revalid", m_strFunctionName, CNotifyManager.Priority.Normal);
							}
						}
						else
						{
							sendWarning();
						}
						m_bLastMessageState = bState;
					}
					m_nLastStateChangeTime = -1;
				}
			}
			else if (!m_bLastErrorState && m_bSendOnError)
			{// Fehler
				m_NotifyManager.sendTypedMessage("error", m_strFunctionName, CNotifyManager.Priority.High);
			}
			// Since the previous error state is kept, the error mail goes only on the first
			// failing run of a series. A failed run leaves the evaluated state and the pending
			// timer untouched.
			m_bLastErrorState = bError;
		}

		/// <summary>
		/// Two functions with the same name, term, message and item texts are equal and hash alike,
		/// whatever their flags or interfaces.
		/// </summary>
		public override int GetHashCode()
		{
			string strHash = this.ToString();
			return strHash.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			return this.ToString() == obj.ToString();
		}

		public override string ToString()
		{
			string str = m_strFunctionName+"|"+m_strFunction+"|"+m_strErrorMessage;
			foreach(CItem item in m_Items) 
			{
				str += "|"+item.ToString();
			}
			return str;
		}

		/// <summary>
		/// Sends only if flag bit 1024 was set.
		/// </summary>
		public void onUnregister()
		{
			if (m_bSendOnUnregister)
			{
				m_NotifyManager.sendTypedMessage("unregister", m_strFunctionName, CNotifyManager.Priority.Normal);
			}
		}

		/// <summary>
		/// Replaces each $term$ in the error message with the evaluator's result for that term over
		/// the current item variables. For example, "$0*2$" is evaluated as "0*2" and replaced,
		/// dollar signs included. A $ with no closing partner stops substitution.
		/// </summary>
		private void sendWarning()
		{
			string str = m_strErrorMessage;
			for (int i = 0; i < str.Length; i++)
			{
				if (str[i] == '$')
				{
					int j = i+1;
					for (; j < str.Length && str[j] != '$'; j++)
					{
					}
					if (j >= str.Length)
					{
						break;
					}
					string strTerm = str.Substring(i+1, j-i-1);
					string strVal = (string)CEvaluator.evaluateTerm(strTerm, m_Variables);
					str = str.Substring(0, i) + strVal + str.Substring(j+1);
				}
			}
			m_NotifyManager.sendTypedMessage("warning", str, CNotifyManager.Priority.High);
		}
	}
}
