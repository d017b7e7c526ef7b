using ATL;

internal static unsafe partial class Module1
{
    /// <summary>
    /// Handles a key press in the list. The key code at offset 12 of the notification, minus 9,
    /// picks the case. Keys not listed return with *pResult left at 0. The move keys set it to 1
    /// and, when a target row is found, move focus and selection to it, scroll it into view and
    /// store it in the field at offset 120. Rows rejected by FindNextDataItem and
    /// FindPreviousDataItem are never chosen as targets.
    /// </summary>
    internal static void HandleListKeyDown(CListVw* view, tagNMHDR* pNMHDR, int* pResult)
    {
        // The row the move starts from, found by the same query SaveTopItemIndex uses. When no row
        // matches it is -1, which FindNextDataItem treats as starting at row 0.
        int focusedIndex = SendMessageW(*(HWND__**)((nint)view + 32), 4108u, uint.MaxValue, 1);
        // One less than the reply to message 4136; the page-up and page-down style cases step by
        // this many rows.
        int pageSize = SendMessageW(*(HWND__**)((nint)view + 32), 4136u, 0u, 0) - 1;
        *pResult = 0;
        int newIndex;
        int visibleIndex;
        CMainFrame* frame;
        // newIndex and visibleIndex are read only after a case that breaks, and every case that
        // breaks assigns both.
        switch (*(ushort*)((nint)pNMHDR + 12) - 9)
        {
            // Gives keyboard focus to the frame's tree view, if the frame has one, and leaves the
            // key unmarked.
            case 0:
                {
                    frame = (CMainFrame*)jgd((CWnd*)view);
                    if (GetTreeView(frame) != null)
                    {
                        jid((CWnd*)GetTreeView(frame));
                    }
                    return;
                }
            // Acts only while the flag at offset 112 is set. The capture is released and the flag
            // cleared before fxn and fxk run, so a second press does nothing.
            case 18:
                {
                    if (*(int*)((nint)view + 112) != 0)
                    {
                        ReleaseCapture();
                        *(int*)((nint)view + 112) = 0;
                        fxn(GetDesktopWnd());
                        fxk();
                    }
                    return;
                }
            case 24:
                {
                    // The search starts at the top visible row (the reply to 4135), so the target
                    // is the first data row in view. If focus is already there, the code moves a
                    // page further up.
                    newIndex = FindNextDataItem(view, SendMessageW(*(HWND__**)((nint)view + 32), 4135u, 0u, 0) - 1);
                    visibleIndex = newIndex;
                    if (newIndex == focusedIndex)
                    {
                        // Example: pageSize 9 and GetColumnCount 25 start the search at row 16 (25
                        // - 9 - 1 = 15, plus one). When GetColumnCount is below pageSize, the move
                        // falls back to the first data row and row 0 is scrolled into view.
                        if (GetColumnCount((CListCtrl*)view) >= pageSize)
                        {
                            newIndex = FindNextDataItem(view, GetColumnCount((CListCtrl*)view) - pageSize - 1);
                            visibleIndex = newIndex;
                        }
                        else
                        {
                            newIndex = FindNextDataItem(view, -1);
                            visibleIndex = 0;
                        }
                    }
                    break;
                }
            case 25:
                {
                    // The first target is the last data row of the visible page. When the page
                    // already reaches the end of the list, meaning the top row plus rows per page
                    // is not below the 4100 count, the target is the last data row overall.
                    int topIndex = SendMessageW(*(HWND__**)((nint)view + 32), 4135u, 0u, 0);
                    int countPerPage = SendMessageW(*(HWND__**)((nint)view + 32), 4136u, 0u, 0);
                    HWND__* hwnd = *(HWND__**)((nint)view + 32);
                    if (topIndex + countPerPage < SendMessageW(hwnd, 4100u, 0u, 0))
                    {
                        newIndex = FindPreviousDataItem(view, GetColumnCount((CListCtrl*)view) + GetItemCountValue((CListCtrl*)view));
                    }
                    else
                    {
                        newIndex = FindPreviousDataItem(view, GetListItemCount((CListCtrl*)view));
                    }
                    visibleIndex = newIndex;
                    if (newIndex == focusedIndex)
                    {
                        // Focus is already on that row. If a further page still fits inside the
                        // list, the code steps it; otherwise it goes to the last data row and
                        // scrolls the very last row into view, so trailing non-data rows are shown
                        // too.
                        if (pageSize + GetColumnCount((CListCtrl*)view) + GetItemCountValue((CListCtrl*)view) < GetListItemCount((CListCtrl*)view))
                        {
                            newIndex = FindPreviousDataItem(view, GetItemCountValue((CListCtrl*)view) + pageSize + GetColumnCount((CListCtrl*)view));
                            visibleIndex = newIndex;
                        }
                        else
                        {
                            newIndex = FindPreviousDataItem(view, GetListItemCount((CListCtrl*)view));
                            visibleIndex = GetListItemCount((CListCtrl*)view) - 1;
                        }
                    }
                    break;
                }
            case 26:
                {
                    // Jumps to the last data row while scrolling the list's final row into view.
                    newIndex = FindPreviousDataItem(view, GetListItemCount((CListCtrl*)view));
                    visibleIndex = GetListItemCount((CListCtrl*)view) - 1;
                    break;
                }
            case 27:
                {
                    // Jumps to the first data row while scrolling row 0 into view, so leading
                    // non-data rows stay visible.
                    newIndex = FindNextDataItem(view, -1);
                    visibleIndex = 0;
                    break;
                }
            case 29:
                {
                    // Steps one data row up from the focused row, skipping rows the search
                    // rejects. A -1 result leaves focus unchanged.
                    newIndex = FindPreviousDataItem(view, focusedIndex);
                    visibleIndex = newIndex;
                    break;
                }
            case 31:
                {
                    // Steps one data row down. At the end of the list FindNextDataItem gives -1
                    // and nothing moves.
                    newIndex = FindNextDataItem(view, focusedIndex);
                    visibleIndex = newIndex;
                    break;
                }
            default:
                {
                    return;
                }
        }
        *pResult = 1;
        // A negative target means no data row lies in that direction. *pResult is still 1, but
        // focus, selection and the field at offset 120 stay as they were.
        if (newIndex >= 0)
        {
            // The old row loses both state bits (mask 3) before the new row gets them, so only one
            // row carries them after the move.
            jhj((CListCtrl*)view, focusedIndex, 0u, 3u);
            jhj((CListCtrl*)view, newIndex, 3u, 3u);
            // Two scrolls run in order. visibleIndex goes first and may be a non-data row such as
            // row 0 or the last row; newIndex goes second, so the target itself ends up in view
            // even if the first scroll moved past it.
            EnsureItemVisible((CListCtrl*)view, visibleIndex, 0);
            EnsureItemVisible((CListCtrl*)view, newIndex, 0);
            *(int*)((nint)view + 120) = newIndex;
        }
    }

