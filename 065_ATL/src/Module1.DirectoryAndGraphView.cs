internal partial class Module1
{
    /// <summary>
    /// Reads the 32-bit value in the slot as a GCHandle, frees it, then writes 0 into the slot so
    /// it reads as empty afterwards; GetDeviceModule reads the same slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeHandle(DeviceModuleHandle* handle)
    {nint pointer = new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        gcHandle.Free();
        *(int*)handle = 0;}

    /// <summary>
    /// Rebuilds the GCHandle from the 32-bit value in the slot and casts its target, so the slot
    /// must hold a live handle whose object is a CBaseDeviceModule or the cast throws
    /// InvalidCastException.
    /// </summary>
    internal static unsafe IXRIRIO.DeviceModule.CBaseDeviceModule GetDeviceModule(DeviceModuleHandle* handle)
    {nint pointer = new System.IntPtr(*(int*)handle);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (IXRIRIO.DeviceModule.CBaseDeviceModule)gcHandle.Target;}

    /// <summary>
    /// The int at offset 4 of an item is read as the pointer to its directory.
    /// </summary>
    internal static unsafe CDirectoryObj* GetDirectory(CItemObj* item)
    {return (CDirectoryObj*)*(int*)((nint)item + 4);}

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ContainsItemList(CItemObj* item, uint flags, CObList* list)
    {return false;}

    internal static unsafe void BindDataTable(CItemObj* item, IXRIRIO.TurboDataSet.CTurboDataTable table)
    {}

    /// <summary>
    /// Allocates 96 bytes and constructs them. A failed allocation returns null without
    /// constructing anything. If the constructor throws, the raw memory goes to DeleteObject and
    /// the exception is rethrown, so no half-built object is left behind.
    /// </summary>
    internal static unsafe CObject* CreateDirectoryData()
    {CDirectoryDataObj* data = (CDirectoryDataObj*)@new(96u);
        if (data == null)
        {return null;}

        try
        {return (CObject*)ConstructDirectoryData(data);}
        catch
        {DeleteObject((void*)data);
            throw;}}

    /// <summary>
    /// Hands back the item runtime class rather than a class of its own.
    /// </summary>
    internal static unsafe CRuntimeClass* GetDirectoryDataClass()
    {return GetItemObjClass();}

    internal static unsafe void InitDirectoryDataClass()
    {AfxClassInit(DirectoryDataRuntimeClass());}

    internal static unsafe void RemoveDataEntry(CDirectoryDataObj* data)
    {int index = *(int*)((nint)data + 84);
        if (index >= 0)
        {ManagerRemoveEntry(GetDataManager(), index);}}

    internal static unsafe void UpdateDataEntry(CDirectoryDataObj* data, ParameterList* a_listData)
    {int index = *(int*)((nint)data + 84);
        if (index >= 0)
        {ManagerUpdateEntry(GetDataManager(), index, a_listData);}}

    internal static unsafe void DeleteDataEntry(CDirectoryDataObj* data)
    {int index = *(int*)((nint)data + 84);
        if (index >= 0)
        {ManagerDeleteEntry(GetDataManager(), index);}}

    internal static unsafe void SetFileBinding(CDirectoryDataObj* data, CTroFile* a_pFile)
    {if (*(int*)((nint)data + 84) >= 0)
        {IXRIRIO.TroFileManager.CTroFile file;
            // The native file wrapper holds a GC handle at offset 4, and its target is the managed
            // file passed to the manager; it is resolved only when an entry exists.
            nint pointer = new System.IntPtr(*(int*)((nint)a_pFile + 4));
            System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
            file = (IXRIRIO.TroFileManager.CTroFile)gcHandle.Target;
            ManagerSetFile(GetDataManager(), *(int*)((nint)data + 84), file);}}

    internal static unsafe void ClearFileBinding(CDirectoryDataObj* data, CTroFile* a_file)
    {if (*(int*)((nint)data + 84) >= 0)
        {IXRIRIO.TroFileManager.CTroFile file;
            // Resolves the managed file the same way as SetFileBinding before the manager unbinds
            // it.
            nint pointer = new System.IntPtr(*(int*)((nint)a_file + 4));
            System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
            file = (IXRIRIO.TroFileManager.CTroFile)gcHandle.Target;
            ManagerClearFile(GetDataManager(), *(int*)((nint)data + 84), file);}}

    internal static unsafe void SetDataSetBinding(CDirectoryDataObj* data, IXRIRIO.TurboDataSet.CTurboDataSet a_dataSet)
    {int index = *(int*)((nint)data + 84);
        if (index >= 0)
        {ManagerSetDataSet(GetDataManager(), index, a_dataSet);}}

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool HasDataEntry(CDirectoryDataObj* data)
    {int index;
        // With no entry the answer stays false, and the manager is not asked.
        bool result = false;
        index = *(int*)((nint)data + 84);
        if (index >= 0)
        {result = ManagerHasEntry(GetDataManager(), index);}

        return result;}

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryReadData(CDirectoryDataObj* data, ParameterList* a_listData)
    {int index = *(int*)((nint)data + 84);
        // With no entry this reports true without reading anything, the opposite default to
        // HasDataEntry.
        if (index < 0)
        {return true;}

        return ManagerReadData(GetDataManager(), index, a_listData);}

    internal static unsafe void SetOnlineState(CDirectoryDataObj* data, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool a_bOnline)
    {int index = *(int*)((nint)data + 84);
        if (index >= 0)
        {ManagerSetOnline(GetDataManager(), index, a_bOnline);}}

    internal static unsafe void ReleaseEntry(CDirectoryDataObj* data)
    {int index = *(int*)((nint)data + 84);
        if (index >= 0)
        {ManagerReleaseEntry(GetDataManager(), index);}}

    internal static unsafe int GetEntryIndex(CDirectoryDataObj* data)
    {int result = 0;
        int index = *(int*)((nint)data + 84);
        if (index >= 0)
        {result = ManagerGetIndex(GetDataManager(), index);}

        return result;}

    /// <summary>
    /// The signed int at offset 8 is returned bit for bit as unsigned.
    /// </summary>
    internal static unsafe uint GetItemId(CItemObj* item)
    {return (uint)(*(int*)((nint)item + 8));}

    internal static unsafe int GetItemFlags(CItemObj* item)
    {return *(int*)((nint)item + 24);}

    internal static unsafe void SetMenuFlags(CDirectoryDataObj* data, uint nMenuFlags)
    {*(int*)((nint)data + 56) = (int)nMenuFlags;}

    /// <summary>
    /// Writes a single byte at offset 468, so neighbouring bytes are untouched.
    /// </summary>
    internal static unsafe void SetDocFlag(CUBODoc* doc, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool a_bSet)
    {*(bool*)((nint)doc + 468) = a_bSet;}

    /// <summary>
    /// Follows the CreateDirectoryData pattern with a 120-byte block.
    /// </summary>
    internal static unsafe CObject* CreateDirectory()
    {CDirectoryObj* directory = (CDirectoryObj*)@new(120u);
        if (directory == null)
        {return null;}

        try
        {return (CObject*)ConstructDirectory(directory);}
        catch
        {DeleteObject((void*)directory);
            throw;}}

    internal static unsafe CRuntimeClass* GetDirectoryClass()
    {return GetItemObjClass();}

    internal static unsafe void InitDirectoryClass()
    {AfxClassInit(DirectoryRuntimeClass());}

    internal static unsafe void DisposeGrList(ItemObjectList* list)
    {DestroyObList((CObList*)list);}

    internal static unsafe void DisposeGsList(ChildItemList* list)
    {DestroyObList((CObList*)list);}

    /// <summary>
    /// Appends the item to the list embedded at offset 92 of the directory. The result is 1 on
    /// every path.
    /// </summary>
    internal static unsafe int AddItemToDirectory(CDirectoryObj* directory, CItemObj* pParam)
    {AddTail((CObList*)((nint)directory + 92), (CObject*)pParam);
        return 1;}

    internal static unsafe int GetDefaultCount(CDirectoryObj* directory)
    {return 0;}

    internal static unsafe uint GetDirectoryIcon(CDirectoryObj* directory)
    {int icon;
        // The int at offset 48 picks the icon id: 205 when it is zero, 203 otherwise.
        if (*(int*)((nint)directory + 48) == 0)
        {icon = 205;}
        else
        {icon = 203;}

        return (uint)icon;}

    internal static unsafe void ChangeItemFlags(CDirectoryObj* directory, uint dwRemove, uint dwAdd)
    {SetItemFlags((CItemObj*)directory, dwRemove, dwAdd);}

    internal static unsafe CItemObj* RemoveAtPosition(CDirectoryObj* directory, __POSITION** pos, int nFlag)
    {CObList.CNode* node = (CObList.CNode*)*(int*)pos;
        if (node == null)
        {AfxThrowInvalidArgException();}

        *(int*)pos = *(int*)node;
        int item = *(int*)((nint)node + 8);
        *(int*)pos = (int)NextItemPosition(directory, pos, nFlag);
        return (CItemObj*)item;}

    internal static unsafe int GetPrintRowCount(CDirectoryObj* directory, CDC* a_pDC, CPrintColumns* a_columns)
    {int rows, lineHeight, halfHeight, printMode;
        // The row count starts from the printed column rows plus 2. In the detail modes it adds
        // half the usable page height in line units, rounded up, plus 1. Example: usable height
        // 1000, line height 30, 5 column rows gives 7, then 500 / 30 = 16 for 23, remainder 20 for
        // 24, and plus 1 for 25.
        int usableHeight = GetUsableHeight(GetPrintManager());
        rows = PrintItemColumns((CItemObj*)directory, a_pDC, a_columns) + 2;
        printMode = *(int*)((nint)GetPrintManager() + 48);
        // && binds tighter than ||, so print mode 4 qualifies on its own, while mode 3 also needs
        // the int at offset 32 of the print manager to be nonzero.
        if (*(int*)((nint)GetPrintManager() + 32) != 0 && printMode == 3 || printMode == 4)
        {if (HasPrintDetails(directory))
            {halfHeight = usableHeight / 2;
                lineHeight = *(int*)((nint)GetPrintManager() + 92);
                rows = halfHeight / lineHeight + rows;
                if (halfHeight % lineHeight != 0)
                {rows = rows + 1;}

                rows = rows + 1;}}

        int result;
        // The result is never below 1.
        if (rows > 1)
        {result = rows;}
        else
        {result = 1;}

        return result;}

    internal static unsafe void ReleaseItemHandle(CDirectoryObj* directory)
    {uint data = (uint)(*(int*)((nint)directory + 76));
        if (data != 0)
        {RemoveDataEntry((CDirectoryDataObj*)data);}}

    internal static unsafe void DisposeDataList(ParameterList* list)
    {DestroyObList((CObList*)list);}

    internal static unsafe void DisposeParamList(ParameterDataList* list)
    {DestroyObList((CObList*)list);}

    internal static unsafe void DeleteItemHandle(CDirectoryObj* directory)
    {uint data = (uint)(*(int*)((nint)directory + 76));
        // Mirrors ReleaseItemHandle but deletes the manager entry instead of removing it.
        if (data != 0)
        {DeleteDataEntry((CDirectoryDataObj*)data);}}

    /// <summary>
    /// Returns the head element of the list.
    /// </summary>
    internal static unsafe CParameterData* GetParameterData(ParameterDataList* list)
    {return (CParameterData*)GetHead((CObList*)list);}

    internal static unsafe __POSITION* AddDirectoryData(DataObjectList* list, CDirectoryDataObj* newElement)
    {return AddTail((CObList*)list, (CObject*)newElement);}

    internal static unsafe __POSITION* AddCommunicationEvent(CommunicationEventList* list, CSdcCommunicationEvent* newElement)
    {return AddTail((CObList*)list, (CObject*)newElement);}

    /// <summary>
    /// Offset 32 of a window object holds its window handle, as for the other CWnd, CDialog and
    /// list wrappers here.
    /// </summary>
    internal static unsafe int SendWindowMessage(CWnd* window, uint message, uint wParam, int lParam)
    {return SendMessageW(*(int*)((nint)window + 32), message, wParam, lParam);}

    internal static unsafe void FillRectangle(CDC* dc, tagRECT* lpRect, CBrush* pBrush)
    {void* brushHandle;
        // A null brush passes a null handle; otherwise the brush handle at offset 4 is used,
        // together with the device context handle at offset 4 of the DC.
        if (pBrush == null)
        {brushHandle = null;}
        else
        {brushHandle = (void*)*(int*)((nint)pBrush + 4);}

        FillRect(*(int*)((nint)dc + 4), lpRect, (HBRUSH__*)brushHandle);}

    internal static unsafe int UnrealizeGdiObject(CGdiObject* gdiObject)
    {return UnrealizeObject(*(int*)((nint)gdiObject + 4));}

    internal static unsafe int CreateSolidBrushObject(CBrush* brush, uint crColor)
    {return AttachGdiObject((CGdiObject*)brush, (void*)CreateSolidBrush(crColor));}

    /// <summary>
    /// Negates both amounts, so a positive x and y shrink the rectangle on every side.
    /// </summary>
    internal static unsafe void ShrinkRect(CRect* rect, int x, int y)
    {InflateRect((tagRECT*)rect, -x, -y);}

    /// <summary>
    /// Passes left, top, right and bottom, the four ints of the rectangle in order.
    /// </summary>
    internal static unsafe int DrawRectangle(CDC* dc, tagRECT* lpRect)
    {return Rectangle(*(int*)((nint)dc + 4), *(int*)lpRect, *(int*)((nint)lpRect + 4), *(int*)((nint)lpRect + 8), *(int*)((nint)lpRect + 12));}

    internal static unsafe void InflateRectangle(CRect* rect, int x, int y)
    {InflateRect((tagRECT*)rect, x, y);}

    internal static unsafe int PostWindowMessage(CWnd* window, uint message, uint wParam, int lParam)
    {return PostMessageW(*(int*)((nint)window + 32), message, wParam, lParam);}

    internal static unsafe int CopyHelpText(CdotNetException* exception, char* lpszError, uint nMaxError, uint* pnHelpContext)
    {CdotNetException* message = (CdotNetException*)((nint)exception + 8);
        // Copies only when the text plus its terminator fits. Example: with nMaxError 10, length 9
        // is copied and 1 returned, while length 10 returns 0 and the buffer is left untouched.
        if (GetStringLength((ATL.ListControlBinding*)message) >= (int)nMaxError)
        {return 0;}

        wcscpy_s(lpszError, nMaxError, GetStringBuffer((ATL.ListControlBinding*)message));
        return 1;}

    internal static unsafe void DoEditArrayDataExchange(CEditArrayDlg* dialog, CDataExchange* pDX)
    {DDX_Text(pDX, 1000, (ATL.NativeRef*)((nint)dialog + 116));
        DDX_Text(pDX, 1001, (ATL.NativeRef*)((nint)dialog + 120));
        DDX_Control(pDX, 1004, (CWnd*)((nint)dialog + 136));
        DDX_Text(pDX, 1004, (ATL.NativeRef*)((nint)dialog + 232));}

    internal static unsafe AFX_MSGMAP* GetEditArrayMessageMap(CEditArrayDlg* dialog)
    {return EditArrayMessageMap();}

    internal static unsafe AFX_MSGMAP* GetEditDataMessageMap(CEditDataDlg* dialog)
    {return EditDataMessageMap();}

    internal static unsafe CRuntimeClass* GetDialogClass()
    {return GetBaseDialogClass();}

    internal static unsafe void DoEventProgressDataExchange(CEventProgressDlg* dialog, CDataExchange* pDX)
    {DDX_Control(pDX, 1006, (CWnd*)((nint)dialog + 128));
        DDX_Control(pDX, 1057, (CWnd*)((nint)dialog + 212));
        DDX_Check(pDX, 1048, (int*)((nint)dialog + 296));}

    internal static unsafe AFX_MSGMAP* GetEventProgressMessageMap(CEventProgressDlg* dialog)
    {return EventProgressMessageMap();}

    internal static unsafe void OnEventProgressEmpty(CEventProgressDlg* dialog)
    {}

    /// <summary>
    /// Posts to the window held at offset 116 the message number stored at offset 120, with zero
    /// parameters.
    /// </summary>
    internal static unsafe void PostProgressMessage(CEventProgressDlg* dialog)
    {PostMessageW(*(int*)((nint)dialog + 116), (uint)(*(int*)((nint)dialog + 120)), 0u, 0);}

    internal static unsafe void ResetProgress(CEventProgressDlg* dialog)
    {SendMessageW(*(int*)((nint)dialog + 244), 388u, 0u, 0);
        SendMessageW(*(int*)((nint)dialog + 160), 1026u, 0u, 0);
        *(int*)((nint)dialog + 124) = 0;}

    internal static unsafe int HandleProgressCommand(CEventProgressDlg* dialog, uint wTyp, int lParam)
    {if (wTyp != 3)
        {return 0;}

        EndDialog((CDialog*)dialog, 2);
        return 0;}

    internal static unsafe void SetProgressPosition(CEventProgressDlg* dialog, int a_nPos)
    {if (*(int*)((nint)dialog + 32) != 0)
        {SendMessageW(*(int*)((nint)dialog + 160), 1026u, (uint)a_nPos, 0);}}

    internal static unsafe int RedrawWindowRegion(CWnd* window, tagRECT* lpRectUpdate, CRgn* prgnUpdate, uint flags)
    {void* regionHandle;
        // Null region handling matches FillRectangle: no region object means a null region handle.
        if (prgnUpdate == null)
        {regionHandle = null;}
        else
        {regionHandle = (void*)*(int*)((nint)prgnUpdate + 4);}

        return RedrawWindow(*(int*)((nint)window + 32), lpRectUpdate, (HRGN__*)regionHandle, flags);}

    internal static unsafe void DoFilenameSettingsDataExchange(CFilenameSettingsDlg* dialog, CDataExchange* pDX)
    {DDX_Text(pDX, 1002, (ATL.NativeRef*)((nint)dialog + 144));
        DDX_Text(pDX, 1004, (ATL.NativeRef*)((nint)dialog + 148));
        DDX_Control(pDX, 1057, (CWnd*)((nint)dialog + 164));}

    internal static unsafe AFX_MSGMAP* GetFilenameSettingsMessageMap(CFilenameSettingsDlg* dialog)
    {return FilenameSettingsMessageMap();}

    internal static unsafe void ApplyFilenameSettings(CFilenameSettingsDlg* dialog)
    {SaveFilenameSettings(dialog);}

    /// <summary>
    /// Wraps the font handle that the window returns for message 49.
    /// </summary>
    internal static unsafe CFont* GetWindowFont(CWnd* window)
    {return (CFont*)FontFromHandle(SendMessageW(*(int*)((nint)window + 32), 49u, 0u, 0));}

    internal static unsafe void ResetCheckListBox(CCheckListBox* listBox)
    {ResetListContent((CListBox*)listBox);}

    internal static unsafe CRuntimeClass* GetCheckListClass()
    {return GetBaseDialogClass();}

    internal static unsafe AFX_MSGMAP* GetGraphViewMessageMap(CGraphViewDlg* dialog)
    {return GraphViewMessageMap();}

    internal static unsafe void SetTrendItemId(CTrendVwItem* item, int a_nID)
    {*(int*)((nint)item + 60) = a_nID;}

    internal static unsafe void DisposeHcList(ObjectListRef* list)
    {DestroyObList((CObList*)list);}

    internal static unsafe void DisposeHdList(ObjectListIterator* list)
    {DestroyObList((CObList*)list);}

    /// <summary>
    /// Follows the same allocate, construct and delete-on-throw pattern with a 60-byte block.
    /// </summary>
    internal static unsafe CObject* CreateGraphView()
    {CGraphViewObj* graphView = (CGraphViewObj*)@new(60u);
        if (graphView == null)
        {return null;}

        try
        {return (CObject*)ConstructGraphView(graphView);}
        catch
        {DeleteObject((void*)graphView);
            throw;}}

    internal static unsafe CRuntimeClass* GetGraphViewClass()
    {return GetBaseObjectClass();}

    internal static unsafe void InitGraphViewClass()
    {AfxClassInit(GraphViewRuntimeClass());}

    internal static unsafe void AddGraphToControl(CGraphViewObj* graphView, CTrendVwItem* a_pItem)
    {IXRIRIO.CalvoTo.CIGfTVControl control = GetControl(graphView);
        ((IXRIRIO.CalvoTo.CGraph)GetLineGraph(a_pItem)).YAxe = control.layoutManager.YAxes[0];
        GetLineGraph(a_pItem).dataLogger = true;
        // The graph array has a fixed length, so it grows by copying into an array one longer.
        // Example: two graphs are copied into a new array of three, and the new graph goes at
        // index 2.
        IXRIRIO.CalvoTo.CGraph[] graphs = new IXRIRIO.CalvoTo.CGraph[control.layoutManager.graphs.Length + 1];
        control.layoutManager.graphs.CopyTo((System.Array)graphs, 0);
        graphs[control.layoutManager.graphs.Length] = GetLineGraph(a_pItem);
        control.layoutManager.graphs = graphs;
        FitAxesToItemPoints(graphView, a_pItem);
        RecalculateAndInvalidate(graphView);
        *(int*)((nint)a_pItem + 60) = *(int*)((nint)graphView + 4);
        *(int*)((nint)a_pItem + 56) = (int)graphView;
        AddTail((CObList*)((nint)graphView + 32), (CObject*)a_pItem);}

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool RemoveGraphFromControl(CGraphViewObj* graphView, CTrendVwItem* a_pItem)
    {IXRIRIO.CalvoTo.CIGfTVControl control = GetControl(graphView);
        // Builds an array one shorter, holding every graph except the item's, in the original
        // order.
        IXRIRIO.CalvoTo.CGraph[] graphs = new IXRIRIO.CalvoTo.CGraph[control.layoutManager.graphs.Length - 1];
        int count = 0;
        for (int index = 0; index < control.layoutManager.graphs.Length; index++)
        {IXRIRIO.CalvoTo.CGraph graph = control.layoutManager.graphs[index];
            if ((object)graph != (object)GetLineGraph(a_pItem))
            {graphs[count] = graph;
                count = count + 1;}}

        control.layoutManager.graphs = graphs;
        // Offset 36 is the head of the list embedded at offset 32. The next link is read before a
        // matching node is removed, and the item's id is then reset to -1.
        __POSITION* position = (__POSITION*)*(int*)((nint)graphView + 36);
        while (position != null)
        {__POSITION* current = position;
            position = (__POSITION*)*(int*)position;
            if (*(int*)((nint)current + 8) == (nint)a_pItem)
            {RemoveAt((CObList*)((nint)graphView + 32), current);
                *(int*)((nint)a_pItem + 60) = -1;
                break;}}

        RecalculateAndInvalidate(graphView);
        // The return value is false on every path.
        return false;}

    internal static unsafe void SetGraphName(CGraphViewObj* graphView, ATL.NativeRef* a_strName)
    {AssignString((ATL.NativeRef*)((nint)graphView + 28), a_strName);
        nint pointer;
        string name = new string(GetStringBuffer((ATL.ListControlBinding*)a_strName));
        pointer = new System.IntPtr(*(int*)((nint)graphView + 24));
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        ((IXRIRIO.CalvoTo.CIGfTVControl)gcHandle.Target).layoutManager.graphName = new IXRIRIO.CalvoTo.CGraphName(name);}

    internal static unsafe IXRIRIO.CalvoTo.CIGfTVControl GetControl(CGraphViewObj* graphView)
    {nint pointer = new System.IntPtr(*(int*)((nint)graphView + 24));
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (IXRIRIO.CalvoTo.CIGfTVControl)gcHandle.Target;}

    internal static unsafe void SetAxisRange(CGraphViewObj* graphView, IXRIRIO.CalvoTo.CAxe a_axe, double a_rAbsMin, double a_rAbsMax, double a_rCurMin, double a_rCurMax)
    {if (!(a_rAbsMax <= a_rAbsMin))
        {a_axe.absoluteMin = a_rAbsMin;
            double range = a_rAbsMax - a_rAbsMin;
            a_axe.absoluteRange = range;
            a_axe.currentMin = a_rCurMin;
            a_axe.currentRange = a_rCurMax - a_rCurMin;
            a_axe.defaultMin = a_rAbsMin;
            a_axe.defaultRange = range;}}

    internal static unsafe void SetXAxisRange(CGraphViewObj* graphView, double a_rAbsMinX, double a_rAbsMaxX, double a_rCurMinX, double a_rCurMaxX)
    {IXRIRIO.CalvoTo.CIGfTVControl control;
        nint pointer = new System.IntPtr(*(int*)((nint)graphView + 24));
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        control = (IXRIRIO.CalvoTo.CIGfTVControl)gcHandle.Target;
        // Applies the range to the control's X axis.
        SetAxisRange(graphView, control.layoutManager.XAxe, a_rAbsMinX, a_rAbsMaxX, a_rCurMinX, a_rCurMaxX);}

    internal static unsafe void SetYAxisRange(CGraphViewObj* graphView, double a_rAbsMinY, double a_rAbsMaxY, double a_rCurMinY, double a_rCurMaxY)
    {IXRIRIO.CalvoTo.CIGfTVControl control;
        nint pointer = new System.IntPtr(*(int*)((nint)graphView + 24));
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        control = (IXRIRIO.CalvoTo.CIGfTVControl)gcHandle.Target;
        // Only the first Y axis is set.
        SetAxisRange(graphView, control.layoutManager.YAxes[0], a_rAbsMinY, a_rAbsMaxY, a_rCurMinY, a_rCurMaxY);}

    internal static unsafe void ComputeDataBounds(CGraphViewObj* graphView, double* a_rMinX, double* a_rMaxX, double* a_rMinY, double* a_rMaxY)
    {bool found = false;
        __POSITION* position = (__POSITION*)*(int*)((nint)graphView + 36);
        while (position != null)
        {CObList.CNode* node = (CObList.CNode*)position;
            position = (__POSITION*)*(int*)position;
            CTrendVwItem* item = (CTrendVwItem*)*(int*)((nint)node + 8);
            IXRIRIO.CalvoTo.CGraph graph = (IXRIRIO.CalvoTo.CGraph)GetLineGraph(item);
            if (!found && graph.points.Count > 0)
            {found = true;
                IXRIRIO.CalvoTo.CGraphPoint first = graph.points[0];
                *a_rMinX = first.X;
                *a_rMaxX = first.X;
                *a_rMinY = first.Y;
                *a_rMaxY = first.Y;}

            for (int index = 0; index < graph.points.Count; index++)
            {IXRIRIO.CalvoTo.CGraphPoint point = graph.points[index];
                *a_rMinX = *a_rMinX < point.X ? *a_rMinX : point.X;
                *a_rMaxX = *a_rMaxX > point.X ? *a_rMaxX : point.X;
                *a_rMinY = *a_rMinY < point.Y ? *a_rMinY : point.Y;
                *a_rMaxY = *a_rMaxY > point.Y ? *a_rMaxY : point.Y;}}

        // A zero-width X span, such as a single point, is replaced by 0 to 90. This test runs even
        // when no point was found.
        if (*a_rMaxX == *a_rMinX)
        {*a_rMinX = 0.0;
            *a_rMaxX = 90.0;}

        if (found)
        {*a_rMaxX = (*a_rMaxX - *a_rMinX) * 0.05 + *a_rMaxX;
            // The first Y axis's minimum range divided by 0.1 sets the smallest Y span before
            // margins. Example: minimumRange 1 gives 10, so Y from 5 to 15 (span 10) gets a 0.5
            // margin and ends as 4.5 to 15.5.
            double minimumRange = ((IXRIRIO.CalvoTo.CAxe)GetControl(graphView).layoutManager.YAxes[0]).minimumRange / 0.1;
            double rangeY = *a_rMaxY - *a_rMinY;
            double range = rangeY > minimumRange ? rangeY : minimumRange;
            double margin = range * 0.05;
            *a_rMinY = *a_rMinY - margin;
            *a_rMaxY = margin + *a_rMaxY;}}

    internal static unsafe void AttachToParentWindow(CGraphViewObj* graphView, HWND__* a_hParentWnd)
    {IXRIRIO.CalvoTo.CIGfTVControl control = GetControl(graphView);
        // The control's window is reparented first, its style at index -16 is replaced with a
        // fixed value, and only then is it shown.
        SetParent(control.Handle.ToInt32(), a_hParentWnd);
        SetWindowLongW(control.Handle.ToInt32(), -16, 1342177280);
        control.Show();}
}
