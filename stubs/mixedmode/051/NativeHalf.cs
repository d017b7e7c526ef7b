// Stand-in for the native half of the 5431 heating-controller DLL (Zenvitec5431.dll) with the MFC and
// CRT code linked into it (not in the tree): the functions and globals this part's Module1 calls but
// no file holds, as externs of that half with the signatures the call sites fix. No logic.
using System.Runtime.InteropServices;

internal partial class Module1
{
	const string NativeHalf = "Zenvitec5431.dll";

	// message maps and runtime classes of the DLL's MFC classes
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* ady();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* aio();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* amr();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* ana();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* anj();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* ans();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* afi();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* agc();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* alw();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* ame();

	// constructors and members of the DLL's native classes
	[DllImport(NativeHalf)] internal static extern unsafe CCommunicationGroup* afl(CCommunicationGroup* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CCommunicationItem* agf(CCommunicationItem* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CSdcEvent* alz(CSdcEvent* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CSdcMonitoringFunction* amh(CSdcMonitoringFunction* p0);
	[DllImport(NativeHalf)] internal static extern unsafe void ahb(CDataManager* p0, int p1, int p2, int p3);
	[DllImport(NativeHalf)] internal static extern void aff();

	// CRT start-up and exit
	[DllImport(NativeHalf)] internal static extern unsafe void ___CxxCallUnwindDelDtor(delegate*<void*, void> p0, void* p1);
	[DllImport(NativeHalf)] internal static extern void _app_exit_callback();
	[DllImport(NativeHalf)] internal static extern void _exit_callback();
	[DllImport(NativeHalf)] internal static extern bool apm();
	[DllImport(NativeHalf)] internal static extern bool apn();
	[DllImport(NativeHalf)] internal static extern void app();
	[DllImport(NativeHalf)] internal static extern unsafe void aqd(b.LanguageSupport* p0);
	[DllImport(NativeHalf)] internal static extern void aqg();
	[DllImport(NativeHalf)] internal static extern void aqs(object p0);
	[DllImport(NativeHalf)] internal static extern object aqt();
	[DllImport(NativeHalf)] internal static extern void aqu();

	// globals of the native half
	internal static bool adc;
	internal static bool adf;
	internal static bool adj;
	internal static int adg;
	internal static unsafe delegate*<void>* ado;
	internal static unsafe delegate*<void>* adp;
	internal static uint adn;
}