    /// <summary>
    /// Walks backwards from index - 1 and returns the first row whose item is not of the runtime
    /// class from ftp(). A null item also stops the walk, because the down-cast yields null for it.
    /// Returns -1 when index is 0 or less, or when every earlier row is of that class. Example:
    /// index 3, rows 2 and 1 of that class and row 0 not, gives 0.
    /// </summary>
    internal static int FindPreviousDataItem(CListVw* view, int index)
    {
        int current = index - 1;
        if (current >= 0)
        {
            CRuntimeClass* runtimeClass = ftp();
            while (true)
            {
                CItemObj* item = (CItemObj*)jbq((CListCtrl*)view, current);
                if (AfxDynamicDownCast(runtimeClass, (CObject*)item) == null)
                {
                    break;
                }
                current--;
                if (current < 0)
                {
                    break;
                }
            }
            return current;
        }
        return -1;
    }

    /// <summary>
    /// Mirrors FindPreviousDataItem going forwards from index + 1, with the row count from message
    /// 4100 as the upper bound, asked again at each step. Passing -1 starts at row 0, which is how
    /// callers ask for the first data row. Running off the end returns -1.
    /// </summary>
    internal static int FindNextDataItem(CListVw* view, int index)
    {
        int current = index + 1;
        HWND__* hwnd = *(HWND__**)((nint)view + 32);
        if (current < SendMessageW(hwnd, 4100u, 0u, 0))
        {
            CRuntimeClass* runtimeClass = ftp();
            while (true)
            {
                CItemObj* item = (CItemObj*)jbq((CListCtrl*)view, current);
                if (AfxDynamicDownCast(runtimeClass, (CObject*)item) == null)
                {
                    break;
                }
                current++;
                hwnd = *(HWND__**)((nint)view + 32);
                if (current >= SendMessageW(hwnd, 4100u, 0u, 0))
                {
                    return -1;
                }
            }
            return current;
        }
        return -1;
    }

    /// <summary>
    /// Stores the row index HandleListKeyDown starts from into the field at offset 120, which
    /// HandleListKeyDown also updates after a move. *pResult is set to 0.
    /// </summary>
    internal static void SaveTopItemIndex(CListVw* view, tagNMHDR* pNMHDR, int* pResult)
    {
        HWND__* hwnd = *(HWND__**)((nint)view + 32);
        *(int*)((nint)view + 120) = SendMessageW(hwnd, 4108u, uint.MaxValue, 1);
        *pResult = 0;
    }

    /// <summary>
    /// Clears the int at offset 28 of the object hni() returns before handing on to jia.
    /// ActivateListView clears the same field before calling this.
    /// </summary>
    internal static void OnListViewActivated(CListVw* view)
    {
        *(int*)((nint)hni() + 28) = 0;
        jia((CView*)view);
    }

    internal static void OnListViewDeactivated(CListVw* view)
    {
        jia((CView*)view);
    }

    /// <summary>
    /// Forwards unchanged and returns what jhz returns.
    /// </summary>
    internal static int PreparePrinting(CListVw* view, CPrintInfo* pInfo)
    {
        return jhz((CView*)view, pInfo);
    }

    /// <summary>
    /// The device context and print info are not used; the only work done is DeleteGdiObjects on
    /// the object hni() returns.
    /// </summary>
    internal static void PrintListView(CListVw* view, CDC* pDC, CPrintInfo* pInfo)
    {
        DeleteGdiObjects(hni());
    }

    /// <summary>
    /// Sets the width of the column named at offset 12 of the notification. Column 1 gets 20,
    /// column 5 gets 65534 and every other column 65535. The message-11 sends with 0 and then 1
    /// bracket the change.
    /// </summary>
    internal static void HandleColumnDividerDrag(CListVw* view, tagNMHDR* pNMHDR, int* pResult)
    {
        SendMessageW(*(HWND__**)((nint)view + 32), 11u, 0u, 0);
        int column = *(int*)((nint)pNMHDR + 12);
        switch (column)
        {
            case 1:
                {
                    SendMessageW(*(HWND__**)((nint)view + 32), 4126u, unchecked((uint)column), 20);
                    break;
                }
            case 5:
                {
                    SendMessageW(*(HWND__**)((nint)view + 32), 4126u, unchecked((uint)column), 65534);
                    break;
                }
            default:
                {
                    SendMessageW(*(HWND__**)((nint)view + 32), 4126u, unchecked((uint)column), 65535);
                    break;
                }
        }
        *pResult = 0;
        SendMessageW(*(HWND__**)((nint)view + 32), 11u, 1u, 0);
    }

    /// <summary>
    /// Repaints the list window with RedrawWindow using flags 261. No rectangle or region is
    /// passed, so the whole window is covered.
    /// </summary>
    internal static void RedrawListHeader(CListVw* view, tagNMHDR* pNMHDR, int* pResult)
    {
        RedrawWindow(*(HWND__**)((nint)view + 32), null, null, 261u);
        *pResult = 0;
    }

    /// <summary>
    /// Acts only when bit 1 of the int at offset 20 of the notification is set. The row at offset
    /// 12 is looked up, and the int at offset 12 of its item is posted to the frame window as
    /// message 33178 with wParam 1. Because it is posted, the frame handles it after this handler
    /// returns. A row without item data posts nothing.
    /// </summary>
    internal static void NotifyItemFocusChanged(CListVw* view, tagNMHDR* pNMHDR, int* pResult)
    {
        if ((*(int*)((nint)pNMHDR + 20) & 1) != 0)
        {
            CItemObj* item = (CItemObj*)jbq((CListCtrl*)view, *(int*)((nint)pNMHDR + 12));
            if (item != null)
            {
                PostMessageW(*(HWND__**)((nint)jgd((CWnd*)view) + 32), 33178u, 1u, *(int*)((nint)item + 12));
            }
        }
        *pResult = 0;
    }

