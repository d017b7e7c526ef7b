using System;

namespace IXRIRIO.allSbcModules
{
	/// <summary>
	/// base class for formatter classes
	/// formatter translate the stream of bytes from the IfSc interface to IXRIRIO CDataNodes
	/// </summary>
	public abstract class CFormatter
	{
		CAck[] m_Ack = new CAck[0];
		String m_strStreamType;
		CDataNodeCollection m_Objects = new CDataNodeCollection();

		public CAck[] ack { get { return m_Ack; } set { m_Ack = value; } }
		public String streamType { get { return m_strStreamType; } set { m_strStreamType = value; } }
		public CDataNodeCollection data { get { return m_Objects; } set { m_Objects = value; } }

		/// <summary> convert incoming byte array into CDataNodes and some extra data </summary>
		/// <param name="a_Frame"> bytes receiveb from the socket </param>
		public abstract void read(Byte[] a_Frame);
		/// <summary> convert internal data container to format usable for IfSc interface </summary>
		/// <returns> bytes ready for sending</returns>
		public abstract Byte[] write();
		/// <summary> called by framer </summary>
		public abstract CDataNode createNode();

	}
}
