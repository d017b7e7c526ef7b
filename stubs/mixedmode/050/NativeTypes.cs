// Stand-in for the native half of the level/tank DLL (FillLevel.dll) and the MFC, ATL and Win32
// types it stands on (not in the tree): opaque structs, as this part's code only takes their
// addresses and adds 32-bit offsets to them; the container-type enum the code names.

internal struct _RTL_CRITICAL_SECTION { }
internal struct AFX_MSGMAP { }
internal struct AFX_MODULE_STATE { }
internal struct ak { }
internal struct al { }
internal struct am { }
internal struct CAbgleichDlg { }
internal struct CArchive { }
internal struct CComboBox { }
internal struct CCommunicationGroup { }
internal struct CCommunicationItem { }
internal struct CCommunicationWrapper { }
internal struct CContainer { }
internal struct CContainer300 { }
internal struct CContainerWnd { }
internal struct CControlToolTip { }
internal struct CCriticalSection { }
internal struct CDataExchange { }
internal struct CDataManager { }
internal struct CDataTable { }
internal struct CDBGasLoadDlg { }
internal struct CDBGasSaveDlg { }
internal struct CDBTankLoadDlg { }
internal struct CDBTankSaveDlg { }
internal struct CDC { }
internal struct CDialog { }
internal struct CdotNetException { }
internal struct CDumpContext { }
internal struct CFileStatus { }
internal struct CFillLevelTableDlg { }
internal struct CListCtrl { }
internal struct CMedium { }
internal struct CMedium300 { }
internal struct CObject { }
internal struct CParameterData { }
internal struct CPoint { }
internal struct CRect { }
internal struct CRuntimeClass { }
internal struct CStringArray { }
internal struct CSyncObject { }
internal struct ct { }
internal struct cu { }
internal struct cv { }
internal struct CWaitCursor { }
internal struct CWinApp { }
internal struct CWnd { }
internal struct HDC__ { }
internal struct tagRECT { }
internal struct CObList { internal struct CNode { } }

internal enum TContainerType { typeCylinder, typeCone60, typeCone90, typeBallbottom, typeCanCutoff }

namespace ATL
{
	// ATL's CString (aj) and its character buffer (cb), as this part's renamer named them.
	internal struct aj { }
	internal struct cb { }
}
