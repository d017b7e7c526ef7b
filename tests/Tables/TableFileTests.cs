/*
 * Tests table and TRO parameter file storage by writing data, reading it back in a fresh object
 * and comparing fields. The XML tests cover a binary cache file next to a large XML, and table
 * names that look escaped. The TRO tests cover the written format and an older line-based format.
 * The in-memory tests cover sorting of large numbers and finding an empty value. Each file test
 * works in its own new directory under the temp path.
 */
using System;
using System.IO;
using IXRIRIO.TroFileManager;
using IXRIRIO.TurboDataSet;
using Xunit;

namespace IXRIRIO.Tests.Tables
{
  public class TableFileTests
  {
    static string newDir()
    {
      string dir = Path.Combine(Path.GetTempPath(), "tables-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(dir);
      return dir;
    }

    static string text(int i)
    {
      // The text holds characters XML must escape and a non-ASCII letter. Its 40 x's make each row
      // about 70 characters, so 3000 rows give an XML file well above 128 KiB.
      return "Ventil <" + i + "> & Druck \u00fcber " + new string('x', 40);
    }

    [Fact]
    public void LargeXmlTableIsReadBackFromItsBinaryCacheDelayLoaded()
    {
      string dir = newDir();
      string xml = Path.Combine(dir, "items.xml");
      CTurboDataSet ds = new CTurboDataSet("Plant");
      CTurboDataTable table = new CTurboDataTable("Items");
      table.addColumn("ID");
      table.addColumn("Text");
      for (int i = 0; i < 3000; i++)
        table.addRow(i.ToString(), text(i));
      ds.addTable(table);
      ds.saveXml(xml);
      Assert.True(new FileInfo(xml).Length > 128 * 1024);

      // first read parses the XML and leaves the cache beside it
      CTurboDataSet parsed = new CTurboDataSet();
      parsed.readXml(xml);
      Assert.Equal(text(2999), parsed.getTable("Items").getItem("Text", 2999));
      // The cache takes the XML's base name with a .tmp extension.
      Assert.True(File.Exists(Path.Combine(dir, "items.tmp")));

      // while the cache's time stamp equals the file's, the cache is read instead of the XML
      DateTime stamp = File.GetLastWriteTime(xml);
      // The XML is swapped for unrelated content but its time stamp is restored. Parsed, this set
      // would be named Other and have no Items table, so the checks below can only pass if the
      // cache was read.
      File.WriteAllText(xml, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Other><T><A>1</A></T></Other>");
      File.SetLastWriteTime(xml, stamp);
      CTurboDataSet cached = new CTurboDataSet();
      cached.readXml(xml);
      Assert.Equal("Plant", cached.name);
      CTurboDataTable items = cached.getTable("Items");
      Assert.Equal(3000, items.getRowCount());
      Assert.Equal(text(1234), items.getItem("Text", 1234));
      // findRow gives the matching row's values, where index 0 is the ID column.
      Assert.Equal("2999", items.findRow("ID", "2999")[0]);
    }

    [Fact]
    public void TroFileIsWrittenAndReadBack()
    {
      string file = Path.Combine(newDir(), "device.tro");
      CTroFile tro = new CTroFile();
      tro.headerData.database = "Z3730";
      tro.headerData.version = "1.2";
      tro.projectData.project = "Pump station";
      tro.projectData.more = "line one\r\nline two";
      tro.projectData.creationTime = new DateTime(2024, 2, 1, 10, 30, 0);
      tro.projectData.lastModifiedTime = new DateTime(2024, 3, 1, 8, 0, 0);
      tro.parameterData.add(new CTroParameter("P100", "12.5", "100", CTroFile.STATE_FILE | CTroFile.STATE_DEVICE));
      tro.parameterData.add(new CTroParameter("P101", "abc", "101", CTroFile.STATE_FILE | CTroFile.STATE_EDIT));
      tro.writeToFile(file);

      CTroFile read = new CTroFile();
      read.readFromFile(file);
      Assert.Equal("Z3730", read.headerData.database);
      // A written file reads back as version 330, while the old line-based format below reads as
      // 230.
      Assert.Equal(330, read.headerData.fileVersion);
      Assert.Equal("Pump station", read.projectData.project);
      Assert.Equal("line one\r\nline two", read.projectData.more);
      Assert.Equal(new DateTime(2024, 2, 1, 10, 30, 0), read.projectData.creationTime);
      Assert.Equal(2, read.parameterData.count);
      Assert.Equal("12.5", read.parameterData.getByTroItem("P100").Value);
      Assert.Equal("100", read.parameterData.getByTroItem("P100").deviceItem);
      Assert.Equal(CTroFile.STATE_FILE | CTroFile.STATE_EDIT, read.parameterData.getByTroItem("P101").state);
    }

    [Fact]
    public void View2TroFileIsRead()
    {
      string file = Path.Combine(newDir(), "old.tro");
      // The continuation form of More, the day-first date, Flags=STATE and the //S= line after
      // P100 are each checked by an assertion below.
      File.WriteAllText(file, string.Join("\r\n",
        "[DATA]", "Project=Pump station", "DateOfCreation=01.02.2024, 10:30", "More=", "line one", "More=End",
        "[_HEADER]", "Database=Z3730", "Version=1.2", "Flags=STATE",
        "[_PARAMETER]", "P100=12.5", "//S=2", "P101=abc", ">>", ""));
      CTroFile read = new CTroFile();
      read.readFromFile(file);
      Assert.Equal(230, read.headerData.fileVersion);
      Assert.True(read.headerData.state);
      Assert.Equal("Z3730", read.headerData.database);
      Assert.Equal("Pump station", read.projectData.project);
      // Only the line between More= and More=End becomes the text.
      Assert.Equal("line one", read.projectData.more);
      Assert.Equal(new DateTime(2024, 2, 1, 10, 30, 0), read.projectData.creationTime);
      Assert.Equal("12.5", read.parameterData.getByTroItem("P100").Value);
      Assert.Equal(CTroFile.STATE_FILE | CTroFile.STATE_DEVICE, read.parameterData.getByTroItem("P100").state);
      Assert.Equal("abc", read.parameterData.getByTroItem("P101").Value);
    }

    [Fact]
    public void NumericColumnAboveSignedRangeIsSortedAndFound()
    {
      CTurboDataTable table = new CTurboDataTable("Counters");
      table.addColumn("ID");
      // 3000000000 is above int.MaxValue. A text sort would put it before 7, so 7 coming first
      // shows the column is compared as numbers.
      table.addRow("3000000000");
      table.addRow("7");
      table.sort(0);
      Assert.Equal("7", table.getItem("ID", 0));
      Assert.Equal("3000000000", table.findRow("ID", "3000000000")[0]);
    }

    [Fact]
    public void EmptyValueIsFoundInTheSortedColumnAsInAnUnsortedOne()
    {
      CTurboDataTable table = new CTurboDataTable("Names");
      table.addColumn("Name");
      table.addRow("b");
      table.addRow("");
      table.addRow("a");
      // Unsorted, the empty value is found at its insertion index 1; sorted, it comes first, at
      // index 0.
      Assert.Equal(new[] { 1 }, table.findRowIndexes("Name", ""));
      table.sort(0);
      Assert.Equal(new[] { 0 }, table.findRowIndexes("Name", ""));
    }

    [Fact]
    public void TableNameWithEscapeLikeTextIsReadBackUnchanged()
    {
      string xml = Path.Combine(newDir(), "names.xml");
      CTurboDataSet ds = new CTurboDataSet("Plant");
      // The name has the _xHHHH_ form XmlConvert uses for escaped characters, and it must come
      // back without being unescaped.
      CTurboDataTable table = new CTurboDataTable("Pump_x0041_");
      table.addColumn("A");
      table.addRow("1");
      ds.addTable(table);
      ds.saveXml(xml);
      CTurboDataSet read = new CTurboDataSet();
      read.readXml(xml);
      Assert.Equal("1", read.getTable("Pump_x0041_").getItem("A", 0));
    }

    [Fact]
    public void View2TroFileWithABlankLineInItsParametersIsRead()
    {
      string file = Path.Combine(newDir(), "blank.tro");
      // P101 must still be read after the whitespace-only line that sits between the two
      // parameters.
      File.WriteAllText(file, string.Join("\r\n",
        "[DATA]", "Project=Pump station", "[_HEADER]", "Database=Z3730", "[_PARAMETER]", "P100=12.5", "  ", "P101=abc", ""));
      CTroFile read = new CTroFile();
      read.readFromFile(file);
      Assert.Equal("12.5", read.parameterData.getByTroItem("P100").Value);
      Assert.Equal("abc", read.parameterData.getByTroItem("P101").Value);
    }
  }
}
