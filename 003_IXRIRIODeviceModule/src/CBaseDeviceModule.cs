namespace IXRIRIO.DeviceModule
{
  using System;
  using System.Runtime.InteropServices;
  using System.Collections;
  using System.CodeDom.Compiler;
  using System.IO;
  using System.Windows.Forms;
  using System.Drawing;
  using System.Reflection;

  using IXRIRIO;
  using IXRIRIO.BaseInterfaces;
  using IXRIRIO.SdcCOMInterface;
  using IXRIRIO.DeviceModule;
  using IXRIRIO.BaseTools;
  using IXRIRIO.TroFileManager;
  using IXRIRIO.TurboDataSet;

  [Guid("3229C058-4B6E-43d0-A871-101B48B4785D")]
  [ClassInterface(ClassInterfaceType.AutoDual)]
  public class CBaseDeviceModule
  {
	// Header des Quellcodes der dynamisch kompiliert werden soll
	const string m_strSourceHeader =
      @"using System;
	  using System.Drawing;
	  using System.Windows.Forms;
	  using System.Collections;
	  using IXRIRIO.SdcCOMInterface;
	  using IXRIRIO.DeviceModule;
	  using IXRIRIO.BaseInterfaces;
	  
	  namespace IXRIRIO.DynamicCompiled
		{
		public class CDynamicCompiled
		{
		
	  ";

    // Ende des Quellcodes der dynamisch kompiliert werden soll
    const string m_strSourceEnd =
      @"}
	  }	
	  ";


    struct size
    {
      public int cx;
      public int cy;
    }

    private ISdcCOMInterface m_Sdc; // COM Interface auf die Kommunikation

    /// <summary>
    /// Liste mit allen geladenen Assemblies
    /// </summary>
    private Hashtable m_Assemblies = new Hashtable();

    /// <summary>
    /// Die aktuelle Sprache als 3 Buchstabige Abkürzung
    /// Jedes Assembly wird bei Änderung aufgefordert seine Anzeige umzustellen
    /// </summary>
    private string m_strLanguage = "eng";

    /// <summary>
    /// Der Titel der Anwendung, in die die SIFs eingebunden werden
    /// Ändert sich der Titel wird vor jeder Subfunktion ein CApplicationTitle übergeben
    /// </summary>
    private string m_strApplicationTitle = "IXRIRIO";

    /// <summary>
    /// Liste mit den Einträgen Handle/SIFWrapper
    /// </summary>
    private Hashtable m_SIFs = new Hashtable();

    [DllImport("GDI32.dll")]
    static extern bool SetWindowExtEx(IntPtr hdc, int nXExtent, int nYExtent, out size lpSize);
    [DllImport("GDI32.dll")]
    static extern bool SetViewportExtEx(IntPtr hdc, int nXExtent, int nYExtent, out size lpSize);

    /// <summary>
    /// sorgt dafür, dass überall die selektierte Sprache übergeben wird
    /// </summary>
    /// <param name="a_strLanguage"></param>
    public void setLanguage(string a_strLanguage)
    {
      m_strLanguage = a_strLanguage;
      foreach (DictionaryEntry de in m_SIFs)
      {
        CSIFWrapper w = (CSIFWrapper)de.Value;
        w.setLanguage(m_strLanguage);
      }
    }

    /// <summary>
    /// setzt den Titel der Anwendung
    /// </summary>
    /// <param name="a_strTitle"></param>
    public void setApplicationTitle(string a_strTitle)
    {
      m_strApplicationTitle = a_strTitle;
    }

    /// <summary>
    /// stellt die eingestellte Kommunikation bereit
    /// </summary>
    /// <param name="a_Sdc"></param>
    public void setCommunicationModule(ISdcCOMInterface a_Sdc)
    {
      m_Sdc = a_Sdc;
      if (m_Sdc != null)
      {
        // übergibt die Kommunikation an alle SIFs
        foreach (DictionaryEntry de in m_SIFs)
        {
          CSIFWrapper w = (CSIFWrapper)de.Value;
          w.setCommunication(m_Sdc);
        }
      }
    }

    /// <summary>
    /// holt das Bitmap i das HBitmap der Toolbar aus einem Modul
    /// </summary>
    /// <param name="a_strAssemblyName"></param>
    /// <param name="a_HBitmap"></param>
    public void getAssemblyToolbar(string a_strAssemblyName, out IntPtr a_HBitmap)
    {
      // holt das HBitmap der Toolbar

      // bestimmt das Assembly unter dem angegebenen Namen
      CAssemblyCache asscache = null;
      if (m_Assemblies.ContainsKey(a_strAssemblyName))
      {
        asscache = (CAssemblyCache)m_Assemblies[a_strAssemblyName];
      }
      else
      {
        asscache = new CAssemblyCache();
        try
        {
          asscache.assembly = Assembly.LoadFrom(Application.StartupPath + "\\" + a_strAssemblyName + ".dll");
        }
        catch (Exception)
        {
          throw new FileNotFoundException("Das Assembly " + a_strAssemblyName + " konnte nicht geladen werden.");
        }
        if (asscache.assembly == null)
        {
          throw new FileNotFoundException("Das Assembly " + a_strAssemblyName + " konnte nicht geladen werden.");
        }

        m_Assemblies.Add(a_strAssemblyName, asscache);
      }

      // holt den Stream für toolbar.bmp
      // und versucht ein Bitmap aus dem Stream zu machen
      string[] manRes = asscache.assembly.GetManifestResourceNames();
      a_HBitmap = IntPtr.Zero;
      foreach (string s in manRes)
      {
        if (s.ToLowerInvariant().IndexOf("toolbar.bmp") >= 0)
        {
          Stream str = asscache.assembly.GetManifestResourceStream(s);
          Bitmap b = (Bitmap)Bitmap.FromStream(str);
          b.MakeTransparent(b.GetPixel(0, 0));
          a_HBitmap = b.GetHbitmap();
          b.Dispose();
          str.Close();
          break;
        }
      }
    }

    /// <summary>
    /// ruft die angegebene Funktion in einer DLL auf
    /// </summary>
    /// <param name="a_strAssemblyName">der Name des Assemblyies, in dem die Methode enthalten ist</param>
    /// <param name="a_strMethodName">der Name der Methode</param>
    /// <param name="a_strValue">die Werte die die aufzurufende Funktion benötigt</param>
    /// <param name="a_nFlags">Statusflags für die einzelnen Werte, z.B. für welche Werte EasyComm gestartet werden soll</param>
    /// <param name="a_DCHandle">Handle auf den Device Context</param>
    /// <param name="a_nLeft">die von aussen übergebenen Koordinaten des Bereichs, in dem der Prozessdialog dargestellt wird</param>
    /// <param name="a_nTop"></param>
    /// <param name="a_nRight"></param>
    /// <param name="a_nBottom"></param>
    /// <param name="a_nFunctionType">der Funktionstyp (CreateSIF, ReadSIF, UpdateToSIF, Execute)</param>
    /// <returns>1, wenn die Funktion erfolgreich aufgerufen werden konnte, sonst 0</returns>
    public int dispatchFunction(string a_strAssemblyName, string a_strMethodName, [In, Out]string[] a_strValue, [In, Out]uint[] a_nFlags, IntPtr a_DCHandle, int a_nLeft, int a_nTop, int a_nRight, int a_nBottom, int a_nFunctionType)
    {
      if (a_strValue == null) a_strValue = new string[0];
      if (a_nFlags == null) a_nFlags = new uint[0];

      FunctionTypes functionType = (FunctionTypes)a_nFunctionType;
      if (a_nFunctionType <= 0 || a_nFunctionType > 4096) throw new ArgumentException("Ungültiger Wert für Type des Funktionsaufruf!");
      if (functionType.ToString().IndexOf(",") > 0) throw new ArgumentException("Ein Funktionsaufruf kann nur einen Typ haben!");

      if(a_strAssemblyName.Length == 0) throw new ArgumentException("Der Assemblyname darf nicht leer sein!");
      string sourceCode = "";

      // test if c# assembly
      if(a_strAssemblyName.StartsWith("@"))
      {
        sourceCode = a_strAssemblyName.Substring(1);

        a_strAssemblyName = a_strAssemblyName.Substring(1, a_strAssemblyName.IndexOf("\r\n") - 1);
        a_strAssemblyName = a_strAssemblyName.Replace(" ", "_");
        a_strAssemblyName = a_strAssemblyName.Replace("(", "");
        a_strAssemblyName = a_strAssemblyName.Replace(")", "");
        a_strAssemblyName = a_strAssemblyName.Replace(",", "_");
        a_strAssemblyName = a_strAssemblyName.Replace("[", "");
        a_strAssemblyName = a_strAssemblyName.Replace("]", "");
        a_strAssemblyName += ".dll";
        
      }

      if(a_strMethodName.Length == 0) throw new ArgumentException("Der Methodenname darf nicht leer sein!");

      if (a_strValue.Length != a_nFlags.Length)
        throw new ArgumentException("Es müssen genau so viele Werte wie Flags übergeben werden. Methode " + a_strMethodName + ", Assembly " + a_strAssemblyName);

      //  bestimmt das Assembly unter dem angegebenen Namen
      CAssemblyCache asscache = null;
      if (m_Assemblies.ContainsKey(a_strAssemblyName))
      {
          asscache = (CAssemblyCache)m_Assemblies[a_strAssemblyName];
      }
      else
      {
          asscache = new CAssemblyCache();

          // compile c# if its a c# function
        if(sourceCode.Length > 0)
        {
          // compile
          try
          {
            asscache.assembly = compileToAssemby(a_strAssemblyName, sourceCode);
          }
          catch(Exception ex)
          {
            MessageBox.Show(ex.Message, "Compilerfehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            throw new Exception("Compilerfehler.");
          }
        }
        else
        {
          try
          {
            asscache.assembly = Assembly.LoadFile(Path.Combine(Application.StartupPath, a_strAssemblyName));
          }
          catch (Exception)
          {
            throw new FileNotFoundException("Das Assembly " + a_strAssemblyName + " konnte nicht geladen werden.");
          }
         }

         if (asscache.assembly == null)
        {
            throw new FileNotFoundException("Das Assembly " + a_strAssemblyName + " konnte nicht geladen werden.");
        }

        m_Assemblies.Add(a_strAssemblyName, asscache);
      }

      MethodInfo methodInfo = null;
      // bestimmt die Methode unter dem angegebenen Namen
      if (asscache.methodInfos.ContainsKey(a_strMethodName))
      {
          methodInfo = (MethodInfo)asscache.methodInfos[a_strMethodName];
      }
      else
      {
          // die Methode muss eine statische Methode aus einer beliebigen Klasse des Assemblies sein
          Type[] types = asscache.assembly.GetTypes();
          foreach (Type type in types)
          {
            if (type.IsClass)
            {
              MethodInfo m = type.GetMethod(a_strMethodName);
              if (m != null)
              {
                // die Methode gefunden
                if (m.IsStatic && m.IsPublic)
                  methodInfo = m;
                else
                  throw new NotSupportedException("Sie können diese Methoden ich aufrufen. Die Methode " + a_strMethodName + " in " + a_strAssemblyName + " ist nicht als public static deklariert.");
                break;
              }
            }
          }
          


          // es wurde keine Methode gefunden
          if (methodInfo == null)
            throw new NotImplementedException("Die Methode " + a_strMethodName + " konnte in " + a_strAssemblyName + " nicht gefunden oder geladen werden.\r\n\r\nÜberprüfen Sie, ob der Methodenname korrekt ist und dass alle notwendigen DLLs und Assemblys vorhanden sind.");

          // Methodeninfo der Chache hinzufügen
          asscache.methodInfos.Add(a_strMethodName, methodInfo);
      }

      // Is return type bool
      if(methodInfo.ReturnType != typeof(bool))
          throw new NotSupportedException("Sie können diese Methoden ich aufrufen. Die Methode " + a_strMethodName + " in " + a_strAssemblyName + " hat nicht den Rückgabewert bool.");

      //  die Methode mus genau dem angegebenen Funktionstyp unterstützen
      object[] attributes = methodInfo.GetCustomAttributes(typeof(FunctionTypeAttribute), true);
      if (attributes.Length == 0)
        throw new Exception("Die Methode " + a_strMethodName + " im Assembly " + a_strAssemblyName + " muss ein FunctionType-Attribut haben.");
      if (attributes.Length > 1)
          throw new Exception("Die Methode " + a_strMethodName + " im Assembly " + a_strAssemblyName + " darf nur genau ein FunctionType-Attribut haben.");
      FunctionTypeAttribute typeAttribute = (FunctionTypeAttribute)attributes[0];
      if ((typeAttribute.functionTypes & functionType) != functionType)
        throw new Exception("Sie können diese Funktion hier(!) nicht aufrufen. Die Methode " + a_strMethodName + " im Assembly " + a_strAssemblyName + " darf nur als " + typeAttribute.functionTypes.ToString() + " aufgerufen werden und nicht als " + functionType.ToString() + " !");

      ParameterInfo[] parameterInfos = methodInfo.GetParameters();
      object[] parameters = new object[parameterInfos.Length];

      int posParameterDataList = -1;
      int posGraphics = -1;
      CEasyCommunicationAdapter caEasyCommunication = null;

      size so;
      so.cx = 0;
      so.cy = 0;
      size vo;
      vo.cx = 0;
      vo.cy = 0;

      Graphics dc = null;
      // Skaliert die Koordinaten oben links, unten rechts
      float skalierung_x = 1;
      float skalierung_y = 1;
      if (a_DCHandle.ToInt32() != 0)
      {
        // erzeugt ein Bitmap um die DPI zu bekommen
        Bitmap b = new Bitmap(1, 1);
        // das Bitmap hat die Auflösung des Bildschirms (libgdiplus gibt einem neuen Bitmap keine)
        using (Graphics g = Graphics.FromImage(b)) b.SetResolution(g.DpiX, g.DpiY);
        dc = Graphics.FromHdc(a_DCHandle);
        skalierung_x = dc.DpiX / b.HorizontalResolution;
        skalierung_y = dc.DpiY / b.VerticalResolution;
        dc.Dispose();
        b.Dispose();

        // skaliert die Koordinaten
        a_nTop = (int)((float)a_nTop * skalierung_y); 
        a_nLeft = (int)((float)a_nLeft * skalierung_x); 
        a_nBottom = (int)((float)a_nBottom * skalierung_y); 
        a_nRight = (int)((float)a_nRight * skalierung_x); 
      }

      try
      {
        // bereitet die Parameter für den Aufruf der Methode vor
        for (int i = 0; i < parameterInfos.Length; i++)
        {
          string parameterName = parameterInfos[i].ParameterType.Name;
          switch (parameterName)
          {
            case "CApplicationTitle":
              parameters[i] = new CApplicationTitle(m_strApplicationTitle);
              break;
            case "CLanguage":
              parameters[i] = new CLanguage(m_strLanguage);
              break;
            case "Rectangle":
              parameters[i] = new Rectangle(a_nLeft, a_nTop, a_nRight - a_nLeft, a_nBottom - a_nTop);
              break;
            case "Graphics":
              if (posGraphics != -1)
                throw new NotSupportedException("Die Methode " + a_strMethodName + " in " + a_strAssemblyName + " hat mehrere Parameter des Typs Graphics.");
              posGraphics = i;
              if (a_DCHandle.ToInt32() == 0)
              {
                attributes = parameterInfos[i].GetCustomAttributes(typeof(AllowNullAttribute), false);
                if (attributes.Length == 0)
                  throw new Exception("Der Parameter " + parameterInfos[i].Name + " vom Typ " + parameterInfos[i].ParameterType.Name + " der Methode " + a_strMethodName + " im Assembly " + a_strAssemblyName + " muss das AllowNull-Attribut haben.");
                if (attributes.Length > 1)
                  throw new Exception("Der Parameter " + parameterInfos[i].Name + " vom Typ " + parameterInfos[i].ParameterType.Name + " der Methode " + a_strMethodName + " im Assembly " + a_strAssemblyName + " darf nur ein AllowNull-Attribut haben.");
                AllowNullAttribute nullAttribute = (AllowNullAttribute)attributes[0];
                if (!nullAttribute.allowNull)
                  throw new ArgumentNullException("CommunicationModule", "Der Wert muss für die Methode " + a_strMethodName + " im Assembly " + a_strAssemblyName + " != null sein.");
                parameters[i] = null;
              }
              else
              {
                  if (skalierung_x != 1 || skalierung_y != 1)
                  {
                      // setzt temporär den Skalierungsfaktor auf 1
                      SetWindowExtEx(a_DCHandle, 1, 1, out vo);
                      SetViewportExtEx(a_DCHandle, 1, 1, out so);
                  }
                  dc = Graphics.FromHdc(a_DCHandle);
                  dc.PageUnit = GraphicsUnit.Pixel;
                  parameters[i] = dc;
              }
              break;
            case "CParameterDataList":
              if (posParameterDataList != -1)
                throw new NotSupportedException("Die Methode " + a_strMethodName + " in " + a_strAssemblyName + " hat mehrere Parameter des Typs CParameterDataList.");
              posParameterDataList = i;
              ListSizeAttribute lsAttribute = null;
              attributes = parameterInfos[i].GetCustomAttributes(typeof(ListSizeAttribute), false);
              if (attributes.Length == 0)
                throw new Exception("Der Parameter " + parameterInfos[i].Name + " vom Typ " + parameterInfos[i].ParameterType.Name + " der Methode " + a_strMethodName + " im Assembly " + a_strAssemblyName + " muss das ListSize-Attribut haben.");
              if (attributes.Length > 1)
                throw new Exception("Der Parameter " + parameterInfos[i].Name + " vom Typ " + parameterInfos[i].ParameterType.Name + " der Methode " + a_strMethodName + " im Assembly " + a_strAssemblyName + " darf nur ein ListSize-Attribut haben.");
              lsAttribute = (ListSizeAttribute)attributes[0];
              if (a_strValue.Length < lsAttribute.minSize || a_strValue.Length > lsAttribute.maxSize)
                throw new ArgumentOutOfRangeException("a_strValue", a_strValue.Length, "Der Wert muss für die Methode " + a_strMethodName + " im Assembly " + a_strAssemblyName + " zwischen " + lsAttribute.minSize + " und " + lsAttribute.maxSize + " liegen.");
              CParameterDataList pdl = new CParameterDataList();
              for (int p = 0; p < a_strValue.Length; p++)
              {
                CParameterData pd = new CParameterData(a_strValue[p], a_nFlags[p]);
                pdl.Add(pd);
              }
              parameters[i] = pdl;
              break;
            case "CEasyCommunicationAdapter":
              if (caEasyCommunication != null)
                throw new Exception("Der Parameter " + parameterInfos[i].Name + " vom Typ " + parameterInfos[i].ParameterType.Name + " der Methode " + a_strMethodName + " im Assembly " + a_strAssemblyName + " darf nur einmal vorkommen.");
              if (m_Sdc == null)
                throw new Exception("Der Parameter " + parameterInfos[i].Name + " vom Typ " + parameterInfos[i].ParameterType.Name + " der Methode " + a_strMethodName + " im Assembly " + a_strAssemblyName + " muss eine gültige Kommunikation haben(!=null).");
              caEasyCommunication = new CEasyCommunicationAdapter(m_Sdc, m_strLanguage);
              parameters[i] = caEasyCommunication;
              break;
            case "IfProtocolAdapter":
              if(m_Sdc == null)
              {
                attributes = parameterInfos[i].GetCustomAttributes(typeof(AllowNullAttribute), false);
                if(attributes.Length == 0)
                  throw new Exception("Der Parameter " + parameterInfos[i].Name + " vom Typ " + parameterInfos[i].ParameterType.Name + " der Methode " + a_strMethodName + " im Assembly " + a_strAssemblyName + " muss das AllowNull-Attribut haben.");
                if (attributes.Length > 1)
                  throw new Exception("Der Parameter " + parameterInfos[i].Name + " vom Typ " + parameterInfos[i].ParameterType.Name + " der Methode " + a_strMethodName + " im Assembly " + a_strAssemblyName + " darf nur ein AllowNull-Attribut haben.");
                AllowNullAttribute nullAttribute = (AllowNullAttribute)attributes[0];
                if (!nullAttribute.allowNull)
                  throw new ArgumentNullException("CommunicationModule", "Der Wert muss für die Methode " + a_strMethodName + " im Assembly " + a_strAssemblyName + " != null sein.");
                parameters[i] = null;
              }
              else
                parameters[i] = m_Sdc.getProtocolAdapter();
              break;
            case "ISdcCOMInterface":
              if(m_Sdc == null)
              {
                attributes = parameterInfos[i].GetCustomAttributes(typeof(AllowNullAttribute), false);
                if(attributes.Length == 0)
                  throw new Exception("Der Parameter " + parameterInfos[i].Name + " vom Typ " + parameterInfos[i].ParameterType.Name + " der Methode " + a_strMethodName + " im Assembly " + a_strAssemblyName + " muss das AllowNull-Attribut haben.");
                if (attributes.Length > 1)
                  throw new Exception("Der Parameter " + parameterInfos[i].Name + " vom Typ " + parameterInfos[i].ParameterType.Name + " der Methode " + a_strMethodName + " im Assembly " + a_strAssemblyName + " darf nur ein AllowNull-Attribut haben.");
                AllowNullAttribute nullAttribute = (AllowNullAttribute)attributes[0];
                if (!nullAttribute.allowNull)
                  throw new ArgumentNullException("CommunicationModule", "Der Wert muss für die Methode " + a_strMethodName + " im Assembly " + a_strAssemblyName+" != null sein.");
                parameters[i] = null;
              }
              else
                parameters[i] = m_Sdc;
              break;
            default:
              throw new NotSupportedException("Der Parameter " + parameterInfos[i].Name + " vom Typ " + parameterInfos[i].ParameterType.Name + " der Methode " + a_strMethodName + " im Assembly " + a_strAssemblyName + " wird nicht unterstützt.");
          }
        }
      }
      catch
      {
        if (dc != null)
        {
          dc.Dispose();
          if (vo.cx != 0)
            SetWindowExtEx(a_DCHandle, vo.cx, vo.cy, out vo);
          if (so.cx != 0)
            SetViewportExtEx(a_DCHandle, so.cx, so.cy, out so);
        }
        if (caEasyCommunication != null)
          caEasyCommunication.Dispose();
        throw;
      }


        // wenn kein Flag übergeben wurde, dann ist das flag auch nicht vorhanden
        if (a_nFlags.Length == 0)
          a_nFlags = null;

        // wenn kein Wert übergeben wurde dann ist der Wert auch nicht vorhanden
        if (a_strValue.Length == 0)
          a_strValue = null;

        // ruft die Methode auf
        bool bOk = false;
        try
        {
          bOk = (bool)methodInfo.Invoke(null, parameters);
        }
        catch (Exception e)
        {
          // sammelt die gesamten Informationen, um dem Anwender mitzugeben, welche Parameter an die Funktion übergeben wurden
          string strdebug = "";
          int i = 0;
          foreach (object obj in parameters)
          {
            strdebug += (obj == null ? "null" : obj.ToString()) + "\r\n";
            if (obj is CParameterDataList)
            {
              strdebug += "   ->";
              int k = 0;
              foreach (CParameterData pd in (CParameterDataList)obj)
              {
                k++;
                strdebug += pd.Value + " ; ";
                if (k > 20)
                {
                  strdebug += "...";
                  break;
                }
              }
              strdebug += "\r\n";
              i++;
            }
            i++;
            if (i > 20)
            {
              strdebug += "...\r\n";
              break;
            }
          }

          // wirft die Exception mit den gesammelten Informationen weiter
          Exception inner = e.InnerException != null ? e.InnerException : e;
          string strException = "Exception:" + inner.Message + "\r\n\r\nFile:" + a_strAssemblyName + "\r\n" + a_strMethodName + "(\r\n" + strdebug + ")";
          throw new Exception(strException, inner);
        }
        finally
        {
          // raeumt die Metadateien auf
          if (dc != null)
          {
              dc.Dispose();
              if (vo.cx != 0)
              {
                  SetWindowExtEx(a_DCHandle, vo.cx, vo.cy, out vo);
              }
              if (so.cx != 0)
              {
                  SetViewportExtEx(a_DCHandle, so.cx, so.cy, out so);
              }
          }

          if(caEasyCommunication != null)
            caEasyCommunication.Dispose();
        }

        // raeumt das Graphics-Objekt objekt auf
        if (posGraphics != -1 && parameters[posGraphics] != null)
          ((Graphics)parameters[posGraphics]).Dispose();

        // bei Rückgabe true müssen die Werte aktualisiert werden
        if (bOk)
        {
          if (posParameterDataList != -1)
          {
            CParameterDataList pdl = (CParameterDataList)parameters[posParameterDataList];
            // was die Funktion angehängt hat, hat im Array des Aufrufers keinen Platz
            for (int i = 0; i < pdl.Count && i < a_strValue.Length; i++)
            {
              a_strValue[i] = pdl[i].Value;
              a_nFlags[i] = pdl[i].flagsInt;
            }
          }
          return 1;
        }
        else
        {
          // bei Rückgabe false muss der Aufrufer zurückkommen
          return 0;
        }
    }

      // compile c# assembly
      private Assembly compileToAssemby(string a_strAssemblyName, string a_strSourceCode)
      {
        // compile c# assembly
        CodeDomProvider provider = new Microsoft.CSharp.CSharpCodeProvider();
        ICodeCompiler compiler = provider.CreateCompiler();
        CompilerParameters parameters = new CompilerParameters();
             
        parameters.IncludeDebugInformation = false;

        parameters.GenerateInMemory = true; 

        foreach(Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
          // eine erzeugte Assembly (Reflection.Emit) hat keine Datei, ihre Location wirft
          if (!assembly.IsDynamic)
            if (assembly.Location.Length > 0)
            parameters.ReferencedAssemblies.Add(assembly.Location);
        }
      
        CompilerResults results= compiler
          .CompileAssemblyFromSource(parameters, m_strSourceHeader + a_strSourceCode + m_strSourceEnd);
       
        // Warnungen (z.B. CS1685 über Fassaden, die der Host geladen hat) sind keine Fehler
        if (results.Errors.HasErrors)
        {
          string error = "Beim dynamischen Kompilieren sind folgende Fehler aufgetreten:\r\n";
          foreach (CompilerError e in results.Errors)
          {
            error += "\r\n" + e.ErrorText + " in Zeile " + (e.Line - 14).ToString();
          }
          throw new Exception(error);
        }
        else
        {
          return results.CompiledAssembly;
        }
      }



    /// <summary>
    /// Liest die Dateien fuer ein SIF ein, zeigt den Verleichsdialog an, und loescht
    /// die Informationen wieder. Die Rueckgabe besteht aus den von SDC uebergebenen
    /// Parametern.
    /// </summary>
    /// <param name="a_strDLLName">Name der DLL, die das SIF enthaelt</param>
    /// <param name="a_strSIFName">Name des SIF</param>
    /// <param name="a_ParentHwnd">Handle des Parent-Windows</param>
    /// <param name="a_nWM_Update">Message, die das SIF an sein Parent-Window sendet, um
    /// die Anzeige zu aktualisieren</param>
    /// <param name="a_nWM_Print">Message, die das SIF an sein Parent-Window sendet, das
    /// die Druckverarbeitung starten soll</param>
    /// <param name="a_strValue">String-Array mit den uebergebenen Werten (in dieser 
    /// Methode werden aus den unzulaessigen Werten die uebrigen Werte und Defaultwerte)
    /// </param>
    /// <param name="a_nFlags">Flags fuer den jeweiligen Wert in a_strValue (ueber diese
    /// Methode hat der Benutzer die Kontrolle, welche Eingaben er zulaesst)</param>
    /// <returns>das Handle des erzeugten SIF</returns>
    public int SIF_Create(string a_strDLLName, string a_strSIFName, IntPtr a_ParentHwnd, int a_nWM_Update, 
      int a_nWM_Print, [In, Out]string[] a_strValue, [In, Out]uint[] a_nFlags)
    {
      CSIFWrapper sifWrapper = new CSIFWrapper(a_ParentHwnd,
        a_nWM_Update,a_nWM_Print);
      m_SIFs.Add(sifWrapper.handle,sifWrapper);
      CParameterDataList aParameterDataList = new CParameterDataList();
      if (a_strValue != null)
      {
        for (int i = 0; i < a_strValue.Length; i++ )
        {
          CParameterData pd = new CParameterData(a_strValue[i],a_nFlags[i]);
          aParameterDataList.Add(pd);
        }
      }
      try
      {
        sifWrapper.create(a_strDLLName,a_strSIFName,m_strApplicationTitle,aParameterDataList);
      }
      catch
      {
        m_SIFs.Remove(sifWrapper.handle);
        sifWrapper.Dispose();
        throw;
      }
      for(int i=0;i<aParameterDataList.Count;i++)
      {
        a_strValue[i] = aParameterDataList[i].Value;
        a_nFlags[i] = aParameterDataList[i].flagsInt;
      }
      sifWrapper.setLanguage(m_strLanguage);
      if (m_Sdc != null)
        sifWrapper.setCommunication(m_Sdc);
      return sifWrapper.handle;
    }

    /// <summary>
    /// Zeigt ein SIF mit Ghosting
    /// </summary>
    /// <param name="a_nHandle"></param>
    public void SIF_Show(int a_nHandle)
    {
      if (!m_SIFs.ContainsKey(a_nHandle))
        throw new ArgumentException("Das Handle für dieses SIF ist nicht (mehr) vergeben.");
      CSIFWrapper sifWrapper = (CSIFWrapper)m_SIFs[a_nHandle];
      sifWrapper.show();
    }

    /// <summary>
    /// liefert die Anzahl an zulaessigen Werten zurueck, die mit einem Aufruf von SIF_Create vom Device geliefert werden koennen
    /// </summary>
    /// <param name="a_nHandle"></param>
    /// <returns>Anzahl an zulaessigen Werten</returns>
    public int SIF_GetReadItemCount(int a_nHandle)
    {
      if (!m_SIFs.ContainsKey(a_nHandle))
        throw new ArgumentException("Das Handle für dieses SIF ist nicht (mehr) vergeben.");
      CSIFWrapper sifWrapper = (CSIFWrapper)m_SIFs[a_nHandle];
      return sifWrapper.getReadItemCount();
    }

    /// <summary>
    /// liefert die Anzahl an unzulaessigen Werten zurueck, die mit einem Aufruf von SIF_Create dem Device uebergeben werden koennen
    /// </summary>
    /// <param name="a_nHandle"></param>
    /// <returns>Anzahl an unzulaessigen Werten</returns>
    public int SIF_GetWriteItemCount(int a_nHandle)
    {
      if (!m_SIFs.ContainsKey(a_nHandle))
        throw new ArgumentException("Das Handle für dieses SIF ist nicht (mehr) vergeben.");
      CSIFWrapper sifWrapper = (CSIFWrapper)m_SIFs[a_nHandle];
      return sifWrapper.getWriteItemCount();
    }

    /// <summary>
    /// Gibt die folgenden Werte ans SIF weiter: Gegebenenfalls Analysentitel des
    /// Devices, Online/Offline-Zustand des Trace, Trace-Kommentar, Trace-Zustand
    /// </summary>
    /// <param name="a_nHandle">SIF-Handle</param>
    /// <param name="a_strValue">String-Array mit Werten fuer das SIF (nicht in seinem
    /// Zustand geaendert)</param>
    /// <param name="a_nFlags">Flags fuer Werte in a_strValue (nicht in seinem Zustand
    /// geaendert)</param>
    public void SIF_UpdateToSIF(int a_nHandle, [In, Out]string[] a_strValue, [In, Out]uint[] a_nFlags)
    {
      if (!m_SIFs.ContainsKey(a_nHandle))
        throw new ArgumentException("Das Handle für dieses SIF ist nicht (mehr) vergeben.");
      CSIFWrapper sifWrapper = (CSIFWrapper)m_SIFs[a_nHandle];
      CParameterDataList aParameterDataList = new CParameterDataList();
      if (a_strValue != null)
      {
        for (int i = 0; i < a_strValue.Length; i++)
        {
          CParameterData pd = new CParameterData(a_strValue[i], a_nFlags[i]);
          aParameterDataList.Add(pd);
        }
      }
      sifWrapper.updateToSIF(aParameterDataList);
      for (int i = 0; i < aParameterDataList.Count; i++)
      {
        a_strValue[i] = aParameterDataList[i].Value;
        a_nFlags[i] = aParameterDataList[i].flagsInt;
      }
    }

    /// <summary>
    /// Gibt die folgenden Werte ans Device weiter: Gagebenenfalls Start- und Endwert,
    /// Messdaten, Analysentitel, vom Device generierter Kommentar
    /// </summary>
    /// <param name="a_nHandle">SIF-Handle</param>
    /// <param name="a_strValue">String-Array mit Werten am Device (nicht in seinem
    /// Zustand geaendert)</param>
    /// <param name="a_nFlags">Flags fuer Werte in a_strValue (nicht in seinem Zustand
    /// geaendert)</param>
    public void SIF_UpdateFromSIF(int a_nHandle, [In, Out]string[] a_strValue, [In, Out]uint[] a_nFlags)
    {
      if (!m_SIFs.ContainsKey(a_nHandle))
        throw new ArgumentException("Das Handle für dieses SIF ist nicht (mehr) vergeben.");
      CSIFWrapper sifWrapper = (CSIFWrapper)m_SIFs[a_nHandle];
      CParameterDataList aParameterDataList = new CParameterDataList();
      if (a_strValue != null)
      {
        for (int i = 0; i < a_strValue.Length; i++)
        {
          CParameterData pd = new CParameterData(a_strValue[i], a_nFlags[i]);
          aParameterDataList.Add(pd);
        }
      }
      sifWrapper.updateFromSIF(aParameterDataList);
      for (int i = 0; i < aParameterDataList.Count; i++)
      {
        a_strValue[i] = aParameterDataList[i].Value;
        a_nFlags[i] = aParameterDataList[i].flagsInt;
      }
    }

    /// <summary>
    /// Versteckt ein SIF (verringert den Zaehler, der intern beim Erzeugen des SIF
    /// zaehlt, wie oft das SIF versteckt worden ist, um auch alle SIFs zu loeschen)
    /// </summary>
    /// <param name="a_nHandle"></param>
    public void SIF_Hide(int a_nHandle)
    {
      if (!m_SIFs.ContainsKey(a_nHandle))
        throw new ArgumentException("Das Handle für dieses SIF ist nicht (mehr) vergeben.");
      CSIFWrapper sifWrapper = (CSIFWrapper)m_SIFs[a_nHandle];
      sifWrapper.hide();
    }

    /// <summary>
    /// Druckt mit Hilfe der uebergebenen Koordinaten ein SIF
    /// </summary>
    /// <param name="a_nHandle">Handle des SIF, das geprintet werden soll</param>
    /// <param name="a_DCHandle">Device Context zum drucken des SIF</param>
    /// <param name="a_nLeft">linke fuer den Druck vorgegebene Koordinate</param>
    /// <param name="a_nTop">obere fuer den Druck vorgegebene Koordinate</param>
    /// <param name="a_nRight">rechte fuer den Druck vorgegebene Koordinate</param>
    /// <param name="a_nBottom">untere fuer den Druck vorgegebene Koordinate</param>
    public void SIF_Print(int a_nHandle, IntPtr a_DCHandle,
      int a_nLeft, int a_nTop, int a_nRight, int a_nBottom)
    {
      if (!m_SIFs.ContainsKey(a_nHandle))
        throw new ArgumentException("Das Handle für dieses SIF ist nicht (mehr) vergeben.");
      CSIFWrapper sifWrapper = (CSIFWrapper)m_SIFs[a_nHandle];

      size so;
      so.cx = 0;
      so.cy = 0;
      size vo;
      vo.cx = 0;
      vo.cy = 0;

      // Skaliert die Koordinaten oben links, unten rechts
      float skalierung_x = 1;
      float skalierung_y = 1;

      // skaliert die Koordinaten wegen evtl. höherer Auflösung des Devicekontext',
      // aber eine fixe Koordinaten-System (meistens 96 dpi) für den Xpert in einem Container
      Graphics dc;
      if (a_DCHandle.ToInt32() != 0)
      {
        // erzeugt ein Bitmap um die DPI zu bekommen
        Bitmap b = new Bitmap(1, 1);
        // das Bitmap hat die Auflösung des Bildschirms (libgdiplus gibt einem neuen Bitmap keine)
        using (Graphics g = Graphics.FromImage(b)) b.SetResolution(g.DpiX, g.DpiY);
        dc = Graphics.FromHdc(a_DCHandle);
        float dcx = dc.DpiX;
        float dcy = dc.DpiY;
        skalierung_x = dcx / b.HorizontalResolution;
        skalierung_y = dcy / b.VerticalResolution;
        dc.Dispose();
        b.Dispose();

        // skaliert die Koordinaten
        a_nTop = (int)((float)a_nTop * skalierung_y);
        a_nLeft = (int)((float)a_nLeft * skalierung_x);
        a_nBottom = (int)((float)a_nBottom * skalierung_y);
        a_nRight = (int)((float)a_nRight * skalierung_x);

      }

      if (skalierung_x != 1 || skalierung_y != 1)
      {
          // setzt temporär den Skalierungsfaktor auf 1
          SetWindowExtEx(a_DCHandle, 1, 1, out vo);
          SetViewportExtEx(a_DCHandle, 1, 1, out so);
      }
      dc = Graphics.FromHdc(a_DCHandle);
      dc.PageUnit = GraphicsUnit.Pixel;
      try
      {
        sifWrapper.print(dc, new Rectangle(a_nLeft, a_nTop,
          a_nRight - a_nLeft, a_nBottom - a_nTop));
      }
      finally
      {
        // raeumt die Metadateien auf
        if (dc != null)
        {
            dc.Dispose();
            if (vo.cx != 0)
            {
                SetWindowExtEx(a_DCHandle, vo.cx, vo.cy, out vo);
            }
            if (so.cx != 0)
            {
                SetViewportExtEx(a_DCHandle, so.cx, so.cy, out so);
            }
        }
      }
    }

    /// <summary>
    /// Ruft die zu lesenden Werte vom Device ab. Es ist erlaubt die Dialogfenster des
    /// Device Interfaces anzuzeigen.
    /// </summary>
    /// <param name="a_nHandle">SIF-Handle</param>
    /// <param name="a_strValue">String-Array mit vom Device gelesenen Werten & Defaultwerten</param>
    /// <param name="a_nFlags">Flags fuer den jeweiligen Wert in a_strValue</param>
    /// <param name="a_ProgressDelegate">Delegate zum aufrufen der Progressfunktion</param>
    /// <returns></returns>
    public bool SIF_Read(int a_nHandle, [In, Out]string[] a_strValue, [In, Out]uint[] a_nFlags, 
      progressDelegate a_ProgressDelegate)
    {
      if (!m_SIFs.ContainsKey(a_nHandle))
        throw new ArgumentException("Das Handle für dieses SIF ist nicht (mehr) vergeben.");
      CSIFWrapper sifWrapper = (CSIFWrapper)m_SIFs[a_nHandle];
      CParameterDataList aParameterDataList = new CParameterDataList();
      if (a_strValue != null)
      {
        for (int i = 0; i < a_strValue.Length; i++)
        {
          CParameterData pd = new CParameterData(a_strValue[i], a_nFlags[i]);
          aParameterDataList.Add(pd);
        }
      }
      bool bResult = sifWrapper.read(aParameterDataList, a_ProgressDelegate);
      for (int i = 0; i < aParameterDataList.Count; i++)
      {
        a_strValue[i] = aParameterDataList[i].Value;
        a_nFlags[i] = aParameterDataList[i].flagsInt;
      }
      return bResult;
    }
    
    /// <summary>
    /// Ruft die zu schreibenden Werte vom Device ab. Es ist erlaubt die Dialogfenster des
    /// Device Interfaces anzuzeigen (es werden immer Messdaten uebergeben, die geschrieben werden
    /// sollen; darueber hinaus muss, abhaengig vom Device-Setup im SIF, Start- und
    /// Endwert uebergeben werden).
    /// </summary>
    /// <param name="a_nHandle">SIF-Handle</param>
    /// <param name="a_strValue">String-Array mit an das Device zu uebergebenden Werten 
    /// & Defaultwerte</param>
    /// <param name="a_nFlags">Flags fuer den jeweiligen Wert in a_strValue</param>
    /// <param name="a_ProgressDelegate">Delegate zum aufrufen der Progressfunktion</param>
    /// <returns></returns>
    public bool SIF_Write(int a_nHandle, [In, Out]string[] a_strValue, [In, Out]uint[] a_nFlags,
      progressDelegate a_ProgressDelegate)
    {
      if (!m_SIFs.ContainsKey(a_nHandle))
        throw new ArgumentException("Das Handle für dieses SIF ist nicht (mehr) vergeben.");
      CSIFWrapper sifWrapper = (CSIFWrapper)m_SIFs[a_nHandle];
      CParameterDataList aParameterDataList = new CParameterDataList();
      if (a_strValue != null)
      {
        for (int i = 0; i < a_strValue.Length; i++)
        {
          CParameterData pd = new CParameterData(a_strValue[i], a_nFlags[i]);
          aParameterDataList.Add(pd);
        }
      }
      bool bResult = sifWrapper.write(aParameterDataList, a_ProgressDelegate);
      for (int i = 0; i < aParameterDataList.Count; i++)
      {
        a_strValue[i] = aParameterDataList[i].Value;
        a_nFlags[i] = aParameterDataList[i].flagsInt;
      }
      return bResult;
    }

    /// <summary>
    /// gibt an, ob der Betriebszustand endlich (online) ist oder nicht (offline)
    /// </summary>
    /// <param name="a_nHandle"></param>
    /// <param name="a_bOnline"></param>
    public void SIF_SetOperatingMode(int a_nHandle, int a_bOnline)
    {
      if (!m_SIFs.ContainsKey(a_nHandle))
        throw new ArgumentException("Das Handle für dieses SIF ist nicht (mehr) vergeben.");
      CSIFWrapper sifWrapper = (CSIFWrapper)m_SIFs[a_nHandle];
      sifWrapper.setOperatingMode(!(a_bOnline == 0));
    }

    /// <summary>
    /// Datei wird zum Schreiben geoeffnet (CreateFile)
    /// </summary>
    /// <param name="a_nHandle">Handle des SIF, der geoffenet werden soll</param>
    /// <param name="a_file">die zu schreibende Datei</param>
    [ComVisible(false)]
    public void SIF_WriteToFile(int a_nHandle, CTroFile a_file)
    {
      if (!m_SIFs.ContainsKey(a_nHandle))
        throw new ArgumentException("Das Handle für dieses SIF ist nicht (mehr) vergeben.");
      CSIFWrapper sifWrapper = (CSIFWrapper)m_SIFs[a_nHandle];
      sifWrapper.writeToFile(a_file);
    }

    /// <summary>
    /// Datei wird zum Lesen geoeffnet (OpenFile)
    /// </summary>
    /// <param name="a_nHandle">Handle des SIF, der geoffenet werden soll</param>
    /// <param name="a_file">die zu lesende Datei</param>
    [ComVisible(false)]
    public void SIF_ReadFromFile(int a_nHandle, CTroFile a_file)
    {
      if (!m_SIFs.ContainsKey(a_nHandle))
        throw new ArgumentException("Das Handle für dieses SIF ist nicht (mehr) vergeben.");
      CSIFWrapper sifWrapper = (CSIFWrapper)m_SIFs[a_nHandle];
      sifWrapper.readFromFile(a_file);
    }

    /// <summary>
    /// setzt die Dialoge in den Anfangszustand zurueck
    /// </summary>
    /// <param name="a_nHandle"></param>
    [ComVisible(false)]
    public void SIF_Reinitialize(int a_nHandle)
    {
      if (!m_SIFs.ContainsKey(a_nHandle))
        throw new ArgumentException("Das Handle für dieses SIF ist nicht (mehr) vergeben.");
      CSIFWrapper sifWrapper = (CSIFWrapper)m_SIFs[a_nHandle];
      sifWrapper.reinitialize();
    }

    /// <summary>
    /// Loescht ein SIF und alle zugehoerigen Informationen (z.B. HWND auf EasyCommunication)
    /// </summary>
    /// <param name="a_nHandle"></param>
    public void SIF_Dispose(int a_nHandle)
    {
      if (!m_SIFs.ContainsKey(a_nHandle))
        throw new ArgumentException("Das Handle für dieses SIF ist nicht (mehr) vergeben.");
      CSIFWrapper sifWrapper = (CSIFWrapper)m_SIFs[a_nHandle];
      sifWrapper.Dispose();
      m_SIFs.Remove(a_nHandle);
    }

    /// <summary>
    /// gibt true zurück, wenn sich der Zustand seit dem Aufruf von SIF_Read/SIF_Write
    /// geändert hat
    /// </summary>
    /// <param name="a_nHandle"></param>
    /// <returns></returns>
    public bool SIF_CheckModified(int a_nHandle)
    {
      if (!m_SIFs.ContainsKey(a_nHandle))
        throw new ArgumentException("Das Handle für dieses SIF ist nicht (mehr) vergeben.");
      CSIFWrapper sifWrapper = (CSIFWrapper)m_SIFs[a_nHandle];
      return sifWrapper.checkModified();
    }

    /// <summary>
    /// exportiert das aktuelle SIF in das übergebene DataSet
    /// </summary>
    /// <param name="a_nHandle"></param>
    /// <param name="a_dataSet">das DataSet, in das das DSIF exportiert wird</param>
    public void SIF_ExportToDataSet(int a_nHandle, CTurboDataSet a_dataSet)
    {
      if (!m_SIFs.ContainsKey(a_nHandle))
        throw new ArgumentException("Das Handle für dieses SIF ist nicht (mehr) vergeben.");
      CSIFWrapper sifWrapper = (CSIFWrapper)m_SIFs[a_nHandle];
      sifWrapper.exportToDataSet(a_dataSet);
    }
  }
}
