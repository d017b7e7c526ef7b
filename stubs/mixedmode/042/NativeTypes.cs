// Stand-in for the native half of the 3374 actuator DLL (Zenvitec3374.dll) and the MFC, ATL, Win32
// and CRT types it stands on (not in the tree): opaque structs, as this part's code only takes
// their addresses and adds 32-bit offsets to them.

internal struct __POSITION { }
internal struct _EXCEPTION_POINTERS { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct _s__ThrowInfo { }
internal struct _SYSTEMTIME { }
internal struct AFX_MAINTAIN_STATE2 { }
internal struct AFX_MODULE_STATE { }
internal struct AFX_MSGMAP { }
internal struct am { }
internal struct an { }
internal struct ao { }
internal struct CAlignementDlg { }
internal struct CAlignementMotorDlg { }
internal struct CArchive { }
internal struct CBrush { }
internal struct CButton { }
internal struct CCheckDlg { }
internal struct CClientDC { }
internal struct CComboBox { }
internal struct CCommunicationGroup { }
internal struct CCommunicationItem { }
internal struct CCommunicationWrapper { }
internal struct CCreateContext { }
internal struct CCriticalSection { }
internal struct CDataExchange { }
internal struct CDataManager { }
internal struct CDC { }
internal struct CDialog { }
internal struct CdotNetException { }
internal struct CDumpContext { }
internal struct CEdit { }
internal struct CEditNumber { }
internal struct CEditTravelDlg { }
internal struct CException { }
internal struct CFileStatus { }
internal struct CFont { }
internal struct CGdiObject { }
internal struct CGraph { }
internal struct CGraphView { }
internal struct CModuleApp { }
internal struct CMonthCalCtrl { }
internal struct co { }
internal struct CObject { }
internal struct CObject3374 { }
internal struct CPaintDC { }
internal struct CParameterData { }
internal struct CParsedEdit { }
internal struct CPen { }
internal struct CPoint { }
internal struct CProgressCtrl { }
internal struct CRect { }
internal struct CRgn { }
internal struct CRuntimeClass { }
internal struct CSaveCalibrationDlg { }
internal struct CSdcEvent { }
internal struct CSdcMonitoringFunction { }
internal struct CSdcThread { }
internal struct CStringArray { }
internal struct CStringList { }
internal struct CSyncObject { }
internal struct cw { }
internal struct CWinApp { }
internal struct CWnd { }
internal struct cx { }
internal struct dn { }
internal struct HBRUSH__ { }
internal struct HDC__ { }
internal struct HFONT__ { }
internal struct HICON__ { }
internal struct HINSTANCE__ { }
internal struct HPEN__ { }
internal struct HRGN__ { }
internal struct HWND__ { }
internal struct PostDllMain { }
internal struct PostRawDllMain { }
internal struct tagDPOINT { }
internal struct tagLOGFONTW { }
internal struct tagMSG { }
internal struct tagPOINT { }
internal struct tagRECT { }
internal struct tagSIZE { }
internal struct tm { }
internal struct CObList { internal struct CNode { } }
internal enum __enative_startup_state { }

namespace NativeInterop
{
	// MFC's CString (ap), COleDateTime and ATL's string manager, as this part's renamer named them.
	internal struct ap { }
	internal struct COleDateTime { }
	internal struct IAtlStringMgr { }
}

namespace c
{
	// The C++/CLI start-up support of the CRT.
	internal struct LanguageSupport { }
	internal class ThisModule { }
	internal class Progress { internal enum State { } }
}
