// Stand-in for the native half of the 6493 compact-controller DLL (Zenvitec6493.dll) with the MFC and
// CRT code linked into it (not in the tree): the functions and globals this part's Module1 calls but
// no file holds, as externs of that half with the signatures the call sites fix. No logic.
using System.Runtime.InteropServices;
using CrtImplementationDetails;

internal partial class Module1
{
	const string NativeHalf = "Zenvitec6493.dll";

	// message maps and runtime classes of the DLL's MFC classes
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* GetThisMessageMap();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* GetCommunicationGroupClass();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* GetCommunicationItemClass();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* GetSdcEventClass();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* GetMonitoringFunctionClass();

	// constructors and members of the DLL's native classes
	[DllImport(NativeHalf)] internal static extern unsafe CCommunicationGroup* ConstructCommunicationGroup(CCommunicationGroup* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CCommunicationItem* ConstructCommunicationItem(CCommunicationItem* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CSdcEvent* ConstructSdcEvent(CSdcEvent* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CSdcMonitoringFunction* ConstructMonitoringFunction(CSdcMonitoringFunction* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CModuleApp* ConstructModuleApp(CModuleApp* p0);
	[DllImport(NativeHalf)] internal static extern unsafe void SelectMode(CNominalInputDlg* p0, int p1);

	// the controller's display and parameter functions
	[DllImport(NativeHalf)] internal static extern unsafe float LeseParameter(int p0, PA* p1);
	[DllImport(NativeHalf)] internal static extern void ClearOAnzUAnz();
	[DllImport(NativeHalf)] internal static extern void XDBarAnzeige();
	[DllImport(NativeHalf)] internal static extern void MessumformerStoerung();
	[DllImport(NativeHalf)] internal static extern void BIUmIntExSoll();
	[DllImport(NativeHalf)] internal static extern void FktZwangsHand();
	[DllImport(NativeHalf)] internal static extern void StatusSymbolAnzeige();
	[DllImport(NativeHalf)] internal static extern void ErrorAnzeige();

	// CRT start-up and exit
	[DllImport(NativeHalf)] internal static extern unsafe void ___CxxCallUnwindDelDtor(delegate*<void*, void> p0, void* p1);
	[DllImport(NativeHalf)] internal static extern void OnAtExit();
	[DllImport(NativeHalf)] internal static extern void _app_exit_callback();
	[DllImport(NativeHalf)] internal static extern void _exit_callback();
	[DllImport(NativeHalf)] internal static extern void ShutdownNative();
	[DllImport(NativeHalf)] internal static extern bool IsDefaultDomain();
	[DllImport(NativeHalf)] internal static extern bool IsNativeDomain();
	[DllImport(NativeHalf)] internal static extern unsafe void InitializeDomain(LanguageSupport* p0);
	[DllImport(NativeHalf)] internal static extern void HandleInitFailure();
	[DllImport(NativeHalf)] internal static extern object GetSyncObject();
	[DllImport(NativeHalf)] internal static extern void SetSyncObject(object p0);
	[DllImport(NativeHalf)] internal static extern void FreeSyncObject();

	// globals of the native half
	internal static unsafe HWND__* g_hMainWnd;
	internal static unsafe sbyte* g_Vordergrund;
	internal static unsafe sbyte* g_Hintergrund;
	internal static bool DefaultDomainInitialized;
	internal static bool NativeDomainInitialized;
	internal static bool NativeStartupDone;
	internal static int DomainRefCount;
	internal static unsafe delegate*<void>* AtExitListBegin;
	internal static unsafe delegate*<void>* AtExitListEnd;
	internal static uint AtExitListSize;
}
