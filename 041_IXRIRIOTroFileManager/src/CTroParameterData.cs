/*
 * Keeps an ordered collection of parameters that is also indexed by item name. The list sets the
 * order used by getAt and by the writer. The dictionary gives lookup by name, and add, remove,
 * removeAt and clear update both together. The collection is filled from the text format's
 * parameter block or from the Parameter table. It is written back as that table, with the state
 * stored as a word.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using IXRIRIO.TurboDataSet;

namespace IXRIRIO.TroFileManager
{
	/// <remarks>
	/// COM wrapper class.
	/// </remarks>
	[Guid("B14154A0-617A-4951-A0DC-5F7C3C53CDC8")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class CTroParameterData
	{
		private List<CTroParameter> m_Data = new List<CTroParameter>();
		private Dictionary<string, CTroParameter> m_DataDict = new Dictionary<string, CTroParameter>();

		/// <summary>
		/// The first parameter with a given item name wins, and later ones with that name are
		/// ignored without error. A null item name throws from the dictionary.
		/// </summary>
		public void add(CTroParameter a_Parameter)
		{
			//prevent duplicate entries
			if (m_DataDict.ContainsKey(a_Parameter.troItem))
			{
				return;
			}

			m_Data.Add(a_Parameter);
			m_DataDict.Add(a_Parameter.troItem, a_Parameter);
		}

		public void remove(CTroParameter a_Parameter)
		{
			m_Data.Remove(a_Parameter);
			m_DataDict.Remove(a_Parameter.troItem);
		}

		public void removeAt(int a_nIndex)
		{
			m_DataDict.Remove(m_Data[a_nIndex].troItem);
			m_Data.RemoveAt(a_nIndex);
		}

		public void clear()
		{
			m_Data.Clear();
			m_DataDict.Clear();
		}

		public int count
		{
			get
			{
				return m_Data.Count;
			}
		}

		public CTroParameter getAt(int a_nIndex)
		{
			return m_Data[a_nIndex];
		}

		/// <summary>
		/// A missing name gives a new detached parameter with an empty value; changing it does not
		/// add it to the collection.
		/// </summary>
		public CTroParameter getByTroItem(string a_strTroItem)
		{
			if (!m_DataDict.ContainsKey(a_strTroItem))
			{
				return new CTroParameter(a_strTroItem, "");
			}
			else
			{
				return m_DataDict[a_strTroItem];
			}
		}

		//String operation firecracker code!
		//precondition: don't try to crash this please :)
		internal void readFromZenvitecView2Section(string a_strSection, bool a_bWithState)
		{
			clear();

			// Turns CRLF into CR so one split on CR handles both line endings.
			a_strSection = a_strSection.Replace("\r\n", "\r");
			string[] tempArray = a_strSection.Split('\r');

			bool isItem = false;
			CTroParameter tp = null;
			foreach (string currentLine in tempArray)
			{
				if (currentLine.Length < 2)
				{
					continue;
				}

				// A ">>" line ends the current item, so a later //S= line no longer applies to it.
				if (currentLine.Trim().StartsWith(">>"))
				{
					isItem = false;
				}
				else if (currentLine.Trim().StartsWith("//"))
				{
					if (isItem)
					{
						// Only the comment line right after an item line can set its state, and
						// only when the header had flags=STATE. For example, "Gain=5" then "//S=3"
						// gives 128 | 4 = 132. Codes other than 2, 3, 4 and 7 leave just
						// STATE_FILE.
						if (a_bWithState && currentLine.Trim().StartsWith("//S="))
						{
							int state = int.Parse(currentLine.Substring(currentLine.IndexOf("=") + 1));
							tp.state = CTroFile.STATE_FILE;
							if (state == 2) { tp.state |= CTroFile.STATE_DEVICE; }
							if (state == 3) { tp.state |= CTroFile.STATE_MEMPEN; }
							if (state == 4) { tp.state |= CTroFile.STATE_EDIT; }
							if (state == 7) { tp.state |= CTroFile.STATE_DEVICE; }
						}
					}
					isItem = false;
				}
				else
				{
					// Lines without '=' are not items. Keys are kept untrimmed here, unlike in the
					// header reader.
					if (currentLine.IndexOf("=") < 0)
					{
						isItem = false;
						continue;
					}
					isItem = true;

					string key = currentLine.Substring(0, currentLine.IndexOf("="));
					string value = currentLine.Substring(currentLine.IndexOf("=") + 1);

					tp = new CTroParameter(key, value);
					tp.state = CTroFile.STATE_FILE;

					add(tp);
				}
			}
		}

		internal void readFromZenvitecView3File(CTurboDataSet a_dataSet)
		{
			clear();

			CTurboDataTable TheTable = a_dataSet.getTable("Parameter");
			for (int i = 0; i < TheTable.getRowCount(); i++)
			{
				CTroParameter tp = new CTroParameter();
				tp.troItem = TheTable.getItem("Item", i);
				tp.Value = TheTable.getItem("Value", i);

				if (TheTable.containsColumn("Device"))
				{
					tp.deviceItem = TheTable.getItem("Device", i);
				}
				// The numeric State column uses the same code mapping as the text format. A
				// StateEx column is read after it and overrides its result.
				if (TheTable.containsColumn("State"))
				{
					int state = int.Parse(TheTable.getItem("State", i));
					tp.state = CTroFile.STATE_FILE;
					if (state == 2) { tp.state |= CTroFile.STATE_DEVICE; }
					if (state == 3) { tp.state |= CTroFile.STATE_MEMPEN; }
					if (state == 4) { tp.state |= CTroFile.STATE_EDIT; }
					if (state == 7) { tp.state |= CTroFile.STATE_DEVICE; }
				}
				if (TheTable.containsColumn("StateEx"))
				{
					tp.state = stateParse(TheTable.getItem("StateEx", i));
				}
				add(tp);
			}
		}

		/// <summary>
		/// Tokens are compared without case but are not trimmed, and each known token replaces the
		/// result instead of adding to it. So the last one wins: "device,edit" gives 136, while
		/// "device, edit" gives 130 because " edit" is unknown. An empty or unknown value gives
		/// 128.
		/// </summary>
		private int stateParse(string a_strValue)
		{
			int nState = CTroFile.STATE_FILE;
			foreach (string stateToken in a_strValue.Split(new char[] { ',' }))
			{
				switch (stateToken.ToLowerInvariant())
				{
					case "default":
						nState = CTroFile.STATE_FILE | CTroFile.STATE_DEFAULT;
						break;
					case "device":
						nState = CTroFile.STATE_FILE | CTroFile.STATE_DEVICE;
						break;
					case "mempen":
						nState = CTroFile.STATE_FILE | CTroFile.STATE_MEMPEN;
						break;
					case "edit":
						nState = CTroFile.STATE_FILE | CTroFile.STATE_EDIT;
						break;
				}
			}
			return nState;
		}

		internal void writeToZenvitecView3File(CTurboDataSet a_dataSet)
		{
			CTurboDataTable ParameterTable = new CTurboDataTable("Parameter");
			ParameterTable.addColumn("Item");
			ParameterTable.addColumn("Value");
			// Only StateEx is written, so a numeric State column is not kept on save.
			ParameterTable.addColumn("StateEx");
			ParameterTable.addColumn("Device");

			foreach (CTroParameter item in m_Data)
			{
				ParameterTable.addRow(item.troItem, item.Value,
					convertStateToString(item.state), item.deviceItem);
			}


			if (a_dataSet.getTable("Parameter") != null)
				a_dataSet.removeTable("Parameter");
			a_dataSet.addTable(ParameterTable);
		}

		/// <summary>
		/// Only one word is kept, checked in the order default, device, mempen, edit. STATE_FILE
		/// alone gives "", which stateParse reads back as 128.
		/// </summary>
		private string convertStateToString(int a_nState)
		{
			if ((a_nState & CTroFile.STATE_DEFAULT) == CTroFile.STATE_DEFAULT)
			{
				return "default";
			}
			if ((a_nState & CTroFile.STATE_DEVICE) == CTroFile.STATE_DEVICE)
			{
				return "device";
			}
			if ((a_nState & CTroFile.STATE_MEMPEN) == CTroFile.STATE_MEMPEN)
			{
				return "mempen";
			}
			if ((a_nState & CTroFile.STATE_EDIT) == CTroFile.STATE_EDIT)
			{
				return "edit";
			}
			return "";
		}
	}
}
