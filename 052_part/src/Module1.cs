/*
 * Declares P/Invoke bindings for native window, drawing, string, list, dialog, threading and
 * runtime functions, then implements helpers that work on native objects by raw pointer and fixed
 * byte offset. The data manager keeps a current list-node pointer at offset 4. Read and write
 * routines consume the entry under that pointer and advance it. Lock, visibility and flag routines
 * change that entry in place, so callers follow each of them with an explicit one-entry skip. The
 * bit-packed configuration objects load themselves from this list and write lock and visibility
 * state back, matching entries purely by position, so each writer must visit entries in exactly
 * the order its reader consumes them. The rest are object factories that free memory when
 * construction throws, critical-section and GCHandle wrappers, dialog data exchange routines and
 * date and holiday-list helpers.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using ATL;

internal partial class Module1
{
	/// <summary>
	/// Declarations marked CallingConvention.ThisCall bind C++ member functions: the first pointer
	/// argument is passed as the object the member runs on, so callers must pass a live object
	/// pointer of the right type there, not a window handle. StdCall and Cdecl entries are free
	/// functions. SetLastError = true lets a caller read the native error code through
	/// Marshal.GetLastWin32Error directly after the call.
	/// </summary>
	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.NativeSlot* AtlStringAssign(ATL.NativeSlot* arg0, ATL.AtlBuffer* arg1);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.NativeSlot* AtlStringSubstring(ATL.NativeSlot* arg0, ATL.NativeSlot* arg1, int arg2, int arg3);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int EnableWindow(HWND__* arg0, int arg1);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void AtlBufferRelease(ATL.AtlBuffer* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* AllocateNative(uint arg0);

	[DllImport("?FromHandle@CWnd@@SGPAV1@PAUHWND__@@@Z", EntryPoint = "?FromHandle@CWnd@@SGPAV1@PAUHWND__@@@Z", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CWnd* WindowFromHandle(HWND__* arg0);

	[DllImport("?GetParent@CWnd@@QBEPAV1@XZ", EntryPoint = "?GetParent@CWnd@@QBEPAV1@XZ", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HWND__* GetParent(HWND__* arg0);

	[DllImport("?PostMessageW@CWnd@@QAEHIIJ@Z", EntryPoint = "?PostMessageW@CWnd@@QAEHIIJ@Z", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int PostMessageW(HWND__* arg0, uint arg1, uint arg2, int arg3);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int ReleaseWindowCapture(CWnd* arg0);

	[DllImport("?RedrawWindow@CWnd@@UAEHPBUtagRECT@@PAUHRGN__@@I@Z", EntryPoint = "?RedrawWindow@CWnd@@UAEHPBUtagRECT@@PAUHRGN__@@I@Z", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int RedrawWindow(HWND__* arg0, tagRECT* arg1, HRGN__* arg2, uint arg3);

	[DllImport("?Polygon@CDC@@QAEHPBUtagPOINT@@H@Z", EntryPoint = "?Polygon@CDC@@QAEHPBUtagPOINT@@H@Z", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int Polygon(HDC__* arg0, tagPOINT* arg1, int arg2);

	[DllImport("?BitBlt@CDC@@QAEHHHHHPAU1@HHI@Z", EntryPoint = "?BitBlt@CDC@@QAEHHHHHPAU1@HHI@Z", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int BitBlt(HDC__* arg0, int arg1, int arg2, int arg3, int arg4, HDC__* arg5, int arg6, int arg7, uint arg8);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int AtlBufferLength(ATL.AtlBuffer* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint DeviceContextSetColor(CDC* arg0, uint arg1);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int FontTextExtent(CFont* arg0, int arg1, char* arg2, CDC* arg3);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int DeviceContextMoveTo(CDC* arg0, int arg1, int arg2);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CPoint* DeviceContextPolyPoints(CDC* arg0, CPoint* arg1, int arg2, int arg3);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int Rectangle(HDC__* arg0, int arg1, int arg2, int arg3, int arg4);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CBrush* DeviceContextSelectBrush(CDC* arg0, CBrush* arg1);

	[DllImport("?SolidBrush@CBrush@@QAEXK@Z", EntryPoint = "?SolidBrush@CBrush@@QAEXK@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CBrush* BrushCreate(CBrush* arg0, uint arg1);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CSize* DeviceContextWindowExt(CDC* arg0, CSize* arg1, int arg2, int arg3);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CPoint* DeviceContextViewportOrg(CDC* arg0, CPoint* arg1, int arg2, int arg3);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CSize* DeviceContextViewportExt(CDC* arg0, CSize* arg1, int arg2, int arg3);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int DeviceContextSetMapMode(CDC* arg0, int arg1);

	[DllImport("?DrawEdge@CWnd@@QAEXPAUtagRECT@@II@Z", EntryPoint = "?DrawEdge@CWnd@@QAEXPAUtagRECT@@II@Z", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int DrawEdge(HDC__* arg0, tagRECT* arg1, uint arg2, uint arg3);

	[DllImport("?FillRect@CDC@@QAEHPBUtagRECT@@PAVCBrush@@@Z", EntryPoint = "?FillRect@CDC@@QAEHPBUtagRECT@@PAVCBrush@@@Z", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int FillRect(HDC__* arg0, tagRECT* arg1, HBRUSH__* arg2);

	[DllImport("?UnrealizeObject@CBrush@@QAEHXZ", EntryPoint = "?UnrealizeObject@CBrush@@QAEHXZ", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int UnrealizeObject(void* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetSysColor(int arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HBRUSH__* CreateSolidBrush(uint arg0);

	[DllImport("?SelectObject@CDC@@QAEPAVCGdiObject@@PAV2@@Z", EntryPoint = "?SelectObject@CDC@@QAEPAVCGdiObject@@PAV2@@Z", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CGdiObject* DeviceContextSelectObject(HDC__* arg0, void* arg1);

	[DllImport("?SelectObject@CGdiObject@@QAEHPAX@Z", EntryPoint = "?SelectObject@CGdiObject@@QAEHPAX@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GdiObjectSelectInto(CGdiObject* arg0, void* arg1);

	[DllImport("?CreateCompatibleBitmap@@YAPAUHBITMAP__@@PAUHDC__@@HH@Z", EntryPoint = "?CreateCompatibleBitmap@@YAPAUHBITMAP__@@PAUHDC__@@HH@Z", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HBITMAP__* CreateCompatibleBitmap(HDC__* arg0, int arg1, int arg2);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int DeviceContextAttach(CDC* arg0, HDC__* arg1);

	[DllImport("?CreateCompatibleDC@@YAPAUHDC__@@PAU1@@Z", EntryPoint = "?CreateCompatibleDC@@YAPAUHDC__@@PAU1@@Z", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HDC__* CreateCompatibleDC(HDC__* arg0);

	[DllImport("?GetClientRect@CWnd@@QBEXPAUtagRECT@@@Z", EntryPoint = "?GetClientRect@CWnd@@QBEXPAUtagRECT@@@Z", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetClientRect(HWND__* arg0, tagRECT* arg1);

	[DllImport("?DeleteObject@CGdiObject@@QAEHXZ", EntryPoint = "?DeleteObject@CGdiObject@@QAEHXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GdiObjectDelete(CGdiObject* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.NativeSlot* AtlStringGetBuffer(ATL.NativeSlot* arg0);

	[DllImport("??1CString@@QAE@XZ", EntryPoint = "??1CString@@QAE@XZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void AtlStringRelease(ATL.NativeSlot* arg0);

	[DllImport("?AfxMessageBox@@YAHPBDII@Z", EntryPoint = "?AfxMessageBox@@YAHPBDII@Z", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int AfxMessageBox(char* arg0, uint arg1, uint arg2);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe char* AtlBufferChars(ATL.AtlBuffer* arg0);

	[DllImport("?DeleteDC@CDC@@IBEXXZ", EntryPoint = "?DeleteDC@CDC@@IBEXXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DeviceContextRelease(CDC* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CDC* DeviceContextDetach(CDC* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void PaintContextEnd(CPaintDC* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CPaintDC* PaintContextBegin(CPaintDC* arg0, CWnd* arg1);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void FreeNativeBlock(void* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void @delete(void* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void WindowDestroy(CWnd* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CWnd* WindowGetOwner(CWnd* arg0);

	/// <summary>
	/// MarshalAs U1 makes the return a one-byte native bool, so only the low byte of the native
	/// result decides true or false, instead of the four bytes the default bool marshalling reads.
	/// </summary>
	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool AtlBufferIsEmpty(ATL.AtlBuffer* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int AtlStringCompare(ATL.NativeSlot* arg0, char* arg1);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CObList* ObListGetAt(CObList* arg0, int arg1);

	[DllImport("?AddTail@CObList@@QAEPAU__POSITION@@PAVCObject@@@Z", EntryPoint = "?AddTail@CObList@@QAEPAU__POSITION@@PAVCObject@@@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe __POSITION* ObListAddTail(CObList* arg0, CObject* arg1);

	[DllImport("?RemoveAll@CObList@@QAEXXZ", EntryPoint = "?RemoveAll@CObList@@QAEXXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void ObListRemoveAll(CObList* arg0);

	[DllImport("??1CObList@@QAE@XZ", EntryPoint = "??1CObList@@QAE@XZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void ObListFree(CObList* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.NativeSlot* AtlStringAppend(ATL.NativeSlot* arg0, char* arg1);

	[DllImport("?AfxClassInit@@YAXPAUCRuntimeClass@@@Z", EntryPoint = "?AfxClassInit@@YAXPAUCRuntimeClass@@@Z", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void AfxClassInit(CRuntimeClass* arg0);

	[DllImport("?GetThisClass@CRuntimeClass@@SAPAU1@XZ", EntryPoint = "?GetThisClass@CRuntimeClass@@SAPAU1@XZ", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CRuntimeClass* GetRuntimeClassRoot();

	/// <summary>
	/// Operator new binding used by the Create factories below. They test its result for null
	/// before constructing, and if the constructor throws they hand the block back through
	/// DeleteNativeBlock.
	/// </summary>
	[DllImport("??2@YAPAXI@Z", EntryPoint = "??2@YAPAXI@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* AllocateObject(uint arg0);

	[DllImport("?AfxThrowInvalidArgException@@YAXXZ", EntryPoint = "?AfxThrowInvalidArgException@@YAXXZ", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void AfxThrowInvalidArgException();

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.NativeSlot* AtlStringCopy(ATL.NativeSlot* arg0, ATL.NativeSlot* arg1);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.NativeSlot* AtlStringCopyConstruct(ATL.NativeSlot* arg0, ATL.NativeSlot* arg1);

	[DllImport("DeleteCriticalSection", EntryPoint = "DeleteCriticalSection", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.NativeSlot* AtlStringInsert(ATL.NativeSlot* arg0, ATL.NativeSlot* arg1, int arg2);

	/// <summary>
	/// Wide-string integer parse. As with the C runtime function, text with no leading digits
	/// yields 0, so a malformed entry cannot be told apart from a real zero.
	/// </summary>
	[DllImport("_wtoi", EntryPoint = "_wtoi", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int ParseInt(char* arg0);

	/// <summary>
	/// Wide-string floating-point parse used by DataManagerReadInt and DataManagerReadDouble.
	/// Unparsable text yields 0.0, so a malformed list entry reads as 0 instead of failing.
	/// </summary>
	[DllImport("_wtof", EntryPoint = "_wtof", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe double ParseDouble(char* arg0);

	[DllImport("LocalFree", EntryPoint = "LocalFree", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* LocalFree(void* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.NativeSlot* AtlStringCopyChars(ATL.NativeSlot* arg0, char* arg1);

	[DllImport("LeaveCriticalSection", EntryPoint = "LeaveCriticalSection", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* arg0);

	[DllImport("EnterCriticalSection", EntryPoint = "EnterCriticalSection", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* arg0);

	[DllImport("?AfxThrowMemoryException@@YAXXZ", EntryPoint = "?AfxThrowMemoryException@@YAXXZ", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void AfxThrowMemoryException();

	[DllImport("??1CSyncObject@@UAE@XZ", EntryPoint = "??1CSyncObject@@UAE@XZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void SyncObjectRelease(CSyncObject* arg0);

	[DllImport("?CreateMutexW@CSyncObject@@IAEHPAUHINSTANCE__@@ABUtagSECURITY_ATTRIBUTES@@HPB_W@Z", EntryPoint = "?CreateMutexW@CSyncObject@@IAEHPAUHINSTANCE__@@ABUtagSECURITY_ATTRIBUTES@@HPB_W@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CSyncObject* SyncObjectCreate(CSyncObject* arg0, char* arg1);

	[DllImport("InitializeCriticalSection", EntryPoint = "InitializeCriticalSection", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* arg0);

	[DllImport("StrDupW", EntryPoint = "StrDupW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe char* StrDupW(char* arg0);

	[DllImport("_CxxThrowException", EntryPoint = "_CxxThrowException", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void _CxxThrowException(void* arg0, _s__ThrowInfo* arg1);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.NativeSlot* AtlStringAssignLength(ATL.NativeSlot* arg0, char* arg1, int arg2);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe __POSITION* ObListFind(CObList* arg0, CObject* arg1);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.NativeSlot* AtlStringAssignAnsi(ATL.NativeSlot* arg0, sbyte* arg1);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int AfxDeactivateActCtx(uint arg0, uint arg1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe AFX_MODULE_STATE* AfxGetStaticModuleState();

	[DllImport("??0AFX_MAINTAIN_STATE2@@QAE@PAUAFX_MODULE_STATE@@@Z", EntryPoint = "??0AFX_MAINTAIN_STATE2@@QAE@PAUAFX_MODULE_STATE@@@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe AFX_MAINTAIN_STATE2* MaintainStateBegin(AFX_MAINTAIN_STATE2* arg0, AFX_MODULE_STATE* arg1);

	[DllImport("?SetSize@CStringArray@@QAEXHH@Z", EntryPoint = "?SetSize@CStringArray@@QAEXHH@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void StringArrayRemoveAt(CStringArray* arg0, int arg1, int arg2);

	[DllImport("??1CStringArray@@QAE@XZ", EntryPoint = "??1CStringArray@@QAE@XZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CStringArray* StringArrayFree(CStringArray* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int AtlStringReplace(ATL.NativeSlot* arg0, char* arg1, char* arg2);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int AtlStringFind(ATL.NativeSlot* arg0, char* arg1, int arg2);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void AtlBufferFormat(ATL.AtlBuffer* arg0, char* arg1, int arg2, char* arg3, int arg4);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.NativeSlot* AtlStringInitManager(ATL.NativeSlot* arg0, ATL.IAtlStringMgr* arg1);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.IAtlStringMgr* AtlStringManager(ATL.NativeSlot* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int FileGetStatus(char* arg0, CFileStatus* arg1);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void ExceptionDelete(CException* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int FileDelete(char* arg0);

	[DllImport("?AfxMessageBox@@YAHIII@Z", EntryPoint = "?AfxMessageBox@@YAHIII@Z", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int AfxMessageBox(uint arg0, uint arg1, uint arg2);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.NativeSlot* AtlStringCopyAnsi(ATL.NativeSlot* arg0, sbyte* arg1);

	[DllImport("??1CException@@UAE@XZ", EntryPoint = "??1CException@@UAE@XZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CException* ExceptionGetCause(CException* arg0);

	/// <summary>
	/// Bounded wide copy: arg1 is the destination capacity in characters, including the terminator.
	/// DotNetExceptionGetMessage checks the source length before calling so the copy fits.
	/// </summary>
	[DllImport("wcscpy_s", EntryPoint = "wcscpy_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WideStringCopy(char* arg0, uint arg1, char* arg2);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int DialogCreate(CDialog* arg0, char* arg1, CWnd* arg2);

	[DllImport("??1CDialog@@UAE@XZ", EntryPoint = "??1CDialog@@UAE@XZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DialogDestroy(CDialog* arg0);

	[DllImport("?Create@CWnd@@UAEHPBGKPBUtagRECT@@PAV1@IPAUCCreateContext@@@Z", EntryPoint = "?Create@CWnd@@UAEHPBGKPBUtagRECT@@PAV1@IPAUCCreateContext@@@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WindowCreate(CWnd* arg0, CWnd* arg1, int arg2, int arg3, int arg4, int arg5, uint arg6);

	[DllImport("?GetWindowRect@CWnd@@QBEXPAUtagRECT@@@Z", EntryPoint = "?GetWindowRect@CWnd@@QBEXPAUtagRECT@@@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void WindowGetRect(CWnd* arg0, tagRECT* arg1);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetWindowRect(HWND__* arg0, tagRECT* arg1);

	[DllImport("?SetDlgItemText@CWnd@@QAEXHPB_W@Z", EntryPoint = "?SetDlgItemText@CWnd@@QAEXHPB_W@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void WindowSetText(CWnd* arg0, int arg1, char* arg2);

	[DllImport("?SetWindowTextW@CWnd@@QAEXPB_W@Z", EntryPoint = "?SetWindowTextW@CWnd@@QAEXPB_W@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void WindowSetCaption(CWnd* arg0, char* arg1);

	[DllImport("?DoModal@CDialog@@UAEHXZ", EntryPoint = "?DoModal@CDialog@@UAEHXZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int DialogDoModal(CDialog* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DDX_Text(CDataExchange* arg0, int arg1, ATL.NativeSlot* arg2);

	[DllImport("?DDX_Control@@YAXPAVCDataExchange@@HAAVCWnd@@@Z", EntryPoint = "?DDX_Control@@YAXPAVCDataExchange@@HAAVCWnd@@@Z", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DDX_Control(CDataExchange* arg0, int arg1, CWnd* arg2);

	[DllImport("??0CStatic@@QAE@XZ", EntryPoint = "??0CStatic@@QAE@XZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void StaticControlInit(CStatic* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DialogInitialize(CDialog* arg0);

	[DllImport("??0CDialog@@QAE@II@Z", EntryPoint = "??0CDialog@@QAE@II@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CDialog* DialogGetControl(CDialog* arg0, uint arg1, CWnd* arg2);

	/// <summary>
	/// MarshalAs U2 returns the character as a 16-bit unsigned value, the UTF-16 unit stored at
	/// index arg1.
	/// </summary>
	[DllImport("??A@YAAB_WABV?$CSimpleStringT@_W$0A@@ATL@@H@Z", EntryPoint = "??A@YAAB_WABV?$CSimpleStringT@_W$0A@@ATL@@H@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U2)]
	public static extern unsafe char AtlBufferCharAt(ATL.AtlBuffer* arg0, int arg1);

	[DllImport("??A@YAAA_WABV?$CSimpleStringT@_W$0A@@ATL@@H@Z", EntryPoint = "??A@YAAA_WABV?$CSimpleStringT@_W$0A@@ATL@@H@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void AtlBufferSetCharAt(ATL.AtlBuffer* arg0, int arg1, [MarshalAs(UnmanagedType.U2)] char arg2);

	[DllImport("??0@YA?AV?$CSimpleStringT@_W$0A@@ATL@@PB_W@Z", EntryPoint = "??0@YA?AV?$CSimpleStringT@_W$0A@@ATL@@PB_W@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.NativeSlot* AtlStringAssignChars(ATL.NativeSlot* arg0, char* arg1);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.NativeSlot* AtlStringAssignChar(ATL.NativeSlot* arg0, sbyte arg1);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int AtlStringFindChar(ATL.NativeSlot* arg0, [MarshalAs(UnmanagedType.U2)] char arg1, int arg2);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.NativeSlot* AtlStringMidCopy(ATL.NativeSlot* arg0, ATL.NativeSlot* arg1, int arg2);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void CmdTargetDetach(CCmdTarget* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void CmdTargetRelease(CCmdTarget* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void ButtonInit(CButton* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int DialogCheckState(CDialog* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int MessageBeep(uint arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int _localtime64_s(tm* arg0, long* arg1);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe long _time64(long* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void AfxThrowOleException(int arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int wcstombs_s(uint* arg0, sbyte* arg1, uint arg2, char* arg3, uint arg4);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int AfxFreeLibrary(HINSTANCE__* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WinAppExitInstance(CWinApp* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int DisableThreadLibraryCalls(HINSTANCE__* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HINSTANCE__* AfxLoadLibrary(char* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WinAppInitInstance(CWinApp* arg0);

	[DllImport("_wcsdup", EntryPoint = "_wcsdup", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe char* WideStringDuplicate(char* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void WinAppRun(CWinApp* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CWinApp* WinAppSetName(CWinApp* arg0, char* arg1);

	[DllImport("GetLastError", EntryPoint = "GetLastError", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetLastError();

	[DllImport("free", EntryPoint = "free", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void FreeNativeMemory(void* arg0);

	[DllImport("Sleep", EntryPoint = "Sleep", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void Sleep(uint arg0);

	[DllImport("?SendMessageW@CWnd@@QAEJIIJ@Z", EntryPoint = "?SendMessageW@CWnd@@QAEJIIJ@Z", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int SendMessageW(HWND__* arg0, uint arg1, uint arg2, int arg3);

	[DllImport("??1CStringList@@QAE@XZ", EntryPoint = "??1CStringList@@QAE@XZ", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void StringListFree(CStringList* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CStringList* StringListRemoveAt(CStringList* arg0, int arg1);

	[DllImport("MessageBoxW", EntryPoint = "MessageBoxW", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int MessageBoxW(HWND__* arg0, char* arg1, char* arg2, uint arg3);

	[DllImport("GetDesktopWindow", EntryPoint = "GetDesktopWindow", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HWND__* GetDesktopWindow();

	[DllImport("?GetThisClass@CString@@SAPAUCRuntimeClass@@XZ", EntryPoint = "?GetThisClass@CString@@SAPAUCRuntimeClass@@XZ", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CRuntimeClass* GetRuntimeClassHelper();

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe ATL.NativeSlot* AtlStringAssignWithManager(ATL.NativeSlot* arg0, sbyte* arg1, ATL.IAtlStringMgr* arg2);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WindowGetDlgItem(CWnd* arg0, int arg1);

	[DllImport("?DDV_MinMaxInt@@YAXPAVCDataExchange@@HHH@Z", EntryPoint = "?DDV_MinMaxInt@@YAXPAVCDataExchange@@HHH@Z", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DDV_MinMaxInt(CDataExchange* arg0, int arg1, int arg2, int arg3);

	[DllImport("?DDX_Text@@YAXPAVCDataExchange@@HAAH@Z", EntryPoint = "?DDX_Text@@YAXPAVCDataExchange@@HAAH@Z", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DDX_Text(CDataExchange* arg0, int arg1, int* arg2);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void ComboBoxInit(CComboBox* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DialogUpdateData(CDialog* arg0);

	[DllImport("?UpdateData@CWnd@@QAEHH@Z", EntryPoint = "?UpdateData@CWnd@@QAEHH@Z", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WindowGetStyle(CWnd* arg0, int arg1);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DDV_MinMaxUInt(CDataExchange* arg0, uint arg1, uint arg2, uint arg3);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DDX_Text(CDataExchange* arg0, int arg1, uint* arg2);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void SpinButtonInit(CSpinButtonCtrl* arg0);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int SystemTimeToVariantTime(_SYSTEMTIME* arg0, double* arg1);

	[DllImport("Zenvitec5433.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int VariantTimeToSystemTime(double arg0, _SYSTEMTIME* arg1);

	/// <summary>
	/// Ignores the window pointer and returns the shared message map, so every instance dispatches
	/// through the same table.
	/// </summary>
	internal static unsafe AFX_MSGMAP* BitsWndGetMessageMap(CBitsWnd* self)
	{
		return BitsWndMessageMap();
	}

	/// <summary>
	/// Resets the int at offset 88 to -1 and releases mouse capture. nFlags and point are not read,
	/// so the press position has no effect on the result.
	/// </summary>
	internal static unsafe void BitsWndOnLButtonDown(CBitsWnd* self, uint nFlags, CPoint point)
	{
		*(int*)((long)self + 88L) = -1;
		ReleaseWindowCapture((CWnd*)self);
	}

	/// <summary>
	/// Does exactly what the button-down handler does, so either event leaves offset 88 at -1 with
	/// capture released.
	/// </summary>
	internal static unsafe void BitsWndOnLButtonUp(CBitsWnd* self, uint nFlags, CPoint point)
	{
		*(int*)((long)self + 88L) = -1;
		ReleaseWindowCapture((CWnd*)self);
	}

	/// <summary>
	/// Reads the window handle stored as an int at offset 32 of the window object and enables input
	/// to it. The handle field must already hold the created window's handle.
	/// </summary>
	internal static unsafe void WindowEnable(CWnd* self)
	{
		EnableWindow((HWND__*)*(int*)((long)self + 32L), 1);
	}

	/// <summary>
	/// Same handle lookup as WindowEnable, with 0 as the second argument, which disables input to
	/// the window.
	/// </summary>
	internal static unsafe void WindowDisable(CWnd* self)
	{
		EnableWindow((HWND__*)*(int*)((long)self + 32L), 0);
	}

	/// <summary>
	/// Returns without touching pDX, so a window using this routine binds no controls and validates
	/// nothing.
	/// </summary>
	internal static unsafe void WindowDoDataExchange(CWnd* self, CDataExchange* pDX)
	{
	}

	/// <summary>
	/// Leaves the archive untouched, so serializing through this routine writes and reads no bytes.
	/// </summary>
	internal static unsafe void ObjectSerialize(CObject* self, CArchive* archive)
	{
	}

	/// <summary>
	/// Performs no checks, so any object passes.
	/// </summary>
	internal static unsafe void ObjectAssertValid(CObject* self)
	{
	}

	internal static unsafe void ObjectDump(CObject* self, CDumpContext* dumpContext)
	{
	}

	/// <summary>
	/// Allocates 148 bytes with operator new, runs the native constructor on them and returns the
	/// object as a CObject pointer. If the allocation returns null, null is returned without
	/// constructing. flag is set only after the constructor returns, which lets the finally block
	/// tell a normal return from an exception thrown during construction.
	/// </summary>
	internal static unsafe CObject* CreateCommunicationGroup()
	{
		CCommunicationGroup* newInstance = (CCommunicationGroup*)AllocateObject(148u);
		bool flag = false;
		CCommunicationGroup* result;
		try
		{
			if (newInstance != null)
			{
				result = CommunicationGroupConstruct(newInstance);
				flag = true;
				return (CObject*)result;
			}
			result = null;
			flag = true;
		}
		finally
		{
			// flag is still false here only when CommunicationGroupConstruct threw. The unwind
			// helper then calls DeleteNativeBlock on the allocated block so its memory is returned
			// while the exception keeps propagating.
			if (!flag)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&DeleteNativeBlock), (void*)newInstance);
			}
		}
		return (CObject*)result;
	}

	/// <summary>
	/// Forwards to GetRuntimeClassRoot and uses no state of its own.
	/// </summary>
	internal static unsafe CRuntimeClass* GetCommunicationGroupClass()
	{
		return GetRuntimeClassRoot();
	}

	/// <summary>
	/// Passes the class record from CommunicationGroupClass to AfxClassInit, which adds it to the
	/// module's list of known runtime classes.
	/// </summary>
	internal static unsafe void InitCommunicationGroupClass()
	{
		AfxClassInit(CommunicationGroupClass());
	}

	/// <summary>
	/// Runs the CObList destructor on the list in place. The list's own memory is not freed here,
	/// and the objects its nodes point to are not deleted either.
	/// </summary>
	internal static unsafe void ReleaseFirstCommunicationList(CommunicationListA* list)
	{
		ObListFree((CObList*)list);
	}

	/// <summary>
	/// Same in-place destructor call for the second list type; both list types are treated as plain
	/// CObList.
	/// </summary>
	internal static unsafe void ReleaseSecondCommunicationList(CommunicationListB* list)
	{
		ObListFree((CObList*)list);
	}

	/// <summary>
	/// Frees a block obtained from AllocateObject through the native delete. The factories pass it
	/// as the cleanup callback when a constructor throws.
	/// </summary>
	internal static unsafe void DeleteNativeBlock(void* block)
	{
		@delete(block);
	}

	/// <summary>
	/// Reports success (1) without waiting and without writing to result, so callers never see a
	/// timeout and must not rely on *result being set.
	/// </summary>
	internal static unsafe int SyncObjectLockWithTimeout(CSyncObject* self, int timeout, int* result)
	{
		return 1;
	}

	/// <summary>
	/// Initializes the CRITICAL_SECTION stored at offset 8 of the object. A structured exception
	/// whose code equals the tested value becomes a return of 0, and any other exception
	/// propagates. Success returns 1, so callers must check for 0 before entering the section.
	/// </summary>
	internal static unsafe int CriticalSectionInit(CCriticalSection* self)
	{
		try
		{
			InitializeCriticalSection((_RTL_CRITICAL_SECTION*)((long)self + 8L));
		}
		catch when (Marshal.GetExceptionCode() == -1073741801)
		{
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// Enters the section at offset 8, blocking until it is free. The structured exception code
	/// that CriticalSectionInit maps to 0 is rethrown here as an MFC memory exception instead.
	/// Otherwise the call returns 1.
	/// </summary>
	internal static unsafe int CriticalSectionEnter(CCriticalSection* self)
	{
		try
		{
			EnterCriticalSection((_RTL_CRITICAL_SECTION*)((long)self + 8L));
		}
		catch when (Marshal.GetExceptionCode() == -1073741801)
		{
			AfxThrowMemoryException();
		}
		return 1;
	}

	/// <summary>
	/// The timeout is ignored and the call blocks without limit through CriticalSectionEnter, so a
	/// caller passing 0 in the hope of a try-lock still waits.
	/// </summary>
	internal static unsafe int CriticalSectionEnterTimeout(CCriticalSection* self, uint timeout)
	{
		return CriticalSectionEnter(self);
	}

	/// <summary>
	/// Leaves the section at offset 8 and always reports 1. As Win32 requires, the calling thread
	/// must have entered the same section before.
	/// </summary>
	internal static unsafe int CriticalSectionLeave(CCriticalSection* self)
	{
		LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((long)self + 8L));
		return 1;
	}

	/// <summary>
	/// Same allocate, construct and free-on-throw pattern as CreateCommunicationGroup, here for a
	/// 56-byte item object. A null allocation yields null.
	/// </summary>
	internal static unsafe CObject* CreateCommunicationItem()
	{
		CCommunicationItem* newInstance = (CCommunicationItem*)AllocateObject(56u);
		bool flag = false;
		CCommunicationItem* result;
		try
		{
			if (newInstance != null)
			{
				result = CommunicationItemConstruct(newInstance);
				flag = true;
				return (CObject*)result;
			}
			result = null;
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&DeleteNativeBlock), (void*)newInstance);
			}
		}
		return (CObject*)result;
	}

	/// <summary>
	/// Forwards to GetRuntimeClassRoot and uses no state of its own.
	/// </summary>
	internal static unsafe CRuntimeClass* GetCommunicationItemClass()
	{
		return GetRuntimeClassRoot();
	}

	/// <summary>
	/// Registers the record from CommunicationItemClass through AfxClassInit.
	/// </summary>
	internal static unsafe void InitCommunicationItemClass()
	{
		AfxClassInit(CommunicationItemClass());
	}

	/// <summary>
	/// Tests only bit 0 of status and ignores the wrapper pointer. For example, status 0x03 gives
	/// true and 0x02 gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool CommunicationWrapperIsActive(CCommunicationWrapper* self, byte status)
	{
		return (status & 1) != 0;
	}

	/// <summary>
	/// Always returns 1 and never reads data.
	/// </summary>
	internal static unsafe int COSYS_F13(CosysListA* data)
	{
		return 1;
	}

	internal static unsafe void ReleaseCosysList(CosysListA* list)
	{
		ObListFree((CObList*)list);
	}

	internal static unsafe void ReleaseCosysSecondList(CosysListB* list)
	{
		ObListFree((CObList*)list);
	}

	/// <summary>
	/// Always returns 0.
	/// </summary>
	internal static int _AfxInitManaged()
	{
		return 0;
	}

	/// <summary>
	/// Always returns 1 and never reads data.
	/// </summary>
	internal static unsafe int COSYS_F13_110(CosysListA* data)
	{
		return 1;
	}

	/// <summary>
	/// Moves the cursor, which is the CObList node pointer at offset 4 of the data manager, by
	/// count nodes. Positive counts follow each node's first word (next) and negative counts follow
	/// the word at offset 4 (previous), as in the MFC list node layout. Movement stops once the
	/// cursor becomes null, so skipping past either end leaves it null and the next read or write
	/// throws an invalid-argument exception. Example: count 2 on A, B, C with the cursor on A
	/// leaves it on C. Count 0 does nothing.
	/// </summary>
	internal static unsafe void DataManagerSkipEntries(CDataManager* dataManager, int count)
	{
		int step = 0;
		CObList.CNode** position = (CObList.CNode**)((long)dataManager + 4L);
		if (count > 0)
		{
			while (*position != null && step < count)
			{
				step++;
				CObList.CNode* node = *position;
				if (node == null)
				{
					AfxThrowInvalidArgException();
				}
				*position = *(CObList.CNode**)node;
			}
		}
		// Only one of the two loops can run. Here step counts down toward the negative count.
		if (count < 0)
		{
			while (*position != null && step > count)
			{
				step--;
				CObList.CNode* node = *position;
				if (node == null)
				{
					AfxThrowInvalidArgException();
				}
				*position = *(CObList.CNode**)((long)node + 4L);
			}
		}
	}

	/// <summary>
	/// Reads the current entry as a number and advances the cursor. The node's data pointer at
	/// offset 8 leads to a parameter record whose string lives at offset 4. That text is parsed as
	/// a double and rounded half away from zero: 2.5 gives 3, 2.49 gives 2, -2.5 gives -3. A null
	/// cursor throws an invalid-argument exception before anything is read.
	/// </summary>
	internal static unsafe int DataManagerReadInt(CDataManager* dataManager)
	{
		CObList.CNode* node = *(CObList.CNode**)((long)dataManager + 4L);
		if (node == null)
		{
			AfxThrowInvalidArgException();
		}
		*(CObList.CNode**)((long)dataManager + 4L) = *(CObList.CNode**)node;
		// The cursor has already moved by this point, so it advances even when the text does not
		// parse. The text pointer comes from the string object at offset 4 of the parameter
		// record.
		double value = ParseDouble(AtlBufferChars((ATL.AtlBuffer*)(*(int*)((long)node + 8L) + 4)));
		// Adding or subtracting 0.5 before the truncating cast rounds to the nearest integer. For
		// values outside the int range, the result of the cast is unspecified.
		if (value >= 0d)
		{
			value = value + 0.5;
		}
		else
		{
			value = value - 0.5;
		}
		return (int)value;
	}

	/// <summary>
	/// Same cursor step and parse as DataManagerReadInt, but the double is returned unrounded: text
	/// 2.75 yields 2.75.
	/// </summary>
	internal static unsafe double DataManagerReadDouble(CDataManager* dataManager)
	{
		CObList.CNode* node = *(CObList.CNode**)((long)dataManager + 4L);
		if (node == null)
		{
			AfxThrowInvalidArgException();
		}
		*(CObList.CNode**)((long)dataManager + 4L) = *(CObList.CNode**)node;
		return ParseDouble(AtlBufferChars((ATL.AtlBuffer*)(*(int*)((long)node + 8L) + 4)));
	}

	/// <summary>
	/// Writes text into the current parameter and advances the cursor. The string at offset 4 of
	/// the parameter record is replaced only when it differs, so rewriting an identical value
	/// leaves the native string alone. The flags int at offset 8 then gets addFlags set and
	/// removeFlags cleared, in that order, so a bit present in both ends up cleared. Example: flags
	/// 0x01 with add 0x06 and remove 0x04 give 0x03.
	/// </summary>
	internal static unsafe void DataManagerWriteString(CDataManager* dataManager, ATL.NativeSlot* text, int addFlags, int removeFlags)
	{
		CObList.CNode* node = *(CObList.CNode**)((long)dataManager + 4L);
		if (node == null)
		{
			AfxThrowInvalidArgException();
		}
		*(CObList.CNode**)((long)dataManager + 4L) = *(CObList.CNode**)node;
		CParameterData* parameter = (CParameterData*)*(int*)((long)node + 8L);
		// AtlStringCompare returns 0 for equal text, so the copy runs only when the text differs.
		if (AtlStringCompare((ATL.NativeSlot*)((long)parameter + 4L), AtlBufferChars((ATL.AtlBuffer*)text)) != 0)
		{
			AtlStringCopy((ATL.NativeSlot*)((long)parameter + 4L), text);
		}
		*(int*)((long)parameter + 8L) = (*(int*)((long)parameter + 8L) | addFlags) & ~removeFlags;
	}

	/// <summary>
	/// Changes the current parameter's flags without moving the cursor. removeFlags is cleared
	/// first and addFlags set afterwards, the opposite order from DataManagerWriteString, so a bit
	/// present in both ends up set. Example: flags 0x18 with remove 16 and add 0 give 0x08. Callers
	/// walking the list must call DataManagerSkipEntries themselves.
	/// </summary>
	internal static unsafe void DataManagerSetFlags(CDataManager* dataManager, int removeFlags, int addFlags)
	{
		CObList.CNode* node = *(CObList.CNode**)((long)dataManager + 4L);
		if (node == null)
		{
			AfxThrowInvalidArgException();
		}
		CParameterData* parameter = (CParameterData*)*(int*)((long)node + 8L);
		*(int*)((long)parameter + 8L) = ~removeFlags & *(int*)((long)parameter + 8L) | addFlags;
	}

	/// <summary>
	/// Sets bit 16 of the current parameter for a nonzero locked value and clears it for 0. The
	/// cursor stays where it is.
	/// </summary>
	internal static unsafe void DataManagerWriteLock(CDataManager* dataManager, int locked)
	{
		if (locked != 0)
		{
			DataManagerSetFlags(dataManager, 0, 16);
		}
		else
		{
			DataManagerSetFlags(dataManager, 16, 0);
		}
	}

	/// <summary>
	/// Same as DataManagerWriteLock, but for bit 8.
	/// </summary>
	internal static unsafe void DataManagerWriteVisible(CDataManager* dataManager, int visible)
	{
		if (visible != 0)
		{
			DataManagerSetFlags(dataManager, 0, 8);
		}
		else
		{
			DataManagerSetFlags(dataManager, 8, 0);
		}
	}

	/// <summary>
	/// Sets every bit of flags when set is nonzero and clears them otherwise. For example, flags 72
	/// changes bits 8 and 64 together.
	/// </summary>
	internal static unsafe void DataManagerWriteFlag(CDataManager* dataManager, int set, int flags)
	{
		if (set != 0)
		{
			DataManagerSetFlags(dataManager, 0, flags);
		}
		else
		{
			DataManagerSetFlags(dataManager, flags, 0);
		}
	}

	/// <summary>
	/// Frees the GCHandle whose integer value is stored in the first four bytes of holder, then
	/// zeroes that slot. Calling this again on a zeroed slot, or calling GetTurboDataSetFromHandle
	/// on one, makes the IntPtr-to-GCHandle conversion throw InvalidOperationException.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe void ReleaseGcHandle(GcHandleHolderA* holder)
	{
		IntPtr pointer = new IntPtr(*(int*)holder);
		GCHandle handle = (GCHandle)pointer;
		handle.Free();
		*(int*)holder = 0;
	}

	/// <summary>
	/// Turns the stored integer back into a GCHandle and returns its target cast to CTurboDataSet.
	/// The cast throws InvalidCastException if the handle refers to another type, and the holder
	/// must not have been released.
	/// </summary>
	internal static unsafe IXRIRIO.TurboDataSet.CTurboDataSet GetTurboDataSetFromHandle(GcHandleHolderA* holder)
	{
		IntPtr pointer = new IntPtr(*(int*)holder);
		GCHandle handle = (GCHandle)pointer;
		return (IXRIRIO.TurboDataSet.CTurboDataSet)handle.Target;
	}

	/// <summary>
	/// Same free-and-zero sequence as ReleaseGcHandle, for the second holder type.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe void ReleaseGcHandleBu(GcHandleHolderB* holder)
	{
		IntPtr pointer = new IntPtr(*(int*)holder);
		GCHandle handle = (GCHandle)pointer;
		handle.Free();
		*(int*)holder = 0;
	}

	/// <summary>
	/// Bounds-checked element lookup. The count at offset 8 limits index to 0 through count-1. The
	/// element address is the data pointer at offset 4 plus 4 bytes per index, so index 3 with data
	/// at 0x1000 gives 0x100C. Any other index, negative ones included, raises the MFC
	/// invalid-argument exception, which throws, so the null return after it is not reached.
	/// </summary>
	internal static unsafe ATL.NativeSlot* StringArrayGetAt(CStringArray* array, int index)
	{
		if (index >= 0 && index < *(int*)((long)array + 8L))
		{
			return (ATL.NativeSlot*)(index * 4 + *(int*)((long)array + 4L));
		}
		AfxThrowInvalidArgException();
		return null;
	}

	/// <summary>
	/// Copies the message string held at offset 8 into error, whose capacity is maxError
	/// characters. A length equal to or greater than maxError returns 0 without copying because the
	/// terminator would not fit: a length of 10 needs maxError of at least 11. Success returns 1,
	/// and helpContext is never written.
	/// </summary>
	internal static unsafe int DotNetExceptionGetMessage(CdotNetException* self, char* error, uint maxError, uint* helpContext)
	{
		ATL.AtlBuffer* message = (ATL.AtlBuffer*)((long)self + 8L);
		if (AtlBufferLength(message) >= (int)maxError)
		{
			return 0;
		}
		WideStringCopy(error, maxError, AtlBufferChars(message));
		return 1;
	}

	/// <summary>
	/// Binds control 1000 to the window member at offset 156 and edit fields 1001, 1002 and 1005 to
	/// the strings at offsets 240, 244 and 248. The direction stored in pDX decides whether
	/// controls are loaded from the members or the members from the controls.
	/// </summary>
	internal static unsafe void EditBitsDlgDoDataExchange(CEditBitsDlg* dialog, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1000, (CWnd*)((long)dialog + 156L));
		DDX_Text(pDX, 1001, (ATL.NativeSlot*)((long)dialog + 240L));
		DDX_Text(pDX, 1002, (ATL.NativeSlot*)((long)dialog + 244L));
		DDX_Text(pDX, 1005, (ATL.NativeSlot*)((long)dialog + 248L));
	}

	/// <summary>
	/// Returns the shared map regardless of the dialog instance.
	/// </summary>
	internal static unsafe AFX_MSGMAP* EditBitsDlgGetMessageMap(CEditBitsDlg* dialog)
	{
		return EditBitsDlgMessageMap();
	}

	/// <summary>
	/// Passes the template id as a resource-name pointer whose value is the id itself, the Win32
	/// integer-resource form. The cast to ushort keeps only the low 16 bits, so 0x10065 would load
	/// template 0x65.
	/// </summary>
	internal static unsafe int DialogCreateFromId(CDialog* dialog, uint templateId, CWnd* parent)
	{
		return DialogCreate(dialog, (char*)(ushort)templateId, parent);
	}

	/// <summary>
	/// Reads the application object pointer stored at offset 4 of the current module state.
	/// </summary>
	internal static unsafe CWinApp* AfxGetApp()
	{
		return (CWinApp*)*(int*)((long)AfxGetModuleState() + 4L);
	}

	/// <summary>
	/// Maps one specific HRESULT to an MFC memory exception and every other value, success codes
	/// included, to an OLE exception carrying hr, so it throws for any input. Because
	/// AfxThrowMemoryException throws, the OLE throw is not reached for that one value.
	/// </summary>
	internal static void ThrowOleHResult(int hr)
	{
		if (hr == -2147024882)
		{
			AfxThrowMemoryException();
		}
		AfxThrowOleException(hr);
	}

	/// <summary>
	/// Delegates to the base application's exit routine and passes its result back.
	/// </summary>
	internal static unsafe int ModuleAppExitInstance(CModuleApp* app)
	{
		return WinAppExitInstance((CWinApp*)app);
	}

	/// <summary>
	/// Frees the library handle at offset 164 if it is nonzero, then zeroes the field, so a second
	/// call does nothing.
	/// </summary>
	internal static unsafe void ModuleAppFreeLibrary(CModuleApp* app)
	{
		uint library = (uint)(*(int*)((long)app + 164L));
		if (library != 0u)
		{
			AfxFreeLibrary((HINSTANCE__*)library);
			*(int*)((long)app + 164L) = 0;
		}
	}

	/// <summary>
	/// Reads one bit from a packed byte array. number/8 picks the byte and number%8 the bit; the
	/// mask is built by shifting 1 left that many times. Example: number 10 gives byte 1 and mask
	/// 0x04. The result is always 1 or 0, which the ==1 tests in the flag writers rely on. self is
	/// not used, and number can reach 255, so the array must cover every byte a caller addresses.
	/// </summary>
	internal static unsafe int Conf5433GetBit(CObject5433* self, byte number, byte* configuration)
	{
		byte bitIndex = (byte)(number % 8);
		byte byteIndex = (byte)(number >> 3);
		byte mask = 1;
		if (bitIndex > 0)
		{
			do
			{
				bitIndex = (byte)(bitIndex - 1);
				mask = (byte)(mask << 1);
			}
			while (bitIndex > 0);
		}
		return (byte)(configuration[byteIndex] & mask) == mask ? 1 : 0;
	}

	/// <summary>
	/// Clears the addressed bit using the same byte and mask rule as Conf5433GetBit; the other bits
	/// of that byte are kept.
	/// </summary>
	internal static unsafe void Conf5433ClearBit(CObject5433* self, byte number, byte* configuration)
	{
		byte bitIndex = (byte)(number % 8);
		byte byteIndex = (byte)(number >> 3);
		byte mask = 1;
		if (bitIndex > 0)
		{
			do
			{
				bitIndex = (byte)(bitIndex - 1);
				mask = (byte)(mask << 1);
			}
			while (bitIndex > 0);
		}
		configuration[byteIndex] = (byte)(~mask & configuration[byteIndex]);
	}

	/// <summary>
	/// Sets the addressed bit using the same byte and mask rule, keeping the other bits of the
	/// byte.
	/// </summary>
	internal static unsafe void Conf5433SetBit(CObject5433* self, byte number, byte* configuration)
	{
		byte bitIndex = (byte)(number % 8);
		byte byteIndex = (byte)(number >> 3);
		byte mask = 1;
		if (bitIndex > 0)
		{
			do
			{
				bitIndex = (byte)(bitIndex - 1);
				mask = (byte)(mask << 1);
			}
			while (bitIndex > 0);
		}
		configuration[byteIndex] = (byte)(configuration[byteIndex] | mask);
	}

	/// <summary>
	/// Reads bit bit of group conf from the array that starts at offset 4. Groups are 3 bytes (24
	/// bits) apart, so groups 0, 1 and 2 start at offsets 4, 7 and 10. This is a different array
	/// from the one at offset 14 that Conf5433SetConfBit writes and Conf5433GetConfBitRaw reads,
	/// and the write routines combine the two.
	/// </summary>
	internal static unsafe int Conf5433GetConfBit(CObject5433* self, int conf, int bit)
	{
		return Conf5433GetBit(self, (byte)bit, (byte*)((long)self + conf * 3 + 4));
	}

	/// <summary>
	/// Sets or clears bit bit of group conf in the array at offset 14, where groups 0, 1 and 2
	/// begin at offsets 14, 17 and 20. Any nonzero set counts as true, so a list value of 5 sets
	/// the bit just as 1 does.
	/// </summary>
	internal static unsafe void Conf5433SetConfBit(CObject5433* self, int conf, int bit, int set)
	{
		if (set != 0)
		{
			Conf5433SetBit(self, (byte)bit, (byte*)((long)self + conf * 3 + 14));
		}
		else
		{
			Conf5433ClearBit(self, (byte)bit, (byte*)((long)self + conf * 3 + 14));
		}
	}

	/// <summary>
	/// Reads back the array that Conf5433SetConfBit writes. For example, group 2, bit 9 is byte 21
	/// with mask 0x02.
	/// </summary>
	internal static unsafe int Conf5433GetConfBitRaw(CObject5433* self, int conf, int bit)
	{
		return Conf5433GetBit(self, (byte)bit, (byte*)((long)self + conf * 3 + 14));
	}

	/// <summary>
	/// Tests group 1 of the offset-14 array in order. If bit 2 is clear, it returns 1 and leaves
	/// the short at offset 26 alone. Otherwise the first clear bit among 1 and 7 decides: it stores
	/// 1 or 3 at offset 26 and returns 1. If bits 2, 1 and 7 are all set, nothing is stored and 0
	/// is returned. Example: bits 2 and 1 set with bit 7 clear stores 3.
	/// </summary>
	internal static unsafe int Conf5433ResolveMode(CObject5433* self)
	{
		int result;
		if (Conf5433GetConfBitRaw(self, 1, 2) == 0)
		{
			result = 1;
		}
		else if (Conf5433GetConfBitRaw(self, 1, 1) == 0)
		{
			*(short*)((long)self + 26L) = 1;
			result = 1;
		}
		else if (Conf5433GetConfBitRaw(self, 1, 7) == 0)
		{
			*(short*)((long)self + 26L) = 3;
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Returns 0 only when group 1 bit 2 is set and the short at offset 26 is 1 or 2; every other
	/// case gives 1. Conf5433WriteDetails passes this result straight through as a lock value.
	/// </summary>
	internal static unsafe int Conf5433IsAltMode(CObject5433* self)
	{
		int result = 1;
		if (Conf5433GetConfBitRaw(self, 1, 2) != 0)
		{
			short mode = *(short*)((long)self + 26L);
			if (mode == 1 || mode == 2)
			{
				result = 0;
			}
		}
		return result;
	}

	/// <summary>
	/// Sets or clears bit bit of the flag array at offset 35, which is separate from the
	/// configuration groups. Bit 8 already reaches offset 36.
	/// </summary>
	internal static unsafe void Conf5433SetFlag(CObject5433* self, int bit, int set)
	{
		if (set != 0)
		{
			Conf5433SetBit(self, (byte)bit, (byte*)((long)self + 35L));
		}
		else
		{
			Conf5433ClearBit(self, (byte)bit, (byte*)((long)self + 35L));
		}
	}

	/// <summary>
	/// Reads a bit of the offset-35 flag array as 0 or 1.
	/// </summary>
	internal static unsafe int Conf5433GetFlag(CObject5433* self, int bit)
	{
		return Conf5433GetBit(self, (byte)bit, (byte*)((long)self + 35L));
	}

	/// <summary>
	/// Loads the configuration from consecutive list entries, each parsed by DataManagerReadInt: 9
	/// entries into group 1 bits 0 to 8, 17 into group 2 bits 0 to 16, 16 into group 0 bits 0 to
	/// 15, then the shorts at offsets 24, 28 and 26 in that order, 45 entries in all. The cursor
	/// must stand on the first entry. Running off the list throws part way, leaving the bits set so
	/// far already changed.
	/// </summary>
	internal static unsafe void Conf5433ReadFromData(CObject5433* self, CDataManager* dataManager)
	{
		int bit = 0;
		do
		{
			Conf5433SetConfBit(self, 1, bit, DataManagerReadInt(dataManager));
			bit++;
		}
		while (bit <= 8);
		bit = 0;
		do
		{
			Conf5433SetConfBit(self, 2, bit, DataManagerReadInt(dataManager));
			bit++;
		}
		while (bit <= 16);
		bit = 0;
		do
		{
			Conf5433SetConfBit(self, 0, bit, DataManagerReadInt(dataManager));
			bit++;
		}
		while (bit <= 15);
		*(short*)((long)self + 24L) = (short)DataManagerReadInt(dataManager);
		*(short*)((long)self + 28L) = (short)DataManagerReadInt(dataManager);
		*(short*)((long)self + 26L) = (short)DataManagerReadInt(dataManager);
	}

	/// <summary>
	/// Writes back in the order Conf5433ReadFromData reads. For each bit, the entry is first locked
	/// when the bit in the offset-4 array is clear, then given the offset-14 bit as its value with
	/// flag 2 added, which advances the cursor. The lock must come first because
	/// DataManagerWriteLock does not move the cursor; in the other order it would land on the next
	/// entry. After the 42 bit entries, one entry is skipped and the next receives the short at
	/// offset 24.
	/// </summary>
	internal static unsafe void Conf5433WriteToData(CObject5433* self, CDataManager* dataManager)
	{
		int bit = 0;
		do
		{
			int locked = Conf5433GetConfBit(self, 1, bit) == 0 ? 1 : 0;
			DataManagerWriteLock(dataManager, locked);
			DataManagerWriteString(dataManager, Conf5433GetConfBitRaw(self, 1, bit), 2, 0);
			bit++;
		}
		while (bit <= 8);
		bit = 0;
		do
		{
			int locked = Conf5433GetConfBit(self, 2, bit) == 0 ? 1 : 0;
			DataManagerWriteLock(dataManager, locked);
			DataManagerWriteString(dataManager, Conf5433GetConfBitRaw(self, 2, bit), 2, 0);
			bit++;
		}
		while (bit <= 16);
		bit = 0;
		do
		{
			int locked = Conf5433GetConfBit(self, 0, bit) == 0 ? 1 : 0;
			DataManagerWriteLock(dataManager, locked);
			DataManagerWriteString(dataManager, Conf5433GetConfBitRaw(self, 0, bit), 2, 0);
			bit++;
		}
		while (bit <= 15);
		DataManagerSkipEntries(dataManager, 1);
		DataManagerWriteString(dataManager, (int)(*(short*)((long)self + 24L)), 2, 0);
	}

	/// <summary>
	/// Sets the lock state of a long run of consecutive entries, starting with a one-entry skip.
	/// Every lock is followed by another one-entry skip, so each statement's position fixes which
	/// entry it affects, and inserting or removing one shifts every later entry. Most entries
	/// unlock only when the same bit is set in both arrays (offset 14 and offset 4); some test only
	/// the offset-14 bit.
	/// </summary>
	internal static unsafe void Conf5433WriteDetails(CObject5433* self, CDataManager* dataManager)
	{
		DataManagerSkipEntries(dataManager, 1);
		int locked = Conf5433GetConfBitRaw(self, 1, 1) == 0 ? 1 : 0;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		DataManagerWriteLock(dataManager, Conf5433IsAltMode(self));
		DataManagerSkipEntries(dataManager, 1);
		locked = Conf5433GetConfBitRaw(self, 1, 3) != 0 && Conf5433GetConfBit(self, 1, 3) != 0 ? 0 : 1;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		locked = Conf5433GetConfBitRaw(self, 1, 5) != 0 && Conf5433GetConfBit(self, 1, 5) != 0 ? 0 : 1;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		locked = Conf5433GetConfBitRaw(self, 1, 5) != 0 && Conf5433GetConfBit(self, 1, 5) != 0 ? 0 : 1;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		// Five consecutive entries share the group 1 bit 6 test.
		for (int repeat = 0; repeat < 5; repeat++)
		{
			locked = Conf5433GetConfBitRaw(self, 1, 6) == 0 ? 1 : 0;
			DataManagerWriteLock(dataManager, locked);
			DataManagerSkipEntries(dataManager, 1);
		}
		// Four entries follow that unlock only when group 2 bit 5 is set in both arrays.
		for (int repeat = 0; repeat < 4; repeat++)
		{
			locked = Conf5433GetConfBitRaw(self, 2, 5) != 0 && Conf5433GetConfBit(self, 2, 5) != 0 ? 0 : 1;
			DataManagerWriteLock(dataManager, locked);
			DataManagerSkipEntries(dataManager, 1);
		}
		// Reads the next entry as a number, which advances the cursor, then steps back one so the
		// following lock lands on that same entry. Without the -1 skip, every later lock would
		// shift by one entry.
		int storedMode = DataManagerReadInt(dataManager);
		DataManagerSkipEntries(dataManager, -1);
		// This entry unlocks only when group 2 bit 6 is set and the short at offset 24 is exactly
		// 2.
		locked = Conf5433GetConfBitRaw(self, 2, 6) != 0 && *(short*)((long)self + 24L) == 2 ? 0 : 1;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		// With group 2 bit 6 set, the entry locks for offset-24 values 1, 4 and 5, and for 2 when
		// the entry read above also held 2; values such as 3 or 6 leave it unlocked. Example:
		// value 2 with a stored 1 gives unlocked. With the bit clear, the entry is always locked.
		if (Conf5433GetConfBitRaw(self, 2, 6) != 0)
		{
			short controlMode = *(short*)((long)self + 24L);
			locked = controlMode == 1 || controlMode == 4 || controlMode == 5 || (controlMode == 2 && storedMode == 2) ? 1 : 0;
		}
		else
		{
			locked = 1;
		}
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		// The group 2 bit 9 result is reused for three entries in a row.
		locked = Conf5433GetConfBitRaw(self, 2, 9) != 0 && Conf5433GetConfBit(self, 2, 9) != 0 ? 0 : 1;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		// rawBit11 is the offset-14 bit, and missingBit11 is 1 when the offset-4 bit is clear. The
		// next three entries unlock only when both bits are set. The three after them unlock only
		// when the offset-4 bit is set and the offset-14 bit is clear, so the two triples are
		// never unlocked together.
		int rawBit11 = Conf5433GetConfBitRaw(self, 2, 11);
		int missingBit11 = Conf5433GetConfBit(self, 2, 11) == 0 ? 1 : 0;
		locked = missingBit11 == 0 && rawBit11 != 0 ? 0 : 1;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		locked = missingBit11 == 0 && rawBit11 != 0 ? 0 : 1;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		locked = missingBit11 == 0 && rawBit11 != 0 ? 0 : 1;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		locked = missingBit11 == 0 && rawBit11 == 0 ? 0 : 1;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		locked = missingBit11 == 0 && rawBit11 == 0 ? 0 : 1;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		locked = missingBit11 == 0 && rawBit11 == 0 ? 0 : 1;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		locked = Conf5433GetConfBitRaw(self, 2, 12) != 0 && Conf5433GetConfBit(self, 2, 12) != 0 ? 0 : 1;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		locked = Conf5433GetConfBitRaw(self, 2, 13) != 0 && Conf5433GetConfBit(self, 2, 13) != 0 ? 0 : 1;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		// Group 2 bit 14 decides five entries in a row.
		locked = Conf5433GetConfBitRaw(self, 2, 14) != 0 && Conf5433GetConfBit(self, 2, 14) != 0 ? 0 : 1;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		locked = Conf5433GetConfBitRaw(self, 2, 15) != 0 && Conf5433GetConfBit(self, 2, 15) != 0 ? 0 : 1;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		// Group 0 bit 1 alone decides this entry.
		locked = Conf5433GetConfBitRaw(self, 0, 1) == 0 ? 1 : 0;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		// The next three entries lock when group 0 bit 5 is clear, and the three after them
		// receive that bit itself as the lock value, so the two triples always end in opposite
		// states.
		for (int repeat = 0; repeat < 3; repeat++)
		{
			locked = Conf5433GetConfBitRaw(self, 0, 5) == 0 ? 1 : 0;
			DataManagerWriteLock(dataManager, locked);
			DataManagerSkipEntries(dataManager, 1);
		}
		for (int repeat = 0; repeat < 3; repeat++)
		{
			DataManagerWriteLock(dataManager, Conf5433GetConfBitRaw(self, 0, 5));
			DataManagerSkipEntries(dataManager, 1);
		}
		locked = Conf5433GetConfBitRaw(self, 0, 6) == 0 ? 1 : 0;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		// Unlocks only for offset-24 values of 4 or more with group 0 bit 10 set in both arrays.
		locked = *(short*)((long)self + 24L) >= 4 && Conf5433GetConfBitRaw(self, 0, 10) != 0 && Conf5433GetConfBit(self, 0, 10) != 0 ? 0 : 1;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		locked = Conf5433GetConfBitRaw(self, 0, 11) != 0 && Conf5433GetConfBit(self, 0, 11) != 0 ? 0 : 1;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
	}

	/// <summary>
	/// Reads a count entry, then count-1 further entries into flag bits 0, 1 and so on of the
	/// offset-35 array. Example: count 4 reads three entries into bits 0 to 2. A count of 1 or less
	/// reads nothing more and leaves the cursor just after the count entry.
	/// </summary>
	internal static unsafe void Conf5433ReadFlagList(CObject5433* self, CDataManager* dataManager)
	{
		int count = DataManagerReadInt(dataManager);
		int bit = 0;
		int last = count - 1;
		if (0 < last)
		{
			do
			{
				Conf5433SetFlag(self, bit, DataManagerReadInt(dataManager));
				bit++;
			}
			while (bit < last);
		}
	}

	/// <summary>
	/// Passes over the count entry the same way the reader does, by parsing it. It then writes each
	/// flag bit as the visible flag of the following count-1 entries, skipping one entry after each
	/// because DataManagerWriteVisible does not move the cursor.
	/// </summary>
	internal static unsafe void Conf5433WriteFlagList(CObject5433* self, CDataManager* dataManager)
	{
		int count = DataManagerReadInt(dataManager);
		int bit = 0;
		int last = count - 1;
		if (0 < last)
		{
			do
			{
				DataManagerWriteVisible(dataManager, Conf5433GetFlag(self, bit));
				DataManagerSkipEntries(dataManager, 1);
				bit++;
			}
			while (bit < last);
		}
	}

	/// <summary>
	/// Sets visibility and two-bit flags on a run of consecutive entries, based on the short at
	/// offset 24 and on group 2 and group 0 bits of the offset-14 array. heatingMode is 1 for the
	/// values 2, 3 and 6, and modeFive is 1 for value 5. Each write is followed by a one-entry
	/// skip, so statement order fixes which entry each write lands on.
	/// </summary>
	internal static unsafe void Conf5433WriteModeFlags(CObject5433* self, CDataManager* dataManager)
	{
		short controlMode = *(short*)((long)self + 24L);
		int heatingMode = controlMode == 2 || controlMode == 3 || controlMode == 6 ? 1 : 0;
		int modeFive = controlMode == 5 ? 1 : 0;
		int visible;
		// Hidden only when the value is 4 with group 2 bit 1 clear, or when the value is 5 with
		// group 2 bit 13 set and bit 14 clear; otherwise visible. The same result goes to two
		// entries.
		if ((Conf5433GetConfBitRaw(self, 2, 1) != 0 || controlMode != 4) && (Conf5433GetConfBitRaw(self, 2, 13) == 0 || Conf5433GetConfBitRaw(self, 2, 14) != 0 || modeFive == 0))
		{
			visible = 1;
		}
		else
		{
			visible = 0;
		}
		DataManagerWriteVisible(dataManager, visible);
		DataManagerSkipEntries(dataManager, 1);
		DataManagerWriteVisible(dataManager, visible);
		DataManagerSkipEntries(dataManager, 1);
		// Visible for the heating values or for 4, provided group 2 bit 1 or bit 2 is set.
		if ((heatingMode == 0 && *(short*)((long)self + 24L) != 4) || (Conf5433GetConfBitRaw(self, 2, 1) == 0 && Conf5433GetConfBitRaw(self, 2, 2) == 0))
		{
			visible = 0;
		}
		else
		{
			visible = 1;
		}
		DataManagerWriteVisible(dataManager, visible);
		DataManagerSkipEntries(dataManager, 1);
		visible = heatingMode != 0 && Conf5433GetConfBitRaw(self, 2, 1) != 0 ? 1 : 0;
		DataManagerWriteVisible(dataManager, visible);
		DataManagerSkipEntries(dataManager, 1);
		// DataManagerWriteFlag with 72 sets or clears bits 8 and 64 together. This entry gets them
		// only for value 2, and the next entry only for 3 or 6.
		int flagSet = *(short*)((long)self + 24L) == 2 ? 1 : 0;
		DataManagerWriteFlag(dataManager, flagSet, 72);
		DataManagerSkipEntries(dataManager, 1);
		short currentMode = *(short*)((long)self + 24L);
		flagSet = currentMode == 3 || currentMode == 6 ? 1 : 0;
		DataManagerWriteFlag(dataManager, flagSet, 72);
		DataManagerSkipEntries(dataManager, 1);
		currentMode = *(short*)((long)self + 24L);
		visible = (currentMode == 3 || currentMode == 6) && Conf5433GetConfBitRaw(self, 2, 3) != 0 ? 1 : 0;
		DataManagerWriteVisible(dataManager, visible);
		DataManagerSkipEntries(dataManager, 1);
		currentMode = *(short*)((long)self + 24L);
		visible = (currentMode == 3 || currentMode == 6) && Conf5433GetConfBitRaw(self, 2, 3) != 0 ? 1 : 0;
		DataManagerWriteVisible(dataManager, visible);
		DataManagerSkipEntries(dataManager, 1);
		// Visible for the heating values or 4 when group 2 bit 1 is set. Otherwise it is visible
		// only for value 5 with group 2 bits 13 and 14 both clear.
		if ((heatingMode == 0 && *(short*)((long)self + 24L) != 4) || Conf5433GetConfBitRaw(self, 2, 1) == 0)
		{
			if (modeFive == 0 || Conf5433GetConfBitRaw(self, 2, 13) != 0 || Conf5433GetConfBitRaw(self, 2, 14) != 0)
			{
				visible = 0;
			}
			else
			{
				visible = 1;
			}
		}
		else
		{
			visible = 1;
		}
		DataManagerWriteVisible(dataManager, visible);
		DataManagerSkipEntries(dataManager, 1);
		// Visible for the heating values with group 0 bit 1 set, or for value 5 with group 2 bits
		// 11 and 12 set and bits 13 and 14 clear.
		if ((heatingMode != 0 && Conf5433GetConfBitRaw(self, 0, 1) != 0) || (modeFive != 0 && Conf5433GetConfBitRaw(self, 2, 11) != 0 && Conf5433GetConfBitRaw(self, 2, 12) != 0 && Conf5433GetConfBitRaw(self, 2, 13) == 0 && Conf5433GetConfBitRaw(self, 2, 14) == 0))
		{
			visible = 1;
		}
		else
		{
			visible = 0;
		}
		DataManagerWriteVisible(dataManager, visible);
		DataManagerSkipEntries(dataManager, 1);
	}

	/// <summary>
	/// Sets visibility for two runs of entries that mostly repeat the same tests. Single extra
	/// skips in fixed places pass over entries whose flags stay unchanged. The ==1 comparisons work
	/// because Conf5433GetConfBitRaw only returns 0 or 1.
	/// </summary>
	internal static unsafe void Conf5433WriteStatusFlags(CObject5433* self, CDataManager* dataManager)
	{
		// Visible when group 1 bit 7 is set, or when the offset-24 value is 6 and group 2 bit 17
		// is set.
		int visible = Conf5433GetConfBitRaw(self, 1, 7) == 1 || (*(short*)((long)self + 24L) == 6 && Conf5433GetConfBitRaw(self, 2, 17) == 1) ? 1 : 0;
		DataManagerWriteVisible(dataManager, visible);
		DataManagerSkipEntries(dataManager, 1);
		// This extra skip leaves the next entry's flags as they were.
		DataManagerSkipEntries(dataManager, 1);
		visible = Conf5433GetConfBitRaw(self, 0, 1) == 1 ? 1 : 0;
		DataManagerWriteVisible(dataManager, visible);
		DataManagerSkipEntries(dataManager, 1);
		visible = Conf5433GetConfBitRaw(self, 1, 1) == 1 ? 1 : 0;
		DataManagerWriteVisible(dataManager, visible);
		DataManagerSkipEntries(dataManager, 1);
		DataManagerSkipEntries(dataManager, 1);
		short controlMode = *(short*)((long)self + 24L);
		// Depends on the offset-24 value. Values 2, 3 and 6 need group 2 bit 3, and value 4 needs
		// group 2 bit 9. Value 5 needs bit 11 set, bit 13 clear or bit 14 set. Value 1 and any
		// other value give hidden.
		if ((controlMode == 2 && Conf5433GetConfBitRaw(self, 2, 3) == 1) || (controlMode == 3 && Conf5433GetConfBitRaw(self, 2, 3) == 1) || (controlMode == 4 && Conf5433GetConfBitRaw(self, 2, 9) == 1) || (controlMode == 5 && (Conf5433GetConfBitRaw(self, 2, 11) == 1 || Conf5433GetConfBitRaw(self, 2, 13) == 0 || Conf5433GetConfBitRaw(self, 2, 14) == 1)) || (controlMode == 6 && Conf5433GetConfBitRaw(self, 2, 3) == 1))
		{
			visible = 1;
		}
		else
		{
			visible = 0;
		}
		DataManagerWriteVisible(dataManager, visible);
		DataManagerSkipEntries(dataManager, 1);
		visible = Conf5433GetConfBitRaw(self, 2, 1) == 1 ? 1 : 0;
		DataManagerWriteVisible(dataManager, visible);
		DataManagerSkipEntries(dataManager, 1);
		visible = Conf5433GetConfBitRaw(self, 2, 2) == 1 ? 1 : 0;
		DataManagerWriteVisible(dataManager, visible);
		DataManagerSkipEntries(dataManager, 1);
		visible = Conf5433GetConfBitRaw(self, 2, 11) == 1 && Conf5433GetConfBitRaw(self, 2, 12) == 1 && Conf5433GetConfBitRaw(self, 2, 14) == 0 ? 1 : 0;
		DataManagerWriteVisible(dataManager, visible);
		DataManagerSkipEntries(dataManager, 1);
		visible = Conf5433GetConfBitRaw(self, 1, 7) == 1 || (*(short*)((long)self + 24L) == 6 && Conf5433GetConfBitRaw(self, 2, 17) == 1) ? 1 : 0;
		DataManagerWriteVisible(dataManager, visible);
		DataManagerSkipEntries(dataManager, 1);
		DataManagerSkipEntries(dataManager, 1);
		visible = Conf5433GetConfBitRaw(self, 0, 1) == 1 ? 1 : 0;
		DataManagerWriteVisible(dataManager, visible);
		DataManagerSkipEntries(dataManager, 1);
		visible = Conf5433GetConfBitRaw(self, 1, 1) == 1 ? 1 : 0;
		DataManagerWriteVisible(dataManager, visible);
		DataManagerSkipEntries(dataManager, 1);
		controlMode = *(short*)((long)self + 24L);
		if ((controlMode == 2 && Conf5433GetConfBitRaw(self, 2, 3) == 1) || (controlMode == 3 && Conf5433GetConfBitRaw(self, 2, 3) == 1) || (controlMode == 4 && Conf5433GetConfBitRaw(self, 2, 9) == 1) || (controlMode == 5 && (Conf5433GetConfBitRaw(self, 2, 11) == 1 || Conf5433GetConfBitRaw(self, 2, 13) == 0 || Conf5433GetConfBitRaw(self, 2, 14) == 1)) || (controlMode == 6 && Conf5433GetConfBitRaw(self, 2, 3) == 1))
		{
			visible = 1;
		}
		else
		{
			visible = 0;
		}
		DataManagerWriteVisible(dataManager, visible);
		DataManagerSkipEntries(dataManager, 1);
		visible = Conf5433GetConfBitRaw(self, 2, 1) == 1 ? 1 : 0;
		DataManagerWriteVisible(dataManager, visible);
		DataManagerSkipEntries(dataManager, 1);
		visible = Conf5433GetConfBitRaw(self, 2, 2) == 1 ? 1 : 0;
		DataManagerWriteVisible(dataManager, visible);
		DataManagerSkipEntries(dataManager, 1);
		// Only the second run has this entry: it is visible when group 0 bit 10 or bit 11 is set.
		visible = Conf5433GetConfBitRaw(self, 0, 10) != 1 && Conf5433GetConfBitRaw(self, 0, 11) != 1 ? 0 : 1;
		DataManagerWriteVisible(dataManager, visible);
		DataManagerSkipEntries(dataManager, 1);
		visible = Conf5433GetConfBitRaw(self, 2, 11) == 1 && Conf5433GetConfBitRaw(self, 2, 12) == 1 && Conf5433GetConfBitRaw(self, 2, 14) == 0 ? 1 : 0;
		DataManagerWriteVisible(dataManager, visible);
		DataManagerSkipEntries(dataManager, 1);
	}

	/// <summary>
	/// outputVisible is 0 only when group 1 bit 7 is clear and group 0 bit 11 is set. The first
	/// entry is hidden only when that holds and the offset-24 value is 1. The two entries after
	/// outputVisible are hidden exactly for value 1, and the other three take outputVisible. Six
	/// entries are visited, each followed by a skip.
	/// </summary>
	internal static unsafe void Conf5433WriteOutputFlags(CObject5433* self, CDataManager* dataManager)
	{
		int outputVisible = Conf5433GetConfBitRaw(self, 1, 7) != 1 && Conf5433GetConfBitRaw(self, 0, 11) != 0 ? 0 : 1;
		int firstVisible;
		if (outputVisible == 0 && *(short*)((long)self + 24L) == 1)
		{
			firstVisible = 0;
		}
		else
		{
			firstVisible = 1;
		}
		DataManagerWriteVisible(dataManager, firstVisible);
		DataManagerSkipEntries(dataManager, 1);
		DataManagerWriteVisible(dataManager, outputVisible);
		DataManagerSkipEntries(dataManager, 1);
		int modeVisible = *(short*)((long)self + 24L) == 1 ? 0 : 1;
		DataManagerWriteVisible(dataManager, modeVisible);
		DataManagerSkipEntries(dataManager, 1);
		modeVisible = *(short*)((long)self + 24L) == 1 ? 0 : 1;
		DataManagerWriteVisible(dataManager, modeVisible);
		DataManagerSkipEntries(dataManager, 1);
		DataManagerWriteVisible(dataManager, outputVisible);
		DataManagerSkipEntries(dataManager, 1);
		DataManagerWriteVisible(dataManager, outputVisible);
		DataManagerSkipEntries(dataManager, 1);
	}

	/// <summary>
	/// Same layout as Conf5433ReadFromData with one more bit in group 1: 10 entries for group 1, 17
	/// for group 2 and 16 for group 0, then the shorts at offsets 24, 28 and 26, 46 entries in all.
	/// The object goes through the base configuration helpers, so the group offsets are unchanged.
	/// </summary>
	internal static unsafe void Conf110ReadFromData(CObject5433_110* self, CDataManager* dataManager)
	{
		int bit = 0;
		do
		{
			Conf5433SetConfBit((CObject5433*)self, 1, bit, DataManagerReadInt(dataManager));
			bit++;
		}
		while (bit <= 9);
		bit = 0;
		do
		{
			Conf5433SetConfBit((CObject5433*)self, 2, bit, DataManagerReadInt(dataManager));
			bit++;
		}
		while (bit <= 16);
		bit = 0;
		do
		{
			Conf5433SetConfBit((CObject5433*)self, 0, bit, DataManagerReadInt(dataManager));
			bit++;
		}
		while (bit <= 15);
		*(short*)((long)self + 24L) = (short)DataManagerReadInt(dataManager);
		*(short*)((long)self + 28L) = (short)DataManagerReadInt(dataManager);
		*(short*)((long)self + 26L) = (short)DataManagerReadInt(dataManager);
	}

	/// <summary>
	/// Mirror of Conf110ReadFromData for writing, with the same lock-then-write order per bit as
	/// Conf5433WriteToData: 43 bit entries, one skip, then the short at offset 24.
	/// </summary>
	internal static unsafe void Conf110WriteToData(CObject5433_110* self, CDataManager* dataManager)
	{
		int bit = 0;
		do
		{
			int locked = Conf5433GetConfBit((CObject5433*)self, 1, bit) == 0 ? 1 : 0;
			DataManagerWriteLock(dataManager, locked);
			DataManagerWriteString(dataManager, Conf5433GetConfBitRaw((CObject5433*)self, 1, bit), 2, 0);
			bit++;
		}
		while (bit <= 9);
		bit = 0;
		do
		{
			int locked = Conf5433GetConfBit((CObject5433*)self, 2, bit) == 0 ? 1 : 0;
			DataManagerWriteLock(dataManager, locked);
			DataManagerWriteString(dataManager, Conf5433GetConfBitRaw((CObject5433*)self, 2, bit), 2, 0);
			bit++;
		}
		while (bit <= 16);
		bit = 0;
		do
		{
			int locked = Conf5433GetConfBit((CObject5433*)self, 0, bit) == 0 ? 1 : 0;
			DataManagerWriteLock(dataManager, locked);
			DataManagerWriteString(dataManager, Conf5433GetConfBitRaw((CObject5433*)self, 0, bit), 2, 0);
			bit++;
		}
		while (bit <= 15);
		DataManagerSkipEntries(dataManager, 1);
		DataManagerWriteString(dataManager, (int)(*(short*)((long)self + 24L)), 2, 0);
	}

	/// <summary>
	/// Group 1 bit 9 drives five entries. The first four unlock only when the bit is set and status
	/// is 0, so any nonzero status locks them. The fifth becomes visible exactly when the bit is
	/// set.
	/// </summary>
	internal static unsafe void Conf110WriteStatus(CObject5433_110* self, CDataManager* dataManager, int status)
	{
		int statusBit = Conf5433GetConfBitRaw((CObject5433*)self, 1, 9);
		int locked = statusBit != 0 && status == 0 ? 0 : 1;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		DataManagerWriteVisible(dataManager, statusBit);
		DataManagerSkipEntries(dataManager, 1);
	}

	/// <summary>
	/// Covers three entries. The first unlocks for offset-24 values of 4 or more with group 0 bit
	/// 10 set in both arrays. The next two need the same bit pair and any value other than 2 or 3,
	/// so value 1 unlocks them but not the first.
	/// </summary>
	internal static unsafe void Conf110WriteFlags(CObject5433_110* self, CDataManager* dataManager)
	{
		int locked = *(short*)((long)self + 24L) >= 4 && Conf5433GetConfBitRaw((CObject5433*)self, 0, 10) != 0 && Conf5433GetConfBit((CObject5433*)self, 0, 10) != 0 ? 0 : 1;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		short controlMode = *(short*)((long)self + 24L);
		bool heatingMode = controlMode == 2 || controlMode == 3;
		locked = !heatingMode && Conf5433GetConfBitRaw((CObject5433*)self, 0, 10) != 0 && Conf5433GetConfBit((CObject5433*)self, 0, 10) != 0 ? 0 : 1;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		locked = !heatingMode && Conf5433GetConfBitRaw((CObject5433*)self, 0, 10) != 0 && Conf5433GetConfBit((CObject5433*)self, 0, 10) != 0 ? 0 : 1;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
	}

	/// <summary>
	/// Group sizes here are 10, 21 and 17 bits, so group 2 reaches bit 20 of its three bytes and
	/// group 0 bit 16 falls in its third byte. 51 entries are read: 48 bits plus the shorts at
	/// offsets 24, 28 and 26.
	/// </summary>
	internal static unsafe void Conf120ReadFromData(CObject5433_120* self, CDataManager* dataManager)
	{
		int bit = 0;
		do
		{
			Conf5433SetConfBit((CObject5433*)self, 1, bit, DataManagerReadInt(dataManager));
			bit++;
		}
		while (bit <= 9);
		bit = 0;
		do
		{
			Conf5433SetConfBit((CObject5433*)self, 2, bit, DataManagerReadInt(dataManager));
			bit++;
		}
		while (bit <= 20);
		bit = 0;
		do
		{
			Conf5433SetConfBit((CObject5433*)self, 0, bit, DataManagerReadInt(dataManager));
			bit++;
		}
		while (bit <= 16);
		*(short*)((long)self + 24L) = (short)DataManagerReadInt(dataManager);
		*(short*)((long)self + 28L) = (short)DataManagerReadInt(dataManager);
		*(short*)((long)self + 26L) = (short)DataManagerReadInt(dataManager);
	}

	/// <summary>
	/// Writes the 48 bit entries in the reading order of Conf120ReadFromData, locking each before
	/// writing its value, then skips one entry and writes the short at offset 24.
	/// </summary>
	internal static unsafe void Conf120WriteToData(CObject5433_120* self, CDataManager* dataManager)
	{
		int bit = 0;
		do
		{
			int locked = Conf5433GetConfBit((CObject5433*)self, 1, bit) == 0 ? 1 : 0;
			DataManagerWriteLock(dataManager, locked);
			DataManagerWriteString(dataManager, Conf5433GetConfBitRaw((CObject5433*)self, 1, bit), 2, 0);
			bit++;
		}
		while (bit <= 9);
		bit = 0;
		do
		{
			int locked = Conf5433GetConfBit((CObject5433*)self, 2, bit) == 0 ? 1 : 0;
			DataManagerWriteLock(dataManager, locked);
			DataManagerWriteString(dataManager, Conf5433GetConfBitRaw((CObject5433*)self, 2, bit), 2, 0);
			bit++;
		}
		while (bit <= 20);
		bit = 0;
		do
		{
			int locked = Conf5433GetConfBit((CObject5433*)self, 0, bit) == 0 ? 1 : 0;
			DataManagerWriteLock(dataManager, locked);
			DataManagerWriteString(dataManager, Conf5433GetConfBitRaw((CObject5433*)self, 0, bit), 2, 0);
			bit++;
		}
		while (bit <= 16);
		DataManagerSkipEntries(dataManager, 1);
		DataManagerWriteString(dataManager, (int)(*(short*)((long)self + 24L)), 2, 0);
	}

	/// <summary>
	/// Covers four entries. The first and fourth both need an offset-24 value of 4 or more and
	/// group 0 bit 10 set in both arrays. They then split on whether the value is 5 or group 2 bit
	/// 1 is set: the first unlocks when neither holds and the fourth when either does, so they
	/// never unlock together. The middle two behave as in Conf110WriteFlags.
	/// </summary>
	internal static unsafe void Conf120WriteFlags(CObject5433_120* self, CDataManager* dataManager)
	{
		int locked = *(short*)((long)self + 24L) >= 4 && Conf5433GetConfBitRaw((CObject5433*)self, 0, 10) != 0 && Conf5433GetConfBit((CObject5433*)self, 0, 10) != 0 && *(short*)((long)self + 24L) != 5 && Conf5433GetConfBitRaw((CObject5433*)self, 2, 1) == 0 ? 0 : 1;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		short controlMode = *(short*)((long)self + 24L);
		bool heatingMode = controlMode == 2 || controlMode == 3;
		locked = !heatingMode && Conf5433GetConfBitRaw((CObject5433*)self, 0, 10) != 0 && Conf5433GetConfBit((CObject5433*)self, 0, 10) != 0 ? 0 : 1;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		locked = !heatingMode && Conf5433GetConfBitRaw((CObject5433*)self, 0, 10) != 0 && Conf5433GetConfBit((CObject5433*)self, 0, 10) != 0 ? 0 : 1;
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
		if (*(short*)((long)self + 24L) >= 4 && Conf5433GetConfBitRaw((CObject5433*)self, 0, 10) != 0 && Conf5433GetConfBit((CObject5433*)self, 0, 10) != 0 && (*(short*)((long)self + 24L) == 5 || Conf5433GetConfBitRaw((CObject5433*)self, 2, 1) != 0))
		{
			locked = 0;
		}
		else
		{
			locked = 1;
		}
		DataManagerWriteLock(dataManager, locked);
		DataManagerSkipEntries(dataManager, 1);
	}

	/// <summary>
	/// Three consecutive entries unlock only when group 2 bit 19 is set and bit 5 is clear. Of the
	/// readers here, only Conf120ReadFromData fills group 2 bit 19.
	/// </summary>
	internal static unsafe void Conf120WriteRepeatFlags(CObject5433_120* self, CDataManager* dataManager)
	{
		for (int repeat = 0; repeat < 3; repeat++)
		{
			int locked = Conf5433GetConfBitRaw((CObject5433*)self, 2, 19) != 0 && Conf5433GetConfBitRaw((CObject5433*)self, 2, 5) == 0 ? 0 : 1;
			DataManagerWriteLock(dataManager, locked);
			DataManagerSkipEntries(dataManager, 1);
		}
	}

	/// <summary>
	/// Same allocate, construct and free-on-throw pattern as CreateCommunicationGroup, here for 84
	/// bytes. A null allocation yields null.
	/// </summary>
	internal static unsafe CObject* CreateSdcEvent()
	{
		CSdcEvent* newInstance = (CSdcEvent*)AllocateObject(84u);
		bool flag = false;
		CSdcEvent* result;
		try
		{
			if (newInstance != null)
			{
				result = SdcEventConstruct(newInstance);
				flag = true;
				return (CObject*)result;
			}
			result = null;
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&DeleteNativeBlock), (void*)newInstance);
			}
		}
		return (CObject*)result;
	}

	/// <summary>
	/// Forwards to GetRuntimeClassRoot and uses no state of its own.
	/// </summary>
	internal static unsafe CRuntimeClass* GetSdcEventClass()
	{
		return GetRuntimeClassRoot();
	}

	internal static unsafe void InitSdcEventClass()
	{
		AfxClassInit(SdcEventClass());
	}

	/// <summary>
	/// Same allocate, construct and free-on-throw pattern, here for 52 bytes.
	/// </summary>
	internal static unsafe CObject* CreateSdcMonitoringFunction()
	{
		CSdcMonitoringFunction* newInstance = (CSdcMonitoringFunction*)AllocateObject(52u);
		bool flag = false;
		CSdcMonitoringFunction* result;
		try
		{
			if (newInstance != null)
			{
				result = SdcMonitoringFunctionConstruct(newInstance);
				flag = true;
				return (CObject*)result;
			}
			result = null;
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&DeleteNativeBlock), (void*)newInstance);
			}
		}
		return (CObject*)result;
	}

	internal static unsafe CRuntimeClass* GetSdcMonitoringFunctionClass()
	{
		return GetRuntimeClassRoot();
	}

	/// <summary>
	/// Registers the record from SdcMonitoringFunctionClass through AfxClassInit.
	/// </summary>
	internal static unsafe void InitSdcMonitoringFunctionClass()
	{
		AfxClassInit(SdcMonitoringFunctionClass());
	}

	/// <summary>
	/// Reads the byte at offset 46 of the thread object; any nonzero value counts as running.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool SdcThreadIsRunning(CSdcThread* thread)
	{
		return *(byte*)((long)thread + 46L) != 0;
	}

	/// <summary>
	/// Binds control 5011 to the member at offset 124, the day number at offset 116 to edit 5001
	/// and the string at offset 120 to control 1000. It then checks the day against 1 through the
	/// length of the month stored at offset 208, which SetDayDlgInitSpin updates. Example: month 4
	/// allows 1 to 30; month 2 allows 1 to 29 in every year because DaysInMonth ignores leap years.
	/// </summary>
	internal static unsafe void SetDayDlgDoDataExchange(CSetDayDlg* dialog, CDataExchange* pDX)
	{
		DDX_Control(pDX, 5011, (CWnd*)((long)dialog + 124L));
		int* day = (int*)((long)dialog + 116L);
		DDX_Text(pDX, 5001, day);
		DDX_Text(pDX, 1000, (ATL.NativeSlot*)((long)dialog + 120L));
		DDV_MinMaxInt(pDX, *day, 1, DaysInMonth(*(int*)((long)dialog + 208L)));
	}

	internal static unsafe AFX_MSGMAP* SetDayDlgGetMessageMap(CSetDayDlg* dialog)
	{
		return SetDayDlgMessageMap();
	}

	/// <summary>
	/// Sends message 327 to the handle at offset 156, which is the handle field at offset 32 of the
	/// control member at offset 124. A result of -1 leaves the month unchanged. Otherwise the
	/// zero-based result plus one is stored at offset 208, so result 0 gives month 1 and result 11
	/// gives 12.
	/// </summary>
	internal static unsafe void SetDayDlgInitSpin(CSetDayDlg* dialog)
	{
		int selection = SendMessageW((HWND__*)*(int*)((long)dialog + 156L), 327u, 0u, 0);
		if (selection != -1)
		{
			*(int*)((long)dialog + 208L) = selection + 1;
		}
	}

	/// <summary>
	/// Binds two controls at offsets 132 and 216 and two day numbers at offsets 116 and 120. The
	/// start day is checked against the month at offset 128 and the end day against the month at
	/// offset 124; the two handlers below keep those month fields current.
	/// </summary>
	internal static unsafe void SetFerienDlgDoDataExchange(CSetFerienDlg* dialog, CDataExchange* pDX)
	{
		DDX_Control(pDX, 5011, (CWnd*)((long)dialog + 132L));
		DDX_Control(pDX, 5012, (CWnd*)((long)dialog + 216L));
		int* startDay = (int*)((long)dialog + 116L);
		DDX_Text(pDX, 5001, startDay);
		int* endDay = (int*)((long)dialog + 120L);
		DDX_Text(pDX, 5002, endDay);
		DDV_MinMaxInt(pDX, *startDay, 1, DaysInMonth(*(int*)((long)dialog + 128L)));
		DDV_MinMaxInt(pDX, *endDay, 1, DaysInMonth(*(int*)((long)dialog + 124L)));
	}

	internal static unsafe AFX_MSGMAP* SetFerienDlgGetMessageMap(CSetFerienDlg* dialog)
	{
		return SetFerienDlgMessageMap();
	}

	/// <summary>
	/// Queries the control whose handle lies at offset 164, which is offset 32 within the member at
	/// offset 132. It stores the selection plus one at offset 128, the month used for the start
	/// day; -1 leaves it unchanged.
	/// </summary>
	internal static unsafe void SetFerienDlgInitStartSpin(CSetFerienDlg* dialog)
	{
		int selection = SendMessageW((HWND__*)*(int*)((long)dialog + 164L), 327u, 0u, 0);
		if (selection != -1)
		{
			*(int*)((long)dialog + 128L) = selection + 1;
		}
	}

	/// <summary>
	/// Same for the second control, whose handle lies at offset 248 inside the member at offset
	/// 216. It stores into offset 124, the month used for the end day.
	/// </summary>
	internal static unsafe void SetFerienDlgInitEndSpin(CSetFerienDlg* dialog)
	{
		int selection = SendMessageW((HWND__*)*(int*)((long)dialog + 248L), 327u, 0u, 0);
		if (selection != -1)
		{
			*(int*)((long)dialog + 124L) = selection + 1;
		}
	}

	/// <summary>
	/// Binds controls 2 and 1 to the members at offsets 124 and 208, the string at offset 292 to
	/// control 1000 and the unsigned number at offset 296 to edit 5001. It then limits that number
	/// to 0 through 2000 inclusive.
	/// </summary>
	internal static unsafe void SetKeynumberDlgDoDataExchange(CSetKeynumberDlg* dialog, CDataExchange* pDX)
	{
		DDX_Control(pDX, 2, (CWnd*)((long)dialog + 124L));
		DDX_Control(pDX, 1, (CWnd*)((long)dialog + 208L));
		DDX_Text(pDX, 1000, (ATL.NativeSlot*)((long)dialog + 292L));
		uint* keyNumber = (uint*)((long)dialog + 296L);
		DDX_Text(pDX, 5001, keyNumber);
		DDV_MinMaxUInt(pDX, *keyNumber, 0u, 2000u);
	}

	internal static unsafe AFX_MSGMAP* SetKeynumberDlgGetMessageMap(CSetKeynumberDlg* dialog)
	{
		return SetKeynumberDlgMessageMap();
	}

	/// <summary>
	/// Binds control 5012 to the member at offset 116 and controls 1000 and 1001 to the strings at
	/// offsets 200 and 204; nothing is range checked.
	/// </summary>
	internal static unsafe void SetTimeDlgDoDataExchange(CSetTimeDlg* dialog, CDataExchange* pDX)
	{
		DDX_Control(pDX, 5012, (CWnd*)((long)dialog + 116L));
		DDX_Text(pDX, 1000, (ATL.NativeSlot*)((long)dialog + 200L));
		DDX_Text(pDX, 1001, (ATL.NativeSlot*)((long)dialog + 204L));
	}

	internal static unsafe AFX_MSGMAP* SetTimeDlgGetMessageMap(CSetTimeDlg* dialog)
	{
		return SetTimeDlgMessageMap();
	}

	internal static unsafe CRuntimeClass* GetZenvitecClass()
	{
		return GetRuntimeClassHelper();
	}

	/// <summary>
	/// Copies the two ints at offsets 4 and 8 and returns the destination for chaining. The first
	/// four bytes of the destination are left as they were.
	/// </summary>
	internal static unsafe CRange* RangeCopy(CRange* range, CRange* source)
	{
		*(int*)((long)range + 4L) = *(int*)((long)source + 4L);
		*(int*)((long)range + 8L) = *(int*)((long)source + 8L);
		return range;
	}

	/// <summary>
	/// Stores the day as a 16-bit value at offset 290. Bits above 16 are dropped, so 65537 is
	/// stored as 1.
	/// </summary>
	internal static unsafe void TimeHelperSetDay(CTimeHelper* helper, int day)
	{
		*(short*)((long)helper + 290L) = (short)day;
	}

	/// <summary>
	/// Stores the month as a 16-bit value at offset 286, with the same truncation as the day
	/// setter.
	/// </summary>
	internal static unsafe void TimeHelperSetMonth(CTimeHelper* helper, int month)
	{
		*(short*)((long)helper + 286L) = (short)month;
	}

	/// <summary>
	/// Reads offset 290 as unsigned, so a stored -1 comes back as 65535.
	/// </summary>
	internal static unsafe int TimeHelperGetDay(CTimeHelper* helper)
	{
		return *(ushort*)((long)helper + 290L);
	}

	/// <summary>
	/// Reads offset 286 as unsigned, as the day getter does.
	/// </summary>
	internal static unsafe int TimeHelperGetMonth(CTimeHelper* helper)
	{
		return *(ushort*)((long)helper + 286L);
	}

	/// <summary>
	/// Bubble-sorts twenty ints starting at offset 4 into ascending order. entries points at the
	/// second element so that current[-1] is the first. Each pass makes 19 neighbour comparisons,
	/// and passes repeat until one makes no swap. Equal values are never swapped, and entries set
	/// to 400 by TimeHelperMarkDuplicates move behind every smaller value.
	/// </summary>
	internal static unsafe void TimeHelperSortHolidays(CTimeHelper* helper)
	{
		int* entries = (int*)((long)helper + 8L);
		int swapped;
		do
		{
			swapped = 0;
			int* current = entries;
			uint remaining = 19u;
			do
			{
				int previous = current[-1];
				int value = *current;
				if (previous > value)
				{
					current[-1] = value;
					*current = previous;
					swapped = 1;
				}
				current++;
				remaining--;
			}
			while (remaining > 0u);
		}
		while (swapped != 0);
	}

	/// <summary>
	/// Walks the same twenty ints from offset 4. For each of the first nineteen that is not 400, it
	/// overwrites every later entry equal to it with 400. Entries already at 400 are never used as
	/// a source, and the earliest occurrence always survives. Example: 12, 5, 12, 5 becomes 12, 5,
	/// 400, 400.
	/// </summary>
	internal static unsafe void TimeHelperMarkDuplicates(CTimeHelper* helper)
	{
		int index = 1;
		int* current = (int*)((long)helper + 4L);
		uint remaining = 19u;
		do
		{
			if (*current != 400 && index < 20)
			{
				int* other = current + 1;
				uint count = (uint)(20 - index);
				do
				{
					if (*other == *current)
					{
						*other = 400;
					}
					other++;
					count--;
				}
				while (count > 0u);
			}
			index++;
			current++;
			remaining--;
		}
		while (remaining > 0u);
	}

	/// <summary>
	/// Month length without leap years. 2 gives 29; 4, 6, 9 and 11 give 30; every other value,
	/// including 0, 13 and negatives, gives 31. The date dialogs use it as the upper bound of their
	/// day checks.
	/// </summary>
	internal static int DaysInMonth(int month)
	{
		int days = 31;
		switch (month)
		{
		case 2:
			days = 29;
			break;
		case 4:
		case 6:
		case 9:
		case 11:
			days = 30;
			break;
		}
		return days;
	}

	/// <summary>
	/// Forwards to ModuleAppShutdown, treating the app as its module-app base.
	/// </summary>
	internal static unsafe void ZenvitecAppExitInstance(CZenvitec5433App* app)
	{
		ModuleAppShutdown((CModuleApp*)app);
	}
}
