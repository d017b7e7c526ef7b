/*
 * Bridges native document, view, dialog and application objects with managed data. Most methods
 * read or write fields at fixed byte offsets inside native objects, so each offset must match the
 * native layout. Several of those fields hold a 32-bit GC handle that GetGcRootTarget resolves to
 * a managed object, such as a project record or a Dictionary of IDs to native pointers. Creation
 * helpers allocate raw native memory, construct into it, and release the block through an unwind
 * helper if construction throws. Dialog helpers map fixed control IDs to member offsets for data
 * exchange, and the user-level dialog must pull control values in before it updates its controls.
 */
using ATL;
using IXRIRIO.BaseTools;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

internal partial class Module1
{
  /// <summary>
  /// The integer read from native memory must hold a live handle from GCHandle.ToIntPtr; the
  /// returned object is whatever that handle keeps alive.
  /// </summary>
  private static object GetGcRootTarget(int handle)
  {
    return GCHandle.FromIntPtr(new IntPtr(handle)).Target;
  }

  /// <summary>
  /// The first int of the native project data is a handle to the managed project record. Its
  /// creation time is copied into the native CTime field by field, so anything finer than whole
  /// seconds is lost. The same CTime pointer is returned so callers can use it inline.
  /// </summary>
  internal static unsafe CTime* ReadCreationTime(CTroProjectData* projectData, CTime* time)
  {
    DateTime creationTime = ((IXRIRIO.TroFileManager.CTroProjectData) GetGcRootTarget(*(int*) projectData)).creationTime;
    ConstructTime(time, creationTime.Year, creationTime.Month, creationTime.Day, creationTime.Hour, creationTime.Minute, creationTime.Second, -1);
    return time;
  }

  /// <summary>
  /// Follows the same path as ReadCreationTime, but copies the last-modified timestamp.
  /// </summary>
  internal static unsafe CTime* ReadLastModifiedTime(CTroProjectData* projectData, CTime* time)
  {
    DateTime lastModifiedTime = ((IXRIRIO.TroFileManager.CTroProjectData) GetGcRootTarget(*(int*) projectData)).lastModifiedTime;
    ConstructTime(time, lastModifiedTime.Year, lastModifiedTime.Month, lastModifiedTime.Day, lastModifiedTime.Hour, lastModifiedTime.Minute, lastModifiedTime.Second, -1);
    return time;
  }

  /// <summary>
  /// The flag is stored only on the managed record reached through the handle, so
  /// IsConsistentDataSet reads back exactly this value.
  /// </summary>
  internal static unsafe void SetConsistentDataSet(CTroProjectData* projectData, [MarshalAs(UnmanagedType.U1)] bool a_bSet)
  {
    ((IXRIRIO.TroFileManager.CTroProjectData) GetGcRootTarget(*(int*) projectData)).consistentDataSet = a_bSet;
  }

  /// <summary>
  /// MarshalAs U1 makes the result cross to native code as a single byte.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsConsistentDataSet(CTroProjectData* projectData)
  {
    return ((IXRIRIO.TroFileManager.CTroProjectData) GetGcRootTarget(*(int*) projectData)).consistentDataSet;
  }

  internal static unsafe CTVData* ToTvData(CTVData* data) => data;

  internal static unsafe CTVHelper* ToTvHelper(CTVHelper* helper) => helper;

  internal static unsafe AFX_MSGMAP* GetAppMessageMap(CUBOApp* app) => GetAppThisMessageMap();

  /// <summary>
  /// A managed exception escaping the application run is shown in a modal error form and turned
  /// into exit code 1 instead of propagating further.
  /// </summary>
  internal static unsafe int RunWithErrorForm(CUBOApp* app)
  {
    try
    {
      return RunApp((CWinApp*) app);
    }
    catch (Exception ex)
    {
      new CUnhandeldExceptionForm(ex).ShowDialog();
      return 1;
    }
  }

  /// <summary>
  /// ExitAppInstance always runs first. The int at offset 188 then overrides its result whenever
  /// that int is positive. Example: ExitAppInstance returns 0 and the stored value is 3, so 3 is
  /// returned; a stored 0 or -2 leaves the 0.
  /// </summary>
  internal static unsafe int GetExitCode(CUBOApp* app)
  {
    int exitCode = ExitAppInstance((CWinApp*) app);
    int storedCode = *(int*) ((nint) app + 188);
    if (storedCode > 0)
      exitCode = storedCode;
    return exitCode;
  }

