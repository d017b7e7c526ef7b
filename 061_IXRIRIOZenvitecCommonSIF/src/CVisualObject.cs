/*
 * Holds one visual value as a raw string and tracks whether it has changed, with formatting
 * deciding what counts as a change. The rawValue setter compares the formatted old and new values
 * and stores and flags only when they differ. CVisualNumber formats to a fixed number of decimals,
 * so edits below that precision are ignored.
 */
using System.Drawing;
using System.Windows.Forms;

namespace IXRIRIO.ZenvitecCommonSIF
{
    internal class CVisualObject
    {
        #region Faktoren
        private string m_strRawValue;
        protected bool m_bChanged;
		#endregion Faktoren

		#region Konstruktion
        /// <summary>
        /// Starts at "0", which CVisualNumber can parse.
        /// </summary>
        public CVisualObject() { m_strRawValue = new string('0', 1); }
		#endregion Konstruktion

		#region Eigenschaften
        public TVisualObjectType type { get; set; }
        public string name { get; set; }
        public Point location { get; set; }
        public string defaultValue { get; set; }
        public string rawValue
        {
            get
            {
                return m_strRawValue;
            }
            set
            {
                // Equal formatted forms leave both the stored string and m_bChanged untouched.
                if (getFormatedValue(rawValue) != getFormatedValue(value))
                {
                    m_strRawValue = value;
                    m_bChanged = true;
                }
            }
        }
        public bool isChanged() { return m_bChanged; }
        public virtual string getFormatedValue(string a_strValue) { return a_strValue; }
        public Control controlObject { get; set; }
        public string function { get; set; }
	    #endregion Eigenschaften
    }

    internal class CVisualNumber : CVisualObject
    {
        #region Konstruktion
        public CVisualNumber() { }
		#endregion Konstruktion
    
	    #region Eigenschaften
        public int format {get; set;}
        public override string getFormatedValue(string a_strValue)
        {
            // Commas become dots before invariant parsing. With format 2, "1,234" and "1.2349"
            // both give 1.23, so switching between them is no change. The output uses the current
            // culture's separator.
            return double.Parse(a_strValue.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture).ToString("0." + new string('0', format));
        }
	    #endregion Eigenschaften
    }
}
