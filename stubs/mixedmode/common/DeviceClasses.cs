// Stand-in for the native C++ classes that the native halves of the device-module DLLs share (data
// manager list, application object, parameter and holiday/time dialogs, communication objects); they
// are not here. Opaque where the code only takes addresses or adds offsets; the fields are those the
// code reads by name.
internal struct CDataManager { }
internal struct CModuleApp { }
internal struct CCommunicationItem { }
internal struct CCommunicationGroup { }
internal struct CCommunicationWrapper { }
internal struct CSdcEvent { }
internal struct CSdcThread { }
internal struct CSdcMonitoringFunction { }
internal struct CBitsWnd { }
internal struct CChangeParamDlg { }
internal struct CChangeParamDlg2 { }
internal struct CChangeTextParamDlg { }
internal struct CCo5Fb0KeyDlg { }
internal struct CEditBitsDlg { }
internal struct CErrCodeDlg { }
internal struct CKeyCode { }
internal struct CLogParamDlg { }
internal struct CCNi1000Dlg { }
internal struct CCommPort { }
internal struct CRange { }
internal struct CSetDayDlg { }
internal struct CSetFerienDlg { }

internal struct CParameterData
{
	internal int _flags;
}

internal struct CSetFerienDlg_130
{
	internal int FromMonth;
	internal int ToMonth;
	internal int FromDay;
	internal int ToDay;
	internal int Check5022;
	internal int Check5023;
	internal int Check5025;
	internal int Check5026;
	internal sbyte CheckFlags;
}

internal unsafe struct CSetTimeDlg
{
	internal CWnd TimeControl;
	internal void* Text1000;
	internal void* Text1001;
}

internal unsafe struct CTimeHelper
{
	internal fixed int Slots[20];
}
