// Stand-in for the native half of the MibeTor controller DLL (MibeTor.dll) with the MFC and CRT code
// linked into it (not in the tree): the functions and globals this part's Module1 calls but no file
// holds, as externs of that half with the signatures the call sites fix. The controller connection's
// functions (first group) are served by stubs/native/MibeTor (libMibeTor.so, see dllmap.config);
// the others are declared only.
using System.Runtime.InteropServices;
using System.Text;
using ATL;

internal partial class Module1
{
	const string NativeHalf = "MibeTor.dll";

	// the controller connection (CConnection): create and delete, line and controller address,
	// open (aoh), answers (aoj), answer ready on a Modbus line (aon), close (apn), items, last error
	[DllImport(NativeHalf)] internal static extern unsafe CConnection* NewConnection();
	[DllImport(NativeHalf)] internal static extern unsafe void DeleteConnection(CConnection* p0);
	[DllImport(NativeHalf)] internal static extern unsafe void SetComPort(CConnection* p0, int nComPort, int nBaudRate);
	[DllImport(NativeHalf)] internal static extern unsafe int SetControllerAddress(CConnection* p0, int nAddress);
	[DllImport(NativeHalf)] internal static extern unsafe int aoh(CConnection* p0);
	[DllImport(NativeHalf)] internal static extern unsafe int aoj(CConnection* p0);
	[DllImport(NativeHalf)] internal static extern unsafe int aon(CConnection* p0);
	[DllImport(NativeHalf)] internal static extern unsafe void apn(CConnection* p0);
	[DllImport(NativeHalf)] internal static extern unsafe int ReadItem(CConnection* p0, string strItem, StringBuilder strData, int nSize);
	[DllImport(NativeHalf)] internal static extern unsafe int WriteItem(CConnection* p0, string strItem, string strData);
	[DllImport(NativeHalf)] internal static extern unsafe uint GetConnectionError(CConnection* p0);

	// CString copy and release (ATL.MemoryBlock)
	[DllImport(NativeHalf)] internal static extern unsafe void bkb(MemoryBlock* p0, MemoryBlock* p1);
	[DllImport(NativeHalf)] internal static extern unsafe void bkg(MemoryBlock* p0);

	// MFC: critical section, items, archives, sorted arrays, COM pointers, poll timer
	[DllImport(NativeHalf)] internal static extern unsafe int asq(CCriticalSection* p0);
	[DllImport(NativeHalf)] internal static extern unsafe void ata(CCommunicationItem* p0, MemoryBlock* p1);
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* atf();
	[DllImport(NativeHalf)] internal static extern unsafe int awl(CSortOnlineArray* p0, int p1);
	[DllImport(NativeHalf)] internal static extern unsafe int awx(CSortStringArray* p0, int p1);
	[DllImport(NativeHalf)] internal static extern unsafe void ayy(eh* p0, int p1);
	[DllImport(NativeHalf)] internal static extern unsafe void azb(ei* p0);
	[DllImport(NativeHalf)] internal static extern unsafe void azd(ei* p0, IUnknown* p1);
	[DllImport(NativeHalf)] internal static extern unsafe void aze(ComPointer* p0);
	[DllImport(NativeHalf)] internal static extern unsafe void azf(ComPointer* p0);
	[DllImport(NativeHalf)] internal static extern unsafe void azl(CThreadTimer* p0);

