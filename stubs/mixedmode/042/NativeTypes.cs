// Stand-in for the native half of the 3374 actuator DLL (Zenvitec3374.dll) and the MFC, ATL, Win32
// and CRT types it stands on (not in the tree): opaque structs, as this part's code only takes
// their addresses and adds 32-bit offsets to them.

internal struct _EXCEPTION_POINTERS { }
internal struct _s__ThrowInfo { }
internal struct _SYSTEMTIME { }
internal struct AFX_MAINTAIN_STATE2 { }
internal struct am { }
internal struct an { }
internal struct ao { }
internal struct CAlignementDlg { }
internal struct CAlignementMotorDlg { }
internal struct CBrush { }
internal struct CCheckDlg { }
internal struct CClientDC { }
internal struct CCreateContext { }
internal struct CDC { }
internal struct CdotNetException { }
internal struct CEdit { }
internal struct CEditNumber { }
internal struct CEditTravelDlg { }
internal struct CException { }
internal struct CFileStatus { }
internal struct CFont { }
internal struct CGdiObject { }
internal struct CGraph { }
internal struct CGraphView { }
internal struct CMonthCalCtrl { }
internal struct co { }
internal struct CObject3374 { }
internal struct CPaintDC { }
internal struct CParsedEdit { }
internal struct CPen { }
internal struct CProgressCtrl { }
internal struct CRect { }
internal struct CRgn { }
internal struct CSaveCalibrationDlg { }
internal struct CStringArray { }
internal struct CStringList { }
internal struct cw { }
internal struct cx { }
internal struct dn { }
internal struct HBRUSH__ { }
internal struct HFONT__ { }
internal struct HICON__ { }
internal struct HPEN__ { }
internal struct HRGN__ { }
internal struct tagDPOINT { }
internal struct tagLOGFONTW { }
internal struct tagMSG { }
internal struct tagSIZE { }
internal struct tm { }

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
