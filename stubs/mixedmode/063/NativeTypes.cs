// Stand-in for the native half of the memory-pen DLL (ZenvitecMemoryPen.dll) and the MFC, ATL, Win32
// and CRT types it stands on (not in the tree): opaque structs, as this part's code only takes their
// addresses and adds 32-bit offsets to them.

internal struct _DCB { }
internal struct _EXCEPTION_POINTERS { }
internal struct _LARGE_INTEGER { }
internal struct _s__ThrowInfo { }
internal struct _SECURITY_ATTRIBUTES { }
internal struct AFX_MAINTAIN_STATE2 { }
internal struct CApplicationLayer { }
internal struct CClientItem { }
internal struct CClientMemoryPen { }
internal struct CCommunicationSettingsDlg { }
internal struct CDataItemLogging { }
internal struct CDataSetLogging { }
internal struct CDataTable { }
internal struct CdotNetException { }
internal struct CException { }
internal struct CFileDialog { }
internal struct CFileStatus { }
internal struct CMemopenLoggingDlg { }
internal struct CMemopenStateDlg { }
internal struct CMemopenStateExDlg { }
internal struct CMemopenSupplementExDlg { }
internal struct CommItemList { }
internal struct CommItemListB { }
internal struct CPhysicalLayer { }
internal struct CProgressCtrl { }
internal struct CRegistry { }
internal struct CStringArray { }
internal struct CTimeSpan { }
internal struct CZenvitecMemoryPenApp { }
internal struct DataItemList { }
internal struct DataItemListHead { }
internal struct HKEY__ { }
internal struct LanguageHandle { }
internal struct ManagedRef { }
internal struct ManagedTableRef { }
internal struct tagOFNW { }
internal struct timecaps_tag { }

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
