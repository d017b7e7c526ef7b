/*
 * Loads and saves a project file built from three parts: header, project data and parameters.
 * writeToFile has each part replace its own table in the shared CTurboDataSet, then saves that set
 * as XML. readFromFile picks the format from the first line. An XML declaration selects the table
 * format, which is read through the same three parts. Anything else is read as the older sectioned
 * text format, split into three line blocks for the parts' section readers.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

using IXRIRIO.TurboDataSet;

namespace IXRIRIO.TroFileManager
{
	/// <remarks>
	/// COM wrapper class.
	/// </remarks>
	[Guid("22C8FAB9-6019-4551-AF7F-74CFAC1C74F9")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class CTroFile
	{

		/// <summary>
		/// Bit flags combined into CTroParameter.state. The readers set STATE_FILE on every
		/// parameter they create and may OR in one other flag, e.g. 128 | 4 = 132 for a mempen
		/// value.
		/// </summary>
		public const int STATE_DEFAULT = 1;
		public const int STATE_DEVICE = 2;
		public const int STATE_MEMPEN = 4;
		public const int STATE_EDIT = 8;
		public const int STATE_FILE = 128;


		private CTroProjectData m_ProjectData;
		private CTroHeaderData m_HeaderData;
		private CTroParameterData m_ParameterData;

		/// <summary>
		/// Each write replaces only the Header, Data and Parameter tables, so any other tables in a
		/// loaded set are saved again unchanged.
		/// </summary>
		private CTurboDataSet m_dataSet = new CTurboDataSet("Zenvitec_View_File");


		//
		// Constructor
		//

		public CTroFile()
		{
			m_HeaderData = new CTroHeaderData();
			m_ProjectData = new CTroProjectData();
			m_ParameterData = new CTroParameterData();
		}

		/// <summary>
		/// Keeps the passed objects by reference, and the data set starts empty under the name that
		/// readFromFile checks for.
		/// </summary>
		public CTroFile(CTroProjectData a_ProjectData,
			CTroHeaderData a_HeaderData,
			CTroParameterData a_ParameterData)
		{
			m_ProjectData = a_ProjectData;
			m_HeaderData = a_HeaderData;
			m_ParameterData = a_ParameterData;
		}



		public CTroProjectData projectData
		{
			get
			{
				return m_ProjectData;
			}
		}
		public CTroHeaderData headerData
		{
			get
			{
				return m_HeaderData;
			}
		}
		public CTroParameterData parameterData
		{
			get
			{
				return m_ParameterData;
			}
		}

		public void writeToFile(string a_strFilename)
		{

			headerData.writeToZenvitecView3File(dataSet);
			projectData.writeToZenvitecView3File(dataSet);
			parameterData.writeToZenvitecView3File(dataSet);

			dataSet.saveXml(a_strFilename);
		}


		public void readFromFile(string a_strFilename)
		{
			// Fresh objects are created first, so if reading throws, the properties expose these
			// new, partly filled objects rather than the earlier ones.
			m_HeaderData = new CTroHeaderData();
			m_ProjectData = new CTroProjectData();
			m_ParameterData = new CTroParameterData();


			StreamReader SR = null;
			try
			{

				SR = new StreamReader(a_strFilename, System.Text.Encoding.UTF8, false);

				string strLine = SR.ReadLine();
				// Only the first line is needed to pick the format; the file is opened again below
				// with the matching encoding.
				SR.Close();

				if (strLine.Trim().ToLowerInvariant().StartsWith("<?xml version=\"1.0\""))
				{
					SR.Close();

					//Check if Xml-File is Zenvitec_View file
					CTurboDataSet dataSet = new CTurboDataSet();
					dataSet.readXml(a_strFilename, false);
					if (dataSet.name != "Zenvitec_View_File")
					{
						throw new IOException("Invalid file.");
					}
					// The header is read before the other parts because its fileVersion decides
					// whether they can be read at all.
					headerData.readFromZenvitecView3File(dataSet);

					//The 3.3 File format used for the first version of View 3 is backward compatible with version 3.0.
					//If version of file is newer the read function might not be able to read the file.
					if (headerData.fileVersion > 330) // 3*100 + 3*10 + 0
					{
						throw new Exception("Unknown file format, maybe a file from a newer version.");
					}

					projectData.readFromZenvitecView3File(dataSet);
					parameterData.readFromZenvitecView3File(dataSet);

					m_dataSet = dataSet;
				}
				else
				{
					// The text format carries no version field, so the version is fixed here.
					headerData.fileVersion = 230;  // 2.3 is the last version of ZENVITEC-VIEW 2

					// The text format is read with the system default code page, not UTF-8.
					SR = new StreamReader(a_strFilename, System.Text.Encoding.Default, false);

					System.Collections.ArrayList tempArrayList = new System.Collections.ArrayList();


					// Every line before the [_HEADER] line forms the project block. End of file
					// before that marker throws.
					strLine = SR.ReadLine();
					//check and read [_HEADER] section
					while (!strLine.Trim().ToUpperInvariant().StartsWith("[_HEADER]"))
					{
						tempArrayList.Add(strLine);
						strLine = SR.ReadLine();
						if (strLine == null)
						{
							throw new IOException("Invalid file.");
						}
					}
					projectData.readFromZenvitecView2Section((string[])tempArrayList.ToArray(typeof(string)));

					// The header block starts with the [_HEADER] line itself, which its reader
					// requires as the first element.
					tempArrayList = new System.Collections.ArrayList();
					tempArrayList.Add(strLine);
					strLine = SR.ReadLine();
					//check and read [_PARAMETER] section
					while (!strLine.Trim().ToUpperInvariant().StartsWith("[_PARAMETER]"))
					{
						tempArrayList.Add(strLine);
						strLine = SR.ReadLine();
						if (strLine == null)
						{
							throw new IOException("Invalid file.");
						}
					}
					headerData.readFromZenvitecView2Section((string[])tempArrayList.ToArray(typeof(string)));

					// Everything after the [_PARAMETER] line goes to the parameter reader. The
					// header's flags=STATE setting decides whether //S= lines are honoured.
					parameterData.readFromZenvitecView2Section(SR.ReadToEnd(), headerData.state);

					SR.Close();
				}
			}
			finally
			{
				if (SR != null)
				{
					SR.Close();
				}
			}
		}

		/// <summary>
		/// To access and modify the underlying data directly
		/// (useful e.g. for powerusers)
		/// </summary>
		[ComVisible(false)]
		public CTurboDataSet dataSet
		{
			get
			{
				return m_dataSet;
			}
		}

	}

}