  /// <summary>
  /// These list types are treated as CObList, so clearing one is a plain RemoveAllObjects call.
  /// </summary>
  internal static unsafe void ClearDataObjectList(DataObjectList* list)
  {
    RemoveAllObjects((CObList*) list);
  }

  internal static unsafe void ClearDirectoryObjList(DirectoryObjList* list)
  {
    RemoveAllObjects((CObList*) list);
  }

  /// <summary>
  /// Control 1001 is bound twice, as a window at offset 324 and as text at offset 412. The
  /// direction of each exchange comes from pDX.
  /// </summary>
  internal static unsafe void DoDataExchangeAboutDlg(CAboutDlg* dialog, CDataExchange* pDX)
  {
    DDX_Control(pDX, 1001, (CWnd*) ((nint) dialog + 324));
    DDX_Text(pDX, 1000, (NativeRef*) ((nint) dialog + 408));
    DDX_Text(pDX, 1001, (NativeRef*) ((nint) dialog + 412));
    DDX_Control(pDX, 1002, (CWnd*) ((nint) dialog + 416));
  }

  internal static unsafe AFX_MSGMAP* GetAboutDlgMessageMap(CAboutDlg* dialog) => GetAboutDlgThisMessageMap();

  /// <summary>
  /// The first int holds a GC handle, which is freed and then zeroed. If bit 0 of flags is set, the
  /// native block itself is also deleted. The pointer is returned in both cases, so after a delete
  /// it must not be dereferenced.
  /// </summary>
  internal static unsafe void* FreeHeaderData(CTroHeaderData* headerData, uint flags)
  {
    GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*) headerData));
    handle.Free();
    *(int*) headerData = 0;
    if ((flags & 1u) != 0u)
      delete((void*) headerData);
    return (void*) headerData;
  }

  /// <summary>
  /// The position is an MFC list node whose first pointer is the next node and whose element
  /// pointer sits 8 bytes in. The method advances the caller's position and returns the address of
  /// the element slot. A null position throws rather than walking past the end.
  /// </summary>
  internal static unsafe CDirectoryDataObj** GetNextDirectoryData(DirectoryObjList* list, __POSITION** rPosition)
  {
    CObList.CNode* node = (CObList.CNode*) *rPosition;
    if (node == null)
      AfxThrowInvalidArgException();
    *rPosition = *(__POSITION**) node;
    return (CDirectoryDataObj**) ((nint) node + 8);
  }

  /// <summary>
  /// The count lives at offset 4 and the array base at offset 8. Example: with count 4, index 4
  /// throws, while index 2 returns the base plus two four-byte entries, which is 8 bytes past the
  /// base.
  /// </summary>
  internal static unsafe NativeRef* GetRecentFileAt(CRecentFileList* list, int nIndex)
  {
    if (nIndex < 0 || nIndex >= *(int*) ((nint) list + 4))
      AfxThrowInvalidArgException();
    return *(NativeRef**) ((nint) list + 8) + nIndex;
  }

  /// <summary>
  /// Returns an address inside the document, not a copy of the value.
  /// </summary>
  internal static unsafe NativeRef* GetDocumentExtraData(CDocument* document) => (NativeRef*) ((nint) document + 36);

  /// <summary>
  /// Like the other setters below, this is a bare store at a fixed offset with no validation and no
  /// change notification.
  /// </summary>
  internal static unsafe void SetItemSortId(CItemObj* item, int a_nSortID)
  {
    *(int*) ((nint) item + 16) = a_nSortID;
  }

  internal static unsafe void SetParamLinkTarget(CParamLink* link, CParameterObj* pItem)
  {
    *(CParameterObj**) ((nint) link + 48) = pItem;
  }

  internal static unsafe void SetDirectoryTime(CDirectoryDataObj* directory, int a_nTime)
  {
    *(int*) ((nint) directory + 92) = a_nTime;
  }

  internal static unsafe CDataTable* GetDbHelperTable(CDBHelper* helper) => *(CDataTable**) ((nint) helper + 40);

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsAddOnEnabled(CAddOnData* addOn)
  {
    // Any nonzero byte counts as enabled.
    return *(byte*) ((nint) addOn + 376) != 0;
  }

  internal static unsafe void SetAddOnSecondIndex(CAddOnData* addOn, int a_nIndex)
  {
    *(int*) ((nint) addOn + 388) = a_nIndex;
  }

  /// <summary>
  /// The first index is stored at offset 384 and the second at offset 388.
  /// </summary>
  internal static unsafe void SetAddOnFirstIndex(CAddOnData* addOn, int a_nIndex)
  {
    *(int*) ((nint) addOn + 384) = a_nIndex;
  }

  /// <summary>
  /// The 600-byte block is constructed in place. If construction throws, constructed stays false
  /// and the finally block hands the raw memory to the unwind helper before the exception
  /// continues. A null allocation yields null without any construction.
  /// </summary>
  internal static unsafe CObject* CreateUboDoc()
  {
    CUBODoc* memory = (CUBODoc*) @new(600U);
    bool constructed = false;
    CUBODoc* document;
    try
    {
      document = memory != null ? ConstructUboDoc(memory) : null;
      constructed = true;
    }
    finally
    {
      if (!constructed)
        ___CxxCallUnwindDelDtor(&DeleteUnwind, (void*) memory);
    }
    return (CObject*) document;
  }

  internal static unsafe CRuntimeClass* GetUboDocRuntimeClass() => GetUboDocClass();

  internal static unsafe AFX_MSGMAP* GetUboDocMessageMap(CUBODoc* document)
  {
    return GetUboDocThisMessageMap();
  }

  internal static unsafe void ClearParameterObjList(ParameterObjList* list)
  {
    RemoveAllObjects((CObList*) list);
  }

  internal static unsafe void ClearItemObjList(ItemObjList* list)
  {
    RemoveAllObjects((CObList*) list);
  }

  /// <summary>
  /// Three string fields, 4 bytes apart, are assigned through AssignString and the int at offset 12
  /// is copied raw, covering the struct's 16 bytes. The target is returned so assignments can
  /// chain.
  /// </summary>
  internal static unsafe TTroParameter* CopyTroParameter(TTroParameter* target, TTroParameter* source)
  {
    AssignString((NativeRef*) target, (NativeRef*) source);
    AssignString((NativeRef*) ((nint) target + 4), (NativeRef*) ((nint) source + 4));
    AssignString((NativeRef*) ((nint) target + 8), (NativeRef*) ((nint) source + 8));
    *(int*) ((nint) target + 12) = *(int*) ((nint) source + 12);
    return target;
  }

  /// <summary>
  /// The handle at offset 188 resolves to a Dictionary from parameter ID to native pointer stored
  /// as nint. An unknown ID returns null.
  /// </summary>
  internal static unsafe CParameterObj* FindParameterById(CUBODoc* document, int nID)
  {
    Dictionary<int, nint> parameters = (Dictionary<int, nint>) GetGcRootTarget(*(int*) ((nint) document + 188));
    if (parameters.ContainsKey(nID))
      return (CParameterObj*) parameters[nID];
    return null;
  }

  /// <summary>
  /// Walks the directory list from the head pointer at offset 316 and compares the int at offset 24
  /// of each directory. The first match wins, and each lookup is linear in the list length.
  /// </summary>
  internal static unsafe CDirectoryDataObj* FindDirectoryById(CUBODoc* document, int a_nID)
  {
    __POSITION* position = *(__POSITION**) ((nint) document + 316);
    while (position != null)
    {
      CObList.CNode* node = (CObList.CNode*) position;
      position = *(__POSITION**) node;
      CDirectoryDataObj* directory = *(CDirectoryDataObj**) ((nint) node + 8);
      if (*(int*) ((nint) directory + 24) == a_nID)
        return directory;
    }
    return null;
  }

  /// <summary>
  /// Negative IDs return null immediately. Lookup order is the dictionary behind offset 196, then
  /// the one behind offset 192, then a linear scan of the list at offset 260 comparing offset 12.
  /// An ID present in both dictionaries therefore resolves from the first one. Example: ID 7 found
  /// only in the list misses both dictionaries before the scan finds it.
  /// </summary>
  internal static unsafe CItemObj* FindItemById(CUBODoc* document, int nID)
  {
    if (nID < 0)
      return null;
    Dictionary<int, nint> firstItems = (Dictionary<int, nint>) GetGcRootTarget(*(int*) ((nint) document + 196));
    if (firstItems.ContainsKey(nID))
      return (CItemObj*) firstItems[nID];
    Dictionary<int, nint> secondItems = (Dictionary<int, nint>) GetGcRootTarget(*(int*) ((nint) document + 192));
    if (secondItems.ContainsKey(nID))
      return (CItemObj*) secondItems[nID];
    __POSITION* position = *(__POSITION**) ((nint) document + 260);
    while (position != null)
    {
      CObList.CNode* node = (CObList.CNode*) position;
      position = *(__POSITION**) node;
      CItemObj* item = *(CItemObj**) ((nint) node + 8);
      if (*(int*) ((nint) item + 12) == nID)
        return item;
    }
    return null;
  }

  /// <summary>
  /// The embedded DB helper at offset 372 is reset before the contents are cleared. The field at
  /// offset 160 is then zeroed; it is the one GetDirectory reads, so GetDirectory returns null
  /// after a reset. OLE contents are deleted last.
  /// </summary>
  internal static unsafe void ResetDocument(CUBODoc* document)
  {
    ResetDbHelper((CDBHelper*) ((nint) document + 372));
    ClearDocumentContents(document);
    *(int*) ((nint) document + 160) = 0;
    DeleteOleDocumentContents((COleDocument*) document);
  }

  internal static unsafe __POSITION* GetDocumentPosition(CUBODoc* document)
  {
    return *(__POSITION**) ((nint) document + 348);
  }

  /// <summary>
  /// pos is read as a list node whose element pointer sits 8 bytes in. A null position throws.
  /// </summary>
  internal static unsafe CUBOOleObj* GetOleObjectAt(CUBODoc* document, __POSITION* pos)
  {
    if (pos == null)
      AfxThrowInvalidArgException();
    return *(CUBOOleObj**) ((nint) pos + 8);
  }

  internal static unsafe CDirectoryObj* GetDirectory(CUBODoc* document)
  {
    return *(CDirectoryObj**) ((nint) document + 160);
  }

  /// <summary>
  /// Only bit 0 of the int at offset 140 is tested.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool IsDocumentFlagSet(CUBODoc* document)
  {
    return (*(int*) ((nint) document + 140) & 1) != 0;
  }

  /// <summary>
  /// Releases the handle in the holder's first int the same way FreeHeaderData does, but never
  /// deletes the holder itself. Zeroing the slot stops a later GetHandleDictionary on this holder
  /// from reaching the freed handle's target.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe void FreeHandleHolder(HandleHolder2* holder)
  {
    GCHandle handle = GCHandle.FromIntPtr(new IntPtr(*(int*) holder));
    handle.Free();
    *(int*) holder = 0;
  }

  internal static unsafe Dictionary<int, nint> GetHandleDictionary(HandleHolder2* holder)
  {
    return (Dictionary<int, nint>) GetGcRootTarget(*(int*) holder);
  }

  /// <summary>
  /// Returns the list's head object, cast to a name-level object.
  /// </summary>
  internal static unsafe CDBNameLevelObj* GetNameLevel(NameLevelList2* list)
  {
    return (CDBNameLevelObj*) GetHeadObject((CObList*) list);
  }

  /// <summary>
  /// Sets the modified flag by direct store, bypassing any setter.
  /// </summary>
  internal static unsafe void SetDocModified(CDocument* document, int bModified)
  {
    *(int*) ((nint) document + 72) = bModified;
  }

  /// <summary>
  /// Uses the same allocate, construct and unwind pattern as CreateUboDoc, with a 132-byte block
  /// and null constructor arguments.
  /// </summary>
  internal static unsafe CObject* CreateUboItem()
  {
    CUBOItem* memory = (CUBOItem*) @new(132U);
    bool constructed = false;
    CUBOItem* item;
    try
    {
      item = memory != null ? ConstructUboItem(memory, null, null) : null;
      constructed = true;
    }
    finally
    {
      if (!constructed)
        ___CxxCallUnwindDelDtor(&DeleteUnwind, (void*) memory);
    }
    return (CObject*) item;
  }

  internal static unsafe CRuntimeClass* GetItemRuntimeClass() => GetUboItemClass();

  /// <summary>
  /// Registers the item runtime class with the framework.
  /// </summary>
  internal static unsafe void InitItemClass()
  {
    AfxClassInit(UboItemRuntimeClass());
  }

  /// <summary>
  /// The object read from the archive is checked against the item runtime class. The archive is
  /// returned so reads can chain.
  /// </summary>
  internal static unsafe CArchive* LoadItem(CArchive* ar, CUBOItem** pOb)
  {
    *pOb = (CUBOItem*) ReadArchiveObject(ar, UboItemRuntimeClass());
    return ar;
  }

  /// <summary>
  /// The base client-item handler always runs first. OLE_CHANGED additionally calls OnItemChanged
  /// and then invalidates the owning OLE object stored at offset 124. State or aspect changes only
  /// invalidate, and any other code gets base handling only.
  /// </summary>
  internal static unsafe void OnItemNotification(CUBOItem* item, OLE_NOTIFICATION nCode, uint dwParam)
  {
    OnClientItemChange((COleClientItem*) item, nCode, dwParam);
    if (nCode == OLE_NOTIFICATION.OLE_CHANGED)
    {
      OnItemChanged(item);
      InvalidateOleObj(*(CUBOOleObj**) ((nint) item + 124));
    }
    else if (nCode == OLE_NOTIFICATION.OLE_CHANGED_STATE || nCode == OLE_NOTIFICATION.OLE_CHANGED_ASPECT)
    {
      InvalidateOleObj(*(CUBOOleObj**) ((nint) item + 124));
    }
  }

  internal static unsafe void SerializeItem(CUBOItem* item, CArchive* ar)
  {
  }

  internal static unsafe AFX_MSGMAP* GetItemMessageMap(CUBOItem* item) => GetItemThisMessageMap();

  /// <summary>
  /// Uses the same allocate, construct and unwind pattern, with a 36-byte block.
  /// </summary>
  internal static unsafe CObject* CreateUboOleObj()
  {
    CUBOOleObj* memory = (CUBOOleObj*) @new(36U);
    bool constructed = false;
    CUBOOleObj* oleObj;
    try
    {
      oleObj = memory != null ? ConstructUboOleObj(memory) : null;
      constructed = true;
    }
    finally
    {
      if (!constructed)
        ___CxxCallUnwindDelDtor(&DeleteUnwind, (void*) memory);
    }
    return (CObject*) oleObj;
  }

  internal static unsafe CRuntimeClass* GetOleObjRuntimeClass() => GetUboOleObjClass();

  internal static unsafe void InitOleObjClass()
  {
    AfxClassInit(UboOleObjRuntimeClass());
  }

  /// <summary>
  /// The document pointer comes from offset 20 of the OLE object. A null sender means every view of
  /// that document is notified, with hint 1 and the OLE object as the hint object.
  /// </summary>
  internal static unsafe void InvalidateOleObj(CUBOOleObj* oleObj)
  {
    UpdateAllViews(*(CUBODoc**) ((nint) oleObj + 20), null, 1, (CObject*) oleObj);
  }

  /// <summary>
  /// Uses the same allocate, construct and unwind pattern, with an 88-byte block.
  /// </summary>
  internal static unsafe CObject* CreateUboView()
  {
    CUBOView* memory = (CUBOView*) @new(88U);
    bool constructed = false;
    CUBOView* view;
    try
    {
      view = memory != null ? ConstructUboView(memory) : null;
      constructed = true;
    }
    finally
    {
      if (!constructed)
        ___CxxCallUnwindDelDtor(&DeleteUnwind, (void*) memory);
    }
    return (CObject*) view;
  }

  internal static unsafe CRuntimeClass* GetViewRuntimeClass() => GetUboViewClass();

  internal static unsafe AFX_MSGMAP* GetViewMessageMap(CUBOView* view)
  {
    return GetViewThisMessageMap();
  }

  internal static unsafe int OnViewCreate(CUBOView* view, tagCREATESTRUCTW* cs)
  {
    return ViewOnCreate((CView*) view, cs);
  }

  internal static unsafe void OnPrepareDc(CUBOView* view, CDC* pDC)
  {
  }

  /// <summary>
  /// Passes DoPreparePrinting's result straight back; nonzero lets printing proceed.
  /// </summary>
  internal static unsafe int OnPreparePrinting(CUBOView* view, CPrintInfo* pInfo)
  {
    return DoPreparePrinting((CView*) view, pInfo);
  }

  internal static unsafe void OnBeginPrinting(CUBOView* view, CDC* pDC, CPrintInfo* pInfo)
  {
  }

  internal static unsafe void OnEndPrinting(CUBOView* view, CDC* pDC, CPrintInfo* pInfo)
  {
  }

  internal static unsafe void OnPrint(CUBOView* view, CDC* pDC, CPrintInfo* pInfo)
  {
    ViewOnPrint((CView*) view, pDC, pInfo);
  }

  /// <summary>
  /// Edit 1005 exchanges text with the string at offset 116, and edit 1041 with the one at offset
  /// 120.
  /// </summary>
  internal static unsafe void DoDataExchangeUserId(CUserIdentificationDlg* dialog, CDataExchange* pDX)
  {
    DDX_Text(pDX, 1005, (NativeRef*) ((nint) dialog + 116));
    DDX_Text(pDX, 1041, (NativeRef*) ((nint) dialog + 120));
  }

  internal static unsafe AFX_MSGMAP* GetUserIdMessageMap(CUserIdentificationDlg* dialog)
  {
    return GetUserIdThisMessageMap();
  }

  /// <summary>
  /// Controls 1003 and 1004 are bound both as windows and as values. The combo string goes to
  /// offset 384 and the edit text to offset 380.
  /// </summary>
  internal static unsafe void DoDataExchangeUserLevel(CUserLevelDlg* dialog, CDataExchange* pDX)
  {
    DDX_Control(pDX, 1042, (CWnd*) ((nint) dialog + 128));
    DDX_Control(pDX, 1003, (CWnd*) ((nint) dialog + 212));
    DDX_Control(pDX, 1004, (CWnd*) ((nint) dialog + 296));
    DDX_Text(pDX, 1004, (NativeRef*) ((nint) dialog + 380));
    DDX_CBString(pDX, 1003, (NativeRef*) ((nint) dialog + 384));
  }

  internal static unsafe AFX_MSGMAP* GetUserLevelMessageMap(CUserLevelDlg* dialog) => GetUserLevelThisMessageMap();

  /// <summary>
  /// A level above 0 enables both the edit at offset 296 and the control at offset 128; otherwise
  /// both are disabled and the method returns early. When enabled, the string exchanged with
  /// control 1004 is cleared and the edit gets focus. UpdateData(0) then pushes the cleared value
  /// into the controls. Example: level 0 leaves the text untouched and both controls disabled.
  /// </summary>
  internal static unsafe void UpdateUserLevelControls(CUserLevelDlg* dialog)
  {
    int level = GetCurrentUserLevel(dialog);
    CWnd* textControl = (CWnd*) ((nint) dialog + 296);
    EnableWindow(textControl, level > 0 ? 1 : 0);
    EnableWindow((CWnd*) ((nint) dialog + 128), level > 0 ? 1 : 0);
    if (level <= 0)
      return;
    ClearBinding((ListControlBinding*) ((nint) dialog + 380));
    SetFocus(textControl);
    UpdateData((CWnd*) dialog, 0);
  }

  internal static unsafe void OnUserLevelSelChange(CUserLevelDlg* dialog)
  {
    // 327 is CB_GETCURSEL, which returns the selected index or -1 when nothing is selected.
    const uint CbGetCurSel = 327U;
    int selection = SendMessageW(*(HWND__**) ((nint) dialog + 244), CbGetCurSel, 0U, 0);
    // With no selection the stored text and control states stay as they are.
    if (selection == -1)
      return;
    // The selected item's text is copied into offset 384 before the refresh, so the level is
    // computed from the new choice.
    GetComboText((CComboBox*) ((nint) dialog + 212), selection, (NativeRef*) ((nint) dialog + 384));
    UpdateUserLevelControls(dialog);
  }

  /// <summary>
  /// UpdateData(1) pulls the control values into members first, so UpdateUserLevelControls works
  /// from the dialog's current contents.
  /// </summary>
  internal static unsafe void OnUserLevelInit(CUserLevelDlg* dialog)
  {
    UpdateData((CWnd*) dialog, 1);
    UpdateUserLevelControls(dialog);
  }
}
