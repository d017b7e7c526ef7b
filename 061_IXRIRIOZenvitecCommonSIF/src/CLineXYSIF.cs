using System;
using System.Windows.Forms;
using System.Drawing;

//BaseTools
using IXRIRIO.CalvoTo;

//Communication Tools
using IXRIRIO.SdcCOMInterface;
using IXRIRIO.TroFileManager;
using IXRIRIO.DeviceModule;
using IXRIRIO.TurboDataSet;

namespace IXRIRIO.ZenvitecCommonSIF
{
	/// <summary>
	/// Common CalvoTo SIF.
	/// </summary>
	public class CLineXYSIF : IfSIF, IDisposable
	{
		/// <summary>
		/// CalvoTo control, which displays the results.
		/// </summary>
		protected CIGfTVControl m_ctrlCalvoToControl = null;

		/// <summary>
		/// If true, then default values for axes and graphs are applied when the next
		/// data normally would be set. Further it is forced that the data is read from
		/// the recorder.
		/// </summary>
		protected bool m_bApplyDefaultValues = true;

		/// <summary>
		///  Return the CALVOTO to control the correct reading of the scroll disk.
		/// </summary>
		public CIGfTVControl control 
		{
			get {return m_ctrlCalvoToControl;}
		}

		/// <summary>
		///  Create the control for displaying the data of this SIF.
		/// </summary>
		/// <param name="a_dataList">Creation data.</param>
		/// <returns>View.</returns>
		/// <exception cref="System.InvalidOperationException">Thrown when the view was created already.</exception>
		virtual public System.Windows.Forms.Control create(string a_strApplicationTitle, CParameterDataList a_dataList)
		{
			if(null != m_ctrlCalvoToControl)
			{
				throw(new System.InvalidOperationException());
			} // if CALVOTO

			int nOffset = 0;
			nOffset = createInternal(a_dataList, ref nOffset);
			m_bApplyDefaultValues = true;
			return m_ctrlCalvoToControl;
		} // create

		protected int createInternal(CParameterDataList a_dataList, ref int a_nOffset)
		{
			m_ctrlCalvoToControl = new CIGfTVControl();

			m_ctrlCalvoToControl.MinimumSize = new System.Drawing.Size(500, 275);
			m_ctrlCalvoToControl.Location = new Point(0, 0);

			//graph name
			m_ctrlCalvoToControl.layoutManager.graphName = new CGraphName(a_dataList[a_nOffset].Value); a_nOffset++;

			//value table available, if not 0
			m_ctrlCalvoToControl.valueTableAvailable = (0 != a_dataList[a_nOffset].intValue);
			a_nOffset++;

			//x axes
			m_ctrlCalvoToControl.layoutManager.XAxe = new CXAxe(
				a_dataList[a_nOffset + 2].doubleValue, a_dataList[a_nOffset + 3].doubleValue, a_dataList[a_nOffset + 4].doubleValue, a_dataList[a_nOffset + 5].doubleValue, a_dataList[a_nOffset + 6].doubleValue,
				a_dataList[a_nOffset + 7].Value);
			m_ctrlCalvoToControl.layoutManager.XAxe.name = a_dataList[a_nOffset].Value;a_nOffset++;
			m_ctrlCalvoToControl.layoutManager.XAxe.unit = a_dataList[a_nOffset].Value;a_nOffset++;
						
			a_nOffset += 6; //the following are the default x values

			//access the number of y axes
			int nYAxes = a_dataList[a_nOffset].intValue;
			a_nOffset++;
			//unlock y only with more than one y axis
			m_ctrlCalvoToControl.unlockYAvailable = (nYAxes > 1);
			CYAxe []yAxes = new CYAxe[nYAxes];
			for(int i = 0; i < nYAxes; i++)
			{
				yAxes[i] = new CYAxe(
					a_dataList[a_nOffset + 2].doubleValue, a_dataList[a_nOffset + 3].doubleValue, a_dataList[a_nOffset + 4].doubleValue, a_dataList[a_nOffset + 5].doubleValue, a_dataList[a_nOffset + 6].doubleValue, a_dataList[a_nOffset + 7].Value);
				yAxes[i].name = a_dataList[a_nOffset].Value;
				yAxes[i].unit = a_dataList[a_nOffset + 1].Value;
				a_nOffset += 8;
			} // for
			m_ctrlCalvoToControl.layoutManager.YAxes = yAxes;

			//comment
			m_ctrlCalvoToControl.layoutManager.comment = new CComment(a_dataList[a_nOffset].Value); a_nOffset++;
			//show legend, if not 0
			m_ctrlCalvoToControl.layoutManager.showLegend = (0 != a_dataList[a_nOffset].intValue);
			a_nOffset++;
			//enable legend buttons, if 1
			m_ctrlCalvoToControl.layoutManager.enableLegendButtons = (1 == a_dataList[a_nOffset].intValue);
			a_nOffset++;
			
			//num grids
			m_ctrlCalvoToControl.layoutManager.grids = new CGrid[a_dataList[a_nOffset].intValue];
			a_nOffset++;

			for(int i = 0; i < m_ctrlCalvoToControl.layoutManager.grids.Length; i++)
			{
				m_ctrlCalvoToControl.layoutManager.grids[i] = new CGrid();
				m_ctrlCalvoToControl.layoutManager.grids[i].color = a_dataList[a_nOffset].colorValue;
				a_nOffset++;
				m_ctrlCalvoToControl.layoutManager.grids[i].YAxe = m_ctrlCalvoToControl.layoutManager.YAxes[a_dataList[a_nOffset].intValue];
				a_nOffset++;
			} // for

			return a_nOffset;
		} // createInternal

