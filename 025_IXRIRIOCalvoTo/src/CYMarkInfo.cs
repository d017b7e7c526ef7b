/*
 * Ties a Y value to a line graph and caches its screen Y, converted once through that graph's Y
 * axis, so marks can be sorted by their position on screen.
 */
using System;

namespace IXRIRIO.CalvoTo
{
    class CYMarkInfo : IComparable
    {
        private CLineGraph m_graph;
        private double m_fY;
        private float m_fScreenY;

        public CYMarkInfo(double a_fY, CLineGraph a_graph)
        {
            m_graph = a_graph;
            m_fY = a_fY;
            m_fScreenY = m_graph.YAxe.convertValueYToScreenY(m_fY);
        }

        public double Y
        {
            get { return m_fY; }
        }
        public CYAxe yaxe
        {
            get { return m_graph.YAxe; }
        }
        public CLineGraph graph
        {
            get { return m_graph; }
        }
        public float screenY
        {
            get { return m_fScreenY;  }
        }

        public int CompareTo(object o)
        {
            // Orders by cached screen Y, ascending; the argument must be a CYMarkInfo or the cast
            // throws.
            return m_fScreenY.CompareTo(((CYMarkInfo)o).m_fScreenY);
        }
    }
}
