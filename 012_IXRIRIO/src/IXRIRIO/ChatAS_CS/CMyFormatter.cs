/*
 * Writes a chat object into a CSbcWrapper send buffer and reads one back from the input buffer as
 * named fields. Every message starts with the transmitter name and a flag. A CTextMessage goes as
 * four colour bytes and a string, and any other object goes as a SOAP byte array. Deserialize must
 * read the fields in the order Serialize writes them. The constructor hooks assembly resolution
 * for the whole AppDomain and sets a binder that limits which types SOAP data may produce.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.IO;

using IXRIRIO.CommunicationTools;
using IXRIRIO.CommunicationUtils;

namespace IXRIRIO.ChatAS_CS
{
	/// <summary>
	/// Summary description for CMyFormatter.
	/// </summary>
	public class CMyFormatter
	{
		private SoapFormatter m_formatter = new SoapFormatter();

		public CMyFormatter()
		{
			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
			m_formatter.Binder = new CChatTypesBinder();
		}

		/// <summary>
		/// A peer's SOAP object may only be of the types the chat sends: its own classes and the
		/// framework types they hold. Any other type is refused before an object of it is made.
		/// </summary>
		private class CChatTypesBinder : SerializationBinder
		{
			/// <summary>
			/// The type is resolved from the assembly-qualified name, so a name that cannot be
			/// loaded yields null and is refused too.
			/// </summary>
			public override Type BindToType(string assemblyName, string typeName)
			{	Type type = Type.GetType(typeName + ", " + assemblyName);
				if (type != null && (type.Assembly == typeof(CMyFormatter).Assembly || type == typeof(System.Collections.ArrayList)
					|| type == typeof(System.Drawing.Point) || type == typeof(System.Drawing.Color)))
					return type;
				throw new SerializationException("The chat sends no " + typeName);
			}
		}

		public void Serialize(CSbcWrapper a_sbc, object a_Object, string a_strTransmitter)
		{
			a_sbc.writeStringToSendBuffer(a_strTransmitter, "Transmitter");
			// Only the exact type takes this path; a subclass of CTextMessage would go as SOAP.
			if (a_Object.GetType() == typeof(CTextMessage))
			{	a_sbc.writeBOOLToSendBuffer(false, "SOAP-Object");
				CTextMessage textMessage = (CTextMessage)a_Object;
				a_sbc.writeBYTEToSendBuffer(textMessage.textColor.R, "Red");
				a_sbc.writeBYTEToSendBuffer(textMessage.textColor.G, "Green");
				a_sbc.writeBYTEToSendBuffer(textMessage.textColor.B, "Blue");
				a_sbc.writeBYTEToSendBuffer(textMessage.textColor.A, "Alpha");
				a_sbc.writeStringToSendBuffer(textMessage.message, "Message");
			}
			else
			{	a_sbc.writeBOOLToSendBuffer(true, "SOAP-Object");
				MemoryStream memoryStream =  new MemoryStream();
				m_formatter.Serialize(memoryStream, a_Object);
				// MemoryStream.ToArray still returns the bytes after Close, so the buffer can be
				// read here.
				memoryStream.Close();
				a_sbc.writeBYTEArrayToSendBuffer(memoryStream.ToArray(), "SOAP-ObjectData");
			}
		}

		public object Deserialize(CSbcWrapper a_sbc, out string a_strTransmitter)
		{
			object Result = null;
			a_strTransmitter = a_sbc.readStringFromInputBuffer("Transmitter");
			if (a_sbc.readBOOLFromInputBuffer("SOAP-Object"))
			{	byte[] byteBuffer = a_sbc.readBYTEArrayFromInputBuffer("SOAP-ObjectData");
				MemoryStream memoryStream = new MemoryStream(byteBuffer);
				Result = m_formatter.Deserialize(memoryStream);
			}
			else
			{	CTextMessage tm = new CTextMessage();
				byte r = a_sbc.readBYTEFromInputBuffer("Red");
				byte g = a_sbc.readBYTEFromInputBuffer("Green");
				byte b = a_sbc.readBYTEFromInputBuffer("Blue");
				byte a = a_sbc.readBYTEFromInputBuffer("Alpha");
				// FromArgb takes alpha first, so the bytes read as R, G, B, A are reordered here.
				tm.textColor = System.Drawing.Color.FromArgb(a, r, g, b);
				tm.message = a_sbc.readStringFromInputBuffer("Message");
				Result = tm;
			}
			return Result;
		}

		/// <summary>
		/// Maps requests whose name starts with WhiteBoard or ChatAS to assemblies already loaded;
		/// any other name gets null and a trace line.
		/// </summary>
		private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
		{	if (args.Name.StartsWith("WhiteBoard"))
				return Assembly.GetAssembly(typeof(CWhiteBoard));
			if (args.Name.StartsWith("ChatAS"))
				return Assembly.GetAssembly(typeof(CChatAS_CS));
			System.Diagnostics.Trace.WriteLine("*****************NULL in CurrentDomain_AssemblyResolve for " + args.Name + "***************");
			return null;
		}
	}
}
