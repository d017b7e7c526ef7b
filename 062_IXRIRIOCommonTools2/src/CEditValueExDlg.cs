/*
 * Lets the user edit one number kept in stored units, while it is shown and typed multiplied by a
 * factor. The constructor adds the special-value labels to the combo box in list order and the
 * manual-entry label last. Combo index i therefore matches special value i, and the last index
 * means manual entry. Value converts between that selection plus the spinner and a stored double.
 * The selection handler enables the spinner only for manual entry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace IXRIRIO.CommonTools2
{
    public partial class CEditValueExDlg : Form
    {
        private IList<KeyValuePair<double, string>> m_specialValues;
        private int m_nKomma;
        private double m_fMin;
        private double m_fMax;
        /// <summary>
        /// Multiplier from stored to displayed units: the spinner limits and the range label show
        /// stored values times this, and Value divides it back out.
        /// </summary>
        private double m_fFactor;
        
        #region public properties
        
        public double Value
        {
          get
          {
              if (m_ctrlComboBox.SelectedIndex == (m_ctrlComboBox.Items.Count - 1))
              { // Benutzer eingabe
                  // Manual entry converts back to stored units, e.g. a spinner value of 250.0 with
                  // factor 100 gives 2.5.
                  return (double)m_ctrlNumericUpDown.Value / m_fFactor;
              }
              else
              {
                  for (int i = 0; i < m_specialValues.Count; ++i)
                  {
                      // Matches by label text, so if two special values share a label, the first
                      // one in the list wins.
                      if (m_ctrlComboBox.SelectedItem.ToString() == m_specialValues[i].Value)
                      {
                          return m_specialValues[i].Key;
                      }
                  }
              }

              // Reached when the selected text matches no special-value label.
              return Double.NaN;
          }

            set
            {
                for (int i = 0; i < m_specialValues.Count; ++i)
                {
                    // Uses a 1e-8 tolerance instead of exact equality, so a value that went
                    // through floating-point arithmetic still finds its special value.
                    if (Math.Abs(value - m_specialValues[i].Key) < 0.00000001)
                    {
                        m_ctrlComboBox.SelectedIndex = i;
                        m_ctrlNumericUpDown.Enabled = false;
                        // Sets the disabled spinner to the scaled minimum, which always lies
                        // within its range.
                        m_ctrlNumericUpDown.Value = (decimal)(m_fMin * m_fFactor);

                        return;
                    }
                }

                m_ctrlNumericUpDown.Enabled = true;
                m_ctrlComboBox.SelectedIndex = m_ctrlComboBox.Items.Count - 1;
                // The scaled value must lie between the spinner's Minimum and Maximum, or
                // NumericUpDown throws ArgumentOutOfRangeException.
                m_ctrlNumericUpDown.Value = (decimal)(value * m_fFactor);
            }
        }

        #endregion

        public CEditValueExDlg(string a_strName, string a_strUnit, double a_fFactor, IList<KeyValuePair<double, string>> a_specialValues, double a_fMin, double a_fMax, string a_strManuel, int a_nKomma)
        {
            InitializeComponent();
            CStaticLanguage.rm.initForm(this);

            m_nKomma = a_nKomma;
            m_fMin = a_fMin;
            m_fMax = a_fMax;
            m_specialValues = a_specialValues;
            m_fFactor = a_fFactor;

            m_ctrlNumericUpDown.Minimum = (decimal)(m_fMin * m_fFactor);
            m_ctrlNumericUpDown.Maximum = (decimal)(m_fMax * m_fFactor);
            m_ctrlNumericUpDown.DecimalPlaces = m_nKomma;
            // One step is one unit of the last shown decimal, e.g. 2 decimals give 0.01.
            m_ctrlNumericUpDown.Increment = (decimal)(Math.Pow(0.1, m_nKomma));

            m_ctrlNameLabel2.Text = a_strName;
            m_ctrlUnitLabel.Text = a_strUnit;
            // Uses exactly m_nKomma decimals and the invariant culture, e.g. min 0, max 10, factor
            // 100 and 1 decimal give "0.0..1000.0".
            m_ctrlRangeLabel2.Text =
                (a_fMin * m_fFactor).ToString("0." + new string('0', m_nKomma), CultureInfo.InvariantCulture) + ".." +
                (a_fMax * m_fFactor).ToString("0." + new string('0', m_nKomma), CultureInfo.InvariantCulture);

            for (int i = 0; i < a_specialValues.Count; ++i)
            {
                m_ctrlComboBox.Items.Add(a_specialValues[i].Value);
            }

            m_ctrlComboBox.Items.Add(a_strManuel);
        }

        private void m_ctrlComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_ctrlNumericUpDown.Enabled = (m_ctrlComboBox.SelectedIndex == (m_ctrlComboBox.Items.Count - 1));
        }
    }
}
