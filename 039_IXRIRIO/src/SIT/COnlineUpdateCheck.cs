/*
 * Downloads an XML version list from a configured address and maps each requested module name to
 * the version number published for it. The constructor only stores the project name and address,
 * and getOnlineVersions does the work: it requests the address with a five-second timeout, loads
 * the response into a CTurboDataSet and looks up each module in its "_VERSIONS" table by the
 * "ModuleName" column. Modules missing from the table keep version 0, and most failures make the
 * whole call return null.
 */
using System;
using System.Net;
using System.IO;
using Microsoft.Win32;

using IXRIRIO.TurboDataSet;

namespace IXRIRIO.SIT
{
	public class COnlineUpdateCheck
	{
		private string m_strProjectName;
		private string m_strUpdateURI;

		public COnlineUpdateCheck(string a_strProjectName, string a_strUpdateURI)
		{
			// copy members
			m_strProjectName = a_strProjectName;
			m_strUpdateURI = a_strUpdateURI;
		}

		// connect and get online versions
		public int[] getOnlineVersions(string[] a_strModuleNames)
		{
			int[] aRetVaule = new int[a_strModuleNames.Length];

			// default version
			for (int i=0; i<aRetVaule.Length; ++i)
				aRetVaule[i] = 0;

			// load xml
			try
			{
				CTurboDataSet dataSet = new CTurboDataSet();

				WebRequest	webRequest	= null;
				WebResponse	webResponse = null;
				try
				{
					webRequest = WebRequest.Create(m_strUpdateURI);
					webRequest.Timeout = 5000;

					webResponse = webRequest.GetResponse();
					dataSet.readXml(webResponse.GetResponseStream());

					CTurboDataTable aTableVersions = dataSet.getTable("_VERSIONS");

					for (int i=0; i<aRetVaule.Length; ++i)
					{
						int nRow = aTableVersions.findRowIndex(aTableVersions.indexOfColumn("ModuleName"), a_strModuleNames[i]);
						if (nRow >= 0)
						{
							// int.Parse throws on non-numeric text, and the catch below then turns
							// the whole result into null.
							aRetVaule[i] = int.Parse(aTableVersions.getItem("ModuleVersion", nRow));
						}
					}
				}
				catch (WebException webException)
				{
					// A WebException that carries a server response closes it and returns the
					// array as filled so far, usually all zeros; one without a response, such as a
					// timeout, gives null.
					if (webException.Response != null)
					{
						webException.Response.Close();
						return aRetVaule;
					}
					
					return null;
				}
				catch(Exception )
				{
					return null;
				}
				finally
				{
					if (webResponse != null)
						webResponse.Close();
				}
			}
			catch(Exception )
			{
				return null;
			}
			return aRetVaule;
		}
	}
}
