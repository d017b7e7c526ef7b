internal partial class Module1
{
    /// <summary>
    /// Returns the static message map for the link class; the link pointer is not read, so every
    /// instance gets the same map.
    /// </summary>
    internal static unsafe AFX_MSGMAP* GetMessageMapFromLink(CStaticLink* link)
    {
        return GetStaticLinkThisMessageMap();
    }

    /// <summary>
    /// Always reports 1, whatever the link or the point.
    /// </summary>
    internal static unsafe int GetLinkHitResult(CStaticLink* link, CPoint point)
    {
        return 1;
    }

    internal static unsafe AFX_MSGMAP* GetStatusMessageMap(CStatusProgress* progress)
    {
        return GetStatusProgressThisMessageMap();
    }

    /// <summary>
    /// Registers OnModuleExit through _atexit_m, so it runs when the module shuts down.
    /// </summary>
    internal static unsafe void RegisterExitHandler()
    {
        _atexit_m((delegate*<void>)(&OnModuleExit));
    }

    internal static unsafe CRuntimeClass* GetStatusProgressRuntimeClass()
    {
        return GetStatusProgressThisClass();
    }

    /// <summary>
    /// Allocates 200 bytes and constructs the tree view in place. When the allocation returns null,
    /// the result is null and no constructor runs.
    /// </summary>
    internal static unsafe CObject* CreateTreeView()
    {
        CTreeVw* memory = (CTreeVw*)OperatorNew(200u);
        bool constructed = false;
        CTreeVw* view;
        try
        {
            if (memory != null)
            {
                view = ConstructTreeView(memory);
            }
            else
            {
                view = null;
            }
            // The flag is set only after construction finishes. If ConstructTreeView throws, it is
            // still false, and the finally block passes the raw memory to the unwind delete helper
            // so the allocation is not leaked.
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&ReleaseAllocation), (void*)memory);
            }
        }
        return (CObject*)view;
    }

    internal static unsafe CRuntimeClass* GetTreeViewRuntimeClass()
    {
        return GetTreeViewThisClass();
    }

    internal static unsafe AFX_MSGMAP* GetTreeViewMessageMap(CTreeVw* view)
    {
        return GetTreeViewThisMessageMap();
    }

    /// <summary>
    /// The result starts at 1 and is cleared to 0 only when IsItemSelectable accepts the item
    /// handle read from offset 60 of the notification block.
    /// </summary>
    internal static unsafe void OnTreeNotifyResult(CTreeVw* view, tagNMHDR* pNMHDR, int* pResult)
    {
        *pResult = 1;
        if (IsItemSelectable(view, *(int*)((nint)pNMHDR + 60)) != 0)
        {
            *pResult = 0;
        }
    }

    internal static unsafe void OnTreeKeyDown(CTreeVw* view, uint nChar, uint nRepCnt, uint nFlags)
    {
        // Tab (virtual key 9) moves focus to the companion list view, if the frame has one; every
        // other key goes to default window processing.
        if (nChar == 9u)
        {
            if (GetListView(view) != null)
            {
                SetFocusToWindow((CWnd*)GetListView(view));
            }
        }
        else
        {
            DefaultWindowProc((CWnd*)view);
        }
    }

    /// <summary>
    /// With a null item, the walk starts at the tree's selected item (TVM_GETNEXTITEM with
    /// TVGN_CARET). If nothing is selected either, nothing changes.
    /// </summary>
    internal static unsafe void ToggleCheckedItems(CTreeVw* view, _TREEITEM* hItem)
    {
        if (hItem == null)
        {
            hItem = (_TREEITEM*)SendMessageW(*(int*)((nint)view + 32), 4362u, 9u, 0);
            if (hItem == null)
            {
                return;
            }
        }
        _TREEITEM* current = hItem;
        CRuntimeClass* directoryClass = GetDirectoryObjClass();
        // Walks from the start item upward through its parents (code 3, TVGN_PARENT). It stops at
        // the first item whose data is not a directory object, or after the root, whose parent is
        // null.
        do
        {
            CItemObj* itemData = GetTreeCtrlItemData((CTreeCtrl*)view, current);
            CDirectoryObj* directory = (CDirectoryObj*)AfxDynamicDownCast(directoryClass, (CObject*)itemData);
            if (directory == null)
            {
                break;
            }
            int checkedState;
            // Each directory's flags are flipped between the two ChangeItemFlags patterns, and the
            // tree's state image follows.
            if (HasItemFlags((CItemObj*)directory, (tPrePostFunction)9u))
            {
                ChangeItemFlags(directory, 0u, 1u);
                checkedState = 1;
            }
            else
            {
                ChangeItemFlags(directory, 1u, 0u);
                checkedState = 0;
            }
            // Mask 8 selects the item state; 3840 (0xF00) limits the change to the state-image
            // bits. The image index is shifted left by 8: checkedState 1 gives 0x100, and 0 clears
            // the state image.
            SetTreeItem((CTreeCtrl*)view, current, 8u, 0, 0, 0, (uint)(checkedState << 8), 3840u, 0);
            current = (_TREEITEM*)SendMessageW(*(int*)((nint)view + 32), 4362u, 3u, (int)current);
        } while (current != null);
    }

    internal static unsafe int OnPreparePrinting(CTreeVw* view, CPrintInfo* pInfo)
    {
        return DoPreparePrinting((CView*)view, pInfo);
    }

    internal static unsafe void OnEndPrinting(CTreeVw* view, CDC* pDC, CPrintInfo* pInfo)
    {
        // Frees the global memory handle held at offset 140. Then it restores the window placement
        // kept at offset 144 and repaints the tree with invalidate, erase and update-now.
        GlobalFree(*(int*)((nint)view + 140));
        RestoreWindowPlacement((CWnd*)view, (tagWINDOWPLACEMENT*)((nint)view + 144));
        RedrawWindow(*(int*)((nint)view + 32), 0, 0, 261u);
    }

    internal static unsafe void ClearDirectoryCache(CTreeVw* view)
    {
        *(int*)((nint)GetApplicationState() + 28) = 0;
        if (GetListView(view) != null)
        {
            ClearListView(GetListView(view));
        }
    }

    internal static unsafe void RefreshDirectoryCache(CTreeVw* view)
    {
        if (GetListView(view) != null)
        {
            RefreshListView(GetListView(view));
        }
    }

    /// <summary>
    /// false collapses the root item (TVE_COLLAPSE, 1) and true expands it (TVE_EXPAND, 2). Only
    /// the root is affected, not its descendants.
    /// </summary>
    internal static unsafe void SetDragMode(CTreeVw* view, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool a_bMode)
    {
        int expandCode;
        if (!a_bMode)
        {
            expandCode = 1;
        }
        else
        {
            expandCode = 2;
        }
        _TREEITEM* root = (_TREEITEM*)SendMessageW(*(int*)((nint)view + 32), 4362u, 0u, 0);
        SendMessageW(*(int*)((nint)view + 32), 4354u, (uint)expandCode, (int)root);
    }

    internal static unsafe void OnTreeRButtonUp(CTreeVw* view, uint nFlags, CPoint point)
    {
        // The frame is cast to CMainFrame without a type check, because only its window handle at
        // offset 32 is used.
        CMainFrame* frame = (CMainFrame*)GetParentFrame((CWnd*)view);
        _TREEITEM* hitItem = TreeHitTest((CTreeCtrl*)view, point, 0);
        // Over an item object, posts frame message 33178 with wParam 2 and the item's int at
        // offset 12. Over empty space, posts it with 0 and 0. If the hit item's data is not an
        // item object, nothing is posted.
        if (hitItem != null)
        {
            CItemObj* item = (CItemObj*)AfxDynamicDownCast(GetItemObjClass(), (CObject*)GetTreeCtrlItemData((CTreeCtrl*)view, hitItem));
            if (item != null)
            {
                PostMessageW(*(int*)((nint)frame + 32), 33178u, 2u, *(int*)((nint)item + 12));
            }
        }
        else
        {
            PostMessageW(*(int*)((nint)frame + 32), 33178u, 0u, 0);
        }
        DefaultWindowProc((CWnd*)view);
    }

    internal static unsafe void ResetDirectoryTree(CTreeVw* view)
    {
        // Offset 100 holds the tree's current directory object. It is deleted only when nonzero
        // and accepted by IsValidItemHandle.
        uint directoryHandle = (uint)(*(int*)((nint)view + 100));
        if (directoryHandle != 0u && IsValidItemHandle(directoryHandle))
        {
            DeleteItemHandle((CDirectoryObj*)(*(int*)((nint)view + 100)));
        }
        CListVw* listView = GetListView(view);
        if (listView != null)
        {
            // Empties the list control (LVM_DELETEALLITEMS) before ResetListView runs, then clears
            // the current-directory field. Any later GetCurrentDirectoryId call therefore returns
            // -1.
            SendMessageW(*(int*)((nint)listView + 32), 4105u, 0u, 0);
            ResetListView(listView);
        }
        *(int*)((nint)view + 100) = 0;
    }

    internal static unsafe CListVw* GetListView(CTreeVw* view)
    {
        // Returns the list view only when the parent frame is a main frame. With any other frame,
        // or none, callers get null, which is why every caller checks for null.
        CFrameWnd* frame = GetParentFrame((CWnd*)view);
        if (IsKindOfClass((CObject*)frame, GetMainFrameClass()) != 0)
        {
            return GetMainFrameListView((CMainFrame*)frame);
        }
        return null;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ReloadDirectoryTree(CTreeVw* view)
    {
        // Offset 84 holds the document the tree shows.
        CUBODoc* document = (CUBODoc*)(*(int*)((nint)view + 84));
        // The current directory id must be read before ResetDirectoryTree clears the field at
        // offset 100; otherwise the previous selection could not be restored.
        int directoryId = GetCurrentDirectoryId(view);
        ResetDirectoryTree(view);
        // TVM_DELETEITEM with TVI_ROOT (-65536, that is 0xFFFF0000) removes every tree item.
        SendMessageW(*(int*)((nint)view + 32), 4353u, 0u, -65536);
        ReloadDocument(document);
        SendDocumentCommand(document, 32889);
        // Re-inserts the document's directory at the top level with TVI_LAST (-65534, that is
        // 0xFFFF0002). The root is then expanded and the earlier directory reselected. The method
        // always returns true.
        InsertDirectoryNode(view, GetDirectory(document), 0, -65534);
        SetDragMode(view, true);
        SelectDirectoryItem(view, directoryId);
        UpdateTreeState(view);
        return true;
    }

    internal static unsafe int GetCurrentDirectoryId(CTreeVw* view)
    {
        // Returns -1 when there is no current directory; otherwise returns the directory's int at
        // offset 12.
        int directoryId = -1;
        CDirectoryObj* directory = (CDirectoryObj*)(*(int*)((nint)view + 100));
        if (directory != null)
        {
            directoryId = *(int*)((nint)directory + 12);
        }
        return directoryId;
    }

    internal static unsafe void SelectDirectoryItem(CTreeVw* view, int a_nDirectoryTreeID)
    {
        // Ids of zero or less, including the -1 from GetCurrentDirectoryId, skip straight to
        // selecting the root.
        if (a_nDirectoryTreeID > 0)
        {
            CUBODoc* document = (CUBODoc*)(*(int*)((nint)view + 84));
            CDirectoryObj* directory = (CDirectoryObj*)AfxDynamicDownCast(GetDirectoryObjClass(), (CObject*)FindItemById(document, a_nDirectoryTreeID));
            if (directory != null)
            {
                // Offset 52 of a directory object holds its tree item handle.
                _TREEITEM* directoryItem = (_TREEITEM*)(*(int*)((nint)directory + 52));
                // If the wanted item is already selected, the root is selected first. The
                // following TVM_SELECTITEM then produces a real selection change instead of a
                // no-op.
                if (directoryItem == (_TREEITEM*)SendMessageW(*(int*)((nint)view + 32), 4362u, 9u, 0))
                {
                    _TREEITEM* rootItem = (_TREEITEM*)SendMessageW(*(int*)((nint)view + 32), 4362u, 0u, 0);
                    SendMessageW(*(int*)((nint)view + 32), 4363u, 9u, (int)rootItem);
                }
                // A return of 1 means the control selected the item, so the root fallback below is
                // skipped.
                if (SendMessageW(*(int*)((nint)view + 32), 4363u, 9u, (int)directoryItem) == 1)
                {
                    return;
                }
            }
        }
        int root = SendMessageW(*(int*)((nint)view + 32), 4362u, 0u, 0);
        // When the root is already selected, the root is expanded and its next visible item (code
        // 6) is selected. Selecting the root again afterwards then counts as a change.
        if (root == SendMessageW(*(int*)((nint)view + 32), 4362u, 9u, 0))
        {
            _TREEITEM* expandItem = (_TREEITEM*)SendMessageW(*(int*)((nint)view + 32), 4362u, 0u, 0);
            SendMessageW(*(int*)((nint)view + 32), 4354u, 2u, (int)expandItem);
            _TREEITEM* parentItem = (_TREEITEM*)SendMessageW(*(int*)((nint)view + 32), 4362u, 0u, 0);
            _TREEITEM* childItem = (_TREEITEM*)SendMessageW(*(int*)((nint)view + 32), 4362u, 6u, (int)parentItem);
            SendMessageW(*(int*)((nint)view + 32), 4363u, 9u, (int)childItem);
        }
        // Reached when the id was not positive, was not found, or could not be selected. It always
        // ends with the root selected.
        _TREEITEM* topItem = (_TREEITEM*)SendMessageW(*(int*)((nint)view + 32), 4362u, 0u, 0);
        SendMessageW(*(int*)((nint)view + 32), 4363u, 9u, (int)topItem);
    }

    internal static unsafe CDirectoryObj* GetSelectedDirectory(CTreeVw* view)
    {
        // Returns null when nothing is selected, or when the selected item's data is not a
        // directory object.
        _TREEITEM* selectedItem = (_TREEITEM*)SendMessageW(*(int*)((nint)view + 32), 4362u, 9u, 0);
        if (selectedItem == null)
        {
            return null;
        }
        return (CDirectoryObj*)AfxDynamicDownCast(GetDirectoryObjClass(), (CObject*)GetTreeCtrlItemData((CTreeCtrl*)view, selectedItem));
    }

    internal static unsafe int GetTreeItemData(CTreeCtrl* tree, _TREEITEM* hItem)
    {
        return SendMessageW(*(int*)((nint)tree + 32), 4353u, 0u, (int)hItem);
    }

    internal static unsafe void OnTreeInitialUpdate(CTreeView* view)
    {
        OnCtrlViewInitialUpdate((CCtrlView*)view);
    }

    internal static unsafe CRuntimeClass* GetTreeRuntimeClass()
    {
        return GetTreeViewBaseClass();
    }

    internal static unsafe void DoItemDialogExchange(CTrendItemDlg* dialog, CDataExchange* pDX)
    {
        // Control 1004 is bound twice: its text goes to the string at offset 208, and the control
        // object at offset 116. The radio group starting at 1025 fills the int at offset 200.
        DDX_Text(pDX, 1004, (ATL.NativeRef*)((nint)dialog + 208));
        DDX_Control(pDX, 1004, (CWnd*)((nint)dialog + 116));
        DDX_Radio(pDX, 1025, (int*)((nint)dialog + 200));
    }

    internal static unsafe AFX_MSGMAP* GetItemDialogMessageMap(CTrendItemDlg* dialog)
    {
        return GetItemDialogThisMessageMap();
    }

    /// <summary>
    /// The list item object stores its index at offset 4, its color at offset 8 and its checked
    /// byte at offset 12.
    /// </summary>
    internal static unsafe int GetListItemIndex(CListItemObj* item)
    {
        return *(int*)((nint)item + 4);
    }

    internal static unsafe void SetListItemColor(CListItemObj* item, uint a_nColor)
    {
        *(int*)((nint)item + 8) = (int)a_nColor;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsListItemChecked(CListItemObj* item)
    {
        return *(byte*)((nint)item + 12) != 0;
    }

    internal static unsafe void SetListItemChecked(CListItemObj* item, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool a_bChecked)
    {
        *(bool*)((nint)item + 12) = a_bChecked;
    }

    /// <summary>
    /// The trend item stores its id at offset 60 and its owning graph view pointer at offset 56.
    /// </summary>
    internal static unsafe int GetTrendItemId(CTrendVwItem* item)
    {
        return *(int*)((nint)item + 60);
    }

    internal static unsafe CGraphViewObj* GetTrendItemGraphView(CTrendVwItem* item)
    {
        return (CGraphViewObj*)(*(int*)((nint)item + 56));
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsTrendItemHidden(CTrendVwItem* item)
    {
        // An int of zero at offset 24 counts as hidden; ClearGraphPoints uses the same field to
        // decide whether to clear.
        return *(int*)((nint)item + 24) == 0;
    }

    internal static unsafe double GetXAxisMinimum(CGraphViewObj* graphView)
    {
        nint handle;
        System.Runtime.InteropServices.GCHandle gcHandle;
        // Offset 24 of a graph view holds a GCHandle to the managed chart control. Converting a
        // zero value to a GCHandle throws InvalidOperationException.
        handle = new System.IntPtr(*(int*)((nint)graphView + 24));
        gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
        return ((IXRIRIO.CalvoTo.CAxe)((IXRIRIO.CalvoTo.CIGfTVControl)gcHandle.Target).layoutManager.XAxe).defaultMin;
    }

    internal static unsafe double GetXAxisMaximum(CGraphViewObj* graphView)
    {
        nint handle;
        System.Runtime.InteropServices.GCHandle gcHandle;
        handle = new System.IntPtr(*(int*)((nint)graphView + 24));
        gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
        return ((IXRIRIO.CalvoTo.CAxe)((IXRIRIO.CalvoTo.CIGfTVControl)gcHandle.Target).layoutManager.XAxe).defaultMax;
    }

    internal static unsafe double GetYAxisMinimum(CGraphViewObj* graphView)
    {
        nint handle;
        System.Runtime.InteropServices.GCHandle gcHandle;
        handle = new System.IntPtr(*(int*)((nint)graphView + 24));
        gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
        // The Y limits come from the first entry of YAxes only; any further Y axes are ignored.
        return ((IXRIRIO.CalvoTo.CAxe)((IXRIRIO.CalvoTo.CIGfTVControl)gcHandle.Target).layoutManager.YAxes[0]).defaultMin;
    }

    internal static unsafe double GetYAxisMaximum(CGraphViewObj* graphView)
    {
        nint handle;
        System.Runtime.InteropServices.GCHandle gcHandle;
        handle = new System.IntPtr(*(int*)((nint)graphView + 24));
        gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
        return ((IXRIRIO.CalvoTo.CAxe)((IXRIRIO.CalvoTo.CIGfTVControl)gcHandle.Target).layoutManager.YAxes[0]).defaultMax;
    }

    /// <summary>
    /// Same allocate-and-construct pattern as CreateTreeView, with a 536-byte trend view.
    /// </summary>
    internal static unsafe CObject* CreateTrendView()
    {
        CTrendVw* memory = (CTrendVw*)OperatorNew(536u);
        bool constructed = false;
        CTrendVw* view;
        try
        {
            if (memory != null)
            {
                view = ConstructTrendView(memory);
            }
            else
            {
                view = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&ReleaseAllocation), (void*)memory);
            }
        }
        return (CObject*)view;
    }

    internal static unsafe CRuntimeClass* GetTrendViewRuntimeClass()
    {
        return GetTrendViewThisClass();
    }

    internal static unsafe void InitTrendViewClass()
    {
        AfxClassInit(GetTrendViewClass());
    }

    internal static unsafe void ClearObjectList(ObjectListRef2* list)
    {
        RemoveAllObjects((CObList*)list);
    }

    internal static unsafe void ClearPointerList(ObjectListCursor* list)
    {
        RemoveAllObjects((CObList*)list);
    }

    internal static unsafe AFX_MSGMAP* GetTrendViewMessageMap(CTrendVw* view)
    {
        return GetTrendViewThisMessageMap();
    }

    /// <summary>
    /// After default sizing, the graphs are laid out again and the embedded list control is
    /// repainted. Its window handle is at offset 388, which is the list control at 356 plus its
    /// handle field at 32.
    /// </summary>
    internal static unsafe void OnTrendViewSize(CTrendVw* view, uint nType, int cx, int cy)
    {
        DefaultWindowProc((CWnd*)view);
        UpdateTrendLayout(view);
        RedrawWindow(*(int*)((nint)view + 388), 0, 0, 261u);
    }

    internal static unsafe void RefreshTrendLayout(CTrendVw* view)
    {
        // Rebuilds the item list, then sends LVM_DELETEALLITEMS to the embedded list control.
        RebuildItemList(view);
        SendMessageW(*(int*)((nint)view + 388), 4105u, 0u, 0);
    }

    /// <summary>
    /// wTyp is a list row index; a negative row returns 0 with no change. The row's data may be a
    /// trend item or a graph view, and each case is tested separately.
    /// </summary>
    internal static unsafe int ToggleItemVisibility(CTrendVw* view, uint wTyp, int lParam)
    {
        if ((int)wTyp < 0)
        {
            return 0;
        }
        CListCtrl* listCtrl = (CListCtrl*)((nint)view + 356);
        CTrendVwItem* item = (CTrendVwItem*)AfxDynamicDownCast(GetTrendItemClass(), (CObject*)GetListItemData(listCtrl, (int)wTyp));
        if (item != null)
        {
            // Flips the item's visible byte at offset 12. Subitem 1 then shows image 3 when
            // visible and 2 when hidden. Only the item's own graph control recalculates its layout
            // and repaints.
            byte itemVisible = (byte)(*(byte*)((nint)item + 12) == 0 ? 1 : 0);
            *(byte*)((nint)item + 12) = itemVisible;
            int itemImage;
            if (itemVisible == 0)
            {
                itemImage = 2;
            }
            else
            {
                itemImage = 3;
            }
            SetListItem(listCtrl, (int)wTyp, 1, 2u, 0, itemImage, 0u, 0u, 0);
            ((IXRIRIO.CalvoTo.CGraph)GetLineGraph(item)).visible = *(byte*)((nint)item + 12) != 0;
            GetControl((CGraphViewObj*)(*(int*)((nint)item + 56))).calculateLayout(false);
            GetControl((CGraphViewObj*)(*(int*)((nint)item + 56))).invalidateNow();
        }
        CGraphViewObj* graphView = (CGraphViewObj*)AfxDynamicDownCast(GetGraphViewObjClass(), (CObject*)GetListItemData(listCtrl, (int)wTyp));
        if (graphView != null)
        {
            // A graph view row flips its own byte at offset 12 and uses the same image rule. It
            // then triggers a full trend layout and a repaint of the view, because a whole chart
            // appears or disappears.
            byte graphVisible = (byte)(*(byte*)((nint)graphView + 12) == 0 ? 1 : 0);
            *(byte*)((nint)graphView + 12) = graphVisible;
            int graphImage;
            if (graphVisible == 0)
            {
                graphImage = 2;
            }
            else
            {
                graphImage = 3;
            }
            SetListItem(listCtrl, (int)wTyp, 1, 2u, 0, graphImage, 0u, 0u, 0);
            UpdateTrendLayout(view);
            RedrawWindow(*(int*)((nint)view + 32), 0, 0, 261u);
        }
        // Returns 1 for any non-negative row, even when its data was neither type and nothing
        // changed.
        return 1;
    }

    /// <summary>
    /// wTyp is the source row and lParam is the drop row. Every early exit reselects the source row
    /// (state 2, LVIS_SELECTED) and returns 0.
    /// </summary>
    internal static unsafe int MoveTrendItem(CTrendVw* view, uint wTyp, int lParam)
    {
        if ((int)wTyp < 0)
        {
            return 0;
        }
        CListCtrl* listCtrl = (CListCtrl*)((nint)view + 356);
        // Clears state bit 8 (LVIS_DROPHILITED) on all rows (index -1) before anything else.
        SetListItemState(listCtrl, -1, 0u, 8u);
        // A source row with zero data cannot be moved.
        if (GetListItemData(listCtrl, (int)wTyp) == 0u)
        {
            SetListItemState(listCtrl, (int)wTyp, 2u, 2u);
            return 0;
        }
        int target = lParam;
        if (lParam < 0)
        {
            SetListItemState(listCtrl, (int)wTyp, 2u, 2u);
            return 0;
        }
        int targetData = (int)GetListItemData(listCtrl, lParam);
        // Dropping on a zero-data row targets the row above it. The +1 further on undoes this when
        // that row holds a trend item.
        if (targetData == 0)
        {
            target = lParam - 1;
        }
        if (target == (int)wTyp)
        {
            SetListItemState(listCtrl, (int)wTyp, 2u, 2u);
            return 0;
        }
        // Only a trend item source is moved. A graph view source is just reselected at the end.
        CRuntimeClass* itemClass = GetTrendItemClass();
        CTrendVwItem* item = (CTrendVwItem*)AfxDynamicDownCast(itemClass, (CObject*)GetListItemData(listCtrl, (int)wTyp));
        CRuntimeClass* graphViewClass = GetGraphViewObjClass();
        CObject* movedGraphView = AfxDynamicDownCast(graphViewClass, (CObject*)GetListItemData(listCtrl, (int)wTyp));
        if (item != null)
        {
            CGraphViewObj* sourceGraphView = (CGraphViewObj*)(*(int*)((nint)item + 56));
            CTrendVwItem* targetItem = (CTrendVwItem*)AfxDynamicDownCast(itemClass, (CObject*)GetListItemData(listCtrl, target));
            CGraphViewObj* targetGraphView = (CGraphViewObj*)AfxDynamicDownCast(graphViewClass, (CObject*)GetListItemData(listCtrl, target));
            CGraphViewObj* destination = null;
            // Dropping on another trend item moves the source into that item's graph view, if
            // different, and keeps the target row.
            if (targetItem != null)
            {
                destination = (CGraphViewObj*)(*(int*)((nint)targetItem + 56));
                if (sourceGraphView != destination)
                {
                    RemoveGraphFromControl(sourceGraphView, item);
                    AddGraphToControl(destination, item);
                }
                if (targetData == 0)
                {
                    target = target + 1;
                }
            }
            // Dropping on a graph view row shifts the target past that view's graphs. Example:
            // view row 2 with 3 graphs gives 5; coming from another view adds 1, giving 6, so the
            // item lands after the last of them.
            if (targetGraphView != null)
            {
                destination = targetGraphView;
                target = GetControl(targetGraphView).layoutManager.graphs.Length + target;
                if (sourceGraphView != targetGraphView)
                {
                    RemoveGraphFromControl(sourceGraphView, item);
                    AddGraphToControl(targetGraphView, item);
                    target = target + 1;
                }
                else if ((int)wTyp != target)
                {
                    target = target + 1;
                }
            }
            // The list row is moved only if the index actually changed. Both the source and
            // destination views are then resynchronised with the list order.
            if ((int)wTyp != target)
            {
                MoveListItem((CListCtrlEx*)listCtrl, (int)wTyp, target);
                if (sourceGraphView != null)
                {
                    SyncGraphViewItems(view, sourceGraphView);
                }
                if (destination != null)
                {
                    SyncGraphViewItems(view, destination);
                }
            }
        }
        if (movedGraphView != null)
        {
            SetListItemState(listCtrl, (int)wTyp, 2u, 2u);
        }
        // Every call that passed the early exits relayouts and repaints, and returns 1.
        UpdateTrendLayout(view);
        RedrawWindow(*(int*)((nint)view + 32), 0, 0, 261u);
        return 1;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool RemoveTrendItem(CTrendVw* view, CTrendVwItem* a_pItem)
    {
        // Offset 280 holds an object list whose head node pointer is at offset 284. Each node
        // keeps its next pointer at offset 0 and its data at offset 8.
        __POSITION* position = (__POSITION*)(*(int*)((nint)view + 284));
        while (position != null)
        {
            __POSITION* current = position;
            CObList.CNode* node = (CObList.CNode*)position;
            // The next pointer is read before RemoveListAt frees the current node. Only the first
            // node holding the pointer is removed; returns false if none matches.
            position = (__POSITION*)(*(int*)position);
            if (*(int*)((nint)node + 8) == (nint)a_pItem)
            {
                RemoveListAt((CObList*)((nint)view + 280), current);
                return true;
            }
        }
        return false;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool RemoveGraphView(CTrendVw* view, CGraphViewObj* a_pItem)
    {
        // Same search-and-remove as RemoveTrendItem, over the graph view list at offset 508 with
        // its head at 512.
        __POSITION* position = (__POSITION*)(*(int*)((nint)view + 512));
        while (position != null)
        {
            __POSITION* current = position;
            CObList.CNode* node = (CObList.CNode*)position;
            position = (__POSITION*)(*(int*)position);
            if (*(int*)((nint)node + 8) == (nint)a_pItem)
            {
                RemoveListAt((CObList*)((nint)view + 508), current);
                return true;
            }
        }
        return false;
    }

    internal static unsafe void CopyItemsTo(CTrendVw* view, ObjectListCopy* a_list)
    {
        // The destination list is emptied first. CollectItems is then called for every trend item
        // data pointer with the value 32, each adding into a_list.
        ClearList((CObList*)a_list);
        __POSITION* position = (__POSITION*)(*(int*)((nint)view + 284));
        while (position != null)
        {
            CObList.CNode* node = (CObList.CNode*)position;
            position = (__POSITION*)(*(int*)position);
            CollectItems(*(int*)((nint)node + 8), 32u, (CObList*)a_list);
        }
    }

    internal static unsafe int FindGraphViewIndex(CTrendVw* view, CGraphViewObj* a_pGraphViewObj)
    {
        if (a_pGraphViewObj == null)
        {
            return -1;
        }
        // Scans every row of the embedded list control (LVM_GETITEMCOUNT) in order. Returns the
        // first row whose data is this graph view, and -1 for null or when no row matches.
        int count = SendMessageW(*(int*)((nint)view + 388), 4100u, 0u, 0);
        CListCtrl* listCtrl = (CListCtrl*)((nint)view + 356);
        CRuntimeClass* graphViewClass = GetGraphViewObjClass();
        for (int index = 0; index < count; index++)
        {
            uint itemData = GetListItemData(listCtrl, index);
            if ((nint)AfxDynamicDownCast(graphViewClass, (CObject*)itemData) == (nint)a_pGraphViewObj)
            {
                return index;
            }
        }
        return -1;
    }

    internal static unsafe void eventHandler_ValuesModeChanged(object sender, System.EventArgs e)
    {
        // Posts message 1237 to the parent window of the chart control that raised the event.
        System.IntPtr handle = ((System.Windows.Forms.Control)(IXRIRIO.CalvoTo.CIGfTVControl)sender).Handle;
        PostMessageW(GetParent(handle.ToInt32()), 1237u, 0u, 0);
    }

    internal static unsafe int PreCreateTrendWindow(CTrendVw* view, tagCREATESTRUCTW* cs)
    {
        *(int*)((nint)cs + 32) = *(int*)((nint)cs + 32) | 33554432;
        return BasePreCreateWindow((CControlBar*)view, cs);
    }

    internal static unsafe void ToggleLegend(CTrendVw* view)
    {
        CFrameWnd* frame = GetParentFrame((CWnd*)view);
        // The byte at offset 352 is the legend flag. The frame gets message 1234 carrying the new
        // state, the opposite of the current one, before the flag is flipped.
        uint showLegend = 1u;
        if (*(byte*)((nint)view + 352) != 0)
        {
            showLegend = 0u;
        }
        SendMessageW(*(int*)((nint)frame + 32), 1234u, showLegend, 0);
        byte legendVisible = (byte)(*(byte*)((nint)view + 352) == 0 ? 1 : 0);
        *(byte*)((nint)view + 352) = legendVisible;
        // The flipped flag is applied to the chart control of the graph view stored at offset 344,
        // and the layout is then recalculated.
        GetControl((CGraphViewObj*)(*(int*)((nint)view + 344))).layoutManager.showLegend = legendVisible != 0;
        UpdateTrendLayout(view);
    }

    internal static unsafe void ToggleEmptyState(CTrendVw* view)
    {
        // Offset 316 holds the list binding. An empty binding triggers InitEmptyState; otherwise
        // the binding is reset.
        ATL.ListControlBinding* binding = (ATL.ListControlBinding*)((nint)view + 316);
        if (IsBindingEmpty(binding))
        {
            InitEmptyState(view);
        }
        else
        {
            ResetBinding(binding);
        }
    }

    internal static unsafe __POSITION* AddGraphViewTail(ObjectListRef2* list, CGraphViewObj* newElement)
    {
        return AddTailToList((CObList*)list, (CObject*)newElement);
    }

    internal static unsafe CGraphViewObj** GetPointerData(ObjectListCursor* cursor)
    {
        // Offset 4 of the cursor holds the current node, and the element lives 8 bytes into that
        // node.
        return (CGraphViewObj**)(*(int*)((nint)cursor + 4) + 8);
    }

    internal static unsafe CGraphViewObj** GetNextPointerElement(ObjectListCursor* cursor, __POSITION** rPosition)
    {
        // A null position throws an invalid-argument exception. Otherwise the position moves to
        // the next node, and the address of the current node's data is returned.
        CObList.CNode* node = (CObList.CNode*)(*(int*)rPosition);
        if (node == null)
        {
            AfxThrowInvalidArgException();
        }
        *(int*)rPosition = *(int*)node;
        return (CGraphViewObj**)((nint)node + 8);
    }

    internal static unsafe void SetStringAt(CStringArray* array, int nIndex, char* newElement)
    {
        // Valid indexes run from 0 to the size at offset 8 minus one. Elements are 4 bytes from
        // the data pointer at offset 4, so index 2 writes at data plus 8. Any other index throws.
        if (nIndex >= 0 && nIndex < *(int*)((nint)array + 8))
        {
            AssignString(nIndex * 4 + *(int*)((nint)array + 4), newElement);
        }
        else
        {
            AfxThrowInvalidArgException();
        }
    }

    internal static unsafe CObject* CreateTrendItem()
    {
        // Same allocate-and-construct pattern as CreateTreeView, with a 76-byte trend item.
        CTrendVwItem* memory = (CTrendVwItem*)OperatorNew(76u);
        bool constructed = false;
        CTrendVwItem* item;
        try
        {
            if (memory != null)
            {
                item = ConstructTrendItem(memory);
            }
            else
            {
                item = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&ReleaseAllocation), (void*)memory);
            }
        }
        return (CObject*)item;
    }

    internal static unsafe CRuntimeClass* GetTrendItemRuntimeClass()
    {
        return GetTrendItemThisClass();
    }

    internal static unsafe void InitTrendItemClass()
    {
        AfxClassInit(GetTrendItemClass());
    }

    internal static unsafe IXRIRIO.CalvoTo.CLineGraph GetLineGraph(CTrendVwItem* item)
    {
        nint handle;
        System.Runtime.InteropServices.GCHandle gcHandle;

        // Offset 64 of a trend item holds the GCHandle to its managed line graph, shared by the
        // point helpers below.
        handle = new System.IntPtr(*(int*)((nint)item + 64));
        gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
        return (IXRIRIO.CalvoTo.CLineGraph)gcHandle.Target;
    }

    internal static unsafe void AddGraphPoint(CTrendVwItem* item, IXRIRIO.CalvoTo.CGraphPoint a_graphPoint)
    {
        nint handle;
        System.Runtime.InteropServices.GCHandle gcHandle;

        handle = new System.IntPtr(*(int*)((nint)item + 64));
        gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
        ((IXRIRIO.CalvoTo.CGraph)gcHandle.Target).points.Add(a_graphPoint);
    }

    internal static unsafe void ClearGraphPoints(CTrendVwItem* item)
    {
        nint handle;
        System.Runtime.InteropServices.GCHandle gcHandle;
        // Does nothing when the int at offset 24 is zero. Otherwise the native point buffer count
        // at offset 16 is reset, if a buffer exists, and the managed points are cleared too.
        if (*(int*)((nint)item + 24) != 0)
        {
            if (GetPointBuffer(item) != null)
            {
                *(int*)((nint)GetPointBuffer(item) + 16) = 0;
            }
            handle = new System.IntPtr(*(int*)((nint)item + 64));
            gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
            ((IXRIRIO.CalvoTo.CGraph)gcHandle.Target).points.Clear();
        }
    }

    internal static unsafe void SortGraphPoints(CTrendVwItem* item)
    {
        nint handle;
        System.Runtime.InteropServices.GCHandle gcHandle;
        handle = new System.IntPtr(*(int*)((nint)item + 64));
        gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
        ((IXRIRIO.CalvoTo.CGraph)gcHandle.Target).points.Sort((System.Collections.Generic.IComparer<IXRIRIO.CalvoTo.CGraphPoint>)new CGraphPointComparer());
    }

    internal static unsafe void SetPointDrawStyle(CTrendVwItem* item, int a_nDrawState)
    {
        nint handle = new System.IntPtr(*(int*)((nint)item + 64));
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
        IXRIRIO.CalvoTo.CLineGraph lineGraph = (IXRIRIO.CalvoTo.CLineGraph)gcHandle.Target;
        // 2 draws points only and 3 draws circles; 1 and every other value draw no point marks.
        switch (a_nDrawState)
        {
            case 1:
                lineGraph.drawPointStyle = IXRIRIO.CalvoTo.TDrawPointStyles.None;
                break;
            case 2:
                lineGraph.drawPointStyle = IXRIRIO.CalvoTo.TDrawPointStyles.PointsOnly;
                break;
            case 3:
                lineGraph.drawPointStyle = IXRIRIO.CalvoTo.TDrawPointStyles.Circle;
                break;
            default:
                lineGraph.drawPointStyle = IXRIRIO.CalvoTo.TDrawPointStyles.None;
                break;
        }
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcHandle(GcHandleRef* reference)
    {
        nint handle;
        System.Runtime.InteropServices.GCHandle gcHandle;
        handle = new System.IntPtr(*(int*)reference);
        gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
        // The handle is freed and the stored value zeroed. A second call then fails converting
        // zero instead of freeing a stale handle.
        gcHandle.Free();
        *(int*)reference = 0;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool AssignTroFileTarget(CTroFile* file)
    {
        nint handle;

        // Stores a newly created managed file object as the target of the existing GCHandle at
        // offset 4. Any previous target is dropped from the handle, and the method always returns
        // true.
        IXRIRIO.TroFileManager.CTroFile troFile = new IXRIRIO.TroFileManager.CTroFile();

        handle = new System.IntPtr(*(int*)((nint)file + 4));
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
        gcHandle.Target = (object)troFile;
        return true;
    }

    internal static unsafe CTroHeaderData* CreateHeaderDataCopy(CTroFile* file)
    {
        // Allocates a 4-byte wrapper holding one handle and constructs it from the managed file's
        // header data. If construction throws, the raw memory is released with OperatorDelete.
        CTroHeaderData* memory = (CTroHeaderData*)OperatorNew(4u);
        bool constructed = false;
        CTroHeaderData* headerData;
        try
        {
            if (memory != null)
            {
                nint handle = new System.IntPtr(*(int*)((nint)file + 4));
                System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
                IXRIRIO.TroFileManager.CTroFile troFile = (IXRIRIO.TroFileManager.CTroFile)gcHandle.Target;
                headerData = ConstructHeaderData(memory, troFile.headerData);
            }
            else
            {
                headerData = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                OperatorDelete((void*)memory);
            }
        }
        return headerData;
    }

    internal static unsafe CTroProjectData* CreateProjectDataCopy(CTroFile* file)
    {
        // Same pattern as CreateHeaderDataCopy, for the managed file's project data.
        CTroProjectData* memory = (CTroProjectData*)OperatorNew(4u);
        bool constructed = false;
        CTroProjectData* projectData;
        try
        {
            if (memory != null)
            {
                nint handle = new System.IntPtr(*(int*)((nint)file + 4));
                System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
                IXRIRIO.TroFileManager.CTroFile troFile = (IXRIRIO.TroFileManager.CTroFile)gcHandle.Target;
                projectData = ConstructProjectData(memory, troFile.projectData);
            }
            else
            {
                projectData = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                OperatorDelete((void*)memory);
            }
        }
        return projectData;
    }

    internal static unsafe CTroParameterData* CreateParameterDataCopy(CTroFile* file)
    {
        // Same pattern as CreateHeaderDataCopy, for the managed file's parameter data.
        CTroParameterData* memory = (CTroParameterData*)OperatorNew(4u);
        bool constructed = false;
        CTroParameterData* parameterData;
        try
        {
            if (memory != null)
            {
                nint handle = new System.IntPtr(*(int*)((nint)file + 4));
                System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
                IXRIRIO.TroFileManager.CTroFile troFile = (IXRIRIO.TroFileManager.CTroFile)gcHandle.Target;
                parameterData = ConstructParameterData(memory, troFile.parameterData);
            }
            else
            {
                parameterData = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                OperatorDelete((void*)memory);
            }
        }
        return parameterData;
    }

    internal static unsafe IXRIRIO.TroFileManager.CTroFile GetTroFile(TroFileHandle* fileHandle)
    {
        nint handle;
        System.Runtime.InteropServices.GCHandle gcHandle;
        handle = new System.IntPtr(*(int*)fileHandle);
        gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
        return (IXRIRIO.TroFileManager.CTroFile)gcHandle.Target;
    }

    internal static unsafe int GetFileVersion(CTroHeaderData* headerData)
    {
        nint handle;
        System.Runtime.InteropServices.GCHandle gcHandle;

        // The header wrapper's only field is the GCHandle to the managed header data.
        handle = new System.IntPtr(*(int*)headerData);
        gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
        return ((IXRIRIO.TroFileManager.CTroHeaderData)gcHandle.Target).fileVersion;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcHandleTwo(GcHandleRefTwo* reference)
    {
        nint handle;
        System.Runtime.InteropServices.GCHandle gcHandle;
        handle = new System.IntPtr(*(int*)reference);
        gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
        gcHandle.Free();
        *(int*)reference = 0;
    }

    internal static unsafe int GetParameterCount(CTroParameterData* parameterData)
    {
        nint handle;
        System.Runtime.InteropServices.GCHandle gcHandle;
        // The parameter wrapper's only field is the GCHandle to the managed parameter data, whose
        // count is returned as is.
        handle = new System.IntPtr(*(int*)parameterData);
        gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
        return ((IXRIRIO.TroFileManager.CTroParameterData)gcHandle.Target).count;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcHandleThree(GcHandleRefThree* reference)
    {
        nint handle;
        System.Runtime.InteropServices.GCHandle gcHandle;
        handle = new System.IntPtr(*(int*)reference);
        gcHandle = (System.Runtime.InteropServices.GCHandle)handle;
        gcHandle.Free();
        *(int*)reference = 0;
    }
}