		protected event WM_UpdateDelegate m_WM_UpdateEvent;
		protected event WM_PrintDelegate m_WM_PrintEvent;

		/// <summary>
		/// Return the invalidate event.
		/// </summary>
		virtual public WM_UpdateDelegate WM_UpdateEvent
		{
			set {m_WM_UpdateEvent = value;}
			get {return m_WM_UpdateEvent;}
		}

		/// <summary>
		/// Return the print event.
		/// </summary>
		virtual public WM_PrintDelegate WM_PrintEvent
		{
			set {m_WM_PrintEvent = value;}
			get {return m_WM_PrintEvent;}
		}

		/// <summary>
		/// Bring the SIF to the foreground.
		/// </summary>
		virtual public void show() {}
		/// <summary>
		/// Push the SIF to the background.
		/// </summary>
		virtual public void hide() {}

		/// <summary>
		/// Update the complete SIF, for example for the first call.
		/// </summary>
		/// <param name="a_dataList">All data.</param>
		virtual public void updateToSIF(CParameterDataList a_dataList)
		{
			int nIndex = 0;

			//graphs
			var graphs= new CLineGraph[a_dataList[nIndex].intValue];
			nIndex++;
			if(graphs.Length != m_ctrlCalvoToControl.layoutManager.graphs.Length)
			{
				m_bApplyDefaultValues = true;
			} // if

			//legend buttons
			if(!m_ctrlCalvoToControl.layoutManager.enableLegendButtons)
			{
				m_bApplyDefaultValues = true;
			} // if
			

			for(int i = 0; i < graphs.Length; i++)
			{
				graphs[i] = new CLineGraph();

				//m_strID, 
				graphs[i].name = a_dataList[nIndex].Value;
				nIndex++;
				// m_strShortName, 
				graphs[i].shortName = a_dataList[nIndex].Value;
				nIndex++;
				// m_nYAxisNumber, 
				graphs[i].YAxe = m_ctrlCalvoToControl.layoutManager.YAxes[a_dataList[nIndex].intValue];
				nIndex++;

				if(m_bApplyDefaultValues)
				{
					// m_color, 
					graphs[i].color = a_dataList[nIndex].colorValue;
					nIndex++;
					// m_DashStyle, 
					graphs[i].dashStyle = (TDashStyle)a_dataList[nIndex].intValue;
					nIndex++;
					// m_DrawPointStyle 
					graphs[i].drawPointStyle = (TDrawPointStyles)a_dataList[nIndex].intValue;
					nIndex++;
					// m_Tension);
					graphs[i].tension = (float)a_dataList[nIndex].doubleValue;
					nIndex++;
				} // if
				else
				{
					graphs[i].color = m_ctrlCalvoToControl.layoutManager.graphs[i].color;
					graphs[i].dashStyle = ((CLineGraph)m_ctrlCalvoToControl.layoutManager.graphs[i]).dashStyle;
					graphs[i].drawPointStyle = ((CLineGraph)m_ctrlCalvoToControl.layoutManager.graphs[i]).drawPointStyle;
					graphs[i].tension = ((CLineGraph)m_ctrlCalvoToControl.layoutManager.graphs[i]).tension;
					nIndex += 4;
				} // else

				//points
				int nPointCount = a_dataList[nIndex].intValue;
				nIndex++;

				for(int j = 0; j < nPointCount; j++)
				{
					bool bValid = true;
					if(a_dataList[nIndex].Value == "" || a_dataList[nIndex + 1].Value == "")
					{
						bValid = false;
					} // if

					graphs[i].points.Add(
						new CGraphPoint(a_dataList[nIndex].doubleValue, a_dataList[nIndex + 1].doubleValue, bValid));
					nIndex += 2;
				} // for
			} // for

			m_bApplyDefaultValues = false;
			m_ctrlCalvoToControl.layoutManager.graphs = graphs;

			m_ctrlCalvoToControl.calculateLayout(m_bReaded);
			m_bReaded = false;
			m_ctrlCalvoToControl.invalidateNow();
		} // updateToSIF

