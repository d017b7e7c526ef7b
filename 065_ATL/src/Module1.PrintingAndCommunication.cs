/*
 * Static helpers act on native objects by reading and writing fields at fixed byte offsets from
 * the pointer passed as the first argument. They cover several areas: clamping and formatting a
 * numeric edit value, print layout (column widths, fonts, page extent), factories and class
 * registration for print-page and communication objects, a registry key wrapper, managed
 * interfaces held through GCHandles stored as ints, window-message events, and docking logic for a
 * sizing bar. Fields written by one helper are read by another, so call order matters.
 * ScaleColumnsToPage must run before the GetScaled* readers, OpenKey before WriteStringValue, and
 * a handle must already be allocated before any Set*Interface call.
 */
using ATL;
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using IXRIRIO.SdcCOMInterface;

internal partial class Module1
{
	/// <summary>
	/// Clamps a_rValue to the bounds stored as text at offsets 100 (upper) and 96 (lower), parsing
	/// each with _wtof, then hands the result to hmg. A bound is applied only when iuz returns
	/// false for it. The upper bound is applied first, so if the lower bound exceeds the upper, the
	/// lower bound wins. Example: upper "10" and lower "2" turn 15 into 10 and 1 into 2.
	/// </summary>
	internal static unsafe void ApplyValueLimits(CEditNumber* b, double a_rValue)
	{
		CEditNumber* ptr = (CEditNumber*)((byte*)b + 100);
		double num;
		if (!iuz((ListControlBinding*)ptr))
		{
			double num2;
			// The upper bound caps the value: the smaller of the parsed text and a_rValue is kept.
			if (Module1._wtof(Module1.iui((ListControlBinding*)ptr)) < a_rValue)
			{
				num2 = Module1._wtof(Module1.iui((ListControlBinding*)ptr));
			}
			else
			{
				num2 = a_rValue;
			}
			a_rValue = num2;
		}
		CEditNumber* ptr2 = (CEditNumber*)((byte*)b + 96);
		if (!Module1.iuz((ListControlBinding*)ptr2))
		{
			// The lower bound floors the value: the larger of the parsed text and the already
			// capped value is kept.
			if (Module1._wtof(Module1.iui((ListControlBinding*)ptr2)) > a_rValue)
			{
				num = Module1._wtof(Module1.iui((ListControlBinding*)ptr2));
			}
			else
			{
				num = a_rValue;
			}
			a_rValue = num;
		}
		Module1.hmg(b, a_rValue);
	}

	internal static unsafe void SetFormatAndRefresh(CEditNumber* b, NativeRef* strFormat)
	{
		// The format text at offset 104 is stored before hmj runs, so that hmj sees the new
		// format.
		Module1.iuv((NativeRef*)((byte*)b + 104), strFormat);
		Module1.hmj(b);
	}

	/// <summary>
	/// Fills the four width slots at offsets 4, 8, 12 and 16; offset 0 is left untouched.
	/// </summary>
	internal unsafe static void SetColumnWidths(CPrintColumns* b, int a_nWidthLabel, int a_nWidthValue, int a_nWidthUnit, int a_nWidthComment)
	{
		*(int*)((byte*)b + 4) = a_nWidthLabel;
		*(int*)((byte*)b + 8) = a_nWidthValue;
		*(int*)((byte*)b + 12) = a_nWidthUnit;
		*(int*)((byte*)b + 16) = a_nWidthComment;
	}

	/// <summary>
	/// Raises each of b's four widths to the matching width in a_columns and never lowers one, so
	/// repeated calls give the per-column maximum over every row merged in. Example: b
	/// {100,50,20,80} merged with {90,60,20,100} becomes {100,60,20,100}.
	/// </summary>
	internal unsafe static void MaxMergeColumnWidths(CPrintColumns* b, CPrintColumns* a_columns)
	{
		int num = *(int*)((byte*)a_columns + 4);
		if (num > *(int*)((byte*)b + 4))
		{
			*(int*)((byte*)b + 4) = num;
		}
		int num2 = *(int*)((byte*)a_columns + 8);
		if (num2 > *(int*)((byte*)b + 8))
		{
			*(int*)((byte*)b + 8) = num2;
		}
		int num3 = *(int*)((byte*)a_columns + 12);
		if (num3 > *(int*)((byte*)b + 12))
		{
			*(int*)((byte*)b + 12) = num3;
		}
		int num4 = *(int*)((byte*)a_columns + 16);
		if (num4 > *(int*)((byte*)b + 16))
		{
			*(int*)((byte*)b + 16) = num4;
		}
	}

	internal unsafe static void InitDialog(CPrintingSetupDlg* b)
	{
		Module1.jac((CDialog*)b);
	}

	internal unsafe static void ExchangeCheckBoxes(CPrintingSetupDlg* b, CDataExchange* pDX)
	{
		// Each call binds a checkbox control ID to an int field of the dialog; the four fields lie
		// 4 bytes apart, starting at offset 116.
		Module1.DDX_Check(pDX, 1036, (int*)((byte*)b + 116));
		Module1.DDX_Check(pDX, 1038, (int*)((byte*)b + 120));
		Module1.DDX_Check(pDX, 1033, (int*)((byte*)b + 124));
		Module1.DDX_Check(pDX, 1032, (int*)((byte*)b + 128));
	}

	/// <summary>
	/// Ignores b and returns the map from hmx, so every dialog instance shares the same map.
	/// </summary>
	internal unsafe static AFX_MSGMAP* GetMessageMap(CPrintingSetupDlg* b)
	{
		return Module1.hmx();
	}

	internal unsafe static void FreePrintItemList(PrintItemList* b)
	{
		Module1.iuu((CObList*)b);
	}

