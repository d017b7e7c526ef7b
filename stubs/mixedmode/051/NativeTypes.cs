// Stand-in for the native half of the 5431 heating-controller DLL (Zenvitec5431.dll) and the MFC,
// ATL, Win32 and CRT types it stands on (not in the tree): opaque structs, as this part's code only
// takes their addresses and adds 32-bit offsets to them.

internal struct _EXCEPTION_POINTERS { }
internal struct _GUID { }
internal struct _s__ThrowInfo { }
internal struct _SYSTEMTIME { }
internal struct AFX_MAINTAIN_STATE2 { }
internal struct bi { }
internal struct bj { }
internal struct bv { }
internal struct bw { }
internal struct bx { }
internal struct CBitmap { }
internal struct CBrush { }
internal struct CCmdTarget { }
internal struct CDC { }
internal struct CdotNetException { }
internal struct CException { }
internal struct cf { }
internal struct CFileStatus { }
internal struct CFont { }
internal struct CGdiObject { }
internal struct CObject5431 { }
internal struct CObject5431_110 { }
internal struct CObject5431_120 { }
internal struct CPaintDC { }
internal struct CPalette { }
internal struct CRegistry { }
internal struct CSetKeynumberDlg { }
internal struct CSize { }
internal struct CSpinButtonCtrl { }
internal struct CStatic { }
internal struct CStringArray { }
internal struct CStringList { }
internal struct de { }
internal struct HBRUSH__ { }
internal struct HKEY__ { }
internal struct HRGN__ { }
internal struct IUnknown { }
internal struct tm { }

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
