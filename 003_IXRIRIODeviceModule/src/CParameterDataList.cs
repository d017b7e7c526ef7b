namespace IXRIRIO.DeviceModule
{
    using System.Collections.Generic;

    /// <summary>
    /// die Werte und Flags, die der Host einer Funktion oder einem SIF übergibt (in der Reihenfolge des Hosts);
    /// hält die CParameterData als Referenzen, eine Funktion darf dieselben Einträge in mehrere Listen stellen
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CParameterDataList : List<CParameterData>
    {
    }
}
