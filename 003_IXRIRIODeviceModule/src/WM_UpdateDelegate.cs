/*
 * Signature of the plug-in's update event; CSIFWrapper answers it by posting its update message to
 * the parent.
 */
namespace IXRIRIO.DeviceModule
{
    using IXRIRIO.PureBaseTools;
    using IXRIRIO.SdcCOMInterface;
    using System;
    using System.Runtime.InteropServices;

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void WM_UpdateDelegate(EventArgs a_Args, object a_sender);
}
