/*
 * Static helpers reach into native objects through fixed byte offsets, reading and writing
 * pointers and handles as 32-bit ints. They wrap drawing and window calls, and bridge native
 * tables and data sets to managed CTurboDataSet and CTurboDataTable objects through GCHandles
 * stored in native slots. They also run dialog data exchange and convert list and string-array
 * contents. A CDataManager keeps a cursor into a node list at offset 4, and most node accessors
 * act on the current node and then move it one node forward. As a result, the order in which
 * CMedium fields are passed through bev, bfe and bff decides which node each value ends up in. The
 * CMedium routines derive values from one another in place, so the order of calls such as bem
 * before ben decides which inputs each step sees.
 */
using System;
using Microsoft.VisualC;
using IXRIRIO.TurboDataSet;

internal partial class Module1
{
	/// <summary>
	/// Takes the device-context handle from offset 4 and the four ints of the rectangle in tagRECT
	/// order (left, top, right, bottom), then returns Rectangle's result.
	/// </summary>
	internal unsafe static int ayr(CDC* a, tagRECT* lpRect)
	{
        return Rectangle(*(int*)((nint)a + 4), *(int*)lpRect, *(int*)((nint)lpRect + 4), *(int*)((nint)lpRect + 8), *(int*)((nint)lpRect + 12));
    }

    /// <summary>
    /// Ignores its argument and returns whatever aze gives.
    /// </summary>
    internal unsafe static AFX_MSGMAP* azd(CControlToolTip* a)
	{
        return aze();
    }

    /// <summary>
    /// The window handle lives at offset 32 of the CWnd, and GetWindowRect fills lpRect from it.
    /// </summary>
    internal unsafe static void azh(CWnd* a, tagRECT* lpRect)
	{
        GetWindowRect(*(int*)((nint)a + 32), lpRect);
    }

    /// <summary>
    /// Moves the cursor at offset 4 by i nodes: forward through each node's first word when i is
    /// positive, backward through its second word when i is negative, and not at all when i is 0.
    /// Movement stops early at a zero link, so moving too far leaves the cursor at 0. Example: with
    /// the cursor on the second-to-last node and i = 3, the first step reaches the last node, the
    /// second stores its zero link, and the loop ends with step 2 and the cursor at 0.
    /// </summary>
    internal unsafe static void azm(CDataManager* a, int i)
	{
		int step = 0;
		if (i > 0)
		{
			int* position = (int*)((nint)a + 4);
			while (*position != 0 && step < i)
			{
				step = step + 1;
				CObList.CNode* node = (CObList.CNode*)*position;
				if (node == null)
				{
					AfxThrowInvalidArgException();
					break;
				}
				*position = *(int*)node;
			}
		}
		if (i < 0)
		{
			int* position = (int*)((nint)a + 4);
			while (*position != 0 && step > i)
			{
				step = step - 1;
				CObList.CNode* node = (CObList.CNode*)*position;
				if (node == null)
				{
					AfxThrowInvalidArgException();
					break;
				}
				*position = *(int*)((nint)node + 4);
			}
		}
	}

    /// <summary>
    /// Reads the current node, moves the cursor to the next node before parsing, and converts the
    /// text reached through the node's data pointer at offset 8 with _wtof. A zero cursor goes to
    /// AfxThrowInvalidArgException.
    /// </summary>
    internal unsafe static int azo(CDataManager* a)
	{
		double value;
		CObList.CNode* node = (CObList.CNode*)*(int*)((nint)a + 4);
		if (node == null)
		{
			AfxThrowInvalidArgException();
		}
		*(int*)((nint)a + 4) = *(int*)node;
		// The text is read from offset 4 of the object that node offset 8 points to.
		value = _wtof(bps((ATL.cb*)(*(int*)((nint)node + 8) + 4)));
		// Adding ±0.5 before the truncating int cast rounds half away from zero: 2.5 gives 3, -2.5
		// gives -3, 2.4 gives 2.
		if (value < 0.0)
		{
            value -= 0.5;
		}
		else
		{
            value = value + 0.5;
		}
        return (int)value;
	}

    /// <summary>
    /// Same read-and-advance step as azo, but returns the parsed double without rounding.
    /// </summary>
    internal unsafe static double azp(CDataManager* a)
	{
        CObList.CNode* node = (CObList.CNode*)*(int*)((nint)a + 4);
        if (node == null)
        {
            AfxThrowInvalidArgException();
        }
        *(int*)((nint)a + 4) = *(int*)node;
        return _wtof(bps((ATL.cb*)(*(int*)((nint)node + 8) + 4)));
	}

    /// <summary>
    /// Updates the current node's parameter and then advances the cursor, so successive calls fill
    /// successive nodes. The string at parameter offset 4 is passed to bpr only when bpy returns
    /// nonzero for it and strData.
    /// </summary>
    internal unsafe static void azr(CDataManager* a, ATL.aj* strData, int nAddFlags, int nRemFlags)
	{
        CParameterData* parameter;
        CObList.CNode* node = (CObList.CNode*)*(int*)((nint)a + 4);
        if (node == null)
        {
            AfxThrowInvalidArgException();
        }
        *(int*)((nint)a + 4) = *(int*)node;
        parameter = (CParameterData*)*(int*)((nint)node + 8);
        if (bpy((ATL.aj*)((nint)parameter + 4), bps((ATL.cb*)strData)) != 0)
        {
            bpr((ATL.aj*)((nint)parameter + 4), strData);
        }
        *(int*)((nint)parameter + 8) = (*(int*)((nint)parameter + 8) | nAddFlags) & ~nRemFlags;
	}