		/// <summary>
		/// Update from SIF.
		/// </summary>
		/// <param name="a_dataList">Data.</param>
		virtual public void updateFromSIF(CParameterDataList a_dataList)
		{
			int nIndex = 0;

			//Graph Name
			m_ctrlCalvoToControl.layoutManager.graphName = new CGraphName(a_dataList[nIndex].Value);
			nIndex++;

			//x Axis Name
			m_ctrlCalvoToControl.layoutManager.XAxe.name = a_dataList[nIndex].Value;
			nIndex++;
			
			//y Axis Name
			foreach(CYAxe yAxe in m_ctrlCalvoToControl.layoutManager.YAxes)
			{
				yAxe.name = a_dataList[nIndex].Value;
				nIndex++;
			} // foreach


			// Comment
			m_ctrlCalvoToControl.layoutManager.comment = new CComment(a_dataList[nIndex].Value);
			nIndex++;
			
			//graphs
			foreach(CGraph graph in m_ctrlCalvoToControl.layoutManager.graphs)
			{
				//m_strID, 
				graph.name = a_dataList[nIndex].Value;
				nIndex++;
				// m_strShortName, 
				graph.shortName = a_dataList[nIndex].Value;
				nIndex++;
			} // foreach

			m_ctrlCalvoToControl.calculateLayout(true);
			m_ctrlCalvoToControl.invalidateNow();
		} // updateFromSIF
 

		/// <summary>
		/// Internal. Print all raster and the scroll.
		/// </summary>
		/// <param name="a_g"></param>
		/// <param name="a_Rect">Area to print.</param>
		virtual public void print(System.Drawing.Graphics a_g, Rectangle a_Rect)
		{
			m_ctrlCalvoToControl.print(a_g, a_Rect);
		} // print

		/// <summary>
		/// If true, then the min, max values must be read out as well.
		/// </summary>
		private bool m_bReaded = false;

		/// <summary>
		/// Received data from the SIF.
		/// </summary>
		/// <param name="a_dataList">Message list with all the data to be read.</param>
		/// <param name="a_ProgressDelegate">Progress bar.</param>
		virtual public bool read(CParameterDataList a_dataList, progressDelegate a_ProgressDelegate) 
		{
			//X and Y must be read out
			m_bReaded = true;
            return true;
		} // read

		/// <summary>
		/// Send data to the SIF.
		/// </summary>
		/// <param name="a_dataList">Message list with all the data to be send.</param>
		/// <param name="a_ProgressDelegate">Progress bar.</param>
		virtual public bool write(CParameterDataList a_dataList, progressDelegate a_ProgressDelegate) 
		{
			return true;
		} // write

		/// <summary>
		/// If >= 0, then the read bar in the SIF can be automaticly increased item by item.
		/// </summary>
		virtual public int getReadItemCount() {return 0;} 

		/// <summary>
		/// If >= 0, then the write bar in the SIF can be automaticly increased item by item.
		/// </summary>
		virtual public int getWriteItemCount() {return 0;} //-1 = no progress bar

		/// <summary>
		/// Called from Zenvitec Input plant, if an online/offline state is changed, depended on the
		/// mode, other interactions are possible, for example reading min/max from the measure unit,
		/// when we are in online state.
		/// </summary>
		/// <param name="a_bOnline"></param>
		virtual public void setOperatingMode(bool a_bOnline) {}

        /// <summary>
		/// For fall back.
		/// </summary>
		protected string m_strLanguage = "eng";

		/// <summary>
		/// Set the actual language.
		/// </summary>
		virtual public void setLanguage(string a_strLanguage)
		{
			if(m_strLanguage != a_strLanguage)
			{
				m_strLanguage = a_strLanguage;
				if(null != m_ctrlCalvoToControl)
				{
					m_ctrlCalvoToControl.setLanguage(a_strLanguage);
					m_WM_UpdateEvent(EventArgs.Empty, this);
				} // if
			} // if
		} // setLanguage

		virtual public void setCommunication(ISdcCOMInterface a_Sdc) {}

		/// <summary>
		/// Internal. Read the SIF data from a file.
		/// </summary>
		/// <param name="a_file">File.</param>
		virtual public void readFromFile(CTroFile a_file)
		{
			m_bReaded = true;
		} // readFromFile

		/// <summary>
		/// Internal. Write the SIF data to a file.
		/// </summary>
		/// <param name="a_file">File.</param>
		virtual public void writeToFile(CTroFile a_file) {}

		/// <summary>
		/// Returns if there are modified data since the last read or write.
		/// </summary>
		virtual public bool checkModified() {return false;}

		/// <summary>
		/// Reinitialize command used by the scroll disk manager to inform the scroll disk of new diagrammm descriptions and data.
		/// </summary>
		virtual public void reinitialize()
		{
			m_bApplyDefaultValues = true;
			m_bReaded = true;
			m_ctrlCalvoToControl.XLines.Clear();
			m_ctrlCalvoToControl.invalidateNow();
		} // reinitialize

		/// <summary>
		/// This method is called from TroEditor if this special data should be used as inport or export,
		/// It is in the normal case a trovisview.
		/// </summary>
		/// <param name="a_dataSet">DAta set to export to.</param>
		virtual public void exportToDataSet(CTurboDataSet a_dataSet) {}

		/// <summary>
		/// Free the native resources.
		/// </summary>
		public virtual void Dispose()
		{
			if(null != m_ctrlCalvoToControl)
			{
				m_ctrlCalvoToControl.Dispose();
				m_ctrlCalvoToControl = null;
			} // if
		} // Dispose
	} // CLineXYSIF
} // IXRIRIO.ZenvitecCommonSIF
