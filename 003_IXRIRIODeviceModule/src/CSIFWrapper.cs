/*
 * Loads a plug-in user interface from a DLL beside the application, embeds its control as a child
 * of a native parent window, and forwards the remaining requests to the plug-in through IfSIF.
 * Each wrapper takes a number from a static counter and posts it with the update and print
 * messages, so the parent can tell wrappers apart. create must run before show and the forwarding
 * calls; show and hide toggle the embedding and ignore repeats. create, show, hide and the
 * forwarding methods catch any exception, show it in a CUnhandeldExceptionForm dialog and carry
 * on. read and write then return false, and the item counts return 0.
 */
namespace IXRIRIO.DeviceModule
{
    using IXRIRIO.BaseTools;
    using IXRIRIO.SdcCOMInterface;
    using IXRIRIO.TroFileManager;
    using IXRIRIO.TurboDataSet;
    using System;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    [System.Runtime.InteropServices.ComVisible(false)]
    internal class CSIFWrapper : IDisposable
    {
        /// <summary>
        /// Win32 style bits WS_CHILD and WS_VISIBLE, and the GWL_STYLE index that show uses.
        /// </summary>
        private const int WS_CHILD = 1073741824;
        private const int WS_VISIBLE = 268435456;
        private const int GWL_STYLE = -16;
        /// <summary>
        /// Shared by all instances. Each constructor takes the current value and then increments
        /// it, so handles run 0, 1, 2 in creation order.
        /// </summary>
        private static int m_nHandleCount;
        private IfSIF m_SIF;
        private int m_nHandle;
        private IntPtr m_parentHWND;
        private CNaviteParentWindow m_nativeParentWindow;
        private bool m_bVisible;
        private int m_nWM_Update;
        private int m_nWM_Print;
        private Control m_ChildControl;

        [DllImport("user32.dll", EntryPoint="SetParent")]
        private static extern IntPtr SetParent(IntPtr child, IntPtr parent);
        [DllImport("user32.dll", EntryPoint="SetWindowLong")]
        private static extern int SetWindowLong(IntPtr a_hWnd, int a_nIndex, int a_nNewLong);
        [DllImport("user32.dll", EntryPoint="PostMessage")]
        private static extern bool PostMessage(IntPtr a_hWnd, int a_nMessage, int a_nWparam, int a_nLparam);
        [DllImport("user32.dll", EntryPoint="GetWindowRect")]
        private static extern bool GetWindowRect(IntPtr a_hWnd, out RECT lpRect);

        public CSIFWrapper(IntPtr a_ParentHWND, int a_nWM_Update, int a_nWM_Print)
        {
            this.m_nHandle = m_nHandleCount;
            m_nHandleCount++;
            this.m_parentHWND = a_ParentHWND;
            // The message numbers come from the caller; the wrapper only posts them.
            this.m_nWM_Update = a_nWM_Update;
            this.m_nWM_Print = a_nWM_Print;
        }

