using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;

namespace IXRIRIO.TurboDataSet
{
  /// <summary>
  /// Einfaches Datenspeichertable.
  /// </summary>
  [Serializable]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Guid("A8415717-5FA9-41ef-B8E2-192E73CE99A8")]
  [DebuggerDisplay("Zeilen = {rowCount}; Spalten = {columnDebugDisplay}")]
  public class CTurboDataTable : IComparer<String[]>
  {
    private bool m_bNumericSort = false;
    private CTurboDataSet m_parentLoadDataSet = null;
    private int m_nEmptyRowCount = 0;
    private List<String> m_columns = new List<String>();
    [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
    private Dictionary<String, Int32> m_columnsHash = new Dictionary<String, Int32>();
    private List<String[]> m_rows = new List<String[]>();
    private String m_strName = "";
    private Int32 m_nSortIndex = -1;

    /// <summary>
    /// Erstellt einen neuen Datatable mit dem angegebenen Namen.
    /// </summary>
    public CTurboDataTable()
    {
      m_strName = "__" + Guid.NewGuid().ToString("D");
    }

    /// <summary>
    /// Erstellt einen neuen Datatable mit dem angegebenen Namen.
    /// </summary>
    /// <param name="a_strName">Der Name</param>
    public CTurboDataTable(String a_strName)
    {
      m_strName = a_strName;
    }

    [ComVisible(false)]
    internal void setDelayLoad(CTurboDataSet a_parentLoadDataSet)
    {
      m_parentLoadDataSet = a_parentLoadDataSet;
    }

    [ComVisible(false)]
    private void loadDataFromTemp()
    {
      CTurboDataSet temp = m_parentLoadDataSet;
      m_parentLoadDataSet = null;
      temp.loadTable(this, m_nEmptyRowCount, m_columns.Count);
    }

    /// <summary>
    /// Liefert den Namen des Tables.
    /// </summary>
    public String name
    {
      get { return m_strName; }
    }

    internal String nameInternal
    { 
      set { m_strName = value; }
    }

    /// <summary>
    /// Liefert die Anzahl an Spalten der Tabelle.
    /// </summary>
    /// <returns>Die Anzahl an Spalten</returns>
    public Int32 getColumnCount()
    {
      return m_columns.Count;
    }

    /// <summary>
    /// Liefert den Index der angegebenen Spalte.
    /// </summary>
    /// <param name="a_strColumnName">Der Name der Spalte</param>
    /// <returns>Index dieser Spalte. 0-basiert</returns>
    public Int32 indexOfColumn(String a_strColumnName)
    {
      if (!m_columnsHash.ContainsKey(a_strColumnName))
      {
        throw new ArgumentException("Tabelle :" + m_strName + ": Spalte " + a_strColumnName + " wurde nicht gefunden.");
      }
      return m_columnsHash[a_strColumnName];
    }

    /// <summary>
    /// Liefert den Namen der angegebenen Spalte.
    /// </summary>
    /// <param name="a_nColumnIndex">Die Index der Spalte</param>
    /// <returns>Name der Spalte</returns>
    public String getColumnName(Int32 a_nColumnIndex)
    {
      return m_columns[a_nColumnIndex];
    }

    /// <summary>
    /// Ändert den Namen einer Spalte.
    /// </summary>
    /// <param name="a_nColumnIndex">Der Index der Spalte</param>
    /// <param name="a_strColumnName">Der neue Name der Spalte</param>
    public void setColumnName(Int32 a_nColumnIndex, String a_strColumnName)
    {
      if (m_columnsHash.ContainsKey(a_strColumnName))
      {
        Int32 value = m_columnsHash[a_strColumnName];
        if (value != a_nColumnIndex)
        {
          throw new ArgumentException("Es existiert bereits eine Spalte mit diesem Namen.");
        }
      }
      m_columnsHash.Remove(m_columns[a_nColumnIndex]);
      m_columns[a_nColumnIndex] = a_strColumnName;
      m_columnsHash.Add(a_strColumnName, a_nColumnIndex);
    }

    /// <summary>
    /// Prüft, ob eine Spalte mit diesem Namen existiert.
    /// </summary>
    /// <param name="a_strColumnName">Der Name der Spalte</param>
    /// <returns>True, wenn die Spalte existiert; False, wenn nicht</returns>
    public Boolean containsColumn(String a_strColumnName)
    {
      return m_columnsHash.ContainsKey(a_strColumnName);
    }

    /// <summary>
    /// Fügt eine neue Spalte der Table hinzu. Die Index der anderen Spalten ändert
    /// sich nicht.
    /// </summary>
    /// <param name="a_strColumnName">Der Name der neuen Spalte</param>
    public void addColumn(String a_strColumnName)
    {
      if (m_parentLoadDataSet != null)
      {
        loadDataFromTemp();
      }
      m_columnsHash.Add(a_strColumnName, m_columns.Count);
      m_columns.Add(a_strColumnName);
    }

    /// <summary>
    /// Löscht die angegebene Spalte.
    /// </summary>
    /// <param name="a_nColumnIndex">Die Index der Spalte</param>
    public void deleteColumn(Int32 a_nColumnIndex)
    {
      if (m_parentLoadDataSet != null)
      {
        loadDataFromTemp();
      }
      m_nSortIndex = -1;

      m_columns.RemoveAt(a_nColumnIndex);
      m_columnsHash.Clear();
      Int32 count = 0;
      foreach (String value in m_columns)
      {
        m_columnsHash.Add(value, count);
        count++;
      }
      if (m_columns.Count == 0)
      {
        m_rows.Clear();
        return;
      }

      for (Int32 nRowIndex = 0; nRowIndex < m_rows.Count; nRowIndex++)
      {
        String[] row = m_rows[nRowIndex];
        String[] newRow = new String[m_columns.Count];
        Int32 nOldColumnIndex = 0;

        for (Int32 nNewColumnIndex = 0; nNewColumnIndex < newRow.Length; nNewColumnIndex++)
        {
          newRow[nNewColumnIndex] = "";
          if (nOldColumnIndex == a_nColumnIndex)
          {
            nOldColumnIndex++;
          }
          if (nOldColumnIndex < row.Length)
          {
            newRow[nNewColumnIndex] = row[nOldColumnIndex];
          }
          nOldColumnIndex++;
        }
        m_rows[nRowIndex] = newRow;
      }
    }

    /// <summary>
    /// Löscht die Spalte mit diesem Namen.
    /// </summary>
    /// <param name="a_strColumnName">Der Name der Spalte</param>
    public void deleteColumn(String a_strColumnName)
    {
      deleteColumn(indexOfColumn(a_strColumnName));
    }

    /// <summary>
    /// Fügt am Ende der Table eine neue Row mit den angegebenen Werten hinzu.
    /// Das Array kann null enthalten und kürzer als die Anzahl an Spalten sein.
    /// </summary>
    /// <param name="a_strItems">Die Werte der Row</param>
    public void addRow(params String[] a_strItems)
    {
      if (m_parentLoadDataSet != null)
      {
        loadDataFromTemp();
      }
      m_rows.Add(a_strItems);
      m_nSortIndex = -1;
    }

    /// <summary>
    /// Liefert ein Array mit allen Strings der Row. Null kann dabe enthalten sein.
    /// Das Array kann kleiner als die Anzahl an Spalten sein.
    /// </summary>
    /// <param name="a_nRowIndex">Der Index der Row</param>
    /// <returns>Die Daten als String-Array</returns>
    public String[] getRow(Int32 a_nRowIndex)
    {
      if (m_parentLoadDataSet != null)
      {
        loadDataFromTemp();
      }
      return m_rows[a_nRowIndex];
    }

    /// <summary>
    /// Setzt eine Row auf ein neues Array mit Werten.
    /// </summary>
    /// <param name="a_strRow">Wert</param>
    /// <param name="a_nRowIndex">Index der Row</param>
    public void setRow(String[] a_strRow, Int32 a_nRowIndex)
    {
      if (m_parentLoadDataSet != null)
      {
        loadDataFromTemp();
      }
      m_rows[a_nRowIndex] = a_strRow;
      m_nSortIndex = -1;
    }

    /// <summary>
    /// Liefert die Anzahl an Zeilen
    /// </summary>
    /// <returns>Anzahl an Zeilen</returns>
    public Int32 getRowCount()
    {
      if (m_parentLoadDataSet != null)
      {
        return m_nEmptyRowCount;
      }
      return m_rows.Count;
    }

    /// <summary>
    /// Fügt am Ende der Tabelle leere Columns ein.
    /// </summary>
    /// <param name="a_nCount">Anzahl an leeren columns</param>
    public void addEmptyRows(Int32 a_nCount)
    {
      m_nEmptyRowCount = a_nCount;
    }

    /// <summary>
    /// Liefert den Wert in der angegebenen Spalte in der angegebenen Zeile.
    /// </summary>
    /// <param name="a_nColumnIndex">Index der Spalte</param>
    /// <param name="a_nRowIndex">
    ///  Index der Zeile.
    /// </param>
    /// <returns>Wert</returns>
    public String getItem(Int32 a_nColumnIndex, Int32 a_nRowIndex)
    {
      if (m_parentLoadDataSet != null)
      {
        loadDataFromTemp();
      }
      String[] row = getRow(a_nRowIndex);
      if (row.Length <= a_nColumnIndex)
      {
        return "";
      }
      String item = row[a_nColumnIndex];
      if (item == null)
      {
        item = "";
      }
      return item;
    }

    /// <summary>
    /// Liefert den Wert in der angegebenen Spalte in der angegebenen Zeile.
    /// </summary>
    /// <param name="a_strColumnName">Name der Spalte</param>
    /// <param name="a_nRowIndex">
    ///  Index der Zeile.
    /// </param>
    /// <returns>Wert</returns>
    public String getItem(String a_strColumnName, Int32 a_nRowIndex)
    {
      return getItem(indexOfColumn(a_strColumnName), a_nRowIndex);
    }

    /// <summary>
    /// Setzt einen String an die angegebene Position innerhalb der table.
    /// </summary>
    /// <param name="a_strColumnName">Der Name der Spalte</param>
    /// <param name="a_nRowIndex">
    ///  Index der Reihe
    /// </param>
    /// <param name="a_strItem">String</param>
    public void setItem(String a_strColumnName, Int32 a_nRowIndex, String a_strItem)
    {
      setItem(indexOfColumn(a_strColumnName), a_nRowIndex, a_strItem);
    }

    /// <summary>
    /// Setzt einen String an die angegebene Position innerhalb der table.
    /// </summary>
    /// <param name="a_nColumnIndex">Der Index der Spalte</param>
    /// <param name="a_nRowIndex">
    ///  Index der Reihe
    /// </param>
    /// <param name="a_strItem">String</param>
    public void setItem(Int32 a_nColumnIndex, Int32 a_nRowIndex, String a_strItem)
    {
      if (m_parentLoadDataSet != null)
      {
        loadDataFromTemp();
      }
      m_nSortIndex = -1;
      if (a_nColumnIndex >= m_columns.Count)
      {
        throw new ArgumentException("Diese Spalte existiert nicht.");
      }
      if (a_nColumnIndex < 0)
      {
        throw new ArgumentException("a_nColumnIndex darf nicht <0 sein.");
      }
      String[] row = m_rows[a_nRowIndex];
      if (a_nColumnIndex >= row.Length)
      {
        String[] newRow = new String[a_nColumnIndex + 1];
        for (Int32 nCurrentColumnIndex = 0; nCurrentColumnIndex < newRow.Length; nCurrentColumnIndex++)
        {
          if (nCurrentColumnIndex < row.Length)
          {
            newRow[nCurrentColumnIndex] = row[nCurrentColumnIndex];
          }
          else
          {
            newRow[nCurrentColumnIndex] = "";
          }
        }
        row = newRow;
        m_rows[a_nRowIndex] = row;
      }

      row[a_nColumnIndex] = a_strItem;
    }

    /// <summary>
    /// Fügt am Ende der Table neue Row hinzu.
    /// </summary>
    public void addRow()
    {
      if (m_parentLoadDataSet != null)
      {
        loadDataFromTemp();
      }
      m_rows.Add(new String[0]);
      m_nSortIndex = -1;
    }

    /// <summary>
    /// Führt eine binäre Suche in der angegebenen Spalte aus.
    /// Spalte sollte bereits sortiert sein. Liefert die erste 
    /// Zeile, deren angegebene Spalte mit Suchstring übereinstimmt. 
    /// 
    /// Sollte die Tabelle nicht mit a_nColumnIndex sortiert sein, so
    /// kann diese Methode false negativs liefern.
    /// </summary>
    /// <param name="a_nColumnIndex">Spaltenindex</param>
    /// <param name="a_strSearchItem">Suchstring</param>
    /// <returns>Zeile oder null, wenn die Suche negativ war.</returns>
    public String[] findRow(Int32 a_nColumnIndex, String a_strSearchItem)
    {
      if (m_parentLoadDataSet != null)
      {
        loadDataFromTemp();
      }
      if (a_strSearchItem == null)
      {
        throw new ArgumentNullException("Suchstring war null!");
      }
      if (a_strSearchItem.Length <= 0)
      {
        throw new ArgumentException("Suchstring war leer!");
      }

      if (a_nColumnIndex == m_nSortIndex && m_rows.Count > 0)
      {
        Int32 nI1 = 0;
        Int32 nI2 = m_rows.Count - 1;
        Int32 nI;
        String value;
        UInt32 a_strSearchItemValue = 0;
        if (m_bNumericSort)
        {
          try
          {
            a_strSearchItemValue = UInt32.Parse(a_strSearchItem);
          }
          catch (Exception)
          {
            return null;
          }
        }

        do
        {
          nI = (nI1 + nI2) / 2;
          value = getItem(a_nColumnIndex, nI);
          if (!m_bNumericSort)
          {
            if (a_strSearchItem.CompareTo(value) < 0)
            {
              nI2 = nI - 1;
            }
            else
            {
              nI1 = nI + 1;
            }
          }
          else if (a_strSearchItemValue.CompareTo(UInt32.Parse(value)) < 0)
          {
            nI2 = nI - 1;
          }
          else
          {
            nI1 = nI + 1;
          }
        }
        while (a_strSearchItem != value && nI1 <= nI2);
        if (a_strSearchItem == value)
        {
          return m_rows[nI];
        }
      }
      else
      {
        foreach (String[] row in m_rows)
        {
          if (row.Length > a_nColumnIndex && row[a_nColumnIndex] == a_strSearchItem)
          {
            return row;
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Führt eine binäre Suche in der angegebenen Spalte aus.
    /// Spalte sollte bereits sortiert sein. Liefert die erste 
    /// Zeile, deren angegebene Spalte mit Suchstring übereinstimmt. 
    /// 
    /// Sollte die Tabelle nicht mit a_strColumnName sortiert sein, so
    /// kann diese Methode false negativs liefern.
    /// </summary>
    /// <param name="a_strColumnName">Spaltenname</param>
    /// <param name="a_strSearchItem">Suchstring</param>
    /// <returns>Zeile oder null, wenn die Suche negativ war.</returns>
    public String[] findRow(String a_strColumnName, String a_strSearchItem)
    {
      return findRow(indexOfColumn(a_strColumnName), a_strSearchItem);
    }

    internal Int32 sortIndex
    {
      get { return m_nSortIndex; }
      set { m_nSortIndex = value; }
    }

    internal Boolean numericSort
    {
      get { return m_bNumericSort; }
      set { m_bNumericSort = value; }
    }

    /// <summary>
    /// Sortiert die Tabelle.
    /// </summary>
    /// <param name="a_nColumnNr">Der Index der Spalte, nach der Sortiert werden soll</param>
    public void sort(Int32 a_nColumnNr)
    {
      if (m_parentLoadDataSet != null)
      {
        loadDataFromTemp();
      }
      m_nSortIndex = a_nColumnNr;
      m_bNumericSort = true;
      foreach (String[] currentRow in m_rows)
      {
        String strValue = "";
        if (m_nSortIndex < currentRow.Length)
        {
          strValue = currentRow[m_nSortIndex];
        }
        UInt32 nValue;
        if (!UInt32.TryParse(strValue, out nValue))
        {
          m_bNumericSort = false;
          break;
        }
      }
      m_rows.Sort(this);
    }

    /// <summary>
    /// Fügt die übergebene Zeile als neue Zeile an der angegebenen
    /// Stelle ein.
    /// </summary>
    /// <param name="a_nRowIndex">Position in der Tabelle, an der die Zeile eingefügt werden soll.</param>
    /// <param name="a_strRow">Die Zeile, die eingefügt werden soll.</param>
    public void insertRow(Int32 a_nRowIndex, String[] a_strRow)
    {
      if (m_parentLoadDataSet != null)
      {
        loadDataFromTemp();
      }
      m_rows.Insert(a_nRowIndex, a_strRow);
      m_nSortIndex = -1;
    }

    /// <summary>
    /// Löscht die angegebene Row.
    /// </summary>
    /// <param name="a_nRowIndex">Der Index der Row</param>
    public void deleteRow(Int32 a_nRowIndex)
    {
      if (m_parentLoadDataSet != null)
      {
        loadDataFromTemp();
      }
      m_rows.RemoveAt(a_nRowIndex);
    }

    /// <summary>
    /// Führt eine binäre Suche in der angegebenen Spalte aus.
    /// Spalte sollte bereits sortiert sein. Liefert den Index der Row
    /// Zeile, deren angegebene Spalte mit Suchstring übereinstimmt. 
    /// 
    /// Sollte die Tabelle mit nicht a_strColumnName sortiert sein, so
    /// kann diese Methode false negativs liefern. -1 im negativen Fall.
    /// </summary>
    /// <param name="a_nColumnIndex">Spaltenindex</param>
    /// <param name="a_strSearchItem">Suchstring</param>
    /// <returns>Index der Zeile oder -1, wenn die Suche negativ war.</returns>
    public Int32 findRowIndex(Int32 a_nColumnIndex, String a_strSearchItem)
    {
      if (m_parentLoadDataSet != null)
      {
        loadDataFromTemp();
      }
      if (a_strSearchItem == null)
      {
        throw new ArgumentNullException("Suchstring war null!");
      }
      if (a_strSearchItem.Length <= 0)
      {
        throw new ArgumentException("Suchstring war leer!");
      }
      if (a_nColumnIndex == m_nSortIndex && m_rows.Count > 0)
      {
        Int32 nI1 = 0;
        Int32 nI2 = m_rows.Count - 1;
        Int32 nI;
        String value;
        UInt32 a_strSearchItemValue = 0;
        if (m_bNumericSort)
        {
          try
          {
            a_strSearchItemValue = UInt32.Parse(a_strSearchItem);
          }
          catch (Exception)
          {
            return -1;
          }
        }

        do
        {
          nI = (nI1 + nI2) / 2;
          value = getItem(a_nColumnIndex, nI);
          if (!m_bNumericSort)
          {
            if (a_strSearchItem.CompareTo(value) < 0)
            {
              nI2 = nI - 1;
            }
            else
            {
              nI1 = nI + 1;
            }
          }
          else if (a_strSearchItemValue.CompareTo(UInt32.Parse(value)) < 0)
          {
            nI2 = nI - 1;
          }
          else
          {
            nI1 = nI + 1;
          }
        }
        while (a_strSearchItem != value && nI1 <= nI2);
        if (a_strSearchItem == value)
        {
          return nI;
        }
      }
      else
      {
        Int32 nITemp = -1;
        foreach (String[] row in m_rows)
        {
          nITemp++;
          if (row.Length > a_nColumnIndex && row[a_nColumnIndex] == a_strSearchItem)
          {
            return nITemp;
          }
        }
      }
      return -1;
    }

    /// <summary>
    /// Vergleicht 2 Rows.
    /// </summary>
    /// <param name="x">Row 1</param>
    /// <param name="y">Row 2</param>
    /// <returns>Vergleich</returns>
    [ComVisible(false)]
    public Int32 Compare(String[] x, String[] y)
    {
      String strX = "";
      if (x.Length > m_nSortIndex)
      {
        strX = x[m_nSortIndex];
      }
      String strY = "";
      if (y.Length > m_nSortIndex)
      {
        strY = y[m_nSortIndex];
      }
      if (!m_bNumericSort)
      {
        return String.Compare(strX ?? "", strY ?? "");
      }
      if (strX == "")
      {
        strX = "0";
      }
      if (strY == "")
      {
        strY = "0";
      }
      return UInt32.Parse(strX).CompareTo(UInt32.Parse(strY));
    }


    /// <summary>
    /// Liefert den Name des Tables.
    /// </summary>
    /// <returns>Name des Tables</returns>
    [ComVisible(false)]
    public override String ToString()
    {
      return m_strName;
    }

    /// <summary>
    /// Name des Tables.
    /// </summary>
    /// <returns>Hashcode</returns>
    [ComVisible(false)]
    public override int GetHashCode()
    {
      return m_strName.GetHashCode();
    }

    /// <summary>
    /// Überprüft Gleicheit über Pointer.
    /// </summary>
    /// <param name="obj">Abzugleichendes Object</param>
    /// <returns>true, wenn Pointer identisch</returns>
    [ComVisible(false)]
    public override Boolean Equals(Object obj)
    {
      return this == obj;
    }

    /// <summary>
    /// Liefert eine neue Kopie der Row, die nicht so zurückgegeben wurde worden
    /// ist.
    /// </summary>
    /// <param name="a_nRowIndex">Der Index der Row</param>
    /// <returns>Die Daten der Row mit genau den Indices, der Columns</returns>
    [ComVisible(false)]
    public String[] getRowCopy(Int32 a_nRowIndex)
    {
      if (m_parentLoadDataSet != null)
      {
        loadDataFromTemp();
      }
      String[] row = m_rows[a_nRowIndex];
      if (row.Length < m_columns.Count)
      {
        String[] rowToReturn = new String[m_columns.Count];
        for (int i = 0; i < m_columns.Count; i++)
        {
          if (i < row.Length)
          {
            rowToReturn[i] = row[i];
          }
          else
          { // emtpy String
            rowToReturn[i] = String.Empty;
          }
        }
        return rowToReturn;
      }
      return (String[])row.Clone();
    }

    /// <summary>
    /// Liefert alle Indices der Rows, die in den angegebenen Spalten die angegebenen
    /// Strings enthalten. Dies wird mit einer UND-Verknüpfung ausgewertet.
    /// </summary>
    /// <param name="a_strColumnNames">Die Liste an Spaltennamen, in denen bestimmte Strings vorkommen müssen.</param>
    /// <param name="a_strSearchStrings">Die Liste an Strings</param>
    /// <returns>Liste an Indices</returns>
    [ComVisible(false)]
    public List<Int32> findRowIndexesAND(IList<String> a_strColumnNames, IList<String> a_strSearchStrings)
    {
      Int32[] columns = convertColumnNamesToIndexes(a_strColumnNames);
      return findRowIndexesAND(columns, a_strSearchStrings);
    }

    [ComVisible(false)]
    public List<Int32> findRowIndexesAND(IList<Int32> a_nColumnNrs, IList<String> a_strSearchItems)
    {
      if (a_nColumnNrs.Count < 1)
      {
        throw new ArgumentException("Bei der Suchfunktion muss mind. eine Spalte angegeben werden, in der gesucht wird.");
      }

      if (a_nColumnNrs.Count != a_strSearchItems.Count)
      {
        throw new ArgumentException("Bei der Suchfunktion muss die gleiche Anzahl an Spalten und Suchstrings angegeben werden.");
      }

      Int32 colIndex = a_nColumnNrs[0];
      String searchItem = a_strSearchItems[0];
      for (Int32 i = 0; i < a_nColumnNrs.Count; i++)
      {
        if (a_nColumnNrs[i] == m_nSortIndex)
        {
          colIndex = m_nSortIndex;
          searchItem = a_strSearchItems[i];
          break;
        }
      }
      List<Int32> listResults = findRowIndexes(colIndex, searchItem);
      for (Int32 i = 0; i < a_nColumnNrs.Count; i++)
      {
        if (listResults.Count == 0)
        {
          return listResults;
        }
        Int32 nColumnNr = a_nColumnNrs[i];
        if (nColumnNr == colIndex)
        {
          continue;
        }
        for (Int32 r = 0; r < listResults.Count; r++)
        {
          if (getItem(nColumnNr, listResults[r]) != a_strSearchItems[i])
          {
            listResults.RemoveAt(r);
            r--;
          }
        }
      }

      return listResults;
    }

    /// <summary>
    /// Liefert alle Rows, die in den angegebenen Spalten die angegebenen
    /// Strings enthalten. Dies wird mit einer UND-Verknüpfung ausgewertet.
    /// </summary>
    /// <param name="a_strColumnNames">Die Liste an Spaltennamen, in denen bestimmte Strings vorkommen müssen.</param>
    /// <param name="a_strSearchItems">Die Liste an Strings</param>
    /// <returns>Liste an Rows</returns>
    [ComVisible(false)]
    public List<String[]> findRowsAND(IList<String> a_strColumnNames, IList<String> a_strSearchItems)
    {
      Int32[] columns = convertColumnNamesToIndexes(a_strColumnNames);
      return findRowsAND(columns, a_strSearchItems);
    }

    [ComVisible(false)]
    public List<String[]> findRowsAND(IList<Int32> a_nColumnNrs, IList<String> a_strSearchStrings)
    {
      List<Int32> indexes = findRowIndexesAND(a_nColumnNrs, a_strSearchStrings);
      List<String[]> l = new List<String[]>(indexes.Count);
      for (Int32 i = 0; i < indexes.Count; i++)
      {
        l.Add(getRowCopy(indexes[i]));
      }
      return l;
    }

    [ComVisible(false)]
    public List<String[]> findRows(String a_strColumnName, String a_strSearchItem)
    {
      return findRows(indexOfColumn(a_strColumnName), a_strSearchItem);
    }

    [ComVisible(false)]
    public List<String[]> findRows(Int32 a_nColumnNr, String a_strSearchItem)
    {
      List<Int32> indexes = findRowIndexes(a_nColumnNr, a_strSearchItem);
      List<String[]> l = new List<String[]>(indexes.Count);
      for (Int32 i = 0; i < indexes.Count; i++)
      {
        l.Add(getRowCopy(indexes[i]));
      }
      return l;
    }

    [ComVisible(false)]
    public List<Int32> findRowIndexes(String a_strColumnName, String a_strSearchItem)
    {
      return findRowIndexes(indexOfColumn(a_strColumnName), a_strSearchItem);
    }

    [ComVisible(false)]
    public List<Int32> findRowIndexes(Int32 a_nColumnNr, String a_strSearchItem)
    {
      // the binary search takes no empty value: an empty one is looked for row by row, as in an unsorted column
      if (a_nColumnNr == m_nSortIndex && a_strSearchItem != String.Empty)
      {
        Int32 lineNr = findRowIndex(a_nColumnNr, a_strSearchItem);
        if (lineNr < 0)
        {
          return new List<Int32>();
        }
        Int32 lineBefore = lineNr;
        while (lineBefore > 0 &&
          getItem(a_nColumnNr, lineBefore - 1) == a_strSearchItem)
        {
          lineBefore--;
        }
        Int32 lineAfter = lineNr;
        while (lineAfter < m_rows.Count - 1 &&
          getItem(a_nColumnNr, lineAfter + 1) == a_strSearchItem)
        {
          lineAfter++;
        }

        List<Int32> l = new List<int>(lineAfter - lineBefore + 1);
        for (Int32 i = 0; i < lineAfter - lineBefore + 1; i++)
        {
          l.Add(lineBefore + i);
        }

        return l;
      }
      if (m_parentLoadDataSet != null)
      {
        loadDataFromTemp();
      }
      List<Int32> list = new List<Int32>();
      Int32 nCount = 0;
      foreach (String[] row in m_rows)
      {
        String value = String.Empty;
        if (row.Length > a_nColumnNr)
        {
          value = row[a_nColumnNr];
        }
        if (value == a_strSearchItem)
        {
          list.Add(nCount);
        }
        nCount++;
      }
      return list;
    }

    [ComVisible(false)]
    private Int32[] convertColumnNamesToIndexes(IList<String> a_strColumns)
    {
      Int32[] retColumns = new Int32[a_strColumns.Count];
      Int32 nLoop = 0;
      foreach (String strColum in a_strColumns)
      {
        retColumns[nLoop] = indexOfColumn(strColum);
        nLoop++;
      }
      return retColumns;
    }

    [ComVisible(false)]
    public Int32 rowCount
    {
      get { return getRowCount(); }
    }

    [ComVisible(false)]
    public Int32 columnCount
    {
      get { return getColumnCount(); }
    }

    [DebuggerBrowsable(DebuggerBrowsableState.Never)] 
    [ComVisible(false)]
    private String columnDebugDisplay
    {
      get
      {
        String ret = "";
        Int32 nLoop = 0;
        foreach (String value in m_columns)
        {
          if (ret != "")
          {
            ret += ";";
          }
          ret += nLoop.ToString() + ":" + value;
          if (nLoop == m_nSortIndex)
          {
            ret += "(sortiert)";
          }
          nLoop++;
        }
        return ret;
      }
    }

    [ComVisible(false)]
    public Int32 findRowIndex(String a_strColumnName, String a_strSearchItem)
    {
      return findRowIndex(indexOfColumn(a_strColumnName), a_strSearchItem);
    }

    [ComVisible(false)]
    public void sort(String a_strColumnName)
    {
      sort(indexOfColumn(a_strColumnName));
    }

    [ComVisible(false)]
    public System.Collections.Generic.IEnumerable<String> columns
    {
      get { return m_columns; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void copyDataFrom(CTurboDataTable a_tableCopyFrom)
    {
      if (m_parentLoadDataSet != null)
      {
        loadDataFromTemp();
      }
      if (a_tableCopyFrom.m_parentLoadDataSet != null)
      {
        a_tableCopyFrom.loadDataFromTemp();
      }
      m_columns = a_tableCopyFrom.m_columns;
      m_columnsHash = a_tableCopyFrom.m_columnsHash;
      m_rows = a_tableCopyFrom.m_rows;
      if (m_nSortIndex >= 0)
      {
        sort(m_nSortIndex);
      }
    }
  }
}
