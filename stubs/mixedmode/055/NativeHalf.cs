// Stand-in for the native half of the mixed-mode DLL Zenvitec5579.dll (its own C++ code and the MFC,
// Win32, CRT and GDI+ code it links), which is not here: the members Module1 calls and no file holds,
// as externs with the signatures the call sites fix, and the native globals it reads. The externs
// name the DLL itself; calling one throws here.
using System.Runtime.InteropServices;
using ATL;
using Gdiplus;

internal unsafe partial class Module1
{
	internal const string NativeHalf = "Zenvitec5579.dll";

	internal static int bRelais_TLP_CP_Zuordnung_gl;
	internal static int g_intExtKurzAdap;
	internal static int g_intStartZeit;
	internal static int g_intStopZeit;
	internal static int g_intStopZeitt_140;
	internal static int g_intStopZeitt_150;
	internal static int g_intStopZeitt_160;
	internal static int g_intStopZeitt_170;
	internal static int g_intStopZeitt_180;
	internal static int g_intStopZeitt_190;
	[DllImport(NativeHalf)] internal static extern void AfxThrowInvalidArgException();
	[DllImport(NativeHalf)] internal static extern void AfxThrowMemoryException();
	[DllImport(NativeHalf)] internal static extern void AfxThrowOleException(int p1);
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* ama();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* amt();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* anc();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* ant();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* aoe();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* aom();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* aoz();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* apl();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* apv();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* aqf();
	[DllImport(NativeHalf)] internal static extern void arn(CImage* i);
	[DllImport(NativeHalf)] internal static extern void art(CImage* i);
	[DllImport(NativeHalf)] internal static extern void ayy(CObject5579* i, int p1);
	[DllImport(NativeHalf)] internal static extern int azr(CObject5579* i, int p1);
	[DllImport(NativeHalf)] internal static extern void bfr(CObject5579_130* i, int p1);
	[DllImport(NativeHalf)] internal static extern int BitBlt(HDC__* p1, int p2, int p3, int p4, int p5, int p6, int p7, int p8, uint p9);
	[DllImport(NativeHalf)] internal static extern void bmq(CObject5579_140* i, int p1);
	[DllImport(NativeHalf)] internal static extern void bua(CObject5579_150* i, int p1);
	[DllImport(NativeHalf)] internal static extern void cbm(CObject5579_160* i, int p1);
	[DllImport(NativeHalf)] internal static extern bool cby(CObject5579_160* i, int p1);
	[DllImport(NativeHalf)] internal static extern void ciy(CObject5579_170* i, int p1);
	[DllImport(NativeHalf)] internal static extern void cqk(CObject5579_180* i, int p1);
	[DllImport(NativeHalf)] internal static extern void cyj(CObject5579_190* i, int p1);
	[DllImport(NativeHalf)] internal static extern int czi(CObject5579_190* i, int p1);
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* dav();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* dbe();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* dbm();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* dbz();
	[DllImport(NativeHalf)] internal static extern void DDX_CBIndex(CDataExchange* pDX, int p1, int* p2);
	[DllImport(NativeHalf)] internal static extern void DDX_Check(CDataExchange* pDX, int p1, int* p2);
	[DllImport(NativeHalf)] internal static extern void DDX_Control(CDataExchange* pDX, int p1, CWnd* p2);
	[DllImport(NativeHalf)] internal static extern void DDX_Text(CDataExchange* pDX, int p1, CString* p2);
	[DllImport(NativeHalf)] internal static extern void DDX_Text(CDataExchange* pDX, int p1, uint* p2);
	[DllImport(NativeHalf)] internal static extern void DDX_Text(CDataExchange* pDX, int p1, int* p2);
	[DllImport(NativeHalf)] internal static extern void DDX_Text(CDataExchange* pDX, int p1, ad* p2);
	[DllImport(NativeHalf)] internal static extern void delete(void* p1);
	/// <summary>
	/// DeleteObject in Win32 lives in gdi32 and returns a BOOL that is nonzero on success; this
	/// extern returns nothing.
	/// </summary>
	[DllImport(NativeHalf)] internal static extern void DeleteObject(void* p1);
	[DllImport(NativeHalf)] internal static extern void dfs(CDataManager* dataMngr, int p1);
	[DllImport(NativeHalf)] internal static extern int dfu(CDataManager* dataMngr);
	[DllImport(NativeHalf)] internal static extern void dgb(CDataManager* dataMngr, int p1);
	[DllImport(NativeHalf)] internal static extern void dla(CWnd* i);
	[DllImport(NativeHalf)] internal static extern CButton* dlz(CWnd* i, int p1);
	[DllImport(NativeHalf)] internal static extern void dmb(CWnd* i, int p1);
	[DllImport(NativeHalf)] internal static extern void dme(CDialog* i);
	[DllImport(NativeHalf)] internal static extern void dml(CDialog* i);
	[DllImport(NativeHalf)] internal static extern void dmn(CWnd* i, int p1);
	[DllImport(NativeHalf)] internal static extern CRuntimeClass* dmo();
	[DllImport(NativeHalf)] internal static extern int dmp(CDialog* i);
	[DllImport(NativeHalf)] internal static extern void dmx(CObList* i);
	[DllImport(NativeHalf)] internal static extern __POSITION* dnt(CObList* i, CObject* p1);
	/// <summary>
	/// EnableWindow in Win32 lives in user32, takes an HWND and returns a BOOL telling whether the
	/// window was disabled before; this extern takes an int and returns nothing.
	/// </summary>
	[DllImport(NativeHalf)] internal static extern void EnableWindow(int p1, int p2);
	[DllImport(NativeHalf)] internal static extern void free(void* p1);
	/// <summary>
	/// GdipDeleteGraphics in the GDI+ flat API lives in gdiplus.dll, takes a GpGraphics pointer and
	/// returns a GpStatus; this extern takes a void pointer and returns nothing.
	/// </summary>
	[DllImport(NativeHalf)] internal static extern void GdipDeleteGraphics(void* p1);
	[DllImport(NativeHalf)] internal static extern Status GdipDrawImageI(void* p1, GpImage* p2, int p3, int p4);
	[DllImport(NativeHalf)] internal static extern int SendMessageW(int p1, int p2, uint p3, int p4);
	[DllImport(NativeHalf)] internal static extern int SendMessageW(int p1, int p2, int p3, char* p4);
	[DllImport(NativeHalf)] internal static extern int SendMessageW(int p1, int p2, int p3, int p4);
	[DllImport(NativeHalf)] internal static extern int SendMessageW(HWND__* p1, int p2, int p3, int p4);
	[DllImport(NativeHalf)] internal static extern int SendMessageW(HWND__* p1, uint p2, uint p3, int p4);
	[DllImport(NativeHalf)] internal static extern HDC__* CreateCompatibleDC(HDC__* hdc);
	[DllImport(NativeHalf)] internal static extern void aqt();
}
