// Stand-in for the native half of the positioner DLL (Zenvitec3787.dll) and the MFC, ATL and Win32
// types it stands on (not in the tree): opaque structs, as this part's code only takes their
// addresses and adds 32-bit offsets to them.

internal struct __POSITION { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct AFX_MODULE_STATE { }
internal struct AFX_MSGMAP { }
internal struct CActuatorVersionDlg { }
internal struct CAddAdjust { }
internal struct CArchive { }
internal struct CAttachmentDlg { }
internal struct CAutoTuning { }
internal struct CBitmapWnd { }
internal struct CCommunicationGroup { }
internal struct CCommunicationItem { }
internal struct CCommunicationWrapper { }
internal struct CControlToolTip { }
internal struct CCreateContext { }
internal struct CCriticalSection { }
internal struct CDataExchange { }
internal struct CDataManager { }
internal struct CDC { }
internal struct CDialog { }
internal struct CdotNetException { }
internal struct CDumpContext { }
internal struct CFinalValue_Test { }
internal struct CGdiObject { }
internal struct CGraph { }
internal struct CGraphView { }
internal struct CHelp { }
internal struct CHelpTabelle { }
internal struct CHinweis { }
internal struct CInitResult { }
internal struct CModuleApp { }
internal struct CNewLabel { }
internal struct CObject { }
internal struct CommunicationGroupList { }
internal struct CommunicationItemList { }
internal struct CPoint { }
internal struct CProgressCtrl { }
internal struct CRatedTravel { }
internal struct CRect { }
internal struct CRgn { }
internal struct CRuntimeClass { }
internal struct CSdcEvent { }
internal struct CSdcMonitoringFunction { }
internal struct CSdcThread { }
internal struct CSpinButtonCtrl { }
internal struct CStringArray { }
internal struct CSyncObject { }
internal struct CTestbetrieb3787 { }
internal struct CTestbetrieb_PA { }
internal struct CTextRotator { }
internal struct CTransLengthDlg { }
internal struct CTransmCodeDlg { }
internal struct CUebersichtDlg { }
internal struct CValveTypeDlg { }
internal struct CWinApp { }
internal struct CWnd { }
internal struct CZeroPointDlg { }
internal struct GraphListHolder { }
internal struct HBRUSH__ { }
internal struct HDC__ { }
internal struct HFONT__ { }
internal struct HICON__ { }
internal struct HINSTANCE__ { }
internal struct HRGN__ { }
internal struct HWND__ { }
internal struct ListHolderA { }
internal struct ManagedHandleA { }
internal struct ManagedHandleB { }
internal struct ManagedObjectHandle { }
internal struct tagDPOINT { }
internal struct tagLOGFONTW { }
internal struct tagRECT { }
internal struct CObList { internal struct CNode { } }

namespace AtlInterop
{
	// MFC's CString, as this part's renamer named it.
	internal struct NativeHandle { }
	internal struct NativeStringBuffer { }
}
