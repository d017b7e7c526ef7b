using System;
using System.Windows.Forms;
using IXRIRIO.PureBaseTools;

namespace IXRIRIO.BaseTools {
    /// <summary>
    /// Instance of this object is only valid if it is created within the same thread as the invokeControl itself
    /// </summary>
    public class CWinFormsInvokeWrapper : IInvokeObject {
        public static explicit operator Control(CWinFormsInvokeWrapper a_wrapper) {
            return a_wrapper.m_invokeControl;
        }

        public static explicit operator CWinFormsInvokeWrapper(Control a_control) {
            return new CWinFormsInvokeWrapper(a_control);
        }

        public CWinFormsInvokeWrapper(Control a_invokeControl) {
            m_invokeControl = a_invokeControl;
        }

        private Control m_invokeControl;

        public Control invokeControl {
            get {
                return m_invokeControl;
            }
        }
        /// <summary>
        /// Invokes the given delegate (if invoked within another thread) and returns the return object.
        /// </summary>
        /// <param name="a_method">The delegate to invoke.</param>
        /// <returns>The object returned by the delegate.</returns>
        public object invoke(Delegate a_method) {
            if (m_invokeControl.IsDisposed) {
                return null;
            }

            if (isInvokeRequired) {
                return m_invokeControl.Invoke(a_method);
            } else {
                return a_method.DynamicInvoke();
            }
        }

        /// <summary>
        /// Invokes the given delegate (if invoked within another thread) and returns the return object.
        /// </summary>
        /// <param name="a_method">The delegate to invoke.</param>
        /// <param name="a_args">All arguments to the delegate.</param>
        /// <returns>The object returned by the delegate.</returns>
        public object invoke(Delegate a_method, params object[] a_args) {
            if (m_invokeControl.IsDisposed) {
                return null;
            }

            if (isInvokeRequired) {
                return m_invokeControl.Invoke(a_method, a_args);
            } else {
                return a_method.DynamicInvoke(a_args);
            }
        }

        /// <summary>
        /// Invokes the given delegate (if invoked within another thread). This call will be
        /// delayed until the next message pump iteration of the main thread.
        /// </summary>
        /// <param name="a_method">The delegate to invoke.</param>
        public void beginInvoke(Delegate a_method) {
            if (m_invokeControl.IsDisposed) {
                return;
            }
            m_invokeControl.BeginInvoke(a_method);
        }
        /// <summary>
        /// Invokes the given delegate (if invoked within another thread). This call will be
        /// delayed until the next message pump iteration of the main thread.
        /// </summary>
        /// <param name="a_method">The delegate to invoke.</param>
        /// <param name="a_args">Arguments to the delegate.</param>
        public void beginInvoke(Delegate a_method, params object[] a_args) {
            if (m_invokeControl.IsDisposed) {
                return;
            }
            m_invokeControl.BeginInvoke(a_method, a_args);
        }

        /// <summary>
        /// Checks whether the calling is thread requires invocation.
        /// </summary>
        /// <returns>True, if the calling thread does not equals the thread of the invokeControl</returns>
        public bool isInvokeRequired {
            get {
                return m_invokeControl.InvokeRequired;
            }
        }

        /// <summary>
        /// Forces the processing of messages by the message pump of the current thread.
        /// Invoke requests will be processed.
        /// </summary>
        public void pumpInvokes() {
            Application.DoEvents();
        }
    }
}
