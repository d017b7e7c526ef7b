/*
 * Signature of the plug-in's print event; CSIFWrapper.WMprint matches it.
 */
namespace IXRIRIO.DeviceModule
{
    using System;

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void WM_PrintDelegate(EventArgs a_Args, object a_sender);
}
