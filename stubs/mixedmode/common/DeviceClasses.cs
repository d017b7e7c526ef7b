// Stand-in for the native C++ classes that the native halves of the device-module DLLs share (data
// manager list, application object, parameter and holiday/time dialogs, communication objects); they
// are not here. Opaque where the code only takes addresses or adds offsets; the fields are those the
// code reads by name. The dialog-data validators several parts call are externs of the native half
// (NativeHalf, given by each part's own stand-in folder).
using System.Runtime.InteropServices;

internal struct CDataManager { }
internal struct CCommunicationGroup { }
internal struct CCommunicationWrapper { }
internal struct CSdcEvent { }
internal struct CSdcThread { }
internal struct CSdcMonitoringFunction { }
internal struct CChangeParamDlg2 { }
internal struct CErrCodeDlg { }
internal struct CCommPort { }
internal struct CRange { }
internal struct CSetDayDlg { }
internal struct CSetFerienDlg { }

internal struct CModuleApp
{
	internal int m_nNummerK;
}

internal struct CCommunicationItem
{
	internal int number;
}

internal struct CBitsWnd
{
	internal int m_nNgModus;
}

internal struct CChangeParamDlg
{
	internal CComboBox m_ListeParam;
	internal CString kommentar;
	internal CString name;
	internal CString einheit;
	internal uint param;
	internal uint lowerLimit;
	internal uint upperLimit;
}

internal struct CChangeTextParamDlg
{
	internal CString wert;
	internal CString kommentar;
	internal CString name;
}

internal struct CCo5Fb0KeyDlg
{
	internal CString txt;
}

internal struct CKeyCode
{
	internal CString txt;
}

internal struct CEditBitsDlg
{
	internal CComboBox m_ListeBits;
	internal CString sBits;
	internal CString sKommentar;
	internal CString sName;
}

internal struct CLogParamDlg
{
	internal CComboBox m_DateiAuswahl;
	internal CComboBox m_LogSchnellwahl;
	internal CString twert;
}

internal struct CCNi1000Dlg
{
	internal CButton m_Quitt;
	internal int offset;
}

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

internal unsafe partial class Module1
{
	[DllImport(NativeHalf)] internal static extern void DDV_myMinMaxInt(CDataExchange* pDX, int value, int minVal, int maxVal);
	[DllImport(NativeHalf)] internal static extern void DDV_myMinMaxUInt(CDataExchange* pDX, uint value, uint minVal, uint maxVal);
	[DllImport(NativeHalf)] internal static extern void DDV_ValidChars(CDataExchange* pDX, CString* value, int nChars);
}
