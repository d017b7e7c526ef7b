using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.IO;
using IXRIRIO.TurboDataSet;
using System.Reflection;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.Win32;

namespace IXRIRIO.BaseResourceManager
{
    /// <summary>
    /// BaseLanguageResourceManager funktioniert im Prinzip wie CultureResourceManager, liest aber
    /// aus einer XML-Datei einfachere Handhabung der Sprachbits.
    /// Tabellenstrucktur:
    /// ID:   Eindeutiger Schlüssel
    /// Rest: 3-Buchstabige Sprachkürzel
    /// </summary>
    [DebuggerDisplay("Quelle = {sourceDebug}; Ak.Sprache = {currentLanguage}; Sprachen = {availableLangDebug}")]
    public class CBaseLanguageResourceManager
    {
        /// <summary>
        /// Die Tabelle mit den Übersetzungen
        /// </summary>
        protected CTurboDataTable m_mainTable = null;
        /// <summary>
        /// Aus welcher Datei kommt das Resourcemanagerteil? Nicht gesetzt, wenn CTurboDataTable benutzt wird.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string sourceDebug
        {
            get { if (m_strFilename != "") return "Datei:" + m_strFilename; return "CTurboDataTable"; }
        }
        /// <summary>
        /// Eine Liste aller gefundenen Sprachen
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string availableLangDebug
        {
            get
            {
                CultureInfo[] l_ar = getAvailableLanguages();
                string strTxt = "";
                foreach (CultureInfo ci in l_ar)
                {
                    if (strTxt != "") strTxt += ",";
                    strTxt += ci.DisplayName + "(" + ci.ThreeLetterISOLanguageName + ")";
                }
                return strTxt;

            }
        }



        /// <summary>
        /// Der Name der aktuellen Sprache
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string m_strLanguage = "eng";
        protected string language
        {
            get { return m_strLanguage; }
            set
            {
                if (value != m_strLanguage)
                {
                    m_strLanguage = value;
                    //Event auslösen/Sprachänderung
                    if (languageChangedEvent != null) languageChangedEvent(this, EventArgs.Empty);
                }
            }
        }


        /// <summary>
        /// Aktuelle Sprache liefern
        /// </summary>
        /// 2008-09-04
        public string getLanguage()
        {
          return language;
        }


        /// <summary>
        /// Liste von Pfaden, die ins Source-Verzeichnis ergänzt werden sollen.
        /// </summary>
        static List<string> m_strAddLookPathes = new List<string>();
        /// <summary>
        /// Statischen Konstruktor aufrufen
        /// </summary>
        static CBaseLanguageResourceManager()
        {
            try
            {
                RegistryKey reg = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\IXRIRIO AG");
                if (reg != null)
                {
                    object zwObj = reg.GetValue("LanguagePathes");
                    if (zwObj != null)
                    {
                        string strPathes = zwObj.ToString();
                        foreach (string strPath in strPathes.Split(';'))
                        {
                            m_strAddLookPathes.Add(strPath);
                        }
                    }
                    reg.Close();
                }
            }
            catch (System.Security.SecurityException)  //Wenn wir keine Rechte haben, dieses einzulesen, nehmen wir einfach die lokalen Einstellungen
            {
            }
        }
        /// <summary>
        /// Statisch fügen wir einen Pfad als Suchpfad hinzu
        /// </summary>
        /// 2008-08-22
        public static void addLanguagePath(string a_strPath)
        {
            m_strAddLookPathes.Add(a_strPath);
        }




        /// <summary>
        /// Dateiname aus der geladen wurde.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string m_strFilename = "";
        /// <summary>
        /// Die Klasse erhält die Tabelle mit den Texten von außen
        /// </summary>
        public CBaseLanguageResourceManager(CTurboDataTable a_LanguageTable)
        {
            m_mainTable = a_LanguageTable;

            //Plausibiltätsprüfung
            if (m_mainTable == null) throw new System.Exception();
            if (!m_mainTable.containsColumn("ID")) throw new System.Exception();
            if (m_mainTable.getColumnCount() < 2) throw new System.Exception();

            //Derzeitige Sprache an die aktuelle Systemkultur anpassen
            language = System.Globalization.CultureInfo.CurrentUICulture.ThreeLetterISOLanguageName;
            if (!m_mainTable.containsColumn(language))
            {
                //Um sicherzugehen, dass wir nie ohne Sprache bleiben, nehmen wir das erste weitere Sprachfeld
                language = "eng";
                if (!m_mainTable.containsColumn(language))
                {
                    language = m_mainTable.getColumnName(1);
                }
            }

        }

