/*
 * Progress callback handed to IfSIF read and write; it takes an int count.
 */
namespace IXRIRIO.DeviceModule
{
    using IXRIRIO.PureBaseTools;
    using IXRIRIO.SdcCOMInterface;
    using System.Runtime.InteropServices;

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void progressDelegate(int a_nCount);
}
