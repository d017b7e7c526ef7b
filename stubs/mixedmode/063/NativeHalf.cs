// Stand-in for the native half of the memory-pen DLL (ZenvitecMemoryPen.dll) with the MFC and CRT code
// linked into it (not in the tree): the functions and globals this part's Module1 calls but no file
// holds, as externs of that half with the signatures the call sites fix. No logic.
using System.Runtime.InteropServices;
using Native.Interop;

internal partial class Module1
{
	const string NativeHalf = "ZenvitecMemoryPen.dll";

	// message maps and runtime classes of the DLL's MFC classes
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* abn();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* agm();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* ahf();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* ahs();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* aih();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* aay();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* acf();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* yq();

	// constructors of the DLL's native classes
	[DllImport(NativeHalf)] internal static extern unsafe CCommunicationItem* abb(CCommunicationItem* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CDataItemLogging* aci(CDataItemLogging* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CClientItem* yt(CClientItem* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CClientItem* yt(CClientItem* p0, NativeValue* p1);

	// the serial port's lines and the bus over them (physical and application layer)
	[DllImport(NativeHalf)] internal static extern unsafe int aio(CPhysicalLayer* p0, int p1, int p2, int p3, int p4, int p5);
	[DllImport(NativeHalf)] internal static extern unsafe void aje(CPhysicalLayer* p0);
	[DllImport(NativeHalf)] internal static extern unsafe void aja(CPhysicalLayer* p0, int p1);
	[DllImport(NativeHalf)] internal static extern unsafe void ajb(CPhysicalLayer* p0, int p1);
	[DllImport(NativeHalf)] internal static extern unsafe int ajc(CPhysicalLayer* p0, uint p1);
	[DllImport(NativeHalf)] internal static extern unsafe int yf(CApplicationLayer* p0, uint p1, byte* p2, int p3);
	[DllImport(NativeHalf)] internal static extern unsafe ushort yj(CApplicationLayer* p0, byte* p1, int p2);

	// the memory-pen client and its items
	[DllImport(NativeHalf)] internal static extern unsafe CClientMemoryPen* zb();
	[DllImport(NativeHalf)] internal static extern unsafe int zh(CClientMemoryPen* p0);
	[DllImport(NativeHalf)] internal static extern unsafe int zi(CClientMemoryPen* p0, NativeValue* p1, NativeValue* p2);
	[DllImport(NativeHalf)] internal static extern unsafe int zk(CClientMemoryPen* p0, NativeValue* p1, NativeValue* p2);
	[DllImport(NativeHalf)] internal static extern unsafe int zs(CClientMemoryPen* p0, NativeValue* p1);
	[DllImport(NativeHalf)] internal static extern unsafe void zt(CClientMemoryPen* p0);
	[DllImport(NativeHalf)] internal static extern unsafe int zu(CClientMemoryPen* p0, int p1, int* p2);
	[DllImport(NativeHalf)] internal static extern unsafe void aab(CClientMemoryPen* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CStringArray* makeStringArray(string[] p0);

	// CRT start-up and exit
	[DllImport(NativeHalf)] internal static extern unsafe void ___CxxCallUnwindDelDtor(delegate*<void*, void> p0, void* p1);
	[DllImport(NativeHalf)] internal static extern void acz();
	[DllImport(NativeHalf)] internal static extern void _app_exit_callback();
	[DllImport(NativeHalf)] internal static extern void _exit_callback();
	[DllImport(NativeHalf)] internal static extern bool akj();
	[DllImport(NativeHalf)] internal static extern bool akk();
	[DllImport(NativeHalf)] internal static extern void akm();
	[DllImport(NativeHalf)] internal static extern unsafe void ala(b.LanguageSupport* p0);
	[DllImport(NativeHalf)] internal static extern void ald();
	[DllImport(NativeHalf)] internal static extern void alp(object p0);
	[DllImport(NativeHalf)] internal static extern object alq();
	[DllImport(NativeHalf)] internal static extern void alr();

	// globals of the native half
	internal static byte readFlag = 1; // the read bit of the bus's control byte
	internal static bool jy;
	internal static int pt;
	internal static int pu;
	internal static bool sc;
	internal static bool xf;
	internal static bool xh;
	internal static bool xl;
	internal static int xi;
	internal static unsafe delegate*<void>* xq;
	internal static unsafe delegate*<void>* xr;
	internal static uint xp;
}