        public CBaseLanguageResourceManager()
        {
        }


        /// <summary>
        /// Lädt die XML-Datei mit der Tabelle für die umgebende Klasse in einer neuen Tabelle automatisch und macht die CultureInfo passend.
        /// Dabei wird zuerst im angegebenen Pfad, und dann im jeweils um Languages ergänzten Ordern nach Werten gesucht.
        /// Wird auch nichts im Executablenamen gefunden, wird vom Modulnamen der Suchpfad an den letzten 3 Backslashes verkürzt.
        /// </summary>
        public void loadFromXMLFile(string a_strXMLFile)
        {
            string l_strPath = "";
            string l_strFilename = a_strXMLFile;
            if (l_strFilename.Contains(Path.DirectorySeparatorChar.ToString()))
            {
                l_strPath = Path.GetDirectoryName(a_strXMLFile);
                l_strFilename = Path.GetFileName(a_strXMLFile);
            }
            List<string> l_strPathes = new List<string>();
            l_strPathes.Add(a_strXMLFile);
            //Prüfe nun alle hinzugezählten Pathes
            foreach (string l_strPath2 in m_strAddLookPathes)
            {
                l_strPathes.Add(Path.Combine(l_strPath2, a_strXMLFile));
            }
            if (l_strPath == "")  //Wenn kein Pfad mitgegeben wird, holen wir uns einfach das aktuelle Modulverzeichnis
            {
                StackTrace l_st = new StackTrace(1, false); //Überspringt den eigenen Frame, beginnt beim Aufrufer
                for (int i = 0; i < Math.Min(3, l_st.FrameCount); i++)
                {
                    Assembly l_as;
                    if ( l_st.GetFrame(i).GetMethod().DeclaringType != null)
                    {
                        l_as = l_st.GetFrame(i).GetMethod().DeclaringType.Assembly;
                    }
                    else
                    {
                        continue;
                    }
                    l_strPath = Path.GetDirectoryName(new Uri(l_as.CodeBase).LocalPath);
                    addPath(l_strPathes, l_strPath, l_strFilename);
                }
                //Am Ende nehmen wir einfach das Programmverzeichnis
                string l_strProgramm = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;
                addPath(l_strPathes, l_strProgramm.Substring(0, l_strProgramm.LastIndexOfAny(new char[] { '\\', '/' })), l_strFilename);
            }
            bool l_bLoaded = false;
            foreach (string l_strFilePath in l_strPathes)
            {
                if (File.Exists(l_strFilePath))
                {
                    try
                    {
                        CTurboDataSet lds = new CTurboDataSet();
                        lds.readXml(l_strFilePath, false);
                        m_mainTable = lds.getTable("Strings");
                        //Plausibiltätsprüfung
                        if (m_mainTable == null) throw new System.Exception();
                        if (!m_mainTable.containsColumn("ID")) throw new System.Exception();
                        if (m_mainTable.getColumnCount() < 2) throw new System.Exception();

                        //Derzeitige Sprache an die aktuelle Systemkultur anpassen
                        language = System.Globalization.CultureInfo.CurrentUICulture.ThreeLetterISOLanguageName;
                        if (!m_mainTable.containsColumn(language))
                        {
                            //Um sicherzugehen, dass wir nie ohne Sprache bleiben, nehmen wir das erste weitere Sprachfeld
                            language = "eng";
                            if (!m_mainTable.containsColumn(language))
                            {
                                language = m_mainTable.getColumnName(1);
                            }
                        }
                        l_bLoaded = true;
                        m_strFilename = a_strXMLFile;
                        break;
                    }
                    catch (Exception )
                    {
                        continue;
                    }
                }
            }
            if (!l_bLoaded)
            {
                string l_strError = "Die Datei :" + l_strFilename + " konnte nicht gefunden werden. Untersucht wurden:";
                foreach (string l_strFilePath in l_strPathes)
                {
                    l_strError += "\r\n" + l_strFilePath;
                }
                throw new System.IO.FileNotFoundException(l_strError);
            }
        }
        public CBaseLanguageResourceManager(string a_strXMLFile)
        {
            loadFromXMLFile(a_strXMLFile);
        }


