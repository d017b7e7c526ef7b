/*
 * Holds a named set of string-only tables, kept in a list sorted by table name. Tables can be
 * loaded from an Access database over OleDb, from a simple row-per-element XML layout read by a
 * hand-written scanner, or from a compact binary layout of length-prefixed strings; they can be
 * written back out as XML or binary. readXml with caching keeps a hidden binary copy next to a
 * large XML file and reuses it while both files have the same last-write time. A binary read can
 * skip large data blocks and keep the stream open, recording each block's offset so loadTable can
 * fill those rows when they are needed.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Xml;
using System.Data.OleDb;

namespace IXRIRIO.TurboDataSet {
	[Serializable]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[Guid("47D950BD-781A-477f-A4D5-8A2451A1A990")]
	public class CTurboDataSet {

		/// <summary>
		/// An XML file must be longer than this many bytes (131072) before readXml writes a binary
		/// cache for it.
		/// </summary>
		private const int SIZE_LIMIT = 0x20000;
		/// <summary>
		/// Binary data blocks of at least this many bytes (8192) are left unread when delay loading
		/// and are filled later by loadTable.
		/// </summary>
		private const int DELAY_LOAD_LIMIT = 0x2000;
		/// <summary>
		/// Written first by writeBinary; readBinary rejects any stream that does not start with it.
		/// </summary>
		private const uint MAGIC_NUMBER = 0xFFF3F2F1;
		private string m_strName = "";
		/// <summary>
		/// Tables keyed by name, so index access and every enumeration follow name order, and
		/// adding a second table with the same name throws.
		/// </summary>
		private SortedList m_tables = new SortedList();
		/// <summary>
		/// Maps each table object to the absolute stream offset of its row data; filled by
		/// readBinary and read by loadTable.
		/// </summary>
		private Hashtable m_TableReadPos = null;
		/// <summary>
		/// Stream left open after a delay-loading readBinary so loadTable can seek back into it;
		/// the next readBinary closes it, and so does generateDoc.
		/// </summary>
		private Stream m_tempFileStream = null;
		/// <summary>
		/// Static buffer shared by every instance; decodeXMLName clears it before each use.
		/// </summary>
		private static StringBuilder m_sb = new StringBuilder();


		public CTurboDataSet() {
		}

		public CTurboDataSet(string a_strName) {
			m_strName = a_strName;
		}

		/// <summary>
		/// Lists the user tables through the Jet schema with the "TABLE" restriction, fills each
		/// one into a DataSet, then converts that DataSet and replaces the current tables.
		/// </summary>
		public void readMdb(string a_strFilename) {
			string strConnectString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+a_strFilename;
			// These steps derive the set name from the path. For example, "C:\data\my file.mdb"
			// becomes "my file", then "my_file", and the set is named "_my_file".
			a_strFilename = a_strFilename.Substring(a_strFilename.LastIndexOf("\\")+1);
			a_strFilename = a_strFilename.Substring(0, a_strFilename.LastIndexOf("."));
			a_strFilename = a_strFilename.Replace(" ", "_");
			OleDbConnection con = new OleDbConnection(strConnectString);
			con.Open();
			DataTable tables = con.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[]{null, null, null, "TABLE"});
			// Look up the table name
			DataSet ds = new DataSet();
			ds.DataSetName = "_"+a_strFilename;
			int nColIndex = tables.Columns.IndexOf("TABLE_NAME");
			string[] strTableNameArr = new string[tables.Rows.Count];
			for (int i=0; i < tables.Rows.Count; i++)
				strTableNameArr[i] = (string) tables.Rows[i].ItemArray[nColIndex];
			foreach(string strActTableName in strTableNameArr) {
				// The name is bracket-quoted with any "]" doubled, so names containing spaces or
				// brackets still form a valid SQL identifier.
				string strSQL = "SELECT * FROM ["+strActTableName.Replace("]", "]]")+"]";
				OleDbCommand cmd = new OleDbCommand(strSQL, con);
				OleDbDataAdapter da = new OleDbDataAdapter(cmd);
				da.Fill(ds, strActTableName);
			}

			// Close connection
			con.Close();
			convertDataSetToTurboDataSet(ds);
		}

		/// <summary>
		/// Rebuilds the table list from a DataSet, keeping column names in order and turning every
		/// cell into a string.
		/// </summary>
		private void convertDataSetToTurboDataSet(DataSet a_DataSet) {
			m_tables = new SortedList();
			name = a_DataSet.DataSetName;
			foreach(DataTable dt in a_DataSet.Tables) {
				CTurboDataTable newTable = new CTurboDataTable(dt.TableName);
				foreach(DataColumn column in dt.Columns) {
					newTable.addColumn(column.ColumnName);
				}
				foreach(DataRow row in dt.Rows) {
					object[] objArr = row.ItemArray;
					string[] strArr = new string[objArr.Length];
					for (int i = 0; i < strArr.Length; i++) {
						// Null and DBNull cells both become "", because the string tables have no
						// way to mark a missing value.
						if (objArr[i] == null) objArr[i] = "";
						if (objArr[i].GetType().FullName == "System.DBNull") objArr[i] = "";
						strArr[i] = objArr[i].ToString();
					}
					newTable.addRow(strArr);
				}
				addTable(newTable);
			}
		}

		public void readXml(string a_strFilename) {
			readXml(a_strFilename, true);
		}

		public void readXml(Stream a_Stream) {
			StreamReader str = new StreamReader(a_Stream, Encoding.UTF8);
			parseDoc(str);
		}

		public void readXml(TextReader a_Reader) {
			parseDoc(a_Reader);
		}

		public CTurboDataTable getTable(string a_strTableName) {
			return (CTurboDataTable) m_tables[a_strTableName];
		}

		public CTurboDataTable getTable(int a_nIndex) {
			return (CTurboDataTable) m_tables.GetByIndex(a_nIndex);
		}

		public int getTableCount() {
			return m_tables.Count;
		}

		public string name {
			get {
				return m_strName;
			}
			set {
				m_strName = value;
			}
		}

		/// <summary>
		/// With caching, "data.xml" is paired with "data.tmp". A name already ending in ".tmp" is
		/// read directly without a cache. A name whose first dot is at position 0, or that has no
		/// dot at all, also gets no cache.
		/// </summary>
		public void readXml(string a_strFilename, bool a_bCache) {
			string strCache = a_strFilename;
			if (a_bCache) {
				if (strCache.IndexOf('.') > 0) {
					if (strCache.ToLower(System.Globalization.CultureInfo.InvariantCulture).EndsWith(".tmp")) {
						// Damn, this is already a temporary file... just re-read it
						a_bCache = false;
					} else {
						strCache = strCache.Substring(0, strCache.LastIndexOf('.'));
						strCache += ".tmp";
					}
				} else {
					a_bCache = false;	// Can not create caches for this file name (no extension!)
				}
			}
			if (a_bCache) {
				if (File.Exists(strCache)) {
					// The cache counts as valid only when its write time equals the source's. The
					// cache-writing step below copies the source time onto the cache, so this
					// check matches until the XML changes.
					if (File.GetLastWriteTime(strCache) == File.GetLastWriteTime(a_strFilename)) {
						// There is a valid cache filke... load it
						try {
							// Any failure reading the cache is swallowed, and the XML is parsed
							// instead.
							readBinary(strCache);
							return;
						} catch {
						}
					}
				}
			}
			// Cache-file does not exist or is out of date... manually load the data
			StreamReader str = new StreamReader(a_strFilename, Encoding.UTF8);
			parseDoc(str);
			if (a_bCache) {
				FileStream fs = File.OpenRead(a_strFilename);
				// Errors while writing or stamping the cache are ignored; the data loaded from XML
				// is kept either way.
				if (fs.Length > SIZE_LIMIT) {	// Do not cache small files (because cache-writing takes longer than normal xml-reading :-/)
					try {
						writeBinary(strCache);
						File.SetAttributes (strCache, FileAttributes.Hidden);	// The cache file is a hidden file!
						DateTime uDT = File.GetLastWriteTime(a_strFilename);
						File.SetLastWriteTime(strCache, uDT);
					} catch {
					}
				}
				fs.Close();
			}
		}

		/// <summary>
		/// Throws ArgumentException when no table has that name; the index overload follows the
		/// name-sorted order.
		/// </summary>
		public void removeTable(string a_strTableName) {
			if (!m_tables.ContainsKey(a_strTableName))
				throw new ArgumentException("Tabelle :"+a_strTableName+" wurde nicht gefunden.");
			m_tables.Remove(a_strTableName);
		}

		public void removeTable(int a_nIndex) {
			m_tables.RemoveAt(a_nIndex);
		}

		public void addTable(CTurboDataTable a_Table) {
			m_tables.Add(a_Table.name, a_Table);
		}

		/// <summary>
		/// Renames the table before adding it, so the list key and the table's own name agree.
		/// </summary>
		public void addTable(CTurboDataTable a_Table, string a_strNewName) {
			a_Table.nameInternal = a_strNewName;
			m_tables.Add(a_Table.name, a_Table);
		}

		/// <summary>
		/// Builds the whole document in memory and then forces a collection to release it once it
		/// is saved.
		/// </summary>
		public void saveXml(string a_strFilename) {
			XmlDocument doc = new XmlDocument();
			generateDoc(doc);
			doc.Save(a_strFilename);
			doc = null;
			System.GC.Collect();
		}

		public void saveXml(Stream a_Stream) {
			// UTF-8 without a byte order mark. Closing the writer afterwards also closes the
			// caller's stream.
			Encoding enc = new UTF8Encoding(false);
			TextWriter tw = new StreamWriter(a_Stream, enc);
			saveXml(tw);
			tw.Close();
		}

		public void saveXml(TextWriter a_TextWriter) {
			XmlDocument doc = new XmlDocument();
			generateDoc(doc);
			doc.Save(a_TextWriter);
			doc = null;
			System.GC.Collect();
		}

		/// <summary>
		/// Deletes any existing file first, then writes through a file stream with a 64 KiB buffer.
		/// </summary>
		public void writeBinary(string a_strFilename) {
			if (File.Exists(a_strFilename)) File.Delete(a_strFilename);
			writeBinary(File.Create(a_strFilename, 0x10000));
		}

		[ComVisible(false)]
		public void writeBinary(Stream a_Stream) {
			BinaryWriter str = new BinaryWriter(a_Stream);
			int nCurrentFilePos = 0;
			// Magic number
			str.Write(MAGIC_NUMBER);
			nCurrentFilePos += 4;

			str.Write(m_strName);
			nCurrentFilePos += stringLen(m_strName);
			str.Write(m_tables.Count);
			nCurrentFilePos += 4;

			foreach(DictionaryEntry kvpAct in m_tables) {
				CTurboDataTable ctblAct = (CTurboDataTable) kvpAct.Value;
				str.Write(ctblAct.name);
				nCurrentFilePos += stringLen(ctblAct.name);
				str.Write(ctblAct.getColumnCount());
				nCurrentFilePos += 4;
				for (int iCol = 0; iCol < ctblAct.getColumnCount(); iCol++) {
					str.Write(ctblAct.getColumnName(iCol));
					nCurrentFilePos += stringLen(ctblAct.getColumnName(iCol));
				}
				str.Write(ctblAct.getRowCount());
				nCurrentFilePos += 4;
				str.Write(ctblAct.sortIndex);
				nCurrentFilePos += 4;
				str.Write(ctblAct.numericSort);
				nCurrentFilePos += 1;
				// Das hier ist der Tell-Pos für das Delay-Loading... ist also der Tell pointer, der direkt auf die daten
				// zeigt (also wo die daten im Table block anfangen)
				str.Write(nCurrentFilePos + 8);	// einmal 4byte für diesen int, einmal 4byte für den byteCount des Blocks
				nCurrentFilePos += 4;
				// Platzhalter für die Anzahl der bytes im Block
				str.Write(0);
				nCurrentFilePos += 4;

				int nByteCountOfBlock = 0;
				// jetzt alle daten einfach hintereinanderhängen!
				for (int iRow = 0; iRow < ctblAct.getRowCount(); iRow++) {
					for (int iCol = 0; iCol < ctblAct.getColumnCount(); iCol++) {
						// hänge einfach alle strings in der richtigen reihenfolge hintereinander
						string strValue = ctblAct.getItem(iCol, iRow);
						str.Write(strValue);
						nCurrentFilePos += stringLen(strValue);
						nByteCountOfBlock += stringLen(strValue);
					}
				}
				// Jetzt die echte block-länge an die entsprechende Stelle schreiben!
				str.Seek(nCurrentFilePos - nByteCountOfBlock - 4, SeekOrigin.Begin);
				str.Write(nByteCountOfBlock);
				str.Seek(0, SeekOrigin.End);
			}
			str.Close();
		}

		[ComVisible(false)]
		private int stringLen(string a_str) {
			// c-länge + 1, bei bedarf + 2 (siehe doku.txt, "String-Länge")
			int nLenLen = Encoding.UTF8.GetByteCount(a_str);
			int strLen = 1;
			if (nLenLen > 127) {
				strLen++;
			}
			if (nLenLen >= 16384) {
				strLen++;
			}
			return nLenLen + strLen;
		}

		[ComVisible(false)]
		internal void loadTable(CTurboDataTable a_table, int a_nRowCount, int a_nColumnCount) {
			int iSort = a_table.sortIndex;
			int nCurrentFilePos = (int) m_TableReadPos[a_table];
			m_tempFileStream.Seek(nCurrentFilePos, SeekOrigin.Begin);
			MyBinaryReader str = new MyBinaryReader(m_tempFileStream, false);
			for (int i = 0; i < a_nRowCount; i++) {
				string[] strA = new string[a_nColumnCount];
				for (int q = 0; q < a_nColumnCount; q++) {
					strA[q] = str.ReadString();
					nCurrentFilePos += stringLen(strA[q]);
				}
				a_table.addRow(strA);
			}
			// And close all
			str.Close();
			a_table.sortIndex = iSort;
		}

		public void readBinary(string a_strFilename) {
			// The file stream is not closed here; with delay loading it stays open as the backing
			// stream.
			readBinary(File.OpenRead(a_strFilename));
		}

		[ComVisible(false)]
		public void readBinary(Stream a_Stream) {
			readBinary(a_Stream, true);
		}

		[ComVisible(false)]
		public void readBinary(Stream a_Stream, bool a_bUseDelayLoad) {
			// Resets tables and offsets, and closes any stream kept from an earlier read, before
			// taking over the new one.
			m_TableReadPos = new Hashtable();
			m_tables = new SortedList();
			if (m_tempFileStream != null) {
				m_tempFileStream.Close();
			}
			m_tempFileStream = a_Stream;
			MyBinaryReader str = new MyBinaryReader(m_tempFileStream, false);
			// Magic number checken
			uint nMagicNumber = str.ReadUInt32();
			if (MAGIC_NUMBER != nMagicNumber) {
				str.Close();
				m_tempFileStream.Close();
				m_tempFileStream = null;
				throw new FileLoadException("Invalid binary file format.");
			}
			m_strName = str.ReadString();
			int nTableCount = str.ReadInt32();
			// Each count and offset read from the stream is checked, so a damaged file fails with
			// FileLoadException instead of causing huge allocations or seeks.
			checkCount(m_tempFileStream, nTableCount);
			for (int iTable = 0; iTable < nTableCount; iTable++) {
				CTurboDataTable ctblAct = new CTurboDataTable();
				ctblAct.nameInternal = str.ReadString();
				int nColumnCount = str.ReadInt32();
				checkCount(m_tempFileStream, nColumnCount);
				for (int iGetCol = 0; iGetCol < nColumnCount; iGetCol++) {
					string a_str = str.ReadString();
					ctblAct.addColumn(a_str);
				}
				int nRowCount = str.ReadInt32();
				if (nColumnCount > 0)
					checkCount(m_tempFileStream, (long) nRowCount * nColumnCount);
				else
					checkCount(m_tempFileStream, nRowCount < 0 ? nRowCount : 0);
				int iSortIndex = str.ReadInt32();
				ctblAct.numericSort = str.ReadBoolean();
				int nCurrentFilePos = str.ReadInt32();
				checkCount(m_tempFileStream, nCurrentFilePos);
				m_TableReadPos.Add(ctblAct,nCurrentFilePos);
				int nBlockSize = str.ReadInt32();
				checkCount(m_tempFileStream, nBlockSize);
				checkCount(m_tempFileStream, (long) nCurrentFilePos + nBlockSize);
				// A large block is not read now: the table gets empty placeholder rows and this
				// set as its loader. The reader is reset and the stream jumps to offset + block
				// size, which is where the next table header begins.
				if ((nBlockSize >= DELAY_LOAD_LIMIT) && a_bUseDelayLoad) {
					ctblAct.setDelayLoad(this);
					ctblAct.addEmptyRows(nRowCount);
					// Filestream aus dem lesemodus entfernen wegen delay-loading
					str.Close();
					m_tempFileStream.Seek(nBlockSize+nCurrentFilePos, SeekOrigin.Begin);
					str = new MyBinaryReader(m_tempFileStream, false);
				} else {
					// Kleine blöcke lieber doch gleich laden
					for (int iRow = 0; iRow < nRowCount; iRow++) {
						string[] strA = new string[nColumnCount];
						for (int iCol = 0; iCol < nColumnCount; iCol++) {
							strA[iCol] = str.ReadString();
							nCurrentFilePos += stringLen(strA[iCol]);
						}
						ctblAct.addRow(strA);
					}
				}
				m_tables.Add(ctblAct.name, ctblAct);
				// Applied after the rows are in place, mirroring loadTable.
				ctblAct.sortIndex = iSortIndex;
			}
			// All tables read!
			str.Close();
			// Without delay loading the stream reference is dropped, so neither a later readBinary
			// nor generateDoc closes the caller's stream.
			if (!a_bUseDelayLoad) {
				m_tempFileStream = null;
			}
		}

		private static void checkCount(Stream a_Stream, long a_nCount) {
			// A non-seekable stream has no known length, so there only negative values are
			// rejected.
			if (a_nCount < 0 || (a_Stream.CanSeek && a_nCount > a_Stream.Length)) {
				throw new FileLoadException("Invalid binary file format.");
			}
		}

		/// <summary>
		/// Removes the table under its old name, so it throws if that name is not present. Any
		/// delay-load offset is read before the rename and recorded again once the table is back in
		/// the list.
		/// </summary>
		public void changeTableName(CTurboDataTable a_table, string a_strNewName) {
			removeTable(a_table.name);
			int nPos = -1;
			if (m_TableReadPos != null) {
				if (m_TableReadPos.ContainsKey(a_table)) {
					nPos = (int) m_TableReadPos[a_table];
				}
			}
			a_table.nameInternal = a_strNewName;
			addTable(a_table);
			if (nPos >= 0) {
				m_TableReadPos.Add(a_table, nPos);
			}
		}

		[ComVisible(false)]
		private void generateDoc(XmlDocument a_doc) {
			// Sorting
			foreach(DictionaryEntry kvpAct in m_tables) {
				CTurboDataTable tbl = (CTurboDataTable) kvpAct.Value;
				if (tbl.containsColumn("ID"))
					tbl.sort(tbl.indexOfColumn("ID"));
			}

			if (m_strName == "") {
				m_strName = "Saved_"+DateTime.Now.ToString("r");
			}
			string strName = XmlConvert.EncodeLocalName(m_strName);
			XmlNode nodeRoot = a_doc.CreateElement(strName);
			a_doc.AppendChild(nodeRoot);

			// erklärung:
			XmlDeclaration dec = a_doc.CreateXmlDeclaration("1.0", "UTF-8", null);
			a_doc.PrependChild(dec);

			foreach(DictionaryEntry kvpAct in m_tables) {
				CTurboDataTable tbl = (CTurboDataTable) kvpAct.Value;
				// A table with no rows still gets one empty element, so parseDoc recreates it by
				// name.
				if (tbl.getRowCount() == 0) {
					XmlElement eTable = a_doc.CreateElement(XmlConvert.EncodeLocalName(tbl.name));
					nodeRoot.AppendChild(eTable);
				}
				for(int q = 0; q < tbl.getRowCount(); q++) {
					XmlElement eTable = a_doc.CreateElement(XmlConvert.EncodeLocalName(tbl.name));
					nodeRoot.AppendChild(eTable);
					for(int j = 0; j < tbl.getColumnCount(); j++) {
						string name = tbl.getColumnName(j);
						if (name == null) continue;	// just skip; this is leftover from bad bad excel
						if (name == "") continue;	// invalid xml, just skip it
						string value = tbl.getItem(j, q);
						// The first row writes every column, which fixes the column order when
						// parsing. Later rows omit empty cells. Their first column is kept only
						// when the entire row is empty, so the row still produces a child. For
						// example, a second row "", "", "x" writes only the third column.
						if (q > 0) {	// intelligent QForm storage; removes redundant informations
							if (value == "") {
								if (j == 0) {
									// an empty first column is only stored if the whole line is empty
									bool bEmptyRow = true;
									for (int z = 0; z < tbl.getColumnCount(); z++) {
										string strAct = tbl.getItem(z, q);
										if (strAct != null) {
											if (strAct != "") {
												bEmptyRow = false;
												break;
											}
										}
									}
									if (!bEmptyRow) continue;
								} else {
									continue;
								}
							}
						}
						if (value == "") {
							XmlElement eRowElement = a_doc.CreateElement(XmlConvert.EncodeLocalName(name));
							eTable.AppendChild(eRowElement);
						} else {
							XmlElement eRowElement = a_doc.CreateElement(XmlConvert.EncodeLocalName(name));
							eRowElement.InnerText = value;
							eTable.AppendChild(eRowElement);
						}
					}
				}
			}

			// Closes the delay-load stream at the end of every XML save.
			if (m_tempFileStream != null) {
				m_tempFileStream.Close();
				m_tempFileStream = null;
			}
		}

		/// <summary>
		/// Reverses _xHHHH_ escapes. For example, "a_x0020_b" becomes "a b". A "_x" closer than 7
		/// characters to the end, one without "_" six characters later, or one with non-hex digits
		/// is copied through its underscore, and the search continues from the "x".
		/// </summary>
		private static string decodeXMLName(string a_strCode) {
			// Found encoded char?
			if (a_strCode.IndexOf("_x") < 0)
				return a_strCode;
			m_sb.Length = 0;
			m_sb.Capacity = a_strCode.Length;
			// founds encoded char(s)...
			for (int iPos = 0; iPos < a_strCode.Length; ) {
				int nID = a_strCode.IndexOf("_x", iPos);
				if (nID < 0) {
					m_sb.Append(a_strCode.Substring(iPos));
					break;
				}
				// Safe region?
				if (a_strCode.Length - nID < 7) {
					m_sb.Append(a_strCode.Substring(iPos, nID - iPos + 1));
					iPos += nID - iPos + 1;
					continue;
				}
				if (a_strCode[nID + 6] != '_') {
					// not encoded...
					m_sb.Append(a_strCode.Substring(iPos, nID - iPos + 1));
					iPos += nID - iPos + 1;
				} else {
					// looks like we found some encoded chars...
					int nCodeVal = 0;
					try {
						nCodeVal = Convert.ToUInt16(a_strCode.Substring(nID + 2, 4), 16);
					} catch {
						// not encoded... ignored _xskdjf_sldfsdf_ (with invalid hex values following _x
						m_sb.Append(a_strCode.Substring(iPos, nID - iPos + 1));
						iPos += nID - iPos + 1;
						continue;
					}
					// append leading text
					m_sb.Append(a_strCode.Substring(iPos, nID - iPos));

					char ch3 = Convert.ToChar(nCodeVal);

					// append code character...
					iPos += (nID - iPos) + 7;
					m_sb.Append(ch3);
				}
			}
			return m_sb.ToString();
		}

		/// <summary>
		/// Everything up to the first "&gt;" is discarded, which skips the XML declaration. After
		/// that the nesting level decides each tag's meaning: 0 is the root, 1 is a table element
		/// holding one row, and 2 is a column element whose text is the cell. Columns seen for the
		/// first time are appended and the row array grows by one. Unclosed tags throw at the end.
		/// Tables with an "ID" column are then sorted by it.
		/// </summary>
		private void parseDoc(TextReader a_Reader) {
			m_tables = new SortedList();
			// XML einlesen...
			string[] astrRows = null;
			CTurboDataTable tbl = null;
			int iCol = 0;
			for(;;) {
				int nActChar = a_Reader.Read();
				if (nActChar < 0) throw new System.Exception("XML wurde nicht erkannt.");
				char ch = (char) nActChar;
				if (ch == '>') {
					break;
				}
			}
			CBufferedReader br = new CBufferedReader(a_Reader);
			int nLastPos = 0, nWaitForTagLevel = 0, nAnchor = 0;
			bool bParsingFinished = false;
			while(!bParsingFinished) {
				int nOpenPos = br.IndexOf('<', nLastPos);
				if (nOpenPos < 0) break;
				int nClosePos = br.IndexOf('>', nOpenPos);
				string strActTag = br.Substring(nOpenPos+1, nClosePos - nOpenPos-1);
				// The level is lowered before the switch, so case 2 is a column closing, case 1 a
				// row closing and case 0 the root closing.
				if (strActTag[0] == '/') {
					nWaitForTagLevel--;
					switch(nWaitForTagLevel) {
						case 2:
						{	// store column into actual active table...
							string strActCol = decodeXMLName(strActTag.Substring(1));
							string strVal = br.Substring(nAnchor, nOpenPos - nAnchor);
							br.invalid(nOpenPos);
							if (tbl.containsColumn(strActCol))
								iCol = tbl.indexOfColumn(strActCol);
							else {
								iCol = tbl.getColumnCount();
								tbl.addColumn(strActCol);
								string[] astrRowsNew = new string[astrRows.Length+1];
								astrRows.CopyTo(astrRowsNew, 0);
								astrRows = astrRowsNew;
								// For a newly added column, text that is exactly CRLF followed by
								// four spaces is treated as empty.
								if (strVal == "\r\n    ") strVal = "";
							}
							astrRows[iCol] = decodeXMLString(strVal);
						}
						break;
						case 1:
						{	// store actual sets of columns...
							// fill all empty cols with ""
							for (int i = 0; i < astrRows.Length; i++) {
								// Columns this row never mentioned become "", which matches how
								// the writer omits empty cells.
								if (astrRows[i] == null) astrRows[i] = "";
							}
							tbl.addRow(astrRows);
						}
						break;
						case 0:
						{	// Ende..
							bParsingFinished = true;
						}
						break;
					}
				} else {
					// A self-closing tag does not change the level. At level 1 it only makes sure
					// the table exists and adds no row; at level 2 it stores an empty cell.
					if (strActTag[strActTag.Length-1] == '/') {
						// kurze Schreibweise <xy />
						switch(nWaitForTagLevel) {
							case 0:
							{	// root
								m_strName = decodeXMLName(strActTag.Substring(0, strActTag.Length-1).Trim());
							}
							break;
							case 1:
							{	// tabelle...
								string strTblName = decodeXMLName(strActTag.Substring(0, strActTag.Length-1).Trim());
								if (m_tables.ContainsKey(strTblName)) {
									tbl = (CTurboDataTable) m_tables[strTblName];	// turbo table
								} else {
									tbl = new CTurboDataTable();
									tbl.nameInternal = strTblName;
									m_tables.Add(strTblName, tbl);
								}
							}
							break;
							case 2:
							{	// Zeileneintrag...
								string strActCol = decodeXMLName(strActTag.Substring(0, strActTag.Length-1).Trim());
								if (tbl.containsColumn(strActCol))
									iCol = tbl.indexOfColumn(strActCol);
								else {
									iCol = tbl.getColumnCount();
									tbl.addColumn(strActCol);
									string[] astrRowsNew = new string[astrRows.Length+1];
									astrRows.CopyTo(astrRowsNew, 0);
									astrRows = astrRowsNew;
								}
								astrRows[iCol] = "";
							}
							break;
						}
					} else {
						// kein / am Ende... offnender Tag...
						switch(nWaitForTagLevel) {
							case 2:
							{	// store column into actual active table... (can occur in <tag></tag> form) 
							}
							break;
							case 1:
							{	// tabelle...
								string strTblName = decodeXMLName(strActTag);
								if (m_tables.ContainsKey(strTblName)) {
									tbl = (CTurboDataTable) m_tables[strTblName];	// turbo table
								} else {
									tbl = new CTurboDataTable();
									tbl.nameInternal = strTblName;
									m_tables.Add(strTblName, tbl);
								}
								// Starts a fresh row sized to the columns already known for this
								// table.
								astrRows = new string[tbl.getColumnCount()];	// create default row with all columns
							}
							break;
							case 0:
							{	// root
								m_strName = decodeXMLName(strActTag);
							}
							break;
						}
						nWaitForTagLevel++;
						// Cell text starts right after this opening tag's ">".
						nAnchor = nClosePos+1;
					}
				}
				nLastPos = nClosePos+1;
			}
			if (nWaitForTagLevel != 0)
				throw new System.Exception("Verschachtelungfehler. Nicht alle Tags wurden geschlossen!");
			a_Reader.Close();

			// After loading: Check CIDs in QForm
			foreach(DictionaryEntry kvpAct in m_tables) {
				CTurboDataTable tblAct = (CTurboDataTable) kvpAct.Value;
				if (tblAct.containsColumn("ID"))
					tblAct.sort(tblAct.indexOfColumn("ID"));
			}
		}

		[ComVisible(false)]
		public int tableCount {
			get {
				return getTableCount();
			}
		}

		[ComVisible(false)]
		private string decodeXMLString(string a_strXMLString) {
			if (a_strXMLString.IndexOf('&') < 0) return a_strXMLString;
			int nIndex = 0;
			string strNewStr = "";
			while (nIndex < a_strXMLString.Length) {
				int nPos = a_strXMLString.IndexOf('&', nIndex);
				if (nPos < 0) {
					strNewStr += a_strXMLString.Substring(nIndex);
					break;
				}
				strNewStr += a_strXMLString.Substring(nIndex, nPos - nIndex);
				int nEndPos = a_strXMLString.IndexOf(';', nPos);
				string strEncodedString = a_strXMLString.Substring(nPos, nEndPos - nPos);
				if (strEncodedString == "&amp") {
					strNewStr += "&";
				} else if (strEncodedString == "&lt") {
					strNewStr += "<";
				} else if (strEncodedString == "&gt") {
					strNewStr += ">";
				}
				nIndex = nEndPos + 1;
			}
			return strNewStr;
		}
	}
}
