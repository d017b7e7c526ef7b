// Stand-in for the native half of the memory-pen DLL (ZenvitecMemoryPen.dll) and the MFC, ATL, Win32
// and CRT types it stands on (not in the tree): opaque structs, as this part's code only takes their
// addresses and adds 32-bit offsets to them.

internal struct __POSITION { }
internal struct _DCB { }
internal struct _EXCEPTION_POINTERS { }
internal struct _LARGE_INTEGER { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct _s__ThrowInfo { }
internal struct _SECURITY_ATTRIBUTES { }
internal struct AFX_MAINTAIN_STATE2 { }
internal struct AFX_MODULE_STATE { }
internal struct AFX_MSGMAP { }
internal struct CApplicationLayer { }
internal struct CArchive { }
internal struct CButton { }
internal struct CClientItem { }
internal struct CClientMemoryPen { }
internal struct CComboBox { }
internal struct CCommunicationItem { }
internal struct CCommunicationSettingsDlg { }
internal struct CCriticalSection { }
internal struct CDataExchange { }
internal struct CDataItemLogging { }
internal struct CDataManager { }
internal struct CDataSetLogging { }
internal struct CDataTable { }
internal struct CDialog { }
internal struct CdotNetException { }
internal struct CDumpContext { }
internal struct CException { }
internal struct CFileDialog { }
internal struct CFileStatus { }
internal struct CMemopenLoggingDlg { }
internal struct CMemopenStateDlg { }
internal struct CMemopenStateExDlg { }
internal struct CMemopenSupplementExDlg { }
internal struct CObject { }
internal struct CommItemList { }
internal struct CommItemListB { }
internal struct CPhysicalLayer { }
internal struct CProgressCtrl { }
internal struct CRegistry { }
internal struct CRuntimeClass { }
internal struct CStringArray { }
internal struct CSyncObject { }
internal struct CTimeSpan { }
internal struct CWinApp { }
internal struct CWnd { }
internal struct CZenvitecMemoryPenApp { }
internal struct DataItemList { }
internal struct DataItemListHead { }
internal struct HINSTANCE__ { }
internal struct HKEY__ { }
internal struct HWND__ { }
internal struct LanguageHandle { }
internal struct ManagedRef { }
internal struct ManagedTableRef { }
internal struct PostDllMain { }
internal struct PostRawDllMain { }
internal struct tagOFNW { }
internal struct timecaps_tag { }
internal struct CObList { internal struct CNode { } }
internal enum __enative_startup_state { __uninitialized }

namespace Native.Interop
{
	// MFC's CString and ATL's string manager, as this part's renamer named them.
	internal struct NativeValue { }
	internal struct AtlStringReader { }
	internal struct IAtlStringMgr { }
}

namespace b
{
	// The C++/CLI start-up support of the CRT.
	internal struct LanguageSupport { }
	internal class ThisModule { }
	internal class Progress { internal enum State { Idle } }
}
