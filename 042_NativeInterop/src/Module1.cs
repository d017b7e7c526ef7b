internal partial class Module1
{
    /// <summary>
    /// Every static in this group carries FixedAddressValueType, so it keeps one fixed address for
    /// the life of the domain and native code can hold a pointer to it. OnAppDomainUnload switches
    /// this flag from 0 to 1 with Interlocked.Exchange, so only the first unload caller runs the
    /// exit callbacks. ResetExitHandlerRunning sets it back to zero.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static int exitHandlerRunning;

    /// <summary>
    /// Progress marker typed as c.Progress.State. Of the shown code, only ResetExitProgress touches
    /// it, and it writes zero.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static c.Progress.State initProgress;

    /// <summary>
    /// Flag that ClearNativeExitPending sets to false. No other shown method reads or writes it.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static bool nativeExitPending;

    /// <summary>
    /// Progress marker that ResetLoadProgress sets to zero.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static c.Progress.State loadProgress;

    /// <summary>
    /// Gate for OnAppDomainUnload: while this count is zero, the unload handler returns without
    /// running any exit callback. ResetExitHandlerCount sets it to zero.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static int exitHandlersRegistered;

    /// <summary>
    /// Progress marker that ResetInitProgress sets to zero.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static c.Progress.State exitProgress;

    /// <summary>
    /// Progress marker that ResetUnloadProgress sets to zero.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static c.Progress.State unloadProgress;

    /// <summary>
    /// Capacity of the app-domain exit list in entries. _initatexit_app_domain sets it to 32, which
    /// is the number of 4-byte slots in the 128-byte block it allocates.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// Start of the app-domain exit list. It is stored in encoded form as returned by
    /// _encode_pointer, so it must be decoded before it is dereferenced.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// End marker of the app-domain exit list. _initatexit_app_domain sets it equal to the begin
    /// pointer, and that equality is what an empty list looks like.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Raw GCHandle value that GetManagedValue wraps. A null value means no handle is held, and
    /// EnsureManagedLock resets it to null the first time it creates the lock object.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static unsafe void* managedHandle;

    /// <summary>
    /// Nesting count for the managed lock. EnsureManagedLock resets it to 0 when it first creates
    /// the lock and adds one on every call. DecrementInitDepth subtracts one and calls awu when the
    /// count reaches zero, so increments and decrements must stay balanced.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType()]
    internal static int initDepth;

    /// <summary>
    /// Char overload of ReplaceText. U2 marshals each char as one 16-bit unit. Because the
    /// convention is ThisCall, p0 is passed as the object pointer of the native member and the two
    /// chars follow as ordinary arguments.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int ReplaceText(NativeInterop.NativeHandle* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char p2);

    /// <summary>
    /// In-place constructor: the caller supplies the storage in p0, and ThisCall passes that
    /// storage as the object pointer. The ConstructX and DestructX declarations below follow the
    /// same rule, so a constructed object must later be passed to its matching destructor.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe CObList* ConstructObList(CObList* p0, int p1);

    /// <summary>
    /// Appends p1 to the list p0 and returns the new node's position. AppendItem, CopyGroupItems
    /// and AddGraphToView all reach the native list through this call.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe __POSITION* AddTail(CObList* p0, CObject* p1);

    /// <summary>
    /// Takes a raw window handle rather than the CWnd wrapper. The Stop*RefreshTimer methods read
    /// that handle 32 bytes into the window object and pass timer id 3.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int KillTimer(HWND__* p0, uint p1);

    /// <summary>
    /// Base destroy handler on a CWnd. The Stop*RefreshTimer methods call it first and kill the
    /// timer afterwards.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void OnDestroy(CWnd* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void DestroyStringList(CStringList* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe CStringList* ConstructStringList(CStringList* p0, int p1);

    /// <summary>
    /// Hands the current message to the window's default processing. OnGraphViewLButtonDown and
    /// OnEditChar use it to let the message continue after their own handling.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int CallDefault(CWnd* p0);

    /// <summary>
    /// Posts without waiting. Both wParam and lParam are 32-bit, so OnGraphViewLButtonDown can pass
    /// an object pointer as wParam and PostEventMessage can pass its action and result codes.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int PostMessageW(HWND__* p0, uint p1, uint p2, int p3);

    /// <summary>
    /// Empties the list object p0. CopyGroupItems calls it before refilling its target list.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void RemoveAll(CObList* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void SetDialogItemText(CWnd* p0, int p1, char* p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void SetWindowCaption(CWnd* p0, char* p1);

    /// <summary>
    /// Base dialog initialization entry point, declared with ThisCall so the dialog pointer is the
    /// object argument.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int BaseOnInitDialog(CDialog* p0);

    /// <summary>
    /// EnsureDialogInitialized and its motor and check counterparts call this only while their
    /// guard byte is zero.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void InvokeDialogDefault(CDialog* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void DestroyObList(CObList* p0);

    /// <summary>
    /// ShowWindowCommand takes the CWnd wrapper, not a raw handle. The hide/show helpers and
    /// SetTravelMode pass 0 or 1 as the command.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int ShowWindowCommand(CWnd* p0, int p1);

    /// <summary>
    /// Wrapper-level send on a CWnd. The raw-handle form SendMessageW is declared separately and is
    /// the one the combo and progress helpers use.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int SendWindowMessage(CWnd* p0, uint p1, uint p2, uint p3);

    /// <summary>
    /// Raw-handle send with 32-bit wParam and lParam. Its int result carries values such as the -1
    /// "no selection" index that ApplyComboSelection tests.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int SendMessageW(HWND__* p0, uint p1, uint p2, int p3);

    /// <summary>
    /// String-message overload of AfxMessageBox. Another overload takes a numeric resource id as
    /// its first argument instead of a char*.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int AfxMessageBox(char* p0, uint p1, uint p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static void Sleep(uint p0);

    /// <summary>
    /// Takes the raw window handle, an optional rectangle and an optional region handle.
    /// RedrawWindowRegion unwraps the CRgn wrapper before calling it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int RedrawWindow(HWND__* p0, tagRECT* p1, HRGN__* p2, uint p3);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int QueryWindowState(CWnd* p0, int p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void AssignWindow(CWnd* p0, CWnd* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int SetWindowPlacement(CWnd* p0, CWnd* p1, int p2, int p3, int p4, int p5, uint p6);

    /// <summary>
    /// Creates the dialog from the template named by p1. CreateDialogFromId passes a numeric id
    /// disguised as a pointer here.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int CreateDialogWindow(CDialog* p0, char* p1, CWnd* p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe CDialog* ConstructDialog(CDialog* p0);

    /// <summary>
    /// Narrow-string constructor for the native string type. The other overloads take a wide char*,
    /// a wide char* with a length, another string to copy, or a string manager.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe NativeInterop.NativeHandle* ConstructString(NativeInterop.NativeHandle* p0, sbyte* p1);

    /// <summary>
    /// Raises a native C++ exception from object p0 described by throw info p1. Declared StdCall
    /// here, while the other exception-support imports further down are Cdecl.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    /// <summary>
    /// Parses a wide string as an int. Declared Cdecl, like the other CRT-style text converters in
    /// this list.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int _wtoi(char* p0);

    /// <summary>
    /// Runs a dialog data exchange on p0. The direction is chosen by p1; ApplyComboSelection passes
    /// 0.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int UpdateData(CWnd* p0, int p1);

    /// <summary>
    /// Text exchange between control p1 and the native string at p2. An int overload exists as
    /// well; ExchangeSaveCalibrationData uses that one for its numeric fields.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void DDX_Text(CDataExchange* p0, int p1, NativeInterop.NativeHandle* p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void DDX_Radio(CDataExchange* p0, int p1, int* p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void DDV_MinMaxDouble(CDataExchange* p0, double* p1, double p2, double p3);

    /// <summary>
    /// Attaches the control with id p1 to the wrapper object at p2. The Exchange* methods call it
    /// before any text exchange on the same id.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void DDX_Control(CDataExchange* p0, int p1, CWnd* p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void DestructEdit(CEdit* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void DestructButton(CButton* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe CWnd* ConstructWindow(CWnd* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void DestructWindow(CWnd* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void DestructProgressCtrl(CProgressCtrl* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int DestroyWindow(CWnd* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int EnableWindow(HWND__* p0, int p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe NativeInterop.NativeHandle* ConstructString(NativeInterop.NativeHandle* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void DestructDialog(CDialog* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe CDialog* ConstructDialog(CDialog* p0, uint p1, CWnd* p2);

    /// <summary>
    /// Parses wide text as a double. ReadIntegerValue and ReadDoubleValue both feed it the
    /// characters of a list item's string.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe double _wtof(char* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe NativeInterop.NativeHandle* AssignString(NativeInterop.NativeHandle* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe NativeInterop.NativeHandle* ConstructString(NativeInterop.NativeHandle* p0, char* p1);

    /// <summary>
    /// Returns a pointer to the characters of the native string p0. Most string handling in this
    /// class passes through this call before reaching a wide-char API.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe char* GetString(NativeInterop.ap* p0);

    /// <summary>
    /// Native allocation. The identifier is escaped with @ because new is a C# keyword. The Create*
    /// factories test its result for null before constructing, and FreeMemory is the matching
    /// release.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void* @new(uint p0);

    /// <summary>
    /// Deletes a native exception object. It is declared ThisCall, so p0 is the exception itself.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void DeleteException(CException* p0);

    /// <summary>
    /// The __Cxx* imports that follow form the native exception bookkeeping group: register,
    /// unregister, rethrow detection, size query and filter. Each passes opaque pointers that only
    /// the native side interprets.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static int __CxxQueryExceptionSize();

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int __CxxDetectRethrow(void* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe AFX_MODULE_STATE* AfxGetModuleState();

    /// <summary>
    /// Raw block allocation with a byte count. AllocateGraphTable is the only shown caller, and
    /// FreeBlock is the counterpart that FreeGraphTable uses.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void* AllocateBlock(uint p0);

    /// <summary>
    /// Assigns one native string to another. SetItemString, SetGraphFormats, SetGraphViewName and
    /// SetNumberRange call this overload. Other overloads take a wide char* or a narrow sbyte*
    /// source.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe NativeInterop.NativeHandle* AssignString(NativeInterop.NativeHandle* p0, NativeInterop.NativeHandle* p1);

    /// <summary>
    /// Destroys a native string constructed in place by one of the ConstructString overloads.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void DestructString(NativeInterop.NativeHandle* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe NativeInterop.NativeHandle* ConstructString(NativeInterop.NativeHandle* p0, NativeInterop.NativeHandle* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void FreeBlock(void* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void delete(void* p0);

    /// <summary>
    /// Compares the native string p0 with the text p1. SetItemString treats any nonzero result as
    /// "different" and only then assigns.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int CompareText(NativeInterop.NativeHandle* p0, char* p1);

    /// <summary>
    /// Copies the text of item p1 of combo box p0 into the native string p2. ApplyComboSelection
    /// uses it with the currently selected index.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void GetComboText(CComboBox* p0, int p1, NativeInterop.NativeHandle* p2);

    /// <summary>
    /// Limits the exchanged string p1 to p2 characters. It must run right after the DDX call for
    /// the same field so it checks the freshly exchanged value.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void DDV_MaxChars(CDataExchange* p0, NativeInterop.NativeHandle* p1, int p2);

    /// <summary>
    /// Exchanges a combo box's text with the native string p2. The motor dialog binds three combos
    /// this way.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void DDX_CBString(CDataExchange* p0, int p1, NativeInterop.NativeHandle* p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void DestructComboBox(CComboBox* p0);

    /// <summary>
    /// U1 marshals the return as a one-byte C++ bool rather than a four-byte BOOL. The other
    /// bool-returning methods in this class use the same marshaling. IsAllowedChar uses this call
    /// to treat an empty filter as "accept everything".
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public extern static unsafe bool IsStringEmpty(NativeInterop.ap* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe NativeInterop.NativeHandle* AppendString(NativeInterop.NativeHandle* p0, NativeInterop.ap* p1);

    /// <summary>
    /// Cdecl string concatenation taking two character runs, each with its own length.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void Concatenate(NativeInterop.ap* p0, char* p1, int p2, char* p3, int p4);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe NativeInterop.NativeHandle* ConstructString(NativeInterop.NativeHandle* p0, NativeInterop.IAtlStringMgr* p1);

    /// <summary>
    /// Returns the string manager of p0, which the manager-taking ConstructString overload accepts.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe NativeInterop.IAtlStringMgr* GetStringManager(NativeInterop.NativeHandle* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int InflateRect(tagRECT* p0, int p1, int p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void ConvertScreenToClient(CWnd* p0, tagRECT* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe CWnd* GetDialogItem(CWnd* p0, int p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int GetWindowRect(HWND__* p0, tagRECT* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static uint GetTickCount();

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static int MessageBeep(uint p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void DestructStringArray(CStringArray* p0);

    /// <summary>
    /// Cdecl length of a wide C string.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int StringLength(char* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe CStringArray* ConstructStringArray(CStringArray* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static void AfxThrowInvalidArgException();

    /// <summary>
    /// Length of the native string. CopyErrorMessage compares it with the caller's buffer size
    /// before copying.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int GetStringLength(NativeInterop.ap* p0);

    /// <summary>
    /// Registers a runtime class. Each Register*Class method passes the class record obtained from
    /// its own helper.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void AfxClassInit(CRuntimeClass* p0);

    /// <summary>
    /// Base runtime class record returned by the Get*Class methods of the object-derived types.
    /// Window-derived and thread-derived types use GetWindowBaseClass and GetThreadBaseClass
    /// instead.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe CRuntimeClass* GetObjectBaseClass();

    /// <summary>
    /// Writes into p1 the part of p0 starting at index p2 and returns p1.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe NativeInterop.NativeHandle* ExtractMid(NativeInterop.NativeHandle* p0, NativeInterop.NativeHandle* p1, int p2);

    /// <summary>
    /// Releases a block owned by the local heap and returns a pointer. On the Win32 routine of the
    /// same name, a null return means success.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void* LocalFree(void* p0);

    /// <summary>
    /// Leave, Enter and Initialize for the critical section are imported individually.
    /// CCriticalSection wrappers such as InitLock, Lock and Unlock pass the section that starts 8
    /// bytes into the wrapper.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// Called by Lock and ThrowIfFailed to turn a failure code into the matching MFC exception.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static void AfxThrowMemoryException();

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void DestructSyncObject(CSyncObject* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe CSyncObject* ConstructSyncObject(CSyncObject* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe char* StrDupW(char* p0);

    /// <summary>
    /// Constructs a native string from p2 characters of p1, so the text need not be
    /// null-terminated.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe NativeInterop.NativeHandle* ConstructString(NativeInterop.NativeHandle* p0, char* p1, int p2);

    /// <summary>
    /// Sets the size of the string array p0 to p1 elements, with p2 as the growth step.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void SetArraySize(CStringArray* p0, int p1, int p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int ReplaceText(NativeInterop.NativeHandle* p0, char* p1, char* p2);

    /// <summary>
    /// Wide-substring overload of FindText; p2 is the start index. The char overload further down
    /// is the one the edit filters use.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int FindText(NativeInterop.NativeHandle* p0, char* p1, int p2);

    /// <summary>
    /// Fills the CFileStatus at p1 for the path p0. The int result reports success.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int GetFileStatus(char* p0, CFileStatus* p1);

    /// <summary>
    /// Resource-id overload of AfxMessageBox: p0 is a string resource id, not text.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static int AfxMessageBox(uint p0, uint p1, uint p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe NativeInterop.NativeHandle* AssignString(NativeInterop.NativeHandle* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe CException* ConstructException(CException* p0);

    /// <summary>
    /// Bounded wide copy: p1 is the size of destination p0 in characters, counting the terminator.
    /// CopyErrorMessage checks the length first so the copy fits.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int wcscpy_s(char* p0, uint p1, char* p2);

    /// <summary>
    /// Aborts the current data exchange. It is declared ThisCall on the CDataExchange.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void FailExchange(CDataExchange* p0);

    /// <summary>
    /// Looks up the position of index p1 in a string list; the result is a __POSITION pointer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe __POSITION* FindListIndex(CStringList* p0, int p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe __POSITION* AddStringTail(CStringList* p0, NativeInterop.NativeHandle* p1);

    /// <summary>
    /// Writes the value p2 for key p1 in section p0 of the profile file p3.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int WritePrivateProfileStringW(char* p0, char* p1, char* p2, char* p3);

    /// <summary>
    /// Cdecl search for the first occurrence of a wide char, which U2 passes as a 16-bit unit.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe char* wcschr(char* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char p1);

    /// <summary>
    /// Reads a profile string into buffer p3, whose capacity in characters is p4; p2 is the default
    /// used when the key is absent.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe uint GetPrivateProfileStringW(char* p0, char* p1, char* p2, char* p3, uint p4, char* p5);

    /// <summary>
    /// Maps a raw window handle to its CWnd wrapper. DDX_PENumber and OnGraphViewLButtonDown use it
    /// to get from a handle back to an object.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe CWnd* WindowFromHandle(HWND__* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe HWND__* GetParent(HWND__* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int SetBackgroundMode(CDC* p0, int p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int ReleaseDC(HWND__* p0, HDC__* p1);

    /// <summary>
    /// Maps a raw device-context handle to its CDC wrapper.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe CDC* DcFromHandle(HDC__* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe HDC__* GetDC(HWND__* p0);

    /// <summary>
    /// In-place pen constructor with style, width and color arguments.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe CPen* ConstructPen(CPen* p0, int p1, int p2, uint p3);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int DrawLineTo(CDC* p0, int p1, int p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int Rectangle(HDC__* p0, int p1, int p2, int p3, int p4);

    /// <summary>
    /// Selects a brush into the device context. An overload for pens follows further down; both
    /// return the object that was selected before.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe CBrush* SelectGdiObject(CDC* p0, CBrush* p1);

    /// <summary>
    /// Moves the current drawing position. The previous position is written to the CPoint at p1,
    /// which is also returned.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe CPoint* MoveToPoint(CDC* p0, CPoint* p1, int p2, int p3);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int FillRect(HDC__* p0, tagRECT* p1, HBRUSH__* p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int OffsetRect(tagRECT* p0, int p1, int p2);

    /// <summary>
    /// In-place solid brush constructor taking a color value.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe CBrush* ConstructBrush(CBrush* p0, uint p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe CPen* SelectGdiObject(CDC* p0, CPen* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe HPEN__* CreatePen(int p0, int p1, uint p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int SetDrawMode(CDC* p0, int p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe uint SetDcTextColor(CDC* p0, uint p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int DrawEdge(HDC__* p0, tagRECT* p1, uint p2, uint p3);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static uint GetSysColor(int p0);

    /// <summary>
    /// Fills the rectangle p1 with the color p2 through the CDC wrapper.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void FillSolidRect(CDC* p0, tagRECT* p1, uint p2);

    /// <summary>
    /// Creates a font from a size value p1 and the face name p2 for the device context p3.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int CreatePointFont(CFont* p0, int p1, char* p2, CDC* p3);

    /// <summary>
    /// Sets the viewport origin and returns the old origin through the CPoint at p1.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe CPoint* SetViewportOrigin(CDC* p0, CPoint* p1, int p2, int p3);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int GetDeviceCaps(HDC__* p0, int p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void DestructClientDc(CClientDC* p0);

    /// <summary>
    /// The ConstructClientDc and ConstructPaintDc declarations pair with DestructClientDc and
    /// DestructPaintDc. Each constructed context must be destructed in the same order of nesting.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe CClientDC* ConstructClientDc(CClientDC* p0, CWnd* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int GetClientRect(HWND__* p0, tagRECT* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void DestructPaintDc(CPaintDC* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe CPaintDC* ConstructPaintDc(CPaintDC* p0, CWnd* p1);

    /// <summary>
    /// Removes the node at position p1 from the list p0.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void RemoveListAt(CObList* p0, __POSITION* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int GetTextExtentPoint32W(HDC__* p0, char* p1, int p2, tagSIZE* p3);

    /// <summary>
    /// Creates the window object p0 with class name p1 and title p2. CreateGraphViewWindow passes
    /// the class name returned by AfxRegisterWndClass.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int CreateWindowObject(CWnd* p0, char* p1, char* p2, uint p3, tagRECT* p4, CWnd* p5, uint p6, CCreateContext* p7);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe HICON__* LoadCursorW(HINSTANCE__* p0, char* p1);

    /// <summary>
    /// Registers a window class from style, cursor, brush and icon handles and returns its name.
    /// CreateGraphViewWindow is the shown caller.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe char* AfxRegisterWndClass(uint p0, HICON__* p1, HBRUSH__* p2, HICON__* p3);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int DeleteObject(void* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe HFONT__* CreateFontIndirectW(tagLOGFONTW* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int GetObjectW(void* p0, int p1, void* p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void* GetStockObject(int p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int AttachGdiObject(CGdiObject* p0, void* p1);

    /// <summary>
    /// Creates a font from fourteen individual parameters, the last of which is the face name.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe HFONT__* CreateFontW(int p0, int p1, int p2, int p3, int p4, uint p5, uint p6, uint p7, uint p8, uint p9, uint p10, uint p11, uint p12, char* p13);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe HBRUSH__* CreateSolidBrush(uint p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int DeleteGdiObject(CGdiObject* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe CRuntimeClass* GetWindowBaseClass();

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void DestructMonthCalCtrl(CMonthCalCtrl* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int _wtol(char* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void SetArrayAt(CStringArray* p0, int p1, NativeInterop.NativeHandle* p2);

    /// <summary>
    /// Runs the dialog modally and returns its result code.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int ShowModal(CDialog* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static int AfxDeactivateActCtx(uint p0, uint p1);

    /// <summary>
    /// This declaration has no DllImport attribute. It is bound as an unmanaged method of this
    /// module rather than looked up in the imported library, and PreserveSig keeps the native
    /// return value unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe AFX_MODULE_STATE* AfxGetStaticModuleState();

    /// <summary>
    /// In-place constructor that saves module state. The AFX_MODULE_STATE to switch to comes from
    /// one of the module-state getters.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe AFX_MAINTAIN_STATE2* ConstructMaintainState(AFX_MAINTAIN_STATE2* p0, AFX_MODULE_STATE* p1);

    /// <summary>
    /// Converts wide text p3 to multibyte in p1 (size p2). The converted count goes to p0, and p4
    /// caps the conversion.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int wcstombs_s(uint* p0, sbyte* p1, uint p2, char* p3, uint p4);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int AfxFreeLibrary(HINSTANCE__* p0);

    /// <summary>
    /// Base application initialization. InitModuleApp forwards to it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int BaseInitInstance(CWinApp* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int DisableThreadLibraryCalls(HINSTANCE__* p0);

    /// <summary>
    /// Loads a library by name and returns its instance handle, which FreeModuleLibrary later hands
    /// to AfxFreeLibrary.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe HINSTANCE__* AfxLoadLibrary(char* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int BaseExitInstance(CWinApp* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe char* _wcsdup(char* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void DestructApp(CWinApp* p0);

    /// <summary>
    /// In-place application constructor; p1 is the application name.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe CWinApp* ConstructApp(CWinApp* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static uint GetLastError();

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void free(void* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static int rand();

    /// <summary>
    /// Cdecl 64-bit time query. If p0 is non-null, the value is also written through it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe long _time64(long* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static void srand(uint p0);

    /// <summary>
    /// Reads the character at index p1. The U2 return turns a 16-bit native value into a C# char.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)]
    public extern static unsafe char GetCharAt(NativeInterop.ap* p0, int p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void SetCharAt(NativeInterop.ap* p0, int p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char p2);

    /// <summary>
    /// Char overload of FindText. PreTranslateKeyMessage and IsAllowedChar use it with start index
    /// 0 to test whether a character appears in the allowed set. A negative result means not found.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int FindText(NativeInterop.NativeHandle* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char p1, int p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int FindAnyOf(NativeInterop.NativeHandle* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe NativeInterop.NativeHandle* ExtractLeft(NativeInterop.NativeHandle* p0, NativeInterop.NativeHandle* p1, int p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int GetCaretPos(tagPOINT* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe NativeInterop.NativeHandle* AppendString(NativeInterop.NativeHandle* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static double ceil(double p0);

    /// <summary>
    /// Ends direct buffer access on a native string. With -1, the length is recomputed from the
    /// terminator; GetEditText relies on this.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void ReleaseBuffer(NativeInterop.ap* p0, int p1);

    /// <summary>
    /// Opens the native string's buffer with room for at least p1 characters. The string must not
    /// be used through other calls until ReleaseBuffer.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe char* GetBuffer(NativeInterop.ap* p0, int p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int GetWindowTextW(HWND__* p0, char* p1, int p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int GetWindowTextLengthW(HWND__* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static int toupper(int p0);

    /// <summary>
    /// Base message pre-translation. PreTranslateKeyMessage hands the possibly rewritten message on
    /// to it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int BasePreTranslateMessage(CWnd* p0, tagMSG* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int SetWindowTextW(HWND__* p0, char* p1);

    /// <summary>
    /// Looks up control p1 for the exchange and returns its raw handle. DDX_PENumber uses it
    /// instead of DDX_Text so that it can route the value itself.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe HWND__* PrepareControl(CDataExchange* p0, int p1);

    /// <summary>
    /// Sets the allowed date range of a month calendar from two date values.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int SetDateRange(CMonthCalCtrl* p0, NativeInterop.COleDateTime* p1, NativeInterop.COleDateTime* p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void BaseOnOk(CDialog* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void DDX_MonthCalCtrl(CDataExchange* p0, int p1, NativeInterop.COleDateTime* p2);

    /// <summary>
    /// Range check on the exchanged value p1 with limits p2 and p3. ExchangeSaveCalibrationData
    /// passes the value read just after each DDX_Text.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void DDV_MinMaxLong(CDataExchange* p0, int p1, int p2, int p3);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void DDX_Text(CDataExchange* p0, int p1, int* p2);

    /// <summary>
    /// Cdecl conversion of the 64-bit time at p1 into the broken-down structure p0. The int result
    /// is an error code.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int _localtime64_s(tm* p0, long* p1);

    /// <summary>
    /// SystemTimeToVariantTime and VariantTimeToSystemTime convert between a SYSTEMTIME structure
    /// and a double date value in both directions.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int SystemTimeToVariantTime(_SYSTEMTIME* p0, double* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int VariantTimeToSystemTime(double p0, _SYSTEMTIME* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static void AfxThrowOleException(int p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int MessageBoxW(HWND__* p0, char* p1, char* p2, uint p3);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe HWND__* GetDesktopWindow();

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe CRuntimeClass* GetThreadBaseClass();

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int SetEvent(void* p0);

    /// <summary>
    /// Another body-less unmanaged method without DllImport, like AfxGetStaticModuleState.
    /// InitDllMainState and ReleaseDllMainState call it with reason 1 and 0 respectively.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static int AfxIsModuleDll();

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe HINSTANCE__* AfxGetInstanceHandleHelper();

    /// <summary>
    /// Body-less unmanaged method. RunRawDllMainInit and RunRawDllMainStartup pass reason 1 and
    /// RunRawDllMainShutdown passes 0, always with null instance and reserved arguments.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

    /// <summary>
    /// Body-less unmanaged method returning an opaque pointer.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void* _getFiberPtrId();

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static void _amsg_exit(int p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static void _cexit();

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static void terminate();

    /// <summary>
    /// Body-less unmanaged method with neither arguments nor result.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static void __security_init_cookie();

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// These declarations pass managed objects (a string and Exception instances) across P/Invoke.
    /// StartManagedModule uses the two-argument form to report the current phase message together
    /// with the caught exception.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static void ThrowModuleLoadException(string p0, System.Exception p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static void ThrowModuleLoadException(string p0);

    /// <summary>
    /// No-argument failure entry point of the module-load group.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static void FailModuleLoad();

    /// <summary>
    /// HandleUnloadException calls this when cleanup throws while an earlier exception is already
    /// being handled. Both exceptions are passed on.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static void ThrowNestedException(System.Exception p0, System.Exception p1);

    /// <summary>
    /// ReportUnloadRegistrationFailure registers OnAppDomainUnload through this call.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static void RegisterModuleUninitializer(System.EventHandler p0);

    /// <summary>
    /// _encode_pointer and _decode_pointer are a matched pair. Anything stored through the first,
    /// such as the exit-list pointers, must go through the second before use, and _encoded_null
    /// gives the encoded form of null for comparisons.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void* _encode_pointer(void* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void* _decode_pointer(void* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec3374.dll",SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public extern static unsafe void* _encoded_null();

    /// <summary>
    /// Passes the address of ahq to _atexit_m and discards whatever _atexit_m returns.
    /// </summary>
    internal static unsafe void RegisterExitHandler() {
        _atexit_m(&ahq);
        return;
    }

    /// <summary>
    /// The dialog pointer is not read, so every CAlignementDlg gets the one map that ahy returns.
    /// </summary>
    internal static unsafe AFX_MSGMAP* AlignementDlgMessageMap(CAlignementDlg* b) {
        return ahy();
    }

    /// <summary>
    /// Reinterprets b as a CObList and runs DestroyObList on it, so the list must begin at b's
    /// first byte. ClearEntryList, ClearCwList and ClearCxList do the same for their own types.
    /// </summary>
    internal static unsafe void ClearItemList(am* b) {
        DestroyObList((CObList*)b);
        return;
    }

    internal static unsafe void ClearEntryList(an* b) {
        DestroyObList((CObList*)b);
        return;
    }

    /// <summary>
    /// Sets the byte at offset 179 to 1. EnsureDialogInitialized sets the same byte together with
    /// byte 178.
    /// </summary>
    internal static unsafe void MarkDialogInitialized(CAlignementDlg* b) {
        *((sbyte*)b + 179) = 1;
        return;
    }

    /// <summary>
    /// The default dialog routine runs only while byte 177 is zero; bytes 178 and 179 are then set
    /// to 1 in both cases. Example: if byte 177 is already 1, the call changes only the two flags.
    /// EnsureMotorDialogInitialized and EnsureCheckDialogInitialized repeat this with offsets
    /// 137/138/139 and 384/385/693.
    /// </summary>
    internal static unsafe void EnsureDialogInitialized(CAlignementDlg* b) {
        if (*((byte*)b + 177) == 0) {
            InvokeDialogDefault((CDialog*)b);
        }
        *((sbyte*)b + 178) = 1;
        *((sbyte*)b + 179) = 1;
        return;
    }

    /// <summary>
    /// The child window wrapper sits 232 bytes into the dialog. HideChildWindow and ShowChildWindow
    /// differ only in the command, 0 or 1, passed to ShowWindowCommand.
    /// </summary>
    internal static unsafe void HideChildWindow(CAlignementDlg* b) {
        ShowWindowCommand((CWnd*)((byte*)b + 232), 0);
        return;
    }

    internal static unsafe void ShowChildWindow(CAlignementDlg* b) {
        ShowWindowCommand((CWnd*)((byte*)b + 232), 1);
        return;
    }

    /// <summary>
    /// The base OnDestroy runs first. Timer id 3 is then killed on the dialog's own window, whose
    /// handle is the 32-bit word at byte offset 32, since (int*)b + 8 is 8 × 4 bytes in. The id has
    /// to match the one used when the timer was started for the kill to apply.
    /// </summary>
    internal static unsafe void StopRefreshTimer(CAlignementDlg* b) {
        OnDestroy((CWnd*)b);
        KillTimer((HWND__*)(*((int*)b + 8)), 3u);
        return;
    }

    /// <summary>
    /// Appends newElement to the list that b is reinterpreted as, and returns the position of the
    /// new node.
    /// </summary>
    internal static unsafe __POSITION* AppendItem(am* b, CCommunicationItem* newElement) {
        return AddTail((CObList*)b, (CObject*)newElement);
    }

    /// <summary>
    /// Sends message 1026 to the control's window with nPos as wParam. The cast to uint turns a
    /// negative position into a large value: -1 becomes 4294967295.
    /// </summary>
    internal static unsafe int SetProgressPosition(CProgressCtrl* b, int nPos) {
        return SendMessageW((HWND__*)(*((int*)b + 8)), 1026u, (uint)nPos, 0);
    }

    /// <summary>
    /// Unwraps the optional CRgn. Its raw region handle is the second 32-bit word, at byte 4, and a
    /// null prgnUpdate passes a null handle. The window handle comes from byte offset 32 of b, as
    /// in the other CWnd helpers.
    /// </summary>
    internal static unsafe int RedrawWindowRegion(CWnd* b, tagRECT* lpRectUpdate, CRgn* prgnUpdate, uint flags) {
        void* i;
        if (prgnUpdate == null) {
            i = null;
        }
        else {
            i = (void*)(*((int*)prgnUpdate + 1));
        }
        return RedrawWindow((HWND__*)(*((int*)b + 8)), lpRectUpdate, (HRGN__*)i, flags);
    }

    internal static unsafe int CreateDialogFromId(CDialog* b, uint nIDTemplate, CWnd* pParentWnd) {
        // The template id is passed as a pointer value: a name pointer that holds a small integer
        // instead of an address. The (ushort) cast keeps only the low 16 bits, so an id of 70000
        // would arrive as 70000 - 65536 = 4464.
        return CreateDialogWindow(b, (char*)(ushort)nIDTemplate, pParentWnd);
    }

    /// <summary>
    /// SerializeObject, AssertObjectValid, DumpObject and DoWindowDataExchange accept their
    /// arguments and return without doing anything.
    /// </summary>
    internal static unsafe void SerializeObject(CObject* b, CArchive* ar) {
    }

    internal static unsafe void AssertObjectValid(CObject* b) {
    }

    internal static unsafe void DumpObject(CObject* b, CDumpContext* dc) {
    }

    internal static unsafe void DoWindowDataExchange(CWnd* b, CDataExchange* pDX) {
    }

    /// <summary>
    /// Passes 0 to EnableWindow on the handle at byte offset 32; EnableControl passes 1. Neither
    /// method returns EnableWindow's result.
    /// </summary>
    internal static unsafe void DisableControl(CWnd* b) {
        EnableWindow((HWND__*)(*((int*)b + 8)), 0);
    }

    internal static unsafe void EnableControl(CWnd* b) {
        EnableWindow((HWND__*)(*((int*)b + 8)), 1);
    }

    internal static unsafe void* AllocateMemory(uint nSize) {
        return @new(nSize);
    }

    internal static unsafe void FreeMemory(void* p) {
        delete(p);
    }

    /// <summary>
    /// Binds seven control wrappers placed 84 bytes apart (244, 328, 412, 496, 580, 664, 748) and
    /// six native strings at 4-byte steps from 832. Every control is attached with DDX_Control
    /// before any text exchange.
    /// </summary>
    internal static unsafe void ExchangeMotorDlgData(CAlignementMotorDlg* b, CDataExchange* pDX) {
        DDX_Control(pDX, 1004, (CWnd*)((byte*)b + 244));
        DDX_Control(pDX, 6001, (CWnd*)((byte*)b + 328));
        DDX_Control(pDX, 6000, (CWnd*)((byte*)b + 412));
        DDX_Control(pDX, 6002, (CWnd*)((byte*)b + 496));
        DDX_Control(pDX, 6016, (CWnd*)((byte*)b + 580));
        DDX_Control(pDX, 1008, (CWnd*)((byte*)b + 664));
        DDX_Control(pDX, 1019, (CWnd*)((byte*)b + 748));
        DDX_Text(pDX, 1001, (NativeInterop.NativeHandle*)((byte*)b + 832));
        DDX_CBString(pDX, 6000, (NativeInterop.NativeHandle*)((byte*)b + 836));
        DDX_CBString(pDX, 6002, (NativeInterop.NativeHandle*)((byte*)b + 840));
        NativeInterop.NativeHandle* i;
        i = (NativeInterop.NativeHandle*)((byte*)b + 844);
        // Control 1004 is both attached as a wrapper and text-exchanged into the string at 844.
        // DDV_MaxChars must come right after this DDX_Text, so it validates the value just read;
        // the limit is 4 characters.
        DDX_Text(pDX, 1004, i);
        DDV_MaxChars(pDX, i, 4);
        DDX_CBString(pDX, 6001, (NativeInterop.NativeHandle*)((byte*)b + 848));
        DDX_Text(pDX, 1000, (NativeInterop.NativeHandle*)((byte*)b + 852));
    }

    /// <summary>
    /// Shared map from ajg. The dialog pointer is not read.
    /// </summary>
    internal static unsafe AFX_MSGMAP* MotorDlgMessageMap(CAlignementMotorDlg* b) {
        return ajg();
    }

    /// <summary>
    /// Sets only flag byte 139. EnsureMotorDialogInitialized also sets byte 138.
    /// </summary>
    internal static unsafe void MarkMotorDialogInitialized(CAlignementMotorDlg* b) {
        *((sbyte*)b + 139) = 1;
    }

    /// <summary>
    /// Same guard pattern as EnsureDialogInitialized, with offsets 137 (guard), 138 and 139.
    /// </summary>
    internal static unsafe void EnsureMotorDialogInitialized(CAlignementMotorDlg* b) {
        if (*((byte*)b + 137) == 0) {
            InvokeDialogDefault((CDialog*)b);
        }
        *((sbyte*)b + 138) = 1;
        *((sbyte*)b + 139) = 1;
    }

    /// <summary>
    /// Reads the selection of the combo wrapper at byte 412. Its handle is at 412 + 32 = 444 bytes,
    /// which is (int*)b + 111, and message 327 is the same one GetComboSelectedIndex sends. A
    /// result of -1 skips all work. Otherwise the item text is copied into the string at 836, which
    /// DDX_CBString binds to control 6000 like the combo itself. ajp then runs, and finally
    /// UpdateData with 0 performs an exchange in that direction.
    /// </summary>
    internal static unsafe void ApplyComboSelection(CAlignementMotorDlg* b) {
        int i;
        i = SendMessageW((HWND__*)(*((int*)b + 111)), 327u, 0u, 0);
        if (i != -1) {
            GetComboText((CComboBox*)((byte*)b + 412), i, (NativeInterop.NativeHandle*)((byte*)b + 836));
            ajp(b);
            UpdateData((CWnd*)b, 0);
        }
    }

    /// <summary>
    /// Same sequence as StopRefreshTimer: base OnDestroy, then kill timer 3 on the handle at byte
    /// offset 32.
    /// </summary>
    internal static unsafe void StopMotorRefreshTimer(CAlignementMotorDlg* b) {
        OnDestroy((CWnd*)b);
        KillTimer((HWND__*)(*((int*)b + 8)), 3u);
    }

    /// <summary>
    /// Sends message 336 with the item index. The int result is reinterpreted as uint, so a -1
    /// return arrives as 4294967295.
    /// </summary>
    internal static unsafe uint GetComboItemData(CComboBox* b, int nIndex) {
        return (uint)SendMessageW((HWND__*)(*((int*)b + 8)), 336u, (uint)nIndex, 0);
    }

    /// <summary>
    /// Returns the raw result, where -1 means no item is selected; ApplyComboSelection tests for
    /// that value.
    /// </summary>
    internal static unsafe int GetComboSelectedIndex(CComboBox* b) {
        return SendMessageW((HWND__*)(*((int*)b + 8)), 327u, 0u, 0);
    }

    /// <summary>
    /// Attaches control 1004 at byte 1116, then exchanges seven native strings at 4-byte steps from
    /// 1200 with controls 1000–1003, 1043, 1013 and 1004. The last string is bound to the same
    /// control 1004 that was attached first.
    /// </summary>
    internal static unsafe void ExchangeCheckDlgData(CCheckDlg* b, CDataExchange* pDX) {
        DDX_Control(pDX, 1004, (CWnd*)((byte*)b + 1116));
        DDX_Text(pDX, 1000, (NativeInterop.NativeHandle*)((byte*)b + 1200));
        DDX_Text(pDX, 1001, (NativeInterop.NativeHandle*)((byte*)b + 1204));
        DDX_Text(pDX, 1002, (NativeInterop.NativeHandle*)((byte*)b + 1208));
        DDX_Text(pDX, 1003, (NativeInterop.NativeHandle*)((byte*)b + 1212));
        DDX_Text(pDX, 1043, (NativeInterop.NativeHandle*)((byte*)b + 1216));
        DDX_Text(pDX, 1013, (NativeInterop.NativeHandle*)((byte*)b + 1220));
        DDX_Text(pDX, 1004, (NativeInterop.NativeHandle*)((byte*)b + 1224));
    }

    /// <summary>
    /// Shared map from akb. The dialog pointer is not read.
    /// </summary>
    internal static unsafe AFX_MSGMAP* CheckDlgMessageMap(CCheckDlg* b) {
        return akb();
    }

    /// <summary>
    /// Sets flag byte 693. EnsureCheckDialogInitialized sets it together with byte 385.
    /// </summary>
    internal static unsafe void MarkCheckDialogInitialized(CCheckDlg* b) {
        *((sbyte*)b + 693) = 1;
    }

    /// <summary>
    /// Same guard pattern with offsets 384 (guard), 385 and 693.
    /// </summary>
    internal static unsafe void EnsureCheckDialogInitialized(CCheckDlg* b) {
        if (*((byte*)b + 384) == 0) {
            InvokeDialogDefault((CDialog*)b);
        }
        *((sbyte*)b + 385) = 1;
        *((sbyte*)b + 693) = 1;
    }

    /// <summary>
    /// Same sequence as StopRefreshTimer for the check dialog: base OnDestroy, then kill timer 3.
    /// </summary>
    internal static unsafe void StopCheckRefreshTimer(CCheckDlg* b) {
        OnDestroy((CWnd*)b);
        KillTimer((HWND__*)(*((int*)b + 8)), 3u);
    }

    /// <summary>
    /// Negates both amounts before calling InflateRect, so positive x and y shrink the rectangle.
    /// Example: (0,0,100,50) with x = 5 and y = 5 becomes (5,5,95,45).
    /// </summary>
    internal static unsafe void InflateRectangle(CRect* b, int x, int y) {
        InflateRect((tagRECT*)b, -x, -y);
    }

    /// <summary>
    /// A plain pointer reinterpretation, valid because CRect has the same four-int layout. Writes
    /// through the result therefore change b itself.
    /// </summary>
    internal static unsafe tagRECT* ToNativeRect(CRect* b) {
        return (tagRECT*)b;
    }

    /// <summary>
    /// Allocates 148 raw bytes and passes them to akv. Flag b becomes true once that call returns,
    /// including when allocation gave null and no constructor ran. If akv throws, b is still false,
    /// and the finally block releases the raw block through FreeMemory before the exception
    /// continues. A null allocation is returned as null.
    /// </summary>
    internal static unsafe CObject* CreateCommunicationGroup() {
        CCommunicationGroup* i;
        i = (CCommunicationGroup*)@new(148);
        bool b;
        b = false;
        CCommunicationGroup* a;
        try {
            if (i != null) {
                a = akv(i);
                b = true;
            }
            else {
                a = null;
                b = true;
            }
        } finally {
            // The only case this covers is an exception out of akv. Normal completion sets b
            // first, so the block is not freed twice.
            if (!b) {
                ___CxxCallUnwindDelDtor((delegate*<void*,void>)(&FreeMemory), (void*)i);
            }
        }
        return (CObject*)a;
    }

    /// <summary>
    /// The Get*Class methods return the base record from GetObjectBaseClass, GetWindowBaseClass or
    /// GetThreadBaseClass, not a record for the derived type.
    /// </summary>
    internal static unsafe CRuntimeClass* GetCommunicationGroupClass() {
        return GetObjectBaseClass();
    }

    /// <summary>
    /// Registers the record that aks returns. Each Register*Class method follows this one-line
    /// pattern with its own helper.
    /// </summary>
    internal static unsafe void RegisterCommunicationGroupClass() {
        AfxClassInit(aks());
    }

    /// <summary>
    /// Empties a_listItems, then walks the source list from the head position stored in the word at
    /// byte 12 of b. Each node holds its next link at byte 0 and its item at byte 8. Every item is
    /// appended to the target, so an empty source leaves the target empty. The method returns true
    /// on every path.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CopyGroupItems(CCommunicationGroup* b, am* a_listItems) {
        RemoveAll((CObList*)a_listItems);
        __POSITION* i;
        i = (__POSITION*)(*((int*)b + 3));
        if (i != null) {
            do {
                CObList.CNode* l;
                l = (CObList.CNode*)i;
                if (i == null) {
                    AfxThrowInvalidArgException();
                    break;
                }
                // The position moves to the next node before the item is appended. The loop
                // therefore ends right after the last node, whose next link is zero.
                i = (__POSITION*)(*(int*)i);
                AddTail((CObList*)a_listItems, (CObject*)(*((int*)l + 2)));
            } while (i != null);
        }
        return true;
    }

    /// <summary>
    /// Returns 1 without reading b, i or l.
    /// </summary>
    internal static unsafe int TryLockSyncObject(CSyncObject* b, int i, int* l) {
        return 1;
    }

    /// <summary>
    /// Initializes the critical section stored 8 bytes into the wrapper. The filter catches only
    /// the structured exception whose code equals the constant it compares against, and turns that
    /// case into a return value of 0. Any other exception propagates. Success returns 1.
    /// </summary>
    internal static unsafe int InitLock(CCriticalSection* b) {
        int i;
        try {
            InitializeCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)b + 8));
        }
        catch when (-1073741801 == System.Runtime.InteropServices.Marshal.GetExceptionCode()) {
            i = 0;
            return i;
        }
        return 1;
    }

    /// <summary>
    /// Enters the section at byte 8. A structured exception with the filtered code is converted
    /// into the exception AfxThrowMemoryException raises; every other exception propagates. Returns
    /// 1 after entering.
    /// </summary>
    internal static unsafe int Lock(CCriticalSection* b) {
        try {
            EnterCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)b + 8));
        }
        catch when (-1073741801 == System.Runtime.InteropServices.Marshal.GetExceptionCode()) {
            AfxThrowMemoryException();
        }
        return 1;
    }

    /// <summary>
    /// Forwards to the untimed overload, so dwTimeout has no effect on how long the call waits.
    /// </summary>
    internal static unsafe int Lock(CCriticalSection* b, uint dwTimeout) {
        return Lock(b);
    }

    /// <summary>
    /// Leaves the section at byte 8 and returns 1. Calls must balance earlier Lock calls made on
    /// the same thread.
    /// </summary>
    internal static unsafe int Unlock(CCriticalSection* b) {
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)b + 8));
        return 1;
    }

    /// <summary>
    /// Same allocate-construct-unwind pattern as CreateCommunicationGroup, with a 56-byte block and
    /// aln as the constructor.
    /// </summary>
    internal static unsafe CObject* CreateCommunicationItem() {
        CCommunicationItem* i;
        i = (CCommunicationItem*)@new(56);
        bool b;
        b = false;
        CCommunicationItem* a;
        try {
            if (i != null) {
                a = aln(i);
                b = true;
            }
            else {
                a = null;
                b = true;
            }
        } finally {
            if (!b) {
                ___CxxCallUnwindDelDtor((delegate*<void*,void>)(&FreeMemory), (void*)i);
            }
        }
        return (CObject*)a;
    }

    internal static unsafe CRuntimeClass* GetCommunicationItemClass() {
        return GetObjectBaseClass();
    }

    internal static unsafe void RegisterCommunicationItemClass() {
        AfxClassInit(alk());
    }

    /// <summary>
    /// Tests bit 0 of the status byte. Example: 0x41 gives true, 0x40 gives false. The wrapper
    /// pointer b is not read.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsStatusBit0Set(CCommunicationWrapper* b, byte a_nStatus) {
        return (byte)(a_nStatus & 1u) != 0;
    }

    /// <summary>
    /// Masks bit 6 (value 64) and shifts it down. Example: 0x41 has bit 6 set and gives true; 0x01
    /// gives false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsStatusBit6Set(CCommunicationWrapper* b, byte a_nStatus) {
        return (byte)((a_nStatus & 64u) >> 6) != 0;
    }

    /// <summary>
    /// Moves the position at byte 4 of b by i nodes: forward through each node's next link at byte
    /// 0 for positive i, backward through the previous link at byte 4 for negative i. It stops
    /// early if the position becomes zero at a list end. Example: i = 2 steps twice, since l takes
    /// the values 0 and 1 before the test 2 &gt;= 2 stops it. i = 0 does nothing.
    /// </summary>
    internal static unsafe void MoveListPosition(CDataManager* b, int i) {
        int l;
        l = 0;
        CDataManager* n;
        CDataManager* p;
        CObList.CNode* r;
        __POSITION** t;
        CObList.CNode* x;
        __POSITION** y;
        int ar;
        if (i > 0) {
            p = (CDataManager*)((byte*)b + 4);
            while (*(int*)p != 0) {
                int a;
                int bb;
                a = l;
                bb = i;
                l++;
                if (a >= bb) {
                    break;
                }
                y = (__POSITION**)p;
                x = (CObList.CNode*)(*y);
                if (x == null) {
                    AfxThrowInvalidArgException();
                    break;
                }
                *y = (__POSITION*)(*(int*)x);
            }
        }
        // The backward loop counts l down and stops once it reaches i. For i = -2 it steps at l =
        // 0 and l = -1, then stops.
        if (i < 0) {
            n = (CDataManager*)((byte*)b + 4);
            while (*(int*)n != 0) {
                int c;
                c = l;
                ar = i;
                l--;
                if (c <= ar) {
                    break;
                }
                t = (__POSITION**)n;
                r = (CObList.CNode*)(*t);
                if (r == null) {
                    AfxThrowInvalidArgException();
                    break;
                }
                *t = (__POSITION*)(*(int*)((byte*)r + 4));
            }
        }
    }

    /// <summary>
    /// Reads the current node and advances the position at byte 4 before parsing, so consecutive
    /// calls read consecutive list items. The node's item pointer at byte 8 leads to an object
    /// whose native string sits at its byte 4. That text goes through _wtof and is then rounded.
    /// </summary>
    internal static unsafe int ReadIntegerValue(CDataManager* b) {
        double i;
        CObList.CNode* l;
        l = (CObList.CNode*)(*(int*)((byte*)b + 4));
        if (l == null) {
            AfxThrowInvalidArgException();
        }
        *(int*)((byte*)b + 4) = *(int*)l;
        i = _wtof(GetString((NativeInterop.ap*)((byte*)(*(int*)((byte*)l + 8)) + 4)));
        // Rounds half away from zero by adding or subtracting 0.5 and then truncating. Example:
        // 2.5 gives 3, -2.5 gives -3, 2.4 gives 2.
        if (i >= 0d) {
            i = i + 0.5;
        }
        else {
            i = i - 0.5;
        }
        return (int)i;
    }

    /// <summary>
    /// Same lookup and advance as ReadIntegerValue, but returns the parsed double without rounding.
    /// </summary>
    internal static unsafe double ReadDoubleValue(CDataManager* b) {
        CObList.CNode* i;
        i = (CObList.CNode*)(*(int*)((byte*)b + 4));
        if (i == null) {
            AfxThrowInvalidArgException();
        }
        *(int*)((byte*)b + 4) = *(int*)i;
        return _wtof(GetString((NativeInterop.ap*)((byte*)(*(int*)((byte*)i + 8)) + 4)));
    }

    /// <summary>
    /// Consumes the current item like the readers do, then overwrites its string at byte 4 only
    /// when CompareText reports a difference. The flag word at byte 8 becomes (flags | nAddFlags)
    /// &amp; ~nRemFlags, so removal wins when a bit is in both sets. Example: flags 5, add 8,
    /// remove 1 gives (5 | 8) &amp; ~1 = 12.
    /// </summary>
    internal static unsafe void SetItemString(CDataManager* b, NativeInterop.NativeHandle* strData, int nAddFlags, int nRemFlags) {
        CParameterData* i;
        CObList.CNode* l;
        l = (CObList.CNode*)(*(int*)((byte*)b + 4));
        if (l == null) {
            AfxThrowInvalidArgException();
        }
        *(int*)((byte*)b + 4) = *(int*)l;
        i = (CParameterData*)(*(int*)((byte*)l + 8));
        if (CompareText((NativeInterop.NativeHandle*)((byte*)i + 4), GetString((NativeInterop.ap*)(strData))) != 0) {
            AssignString((NativeInterop.NativeHandle*)((byte*)i + 4), strData);
        }
        *((int*)((byte*)i + 8)) = (*(int*)((byte*)i + 8) | nAddFlags) & ~nRemFlags;
    }

    /// <summary>
    /// Unlike the readers, this does not advance the position, so callers step with
    /// MoveListPosition. The formula (~removeFlags &amp; flags) | addFlags lets addition win when a
    /// bit is in both sets; SetItemString gives the opposite result. Example: flags 12, remove 4,
    /// add 1 gives 9.
    /// </summary>
    internal static unsafe void SetItemFlags(CDataManager* b, int removeFlags, int addFlags) {
        CParameterData* i;
        CObList.CNode* l;
        l = (CObList.CNode*)(*(int*)((byte*)b + 4));
        if (l == null) {
            AfxThrowInvalidArgException();
        }
        i = (CParameterData*)(*(int*)((byte*)l + 8));
        *((int*)((byte*)i + 8)) = ~removeFlags & *(int*)((byte*)i + 8) | addFlags;
    }

    /// <summary>
    /// Sets or clears bit value 8 on the current item without moving the position.
    /// </summary>
    internal static unsafe void SetVisibleFlag(CDataManager* b, int bVisible) {
        if (bVisible != 0) {
            SetItemFlags(b, 0, 8);
        }
        else {
            SetItemFlags(b, 8, 0);
        }
    }

    /// <summary>
    /// General form of SetVisibleFlag: every bit in nFlags is set when bSet is nonzero and cleared
    /// otherwise. The position is not moved.
    /// </summary>
    internal static unsafe void SetFlagState(CDataManager* b, int bSet, int nFlags) {
        if (bSet != 0) {
            SetItemFlags(b, 0, nFlags);
        }
        else {
            SetItemFlags(b, nFlags, 0);
        }
    }

    /// <summary>
    /// The first word of b holds a GCHandle value. It is freed and the word is zeroed afterwards. A
    /// second call would convert a zero value back to a GCHandle, which the runtime rejects with
    /// InvalidOperationException.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static unsafe void FreeGcHandle(co* b) {
        System.IntPtr i;
        System.Runtime.InteropServices.GCHandle l;
        i = new System.IntPtr((void*)(*(int*)b));
        l = (System.Runtime.InteropServices.GCHandle)i;
        l.Free();
        *(int*)b = 0;
    }

    /// <summary>
    /// Returns the object the stored GCHandle refers to, cast to CTurboDataSet. The cast throws
    /// InvalidCastException if the target is another type and yields null if the target is null.
    /// </summary>
    internal static unsafe IXRIRIO.TurboDataSet.CTurboDataSet GetTurboDataSet(co* b) {
        System.IntPtr i;
        System.Runtime.InteropServices.GCHandle l;
        i = new System.IntPtr((void*)(*(int*)b));
        l = (System.Runtime.InteropServices.GCHandle)i;
        return (IXRIRIO.TurboDataSet.CTurboDataSet)l.Target;
    }

    /// <summary>
    /// Same free-and-zero sequence as the co overload, for the handle held in the first word of ao.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static unsafe void FreeGcHandle(ao* b) {
        System.IntPtr i;
        System.Runtime.InteropServices.GCHandle l;
        i = new System.IntPtr((void*)(*(int*)b));
        l = (System.Runtime.InteropServices.GCHandle)i;
        l.Free();
        *(int*)b = 0;
    }

    /// <summary>
    /// Bounds-checks nIndex against the element count at byte 8. It then returns the slot address,
    /// data pointer (byte 4) + nIndex × 4. Example: a data pointer of 1000 and index 3 give 1012.
    /// An index outside 0..count-1 goes to AfxThrowInvalidArgException, and null is returned if
    /// that call comes back.
    /// </summary>
    internal static unsafe NativeInterop.NativeHandle* GetArrayElementAddress(CStringArray* b, int nIndex) {
        if (nIndex >= 0 && nIndex < *(int*)((byte*)b + 8)) {
            return (NativeInterop.NativeHandle*)(nuint)(nIndex * 4 + *(int*)((byte*)b + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>
    /// The message string sits 8 bytes into the exception object. It is copied only when its length
    /// is below nMaxError, which leaves room for the terminator. Example: a 10-character message
    /// needs nMaxError of at least 11, and with 10 the method returns 0 and writes nothing.
    /// pnHelpContext is not written.
    /// </summary>
    internal static unsafe int CopyErrorMessage(CdotNetException* b, char* lpszError, uint nMaxError, uint* pnHelpContext) {
        NativeInterop.ap* i;
        i = (NativeInterop.ap*)((byte*)b + 8);
        if (GetStringLength(i) >= (int)nMaxError) {
            return 0;
        }
        wcscpy_s(lpszError, nMaxError, GetString(i));
        return 1;
    }

    /// <summary>
    /// Shared map from ans. The dialog pointer is not read.
    /// </summary>
    internal static unsafe AFX_MSGMAP* EditTravelDlgMessageMap(CEditTravelDlg* b) {
        return ans();
    }

    /// <summary>
    /// Maps nType to a show command: exactly 1 gives 1, and every other value gives 0. It is
    /// applied to the child window wrapper 144 bytes into the dialog. SetTravelModeOff and
    /// SetTravelModeOn are fixed calls with 0 and 1.
    /// </summary>
    internal static unsafe void SetTravelMode(CEditTravelDlg* b, int nType) {
        int i;
        i = (nType == 1) ? 1 : 0;
        ShowWindowCommand((CWnd*)((byte*)b + 144), i);
    }

    internal static unsafe void SetTravelModeOff(CEditTravelDlg* b) {
        SetTravelMode(b, 0);
    }

    internal static unsafe void SetTravelModeOn(CEditTravelDlg* b) {
        SetTravelMode(b, 1);
    }

    /// <summary>
    /// Same allocate-construct-unwind pattern as CreateCommunicationGroup, with a 144-byte block
    /// and aoc as the constructor.
    /// </summary>
    internal static unsafe CObject* CreateGraph() {
        CGraph* i;
        i = (CGraph*)@new(144);
        bool b;
        b = false;
        CGraph* a;
        try {
            if (i != null) {
                a = aoc(i);
                b = true;
            }
            else {
                a = null;
                b = true;
            }
        } finally {
            if (!b) {
                ___CxxCallUnwindDelDtor((delegate*<void*,void>)(&FreeMemory), (void*)i);
            }
        }
        return (CObject*)a;
    }

    internal static unsafe CRuntimeClass* GetGraphClass() {
        return GetObjectBaseClass();
    }

    internal static unsafe void RegisterGraphClass() {
        AfxClassInit(anz());
    }

    /// <summary>
    /// Always frees any existing table first, so a call with nTableSize of 0 or less leaves the
    /// graph with no table, capacity 0 and index -1.
    /// </summary>
    internal static unsafe void InitializeGraph(CGraph* b, int nTableSize) {
        FreeGraphTable(b);
        if (nTableSize > 0) {
            AllocateGraphTable(b, nTableSize);
        }
    }

    /// <summary>
    /// Each axis is stored only when its maximum is strictly above its minimum. The two axes are
    /// checked independently, and the result is 1 only if both were accepted. Example: x 0..10 with
    /// y 5..5 stores x, leaves y unchanged and returns 0. The doubles at indexes 2–5 sit at bytes
    /// 16–47.
    /// </summary>
    internal static unsafe int SetGraphRange(CGraph* b, double xMin, double xMax, double yMin, double yMax) {
        int i;
        i = 1;
        if (xMax > xMin) {
            *((double*)b + 2) = xMin;
            *((double*)b + 3) = xMax;
        }
        else {
            i = 0;
        }
        if (yMax > yMin) {
            *((double*)b + 4) = yMin;
            *((double*)b + 5) = yMax;
        }
        else {
            i = 0;
        }
        return i;
    }

    /// <summary>
    /// Copies the two format strings into the native strings at byte offsets 64 and 68.
    /// </summary>
    internal static unsafe void SetGraphFormats(CGraph* b, NativeInterop.NativeHandle* xFormat, NativeInterop.NativeHandle* yFormat) {
        AssignString((NativeInterop.NativeHandle*)((byte*)b + 64), xFormat);
        AssignString((NativeInterop.NativeHandle*)((byte*)b + 68), yFormat);
    }

    /// <summary>
    /// Ring-buffer step: the current index at int 27 (byte 108) moves forward by one and wraps to 0
    /// once it reaches capacity - 1 (int 2, byte 8). Example: capacity 5 moves 0→1→2→3→4→0. The
    /// fresh index -1 moves to 0. The new index is stored before aor writes the point.
    /// </summary>
    internal static unsafe int AdvanceGraphPoint(CGraph* b, tagDPOINT dPoint, int bActive) {
        int i;
        int l;
        int n;
        l = *((int*)b + 27);
        if (l >= *((int*)b + 2) - 1) {
            i = 0;
        }
        else {
            i = l + 1;
        }
        n = i;
        *((int*)b + 27) = n;
        return aor(b, n, dPoint, bActive);
    }

    /// <summary>
    /// 178956970 is the largest n whose n × 24 still fits in a uint (4294967295 / 24 rounded down).
    /// Larger or negative n, which become large through the uint cast, request uint.MaxValue bytes
    /// instead of a wrapped size. Example: n = 100 requests 2400 bytes.
    /// </summary>
    internal static unsafe int AllocateGraphTable(CGraph* b, int n) {
        uint i;
        if ((uint)n <= 178956970u) {
            i = (uint)(n * 24);
        }
        else {
            i = uint.MaxValue;
        }
        *((int*)b + 26) = (int)AllocateBlock(i);
        *((int*)b + 2) = n;
        *((int*)b + 27) = -1;
        return 1;
    }

    /// <summary>
    /// Releases the block at byte 104 and resets capacity to 0 and the index to -1, so the graph is
    /// left in the same empty state InitializeGraph produces for size 0.
    /// </summary>
    internal static unsafe int FreeGraphTable(CGraph* b) {
        FreeBlock((void*)(*(int*)((byte*)b + 104)));
        *((int*)b + 26) = 0;
        *((int*)b + 2) = 0;
        *((int*)b + 27) = -1;
        return 1;
    }

    /// <summary>
    /// Returns the current ring index plus one: 0 right after allocation (index -1), and 5 once
    /// index 4 has been written. After the index wraps, the value follows the index and not the
    /// number of points written.
    /// </summary>
    internal static unsafe int GetGraphCount(CGraph* b) {
        return *((int*)b + 27) + 1;
    }

    /// <summary>
    /// Computes the index AdvanceGraphPoint would move to, without storing it. With capacity 0 and
    /// index -1, the test -1 &gt;= -1 holds and the result is 0.
    /// </summary>
    internal static unsafe int GetNextGraphIndex(CGraph* b) {
        int i;
        int l;
        i = *((int*)b + 27);
        if (i >= *((int*)b + 2) - 1) {
            l = 0;
        }
        else {
            l = i + 1;
        }
        return l;
    }

    /// <summary>
    /// Returns the flag word at int 52 (byte 208). SetGraphViewName sets bit 16 in it, and
    /// OnGraphViewLButtonDown tests bit 64.
    /// </summary>
    internal static unsafe uint GetGraphViewFlags(CGraphView* b) {
        return (uint)(*((int*)b + 52));
    }

    /// <summary>
    /// Same allocate-construct-unwind pattern as CreateCommunicationGroup, with a 224-byte block
    /// and apm as the constructor.
    /// </summary>
    internal static unsafe CObject* CreateGraphView() {
        CGraphView* i;
        i = (CGraphView*)@new(224);
        bool b;
        b = false;
        CGraphView* a;
        try {
            if (i != null) {
                a = apm(i);
                b = true;
            }
            else {
                a = null;
                b = true;
            }
        } finally {
            if (!b) {
                ___CxxCallUnwindDelDtor((delegate*<void*,void>)(&FreeMemory), (void*)i);
            }
        }
        return (CObject*)a;
    }

    internal static unsafe CRuntimeClass* GetGraphViewClass() {
        return GetWindowBaseClass();
    }

    internal static unsafe void RegisterGraphViewClass() {
        AfxClassInit(apj());
    }

    /// <summary>
    /// Destroys the list that b is reinterpreted as, like ClearItemList.
    /// </summary>
    internal static unsafe void ClearCwList(cw* b) {
        DestroyObList((CObList*)b);
    }

    internal static unsafe void ClearCxList(cx* b) {
        DestroyObList((CObList*)b);
    }

    /// <summary>
    /// Shared map from aps. The view pointer is not read.
    /// </summary>
    internal static unsafe AFX_MSGMAP* GraphViewMessageMap(CGraphView* b) {
        return aps();
    }

    /// <summary>
    /// Registers a window class with style 8203, the cursor LoadCursorW returns for id 32515 with a
    /// null instance, and the brush handle held in wp. The returned class name replaces
    /// lpszClassName, so that argument is not used. All other arguments reach CreateWindowObject
    /// unchanged.
    /// </summary>
    internal static unsafe int CreateGraphViewWindow(CGraphView* b, char* lpszClassName, char* lpszWindowName, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, uint nID, CCreateContext* pContext) {
        char* i;
        i = AfxRegisterWndClass(8203u, LoadCursorW((HINSTANCE__*)null, (char*)32515), wp, null);
        return CreateWindowObject((CWnd*)b, i, lpszWindowName, dwStyle, rect, pParentWnd, nID, pContext);
    }

    /// <summary>
    /// Appends the graph to the list embedded at byte 148 of the view. It then returns the word at
    /// int 40, which is byte 160, 12 bytes into that same list.
    /// </summary>
    internal static unsafe int AddGraphToView(CGraphView* b, CGraph* a_pGraph) {
        AddTail((CObList*)((byte*)b + 148), (CObject*)a_pGraph);
        return *((int*)b + 40);
    }

    /// <summary>
    /// Clamps the point into the box held at ints 44–47 (left, top, right, bottom at bytes
    /// 176–191). It returns true only if no coordinate had to change. Example: with the box
    /// (10,10,100,80), the point (5,90) becomes (10,80) and the result is false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ClampPointToView(CGraphView* b, CPoint* a_point) {
        bool i;
        int l;
        int n;
        int p;
        int r;
        i = true;
        r = *((int*)b + 44);
        if (*(int*)(a_point) < r) {
            *(int*)(a_point) = r;
            i = false;
        }
        p = *((int*)b + 46);
        if (*(int*)(a_point) > p) {
            *(int*)(a_point) = p;
            i = false;
        }
        n = *((int*)b + 45);
        if (*(int*)((byte*)(a_point) + sizeof(int)) < n) {
            *((int*)((byte*)(a_point) + sizeof(int))) = n;
            i = false;
        }
        l = *((int*)b + 47);
        if (*(int*)((byte*)(a_point) + sizeof(int)) > l) {
            *((int*)((byte*)(a_point) + sizeof(int))) = l;
            i = false;
        }
        return i;
    }

    /// <summary>
    /// Stores the name in the string at byte 220 and sets bit 16 in the flag word that
    /// GetGraphViewFlags reads.
    /// </summary>
    internal static unsafe void SetGraphViewName(CGraphView* b, NativeInterop.NativeHandle* a_strName) {
        AssignString((NativeInterop.NativeHandle*)((byte*)b + 220), a_strName);
        *((int*)b + 52) = *((int*)b + 52) | 16;
    }

    /// <summary>
    /// When flag bit 64 is set, the view posts to its parent window: the message id stored at int
    /// 34 (byte 136), with the view pointer itself as wParam. The parent is found from the view's
    /// handle at byte 32 via GetParent and WindowFromHandle. Default processing runs afterwards in
    /// both cases.
    /// </summary>
    internal static unsafe void OnGraphViewLButtonDown(CGraphView* b, uint nFlags, CPoint point) {
        if ((*((int*)b + 52) & 64) != 0) {
            PostMessageW((HWND__*)(*(int*)((byte*)WindowFromHandle(GetParent((HWND__*)(*(int*)((byte*)b + 32)))) + 32)), (uint)(*((int*)b + 34)), (uint)b, 0);
        }
        CallDefault((CWnd*)b);
    }

    /// <summary>
    /// Returns the address of the item slot at byte 8 of the current node and moves rPosition to
    /// the next node. A caller can therefore read or replace the graph pointer in place while
    /// iterating.
    /// </summary>
    internal static unsafe CGraph** GetGraphAtPosition(cx* b, __POSITION** rPosition) {
        CObList.CNode* i;
        i = (CObList.CNode*)(*(int*)rPosition);
        if (i == null) {
            AfxThrowInvalidArgException();
        }
        *(int*)rPosition = *(int*)i;
        return (CGraph**)((byte*)i + 8);
    }

    /// <summary>
    /// The raw device-context handle is the word at byte 4 of the CDC. The four rectangle ints are
    /// passed as left, top, right, bottom.
    /// </summary>
    internal static unsafe int DrawRectangle(CDC* b, tagRECT* lpRect) {
        return Rectangle((HDC__*)(*(int*)((byte*)b + 4)), *(int*)lpRect, (*((int*)lpRect + 1)), (*((int*)lpRect + 2)), (*((int*)lpRect + 3)));
    }

    /// <summary>
    /// Grows each side by its own amount: left and top move out by subtracting, right and bottom by
    /// adding. Example: (10,10,50,50) with 2 on every side becomes (8,8,52,52).
    /// </summary>
    internal static unsafe void InflateRectBy(CRect* i, int l, int t, int r, int b) {
        *(int*)(i) = *(int*)(i) - l;
        *(int*)((byte*)i + 4) = *(int*)((byte*)i + 4) - t;
        *(int*)((byte*)i + 8) = *(int*)((byte*)i + 8) + r;
        *(int*)((byte*)i + 12) = *(int*)((byte*)i + 12) + b;
    }

    /// <summary>
    /// Swaps left/right and top/bottom where needed so that left &lt;= right and top &lt;= bottom.
    /// Example: (50,0,10,20) becomes (10,0,50,20). An already ordered rectangle is left unchanged.
    /// </summary>
    internal static unsafe void NormalizeRect(CRect* b) {
        int i;
        int l;
        int n;
        int p;
        int r;
        p = *(int*)b;
        n = *((int*)b + 2);
        if (p > n) {
            r = p;
            *(int*)b = n;
            *((int*)b + 2) = r;
        }
        l = *((int*)b + 1);
        i = *((int*)b + 3);
        if (l > i) {
            r = l;
            *((int*)b + 1) = i;
            *((int*)b + 3) = r;
        }
    }

    /// <summary>
    /// Writes the four ints in left, top, right, bottom order and returns the same pointer, so the
    /// call can be used inside an expression.
    /// </summary>
    internal static unsafe CRect* SetRect(CRect* i, int l, int t, int r, int b) {
        *(int*)(i) = l;
        *((int*)i + 1) = t;
        *((int*)i + 2) = r;
        *((int*)i + 3) = b;
        return i;
    }

    /// <summary>
    /// Draws a rectangle edge using the raw device-context handle at byte 4 of the CDC, as
    /// DrawRectangle does.
    /// </summary>
    internal static unsafe int DrawRectEdge(CDC* b, tagRECT* lpRect, uint nEdge, uint nFlags) {
        return DrawEdge((HDC__*)(*(int*)((byte*)b + 4)), lpRect, nEdge, nFlags);
    }

    /// <summary>
    /// bottom - top. It is negative for a rectangle that NormalizeRect has not ordered.
    /// </summary>
    internal static unsafe int GetRectHeight(CRect* b) {
        return (*((int*)b + 3) - *((int*)b + 1));
    }

    /// <summary>
    /// The first item read gives a count i, and the position moves past it. Twelve rounds then
    /// follow, each touching two consecutive items: bit 8 is set on both when the round number l
    /// &lt;= i and cleared otherwise, and the position advances after each item. Example: i = 3
    /// sets bit 8 on items 1–6 after the count and clears it on items 7–24. The method returns 1.
    /// </summary>
    internal static unsafe int UpdateLineData(CDataManager* dataMngr) {
        int i;
        int l;
        i = ReadIntegerValue(dataMngr);
        l = 1;
        do {
            int b;
            int n;
            int p;
            if (l > i) {
                p = 0;
            }
            else {
                p = 1;
            }
            b = p;
            n = b;
            SetFlagState(dataMngr, n, 8);
            MoveListPosition(dataMngr, 1);
            int t;
            if (l > i) {
                t = 0;
            }
            else {
                t = 1;
            }
            n = t;
            SetFlagState(dataMngr, n, 8);
            MoveListPosition(dataMngr, 1);
            l++;
        } while (l <= 12);
        return 1;
    }

    /// <summary>
    /// Reads two values. n is 1 only if the first equals 1. For the next l - 1 items, bits 40 (8
    /// and 32) are set when n is 1 and cleared otherwise, and the position advances after each
    /// item. Example: l = 4 changes three items, while l &lt;= 1 changes none. The result is n.
    /// </summary>
    internal static unsafe int UpdateDeviceDefaults(CDataManager* dataMngr) {
        int i;
        int l;
        int n;
        n = (ReadIntegerValue(dataMngr) == 1) ? 1 : 0;
        l = ReadIntegerValue(dataMngr);
        if (1 < l) {
            i = l - 1;
            do {
                SetFlagState(dataMngr, n, 40);
                MoveListPosition(dataMngr, 1);
                i--;
            } while ((uint)0 < (uint)i);
        }
        return n;
    }

    /// <summary>
    /// Returns 0 and has no other effect.
    /// </summary>
    internal static int _AfxInitManaged() {
        return 0;
    }

    /// <summary>
    /// Forwards to the base application initialization and returns its result unchanged.
    /// </summary>
    internal static unsafe int InitModuleApp(CModuleApp* b) {
        return BaseInitInstance((CWinApp*)b);
    }

    /// <summary>
    /// The library handle sits at byte 164. After it is freed, the slot is zeroed, so a second call
    /// does nothing.
    /// </summary>
    internal static unsafe void FreeModuleLibrary(CModuleApp* b) {
        uint i;
        i = (uint)(*(int*)((byte*)b + 164));
        if (i != 0) {
            AfxFreeLibrary((HINSTANCE__*)i);
            *(int*)((byte*)b + 164) = 0;
        }
    }

    /// <summary>
    /// Works on doubles by index. RecalculateOutputs reads slots 88–91 and writes 81 and 82, and 83
    /// - 82 is the error that ComputeLayerOutput propagates. Each of 84–87 becomes its old value +
    /// 0.5 × error term × input + 0.9 × (its partner in 88–91 − old value). The updated 84–87 are
    /// then swapped into 88–91, and outputs are recomputed for the new values. The initial
    /// RecalculateOutputs makes the error match the current slots.
    /// </summary>
    internal static unsafe int TrainLayers(CObject3374* b) {
        RecalculateOutputs(b);
        double i;
        int l;
        int n;
        CObject3374* p;
        CObject3374* r;
        int t;
        t = 0;
        n = 84;
        r = (CObject3374*)((byte*)b + 640);
        do {
            l = 0;
            double x;
            double y;
            int ar;
            ar = n + 4;
            do {
                // p is the slot being updated (84, 85, then 86, 87), and ar + l addresses its
                // partner four slots later in 88–91. Their difference, scaled by 0.9, carries over
                // the last change.
                p = (CObject3374*)((n + l) * 8 + (byte*)b);
                y = *(double*)((ar + l) * 8 + (byte*)b) - (*(double*)p);
                if (l == 0) {
                    // The first slot of each pair is multiplied by an input: slot 80 (byte 640)
                    // for the first pair and slot 81 for the second, as r advances by 8 bytes. The
                    // second slot of each pair uses input 1.
                    x = (*(double*)r);
                }
                else {
                    x = 1d;
                }
                (*(double*)p) = ComputeLayerOutput(b, t + 1) * 0.5 * x + y * 0.9 + (*(double*)p);
                l++;
            } while (l < 2);
            t++;
            n = n + 2;
            r = (CObject3374*)((byte*)r + 8);
        } while (n < 88);
        // The swap puts the new values into 88–91, where RecalculateOutputs reads them, and the
        // previous values into 84–87, where the next call takes the difference for the 0.9 term.
        i = *((double*)b + 88);
        *((double*)b + 88) = (float)(*((double*)b + 84));
        *((double*)b + 84) = i;
        i = *((double*)b + 89);
        *((double*)b + 89) = (float)(*((double*)b + 85));
        *((double*)b + 85) = i;
        i = *((double*)b + 90);
        *((double*)b + 90) = (float)(*((double*)b + 86));
        *((double*)b + 86) = i;
        i = *((double*)b + 91);
        *((double*)b + 91) = (float)(*((double*)b + 87));
        *((double*)b + 87) = i;
        RecalculateOutputs(b);
        return 1;
    }

    /// <summary>
    /// Two chained linear steps: slot 81 = 88 × 80 + 89, then slot 82 = 90 × 81 + 91. Example: 80 =
    /// 2 with (88,89,90,91) = (1,0,1,0) gives 81 = 2 and 82 = 2.
    /// </summary>
    internal static unsafe void RecalculateOutputs(CObject3374* b) {
        double i;
        i = *((double*)b + 88) * (*((double*)b + 80)) + (*((double*)b + 89));
        *((double*)b + 81) = i;
        *((double*)b + 82) = *((double*)b + 90) * i + (*((double*)b + 91));
    }

    /// <summary>
    /// Squared difference between slot 83 and slot 82. Example: 3 and 2 give 1.
    /// </summary>
    internal static unsafe double ComputeOutputError(CObject3374* b) {
        double i;
        double l;
        l = *((double*)b + 83);
        i = l - (*((double*)b + 82));
        return i * i;
    }

    /// <summary>
    /// Layer 2 or above returns slot 83 − slot 82. Each lower layer multiplies the next layer's
    /// value by slot 90. Example: error 1 with slot 90 = 2 gives 1 for layer 2 and 2 for layer 1.
    /// TrainLayers only asks for layers 1 and 2.
    /// </summary>
    internal static unsafe double ComputeLayerOutput(CObject3374* b, int layer) {
        double i;
        if (layer >= 2) {
            i = *((double*)b + 83) - (*((double*)b + 82));
        }
        else {
            i = ComputeLayerOutput(b, layer + 1) * *((double*)b + 90) + 0d;
        }
        return i;
    }

    /// <summary>
    /// PrepareControl supplies the control's raw handle. When the first field of pDX is nonzero,
    /// the CEditNumber found from that handle and strValue are passed to asy. When it is zero,
    /// strValue's text is written straight into the control.
    /// </summary>
    internal static unsafe void DDX_PENumber(CDataExchange* pDX, int nIDC, NativeInterop.NativeHandle* strValue) {
        HWND__* i;
        i = PrepareControl(pDX, nIDC);
        if (*(int*)(pDX) != 0) {
            asy((CEditNumber*)WindowFromHandle(i), strValue);
        }
        else {
            SetWindowTextW(i, GetString((NativeInterop.ap*)(strValue)));
        }
    }

    internal static unsafe AFX_MSGMAP* ParsedEditMessageMap(CParsedEdit* b) {
        return asm();
    }

    /// <summary>
    /// For messages whose id (int 1 of tagMSG) equals 258, the character is the wParam at int 2. If
    /// it is not in the allowed set at byte 88 but its toupper form is, wParam is rewritten to that
    /// form before base pre-translation. Example: allowed "ABCDEF" turns a typed 'a' into 'A'. A
    /// character absent in both forms is left unchanged.
    /// </summary>
    internal static unsafe int PreTranslateKeyMessage(CParsedEdit* b, tagMSG* pMsg) {
        char i;
        NativeInterop.ap* l;
        if (*((int*)pMsg + 1) == 258) {
            l = (NativeInterop.ap*)((byte*)b + 88);
            if (FindText((NativeInterop.NativeHandle*)(l), (char)(*((int*)pMsg + 2)), 0) < 0) {
                i = (char)toupper(*((int*)pMsg + 2));
                if (FindText((NativeInterop.NativeHandle*)(l), i, 0) >= 0) {
                    *((int*)pMsg + 2) = i;
                }
            }
        }
        return BasePreTranslateMessage((CWnd*)b, pMsg);
    }

    /// <summary>
    /// Writes the native string's text into the edit control through the raw handle at byte 32.
    /// </summary>
    internal static unsafe void SetEditText(CParsedEdit* b, NativeInterop.NativeHandle* data) {
        SetWindowTextW((HWND__*)(*(int*)((byte*)b + 32)), GetString((NativeInterop.ap*)(data)));
    }

    /// <summary>
    /// The buffer is opened for exactly the current text length, and GetWindowTextW is given length
    /// + 1 so the terminator fits. Example: text "12.5" opens 4 characters and allows 5.
    /// ReleaseBuffer(-1) then sets the string length from the terminator that was written.
    /// </summary>
    internal static unsafe void GetEditText(CParsedEdit* b, NativeInterop.NativeHandle* strValue) {
        int i;
        i = GetWindowTextLengthW((HWND__*)(*(int*)((byte*)b + 32)));
        GetWindowTextW((HWND__*)(*(int*)((byte*)b + 32)), GetBuffer((NativeInterop.ap*)(strValue), i), i + 1);
        ReleaseBuffer((NativeInterop.ap*)(strValue), -1);
    }

    /// <summary>
    /// Characters accepted by IsAllowedChar get default processing. Every other character is
    /// dropped and triggers BeepAlert. The repeat-count and flags arguments are not read.
    /// </summary>
    internal static unsafe void OnEditChar(CParsedEdit* b, uint i, uint l, uint n) {
        if (IsAllowedChar(b, i)) {
            CallDefault((CWnd*)b);
        }
        else {
            BeepAlert(b);
        }
    }

    /// <summary>
    /// Calls MessageBeep with 0xffffffff and ignores its result.
    /// </summary>
    internal static unsafe void BeepAlert(CParsedEdit* b) {
        MessageBeep(0xffffffff);
    }

    /// <summary>
    /// Codes above 127 are rejected before anything else. An empty allowed set at byte 88 then
    /// accepts every remaining code, and codes 3, 22 and 8 are accepted whatever the set holds. Any
    /// other code is accepted only if FindText finds it in the set, so the match is case-sensitive.
    /// Example: with the set "0123456789", 'a' is rejected and '5' is accepted.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsAllowedChar(CParsedEdit* b, uint a_nChar) {
        if (a_nChar > 127) {
            return false;
        }
        else {
            CParsedEdit* i;
            i = (CParsedEdit*)((byte*)b + 88);
            NativeInterop.ap* l;
            l = (NativeInterop.ap*)i;
            if (IsStringEmpty(l)) {
                return true;
            }
            else if (a_nChar == 3) {
                return true;
            }
            else if (a_nChar == 22) {
                return true;
            }
            else if (a_nChar == 8) {
                return true;
            }
            else {
                int n;
                NativeInterop.ap* p;
                p = (NativeInterop.ap*)i;
                if (FindText((NativeInterop.NativeHandle*)(p), (char)a_nChar, 0) < 0) {
                    n = 0;
                }
                else {
                    n = 1;
                }
                return n != 0;
            }
        }
    }

    /// <summary>
    /// Stores the minimum and maximum strings at byte offsets 96 and 100, then calls ata.
    /// SetNumberFormat does the same for the format at byte 104, so ata runs after each change.
    /// </summary>
    internal static unsafe void SetNumberRange(CEditNumber* b, NativeInterop.NativeHandle* strMin, NativeInterop.NativeHandle* strMax) {
        AssignString((NativeInterop.NativeHandle*)((byte*)b + 96), strMin);
        AssignString((NativeInterop.NativeHandle*)((byte*)b + 100), strMax);
        ata(b);
    }

    internal static unsafe void SetNumberFormat(CEditNumber* b, NativeInterop.NativeHandle* strFormat) {
        AssignString((NativeInterop.NativeHandle*)((byte*)b + 104), strFormat);
        ata(b);
    }

    /// <summary>
    /// Attaches controls 1004 and 1005, then exchanges the ints at bytes 376 and 380 with them.
    /// Each DDV_MinMaxLong right after its DDX_Text checks the value just read: 1..999999 for the
    /// first and 0..99999999 for the second. The month calendar at 388 is attached before its date
    /// value at 476 is exchanged.
    /// </summary>
    internal static unsafe void ExchangeSaveCalibrationData(CSaveCalibrationDlg* b, CDataExchange* pDX) {
        CSaveCalibrationDlg* i;
        CSaveCalibrationDlg* l;
        DDX_Control(pDX, 1004, (CWnd*)((byte*)b + 136));
        DDX_Control(pDX, 1005, (CWnd*)((byte*)b + 256));
        l = (CSaveCalibrationDlg*)((byte*)b + 376);
        DDX_Text(pDX, 1004, (int*)l);
        DDV_MinMaxLong(pDX, (*(int*)l), 1, 999999);
        i = (CSaveCalibrationDlg*)((byte*)b + 380);
        DDX_Text(pDX, 1005, (int*)i);
        DDV_MinMaxLong(pDX, (*(int*)i), 0, 99999999);
        DDX_Control(pDX, 6028, (CWnd*)((byte*)b + 388));
        DDX_MonthCalCtrl(pDX, 6028, (NativeInterop.COleDateTime*)((byte*)b + 476));
    }

    /// <summary>
    /// Shared map from ath. The dialog pointer is not read.
    /// </summary>
    internal static unsafe AFX_MSGMAP* SaveCalibrationMessageMap(CSaveCalibrationDlg* b) {
        return ath();
    }

    /// <summary>
    /// The input code is compared with one specific constant, which routes it to
    /// AfxThrowMemoryException. Every code, that one included, then reaches AfxThrowOleException
    /// unless an earlier call leaves by an exception. Callers should therefore pass only codes they
    /// already know to be failures.
    /// </summary>
    internal static void ThrowIfFailed(int hr) {
        if (hr == -2147024882) {
            AfxThrowMemoryException();
        }
        AfxThrowOleException(hr);
    }

    /// <summary>
    /// Same allocate-construct-unwind pattern as CreateCommunicationGroup, with an 84-byte block
    /// and atu as the constructor.
    /// </summary>
    internal static unsafe CObject* CreateSdcEvent() {
        CSdcEvent* i;
        i = (CSdcEvent*)@new(84);
        bool b;
        b = false;
        CSdcEvent* a;
        try {
            if (i != null) {
                a = atu(i);
                b = true;
            }
            else {
                a = null;
                b = true;
            }
        } finally {
            if (!b) {
                ___CxxCallUnwindDelDtor((delegate*<void*,void>)(&FreeMemory), (void*)i);
            }
        }
        return (CObject*)a;
    }

    internal static unsafe CRuntimeClass* GetSdcEventClass() {
        return GetObjectBaseClass();
    }

    internal static unsafe void RegisterSdcEventClass() {
        AfxClassInit(atr());
    }

    /// <summary>
    /// The target window handle is at int 1 (byte 4) and the message id at int 2 (byte 8). Nothing
    /// is posted while the handle is zero. a_nAction goes out as wParam and a_nResult as lParam.
    /// </summary>
    internal static unsafe void PostEventMessage(CSdcEvent* b, uint a_nAction, uint a_nResult) {
        uint i;
        i = (uint)(*((int*)b + 1));
        if (i != 0) {
            PostMessageW((HWND__*)(nuint)i, (uint)(*((int*)b + 2)), a_nAction, (int)a_nResult);
        }
    }

    /// <summary>
    /// Same allocate-construct-unwind pattern as CreateCommunicationGroup, with a 52-byte block and
    /// aud as the constructor.
    /// </summary>
    internal static unsafe CObject* CreateSdcMonitoringFunction() {
        CSdcMonitoringFunction* i;
        i = (CSdcMonitoringFunction*)@new(52);
        bool b;
        b = false;
        CSdcMonitoringFunction* a;
        try {
            if (i != null) {
                a = aud(i);
                b = true;
            }
            else {
                a = null;
                b = true;
            }
        } finally {
            if (!b) {
                ___CxxCallUnwindDelDtor((delegate*<void*,void>)(&FreeMemory), (void*)i);
            }
        }
        return (CObject*)a;
    }

    internal static unsafe CRuntimeClass* GetSdcMonitoringFunctionClass() {
        return GetObjectBaseClass();
    }

    internal static unsafe void RegisterSdcMonitoringFunctionClass() {
        AfxClassInit(aua());
    }

    /// <summary>
    /// Reads flag byte 46 of the thread object; any nonzero value counts as running.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsThreadRunning(CSdcThread* b) {
        return *((byte*)b + 46) != 0;
    }

    /// <summary>
    /// Reads flag byte 47 of the thread object; any nonzero value counts as paused.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsThreadPaused(CSdcThread* b) {
        return *((byte*)b + 47) != 0;
    }

    internal static unsafe CRuntimeClass* GetSdcThreadClass() {
        return GetThreadBaseClass();
    }

    /// <summary>
    /// Stores the AfxIsModuleDll result in word 0 and the instance handle in word 1.
    /// InternalDllMain runs with reason 1 only when word 0 is nonzero. ReleaseDllMainState reads
    /// the same two words later, so b must stay alive until then.
    /// </summary>
    internal static unsafe PostDllMain* InitDllMainState(PostDllMain* b) {
        HINSTANCE__* i;
        *(int*)(b) = 0;
        *(int*)(b) = AfxIsModuleDll();
        i = AfxGetInstanceHandleHelper();
        *((int*)b + 1) = (int)i;
        if (*(int*)(b) != 0) {
            InternalDllMain(i, 1u, null);
        }
        return b;
    }

    /// <summary>
    /// Mirrors InitDllMainState: reason 0 is sent with the saved handle, and only when word 0
    /// recorded a module DLL.
    /// </summary>
    internal static unsafe void ReleaseDllMainState(PostDllMain* b) {
        if (*(int*)(b) != 0) {
            InternalDllMain((HINSTANCE__*)(*(int*)((byte*)b + 4)), 0u, null);
        }
    }

    /// <summary>
    /// Runs RawDllMain with reason 1 and returns b untouched.
    /// </summary>
    internal static unsafe PostRawDllMain* RunRawDllMainInit(PostRawDllMain* b) {
        RawDllMain((HINSTANCE__*)null, 1u, null);
        return b;
    }

    /// <summary>
    /// Runs RawDllMain with reason 1 now and registers RunRawDllMainShutdown, which sends reason 0,
    /// so start-up and shutdown stay paired.
    /// </summary>
    internal static unsafe void RunRawDllMainStartup() {
        RawDllMain((HINSTANCE__*)null, 1u, null);
        _atexit_m(&RunRawDllMainShutdown);
    }

    internal static unsafe void RunRawDllMainShutdown() {
        RawDllMain((HINSTANCE__*)null, 0u, null);
        return;
    }

    /// <summary>
    /// Returns true when __native_dllmain_reason still holds 0xffffffff, or when
    /// __native_vcclrit_reason no longer holds it. Otherwise the result is true only if the DllMain
    /// reason is neither 1 nor 0. Example: reason 1 with the other value still 0xffffffff gives
    /// false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool CanRunNativeExit() {
        int i;
        if (__native_dllmain_reason == 0xffffffff) {
            i = 0;
        }
        else {
            i = 1;
        }
        if ((byte)i == 0) {
            return true;
        }
        int l;
        if (__native_vcclrit_reason == 0xffffffff) {
            l = 0;
        }
        else {
            l = 1;
        }
        if ((byte)l != 0) {
            return true;
        }
        int b;
        if ((byte)(__native_dllmain_reason == 1 ? 1 : 0) == 0 && (byte)(__native_dllmain_reason == 0 ? 1 : 0) == 0) {
            b = 1;
        }
        else {
            b = 0;
        }
        return (byte)b != 0;
    }

    /// <summary>
    /// Keeps a boxed constant alive and returns 0. The cookie is not read.
    /// </summary>
    internal static unsafe int ExitCookieCallback(void* cookie) {
        System.GC.KeepAlive((object)(int)(0x7fffffff));
        return 0;
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so the test reads (avm() &amp;&amp; !agw) || (avn()
    /// &amp;&amp; !agy &amp;&amp; state == 0). The start-up-state check therefore applies only to
    /// the second alternative.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ShouldRunNativeStartup() {
        int i;
        if (avm() && !agw || avn() && !agy && (int)__native_startup_state == 0) {
            i = 1;
        }
        else {
            i = 0;
        }
        return (byte)i != 0;
    }

    /// <summary>
    /// Each reset helper from here to ResetExitProgress writes zero or false into one of the
    /// fixed-address statics at the top of the class. None of them reads state or returns a value.
    /// </summary>
    internal static void ResetExitHandlerCount() {
        exitHandlersRegistered = 0;
    }

    internal static void ResetExitHandlerRunning() {
        exitHandlerRunning = 0;
    }

    internal static void ClearNativeExitPending() {
        nativeExitPending = false;
    }

    internal static void ResetInitProgress() {
        exitProgress = (c.Progress.State)0;
    }

    internal static void ResetLoadProgress() {
        loadProgress = (c.Progress.State)0;
    }

    internal static void ResetUnloadProgress() {
        unloadProgress = (c.Progress.State)0;
    }

    internal static void ResetExitProgress() {
        initProgress = (c.Progress.State)0;
    }

    /// <summary>
    /// Puts this phase's failure text into the handle slot of b before calling avp.
    /// StartManagedModule later reads the slot, so if the step fails the report names this phase.
    /// </summary>
    internal static unsafe void ReportAppDomainInitFailure(c.LanguageSupport* b) {
        SetGcHandleTarget((dn*)b, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        avp();
    }

    /// <summary>
    /// Sets the phase text first, then registers OnAppDomainUnload as the uninitializer. A failure
    /// during registration is therefore reported with this message.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static unsafe void ReportUnloadRegistrationFailure(c.LanguageSupport* b) {
        SetGcHandleTarget((dn*)b, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(new System.EventHandler(OnAppDomainUnload));
    }

    /// <summary>
    /// Calls _app_exit_callback. HandleUnloadException calls this helper, while OnAppDomainUnload
    /// calls _app_exit_callback directly.
    /// </summary>
    internal static void NotifyAppExit() {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback and clears agw. When ahc is set, it also calls _cexit, returns
    /// __native_startup_state to 0 and clears ahc. agy is cleared in every case, and the method
    /// returns 0.
    /// </summary>
    internal static unsafe int NativeCleanupCallback(void* cookie) {
        _exit_callback();
        agw = false;
        if (ahc) {
            _cexit();
            __native_startup_state = (__enative_startup_state)0;
            ahc = false;
        }
        agy = false;
        return 0;
    }

    /// <summary>
    /// Does nothing unless exitHandlersRegistered is nonzero. Interlocked.Exchange lets only the
    /// first caller past, and later unload events see 1 and return. That caller decrements agz,
    /// runs _app_exit_callback, and calls awg only if the decrement reached zero, so the last
    /// domain out finishes the shared teardown.
    /// </summary>
    [System.Runtime.ConstrainedExecution.PrePrepareMethod()]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static void OnAppDomainUnload(object source, System.EventArgs arguments) {
        bool i;
        if (exitHandlersRegistered != 0) {
            if (System.Threading.Interlocked.Exchange(ref exitHandlerRunning, 1) == 0) {
                i = System.Threading.Interlocked.Decrement(ref agz) == 0;
                _app_exit_callback();
                if (i) {
                    awg();
                }
            }
        }
    }

    /// <summary>
    /// Repeats the decrement-and-exit sequence of OnAppDomainUnload for a load that has failed. If
    /// that cleanup throws, the new exception and the original innerException are both handed to
    /// ThrowNestedException, so neither is lost.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void HandleUnloadException(c.LanguageSupport* b, System.Exception innerException) {
        bool i;
        System.Exception l;
        try {
            i = System.Threading.Interlocked.Decrement(ref agz) == 0;
            NotifyAppExit();
            if (i) {
                awg();
            }
        }
        catch (System.Exception exception) {
            l = exception;
            ThrowNestedException(innerException, l);
        }
    }

    /// <summary>
    /// Records the phase message, increments agz, and then calls awd. If anything throws, the
    /// increment is undone through HandleUnloadException, but only when i shows it happened. The
    /// exception is then reported through ThrowModuleLoadException with the message currently held
    /// in the slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void StartManagedModule(c.LanguageSupport* b) {
        bool i;
        System.Exception l;
        i = false;
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try {
            SetGcHandleTarget((dn*)b, "The C++ module failed to load.\n");
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            // The increment sits in the finally of an empty try inside a constrained region. A
            // thread abort cannot split it from setting i, so i is true exactly when agz was
            // incremented.
            try {
            }
            finally {
                System.Threading.Interlocked.Increment(ref agz);
                i = true;
            }
            // awd may replace the slot's message with its own phase text. The catch below reads
            // the slot at the time of failure, not the text set above.
            awd(b);
        }
        catch (System.Exception exception) {
            l = exception;
            if (i) {
                HandleUnloadException(b, l);
            }
            ThrowModuleLoadException(GetGcHandleTarget((dn*)b), l);
        }
    }

    /// <summary>
    /// Allocates the handle slot for b and returns b. CloseHandleSlot is the matching release.
    /// </summary>
    internal static unsafe c.LanguageSupport* OpenHandleSlot(c.LanguageSupport* b) {
        AllocGcHandleSlot((dn*)b);
        return b;
    }

    internal static unsafe void CloseHandleSlot(c.LanguageSupport* b) {
        FreeGcHandleSlot((dn*)b);
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target and stores its value in the first word of b.
    /// SetGcHandleTarget later fills it in. Until then, GetGcHandleTarget returns null.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static unsafe dn* AllocGcHandleSlot(dn* b) {
        System.IntPtr i;
        object l;
        l = null;
        i = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(l);
        (*(int*)(b)) = (int)i.ToPointer();
        return b;
    }

    /// <summary>
    /// Frees the handle held in b's first word and zeroes the word, like the other FreeGcHandle
    /// methods. A second call would convert a zero value, which the runtime rejects.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static unsafe void FreeGcHandleSlot(dn* b) {
        System.IntPtr i;
        System.Runtime.InteropServices.GCHandle l;
        i = new System.IntPtr((void*)(*(int*)(b)));
        l = (System.Runtime.InteropServices.GCHandle)i;
        l.Free();
        *(int*)b = 0;
    }

    /// <summary>
    /// Replaces the handle's target with t and returns b. The slot must already hold a handle from
    /// AllocGcHandleSlot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static unsafe dn* SetGcHandleTarget(dn* b, string t) {
        System.IntPtr i;
        System.Runtime.InteropServices.GCHandle l;
        i = new System.IntPtr((void*)(*(int*)(b)));
        l = (System.Runtime.InteropServices.GCHandle)i;
        l.Target = (object)t;
        return b;
    }

    /// <summary>
    /// Returns the handle's target as a string. The result is null if no text was set, and the cast
    /// fails if the target is another type.
    /// </summary>
    internal static unsafe string GetGcHandleTarget(dn* b) {
        System.IntPtr i;
        System.Runtime.InteropServices.GCHandle l;
        i = new System.IntPtr((void*)(*(int*)(b)));
        l = (System.Runtime.InteropServices.GCHandle)i;
        return (string)l.Target;
    }

    /// <summary>
    /// Returns the GCHandle itself, boxed as a ValueType, not the object it refers to. A null
    /// managedHandle yields null.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static unsafe System.ValueType GetManagedValue() {
        if (managedHandle != null) {
            System.IntPtr b;
            b = new System.IntPtr(managedHandle);
            return (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(b);
        }
        return null;
    }

    /// <summary>
    /// The lock counts as initialized whenever awt returns a non-null object.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsManagedLockInitialized() {
        int i;
        if (awt() == null) {
            i = 0;
        }
        else {
            i = 1;
        }
        return (byte)i != 0;
    }

    /// <summary>
    /// On the first call, a new lock object is created and passed to aws, managedHandle is cleared
    /// and initDepth restarts at 0. Every call, the first included, then adds one to initDepth.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static unsafe void EnsureManagedLock() {
        if (!IsManagedLockInitialized()) {
            object i;
            i = new object();
            managedHandle = null;
            aws(i);
            initDepth = 0;
        }
        initDepth = initDepth + 1;
    }

    /// <summary>
    /// Enters the monitor on awt's object only if the lock exists, and reports whether it did.
    /// ExitManagedLock should be called only after a true result, since exiting a monitor that is
    /// not held throws SynchronizationLockException.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryEnterManagedLock() {
        bool i;
        i = false;
        if (IsManagedLockInitialized()) {
            System.Threading.Monitor.Enter(awt());
            i = true;
        }
        return i;
    }

    /// <summary>
    /// Exits the monitor on awt's object when the lock exists and reports whether it did. It must
    /// pair with a successful TryEnterManagedLock on the same thread.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ExitManagedLock() {
        bool i;
        i = false;
        if (IsManagedLockInitialized()) {
            System.Threading.Monitor.Exit(awt());
            i = true;
        }
        return i;
    }

    /// <summary>
    /// Adds one nesting level through EnsureManagedLock and reports whether the lock object now
    /// exists. Callers compare the result with true before allocating their exit lists.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryInitializeLock() {
        EnsureManagedLock();
        return IsManagedLockInitialized();
    }

    /// <summary>
    /// Removes one nesting level. Reaching exactly zero calls awu. Decrementing without a prior
    /// increment would take the count below zero and skip awu.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static unsafe void DecrementInitDepth() {
        initDepth = initDepth - 1;
        if (initDepth == 0) {
            awu();
        }
    }

    /// <summary>
    /// Only when the lock is available does this allocate 128 bytes: 32 entries of 4 bytes each.
    /// The encoded block address goes into both ahh and ahi, which marks the list as empty, and ahg
    /// is set to 32. Returns 1 on that path and 0 otherwise.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static unsafe int _initatexit_m() {
        bool b;
        int i;
        b = true;
        i = 0;
        if (TryInitializeLock() == b) {
            System.IntPtr l;
            l = (System.IntPtr)System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            ahh = (delegate*<void>*)_encode_pointer((void*)l);
            ahi = ahh;
            ahg = 32u;
            i = 1;
        }
        return i;
    }

    /// <summary>
    /// Builds the app-domain exit list the same way as _initatexit_m, with 128 bytes for 32 entries
    /// and equal begin and end pointers. Unlike _initatexit_m, it returns 1 even when the lock was
    /// not available and nothing was allocated.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static unsafe int _initatexit_app_domain() {
        bool i;
        i = true;
        if (TryInitializeLock() == i) {
            System.IntPtr l;
            l = (System.IntPtr)System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer((void*)l);
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    /// <summary>
    /// Takes the handle of the module that defines c.ThisModule. ResolveFunctionPointer resolves
    /// its tokens against that module.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static System.ModuleHandle GetThisModuleHandle() {
        System.ModuleHandle i;
        System.Type l;
        l = typeof(c.ThisModule);
        i = l.Module.ModuleHandle;
        return i;
    }

    /// <summary>
    /// Treats the pointer value as a metadata method token by casting it to int. The token is
    /// resolved in this module and the runtime entry point of that method is returned. A value that
    /// is not a valid token for this module makes ResolveMethodHandle throw.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough()]
    internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken) {
        System.IntPtr i;
        System.ModuleHandle l;
        System.RuntimeMethodHandle n;
        l = GetThisModuleHandle();
        n = l.ResolveMethodHandle((int)methodToken);
        i = n.GetFunctionPointer();
        return (delegate*<void*>)((void*)i);
    }
}