        /// <summary>
        /// Ursprung auf den mit path zeigen wird
        /// </summary>
        /// 2008-08-22
        private void addPath(List<string> a_Paths, string a_strPath, string a_strFilename)
        {
            a_Paths.Add(a_strPath + "\\" + a_strFilename);
            a_Paths.Add(a_strPath + "\\Languages\\" + a_strFilename);

            for (int i=0; i<5; i++)
            {
                int l_iBackslashIndex = a_strPath.LastIndexOf("\\");
                if (l_iBackslashIndex < 0) return;
                a_strPath = a_strPath.Substring(0, l_iBackslashIndex);
                a_Paths.Add(a_strPath + "\\" + a_strFilename);
                a_Paths.Add(a_strPath + "\\Languages\\" + a_strFilename);
            }
        }

        /// <summary>
        /// Liefert den Text für einen ID-Wert als string aus der .xml aus.
        /// </summary>
        /// <param name="a_strDesc">Der Suchwert</param>
        /// <returns></returns>
        public string getString(string a_strDesc)
        {
            return getString(a_strDesc, false);
        }


        protected string getString(string a_strDesc, bool a_bReturnNull)
        {
            if (m_mainTable == null) return "<ID:" + a_strDesc + ">";
            string[] values = m_mainTable.findRow("ID", a_strDesc);
            if (values == null)
            {
                if (a_bReturnNull) return null;
                return "<ID:" + a_strDesc + ">";
            }
            if (!m_mainTable.containsColumn(language))
            {
                if (a_bReturnNull) return null;
                return "<NOT FOUND Language:" + language + ">";
            }
            int index = m_mainTable.indexOfColumn(language);
            if (index >= values.Length)
            {
                if (a_bReturnNull) return null;
                return "";
            }
            string ret = values[index];
            if (ret == "$$") return getString(a_strDesc, "eng");
            return ret;
        }

         /// <summary>
        /// Liefert den Text für einen ID-Wert aus der .xml als string in der angegebenen Sprache.
        /// </summary>
        /// <param name="a_strDesc">Der Suchwert</param>
        /// <param name="a_strLanguage">Die Sprache</param>
        /// <returns></returns>
        public string getString(string a_strDesc, string a_strLanguage)
        {
            if (m_mainTable == null) return "<ID:" + a_strDesc + ">";
            string[] values = m_mainTable.findRow("ID", a_strDesc);
            if (values == null)
            {
                return "<ID:" + a_strDesc + ">";
            }
            if (!m_mainTable.containsColumn(a_strLanguage))
            {
                return "<NOT FOUND Language:" + a_strLanguage + ">";
            }
            int index = m_mainTable.indexOfColumn(a_strLanguage);
            if (index >= values.Length)
            {
                return "<NOT FOUND ID:" + a_strDesc + "> in Language:" + a_strLanguage + ">";
            }
            string ret = values[index];
            if (ret == "$$" && a_strLanguage != "eng") return getString(a_strDesc, "eng");
            return ret;
        }


        /// <summary>
        /// Setzt die aktuelle Sprache
        /// </summary>
        /// <param name="a_strLanguage"></param>
        /// <returns>true, falls Ausgangssprache geröffnet werden konnte, falls die gewünschte Sprache nicht vorhanden ist, wird false geliefert</returns>
        public bool setLanguage(string a_strLanguage)
        {
            //Falls die Tabelle verbraucht wurde...
            if (m_mainTable == null)
            {
                language = a_strLanguage;
                return true;
            }
            if (m_mainTable.containsColumn(a_strLanguage))
            {
                language = a_strLanguage;
                return true;
            }
            //Falls die übergebene Sprache nicht gefunden wurde, wird die Englische (und falls die auch nicht geht, erstmal die Erste) gewählt
            language = "eng";
            if (!m_mainTable.containsColumn(language))
            {
                language = m_mainTable.getColumnName(1);
            }
            return false;
        }

