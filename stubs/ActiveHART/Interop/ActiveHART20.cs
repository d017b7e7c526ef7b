/*
 * Stand-in part of Interop.WeltaVik (tlbimp output for the HART ActiveX control "ActiveHART20"):
 * the coclass interface ActiveHART20 and the .NET event interface _DActiveHART20Events_Event that
 * 015 lacks, with the event members of the coclass and of the event provider that implement it,
 * and the provider's Finalize that its Dispose calls.
 */
namespace WeltaVik
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("7131E6AF-0078-4D0B-A2AA-366670F1F424"), CoClass(typeof(ActiveHART20Class))]
    public interface ActiveHART20 : _DActiveHART20, _DActiveHART20Events_Event
    {
    }

    [ComEventInterface(typeof(_DActiveHART20Events), typeof(_DActiveHART20Events_EventProvider)), TypeLibType(0x10), ComVisible(false)]
    public interface _DActiveHART20Events_Event
    {
        event _DActiveHART20Events_xPropertyChangedEventHandler xPropertyChanged;
        event _DActiveHART20Events_ResultEventHandler Result;
        event _DActiveHART20Events_BusyEventHandler Busy;
        event _DActiveHART20Events_FrameAlystEndEventHandler FrameAlystEnd;
        event _DActiveHART20Events_NotifyEventHandler Notify;
    }

    public partial class ActiveHART20Class
    {
        public virtual extern event _DActiveHART20Events_xPropertyChangedEventHandler xPropertyChanged;
        public virtual extern event _DActiveHART20Events_ResultEventHandler Result;
        public virtual extern event _DActiveHART20Events_BusyEventHandler Busy;
        public virtual extern event _DActiveHART20Events_FrameAlystEndEventHandler FrameAlystEnd;
        public virtual extern event _DActiveHART20Events_NotifyEventHandler Notify;
    }

    internal sealed partial class _DActiveHART20Events_EventProvider
    {
        event _DActiveHART20Events_xPropertyChangedEventHandler _DActiveHART20Events_Event.xPropertyChanged { add { add_xPropertyChanged(value); } remove { remove_xPropertyChanged(value); } }
        event _DActiveHART20Events_ResultEventHandler _DActiveHART20Events_Event.Result { add { add_Result(value); } remove { remove_Result(value); } }
        event _DActiveHART20Events_BusyEventHandler _DActiveHART20Events_Event.Busy { add { add_Busy(value); } remove { remove_Busy(value); } }
        event _DActiveHART20Events_FrameAlystEndEventHandler _DActiveHART20Events_Event.FrameAlystEnd { add { add_FrameAlystEnd(value); } remove { remove_FrameAlystEnd(value); } }
        event _DActiveHART20Events_NotifyEventHandler _DActiveHART20Events_Event.Notify { add { add_Notify(value); } remove { remove_Notify(value); } }

        /// <summary>
        /// Unadvises every helper still connected and releases the connection point.
        /// </summary>
        public void Finalize()
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    return;
                }
                foreach (_DActiveHART20Events_SinkHelper tmpSinkHelper in this.m_aEventSinkHelpers)
                {
                    this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                }
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
        }
    }
}
