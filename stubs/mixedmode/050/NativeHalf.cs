// Stand-in for the native half of the level/tank DLL (FillLevel.dll) with the MFC, Win32 and CRT code
// linked into it (not in the tree): the functions this part's Module1 calls but no file holds, as
// externs of that half with the signatures the call sites fix. No logic.
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Every import in this stub binds to FillLevel.dll, the Win32 ones included. On Windows,
	/// EnableWindow, GetWindowRect and SendMessageW are exported by user32.dll; Rectangle, Arc,
	/// FloodFill, BitBlt, GetDeviceCaps and GetTextAlign by gdi32.dll; and the critical-section
	/// functions by kernel32.dll.
	/// </summary>
	const string NativeHalf = "FillLevel.dll";

	// message maps and runtime classes of the DLL's MFC classes
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* aua();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* axr();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* aze();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* bba();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* bbm();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* bbt();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* bcf();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* bdd();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* auw();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* avl();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* bqa();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* bsm();

	// members of the DLL's native classes (communication objects, container, medium, dialogs)
	[DllImport(NativeHalf)] internal static extern unsafe CCommunicationGroup* auz(CCommunicationGroup* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CCommunicationItem* avo(CCommunicationItem* p0);
	[DllImport(NativeHalf)] internal static extern unsafe double awa(CContainer* p0);
	[DllImport(NativeHalf)] internal static extern unsafe double awd(CContainer* p0);
	[DllImport(NativeHalf)] internal static extern unsafe double awe(CContainer* p0);
	[DllImport(NativeHalf)] internal static extern unsafe double awf(CContainer* p0, double p1);
	[DllImport(NativeHalf)] internal static extern unsafe void awx(CContainer* p0);
	[DllImport(NativeHalf)] internal static extern unsafe void ber(CMedium* p0, double p1, double p2, double p3);
	[DllImport(NativeHalf)] internal static extern unsafe void beu(CMedium* p0, CDataManager* p1);
	[DllImport(NativeHalf)] internal static extern unsafe void bfj(CMedium300* p0, double p1, double p2, double p3, double p4);
	[DllImport(NativeHalf)] internal static extern unsafe void bbc(CDBGasLoadDlg* p0, int p1);
	[DllImport(NativeHalf)] internal static extern unsafe void bbv(CDBTankLoadDlg* p0, int p1);
	[DllImport(NativeHalf)] internal static extern unsafe int bdn(CListCtrl* p0, uint p1, int p2, char* p3, uint p4, uint p5, int p6, int p7);
	[DllImport(NativeHalf)] internal static extern unsafe void azr(CDataManager* p0, int p1, int p2, int p3);
	[DllImport(NativeHalf)] internal static extern unsafe void azr(CDataManager* p0, double p1, int p2, int p3);
	[DllImport(NativeHalf)] internal static extern unsafe CStringArray* makeStringArray(string[] p0);
	[DllImport(NativeHalf)] internal static extern void atu();

	// MFC and ATL
	[DllImport(NativeHalf)] internal static extern unsafe void AfxClassInit(CRuntimeClass* p0);
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();
	[DllImport(NativeHalf)] internal static extern void AfxThrowInvalidArgException();
	[DllImport(NativeHalf)] internal static extern void AfxThrowMemoryException();
	[DllImport(NativeHalf)] internal static extern unsafe void DDX_Control(CDataExchange* p0, int p1, CWnd* p2);
	[DllImport(NativeHalf)] internal static extern unsafe void DDX_Text(CDataExchange* p0, int p1, ATL.aj* p2);
	[DllImport(NativeHalf)] internal static extern unsafe void DDX_CBIndex(CDataExchange* p0, int p1, int* p2);
	[DllImport(NativeHalf)] internal static extern unsafe void DDV_MaxChars(CDataExchange* p0, ATL.aj* p1, int p2);
	[DllImport(NativeHalf)] internal static extern unsafe void brx(int p0);
	[DllImport(NativeHalf)] internal static extern unsafe void bpi(CObList* p0);
	[DllImport(NativeHalf)] internal static extern unsafe void bpr(ATL.aj* p0, ATL.aj* p1);
	[DllImport(NativeHalf)] internal static extern unsafe char* bps(ATL.cb* p0);
	[DllImport(NativeHalf)] internal static extern unsafe int bpy(ATL.aj* p0, char* p1);
	[DllImport(NativeHalf)] internal static extern unsafe int bqc(ATL.cb* p0);

	// Win32 (handles as the code reads them, 32-bit ints)
	[DllImport(NativeHalf)] internal static extern int EnableWindow(int p0, int p1);
	/// <summary>
	/// The window and device-context handles here are 32-bit ints, while Win32 handles are
	/// pointer-sized. They therefore match the native functions only in a 32-bit process.
	/// </summary>
	[DllImport(NativeHalf)] internal static extern unsafe int GetWindowRect(int p0, tagRECT* p1);
	[DllImport(NativeHalf)] internal static extern int SendMessageW(int p0, uint p1, uint p2, int p3);
	[DllImport(NativeHalf)] internal static extern unsafe int SendMessageW(int p0, uint p1, uint p2, char* p3);
	[DllImport(NativeHalf)] internal static extern int Rectangle(int p0, int p1, int p2, int p3, int p4);
	[DllImport(NativeHalf)] internal static extern int Arc(int p0, int p1, int p2, int p3, int p4, int p5, int p6, int p7, int p8);
	[DllImport(NativeHalf)] internal static extern int FloodFill(int p0, int p1, int p2, uint p3);
	[DllImport(NativeHalf)] internal static extern unsafe int BitBlt(int p0, int p1, int p2, int p3, int p4, HDC__* p5, int p6, int p7, uint p8);
	[DllImport(NativeHalf)] internal static extern int GetDeviceCaps(int p0, int p1);
	[DllImport(NativeHalf)] internal static extern uint GetTextAlign(int p0);
	[DllImport(NativeHalf)] internal static extern unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);
	[DllImport(NativeHalf)] internal static extern unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);
	[DllImport(NativeHalf)] internal static extern unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

	// CRT
	[DllImport(NativeHalf)] internal static extern unsafe void* @new(uint p0);
	[DllImport(NativeHalf)] internal static extern unsafe void delete(void* p0);
	[DllImport(NativeHalf)] internal static extern unsafe double _wtof(char* p0);
	[DllImport(NativeHalf)] internal static extern unsafe int wcscpy_s(char* p0, uint p1, char* p2);
	[DllImport(NativeHalf)] internal static extern unsafe void ___CxxCallUnwindDelDtor(delegate*<void*, void> p0, void* p1);
}
