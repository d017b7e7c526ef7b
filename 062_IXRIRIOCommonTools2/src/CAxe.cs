/*
 * Holds an axis range and derives rounded tick values and label text from it. Numeric axes get
 * their ticks from CScale.calculateScale through setScaleCount, and axes built from segment names
 * use one tick per index. Only the range given at construction drives the relative conversions, so
 * the setReal* calls move the ticks but leave the conversions unchanged.
 */
using System;

namespace IXRIRIO.CommonTools2
{
	/// <summary> A helpfull class to create an Axe with some scale and formating functions. </summary>
    public class CAxe
    {
		private double m_fMin, m_fMax = 100;
		private double[] m_fScales;
		private double m_fInitMax = 100;
		private double m_fInitMin;
		private bool m_bNamedDist = false;
		private string m_strName = "";
		private string m_strShortName = "";
		private string m_strUnit = "";
		private string m_strFormat = "";
		private string[] m_strSegmentNames;
		private bool m_bCenterBarGraphs;
		
		public CAxe(double a_fMin, double a_fMax){
			m_fMin = a_fMin;
			m_fMax = a_fMax;
			m_fInitMax = a_fMax;
			m_fInitMin = a_fMin;
			setScaleCount(7);
		}

		public CAxe(double a_fMin, double a_fMax, string a_strName, string a_strShortName, string a_strUnit){
			m_fMin = a_fMin;
			m_fMax = a_fMax;
			m_fInitMax = a_fMax;
			m_fInitMin = a_fMin;
			m_strName = a_strName;
			m_strShortName = a_strShortName;
			m_strUnit = a_strUnit;
			setScaleCount(7);
		}

		public CAxe(string a_strName, string a_strShortName, string a_strUnit, string[] a_strSegmentNames){
			m_fMin = 0;
			// One tick per name, so three names give the range 0 to 2.
			m_fMax = a_strSegmentNames.Length -1;
			m_fInitMax = a_strSegmentNames.Length -1;
			m_fInitMin = 0;
			m_strName = a_strName;
			m_strShortName = a_strShortName;
			m_strUnit = a_strUnit;
			m_bNamedDist = true;
			// The extra empty name gives a label for the tick that centerBarGraphs adds.
			m_strSegmentNames = new string[a_strSegmentNames.Length +1];
			for (int i = 0; i < a_strSegmentNames.Length; i++){
				m_strSegmentNames[i] = a_strSegmentNames[i];
			}
			m_strSegmentNames[a_strSegmentNames.Length] = "";
			m_fScales = new double[a_strSegmentNames.Length];
			for (int i=0; i< m_fScales.Length; i++) m_fScales[i] = i;
		}
		
		public bool centerBarGraphs{
		    get{return m_bCenterBarGraphs;}
		    // Sizes come from m_strSegmentNames, which only the segment-name constructor fills.
		    // With three names, true gives ticks 0 to 3 and false gives ticks 0 to 2.
		    set{
		        if (value == m_bCenterBarGraphs){return;}
		        if (value == true){
		            m_fScales = new double[m_strSegmentNames.Length];
		        }else{
		            m_fScales = new double[m_strSegmentNames.Length -1];
		        }
		        for (int i=0; i< m_fScales.Length; i++) m_fScales[i] = i;
		        m_bCenterBarGraphs = value;
		    }
		}
		
		/// <summary>
		/// min and max are the outer ticks, not the real range, so they can lie outside realMin and
		/// realMax.
		/// </summary>
		public double min{get{return m_fScales[0];}}
		public double max{get{return m_fScales[m_fScales.Length-1];}}
        public string[] segmentNames{get{return m_strSegmentNames;}}
        public double realMin{get{return m_fMin;}}
        public double realMax{get{return m_fMax;}}
        public string name{ get{return m_strName;} set{m_strName = value;} }
        public string shortName{ get{return m_strShortName;} set{m_strShortName = value;} }
        public string unit{ get{ return m_strUnit; } set{ m_strUnit = value;} }
		public double width { get { return max - min; } }

		public void setRealMax(double a_fMax){m_fMax = a_fMax;setScaleCount(7);}

		public void setRealMin(double a_fMin){m_fMin = a_fMin;setScaleCount(7);}

		public void setRealRange(double a_fMin, double a_fMax){m_fMin = a_fMin;m_fMax = a_fMax;setScaleCount(7);}

        public void setScaleCount(int a_nCount) {
			if (m_bNamedDist) return;
			//swap min and max if necessary
			if (m_fMax < m_fMin){double a;a=m_fMax; m_fMax = m_fMin; m_fMin = a;}
			// calculate the new scales
			string format;
			// The format starts empty, so the first call takes the computed one. A format
			// containing % that is set through format is kept on later range changes.
			m_fScales = CScale.calculateScale(m_fMin, m_fMax, a_nCount,1e-9, new double[] {0.1, 0.2, 0.25, 0.5, 1}, out format);
			//take the new format if the old one dosent contain some specifiers
			if (m_strFormat.IndexOf("%")<0){ m_strFormat = format;}
		}

		public double[] scales { get {return m_fScales;} }
		public string format{ get{return m_strFormat;} set{m_strFormat = value;} }
		
		/// <summary>
		/// Example: an initial range of 10 to 110 maps 0.5 to 100*0.5+10 = 60.
		/// </summary>
		public double convertRelativData(double a_fRelativ){return (m_fInitMax - m_fInitMin)*a_fRelativ + m_fInitMin;}
		
		/// <summary>
		/// This reverses convertRelativData, so 60 gives -(10-60)/100 = 0.5. A zero-width initial
		/// range gives infinity or NaN.
		/// </summary>
		public double convertRelativDataBack(double a_fAbsolute){return - (m_fInitMin - a_fAbsolute)/(m_fInitMax - m_fInitMin);}
		
		/// <summary>
		/// A % marks a C-style format for CAnsiCFormatter. Any other text is a .NET numeric format
		/// for double.ToString.
		/// </summary>
		public string formatValue(double a_fValue){
			if (m_strFormat.IndexOf("%")>=0){
				return CAnsiCFormatter.formatString(m_strFormat, new object[] { a_fValue });
			}
			return a_fValue.ToString(m_strFormat);
		}
		
		/// <summary>
		/// At the last index of a centered named axis this returns the empty name.
		/// </summary>
		public string formatScaleIndex(int a_nIndex) {
		    if (m_bNamedDist) {
		        return m_strSegmentNames[a_nIndex];
		    } else {
		        return formatValue(m_fScales[a_nIndex]);
		    }
		}

    }
}
