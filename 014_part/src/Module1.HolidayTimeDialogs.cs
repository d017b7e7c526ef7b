/*
 * Checks and collects the holiday-dialog input, binds the time-dialog controls, marks repeated
 * time slots as unused, and starts and stops the application. DoDataExchange moves month, day and
 * option values between the controls and the dialog fields. It then checks each day against a
 * month length chosen from the month index. SyncCheckFlags calls OnDialogOk first, then folds the
 * four option fields into CheckFlags, so it uses whatever values they hold after that call.
 */
using System.Runtime.CompilerServices;
using System.Security;
using Microsoft.CSharp;
using Microsoft.VisualC;

internal partial class Module1
{
	internal static unsafe void DoDataExchange(CSetFerienDlg_130* i, CDataExchange* pDX)
	{
		DDX_CBIndex(pDX, 5011, &i->FromMonth);
		DDX_CBIndex(pDX, 5012, &i->ToMonth);
		DDX_Text(pDX, 5001, &i->FromDay);
		int p;
		int r;
		int* t;
		t = &i->ToDay;
		DDX_Text(pDX, 5002, t);
		DDX_Check(pDX, 5022, &i->Check5022);
		DDX_Check(pDX, 5023, &i->Check5023);
		DDX_Check(pDX, 5025, &i->Check5025);
		DDX_Check(pDX, 5026, &i->Check5026);
		// The month index minus one picks the limit. Index 1 gives 29, and indices 3, 5, 8 and 10
		// give 30. Every other index, including 0, keeps 31.
		r = 31;
		switch (i->FromMonth - 1)
		{
		case 0:
			r = 29;
			break;
		case 1:
			break;
		case 2:
		case 4:
		case 7:
		case 9:
			r = 30;
			break;
		case 3:
			r = 31;
			break;
		case 5:
			r = 31;
			break;
		case 6:
			r = 31;
			break;
		case 8:
			r = 31;
			break;
		}
		// For example, a FromMonth of 3 limits FromDay to 1 through 30.
		DDV_myMinMaxInt(pDX, i->FromDay, 1, r);
		p = 31;
		switch (i->ToMonth - 1)
		{
		case 0:
			p = 29;
			break;
		case 1:
			break;
		case 2:
		case 4:
		case 7:
		case 9:
			p = 30;
			break;
		case 3:
			p = 31;
			break;
		case 5:
			p = 31;
			break;
		case 6:
			p = 31;
			break;
		case 8:
			p = 31;
			break;
		}
		// ToDay is checked through t against the same table, driven by ToMonth.
		DDV_myMinMaxInt(pDX, *t, 1, p);
	}

	internal static unsafe AFX_MSGMAP* GetMessageMap(CSetFerienDlg_130* i)
	{
		return bem();
	}

	internal static unsafe void ReadCheckBox5022(CSetFerienDlg_130* i)
	{
		HWND__* hwnd;
		hwnd = GetDlgItemWnd((CWnd*)i, 5022)->m_hWnd;
		i->Check5022 = SendMessageW(hwnd, 240, 0, 0);
	}

	internal static unsafe void ReadCheckBox5023(CSetFerienDlg_130* i)
	{
		HWND__* hwnd;
		hwnd = GetDlgItemWnd((CWnd*)i, 5023)->m_hWnd;
		i->Check5023 = SendMessageW(hwnd, 240, 0, 0);
	}

	internal static unsafe void ReadCheckBox5025(CSetFerienDlg_130* i)
	{
		HWND__* hwnd;
		hwnd = GetDlgItemWnd((CWnd*)i, 5025)->m_hWnd;
		i->Check5025 = SendMessageW(hwnd, 240, 0, 0);
	}

	internal static unsafe void ReadCheckBox5026(CSetFerienDlg_130* i)
	{
		HWND__* hwnd;
		hwnd = GetDlgItemWnd((CWnd*)i, 5026)->m_hWnd;
		i->Check5026 = SendMessageW(hwnd, 240, 0, 0);
	}

	internal static unsafe void SyncCheckFlags(CSetFerienDlg_130* i)
	{
		CDialog* p;
		byte r;
		p = (CDialog*)i;
		OnDialogOk(p);
		// r takes the values 1, 2, 4 and 8, and the loop stops at 16. Cases 0, 1, 3 and 7 match
		// those values, so Check5022, Check5023, Check5025 and Check5026 set or clear bits 1, 2, 4
		// and 8. The higher bits of CheckFlags are never changed.
		r = 1;
		do
		{
			switch (r - 1)
			{
			case 0:
				if (i->Check5022 != 0)
					i->CheckFlags = (sbyte)(i->CheckFlags | r);
				else
					i->CheckFlags = (sbyte)(~r & i->CheckFlags);
				break;
			case 1:
				if (i->Check5023 != 0)
					i->CheckFlags = (sbyte)(i->CheckFlags | r);
				else
					i->CheckFlags = (sbyte)(~r & i->CheckFlags);
				break;
			case 3:
				if (i->Check5025 != 0)
					i->CheckFlags = (sbyte)(i->CheckFlags | r);
				else
					i->CheckFlags = (sbyte)(~r & i->CheckFlags);
				break;
			case 7:
				if (i->Check5026 != 0)
					i->CheckFlags = (sbyte)(i->CheckFlags | r);
				else
					i->CheckFlags = (sbyte)(~r & i->CheckFlags);
				break;
			default:
				break;
			}
			r <<= 1;
		}
		while (r < 15);
	}

	internal static unsafe void DoTimeDataExchange(CSetTimeDlg* i, CDataExchange* pDX)
	{
		DDX_Control(pDX, 5012, (CWnd*) & i->TimeControl);
		DDX_Text(pDX, 1000, (NativeValue*) & i->Text1000);
		DDX_Text(pDX, 1001, (NativeValue*) & i->Text1001);
	}

	internal static unsafe void MarkDuplicateSlots(CTimeHelper* i)
	{
		int* p;
		int* r;
		int t;
		uint x;
		uint y;
		// The outer loop visits Slots[0] to Slots[18]. Each entry that is not 400 is compared with
		// every later entry up to Slots[19], and any later equal entry becomes 400, so the first
		// copy is kept. For example, 5, 7, 5 becomes 5, 7, 400.
		t = 1;
		p = i->Slots;
		y = 19;
		do
		{
			if (*p != 400 && t < 20)
			{
				r = p + 1;
				x = (uint)(20 - t);
				do
				{
					if (*r == *p)
						*r = 400;
					r++;
					x--;
				}
				while (x > 0);
			}
			t++;
			p++;
			y--;
		}
		while (y > 0);
	}

	internal static unsafe void ExitApplication(CZenvitec5573App* i)
	{
		ShutdownApp((CWinApp*)i);
	}

	internal static unsafe int InitInstance(CZenvitec5573App* i)
	{
		GetAppInstanceCount((CWinApp*)i);
		// Always returns 1 after calling GetAppInstanceCount.
		return 1;
	}
}
