// Stand-in for the native half of the level/tank DLL (FillLevel.dll) and the MFC, ATL and Win32
// types it stands on (not in the tree): opaque structs, as this part's code only takes their
// addresses and adds 32-bit offsets to them; the container-type enum the code names.

internal struct ak { }
internal struct al { }
internal struct am { }
internal struct CAbgleichDlg { }
internal struct CContainer { }
internal struct CContainer300 { }
internal struct CContainerWnd { }
internal struct CControlToolTip { }
internal struct CDataTable { }
internal struct CDBGasLoadDlg { }
internal struct CDBGasSaveDlg { }
internal struct CDBTankLoadDlg { }
internal struct CDBTankSaveDlg { }
internal struct CDC { }
internal struct CdotNetException { }
internal struct CFileStatus { }
internal struct CFillLevelTableDlg { }
internal struct CListCtrl { }
internal struct CMedium { }
internal struct CMedium300 { }
internal struct CRect { }
internal struct CStringArray { }
internal struct ct { }
internal struct cu { }
internal struct cv { }
internal struct CWaitCursor { }

internal enum TContainerType { typeCylinder, typeCone60, typeCone90, typeBallbottom, typeCanCutoff }

namespace ATL
{
	// ATL's CString (aj) and its character buffer (cb), as this part's renamer named them.
	internal struct aj { }
	internal struct cb { }
}
