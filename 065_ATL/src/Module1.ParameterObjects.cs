/*
 * Thin wrappers that let frame windows, toolbars, views, edit controls and a family of parameter
 * objects reach MFC base behaviour and Win32 GDI, menu and window calls through raw offsets into
 * 32-bit object layouts. Most GDI and menu wrappers keep their handle at offset 4, and windows
 * keep their own handle at offset 32. Frame and MDI frame handlers run a base call first and then
 * a follow-up, gyc or gyu. Each parameter class has a create, a runtime-class and a class-init
 * method, and each creator allocates, constructs inside a try and frees the memory if construction
 * throws. Array serialization moves data in bounded chunks, and the edit-control helpers filter
 * typed characters against an allowed set.
 */
using ATL;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Runs iym on the frame as a CWnd and then gyc. The non-MDI handlers below keep this
    /// base-then-gyc order, and their MDI counterparts end in gyu instead.
    /// </summary>
    internal static unsafe void IdleFrame(FrameHandle* self)
    {
        iym((CWnd*)self);
        gyc(self);
    }

    internal static unsafe void ActivateFrame(FrameHandle* self)
    {
        jje((CWnd*)self);
        gyc(self);
    }

    /// <summary>
    /// Makes the same two calls as IdleFrame; only self reaches them.
    /// </summary>
    internal static unsafe void ActivateAppFrame(FrameHandle* self, int bActive, uint dwThreadID)
    {
        iym((CWnd*)self);
        gyc(self);
    }

    /// <summary>
    /// Forwards every state argument to jks on the frame, and gyc runs only after jks returns.
    /// </summary>
    internal static unsafe void FrameStateChanged(FrameHandle* self, uint nState, CWnd* pWndOther, int bMinimized)
    {
        jks((CFrameWnd*)self, nState, pWndOther, bMinimized);
        gyc(self);
    }

    internal static unsafe int RouteMenuChar(MdiFrameHandle* self, uint nChar, uint nFlags, CMenu* pMenu)
    {
        // Picks the handler by the menu's runtime type. When AfxDynamicDownCast finds pMenu to be
        // of the class returned by gmc(), got handles the key. Otherwise, including when pMenu is
        // null, the MDI frame path jnw handles it.
        return AfxDynamicDownCast(gmc(), (CObject*)pMenu) != null ? got(nChar, nFlags, pMenu) : jnw((CMDIFrameWnd*)self, nChar, nFlags, pMenu);
    }

    internal static unsafe void MenuPopupFrame(MdiFrameHandle* self, CMenu* pPopupMenu, uint nIndex, int bSysMenu)
    {
        jjb((CFrameWnd*)self, pPopupMenu, nIndex, bSysMenu);
        // After jjb, passes the frame's window handle from offset 32 to goq along with the
        // original popup arguments.
        goq(*(int*)((ulong)self + 32uL), pPopupMenu, nIndex, bSysMenu);
    }

    /// <summary>
    /// Clears the int at offset 476 before iym runs; bIsTrackPopupMenu is not consulted.
    /// </summary>
    internal static unsafe void ResetMenuState(MdiFrameHandle* self, int bIsTrackPopupMenu)
    {
        *(int*)((ulong)self + 476uL) = 0;
        iym((CWnd*)self);
    }

    internal static unsafe int CreateFrameWindow(MdiFrameHandle* self, tagCREATESTRUCTW* lpCreateStruct)
    {
        // A -1 from jlj means base creation failed, and it is returned straight away so no further
        // setup happens.
        if (jlj((CFrameWnd*)self, lpCreateStruct) == -1)
        {
            return -1;
        }
        // Offset 360 is the handle field of the CMenu embedded at 356, because menu wrappers here
        // keep their handle 4 bytes in. A nonzero value means a menu is already attached, so the
        // handle from jlk is destroyed first.
        if (*(int*)((ulong)self + 360uL) != 0)
        {
            DestroyMenu(jlk((CMenu*)((ulong)self + 356uL)));
        }
        // GetSystemMenu with bRevert 0 returns the system menu of the window at offset 32, and iut
        // stores it in the CMenu at 356. The 0 return lets creation continue.
        iut((CMenu*)((ulong)self + 356uL), GetSystemMenu(*(int*)((ulong)self + 32uL), 0));
        return 0;
    }

    internal static unsafe void StopStatusTimer(MdiFrameHandle* self)
    {
        // The timer id lives at offset 480, and 0 means no timer is running.
        uint timerId = (uint)(*(int*)((ulong)self + 480uL));
        if (timerId != 0u)
        {
            // Because the id is zeroed after KillTimer, a repeated call skips KillTimer; jnx runs
            // in both cases.
            KillTimer(*(int*)((ulong)self + 32uL), timerId);
            *(int*)((ulong)self + 480uL) = 0;
        }
        jnx((CMDIFrameWnd*)self);
    }

    internal static unsafe void RefreshMenuBar(MdiFrameHandle* self)
    {
        // jjd and gni both run before the menu handle is read.
        jjd((CWnd*)self);
        gni();
        // The menu object is embedded at offset 236, and its handle sits 4 bytes in, at 240.
        CMenu* menu = (CMenu*)((ulong)self + 236uL);
        int menuHandle;
        if (menu == null)
        {
            menuHandle = 0;
        }
        else
        {
            menuHandle = *(int*)((ulong)menu + 4uL);
        }
        // UpdateMenuBarColor receives 0 only from the null branch; otherwise it gets the raw menu
        // handle.
        UpdateMenuBarColor(menuHandle);
    }

    internal static unsafe void IdleMdiFrame(MdiFrameHandle* self)
    {
        iym((CWnd*)self);
        gyu(self);
    }

    internal static unsafe void ActivateMdiFrame(MdiFrameHandle* self)
    {
        jje((CWnd*)self);
        gyu(self);
    }

    internal static unsafe void ActivateAppMdiFrame(MdiFrameHandle* self, int bActive, uint dwThreadID)
    {
        iym((CWnd*)self);
        gyu(self);
    }

    internal static unsafe void MdiFrameStateChanged(MdiFrameHandle* self, uint nState, CWnd* pWndOther, int bMinimized)
    {
        jks((CFrameWnd*)self, nState, pWndOther, bMinimized);
        gyu(self);
    }

    internal static unsafe void PrepareFrameClose(CMDIFrameWnd* self)
    {
        jln((CFrameWnd*)self);
    }

    internal static unsafe void MenuPopupMdiChild(MdiChildHandle* self, CMenu* pPopupMenu, uint nIndex, int bSysMenu)
    {
        // Unlike MenuPopupFrame, the child calls iym instead of jjb before passing its own handle
        // at offset 32 to goq.
        iym((CWnd*)self);
        goq(*(int*)((ulong)self + 32uL), pPopupMenu, nIndex, bSysMenu);
    }

    internal static unsafe int CombineRegion(CRgn* self, CRgn* pRgnSrc)
    {
        void* sourceHandle;
        // A null source region becomes a null HRGN rather than a read through offset 4 of null.
        if (pRgnSrc == null)
        {
            sourceHandle = null;
        }
        else
        {
            sourceHandle = (void*)(*(int*)((ulong)pRgnSrc + 4uL));
        }
        // Mode 5 is RGN_COPY, which copies the source region into self's handle at offset 4 and
        // ignores the null second source. CombineRgn's region-type code is returned.
        return CombineRgn(*(int*)((ulong)self + 4uL), (HRGN__*)sourceHandle, null, 5);
    }

    internal static unsafe int RemoveMenuItem(CMenu* self, uint nPosition, uint nFlags)
    {
        // nFlags is passed to DeleteMenu unchanged, so it decides whether nPosition is read as a
        // command ID or as a zero-based position.
        return DeleteMenu(*(int*)((ulong)self + 4uL), nPosition, nFlags);
    }

    internal static unsafe void DrawFocusFrame(CDC* self, tagRECT* lpRect)
    {
        DrawFocusRect(*(int*)((ulong)self + 4uL), lpRect);
    }

    internal static unsafe CWnd* GetWindowFromDc(CDC* self)
    {
        return jhk(WindowFromDC(*(int*)((ulong)self + 4uL)));
    }

    internal static unsafe int CreatePenHandle(CPen* self, int nPenStyle, int nWidth, uint crColor)
    {
        return iyr((CGdiObject*)self, (void*)CreatePen(nPenStyle, nWidth, crColor));
    }

    /// <summary>
    /// Grows each side on its own: left and top move outward by subtraction, right and bottom by
    /// addition. For example, rect (10,20,50,60) with arguments (1,2,3,4) becomes (9,18,53,64), and
    /// negative arguments shrink it.
    /// </summary>
    internal static unsafe void InflateRectOffset(CRect* rect, int left, int top, int right, int bottom)
    {
        int currentLeft = *(int*)rect;
        *(int*)rect = currentLeft - left;
        int currentTop = *(int*)((ulong)rect + 4uL);
        *(int*)((ulong)rect + 4uL) = currentTop - top;
        int currentRight = *(int*)((ulong)rect + 8uL);
        *(int*)((ulong)rect + 8uL) = currentRight + right;
        int currentBottom = *(int*)((ulong)rect + 12uL);
        *(int*)((ulong)rect + 12uL) = currentBottom + bottom;
    }

    internal static unsafe int IsPointVisible(CDC* self, int x, int y)
    {
        return PtVisible(*(int*)((ulong)self + 4uL), x, y);
    }

    internal static unsafe int IsRectVisible(CDC* self, tagRECT* lpRect)
    {
        return RectVisible(*(int*)((ulong)self + 4uL), lpRect);
    }

    internal static unsafe int ExtendedTextOut(CDC* self, int x, int y, uint nOptions, tagRECT* lpRect, char* lpszString, uint nCount, int* lpDxWidths)
    {
        return ExtTextOutW(*(int*)((ulong)self + 4uL), x, y, nOptions, lpRect, lpszString, nCount, lpDxWidths);
    }

    internal static unsafe CSize* TabbedTextExtent(CDC* self, CSize* size, int x, int y, char* lpszString, int nCount, int nTabPositions, int* lpnTabStopPositions, int nTabOrigin)
    {
        // TabbedTextOutW returns the drawn extent packed into one DWORD, with the width in the low
        // word and the height in the high word.
        uint extent = (uint)TabbedTextOutW(*(int*)((ulong)self + 4uL), x, y, lpszString, nCount, nTabPositions, lpnTabStopPositions, nTabOrigin);
        *(int*)size = (short)extent;
        *(int*)((ulong)size + 4uL) = (short)(extent >> 16);
        // Each half is cast through short before widening, so a word of 0x8000 or above comes out
        // negative. For example, extent 0x00140050 gives cx 80 and cy 20.
        return size;
    }

    internal static unsafe int DrawTextLines(CDC* self, char* lpszString, int nCount, tagRECT* lpRect, uint nFormat)
    {
        return DrawTextW(*(int*)((ulong)self + 4uL), lpszString, nCount, lpRect, nFormat);
    }

    internal static unsafe int DrawTextWithParams(CDC* self, char* lpszString, int nCount, tagRECT* lpRect, uint nFormat, tagDRAWTEXTPARAMS* lpDTParams)
    {
        return DrawTextExW(*(int*)((ulong)self + 4uL), lpszString, nCount, lpRect, nFormat, lpDTParams);
    }

    internal static unsafe int EscapeDevice(CDC* self, int nEscape, int nCount, sbyte* lpszInData, void* lpOutData)
    {
        return Escape(*(int*)((ulong)self + 4uL), nEscape, nCount, lpszInData, lpOutData);
    }

    internal static unsafe int TextOutString(CDC* self, int x, int y, char* lpszString, int nCount)
    {
        return TextOutW(*(int*)((ulong)self + 4uL), x, y, lpszString, nCount);
    }

    internal static unsafe uint GetMenuItemIdentifier(CMenu* self, int nPos)
    {
        return GetMenuItemID(*(int*)((ulong)self + 4uL), nPos);
    }

    /// <summary>
    /// Moves nCount 32-bit elements between the archive and pElements in chunks. When bit 0 of the
    /// archive word at offset 24 is set, jqt is used and every byte count is checked; otherwise jqs
    /// is used. SerializeElementsChecked has the same body.
    /// </summary>
    internal static unsafe void SerializeElements(CArchive* ar, uint* pElements, int nCount)
    {
        // A null buffer is rejected only when there is something to transfer. nCount 0 with a null
        // pointer passes, and nothing moves.
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        if ((*(int*)((ulong)ar + 24uL) & 1) != 0)
        {
            // From here nCount is handled as unsigned, so the loop guards compare uint values.
            uint remaining = (uint)nCount;
            uint* cursor = pElements;
            if ((uint)nCount > 0u)
            {
                while (true)
                {
                    uint chunk;
                    // The cap of 536870911 (0x1FFFFFFF) keeps chunk * 4 at or below 2147483644, so
                    // the uint byte count cannot overflow. For example, 600000000 elements move as
                    // 536870911 and then 63129089.
                    if (remaining >= 536870911u)
                    {
                        chunk = 536870911u;
                    }
                    else
                    {
                        chunk = remaining;
                    }
                    uint byteCount = chunk * 4u;
                    // A count from jqt that differs from byteCount ends the loop, and
                    // AfxThrowArchiveException with code 3 follows.
                    if (jqt(ar, (void*)cursor, byteCount) != byteCount)
                    {
                        break;
                    }
                    remaining -= chunk;
                    // The cursor advances by bytes rather than elements, which is why the
                    // arithmetic goes through ulong.
                    cursor = (uint*)(byteCount + (ulong)cursor);
                    if (remaining <= 0u)
                    {
                        return;
                    }
                }
                // This is reached only through the break above; a complete transfer returns from
                // inside the loop.
                AfxThrowArchiveException(3, null);
                return;
            }
        }
        else
        {
            // The other direction repeats the same chunking with jqs, and no count comparison is
            // made on this side.
            uint remainingOut = (uint)nCount;
            uint* cursorOut = pElements;
            if ((uint)nCount > 0u)
            {
                do
                {
                    uint chunkOut;
                    if (remainingOut >= 536870911u)
                    {
                        chunkOut = 536870911u;
                    }
                    else
                    {
                        chunkOut = remainingOut;
                    }
                    jqs(ar, (void*)cursorOut, chunkOut * 4u);
                    remainingOut -= chunkOut;
                    cursorOut = (uint*)(chunkOut * 4u + (ulong)cursorOut);
                }
                while (remainingOut > 0u);
            }
        }
    }

    /// <summary>
    /// Handles the element count first and then the elements. With bit 0 of the archive word at
    /// offset 24 set, the count comes from jqr and goes to hai with -1; otherwise the count at
    /// offset 8 is written through jqq.
    /// </summary>
    internal static unsafe void SerializeBuffer(BufferObject* self, CArchive* archive)
    {
        if ((*(int*)((ulong)archive + 24uL) & 1) != 0)
        {
            hai(self, (int)jqr(archive), -1);
        }
        else
        {
            jqq(archive, (uint)(*(int*)((ulong)self + 8uL)));
        }
        // The pointer and count are read only after the first step, so on the jqr branch the
        // transfer uses whatever hai left at offsets 4 and 8.
        SerializeElements(archive, (uint*)(*(int*)((ulong)self + 4uL)), *(int*)((ulong)self + 8uL));
    }

    internal static unsafe void CopyMemorySecure(void* _S1, uint _S1max, void* _S2, uint _N)
    {
        // memcpy_s reports errno-style codes. Codes 0 and 80 return quietly, 12 raises
        // AfxThrowMemoryException, and 22, 34 and every other value raise
        // AfxThrowInvalidArgException.
        switch (memcpy_s(_S1, _S1max, _S2, _N))
        {
            case 0:
            case 80:
                return;
            case 12:
                AfxThrowMemoryException();
                return;
            case 22:
            case 34:
                AfxThrowInvalidArgException();
                return;
            default:
                AfxThrowInvalidArgException();
                return;
        }
    }

    /// <summary>
    /// Performs the same chunked transfer as SerializeElements and serves SerializeBufferChecked.
    /// </summary>
    internal static unsafe void SerializeElementsChecked(CArchive* ar, uint* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        if ((*(int*)((ulong)ar + 24uL) & 1) != 0)
        {
            uint remaining = (uint)nCount;
            uint* cursor = pElements;
            if ((uint)nCount > 0u)
            {
                while (true)
                {
                    uint chunk;
                    if (remaining >= 536870911u)
                    {
                        chunk = 536870911u;
                    }
                    else
                    {
                        chunk = remaining;
                    }
                    uint byteCount = chunk * 4u;
                    if (jqt(ar, (void*)cursor, byteCount) != byteCount)
                    {
                        break;
                    }
                    remaining -= chunk;
                    cursor = (uint*)(byteCount + (ulong)cursor);
                    if (remaining <= 0u)
                    {
                        return;
                    }
                }
                AfxThrowArchiveException(3, null);
                return;
            }
        }
        else
        {
            uint remainingOut = (uint)nCount;
            uint* cursorOut = pElements;
            if ((uint)nCount > 0u)
            {
                do
                {
                    uint chunkOut;
                    if (remainingOut >= 536870911u)
                    {
                        chunkOut = 536870911u;
                    }
                    else
                    {
                        chunkOut = remainingOut;
                    }
                    jqs(ar, (void*)cursorOut, chunkOut * 4u);
                    remainingOut -= chunkOut;
                    cursorOut = (uint*)(chunkOut * 4u + (ulong)cursorOut);
                }
                while (remainingOut > 0u);
            }
        }
    }

    /// <summary>
    /// Mirrors SerializeBuffer for BufferObjectAlt, using hav in place of hai and routing the
    /// elements through SerializeElementsChecked.
    /// </summary>
    internal static unsafe void SerializeBufferChecked(BufferObjectAlt* self, CArchive* archive)
    {
        if ((*(int*)((ulong)archive + 24uL) & 1) != 0)
        {
            hav(self, (int)jqr(archive), -1);
        }
        else
        {
            jqq(archive, (uint)(*(int*)((ulong)self + 8uL)));
        }
        SerializeElementsChecked(archive, (uint*)(*(int*)((ulong)self + 4uL)), *(int*)((ulong)self + 8uL));
    }

    internal static unsafe uint GetNearestColorIndex(CDC* self, uint crColor)
    {
        // Reads the handle at offset 8, not the offset 4 that the other CDC wrappers here use.
        return GetNearestColor(*(int*)((ulong)self + 8uL), crColor);
    }

    internal static unsafe CPoint* AsPointPointer(CRect* self)
    {
        // Valid because CRect begins with left and top, the same two ints as a CPoint, so the
        // result addresses the top-left corner.
        return (CPoint*)self;
    }

    internal static unsafe HBRUSH__* GetBrushHandle(CBrush* self)
    {
        // A null brush object yields a null HBRUSH instead of a read through null.
        return (self == null) ? null : (HBRUSH__*)(*(int*)((ulong)self + 4uL));
    }

    internal static unsafe void SetRectBounds(CRect* self, int x1, int y1, int x2, int y2)
    {
        SetRect((tagRECT*)self, x1, y1, x2, y2);
    }

    internal static unsafe uint SetPixelColor(CDC* self, int x, int y, uint crColor)
    {
        return SetPixel(*(int*)((ulong)self + 4uL), x, y, crColor);
    }

    internal static unsafe uint GetPixelColor(CDC* self, int x, int y)
    {
        return GetPixel(*(int*)((ulong)self + 4uL), x, y);
    }

    internal static unsafe CRuntimeClass* GetToolBarRuntimeClass()
    {
        return jrh();
    }

    internal static unsafe AFX_MSGMAP* GetToolBarMessageMap(CNewToolBar* self)
    {
        return hbn();
    }

    internal static unsafe void ResetToolBar(CNewToolBar* self)
    {
        hbq(self);
    }

    internal static unsafe void LayoutToolBar(CNewToolBar* self, CDC* pDC, CRect* rect)
    {
        // jfv runs only when gna() is neither 2 nor 3 and gna() - 6 is above 5. For example, gna()
        // of 7 gives 1, which is not above 5, so nothing is drawn.
        if (gna() != 2 && gna() != 3 && gna() - 6 > 5)
        {
            jfv((CControlBar*)self, pDC, rect);
        }
    }

    internal static unsafe int LoadToolBar(CNewToolBar* self, char* lpszResourceName)
    {
        // jpi's result is what gets returned, even though hbv runs afterwards with the same name
        // and the constant 4278190080 (0xFF000000).
        int result = jpi((CToolBar*)self, lpszResourceName);
        hbv(self, lpszResourceName, 4278190080u);
        return result;
    }

    internal static unsafe int LoadToolBar(CNewToolBar* self, uint nIDResource)
    {
        // Masking to the low 16 bits and casting to char* is the MAKEINTRESOURCE form, so a
        // numeric ID travels through the string overload. For example, 0x10065 becomes 0x0065.
        return LoadToolBar(self, (char*)((ulong)nIDResource & 65535uL));
    }

    /// <summary>
    /// *pResult starts at 0, so any draw stage not listed below returns 0.
    /// </summary>
    internal static unsafe void OnCustomDrawToolBar(CNewToolBar* self, tagNMHDR* pNMHDR, int* pResult)
    {
        *pResult = 0;
        // The stage is the dwDrawStage field at offset 12, right after the 12-byte NMHDR header.
        switch ((uint)(*(int*)((ulong)pNMHDR + 12uL)))
        {
            case 1u:
                *pResult = 52;
                return;
            case 2u:
            case 65538u:
                *pResult = 36;
                return;
            case 65537u:
                // hby is consulted before hbz draws the item, and this case ends with *pResult set
                // to 4.
                if (hby(self, (_NMTBCUSTOMDRAW*)pNMHDR) != 0)
                {
                    *pResult = 65536;
                }
                hbz(self, (_NMTBCUSTOMDRAW*)pNMHDR);
                *pResult = 4;
                return;
        }
    }

    internal static unsafe void OnStyleChangedToolBar(CNewToolBar* self, uint dwOldStyle, uint dwNewStyle)
    {
        // gna() - 6u <= 5u is an unsigned range test for 6 through 11. Values below 6 wrap to
        // large numbers and fail it; for example, 4 - 6u is 4294967294.
        if (gna() - 6u <= 5u)
        {
            // Bit 0 of the new style selects zero borders; otherwise jre gets 3, 1, 3, 1.
            if ((dwNewStyle & 1u) != 0u)
            {
                jre((CControlBar*)self, 0, 0, 0, 0);
            }
            else
            {
                jre((CControlBar*)self, 3, 1, 3, 1);
            }
        }
        // jrc runs for every gna() value, after any border change.
        jrc((CToolBar*)self, dwOldStyle, dwNewStyle);
    }

    internal static unsafe int HideToolBarButton(CToolBarCtrl* self, int nID, int bHide)
    {
        // bHide is cut to its low 16 bits before being sent as lParam, so 65536 would arrive as 0.
        return SendMessageW(*(int*)((ulong)self + 32uL), 1028u, (uint)nID, (ushort)bHide);
    }

    /// <summary>
    /// Allocates 184 bytes and constructs them with hcs. bCoInit becomes true once construction
    /// returns, so the catch frees the raw memory through ___CxxCallUnwindDelDtor with epw only if
    /// hcs threw, and then rethrows. A null allocation returns null. The other Create methods
    /// follow this pattern with their own sizes and constructors.
    /// </summary>
    internal static unsafe CObject* CreateObjectView()
    {
        bool bCoInit = false;
        CObjectVw* view = (CObjectVw*)@new(184u);
        CObjectVw* result;
        try
        {
            if (view != null)
            {
                result = hcs(view);
                bCoInit = true;
            }
            else
            {
                result = null;
                bCoInit = true;
            }
        }
        catch
        {
            if (!bCoInit)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&epw), (void*)view);
            }
            throw;
        }
        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetObjectViewRuntimeClass()
    {
        return jfo();
    }

    internal static unsafe AFX_MSGMAP* GetObjectViewMessageMap(CObjectVw* self)
    {
        return hcr();
    }

    internal static unsafe void ClearObjectList(ObjectListHandle* self)
    {
        iuu((CObList*)self);
    }

    internal static unsafe void ClearObjectListAlt(ObjectListAltHandle* self)
    {
        iuu((CObList*)self);
    }

    internal static unsafe int PreCreateObjectView(CObjectVw* self, tagCREATESTRUCTW* cs)
    {
        // Offset 40 of the 32-bit CREATESTRUCTW is lpszClass. Only when no class is given is one
        // registered, with style 8 and no cursor, brush or icon; the method returns 1 either way.
        if (*(int*)((ulong)cs + 40uL) == 0)
        {
            *(int*)((ulong)cs + 40uL) = AfxRegisterWndClass(8u, null, null, null);
        }
        return 1;
    }

    internal static unsafe int ScrollObjectView(CObjectVw* self, CSize sizeScroll, int bDoScroll)
    {
        // A 0 from jet is passed on at once. hdn and UpdateWindow run only when jet succeeded and
        // bDoScroll is nonzero, so the view repaints without waiting for a later WM_PAINT.
        if (jet((CScrollView*)self, sizeScroll, bDoScroll) == 0)
        {
            return 0;
        }
        if (bDoScroll != 0)
        {
            hdn(self);
            UpdateWindow(*(int*)((ulong)self + 32uL));
        }
        return 1;
    }

    internal static unsafe void RemoveOleItem(CObjectVw* self, CUBOOleObj* pObj)
    {
        // The list being searched is embedded at offset 136. jkl searches from the head, and a
        // null position means pObj is absent, in which case nothing is removed.
        CObjectVw* items = (CObjectVw*)((ulong)self + 136uL);
        __POSITION* position = jkl((CObList*)items, (CObject*)pObj, 0);
        if (position != null)
        {
            jcm((CObList*)items, position);
        }
    }

    /// <summary>
    /// Fills the caller's buffer with 10,10,20,20, passes it to hdl and returns that same buffer.
    /// </summary>
    internal static unsafe CRect* GetDefaultViewRect(CObjectVw* self, CRect* rect)
    {
        *(int*)rect = 10;
        *(int*)((ulong)rect + 4uL) = 10;
        *(int*)((ulong)rect + 8uL) = 20;
        *(int*)((ulong)rect + 12uL) = 20;
        hdl(self, rect);
        return rect;
    }

    internal static unsafe int OnPrepareDrawing(CObjectVw* self, CDC* pDC)
    {
        return 1;
    }

    internal static unsafe int OnCreateObjectView(CObjectVw* self, tagCREATESTRUCTW* lpCreateStruct)
    {
        // Starting at -1 and flipping with ~ gives 0, so the result is 0 when jfc succeeds and -1
        // otherwise.
        int result = -1;
        if (jfc((CView*)self, lpCreateStruct) != -1)
        {
            result = ~result;
        }
        return result;
    }

    internal static unsafe void OnSetCursorObjectView(CObjectVw* self, uint nFlags, CPoint point)
    {
        // The result of AfxGetModuleState is not kept. System cursor 32512 is loaded with a null
        // instance and set, message 33178 is posted to the handle at offset 32 of the frame from
        // jgd, and iym runs last.
        AfxGetModuleState();
        SetCursor(LoadCursorW(null, (char*)32512));
        PostMessageW(*(int*)((ulong)jgd((CWnd*)self) + 32uL), 33178u, 0u, 0);
        iym((CWnd*)self);
    }

    internal static unsafe void OnInitialUpdateObjectView(CObjectVw* self)
    {
        jia((CView*)self);
    }

    internal static unsafe void ToggleObjectFlag(CObjectVw* self)
    {
        CFrameWnd* frame = jgd((CWnd*)self);
        // The message carries the new state. A current flag of 0 sends 1 and then sets the byte at
        // 168 to 1; a nonzero flag sends 0 and clears it.
        uint show = 1u;
        if (*(byte*)((ulong)self + 168uL) != 0)
        {
            show = 0u;
        }
        SendMessageW(*(int*)((ulong)frame + 32uL), 32975u, show, 0);
        int toggled = (*(byte*)((ulong)self + 168uL) != 0) ? 0 : 1;
        *(sbyte*)((ulong)self + 168uL) = (sbyte)toggled;
    }

    internal static unsafe int OnPrintPreview(CObjectVw* self, CPrintInfo* pInfo)
    {
        return jhz((CView*)self, pInfo);
    }

    internal static unsafe void OnBeginPrinting(CObjectVw* self, CDC* pDC, CPrintInfo* pInfo)
    {
        // The result of hni() goes to DeleteGdiObjects, and jeg runs only after that returns.
        DeleteGdiObjects(hni());
        jeg((CView*)self, pDC, pInfo);
    }

    internal static unsafe int OnMouseWheelObjectView(CObjectVw* self, uint nFlags, short zDelta, CPoint pt)
    {
        return jri((CScrollView*)self, nFlags, zDelta, pt);
    }

    internal static unsafe void CleanupExceptionLink(AFX_EXCEPTION_LINK* self)
    {
        AfxTryCleanup();
    }

    internal static unsafe AFX_MSGMAP* GetOutputBarMessageMap(COuputBar* self)
    {
        return hek();
    }

    internal static unsafe void OnUpdateOutputBar(COuputBar* self, CFrameWnd* pTarget, int bDisableIfNoHndler)
    {
        ial((CSizingControlBar*)self, pTarget, bDisableIfNoHndler);
        jrv((CWnd*)self, (CCmdTarget*)pTarget, bDisableIfNoHndler);
    }

    internal static unsafe void RedrawOutputBar(COuputBar* self)
    {
        // Message 4105 goes to the handle stored at offset 300, not to the bar's own handle at
        // offset 32.
        SendMessageW(*(int*)((ulong)self + 300uL), 4105u, 0u, 0);
    }

    /// <summary>
    /// Builds a 12-byte object with hex, using the same allocate, construct and unwind pattern as
    /// CreateObjectView.
    /// </summary>
    internal static unsafe CObject* CreateParameterData()
    {
        bool bCoInit = false;
        CParameterData* data = (CParameterData*)@new(12u);
        CParameterData* result;
        try
        {
            if (data != null)
            {
                result = hex(data);
                bCoInit = true;
            }
            else
            {
                result = null;
                bCoInit = true;
            }
        }
        catch
        {
            if (!bCoInit)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&epw), (void*)data);
            }
            throw;
        }
        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetParameterDataRuntimeClass()
    {
        return iux();
    }

    internal static unsafe void InitParameterDataClass()
    {
        AfxClassInit(heu());
    }

    /// <summary>
    /// Offset 104 is the status byte that UpdateParameterStatus edits.
    /// </summary>
    internal static unsafe byte GetParameterFlags(CParameterObj* self)
    {
        return *(byte*)((ulong)self + 104uL);
    }

    internal static unsafe CObject* CreateParameterIndex()
    {
        bool bCoInit = false;
        CParameterIndex* index = (CParameterIndex*)@new(168u);
        CParameterIndex* result;
        try
        {
            if (index != null)
            {
                result = hfg(index);
                bCoInit = true;
            }
            else
            {
                result = null;
                bCoInit = true;
            }
        }
        catch
        {
            if (!bCoInit)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&epw), (void*)index);
            }
            throw;
        }
        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetParameterIndexRuntimeClass()
    {
        return hhi();
    }

    internal static unsafe void InitParameterIndexClass()
    {
        AfxClassInit(hfd());
    }

    internal static unsafe int ProcessParameterMessage(CParameterIndex* self, int nMsg)
    {
        return hin((CParameterObj*)self, nMsg);
    }

    internal static unsafe int CompareParameterValues(CParameterIndex* self, NativeRef* strValue, int a_nPrecision)
    {
        // Both strings are compared as integers through _wtoi, so "12" and "012" match, and two
        // non-numeric strings both become 0 and also match. a_nPrecision is not consulted.
        return (_wtoi(iui((ListControlBinding*)strValue)) != _wtoi(iui((ListControlBinding*)((ulong)self + 80uL)))) ? 0 : 1;
    }

    internal static unsafe void SetItemDirectory(CItemObj* self, CDirectoryObj* pDir)
    {
        *(int*)((ulong)self + 4uL) = (int)pDir;
    }

    internal static unsafe CObject* CreateParamLink()
    {
        bool bCoInit = false;
        CParamLink* link = (CParamLink*)@new(84u);
        CParamLink* result;
        try
        {
            if (link != null)
            {
                result = hgg(link);
                bCoInit = true;
            }
            else
            {
                result = null;
                bCoInit = true;
            }
        }
        catch
        {
            if (!bCoInit)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&epw), (void*)link);
            }
            throw;
        }
        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetParamLinkRuntimeClass()
    {
        return fsk();
    }

    internal static unsafe void InitParamLinkClass()
    {
        AfxClassInit(hgd());
    }

    /// <summary>
    /// Adds a_pParam to the child list at offset 52 through iur, then points its back reference at
    /// offset 80 to self; GetParamLinkDepth walks that reference.
    /// </summary>
    internal static unsafe void AppendParamLink(CParamLink* self, CParamLink* a_pParam)
    {
        iur((CObList*)((ulong)self + 52uL), (CObject*)a_pParam);
        *(int*)((ulong)a_pParam + 80uL) = (int)self;
    }

    /// <summary>
    /// Counts parent hops through offset 80 recursively: a root returns 0, its child returns 1 and
    /// a grandchild returns 2.
    /// </summary>
    internal static unsafe int GetParamLinkDepth(CParamLink* self)
    {
        CParamLink* parent = (CParamLink*)(*(int*)((ulong)self + 80uL));
        if (parent == null)
        {
            return 0;
        }
        return GetParamLinkDepth(parent) + 1;
    }

    internal static unsafe CObject* CreateParameterObject()
    {
        bool bCoInit = false;
        CParameterObj* parameter = (CParameterObj*)@new(112u);
        CParameterObj* result;
        try
        {
            if (parameter != null)
            {
                result = hhl(parameter);
                bCoInit = true;
            }
            else
            {
                result = null;
                bCoInit = true;
            }
        }
        catch
        {
            if (!bCoInit)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&epw), (void*)parameter);
            }
            throw;
        }
        return (CObject*)result;
    }

    /// <summary>
    /// Returns fsk(), the same value GetParamLinkRuntimeClass returns.
    /// </summary>
    internal static unsafe CRuntimeClass* GetParameterObjectRuntimeClass()
    {
        return fsk();
    }

    /// <summary>
    /// Passes hhi() to AfxClassInit, the value GetParameterIndexRuntimeClass returns.
    /// </summary>
    internal static unsafe void InitParameterObjectClass()
    {
        AfxClassInit(hhi());
    }

    internal static unsafe int GetParameterZero(CParameterObj* self)
    {
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SetParameterString(CParameterObj* self, NativeRef* a_strData)
    {
        // Only iuh is called, on the argument; self is untouched and the result is always true.
        iuh(a_strData);
        return true;
    }

    internal static unsafe int SetParameterExtended(CParameterObj* self, [MarshalAs(UnmanagedType.U1)] bool a_bExtended)
    {
        return 0;
    }

    internal static unsafe uint GetParameterId(CParameterObj* self)
    {
        return 202u;
    }

    /// <summary>
    /// Clears the bits in a_nStatusRemove and then sets those in a_nStatusAdd, so a bit present in
    /// both ends up set. For example, 0x05 with remove 0x04 and add 0x02 becomes 0x03.
    /// </summary>
    internal static unsafe void UpdateParameterStatus(CParameterObj* self, byte a_nStatusRemove, byte a_nStatusAdd)
    {
        *(sbyte*)((ulong)self + 104uL) = (sbyte)((~a_nStatusRemove & *(byte*)((ulong)self + 104uL)) | a_nStatusAdd);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasParameterValues(CParameterObj* self)
    {
        // True only when the int at offset 60 is positive; zero or a negative value reads as no
        // values.
        return ((*(int*)((ulong)self + 60uL) > 0) ? 1 : 0) != 0;
    }

    internal static unsafe CObject* CreateParameterString()
    {
        bool bCoInit = false;
        CParameterString* text = (CParameterString*)@new(116u);
        CParameterString* result;
        try
        {
            if (text != null)
            {
                result = hji(text);
                bCoInit = true;
            }
            else
            {
                result = null;
                bCoInit = true;
            }
        }
        catch
        {
            if (!bCoInit)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&epw), (void*)text);
            }
            throw;
        }
        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetParameterStringRuntimeClass()
    {
        return hhi();
    }

    internal static unsafe void InitParameterStringClass()
    {
        AfxClassInit(hjf());
    }

    internal static unsafe int GetParameterStringLength(CParameterString* self)
    {
        // Offset 112 is the last 4 bytes of the 116-byte object that CreateParameterString
        // allocates.
        return *(int*)((ulong)self + 112uL);
    }

    internal static unsafe CObject* CreateParameterToggle()
    {
        bool bCoInit = false;
        CParameterToggle* toggle = (CParameterToggle*)@new(168u);
        CParameterToggle* result;
        try
        {
            if (toggle != null)
            {
                result = hjz(toggle);
                bCoInit = true;
            }
            else
            {
                result = null;
                bCoInit = true;
            }
        }
        catch
        {
            if (!bCoInit)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&epw), (void*)toggle);
            }
            throw;
        }
        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetParameterToggleRuntimeClass()
    {
        return hfd();
    }

    internal static unsafe void InitParameterToggleClass()
    {
        AfxClassInit(hjw());
    }

    internal static unsafe CObject* CreateParameterUser()
    {
        bool bCoInit = false;
        CParameterUser* user = (CParameterUser*)@new(112u);
        CParameterUser* result;
        try
        {
            if (user != null)
            {
                result = hkk(user);
                bCoInit = true;
            }
            else
            {
                result = null;
                bCoInit = true;
            }
        }
        catch
        {
            if (!bCoInit)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&epw), (void*)user);
            }
            throw;
        }
        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetParameterUserRuntimeClass()
    {
        return hhi();
    }

    internal static unsafe void InitParameterUserClass()
    {
        AfxClassInit(hkh());
    }

    internal static unsafe CObject* CreateParameterValue()
    {
        bool bCoInit = false;
        CParameterValue* value = (CParameterValue*)@new(112u);
        CParameterValue* result;
        try
        {
            if (value != null)
            {
                result = hkx(value);
                bCoInit = true;
            }
            else
            {
                result = null;
                bCoInit = true;
            }
        }
        catch
        {
            if (!bCoInit)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&epw), (void*)value);
            }
            throw;
        }
        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetParameterValueRuntimeClass()
    {
        return hhi();
    }

    internal static unsafe void InitParameterValueClass()
    {
        AfxClassInit(hku());
    }

    internal static unsafe void DDX_PENumber(CDataExchange* pDX, int nIDC, NativeRef* strValue)
    {
        // The control handle from jsc serves both directions, and the first int of pDX selects
        // which one runs.
        HWND__* hndc = jsc(pDX, nIDC);
        if (*(int*)pDX != 0)
        {
            // When that int is nonzero, the control obtained through jhk is passed to hmf with
            // strValue, and no text is written.
            hmf((CEditNumber*)jhk(hndc), strValue);
            return;
        }
        // When that int is zero, the string from iui is written into the control.
        SetWindowTextW(hndc, iui((ListControlBinding*)strValue));
    }

    internal static unsafe AFX_MSGMAP* GetParsedEditMessageMap(CParsedEdit* self)
    {
        return hlp();
    }

    internal static unsafe int PreTranslateParsedEdit(CParsedEdit* self, tagMSG* pMsg)
    {
        // 258 is WM_CHAR, read from offset 4, with the character in wParam at offset 8. Only a
        // character missing from the allowed set at offset 88 is retried in upper case.
        if (*(int*)((ulong)pMsg + 4uL) == 258 && ium((NativeRef*)((ulong)self + 88uL), (char)(*(int*)((ulong)pMsg + 8uL)), 0) < 0)
        {
            char upper = (char)toupper(*(int*)((ulong)pMsg + 8uL));
            // The message is rewritten only if the upper-case form is allowed. With an allowed set
            // of "ABC", a typed 'a' becomes 'A' while 'z' stays 'z'.
            if (ium((NativeRef*)((ulong)self + 88uL), upper, 0) >= 0)
            {
                *(int*)((ulong)pMsg + 8uL) = upper;
            }
        }
        // jaj receives the message after any rewrite.
        return jaj((CWnd*)self, pMsg);
    }

    internal static unsafe void SetParsedEditText(CParsedEdit* self, NativeRef* data)
    {
        SetWindowTextW(*(int*)((ulong)self + 32uL), iui((ListControlBinding*)data));
    }

    internal static unsafe void GetParsedEditText(CParsedEdit* self, NativeRef* strValue)
    {
        int windowTextLengthW = GetWindowTextLengthW(*(int*)((ulong)self + 32uL));
        // The buffer from jry is sized to the text length, and GetWindowTextW gets that length + 1
        // because its count includes the terminating null; 5 characters give 6. jrx with -1
        // follows.
        GetWindowTextW(*(int*)((ulong)self + 32uL), jry((ListControlBinding*)strValue, windowTextLengthW), windowTextLengthW + 1);
        jrx((ListControlBinding*)strValue, -1);
    }

    internal static unsafe void OnCharParsedEdit(CParsedEdit* self, uint nChar, uint nRepCnt, uint nFlags)
    {
        // Allowed characters go on to iym; any other keystroke only triggers BeepParsedEdit.
        if (IsCharAllowed(self, nChar))
        {
            iym((CWnd*)self);
            return;
        }
        BeepParsedEdit(self);
    }

    internal static unsafe void BeepParsedEdit(CParsedEdit* self)
    {
        // uint.MaxValue (0xFFFFFFFF) asks MessageBeep for the simple speaker beep.
        MessageBeep(uint.MaxValue);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsCharAllowed(CParsedEdit* self, uint a_nChar)
    {
        // Any code above 127 is refused before the allowed set is checked, so non-ASCII input
        // never passes.
        if (a_nChar > 127u)
        {
            return false;
        }
        CParsedEdit* allowed = (CParsedEdit*)((ulong)self + 88uL);
        // When iuz returns true for the allowed set at offset 88, every ASCII character is
        // accepted.
        if (iuz((ListControlBinding*)allowed))
        {
            return true;
        }
        // Codes 3, 22 and 8 are Ctrl+C, Ctrl+V and Backspace, which pass even when they are absent
        // from the set.
        if (a_nChar == 3u)
        {
            return true;
        }
        if (a_nChar == 22u)
        {
            return true;
        }
        if (a_nChar == 8u)
        {
            return true;
        }
        // Otherwise the character must occur in the allowed set; ium returns a negative index when
        // it does not.
        return ium((NativeRef*)allowed, (char)a_nChar, 0) >= 0;
    }

    internal static unsafe void SetNumberRange(CEditNumber* self, NativeRef* strMin, NativeRef* strMax)
    {
        // strMin goes to offset 96 and strMax to offset 100 through iuv, and hmj runs only after
        // both are stored.
        iuv((NativeRef*)((ulong)self + 96uL), strMin);
        iuv((NativeRef*)((ulong)self + 100uL), strMax);
        hmj(self);
    }
}
