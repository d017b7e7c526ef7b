// Stand-in for the native half of the 6493 compact-controller DLL (Zenvitec6493.dll) and the MFC, ATL,
// Win32 and CRT types it stands on (not in the tree): opaque structs, as this part's code only takes
// their addresses and adds 32-bit offsets to them.

internal struct __POSITION { }
internal struct _EXCEPTION_POINTERS { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct _s__ThrowInfo { }
internal struct AFX_MAINTAIN_STATE2 { }
internal struct AFX_MODULE_STATE { }
internal struct AFX_MSGMAP { }
internal struct CArchive { }
internal struct CCommunicationGroup { }
internal struct CCommunicationItem { }
internal struct CCommunicationWrapper { }
internal struct CCriticalSection { }
internal struct CDataExchange { }
internal struct CDataManager { }
internal struct CDialog { }
internal struct CdotNetException { }
internal struct CDumpContext { }
internal struct CException { }
internal struct CFileStatus { }
internal struct CModuleApp { }
internal struct CNominalInputDlg { }
internal struct CObject { }
internal struct CParameterData { }
internal struct CRuntimeClass { }
internal struct CSdcEvent { }
internal struct CSdcMonitoringFunction { }
internal struct CSdcThread { }
internal struct CStatusBarCtrl { }
internal struct CStringArray { }
internal struct CStringList { }
internal struct CSyncObject { }
internal struct CWinApp { }
internal struct CWnd { }
internal struct CZenvitec6493App { }
internal struct FUNKT { }
internal struct GcHandleHolder { }
internal struct GcHandleHolder2 { }
internal struct HINSTANCE__ { }
internal struct HWND__ { }
internal struct NativeHandle { }
internal struct ObListHolder { }
internal struct ObListHolder2 { }
internal struct PA { }
internal struct PostDllMain { }
internal struct PostRawDllMain { }
internal struct tagMSG { }
internal struct tagRECT { }
internal struct CObList { internal struct CNode { } }
internal enum __enative_startup_state { __uninitialized }

namespace ATL
{
	// MFC's CString and ATL's string manager, as this part's renamer named them.
	internal struct NativeCellBase { }
	internal struct NativeCell { }
	internal struct IAtlStringMgr { }
}

namespace CrtImplementationDetails
{
	// The C++/CLI start-up support of the CRT.
	internal struct LanguageSupport { }
	internal class ThisModule { }
	internal class Progress { internal enum State { Undefined } }
}
