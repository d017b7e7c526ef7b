/*
 * Static helpers that let native objects and managed components work together. Most methods read
 * or write fields of native objects at fixed byte offsets, walk linked lists node by node, or
 * forward a call through a GCHandle slot to a managed device, communication, data-set or table
 * object. Several object kinds share the slot pattern: one method allocates an empty handle, one
 * sets its target, one or two read the target back, and one frees it, so every use must fall
 * between allocation and free. Communication groups run a cycle: ard starts a request by type, arj
 * paces repeats with GetTickCount, and arh and ari finish it and clear the started flag. The last
 * group of methods keeps module start-up and shutdown bookkeeping: exit lists of 32 entries, a
 * reference-counted lock, and handlers that run exit callbacks once.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Fixed-address static used by biq as a one-shot gate: Interlocked.Exchange writes 1, and only
    /// the caller that saw 0 runs the exit work. bia puts it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int anq;
    /// <summary>
    /// bif resets this progress state to its default value.
    /// </summary>
    [FixedAddressValueType]
    internal static b.Progress.State ant;
    /// <summary>
    /// bib resets this flag to false.
    /// </summary>
    [FixedAddressValueType]
    internal static bool anv;
    /// <summary>
    /// bid resets this progress state to its default value.
    /// </summary>
    [FixedAddressValueType]
    internal static b.Progress.State any;
    /// <summary>
    /// While this is zero, biq skips all exit work. bhz sets it to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int aoa;
    /// <summary>
    /// bic resets this progress state to its default value.
    /// </summary>
    [FixedAddressValueType]
    internal static b.Progress.State aod;
    /// <summary>
    /// bie resets this progress state to its default value.
    /// </summary>
    [FixedAddressValueType]
    internal static b.Progress.State aog;
    /// <summary>
    /// Capacity of the per-domain exit list, counted in entries. _initatexit_app_domain sets it to
    /// 32 when it allocates 128 bytes, which is 4 bytes per function pointer in this 32-bit layout.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
    /// <summary>
    /// Start of the per-domain exit list, stored in the encoded form that _encode_pointer returns,
    /// not as a raw address.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    /// <summary>
    /// End of the used part of the per-domain exit list. Right after allocation it equals the
    /// start, so the list begins empty.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    /// <summary>
    /// Raw GCHandle value that bja turns back into a handle. bjf sets it to null before it hands a
    /// fresh lock object to bjb.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* aov;
    /// <summary>
    /// Reference count for the shared lock object. bjf raises it, and bjj lowers it and calls bjd
    /// when it reaches zero.
    /// </summary>
    [FixedAddressValueType]
    internal static int aow;

    /// <summary>
    /// The native entries marked ThisCall take the object pointer as their first argument, the way
    /// C++ member functions receive this; the StdCall and Cdecl entries are free functions. With
    /// SetLastError set, the marshaler keeps the last error code, which Marshal.GetLastWin32Error
    /// can read after the call.
    /// </summary>
    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int apx(CDialog* __this, char* lpszTemplateName, CWnd* pParentWnd);

    /// <summary>
    /// Called by apy with 1 and by apz with 0, each time with the window handle stored at offset 32
    /// of the window object.
    /// </summary>
    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int EnableWindow(HWND__* hWnd, int bEnable);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bjm(CDialog* __this);

    /// <summary>
    /// Used by aqd, which passes the window handle at offset 32 together with the caller's timer
    /// id.
    /// </summary>
    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int KillTimer(HWND__* hWnd, uint uIDEvent);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int bjn(CWnd* __this);

    /// <summary>
    /// Text overload of the message box. The overload at the later declaration takes a string
    /// resource id instead.
    /// </summary>
    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AfxMessageBox(char* lpszText, uint nType, uint nIDHelp);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern int MessageBeep(uint uType);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int bjp(CWnd* __this, int bShow);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bjq(CWnd* __this, int nIDCtl, char* lpszBuffer);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ag* bjr(ATL.ag* __this, sbyte* lpsz);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bjs(CWnd* __this, char* lpszString);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int bjt(CDialog* __this);

    /// <summary>
    /// Exchanges the checkbox state of control nIDC with the int that value points to. apk calls it
    /// once for each checkbox field.
    /// </summary>
    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DDX_Check(CDataExchange* pDX, int nIDC, int* value);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ag* bjr(ATL.ag* __this);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bju(CDialog* __this);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CDialog* bjv(CDialog* __this, uint nIDTemplate, CWnd* pParentWnd);

    /// <summary>
    /// Returns the character buffer of a string object. The helpers here pass that buffer to _wtof,
    /// to new string, to comparisons and to copies.
    /// </summary>
    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* bjw(ATL.bn* __this);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* bjx(uint nSize);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int WideCharToMultiByte(uint CodePage, uint dwFlags, char* lpWideCharStr, int cchWideChar, sbyte* lpMultiByteStr, int cbMultiByte, sbyte* lpDefaultChar, int* lpUsedDefaultChar);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bjy(ATL.ag* __this);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ag* bjr(ATL.ag* __this, ATL.ag* stringSrc);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* arg0);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bjz(void* _Block);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* p);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool bka(ATL.bn* __this);

    /// <summary>
    /// Compares a string object with a character buffer. The helpers here treat a zero result as
    /// equal: ark returns true on zero and arl returns true on non-zero.
    /// </summary>
    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int bkb(ATL.ag* __this, char* psz);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CObList* bkc(CObList* __this, int nElements);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe __POSITION* bkd(CObList* __this, CObject* newElement);

    /// <summary>
    /// ard stamps the start time with this, and arj measures elapsed time with it. The count is in
    /// milliseconds and wraps after 2^32 ms, about 49.7 days; arj's unsigned subtraction copes with
    /// the wrap.
    /// </summary>
    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern uint GetTickCount();

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bke(CObList* __this);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bkf(CObList* __this);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ag* bjr(ATL.ag* __this, char* lpsz);

    /// <summary>
    /// Reads an object of the given runtime class from an archive. The aqr overloads store the
    /// result into the caller's typed pointer.
    /// </summary>
    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CObject* bkg(CArchive* __this, CRuntimeClass* pClass);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void AfxClassInit(CRuntimeClass* pNewClass);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CRuntimeClass* bkh();

    /// <summary>
    /// Native allocator that arx wraps.
    /// </summary>
    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(uint nSize);

    /// <summary>
    /// The list and array accessors below call this when given a null node or a bad index. In MFC
    /// it throws, so the code after those checks does not run with a bad node.
    /// </summary>
    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowInvalidArgException();

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ag* bki(ATL.ag* __this, ATL.ag* stringSrc);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U2)]
    public static extern unsafe char bkj(ATL.bn* __this, int nIndex);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ag* bkk(ATL.ag* __this, ATL.ag* stringSrc, int repeatCount);

    /// <summary>
    /// _wtoi and _wtof parse a wide string as a number. aun, auo and aup use _wtof on parameter
    /// text.
    /// </summary>
    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _wtoi(char* _Str);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe double _wtof(char* _Str);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern int iswdigit(ushort _C);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* LocalFree(void* hMem);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ag* bki(ATL.ag* __this, char* psz);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int bkl(ATL.bn* __this);

    /// <summary>
    /// asf releases the critical section at offset 8 of a critical-section object through this
    /// call.
    /// </summary>
    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* lpCriticalSection);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* lpCriticalSection);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowMemoryException();

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bkm(CSyncObject* __this);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSyncObject* bkn(CSyncObject* __this, char* pstrName);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* lpCriticalSection);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* StrDupW(char* lpSrcStr);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void _CxxThrowException(void* pExceptionObject, _s__ThrowInfo* pThrowInfo);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ag* bjr(ATL.ag* __this, char* psz, int nLength);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bko(CStringArray* __this, int nIndex, int nCount);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CStringArray* bkp(CStringArray* __this);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int bkq(ATL.ag* __this, char* pszFormat, char* pstrParam);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int bkr(ATL.ag* __this, char* pszFormat, int _Format);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bks(ATL.bn* _Dest, char* _String, int _Count, char* _String2, int _Count2);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ag* bjr(ATL.ag* __this, ATL.IAtlStringMgr* pStringMgr);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.IAtlStringMgr* bkt(ATL.ag* __this);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int bku(char* lpszFileName, CFileStatus* rStatus);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bkv(CException* __this);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxDetectRethrow(void* p0);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int bkw(char* _Format);

    /// <summary>
    /// Overload that takes a string resource id instead of text.
    /// </summary>
    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern int AfxMessageBox(uint nIDPrompt, uint nType, uint nIDHelp);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetErrorInfo(uint dwReserved, IErrorInfo** pperrinfo);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ag* bki(ATL.ag* __this, sbyte* psz);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CException* bkx(CException* __this);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SysFreeString(char* bstrString);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int wcscpy_s(char* _Dest, uint _SizeInWords, char* _Source);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int bky(CDialog* __this);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern int AfxDeactivateActCtx(uint dwFlags, uint ulCookie);

    /// <summary>
    /// Declared without DllImport, unlike most entries here. InternalDllMain, RawDllMain,
    /// _getFiberPtrId and __security_init_cookie are declared the same way.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe AFX_MODULE_STATE* AfxGetStaticModuleState();

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe AFX_MAINTAIN_STATE2* bkz(AFX_MAINTAIN_STATE2* __this, AFX_MODULE_STATE* pNewState);

    /// <summary>
    /// azl calls this with a fixed destination size of 256 bytes.
    /// </summary>
    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int wcstombs_s(uint* _PtNumOfCharConverted, sbyte* _Dest, uint _SizeInBytes, char* _Source, uint _MaxCount);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AfxFreeLibrary(HINSTANCE__* hInstLib);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int bla(CWinApp* __this);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int DisableThreadLibraryCalls(HINSTANCE__* dll);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe HINSTANCE__* AfxLoadLibrary(char* lpszModuleName);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int blb(CWinApp* __this);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* _wcsdup(char* _Str);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void blc(CWinApp* __this);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CWinApp* bld(CWinApp* __this, char* lpszAppName);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern uint GetLastError();

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void free(void* _Memory);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(uint dwMilliseconds);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CWinThread* AfxGetThread();

    /// <summary>
    /// PostMessageW queues the message and returns at once. baj and azu use it.
    /// </summary>
    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int PostMessageW(HWND__* hWnd, uint Msg, uint wParam, int lParam);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CoInitializeEx(void* pvReserved, uint dwCoInit);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern void CoUninitialize();

    /// <summary>
    /// SendMessageW waits until the target window has handled the message. bak uses it through the
    /// SendMessage wrapper.
    /// </summary>
    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SendMessageW(HWND__* hWnd, uint Msg, uint wParam, int lParam);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ble(CStringList* __this);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CStringList* blf(CStringList* __this, int nBlockSize);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int MessageBoxW(HWND__* hWnd, char* lpText, char* lpCaption, uint uType);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe HWND__* GetDesktopWindow();

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CRuntimeClass* blg();

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bkd(CObList* __this, CObList* pNewList);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void blh(CStringList* __this, CStringList* pNewList);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe __POSITION* blh(CStringList* __this, ATL.ag* newElement);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bli(CStringList* __this);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int bkr(ATL.ag* __this, [MarshalAs(UnmanagedType.U2)] char ch, int nStart);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ag* blj(ATL.ag* __this, ATL.ag* str, int nFirst);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ag* blj(ATL.ag* __this, ATL.ag* str, int nFirst, int nCount);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe ATL.ag* bjr(ATL.ag* __this, sbyte* psz, ATL.IAtlStringMgr* pStringMgr);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CObject* blk(CObList* __this);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bll(CObList* __this, __POSITION* position);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CRuntimeClass* blm();

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CObject* AfxDynamicDownCast(CRuntimeClass* pClass, CObject* pObject);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* CreateEventW(_SECURITY_ATTRIBUTES* lpEventAttributes, int bManualReset, int bInitialState, char* lpName);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint WaitForSingleObject(void* hHandle, uint dwMilliseconds);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetEvent(void* hEvent);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CloseHandle(void* hObject);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bln(CWnd* __this);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void blo(CDialog* __this);

    /// <summary>
    /// blp takes an elapse time and a timer id. bhb later stops timer id 3 through aqd.
    /// </summary>
    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int blp(CWnd* __this, uint uElapse, uint uIDEvent, uint uTimerFunc);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int blq(CWnd* __this, int uState);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DDX_Text(CDataExchange* pDX, int nIDC, ATL.ag* value);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DDX_Control(CDataExchange* pDX, int nIDC, CWnd* pControl);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CWnd* blr(CWnd* __this);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void bls(CWnd* __this);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void blt(CButton* __this);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe CRuntimeClass* blu();

    /// <summary>
    /// bhm calls this with reason 1 and bhn calls it with reason 0, both only when the module-DLL
    /// flag is set.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InternalDllMain(HINSTANCE__* arg0, uint dwReason, void* arg2);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern int AfxIsModuleDll();

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe HINSTANCE__* AfxGetInstanceHandleHelper();

    /// <summary>
    /// bhq and bhr call this with reason 1, and bhs calls it with reason 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RawDllMain(HINSTANCE__* arg0, uint dwReason, void* arg2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _getFiberPtrId();

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern void _amsg_exit(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void __security_init_cookie();

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern void blv(string message, System.Exception innerException);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern void blv(string message);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern void blw();

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern void blx(System.Exception innerException, System.Exception newException);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern void bly(System.EventHandler handler);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern void terminate();

    /// <summary>
    /// _initatexit_m and _initatexit_app_domain store list pointers in the encoded form this
    /// returns.
    /// </summary>
    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encode_pointer(void* ptr);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _decode_pointer(void* ptr);

    [DllImport("Zenvitec5724.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encoded_null();

    /// <summary>
    /// Returns the pointer unchanged and initializes nothing.
    /// </summary>
    internal static unsafe ATL.CAtlReleaseManagedClassFactories* apc(ATL.CAtlReleaseManagedClassFactories* __this)
    {
        return __this;
    }

    /// <summary>
    /// Reads the thread pointer kept at offset 168 of the app object. ayw writes the same slot.
    /// </summary>
    internal static unsafe CSdcThread* apg(CModuleApp* __this)
    {
        CSdcThread* ReturnValue = *(CSdcThread**)((int)__this + 168);
        return ReturnValue;
    }

    /// <summary>
    /// Exchanges six checkbox controls with six int fields that sit 4 bytes apart: ids 5001 to 5005
    /// map to offsets 132 to 148, and id 4000 maps to offset 152. aqg is called first and does
    /// nothing.
    /// </summary>
    internal static unsafe void apk(CBinaryOutputDlg* __this, CDataExchange* pDX)
    {
        Module1.aqg((CWnd*)__this, pDX);
        Module1.DDX_Check(pDX, 5001, (int*)((int)__this + 132));
        Module1.DDX_Check(pDX, 5002, (int*)((int)__this + 136));
        Module1.DDX_Check(pDX, 5003, (int*)((int)__this + 140));
        Module1.DDX_Check(pDX, 5004, (int*)((int)__this + 144));
        Module1.DDX_Check(pDX, 5005, (int*)((int)__this + 148));
        Module1.DDX_Check(pDX, 4000, (int*)((int)__this + 152));
    }

    /// <summary>
    /// Returns the message map that apm supplies. The dialog pointer is not used.
    /// </summary>
    internal static unsafe AFX_MSGMAP* apl(CBinaryOutputDlg* __this)
    {
        AFX_MSGMAP* ReturnValue = Module1.apm();
        return ReturnValue;
    }

    /// <summary>
    /// Calls bjp with 1, and then, if the ints at offsets 132 and 136 are both nonzero, clears the
    /// one at 136. It then calls bjp with 0. With 1 and 1 in those fields the result is 1 and 0, so
    /// at most one is set when bjp runs the second time. apr does the same but keeps 136 and clears
    /// 132.
    /// </summary>
    internal static unsafe void apq(CBinaryOutputDlg* __this)
    {
        Module1.bjp((CWnd*)__this, 1);
        // Uses the non-short-circuit &, so both fields are read. The outcome is the same as with
        // &&.
        if ((*(int*)((int)__this + 132) != 0) & (*(int*)((int)__this + 136) != 0))
        {
            *(int*)((int)__this + 136) = 0;
        }
        Module1.bjp((CWnd*)__this, 0);
    }

    /// <summary>
    /// Mirror of apq: when both ints at offsets 132 and 136 are set, this one clears 132 and leaves
    /// 136 set.
    /// </summary>
    internal static unsafe void apr(CBinaryOutputDlg* __this)
    {
        Module1.bjp((CWnd*)__this, 1);
        if ((*(int*)((int)__this + 132) != 0) & (*(int*)((int)__this + 136) != 0))
        {
            *(int*)((int)__this + 132) = 0;
        }
        Module1.bjp((CWnd*)__this, 0);
    }

    /// <summary>
    /// Stores a raw byte pointer in the first 4 bytes of the holder. apu deletes it, apv reads it,
    /// and apw takes it out.
    /// </summary>
    internal static unsafe std.ah* apt(std.ah* __this, sbyte* _Ptr)
    {
        *(int*)__this = (int)_Ptr;
        return __this;
    }

    /// <summary>
    /// Deletes the held pointer. After apw the slot is 0, so this passes 0 to delete.
    /// </summary>
    internal static unsafe void apu(std.ah* __this)
    {
        Module1.delete((void*)*(int*)__this);
    }

    internal static unsafe sbyte* apv(std.ah* __this)
    {
        sbyte* ReturnValue = (sbyte*)*(int*)__this;
        return ReturnValue;
    }

    /// <summary>
    /// Returns the held pointer and zeroes the slot, so the holder no longer owns it and a later
    /// apu does not delete it.
    /// </summary>
    internal static unsafe sbyte* apw(std.ah* __this)
    {
        sbyte* ReturnValue;
        sbyte* @_Ptr = (sbyte*)*(int*)__this;
        *(int*)__this = 0;
        ReturnValue = @_Ptr;
        return ReturnValue;
    }

    /// <summary>
    /// Passes the template id as a pointer cast from its low 16 bits. For example, id 0x12345 is
    /// passed as 0x2345, which lets the resource id travel in the string-name parameter of the
    /// other apx overload.
    /// </summary>
    internal static unsafe int apx(CDialog* __this, uint nIDTemplate, CWnd* pParentWnd)
    {
        int ReturnValue = Module1.apx(__this, (char*)(ushort)nIDTemplate, pParentWnd);
        return ReturnValue;
    }

    /// <summary>
    /// Enables the window whose handle is stored at offset 32 of the window object. apz is the same
    /// call with 0.
    /// </summary>
    internal static unsafe void apy(CWnd* __this)
    {
        Module1.EnableWindow(*(HWND__**)((int)__this + 32), 1);
    }

    internal static unsafe void apz(CWnd* __this)
    {
        Module1.EnableWindow(*(HWND__**)((int)__this + 32), 0);
    }

    internal static unsafe void aqa(CObject* __this, CDumpContext* dc)
    {
    }

    internal static unsafe void aqb(CObject* __this)
    {
    }

    internal static unsafe void aqc(CObject* __this, CArchive* ar)
    {
    }

    /// <summary>
    /// Stops the timer nIDEvent on the window handle at offset 32 and returns the native result.
    /// </summary>
    internal static unsafe int aqd(CWnd* __this, uint nIDEvent)
    {
        int ReturnValue = Module1.KillTimer(*(HWND__**)((int)__this + 32), nIDEvent);
        return ReturnValue;
    }

    /// <summary>
    /// Calls bjn on the window. nIDEvent is not passed on.
    /// </summary>
    internal static unsafe void aqe(CWnd* __this, uint nIDEvent)
    {
        Module1.bjn(__this);
    }

    /// <summary>
    /// Reads the application pointer from offset 4 of the current module state.
    /// </summary>
    internal static unsafe CWinApp* AfxGetApp()
    {
        CWinApp* ReturnValue = *(CWinApp**)((int)Module1.AfxGetModuleState() + 4);
        return ReturnValue;
    }

    internal static unsafe void aqg(CWnd* __this, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Deletes the critical section that starts at offset 0 of the object and returns 0.
    /// </summary>
    internal static unsafe int aqh(ATL.CComCriticalSection* __this)
    {
        Module1.DeleteCriticalSection((_RTL_CRITICAL_SECTION*)__this);
        int ReturnValue = 0;
        return ReturnValue;
    }

    internal static unsafe void aqi(void* p)
    {
        Module1.delete(p);
    }

    /// <summary>
    /// Status of a communication item, kept as an int at offset 12. aql writes it and asq sets it
    /// from a byte.
    /// </summary>
    internal static unsafe int aqk(CCommunicationItem* __this)
    {
        int ReturnValue = *(int*)((int)__this + 12);
        return ReturnValue;
    }

    internal static unsafe void aql(CCommunicationItem* __this, int a_nStatus)
    {
        *(int*)((int)__this + 12) = a_nStatus;
    }

    /// <summary>
    /// Returns the runtime class from bkh. asi and bbr return the same call.
    /// </summary>
    internal static unsafe CRuntimeClass* aqn()
    {
        CRuntimeClass* ReturnValue = Module1.bkh();
        return ReturnValue;
    }

    /// <summary>
    /// Reads a group object from the archive, using the class returned by aqo, and stores it into
    /// *pOb. It returns the archive so reads can be chained.
    /// </summary>
    internal static unsafe CArchive* aqr(CArchive* ar, CCommunicationGroup** pOb)
    {
        *(int*)pOb = (int)Module1.bkg(ar, Module1.aqo());
        CArchive* ReturnValue = ar;
        return ReturnValue;
    }

    internal static unsafe void aqu(bq* __this)
    {
        Module1.aqv((br*)__this);
    }

    /// <summary>
    /// Calls bkf on the list. aqu reaches it through a cast from the derived list type.
    /// </summary>
    internal static unsafe void aqv(br* __this)
    {
        Module1.bkf((CObList*)__this);
    }

    /// <summary>
    /// Item count of the group: the list sits at offset 8, and art reads the count at offset 12 of
    /// that list.
    /// </summary>
    internal static unsafe int aqz(CCommunicationGroup* __this)
    {
        int ReturnValue;
        ReturnValue = Module1.art((CObList*)((int)__this + 8));
        return ReturnValue;
    }

    /// <summary>
    /// Starts one request for the group on the device. The fields used are: offset 4 the group name
    /// string, 8 the item list, 36 the type, 40 the started flag, 42 a byte cleared here, 44 a list
    /// position, 56 the cycle time and 60 the last tick.
    /// </summary>
    internal static unsafe void ard(CCommunicationGroup* __this, CCommunicationWrapper* a_device)
    {
        // Runs only while the started flag is zero, so a second call before ari clears the flag
        // does nothing.
        if (*(sbyte*)((int)__this + 40) == 0)
        {
            // Type 1 only records the head of the item list at offset 44. Types 3, 4, 5 and 6 each
            // call a different device method, and only when the list is non-empty. Any other type
            // just falls through to the flag updates.
            switch ((uint)(*(int*)((int)__this + 36)))
            {
                case 1:
                    *(int*)((int)__this + 44) = (int)Module1.aru((CObList*)((int)__this + 8));
                    break;
                case 3:
                    if (Module1.art((CObList*)((int)__this + 8)) > 0)
                    {
                        Module1.atg(a_device, (ATL.ag*)((int)__this + 4));
                    }
                    break;
                case 4:
                    if (Module1.art((CObList*)((int)__this + 8)) > 0)
                    {
                        Module1.ath(a_device, (ATL.ag*)((int)__this + 4), (bq*)((int)__this + 8));
                    }
                    break;
                // Types 5 and 6 share one call, atk with true.
                case 5:
                case 6:
                    if (Module1.art((CObList*)((int)__this + 8)) > 0)
                    {
                        Module1.atk(a_device, (ATL.ag*)((int)__this + 4), true);
                    }
                    break;
            }
            *(sbyte*)((int)__this + 40) = 1;
            *(sbyte*)((int)__this + 42) = 0;
            // Stamps the start time only when a cycle time is set, so arj measures the first
            // interval from this start.
            if ((uint)(*(int*)((int)__this + 56)) > 0)
            {
                *(int*)((int)__this + 60) = (int)Module1.GetTickCount();
            }
        }
    }

    /// <summary>
    /// Copies the progress byte at offset 43 into *a_nProgress and returns true in every case.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool arg(CCommunicationGroup* __this, byte* a_nProgress)
    {
        *(sbyte*)a_nProgress = *(sbyte*)((int)__this + 43);
        bool ReturnValue = true;
        return ReturnValue;
    }

    /// <summary>
    /// Resets progress to 0. If the group has items, it calls ate for types 3 to 6 and sets the
    /// flag at offset 48, which tells ari there is work to undo.
    /// </summary>
    internal static unsafe void arh(CCommunicationGroup* __this, CCommunicationWrapper* a_device)
    {
        *(sbyte*)((int)__this + 43) = 0;
        if (Module1.aqz(__this) > 0)
        {
            uint num = (uint)(*(int*)((int)__this + 36));
            // The unsigned range test keeps types 3, 4, 5 and 6. Types 1 and 2 and any higher
            // value skip the device call but still set the flag at offset 48.
            if (num >= 3u && num <= 6u)
            {
                if (Module1.art((CObList*)((int)__this + 8)) > 0)
                {
                    Module1.ate(a_device, (ATL.ag*)((int)__this + 4), (bq*)((int)__this + 8));
                }
            }
            *(sbyte*)((int)__this + 48) = 1;
        }
    }

    /// <summary>
    /// Finishes a request that arh marked. For types 3 to 6 with items it calls atl. It then clears
    /// the started flag at 40 and the marker at 48, so ard can start the group again.
    /// </summary>
    internal static unsafe void ari(CCommunicationGroup* __this, CCommunicationWrapper* a_device)
    {
        if (*(sbyte*)((int)__this + 48) != 0)
        {
            uint num = (uint)(*(int*)((int)__this + 36));
            if (num >= 3u && num <= 6u)
            {
                if (Module1.art((CObList*)((int)__this + 8)) > 0)
                {
                    Module1.atl(a_device, (ATL.ag*)((int)__this + 4));
                }
            }
            *(sbyte*)((int)__this + 40) = 0;
            *(sbyte*)((int)__this + 48) = 0;
        }
    }

    /// <summary>
    /// Pacing test. With no cycle time it reports due on every call. Otherwise it reports due once
    /// the cycle time has passed since the stamp at offset 60, and on a due result it moves the
    /// stamp to now.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool arj(CCommunicationGroup* __this)
    {
        bool ReturnValue;
        if (*(int*)((int)__this + 56) == 0)
        {
            ReturnValue = true;
        }
        else
        {
            uint num = Module1.GetTickCount();
            // The subtraction is unsigned, so it stays right across the tick-count wrap. For
            // example, stamp 0xFFFFFF00 and now 0x00000010 give 0x110 = 272 ms; with a cycle of
            // 250 the group is due.
            if (unchecked((uint)((int)num - *(int*)((int)__this + 60))) >= (uint)(*(int*)((int)__this + 56)))
            {
                *(int*)((int)__this + 60) = (int)num;
                ReturnValue = true;
            }
            else
            {
                ReturnValue = false;
            }
        }
        return ReturnValue;
    }

    /// <summary>
    /// Returns true when bkb reports a zero result for the two strings, the value that marks a
    /// match. arl returns the opposite.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ark(ATL.ag* str1, ATL.ag* str2)
    {
        int num;
        num = (Module1.bkb(str1, Module1.bjw((ATL.bn*)str2)) != 0) ? 0 : 1;
        bool ReturnValue = num != 0;
        return ReturnValue;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool arl(ATL.ag* str1, ATL.ag* str2)
    {
        int num;
        num = (Module1.bkb(str1, Module1.bjw((ATL.bn*)str2)) != 0) ? 1 : 0;
        bool ReturnValue = num != 0;
        return ReturnValue;
    }

    /// <summary>
    /// Passes the item to bkd on the group's list and returns the position that bkd gives back.
    /// </summary>
    internal static unsafe __POSITION* arn(bq* __this, CCommunicationItem* newElement)
    {
        __POSITION* ReturnValue = Module1.bkd((CObList*)__this, (CObject*)newElement);
        return ReturnValue;
    }

    internal static unsafe CCommunicationItem** aro(br* __this, __POSITION** rPosition)
    {
        CCommunicationItem** ReturnValue = (CCommunicationItem**)Module1.bmi((CObList*)__this, rPosition);
        return ReturnValue;
    }

    /// <summary>
    /// Typed wrapper over ars: returns the item at *rPosition and moves the position on.
    /// </summary>
    internal static unsafe CCommunicationItem* bmh(br* __this, __POSITION** rPosition)
    {
        CCommunicationItem* ReturnValue = (CCommunicationItem*)Module1.ars((CObList*)__this, rPosition);
        return ReturnValue;
    }

    /// <summary>
    /// List nodes are laid out with the next pointer at offset 0, the previous pointer at offset 4
    /// and the data at offset 8. This method returns the data at *rPosition and sets *rPosition to
    /// the next node, so a loop that starts from aru visits each element once and ends when the
    /// position becomes null.
    /// </summary>
    internal static unsafe CObject* ars(CObList* __this, __POSITION** rPosition)
    {
        CObList.CNode* cNode = (CObList.CNode*)*(int*)rPosition;
        if (cNode == null)
        {
            // A null position raises the MFC invalid-argument exception instead of being
            // dereferenced.
            Module1.AfxThrowInvalidArgException();
        }
        *(int*)rPosition = *(int*)cNode;
        CObject* ReturnValue = (CObject*)*(int*)((int)cNode + 8);
        return ReturnValue;
    }

    /// <summary>
    /// Same walk as ars, but returns the address of the data slot, so the caller can replace the
    /// stored pointer in place.
    /// </summary>
    internal static unsafe CObject** bmi(CObList* __this, __POSITION** rPosition)
    {
        CObList.CNode* cNode = (CObList.CNode*)*(int*)rPosition;
        if (cNode == null)
        {
            Module1.AfxThrowInvalidArgException();
        }
        *(int*)rPosition = *(int*)cNode;
        CObject** ReturnValue = (CObject**)((int)cNode + 8);
        return ReturnValue;
    }

    /// <summary>
    /// Element count, kept at offset 12 of the list object. aug reads the same field.
    /// </summary>
    internal static unsafe int art(CObList* __this)
    {
        int ReturnValue = *(int*)((int)__this + 12);
        return ReturnValue;
    }

    /// <summary>
    /// Head node, at offset 4 of the list object. It is null when the list is empty.
    /// </summary>
    internal static unsafe __POSITION* aru(CObList* __this)
    {
        __POSITION* ReturnValue = *(__POSITION**)((int)__this + 4);
        return ReturnValue;
    }

    internal static unsafe CObject* arv(CObject* __this)
    {
        return __this;
    }

    /// <summary>
    /// Registers the runtime class with AfxClassInit and returns the initializer pointer.
    /// </summary>
    internal static unsafe AFX_CLASSINIT* arw(AFX_CLASSINIT* __this, CRuntimeClass* pNewClass)
    {
        Module1.AfxClassInit(pNewClass);
        return __this;
    }

    internal static unsafe void* arx(uint nSize)
    {
        void* ReturnValue = Module1.@new(nSize);
        return ReturnValue;
    }

    internal static unsafe void ary(CObject* __this)
    {
    }

    /// <summary>
    /// Returns 1 in every case and ignores its arguments.
    /// </summary>
    internal static unsafe int arz(CSyncObject* __this, int p, int* r)
    {
        int ReturnValue = 1;
        return ReturnValue;
    }

    /// <summary>
    /// The timeout is ignored. The call goes to the single-argument ase overload.
    /// </summary>
    internal static unsafe int ase(CCriticalSection* __this, uint dwTimeout)
    {
        int ReturnValue = Module1.ase(__this);
        return ReturnValue;
    }

    /// <summary>
    /// The critical section lives at offset 8 of the object. Leaving it here pairs with the
    /// entering done by the lock overload.
    /// </summary>
    internal static unsafe int asf(CCriticalSection* __this)
    {
        Module1.LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((int)__this + 8));
        int ReturnValue = 1;
        return ReturnValue;
    }

    /// <summary>
    /// Time stamp of the item, at offset 16. asq writes it.
    /// </summary>
    internal static unsafe int asg(CCommunicationItem* __this)
    {
        int ReturnValue = *(int*)((int)__this + 16);
        return ReturnValue;
    }

    internal static unsafe CRuntimeClass* asi()
    {
        CRuntimeClass* ReturnValue = Module1.bkh();
        return ReturnValue;
    }

    /// <summary>
    /// Same archive read as the group overload, but with the class from asj and an item pointer as
    /// the target.
    /// </summary>
    internal static unsafe CArchive* aqr(CArchive* ar, CCommunicationItem** pOb)
    {
        *(int*)pOb = (int)Module1.bkg(ar, Module1.asj());
        CArchive* ReturnValue = ar;
        return ReturnValue;
    }

    /// <summary>
    /// Sets the item's data through ast, then widens the byte status into the int at offset 12 and
    /// stores the time stamp at offset 16.
    /// </summary>
    internal static unsafe void asq(CCommunicationItem* __this, ATL.ag* a_strData, byte a_nStatus, int a_nTimeStamp)
    {
        Module1.ast(__this, a_strData);
        *(int*)((int)__this + 12) = a_nStatus;
        *(int*)((int)__this + 16) = a_nTimeStamp;
    }

    /// <summary>
    /// Connects through the managed interface held at offset 4. Any managed exception is swallowed
    /// and reported as false; true means the call returned normally.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ata(CCommunicationWrapper* __this)
    {
        bool ReturnValue;
        try
        {
            Module1.aud((ai*)((int)__this + 4)).connectToDevice();
        }
        catch (System.Exception)
        {
            ReturnValue = false;
            return ReturnValue;
        }
        ReturnValue = true;
        return ReturnValue;
    }

    /// <summary>
    /// Disconnects the same way ata connects: false on any managed exception, true otherwise.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool atb(CCommunicationWrapper* __this)
    {
        bool ReturnValue;
        try
        {
            Module1.aud((ai*)((int)__this + 4)).disconnectFromDevice();
        }
        catch (System.Exception)
        {
            ReturnValue = false;
            return ReturnValue;
        }
        ReturnValue = true;
        return ReturnValue;
    }

    /// <summary>
    /// Allocates a GCHandle with no target and stores the handle value in the first 4 bytes of the
    /// slot. aub later sets the target, auc and aud read it, and aua frees it, so each slot needs
    /// exactly one aua.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ai* atz(ai* __this)
    {
        System.IntPtr intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(int*)__this = (int)intPtr.ToPointer();
        return __this;
    }

    /// <summary>
    /// Frees the GCHandle in the slot and zeroes the slot. Any later read of the slot would build a
    /// handle from 0.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void aua(ai* __this)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)__this);
        ((System.Runtime.InteropServices.GCHandle)intPtr).Free();
        *(int*)__this = 0;
    }

    /// <summary>
    /// Points the slot's existing GCHandle at the given interface object. No new handle is
    /// allocated, so the slot must already hold one from atz.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ai* aub(ai* __this, IXRIRIO.SdcCOMInterface.ISdcCOMInterface t)
    {
        ai* ReturnValue;
        System.IntPtr intPtr = new System.IntPtr(*(int*)__this);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        handle.Target = (object)t;
        ReturnValue = __this;
        return ReturnValue;
    }

    /// <summary>
    /// Rebuilds the GCHandle from the slot's stored value and casts its target to the device
    /// interface. The result is null if no target was set.
    /// </summary>
    internal static unsafe IXRIRIO.SdcCOMInterface.ISdcCOMInterface auc(ai* __this)
    {
        IXRIRIO.SdcCOMInterface.ISdcCOMInterface ReturnValue;
        System.IntPtr intPtr = new System.IntPtr(*(int*)__this);
        ReturnValue = (IXRIRIO.SdcCOMInterface.ISdcCOMInterface)
            ((System.Runtime.InteropServices.GCHandle)intPtr).Target;
        return ReturnValue;
    }

    internal static unsafe IXRIRIO.SdcCOMInterface.ISdcCOMInterface aud(ai* __this)
    {
        IXRIRIO.SdcCOMInterface.ISdcCOMInterface ReturnValue;
        System.IntPtr intPtr = new System.IntPtr(*(int*)__this);
        ReturnValue = (IXRIRIO.SdcCOMInterface.ISdcCOMInterface)
            ((System.Runtime.InteropServices.GCHandle)intPtr).Target;
        return ReturnValue;
    }

    /// <summary>
    /// Typed GetAt wrapper: returns the item at the given position and leaves the position
    /// unchanged.
    /// </summary>
    internal static unsafe CCommunicationItem* aue(br* __this, __POSITION* position)
    {
        CCommunicationItem* ReturnValue = (CCommunicationItem*)Module1.auf((CObList*)__this, position);
        return ReturnValue;
    }

    /// <summary>
    /// Reads the data at offset 8 of the given node. Unlike ars, it has no position to advance.
    /// </summary>
    internal static unsafe CObject* auf(CObList* __this, __POSITION* position)
    {
        CObList.CNode* cNode = (CObList.CNode*)position;
        if (cNode == null)
        {
            Module1.AfxThrowInvalidArgException();
        }
        CObject* ReturnValue = (CObject*)*(int*)((int)cNode + 8);
        return ReturnValue;
    }

    internal static unsafe int aug(CObList* __this)
    {
        int ReturnValue = *(int*)((int)__this + 12);
        return ReturnValue;
    }

    /// <summary>
    /// Parameter cursor: the manager keeps the current position at offset 4 and a pointer to its
    /// parameter list at offset 8. This method moves the cursor back to the head of that list.
    /// </summary>
    internal static unsafe void auk(CDataManager* __this)
    {
        *(int*)((int)__this + 4) = (int)Module1.aru(*(CObList**)((int)__this + 8));
    }

    /// <summary>
    /// Moves the cursor i steps: forward through auz when i is positive, backward through ava when
    /// it is negative. It stops early if the position becomes null, and does nothing when i is 0.
    /// </summary>
    internal static unsafe void aul(CDataManager* p, int i)
    {
        int num = 0;
        if (i > 0)
        {
            while (*(CObList.CNode**)((int)p + 4) != null)
            {
                int num2 = num;
                int num3 = i;
                num = unchecked(num + 1);
                // The counter is tested before it is used, so the loop moves exactly |i| times.
                // For i = 2: num2 = 0 moves, num2 = 1 moves, num2 = 2 breaks, giving two steps.
                if (num2 >= num3)
                {
                    break;
                }
                Module1.auz(*(cd**)((int)p + 8), (__POSITION**)((int)p + 4));
            }
        }
        else if (i < 0)
        {
            while (*(CObList.CNode**)((int)p + 4) != null)
            {
                int num4 = num;
                int num5 = i;
                num = unchecked(num - 1);
                if (num4 <= num5)
                {
                    break;
                }
                Module1.ava(*(cd**)((int)p + 8), (__POSITION**)((int)p + 4));
            }
        }
    }

    /// <summary>
    /// Reads the parameter under the cursor as an int, and auz moves the cursor one step forward.
    /// The text at offset 4 of the parameter is parsed with _wtof and rounded half away from zero.
    /// </summary>
    internal static unsafe int aun(CDataManager* __this)
    {
        double val;
        int val2;
        CParameterData* ptr = *(CParameterData**)Module1.auz(*(cd**)((int)__this + 8),
            (__POSITION**)((int)__this + 4));
        val = Module1._wtof(Module1.bjw((ATL.bn*)((int)ptr + 4)));
        // Adding or subtracting 0.5 before the truncating cast rounds half away from zero: 2.5
        // becomes 3.0 and then 3, -2.5 becomes -3.0 and then -3, and 2.4 becomes 2.9 and then 2.
        if (val >= 0.0)
        {
            val += 0.5;
        }
        else
        {
            val -= 0.5;
        }
        val2 = (int)val;
        return val2;
    }

    /// <summary>
    /// Same parse and rounding as aun, but avb reads at the cursor without moving it.
    /// </summary>
    internal static unsafe int auo(CDataManager* __this)
    {
        double val;
        int val2;
        CParameterData* ptr = *(CParameterData**)Module1.avb(*(cd**)((int)__this + 8),
            *(__POSITION**)((int)__this + 4));
        val = Module1._wtof(Module1.bjw((ATL.bn*)((int)ptr + 4)));
        if (val >= 0.0)
        {
            val += 0.5;
        }
        else
        {
            val -= 0.5;
        }
        val2 = (int)val;
        return val2;
    }

    /// <summary>
    /// Returns the parameter text under the cursor as an unrounded double and advances the cursor.
    /// </summary>
    internal static unsafe double aup(CDataManager* __this)
    {
        double ReturnValue;
        CParameterData* ptr = *(CParameterData**)Module1.auz(*(cd**)((int)__this + 8),
            (__POSITION**)((int)__this + 4));
        ReturnValue = Module1._wtof(Module1.bjw((ATL.bn*)((int)ptr + 4)));
        return ReturnValue;
    }

    /// <summary>
    /// Writes new text into the parameter under the cursor, adds nAddFlags and then removes
    /// nRemFlags from its flag word at offset 8, and advances the cursor. Because removal comes
    /// last, a bit present in both masks ends up cleared.
    /// </summary>
    internal static unsafe void aur(CDataManager* __this, ATL.ag* strData, int nAddFlags, int nRemFlags)
    {
        CParameterData* ptr = *(CParameterData**)Module1.auz(*(cd**)((int)__this + 8),
            (__POSITION**)((int)__this + 4));
        // The string is replaced only when bkb reports a non-zero result, so equal text is not
        // written again.
        if (Module1.bkb((ATL.ag*)((int)ptr + 4), Module1.bjw((ATL.bn*)strData)) != 0)
        {
            Module1.bki((ATL.ag*)((int)ptr + 4), strData);
        }
        *(uint*)((int)ptr + 8) |= unchecked((uint)nAddFlags);
        *(uint*)((int)ptr + 8) &= unchecked((uint)(~nRemFlags));
    }

    /// <summary>
    /// Returns the flag word of the parameter under the cursor masked with nFlags, and advances the
    /// cursor. A non-zero result means at least one requested bit is set.
    /// </summary>
    internal static unsafe int aus(CDataManager* __this, int nFlags)
    {
        int ReturnValue;
        CParameterData* ptr = *(CParameterData**)Module1.auz(*(cd**)((int)__this + 8),
            (__POSITION**)((int)__this + 4));
        ReturnValue = *(int*)((int)ptr + 8) & nFlags;
        return ReturnValue;
    }

    /// <summary>
    /// Returns the whole flag word of the parameter under the cursor without moving the cursor.
    /// </summary>
    internal static unsafe int aut(CDataManager* __this)
    {
        int ReturnValue;
        CParameterData* ptr = *(CParameterData**)Module1.avb(*(cd**)((int)__this + 8),
            *(__POSITION**)((int)__this + 4));
        ReturnValue = *(int*)((int)ptr + 8);
        return ReturnValue;
    }

    /// <summary>
    /// Edits the flags of the parameter under the cursor without moving it. Removal runs before
    /// addition, so a bit in both masks ends up set. For example, flags 6 with remove 2 and add 8
    /// give 4 | 8 = 12.
    /// </summary>
    internal static unsafe void auu(CDataManager* __this, int removeFlags, int addFlags)
    {
        CParameterData* ptr = *(CParameterData**)Module1.avb(*(cd**)((int)__this + 8),
            *(__POSITION**)((int)__this + 4));
        *(uint*)((int)ptr + 8) &= unchecked((uint)(~removeFlags));
        *(uint*)((int)ptr + 8) |= unchecked((uint)addFlags);
    }

    /// <summary>
    /// Sets bit 16 when bLock is non-zero and clears it otherwise, through auu, without moving the
    /// cursor.
    /// </summary>
    internal static unsafe void auv(CDataManager* __this, int bLock)
    {
        if (bLock != 0)
        {
            Module1.auu(__this, 0, 16);
        }
        else
        {
            Module1.auu(__this, 16, 0);
        }
    }

    /// <summary>
    /// Sets or clears bit 8 on the parameter under the cursor, depending on bVisible.
    /// </summary>
    internal static unsafe void auw(CDataManager* __this, int bVisible)
    {
        if (bVisible != 0)
        {
            Module1.auu(__this, 0, 8);
        }
        else
        {
            Module1.auu(__this, 8, 0);
        }
    }

    /// <summary>
    /// General form of auv and auw: sets the bits of nFlags when bSet is non-zero and clears them
    /// otherwise.
    /// </summary>
    internal static unsafe void aux(CDataManager* __this, int bSet, int nFlags)
    {
        if (bSet != 0)
        {
            Module1.auu(__this, 0, nFlags);
        }
        else
        {
            Module1.auu(__this, nFlags, 0);
        }
    }

    /// <summary>
    /// Number of parameters in the list that offset 8 points to.
    /// </summary>
    internal static unsafe int auy(CDataManager* __this)
    {
        int ReturnValue = Module1.art((CObList*)(*(int*)((int)__this + 8)));
        return ReturnValue;
    }

    /// <summary>
    /// Returns the address of the parameter pointer at the cursor and moves the cursor to the next
    /// node. The readers above dereference that address.
    /// </summary>
    internal static unsafe CParameterData** auz(cd* __this, __POSITION** rPosition)
    {
        CParameterData** ReturnValue = (CParameterData**)Module1.bmi((CObList*)__this, rPosition);
        return ReturnValue;
    }

    /// <summary>
    /// Like auz, but moves the cursor to the previous node. aul uses it for negative steps.
    /// </summary>
    internal static unsafe CParameterData** ava(cd* __this, __POSITION** rPosition)
    {
        CParameterData** ReturnValue = (CParameterData**)Module1.avc((CObList*)__this, rPosition);
        return ReturnValue;
    }

    /// <summary>
    /// Returns the address of the parameter slot at a position without changing the cursor.
    /// </summary>
    internal static unsafe CParameterData** avb(cd* __this, __POSITION* position)
    {
        CParameterData** ReturnValue = (CParameterData**)Module1.bmj((CObList*)__this, position);
        return ReturnValue;
    }

    /// <summary>
    /// GetAt by reference: returns the address of the data slot at offset 8 of the node, after the
    /// null check.
    /// </summary>
    internal static unsafe CObject** bmj(CObList* __this, __POSITION* position)
    {
        CObList.CNode* cNode = (CObList.CNode*)position;
        if (cNode == null)
        {
            Module1.AfxThrowInvalidArgException();
        }
        CObject** ReturnValue = (CObject**)((int)cNode + 8);
        return ReturnValue;
    }

    /// <summary>
    /// Backward walk: reads the previous pointer at offset 4 of the node instead of the next
    /// pointer at offset 0, then returns the data slot of the node it started on.
    /// </summary>
    internal static unsafe CObject** avc(CObList* __this, __POSITION** rPosition)
    {
        CObList.CNode* cNode = (CObList.CNode*)*(int*)rPosition;
        if (cNode == null)
        {
            Module1.AfxThrowInvalidArgException();
        }
        *(int*)rPosition = *(int*)((int)cNode + 4);
        CObject** ReturnValue = (CObject**)((int)cNode + 8);
        return ReturnValue;
    }

    /// <summary>
    /// Returns the managed table held in the GCHandle slot at offset 4 of the table wrapper.
    /// </summary>
    internal static unsafe IXRIRIO.TurboDataSet.CTurboDataTable avd(CDataTable* __this)
    {
        IXRIRIO.TurboDataSet.CTurboDataTable ReturnValue = Module1.avp((aj*)((int)__this + 4));
        return ReturnValue;
    }

    /// <summary>
    /// Removes table a_nNr from the managed data set held in the slot at offset 4.
    /// </summary>
    internal static unsafe void avn(CDataSet* __this, int a_nNr)
    {
        Module1.avt((cf*)((int)__this + 4)).removeTable(a_nNr);
    }

    internal static unsafe int avo(CDataSet* __this)
    {
        int ReturnValue = Module1.avt((cf*)((int)__this + 4)).getTableCount();
        return ReturnValue;
    }

    internal static unsafe IXRIRIO.TurboDataSet.CTurboDataTable avp(aj* __this)
    {
        IXRIRIO.TurboDataSet.CTurboDataTable ReturnValue;
        System.IntPtr intPtr = new System.IntPtr(*(int*)__this);
        ReturnValue = (IXRIRIO.TurboDataSet.CTurboDataTable)
            ((System.Runtime.InteropServices.GCHandle)intPtr).Target;
        return ReturnValue;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe cf* avq(cf* __this)
    {
        System.IntPtr intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(int*)__this = (int)intPtr.ToPointer();
        return __this;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void avr(cf* __this)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)__this);
        ((System.Runtime.InteropServices.GCHandle)intPtr).Free();
        *(int*)__this = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe cf* avs(cf* __this, IXRIRIO.TurboDataSet.CTurboDataSet t)
    {
        cf* ReturnValue;
        System.IntPtr intPtr = new System.IntPtr(*(int*)__this);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        handle.Target = (object)t;
        ReturnValue = __this;
        return ReturnValue;
    }

    internal static unsafe IXRIRIO.TurboDataSet.CTurboDataSet avt(cf* __this)
    {
        IXRIRIO.TurboDataSet.CTurboDataSet ReturnValue;
        System.IntPtr intPtr = new System.IntPtr(*(int*)__this);
        ReturnValue = (IXRIRIO.TurboDataSet.CTurboDataSet)((System.Runtime.InteropServices.GCHandle)intPtr).Target;
        return ReturnValue;
    }

    /// <summary>
    /// Copies a native string array into a new managed array of the same length. A null input gives
    /// a null result, and each element is copied from its character buffer.
    /// </summary>
    internal static unsafe string[] makeNetArray(CStringArray* a_pStringArray)
    {
        int num;
        string[] array = null;
        string[] ReturnValue;
        if (a_pStringArray == null)
        {
            ReturnValue = null;
        }
        else
        {
            // The length comes from awv, and each index is then read through awu, whose range
            // check cannot fail for 0 to length - 1.
            int num2 = Module1.awv(a_pStringArray);
            array = new string[num2];
            num = 0;
            while (num < num2)
            {
                array[num] = new string(Module1.bjw((ATL.bn*)Module1.awu(a_pStringArray, num)));
                num = unchecked(num + 1);
            }
            ReturnValue = array;
        }
        return ReturnValue;
    }

    /// <summary>
    /// The column and row calls below all go to the managed table in the slot at offset 4 of the
    /// wrapper.
    /// </summary>
    internal static unsafe int avy(CDataTable* __this)
    {
        int ReturnValue = Module1.awt((aj*)((int)__this + 4)).getColumnCount();
        return ReturnValue;
    }

    internal static unsafe void awd(CDataTable* __this, int a_nColumnNr)
    {
        Module1.awt((aj*)((int)__this + 4)).deleteColumn(a_nColumnNr);
    }

    internal static unsafe int awf(CDataTable* __this)
    {
        int ReturnValue = Module1.awt((aj*)((int)__this + 4)).getRowCount();
        return ReturnValue;
    }

    /// <summary>
    /// Returns a native copy of row a_nRowNr built by makeStringArray. A negative row number
    /// returns null without calling the managed table.
    /// </summary>
    internal static unsafe CStringArray* awg(CDataTable* __this, int a_nRowNr)
    {
        CStringArray* ReturnValue;
        string[] argument = null;
        if (a_nRowNr < 0)
        {
            ReturnValue = null;
        }
        else
        {
            argument = Module1.awt((aj*)((int)__this + 4)).getRow(a_nRowNr);
            ReturnValue = makeStringArray(argument);
        }
        return ReturnValue;
    }

    /// <summary>
    /// setRow takes the array first and the row number second, the reverse of insertRow in awn. A
    /// null native array reaches the table as null.
    /// </summary>
    internal static unsafe void awh(CDataTable* __this, int a_nRowNr, CStringArray* a_pStrRow)
    {
        Module1.awt((aj*)((int)__this + 4))
            .setRow(Module1.makeNetArray(a_pStrRow), a_nRowNr);
    }

    /// <summary>
    /// Appends the converted row at the end of the managed table.
    /// </summary>
    internal static unsafe void awi(CDataTable* __this, CStringArray* a_pStrItems)
    {
        Module1.awt((aj*)((int)__this + 4)).addRow(Module1.makeNetArray(a_pStrItems));
    }

    internal static unsafe void awm(CDataTable* __this, int a_nColumnNr)
    {
        Module1.awt((aj*)((int)__this + 4)).sort(a_nColumnNr);
    }

    /// <summary>
    /// Inserts the converted row at a_nRowNr. The argument order is row number, then array.
    /// </summary>
    internal static unsafe void awn(CDataTable* __this, int a_nRowNr, CStringArray* a_pStrRow)
    {
        Module1.awt((aj*)((int)__this + 4))
            .insertRow(a_nRowNr, Module1.makeNetArray(a_pStrRow));
    }

    internal static unsafe void awo(CDataTable* __this, int a_nRowNr)
    {
        Module1.awt((aj*)((int)__this + 4)).deleteRow(a_nRowNr);
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe aj* awq(aj* __this)
    {
        System.IntPtr intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(int*)__this = (int)intPtr.ToPointer();
        return __this;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void awr(aj* __this)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)__this);
        ((System.Runtime.InteropServices.GCHandle)intPtr).Free();
        *(int*)__this = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe aj* aws(aj* __this, IXRIRIO.TurboDataSet.CTurboDataTable t)
    {
        aj* ReturnValue;
        System.IntPtr intPtr = new System.IntPtr(*(int*)__this);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        handle.Target = (object)t;
        ReturnValue = __this;
        return ReturnValue;
    }

    internal static unsafe IXRIRIO.TurboDataSet.CTurboDataTable awt(aj* __this)
    {
        IXRIRIO.TurboDataSet.CTurboDataTable ReturnValue;
        System.IntPtr intPtr = new System.IntPtr(*(int*)__this);
        ReturnValue = (IXRIRIO.TurboDataSet.CTurboDataTable)
            ((System.Runtime.InteropServices.GCHandle)intPtr).Target;
        return ReturnValue;
    }

    /// <summary>
    /// Array layout: the element pointer is at offset 4 and the count at offset 8. Indexes outside
    /// 0 to count - 1 raise the invalid-argument exception; otherwise each element lies 4 bytes
    /// further on. For example, index 2 is at data + 8.
    /// </summary>
    internal static unsafe ATL.ag* awu(CStringArray* __this, int nIndex)
    {
        if ((nIndex < 0) | (nIndex >= *(int*)((int)__this + 8)))
        {
            Module1.AfxThrowInvalidArgException();
        }
        ATL.ag* ReturnValue = (ATL.ag*)(*(int*)((int)__this + 4) + nIndex * 4);
        return ReturnValue;
    }

    /// <summary>
    /// Element count, read from offset 8 of the array object.
    /// </summary>
    internal static unsafe int awv(CStringArray* __this)
    {
        int ReturnValue = *(int*)((int)__this + 8);
        return ReturnValue;
    }

    /// <summary>
    /// Bounds-checked store: after the same range test as awu, it copies newElement into the string
    /// at that index through bki.
    /// </summary>
    internal static unsafe void aww(CStringArray* __this, int nIndex, ATL.ag* newElement)
    {
        if ((nIndex < 0) | (nIndex >= *(int*)((int)__this + 8)))
        {
            Module1.AfxThrowInvalidArgException();
        }
        Module1.bki((ATL.ag*)(*(int*)((int)__this + 4) + nIndex * 4), newElement);
    }

    /// <summary>
    /// Forwards a progress value to axx on the object that awz returns.
    /// </summary>
    internal static unsafe void progressCallBack(int a_nProgress)
    {
        Module1.axx(Module1.awz(), a_nProgress);
    }

    internal static unsafe void awy(CDeviceModuleManager* __this)
    {
        Module1.axz((cg*)__this);
    }

    /// <summary>
    /// Hands the communication interface to the managed device module held in the manager's first
    /// slot.
    /// </summary>
    internal static unsafe void axd(CDeviceModuleManager* __this, IXRIRIO.SdcCOMInterface.ISdcCOMInterface a_pISdc)
    {
        Module1.ayb((cg*)__this).setCommunicationModule(a_pISdc);
    }

    /// <summary>
    /// Same GCHandle slot lifecycle as atz, aua, aub and aud, here for the device module: axy
    /// allocates, aya sets, ayb reads and axz frees.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe cg* axy(cg* __this)
    {
        System.IntPtr intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(int*)__this = (int)intPtr.ToPointer();
        return __this;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void axz(cg* __this)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)__this);
        ((System.Runtime.InteropServices.GCHandle)intPtr).Free();
        *(int*)__this = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe cg* aya(cg* __this, IXRIRIO.DeviceModule.CBaseDeviceModule t)
    {
        cg* ReturnValue;
        System.IntPtr intPtr = new System.IntPtr(*(int*)__this);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        handle.Target = (object)t;
        ReturnValue = __this;
        return ReturnValue;
    }

    internal static unsafe IXRIRIO.DeviceModule.CBaseDeviceModule ayb(cg* __this)
    {
        IXRIRIO.DeviceModule.CBaseDeviceModule ReturnValue;
        System.IntPtr intPtr = new System.IntPtr(*(int*)__this);
        ReturnValue = (IXRIRIO.DeviceModule.CBaseDeviceModule)((System.Runtime.InteropServices.GCHandle)intPtr).Target;
        return ReturnValue;
    }

    /// <summary>
    /// Returns the device-context handle at offset 4, or null when the object pointer is null.
    /// </summary>
    internal static unsafe HDC__* ayc(CDC* __this)
    {
        HDC__* arg1;
        HDC__* ReturnValue;
        if (__this == null)
        {
            arg1 = null;
        }
        else
        {
            arg1 = (HDC__*)(*(int*)((int)__this + 4));
        }
        ReturnValue = arg1;
        return ReturnValue;
    }

    /// <summary>
    /// Zeroes the three 8-byte time fields at offsets 0, 8 and 16 of the file status and returns
    /// it.
    /// </summary>
    internal static unsafe CFileStatus* ayk(CFileStatus* __this)
    {
        ayp((ATL.CTime*)__this);
        ayp((ATL.CTime*)((int)__this + 8));
        ayp((ATL.CTime*)((int)__this + 16));
        return __this;
    }

    internal static unsafe ATL.CTime* ayp(ATL.CTime* __this)
    {
        *(long*)__this = 0L;
        return __this;
    }

    /// <summary>
    /// Copies the stored error text at offset 8 into the caller's buffer only when it fits with its
    /// terminator. For length 10 and nMaxError 10 it returns 0 and copies nothing; for nMaxError 11
    /// it copies and returns 1.
    /// </summary>
    internal static unsafe int ayt(CdotNetException* __this, char* lpszError, uint nMaxError, uint* pnHelpContext)
    {
        int ReturnValue;
        if (Module1.bkl((ATL.bn*)((int)__this + 8)) >= (int)nMaxError)
        {
            ReturnValue = 0;
        }
        else
        {
            Module1.wcscpy_s(lpszError, nMaxError, Module1.bjw((ATL.bn*)((int)__this + 8)));
            ReturnValue = 1;
        }
        return ReturnValue;
    }

    internal static unsafe void ayv(CException* __this)
    {
        Module1.ary((CObject*)__this);
    }

    /// <summary>
    /// Stores the thread pointer at offset 168. apg reads it back.
    /// </summary>
    internal static unsafe void ayw(CModuleApp* __this, CSdcThread* a_pSdcThread)
    {
        *(CSdcThread**)((int)__this + 168) = a_pSdcThread;
    }

    /// <summary>
    /// Maps a pair of codes to one value: (0, 0) gives 64, (0, 1) gives 80, and 1 with any second
    /// value gives 96. Every other pair, such as (0, 2) or (2, 0), gives 0.
    /// </summary>
    internal static int convert100To210(int a_nF13, int a_nF14)
    {
        int ReturnValue = 0;
        if (a_nF13 == 0)
        {
            if (a_nF14 == 0)
            {
                ReturnValue = 64;
            }
            else if (a_nF14 == 1)
            {
                ReturnValue = 80;
            }
        }
        else if (a_nF13 == 1)
        {
            ReturnValue = 96;
        }
        return ReturnValue;
    }

    internal static int _AfxInitManaged()
    {
        int ReturnValue = 0;
        return ReturnValue;
    }

    /// <summary>
    /// Forwards to bla on the app object and returns its result.
    /// </summary>
    internal static unsafe int azd(CModuleApp* __this)
    {
        int ReturnValue = Module1.bla((CWinApp*)__this);
        return ReturnValue;
    }

    /// <summary>
    /// Frees the library handle at offset 164 once and zeroes it, so a repeat call does nothing.
    /// </summary>
    internal static unsafe void aze(CModuleApp* __this)
    {
        if (*(int*)((int)__this + 164) != 0)
        {
            Module1.AfxFreeLibrary((HINSTANCE__*)(*(int*)((int)__this + 164)));
            *(int*)((int)__this + 164) = 0;
        }
    }

    /// <summary>
    /// Converts wide text into a byte buffer with a fixed destination size of 256 bytes. The
    /// caller's _Dest must have at least that much room.
    /// </summary>
    internal static unsafe int azl(uint* _PtNumOfCharConverted, a.co* _Dest, char* _Source, uint _MaxCount)
    {
        int ReturnValue = Module1.wcstombs_s(_PtNumOfCharConverted, (sbyte*)_Dest, 256u, _Source, _MaxCount);
        return ReturnValue;
    }

    /// <summary>
    /// Posts a message to the window handle at offset 32 without waiting, and returns
    /// PostMessageW's result.
    /// </summary>
    internal static unsafe int azu(CWnd* __this, uint message, uint wParam, int lParam)
    {
        int ReturnValue = Module1.PostMessageW(*(HWND__**)((int)__this + 32), message, wParam, lParam);
        return ReturnValue;
    }

    /// <summary>
    /// The chat object keeps its interface slot at offset 0 and a service id at offset 4, where -1
    /// means no service is held. This returns true for any other value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool azx(CSdcChat* __this)
    {
        int num;
        num = ((*(int*)((int)__this + 4) != -1) ? 1 : 0);
        bool ReturnValue = num != 0;
        return ReturnValue;
    }

    /// <summary>
    /// Drops the held service. The interface is asked to release it only when a_bReleaseAS is true,
    /// but the id is set to -1 in both cases. The call does nothing when no service is held.
    /// </summary>
    internal static unsafe void azz(CSdcChat* __this, [MarshalAs(UnmanagedType.U1)] bool a_bReleaseAS)
    {
        if (!Module1.azx(__this))
        {
            return;
        }
        if (a_bReleaseAS)
        {
            int num = *(int*)((int)__this + 4);
            Module1.aud((ai*)__this).releaseAdditonalService(num);
        }
        *(int*)((int)__this + 4) = -1;
    }

    /// <summary>
    /// Points the chat object's interface slot at a_pISdc. The slot must already hold a handle.
    /// </summary>
    internal static unsafe void baa(CSdcChat* __this, IXRIRIO.SdcCOMInterface.ISdcCOMInterface a_pISdc)
    {
        Module1.aub((ai*)__this, a_pISdc);
    }

    /// <summary>
    /// Allocates a new GCHandle that already targets t and stores it in the slot, so no separate
    /// aub call is needed.
    /// </summary>
    internal static unsafe ai* atz(ai* __this, IXRIRIO.SdcCOMInterface.ISdcCOMInterface t)
    {
        System.IntPtr ptr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)t);
        *(int*)__this = (int)ptr.ToPointer();
        return __this;
    }

    /// <summary>
    /// Copy form: creates a second, independent GCHandle to the same target as r. Each of the two
    /// slots then needs its own aua.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe ai* atz(ai* __this, ai* r)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)r);
        System.IntPtr intPtr2 = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(
            ((System.Runtime.InteropServices.GCHandle)intPtr).Target);
        *(int*)__this = (int)intPtr2.ToPointer();
        return __this;
    }

    internal static unsafe CRuntimeClass* bac()
    {
        CRuntimeClass* ReturnValue = Module1.bkh();
        return ReturnValue;
    }

    /// <summary>
    /// Archive read for an event object, using the class from bad.
    /// </summary>
    internal static unsafe CArchive* aqr(CArchive* ar, CSdcEvent** pOb)
    {
        *(int*)pOb = (int)Module1.bkg(ar, Module1.bad());
        CArchive* ReturnValue = ar;
        return ReturnValue;
    }

    /// <summary>
    /// Posts the event's message id at offset 8 to the window at offset 4, with the action as
    /// wParam and the result as lParam. Nothing is sent when no window is set.
    /// </summary>
    internal static unsafe void baj(CSdcEvent* __this, uint a_nAction, uint a_nResult)
    {
        if (*(void**)((int)__this + 4) != null)
        {
            Module1.PostMessageW(*(HWND__**)((int)__this + 4), *(uint*)((int)__this + 8), a_nAction, unchecked((int)a_nResult));
        }
    }

    /// <summary>
    /// Posts using the wParam and lParam stored in the event at offsets 12 and 16. Nothing is
    /// posted when no window is set.
    /// </summary>
    internal static unsafe void baj(CSdcEvent* __this)
    {
        if (*(void**)((int)__this + 4) != null)
        {
            Module1.PostMessageW(*(HWND__**)((int)__this + 4), *(uint*)((int)__this + 8), *(uint*)((int)__this + 12),
                *(int*)((int)__this + 16));
        }
    }

    /// <summary>
    /// Same fields as the posting overload of baj, but sent synchronously, so it returns only after
    /// the window has handled the message.
    /// </summary>
    internal static unsafe void bak(CSdcEvent* __this)
    {
        if (*(void**)((int)__this + 4) != null)
        {
            Module1.SendMessage(*(HWND__**)((int)__this + 4), *(uint*)((int)__this + 8), *(uint*)((int)__this + 12),
                *(int*)((int)__this + 16));
        }
    }

    internal static unsafe int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
    {
        int ReturnValue = Module1.SendMessageW(hWnd, Msg, wParam, lParam);
        return ReturnValue;
    }

    internal static unsafe CRuntimeClass* ban()
    {
        CRuntimeClass* ReturnValue = Module1.blg();
        return ReturnValue;
    }

    internal static unsafe int MessageBox(HWND__* hWnd, char* lpText, char* lpCaption, uint uType)
    {
        int ReturnValue = Module1.MessageBoxW(hWnd, lpText, lpCaption, uType);
        return ReturnValue;
    }

    /// <summary>
    /// Reads the application-name pointer at offset 16 of the current module state.
    /// </summary>
    internal static unsafe char* AfxGetAppName()
    {
        char* ReturnValue = *(char**)((int)Module1.AfxGetModuleState() + 16);
        return ReturnValue;
    }

    internal static unsafe int bas(CSdcMonitoringFunction* __this)
    {
        int ReturnValue = *(int*)((int)__this + 4);
        return ReturnValue;
    }

    internal static unsafe void bau(ct* __this)
    {
        bav((cu*)__this);
    }

    internal static unsafe void bav(cu* __this)
    {
        Module1.bkf((CObList*)__this);
    }

    internal static unsafe void bax(CSdcMonitoring* __this, IXRIRIO.SdcCOMInterface.ISdcCOMInterface a_pISdc)
    {
        Module1.aub((ai*)__this, a_pISdc);
    }

    /// <summary>
    /// Runs bke on the caller's list, then passes this object's function list at offset 64 to the
    /// list overload of bbi, then runs bke on the member list. The order matters: the member list
    /// is handed over before its own bke call.
    /// </summary>
    internal static unsafe void bbg(CSdcMonitoring* __this, ct* a_listFunctions)
    {
        Module1.bke((CObList*)a_listFunctions);
        Module1.bbi(a_listFunctions, (ct*)((int)__this + 64));
        Module1.bke((CObList*)((int)__this + 64));
    }

    internal static unsafe __POSITION* bbi(ct* __this, CSdcMonitoringFunction* newElement)
    {
        __POSITION* ReturnValue = Module1.bkd((CObList*)__this, (CObject*)newElement);
        return ReturnValue;
    }

    /// <summary>
    /// Passes the whole second list to the list overload of bkd on this list.
    /// </summary>
    internal static unsafe void bbi(ct* __this, ct* pNewList)
    {
        Module1.bkd((CObList*)__this, (CObList*)pNewList);
    }

    internal static unsafe CSdcMonitoringFunction** bbj(cu* __this, __POSITION** rPosition)
    {
        CSdcMonitoringFunction** ReturnValue = (CSdcMonitoringFunction**)Module1.bmi((CObList*)__this, rPosition);
        return ReturnValue;
    }

    /// <summary>
    /// String-list walk with the same node layout as ars: returns the address of the string at node
    /// offset 8 and moves *rPosition to the next node.
    /// </summary>
    internal static unsafe ATL.ag* bbn(CStringList* __this, __POSITION** rPosition)
    {
        CStringList.CNode* cNode = (CStringList.CNode*)*(int*)rPosition;
        if (cNode == null)
        {
            Module1.AfxThrowInvalidArgException();
        }
        *(int*)rPosition = *(int*)cNode;
        ATL.ag* ReturnValue = (ATL.ag*)((int)cNode + 8);
        return ReturnValue;
    }

    /// <summary>
    /// Count at offset 12 and head at offset 4, the same layout as the object list.
    /// </summary>
    internal static unsafe int bbo(CStringList* __this)
    {
        int ReturnValue = *(int*)((int)__this + 12);
        return ReturnValue;
    }

    internal static unsafe __POSITION* bbp(CStringList* __this)
    {
        __POSITION* ReturnValue = *(__POSITION**)((int)__this + 4);
        return ReturnValue;
    }

    internal static unsafe CRuntimeClass* bbr()
    {
        CRuntimeClass* ReturnValue = Module1.bkh();
        return ReturnValue;
    }

    internal static unsafe CArchive* aqr(CArchive* ar, CSdcMonitoringFunction** pOb)
    {
        *(int*)pOb = (int)Module1.bkg(ar, Module1.bbs());
        CArchive* ReturnValue = ar;
        return ReturnValue;
    }

    /// <summary>
    /// Calls bjy on the string at offset 4 of the support object.
    /// </summary>
    internal static unsafe void bbz(CSdcSupport* __this)
    {
        Module1.bjy((ATL.ag*)((int)__this + 4));
    }

    /// <summary>
    /// Points the wrapper's interface slot at offset 4 at a_pISdc. ata and atb then use it.
    /// </summary>
    internal static unsafe void bcb(CCommunicationWrapper* __this, IXRIRIO.SdcCOMInterface.ISdcCOMInterface a_pISdc)
    {
        Module1.aub((ai*)((int)__this + 4), a_pISdc);
    }

    /// <summary>
    /// Event field layout: window handle at offset 4, message id at 8, wParam at 12, lParam at 16,
    /// a uint at 20 and a data pointer at 24.
    /// </summary>
    internal static unsafe HWND__* bcc(CSdcEvent* __this)
    {
        HWND__* ReturnValue = *(HWND__**)((int)__this + 4);
        return ReturnValue;
    }

    internal static unsafe void bcd(CSdcEvent* __this, HWND__* a_hWnd)
    {
        *(int*)((int)__this + 4) = (int)a_hWnd;
    }

    internal static unsafe uint bce(CSdcEvent* __this)
    {
        uint ReturnValue = (uint)(*(int*)((int)__this + 8));
        return ReturnValue;
    }

    internal static unsafe void bcf(CSdcEvent* __this, uint a_nWM)
    {
        *(uint*)((int)__this + 8) = a_nWM;
    }

    internal static unsafe uint bcg(CSdcEvent* __this)
    {
        uint ReturnValue = (uint)(*(int*)((int)__this + 20));
        return ReturnValue;
    }

    internal static unsafe void* bch(CSdcEvent* __this)
    {
        void* ReturnValue = *(void**)((int)__this + 24);
        return ReturnValue;
    }

    internal static unsafe void bci(CSdcEvent* __this, void* a_pData)
    {
        *(int*)((int)__this + 24) = (int)a_pData;
    }

    /// <summary>
    /// Sets the byte at offset 42, which bck reads. ard clears the same byte each time it starts a
    /// request.
    /// </summary>
    internal static unsafe void bcj(CCommunicationGroup* __this)
    {
        *(sbyte*)((int)__this + 42) = 1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bck(CCommunicationGroup* __this)
    {
        bool ReturnValue = *(sbyte*)((int)__this + 42) != 0;
        return ReturnValue;
    }

    /// <summary>
    /// Sets the byte at offset 41. bcm reads it, and nothing here clears it.
    /// </summary>
    internal static unsafe void bcl(CCommunicationGroup* __this)
    {
        *(sbyte*)((int)__this + 41) = 1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bcm(CCommunicationGroup* __this)
    {
        bool ReturnValue = *(sbyte*)((int)__this + 41) != 0;
        return ReturnValue;
    }

    /// <summary>
    /// Type code that ard, arh and ari switch on. Values 3 to 6 select device calls, and 1 records
    /// a list position.
    /// </summary>
    internal static unsafe void bcn(CCommunicationGroup* __this, uint a_nType)
    {
        *(uint*)((int)__this + 36) = a_nType;
    }

    internal static unsafe uint bco(CCommunicationGroup* __this)
    {
        uint ReturnValue = (uint)(*(int*)((int)__this + 36));
        return ReturnValue;
    }

    internal static unsafe void bcp(CCommunicationGroup* __this, int a_nMessageCode)
    {
        *(int*)((int)__this + 52) = a_nMessageCode;
    }

    internal static unsafe int bcq(CCommunicationGroup* __this)
    {
        int ReturnValue = *(int*)((int)__this + 52);
        return ReturnValue;
    }

    /// <summary>
    /// Cycle time in milliseconds for arj. Zero means every arj call reports due.
    /// </summary>
    internal static unsafe void bcr(CCommunicationGroup* __this, int a_nCycleTime)
    {
        *(int*)((int)__this + 56) = a_nCycleTime;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bcs(CSdcSupport* __this)
    {
        bool ReturnValue = *(sbyte*)((int)__this + 12) != 0;
        return ReturnValue;
    }

    /// <summary>
    /// Reads the first byte of the support object as an unsigned value.
    /// </summary>
    internal static unsafe byte bct(CSdcSupport* __this)
    {
        byte ReturnValue = *(byte*)__this;
        return ReturnValue;
    }

    internal static unsafe int bcv(CSdcSupport* __this)
    {
        int ReturnValue = *(int*)((int)__this + 8);
        return ReturnValue;
    }

    internal static unsafe byte bcx(CSdcThread* __this)
    {
        byte ReturnValue = *(byte*)((int)__this + 44);
        return ReturnValue;
    }

    /// <summary>
    /// These four wrappers cast a typed list to its base list and call bkf on it.
    /// </summary>
    internal static unsafe void bda(db* __this)
    {
        bdc((de*)__this);
    }

    internal static unsafe void bdb(dd* __this)
    {
        bdd((df*)__this);
    }

    internal static unsafe void bdc(de* __this)
    {
        Module1.bkf((CObList*)__this);
    }

    internal static unsafe void bdd(df* __this)
    {
        Module1.bkf((CObList*)__this);
    }

    internal static unsafe void bdh(cc* __this)
    {
        bdi((cd*)__this);
    }

    internal static unsafe void bdi(cd* __this)
    {
        Module1.bkf((CObList*)__this);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bdp(CSdcThread* __this)
    {
        bool ReturnValue = *(sbyte*)((int)__this + 46) != 0;
        return ReturnValue;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bdq(CSdcThread* __this)
    {
        bool ReturnValue = *(sbyte*)((int)__this + 47) != 0;
        return ReturnValue;
    }

    /// <summary>
    /// Asks the protocol adapter of the interface at offset 76 whether the server is connected. Any
    /// managed exception leads to false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bdu(CSdcThread* __this)
    {
        bool ReturnValue;
        try
        {
            ReturnValue = Module1.aud((ai*)((int)__this + 76)).getProtocolAdapter()
                .isServerConnected();
            return ReturnValue;
        }
        catch (System.Exception)
        {
        }
        ReturnValue = false;
        return ReturnValue;
    }

    /// <summary>
    /// Sends the language code to the managed interface first and stores it at offset 84 only if
    /// that call succeeds, so the stored code matches what the interface accepted. Exceptions are
    /// swallowed.
    /// </summary>
    internal static unsafe void bdw(CSdcThread* __this, ATL.ag* a_strLanguageCode)
    {
        try
        {
            Module1.aud((ai*)((int)__this + 76))
                .setLanguage(new string((char*)Module1.bjw((ATL.bn*)a_strLanguageCode)));
            Module1.bki((ATL.ag*)((int)__this + 84), a_strLanguageCode);
        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// Reports a read error with the text at offset 116, the item id and the status. No exception
    /// handling, so managed errors reach the caller.
    /// </summary>
    internal static unsafe void bel(CSdcThread* __this, ATL.ag* a_strItemID, byte a_nStatus)
    {
        Module1.aud((ai*)((int)__this + 76)).showReadError(
            new string((char*)Module1.bjw((ATL.bn*)((int)__this + 116))),
            new string((char*)Module1.bjw((ATL.bn*)a_strItemID)), a_nStatus);
    }

    /// <summary>
    /// Write-error counterpart of bel, with the same arguments.
    /// </summary>
    internal static unsafe void bem(CSdcThread* __this, ATL.ag* a_strItemID, byte a_nStatus)
    {
        Module1.aud((ai*)((int)__this + 76)).showWriteError(
            new string((char*)Module1.bjw((ATL.bn*)((int)__this + 116))),
            new string((char*)Module1.bjw((ATL.bn*)a_strItemID)), a_nStatus);
    }

    /// <summary>
    /// Returns true when bkb reports a zero result for the string and the raw buffer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ark(ATL.ag* str1, char* psz2)
    {
        int num;
        num = (Module1.bkb(str1, psz2) == 0) ? 1 : 0;
        bool ReturnValue = num != 0;
        return ReturnValue;
    }

    internal static unsafe __POSITION* beu(db* __this, CCommunicationGroup* newElement)
    {
        __POSITION* ReturnValue = Module1.bkd((CObList*)__this, (CObject*)newElement);
        return ReturnValue;
    }

    /// <summary>
    /// bev advances the position like bmi. bew reads at a fixed position like bmj.
    /// </summary>
    internal static unsafe CCommunicationGroup** bev(de* __this, __POSITION** rPosition)
    {
        CCommunicationGroup** ReturnValue = (CCommunicationGroup**)Module1.bmi((CObList*)__this, rPosition);
        return ReturnValue;
    }

    internal static unsafe CCommunicationGroup** bew(de* __this, __POSITION* position)
    {
        CCommunicationGroup** ReturnValue = (CCommunicationGroup**)Module1.bmj((CObList*)__this, position);
        return ReturnValue;
    }

    /// <summary>
    /// Slot lifecycle for a boxed value type: bex allocates, bez sets the target, bfa reads it and
    /// bey frees it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe dg* bex(dg* __this)
    {
        System.IntPtr intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(int*)__this = (int)intPtr.ToPointer();
        return __this;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void bey(dg* __this)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)__this);
        ((System.Runtime.InteropServices.GCHandle)intPtr).Free();
        *(int*)__this = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe dg* bez(dg* __this, System.ValueType t)
    {
        dg* ReturnValue;
        System.IntPtr intPtr = new System.IntPtr(*(int*)__this);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        handle.Target = (object)t;
        ReturnValue = __this;
        return ReturnValue;
    }

    internal static unsafe System.ValueType bfa(dg* __this)
    {
        System.ValueType ReturnValue;
        System.IntPtr intPtr = new System.IntPtr(*(int*)__this);
        ReturnValue = (System.ValueType)((System.Runtime.InteropServices.GCHandle)intPtr).Target;
        return ReturnValue;
    }

    internal static unsafe __POSITION* bfc(dd* __this, CSdcEvent* newElement)
    {
        __POSITION* ReturnValue = Module1.bkd((CObList*)__this, (CObject*)newElement);
        return ReturnValue;
    }

    /// <summary>
    /// Calls blk on the event list and casts the result to an event pointer.
    /// </summary>
    internal static unsafe CSdcEvent* bfd(df* __this)
    {
        CSdcEvent* ReturnValue = (CSdcEvent*)Module1.blk((CObList*)__this);
        return ReturnValue;
    }

    internal static unsafe CSdcEvent** bfe(df* __this, __POSITION** rPosition)
    {
        CSdcEvent** ReturnValue = (CSdcEvent**)Module1.bmi((CObList*)__this, rPosition);
        return ReturnValue;
    }

    /// <summary>
    /// Passes the whole second parameter list to the list overload of bkd on this list.
    /// </summary>
    internal static unsafe void bfg(cc* __this, cc* pNewList)
    {
        Module1.bkd((CObList*)__this, (CObList*)pNewList);
    }

    internal static unsafe CParameterData* bfh(cd* __this)
    {
        CParameterData* ReturnValue = (CParameterData*)Module1.blk((CObList*)__this);
        return ReturnValue;
    }

    /// <summary>
    /// String-list GetAt by reference: returns the string inside the node at the given position and
    /// leaves the position unchanged.
    /// </summary>
    internal static unsafe ATL.ag* bfr(CStringList* __this, __POSITION* position)
    {
        CStringList.CNode* cNode = (CStringList.CNode*)position;
        if (cNode == null)
        {
            Module1.AfxThrowInvalidArgException();
        }
        ATL.ag* ReturnValue = (ATL.ag*)((int)cNode + 8);
        return ReturnValue;
    }

    /// <summary>
    /// Returns the string in the tail node; the tail pointer is at offset 8 of the list. The list
    /// must be non-empty, because the tail is used without a check.
    /// </summary>
    internal static unsafe ATL.ag* bfs(CStringList* __this)
    {
        ATL.ag* ReturnValue = (ATL.ag*)(*(int*)((int)__this + 8) + 8);
        return ReturnValue;
    }

    /// <summary>
    /// Same held-service test as azx: the id at offset 4 is -1 when nothing is held.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool bfv(CSdcVideo* __this)
    {
        int num;
        num = ((*(int*)((int)__this + 4) != -1) ? 1 : 0);
        bool ReturnValue = num != 0;
        return ReturnValue;
    }

    /// <summary>
    /// Same release rule as azz: the interface is asked to release only when a_bReleaseAS is true,
    /// and the id becomes -1 either way.
    /// </summary>
    internal static unsafe void bfx(CSdcVideo* __this, [MarshalAs(UnmanagedType.U1)] bool a_bReleaseAS)
    {
        if (!Module1.bfv(__this))
        {
            return;
        }
        if (a_bReleaseAS)
        {
            int num = *(int*)((int)__this + 4);
            Module1.aud((ai*)__this).releaseAdditonalService(num);
        }
        *(int*)((int)__this + 4) = -1;
    }

    internal static unsafe void bfy(CSdcVideo* __this, IXRIRIO.SdcCOMInterface.ISdcCOMInterface a_pISdc)
    {
        Module1.aub((ai*)__this, a_pISdc);
    }

    internal static unsafe CRuntimeClass* bfz()
    {
        CRuntimeClass* ReturnValue = Module1.blg();
        return ReturnValue;
    }

    /// <summary>
    /// Copies the item id into the string at offset 4 of the item.
    /// </summary>
    internal static unsafe void bgh(CCommunicationItem* __this, ATL.ag* a_strItemID)
    {
        Module1.bki((ATL.ag*)((int)__this + 4), a_strItemID);
    }

    internal static unsafe CRuntimeClass* bgi()
    {
        CRuntimeClass* ReturnValue = Module1.blu();
        return ReturnValue;
    }

    /// <summary>
    /// Binds three controls (5006, 5007 and 5008, at offsets 372, 464 and 552) and two text fields
    /// (4003 at offset 456 and 4004 at offset 460) after the no-op base exchange.
    /// </summary>
    internal static unsafe void bgo(CTravelTimeExDlg* __this, CDataExchange* pDX)
    {
        Module1.aqg((CWnd*)__this, pDX);
        Module1.DDX_Control(pDX, 5006, (CWnd*)((int)__this + 372));
        Module1.DDX_Text(pDX, 4003, (ATL.ag*)((int)__this + 456));
        Module1.DDX_Control(pDX, 5007, (CWnd*)((int)__this + 464));
        Module1.DDX_Control(pDX, 5008, (CWnd*)((int)__this + 552));
        Module1.DDX_Text(pDX, 4004, (ATL.ag*)((int)__this + 460));
    }

    internal static unsafe AFX_MSGMAP* bgt(CTravelTimeExDlg* __this)
    {
        AFX_MSGMAP* ReturnValue = Module1.bgu();
        return ReturnValue;
    }

    /// <summary>
    /// Sets the byte at offset 353, then calls blq with 0 on the control at offset 552.
    /// </summary>
    internal static unsafe void bgx(CTravelTimeExDlg* __this)
    {
        *(sbyte*)((int)__this + 353) = 1;
        Module1.blq((CWnd*)((int)__this + 552), 0);
    }

    /// <summary>
    /// When the bytes at offsets 116 and 360 are both zero, it ends the dialog through blo if the
    /// byte at 368 is set and through bjm otherwise. In every case it then sets the byte at 352.
    /// </summary>
    internal static unsafe void bgy(CTravelTimeExDlg* __this)
    {
        if ((*(byte*)((int)__this + 116) == 0) && (*(byte*)((int)__this + 360) == 0))
        {
            if (*(byte*)((int)__this + 368) != 0)
            {
                Module1.blo((CDialog*)__this);
            }
            else
            {
                Module1.bjm((CDialog*)__this);
            }
        }
        *(sbyte*)((int)__this + 352) = 1;
    }

    /// <summary>
    /// Calls bln and then stops timer id 3 on the dialog's window.
    /// </summary>
    internal static unsafe void bhb(CTravelTimeExDlg* __this)
    {
        Module1.bln((CWnd*)__this);
        Module1.aqd((CWnd*)__this, 3u);
    }

    /// <summary>
    /// Returns the address of the head element's data slot. The list must be non-empty, because bhe
    /// uses the head pointer at offset 4 without a check.
    /// </summary>
    internal static unsafe CCommunicationItem** bhd(br* __this)
    {
        CCommunicationItem** ReturnValue = (CCommunicationItem**)Module1.bhe((CObList*)__this);
        return ReturnValue;
    }

    internal static unsafe CObject** bhe(CObList* __this)
    {
        CObject** ReturnValue = (CObject**)(*(int*)((int)__this + 4) + 8);
        return ReturnValue;
    }

    internal static unsafe void bhj(CZenvitec5724App* __this)
    {
        Module1.aza((CModuleApp*)__this);
    }

    /// <summary>
    /// Records whether this is a module DLL at offset 0 and the instance handle at offset 4. It
    /// runs InternalDllMain with reason 1 only for a module DLL, and bhn runs reason 0 under the
    /// same flag, so the two calls pair up.
    /// </summary>
    internal static unsafe PostDllMain* bhm(PostDllMain* __this)
    {
        *(int*)__this = 0;
        *(int*)__this = Module1.AfxIsModuleDll();
        HINSTANCE__* handle = Module1.AfxGetInstanceHandleHelper();
        *(HINSTANCE__**)((int)__this + 4) = handle;
        if (*(int*)__this != 0)
        {
            Module1.InternalDllMain(handle, 1u, null);
        }
        return __this;
    }

    internal static unsafe void bhn(PostDllMain* __this)
    {
        if (*(int*)__this != 0)
        {
            Module1.InternalDllMain(*(HINSTANCE__**)((int)__this + 4), 0u, null);
        }
    }

    internal static unsafe PostRawDllMain* bhq(PostRawDllMain* __this)
    {
        Module1.RawDllMain(null, 1u, null);
        return __this;
    }

    /// <summary>
    /// Runs RawDllMain with reason 1 and registers bhs with _atexit_m, so reason 0 runs when the
    /// exit list is processed.
    /// </summary>
    internal static unsafe void bhr()
    {
        Module1.RawDllMain(null, 1u, null);
        Module1._atexit_m((delegate*<void>)(&bhs));
    }

    internal static unsafe void bhs()
    {
        Module1.RawDllMain(null, 0u, null);
    }

    /// <summary>
    /// Returns true when __native_dllmain_reason is still uint.MaxValue, or when
    /// __native_vcclrit_reason is not uint.MaxValue. Otherwise it returns true only when the
    /// dllmain reason is neither 1 nor 0. For example, with a dllmain reason of 2 and the other at
    /// MaxValue the result is true; with a dllmain reason of 1 it is false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bht()
    {
        int num3;
        if (__native_dllmain_reason != uint.MaxValue)
        {
            num3 = 1;
        }
        else
        {
            num3 = 0;
        }
        if ((byte)num3 == 0)
        {
            return true;
        }
        int num2;
        if (__native_vcclrit_reason != uint.MaxValue)
        {
            num2 = 1;
        }
        else
        {
            num2 = 0;
        }
        if ((byte)num2 != 0)
        {
            return true;
        }
        int num;
        if ((byte)(__native_dllmain_reason == 1u ? 1 : 0) == 0 &&
            (byte)(__native_dllmain_reason == 0u ? 1 : 0) == 0)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (byte)num != 0;
    }

    internal static unsafe int bhu(void* cookie)
    {
        System.GC.KeepAlive(2147483647);
        return 0;
    }

    /// <summary>
    /// True when bhv holds and aoi is not set, or when bhw holds, aok is not set and the native
    /// startup state is still zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bhx()
    {
        int num;
        if ((bhv() && !aoi) || (bhw() && !aok && (int)__native_startup_state == 0))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (byte)num != 0;
    }

    /// <summary>
    /// The resets from bhz to bif each return one static field to zero, false or its default value.
    /// </summary>
    internal static void bhz()
    {
        aoa = 0;
    }

    internal static void bia()
    {
        anq = 0;
    }

    internal static void bib()
    {
        anv = false;
    }

    internal static void bic()
    {
        aod = default(b.Progress.State);
    }

    internal static void bid()
    {
        any = default(b.Progress.State);
    }

    internal static void bie()
    {
        aog = default(b.Progress.State);
    }

    internal static void bif()
    {
        ant = default(b.Progress.State);
    }

    /// <summary>
    /// Stores a failure message in the language-support slot before calling bhy, so a failure in
    /// bhy can be reported with that text.
    /// </summary>
    internal static unsafe void bih(b.LanguageSupport* __this)
    {
        Module1.bix((dt*)__this,
            "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        Module1.bhy();
    }

    /// <summary>
    /// Sets the message for the unload-registration step, then passes biq to bly as an
    /// EventHandler.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void bil(b.LanguageSupport* __this)
    {
        Module1.bix((dt*)__this,
            "The C++ module failed to load during registration for the unload events.\n");
        Module1.bly(new System.EventHandler(Module1.biq));
    }

    internal static void bin()
    {
        Module1._app_exit_callback();
    }

    /// <summary>
    /// Runs the exit callbacks and clears aoi. If aoo is set, it also runs _cexit, returns the
    /// native startup state to uninitialized and clears aoo. It then clears aok and returns 0.
    /// </summary>
    internal static unsafe int bio(void* cookie)
    {
        Module1._exit_callback();
        aoi = false;
        if (aoo)
        {
            Module1._cexit();
            __native_startup_state = __enative_startup_state.@__uninitialized;
            aoo = false;
        }
        aok = false;
        return 0;
    }

    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static void biq(object source, System.EventArgs arguments)
    {
        // The handler works only when aoa is non-zero. Interlocked.Exchange lets exactly one
        // caller pass the anq gate, even if several unload or exit events arrive.
        if ((aoa != 0) && (System.Threading.Interlocked.Exchange(ref anq, 1) == 0))
        {
            // The decrement of aol is captured before the callbacks run, so only the caller that
            // takes the count to zero goes on to call bip.
            bool num = System.Threading.Interlocked.Decrement(ref aol) == 0;
            Module1._app_exit_callback();
            if (num ? true : false)
            {
                Module1.bip();
            }
        }
    }

    /// <summary>
    /// Undoes a registration after a failed load: decrements aol, runs the exit callbacks through
    /// bin, and calls bip if this was the last registration. A failure during cleanup is passed to
    /// blx together with the original exception.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void bir(b.LanguageSupport* __this, System.Exception innerException)
    {
        try
        {
            bool isLast = System.Threading.Interlocked.Decrement(ref aol) == 0;
            Module1.bin();
            if (isLast)
            {
                Module1.bip();
            }
        }
        catch (System.Exception ex)
        {
            Module1.blx(innerException, ex);
        }
        catch
        {
            Module1.blx(innerException, null);
        }
    }

    /// <summary>
    /// Load sequence: stores a generic failure message, counts one registration in aol, and then
    /// runs bim. On any exception it undoes the registration only if it had been counted, and then
    /// passes the stored message and the exception to blv.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void bis(b.LanguageSupport* __this)
    {
        bool registered = false;
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            Module1.bix((dt*)__this, "The C++ module failed to load.\n");
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // The increment sits in a finally block, which a thread abort cannot interrupt, so
                // aol and registered stay consistent with each other.
                System.Threading.Interlocked.Increment(ref aol);
                registered = true;
            }
            Module1.bim(__this);
        }
        catch (System.Exception ex)
        {
            if (registered)
            {
                Module1.bir(__this, ex);
            }
            Module1.blv(Module1.biy((dt*)__this), ex);
        }
        catch
        {
            if (registered)
            {
                Module1.bir(__this, null);
            }
            Module1.blv(Module1.biy((dt*)__this), (System.Exception)null);
        }
    }

    /// <summary>
    /// bit and biu allocate and free the message slot of the language-support object through biv
    /// and biw.
    /// </summary>
    internal static unsafe b.LanguageSupport* bit(b.LanguageSupport* __this)
    {
        Module1.biv((dt*)__this);
        return __this;
    }

    internal static unsafe void biu(b.LanguageSupport* __this)
    {
        Module1.biw((dt*)__this);
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe dt* biv(dt* __this)
    {
        System.IntPtr intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(int*)__this = (int)intPtr.ToPointer();
        return __this;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void biw(dt* __this)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)__this);
        ((System.Runtime.InteropServices.GCHandle)intPtr).Free();
        *(int*)__this = 0;
    }

    /// <summary>
    /// Sets the target of the slot's existing handle to the message string. biy reads it back for
    /// error reports.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe dt* bix(dt* __this, string t)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)__this);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)intPtr;
        handle.Target = (object)t;
        return __this;
    }

    internal static unsafe string biy(dt* __this)
    {
        System.IntPtr intPtr = new System.IntPtr(*(int*)__this);
        return (string)((System.Runtime.InteropServices.GCHandle)intPtr).Target;
    }

    /// <summary>
    /// Rebuilds a GCHandle from the raw value in aov and returns it boxed, or null when aov is
    /// null.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe System.ValueType bja()
    {
        if (aov != null)
        {
            System.IntPtr intPtr = new System.IntPtr(aov);
            return (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
        }
        return null;
    }

    /// <summary>
    /// True when bjc returns a lock object, which is the test for whether the shared lock exists.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bje()
    {
        int num;
        if (bjc() == null)
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        return (byte)num != 0;
    }

    /// <summary>
    /// Creates the shared lock on first use: clears aov, hands a new object to bjb and starts the
    /// count at 0. Each call then adds one to aow, so every bjf needs a matching bjj.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void bjf()
    {
        if (!bje())
        {
            object lockObject = new object();
            aov = null;
            bjb(lockObject);
            aow = 0;
        }
        aow = aow + 1;
    }

    /// <summary>
    /// Enters the shared lock only when it exists, and returns whether it was entered so the caller
    /// knows whether to call bjh.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bjg()
    {
        bool entered = false;
        if (bje())
        {
            System.Threading.Monitor.Enter(bjc());
            entered = true;
        }
        return entered;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bjh()
    {
        bool exited = false;
        if (bje())
        {
            System.Threading.Monitor.Exit(bjc());
            exited = true;
        }
        return exited;
    }

    /// <summary>
    /// Makes sure the lock exists and holds one reference, then reports whether it is present.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool bji()
    {
        bjf();
        return bje();
    }

    /// <summary>
    /// Drops one reference. When aow reaches zero, bjd runs.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static void bjj()
    {
        aow = aow - 1;
        if (aow == 0)
        {
            bjd();
        }
    }

    /// <summary>
    /// Allocates 128 bytes for 32 function pointers of 4 bytes each, stores the start in encoded
    /// form, and sets the end equal to the start, so the list is empty. It returns 1 only when bji
    /// reports the lock.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        bool flag = true;
        int num = 0;
        // Comparing with a local true is the same as testing bji() directly.
        if (bji() == flag)
        {
            System.IntPtr intPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            aot = (delegate*<void>*)Module1._encode_pointer(intPtr.ToPointer());
            aou = aot;
            aos = 32u;
            num = 1;
        }
        return num;
    }

    /// <summary>
    /// Per-domain version of _initatexit_m with the same 128-byte, 32-entry list. It returns 1 even
    /// when bji fails and nothing is allocated.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        bool flag = true;
        if (bji() == flag)
        {
            System.IntPtr intPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)Module1._encode_pointer(intPtr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static System.ModuleHandle bjk()
    {
        return typeof(b.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the function-pointer value as a metadata method token, resolves it in the module that
    /// contains b.ThisModule, and returns that method's native entry point.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe delegate*<void*> bjl(delegate*<void*> methodToken)
    {
        return (delegate*<void*>)bjk().ResolveMethodHandle((int)(void*)methodToken)
            .GetFunctionPointer().ToPointer();
    }
}
