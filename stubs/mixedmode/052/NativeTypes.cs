// Stand-in for the native half of the 5433 heating-controller DLL (Zenvitec5433.dll) and the MFC,
// ATL and Win32 types it stands on (not in the tree): opaque structs, as this part's code only takes
// their addresses and adds 32-bit offsets to them.

internal struct _s__ThrowInfo { }
internal struct _SYSTEMTIME { }
internal struct AFX_MAINTAIN_STATE2 { }
internal struct CBrush { }
internal struct CCmdTarget { }
internal struct CDC { }
internal struct CdotNetException { }
internal struct CException { }
internal struct CFileStatus { }
internal struct CFont { }
internal struct CGdiObject { }
internal struct CObject5433 { }
internal struct CObject5433_110 { }
internal struct CObject5433_120 { }
internal struct CommunicationListA { }
internal struct CommunicationListB { }
internal struct CosysListA { }
internal struct CosysListB { }
internal struct CPaintDC { }
internal struct CSetKeynumberDlg { }
internal struct CSize { }
internal struct CSpinButtonCtrl { }
internal struct CStatic { }
internal struct CStringArray { }
internal struct CStringList { }
internal struct CZenvitec5433App { }
internal struct GcHandleHolderA { }
internal struct GcHandleHolderB { }
internal struct HBRUSH__ { }
internal struct HRGN__ { }
internal struct tm { }

namespace ATL
{
	// ATL's CString (NativeSlot), its buffer and string manager, as this part's renamer named them.
	internal struct NativeSlot { }
	internal struct AtlBuffer { }
	internal struct IAtlStringMgr { }
}
