// Stand-in for the native half of the 3374 actuator DLL (Zenvitec3374.dll) with the MFC and CRT code
// linked into it (not in the tree): the functions and globals this part's Module1 calls but no file
// holds, as externs of that half with the signatures the call sites fix. No logic.
using System.Runtime.InteropServices;

internal partial class Module1
{
	const string NativeHalf = "Zenvitec3374.dll";

	// message maps and runtime classes of the DLL's MFC classes
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* ahy();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* ajg();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* akb();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* ans();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* aps();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* asm();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* ath();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* aks();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* alk();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* anz();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* apj();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* atr();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* aua();

	// constructors and members of the DLL's native classes
	[DllImport(NativeHalf)] internal static extern unsafe CCommunicationGroup* akv(CCommunicationGroup* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CCommunicationItem* aln(CCommunicationItem* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CGraph* aoc(CGraph* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CGraphView* apm(CGraphView* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CSdcEvent* atu(CSdcEvent* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CSdcMonitoringFunction* aud(CSdcMonitoringFunction* p0);
	[DllImport(NativeHalf)] internal static extern unsafe void ajp(CAlignementMotorDlg* p0);
	[DllImport(NativeHalf)] internal static extern unsafe int aor(CGraph* p0, int p1, tagDPOINT p2, int p3);
	[DllImport(NativeHalf)] internal static extern unsafe void asy(CEditNumber* p0, NativeInterop.NativeHandle* p1);
	[DllImport(NativeHalf)] internal static extern unsafe void ata(CEditNumber* p0);
	[DllImport(NativeHalf)] internal static extern void ahq();

	// CRT start-up and exit
	[DllImport(NativeHalf)] internal static extern unsafe void ___CxxCallUnwindDelDtor(delegate*<void*, void> p0, void* p1);
	[DllImport(NativeHalf)] internal static extern void _app_exit_callback();
	[DllImport(NativeHalf)] internal static extern void _exit_callback();
	[DllImport(NativeHalf)] internal static extern bool avm();
	[DllImport(NativeHalf)] internal static extern bool avn();
	[DllImport(NativeHalf)] internal static extern void avp();
	[DllImport(NativeHalf)] internal static extern unsafe void awd(c.LanguageSupport* p0);
	[DllImport(NativeHalf)] internal static extern void awg();
	[DllImport(NativeHalf)] internal static extern void aws(object p0);
	[DllImport(NativeHalf)] internal static extern object awt();
	[DllImport(NativeHalf)] internal static extern void awu();

	// globals of the native half
	internal static unsafe HBRUSH__* wp;
	internal static bool agw;
	internal static bool agy;
	internal static bool ahc;
	internal static int agz;
	internal static unsafe delegate*<void>* ahh;
	internal static unsafe delegate*<void>* ahi;
	internal static uint ahg;
}