        public void create(string a_strDLLName, string a_strSIFName, string a_strApplicationTitle, CParameterDataList a_dataList)
        {
            try
            {
                Assembly assemblyFromDLL = null;
                try
                {
                    // The path is resolved against the application's startup directory, not the
                    // current directory.
                    assemblyFromDLL = Assembly.LoadFile(Path.Combine(Application.StartupPath, a_strDLLName));
                }
                catch
                {
                    throw;
                }
                if (assemblyFromDLL == null)
                {
                    throw new FileNotFoundException("Die Datei " + a_strDLLName + " konnte nicht geladen werden.");
                }
                this.m_SIF = null;
                foreach (Type typeFromAssembly in assemblyFromDLL.GetTypes())
                {
                    // The first class with the requested simple name that implements IfSIF wins.
                    // It needs a public parameterless constructor for Activator.CreateInstance.
                    if ((typeFromAssembly.IsClass && (typeFromAssembly.Name == a_strSIFName)) && typeFromAssembly.GetInterface("IfSIF") != null)
                    {
                        this.m_SIF = (IfSIF)Activator.CreateInstance(typeFromAssembly);
                        break;
                    }
                }
                if (this.m_SIF == null)
                {
                    throw new Exception("Das SIF " + a_strSIFName + " in " + a_strDLLName + " konnte nicht gefunden werden.");
                }
                IfSIF m_SIF = this.m_SIF;
                // Both events are hooked before the plug-in's create runs, so messages the plug-in
                // raises while building its control already reach the parent.
                m_SIF.WM_PrintEvent = (WM_PrintDelegate)Delegate.Combine((Delegate)m_SIF.WM_PrintEvent, (Delegate)new WM_PrintDelegate(this.WMprint));
                IfSIF sif2 = this.m_SIF;
                sif2.WM_UpdateEvent = (WM_UpdateDelegate)Delegate.Combine((Delegate)sif2.WM_UpdateEvent, (Delegate)new WM_UpdateDelegate(this.WMupdate));
                this.m_ChildControl = this.m_SIF.create(a_strApplicationTitle, a_dataList);
            }
            catch (Exception e)
            {
                // When any step above fails, m_SIF or m_ChildControl may stay null, so later calls
                // fail into their own catch blocks and show the dialog again.
                new CUnhandeldExceptionForm(e).ShowDialog();
            }
        }

        private void m_ChildForm_Paint(object sender, PaintEventArgs e)
        {
        }

        private void WMprint(EventArgs args, object sender)
        {
            // PostMessage queues the message and returns without waiting. wParam carries this
            // wrapper's handle and lParam is 0.
            PostMessage(this.m_parentHWND, this.m_nWM_Print, this.m_nHandle, 0);
        }

        private void WMupdate(EventArgs args, object sender)
        {
            PostMessage(this.m_parentHWND, this.m_nWM_Update, this.m_nHandle, 0);
        }

        public void show()
        {
            try
            {
                // Repeated show calls do nothing until hide has cleared the flag.
                if (!this.m_bVisible)
                {
                    // The style is replaced outright, not merged, so the control becomes a visible
                    // child window before it is reparented.
                    SetWindowLong(this.m_ChildControl.Handle, GWL_STYLE, WS_CHILD | WS_VISIBLE);
                    SetParent(this.m_ChildControl.Handle, this.m_parentHWND);
                    this.m_nativeParentWindow = new CNaviteParentWindow(this.m_ChildControl);
                    // Subclassing the parent lets its WM_SIZE messages resize the child from now
                    // on.
                    this.m_nativeParentWindow.AssignHandle(this.m_parentHWND);
                    RECT lpRect = new RECT();
                    GetWindowRect(this.m_parentHWND, out lpRect);
                    // GetWindowRect gives the whole parent in screen coordinates, so left 100 and
                    // right 900 make the child 800 wide.
                    this.m_ChildControl.Size = new Size(lpRect.right - lpRect.left, lpRect.bottom - lpRect.top);
                    this.m_ChildControl.Show();
                    // The plug-in is told to show only after its control is embedded, sized and
                    // visible.
                    this.m_SIF.show();
                    this.m_bVisible = true;
                }
            }
            catch (Exception e)
            {
                new CUnhandeldExceptionForm(e).ShowDialog();
            }
        }

        public void updateToSIF(CParameterDataList a_DataList)
        {
            try
            {
                this.m_SIF.updateToSIF(a_DataList);
            }
            catch (Exception e)
            {
                new CUnhandeldExceptionForm(e).ShowDialog();
            }
        }

        public void updateFromSIF(CParameterDataList a_DataList)
        {
            try
            {
                this.m_SIF.updateFromSIF(a_DataList);
            }
            catch (Exception e)
            {
                new CUnhandeldExceptionForm(e).ShowDialog();
            }
        }

        public void setOperatingMode(bool a_bOnline)
        {
            try
            {
                this.m_SIF.setOperatingMode(a_bOnline);
            }
            catch (Exception e)
            {
                new CUnhandeldExceptionForm(e).ShowDialog();
            }
        }

