/*
 * Binds a large set of native entry points and implements small helpers that work on native
 * window, drawing, dialog, list, registry and configuration objects by reading and writing their
 * fields at fixed byte offsets, with pointers and handles stored as 32-bit words. A central group
 * walks a native list through a current-position word: ReadInt and ReadDouble parse the current
 * entry's text and step forward, while the flag helpers change the lock (16) and visibility (8)
 * bits of the current entry without moving, so callers pair each flag write with MovePosition in a
 * fixed entry order. Configuration objects hold packed 3-byte bit groups that ReadConfiguration
 * fills from the list and that the Write* methods turn into per-entry lock and visibility flags.
 * The rest manages module startup and shutdown: GCHandles holding load messages, a shared
 * reference count released on domain unload, a lock depth around a shared monitor object, and the
 * initial at-exit lists.
 */
using b;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;
using IXRIRIO.BaseInterfaces;
using IXRIRIO.TroFileManager;
using IXRIRIO.TurboDataSet;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.Versioning;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Runtime;
using System.Reflection;
using System.Threading;
using LanguageSupport = b.LanguageSupport;

internal partial class Module1
{
	/// <summary>
	/// Set to 1 by OnDomainUnload through Interlocked.Exchange, so the unload body runs at most
	/// once until ResetExitFlag clears it again; FixedAddressValueType keeps each of these statics
	/// at one fixed address for the lifetime of the domain.
	/// </summary>
	[FixedAddressValueType]
	internal static int ExitSignaled;

	/// <summary>
	/// Only reset here, to NotStarted by ResetCurrentProgress; no other method in this class reads
	/// or writes it.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State CurrentProgress;

	/// <summary>
	/// Cleared by ResetIsStarted; nothing else in this class reads or sets it.
	/// </summary>
	[FixedAddressValueType]
	internal static bool IsStarted;

	/// <summary>
	/// Cleared to NotStarted by ResetStartupProgress; no other use in this class.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State StartupProgress;

	/// <summary>
	/// Gate for OnDomainUnload: while it is 0 the unload handler does nothing at all.
	/// ResetExitCounter sets it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int ExitHandlerArmed;

	/// <summary>
	/// Cleared to NotStarted by ResetExitProgress; no other use in this class.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State ExitProgress;

	/// <summary>
	/// Cleared to NotStarted by ResetUnloadProgress; no other use in this class.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State UnloadProgress;

	/// <summary>
	/// Capacity of the per-domain exit list in entries; _initatexit_app_domain sets it to 32
	/// together with a 128-byte block, which is 32 four-byte slots.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// Start of the per-domain exit list, holding the value returned by _encode_pointer for the
	/// allocated block rather than the raw address.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// End marker of the per-domain exit list; it starts equal to the begin field, which is how an
	/// empty list is represented.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Raw GCHandle value read by GetManagedValue; EnsureManagedObject clears it to null before
	/// handing a fresh object to aqs.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* ManagedObjectHandle;

	/// <summary>
	/// Nesting count for the shared lock object: EnsureManagedObject increments it, ReleaseLock
	/// decrements it and calls aqu when it returns to 0, so each EnsureLockInitialized needs
	/// exactly one matching ReleaseLock.
	/// </summary>
	[FixedAddressValueType]
	internal static int LockDepth;

