/*
 * Holds the descriptive project data: name, place, person, free text, creation and change times,
 * and a consistency flag. It is filled from the text format's [DATA] block or from the first row
 * of the Data table. It is written back as that table, with times in the RFC 1123 pattern.
 */
using System;
using System.Runtime.InteropServices;
using System.Globalization;

using IXRIRIO.TurboDataSet;

namespace IXRIRIO.TroFileManager
{
	/// <remarks>
	/// COM wrapper class.
	/// </remarks>
	[Guid("304D3D77-F38C-45de-9DF6-CE10363FAC4E")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class CTroProjectData
	{
		private string m_strProject;
		private string m_strWhere;
		private string m_strWho;
		private string m_strMore;
		private DateTime m_Creation;
		private DateTime m_LastModified;
		private bool m_bConsistentDataSet;

		public CTroProjectData()
		{
		}

		public CTroProjectData(string a_strProject,
			string a_strWhere,
			string a_strWho,
			string a_strMore,
			DateTime a_Creation,
			DateTime a_LastModified)
		{
			m_strProject = a_strProject;
			m_strWhere = a_strWhere;
			m_strWho = a_strWho;
			m_strMore = a_strMore;
			m_Creation = a_Creation;
			m_LastModified = a_LastModified;
		}




		public bool consistentDataSet
		{
			get
			{
				return m_bConsistentDataSet;
			}
			set
			{
				m_bConsistentDataSet = value;
			}
		}
		public string project
		{
			get
			{
				return m_strProject;
			}
			set
			{
				m_strProject = value;
			}
		}

		public string where
		{
			get
			{
				return m_strWhere;
			}
			set
			{
				m_strWhere = value;
			}
		}
		public string who
		{
			get
			{
				return m_strWho;
			}
			set
			{
				m_strWho = value;
			}
		}
		public string more
		{
			get
			{
				return m_strMore;
			}
			set
			{
				m_strMore = value;
			}
		}
		public DateTime creationTime
		{
			get
			{
				return m_Creation;
			}
			set
			{
				m_Creation = value;
			}
		}
		public DateTime lastModifiedTime
		{
			get
			{
				return m_LastModified;
			}
			set
			{
				m_LastModified = value;
			}
		}

		//String operation firecracker code!
		//precondition: don't try to crash this please :)
		internal void readFromZenvitecView2Section(string[] a_strLines)
		{
			// Every field is reset first: strings to "", both times to now and the flag to false.
			// Keys missing from the block therefore keep these values.
			project = "";
			where = "";
			who = "";
			more = "";

			m_bConsistentDataSet = false;
			m_LastModified = System.DateTime.Now;
			m_Creation = System.DateTime.Now;

			a_strLines[0] = a_strLines[0].Trim().ToUpperInvariant();

			// This block is the start of the file, so the file itself must begin with [DATA].
			if (!a_strLines[0].StartsWith("[DATA]"))
			{
				throw new System.IO.IOException("Invalid file format");
			}

			bool isMoreFlag = false;
			foreach (string currentLine in a_strLines)
			{
				if (!isMoreFlag)
				{
					if (currentLine.IndexOf("=") < 0)
					{
						continue;
					}

					// The key is trimmed and matched without case; the value keeps the raw text
					// after the first '='.
					string key = currentLine.Substring(0, currentLine.IndexOf("=")).Trim().ToLowerInvariant();
					string value = currentLine.Substring(currentLine.IndexOf("=") + 1);

					switch (key)
					{
						case "project":
							this.project = value;
							break;
						case "where":
							this.where = value;
							break;
						case "who":
							this.who = value;
							break;
						case "more":
							// The text after "more=" is dropped. The following lines up to
							// more=end form the free text, and no keys are parsed until that
							// marker.
							isMoreFlag = true;
							break;
						case "dateofcreation":
							// Expects two-digit day, month, four-digit year, a comma and a space,
							// then 24-hour hours and minutes. Any other text throws
							// FormatException.
							this.m_Creation = DateTime.ParseExact(value, "dd.MM.yyyy, HH:mm", CultureInfo.InvariantCulture);
							break;
						case "dateoflastchange":
							this.m_LastModified = DateTime.ParseExact(value, "dd.MM.yyyy, HH:mm", CultureInfo.InvariantCulture);
							break;
					}
					continue;
				}

				// The end marker is matched after trimming and without case.
				if (currentLine.Trim().ToLowerInvariant() == "more=end")
				{
					isMoreFlag = false;
					// Lines are collected with CRLF, then doubled breaks are folded and the last
					// one is cut. So lines "a", "", "b" become "a\r\n\r\nb\r\n", then
					// "a\r\nb\r\n", then "a\r\nb", and blank lines are lost.
					this.more = this.more.Replace("\r\n\r\n", "\r\n");
					if (this.more.EndsWith("\r\n"))
					{
						this.more = this.more.Substring(0, this.more.Length - 2);
					}
				}
				else
				{
					this.more = this.more + currentLine + "\r\n";
				}
			}
		}

		internal void readFromZenvitecView3File(CTurboDataSet a_dataSet)
		{
			// Only the flag is reset; fields whose columns are absent keep their current values.
			m_bConsistentDataSet = false;

			CTurboDataTable ProjectTable = a_dataSet.getTable("Data");
			// Only row 0 is read, and columns are matched by name without case, so their order
			// does not matter.
			for (int i = 0; i < ProjectTable.getColumnCount(); i++)
			{
				switch (ProjectTable.getColumnName(i).ToLowerInvariant())
				{
					case "project":
						project = ProjectTable.getItem(i, 0);
						break;
					case "where":
						where = ProjectTable.getItem(i, 0);
						break;
					case "who":
						who = ProjectTable.getItem(i, 0);
						break;
					case "more":
						more = ProjectTable.getItem(i, 0);
						break;
					case "creationtime":
						creationTime = DateTime.ParseExact(ProjectTable.getItem(i, 0), "r", CultureInfo.InvariantCulture);
						break;
					case "lastmodifiedtime":
						lastModifiedTime = DateTime.ParseExact(ProjectTable.getItem(i, 0), "r", CultureInfo.InvariantCulture);
						break;
					case "consistentdataset":
						// True only for the exact text "True", which is what bool.ToString writes
						// below.
						m_bConsistentDataSet = ProjectTable.getItem(i, 0) == bool.TrueString;
						break;
				}
			}
		}

		internal void writeToZenvitecView3File(CTurboDataSet a_dataSet)
		{
			CTurboDataTable ProjectTable = new CTurboDataTable("Data");
			ProjectTable.addColumn("Project");
			ProjectTable.addColumn("Where");
			ProjectTable.addColumn("Who");
			ProjectTable.addColumn("CreationTime");
			ProjectTable.addColumn("LastModifiedTime");
			ProjectTable.addColumn("More");
			ProjectTable.addColumn("ConsistentDataset");

			// Times are written with the "r" pattern, the same pattern the table reader parses
			// them with.
			ProjectTable.addRow(project, @where, who,
				creationTime.ToString("r", CultureInfo.InvariantCulture), lastModifiedTime.ToString("r", CultureInfo.InvariantCulture),
				more, consistentDataSet.ToString());

			if (a_dataSet.getTable("Data") != null)
			{
				a_dataSet.removeTable("Data");
			}
			a_dataSet.addTable(ProjectTable);
		}

	}
}
