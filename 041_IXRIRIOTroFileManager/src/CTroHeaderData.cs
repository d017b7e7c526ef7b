/*
 * Holds the file header: database, version, file format number and a state flag. It is read from a
 * block of text lines or from the Header table of a data set, and written back as that table.
 */
using System;
using System.Runtime.InteropServices;

using IXRIRIO.TurboDataSet;

namespace IXRIRIO.TroFileManager
{
	/// <remarks>
	/// COM wrapper class.
	/// </remarks>
	[Guid("45DE7D9C-4045-40a4-95D8-22E57367B95E")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class CTroHeaderData
	{
		private string m_strDatabase;
		private string m_strVersion;
		private int m_nFileVersion;
		private bool m_bState;

		public CTroHeaderData()
		{
		}

		public CTroHeaderData(string a_strDatabase,
			string a_strVersion,
			int a_nFileVersion,
			bool a_bState)
		{
			m_strDatabase = a_strDatabase;
			m_strVersion = a_strVersion;
			m_nFileVersion = a_nFileVersion;
			m_bState = a_bState;
		}




		public string database
		{
			get
			{
				return m_strDatabase;
			}
			set
			{
				m_strDatabase = value;
			}
		}

		public string version
		{
			get
			{
				return m_strVersion;
			}
			set
			{
				m_strVersion = value;
			}
		}
		public bool state
		{
			get
			{
				return m_bState;
			}
			set
			{
				m_bState = value;
			}
		}
		public int fileVersion
		{
			get
			{
				return m_nFileVersion;
			}
			set
			{
				m_nFileVersion = value;
			}
		}

		//String operation firecracker code!
		//precondition: don't try to crash this please :)
		internal void readFromZenvitecView2Section(string[] a_strLines)
		{
			// Fields are cleared first, so keys absent from the block end up empty or false.
			// fileVersion is left for the caller to set.
			database = "";
			version = "";
			state = false;

			a_strLines[0] = a_strLines[0].Trim().ToUpperInvariant();

			if (!a_strLines[0].StartsWith("[_HEADER]"))
			{
				throw new System.IO.IOException("Invalid file format");
			}

			foreach (string currentLine in a_strLines)
			{
				if (currentLine.IndexOf("=") < 0)
				{
					continue;
				}

				// Keys are trimmed and matched without case, but the value keeps everything after
				// the first '=' untrimmed, e.g. "Version = 2.3" gives " 2.3".
				string key = currentLine.Substring(0, currentLine.IndexOf("=")).Trim().ToLowerInvariant();
				string value = currentLine.Substring(currentLine.IndexOf("=") + 1);

				switch (key)
				{
					case "database":
						database = value;
						break;
					case "version":
						version = value;
						break;
					case "flags":
						// "Flags = state " matches after trimming; any other flags value leaves
						// state false.
						if (value.Trim().ToUpperInvariant() == "STATE")
						{
							state = true;
						}
						break;
				}
			}
		}

		internal void readFromZenvitecView3File(CTurboDataSet a_dataSet)
		{
			// Stays 300 when the FileVersion cell is missing or not a number, because the parse
			// exception is swallowed.
			fileVersion = 300;
			CTurboDataTable HeaderTable = a_dataSet.getTable("Header");
			database = HeaderTable.getItem("Database", 0);
			version = HeaderTable.getItem("Version", 0);
			try
			{
				fileVersion = int.Parse(HeaderTable.getItem("FileVersion", 0));
			}
			catch
			{
			}
		}

		internal void writeToZenvitecView3File(CTurboDataSet a_dataSet)
		{
			CTurboDataTable HeaderTable = new CTurboDataTable("Header");
			HeaderTable.addColumn("Database");
			HeaderTable.addColumn("Version");
			HeaderTable.addColumn("FileVersion");

			// The number written is always 330, whatever fileVersion holds.
			HeaderTable.addRow(database, version, "330");

			// Removing first keeps a single Header table in the set.
			if (a_dataSet.getTable("Header") != null)
			{
				a_dataSet.removeTable("Header");
			}
			a_dataSet.addTable(HeaderTable);
		}
	}
}
