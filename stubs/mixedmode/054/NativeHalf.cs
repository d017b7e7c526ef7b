// Stand-in for the native half of the mixed-mode DLL Zenvitec5576.dll (its own C++ code and the MFC,
// Win32, CRT and GDI+ code it links), which is not here: the members Module1 calls and no file holds,
// as externs with the signatures the call sites fix, and the native globals it reads. The externs
// name the DLL itself; calling one throws here.
using System.Runtime.InteropServices;
using ATL;
using Gdiplus;

internal unsafe partial class Module1
{
	internal const string NativeDll = "Zenvitec5576.dll";

	internal static int g_intStopZeit_140;
	internal static int g_intStopZeit_150;
	internal static int g_intStopZeit_160;
	internal static int g_intStopZeit_170;
	internal static int g_intStopZeit_180;
	internal static int g_intStopZeit_190;

	[DllImport(NativeDll)] internal static extern void AfxThrowInvalidArgException();
	[DllImport(NativeDll)] internal static extern void AfxThrowMemoryException();
	[DllImport(NativeDll)] internal static extern void AfxThrowOleException(int p1);
	[DllImport(NativeDll)] internal static extern AFX_MSGMAP* all();
	[DllImport(NativeDll)] internal static extern AFX_MSGMAP* ame();
	[DllImport(NativeDll)] internal static extern AFX_MSGMAP* amo();
	[DllImport(NativeDll)] internal static extern AFX_MSGMAP* anh();
	[DllImport(NativeDll)] internal static extern AFX_MSGMAP* ans();
	[DllImport(NativeDll)] internal static extern AFX_MSGMAP* aob();
	[DllImport(NativeDll)] internal static extern AFX_MSGMAP* aot();
	[DllImport(NativeDll)] internal static extern AFX_MSGMAP* apf();
	[DllImport(NativeDll)] internal static extern AFX_MSGMAP* app();
	[DllImport(NativeDll)] internal static extern AFX_MSGMAP* apz();
	[DllImport(NativeDll)] internal static extern void arh(CImage* i);
	[DllImport(NativeDll)] internal static extern void arn(CImage* i);
	[DllImport(NativeDll)] internal static extern void auj(CObject5576* i, int p1, int p2, int p3);
	[DllImport(NativeDll)] internal static extern int axq(CObject5576* i, int p1);
	[DllImport(NativeDll)] internal static extern int bkl(CObject5576_150* i, int p1, byte* p2);
	[DllImport(NativeDll)] internal static extern void bnh(CObject5576_150* i, int p1);
	[DllImport(NativeDll)] internal static extern void bta(CObject5576_160* i, int p1);
	[DllImport(NativeDll)] internal static extern void byt(CObject5576_170* i, int p1);
	[DllImport(NativeDll)] internal static extern bool bzb(CObject5576_170* i, int p1);
	[DllImport(NativeDll)] internal static extern int bzl(CObject5576_170* i, int p1);
	[DllImport(NativeDll)] internal static extern void cem(CObject5576_180* i, int p1);
	[DllImport(NativeDll)] internal static extern bool cen(CObject5576_180* i, int p1);
	[DllImport(NativeDll)] internal static extern bool ceo(CObject5576_180* i, int p1);
	[DllImport(NativeDll)] internal static extern bool cep(CObject5576_180* i, int p1);
	[DllImport(NativeDll)] internal static extern bool cer(CObject5576_180* i, int p1);
	[DllImport(NativeDll)] internal static extern void ckm(CObject5576_190* i, int p1);
	[DllImport(NativeDll)] internal static extern AFX_MSGMAP* cmr();
	[DllImport(NativeDll)] internal static extern AFX_MSGMAP* cna();
	[DllImport(NativeDll)] internal static extern AFX_MSGMAP* cnj();
	[DllImport(NativeDll)] internal static extern AFX_MSGMAP* cnx();
	[DllImport(NativeDll)] internal static extern AFX_MSGMAP* cra();
	[DllImport(NativeDll)] internal static extern void crz(CDataManager* dataMngr, int p1);
	[DllImport(NativeDll)] internal static extern void cwv(CWnd* i);
	[DllImport(NativeDll)] internal static extern void cxw(CWnd* i, int p1);
	[DllImport(NativeDll)] internal static extern int cxy(CDialog* i);
	[DllImport(NativeDll)] internal static extern void cya(CDialog* i);
	[DllImport(NativeDll)] internal static extern void cyh(CDialog* i);
	[DllImport(NativeDll)] internal static extern void cyj(CWnd* i, int p1);
	[DllImport(NativeDll)] internal static extern CRuntimeClass* cyk();
	[DllImport(NativeDll)] internal static extern __POSITION* cyr(CObList* i, CObject* p1);
	[DllImport(NativeDll)] internal static extern void cys(CObList* i);
	[DllImport(NativeDll)] internal static extern __POSITION* czo(CObList* i, CObject* p1);
	[DllImport(NativeDll)] internal static extern int czs(CWinApp* i);
	[DllImport(NativeDll)] internal static extern void czt(CWinApp* i);
	[DllImport(NativeDll)] internal static extern void DDX_CBIndex(CDataExchange* pDX, int p1, int* p2);
	[DllImport(NativeDll)] internal static extern void DDX_Check(CDataExchange* pDX, int p1, int* p2);
	[DllImport(NativeDll)] internal static extern void DDX_Control(CDataExchange* pDX, int p1, CWnd* p2);
	[DllImport(NativeDll)] internal static extern void DDX_Text(CDataExchange* pDX, int p1, CString* p2);
	[DllImport(NativeDll)] internal static extern void DDX_Text(CDataExchange* pDX, int p1, uint* p2);
	[DllImport(NativeDll)] internal static extern void DDX_Text(CDataExchange* pDX, int p1, int* p2);
	[DllImport(NativeDll)] internal static extern void DDX_Text(CDataExchange* pDX, int p1, ad* p2);
	[DllImport(NativeDll)] internal static extern void delete(void* p1);
	[DllImport(NativeDll)] internal static extern void DeleteObject(HBITMAP__* p1);
	[DllImport(NativeDll)] internal static extern void EnableWindow(HWND__* p1, int p2);
	[DllImport(NativeDll)] internal static extern int ExMEdata_read(CDataManager* dataMngr);
	[DllImport(NativeDll)] internal static extern void ExMEdata_write(CDataManager* dataMngr, int p1);
	[DllImport(NativeDll)] internal static extern void ExMEmata_write(CDataManager* dataMngr, int p1);
	[DllImport(NativeDll)] internal static extern int azl(CObject5576_130* i, int p1, byte* p2);
	[DllImport(NativeDll)] internal static extern int azq(CObject5576_130* i, int p1, int p2);
	[DllImport(NativeDll)] internal static extern void bcf(CObject5576_130* i, int p1);
	[DllImport(NativeDll)] internal static extern bool bhz(CObject5576_140* i, int p1);
	[DllImport(NativeDll)] internal static extern void SetThreadLocale(uint p1);
	[DllImport(NativeDll)] internal static extern int StretchBlt(HDC__* p1, int p2, int p3, int p4, int p5, HDC__* p6, int p7, int p8, int p9, int p10, uint p11);
	[DllImport(NativeDll)] internal static extern void checkKarte(void* i, int anlage);
	[DllImport(NativeDll)] internal static extern AFX_MODULE_STATE* AfxGetModuleState();
	[DllImport(NativeDll)] internal static extern char* cwk(int p1);
	[DllImport(NativeDll)] internal static extern double _wtof(char* str);
	[DllImport(NativeDll)] internal static extern CWnd* cxu(CWnd* i, int nID);
	[DllImport(NativeDll)] internal static extern int SendMessageW(HWND__* hWnd, uint msg, uint wParam, int lParam);
	[DllImport(NativeDll)] internal static extern int SendMessageW(HWND__* hWnd, uint msg, uint wParam, char* lParam);
	[DllImport(NativeDll)] internal static extern HDC__* CreateCompatibleDC(HDC__* hdc);
	[DllImport(NativeDll)] internal static extern Status GdipBitmapLockBits(GpImage* bitmap, Rect* rect, uint flags, int format, BitmapData* lockedBitmapData);
	[DllImport(NativeDll)] internal static extern void GdipDeleteGraphics(GpGraphics* graphics);
	[DllImport(NativeDll)] internal static extern Status GdipDrawImageI(GpGraphics* graphics, GpImage* image, int x, int y);
	[DllImport(NativeDll)] internal static extern Status GdipGetImagePalette(GpImage* image, ColorPalette* palette, int size);
	[DllImport(NativeDll)] internal static extern void free(void* memblock);
	[DllImport(NativeDll)] internal static extern void aqn();
}
