/*
 * Loads language tables written by each test beside the test assembly and checks how they are
 * applied. A bare file name is loaded on a worker task with a timeout, because a missing table
 * blocks on a message box. One test translates a form, its controls, a menu item and its tooltip
 * by Name in German, then reads strings per language. The other runs translateObject on an object
 * whose field is null.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using IXRIRIO.ResourceManager;
using Xunit;

namespace IXRIRIO.Tests.Resources
{
  public class LanguageTableTests
  {
    [Fact]
    public void LanguageTableBesideTheModuleTranslatesAFormInTwoLanguages()
    {
      // as the programs ship it: a bare file name, the table beside the module, started from elsewhere
      string name = "Test" + Guid.NewGuid().ToString("N") + "_Languages.xml";
      // The table goes beside the test assembly, not into the working directory.
      string file = Path.Combine(Path.GetDirectoryName(typeof(LanguageTableTests).Assembly.Location), name);
      File.WriteAllText(file,
        "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<Languages>\r\n" +
        "  <Strings><ID>CTestDlg</ID><eng>Settings</eng><deu>Einstellungen</deu></Strings>\r\n" +
        "  <Strings><ID>m_ctrlPortLabel</ID><eng>Port:</eng><deu>Schnittstelle:</deu></Strings>\r\n" +
        "  <Strings><ID>m_ctrlOKButton</ID><eng>OK</eng><deu>$$</deu></Strings>\r\n" +
        "  <Strings><ID>m_menuFile</ID><eng>File</eng><deu>Datei</deu></Strings>\r\n" +
        "  <Strings><ID>m_menuFile_ToolTip</ID><eng>File commands</eng><deu>Dateibefehle</deu></Strings>\r\n" +
        "</Languages>\r\n");
      string cwd = Environment.CurrentDirectory;
      // The working directory moves to the temp folder, so the table can only be found beside the
      // module; finally restores it.
      Environment.CurrentDirectory = Path.GetTempPath();
      try
      {
        // a table not found shows a message box: don't wait for it
        Task<CLanguageResourceManager> load = Task.Run(() => new CLanguageResourceManager(name));
        Assert.True(load.Wait(10000), "language table not found");
        CLanguageResourceManager rm = load.Result;
        // setLanguage returns true here because the table has a "deu" column.
        Assert.True(rm.setLanguage("deu"));
        using (Form form = new Form())
        {
          form.Name = "CTestDlg";
          Label label = new Label();
          label.Name = "m_ctrlPortLabel";
          Button ok = new Button();
          ok.Name = "m_ctrlOKButton";
          Button other = new Button();
          other.Name = "m_ctrlNotInTable";
          other.Text = "kept";
          MenuStrip menu = new MenuStrip();
          ToolStripMenuItem fileMenu = new ToolStripMenuItem("File");
          fileMenu.Name = "m_menuFile";
          // This tooltip is replaced through the ID m_menuFile_ToolTip, the item's Name plus
          // "_ToolTip".
          fileMenu.ToolTipText = "File";
          menu.Items.Add(fileMenu);
          form.Controls.AddRange(new Control[] { label, ok, other, menu });

          // The form's own text is looked up by its Name, CTestDlg.
          rm.initForm(form);
          Assert.Equal("Einstellungen", form.Text);
          Assert.Equal("Schnittstelle:", label.Text);
          Assert.Equal("OK", ok.Text); // "$$": the English text
          Assert.Equal("kept", other.Text);
          Assert.Equal("Datei", fileMenu.Text);
          Assert.Equal("Dateibefehle", fileMenu.ToolTipText);
        }
        // An explicit language overrides the current one, which is still "deu" here.
        Assert.Equal("Port:", rm.getString("m_ctrlPortLabel", "eng"));
        Assert.Equal("Schnittstelle:", rm.getString("m_ctrlPortLabel", "deu"));
        Assert.True(rm.setLanguage("eng"));
        Assert.Equal("Settings", rm.getString("CTestDlg"));
      }
      finally
      {
        Environment.CurrentDirectory = cwd;
        File.Delete(file);
      }
    }

    /// <summary>
    /// Its field names start the IDs. The hint label is null and a Label's ContextMenuStrip is null
    /// by default, so neither of those two paths can be followed.
    /// </summary>
    class PortDialog
    {
      public Label m_ctrlHintLabel = null; // created on demand
      public Label m_ctrlPortLabel = new Label();
    }

    [Fact]
    public void TranslateObjectSkipsMembersThatAreNull()
    {
      // Same setup as above, but without changing the working directory.
      string name = "Test" + Guid.NewGuid().ToString("N") + "_Languages.xml";
      string file = Path.Combine(Path.GetDirectoryName(typeof(LanguageTableTests).Assembly.Location), name);
      File.WriteAllText(file,
        "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<Languages>\r\n" +
        "  <Strings><ID>m_ctrlHintLabel.Text</ID><eng>Hint</eng></Strings>\r\n" +
        "  <Strings><ID>m_ctrlPortLabel.ContextMenuStrip.Text</ID><eng>Menu</eng></Strings>\r\n" +
        "  <Strings><ID>m_ctrlPortLabel.Text</ID><eng>Port:</eng></Strings>\r\n" +
        "</Languages>\r\n");
      try
      {
        Task<CLanguageResourceManager> load = Task.Run(() => new CLanguageResourceManager(name));
        Assert.True(load.Wait(10000), "language table not found");
        CLanguageResourceManager rm = load.Result;
        Assert.True(rm.setLanguage("eng"));
        PortDialog dlg = new PortDialog();
        // This must not throw on the null members and must still set the port label's text.
        rm.translateObject(dlg);
        Assert.Equal("Port:", dlg.m_ctrlPortLabel.Text);
      }
      finally
      {
        File.Delete(file);
      }
    }
  }
}
