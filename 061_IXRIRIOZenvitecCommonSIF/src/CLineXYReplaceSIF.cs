/*
 * Shows line graphs in which each point comes from one X device value and one Y device value. The
 * points are filled by a device read, from a saved file, or by an online thread. create reads the
 * graph setup from a flat parameter list into CGraphInfo entries. reinitialize resets the axes and
 * adds one invalid placeholder point per ID, which read and readFromFile then overwrite.
 * writeToFile stores the points back divided by the scale factors. Online updating runs only while
 * the view is both online and shown, and the communication adapter may be set only while offline.
 */
using IXRIRIO.BaseInterfaces;
using IXRIRIO.DeviceModule;
using IXRIRIO.CalvoTo;
using IXRIRIO.SdcCOMInterface;
using IXRIRIO.TroFileManager;
using IXRIRIO.TurboDataSet;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace IXRIRIO.ZenvitecCommonSIF
{
	/*
	Parameterliste der Visualisierung

	Item 0: 	String -> Exportname der Visualisierung in TrendAnalysis

	Nach den Parametern der Darstellung folgt ein Integer-Wert, in dem die Anzahl der CGraphInfo-Einträge angegeben ist.
	Danach folgen für jeden Graphen 23 Einträge (21 Einträge bei älteren Dateiversionen) wie folgt:
		1 	- String 	- Graphenname
		2 	- String 	- Graphen-Kurzname
		3 	- Int 	- Index der Y-Achse in der Layout-Y-Achsenliste
		4 	- Int 	- Linienfarbe als RGB-Wert
		5 	- Int 	- Gestrichelung (Liniengraphen)
		6 	- Int 	- Punkt-Darstellung (Liniengraphen)
		7 	- Double 	- tension
		8 	- Int 	- Parameter-ID X-Wert 1
		9 	- Int 	- Parameter-ID X-Wert n
		10 	- Int 	- Parameter-ID X-Wert-Step
		11 	- Double 	- Konvertfaktor X-Wert
		12 	- Int (optional) 	- Fehlt bei älteren Dateiversionen
		13 	- Int 	- Kommunikations-ID X-Wert 1
		14 	- Int 	- Kommunikations-ID X-Wert n
		15 	- Int 	- Kommunikations-ID X-Wert-Step
		16 	- Int 	- Parameter-ID Y-Wert 1
		17 	- Int 	- Parameter-ID Y-Wert n
		18 	- Int 	- Parameter-ID Y-Wert-Step
		19 	- Double 	- Konvertfaktor Y-Wert
		20 	- Int (optional) 	- Fehlt bei älteren Dateiversionen
		21 	- Int 	- Kommunikations-ID Y-Wert 1
		22 	- Int 	- Kommunikations-ID Y-Wert n
		23 	- Int 	- Kommunikations-ID Y-Wert-Step
	*/

	public class CLineXYReplaceSIF : CLineXYSIF
	{
		/// <summary>
		/// Table name used by exportToDataSet, taken from item 0 of the create list.
		/// </summary>
		private string m_strExportName = "";
		/// <summary>
		/// One entry per graph, in the same order as the graphs handed to the layout manager.
		/// </summary>
		private CGraphInfo[] m_graphInfos;

		protected IfProtocolAdapter m_protocolAdapter;
		/// <summary>
		/// Set by a device read or when the online thread starts. Cleared by loading, saving or
		/// reinitializing, and reported by checkModified.
		/// </summary>
		protected bool m_bChanged;
		protected CLineReplaceOnlineThread m_OnlineThread;
		protected bool m_bOnline;
		protected bool m_bVisible;

		#region Initialisierung

		/// <summary>
		/// Throws if a control already exists, so each instance can be created only once.
		/// </summary>
		public override Control create(string a_strApplicationTitle, CParameterDataList a_dataList)
		{
			if(m_ctrlCalvoToControl != null)
			{
				throw new InvalidOperationException();
			}

			m_strExportName = a_dataList[0].Value;

			int i = 1;

			// Parameter der Darstellung lesen
			i = createInternal(a_dataList, ref i);

			// Gesamtzahl aller Graphen
			CLineGraph[] aGraphs = new CLineGraph[a_dataList[i].intValue];
			i++;

			// Tells file versions apart by length. If the items left after the graph count split
			// evenly into 23 per graph, the optional entries 12 and 20 are present and get
			// skipped. For example, 2 graphs with 46 remaining items give true, and with 42 give
			// false.
			bool versionFlag = (a_dataList.Count - i) % 23 == 0;

			// Graph-Konfiguration in den Graph-Info-Feldern
			// Informationen, die zwar aus einer Datei gelesen werden können, aber für die kein Platz im Layoutmanager ist, werden im Graphinfo-Feld gespeichert.
			m_graphInfos = new CGraphInfo[aGraphs.Length];
			for (int j = 0; j < aGraphs.Length; j++)
			{
				aGraphs[j] = new CLineGraph();
				aGraphs[j].name = a_dataList[i].Value;
				++i;
				aGraphs[j].shortName = a_dataList[i].Value;
				++i;
				// The stored number indexes the layout's Y axis list, so that axis must already
				// exist.
				aGraphs[j].YAxe = m_ctrlCalvoToControl.layoutManager.YAxes[a_dataList[i].intValue];
				++i;
				aGraphs[j].color = a_dataList[i].colorValue;
				++i;
				aGraphs[j].dashStyle = (TDashStyle)a_dataList[i].intValue;
				++i;
				aGraphs[j].drawPointStyle = (TDrawPointStyles)a_dataList[i].intValue;
				++i;
				aGraphs[j].tension = (float)a_dataList[i].doubleValue;
				++i;

				double fConvertX = 1.0;

				List<int> nXParamIds = new List<int>();
				// Each ID range is stored as first, last and step and is expanded inclusively:
				// 100, 110, 5 gives 100, 105, 110.
				for (int k = a_dataList[i].intValue; k <= a_dataList[i + 1].intValue; k += a_dataList[i + 2].intValue)
				{
					nXParamIds.Add(k);
				}
				i += 3;
				fConvertX = a_dataList[i].doubleValue;
				++i;
				if (versionFlag)
				{
					++i;
				}
				List<int> nXCommIds = new List<int>();
				for (int k = a_dataList[i].intValue; k <= a_dataList[i + 1].intValue; k += a_dataList[i + 2].intValue)
				{
					nXCommIds.Add(k);
				}
				i += 3;

				List<int> nYParamIds = new List<int>();
				for (int k = a_dataList[i].intValue; k <= a_dataList[i + 1].intValue; k += a_dataList[i + 2].intValue)
				{
					nYParamIds.Add(k);
				}
				i += 3;

				double fConvertY = 1.0;
				fConvertY = a_dataList[i].doubleValue;
				++i;
				if (versionFlag)
				{
					++i;
				}
				List<int> nYCommIds = new List<int>();
				for (int k = a_dataList[i].intValue; k <= a_dataList[i + 1].intValue; k += a_dataList[i + 2].intValue)
				{
					nYCommIds.Add(k);
				}
				i += 3;

				// Built after the graph is styled, so the file's color and line settings become
				// the defaults that applyDefaults restores.
				m_graphInfos[j] = new CGraphInfo(aGraphs[j], nXParamIds, nYParamIds, fConvertX, fConvertY, nXCommIds, nYCommIds);
			}

			// Zuweisung der Graphen an den Layoutmanager
			m_ctrlCalvoToControl.layoutManager.graphs = aGraphs;

			// Darstellung initialisieren
			reinitialize();

			return m_ctrlCalvoToControl;
		}

		#endregion

		#region Interfacemethoden

		/// <summary>
		/// Visibility and online mode together decide, through setOnline, whether the online thread
		/// runs.
		/// </summary>
		public override void show()
		{
			m_bVisible = true;
			setOnline();
		}

		public override void hide()
		{
			m_bVisible = false;
			setOnline();
		}

		/// <summary>
		/// Ignores the data list and only recomputes the layout and redraws.
		/// </summary>
		public override void updateToSIF(CParameterDataList a_dataList)
		{
			m_ctrlCalvoToControl.calculateLayout(false);
			m_ctrlCalvoToControl.invalidateNow();
		}

		// Daten vom Gerät einlesen
		public override bool read(CParameterDataList a_dataList, progressDelegate a_ProgressDelegate)
		{
			// Without an adapter from setCommunication nothing can be read, so false is returned.
			if(m_protocolAdapter == null)
			{
				return false;
			}

			bool bRSTHFlag = false;
			List<string> lstItems;
			Dictionary<int, int> dictItems;

			// dictItems maps each distinct communication ID to its position in the arrays that
			// readGroup returns.
			string strGroupId = createReadGroup(out lstItems, out dictItems);

			string[] aItems = null;
			byte[] aItemStates = null;

			try
			{
			m_protocolAdapter.readGroupAsyncPrepare(strGroupId);

			IXRIRIO.BaseInterfaces.TServerProperties serverProps = m_protocolAdapter.getServerProperties();

			byte nProgress = 0;
			byte nState = 0;
			// Polls the prepared group until it reports 100 percent, waiting four ping times plus
			// two seconds between checks. Progress is scaled to the item count: 50 percent of 40
			// items reports 20.
			while(nProgress < 100)
			{
				Thread.Sleep(serverProps.nPing * 4 + 2000);

				m_protocolAdapter.getAsyncGroupState(strGroupId, out nState, out nProgress);
				a_ProgressDelegate(nProgress * lstItems.Count / 100);
			}

			m_protocolAdapter.readGroup(strGroupId, out aItems, out aItemStates);
			}
			finally
			{
				// The group is cleared even when preparing, polling or reading throws.
				m_protocolAdapter.clearGroup(strGroupId);
			}

			// Daten in die Graphenobjekte schreiben
			foreach(CGraphInfo info in m_graphInfos)
			{
				info.graph.points.Clear();
				// The X communication, Y communication and Y parameter lists are indexed with the
				// same i, so each must have at least as many entries as XParameterIDs.
				for(int i = 0; i < info.XParameterIDs.Count; i++)
				{
					// Werte konvertieren
					string strXHelp = aItems[dictItems[info.XCommIDs[i]]];
					string strYHelp = aItems[dictItems[info.YCommIDs[i]]];

					double fXValue = 0.0;
					double fYValue = 0.0;

					// A nonzero item state makes the whole read return false. A parse failure only
					// marks that point invalid.
					bool bValid = aItemStates[dictItems[info.XCommIDs[i]]] == 0 && aItemStates[dictItems[info.YCommIDs[i]]] == 0;

					if(!bValid)
					{
						bRSTHFlag = true;
					}

					bValid &= double.TryParse(strXHelp, NumberStyles.Float, CultureInfo.InvariantCulture, out fXValue);
					bValid &= double.TryParse(strYHelp, NumberStyles.Float, CultureInfo.InvariantCulture, out fYValue);

					// Raw device values are multiplied by the graph's factors. writeToFile divides
					// by the same factors.
					info.graph.points.Add(new CGraphPoint(fXValue * info.convertFactorX, fYValue * info.convertFactorY, bValid));
				}
			}

			a_ProgressDelegate(aItemStates.Length);

			// The layout refresh runs on the control's thread, invoked there when read runs on
			// another thread.
			MethodInvoker d = delegate
			{
				m_ctrlCalvoToControl.calculateLayout(true);
				m_ctrlCalvoToControl.invalidateNow();
			};
			if(m_ctrlCalvoToControl.InvokeRequired)
			{
				m_ctrlCalvoToControl.Invoke(d);
			}
			else
			{
				d();
			}
			
			m_bChanged = true;
			return !bRSTHFlag;
		}

		public override void setOperatingMode(bool a_bOnline)
		{
			m_bOnline = a_bOnline;
			setOnline();
		}

		// Einstellung der Kommunikationskarte, muss außerhalb des Onlinemodus passieren
		public override void setCommunication(ISdcCOMInterface a_Sdc)
		{
			if(m_bOnline)
			{
				throw new InvalidOperationException("Kommunikation darf nicht im Onlinemodus geändert werden.");
			}
			m_protocolAdapter = a_Sdc.getProtocolAdapter();
		}
		#endregion

		#region save and load

		public override void readFromFile(CTroFile a_file)
		{
			reinitialize();

			// Daten in die Graphenobjekte schreiben
			foreach(CGraphInfo info in m_graphInfos)
			{
				info.graph.points.Clear();
				for(int i = 0; i < info.XParameterIDs.Count; i++)
				{
					// Werte konvertieren
					string strXHelp = a_file.parameterData.getByTroItem(info.XParameterIDs[i].ToString()).Value.Replace(',', '.');
					string strYHelp = a_file.parameterData.getByTroItem(info.YParameterIDs[i].ToString()).Value.Replace(',', '.');

					double fXValue = 0.0;
					double fYValue = 0.0;

					bool bValid = true;

					bValid &= double.TryParse(strXHelp, NumberStyles.Float, CultureInfo.InvariantCulture, out fXValue);
					bValid &= double.TryParse(strYHelp, NumberStyles.Float, CultureInfo.InvariantCulture, out fYValue);

					info.graph.points.Add(new CGraphPoint(fXValue * info.convertFactorX, fYValue * info.convertFactorY, bValid));
				}
			}

			m_ctrlCalvoToControl.calculateLayout(true);
			m_ctrlCalvoToControl.invalidateNow();

			m_bChanged = false;
		}

		public override void writeToFile(CTroFile a_file)
		{			
			foreach(CGraphInfo graphInfo in m_graphInfos)
			{
				for(int i = 0; i < graphInfo.XParameterIDs.Count; i++)
				{
					int nVal = 1;
					// The stored flag is 2 for a visible point and 1 otherwise. Points are taken
					// by the same index as the IDs, which stays aligned because reinitialize and
					// both read methods add one point per ID.
					if(graphInfo.graph.points[i].bVisible)
					{
						nVal = 2;
					}

					// Dividing by the convert factors turns displayed values back into raw device
					// values, the inverse of read and readFromFile.
					a_file.parameterData.add(new CTroParameter(graphInfo.XParameterIDs[i].ToString(), (graphInfo.graph.points[i].X / graphInfo.convertFactorX).ToString(CultureInfo.InvariantCulture), graphInfo.XCommIDs[i].ToString(), nVal));
					a_file.parameterData.add(new CTroParameter(graphInfo.YParameterIDs[i].ToString(), (graphInfo.graph.points[i].Y / graphInfo.convertFactorY).ToString(CultureInfo.InvariantCulture), graphInfo.YCommIDs[i].ToString(), nVal));
				}
			}

			m_bChanged = false;
		}

		#endregion

		#region low-level methods

		// abfragen, ob Daten geändert wurden
		public override bool checkModified()
		{
			return m_bChanged;
		}

		// Graph neu initialisieren
		public override void reinitialize()
		{
			m_ctrlCalvoToControl.layoutManager.XAxe.currentMin = m_ctrlCalvoToControl.layoutManager.XAxe.defaultMin;
			m_ctrlCalvoToControl.layoutManager.XAxe.currentRange = m_ctrlCalvoToControl.layoutManager.XAxe.defaultRange;
			foreach(CYAxe yAxe in m_ctrlCalvoToControl.layoutManager.YAxes)
			{
				yAxe.currentMin = yAxe.defaultMin;
				yAxe.currentRange = yAxe.defaultRange;
			}

			// Placeholder points are invalid (0, 0) until a read replaces them. applyDefaults also
			// undoes color or style changes and shows hidden graphs.
			foreach(CGraphInfo graphInfo in m_graphInfos)
			{
				graphInfo.graph.points.Clear();
				for(int i = 0; i < graphInfo.XParameterIDs.Count; i++)
				{
					// Grundeinstellung, die im Falle einer erfolgreiche Datenübertragung später geändert wird
					graphInfo.graph.points.Add(new CGraphPoint(0.0, 0.0, false));
				}
				// Farbe und Strich-Eigenschaft auf Default
				graphInfo.applyDefaults();
			}

			m_ctrlCalvoToControl.XLines.Clear();

			m_ctrlCalvoToControl.calculateLayout(true);
			m_ctrlCalvoToControl.invalidateNow();

			m_bChanged = false;
		}

		// es die Summe aller zu übertragenden Parameterwerte bekannt gegeben
		public override int getReadItemCount()
		{
			// Counts distinct communication IDs the same way createReadGroup collects them, so the
			// total matches the length of the arrays that read gets back.
			Dictionary<int, int> dictReadItems = new Dictionary<int, int>();

			foreach(CGraphInfo info in m_graphInfos)
			{
				foreach (int i in info.XCommIDs)
				{
					if (!dictReadItems.ContainsKey(i))
					{
						dictReadItems.Add(i, i);
					}
				}
				foreach (int i in info.YCommIDs)
				{
					if (!dictReadItems.ContainsKey(i))
					{
						dictReadItems.Add(i, i);
					}
				}
			}

			return dictReadItems.Count;
		}

		public override void exportToDataSet(CTurboDataSet a_dataSet)
		{
			CTurboDataTable newTable = m_ctrlCalvoToControl.generateDataTable();
			a_dataSet.addTable(newTable);

			a_dataSet.changeTableName(newTable, m_strExportName);
		}

		private void setOnline()
		{
			// The thread runs only while the view is online and shown. It is started once, and
			// stopping it waits for it to end before the reference is dropped.
			bool bOnline = m_bOnline && m_bVisible;

			if(bOnline)
			{
				if(m_OnlineThread == null)
				{
					m_OnlineThread = new CLineReplaceOnlineThread(m_protocolAdapter, this);
					m_OnlineThread.startThread();

					m_bChanged = true;
				}
			}
			else
			{
				if(m_OnlineThread != null)
				{
					m_OnlineThread.stopThread();
					m_OnlineThread.waitForTerminate(true);
					m_OnlineThread = null;
				}
			}
		}

		#endregion

		internal CGraphInfo[] graphInfos
		{
			get
			{
				return m_graphInfos;
			}
		}

		/// <summary>
		/// Runs update on the control's thread through Invoke, which waits until it has finished.
		/// </summary>
		internal void invokedUpdate()
		{
			m_ctrlCalvoToControl.Invoke(new MethodInvoker(update));
		}

		private void update()
		{
			m_ctrlCalvoToControl.calculateLayout(false);
			m_ctrlCalvoToControl.invalidateNow();
		}

		internal string createReadGroup(out List<string> a_strItems, out Dictionary<int, int> a_dictItems)
		{
			// Each call makes a group under a fresh GUID, and read clears that group again after
			// use.
			string strGroupId = Guid.NewGuid().ToString();

			a_strItems = new List<string>();
			a_dictItems = new Dictionary<int, int>();

			// Elemente der Gruppe sammeln
			foreach(CGraphInfo info in m_graphInfos)
			{
				foreach(int i in info.XCommIDs)
				{
					// An ID shared by several graphs, or used for both X and Y, is requested only
					// once. The stored value is its index in a_strItems.
					if(!a_dictItems.ContainsKey(i))
					{
						a_dictItems.Add(i, a_strItems.Count);
						a_strItems.Add(i.ToString());
					}
				}
				foreach(int i in info.YCommIDs)
				{
					if(!a_dictItems.ContainsKey(i))
					{
						a_dictItems.Add(i, a_strItems.Count);
						a_strItems.Add(i.ToString());
					}
				}
			}

			m_protocolAdapter.addItemListToGroup(strGroupId, a_strItems.ToArray());

			return strGroupId;
		}
	}
}
