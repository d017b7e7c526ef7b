// Stand-in for the native half of the mixed-mode DLL Zenvitec5575.dll (its own C++ code and the MFC,
// Win32, CRT and GDI+ code it links), which is not here: the members Module1 calls and no file holds,
// as externs with the signatures the call sites fix. The externs name the DLL itself; calling one
// throws here.
using System.Runtime.InteropServices;
using ATL;

internal unsafe partial class Module1
{
	internal const string NativeHalf = "Zenvitec5575.dll";

	[DllImport(NativeHalf)] internal static extern void AfxThrowInvalidArgException();
	[DllImport(NativeHalf)] internal static extern void AfxThrowMemoryException();
	[DllImport(NativeHalf)] internal static extern void AfxThrowOleException(int p1);
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* aht();
	[DllImport(NativeHalf)] internal static extern int aif(CDialog* i, int p1, CWnd* p2);
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* aim();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* aiw();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* ajf();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* aju();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* akf();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* akn();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* ala();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* alm();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* alw();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* amg();
	[DllImport(NativeHalf)] internal static extern void aqy(CObject5575* i, int p1);
	[DllImport(NativeHalf)] internal static extern bool aqz(CObject5575* i, int p1);
	[DllImport(NativeHalf)] internal static extern bool ara(CObject5575* i, int p1);
	[DllImport(NativeHalf)] internal static extern bool arb(CObject5575* i, int p1);
	[DllImport(NativeHalf)] internal static extern bool ard(CObject5575* i, int p1);
	[DllImport(NativeHalf)] internal static extern bool arg(CObject5575* i, int p1);
	[DllImport(NativeHalf)] internal static extern byte arq(CObject5575* i, int p1);
	[DllImport(NativeHalf)] internal static extern int ast(CObject5575_130* i, int p1, byte* p2);
	[DllImport(NativeHalf)] internal static extern int asy(CObject5575_130* i, int p1, int p2);
	[DllImport(NativeHalf)] internal static extern void auw(CObject5575_130* i, int p1);
	[DllImport(NativeHalf)] internal static extern void ayy(CObject5575_140* i, int p1);
	[DllImport(NativeHalf)] internal static extern bool azs(CObject5575_140* i, int p1);
	[DllImport(NativeHalf)] internal static extern void bdh(CObject5575_150* i, int p1);
	[DllImport(NativeHalf)] internal static extern void bhs(CObject5575_170* i, int p1);
	[DllImport(NativeHalf)] internal static extern bool bmr(CObject5575_180* i, int p1);
	[DllImport(NativeHalf)] internal static extern bool bmu(CObject5575_180* i, int p1);
	[DllImport(NativeHalf)] internal static extern bool bmv(CObject5575_180* i, int p1);
	[DllImport(NativeHalf)] internal static extern bool bmy(CObject5575_180* i, int p1);
	[DllImport(NativeHalf)] internal static extern void bqp(CObject5575_190* i, int p1);
	[DllImport(NativeHalf)] internal static extern bool brg(CObject5575_190* i, int p1);
	[DllImport(NativeHalf)] internal static extern bool brh(CObject5575_190* i, int p1);
	[DllImport(NativeHalf)] internal static extern byte bri(CObject5575_190* i, int p1);
	[DllImport(NativeHalf)] internal static extern bool brk(CObject5575_190* i, int p1);
	[DllImport(NativeHalf)] internal static extern void bvs(CDataManager* dataMngr, int p1);
	[DllImport(NativeHalf)] internal static extern int bvu(CDataManager* dataMngr);
	[DllImport(NativeHalf)] internal static extern void bvz(CDataManager* dataMngr, int p1);
	[DllImport(NativeHalf)] internal static extern void bwa(CDataManager* dataMngr, int p1);
	[DllImport(NativeHalf)] internal static extern void caz(CWnd* i);
	[DllImport(NativeHalf)] internal static extern CButton* cby(CWnd* i, int p1);
	[DllImport(NativeHalf)] internal static extern void cca(CWnd* i, int p1);
	[DllImport(NativeHalf)] internal static extern void cch(CDialog* i);
	[DllImport(NativeHalf)] internal static extern void ccp(CWnd* i, int p1);
	[DllImport(NativeHalf)] internal static extern CRuntimeClass* ccq();
	[DllImport(NativeHalf)] internal static extern int ccr(CDialog* i);
	[DllImport(NativeHalf)] internal static extern void ccz(CObList* i);
	[DllImport(NativeHalf)] internal static extern __POSITION* cdu(CObList* i, CObject* p1);
	[DllImport(NativeHalf)] internal static extern void DDV_ValidChars(CDataExchange* pDX, ad* p1, int p2);
	[DllImport(NativeHalf)] internal static extern void DDX_Control(CDataExchange* pDX, int p1, CWnd* p2);
	[DllImport(NativeHalf)] internal static extern void DDX_Text(CDataExchange* pDX, int p1, ad* p2);
	[DllImport(NativeHalf)] internal static extern void DDX_Text(CDataExchange* pDX, int p1, uint* p2);
	[DllImport(NativeHalf)] internal static extern void delete(void* p1);
	/// <summary>
	/// DeleteObject in Win32 lives in gdi32 and returns a BOOL that is nonzero on success; this
	/// extern returns nothing and takes a uint rather than an HGDIOBJ.
	/// </summary>
	[DllImport(NativeHalf)] internal static extern void DeleteObject(uint p1);
	/// <summary>
	/// EnableWindow in Win32 lives in user32, takes an HWND and returns a BOOL telling whether the
	/// window was disabled before; this extern takes an int and returns nothing.
	/// </summary>
	[DllImport(NativeHalf)] internal static extern void EnableWindow(int p1, int p2);
	[DllImport(NativeHalf)] internal static extern bool mitZP(int p1, int p2);
	[DllImport(NativeHalf)] internal static extern void AppendModbusCount(CDataManager* dataMngr, int p1);
	[DllImport(NativeHalf)] internal static extern void AppendModbusData(CDataManager* dataMngr, int p1);
	[DllImport(NativeHalf)] internal static extern void CheckAnlage(CObject5575_180* i, int p1);
	[DllImport(NativeHalf)] internal static extern int SendMessageW(int p1, uint p2, uint p3, int p4);
	[DllImport(NativeHalf)] internal static extern int SendMessageW(int p1, uint p2, uint p3, char* p4);
	[DllImport(NativeHalf)] internal static extern void amr();
}
