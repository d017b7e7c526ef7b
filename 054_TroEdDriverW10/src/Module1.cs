internal partial class Module1 {
    /// <summary>
    /// Only one specific HRESULT is turned into an MFC memory exception; every other value,
    /// including zero, goes to AfxThrowOleException. The caller always leaves by exception.
    /// </summary>
    internal static void aks(int hr) {
        if (hr == -2147024882) {
            AfxThrowMemoryException();
        }
        AfxThrowOleException(hr);
    }
    internal static int _AfxInitManaged() {
        return 0;
    }
    internal static unsafe void akt(CObject* i, CArchive* ar) { }
    internal static unsafe void aku(CObject* i) { }
    internal static unsafe void akv(CObject* i, CDumpContext* dc) { }
    internal static unsafe void ale(CWnd* i, CDataExchange* pDX) { }
    internal static unsafe void alf(CWnd* i) {
        EnableWindow(i->m_hWnd, 0);
    }

    internal static unsafe void alg(CWnd* i) {
        EnableWindow(i->m_hWnd, 1);
    }

    internal static unsafe AFX_MSGMAP* alk(CBitsWnd* i) {
        return all();
    }

    /// <summary>
    /// Sets m_nNgModus to -1 before calling cwv on the window, so cwv already sees the reset value.
    /// alu below does the same steps for a second handler.
    /// </summary>
    internal static unsafe void alt(CBitsWnd* i, uint nFlags, CPoint point) {
        i->m_nNgModus = -1;
        cwv((CWnd*)i);
    }

    internal static unsafe void alu(CBitsWnd* i, uint nFlags, CPoint point) {
        i->m_nNgModus = -1;
        cwv((CWnd*)i);
    }

    internal static unsafe int alx(CDialog* i, uint nIDTemplate, CWnd* pParentWnd) {
        // The template ID is cast to ushort, so only the low 16 bits reach the other alx overload
        // (0x10005 becomes 5).
        return alx(i, (ushort)nIDTemplate, pParentWnd);
    }

    internal static unsafe void amc(CChangeParamDlg* i, CDataExchange* pDX) {
        // The exchange runs in the listed order. The DDV range check on param comes straight after
        // the DDX_Text for control 1006, so it validates the value just moved, against lowerLimit
        // and upperLimit.
        DDX_Control(pDX, 1036, (CWnd*)&i->m_ListeParam);
        DDX_Text(pDX, 1003, &i->kommentar);
        DDX_Text(pDX, 1001, &i->name);
        DDX_Text(pDX, 1005, &i->einheit);
        DDX_Text(pDX, 1006, &i->param);
        DDV_myMinMaxUInt(pDX, i->param, i->lowerLimit, i->upperLimit);
    }

    internal static unsafe AFX_MSGMAP* amd(CChangeParamDlg* i) {
        return ame();
    }

    internal static unsafe void amm(CChangeTextParamDlg* i, CDataExchange* pDX) {
        // DDV_ValidChars is placed right after the exchange of wert, so it checks that string with
        // argument 22 before the remaining fields are exchanged.
        DDX_Text(pDX, 1007, &i->wert);
        DDV_ValidChars(pDX, &i->wert, 22);
        DDX_Text(pDX, 1003, &i->kommentar);
        DDX_Text(pDX, 1001, &i->name);
    }

    internal static unsafe AFX_MSGMAP* amn(CChangeTextParamDlg* i) {
        return amo();
    }

    internal static unsafe void amp(CChangeTextParamDlg* i) {
        cxw((CWnd*)i, 1);
    }

    internal static unsafe void amq(CChangeTextParamDlg* i) { }

    internal static unsafe void ams(CChangeTextParamDlg* i) {
        cyh((CDialog*)i);
    }

    internal static unsafe void amt(CChangeTextParamDlg* i) { }

    internal static unsafe int amw(CComboBox* i, int nSelect) {
        // Each of these three combo box helpers sends one message straight to m_hWnd and passes
        // the result through unchanged. There is no check for a null window handle.
        return (int)SendMessageW(i->m_hWnd, 334u, (uint)nSelect, 0);
    }

    internal static unsafe int amx(CComboBox* i, char* lpszString) {
        return (int)SendMessageW(i->m_hWnd, 323u, 0u, lpszString);
    }

    internal static unsafe void amy(CComboBox* i) {
        SendMessageW(i->m_hWnd, 331u, 0u, 0);
    }

    internal static unsafe CRuntimeClass* amz() {
        return cyk();
    }

    internal static unsafe void anf(CCNi1000Dlg* i, CDataExchange* pDX) {
        DDX_Control(pDX, 5011, (CWnd*)&i->m_Quitt);
    }

    internal static unsafe AFX_MSGMAP* ang(CCNi1000Dlg* i) {
        return anh();
    }

    internal static unsafe void ani(CCNi1000Dlg* i) {
        // The Quitt control is changed only if the child with ID 5021 exists and the message sent
        // to it returns nonzero. If the control is missing, nothing happens.
        var quittButtonWnd = cxu((CWnd*)i, 5021);
        if (quittButtonWnd != null && SendMessageW(quittButtonWnd->m_hWnd, 240u, 0u, 0) != 0) {
            cyj((CWnd*)&i->m_Quitt, 1);
        }
    }

    internal static unsafe void anj(CCNi1000Dlg* i) { }

    internal static unsafe int ank(CCNi1000Dlg* i) {
        return cxy((CDialog*)i);
    }

    internal static unsafe void anm(CCNi1000Dlg* i) {
        // cyh runs first. Only then is the result of the message sent to the Quitt control saved
        // in offset, so the stored value reflects whatever state cyh leaves behind.
        cyh((CDialog*)i);
        var h = i->m_Quitt.m_hWnd;
        i->offset = (int)SendMessageW(h, 327u, 0u, 0);
    }

    internal static unsafe void anq(CCo5Fb0KeyDlg* i, CDataExchange* pDX) {
        DDX_Text(pDX, 5025, &i->txt);
    }

    internal static unsafe AFX_MSGMAP* anr(CCo5Fb0KeyDlg* i) {
        return ans();
    }

    internal static unsafe void ant(CCo5Fb0KeyDlg* i) {
        cyh((CDialog*)i);
    }

    internal static unsafe CWinApp* AfxGetApp() {
        // Reads the current application object from the module state rather than from a global, so
        // it returns whatever app that module state holds.
        var moduleState = AfxGetModuleState();
        return moduleState->m_pCurrentWinApp;
    }

    internal static unsafe void anz(CCommPort* i, CDataExchange* pDX) { }

    internal static unsafe AFX_MSGMAP* aoa(CCommPort* i) {
        return aob();
    }

    internal static unsafe void aof(cl* i) {
        cys((CObList*)i);
    }

    internal static unsafe void aog(cm* i) {
        cys((CObList*)i);
    }

    internal static unsafe int compareWord(void* arg1, void* arg2) {
        // Comparator in the style qsort expects, for 16-bit unsigned values. Both values widen to
        // int in the range 0..65535, so the difference cannot overflow. For 5 and 3 it returns 2;
        // for 3 and 5 it returns -2. The three copies below behave the same.
        return *(ushort*)arg1 - *(ushort*)arg2;
    }

    internal static unsafe __POSITION* aoi(cl* i, CParameterData* newElement) {
        return cyr((CObList*)i, (CObject*)newElement);
    }

    internal static unsafe CParameterData** aoj(cm* i, __POSITION** rPosition) {
        // Acts as a backward step through a CObList: it returns the address of the current node's
        // data slot and moves the position to pPrev. A null position throws an invalid-argument
        // exception instead of dereferencing it.
        var pNode = (CObList.CNode*)*rPosition;
        if (pNode == null) {
            AfxThrowInvalidArgException();
        }
        *rPosition = (__POSITION*)pNode->pPrev;
        return (CParameterData**)&pNode->data;
    }

    internal static unsafe int compareWord_150(void* arg1, void* arg2) {
        return *(ushort*)arg1 - *(ushort*)arg2;
    }

    internal static unsafe int compareWord_160(void* arg1, void* arg2) {
        return *(ushort*)arg1 - *(ushort*)arg2;
    }

    internal static unsafe int compareWord_170(void* arg1, void* arg2) {
        return *(ushort*)arg1 - *(ushort*)arg2;
    }

    internal static unsafe void aor(CEditBitsDlg* i, CDataExchange* pDX) {
        // Binds list control 1000, then exchanges the bit string, the comment and the name text
        // fields in that order.
        DDX_Control(pDX, 1000, (CWnd*)&i->m_ListeBits);
        DDX_Text(pDX, 1002, &i->sBits);
        DDX_Text(pDX, 1004, &i->sKommentar);
        DDX_Text(pDX, 1008, &i->sName);
    }

    internal static unsafe AFX_MSGMAP* aos(CEditBitsDlg* i) {
        return aot();
    }

    internal static unsafe CRuntimeClass* aoy() {
        return cyk();
    }

    internal static unsafe void apd(CErrCodeDlg* i, CDataExchange* pDX) { }

    internal static unsafe AFX_MSGMAP* ape(CErrCodeDlg* i) {
        return apf();
    }

    internal static unsafe CRuntimeClass* api() {
        return cyk();
    }

    internal static unsafe void apn(CKeyCode* i, CDataExchange* pDX) {
        DDX_Text(pDX, 5030, &i->txt);
    }

    internal static unsafe AFX_MSGMAP* apo(CKeyCode* i) {
        return app();
    }

    internal static unsafe void apr(CKeyCode* i) {
        cyh((CDialog*)i);
    }

    internal static unsafe CRuntimeClass* aps() {
        return cyk();
    }

    internal static unsafe void apx(CLogParamDlg* i, CDataExchange* pDX) {
        DDX_Control(pDX, 5026, (CWnd*)&i->m_DateiAuswahl);
        DDX_Control(pDX, 1000, (CWnd*)&i->m_LogSchnellwahl);
        DDX_Text(pDX, 10007, &i->twert);
    }

    internal static unsafe AFX_MSGMAP* apy(CLogParamDlg* i) {
        return apz();
    }

    internal static unsafe void aqd(void* _S1, uint _S1max, void* _S2, uint _N) {
        // Results 0 and 80 from memcpy_s return normally, 12 raises a memory exception, and any
        // other value falls through to an invalid-argument exception.
        var result = memcpy_s(_S1, _S1max, _S2, _N);
        switch (result) {
            case 0:
            case 80:
                return;
            case 12:
                AfxThrowMemoryException();
                break;
        }
        AfxThrowInvalidArgException();
    }

    internal static unsafe __POSITION* aqg(CObList* i) {
        // Returns the head node as the position, so an empty list yields null.
        return (__POSITION*)i->m_pNodeHead;
    }

    internal static unsafe void aqh(void* p) {
        delete(p);
    }

    internal static unsafe void* aqi(ATL._ATL_SAFE_ALLOCA_IMPL.af* i, uint nRequestedSize) {
        // Rejects sizes for which adding the 8-byte node header would wrap a 32-bit value. For
        // example, 0xFFFFFFFA leaves a difference of 5, which is below 8, so aks is called.
        if ((uint)(0xFFFFFFFF - nRequestedSize) < 8) {
            aks(-2147024809);
        }
        // The block gets an 8-byte header that links it in front of m_pHead. The caller receives
        // the address just past that header. If malloc fails, the method returns null and leaves
        // the list untouched.
        var pAllocNode = (ATL._ATL_SAFE_ALLOCA_IMPL.af.CAtlSafeAllocBufferNode*)malloc(nRequestedSize + 8);
        if (pAllocNode == null) {
            return null;
        }
        pAllocNode->m_pNext = i->m_pHead;
        i->m_pHead = pAllocNode;
        return (byte*)pAllocNode + 8;
    }

    internal static unsafe int aqk(uint* ptResult, uint tLeft, uint tRight) {
        // Checked unsigned addition. With tLeft 0xFFFFFFF0 and tRight 0x20 the headroom is 0xF,
        // which is below 0x20, so the error code comes back and *ptResult is left unwritten.
        // Otherwise the sum is stored and 0 is returned.
        if ((0xFFFFFFFF - tLeft) < tRight) {
            return -2147024809;
        }
        *ptResult = tLeft + tRight;
        return 0;
    }

    internal static unsafe void aqm() {
        // Registers aqn to run at process exit through _atexit_m.
        _atexit_m(&aqn);
    }

    internal static unsafe void aqo(void* in_pVoid) {
        GdipFree(in_pVoid);
    }

    internal static unsafe void aqq(Gdiplus.Graphics* i) {
        GdipDeleteGraphics(i->nativeGraphics);
    }

    internal static unsafe Gdiplus.Status aqr(Gdiplus.Graphics* i, Gdiplus.Image* image, int x, int y) {
        // A null image is passed on as a null native pointer rather than being dereferenced.
        Gdiplus.GpImage* native = image != null ? image->nativeImage : null;
        var st = GdipDrawImageI(i->nativeGraphics, native, x, y);
        // Only a failing status is stored in lastResult. On success lastResult keeps its earlier
        // value and 0 is returned. aqv and aqz follow the same pattern.
        if (st != 0) {
            i->lastResult = st;
            return st;
        }
        return 0;
    }

    internal static unsafe Gdiplus.Status aqv(Gdiplus.Image* i, Gdiplus.ColorPalette* palette, int size) {
        var st = GdipGetImagePalette(i->nativeImage, palette, size);
        if (st != 0) {
            i->lastResult = st;
            return st;
        }
        return 0;
    }

    internal static unsafe Gdiplus.Status aqz(Gdiplus.Bitmap* i, Gdiplus.Rect* rect, uint flags, int format, Gdiplus.BitmapData* lockedBitmapData) {
        var st = GdipBitmapLockBits(i->nativeImage, rect, flags, format, lockedBitmapData);
        if (st != 0) {
            i->lastResult = st;
            return st;
        }
        return 0;
    }

    internal static unsafe HDC__* ara(ATL.CImage.CDCCache* i) {
        var p = i;
        var count = 0;
        do {
            // Each of the four 4-byte slots is swapped atomically with zero, so the DC is taken
            // out of the cache and no two callers can receive the same handle. The first non-null
            // slot wins. If all four are empty, a new DC compatible with the screen is created.
            var res = (HDC__*)InterlockedExchange((int*)p, 0);
            p = (ATL.CImage.CDCCache*)((byte*)p + 4);
            if (res != null) {
                return res;
            }
            count++;
        } while (count < 4);
        return CreateCompatibleDC(null);
    }

    internal static unsafe void arf(ATL.CImage* i) {
        var h = (HBITMAP__*)i->m_hBitmap;
        // All fields are reset before DeleteObject runs, so the image already reads as empty while
        // the bitmap is freed. A second call finds m_hBitmap null and does nothing.
        if (h != null) {
            var toDelete = h;
            i->m_hBitmap = null;
            i->m_pBits = null;
            i->m_nWidth = 0;
            i->m_nHeight = 0;
            i->m_nBPP = 0;
            i->m_nPitch = 0;
            i->m_iTransparentColor = -1;
            i->m_bHasAlphaChannel = 0;
            i->m_bIsDIBSection = 0;
            DeleteObject(toDelete);
        }
    }

    internal static unsafe void* arg(ATL.CImage* i) {
        return i->m_pBits;
    }

    internal static unsafe int ari(ATL.CImage* i) {
        return i->m_nHeight;
    }

    internal static unsafe int arj(ATL.CImage* i) {
        return i->m_nPitch;
    }

    internal static unsafe int ark(ATL.CImage* i) {
        return i->m_nWidth;
    }

    internal static unsafe int arp(ATL.CImage* i, HDC__* hDestDC, int xDest, int yDest, int nDestWidth, int nDestHeight, uint dwROP) {
        var destH = i->m_nHeight;
        var width = i->m_nWidth;

        // A null destination returns 0 before arh is called, so no DC is taken for the blit.
        if (hDestDC == null) {
            return 0;
        }

        // arh runs before StretchBlt and arn after it, bracketing the use of m_hDC. The whole
        // image is the source rectangle (0,0,width,height), stretched to the destination size.
        arh(i);
        var result = StretchBlt(hDestDC, xDest, yDest, nDestWidth, nDestHeight, i->m_hDC, 0, 0, width, destH, dwROP);
        arn(i);
        return result;
    }

    internal static unsafe int ars(CCommunicationItem* i) {
        return i->number;
    }

    internal static unsafe int art(CXMLDBase* i) {
        // Maps any nonzero m_pDataSet to 1 and zero to 0.
        return i->m_pDataSet != 0 ? (int)1 : 0;
    }

    internal static unsafe int aru(CModuleApp* i) {
        return i->m_nNummerK;
    }

    // These helper accessors read the globals as bitfield checks.
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool mitHK1(int anlage) {
        // Bit 0 of bFktw1_gl. The flags that follow each test a single bit of bFktw1_gl or
        // bFktw2_gl, shifted down so the comparison is against 1.
        return (bFktw1_gl & 0x0001) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool mitHK2(int anlage) {
        return ((bFktw1_gl & 0x0002) >> 1) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool mitWW(int anlage) {
        return ((bFktw1_gl & 0x0004) >> 2) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool mitZP(int anlage) {
        return ((bFktw1_gl & 0x0040) >> 6) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool mitTauscher(int anlage) {
        return ((bFktw1_gl & 0x0008) >> 3) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool WWmitMischer(int anlage) {
        return ((bFktw1_gl & 0x0010) >> 4) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool mitUmschaltVentil(int anlage) {
        return ((bFktw1_gl & 0x0020) >> 5) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool mitSolarKreis(int anlage) {
        return ((bFktw1_gl & 0x0080) >> 7) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool HK1regeltNurBedarf(int anlage) {
        return ((bFktw1_gl & 0x0200) >> 9) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool HK1UPGlobal(int anlage) {
        // True only when both bits 10 and 11 (mask 0x0C00) are clear. With 0x0400 set the method
        // returns false.
        return (bFktw1_gl & 0x0C00) == 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool HK2BedarfAnHK1(int anlage) {
        return ((bFktw1_gl & 0x1000) >> 12) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool WWBedarfAnHK1(int anlage) {
        return ((bFktw1_gl & 0x2000) >> 13) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool HK1undWWimWechsel(int anlage) {
        return ((bFktw1_gl & 0x8000) >> 15) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool WWMischerRegeltSF1direct(int anlage) {
        return ((bFktw1_gl & 0x0100) >> 8) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool ZPueberTauscherMoeglich(int anlage) {
        return (bFktw2_gl & 0x0001) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool WWAutarkWirktAufHK1(int anlage) {
        return ((bFktw2_gl & 0x0002) >> 1) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool WWDurchflussRegelung(int anlage) {
        return ((bFktw2_gl & 0x0010) >> 4) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool NurHK1Primaer(int anlage) {
        // False if any of these pairs holds: bit 1 set without bit 12 in bFktw1_gl; bit 2 set
        // without bit 3 in bFktw2_gl; bit 2 set without bit 13 in bFktw1_gl. For example,
        // bFktw1_gl 0x0002 with bit 12 clear gives false, while 0x1002 passes that pair.
        return !((((bFktw1_gl & 0x0002) != 0) && ((bFktw1_gl & 0x1000) == 0)) ||
                (((bFktw2_gl & 0x0004) != 0) && ((bFktw2_gl & 0x0008) == 0)) ||
                (((bFktw1_gl & 0x0004) != 0) && ((bFktw1_gl & 0x2000) == 0)));
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool MitPSKessel(int anlage) {
        return ((bFktw2_gl & 0x0040) >> 6) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool mitPufferSpeicher(int anlage) {
        return ((bFktw2_gl & 0x0020) >> 5) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool UP1NurBeiExtBedarf(int anlage) {
        return ((bFktw2_gl & 0x0080) >> 7) != 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool DS0Fuer2HK(int anlage) {
        // Equivalent to HK1regeltNurBedarf, mitHK2 and HK2BedarfAnHK1 all being true: bits 9, 1
        // and 12 of bFktw1_gl.
        return ((bFktw1_gl & 0x0200) != 0) && ((bFktw1_gl & 0x0002) != 0) &&
                ((bFktw1_gl & 0x1000) != 0);
    }

    internal static unsafe void asd(dm* i) {
        cys((CObList*)i);
    }

    internal static unsafe void ase(dn* i) {
        cys((CObList*)i);
    }

    internal static unsafe void asi(ATL.dp* i) {
        var pData = i->m_pszData;
        // The string may live in the inline buffer 4 bytes into the object; only a pointer
        // elsewhere is given to free.
        if (pData != (char*)((byte*)i + 4)) {
            free(pData);
        }
    }

    internal static unsafe __POSITION* asj(dm* i, CCommunicationItem* newElement) {
        return czo((CObList*)i, (CObject*)newElement);
    }

    internal static unsafe CCommunicationItem** ask(dn* i, __POSITION** rPosition) {
        // Forward counterpart of aoj: it returns the current node's data slot and advances to
        // pNext. A null position throws.
        var pNode = (CObList.CNode*)*rPosition;
        if (pNode == null) {
            AfxThrowInvalidArgException();
        }
        *rPosition = (__POSITION*)pNode->pNext;
        return (CCommunicationItem**)&pNode->data;
    }

    internal static unsafe void asm(ATL.dp* i, char* psz) {
        // A null source only clears the pointer. It does not free a heap buffer the object may
        // already hold.
        if (psz == null) {
            i->m_pszData = null;
            return;
        }

        // n counts the terminator, so the copy moves n 16-bit units, and aso sizes the buffer for
        // exactly that. Strings of up to 128 units, terminator included, stay in the inline buffer
        // at offset 4.
        var n = lstrlenW(psz) + 1;
        aso(&i->m_pszData, n, (char*)((byte*)i + 4), 128);
        var result = memcpy_s(i->m_pszData, (uint)(n * sizeof(ushort)), psz, (uint)(n * sizeof(ushort)));
        switch (result) {
            case 0:
            case 80:
                return;
            case 12:
                AfxThrowMemoryException();
                break;
        }
        AfxThrowInvalidArgException();
    }

    internal static unsafe void aso(char** ppBuff, int nLength, char* pszFixedBuffer, int nFixedBufferLength) {
        if (ppBuff == null) {
            aks(-2147024809);
        }
        if (nLength < 0) {
            aks(-2147024809);
        }
        if (pszFixedBuffer == null) {
            aks(-2147024809);
        }

        var p = (byte*)*ppBuff;
        // When the fixed buffer is in use and more room is needed, a fresh zeroed heap block is
        // allocated and the old contents are not carried over. Otherwise the fixed buffer is kept.
        if (p == (byte*)pszFixedBuffer) {
            if (nLength > nFixedBufferLength) {
                *ppBuff = (char*)calloc((uint)nLength, sizeof(char));
            } else {
                *ppBuff = pszFixedBuffer;
            }
        } else {
            // A heap buffer grows or shrinks through _recalloc, which keeps its contents. If the
            // new length fits the fixed buffer, the heap block is freed and the fixed buffer takes
            // over.
            if (nLength > nFixedBufferLength) {
                var res = (char*)_recalloc(p, (uint)nLength, sizeof(char));
                if (res == null) {
                    aks(-2147024882);
                }
                *ppBuff = res;
            } else {
                free(p);
                *ppBuff = pszFixedBuffer;
            }
        }

        // Catches a failed calloc in the first branch. Every allocation failure ends in aks rather
        // than returning null.
        if (*ppBuff == null) {
            aks(-2147024882);
        }
    }

    internal static unsafe void ast(CObject5576* i) {
        // Checks axq for indices 0 through 14 in turn. Each hit calls auj with codes 1 to 6, then
        // 8 to 13, then 15 to 17; code 7 is never passed. The offsets 43 and 46 are config blocks
        // 13 and 14 in the 3-byte layout aui uses. So for example auf(i,14,i+46) tests the same
        // bit as aui(i,14,14).
        if (axq(i, 0) != 0) {
            auj(i, 0, 1, 0);
        }
        if (axq(i, 1) != 0) {
            auj(i, 0, 2, 0);
        }
        if (axq(i, 2) != 0) {
            auj(i, 0, 3, 0);
        }
        if (axq(i, 3) != 0) {
            auj(i, 0, 4, 0);
        }
        if (axq(i, 4) != 0) {
            auj(i, 0, 5, 0);
        }
        if (axq(i, 5) != 0) {
            auj(i, 0, 6, 0);
        }
        if (axq(i, 6) != 0) {
            auj(i, 0, 8, 0);
        }
        if (axq(i, 7) != 0) {
            auj(i, 0, 9, 0);
        }
        if (axq(i, 8) != 0) {
            auj(i, 0, 10, 0);
        }
        if (axq(i, 9) != 0) {
            auj(i, 0, 11, 0);
        }
        if (axq(i, 10) != 0) {
            auj(i, 0, 12, 0);
        }
        if (axq(i, 11) != 0) {
            auj(i, 0, 13, 0);
        }
        if (axq(i, 12) != 0 || auf(i, 14, ((byte*)i + 46)) != 0) {
            auj(i, 0, 15, 0);
        }
        if (axq(i, 13) != 0 || auf(i, 14, ((byte*)i + 43)) != 0) {
            auj(i, 0, 16, 0);
        }
        if (axq(i, 14) != 0 || auf(i, 16, ((byte*)i + 46)) != 0 || auf(i, 17, ((byte*)i + 46)) != 0) {
            auj(i, 0, 17, 0);
        }
    }

    internal static unsafe int auf(CObject5576* i, byte nr, byte* xconf) {
        // Bit nr lives in byte nr/8 at bit nr%8. The loop counts mod down (adding 0xFF wraps a
        // byte to mod-1) while shifting the mask left. For nr 14 this gives byte 1 and mask 0x40,
        // and 1 is returned only if that bit is set.
        var mod = (byte)(nr % 8);
        var byteIndex = (byte)(nr / 8);
        byte mask = 1;
        while (mod > 0) {
            mod = (byte)(mod + 0xFF);
            mask = (byte)(mask << 1);
        }
        return (xconf[byteIndex] & mask) == mask ? 1 : 0;
    }

    internal static unsafe void aug(CObject5576* i, byte nr, byte* xconf) {
        var mod = (byte)(nr % 8);
        var byteIndex = (byte)(nr / 8);
        byte mask = 1;
        while (mod > 0) {
            mod = (byte)(mod + 0xFF);
            mask = (byte)(mask << 1);
        }

        // Uses the same byte and mask math as auf, but clears the bit and leaves the other bits of
        // that byte unchanged.
        ref var target = ref xconf[byteIndex];
        target = (byte)(~mask & target);
    }

    internal static unsafe void auh(CObject5576* i, byte nr, byte* xconf) {
        var mod = (byte)(nr % 8);
        var byteIndex = (byte)(nr / 8);
        byte mask = 1;
        while (mod > 0) {
            mod = (byte)(mod + 0xFF);
            mask = (byte)(mask << 1);
        }

        // Uses the same byte and mask math as auf, but sets the bit through OR.
        ref var target = ref xconf[byteIndex];
        target = (byte)(target | mask);
    }

    internal static unsafe int aui(CObject5576* i, int nConf, int nBit) {
        // Config blocks are 3 bytes (24 bits) each and start 4 bytes into the object, so nConf 2
        // begins at offset 10. nBit is cast to byte before auf runs.
        var conf = (byte*)((byte*)i + nConf * 3 + 4);
        return auf(i, (byte)nBit, conf) != 0 ? 1 : 0;
    }
}
