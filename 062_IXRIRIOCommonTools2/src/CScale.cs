using System;

namespace IXRIRIO.CommonTools2
{
  public class CScale
  {
    /// <summary>
    /// Berechnet eine Achsenskala zwischen den gegebenen Grenzen und deren Skalierung
    /// </summary>
    /// <param name="a_fMin">untere Grenze (darf nach Rechnung kleiner ausfallen)</param>
    /// <param name="a_fMax">obere Grenze (darf nach Rechnung grösser ausfallen)</param>
    /// <param name="a_nMaxValues">Wieviele Werte sollen erzeugt werden, der letzte Wert darf nach Rechnung ungleich a_fMax sein.</param>
    /// <param name="a_fPresition">Min. Genauigkeit einer Zahl</param>
    /// <param name="a_fScales">Variable für Verschiebung der Skalierung. Default sollte {1.0,1.5,2.5,5.0} sein. 1,2 und 2,5 ergeben dann .... 1*10^-2; 2*10^-2; 2,5*10^-2; 1*10^-1; 2*10^-1; 2,5*10^-1; 1*10^0; 2*10^0; ...</param>
    /// <param name="a_strFormatString">Enthält anzahl der notwendigen Kommastellen für eine gleichbleibende Formatierung.</param>
    public static double[] calculateScale(double a_fMin, double a_fMax, int a_nMaxValues, double a_fPresition, double[] a_fScales, out string a_strFormatString)
    {
      if (a_nMaxValues < 2)
      {
        throw new ArgumentException("Es müssen mind. 2 Werte erzeugt werden !");
      }

      double delta = a_fMax - a_fMin;
      if ((Math.Sign(a_fMax) > 0) && (Math.Sign(a_fMin) < 0) && a_nMaxValues < 3)
      {
        throw new ArgumentException("Es müssen mind 3 Werte angegeben werden, wenn über 0 gegangen wird.");
      }
      if (delta <= 0)
      {
        throw new ArgumentException("Maximum muss größer als Minimum sein.");
      }

      double fValue = Math.Log10(delta - a_fPresition);
      int exp = (int)Math.Floor(fValue);
      double yRound = Math.Pow(10, exp);
      double deltaX = 0;

      double yTeiler = Math.Pow(10, Math.Floor(Math.Log10(delta / (yRound * (a_nMaxValues - 1)))));
      int pos = 0;
      double m = 0;
      int count = int.MaxValue;
      double fStart = a_fMin;
      while (count > a_nMaxValues)
      {
        m = a_fScales[pos] * yTeiler;
        pos++;
        if (pos == a_fScales.Length)
        {
          pos = 0;
          yTeiler *= 10;
        }
        deltaX = m * yRound;
        double temp = Math.Floor(a_fMin / deltaX) * deltaX;
        fStart = a_fMin;
        if (Math.Abs(temp - a_fMin) > a_fPresition)
        {
          fStart = temp;
        }


        count = (int)Math.Ceiling((a_fMax - fStart) / deltaX - a_fPresition) + 1;
      }

      double[] ret = new double[count];

      for (int i = 0; i < count; i++)
      {
        ret[i] = fStart + deltaX * i;
      }

      int anz = 0;
      string temp0 = Math.Abs((int)deltaX - deltaX).ToString("0.#################");
      if (temp0.Length > 2)
        anz = temp0.Length - 2;
      a_strFormatString = "0";
      if (anz > 0)
        a_strFormatString += "." + new string('0', anz);

      return ret;
    }
  }
}
