/*
 * Holds a chat text and its colour, by default an empty string and black. CMyFormatter sends it as
 * separate colour and text fields instead of as SOAP.
 */
using System.Drawing;

namespace IXRIRIO.ChatAS_CS
{
	/// <summary>
	/// Summary description for CTextMessage.
	/// </summary>
	public class CTextMessage
	{	private string m_strMessage = "";
		private Color m_TextColor = Color.Black;

		public CTextMessage()
		{
		}

		public CTextMessage(string a_strMessage, Color a_TextColor)
		{	m_strMessage = a_strMessage;
			m_TextColor = a_TextColor;
		}

		public string message
		{	get {return m_strMessage;}
			set {m_strMessage = value;}
		}

		public Color textColor
		{	get {return m_TextColor;}
			set	{m_TextColor = value;}
		}
	}
}
