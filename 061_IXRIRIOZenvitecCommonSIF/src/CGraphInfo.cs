/*
 * Pairs one graph with the parameter IDs, communication IDs and scale factors that its points are
 * built from. It also keeps the graph's color and, for line graphs, its dash style, point style
 * and tension as they were when this object was made. The reading code walks the ID lists by a
 * shared index to build one point per ID. applyDefaults puts the stored look back before new data
 * arrive.
 */
using IXRIRIO.CalvoTo;
using System.Collections.Generic;
using System.Drawing;

namespace IXRIRIO.ZenvitecCommonSIF
{
	public class CGraphInfo
	{
		private CGraph m_graph;
		private Color m_defaultColor;
		private float m_fDefaultTension;
		private TDashStyle m_DefaultDashStyle;
		private TDrawPointStyles m_DefaultDrawPointStyle;
		private double m_fConvertFactorX = 1.0;
		private double m_fConvertFactorY = 1.0;
		private List<int> m_nXParameterIDs = new List<int>();
		private List<int> m_nYParameterIDs = new List<int>();
		private List<int> m_nXCommIDs = new List<int>();
		private List<int> m_nYCommIDs = new List<int>();

		/// <summary>
		/// Null ID sequences leave the matching list empty. Defaults are read from the graph here,
		/// so the graph must be fully styled before construction. A graph swapped in later through
		/// a setter keeps the old defaults.
		/// </summary>
		public CGraphInfo
		(
			CGraph a_graph, 
			IEnumerable<int> a_nXPartameterIDs, 
			IEnumerable<int> a_nYPartameterIDs, 
			double a_fConvertFactorX,
			double a_fConvertFactorY,
			IEnumerable<int> a_nXCommIDs,
			IEnumerable<int> a_nYCommIDs
		)
		{
			m_graph = a_graph;
			if(a_nXPartameterIDs != null)
			{
				m_nXParameterIDs.AddRange(a_nXPartameterIDs);
			}
			if(a_nYPartameterIDs != null)
			{
				m_nYParameterIDs.AddRange(a_nYPartameterIDs);
			}
			m_fConvertFactorX = a_fConvertFactorX;
			m_fConvertFactorY = a_fConvertFactorY;
			if(a_nXCommIDs != null)
			{
				m_nXCommIDs.AddRange(a_nXCommIDs);
			}
			if(a_nYCommIDs != null)
			{
				m_nYCommIDs.AddRange(a_nYCommIDs);
			}

			// default-Einstellung speichern
			m_defaultColor = m_graph.color;
			if(m_graph is CLineGraph)
			{
				m_DefaultDashStyle = lineGraph.dashStyle;
				m_DefaultDrawPointStyle = lineGraph.drawPointStyle;
				m_fDefaultTension = lineGraph.tension;
			}
		}

		/// <summary>
		/// Non-line graphs get only their color back. Every graph is made visible again, even one
		/// that was hidden on purpose.
		/// </summary>
		public void applyDefaults()
		{
			m_graph.color = m_defaultColor;
			if(m_graph is CLineGraph)
			{
				lineGraph.dashStyle = m_DefaultDashStyle;
				lineGraph.drawPointStyle = m_DefaultDrawPointStyle;
				lineGraph.tension = m_fDefaultTension;
			}

			m_graph.visible = true;
		}

		public double convertFactorX
		{
			get
			{
				return m_fConvertFactorX;
			}
			set
			{
				m_fConvertFactorX = value;
			}
		}

		public double convertFactorY
		{
			get
			{
				return m_fConvertFactorY;
			}
			set
			{
				m_fConvertFactorY = value;
			}
		}

		/// <summary>
		/// Returns null when the held graph is not a line graph. The setter replaces the graph
		/// whatever its type, just like the graph and barGraph setters.
		/// </summary>
		public CLineGraph lineGraph
		{
			get
			{
				return m_graph as CLineGraph;
			}
			set
			{
				m_graph = value;
			}
		}

		public CBarGraph barGraph
		{
			get
			{
				return m_graph as CBarGraph;
			}
			set
			{
				m_graph = value;
			}
		}

		public CGraph graph
		{
			get
			{
				return m_graph;
			}
			set
			{
				m_graph = value;
			}
		}

		/// <summary>
		/// The list itself is returned, so a caller that changes it changes this object's IDs.
		/// </summary>
		public List<int> XParameterIDs
		{
			get
			{
				return m_nXParameterIDs;
			}
			set
			{
				m_nXParameterIDs = value;
			}
		}

		public List<int> YParameterIDs
		{
			get
			{
				return m_nYParameterIDs;
			}
			set
			{
				m_nYParameterIDs = value;
			}
		}

		public List<int> XCommIDs
		{
			get
			{
				return m_nXCommIDs;
			}
			set
			{
				m_nXCommIDs = value;
			}
		}

		public List<int> YCommIDs
		{
			get
			{
				return m_nYCommIDs;
			}
			set
			{
				m_nYCommIDs = value;
			}
		}
	}

	public enum TVisualObjectType
	{
		NONE,
		IMAGE,
		TEXT,
		VALUE,
		BUTTON
	}
}