        /// <summary>
        /// Sprachen in der der Text übergeben werden soll.
        /// </summary>
        /// <param name="a_strPreferedLanguage">Diese Sprache wird dabei bevorzugt</param>
        public void setLanguages(string[] a_strLanguages, string a_strPreferedLanguage)
        {
            //Falls die Tabelle verbraucht wurde...
            if (m_mainTable == null)
            {
                language = a_strPreferedLanguage;
                return;
            }
            if (a_strPreferedLanguage != "" && setLanguage(a_strPreferedLanguage)) return;
            foreach (string a_strLanguage in a_strLanguages)
            {
                if (setLanguage(a_strLanguage)) return;
            }
            setLanguage("eng");
        }

        /// <summary>
        /// Liefert die aktuelle Sprache
        /// </summary>
        public string currentLanguage
        {
            get
            {
                return getLanguage();
            }
        }


        /// <summary>
        /// Event, das bei einer Sprachumstellung gefeuert wird.
        /// </summary>
        public event EventHandler languageChangedEvent;

        /// <summary>
        /// Liefert die CultureInfo[] der für diesen Provider verfügbaren Sprachen.
        /// </summary>
        /// <returns></returns>
        public CultureInfo[] getAvailableLanguages()
        {
            System.Collections.ArrayList al = new System.Collections.ArrayList();
            if (m_mainTable == null) return new CultureInfo[0];
            for (int i = 0; i < m_mainTable.getColumnCount(); i++)
            {
                string strName = m_mainTable.getColumnName(i);
                if (strName.Length == 3)     //Die meisten Sprachen haben bisher 3-Letter iso-Codes. Das ist zwar zuwenig, ist aber für den Anfang erstmal ok.
                    al.Add(CISOSupport.getFromISO(strName));
            }
            return (CultureInfo[])al.ToArray(typeof(CultureInfo));
        }

        /// <summary>
        /// Über die Descriptions der Objektmemberfelder wird das Objekt übersetzt.
        /// </summary>
        public void translateObject(object a_TranslateObject)
        {
            if (m_mainTable == null) return;
            //Erstelle eine Liste aller Descriptions
            Dictionary<string, List<string>> fields = new Dictionary<string, List<string>>(m_mainTable.rowCount);
            for (int iRows = 0; iRows < m_mainTable.rowCount; iRows++)
            {
                string strName = m_mainTable.getItem("ID", iRows);
                string strRest = strName;
                if (strRest.Contains("."))
                {
                    int n = strRest.IndexOf('.');
                    strRest = strRest.Substring(0, n);
                    strName = strName.Substring(n + 1);
                }
                else
                {
                    strName = null;
                }
                if (fields.ContainsKey(strRest))
                {
                    fields[strRest].Add(strName);
                }
                else
                {
                    fields.Add(strRest, new List<string>(new string[] { strName }));
                }
            }

            //Erst bei den Enumerations mit BaseObject als Grundobjekt reinwursteln
            if (fields.ContainsKey(a_TranslateObject.GetType().Name))
            {
                foreach (string strName in fields[a_TranslateObject.GetType().Name])
                {
                    translateField(a_TranslateObject.GetType().Name, strName, a_TranslateObject);
                }
            }
            //Nun alle einzelnen Membervariablen durchgehen
            FieldInfo[] fieldInfos = a_TranslateObject.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            foreach (FieldInfo fi in fieldInfos)
            {
                if (fields.ContainsKey(fi.Name))
                {
                    foreach (string strName in fields[fi.Name])
                    {
                        translateField(fi.Name, strName, fi.GetValue(a_TranslateObject));
                    }
                }
            }
        }


