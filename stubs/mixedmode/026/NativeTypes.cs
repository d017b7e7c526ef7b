// Stand-in for the native half of the MibeTor controller DLL (MibeTor.dll) and the MFC, ATL, Win32
// and CRT types it stands on (not in the tree): opaque structs, as this part's code only takes their
// addresses and adds 32-bit offsets to them.

// the controller connection and its item lists: public, as the public CKTConnection and CMibeTor hold them
public struct CConnection { }
public struct IoListNode { }

internal struct AFX_CLASSINIT { }
internal struct be { }
internal struct bf { }
internal struct bg { }
internal struct bh { }
internal struct bk { }
internal struct CACHE_ITEM_BYTE { }
internal struct CArchive { }
internal struct CComBSTR { }
internal struct CCommunicationItem { }
internal struct CComVariant { }
internal struct CConnectionError { }
internal struct CCriticalSection { }
internal struct CDumpContext { }
internal struct CException { }
internal struct CFileTimeSpan { }
internal struct CKommBase { }
internal struct CMapStringToOb { }
internal struct CMapStringToString { }
internal struct CMapWordToOb { }
internal struct CMapWordToPtr { }
internal struct CObArray { }
internal struct CObject { }
internal struct ComPointer { }
internal struct COnlineData { }
internal struct CRegistry { }
internal struct CRegKomWrapper { }
internal struct CReglerKomm { }
internal struct CRuntimeClass { }
internal struct CSortOnlineArray { }
internal struct CSortStringArray { }
internal struct CStringArray { }
internal struct CStringList { internal struct CNode { } }
internal struct CSyncObject { }
internal struct CThreadTimer { }
internal struct CUsb485 { }
internal struct CUsbBase { }
internal struct CUsbModb { }
internal struct dd { }
internal struct de { }
internal struct df { }
internal struct ef { }
internal struct eh { }
internal struct ei { }
internal struct GcHandleHolder { }
internal struct HKEY__ { }
internal struct IAtlStringMgr { }
internal struct ITEM_BYTE { }
internal struct localeinfo_struct { }
internal struct ModemKomm { }
internal struct SeriellKomm { }
internal struct tagVARIANT { }
internal struct TextHandle { }
internal struct _COMMTIMEOUTS { }
internal struct _COMSTAT { }
internal struct _DCB { }
internal struct _OVERLAPPED { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct _SECURITY_ATTRIBUTES { }
internal struct _s__ThrowInfo { }
internal struct __POSITION { }
internal struct _EXCEPTION_POINTERS { }
internal struct IUnknown { }
internal enum __enative_startup_state { __uninitialized }
internal struct CObList { internal struct CNode { } }

namespace a
{
	internal struct bm { }
}

namespace b
{
	// The C++/CLI start-up support of the CRT.
	internal struct LanguageSupport { }
	internal class ThisModule { }
	internal class Progress { internal enum State { NotStarted } }
}
