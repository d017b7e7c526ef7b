// Stand-in for the native half of the mixed-mode DLL Zenvitec5576.dll (its own C++ code and the MFC,
// Win32, CRT and GDI+ code it links), which is not here: the members Module1 calls and no file holds,
// as externs with the signatures the call sites fix, and the native globals it reads. The externs
// name the DLL itself; calling one throws here.
using System.Runtime.InteropServices;
using ATL;
using Gdiplus;

internal unsafe partial class Module1
{
	internal const string NativeHalf = "Zenvitec5576.dll";

	internal static int g_intStopZeit_140;
	internal static int g_intStopZeit_150;
	internal static int g_intStopZeit_160;
	internal static int g_intStopZeit_170;
	internal static int g_intStopZeit_180;
	internal static int g_intStopZeit_190;

	[DllImport(NativeHalf)] internal static extern void AfxThrowInvalidArgException();
	[DllImport(NativeHalf)] internal static extern void AfxThrowMemoryException();
	[DllImport(NativeHalf)] internal static extern void AfxThrowOleException(int p1);
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* all();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* ame();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* amo();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* anh();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* ans();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* aob();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* aot();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* apf();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* app();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* apz();
	[DllImport(NativeHalf)] internal static extern void arh(CImage* i);
	[DllImport(NativeHalf)] internal static extern void arn(CImage* i);
	[DllImport(NativeHalf)] internal static extern void auj(CObject5576* i, int p1, int p2, int p3);
	[DllImport(NativeHalf)] internal static extern int axq(CObject5576* i, int p1);
	[DllImport(NativeHalf)] internal static extern int bkl(CObject5576_150* i, int p1, byte* p2);
	[DllImport(NativeHalf)] internal static extern void bnh(CObject5576_150* i, int p1);
	[DllImport(NativeHalf)] internal static extern void bta(CObject5576_160* i, int p1);
	[DllImport(NativeHalf)] internal static extern void byt(CObject5576_170* i, int p1);
	[DllImport(NativeHalf)] internal static extern bool bzb(CObject5576_170* i, int p1);
	[DllImport(NativeHalf)] internal static extern int bzl(CObject5576_170* i, int p1);
	[DllImport(NativeHalf)] internal static extern void cem(CObject5576_180* i, int p1);
	[DllImport(NativeHalf)] internal static extern bool cen(CObject5576_180* i, int p1);
	[DllImport(NativeHalf)] internal static extern bool ceo(CObject5576_180* i, int p1);
	[DllImport(NativeHalf)] internal static extern bool cep(CObject5576_180* i, int p1);
	[DllImport(NativeHalf)] internal static extern bool cer(CObject5576_180* i, int p1);
	[DllImport(NativeHalf)] internal static extern void ckm(CObject5576_190* i, int p1);
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* cmr();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* cna();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* cnj();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* cnx();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* cra();
	[DllImport(NativeHalf)] internal static extern void crz(CDataManager* dataMngr, int p1);
	[DllImport(NativeHalf)] internal static extern void cwv(CWnd* i);
	[DllImport(NativeHalf)] internal static extern void cxw(CWnd* i, int p1);
	[DllImport(NativeHalf)] internal static extern int cxy(CDialog* i);
	[DllImport(NativeHalf)] internal static extern void cya(CDialog* i);
	[DllImport(NativeHalf)] internal static extern void cyh(CDialog* i);
	[DllImport(NativeHalf)] internal static extern void cyj(CWnd* i, int p1);
	[DllImport(NativeHalf)] internal static extern CRuntimeClass* cyk();
	[DllImport(NativeHalf)] internal static extern __POSITION* cyr(CObList* i, CObject* p1);
	[DllImport(NativeHalf)] internal static extern void cys(CObList* i);
	[DllImport(NativeHalf)] internal static extern __POSITION* czo(CObList* i, CObject* p1);
	[DllImport(NativeHalf)] internal static extern int czs(CWinApp* i);
	[DllImport(NativeHalf)] internal static extern void czt(CWinApp* i);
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
	/// extern returns nothing, so no result reaches the caller.
	/// </summary>
	[DllImport(NativeHalf)] internal static extern void DeleteObject(HBITMAP__* p1);
	/// <summary>
	/// EnableWindow in Win32 lives in user32 and returns a BOOL telling whether the window was
	/// disabled before; this extern returns nothing.
	/// </summary>
	[DllImport(NativeHalf)] internal static extern void EnableWindow(HWND__* p1, int p2);
	[DllImport(NativeHalf)] internal static extern int ExMEdata_read(CDataManager* dataMngr);
	[DllImport(NativeHalf)] internal static extern void ExMEdata_write(CDataManager* dataMngr, int p1);
	[DllImport(NativeHalf)] internal static extern void ExMEmata_write(CDataManager* dataMngr, int p1);
	[DllImport(NativeHalf)] internal static extern int azl(CObject5576_130* i, int p1, byte* p2);
	[DllImport(NativeHalf)] internal static extern int azq(CObject5576_130* i, int p1, int p2);
	[DllImport(NativeHalf)] internal static extern void bcf(CObject5576_130* i, int p1);
	[DllImport(NativeHalf)] internal static extern bool bhz(CObject5576_140* i, int p1);
	/// <summary>
	/// SetThreadLocale in Win32 lives in kernel32 and returns a BOOL that is nonzero on success;
	/// this extern returns nothing.
	/// </summary>
	[DllImport(NativeHalf)] internal static extern void SetThreadLocale(uint p1);
	[DllImport(NativeHalf)] internal static extern int StretchBlt(HDC__* p1, int p2, int p3, int p4, int p5, HDC__* p6, int p7, int p8, int p9, int p10, uint p11);
	[DllImport(NativeHalf)] internal static extern void checkKarte(void* i, int anlage);
	[DllImport(NativeHalf)] internal static extern AFX_MODULE_STATE* AfxGetModuleState();
	[DllImport(NativeHalf)] internal static extern char* cwk(int p1);
	[DllImport(NativeHalf)] internal static extern double _wtof(char* str);
	[DllImport(NativeHalf)] internal static extern CWnd* cxu(CWnd* i, int nID);
	[DllImport(NativeHalf)] internal static extern int SendMessageW(HWND__* hWnd, uint msg, uint wParam, int lParam);
	[DllImport(NativeHalf)] internal static extern int SendMessageW(HWND__* hWnd, uint msg, uint wParam, char* lParam);
	[DllImport(NativeHalf)] internal static extern HDC__* CreateCompatibleDC(HDC__* hdc);
	[DllImport(NativeHalf)] internal static extern Status GdipBitmapLockBits(GpImage* bitmap, Rect* rect, uint flags, int format, BitmapData* lockedBitmapData);
	/// <summary>
	/// GdipDeleteGraphics in the GDI+ flat API lives in gdiplus.dll and returns a GpStatus; this
	/// extern returns nothing.
	/// </summary>
	[DllImport(NativeHalf)] internal static extern void GdipDeleteGraphics(GpGraphics* graphics);
	[DllImport(NativeHalf)] internal static extern Status GdipDrawImageI(GpGraphics* graphics, GpImage* image, int x, int y);
	[DllImport(NativeHalf)] internal static extern Status GdipGetImagePalette(GpImage* image, ColorPalette* palette, int size);
	[DllImport(NativeHalf)] internal static extern void free(void* memblock);
	[DllImport(NativeHalf)] internal static extern void aqn();
}