	// the controller's register protocol (CRegKomWrapper held as an int, CReglerKomm)
	[DllImport(NativeHalf)] internal static extern unsafe int avj(int p0, ushort p1, ushort* p2);
	[DllImport(NativeHalf)] internal static extern unsafe int avp(int p0, ushort p1, int p2, ushort* p3);
	[DllImport(NativeHalf)] internal static extern unsafe int avq(int p0, ushort p1, ushort* p2);
	[DllImport(NativeHalf)] internal static extern unsafe int avs(int p0, ushort p1, byte* p2);
	[DllImport(NativeHalf)] internal static extern unsafe int avz(int p0, ushort p1, int p2, ushort* p3);
	[DllImport(NativeHalf)] internal static extern unsafe void azu(CReglerKomm* p0, int p1);
	[DllImport(NativeHalf)] internal static extern unsafe int azv(CReglerKomm* p0);
	[DllImport(NativeHalf)] internal static extern unsafe void bad(CReglerKomm* p0, ushort p1);
	[DllImport(NativeHalf)] internal static extern unsafe void bae(CReglerKomm* p0, ushort p1, ushort p2);
	[DllImport(NativeHalf)] internal static extern unsafe int baf(CReglerKomm* p0);
	[DllImport(NativeHalf)] internal static extern unsafe int bag(CReglerKomm* p0, ushort* p1, ushort p2);
	[DllImport(NativeHalf)] internal static extern unsafe void bai(CReglerKomm* p0, ushort p1, ushort p2, ushort* p3);
	[DllImport(NativeHalf)] internal static extern unsafe sbyte baj(CReglerKomm* p0);
	[DllImport(NativeHalf)] internal static extern unsafe void bak(CReglerKomm* p0, ushort p1, ushort p2);
	[DllImport(NativeHalf)] internal static extern unsafe sbyte bal(CReglerKomm* p0);
	[DllImport(NativeHalf)] internal static extern unsafe void bap(CReglerKomm* p0, ushort p1);
	[DllImport(NativeHalf)] internal static extern unsafe sbyte baq(CReglerKomm* p0);
	[DllImport(NativeHalf)] internal static extern unsafe void bat(CReglerKomm* p0, ushort p1, byte p2);
	[DllImport(NativeHalf)] internal static extern unsafe sbyte bau(CReglerKomm* p0);

	// the serial line (CKommBase, SeriellKomm)
	[DllImport(NativeHalf)] internal static extern unsafe void bbm(CKommBase* p0);
	[DllImport(NativeHalf)] internal static extern unsafe void bem(SeriellKomm* p0);
	[DllImport(NativeHalf)] internal static extern unsafe short bep(SeriellKomm* p0);
	[DllImport(NativeHalf)] internal static extern unsafe byte bes(SeriellKomm* p0);
	[DllImport(NativeHalf)] internal static extern unsafe void bev(SeriellKomm* p0);
	[DllImport(NativeHalf)] internal static extern unsafe byte bew(SeriellKomm* p0, byte p1);
	[DllImport(NativeHalf)] internal static extern unsafe byte bez(SeriellKomm* p0, uint p1);
	[DllImport(NativeHalf)] internal static extern unsafe void bfa(SeriellKomm* p0);
	[DllImport(NativeHalf)] internal static extern unsafe void bfb(SeriellKomm* p0);
	[DllImport(NativeHalf)] internal static extern unsafe byte bff(SeriellKomm* p0);
	[DllImport(NativeHalf)] internal static extern unsafe byte bfg(SeriellKomm* p0);
	[DllImport(NativeHalf)] internal static extern unsafe byte bfh(SeriellKomm* p0);
	[DllImport(NativeHalf)] internal static extern unsafe byte bfi(SeriellKomm* p0);

	// CRT start-up and exit
	[DllImport(NativeHalf)] internal static extern void _app_exit_callback();
	[DllImport(NativeHalf)] internal static extern void _exit_callback();
	[DllImport(NativeHalf)] internal static extern bool bgm();
	[DllImport(NativeHalf)] internal static extern bool bgn();
	[DllImport(NativeHalf)] internal static extern void bgq();
	[DllImport(NativeHalf)] internal static extern unsafe void bhe(b.LanguageSupport* p0);
	[DllImport(NativeHalf)] internal static extern void bhh();
	[DllImport(NativeHalf)] internal static extern void bhu(object p0);
	[DllImport(NativeHalf)] internal static extern object bhv();
	[DllImport(NativeHalf)] internal static extern void bhw();

	// globals of the native half
	internal static int g_bDirect;
	internal static bool amq;
	internal static bool amr;
	internal static bool ams;
	internal static int amt;
	internal static bool anb;
	internal static uint ang;
	internal static unsafe delegate*<void>* anh;
	internal static unsafe delegate*<void>* ani;
	internal static uint __native_dllmain_reason;
	internal static uint __native_vcclrit_reason;
	internal static __enative_startup_state __native_startup_state;
}
