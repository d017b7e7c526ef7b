// Stand-in for the native half of the 5431 heating-controller DLL (Zenvitec5431.dll) and the MFC,
// ATL, Win32 and CRT types it stands on (not in the tree): opaque structs, as this part's code only
// takes their addresses and adds 32-bit offsets to them.

internal struct __POSITION { }
internal struct _EXCEPTION_POINTERS { }
internal struct _GUID { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct _s__ThrowInfo { }
internal struct _SYSTEMTIME { }
internal struct AFX_MAINTAIN_STATE2 { }
internal struct AFX_MODULE_STATE { }
internal struct AFX_MSGMAP { }
internal struct bi { }
internal struct bj { }
internal struct bv { }
internal struct bw { }
internal struct bx { }
internal struct CArchive { }
internal struct CBitmap { }
internal struct CBitsWnd { }
internal struct CBrush { }
internal struct CButton { }
internal struct CCmdTarget { }
internal struct CComboBox { }
internal struct CCommunicationGroup { }
internal struct CCommunicationItem { }
internal struct CCommunicationWrapper { }
internal struct CCriticalSection { }
internal struct CDataExchange { }
internal struct CDataManager { }
internal struct CDC { }
internal struct CDialog { }
internal struct CdotNetException { }
internal struct CDumpContext { }
internal struct CEditBitsDlg { }
internal struct CException { }
internal struct cf { }
internal struct CFileStatus { }
internal struct CFont { }
internal struct CGdiObject { }
internal struct CModuleApp { }
internal struct CObject { }
internal struct CObject5431 { }
internal struct CObject5431_110 { }
internal struct CObject5431_120 { }
internal struct CPaintDC { }
internal struct CPalette { }
internal struct CPoint { }
internal struct CRange { }
internal struct CRegistry { }
internal struct CRuntimeClass { }
internal struct CSdcEvent { }
internal struct CSdcMonitoringFunction { }
internal struct CSdcThread { }
internal struct CSetDayDlg { }
internal struct CSetFerienDlg { }
internal struct CSetKeynumberDlg { }
internal struct CSetTimeDlg { }
internal struct CSize { }
internal struct CSpinButtonCtrl { }
internal struct CStatic { }
internal struct CStringArray { }
internal struct CStringList { }
internal struct CSyncObject { }
internal struct CTimeHelper { }
internal struct CWinApp { }
internal struct CWnd { }
internal struct de { }
internal struct HBITMAP__ { }
internal struct HBRUSH__ { }
internal struct HDC__ { }
internal struct HINSTANCE__ { }
internal struct HKEY__ { }
internal struct HRGN__ { }
internal struct HWND__ { }
internal struct IUnknown { }
internal struct PostDllMain { }
internal struct PostRawDllMain { }
internal struct tagPOINT { }
internal struct tagRECT { }
internal struct tm { }
internal struct CObList { internal struct CNode { } }
internal enum __enative_startup_state { __uninitialized }

namespace ATL
{
	// ATL's CString (NativeSlot), its buffer (o) and string manager, as this part's renamer named them.
	internal struct NativeSlot { }
	internal struct o { }
	internal struct IAtlStringMgr { }
}

namespace b
{
	// The C++/CLI start-up support of the CRT.
	internal struct LanguageSupport { }
	internal class ThisModule { }
	internal class Progress { internal enum State { NotStarted } }
}