        /// <summary>
        /// Make recursive property search and und übersetzung
        /// </summary>
        private void translateField(string a_strFieldName, string a_strPropertyPath, object a_object)
        {
            if (a_strPropertyPath == null || a_object == null) return;
            //Splitte
            Type type = a_object.GetType();

            string[] splittedProps = a_strPropertyPath.Split('.');

            MemberInfo info = null;
            Type parent = type;
            object parentObject = a_object;
            object[] index = null;

            foreach (string strPropName in splittedProps)
            {
                string propertyName = strPropName;
                if (info != null) //Sobald der erste Lauf angefangen ist, tragen wir die neuen Objekte nach
                {
                    //get new current object
                    if (info is FieldInfo)
                    {
                        if (index != null) return; //Für Fields gibt es keine Indices
                        parentObject = ((FieldInfo)info).GetValue(parentObject);
                    }
                    else
                    {
                        parentObject = ((PropertyInfo)info).GetValue(parentObject, index);
                    }
                    if (parentObject == null) return;
                    parent = parentObject.GetType();
                }
                //Check if we can find parameter information
                if (strPropName.Contains("["))
                {
                    //all between [ and ] are indices
                    string[] splitIndex =
                        strPropName.Substring(strPropName.IndexOf('[') + 1).Replace("]", "").Split(new char[] { '[' });
                    propertyName = strPropName.Substring(0, strPropName.IndexOf('['));
                    int iResult;
                    index = new object[splitIndex.Length];
                    for (int i = 0; i < index.Length; i++)
                    {
                        if (Int32.TryParse(splitIndex[i], out iResult))
                            index[i] = iResult;
                        else
                            index[i] = splitIndex[i];
                    }
                }
                else
                {
                    index = null;
                }
                // get info
                info = parent.GetProperty(propertyName);
                if (info == null)
                    info = parent.GetField(propertyName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (info == null) break;   //Kaputter Zweig, das Translation-Object hat feldnamen, die nicht im Objektbaum existieren.
                int indexParamLen = 0;
                if (index != null)
                    indexParamLen = index.Length;
                if (info is PropertyInfo)
                {
                    PropertyInfo pi = info as PropertyInfo;

                    if (pi.GetIndexParameters().Length != indexParamLen)
                    {
                        //try to use indexer property
                        parent = pi.GetValue(parentObject, null).GetType();
                        parentObject = pi.GetValue(parentObject, null);
                        object[] attributes = parent.GetCustomAttributes(typeof(DefaultMemberAttribute), true);
                        //no indexer, so break					
                        if (attributes.Length <= 0) break;
                        //get the indexer's property name
                        string indexerName = ((DefaultMemberAttribute)attributes[0]).MemberName;
                        //get the indexed property
                        info = parent.GetProperty(indexerName);
                    }
                }
            }

            if (info == null) return;


            if (info is PropertyInfo)
            {
                PropertyInfo pi = info as PropertyInfo;
                if (pi.PropertyType == typeof(string) || pi.PropertyType == typeof(object))
                    pi.SetValue(parentObject, getString(a_strFieldName + "." + a_strPropertyPath), index);
                else if (TypeDescriptor.GetConverter(pi.PropertyType).CanConvertFrom(typeof(string)))
                {
                    object val = TypeDescriptor.GetConverter(pi.PropertyType).ConvertFrom(getString(a_strFieldName + "." + a_strPropertyPath));
                    pi.SetValue(parentObject, val, index);
                }
                else
                    pi.SetValue(parentObject, getString(a_strFieldName + "." + a_strPropertyPath), index);
            }
            else
            {
                FieldInfo fi = info as FieldInfo;
                if (index != null) return;
                fi.SetValue(parentObject, getString(a_strFieldName + "." + a_strPropertyPath));
            }
        }




        /// <summary>
        /// Liefert eine Liste mit Sprachbausteinen zu dem Element
        /// </summary>
        /// <param name="a_strDesc"></param>
        /// <returns></returns>
        public System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<string, string>> getEntryCollection(string a_strDesc)
        {
            if (m_mainTable == null) return null;
            string[] values = m_mainTable.findRow("ID", a_strDesc);
            if (values == null)
            {
                return null;
            }
            List<System.Collections.Generic.KeyValuePair<string, string>> ret = new System.Collections.Generic.List<KeyValuePair<string, string>>(values.Length - 1);
            string strEng = a_strDesc;
            if (m_mainTable.indexOfColumn("eng") >= 0) strEng = values[m_mainTable.indexOfColumn("eng")];
            for (int i = 0; i < values.Length; i++)
            {
                if (m_mainTable.getColumnName(i) == "ID") continue;
                if (values[i] == "$$")
                    ret.Add(new KeyValuePair<string, string>(m_mainTable.getColumnName(i), strEng));
                else
                    ret.Add(new KeyValuePair<string, string>(m_mainTable.getColumnName(i), values[i]));
            }
            return ret.AsReadOnly();
        }
    }
}
