// Stand-in for the native half of the positioner DLL (Zenvitec3787.dll) and the MFC, ATL and Win32
// types it stands on (not in the tree): opaque structs, as this part's code only takes their
// addresses and adds 32-bit offsets to them.

internal struct CActuatorVersionDlg { }
internal struct CAddAdjust { }
internal struct CAttachmentDlg { }
internal struct CAutoTuning { }
internal struct CBitmapWnd { }
internal struct CControlToolTip { }
internal struct CCreateContext { }
internal struct CDC { }
internal struct CdotNetException { }
internal struct CFinalValue_Test { }
internal struct CGdiObject { }
internal struct CGraph { }
internal struct CGraphView { }
internal struct CHelp { }
internal struct CHelpTabelle { }
internal struct CHinweis { }
internal struct CInitResult { }
internal struct CNewLabel { }
internal struct CommunicationGroupList { }
internal struct CommunicationItemList { }
internal struct CProgressCtrl { }
internal struct CRatedTravel { }
internal struct CRect { }
internal struct CRgn { }
internal struct CSpinButtonCtrl { }
internal struct CStringArray { }
internal struct CTestbetrieb3787 { }
internal struct CTestbetrieb_PA { }
internal struct CTextRotator { }
internal struct CTransLengthDlg { }
internal struct CTransmCodeDlg { }
internal struct CUebersichtDlg { }
internal struct CValveTypeDlg { }
internal struct CZeroPointDlg { }
internal struct GraphListHolder { }
internal struct HBRUSH__ { }
internal struct HFONT__ { }
internal struct HICON__ { }
internal struct HRGN__ { }
internal struct ListHolderA { }
internal struct ManagedHandleA { }
internal struct ManagedHandleB { }
internal struct ManagedObjectHandle { }
internal struct tagDPOINT { }
internal struct tagLOGFONTW { }

namespace AtlInterop
{
	// MFC's CString, as this part's renamer named it.
	internal struct NativeHandle { }
	internal struct NativeStringBuffer { }
}
