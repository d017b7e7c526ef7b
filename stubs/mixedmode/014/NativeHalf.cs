// Stand-in for the native half of the mixed-mode DLL Zenvitec5573.dll (its own C++ code and the MFC,
// Win32, CRT and GDI+ code it links), which is not here: the members Module1 calls and no file holds,
// as externs with the signatures the call sites fix, and the native globals it reads. The externs
// name the DLL itself; calling one throws here.
using System;
using System.Runtime.InteropServices;
using ATL;
using Gdiplus;

internal unsafe partial class Module1
{
	/// <summary>
	/// Every extern below, the Win32, GDI+ and CRT ones included, is bound to this one DLL name,
	/// whereas Windows exports the functions of the same names from its system DLLs
	/// (EnterCriticalSection from kernel32, SendMessageW from user32, CreateCompatibleDC,
	/// StretchBlt and DeleteObject from gdi32, GdipDrawImageI from gdiplus); here a call can only
	/// reach an export of that exact name in this DLL.
	/// </summary>
	internal const string NativeHalf = "Zenvitec5573.dll";

	// the plant-scheme table and the globals it fills, of this DLL's native half
	internal static int g_intLeistungGrenzWertHk_200;
	[DllImport(NativeHalf)] internal static extern void GetAnlageGroup(CObject5573_180* i, short anlage);
	[DllImport(NativeHalf)] internal static extern void SelectAnlage(CObject5573_190* i, short anlage);
	[DllImport(NativeHalf)] internal static extern void ApplyFunctionMode(CObject5573_190* i, short anlage);
	[DllImport(NativeHalf)] internal static extern void PrepareAnlageParameters(CObject5573_200* i, short anlage);
	[DllImport(NativeHalf)] internal static extern void PrepareEdgeFlags(CObject5573_200* i, short anlage);

	// CString (NativeValue) and the data-manager entries
	[DllImport(NativeHalf)] internal static extern void GetHandleParent(NativeValue* i, NativeValue* p);
	[DllImport(NativeHalf)] internal static extern void ReleaseHandle(NativeValue* i);
	[DllImport(NativeHalf)] internal static extern void AttachHandle(NativeValue* i, NativeValue* p);
	[DllImport(NativeHalf)] internal static extern int ReadHandleText(NativeValue* i, char* psz);
	[DllImport(NativeHalf)] internal static extern char* GetBufferText(StringRef* s);
	[DllImport(NativeHalf)] internal static extern void ClearObjectList(CObList* list);

	// MFC
	[DllImport(NativeHalf)] internal static extern void AfxThrowInvalidArgException();
	[DllImport(NativeHalf)] internal static extern void AfxThrowMemoryException();
	[DllImport(NativeHalf)] internal static extern void AfxThrowOleException(int sc);
	[DllImport(NativeHalf)] internal static extern void AfxClassInit(CRuntimeClass* pNewClass);
	[DllImport(NativeHalf)] internal static extern void AfxFreeLibrary(uint hInstLib);
	[DllImport(NativeHalf)] internal static extern int AfxIsModuleDll();
	[DllImport(NativeHalf)] internal static extern HINSTANCE__* AfxGetInstanceHandleHelper();
	[DllImport(NativeHalf)] internal static extern void InternalDllMain(HINSTANCE__* hInstance, uint dwReason, int lpReserved);
	[DllImport(NativeHalf)] internal static extern void RawDllMain(HINSTANCE__* hInstance, uint dwReason, int lpReserved);
	[DllImport(NativeHalf)] internal static extern CRuntimeClass* GetRuntimeClassHandle();
	[DllImport(NativeHalf)] internal static extern CRuntimeClass* GetClassFromRegistry();
	[DllImport(NativeHalf)] internal static extern CRuntimeClass* GetExceptionClass();
	[DllImport(NativeHalf)] internal static extern CRuntimeClass* GetCommunicationItemClassInfo();
	[DllImport(NativeHalf)] internal static extern CRuntimeClass* GetEventClassInfo();
	[DllImport(NativeHalf)] internal static extern CRuntimeClass* GetGroupClassInfo();
	[DllImport(NativeHalf)] internal static extern CRuntimeClass* GetMonitoringFunctionClassInfo();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* bem();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* GetBitsWndThisMessageMap();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* GetChangeTextThisMessageMap();
	[DllImport(NativeHalf)] internal static extern AFX_MSGMAP* GetEditBitsThisMessageMap();
	[DllImport(NativeHalf)] internal static extern void MessageMapCleanup();
	[DllImport(NativeHalf)] internal static extern CCommunicationItem* ConstructCommunicationItem(CCommunicationItem* p);
	[DllImport(NativeHalf)] internal static extern CSdcEvent* ConstructSdcEvent(CSdcEvent* p);
	[DllImport(NativeHalf)] internal static extern CCommunicationGroup* ConstructCommunicationGroup(CCommunicationGroup* p);
	[DllImport(NativeHalf)] internal static extern CSdcMonitoringFunction* ConstructMonitoringFunction(CSdcMonitoringFunction* p);
	[DllImport(NativeHalf)] internal static extern int CreateDialogFromName(CDialog* i, char* lpszTemplateName, CWnd* pParentWnd);
	[DllImport(NativeHalf)] internal static extern void OnDialogOk(CDialog* i);
	[DllImport(NativeHalf)] internal static extern void OnDialogClose(CDialog* i);
	[DllImport(NativeHalf)] internal static extern CWnd* GetDlgItemWnd(CWnd* i, int nID);
	[DllImport(NativeHalf)] internal static extern void GetWindowDpi(CWnd* i);
	[DllImport(NativeHalf)] internal static extern void SetWindowTimer(CWnd* i, int nIDEvent);
	[DllImport(NativeHalf)] internal static extern int GetAppMainWindow(CWinApp* i);
	[DllImport(NativeHalf)] internal static extern void GetAppInstanceCount(CWinApp* i);
	[DllImport(NativeHalf)] internal static extern void ShutdownApp(CWinApp* i);
	[DllImport(NativeHalf)] internal static extern void GetImageDC(CImage* i);
	[DllImport(NativeHalf)] internal static extern void ReleaseImageDC(CImage* i);
	[DllImport(NativeHalf)] internal static extern void DDX_Text(CDataExchange* pDX, int nIDC, int* value);
	[DllImport(NativeHalf)] internal static extern void DDX_Text(CDataExchange* pDX, int nIDC, uint* value);
	[DllImport(NativeHalf)] internal static extern void DDX_Text(CDataExchange* pDX, int nIDC, NativeValue* value);
	[DllImport(NativeHalf)] internal static extern void DDX_Check(CDataExchange* pDX, int nIDC, int* value);
	[DllImport(NativeHalf)] internal static extern void DDX_CBIndex(CDataExchange* pDX, int nIDC, int* index);
	[DllImport(NativeHalf)] internal static extern void DDX_Control(CDataExchange* pDX, int nIDC, CWnd* rControl);
	[DllImport(NativeHalf)] internal static extern void DDV_ValidChars(CDataExchange* pDX, NativeValue* value, int nChars);

