/*
 * Event data naming, by its integer handle, the service to unload; the handle stays settable.
 */
using System;

namespace IXRIRIO.Sdc_Server.SCS_CS
{
	public class CUnloadServiceArgs : EventArgs
	{
		public CUnloadServiceArgs(int a_nHandle)
		{
			m_nHandle = a_nHandle;
		}
		
		public int handle
		{
			get { return m_nHandle; }
			set 
			{
				m_nHandle = value;
			}
		}
		
		private int m_nHandle;
	}
}
