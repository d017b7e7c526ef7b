/*
 * Holds one data series for a graph: its point collection, the X and Y axes it is plotted against,
 * a color, a name and a flags word. Each boolean property reads or sets one bit of that flags
 * word, so flags and the boolean properties are two views of the same state. processOffsets uses
 * the automaticXOffsetTrim bit to shift the series once so that its X values start at zero, and
 * then clears the bit.
 */
using System;
using System.Drawing;

namespace IXRIRIO.CommonTools2
{
    public class CGraphPresentation
    {
        private CGraphPointCollection m_GraphData;
        private CAxe m_XAxe;
        private CAxe m_YAxe;
        private TGraphPresentationFlags m_Flags;
        private Color m_Color;
        private String m_strName = "";

        /// <summary>
        /// Stores each argument as given, with no validation.
        /// </summary>
        public CGraphPresentation(CGraphPointCollection a_GraphData, CAxe a_XAxe, CAxe a_YAxe, TGraphPresentationFlags a_Flags, Color a_Color, String a_strName)
        {
            m_GraphData = a_GraphData;
            m_XAxe = a_XAxe;
            m_YAxe = a_YAxe;
            m_Flags = a_Flags;
            m_Color = a_Color;
            m_strName = a_strName;
        }

        /// <summary>
        /// Shifts all points so the smallest X among the active points becomes 0. For example,
        /// active X values 5 and 7 with an inactive point at 2 become 0, 2 and -3. Inactive points
        /// are shifted too, but they do not take part in finding the minimum.
        /// </summary>
        public void processOffsets()
        {
            if (!automaticXOffsetTrim)
                return;

            double fMin = Double.MaxValue;

            foreach (CGraphPoint point in m_GraphData)
            {
                if (point.bActive)
                    fMin = Math.Min(point.X, fMin);
            }

            // If no point is active, the sentinel stays at Double.MaxValue. Then nothing is
            // shifted and the flag stays set, so a later call tries again.
            if (fMin == Double.MaxValue)
                return;

            for (int nIndex = 0; nIndex < m_GraphData.Count; nIndex++)
            {
                CGraphPoint point = m_GraphData[nIndex];

                // Each entry is replaced by a new point with the shifted X and the same Y and
                // active state.
                m_GraphData[nIndex] = new CGraphPoint(point.X - fMin, point.Y, point.bActive);
            }
            // Clearing the bit makes the shift happen only once; later calls return at once until
            // the property is set again.
            automaticXOffsetTrim = false;
        }

        public CGraphPointCollection graphData
        {
            get { return m_GraphData; }
            set { m_GraphData = value; }
        }

        public CAxe XAxe
        {
            get { return m_XAxe; }
            set { m_XAxe = value; }
        }

        public CAxe YAxe
        {
            get { return m_YAxe; }
            set { m_YAxe = value; }
        }

        public TGraphPresentationFlags flags
        {
            get { return m_Flags; }
            set { m_Flags = value; }
        }

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public bool showAxis
        {
            // Each flag property's getter tests its bit. Its setter ORs the bit in or clears it
            // with AND NOT, leaving every other bit unchanged.
            get { return ((m_Flags & TGraphPresentationFlags.ShowAxis) != 0); }
            set
            {
                if (value)
                    m_Flags |= TGraphPresentationFlags.ShowAxis;
                else
                    m_Flags &= ~TGraphPresentationFlags.ShowAxis;
            }
        }

        public bool showGridX
        {
            get { return ((m_Flags & TGraphPresentationFlags.ShowGridX) != 0); }
            set
            {
                if (value)
                    m_Flags |= TGraphPresentationFlags.ShowGridX;
                else
                    m_Flags &= ~TGraphPresentationFlags.ShowGridX;
            }
        }

        public bool showGridY
        {
            get { return ((m_Flags & TGraphPresentationFlags.ShowGridY) != 0); }
            set
            {
                if (value)
                    m_Flags |= TGraphPresentationFlags.ShowGridY;
                else
                    m_Flags &= ~TGraphPresentationFlags.ShowGridY;
            }
        }

        public bool autoScaleY
        {
            get { return ((m_Flags & TGraphPresentationFlags.autoScaleY) != 0); }
            set
            {
                if (value)
                    m_Flags |= TGraphPresentationFlags.autoScaleY;
                else
                    m_Flags &= ~TGraphPresentationFlags.autoScaleY;
            }
        }

        public bool dataIsRelativ
        {
            get { return ((m_Flags & TGraphPresentationFlags.DataIsRelativ) != 0); }
            set
            {
                if (value)
                    m_Flags |= TGraphPresentationFlags.DataIsRelativ;
                else
                    m_Flags &= ~TGraphPresentationFlags.DataIsRelativ;
            }
        }

        public bool showPoints
        {
            get { return ((m_Flags & TGraphPresentationFlags.ShowPoints) != 0); }
            set
            {
                if (value)
                    m_Flags |= TGraphPresentationFlags.ShowPoints;
                else
                    m_Flags &= ~TGraphPresentationFlags.ShowPoints;
            }
        }

        public bool automaticXOffsetTrim
        {
            get { return ((m_Flags & TGraphPresentationFlags.automaticXOffsetTrim) != 0); }
            set
            {
                if (value)
                    m_Flags |= TGraphPresentationFlags.automaticXOffsetTrim;
                else
                    m_Flags &= ~TGraphPresentationFlags.automaticXOffsetTrim;
            }
        }

        public bool increasing
        {
            get { return ((m_Flags & TGraphPresentationFlags.increasing) != 0); }
            set
            {
                if (value)
                    m_Flags |= TGraphPresentationFlags.increasing;
                else
                    m_Flags &= ~TGraphPresentationFlags.increasing;
            }
        }

        public bool decreasing
        {
            get { return ((m_Flags & TGraphPresentationFlags.decreasing) != 0); }
            set
            {
                if (value)
                    m_Flags |= TGraphPresentationFlags.decreasing;
                else
                    m_Flags &= ~TGraphPresentationFlags.decreasing;
            }
        }

        public String name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }
    }
}
