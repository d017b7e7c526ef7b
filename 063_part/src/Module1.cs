/*
 * Connects managed code to a native library for a device reached through a numbered port. The
 * lowest layer clocks bytes out most-significant bit first and samples single bits back through
 * aja, ajb and ajc. The link layer builds on it to open the port, read and write byte blocks page
 * by page and verify them. The client layer keeps a linked list of items that worker threads walk
 * with a shared cursor. All object state lives in native structs reached by fixed byte offsets
 * from a self pointer: the link sits at offset 40 of the client and the port at offset 24 of the
 * link.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using Native.Interop;
using IXRIRIO.TurboDataSet;

internal partial class Module1
{
    /// <summary>
    /// OnAppDomainUnload sets this to 1 with an atomic exchange, so its exit work runs at most once
    /// until ResetExitGuard puts it back to 0. FixedAddressValueType keeps the static's address
    /// fixed for its lifetime, which the interlocked calls rely on.
    /// </summary>
    [FixedAddressValueType] internal static int ExitGuard;

    /// <summary>
    /// ResetConnectProgress returns this to Idle; nothing else in this class writes it.
    /// </summary>
    [FixedAddressValueType] internal static b.Progress.State ConnectProgress;

    /// <summary>
    /// ClearShuttingDown is the only method here that writes it, and it sets it to false.
    /// </summary>
    [FixedAddressValueType] internal static bool IsShuttingDown;

    /// <summary>
    /// ResetUploadProgress returns this to Idle.
    /// </summary>
    [FixedAddressValueType] internal static b.Progress.State UploadProgress;

    /// <summary>
    /// OnAppDomainUnload does its exit work only while this is nonzero. ResetExitCallbackArmed sets
    /// it to 0, which turns that handler into a no-op.
    /// </summary>
    [FixedAddressValueType] internal static int ExitCallbackArmed;

    /// <summary>
    /// ResetReadProgress returns this to Idle.
    /// </summary>
    [FixedAddressValueType] internal static b.Progress.State ReadProgress;

    /// <summary>
    /// ResetWriteProgress returns this to Idle.
    /// </summary>
    [FixedAddressValueType] internal static b.Progress.State WriteProgress;

    /// <summary>
    /// Capacity, in entries, of the per-domain exit list. _initatexit_app_domain sets 32 for a
    /// 128-byte block, which is 4 bytes per entry.
    /// </summary>
    [FixedAddressValueType] internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// Start of the per-domain exit list, stored in the form _encode_pointer returns rather than as
    /// a raw address.
    /// </summary>
    [FixedAddressValueType] internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// End of the filled part of the exit list. _initatexit_app_domain sets it equal to the start,
    /// which marks the list as empty.
    /// </summary>
    [FixedAddressValueType] internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Raw GCHandle value. GetManagedValueType turns it back into a GCHandle with
    /// GCHandle.FromIntPtr when it is not null, and EnsureManagedObject clears it before calling
    /// alp.
    /// </summary>
    [FixedAddressValueType] internal static unsafe void* ManagedHandle;

    /// <summary>
    /// Counts EnsureManagedObject calls not yet matched by ReleaseManagedRef. When
    /// ReleaseManagedRef brings it to 0, it calls alr.
    /// </summary>
    [FixedAddressValueType] internal static int ManagedRefCount;

    /// <summary>
    /// Every import below uses the same native library with SetLastError set, so the Win32 error
    /// after a call can be read with Marshal.GetLastWin32Error. VerifyWrite uses this allocator for
    /// its read-back buffer and always returns it through FreeArray.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* AllocateArray(uint p0);

    /// <summary>
    /// WaitMilliseconds calls this with 1 as the second argument and treats a return of 192 as its
    /// only success value.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint SleepEx(uint p0, int p1);

    /// <summary>
    /// Releases a block from AllocateArray. VerifyWrite reaches this call on every path once the
    /// buffer is allocated, because it has no early return.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void FreeArray(void* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* p0);

    /// <summary>
    /// ThisCall imports take the native object pointer as their first argument. SetStringAtChars
    /// uses this overload to store a character buffer into one array slot.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe NativeValue* AssignString(NativeValue* p0,
        char* p1);

    /// <summary>
    /// Default string constructor that works on memory the caller supplies; the other
    /// ConstructString overloads add a manager, a narrow or wide buffer, a length, or a source
    /// string.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe NativeValue* ConstructString(NativeValue* p0);

    /// <summary>
    /// InitClientItemClass, InitCommItemClass and InitDataItemLoggingClass each pass their own
    /// class pointer here, taken from yq, aay and acf.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void AfxClassInit(CRuntimeClass* p0);

    /// <summary>
    /// GetClientItemClass, GetCommItemClass and GetDataItemLoggingClass all return this unchanged,
    /// so the three report the same class pointer.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CRuntimeClass* GetObjectClass();

    /// <summary>
    /// Raw allocation behind AllocateMemory and the factories, which ask for 16 or 56 bytes and
    /// check the result for null before constructing into it.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(uint p0);

    /// <summary>
    /// This overload takes another native string. SetStringAt uses it to assign into an array slot
    /// after its bounds check.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe NativeValue* AssignString(NativeValue* p0,
        NativeValue* p1);

    /// <summary>
    /// Destructor call for a native string. It takes the same pointer type the constructors return,
    /// so each constructed string should end here once.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyString(NativeValue* p0);

    /// <summary>
    /// Reads one UTF-16 unit at an index. The U2 marshaling keeps the value as a 16-bit character.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U2)]
    public static extern unsafe char GetCharAt(AtlStringReader* p0, int p1);

    /// <summary>
    /// GetStringBuffer and ReleaseStringBuffer, or ReleaseStringBufferSetLength, form a pair: a
    /// buffer taken with the first must be released with one of the others before the string is
    /// used again.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* GetStringBuffer(AtlStringReader* p0);

    /// <summary>
    /// Assigns a single character. The U2 attribute makes the char cross as a 16-bit value,
    /// matching the native wide character.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe NativeValue* AssignString(NativeValue* p0, [MarshalAs(UnmanagedType.U2)] char p1);

    /// <summary>
    /// These AppendString overloads add another string, a wide buffer, a byte or a single
    /// character, and return the target so calls can be chained.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe NativeValue* AppendString(NativeValue* p0,
        AtlStringReader* p1);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe NativeValue* AppendString(NativeValue* p0,
        char* p1);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe NativeValue* AppendString(NativeValue* p0, byte p1);

    /// <summary>
    /// Searches from the start index in p2 and returns a position; the overload at the wide-buffer
    /// import further down searches for a substring instead of a character.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int FindInString(NativeValue* p0, [MarshalAs(UnmanagedType.U2)] char p1,
        int p2);

    /// <summary>
    /// MidString and LeftString write their result into the string at p1 and return it; p0 is the
    /// source.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe NativeValue* MidString(NativeValue* p0, NativeValue* p1,
        int p2);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe NativeValue* MidString(NativeValue* p0, NativeValue* p1, int p2,
        int p3);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe NativeValue* LeftString(NativeValue* p0, NativeValue* p1,
        int p2);

    /// <summary>
    /// Cdecl helper that combines two buffers with explicit lengths into the string at p0.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ConcatenateStrings(AtlStringReader* p0, char* p1,
        int p2, char* p3, int p4);

    /// <summary>
    /// Constructor that takes an explicit string manager, as GetStringManager returns one.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe NativeValue* ConstructString(NativeValue* p0,
        IAtlStringMgr* p1);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe IAtlStringMgr* GetStringManager(NativeValue* p0);

    /// <summary>
    /// FindClientItem and IsStringEqual both call this and treat 0 as equality.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CompareString(NativeValue* p0, char* p1);

    /// <summary>
    /// Builds a native object list in memory the caller supplies; p1 is passed through unchanged.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CObList* ConstructObList(CObList* p0, int p1);

    /// <summary>
    /// Appends at the list tail. AddClientItem and AddDataItem both use it, so entries keep
    /// insertion order.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe __POSITION* AddTailToList(CObList* p0, CObject* p1);

    /// <summary>
    /// Runs a dialog modally and returns its native result code.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int DoModal(CDialog* p0);

    /// <summary>
    /// The C++ exception-support entry points: register, unregister, detect a rethrow, filter and
    /// throw. They take untyped pointers and are bound with Cdecl, except _CxxThrowException, which
    /// is StdCall.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxDetectRethrow(void* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void _CxxThrowException(void* p0,
        _s__ThrowInfo* p1);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe NativeValue* ConstructString(NativeValue* p0, sbyte* p1);

    /// <summary>
    /// Destroys a list object; RemoveListAt removes one entry at a given position.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyObList(CObList* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void RemoveListAt(CObList* p0,
        __POSITION* p1);

    /// <summary>
    /// Parses a wide string as a double. ReadIntFromList rounds its result to the nearest int.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe double _wtof(char* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _wtoi(char* p0);

    /// <summary>
    /// Returns the character buffer of a native string. FindClientItem, makeNetArray and
    /// CopyErrorMessage read text through it.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* GetString(AtlStringReader* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _wtol(char* p0);

    /// <summary>
    /// The list and array accessors call this when a position is null or an index is out of range,
    /// in place of returning a value.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowInvalidArgException();

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ReleaseStringBuffer(AtlStringReader* p0);

    /// <summary>
    /// CopyErrorMessage compares this length with the destination size before copying.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetStringLength(AtlStringReader* p0);

    /// <summary>
    /// Measures a null-terminated wide buffer and returns its length as an int.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int MeasureString(char* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe NativeValue* ConstructString(NativeValue* p0,
        char* p1);

    /// <summary>
    /// Empties a list. Four Clear helpers below forward to it after casting their own list type to
    /// CObList.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void RemoveAllFromList(CObList* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe NativeValue* ConstructString(NativeValue* p0,
        NativeValue* p1);

    /// <summary>
    /// Frees a local memory handle and returns a pointer result.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* LocalFree(void* p0);

    /// <summary>
    /// The critical section helpers use the structure at offset 8 of the section object for
    /// Initialize, Enter, Leave and Delete.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// EnterCriticalSectionSafe and ThrowIfFailed call this on their out-of-memory paths.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowMemoryException();

    /// <summary>
    /// Construct and destroy a sync object in memory the caller supplies; the constructor takes a
    /// wide name.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroySyncObject(CSyncObject* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSyncObject* ConstructSyncObject(CSyncObject* p0,
        char* p1);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// Duplicates a wide string and returns the new buffer.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* StrDupW(char* p0);

    /// <summary>
    /// CreateDialogFromId reaches this with the template ID carried in the character pointer.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CreateDialogFromTemplate(CDialog* p0, char* p1,
        CWnd* p2);

    /// <summary>
    /// ShowWnd, CloseDialogOk, SetWndEnabled and the text setters all take the window object as
    /// their first argument.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ShowWnd(CWnd* p0, int p1);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CloseDialogOk(CDialog* p0);

    /// <summary>
    /// The mode and button methods pass 0 or 1 as the second argument to disable or enable a
    /// window.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetWndEnabled(CWnd* p0, int p1);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetDlgItemText(CWnd* p0, int p1,
        char* p2);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetWindowText(CWnd* p0, char* p1);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InitDialogBase(CDialog* p0);

    /// <summary>
    /// DDX_Text is declared for a native string, an int and a byte. The pointer type chooses the
    /// overload, so one control ID can exchange text or a number.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DDX_Text(CDataExchange* p0, int p1,
        NativeValue* p2);

    /// <summary>
    /// Binds a dialog control ID to the window object at p2 so later calls act on the real control.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DDX_Control(CDataExchange* p0, int p1,
        CWnd* p2);

    /// <summary>
    /// Destructors for button, window, combo box and dialog objects, all called on memory the
    /// caller owns.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyButton(CButton* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CWnd* GetParentWnd(CWnd* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyWnd(CWnd* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyComboBox(CComboBox* p0);

    /// <summary>
    /// DisableWnd and EnableWnd pass the handle stored at offset 32 of a window object and 0 or 1.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int EnableWindow(HWND__* p0, int p1);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyDialog(CDialog* p0);

    /// <summary>
    /// Constructs a dialog from a template ID and a parent window in caller-supplied memory.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CDialog* ConstructDialog(CDialog* p0, uint p1,
        CWnd* p2);

    /// <summary>
    /// GetCommSettingsClass, GetDataSetLoggingClass, GetMemopenStateClass and
    /// GetMemopenStateExClass all return this class pointer unchanged.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CRuntimeClass* GetDialogClass();

    /// <summary>
    /// ScanDevices sends its progress messages through this. SelectComboItem, AddComboString and
    /// OnCommSettingsInitDialog use it to send messages to a control's window handle.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SendMessageW(HWND__* p0, uint p1, uint p2, int p3);

    /// <summary>
    /// Searches for a wide substring from the start index in p2.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int FindInString(NativeValue* p0, char* p1,
        int p2);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe NativeValue* ConstructString(NativeValue* p0, char* p1,
        int p2);

    /// <summary>
    /// Deletes a native exception object.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DeleteException(CException* p0);

    /// <summary>
    /// Sets the size of a string array; the third argument is passed through unchanged.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void SetArraySize(CStringArray* p0, int p1,
        int p2);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyStringArray(CStringArray* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CStringArray* ConstructStringArray(CStringArray* p0);

    /// <summary>
    /// ReplaceInString comes as a substring form here and a character form further down; both
    /// return an int count from the native side.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ReplaceInString(NativeValue* p0, char* p1,
        char* p2);

    /// <summary>
    /// Fills a file status structure for the path in p0 and returns an int result.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetFileStatus(char* p0,
        CFileStatus* p1);

    /// <summary>
    /// AfxMessageBox is declared for a resource ID and for a wide text; both return the native
    /// result code.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int AfxMessageBox(uint p0, uint p1, uint p2);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int AfxMessageBox(char* p0, uint p1,
        uint p2);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CException* ConstructException(CException* p0);

    /// <summary>
    /// CopyErrorMessage calls this only after checking that the source length is below the
    /// destination size.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int wcscpy_s(char* p0, uint p1,
        char* p2);

    /// <summary>
    /// The U1 return marshaling maps the native one-byte result to a bool.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    public static extern unsafe bool IsStringEmpty(AtlStringReader* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ReplaceInString(NativeValue* p0, [MarshalAs(UnmanagedType.U2)] char p1,
        [MarshalAs(UnmanagedType.U2)] char p2);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int AfxDeactivateActCtx(uint p0, uint p1);

    /// <summary>
    /// No DllImport here. MethodImplOptions.Unmanaged with PreserveSig binds it as a native method
    /// of this module, and its return value comes back unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe AFX_MODULE_STATE* AfxGetStaticModuleState();

    /// <summary>
    /// Constructs a module-state saver in caller memory from the module state returned by
    /// AfxGetStaticModuleState or AfxGetModuleState.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe AFX_MAINTAIN_STATE2* ConstructMaintainState(AFX_MAINTAIN_STATE2* p0,
        AFX_MODULE_STATE* p1);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int MessageBeep(uint p0);

    /// <summary>
    /// EnableDefaultButton and the mode methods fetch child window 1 through this before enabling
    /// it.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CWnd* GetDlgItem(CWnd* p0, int p1);

    /// <summary>
    /// QueryPerformanceCounter and QueryPerformanceFrequency write a 64-bit value through their
    /// pointer argument and return an int status.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int QueryPerformanceCounter(_LARGE_INTEGER* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CloseDialogCancel(CDialog* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int PostMessageW(HWND__* p0, uint p1, uint p2, int p3);

    /// <summary>
    /// The int overload of DDX_Text. DoMemopenLoggingDataExchange and DoMemopenStateExDataExchange
    /// exchange numbers through it.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DDX_Text(CDataExchange* p0, int p1,
        int* p2);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int QueryPerformanceFrequency(_LARGE_INTEGER* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyProgressCtrl(CProgressCtrl* p0);

    /// <summary>
    /// File dialog members: construct in caller memory, run modally, get the path into a native
    /// string, reach the file-name structure, and destroy.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe NativeValue* GetPathName(CFileDialog* p0, NativeValue* p1);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int DoModalFileDialog(CFileDialog* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe tagOFNW* GetOpenFileNameStruct(CFileDialog* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyFileDialog(CFileDialog* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CFileDialog* ConstructFileDialog(CFileDialog* p0, int p1, char* p2,
        char* p3, uint p4, char* p5, CWnd* p6, uint p7, int p8);

    /// <summary>
    /// Releases a buffer from GetStringBuffer and sets the string length to p1.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void ReleaseStringBufferSetLength(AtlStringReader* p0, int p1);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe NativeValue* AppendString(NativeValue* p0, [MarshalAs(UnmanagedType.U2)] char p1);

    /// <summary>
    /// ThrowIfFailed calls this for every code except the one it maps to a memory exception.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowOleException(int p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void GetWindowText(CWnd* p0, NativeValue* p1);

    /// <summary>
    /// DoMemopenStateDataExchange and DoMemopenStateExDataExchange call this right after the
    /// DDX_Text for control 1037, with bounds 0 and 255.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DDV_MinMaxByte(CDataExchange* p0, byte p1,
        byte p2, byte p3);

    /// <summary>
    /// The byte overload of DDX_Text. DoMemopenStateDataExchange uses it for the field at offset
    /// 232.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DDX_Text(CDataExchange* p0, int p1,
        byte* p2);

    /// <summary>
    /// DDX_Radio and DDX_CBIndex exchange an int index with a radio group or a control list.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DDX_Radio(CDataExchange* p0, int p1,
        int* p2);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe NativeValue* RightString(NativeValue* p0, NativeValue* p1,
        int p2);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DDX_CBIndex(CDataExchange* p0, int p1,
        int* p2);

    /// <summary>
    /// The serial functions take the port handle as an untyped pointer and return an int status.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetCommModemStatus(void* p0, uint* p1);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int EscapeCommFunction(void* p0, uint p1);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetCommState(void* p0, _DCB* p1);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetCommState(void* p0, _DCB* p1);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int PurgeComm(void* p0, uint p1);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int SetCommMask(void* p0, uint p1);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetCommMask(void* p0,
        uint* p1);

    /// <summary>
    /// Returns the handle for a path. ClosePhysicalPort and IsPortOpen treat a stored handle of -1
    /// as no open port.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* CreateFileW(char* p0, uint p1,
        uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

    /// <summary>
    /// ClosePhysicalPort calls this only when the stored handle is not -1.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CloseHandle(void* p0);

    /// <summary>
    /// Creates an event and returns its handle as an untyped pointer.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* CreateEventW(_SECURITY_ATTRIBUTES* p0, int p1, int p2,
        char* p3);

    /// <summary>
    /// timeBeginPeriod and timeGetDevCaps return a uint result code.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint timeBeginPeriod(uint p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint timeGetDevCaps(timecaps_tag* p0, uint p1);

    /// <summary>
    /// Releases a block with the C runtime free.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void free(void* p0);

    /// <summary>
    /// Registry functions take key handles as HKEY__ pointers. OpenRegistryKey passes the key field
    /// itself as the output of RegOpenKeyExW.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RegSetValueExW(HKEY__* p0, char* p1,
        uint p2, uint p3, byte* p4, uint p5);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RegCloseKey(HKEY__* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RegCreateKeyExW(HKEY__* p0, char* p1, uint p2,
        char* p3, uint p4, uint p5, _SECURITY_ATTRIBUTES* p6, HKEY__** p7,
        uint* p8);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RegQueryValueExW(HKEY__* p0, char* p1,
        uint* p2, uint* p3, byte* p4, uint* p5);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RegOpenKeyExW(HKEY__* p0, char* p1, uint p2,
        uint p3, HKEY__** p4);

    /// <summary>
    /// Shows a message box owned by the window in p0 and returns the button result.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int MessageBoxW(HWND__* p0, char* p1, char* p2,
        uint p3);

    /// <summary>
    /// Returns the desktop window handle.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HWND__* GetDesktopWindow();

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CRuntimeClass* GetWinAppClass();

    /// <summary>
    /// Base initialization of an application object, returning an int result.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InitInstanceBase(CWinApp* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe char* _wcsdup(char* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void DestroyWinApp(CWinApp* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.ThisCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CWinApp* ConstructWinApp(CWinApp* p0, char* p1);

    /// <summary>
    /// InternalDllMain, RawDllMain, _getFiberPtrId and __security_init_cookie have no DllImport and
    /// bind to this module's own native code. InitPostDllMain and ExitPostDllMain call
    /// InternalDllMain with reasons 1 and 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

    /// <summary>
    /// InitPostDllMain stores this result as its flag deciding whether InternalDllMain runs.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int AfxIsModuleDll();

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HINSTANCE__* AfxGetInstanceHandleHelper();

    /// <summary>
    /// InitPostRawDllMain, InitRawDllMain and ExitRawDllMain call this with a null instance and
    /// reason 1 or 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// Runtime exit with an error code, taking an int code.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _amsg_exit(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void __security_init_cookie();

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(uint p0);

    /// <summary>
    /// InitLanguageSupport reports load failures through the two-argument form, carrying the
    /// handle's message and the caught exception.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ThrowModuleLoadException(string p0, Exception p1);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ThrowModuleLoadException(string p0);

    /// <summary>
    /// Throws a load failure that carries no message or exception.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ThrowModuleLoadFailure();

    /// <summary>
    /// ReleaseLanguageSupport uses this when its own cleanup throws, passing the original and the
    /// new exception.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ThrowNestedModuleLoadException(Exception p0, Exception p1);

    /// <summary>
    /// RegisterUnloadEvents passes OnAppDomainUnload here wrapped in an EventHandler.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void RegisterModuleUninitializer(EventHandler p0);

    /// <summary>
    /// NativeExitCallback calls this only when xl is set, before resetting the startup state.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// Runtime terminate entry point, bound with Cdecl.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void terminate();

    /// <summary>
    /// _initatexit_m and _initatexit_app_domain store exit-list pointers in this encoded form.
    /// </summary>
    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encode_pointer(void* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _decode_pointer(void* p0);

    [DllImport("ZenvitecMemoryPen.dll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encoded_null();

    /// <summary>
    /// Opens the link on nPort and returns 1, or 0 only when aio returns 0; the handshake that
    /// follows never changes the result. The port number is recorded at offset 8 and the device
    /// address is read from offset 12.
    /// </summary>
    internal static unsafe int OpenLink(CApplicationLayer* self,
        int nPort)
    {
        // The port is embedded 24 bytes into the link object, so every bus routine in this method
        // works on the same port state.
        CPhysicalLayer* port = (CPhysicalLayer*)((nint)self + 24);
        // A 0 from aio returns before anything is stored, so offset 8 keeps whatever port number
        // it held before.
        if (aio(port, nPort, 9600, 0, 8, 1) == 0)
        {
            return 0;
        }

        *(int*)((nint)self + 8) = nPort;
        // The results of WaitMilliseconds are discarded here; the 100 and 150 ms pauses bracket
        // the aje call.
        WaitMilliseconds(self, 100u);
        aje(port);
        WaitMilliseconds(self, 150u);
        // Up to 20 attempts. Each one sends the device address byte inside its own transaction and
        // stops as soon as SendAndSample reads 0. If all 20 read nonzero, the loop ends anyway and
        // 1 is still returned.
        int retries = 20;
        int nack;
        // Offset 12 is read again on every attempt and cast to a byte, so only its low 8 bits are
        // sent.
        int* deviceAddress = (int*)((nint)self + 12);
        do
        {
            StartBusTransaction(port);
            WriteByte(port, (byte)(*deviceAddress));
            nack = SendAndSample(port);
            EndBusTransaction(port);
            retries--;
        } while (retries > 0 && nack != 0);

        WaitMilliseconds(self, 100u);
        // Expanded mode is set again only when the flag at offset 16 is already nonzero and both
        // WaitForReady with a count of 1 and ProbeDevice return nonzero. Short-circuiting skips
        // ProbeDevice when an earlier test fails.
        if (*(byte*)((nint)self + 16) != 0 && WaitForReady(self, 1) != 0 && ProbeDevice(self) != 0)
        {
            SetExpandedMode(self, a_bExpandedMode: true);
        }

        WaitMilliseconds(self, 100u);
        return 1;
    }

    /// <summary>
    /// Closes the port embedded at offset 24, then waits 100 ms. The port number at offset 8 is
    /// left as it was, so IsPortValid can still return 1 after this call.
    /// </summary>
    internal static unsafe void CloseLink(CApplicationLayer* self)
    {
        ClosePhysicalPort((CPhysicalLayer*)((nint)self + 24));
        WaitMilliseconds(self, 100u);
    }

    /// <summary>
    /// Accepts stored port numbers 1 to 256 with one unsigned comparison: subtracting 1 maps 1..256
    /// onto 0..255, and 0 or any negative value wraps to a large unsigned number. For example, 0
    /// becomes 0xFFFFFFFF and fails, while 256 becomes 255 and passes.
    /// </summary>
    internal static unsafe int IsPortValid(CApplicationLayer* self)
    {
        int valid;
        if ((uint)(*(int*)((nint)self + 8) - 1) > 255u)
        {
            valid = 0;
        }
        else
        {
            valid = 1;
        }

        return valid;
    }

    /// <summary>
    /// The last two bytes of the buffer must hold the value yj computes over the first lenBuf minus
    /// 2 bytes, low byte first. For lenBuf 10, yj covers bytes 0 to 7, byte 8 must equal the low
    /// byte and byte 9 the high byte. Callers must pass lenBuf of at least 2.
    /// </summary>
    internal static unsafe int VerifyChecksum(CApplicationLayer* self,
        byte* buffer, int lenBuf)
    {
        ushort checksum = yj(self, buffer, lenBuf - 2);
        // The unsigned shift takes the high 8 bits of the 16-bit value, so both bytes compare as
        // plain unsigned bytes.
        if (*(byte*)(lenBuf + (nint)buffer - 2) == (byte)checksum && *(byte*)(lenBuf + (nint)buffer - 1) == (byte)(checksum >>> 8))
        {
            return 1;
        }

        return 0;
    }

    /// <summary>
    /// Computes yj over the first lenBuf minus 2 bytes and stores it in the last two bytes, low
    /// byte first. This is the layout VerifyChecksum compares against.
    /// </summary>
    internal static unsafe void AppendChecksum(CApplicationLayer* self,
        byte* buffer, int lenBuf)
    {
        ushort checksum = yj(self, buffer, lenBuf - 2);
        *(byte*)(lenBuf + (nint)buffer - 2) = (byte)checksum;
        *(byte*)(lenBuf + (nint)buffer - 1) = (byte)(checksum >>> 8);
    }

    /// <summary>
    /// Moves one byte from the device into *data. It first sends the control byte and address
    /// bytes, then starts a second transaction with readFlag OR-ed into the control byte and reads
    /// one byte back. It returns 0 only when either start fails.
    /// </summary>
    internal static unsafe int WriteRegister(CApplicationLayer* self, uint nAddress,
        byte* data)
    {
        CPhysicalLayer* port = (CPhysicalLayer*)((nint)self + 24);
        byte control;
        uint deviceAddress = (uint)(*(int*)((nint)self + 12));
        // In normal mode the address bits from bit 8 upward move into the control byte: shifting
        // right by 7 and masking with 0xFE puts address bit 8 at bit 1 and keeps bit 0 clear. With
        // nAddress 0x1A5 the shift gives 3, the mask gives 2, and a device address of 0x40 makes
        // control 0x42.
        control = (byte)((nAddress >> 7 & 0xFEu) | deviceAddress);
        // In expanded mode the control byte is just the device address, and the high address byte
        // is sent on its own below.
        if (*(byte*)((nint)self + 16) != 0)
        {
            control = (byte)deviceAddress;
        }

        byte addressLow = (byte)nAddress;
        // SendAndSample results during the address phase are not tested; only a start that returns
        // 0 ends the method early.
        if (StartBusTransaction(port) == 0)
        {
            return 0;
        }

        WriteByte(port, control);
        SendAndSample(port);
        if (*(byte*)((nint)self + 16) != 0)
        {
            WriteByte(port, (byte)(nAddress >> 8));
            SendAndSample(port);
        }

        WriteByte(port, addressLow);
        SendAndSample(port);
        // The second start repeats the control byte with readFlag set, so the read continues from
        // the address that was just sent.
        control = (byte)(readFlag | control);
        if (StartBusTransaction(port) == 0)
        {
            return 0;
        }

        WriteByte(port, control);
        SendAndSample(port);
        // ReadByte fills *data most-significant bit first. EndBitPulse then clocks one more bit
        // with ajb at 1 before the transaction ends.
        ReadByte(port, data);
        EndBitPulse(port);
        EndBusTransaction(port);
        *(int*)((nint)self + 104) = (int)nAddress + 1;
        // By this point offset 104 holds nAddress + 1, the address after the byte just read;
        // WriteBlock updates the same field at the end of its range.
        return 1;
    }

    /// <summary>
    /// Writes nBytes from writeBuffer starting at nAddress, one page per transaction, pausing 10 ms
    /// after each. It then reads the whole range back through VerifyWrite and returns that result.
    /// Pages are 16 bytes in normal mode and 128 bytes when the flag at offset 16 is set. Each page
    /// restarts the transaction with the running address.
    /// </summary>
    internal static unsafe int WriteBlock(CApplicationLayer* self, ushort nAddress,
        byte* writeBuffer, int nBytes)
    {
        CPhysicalLayer* port = (CPhysicalLayer*)((nint)self + 24);
        if (IsPortOpen(port) == 0)
        {
            return 0;
        }

        byte addressHigh = (byte)(nAddress >> 8);
        byte blockHigh = addressHigh;
        byte addressLow = (byte)nAddress;
        uint deviceAddress = (uint)(*(int*)((nint)self + 12));
        // In normal mode the address high byte is shifted into bits 1 and up of the control byte;
        // nAddress 0x0123 gives blockHigh 1, which sets bit 1.
        byte control = (byte)((blockHigh << 1) | deviceAddress);
        byte expanded = *(byte*)((nint)self + 16);
        if (expanded != 0)
        {
            control = (byte)deviceAddress;
        }

        int pageSize = 16;
        if (expanded != 0)
        {
            pageSize = 128;
        }

        // Example in normal mode: nAddress 0x1C and nBytes 40 give startOffset 12, endAddress 68,
        // endOffset 4 and lastPage 68/16 - 28/16 = 3. Page 0 writes offsets 12 to 15, pages 1 and
        // 2 write 16 bytes each, and page 3 writes 4, which is 40 in total.
        int startOffset = nAddress % pageSize;
        int endAddress = nBytes + nAddress;
        int endOffset = endAddress % pageSize;
        byte lastPage = (byte)(endAddress / pageSize - nAddress / pageSize);
        int bufferIndex = 0;
        for (byte page = 0; page <= lastPage; page = (byte)(page + 1))
        {
            int first;
            if (page != 0)
            {
                first = 0;
            }
            else
            {
                first = startOffset;
            }

            int last;
            if (page == lastPage)
            {
                last = endOffset;
            }
            else
            {
                last = pageSize;
            }

            // When the range ends exactly on a page boundary, endOffset is 0 and the final page
            // would write nothing, so the loop stops before opening an empty transaction. For
            // nAddress 0 and nBytes 32 in normal mode, lastPage is 2 and page 2 takes this break.
            if (last == 0)
            {
                break;
            }

            if (StartBusTransaction(port) == 0)
            {
                return 0;
            }

            WriteByte(port, control);
            SendAndSample(port);
            if (*(byte*)((nint)self + 16) != 0)
            {
                WriteByte(port, addressHigh);
                SendAndSample(port);
            }

            WriteByte(port, addressLow);
            // Only the reply after the low address byte is tested. A nonzero sample returns 0 at
            // once, after any earlier pages have been written.
            if (SendAndSample(port) != 0)
            {
                return 0;
            }

            // Sends last minus first bytes in order. bufferIndex is not reset between pages, so
            // each input byte is sent exactly once across the whole range.
            if (first < last)
            {
                int remaining = last - first;
                do
                {
                    byte datum = *(byte*)(bufferIndex + (nint)writeBuffer);
                    bufferIndex++;
                    WriteByte(port, datum);
                    SendAndSample(port);
                    remaining--;
                } while ((uint)remaining > 0u);
            }

            EndBusTransaction(port);
            // Moves the address on for the next page. In normal mode blockHigh goes up when the
            // page began at a low byte of 240 or more, which with 16-byte pages means the page
            // just written closed a 256-byte block, and the control byte is rebuilt from it. In
            // expanded mode the separate high byte goes up when the low byte would pass 255.
            if (*(byte*)((nint)self + 16) == 0)
            {
                if (addressLow >= 240u)
                {
                    blockHigh = (byte)(blockHigh + 1u);
                }

                control = (byte)((blockHigh << 1) | (uint)(*(int*)((nint)self + 12)));
            }
            else if (addressLow - first + last > 255)
            {
                addressHigh = (byte)(addressHigh + 1u);
            }

            // Advances addressLow by the bytes just written, wrapping through the byte cast. For
            // addressLow 0xF0 and a full 16-byte page it becomes 0x00, while the high part has
            // already moved to the next block.
            addressLow = (byte)(addressLow - first + last);
            // The 10 ms pause follows every page, including the last one before the read-back.
            WaitMilliseconds(self, 10u);
        }

        // The read-back comparison decides the result. Offset 104 is then set to the address just
        // past the written range, for example 0x1C + 40 = 68.
        int result = VerifyWrite(self, nAddress, (uint)nBytes, writeBuffer);
        *(int*)((nint)self + 104) = nAddress + nBytes;
        return result;
    }

    /// <summary>
    /// Sleeps through SleepEx with 1 as the second argument and returns 1 only when SleepEx returns
    /// 192, and 0 for any other value. Every caller in this code ignores the value, and self is not
    /// read.
    /// </summary>
    internal static unsafe int WaitMilliseconds(CApplicationLayer* self,
        uint dwMillisec)
    {
        return SleepEx(dwMillisec, 1) switch
        {
            192u => 1,
            _ => 0,
        };
    }

    /// <summary>
    /// Reads a_nBufferSize bytes at a_nAddress into a temporary buffer through yf and compares them
    /// with a_pBufferWrite. It returns 0 when yf returns 0 or at the first differing byte, and 1
    /// when all bytes match. For size 0 it returns yf's own result unchanged.
    /// </summary>
    internal static unsafe int VerifyWrite(CApplicationLayer* self,
        uint a_nAddress, uint a_nBufferSize, byte* a_pBufferWrite)
    {
        byte* readBack = (byte*)AllocateArray(a_nBufferSize);
        int result = yf(self, a_nAddress, readBack, (int)a_nBufferSize);
        if (result != 0)
        {
            uint index = 0u;
            if (0u < a_nBufferSize)
            {
                result = 0;
                // Stops at the first mismatch with result 0; reaching index equal to the size
                // without a mismatch sets 1. For size 3 with {1,2,3} written and {1,2,9} read
                // back, index 2 differs and 0 is returned.
                while (a_pBufferWrite[index] == readBack[index])
                {
                    index++;
                    if (index >= a_nBufferSize)
                    {
                        result = 1;
                        break;
                    }
                }
            }
        }

        FreeArray(readBack);
        return result;
    }

    /// <summary>
    /// Polls by sending byte 130 in its own transaction until SendAndSample reads nonzero or the
    /// counter runs out. It returns 1 when the counter reaches 0 after replies of 0, and 0 when a
    /// reply is nonzero or a start returns 0. A counter of 0 or less still makes one attempt. Both
    /// callers pass 1, so one reply of 0 gives 1.
    /// </summary>
    internal static unsafe int WaitForReady(CApplicationLayer* self,
        int a_nCounter)
    {
        CPhysicalLayer* port = (CPhysicalLayer*)((nint)self + 24);
        while (StartBusTransaction(port) != 0)
        {
            WriteByte(port, 130);
            int nack = SendAndSample(port);
            EndBusTransaction(port);
            a_nCounter--;
            if (nack != 0)
            {
                break;
            }

            if (a_nCounter <= 0)
            {
                return 1;
            }
        }

        return 0;
    }

    /// <summary>
    /// Sends bytes 130, 3 and 254 in one transaction and returns 1 only when every byte reads 0
    /// from SendAndSample. A failed start or any nonzero sample returns 0 at once.
    /// </summary>
    internal static unsafe int ProbeDevice(CApplicationLayer* self)
    {
        CPhysicalLayer* port = (CPhysicalLayer*)((nint)self + 24);
        if (StartBusTransaction(port) == 0)
        {
            return 0;
        }

        WriteByte(port, 130);
        if (SendAndSample(port) != 0)
        {
            return 0;
        }

        WriteByte(port, 3);
        if (SendAndSample(port) != 0)
        {
            return 0;
        }

        WriteByte(port, 254);
        if (SendAndSample(port) != 0)
        {
            return 0;
        }

        EndBusTransaction(port);
        return 1;
    }

    /// <summary>
    /// Sends 130 and 1, then 254 to enable or 255 to disable. The chosen mode is stored in the flag
    /// at offset 16 only after all three bytes read 0. That flag then selects the control-byte
    /// layout in WriteRegister and WriteBlock and the 128-byte page size in WriteBlock.
    /// </summary>
    internal static unsafe int SetExpandedMode(CApplicationLayer* self,
        [MarshalAs(UnmanagedType.U1)] bool a_bExpandedMode)
    {
        CPhysicalLayer* port = (CPhysicalLayer*)((nint)self + 24);
        if (StartBusTransaction(port) == 0)
        {
            return 0;
        }

        WriteByte(port, 130);
        if (SendAndSample(port) != 0)
        {
            return 0;
        }

        WriteByte(port, 1);
        if (SendAndSample(port) != 0)
        {
            return 0;
        }

        if (a_bExpandedMode)
        {
            WriteByte(port, 254);
        }
        else
        {
            WriteByte(port, byte.MaxValue);
        }

        if (SendAndSample(port) != 0)
        {
            return 0;
        }

        EndBusTransaction(port);
        *(bool*)((nint)self + 16) = a_bExpandedMode;
        return 1;
    }

    internal static unsafe CObject* CreateClientItem()
    {
        CClientItem* item = (CClientItem*)@new(16u);
        bool constructed = false;
        CClientItem* result;
        try
        {
            if (item != null)
            {
                result = yt(item);
            }
            else
            {
                result = null;
            }

            // Set only after construction returns, so the finally block can tell a normal exit
            // from a throw.
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemory), item);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetClientItemClass()
    {
        return GetObjectClass();
    }

    /// <summary>
    /// Registers the class pointer from yq with AfxClassInit.
    /// </summary>
    internal static unsafe void InitClientItemClass()
    {
        AfxClassInit(yq());
    }

    internal static unsafe void DumpClientItem(CObject* self, CDumpContext* dc)
    {
    }

    internal static unsafe void AssertClientItem(CObject* self)
    {
    }

    internal static unsafe void SerializeClientItem(CObject* self, CArchive* ar)
    {
    }

    internal static unsafe void* AllocateMemory(uint nSize)
    {
        return @new(nSize);
    }

    /// <summary>
    /// The factories take this method's address as a function pointer for their cleanup path, so
    /// its signature must stay void(void*).
    /// </summary>
    internal static unsafe void FreeMemory(void* p)
    {
        delete(p);
    }

    /// <summary>
    /// The cast to CObList requires the list to start at offset 0 of this type; all entries are
    /// removed.
    /// </summary>
    internal static unsafe void ClearCommItemList(CommItemList* self)
    {
        RemoveAllFromList((CObList*)self);
    }

    /// <summary>
    /// Same clearing as ClearCommItemList for the second item list type.
    /// </summary>
    internal static unsafe void ClearCommItemListB(CommItemListB* self)
    {
        RemoveAllFromList((CObList*)self);
    }

    /// <summary>
    /// Adds an item for strItemID at the list tail unless FindClientItem already finds one, so IDs
    /// stay unique. Both paths return 1. The list lives at offset 8 of the client.
    /// </summary>
    internal static unsafe int AddClientItem(CClientMemoryPen* self, NativeValue* strItemID)
    {
        // A duplicate ID counts as success without creating a second item.
        if (FindClientItem(self, strItemID) != null)
        {
            return 1;
        }

        CClientItem* item = (CClientItem*)@new(16u);
        bool constructed = false;
        CClientItem* newItem;
        try
        {
            if (item != null)
            {
                newItem = yt(item, strItemID);
            }
            else
            {
                newItem = null;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemory), item);
            }
        }

        // The list begins at client offset 8 and its head position is 4 bytes in, which is why
        // FindClientItem and BeginItemEnum read offset 12 and GetListHead reads offset 4.
        AddTailToList((CObList*)((nint)self + 8), (CObject*)newItem);
        return 1;
    }

    /// <summary>
    /// Maps any nonzero result from zs to 1 and 0 to 0.
    /// </summary>
    internal static unsafe int RemoveClientItem(CClientMemoryPen* self,
        NativeValue* strItemID)
    {
        int result;
        if (zs(self, strItemID) != 0)
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        return result;
    }

    /// <summary>
    /// Walks the list from the head at client offset 12 and returns the first item whose string at
    /// item offset 12 compares equal to strID. It returns null when no item matches or the list is
    /// empty.
    /// </summary>
    internal static unsafe CClientItem* FindClientItem(CClientMemoryPen* self, NativeValue* strID)
    {
        __POSITION* position = *(__POSITION**)((nint)self + 12);
        while (position != null)
        {
            // A node's first field is the next position and its data pointer is at offset 8; the
            // next position is read before the item is checked.
            CObList.CNode* node = (CObList.CNode*)position;
            position = *(__POSITION**)position;
            CClientItem* item = *(CClientItem**)((nint)node + 8);
            // CompareString returns 0 for equal strings, so the first match in list order is
            // returned.
            if (CompareString((NativeValue*)((nint)item + 12), GetString((AtlStringReader*)strID)) == 0)
            {
                return item;
            }
        }

        return null;
    }

    /// <summary>
    /// Copies the list head into the cursor at offset 4 and returns 1 when the list has at least
    /// one node, 0 when it is empty. AdvanceItemUp and AdvanceItemDown then move that cursor one
    /// node per call.
    /// </summary>
    internal static unsafe int BeginItemEnum(CClientMemoryPen* self)
    {
        int head = *(int*)((nint)self + 12);
        *(int*)((nint)self + 4) = head;
        int result;
        if (head == 0)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Takes the node under the cursor, moves the cursor to the next node, and calls zi with the
    /// item strings at offsets 12 and 8. A nonzero result ORs 9 into the int at item offset 4. It
    /// returns 1 while nodes remain and 0 after the last, so a loop on it visits each node once.
    /// </summary>
    internal static unsafe int AdvanceItemUp(CClientMemoryPen* self)
    {
        CClientMemoryPen* current = (CClientMemoryPen*)((nint)self + 4);
        __POSITION** address = (__POSITION**)current;
        CObList.CNode* node = (CObList.CNode*)(*(int*)address);
        // A null cursor raises AfxThrowInvalidArgException. That happens when BeginItemEnum has
        // not been called, or after it or this method returned 0.
        if (node == null)
        {
            AfxThrowInvalidArgException();
        }

        *(int*)address = *(int*)node;
        CClientItem* item = *(CClientItem**)((nint)node + 8);
        if (zi(self, (NativeValue*)((nint)item + 12), (NativeValue*)((nint)item + 8)) != 0)
        {
            *(int*)((nint)item + 4) |= 9;
        }

        int result;
        // With two nodes, BeginItemEnum returns 1, the first call handles node 1 and returns 1,
        // and the second handles node 2 and returns 0.
        if (*(int*)current == 0)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// The same cursor walk as AdvanceItemUp, but it calls zk and ORs 5 into the int at item offset
    /// 4 when zk returns nonzero.
    /// </summary>
    internal static unsafe int AdvanceItemDown(CClientMemoryPen* self)
    {
        CClientMemoryPen* current = (CClientMemoryPen*)((nint)self + 4);
        __POSITION** address = (__POSITION**)current;
        CObList.CNode* node = (CObList.CNode*)(*(int*)address);
        if (node == null)
        {
            AfxThrowInvalidArgException();
        }

        *(int*)address = *(int*)node;
        CClientItem* item = *(CClientItem**)((nint)node + 8);
        if (zk(self, (NativeValue*)((nint)item + 12), (NativeValue*)((nint)item + 8)) != 0)
        {
            *(int*)((nint)item + 4) |= 5;
        }

        int result;
        if (*(int*)current == 0)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Closes the link at offset 40 first, then calls zt and aab on the client, and always returns
    /// 1.
    /// </summary>
    internal static unsafe int ResetMemoryPen(CClientMemoryPen* self)
    {
        CloseLink((CApplicationLayer*)((nint)self + 40));
        zt(self);
        aab(self);
        return 1;
    }

    /// <summary>
    /// Opens the link on a_nPort, reports whether zh returns exactly 1, and closes the link
    /// whenever it was opened. A failed open returns false without calling zh or CloseLink.
    /// ScanDevices tries each port through this.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryOpenPort(CClientMemoryPen* self, int a_nPort)
    {
        bool result = false;
        CClientMemoryPen* link = (CClientMemoryPen*)((nint)self + 40);
        if (OpenLink((CApplicationLayer*)link, a_nPort) != 0)
        {
            result = zh(self) == 1;
            CloseLink((CApplicationLayer*)link);
        }

        return result;
    }

    /// <summary>
    /// Forwards to yf on the link at offset 40, the same call VerifyWrite uses for its read-back.
    /// </summary>
    internal static unsafe int ReadBytes(CClientMemoryPen* self,
        uint a_nAddress, byte* a_pReadBuffer, int a_nBytes)
    {
        return yf((CApplicationLayer*)((nint)self + 40), a_nAddress, a_pReadBuffer, a_nBytes);
    }

    /// <summary>
    /// Returns true when VerifyChecksum on the link at offset 40 reports 1 for a_pBuffer and
    /// a_nCount, whose last two bytes hold the checksum.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool WriteBytes(CClientMemoryPen* self,
        byte* a_pBuffer, int a_nCount)
    {
        return VerifyChecksum((CApplicationLayer*)((nint)self + 40), a_pBuffer, a_nCount) == 1;
    }

    /// <summary>
    /// Returns false when the stored port number is outside 1 to 256; otherwise one WaitForReady
    /// attempt decides.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsPortReady(CClientMemoryPen* self)
    {
        CClientMemoryPen* link = (CClientMemoryPen*)((nint)self + 40);
        if (IsPortValid((CApplicationLayer*)link) == 0)
        {
            return false;
        }

        return WaitForReady((CApplicationLayer*)link, 1) == 1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsStringEqual(NativeValue* str1, char* psz2)
    {
        return CompareString(str1, psz2) == 0;
    }

    /// <summary>
    /// Offset 4 of a CObList is its head position, the same field FindClientItem reads at client
    /// offset 12.
    /// </summary>
    internal static unsafe __POSITION* GetListHead(CObList* self)
    {
        return *(__POSITION**)((nint)self + 4);
    }

    internal static unsafe int LockSyncObject(CSyncObject* self, int dwTimeout,
        int* pnResult)
    {
        return 1;
    }

    /// <summary>
    /// Initializes the critical section at offset 8 and returns 1, or 0 when the structured
    /// exception code equals -1073741801. Any other exception passes through the filter and
    /// propagates.
    /// </summary>
    internal static unsafe int InitCriticalSectionSafe(CCriticalSection* self)
    {
        try
        {
            InitializeCriticalSection((_RTL_CRITICAL_SECTION*)((nint)self + 8));
        }
        catch when (-1073741801 == Marshal.GetExceptionCode())
        {
            return 0;
        }

        return 1;
    }

    /// <summary>
    /// Uses the same filter as InitCriticalSectionSafe, but a matching exception becomes
    /// AfxThrowMemoryException; 1 is returned after a normal entry.
    /// </summary>
    internal static unsafe int EnterCriticalSectionSafe(CCriticalSection* self)
    {
        try
        {
            EnterCriticalSection((_RTL_CRITICAL_SECTION*)((nint)self + 8));
        }
        catch when (-1073741801 == Marshal.GetExceptionCode())
        {
            AfxThrowMemoryException();
        }

        return 1;
    }

    /// <summary>
    /// dwTimeout is not used; entry happens exactly as in EnterCriticalSectionSafe.
    /// </summary>
    internal static unsafe int EnterCriticalSectionTimed(CCriticalSection* self, uint dwTimeout)
    {
        return EnterCriticalSectionSafe(self);
    }

    /// <summary>
    /// Leaves the structure at offset 8, the one the enter methods use, and returns 1. It must
    /// follow an entry on the same object by the same thread.
    /// </summary>
    internal static unsafe int LeaveCriticalSectionSafe(CCriticalSection* self)
    {
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((nint)self + 8));
        return 1;
    }

    /// <summary>
    /// Same guarded construction as CreateClientItem, with a 56-byte block constructed by abb.
    /// </summary>
    internal static unsafe CObject* CreateCommItem()
    {
        CCommunicationItem* item = (CCommunicationItem*)@new(56u);
        bool constructed = false;
        CCommunicationItem* result;
        try
        {
            if (item != null)
            {
                result = abb(item);
            }
            else
            {
                result = null;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemory), item);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetCommItemClass()
    {
        return GetObjectClass();
    }

    /// <summary>
    /// Registers the class pointer from aay with AfxClassInit.
    /// </summary>
    internal static unsafe void InitCommItemClass()
    {
        AfxClassInit(aay());
    }

    /// <summary>
    /// Scans ports 1 to 256 and reports to a_hWnd with SendMessageW. Message 32768 carries each
    /// port number before it is tried, 32769 carries the first port where TryOpenPort succeeds, and
    /// 32770 with 0 is sent when the scan is cancelled or no port answers. The method always
    /// returns 0.
    /// </summary>
    internal static unsafe uint ScanDevices(void* a_hWnd)
    {
        // Set true here and cleared by OnCommSettingsCancel, so a cancel during a scan stops it at
        // the next check.
        jy = true;
        int port = 1;
        while (true)
        {
            // SendMessageW does not return until the window has handled the message, so a cancel
            // raised while handling it is seen by the check just below.
            SendMessageW((HWND__*)a_hWnd, 32768u, (uint)port, 0);
            if (!jy)
            {
                SendMessageW((HWND__*)a_hWnd, 32770u, 0u, 0);
                return 0u;
            }

            if (TryOpenPort(zb(), port))
            {
                SendMessageW((HWND__*)a_hWnd, 32769u, (uint)port, 0);
                return 0u;
            }

            port++;
            // Once port 256 has failed, the loop exits and sends the same final message as a
            // cancel.
            if (port > 256)
            {
                break;
            }
        }

        SendMessageW((HWND__*)a_hWnd, 32770u, 0u, 0);
        return 0u;
    }

    internal static unsafe CRuntimeClass* GetCommSettingsClass()
    {
        return GetDialogClass();
    }

    /// <summary>
    /// Binds controls 1003, 3000 and 3001 to the window objects at offsets 116, 208 and 292, and
    /// control 1062 to the string at offset 204. These offsets must match the native dialog layout.
    /// </summary>
    internal static unsafe void DoCommSettingsDataExchange(CCommunicationSettingsDlg* self, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1003, (CWnd*)((nint)self + 116));
        DDX_Text(pDX, 1062, (NativeValue*)((nint)self + 204));
        DDX_Control(pDX, 3000, (CWnd*)((nint)self + 208));
        DDX_Control(pDX, 3001, (CWnd*)((nint)self + 292));
    }

    internal static unsafe AFX_MSGMAP* GetCommSettingsMessageMap(CCommunicationSettingsDlg* self)
    {
        return abn();
    }

    /// <summary>
    /// Sends message 327 to the window whose handle is at offset 148. Unless the reply is -1, the
    /// reply plus 1 is stored at offset 200, so a reply of 0 becomes 1. The dialog then closes
    /// through CloseDialogOk.
    /// </summary>
    internal static unsafe void OnCommSettingsInitDialog(CCommunicationSettingsDlg* self)
    {
        int selection = SendMessageW(*(HWND__**)((nint)self + 148), 327u, 0u, 0);
        if (selection != -1)
        {
            *(int*)((nint)self + 200) = selection + 1;
        }

        CloseDialogOk((CDialog*)self);
    }

    /// <summary>
    /// Clears jy, which ScanDevices checks after each progress message before ending with message
    /// 32770.
    /// </summary>
    internal static unsafe void OnCommSettingsCancel(CCommunicationSettingsDlg* self)
    {
        jy = false;
    }

    /// <summary>
    /// Passes the numeric template ID in the pointer argument, in the resource-ID form where the
    /// value itself travels as the pointer. The ushort cast keeps only the low 16 bits.
    /// </summary>
    internal static unsafe int CreateDialogFromId(CDialog* self, uint nIDTemplate,
        CWnd* pParentWnd)
    {
        return CreateDialogFromTemplate(self, (char*)(ushort)nIDTemplate, pParentWnd);
    }

    /// <summary>
    /// The control's window handle is at offset 32 of the window object, the same offset DisableWnd
    /// and EnableWnd read.
    /// </summary>
    internal static unsafe int SelectComboItem(CComboBox* self, int nSelect)
    {
        return SendMessageW(*(HWND__**)((nint)self + 32), 334u, (uint)nSelect, 0);
    }

    /// <summary>
    /// The string pointer travels in the int lParam, so the full address only fits in a 32-bit
    /// process.
    /// </summary>
    internal static unsafe int AddComboString(CComboBox* self, char* lpszString)
    {
        return SendMessageW(*(HWND__**)((nint)self + 32), 323u, 0u, (int)lpszString);
    }

    internal static unsafe void ExchangeWndData(CWnd* self, CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Disables the window whose handle is stored at offset 32.
    /// </summary>
    internal static unsafe void DisableWnd(CWnd* self)
    {
        EnableWindow(*(HWND__**)((nint)self + 32), 0);
    }

    internal static unsafe void EnableWnd(CWnd* self)
    {
        EnableWindow(*(HWND__**)((nint)self + 32), 1);
    }

    internal static unsafe int SendMessage(HWND__* hWnd, uint Msg,
        uint wParam, int lParam)
    {
        return SendMessageW(hWnd, Msg, wParam, lParam);
    }

    /// <summary>
    /// Same guarded construction pattern, with 56 bytes and aci.
    /// </summary>
    internal static unsafe CObject* CreateDataItemLogging()
    {
        CDataItemLogging* item = (CDataItemLogging*)@new(56u);
        bool constructed = false;
        CDataItemLogging* result;
        try
        {
            if (item != null)
            {
                result = aci(item);
            }
            else
            {
                result = null;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemory), item);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetDataItemLoggingClass()
    {
        return GetObjectClass();
    }

    internal static unsafe void InitDataItemLoggingClass()
    {
        // Registers the class pointer from acf with AfxClassInit.
        AfxClassInit(acf());
    }

    /// <summary>
    /// Maps the type code at offset 28 to a byte width: codes 1 and 2 give 1, codes 3 and 5 give 2,
    /// codes 4, 6 and 7 give 4, and any other code gives 0.
    /// </summary>
    internal static unsafe int GetDataItemByteSize(CDataItemLogging* self)
    {
        return *(int*)((nint)self + 28) switch
        {
            1 => 1,
            2 => 1,
            3 => 2,
            5 => 2,
            4 => 4,
            6 => 4,
            7 => 4,
            _ => 0,
        };
    }

    /// <summary>
    /// Moves the cursor at manager offset 4 forward count nodes when count is positive, or back by
    /// minus count when it is negative, and stops early when the cursor becomes null. On a
    /// three-node list at node 1, count 5 reaches nodes 2 and 3, then null after three steps.
    /// </summary>
    internal static unsafe void SkipListElements(CDataManager* manager, int count)
    {
        int skipped = 0;
        if (count > 0)
        {
            int* position = (int*)((nint)manager + 4);
            while (*position != 0 && skipped < count)
            {
                skipped++;
                CObList.CNode* node = (CObList.CNode*)(*position);
                *position = *(int*)node;
            }
        }

        if (count < 0)
        {
            int* position = (int*)((nint)manager + 4);
            while (*position != 0 && skipped > count)
            {
                // Offset 4 of a node is its previous link, so negative counts walk toward the
                // head.
                skipped--;
                CObList.CNode* node = (CObList.CNode*)(*position);
                *position = *(int*)((nint)node + 4);
            }
        }
    }

    /// <summary>
    /// Reads the string of the node under the cursor at manager offset 4, advances the cursor,
    /// parses the text with _wtof and rounds half away from zero. "2.5" gives 3, "-2.5" gives -3
    /// and "2.4" gives 2.
    /// </summary>
    internal static unsafe int ReadIntFromList(CDataManager* self)
    {
        __POSITION* position = *(__POSITION**)((nint)self + 4);
        if (position == null)
        {
            // A null cursor raises AfxThrowInvalidArgException before any read.
            AfxThrowInvalidArgException();
        }

        *(int*)((nint)self + 4) = *(int*)position;
        // The node data at offset 8 points to an object whose string starts 4 bytes in.
        double value = _wtof(GetString((AtlStringReader*)(*(int*)((nint)position + 8) + 4)));
        value = ((!(value >= 0.0)) ? (value - 0.5) : (value + 0.5));
        return (int)value;
    }

    /// <summary>
    /// Queues acz on the managed exit list through _atexit_m.
    /// </summary>
    internal static unsafe void RegisterExitHook()
    {
        _atexit_m((delegate*<void>)(&acz));
    }

    /// <summary>
    /// The first int holds a GCHandle value. It is freed and the field set to 0, so the handle must
    /// have been allocated and not freed already.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeManagedRef(ManagedRef* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Returns the handle target cast to CTurboDataSet; a target of another type makes the cast
    /// throw.
    /// </summary>
    internal static unsafe CTurboDataSet GetTurboDataSet(ManagedRef* self)
    {
        return (CTurboDataSet)((GCHandle)new IntPtr(*(int*)self)).Target;
    }

    /// <summary>
    /// Reads the int at offset 44.
    /// </summary>
    internal static unsafe int GetDataItemCount(CDataItemLogging* self)
    {
        return *(int*)((nint)self + 44);
    }

    /// <summary>
    /// True when the byte at offset 52 is nonzero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDataItemFlagSet(CDataItemLogging* self)
    {
        return *(byte*)((nint)self + 52) != 0;
    }

    /// <summary>
    /// Both data item list types are emptied through the same CObList call, which requires the list
    /// to start at offset 0.
    /// </summary>
    internal static unsafe void ClearDataItemList(DataItemList* self)
    {
        RemoveAllFromList((CObList*)self);
    }

    internal static unsafe void ClearDataItemListHead(DataItemListHead* self)
    {
        RemoveAllFromList((CObList*)self);
    }

    /// <summary>
    /// Appends at the tail, so items come back in the order they were added.
    /// </summary>
    internal static unsafe __POSITION* AddDataItem(DataItemList* self,
        CDataItemLogging* newElement)
    {
        return AddTailToList((CObList*)self, (CObject*)newElement);
    }

    /// <summary>
    /// Returns the data slot of the first node: the head pointer at offset 8 plus 8. The list must
    /// not be empty.
    /// </summary>
    internal static unsafe CDataItemLogging** GetDataItemListHead(DataItemListHead* self)
    {
        return (CDataItemLogging**)(*(int*)((nint)self + 8) + 8);
    }

    /// <summary>
    /// Iterator step: returns the data slot of the node at *rPosition and moves *rPosition to the
    /// next node, which is null after the last. A null position raises AfxThrowInvalidArgException.
    /// </summary>
    internal static unsafe CDataItemLogging** GetDataItemNext(DataItemListHead* self,
        __POSITION** rPosition)
    {
        CObList.CNode* node = (CObList.CNode*)(*(int*)rPosition);
        if (node == null)
        {
            AfxThrowInvalidArgException();
        }

        *(int*)rPosition = *(int*)node;
        return (CDataItemLogging**)((nint)node + 8);
    }

    /// <summary>
    /// Checks nIndex against the count at offset 8 and returns the element address from the data
    /// pointer at offset 4, with 4-byte slots; index 2 with data at D gives D + 8. An out-of-range
    /// index goes to AfxThrowInvalidArgException, and the null return is reached only if that call
    /// returns.
    /// </summary>
    internal static unsafe NativeValue* GetStringAt(CStringArray* self, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((nint)self + 8))
        {
            return (NativeValue*)(nIndex * 4 + *(int*)((nint)self + 4));
        }

        AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>
    /// Same bounds rule as GetStringAt, then assigns newElement into the slot with the
    /// string-to-string AssignString.
    /// </summary>
    internal static unsafe void SetStringAt(CStringArray* self, int nIndex,
        NativeValue* newElement)
    {
        if (nIndex >= 0 && nIndex < *(int*)((nint)self + 8))
        {
            AssignString((NativeValue*)(nIndex * 4 + *(int*)((nint)self + 4)), newElement);
            return;
        }

        AfxThrowInvalidArgException();
    }

    /// <summary>
    /// Copies each element of a native string array, in index order, into a new managed array of
    /// the same length. A null pointer gives null, and a count of 0 gives an empty array.
    /// </summary>
    internal static unsafe string[] makeNetArray(CStringArray* a_pStringArray)
    {
        if (a_pStringArray == null)
        {
            return null;
        }

        int count = *(int*)((nint)a_pStringArray + 8);
        string[] result = new string[count];
        for (int index = 0; index < count; index++)
        {
            // The count is read again on every pass, the same check GetStringAt makes.
            if (index < 0 || index >= *(int*)((nint)a_pStringArray + 8))
            {
                AfxThrowInvalidArgException();
                break;
            }

            NativeValue* item = (NativeValue*)(index * 4 + *(int*)((nint)a_pStringArray + 4));
            // new string(char*) copies characters up to the first null.
            result[index] = new string(GetString((AtlStringReader*)item));
        }

        return result;
    }

    /// <summary>
    /// The int at offset 4 is a GCHandle value whose target is the managed table. The next four
    /// methods recover the table the same way before forwarding to it.
    /// </summary>
    internal static unsafe int GetTableColumnCount(CDataTable* self)
    {
        return ((CTurboDataTable)((GCHandle)new IntPtr(*(int*)((nint)self + 4))).Target).getColumnCount();
    }

    internal static unsafe int GetTableRowCount(CDataTable* self)
    {
        return ((CTurboDataTable)((GCHandle)new IntPtr(*(int*)((nint)self + 4))).Target).getRowCount();
    }

    /// <summary>
    /// A negative row number returns null without calling the table. Other values go to getRow, and
    /// makeStringArray converts what it returns.
    /// </summary>
    internal static unsafe CStringArray* GetTableRow(CDataTable* self, int a_nRowNr)
    {
        if (a_nRowNr < 0)
        {
            return null;
        }

        return makeStringArray(((CTurboDataTable)((GCHandle)new IntPtr(*(int*)((nint)self + 4))).Target).getRow(a_nRowNr));
    }

    /// <summary>
    /// A null native array becomes a null managed array before addRow is called.
    /// </summary>
    internal static unsafe void AddTableRow(CDataTable* self, CStringArray* a_pStrItems)
    {
        string[] rowItems = makeNetArray(a_pStrItems);
        ((CTurboDataTable)((GCHandle)new IntPtr(*(int*)((nint)self + 4))).Target).addRow(rowItems);
    }

    /// <summary>
    /// Sorts the table by a_nColumnNr in a single call.
    /// </summary>
    internal static unsafe void SortTable(CDataTable* self, int a_nColumnNr)
    {
        CTurboDataTable table = (CTurboDataTable)((GCHandle)new IntPtr(*(int*)((nint)self + 4))).Target;
        table.sort(a_nColumnNr);
    }

    /// <summary>
    /// Same pattern as FreeManagedRef: the stored handle is freed once and the field set to 0.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeManagedTableRef(ManagedTableRef* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Copies the message at offset 8 into lpszError only when its length is below nMaxError, which
    /// leaves room for the closing null. Otherwise it returns 0 without writing. A 10-character
    /// message needs nMaxError of at least 11. pnHelpContext is not written.
    /// </summary>
    internal static unsafe int CopyErrorMessage(CdotNetException* self, char* lpszError,
        uint nMaxError, uint* pnHelpContext)
    {
        CdotNetException* message = (CdotNetException*)((nint)self + 8);
        if (GetStringLength((AtlStringReader*)message) >= (int)nMaxError)
        {
            return 0;
        }

        wcscpy_s(lpszError, nMaxError, GetString((AtlStringReader*)message));
        return 1;
    }

    /// <summary>
    /// Client fields at offsets 156 to 167: type and version as 16-bit values, supplement and
    /// status as bytes at 160 and 161, and status data as a 32-bit value at 164.
    /// </summary>
    internal static unsafe void SetClientType(CClientMemoryPen* self, ushort a_nType)
    {
        *(ushort*)((nint)self + 156) = a_nType;
    }

    internal static unsafe void SetClientVersion(CClientMemoryPen* self, ushort a_nVersion)
    {
        *(ushort*)((nint)self + 158) = a_nVersion;
    }

    internal static unsafe void SetClientSupplement(CClientMemoryPen* self, byte a_nSupplement)
    {
        *(byte*)((nint)self + 160) = a_nSupplement;
    }

    /// <summary>
    /// Status shares offset 161 with SetClientStatus.
    /// </summary>
    internal static unsafe byte GetClientStatus(CClientMemoryPen* self)
    {
        return *(byte*)((nint)self + 161);
    }

    internal static unsafe void SetClientStatus(CClientMemoryPen* self, byte a_nStatus)
    {
        *(byte*)((nint)self + 161) = a_nStatus;
    }

    internal static unsafe void SetClientStatusData(CClientMemoryPen* self, uint a_nStatusData)
    {
        *(int*)((nint)self + 164) = (int)a_nStatusData;
    }

    /// <summary>
    /// Stores the flag as one byte at offset 128.
    /// </summary>
    internal static unsafe void SetMemopenFlag(CMemopenStateExDlg* self, [MarshalAs(UnmanagedType.U1)] bool a_bSet)
    {
        *(bool*)((nint)self + 128) = a_bSet;
    }

    /// <summary>
    /// Status, status data and a further int sit at offsets 396, 400 and 404 of the dialog.
    /// </summary>
    internal static unsafe int GetMemopenStatus(CMemopenStateExDlg* self)
    {
        return *(int*)((nint)self + 396);
    }

    internal static unsafe void SetMemopenStatus(CMemopenStateExDlg* self, int a_nStatus)
    {
        *(int*)((nint)self + 396) = a_nStatus;
    }

    internal static unsafe int GetMemopenStatusData(CMemopenStateExDlg* self)
    {
        return *(int*)((nint)self + 400);
    }

    internal static unsafe void SetMemopenStatusData(CMemopenStateExDlg* self, int a_nStatusData)
    {
        *(int*)((nint)self + 400) = a_nStatusData;
    }

    internal static unsafe int GetMemopenReserved(CMemopenStateExDlg* self)
    {
        return *(int*)((nint)self + 404);
    }

    /// <summary>
    /// Offset 588 is also the field DoMemopenStateExDataExchange binds to control 1037, so this
    /// returns what the dialog last exchanged there.
    /// </summary>
    internal static unsafe int GetSpinBase(CMemopenStateExDlg* self)
    {
        return *(int*)((nint)self + 588);
    }

    /// <summary>
    /// SetSpinStep writes offset 596 and SetSpinBase writes 592.
    /// </summary>
    internal static unsafe void SetSpinStep(CMemopenStateExDlg* self, int a_nDefault)
    {
        *(int*)((nint)self + 596) = a_nDefault;
    }

    internal static unsafe void SetSpinBase(CMemopenStateExDlg* self, int a_nDefault)
    {
        *(int*)((nint)self + 592) = a_nDefault;
    }

    /// <summary>
    /// Thread body: sets pu to 1, walks the client items with AdvanceItemUp until the list ends or
    /// pu is 0, then clears pu and returns 0. pu stays 1 while the walk runs, and setting it to 0
    /// elsewhere stops the walk before the next item.
    /// </summary>
    internal static unsafe uint ReadThreadProc(void* pParam)
    {
        pu = 1;
        if (BeginItemEnum(zb()) == 1)
        {
            while (pu != 0 && AdvanceItemUp(zb()) == 1)
            {
            }
        }

        pu = 0;
        return 0u;
    }

    /// <summary>
    /// Same structure as ReadThreadProc, using pt and AdvanceItemDown.
    /// </summary>
    internal static unsafe uint WriteThreadProc(void* pParam)
    {
        pt = 1;
        if (BeginItemEnum(zb()) == 1)
        {
            while (pt != 0 && AdvanceItemDown(zb()) == 1)
            {
            }
        }

        pt = 0;
        return 0u;
    }

    /// <summary>
    /// Adds strItemID to the client list, sets bit 2 in *status on a nonzero result and clears it
    /// otherwise; -3 has every bit set except bit 2. It returns 1 either way. AddClientItem returns
    /// 1 on every path, so *status 5 becomes 7.
    /// </summary>
    internal static unsafe int SCIAdvise(NativeValue* strItemID, int* status)
    {
        int newStatus;
        if (AddClientItem(zb(), strItemID) != 0)
        {
            newStatus = *status | 2;
        }
        else
        {
            newStatus = *status & -3;
        }

        *status = newStatus;
        return 1;
    }

    /// <summary>
    /// Opposite mapping to SCIAdvise: a successful removal clears bit 2 and a failure sets it, so
    /// *status 7 becomes 5 after a removal.
    /// </summary>
    internal static unsafe int SCIUnadvise(NativeValue* strItemID, int* status)
    {
        int newStatus;
        if (RemoveClientItem(zb(), strItemID) != 0)
        {
            newStatus = *status & -3;
        }
        else
        {
            newStatus = *status | 2;
        }

        *status = newStatus;
        return 1;
    }

    /// <summary>
    /// Calls zt on the client, the same call ResetMemoryPen makes, and returns 1.
    /// </summary>
    internal static unsafe int SCIUnadviseAll()
    {
        zt(zb());
        return 1;
    }

    /// <summary>
    /// Returns zu's result for the client with 1 as the second argument, passing nProgress through.
    /// </summary>
    internal static unsafe int SCIIsUploadCompleted(int* nProgress)
    {
        return zu(zb(), 1, nProgress);
    }

    internal static int _AfxInitManaged()
    {
        return 0;
    }

    /// <summary>
    /// Count at offset 40, flags at offset 36, and the item list embedded at offset 8.
    /// </summary>
    internal static unsafe int GetDataSetCount(CDataSetLogging* self)
    {
        return *(int*)((nint)self + 40);
    }

    internal static unsafe int GetDataSetFlags(CDataSetLogging* self)
    {
        return *(int*)((nint)self + 36);
    }

    internal static unsafe DataItemList* GetDataSetList(CDataSetLogging* self)
    {
        return (DataItemList*)((nint)self + 8);
    }

    internal static unsafe CRuntimeClass* GetDataSetLoggingClass()
    {
        return GetDialogClass();
    }

    /// <summary>
    /// Binds controls 3010, 3006, 3008 and 3009 to strings at offsets 124, 128, 136 and 140,
    /// control 3007 to the int at 132, and control 3011 to the window object at 144. The int
    /// pointer selects the numeric DDX_Text overload.
    /// </summary>
    internal static unsafe void DoMemopenLoggingDataExchange(CMemopenLoggingDlg* self, CDataExchange* pDX)
    {
        DDX_Text(pDX, 3010, (NativeValue*)((nint)self + 124));
        DDX_Text(pDX, 3006, (NativeValue*)((nint)self + 128));
        DDX_Text(pDX, 3007, (int*)((nint)self + 132));
        DDX_Text(pDX, 3008, (NativeValue*)((nint)self + 136));
        DDX_Text(pDX, 3009, (NativeValue*)((nint)self + 140));
        DDX_Control(pDX, 3011, (CWnd*)((nint)self + 144));
    }

    internal static unsafe AFX_MSGMAP* GetMemopenLoggingMessageMap(CMemopenLoggingDlg* self)
    {
        return agm();
    }

    /// <summary>
    /// Cancels the dialog unless sc is set. ClearMemopenLoggingFlag sets sc to false, and from then
    /// on this method always cancels.
    /// </summary>
    internal static unsafe void ShowMemopenLoggingDialog(CMemopenLoggingDlg* self)
    {
        if (!sc)
        {
            CloseDialogCancel((CDialog*)self);
        }
    }

    internal static unsafe void ClearMemopenLoggingFlag(CMemopenLoggingDlg* self)
    {
        sc = false;
    }

    /// <summary>
    /// Closes with CloseDialogOk whatever wParam and lParam hold, and returns 0.
    /// </summary>
    internal static unsafe int OnMemopenLoggingCommand(CMemopenLoggingDlg* self, uint wParam, int lParam)
    {
        CloseDialogOk((CDialog*)self);
        return 0;
    }

    /// <summary>
    /// The span is a 64-bit count of seconds, so dividing by 86400, which is 24 * 60 * 60, gives
    /// whole days rounded toward zero; 90000 seconds gives 1.
    /// </summary>
    internal static unsafe long GetTimeSpanDays(CTimeSpan* self)
    {
        return *(long*)self / 86400L;
    }

    /// <summary>
    /// The 24L term makes the whole sum 64-bit. One day, 2 hours, 3 minutes and 4 seconds give
    /// ((1*24+2)*60+3)*60+4 = 93784.
    /// </summary>
    internal static unsafe CTimeSpan* SetTimeSpan(CTimeSpan* self, int lDays, int nHours, int nMins, int nSecs)
    {
        *(long*)self = (((lDays * 24L + nHours) * 60 + nMins) * 60 + nSecs);
        return self;
    }

    /// <summary>
    /// Same bounds rule as SetStringAt, but assigns from a wide character buffer.
    /// </summary>
    internal static unsafe void SetStringAtChars(CStringArray* self, int nIndex,
        char* newElement)
    {
        if (nIndex >= 0 && nIndex < *(int*)((nint)self + 8))
        {
            AssignString((NativeValue*)(nIndex * 4 + *(int*)((nint)self + 4)), newElement);
            return;
        }

        AfxThrowInvalidArgException();
    }

    /// <summary>
    /// The code -2147024882 goes to AfxThrowMemoryException; every other value, success codes
    /// included, goes to AfxThrowOleException. Callers invoke it only with a code that is to be
    /// thrown.
    /// </summary>
    internal static void ThrowIfFailed(int hr)
    {
        if (hr == -2147024882)
        {
            AfxThrowMemoryException();
        }

        AfxThrowOleException(hr);
    }

    /// <summary>
    /// Binds control 1003, the string at 228 and radio group 1025 to the int at 116, then exchanges
    /// the byte at 232 through control 1037. DDV_MinMaxByte follows the DDX_Text for the same
    /// control, which is the order the framework needs to link a failed check to that control.
    /// </summary>
    internal static unsafe void DoMemopenStateDataExchange(CMemopenStateDlg* self, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1003, (CWnd*)((nint)self + 144));
        DDX_Text(pDX, 1030, (NativeValue*)((nint)self + 228));
        DDX_Radio(pDX, 1025, (int*)((nint)self + 116));
        CMemopenStateDlg* statusData = (CMemopenStateDlg*)((nint)self + 232);
        DDX_Text(pDX, 1037, (byte*)statusData);
        DDV_MinMaxByte(pDX, *(byte*)statusData, 0, byte.MaxValue);
    }

    internal static unsafe AFX_MSGMAP* GetMemopenStateMessageMap(CMemopenStateDlg* self)
    {
        return ahf();
    }

    /// <summary>
    /// Enables child window 1 of the dialog.
    /// </summary>
    internal static unsafe void EnableDefaultButton(CMemopenStateDlg* self)
    {
        SetWndEnabled(GetDlgItem((CWnd*)self, 1), 1);
    }

    /// <summary>
    /// Values 0 to 4 are stored as the radio index at offset 116; anything larger stores -1.
    /// </summary>
    internal static unsafe void SetMemopenStateIndex(CMemopenStateDlg* self, byte a_nStatus)
    {
        if (a_nStatus <= 4u)
        {
            *(int*)((nint)self + 116) = a_nStatus;
        }
        else
        {
            *(int*)((nint)self + 116) = -1;
        }
    }

    /// <summary>
    /// Truncates to a byte, so the -1 stored for out-of-range values reads back as 255.
    /// </summary>
    internal static unsafe byte GetMemopenStateIndex(CMemopenStateDlg* self)
    {
        return (byte)(*(int*)((nint)self + 116));
    }

    internal static unsafe CRuntimeClass* GetMemopenStateClass()
    {
        return GetDialogClass();
    }

    /// <summary>
    /// Extended state exchange: the int at 588 goes through control 1037 and is checked against the
    /// byte range. Controls 3003 and 3004 are bound both as window objects at 420 and 504 and as
    /// indexes stored at 132 and 136.
    /// </summary>
    internal static unsafe void DoMemopenStateExDataExchange(CMemopenStateExDlg* self, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1003, (CWnd*)((nint)self + 600));
        DDX_Text(pDX, 1030, (NativeValue*)((nint)self + 684));
        DDX_Radio(pDX, 1025, (int*)((nint)self + 116));
        CMemopenStateExDlg* statusData = (CMemopenStateExDlg*)((nint)self + 588);
        DDX_Text(pDX, 1037, (int*)statusData);
        DDV_MinMaxByte(pDX, (byte)(*(int*)statusData), 0, byte.MaxValue);
        DDX_Control(pDX, 3003, (CWnd*)((nint)self + 420));
        DDX_Control(pDX, 3004, (CWnd*)((nint)self + 504));
        DDX_CBIndex(pDX, 3003, (int*)((nint)self + 132));
        DDX_CBIndex(pDX, 3004, (int*)((nint)self + 136));
    }

    internal static unsafe AFX_MSGMAP* GetMemopenStateExMessageMap(CMemopenStateExDlg* self)
    {
        return ahs();
    }

    /// <summary>
    /// The three mode methods differ only in which of the windows at 420 and 504 they enable: none,
    /// the first, or the second. Each one also enables child window 1.
    /// </summary>
    internal static unsafe void ApplyModeOne(CMemopenStateExDlg* self)
    {
        SetWndEnabled((CWnd*)((nint)self + 420), 0);
        SetWndEnabled((CWnd*)((nint)self + 504), 0);
        SetWndEnabled(GetDlgItem((CWnd*)self, 1), 1);
    }

    internal static unsafe void ApplyModeTwo(CMemopenStateExDlg* self)
    {
        SetWndEnabled((CWnd*)((nint)self + 420), 1);
        SetWndEnabled((CWnd*)((nint)self + 504), 0);
        SetWndEnabled(GetDlgItem((CWnd*)self, 1), 1);
    }

    internal static unsafe void ApplyModeThree(CMemopenStateExDlg* self)
    {
        SetWndEnabled((CWnd*)((nint)self + 420), 0);
        SetWndEnabled((CWnd*)((nint)self + 504), 1);
        SetWndEnabled(GetDlgItem((CWnd*)self, 1), 1);
    }

    /// <summary>
    /// The minimum goes to offset 412 and the maximum to offset 408.
    /// </summary>
    internal static unsafe void SetSpinRange(CMemopenStateExDlg* self, int a_nMin, int a_nMax)
    {
        *(int*)((nint)self + 412) = a_nMin;
        *(int*)((nint)self + 408) = a_nMax;
    }

    internal static unsafe CRuntimeClass* GetMemopenStateExClass()
    {
        return GetDialogClass();
    }

    /// <summary>
    /// Two strings at offsets 116 and 120 and radio group 1025 mapped to the int at 124.
    /// </summary>
    internal static unsafe void DoMemopenSupplementDataExchange(CMemopenSupplementExDlg* self, CDataExchange* pDX)
    {
        DDX_Text(pDX, 1030, (NativeValue*)((nint)self + 116));
        DDX_Text(pDX, 1031, (NativeValue*)((nint)self + 120));
        DDX_Radio(pDX, 1025, (int*)((nint)self + 124));
    }

    internal static unsafe AFX_MSGMAP* GetMemopenSupplementMessageMap(CMemopenSupplementExDlg* self)
    {
        return aih();
    }

    /// <summary>
    /// Enables child window 1.
    /// </summary>
    internal static unsafe void EnableSupplementOk(CMemopenSupplementExDlg* self)
    {
        SetWndEnabled(GetDlgItem((CWnd*)self, 1), 1);
    }

    /// <summary>
    /// Closes the handle at offset 12 unless it already holds -1, which reads as uint.MaxValue,
    /// then stores -1. After that IsPortOpen returns 0 and a repeated call closes nothing. Always
    /// returns 1.
    /// </summary>
    internal static unsafe int ClosePhysicalPort(CPhysicalLayer* self)
    {
        uint handle = (uint)(*(int*)((nint)self + 12));
        if (handle != uint.MaxValue)
        {
            CloseHandle((void*)handle);
        }

        *(int*)((nint)self + 12) = -1;
        return 1;
    }

    /// <summary>
    /// Calls ajb with 1 and takes the sample from ajc with 16 as the result, then calls aja(1),
    /// ajb(0) and aja(0) in that order. Every caller except OpenLink treats a 0 result as failure.
    /// </summary>
    internal static unsafe int StartBusTransaction(CPhysicalLayer* self)
    {
        ajb(self, 1);
        int result = ajc(self, 16u);
        aja(self, 1);
        ajb(self, 0);
        aja(self, 0);
        return result;
    }

    /// <summary>
    /// The reverse sequence: ajb(0), aja(0), aja(1), ajb(1), so both end having last been called
    /// with 1.
    /// </summary>
    internal static unsafe void EndBusTransaction(CPhysicalLayer* self)
    {
        ajb(self, 0);
        aja(self, 0);
        aja(self, 1);
        ajb(self, 1);
    }

    /// <summary>
    /// Sends the byte most-significant bit first. The mask starts at 128 and halves until it
    /// reaches 0, which makes exactly eight WriteBit calls. For 0xA5 the bits sent are
    /// 1,0,1,0,0,1,0,1.
    /// </summary>
    internal static unsafe void WriteByte(CPhysicalLayer* self, byte szByte)
    {
        byte mask = 128;
        do
        {
            int bSet;
            if ((mask & szByte) == 0)
            {
                bSet = 0;
            }
            else
            {
                bSet = 1;
            }

            WriteBit(self, bSet);
            mask = (byte)((uint)mask >> 1);
        } while (mask >= 1u);
    }

    /// <summary>
    /// Builds the byte most-significant bit first from eight ReadBit calls, clearing *szByte first
    /// so no earlier bits remain. Samples 1,1,0,0,0,0,0,1 give 0xC1.
    /// </summary>
    internal static unsafe void ReadByte(CPhysicalLayer* self, byte* szByte)
    {
        *(sbyte*)szByte = 0;
        byte mask = 128;
        do
        {
            int bit;
            if (ReadBit(self) != 0)
            {
                bit = mask;
            }
            else
            {
                bit = 0;
            }

            *(sbyte*)szByte = (sbyte)(*szByte | (byte)bit);
            mask = (byte)((uint)mask >> 1);
        } while (mask >= 1u);
    }

    /// <summary>
    /// Sets ajb to the bit value, pulses aja 1 then 0 through PulseClock, and returns ajb to 0.
    /// </summary>
    internal static unsafe void WriteBit(CPhysicalLayer* self, int bSet)
    {
        ajb(self, bSet);
        PulseClock(self);
        ajb(self, 0);
    }

    /// <summary>
    /// The ajc sample is taken between aja(1) and aja(0) and becomes the result.
    /// </summary>
    internal static unsafe int ReadBit(CPhysicalLayer* self)
    {
        aja(self, 1);
        int result = ajc(self, 16u);
        aja(self, 0);
        return result;
    }

    /// <summary>
    /// Mirror of EndBitPulse with the ajb values swapped: 0 before the pulse, 1 after.
    /// </summary>
    internal static unsafe void PulseBitLow(CPhysicalLayer* self)
    {
        ajb(self, 0);
        PulseClock(self);
        ajb(self, 1);
    }

    /// <summary>
    /// Calls ajb(1) and takes one ReadBit sample. Callers in this code treat a nonzero result as
    /// failure.
    /// </summary>
    internal static unsafe int SendAndSample(CPhysicalLayer* self)
    {
        ajb(self, 1);
        return ReadBit(self);
    }

    /// <summary>
    /// Clocks one bit with ajb at 1; WriteRegister calls it after ReadByte and before
    /// EndBusTransaction.
    /// </summary>
    internal static unsafe void EndBitPulse(CPhysicalLayer* self)
    {
        ajb(self, 1);
        PulseClock(self);
        ajb(self, 0);
    }

    internal static unsafe void PulseClock(CPhysicalLayer* self)
    {
        aja(self, 1);
        aja(self, 0);
    }

    /// <summary>
    /// -1 at offset 12 means closed; this is the value ClosePhysicalPort writes.
    /// </summary>
    internal static unsafe int IsPortOpen(CPhysicalLayer* self)
    {
        int result;
        if (*(int*)((nint)self + 12) == -1)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Opens pszPath below the key held at offset 16 and writes the new key into that same field,
    /// replacing the parent handle. Access is 983103 when the int at 24 is 0 and 25 otherwise. The
    /// path goes to offset 20 and the status to offset 4, and the ints at 8 and 12 are reset. Only
    /// status 0 returns 1.
    /// </summary>
    internal static unsafe int OpenRegistryKey(CRegistry* self, char* pszPath)
    {
        CRegistry* keyField = (CRegistry*)((nint)self + 16);
        AssignString((NativeValue*)((nint)self + 20), pszPath);
        int access;
        if (*(int*)((nint)self + 24) == 0)
        {
            access = 983103;
        }
        else
        {
            access = 25;
        }

        // The parent key is read before the call because the same field receives the opened key.
        HKEY__* source = *(HKEY__**)keyField;
        int status = RegOpenKeyExW(source, pszPath, 0u, (uint)access, (HKEY__**)keyField);
        *(int*)((nint)self + 4) = status;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
        if (status == 0)
        {
            return 1;
        }

        return 0;
    }

    /// <summary>
    /// Closes the key at 16 only when it is nonzero and then zeroes it, so a second call does
    /// nothing.
    /// </summary>
    internal static unsafe void CloseRegistryKey(CRegistry* self)
    {
        nint key = *(int*)((nint)self + 16);
        if (key != 0)
        {
            RegCloseKey((HKEY__*)key);
            *(int*)((nint)self + 16) = 0;
        }
    }

    internal static unsafe CRuntimeClass* GetRegistryClass()
    {
        return GetWinAppClass();
    }

    /// <summary>
    /// Destroys the object through DestroyWinApp as its application base.
    /// </summary>
    internal static unsafe void ExitZenvitecApp(CZenvitecMemoryPenApp* self)
    {
        DestroyWinApp((CWinApp*)self);
    }

    /// <summary>
    /// Stores the AfxIsModuleDll result at offset 0 and the instance handle at offset 4.
    /// InternalDllMain runs with reason 1 only when that result is nonzero. ExitPostDllMain tests
    /// the same field before its reason-0 call, so the two calls always pair up.
    /// </summary>
    internal static unsafe PostDllMain* InitPostDllMain(PostDllMain* self)
    {
        *(int*)self = 0;
        *(int*)self = AfxIsModuleDll();
        HINSTANCE__* instance = AfxGetInstanceHandleHelper();
        *(int*)((nint)self + 4) = (int)instance;
        if (*(int*)self != 0)
        {
            InternalDllMain(instance, 1u, null);
        }

        return self;
    }

    internal static unsafe void ExitPostDllMain(PostDllMain* self)
    {
        if (*(int*)self != 0)
        {
            InternalDllMain(*(HINSTANCE__**)((nint)self + 4), 0u, null);
        }
    }

    /// <summary>
    /// Calls RawDllMain with a null instance and reason 1. Unlike InitRawDllMain, it queues no exit
    /// call.
    /// </summary>
    internal static unsafe PostRawDllMain* InitPostRawDllMain(PostRawDllMain* self)
    {
        RawDllMain((HINSTANCE__*)0, 1u, null);
        return self;
    }

    /// <summary>
    /// Reason 1 now, and ExitRawDllMain queued through _atexit_m so that reason 0 follows at exit.
    /// </summary>
    internal static unsafe void InitRawDllMain()
    {
        RawDllMain((HINSTANCE__*)0, 1u, null);
        _atexit_m((delegate*<void>)(&ExitRawDllMain));
    }

    internal static unsafe void ExitRawDllMain()
    {
        RawDllMain((HINSTANCE__*)0, 0u, null);
    }

    /// <summary>
    /// Returns true when __native_dllmain_reason is uint.MaxValue, or when __native_vcclrit_reason
    /// is anything else. Otherwise it is true only for a dllmain reason other than 0 and 1. Reason
    /// 1 with the vcclrit reason at uint.MaxValue gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeDllMainActive()
    {
        int dllMainSet;
        if (__native_dllmain_reason != uint.MaxValue)
        {
            dllMainSet = 1;
        }
        else
        {
            dllMainSet = 0;
        }

        if ((byte)dllMainSet == 0)
        {
            return true;
        }

        int vcclritSet;
        if (__native_vcclrit_reason != uint.MaxValue)
        {
            vcclritSet = 1;
        }
        else
        {
            vcclritSet = 0;
        }

        if ((byte)vcclritSet != 0)
        {
            return true;
        }

        int otherReason;
        if (__native_dllmain_reason != 1 && __native_dllmain_reason != 0)
        {
            otherReason = 1;
        }
        else
        {
            otherReason = 0;
        }

        return (byte)otherReason != 0;
    }

    /// <summary>
    /// The cookie is not read; the method returns 0.
    /// </summary>
    internal static unsafe int ManagedCookieCallback(void* cookie)
    {
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True when akj() holds and xf is false, or when akk() holds, xh is false and the native
    /// startup state is uninitialized. NativeExitCallback clears both xf and xh.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShouldRunNativeExit()
    {
        int result;
        if ((akj() && !xf) || (akk() && !xh && __native_startup_state == __enative_startup_state.__uninitialized))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }

        return (byte)result != 0;
    }

    /// <summary>
    /// Zeroing this flag stops OnAppDomainUnload from doing any exit work.
    /// </summary>
    internal static void ResetExitCallbackArmed()
    {
        ExitCallbackArmed = 0;
    }

    /// <summary>
    /// Lets the exchange in OnAppDomainUnload succeed once more.
    /// </summary>
    internal static void ResetExitGuard()
    {
        ExitGuard = 0;
    }

    internal static void ClearShuttingDown()
    {
        IsShuttingDown = false;
    }

    internal static void ResetReadProgress()
    {
        ReadProgress = b.Progress.State.Idle;
    }

    internal static void ResetUploadProgress()
    {
        UploadProgress = b.Progress.State.Idle;
    }

    internal static void ResetWriteProgress()
    {
        WriteProgress = b.Progress.State.Idle;
    }

    internal static void ResetConnectProgress()
    {
        ConnectProgress = b.Progress.State.Idle;
    }

    /// <summary>
    /// Stores this failure text in the language handle, so the handle holds it while akm runs.
    /// </summary>
    internal static unsafe void SetAppDomainInitError(b.LanguageSupport* self)
    {
        SetLanguageMessage((LanguageHandle*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        akm();
    }

    /// <summary>
    /// Sets the text for the unload-registration step, then registers OnAppDomainUnload as the
    /// module uninitializer.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void RegisterUnloadEvents(b.LanguageSupport* self)
    {
        SetLanguageMessage((LanguageHandle*)self, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(new EventHandler(OnAppDomainUnload));
    }

    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback and clears xf. When xl is set, it also calls _cexit, resets the startup
    /// state to uninitialized and clears xl. xh is cleared last and 0 returned. The reset startup
    /// state is one of the conditions ShouldRunNativeExit checks.
    /// </summary>
    internal static unsafe int NativeExitCallback(void* cookie)
    {
        _exit_callback();
        xf = false;
        if (xl)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            xl = false;
        }

        xh = false;
        return 0;
    }

    /// <summary>
    /// Runs its work at most once per guard reset: ExitCallbackArmed must be nonzero and the
    /// exchange must move ExitGuard from 0 to 1. It then decrements xi, runs _app_exit_callback,
    /// and calls ald only when that decrement reached 0. With xi at 2 it leaves 1 and skips ald.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [PrePrepareMethod]
    internal static void OnAppDomainUnload(object source, EventArgs arguments)
    {
        if (ExitCallbackArmed != 0 && Interlocked.Exchange(ref ExitGuard, 1) == 0)
        {
            // The decrement happens before the callback, so whether ald runs depends only on this
            // being the last reference.
            bool isLast = Interlocked.Decrement(ref xi) == 0;
            _app_exit_callback();
            if (isLast)
            {
                ald();
            }
        }
    }

    /// <summary>
    /// The same decrement and callback as OnAppDomainUnload, without the guards. If either throws,
    /// ThrowNestedModuleLoadException reports both innerException and the new exception.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static unsafe void ReleaseLanguageSupport(b.LanguageSupport* self, Exception innerException)
    {
        try
        {
            bool isLast = Interlocked.Decrement(ref xi) == 0;
            RunAppExitCallback();
            if (isLast)
            {
                ald();
            }
        }
        catch (Exception ex)
        {
            ThrowNestedModuleLoadException(innerException, ex);
        }
    }

    /// <summary>
    /// Sets a general failure text, increments xi inside a finally block, then runs ala. If
    /// anything throws, the increment is undone through ReleaseLanguageSupport only when it really
    /// happened. ThrowModuleLoadException then reports the text the handle holds at that moment.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static unsafe void InitLanguageSupport(b.LanguageSupport* self)
    {
        bool registered = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetLanguageMessage((LanguageHandle*)self, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            // The empty try with the work in finally, after PrepareConstrainedRegions, keeps the
            // increment and the registered flag together, so the catch block knows exactly whether
            // to undo it.
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref xi);
                registered = true;
            }

            ala(self);
        }
        catch (Exception innerException)
        {
            if (registered)
            {
                ReleaseLanguageSupport(self, innerException);
            }

            // GetLanguageMessage reads the handle's current text, together with the caught
            // exception.
            ThrowModuleLoadException(GetLanguageMessage((LanguageHandle*)self), innerException);
        }
    }

    /// <summary>
    /// Allocates the language handle in place and returns self.
    /// </summary>
    internal static unsafe b.LanguageSupport* CreateLanguageSupportHandle(b.LanguageSupport* self)
    {
        AllocLanguageHandle((LanguageHandle*)self);
        return self;
    }

    internal static unsafe void FreeLanguageSupportHandle(b.LanguageSupport* self)
    {
        FreeLanguageHandle((LanguageHandle*)self);
    }

    /// <summary>
    /// Allocates a GCHandle with a null target and stores its value in the first int.
    /// SetLanguageMessage later changes the target in place.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe LanguageHandle* AllocLanguageHandle(LanguageHandle* self)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(int*)self = (int)value.ToPointer();
        return self;
    }

    /// <summary>
    /// Frees the handle and zeroes the field; the handle must come from AllocLanguageHandle and not
    /// have been freed.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void FreeLanguageHandle(LanguageHandle* self)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Free();
        *(int*)self = 0;
    }

    /// <summary>
    /// Changes the existing handle's target instead of allocating a new handle, and returns self so
    /// calls can be chained.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe LanguageHandle* SetLanguageMessage(LanguageHandle* self, string t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
        handle.Target = t;
        return self;
    }

    /// <summary>
    /// Casts the target to string; before any SetLanguageMessage the target is null.
    /// </summary>
    internal static unsafe string GetLanguageMessage(LanguageHandle* self)
    {
        return (string)((GCHandle)new IntPtr(*(int*)self)).Target;
    }

    /// <summary>
    /// Returns the GCHandle boxed as a ValueType when ManagedHandle is set, and null otherwise.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe ValueType GetManagedValueType()
    {
        if (ManagedHandle != null)
        {
            IntPtr intPtr = new IntPtr(ManagedHandle);
            return (ValueType)GCHandle.FromIntPtr(intPtr);
        }

        return null;
    }

    /// <summary>
    /// True exactly when alq() returns a non-null object.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasManagedObject()
    {
        int result;
        if (alq() == null)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }

        return (byte)result != 0;
    }

    /// <summary>
    /// When alq() finds no object, it clears ManagedHandle, passes a new object to alp and resets
    /// the count. Every call then adds one reference, which ReleaseManagedRef must match.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void EnsureManagedObject()
    {
        if (!HasManagedObject())
        {
            object lockObject = new object();
            ManagedHandle = null;
            alp(lockObject);
            ManagedRefCount = 0;
        }

        ManagedRefCount++;
    }

    /// <summary>
    /// Locks the object alq() returns, or returns false without locking when there is none. Call
    /// ExitManagedLock only after this returned true, because Monitor.Exit throws for a lock the
    /// thread does not hold.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnterManagedLock()
    {
        bool result = false;
        if (HasManagedObject())
        {
            Monitor.Enter(alq());
            result = true;
        }

        return result;
    }

    /// <summary>
    /// Returns false without calling Monitor.Exit when no object exists.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ExitManagedLock()
    {
        bool result = false;
        if (HasManagedObject())
        {
            Monitor.Exit(alq());
            result = true;
        }

        return result;
    }

    /// <summary>
    /// Adds a reference and reports whether an object now exists. Both _initatexit methods allocate
    /// their lists only when this returns true.
    /// </summary>
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnsureManagedObjectReady()
    {
        EnsureManagedObject();
        return HasManagedObject();
    }

    /// <summary>
    /// When the count reaches 0 this calls alr.
    /// </summary>
    [DebuggerStepThrough]
    internal static void ReleaseManagedRef()
    {
        ManagedRefCount--;
        if (ManagedRefCount == 0)
        {
            alr();
        }
    }

    /// <summary>
    /// Allocates 128 unmanaged bytes, stores the same encoded pointer in xq and xr, sets xp to 32
    /// and returns 1. It returns 0 without allocating when no managed object exists.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        bool expected = true;
        int result = 0;
        if (EnsureManagedObjectReady() == expected)
        {
            IntPtr intPtr = Marshal.AllocHGlobal(128);
            xq = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
            xr = xq;
            xp = 32u;
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Same allocation for the per-domain list, but it returns 1 even when nothing was allocated.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        bool expected = true;
        if (EnsureManagedObjectReady() == expected)
        {
            IntPtr intPtr = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }

        return 1;
    }

    /// <summary>
    /// The module that defines b.ThisModule is the one whose metadata tokens
    /// ResolveModuleMethodPointer resolves.
    /// </summary>
    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(b.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the incoming pointer value as a method token, resolves it in this module and returns
    /// the method's native entry point. A value that is not a valid method token here makes
    /// ResolveMethodHandle throw.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveModuleMethodPointer(delegate*<void*> methodToken)
    {
        IntPtr functionPointer = GetThisModuleHandle().ResolveMethodHandle((int)(void*)methodToken).GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}
