/*
 * Receives the control's event callbacks through the _DActiveHART20Events interface and relays
 * each one to the AxActiveHART20 wrapper's matching Raise method, with the wrapper as sender. For
 * callbacks with ref arguments, the values go into an event-args object, handlers run
 * synchronously, and the fields are then copied back.
 */
using System;
using System.Security.Permissions;
using Microsoft.Win32;
namespace AxWeltaVik {
	/// <summary>
	/// Event multicaster for Control
	/// </summary>
	public class AxActiveHART20EventMulticaster : WeltaVik._DActiveHART20Events {
		/// <summary>
		/// Set once by the constructor and never checked, so a null parent throws on the first
		/// event.
		/// </summary>
		AxActiveHART20 parent;
		public AxActiveHART20EventMulticaster(AxActiveHART20 parent) {
			this.parent = parent;
		}
		/// <summary>
		/// Delegated event
		/// </summary>
		public virtual void Notify(ref System.Int16 whatEvent) {
			_DActiveHART20Events_NotifyEvent e = new _DActiveHART20Events_NotifyEvent(whatEvent);
			// Calls base to raise any event registered on the ActiveX control
			parent.RaiseOnNotify(parent, e);
			// Copying back after the handlers return lets a value a handler changed reach the
			// control through the ref argument.
			whatEvent = e.whatEvent;
		}
		/// <summary>
		/// Delegated event
		/// </summary>
		public virtual void FrameAlystEnd() {
			// No ref arguments here, so nothing is copied back.
			System.EventArgs e = new System.EventArgs();
			// Calls base to raise any event registered on the ActiveX control
			parent.RaiseOnFrameAlystEnd(parent, e);
		}
		/// <summary>
		/// Delegated event
		/// </summary>
		public virtual void Busy(ref System.Int16 iBusy) {
			_DActiveHART20Events_BusyEvent e = new _DActiveHART20Events_BusyEvent(iBusy);
			// Calls base to raise any event registered on the ActiveX control
			parent.RaiseOnBusy(parent, e);
			iBusy = e.iBusy;
		}
		/// <summary>
		/// Delegated event
		/// </summary>
		public virtual void Result(ref System.Int16 iAction, ref System.Int16 iCommand, ref System.Int16 iResult) {
			_DActiveHART20Events_ResultEvent e = new _DActiveHART20Events_ResultEvent(iAction, iCommand, iResult);
			// Calls base to raise any event registered on the ActiveX control
			parent.RaiseOnResult(parent, e);
			// All three fields are written back, even ones no handler changed.
			iAction = e.iAction;
			iCommand = e.iCommand;
			iResult = e.iResult;
		}
		/// <summary>
		/// Delegated event
		/// </summary>
		public virtual void xPropertyChanged() {
			System.EventArgs e = new System.EventArgs();
			// Calls base to raise any event registered on the ActiveX control
			parent.RaiseOnxPropertyChanged(parent, e);
		}
	}
}
