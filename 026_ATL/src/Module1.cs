/*
 * Gathers, in one static partial class, the native entry points and pointer-level helpers a
 * mixed-mode module uses: platform-invoke declarations for text, collection, registry,
 * serial-port, COM and runtime functions, then small wrappers that read and write native objects
 * at fixed byte offsets. Objects arrive as raw pointers, and the helpers reach fields by adding
 * offsets and casting through int, so pointers are treated as 4 bytes wide. The serial and
 * controller helpers share per-object state: a mode byte, a pending-byte counter, a port handle
 * and a retry limit. The retry loops depend on SetShortTimeouts or SetLongTimeouts having set that
 * limit. The last part handles module load and unload: a GC handle holds a stage message for error
 * reports, the amt counter is raised on load and lowered on unload so bhh runs when it reaches 0,
 * and an exit flag makes the unload handler act once.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using ATL;

internal partial class Module1
{
    /// <summary>
    /// HRESULT that ThrowIfFailed sends to AfxThrowMemoryException instead of AfxThrowOleException;
    /// AssignBstr passes it when a copy of a non-empty string comes back empty.
    /// </summary>
    private const int OutOfMemoryResult = -2147024882;

    /// <summary>
    /// Set to 1 by OnDomainUnload through Interlocked.Exchange, so only the first call that sees 0
    /// runs the exit callback; ResetExitHandled puts it back to 0. FixedAddressValueType keeps this
    /// and the other statics here at one address, so native code can hold pointers to them.
    /// </summary>
    [FixedAddressValueType]
    internal static int ExitHandled;

    /// <summary>
    /// Progress marker; like UnloadState, ExitState and RegisterState below, it is written in this
    /// code only by its Reset method, which sets NotStarted.
    /// </summary>
    [FixedAddressValueType]
    internal static b.Progress.State LoadState;

    /// <summary>
    /// Written here only by ClearShutdownRequested, which sets it to false.
    /// </summary>
    [FixedAddressValueType]
    internal static bool ShutdownRequested;

    [FixedAddressValueType]
    internal static b.Progress.State UnloadState;

    /// <summary>
    /// Gate for OnDomainUnload: while it is 0 the handler does nothing. ResetUnloadHookCount sets
    /// it to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int UnloadHookEnabled;

    [FixedAddressValueType]
    internal static b.Progress.State ExitState;

    [FixedAddressValueType]
    internal static b.Progress.State RegisterState;

    /// <summary>
    /// Capacity in entries of the app-domain exit table; _initatexit_app_domain sets 32 for its
    /// 128-byte block at 4 bytes per pointer.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// Start of the app-domain exit table, stored in the form _encode_pointer returns, so it has to
    /// pass through _decode_pointer before use as an address.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// End marker of the same table; it starts equal to the begin pointer, which means the table
    /// holds no entries yet.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Raw GCHandle value for the cookie object. GetCookieValue turns it back into a GCHandle when
    /// it is non-null, and SetCookieValue and EnsureCookieValue clear it before calling bhu.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static void* GcHandleCookie;

    /// <summary>
    /// Nesting count for the cookie: EnsureCookieValue raises it and the two DecrementLockDepth
    /// methods lower it, calling bhw when it reaches 0. Raises and lowers must pair up, or bhw runs
    /// too early or not at all.
    /// </summary>
    [FixedAddressValueType]
    internal static int LockDepth;

    /// <summary>
    /// ThisCall declarations take the native object as their first pointer argument, the way a
    /// member function receives its instance; Cdecl and StdCall entries are free functions.
    /// SetLastError makes the runtime keep each call's native error code for
    /// Marshal.GetLastWin32Error.
    /// </summary>
    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern sbyte GetCharAt(TextHandle* p0, int p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern sbyte* GetTextBuffer(TextHandle* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [return: MarshalAs(UnmanagedType.U1)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern bool IsTextEmpty(TextHandle* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern MemoryBlock* AppendText(MemoryBlock* p0, TextHandle* p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int CompareText(MemoryBlock* p0, sbyte* p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int CompareTextNoCase(MemoryBlock* p0, sbyte* p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int FindText(MemoryBlock* p0, sbyte p1, int p2);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int FindText(MemoryBlock* p0, sbyte* p1, int p2);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern MemoryBlock* MidText(MemoryBlock* p0, MemoryBlock* p1, int p2);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern MemoryBlock* MidText(MemoryBlock* p0, MemoryBlock* p1, int p2, int p3);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern MemoryBlock* LeftText(MemoryBlock* p0, MemoryBlock* p1, int p2);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern MemoryBlock* RightText(MemoryBlock* p0, MemoryBlock* p1, int p2);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern MemoryBlock* AssignText(MemoryBlock* p0, char* p1);

    /// <summary>
    /// FormatInt calls this with the destination size fixed at 64.
    /// </summary>
    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int _itoa_s(int _Value, sbyte* _Dest, uint _Size, int _Radix);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern CObList* ConstructObList(CObList* p0, int p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern __POSITION* AddListTail(CObList* p0, CObject* p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern __POSITION* AddListHead(CObList* p0, CObject* p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int RemoveMapKey(CMapStringToOb* p0, sbyte* p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void* memcpy(void* p0, void* p1, uint p2);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void SetObjectAtGrow(CObArray* p0, int p1, CObject* p2);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern byte* _mbsnbcpy(byte* p0, byte* p1, uint p2);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern sbyte* strcpy(sbyte* p0, sbyte* p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void* GetCurrentThread();

    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int SetThreadPriority(void* p0, int p1);

    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void* GetCurrentProcess();

    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int SetPriorityClass(void* p0, uint p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern __POSITION* AddStringTail(CStringList* p0, MemoryBlock* p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void GetNextMapAssoc(CMapStringToOb* p0, __POSITION** p1, MemoryBlock* p2, CObject** p3);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void _free_locale(localeinfo_struct* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern double _atof_l(sbyte* p0, localeinfo_struct* p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern localeinfo_struct* _create_locale(int _Category, sbyte* _Locale);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int LookupMapString(CMapStringToString* p0, sbyte* p1, MemoryBlock* p2);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int LookupWordMap(CMapWordToOb* p0, ushort p1, CObject** p2);

    /// <summary>
    /// Raised by the null and bounds checks in the list and array helpers further down.
    /// </summary>
    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public static extern void AfxThrowInvalidArgException();

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern CObject** GetMapSlot(CMapStringToOb* p0, sbyte* p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void SetStringAtGrow(CStringArray* p0, int p1, MemoryBlock* p2);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void SetObjectArraySize(CObArray* p0, int p1, int p2);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void SetStringArraySize(CStringArray* p0, int p1, int p2);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void DestroyObList(CObList* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern __POSITION* FindString(CStringList* p0, sbyte* p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern __POSITION* FindString(CStringList* p0, MemoryBlock* p1);

    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern uint SleepEx(uint p0, int p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int LookupMapObject(CMapStringToOb* p0, sbyte* p1, CObject** p2);

    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void Sleep(uint p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void RemoveAllMapEntries(CMapStringToOb* p0);

    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern uint GetTickCount();

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void ClearStringList(CStringList* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void* memset(void* p0, int p1, uint p2);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void DeleteException(CException* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int __CxxQueryExceptionSize();

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int __CxxDetectRethrow(void* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int atoi(sbyte* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void ClearStringMap(CMapStringToString* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void ClearObList(CObList* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern CObject** GetWordMapSlot(CMapWordToOb* p0, ushort p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern sbyte* GetTextPointer(TextHandle* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern MemoryBlock* GetStringMapSlot(CMapStringToString* p0, sbyte* p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "??2@YAPAXI@Z", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void* @new(uint p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void DestroyWordMap(CMapWordToOb* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern CMapWordToOb* ConstructWordMap(CMapWordToOb* p0, int p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void DestroyStringList(CStringList* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern CStringList* ConstructStringList(CStringList* p0, int p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void DestroyStringMap(CMapStringToString* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern CMapStringToString* ConstructStringMap(CMapStringToString* p0, int p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void DestroyObjectMap(CMapStringToOb* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern CMapStringToOb* ConstructObjectMap(CMapStringToOb* p0, int p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern MemoryBlock* ConstructText(MemoryBlock* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern TextHandle* ConstructTextHandle(TextHandle* p0, IAtlStringMgr* p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern IAtlStringMgr* AfxGetStringManager();

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int LoadTextResource(MemoryBlock* p0, uint p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern MemoryBlock* AssignText(MemoryBlock* p0, sbyte* p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern MemoryBlock* ConstructText(MemoryBlock* p0, sbyte* p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void EmptyText(TextHandle* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int GetTextLength(TextHandle* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern MemoryBlock* AssignText(MemoryBlock* p0, MemoryBlock* p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void DestroyText(MemoryBlock* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void ReleaseTextBuffer(TextHandle* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern MemoryBlock* ConstructText(MemoryBlock* p0, MemoryBlock* p1);

    /// <summary>
    /// The critical section passed here sits 8 bytes into a CCriticalSection, as LeaveSection
    /// shows.
    /// </summary>
    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void FreeBlock(void* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "??3@YAXPAX@Z", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void delete(void* p0);

    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern CObject* ReadArchiveObject(CArchive* p0, CRuntimeClass* p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void AfxClassInit(CRuntimeClass* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern CRuntimeClass* QueryRuntimeClass();

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern double atof(sbyte* p0);

    [DllImport("ntdll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public static extern int _ismbcdigit(uint p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void* LocalFree(void* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void AfxThrowMemoryException();

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void DestroySyncObject(CSyncObject* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern CSyncObject* ConstructSyncObject(CSyncObject* p0, sbyte* p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern sbyte* StrDupA(sbyte* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern __POSITION* AddStringTail(CStringList* p0, sbyte* p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern MemoryBlock* AppendText(MemoryBlock* p0, sbyte* p1);

    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern uint GetLastError();

    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int CloseHandle(void* p0);

    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int GetExitCodeThread(void* p0, uint* p1);

    /// <summary>
    /// Registry calls; the CRegistry helpers pass the key handle stored at offset 16 of the object.
    /// </summary>
    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int RegDeleteKeyA(HKEY__* p0, sbyte* p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int RegDeleteValueA(HKEY__* p0, sbyte* p1);

    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern uint ExpandEnvironmentStringsA(sbyte* p0, sbyte* p1, uint p2);

    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int RegQueryValueExA(HKEY__* p0, sbyte* p1, uint* p2, uint* p3, byte* p4, uint* p5);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void ReleaseTextBufferLength(TextHandle* p0, int p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "??2@YAPAXI@Z", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void* AllocateBlock(uint p0);

    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int RegSetValueExA(HKEY__* p0, sbyte* p1, uint p2, uint p3, byte* p4, uint p5);

    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int RegCloseKey(HKEY__* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int RegCreateKeyExA(HKEY__* p0, sbyte* p1, uint p2, sbyte* p3, uint p4, uint p5, _SECURITY_ATTRIBUTES* p6, HKEY__** p7, uint* p8);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int RegOpenKeyExA(HKEY__* p0, sbyte* p1, uint p2, uint p3, HKEY__** p4);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern sbyte* GetTextBuffer(TextHandle* p0, int p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public static extern int rand();

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern long _time64(long* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public static extern void srand(uint p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int LookupWordPointer(CMapWordToPtr* p0, ushort p1, void** p2);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void** GetWordPointerSlot(CMapWordToPtr* p0, ushort p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void ClearWordPointerMap(CMapWordToPtr* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void GetNextWordPointerAssoc(CMapWordToPtr* p0, __POSITION** p1, ushort* p2, void** p3);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void DestroyWordPointerMap(CMapWordToPtr* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern CMapWordToPtr* ConstructWordPointerMap(CMapWordToPtr* p0, int p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void DestroyObjectArray(CObArray* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern CObArray* ConstructObjectArray(CObArray* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void DestroyStringArray(CStringArray* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern CStringArray* ConstructStringArray(CStringArray* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern uint SysStringByteLen(char* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public static extern void AfxThrowOleException(int p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern char* SysAllocStringByteLen(sbyte* p0, uint p1);

    [DllImport("oleaut32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern CException* ConstructException(CException* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern CUsb485* ConstructUsb485(CUsb485* p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern CUsbModb* ConstructUsbModb(CUsbModb* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern MemoryBlock* AssignText(MemoryBlock* p0, byte* p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void ConcatenateText(TextHandle* p0, sbyte* p1, int p2, sbyte* p3, int p4);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern MemoryBlock* ConstructText(MemoryBlock* p0, IAtlStringMgr* p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern IAtlStringMgr* GetTextManager(MemoryBlock* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern MemoryBlock* AppendText(MemoryBlock* p0, sbyte p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int MeasureText(sbyte* p0);

    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int GetCommModemStatus(void* p0, uint* p1);

    [DllImport("user32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int AfxMessageBox(sbyte* p0, uint p1, uint p2);

    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int SetCommTimeouts(void* p0, _COMMTIMEOUTS* p1);

    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int SetCommState(void* p0, _DCB* p1);

    /// <summary>
    /// Serial I/O goes through the Win32 file and comm functions; SetCommState receives the DCB
    /// kept inside a SeriellKomm object.
    /// </summary>
    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void* CreateFileA(sbyte* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int WriteFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int ClearCommError(void* p0, uint* p1, _COMSTAT* p2);

    [DllImport("kernel32", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public unsafe static extern void* _getFiberPtrId();

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public static extern void _amsg_exit(int p0);

    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    public static extern void __security_init_cookie();

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public static extern void ThrowModuleLoadException(string p0, Exception p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public static extern void ThrowModuleLoadException(string p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public static extern void ThrowModuleLoadFailure();

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public static extern void ThrowNestedModuleLoadException(Exception p0, Exception p1);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public static extern void RegisterModuleUninitializer(EventHandler p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public static extern void _cexit();

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public static extern void terminate();

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void* _encode_pointer(void* p0);

    /// <summary>
    /// Counterpart of _encode_pointer, which the exit-table setup uses to store its start pointers
    /// in encoded form.
    /// </summary>
    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void* _decode_pointer(void* p0);

    [DllImport("DONTKNOW.DLL", EntryPoint = "unknown", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [PreserveSig]
    public unsafe static extern void* _encoded_null();

    /// <summary>
    /// Writes the identifier into the text object at offset 4 of the item through AssignText,
    /// replacing the text that was there.
    /// </summary>
    internal unsafe static void SetItemId(CCommunicationItem* e, MemoryBlock* a_strItemID)
    {
        AssignText((MemoryBlock*)((nint)e + 4), a_strItemID);
    }

    /// <summary>
    /// The status is an int at offset 12; SetItemStatus and InitializeItem write the same slot.
    /// </summary>
    internal unsafe static int GetItemStatus(CCommunicationItem* e)
    {
        int p = *(int*)((nint)e + 12);
        return p;
    }

    internal unsafe static void SetItemStatus(CCommunicationItem* e, int a_nStatus)
    {
        *(int*)((nint)e + 12) = a_nStatus;
    }

    /// <summary>
    /// The RemoveAllEntries overloads all end in ClearObList: be goes through the bg overload and
    /// bf through the bh overload, each object treated as a CObList.
    /// </summary>
    internal unsafe static void RemoveAllEntries(be* e)
    {
        RemoveAllEntries((bg*)e);
    }

    internal unsafe static void RemoveAllEntries(bf* e)
    {
        RemoveAllEntries((bh*)e);
    }

    internal unsafe static void RemoveAllEntries(bg* e)
    {
        ClearObList((CObList*)e);
    }

    internal unsafe static void RemoveAllEntries(bh* e)
    {
        ClearObList((CObList*)e);
    }

    /// <summary>
    /// Adds a fixed 4000 to the caller's address. Example: 150 becomes 4150, which the read helpers
    /// below then cast to ushort.
    /// </summary>
    internal unsafe static int ToAbsoluteAddress(CConnection* e, int nAdr)
    {
        int p = nAdr + 4000;
        return p;
    }

    /// <summary>
    /// Addresses above 2000 return 0 without touching pByte. Otherwise the address is shifted by
    /// ToAbsoluteAddress and passed with the int at offset 4 to avs, whose result is returned.
    /// Example: 2000 goes out as 6000, which still fits the ushort cast.
    /// </summary>
    internal unsafe static int ReadByteBlock(CConnection* e, ushort nAdr, byte* pByte)
    {
        int p;
        int s = 0;
        if (nAdr > 2000)
        {
            p = 0;
        }
        else
        {
            // The int at offset 4 of the connection is the first argument to each of these reads.
            s = avs(*(int*)((nint)e + 4), (ushort)ToAbsoluteAddress(e, nAdr), pByte);
            p = s;
        }
        return p;
    }

    /// <summary>
    /// Same guard and shift as ReadByteBlock with limit 2000, reading one word through avq.
    /// </summary>
    internal unsafe static int ReadWordAt(CConnection* e, ushort nAdr, ushort* pWord)
    {
        int p;
        int s = 0;
        if (nAdr > 2000)
        {
            p = 0;
        }
        else
        {
            s = avq(*(int*)((nint)e + 4), (ushort)ToAbsoluteAddress(e, nAdr), pWord);
            p = s;
        }
        return p;
    }

    /// <summary>
    /// Tighter limit: addresses above 999 give 0, so the largest address sent to avj is 4999.
    /// </summary>
    internal unsafe static int ReadWordInRange(CConnection* e, ushort nAdr, ushort* pWord)
    {
        int p;
        int s = 0;
        if (nAdr > 999)
        {
            p = 0;
        }
        else
        {
            s = avj(*(int*)((nint)e + 4), (ushort)ToAbsoluteAddress(e, nAdr), pWord);
            p = s;
        }
        return p;
    }

    /// <summary>
    /// The start may go up to 6000, so at most 10000 reaches avp after the shift. nAnz is passed on
    /// unchecked, so the caller bounds the word count and the size of pWord.
    /// </summary>
    internal unsafe static int ReadWordBlock(CConnection* e, ushort nStartAdr, int nAnz, ushort* pWord)
    {
        int p;
        int s = 0;
        if (nStartAdr > 6000)
        {
            p = 0;
        }
        else
        {
            s = avp(*(int*)((nint)e + 4), (ushort)ToAbsoluteAddress(e, nStartAdr), nAnz, pWord);
            p = s;
        }
        return p;
    }

    /// <summary>
    /// Limit 1899, so the highest start sent to avz is 5899.
    /// </summary>
    internal unsafe static int ReadWordBlockLimited(CConnection* e, ushort nStartAdr, int nAnz, ushort* pWord)
    {
        int p;
        int s = 0;
        if (nStartAdr > 1899)
        {
            p = 0;
        }
        else
        {
            s = avz(*(int*)((nint)e + 4), (ushort)ToAbsoluteAddress(e, nStartAdr), nAnz, pWord);
            p = s;
        }
        return p;
    }

    /// <summary>
    /// Calls azl on the CThreadTimer embedded at offset 60 and reports 1 whatever azl does.
    /// </summary>
    internal unsafe static int StartPollTimer(CConnection* e)
    {
        azl((CThreadTimer*)((nint)e + 60));
        int p = 1;
        return p;
    }

    /// <summary>
    /// Reads the int at offset 16720, the first of the two flags MapAddressForMdb tests.
    /// </summary>
    internal unsafe static int GetMdbFlag(CConnection* e)
    {
        int p = *(int*)((nint)e + 16720);
        return p;
    }

    /// <summary>
    /// When both ints at offsets 16720 and 16724 are 0, the address passes through unchanged;
    /// otherwise bInMDB picks the direction. Example with a flag set: 4500 with bInMDB nonzero
    /// gives 8500, and 4500 with bInMDB 0 gives 500.
    /// </summary>
    internal unsafe static int MapAddressForMdb(CConnection* e, int nAdr, int bInMDB)
    {
        int p;
        int s = nAdr;
        if (*(int*)((nint)e + 16720) == 0 && *(int*)((nint)e + 16724) == 0)
        {
            p = s;
        }
        else if (bInMDB != 0)
        {
            p = s + 4000;
        }
        else
        {
            p = s - 4000;
        }
        return p;
    }

    /// <summary>
    /// Adds bytes 0 through 2043 into a byte accumulator and compares the sum with byte 2044, so
    /// the buffer must hold at least 2045 bytes. Example: bytes 0x80 and 0x90 with all others zero
    /// sum to 0x110, which wraps to 0x10, so byte 2044 must be 0x10 for a result of 1.
    /// </summary>
    internal unsafe static int CheckSumOk(byte* IOField)
    {
        byte p = 0;
        for (int e = 0; e <= 2043; e++)
        {
            // The cast back to byte after each add drops the carry, which makes the sum modulo
            // 256.
            p = (byte)(p + *(byte*)((nint)IOField + e));
        }
        int t;
        if (*(byte*)((nint)IOField + 2044) == p)
        {
            t = 1;
        }
        else
        {
            t = 0;
        }
        int s = t;
        return s;
    }

    /// <summary>
    /// Every branch sets 1, so the result is 1 for any data, position, online flag or g_bDirect
    /// value.
    /// </summary>
    internal unsafe static int OkToWrite(MemoryBlock* sData, int eepPos, int fOnline)
    {
        int e;
        if (fOnline == 0 && g_bDirect == 0)
        {
            if (eepPos == 160)
            {
                e = 1;
            }
            else
            {
                e = 1;
            }
        }
        else
        {
            e = 1;
        }
        return e;
    }

    /// <summary>
    /// Inserts at the head through AddListHead, so the newest online data comes first in
    /// head-to-tail iteration.
    /// </summary>
    internal unsafe static __POSITION* AddOnlineData(be* e, COnlineData* newElement)
    {
        __POSITION* p = AddListHead((CObList*)e, (CObject*)newElement);
        return p;
    }

    /// <summary>
    /// Returns the slot of the node at *rPosition and moves *rPosition on through
    /// GetNextItemPointer; a null position throws.
    /// </summary>
    internal unsafe static COnlineData** GetOnlineDataAtPosition(bg* e, __POSITION** rPosition)
    {
        COnlineData** p = (COnlineData**)GetNextItemPointer((CObList*)e, rPosition);
        return p;
    }

    /// <summary>
    /// Leaves the position as it is and throws only when it is null.
    /// </summary>
    internal unsafe static COnlineData** GetOnlineDataByPosition(bg* e, __POSITION* position)
    {
        COnlineData** p = (COnlineData**)GetNodeData((CObList*)e, position);
        return p;
    }

    /// <summary>
    /// Errors go to the tail through AddListTail, so they stay in arrival order, the opposite of
    /// AddOnlineData.
    /// </summary>
    internal unsafe static __POSITION* AddConnectionError(bf* e, CConnectionError* newElement)
    {
        __POSITION* p = AddListTail((CObList*)e, (CObject*)newElement);
        return p;
    }

    internal unsafe static CConnectionError** GetConnectionErrorAtPosition(bh* e, __POSITION** rPosition)
    {
        CConnectionError** p = (CConnectionError**)GetNextItemPointer((CObList*)e, rPosition);
        return p;
    }

    internal unsafe static CCommunicationItem** GetCommunicationItemAtPosition(bk* e, __POSITION** rPosition)
    {
        CCommunicationItem** p = (CCommunicationItem**)GetNextItemPointer((CObList*)e, rPosition);
        return p;
    }

    /// <summary>
    /// Writes the digits of _Value in base _Radix to _Dest with the size fixed at 64 and passes
    /// back the _itoa_s return code, so _Dest must have room for 64 bytes.
    /// </summary>
    internal unsafe static int FormatInt(int _Value, a.bm* _Dest, int _Radix)
    {
        int e = _itoa_s(_Value, (sbyte*)_Dest, 64u, _Radix);
        return e;
    }

    /// <summary>
    /// This method, AssertObjectValid and SerializeObject have empty bodies, so calling them has no
    /// effect.
    /// </summary>
    internal unsafe static void DumpObject(CObject* e, CDumpContext* dc)
    {
    }

    internal unsafe static void AssertObjectValid(CObject* e)
    {
    }

    internal unsafe static void SerializeObject(CObject* e, CArchive* ar)
    {
    }

    /// <summary>
    /// The stored object pointer sits 8 bytes into a node, after the two 4-byte link fields that
    /// GetNextItemPointer and GetNextObject follow. A null position is rejected through
    /// AfxThrowInvalidArgException before the address is formed.
    /// </summary>
    internal unsafe static CObject** GetNodeData(CObList* e, __POSITION* position)
    {
        if (position == null)
        {
            AfxThrowInvalidArgException();
        }
        CObject** p = (CObject**)((nint)position + 8);
        return p;
    }

    /// <summary>
    /// Checks 0 &lt;= nIndex &lt; count, the count being the int at offset 8, then indexes the data
    /// array whose address is the int at offset 4 in 4-byte steps. Example: index 2 with data at
    /// 0x1000 gives 0x1008.
    /// </summary>
    internal unsafe static CObject** GetElementPointer(CObArray* e, int nIndex)
    {
        if (nIndex < 0 || nIndex >= *(int*)((nint)e + 8))
        {
            AfxThrowInvalidArgException();
        }
        // The arithmetic goes through int, so the array address must fit in 32 bits.
        CObject** p = (CObject**)(*(int*)((nint)e + 4) + nIndex * 4);
        return p;
    }

    internal unsafe static CObject** GetElementAt(CObArray* e, int nIndex)
    {
        CObject** p = GetElementPointer(e, nIndex);
        return p;
    }

    /// <summary>
    /// Count minus one, so an empty array gives -1; the sort cursor helpers and BubbleSortOnline
    /// use this value for their bounds.
    /// </summary>
    internal unsafe static int GetUpperBound(CObArray* e)
    {
        int p = *(int*)((nint)e + 8) - 1;
        return p;
    }

    /// <summary>
    /// Forwards to _mbsnbcpy, copying at most _Count bytes, and returns what _mbsnbcpy returns.
    /// </summary>
    internal unsafe static sbyte* _tcsncpy(sbyte* _Dst, sbyte* _Source, uint _Count)
    {
        sbyte* e = (sbyte*)_mbsnbcpy((byte*)_Dst, (byte*)_Source, _Count);
        return e;
    }

    /// <summary>
    /// Reads the node address from *rPosition, moves *rPosition to the link at offset 0 of that
    /// node and returns the slot at offset 8. Repeated calls walk the chain until that link is 0; a
    /// call with a 0 position throws.
    /// </summary>
    internal unsafe static CObject** GetNextItemPointer(CObList* e, __POSITION** rPosition)
    {
        // The position is read as a 4-byte node address.
        CObList.CNode* p = (CObList.CNode*)(*(int*)rPosition);
        if (p == null)
        {
            AfxThrowInvalidArgException();
        }
        *(int*)rPosition = *(int*)p;
        CObject** s = (CObject**)((nint)p + 8);
        return s;
    }

    /// <summary>
    /// Returns null for an empty map, where the count at offset 12 is 0, and otherwise -1 cast to a
    /// position, a non-null start marker rather than a node address.
    /// </summary>
    internal unsafe static __POSITION* GetMapStartPosition(CMapStringToOb* e)
    {
        int s;
        if (*(int*)((nint)e + 12) == 0)
        {
            s = 0;
        }
        else
        {
            s = -1;
        }
        __POSITION* p = (__POSITION*)s;
        return p;
    }

    /// <summary>
    /// The count lives at offset 12, the same slot IsListEmpty tests.
    /// </summary>
    internal unsafe static int GetListCount(CObList* e)
    {
        int p = *(int*)((nint)e + 12);
        return p;
    }

    /// <summary>
    /// Same walk as GetNextItemPointer for string lists: follows the link at offset 0 and returns
    /// the text stored at offset 8 of the node.
    /// </summary>
    internal unsafe static MemoryBlock* GetNextString(CStringList* e, __POSITION** rPosition)
    {
        CStringList.CNode* p = (CStringList.CNode*)(*(int*)rPosition);
        if (p == null)
        {
            AfxThrowInvalidArgException();
        }
        *(int*)rPosition = *(int*)p;
        MemoryBlock* s = (MemoryBlock*)((nint)p + 8);
        return s;
    }

    /// <summary>
    /// Head node address from offset 4; null means the list is empty, and passing that position to
    /// GetNextString throws.
    /// </summary>
    internal unsafe static __POSITION* GetStringListHeadPosition(CStringList* e)
    {
        __POSITION* p = (__POSITION*)(*(int*)((nint)e + 4));
        return p;
    }

    /// <summary>
    /// Writes the object pointer as a 4-byte int into the slot GetMapSlot returns for the key.
    /// </summary>
    internal unsafe static void SetMapValue(CMapStringToOb* e, sbyte* key, CObject* newValue)
    {
        *(int*)GetMapSlot(e, key) = (int)newValue;
    }

    /// <summary>
    /// Appends by growing at index count: with 3 strings the new one goes to index 3 and 3 is
    /// returned.
    /// </summary>
    internal unsafe static int AppendString(CStringArray* e, MemoryBlock* newElement)
    {
        int p = *(int*)((nint)e + 8);
        SetStringAtGrow(e, p, newElement);
        int s = p;
        return s;
    }

    /// <summary>
    /// Setting the size to 0 with -1 as the grow argument empties the array; RemoveAllStrings below
    /// does the same for strings.
    /// </summary>
    internal unsafe static void RemoveAllObjects(CObArray* e)
    {
        SetObjectArraySize(e, 0, -1);
    }

    internal unsafe static int GetObjectCount(CObArray* e)
    {
        int p = *(int*)((nint)e + 8);
        return p;
    }

    internal unsafe static void RemoveAllStrings(CStringArray* e)
    {
        SetStringArraySize(e, 0, -1);
    }

    /// <summary>
    /// Tests the count at offset 8 and returns 1 or 0 instead of a bool; IsMapEmpty and IsListEmpty
    /// below test offset 12 in the same way.
    /// </summary>
    internal unsafe static int IsStringArrayEmpty(CStringArray* e)
    {
        int s;
        if (*(int*)((nint)e + 8) == 0)
        {
            s = 1;
        }
        else
        {
            s = 0;
        }
        int p = s;
        return p;
    }

    internal unsafe static int IsMapEmpty(CMapStringToOb* e)
    {
        int s;
        if (*(int*)((nint)e + 12) == 0)
        {
            s = 1;
        }
        else
        {
            s = 0;
        }
        int p = s;
        return p;
    }

    internal unsafe static int IsListEmpty(CObList* e)
    {
        int s;
        if (*(int*)((nint)e + 12) == 0)
        {
            s = 1;
        }
        else
        {
            s = 0;
        }
        int p = s;
        return p;
    }

    internal unsafe static __POSITION* GetListHeadPosition(CObList* e)
    {
        __POSITION* p = (__POSITION*)(*(int*)((nint)e + 4));
        return p;
    }

    internal unsafe static int GetMapCount(CMapStringToOb* e)
    {
        int p = *(int*)((nint)e + 12);
        return p;
    }

    /// <summary>
    /// Same slot write as SetMapValue, keyed by a 16-bit word.
    /// </summary>
    internal unsafe static void SetWordMapValue(CMapWordToOb* e, ushort key, CObject* newValue)
    {
        *(int*)GetWordMapSlot(e, key) = (int)newValue;
    }

    /// <summary>
    /// Assigns newValue to the text in the string map's slot for key through AssignText.
    /// </summary>
    internal unsafe static void SetMapString(CMapStringToString* e, sbyte* key, sbyte* newValue)
    {
        AssignText(GetStringMapSlot(e, key), newValue);
    }

    /// <summary>
    /// Pairs with FreeMemory, which releases through delete.
    /// </summary>
    internal unsafe static void* AllocateMemory(uint nSize)
    {
        void* e = @new(nSize);
        return e;
    }

    internal unsafe static IAtlStringMgr* GetStringManager()
    {
        IAtlStringMgr* e = AfxGetStringManager();
        return e;
    }

    /// <summary>
    /// Empty body; GetObjectReference below returns its argument, so neither call changes any
    /// state.
    /// </summary>
    internal unsafe static void ReleaseObject(CObject* e)
    {
    }

    internal unsafe static CObject* GetObjectReference(CObject* e)
    {
        return e;
    }

    internal unsafe static void FreeMemory(void* p)
    {
        delete(p);
    }

    /// <summary>
    /// Clears through ClearObList; RemoveAllItemsFromQueue reaches it by casting the queue node to
    /// bk.
    /// </summary>
    internal unsafe static void RemoveAllItems(bk* e)
    {
        ClearObList((CObList*)e);
    }

    internal unsafe static void RemoveAllItemsFromQueue(IoListNode* e)
    {
        RemoveAllItems((bk*)e);
    }

    /// <summary>
    /// Reports 1 in every case without touching the sync object.
    /// </summary>
    internal unsafe static int UnlockSyncObject(CSyncObject* e, int p, int* s)
    {
        int t = 1;
        return t;
    }

    /// <summary>
    /// The result is whatever asq returns for the section.
    /// </summary>
    internal unsafe static int LockSection(CCriticalSection* e, uint dwTimeout)
    {
        int p = asq(e);
        return p;
    }

    /// <summary>
    /// The Win32 critical section sits 8 bytes into the object, and LeaveCriticalSection requires
    /// that this thread entered it earlier. The method reports 1 afterward.
    /// </summary>
    internal unsafe static int LeaveSection(CCriticalSection* e)
    {
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((nint)e + 8));
        int p = 1;
        return p;
    }

    /// <summary>
    /// Timestamp int at offset 16, the slot InitializeItem writes.
    /// </summary>
    internal unsafe static int GetItemTimeStamp(CCommunicationItem* e)
    {
        int p = *(int*)((nint)e + 16);
        return p;
    }

    /// <summary>
    /// Hands the data to ata, then widens the status byte into the int at offset 12 and stores the
    /// timestamp at offset 16. Example: status 3 and time 1200 leave 3 and 1200 in those two slots.
    /// </summary>
    internal unsafe static void InitializeItem(CCommunicationItem* e, MemoryBlock* a_strData, byte a_nStatus, int a_nTimeStamp)
    {
        ata(e, a_strData);
        *(int*)((nint)e + 12) = a_nStatus;
        *(int*)((nint)e + 16) = a_nTimeStamp;
    }

    internal unsafe static CRuntimeClass* GetRuntimeClass()
    {
        CRuntimeClass* e = QueryRuntimeClass();
        return e;
    }

    /// <summary>
    /// Reads an object of the class atf returns from the archive, stores its pointer as 4 bytes in
    /// *pOb, and returns the archive so reads can be chained.
    /// </summary>
    internal unsafe static CArchive* ReadItemFromArchive(CArchive* ar, CCommunicationItem** pOb)
    {
        *(int*)pOb = (int)ReadArchiveObject(ar, atf());
        CArchive* e = ar;
        return e;
    }

    /// <summary>
    /// True when CompareText returns 0; the second string is read through GetTextPointer by
    /// treating it as a TextHandle.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool AreStringsEqual(MemoryBlock* str1, MemoryBlock* str2)
    {
        int p = (CompareText(str1, GetTextPointer((TextHandle*)str2)) == 0) ? 1 : 0;
        bool e = p != 0;
        return e;
    }

    /// <summary>
    /// Registers pNewClass through AfxClassInit and returns the init object unchanged.
    /// </summary>
    internal unsafe static AFX_CLASSINIT* InitClass(AFX_CLASSINIT* e, CRuntimeClass* pNewClass)
    {
        AfxClassInit(pNewClass);
        return e;
    }

    /// <summary>
    /// Release in destructor form: DestroyText always runs, and when bit 0 of p is set the block
    /// itself is also returned through delete. Example: p = 1 frees the block, while p = 0 only
    /// destroys the contents, as for a text embedded in a larger object. When the block was freed,
    /// the returned pointer must not be dereferenced.
    /// </summary>
    internal unsafe static void* ReleaseText(MemoryBlock* e, uint p)
    {
        DestroyText(e);
        if ((p & 1u) != 0)
        {
            delete((void*)e);
        }
        void* s = (void*)e;
        return s;
    }

    /// <summary>
    /// Items go to the tail, so iterating from the head gives first-in, first-out order.
    /// </summary>
    internal unsafe static __POSITION* AddItemToQueue(IoListNode* e, CCommunicationItem* newElement)
    {
        __POSITION* p = AddListTail((CObList*)e, (CObject*)newElement);
        return p;
    }

    internal unsafe static int GetStringListCount(CStringList* e)
    {
        int p = *(int*)((nint)e + 12);
        return p;
    }

    /// <summary>
    /// Both ReleaseItemByte and ReleaseCacheItem reach the empty ReleaseObject, so neither has any
    /// effect.
    /// </summary>
    internal unsafe static void ReleaseItemByte(ITEM_BYTE* e)
    {
        ReleaseObject((CObject*)e);
    }

    /// <summary>
    /// Subtracts the tick count stored at offset 56 from GetTickCount as unsigned, so the
    /// difference stays right across the 32-bit tick wrap, then converts milliseconds to seconds.
    /// Anything over one second is stale: 1500 ms gives 1.5 and a result of 1, while exactly 1000
    /// ms gives 1.0 and a result of 0.
    /// </summary>
    internal unsafe static int IsOnlineDataStale(COnlineData* e)
    {
        int s;
        if ((float)(double)(uint)((int)GetTickCount() - *(int*)((nint)e + 56)) / 1000.0 > 1.0)
        {
            s = 1;
        }
        else
        {
            s = 0;
        }
        int p = s;
        return p;
    }

    /// <summary>
    /// Reports 1 for every object.
    /// </summary>
    internal unsafe static int IsOnlineDataValid(COnlineData* e)
    {
        int p = 1;
        return p;
    }

    /// <summary>
    /// Like GetNextItemPointer, but follows the link at offset 4 of the node, so the two methods
    /// walk the chain through different links. A null position throws.
    /// </summary>
    internal unsafe static CObject** GetNextObject(CObList* e, __POSITION** rPosition)
    {
        CObList.CNode* p = (CObList.CNode*)(*(int*)rPosition);
        if (p == null)
        {
            AfxThrowInvalidArgException();
        }
        *(int*)rPosition = *(int*)((nint)p + 4);
        CObject** s = (CObject**)((nint)p + 8);
        return s;
    }

    /// <summary>
    /// Takes the head node from offset 4 and adds 8 with no null test, so the list must hold at
    /// least one element.
    /// </summary>
    internal unsafe static CObject** GetListFirstElement(CObList* e)
    {
        CObject** p = (CObject**)(*(int*)((nint)e + 4) + 8);
        return p;
    }

    /// <summary>
    /// The open key handle sits at offset 16. A RegDeleteValueA status of 0 means success and gives
    /// 1; any other status gives 0.
    /// </summary>
    internal unsafe static int DeleteRegistryValue(CRegistry* e, sbyte* pszValue)
    {
        int p;
        if (RegDeleteValueA(*(HKEY__**)((nint)e + 16), pszValue) == 0)
        {
            p = 1;
        }
        else
        {
            p = 0;
        }
        return p;
    }

    /// <summary>
    /// Deletes the subkey pszPath under the handle at offset 16 and maps status 0 to 1 and any
    /// other status to 0.
    /// </summary>
    internal unsafe static int DeleteRegistryKey(CRegistry* e, sbyte* pszPath, int bAdmin)
    {
        int p;
        if (RegDeleteKeyA(*(HKEY__**)((nint)e + 16), pszPath) == 0)
        {
            p = 1;
        }
        else
        {
            p = 0;
        }
        return p;
    }

    /// <summary>
    /// Same bounds check as GetElementPointer; each text object takes 4 bytes of the data array, so
    /// index 3 sits 12 bytes after its start.
    /// </summary>
    internal unsafe static MemoryBlock* GetStringPointer(CStringArray* e, int nIndex)
    {
        if (nIndex < 0 || nIndex >= *(int*)((nint)e + 8))
        {
            AfxThrowInvalidArgException();
        }
        MemoryBlock* p = (MemoryBlock*)(*(int*)((nint)e + 4) + nIndex * 4);
        return p;
    }

    internal unsafe static MemoryBlock* GetStringAt(CStringArray* e, int nIndex)
    {
        MemoryBlock* p = GetStringPointer(e, nIndex);
        return p;
    }

    internal unsafe static int GetStringArrayCount(CStringArray* e)
    {
        int p = *(int*)((nint)e + 8);
        return p;
    }

    /// <summary>
    /// Addresses under 4000 come back unchanged and bLoByte is not written. Higher ones are packed
    /// by the divisor at offset 4: the remainder sets bLoByte and the quotient above 4000 gives the
    /// new address. Example with divisor 2: 4006 has remainder 0 and gives (4006 - 4000) / 2 + 4000
    /// = 4003 with bLoByte 1; 4005 has remainder 1 and gives 4002 with bLoByte 0. The divisor must
    /// be nonzero.
    /// </summary>
    internal unsafe static int MapRegisterAddress(CRegKomWrapper* e, int nAdr, int* bLoByte)
    {
        int p;
        int s;
        int t;
        if (nAdr < 4000)
        {
            t = nAdr;
        }
        else
        {
            s = nAdr % *(int*)((nint)e + 4);
            int r11 = (nAdr - s - 4000) / *(int*)((nint)e + 4) + 4000;
            if (s == 0)
            {
                p = 1;
            }
            else
            {
                p = 0;
            }
            *(int*)bLoByte = p;
            t = r11;
        }
        return t;
    }

    internal unsafe static void ReleaseCacheItem(CACHE_ITEM_BYTE* e)
    {
        ReleaseObject((CObject*)e);
    }

    /// <summary>
    /// Reports 1 for every wrapper.
    /// </summary>
    internal unsafe static int IsWrapperReady(CRegKomWrapper* e)
    {
        int p = 1;
        return p;
    }

    /// <summary>
    /// Reseeds rand on each call from the current time XORed with a rand value, then scales a
    /// number from 0 to 99 across the span. Example: min 100, max 300 and rand() % 100 = 50 give 50
    /// * 200 / 100 + 100 = 200. The result runs from dwMin up to dwMin plus 99 percent of the span,
    /// so dwMax is returned only when it equals dwMin, and dwMax below dwMin wraps the unsigned
    /// span.
    /// </summary>
    internal unsafe static uint GetRandomDelay(CRegKomWrapper* e, uint dwMin, uint dwMax)
    {
        srand((uint)GetCurrentTime64(null) ^ (uint)rand());
        // The multiply comes before the divide in unsigned 32-bit arithmetic, so a span above
        // about 43 million wraps.
        uint p = (uint)(rand() % 100) * (dwMax - dwMin) / 100u + dwMin;
        return p;
    }

    internal unsafe static long GetCurrentTime64(long* _Time)
    {
        long e = _time64(_Time);
        return e;
    }

    /// <summary>
    /// Writes the pointer as a 4-byte int into the slot GetWordPointerSlot returns for the key.
    /// </summary>
    internal unsafe static void SetWordPointerValue(CMapWordToPtr* e, ushort key, void* newValue)
    {
        *(int*)GetWordPointerSlot(e, key) = (int)newValue;
    }

    /// <summary>
    /// Same rule as GetMapStartPosition for the word-to-pointer map: null when the count at offset
    /// 12 is 0, else the -1 marker.
    /// </summary>
    internal unsafe static __POSITION* GetPointerMapStartPosition(CMapWordToPtr* e)
    {
        int s;
        if (*(int*)((nint)e + 12) == 0)
        {
            s = 0;
        }
        else
        {
            s = -1;
        }
        __POSITION* p = (__POSITION*)s;
        return p;
    }

    /// <summary>
    /// Moves the cursor at offset 20 one step and takes the step back if it passed the upper bound,
    /// so the cursor stops on the last element. Example with 3 items: 1 goes to 2, and 2 stays at
    /// 2. On an empty array the bound is -1, and a cursor at 0 returns to 0.
    /// </summary>
    internal unsafe static void MoveNextSortIndex(CSortOnlineArray* e)
    {
        *(int*)((nint)e + 20) = *(int*)((nint)e + 20) + 1;
        if (*(int*)((nint)e + 20) > GetUpperBound((CObArray*)e))
        {
            *(int*)((nint)e + 20) = *(int*)((nint)e + 20) - 1;
        }
    }

    /// <summary>
    /// Puts the cursor back on the first element.
    /// </summary>
    internal unsafe static void ResetSortIndex(CSortOnlineArray* e)
    {
        *(int*)((nint)e + 20) = 0;
    }

    /// <summary>
    /// True when the cursor equals the upper bound; on an empty array that bound is -1, so a cursor
    /// at 0 does not count as being at the end.
    /// </summary>
    internal unsafe static int IsSortAtEnd(CSortOnlineArray* e)
    {
        int s;
        if (*(int*)((nint)e + 20) == GetUpperBound((CObArray*)e))
        {
            s = 1;
        }
        else
        {
            s = 0;
        }
        int p = s;
        return p;
    }

    /// <summary>
    /// Repeats passes over neighbour pairs 0 through upper-1, ORing the results of awl, until a
    /// whole pass in which each awl call returns 0. Arrays with fewer than two elements finish
    /// after one pass with no calls.
    /// </summary>
    internal unsafe static void BubbleSortOnline(CSortOnlineArray* e)
    {
        int s = 1;
        while (s != 0)
        {
            s = 0;
            for (int p = 0; p < GetUpperBound((CObArray*)e); p++)
            {
                s = s | awl(e, p);
            }
        }
    }

    /// <summary>
    /// Appends at index count through SetObjectAtGrow and returns that index; with 5 objects the
    /// new one lands at 5.
    /// </summary>
    internal unsafe static int AppendObject(CObArray* e, CObject* newElement)
    {
        int p = *(int*)((nint)e + 8);
        SetObjectAtGrow(e, p, newElement);
        int s = p;
        return s;
    }

    /// <summary>
    /// String counterpart of MoveNextSortIndex, clamping the cursor at offset 20 with
    /// GetStringUpperBound.
    /// </summary>
    internal unsafe static void MoveNextStringIndex(CSortStringArray* e)
    {
        *(int*)((nint)e + 20) = *(int*)((nint)e + 20) + 1;
        if (*(int*)((nint)e + 20) > GetStringUpperBound((CStringArray*)e))
        {
            *(int*)((nint)e + 20) = *(int*)((nint)e + 20) - 1;
        }
    }

    internal unsafe static void ResetStringSortIndex(CSortStringArray* e)
    {
        *(int*)((nint)e + 20) = 0;
    }

    internal unsafe static int IsStringSortAtEnd(CSortStringArray* e)
    {
        int s;
        if (*(int*)((nint)e + 20) == GetStringUpperBound((CStringArray*)e))
        {
            s = 1;
        }
        else
        {
            s = 0;
        }
        int p = s;
        return p;
    }

    /// <summary>
    /// Same repeat-until-quiet loop as BubbleSortOnline, with awx called for each neighbour pair.
    /// </summary>
    internal unsafe static void BubbleSortStrings(CSortStringArray* e)
    {
        int s = 1;
        while (s != 0)
        {
            s = 0;
            for (int p = 0; p < GetStringUpperBound((CStringArray*)e); p++)
            {
                s = s | awx(e, p);
            }
        }
    }

    /// <summary>
    /// Bounds-checked like GetStringPointer, then overwrites the text at that index through
    /// AssignText; unlike SetStringAtGrow used by AppendString, it does not grow the array.
    /// </summary>
    internal unsafe static void SetStringAt(CStringArray* e, int nIndex, MemoryBlock* newElement)
    {
        if (nIndex < 0 || nIndex >= *(int*)((nint)e + 8))
        {
            AfxThrowInvalidArgException();
        }
        AssignText((MemoryBlock*)(*(int*)((nint)e + 4) + nIndex * 4), newElement);
    }

    internal unsafe static MemoryBlock* GetStringReference(CStringArray* e, int nIndex)
    {
        if (nIndex < 0 || nIndex >= *(int*)((nint)e + 8))
        {
            AfxThrowInvalidArgException();
        }
        MemoryBlock* p = (MemoryBlock*)(*(int*)((nint)e + 4) + nIndex * 4);
        return p;
    }

    /// <summary>
    /// Count minus one; -1 for an empty array keeps the string sort loop from calling awx.
    /// </summary>
    internal unsafe static int GetStringUpperBound(CStringArray* e)
    {
        int p = *(int*)((nint)e + 8) - 1;
        return p;
    }

    /// <summary>
    /// Both branches call native throw helpers: the out-of-memory code goes to
    /// AfxThrowMemoryException and any other code, a success code included, goes to
    /// AfxThrowOleException. AssignBstr and SetVariantFromSource call it only after a failure.
    /// </summary>
    internal static void ThrowIfFailed(int hr)
    {
        if (hr == OutOfMemoryResult)
        {
            AfxThrowMemoryException();
        }
        else
        {
            AfxThrowOleException(hr);
        }
    }

    /// <summary>
    /// Reads the pointer stored in lp as a 4-byte int, hands it to ayy together with this object,
    /// and returns this object for chaining.
    /// </summary>
    [SpecialName]
    internal unsafe static dd* AssignFromPointer(dd* e, dd* lp)
    {
        ayy((eh*)e, *(int*)lp);
        return e;
    }

    /// <summary>
    /// Attaches the interface pointer stored in lp through AttachInterface, which forwards to azd.
    /// </summary>
    [SpecialName]
    internal unsafe static de* AssignFromInterface(de* e, de* lp)
    {
        AttachInterface((df*)e, (IUnknown*)(*(int*)lp));
        return e;
    }

    internal unsafe static void ReleaseInterface(df* e)
    {
        azb((ei*)e);
    }

    /// <summary>
    /// Builds a copy of src with CopyBstr and stores it in this object. A non-empty source with an
    /// empty result means the allocation failed, and ThrowIfFailed raises the memory exception.
    /// </summary>
    [SpecialName]
    internal unsafe static CComBSTR* AssignBstr(CComBSTR* e, CComBSTR* src)
    {
        *(int*)e = (int)CopyBstr(src);
        if (!IsBstrEmpty(src) && IsBstrEmpty(e))
        {
            ThrowIfFailed(OutOfMemoryResult);
        }
        CComBSTR* p = e;
        return p;
    }

    /// <summary>
    /// A null source gives null; otherwise SysAllocStringByteLen builds a new string with the same
    /// byte length as the source, so embedded zero characters are kept.
    /// </summary>
    internal unsafe static char* CopyBstr(CComBSTR* e)
    {
        char* p;
        if (IsBstrEmpty(e))
        {
            p = null;
        }
        else if (*(int*)e != 0)
        {
            p = SysAllocStringByteLen(*(sbyte**)e, SysStringByteLen(*(char**)e));
        }
        else
        {
            p = SysAllocStringByteLen(null, 0u);
        }
        return p;
    }

    /// <summary>
    /// Empty means the stored pointer is 0; an allocated string of length zero counts as non-empty.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsBstrEmpty(CComBSTR* e)
    {
        int s;
        if (*(int*)e == 0)
        {
            s = 1;
        }
        else
        {
            s = 0;
        }
        bool p = s != 0;
        return p;
    }

    /// <summary>
    /// Sets the 2-byte type field to 0, the empty VARIANT type, before copying, so VariantCopy
    /// finds nothing to clear in the destination.
    /// </summary>
    [SpecialName]
    internal unsafe static CComVariant* AssignVariant(CComVariant* e, CComVariant* varSrc)
    {
        *(short*)e = 0;
        SetVariantFromSource(e, (tagVARIANT*)varSrc);
        return e;
    }

    internal unsafe static int CopyVariant(CComVariant* e, tagVARIANT* pSrc)
    {
        int p = VariantCopy((tagVARIANT*)e, pSrc);
        return p;
    }

    /// <summary>
    /// A failed copy turns the variant into an error value, type code 10 with the failing HRESULT
    /// at offset 8, before ThrowIfFailed raises, so a caller that catches the exception finds a
    /// defined variant.
    /// </summary>
    internal unsafe static void SetVariantFromSource(CComVariant* e, tagVARIANT* pSrc)
    {
        int p = CopyVariant(e, pSrc);
        if (p < 0)
        {
            *(short*)e = 10;
            *(int*)((nint)e + 8) = p;
            ThrowIfFailed(p);
        }
    }

    /// <summary>
    /// Copies the 8-byte span value and returns the destination.
    /// </summary>
    [SpecialName]
    internal unsafe static CFileTimeSpan* AssignTimeSpan(CFileTimeSpan* e, CFileTimeSpan* span)
    {
        *(long*)e = *(long*)span;
        return e;
    }

    /// <summary>
    /// Reports 0 and does no work.
    /// </summary>
    internal static int _AfxInitManaged()
    {
        int e = 0;
        return e;
    }

    /// <summary>
    /// Constructs a new empty text at offset 20 of the destination and returns it.
    /// </summary>
    [SpecialName]
    internal unsafe static CArchive* AssignArchive(CArchive* e, CArchive* arSrc)
    {
        ConstructText((MemoryBlock*)((nint)e + 20));
        return e;
    }

    [SpecialName]
    internal unsafe static CDumpContext* AssignDumpContext(CDumpContext* e, CDumpContext* dcSrc)
    {
        return e;
    }

    /// <summary>
    /// Delegates to AssignComPointer on the embedded ComPointer.
    /// </summary>
    [SpecialName]
    internal unsafe static ef* AssignConnectionPoint(ef* e, ef* cp)
    {
        AssignComPointer((ComPointer*)e, (ComPointer*)cp);
        return e;
    }

    internal unsafe static df* AttachInterface(df* e, IUnknown* lp)
    {
        azd((ei*)e, lp);
        return e;
    }

    /// <summary>
    /// Copies the raw interface pointer first and then calls aze on the destination, so aze sees
    /// the new pointer. ReleaseComPointer below hands the object to azf.
    /// </summary>
    [SpecialName]
    internal unsafe static ComPointer* AssignComPointer(ComPointer* e, ComPointer* cp)
    {
        *(int*)e = *(int*)cp;
        aze(e);
        return e;
    }

    internal unsafe static void ReleaseComPointer(ComPointer* e)
    {
        azf(e);
    }

    /// <summary>
    /// Closes through bbm on the CKommBase part of the modem object.
    /// </summary>
    internal unsafe static void CloseModemConnection(ModemKomm* e)
    {
        bbm((CKommBase*)e);
    }

    /// <summary>
    /// Maps GetKommDcd to 0 or 1; any nonzero line state becomes 1.
    /// </summary>
    internal unsafe static byte ReadControllerStatus(CReglerKomm* e)
    {
        int p;
        if (GetKommDcd((CKommBase*)e) == 0)
        {
            p = 0;
        }
        else
        {
            p = 1;
        }
        return (byte)p;
    }

    /// <summary>
    /// Sends request code 253 through azu and returns what azv reads back; ReadControllerAddress
    /// does the same with 254.
    /// </summary>
    internal unsafe static int ReadControllerVersion(CReglerKomm* e)
    {
        azu(e, 253);
        return azv(e);
    }

    /// <summary>
    /// Reflected CRC-16 in the CRC-16/MODBUS form: starts at 65535, XORs each byte into the low
    /// end, then for 8 rounds shifts right and XORs 40961 (0xA001) when the bit shifted out was 1.
    /// A count of 0 returns 65535, and the byte count limits input to 255 bytes. Example: the
    /// single byte 0x01 gives 0x807E.
    /// </summary>
    internal unsafe static ushort ComputeCrc16(CReglerKomm* e, byte* pDaten, byte nAnzahl)
    {
        ushort p = 65535;
        byte s;
        byte t = 0;
        if (0u < nAnzahl)
        {
            do
            {
                // The XOR of a byte with a ushort stays below 65536, so this checked cast cannot
                // overflow.
                p = checked((ushort)unchecked((int)*pDaten ^ (int)p));
                pDaten = (byte*)((nint)pDaten + 1);
                s = 0;
                do
                {
                    if ((ushort)(p & 1) != 0)
                    {
                        p = checked((ushort)unchecked((int)((uint)p >> 1) ^ 40961u));
                    }
                    else
                    {
                        p = checked((ushort)((uint)p >> 1));
                    }
                    s = checked((byte)unchecked(s + 1u));
                }
                while (s != 8);
                // t counts processed bytes; because the outer if guards the do-while, a count of 0
                // never reads pDaten.
                t = checked((byte)unchecked((uint)t + 1u));
            }
            while ((uint)t < (uint)nAnzahl);
        }
        return p;
    }

    internal unsafe static int ReadControllerAddress(CReglerKomm* e)
    {
        azu(e, 254);
        return azv(e);
    }

    /// <summary>
    /// Sends with bad and reads the reply with baf, retrying while the result is negative. The
    /// limit is the byte at offset 88: after a failed attempt with index r8, another runs while r8
    /// &lt; limit, so a limit of 3 allows up to 4 attempts and 0 allows one. The counter at offset
    /// 84 rises with each attempt and is then set to its last value minus one, so it grows by the
    /// number of retries. A non-negative result ends the loop at once.
    /// </summary>
    internal unsafe static int WriteRegisterWithRetry(CReglerKomm* e, ushort nRegNr)
    {
        byte p = 0;
        int s;
        byte t;
        byte r8;
        uint r9;
        do
        {
            bad(e, nRegNr);
            s = baf(e);
            *(int*)((nint)e + 84) = *(int*)((nint)e + 84) + 1;
            // r9 keeps the counter value after this attempt's increment, the base for the final
            // write after the loop.
            r9 = (uint)(*(int*)((nint)e + 84));
            if (s < 0)
            {
                r8 = p;
                t = *(byte*)((nint)e + 88);
                p = checked((byte)unchecked(p + 1u));
                continue;
            }
            break;
        }
        while ((uint)r8 < (uint)t);
        *(int*)((nint)e + 84) = (int)r9 - 1;
        return s;
    }

    /// <summary>
    /// Same retry scheme as WriteRegisterWithRetry, with bae preparing the block and bag sending
    /// nAnzReg words from RegArray.
    /// </summary>
    internal unsafe static int WriteRegisterBlockWithRetry(CReglerKomm* e, ushort nStartRegNr, ushort nAnzReg, ushort* RegArray)
    {
        byte p = 0;
        int s;
        byte t;
        byte r8;
        uint r9;
        do
        {
            bae(e, nStartRegNr, nAnzReg);
            s = bag(e, RegArray, nAnzReg);
            *(int*)((nint)e + 84) = *(int*)((nint)e + 84) + 1;
            r9 = (uint)(*(int*)((nint)e + 84));
            if (s < 0)
            {
                r8 = p;
                t = *(byte*)((nint)e + 88);
                p = checked((byte)unchecked(p + 1u));
                continue;
            }
            break;
        }
        while ((uint)r8 < (uint)t);
        *(int*)((nint)e + 84) = (int)r9 - 1;
        return s;
    }

    /// <summary>
    /// Retries while the result is 0 or negative and keeps the last negative result in t. If the
    /// final result is 0, that stored error is returned instead, or 0 when none was negative.
    /// Example with limit 1: results -2 then 0 return -2, while a positive result stops the loop
    /// and is returned as it is. Offset 84 is counted as in WriteRegisterWithRetry.
    /// </summary>
    internal unsafe static sbyte WriteBitWithRetry(CReglerKomm* e, ushort nRegNr, ushort nWert)
    {
        sbyte p;
        byte s = 0;
        sbyte t = 0;
        byte r8, r9;
        uint r10;
        do
        {
            bak(e, nRegNr, nWert);
            p = bal(e);
            *(int*)((nint)e + 84) = *(int*)((nint)e + 84) + 1;
            r10 = (uint)(*(int*)((nint)e + 84));
            if (p < 0)
            {
                t = p;
            }
            if (p < 1)
            {
                r9 = s;
                r8 = *(byte*)((nint)e + 88);
                s = checked((byte)unchecked(s + 1u));
                continue;
            }
            break;
        }
        while ((uint)r9 < (uint)r8);
        *(int*)((nint)e + 84) = (int)r10 - 1;
        if (p == 0)
        {
            p = t;
        }
        return p;
    }

    /// <summary>
    /// Same rules as WriteBitWithRetry, reading nAnzReg registers into RegArray through bai and
    /// baj; the sbyte result is widened to int.
    /// </summary>
    internal unsafe static int ReadRegisterBlockWithRetry(CReglerKomm* e, ushort nStartRegNr, ushort nAnzReg, ushort* RegArray)
    {
        sbyte p;
        byte s = 0;
        sbyte t = 0;
        byte r8, r9;
        uint r10;
        do
        {
            bai(e, nStartRegNr, nAnzReg, RegArray);
            p = baj(e);
            *(int*)((nint)e + 84) = *(int*)((nint)e + 84) + 1;
            r10 = (uint)(*(int*)((nint)e + 84));
            if (p < 0)
            {
                t = p;
            }
            if (p < 1)
            {
                r9 = s;
                r8 = *(byte*)((nint)e + 88);
                s = checked((byte)unchecked(s + 1u));
                continue;
            }
            break;
        }
        while ((uint)r9 < (uint)r8);
        *(int*)((nint)e + 84) = (int)r10 - 1;
        if (p == 0)
        {
            p = t;
        }
        return p;
    }

    /// <summary>
    /// Records nStAdr at offset 72 and a flag byte at offset 76, then sends with bad(e, 0) and
    /// reads with baf. The flag starts at 1 for addresses 249 to 254 or when bBit is 1, else 0.
    /// After failures up to three more tries follow: for addresses below 249 or equal to 255 with
    /// bBit 2 the flag is forced to 1 before a retry, and before the middle retry it is reset by
    /// the starting rule. Example, address 10 with bBit 2: tries run with flag 0, 1, 0, 1. The
    /// result is 1 once a try succeeds and 0 if the last one fails.
    /// </summary>
    internal unsafe static byte WriteStatusWithRetry(CReglerKomm* e, ushort nStAdr, byte bBit)
    {
        *(ushort*)((nint)e + 72) = nStAdr;
        CReglerKomm* p;
        if (nStAdr > 248u && nStAdr != 255)
        {
            p = (CReglerKomm*)((nint)e + 76);
            *(sbyte*)p = 1;
        }
        else if (bBit == 1)
        {
            p = (CReglerKomm*)((nint)e + 76);
            *(sbyte*)p = 1;
        }
        else
        {
            p = (CReglerKomm*)((nint)e + 76);
            *(sbyte*)p = 0;
        }
        bad(e, 0);
        int s = baf(e);
        if (s < 0)
        {
            if (nStAdr < 249u || nStAdr == 255)
            {
                if (bBit == 2)
                {
                    *(sbyte*)p = 1;
                    bad(e, 0);
                    s = baf(e);
                }
            }
            if (s < 0)
            {
                if (nStAdr > 248u && nStAdr != 255)
                {
                    *(sbyte*)p = 1;
                }
                else
                {
                    *(bool*)p = bBit == 1;
                }
                bad(e, 0);
                s = baf(e);
                if (s < 0)
                {
                    if (nStAdr < 249u || nStAdr == 255)
                    {
                        if (bBit == 2)
                        {
                            *(sbyte*)p = 1;
                            bad(e, 0);
                            s = baf(e);
                        }
                    }
                    if (s < 0)
                    {
                        return 0;
                    }
                }
            }
        }
        return 1;
    }

    /// <summary>
    /// Retries negative results of bap and baq under the offset 88 limit and returns the final
    /// result; offset 84 is counted as in WriteRegisterWithRetry.
    /// </summary>
    internal unsafe static sbyte ReadBitWithRetry(CReglerKomm* e, ushort nBitNr)
    {
        byte p = 0;
        sbyte s;
        byte t, r8;
        uint r9;
        do
        {
            bap(e, nBitNr);
            s = baq(e);
            *(int*)((nint)e + 84) = *(int*)((nint)e + 84) + 1;
            r9 = (uint)(*(int*)((nint)e + 84));
            if (s < 0)
            {
                r8 = p;
                t = *(byte*)((nint)e + 88);
                p = checked((byte)unchecked(p + 1u));
                continue;
            }
            break;
        }
        while ((uint)r8 < (uint)t);
        *(int*)((nint)e + 84) = (int)r9 - 1;
        return s;
    }

    /// <summary>
    /// Only a result of exactly 0 is retried here; a negative result ends the loop and is returned
    /// at once.
    /// </summary>
    internal unsafe static sbyte WriteBitStateWithRetry(CReglerKomm* e, ushort nBitNr, byte bZustand)
    {
        byte p = 0;
        sbyte s;
        byte t, r8;
        uint r9;
        do
        {
            bat(e, nBitNr, bZustand);
            s = bau(e);
            *(int*)((nint)e + 84) = *(int*)((nint)e + 84) + 1;
            r9 = (uint)(*(int*)((nint)e + 84));
            if (s == 0)
            {
                r8 = p;
                t = *(byte*)((nint)e + 88);
                p = checked((byte)unchecked(p + 1u));
                continue;
            }
            break;
        }
        while ((uint)r8 < (uint)t);
        *(int*)((nint)e + 84) = (int)r9 - 1;
        return s;
    }

    /// <summary>
    /// Offset 88 is the retry limit the retry loops read, so 6 allows up to 7 attempts; offset 89
    /// is set to 3 with it.
    /// </summary>
    internal unsafe static void SetShortTimeouts(CReglerKomm* e)
    {
        *(sbyte*)((nint)e + 88) = 6;
        *(sbyte*)((nint)e + 89) = 3;
    }

    /// <summary>
    /// Lowers the retry limit to 3, up to 4 attempts, and sets offset 89 to 1.
    /// </summary>
    internal unsafe static void SetLongTimeouts(CReglerKomm* e)
    {
        *(sbyte*)((nint)e + 88) = 3;
        *(sbyte*)((nint)e + 89) = 1;
    }

    internal unsafe static void ReleaseException(CException* e)
    {
    }

    /// <summary>
    /// The USB helpers from here on give fixed results: status 0, -1 for each character sent or
    /// received, not ready, and empty bodies for baud rate and close.
    /// </summary>
    internal unsafe static int GetUsbStatus(CUsbBase* e)
    {
        return 0;
    }

    internal unsafe static int SendUsbChar(CUsbBase* e, byte* pChar)
    {
        return -1;
    }

    internal unsafe static int ReceiveUsbChar(CUsbBase* e, byte* pChar)
    {
        return -1;
    }

    internal unsafe static int IsUsbReady(CUsbBase* e)
    {
        return 0;
    }

    internal unsafe static void SetUsbBaudRate(CUsbBase* e, uint dwBaudRate)
    {
    }

    internal unsafe static void CloseUsb(CUsbBase* e)
    {
    }

    /// <summary>
    /// Runs bem, then frees the object when bit 0 of p is set, the same rule ReleaseText applies to
    /// text.
    /// </summary>
    internal unsafe static void* ReleaseSerialPort(SeriellKomm* e, uint p)
    {
        bem(e);
        if ((p & 1u) != 0)
        {
            delete((void*)e);
        }
        return (void*)e;
    }

    /// <summary>
    /// Destroys the text it is given, so the caller must not use sZeile afterward.
    /// </summary>
    internal unsafe static void ReleaseLine(CKommBase* e, MemoryBlock* sZeile)
    {
        DestroyText(sZeile);
    }

    /// <summary>
    /// The connection helpers share one rule: a nonzero int at offset 48 short-circuits before the
    /// serial port is consulted, and otherwise the SeriellKomm pointer at offset 60 is used only
    /// when non-null. Here the short-circuit answer is 1, the port answer comes from
    /// ReadSerialChar, and with no port the result is 0.
    /// </summary>
    internal unsafe static byte IsConnectionActive(CKommBase* e)
    {
        if (*(int*)((nint)e + 48) != 0)
        {
            return 1;
        }
        uint p = (uint)(*(int*)((nint)e + 60));
        if (p != 0)
        {
            return ReadSerialChar((SeriellKomm*)p);
        }
        return 0;
    }

    /// <summary>
    /// Reports 1 for every object.
    /// </summary>
    internal unsafe static byte IsKommOpen(CKommBase* e)
    {
        return 1;
    }

    internal unsafe static void NotifySignal(CKommBase* e, byte nSignal)
    {
    }

    /// <summary>
    /// The line setters act only when offset 48 is 0 and a port exists, and otherwise do nothing;
    /// this one forwards to bfa and ClearKommRts to bfb.
    /// </summary>
    internal unsafe static void SetKommRts(CKommBase* e)
    {
        if (*(int*)((nint)e + 48) == 0)
        {
            uint p = (uint)(*(int*)((nint)e + 60));
            if (p != 0)
            {
                bfa((SeriellKomm*)p);
            }
        }
    }

    internal unsafe static void ClearKommRts(CKommBase* e)
    {
        if (*(int*)((nint)e + 48) == 0)
        {
            uint p = (uint)(*(int*)((nint)e + 60));
            if (p != 0)
            {
                bfb((SeriellKomm*)p);
            }
        }
    }

    /// <summary>
    /// The line readers return 0 when offset 48 is nonzero or no port is attached; otherwise this
    /// one and the next three forward to bff, bfg, bfh and bfi in turn.
    /// </summary>
    internal unsafe static byte GetKommCts(CKommBase* e)
    {
        if (*(int*)((nint)e + 48) != 0)
        {
            return 0;
        }
        uint p = (uint)(*(int*)((nint)e + 60));
        if (p != 0)
        {
            return bff((SeriellKomm*)p);
        }
        return 0;
    }

    internal unsafe static byte GetKommDsr(CKommBase* e)
    {
        if (*(int*)((nint)e + 48) != 0)
        {
            return 0;
        }
        uint p = (uint)(*(int*)((nint)e + 60));
        if (p != 0)
        {
            return bfg((SeriellKomm*)p);
        }
        return 0;
    }

    internal unsafe static byte GetKommRi(CKommBase* e)
    {
        if (*(int*)((nint)e + 48) != 0)
        {
            return 0;
        }
        uint p = (uint)(*(int*)((nint)e + 60));
        if (p != 0)
        {
            return bfh((SeriellKomm*)p);
        }
        return 0;
    }

    internal unsafe static byte GetKommDcd(CKommBase* e)
    {
        if (*(int*)((nint)e + 48) != 0)
        {
            return 0;
        }
        uint p = (uint)(*(int*)((nint)e + 60));
        if (p != 0)
        {
            return bfi((SeriellKomm*)p);
        }
        return 0;
    }

    /// <summary>
    /// Forwards nStatus to SetSerialStatus under the same guard.
    /// </summary>
    internal unsafe static void SetKommBreak(CKommBase* e, byte nStatus)
    {
        if (*(int*)((nint)e + 48) == 0)
        {
            uint p = (uint)(*(int*)((nint)e + 60));
            if (p != 0)
            {
                SetSerialStatus((SeriellKomm*)p, nStatus);
            }
        }
    }

    /// <summary>
    /// Calls SetSerialRts under the guard; ClearKommDtr calls ClearSerialRts and SetKommFlow calls
    /// SetSerialDtr, so each does what the serial method it calls does.
    /// </summary>
    internal unsafe static void SetKommDtr(CKommBase* e)
    {
        if (*(int*)((nint)e + 48) == 0)
        {
            uint p = (uint)(*(int*)((nint)e + 60));
            if (p != 0)
            {
                SetSerialRts((SeriellKomm*)p);
            }
        }
    }

    internal unsafe static void ClearKommDtr(CKommBase* e)
    {
        if (*(int*)((nint)e + 48) == 0)
        {
            uint p = (uint)(*(int*)((nint)e + 60));
            if (p != 0)
            {
                ClearSerialRts((SeriellKomm*)p);
            }
        }
    }

    internal unsafe static void SetKommFlow(CKommBase* e)
    {
        if (*(int*)((nint)e + 48) == 0)
        {
            uint p = (uint)(*(int*)((nint)e + 60));
            if (p != 0)
            {
                SetSerialDtr((SeriellKomm*)p);
            }
        }
    }

    /// <summary>
    /// Passes bZustand to SetSerialFlowState under the same guard.
    /// </summary>
    internal unsafe static void SetKommState(CKommBase* e, byte bZustand)
    {
        if (*(int*)((nint)e + 48) == 0)
        {
            uint p = (uint)(*(int*)((nint)e + 60));
            if (p != 0)
            {
                SetSerialFlowState((SeriellKomm*)p, bZustand);
            }
        }
    }

    /// <summary>
    /// Offset 48 set gives 1; otherwise IsSerialPortOpen decides, and with no port the result is 0.
    /// </summary>
    internal unsafe static byte IsKommReady(CKommBase* e)
    {
        if (*(int*)((nint)e + 48) != 0)
        {
            return 1;
        }
        uint p = (uint)(*(int*)((nint)e + 60));
        if (p != 0)
        {
            return IsSerialPortOpen((SeriellKomm*)p);
        }
        return 0;
    }

    /// <summary>
    /// Raw status byte at offset 68 of the modem object.
    /// </summary>
    internal unsafe static byte GetModemStatus(ModemKomm* e)
    {
        byte p = *(byte*)((nint)e + 68);
        return p;
    }

    /// <summary>
    /// True when CompareText reports 0 against the plain character string.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool AreStringEqualToText(MemoryBlock* str1, sbyte* psz2)
    {
        return ((CompareText(str1, psz2) == 0) ? 1 : 0) != 0;
    }

    /// <summary>
    /// Destroys the line text it receives; the caller gives up that text.
    /// </summary>
    internal unsafe static void ReleaseSerialLine(SeriellKomm* e, MemoryBlock* sZeile)
    {
        DestroyText(sZeile);
    }

    /// <summary>
    /// Dispatches on the mode byte at offset 14. Modes 0 and 3 read through bep, mode 3 first
    /// calling bev when the pending count at offset 1040 is nonzero; mode 1 gives -3, and mode 2
    /// and unknown modes give -1.
    /// </summary>
    internal unsafe static short ReadSerialByte(SeriellKomm* e)
    {
        byte p = *(byte*)((nint)e + 14);
        if (p == 0)
        {
            return bep(e);
        }
        if (p == 3)
        {
            if (*(ushort*)((nint)e + 1040) != 0)
            {
                bev(e);
            }
            return bep(e);
        }
        if (p == 1)
        {
            return ReadSerialTimeoutError(e);
        }
        if (p == 2)
        {
            return ReadSerialErrorShort(e);
        }
        return -1;
    }

    /// <summary>
    /// Only mode 3 with pending bytes calls bev; in other modes the pending count stays as it is.
    /// </summary>
    internal unsafe static void FlushSerialBuffer(SeriellKomm* e)
    {
        if (*(ushort*)((nint)e + 1040) != 0)
        {
            byte r8 = *(byte*)((nint)e + 14);
            if (r8 == 3)
            {
                bev(e);
            }
        }
    }

    /// <summary>
    /// Same dispatch as ReadSerialByte, reading through bes in modes 0 and 3; modes 1 and 2 and
    /// unknown modes give 0.
    /// </summary>
    internal unsafe static byte ReadSerialChar(SeriellKomm* e)
    {
        byte p = *(byte*)((nint)e + 14);
        if (p == 0)
        {
            return bes(e);
        }
        if (p == 3)
        {
            if (*(ushort*)((nint)e + 1040) != 0)
            {
                bev(e);
            }
            return bes(e);
        }
        if (p == 1)
        {
            return ReadSerialNone(e);
        }
        if (p == 2)
        {
            return ReadSerialEmpty(e);
        }
        return 0;
    }

    internal unsafe static byte IsSerialOpen(SeriellKomm* e)
    {
        return 1;
    }

    /// <summary>
    /// Mode 0 sends at once through bew. Every other mode stores the byte in the buffer starting at
    /// offset 15, at the index held by the count at offset 1040, and raises the count. Example:
    /// count 2 puts the byte at offset 17 and leaves count 3. The pending bytes are flushed by bev
    /// in mode 3 and dropped by SetSerialBaudRate.
    /// </summary>
    internal unsafe static byte WriteSerialByte(SeriellKomm* e, byte nZeichen)
    {
        if (*(byte*)((nint)e + 14) == 0)
        {
            return bew(e, nZeichen);
        }
        *(byte*)((nint)e + *(ushort*)((nint)e + 1040) + 15) = nZeichen;
        *(short*)((nint)e + 1040) = (short)(*(ushort*)((nint)e + 1040) + 1);
        return 1;
    }

    internal unsafe static void NotifySerialSignal(SeriellKomm* e, byte nSignal)
    {
    }

    /// <summary>
    /// Drops pending bytes by zeroing the count at offset 1040 first, then sets the rate: bez in
    /// modes 0 and 3, fixed acceptance in modes 1 and 2, and 0 for unknown modes.
    /// </summary>
    internal unsafe static byte SetSerialBaudRate(SeriellKomm* e, uint nBaudrate)
    {
        *(short*)((nint)e + 1040) = 0;
        byte p = *(byte*)((nint)e + 14);
        switch (p)
        {
            case 0:
            case 3:
                return bez(e, nBaudrate);
        }
        if (p == 1)
        {
            return SetSerialBaudAccepted(e, nBaudrate);
        }
        if (p == 2)
        {
            return SetSerialBaudSupported(e, nBaudrate);
        }
        return 0;
    }

    /// <summary>
    /// Acts only with an open handle, offset 1072 not -1, in mode 0 or 3. Bits 4 and 5 of the flags
    /// word at offset 1052, 8 bytes into the DCB stored at offset 1044, are replaced: bit 4 becomes
    /// 1 when nStatus is nonzero, and bit 5 becomes 0. SetCommState then applies the updated DCB.
    /// </summary>
    internal unsafe static void SetSerialStatus(SeriellKomm* e, byte nStatus)
    {
        uint p = (uint)(*(int*)((nint)e + 1072));
        if (p != 4294967295u)
        {
            byte s = *(byte*)((nint)e + 14);
            byte t = s;
            if (t == 0 || t == 3)
            {
                int r9;
                if (nStatus == 0)
                {
                    r9 = 0;
                }
                else
                {
                    r9 = 1;
                }
                // x ^ ((v ^ x) & 48) copies bits 4 and 5 of v into x and keeps the other bits.
                // Example: x = 0x30 and nStatus 1 give v = 0x10, (0x10 ^ 0x30) & 0x30 = 0x20, and
                // 0x30 ^ 0x20 = 0x10.
                int r8 = r9;
                *(int*)((nint)e + 1052) = *(int*)((nint)e + 1052) ^ ((r8 << 4) ^ *(int*)((nint)e + 1052)) & 48;
                SetCommState((void*)p, (_DCB*)((nint)e + 1044));
            }
        }
    }

    /// <summary>
    /// In modes 0 and 3, clears bits 8, 9 and 12 of the DCB flags word, sets bits 2 and 13, and
    /// applies the DCB.
    /// </summary>
    internal unsafe static void SetSerialRts(SeriellKomm* e)
    {
        byte p = *(byte*)((nint)e + 14);
        if (p == 0 || p == 3)
        {
            *(int*)((nint)e + 1052) = *(int*)((nint)e + 1052) & -4865 | 8196;
            SetCommState((void*)(*(uint*)((nint)e + 1072)), (_DCB*)((nint)e + 1044));
        }
    }

    /// <summary>
    /// Clears bits 2 and 12, sets bits 8, 9 and 13, then applies the DCB.
    /// </summary>
    internal unsafe static void ClearSerialRts(SeriellKomm* e)
    {
        byte p = *(byte*)((nint)e + 14);
        if (p == 0 || p == 3)
        {
            *(int*)((nint)e + 1052) = *(int*)((nint)e + 1052) & -4101 | 8960;
            SetCommState((void*)(*(uint*)((nint)e + 1072)), (_DCB*)((nint)e + 1044));
        }
    }

    /// <summary>
    /// Clears bits 2, 8, 9 and 13, sets bit 12, then applies the DCB.
    /// </summary>
    internal unsafe static void SetSerialDtr(SeriellKomm* e)
    {
        byte p = *(byte*)((nint)e + 14);
        if (p == 0 || p == 3)
        {
            *(int*)((nint)e + 1052) = *(int*)((nint)e + 1052) & -8965 | 4096;
            SetCommState((void*)(*(uint*)((nint)e + 1072)), (_DCB*)((nint)e + 1044));
        }
    }

    /// <summary>
    /// Clears bit 2, then bits 8, 9, 12 and 13, and puts 1 into bit 12 when bZustand is nonzero, 0
    /// otherwise, before applying the DCB. Example: flags 0x3304 with bZustand 1 become 0x1000.
    /// </summary>
    internal unsafe static void SetSerialFlowState(SeriellKomm* e, byte bZustand)
    {
        byte p = *(byte*)((nint)e + 14);
        if (p == 0 || p == 3)
        {
            *(int*)((nint)e + 1052) = *(int*)((nint)e + 1052) & -5;
            int s;
            uint t = (uint)(*(int*)((nint)e + 1052));
            int r9;
            if (bZustand == 0)
            {
                r9 = 0;
            }
            else
            {
                r9 = 1;
            }
            s = r9;
            *(int*)((nint)e + 1052) = (s & 3) << 12 | (int)t & -13057;
            SetCommState((void*)(*(uint*)((nint)e + 1072)), (_DCB*)((nint)e + 1044));
        }
    }

    /// <summary>
    /// Stores the rate in the DCB field at offset 1048, 4 bytes after the DCB start, and applies
    /// it, in modes 0 and 3 only.
    /// </summary>
    internal unsafe static void SetSerialBaudrateValue(SeriellKomm* e, uint nBaudrate)
    {
        byte p = *(byte*)((nint)e + 14);
        if (p == 0 || p == 3)
        {
            *(int*)((nint)e + 1048) = (int)nBaudrate;
            SetCommState((void*)(*(uint*)((nint)e + 1072)), (_DCB*)((nint)e + 1044));
        }
    }

    /// <summary>
    /// Closes the handle at offset 1072 unless it is -1, the invalid-handle value, then stores -1,
    /// so a second call does nothing.
    /// </summary>
    internal unsafe static void CloseSerialPort(SeriellKomm* e)
    {
        uint p = (uint)(*(int*)((nint)e + 1072));
        if (p != 4294967295u)
        {
            CloseHandle((void*)p);
        }
        *(int*)((nint)e + 1072) = -1;
    }

    /// <summary>
    /// Open means the handle at offset 1072 is not -1.
    /// </summary>
    internal unsafe static byte IsSerialPortOpen(SeriellKomm* e)
    {
        byte p;
        if (*(int*)((nint)e + 1072) != -1)
        {
            p = 1;
        }
        else
        {
            p = 0;
        }
        return p;
    }

    /// <summary>
    /// Closes any open port before setting mode 1, where reads give -3 or 0 and writes are only
    /// buffered.
    /// </summary>
    internal unsafe static void OpenSerialAsOnline(SeriellKomm* e)
    {
        CloseSerialPort(e);
        *(sbyte*)((nint)e + 14) = 1;
    }

    /// <summary>
    /// Closes any open port before setting mode 2, where reads give -1 or 0 and writes are only
    /// buffered.
    /// </summary>
    internal unsafe static void OpenSerialAsOffline(SeriellKomm* e)
    {
        CloseSerialPort(e);
        *(sbyte*)((nint)e + 14) = 2;
    }

    /// <summary>
    /// This and the next method set the mode byte directly, leaving the port handle as it is.
    /// </summary>
    internal unsafe static void SetSerialModeZero(SeriellKomm* e)
    {
        *(sbyte*)((nint)e + 14) = 0;
    }

    internal unsafe static void SetSerialModeThree(SeriellKomm* e)
    {
        *(sbyte*)((nint)e + 14) = 3;
    }

    /// <summary>
    /// Fixed results that the mode dispatchers above use for modes 1 and 2.
    /// </summary>
    internal unsafe static short ReadSerialErrorShort(SeriellKomm* e)
    {
        return -1;
    }

    internal unsafe static byte ReadSerialEmpty(SeriellKomm* e)
    {
        return 0;
    }

    internal unsafe static byte IsSerialReady(SeriellKomm* e)
    {
        return 1;
    }

    internal unsafe static byte SetSerialBaudSupported(SeriellKomm* e, uint nBaudrate)
    {
        return 1;
    }

    internal unsafe static short ReadSerialTimeoutError(SeriellKomm* e)
    {
        return -3;
    }

    internal unsafe static byte ReadSerialNone(SeriellKomm* e)
    {
        return 0;
    }

    internal unsafe static byte IsSerialIdle(SeriellKomm* e)
    {
        return 0;
    }

    internal unsafe static byte SetSerialBaudAccepted(SeriellKomm* e, uint nBaudrate)
    {
        return 1;
    }

    /// <summary>
    /// Destroys the number text it receives and stores nothing; the two setters after it have empty
    /// bodies.
    /// </summary>
    internal unsafe static void SetPhoneNumber(SeriellKomm* e, MemoryBlock* sTelNr)
    {
        DestroyText(sTelNr);
    }

    internal unsafe static void SetControllerNumber(SeriellKomm* e, ushort nReglernummer)
    {
    }

    internal unsafe static void SetDelaySeconds(SeriellKomm* e, uint nSekunden)
    {
    }

    /// <summary>
    /// A reason of 4294967295, all bits set, marks no recorded value, so this is true once the
    /// native entry point has recorded any reason.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDllMainNotStarted()
    {
        int e;
        if (__native_dllmain_reason == 4294967295u)
        {
            e = 0;
        }
        else
        {
            e = 1;
        }
        return (byte)e != 0;
    }

    /// <summary>
    /// 1 is the process-attach reason code of the Windows DLL entry point.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDllMainProcessAttach()
    {
        return ((__native_dllmain_reason == 1) ? 1 : 0) != 0;
    }

    /// <summary>
    /// 0 is the process-detach reason code.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDllMainProcessDetach()
    {
        return ((__native_dllmain_reason == 0) ? 1 : 0) != 0;
    }

    /// <summary>
    /// True once the vcclrit reason holds any value other than all bits set.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsVcclritNotStarted()
    {
        int e;
        if (__native_vcclrit_reason == 4294967295u)
        {
            e = 0;
        }
        else
        {
            e = 1;
        }
        return (byte)e != 0;
    }

    /// <summary>
    /// False only when a DllMain reason is recorded, that reason is attach or detach, and no
    /// vcclrit reason is recorded. Example: reason 1 with vcclrit unset gives false, and reason 2
    /// gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsRuntimeShutdownPending()
    {
        int p;
        if (__native_dllmain_reason == 4294967295u)
        {
            p = 0;
        }
        else
        {
            p = 1;
        }
        if ((byte)p == 0)
        {
            return true;
        }
        int s;
        if (__native_vcclrit_reason == 4294967295u)
        {
            s = 0;
        }
        else
        {
            s = 1;
        }
        if ((byte)s != 0)
        {
            return true;
        }
        int e;
        if (((__native_dllmain_reason == 1) ? 1 : 0) == 0 && ((__native_dllmain_reason == 0) ? 1 : 0) == 0)
        {
            e = 1;
        }
        else
        {
            e = 0;
        }
        return (byte)e != 0;
    }

    /// <summary>
    /// Keeps a boxed int alive and returns 0.
    /// </summary>
    internal unsafe static int NoOpCookieCallback(void* cookie)
    {
        GC.KeepAlive((object)2147483647);
        return 0;
    }

    /// <summary>
    /// True when bgm holds while amq is false, or bgn holds while ams is false and native startup
    /// is still uninitialized.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsStartupInProgress()
    {
        int e;
        if ((bgm() && !amq) || (bgn() && !ams && __native_startup_state == __enative_startup_state.__uninitialized))
        {
            e = 1;
        }
        else
        {
            e = 0;
        }
        return (byte)e != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsRuntimeFlagSet()
    {
        return amr;
    }

    /// <summary>
    /// Each reset helper from here writes the starting value to one static field and takes no lock.
    /// </summary>
    internal static void ResetUnloadHookCount()
    {
        UnloadHookEnabled = 0;
    }

    internal static void ResetExitHandled()
    {
        ExitHandled = 0;
    }

    internal static void ClearShutdownRequested()
    {
        ShutdownRequested = false;
    }

    internal static void ResetExitState()
    {
        ExitState = b.Progress.State.NotStarted;
    }

    internal static void ResetUnloadState()
    {
        UnloadState = b.Progress.State.NotStarted;
    }

    internal static void ResetRegisterState()
    {
        RegisterState = b.Progress.State.NotStarted;
    }

    internal static void ResetLoadState()
    {
        LoadState = b.Progress.State.NotStarted;
    }

    /// <summary>
    /// Records the failure message in the holder before calling bgq, so an exception raised there
    /// reports this stage.
    /// </summary>
    internal unsafe static void ReportDefaultDomainLoadFailure(b.LanguageSupport* e)
    {
        SetHandleMessage((GcHandleHolder*)e, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        bgq();
    }

    /// <summary>
    /// Sets the stage message first, then registers OnDomainUnload as the module uninitializer, so
    /// a failure during registration reports this step.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void RegisterUnloadEvents(b.LanguageSupport* e)
    {
        SetHandleMessage((GcHandleHolder*)e, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(new EventHandler(OnDomainUnload));
    }

    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback and clears amq. When anb is set it also runs _cexit, returns native
    /// startup to uninitialized and clears anb, so _cexit runs once per startup; ams is cleared
    /// last, and the result is 0.
    /// </summary>
    internal unsafe static int RunNativeExit(void* cookie)
    {
        _exit_callback();
        amq = false;
        if (anb)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            anb = false;
        }
        ams = false;
        return 0;
    }

    /// <summary>
    /// Acts only while the hook is enabled and only for the first call that swaps ExitHandled from
    /// 0 to 1, so repeated unload events run the callback once. amt is lowered before the callback,
    /// but bhh runs after it and only when that decrement reached 0.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    internal static void OnDomainUnload(object source, EventArgs arguments)
    {
        if (UnloadHookEnabled != 0 && Interlocked.Exchange(ref ExitHandled, 1) == 0)
        {
            // The decrement result is captured before the callback, so the bhh test reflects this
            // call's own decrement.
            bool r8 = Interlocked.Decrement(ref amt) == 0;
            _app_exit_callback();
            if (r8)
            {
                bhh();
            }
        }
    }

    /// <summary>
    /// Undoes the increment made by LoadNativeModule: lowers amt, runs the exit callback and calls
    /// bhh when the count reaches 0. An exception here is wrapped together with the original load
    /// exception by ThrowNestedModuleLoadException.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal unsafe static void ReleaseAfterFailure(b.LanguageSupport* e, Exception innerException)
    {
        try
        {
            bool s = Interlocked.Decrement(ref amt) == 0;
            RunAppExitCallback();
            if (s)
            {
                bhh();
            }
        }
        catch (Exception p)
        {
            ThrowNestedModuleLoadException(innerException, p);
        }
        catch
        {
            ThrowNestedModuleLoadException(innerException, null);
        }
    }

    /// <summary>
    /// Sets the general failure message, raises amt, then calls bhe. Any exception is rethrown
    /// through ThrowModuleLoadException with the stage message found in the holder, after
    /// ReleaseAfterFailure undoes the count.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal unsafe static void LoadNativeModule(b.LanguageSupport* e)
    {
        bool p = false;
        // PrepareConstrainedRegions prepares the following catch and finally code ahead of time so
        // it can run under resource pressure.
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetHandleMessage((GcHandleHolder*)e, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // The increment sits in the finally of an empty try inside a constrained region,
                // so a thread abort cannot split it from setting p; p then tells the handlers
                // whether there is a count to undo.
                Interlocked.Increment(ref amt);
                p = true;
            }
            bhe(e);
        }
        catch (Exception s)
        {
            if (p)
            {
                ReleaseAfterFailure(e, s);
            }
            // The holder message is read at failure time, so it names the stage reached: the
            // general text set above or any text a later SetHandleMessage call stored.
            ThrowModuleLoadException(GetHandleMessage((GcHandleHolder*)e), s);
        }
        catch
        {
            if (p)
            {
                ReleaseAfterFailure(e, null);
            }
            ThrowModuleLoadException(GetHandleMessage((GcHandleHolder*)e), null);
        }
    }

    /// <summary>
    /// Allocates the holder's GC handle so SetHandleMessage can store text in it; FreeHandleHolder
    /// releases it again.
    /// </summary>
    internal unsafe static b.LanguageSupport* AllocateHandleHolder(b.LanguageSupport* e)
    {
        AllocateGcHandle((GcHandleHolder*)e);
        return e;
    }

    internal unsafe static void FreeHandleHolder(b.LanguageSupport* e)
    {
        FreeGcHandle((GcHandleHolder*)e);
    }

    /// <summary>
    /// Allocates a GC handle with no target yet and stores its value as a 4-byte int in the
    /// holder's first field.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static GcHandleHolder* AllocateGcHandle(GcHandleHolder* e)
    {
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
        *(int*)e = (int)intPtr.ToPointer();
        return e;
    }

    /// <summary>
    /// Rebuilds the GCHandle from the stored int, frees it and zeros the field; the handle must
    /// have been allocated and not freed yet.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void FreeGcHandle(GcHandleHolder* e)
    {
        IntPtr intPtr = new IntPtr(*(int*)e);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Free();
        *(int*)e = 0;
    }

    /// <summary>
    /// Replaces the handle's target with the message and returns the holder; this is the text the
    /// load error handlers report.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static GcHandleHolder* SetHandleMessage(GcHandleHolder* e, string t)
    {
        IntPtr intPtr = new IntPtr(*(int*)e);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Target = t;
        return e;
    }

    /// <summary>
    /// Reads the current message back as a string.
    /// </summary>
    internal unsafe static string GetHandleMessage(GcHandleHolder* e)
    {
        IntPtr intPtr = new IntPtr(*(int*)e);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (string)gCHandle.Target;
    }

    /// <summary>
    /// Rebuilds the GCHandle from GcHandleCookie and returns it boxed; null when no cookie is
    /// stored.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static ValueType GetCookieValue()
    {
        if (GcHandleCookie != null)
        {
            IntPtr intPtr = new IntPtr(GcHandleCookie);
            return (ValueType)GCHandle.FromIntPtr(intPtr);
        }
        return null;
    }

    /// <summary>
    /// Clears GcHandleCookie before passing the value to bhu.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void SetCookieValue(object value)
    {
        GcHandleCookie = null;
        bhu(value);
    }

    /// <summary>
    /// True when bhv returns a non-null object.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasCookieValue()
    {
        int e;
        if (bhv() == null)
        {
            e = 0;
        }
        else
        {
            e = 1;
        }
        return (byte)e != 0;
    }

    /// <summary>
    /// Creates and stores a new lock object through bhu and zeros LockDepth only when none exists,
    /// then raises LockDepth for this caller. Example: a first call leaves the depth at 1 and a
    /// second call at 2.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static void EnsureCookieValue()
    {
        if (!HasCookieValue())
        {
            object obj = new object();
            GcHandleCookie = null;
            bhu(obj);
            LockDepth = 0;
        }
        LockDepth++;
    }

    /// <summary>
    /// Each decrement pairs with an EnsureCookieValue call, and reaching 0 calls bhw;
    /// DecrementLockDepthAgain below does the same.
    /// </summary>
    [DebuggerStepThrough]
    internal static void DecrementLockDepth()
    {
        LockDepth--;
        if (LockDepth == 0)
        {
            bhw();
        }
    }

    /// <summary>
    /// Locks on the object bhv returns, so that object must exist first, and ExitCookieLock must
    /// follow on the same thread.
    /// </summary>
    [DebuggerStepThrough]
    internal static void EnterCookieLock()
    {
        Monitor.Enter(bhv());
    }

    [DebuggerStepThrough]
    internal static void ExitCookieLock()
    {
        Monitor.Exit(bhv());
    }

    /// <summary>
    /// Locks only when the cookie object exists and reports whether it did, so the caller knows
    /// whether a matching exit is due.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterCookieLock()
    {
        bool flag = false;
        if (HasCookieValue())
        {
            Monitor.Enter(bhv());
            flag = true;
        }
        return flag;
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitCookieLock()
    {
        bool flag = false;
        if (HasCookieValue())
        {
            Monitor.Exit(bhv());
            flag = true;
        }
        return flag;
    }

    /// <summary>
    /// Ensures the cookie, raising LockDepth on every call, and reports whether it now exists.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnsureCookieAndCheck()
    {
        EnsureCookieValue();
        return HasCookieValue();
    }

    [DebuggerStepThrough]
    internal static void DecrementLockDepthAgain()
    {
        LockDepth--;
        if (LockDepth == 0)
        {
            bhw();
        }
    }

    /// <summary>
    /// Allocates 128 bytes for 32 four-byte exit entries, stores the encoded start in anh, sets ani
    /// to the same value so the table starts empty, and sets ang to 32. Returns 1 after allocating
    /// and 0 when the cookie check fails.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_m()
    {
        bool flag = true;
        int result = 0;
        if (EnsureCookieAndCheck() == flag)
        {
            // Memory from AllocHGlobal is unmanaged, so the garbage collector neither moves nor
            // frees the table.
            IntPtr intPtr = Marshal.AllocHGlobal(128);
            // The start is stored encoded, so readers of anh must decode it with _decode_pointer
            // before using it.
            anh = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
            ani = anh;
            ang = 32u;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Same setup for the app-domain table fields, but returns 1 whether or not the table was
    /// allocated.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_app_domain()
    {
        bool flag = true;
        if (EnsureCookieAndCheck() == flag)
        {
            IntPtr intPtr = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    /// <summary>
    /// Handle of the module that defines b.ThisModule; ResolveMethodPointer resolves tokens against
    /// it.
    /// </summary>
    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(b.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the value as a metadata method token by casting it to int, resolves it in this module
    /// and returns the function pointer of the compiled method; a token that does not resolve here
    /// makes ResolveMethodHandle throw.
    /// </summary>
    [DebuggerStepThrough]
    internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        IntPtr functionPointer = GetThisModuleHandle().ResolveMethodHandle((int)methodToken).GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
