using IXRIRIO.BaseInterfaces;
using IXRIRIO.CalvoTo;
using IXRIRIO.DeviceModule;

namespace IXRIRIO.Zenvitec3730_SIF
{
    // what the online thread reads from the data-logger view it fills: CDataLoggerSIF or CNewDataLoggerSIF
    interface IfDataLoggerSIF : IfSIF
    {
        CIGfTVControl control { get; }
        double samplingTimeConversion { get; }
        string kompDataLoggerSSPID { get; }
        string samplingTimeSSPID { get; }
        void decompressAndAddData(string a_strData, double a_fSamplingTime);
    }

    // the online thread of CDataLoggerSIF, the older version of CNewDataLoggerSIF: the same thread
    class COnlineThread : CNewOnlineThread
    {
        public COnlineThread(IfProtocolAdapter a_protocolAdapter, CDataLoggerSIF a_parentSif) : base(a_protocolAdapter, a_parentSif)
        {
        }
    }
}
