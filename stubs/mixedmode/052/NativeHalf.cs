// Stand-in for the native half of the 5433 heating-controller DLL (Zenvitec5433.dll) with the MFC and
// CRT code linked into it (not in the tree): the functions this part's Module1 calls but no file
// holds, as externs of that half with the signatures the call sites fix. No logic.
using System.Runtime.InteropServices;

internal partial class Module1
{
	const string NativeHalf = "Zenvitec5433.dll";

	// message maps and runtime classes of the DLL's MFC classes
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* BitsWndMessageMap();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* EditBitsDlgMessageMap();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* SetDayDlgMessageMap();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* SetFerienDlgMessageMap();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* SetKeynumberDlgMessageMap();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* SetTimeDlgMessageMap();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* CommunicationGroupClass();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* CommunicationItemClass();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* SdcEventClass();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* SdcMonitoringFunctionClass();

	// constructors and members of the DLL's native classes
	[DllImport(NativeHalf)] internal static extern unsafe CCommunicationGroup* CommunicationGroupConstruct(CCommunicationGroup* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CCommunicationItem* CommunicationItemConstruct(CCommunicationItem* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CSdcEvent* SdcEventConstruct(CSdcEvent* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CSdcMonitoringFunction* SdcMonitoringFunctionConstruct(CSdcMonitoringFunction* p0);
	[DllImport(NativeHalf)] internal static extern unsafe void ModuleAppShutdown(CModuleApp* p0);
	// the data manager's writer for int values, beside the managed one for strings
	[DllImport(NativeHalf)] internal static extern unsafe void DataManagerWriteString(CDataManager* p0, int p1, int p2, int p3);

	// CRT
	[DllImport(NativeHalf)] internal static extern unsafe void ___CxxCallUnwindDelDtor(delegate*<void*, void> p0, void* p1);
}
