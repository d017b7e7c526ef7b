// Stand-in for the native half of the 5724 positioner DLL (Zenvitec5724.dll) with the MFC code linked
// into it (not in the tree): the functions and globals this part's Module1 calls but no file holds, as
// externs of that half with the signatures the call sites fix. No logic.
using System.Runtime.InteropServices;

internal partial class Module1
{
	const string NativeHalf = "Zenvitec5724.dll";

	// globals of the CRT start-up and exit code
	internal static bool aoi;
	internal static bool aok;
	internal static int aol;
	internal static bool aoo;
	internal static uint aos;
	internal static unsafe delegate*<void>* aot;
	internal static unsafe delegate*<void>* aou;

	// MFC and CRT functions and the members of the DLL's native classes
	[DllImport(NativeHalf)] internal static extern unsafe void _app_exit_callback();
	[DllImport(NativeHalf)] internal static extern unsafe void _exit_callback();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* apm();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* aqo();
	[DllImport(NativeHalf)] internal static extern unsafe int ase(CCriticalSection* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* asj();
	[DllImport(NativeHalf)] internal static extern unsafe void ast(CCommunicationItem* p0, ATL.ag* p1);
	[DllImport(NativeHalf)] internal static extern unsafe void ate(CCommunicationWrapper* p0, ATL.ag* p1, bq* p2);
	[DllImport(NativeHalf)] internal static extern unsafe void atg(CCommunicationWrapper* p0, ATL.ag* p1);
	[DllImport(NativeHalf)] internal static extern unsafe void ath(CCommunicationWrapper* p0, ATL.ag* p1, bq* p2);
	[DllImport(NativeHalf)] internal static extern unsafe void atk(CCommunicationWrapper* p0, ATL.ag* p1, bool p2);
	[DllImport(NativeHalf)] internal static extern unsafe void atl(CCommunicationWrapper* p0, ATL.ag* p1);
	[DllImport(NativeHalf)] internal static extern unsafe void* awz();
	[DllImport(NativeHalf)] internal static extern unsafe void axx(void* p0, int p1);
	[DllImport(NativeHalf)] internal static extern unsafe void aza(CModuleApp* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* bad();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* bbs();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* bgu();
	[DllImport(NativeHalf)] internal static extern unsafe bool bhv();
	[DllImport(NativeHalf)] internal static extern unsafe bool bhw();
	[DllImport(NativeHalf)] internal static extern unsafe void bhy();
	[DllImport(NativeHalf)] internal static extern unsafe void bim(b.LanguageSupport* p0);
	[DllImport(NativeHalf)] internal static extern unsafe void bip();
	[DllImport(NativeHalf)] internal static extern unsafe void bjb(object p0);
	[DllImport(NativeHalf)] internal static extern unsafe object bjc();
	[DllImport(NativeHalf)] internal static extern unsafe void bjd();
	[DllImport(NativeHalf)] internal static extern unsafe CStringArray* makeStringArray(string[] p0);
}
