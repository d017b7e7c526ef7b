/*
 * Gives managed code access to native MFC-style objects through raw pointers. Each helper takes a
 * pointer to a native dialog, window, list, graph, label or similar object, reads or writes fields
 * at fixed byte offsets, and forwards to functions imported from one native library. Dialog
 * helpers come in groups: a data exchange routine binds control IDs to the dialog's fields, and
 * command handlers pull those fields with UpdateData before enabling controls or ending the dialog
 * with a result code. Factory helpers allocate with the native new and free the block when
 * construction throws, while the graph helpers treat a native block as a fixed-size ring of
 * points. Handles and pointers are stored and read as 4-byte ints throughout, so every offset here
 * must match the native 32-bit layout. BitmapWndBrush must be created by CreateBackgroundBrush
 * before CreateBitmapWnd registers its class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using AtlInterop;

internal partial class Module1 {
    /// <summary>
    /// Imports marked ThisCall receive the native object as their first argument, in the position
    /// of the C++ instance pointer, so callers must pass a live object of the matching type.
    /// StdCall and Cdecl imports are plain functions. Every import sets the last error, so
    /// Marshal.GetLastWin32Error reflects the most recent call.
    /// </summary>
    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CreateDialog(CDialog* dialog, char* templateName, CWnd* parentWnd);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int EnableWindow(HWND__* hWnd, int enable);

    /// <summary>
    /// The int passed here becomes the value the modal run of the dialog returns. The handlers
    /// below pass 0, 1, 2, 3, 5, 6, 7, 11 and 20, and callers branch on these codes.
    /// </summary>
    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void EndDialog(CDialog* dialog, int result);

    /// <summary>
    /// A nonzero second argument copies control contents into the bound fields and validates them.
    /// Zero copies fields into the controls. A zero return means the exchange failed, which
    /// AcceptRatedTravel uses to keep its dialog open.
    /// </summary>
    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int UpdateData(CWnd* window, int saveAndValidate);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InflateRect(tagRECT* rect, int dx, int dy);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CWnd* GetDlgItem(CWnd* window, int id);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe NativeHandle* AssignString(NativeHandle* target, NativeHandle* source);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* GetStringBuffer(NativeStringBuffer* text);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetWndTextChars(CWnd* window, char* text);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DDX_Radio(CDataExchange* pDX, int nIDC, int* value);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DDX_Control(CDataExchange* pDX, int nIDC, CWnd* control);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void FreeBlock(void* block);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* block);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CloseDialog(CDialog* dialog);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetStringLength(NativeStringBuffer* text);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int EnableChildWindow(CWnd* window, int enable);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DDX_Text(CDataExchange* pDX, int nIDC, double* value);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DDX_Check(CDataExchange* pDX, int nIDC, int* value);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DDX_Text(CDataExchange* pDX, int nIDC, int* value);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* AllocateBlock(uint size);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int DefaultWndProc(CWnd* window);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SendMessageW(HWND__* hWnd, uint message, uint wParam, int lParam);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RedrawWindow(HWND__* hWnd, tagRECT* updateRect, HRGN__* updateRegion, uint flags);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CancelDialog(CDialog* dialog);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InvokeBaseWindowHandler(CWnd* window);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(uint size);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int BitBlt(HDC__* hdc, int x, int y, int width, int height, HDC__* sourceDc, int sourceX, int sourceY, uint rop);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AttachGdiObject(CGdiObject* gdiObject, void* handle);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int DeleteGdiObject(CGdiObject* gdiObject);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CreateWnd(CWnd* window, char* className, char* windowName, uint style, tagRECT* rect, CWnd* parentWnd, uint id, CCreateContext* context);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HICON__* LoadCursorW(HINSTANCE__* instance, char* cursorName);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* AfxRegisterWndClass(uint classStyle, HICON__* cursor, HBRUSH__* background, HICON__* icon);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetSysColor(int index);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HBRUSH__* CreateSolidBrush(uint color);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe __POSITION* AddTailToList(CObList* list, CObject* element);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void RemoveAllFromList(CObList* list);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyObList(CObList* list);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void AfxClassInit(CRuntimeClass* runtimeClass);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CRuntimeClass* GetObjectRuntimeClass();

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowInvalidArgException();

    /// <summary>
    /// _wtof yields 0.0 when the text does not start with a number, so an unparsable list entry
    /// reads as zero in ReadDoubleValue and ReadRoundedValue instead of failing.
    /// </summary>
    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe double _wtof(char* text);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* section);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* section);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowMemoryException();

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* section);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HWND__* GetParent(HWND__* hWnd);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CWnd* WndFromHandle(HWND__* hWnd);

    /// <summary>
    /// The size argument counts characters including the terminator. GetExceptionMessage checks the
    /// source length against it before calling, so the copy is only attempted when the text fits.
    /// </summary>
    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int wcscpy_s(char* destination, uint size, char* source);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int PostMessageW(HWND__* hWnd, uint message, uint wParam, int lParam);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int Rectangle(HDC__* hdc, int left, int top, int right, int bottom);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int DrawEdge(HDC__* hdc, tagRECT* rect, uint edge, uint flags);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int DeleteObject(void* gdiObject);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HFONT__* CreateFontIndirectW(tagLOGFONTW* logFont);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CRuntimeClass* GetWndRuntimeClass();

    /// <summary>
    /// This overload exchanges a native string object rather than a number. The string-bound fields
    /// in the dialogs below, such as those in CInitResult and the test mode dialogs, use it.
    /// </summary>
    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DDX_Text(CDataExchange* pDX, int nIDC, NativeHandle* value);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AfxFreeLibrary(HINSTANCE__* library);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int BaseInitInstance(CWinApp* app);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int StretchBlt(HDC__* hdc, int x, int y, int width, int height, HDC__* sourceDc, int sourceX, int sourceY, int sourceWidth, int sourceHeight, uint rop);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HICON__* SetCursor(HICON__* cursor);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ModifyStyle(CWnd* window, uint remove, uint add, uint flags);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InvalidateRect(HWND__* hWnd, tagRECT* rect, int erase);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetVersion();

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetWndText(CWnd* window, NativeHandle* text);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void PreSubclassBase(CWnd* window);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetRectEmpty(tagRECT* rect);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int DeleteDC(HDC__* hdc);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint GetStyle(CWnd* window);

    [DllImport("Zenvitec3787.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CRuntimeClass* GetWinThreadRuntimeClass();

    /// <summary>
    /// Binds control 10072 to the control wrapper embedded at offset 116, and the radio group whose
    /// first button is 10133 to the int at 552. On load the int selects a button. On save it
    /// receives the zero-based index of the checked button.
    /// </summary>
    internal static unsafe void DataExchangeActuatorVersion(CActuatorVersionDlg* dialog, CDataExchange* pDX) {
        DDX_Control(pDX, 10072, (CWnd*)((nint)dialog + 116));
        DDX_Radio(pDX, 10133, (int*)((nint)dialog + 552));
    }

    internal static unsafe AFX_MSGMAP* MessageMapActuatorVersion(CActuatorVersionDlg* dialog) {
        return GetActuatorVersionMessageMapTable();
    }

    /// <summary>
    /// Ends the modal dialog with result 20, the code most Close handlers in this file pass.
    /// </summary>
    internal static unsafe void CloseActuatorVersion(CActuatorVersionDlg* dialog) {
        EndDialog((CDialog*)dialog, 20);
    }

    /// <summary>
    /// Passes the numeric template ID in the pointer slot meant for a template name, the usual way
    /// resource IDs are handed to name parameters. The ushort cast keeps only the low 16 bits, so
    /// ID 129 becomes pointer value 129, while 65541 would become 5.
    /// </summary>
    internal static unsafe int CreateDialog(CDialog* dialog, uint nIDTemplate, CWnd* pParentWnd) {
        return CreateDialog(dialog, (char*)(ushort)nIDTemplate, pParentWnd);
    }

    /// <summary>
    /// Reads the native window handle stored 32 bytes into the CWnd, as the other window helpers
    /// here do, and enables that window. EnableWindowOff below differs only in passing 0.
    /// </summary>
    internal static unsafe void EnableWindowOn(CWnd* window) {
        EnableWindow((HWND__*)*(int*)((nint)window + 32), 1);
    }

    internal static unsafe void EnableWindowOff(CWnd* window) {
        EnableWindow((HWND__*)*(int*)((nint)window + 32), 0);
    }

    internal static unsafe void DumpObject(CObject* obj, CDumpContext* dc) {
    }

    internal static unsafe void AssertObjectValid(CObject* obj) {
    }

    internal static unsafe void SerializeObject(CObject* obj, CArchive* ar) {
    }

    /// <summary>
    /// Shrinks the rectangle, because the amounts are negated before InflateRect: x is taken off
    /// the left and right, y off the top and bottom. With x = 2 and y = 3, (0, 0, 10, 10) becomes
    /// (2, 3, 8, 7).
    /// </summary>
    internal static unsafe void InflateRectBy(CRect* rect, int x, int y) {
        InflateRect((tagRECT*)rect, -x, -y);
    }

    internal static unsafe tagRECT* AsRectPointer(CRect* rect) {
        return (tagRECT*)rect;
    }

    internal static unsafe void DataExchangeWnd(CWnd* window, CDataExchange* pDX) {
    }

    /// <summary>
    /// The control wrappers bound here sit mostly 84 bytes apart (120, 204, 288 and so on), so a
    /// wrapper's offset shifts whenever a member before it changes size. The check fields at 1848,
    /// 1852 and 1856 are the ones the UpdateAddAdjust handlers test after UpdateData.
    /// </summary>
    internal static unsafe void DataExchangeAddAdjust(CAddAdjust* dialog, CDataExchange* pDX) {
        DDX_Control(pDX, 1020, (CWnd*)((nint)dialog + 120));
        DDX_Control(pDX, 1019, (CWnd*)((nint)dialog + 204));
        DDX_Control(pDX, 1018, (CWnd*)((nint)dialog + 288));
        DDX_Control(pDX, 1017, (CWnd*)((nint)dialog + 372));
        DDX_Control(pDX, 10191, (CWnd*)((nint)dialog + 456));
        DDX_Control(pDX, 1009, (CWnd*)((nint)dialog + 540));
        DDX_Control(pDX, 1011, (CWnd*)((nint)dialog + 624));
        DDX_Control(pDX, 10192, (CWnd*)((nint)dialog + 708));
        DDX_Control(pDX, 10197, (CWnd*)((nint)dialog + 792));
        DDX_Control(pDX, 10195, (CWnd*)((nint)dialog + 960));
        DDX_Control(pDX, 10190, (CWnd*)((nint)dialog + 1396));
        DDX_Control(pDX, 1007, (CWnd*)((nint)dialog + 1480));
        DDX_Control(pDX, 1006, (CWnd*)((nint)dialog + 1564));
        DDX_Control(pDX, 1005, (CWnd*)((nint)dialog + 1648));
        DDX_Control(pDX, 10193, (CWnd*)((nint)dialog + 1732));
        // ID 10193 is bound twice, as the wrapper at 1732 and as the int at 1816.
        // UpdateAddAdjustFirstControls therefore enables and disables the same edit whose value is
        // exchanged here.
        DDX_Text(pDX, 10193, (int*)((nint)dialog + 1816));
        DDX_Text(pDX, 1005, (int*)((nint)dialog + 1820));
        DDX_Text(pDX, 1006, (int*)((nint)dialog + 1824));
        DDX_Text(pDX, 1007, (int*)((nint)dialog + 1828));
        // IDs 1008 and 1010 get value bindings only, with no control wrapper, so nothing in this
        // file can enable or disable them directly.
        DDX_Text(pDX, 1008, (int*)((nint)dialog + 1832));
        DDX_Text(pDX, 1010, (int*)((nint)dialog + 1836));
        DDX_Check(pDX, 10191, (int*)((nint)dialog + 1848));
        DDX_Check(pDX, 10190, (int*)((nint)dialog + 1852));
        DDX_Check(pDX, 10192, (int*)((nint)dialog + 1856));
        // The doubles at 1864 and 1872 hold the parsed text of 1011 and 1009. When saving, an
        // entry that is not a number fails the exchange, and UpdateData then returns 0.
        DDX_Text(pDX, 1011, (double*)((nint)dialog + 1864));
        DDX_Text(pDX, 1009, (double*)((nint)dialog + 1872));
    }

    internal static unsafe AFX_MSGMAP* MessageMapAddAdjust(CAddAdjust* dialog) {
        return GetAddAdjustMessageMapTable();
    }

    /// <summary>
    /// Pulls control contents into fields first, so the check at 1852 (bound to 10190) reflects
    /// what the user just clicked. Only a value of exactly 1 enables the wrappers at 1732 (ID
    /// 10193) and 1648 (ID 1005). Any other value, including 0 or an indeterminate 2, disables
    /// both.
    /// </summary>
    internal static unsafe void UpdateAddAdjustFirstControls(CAddAdjust* dialog) {
        UpdateData((CWnd*)dialog, 1);
        if (*(int*)((nint)dialog + 1852) == 1) {
            EnableChildWindow((CWnd*)((nint)dialog + 1732), 1);
            EnableChildWindow((CWnd*)((nint)dialog + 1648), 1);
        } else {
            EnableChildWindow((CWnd*)((nint)dialog + 1732), 0);
            EnableChildWindow((CWnd*)((nint)dialog + 1648), 0);
        }
    }

    /// <summary>
    /// Same pattern for the check at 1848 (bound to 10191): exactly 1 enables the wrappers at 1564
    /// (ID 1006) and 1480 (ID 1007), and any other value disables them.
    /// </summary>
    internal static unsafe void UpdateAddAdjustSecondControls(CAddAdjust* dialog) {
        UpdateData((CWnd*)dialog, 1);
        if (*(int*)((nint)dialog + 1848) == 1) {
            EnableChildWindow((CWnd*)((nint)dialog + 1564), 1);
            EnableChildWindow((CWnd*)((nint)dialog + 1480), 1);
        } else {
            EnableChildWindow((CWnd*)((nint)dialog + 1564), 0);
            EnableChildWindow((CWnd*)((nint)dialog + 1480), 0);
        }
    }

    /// <summary>
    /// Unlike the two handlers above, this one treats any nonzero check value at 1856 (bound to
    /// 10192) as on. A value of 2 therefore enables the wrappers at 540 (ID 1009) and 624 (ID
    /// 1011).
    /// </summary>
    internal static unsafe void UpdateAddAdjustThirdControls(CAddAdjust* dialog) {
        UpdateData((CWnd*)dialog, 1);
        if (*(int*)((nint)dialog + 1856) != 0) {
            EnableChildWindow((CWnd*)((nint)dialog + 540), 1);
            EnableChildWindow((CWnd*)((nint)dialog + 624), 1);
        } else {
            EnableChildWindow((CWnd*)((nint)dialog + 540), 0);
            EnableChildWindow((CWnd*)((nint)dialog + 624), 0);
        }
    }

    internal static unsafe void CloseAddAdjust(CAddAdjust* dialog) {
        EndDialog((CDialog*)dialog, 20);
    }

    /// <summary>
    /// Same layout as the actuator version dialog: a wrapper at 116 and a radio index at 552, with
    /// control 10067 and a group starting at 10131.
    /// </summary>
    internal static unsafe void DataExchangeAttachment(CAttachmentDlg* dialog, CDataExchange* pDX) {
        DDX_Control(pDX, 10067, (CWnd*)((nint)dialog + 116));
        DDX_Radio(pDX, 10131, (int*)((nint)dialog + 552));
    }

    internal static unsafe AFX_MSGMAP* MessageMapAttachment(CAttachmentDlg* dialog) {
        return GetAttachmentMessageMapTable();
    }

    /// <summary>
    /// Result 0 lets the caller tell a cancel apart from the close path below, which returns 20.
    /// </summary>
    internal static unsafe void CancelAttachment(CAttachmentDlg* dialog) {
        EndDialog((CDialog*)dialog, 0);
    }

    internal static unsafe void CloseAttachment(CAttachmentDlg* dialog) {
        EndDialog((CDialog*)dialog, 20);
    }

    /// <summary>
    /// Each of the edits 10200, 10205 and 10209 has both a control wrapper and a double field, and
    /// so do 10212, 10214 and 10216, whose doubles sit at 1512 to 1528. ResetAutoTuning relies on
    /// the double at 1064 being bound to 10209: it zeroes that field and pushes it back with
    /// UpdateData(0).
    /// </summary>
    internal static unsafe void DataExchangeAutoTuning(CAutoTuning* dialog, CDataExchange* pDX) {
        DDX_Control(pDX, 10218, (CWnd*)((nint)dialog + 124));
        DDX_Control(pDX, 10211, (CWnd*)((nint)dialog + 208));
        DDX_Control(pDX, 10208, (CWnd*)((nint)dialog + 292));
        DDX_Control(pDX, 10207, (CWnd*)((nint)dialog + 376));
        DDX_Control(pDX, 10209, (CWnd*)((nint)dialog + 460));
        DDX_Control(pDX, 10216, (CWnd*)((nint)dialog + 544));
        DDX_Control(pDX, 10214, (CWnd*)((nint)dialog + 628));
        DDX_Control(pDX, 10212, (CWnd*)((nint)dialog + 712));
        DDX_Control(pDX, 10206, (CWnd*)((nint)dialog + 796));
        DDX_Control(pDX, 10205, (CWnd*)((nint)dialog + 880));
        DDX_Control(pDX, 10200, (CWnd*)((nint)dialog + 964));
        DDX_Text(pDX, 10200, (double*)((nint)dialog + 1048));
        DDX_Text(pDX, 10205, (double*)((nint)dialog + 1056));
        DDX_Text(pDX, 10209, (double*)((nint)dialog + 1064));
        DDX_Control(pDX, 10198, (CWnd*)((nint)dialog + 1072));
        DDX_Text(pDX, 10212, (double*)((nint)dialog + 1512));
        DDX_Text(pDX, 10214, (double*)((nint)dialog + 1520));
        DDX_Text(pDX, 10216, (double*)((nint)dialog + 1528));
    }

    internal static unsafe AFX_MSGMAP* MessageMapAutoTuning(CAutoTuning* dialog) {
        return GetAutoTuningMessageMapTable();
    }

    /// <summary>
    /// When the int at 1592 is nonzero, cancel does not close the dialog. It clears that int and
    /// sets the int at 1588 to 1, recording the request in the dialog's state. Only when 1592 is
    /// already zero does the dialog close through CancelDialog. ResetAutoTuning also clears 1592,
    /// so after a reset the next cancel closes the dialog.
    /// </summary>
    internal static unsafe void HandleAutoTuningCancel(CAutoTuning* dialog) {
        if (*(int*)((nint)dialog + 1592) != 0) {
            *(int*)((nint)dialog + 1592) = 0;
            *(int*)((nint)dialog + 1588) = 1;
        } else {
            CancelDialog((CDialog*)dialog);
        }
    }

    /// <summary>
    /// Applies a fixed enable pattern: the wrappers at 124, 376, 292, 712, 628 and 544 are
    /// disabled, and those at 460, 208 and 796 are enabled. The double at 1064 is zeroed before
    /// UpdateData(0), so the edit bound to it shows 0. The order matters, because the zero argument
    /// copies fields into controls.
    /// </summary>
    internal static unsafe void ResetAutoTuning(CAutoTuning* dialog) {
        *(int*)((nint)dialog + 1592) = 0;
        EnableChildWindow((CWnd*)((nint)dialog + 124), 0);
        EnableChildWindow((CWnd*)((nint)dialog + 376), 0);
        EnableChildWindow((CWnd*)((nint)dialog + 292), 0);
        EnableChildWindow((CWnd*)((nint)dialog + 712), 0);
        EnableChildWindow((CWnd*)((nint)dialog + 628), 0);
        EnableChildWindow((CWnd*)((nint)dialog + 544), 0);
        EnableChildWindow((CWnd*)((nint)dialog + 460), 1);
        EnableChildWindow((CWnd*)((nint)dialog + 208), 1);
        EnableChildWindow((CWnd*)((nint)dialog + 796), 1);
        *(double*)((nint)dialog + 1064) = 0d;
        UpdateData((CWnd*)dialog, 0);
    }

    /// <summary>
    /// The progress helpers send their messages straight to the native handle at offset 32 and
    /// return the raw reply without checking it.
    /// </summary>
    internal static unsafe int GetProgressPosition(CProgressCtrl* progress) {
        return SendMessageW((HWND__*)*(int*)((nint)progress + 32), 1029u, 0u, 0);
    }

    /// <summary>
    /// The module state keeps the application object pointer 4 bytes in. It is read as a 4-byte int
    /// and cast back to a pointer.
    /// </summary>
    internal static unsafe CWinApp* AfxGetApp() {
        return (CWinApp*)*(int*)((nint)AfxGetModuleState() + 4);
    }

    internal static unsafe int StepProgress(CProgressCtrl* progress, int nStep) {
        return SendMessageW((HWND__*)*(int*)((nint)progress + 32), 1028u, (uint)nStep, 0);
    }

    internal static unsafe int SetProgressPosition(CProgressCtrl* progress, int nPos) {
        return SendMessageW((HWND__*)*(int*)((nint)progress + 32), 1026u, (uint)nPos, 0);
    }

    internal static unsafe void SetProgressRange(CProgressCtrl* progress, short nLower, short nUpper) {
        // Packs both bounds into lParam, upper in the high word and lower in the low word. The
        // ushort casts keep a negative bound from filling the other half with sign bits. Example:
        // lower -5 and upper 100 give 100 << 16 | 65531 = 6619131.
        SendMessageW((HWND__*)*(int*)((nint)progress + 32), 1025u, 0u, (ushort)nUpper << 16 | (ushort)nLower);
    }

    /// <summary>
    /// A null region object maps to a null region handle. Otherwise the handle is read 4 bytes into
    /// the region object, the same offset the DC helpers below use for their handles.
    /// </summary>
    internal static unsafe int RedrawWindowRegion(CWnd* window, tagRECT* lpRectUpdate, CRgn* prgnUpdate, uint flags) {
        HRGN__* region;
        if (prgnUpdate == null) {
            region = null;
        } else {
            region = (HRGN__*)*(int*)((nint)prgnUpdate + 4);
        }
        return RedrawWindow((HWND__*)*(int*)((nint)window + 32), lpRectUpdate, region, flags);
    }

    /// <summary>
    /// Memory from AllocateMemory must be released through FreeMemory, the delete counterpart, and
    /// not through FreeBlock.
    /// </summary>
    internal static unsafe void* AllocateMemory(uint nSize) {
        return @new(nSize);
    }

    internal static unsafe void FreeMemory(void* p) {
        delete(p);
    }

    /// <summary>
    /// Creates the background brush that CreateBitmapWnd passes when it registers its window class,
    /// so this must run before any bitmap window is created.
    /// </summary>
    internal static unsafe void CreateBackgroundBrush() {
        BitmapWndBrush = CreateSolidBrush(GetSysColor(15));
    }

    internal static unsafe AFX_MSGMAP* MessageMapBitmapWnd(CBitmapWnd* window) {
        return GetBitmapWndMessageMapTable();
    }

    /// <summary>
    /// Builds a window class from fixed style bits, a predefined cursor loaded with a null
    /// instance, and the shared BitmapWndBrush. The class name returned by AfxRegisterWndClass is
    /// passed to CreateWnd in place of lpszClassName.
    /// </summary>
    internal static unsafe int CreateBitmapWnd(CBitmapWnd* window, char* lpszClassName, char* lpszWindowName, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, uint nID, CCreateContext* pContext) {
        char* className = AfxRegisterWndClass(8203u, LoadCursorW(null, (char*)32515), BitmapWndBrush, null);
        return CreateWnd((CWnd*)window, className, lpszWindowName, dwStyle, rect, pParentWnd, nID, pContext);
    }

    /// <summary>
    /// Height is bottom minus top, read at offsets 12 and 4. A rectangle whose top lies below its
    /// bottom gives a negative value: top 50 and bottom 20 yield -30.
    /// </summary>
    internal static unsafe int GetRectHeight(CRect* rect) {
        return *(int*)((nint)rect + 12) - *(int*)((nint)rect + 4);
    }

    internal static unsafe int GetCommunicationItemBottom(CCommunicationItem* item) {
        return *(int*)((nint)item + 12);
    }

    /// <summary>
    /// Allocates 148 bytes with the native new, which must match the native object's size, then
    /// runs the constructor in place. The flag is set only after the constructor returns, so the
    /// finally block frees the memory only when construction throws. A null allocation skips
    /// construction, returns null and frees nothing.
    /// </summary>
    internal static unsafe CObject* CreateCommunicationGroup() {
        CCommunicationGroup* group = (CCommunicationGroup*)@new(148u);
        bool constructed = false;
        try {
            CCommunicationGroup* result = group != null ? ConstructCommunicationGroup(group) : null;
            constructed = true;
            return (CObject*)result;
        } finally {
            if (!constructed) {
                FreeMemory(group);
            }
        }
    }

    internal static unsafe CRuntimeClass* GetCommunicationGroupBaseClass() {
        return GetObjectRuntimeClass();
    }

    internal static unsafe void InitCommunicationGroupClass() {
        AfxClassInit(GetCommunicationGroupClass());
    }

    internal static unsafe void FreeCommunicationItemList(CommunicationItemList* list) {
        DestroyObList((CObList*)list);
    }

    internal static unsafe void FreeCommunicationGroupList(CommunicationGroupList* list) {
        DestroyObList((CObList*)list);
    }

    /// <summary>
    /// Clears the target list first, so it ends as a copy of the group's list rather than an
    /// append. The walk starts at the head position stored 12 bytes into the group, reads each
    /// node's next link at offset 0 before using the node, and appends the element pointer found at
    /// offset 8. Only pointers are copied, so both lists refer to the same item objects. The result
    /// is always true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CopyGroupItems(CCommunicationGroup* group, CommunicationItemList* a_listItems) {
        RemoveAllFromList((CObList*)a_listItems);
        __POSITION* position = (__POSITION*)*(int*)((nint)group + 12);
        while (position != null) {
            CObList.CNode* node = (CObList.CNode*)position;
            position = (__POSITION*)*(int*)node;
            AddTailToList((CObList*)a_listItems, (CObject*)*(int*)((nint)node + 8));
        }
        return true;
    }

    /// <summary>
    /// Appends the item pointer itself, so the list refers to the caller's object, and returns the
    /// new node's position.
    /// </summary>
    internal static unsafe __POSITION* AddCommunicationItem(CommunicationItemList* list, CCommunicationItem* newElement) {
        return AddTailToList((CObList*)list, (CObject*)newElement);
    }

    internal static unsafe int ReleaseSyncObject(CSyncObject* syncObject, int count, int* previousCount) {
        return 1;
    }

    /// <summary>
    /// The native critical section sits 8 bytes into the wrapper. If the native call raises a
    /// structured exception with the code in the filter, the method returns 0 instead of 1. Any
    /// other exception code is not caught and propagates to the caller.
    /// </summary>
    internal static unsafe int TryInitCriticalSection(CCriticalSection* section) {
        try {
            InitializeCriticalSection((_RTL_CRITICAL_SECTION*)((nint)section + 8));
        } catch when (Marshal.GetExceptionCode() == -1073741801) {
            return 0;
        }
        return 1;
    }

    /// <summary>
    /// The same exception code from EnterCriticalSection becomes a framework memory exception
    /// rather than a return value, so callers see either 1 or an exception.
    /// </summary>
    internal static unsafe int LockCriticalSection(CCriticalSection* section) {
        try {
            EnterCriticalSection((_RTL_CRITICAL_SECTION*)((nint)section + 8));
        } catch when (Marshal.GetExceptionCode() == -1073741801) {
            AfxThrowMemoryException();
        }
        return 1;
    }

    internal static unsafe int LockCriticalSection(CCriticalSection* section, uint dwTimeout) {
        return LockCriticalSection(section);
    }

    /// <summary>
    /// Must be paired with a successful LockCriticalSection on the same thread, as the native
    /// critical section requires. The wrapper reports 1 in every case.
    /// </summary>
    internal static unsafe int UnlockCriticalSection(CCriticalSection* section) {
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((nint)section + 8));
        return 1;
    }

    /// <summary>
    /// Same allocate-then-construct pattern as CreateCommunicationGroup, using the 56-byte item
    /// size.
    /// </summary>
    internal static unsafe CObject* CreateCommunicationItem() {
        CCommunicationItem* item = (CCommunicationItem*)@new(56u);
        bool constructed = false;
        try {
            CCommunicationItem* result = item != null ? ConstructCommunicationItem(item) : null;
            constructed = true;
            return (CObject*)result;
        } finally {
            if (!constructed) {
                FreeMemory(item);
            }
        }
    }

    internal static unsafe CRuntimeClass* GetCommunicationItemBaseClass() {
        return GetObjectRuntimeClass();
    }

    internal static unsafe void InitCommunicationItemClass() {
        AfxClassInit(GetCommunicationItemClass());
    }

    /// <summary>
    /// Tests bit 0 of the status byte: 1 and 65 give true, 64 gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasStatusBit1(CCommunicationWrapper* wrapper, byte a_nStatus) {
        return (byte)(a_nStatus & 1) != 0;
    }

    /// <summary>
    /// Masks bit 6 and shifts it down before comparing. 64 &amp; 64 = 64, and shifting right by 6
    /// gives 1, so 64 and 65 give true while 1 gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasStatusBit64(CCommunicationWrapper* wrapper, byte a_nStatus) {
        return (byte)(a_nStatus & 64) >> 6 != 0;
    }

    /// <summary>
    /// The native side keeps the GCHandle value as a 4-byte int. It is rebuilt with FromIntPtr, and
    /// its target is cast to the COM interface type, which throws InvalidCastException if the
    /// handle holds another type.
    /// </summary>
    internal static unsafe IXRIRIO.SdcCOMInterface.ISdcCOMInterface GetSdcComInterface(ManagedObjectHandle* handle) {
        GCHandle target = GCHandle.FromIntPtr(new IntPtr(*(int*)handle));
        return (IXRIRIO.SdcCOMInterface.ISdcCOMInterface)target.Target;
    }

    internal static unsafe AFX_MSGMAP* MessageMapControlToolTip(CControlToolTip* toolTip) {
        return GetControlToolTipMessageMapTable();
    }

    /// <summary>
    /// Moves the position stored 4 bytes into the manager by i nodes. Positive i follows each
    /// node's next link at offset 0, negative i follows the previous link at offset 4, and 0 does
    /// nothing. The walk stops early at the list's end and leaves the position null. For i = -2 the
    /// counter goes 0, then -1, and stops at -2, so exactly two steps are taken.
    /// </summary>
    internal static unsafe void SkipListEntries(CDataManager* manager, int i) {
        __POSITION** position = (__POSITION**)((nint)manager + 4);
        int count = 0;
        if (i > 0) {
            while (*position != null && count++ < i) {
                *position = *(__POSITION**)*position;
            }
        }
        if (i < 0) {
            while (*position != null && count-- > i) {
                *position = *(__POSITION**)((nint)(*position) + 4);
            }
        }
    }

    /// <summary>
    /// Rounds half away from zero before truncating. 2.5 becomes 3.0 and then 3, -2.5 becomes -3.0
    /// and then -3, and 2.4 becomes 2.9 and truncates to 2. A null position raises the framework's
    /// invalid-argument exception before anything is read.
    /// </summary>
    internal static unsafe int ReadRoundedValue(CDataManager* manager) {
        double value;
        CObList.CNode* node = (CObList.CNode*)*(int*)((nint)manager + 4);
        if (node == null) {
            AfxThrowInvalidArgException();
        }
        *(int*)((nint)manager + 4) = *(int*)node;
        // The element pointer sits at offset 8 of the node, and its string object sits 4 bytes
        // into that element. The position was advanced before parsing, so an entry that parses to
        // 0 is still consumed.
        value = _wtof(GetStringBuffer((NativeStringBuffer*)(*(int*)((nint)node + 8) + 4)));
        if (value >= 0d) {
            value = value + 0.5;
        } else {
            value = value - 0.5;
        }
        return (int)value;
    }

    /// <summary>
    /// Same position handling as ReadRoundedValue, but returns the parsed double unrounded.
    /// Successive calls read successive entries, and reading past the end raises the
    /// invalid-argument exception.
    /// </summary>
    internal static unsafe double ReadDoubleValue(CDataManager* manager) {
        CObList.CNode* node = (CObList.CNode*)*(int*)((nint)manager + 4);
        if (node == null) {
            AfxThrowInvalidArgException();
        }
        *(int*)((nint)manager + 4) = *(int*)node;
        return _wtof(GetStringBuffer((NativeStringBuffer*)(*(int*)((nint)node + 8) + 4)));
    }

    /// <summary>
    /// Frees the GCHandle whose value is stored in the native slot, then zeroes the slot so it no
    /// longer holds the freed value. Calling this again on a zeroed slot makes FromIntPtr throw.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void ReleaseManagedHandleA(ManagedHandleA* handle) {
        GCHandle target = GCHandle.FromIntPtr(new IntPtr(*(int*)handle));
        target.Free();
        *(int*)handle = 0;
    }

    /// <summary>
    /// Rebuilds the handle as GetSdcComInterface does and casts its target to the data set type.
    /// The handle stays allocated until ReleaseManagedHandleA frees it.
    /// </summary>
    internal static unsafe IXRIRIO.TurboDataSet.CTurboDataSet GetDataSetFromHandle(ManagedHandleA* handle) {
        GCHandle target = GCHandle.FromIntPtr(new IntPtr(*(int*)handle));
        return (IXRIRIO.TurboDataSet.CTurboDataSet)target.Target;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void ReleaseManagedHandleB(ManagedHandleB* handle) {
        GCHandle target = GCHandle.FromIntPtr(new IntPtr(*(int*)handle));
        target.Free();
        *(int*)handle = 0;
    }

    /// <summary>
    /// Checks the index against the size stored 8 bytes into the array. When 0 &lt;= nIndex &lt;
    /// size, it returns the address of the 4-byte slot at data + nIndex * 4, where data is the
    /// pointer at offset 4. Writing through the result changes the array itself. With data at 1000,
    /// index 3 gives 1012. An index equal to the size raises the invalid-argument exception.
    /// </summary>
    internal static unsafe NativeHandle* GetStringArrayItem(CStringArray* array, int nIndex) {
        if (nIndex >= 0 && nIndex < *(int*)((nint)array + 8)) {
            return (NativeHandle*)(nIndex * 4 + *(int*)((nint)array + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>
    /// Reads the message string 8 bytes into the exception and copies it only if it fits with its
    /// terminator. A 10-character message needs nMaxError of at least 11. With exactly 10 the
    /// method returns 0 and leaves the buffer untouched.
    /// </summary>
    internal static unsafe int GetExceptionMessage(CdotNetException* exception, char* lpszError, uint nMaxError, uint* pnHelpContext) {
        NativeStringBuffer* message = (NativeStringBuffer*)((nint)exception + 8);
        if (GetStringLength(message) >= (int)nMaxError) {
            return 0;
        }
        wcscpy_s(lpszError, nMaxError, GetStringBuffer(message));
        return 1;
    }

    /// <summary>
    /// The four check fields at 1348 to 1360 are bound to the same IDs as four of the wrappers
    /// (10224, 10227, 10226, 10225). This lets UpdateFinalValueControls read one box and toggle the
    /// others. ID 10009 gets a double binding only.
    /// </summary>
    internal static unsafe void DataExchangeFinalValue(CFinalValue_Test* dialog, CDataExchange* pDX) {
        DDX_Control(pDX, 10224, (CWnd*)((nint)dialog + 136));
        DDX_Control(pDX, 10227, (CWnd*)((nint)dialog + 220));
        DDX_Control(pDX, 10225, (CWnd*)((nint)dialog + 304));
        DDX_Control(pDX, 10226, (CWnd*)((nint)dialog + 388));
        DDX_Control(pDX, 10218, (CWnd*)((nint)dialog + 472));
        DDX_Control(pDX, 10013, (CWnd*)((nint)dialog + 556));
        DDX_Control(pDX, 10220, (CWnd*)((nint)dialog + 640));
        DDX_Control(pDX, 10016, (CWnd*)((nint)dialog + 724));
        DDX_Control(pDX, 10010, (CWnd*)((nint)dialog + 808));
        DDX_Control(pDX, 10162, (CWnd*)((nint)dialog + 892));
        DDX_Text(pDX, 10009, (double*)((nint)dialog + 1328));
        DDX_Text(pDX, 10013, (double*)((nint)dialog + 1336));
        DDX_Text(pDX, 10016, (int*)((nint)dialog + 1344));
        DDX_Check(pDX, 10224, (int*)((nint)dialog + 1348));
        DDX_Check(pDX, 10227, (int*)((nint)dialog + 1352));
        DDX_Check(pDX, 10226, (int*)((nint)dialog + 1356));
        DDX_Check(pDX, 10225, (int*)((nint)dialog + 1360));
    }

    internal static unsafe AFX_MSGMAP* MessageMapFinalValue(CFinalValue_Test* dialog) {
        return GetFinalValueMessageMapTable();
    }

    internal static unsafe void HandleFinalValueNotifyA(CFinalValue_Test* dialog) {
    }

    internal static unsafe void HandleFinalValueNotifyB(CFinalValue_Test* dialog) {
    }

    internal static unsafe void HandleFinalValueNotifyC(CFinalValue_Test* dialog) {
    }

    /// <summary>
    /// After pulling control contents into fields, any nonzero value in the check at 1348 (control
    /// 10224) enables the five wrappers at 304, 388, 220, 556 and 808, and zero disables them. The
    /// wrapper at 136, which belongs to 10224 itself, is left as it is.
    /// </summary>
    internal static unsafe void UpdateFinalValueControls(CFinalValue_Test* dialog) {
        UpdateData((CWnd*)dialog, 1);
        if (*(int*)((nint)dialog + 1348) != 0) {
            EnableChildWindow((CWnd*)((nint)dialog + 304), 1);
            EnableChildWindow((CWnd*)((nint)dialog + 388), 1);
            EnableChildWindow((CWnd*)((nint)dialog + 220), 1);
            EnableChildWindow((CWnd*)((nint)dialog + 556), 1);
            EnableChildWindow((CWnd*)((nint)dialog + 808), 1);
        } else {
            EnableChildWindow((CWnd*)((nint)dialog + 304), 0);
            EnableChildWindow((CWnd*)((nint)dialog + 388), 0);
            EnableChildWindow((CWnd*)((nint)dialog + 220), 0);
            EnableChildWindow((CWnd*)((nint)dialog + 556), 0);
            EnableChildWindow((CWnd*)((nint)dialog + 808), 0);
        }
    }

    /// <summary>
    /// Creates the 144-byte native graph, freeing it again if its constructor throws, as the other
    /// factories do.
    /// </summary>
    internal static unsafe CObject* CreateGraph() {
        CGraph* graph = (CGraph*)@new(144u);
        bool constructed = false;
        try {
            CGraph* result = graph != null ? ConstructGraph(graph) : null;
            constructed = true;
            return (CObject*)result;
        } finally {
            if (!constructed) {
                FreeMemory(graph);
            }
        }
    }

    internal static unsafe CRuntimeClass* GetGraphBaseClass() {
        return GetObjectRuntimeClass();
    }

    internal static unsafe void InitGraphClass() {
        AfxClassInit(GetGraphClass());
    }

    /// <summary>
    /// Drops any existing point buffer first, so resizing never keeps old points. A size of zero or
    /// less leaves the graph with no buffer, capacity 0 and the last-index marker at -1.
    /// </summary>
    internal static unsafe void InitGraphTable(CGraph* graph, int nTableSize) {
        FreeGraphPoints(graph);
        if (nTableSize > 0) {
            AllocateGraphPoints(graph, nTableSize);
        }
    }

    /// <summary>
    /// Validates each axis separately: an axis is stored only when its maximum is strictly greater
    /// than its minimum, and the other axis is still applied. Example: x from 0 to 10 with y from 5
    /// to 5 stores the x range, keeps the old y range and returns 0.
    /// </summary>
    internal static unsafe int SetGraphRange(CGraph* graph, double xMin, double xMax, double yMin, double yMax) {
        int result = 1;
        if (xMax > xMin) {
            *(double*)((nint)graph + 16) = xMin;
            *(double*)((nint)graph + 24) = xMax;
        } else {
            result = 0;
        }
        if (yMax > yMin) {
            *(double*)((nint)graph + 32) = yMin;
            *(double*)((nint)graph + 40) = yMax;
        } else {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// The two format strings live at offsets 64 and 68 and are assigned through the native string
    /// assignment rather than by pointer.
    /// </summary>
    internal static unsafe void SetGraphFormats(CGraph* graph, NativeHandle* xFormat, NativeHandle* yFormat) {
        AssignString((NativeHandle*)((nint)graph + 64), xFormat);
        AssignString((NativeHandle*)((nint)graph + 68), yFormat);
    }

    /// <summary>
    /// Treats the point buffer as a ring, using the slot after the last written one and wrapping to
    /// 0 once the last slot (capacity - 1) was used. With capacity 3 the indices run 0, 1, 2, 0, 1.
    /// An empty graph (last = -1) writes its first point to 0. The new index is saved as the last
    /// written index before SetGraphPoint stores the point.
    /// </summary>
    internal static unsafe int AddGraphPoint(CGraph* graph, tagDPOINT dPoint, int bActive) {
        int index;
        int last = *(int*)((nint)graph + 108);
        if (last >= *(int*)((nint)graph + 8) - 1) {
            index = 0;
        } else {
            index = last + 1;
        }
        *(int*)((nint)graph + 108) = index;
        return SetGraphPoint(graph, index, dPoint, bActive);
    }

    /// <summary>
    /// Each point takes 24 bytes. 178956970 is the largest count whose size, 178956970 * 24 =
    /// 4294967280, still fits in a uint. Larger counts, and negative ones, which become huge when
    /// cast to uint, request uint.MaxValue bytes instead of a wrapped small size. The count becomes
    /// the capacity, and the marker -1 leaves the ring empty.
    /// </summary>
    internal static unsafe int AllocateGraphPoints(CGraph* graph, int n) {
        uint size;
        if ((uint)n <= 178956970u) {
            size = (uint)(n * 24);
        } else {
            size = uint.MaxValue;
        }
        *(int*)((nint)graph + 104) = (int)AllocateBlock(size);
        *(int*)((nint)graph + 8) = n;
        *(int*)((nint)graph + 108) = -1;
        return 1;
    }

    /// <summary>
    /// Resets the buffer pointer, capacity and last-index marker together so the graph reads as
    /// empty. The marker value -1 is what makes the next AddGraphPoint start at index 0.
    /// </summary>
    internal static unsafe int FreeGraphPoints(CGraph* graph) {
        FreeBlock((void*)*(int*)((nint)graph + 104));
        *(int*)((nint)graph + 104) = 0;
        *(int*)((nint)graph + 8) = 0;
        *(int*)((nint)graph + 108) = -1;
        return 1;
    }

    /// <summary>
    /// Reports the last written index plus one: 0 when empty and 3 after writing indices 0, 1 and
    /// 2. After a wrap it follows the index, so writing index 0 again gives 1.
    /// </summary>
    internal static unsafe int GetGraphCount(CGraph* graph) {
        return *(int*)((nint)graph + 108) + 1;
    }

    /// <summary>
    /// Computes the index AddGraphPoint would use next, with the same wrap rule, but stores
    /// nothing.
    /// </summary>
    internal static unsafe int GetNextGraphIndex(CGraph* graph) {
        int last = *(int*)((nint)graph + 108);
        int next;
        if (last >= *(int*)((nint)graph + 8) - 1) {
            next = 0;
        } else {
            next = last + 1;
        }
        return next;
    }

    /// <summary>
    /// The style bits at offset 208 are the same bits HandleGraphViewClick tests for bit 64.
    /// </summary>
    internal static unsafe uint GetGraphViewStyle(CGraphView* view) {
        return (uint)*(int*)((nint)view + 208);
    }

    /// <summary>
    /// Creates the 224-byte native graph view with the same free-on-constructor-failure pattern as
    /// the other factories.
    /// </summary>
    internal static unsafe CObject* CreateGraphView() {
        CGraphView* view = (CGraphView*)@new(224u);
        bool constructed = false;
        try {
            CGraphView* result = view != null ? ConstructGraphView(view) : null;
            constructed = true;
            return (CObject*)result;
        } finally {
            if (!constructed) {
                FreeMemory(view);
            }
        }
    }

    /// <summary>
    /// Names the framework window runtime class as the base, rather than the object runtime class
    /// the other factories report.
    /// </summary>
    internal static unsafe CRuntimeClass* GetGraphViewBaseClass() {
        return GetWndRuntimeClass();
    }

    internal static unsafe void InitGraphViewClass() {
        AfxClassInit(GetGraphViewClass());
    }

    internal static unsafe void FreeListHolderA(ListHolderA* list) {
        DestroyObList((CObList*)list);
    }

    internal static unsafe void FreeGraphList(GraphListHolder* list) {
        DestroyObList((CObList*)list);
    }

    internal static unsafe AFX_MSGMAP* MessageMapGraphView(CGraphView* view) {
        return GetGraphViewMessageMapTable();
    }

    /// <summary>
    /// Registers its class like CreateBitmapWnd does, but with GraphViewBrush as the background
    /// brush.
    /// </summary>
    internal static unsafe int CreateGraphViewWnd(CGraphView* view, char* lpszClassName, char* lpszWindowName, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, uint nID, CCreateContext* pContext) {
        char* className = AfxRegisterWndClass(8203u, LoadCursorW(null, (char*)32515), GraphViewBrush, null);
        return CreateWnd((CWnd*)view, className, lpszWindowName, dwStyle, rect, pParentWnd, nID, pContext);
    }

    /// <summary>
    /// Appends the graph pointer to the object list 148 bytes into the view and returns the int at
    /// offset 160. The view keeps the pointer, not a copy of the graph.
    /// </summary>
    internal static unsafe int AddGraphToView(CGraphView* view, CGraph* a_pGraph) {
        AddTailToList((CObList*)((nint)view + 148), (CObject*)a_pGraph);
        return *(int*)((nint)view + 160);
    }

    /// <summary>
    /// Clamps x to the left and right edges at offsets 176 and 184, and y to the top and bottom at
    /// 180 and 188, changing the caller's point in place. It returns true only when no edge was
    /// crossed. With edges 10 to 100 across, x = 5 becomes 10 and the result is false, while x = 50
    /// stays put and, with y inside, the result is true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ClampPointToPlotArea(CGraphView* view, CPoint* a_point) {
        bool inside = true;
        int left = *(int*)((nint)view + 176);
        if (*(int*)a_point < left) {
            *(int*)a_point = left;
            inside = false;
        }
        int right = *(int*)((nint)view + 184);
        if (*(int*)a_point > right) {
            *(int*)a_point = right;
            inside = false;
        }
        int top = *(int*)((nint)view + 180);
        if (*(int*)((nint)a_point + 4) < top) {
            *(int*)((nint)a_point + 4) = top;
            inside = false;
        }
        int bottom = *(int*)((nint)view + 188);
        if (*(int*)((nint)a_point + 4) > bottom) {
            *(int*)((nint)a_point + 4) = bottom;
            inside = false;
        }
        return inside;
    }

    /// <summary>
    /// When bit 64 of the view's style at offset 208 is set, the click is forwarded to the parent
    /// window. The parent is found from the raw handle through GetParent and WndFromHandle. The
    /// posted message's ID is read from offset 136, and its wParam is the view's own address, so
    /// the receiver can tell which view was clicked. Default handling runs in both cases.
    /// </summary>
    internal static unsafe void HandleGraphViewClick(CGraphView* view, uint nFlags, CPoint point) {
        if ((*(int*)((nint)view + 208) & 64) != 0) {
            CWnd* parent = WndFromHandle(GetParent((HWND__*)*(int*)((nint)view + 32)));
            PostMessageW((HWND__*)*(int*)((nint)parent + 32), (uint)*(int*)((nint)view + 136), (uint)view, 0);
        }
        DefaultWndProc((CWnd*)view);
    }

    /// <summary>
    /// Advances the caller's position to the next node and returns the address of the element slot
    /// at offset 8 of the current node, not the graph itself, so callers dereference it once more.
    /// A null position raises the invalid-argument exception.
    /// </summary>
    internal static unsafe CGraph** GetNextGraph(GraphListHolder* list, __POSITION** rPosition) {
        CObList.CNode* node = (CObList.CNode*)*rPosition;
        if (node == null) {
            AfxThrowInvalidArgException();
        }
        *rPosition = *(__POSITION**)node;
        return (CGraph**)((nint)node + 8);
    }

    /// <summary>
    /// Uses the DC handle stored 4 bytes into the DC wrapper, and the rectangle's left, top, right
    /// and bottom read at offsets 0, 4, 8 and 12.
    /// </summary>
    internal static unsafe int DrawRectangleOnDc(CDC* dc, tagRECT* lpRect) {
        return Rectangle((HDC__*)*(int*)((nint)dc + 4), *(int*)lpRect, *(int*)((nint)lpRect + 4), *(int*)((nint)lpRect + 8), *(int*)((nint)lpRect + 12));
    }

    /// <summary>
    /// Grows the rectangle outward by a separate amount per side: (10, 10, 20, 20) with 1, 2, 3, 4
    /// becomes (9, 8, 23, 24). Negative amounts shrink it.
    /// </summary>
    internal static unsafe void AdjustRect(CRect* rect, int left, int top, int right, int bottom) {
        *(int*)rect = *(int*)rect - left;
        *(int*)((nint)rect + 4) = *(int*)((nint)rect + 4) - top;
        *(int*)((nint)rect + 8) = *(int*)((nint)rect + 8) + right;
        *(int*)((nint)rect + 12) = *(int*)((nint)rect + 12) + bottom;
    }

    /// <summary>
    /// Swaps left with right and top with bottom when they are reversed, so (50, 40, 10, 0) becomes
    /// (10, 0, 50, 40). An already ordered rectangle is left as it is.
    /// </summary>
    internal static unsafe void NormalizeRect(CRect* rect) {
        int left = *(int*)rect;
        int right = *(int*)((nint)rect + 8);
        if (left > right) {
            *(int*)rect = right;
            *(int*)((nint)rect + 8) = left;
        }
        int top = *(int*)((nint)rect + 4);
        int bottom = *(int*)((nint)rect + 12);
        if (top > bottom) {
            *(int*)((nint)rect + 4) = bottom;
            *(int*)((nint)rect + 12) = top;
        }
    }

    /// <summary>
    /// Returns the same pointer it was given, so calls can be chained.
    /// </summary>
    internal static unsafe CRect* SetRect(CRect* rect, int left, int top, int right, int bottom) {
        *(int*)rect = left;
        *(int*)((nint)rect + 4) = top;
        *(int*)((nint)rect + 8) = right;
        *(int*)((nint)rect + 12) = bottom;
        return rect;
    }

    internal static unsafe int DrawEdgeOnDc(CDC* dc, tagRECT* lpRect, uint nEdge, uint nFlags) {
        return DrawEdge((HDC__*)*(int*)((nint)dc + 4), lpRect, nEdge, nFlags);
    }

    internal static unsafe void DataExchangeHelp(CHelp* dialog, CDataExchange* pDX) {
    }

    internal static unsafe AFX_MSGMAP* MessageMapHelp(CHelp* dialog) {
        return GetHelpMessageMapTable();
    }

    internal static unsafe void DataExchangeHelpTable(CHelpTabelle* dialog, CDataExchange* pDX) {
    }

    internal static unsafe AFX_MSGMAP* MessageMapHelpTable(CHelpTabelle* dialog) {
        return GetHelpTableMessageMapTable();
    }

    /// <summary>
    /// Closes through CloseDialog rather than EndDialog, unlike the other Close handlers here, so
    /// no explicit result code is passed.
    /// </summary>
    internal static unsafe void CloseHinweis(CHinweis* dialog) {
        CloseDialog((CDialog*)dialog);
    }

    internal static unsafe void DataExchangeHinweis(CHinweis* dialog, CDataExchange* pDX) {
    }

    internal static unsafe AFX_MSGMAP* MessageMapHinweis(CHinweis* dialog) {
        return GetHinweisMessageMapTable();
    }

    /// <summary>
    /// Ok and Cancel return 1 and 0 as the dialog result.
    /// </summary>
    internal static unsafe void OkHinweis(CHinweis* dialog) {
        EndDialog((CDialog*)dialog, 1);
    }

    internal static unsafe void CancelHinweis(CHinweis* dialog) {
        EndDialog((CDialog*)dialog, 0);
    }

    /// <summary>
    /// IDs 2 and 8 are bound as control wrappers only, while 10107 and 10109 are bound to string
    /// objects at 372 and 812 with no wrapper.
    /// </summary>
    internal static unsafe void DataExchangeInitResult(CInitResult* dialog, CDataExchange* pDX) {
        DDX_Control(pDX, 2, (CWnd*)((nint)dialog + 120));
        DDX_Control(pDX, 8, (CWnd*)((nint)dialog + 204));
        DDX_Control(pDX, 10110, (CWnd*)((nint)dialog + 288));
        DDX_Text(pDX, 10107, (NativeHandle*)((nint)dialog + 372));
        DDX_Control(pDX, 10106, (CWnd*)((nint)dialog + 376));
        DDX_Text(pDX, 10109, (NativeHandle*)((nint)dialog + 812));
    }

    internal static unsafe AFX_MSGMAP* MessageMapInitResult(CInitResult* dialog) {
        return GetInitResultMessageMapTable();
    }

    internal static unsafe void CloseInitResult(CInitResult* dialog) {
        EndDialog((CDialog*)dialog, 7);
    }

    /// <summary>
    /// Closes the dialog only when both bytes at 1053 and 1054 are zero, choosing result 11 when
    /// the byte at 1055 is set and 20 otherwise. The byte at 1052 is set to 1 on every call,
    /// whether or not the dialog was ended.
    /// </summary>
    internal static unsafe void UpdateInitResultState(CInitResult* dialog) {
        if (*(byte*)((nint)dialog + 1053) == 0 && *(byte*)((nint)dialog + 1054) == 0) {
            if (*(byte*)((nint)dialog + 1055) != 0) {
                EndDialog((CDialog*)dialog, 11);
            } else {
                EndDialog((CDialog*)dialog, 20);
            }
        }
        *(sbyte*)((nint)dialog + 1052) = 1;
    }

    internal static unsafe void RetryInitResult(CInitResult* dialog) {
        EndDialog((CDialog*)dialog, 11);
    }

    internal static unsafe int InitModuleApp(CModuleApp* app) {
        return BaseInitInstance((CWinApp*)app);
    }

    /// <summary>
    /// The library handle at offset 164 is freed once and the slot zeroed, so further calls, or a
    /// library that was never loaded, do nothing.
    /// </summary>
    internal static unsafe void FreeModuleLibrary(CModuleApp* app) {
        int library = *(int*)((nint)app + 164);
        if (library != 0) {
            AfxFreeLibrary((HINSTANCE__*)library);
            *(int*)((nint)app + 164) = 0;
        }
    }

    /// <summary>
    /// Deletes the memory DC at offset 8, then clears it, empties the rectangle at 12 and zeroes
    /// the int at 36. BlitRotatedText then returns 0 until a new DC is stored.
    /// </summary>
    internal static unsafe void ResetTextRotator(CTextRotator* rotator) {
        DeleteDC((HDC__*)*(int*)((nint)rotator + 8));
        *(int*)((nint)rotator + 8) = 0;
        SetRectEmpty((tagRECT*)((nint)rotator + 12));
        *(int*)((nint)rotator + 36) = 0;
    }

    /// <summary>
    /// Copies from the memory DC at offset 8 to the target DC at offset 4, sized by the rectangle
    /// at 12. A rectangle (0, 0, 40, 120) copies a 40 by 120 area to X, Y from the source origin.
    /// Without a memory DC nothing is drawn and 0 is returned.
    /// </summary>
    internal static unsafe int BlitRotatedText(CTextRotator* rotator, int X, int Y) {
        int memoryDc = *(int*)((nint)rotator + 8);
        if (memoryDc == 0) {
            return 0;
        }
        CRect* rect = (CRect*)((nint)rotator + 12);
        int height = *(int*)((nint)rect + 12) - *(int*)((nint)rect + 4);
        int width = *(int*)((nint)rect + 8) - *(int*)rect;
        return BitBlt((HDC__*)*(int*)((nint)rotator + 4), X, Y, width, height, (HDC__*)memoryDc, 0, 0, 13369376u);
    }

    /// <summary>
    /// The int at offset 168 is 1 only while SetWndText runs and is back to 0 after it returns.
    /// SetLabelTextChars below follows the same rule.
    /// </summary>
    internal static unsafe void SetLabelText(CNewLabel* label, NativeHandle* rString) {
        *(int*)((nint)label + 168) = 1;
        SetWndText((CWnd*)label, rString);
        *(int*)((nint)label + 168) = 0;
    }

    /// <summary>
    /// Measures the string up to its terminator, then returns 1 at the first line feed. Carriage
    /// returns alone do not count, and an empty string returns 0.
    /// </summary>
    internal static unsafe int ContainsLineBreak(CNewLabel* label, char* lpszText) {
        int length = 0;
        while (lpszText[length] != '\0') {
            length++;
        }
        for (int index = 0; index < length; index++) {
            if (lpszText[index] == '\n') {
                return 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// The font object sits at offset 276, and the LOGFONTW it is built from sits at 184. That is
    /// why the setters below write lfHeight at 184, lfWeight at 200 and the face name at 212 before
    /// calling this. The old font is deleted before the new handle is attached, and the window is
    /// redrawn whatever the attach result.
    /// </summary>
    internal static unsafe int RecreateLabelFont(CNewLabel* label) {
        CGdiObject* font = (CGdiObject*)((nint)label + 276);
        DeleteGdiObject(font);
        int result = AttachGdiObject(font, (void*)CreateFontIndirectW((tagLOGFONTW*)((nint)label + 184)));
        RedrawWindow((HWND__*)*(int*)((nint)label + 32), null, null, 261u);
        return result;
    }

    internal static unsafe void SetLabelTextChars(CNewLabel* label, char* lpszString) {
        *(int*)((nint)label + 168) = 1;
        SetWndTextChars((CWnd*)label, lpszString);
        *(int*)((nint)label + 168) = 0;
    }

    /// <summary>
    /// Tests bit 31 of the GetVersion value, which after shifting down 16 is the 32768 bit of the
    /// high word. The result is 1 when that bit is clear and 0 when it is set.
    /// </summary>
    internal static int IsWindowsNtFamily() {
        int result;
        if ((ushort)(GetVersion() >> 16 & 32768u) != 32768) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Stores the color at offset 84 and clears the int at 112. It then replaces the brush at 104
    /// by deleting the old one and creating a solid brush from the stored color, and redraws the
    /// label.
    /// </summary>
    internal static unsafe CNewLabel* SetLabelBackColor(CNewLabel* label, uint clr) {
        *(int*)((nint)label + 112) = 0;
        *(int*)((nint)label + 84) = (int)clr;
        DeleteObject((void*)*(int*)((nint)label + 104));
        *(int*)((nint)label + 104) = (int)CreateSolidBrush((uint)*(int*)((nint)label + 84));
        RedrawWindow((HWND__*)*(int*)((nint)label + 32), null, null, 261u);
        return label;
    }

    /// <summary>
    /// Text color needs no GDI object: only the color at 92 and the int at 120 change before the
    /// redraw.
    /// </summary>
    internal static unsafe CNewLabel* SetLabelTextColor(CNewLabel* label, uint clr) {
        *(int*)((nint)label + 120) = 0;
        *(int*)((nint)label + 92) = (int)clr;
        RedrawWindow((HWND__*)*(int*)((nint)label + 32), null, null, 261u);
        return label;
    }

    /// <summary>
    /// Sets lfWeight, 16 bytes into the LOGFONTW at 184, to 400 or 700. Any nonzero bBold counts as
    /// bold.
    /// </summary>
    internal static unsafe CNewLabel* SetLabelBold(CNewLabel* label, int bBold) {
        int weight;
        if (bBold == 0) {
            weight = 400;
        } else {
            weight = 700;
        }
        *(int*)((nint)label + 200) = weight;
        RecreateLabelFont(label);
        return label;
    }

    /// <summary>
    /// Copies characters one by one, terminator included, into lfFaceName, 28 bytes into the
    /// LOGFONTW. The loop writes each character before testing it, so an empty name stores just the
    /// terminator.
    /// </summary>
    internal static unsafe CNewLabel* SetLabelFontName(CNewLabel* label, char* szFaceName) {
        char* source = szFaceName;
        char* target = (char*)((nint)label + 212);
        char current;
        do {
            current = *source;
            *target = current;
            source++;
            target++;
        } while (current != '\0');
        RecreateLabelFont(label);
        return label;
    }

    /// <summary>
    /// iSize goes into lfHeight unchanged, and the font is rebuilt from it.
    /// </summary>
    internal static unsafe CNewLabel* SetLabelFontSize(CNewLabel* label, int iSize) {
        *(int*)((nint)label + 184) = iSize;
        RecreateLabelFont(label);
        return label;
    }

    /// <summary>
    /// Picks one horizontal flag from the alignment bits at offset 292, testing 1, then 2, then 4,
    /// so the first one set wins. Flags 3 give 1, flags 6 give 2, and flags with none of the three
    /// give 0.
    /// </summary>
    internal static unsafe uint GetHorizontalAlignment(CNewLabel* label) {
        uint flags = (uint)*(int*)((nint)label + 292);
        if ((flags & 1u) == 1u) {
            return 1u;
        }
        if ((flags & 2u) == 2u) {
            return 2u;
        }
        int result;
        if ((flags & 4u) != 4u) {
            result = 0;
        } else {
            result = 4;
        }
        return (uint)result;
    }

    /// <summary>
    /// Same rule for bits 8, 16 and 32: flags 24 give 8, flags 48 give 16, and none of them gives
    /// 0.
    /// </summary>
    internal static unsafe uint GetVerticalAlignment(CNewLabel* label) {
        uint flags = (uint)*(int*)((nint)label + 292);
        if ((flags & 8u) == 8u) {
            return 8u;
        }
        if ((flags & 16u) == 16u) {
            return 16u;
        }
        int result;
        if ((flags & 32u) != 32u) {
            result = 0;
        } else {
            result = 32;
        }
        return (uint)result;
    }

    internal static unsafe AFX_MSGMAP* MessageMapLabel(CNewLabel* label) {
        return GetLabelMessageMapTable();
    }

    internal static unsafe int HandleLabelBase(CNewLabel* label) {
        return InvokeBaseWindowHandler((CWnd*)label);
    }

    /// <summary>
    /// After the base subclass hook, adds style bit 256 and then turns the control's style into
    /// alignment flags. Each test keeps the other axis and replaces this one. With style bits 1 and
    /// 512 and no earlier flags, the first test gives 0 | 2, then 512 gives 2 | 16 = 18. Bit 2 is
    /// tested after bit 1, so when both are set the 4 wins. Finally the text stored at offset 300
    /// is applied through SetLabelText.
    /// </summary>
    internal static unsafe void InitLabelControl(CNewLabel* label) {
        PreSubclassBase((CWnd*)label);
        ModifyStyle((CWnd*)label, 0u, 256u, 0u);
        if ((GetStyle((CWnd*)label) & 1u) == 1u) {
            *(int*)((nint)label + 292) = (int)GetVerticalAlignment(label) | 2;
        }
        if ((GetStyle((CWnd*)label) & 2u) == 2u) {
            *(int*)((nint)label + 292) = (int)GetVerticalAlignment(label) | 4;
        }
        if ((GetStyle((CWnd*)label) & 512u) == 512u) {
            *(int*)((nint)label + 292) = (int)GetHorizontalAlignment(label) | 16;
        }
        SetLabelText(label, (NativeHandle*)((nint)label + 300));
    }

    /// <summary>
    /// Sends message 11 with wParam 0 before the default handling and with 1 after it, then
    /// invalidates the whole window with erasing requested so the result is repainted.
    /// </summary>
    internal static unsafe void EnableLabel(CNewLabel* label, int bEnable) {
        SendMessageW((HWND__*)*(int*)((nint)label + 32), 11u, 0u, 0);
        DefaultWndProc((CWnd*)label);
        SendMessageW((HWND__*)*(int*)((nint)label + 32), 11u, 1u, 0);
        InvalidateRect((HWND__*)*(int*)((nint)label + 32), null, 1);
    }

    internal static unsafe int EraseLabelBackground(CNewLabel* label, CDC* pDC) {
        return DefaultWndProc((CWnd*)label);
    }

    /// <summary>
    /// The int at 140 records the first click: only that click sets it and calls UpdateLabelLink
    /// with 1 and 1. Default handling runs on every click.
    /// </summary>
    internal static unsafe void HandleLabelClick(CNewLabel* label, uint nFlags, CPoint point) {
        if (*(int*)((nint)label + 140) == 0) {
            *(int*)((nint)label + 140) = 1;
            UpdateLabelLink(label, 1, 1);
        }
        DefaultWndProc((CWnd*)label);
    }

    /// <summary>
    /// A cursor handle stored at offset 284 is set directly and 1 is returned, which tells the
    /// framework the cursor was handled. With none stored, the default handling decides.
    /// </summary>
    internal static unsafe int SetLabelCursor(CNewLabel* label, CWnd* pWnd, uint nHitTest, uint message) {
        int cursor = *(int*)((nint)label + 284);
        if (cursor != 0) {
            SetCursor((HICON__*)cursor);
            return 1;
        }
        return DefaultWndProc((CWnd*)label);
    }

    /// <summary>
    /// A null source DC becomes a null source handle, as used by operations that take no source.
    /// Otherwise the handle is read 4 bytes into the source wrapper.
    /// </summary>
    internal static unsafe int StretchBltOnDc(CDC* dc, int x, int y, int nWidth, int nHeight, CDC* pSrcDC, int xSrc, int ySrc, int nSrcWidth, int nSrcHeight, uint dwRop) {
        HDC__* sourceDc;
        if (pSrcDC == null) {
            sourceDc = null;
        } else {
            sourceDc = (HDC__*)*(int*)((nint)pSrcDC + 4);
        }
        return StretchBlt((HDC__*)*(int*)((nint)dc + 4), x, y, nWidth, nHeight, sourceDc, xSrc, ySrc, nSrcWidth, nSrcHeight, dwRop);
    }

    internal static unsafe AFX_MSGMAP* MessageMapRatedTravel(CRatedTravel* dialog) {
        return GetRatedTravelMessageMapTable();
    }

    internal static unsafe void CloseRatedTravel(CRatedTravel* dialog) {
        EndDialog((CDialog*)dialog, 20);
    }

    /// <summary>
    /// The dialog ends with result 7 only if UpdateData succeeds. When validation fails the dialog
    /// stays open.
    /// </summary>
    internal static unsafe void AcceptRatedTravel(CRatedTravel* dialog) {
        if (UpdateData((CWnd*)dialog, 1) != 0) {
            EndDialog((CDialog*)dialog, 7);
        }
    }

    /// <summary>
    /// The reply is narrowed to its low 16 bits and sign-extended, so a reply of 131071 yields -1.
    /// </summary>
    internal static unsafe int GetSpinPosition(CSpinButtonCtrl* spin, int nPos) {
        return (short)SendMessageW((HWND__*)*(int*)((nint)spin + 32), 1127u, 0u, (ushort)nPos);
    }

    /// <summary>
    /// Packs nLower into the high word and nUpper into the low word: lower 1 and upper 10 give
    /// 65536 | 10 = 65546. The ushort casts keep a negative value from spilling sign bits into the
    /// other half.
    /// </summary>
    internal static unsafe void SetSpinRange(CSpinButtonCtrl* spin, short nLower, short nUpper) {
        SendMessageW((HWND__*)*(int*)((nint)spin + 32), 1125u, 0u, (ushort)nLower << 16 | (ushort)nUpper);
    }

    /// <summary>
    /// Creates the 84-byte native event, freeing it again if its constructor throws.
    /// </summary>
    internal static unsafe CObject* CreateSdcEvent() {
        CSdcEvent* sdcEvent = (CSdcEvent*)@new(84u);
        bool constructed = false;
        try {
            CSdcEvent* result = sdcEvent != null ? ConstructSdcEvent(sdcEvent) : null;
            constructed = true;
            return (CObject*)result;
        } finally {
            if (!constructed) {
                FreeMemory(sdcEvent);
            }
        }
    }

    internal static unsafe CRuntimeClass* GetSdcEventBaseClass() {
        return GetObjectRuntimeClass();
    }

    internal static unsafe void InitSdcEventClass() {
        AfxClassInit(GetSdcEventClass());
    }

    /// <summary>
    /// Posts to the window handle stored 4 bytes into the event, using the message ID stored at 8,
    /// with the action as wParam and the result as lParam. An event with no window posts nothing.
    /// Posting returns without waiting for the receiver.
    /// </summary>
    internal static unsafe void PostSdcEvent(CSdcEvent* sdcEvent, uint a_nAction, uint a_nResult) {
        int window = *(int*)((nint)sdcEvent + 4);
        if (window != 0) {
            PostMessageW((HWND__*)window, (uint)*(int*)((nint)sdcEvent + 8), a_nAction, (int)a_nResult);
        }
    }

    /// <summary>
    /// Creates the 52-byte native monitoring function, freeing it again if its constructor throws.
    /// </summary>
    internal static unsafe CObject* CreateSdcMonitoringFunction() {
        CSdcMonitoringFunction* function = (CSdcMonitoringFunction*)@new(52u);
        bool constructed = false;
        try {
            CSdcMonitoringFunction* result = function != null ? ConstructSdcMonitoringFunction(function) : null;
            constructed = true;
            return (CObject*)result;
        } finally {
            if (!constructed) {
                FreeMemory(function);
            }
        }
    }

    internal static unsafe CRuntimeClass* GetSdcMonitoringFunctionBaseClass() {
        return GetObjectRuntimeClass();
    }

    internal static unsafe void InitSdcMonitoringFunctionClass() {
        AfxClassInit(GetSdcMonitoringFunctionClass());
    }

    /// <summary>
    /// Reads a single flag byte at offset 46 of the thread object, and IsThreadFlag47 below reads
    /// offset 47. Any nonzero byte counts as true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsThreadFlag46(CSdcThread* thread) {
        return *(byte*)((nint)thread + 46) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsThreadFlag47(CSdcThread* thread) {
        return *(byte*)((nint)thread + 47) != 0;
    }

    /// <summary>
    /// Names the framework thread runtime class as the base, rather than the object runtime class
    /// the other factories report.
    /// </summary>
    internal static unsafe CRuntimeClass* GetSdcThreadBaseClass() {
        return GetWinThreadRuntimeClass();
    }

    /// <summary>
    /// ID 2 is bound only as a control wrapper here. The four string objects from 972 to 984 take
    /// the texts of IDs 10159, 10160, 10158 and 10161.
    /// </summary>
    internal static unsafe void DataExchangeTestMode3787(CTestbetrieb3787* dialog, CDataExchange* pDX) {
        DDX_Control(pDX, 2, (CWnd*)((nint)dialog + 116));
        DDX_Control(pDX, 10168, (CWnd*)((nint)dialog + 200));
        DDX_Control(pDX, 1004, (CWnd*)((nint)dialog + 284));
        DDX_Control(pDX, 1005, (CWnd*)((nint)dialog + 368));
        DDX_Control(pDX, 10157, (CWnd*)((nint)dialog + 536));
        DDX_Text(pDX, 10159, (NativeHandle*)((nint)dialog + 972));
        DDX_Text(pDX, 10160, (NativeHandle*)((nint)dialog + 976));
        DDX_Text(pDX, 10158, (NativeHandle*)((nint)dialog + 980));
        DDX_Text(pDX, 10161, (NativeHandle*)((nint)dialog + 984));
    }

    internal static unsafe AFX_MSGMAP* MessageMapTestMode3787(CTestbetrieb3787* dialog) {
        return GetTestMode3787MessageMapTable();
    }

    /// <summary>
    /// Cancel and Finish return 2 and 5 as the dialog result.
    /// </summary>
    internal static unsafe void CancelTestMode3787(CTestbetrieb3787* dialog) {
        EndDialog((CDialog*)dialog, 2);
    }

    internal static unsafe void FinishTestMode3787(CTestbetrieb3787* dialog) {
        EndDialog((CDialog*)dialog, 5);
    }

    internal static unsafe void DataExchangeTestModePa(CTestbetrieb_PA* dialog, CDataExchange* pDX) {
        DDX_Control(pDX, 1023, (CWnd*)((nint)dialog + 156));
        DDX_Control(pDX, 1022, (CWnd*)((nint)dialog + 240));
        DDX_Control(pDX, 2, (CWnd*)((nint)dialog + 324));
        DDX_Control(pDX, 1004, (CWnd*)((nint)dialog + 408));
        DDX_Control(pDX, 1003, (CWnd*)((nint)dialog + 492));
        DDX_Text(pDX, 1009, (NativeHandle*)((nint)dialog + 928));
        DDX_Text(pDX, 1010, (NativeHandle*)((nint)dialog + 932));
        DDX_Text(pDX, 1014, (NativeHandle*)((nint)dialog + 936));
        DDX_Text(pDX, 1015, (NativeHandle*)((nint)dialog + 940));
        DDX_Text(pDX, 1012, (NativeHandle*)((nint)dialog + 944));
        DDX_Text(pDX, 1013, (NativeHandle*)((nint)dialog + 948));
    }

    internal static unsafe AFX_MSGMAP* MessageMapTestModePa(CTestbetrieb_PA* dialog) {
        return GetTestModePaMessageMapTable();
    }

    /// <summary>
    /// CancelDialog runs before EndDialog with 5, in that order.
    /// </summary>
    internal static unsafe void FinishTestModePa(CTestbetrieb_PA* dialog) {
        CancelDialog((CDialog*)dialog);
        EndDialog((CDialog*)dialog, 5);
    }

    internal static unsafe AFX_MSGMAP* MessageMapTransLength(CTransLengthDlg* dialog) {
        return GetTransLengthMessageMapTable();
    }

    /// <summary>
    /// Next and Close return 3 and 20 as the dialog result.
    /// </summary>
    internal static unsafe void NextTransLength(CTransLengthDlg* dialog) {
        EndDialog((CDialog*)dialog, 3);
    }

    internal static unsafe void CloseTransLength(CTransLengthDlg* dialog) {
        EndDialog((CDialog*)dialog, 20);
    }

    /// <summary>
    /// Two radio groups start at 10074 and 10137, each stored as a zero-based index, at 888 and
    /// 892. Both starting buttons also have control wrappers, at 116 and 284.
    /// </summary>
    internal static unsafe void DataExchangeTransmCode(CTransmCodeDlg* dialog, CDataExchange* pDX) {
        DDX_Control(pDX, 10074, (CWnd*)((nint)dialog + 116));
        DDX_Control(pDX, 10136, (CWnd*)((nint)dialog + 200));
        DDX_Control(pDX, 10137, (CWnd*)((nint)dialog + 284));
        DDX_Control(pDX, 10138, (CWnd*)((nint)dialog + 368));
        DDX_Control(pDX, 10091, (CWnd*)((nint)dialog + 452));
        DDX_Radio(pDX, 10074, (int*)((nint)dialog + 888));
        DDX_Radio(pDX, 10137, (int*)((nint)dialog + 892));
    }

    internal static unsafe AFX_MSGMAP* MessageMapTransmCode(CTransmCodeDlg* dialog) {
        return GetTransmCodeMessageMapTable();
    }

    internal static unsafe void NextTransmCode(CTransmCodeDlg* dialog) {
        EndDialog((CDialog*)dialog, 3);
    }

    internal static unsafe void CloseTransmCode(CTransmCodeDlg* dialog) {
        EndDialog((CDialog*)dialog, 20);
    }

    /// <summary>
    /// The wrappers start at 284 here rather than 116. Seven string objects from 1056 to 1080 and a
    /// radio index at 1196 complete the bindings.
    /// </summary>
    internal static unsafe void DataExchangeOverview(CUebersichtDlg* dialog, CDataExchange* pDX) {
        DDX_Control(pDX, 10146, (CWnd*)((nint)dialog + 284));
        DDX_Control(pDX, 2, (CWnd*)((nint)dialog + 368));
        DDX_Control(pDX, 1008, (CWnd*)((nint)dialog + 452));
        DDX_Control(pDX, 1007, (CWnd*)((nint)dialog + 536));
        DDX_Control(pDX, 10096, (CWnd*)((nint)dialog + 620));
        DDX_Text(pDX, 10144, (NativeHandle*)((nint)dialog + 1056));
        DDX_Text(pDX, 10145, (NativeHandle*)((nint)dialog + 1060));
        DDX_Text(pDX, 1001, (NativeHandle*)((nint)dialog + 1064));
        DDX_Text(pDX, 1007, (NativeHandle*)((nint)dialog + 1068));
        DDX_Text(pDX, 1008, (NativeHandle*)((nint)dialog + 1072));
        DDX_Text(pDX, 1009, (NativeHandle*)((nint)dialog + 1076));
        DDX_Text(pDX, 10146, (NativeHandle*)((nint)dialog + 1080));
        DDX_Radio(pDX, 1036, (int*)((nint)dialog + 1196));
    }

    internal static unsafe AFX_MSGMAP* MessageMapOverview(CUebersichtDlg* dialog) {
        return GetOverviewMessageMapTable();
    }

    /// <summary>
    /// Next returns 6, unlike the 3 used by the transmission dialogs.
    /// </summary>
    internal static unsafe void NextOverview(CUebersichtDlg* dialog) {
        EndDialog((CDialog*)dialog, 6);
    }

    internal static unsafe void CloseOverview(CUebersichtDlg* dialog) {
        EndDialog((CDialog*)dialog, 20);
    }

    /// <summary>
    /// The radio group starting at 1036 is stored at 888, the same first button the overview dialog
    /// binds to its index at 1196.
    /// </summary>
    internal static unsafe void DataExchangeValveType(CValveTypeDlg* dialog, CDataExchange* pDX) {
        DDX_Control(pDX, 10064, (CWnd*)((nint)dialog + 116));
        DDX_Radio(pDX, 1036, (int*)((nint)dialog + 888));
    }

    internal static unsafe AFX_MSGMAP* MessageMapValveType(CValveTypeDlg* dialog) {
        return GetValveTypeMessageMapTable();
    }

    internal static unsafe void CloseValveType(CValveTypeDlg* dialog) {
        EndDialog((CDialog*)dialog, 20);
    }

    internal static unsafe void HandleValveTypeSelection(CValveTypeDlg* dialog) {
    }

    internal static unsafe void DataExchangeZeroPoint(CZeroPointDlg* dialog, CDataExchange* pDX) {
        DDX_Control(pDX, 10235, (CWnd*)((nint)dialog + 116));
        DDX_Control(pDX, 10233, (CWnd*)((nint)dialog + 284));
        DDX_Control(pDX, 2, (CWnd*)((nint)dialog + 720));
        DDX_Check(pDX, 10236, (int*)((nint)dialog + 804));
    }

    internal static unsafe AFX_MSGMAP* MessageMapZeroPoint(CZeroPointDlg* dialog) {
        return GetZeroPointMessageMapTable();
    }

    internal static unsafe void CloseZeroPoint(CZeroPointDlg* dialog) {
        EndDialog((CDialog*)dialog, 20);
    }

    /// <summary>
    /// Accept returns 7 without calling UpdateData, unlike AcceptRatedTravel, so the check field at
    /// 804 keeps whatever ReadZeroPointCheck last stored.
    /// </summary>
    internal static unsafe void AcceptZeroPoint(CZeroPointDlg* dialog) {
        EndDialog((CDialog*)dialog, 7);
    }

    /// <summary>
    /// Reads the box's state directly from control 10236 and stores 1 only when the reply to
    /// message 240 is exactly 1, and 0 otherwise. The field at 804 is the one DataExchangeZeroPoint
    /// binds to the same control, so it stays current without a full UpdateData.
    /// </summary>
    internal static unsafe void ReadZeroPointCheck(CZeroPointDlg* dialog) {
        CWnd* checkBox = GetDlgItem((CWnd*)dialog, 10236);
        int isChecked = SendMessageW((HWND__*)*(int*)((nint)checkBox + 32), 240u, 0u, 0) == 1 ? 1 : 0;
        *(int*)((nint)dialog + 804) = isChecked;
    }
}
