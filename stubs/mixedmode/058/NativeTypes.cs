// Stand-in for the native half of the 6493 compact-controller DLL (Zenvitec6493.dll) and the MFC, ATL,
// Win32 and CRT types it stands on (not in the tree): opaque structs, as this part's code only takes
// their addresses and adds 32-bit offsets to them.

internal struct _EXCEPTION_POINTERS { }
internal struct _s__ThrowInfo { }
internal struct AFX_MAINTAIN_STATE2 { }
internal struct CdotNetException { }
internal struct CException { }
internal struct CFileStatus { }
internal struct CNominalInputDlg { }
internal struct CStatusBarCtrl { }
internal struct CStringArray { }
internal struct CStringList { }
internal struct CZenvitec6493App { }
internal struct FUNKT { }
internal struct GcHandleHolder { }
internal struct GcHandleHolder2 { }
internal struct NativeHandle { }
internal struct ObListHolder { }
internal struct ObListHolder2 { }
internal struct PA { }
internal struct tagMSG { }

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
