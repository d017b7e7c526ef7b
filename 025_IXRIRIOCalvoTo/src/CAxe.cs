/*
 * Holds the shared state of a chart axis: the absolute data extent, a current window inside it, a
 * default window and a minimum range, plus the tick values and label format. Subclasses place the
 * axis on screen and call calculateScale from their scale override. calculateScale first runs
 * checkValidAxeState, then picks a tick step and fills m_fScales and m_strFormat. getNumberString
 * reads that format. The current-window setters clamp against the limits, and checkValidAxeState
 * throws when the limits are broken by more than a small tolerance.
 */
using System;
using System.Drawing;
using System.Globalization;


namespace IXRIRIO.CalvoTo
{
	public abstract class CAxe
	{
		protected string m_strName="";
		protected string m_strUnit="";
		/// <summary>
		/// Full extent of the data; the current window is kept inside it.
		/// </summary>
		protected double m_fAbsoluteMin=0;
		protected double m_fAbsoluteRange=100;
		/// <summary>
		/// Visible window; ticks, labels and screen mapping are computed from it.
		/// </summary>
		protected double m_fCurrentMin=0;
		protected double m_fCurrentRange=100;
		/// <summary>
		/// The parameterized constructor copies these from the current window.
		/// </summary>
		protected double m_fDefaultMin=0;
		protected double m_fDefaultRange=100;
		protected double m_fMinimumRange=1;
		protected Color m_color=Color.Black;

		protected string m_strPrintFormatString = "0";		
		protected string m_strFormat;
		protected double[] m_fScales;
		/// <summary>
		/// Tick count chosen by calculateScale's search. It can differ from m_fScales.Length,
		/// because the array holds only the step multiples inside the window.
		/// </summary>
		protected int m_nMaxScales;

		protected float m_fMiddle;
		/// <summary>
		/// Screen coordinate where the current window ends; subclasses set it during layout.
		/// </summary>
		protected float m_fInnerTop;
		protected RectangleF m_rect;

		public abstract void scale(CLayoutManager a_layoutManager);

		public abstract float middle
		{
			get;
		}

		public CAxe()
		{
		}

		/// <summary>
		/// Invalid limits make checkValidAxeState throw InvalidOperationException here.
		/// </summary>
		public CAxe(double a_fAbsoluteMin, double a_fAbsoluteRange, double a_fCurrentMin, double a_fCurrentRange, double a_fMinRange, String a_strPrintFormatString)
		{
			m_fAbsoluteMin=a_fAbsoluteMin;
			m_fAbsoluteRange=a_fAbsoluteRange;
			m_fCurrentMin=a_fCurrentMin;
			m_fCurrentRange=a_fCurrentRange;
			m_fMinimumRange=a_fMinRange;
			m_fDefaultMin=a_fCurrentMin;
			m_fDefaultRange=a_fCurrentRange;
			m_strPrintFormatString = a_strPrintFormatString;
			checkValidAxeState();
		}

		public Color color
		{
			get
			{
				return m_color;
			}
			set
			{
				m_color=value;
			}
		}

		public double defaultMin
		{
			get
			{
				return m_fDefaultMin;
			}
			set
			{
				m_fDefaultMin=value;
			}
		}
		public double defaultRange
		{
			get
			{
				return m_fDefaultRange;
			}
			set
			{
				m_fDefaultRange=value;
			}
		}
		public double defaultMax
		{
			get
			{
				return m_fDefaultRange+m_fDefaultMin;
			}
		}
		public double minimumRange
		{
			get
			{
				return m_fMinimumRange;
			}
			set
			{
				m_fMinimumRange=value;
			}
		}
		public double currentMin
		{
			get
			{
				return m_fCurrentMin;
			}
			set
			{
				m_fCurrentMin=value;
				if(m_fCurrentMin<m_fAbsoluteMin)
				{
					m_fCurrentMin=m_fAbsoluteMin;
				}
			}
		}
		public String formatString
		{
			get
			{
				return m_strFormat;
			}
		}
		public double[] scales
		{
			get
			{
				return m_fScales;
			}
		}
		public double currentMax
		{
			get
			{
				return m_fCurrentMin+m_fCurrentRange;
			}
		}
		public double absoluteMin
		{
			get
			{
				return m_fAbsoluteMin;
			}
			set
			{
				m_fAbsoluteMin=value;
			}
		}
		public double absoluteMax
		{
			get
			{
				return m_fAbsoluteMin+m_fAbsoluteRange;
			}
		}
		public double absoluteRange
		{
			get
			{
				return m_fAbsoluteRange;
			}
			set
			{
				m_fAbsoluteRange=value;
			}
		}
		public double currentRange
		{
			get
			{
				return m_fCurrentRange;
			}
			set
			{
				// The value is clamped to absoluteRange first and then to minimumRange, so
				// minimumRange wins if it is the larger.
				m_fCurrentRange=value;
				if(m_fCurrentRange>m_fAbsoluteRange)
				{
					m_fCurrentRange=m_fAbsoluteRange;
				}

				if(m_fCurrentRange<m_fMinimumRange)
				{
					m_fCurrentRange=m_fMinimumRange;
				}
			}
		}
		public String name
		{
			get
			{
				return m_strName;
			}
			set
			{
				m_strName=value;
			}
		}
		public float innerTop
		{
			get
			{
				return m_fInnerTop;
			}
		}

		public RectangleF rect
		{
			get
			{
				return m_rect;
			}
		}
		public virtual String getNumberString(double a_fValue)
		{
			return a_fValue.ToString(m_strFormat, System.Globalization.CultureInfo.InvariantCulture);
		}

