/*
 * Subclasses a native parent window so that each WM_SIZE it receives resizes the hosted child
 * control to the parent's new client size. Every message, WM_SIZE included, still goes on to the
 * default handling.
 */
namespace IXRIRIO.DeviceModule
{
    using IXRIRIO.PureBaseTools;
    using IXRIRIO.SdcCOMInterface;
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Security.Permissions;
    using System.Windows.Forms;

    internal sealed class CNaviteParentWindow : NativeWindow
    {
        private const int WM_SIZE = 5;
        private const int WM_PAINT = 15;
        private Control m_childControl;

        public CNaviteParentWindow(Control a_ChildControl)
        {
            this.m_childControl = a_ChildControl;
        }

        [PermissionSet(SecurityAction.Demand, Name="FullTrust")]
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 5)
            {
                // Dropping to zero first makes the next assignment always a change from the
                // current size.
                this.m_childControl.Size = new Size(0, 0);
                IntPtr lParam = m.LParam;
                // lParam packs the width in the low word and the height in the high word: 600 <<
                // 16 | 800 gives 800 by 600.
                uint width = (uint)(lParam.ToInt32() & 0xffff);
                uint height = ((uint)m.LParam.ToInt32()) >> 0x10;
                this.m_childControl.Size = new Size((int)width, (int)height);
                this.m_childControl.Invalidate(true);
            }
            base.WndProc(ref m);
        }
    }
}
