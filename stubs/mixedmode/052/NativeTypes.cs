// Stand-in for the native half of the 5433 heating-controller DLL (Zenvitec5433.dll) and the MFC,
// ATL and Win32 types it stands on (not in the tree): opaque structs, as this part's code only takes
// their addresses and adds 32-bit offsets to them.

internal struct __POSITION { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct _s__ThrowInfo { }
internal struct _SYSTEMTIME { }
internal struct AFX_MAINTAIN_STATE2 { }
internal struct AFX_MODULE_STATE { }
internal struct AFX_MSGMAP { }
internal struct CArchive { }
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
internal struct CFileStatus { }
internal struct CFont { }
internal struct CGdiObject { }
internal struct CModuleApp { }
internal struct CObject { }
internal struct CObject5433 { }
internal struct CObject5433_110 { }
internal struct CObject5433_120 { }
internal struct CommunicationListA { }
internal struct CommunicationListB { }
internal struct CosysListA { }
internal struct CosysListB { }
internal struct CPaintDC { }
internal struct CParameterData { }
internal struct CPoint { }
internal struct CRange { }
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
internal struct CZenvitec5433App { }
internal struct GcHandleHolderA { }
internal struct GcHandleHolderB { }
internal struct HBITMAP__ { }
internal struct HBRUSH__ { }
internal struct HDC__ { }
internal struct HINSTANCE__ { }
internal struct HRGN__ { }
internal struct HWND__ { }
internal struct tagPOINT { }
internal struct tagRECT { }
internal struct tm { }
internal struct CObList { internal struct CNode { } }

namespace ATL
{
	// ATL's CString (NativeSlot), its buffer and string manager, as this part's renamer named them.
	internal struct NativeSlot { }
	internal struct AtlBuffer { }
	internal struct IAtlStringMgr { }
}
