/*
 * Hosts a block-diagram control inside a scrolling container and exposes it through the IfSIF
 * members. create builds both controls from the parameter list and has to run first, because
 * updateToSIF, updateFromSIF and print all call the inner diagram control. updateToSIF passes the
 * first entry to setBlockDiagramImage and the rest as key/value pairs, and repaints only when some
 * setter reports a change; updateFromSIF reads values back by key. The device read/write, file,
 * dataset, language and mode members do nothing or return fixed results.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using IXRIRIO.DeviceModule;
using IXRIRIO.PureBaseTools;
using IXRIRIO.CommunicationUtils;
using IXRIRIO.SdcCOMInterface;
using IXRIRIO.TroFileManager;
using IXRIRIO.TurboDataSet;

namespace IXRIRIO.ZenvitecCommonSIF
{
    public class CBlockDiagramSIF : IfSIF, IDisposable
    {
        private CBlockDiagramControl m_ctrlBlockDiagram;
        private CScrollSIF m_ctrlScrollSIF;

        private event WM_UpdateDelegate m_WM_UpdateEvent;
        private event WM_PrintDelegate m_WM_PrintEvent;

        public Control create(string a_strApplicationTitle, CParameterDataList a_dataList)
        {
            // The third entry is optional; with two or fewer entries an empty string is passed
            // instead.
            string strBGColorSel = "";
            if (a_dataList.Count > 2) strBGColorSel = a_dataList[2].Value;

            // Entries 0 and 1 are always read, so the list needs at least two entries.
            m_ctrlBlockDiagram = new CBlockDiagramControl(a_dataList[0].Value, a_dataList[1].Value, strBGColorSel, this);



            // The caller receives and places the scroll container; the diagram control itself
            // stays reachable only through m_ctrlBlockDiagram.
            m_ctrlScrollSIF = new CScrollSIF(m_ctrlBlockDiagram);
            m_ctrlScrollSIF.AutoScroll = true;

            return m_ctrlScrollSIF;
        }

        public WM_UpdateDelegate WM_UpdateEvent
        {
            get { return m_WM_UpdateEvent; }
            set { m_WM_UpdateEvent = value; }
        }

        public WM_PrintDelegate WM_PrintEvent
        {
            get { return m_WM_PrintEvent; }
            set { m_WM_PrintEvent = value; }
        }

        public void show()
        {
            ;
        }

        public void hide()
        {
            ;
        }

        public void updateToSIF(CParameterDataList a_dataList)
        {
            bool bNeedInvalidate = m_ctrlBlockDiagram.setBlockDiagramImage(a_dataList[0].Value);
            // From index 1 on, entries come in key/value pairs: with 5 entries the pairs are (1,2)
            // and (3,4). Any setter that returns true marks the diagram for a repaint.
            for (int i = 1; i < a_dataList.Count; i += 2)
                if (m_ctrlBlockDiagram.setValueFromKey(a_dataList[i].Value, a_dataList[i + 1].Value))
                    bNeedInvalidate = true;
            // A single Invalidate after all pairs instead of one per changed value.
            if (bNeedInvalidate)
                m_ctrlBlockDiagram.Invalidate();
        }

        public void updateFromSIF(CParameterDataList a_dataList)
        {
            // Entries come in key/value pairs starting at index 0; each value entry is overwritten
            // with the control's current value for the key before it.
            for (int i = 0; i < a_dataList.Count; i += 2)
            {
                a_dataList[i + 1].Value = m_ctrlBlockDiagram.getValueFromKey(a_dataList[i].Value);
            }
        }

        public void print(Graphics a_g, Rectangle a_Rect)
        {
            m_ctrlBlockDiagram.print(a_g, a_Rect);
        }

        public bool read(CParameterDataList a_dataList, progressDelegate a_ProgressDelegate)
        {
            return true;
        }

        public int getReadItemCount()
        {
            return 0;
        }

        public bool write(CParameterDataList a_dataList, progressDelegate a_ProgressDelegate)
        {
            return true;
        }

        public int getWriteItemCount()
        {
            return 0;
        }

        public void setOperatingMode(bool a_bOnline)
        {
            ;
        }

        public void setLanguage(string a_strLanguage)
        {
            ;
        }

        public void setCommunication(ISdcCOMInterface a_Sdc)
        {
            ;
        }

        public void readFromFile(CTroFile a_file)
        {
            ;
        }

        public void writeToFile(CTroFile a_file)
        {
            ;
        }

        public bool checkModified()
        {
            return false;
        }

        public void reinitialize()
        {
            ;
        }

        public void exportToDataSet(CTurboDataSet a_dataset)
        {
            ;
        }

        /// <summary>
        /// The fields are set to null after disposal, so a second Dispose call does nothing.
        /// </summary>
        public void Dispose()
        {
            if (m_ctrlBlockDiagram != null)
            {
                m_ctrlBlockDiagram.Dispose();
                m_ctrlBlockDiagram = null;
            }
            if (m_ctrlScrollSIF != null)
            {
                m_ctrlScrollSIF.Dispose();
                m_ctrlScrollSIF = null;
            }
        }
    }
}