        public bool read(CParameterDataList a_DataList, progressDelegate a_ProgressDelegate)
        {
            try
            {
                // A thrown exception makes this return false, the same as a reported failure.
                return this.m_SIF.read(a_DataList, a_ProgressDelegate);
            }
            catch (Exception e)
            {
                new CUnhandeldExceptionForm(e).ShowDialog();
            }
            return false;
        }

        public bool write(CParameterDataList a_DataList, progressDelegate a_ProgressDelegate)
        {
            try
            {
                return this.m_SIF.write(a_DataList, a_ProgressDelegate);
            }
            catch (Exception e)
            {
                new CUnhandeldExceptionForm(e).ShowDialog();
            }
            return false;
        }

        public int getReadItemCount()
        {
            try
            {
                // Returns 0 when the plug-in throws.
                return this.m_SIF.getReadItemCount();
            }
            catch (Exception e)
            {
                new CUnhandeldExceptionForm(e).ShowDialog();
            }
            return 0;
        }

        public int getWriteItemCount()
        {
            try
            {
                return this.m_SIF.getWriteItemCount();
            }
            catch (Exception e)
            {
                new CUnhandeldExceptionForm(e).ShowDialog();
            }
            return 0;
        }

        public void hide()
        {
            try
            {
                if (this.m_bVisible)
                {
                    // Reverses show. The plug-in hides first, then the parent's subclassing is
                    // removed so resizes stop reaching the child, then the control is hidden; the
                    // window stays parented.
                    this.m_SIF.hide();
                    this.m_nativeParentWindow.ReleaseHandle();
                    this.m_ChildControl.Hide();
                    this.m_bVisible = false;
                }
            }
            catch (Exception e)
            {
                new CUnhandeldExceptionForm(e).ShowDialog();
            }
        }

        public void print(Graphics a_Graphics, Rectangle a_Rect)
        {
            try
            {
                this.m_SIF.print(a_Graphics, a_Rect);
            }
            catch (Exception e)
            {
                new CUnhandeldExceptionForm(e).ShowDialog();
            }
        }

        /// <summary>
        /// The number taken from the static counter, as posted in wParam.
        /// </summary>
        public int handle
        {
            get
            {
                return this.m_nHandle;
            }
        }

        public void setLanguage(string a_strLanguage)
        {
            try
            {
                this.m_SIF.setLanguage(a_strLanguage);
            }
            catch (Exception e)
            {
                new CUnhandeldExceptionForm(e).ShowDialog();
            }
        }

        public void reinitialize()
        {
            try
            {
                this.m_SIF.reinitialize();
            }
            catch (Exception e)
            {
                new CUnhandeldExceptionForm(e).ShowDialog();
            }
        }

        public void setCommunication(ISdcCOMInterface a_Sdc)
        {
            try
            {
                this.m_SIF.setCommunication(a_Sdc);
            }
            catch (Exception e)
            {
                new CUnhandeldExceptionForm(e).ShowDialog();
            }
        }

        public void writeToFile(CTroFile a_file)
        {
            try
            {
                this.m_SIF.writeToFile(a_file);
            }
            catch (Exception e)
            {
                new CUnhandeldExceptionForm(e).ShowDialog();
            }
        }

        public void readFromFile(CTroFile a_file)
        {
            try
            {
                this.m_SIF.readFromFile(a_file);
            }
            catch (Exception e)
            {
                new CUnhandeldExceptionForm(e).ShowDialog();
            }
        }

        public void exportToDataSet(CTurboDataSet a_dataSet)
        {
            try
            {
                this.m_SIF.exportToDataSet(a_dataSet);
            }
            catch (Exception e)
            {
                new CUnhandeldExceptionForm(e).ShowDialog();
            }
        }

        public void Dispose()
        {
            // Dispose and checkModified test for null rather than catching, so they do not throw
            // when create found no plug-in.
            if (this.m_SIF != null)
            {
                this.m_SIF.Dispose();
            }
        }

        internal bool checkModified()
        {
            // False when no plug-in was created.
            return (this.m_SIF != null) && this.m_SIF.checkModified();
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }
    }
}
