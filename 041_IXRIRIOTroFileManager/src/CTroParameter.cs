/*
 * One parameter entry: the item name used as its key in CTroParameterData, its text value, an
 * optional device item and a state built from CTroFile STATE_ bit flags.
 */
using System;
using System.Runtime.InteropServices;

namespace IXRIRIO.TroFileManager
{
	/// <remarks>
	/// COM wrapper class.
	/// </remarks>
	[Guid("3CDC39B8-5266-4957-AA98-8536BE8A6DDF")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class CTroParameter
	{
		/// <summary>
		/// Starts at 0, meaning no flag, until a reader or caller sets it.
		/// </summary>
		private int m_nState;
		/// <summary>
		/// Strings start as "" and stay non-null unless a setter is given null.
		/// </summary>
		private string m_strTroItem = "";
		private string m_strValue = "";
		private string m_strDeviceItem = "";

		public CTroParameter()
		{
		}

		/// <summary>
		/// The device item keeps its "" default here.
		/// </summary>
		public CTroParameter(string a_strTroItem, string a_strValue)
		{
			m_strTroItem = a_strTroItem;
			m_strValue = a_strValue;
		}

		public CTroParameter(string a_strTroItem, string a_strValue, string a_strDeviceItem)
		{
			m_strTroItem = a_strTroItem;
			m_strValue = a_strValue;
			m_strDeviceItem = a_strDeviceItem;
		}

		public CTroParameter(string a_strTroItem, string a_strValue, string a_strDeviceItem, int a_nState)
		{
			m_strTroItem = a_strTroItem;
			m_strValue = a_strValue;
			m_strDeviceItem = a_strDeviceItem;
			m_nState = a_nState;
		}

		public string troItem
		{
			set
			{
				m_strTroItem = value;
			}
			get
			{
				return m_strTroItem;
			}
		}
		public string Value
		{
			get
			{
				return m_strValue;
			}
			set
			{
				m_strValue = value;
			}
		}
		public int state
		{
			get
			{
				return m_nState;
			}
			set
			{
				m_nState = value;
			}
		}
		public string deviceItem
		{
			get
			{
				return m_strDeviceItem;
			}
			set
			{
				m_strDeviceItem = value;
			}
		}
	}
}