	/// <summary>
	/// Nearly every extern here is bound by name to the same native library with SetLastError, so
	/// an error code can be read through Marshal.GetLastWin32Error after a call; ThisCall entries
	/// take the native object as their first argument, while StdCall and Cdecl entries are free
	/// functions that receive pointers and handles unchanged.
	/// </summary>
	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.NativeSlot* ard(ATL.NativeSlot* p0, ATL.o* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.NativeSlot* are(ATL.NativeSlot* p0, ATL.NativeSlot* p1, int p2, int p3);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int EnableWindow(HWND__* p0, int p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void arg(ATL.o* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* arh(uint p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CWnd* ari(HWND__* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HWND__* GetParent(HWND__* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int PostMessageW(HWND__* p0, uint p1, uint p2, int p3);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int arj(CWnd* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int RedrawWindow(HWND__* p0, tagRECT* p1, HRGN__* p2, uint p3);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int Polygon(HDC__* p0, tagPOINT* p1, int p2);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int BitBlt(HDC__* p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, uint p8);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ark(ATL.o* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint arl(CDC* p0, uint p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int arm(CFont* p0, int p1, char* p2, CDC* p3);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int arn(CDC* p0, int p1, int p2);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CPoint* aro(CDC* p0, CPoint* p1, int p2, int p3);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int Rectangle(HDC__* p0, int p1, int p2, int p3, int p4);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CBrush* aes(CDC* p0, CBrush* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CBrush* arp(CBrush* p0, uint p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CSize* arq(CDC* p0, CSize* p1, int p2, int p3);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CPoint* arr(CDC* p0, CPoint* p1, int p2, int p3);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CSize* ars(CDC* p0, CSize* p1, int p2, int p3);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int art(CDC* p0, int p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DrawEdge(HDC__* p0, tagRECT* p1, uint p2, uint p3);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int FillRect(HDC__* p0, tagRECT* p1, HBRUSH__* p2);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int UnrealizeObject(void* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint GetSysColor(int p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HBRUSH__* CreateSolidBrush(uint p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CGdiObject* aru(HDC__* p0, void* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int arv(CGdiObject* p0, void* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HBITMAP__* CreateCompatibleBitmap(HDC__* p0, int p1, int p2);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int arw(CDC* p0, HDC__* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HDC__* CreateCompatibleDC(HDC__* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetClientRect(HWND__* p0, tagRECT* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int arx(CGdiObject* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxQueryExceptionSize();

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxDetectRethrow(void* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	/// <summary>
	/// ary, ard, are, asp, asy, auj, AfxMessageBox and DDX_Text are overloaded; the C# argument
	/// types choose which native entry is called, so changing a pointer cast at a call site can
	/// switch to a different overload without any compile error.
	/// </summary>
	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.NativeSlot* ary(ATL.NativeSlot* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void arz(ATL.NativeSlot* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AfxMessageBox(char* p0, uint p1, uint p2);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* asa(ATL.o* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void asb(CDC* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CDC* asc(CDC* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void asd(CPaintDC* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CPaintDC* ase(CPaintDC* p0, CWnd* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void asf(void* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void delete(void* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void asg(CWnd* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CWnd* ash(CWnd* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool asi(ATL.o* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int asj(ATL.NativeSlot* p0, char* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CObList* ask(CObList* p0, int p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern __POSITION* asl(CObList* p0, CObject* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void asm(CObList* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void asn(CObList* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.NativeSlot* ary(ATL.NativeSlot* p0, char* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void AfxClassInit(CRuntimeClass* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CRuntimeClass* aso();

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* @new(uint p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void AfxThrowInvalidArgException();

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.NativeSlot* asp(ATL.NativeSlot* p0, ATL.NativeSlot* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.NativeSlot* ary(ATL.NativeSlot* p0, ATL.NativeSlot* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.NativeSlot* asq(ATL.NativeSlot* p0, ATL.NativeSlot* p1, int p2);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int _wtoi(char* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern double _wtof(char* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* LocalFree(void* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.NativeSlot* asp(ATL.NativeSlot* p0, char* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void AfxThrowMemoryException();

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void asr(CSyncObject* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CSyncObject* ass(CSyncObject* p0, char* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* StrDupW(char* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.NativeSlot* ary(ATL.NativeSlot* p0, char* p1, int p2);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern __POSITION* ast(CObList* p0, CObject* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.NativeSlot* ary(ATL.NativeSlot* p0, sbyte* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AfxDeactivateActCtx(uint p0, uint p1);

	/// <summary>
	/// Has no DllImport attribute, unlike its neighbours; it is declared only as an unmanaged
	/// extern with PreserveSig, the same form used for InternalDllMain, RawDllMain, _getFiberPtrId
	/// and __security_init_cookie.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern AFX_MODULE_STATE* AfxGetStaticModuleState();

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern AFX_MAINTAIN_STATE2* asu(AFX_MAINTAIN_STATE2* p0, AFX_MODULE_STATE* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void asv(CStringArray* p0, int p1, int p2);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CStringArray* asw(CStringArray* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int asx(ATL.NativeSlot* p0, char* p1, char* p2);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int asy(ATL.NativeSlot* p0, char* p1, int p2);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void asz(ATL.o* p0, char* p1, int p2, char* p3, int p4);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.NativeSlot* ary(ATL.NativeSlot* p0, ATL.IAtlStringMgr* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.IAtlStringMgr* ata(ATL.NativeSlot* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int atb(char* p0, CFileStatus* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void atc(CException* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int atd(char* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AfxMessageBox(uint p0, uint p1, uint p2);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.NativeSlot* asp(ATL.NativeSlot* p0, sbyte* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CException* ate(CException* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int wcscpy_s(char* p0, uint p1, char* p2);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ait(CDialog* p0, char* p1, CWnd* p2);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void atf(CDialog* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int atg(CWnd* p0, CWnd* p1, int p2, int p3, int p4, int p5, uint p6);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ath(CWnd* p0, tagRECT* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetWindowRect(HWND__* p0, tagRECT* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ati(CWnd* p0, int p1, char* p2);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void atj(CWnd* p0, char* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int atk(CDialog* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DDX_Text(CDataExchange* p0, int p1, ATL.NativeSlot* p2);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DDX_Control(CDataExchange* p0, int p1, CWnd* p2);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void atl(CStatic* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void atm(CDialog* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CDialog* atn(CDialog* p0, uint p1, CWnd* p2);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U2)]
	public unsafe static extern char ato(ATL.o* p0, int p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void atp(ATL.o* p0, int p1, [MarshalAs(UnmanagedType.U2)] char p2);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.NativeSlot* ard(ATL.NativeSlot* p0, char* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.NativeSlot* ard(ATL.NativeSlot* p0, sbyte p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int asy(ATL.NativeSlot* p0, [MarshalAs(UnmanagedType.U2)] char p1, int p2);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.NativeSlot* are(ATL.NativeSlot* p0, ATL.NativeSlot* p1, int p2);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void atq(CDC* p0, tagRECT* p1, uint p2);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint RealizePalette(HDC__* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CGdiObject* atr(void* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CPalette* ats(CDC* p0, CPalette* p1, int p2);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ReleaseDC(HWND__* p0, HDC__* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int GetDeviceCaps(HDC__* p0, int p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HDC__* GetDC(HWND__* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int OleLoadPicturePath(char* p0, IUnknown* p1, uint p2, uint p3, _GUID* p4, void** p5);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void att(CCmdTarget* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void atu(CCmdTarget* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void atv(CButton* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int atw(CDialog* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int MessageBeep(uint p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int _localtime64_s(tm* p0, long* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern long _time64(long* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern AFX_MODULE_STATE* AfxGetModuleState();

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void AfxThrowOleException(int p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int wcstombs_s(uint* p0, sbyte* p1, uint p2, char* p3, uint p4);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AfxFreeLibrary(HINSTANCE__* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int atx(CWinApp* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int DisableThreadLibraryCalls(HINSTANCE__* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HINSTANCE__* AfxLoadLibrary(char* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int aty(CWinApp* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern char* _wcsdup(char* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void atz(CWinApp* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CWinApp* aua(CWinApp* p0, char* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint GetLastError();

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void free(void* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void Sleep(uint p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int RegCloseKey(HKEY__* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int RegOpenKeyExW(HKEY__* p0, char* p1, uint p2, uint p3, HKEY__** p4);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SendMessageW(HWND__* p0, uint p1, uint p2, int p3);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void aub(CStringList* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CStringList* auc(CStringList* p0, int p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int MessageBoxW(HWND__* p0, char* p1, char* p2, uint p3);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HWND__* GetDesktopWindow();

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CRuntimeClass* aud();

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern ATL.NativeSlot* ary(ATL.NativeSlot* p0, sbyte* p1, ATL.IAtlStringMgr* p2);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int aue(CWnd* p0, int p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DDV_MinMaxInt(CDataExchange* p0, int p1, int p2, int p3);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DDX_Text(CDataExchange* p0, int p1, int* p2);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void auf(CComboBox* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void aug(CDialog* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int auh(CWnd* p0, int p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DDV_MinMaxUInt(CDataExchange* p0, uint p1, uint p2, uint p3);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DDX_Text(CDataExchange* p0, int p1, uint* p2);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void aui(CSpinButtonCtrl* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int SystemTimeToVariantTime(_SYSTEMTIME* p0, double* p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int VariantTimeToSystemTime(double p0, _SYSTEMTIME* p1);

	/// <summary>
	/// InitializeDllMain calls this with 1 and a null third argument only when AfxIsModuleDll
	/// reported nonzero; ShutdownDllMain makes the matching call with 0 and the instance handle
	/// saved at that time.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int AfxIsModuleDll();

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern HINSTANCE__* AfxGetInstanceHandleHelper();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _getFiberPtrId();

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void __security_init_cookie();

	/// <summary>
	/// RunManagedEntry passes the message stored in its GCHandle together with the caught exception
	/// to this two-argument overload.
	/// </summary>
	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void auj(string p0, Exception p1);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void auj(string p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void auk();

	/// <summary>
	/// ReleaseOnFailure passes the exception that started the failure first and the exception
	/// raised during cleanup second.
	/// </summary>
	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void aul(Exception p0, Exception p1);

	/// <summary>
	/// OnUnloadRegistrationFailed passes an EventHandler wrapping OnDomainUnload to this entry.
	/// </summary>
	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void aum(EventHandler p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void _cexit();

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void terminate();

	/// <summary>
	/// _initatexit_m and _initatexit_app_domain store the result of this call, not the raw
	/// allocation, in their begin and end fields.
	/// </summary>
	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _encode_pointer(void* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _decode_pointer(void* p0);

	[DllImport("Zenvitec5431.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _encoded_null();

	/// <summary>
	/// Ignores pThis and returns whatever ady returns, so every instance shares the same message
	/// map.
	/// </summary>
	internal unsafe static AFX_MSGMAP* GetBitsWndMessageMap(CBitsWnd* pThis)
	{
		return ady();
	}

	/// <summary>
	/// Stores -1 in the int at offset 88 and then calls arj on the same object, so whatever arj
	/// triggers already sees the reset value; nFlags and point are ignored, and
	/// ResetBitsWndHighlightAlt below does exactly the same.
	/// </summary>
	internal unsafe static void ResetBitsWndHighlight(CBitsWnd* pThis, uint nFlags, CPoint point)
	{
		*(int*)((nint)pThis + 88) = -1;
		arj((CWnd*)pThis);
	}

	internal unsafe static void ResetBitsWndHighlightAlt(CBitsWnd* pThis, uint nFlags, CPoint point)
	{
		*(int*)((nint)pThis + 88) = -1;
		arj((CWnd*)pThis);
	}

	/// <summary>
	/// A CWnd keeps its window handle as the 32-bit word at offset 32; the dialog helpers further
	/// down rely on the same offset when they send messages to child controls.
	/// </summary>
	internal unsafe static void EnableWnd(CWnd* pThis)
	{
		HWND__* hWnd = (HWND__*)*(int*)((nint)pThis + 32);
		// Passes 1 to EnableWindow here and 0 in DisableWnd; the return value is discarded in
		// both.
		EnableWindow(hWnd, 1);
	}

	internal unsafe static void DisableWnd(CWnd* pThis)
	{
		HWND__* hWnd = (HWND__*)*(int*)((nint)pThis + 32);
		EnableWindow(hWnd, 0);
	}

	/// <summary>
	/// Empty: no controls are bound, so a data exchange through this method leaves both the window
	/// and pDX untouched.
	/// </summary>
	internal unsafe static void DoDataExchangeBase(CWnd* pThis, CDataExchange* pDX)
	{
	}

	/// <summary>
	/// Resolves both CDC objects to raw device-context handles and forwards all coordinates and the
	/// raster operation unchanged to BitBlt, returning its result.
	/// </summary>
	internal unsafe static int BitBltDC(CDC* pThis, int x, int y, int nWidth, int nHeight, CDC* pSrcDC, int xSrc, int ySrc, uint dwRop)
	{
		HDC__* hSrcDC;
		// A null source DC is allowed and becomes a null source handle instead of a dereference.
		if (pSrcDC == null)
		{
			hSrcDC = null;
		}
		else
		{
			// A CDC keeps its device-context handle as the 32-bit word at offset 4; the same
			// offset is read in SelectBitmap, CreateCompatibleBitmapFor, GetSafeHdc and
			// CreateCompatibleDCFor.
			hSrcDC = (HDC__*)*(int*)((nint)pSrcDC + 4);
		}
		HDC__* hDC = (HDC__*)*(int*)((nint)pThis + 4);
		return BitBlt(hDC, x, y, nWidth, nHeight, hSrcDC, xSrc, ySrc, dwRop);
	}

	/// <summary>
	/// Selects a bitmap into the DC through aru and returns aru's result reinterpreted as a CBitmap
	/// pointer.
	/// </summary>
	internal unsafe static CBitmap* SelectBitmap(CDC* pThis, CBitmap* pBitmap)
	{
		void* hBitmap;
		if (pBitmap == null)
		{
			hBitmap = null;
		}
		else
		{
			// A CBitmap keeps its GDI handle as the 32-bit word at offset 4; a null pBitmap passes
			// a null handle instead.
			hBitmap = (void*)*(int*)((nint)pBitmap + 4);
		}
		HDC__* hDC = (HDC__*)*(int*)((nint)pThis + 4);
		return (CBitmap*)aru(hDC, hBitmap);
	}

	/// <summary>
	/// Creates a bitmap compatible with pDC's device context and gives the new handle to arv
	/// together with pThis, returning arv's result; unlike the other helpers here, pDC is read
	/// without a null check.
	/// </summary>
	internal unsafe static int CreateCompatibleBitmapFor(CBitmap* pThis, CDC* pDC, int nWidth, int nHeight)
	{
		HDC__* hDC = (HDC__*)*(int*)((nint)pDC + 4);
		return arv((CGdiObject*)pThis, CreateCompatibleBitmap(hDC, nWidth, nHeight));
	}

	/// <summary>
	/// Returns the device-context handle at offset 4, or null when pThis itself is null, so callers
	/// can pass a missing DC.
	/// </summary>
	internal unsafe static HDC__* GetSafeHdc(CDC* pThis)
	{
		HDC__* hDC;
		if (pThis == null)
		{
			hDC = null;
		}
		else
		{
			hDC = (HDC__*)*(int*)((nint)pThis + 4);
		}
		return hDC;
	}

	/// <summary>
	/// A null pDC yields a null handle, which is passed on to CreateCompatibleDC; the resulting DC
	/// handle goes to arw with pThis and arw's result is returned.
	/// </summary>
	internal unsafe static int CreateCompatibleDCFor(CDC* pThis, CDC* pDC)
	{
		HDC__* hDC;
		if (pDC == null)
		{
			hDC = null;
		}
		else
		{
			hDC = (HDC__*)*(int*)((nint)pDC + 4);
		}
		return arw(pThis, CreateCompatibleDC(hDC));
	}

	/// <summary>
	/// Empty: SerializeObject, AssertValidObject and DumpObject below accept their arguments and do
	/// nothing.
	/// </summary>
	internal unsafe static void SerializeObject(CObject* pThis, CArchive* ar)
	{
	}

	internal unsafe static void AssertValidObject(CObject* pThis)
	{
	}

	internal unsafe static void DumpObject(CObject* pThis, CDumpContext* dc)
	{
	}

	/// <summary>
	/// Registers aff through _atexit_m, the same registration path AttachRawDllMain uses for
	/// DetachRawDllMain.
	/// </summary>
	internal unsafe static void RegisterAtExit()
	{
		_atexit_m((delegate*<void>)(&aff));
	}

	internal unsafe static CObject* CreateCommunicationGroup()
	{
		CCommunicationGroup* obj = (CCommunicationGroup*)@new(148u);
		bool constructed = false;
		CCommunicationGroup* result;
		try
		{
			if (obj != null)
			{
				result = afl(obj);
				// Set only after afl returns, so an exception thrown from afl leaves it false and
				// the finally block releases the raw memory.
				constructed = true;
			}
			else
			{
				result = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				// Reached only when afl threw; the memory is released and the original exception
				// keeps propagating after the finally block.
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemory), (void*)obj);
			}
		}
		return (CObject*)result;
	}

	/// <summary>
	/// Returns aso() unchanged; GetCommunicationItemBaseClass, GetSdcEventBaseClass and
	/// GetSdcMonitoringBaseClass return the same call, so all four report one base class.
	/// </summary>
	internal unsafe static CRuntimeClass* GetCommunicationGroupBaseClass()
	{
		return aso();
	}

	/// <summary>
	/// Registers the runtime class returned by afi with AfxClassInit.
	/// </summary>
	internal unsafe static void InitializeClassInfo()
	{
		AfxClassInit(afi());
	}

	/// <summary>
	/// Each DestroyObList overload (bi, bj, bv, bw) reinterprets its pointer as a CObList and
	/// forwards it to asn, so the list must sit at offset 0 of those objects.
	/// </summary>
	internal unsafe static void DestroyObList(bi* pThis)
	{
		asn((CObList*)pThis);
	}

	internal unsafe static void DestroyObList(bj* pThis)
	{
		asn((CObList*)pThis);
	}

	/// <summary>
	/// Cleanup callback for the factory methods; it hands the pointer to delete without running any
	/// destructor.
	/// </summary>
	internal unsafe static void FreeMemory(void* p)
	{
		delete(p);
	}

	/// <summary>
	/// Returns 1 on every call without waiting and without writing through pResult, so callers must
	/// not rely on *pResult being set.
	/// </summary>
	internal unsafe static int WaitForSignal(CSyncObject* pThis, int nTimeout, int* pResult)
	{
		return 1;
	}

	/// <summary>
	/// The critical section lives at offset 8 of the object; the same offset is used by
	/// AcquireCriticalSection and ReleaseCriticalSection.
	/// </summary>
	internal unsafe static int InitializeCriticalSectionSafe(CCriticalSection* pThis)
	{
		try
		{
			InitializeCriticalSection((_RTL_CRITICAL_SECTION*)((nint)pThis + 8));
		}
		catch when (-1073741801 == Marshal.GetExceptionCode())
		{
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// Enters the critical section at offset 8 and returns 1; if entering raises the filtered
	/// exception code, it is turned into an AfxThrowMemoryException instead.
	/// </summary>
	internal unsafe static int AcquireCriticalSection(CCriticalSection* pThis)
	{
		try
		{
			EnterCriticalSection((_RTL_CRITICAL_SECTION*)((nint)pThis + 8));
		}
		catch when (-1073741801 == Marshal.GetExceptionCode())
		{
			AfxThrowMemoryException();
		}
		return 1;
	}

	/// <summary>
	/// dwTimeout is ignored: the call blocks exactly like the overload without a timeout.
	/// </summary>
	internal unsafe static int AcquireCriticalSection(CCriticalSection* pThis, uint dwTimeout)
	{
		return AcquireCriticalSection(pThis);
	}

	/// <summary>
	/// Leaves the section at offset 8 and always returns 1; it must balance a prior successful
	/// acquire on the same thread.
	/// </summary>
	internal unsafe static int ReleaseCriticalSection(CCriticalSection* pThis)
	{
		LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((nint)pThis + 8));
		return 1;
	}

	/// <summary>
	/// Same allocate-then-construct pattern as CreateCommunicationGroup, with a 56-byte block, agf
	/// as the constructor and FreeMemory as cleanup when agf throws.
	/// </summary>
	internal unsafe static CObject* CreateCommunicationItem()
	{
		CCommunicationItem* obj = (CCommunicationItem*)@new(56u);
		bool constructed = false;
		CCommunicationItem* result;
		try
		{
			if (obj != null)
			{
				result = agf(obj);
				constructed = true;
			}
			else
			{
				result = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemory), (void*)obj);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* GetCommunicationItemBaseClass()
	{
		return aso();
	}

	/// <summary>
	/// Registers the runtime class returned by agc with AfxClassInit.
	/// </summary>
	internal unsafe static void InitializeItemClassInfo()
	{
		AfxClassInit(agc());
	}

	/// <summary>
	/// Only bit 0 of the status byte is tested and pThis is ignored; for example a status of 0x03
	/// gives true and 0x02 gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsStatusBitSet(CCommunicationWrapper* pThis, byte a_nStatus)
	{
		return (byte)(a_nStatus & 1) != 0;
	}

	internal unsafe static void DestroyObList(bv* pThis)
	{
		asn((CObList*)pThis);
	}

	internal unsafe static void DestroyObList(bw* pThis)
	{
		asn((CObList*)pThis);
	}

	/// <summary>
	/// Returns 0 and does nothing else.
	/// </summary>
	internal static int _AfxInitManaged()
	{
		return 0;
	}

	/// <summary>
	/// The CDataManager holds its current list node as the 32-bit word at offset 4; positive nSteps
	/// follow forward links, negative nSteps follow backward links, and 0 does nothing.
	/// </summary>
	internal unsafe static void MovePosition(CDataManager* pThis, int nSteps)
	{
		int count = 0;
		if (nSteps > 0)
		{
			int* position = (int*)((nint)pThis + 4);
			// The walk stops early when the position becomes 0, so asking for 3 steps with only 2
			// nodes ahead moves twice and leaves the position at 0; ReadInt and the flag writers
			// then throw on that empty position.
			while (*position != 0)
			{
				if (count >= nSteps)
				{
					break;
				}
				count++;
				// The first word of a node is the link followed forward; the backward branch
				// follows the word at offset 4 instead.
				CObList.CNode* node = (CObList.CNode*)(*position);
				if (node == null)
				{
					AfxThrowInvalidArgException();
					break;
				}
				*position = *(int*)node;
			}
		}
		if (nSteps < 0)
		{
			// Mirror of the forward branch: count goes down from 0 until it reaches nSteps, so
			// nSteps of -1 moves back exactly one node.
			int* position = (int*)((nint)pThis + 4);
			while (*position != 0)
			{
				if (count <= nSteps)
				{
					break;
				}
				count--;
				CObList.CNode* node = (CObList.CNode*)(*position);
				if (node == null)
				{
					AfxThrowInvalidArgException();
					break;
				}
				*position = *(int*)((nint)node + 4);
			}
		}
	}

	/// <summary>
	/// Reads the current entry and moves the position to the next node before parsing, so
	/// consecutive calls consume consecutive entries; an empty position raises
	/// AfxThrowInvalidArgException.
	/// </summary>
	internal unsafe static int ReadInt(CDataManager* pThis)
	{
		CObList.CNode* node = (CObList.CNode*)(*(int*)((nint)pThis + 4));
		if (node == null)
		{
			AfxThrowInvalidArgException();
		}
		*(int*)((nint)pThis + 4) = *(int*)node;
		// Node data pointer is at offset 8; the data object holds its text at offset 4 and its
		// flag word at offset 8, the layout WriteString and UpdateFlags also use.
		int pData = *(int*)((nint)node + 8);
		double value = _wtof(asa((ATL.o*)((nint)pData + 4)));
		// Rounds half away from zero before truncating: "2.5" becomes 3.0 and then 3, "-2.5"
		// becomes -3, and "1.4" becomes 1.9 and then 1.
		value = ((value >= 0.0) ? (value + 0.5) : (value - 0.5));
		return (int)value;
	}

	/// <summary>
	/// Same read-and-advance as ReadInt, but returns the parsed value without rounding.
	/// </summary>
	internal unsafe static double ReadDouble(CDataManager* pThis)
	{
		CObList.CNode* node = (CObList.CNode*)(*(int*)((nint)pThis + 4));
		if (node == null)
		{
			AfxThrowInvalidArgException();
		}
		*(int*)((nint)pThis + 4) = *(int*)node;
		int pData = *(int*)((nint)node + 8);
		double result = _wtof(asa((ATL.o*)((nint)pData + 4)));
		return result;
	}

	/// <summary>
	/// Advances past the current entry, replaces its text only when asj reports a difference from
	/// strData, and then updates its flag word; an empty position raises
	/// AfxThrowInvalidArgException.
	/// </summary>
	internal unsafe static void WriteString(CDataManager* pThis, ATL.NativeSlot* strData, int nAddFlags, int nRemFlags)
	{
		CObList.CNode* node = (CObList.CNode*)(*(int*)((nint)pThis + 4));
		if (node == null)
		{
			AfxThrowInvalidArgException();
		}
		*(int*)((nint)pThis + 4) = *(int*)node;
		int pData = *(int*)((nint)node + 8);
		// asj's result decides whether asp copies strData into the entry's text; when asj returns
		// 0 the stored text is left as it is.
		if (asj((ATL.NativeSlot*)((nint)pData + 4), asa((ATL.o*)strData)) != 0)
		{
			asp((ATL.NativeSlot*)((nint)pData + 4), strData);
		}
		*(int*)((nint)pData + 8) = (*(int*)((nint)pData + 8) | nAddFlags) & ~nRemFlags;
	}

	/// <summary>
	/// Changes the flag word of the current entry without moving the position, which is why every
	/// caller follows it with MovePosition(dataMngr, 1); note the parameter order is remove then
	/// add, the reverse of WriteString.
	/// </summary>
	internal unsafe static void UpdateFlags(CDataManager* pThis, int removeFlags, int addFlags)
	{
		CObList.CNode* node = (CObList.CNode*)(*(int*)((nint)pThis + 4));
		if (node == null)
		{
			AfxThrowInvalidArgException();
		}
		// Add wins over remove for a bit in both masks: flags 0x18 with remove 16 and add 0 become
		// 0x08, while remove 8 and add 8 leave bit 8 set.
		int pData = *(int*)((nint)node + 8);
		*(int*)((nint)pData + 8) = (~removeFlags & *(int*)((nint)pData + 8)) | addFlags;
	}

	/// <summary>
	/// Bit 16 is the lock bit for the current entry: a nonzero bLock sets it, zero clears it.
	/// </summary>
	internal unsafe static void WriteLockFlag(CDataManager* pThis, int bLock)
	{
		if (bLock != 0)
		{
			UpdateFlags(pThis, 0, 16);
		}
		else
		{
			UpdateFlags(pThis, 16, 0);
		}
	}

	/// <summary>
	/// Bit 8 is the visibility bit for the current entry: a nonzero bVisible sets it, zero clears
	/// it.
	/// </summary>
	internal unsafe static void WriteVisibleFlag(CDataManager* pThis, int bVisible)
	{
		if (bVisible != 0)
		{
			UpdateFlags(pThis, 0, 8);
		}
		else
		{
			UpdateFlags(pThis, 8, 0);
		}
	}

	/// <summary>
	/// Sets or clears an arbitrary mask; with 72, as the type writers pass, bits 64 and 8 change
	/// together, so visibility follows that entry as well.
	/// </summary>
	internal unsafe static void WriteFlag(CDataManager* pThis, int bSet, int nFlags)
	{
		if (bSet != 0)
		{
			UpdateFlags(pThis, 0, nFlags);
		}
		else
		{
			UpdateFlags(pThis, nFlags, 0);
		}
	}

	/// <summary>
	/// The first 32-bit word behind pThis holds a GCHandle; the handle is freed and the word zeroed
	/// so it no longer refers to the freed handle.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void FreeHandle(cf* pThis)
	{
		IntPtr hHandle = new IntPtr(*(int*)pThis);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)hHandle;
		gCHandle.Free();
		*(int*)pThis = 0;
	}

	/// <summary>
	/// Reads the same kind of handle word and casts its target to CTurboDataSet; a target of
	/// another type makes the cast throw InvalidCastException, and a null target returns null.
	/// </summary>
	internal unsafe static CTurboDataSet GetDataSetTarget(cf* pThis)
	{
		IntPtr hHandle = new IntPtr(*(int*)pThis);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)hHandle;
		return (CTurboDataSet)gCHandle.Target;
	}

	/// <summary>
	/// Identical to FreeHandle, applied to a bx object: frees the GCHandle in the first word and
	/// zeroes that word.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void FreeHandleBx(bx* pThis)
	{
		IntPtr hHandle = new IntPtr(*(int*)pThis);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)hHandle;
		gCHandle.Free();
		*(int*)pThis = 0;
	}

	/// <summary>
	/// Bounds-checks nIndex against the count at offset 8 and returns the address of the element in
	/// the 4-byte-per-entry buffer whose pointer is at offset 4; with the buffer at 0x1000, index 2
	/// gives 0x1008.
	/// </summary>
	internal unsafe static ATL.NativeSlot* GetElementAt(CStringArray* pThis, int nIndex)
	{
		if (nIndex >= 0 && nIndex < *(int*)((nint)pThis + 8))
		{
			return (ATL.NativeSlot*)(nIndex * 4 + *(int*)((nint)pThis + 4));
		}
		// Out-of-range indexes, including negative ones, raise AfxThrowInvalidArgException; the
		// null return after it is reached only if that call returns.
		AfxThrowInvalidArgException();
		return null;
	}

	/// <summary>
	/// The message string lives at offset 8; when ark's result for it is at least nMaxError nothing
	/// is copied and 0 is returned, otherwise wcscpy_s copies it into lpszError and 1 is returned.
	/// pnHelpContext is never written.
	/// </summary>
	internal unsafe static int GetErrorMessage(CdotNetException* pThis, char* lpszError, uint nMaxError, uint* pnHelpContext)
	{
		CdotNetException* message = (CdotNetException*)((nint)pThis + 8);
		// With ark returning 10, a buffer of 10 gets 0 and no copy, while a buffer of 11 leaves
		// room for the terminator and receives the text.
		if (ark((ATL.o*)message) >= (int)nMaxError)
		{
			return 0;
		}
		wcscpy_s(lpszError, nMaxError, asa((ATL.o*)message));
		return 1;
	}

	/// <summary>
	/// Binds control 1000 to the member at offset 156 and the edit fields 1001, 1002 and 1005 to
	/// the strings at offsets 240, 244 and 248; the calls run in both directions of the data
	/// exchange.
	/// </summary>
	internal unsafe static void ExchangeEditBitsData(CEditBitsDlg* pThis, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1000, (CWnd*)((nint)pThis + 156));
		DDX_Text(pDX, 1001, (ATL.NativeSlot*)((nint)pThis + 240));
		DDX_Text(pDX, 1002, (ATL.NativeSlot*)((nint)pThis + 244));
		DDX_Text(pDX, 1005, (ATL.NativeSlot*)((nint)pThis + 248));
	}

	/// <summary>
	/// Ignores pThis and returns aio's message map.
	/// </summary>
	internal unsafe static AFX_MSGMAP* GetEditBitsMessageMap(CEditBitsDlg* pThis)
	{
		return aio();
	}

	/// <summary>
	/// Passes the template ID through the Win32 integer-resource convention: the ID is cut to 16
	/// bits and placed in a pointer, so an ID of 0x10001 arrives as 1.
	/// </summary>
	internal unsafe static int CreateDialogFromId(CDialog* pThis, uint nIDTemplate, CWnd* pParentWnd)
	{
		return ait(pThis, (char*)(ushort)nIDTemplate, pParentWnd);
	}

	/// <summary>
	/// Reads the application pointer from offset 4 of the current module state.
	/// </summary>
	internal unsafe static CWinApp* AfxGetApp()
	{
		return (CWinApp*)*(int*)((nint)AfxGetModuleState() + 4);
	}

	/// <summary>
	/// Has no success check: any hr reaches AfxThrowOleException, including 0, so callers invoke it
	/// only after they know the call failed.
	/// </summary>
	internal static void ThrowIfFailed(int hr)
	{
		// For this one code AfxThrowMemoryException is raised first; the OLE exception line after
		// it is reached only if that call returns.
		if (hr == -2147024882)
		{
			AfxThrowMemoryException();
		}
		AfxThrowOleException(hr);
	}

	/// <summary>
	/// Forwards to atx on the object reinterpreted as its CWinApp base and returns atx's result.
	/// </summary>
	internal unsafe static int InitInstance(CModuleApp* pThis)
	{
		return atx((CWinApp*)(void*)pThis);
	}

	/// <summary>
	/// The library handle lives at offset 164; it is freed only when nonzero and then zeroed, so a
	/// second call does nothing.
	/// </summary>
	internal unsafe static void ReleaseModuleLibrary(CModuleApp* pThis)
	{
		uint hLibrary = (uint)(*(int*)((nint)pThis + 164));
		if (hLibrary != 0)
		{
			AfxFreeLibrary((HINSTANCE__*)hLibrary);
			*(int*)((nint)pThis + 164) = 0;
		}
	}

	/// <summary>
	/// Splits nr into a byte index (nr &gt;&gt; 3) and a bit within that byte (nr % 8); for nr = 11
	/// the index is 1 and the mask becomes 8 after three shifts. Returns 1 when that bit is set and
	/// 0 otherwise, and pThis is unused.
	/// </summary>
	internal unsafe static int GetConfigBit(CObject5431* pThis, byte nr, byte* xconf)
	{
		byte shift = (byte)(nr % 8);
		byte index = (byte)((uint)nr >> 3);
		byte mask = 1;
		if (shift > 0)
		{
			do
			{
				// Adding 255 and truncating to a byte is a decrement by 1, so the loop runs
				// exactly shift times.
				shift = (byte)(shift + 255u);
				mask = (byte)((uint)mask << 1);
			}
			while (shift > 0);
		}
		return ((byte)(xconf[index] & mask) == mask) ? 1 : 0;
	}

	/// <summary>
	/// Same index and mask as GetConfigBit, then clears that one bit and leaves the other seven
	/// bits of the byte unchanged.
	/// </summary>
	internal unsafe static void ClearConfigBit(CObject5431* pThis, byte nr, byte* xconf)
	{
		byte shift = (byte)(nr % 8);
		byte index = (byte)((uint)nr >> 3);
		byte mask = 1;
		if (shift > 0)
		{
			do
			{
				shift = (byte)(shift + 255u);
				mask = (byte)((uint)mask << 1);
			}
			while (shift > 0);
		}
		byte* target = (byte*)((nint)xconf + index);
		*(sbyte*)target = (sbyte)(~mask & *target);
	}

	/// <summary>
	/// Same index and mask as GetConfigBit, then sets that one bit; nr can reach 255, so xconf must
	/// cover up to 32 bytes for the largest values.
	/// </summary>
	internal unsafe static void SetConfigBit(CObject5431* pThis, byte nr, byte* xconf)
	{
		byte shift = (byte)(nr % 8);
		byte index = (byte)((uint)nr >> 3);
		byte mask = 1;
		if (shift > 0)
		{
			do
			{
				shift = (byte)(shift + 255u);
				mask = (byte)((uint)mask << 1);
			}
			while (shift > 0);
		}
		*(sbyte*)((nint)xconf + index) = (sbyte)(*((byte*)((nint)xconf + index)) | mask);
	}

	/// <summary>
	/// Reads from the bit groups starting at offset 4, three bytes per group, a separate array from
	/// the one at offset 14 used by GetConfigBitAt and SetConfigBitAt.
	/// </summary>
	internal unsafe static int IsConfigBitSet(CObject5431* pThis, int nConf, int nBit)
	{
		byte nr = (byte)nBit;
		return GetConfigBit(pThis, nr, (byte*)((nint)pThis + nConf * 3 + 4));
	}

	/// <summary>
	/// Group nConf starts at offset 14 + nConf * 3, so groups 0, 1 and 2 occupy bytes 14–16, 17–19
	/// and 20–22; for nConf 2 and nBit 10 the bit is mask 4 in byte 21. Any nonzero bSet sets the
	/// bit.
	/// </summary>
	internal unsafe static void SetConfigBitAt(CObject5431* pThis, int nConf, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			byte nr = (byte)nBit;
			SetConfigBit(pThis, nr, (byte*)((nint)pThis + nConf * 3 + 14));
		}
		else
		{
			byte nr2 = (byte)nBit;
			ClearConfigBit(pThis, nr2, (byte*)((nint)pThis + nConf * 3 + 14));
		}
	}

	internal unsafe static int GetConfigBitAt(CObject5431* pThis, int nConf, int nBit)
	{
		byte nr = (byte)nBit;
		return GetConfigBit(pThis, nr, (byte*)((nint)pThis + nConf * 3 + 14));
	}

	/// <summary>
	/// Checks group 1 bits 2, 1 and 7 in that order and stops at the first clear one: bit 2 clear
	/// returns 1 without touching the mode, bit 1 clear stores mode 1, bit 7 clear stores mode 3,
	/// and all three set returns 0 with the mode short at offset 26 unchanged.
	/// </summary>
	internal unsafe static int DetectMode(CObject5431* pThis)
	{
		int result;
		if (GetConfigBitAt(pThis, 1, 2) == 0)
		{
			result = 1;
		}
		else if (GetConfigBitAt(pThis, 1, 1) == 0)
		{
			*(short*)((nint)pThis + 26) = 1;
			result = 1;
		}
		else if (GetConfigBitAt(pThis, 1, 7) == 0)
		{
			*(short*)((nint)pThis + 26) = 3;
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Returns 0 only when group 1 bit 2 is set and the mode short at offset 26 is 1 or 2; every
	/// other combination returns 1.
	/// </summary>
	internal unsafe static int IsModeAllowed(CObject5431* pThis)
	{
		int result = 1;
		if (GetConfigBitAt(pThis, 1, 2) != 0)
		{
			short mode = *(short*)((nint)pThis + 26);
			if (mode == 1 || mode == 2)
			{
				result = 0;
			}
		}
		return result;
	}

	/// <summary>
	/// The 26 single flags live in their own bit array at offset 30, four bytes covering bits 0–25.
	/// </summary>
	internal unsafe static void SetFlagBit(CObject5431* pThis, int nBit, int bSet)
	{
		if (bSet != 0)
		{
			byte nr = (byte)nBit;
			SetConfigBit(pThis, nr, (byte*)((nint)pThis + 30));
		}
		else
		{
			byte nr2 = (byte)nBit;
			ClearConfigBit(pThis, nr2, (byte*)((nint)pThis + 30));
		}
	}

	internal unsafe static int GetFlagBit(CObject5431* pThis, int nBit)
	{
		byte nr = (byte)nBit;
		return GetConfigBit(pThis, nr, (byte*)((nint)pThis + 30));
	}

	/// <summary>
	/// Consumes 38 list entries in a fixed order: 10 bits of group 1, 11 of group 2, 14 of group 0,
	/// then the shorts at offsets 24, 28 and 26, so the list must be laid out in exactly this
	/// order.
	/// </summary>
	internal unsafe static void ReadConfiguration(CObject5431* pThis, CDataManager* dataMngr)
	{
		int bit = 0;
		do
		{
			// Any nonzero rounded value sets the bit: "0.4" rounds to 0 and clears it, while "0.6"
			// rounds to 1 and "-0.6" rounds to -1, both setting it.
			SetConfigBitAt(pThis, 1, bit, ReadInt(dataMngr));
			bit++;
		}
		while (bit <= 9);
		int bit2 = 0;
		do
		{
			SetConfigBitAt(pThis, 2, bit2, ReadInt(dataMngr));
			bit2++;
		}
		while (bit2 <= 10);
		int bit3 = 0;
		do
		{
			SetConfigBitAt(pThis, 0, bit3, ReadInt(dataMngr));
			bit3++;
		}
		while (bit3 <= 13);
		*(short*)((nint)pThis + 24) = (short)ReadInt(dataMngr);
		*(short*)((nint)pThis + 28) = (short)ReadInt(dataMngr);
		*(short*)((nint)pThis + 26) = (short)ReadInt(dataMngr);
	}

	/// <summary>
	/// For each of the 35 configuration bits, first sets the lock flag of the current entry when
	/// the matching bit in the offset-4 array is clear, then hands the offset-14 bit value to ahb;
	/// the loop counts match ReadConfiguration.
	/// </summary>
	internal unsafe static void WriteConfiguration(CObject5431* pThis, CDataManager* dataMngr)
	{
		int bit = 0;
		do
		{
			int bLock = ((IsConfigBitSet(pThis, 1, bit) == 0) ? 1 : 0);
			WriteLockFlag(dataMngr, bLock);
			ahb(dataMngr, GetConfigBitAt(pThis, 1, bit), 2, 0);
			bit++;
		}
		while (bit <= 9);
		int bit2 = 0;
		do
		{
			int bLock2 = ((IsConfigBitSet(pThis, 2, bit2) == 0) ? 1 : 0);
			WriteLockFlag(dataMngr, bLock2);
			ahb(dataMngr, GetConfigBitAt(pThis, 2, bit2), 2, 0);
			bit2++;
		}
		while (bit2 <= 10);
		int bit3 = 0;
		do
		{
			int bLock3 = ((IsConfigBitSet(pThis, 0, bit3) == 0) ? 1 : 0);
			WriteLockFlag(dataMngr, bLock3);
			ahb(dataMngr, GetConfigBitAt(pThis, 0, bit3), 2, 0);
			bit3++;
		}
		while (bit3 <= 13);
		// After the bit loops it moves one entry on and writes only the type short at offset 24;
		// the shorts at offsets 28 and 26 are not written here.
		MovePosition(dataMngr, 1);
		ahb(dataMngr, (int)*(short*)((nint)pThis + 24), 2, 0);
	}

	/// <summary>
	/// Writes lock flags for 27 consecutive entries, each decided from configuration bits or the
	/// type, and moves one entry on after each, so the entry order must match the list exactly.
	/// </summary>
	internal unsafe static void WriteLockStates(CObject5431* pThis, CDataManager* dataMngr)
	{
		WriteLockFlag(dataMngr, IsModeAllowed(pThis));
		MovePosition(dataMngr, 1);
		int bLock = ((GetConfigBitAt(pThis, 1, 1) == 0) ? 1 : 0);
		WriteLockFlag(dataMngr, bLock);
		MovePosition(dataMngr, 1);
		// This entry is unlocked only when group 1 bit 3 is set in both the offset-14 and the
		// offset-4 arrays.
		if (GetConfigBitAt(pThis, 1, 3) != 0 && IsConfigBitSet(pThis, 1, 3) != 0)
		{
			bLock = 0;
		}
		else
		{
			bLock = 1;
		}
		WriteLockFlag(dataMngr, bLock);
		MovePosition(dataMngr, 1);
		for (int n = 0; n < 2; n++)
		{
			if (GetConfigBitAt(pThis, 1, 5) != 0 && GetConfigBitAt(pThis, 1, 7) != 0)
			{
				bLock = 0;
			}
			else
			{
				bLock = 1;
			}
			WriteLockFlag(dataMngr, bLock);
			MovePosition(dataMngr, 1);
		}
		for (int n = 0; n < 5; n++)
		{
			bLock = ((GetConfigBitAt(pThis, 1, 6) == 0) ? 1 : 0);
			WriteLockFlag(dataMngr, bLock);
			MovePosition(dataMngr, 1);
		}
		for (int n = 0; n < 4; n++)
		{
			bLock = ((GetConfigBitAt(pThis, 2, 5) == 0) ? 1 : 0);
			WriteLockFlag(dataMngr, bLock);
			MovePosition(dataMngr, 1);
		}
		// Peeks at entry 15: ReadInt returns its value and steps forward, and MovePosition(-1)
		// steps back so the lock flag below is written to that same entry.
		int nextValue = ReadInt(dataMngr);
		MovePosition(dataMngr, -1);
		bLock = ((GetConfigBitAt(pThis, 2, 6) == 0) ? 1 : 0);
		WriteLockFlag(dataMngr, bLock);
		MovePosition(dataMngr, 1);
		bLock = 1;
		if (GetConfigBitAt(pThis, 2, 6) != 0)
		{
			short type = *(short*)((nint)pThis + 24);
			// The next entry is unlocked only when group 2 bit 6 is set and the type is neither 1
			// nor 4, nor 2 with the peeked value 2; type 2 with value 3 unlocks, type 2 with value
			// 2 stays locked, type 3 unlocks.
			if (type != 1 && type != 4 && (type != 2 || nextValue != 2))
			{
				bLock = 0;
			}
		}
		WriteLockFlag(dataMngr, bLock);
		MovePosition(dataMngr, 1);
		bLock = ((GetConfigBitAt(pThis, 2, 9) == 0) ? 1 : 0);
		WriteLockFlag(dataMngr, bLock);
		MovePosition(dataMngr, 1);
		bLock = ((GetConfigBitAt(pThis, 2, 9) == 0) ? 1 : 0);
		WriteLockFlag(dataMngr, bLock);
		MovePosition(dataMngr, 1);
		bLock = ((GetConfigBitAt(pThis, 0, 1) == 0) ? 1 : 0);
		WriteLockFlag(dataMngr, bLock);
		MovePosition(dataMngr, 1);
		for (int n = 0; n < 3; n++)
		{
			bLock = ((GetConfigBitAt(pThis, 0, 5) == 0) ? 1 : 0);
			WriteLockFlag(dataMngr, bLock);
			MovePosition(dataMngr, 1);
		}
		// These three entries take the bit directly, so they lock when group 0 bit 5 is set, the
		// opposite of the three entries before them.
		for (int n = 0; n < 3; n++)
		{
			WriteLockFlag(dataMngr, GetConfigBitAt(pThis, 0, 5));
			MovePosition(dataMngr, 1);
		}
		bLock = ((GetConfigBitAt(pThis, 0, 6) == 0) ? 1 : 0);
		WriteLockFlag(dataMngr, bLock);
		MovePosition(dataMngr, 1);
		bLock = ((GetConfigBitAt(pThis, 0, 11) == 0) ? 1 : 0);
		WriteLockFlag(dataMngr, bLock);
		MovePosition(dataMngr, 1);
	}

	/// <summary>
	/// Reads 26 consecutive entries into flag bits 0–25, where any nonzero rounded value sets the
	/// bit.
	/// </summary>
	internal unsafe static void ReadFlags(CObject5431* pThis, CDataManager* dataMngr)
	{
		for (int bit = 0; bit < 26; bit++)
		{
			SetFlagBit(pThis, bit, ReadInt(dataMngr));
		}
	}

	/// <summary>
	/// Writes the 26 flag bits back as visibility on 26 consecutive entries, in the same order
	/// ReadFlags reads them.
	/// </summary>
	internal unsafe static void WriteFlagsVisible(CObject5431* pThis, CDataManager* dataMngr)
	{
		for (int bit = 0; bit < 26; bit++)
		{
			int bVisible = GetFlagBit(pThis, bit);
			WriteVisibleFlag(dataMngr, bVisible);
			MovePosition(dataMngr, 1);
		}
	}

	/// <summary>
	/// Writes visibility for three entries from group 1 bits 2 and 3 and the mode short at offset
	/// 26.
	/// </summary>
	internal unsafe static void WriteModeVisibility(CObject5431* pThis, CDataManager* dataMngr)
	{
		int bVisible;
		// The first entry is hidden only when group 1 bits 3 and 2 are both clear.
		if (GetConfigBitAt(pThis, 1, 3) == 0 && GetConfigBitAt(pThis, 1, 2) == 0)
		{
			bVisible = 0;
		}
		else
		{
			bVisible = 1;
		}
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		bVisible = 0;
		// The second entry shows for mode 2 or 3 and the third only for mode 3, and both need
		// group 1 bit 2; mode 3 shows both entries.
		if (GetConfigBitAt(pThis, 1, 2) != 0)
		{
			short mode = *(short*)((nint)pThis + 26);
			if (mode == 2 || mode == 3)
			{
				bVisible = 1;
			}
		}
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		if (GetConfigBitAt(pThis, 1, 2) != 0 && *(short*)((nint)pThis + 26) == 3)
		{
			bVisible = 1;
		}
		else
		{
			bVisible = 0;
		}
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
	}

	/// <summary>
	/// Writes nine entries driven by the type short at offset 24 and group 2 bits 1 and 2; the
	/// second and third entries split on bit 2, so at most one of them is visible.
	/// </summary>
	internal unsafe static void WriteTypeVisibility(CObject5431* pThis, CDataManager* dataMngr)
	{
		int bVisible = (*(short*)((nint)pThis + 24) != 1 && GetConfigBitAt(pThis, 2, 1) != 0) ? 1 : 0;
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		bVisible = (*(short*)((nint)pThis + 24) != 1 && GetConfigBitAt(pThis, 2, 1) != 0 && GetConfigBitAt(pThis, 2, 2) == 0) ? 1 : 0;
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		bVisible = (*(short*)((nint)pThis + 24) != 1 && GetConfigBitAt(pThis, 2, 1) != 0 && GetConfigBitAt(pThis, 2, 2) != 0) ? 1 : 0;
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		short type = *(short*)((nint)pThis + 24);
		// Visible for types 2 and 3, and for type 4 only when group 2 bit 9 is set.
		bVisible = (type == 2 || type == 3 || (type == 4 && GetConfigBitAt(pThis, 2, 9) != 0)) ? 1 : 0;
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		// Mask 72 includes the visibility bit, so this entry is shown and flagged for type 2 only,
		// and the next one for type 3 only.
		WriteFlag(dataMngr, (*(short*)((nint)pThis + 24) == 2) ? 1 : 0, 72);
		MovePosition(dataMngr, 1);
		WriteFlag(dataMngr, (*(short*)((nint)pThis + 24) == 3) ? 1 : 0, 72);
		MovePosition(dataMngr, 1);
		bVisible = (*(short*)((nint)pThis + 24) == 3 && GetConfigBitAt(pThis, 2, 3) != 0) ? 1 : 0;
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		bVisible = (*(short*)((nint)pThis + 24) == 3 && GetConfigBitAt(pThis, 2, 3) != 0) ? 1 : 0;
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		type = *(short*)((nint)pThis + 24);
		bVisible = ((type == 2 || type == 3) && GetConfigBitAt(pThis, 0, 1) != 0) ? 1 : 0;
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
	}

	/// <summary>
	/// Writes visibility for 16 entries, leaving three untouched where two MovePosition calls
	/// follow each other; since GetConfigBitAt returns only 0 or 1, each "== 1" test is the same as
	/// testing that the bit is set.
	/// </summary>
	internal unsafe static void WriteOptionVisibility(CObject5431* pThis, CDataManager* dataMngr)
	{
		int bVisible = ((GetConfigBitAt(pThis, 1, 7) == 1) ? 1 : 0);
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		MovePosition(dataMngr, 1);
		bVisible = ((GetConfigBitAt(pThis, 0, 1) == 1) ? 1 : 0);
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		bVisible = ((GetConfigBitAt(pThis, 1, 1) == 1) ? 1 : 0);
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		MovePosition(dataMngr, 1);
		// Visible when group 2 bit 3 is set, or when group 2 bit 9 is set and the type is 4.
		bVisible = (GetConfigBitAt(pThis, 2, 3) == 1 || (GetConfigBitAt(pThis, 2, 9) == 1 && *(short*)((nint)pThis + 24) == 4)) ? 1 : 0;
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		bVisible = ((GetConfigBitAt(pThis, 2, 1) == 1) ? 1 : 0);
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		bVisible = (GetConfigBitAt(pThis, 2, 1) == 1 && GetConfigBitAt(pThis, 2, 2) == 1) ? 1 : 0;
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		// From here the pattern of entries 1 to 8 repeats for the second block, again with one
		// skipped entry after the first.
		bVisible = ((GetConfigBitAt(pThis, 1, 7) == 1) ? 1 : 0);
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		MovePosition(dataMngr, 1);
		bVisible = ((GetConfigBitAt(pThis, 0, 1) == 1) ? 1 : 0);
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		bVisible = ((GetConfigBitAt(pThis, 1, 1) == 1) ? 1 : 0);
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		bVisible = (GetConfigBitAt(pThis, 2, 3) == 1 || (GetConfigBitAt(pThis, 2, 9) == 1 && *(short*)((nint)pThis + 24) == 4)) ? 1 : 0;
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		bVisible = ((GetConfigBitAt(pThis, 2, 1) == 1) ? 1 : 0);
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		bVisible = (GetConfigBitAt(pThis, 2, 1) == 1 && GetConfigBitAt(pThis, 2, 2) == 1) ? 1 : 0;
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		// The last entry shows when either group 0 bit 10 or bit 11 is set.
		if (GetConfigBitAt(pThis, 0, 10) != 1 && GetConfigBitAt(pThis, 0, 11) != 1)
		{
			bVisible = 0;
		}
		else
		{
			bVisible = 1;
		}
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
	}

	/// <summary>
	/// Skips two entries, shows the third and fourth unless the type is 1, then skips three more,
	/// moving seven entries in total.
	/// </summary>
	internal unsafe static void WriteExtraVisibility(CObject5431* pThis, CDataManager* dataMngr)
	{
		MovePosition(dataMngr, 1);
		MovePosition(dataMngr, 1);
		int bVisible = ((*(short*)((nint)pThis + 24) == 1) ? 0 : 1);
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		int bVisible2 = ((*(short*)((nint)pThis + 24) == 1) ? 0 : 1);
		WriteVisibleFlag(dataMngr, bVisible2);
		MovePosition(dataMngr, 1);
		MovePosition(dataMngr, 1);
		MovePosition(dataMngr, 1);
	}

	/// <summary>
	/// Same layout as the other ReadConfiguration with larger groups: 10, 13 and 18 bits then the
	/// three shorts, 44 entries in all; the cast works because the shared helpers only use offsets
	/// 14 onward for these bits.
	/// </summary>
	internal unsafe static void ReadConfiguration(CObject5431_110* pThis, CDataManager* dataMngr)
	{
		int bit = 0;
		do
		{
			SetConfigBitAt((CObject5431*)pThis, 1, bit, ReadInt(dataMngr));
			bit++;
		}
		while (bit <= 9);
		int bit2 = 0;
		do
		{
			SetConfigBitAt((CObject5431*)pThis, 2, bit2, ReadInt(dataMngr));
			bit2++;
		}
		while (bit2 <= 12);
		int bit3 = 0;
		do
		{
			SetConfigBitAt((CObject5431*)pThis, 0, bit3, ReadInt(dataMngr));
			bit3++;
		}
		while (bit3 <= 17);
		*(short*)((nint)pThis + 24) = (short)ReadInt(dataMngr);
		*(short*)((nint)pThis + 28) = (short)ReadInt(dataMngr);
		*(short*)((nint)pThis + 26) = (short)ReadInt(dataMngr);
	}

	/// <summary>
	/// Same as the other WriteConfiguration with 10, 13 and 18 bits per group, followed by the type
	/// short at offset 24 after one skipped entry.
	/// </summary>
	internal unsafe static void WriteConfiguration(CObject5431_110* pThis, CDataManager* dataMngr)
	{
		int bit = 0;
		do
		{
			int bLock = ((IsConfigBitSet((CObject5431*)pThis, 1, bit) == 0) ? 1 : 0);
			WriteLockFlag(dataMngr, bLock);
			ahb(dataMngr, GetConfigBitAt((CObject5431*)pThis, 1, bit), 2, 0);
			bit++;
		}
		while (bit <= 9);
		int bit2 = 0;
		do
		{
			int bLock2 = ((IsConfigBitSet((CObject5431*)pThis, 2, bit2) == 0) ? 1 : 0);
			WriteLockFlag(dataMngr, bLock2);
			ahb(dataMngr, GetConfigBitAt((CObject5431*)pThis, 2, bit2), 2, 0);
			bit2++;
		}
		while (bit2 <= 12);
		int bit3 = 0;
		do
		{
			int bLock3 = ((IsConfigBitSet((CObject5431*)pThis, 0, bit3) == 0) ? 1 : 0);
			WriteLockFlag(dataMngr, bLock3);
			ahb(dataMngr, GetConfigBitAt((CObject5431*)pThis, 0, bit3), 2, 0);
			bit3++;
		}
		while (bit3 <= 17);
		MovePosition(dataMngr, 1);
		ahb(dataMngr, (int)*(short*)((nint)pThis + 24), 2, 0);
	}

	/// <summary>
	/// Extends the other WriteLockStates to 38 entries: the first 18 are decided the same way, and
	/// the added entries depend on whether the type short is 5, computed once here.
	/// </summary>
	internal unsafe static void WriteLockStates(CObject5431_110* pThis, CDataManager* dataMngr)
	{
		CObject5431* obj = (CObject5431*)pThis;
		int notType5 = (*(short*)((nint)pThis + 24) == 5) ? 0 : 1;
		WriteLockFlag(dataMngr, IsModeAllowed(obj));
		MovePosition(dataMngr, 1);
		int bLock = ((GetConfigBitAt(obj, 1, 1) == 0) ? 1 : 0);
		WriteLockFlag(dataMngr, bLock);
		MovePosition(dataMngr, 1);
		if (GetConfigBitAt(obj, 1, 3) != 0 && IsConfigBitSet(obj, 1, 3) != 0)
		{
			bLock = 0;
		}
		else
		{
			bLock = 1;
		}
		WriteLockFlag(dataMngr, bLock);
		MovePosition(dataMngr, 1);
		for (int n = 0; n < 2; n++)
		{
			if (GetConfigBitAt(obj, 1, 5) != 0 && GetConfigBitAt(obj, 1, 7) != 0)
			{
				bLock = 0;
			}
			else
			{
				bLock = 1;
			}
			WriteLockFlag(dataMngr, bLock);
			MovePosition(dataMngr, 1);
		}
		for (int n = 0; n < 5; n++)
		{
			bLock = ((GetConfigBitAt(obj, 1, 6) == 0) ? 1 : 0);
			WriteLockFlag(dataMngr, bLock);
			MovePosition(dataMngr, 1);
		}
		for (int n = 0; n < 4; n++)
		{
			bLock = ((GetConfigBitAt(obj, 2, 5) == 0) ? 1 : 0);
			WriteLockFlag(dataMngr, bLock);
			MovePosition(dataMngr, 1);
		}
		// Same peek as in the other WriteLockStates: read entry 15, step back, and use the value
		// for the second lock decision below.
		int nextValue = ReadInt(dataMngr);
		MovePosition(dataMngr, -1);
		bLock = ((GetConfigBitAt(obj, 2, 6) == 0) ? 1 : 0);
		WriteLockFlag(dataMngr, bLock);
		MovePosition(dataMngr, 1);
		bLock = 1;
		if (GetConfigBitAt(obj, 2, 6) != 0)
		{
			short type = *(short*)((nint)pThis + 24);
			if (type != 1 && type != 4 && (type != 2 || nextValue != 2))
			{
				bLock = 0;
			}
		}
		WriteLockFlag(dataMngr, bLock);
		MovePosition(dataMngr, 1);
		bLock = ((GetConfigBitAt(obj, 2, 9) == 0) ? 1 : 0);
		WriteLockFlag(dataMngr, bLock);
		MovePosition(dataMngr, 1);
		bLock = ((GetConfigBitAt(obj, 2, 9) == 0) ? 1 : 0);
		WriteLockFlag(dataMngr, bLock);
		MovePosition(dataMngr, 1);
		// Unlocked only when the type is 5 and group 2 bit 11 is clear.
		bLock = (notType5 == 0 && GetConfigBitAt(obj, 2, 11) == 0) ? 0 : 1;
		WriteLockFlag(dataMngr, bLock);
		MovePosition(dataMngr, 1);
		bLock = ((GetConfigBitAt(obj, 2, 12) == 0) ? 1 : 0);
		WriteLockFlag(dataMngr, bLock);
		MovePosition(dataMngr, 1);
		bLock = ((GetConfigBitAt(obj, 0, 1) == 0) ? 1 : 0);
		WriteLockFlag(dataMngr, bLock);
		MovePosition(dataMngr, 1);
		for (int n = 0; n < 3; n++)
		{
			bLock = ((GetConfigBitAt(obj, 0, 5) == 0) ? 1 : 0);
			WriteLockFlag(dataMngr, bLock);
			MovePosition(dataMngr, 1);
		}
		for (int n = 0; n < 3; n++)
		{
			WriteLockFlag(dataMngr, GetConfigBitAt(obj, 0, 5));
			MovePosition(dataMngr, 1);
		}
		bLock = ((GetConfigBitAt(obj, 0, 6) == 0) ? 1 : 0);
		WriteLockFlag(dataMngr, bLock);
		MovePosition(dataMngr, 1);
		bLock = ((GetConfigBitAt(obj, 0, 11) == 0) ? 1 : 0);
		WriteLockFlag(dataMngr, bLock);
		MovePosition(dataMngr, 1);
		// These four entries are unlocked only for type 5 with group 0 bit 15 set.
		for (int n = 0; n < 4; n++)
		{
			bLock = (notType5 == 0 && GetConfigBitAt(obj, 0, 15) != 0) ? 0 : 1;
			WriteLockFlag(dataMngr, bLock);
			MovePosition(dataMngr, 1);
		}
		// Unlocked only for type 5 when group 2 bit 11 is clear or group 0 bit 15 is set; any
		// other type locks it.
		bLock = (notType5 != 0 || (GetConfigBitAt(obj, 2, 11) != 0 && GetConfigBitAt(obj, 0, 15) == 0)) ? 1 : 0;
		WriteLockFlag(dataMngr, bLock);
		MovePosition(dataMngr, 1);
		// The following three entries use the opposite test on group 0 bit 15: unlocked only for
		// type 5 with that bit clear.
		for (int n = 0; n < 3; n++)
		{
			bLock = (notType5 == 0 && GetConfigBitAt(obj, 0, 15) == 0) ? 0 : 1;
			WriteLockFlag(dataMngr, bLock);
			MovePosition(dataMngr, 1);
		}
		// The final entry is unlocked only for type 5 with group 0 bits 15 and 16 both set.
		bLock = (notType5 == 0 && GetConfigBitAt(obj, 0, 15) != 0 && GetConfigBitAt(obj, 0, 16) != 0) ? 0 : 1;
		WriteLockFlag(dataMngr, bLock);
		MovePosition(dataMngr, 1);
	}

	/// <summary>
	/// Like the other WriteModeVisibility, with group 0 bit 14 as an extra way to show the first
	/// two entries.
	/// </summary>
	internal unsafe static void WriteModeVisibility(CObject5431_110* pThis, CDataManager* dataMngr)
	{
		CObject5431* obj = (CObject5431*)pThis;
		int bVisible;
		if (GetConfigBitAt(obj, 1, 3) == 0 && GetConfigBitAt(obj, 1, 2) == 0 && GetConfigBitAt(obj, 0, 14) == 0)
		{
			bVisible = 0;
		}
		else
		{
			bVisible = 1;
		}
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		short mode = *(short*)((nint)pThis + 26);
		// Visible for mode 2 or 3 with group 1 bit 2, or whenever group 0 bit 14 and group 1 bit 1
		// are both set, regardless of mode.
		if ((GetConfigBitAt(obj, 1, 2) != 0 && (mode == 2 || mode == 3)) || (GetConfigBitAt(obj, 0, 14) != 0 && GetConfigBitAt(obj, 1, 1) != 0))
		{
			bVisible = 1;
		}
		else
		{
			bVisible = 0;
		}
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		if (GetConfigBitAt(obj, 1, 2) != 0 && *(short*)((nint)pThis + 26) == 3)
		{
			bVisible = 1;
		}
		else
		{
			bVisible = 0;
		}
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
	}

	/// <summary>
	/// Same nine entries as the other WriteTypeVisibility, with type 5 added to the fourth and
	/// ninth conditions.
	/// </summary>
	internal unsafe static void WriteTypeVisibility(CObject5431_110* pThis, CDataManager* dataMngr)
	{
		CObject5431* obj = (CObject5431*)pThis;
		int bVisible = (*(short*)((nint)pThis + 24) != 1 && GetConfigBitAt(obj, 2, 1) != 0) ? 1 : 0;
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		bVisible = (*(short*)((nint)pThis + 24) != 1 && GetConfigBitAt(obj, 2, 1) != 0 && GetConfigBitAt(obj, 2, 2) == 0) ? 1 : 0;
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		bVisible = (*(short*)((nint)pThis + 24) != 1 && GetConfigBitAt(obj, 2, 1) != 0 && GetConfigBitAt(obj, 2, 2) != 0) ? 1 : 0;
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		short type = *(short*)((nint)pThis + 24);
		// Type 5 counts here only together with group 2 bit 11.
		if (type == 2 || type == 3 || (type == 4 && GetConfigBitAt(obj, 2, 9) != 0) || (*(short*)((nint)pThis + 24) == 5 && GetConfigBitAt(obj, 2, 11) != 0))
		{
			bVisible = 1;
		}
		else
		{
			bVisible = 0;
		}
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		WriteFlag(dataMngr, (*(short*)((nint)pThis + 24) == 2) ? 1 : 0, 72);
		MovePosition(dataMngr, 1);
		WriteFlag(dataMngr, (*(short*)((nint)pThis + 24) == 3) ? 1 : 0, 72);
		MovePosition(dataMngr, 1);
		bVisible = (*(short*)((nint)pThis + 24) == 3 && GetConfigBitAt(obj, 2, 3) != 0) ? 1 : 0;
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		bVisible = (*(short*)((nint)pThis + 24) == 3 && GetConfigBitAt(obj, 2, 3) != 0) ? 1 : 0;
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		type = *(short*)((nint)pThis + 24);
		// The added type 5 case also requires group 2 bit 12 and the short at offset 36 to equal
		// 2.
		if (((type == 2 || type == 3) && GetConfigBitAt(obj, 0, 1) != 0) || (*(short*)((nint)pThis + 24) == 5 && GetConfigBitAt(obj, 2, 12) != 0 && *(short*)((nint)pThis + 36) == 2))
		{
			bVisible = 1;
		}
		else
		{
			bVisible = 0;
		}
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
	}

	/// <summary>
	/// Writes visibility for 18 entries, the other version's 16 plus an entry for group 2 bit 12
	/// inside the first block and a final entry; group 2 bit 11 widens the sixth and fourteenth
	/// conditions.
	/// </summary>
	internal unsafe static void WriteOptionVisibility(CObject5431_110* pThis, CDataManager* dataMngr)
	{
		CObject5431* obj = (CObject5431*)pThis;
		int bVisible = ((GetConfigBitAt(obj, 1, 7) == 1) ? 1 : 0);
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		MovePosition(dataMngr, 1);
		bVisible = ((GetConfigBitAt(obj, 0, 1) == 1) ? 1 : 0);
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		bVisible = ((GetConfigBitAt(obj, 1, 1) == 1) ? 1 : 0);
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		MovePosition(dataMngr, 1);
		bVisible = (GetConfigBitAt(obj, 2, 3) == 1 || (GetConfigBitAt(obj, 2, 9) == 1 && *(short*)((nint)pThis + 24) == 4) || GetConfigBitAt(obj, 2, 11) == 1) ? 1 : 0;
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		bVisible = ((GetConfigBitAt(obj, 2, 1) == 1) ? 1 : 0);
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		bVisible = (GetConfigBitAt(obj, 2, 1) == 1 && GetConfigBitAt(obj, 2, 2) == 1) ? 1 : 0;
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		bVisible = ((GetConfigBitAt(obj, 2, 12) == 1) ? 1 : 0);
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		bVisible = ((GetConfigBitAt(obj, 1, 7) == 1) ? 1 : 0);
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		MovePosition(dataMngr, 1);
		bVisible = ((GetConfigBitAt(obj, 0, 1) == 1) ? 1 : 0);
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		bVisible = ((GetConfigBitAt(obj, 1, 1) == 1) ? 1 : 0);
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		bVisible = (GetConfigBitAt(obj, 2, 3) == 1 || (GetConfigBitAt(obj, 2, 9) == 1 && *(short*)((nint)pThis + 24) == 4) || GetConfigBitAt(obj, 2, 11) == 1) ? 1 : 0;
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		bVisible = ((GetConfigBitAt(obj, 2, 1) == 1) ? 1 : 0);
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		bVisible = (GetConfigBitAt(obj, 2, 1) == 1 && GetConfigBitAt(obj, 2, 2) == 1) ? 1 : 0;
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		if (GetConfigBitAt(obj, 0, 10) != 1 && GetConfigBitAt(obj, 0, 11) != 1)
		{
			bVisible = 0;
		}
		else
		{
			bVisible = 1;
		}
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		// The final entry needs group 2 bits 12 and 11 and the short at offset 36 equal to 2.
		bVisible = (GetConfigBitAt(obj, 2, 12) == 1 && GetConfigBitAt(obj, 2, 11) == 1 && *(short*)((nint)pThis + 36) == 2) ? 1 : 0;
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
	}

	/// <summary>
	/// Writes six entries from two values: when group 1 bit 7 is clear and group 0 bit 11 is set,
	/// bOption is 0 and the first entry follows the type; otherwise all option entries are visible.
	/// </summary>
	internal unsafe static void WriteOptionVisibility(CObject5431_120* pThis, CDataManager* dataMngr)
	{
		CObject5431* obj = (CObject5431*)pThis;
		int bOption;
		int bVisible;
		// Example: bit 7 clear, bit 11 set and type 2 shows entries 1, 3 and 4 and hides 2, 5 and
		// 6; with type 1 all six are hidden.
		if (GetConfigBitAt(obj, 1, 7) != 1 && GetConfigBitAt(obj, 0, 11) != 0)
		{
			bOption = 0;
			bVisible = (*(short*)((nint)pThis + 24) == 1) ? 0 : 1;
		}
		else
		{
			bOption = 1;
			bVisible = 1;
		}
		WriteVisibleFlag(dataMngr, bVisible);
		MovePosition(dataMngr, 1);
		WriteVisibleFlag(dataMngr, bOption);
		MovePosition(dataMngr, 1);
		int bNotType1 = (*(short*)((nint)pThis + 24) == 1) ? 0 : 1;
		WriteVisibleFlag(dataMngr, bNotType1);
		MovePosition(dataMngr, 1);
		int bNotType1Again = (*(short*)((nint)pThis + 24) == 1) ? 0 : 1;
		WriteVisibleFlag(dataMngr, bNotType1Again);
		MovePosition(dataMngr, 1);
		WriteVisibleFlag(dataMngr, bOption);
		MovePosition(dataMngr, 1);
		WriteVisibleFlag(dataMngr, bOption);
		MovePosition(dataMngr, 1);
	}

	/// <summary>
	/// Stores the path into the string at offset 20 and opens the subkey relative to the handle at
	/// offset 16, writing the new handle into that same field, so after the call the previous
	/// handle is no longer held by this object.
	/// </summary>
	internal unsafe static int OpenRegistryKey(CRegistry* pThis, char* pszPath)
	{
		asp((ATL.NativeSlot*)((nint)pThis + 20), pszPath);
		int access;
		// The word at offset 24 picks between two access masks passed to RegOpenKeyExW: 983103
		// when it is 0, 25 otherwise.
		if (*(int*)((nint)pThis + 24) == 0)
		{
			access = 983103;
		}
		else
		{
			access = 25;
		}
		CRegistry* keyField = (CRegistry*)((nint)pThis + 16);
		int result = RegOpenKeyExW((HKEY__*)*(int*)keyField, pszPath, 0u, (uint)access, (HKEY__**)(void*)keyField);
		*(int*)((nint)pThis + 4) = result;
		*(int*)((nint)pThis + 12) = 0;
		*(int*)((nint)pThis + 8) = 0;
		// The status code from RegOpenKeyExW is kept at offset 4, offsets 8 and 12 are reset to 0,
		// and only a status of 0 returns 1.
		return (result == 0) ? 1 : 0;
	}

	/// <summary>
	/// Closes the key at offset 16 when nonzero and zeroes the field, so repeated calls close it
	/// only once.
	/// </summary>
	internal unsafe static void CloseRegistryKey(CRegistry* pThis)
	{
		uint hKey = (uint)(*(int*)((nint)pThis + 16));
		if (hKey != 0)
		{
			RegCloseKey((HKEY__*)hKey);
			*(int*)((nint)pThis + 16) = 0;
		}
	}

	/// <summary>
	/// Allocate-then-construct pattern with an 84-byte block and alz; if alz throws, FreeMemory
	/// releases the block in the finally clause.
	/// </summary>
	internal unsafe static CObject* CreateSdcEvent()
	{
		CSdcEvent* obj = (CSdcEvent*)@new(84u);
		bool constructed = false;
		CSdcEvent* result;
		try
		{
			if (obj != null)
			{
				result = alz(obj);
				constructed = true;
			}
			else
			{
				result = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemory), (void*)obj);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* GetSdcEventBaseClass()
	{
		return aso();
	}

	/// <summary>
	/// Registers the runtime class returned by alw with AfxClassInit.
	/// </summary>
	internal unsafe static void InitializeSdcEventClassInfo()
	{
		AfxClassInit(alw());
	}

	/// <summary>
	/// Allocate-then-construct pattern with a 52-byte block and amh; if amh throws, FreeMemory
	/// releases the block in the finally clause.
	/// </summary>
	internal unsafe static CObject* CreateSdcMonitoringFunction()
	{
		CSdcMonitoringFunction* obj = (CSdcMonitoringFunction*)@new(52u);
		bool constructed = false;
		CSdcMonitoringFunction* result;
		try
		{
			if (obj != null)
			{
				result = amh(obj);
				constructed = true;
			}
			else
			{
				result = null;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemory), (void*)obj);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* GetSdcMonitoringBaseClass()
	{
		return aso();
	}

	/// <summary>
	/// Registers the runtime class returned by ame with AfxClassInit.
	/// </summary>
	internal unsafe static void InitializeSdcMonitoringClassInfo()
	{
		AfxClassInit(ame());
	}

	/// <summary>
	/// Reports whether the byte at offset 46 is nonzero.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsThreadRunning(CSdcThread* pThis)
	{
		return *(byte*)((nint)pThis + 46) != 0;
	}

	/// <summary>
	/// Binds control 5011 to the member at offset 124, the day int at 116 to field 5001 and the
	/// string at 120 to field 1000, then checks the day against the month stored at offset 208.
	/// </summary>
	internal unsafe static void ExchangeDayData(CSetDayDlg* pThis, CDataExchange* pDX)
	{
		DDX_Control(pDX, 5011, (CWnd*)((nint)pThis + 124));
		CSetDayDlg* dayField = (CSetDayDlg*)((nint)pThis + 116);
		DDX_Text(pDX, 5001, (int*)(void*)dayField);
		DDX_Text(pDX, 1000, (ATL.NativeSlot*)((nint)pThis + 120));
		// The upper limit comes from GetDaysInMonth, so for month 2 the day must be 1–29, and for
		// an unset month 0 it is 1–31.
		DDV_MinMaxInt(pDX, *(int*)(void*)dayField, 1, GetDaysInMonth(*(int*)((nint)pThis + 208)));
	}

	internal unsafe static AFX_MSGMAP* GetSetDayMessageMap(CSetDayDlg* pThis)
	{
		return amr();
	}

	/// <summary>
	/// Offset 156 is the window handle of the control at 124, since a CWnd holds its handle at
	/// offset 32; message 327 is sent to it and any result other than -1 is turned from a
	/// zero-based index into a 1-based month.
	/// </summary>
	internal unsafe static void SelectLastDay(CSetDayDlg* pThis)
	{
		int selection = SendMessageW((HWND__*)*(int*)((nint)pThis + 156), 327u, 0u, 0);
		// Selection 0 stores month 1 at offset 208; a result of -1 leaves the previous month in
		// place.
		if (selection != -1)
		{
			*(int*)((nint)pThis + 208) = selection + 1;
		}
	}

	/// <summary>
	/// Binds two controls (5011 at 132, 5012 at 216) and two day ints (start at 116, end at 120),
	/// then checks each day against its own month field.
	/// </summary>
	internal unsafe static void ExchangeHolidayData(CSetFerienDlg* pThis, CDataExchange* pDX)
	{
		DDX_Control(pDX, 5011, (CWnd*)((nint)pThis + 132));
		DDX_Control(pDX, 5012, (CWnd*)((nint)pThis + 216));
		CSetFerienDlg* startDayField = (CSetFerienDlg*)((nint)pThis + 116);
		DDX_Text(pDX, 5001, (int*)(void*)startDayField);
		CSetFerienDlg* endDayField = (CSetFerienDlg*)((nint)pThis + 120);
		DDX_Text(pDX, 5002, (int*)(void*)endDayField);
		// The start day is checked against the month at offset 128, filled by SelectLastStartDay,
		// and the end day against the month at 124, filled by SelectLastEndDay.
		DDV_MinMaxInt(pDX, *(int*)(void*)startDayField, 1, GetDaysInMonth(*(int*)((nint)pThis + 128)));
		DDV_MinMaxInt(pDX, *(int*)(void*)endDayField, 1, GetDaysInMonth(*(int*)((nint)pThis + 124)));
	}

	internal unsafe static AFX_MSGMAP* GetSetHolidayMessageMap(CSetFerienDlg* pThis)
	{
		return ana();
	}

	/// <summary>
	/// Offset 164 is the window handle of the control at 132; selection index n becomes month n + 1
	/// at offset 128, and -1 leaves it unchanged.
	/// </summary>
	internal unsafe static void SelectLastStartDay(CSetFerienDlg* pThis)
	{
		int selection = SendMessageW((HWND__*)*(int*)((nint)pThis + 164), 327u, 0u, 0);
		if (selection != -1)
		{
			*(int*)((nint)pThis + 128) = selection + 1;
		}
	}

	/// <summary>
	/// Offset 248 is the window handle of the control at 216; selection index n becomes month n + 1
	/// at offset 124, and -1 leaves it unchanged.
	/// </summary>
	internal unsafe static void SelectLastEndDay(CSetFerienDlg* pThis)
	{
		int selection = SendMessageW((HWND__*)*(int*)((nint)pThis + 248), 327u, 0u, 0);
		if (selection != -1)
		{
			*(int*)((nint)pThis + 124) = selection + 1;
		}
	}

	/// <summary>
	/// Binds controls 2 and 1 to members at offsets 124 and 208, the string at 292 to field 1000
	/// and the unsigned number at 296 to field 5001.
	/// </summary>
	internal unsafe static void ExchangeKeyNumberData(CSetKeynumberDlg* pThis, CDataExchange* pDX)
	{
		DDX_Control(pDX, 2, (CWnd*)((nint)pThis + 124));
		DDX_Control(pDX, 1, (CWnd*)((nint)pThis + 208));
		DDX_Text(pDX, 1000, (ATL.NativeSlot*)((nint)pThis + 292));
		CSetKeynumberDlg* keyField = (CSetKeynumberDlg*)((nint)pThis + 296);
		DDX_Text(pDX, 5001, (uint*)(void*)keyField);
		// The number must be between 0 and 2000 inclusive; because it is exchanged as unsigned, a
		// negative entry does not pass as a small value.
		DDV_MinMaxUInt(pDX, (uint)(*(int*)(void*)keyField), 0u, 2000u);
	}

	internal unsafe static AFX_MSGMAP* GetSetKeynumberMessageMap(CSetKeynumberDlg* pThis)
	{
		return anj();
	}

	internal unsafe static void ExchangeTimeData(CSetTimeDlg* pThis, CDataExchange* pDX)
	{
		DDX_Control(pDX, 5012, (CWnd*)((nint)pThis + 116));
		DDX_Text(pDX, 1000, (ATL.NativeSlot*)((nint)pThis + 200));
		DDX_Text(pDX, 1001, (ATL.NativeSlot*)((nint)pThis + 204));
	}

	/// <summary>
	/// Ignores pThis and returns ans's message map, like the other message-map getters in this
	/// class.
	/// </summary>
	internal unsafe static AFX_MSGMAP* GetSetTimeMessageMap(CSetTimeDlg* pThis)
	{
		return ans();
	}

	/// <summary>
	/// Returns aud() unchanged.
	/// </summary>
	internal unsafe static CRuntimeClass* GetBaseRuntimeClass()
	{
		return aud();
	}

	/// <summary>
	/// Returns 1 and never reads data.
	/// </summary>
	internal unsafe static int PostEditTime(bv* data)
	{
		return 1;
	}

	/// <summary>
	/// Copies only the two ints at offsets 4 and 8; the word at offset 0 of pThis is left as it
	/// was, and returning pThis allows chained assignment.
	/// </summary>
	internal unsafe static CRange* CopyRange(CRange* pThis, CRange* rangeSrc)
	{
		*(int*)((nint)pThis + 4) = *(int*)((nint)rangeSrc + 4);
		*(int*)((nint)pThis + 8) = *(int*)((nint)rangeSrc + 8);
		return pThis;
	}

	/// <summary>
	/// Stores the day as a 16-bit value at offset 290, so out-of-range ints wrap: 70000 is stored
	/// as 4464.
	/// </summary>
	internal unsafe static void SetDay(CTimeHelper* pThis, int day)
	{
		*(short*)((nint)pThis + 290) = (short)day;
	}

	internal unsafe static void SetMonth(CTimeHelper* pThis, int month)
	{
		*(short*)((nint)pThis + 286) = (short)month;
	}

	/// <summary>
	/// Reads the day back as unsigned, so a stored -1 comes back as 65535.
	/// </summary>
	internal unsafe static int GetDay(CTimeHelper* pThis)
	{
		return *(ushort*)((nint)pThis + 290);
	}

	internal unsafe static int GetMonth(CTimeHelper* pThis)
	{
		return *(ushort*)((nint)pThis + 286);
	}

	/// <summary>
	/// Bubble sort of 20 ints beginning at offset 4: each pass compares 19 adjacent pairs and
	/// repeats until a pass makes no swap, leaving the values in ascending order.
	/// </summary>
	internal unsafe static void SortHolidays(CTimeHelper* pThis)
	{
		CTimeHelper* first = (CTimeHelper*)((nint)pThis + 8);
		int swapped;
		do
		{
			swapped = 0;
			CTimeHelper* entry = first;
			uint remaining = 19u;
			do
			{
				// Each step compares an entry with the one before it, which is why the walk starts
				// at the second entry (offset 8).
				int previous = *(int*)((nint)entry - 4);
				int current = *(int*)entry;
				if (previous > current)
				{
					*(int*)((nint)entry - 4) = current;
					*(int*)entry = previous;
					swapped = 1;
				}
				entry = (CTimeHelper*)((nint)entry + 4);
				remaining--;
			}
			while (remaining > 0);
		}
		while (swapped != 0);
	}

	/// <summary>
	/// For each of the first 19 entries that is not 400, every later entry with the same value is
	/// replaced by 400, so only the first occurrence survives; for example 10, 10, 12, 10 becomes
	/// 10, 400, 12, 400.
	/// </summary>
	internal unsafe static void MarkDuplicateHolidays(CTimeHelper* pThis)
	{
		CTimeHelper* entry = (CTimeHelper*)((nint)pThis + 4);
		int index = 1;
		uint remaining = 19u;
		do
		{
			if (*(int*)entry != 400 && index < 20)
			{
				CTimeHelper* other = (CTimeHelper*)((nint)entry + 4);
				// The inner loop covers every entry after the current one up to the twentieth, so
				// the number of comparisons drops from 19 to 1.
				uint count = (uint)(20 - index);
				do
				{
					if (*(int*)other == *(int*)entry)
					{
						*(int*)other = 400;
					}
					other = (CTimeHelper*)((nint)other + 4);
					count--;
				}
				while (count > 0);
			}
			index++;
			entry = (CTimeHelper*)((nint)entry + 4);
			remaining--;
		}
		while (remaining > 0);
	}

	/// <summary>
	/// February always gets 29 days without a year check, and any value outside 2, 4, 6, 9 and 11
	/// gets 31, including 0 and 13.
	/// </summary>
	internal static int GetDaysInMonth(int a_nMonth)
	{
		int result = 31;
		switch (a_nMonth)
		{
		case 2:
			result = 29;
			break;
		case 4:
		case 6:
		case 9:
		case 11:
			result = 30;
			break;
		}
		return result;
	}

	/// <summary>
	/// Records AfxIsModuleDll's result at offset 0 and the instance handle at offset 4, and calls
	/// InternalDllMain with 1 only when the module reports it is a DLL; ShutdownDllMain relies on
	/// both saved fields.
	/// </summary>
	internal unsafe static PostDllMain* InitializeDllMain(PostDllMain* pThis)
	{
		*(int*)pThis = 0;
		*(int*)pThis = AfxIsModuleDll();
		HINSTANCE__* hInstance = AfxGetInstanceHandleHelper();
		*(int*)((nint)pThis + 4) = (int)hInstance;
		if (*(int*)pThis != 0)
		{
			InternalDllMain(hInstance, 1u, null);
		}
		return pThis;
	}

	/// <summary>
	/// Makes the matching InternalDllMain call with 0 only when the initializer saw a DLL, using
	/// the handle saved at offset 4.
	/// </summary>
	internal unsafe static void ShutdownDllMain(PostDllMain* pThis)
	{
		if (*(int*)pThis != 0)
		{
			InternalDllMain((HINSTANCE__*)*(int*)((nint)pThis + 4), 0u, null);
		}
	}

	/// <summary>
	/// Calls RawDllMain with 1 and null arguments and returns pThis without storing anything in it.
	/// </summary>
	internal unsafe static PostRawDllMain* InitializeRawDllMain(PostRawDllMain* pThis)
	{
		RawDllMain(null, 1u, null);
		return pThis;
	}

	/// <summary>
	/// Pairs the RawDllMain call with 1 with an at-exit registration of DetachRawDllMain, which
	/// later calls it with 0.
	/// </summary>
	internal unsafe static void AttachRawDllMain()
	{
		RawDllMain(null, 1u, null);
		_atexit_m((delegate*<void>)(&DetachRawDllMain));
	}

	internal unsafe static void DetachRawDllMain()
	{
		RawDllMain(null, 0u, null);
	}

	/// <summary>
	/// Returns false only when __native_dllmain_reason is 0 or 1 and __native_vcclrit_reason is
	/// still uint.MaxValue; for example reason 1 with vcclrit at MaxValue gives false, and reason 3
	/// gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeShutdownPending()
	{
		if (__native_dllmain_reason == uint.MaxValue)
		{
			return true;
		}
		if (__native_vcclrit_reason != uint.MaxValue)
		{
			return true;
		}
		return __native_dllmain_reason != 1 && __native_dllmain_reason != 0;
	}

	/// <summary>
	/// Ignores the cookie and always returns 0; the KeepAlive call on a constant has no effect on
	/// any object.
	/// </summary>
	internal unsafe static int NoOpExitCallback(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True when apm holds and adc is false, or when apn holds, adf is false and the native startup
	/// state is still uninitialized.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ShouldRunManagedExit()
	{
		return (apm() && !adc) || (apn() && !adf && __native_startup_state == __enative_startup_state.__uninitialized);
	}

	/// <summary>
	/// ExitHandlerArmed back to 0 disables the body of OnDomainUnload.
	/// </summary>
	internal static void ResetExitCounter()
	{
		ExitHandlerArmed = 0;
	}

	internal static void ResetExitFlag()
	{
		ExitSignaled = 0;
	}

	internal static void ResetIsStarted()
	{
		IsStarted = false;
	}

	internal static void ResetExitProgress()
	{
		ExitProgress = Progress.State.NotStarted;
	}

	internal static void ResetStartupProgress()
	{
		StartupProgress = Progress.State.NotStarted;
	}

	internal static void ResetUnloadProgress()
	{
		UnloadProgress = Progress.State.NotStarted;
	}

	internal static void ResetCurrentProgress()
	{
		CurrentProgress = Progress.State.NotStarted;
	}

	/// <summary>
	/// Stores the message in the handle before calling app, so a handler that reads the handle
	/// afterwards reports this step.
	/// </summary>
	internal unsafe static void OnDefaultDomainLoadFailed(LanguageSupport* pThis)
	{
		SetHandleTarget((de*)pThis, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		app();
	}

	[DebuggerStepThrough]
	internal unsafe static void OnUnloadRegistrationFailed(LanguageSupport* pThis)
	{
		SetHandleTarget((de*)pThis, "The C++ module failed to load during registration for the unload events.\n");
		// The handler is built before aum runs and the message is already in place, so a failure
		// inside aum is reported with this text.
		aum(new EventHandler(OnDomainUnload));
	}

	internal static void NotifyAppExit()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs _exit_callback, clears adc and adf, and only when adj is set calls _cexit, returns the
	/// native startup state to uninitialized and clears adj; it always returns 0.
	/// </summary>
	internal unsafe static int OnProcessExit(void* cookie)
	{
		_exit_callback();
		adc = false;
		if (adj)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			adj = false;
		}
		adf = false;
		return 0;
	}

	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void OnDomainUnload(object source, EventArgs arguments)
	{
		// Acts only when ExitHandlerArmed is nonzero and this call is the one that swaps
		// ExitSignaled from 0 to 1, so concurrent or repeated unload events run the body at most
		// once.
		if (ExitHandlerArmed != 0 && Interlocked.Exchange(ref ExitSignaled, 1) == 0)
		{
			// The count is decremented before the exit callback, and aqg runs only when this
			// decrement took it to 0: from 2 the count becomes 1 and aqg is skipped, from 1 it
			// becomes 0 and aqg runs.
			bool lastReference = Interlocked.Decrement(ref adg) == 0;
			_app_exit_callback();
			if (lastReference)
			{
				aqg();
			}
		}
	}

	/// <summary>
	/// Undoes the increment made by RunManagedEntry: decrements adg, runs the app exit callback and
	/// calls aqg when the count hit 0; a cleanup exception is passed to aul with the original one
	/// instead of escaping.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void ReleaseOnFailure(LanguageSupport* pThis, Exception innerException)
	{
		try
		{
			bool lastReference = Interlocked.Decrement(ref adg) == 0;
			NotifyAppExit();
			if (lastReference)
			{
				aqg();
			}
		}
		catch (Exception ex)
		{
			aul(innerException, ex);
		}
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void RunManagedEntry(LanguageSupport* pThis)
	{
		bool registered = false;
		// The increment sits in the finally block of an empty try inside a constrained region, so
		// the count change and the registered flag are not split by a thread abort.
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetHandleTarget((de*)pThis, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref adg);
				registered = true;
			}
			// aqd runs only after the count is raised; if it throws, the catch below releases that
			// count before reporting.
			aqd(pThis);
		}
		catch (Exception ex)
		{
			if (registered)
			{
				ReleaseOnFailure(pThis, ex);
			}
			// The text reported is whatever the handle holds when the exception is caught, so a
			// SetHandleTarget call made during aqd replaces the generic load message.
			string text = GetHandleTarget((de*)pThis);
			auj(text, ex);
		}
	}

	/// <summary>
	/// Allocates the GCHandle in the first word of the object and returns pThis so it can be used
	/// in an initializer expression.
	/// </summary>
	internal unsafe static LanguageSupport* AllocateHandle(LanguageSupport* pThis)
	{
		AllocateGCHandle((de*)pThis);
		return pThis;
	}

	internal unsafe static void FreeHandleLanguage(LanguageSupport* pThis)
	{
		FreeGCHandle((de*)pThis);
	}

	[DebuggerStepThrough]
	internal unsafe static de* AllocateGCHandle(de* pThis)
	{
		// The handle is allocated with a null target and stored as a 32-bit word; SetHandleTarget
		// fills in the message later.
		IntPtr intPtr = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(int*)pThis = (int)intPtr.ToPointer();
		return pThis;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeGCHandle(de* pThis)
	{
		IntPtr hHandle = new IntPtr(*(int*)pThis);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)hHandle;
		// Freeing and then zeroing the word keeps the object from holding a freed handle value.
		gCHandle.Free();
		*(int*)pThis = 0;
	}

	/// <summary>
	/// Replaces the handle's target with value and returns pThis for chaining.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static de* SetHandleTarget(de* pThis, string value)
	{
		IntPtr hHandle = new IntPtr(*(int*)pThis);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)hHandle;
		gCHandle.Target = value;
		return pThis;
	}

	/// <summary>
	/// Casts the handle's target to string; a target of another type makes the cast throw
	/// InvalidCastException.
	/// </summary>
	internal unsafe static string GetHandleTarget(de* pThis)
	{
		IntPtr hHandle = new IntPtr(*(int*)pThis);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)hHandle;
		return (string)gCHandle.Target;
	}

	/// <summary>
	/// Returns the GCHandle value itself, boxed, not its target, and returns null when
	/// ManagedObjectHandle is null.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static ValueType GetManagedValue()
	{
		if (ManagedObjectHandle != null)
		{
			IntPtr value = new IntPtr(ManagedObjectHandle);
			return (ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(value);
		}
		return null;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasManagedObject()
	{
		return aqt() != null;
	}

	/// <summary>
	/// Creates and passes a new object to aqs only when aqt reports none, resetting LockDepth to 0
	/// at that point; every call then adds 1, so the first call leaves depth 1.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void EnsureManagedObject()
	{
		if (!HasManagedObject())
		{
			object value = new object();
			ManagedObjectHandle = null;
			aqs(value);
			LockDepth = 0;
		}
		LockDepth++;
	}

	/// <summary>
	/// Enters the monitor of aqt's object and returns true, or returns false without locking when
	/// there is no object; a true result must be matched by TryExitLock.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		bool result = false;
		if (HasManagedObject())
		{
			Monitor.Enter(aqt());
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Exits the monitor of aqt's object and returns true; with no object it returns false and does
	/// nothing.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock()
	{
		bool result = false;
		if (HasManagedObject())
		{
			Monitor.Exit(aqt());
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Raises LockDepth through EnsureManagedObject and reports whether the shared object now
	/// exists; the depth is raised even when it reports false.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnsureLockInitialized()
	{
		EnsureManagedObject();
		return HasManagedObject();
	}

	/// <summary>
	/// When the depth drops to 0, aqu runs; an extra call without a matching EnsureLockInitialized
	/// drives the depth below 0.
	/// </summary>
	[DebuggerStepThrough]
	internal static void ReleaseLock()
	{
		LockDepth--;
		if (LockDepth == 0)
		{
			aqu();
		}
	}

	/// <summary>
	/// Sets up an empty exit list of 32 four-byte slots in a 128-byte block, storing the encoded
	/// pointer as both start and end; it returns 1 only when EnsureLockInitialized reports the
	/// shared object exists, otherwise 0 with nothing allocated.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		int result = 0;
		bool item = true;
		if (EnsureLockInitialized() == item)
		{
			// Marshal.AllocHGlobal throws OutOfMemoryException rather than returning zero, so a
			// failed allocation leaves the list fields unchanged.
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			ado = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
			adp = ado;
			adn = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same setup for the per-domain list fields declared above, except that it returns 1 even when
	/// EnsureLockInitialized reports false and no list is allocated.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		bool item = true;
		if (EnsureLockInitialized() == item)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	/// <summary>
	/// Uses the module that contains ThisModule, so tokens resolved through it refer to this
	/// assembly's metadata.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the value passed as a metadata method token, truncated to int, resolves it in this
	/// module and returns the method's native entry pointer as a function pointer.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		RuntimeMethodHandle methodHandle = GetThisModuleHandle().ResolveMethodHandle((int)methodToken);
		IntPtr functionPointer = methodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
