/*
 * Runs the licence manager's checks as a product would and answers the dialogs they open. Each
 * test gets its own application name, so its data folder under the common application data folder
 * starts empty, and Dispose deletes that folder again. Where a trial is needed, recordTrial writes
 * it through the manager's private saveCDKey. The call then runs under CDialogScript, which
 * matches each dialog by type or Name, fills or clicks its controls, and compares message boxes
 * with the manager's language table.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using IXRIRIO.ProductAuthorization;
using IXRIRIO.Stubs.ActivationServer;
using Xunit;

namespace IXRIRIO.Tests.ProductAuthorization
{
	/// <summary>
	/// The licence checks as a product calls them. Every run starts behind them: no key, or a
	/// recorded trial whose days are gone; nothing here makes a key or an activation code.
	/// </summary>
	public class ProductAuthorizationTests : IDisposable
	{
		private const int c_nProductNr = 1234;
		private static readonly byte[] s_hardwareKey = { 1, 2, 3, 4, 5 };
		/// <summary>
		/// xUnit makes a new instance for each test, so each test gets eight fresh hex characters
		/// and its own folder; records from other tests or earlier runs cannot be picked up.
		/// </summary>
		private readonly string m_strApp = "PATest" + Guid.NewGuid().ToString("N").Substring(0, 8);
		private readonly CProductAuthorizationManager m_manager;

		public ProductAuthorizationTests()
		{
			// the library reads its language file from the working directory (out/); without it, its first use shows a message box
			Assert.True(File.Exists("ProductAuthorisation_Languages.xml"));
			m_manager = new CProductAuthorizationManager();
		}

		/// <summary>
		/// This is the folder saveCDKey writes to, as the check at the end of recordTrial confirms.
		/// </summary>
		private string appDir => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "IXRIRIO AG", m_strApp);

		public void Dispose()
		{
			// The delete is recursive, so it also removes the .key record and the language copy
			// written by the activation test.
			if (Directory.Exists(appDir)) Directory.Delete(appDir, true);
		}

		/// <summary>Records a trial start and last valid day as the code records them (saveCDKey).</summary>
		private void recordTrial(int a_nSerialNr, DateTime a_creationDate, DateTime a_lastValidDate)
		{
			// Only these four fields are set before the record is handed to saveCDKey with the
			// application name and 0.
			CCDKey l_record = new CCDKey();
			l_record.productNr = c_nProductNr;
			l_record.serialNr = a_nSerialNr;
			l_record.creationDate = a_creationDate;
			l_record.lastValidDate = a_lastValidDate;
			// no dialog expected; a failed save shows one (strCantSaveCDKey), which the script cancels
			CDialogScript.run(() => typeof(CProductAuthorizationManager).GetMethod("saveCDKey", BindingFlags.NonPublic | BindingFlags.Static)
				.Invoke(null, new object[] { l_record, m_strApp, 0 }));
			// With c_nProductNr 1234, the record lands in "1234.key".
			Assert.True(File.Exists(Path.Combine(appDir, c_nProductNr + ".key")));
		}

		/// <summary>
		/// The text comes from the manager's shared table in its current language, so the message
		/// steps compare against the table rather than literal text.
		/// </summary>
		private static string text(string a_strId) => CProductAuthorizationManager.rm.getString(a_strId);

		private static Action<Form> message(string a_strId, DialogResult a_answer) => CDialogScript.answer(text(a_strId), a_answer);

		/// <summary>
		/// The button is searched through all nested controls; a missing name throws inside the
		/// step, and the script then cancels the dialog and reports the error.
		/// </summary>
		private static Action<Form> click(string a_strButton) => f => ((Button)CDialogScript.control(f, a_strButton)).PerformClick();

		[Theory]
		[InlineData("1234ZZZZ", "not-a-key")]
		[InlineData("12340000", "001234567800")]
		public void CheckWithoutKeyAsksForOneAndRefusesAnInvalidKey(string a_strPart1, string a_strPart2)
		{
			int[] l_nModules = new int[4];
			CDialogScript.run(
				() => Assert.Throws<COMException>(() => m_manager.check(m_strApp, "eng", c_nProductNr, 1000, 30, s_hardwareKey, ref l_nModules)),
				f =>
				{
					Assert.IsType<CCDKeyEnterForm>(f);
					CDialogScript.control(f, "m_ctrlKey1TextBox").Text = a_strPart1;
					CDialogScript.control(f, "m_ctrlKey2TextBox").Text = a_strPart2;
					click("m_ctrlOKButton")(f);
				},
				message("strWrongCDKey", DialogResult.OK),
				f => { Assert.IsType<CCDKeyEnterForm>(f); click("m_ctrlCancelButton")(f); });
			// Nothing may be saved, so the folder is either absent or empty.
			Assert.False(Directory.Exists(appDir) && Directory.GetFiles(appDir).Length > 0);
		}

		[Fact]
		public void TimeLeftDialogShowsTheDaysLeftThenTheOverTrialMustBeActivated()
		{
			// The last valid day is today, and the dialog counts it, so it shows 1 day left.
			recordTrial(4711, DateTime.Today.AddDays(-40), DateTime.Today);
			bool[] l_bModules = new bool[4];
			bool l_bResult = true;
			CDialogScript.run(
				() => l_bResult = m_manager.check(m_strApp, "eng", c_nProductNr, 1000, 30, s_hardwareKey, ref l_bModules),
				f =>
				{
					Assert.IsType<CTimeLeftDlg>(f);
					Assert.Equal("1", CDialogScript.control(f, "m_ctrlDaysLabel").Text);
					click("m_ctrlOKButton")(f);
				},
				message("strMustActivate", DialogResult.OK),
				message("strAutomaticActivation", DialogResult.No),
				f =>
				{
					// The activation form is matched by its Name, not by its type.
					Assert.Equal("CActivationForm", f.Name);
					Assert.NotEqual("", CDialogScript.control(f, "m_ctrlRequestCodeTextBox").Text);
					click("m_ctrlCancelButton")(f);
				});
			Assert.False(l_bResult);
			Assert.DoesNotContain(true, l_bModules);
			Assert.False(File.Exists(Path.Combine(appDir, "4711.act")));
		}

		[Fact]
		public void NoTimeLeftDialogWhenTheDaysAreGoneAndTheCheckRefuses()
		{
			// The last valid day was yesterday, so only the no-time-left dialog appears.
			recordTrial(4711, DateTime.Today.AddDays(-40), DateTime.Today.AddDays(-1));
			bool[] l_bModules = new bool[4];
			bool l_bResult = true;
			CDialogScript.run(
				() => l_bResult = m_manager.check(m_strApp, "eng", c_nProductNr, 1000, 30, s_hardwareKey, ref l_bModules),
				f => { Assert.IsType<CNoTimeLeftDlg>(f); click("m_ctrlOKButton")(f); });
			Assert.False(l_bResult);
			Assert.DoesNotContain(true, l_bModules);
		}

		[Fact]
		public void DeleteAllShowsTheRemovalCodeAndRefusesAWrongResponse()
		{
			// A fixed start makes the leading part of the removal code predictable.
			DateTime l_start = new DateTime(2020, 1, 15);
			recordTrial(4711, l_start, l_start.AddDays(30));
			CDialogScript.run(
				() => m_manager.deleteAllKeysAndCodes(m_strApp, "eng", c_nProductNr),
				f =>
				{
					Assert.IsType<CDeleteCDKeyForm>(f);
					string l_strCode = CDialogScript.control(f, "m_ctrlDeleteCodeRequestTextBox").Text;
					Assert.Matches("^1400F-[0-9A-F]{4}$", l_strCode); // year 2020 (14) and day 15 (00F) in hex, then its check digits
					// After the refusal message the delete form opens again and is cancelled, so
					// the .key record must still exist.
					CDialogScript.control(f, "m_ctrlResponseDeleteCodeTextBox").Text = "1400F-0000";
					click("m_ctrlDeleteButton")(f);
				},
				message("strIllegalDeleteCode", DialogResult.OK),
				f => { Assert.IsType<CDeleteCDKeyForm>(f); click("m_ctrlCancelButton")(f); });
			Assert.True(File.Exists(Path.Combine(appDir, c_nProductNr + ".key")));
		}

		[Fact]
		public void GenerateModuleNrCheckIsTheMd5OfNameAndNumber()
		{
			string l_strChecksum;
			m_manager.generateModuleNrCheck(7, "Logger", out l_strChecksum);
			// For name "Logger" and number 7, the hashed text is "Checksum for Logger7"; the
			// checksum is bytes 0, 3, 4 and 6 as two upper-case hex digits each.
			byte[] l_md5 = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("Checksum for Logger7"));
			Assert.Equal(string.Format("{0:X2}{1:X2}{2:X2}{3:X2}", l_md5[0], l_md5[3], l_md5[4], l_md5[6]), l_strChecksum);
		}

		[Fact]
		public void AutomaticActivateIsRefusedByTheActivationServer()
		{
			recordTrial(4711, DateTime.Today.AddDays(-40), DateTime.Today.AddDays(-1));
			string l_strShipped = Path.Combine(Path.GetDirectoryName(typeof(CProductAuthorizationManager).Assembly.Location), "ProductAuthorisation_Languages.xml");
			string l_strLocal = Path.Combine(appDir, "ProductAuthorisation_Languages.xml");
			// The stub is built with 0, and the port it actually uses is read back from port.
			CActivationServer l_server = new CActivationServer(0);
			try
			{
				// the setting that points the activation at this machine: the language file's m_ctrlLinkLabel
				File.WriteAllText(l_strLocal, File.ReadAllText(l_strShipped).Replace("127.0.0.1:8030", "127.0.0.1:" + l_server.port));
				// This replaces the shared table for every user of rm, so finally must load the
				// shipped file again.
				CProductAuthorizationManager.rm.loadFromXMLFile(l_strLocal);
				// The server must have received exactly one request and no .act file may be
				// written.
				Assert.ThrowsAny<Exception>(() => m_manager.automaticActivate(m_strApp, c_nProductNr, s_hardwareKey, 1000));
				Assert.Equal(1, l_server.requests);
				Assert.False(File.Exists(Path.Combine(appDir, "4711.act")));
			}
			finally
			{
				l_server.stop();
				CProductAuthorizationManager.rm.loadFromXMLFile(l_strShipped);
			}
		}
	}
}
