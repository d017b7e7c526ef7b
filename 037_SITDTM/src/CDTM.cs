using System;

using IXRIRIO;
using IXRIRIO.SIT;

namespace SIT_DTM
{
    public class CDTM : CModuleEx
    {
        public override void addInstallStepsAfterInstall()
        {
            base.addInstallStepsAfterInstall();

            Microsoft.Win32.RegistryKey l_registryKey_null = null;
            try
            {
                l_registryKey_null =
                openOrCreateKeyPath(
                    Microsoft.Win32.Registry.LocalMachine,
                    @"SOFTWARE\FDT\DTMCatalogUpdates");

                l_registryKey_null.SetValue(
                    "ModificationComment",
                    ("Install:" + m_strName));
                l_registryKey_null.SetValue(
                    "ModificationFlag",
                    Guid.NewGuid().ToString("B"));
            }
            finally
            {
                if (l_registryKey_null != null)
                {
                    l_registryKey_null.Close();
                    l_registryKey_null = null;
                }
            }
        }

        public override void addUninstallStepsAfterUninstall()
        {
            base.addUninstallStepsAfterUninstall();

            Microsoft.Win32.RegistryKey l_registryKey_null = null;
            try
            {
                l_registryKey_null =
                openOrCreateKeyPath(
                    Microsoft.Win32.Registry.LocalMachine,
                    @"SOFTWARE\FDT\DTMCatalogUpdates");

                l_registryKey_null.SetValue(
                    "ModificationComment",
                    ("Uninstall:" + m_strName));
                l_registryKey_null.SetValue(
                    "ModificationFlag",
                    Guid.NewGuid().ToString("B"));
            }
            finally
            {
                if (l_registryKey_null != null)
                {
                    l_registryKey_null.Close();
                    l_registryKey_null = null;
                }
            }
        }

        /// Private methods

        /// <functional>
        ///   <property name="Function">
        ///     <ul>
        ///       <li>Returns a registry key for the requested subkey path.</li>
        ///       <li>If intermediate keys are missing then respective keys are added.</li>
        ///     </ul>
        ///   </property>
        ///   <property name="Preconditions">
        ///     <ul>
        ///       <li>a_key != null</li>
        ///       <li>The Keypath to create has to be relative to a_key</li>
        ///       <li>The keypath seperator has to be '\'</li>
        ///     </ul>
        ///   </property>
        ///   <property name="PostConditions">
        ///     <ul>
        ///       <li>for each in a_strSubkeyPath if not exists;created(intermediatekey)</li>
        ///     </ul>
        ///   </property>  
        /// </functional>
        private Microsoft.Win32.RegistryKey openOrCreateKeyPath(
            Microsoft.Win32.RegistryKey a_key,
            string a_strSubkeyPath)
        {
            string[] l_strArray_keys = a_strSubkeyPath.Split('\\'); // split the keypath into it's atomic keys

            foreach (string l_strKey in l_strArray_keys)
            {
                string l_strParent = a_key.Name; // for tracing purposes
                a_key = openOrCreateKey(a_key, l_strKey);
            }

            return a_key;
        }

        /// <functional>
        ///   <property name="Function">
        ///     <ul>
        ///       <li>Returns a registry key the requested subkey.</li>
        ///       <li>If the subkey is missing then the key is added.</li>
        ///     </ul>
        ///   </property>
        ///   <property name="Preconditions">
        ///     <ul>
        ///       <li>a_key != null</li>
        ///       <li>The Keypath to create has to be relative to a_key</li>
        ///       <li>The keypath seperator has to be '\'</li>
        ///     </ul>
        ///   </property>
        ///   <property name="PostConditions">
        ///     <ul>
        ///       <li>if not exists;created(intermediatekey)</li>
        ///     </ul>
        ///   </property>  
        /// </functional>
        private Microsoft.Win32.RegistryKey openOrCreateKey(
            Microsoft.Win32.RegistryKey a_key,
            string a_strSubkey)
        {
            Microsoft.Win32.RegistryKey l_registryKey_null = null;

            if (a_strSubkey.IndexOf("\\") >= 0)
            {
                throw new ArgumentException("Keypathes not allowed.");
            }

            try
            {
            l_registryKey_null = a_key.OpenSubKey(a_strSubkey, true);

            if (l_registryKey_null == null)
            {
                l_registryKey_null = a_key.CreateSubKey(a_strSubkey);
            }
            }
            finally
            {
            a_key.Close(); // close the open key
            }
            return l_registryKey_null;
        }
    }
}