    /// <summary>
    /// Replies 1 only when the notification comes from a window whose parent is this view and its
    /// column (offset 12) gets 0 back from message 4125. Other columns, and notifications from any
    /// other window, get 0.
    /// </summary>
    internal static void ValidateItemSelectionChange(CListVw* view, tagNMHDR* pNMHDR, int* pResult)
    {
        CWnd* sender = (CWnd*)jhk(*(HWND__**)pNMHDR);
        if (sender != null)
        {
            if ((nint)jhk(GetParent(*(HWND__**)((nint)sender + 32))) == (nint)view)
            {
                int column = *(int*)((nint)pNMHDR + 12);
                if (SendMessageW(*(HWND__**)((nint)view + 32), 4125u, unchecked((uint)column), 0) == 0)
                {
                    *pResult = 1;
                }
                else
                {
                    *pResult = 0;
                }
                return;
            }
        }
        *pResult = 0;
    }

    /// <summary>
    /// Ids below 26 pass through unchanged. Higher ids become a key (id - 26) for the dictionary
    /// held by the GC handle at offset 160. A known key maps to its value plus 26; an unknown key
    /// leaves the id as is. Example: id 30 gives key 4, and if the dictionary maps 4 to 7 the
    /// result is 33.
    /// </summary>
    internal static int MapCommandId(CListVw* view, int a_nID)
    {
        if (a_nID >= 26)
        {
            int key = a_nID - 26;
            System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)((nint)view + 160));
            if (((System.Collections.Generic.Dictionary<int, int>)handle.Target).ContainsKey(key))
            {
                handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)((nint)view + 160));
                return ((System.Collections.Generic.Dictionary<int, int>)handle.Target)[key] + 26;
            }
            return a_nID;
        }
        return a_nID;
    }

    /// <summary>
    /// The size type and extents are ignored; only iym is called.
    /// </summary>
    internal static void OnListViewSize(CListVw* view, uint nType, int cx, int cy)
    {
        iym((CWnd*)view);
    }

    /// <summary>
    /// The base handler jhv runs first. If the focused row has item data, the frame is told about
    /// it the same way NotifyItemFocusChanged does. Otherwise the first data row is given state
    /// bits 3.
    /// </summary>
    internal static void OnListViewSetFocus(CListVw* view, CWnd* pOldWnd)
    {
        jhv((CWnd*)view, pOldWnd);
        CItemObj* item = GetFocusedItemData(view);
        if (item != null)
        {
            PostMessageW(*(HWND__**)((nint)jgd((CWnd*)view) + 32), 33178u, 1u, *(int*)((nint)item + 12));
        }
        else
        {
            int index = FindNextDataItem(view, -1);
            jhj((CListCtrl*)view, index, 3u, 3u);
        }
    }

    /// <summary>
    /// Returns the item data of the row found by message 4108 with a start of -1 and flag 2, or
    /// null when none is found. The reply is shifted up by one, so a -1 reply becomes 0 and is
    /// caught by the null test; the row index is the reply shifted back.
    /// </summary>
    internal static unsafe CItemObj* GetFocusedItemData(CListVw* view)
    {
        int item = 0;
        __POSITION* position = (__POSITION*)(SendMessageW(*(HWND__**)((nint)view + 32), 4108u, uint.MaxValue, 2) + 1);
        if ((nint)position != 0)
        {
            uint index = (uint)((nint)position - 1);
            SendMessageW(*(HWND__**)((nint)view + 32), 4108u, index, 2);
            item = (int)jbq((CListCtrl*)view, (int)index);
        }
        return (CItemObj*)item;
    }

    /// <summary>
    /// Returns true when iuc, given the second string and then the first, returns nonzero. The
    /// argument order is the reverse of this method's parameters.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool AreStringsEqual(char* psz1, NativeRef* str2)
    {
        return iuc(str2, psz1) != 0;
    }

    /// <summary>
    /// Reads the pointer stored at offset 4 of items and returns the address 8 bytes past it;
    /// nothing is read at that address.
    /// </summary>
    internal static CParameterObj** GetParameterArrayPointer(ParameterItems* items)
    {
        return (CParameterObj**)(*(nint*)((nint)items + 4) + 8);
    }

    /// <summary>
    /// Frees the GC handle stored in the slot, then writes 0 into the slot so it reads as empty
    /// afterwards.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static void FreeGcHandle(hv* handleSlot)
    {
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)handleSlot);
        handle.Free();
        *(int*)handleSlot = 0;
    }

    /// <summary>
    /// Allocates 156 bytes with jht and constructs them with jhr. The flag is set only after jhr
    /// returns, so if jhr throws, the finally block hands the raw memory to the unwind helper with
    /// jhs. A failed allocation returns null without constructing anything.
    /// </summary>
    internal static unsafe CNoTrackObject* CreateUntrackedObject()
    {
        AFX_MODULE_THREAD_STATE* memory = (AFX_MODULE_THREAD_STATE*)jht(156u);
        bool constructed = false;
        AFX_MODULE_THREAD_STATE* created;
        try
        {
            if (memory != null)
            {
                created = (AFX_MODULE_THREAD_STATE*)jhr(memory);
                constructed = true;
            }
            else
            {
                created = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&jhs), memory);
            }
        }

        return (CNoTrackObject*)created;
    }

    /// <summary>
    /// Returns the wrapper that jhf gives for the image-list handle the list control reports for
    /// nImageList; no new image list is created here.
    /// </summary>
    internal static unsafe CImageList* GetListImageList(CListCtrl* list, int nImageList)
    {
        return (CImageList*)jhf((HIMAGELIST__*)(nint)SendMessageW(*(HWND__**)((nint)list + 32), 4098u, unchecked((uint)nImageList), 0));
    }

    internal static unsafe CWnd* GetFocusedWindow()
    {
        return (CWnd*)jhk(GetFocus());
    }

    /// <summary>
    /// A zero count with an output buffer returns 0 without converting. Otherwise the source is
    /// read as null-terminated (length -1) and code page value 3 is used. With a null buffer and
    /// count 0, the call returns the buffer size needed, terminator included, instead of
    /// converting.
    /// </summary>
    internal static unsafe int ConvertWideToMultiByte(sbyte* mbstr, char* wcstr, uint count)
    {
        if (count == 0 && (nint)mbstr != 0)
        {
            return 0;
        }
        return WideCharToMultiByte(3u, 0u, wcstr, -1, mbstr, (int)count, null, null);
    }

    /// <summary>
    /// bPartialOK is cut to 16 bits before it is sent; callers here pass 0.
    /// </summary>
    internal static unsafe int EnsureItemVisible(CListCtrl* list, int nItem, int bPartialOK)
    {
        return SendMessageW(*(HWND__**)((nint)list + 32), 4115u, unchecked((uint)nItem), unchecked((ushort)bPartialOK));
    }

    /// <summary>
    /// The count comes straight from message 4146 and is cast to unsigned.
    /// </summary>
    internal static unsafe uint GetSelectedItemCount(CListCtrl* list)
    {
        return (uint)SendMessageW(*(HWND__**)((nint)list + 32), 4146u, 0u, 0);
    }

    internal static unsafe CPoint* GetPointReference(CPoint* point)
    {
        return point;
    }

    internal static unsafe void InvalidateWindowRect(CWnd* wnd, tagRECT* lpRect, int bErase)
    {
        InvalidateRect(*(HWND__**)((nint)wnd + 32), lpRect, bErase);
    }

    /// <summary>
    /// The key details are ignored; only iym runs.
    /// </summary>
    internal static unsafe void OnKeyDownIgnored(CWnd* wnd, uint nChar, uint nRepCnt, uint nFlags)
    {
        iym((CWnd*)wnd);
    }

    /// <summary>
    /// A plain pointer cast with no offset adjustment, so both types must start at the same
    /// address.
    /// </summary>
    internal static unsafe CListCtrl* AsListControl(CListView* listView)
    {
        return (CListCtrl*)listView;
    }

    internal static unsafe void InitializeCtrlView(CListView* listView)
    {
        jij((CCtrlView*)listView);
    }

    /// <summary>
    /// Reads one byte at offset 196; any nonzero value counts as set.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsAppFlagSet(CUBOApp* app)
    {
        return *(sbyte*)((nint)app + 196) != 0;
    }

    /// <summary>
    /// True only when every bit in a_nFlags is set in the int at offset 20; extra bits don't
    /// matter. Example: stored 7 with flags 6 gives true, and stored 4 with flags 6 gives false.
    /// Flags of 0 always give true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasItemFlags(CItemObj* item, tPrePostFunction a_nFlags)
    {
        return (*(int*)((nint)item + 20) & (int)a_nFlags) == (int)a_nFlags;
    }

    /// <summary>
    /// The wrapper holds a GC handle at offset 4. Its target is cast to the interface, which throws
    /// InvalidCastException if the object is of another type.
    /// </summary>
    internal static IXRIRIO.SdcCOMInterface.ISdcCOMInterface GetCommunicationTarget(CCommunicationWrapper* wrapper)
    {
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)new System.IntPtr(*(int*)((nint)wrapper + 4));
        return (IXRIRIO.SdcCOMInterface.ISdcCOMInterface)handle.Target;
    }

    /// <summary>
    /// Reads one byte at offset 12; nonzero means enabled.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsSdcSupportEnabled(CSdcSupport* support)
    {
        return *(sbyte*)((nint)support + 12) != 0;
    }

    /// <summary>
    /// Clears the bit of value 8 in the byte at offset 44 (247 has every other bit set) and leaves
    /// the other seven bits as they were.
    /// </summary>
    internal static unsafe void ClearThreadRunningFlag(CSdcThread* thread)
    {
        *(byte*)((nint)thread + 44) &= 247;
    }

    /// <summary>
    /// Reads the int at offset 76 as the enum, with no range check.
    /// </summary>
    internal static unsafe TStateCommunication GetParameterState(CParameterObj* parameter)
    {
        return (TStateCommunication)(*(int*)((nint)parameter + 76));
    }

    internal static unsafe int GetEventCode(CCommunicationEvent* communicationEvent)
    {
        return *(int*)((nint)communicationEvent + 16);
    }

    internal static unsafe void MarkListDirty(CListVw* view)
    {
        *(sbyte*)((nint)view + 148) = 1;
    }

    /// <summary>
    /// Reads the byte at offset 148 and treats nonzero as true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsListDirty(CListVw* view)
    {
        return *(sbyte*)((nint)view + 148) != 0;
    }

    /// <summary>
    /// The unsigned time is stored bit for bit in the signed int field at offset 80.
    /// </summary>
    internal static unsafe void SetDirectoryTime(CDirectoryObj* directory, uint a_nTime)
    {
        *(int*)((nint)directory + 80) = unchecked((int)a_nTime);
    }

    internal static unsafe int GetDatabaseConnection(CDBHelper* helper)
    {
        return *(int*)((nint)helper + 4);
    }

    internal static unsafe int GetDatabaseVersion(CDBHelper* helper)
    {
        return *(int*)((nint)helper + 32);
    }

    /// <summary>
    /// Writes the same int at offset 32 that GetDatabaseVersion reads.
    /// </summary>
    internal static unsafe void SetDatabaseVersion(CDBHelper* helper, int a_nVersion)
    {
        *(int*)((nint)helper + 32) = a_nVersion;
    }

    /// <summary>
    /// Returns the address of the toolbar embedded at offset 148, not a pointer read from there, so
    /// it lives as long as addOn.
    /// </summary>
    internal static unsafe CNewToolBar* GetAddOnToolBar(CAddOnData* addOn)
    {
        return (CNewToolBar*)((nint)addOn + 148);
    }

    internal static unsafe CParameterObj* GetDocumentParameters(CUBODoc* doc)
    {
        return *(CParameterObj**)((nint)doc + 184);
    }

    /// <summary>
    /// The instance handle is the first field of the wrapper.
    /// </summary>
    internal static unsafe HINSTANCE__* GetDllInstance(CSdcCommunicationDllWrapper* dllWrapper)
    {
        return *(HINSTANCE__**)dllWrapper;
    }

    internal static int GetJobCount(CJobManager* jobManager)
    {
        return *(int*)((nint)jobManager + 32);
    }

    internal static unsafe CObject* CreateMainWindow()
    {
        CMainFrame* memory = (CMainFrame*)@new(4008u);
        bool constructed = false;
        CMainFrame* created;
        try
        {
            if (memory != null)
            {
                created = (CMainFrame*)gdg(memory);
                constructed = true;
            }
            else
            {
                created = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&epw), memory);
            }
        }

        return (CObject*)created;
    }

    internal static CRuntimeClass* GetMainWindowRuntimeClass()
    {
        return gsq();
    }

    internal static AFX_MSGMAP* GetMainMessageMap(CMainFrame* frame)
    {
        return gdf();
    }

    internal static int PreTranslateMainMessage(CMainFrame* frame, tagMSG* pMsg)
    {
        return jlm((CFrameWnd*)frame, pMsg);
    }

    /// <summary>
    /// Collapses any nonzero value from jll to 1.
    /// </summary>
    internal static unsafe int OnCreateMainWindow(CMainFrame* frame, tagCREATESTRUCTW* cs)
    {
        if (jll((CFrameWnd*)frame, cs) != 0)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// The base frame sizing runs first, then gds and gdt, in that order.
    /// </summary>
    internal static void OnMainWindowSize(CMainFrame* frame, uint nType, int cx, int cy)
    {
        jkq((CFrameWnd*)frame, nType, cx, cy);
        gds(frame);
        gdt(frame);
    }

    /// <summary>
    /// Sends message 1029 to the window at offset 544 when there is one. Both parameters are
    /// ignored and the reply is always 0.
    /// </summary>
    internal static unsafe int OnChildActivated(CMainFrame* frame, uint wParam, int lParam)
    {
        HWND__* target = *(HWND__**)((nint)frame + 544);
        if (target != null)
        {
            SendMessageW(target, 1029u, 0u, 0);
        }
        return 0;
    }

    /// <summary>
    /// Works like OnChildActivated but sends message 1026 and passes wParam on; lParam is dropped.
    /// </summary>
    internal static unsafe int PropagateMessage(CMainFrame* frame, uint wParam, int lParam)
    {
        HWND__* target = *(HWND__**)((nint)frame + 544);
        if (target != null)
        {
            SendMessageW(target, 1026u, wParam, 0);
        }
        return 0;
    }

    internal static void ClearObjectList(iu* list)
    {
        iuu((CObList*)list);
    }

    internal static void ClearParamLinkList(iv* list)
    {
        iuu((CObList*)list);
    }

    /// <summary>
    /// Asks the frame's own window about nID with message 33069. A reply of exactly 1 fills
    /// rMessage from the string field at offset 600 through iuv; any other reply falls back to jkp.
    /// </summary>
    internal static unsafe void RouteCommandMessage(CMainFrame* frame, uint nID, NativeRef* rMessage)
    {
        if (SendMessageW(*(HWND__**)((nint)frame + 32), 33069u, nID, 0) == 1)
        {
            iuv(rMessage, (NativeRef*)((nint)frame + 600));
        }
        else
        {
            jkp((CFrameWnd*)frame, nID, rMessage);
        }
    }

    /// <summary>
    /// Returns 1 even when there is no tree view. Otherwise idz runs with the directory pointer
    /// held at offset 100 of the tree view.
    /// </summary>
    internal static unsafe int OnTreeRefreshRequest(CMainFrame* frame, uint wParam, int lParam)
    {
        CTreeVw* treeView = GetTreeView(frame);
        if (treeView != null)
        {
            idz(treeView, *(CDirectoryObj**)((nint)treeView + 100));
        }
        return 1;
    }

    /// <summary>
    /// The int at offset 484 holds the current state and is compared as given, so a change between
    /// two nonzero values also counts. Only on a change is the toolbar at offset 1076 reloaded,
    /// with resource 159 for nonzero and 158 for zero. The same id is passed through goe to the
    /// entry goz returns for index 3 of the menu at offset 232, when that entry isn't null. Calling
    /// again with the same value does nothing.
    /// </summary>
    internal static unsafe void SetOnlineState(CMainFrame* frame, int a_bOnline)
    {
        CNewMenu* menu = (CNewMenu*)goz((CNewMenu*)((nint)frame + 232), 3);
        if (a_bOnline != *(int*)((nint)frame + 484))
        {
            *(int*)((nint)frame + 484) = a_bOnline;
            if (a_bOnline != 0)
            {
                LoadToolBar((CNewToolBar*)((nint)frame + 1076), 159u);
                if (menu != null)
                {
                    goe(menu, 159u, 0u);
                }
            }
            else
            {
                LoadToolBar((CNewToolBar*)((nint)frame + 1076), 158u);
                if (menu != null)
                {
                    goe(menu, 158u, 0u);
                }
            }
        }
    }

    /// <summary>
    /// The frame keeps its four views as pointers at offsets 624, 628, 632 and 636. Any of them may
    /// be null, and callers here test for that.
    /// </summary>
    internal static unsafe CTreeVw* GetTreeView(CMainFrame* frame)
    {
        return *(CTreeVw**)((nint)frame + 624);
    }

    internal static unsafe CListVw* GetListView(CMainFrame* frame)
    {
        return *(CListVw**)((nint)frame + 628);
    }

    internal static unsafe CObjectVw* GetObjectView(CMainFrame* frame)
    {
        return *(CObjectVw**)((nint)frame + 632);
    }

    internal static unsafe CHelpVw* GetHelpView(CMainFrame* frame)
    {
        return *(CHelpVw**)((nint)frame + 636);
    }

    /// <summary>
    /// Clears the same hni() field that OnListViewActivated clears, then calls it only if the frame
    /// has a list view.
    /// </summary>
    internal static unsafe void ActivateListView(CMainFrame* frame)
    {
        *(int*)((nint)hni() + 28) = 0;
        if (GetListView(frame) != null)
        {
            OnListViewActivated(GetListView(frame));
        }
    }

    /// <summary>
    /// Clears the hni() field and, when there is a list view, calls fzv on it; this path does not
    /// go through OnListViewDeactivated.
    /// </summary>
    internal static unsafe void DeactivateListView(CMainFrame* frame)
    {
        *(int*)((nint)hni() + 28) = 0;
        if (GetListView(frame) != null)
        {
            fzv(GetListView(frame));
        }
    }

    /// <summary>
    /// Passes gex 0 and whether the int at offset 3104 is exactly 1; gic runs afterwards.
    /// </summary>
    internal static void RefreshOnlineStatus(CMainFrame* frame)
    {
        gex(frame, 0, *(int*)((nint)frame + 3104) == 1);
        gic(frame);
    }

    internal static void ClearCommandList(NameLevelList* list)
    {
        iuu((CObList*)list);
    }

    internal static void ClearNameLevelList(NameLevelList2* list)
    {
        iuu((CObList*)list);
    }

    internal static void ClearParameterList(gu* list)
    {
        iuu((CObList*)list);
    }

    internal static void ClearSessionList(gv* list)
    {
        iuu((CObList*)list);
    }

    /// <summary>
    /// Both arguments are ignored; ixk is always called with zeros.
    /// </summary>
    internal static void OnSdcEventDispatch(CMainFrame* frame, uint dwData, uint nCmd)
    {
        ixk((CWnd*)frame, 0u, 0u);
    }

    internal static unsafe int OnRefreshCommand(CMainFrame* frame, uint wParam, int lParam)
    {
        ghp(frame);
        return 0;
    }

    /// <summary>
    /// Sends message 4363 with 9 and wParam to the tree view's window, when there is one. lParam is
    /// unused and the reply is always 0.
    /// </summary>
    internal static unsafe int OnTreeStatusUpdate(CMainFrame* frame, uint wParam, int lParam)
    {
        if (GetTreeView(frame) != null)
        {
            SendMessageW(*(HWND__**)((nint)GetTreeView(frame) + 32), 4363u, 9u, (int)wParam);
        }
        return 0;
    }

    /// <summary>
    /// Reads one byte at offset 604; nonzero means true.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsShowingSplash(CMainFrame* frame)
    {
        return *(sbyte*)((nint)frame + 604) != 0;
    }

    /// <summary>
    /// If the active view that jkh returns is of the class from jha, it is sent message 273 with
    /// 58112. Otherwise jkg runs on the frame.
    /// </summary>
    internal static unsafe void ClosePreviewView(CMainFrame* frame)
    {
        CPreviewView* previewView = (CPreviewView*)AfxDynamicDownCast(jha(), (CObject*)jkh((CFrameWnd*)frame));
        if (previewView != null)
        {
            SendMessageW(*(HWND__**)((nint)previewView + 32), 273u, 58112u, 0);
        }
        else
        {
            jkg((CFrameWnd*)frame);
        }
    }

    /// <summary>
    /// Walks the list from its head (offset 4) to the end and passes a_nState to hja for the
    /// element held at offset 8 of each node. The next link is read before hja runs on the current
    /// element. An empty list does nothing.
    /// </summary>
    internal static unsafe void SetAllParametersState(CMainFrame* frame, ObjectListCopy* a_listParameter, TStateCommunication a_nState)
    {
        __POSITION* position = *(__POSITION**)((nint)a_listParameter + 4);
        while (position != null)
        {
            CObList.CNode* node = (CObList.CNode*)position;
            position = *(__POSITION**)position;
            hja(*(CParameterObj**)((nint)node + 8), a_nState);
        }
    }

    /// <summary>
    /// Walks the list the same way as SetAllParametersState and calls hiz for each element with
    /// a_list, a_sdcThread and a_bRead.
    /// </summary>
    internal static unsafe void ReadAllParameters(CMainFrame* frame, ObjectListCopy* a_listParameter, ItemList* a_list, CSdcThread* a_sdcThread, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool a_bRead)
    {
        __POSITION* position = *(__POSITION**)((nint)a_listParameter + 4);
        while (position != null)
        {
            CObList.CNode* node = (CObList.CNode*)position;
            position = *(__POSITION**)position;
            hiz(*(CParameterObj**)((nint)node + 8), a_list, a_sdcThread, a_bRead);
        }
    }

    /// <summary>
    /// Walks the list the same way again and calls hiy for each element with a_listCommunication
    /// and a fixed state of 1. frame is not used.
    /// </summary>
    internal static unsafe void ApplyCommunicationEvents(CMainFrame* frame, ItemList* a_listCommunication, ObjectListCopy* a_listParameter, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool a_bRead)
    {
        __POSITION* position = *(__POSITION**)((nint)a_listParameter + 4);
        while (position != null)
        {
            CObList.CNode* node = (CObList.CNode*)position;
            position = *(__POSITION**)position;
            hiy(*(CParameterObj**)((nint)node + 8), a_listCommunication, (TStateCommunication)1, a_bRead);
        }
    }

    /// <summary>
    /// Returns the address of the element stored in the node at *rPosition, then moves *rPosition
    /// to the node's first field, the next link, which is null after the last node. A null position
    /// raises AfxThrowInvalidArgException, so callers must test the position before each call.
    /// </summary>
    internal static unsafe CParamLink** NextParamLink(iv* list, __POSITION** rPosition)
    {
        CObList.CNode* node = (CObList.CNode*)*rPosition;
        if ((nint)node == 0)
        {
            AfxThrowInvalidArgException();
        }
        *(nint*)rPosition = *(nint*)node;
        return (CParamLink**)((nint)node + 8);
    }

    /// <summary>
    /// Takes the same step as NextParamLink, for a list of name levels.
    /// </summary>
    internal static unsafe CDBNameLevelObj** NextNameLevel(NameLevelList2* list, __POSITION** rPosition)
    {
        CObList.CNode* node = (CObList.CNode*)*rPosition;
        if ((nint)node == 0)
        {
            AfxThrowInvalidArgException();
        }
        *(nint*)rPosition = *(nint*)node;
        return (CDBNameLevelObj**)((nint)node + 8);
    }

    /// <summary>
    /// Menus of the class from gmc are handled by got; any other menu falls back to the frame's
    /// jja.
    /// </summary>
    internal static unsafe int OnMenuChar(it* frame, uint nChar, uint nFlags, CMenu* pMenu)
    {
        if (AfxDynamicDownCast(gmc(), (CObject*)pMenu) != null)
        {
            return got(nChar, nFlags, pMenu);
        }
        return jja((CFrameWnd*)frame, nChar, nFlags, pMenu);
    }

    /// <summary>
    /// The frame's own handling runs first, then goq gets the frame window and the same arguments.
    /// </summary>
    internal static unsafe void OnInitPopupMenu(it* frame, CMenu* pPopupMenu, uint nIndex, int bSysMenu)
    {
        jjb((CFrameWnd*)frame, pPopupMenu, nIndex, bSysMenu);
        goq(*(HWND__**)((nint)frame + 32), pPopupMenu, nIndex, bSysMenu);
    }

    /// <summary>
    /// Resets the int at offset 472 before iym runs.
    /// </summary>
    internal static unsafe void OnExitMenuLoop(it* frame, int bIsTrackPopupMenu)
    {
        *(int*)((nint)frame + 472) = 0;
        iym((CWnd*)frame);
    }

    /// <summary>
    /// A nonzero timer id at offset 476 is killed and the field zeroed before the base destroy in
    /// jjc, so a second call does not kill it again.
    /// </summary>
    internal static unsafe void OnDestroyFrame(it* frame)
    {
        uint timerId = (uint)*(int*)((nint)frame + 476);
        if (timerId != 0)
        {
            KillTimer(*(HWND__**)((nint)frame + 32), timerId);
            *(int*)((nint)frame + 476) = 0;
        }
        jjc((CFrameWnd*)frame);
    }

    /// <summary>
    /// Reads the handle at offset 4 of the menu object embedded at offset 232. It is passed to
    /// UpdateMenuBarColor after jjd and gni have run.
    /// </summary>
    internal static unsafe void OnNcActivateMenuBar(it* frame)
    {
        jjd((CWnd*)frame);
        gni();
        CMenu* menu = (CMenu*)((nint)frame + 232);
        HMENU__* menuHandle;
        if (menu == null)
        {
            menuHandle = null;
        }
        else
        {
            menuHandle = *(HMENU__**)((nint)menu + 4);
        }
        UpdateMenuBarColor(menuHandle);
    }

    /// <summary>
    /// Each frame handler from here on runs a base handler first and then gjq, so gjq sees the
    /// frame's state after the base handler has changed it.
    /// </summary>
    internal static unsafe void OnActivateFrame(it* frame)
    {
        iym((CWnd*)frame);
        gjq(frame);
    }

    internal static unsafe void OnFrameKillFocus(it* frame)
    {
        jje((CWnd*)frame);
        gjq(frame);
    }

    internal static unsafe void OnFrameActivateWindow(it* frame, int bActive, uint dwThreadID)
    {
        iym((CWnd*)frame);
        gjq(frame);
    }

    internal static unsafe CBrush* BrushFromHandle(HBRUSH__* hBrush)
    {
        return (CBrush*)jdo(hBrush);
    }

    internal static unsafe void OnFrameWindowStateChange(it* frame, uint nState, CWnd* pWndOther, int bMinimized)
    {
        jks((CFrameWnd*)frame, nState, pWndOther, bMinimized);
        gjq(frame);
    }

    /// <summary>
    /// Returns -1 at once when jlj fails. Otherwise any menu already held by the CMenu at offset
    /// 352 (nonzero int at 356) is destroyed through the handle jlk returns, and then the window's
    /// system menu is attached with iut.
    /// </summary>
    internal static unsafe int OnCreateSystemMenu(it* frame, tagCREATESTRUCTW* lpCreateStruct)
    {
        if (jlj((CFrameWnd*)frame, lpCreateStruct) == -1)
        {
            return -1;
        }
        if (*(int*)((nint)frame + 356) != 0)
        {
            DestroyMenu(jlk((CMenu*)((nint)frame + 352)));
        }
        iut((CMenu*)((nint)frame + 352), GetSystemMenu(*(HWND__**)((nint)frame + 32), 0));
        return 0;
    }

    /// <summary>
    /// The one HRESULT tested here is thrown as a memory exception; every other value goes to
    /// AfxThrowOleException. Both helpers throw, so this method does not return.
    /// </summary>
    internal static void ThrowOleError(int hr)
    {
        if (hr == -2147024882)
        {
            AfxThrowMemoryException();
        }
        AfxThrowOleException(hr);
    }

    /// <summary>
    /// Forwards to the 32-bit SetWindowLongW, so only int-sized values pass through.
    /// </summary>
    internal static int SetWindowLongPtrW(HWND__* hWnd, int nIndex, int dwNewLong)
    {
        return SetWindowLongW(hWnd, nIndex, dwNewLong);
    }

    /// <summary>
    /// Reinterprets the value as a menu handle; no menu is looked up or checked.
    /// </summary>
    internal static HMENU__* UIntToHMenu(uint ui)
    {
        return (HMENU__*)ui;
    }

    internal static HMENU__* HWndToHMenu(HWND__* hWnd)
    {
        return (HMENU__*)hWnd;
    }

    /// <summary>
    /// Tries timer ids 31 to 99 in turn and returns SetTimer's result for the first id it accepts.
    /// Returns 0 when hWnd isn't a window or every id fails. Example: if 31 is refused and 32
    /// accepted, the result comes from the call with 32.
    /// </summary>
    internal static unsafe uint GetSafeTimerID(HWND__* hWnd, uint uiElapse)
    {
        uint timerId = 0;
        if (IsWindow(hWnd) != 0)
        {
            uint candidate = 31u;
            while (timerId == 0)
            {
                timerId = SetTimer(hWnd, candidate, uiElapse, null);
                candidate++;
                if (candidate >= 100)
                {
                    break;
                }
            }
        }
        return timerId;
    }

    /// <summary>
    /// Uses the header's used-colour count at offset 32 when it is nonzero, cut to 16 bits.
    /// Otherwise the bit depth at offset 14 decides: 1 bit gives 2, 4 bits give 16, 8 bits give 256
    /// and any other depth gives 0.
    /// </summary>
    internal static unsafe ushort NumBitmapColors(tagBITMAPINFOHEADER* lpBitmap)
    {
        uint colorsUsed = (uint)*(int*)((nint)lpBitmap + 32);
        if (colorsUsed != 0)
        {
            return (ushort)colorsUsed;
        }
        switch (*(ushort*)((nint)lpBitmap + 14))
        {
            case 1:
                {
                    return 2;
                }
            case 4:
                {
                    return 16;
                }
            default:
                {
                    if (*(ushort*)((nint)lpBitmap + 14) == 8)
                    {
                        return 256;
                    }
                    return 0;
                }
        }
    }

    /// <summary>
    /// Without hInst, the module comes from AfxFindResourceHandle. The resource of type 2 is found,
    /// loaded and locked only to count its colours into *pNumcol when that pointer isn't null.
    /// After FreeResource the bitmap is loaded again by name with LoadBitmapW. Any failed step
    /// returns null and leaves *pNumcol unset.
    /// </summary>
    internal static HBITMAP__* LoadColorBitmap(char* lpszResourceName, HINSTANCE__* hInst, int* pNumcol)
    {
        if (hInst == null)
        {
            hInst = AfxFindResourceHandle(lpszResourceName, (char*)2);
        }
        void* resource = null;
        HRSRC__* resourceInfo = FindResourceW(hInst, lpszResourceName, (char*)2);
        if (resourceInfo == null)
        {
            return null;
        }
        resource = LoadResource(hInst, resourceInfo);
        if (resource == null)
        {
            return null;
        }
        tagBITMAPINFOHEADER* header = (tagBITMAPINFOHEADER*)LockResource(resource);
        if ((nint)header == 0)
        {
            return null;
        }
        if (pNumcol != null)
        {
            *pNumcol = NumBitmapColors(header);
        }
        FreeResource(resource);
        return LoadBitmapW(hInst, lpszResourceName);
    }

    /// <summary>
    /// Scales each channel to 70% with MulDiv rounding, after first raising the byte in bits 16 to
    /// 23 by 55. Example: 0x00C86432 gives top (200 + 55) * 0.7 = 178.5, rounded to 179 (0xB3),
    /// middle 100 to 70 and low 50 to 35, so 0x00B34623. A top byte of 255 gives 217, so no byte
    /// overflows.
    /// </summary>
    internal static uint DarkenColorXP(uint color)
    {
        uint blue = (uint)(byte)MulDiv((byte)(color >> 16) + 55, 7, 10) << 8;
        uint blueGreen = ((byte)MulDiv((byte)((ushort)color >> 8), 7, 10) | blue) << 8;
        return (byte)MulDiv((byte)color, 7, 10) | blueGreen;
    }

    /// <summary>
    /// Multiplies each channel by (255 - lScale) / 255 with rounding, so lScale 0 keeps the colour
    /// and 255 gives black. Example: lScale 51 leaves a factor of 204, so a channel of 200 becomes
    /// 160. The result keeps the input's byte order.
    /// </summary>
    internal static uint DarkenColor(int lScale, uint lColor)
    {
        int factor = 255 - lScale;
        int red = MulDiv((byte)lColor, factor, 255);
        int green = MulDiv((byte)((ushort)lColor >> 8), factor, 255);
        int blue = MulDiv((byte)(lColor >> 16), factor, 255);
        return ((uint)(byte)blue << 8 | (byte)green) << 8 | (byte)red;
    }

    /// <summary>
    /// Blends 86% of colorA with 14% of colorB per channel, rounding each part and capping the sum
    /// at 255. Example: reds of 200 and 100 give 172 + 14 = 186.
    /// </summary>
    internal static uint MixedColor(uint colorA, uint colorB)
    {
        int red = MulDiv(86, (byte)colorA, 100) + MulDiv(14, (byte)colorB, 100);
        int green = MulDiv(86, (byte)((ushort)colorA >> 8), 100) + MulDiv(14, (byte)((ushort)colorB >> 8), 100);
        int blue = MulDiv(86, (byte)(colorA >> 16), 100) + MulDiv(14, (byte)(colorB >> 16), 100);
        int limitedRed = ((red < 255) ? red : 255);
        int limitedGreen = ((green < 255) ? green : 255);
        int limitedBlue = ((blue < 255) ? blue : 255);
        return ((uint)(byte)limitedBlue << 8 | (byte)limitedGreen) << 8 | (byte)limitedRed;
    }

    /// <summary>
    /// Blends like MixedColor with a 70/30 split. Both parts are rounded before adding, so the sum
    /// can pass 255: two channels of 255 give 179 + 77 = 256, which the cap brings back to 255.
    /// </summary>
    internal static uint MidColor(uint colorA, uint colorB)
    {
        int red = MulDiv(7, (byte)colorA, 10) + MulDiv(3, (byte)colorB, 10);
        int green = MulDiv(7, (byte)((ushort)colorA >> 8), 10) + MulDiv(3, (byte)((ushort)colorB >> 8), 10);
        int blue = MulDiv(7, (byte)(colorA >> 16), 10) + MulDiv(3, (byte)(colorB >> 16), 10);
        int limitedRed = ((red < 255) ? red : 255);
        int limitedGreen = ((green < 255) ? green : 255);
        int limitedBlue = ((blue < 255) ? blue : 255);
        return ((uint)(byte)limitedBlue << 8 | (byte)limitedGreen) << 8 | (byte)limitedRed;
    }

    /// <summary>
    /// Returns 1 when the three channels add up to more than 384, an average above 128. Example:
    /// 200, 100 and 90 sum to 390 and count as light, while 128 on each channel sums to exactly 384
    /// and counts as dark.
    /// </summary>
    internal static int IsLightColor(uint crColor)
    {
        int green = (byte)((ushort)crColor >> 8);
        int blue = (byte)(crColor >> 16);
        int red = (byte)crColor;
        if (green + blue + red <= 384)
        {
            return 0;
        }
        return 1;
    }

    /// <summary>
    /// In high contrast, system colour 13 is returned as is. With more than 256 screen colours,
    /// colour 13 is blended into colour 5: at 14% when no menu theme is active and colour 13 is
    /// light, otherwise at 30% through MidColor. With 256 colours or fewer, colour 5 is returned
    /// unmixed.
    /// </summary>
    internal static uint GetXpHighlightColor()
    {
        if (bHighContrast != 0)
        {
            return GetSysColor(13);
        }
        if (NumScreenColors() > 256)
        {
            if (IsMenuThemeActive() == 0 && IsLightColor(GetSysColor(13)) != 0)
            {
                return MixedColor(GetSysColor(5), GetSysColor(13));
            }
            return MidColor(GetSysColor(5), GetSysColor(13));
        }
        return GetSysColor(5);
    }

    /// <summary>
    /// Moves each channel toward 255 by lScale / 255 of the remaining distance, rounded, so lScale
    /// 0 keeps the colour and 255 gives white. Example: lScale 51 and a channel of 100 give 100 +
    /// 31 = 131.
    /// </summary>
    internal static uint LightenColor(int lScale, uint lColor)
    {
        byte red = (byte)lColor;
        int lightRed = MulDiv(255 - red, lScale, 255) + red;
        byte green = (byte)((ushort)lColor >> 8);
        int lightGreen = MulDiv(255 - green, lScale, 255) + green;
        byte blue = (byte)(lColor >> 16);
        int lightBlue = MulDiv(255 - blue, lScale, 255) + blue;
        return ((uint)(byte)lightBlue << 8 | (byte)lightGreen) << 8 | (byte)lightRed;
    }
}