	// Win32
	[DllImport(NativeHalf)] internal static extern void EnableWindow(int hWnd, int bEnable);
	[DllImport(NativeHalf)] internal static extern int SendMessageW(HWND__* hWnd, int msg, int wParam, int lParam);
	[DllImport(NativeHalf)] internal static extern int SendMessageW(int hWnd, uint msg, uint wParam, int lParam);
	[DllImport(NativeHalf)] internal static extern int SendMessageW(int hWnd, uint msg, uint wParam, char* lParam);
	[DllImport(NativeHalf)] internal static extern void InitializeCriticalSection(_RTL_CRITICAL_SECTION* cs);
	[DllImport(NativeHalf)] internal static extern void EnterCriticalSection(_RTL_CRITICAL_SECTION* cs);
	[DllImport(NativeHalf)] internal static extern void LeaveCriticalSection(_RTL_CRITICAL_SECTION* cs);
	[DllImport(NativeHalf)] internal static extern HDC__* CreateCompatibleDC(HDC__* hdc);
	[DllImport(NativeHalf)] internal static extern void DeleteObject(uint ho);
	[DllImport(NativeHalf)] internal static extern int StretchBlt(HDC__* hdcDest, int xDest, int yDest, int wDest, int hDest, int hdcSrc, int xSrc, int ySrc, int wSrc, int hSrc, uint rop);

	// GDI+
	[DllImport(NativeHalf)] internal static extern Status GdipDrawImageI(int graphics, GpImage* image, int x, int y);

	// CRT
	[DllImport(NativeHalf)] internal static extern void* @new(uint size);
	[DllImport(NativeHalf)] internal static extern void delete(void* p);
	[DllImport(NativeHalf)] internal static extern void* _recalloc(uint memblock, uint count, uint size);
	[DllImport(NativeHalf)] internal static extern void free(void* memblock);
	[DllImport(NativeHalf)] internal static extern void free(uint memblock);
	[DllImport(NativeHalf)] internal static extern int wcscpy_s(char* dest, uint destSize, char* src);
	[DllImport(NativeHalf)] internal static extern double _wtof(char* str);
	[DllImport(NativeHalf)] internal static extern void ___CxxCallUnwindDelDtor(delegate*<void*, void> pFunc, void* pObj);
	[DllImport(NativeHalf)] internal static extern void* _encode_pointer(void* ptr);
	[DllImport(NativeHalf)] internal static extern void _cexit();
	[DllImport(NativeHalf)] internal static extern void _exit_callback();
	[DllImport(NativeHalf)] internal static extern void _app_exit_callback();
	[DllImport(NativeHalf)] internal static extern bool IsProcessInitRequired();
	[DllImport(NativeHalf)] internal static extern bool IsVtableInitRequired();
	[DllImport(NativeHalf)] internal static extern void InitializeDefaultAppDomain();
	[DllImport(NativeHalf)] internal static extern void RegisterShutdownHandler(EventHandler handler);
	[DllImport(NativeHalf)] internal static extern void RunModuleInitialization(LanguageSupport* instance);
	[DllImport(NativeHalf)] internal static extern void FinalizeProcessExit();
	[DllImport(NativeHalf)] internal static extern void ChainExceptions(Exception innerException, Exception newException);
	[DllImport(NativeHalf)] internal static extern void LogExceptionMessage(string message, Exception innerException);
	[DllImport(NativeHalf)] internal static extern object GetStoredObject();
	[DllImport(NativeHalf)] internal static extern void SetStoredObject(object value);
	[DllImport(NativeHalf)] internal static extern void ReleaseStoredObject();

	// the CRT's start-up and exit state
	internal static int RetryCount;
	internal static int PendingCount;
	internal static int InitializedDomainCount;
	internal static bool IsBusy;
	internal static Progress.State ErrorState;
	internal static Progress.State PausedState;
	internal static Progress.State IdleState;
	internal static Progress.State ActiveState;
	internal static bool NativeCrtInitialized;
	internal static bool ProcessInitialized;
	internal static bool VtablesInitialized;
	internal static int SharedBuffer;
	internal static int StatusCode;
	internal static delegate*<void>* OnExitBegin;
	internal static delegate*<void>* OnExitEnd;
	internal static uint ExitListSize;
	internal static delegate*<void>* __onexitbegin_app_domain;
	internal static delegate*<void>* __onexitend_app_domain;
	internal static uint __exit_list_size_app_domain;
}
