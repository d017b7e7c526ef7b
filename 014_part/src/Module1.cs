/*
 * Helper routines that reach native MFC, CRT and GDI+ objects through raw pointers and fixed byte
 * offsets. The list helpers share one cursor, the node pointer stored 4 bytes into a CDataManager.
 * SkipListNodes moves that cursor, and the Pop helpers read the node under it, most of them also
 * advancing it, so calling them in sequence reads parameters in list order. The startup and
 * shutdown routines count initialized domains so that only the last one to exit finalizes the
 * process, and they reference-count a shared lock object. The remaining routines are small
 * wrappers that fill dialog fields, send combo box messages, and draw or lock images while
 * recording GDI+ failures on the wrapper object.
 */
using System;
using System.Diagnostics;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using ATL;
using Gdiplus;

internal partial class Module1
{
	/// <summary>
	/// Moves the cursor at offset 4 by nLineCount nodes: forward for a positive count, backward for
	/// a negative one, and not at all for zero. Movement stops early once the cursor becomes null,
	/// so walking past either end leaves it null. Example: with nLineCount 3 the counter compares
	/// 0, 1 and 2 against 3 and steps three times, then breaks at 3.
	/// </summary>
	internal static unsafe void SkipListNodes(CDataManager* pThis, int nLineCount)
	{
		int num = 0;
		if (nLineCount > 0)
		{
			CDataManager* ptr = (CDataManager*)((byte*)pThis + 4);
			if (*(int*)ptr != 0)
			{
				while (true)
				{
					// The counter is compared before it is incremented, so exactly nLineCount
					// steps are taken unless the list ends first.
					int num2 = num;
					int num3 = nLineCount;
					num++;
					if (num2 >= num3)
					{
						break;
					}
					CObList.CNode** ptr2 = (CObList.CNode**)ptr;
					CObList.CNode* pNode = *ptr2;
					if (pNode == null)
					{
						AfxThrowInvalidArgException();
					}
					*ptr2 = pNode->pNext;
					if (*(int*)ptr == 0)
					{
						break;
					}
				}
			}
		}
		if (nLineCount < 0)
		{
			CDataManager* ptr3 = (CDataManager*)((byte*)pThis + 4);
			if (*(int*)ptr3 != 0)
			{
				while (true)
				{
					// This mirrors the forward loop. With nLineCount -2 the counter compares 0 and
					// -1, steps back twice, and stops at -2.
					int num4 = num;
					int num5 = nLineCount;
					num--;
					if (num4 <= num5)
					{
						break;
					}
					CObList.CNode** ptr4 = (CObList.CNode**)ptr3;
					CObList.CNode* ptr5 = *ptr4;
					if (ptr5 == null)
					{
						AfxThrowInvalidArgException();
					}
					*ptr4 = ptr5->pPrev;
					if (*(int*)ptr3 == 0)
					{
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// Reads the node under the cursor, advances the cursor, and parses the node's text as a number
	/// rounded half away from zero. Example: 2.5 becomes 3.0 and truncates to 3, -2.5 becomes -3.0
	/// and truncates to -3, and 2.4 becomes 2.9 and truncates to 2.
	/// </summary>
	internal static unsafe int PopNumericValueAsInt(CDataManager* pThis)
	{
		CObList.CNode* ptr = *(CObList.CNode**)((byte*)pThis + 4);
		// A null cursor means the caller has read past the end of the list, and an exception is
		// raised instead of dereferencing it.
		if (ptr == null)
		{
			AfxThrowInvalidArgException();
		}
		*(CObList.CNode**)((byte*)pThis + 4) = ptr->pNext;
		// The node's data object holds its value text 4 bytes in. _wtof yields 0.0 for text that
		// does not start with a number.
		double num = _wtof(GetBufferText((StringRef*)((byte*)ptr->data + 4)));
		if (num >= 0.0)
		{
			// The cast to int truncates toward zero, so shifting by 0.5 first turns truncation
			// into rounding.
			num += 0.5;
		}
		else
		{
			num -= 0.5;
		}
		return (int)num;
	}

	/// <summary>
	/// Uses the same read-and-advance step as PopNumericValueAsInt but returns the parsed value
	/// unrounded.
	/// </summary>
	internal static unsafe double PopNumericValue(CDataManager* pThis)
	{
		CObList.CNode* ptr = *(CObList.CNode**)((byte*)pThis + 4);
		if (ptr == null)
		{
			AfxThrowInvalidArgException();
		}
		*(CObList.CNode**)((byte*)pThis + 4) = ptr->pNext;
		return _wtof(GetBufferText((StringRef*)((byte*)ptr->data + 4)));
	}

	/// <summary>
	/// Takes the parameter under the cursor, advances the cursor, may replace the parameter's text
	/// with strData, and then adjusts its flag bits.
	/// </summary>
	internal static unsafe void PopAndUpdateParameter(CDataManager* pThis, NativeValue* strData, int nAddFlags, int nRemFlags)
	{
		CObList.CNode* ptr = *(CObList.CNode**)((byte*)pThis + 4);
		if (ptr == null)
		{
			AfxThrowInvalidArgException();
		}
		*(CObList.CNode**)((byte*)pThis + 4) = ptr->pNext;
		CParameterData* ptr2 = (CParameterData*)ptr->data;
		NativeValue* errText = (NativeValue*)((byte*)ptr2 + 4);
		// The text is reattached only when ReadHandleText returns nonzero for the stored text and
		// the buffer text of strData.
		if (ReadHandleText(errText, GetBufferText((StringRef*)strData)) != 0)
		{
			AttachHandle(errText, strData);
		}
		// Bits are added before they are removed, so a bit named in both masks ends up cleared.
		// Example: flags 0101 with add 0010 and remove 0100 become 0111, then 0011.
		ptr2->_flags = (ptr2->_flags | nAddFlags) & ~nRemFlags;
	}

	/// <summary>
	/// Changes flag bits on the parameter under the cursor. Unlike the other Pop helpers it leaves
	/// the cursor in place, so repeated calls keep reaching the same node.
	/// </summary>
	internal static unsafe void PopAndSetFlags(CDataManager* pThis, int removeFlags, int addFlags)
	{
		CObList.CNode* ptr = *(CObList.CNode**)((byte*)pThis + 4);
		if (ptr == null)
		{
			AfxThrowInvalidArgException();
		}
		CParameterData* data = (CParameterData*)ptr->data;
		// Removal is applied before addition, the reverse of PopAndUpdateParameter, so a bit named
		// in both masks ends up set.
		data->_flags = (~removeFlags & data->_flags) | addFlags;
	}

	/// <summary>
	/// Sets or clears bit 16 of the current parameter's flags, and any nonzero bLock counts as
	/// true.
	/// </summary>
	internal static unsafe void SetLockFlag(CDataManager* pThis, int bLock)
	{
		if (bLock != 0)
		{
			PopAndSetFlags(pThis, 0, 16);
		}
		else
		{
			PopAndSetFlags(pThis, 16, 0);
		}
	}

	/// <summary>
	/// Sets or clears bit 8 of the current parameter's flags through the same non-advancing helper.
	/// </summary>
	internal static unsafe void SetVisibleFlag(CDataManager* pThis, int bVisible)
	{
		if (bVisible != 0)
		{
			PopAndSetFlags(pThis, 0, 8);
		}
		else
		{
			PopAndSetFlags(pThis, 8, 0);
		}
	}

	internal static int _AfxInitManaged()
	{
		return 0;
	}

	internal unsafe static int RunModuleApp(CModuleApp* _dummy)
	{
		return GetAppMainWindow((CWinApp*)_dummy);
	}

	internal unsafe static void FreeModuleLibrary(CModuleApp* _dummy)
	{
		// The library handle is kept at byte offset 164. Zeroing it after the free makes a second
		// call do nothing.
		uint num = *(uint*)((byte*)_dummy + 164);
		if (num != 0)
		{
			AfxFreeLibrary(num);
			*(int*)((byte*)_dummy + 164) = 0;
		}
	}

	internal unsafe static void ClearBufferList(ObjectList* _classData)
	{
		ClearObjectList((CObList*)_classData);
	}

	internal unsafe static void ClearTargetList(TargetList* _classData)
	{
		ClearObjectList((CObList*)_classData);
	}

	internal unsafe static void SerializeObject(CObject* _dummy, CArchive* _dummy2)
	{
	}

	internal unsafe static void ValidateObject(CObject* _dummy)
	{
	}

	internal unsafe static void DumpObject(CObject* _dummy, CDumpContext* _dummy2)
	{
	}

	internal unsafe static void FreeMemory(void* _llPtr)
	{
		delete(_llPtr);
	}

	internal unsafe static int LockSyncObject(CSyncObject* _dummy, int _dummy2, int* _dummy3)
	{
		return 1;
	}

	/// <summary>
	/// Returns 1 once the Win32 critical section embedded 8 bytes into the object is set up. It
	/// returns 0 only when setup raises the single structured exception code the filter accepts;
	/// any other code propagates.
	/// </summary>
	internal unsafe static int InitCriticalSectionSafe(CCriticalSection* pThis)
	{
		try
		{
			InitializeCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)pThis + 8u));
		}
		catch when (-1073741801 == System.Runtime.InteropServices.Marshal.GetExceptionCode())
		{
			return 0;
		}
		return 1;
	}

	/// <summary>
	/// The exception code that makes initialization return 0 is turned into an MFC memory exception
	/// here. Callers therefore see either 1 or a thrown exception.
	/// </summary>
	internal unsafe static int EnterCriticalSectionSafe(CCriticalSection* pThis)
	{
		try
		{
			EnterCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)pThis + 8u));
		}
		catch when (-1073741801 == System.Runtime.InteropServices.Marshal.GetExceptionCode())
		{
			AfxThrowMemoryException();
		}
		return 1;
	}

	internal unsafe static int EnterCriticalSectionSafe(CCriticalSection* pThis, uint dwTimeout)
	{
		return EnterCriticalSectionSafe(pThis);
	}

	/// <summary>
	/// This must pair with an earlier successful enter on the same thread, as with any Win32
	/// critical section.
	/// </summary>
	internal unsafe static int LeaveCriticalSectionSafe(CCriticalSection* pThis)
	{
		LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)pThis + 8u));
		return 1;
	}

	internal unsafe static CObject* CreateCommunicationItem()
	{
		// Allocates 56 raw bytes and runs the constructor in place. A failed allocation yields
		// null rather than an exception from this code.
		CCommunicationItem* ptr = (CCommunicationItem*)@new(56u);
		bool flag = false;
		CCommunicationItem* result;
		try
		{
			result = (ptr != null) ? ConstructCommunicationItem(ptr) : null;
			// flag is set only after the constructor returns. If the constructor throws, the
			// finally block releases the raw block through FreeMemory, so it does not leak.
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemory), (void*)ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* GetCommunicationItemRuntimeClass()
	{
		return GetRuntimeClassHandle();
	}

	internal unsafe static void InitCommunicationItemClass()
	{
		AfxClassInit(GetCommunicationItemClassInfo());
	}

	internal unsafe static void ClearGroupList(ReadingModeData* _classData)
	{
		ClearObjectList((CObList*)_classData);
	}

	internal unsafe static void ClearEntryList(EntryList* _classData)
	{
		ClearObjectList((CObList*)_classData);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsThreadFlagSet(CSdcThread* pThis)
	{
		return *(byte*)((byte*)pThis + 46) != 0;
	}

	/// <summary>
	/// Advances the caller's position to the next node and returns the address of the item pointer
	/// stored 8 bytes into the current node, so the caller can read or replace that pointer in
	/// place. A null position throws, which is how walking past the end shows up.
	/// </summary>
	internal unsafe static CCommunicationItem** GetNextCommunicationItem(TargetList* _classData, __POSITION** rPosition)
	{
		CObList.CNode* pNode = *(CObList.CNode**)rPosition;
		if (pNode == null)
		{
			AfxThrowInvalidArgException();
		}
		*(CObList.CNode**)rPosition = pNode->pNext;
		return (CCommunicationItem**)((byte*)pNode + 8u);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsStatusReady(CCommunicationWrapper* pThis, byte a_nStatus)
	{
		// Only bit 0 of the status byte is tested. For example, 0x03 and 0x01 count as ready and
		// 0x02 does not.
		return (byte)(a_nStatus & 1) != 0;
	}

	/// <summary>
	/// Always throws. One HRESULT becomes an MFC memory exception, and every other value, success
	/// codes included, becomes an OLE exception carrying hr.
	/// </summary>
	internal static void ThrowIfComFailed(int hr)
	{
		if (hr == -2147024882)
		{
			AfxThrowMemoryException();
		}
		AfxThrowOleException(hr);
	}

	internal unsafe static CRuntimeClass* GetWrapperRuntimeClass()
	{
		return GetExceptionClass();
	}

	internal unsafe static CObject* CreateSdcEvent()
	{
		// Uses the same allocate-then-construct pattern with an 84-byte block, freeing it only
		// when construction does not complete.
		CSdcEvent* ptr = (CSdcEvent*)@new(84u);
		bool flag = false;
		CSdcEvent* result;
		try
		{
			result = (ptr != null) ? ConstructSdcEvent(ptr) : null;
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemory), (void*)ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* GetEventRuntimeClass()
	{
		return GetRuntimeClassHandle();
	}

	internal unsafe static void InitEventClass()
	{
		AfxClassInit(GetEventClassInfo());
	}

	internal unsafe static CObject* CreateCommunicationGroup()
	{
		// Uses the same guarded construction with a 148-byte block.
		CCommunicationGroup* ptr = (CCommunicationGroup*)@new(148u);
		bool flag = false;
		CCommunicationGroup* result;
		try
		{
			result = (ptr != null) ? ConstructCommunicationGroup(ptr) : null;
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemory), (void*)ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* GetGroupRuntimeClass()
	{
		return GetRuntimeClassHandle();
	}

	internal unsafe static void InitGroupClass()
	{
		AfxClassInit(GetGroupClassInfo());
	}

	internal unsafe static CObject* CreateMonitoringFunction()
	{
		// Uses the same guarded construction with a 52-byte block.
		CSdcMonitoringFunction* ptr = (CSdcMonitoringFunction*)@new(52u);
		bool flag = false;
		CSdcMonitoringFunction* result;
		try
		{
			result = (ptr != null) ? ConstructMonitoringFunction(ptr) : null;
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				___CxxCallUnwindDelDtor((delegate*<void*, void>)(&FreeMemory), (void*)ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* GetMonitoringFunctionRuntimeClass()
	{
		return GetRuntimeClassHandle();
	}

	internal unsafe static void InitMonitoringFunctionClass()
	{
		AfxClassInit(GetMonitoringFunctionClassInfo());
	}

	/// <summary>
	/// Records at offset 0 whether the module is a DLL and at offset 4 its instance handle, then
	/// runs the process-attach path (reason 1) only for a DLL. ShutdownDllMain depends on both
	/// stored values, so this must run first.
	/// </summary>
	internal unsafe static PostDllMain* InitializeDllMain(PostDllMain* this_ptr)
	{
		*(int*)this_ptr = 0;
		*(int*)this_ptr = AfxIsModuleDll();
		HINSTANCE__* ptr = AfxGetInstanceHandleHelper();
		*(HINSTANCE__**)((byte*)this_ptr + 4) = ptr;
		if (*(int*)this_ptr != 0)
		{
			InternalDllMain(ptr, 1u, 0);
		}
		return this_ptr;
	}

	internal unsafe static void ShutdownDllMain(PostDllMain* this_ptr)
	{
		if (*(int*)this_ptr != 0)
		{
			// The detach call (reason 0) uses the handle saved during initialization and is
			// skipped when the module was not a DLL.
			InternalDllMain(*(HINSTANCE__**)((byte*)this_ptr + 4), 0u, 0);
		}
	}

	internal unsafe static PostRawDllMain* RunRawDllMain(PostRawDllMain* this_ptr)
	{
		RawDllMain(null, 1u, 0);
		return this_ptr;
	}

	/// <summary>
	/// Runs the attach call now and queues RawDllMainExitHandler, so the matching detach call runs
	/// at exit.
	/// </summary>
	internal unsafe static void RegisterRawDllMainAtExit()
	{
		RawDllMain(null, 1u, 0);
		_atexit_m((delegate*<void>)(&RawDllMainExitHandler));
	}

	internal unsafe static void RawDllMainExitHandler()
	{
		RawDllMain(null, 0u, 0);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeShutdownComplete()
	{
		// Returns false only while the vcclrit reason is still MaxValue and the dllmain reason is
		// exactly 0 or 1. Every other combination counts as complete.
		if (__native_dllmain_reason == uint.MaxValue)
		{
			return true;
		}
		if (__native_vcclrit_reason != uint.MaxValue)
		{
			return true;
		}
		if (__native_dllmain_reason != 1 && __native_dllmain_reason != 0)
		{
			return true;
		}
		return false;
	}

	internal unsafe static int KeepManagedAlive(void* cookie)
	{
		System.GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeStartupInProgress()
	{
		// Startup counts as in progress when process initialization is required but not done. It
		// also counts when vtable initialization is required, not done, and the native startup
		// state is still 0.
		if ((!IsProcessInitRequired() || ProcessInitialized) && (!IsVtableInitRequired() || VtablesInitialized || __native_startup_state != 0))
		{
			return false;
		}
		return true;
	}

	internal static void ResetPendingExitFlag()
	{
		RetryCount = 0;
	}

	internal static void ResetExitCounter()
	{
		PendingCount = 0;
	}

	internal static void ClearExitFlag()
	{
		IsBusy = false;
	}

	internal static void ResetProgressStateZ()
	{
		ErrorState = Progress.State.Unknown;
	}

	internal static void ResetProgressStateU()
	{
		PausedState = Progress.State.Unknown;
	}

	internal static void ResetProgressStateC()
	{
		IdleState = Progress.State.Unknown;
	}

	internal static void ResetProgressStateP()
	{
		ActiveState = Progress.State.Unknown;
	}

	internal unsafe static void ReportAppDomainInitFailure(LanguageSupport* _instance)
	{
		SetGcHandleTarget((GcHandleHolder*)_instance, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		InitializeDefaultAppDomain();
	}

	[DebuggerStepThrough]
	internal unsafe static void ReportUnloadRegistrationFailure(LanguageSupport* _instance)
	{
		SetGcHandleTarget((GcHandleHolder*)_instance, "The C++ module failed to load during registration for the unload events.\n");
		RegisterShutdownHandler(new System.EventHandler(OnProcessExit));
	}

	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs the exit callback first, then shuts down the CRT only if it was initialized. Resetting
	/// the startup state there makes a later start see the CRT as uninitialized, and both
	/// initialized flags end up false in every case.
	/// </summary>
	internal unsafe static int RunExitCallbacks(void* _llPtr)
	{
		_exit_callback();
		ProcessInitialized = false;
		if (NativeCrtInitialized)
		{
			_cexit();
			__native_startup_state = (__enative_startup_state)0;
			NativeCrtInitialized = false;
		}
		VtablesInitialized = false;
		return 0;
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void OnProcessExit(object source, System.EventArgs arguments)
	{
		// Returns early when RetryCount is 0. The interlocked exchange sets PendingCount to 1 and
		// lets only the first caller continue, so the callbacks run once even if several exit
		// events arrive.
		if (RetryCount == 0 || System.Threading.Interlocked.Exchange(ref PendingCount, 1) != 0)
		{
			return;
		}
		// Only the call whose decrement reaches zero finalizes the process. Example: with two
		// initialized domains, the first exit drops the count to 1 and runs only the app callback;
		// the second drops it to 0 and also calls FinalizeProcessExit.
		bool flag = System.Threading.Interlocked.Decrement(ref InitializedDomainCount) == 0;
		_app_exit_callback();
		if (flag)
		{
			FinalizeProcessExit();
		}
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void HandleExitException(LanguageSupport* _instance, System.Exception innerException)
	{
		try
		{
			bool num = System.Threading.Interlocked.Decrement(ref InitializedDomainCount) == 0;
			RunAppExitCallback();
			if (num)
			{
				FinalizeProcessExit();
			}
		}
		catch (System.Exception arg)
		{
			ChainExceptions(innerException, arg);
		}
		catch
		{
			ChainExceptions(innerException, null);
		}
	}

	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void RunNativeModuleStartup(LanguageSupport* _instance)
	{
		bool flag = false;
		System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			// The failure message is stored before anything can fail, so both catch blocks have
			// text to log.
			SetGcHandleTarget((GcHandleHolder*)_instance, "The C++ module failed to load.\n");
			System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				// The increment and the flag sit in a finally block of a constrained region, so
				// they run together. flag then tells the catch blocks whether HandleExitException
				// must undo the count.
				System.Threading.Interlocked.Increment(ref InitializedDomainCount);
				flag = true;
			}
			RunModuleInitialization(_instance);
		}
		catch (System.Exception ex)
		{
			if (flag)
			{
				HandleExitException(_instance, ex);
			}
			// Logs the message last stored on the handle together with the exception, or with null
			// for a non-CLS exception.
			LogExceptionMessage(GetGcHandleTarget((GcHandleHolder*)_instance), ex);
		}
		catch
		{
			if (flag)
			{
				HandleExitException(_instance, null);
			}
			LogExceptionMessage(GetGcHandleTarget((GcHandleHolder*)_instance), null);
		}
	}

	internal unsafe static LanguageSupport* CreateNativeHandle(LanguageSupport* _instance)
	{
		AllocateGcHandle((GcHandleHolder*)_instance);
		return _instance;
	}

	internal unsafe static void FreeNativeHandle(LanguageSupport* _instance)
	{
		FreeGcHandle((GcHandleHolder*)_instance);
	}

	[DebuggerStepThrough]
	internal unsafe static GcHandleHolder* AllocateGcHandle(GcHandleHolder* _this)
	{
		// Allocates a normal GCHandle with no target and stores its raw value in the holder's
		// first slot. The other handle helpers rebuild the GCHandle from that slot.
		System.IntPtr handle = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(void**)_this = handle.ToPointer();
		return _this;
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeGcHandle(GcHandleHolder* _this)
	{
		System.IntPtr wrapper = new System.IntPtr(*(int*)_this);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)wrapper;
		// After freeing, the slot is zeroed so the holder no longer refers to the released handle.
		gCHandle.Free();
		*(int*)_this = 0;
	}

	[DebuggerStepThrough]
	internal unsafe static GcHandleHolder* SetGcHandleTarget(GcHandleHolder* _this, string @object)
	{
		System.IntPtr wrapper = new System.IntPtr(*(int*)_this);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)wrapper;
		// Replaces the handle's target, so a later GetGcHandleTarget returns this string.
		gCHandle.Target = @object;
		return _this;
	}

	internal unsafe static string GetGcHandleTarget(GcHandleHolder* _this)
	{
		System.IntPtr wrapper = new System.IntPtr(*(int*)_this);
		System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)wrapper;
		return (string)gCHandle.Target;
	}

	[DebuggerStepThrough]
	internal unsafe static System.ValueType GetStoredValueType()
	{
		// Returns null when SharedBuffer is unset. Otherwise it rebuilds the GCHandle from
		// SharedBuffer and returns it boxed.
		if (SharedBuffer != null)
		{
			System.IntPtr value = new System.IntPtr(SharedBuffer);
			return (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(value);
		}
		return null;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasStoredObject()
	{
		if (GetStoredObject() == null)
		{
			return false;
		}
		return true;
	}

	[DebuggerStepThrough]
	internal unsafe static void EnsureStoredObject()
	{
		// Acts as a reference count. The first call creates the lock object and resets the count
		// to 0, and every call, that one included, adds 1. Example: two calls leave StatusCode at
		// 2, and the second of two DecrementStoredCount calls releases the object.
		if (!HasStoredObject())
		{
			object value = new object();
			SharedBuffer = 0;
			SetStoredObject(value);
			StatusCode = 0;
		}
		StatusCode++;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterStoredLock()
	{
		// Returns whether Monitor.Enter was called. A true result must be matched by
		// ExitStoredLock on the same thread.
		bool result = false;
		if (HasStoredObject())
		{
			System.Threading.Monitor.Enter(GetStoredObject());
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ExitStoredLock()
	{
		bool result = false;
		if (HasStoredObject())
		{
			System.Threading.Monitor.Exit(GetStoredObject());
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnsureStoredLockAvailable()
	{
		EnsureStoredObject();
		return HasStoredObject();
	}

	[DebuggerStepThrough]
	internal static void DecrementStoredCount()
	{
		// Each call must match one EnsureStoredObject call, and the object is released when the
		// count reaches 0.
		StatusCode--;
		if (StatusCode == 0)
		{
			ReleaseStoredObject();
		}
	}

	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		bool flag = true;
		int result = 0;
		if (EnsureStoredLockAvailable() == flag)
		{
			// The 128 bytes hold 32 entries of 4 bytes each. The begin pointer is stored encoded,
			// and setting end equal to begin marks the list as empty. The method returns 1 only
			// when the lock object is available.
			System.IntPtr intPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
			OnExitBegin = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
			OnExitEnd = OnExitBegin;
			ExitListSize = 32u;
			result = 1;
		}
		return result;
	}

	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		bool flag = true;
		if (EnsureStoredLockAvailable() == flag)
		{
			// Performs the same 32-entry setup for the per-domain list, but this version returns 1
			// whether or not setup took place.
			System.IntPtr intPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
		// Treats the argument as a metadata token of this module, resolves it to a method handle,
		// and returns that method's native entry point.
		ModuleHandle moduleHandle = GetThisModuleHandle();
		RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
		System.IntPtr functionPointer = methodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}

	internal unsafe static AFX_MSGMAP* GetBitsWndMessageMap(CBitsWnd* _classData)
	{
		return GetBitsWndThisMessageMap();
	}

	internal unsafe static void OnBitsWndLeftButtonDown(CBitsWnd* _dummy, uint nFlags, CPoint point)
	{
		*(int*)((nuint)_dummy + 88u) = -1;
		GetWindowDpi((CWnd*)_dummy);
	}

	internal unsafe static void OnBitsWndLeftButtonUp(CBitsWnd* _dummy, uint nFlags, CPoint point)
	{
		*(int*)((nuint)_dummy + 88u) = -1;
		GetWindowDpi((CWnd*)_dummy);
	}

	internal unsafe static void EnableWindowHandle(CWnd* _dummy)
	{
		// The window handle is read from offset 32. A second argument of 1 enables the window and
		// 0 disables it.
		EnableWindow(*(int*)((nuint)_dummy + 32u), 1);
	}

	internal unsafe static void DisableWindowHandle(CWnd* _dummy)
	{
		EnableWindow(*(int*)((nuint)_dummy + 32u), 0);
	}

	internal unsafe static void ExchangeNoData(CWnd* _dummy, CDataExchange* pDX)
	{
	}

	internal unsafe static void DoDataExchangeChangeParam(CChangeParamDlg* pThis, CDataExchange* pDX)
	{
		// Binds control 1036 and three text fields, then exchanges the unsigned value at offset
		// 212. That value is validated against the bounds stored at 216 and 220.
		DDX_Control(pDX, 1036, (CWnd*)((byte*)pThis + 116u));
		DDX_Text(pDX, 1001, (NativeValue*)((byte*)pThis + 200u));
		DDX_Text(pDX, 1000, (NativeValue*)((byte*)pThis + 204u));
		DDX_Text(pDX, 1002, (NativeValue*)((byte*)pThis + 208u));
		CChangeParamDlg* ptr = (CChangeParamDlg*)((byte*)pThis + 212u);
		DDX_Text(pDX, 1004, (uint*)ptr);
		// Validation follows the exchange, so it checks the value just read from the dialog.
		DDV_myMinMaxUInt(pDX, *(uint*)ptr, *(uint*)((nuint)pThis + 216u), *(uint*)((nuint)pThis + 220u));
	}

	internal unsafe static int CreateDialogByTemplateId(CDialog* pThis, uint nIDTemplate, CWnd* pParentWnd)
	{
		// The numeric template ID is passed in place of a name pointer, the usual Win32 convention
		// for numeric resources.
		return CreateDialogFromName(pThis, (char*)(ushort)nIDTemplate, pParentWnd);
	}

	internal unsafe static void DoDataExchangeChangeParam2(CChangeParamDlg2* pThis, CDataExchange* pDX)
	{
		DDX_Text(pDX, 1000, (NativeValue*)((byte*)pThis + 148u));
	}

	internal unsafe static int SetComboCurSel(CComboBox* pThis, int nSelect)
	{
		// Sends message 334 with the index in wParam to the window handle stored at offset 32 and
		// returns SendMessageW's result.
		return SendMessageW(*(int*)((nuint)pThis + 32u), 334u, (uint)nSelect, 0);
	}

	internal unsafe static int AddComboString(CComboBox* pThis, char* lpszString)
	{
		// Sends message 323 with the string pointer in lParam to the same stored handle.
		return SendMessageW(*(int*)((nuint)pThis + 32u), 323u, 0u, lpszString);
	}

	internal unsafe static void DoDataExchangeChangeTextParam(CChangeTextParamDlg* pThis, CDataExchange* pDX)
	{
		CChangeTextParamDlg* ptr = (CChangeTextParamDlg*)((byte*)pThis + 116u);
		DDX_Text(pDX, 2000, (NativeValue*)ptr);
		// The text exchanged from control 2000 is then passed to DDV_ValidChars together with 22.
		DDV_ValidChars(pDX, (NativeValue*)ptr, 22);
		DDX_Text(pDX, 1001, (NativeValue*)((byte*)pThis + 120u));
		DDX_Text(pDX, 1000, (NativeValue*)((byte*)pThis + 124u));
	}

	internal unsafe static AFX_MSGMAP* GetChangeTextMessageMap(CChangeTextParamDlg* _classData)
	{
		return GetChangeTextThisMessageMap();
	}

	internal unsafe static void ShowChangeTextWindow(CChangeTextParamDlg* _dummy)
	{
		// Calls SetWindowTimer with 1 on the dialog's window.
		SetWindowTimer((CWnd*)_dummy, 1);
	}

	internal unsafe static void OnChangeTextDestroy(CChangeTextParamDlg* _dummy)
	{
	}

	internal unsafe static void CloseChangeTextDialog(CChangeTextParamDlg* _dummy)
	{
		OnDialogOk((CDialog*)_dummy);
	}

	internal unsafe static void OnChangeTextClosing(CChangeTextParamDlg* _dummy)
	{
	}

	internal unsafe static void ResetComboContent(CComboBox* pThis)
	{
		// Sends message 331 with both message arguments zero.
		SendMessageW(*(int*)((nuint)pThis + 32u), 331u, 0u, 0);
	}

	internal unsafe static void DoDataExchangeKeyDialog(CCo5Fb0KeyDlg* pThis, CDataExchange* pDX)
	{
		DDX_Text(pDX, 5023, (NativeValue*)((byte*)pThis + 116u));
	}

	internal unsafe static void CloseKeyDialog(CCo5Fb0KeyDlg* _dummy)
	{
		OnDialogOk((CDialog*)_dummy);
	}

	internal unsafe static CRuntimeClass* GetKeyDialogRuntimeClass()
	{
		return GetClassFromRegistry();
	}

	internal unsafe static void DoDataExchangeComboEditDialog(CComboEditDlg* pThis, CDataExchange* pDX)
	{
		DDX_Control(pDX, 5024, (CWnd*)((byte*)pThis + 116u));
		DDX_Control(pDX, 1000, (CWnd*)((byte*)pThis + 200u));
	}

	/// <summary>
	/// Returns the difference of two 16-bit unsigned keys. Both fit in int, so the subtraction
	/// cannot overflow. Example: keys 5 and 9 give -4, and equal keys give 0.
	/// </summary>
	internal unsafe static int CompareWordKeys(void* arg1, void* arg2)
	{
		return *(ushort*)arg1 - *(ushort*)arg2;
	}

	internal unsafe static int PostWriteWMZ1ReadingMode(ReadingModeData* _data)
	{
		return 1;
	}

	internal unsafe static int CopyWideStringSafe(StringBuffer* _Dest, char* _Source)
	{
		// The destination capacity is fixed at 3 characters, room for two plus the terminator.
		// wcscpy_s reports an error instead of writing past that.
		return wcscpy_s((char*)_Dest, 3u, _Source);
	}

	internal unsafe static int CompareWordKeysCopy(void* arg1, void* arg2)
	{
		return *(ushort*)arg1 - *(ushort*)arg2;
	}

	internal unsafe static void DoDataExchangeEditBitsDialog(CEditBitsDlg* pThis, CDataExchange* pDX)
	{
		DDX_Control(pDX, 1000, (CWnd*)((byte*)pThis + 156u));
		DDX_Text(pDX, 1001, (NativeValue*)((byte*)pThis + 240u));
		DDX_Text(pDX, 1002, (NativeValue*)((byte*)pThis + 244u));
		DDX_Text(pDX, 1005, (NativeValue*)((byte*)pThis + 248u));
	}

	internal unsafe static AFX_MSGMAP* GetEditBitsMessageMap(CEditBitsDlg* _classData)
	{
		return GetEditBitsThisMessageMap();
	}

	internal unsafe static CRuntimeClass* GetEditBitsRuntimeClass()
	{
		return GetClassFromRegistry();
	}

	internal unsafe static void DoDataExchangeErrorCodeDialog(CErrCodeDlg* pThis, CDataExchange* pDX)
	{
	}

	internal unsafe static CRuntimeClass* GetErrorCodeRuntimeClass()
	{
		return GetClassFromRegistry();
	}

	internal unsafe static void DoDataExchangeKeyCode(CKeyCode* pThis, CDataExchange* pDX)
	{
		DDX_Text(pDX, 5030, (NativeValue*)((byte*)pThis + 116u));
	}

	internal unsafe static void CloseKeyCodeDialog(CKeyCode* _dummy)
	{
		OnDialogOk((CDialog*)_dummy);
	}

	internal unsafe static CRuntimeClass* GetKeyCodeRuntimeClass()
	{
		return GetClassFromRegistry();
	}

	internal unsafe static void DoDataExchangeLogParamDialog(CLogParamDlg* pThis, CDataExchange* pDX)
	{
		DDX_Control(pDX, 5024, (CWnd*)((byte*)pThis + 116u));
		DDX_Control(pDX, 1000, (CWnd*)((byte*)pThis + 200u));
	}

	internal unsafe static void RegisterMessageMapCleanup()
	{
		_atexit_m((delegate*<void>)(&MessageMapCleanup));
	}

	internal unsafe static void FreeGdiplusMemory(void* in_pVoid)
	{
		GdipFree(in_pVoid);
	}

	internal unsafe static void DeleteGdiGraphics(Graphics* _dummy)
	{
		GdipDeleteGraphics(*(int*)_dummy);
	}

	internal unsafe static Status DrawImageAt(Graphics* pThis, Image* image, int x, int y)
	{
		GpImage* ptr2;
		// The native image handle sits 4 bytes into the wrapper, and a null wrapper passes a null
		// native image.
		if (image != null)
		{
			GpImage* ptr = *(GpImage**)((byte*)image + 4u);
			ptr2 = ptr;
		}
		else
		{
			ptr2 = null;
		}
		GpImage* nativeImage = ptr2;
		Status status = GdipDrawImageI(*(int*)pThis, nativeImage, x, y);
		// A failure is stored in the Graphics wrapper's status slot at offset 4 and returned.
		// Success leaves that slot untouched.
		if (status != 0)
		{
			*(int*)((nuint)pThis + 4u) = (int)status;
			return status;
		}
		return Status.Ok;
	}

	internal unsafe static Status GetImagePaletteStatus(Image* image, ColorPalette* palette, int size)
	{
		// Image and Bitmap wrappers keep the native handle at offset 4 and the last failure status
		// at offset 8, which is written only on failure.
		Status status = GdipGetImagePalette(*(int*)((nuint)image + 4u), palette, size);
		if (status != 0)
		{
			*(int*)((nuint)image + 8u) = (int)status;
			return status;
		}
		return Status.Ok;
	}

	internal unsafe static Status LockBitmapBits(Bitmap* bitmap, Rect* rect, uint flags, int format, BitmapData* lockedBitmapData)
	{
		Status status = GdipBitmapLockBits(*(int*)((nuint)bitmap + 4u), rect, flags, format, lockedBitmapData);
		if (status != 0)
		{
			*(int*)((nuint)bitmap + 8u) = (int)status;
			return status;
		}
		return Status.Ok;
	}

	/// <summary>
	/// Scans four cache slots and atomically takes the first stored DC, leaving 0 in that slot so
	/// no other thread receives it. If all four are empty, a new compatible DC is created. Example:
	/// slots [0, h, 0, 0] give 0 on the first exchange and return h on the second.
	/// </summary>
	internal unsafe static HDC__* AcquireCachedDC(CImage.CDCCache* pThis)
	{
		int num = 0;
		CImage.CDCCache* ptr = pThis;
		HDC__* result;
		while (true)
		{
			result = (HDC__*)InterlockedExchange((int*)ptr, 0);
			if (result != null)
			{
				break;
			}
			num++;
			ptr = (CImage.CDCCache*)((byte*)ptr + 4u);
			if (num >= 4)
			{
				return CreateCompatibleDC(null);
			}
		}
		return result;
	}

	internal unsafe static void ResetImageState(CImage* pThis)
	{
		// Only an image holding a GDI handle is reset. Its fields are cleared before the handle is
		// deleted, offset 32 becomes -1, and the byte flags at 28 and 29 are cleared.
		uint num = *(uint*)((nuint)pThis + 4u);
		if (num != 0)
		{
			uint gDIHandle = num;
			*(int*)((nuint)pThis + 4u) = 0;
			*(int*)((nuint)pThis + 8u) = 0;
			*(int*)((nuint)pThis + 12u) = 0;
			*(int*)((nuint)pThis + 16u) = 0;
			*(int*)((nuint)pThis + 24u) = 0;
			*(int*)((nuint)pThis + 20u) = 0;
			*(int*)((nuint)pThis + 32u) = -1;
			*(sbyte*)((nuint)pThis + 29u) = 0;
			*(sbyte*)((nuint)pThis + 28u) = 0;
			DeleteObject(gDIHandle);
		}
	}

	internal unsafe static void* GetImageBits(CImage* pThis)
	{
		// The getters read stored fields: bits at 8, width at 12, pitch at 16 and bit count at 20.
		return *(void**)((nuint)pThis + 8u);
	}

	internal unsafe static int GetImagePitch(CImage* pThis)
	{
		return *(int*)((nuint)pThis + 16u);
	}

	internal unsafe static int GetImageBitCount(CImage* pThis)
	{
		return *(int*)((nuint)pThis + 20u);
	}

	internal unsafe static int GetImageWidth(CImage* pThis)
	{
		return *(int*)((nuint)pThis + 12u);
	}

	internal unsafe static int DrawImageToDC(CImage* pThis, HDC__* hDestDC, int xDest, int yDest, int nDestWidth, int nDestHeight, uint dwROP)
	{
		// The source rectangle starts at 0,0, takes its width from offset 12 and its height from
		// offset 16, and is stretched to the destination. A null destination returns 0 before the
		// image DC is touched.
		int result = *(int*)((nuint)pThis + 16u);
		int result2 = *(int*)((nuint)pThis + 12u);
		if (hDestDC == null)
		{
			return 0;
		}
		// GetImageDC makes the handle at offset 36 valid for StretchBlt, and ReleaseImageDC must
		// follow it.
		GetImageDC(pThis);
		int drawn = StretchBlt(hDestDC, xDest, yDest, nDestWidth, nDestHeight, *(int*)((nuint)pThis + 36u), 0, 0, result2, result, dwROP);
		ReleaseImageDC(pThis);
		return drawn;
	}

	internal unsafe static void FreeStringBuffer(ShortStringBuffer* this_ptr)
	{
		void* ptr = *(void**)this_ptr;
		// The buffer holds inline storage 4 bytes in. A pointer to that storage means there is no
		// heap block, so only other pointers are freed.
		if ((byte*)ptr != (byte*)this_ptr + 4)
		{
			free(ptr);
		}
	}
}
