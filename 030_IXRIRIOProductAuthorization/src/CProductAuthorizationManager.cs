/*
 * Manages CD keys and activation codes for one application, kept as binary files under a
 * per-application folder below the common application data path: "<product>.key" for the primary
 * key, "<product>_<n>.key" for additional keys, and "<serial>.act" for each activation. The main
 * entry point is check. It reads the primary key or prompts for one, shows expiry dialogs, then
 * uses an existing activation, a trial period, or a forced activation, and ORs the module flags
 * from the primary key's activation and each additional key's activation. activate either collects
 * a code through a dialog or posts a request over HTTP and parses the code from the reply; both
 * paths end in saveActivationCode. Dialog text comes from one static language resource manager;
 * the entry points that show dialogs set its language before anything else.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO;
using System.Net;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections;

using IXRIRIO.ResourceManager;
using IXRIRIO.BaseResourceManager;

namespace IXRIRIO.ProductAuthorization
{
    /// <summary>
    /// Exposed to COM with a dual class interface under a fixed GUID, so COM clients bind to the
    /// public methods directly; members marked ComVisible(false) stay hidden from COM.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true)]
    [Guid("2FC09C2C-2F40-4f54-832A-A14E0E3F25B0")]
    public class CProductAuthorizationManager
    {
        /// <summary>
        /// Shared by every instance and by the static helpers; setLanguage on it changes the
        /// language for all later dialogs, whichever instance shows them.
        /// </summary>
        private static CLanguageResourceManager m_rm;
        
        public static CLanguageResourceManager rm { get { return m_rm; } }

        /// <summary>
        /// Runs once before the first use of the class, so rm is loaded from the languages XML file
        /// before any method can show a message.
        /// </summary>
        static CProductAuthorizationManager()
        {
            m_rm = new CLanguageResourceManager("ProductAuthorisation_Languages.xml");
        }

        /// <summary>
        /// Produces an eight-character uppercase hex checksum by taking bytes 0, 3, 4 and 6 of an
        /// MD5 digest, each formatted as two hex digits.
        /// </summary>
        [ComVisible(true)]
        public void generateModuleNrCheck(int a_nModuleNr, string a_strModuleName, out string a_strChecksum)
        {
            MD5 md5Hash = MD5.Create();
            byte[] md5Data;

            // The name and number are joined without a separator, so module "A" with number 12 and
            // module "A1" with number 2 both hash the text "Checksum for A12" and get the same
            // checksum.
            md5Data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes("Checksum for " + a_strModuleName + a_nModuleNr.ToString()));
            a_strChecksum = string.Format("{0:X2}{1:X2}{2:X2}{3:X2}", md5Data[0], md5Data[3], md5Data[4], md5Data[6]);
        }


        /// <summary>Function that is used to add a CD Key from within a IXRIRIO application.
        /// The function queries all registered CD Keys to ensure that the key is not yet used.
        /// </summary>
        /// <param name="a_strApplicationName">Name of the application</param>
        /// <param name="a_strLanguage">Internationalization String</param>
        /// <param name="a_nProductNr">ProductNr to check</param>
        /// <param name="a_nProductVersion">Main version of the product (Use 1000 for IXRIRIO 4.0, IXRIRIO CAE etc.)</param>
        /// <param name="a_nHardwareKey">Hardwarekey to use for activation</param>
        [ComVisible(true)]
        public void addCDKey(string a_strApplicationName, string a_strLanguage, int a_nProductNr, int a_nProductVersion, byte[] a_nHardwareKey)
        {
            CCDKeyEnterForm l_form;
            ArrayList l_CDKeys;
            CCDKey l_CDKey;
            CActivationCode l_activationCode;
            int l_nKeyNr;

            // Set before any dialog so every message below uses the caller's language.
            rm.setLanguage(a_strLanguage);
            l_CDKeys = new ArrayList();
            // Additional keys can only be added beside a primary key; without "<product>.key" the
            // method returns without any message.
            l_CDKey = readCDKey(a_strApplicationName, a_nProductNr, 0);
            if (l_CDKey == null)
            {
                return;
            }
            
            // Check if there is already an existing activation
            l_activationCode = getActivation(l_CDKey.serialNr, a_nHardwareKey, a_strApplicationName);
            // getActivation also returns null, after warning and deleting the file, when the
            // stored hardware key differs from a_nHardwareKey in more than one byte.
            if (l_activationCode == null)
            {
                MessageBox.Show(rm.getString("strActivateFirst"), rm.getString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Read all existing keys
            l_nKeyNr = 0;
            // Reads index 0, 1, 2, ... and stops at the first index with no readable file, so a
            // gap hides any later keys. The final count is the next free index: with keys 0, 1 and
            // 2 present, Count is 3 and the new key is saved as "<product>_3.key".
            while (l_CDKey != null)
            {
                l_CDKeys.Add(l_CDKey);
                l_nKeyNr++;
                l_CDKey = readCDKey(a_strApplicationName, a_nProductNr, l_nKeyNr);
            }

            l_form = new CCDKeyEnterForm(a_strApplicationName, a_nProductNr);
            if (l_form.ShowDialog() != DialogResult.OK)
                return;

            // Check if the new key is already used
            foreach (CCDKey l_key in l_CDKeys)
            {
                // Duplicates are detected only by serial number; product number and dates are not
                // compared.
                if (l_key.serialNr == l_form.CDKey.serialNr)
                {
                    MessageBox.Show(rm.getString("strCDKeyAlreadInUse"), rm.getString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // The key file is written before activation is attempted and is deleted again below
            // when no activation results. saveCDKey also removes any old .act file for this
            // serial, so a previous activation of the same serial cannot count.
            saveCDKey(l_form.CDKey, a_strApplicationName, l_CDKeys.Count);

            // Ask for manual or automatic activation
            if (MessageBox.Show(rm.getString("strAutomaticActivation"), rm.getString("CActivationForm"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                activate(a_strApplicationName, l_form.CDKey, a_nHardwareKey, a_nProductVersion, true);
            }
            else
            {
                activate(a_strApplicationName, l_form.CDKey, a_nHardwareKey, a_nProductVersion, false);
            }

            // Delete the new key if it was not activated
            l_activationCode = getActivation(l_form.CDKey.serialNr, a_nHardwareKey, a_strApplicationName);
            if (l_activationCode == null)
            {
                // activate reports nothing back, so success is judged by whether a matching .act
                // file exists now. The file name uses the same index, Count, that was used when
                // saving.
                File.Delete(getBasePath() + "\\IXRIRIO AG\\" + a_strApplicationName + "\\" + a_nProductNr + "_" + l_CDKeys.Count.ToString() + ".key");
            }
        }

        /// <summary>
        /// Function that is used to delete all activation files and the CD Key file
        /// </summary>
        /// <param name="a_strApplicationName">Name of the application</param>
        /// <param name="a_strLanguage">Internationalization String</param>
        /// <param name="a_nProductNr">ProductNr</param>
        [ComVisible(true)]
        public void deleteAllKeysAndCodes(string a_strApplicationName, string a_strLanguage, int a_nProductNr)
        {
            string l_strFileName;
            int l_nDestKeyNr;
            CCDKey l_cdKey;
            CDeleteCode l_deleteCode;
            CDeleteCDKeyForm l_deleteForm;

            rm.setLanguage(a_strLanguage);
            l_cdKey = readCDKey(a_strApplicationName, a_nProductNr, 0);
            if (l_cdKey == null)
            {
                return;
            }

            // The delete code is seeded with the primary key's creation date before the form is
            // shown. The deletion only goes ahead when this form returns OK and the next
            // confirmation returns OK, with Cancel as its default button.
            l_deleteCode = new CDeleteCode(false);
            l_deleteCode.creationTime = l_cdKey.creationDate;
            l_deleteForm = new CDeleteCDKeyForm(l_deleteCode);
            if (l_deleteForm.ShowDialog() != DialogResult.OK)
                return;

            if (MessageBox.Show(rm.getString("strDeleteCDKeyQuestion"), rm.getString("strDeleteCDKeyQuestionCaption"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.OK)
            {
                // The primary key is deleted first; if that fails, the method stops before any
                // additional key or activation file is touched.
                l_strFileName = getBasePath() + "\\IXRIRIO AG\\" + a_strApplicationName + "\\" + a_nProductNr + ".key";
                if (File.Exists(l_strFileName))
                {
                    try
                    {
                        File.Delete(l_strFileName);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(rm.getString("strCanNotDeleteCDKey"), rm.getString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                // Additional keys are deleted from index 1 upward until the first index with no
                // file; keys after a gap are left on disk.
                l_nDestKeyNr = 1;
                l_strFileName = getBasePath() + "\\IXRIRIO AG\\" + a_strApplicationName + "\\" + a_nProductNr + "_" + l_nDestKeyNr.ToString() + ".key";
                while (File.Exists(l_strFileName))
                {
                    try
                    {
                        File.Delete(l_strFileName);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(rm.getString("strCanNotDeleteCDKey"), rm.getString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    l_nDestKeyNr++;
                    l_strFileName = getBasePath() + "\\IXRIRIO AG\\" + a_strApplicationName + "\\" + a_nProductNr + "_" + l_nDestKeyNr.ToString() + ".key";
                }
                // Every .act file in the application folder is deleted, whatever its serial. The
                // folder is per application, not per product, so activations of other products
                // under the same application name go too. The first failure shows a message and
                // ends the loop.
                string[] l_strActFiles = Directory.GetFiles(getBasePath() + "\\IXRIRIO AG\\" + a_strApplicationName + "\\", "*.act");
                foreach (string l_strFile in l_strActFiles)
                {
                    try
                    {
                        File.Delete(l_strFile);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(rm.getString("strCanNotDeleteActivationCode"), rm.getString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// COM-facing form of check. It mirrors the caller's int array into a bool array of the
        /// same length and writes the result back as 1 or 0, so [0,0,0] becomes three module flags.
        /// A false result surfaces as a COMException, and the array is then left as it was passed
        /// in.
        /// </summary>
        [ComVisible(true)]
        public void check(string a_strApplicationName, string a_strLanguage, int a_nProductNr, int a_nProductVersion, int a_nFreeDays, byte[] a_nHardwareKey, ref int[] a_nModules)
        {
            bool[] l_bModules;

            l_bModules = new bool[a_nModules.Length];
            if (!check(a_strApplicationName, a_strLanguage, a_nProductNr, a_nProductVersion, a_nFreeDays, a_nHardwareKey, ref l_bModules))
                throw new System.Runtime.InteropServices.COMException();
            for (int i = 0; i < l_bModules.Length; i++)
            {
                a_nModules[i] = 0;
                if (l_bModules[i])
                    a_nModules[i] = 1;
            }
        }

        /// <summary>
        /// Function that is used to check the activations on the current machine
        /// </summary>
        /// <param name="a_strApplicationName">Name of the calling application</param>
        /// <param name="a_strLanguage">Internationalization String</param>
        /// <param name="a_nProductNr">ProductNr</param>
        /// <param name="a_nFreeDays">Number of free trial days</param>
        /// <param name="a_nHardwareKey">Hardwarekey to use for activation</param>
        /// <param name="a_bModules">Array of modules that are enables</param>
        /// <returns>true if the application can continue in normal or in trial mode</returns>
        [ComVisible(false)]
        public bool check(string a_strApplicationName, string a_strLanguage, int a_nProductNr, int a_nProductVersion, int a_nFreeDays, byte[] a_nHardwareKey, ref bool[] a_bModules)
        {
            CCDKey l_cdKey;
            CCDKey l_cdKeyNext;
            CActivationCode l_activationCode;
            CCDKeyEnterForm l_cdkeyenterform;
            double l_nActivationTimeLeft;
            int l_nCDKeyNr;

            // Cleared first, so every path that returns false leaves all modules disabled.
            clearModuleList(ref a_bModules);

            rm.setLanguage(a_strLanguage);

            // A missing primary key, or one whose stored product number differs from a_nProductNr,
            // leads to the key entry dialog. The entered key is saved as index 0 and read back,
            // and a failed read-back ends the check.
            l_cdKey = readCDKey(a_strApplicationName, a_nProductNr, 0);
            if ((l_cdKey == null) || (l_cdKey.productNr != a_nProductNr))
            {
                l_cdkeyenterform = new CCDKeyEnterForm(a_strApplicationName, a_nProductNr);
                if (l_cdkeyenterform.ShowDialog() != DialogResult.OK)
                    return false;
                saveCDKey(l_cdkeyenterform.CDKey, a_strApplicationName, 0);
                l_cdKey = readCDKey(a_strApplicationName, a_nProductNr, 0);
                if (l_cdKey == null)
                {
                    return false;
                }
            }

            // The primary key is read again after the expiry dialogs, and the loop repeats while
            // the new read compares unequal (!=) to the key just examined. The rest of the method
            // works on the key from the last pass.
            l_cdKeyNext = l_cdKey;
            do
            {
                l_cdKey = l_cdKeyNext;
                // A last valid date in year 9999 marks a key without expiry, so no expiry dialog
                // is shown for it.
                if (l_cdKey.lastValidDate.Year < 9999)
                {
                    if (DateTime.Today > l_cdKey.lastValidDate.Date)
                    {
                        CNoTimeLeftDlg l_NoTimeDlg = new CNoTimeLeftDlg(a_strApplicationName, a_nProductNr);
                        l_NoTimeDlg.ShowDialog();
                    }
                    else
                    {
                        // The day count includes today: a key valid through the day after tomorrow
                        // gives 2 + 1 = 3, and one valid through today gives 0 + 1 = 1.
                        CTimeLeftDlg l_timeLeftDlg = new CTimeLeftDlg((int)(l_cdKey.lastValidDate - DateTime.Today).TotalDays + 1, a_strApplicationName, a_nProductNr);
                        l_timeLeftDlg.ShowDialog();
                    }
                }
                l_cdKeyNext = readCDKey(a_strApplicationName, a_nProductNr, 0);
            }
            while (l_cdKey != l_cdKeyNext);

            // An expired key ends the check here, after its dialog has been shown, without looking
            // at activations.
            if (DateTime.Today > l_cdKey.lastValidDate.Date)
                return false;

            // An activation for this hardware enables its modules. Each additional key from index
            // 1 up to the first gap then ORs in its own activation. These are looked up with a
            // null hardware key, so their stored hardware bytes are not compared, and a key with
            // no .act file adds nothing.
            l_activationCode = getActivation(l_cdKey.serialNr, a_nHardwareKey, a_strApplicationName);
            if (l_activationCode != null)
            {
                modifyModuleList(ref a_bModules, l_activationCode);

                l_nCDKeyNr = 1;
                while (true)
                {
                    l_cdKey = readCDKey(a_strApplicationName, a_nProductNr, l_nCDKeyNr);
                    if (l_cdKey == null)
                    {
                        break;
                    }
                    l_activationCode = getActivation(l_cdKey.serialNr, null, a_strApplicationName); // The 4.0 Activation code does not matter any more
                    modifyModuleList(ref a_bModules, l_activationCode);
                    l_nCDKeyNr++;
                }
                return true;
            }

            // A creation date later than the current time skips the trial and goes straight to
            // mandatory activation.
            bool l_bForceActivationProcess = false;
            if (DateTime.Now <  l_cdKey.creationDate)
                l_bForceActivationProcess = true;

            // Trial days left are the free days minus the days since creation, with fractions
            // kept. With 30 free days and a key created 10.5 days ago this is 19.5, and the
            // message shows 19 after the int cast.
            l_nActivationTimeLeft = a_nFreeDays - (DateTime.Today - l_cdKey.creationDate).TotalDays;
            if ((l_nActivationTimeLeft > 0) && (!l_bForceActivationProcess))
            {
                // During the trial every module flag is set, whatever the activations would allow.
                for (int i = 0; i < a_bModules.Length; i++)
                {
                    a_bModules[i] = true;
                }
                // "XX" in the message is replaced by the remaining days; only a Yes answer leads
                // to the activation prompt.
                if (MessageBox.Show(rm.getString("strActivationTimeLeft").Replace("XX", ((int)l_nActivationTimeLeft).ToString()), rm.getString("strDontForget"), MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    if (MessageBox.Show(rm.getString("strAutomaticActivation"), rm.getString("CActivationForm"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        activate(a_strApplicationName, l_cdKey, a_nHardwareKey, a_nProductVersion, true);
                    }
                    else
                    {
                        activate(a_strApplicationName, l_cdKey, a_nHardwareKey, a_nProductVersion, false);
                    }
                }

                // If activation succeeded, the trial's all-true flags are replaced by the
                // activated modules. Otherwise they stay, and the method returns true either way
                // while trial days remain.
                l_activationCode = getActivation(l_cdKey.serialNr, a_nHardwareKey, a_strApplicationName);
                if (l_activationCode != null)
                {
                    clearModuleList(ref a_bModules);
                    modifyModuleList(ref a_bModules, l_activationCode);

                    l_nCDKeyNr = 1;
                    while (true)
                    {
                        l_cdKey = readCDKey(a_strApplicationName, a_nProductNr, l_nCDKeyNr);
                        if (l_cdKey == null)
                        {
                            break;
                        }
                        l_activationCode = getActivation(l_cdKey.serialNr, null, a_strApplicationName); // The 4.0 Activation code does not matter any more
                        modifyModuleList(ref a_bModules, l_activationCode);
                        l_nCDKeyNr++;
                    }
                }
                return true;
            }
            else
            {
                // No trial days are left, or activation is forced. The check returns true only if
                // an activation for this hardware exists after the attempt.
                MessageBox.Show(rm.getString("strMustActivate"), rm.getString("strMustActivateCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                if (MessageBox.Show(rm.getString("strAutomaticActivation"), rm.getString("CActivationForm"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    activate(a_strApplicationName, l_cdKey, a_nHardwareKey, a_nProductVersion, true);
                }
                else
                {
                    activate(a_strApplicationName, l_cdKey, a_nHardwareKey, a_nProductVersion, false);
                }

                l_activationCode = getActivation(l_cdKey.serialNr, a_nHardwareKey, a_strApplicationName);
                if (l_activationCode != null)
                {
                    clearModuleList(ref a_bModules);
                    modifyModuleList(ref a_bModules, l_activationCode);

                    l_nCDKeyNr = 1;
                    while (true)
                    {
                        l_cdKey = readCDKey(a_strApplicationName, a_nProductNr, l_nCDKeyNr);
                        if (l_cdKey == null)
                        {
                            break;
                        }
                        l_activationCode = getActivation(l_cdKey.serialNr, null, a_strApplicationName); // The 4.0 Activation code does not matter any more
                        modifyModuleList(ref a_bModules, l_activationCode);
                        l_nCDKeyNr++;
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Sets every flag to false; the array reference itself is not replaced.
        /// </summary>
        [ComVisible(false)]
        private void clearModuleList(ref bool[] a_bModules)
        {
            for (int i = 0; i < a_bModules.Length; i++)
            {
                a_bModules[i] = false;
            }
        }

        /// <summary>
        /// Merges an activation's module list into the flags with OR, so modules are only ever
        /// added. A null code changes nothing. Entries beyond the array length are dropped: with
        /// three flags and a four-entry list, only indices 0 to 2 are merged. A shorter list leaves
        /// the remaining flags as they are.
        /// </summary>
        [ComVisible(false)]
        private void modifyModuleList(ref bool[] a_bModules, CActivationCode a_ActivationCode)
        {
            if (a_ActivationCode == null)
                return;

            for (int i = 0; i < a_ActivationCode.moduleList.Length; i++)
            {
                if (a_bModules.Length <= i)
                    return;
                a_bModules[i] |= a_ActivationCode.moduleList[i];
            }
        }

        /// <summary>
        /// Builds a request from the key, hardware key and product version. In manual mode, the
        /// activation form shows the request and, on OK, returns the code that is then saved. In
        /// automatic mode, any exception from the online path is caught and reported, so nothing is
        /// saved. No result is returned; callers check for a saved .act file instead.
        /// </summary>
        [ComVisible(false)]
        private void activate(string a_strApplicationName, CCDKey a_CDKey, byte[] a_nHardwareKey, int a_nProductVersion, bool a_bAutomatic)
        {
            CRequestCode l_requestCode;

            l_requestCode = new CRequestCode();
            l_requestCode.CDKey = a_CDKey;
            l_requestCode.hardwareKey = a_nHardwareKey;
            l_requestCode.productVersion = a_nProductVersion;

            if (!a_bAutomatic)
            {
                CActivationForm l_form = new CActivationForm(a_strApplicationName, l_requestCode);
                if (l_form.ShowDialog() == DialogResult.OK)
                {
                    saveActivationCode(l_form.activationCode, a_strApplicationName);
                    MessageBox.Show(rm.getString("strThankYouActivation"), rm.getString("strThankYou"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                try
                {
                    automaticActivateInternal(a_strApplicationName,a_CDKey, l_requestCode);
                    MessageBox.Show(rm.getString("strThankYouActivation"), rm.getString("strThankYou"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception)
                {
                    MessageBox.Show(rm.getString("strAutomaticActivationError"), rm.getString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Posts the request code as a form field and takes the activation code from the HTML
        /// reply. Any failure, including a reply without a code, is rethrown to the caller.
        /// </summary>
        private void automaticActivateInternal(string a_strApplicationName, CCDKey a_CDKey, CRequestCode a_requestCode )
        {
            StreamWriter l_writer = null;
            StreamReader l_reader = null;

            try
            {
                // The target URL is the resource string "m_ctrlLinkLabel" in the "deu" language,
                // whatever language is set. Serial numbers up to 2000 use a fixed address instead.
                HttpWebRequest l_request = (HttpWebRequest)HttpWebRequest.Create(rm.getString("m_ctrlLinkLabel","deu"));
                if (a_CDKey.serialNr <= 2000)
                {
                    l_request = (HttpWebRequest)HttpWebRequest.Create("http://203.0.113.10/activate_deu.html");
                }
                l_request.ContentType = "application/x-www-form-urlencoded";
                l_request.Method = "POST";
                l_request.Timeout = 10 * 1000; // Timeout after 10 Seconds

                // The body is written as ASCII, and the writer is closed before GetResponse so the
                // request body is complete when the response is requested.
                l_writer = new StreamWriter(l_request.GetRequestStream(), Encoding.ASCII,4096);
                l_writer.Write("RequestCode=" + a_requestCode.ToString());
                l_writer.Close();
                l_writer = null;      

                HttpWebResponse l_response = (HttpWebResponse)l_request.GetResponse();
                l_reader = new StreamReader(l_response.GetResponseStream(), Encoding.ASCII, false, 4096);

                string l_strActivationCode = "";
                // Search for the Activation Code in the seventh line after the ActivationCode
                int l_nIndex = -1;
                while(true)
                {
                    string l_strLine = l_reader.ReadLine();
                    if (l_strLine == null)
                        break;
                    l_strLine = l_strLine.Trim().ToLower();
                    l_nIndex--;
                    if (l_nIndex == 0)
                        l_strActivationCode = l_strLine;
                    if (l_strLine == "<br> wurde folgender aktivierungscode erzeugt:<br>")
                        l_nIndex = 7;
                }

                l_reader.Close();
                l_reader = null;      

                // An empty result means the marker was missing or the reply ended before its
                // seventh following line; the exception makes activate show its error message.
                if (l_strActivationCode != "")
                {
                    CActivationCode l_activationCode = new CActivationCode();
                    l_activationCode.parse(l_strActivationCode);
                    saveActivationCode(l_activationCode, a_strApplicationName);
                } 
                else
                {
                    // No activation code was found in the response
                    throw new Exception();
                }

            }
            catch (Exception)
            {
                // Closes whichever stream is still open before rethrowing, so the caller receives
                // the original exception.
                if (l_writer != null)
                {
                    l_writer.Close();
                }
                if (l_reader != null)
                {
                    l_reader.Close();
                }
                throw;
            }
        }

        /// <summary>
        /// Reads a key file of four little-endian fields: Int32 serial, Int32 product, and the
        /// creation and last valid dates as OLE automation doubles, 24 bytes in total. Index 0 maps
        /// to "&lt;product&gt;.key" and any index above 0 to "&lt;product&gt;_&lt;n&gt;.key". A
        /// missing, unreadable or too-short file gives null.
        /// </summary>
        [ComVisible(false)]
        internal static CCDKey readCDKey(string a_strApplicationName, int a_nProductNr, int a_nKeyNr)
        {
            string l_strFileName;
            FileStream fs;
            BinaryReader br;
            CCDKey l_cdKey;

            l_strFileName = getBasePath() + "\\IXRIRIO AG\\" + a_strApplicationName + "\\" + a_nProductNr + ".key";
            if (a_nKeyNr > 0)
                l_strFileName = getBasePath() + "\\IXRIRIO AG\\" + a_strApplicationName + "\\" + a_nProductNr + "_" + a_nKeyNr.ToString() + ".key";

            if (!File.Exists(l_strFileName))
            {
                return null;
            }

            try
            {
                fs = new FileStream(l_strFileName, FileMode.Open, FileAccess.Read);
                br = new BinaryReader(fs);
                l_cdKey = new CCDKey();
                l_cdKey.serialNr = br.ReadInt32();
                l_cdKey.productNr = br.ReadInt32();
                l_cdKey.creationDate = DateTime.FromOADate(br.ReadDouble());
                l_cdKey.lastValidDate = DateTime.FromOADate(br.ReadDouble());
                br.Close();
                fs.Close();
                return l_cdKey;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the common application data folder. On Win9x platforms it instead builds the
        /// path from the Windows folder, "\All Users" and the last segment of the user's
        /// application data path.
        /// </summary>
        [ComVisible(false)]
        private static string getBasePath()
        {
            String l_strBasePath;

            l_strBasePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);

            // Der folgende Code ist nur für Nicht NT Systeme (Also Win9* oder WinME)
            if (Environment.OSVersion.Platform == PlatformID.Win32Windows)
            {
                // If we are on a Win 9x Environment then fake the All User information by
                // taking the System Folder and transfer it into the All Users Folder of the
                // NT type
                
                // Read System Folder (Normally \Windows\System)
                string l_strSystemPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.System);
                // A system folder of "C:\Windows\System\" loses its trailing backslash here and
                // its seven-character "\system" below, leaving "C:\Windows"; nine characters are
                // removed for "\system32".
                if (l_strSystemPath.EndsWith("\\"))
                    l_strSystemPath = l_strSystemPath.Substring(0, l_strSystemPath.Length - 1);

                // Remove \System
                if (l_strSystemPath.ToLower().EndsWith("\\system"))
                    l_strSystemPath = l_strSystemPath.Substring(0, l_strSystemPath.Length - 7);

                // Remove \System32
                if (l_strSystemPath.ToLower().EndsWith("\\system32"))
                    l_strSystemPath = l_strSystemPath.Substring(0, l_strSystemPath.Length - 9);

                // Get pfad to Application Data
                string l_strAppPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                // An application data path of "C:\Windows\Application Data" keeps only
                // "\Application Data", giving "C:\Windows\All Users\Application Data" as the base
                // path.
                if (l_strAppPath.EndsWith("\\"))
                    l_strAppPath = l_strAppPath.Substring(0, l_strAppPath.Length - 1);

                // Keep only the last folder of the Application Data path
                l_strAppPath = l_strAppPath.Substring(l_strAppPath.LastIndexOf("\\"));

                // Create new Base Path
                l_strBasePath = l_strSystemPath + "\\All Users" + l_strAppPath;
            }

            return l_strBasePath;           

        }
        
        /// <summary>
        /// Writes a key in the layout readCDKey expects. The file name uses the key's own product
        /// number, not one from the caller.
        /// </summary>
        [ComVisible(false)]
        internal static void saveCDKey(CCDKey a_CDKey, string a_strApplicationName, int a_nKeyNr)
        {
            string l_strFileName;
            FileStream fs;
            BinaryWriter bw;
            string l_strActFileName;

            try
            {
                l_strFileName = getBasePath() + "\\IXRIRIO AG\\" + a_strApplicationName + "\\" + a_CDKey.productNr + ".key";
                if (a_nKeyNr > 0)
                    l_strFileName = getBasePath() + "\\IXRIRIO AG\\" + a_strApplicationName + "\\" + a_CDKey.productNr + "_" + a_nKeyNr.ToString() + ".key";

                // The application folder is created here if missing; saveActivationCode does not
                // create it.
                System.IO.Directory.CreateDirectory(getBasePath() + "\\IXRIRIO AG\\" + a_strApplicationName + "\\");

                // OpenOrCreate does not truncate, so an existing file has its first 24 bytes
                // overwritten and any longer tail kept; readCDKey reads only those 24 bytes.
                fs = new FileStream(l_strFileName, FileMode.OpenOrCreate, FileAccess.Write);
                bw = new BinaryWriter(fs);
                bw.Write(a_CDKey.serialNr);
                bw.Write(a_CDKey.productNr);
                bw.Write(a_CDKey.creationDate.ToOADate());
                bw.Write(a_CDKey.lastValidDate.ToOADate());
                bw.Close();
                fs.Close();
            }
            catch (Exception)
            {
                // On failure the error is shown but not thrown, so callers find out only by
                // reading the key back.
                MessageBox.Show(rm.getString("strCantSaveCDKey"), rm.getString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Once the key is written, any activation for its serial is removed, so a re-saved key
            // must be activated again. Errors while deleting are ignored.
            l_strActFileName = getBasePath() + "\\IXRIRIO AG\\" + a_strApplicationName + "\\" +  a_CDKey.serialNr.ToString() + ".act";
            if (File.Exists(l_strActFileName))
            {
                try
                {
                    File.Delete(l_strActFileName);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Writes an activation as an Int32 serial, the raw hardware key bytes with no length
        /// prefix, an Int32 module count, and one byte per module flag. getActivation reads exactly
        /// five hardware bytes, so the layout only lines up for a five-byte key. Write errors,
        /// including a missing folder, are shown as a message and not thrown.
        /// </summary>
        [ComVisible(false)]
        private void saveActivationCode(CActivationCode a_ActivationCode, string a_strApplicationName)
        {
            try
            {
                string l_strFileName;
                FileStream fs;
                BinaryWriter bw;
                int i;

                l_strFileName = getBasePath() + "\\IXRIRIO AG\\" + a_strApplicationName + "\\" + a_ActivationCode.serialNr + ".act";

                fs = new FileStream(l_strFileName, FileMode.OpenOrCreate, FileAccess.Write);
                bw = new BinaryWriter(fs);
                bw.Write(a_ActivationCode.serialNr);
                bw.Write(a_ActivationCode.hardwareKey);
                bw.Write(a_ActivationCode.moduleList.Length);
                for (i = 0; i < a_ActivationCode.moduleList.Length; i++)
                {
                    bw.Write(a_ActivationCode.moduleList[i]);
                }
                bw.Close();
                fs.Close();
            }
            catch (Exception)
            {
                MessageBox.Show(rm.getString("strCantSaveActivationCode"), rm.getString("strError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Parses the text into a key, saves it as the primary key, and reads it back under the
        /// caller's product number. The two are compared with !=, and a mismatch throws
        /// IOException; save errors themselves only show a message box.
        /// </summary>
        public void createPrimaryCDKey(string a_strCDKey, string a_strApplicationName, int a_nProductNr)
        {
            CCDKey l_CDKey = new CCDKey();
            l_CDKey.parse(a_strCDKey);
            saveCDKey(l_CDKey, a_strApplicationName, 0);

            // Test the read
            CCDKey l_cdKey = readCDKey(a_strApplicationName, a_nProductNr, 0);
            if (l_CDKey != l_cdKey)
            {
                throw new System.IO.IOException();
            }
        }

        /// <summary>
        /// Online activation without prompts from this method: a missing primary key throws
        /// IOException, and network or parsing failures from automaticActivateInternal reach the
        /// caller unchanged. The language is not set here.
        /// </summary>
        public void automaticActivate(string a_strApplicationName, int a_nProductNr, byte[] a_nHardwareKey, int a_nVersion)
        {
            CCDKey l_cdKey = readCDKey(a_strApplicationName, a_nProductNr, 0);
            if (l_cdKey == null)
            {
                throw new System.IO.IOException();
            }

            CRequestCode l_requestCode = new CRequestCode();
            l_requestCode.CDKey = l_cdKey;
            l_requestCode.hardwareKey = a_nHardwareKey;
            l_requestCode.productVersion = a_nVersion;
            automaticActivateInternal(a_strApplicationName,l_cdKey,l_requestCode);
        }

        /// <summary>
        /// Loads "&lt;serial&gt;.act" and returns null if it is missing, unreadable or holds
        /// another serial. With a hardware key given, it counts the differing bytes among the first
        /// five and tolerates one. If two or more differ, it warns, with "XXX" replaced by the
        /// application name, deletes the file and returns null. A null hardware key skips this
        /// comparison. A key with fewer than five bytes throws inside the try, which also gives
        /// null.
        /// </summary>
        [ComVisible(false)]
        private CActivationCode getActivation(int a_nSerialNr, byte[] a_nHardwareKey, string a_strApplicationName)
        {
            string l_strFileName;
            FileStream fs;
            BinaryReader br;
            CActivationCode l_activationCode;
            int l_nModuleCount;
            int k;

            l_strFileName = getBasePath() + "\\IXRIRIO AG\\" + a_strApplicationName + "\\" + a_nSerialNr.ToString() + ".act";
          
            if (!File.Exists(l_strFileName))
            {
                return null;
            }

            try
            {
                fs = new FileStream(l_strFileName, FileMode.Open, FileAccess.Read);
                br = new BinaryReader(fs);
                l_activationCode = new CActivationCode();
                l_activationCode.serialNr = br.ReadInt32();
                l_activationCode.hardwareKey = br.ReadBytes(5);
                l_activationCode.moduleList = new bool[br.ReadInt32()];
                for (int i = 0; i < l_activationCode.moduleList.Length; i++)
                {
                    l_activationCode.moduleList[i] = br.ReadBoolean();
                }
                br.Close();
                fs.Close();

                if (l_activationCode.serialNr != a_nSerialNr)
                {
                    return null;
                }

                l_nModuleCount = 0;

                if (a_nHardwareKey != null)
                {
                    for (k = 0; k < 5; k++)
                    {
                        if (l_activationCode.hardwareKey[k] != a_nHardwareKey[k])
                        {
                            l_nModuleCount++;
                        }
                    }
                    if (l_nModuleCount > 1)
                    {
                        MessageBox.Show(rm.getString("strChangedHardware").Replace("XXX", a_strApplicationName), rm.getString("strMustActivateCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        File.Delete(l_strFileName);
                        return null;
                    }
                }
                return l_activationCode;
            }
            catch
            {
                return null;
            }
        }
    }
}
