/*
 * Adapts the control's COM connection-point events to .NET add and remove accessors for five
 * events. Each add accessor finds the event connection point through the container given to the
 * constructor, but only when none is held yet. It then creates a fresh sink helper, advises the
 * connection point with it, and keeps the returned cookie together with the delegate. Each remove
 * accessor finds the first helper holding an equal delegate, drops it and unadvises with its
 * cookie. When that was the only helper, the connection point is released and both it and the
 * helper list are set to null, so the next add starts over from Init. Every accessor locks on the
 * instance, so adds and removes never interleave.
 */
namespace WeltaVik
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    
    
        // A list of helper objects is maintained, one per 
        // active connection point:
    internal sealed partial class _DActiveHART20Events_EventProvider : _DActiveHART20Events_Event, IDisposable
    {
        
        // Source provides connection points...
        private UCOMIConnectionPointContainer m_ConnectionPointContainer;
        
        // Helper objects handle actual advise/unadvise calls:
        private ArrayList m_aEventSinkHelpers;
        
        // Established connection point:
        private UCOMIConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Called only from the add accessors while the connection point is null, inside their
        /// lock. Asks the container for the connection point whose interface identifier is the GUID
        /// below, and starts a new, empty helper list that replaces any earlier one.
        /// </summary>
        private void Init()
        {
            UCOMIConnectionPoint tmpConnectionPoint = null;
            System.Guid tmpDIID = new System.Guid("{760B016C-0A88-4117-B665-A3167D8F414F}");
            // FindConnectionPoint takes the identifier by ref and hands the connection point back
            // through an out parameter; the temporary is copied into the field only afterwards.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpDIID, out tmpConnectionPoint);
            this.m_ConnectionPoint = tmpConnectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }
        
        /// <summary>
        /// Every call advises the connection point again with its own helper, so there is one COM
        /// connection per added handler. Adding the same delegate twice gives two helpers and two
        /// cookies, and each one needs its own remove.
        /// </summary>
        public void add_Notify(_DActiveHART20Events_NotifyEventHandler NotifyEvent)
        {
            lock(this)
            {
                // A null connection point means that either no handler has been added yet or the
                // last one was removed, so the point and the list are looked up again.
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DActiveHART20Events_SinkHelper tmpSinkHelper = new _DActiveHART20Events_SinkHelper();
                int tmpCookie;
                // Advise hands the helper to the control as its event sink and returns the cookie
                // that identifies this connection; Unadvise later needs exactly that cookie.
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                // Only the Notify delegate is set, so the other delegate fields of this helper
                // stay null and the remove accessors of the other events skip it.
                tmpSinkHelper.m_NotifyDelegate = NotifyEvent;
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
        }
        
        /// <summary>
        /// Searches the helpers in list order for the first one whose Notify delegate equals the
        /// given one. Delegate equality compares target and method, so an equal but separately
        /// created delegate also matches. When nothing matches, the loop ends and nothing changes.
        /// </summary>
        public void remove_Notify(_DActiveHART20Events_NotifyEventHandler NotifyEvent)
        {
            lock(this)
            {
                // The count is taken before any removal. The loop always breaks right after its
                // single RemoveAt, so the shifted list is never indexed again.
                int tmpCount = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                int tmpIndex = 0;
                for (
                ; (tmpIndex < tmpCount); 
                ++tmpIndex)
                {
                    _DActiveHART20Events_SinkHelper tmpSinkHelper = ((_DActiveHART20Events_SinkHelper)(this.m_aEventSinkHelpers[tmpIndex]));
                    if (((tmpSinkHelper.m_NotifyDelegate != null) 
                                && tmpSinkHelper.m_NotifyDelegate.Equals(NotifyEvent)))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(tmpIndex);
                        this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        // tmpCount is the size before removal. Example: with two helpers, removing
                        // one sees 2, breaks, and keeps the connection point for the remaining
                        // helper; removing that one later sees 1 and falls through to the release
                        // below.
                        if ((tmpCount > 1))
                        {
                            break;
                        }
                        // The list is now empty, so the runtime wrapper for the connection point
                        // is released and both fields are cleared. The null connection point is
                        // what makes the next add call Init.
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Follows add_Notify step by step. Only the FrameAlystEnd delegate field of the new helper
        /// is filled, and that field is the one remove_FrameAlystEnd matches on.
        /// </summary>
        public void add_FrameAlystEnd(_DActiveHART20Events_FrameAlystEndEventHandler FrameAlystEndEvent)
        {
            lock(this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DActiveHART20Events_SinkHelper tmpSinkHelper = new _DActiveHART20Events_SinkHelper();
                int tmpCookie;
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_FrameAlystEndDelegate = FrameAlystEndEvent;
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
        }
        
        /// <summary>
        /// Follows remove_Notify but compares only the FrameAlystEnd delegate field, so a helper
        /// added for another event is never removed here, even when both delegates wrap the same
        /// method.
        /// </summary>
        public void remove_FrameAlystEnd(_DActiveHART20Events_FrameAlystEndEventHandler FrameAlystEndEvent)
        {
            lock(this)
            {
                int tmpCount = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                int tmpIndex = 0;
                for (
                ; (tmpIndex < tmpCount); 
                ++tmpIndex)
                {
                    _DActiveHART20Events_SinkHelper tmpSinkHelper = ((_DActiveHART20Events_SinkHelper)(this.m_aEventSinkHelpers[tmpIndex]));
                    if (((tmpSinkHelper.m_FrameAlystEndDelegate != null) 
                                && tmpSinkHelper.m_FrameAlystEndDelegate.Equals(FrameAlystEndEvent)))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(tmpIndex);
                        this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((tmpCount > 1))
                        {
                            break;
                        }
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Same advise sequence as add_Notify, filling only the Busy delegate field of the new
        /// helper.
        /// </summary>
        public void add_Busy(_DActiveHART20Events_BusyEventHandler BusyEvent)
        {
            lock(this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DActiveHART20Events_SinkHelper tmpSinkHelper = new _DActiveHART20Events_SinkHelper();
                int tmpCookie;
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_BusyDelegate = BusyEvent;
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
        }
        
        /// <summary>
        /// Same search and unadvise as remove_Notify, matching on the Busy delegate field alone.
        /// </summary>
        public void remove_Busy(_DActiveHART20Events_BusyEventHandler BusyEvent)
        {
            lock(this)
            {
                int tmpCount = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                int tmpIndex = 0;
                for (
                ; (tmpIndex < tmpCount); 
                ++tmpIndex)
                {
                    _DActiveHART20Events_SinkHelper tmpSinkHelper = ((_DActiveHART20Events_SinkHelper)(this.m_aEventSinkHelpers[tmpIndex]));
                    if (((tmpSinkHelper.m_BusyDelegate != null) 
                                && tmpSinkHelper.m_BusyDelegate.Equals(BusyEvent)))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(tmpIndex);
                        this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        // All five events share one connection point and one list, so tmpCount
                        // counts helpers of every event. The connection point is released only
                        // when the last helper of any kind goes.
                        if ((tmpCount > 1))
                        {
                            break;
                        }
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Same advise sequence as add_Notify, filling only the Result delegate field; a Busy
        /// helper and a Result helper each get their own cookie from the shared connection point.
        /// </summary>
        public void add_Result(_DActiveHART20Events_ResultEventHandler ResultEvent)
        {
            lock(this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DActiveHART20Events_SinkHelper tmpSinkHelper = new _DActiveHART20Events_SinkHelper();
                int tmpCookie;
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_ResultDelegate = ResultEvent;
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
        }
        
        /// <summary>
        /// Same search and unadvise as remove_Notify, matching on the Result delegate field alone.
        /// </summary>
        public void remove_Result(_DActiveHART20Events_ResultEventHandler ResultEvent)
        {
            lock(this)
            {
                int tmpCount = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                int tmpIndex = 0;
                for (
                ; (tmpIndex < tmpCount); 
                ++tmpIndex)
                {
                    _DActiveHART20Events_SinkHelper tmpSinkHelper = ((_DActiveHART20Events_SinkHelper)(this.m_aEventSinkHelpers[tmpIndex]));
                    if (((tmpSinkHelper.m_ResultDelegate != null) 
                                && tmpSinkHelper.m_ResultDelegate.Equals(ResultEvent)))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(tmpIndex);
                        this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((tmpCount > 1))
                        {
                            break;
                        }
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Same advise sequence as add_Notify, filling only the xPropertyChanged delegate field of
        /// the new helper.
        /// </summary>
        public void add_xPropertyChanged(_DActiveHART20Events_xPropertyChangedEventHandler xPropertyChangedEvent)
        {
            lock(this)
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                _DActiveHART20Events_SinkHelper tmpSinkHelper = new _DActiveHART20Events_SinkHelper();
                int tmpCookie;
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_xPropertyChangedDelegate = xPropertyChangedEvent;
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
        }
        
        /// <summary>
        /// Same search and unadvise as remove_Notify, matching on the xPropertyChanged delegate
        /// field alone; only the first equal delegate is removed per call.
        /// </summary>
        public void remove_xPropertyChanged(_DActiveHART20Events_xPropertyChangedEventHandler xPropertyChangedEvent)
        {
            lock(this)
            {
                int tmpCount = ((this.m_aEventSinkHelpers == null) ? 0 : this.m_aEventSinkHelpers.Count);
                int tmpIndex = 0;
                for (
                ; (tmpIndex < tmpCount); 
                ++tmpIndex)
                {
                    _DActiveHART20Events_SinkHelper tmpSinkHelper = ((_DActiveHART20Events_SinkHelper)(this.m_aEventSinkHelpers[tmpIndex]));
                    if (((tmpSinkHelper.m_xPropertyChangedDelegate != null) 
                                && tmpSinkHelper.m_xPropertyChangedDelegate.Equals(xPropertyChangedEvent)))
                    {
                        this.m_aEventSinkHelpers.RemoveAt(tmpIndex);
                        this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                        if ((tmpCount > 1))
                        {
                            break;
                        }
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Only stores the container; no connection point is looked up until the first handler is
        /// added. The cast throws InvalidCastException if the object does not expose the
        /// connection-point container interface.
        /// </summary>
        public _DActiveHART20Events_EventProvider(object RCWUnknown)
        {
            this.m_ConnectionPointContainer = ((UCOMIConnectionPointContainer)(RCWUnknown));
        }

        /// <summary>
        /// Calls this instance's Finalize first, then suppresses finalization so that the garbage
        /// collector does not call it a second time.
        /// </summary>
        public void Dispose()
        {
            this.Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