    /// <summary>
    /// Edits the current node's flags without moving the cursor. Here the mask comes first and the
    /// OR second, so a bit in both arguments ends up set, the opposite of azr. Example: flags 0x18,
    /// remove 8, add 8 keeps 0x18.
    /// </summary>
    internal unsafe static void azs(CDataManager* a, int removeFlags, int addFlags)
	{
        CParameterData* parameter;
        CObList.CNode* node = (CObList.CNode*)*(int*)((nint)a + 4);
        if (node == null)
        {
            AfxThrowInvalidArgException();
        }
        parameter = (CParameterData*)*(int*)((nint)node + 8);
        *(int*)((nint)parameter + 8) = ~removeFlags & *(int*)((nint)parameter + 8) | addFlags;
    }

    /// <summary>
    /// Any nonzero bVisible sets bit 8 on the current node; zero clears it.
    /// </summary>
    internal unsafe static void azt(CDataManager* a, int bVisible)
	{
        if (bVisible != 0)
        {
            azs(a, 0, 8);
            return;
        }
        azs(a, 8, 0);
	}

    /// <summary>
    /// Sets or clears all bits of nFlags on the current node, depending on whether bSet is nonzero.
    /// </summary>
    internal unsafe static void azu(CDataManager* a, int bSet, int nFlags)
    {
        if (bSet != 0)
        {
            azs(a, 0, nFlags);
            return;
        }
        azs(a, nFlags, 0);
    }

