/*
 * Implements the native side of several MFC dialogs and their helpers. Data-exchange routines bind
 * control IDs to CString and integer fields at fixed int offsets in each dialog object, and small
 * wrappers enable windows, send combo-box messages and walk object lists. ATL and GDI+ helpers
 * manage string buffers, temporary allocations, cached device contexts and image status codes, and
 * turn failure HRESULTs into MFC exceptions through alh. Predicates test bits or bit combinations
 * in the global words bFktw1_gl, bFktw2_gl and bRelais_TLP_CP_Zuordnung_gl, and avi, avj and avk
 * test, clear and set numbered bits in byte arrays that avl and ate use on per-object
 * configuration blocks.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
internal partial class Module1
{
    /// <summary>
    /// Converts a failing HRESULT into an MFC exception. 0x8007000E becomes a memory exception and
    /// every other code becomes an OLE exception carrying hr, so callers such as aqo and asz never
    /// return normally after calling it.
    /// </summary>
    internal static void alh(int hr)
    {
        if (hr == unchecked((int)0x8007000E))
            AfxThrowMemoryException();
        else
            AfxThrowOleException(hr);
    }
    
    internal static int _AfxInitManaged()
    {
        return 0;
    }
    
    internal static unsafe void ali(CObject* i, CArchive* ar)
    {
    }
    
    internal static unsafe void alj(CObject* i)
    {
    }
    
    internal static unsafe void alk(CObject* i, CDumpContext* dc)
    {
    }
    
    internal static unsafe void alt(CWnd* i, CDataExchange* pDX)
    {
    }
    
    /// <summary>
    /// The window handle is read from int offset 8 of the CWnd. alv reads the same field to enable
    /// the window again.
    /// </summary>
    internal static unsafe void alu(CWnd* i)
    {
        EnableWindow(*((int*)i + 8), 0);
    }
    
    internal static unsafe void alv(CWnd* i)
    {
        EnableWindow(*((int*)i + 8), 1);
    }
    
    internal static unsafe AFX_MSGMAP* alz(CBitsWnd* i)
    {
        return ama();
    }
    
    /// <summary>
    /// Resets the int field at offset 22 to -1 and then calls dla on the window. amj repeats these
    /// steps for a different message.
    /// </summary>
    internal static unsafe void ami(CBitsWnd* i, uint nFlags, CPoint point)
    {
        *((int*)i + 22) = -1;
        dla((CWnd*)i);
    }
    
    internal static unsafe void amj(CBitsWnd* i, uint nFlags, CPoint point)
    {
        *((int*)i + 22) = -1;
        dla((CWnd*)i);
    }
    
    /// <summary>
    /// Forwards to the overload that takes the template ID as a 16-bit value, so any ID above 65535
    /// is truncated.
    /// </summary>
    internal static unsafe int amm(CDialog* i, uint nIDTemplate, CWnd* pParentWnd)
    {
        return amm(i, (ushort)nIDTemplate, pParentWnd);
    }
    
    /// <summary>
    /// The order matters for DDV. The value at offset 53 is exchanged first and then checked
    /// against the bounds stored at offsets 54 and 55, which must be set before UpdateData runs.
    /// </summary>
    internal static unsafe void amr(CChangeParamDlg* i, CDataExchange* pDX)
    {
        DDX_Control(pDX, (ushort)(1036), (CWnd*)((int*)i + 29));
        DDX_Text(pDX, (ushort)(1003), (CString*)((int*)i + 50));
        DDX_Text(pDX, (ushort)(1001), (CString*)((int*)i + 51));
        DDX_Text(pDX, (ushort)(1005), (CString*)((int*)i + 52));
        DDX_Text(pDX, (ushort)(1006), (uint*)((int*)i + 53));
        DDV_myMinMaxUInt(pDX, (uint)(*((int*)i + 53)), (uint)(*((int*)i + 54)), (uint)(*((int*)i + 55)));
    }
    
    internal static unsafe AFX_MSGMAP* ams(CChangeParamDlg* i)
    {
        return amt();
    }
    
    /// <summary>
    /// The text at offset 29 is exchanged and then checked by DDV_ValidChars with the argument 22
    /// before the two read-only strings are exchanged.
    /// </summary>
    internal static unsafe void ana(CChangeTextParamDlg* i, CDataExchange* pDX)
    {
        DDX_Text(pDX, (ushort)(1007), (CString*)((int*)i + 29));
        DDV_ValidChars(pDX, (CString*)((int*)i + 29), 22);
        DDX_Text(pDX, (ushort)(1003), (CString*)((int*)i + 30));
        DDX_Text(pDX, (ushort)(1001), (CString*)((int*)i + 31));
    }
    
    internal static unsafe AFX_MSGMAP* anb(CChangeTextParamDlg* i)
    {
        return anc();
    }
    
    internal static unsafe void ane(CChangeTextParamDlg* i)
    {
        dmb((CWnd*)i, 1);
    }
    
    internal static unsafe void anf(CChangeTextParamDlg* i)
    {
    }
    
    internal static unsafe void anh(CChangeTextParamDlg* i)
    {
        dml((CDialog*)i);
    }
    
    internal static unsafe void ani(CChangeTextParamDlg* i)
    {
    }
    
    /// <summary>
    /// Sends message 334 to the combo box's handle at int offset 8 with the requested index as
    /// wParam and returns the control's reply.
    /// </summary>
    internal static unsafe int ank(CComboBox* i, int nSelect)
    {
        return SendMessageW(*((int*)i + 8), 334, (uint)nSelect, 0);
    }
    
    /// <summary>
    /// Sends message 323 with the string pointer as lParam and returns the control's reply.
    /// </summary>
    internal static unsafe int anl(CComboBox* i, char* lpszString)
    {
        return SendMessageW(*((int*)i + 8), 323, 0, lpszString);
    }
    
    internal static unsafe CRuntimeClass* anm()
    {
        return dmo();
    }
    
    internal static unsafe void anr(CCNi1000Dlg* i, CDataExchange* pDX)
    {
        DDX_Control(pDX, (ushort)(5012), (CWnd*)((int*)i + 29));
    }
    
    internal static unsafe AFX_MSGMAP* ans(CCNi1000Dlg* i)
    {
        return ant();
    }
    
    /// <summary>
    /// Looks up control 5022 as a button and asks it for its state with message 240. A null lookup
    /// skips the call. A nonzero reply calls dmn with 1 on the control member at offset 29.
    /// </summary>
    internal static unsafe void anu(CCNi1000Dlg* i)
    {
        CButton* minmax = (CButton*)dlz((CWnd*)i, (ushort)(5022));
        if (minmax != null && SendMessageW(*((int*)minmax + 8), 240, 0, 0) != 0)
            dmn((CWnd*)((int*)i + 29), 1);
    }
    
    internal static unsafe void anv(CCNi1000Dlg* i)
    {
    }
    
    internal static unsafe int anw(CCNi1000Dlg* i)
    {
        return dmp((CDialog*)i);
    }
    
    /// <summary>
    /// dml runs first. The control member at offset 29 keeps its window handle at its own int
    /// offset 8, which is offset 37 of the dialog, and the reply to message 327 is stored at offset
    /// 50 for later use.
    /// </summary>
    internal static unsafe void any(CCNi1000Dlg* i)
    {
        dml((CDialog*)i);
        HWND__* index = (HWND__*)*((int*)i + 37);
        *((int*)i + 50) = SendMessageW(index, 327, 0, 0);
    }
    
    internal static unsafe void aoc(CCo5Fb0KeyDlg* i, CDataExchange* pDX)
    {
        DDX_Text(pDX, (ushort)(5023), (CString*)((int*)i + 29));
    }
    
    internal static unsafe AFX_MSGMAP* aod(CCo5Fb0KeyDlg* i)
    {
        return aoe();
    }
    
    internal static unsafe void aof(CCo5Fb0KeyDlg* i)
    {
        dml((CDialog*)i);
    }
    
    internal static unsafe void aok(CCommPort* i, CDataExchange* pDX)
    {
    }
    
    internal static unsafe AFX_MSGMAP* aol(CCommPort* i)
    {
        return aom();
    }
    
    /// <summary>
    /// aop, aoq, asl and asm all pass their list to the same CObList routine dmx.
    /// </summary>
    internal static unsafe void aop(cm* i)
    {
        dmx((CObList*)i);
    }
    
    internal static unsafe void aoq(cn* i)
    {
        dmx((CObList*)i);
    }
    
    internal static unsafe void aox(CEditBitsDlg* i, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1000, (CWnd*)((int*)i + 39));
        DDX_Text(pDX, 1002, (CString*)((int*)i + 60));
        DDX_Text(pDX, 1004, (CString*)((int*)i + 61));
        DDX_Text(pDX, 1008, (CString*)((int*)i + 62));
    }
    
    internal static unsafe AFX_MSGMAP* aoy(CEditBitsDlg* i)
    {
        return aoz();
    }
    
    internal static unsafe CRuntimeClass* ape()
    {
        return dmo();
    }
    
    internal static unsafe void apj(CErrCodeDlg* i, CDataExchange* pDX)
    {
    }
    
    internal static unsafe AFX_MSGMAP* apk(CErrCodeDlg* i)
    {
        return apl();
    }
    
    internal static unsafe CRuntimeClass* apo()
    {
        return dmo();
    }
    
    internal static unsafe void apt(CKeyCode* i, CDataExchange* pDX)
    {
        DDX_Text(pDX, (ushort)(5030), (CString*)((int*)i + 29));
    }
    
    internal static unsafe AFX_MSGMAP* apu(CKeyCode* i)
    {
        return apv();
    }
    
    internal static unsafe void apx(CKeyCode* i)
    {
        dml((CDialog*)i);
    }
    
    internal static unsafe CRuntimeClass* apy()
    {
        return dmo();
    }
    
    internal static unsafe void aqd(CLogParamDlg* i, CDataExchange* pDX)
    {
        DDX_Control(pDX, (ushort)(5025), (CWnd*)((int*)i + 29));
        DDX_Control(pDX, 1000, (CWnd*)((int*)i + 50));
    }
    
    internal static unsafe AFX_MSGMAP* aqe(CLogParamDlg* i)
    {
        return aqf();
    }
    
    /// <summary>
    /// Copies with memcpy_s and maps its result onto MFC exceptions. Codes 0 and 80 are accepted,
    /// 12 raises a memory exception, and any other code raises an invalid-argument exception.
    /// </summary>
    internal static unsafe void aqj(void* _S1, uint _S1max, void* _S2, uint _N)
    {
        switch (memcpy_s(_S1, _S1max, _S2, _N))
        {
            case 0:
            case 80:
                break;
            case 12:
                AfxThrowMemoryException();
                AfxThrowInvalidArgException();
                break;
            default:
                AfxThrowInvalidArgException();
                break;
        }
    }
    
    /// <summary>
    /// Returns the list's head position from int offset 1. A null result means the list is empty.
    /// </summary>
    internal static unsafe __POSITION* aqm(CObList* i)
    {
        return (__POSITION*)*((int*)i + 1);
    }
    
    internal static unsafe void aqn(void* p)
    {
        delete(p);
    }
    
    /// <summary>
    /// Adds an 8-byte header to each block so it can be linked into the list whose head is int
    /// offset 0 of i. The caller receives the address just past that header. A size within 8 of
    /// uint.MaxValue goes to alh instead of wrapping, and a failed malloc returns null.
    /// </summary>
    internal static unsafe void* aqo(ATL._ATL_SAFE_ALLOCA_IMPL.af* i, uint nRequestedSize)
    {
        ATL._ATL_SAFE_ALLOCA_IMPL.af.CAtlSafeAllocBufferNode* pNewNode;
        uint nTotalRequestedSize = default;
        if (uint.MaxValue - nRequestedSize >= (uint)(8))
            nTotalRequestedSize = nRequestedSize + 8;
        else
            alh(unchecked((int)0x80070057));
        pNewNode = (ATL._ATL_SAFE_ALLOCA_IMPL.af.CAtlSafeAllocBufferNode*)malloc(nTotalRequestedSize);
        if (pNewNode == null)
            return null;
        *((int*)pNewNode + 0) = *((int*)i + 0);
        *((int*)i + 0) = (int)pNewNode;
        return (void*)((int*)pNewNode + 2);
    }
    
    /// <summary>
    /// Checked unsigned add. For example, tLeft 0xFFFFFFF0 plus tRight 0x20 would wrap, so it
    /// returns 0x80070057 and leaves ptResult unwritten. On success it writes the sum and returns
    /// 0.
    /// </summary>
    internal static unsafe int aqq(uint* ptResult, uint tLeft, uint tRight)
    {
        if (uint.MaxValue - tLeft < tRight)
            return unchecked((int)0x80070057);
        *(uint*)ptResult = (uint)(tLeft + tRight);
        return 0;
    }
    
    /// <summary>
    /// Registers aqt to run at process exit through _atexit_m.
    /// </summary>
    internal static unsafe void aqs()
    {
        _atexit_m((delegate*<void>)(&aqt));
    }
    
    internal static unsafe void aqu(void* in_pVoid)
    {
        GdipFree(in_pVoid);
    }
    
    internal static unsafe void aqw(Gdiplus.Graphics* i)
    {
        GdipDeleteGraphics(*(void**)i);
    }
    
    /// <summary>
    /// A null image becomes a null native pointer. The native image handle lives at int offset 1 of
    /// Image.
    /// </summary>
    internal static unsafe Gdiplus.Status aqx(Gdiplus.Graphics* i, Gdiplus.Image* image, int x, int y)
    {
        Gdiplus.Status tempResult = default;
        Gdiplus.GpImage* pImage;
        if (image != null)
            pImage = (Gdiplus.GpImage*)*((int*)image + 1);
        else
            pImage = null;
        tempResult = GdipDrawImageI(*(void**)i, pImage, x, y);
        // A failure status is also kept in the Graphics object's last-status field at int offset 1
        // before it is returned. Success returns the zero status.
        if ((int)tempResult != 0)
        {
            *((int*)i + 1) = (int)(tempResult);
            return tempResult;
        }
        else
        {
            return default;
        }
    }
    
    /// <summary>
    /// arb and arf follow the same pattern as aqx, but the object keeps its native handle at int
    /// offset 1 and its last-status field at int offset 2.
    /// </summary>
    internal static unsafe Gdiplus.Status arb(Gdiplus.Image* i, Gdiplus.ColorPalette* palette, int size)
    {
        Gdiplus.Status tempResult = default;
        tempResult = GdipGetImagePalette(*((int*)i + 1), palette, size);
        if ((int)tempResult != 0)
        {
            *((int*)i + 2) = (int)(tempResult);
            return tempResult;
        }
        else
        {
            return default;
        }
    }
    
    internal static unsafe Gdiplus.Status arf(Gdiplus.Bitmap* i, Gdiplus.Rect* rect, uint flags, int format, Gdiplus.BitmapData* lockedBitmapData)
    {
        Gdiplus.Status tempResult = default;
        tempResult = GdipBitmapLockBits(*((int*)i + 1), rect, flags, format, lockedBitmapData);
        if ((int)tempResult != 0)
        {
            *((int*)i + 2) = (int)(tempResult);
            return tempResult;
        }
        else
        {
            return default;
        }
    }
    
    /// <summary>
    /// Takes a DC out of the four cache slots. InterlockedExchange replaces each slot with 0, so
    /// two threads can never get the same cached DC. When all four slots are empty, it creates a
    /// new memory DC compatible with the screen.
    /// </summary>
    internal static unsafe HDC__* arg(ATL.CImage.CDCCache* i)
    {
        int nCount = 0;
        ATL.CImage.CDCCache* pCache = i;
        do
        {
            HDC__* hDC = (HDC__*)InterlockedExchange((int*)pCache, 0);
            if (hDC != null)
                return hDC;
            nCount = nCount + 1;
            pCache = (ATL.CImage.CDCCache*)((int*)pCache + 1);
        }
        while (nCount < 4);
        return CreateCompatibleDC(null);
    }
    
    /// <summary>
    /// Width and height come from the rectangle's right minus left and bottom minus top. For
    /// example, a rectangle of (10,20,110,70) copies 100 by 50 pixels. A null destination returns 0
    /// before arn runs, so arn and art are only called as a pair around BitBlt, which reads the
    /// source DC from int offset 9.
    /// </summary>
    internal static unsafe int arj(ATL.CImage* i, HDC__* hDestDC, tagRECT* rectDest, tagPOINT* pointSrc, uint dwROP)
    {
        int yDest = default, xDest = default, nWidth = default, nHeight = default, xSrc = default, ySrc = default;
        ySrc = *((int*)pointSrc + 1);
        xSrc = *((int*)pointSrc + 0);
        yDest = *((int*)rectDest + 1);
        nHeight = *((int*)rectDest + 3) - yDest;
        xDest = *((int*)rectDest + 0);
        nWidth = *((int*)rectDest + 2) - xDest;
        if (hDestDC == null)
            return 0;
        arn(i);
        int result = default;
        result = BitBlt(hDestDC, xDest, yDest, nWidth, nHeight, *((int*)i + 9), xSrc, ySrc, dwROP);
        art(i);
        return result;
    }
    
    /// <summary>
    /// Clears every cached bitmap property, sets the field at offset 8 to -1 and clears the two
    /// flag bytes at offsets 28 and 29. Only then is the saved handle deleted, so the object never
    /// refers to a deleted bitmap. An empty image does nothing.
    /// </summary>
    internal static unsafe void arl(ATL.CImage* i)
    {
        void* objectToDelete = (void*)*((int*)i + 1);
        if (objectToDelete != null)
        {
            void* hBitmap = objectToDelete;
            *((int*)i + 1) = 0;
            *((int*)i + 2) = 0;
            *((int*)i + 3) = 0;
            *((int*)i + 4) = 0;
            *((int*)i + 6) = 0;
            *((int*)i + 5) = 0;
            *((int*)i + 8) = -1;
            *((byte*)i + 29) = 0;
            *((byte*)i + 28) = 0;
            DeleteObject(hBitmap);
        }
    }
    
    internal static unsafe void* arm(ATL.CImage* i)
    {
        return (void*)*((int*)i + 2);
    }
    
    internal static unsafe int aro(ATL.CImage* i)
    {
        return *((int*)i + 4);
    }
    
    internal static unsafe int arp(ATL.CImage* i)
    {
        return *((int*)i + 5);
    }
    
    internal static unsafe int arq(ATL.CImage* i)
    {
        return *((int*)i + 3);
    }
    
    internal static unsafe int arx(CCommunicationItem* i)
    {
        return *((int*)i + 3);
    }
    
    internal static unsafe int ary(CModuleApp* i)
    {
        return *((int*)i + 42);
    }
    
    /// <summary>
    /// The mit predicates each test one bit of a global function word. The anlage argument is not
    /// read. Bits 0, 1, 2, 3, 4, 5, 6 and 7 of bFktw1_gl are tested by mitHK1, mitHK2, mitWW,
    /// mitTauscher, mitWWmitMischer, mitUmschaltVentil, mitZP and mitSolarKreis.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static bool mitHK1(int anlage)
    {
        return (byte)((ushort)(bFktw1_gl) & 1) != 0;
    }
    
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static bool mitHK2(int anlage)
    {
        byte result = (byte)((byte)((ushort)(bFktw1_gl) >> 1) & 1);
        return (byte)result != 0;
    }
    
    /// <summary>
    /// Unlike the first two circuits, this flag is bit 2 of bFktw2_gl.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static bool mitHK3(int anlage)
    {
        byte result = (byte)((byte)((ushort)(bFktw2_gl) >> 2) & 1);
        return (byte)result != 0;
    }
    
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static bool mitWW(int anlage)
    {
        byte result = (byte)((byte)((ushort)(bFktw1_gl) >> 2) & 1);
        return (byte)result != 0;
    }
    
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static bool mitZP(int anlage)
    {
        byte result = (byte)((byte)((ushort)(bFktw1_gl) >> 6) & 1);
        return (byte)result != 0;
    }
    
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static bool mitTauscher(int anlage)
    {
        byte result = (byte)((byte)((ushort)(bFktw1_gl) >> 3) & 1);
        return (byte)result != 0;
    }
    
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static bool mitWWmitMischer(int anlage)
    {
        byte result = (byte)((byte)((ushort)(bFktw1_gl) >> 4) & 1);
        return (byte)result != 0;
    }
    
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static bool mitUmschaltVentil(int anlage)
    {
        byte result = (byte)((byte)((ushort)(bFktw1_gl) >> 5) & 1);
        return (byte)result != 0;
    }
    
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static bool mitSolarKreis(int anlage)
    {
        byte result = (byte)((byte)((ushort)(bFktw1_gl) >> 7) & 1);
        return (byte)result != 0;
    }
    
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static bool HK1regeltNurBedarf(int anlage)
    {
        byte result = (byte)((byte)((ushort)(bFktw1_gl) >> 9) & 1);
        return (byte)result != 0;
    }
    
    /// <summary>
    /// True only when bits 10 and 11 (mask 3072) of bFktw1_gl are both clear. For example, 0x0400
    /// gives false.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static bool HK1UPGlobal(int anlage)
    {
        return (byte)((((ushort)(bFktw1_gl) & 3072) == 0 ? 1 : 0)) != 0;
    }
    
    /// <summary>
    /// Bit 12 of bFktw1_gl. The other HK1 links are bit 3 of bFktw2_gl for HK3 and bit 13 of
    /// bFktw1_gl for hot water.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static bool HK2BedarfAnHK1(int anlage)
    {
        byte result = (byte)((byte)((ushort)(bFktw1_gl) >> 12) & 1);
        return (byte)result != 0;
    }
    
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static bool HK3BedarfAnHK1(int anlage)
    {
        byte result = (byte)((byte)((ushort)(bFktw2_gl) >> 3) & 1);
        return (byte)result != 0;
    }
    
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static bool WWBedarfAnHK1(int anlage)
    {
        byte result = (byte)((byte)((ushort)(bFktw1_gl) >> 13) & 1);
        return (byte)result != 0;
    }
    
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static bool HK1undWWimWechsel(int anlage)
    {
        byte result = (byte)((byte)((ushort)(bFktw1_gl) >> 15) & 1);
        return (byte)result != 0;
    }
    
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static bool WWMischerRegeltSF1direct(int anlage)
    {
        byte result = (byte)((byte)((ushort)(bFktw1_gl) >> 8) & 1);
        return (byte)result != 0;
    }
    
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static bool ZPueberTauscherMoeglich(int anlage)
    {
        return (byte)((ushort)(bFktw2_gl) & 1) != 0;
    }
    
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static bool WWAutarkWirktAufHK1(int anlage)
    {
        byte result = (byte)((byte)((ushort)(bFktw2_gl) >> 1) & 1);
        return (byte)result != 0;
    }
    
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static bool WWDurchflussRegelung(int anlage)
    {
        byte result = (byte)((byte)((ushort)(bFktw2_gl) >> 4) & 1);
        return (byte)result != 0;
    }
    
    /// <summary>
    /// Returns false as soon as any of HK2, HK3 or hot water is enabled without its matching
    /// demand-to-HK1 bit. These are the same pairs read by mitHK2/HK2BedarfAnHK1,
    /// mitHK3/HK3BedarfAnHK1 and mitWW/WWBedarfAnHK1. For example, bFktw1_gl 0x0002 with bFktw2_gl
    /// 0 gives false, and 0x1002 gives true.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static bool NurHK1Primaer(int anlage)
    {
        int result = default;
        if ((((ushort)(bFktw1_gl) & 2) != 0 &&
((ushort)(bFktw1_gl) & 4096) == 0) || (((ushort)(bFktw2_gl) & 4) != 0 &&
((ushort)(bFktw2_gl) & 8) == 0) || (((ushort)(bFktw1_gl) & 4) != 0 &&
((ushort)(bFktw1_gl) & 8192) == 0))
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return (byte)result != 0;
    }
    
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static bool MitPSKessel(int anlage)
    {
        byte result = (byte)((byte)((ushort)(bFktw2_gl) >> 6) & 1);
        return (byte)result != 0;
    }
    
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static bool mitPufferSpeicher(int anlage)
    {
        byte result = (byte)((byte)((ushort)(bFktw2_gl) >> 5) & 1);
        return (byte)result != 0;
    }
    
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static bool UP1NurBeiExtBedarf(int anlage)
    {
        byte result = (byte)((byte)((ushort)(bFktw2_gl) >> 7) & 1);
        return (byte)result != 0;
    }
    
    /// <summary>
    /// True only when neither nibble of the relay assignment byte holds 3 or 13. For example, 0x53
    /// gives false because its low nibble is 3, and 0x21 gives true.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static bool CO5FB18Gesperrt(int anlage)
    {
        byte result = (byte)(((byte)((byte)(bRelais_TLP_CP_Zuordnung_gl) & 15) !=
3 && (byte)((byte)(bRelais_TLP_CP_Zuordnung_gl) & 240) !=
48 && (byte)((byte)(bRelais_TLP_CP_Zuordnung_gl) & 15) != 13 && (byte)((byte)(bRelais_TLP_CP_Zuordnung_gl) & 240) != 208) ? 1 : 0);
        return (byte)result != 0;
    }
    
    /// <summary>
    /// Requires bit 9 of bFktw1_gl set and bit 5 of bFktw2_gl clear. It also requires HK2 with its
    /// demand bit 12, or HK3 with its demand bit 3 of bFktw2_gl. This is the complement of one case
    /// that makes NurHK1Primaer false.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal static bool DS0Fuer2HK(int anlage)
    {
        int result = default;
        if (((ushort)(bFktw1_gl) & 512) != 0 &&
((ushort)(bFktw2_gl) & 32) == 0 && ((((ushort)(bFktw1_gl) & 2) != 0 &&
((ushort)(bFktw1_gl) & 4096) != 0) || (((ushort)(bFktw2_gl) & 4) != 0 && ((ushort)(bFktw2_gl) & 8) != 0)))
        {
            result = 1;
        }
        else
        {
            result = 0;
        }
        return (byte)result != 0;
    }
    
    internal static unsafe void asl(dm* i)
    {
        dmx((CObList*)i);
    }
    
    internal static unsafe void asm(dn* i)
    {
        dmx((CObList*)i);
    }
    
    /// <summary>
    /// Frees the buffer only when it has moved off the inline fixed buffer that starts at int
    /// offset 1. The inline buffer is part of the object and must not be freed.
    /// </summary>
    internal static unsafe void ass(ATL.dp* i)
    {
        char* pBuffer = (char*)*((int*)i + 0);
        if (pBuffer != (void*)((int*)i + 1))
            free(pBuffer);
    }
    
    internal static unsafe __POSITION* ast(dm* i, CCommunicationItem* newElement)
    {
        return dnt((CObList*)i, (CObject*)newElement);
    }
    
    /// <summary>
    /// Returns the address of the current node's data, at int offset 2, and advances the caller's
    /// position to the next node. A null position throws an invalid-argument exception, so
    /// iteration must stop when the position becomes null.
    /// </summary>
    internal static unsafe CCommunicationItem** asu(dn* i, __POSITION** rPosition)
    {
        CObList.CNode* pNode = *(CObList.CNode**)rPosition;
        if (pNode == null)
            AfxThrowInvalidArgException();
        *(CObList.CNode**)rPosition = (CObList.CNode*)*((int*)pNode + 0);
        return (CCommunicationItem**)((int*)pNode + 2);
    }
    
    /// <summary>
    /// Copies a string together with its terminator. The length passed to asz counts characters and
    /// the byte count doubles it. For example, "abc" gives 4 characters and 8 bytes, which fits the
    /// 128-character inline buffer. A null string clears the buffer pointer without freeing
    /// anything.
    /// </summary>
    internal static unsafe void asw(ATL.dp* i, char* psz)
    {
        if (psz == null)
        {
            *((int*)i + 0) = 0;
            return;
        }
        else
        {
            uint nByteLen = default;
            int nNewLen = lstrlenW(psz) + 1;
            asz((char**)i + 0, (int)nNewLen, (char*)((int*)i + 1), 128);
            char* pNewBuffer = (char*)*((int*)i + 0);
            nByteLen = (uint)(nNewLen * 2);
            switch (memcpy_s((void*)pNewBuffer, nByteLen, (void*)psz, nByteLen))
            {
                case 0:
                case 80:
                    break;
                case 12:
                    AfxThrowMemoryException();
                    AfxThrowInvalidArgException();
                    break;
                default:
                    AfxThrowInvalidArgException();
                    break;
            }
        }
    }
    
    /// <summary>
    /// Resizes a buffer that starts in a fixed inline array and moves to the heap only when nLength
    /// exceeds nFixedBufferLength. A heap buffer is grown with _recalloc, or freed and pointed back
    /// at the fixed array when the new length fits. Lengths are in 2-byte characters. A null
    /// pointer or a negative length throws through alh, and so does any final null buffer.
    /// </summary>
    internal static unsafe void asz(char** ppBuff, int nLength, char* pszFixedBuffer, int nFixedBufferLength)
    {
        if (ppBuff == null)
            alh(unchecked((int)0x80070057));
        if (nLength < 0)
            alh(unchecked((int)0x80070057));
        if (pszFixedBuffer == null)
            alh(unchecked((int)0x80070057));
        void* lpOldData = *(void**)ppBuff;
        if ((uint)(lpOldData) != (uint)(pszFixedBuffer))
        {
            if (nLength > nFixedBufferLength)
            {
                char* tmp = (char*)_recalloc(lpOldData, (uint)nLength, 2);
                if (tmp == null)
                    alh(unchecked((int)0x8007000E));
                *(char**)ppBuff = tmp;
            }
            else
            {
                free(lpOldData);
                *(char**)ppBuff = pszFixedBuffer;
            }
        }
        else
        {
            if (nLength > nFixedBufferLength)
                *(void**)ppBuff = calloc((uint)(nLength), 2);
            else
                *(char**)ppBuff = pszFixedBuffer;
        }
        if (*(void**)ppBuff == null)
            alh(unchecked((int)0x8007000E));
    }
    
    /// <summary>
    /// Checks index 0 through 14 with azr and, for each nonzero result, calls avm with codes 1
    /// through 17, skipping 7. The last three codes also fire on configuration bits: bit 14 at byte
    /// offset 46 or 43, and bits 16 or 17 at offset 46. These are the blocks avl reaches for nConf
    /// 14 and 13 (4 + 14×3 = 46).
    /// </summary>
    internal static unsafe void ate(CObject5579* i)
    {
        if (azr(i, 0) != 0)
            SetConfigBit(i, 0, 1, 0);
        if (azr(i, 1) != 0)
            SetConfigBit(i, 0, 2, 0);
        if (azr(i, 2) != 0)
            SetConfigBit(i, 0, 3, 0);
        if (azr(i, 3) != 0)
            SetConfigBit(i, 0, 4, 0);
        if (azr(i, 4) != 0)
            SetConfigBit(i, 0, 5, 0);
        if (azr(i, 5) != 0)
            SetConfigBit(i, 0, 6, 0);
        if (azr(i, 6) != 0)
            SetConfigBit(i, 0, 8, 0);
        if (azr(i, 7) != 0)
            SetConfigBit(i, 0, 9, 0);
        if (azr(i, 8) != 0)
            SetConfigBit(i, 0, 10, 0);
        if (azr(i, 9) != 0)
            SetConfigBit(i, 0, 11, 0);
        if (azr(i, 10) != 0)
            SetConfigBit(i, 0, 12, 0);
        if (azr(i, 11) != 0)
            SetConfigBit(i, 0, 13, 0);
        if (azr(i, 12) != 0 || avi(i, 14, (byte*)i + 46) != 0)
            SetConfigBit(i, 0, 15, 0);
        if (azr(i, 13) != 0 || avi(i, 14, (byte*)i + 43) != 0)
            SetConfigBit(i, 0, 16, 0);
        if (azr(i, 14) != 0 || avi(i, 16, (byte*)i + 46) != 0 || avi(i, 17, (byte*)i + 46) != 0)
            SetConfigBit(i, 0, 17, 0);
    }
    
    /// <summary>
    /// Maps bit number nr to byte nr/8 and to mask 1 shifted left by nr%8. Adding 255 to the byte
    /// counter subtracts 1. For example, nr 14 tests mask 0x40 in byte 1, and nr 17 tests mask 0x02
    /// in byte 2. Returns 1 when that bit is set, else 0.
    /// </summary>
    internal static unsafe int avi(CObject5579* i, byte nr, byte* xconf)
    {
        byte bit = default;
        byte bitmask = default;
        byte index = default;
        index = (byte)((byte)(nr) / 0x8);
        bitmask = (byte)((byte)(nr) % 0x8);
        bit = 1;
        if ((byte)(bitmask) > 0u)
        {
            do
            {
                bitmask = (byte)(bitmask + 255u);
                bit = (byte)((uint)bit << 1);
            }
            while ((byte)(bitmask) > 0u);
        }
        return (byte)((ushort)(*(index + xconf)) & (ushort)(bit & 255)) ==
bit ? 1 : 0;
    }
    
    /// <summary>
    /// Uses the same bit numbering as avi, but clears the bit and leaves the other bits of the byte
    /// unchanged.
    /// </summary>
    internal static unsafe void avj(CObject5579* i, byte nr, byte* xconf)
    {
        byte bit = default;
        byte bitmask = default;
        byte index = default;
        index = (byte)((byte)(nr) / 0x8);
        bitmask = (byte)((byte)(nr) % 0x8);
        bit = 1;
        if ((byte)(bitmask) > 0u)
        {
            do
            {
                bitmask = (byte)(bitmask + 255u);
                bit = (byte)((uint)bit << 1);
            }
            while ((byte)(bitmask) > 0u);
        }
        *(index + xconf) = (byte)((byte)((uint)(~bit) & *(index + xconf)));
    }
    
    /// <summary>
    /// Uses the same bit numbering as avi, but sets the bit with a bitwise OR.
    /// </summary>
    internal static unsafe void avk(CObject5579* i, byte nr, byte* xconf)
    {
        byte bit = default;
        byte bitmask = default;
        byte index = default;
        index = (byte)((byte)(nr) / 0x8);
        bitmask = (byte)((byte)(nr) % 0x8);
        bit = 1;
        if ((byte)(bitmask) > 0u)
        {
            do
            {
                bitmask = (byte)(bitmask + 255u);
                bit = (byte)((ushort)(bit) << 1);
            }
            while ((byte)(bitmask) > 0u);
        }
        *(index + xconf) = (byte)((int)((ushort)(*(index + xconf)) | (ushort)(bit)
& unchecked((byte)0xFF)));
    }

    /// <summary>
    /// Each configuration block is 3 bytes, or 24 bits, starting at byte offset 4 of the object, so
    /// nConf 2 starts at offset 10. nBit is cast to a byte before avi splits it into byte and mask.
    /// </summary>
    internal static unsafe int avl(CObject5579* i, int nConf, int nBit)
    {
        return avi(i, (byte)nBit, (byte*)i + nConf * 3 + 4);
    }
}
