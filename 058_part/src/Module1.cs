/*
 * Bridges managed code to a native MFC module. It allocates and constructs native objects behind
 * raw pointers, walks native lists and string arrays by fixed byte offsets, and converts, clamps
 * and looks up parameter values in tables that end with -1. Display updates go to g_hMainWnd as
 * window messages: posted for status indicators, and sent synchronously for text rows after their
 * pointers are parked in globals. Module lifetime is tracked in DomainRefCount: InitNative counts
 * the domain in, OnAppDomainExit or OnNativeFailure count it out, and whichever caller drops it to
 * 0 runs ShutdownNative. A GCHandle inside each LanguageSupport record carries the failure text
 * that InitNative logs, and the static fields hold the exit-list pointers, a reference-counted
 * sync object and progress markers, with native entry points imported at the end.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using CrtImplementationDetails;

internal partial class Module1
{
    /// <summary>
    /// Exception code that the filters in InitLock and Lock test for. Only this code is handled
    /// there, so any other native exception raised by the critical-section calls passes through
    /// unchanged.
    /// </summary>
    private const int StatusNoMemory = -1073741801;

    /// <summary>
    /// FixedAddressValueType keeps each of these statics at one address for the life of the domain,
    /// so a pointer taken to one stays valid. ExitGuard is swapped from 0 to 1 with
    /// Interlocked.Exchange in OnAppDomainExit, so only the first caller does the exit work;
    /// ResetExitGuard sets it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int ExitGuard;
    /// <summary>
    /// Startup progress marker. The only write in this file is ResetStartupState, which sets it to
    /// Progress.State.Undefined.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress.State StartupState;
    /// <summary>
    /// Cleared to false by ResetRegistered; nothing in this file sets it to true.
    /// </summary>
    [FixedAddressValueType]
    internal static bool IsInitialized;
    /// <summary>
    /// Shutdown progress marker, returned to Undefined by ResetShutdownState.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress.State ShutdownState;
    /// <summary>
    /// Acts as a switch for OnAppDomainExit: while it is 0, that handler returns at once without
    /// touching ExitGuard or DomainRefCount. ResetQueueCount sets it to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int ExitRegistered;
    /// <summary>
    /// Progress marker for work, reset to Undefined by ResetWorkState.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress.State WorkState;
    /// <summary>
    /// Progress marker for loading, reset to Undefined by ResetLoadState.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress.State LoadState;
    /// <summary>
    /// Slot capacity of the app-domain exit list. _initatexit_app_domain sets it to 32 for its
    /// 128-byte block, which works out to 4 bytes per slot.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
    /// <summary>
    /// Start of the app-domain exit list. It is stored in the form returned by _encode_pointer, so
    /// it has to go through _decode_pointer before it can be dereferenced.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    /// <summary>
    /// End of the filled part of the list. It is set equal to the begin pointer when the list is
    /// created, so an empty list has begin equal to end.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    /// <summary>
    /// Raw GCHandle value. GetHandleValue turns it back into a GCHandle only when it is non-null,
    /// and EnsureSyncObject zeroes it before installing a new sync object.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* SyncHandle;
    /// <summary>
    /// Nesting count for the sync object. EnsureSyncObject adds one per call, and LeaveLock frees
    /// the object when the count falls back to exactly 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int LockDepth;

    /// <summary>
    /// Reads the native window handle from the pointer-sized field at byte offset 32 of the CWnd
    /// and passes it to the imported EnableWindow with 1. DisableControl below does the same with
    /// 0; both assume the object already owns a window.
    /// </summary>
    internal static unsafe void EnableControl(CWnd* i) => EnableWindow(*(HWND__**)((byte*)i + 32), 1);
    internal static unsafe void DisableControl(CWnd* i) => EnableWindow(*(HWND__**)((byte*)i + 32), 0);
    /// <summary>
    /// These four handlers have empty bodies: data exchange, serialization, validity checks and
    /// dumping do nothing for the objects passed in.
    /// </summary>
    internal static unsafe void DoDataExchange(CWnd* i, CDataExchange* pDX) { }
    internal static unsafe void Serialize(CObject* i, CArchive* ar) { }
    internal static unsafe void AssertValid(CObject* i) { }
    internal static unsafe void Dump(CObject* i, CDumpContext* dc) { }
    /// <summary>
    /// Releases native memory through the imported delete. The New* factories pass its address to
    /// ___CxxCallUnwindDelDtor, so a block whose constructor threw is still freed.
    /// </summary>
    internal static unsafe void FreeMemory(void* p) => delete(p);
    /// <summary>
    /// Empty body; the byte passed in is ignored.
    /// </summary>
    internal static void Kontrasteinstellung(byte i) { }
    /// <summary>
    /// Empty body. Watchdog forwards here, so calling Watchdog has no effect.
    /// </summary>
    internal static void WatchdogTarget() { }
    /// <summary>
    /// Each Clear* helper sends status type 0 for a fixed set of display numbers through
    /// PutDisplayStatus. Because those messages are posted, the indicators change only once the
    /// main window drains its queue. This one covers numbers 1 to 3, 5 and 6 to 8.
    /// </summary>
    internal static void ClearSollAnz() { PutDisplayStatus(1, 0); PutDisplayStatus(2, 0); PutDisplayStatus(3, 0); PutDisplayStatus(6, 0); PutDisplayStatus(7, 0); PutDisplayStatus(8, 0); PutDisplayStatus(5, 0); }
    /// <summary>
    /// Clears number 4 and the range 14 to 20.
    /// </summary>
    internal static void ClearBarAnz() { PutDisplayStatus(4, 0); PutDisplayStatus(14, 0); PutDisplayStatus(15, 0); PutDisplayStatus(16, 0); PutDisplayStatus(17, 0); PutDisplayStatus(18, 0); PutDisplayStatus(19, 0); PutDisplayStatus(20, 0); }
    /// <summary>
    /// Clears numbers 9 to 13.
    /// </summary>
    internal static void ClearStatusSymbol() { PutDisplayStatus(9, 0); PutDisplayStatus(10, 0); PutDisplayStatus(11, 0); PutDisplayStatus(12, 0); PutDisplayStatus(13, 0); }
    /// <summary>
    /// Calls ClearOAnzUAnz first, then the three helpers above. Together those three cover every
    /// number from 1 through 20 exactly once.
    /// </summary>
    internal static void ClearAllAnz() { ClearOAnzUAnz(); ClearSollAnz(); ClearBarAnz(); ClearStatusSymbol(); }
    /// <summary>
    /// Returns the index of the last entry before the -1 terminator. Example: for {5, 7, -1}, i
    /// counts up to 2 and the result is 1; a list whose first element is -1 gives -1, meaning
    /// empty. The counter is an sbyte, so at most 127 entries may come before the terminator.
    /// </summary>
    internal static unsafe sbyte LetzterEintrag(int* Liste)
    {
        sbyte i = 0;
        if (Liste[0] != -1)
            do
            {
                ++i;
            }
            while (Liste[i] != -1);
        return (sbyte)(i - 1);
    }
    /// <summary>
    /// Calls the six routines one after another in this fixed order on every call; none of their
    /// results are checked here.
    /// </summary>
    internal static void Up6CallUp() { XDBarAnzeige(); MessumformerStoerung(); BIUmIntExSoll(); FktZwangsHand(); StatusSymbolAnzeige(); ErrorAnzeige(); }
    /// <summary>
    /// Computes an integer power by repeated squaring: the loop takes the exponent's magnitude bit
    /// by bit and multiplies d by the current square wherever a bit is set. Example 3^5: bits 101
    /// give d=3, then _X becomes 9 with bit 0 skipped, then _X becomes 81 and d becomes 243. _Y=0
    /// returns 1.0.
    /// </summary>
    internal static double Power(double _X, int _Y)
    {
        uint num;
        // Exponent magnitude as uint. For int.MinValue the negation wraps back to int.MinValue,
        // yet its uint cast is 2147483648, which is the correct magnitude.
        if (_Y >= 0)
            num = (uint)_Y;
        else
            num = (uint)-_Y;
        double d = 1.0;
        while (true)
        {
            if ((num & 1U) != 0U)
                d *= _X;
            num >>= 1;
            // Squares only while bits remain, so no needless squaring happens after the highest
            // bit has been used.
            if (num != 0U)
                _X *= _X;
            else
                break;
        }
        // A negative exponent returns the reciprocal, e.g. Power(2, -2) gives 0.25. Power(0, -1)
        // gives 1/0, which is positive infinity in double arithmetic.
        return _Y < 0 ? 1.0 / d : d;
    }
    /// <summary>
    /// Passes the address of OnAtExit to _atexit_m.
    /// </summary>
    internal static unsafe void RegisterAtExit() => _atexit_m(&OnAtExit);

    /// <summary>
    /// Factory for a 148-byte CCommunicationGroup: it takes a raw block from the imported new, runs
    /// the constructor in place and returns the object as CObject*. If new returns null, the
    /// constructor is skipped and null is returned.
    /// </summary>
    internal static unsafe CObject* NewCommunicationGroup()
    {
        CCommunicationGroup* memory = (CCommunicationGroup*)@new(148u);
        bool constructed = false;
        CCommunicationGroup* group;
        try
        {
            group = memory != null ? ConstructCommunicationGroup(memory) : null;
            // Set only after the constructor has returned. If ConstructCommunicationGroup throws,
            // the flag stays false and the finally block frees the block, so no half-built object
            // is left behind.
            constructed = true;
        }
        finally
        {
            if (!constructed)
                ___CxxCallUnwindDelDtor(&FreeMemory, (void*)memory);
        }
        return (CObject*)group;
    }

    /// <summary>
    /// All four runtime-class getters in this file for the communication and SDC classes return
    /// this same GetBaseClass result.
    /// </summary>
    internal static unsafe CRuntimeClass* GetRuntimeClass() => GetBaseClass();

    /// <summary>
    /// Registers the communication-group runtime class with MFC through AfxClassInit. The item, SDC
    /// event and monitoring classes have matching Init methods below.
    /// </summary>
    internal static unsafe void InitRuntimeClass() => AfxClassInit(GetCommunicationGroupClass());

    /// <summary>
    /// Both holder types are reinterpreted as CObList, so each must begin with a CObList layout
    /// before it is handed to FreeDataChain.
    /// </summary>
    internal static unsafe void ClearList(ObListHolder* i) => FreeDataChain((CObList*)i);

    internal static unsafe void ClearList2(ObListHolder2* i) => FreeDataChain((CObList*)i);

    /// <summary>
    /// Appends the item to the holder's CObList and returns the position of the new node.
    /// </summary>
    internal static unsafe __POSITION* AddTail(ObListHolder* i, CCommunicationItem* newElement) => AddTail((CObList*)i, (CObject*)newElement);

    /// <summary>
    /// Returns 1 without touching the object or writing through previousCount.
    /// </summary>
    internal static unsafe int Unlock(CSyncObject* i, int count, int* previousCount) => 1;

    /// <summary>
    /// Initializes the critical section embedded at byte offset 8 of the object; Lock and Unlock
    /// use the same offset. Returns 0 when initialization raises the StatusNoMemory exception and 1
    /// otherwise; any other exception propagates.
    /// </summary>
    internal static unsafe int InitLock(CCriticalSection* i)
    {
        try
        {
            InitializeCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)i + 8));
        }
        catch when (Marshal.GetExceptionCode() == StatusNoMemory)
        {
            return 0;
        }
        return 1;
    }

    /// <summary>
    /// Waits on the same embedded critical section. A StatusNoMemory exception from
    /// EnterCriticalSection becomes an MFC memory exception rather than a return code, so a normal
    /// return is always 1.
    /// </summary>
    internal static unsafe int Lock(CCriticalSection* i)
    {
        try
        {
            EnterCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)i + 8));
        }
        catch when (Marshal.GetExceptionCode() == StatusNoMemory)
        {
            AfxThrowMemoryException();
        }
        return 1;
    }

    /// <summary>
    /// The timeout is not passed on: this overload waits exactly like the one-argument Lock and
    /// returns 1.
    /// </summary>
    internal static unsafe int Lock(CCriticalSection* i, uint dwTimeout) => Lock(i);

    /// <summary>
    /// Leaves the section at offset 8. It must be paired with a successful Lock on the same thread,
    /// and it always reports 1.
    /// </summary>
    internal static unsafe int Unlock(CCriticalSection* i)
    {
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)i + 8));
        return 1;
    }

    /// <summary>
    /// Same allocate, construct, free-on-throw pattern as NewCommunicationGroup, for a 56-byte
    /// CCommunicationItem.
    /// </summary>
    internal static unsafe CObject* NewCommunicationItem()
    {
        CCommunicationItem* memory = (CCommunicationItem*)@new(56u);
        bool constructed = false;
        CCommunicationItem* item;
        try
        {
            item = memory != null ? ConstructCommunicationItem(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                ___CxxCallUnwindDelDtor(&FreeMemory, (void*)memory);
        }
        return (CObject*)item;
    }

    internal static unsafe CRuntimeClass* GetItemRuntimeClass() => GetBaseClass();

    internal static unsafe void InitItemClass() => AfxClassInit(GetCommunicationItemClass());

    /// <summary>
    /// Tests only bit 0 of a_nStatus; the wrapper pointer is never read. Example: 3 gives true, 2
    /// gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasFlag(CCommunicationWrapper* i, byte a_nStatus) => (a_nStatus & 1) != 0;

    /// <summary>
    /// Moves the manager's current position, a node pointer at byte offset 4, by the given number
    /// of nodes. Forward moves follow each node's first field and backward moves follow the field
    /// at offset 4. Movement stops early at a null link, which leaves the position null; steps = 0
    /// leaves it unchanged.
    /// </summary>
    internal static unsafe void MovePosition(CDataManager* manager, int steps)
    {
        int count = 0;
        CObList.CNode** position = (CObList.CNode**)((byte*)manager + 4);
        if (steps > 0)
        {
            // count++ runs only after the null test passes, and it compares the old value. For
            // steps = 2 the loop moves at count 0 and 1, then stops at 2.
            while (*position != null && count++ < steps)
                *position = *(CObList.CNode**)*position;
        }
        else if (steps < 0)
        {
            // Mirror of the forward loop: for steps = -2 it moves at count 0 and -1, then stops
            // once count reaches -2.
            while (*position != null && count-- > steps)
                *position = *(CObList.CNode**)((byte*)*position + 4);
        }
    }

    /// <summary>
    /// Reads the current node's value as an int and advances the position by one node, so repeated
    /// calls consume successive list entries. The node's data object is at offset 8 of the node and
    /// its string at offset 4 of that object. A null position raises an MFC invalid-argument
    /// exception.
    /// </summary>
    internal static unsafe int ReadIntValue(CDataManager* i)
    {
        CObList.CNode* node = *(CObList.CNode**)((byte*)i + 4);
        if (node == null)
            AfxThrowInvalidArgException();
        *(CObList.CNode**)((byte*)i + 4) = *(CObList.CNode**)node;
        // _wtof yields 0 for text it cannot parse, so a non-numeric entry reads as 0.
        double value = _wtof(GetString((ATL.NativeCellBase*)(*(byte**)((byte*)node + 8) + 4)));
        // Rounds half away from zero before the truncating cast. Examples: 2.5 becomes 3.0 and
        // then 3; -2.5 becomes -3.0 and then -3; 2.4 becomes 2.9 and then 2.
        if (value >= 0d)
            value += 0.5;
        else
            value -= 0.5;
        return (int)value;
    }

    /// <summary>
    /// Same read-and-advance step as ReadIntValue, but returns the parsed double without rounding.
    /// </summary>
    internal static unsafe double ReadDoubleValue(CDataManager* i)
    {
        CObList.CNode* node = *(CObList.CNode**)((byte*)i + 4);
        if (node == null)
            AfxThrowInvalidArgException();
        *(CObList.CNode**)((byte*)i + 4) = *(CObList.CNode**)node;
        return _wtof(GetString((ATL.NativeCellBase*)(*(byte**)((byte*)node + 8) + 4)));
    }

    /// <summary>
    /// Consumes the current node like the Read methods, then updates its data object. The string at
    /// offset 4 is replaced only when CompareString reports a difference, and the int flags at
    /// offset 8 get nAddFlags set and nRemFlags cleared.
    /// </summary>
    internal static unsafe void SetItemFlags(CDataManager* i, ATL.NativeCell* strData, int nAddFlags, int nRemFlags)
    {
        CObList.CNode* node = *(CObList.CNode**)((byte*)i + 4);
        if (node == null)
            AfxThrowInvalidArgException();
        *(CObList.CNode**)((byte*)i + 4) = *(CObList.CNode**)node;
        CParameterData* data = *(CParameterData**)((byte*)node + 8);
        if (CompareString((ATL.NativeCell*)((byte*)data + 4), GetString((ATL.NativeCellBase*)strData)) != 0)
            AssignString((ATL.NativeCell*)((byte*)data + 4), strData);
        *(int*)((byte*)data + 8) = (*(int*)((byte*)data + 8) | nAddFlags) & ~nRemFlags;
    }

    /// <summary>
    /// Rebuilds the GCHandle from the pointer stored in the holder, frees it, and nulls the slot. A
    /// second call would convert a zero pointer, which the GCHandle conversion rejects with an
    /// exception.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcHandle(GcHandleHolder* i)
    {
        IntPtr intPtr = new IntPtr(*(void**)i);
        GCHandle gcHandle = (GCHandle)intPtr;
        gcHandle.Free();
        *(void**)i = null;
    }

    /// <summary>
    /// Returns the managed data set held by the holder's handle, and the handle stays allocated.
    /// The cast throws if the target is some other type, and a null target yields null.
    /// </summary>
    internal static unsafe IXRIRIO.TurboDataSet.CTurboDataSet GetDataSet(GcHandleHolder* i)
    {
        IntPtr intPtr = new IntPtr(*(void**)i);
        GCHandle gcHandle = (GCHandle)intPtr;
        return (IXRIRIO.TurboDataSet.CTurboDataSet)gcHandle.Target;
    }

    /// <summary>
    /// Same release step as FreeGcHandle, for the second holder type.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcHandleEg(GcHandleHolder2* i)
    {
        IntPtr intPtr = new IntPtr(*(void**)i);
        GCHandle gcHandle = (GCHandle)intPtr;
        gcHandle.Free();
        *(void**)i = null;
    }

    /// <summary>
    /// Bounds-checked element access: the count is the int at offset 8 and the element array
    /// pointer sits at offset 4, with 4 bytes per element. Example: index 2 returns base+8. A
    /// negative index, or one at or past the count, raises an MFC invalid-argument exception.
    /// </summary>
    internal static unsafe ATL.NativeCell* GetAt(CStringArray* i, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((byte*)i + 8))
            return (ATL.NativeCell*)(*(byte**)((byte*)i + 4) + nIndex * 4);
        AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>
    /// Copies the stored message, a string at byte offset 8, into the caller's buffer. The length
    /// must be strictly below nMaxError to leave room for the terminator: a 10-character message
    /// returns 0 for a 10-slot buffer and leaves it untouched, but is copied with result 1 into an
    /// 11-slot buffer. pnHelpContext is never written.
    /// </summary>
    internal static unsafe int GetErrorMessage(CdotNetException* i, char* lpszError, uint nMaxError, uint* pnHelpContext)
    {
        ATL.NativeCellBase* message = (ATL.NativeCellBase*)((byte*)i + 8);
        if (GetLength(message) >= (int)nMaxError)
            return 0;
        wcscpy_s(lpszError, nMaxError, GetString(message));
        return 1;
    }

    /// <summary>
    /// Narrows the template ID to 16 bits and passes it as a pointer value, the Win32 way of naming
    /// a resource by number instead of by string. IDs above 65535 lose their high bits.
    /// </summary>
    internal static unsafe int CreateDialogByTemplate(CDialog* i, uint nIDTemplate, CWnd* pParentWnd) => Create(i, (char*)(ushort)nIDTemplate, pParentWnd);

    internal static void Watchdog() { WatchdogTarget(); }

    /// <summary>
    /// Linear search over 40-byte entries whose first int is the entry number, with -1 ending the
    /// table. Returns the first match, or null when there is none. Nummer = -1 can never match,
    /// because the loop stops on it first.
    /// </summary>
    internal static unsafe PA* ListenEintrag(int Nummer, PA* Liste)
    {
        for (PA* eintrag = Liste; *(int*)eintrag != -1; eintrag = (PA*)((byte*)eintrag + 40))
        {
            if (*(int*)eintrag == Nummer)
                return eintrag;
        }
        return null;
    }

    /// <summary>
    /// Same search over 8-byte function entries; the first int of each entry is compared and -1
    /// ends the table.
    /// </summary>
    internal static unsafe FUNKT* FktListenEintrag(int FktNummer, FUNKT* FktListe)
    {
        for (FUNKT* eintrag = FktListe; *(int*)eintrag != -1; eintrag = (FUNKT*)((byte*)eintrag + 8))
        {
            if (*(int*)eintrag == FktNummer)
                return eintrag;
        }
        return null;
    }

    /// <summary>
    /// Maps a percentage of the range to an absolute value, computed in double precision. Example:
    /// min 10, max 50 and norm 25 give 40/100*25+10 = 20. Nothing is clamped, so values outside 0
    /// to 100 extrapolate beyond the range.
    /// </summary>
    internal static float ProzToAbs(float norm, float absmin, float absmax) => (float)(((double)absmax - (double)absmin) / 100d * norm + absmin);

    /// <summary>
    /// Inverse of ProzToAbs: with min 10 and max 50, abs 20 gives (20-10)/0.4 = 25. When max equals
    /// min the division is skipped and float.MaxValue is returned.
    /// </summary>
    internal static float AbsToProz(float abs, float absmin, float absmax)
    {
        float bereich = (float)(((double)absmax - (double)absmin) / 100d);
        if (bereich != 0f)
            return (float)(((double)abs - (double)absmin) / bereich);
        return float.MaxValue;
    }

    /// <summary>
    /// Finds the parameter's entry and reads the value from BezugsListe through LeseParameter,
    /// using the int at offset 24 of that entry as the number; the max version below uses offset
    /// 28. ParaNummer must be present in ParameterListe, because the entry returned is dereferenced
    /// directly.
    /// </summary>
    internal static unsafe float LeseMinBezugWert(int ParaNummer, PA* ParameterListe, PA* BezugsListe) => LeseParameter(*(int*)((byte*)ListenEintrag(ParaNummer, ParameterListe) + 24), BezugsListe);

    internal static unsafe float LeseMaxBezugWert(int ParaNummer, PA* ParameterListe, PA* BezugsListe) => LeseParameter(*(int*)((byte*)ListenEintrag(ParaNummer, ParameterListe) + 28), BezugsListe);

    /// <summary>
    /// Clamps the value in place, lower bound first, then upper. Example with min 0 and max 100: -5
    /// becomes 0 and 120 becomes 100. If min exceeds max the upper bound wins: with min 50 and max
    /// 40, 10 becomes 50 and then 40.
    /// </summary>
    internal static unsafe void AktParaMinMaxVergleich(float* pAktParawert, int ParaNummer, PA* ParameterListe, PA* BezugsListe)
    {
        float min = LeseMinBezugWert(ParaNummer, ParameterListe, BezugsListe);
        if ((double)*pAktParawert < (double)min)
            *pAktParawert = min;
        float max = LeseMaxBezugWert(ParaNummer, ParameterListe, BezugsListe);
        if ((double)*pAktParawert > (double)max)
            *pAktParawert = max;
    }

    /// <summary>
    /// Returns 0 and does nothing else.
    /// </summary>
    internal static int _AfxInitManaged() => 0;

    /// <summary>
    /// Posts rather than sends, so the call returns at once. The display number travels as wParam
    /// and the type as lParam to g_hMainWnd.
    /// </summary>
    internal static unsafe void PutDisplayStatus(int Nr, int Typ) => PostMessageW(g_hMainWnd, 1025u, (uint)Nr, Typ);

    /// <summary>
    /// Stores the two text pointers in globals before SendMessageW, which waits until the main
    /// window has handled the message. The caller's buffers therefore stay in scope for the whole
    /// time that message is handled. The row number travels as wParam and the blink flag as lParam.
    /// </summary>
    internal static unsafe void PutDisplayZeile(int Zeile, sbyte* Vordergrund, sbyte* Hintergrund, sbyte Blink)
    {
        g_Vordergrund = Vordergrund;
        g_Hintergrund = Hintergrund;
        SendMessageW(g_hMainWnd, 1026u, (uint)Zeile, Blink);
    }

    /// <summary>
    /// Forwards to the CWinApp InitInstance, so CModuleApp must begin with a CWinApp layout.
    /// </summary>
    internal static unsafe int InitInstance(CModuleApp* i) => InitInstance((CWinApp*)i);

    /// <summary>
    /// Frees the library handle held at byte offset 164 and clears the field, so a repeated call
    /// finds null and does nothing.
    /// </summary>
    internal static unsafe void ExitInstance(CModuleApp* i)
    {
        HINSTANCE__* library = *(HINSTANCE__**)((byte*)i + 164);
        if (library != null)
        {
            AfxFreeLibrary(library);
            *(HINSTANCE__**)((byte*)i + 164) = null;
        }
    }

    /// <summary>
    /// Exchanges the radio-button group that starts at control 1013 with the int at offset 544 of
    /// the dialog.
    /// </summary>
    internal static unsafe void DoDataExchangeNominal(CNominalInputDlg* i, CDataExchange* pDX) => DDX_Radio(pDX, 1013, (int*)((byte*)i + 544));

    internal static unsafe AFX_MSGMAP* GetMessageMap(CNominalInputDlg* i) => GetThisMessageMap();

    /// <summary>
    /// SelectMode1, SelectMode2 and SelectMode3 each forward to SelectMode with a fixed mode of 1,
    /// 2 or 3.
    /// </summary>
    internal static unsafe void SelectMode1(CNominalInputDlg* i) => SelectMode(i, 1);

    internal static unsafe void SelectMode2(CNominalInputDlg* i) => SelectMode(i, 2);

    internal static unsafe void SelectMode3(CNominalInputDlg* i) => SelectMode(i, 3);

    /// <summary>
    /// Shows or hides controls 1013, 1014 and 1015 based on three doubles in the dialog. A nonzero
    /// value at offset 520 hides all three, and so does a true a_bOnlineBreak. Control 1014 also
    /// needs exactly 1.0 at offset 536, and control 1015 exactly 1.0 at offset 528. A control that
    /// is not found is skipped.
    /// </summary>
    internal static unsafe void UpdateControls(CNominalInputDlg* i, [MarshalAs(UnmanagedType.U1)] bool a_bOnlineBreak)
    {
        bool blocked = *(double*)((byte*)i + 520) != 0d;
        bool secondAllowed = *(double*)((byte*)i + 536) == 1d;
        bool thirdAllowed = *(double*)((byte*)i + 528) == 1d;
        CWnd* first = GetDlgItem((CWnd*)i, 1013);
        if (first != null)
            ShowWindow(first, !a_bOnlineBreak && !blocked ? 1 : 0);
        CWnd* second = GetDlgItem((CWnd*)i, 1014);
        if (second != null)
            ShowWindow(second, !a_bOnlineBreak && !blocked && secondAllowed ? 1 : 0);
        CWnd* third = GetDlgItem((CWnd*)i, 1015);
        if (third != null)
            ShowWindow(third, !a_bOnlineBreak && !blocked && thirdAllowed ? 1 : 0);
        // Disables the dialog window itself whichever controls were shown.
        EnableWindow((CWnd*)i, 0);
    }

    /// <summary>
    /// Kills timer 3 on the dialog's window, whose handle is at offset 32, before the base
    /// OnDestroy runs and while that handle still refers to the window.
    /// </summary>
    internal static unsafe void OnDestroy(CNominalInputDlg* i)
    {
        KillTimer(*(HWND__**)((byte*)i + 32), 3u);
        OnDestroy((CDialog*)i);
    }

    /// <summary>
    /// Factory for an 84-byte CSdcEvent, using the same allocate, construct, free-on-throw sequence
    /// as the other New* methods.
    /// </summary>
    internal static unsafe CObject* NewSdcEvent()
    {
        CSdcEvent* memory = (CSdcEvent*)@new(84u);
        bool constructed = false;
        CSdcEvent* sdcEvent;
        try
        {
            sdcEvent = memory != null ? ConstructSdcEvent(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                ___CxxCallUnwindDelDtor(&FreeMemory, (void*)memory);
        }
        return (CObject*)sdcEvent;
    }

    internal static unsafe CRuntimeClass* GetSdcRuntimeClass() => GetBaseClass();

    internal static unsafe void InitSdcClass() => AfxClassInit(GetSdcEventClass());

    /// <summary>
    /// Factory for a 52-byte CSdcMonitoringFunction, using the same pattern.
    /// </summary>
    internal static unsafe CObject* NewMonitoringFunction()
    {
        CSdcMonitoringFunction* memory = (CSdcMonitoringFunction*)@new(52u);
        bool constructed = false;
        CSdcMonitoringFunction* function;
        try
        {
            function = memory != null ? ConstructMonitoringFunction(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
                ___CxxCallUnwindDelDtor(&FreeMemory, (void*)memory);
        }
        return (CObject*)function;
    }

    internal static unsafe CRuntimeClass* GetMonitoringRuntimeClass() => GetBaseClass();

    internal static unsafe void InitMonitoringClass() => AfxClassInit(GetMonitoringFunctionClass());

    /// <summary>
    /// IsRunning and IsStopRequested read flag bytes at offsets 46 and 47 of the thread object; any
    /// nonzero byte counts as true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsRunning(CSdcThread* i) => *((byte*)i + 46) != (byte)0;

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsStopRequested(CSdcThread* i) => *((byte*)i + 47) != (byte)0;

    /// <summary>
    /// Unlike the other runtime-class getters, this one returns the result of _GetBaseMessageMap.
    /// </summary>
    internal static unsafe CRuntimeClass* GetThreadRuntimeClass() => _GetBaseMessageMap();

    /// <summary>
    /// Runs the CModuleApp constructor on the app object, which therefore must begin with a
    /// CModuleApp layout.
    /// </summary>
    internal static unsafe void InitApp(CZenvitec6493App* i) => ConstructModuleApp((CModuleApp*)i);

    /// <summary>
    /// Fills a two-field record. The int at offset 0 holds AfxIsModuleDll's answer, and the handle
    /// at offset 4 holds the instance handle. InternalDllMain is called with reason 1 only when
    /// that flag is nonzero. DetachDll reads the same record, so it must be called on a record
    /// filled here.
    /// </summary>
    internal static unsafe PostDllMain* AttachDll(PostDllMain* i)
    {
        *(int*)i = 0;
        *(int*)i = AfxIsModuleDll();
        HINSTANCE__* instanceHandleHelper = AfxGetInstanceHandleHelper();
        *(HINSTANCE__**)((byte*)i + 4) = instanceHandleHelper;
        if (*(int*)i != 0)
            InternalDllMain(instanceHandleHelper, 1U, null);
        return i;
    }

    /// <summary>
    /// Does nothing when the record's flag is 0; otherwise calls InternalDllMain with reason 0 and
    /// the stored handle.
    /// </summary>
    internal static unsafe void DetachDll(PostDllMain* i)
    {
        if (*(int*)i == 0)
            return;
        InternalDllMain(*(HINSTANCE__**)((byte*)i + 4), 0U, null);
    }

    /// <summary>
    /// Calls RawDllMain with reason 1 and a null module handle, then returns the record untouched.
    /// </summary>
    internal static unsafe PostRawDllMain* RawAttach(PostRawDllMain* i)
    {
        RawDllMain((HINSTANCE__*)null, 1U, null);
        return i;
    }

    /// <summary>
    /// Makes the same reason-1 call as RawAttach, then registers RawDetach with _atexit_m, which
    /// makes the reason-0 call.
    /// </summary>
    internal static unsafe void RawAttachAtExit()
    {
        RawDllMain((HINSTANCE__*)null, 1U, null);
        _atexit_m(&RawDetach);
    }

    internal static unsafe void RawDetach() => RawDllMain((HINSTANCE__*)null, 0U, null);

    /// <summary>
    /// True when __native_dllmain_reason still holds uint.MaxValue, when __native_vcclrit_reason
    /// holds anything other than uint.MaxValue, or when the DllMain reason is neither 0 nor 1.
    /// Example: a DllMain reason of 1 with vcclrit at uint.MaxValue gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeShutdown()
    {
        if (__native_dllmain_reason == uint.MaxValue)
            return true;
        if (__native_vcclrit_reason != uint.MaxValue)
            return true;
        return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
    }

    /// <summary>
    /// Ignores the cookie and returns 0; the GC.KeepAlive call only keeps a boxed int reachable up
    /// to that point.
    /// </summary>
    internal static unsafe int ReleaseCookie(void* cookie)
    {
        GC.KeepAlive((object)int.MaxValue);
        return 0;
    }

    /// <summary>
    /// &amp;&amp; binds tighter than ||. Startup is pending if the default domain is not yet
    /// initialized, or if the native domain is not initialized and native startup is still at
    /// __uninitialized.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsStartupPending() => IsDefaultDomain() && !DefaultDomainInitialized || IsNativeDomain() && !NativeDomainInitialized && __native_startup_state == __enative_startup_state.__uninitialized;

    /// <summary>
    /// These seven resets put the static lifetime state back to its start values: counters to 0,
    /// the flag to false and each progress marker to Undefined.
    /// </summary>
    internal static void ResetQueueCount() => ExitRegistered = 0;

    internal static void ResetExitGuard() => ExitGuard = 0;

    internal static void ResetRegistered() => IsInitialized = false;

    internal static void ResetWorkState() => WorkState = Progress.State.Undefined;

    internal static void ResetShutdownState() => ShutdownState = Progress.State.Undefined;

    internal static void ResetLoadState() => LoadState = Progress.State.Undefined;

    internal static void ResetStartupState() => StartupState = Progress.State.Undefined;

    /// <summary>
    /// Stores the failure text as the handle's GCHandle target, then calls HandleInitFailure.
    /// </summary>
    internal static unsafe void ReportInitFailure(LanguageSupport* i)
    {
        SetHandleTarget((NativeHandle*)i, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        HandleInitFailure();
    }

    /// <summary>
    /// InitNative's catch blocks log whatever text the handle holds, so setting the text first
    /// makes a failure during this registration carry this message. After that, OnAppDomainExit is
    /// handed to log_push_exit_function.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void RegisterUnloadEvents(LanguageSupport* i)
    {
        SetHandleTarget((NativeHandle*)i, "The C++ module failed to load during registration for the unload events.\n");
        log_push_exit_function(new EventHandler(OnAppDomainExit));
    }

    /// <summary>
    /// OnNativeFailure calls this wrapper, while OnAppDomainExit calls _app_exit_callback directly.
    /// </summary>
    internal static void CallAppExit() => _app_exit_callback();

    /// <summary>
    /// Runs the exit callback, then tears down native state. _cexit and the startup-state reset
    /// happen only when NativeStartupDone is set; the domain flags are cleared either way. Always
    /// returns 0, and the cookie is not read.
    /// </summary>
    internal static unsafe int CleanupNative(void* cookie)
    {
        _exit_callback();
        DefaultDomainInitialized = false;
        if (NativeStartupDone)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            NativeStartupDone = false;
        }
        NativeDomainInitialized = false;
        return 0;
    }

    /// <summary>
    /// The first caller wins the ExitGuard exchange and later callers return at once, so the
    /// decrement and the callback run at most once until ResetExitGuard. The exit callback always
    /// runs for that caller. ShutdownNative runs only if this decrement brought DomainRefCount to
    /// 0, and only after the callback has finished.
    /// </summary>
    [global::System.Runtime.ConstrainedExecution.PrePrepareMethod]
    [global::System.Runtime.ConstrainedExecution.ReliabilityContract(global::System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, global::System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static void OnAppDomainExit(object source, EventArgs arguments)
    {
        if (ExitRegistered == 0)
            return;
        if (global::System.Threading.Interlocked.Exchange(ref ExitGuard, 1) != 0)
            return;
        bool flag = global::System.Threading.Interlocked.Decrement(ref DomainRefCount) == 0;
        _app_exit_callback();
        if (!flag)
            return;
        ShutdownNative();
    }

    /// <summary>
    /// Failure path for InitNative: it gives back the DomainRefCount increment, runs the exit
    /// callback and, if that was the last reference, calls ShutdownNative. An exception from this
    /// cleanup is logged together with innerException instead of being rethrown; the second catch
    /// handles throws that are not System.Exception.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Runtime.ConstrainedExecution.ReliabilityContract(global::System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, global::System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void OnNativeFailure(LanguageSupport* i, Exception innerException)
    {
        try
        {
            bool flag = global::System.Threading.Interlocked.Decrement(ref DomainRefCount) == 0;
            CallAppExit();
            if (!flag)
                return;
            ShutdownNative();
        }
        catch (Exception ex)
        {
            log_termination_happened(innerException, ex);
        }
        catch
        {
            log_termination_happened(innerException, (Exception)null);
        }
    }

    /// <summary>
    /// Counts the domain in, then calls InitializeDomain. On failure it undoes the count through
    /// OnNativeFailure and logs the handle's current text with the exception.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.Runtime.ConstrainedExecution.ReliabilityContract(global::System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, global::System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void InitNative(LanguageSupport* i)
    {
        bool flag = false;
        global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetHandleTarget((NativeHandle*)i, "The C++ module failed to load.\n");
            // The increment sits in the finally of an empty try inside a constrained region, so a
            // thread abort cannot land between the increment and setting flag. The catch blocks
            // then use flag to tell whether there is a reference to give back.
            global::System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                global::System.Threading.Interlocked.Increment(ref DomainRefCount);
                flag = true;
            }
            InitializeDomain(i);
        }
        catch (Exception ex)
        {
            if (flag)
                OnNativeFailure(i, ex);
            // Logs the text from the most recent SetHandleTarget on this handle, which can be a
            // message set later than the one at the top of this method.
            log_invalid_parameter(GetHandleTarget((NativeHandle*)i), ex);
        }
        catch
        {
            if (flag)
                OnNativeFailure(i, (Exception)null);
            log_invalid_parameter(GetHandleTarget((NativeHandle*)i), (Exception)null);
        }
    }

    /// <summary>
    /// Allocates the record's GCHandle. This must happen before SetHandleTarget or GetHandleTarget,
    /// which rebuild the handle from the stored pointer, and it must be matched by
    /// FreeNativeHandle.
    /// </summary>
    internal static unsafe LanguageSupport* CreateNativeHandle(LanguageSupport* i)
    {
        AllocGcHandle((NativeHandle*)i);
        return i;
    }

    internal static unsafe void FreeNativeHandle(LanguageSupport* i) => ReleaseGcHandle((NativeHandle*)i);

    /// <summary>
    /// Allocates a normal GCHandle with no target yet and stores its raw value in the record's
    /// first pointer field.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe NativeHandle* AllocGcHandle(NativeHandle* i)
    {
        global::System.IntPtr num = (nint)global::System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(void**)i = num.ToPointer();
        return i;
    }

    /// <summary>
    /// Frees the GCHandle and nulls the field. As with FreeGcHandle, a second call would convert a
    /// zero pointer, which the GCHandle conversion rejects.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void ReleaseGcHandle(NativeHandle* i)
    {
        IntPtr intPtr = new IntPtr(*(void**)i);
        global::System.Runtime.InteropServices.GCHandle gcHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
        gcHandle.Free();
        *(void**)i = (void*)null;
    }

    /// <summary>
    /// Replaces the handle's target string while the GCHandle itself stays allocated; the previous
    /// target simply becomes unreachable through it.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe NativeHandle* SetHandleTarget(NativeHandle* i, string t)
    {
        IntPtr intPtr = new IntPtr(*(void**)i);
        global::System.Runtime.InteropServices.GCHandle gcHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
        gcHandle.Target = (object)t;
        return i;
    }

    /// <summary>
    /// Casts the target to string: a null target yields null, and a target that is not a string
    /// throws.
    /// </summary>
    internal static unsafe string GetHandleTarget(NativeHandle* i)
    {
        IntPtr intPtr = new IntPtr(*(void**)i);
        global::System.Runtime.InteropServices.GCHandle gcHandle = (global::System.Runtime.InteropServices.GCHandle)intPtr;
        return (string)gcHandle.Target;
    }

    /// <summary>
    /// Returns the sync handle boxed as a GCHandle, or null when SyncHandle is not set.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ValueType GetHandleValue()
    {
        if (SyncHandle != null)
        {
            IntPtr intPtr = new IntPtr(SyncHandle);
            return (ValueType)global::System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
        }
        return (ValueType)null;
    }

    /// <summary>
    /// Whether a sync object exists is judged by GetSyncObject alone, not by SyncHandle.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasSyncObject() => GetSyncObject() != null;

    /// <summary>
    /// Creates the sync object on first use, zeroing SyncHandle and LockDepth around installing it,
    /// then counts this call. Example: two calls leave LockDepth at 2, and two LeaveLock calls
    /// bring it to 0 and free the object.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void EnsureSyncObject()
    {
        if (!HasSyncObject())
        {
            object obj = new object();
            SyncHandle = (void*)0;
            SetSyncObject(obj);
            LockDepth = 0;
        }
        ++LockDepth;
    }

    /// <summary>
    /// Enters the monitor only when a sync object exists and reports whether it did. A true result
    /// must be matched by ExitLock on the same thread.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterLock()
    {
        bool flag = false;
        if (HasSyncObject())
        {
            global::System.Threading.Monitor.Enter(GetSyncObject());
            flag = true;
        }
        return flag;
    }

    /// <summary>
    /// Exits the monitor when a sync object exists. Monitor.Exit throws if the calling thread does
    /// not hold the lock.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ExitLock()
    {
        bool flag = false;
        if (HasSyncObject())
        {
            global::System.Threading.Monitor.Exit(GetSyncObject());
            flag = true;
        }
        return flag;
    }

    /// <summary>
    /// Takes a reference on the sync object and reports whether one exists afterwards. Each call
    /// adds to LockDepth, so each needs a matching LeaveLock.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnterLockAndCheck()
    {
        EnsureSyncObject();
        return HasSyncObject();
    }

    /// <summary>
    /// Drops one reference. The object is freed only when the count reaches exactly 0, so
    /// unbalanced calls keep it alive or free it early.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static void LeaveLock()
    {
        --LockDepth;
        if (LockDepth != 0)
            return;
        FreeSyncObject();
    }

    /// <summary>
    /// Sets up the module exit list: a 128-byte block with capacity 32, with begin and end both at
    /// its encoded start, meaning the list is empty. Returns 1 when a sync object is available, and
    /// otherwise 0 with nothing allocated.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        int result = 0;
        if (EnterLockAndCheck())
        {
            IntPtr ptr = Marshal.AllocHGlobal(128);
            // The stored pointer is the encoded form and must be passed through _decode_pointer
            // before it is dereferenced.
            AtExitListBegin = (delegate*<void>*)_encode_pointer(ptr.ToPointer());
            AtExitListEnd = AtExitListBegin;
            AtExitListSize = 32u;
            result = 1;
        }
        return result;
    }

    /// <summary>
    /// Same setup for the app-domain list fields, except that it returns 1 even when no sync object
    /// was available and nothing was allocated.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        if (EnterLockAndCheck())
        {
            IntPtr ptr = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(ptr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    /// <summary>
    /// Handle of the module that defines ThisModule; ResolveMethodPointer resolves metadata tokens
    /// against it.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static ModuleHandle GetModuleHandle() => typeof(ThisModule).Module.ModuleHandle;

    /// <summary>
    /// Treats the pointer argument's value as a metadata token in this module, resolves it to a
    /// method handle and returns that method's native entry point as a function pointer.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
    {
        ModuleHandle moduleHandle = GetModuleHandle();
        RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(void*)methodToken);
        IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }

    /// <summary>
    /// Each DllImport below sets SetLastError = true, so the marshaller captures the native error
    /// code after the call. The calling convention differs from entry to entry and has to match the
    /// native export.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int EnableWindow(HWND__* p0, int p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void operator_delete(void* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern ATL.NativeCell* InitString(ATL.NativeCell* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void FreeString(ATL.NativeCell* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int _wtoi(char* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern double _wtof(char* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern ATL.NativeCell* AssignString(ATL.NativeCell* p0, ATL.NativeCell* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern double ceil(double p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int CompareString(ATL.NativeCell* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void delete(void* p0);

    /// <summary>
    /// The New* factories treat a null result from this allocator as failure and skip the
    /// constructor.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* @new(uint p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int AfxMessageBox(char* p0, uint p1, uint p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern char* GetString(ATL.NativeCellBase* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void DestroyWnd(CWnd* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CWnd* ConstructWnd(CWnd* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int QueryWnd(CWnd* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowInvalidArgException();

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CObList* CObList(CObList* p0, int p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern __POSITION* AddTail(CObList* p0, CObject* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void RemoveAll(CObList* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void FreeDataChain(CObList* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern ATL.NativeCell* InitString(ATL.NativeCell* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void AfxClassInit(CRuntimeClass* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CRuntimeClass* GetBaseClass();

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern ATL.NativeCell* InitString(ATL.NativeCell* p0, ATL.NativeCell* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* LocalFree(void* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern ATL.NativeCell* AssignString(ATL.NativeCell* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int GetLength(ATL.NativeCellBase* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void AfxThrowMemoryException();

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void Lock(CSyncObject* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CSyncObject* CSyncObject(CSyncObject* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern char* StrDupW(char* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern ATL.NativeCell* InitString(ATL.NativeCell* p0, char* p1, int p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void SetSize(CStringArray* p0, int p1, int p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CStringArray* CStringArray(CStringArray* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void GetBuffer(ATL.NativeCellBase* p0, char* p1, int p2, char* p3, int p4);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern ATL.NativeCell* InitString(ATL.NativeCell* p0, ATL.IAtlStringMgr* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern ATL.IAtlStringMgr* GetManager(ATL.NativeCell* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int GetStatus(char* p0, CFileStatus* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void ReportError(CException* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int swprintf_s(char* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int AfxMessageBox(uint p0, uint p1, uint p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CException* Process(CException* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int wcscpy_s(char* p0, uint p1, char* p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int Create(CDialog* p0, char* p1, CWnd* p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int ShowWindow(CWnd* p0, int p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int KillTimer(HWND__* p0, uint p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int DestroyWindow(CDialog* p0);

    /// <summary>
    /// Overload taking a CWnd rather than a raw window handle; UpdateControls uses it to disable
    /// the dialog.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int EnableWindow(CWnd* p0, int p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int GetWindowRect(HWND__* p0, tagRECT* p1);

    /// <summary>
    /// Used by PutDisplayZeile and returns only after the target window has handled the message.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int SendMessageW(HWND__* p0, uint p1, uint p2, int p3);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int OnCancel(CDialog* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void DDX_Radio(CDataExchange* p0, int p1, int* p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern AFX_MODULE_STATE* AfxGetModuleState();

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void OnDestroy(CDialog* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CDialog* CDialog(CDialog* p0, uint p1, CWnd* p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int OnCommand(CWnd* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern ATL.NativeCell* InitString(ATL.NativeCell* p0, sbyte* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void Create(CStatusBarCtrl* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int AfxDeactivateActCtx(uint p0, uint p1);

    /// <summary>
    /// AfxGetStaticModuleState, InternalDllMain, RawDllMain, _getFiberPtrId and
    /// __security_init_cookie have no DllImport; they are declared with the Unmanaged and
    /// PreserveSig implementation flags instead.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern AFX_MODULE_STATE* AfxGetStaticModuleState();

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern AFX_MAINTAIN_STATE2* AFX_MAINTAIN_STATE2(AFX_MAINTAIN_STATE2* p0, AFX_MODULE_STATE* p1);

    /// <summary>
    /// Used by PutDisplayStatus; it queues the message and returns without waiting.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int PostMessageW(HWND__* p0, uint p1, uint p2, int p3);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int wcstombs_s(uint* p0, sbyte* p1, uint p2, char* p3, uint p4);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int AfxFreeLibrary(HINSTANCE__* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int InitInstance(CWinApp* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int DisableThreadLibraryCalls(HINSTANCE__* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern HINSTANCE__* AfxLoadLibrary(char* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int Run(CWinApp* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern char* _wcsdup(char* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void WinHelpInternal(CWinApp* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CWinApp* CWinApp(CWinApp* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern uint GetLastError();

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void free(void* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(uint p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int Replace(ATL.NativeCell* p0, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void UpdateWindow(CWnd* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int MessageBeep(uint p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CWnd* GetDlgItem(CWnd* p0, int p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int SetMinText(CStatusBarCtrl* p0, uint p1, tagRECT* p2, CWnd* p3, uint p4);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void WinHelpW(CWnd* p0, int p1, char* p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void RunModalLoop(CWnd* p0, char* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* LoadImageW(HINSTANCE__* p0, char* p1, uint p2, int p3, int p4, uint p5);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int PreTranslateMessage(CWnd* p0, tagMSG* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void RemoveAll(CStringList* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CStringList* CStringList(CStringList* p0, int p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int MessageBoxW(HWND__* p0, char* p1, char* p2, uint p3);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern HWND__* GetDesktopWindow();

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern CRuntimeClass* _GetBaseMessageMap();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int AfxIsModuleDll();

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern HINSTANCE__* AfxGetInstanceHandleHelper();

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* _getFiberPtrId();

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void _amsg_exit(int p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void __CxxUnregisterExceptionObject(void* p0, int p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int __CxxDetectRethrow(void* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int __CxxRegisterExceptionObject(void* p0, void* p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void __security_init_cookie();

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void log_invalid_parameter(string p0, Exception p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void log_invalid_parameter(string p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void entry();

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void log_termination_happened(Exception p0, Exception p1);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void log_push_exit_function(EventHandler p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static extern void terminate();

    /// <summary>
    /// The _initatexit functions keep their exit-list pointers in the form returned here, and
    /// _decode_pointer is its counterpart for reading them back.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* _encode_pointer(void* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* _decode_pointer(void* p0);

    [System.Runtime.InteropServices.DllImport("Zenvitec6493.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, SetLastError = true)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    public static unsafe extern void* _encoded_null();
}