    /// <summary>
    /// The first word holds a GCHandle value as a 32-bit int. The handle is freed and the slot is
    /// zeroed afterwards.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static void bad(cv* a)
    {
        System.IntPtr nativeValue = new System.IntPtr(*(int*)a);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)nativeValue;
        handle.Free();
        *(int*)a = 0;
    }

    /// <summary>
    /// Rebuilds the GCHandle from the first word and casts its target to CTurboDataSet; the handle
    /// stays allocated.
    /// </summary>
    internal unsafe static CTurboDataSet bae(cv* a)
    {
        System.IntPtr nativeValue = new System.IntPtr(*(int*)a);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)nativeValue;
        return (CTurboDataSet)handle.Target;
    }

    /// <summary>
    /// Copies a native string array into a new managed array: the count is at offset 8, and the
    /// element storage pointer at offset 4 holds 4-byte slots. A null pointer yields null and a
    /// zero count yields an empty array.
    /// </summary>
    internal unsafe static string[] makeNetArray(CStringArray* a_pStringArray)
    {
        if (a_pStringArray == null)
        {
            return null;
        }

        int count = *(int*)((nint)a_pStringArray + 8);
        string[] array = new string[count];

        for (int i = 0; i < count; i++)
        {
            if (i < 0 || i >= *((int*)((nint)a_pStringArray + 8)))
            {
                AfxThrowInvalidArgException();
                break;
            }
            // Element i sits at base + i*4; for example index 3 is 12 bytes past the storage
            // pointer.
            ATL.aj* p = (ATL.aj*)((i << 2) + *((int*)((nint)a_pStringArray + 4)));
            array[i] = new string(bps((ATL.cb*)p));
        }
        return array;
    }
    /// <summary>
    /// The managed table's GCHandle is at offset 4 of the CDataTable; this returns its column
    /// count.
    /// </summary>
    internal unsafe static int bai(CDataTable* a)
    {
        System.IntPtr nativeValue = new System.IntPtr(*(int*)((nint)a + 4));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)nativeValue;
        return ((CTurboDataTable)handle.Target).getColumnCount();
    }
    /// <summary>
    /// Same handle lookup as bai, returning the row count.
    /// </summary>
    internal unsafe static int bam(CDataTable* a)
    {
        System.IntPtr nativeValue = new System.IntPtr(*(int*)((nint)a + 4));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)nativeValue;
        return ((CTurboDataTable)handle.Target).getRowCount();
    }
    /// <summary>
    /// A negative row number returns null before the table is touched; otherwise the managed row is
    /// converted back to a native array by makeStringArray.
    /// </summary>
    internal unsafe static CStringArray* ban(CDataTable* a, int a_nRowNr)
    {
        if (a_nRowNr < 0)
        {
            return null;
        }
        System.IntPtr nativeValue = new System.IntPtr(*(int*)((nint)a + 4));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)nativeValue;
        return makeStringArray(((CTurboDataTable)handle.Target).getRow(a_nRowNr));
    }
    /// <summary>
    /// A null item array reaches addRow as null, because makeNetArray maps null to null.
    /// </summary>
    internal unsafe static void bao(CDataTable* a, CStringArray* a_pStrItems)
    {
        System.IntPtr nativeValue = new System.IntPtr(*(int*)((nint)a + 4));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)nativeValue;
        ((CTurboDataTable)handle.Target).addRow(makeNetArray(a_pStrItems));
    }
    /// <summary>
    /// Passes the row number to deleteRow without a range check of its own.
    /// </summary>
    internal unsafe static void baq(CDataTable* a, int a_nRowNr)
    {
        System.IntPtr nativeValue = new System.IntPtr(*(int*)((nint)a + 4));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)nativeValue;
        ((CTurboDataTable)handle.Target).deleteRow(a_nRowNr);
    }
    /// <summary>
    /// Same free-and-zero step as bad, applied to the handle slot of an am.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static void bas(am* a)
    {
        System.IntPtr nativeValue = new System.IntPtr(*(int*)a);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)nativeValue;
        handle.Free();
        *(int*)a = 0;
    }

    /// <summary>
    /// Bounds-checks against the count at offset 8 and returns the address of the slot, not a copy,
    /// so callers can write through it. Example: index 2 gives storage + 8.
    /// </summary>
    internal unsafe static ATL.aj* bat(CStringArray* a, int nIndex)
    {
		if (nIndex >= 0 && nIndex < *(int*)((nint)a + 8))
		{
			return (ATL.aj*)((nIndex << 2) + *((int*)((nint)a + 4)));
		}
		else
		{
            AfxThrowInvalidArgException();
        }
        return null;
	}
    /// <summary>
    /// Same bounds rule as bat; the new element goes through bpr into the slot at storage +
    /// nIndex*4.
    /// </summary>
    internal unsafe static void bau(CStringArray* a, int nIndex, ATL.aj* newElement)
    {
        if (nIndex >= 0 && nIndex < *(int*)((nint)a + 8))
        {
            bpr((ATL.aj*)((nIndex << 2) + *((int*)((nint)a + 4))), newElement);
        }
        else
        {
            AfxThrowInvalidArgException();
        }
    }
    /// <summary>
    /// Binds dialog control IDs to member fields for one data exchange. Control 4038 is bound
    /// twice: as a control object at offset 116, and as its selection index at offset 260.
    /// </summary>
    internal unsafe static void bay(CDBGasLoadDlg* a, CDataExchange* pDX)
    {
		DDX_Control(pDX, 4038, (CWnd*)((nint)a + 116));
		DDX_Text(pDX, 4024, (ATL.aj*)((nint)a + 236));
		DDX_Text(pDX, 4023, (ATL.aj*)((nint)a + 240));
		DDX_Text(pDX, 4022, (ATL.aj*)((nint)a + 244));
		DDX_Text(pDX, 4021, (ATL.aj*)((nint)a + 248));
		DDX_Text(pDX, 4020, (ATL.aj*)((nint)a + 252));
		DDX_Text(pDX, 4019, (ATL.aj*)((nint)a + 256));
		DDX_CBIndex(pDX, 4038, (int*)((nint)a + 260));
		DDX_Text(pDX, 4025, (ATL.aj*)((nint)a + 264));
    }
    /// <summary>
    /// Returns bba's message map; the dialog pointer is unused.
    /// </summary>
    internal unsafe static AFX_MSGMAP* baz(CDBGasLoadDlg* a)
    {
        return bba();
    }
    /// <summary>
    /// Offset 148 is the handle field (offset 32) of the combo object embedded at offset 116. The
    /// selection result is stored in the same field that DDX_CBIndex uses.
    /// </summary>
    internal unsafe static void bbd(CDBGasLoadDlg* a)
	{
		int selectedIndex = SendMessageW(*(int*)((nint)a + 148), 327u, 0u, 0);
		*(int*)((nint)a + 260) = selectedIndex;
		// -1 from the selection query means no selection, so the item data is fetched and handed
		// to bbc only when an entry is selected.
		if (selectedIndex != -1)
		{
			int itemIndex = selectedIndex;
			int itemData = SendMessageW(*(int*)((nint)a + 148), 336u, (uint)itemIndex, 0);
			bbc(a, itemData);
		}
    }
    /// <summary>
    /// bbf reads and bbg writes the item data of entry nIndex through the combo handle at offset
    /// 32.
    /// </summary>
    internal unsafe static uint bbf(CComboBox* a, int nIndex)
    {
        return (uint)SendMessageW((*(int*)((nint)a + 32)), 336u, (uint)nIndex, 0);
    }
    internal unsafe static int bbg(CComboBox* a, int nIndex, uint dwItemData)
    {
        return SendMessageW(*(int*)((nint)a + 32), 337u, (uint)nIndex, (int)dwItemData);
    }
    /// <summary>
    /// Same field pattern as bay, without a combo. The two fields at offsets 140 and 144 are each
    /// limited to 50 characters right after their own DDX_Text call.
    /// </summary>
    internal unsafe static void bbk(CDBGasSaveDlg* a, CDataExchange* pDX)
    {
		DDX_Text(pDX, 4024, (ATL.aj*)((nint)a + 116));
		DDX_Text(pDX, 4023, (ATL.aj*)((nint)a + 120));
		DDX_Text(pDX, 4022, (ATL.aj*)((nint)a + 124));
		DDX_Text(pDX, 4021, (ATL.aj*)((nint)a + 128));
		DDX_Text(pDX, 4020, (ATL.aj*)((nint)a + 132));
		DDX_Text(pDX, 4019, (ATL.aj*)((nint)a + 136));
		CDBGasSaveDlg* secondName;
		CDBGasSaveDlg* firstName = (CDBGasSaveDlg*)((nint)a + 140);
		DDX_Text(pDX, 4039, (ATL.aj*)firstName);
		DDV_MaxChars(pDX, (ATL.aj*)firstName, 50);
		secondName = (CDBGasSaveDlg*)((nint)a + 144);
		DDX_Text(pDX, 4041, (ATL.aj*)secondName);
		DDV_MaxChars(pDX, (ATL.aj*)secondName, 50);
		DDX_Text(pDX, 4025, (ATL.aj*)((nint)a + 148));
    }
    internal unsafe static AFX_MSGMAP* bbl(CDBGasSaveDlg* a)
    {
        return bbm();
    }
    /// <summary>
    /// Like bay, but the combo object sits at offset 120 and its index field at 228, and one more
    /// text field is bound to control 4018.
    /// </summary>
    internal unsafe static void bbr(CDBTankLoadDlg* a, CDataExchange* pDX)
    {
		DDX_Control(pDX, 4038, (CWnd*)((nint)a + 120));
		DDX_Text(pDX, 4024, (ATL.aj*)((nint)a + 204));
		DDX_Text(pDX, 4023, (ATL.aj*)((nint)a + 208));
		DDX_Text(pDX, 4022, (ATL.aj*)((nint)a + 212));
		DDX_Text(pDX, 4021, (ATL.aj*)((nint)a + 216));
		DDX_Text(pDX, 4020, (ATL.aj*)((nint)a + 220));
		DDX_Text(pDX, 4019, (ATL.aj*)((nint)a + 224));
		DDX_CBIndex(pDX, 4038, (int*)((nint)a + 228));
		DDX_Text(pDX, 4018, (ATL.aj*)((nint)a + 232));
		DDX_Text(pDX, 4025, (ATL.aj*)((nint)a + 236));
    }
    internal unsafe static AFX_MSGMAP* bbs(CDBTankLoadDlg* a)
    {
        return bbt();
    }
    /// <summary>
    /// Offset 152 is the handle of the combo embedded at 120; the selection goes to offset 228, and
    /// the item data goes to bbv only when the result is not -1.
    /// </summary>
    internal unsafe static void bbw(CDBTankLoadDlg* a)
	{
		int selectedIndex = SendMessageW(*(int*)((nint)a + 152), 327u, 0u, 0);
		*(int*)((nint)a + 228) = selectedIndex;
		if (selectedIndex != -1)
		{
			int itemIndex = selectedIndex;
			int itemData = SendMessageW(*(int*)((nint)a + 152), 336u, (uint)itemIndex, 0);
			bbv(a, itemData);
		}
    }
    /// <summary>
    /// Sends lpszString as the message's lParam to the combo handle at offset 32 and returns
    /// SendMessageW's result.
    /// </summary>
    internal unsafe static int bby(CComboBox* a, char* lpszString)
    {
        return SendMessageW(*(int*)((nint)a + 32), 323u, 0u, lpszString);
    }
    /// <summary>
    /// Text-only exchange: nine fields at consecutive 4-byte offsets from 116, including one for
    /// control 4039.
    /// </summary>
    internal unsafe static void bcd(CDBTankSaveDlg* a, CDataExchange* pDX)
    {
		DDX_Text(pDX, 4039, (ATL.aj*)((nint)a + 116));
		DDX_Text(pDX, 4024, (ATL.aj*)((nint)a + 120));
		DDX_Text(pDX, 4023, (ATL.aj*)((nint)a + 124));
		DDX_Text(pDX, 4022, (ATL.aj*)((nint)a + 128));
		DDX_Text(pDX, 4021, (ATL.aj*)((nint)a + 132));
		DDX_Text(pDX, 4020, (ATL.aj*)((nint)a + 136));
		DDX_Text(pDX, 4019, (ATL.aj*)((nint)a + 140));
		DDX_Text(pDX, 4018, (ATL.aj*)((nint)a + 144));
		DDX_Text(pDX, 4025, (ATL.aj*)((nint)a + 148));
    }
    internal unsafe static AFX_MSGMAP* bce(CDBTankSaveDlg* a)
    {
        return bcf();
    }
    /// <summary>
    /// Zeroes the first 24 bytes as three 64-bit stores and returns the same pointer.
    /// </summary>
    internal unsafe static CFileStatus* bco(CFileStatus* a)
	{
        *(long*)a = 0L;
        *(long*)( (nint)a + 8) = 0L;
        *(long*)((nint)a + 16) = 0L;
		return a;
	}
    /// <summary>
    /// The message is at offset 8. When bqc's result for it is at least nMaxError, 0 is returned
    /// and lpszError is left untouched; otherwise the text is copied with wcscpy_s and 1 is
    /// returned. pnHelpContext is never written.
    /// </summary>
    internal unsafe static int bcu(CdotNetException* a, char* lpszError, uint nMaxError, uint* pnHelpContext)
	{
		CdotNetException* message = (CdotNetException*)((nint)a + 8);
		if (bqc((ATL.cb*)message) >= (int)nMaxError)
		{
			return 0;
		}
		wcscpy_s(lpszError, nMaxError, bps((ATL.cb*)message));

		return 1;
	}
    internal unsafe static CRuntimeClass* bcw()
    {
        return bsm();
    }
    internal unsafe static void bdb(CFillLevelTableDlg* a, CDataExchange* pDX)
    {
		DDX_Control(pDX, 7023, (CWnd*)((nint)a + 116));
    }
    internal unsafe static AFX_MSGMAP* bdc(CFillLevelTableDlg* a)
    {
        return bdd();
    }
    /// <summary>
    /// Passes the int at offset 4 of the module state to brx and returns the object unchanged.
    /// </summary>
    internal unsafe static CWaitCursor* bdk(CWaitCursor* a)
	{
		brx(*(int*)((nint)AfxGetModuleState() + 4));
        return a;
	}
    /// <summary>
    /// Forwards to the eight-argument overload with mask 1 and zero for the remaining values.
    /// </summary>
    internal unsafe static int bdn(CListCtrl* a, int nItem, char* lpszItem)
    {
        return bdn(a, 1u, nItem, lpszItem, 0u, 0u, 0, 0);
    }
    /// <summary>
    /// A null source context becomes a null source handle for BitBlt; otherwise the handle at
    /// offset 4 of pSrcDC is used.
    /// </summary>
    internal unsafe static int bdt(CDC* a, int x, int y, int nWidth, int nHeight, CDC* pSrcDC, int xSrc, int ySrc, uint dwRop)
    {
        HDC__* sourceDC;
        if (pSrcDC == null)
        {
            sourceDC = null;
        }
        else
        {
            sourceDC = (HDC__*)*(int*)((nint)pSrcDC + 4);
        }
        return BitBlt(*(int*)((nint)a + 4), x, y, nWidth, nHeight, sourceDC, xSrc, ySrc, dwRop);
    }
    /// <summary>
    /// Returns 0 unconditionally.
    /// </summary>
    internal static int _AfxInitManaged()
    {
        return 0;
    }
    /// <summary>
    /// bdx and bdy reinterpret their argument as a CObList and pass it to bpi.
    /// </summary>
    internal unsafe static void bdx(ct* a)
    {
        bpi((CObList*)a);
    }
    internal unsafe static void bdy(cu* a)
    {
        bpi((CObList*)a);
    }
    /// <summary>
    /// Copies the medium field by field and returns a for chaining. Offset 0 and the bytes from 116
    /// to 119 are not touched, and the string at 104 goes through bpr rather than a raw pointer
    /// copy.
    /// </summary>
    internal unsafe static CMedium* beb(CMedium* a, CMedium* d)
    {
        *(double*)((nint)a + 8) = *(double*)((nint)d + 8);
        *(double*)((nint)a + 16) = *(double*)((nint)d + 16);
		*(double*)((nint)a + 24) = *(double*)((nint)d + 24);
		*(double*)((nint)a + 32) = *(double*)((nint)d + 32);
		*(double*)((nint)a + 40) = *(double*)((nint)d + 40);
		*(double*)((nint)a + 48) = *(double*)((nint)d + 48);
		*(double*)((nint)a + 56) = *(double*)((nint)d + 56);
		*(int*)((nint)a + 64) = *(int*)((nint)d + 64);
		*(int*)((nint)a + 68) = *(int*)((nint)d + 68);
		*(double*)((nint)a + 72) = *(double*)((nint)d + 72);
		*(double*)((nint)a + 80) = *(double*)((nint)d + 80);
		*(double*)((nint)a + 88) = *(double*)((nint)d + 88);
		*(double*)((nint)a + 96) = *(double*)((nint)d + 96);
		bpr((ATL.aj*)((nint)a + 104), (ATL.aj*)((nint)d + 104));
		*(int*)((nint)a + 108) = *(int*)((nint)d + 108);
		*(int*)((nint)a + 112) = *(int*)((nint)d + 112);
		*(double*)((nint)a + 120) = *(double*)((nint)d + 120);
		*(double*)((nint)a + 128) = *(double*)((nint)d + 128);
		*(double*)((nint)a + 136) = *(double*)((nint)d + 136);
		*(double*)((nint)a + 144) = *(double*)((nint)d + 144);
		*(double*)((nint)a + 152) = *(double*)((nint)d + 152);
		return a;
    }
    /// <summary>
    /// Copies the shared CMedium part first, then the extra int at offset 160.
    /// </summary>
    internal unsafe static CMedium300* bee(CMedium300* a, CMedium300* d)
    {
        beb((CMedium*)a, (CMedium*)d);
		*(int*)((nint)a + 160) = *(int*)((nint)d + 160);
        return a;
    }
    /// <summary>
    /// Raises _X to an integer power by squaring, with a loop count set by the bit length of |_Y|.
    /// Example: _X = 2, _Y = 5 (binary 101) multiplies in 2, squares to 4 and then to 16,
    /// multiplies in 16, and gives 32. _Y = 0 returns 1, and a negative _Y returns the reciprocal.
    /// </summary>
    internal static double beg(double _X, int _Y)
    {
        uint exponent = (uint)((_Y >= 0) ? _Y : (-_Y));
        double result = 1.0;
        while (true)
        {
            if ((exponent & 1u) != 0)
            {
                result *= _X;
            }
            exponent >>= 1;
            if (exponent == 0)
            {
                break;
            }
            _X *= _X;
        }
        return (_Y < 0) ? (1.0 / result) : result;
    }
    /// <summary>
    /// Returns the unit code at offset 108 that bek, bel and bes switch on.
    /// </summary>
    internal unsafe static int bei(CMedium* a)
    {
        return *(int*)((nint)a + 108);
    }
    /// <summary>
    /// Codes 0–5 and 6–11 give the same factor in pairs. Unlisted codes, and zero divisors, leave
    /// the factor at 0. Example: code 2 with 800 at offset 136 and 0.8 at offset 96 gives 1000.
    /// </summary>
    internal unsafe static double bek(CMedium* a, double a_vRef)
	{
		double factor = 0.0;
		switch (*(int*)((nint)a + 108))
		{
			case 0:
			case 6:
				if (a_vRef != 0.0)
				{
					factor = 100.0 / a_vRef;
				}
				break;
			case 1:
			case 7:
				factor = *(double*)((nint)a + 136);
				break;
			case 2:
			case 8:
				if (*(double*)((nint)a + 96) != 0.0)
				{
					factor = *(double*)((nint)a + 136) / *(double*)((nint)a + 96);
				}
				break;
			case 3:
			case 9:
				factor = 1000.0;
				break;
			case 4:
			case 10:
				if (*(double*)((nint)a + 96) != 0.0)
				{
					factor = *(double*)((nint)a + 136) / *(double*)((nint)a + 96) * 35.314667;
				}
				break;
			case 5:
			case 11:
				factor = *(double*)((nint)a + 136) * 2.2046226;
				break;
		}
		return factor;
	}
    /// <summary>
    /// Only runs when the mode at offset 68 is 0. It derives offset 136 from offset 8 and a_vRef,
    /// the reverse of bes; codes 0, 3 and a zero a_vRef leave 136 unchanged. Example: code 1, 500
    /// at offset 8, a_vRef 2 gives 250, and bes then restores 250 × 2 = 500.
    /// </summary>
    internal unsafe static void bel(CMedium* a, double a_vRef)
	{
		if (*(int*)((nint)a + 68) == 0)
		{
			switch (*(int*)((nint)a + 108))
			{
                case 1:
                    if (a_vRef == 0.0)
                    {
                        break;
                    }
                    *(double*)((nint)a + 136) = *(double*)((nint)a + 8) / a_vRef;
                    break;
                case 2:
                    if (a_vRef == 0.0)
                    {
                        break;
                    }
                    *(double*)((nint)a + 136) = *(double*)((nint)a + 96) * *(double*)((nint)a + 8) / a_vRef;
                    break;
                case 3:
                    break;
                case 4:
                    if (a_vRef == 0.0)
                    {
                        break;
                    }
                    *(double*)((nint)a + 136) = *(double*)((nint)a + 96) * *(double*)((nint)a + 8) / a_vRef / 35.314667;
                    break;
                case 5:
                    if (a_vRef == 0.0)
                    {
                        break;
                    }
                    *(double*)((nint)a + 136) = *(double*)((nint)a + 8) / a_vRef / 2.2046226;
                    break;
			}
		}
	}
    /// <summary>
    /// In mode 0 it sets offset 152 from 136, the difference of offsets 80 and 72, and a_hRef.
    /// Example: 136 = 1000, 80 − 72 = 9.80665, a_hRef = 1 gives 1000 − 100 = 900. Mode 1 with a
    /// zero flag at 112 resets 152 to 0, and other modes leave it alone.
    /// </summary>
    internal unsafe static void bem(CMedium* a, double a_hRef)
	{
		int mode = *(int*)((nint)a + 68);
		if (mode != 0)
		{
			if (mode == 1 && *(int*)((nint)a + 112) == 0)
			{
				*(double*)((nint)a + 152) = 0.0;
			}
		}
		else if (a_hRef != 0.0)
		{
			*(double*)((nint)a + 152) = *(double*)((nint)a + 136) - (*(double*)((nint)a + 80) - *(double*)((nint)a + 72)) * 100.0 / (a_hRef * 9.80665000000000049);
		}
	}
    /// <summary>
    /// Same mode rules as bem, but for offset 144, which is derived from 152. bem therefore has to
    /// run first for ben to use the updated value.
    /// </summary>
    internal unsafe static void ben(CMedium* a, double a_h)
	{
		int mode = *(int*)((nint)a + 68);
		if (mode != 0)
		{
			if (mode == 1 && *(int*)((nint)a + 112) == 0)
			{
				*(double*)((nint)a + 144) = 0.0;
			}
		}
		else if (a_h != 0.0)
		{
			*(double*)((nint)a + 144) = *(double*)((nint)a + 152) - *(double*)((nint)a + 72) * 100.0 / (a_h * 9.80665000000000049);
		}
	}
    /// <summary>
    /// Sets offset 128 to 136 × 16 / a_rFactor; a zero factor skips the update.
    /// </summary>
    internal unsafe static void beo(CMedium* a, double a_rFactor)
	{
		if (a_rFactor != 0.0)
		{
			*(double*)((nint)a + 128) = *(double*)((nint)a + 136) * *(double*)((nint)a + 16) / a_rFactor;
		}
    }
    /// <summary>
    /// Reverse of beo: offset 16 becomes 128 × a_rFactor / 136 rounded by +0.5 and an int cast.
    /// Example: 10 × 3 / 4 = 7.5 becomes 8.
    /// </summary>
    internal unsafe static void bep(CMedium* a, double a_rFactor)
	{
		if (*(double*)((nint)a + 136) != 0.0)
		{
			*(double*)((nint)a + 16) = (int)(*(double*)((nint)a + 128) * a_rFactor / *(double*)((nint)a + 136) + 0.5);
		}
	}
    /// <summary>
    /// Stores the value at offset 16 directly, with no derivation.
    /// </summary>
    internal unsafe static void beq(CMedium* a, double a_rMaxValue)
    {
        *(double*)((nint)a + 16) = a_rMaxValue;
    }
    /// <summary>
    /// Reverse of bel in mode 0: it rebuilds offset 8 from 136 and a_vRef per unit code. Code 0
    /// fixes it at 100, code 3 uses a_vRef × 1000, and codes above 5 leave it unchanged.
    /// </summary>
    internal unsafe static void bes(CMedium* a, double a_vRef)
    {
        if (*(int*)((nint)a + 68) == 0)
		{
			switch (*(int*)((nint)a + 108))
			{
				case 0:
					*(double*)((nint)a + 8) = 100.0;
					break;
				case 1:
					*(double*)((nint)a + 8) = *(double*)((nint)a + 136) * a_vRef;
					break;
				case 2:
					*(double*)((nint)a + 8) = *(double*)((nint)a + 136) * a_vRef / *(double*)((nint)a + 96);
					break;
				case 3:
					*(double*)((nint)a + 8) = a_vRef * 1000.0;
					break;
				case 4:
					*(double*)((nint)a + 8) = *(double*)((nint)a + 136) * a_vRef / *(double*)((nint)a + 96) * 35.314667;
					break;
				case 5:
					*(double*)((nint)a + 8) = *(double*)((nint)a + 136) * a_vRef * 2.2046226;
					break;
			}
		}
	}
    /// <summary>
    /// Sums two height terms weighted by density differences: (152 − 144) × a_hContainer plus (136
    /// − 152) × a_h. The sum is then scaled by 9.80665 and offset 88 and divided by 100.
    /// </summary>
    internal unsafe static double bet(CMedium* a, double a_h, double a_hContainer)
    {
        return ((*(double*)((nint)a + 152) - *(double*)((nint)a + 144)) * a_hContainer + (*(double*)((nint)a + 136) - *(double*)((nint)a + 152)) * a_h) * 9.80665000000000049 * *(double*)((nint)a + 88) / 100.0;
    }
    /// <summary>
    /// Writes the medium into successive data-manager nodes in a fixed order, and every write adds
    /// bit 2. Bit 16 is set or cleared per value according to mode 68 and flags 64 and 112. Bit 8
    /// on the value from offset 120 follows whether 64 equals 1.
    /// </summary>
    internal unsafe static void bev(CMedium* a, CDataManager* dataMngr)
    {
        azr(dataMngr, (ATL.aj*)((nint)a + 104), 2, 0);
        int alarmAddFlags;
        if (*(int*)((nint)a + 68) == 1 && *(int*)((nint)a + 64) == 1)
        {
            alarmAddFlags = 16;
        }
        else
        {
            alarmAddFlags = 0;
        }
        azr(dataMngr, *(double*)((nint)a + 16), alarmAddFlags | 2, (*(int*)((nint)a + 68) == 1 && *(int*)((nint)a + 64) == 1) ? 0 : 16);
        azr(dataMngr, *(double*)((nint)a + 136), 2, 0);
        azr(dataMngr, *(double*)((nint)a + 96), 2, 0);
        int densityAddFlags;
        if (*(int*)((nint)a + 68) == 1 && *(int*)((nint)a + 112) == 1)
        {
            densityAddFlags = 0;
        }
        else
        {
            densityAddFlags = 16;
        }
        int densityRemoveFlags;
        if (*(int*)((nint)a + 68) == 1 && *(int*)((nint)a + 112) == 1)
        {
            densityRemoveFlags = 16;
        }
        else
        {
            densityRemoveFlags = 0;
        }
        azr(dataMngr, *(double*)((nint)a + 152), densityAddFlags | 2, densityRemoveFlags);
        azr(dataMngr, *(double*)((nint)a + 144), densityAddFlags | 2, densityRemoveFlags);
        // The flag at offset 64 can be raised here, after the value from 16 has already used its
        // old state for its flags. The int written next, bit 8 on offset 120, and the flags for
        // offset 128 all see the updated value.
        if (*(double*)((nint)a + 120) > 1.0)
        {
            *(int*)((nint)a + 64) = 1;
        }
        azr(dataMngr, *(int*)((nint)a + 64), 2, 0);
        int selection = *(int*)((nint)a + 64);
        int showFlags;
        if (selection != 1)
        {
            showFlags = 0;
        }
        else
        {
            showFlags = 8;
        }
        int hideFlags;
        if (selection != 1)
        {
            hideFlags = 8;
        }
        else
        {
            hideFlags = 0;
        }
        azr(dataMngr, *(double*)((nint)a + 120), showFlags | 2, hideFlags);
        azr(dataMngr, *(double*)((nint)a + 72), 2, 0);
        azr(dataMngr, *(double*)((nint)a + 80), 2, 0);
        int referenceAddFlags;
        int referenceRemoveFlags;
        int unit = *(int*)((nint)a + 108);
        // The value from offset 8 gets bit 16 only in mode 0 with unit code 0 or 3; otherwise bit
        // 16 is cleared.
        if (*(int*)((nint)a + 68) == 0 && (unit == 3 || unit == 0))
        {
            referenceAddFlags = 16;
            referenceRemoveFlags = 0;
        }
        else
        {
            referenceAddFlags = 0;
            referenceRemoveFlags = 16;
        }
        azr(dataMngr, *(double*)((nint)a + 8), referenceAddFlags | 2, referenceRemoveFlags);
        azr(dataMngr, *(int*)((nint)a + 68), 2, 0);
        azr(dataMngr, *(int*)((nint)a + 108), 2, 0);
        int rateAddFlags;
        if (*(int*)((nint)a + 68) == 1 && *(int*)((nint)a + 64) == 1)
        {
            rateAddFlags = 16;
        }
        else
        {
            rateAddFlags = 0;
        }
        azr(dataMngr, *(double*)((nint)a + 128), rateAddFlags | 2, (*(int*)((nint)a + 68) == 1 && *(int*)((nint)a + 64) == 1) ? 0 : 16);
        azr(dataMngr, *(int*)((nint)a + 112), 2, 0);
        azr(dataMngr, *(double*)((nint)a + 88), 2, 0);
        azr(dataMngr, *(double*)((nint)a + 24), 2, 0);
        azr(dataMngr, *(double*)((nint)a + 32), 2, 0);
        azr(dataMngr, *(double*)((nint)a + 40), 2, 0);
        azr(dataMngr, *(double*)((nint)a + 56), 2, 0);
        azr(dataMngr, *(double*)((nint)a + 48), 2, 0);
    }
    /// <summary>
    /// Sets the name at 104 through bpr and stores the three values at offsets 16, 96 and 136
    /// without deriving anything.
    /// </summary>
    internal unsafe static void bew(CMedium* a, ATL.aj* a_strName, double a_rMaxAlarm, double a_rRhoGN, double a_rRhoFL)
    {
        bpr((ATL.aj*)((nint)a + 104), a_strName);
        *(double*)((nint)a + 16) = a_rMaxAlarm;
        *(double*)((nint)a + 96) = a_rRhoGN;
        *(double*)((nint)a + 136) = a_rRhoFL;
    }
    /// <summary>
    /// bex stores and bey reads the five doubles at offsets 24–56 as a group, in the same parameter
    /// order.
    /// </summary>
    internal unsafe static void bex(CMedium* a, double a_rMCN, double a_rSCN, double a_rUCW, double a_rDP0, double a_rDP100)
    {
        *(double*)((nint)a + 24) = a_rMCN;
        *(double*)((nint)a + 32) = a_rSCN;
        *(double*)((nint)a + 40) = a_rUCW;
        *(double*)((nint)a + 48) = a_rDP0;
        *(double*)((nint)a + 56) = a_rDP100;
    }
    internal unsafe static void bey(CMedium* a, double* a_rMCN, double* a_rSCN, double* a_rUCW, double* a_rDP0, double* a_rDP100)
    {
        *a_rMCN = *(double*)((nint)a + 24);
        *a_rSCN = *(double*)((nint)a + 32);
        *a_rUCW = *(double*)((nint)a + 40);
        *a_rDP0 = *(double*)((nint)a + 48);
        *a_rDP100 = *(double*)((nint)a + 56);
    }
    /// <summary>
    /// For function 14, offset 16 is only lowered to a_rRateMax, and only when a_bMCN is true.
    /// Other functions run ber and then recompute 16 through bep. beo runs in every case, so offset
    /// 128 reflects the final value at 16, and function 16 finally refreshes the flag at 112
    /// through bfa.
    /// </summary>
    internal unsafe static void bez(CMedium* a, int a_nFunction, double a_rVolumeRef, double a_rHeightRef, double a_rHeightMax, double a_rRateMax, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool a_bMCN)
    {
        if (a_nFunction == 14)
        {
            if (a_bMCN)
            {
                if (a_rRateMax < *(double*)((nint)a + 16))
                {
                    beq(a, a_rRateMax);
                }
            }
        }
        else
        {
            ber(a, a_rVolumeRef, a_rHeightRef, a_rHeightMax);
            bep(a, a_rRateMax);
        }
        beo(a, a_rRateMax);
        if (a_nFunction == 16)
		{
			bfa(a);
		}
    }
    /// <summary>
    /// The flag at offset 112 becomes 0 only when both 152 and 144 are within 0.0001 of zero, and 1
    /// otherwise.
    /// </summary>
    internal unsafe static void bfa(CMedium* a)
    {
        if (Math.Abs(*(double*)((nint)a + 152)) < 0.0001 && Math.Abs(*(double*)((nint)a + 144)) < 0.0001)
        {
            *(int*)((nint)a + 112) = 0;
            return;
        }
        *(int*)((nint)a + 112) = 1;
    }
    /// <summary>
    /// bfe reads the base fields through beu and then one rounded int for offset 160. bff writes
    /// the base fields through bev and then offset 160, so the extra value follows the base
    /// sequence in the node list.
    /// </summary>
    internal unsafe static void bfe(CMedium300* a, CDataManager* dataMngr)
    {
        beu((CMedium*)a, dataMngr);
        *(int*)((nint)a + 160) = azo(dataMngr);
    }
    internal unsafe static void bff(CMedium300* a, CDataManager* dataMngr)
    {
        bev((CMedium*)a, dataMngr);
        azr(dataMngr, *(int*)((nint)a + 160), 2, 0);
    }
    /// <summary>
    /// Maps codes 0–7 to fixed multipliers. Any other code falls back to 1.0, the same as code 0.
    /// </summary>
    internal static double bfg(int a_nDimensionDiffPressure)
    {
        double result = 1.0;
        switch (a_nDimensionDiffPressure)
        {
            case 0:
                result = 1.0;
                break;
            case 1:
                result = 1000.0;
                break;
            case 2:
                result = 10.0;
                break;
            case 3:
                result = 68.9475908677537;
                break;
            case 4:
                result = 0.09806649999787735;
                break;
            case 5:
                result = 0.9806649999787735;
                break;
            case 6:
                result = 98.06649999787736;
                break;
            case 7:
                result = 2.490889099848376;
                break;
        }
        return result;
    }
    /// <summary>
    /// Extends bet with a third term, (136 − 144) × a_hs, and also weights a_h by 136 − 152, before
    /// the same scaling.
    /// </summary>
    internal unsafe static double bfi(CMedium300* a, double a_h, double a_hContainer, double a_hs)
    {
        return ((*(double*)((nint)a + 136) - *(double*)((nint)a + 152)) * a_h + (*(double*)((nint)a + 136) - *(double*)((nint)a + 144)) * a_hs + (*(double*)((nint)a + 152) - *(double*)((nint)a + 144)) * a_hContainer) * 9.80665000000000049 * *(double*)((nint)a + 88) / 100.0;
    }
    /// <summary>
    /// Same flow as bez, but the recomputation goes through bfj with the extra a_rHs argument.
    /// </summary>
    internal unsafe static void bfk(CMedium300* a, int a_nFunction, double a_rVolumeRef, double a_rHeightRef, double a_rHeightMax, double a_rHs, double a_rRateMax, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool a_bMCN)
    {
        if (a_nFunction == 14)
        {
            if (a_bMCN)
            {
                if (a_rRateMax < *(double*)((nint)a + 16))
                {
                    beq((CMedium*)a, a_rRateMax);
                }
            }
        }
        else
        {
            bfj(a, a_rVolumeRef, a_rHeightRef, a_rHeightMax, a_rHs);
            bep((CMedium*)a, a_rRateMax);
        }
        beo((CMedium*)a, a_rRateMax);
        if (a_nFunction == 16)
        {
            bfa((CMedium*)a);
        }
    }
    /// <summary>
    /// In mode 0, offset 144 becomes a weighted average of 152 over a_h and 136 over a_rHs, less a
    /// term from offset 72, divided by a_h + a_rHs. Example: a_h = 1, a_rHs = 1, 152 = 900, 136 =
    /// 1000, 72 = 0 gives 950. A zero sum leaves 144 unchanged.
    /// </summary>
    internal unsafe static void bfl(CMedium300* a, double a_h, double a_rHs)
    {
        int mode = *(int*)((nint)a + 68);
        if (mode != 0)
        {
            if (mode == 1 && *(int*)((nint)a + 112) == 0)
            {
                *(double*)((nint)a + 144) = 0.0;
            }
        }
        else
        {
            double totalHeight = a_h + a_rHs;
            if (totalHeight != 0.0)
            {
                *(double*)((nint)a + 144) = (*(double*)((nint)a + 152) * a_h + *(double*)((nint)a + 136) * a_rHs - *(double*)((nint)a + 72) * 100.0 / 9.80665000000000049) / totalHeight;
            }
        }
    }
}
