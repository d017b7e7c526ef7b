/*
 * Declares the managed view of a COM control: a dispatch interface with ShowDialog and AboutBox,
 * an event interface whose five callbacks are matched by DispId, and one delegate type per
 * callback. The sink helper implements the event interface. When the control raises an event
 * through it, each method forwards its arguments to the matching delegate field, or does nothing
 * if that field is null.
 */
namespace WeltaVik
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// No class interface is generated, so COM sees only the implemented _DActiveHART20Events
    /// members.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DActiveHART20Events_SinkHelper : _DActiveHART20Events
    {
        /// <summary>
        /// Each delegate field starts null and is read at call time, so assigning or clearing one
        /// takes effect on the next callback. Several handlers can be combined into one delegate,
        /// and each runs in turn.
        /// </summary>
        public _DActiveHART20Events_NotifyEventHandler m_NotifyDelegate = null;
        public _DActiveHART20Events_FrameAlystEndEventHandler m_FrameAlystEndDelegate = null;
        public _DActiveHART20Events_BusyEventHandler m_BusyDelegate = null;
        public _DActiveHART20Events_ResultEventHandler m_ResultDelegate = null;
        public _DActiveHART20Events_xPropertyChangedEventHandler m_xPropertyChangedDelegate = null;
        public int m_dwCookie = 0;

        internal _DActiveHART20Events_SinkHelper()
        {
        }

        /// <summary>
        /// The short is passed on by reference, so a value the handler writes is the value the
        /// caller sees after the call returns.
        /// </summary>
        public void Notify(ref short WhatEvent)
        {
            if (this.m_NotifyDelegate != null)
            {
                this.m_NotifyDelegate(ref WhatEvent);
            }
        }

        public void FrameAlystEnd()
        {
            if (this.m_FrameAlystEndDelegate != null)
            {
                this.m_FrameAlystEndDelegate();
            }
        }

        public void Busy(ref short iBusy)
        {
            if (this.m_BusyDelegate != null)
            {
                this.m_BusyDelegate(ref iBusy);
            }
        }

        /// <summary>
        /// All three shorts are forwarded by reference in the same order, so a handler may change
        /// any of them.
        /// </summary>
        public void Result(ref short iAction, ref short iCommand, ref short iResult)
        {
            if (this.m_ResultDelegate != null)
            {
                this.m_ResultDelegate(ref iAction, ref iCommand, ref iResult);
            }
        }

        public void xPropertyChanged()
        {
            if (this.m_xPropertyChangedDelegate != null)
            {
                this.m_xPropertyChangedDelegate();
            }
        }
    }

    [ComImport, Guid("B3BEB399-68D5-431C-8EC2-B1A0D72495EC"), ComSourceInterfaces("WeltaVik._DActiveHART20Events\0\0"), DefaultMember("_Caption"), TypeLibType(0x22), ClassInterface(ClassInterfaceType.None)]
    public partial class ActiveHART20Class : _DActiveHART20, ActiveHART20, _DActiveHART20Events_Event
    {
        /// <summary>
        /// PreserveSig hands back the control's int directly instead of turning a failure code into
        /// an exception. DispId 82 matches the same member on _DActiveHART20.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(82)]
        public virtual extern int ShowDialog();
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(-552)]
        public virtual extern void AboutBox();
    }

    [ComImport, TypeLibType(0x1010), Guid("7131E6AF-0078-4D0B-A2AA-366670F1F424"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), DefaultMember("_Caption")]
    public interface _DActiveHART20
    {
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(82)]
        int ShowDialog();
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(-552)]
        void AboutBox();
    }

    /// <summary>
    /// Callbacks are bound by DispId, not by declaration order. For example, a call with DispId 2
    /// reaches Result even though Result is second here and Notify, with DispId 5, is last.
    /// </summary>
    [TypeLibType(0x1000), ComImport, Guid("760B016C-0A88-4117-B665-A3167D8F414F"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DActiveHART20Events
    {
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(1)]
        void xPropertyChanged();
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(2)]
        void Result(ref short iAction, ref short iCommand, ref short iResult);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(3)]
        void Busy(ref short iBusy);
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(4)]
        void FrameAlystEnd();
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(5)]
        void Notify(ref short WhatEvent);
    }

    /// <summary>
    /// Not visible to COM; each delegate copies the signature of one event method, so the sink
    /// helper can forward arguments unchanged.
    /// </summary>
    [ComVisible(false)]
    public delegate void _DActiveHART20Events_BusyEventHandler(ref short iBusy);

    [ComVisible(false)]
    public delegate void _DActiveHART20Events_FrameAlystEndEventHandler();

    [ComVisible(false)]
    public delegate void _DActiveHART20Events_NotifyEventHandler(ref short WhatEvent);

    [ComVisible(false)]
    public delegate void _DActiveHART20Events_ResultEventHandler(ref short iAction, ref short iCommand, ref short iResult);

    [ComVisible(false)]
    public delegate void _DActiveHART20Events_xPropertyChangedEventHandler();
}