		public virtual String getPrintNumberString(double a_fValue)
		{
			return a_fValue.ToString(m_strPrintFormatString, System.Globalization.CultureInfo.InvariantCulture);
		}		

		/// <summary>
		/// Adds a_nAdd extra decimals. If the format has no decimal point, nQuotient is one less
		/// than the range's power of ten; for example, range 100 gives nQuotient 1, and a_nAdd 2
		/// then yields the format "0.0".
		/// </summary>
		public virtual String getNumberString(double a_fValue,int a_nAdd)
		{
			String strFormat=m_strFormat;
			if(strFormat.IndexOf(".")>0)
			{
				strFormat=strFormat+new String('0',a_nAdd);
			}
			else
			{
				int nQuotient=(int)Math.Floor(Math.Log10(currentRange+1e-9))-1;
				if(nQuotient<a_nAdd)
				{
					strFormat=strFormat+"."+new String('0',a_nAdd-(nQuotient));
				}
			}
			return a_fValue.ToString(strFormat, System.Globalization.CultureInfo.InvariantCulture);
		}
		/// <summary>
		/// Scales the a_fScales multipliers by powers of ten until the tick count fits
		/// a_nMaxValues. Example: window 0..100 with six ticks allowed gives fE 10 and fLog 1.
		/// Steps 1, 1.25, 2, 2.5, 5, 10, 10 and 12.5 all give too many ticks. Step 20 gives 5
		/// intervals plus one end tick, which is 6, so the ticks are 0, 20, ..., 100.
		/// </summary>
		protected void calculateScale(int a_nMaxValues,double[] a_fScales)
		{
			checkValidAxeState();
			const double cfEpsilon = 1e-9;
			double fLog10=Math.Log10(currentRange-cfEpsilon);
			int nE = (int)Math.Floor(fLog10);

			double fE=Math.Pow(10,nE);
			double fPotDistance=0;
			double fLocDistance=currentRange/(fE*(a_nMaxValues-1));
			
			int i=0;
			double fLog=Math.Pow(10,Math.Floor(Math.Log10(fLocDistance)));
			double fChangeValue=0;
			int nResult=Int32.MaxValue;

			
			
			// Walks the table repeatedly and multiplies fLog by 10 after each full pass, so the
			// step never shrinks.
			while(nResult>a_nMaxValues)
			{
				fChangeValue=a_fScales[i]*(fLog);
				i++;
				if(i==a_fScales.Length)
				{
					i=0;
					fLog*=10;
				}
				
				fPotDistance=fChangeValue*fE;
				nResult=(int)Math.Ceiling(currentRange/fPotDistance-cfEpsilon);
				// When the range is an exact multiple of the step, both ends get a tick, hence the
				// extra one.
				if(Math.Abs(currentRange/fPotDistance-(int)(currentRange/fPotDistance))<cfEpsilon)
				{
					nResult++;
				}
			}
			m_nMaxScales=nResult;
			// With only two ticks, the window's own ends are used instead of step multiples.
			if(m_nMaxScales==2)
			{
				m_fScales=new double[2];
				m_fScales[0]=currentMin;
				m_fScales[1]=currentMax;
			}
			else
			{
				// Otherwise the ticks are the step multiples inside the window; the epsilon keeps
				// values lying on an edge from being lost to rounding.
				double fStart=Math.Ceiling(currentMin/fPotDistance-cfEpsilon);
				double fEnd=Math.Floor(currentMax/fPotDistance+cfEpsilon);
				m_fScales=new double[(int)(fEnd-fStart)+1];
				for(double j=fStart;j<=fEnd;j++)
				{
					m_fScales[(int)(j-fStart)]=fPotDistance*j;
				}
			}

			int nAdd=0;

			// The decimal count follows the step's fractional part: step 2.5 gives "0.5", three
			// characters, so one decimal and the format "0.0".
			String strTest=Math.Abs((int)fPotDistance-fPotDistance).ToString("0.#################");
			
			if(strTest.Length>2)
			{
				nAdd=strTest.Length-2;
			}

			m_strFormat="0";
			if(nAdd>0)
			{
				m_strFormat=m_strFormat+"."+new String('0',nAdd);
			}


		}
		/// <summary>
		/// Throws when the window leaves the limits by more than a millionth of the range, then
		/// snaps smaller deviations back through the clamping setters.
		/// </summary>
		protected void checkValidAxeState()
		{
		

			if(currentMin<absoluteMin-Math.Abs(absoluteRange*1e-6))
			{
				throw new System.InvalidOperationException("currentMin<absoluteMin");
			}
			if(currentMax>absoluteMax+Math.Abs(absoluteRange*1e-6))
			{
				throw new System.InvalidOperationException("currentMax>absoluteMax");
			}

			if(currentRange<minimumRange-Math.Abs(minimumRange*1e-6))
			{
				throw new System.InvalidOperationException("currentRange<minimumRange");
			}

			if(currentMin<absoluteMin)
			{
				currentMin=absoluteMin;
			}
			if(currentRange<minimumRange)
			{
				currentRange=minimumRange;
			}
			if(currentMin>absoluteMax-minimumRange)
			{
				currentMin=absoluteMax-minimumRange;
			}
			if(currentRange>absoluteRange)
			{
				currentRange=absoluteRange;
			}


		}
		public String getNameString()
		{
			if(m_strUnit=="")
			{
				return m_strName;
			}
			return m_strName+"["+m_strUnit+"]";
		}
		public String unit
		{
			get
			{
				return m_strUnit;
			}
			set
			{
				m_strUnit=value;
			}
		}
	}
}
