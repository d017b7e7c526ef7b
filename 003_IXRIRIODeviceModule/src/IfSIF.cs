/*
 * The contract a plug-in class must implement to be found and driven by CSIFWrapper. create
 * returns the control to embed, show and hide follow its embedding, and the remaining members
 * exchange parameter lists, files and data sets. The wrapper reads each event property and writes
 * it back to add its handler, so an implementation's setter must store the combined delegate it is
 * given.
 */
namespace IXRIRIO.DeviceModule
{
    using IXRIRIO.PureBaseTools;
    using IXRIRIO.SdcCOMInterface;
    using IXRIRIO.TroFileManager;
    using IXRIRIO.TurboDataSet;
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [System.Runtime.InteropServices.ComVisible(false)]
    public interface IfSIF : IDisposable
    {
        Control create(string a_strApplicationTitle, CParameterDataList a_dataList);
        void show();
        void hide();
        void updateToSIF(CParameterDataList a_dataList);
        void updateFromSIF(CParameterDataList a_dataList);
        void print(Graphics a_g, Rectangle a_Rect);
        bool read(CParameterDataList a_dataList, progressDelegate a_ProgressDelegate);
        int getReadItemCount();
        bool write(CParameterDataList a_dataList, progressDelegate a_ProgressDelegate);
        int getWriteItemCount();
        void setOperatingMode(bool a_bOnline);
        void setLanguage(string a_strLanguage);
        void setCommunication(ISdcCOMInterface a_Sdc);
        void readFromFile(CTroFile a_file);
        void writeToFile(CTroFile a_file);
        bool checkModified();
        void reinitialize();
        void exportToDataSet(CTurboDataSet a_dataset);

        WM_UpdateDelegate WM_UpdateEvent { get; set; }
        WM_PrintDelegate WM_PrintEvent { get; set; }
    }
}
