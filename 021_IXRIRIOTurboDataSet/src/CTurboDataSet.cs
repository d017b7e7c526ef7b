/*
 * Loads and saves a sorted set of named tables whose cells are all strings. Data can come from an
 * Access database through OLE DB, from a simple XML layout scanned by hand, or from a private
 * binary format that also serves as a cache for large XML files. Every loader replaces the table
 * list, which is keyed by table name. The binary reader can leave large tables empty and keep its
 * stream in a shared field, so that loadTable can fill their rows later from a recorded data
 * offset. A static constructor reads a per-user registry value that decides whether tables with an
 * "ID" column get sorted by it after parsing and before saving XML.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Xml;
using System.IO;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace IXRIRIO.TurboDataSet {
  /// <summary>
  /// With AutoDual the public members are exposed to COM clients; members marked ComVisible(false)
  /// stay hidden from them.
  /// </summary>
  [Serializable]
  [Guid("47D950BD-781A-477f-A4D5-8A2451A1A990")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [DebuggerDisplay("Tabellen = {tableCount}")]
  public class CTurboDataSet {
    #region Public Methods

    /// <summary>
    /// Opens the file with the Jet OLE DB provider, lists only schema rows of type "TABLE", fills
    /// one DataSet table per source table, then converts the DataSet into string tables.
    /// </summary>
    public
    void readMdb(string a_strFilename)
    {
      string strDBConnection = "Provider=Microsoft.Jet.OLEDB.4.0;" +
                               "Data Source=" + a_strFilename;

      a_strFilename = a_strFilename.Substring(a_strFilename.LastIndexOf("\\") + 1);
      a_strFilename = a_strFilename.Substring(0, a_strFilename.LastIndexOf("."));
      a_strFilename = a_strFilename.Replace(" ", "_");
      using (OleDbConnection oleDbConn = new OleDbConnection(strDBConnection)) {
      oleDbConn.Open();

      // Get the Tables in the Database
      DataTable tblTable = oleDbConn.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables,
            new object[] { null, null, null, "TABLE" });
      DataSet resultSet = new DataSet();
      resultSet.DataSetName = "_" + a_strFilename;
      int NameCol = tblTable.Columns.IndexOf("TABLE_NAME");
      string[] tableNames;

      tableNames = new string[tblTable.Rows.Count];
      for (int r = 0; r < tblTable.Rows.Count; r++) {
        tableNames[r] = (string)tblTable.Rows[r].ItemArray[NameCol];
      }

      foreach (string strTableName in tableNames) {
        // Brackets quote the table name and any "]" is doubled, so a name containing spaces or
        // brackets stays one identifier.
        string strOleDbCommand = "SELECT * FROM [" + strTableName.Replace("]", "]]") + "]";
        OleDbCommand oleDbCommand = new OleDbCommand(strOleDbCommand, oleDbConn);
        OleDbDataAdapter oleDbDataAdapter = new OleDbDataAdapter(oleDbCommand);

        oleDbDataAdapter.Fill(resultSet, strTableName);
      }
      oleDbConn.Close();
      convertDataSetToTurboDataSet(resultSet);
      }
    }

    /// <summary>
    /// Replaces all current tables. Null and DBNull cells become "" and every other value is stored
    /// through ToString().
    /// </summary>
    private 
    void convertDataSetToTurboDataSet(DataSet a_DataSet) {
      m_tables = new SortedList<string, CTurboDataTable>();
      name = a_DataSet.DataSetName;
      foreach(DataTable table in a_DataSet.Tables) {
        CTurboDataTable turboTable = new CTurboDataTable(table.TableName);
        foreach(DataColumn column in table.Columns) {
          turboTable.addColumn(column.ColumnName);
        }
        foreach(DataRow row in table.Rows) {
          object[] objs = row.ItemArray;
          string[] strings = new string[objs.Length];
          for(int i=0; i<strings.Length; i++) {
            if (objs[i]==null)
              objs[i] = "";
            if(objs[i].GetType().FullName=="System.DBNull")
              objs[i] = "";
            strings[i] = objs[i].ToString();
          }
          turboTable.addRow(strings);
        }
        // SortedList.Add throws ArgumentException if two tables share a name.
        addTable(turboTable);
      }
    }

    public
    void readXml(string a_strFilename) {
      // Passing a file path always tries the binary cache.
      readXml(a_strFilename, true);
    }

    public
    void readXml(Stream a_Stream) {
      // Stream and reader overloads never use the cache. The stream is read as UTF-8.
      StreamReader sr = new StreamReader(a_Stream, Encoding.UTF8);
      parseDoc(sr);
    }
    public
    void readXml(TextReader a_Reader)
    {
      parseDoc(a_Reader);
    }

    public
    CTurboDataTable getTable(string a_strTableName) {
      // An unknown name returns null instead of throwing.
      if(!m_tables.ContainsKey(a_strTableName)) {
        return null;
      }
      return m_tables[a_strTableName];
    }

    public
    CTurboDataTable getTable(int a_nIndex) {
      // Indexes follow the sorted key order of the list, not the order tables were added; an
      // out-of-range index throws.
      return m_tables.Values[a_nIndex];
    }

    public
    int getTableCount() {
      return m_tables.Count;
    }

    [ComVisible(false)]
    public int tableCount
    {
      get { return getTableCount(); }
    }
    [ComVisible(false)]
    public IEnumerable<CTurboDataTable> tables
    {
      get { return m_tables.Values; }
    }

    public
    string name
    {
      get { return m_strName; }
      set { m_strName = value; }
    }

    public
    void readXml(string a_strFilename, bool a_bCache) {
      bool bFoundCache = false;
      string strCacheFilename = a_strFilename;
      if(a_bCache) {
        if(strCacheFilename.IndexOf('.')>0) {
          if(strCacheFilename.ToLowerInvariant().EndsWith(".tmp")) {
            a_bCache = false;
          } else {
            strCacheFilename = strCacheFilename.Substring(0, strCacheFilename.LastIndexOf('.'));
            strCacheFilename += ".tmp";
          }
        } else {
          a_bCache = false;
        }
      }
      if(a_bCache)
        if(File.Exists(strCacheFilename))
          if (File.GetLastWriteTime(strCacheFilename) == File.GetLastWriteTime(a_strFilename))
            try {
              readBinary(strCacheFilename);
              bFoundCache = true;
            } catch {
            }

      if(!bFoundCache) {
        using (StreamReader sr = new StreamReader(a_strFilename, Encoding.UTF8)) {
          parseDoc(sr);
        }
        
        if(a_bCache) {
          FileStream fs = File.OpenRead(a_strFilename);
          // Only XML files larger than SIZE_LIMIT (128 KiB) get a cache file; the file is opened
          // here only to read its length.
          if (fs.Length>SIZE_LIMIT) {
            try {
              writeBinary(strCacheFilename);
              File.SetAttributes(strCacheFilename, FileAttributes.Hidden);
              DateTime time = File.GetLastWriteTime(a_strFilename);
              File.SetLastWriteTime(strCacheFilename, time);
            } catch {
            }
          }
          fs.Close();
        }
      }
    }

    public
    void removeTable(string a_strTableName) {
      if(!m_tables.ContainsKey(a_strTableName)) {
        // Throws ArgumentException with a German message when the name is not present.
        throw new ArgumentException("Tabelle :"+a_strTableName+" wurde nicht gefunden.");
      }
      m_tables.Remove(a_strTableName);
    }

    public
    void removeTable(int a_nIndex)
    {
      m_tables.RemoveAt(a_nIndex);
    }
    public 
    void addTable(CTurboDataTable a_Table) {
      // The table's own name is the key, so adding a second table with the same name throws.
      m_tables.Add(a_Table.name, a_Table);
    }
    public
    void addTable(CTurboDataTable a_Table, string a_strNewName)
    {
      // Renames the table before inserting it, so it is stored under the new name.
      a_Table.nameInternal = a_strNewName;
      m_tables.Add(a_Table.name, a_Table);
    }

    public
    void saveXml(string a_strFilename) {
      XmlDocument doc = new XmlDocument();
      generateDoc(doc);
      doc.Save(a_strFilename);
      doc = null;
      GC.Collect(); // damit die Datei wieder frei wird...
    }
    public
    void saveXml(Stream a_Stream) {
      Encoding encoding = new UTF8Encoding(false);
      TextWriter sw = new StreamWriter(a_Stream, encoding);
      saveXml(sw);
      sw.Close();
    }
    public
    void saveXml(TextWriter a_TextWriter) {
      XmlDocument doc = new XmlDocument();
      generateDoc(doc);
      doc.Save(a_TextWriter);
      doc = null;
      GC.Collect(); // damit die Datei wieder frei wird...      
    }

    #endregion Public Methods

    #region Binary Methods

    #region Save Methods

    public void writeBinary(string a_strFilename) {
      // Any existing file is deleted first, then the file is created with a 64 KiB buffer.
      if (File.Exists(a_strFilename)) {
        File.Delete(a_strFilename);
      }
      using (FileStream fs = File.Create(a_strFilename, 65536)) {
        writeBinary(fs);
      }
    }

    [ComVisible(false)]
    public void writeBinary(Stream a_Stream) {
      int nCounter = 0;
      BinaryWriter writer = new BinaryWriter(a_Stream);

      writer.Write((uint)0xFEB79A31); // Kennung
      nCounter += 4; // uint
      writer.Write(m_strName);
      nCounter += stringLen(m_strName);
      writer.Write(m_tables.Count);
      nCounter += 4; // int

      foreach(KeyValuePair<string, CTurboDataTable> pair in m_tables) {
        CTurboDataTable table = pair.Value;
        writer.Write(table.name);
        nCounter += stringLen(table.name);
        writer.Write(table.getColumnCount());
        nCounter += 4; // int
        for(int i=0; i<table.getColumnCount(); i++) {
          writer.Write(table.getColumnName(i));
          nCounter += stringLen(table.getColumnName(i));
        }
        writer.Write(table.getRowCount());
        nCounter += 4; // int
        writer.Write(table.sortIndex);
        nCounter += 4; // int
        writer.Write(table.numericSort);
        nCounter++; // byte
        // The data begins after this int and the size int, hence +8. For example, with nCounter at
        // 40 the offset field sits at 40, the size at 44, and data starts at 48.
        writer.Write(nCounter + 8); // position wird vorberechnet
        nCounter += 4; // int
        writer.Write(0); // Längenangabe die folgenden Daten als Platzhalter
        nCounter += 4; // int
        int nDataSize = 0;
        for(int i=0; i<table.getRowCount(); i++) {
          for(int j=0; j<table.getColumnCount(); j++) {
            string strItem = table.getItem(j, i);
            writer.Write(strItem);
            nCounter += stringLen(strItem);
            nDataSize += stringLen(strItem);
          }
        }
        // After the cells, nCounter minus nDataSize minus 4 is the size field's offset (44 in the
        // example). The placeholder is overwritten there, then writing returns to the end.
        writer.Seek(nCounter-nDataSize-4, SeekOrigin.Begin);
        writer.Write(nDataSize);
        writer.Seek(0, SeekOrigin.End);
      }
      writer.Close();
    }

    #endregion Save Methods

    [ComVisible(false)]
    private int stringLen(string a_str) {
      int nLen = System.Text.Encoding.UTF8.GetByteCount(a_str);
      int nCounter = 1;
      if(nLen>0x7f) {
        nCounter++;
      }
      if(nLen>0x3fff) {
        nCounter++;
      }
      return nLen+nCounter;
    }

    #region Read Methods
    [ComVisible(false)]
    internal void loadTable(CTurboDataTable a_table, int a_nRowCount, int a_nColumnCount) {
      int nPrevSortIndex = a_table.sortIndex;
      // The dictionary indexer throws KeyNotFoundException for a table that readBinary or
      // changeTableName did not register.
      int nPos = m_TableReadPos[a_table];
      m_tempFileStream.Seek(nPos, SeekOrigin.Begin);
      MyBinaryReader br = new MyBinaryReader(m_tempFileStream, false);
      for(int nRow=0; nRow<a_nRowCount; nRow++) {
        string[] strs = new string[a_nColumnCount];
        for(int nCol=0; nCol<a_nColumnCount; nCol++) {
          strs[nCol] = br.ReadString();
          nPos += stringLen(strs[nCol]);
        }
        a_table.addRow(strs);
      }
      br.Close();
      a_table.sortIndex = nPrevSortIndex;
    }
    /// <summary>
    /// On success the file stays open in m_tempFileStream for delayed loads. On failure it is
    /// closed and the field is cleared if it still refers to this file.
    /// </summary>
    public void readBinary(string a_strFilename) {
      FileStream fs = File.OpenRead(a_strFilename);
      try {
        readBinary(fs);
      } catch {
        fs.Close();
        if (m_tempFileStream == fs)
          m_tempFileStream = null;
        throw;
      }
    }
    [ComVisible(false)]
    public void readBinary(Stream a_Stream) {
      readBinary(a_Stream, true);
    }
    [ComVisible(false)]
    public void readBinary(Stream a_Stream, bool a_bUseDelayLoad) {
      m_TableReadPos =  new Dictionary<CTurboDataTable, int>();
      m_tables = new SortedList<string, CTurboDataTable>();
      if(m_tempFileStream!=null)
        m_tempFileStream.Close();
      m_tempFileStream = a_Stream;
      MyBinaryReader reader = new MyBinaryReader(m_tempFileStream, false);

      uint uKennung = reader.ReadUInt32(); // Kennung
      if (0xFEB79A31 != uKennung) {
        reader.Close();
        m_tempFileStream.Close();
        m_tempFileStream = null;
        throw new FileLoadException("Invalid binary file format.");
      }
      m_strName = reader.ReadString();
      int nTableCount = reader.ReadInt32();

      for(int j=0; j<nTableCount; j++) {
        CTurboDataTable table = new CTurboDataTable();
        table.nameInternal = reader.ReadString();
        int nColumnCount = reader.ReadInt32();
        // Each column name takes at least one byte, so a count above the stream length cannot be
        // valid.
        checkBinaryFormat(nColumnCount >= 0 &&
                          (!m_tempFileStream.CanSeek || nColumnCount <= m_tempFileStream.Length), reader);
        int i;
        for(i=0; i<nColumnCount; i++) {
          string str = reader.ReadString();
          table.addColumn(str);
        }
        int nRowCount = reader.ReadInt32(); // Anzahl der Zeilen
        int nSortIndex = reader.ReadInt32(); // Sortierspalte
        table.numericSort = reader.ReadBoolean(); // String/Numerischer Sortiermodus
        int nDataPos = reader.ReadInt32(); // Anfangsposition der Daten
        m_TableReadPos.Add(table, nDataPos);
        int nDataSize = reader.ReadInt32(); // Größe der Tabellendaten
        // Each cell takes at least its one-byte prefix, so rows times columns cannot exceed the
        // data size. The long casts keep the product and sum from overflowing int.
        checkBinaryFormat(nRowCount >= 0 && nDataPos >= 0 && nDataSize >= 0 &&
                          (nColumnCount > 0 || nDataSize == 0) &&
                          (long)nRowCount * nColumnCount <= nDataSize &&
                          (!m_tempFileStream.CanSeek || (long)nDataPos + nDataSize <= m_tempFileStream.Length), reader);
        int nDataCounter = nDataPos;
        // Tables with at least 8192 data bytes get empty rows now, and the reader skips to the
        // next table header. For example, data at 48 with size 10000 continues at 10048.
        if (nDataSize>=8192 && a_bUseDelayLoad!=false) {
          table.setDelayLoad(this);
          table.addEmptyRows(nRowCount); // so wird die Zeileanzahl fest eingestellt, ist aber noch unbesetzt
          reader.Close();
          m_tempFileStream.Seek(nDataSize+nDataPos, SeekOrigin.Begin);
          reader = new MyBinaryReader(m_tempFileStream, false);
        } else {
          for(int r=0; r<nRowCount; r++) {
            string[] strs = new string[nColumnCount];
            for(i=0; i<nColumnCount; i++) {
              strs[i] = reader.ReadString();
              nDataCounter += stringLen(strs[i]);
            }
            table.addRow(strs);
          }
        }
        m_tables.Add(table.name, table);
        // The sort index is applied only after the rows are present.
        table.sortIndex = nSortIndex;
      }
      reader.Close();
      // Without delay load nothing refers back to the stream, so the field is dropped.
      if(a_bUseDelayLoad==false) {
        m_tempFileStream = null;
      }
    }

    [ComVisible(false)]
    private void checkBinaryFormat(bool a_bValid, MyBinaryReader a_reader) {
      if (!a_bValid) {
        a_reader.Close();
        m_tempFileStream.Close();
        m_tempFileStream = null;
        throw new FileLoadException("Invalid binary file format.");
      }
    }

    #endregion Read Methods

    public
    void changeTableName(CTurboDataTable a_table, string a_strNewName) {
      removeTable(a_table.name);
      int pos = -1;
      if(m_TableReadPos!=null && m_TableReadPos.ContainsKey(a_table)){
        pos = m_TableReadPos[a_table];
        m_TableReadPos.Remove(a_table);
      }
      a_table.nameInternal = a_strNewName;
      addTable(a_table);
      if(pos>=0) {
        m_TableReadPos.Add(a_table, pos);
      }
    }
    #endregion Binary Methods

    #region Private Methods

    [ComVisible(false)]
    private
    void generateDoc(XmlDocument a_doc)
    {
      if(m_bSortIDColumns) {
        foreach(KeyValuePair<string, CTurboDataTable> kp in m_tables) {
          CTurboDataTable table = kp.Value;
          if(table.containsColumn("ID")) {
            table.sort(table.indexOfColumn("ID")); // immer ID sortieren, wenn die vorhanden ist
          }
        }
      }
      if(m_strName=="") {
        // An empty set name is replaced, and stored, with "Saved_" and the current time in RFC
        // 1123 form.
        m_strName = "Saved_" + DateTime.Now.ToString("r");
      }
      // EncodeLocalName escapes characters not allowed in names as _xHHHH_, which decodeXMLName
      // reverses when reading.
      string strName = XmlConvert.EncodeLocalName(m_strName);
      XmlNode root = a_doc.CreateElement(strName);
      a_doc.AppendChild(root);
      a_doc.PrependChild(a_doc.CreateXmlDeclaration("1.0", "UTF-8", null));

      foreach(KeyValuePair<string, CTurboDataTable> kp in m_tables) {
        CTurboDataTable table = kp.Value;
        // A table with no rows still writes one empty element, which parseDoc reads back as a
        // self-closing tag that creates the table.
        if(table.getRowCount()==0) {   // leere Tabelle
          XmlElement child = a_doc.CreateElement(XmlConvert.EncodeLocalName(table.name));
          root.AppendChild(child);
        }
        for(int row=0;row<table.getRowCount(); row++) {
          XmlElement child = a_doc.CreateElement(XmlConvert.EncodeLocalName(table.name));
          root.AppendChild(child);
          for(int col=0; col<table.getColumnCount(); col++) {
            string strColumnName = table.getColumnName(col);
            if (strColumnName!=null && strColumnName!="") { // Wenn kein Spaltenname angegeben wurde...
              string strItem = table.getItem(col, row);
              // The first row writes every column, so reading back sees all columns in order.
              // Later rows omit empty cells unless the whole row is empty. In that case column 0
              // is still written, so the row element is not self-closing and a row is added again
              // on reload.
              if (row>0 && strItem=="") {
                if (col!=0)
                  continue;
                bool bEmpty = true;
                for(int c = 0; c<table.getColumnCount(); c++) {
                  string str = table.getItem(c, row);
                  if(str!=null && str!="") {
                    bEmpty = false;
                    break;
                  }
                }
                if(!bEmpty)
                  continue;
              }
              if(strItem=="") { // ...wird der Tag beendet
                XmlElement item = a_doc.CreateElement(XmlConvert.EncodeLocalName(strColumnName));
                child.AppendChild(item);
              } else {  // sonst als innerText wird der Inhalt plaziert
                XmlElement item = a_doc.CreateElement(XmlConvert.EncodeLocalName(strColumnName));
                item.InnerText = strItem;
                child.AppendChild(item);
              }
            }
          }
        }
      }      
      // The delay-load stream is closed once the document is built; a later loadTable would need a
      // new readBinary first.
      if(m_tempFileStream!=null) {
        m_tempFileStream.Close();
        m_tempFileStream = null;
      }
    }
 
    /// <summary>
    /// Reverses _xHHHH_ escapes, for example "My_x0020_Data" becomes "My Data". Any "_x" that is
    /// not a full escape is copied up to its underscore, and scanning resumes after it. The result
    /// is built in a StringBuilder shared by all instances.
    /// </summary>
    static string decodeXMLName(string a_strCode)
    {
      // Quick Hack :
      if(a_strCode.IndexOf("_x")<0) {
        return a_strCode; // don't decode, no _x contained
      }
      m_sb.Length = 0;
      m_sb.Capacity = a_strCode.Length;
      int nPos = 0;
      while (nPos<a_strCode.Length) {
        int nPos2 = a_strCode.IndexOf("_x", nPos);
        if(nPos2<0) {
          m_sb.Append(a_strCode.Substring(nPos));
          break;
        } else {
          // Fewer than seven characters remain, so no complete _xHHHH_ fits.
          if(a_strCode.Length-nPos2<7) {
            m_sb.Append(a_strCode.Substring(nPos, nPos2-nPos+1));
            nPos += nPos2-nPos+1;
          } else {
            if(a_strCode[nPos2+6]!='_') {
              m_sb.Append(a_strCode.Substring(nPos, nPos2-nPos+1));
              nPos += nPos2-nPos+1;
            } else {
              int nCode;
              try {
                nCode = Convert.ToUInt16(a_strCode.Substring(nPos2+2, 4), 16);
              } catch  {
                m_sb.Append(a_strCode.Substring(nPos, nPos2-nPos+1));
                nPos += nPos2-nPos+1;
                continue;
              }
              m_sb.Append(a_strCode.Substring(nPos, nPos2-nPos));
              char chr = Convert.ToChar(nCode);
              // Advances to nPos2 + 7, just past the seven-character escape.
              nPos += nPos2-nPos+1+6;
              m_sb.Append(chr);
            }
          }
        }
      }
      return m_sb.ToString();
    }

    private
    void parseDoc(TextReader a_Reader)
    {
      m_tables = new SortedList<string, CTurboDataTable>();

      string[] strs = null;
      CTurboDataTable table = null;
      int nColumnPos = 0;

      int charCode;
      char ch;

      // skip rest of first line (=<?xml ... ?>)
      do {
        // Everything up to the first '>' is discarded, so the input must begin with an XML
        // declaration; end of input here throws.
        charCode = a_Reader.Read();
        if (charCode<0)
          throw new Exception("XML wurde nicht erkannt.");
        ch = (char)charCode;
      } while (ch!='>');

      CBufferedReader sr = new CBufferedReader(a_Reader);
      int pos = 0;
      int depth = 0;
      int lastTextPos = 0;
      bool bExit = false;
      while(!bExit) {
        int firstPos = sr.IndexOf('<', pos);
        if (firstPos<0) { // no more new tags found...
          break;
        }
        int lastPos = sr.IndexOf('>', firstPos);
        string tag = sr.Substring(firstPos+1, lastPos-firstPos-1);
        if (tag[0] =='/') {
          depth--;
          switch (depth) {
          case 2: {
              string strColumnName = decodeXMLName(tag.Substring(1));
              string strText = sr.Substring(lastTextPos, firstPos-lastTextPos);
              sr.invalid(firstPos); // nachträglicher Aufruf, so daß es keine ArrayIndex- bzw. AccessExceptions gibt ;-)
              if(table.containsColumn(strColumnName)) {
                nColumnPos = table.indexOfColumn(strColumnName);
              } else {
                // A column seen for the first time is appended to the table, and the current row
                // buffer grows by one slot to hold it.
                nColumnPos = table.getColumnCount();
                table.addColumn(strColumnName);
                string[] newStrs = new string[strs.Length+1];
                strs.CopyTo(newStrs, 0);
                strs = newStrs;
                // For a newly added column, text that is exactly CRLF plus four spaces is stored
                // as empty.
                if(strText=="\r\n    ") {
                  strText = "";
                }
              }
              strs[nColumnPos] = decodeXMLString(strText);break;
            }
          case 1:
            // Columns missing from this row element become "" before the row is added.
            for(int d=0; d<strs.Length; d++) {
              if(strs[d]==null)
                strs[d] = "";
            }
            table.addRow(strs); break;
          case 0: bExit = true; break;
          }
        } else if(tag[tag.Length-1] =='/') {
          switch(depth) {
          case 0:
            m_strName = decodeXMLName(tag.Substring(0, tag.Length-1).Trim());
            break; // kann das vorkommen ?!
          // A self-closing row element only selects or creates its table and adds no row; this is
          // how empty tables written by generateDoc come back.
          case 1: {
              string strTableName = decodeXMLName(tag.Substring(0, tag.Length-1).Trim());
            if(m_tables.ContainsKey(strTableName)) {
              table = m_tables[strTableName];
            } else {
              table = new CTurboDataTable();
              table.nameInternal = strTableName;
              m_tables.Add(strTableName, table);
            }          
          }break;
          case 2: {
              string strColumnName = decodeXMLName(tag.Substring(0, tag.Length-1).Trim());
              if(table.containsColumn(strColumnName)) {
                nColumnPos = table.indexOfColumn(strColumnName);
              } else {
                nColumnPos = table.getColumnCount();
                table.addColumn(strColumnName);
                string[] newStrs = new string[strs.Length+1];
                strs.CopyTo(newStrs, 0);
                strs = newStrs;
              }
              strs[nColumnPos] = "";
            }break;
          }
        } else {
          switch(depth) {
          case 1: {
              string strTableName = decodeXMLName(tag);
              if(m_tables.ContainsKey(strTableName)) {
                table = m_tables[strTableName];
              } else {
                table = new CTurboDataTable();
                table.nameInternal = strTableName;
                m_tables.Add(strTableName, table);
              }
              // The row buffer starts at the table's current column count and grows as new columns
              // appear.
              strs = new string[table.getColumnCount()];
            }break;
          case 0:
            m_strName = decodeXMLName(tag);
            break;
          case 2:
            break;
          }
          depth++;
          // Text for a column begins right after its start tag.
          lastTextPos = lastPos+1;
        }
        pos = lastPos+1;
      }
      // Unbalanced tags throw, but only after all tables read so far have already replaced the old
      // ones.
      if(depth!=0) {
        throw new Exception("Verschachtelungfehler. Nicht alle Tags wurden geschlossen!");
      }
      // The caller's reader is closed here.
      a_Reader.Close();
      if(m_bSortIDColumns) {
        foreach(KeyValuePair<string, CTurboDataTable> kp in m_tables) {
          CTurboDataTable t = kp.Value;
          if(t.containsColumn("ID")) {
            t.sort(t.indexOfColumn("ID")); // immer ID sortieren, wenn die vorhanden ist
          }
        }
      }
    }
    [ComVisible(false)]
    private string decodeXMLString(string a_strXMLString) {
      if (a_strXMLString.IndexOf('&')<0) { // wenn kein '&' vorhanden ist, kann aussen herum returned werden.
        return a_strXMLString;
      }
      int pos = 0;
      string str = "";
      while(pos< a_strXMLString.Length) {
        int nPos = a_strXMLString.IndexOf('&', pos);
        if (nPos<0) {
          str += a_strXMLString.Substring(pos);
          break;
        }
        // Texteile übertragen
        str += a_strXMLString.Substring(pos, nPos-pos);
        int nEnd = a_strXMLString.IndexOf(';', nPos);
        if (nEnd<0) {
          str += a_strXMLString.Substring(nPos);
          break;
        }
        string str2 = a_strXMLString.Substring(nPos, nEnd-nPos);
        if (str2=="&amp") {
          str += "&";
        } else if(str2=="&lt") {
          str += "<";
        } else if(str2=="&gt") {
          str += ">";
        } else if(str2=="&quot") {
          str += "\"";
        } else if(str2=="&apos") {
          str += "'";
        } else if(str2.StartsWith("&#", StringComparison.Ordinal)) {
          try {
            if(str2.StartsWith("&#x", StringComparison.Ordinal))
              str += char.ConvertFromUtf32(Convert.ToInt32(str2.Substring(3), 16));
            else
              str += char.ConvertFromUtf32(Convert.ToInt32(str2.Substring(2)));
          } catch {
            str += str2 + ";";
          }
        } else {
          str += str2 + ";";
        }
        pos = nEnd+1;
      }
      return str;
    }
    #endregion Private Methods

    #region Private Members
    /// <summary>
    /// Size in bytes above which an XML file gets a binary cache.
    /// </summary>
    private const int SIZE_LIMIT = 128*1024;
    private string m_strName = "";
    private SortedList<string, CTurboDataTable> m_tables = new SortedList<string, CTurboDataTable>();
    /// <summary>
    /// Data offset of each table in the binary stream, keyed by the table object.
    /// </summary>
    private Dictionary<CTurboDataTable, int> m_TableReadPos;
    /// <summary>
    /// Stream kept open after readBinary so delayed tables can be filled; generateDoc and the next
    /// readBinary close it.
    /// </summary>
    private Stream m_tempFileStream;
    #endregion Private Members
    #region Private Static
    /// <summary>
    /// Set once per process by the static constructor; true unless the registry value says 0.
    /// </summary>
    static bool m_bSortIDColumns = true;
    static StringBuilder m_sb = new StringBuilder();
    /// <summary>
    /// A registry value "SortIDs" of 0 turns ID sorting off. A missing key keeps the default, and
    /// any exception, such as a value that is not an int, is ignored.
    /// </summary>
    static CTurboDataSet() {
      try {
        RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\IXRIRIO AG\\TurboDataSet", false);
        if(key!=null) {
          m_bSortIDColumns = (int)key.GetValue("SortIDs", 1)==0?false:true;
          key.Close();
        }
      } catch(Exception) {
      }
    }
    #endregion Private Static

    #region Constructors
    public CTurboDataSet() {
    }
    /// <summary>
    /// The name becomes the XML root element name and is written into the binary header.
    /// </summary>
    public CTurboDataSet(string a_strName) {
      m_strName = a_strName;
    }
    #endregion Constructors
  }
}
