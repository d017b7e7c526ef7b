/*
 * Collects the native helpers behind the device model and its dialogs: wrappers that reach MFC and
 * Win32 objects through fixed byte offsets, dialog data-exchange tables, list and image cleanup,
 * and the device object's bit logic. Plant-scheme properties come from two global function words,
 * read bit by bit, and from the scheme number split into a tens group and a units variant. The
 * device object holds configuration sets and five packed bit blocks. The read and write routines
 * move these to and from the data manager one flag at a time, so each read loop and its matching
 * write loop must keep the same bit range and order. The writers that add fixed zero flags or bare
 * bvs steps keep the store's layout only while their call sequence stays exactly as it is.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Maps one HRESULT to an MFC memory exception and every other value to an OLE exception that
    /// carries hr. In MFC both AfxThrow calls throw, so the method never returns, and the OLE throw
    /// is never reached for the memory case.
    /// </summary>
    internal static void ThrowHResult(int hr)
    {
        if (hr == -2147024882)
        {
            AfxThrowMemoryException();
        }
        AfxThrowOleException(hr);
    }

    internal static int _AfxInitManaged()
    {
        return 0;
    }

    internal static unsafe void ObjectSerialize(CObject* i, CArchive* ar)
    {
    }

    internal static unsafe void ObjectAssertValid(CObject* i)
    {
    }

    internal static unsafe void ObjectDump(CObject* i, CDumpContext* dc)
    {
    }

    internal static unsafe void WndDoDataExchange(CWnd* i, CDataExchange* pDX)
    {
    }

    internal static unsafe void DisableWnd(CWnd* i)
    {
        // Offset 32 of the window object holds the native handle that EnableWindow takes; the
        // combo-box and check-box wrappers below read the same offset. A second argument of 0
        // disables the window and 1 enables it.
        EnableWindow(*(int*)((byte*)i + 32), 0);
    }

    internal static unsafe void EnableWnd(CWnd* i)
    {
        EnableWindow(*(int*)((byte*)i + 32), 1);
    }

    internal static unsafe AFX_MSGMAP* BitsWndGetMessageMap(CBitsWnd* i)
    {
        return aht();
    }

    /// <summary>
    /// Both reset handlers do the same thing and ignore nFlags and point. They store -1 in the int
    /// at offset 88 and then call caz on the same window.
    /// </summary>
    internal static unsafe void BitsWndResetSelection(CBitsWnd* i, uint nFlags, CPoint point)
    {
        *(int*)((byte*)i + 88) = -1;
        caz((CWnd*)i);
    }

    internal static unsafe void BitsWndResetSelectionAlt(CBitsWnd* i, uint nFlags, CPoint point)
    {
        *(int*)((byte*)i + 88) = -1;
        caz((CWnd*)i);
    }

    internal static unsafe int DialogCreate(CDialog* i, uint nIDTemplate, CWnd* pParentWnd)
    {
        // The template ID is narrowed to 16 bits, so IDs must stay below 65536; for example, 65537
        // would arrive as 1.
        return aif(i, (ushort)nIDTemplate, pParentWnd);
    }

    internal static unsafe void ChangeParamDlgDoDataExchange(CChangeParamDlg* i, CDataExchange* pDX)
    {
        // The control bound here lives at offset 116, so its native handle sits at 116 + 32 = 148.
        DDX_Control(pDX, 1036, (CWnd*)((byte*)i + 116));
        DDX_Text(pDX, 1001, (ATL.ad*)((byte*)i + 200));
        DDX_Text(pDX, 1000, (ATL.ad*)((byte*)i + 204));
        DDX_Text(pDX, 1002, (ATL.ad*)((byte*)i + 208));
        uint* value = (uint*)((byte*)i + 212);
        DDX_Text(pDX, 1004, value);
        // Checks the number just exchanged for control 1004 against the two bounds stored at 216
        // and 220. In MFC a DDV call applies to the control exchanged immediately before it, so it
        // must stay directly after the DDX_Text for 1004.
        DDV_myMinMaxUInt(pDX, *value, *(uint*)((byte*)i + 216), *(uint*)((byte*)i + 220));
    }

    internal static unsafe AFX_MSGMAP* ChangeParamDlgGetMessageMap(CChangeParamDlg* i)
    {
        return aim();
    }

    internal static unsafe int ComboBoxSetCurSel(CComboBox* i, int nSelect)
    {
        // Each combo-box wrapper sends one message to the handle at offset 32 of the control
        // object and returns the reply unchanged.
        return SendMessageW(*(int*)((byte*)i + 32), 334u, (uint)nSelect, 0);
    }

    internal static unsafe int ComboBoxAddString(CComboBox* i, char* lpszString)
    {
        return SendMessageW(*(int*)((byte*)i + 32), 323u, 0u, lpszString);
    }

    internal static unsafe void ChangeParamDlg2DoDataExchange(CChangeParamDlg2* i, CDataExchange* pDX)
    {
        DDX_Text(pDX, 1000, (ATL.ad*)((byte*)i + 148));
    }

    internal static unsafe AFX_MSGMAP* ChangeParamDlg2GetMessageMap(CChangeParamDlg2* i)
    {
        return aiw();
    }

    internal static unsafe void ChangeTextParamDlgDoDataExchange(CChangeTextParamDlg* i, CDataExchange* pDX)
    {
        ATL.ad* text = (ATL.ad*)((byte*)i + 116);
        DDX_Text(pDX, 1004, text);
        // Validates the text at 116 with the limit 22 immediately after exchanging it, for the
        // same reason the DDV call must follow its DDX call in the parameter dialog.
        DDV_ValidChars(pDX, text, 22);
        DDX_Text(pDX, 1001, (ATL.ad*)((byte*)i + 120));
        DDX_Text(pDX, 1000, (ATL.ad*)((byte*)i + 124));
    }

    internal static unsafe AFX_MSGMAP* ChangeTextParamDlgGetMessageMap(CChangeTextParamDlg* i)
    {
        return ajf();
    }

    internal static unsafe void ChangeTextParamDlgOnChangeText(CChangeTextParamDlg* i)
    {
        cca((CWnd*)i, 1);
    }

    internal static unsafe void ChangeTextParamDlgOnNotifyA(CChangeTextParamDlg* i)
    {
    }

    internal static unsafe void ChangeTextParamDlgOnOK(CChangeTextParamDlg* i)
    {
        cch((CDialog*)i);
    }

    internal static unsafe void ChangeTextParamDlgOnNotifyB(CChangeTextParamDlg* i)
    {
    }

    internal static unsafe void ComboBoxResetContent(CComboBox* i)
    {
        SendMessageW(*(int*)((byte*)i + 32), 331u, 0u, 0);
    }

    internal static unsafe CRuntimeClass* ChangeTextParamDlgGetBaseClass()
    {
        return ccq();
    }

    internal static unsafe void CNi1000DlgDoDataExchange(CCNi1000Dlg* i, CDataExchange* pDX)
    {
        // The control bound to 5011 occupies offset 116, so its handle is the int at 148 that the
        // OK handler reads.
        DDX_Control(pDX, 5011, (CWnd*)((byte*)i + 116));
    }

    internal static unsafe AFX_MSGMAP* CNi1000DlgGetMessageMap(CCNi1000Dlg* i)
    {
        return aju();
    }

    internal static unsafe void CNi1000DlgOnCheckClicked(CCNi1000Dlg* i)
    {
        // Looks up child control 5022. A null result or a zero reply to message 240 leaves
        // everything untouched; only a nonzero reply leads to ccp being called on the control at
        // 116 with 1.
        CButton* check = (CButton*)cby((CWnd*)i, 5022);
        if (check != null && SendMessageW(*(int*)((byte*)check + 32), 240u, 0u, 0) != 0)
        {
            ccp((CWnd*)((byte*)i + 116), 1);
        }
    }

    internal static unsafe void CNi1000DlgOnNotify(CCNi1000Dlg* i)
    {
    }

    internal static unsafe int CNi1000DlgOnInitDialog(CCNi1000Dlg* i)
    {
        return ccr((CDialog*)i);
    }

    internal static unsafe void CNi1000DlgOnOK(CCNi1000Dlg* i)
    {
        // cch runs first. After it, the handle at 148 (the 5011 control) is queried with message
        // 327, and the reply is stored in the int at 200.
        cch((CDialog*)i);
        int combo = *(int*)((byte*)i + 148);
        *(int*)((byte*)i + 200) = SendMessageW(combo, 327u, 0u, 0);
    }

    internal static unsafe void Co5Fb0KeyDlgDoDataExchange(CCo5Fb0KeyDlg* i, CDataExchange* pDX)
    {
        DDX_Text(pDX, 5023, (ATL.ad*)((byte*)i + 116));
    }

    internal static unsafe AFX_MSGMAP* Co5Fb0KeyDlgGetMessageMap(CCo5Fb0KeyDlg* i)
    {
        return akf();
    }

    internal static unsafe void Co5Fb0KeyDlgOnOK(CCo5Fb0KeyDlg* i)
    {
        cch((CDialog*)i);
    }

    internal static unsafe void CommPortDoDataExchange(CCommPort* i, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* CommPortGetMessageMap(CCommPort* i)
    {
        return akn();
    }

    internal static unsafe void ReleaseList(ck* i)
    {
        // Each ReleaseList overload treats its argument as a CObList and hands it to ccz.
        ccz((CObList*)i);
    }

    internal static unsafe void ReleaseList(cl* i)
    {
        ccz((CObList*)i);
    }

    internal static unsafe int CompareWord(void* arg1, void* arg2)
    {
        // Both operands are 16-bit unsigned, so the difference always lies between -65535 and
        // 65535 and cannot overflow an int. That gives a sign-correct three-way comparison; for
        // example, 3 and 10 yield -7.
        return *(ushort*)arg1 - *(ushort*)arg2;
    }

    internal static unsafe int CompareWord2(void* arg1, void* arg2)
    {
        return *(ushort*)arg1 - *(ushort*)arg2;
    }

    internal static unsafe void EditBitsDlgDoDataExchange(CEditBitsDlg* i, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1000, (CWnd*)((byte*)i + 156));
        DDX_Text(pDX, 1001, (ATL.ad*)((byte*)i + 240));
        DDX_Text(pDX, 1002, (ATL.ad*)((byte*)i + 244));
        DDX_Text(pDX, 1005, (ATL.ad*)((byte*)i + 248));
    }

    internal static unsafe AFX_MSGMAP* EditBitsDlgGetMessageMap(CEditBitsDlg* i)
    {
        return ala();
    }

    internal static unsafe CRuntimeClass* EditBitsDlgGetBaseClass()
    {
        return ccq();
    }

    internal static unsafe void ErrCodeDlgDoDataExchange(CErrCodeDlg* i, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* ErrCodeDlgGetMessageMap(CErrCodeDlg* i)
    {
        return alm();
    }

    internal static unsafe CRuntimeClass* ErrCodeDlgGetBaseClass()
    {
        return ccq();
    }

    internal static unsafe void KeyCodeDoDataExchange(CKeyCode* i, CDataExchange* pDX)
    {
        DDX_Text(pDX, 5030, (ATL.ad*)((byte*)i + 116));
    }

    internal static unsafe AFX_MSGMAP* KeyCodeGetMessageMap(CKeyCode* i)
    {
        return alw();
    }

    internal static unsafe void KeyCodeOnOK(CKeyCode* i)
    {
        cch((CDialog*)i);
    }

    internal static unsafe CRuntimeClass* KeyCodeGetBaseClass()
    {
        return ccq();
    }

    internal static unsafe void LogParamDlgDoDataExchange(CLogParamDlg* i, CDataExchange* pDX)
    {
        DDX_Control(pDX, 5024, (CWnd*)((byte*)i + 116));
        DDX_Control(pDX, 1000, (CWnd*)((byte*)i + 200));
    }

    internal static unsafe AFX_MSGMAP* LogParamDlgGetMessageMap(CLogParamDlg* i)
    {
        return amg();
    }

    internal static unsafe __POSITION* ObListGetHeadPosition(CObList* i)
    {
        // Reads the head position stored at offset 4 of the list. GetNextItem walks the list from
        // this position until the position becomes null.
        return *(__POSITION**)((byte*)i + 4);
    }

    internal static unsafe void DeletePointer(void* p)
    {
        @delete(p);
    }

    internal static unsafe int CommunicationItemGetId(CCommunicationItem* i)
    {
        return *(int*)((byte*)i + 12);
    }

    internal static unsafe void RegisterAtExit()
    {
        _atexit_m(&amr);
    }

    internal static unsafe void GdiplusFree(void* in_pVoid)
    {
        GdipFree(in_pVoid);
    }

    internal static unsafe void GraphicsDelete(Gdiplus.Graphics* i)
    {
        // The first int of the Graphics object is the native handle passed to GdipDeleteGraphics.
        GdipDeleteGraphics(*(int*)i);
    }

    internal static unsafe void ImageDestroy(ATL.CImage* i)
    {
        // The bitmap handle is copied to a local first because the fields are zeroed before
        // DeleteObject runs. A zero handle skips everything, so a second call does nothing.
        uint bitmap = *(uint*)((byte*)i + 4);
        if (bitmap != 0u)
        {
            *(int*)((byte*)i + 4) = 0;
            *(int*)((byte*)i + 8) = 0;
            *(int*)((byte*)i + 12) = 0;
            *(int*)((byte*)i + 16) = 0;
            *(int*)((byte*)i + 24) = 0;
            *(int*)((byte*)i + 20) = 0;
            *(int*)((byte*)i + 32) = -1;
            *((byte*)i + 29) = 0;
            *((byte*)i + 28) = 0;
            DeleteObject(bitmap);
        }
    }

    internal static unsafe int GetModuleAppState(CModuleApp* i)
    {
        return *(int*)((byte*)i + 168);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool mitHK1(int anlage)
    {
        // This and every scheme test below ignore anlage. They test one bit of the global
        // bFktw1_gl or bFktw2_gl; for example, bit 3 is (word >> 3) & 1.
        return (bFktw1_gl & 1) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool mitHK2(int anlage)
    {
        return ((bFktw1_gl >> 1) & 1) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool mitWW(int anlage)
    {
        return ((bFktw1_gl >> 2) & 1) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool mitTauscher(int anlage)
    {
        return ((bFktw1_gl >> 3) & 1) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool mitWWmitMischer(int anlage)
    {
        return ((bFktw1_gl >> 4) & 1) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool mitUmschaltVentil(int anlage)
    {
        return ((bFktw1_gl >> 5) & 1) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool mitSolarKreis(int anlage)
    {
        return ((bFktw1_gl >> 7) & 1) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HK1regeltNurBedarf(int anlage)
    {
        return ((bFktw1_gl >> 9) & 1) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HK1UPGlobal(int anlage)
    {
        // 3072 is 1024 + 2048, i.e. bits 10 and 11. The result is true only when both bits are
        // clear, so either bit set makes it false.
        return (bFktw1_gl & 3072) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HK2BedarfAnHK1(int anlage)
    {
        return ((bFktw1_gl >> 12) & 1) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool WWBedarfAnHK1(int anlage)
    {
        return ((bFktw1_gl >> 13) & 1) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HK1undWWimWechsel(int anlage)
    {
        return ((bFktw1_gl >> 15) & 1) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool WWMischerRegeltSF1direct(int anlage)
    {
        return ((bFktw1_gl >> 8) & 1) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ZPueberTauscherMoeglich(int anlage)
    {
        return (bFktw2_gl & 1) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool WWAutarkWirktAufHK1(int anlage)
    {
        return ((bFktw2_gl >> 1) & 1) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool WWDurchflussRegelung(int anlage)
    {
        return ((bFktw2_gl >> 4) & 1) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool mitPufferSpeicher(int anlage)
    {
        return ((bFktw2_gl >> 5) & 1) != 0;
    }

    internal static unsafe void ReleaseList(dk* i)
    {
        ccz((CObList*)i);
    }

    internal static unsafe void ReleaseList(dl* i)
    {
        ccz((CObList*)i);
    }

    internal static unsafe int Schluesselzahl(ck* data)
    {
        return 1;
    }

    internal static unsafe __POSITION* AddToList(dk* i, CCommunicationItem* newElement)
    {
        return cdu((CObList*)i, (CObject*)newElement);
    }

    internal static unsafe CCommunicationItem** GetNextItem(dl* i, __POSITION** rPosition)
    {
        // A null position throws an invalid-argument exception rather than dereferencing.
        // Otherwise the node's first pointer-sized field becomes the new position, and the address
        // of the item slot at offset 8 is returned. Callers therefore receive the current item and
        // stop once the position turns null.
        CObList.CNode* node = *(CObList.CNode**)rPosition;
        if (node == null)
        {
            AfxThrowInvalidArgException();
        }
        *rPosition = *(__POSITION**)node;
        return (CCommunicationItem**)((byte*)node + 8);
    }

    internal static unsafe int IsBitSet(CObject5575* i, byte nr, byte* xconf)
    {
        // The bit number selects byte nr >> 3 and bit nr % 8 within it. For example, nr 10 maps to
        // byte 1 with mask 4. The result is normalized to 1 or 0; ClearBit and SetBit use the same
        // mapping, and the object argument is not used.
        byte mask = (byte)(1 << (nr % 8));
        return (xconf[nr >> 3] & mask) == mask ? 1 : 0;
    }

    internal static unsafe void ClearBit(CObject5575* i, byte nr, byte* xconf)
    {
        byte mask = (byte)(1 << (nr % 8));
        xconf[nr >> 3] = (byte)(xconf[nr >> 3] & ~mask);
    }

    internal static unsafe void SetBit(CObject5575* i, byte nr, byte* xconf)
    {
        byte mask = (byte)(1 << (nr % 8));
        xconf[nr >> 3] = (byte)(xconf[nr >> 3] | mask);
    }

    internal static unsafe int GetConfBit(CObject5575* i, int nConf, int nBit)
    {
        // Each configuration set takes 3 bytes (bits 0 to 23), with the stored sets starting at
        // offset 4. Sets 0 to 7 end at offset 27, just where the working sets begin. A bit number
        // of 24 or more lands in the next set.
        return IsBitSet(i, (byte)nBit, (byte*)i + nConf * 3 + 4);
    }

    internal static unsafe void SetWorkConfBit(CObject5575* i, int nConf, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            // Working sets start at offset 28. Set 6, bit 3 is byte 28 + 18 = 46 with mask 8. Sets
            // 0 to 7 end at 51, just before the scheme number short at 52.
            SetBit(i, (byte)nBit, (byte*)i + nConf * 3 + 28);
        }
        else
        {
            ClearBit(i, (byte)nBit, (byte*)i + nConf * 3 + 28);
        }
    }

    internal static unsafe int GetWorkConfBit(CObject5575* i, int nConf, int nBit)
    {
        return IsBitSet(i, (byte)nBit, (byte*)i + nConf * 3 + 28);
    }

    internal static unsafe void SetBlock1Bit(CObject5575* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            // Block 1 begins at offset 58. Its bits 1 to 33 span bytes 58 to 62, since 33 >> 3 =
            // 4. That stops just short of block 2 at 63.
            SetBit(i, (byte)nBit, (byte*)i + 58);
        }
        else
        {
            ClearBit(i, (byte)nBit, (byte*)i + 58);
        }
    }

    internal static unsafe int GetBlock1Bit(CObject5575* i, int nBit)
    {
        return IsBitSet(i, (byte)nBit, (byte*)i + 58);
    }

    internal static unsafe void SetBlock2Bit(CObject5575* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            // Block 2 begins at 63, and bits 1 to 31 span bytes 63 to 66. Block 3 at 68 and block
            // 4 at 70 follow: block 3 bit 12 is byte 69, mask 16. Block 5 at 71 covers bytes 71 to
            // 72.
            SetBit(i, (byte)nBit, (byte*)i + 63);
        }
        else
        {
            ClearBit(i, (byte)nBit, (byte*)i + 63);
        }
    }

    internal static unsafe int GetBlock2Bit(CObject5575* i, int nBit)
    {
        return IsBitSet(i, (byte)nBit, (byte*)i + 63);
    }

    internal static unsafe void SetBlock3Bit(CObject5575* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            SetBit(i, (byte)nBit, (byte*)i + 68);
        }
        else
        {
            ClearBit(i, (byte)nBit, (byte*)i + 68);
        }
    }

    internal static unsafe int GetBlock3Bit(CObject5575* i, int nBit)
    {
        return IsBitSet(i, (byte)nBit, (byte*)i + 68);
    }

    internal static unsafe void SetBlock4Bit(CObject5575* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            SetBit(i, (byte)nBit, (byte*)i + 70);
        }
        else
        {
            ClearBit(i, (byte)nBit, (byte*)i + 70);
        }
    }

    internal static unsafe int GetBlock4Bit(CObject5575* i, int nBit)
    {
        return IsBitSet(i, (byte)nBit, (byte*)i + 70);
    }

    internal static unsafe void SetBlock5Bit(CObject5575* i, int nBit, int bSet)
    {
        if (bSet != 0)
        {
            SetBit(i, (byte)nBit, (byte*)i + 71);
        }
        else
        {
            ClearBit(i, (byte)nBit, (byte*)i + 71);
        }
    }

    internal static unsafe int GetBlock5Bit(CObject5575* i, int nBit)
    {
        return IsBitSet(i, (byte)nBit, (byte*)i + 71);
    }

    private static unsafe void WriteFlag(CDataManager* dataMngr, int value)
    {
        // Every flag goes out as a bwa with the value followed by bvs with 1. Counting one bvs
        // step per flag is what keeps the write sequences below aligned.
        bwa(dataMngr, value);
        bvs(dataMngr, 1);
    }

    internal static unsafe void ReadBlock1(CObject5575* i, CDataManager* dataMngr)
    {
        // Calls bvu once per bit, in order from bit 1 to bit 33; bit 0 of the block is never read.
        // WriteBlock1 emits the same range in the same order, and every other Read and Write pair
        // mirrors this pattern.
        for (int bit = 1; bit <= 33; bit++)
        {
            SetBlock1Bit(i, bit, bvu(dataMngr));
        }
    }

    internal static unsafe void WriteBlock1(CObject5575* i, CDataManager* dataMngr)
    {
        for (int bit = 1; bit <= 33; bit++)
        {
            WriteFlag(dataMngr, GetBlock1Bit(i, bit));
        }
    }

    internal static unsafe void ReadBlock2(CObject5575* i, CDataManager* dataMngr)
    {
        for (int bit = 1; bit <= 31; bit++)
        {
            SetBlock2Bit(i, bit, bvu(dataMngr));
        }
    }

    internal static unsafe void WriteBlock2(CObject5575* i, CDataManager* dataMngr)
    {
        for (int bit = 1; bit <= 31; bit++)
        {
            WriteFlag(dataMngr, GetBlock2Bit(i, bit));
        }
    }

    internal static unsafe void ReadBlock3(CObject5575* i, CDataManager* dataMngr)
    {
        for (int bit = 1; bit <= 12; bit++)
        {
            SetBlock3Bit(i, bit, bvu(dataMngr));
        }
    }

    internal static unsafe void WriteBlock3(CObject5575* i, CDataManager* dataMngr)
    {
        for (int bit = 1; bit <= 12; bit++)
        {
            WriteFlag(dataMngr, GetBlock3Bit(i, bit));
        }
    }

    internal static unsafe void ReadBlock4(CObject5575* i, CDataManager* dataMngr)
    {
        for (int bit = 1; bit <= 2; bit++)
        {
            SetBlock4Bit(i, bit, bvu(dataMngr));
        }
    }

    internal static unsafe void WriteBlock4(CObject5575* i, CDataManager* dataMngr)
    {
        for (int bit = 1; bit <= 2; bit++)
        {
            WriteFlag(dataMngr, GetBlock4Bit(i, bit));
        }
    }

    internal static unsafe void ReadBlock5(CObject5575* i, CDataManager* dataMngr)
    {
        for (int bit = 1; bit <= 12; bit++)
        {
            SetBlock5Bit(i, bit, bvu(dataMngr));
        }
    }

    internal static unsafe void WriteBlock5(CObject5575* i, CDataManager* dataMngr)
    {
        for (int bit = 1; bit <= 12; bit++)
        {
            WriteFlag(dataMngr, GetBlock5Bit(i, bit));
        }
    }

    internal static unsafe void WriteModeFlags(CObject5575* i, CDataManager* dataMngr)
    {
        // Emits three flags from working set 6 and the short at 54. For example, with bit 2 set
        // and mode 3 the flags are 1, 1, 1; with mode 2 they are 1, 1, 0; with only bit 3 set they
        // are 1, 0, 0.
        int anyMode = (GetWorkConfBit(i, 6, 3) != 0 || GetWorkConfBit(i, 6, 2) != 0) ? 1 : 0;
        WriteFlag(dataMngr, anyMode);

        short mode = *(short*)((byte*)i + 54);
        int modeTwoOrThree = (GetWorkConfBit(i, 6, 2) != 0 && (mode == 2 || mode == 3)) ? 1 : 0;
        WriteFlag(dataMngr, modeTwoOrThree);

        int modeThree = (GetWorkConfBit(i, 6, 2) != 0 && *(short*)((byte*)i + 54) == 3) ? 1 : 0;
        WriteFlag(dataMngr, modeThree);
    }

    internal static unsafe void WriteFunctionFlags(CObject5575* i, CDataManager* dataMngr)
    {
        // Emits 25 flags in a fixed order that does not follow the indices passed to arq. Constant
        // zeros fill the 3rd, 16th, 19th and 22nd positions, and several indices appear twice.
        WriteFlag(dataMngr, arq(i, 0));
        WriteFlag(dataMngr, arq(i, 1));
        WriteFlag(dataMngr, 0);
        WriteFlag(dataMngr, arq(i, 6));
        WriteFlag(dataMngr, arq(i, 7));
        WriteFlag(dataMngr, arq(i, 8));
        WriteFlag(dataMngr, arq(i, 9));
        WriteFlag(dataMngr, arq(i, 10));
        WriteFlag(dataMngr, arq(i, 11));
        WriteFlag(dataMngr, arq(i, 16));
        WriteFlag(dataMngr, arq(i, 4));
        WriteFlag(dataMngr, arq(i, 5));
        WriteFlag(dataMngr, arq(i, 15));
        WriteFlag(dataMngr, arq(i, 12));
        WriteFlag(dataMngr, arq(i, 13));
        WriteFlag(dataMngr, 0);
        WriteFlag(dataMngr, arq(i, 2));

        byte function3 = arq(i, 3);
        // The 18th flag is 1 when arq index 3 is nonzero, or when index 14 is nonzero and the
        // scheme number at 52 passes AnlageVariantGroupC. For example, index 14 set with scheme 43
        // gives 1, while the same with scheme 40 gives 0.
        int function14 = (arq(i, 14) != 0 && AnlageVariantGroupC(i, *(short*)((byte*)i + 52))) ? 1 : 0;
        WriteFlag(dataMngr, (function3 != 0 || function14 != 0) ? 1 : 0);

        WriteFlag(dataMngr, 0);
        WriteFlag(dataMngr, arq(i, 6));
        WriteFlag(dataMngr, arq(i, 7));
        WriteFlag(dataMngr, 0);
        WriteFlag(dataMngr, arq(i, 10));
        WriteFlag(dataMngr, arq(i, 11));
        WriteFlag(dataMngr, arq(i, 16));
    }

    private static unsafe void WriteSwitchPairs(CDataManager* dataMngr, int enabled, int state)
    {
        // Each call always makes four bvs steps, whether enabled or not, so disabled circuits keep
        // later flags at the same positions. When enabled, it writes the inverted state, then the
        // state, twice; for example, state 1 yields 0, 1, 0, 1.
        for (int pass = 0; pass < 2; pass++)
        {
            if (enabled != 0)
            {
                bwa(dataMngr, state == 0 ? 1 : 0);
            }
            bvs(dataMngr, 1);
            if (enabled != 0)
            {
                bwa(dataMngr, state);
            }
            bvs(dataMngr, 1);
        }
    }

    internal static unsafe void WriteCircuitSwitches(CObject5575* i, CDataManager* dataMngr)
    {
        // aqy is called with the scheme number before the circuit ints at 76 to 88 are read, and
        // those reads follow it.
        aqy(i, *(short*)((byte*)i + 52));
        // Working set 6, bit 5 drives the circuits at 76 and 80, and working set 5, bit 5 drives
        // those at 84 and 88. In total this makes 16 bvs steps.
        int state = GetWorkConfBit(i, 6, 5);
        WriteSwitchPairs(dataMngr, *(int*)((byte*)i + 76), state);
        WriteSwitchPairs(dataMngr, *(int*)((byte*)i + 80), state);
        int state2 = GetWorkConfBit(i, 5, 5);
        WriteSwitchPairs(dataMngr, *(int*)((byte*)i + 84), state2);
        WriteSwitchPairs(dataMngr, *(int*)((byte*)i + 88), state2);
    }

    internal static unsafe void WriteCircuitFlags(CObject5575* i, CDataManager* dataMngr)
    {
        aqy(i, *(short*)((byte*)i + 52));
        // Writes three groups separated by bare bvs steps. The first two groups are identical:
        // four flags, one bvs step, one flag, five bvs steps. The last group swaps in the ints at
        // 108 and 112 and ends with the int at 96.
        WriteFlag(dataMngr, *(int*)((byte*)i + 76));
        WriteFlag(dataMngr, *(int*)((byte*)i + 80));
        WriteFlag(dataMngr, *(int*)((byte*)i + 84));
        WriteFlag(dataMngr, *(int*)((byte*)i + 88));
        bvs(dataMngr, 1);
        WriteFlag(dataMngr, *(int*)((byte*)i + 92));
        bvs(dataMngr, 5);
        WriteFlag(dataMngr, *(int*)((byte*)i + 76));
        WriteFlag(dataMngr, *(int*)((byte*)i + 80));
        WriteFlag(dataMngr, *(int*)((byte*)i + 84));
        WriteFlag(dataMngr, *(int*)((byte*)i + 88));
        bvs(dataMngr, 1);
        WriteFlag(dataMngr, *(int*)((byte*)i + 92));
        bvs(dataMngr, 5);
        WriteFlag(dataMngr, *(int*)((byte*)i + 108));
        WriteFlag(dataMngr, *(int*)((byte*)i + 112));
        WriteFlag(dataMngr, *(int*)((byte*)i + 84));
        WriteFlag(dataMngr, *(int*)((byte*)i + 88));
        bvs(dataMngr, 1);
        WriteFlag(dataMngr, *(int*)((byte*)i + 92));
        WriteFlag(dataMngr, *(int*)((byte*)i + 96));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AnlageInRange(CObject5575* i, int anlage)
    {
        // Dividing by 10 gives the group, and the unsigned compare accepts groups 1 to 11 only,
        // i.e. 10 to 119. Below 10 the subtraction gives -1, which becomes a huge unsigned value.
        // For example, 5 fails, 119 passes and 120 fails.
        return (uint)(anlage / 10 - 1) <= 10u;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AnlageInGroupA(CObject5575* i, int anlage)
    {
        int group = anlage / 10;
        return group == 3 || group == 4 || group == 10;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AnlageHasVariant(CObject5575* i, int anlage)
    {
        int group = anlage / 10;
        // True when the units digit is nonzero, or when the group is 2 or 11. For example, 30
        // gives false, 31 true, 20 true and 110 true.
        return anlage - group * 10 != 0 || group == 11 || group == 2;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AnlageVariantEven(CObject5575* i, int anlage)
    {
        // The units digit is anlage minus its truncated tens. For example, 32 gives 2, which is
        // even, so the result is true, while 30 and 33 give false.
        int variant = anlage - anlage / 10 * 10;
        return variant != 0 && variant % 2 == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AnlageInGroupB(CObject5575* i, int anlage)
    {
        int group = anlage / 10;
        return group == 7 || group == 8 || group == 11;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AnlageIs20(CObject5575* i, int anlage)
    {
        return anlage == 20;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AnlageMitZP(CObject5575* i, int anlage)
    {
        // Forwards the scheme number together with the int stored at offset 332 to mitZP.
        return mitZP(anlage, *(int*)((byte*)i + 332));
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AnlageVariantGroupC(CObject5575* i, int anlage)
    {
        int group = anlage / 10;
        int variant = anlage - group * 10;
        // True for any scheme ending in 3 or 4, and additionally for 17 and 18 in group 1. For
        // example, 43 and 17 pass, while 27 and 40 fail.
        if (variant == 3 || variant == 4)
        {
            return true;
        }
        return group == 1 && (variant == 7 || variant == 8);
    }
}