	internal unsafe static void FreePrintItemCollection(PrintItemCollection* b)
	{
		Module1.iuu((CObList*)b);
	}

	/// <summary>
	/// Runs iyu on the five GDI objects at offsets 52 through 84, which are the same slots
	/// GetFontById hands out. It then zeroes the int at offset 28 before calling hoa.
	/// </summary>
	internal unsafe static void DeleteGdiObjects(CPrintManager* b)
	{
		Module1.iyu((CGdiObject*)((byte*)b + 52));
		Module1.iyu((CGdiObject*)((byte*)b + 60));
		Module1.iyu((CGdiObject*)((byte*)b + 68));
		Module1.iyu((CGdiObject*)((byte*)b + 76));
		Module1.iyu((CGdiObject*)((byte*)b + 84));
		*(int*)((byte*)b + 28) = 0;
		Module1.hoa(b);
	}

	/// <summary>
	/// Returns 1 only when the rect's top (offset 4) is at or below the top of the CRect stored at
	/// offset 8 (read at b+12), and its bottom (offset 12) is at or above that CRect's bottom (read
	/// at b+20). Only the vertical span is compared; left and right are ignored.
	/// </summary>
	internal unsafe static int IsRectWithinPage(CPrintManager* b, CRect* rect)
	{
		int result;
		if (*(int*)((byte*)rect + 4) >= *(int*)((byte*)b + 12) && *(int*)((byte*)rect + 12) <= *(int*)((byte*)b + 20))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	internal unsafe static CFont* GetFontById(CPrintManager* b, int nFontID)
	{
		CFont* result;
		// IDs 1 to 4 select the fonts at offsets 60, 68, 76 and 84; any other ID, including 0 and
		// negatives, falls back to the font at offset 52.
		switch (nFontID)
		{
		case 1:
			result = (CFont*)((byte*)b + 60);
			break;
		case 2:
			result = (CFont*)((byte*)b + 68);
			break;
		case 3:
			result = (CFont*)((byte*)b + 76);
			break;
		case 4:
			result = (CFont*)((byte*)b + 84);
			break;
		default:
			result = (CFont*)((byte*)b + 52);
			break;
		}
		return result;
	}

	/// <summary>
	/// Computes right minus left of the CRect at offset 8 and adds 1 when the difference is odd, so
	/// the result is always even. Example: left 0 and right 1001 give 1002; right 1000 gives 1000.
	/// </summary>
	internal unsafe static int GetUsableHeight(CPrintManager* b)
	{
		CRect* ptr = (CRect*)((byte*)b + 8);
		int result;
		if ((*(int*)((byte*)ptr + 8) - *(int*)ptr) % 2 != 0)
		{
			CRect* ptr2 = (CRect*)((byte*)b + 8);
			result = *(int*)((byte*)ptr2 + 8) - *(int*)ptr2 + 1;
		}
		else
		{
			CRect* ptr3 = (CRect*)((byte*)b + 8);
			result = *(int*)((byte*)ptr3 + 8) - *(int*)ptr3;
		}
		return result;
	}

	/// <summary>
	/// Returns the label width last stored by ScaleColumnsToPage; before that call it is whatever
	/// the field holds.
	/// </summary>
	internal unsafe static int GetScaledLabelWidth(CPrintManager* b)
	{
		return *(int*)((byte*)b + 424);
	}

	internal unsafe static int GetScaledValueWidth(CPrintManager* b)
	{
		return *(int*)((byte*)b + 428);
	}

	internal unsafe static int GetScaledUnitWidth(CPrintManager* b)
	{
		return *(int*)((byte*)b + 432);
	}

	internal unsafe static int GetScaledCommentWidth(CPrintManager* b)
	{
		return *(int*)((byte*)b + 436);
	}

	/// <summary>
	/// Scales each of the four column widths by the extent from GetUsableHeight divided by the sum
	/// of all four, storing the results at offsets 424 to 436 for the GetScaled* readers. MulDiv
	/// keeps a 64-bit intermediate, so the multiplication does not overflow. Example: widths 100,
	/// 200, 50 and 150 (sum 500) on an extent of 1000 become 200, 400, 100 and 300.
	/// </summary>
	internal unsafe static void ScaleColumnsToPage(CPrintManager* b, CPrintColumns* a_columns)
	{
		int num = Module1.GetUsableHeight(b);
		int num2 = *(int*)((byte*)a_columns + 4);
		int num3 = *(int*)((byte*)a_columns + 12) + *(int*)((byte*)a_columns + 8) + num2 + *(int*)((byte*)a_columns + 16);
		int num4 = num2;
		*(int*)((byte*)b + 424) = Module1.MulDiv(num4, num, num3);
		int num5 = *(int*)((byte*)a_columns + 8);
		*(int*)((byte*)b + 428) = Module1.MulDiv(num5, num, num3);
		int num6 = *(int*)((byte*)a_columns + 12);
		*(int*)((byte*)b + 432) = Module1.MulDiv(num6, num, num3);
		int num7 = *(int*)((byte*)a_columns + 16);
		*(int*)((byte*)b + 436) = Module1.MulDiv(num7, num, num3);
	}

	/// <summary>
	/// Allocates 60 bytes and runs hot on the block. A null allocation returns null.
	/// </summary>
	internal unsafe static CObject* CreatePrintPage()
	{
		CPrintPage* ptr = (CPrintPage*)Module1.@new(60U);
		bool flag = false;
		CPrintPage* result;
		try
		{
			if (ptr != null)
			{
				result = Module1.hot(ptr);
				// The flag becomes true only after hot returns, so if hot throws, the finally
				// block passes the raw block to the unwind deleter instead of leaking it.
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.___CxxCallUnwindDelDtor(&Module1.epw, (void*)ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* GetPrintPageClass()
	{
		return Module1.iux();
	}

	internal unsafe static void InitPrintPageClass()
	{
		Module1.AfxClassInit(Module1.hoq());
	}

	/// <summary>
	/// Appends the item to the list at offset 4, copies the page's int at offset 32 into the item's
	/// offset 36, and widens the page's column widths at offset 40 to cover a_columns. The result
	/// is always 1.
	/// </summary>
	internal unsafe static int AddItem(CPrintPage* b, CItemObj* pItem, CPrintColumns* a_columns)
	{
		Module1.iur((CObList*)((byte*)b + 4), (CObject*)pItem);
		*(int*)((byte*)pItem + 36) = *(int*)((byte*)b + 32);
		Module1.MaxMergeColumnWidths((CPrintColumns*)((byte*)b + 40), a_columns);
		return 1;
	}

	/// <summary>
	/// Ignores both arguments and always returns 1.
	/// </summary>
	internal unsafe static int ShouldContinuePrinting(CPrintPage* b, CDC* pDC)
	{
		return 1;
	}

	internal unsafe static CObject* CreatePrintPageBanner()
	{
		// Same allocate-then-construct pattern as CreatePrintPage, with hpd as the constructor
		// call.
		CPrintPageBanner* ptr = (CPrintPageBanner*)Module1.@new(60U);
		bool flag = false;
		CPrintPageBanner* result;
		try
		{
			if (ptr != null)
			{
				result = Module1.hpd(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.___CxxCallUnwindDelDtor(&Module1.epw, (void*)ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* GetPrintPageBannerClass()
	{
		return Module1.hoq();
	}

	internal unsafe static void InitPrintPageBannerClass()
	{
		Module1.AfxClassInit(Module1.hpa());
	}

	/// <summary>
	/// Calls three routines on the object from hni, in order, with the same device context; the
	/// last one also receives the banner's int at offset 32 and 0. The result is always 1.
	/// </summary>
	internal unsafe static int PrintBanner(CPrintPageBanner* b, CDC* pDC)
	{
		Module1.hnl(Module1.hni(), pDC);
		Module1.hnn(Module1.hni(), pDC);
		Module1.hnm(Module1.hni(), pDC, *(int*)((byte*)b + 32), 0);
		return 1;
	}

	internal unsafe static CObject* CreatePrintPageSummary()
	{
		// Same allocate-then-construct pattern, with hpm as the constructor call.
		CPrintPageSummary* ptr = (CPrintPageSummary*)Module1.@new(60U);
		bool flag = false;
		CPrintPageSummary* result;
		try
		{
			if (ptr != null)
			{
				result = Module1.hpm(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.___CxxCallUnwindDelDtor(&Module1.epw, (void*)ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* GetPrintPageSummaryClass()
	{
		return Module1.hoq();
	}

	internal unsafe static void InitPrintPageSummaryClass()
	{
		Module1.AfxClassInit(Module1.hpj());
	}

	internal unsafe static CObject* CreatePrintPageData()
	{
		// Same allocate-then-construct pattern, with hpv as the constructor call.
		CPrintPageData* ptr = (CPrintPageData*)Module1.@new(60U);
		bool flag = false;
		CPrintPageData* result;
		try
		{
			if (ptr != null)
			{
				result = Module1.hpv(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.___CxxCallUnwindDelDtor(&Module1.epw, (void*)ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* GetPrintPageDataClass()
	{
		return Module1.hoq();
	}

	internal unsafe static void InitPrintPageDataClass()
	{
		Module1.AfxClassInit(Module1.hps());
	}

	internal unsafe static CObject* CreatePrintPageObject()
	{
		// Same allocate-then-construct pattern, with hqe as the constructor call.
		CPrintPageObject* ptr = (CPrintPageObject*)Module1.@new(60U);
		bool flag = false;
		CPrintPageObject* result;
		try
		{
			if (ptr != null)
			{
				result = Module1.hqe(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.___CxxCallUnwindDelDtor(&Module1.epw, (void*)ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* GetPrintPageObjectClass()
	{
		return Module1.hoq();
	}

	internal unsafe static void InitPrintPageObjectClass()
	{
		Module1.AfxClassInit(Module1.hqb());
	}

	internal unsafe static CRuntimeClass* GetProgressMemoryModuleDlgClass()
	{
		return Module1.jbp();
	}

	internal unsafe static void ExchangeProgressControls(CProgressMemoryModuleDlg* b, CDataExchange* pDX)
	{
		// Binds control 1057 to the member at offset 124 and control 1006 to the member at offset
		// 208.
		Module1.DDX_Control(pDX, 1057, (CWnd*)((byte*)b + 124));
		Module1.DDX_Control(pDX, 1006, (CWnd*)((byte*)b + 208));
	}

	internal unsafe static AFX_MSGMAP* GetProgressMessageMap(CProgressMemoryModuleDlg* b)
	{
		return Module1.hqz();
	}

	/// <summary>
	/// dgc is a static, so once it is set, izf is skipped for every instance until ResetDoneFlag
	/// clears it.
	/// </summary>
	internal unsafe static void InitDialogIfNotDone(CProgressMemoryModuleDlg* b)
	{
		if (!Module1.dgc)
		{
			Module1.izf((CDialog*)b);
		}
	}

	/// <summary>
	/// b is unused; only the shared static flag changes.
	/// </summary>
	internal unsafe static void ResetDoneFlag(CProgressMemoryModuleDlg* b)
	{
		Module1.dgc = false;
	}

	/// <summary>
	/// Calls izz on the dialog and reports 0 whatever wParam holds.
	/// </summary>
	internal unsafe static int HandleCancelCommand(CProgressMemoryModuleDlg* b, uint wParam, int __unnamed001)
	{
		Module1.izz((CDialog*)b);
		return 0;
	}

	/// <summary>
	/// Records the path at offset 20, then opens pszPath relative to the handle at offset 16 and
	/// writes the opened handle back into that same field, replacing the parent handle. The access
	/// mask depends on the flag at offset 24. The status goes to offset 4, and the fields at
	/// offsets 8 and 12 are cleared. Returns 1 only when RegOpenKeyExW returns 0.
	/// </summary>
	internal unsafe static int OpenKey(CRegistry* b, char* pszPath)
	{
		Module1.iuv((NativeRef*)((byte*)b + 20), pszPath);
		uint num;
		if (*(int*)((byte*)b + 24) == 0)
		{
			num = 983103U;
		}
		else
		{
			num = 25U;
		}
		CRegistry* ptr = (CRegistry*)((byte*)b + 16);
		int num2 = Module1.RegOpenKeyExW(*(HKEY__**)ptr, pszPath, 0U, num, (HKEY__**)ptr);
		*(int*)((byte*)b + 4) = num2;
		*(int*)((byte*)b + 12) = 0;
		*(int*)((byte*)b + 8) = 0;
		return (num2 != 0) ? 0 : 1;
	}

	internal unsafe static void CloseKey(CRegistry* b)
	{
		// Closes only a nonzero handle and zeroes the field afterwards, so a second call does
		// nothing.
		int num = *(int*)((byte*)b + 16);
		if (num != 0)
		{
			Module1.RegCloseKey((HKEY__*)num);
			*(int*)((byte*)b + 16) = 0;
		}
	}

	/// <summary>
	/// Refuses to write when the flag at offset 24 is nonzero, the same flag that makes OpenKey
	/// pick its other access mask. Otherwise it counts UTF-16 characters up to the terminator and
	/// passes twice that plus 2 bytes, so the terminator is included. Example: "abc" gives 3
	/// characters and 8 bytes; an empty string gives 2 bytes.
	/// </summary>
	internal unsafe static int WriteStringValue(CRegistry* b, char* pszKey, char* pszVal)
	{
		int result;
		if (*(int*)((byte*)b + 24) != 0)
		{
			result = 0;
		}
		else
		{
			char* ptr = pszVal;
			int num;
			if (*(short*)pszVal != 0)
			{
				ptr = pszVal + 1;
				while (*(short*)ptr != 0)
				{
					ptr++;
				}
			}
			uint num2 = (uint)(ptr - pszVal);
			num = Module1.RegSetValueExW(*(HKEY__**)((byte*)b + 16), pszKey, 0U, 1U, (byte*)pszVal, num2 * 2 + 2);
			*(int*)((byte*)b + 4) = num;
			char* ptr2 = pszVal;
			if (*(short*)pszVal != 0)
			{
				ptr2 = pszVal + 1;
				while (*(short*)ptr2 != 0)
				{
					ptr2++;
				}
			}
			// The same byte count is saved at offset 12, and offset 8 is set to 1, alongside the
			// status at offset 4.
			uint num3 = (uint)(ptr2 - pszVal);
			*(int*)((byte*)b + 12) = (int)num3 * 2 + 2;
			*(int*)((byte*)b + 8) = 1;
			result = (num == 0) ? 1 : 0;
		}
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsAttached(CSdcChat* b)
	{
		int num;
		// An attached chat is one whose service handle at offset 4 is not -1.
		if (*(int*)((byte*)b + 4) == -1)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		return num != 0;
	}

	/// <summary>
	/// On a detached chat this does nothing. When attached and a_bReleaseAS is true, the managed
	/// interface held by the GCHandle in the first field releases the service at offset 4. In every
	/// attached case the field is then set back to -1.
	/// </summary>
	internal unsafe static void Detach(CSdcChat* b, [MarshalAs(UnmanagedType.U1)] bool a_bReleaseAS)
	{
		if (Module1.IsAttached(b))
		{
			if (a_bReleaseAS)
			{
				IntPtr i = new IntPtr(*(int*)b);
				GCHandle hdl = (GCHandle)i;
				int a_hService = *(int*)((byte*)b + 4);
				((ISdcCOMInterface)hdl.Target).releaseAdditonalService(a_hService);
			}
			*(int*)((byte*)b + 4) = -1;
		}
	}

	internal unsafe static void SetComInterface(CSdcChat* b, ISdcCOMInterface a_pISdc)
	{
		// The first field must already hold an allocated GCHandle, because converting a zero
		// IntPtr to a GCHandle throws. Only the target is swapped; the handle value itself is
		// unchanged.
		IntPtr i = new IntPtr(*(int*)b);
		GCHandle hdl = (GCHandle)i;
		hdl.Target = a_pISdc;
	}

	internal unsafe static void UnloadLibrary(CSdcCommunicationDllWrapper* b)
	{
		// Frees the module only when the stored handle is nonzero, but zeroes the field in every
		// case.
		int num = *(int*)b;
		if (num != 0)
		{
			Module1.AfxFreeLibrary((HINSTANCE__*)num);
		}
		*(int*)b = 0;
	}

	internal unsafe static CObject* CreateCommunicationEvent()
	{
		// Allocates 108 bytes and constructs with hsq; on an exception from hsq the unwind deleter
		// releases the block.
		CSdcCommunicationEvent* ptr = (CSdcCommunicationEvent*)Module1.@new(108U);
		bool flag = false;
		CSdcCommunicationEvent* result;
		try
		{
			if (ptr != null)
			{
				result = Module1.hsq(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.___CxxCallUnwindDelDtor(&Module1.epw, (void*)ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* GetCommunicationEventClass()
	{
		return Module1.iux();
	}

	internal unsafe static void InitCommunicationEventClass2()
	{
		Module1.AfxClassInit(Module1.hsn());
	}

	internal unsafe static void SetDataList(CSdcCommunicationEvent* b, CStringList* a_listData)
	{
		// The data list is at offset 48; jbb runs on it before jbc receives the caller's list.
		CObList* adjustedPtrBase_CObList_CString_ = (CObList*)((byte*)b + 48);
		Module1.jbb((CStringList*)adjustedPtrBase_CObList_CString_);
		Module1.jbc((CStringList*)adjustedPtrBase_CObList_CString_, a_listData);
	}

	internal unsafe static void SetListItems(CSdcCommunicationEvent* b, ItemList* a_listItems)
	{
		// The items list is at offset 20; ivc runs on it first and iur then receives the caller's
		// list.
		CObList* ptr = (CObList*)((byte*)b + 20);
		Module1.ivc(ptr);
		Module1.iur(ptr, (CObList*)a_listItems);
	}

	/// <summary>
	/// This is the reverse direction of SetParameters: ivc runs on the caller's list, which then
	/// receives the event's parameter list at offset 80 through iur.
	/// </summary>
	internal unsafe static void CopyParametersTo(CSdcCommunicationEvent* b, ParameterList* a_listParameters)
	{
		Module1.ivc((CObList*)a_listParameters);
		Module1.iur((CObList*)a_listParameters, (CObList*)((byte*)b + 80));
	}

	internal unsafe static void SetParameters(CSdcCommunicationEvent* b, ParameterList* a_listParameters)
	{
		CObList* ptr = (CObList*)((byte*)b + 80);
		Module1.ivc(ptr);
		Module1.iur(ptr, (CObList*)a_listParameters);
	}

	/// <summary>
	/// Passes both lists to iur with b as the target; pNewList is not touched by any other call
	/// here.
	/// </summary>
	internal unsafe static void AppendParameters(ParameterList* b, ParameterList* pNewList)
	{
		Module1.iur((CObList*)b, (CObList*)pNewList);
	}

	internal unsafe static CObject* CreateSdcEvent()
	{
		// Allocates 84 bytes and constructs with htd, using the same unwind protection as the
		// other factories.
		CSdcEvent* ptr = (CSdcEvent*)Module1.@new(84U);
		bool flag = false;
		CSdcEvent* result;
		try
		{
			if (ptr != null)
			{
				result = Module1.htd(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.___CxxCallUnwindDelDtor(&Module1.epw, (void*)ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* GetSdcEventClass()
	{
		return Module1.iux();
	}

	internal unsafe static void InitSdcEventClass()
	{
		Module1.AfxClassInit(Module1.hta());
	}

	/// <summary>
	/// Posts the message ID at offset 8 to the window at offset 4, with the action as wParam and
	/// the result as lParam. PostMessageW queues the message and returns without waiting; nothing
	/// is sent when no window is set.
	/// </summary>
	internal unsafe static void PostEventMessage(CSdcEvent* b, uint a_nAction, uint a_nResult)
	{
		HWND__* ptr = *(HWND__**)((byte*)b + 4);
		if (ptr != null)
		{
			Module1.PostMessageW(ptr, *(uint*)((byte*)b + 8), a_nAction, (int)a_nResult);
		}
	}

	/// <summary>
	/// Unlike PostEventMessage, this waits for the window to handle the message and uses the wParam
	/// and lParam stored at offsets 12 and 16.
	/// </summary>
	internal unsafe static void SendEventMessage(CSdcEvent* b)
	{
		HWND__* ptr = *(HWND__**)((byte*)b + 4);
		if (ptr != null)
		{
			Module1.SendMessageW(ptr, *(uint*)((byte*)b + 8), *(uint*)((byte*)b + 12), *(int*)((byte*)b + 16));
		}
	}

	internal unsafe static CRuntimeClass* GetSdcMonitoringClass()
	{
		return Module1.jsg();
	}

	internal unsafe static void SetMonitoringInterface(CSdcMonitoring* b, ISdcCOMInterface a_pISdc)
	{
		IntPtr i = new IntPtr(*(int*)b);
		GCHandle hdl = (GCHandle)i;
		hdl.Target = a_pISdc;
	}

	/// <summary>
	/// ivc runs on the caller's list, iur then takes the monitoring list at offset 64 into it, and
	/// only afterwards does ivc run on the member list.
	/// </summary>
	internal unsafe static void SetMonitoringFunctions(CSdcMonitoring* b, FunctionList* a_listFunctions)
	{
		Module1.ivc((CObList*)a_listFunctions);
		CObList* ptr = (CObList*)((byte*)b + 64);
		Module1.iur((CObList*)a_listFunctions, ptr);
		Module1.ivc(ptr);
	}

	internal unsafe static __POSITION* AddMonitoringFunction(FunctionList* b, CSdcMonitoringFunction* newElement)
	{
		return Module1.iur((CObList*)b, (CObject*)newElement);
	}

	internal unsafe static CObject* CreateMonitoringFunction()
	{
		// Allocates 52 bytes and constructs with hug, using the same unwind protection.
		CSdcMonitoringFunction* ptr = (CSdcMonitoringFunction*)Module1.@new(52U);
		bool flag = false;
		CSdcMonitoringFunction* result;
		try
		{
			if (ptr != null)
			{
				result = Module1.hug(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.___CxxCallUnwindDelDtor(&Module1.epw, (void*)ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* GetMonitoringFunctionClass()
	{
		return Module1.iux();
	}

	internal unsafe static void InitMonitoringFunctionClass()
	{
		Module1.AfxClassInit(Module1.hud());
	}

	internal unsafe static void ClearSupportString(CSdcSupport* b)
	{
		Module1.iuh((NativeRef*)((byte*)b + 4));
	}

	internal unsafe static void SetWrapperInterface(CCommunicationWrapper* b, ISdcCOMInterface a_pISdc)
	{
		// Unlike the chat, video and monitoring objects, this wrapper keeps its GCHandle at offset
		// 4 rather than in the first field.
		IntPtr i = new IntPtr(*(int*)((byte*)b + 4));
		GCHandle hdl = (GCHandle)i;
		hdl.Target = a_pISdc;
	}

	internal unsafe static HWND__* GetWindowHandle(CSdcEvent* b)
	{
		return *(HWND__**)((byte*)b + 4);
	}

	internal unsafe static void SetWindowHandle(CSdcEvent* b, HWND__* a_hWnd)
	{
		*(HWND__**)((byte*)b + 4) = a_hWnd;
	}

	internal unsafe static uint GetMessageId(CSdcEvent* b)
	{
		return *(uint*)((byte*)b + 8);
	}

	internal unsafe static void SetMessageId(CSdcEvent* b, uint a_nWM)
	{
		*(int*)((byte*)b + 8) = (int)a_nWM;
	}

	internal unsafe static uint GetResultCode(CSdcEvent* b)
	{
		return *(uint*)((byte*)b + 20);
	}

	/// <summary>
	/// Returns the pointer stored at offset 24 as it is; this file never writes that field.
	/// </summary>
	internal unsafe static void* GetUserData(CSdcEvent* b)
	{
		return *(void**)((byte*)b + 24);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsGroupActive(CCommunicationGroup* b)
	{
		// Flags are single bytes: offset 42 holds active and offset 41 holds hidden; any nonzero
		// byte counts as true.
		return *(sbyte*)((byte*)b + 42) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsGroupHidden(CCommunicationGroup* b)
	{
		return *(sbyte*)((byte*)b + 41) != 0;
	}

	internal unsafe static uint GetGroupId(CCommunicationGroup* b)
	{
		return *(uint*)((byte*)b + 36);
	}

	internal unsafe static int GetGroupCount(CCommunicationGroup* b)
	{
		return *(int*)((byte*)b + 52);
	}

	internal unsafe static void FreeColumnList(ColumnList* b)
	{
		Module1.iuu((CObList*)b);
	}

	internal unsafe static void FreeSdcEventList(SdcEventList* b)
	{
		Module1.iuu((CObList*)b);
	}

	internal unsafe static void FreeCommunicationGroupList(CommunicationGroupList* b)
	{
		Module1.iuu((CObList*)b);
	}

	internal unsafe static void FreeSdcEventQueue(SdcEventQueue* b)
	{
		Module1.iuu((CObList*)b);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsRunning(CSdcThread* b)
	{
		// Running and paused are single-byte flags at offsets 46 and 47.
		return *(sbyte*)((byte*)b + 46) != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsPaused(CSdcThread* b)
	{
		return *(sbyte*)((byte*)b + 47) != 0;
	}

	/// <summary>
	/// Any exception while reaching the device interface or its protocol adapter is reported as not
	/// connected instead of propagating.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsServerConnected(CSdcThread* b)
	{
		sbyte b2;
		try
		{
			b2 = (sbyte)(Module1.GetDeviceInterface((DeviceHandle*)((byte*)b + 76)).getProtocolAdapter().isServerConnected() ? 1 : 0);
		}
		catch (Exception)
		{
			return false;
		}
		return b2 != 0;
	}

	internal unsafe static void SetLanguage(CSdcThread* b, NativeRef* a_strLanguageCode)
	{
		try
		{
			// The device call comes first, so the code at offset 84 is stored only after
			// setLanguage succeeds. If it throws, the exception is swallowed and the previous code
			// is kept.
			Module1.GetDeviceInterface((DeviceHandle*)((byte*)b + 76)).setLanguage(new string(Module1.iui((ListControlBinding*)a_strLanguageCode)));
			Module1.iuv((NativeRef*)((byte*)b + 84), a_strLanguageCode);
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// A null position throws. Otherwise the position advances to the node's first field, which
	/// becomes null after the last node, and the address 8 bytes into the current node is returned
	/// as the group slot.
	/// </summary>
	internal unsafe static CCommunicationGroup** GetNextCommunicationGroup(CommunicationGroupList* b, __POSITION** rPosition)
	{
		CObList.CNode* ptr = *(CObList.CNode**)rPosition;
		if (ptr == null)
		{
			Module1.AfxThrowInvalidArgException();
		}
		*(CObList.CNode**)rPosition = *(CObList.CNode**)ptr;
		return (CCommunicationGroup**)((byte*)ptr + 8);
	}

	[DebuggerStepThrough]
	internal unsafe static void FreeHandle(HandleHolder* b)
	{
		// After Free, the field is zeroed so that a later conversion of it fails instead of
		// reusing a freed handle.
		IntPtr i = new IntPtr(*(int*)b);
		GCHandle hdl = (GCHandle)i;
		hdl.Free();
		*(int*)b = 0;
	}

	[DebuggerStepThrough]
	internal unsafe static HandleHolder* SetHandleTarget(HandleHolder* b, ValueType t)
	{
		IntPtr i = new IntPtr(*(int*)b);
		GCHandle hdl = (GCHandle)i;
		hdl.Target = t;
		return b;
	}

	/// <summary>
	/// The target is cast to ValueType; a target of any other type throws InvalidCastException, and
	/// a null target yields null.
	/// </summary>
	internal unsafe static ValueType GetHandleTarget(HandleHolder* b)
	{
		IntPtr i = new IntPtr(*(int*)b);
		GCHandle hdl = (GCHandle)i;
		return (ValueType)hdl.Target;
	}

	internal unsafe static __POSITION* AddSdcEvent(SdcEventList* b, CSdcEvent* newElement)
	{
		return Module1.iur((CObList*)b, (CObject*)newElement);
	}

	internal unsafe static CSdcEvent* GetFirstSdcEvent(SdcEventQueue* b)
	{
		return (CSdcEvent*)Module1.jaw((CObList*)b);
	}

	internal unsafe static NativeRef* GetStringListBuffer(CStringList* b)
	{
		// Adds 8 to the pointer-sized value at offset 8, the same 8-byte slot
		// GetNextCommunicationGroup uses inside a node. If the stored pointer is zero, the result
		// is the address 8 itself, so the list must be populated.
		return (NativeRef*)(*(int*)((byte*)b + 8) + 8);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsVideoAttached(CSdcVideo* b)
	{
		int num;
		if (*(int*)((byte*)b + 4) == -1)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		return num != 0;
	}

	/// <summary>
	/// Mirrors Detach for video: the service at offset 4 is released only when attached and asked
	/// to, then marked as -1.
	/// </summary>
	internal unsafe static void DetachVideo(CSdcVideo* b, [MarshalAs(UnmanagedType.U1)] bool a_bReleaseAS)
	{
		if (Module1.IsVideoAttached(b))
		{
			if (a_bReleaseAS)
			{
				IntPtr i = new IntPtr(*(int*)b);
				GCHandle hdl = (GCHandle)i;
				int a_hService = *(int*)((byte*)b + 4);
				((ISdcCOMInterface)hdl.Target).releaseAdditonalService(a_hService);
			}
			*(int*)((byte*)b + 4) = -1;
		}
	}

	internal unsafe static void SetVideoInterface(CSdcVideo* b, ISdcCOMInterface a_pISdc)
	{
		IntPtr i = new IntPtr(*(int*)b);
		GCHandle hdl = (GCHandle)i;
		hdl.Target = a_pISdc;
	}

	internal unsafe static CRuntimeClass* GetSdcVideoClass()
	{
		return Module1.jbp();
	}

	internal unsafe static void ExchangeSelectListControls(CSelectListItemsDlg* b, CDataExchange* pDX)
	{
		Module1.DDX_Control(pDX, 1057, (CWnd*)((byte*)b + 116));
		// Control 1057 is bound to the member at offset 116, and control 1000 exchanges text with
		// the string at offset 240.
		Module1.DDX_Text(pDX, 1000, (NativeRef*)((byte*)b + 240));
	}

	internal unsafe static AFX_MSGMAP* GetSelectListMessageMap(CSelectListItemsDlg* b)
	{
		return Module1.hxm();
	}

	internal unsafe static void FreeChildList(ChildList* b)
	{
		Module1.iuu((CObList*)b);
	}

	internal unsafe static void FreeControlItemList(ControlItemList* b)
	{
		Module1.iuu((CObList*)b);
	}

	internal unsafe static void ExchangeSetDbControls(CSetDBDlg* b, CDataExchange* pDX)
	{
		// Four controls, including IDs 1 and 2, are bound to members laid out from offset 156
		// upward.
		Module1.DDX_Control(pDX, 1000, (CWnd*)((byte*)b + 156));
		Module1.DDX_Control(pDX, 1, (CWnd*)((byte*)b + 256));
		Module1.DDX_Control(pDX, 2, (CWnd*)((byte*)b + 340));
		Module1.DDX_Control(pDX, 1001, (CWnd*)((byte*)b + 424));
	}

	internal unsafe static AFX_MSGMAP* GetSetDbMessageMap(CSetDBDlg* b)
	{
		return Module1.hxy();
	}

	/// <summary>
	/// Forwards to jsj with mask 8, filling only the state and state-mask arguments; SetItemData
	/// uses mask 4 and fills only the last argument.
	/// </summary>
	internal unsafe static int SetItemState(CTreeCtrl* b, _TREEITEM* hItem, uint nState, uint nStateMask)
	{
		return Module1.jsj(b, hItem, 8U, null, 0, 0, nState, nStateMask, 0);
	}

	internal unsafe static int SetItemData(CTreeCtrl* b, _TREEITEM* hItem, uint dwData)
	{
		return Module1.jsj(b, hItem, 4U, null, 0, 0, 0U, 0U, (int)dwData);
	}

	internal unsafe static _TREEITEM* InsertItem(CTreeCtrl* b, char* lpszItem, int nImage, int nSelectedImage, _TREEITEM* hParent, _TREEITEM* hInsertAfter)
	{
		// Passes a fixed mask of 35 with the text, the two image indices, the parent and the
		// insert-after item; the other slots are zero.
		return Module1.hyn(b, 35U, lpszItem, nImage, nSelectedImage, 0U, 0U, 0, hParent, hInsertAfter);
	}

	internal unsafe static void FreeSizingBarList(SizingBarList* b)
	{
		Module1.jlq((CPtrArray*)b);
	}

	internal unsafe static CRuntimeClass* GetSizingBarClass()
	{
		return Module1.jpm();
	}

	internal unsafe static AFX_MSGMAP* GetSizingBarMessageMap(CSizingControlBar* b)
	{
		return Module1.hzb();
	}

	/// <summary>
	/// A bar counts as floating only when the ID at offset 240 matches neither the horizontal pair
	/// nor the vertical pair.
	/// </summary>
	internal unsafe static int IsFloating(CSizingControlBar* b)
	{
		int result;
		if (Module1.IsHorizontalDockCommand(b) == 0 && Module1.IsVerticalDockCommand(b) == 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	internal unsafe static int IsHorizontalDockCommand(CSizingControlBar* b)
	{
		int result;
		// The ID at offset 240 is set by OnWindowPosChanging from the parent window.
		uint num = (uint)(*(int*)((byte*)b + 240));
		if (num == 59419U || num == 59422U)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	internal unsafe static int IsVerticalDockCommand(CSizingControlBar* b)
	{
		int result;
		uint num = (uint)(*(int*)((byte*)b + 240));
		if (num == 59420U || num == 59421U)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	internal unsafe static int GetDockCommandState(CSizingControlBar* b)
	{
		int result;
		// A value of 10 or 11 at offset 180 selects the horizontal test; every other value selects
		// the vertical test.
		uint num = (uint)(*(int*)((byte*)b + 180));
		switch (num)
		{
		case 10U:
		case 11U:
			result = Module1.IsHorizontalDockCommand(b);
			return result;
		}
		result = Module1.IsVerticalDockCommand(b);
		return result;
	}

	/// <summary>
	/// ORs 32 into the WINDOWPOS flags at offset 24 before jsy sees them. It then refreshes the
	/// parent-derived ID at offset 240; this must come first, because IsFloating reads that ID. A
	/// docked bar whose flags include 64 gets offset 228 set to 1.
	/// </summary>
	internal unsafe static void OnWindowPosChanging(CSizingControlBar* b, tagWINDOWPOS* lpwndpos)
	{
		*(int*)((byte*)lpwndpos + 24) = ((*(int*)((byte*)lpwndpos + 24)) | 32);
		Module1.jsy((CControlBar*)b, lpwndpos);
		CWnd* ptr = Module1.jhk(Module1.GetParent(*(HWND__**)((byte*)b + 32)));
		*(int*)((byte*)b + 240) = Module1.jra(ptr);
		if (Module1.IsFloating(b) == 0 && (*(int*)((byte*)lpwndpos + 24) & 64) != 0)
		{
			*(int*)((byte*)b + 228) = 1;
		}
	}

	internal unsafe static void OnNcLButtonDown(CSizingControlBar* b, uint nHitTest, CPoint point)
	{
		// Only hit-test code 20 triggers jlh with the value at offset 140; iym runs for every
		// code.
		if (nHitTest == 20U)
		{
			Module1.jlh(*(int*)((byte*)b + 140), (CControlBar*)b, 0, 0);
		}
		Module1.iym((CWnd*)b);
	}

	internal unsafe static void LoadState(CSizingControlBar* b, uint uFlags, char* lpszSection)
	{
		Module1.jsx((CWnd*)b, uFlags, lpszSection);
		// Offset 236 is zeroed before SystemParametersInfoW writes into it, so a failed call
		// leaves 0 there instead of stale data.
		CSizingControlBar* ptr = (CSizingControlBar*)((byte*)b + 236);
		*(int*)ptr = 0;
		Module1.SystemParametersInfoW(38U, 0U, (void*)ptr, 0U);
	}

	internal unsafe static uint GetCursorForEdge(CSizingControlBar* b, int nEdge)
	{
		uint result;
		// Maps edges 0, 1, 2 and 3 to 10, 12, 11 and 15; any other edge yields 0.
		if (nEdge == 0)
		{
			result = 10U;
		}
		else if (nEdge == 1)
		{
			result = 12U;
		}
		else if (nEdge == 2)
		{
			result = 11U;
		}
		else
		{
			int num;
			if (nEdge == 3)
			{
				num = 15;
			}
			else
			{
				num = 0;
			}
			result = (uint)num;
		}
		return result;
	}

	/// <summary>
	/// Zeroes both ints and returns the same pointer, so the call can be chained.
	/// </summary>
	internal unsafe static CSCBButton* ResetButton(CSCBButton* b)
	{
		*(int*)((byte*)b + 4) = 0;
		*(int*)b = 0;
		return b;
	}

	internal unsafe static CSizingControlBar** GetSizingBarAt(SizingBarList* b, int nIndex)
	{
		// The index must fall in [0, count), with the count at offset 8; the slot is the data
		// pointer at offset 4 plus 4 bytes per index. Example: index 2 gives data + 8. Any other
		// index throws.
		if (nIndex >= 0 && nIndex < *(int*)((byte*)b + 8))
		{
			return (CSizingControlBar**)(nIndex * 4 + *(int*)((byte*)b + 4));
		}
		Module1.AfxThrowInvalidArgException();
		return null;
	}

	internal unsafe static void OnHitTestRefresh(CWnd* b, uint nHitTest, CPoint point)
	{
		Module1.iym(b);
	}

	internal unsafe static CObject* CreateSortObject()
	{
		// Allocates 8 bytes and constructs with iaw, with the same unwind protection as the other
		// factories.
		CSortObject* ptr = (CSortObject*)Module1.@new(8U);
		bool flag = false;
		CSortObject* result;
		try
		{
			if (ptr != null)
			{
				result = Module1.iaw(ptr);
				flag = true;
			}
			else
			{
				result = null;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				Module1.___CxxCallUnwindDelDtor(&Module1.epw, (void*)ptr);
			}
		}
		return (CObject*)result;
	}

	internal unsafe static CRuntimeClass* GetSortObjectClass()
	{
		return Module1.iux();
	}

	internal unsafe static void InitSortObjectClass()
	{
		Module1.AfxClassInit(Module1.iat());
	}

	internal unsafe static AFX_MSGMAP* GetSplitterMessageMap(CSplitterWndEx* b)
	{
		return Module1.ibd();
	}

	internal unsafe static void ClearLinkText(CHyperlink* b)
	{
		// Unlike ClearSupportString, which targets offset 4, this calls iuh on the object's first
		// field.
		Module1.iuh((NativeRef*)b);
	}

	internal unsafe static CRuntimeClass* GetHyperlinkClass()
	{
		return Module1.juj();
	}
}
