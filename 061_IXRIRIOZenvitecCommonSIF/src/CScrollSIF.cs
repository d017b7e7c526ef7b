/*
 * Hosts one control and keeps it filling the client area; with AutoScroll on, the control never
 * shrinks below AutoScrollMinSize, so the UserControl scrolls instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IXRIRIO.ZenvitecCommonSIF
{
    public class CScrollSIF : UserControl
    {
        private Control m_InternalControl;
        public CScrollSIF(Control a_InternalControl)
        {
            m_InternalControl = a_InternalControl;
            SetStyle(ControlStyles.ResizeRedraw, true);
            Controls.Add(m_InternalControl);
        }

        protected override void OnResize(EventArgs e)
        {
            Size newSize = ClientSize;
            // A 300x200 client area with a 500x275 minimum sizes the inner control 500x275.
            if (AutoScroll)
            {
                newSize.Width = Math.Max(newSize.Width, AutoScrollMinSize.Width);
                newSize.Height = Math.Max(newSize.Height, AutoScrollMinSize.Height);
            }
            m_InternalControl.Size = newSize;
            base.OnResize(e);
        }
    }
}
