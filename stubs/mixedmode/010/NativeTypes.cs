// Stand-in for the native half of the 5724 positioner DLL (Zenvitec5724.dll) and the MFC, ATL, STL
// and Win32 types it stands on (not in the tree): opaque structs, as this part's code only takes their
// addresses and adds 32-bit offsets to them.

internal struct AFX_CLASSINIT { }
internal struct AFX_MAINTAIN_STATE2 { }
internal struct CBinaryOutputDlg { }
internal struct CDC { }
internal struct CDataSet { }
internal struct CDataTable { }
internal struct CDeviceModuleManager { }
internal struct CException { }
internal struct CFileStatus { }
internal struct CSdcChat { }
internal struct CSdcMonitoring { }
internal struct CSdcSupport { }
internal struct CSdcVideo { }
internal struct CStringArray { }
internal struct CStringList { internal struct CNode { } }
internal struct CTravelTimeExDlg { }
internal struct CWinThread { }
internal struct CZenvitec5724App { }
internal struct CdotNetException { }
internal struct IErrorInfo { }
internal struct _EXCEPTION_POINTERS { }
internal struct _SECURITY_ATTRIBUTES { }
internal struct _s__ThrowInfo { }
internal struct ai { }
internal struct aj { }
internal struct bq { }
internal struct br { }
internal struct cc { }
internal struct cd { }
internal struct cf { }
internal struct cg { }
internal struct ct { }
internal struct cu { }
internal struct db { }
internal struct dd { }
internal struct de { }
internal struct df { }
internal struct dg { }
internal struct dt { }

namespace ATL
{
	internal struct ag { }
	internal struct bn { }
	internal struct CAtlReleaseManagedClassFactories { }
	internal struct CComCriticalSection { }
	internal struct CTime { }
	internal struct IAtlStringMgr { }
}

namespace a
{
	internal struct co { }
}

namespace b
{
	// The C++/CLI start-up support of the CRT.
	internal struct LanguageSupport { }
	internal class ThisModule { }
	internal class Progress { internal enum State { } }
}

namespace std
{
	internal struct ah { }
}
