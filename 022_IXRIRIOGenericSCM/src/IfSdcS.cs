/*
 * Declares how callers read and set a device's connection string and its two string-array
 * parameter sets, and check whether a parameter pair is compatible.
 */
namespace IXRIRIO.GenericSCM
{
  public interface IfSdcS
  {
    // connnection string
    string getConnection();
    void setConnection(string a_strConnection);

    // parameter string
    bool isParamsetCompatible(string[] a_strCommunicationParams, string[] a_strDeviceParams);
    string[] getDeviceParams();
    string[] getCommunicationParams();
    void setDeviceParams(string[] a_strParams);
    void setCommunicationParams(string[] a_strParams);
  }
}
