/*
 * Connects native objects with managed components. Most methods read or write fields at fixed byte
 * offsets of native objects that use 32-bit pointers. Others drive Win32 controls through
 * SendMessageW, or turn int-sized GCHandle slots back into managed device, data-set and table
 * objects and call them. Native objects are built by a raw allocation followed by construction,
 * and the block goes to an unwind path if construction throws. Communication groups follow an
 * order: BeginGroup arms a group, UpdateGroupState then runs once until EndGroup clears its flag,
 * and IsIntervalElapsed paces the cycle with tick counts.
 */
using System;
using System.Runtime.InteropServices;
using IXRIRIO.DeviceModule;
using IXRIRIO.SdcCOMInterface;
using IXRIRIO.TurboDataSet;

internal partial class Module1
{
    /// <summary>
    /// Looks up the item data of the combo entry whose index is held at offset 236 and caches it at
    /// offset 232; the lookup sits between jaa(…, 1) and izz.
    /// </summary>
    internal static unsafe void RefreshComboSelection(CComboDataDlg* dialog)
    {
        jaa((CWnd*)dialog, 1);
        HWND__* comboHandle;
        int selection;
        // The combo's window handle sits at offset 148; CWnd objects here keep their handle 32
        // bytes in, as AddListBoxString also reads.
        comboHandle = (HWND__*)*(int*)((nint)dialog + 148);
        selection = *(int*)((nint)dialog + 236);
        *(int*)((nint)dialog + 232) = SendMessageW(comboHandle, 336u, (uint)selection, 0);
        izz((CDialog*)dialog);
    }

    /// <summary>
    /// Allocates 48 bytes and runs evg on them; a null allocation returns null without
    /// construction. If evg throws, constructed stays false and the finally block hands the block
    /// and epw to the unwind helper before the exception continues. Every New* factory below
    /// repeats this guard with its own size and constructor.
    /// </summary>
    internal static unsafe CObject* NewCommunicationEvent()
    {
        CCommunicationEvent* allocated;
        CCommunicationEvent* result;
        allocated = (CCommunicationEvent*)@new(48u);
        bool constructed = false;
        try
        {
            if (allocated != null)
            {
                result = evg(allocated);
            }
            else
            {
                result = null;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&epw), (void*)allocated);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetCommunicationEventRuntimeClass()
    {
        return iux();
    }

    /// <summary>
    /// AfxClassInit registers the runtime class returned by evd in MFC's class list.
    /// </summary>
    internal static unsafe void InitCommunicationEventClass()
    {
        AfxClassInit(evd());
    }

    /// <summary>
    /// The event type is the int at offset 4; SetEventCompleted writes the flag byte at 8 and
    /// SetEventData the int at 16.
    /// </summary>
    internal static unsafe tCommunicationEvent GetEventType(CCommunicationEvent* communicationEvent)
    {
        return (tCommunicationEvent)(*(int*)((nint)communicationEvent + 4));
    }

    internal static unsafe void SetEventCompleted(CCommunicationEvent* communicationEvent, [MarshalAs(UnmanagedType.U1)] bool a_bCompleted)
    {
        *(bool*)((nint)communicationEvent + 8) = a_bCompleted;
    }

    internal static unsafe void SetEventData(CCommunicationEvent* communicationEvent, int a_nData)
    {
        *(int*)((nint)communicationEvent + 16) = a_nData;
    }

    /// <summary>
    /// Each Free*List and FreeItemQueue method passes its list to iuu as a plain CObList.
    /// </summary>
    internal static unsafe void FreeEventList(EventList* list)
    {
        iuu((CObList*)list);
    }

    internal static unsafe void FreeManagerEventList(ManagerEventList* list)
    {
        iuu((CObList*)list);
    }

    /// <summary>
    /// Builds an event of type a_ce under the same allocate-then-construct guard as
    /// NewCommunicationEvent, then hands the pointer, null included, to iur with the manager as the
    /// list. The created pointer is returned so the caller can fill it.
    /// </summary>
    internal static unsafe CCommunicationEvent* CreateAndAddEvent(CCommunicationEventManager* manager, tCommunicationEvent a_ce)
    {
        CCommunicationEvent* created;
        CCommunicationEvent* allocated;
        allocated = (CCommunicationEvent*)@new(48u);
        bool constructed = false;
        try
        {
            if (allocated != null)
            {
                created = evg(allocated, a_ce);
            }
            else
            {
                created = null;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&epw), (void*)allocated);
            }
        }

        iur((CObList*)manager, (CObject*)created);
        return created;
    }

    internal static unsafe CCommunicationEvent* GetCurrentEvent(CCommunicationEventManager* manager)
    {
        // The manager's current event is the pointer stored at offset 28; a zero slot yields null.
        return (CCommunicationEvent*)*(int*)((nint)manager + 28);
    }

    /// <summary>
    /// Queues type 3 and then type 2, in that order, on the manager returned by evr; the manager
    /// argument itself is not read.
    /// </summary>
    internal static unsafe void PostInitialEvents(CCommunicationEventManager* manager)
    {
        CreateAndAddEvent(evr(), (tCommunicationEvent)3);
        CreateAndAddEvent(evr(), (tCommunicationEvent)2);
    }

    /// <summary>
    /// Queues one type-7 event on the manager from evr and discards the returned pointer.
    /// </summary>
    internal static unsafe void PostStopEvent(CCommunicationEventManager* manager)
    {
        _ = CreateAndAddEvent(evr(), (tCommunicationEvent)7);
    }

    /// <summary>
    /// Offset 12 of a CObList holds its element count; GetGroupItemCount reads offset 20 because a
    /// group embeds its item list at offset 8.
    /// </summary>
    internal static unsafe int GetListCount(CObList* list)
    {
        return *(int*)((nint)list + 12);
    }

    /// <summary>
    /// Item status lives at offset 12, the same field SetItemData fills from a byte.
    /// </summary>
    internal static unsafe int GetItemStatus(CCommunicationItem* item)
    {
        return *(int*)((nint)item + 12);
    }

    internal static unsafe void SetItemStatus(CCommunicationItem* item, int a_nStatus)
    {
        *(int*)((nint)item + 12) = a_nStatus;
    }

    /// <summary>
    /// Same guarded construction as NewCommunicationEvent, with a 148-byte block and ewo as
    /// constructor.
    /// </summary>
    internal static unsafe CObject* NewCommunicationGroup()
    {
        CCommunicationGroup* allocated;
        CCommunicationGroup* result;
        allocated = (CCommunicationGroup*)@new(148u);
        bool constructed = false;
        try
        {
            if (allocated != null)
            {
                result = ewo(allocated);
            }
            else
            {
                result = null;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&epw), (void*)allocated);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetCommunicationGroupRuntimeClass()
    {
        return iux();
    }

    internal static unsafe void InitCommunicationGroupClass()
    {
        AfxClassInit(ewl());
    }

    internal static unsafe void FreeItemList(ItemList* list)
    {
        iuu((CObList*)list);
    }

    internal static unsafe void FreeItemQueue(ItemQueue* queue)
    {
        iuu((CObList*)queue);
    }

    /// <summary>
    /// Returns the count of the item list embedded at offset 8 (8 + 12 = 20). BeginGroup,
    /// UpdateGroupState and EndGroup skip their device calls when it is zero.
    /// </summary>
    internal static unsafe int GetGroupItemCount(CCommunicationGroup* group)
    {
        return *(int*)((nint)group + 20);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CopyItemsTo(CCommunicationGroup* group, ItemList* a_listItems)
    {
        __POSITION* position;
        // Clears the target list with ivc first, then walks the group's list from its head pointer
        // at offset 12. Each node stores its next pointer at offset 0 and its object at offset 8,
        // so the next position is read before the object is appended. An empty group leaves the
        // target empty and still returns true.
        ivc((CObList*)a_listItems);
        position = (__POSITION*)*(int*)((nint)group + 12);
        while (position != null)
        {
            CObList.CNode* node;
            node = (CObList.CNode*)position;
            position = (__POSITION*)*(int*)position;
            _ = iur((CObList*)a_listItems, (CObject*)*(int*)((nint)node + 8));
        }

        return true;
    }

    internal static unsafe void UpdateGroupState(CCommunicationGroup* group, CCommunicationWrapper* a_device)
    {
        // Runs only while the flag byte at offset 40 is zero and sets it to 1 at the end, so later
        // calls do nothing until EndGroup clears it. Mode 1 (offset 36) copies the list head
        // pointer into offset 44, and mode 2 does nothing. Mode 3 calls far, mode 4 calls fas with
        // the item list, and modes 5 and 6 call fau with true. Those device calls are skipped for
        // an empty list. Any other mode only updates the flags.
        if (((*(sbyte*)((nint)group + 40) != 0 ? 0 : 1) & 1) != 0)
        {
            // Subtracting 1 maps mode 1 to case 0; a mode of 0 becomes -1 and falls to default.
            switch (*(int*)((nint)group + 36) - 1)
            {
                case 0:
                    *(int*)((nint)group + 44) = *(int*)((nint)group + 12);

                    break;
                case 1:
                    break;
                case 2:
                    if (*(int*)((nint)group + 20) > 0)
                    {
                        far(a_device, (ATL.NativeRef*)((nint)group + 4));
                    }

                    break;
                case 3:
                    if (*(int*)((nint)group + 20) > 0)
                    {
                        fas(a_device, (ATL.NativeRef*)((nint)group + 4), (ItemList*)((nint)group + 8));
                    }

                    break;
                case 4 or 5:
                    if (*(int*)((nint)group + 20) > 0)
                    {
                        fau(a_device, (ATL.NativeRef*)((nint)group + 4), true);
                    }

                    break;
                default:
                    break;
            }

            *(sbyte*)((nint)group + 40) = 1;
            *(sbyte*)((nint)group + 42) = 0;
            // When a polling interval is set at offset 56, the current tick count is stored at
            // offset 60, so IsIntervalElapsed measures from this update.
            if ((uint)(*(int*)((nint)group + 56)) > 0u)
            {
                *(int*)((nint)group + 60) = (int)GetTickCount();
            }
        }
    }

    /// <summary>
    /// Copies the progress byte at offset 43 into the caller's byte and always returns true;
    /// BeginGroup resets that byte to 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetGroupProgress(CCommunicationGroup* group, byte* a_nProgress)
    {
        *a_nProgress = *(byte*)((nint)group + 43);
        return true;
    }

    /// <summary>
    /// Resets progress. A non-empty group with mode 3 to 6 (mode - 3 in 0..3) hands its item list
    /// at offset 8 to faq. The armed flag at 48 is set for any non-empty group whatever its mode,
    /// while an empty group stays unarmed and the matching EndGroup does nothing. Example: mode 2
    /// with 5 items arms the group without calling faq.
    /// </summary>
    internal static unsafe void BeginGroup(CCommunicationGroup* group, CCommunicationWrapper* a_device)
    {
        *(sbyte*)((nint)group + 43) = 0;
        if (GetGroupItemCount(group) > 0)
        {
            int variant = *(int*)((nint)group + 36) - 3;
            if ((variant is 0 or 1 or 2 or 3)
            && *(int*)((nint)group + 20) > 0)
            {
                faq(a_device, (ATL.NativeRef*)((nint)group + 4), (ItemList*)((nint)group + 8));
            }

            *(sbyte*)((nint)group + 48) = 1;
        }
    }

    /// <summary>
    /// Acts only on a group that BeginGroup armed. For modes 3 to 6 with items it calls fav. It
    /// then clears the update flag at 40, which lets UpdateGroupState run again, and the armed flag
    /// at 48.
    /// </summary>
    internal static unsafe void EndGroup(CCommunicationGroup* group, CCommunicationWrapper* a_device)
    {
        if (*(byte*)((nint)group + 48) != 0)
        {
            int variant = *(int*)((nint)group + 36) - 3;
            if ((variant is 0 or 1 or 2 or 3)
            && *(int*)((nint)group + 20) > 0)
            {
                fav(a_device, (ATL.NativeRef*)((nint)group + 4));
            }

            *(sbyte*)((nint)group + 40) = 0;
            *(sbyte*)((nint)group + 48) = 0;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsIntervalElapsed(CCommunicationGroup* group)
    {
        uint now;
        // An interval of 0 at offset 56 means no pacing: every call reports elapsed and the
        // timestamp is left alone.
        if (*(int*)((nint)group + 56) == 0)
        {
            return true;
        }

        now = (uint)GetTickCount();
        // The subtraction is done in unsigned 32-bit arithmetic, so it stays correct when
        // GetTickCount wraps. Example: last 0xFFFFFF00 and now 0x100 give 0x200 (512), which
        // passes an interval of 500. On success the timestamp moves to now and the next period
        // starts there.
        if ((uint)((int)now - *(int*)((nint)group + 60)) >= (uint)(*(int*)((nint)group + 56)))
        {
            *(int*)((nint)group + 60) = (int)now;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Passes the item to iur and returns the position it reports.
    /// </summary>
    internal static unsafe __POSITION* AddItem(ItemList* list, CCommunicationItem* newElement)
    {
        return iur((CObList*)list, (CObject*)newElement);
    }

    internal static unsafe CCommunicationItem** GetNextItem(ItemQueue* queue, __POSITION** rPosition)
    {
        // A null position throws through AfxThrowInvalidArgException. Otherwise rPosition advances
        // to the node's next pointer (offset 0), and the address of the node's data slot (offset
        // 8) is returned so the caller can read or replace the element. Reaching the tail leaves
        // rPosition null.
        CObList.CNode* node = (CObList.CNode*)*(int*)rPosition;
        if (node == null)
        {
            AfxThrowInvalidArgException();
        }

        *(int*)rPosition = *(int*)node;
        return (CCommunicationItem**)((nint)node + 8);
    }

    internal static unsafe CObject* NewCommunicationItem()
    {
        CCommunicationItem* allocated;
        CCommunicationItem* result;
        // 56-byte block built by exq under the same guard as the other factories.
        allocated = (CCommunicationItem*)@new(56u);
        bool constructed = false;
        try
        {
            if (allocated != null)
            {
                result = exq(allocated);
            }
            else
            {
                result = null;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&epw), (void*)allocated);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetCommunicationItemRuntimeClass()
    {
        return iux();
    }

    internal static unsafe void InitCommunicationItemClass()
    {
        AfxClassInit(exn());
    }

    internal static unsafe void SetItemData(CCommunicationItem* item, ATL.NativeRef* a_strData, byte a_nStatus, int a_nTimeStamp)
    {
        // exw stores the text first; the byte status is then widened into the int at offset 12 and
        // the timestamp written to offset 16.
        exw(item, a_strData);
        *(int*)((nint)item + 12) = a_nStatus;
        *(int*)((nint)item + 16) = a_nTimeStamp;
    }

    internal static unsafe CRuntimeClass* GetItemListRuntimeClass()
    {
        return jbp();
    }

    internal static unsafe void FreeModuleList(FunctionList* list)
    {
        iuu((CObList*)list);
    }

    internal static unsafe void FreeParameterList(ObjectListCopy* list)
    {
        iuu((CObList*)list);
    }

    internal static unsafe void FreeDeviceList(DeviceList* list)
    {
        iuu((CObList*)list);
    }

    internal static unsafe void FreeParameterItems(ParameterItems* list)
    {
        iuu((CObList*)list);
    }

    /// <summary>
    /// Each DDX call copies between the control with that ID and the member at the given offset, in
    /// the direction pDX sets. Each DDV_MaxChars follows the DDX for the same field, as MFC
    /// requires, so a failed check refers to that control. Fields 1074 and 1085 are capped at 16
    /// characters. Control 1073 is bound twice: as a control object at 132 and as the combo text at
    /// 216.
    /// </summary>
    internal static unsafe void ExchangeMonitoringData(CCommunicationMonitoringDlg* dialog, CDataExchange* pDX)
    {
        CCommunicationMonitoringDlg* secondValue;
        CCommunicationMonitoringDlg* firstValue;
        DDX_Text(pDX, 1004, (ATL.NativeRef*)((nint)dialog + 116));
        DDX_Text(pDX, 1005, (ATL.NativeRef*)((nint)dialog + 120));
        DDX_Text(pDX, 1006, (ATL.NativeRef*)((nint)dialog + 124));
        DDX_Text(pDX, 1072, (ATL.NativeRef*)((nint)dialog + 128));
        DDX_Control(pDX, 1073, (CWnd*)((nint)dialog + 132));
        firstValue = (CCommunicationMonitoringDlg*)((nint)dialog + 220);
        DDX_Text(pDX, 1074, (ATL.NativeRef*)firstValue);
        DDV_MaxChars(pDX, (ATL.NativeRef*)firstValue, 16);
        secondValue = (CCommunicationMonitoringDlg*)((nint)dialog + 224);
        DDX_Text(pDX, 1085, (ATL.NativeRef*)secondValue);
        DDV_MaxChars(pDX, (ATL.NativeRef*)secondValue, 16);
        DDX_Text(pDX, 1075, (ATL.NativeRef*)((nint)dialog + 228));
        DDX_Text(pDX, 1076, (ATL.NativeRef*)((nint)dialog + 232));
        DDX_CBString(pDX, 1073, (ATL.NativeRef*)((nint)dialog + 216));
        DDX_Control(pDX, 1057, (CWnd*)((nint)dialog + 236));
    }

    /// <summary>
    /// Returns the message map from eyl; the dialog argument is not read.
    /// </summary>
    internal static unsafe AFX_MSGMAP* GetMonitoringMessageMap(CCommunicationMonitoringDlg* dialog)
    {
        return eyl();
    }

    internal static unsafe void UpdateMonitoringControls(CCommunicationMonitoringDlg* dialog)
    {
        bool variant = false, variant2 = false;
        jaa((CWnd*)dialog, 1);
        HWND__* comboHandle = (HWND__*)*(int*)((nint)dialog + 164);
        // 327 is CB_GETCURSEL on the combo at offset 164. Index 0 clears both flags, 1 sets both,
        // and 2 or 3 sets only the first. Any other reply, including CB_ERR (-1) when nothing is
        // selected, leaves both false. The first flag goes to controls 1067, 1074, 1068 and 1085,
        // the second to 1079, 1075, 1077 and 1076, each through jbd and jbe.
        switch (SendMessageW(comboHandle, 327u, 0u, 0))
        {
            case 0:
                variant = false;
                variant2 = false;
                break;
            case 1:
                variant = true;
                variant2 = true;
                break;
            case 2 or 3:
                variant = true;
                variant2 = false;
                break;
            default:
                break;
        }

        jbe(jbd((CWnd*)dialog, 1067), variant ? 1 : 0);
        jbe(jbd((CWnd*)dialog, 1074), variant ? 1 : 0);
        jbe(jbd((CWnd*)dialog, 1068), variant ? 1 : 0);
        jbe(jbd((CWnd*)dialog, 1085), variant ? 1 : 0);
        jbe(jbd((CWnd*)dialog, 1079), variant2 ? 1 : 0);
        jbe(jbd((CWnd*)dialog, 1075), variant2 ? 1 : 0);
        jbe(jbd((CWnd*)dialog, 1077), variant2 ? 1 : 0);
        jbe(jbd((CWnd*)dialog, 1076), variant2 ? 1 : 0);
        // The control at offset 236 gets 1 when the byte at offset 325 is zero, and 0 otherwise.
        int enable = *(byte*)((nint)dialog + 325) == 0 ? 1 : 0;
        jbe((CWnd*)((nint)dialog + 236), enable);
        jaa((CWnd*)dialog, 0);
    }

    internal static unsafe void OnMonitoringRefresh(CCommunicationMonitoringDlg* dialog)
    {
        // Re-runs the same update, so enabled states track the combo's current selection.
        UpdateMonitoringControls(dialog);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsStringEqual(ATL.NativeRef* str1, char* psz2)
    {
        int result;
        // Returns true exactly when iuc gives a nonzero result, and false when it gives 0.
        if (iuc(str1, psz2) == 0)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }

        return (byte)result != 0;
    }

    internal static unsafe __POSITION* AddParameter(ObjectListCopy* list, CParameterObj* newElement)
    {
        return iur((CObList*)list, (CObject*)newElement);
    }

    /// <summary>
    /// Passes the whole second list to the CObList overload of iur, not a single element.
    /// </summary>
    internal static unsafe void AppendParameterList(ObjectListCopy* list, ObjectListCopy* pNewList)
    {
        iur((CObList*)list, (CObList*)pNewList);
    }

    /// <summary>
    /// Same stepping as GetNextItem: throws on a null position, advances to the next node and
    /// returns the address of the node's data slot.
    /// </summary>
    internal static unsafe CParameterObj** GetNextParameter(ParameterItems* list, __POSITION** rPosition)
    {
        CObList.CNode* node = (CObList.CNode*)*(int*)rPosition;
        if (node == null)
        {
            AfxThrowInvalidArgException();
        }

        *(int*)rPosition = *(int*)node;
        return (CParameterObj**)((nint)node + 8);
    }

    /// <summary>
    /// 384 is LB_ADDSTRING. The reply is the new entry's index, or a negative error code (LB_ERR or
    /// LB_ERRSPACE) when the string cannot be added.
    /// </summary>
    internal static unsafe int AddListBoxString(CListBox* listBox, char* lpszItem)
    {
        return SendMessageW((HWND__*)*(int*)((nint)listBox + 32), 384u, 0u, lpszItem);
    }

    internal static unsafe CRuntimeClass* GetFunctionDlgRuntimeClass()
    {
        return jbp();
    }

    /// <summary>
    /// Binds three text fields and a control at 128. The byte at 296 is parsed as a number and
    /// checked against 0..255, which spans every byte value. Three check boxes fill the ints at
    /// 300, 304 and 308, and control 1087 binds at 212.
    /// </summary>
    internal static unsafe void ExchangeFunctionData(CCommunicationMonitoringFunctionDlg* dialog, CDataExchange* pDX)
    {
        CCommunicationMonitoringFunctionDlg* byteValue;
        DDX_Text(pDX, 1004, (ATL.NativeRef*)((nint)dialog + 116));
        DDX_Text(pDX, 1005, (ATL.NativeRef*)((nint)dialog + 120));
        DDX_Text(pDX, 1006, (ATL.NativeRef*)((nint)dialog + 124));
        DDX_Control(pDX, 1057, (CWnd*)((nint)dialog + 128));
        byteValue = (CCommunicationMonitoringFunctionDlg*)((nint)dialog + 296);
        DDX_Text(pDX, 1072, (byte*)byteValue);
        DDV_MinMaxByte(pDX, *(byte*)byteValue, 0, 255);
        DDX_Check(pDX, 1048, (int*)((nint)dialog + 300));
        DDX_Check(pDX, 1049, (int*)((nint)dialog + 304));
        DDX_Check(pDX, 1050, (int*)((nint)dialog + 308));
        DDX_Control(pDX, 1087, (CWnd*)((nint)dialog + 212));
    }

    internal static unsafe AFX_MSGMAP* GetFunctionMessageMap(CCommunicationMonitoringFunctionDlg* dialog)
    {
        return ezk();
    }

    /// <summary>
    /// Sends message 4104 to the list control with nItem as wParam and returns the reply unchanged.
    /// </summary>
    internal static unsafe int GetListItemFlags(CListCtrl* listCtrl, int nItem)
    {
        return SendMessageW((HWND__*)*(int*)((nint)listCtrl + 32), 4104u, (uint)nItem, 0);
    }

    /// <summary>
    /// Positions encode index + 1, so 0 (a null position) means no more selections. The stored
    /// index is decoded, and LVM_GETNEXTITEM (4108) with LVNI_SELECTED (2) finds the next selected
    /// item after it. The new index + 1 is written back; when none remains the control returns -1
    /// and the position becomes 0. Example: position 4 returns index 3 and, if item 7 is selected
    /// next, leaves 8.
    /// </summary>
    internal static unsafe int GetNextSelectedItem(CListCtrl* listCtrl, __POSITION** pos)
    {
        uint index = (uint)(*(int*)pos - 1);
        HWND__* listHandle = (HWND__*)*(int*)((nint)listCtrl + 32);
        *(int*)pos = SendMessageW(listHandle, 4108u, index, 2) + 1;
        return (int)index;
    }

    internal static unsafe __POSITION* GetFirstSelectedPosition(CListCtrl* listCtrl)
    {
        // Starting from -1 (uint.MaxValue) makes LVM_GETNEXTITEM search from the first item;
        // adding 1 turns the -1 "none selected" reply into a null position.
        return (__POSITION*)(SendMessageW((HWND__*)*(int*)((nint)listCtrl + 32), 4108u, uint.MaxValue, 2) + 1);
    }

    internal static unsafe int GetListItemCount(CListCtrl* listCtrl)
    {
        // 4100 is LVM_GETITEMCOUNT.
        return SendMessageW((HWND__*)*(int*)((nint)listCtrl + 32), 4100u, 0u, 0);
    }

    internal static unsafe void ExchangeSettingsData(CCommunicationSettingsDlg* dialog, CDataExchange* pDX)
    {
        // Binds combo 1003 both as a control at 328 and as text at 412, text 1054 at 320, and two
        // more controls. The control with ID 1 binds at 420, which ConfirmSettingsDialog later
        // tests.
        DDX_Control(pDX, 1003, (CWnd*)((nint)dialog + 328));
        DDX_CBString(pDX, 1003, (ATL.NativeRef*)((nint)dialog + 412));
        DDX_Text(pDX, 1054, (ATL.NativeRef*)((nint)dialog + 320));
        DDX_Control(pDX, 1019, (CWnd*)((nint)dialog + 152));
        DDX_Control(pDX, 1053, (CWnd*)((nint)dialog + 236));
        DDX_Control(pDX, 1, (CWnd*)((nint)dialog + 420));
    }

    internal static unsafe AFX_MSGMAP* GetSettingsMessageMap(CCommunicationSettingsDlg* dialog)
    {
        return ezz();
    }

    internal static unsafe void CloseSettingsDialog(CCommunicationSettingsDlg* dialog)
    {
        izz((CDialog*)dialog);
    }

    internal static unsafe void ConfirmSettingsDialog(CCommunicationSettingsDlg* dialog)
    {
        // izf runs only when jca reports nonzero for the control at offset 420; otherwise the call
        // returns and does nothing else.
        if (jca((CWnd*)((nint)dialog + 420)) != 0)
        {
            izf((CDialog*)dialog);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ConnectDevice(CCommunicationWrapper* wrapper)
    {
        try
        {
            // The device interface comes from the GCHandle stored at offset 4 of the wrapper. Any
            // exception, from the handle conversion or from connectToDevice, is caught and
            // reported as false.
            GetDeviceInterface((DeviceHandle*)((nint)wrapper + 4)).connectToDevice();
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool DisconnectDevice(CCommunicationWrapper* wrapper)
    {
        try
        {
            // Mirrors ConnectDevice for disconnectFromDevice: any exception becomes false.
            GetDeviceInterface((DeviceHandle*)((nint)wrapper + 4)).disconnectFromDevice();
        }
        catch (Exception)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Each IsStatusBit method tests one bit of a_nStatus and ignores the wrapper argument.
    /// Example: status 0x45 (69) has bits 1, 4 and 64 set, so those three return true and
    /// IsStatusBit2Set returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsStatusBit4Set(CCommunicationWrapper* wrapper, byte a_nStatus)
    {
        return (byte)(((byte)a_nStatus & 4u) >> 2) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsStatusBit1Set(CCommunicationWrapper* wrapper, byte a_nStatus)
    {
        return ((byte)a_nStatus & 1) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsStatusBit64Set(CCommunicationWrapper* wrapper, byte a_nStatus)
    {
        return (byte)(((byte)a_nStatus & 64u) >> 6) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsStatusBit2Set(CCommunicationWrapper* wrapper, byte a_nStatus)
    {
        return (byte)(((byte)a_nStatus & 2u) >> 1) != 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeDeviceHandle(DeviceHandle* handle)
    {
        // The slot holds a GCHandle as a 32-bit int. The handle is freed and the slot zeroed so it
        // reads as empty; converting a zero slot back into a GCHandle throws, so the unwrap
        // helpers cannot use it afterwards.
        GCHandle gcHandle;
        IntPtr pointer;
        pointer = new System.IntPtr(*(int*)handle);
        gcHandle = (GCHandle)pointer;
        gcHandle.Free();
        *(int*)handle = 0;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe DeviceHandle* SetDeviceHandleTarget(DeviceHandle* handle, ISdcCOMInterface t)
    {
        // Replaces the target of the handle already in the slot instead of allocating a new one,
        // so the slot must hold a live handle; the same slot is returned.
        GCHandle gcHandle;
        IntPtr pointer;
        pointer = new System.IntPtr(*(int*)handle);
        gcHandle = (GCHandle)pointer;
        gcHandle.Target = (object)t;
        return handle;
    }

    /// <summary>
    /// Unwraps the slot's GCHandle and casts its target to ISdcCOMInterface. That cast throws for a
    /// target of another type, while a null target comes back as null. GetDeviceInterface does
    /// exactly the same.
    /// </summary>
    internal static unsafe ISdcCOMInterface GetDeviceTarget(DeviceHandle* handle)
    {
        GCHandle gcHandle;
        IntPtr pointer;
        pointer = new System.IntPtr(*(int*)handle);
        gcHandle = (GCHandle)pointer;
        return (ISdcCOMInterface)gcHandle.Target;
    }

    internal static unsafe ISdcCOMInterface GetDeviceInterface(DeviceHandle* handle)
    {
        GCHandle gcHandle;
        IntPtr pointer;
        pointer = new System.IntPtr(*(int*)handle);
        gcHandle = (GCHandle)pointer;
        return (ISdcCOMInterface)gcHandle.Target;
    }

    internal static unsafe CDataTable* GetDataTableByIndex(CDataSet* dataSet, int a_nNr)
    {
        CDataTable* table;
        CTurboDataTable turboTable;
        GCHandle gcHandle;
        IntPtr pointer;
        CTurboDataSet turboDataSet;
        CDataTable* result;
        // The data set keeps its CTurboDataSet in a GCHandle at offset 4. A null table from
        // getTable returns null before anything is allocated; otherwise an 8-byte native wrapper
        // built by fbv is returned to the caller.
        pointer = new System.IntPtr(*(int*)((nint)dataSet + 4));
        gcHandle = (GCHandle)pointer;
        turboDataSet = (CTurboDataSet)gcHandle.Target;
        turboTable = turboDataSet.getTable(a_nNr);
        if ((object)turboTable == null)
        {
            return null;
        }

        table = (CDataTable*)@new(8u);
        bool constructed = false;
        try
        {
            if (table != null)
            {
                result = fbv(table, turboTable);
            }
            else
            {
                result = null;
            }

            constructed = true;
        }
        finally
        {
            // If fbv throws, the raw block is released with delete before the exception
            // propagates; a null allocation yields null.
            if (!constructed)
            {
                delete((void*)table);
            }
        }

        return result;
    }

    internal static unsafe int GetTableCount(CDataSet* dataSet)
    {
        IntPtr pointer;
        GCHandle gcHandle;
        int result;
        pointer = new System.IntPtr(*(int*)((nint)dataSet + 4));
        gcHandle = (GCHandle)pointer;
        result = ((CTurboDataSet)gcHandle.Target).getTableCount();
        return result;
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeDataSetHandle(DataSetHandle* handle)
    {
        GCHandle gcHandle;
        IntPtr pointer;
        pointer = new System.IntPtr(*(int*)handle);
        gcHandle = (GCHandle)pointer;
        gcHandle.Free();
        *(int*)handle = 0;
    }

    /// <summary>
    /// Unwraps without checking, so a slot zeroed by FreeDataSetHandle makes the conversion throw.
    /// </summary>
    internal static unsafe CTurboDataSet GetDataSet(DataSetHandle* handle)
    {
        GCHandle gcHandle;
        IntPtr pointer;
        pointer = new System.IntPtr(*(int*)handle);
        gcHandle = (GCHandle)pointer;
        return (CTurboDataSet)gcHandle.Target;
    }

    /// <summary>
    /// Copies a native CStringArray into a new managed array. The native array keeps its element
    /// pointer at offset 4 and its size at offset 8, with 4 bytes per element. A null pointer gives
    /// null, while size 0 gives an empty array. The bounds test re-reads the size on every pass and
    /// throws through AfxThrowInvalidArgException when the index falls outside it.
    /// </summary>
    internal static unsafe string[] makeNetArray(CStringArray* a_pStringArray)
    {
        int index;
        if (a_pStringArray == null)
        {
            return null;
        }

        int count = *(int*)((nint)a_pStringArray + 8);
        string[] result = new string[count];
        index = 0;
        if (0 < count)
        {
            do
            {
                if (index < 0 || index >= *(int*)((nint)a_pStringArray + 8))
                {
                    AfxThrowInvalidArgException();
                }

                ATL.NativeRef* element = (ATL.NativeRef*)((index * 4) + *(int*)((nint)a_pStringArray + 4));
                // The managed string copies the characters iui yields, so later changes to the
                // native element do not reach the result.
                result[index] = new string(iui((ATL.ListControlBinding*)element));
                index = index + 1;
            }
            while (index < count);
        }

        return result;
    }

    /// <summary>
    /// Column and row counts come straight from the CTurboDataTable held in the GCHandle at offset
    /// 4 of the native table.
    /// </summary>
    internal static unsafe int GetColumnCount(CDataTable* table)
    {
        IntPtr pointer;
        GCHandle gcHandle;
        int result;
        pointer = new System.IntPtr(*(int*)((nint)table + 4));
        gcHandle = (GCHandle)pointer;
        result = ((CTurboDataTable)gcHandle.Target).getColumnCount();
        return result;
    }

    internal static unsafe int GetRowCount(CDataTable* table)
    {
        IntPtr pointer;
        GCHandle gcHandle;
        int result;
        pointer = new System.IntPtr(*(int*)((nint)table + 4));
        gcHandle = (GCHandle)pointer;
        result = ((CTurboDataTable)gcHandle.Target).getRowCount();
        return result;
    }

    internal static unsafe CStringArray* GetRowAsStringArray(CDataTable* table, int a_nRowNr)
    {
        CStringArray* result;
        IntPtr pointer;
        GCHandle gcHandle;
        // A negative row number returns null without touching the managed table; any other number,
        // including one past the end, goes to getRow.
        if (a_nRowNr < 0)
        {
            return null;
        }

        pointer = new System.IntPtr(*(int*)((nint)table + 4));
        gcHandle = (GCHandle)pointer;
        result = makeStringArray(((CTurboDataTable)gcHandle.Target).getRow(a_nRowNr));
        return result;
    }

    /// <summary>
    /// A null native array becomes a null managed array through makeNetArray, and that null is what
    /// addRow receives.
    /// </summary>
    internal static unsafe void AddRowItems(CDataTable* table, CStringArray* a_pStrItems)
    {
        IntPtr pointer;
        GCHandle gcHandle;
        pointer = new System.IntPtr(*(int*)((nint)table + 4));
        gcHandle = (GCHandle)pointer;
        ((CTurboDataTable)gcHandle.Target).addRow(makeNetArray(a_pStrItems));
    }

    internal static unsafe void SortTableByColumn(CDataTable* table, int a_nColumnNr)
    {
        IntPtr pointer;
        GCHandle gcHandle;
        pointer = new System.IntPtr(*(int*)((nint)table + 4));
        gcHandle = (GCHandle)pointer;
        ((CTurboDataTable)gcHandle.Target).sort(a_nColumnNr);
    }

    internal static unsafe void DeleteTableRow(CDataTable* table, int a_nRowNr)
    {
        IntPtr pointer;
        GCHandle gcHandle;
        pointer = new System.IntPtr(*(int*)((nint)table + 4));
        gcHandle = (GCHandle)pointer;
        ((CTurboDataTable)gcHandle.Target).deleteRow(a_nRowNr);
    }

    /// <summary>
    /// Same free-and-zero step as FreeDeviceHandle, applied to the table slot; FreeDataSetHandle
    /// and FreeTimeHandle do the same for their slots.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeTableHandle(TableHandle* handle)
    {
        GCHandle gcHandle;
        IntPtr pointer;
        pointer = new System.IntPtr(*(int*)handle);
        gcHandle = (GCHandle)pointer;
        gcHandle.Free();
        *(int*)handle = 0;
    }

    internal static unsafe void SetStringArrayItem(CStringArray* array, int nIndex, ATL.NativeRef* newElement)
    {
        // Assigns through iuv only when 0 <= nIndex < size (offset 8). Element nIndex is at the
        // data pointer (offset 4) plus 4 * nIndex, so index 2 sits 8 bytes past the start. Any
        // other index throws.
        if (nIndex >= 0 && nIndex < *(int*)((nint)array + 8))
        {
            iuv((ATL.NativeRef*)((nIndex * 4) + *(int*)((nint)array + 4)), newElement);
        }
        else
        {
            AfxThrowInvalidArgException();
        }
    }

    /// <summary>
    /// Zeroes the first 24 bytes of the status as three 64-bit writes and returns the same pointer.
    /// </summary>
    internal static unsafe CFileStatus* ClearFileStatus(CFileStatus* status)
    {
        *(long*)status = 0L;
        *(long*)((nint)status + 8) = 0L;
        *(long*)((nint)status + 16) = 0L;
        return status;
    }

    internal static unsafe void SetUserLevel(CDBHelper* helper, ATL.NativeRef* strUserLevel)
    {
        // fdb turns the text into a level; a negative result leaves the stored level at offset 4
        // unchanged.
        int level = fdb(helper, strUserLevel);
        if (level >= 0)
        {
            *(int*)((nint)helper + 4) = level;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsUserLevelEmpty(CDBHelper* helper)
    {
        // Returns the negation of iuz for the string at offset 12.
        return !iuz((ATL.ListControlBinding*)((nint)helper + 12));
    }

    internal static unsafe __POSITION* AddNameLevel(NameLevelList* list, CDBNameLevelObj* newElement)
    {
        return iur((CObList*)list, (CObject*)newElement);
    }

    internal static unsafe __POSITION* AddStructItem(StructItemList* list, CDBStructItem* newElement)
    {
        return iur((CObList*)list, (CObject*)newElement);
    }

    internal static unsafe CObject* NewDbNameLevel()
    {
        CDBNameLevelObj* allocated;
        CDBNameLevelObj* result;
        // 20-byte block built by fem under the same guard as the other factories.
        allocated = (CDBNameLevelObj*)@new(20u);
        bool constructed = false;
        try
        {
            if (allocated != null)
            {
                result = fem(allocated);
            }
            else
            {
                result = null;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&epw), (void*)allocated);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetNameLevelRuntimeClass()
    {
        return iat();
    }

    internal static unsafe void InitNameLevelClass()
    {
        AfxClassInit(fej());
    }

    internal static unsafe CObject* NewRegLangItem()
    {
        CDBRegLangItem* allocated;
        CDBRegLangItem* result;
        allocated = (CDBRegLangItem*)@new(20u);
        bool constructed = false;
        try
        {
            if (allocated != null)
            {
                result = feu(allocated);
            }
            else
            {
                result = null;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&epw), (void*)allocated);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetRegLangRuntimeClass()
    {
        return iat();
    }

    internal static unsafe void InitRegLangClass()
    {
        AfxClassInit(fer());
    }

    internal static unsafe CObject* NewStructItem()
    {
        CDBStructItem* allocated;
        CDBStructItem* result;
        allocated = (CDBStructItem*)@new(12u);
        bool constructed = false;
        try
        {
            if (allocated != null)
            {
                result = ffc(allocated);
            }
            else
            {
                result = null;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&epw), (void*)allocated);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetStructItemRuntimeClass()
    {
        return iat();
    }

    internal static unsafe void InitStructItemClass()
    {
        AfxClassInit(fez());
    }

    internal static unsafe CObject* NewVersionItem()
    {
        CDBVersionItem* allocated;
        CDBVersionItem* result;
        // 16-byte block built by ffk under the same guard as the other factories.
        allocated = (CDBVersionItem*)@new(16u);
        bool constructed = false;
        try
        {
            if (allocated != null)
            {
                result = ffk(allocated);
            }
            else
            {
                result = null;
            }

            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&epw), (void*)allocated);
            }
        }

        return (CObject*)result;
    }

    internal static unsafe CRuntimeClass* GetVersionItemRuntimeClass()
    {
        return iux();
    }

    internal static unsafe void InitVersionItemClass()
    {
        AfxClassInit(ffh());
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeTimeHandle(TimeHandle* handle)
    {
        GCHandle gcHandle;
        IntPtr pointer;
        pointer = new System.IntPtr(*(int*)handle);
        gcHandle = (GCHandle)pointer;
        gcHandle.Free();
        *(int*)handle = 0;
    }

    internal static unsafe ATL.CTime* GetCurrentTimeValue(ATL.CTime* time)
    {
        *(long*)time = _time64(null);
        return time;
    }

    internal static unsafe void ExchangeDescriptionData(CDescriptionDlg* dialog, CDataExchange* pDX)
    {
        CDescriptionDlg* longText;
        CDescriptionDlg* thirdText;
        CDescriptionDlg* secondText;
        CDescriptionDlg* firstText;
        // Control 1041 is bound both as a control object at 116 and as the text at 220, which is
        // capped at 1000 characters. The texts at 200, 204 and 208 are capped at 50. Each
        // DDV_MaxChars follows its DDX, as MFC requires.
        DDX_Control(pDX, 1041, (CWnd*)((nint)dialog + 116));
        firstText = (CDescriptionDlg*)((nint)dialog + 200);
        DDX_Text(pDX, 1004, (ATL.NativeRef*)firstText);
        DDV_MaxChars(pDX, (ATL.NativeRef*)firstText, 50);
        secondText = (CDescriptionDlg*)((nint)dialog + 204);
        DDX_Text(pDX, 1005, (ATL.NativeRef*)secondText);
        DDV_MaxChars(pDX, (ATL.NativeRef*)secondText, 50);
        thirdText = (CDescriptionDlg*)((nint)dialog + 208);
        DDX_Text(pDX, 1006, (ATL.NativeRef*)thirdText);
        DDV_MaxChars(pDX, (ATL.NativeRef*)thirdText, 50);
        DDX_Text(pDX, 1000, (ATL.NativeRef*)((nint)dialog + 212));
        DDX_Text(pDX, 1001, (ATL.NativeRef*)((nint)dialog + 216));
        longText = (CDescriptionDlg*)((nint)dialog + 220);
        DDX_Text(pDX, 1041, (ATL.NativeRef*)longText);
        DDV_MaxChars(pDX, (ATL.NativeRef*)longText, 1000);
        DDX_Text(pDX, 1002, (ATL.NativeRef*)((nint)dialog + 224));
    }

    internal static unsafe AFX_MSGMAP* GetDescriptionMessageMap(CDescriptionDlg* dialog)
    {
        return fgc();
    }

    internal static unsafe void UpdateDescriptionEdit(CDescriptionDlg* dialog)
    {
        // Enforces a line limit on the edit whose handle is at offset 148, read with
        // EM_GETLINECOUNT (186). At 15 lines or fewer, EM_EMPTYUNDOBUFFER (205) clears the undo
        // buffer so the accepted text becomes the base. At 16 or more, MessageBeep(0xFFFFFFFF)
        // plays the simple beep and EM_UNDO (199) reverts the last change. Example: a paste
        // producing 18 lines is undone.
        if (SendMessageW((HWND__*)*(int*)((nint)dialog + 148), 186u, 0u, 0) <= 15)
        {
            SendMessageW((HWND__*)*(int*)((nint)dialog + 148), 205u, 0u, 0);
        }
        else
        {
            MessageBeep(uint.MaxValue);
            SendMessageW((HWND__*)*(int*)((nint)dialog + 148), 199u, 0u, 0);
        }
    }

    internal static unsafe void progressCallBack(int a_nProgress)
    {
        // Forwards each progress value to fhe along with the object returned by fgi.
        fhe(fgi(), a_nProgress);
    }

    internal static unsafe void FreeModuleManagerHandle(CDeviceModuleManager* manager)
    {
        GCHandle gcHandle;
        IntPtr pointer;
        // The manager's first field holds a GCHandle as an int. It is freed and zeroed, after
        // which SetManagerCommunicationModule can no longer unwrap it.
        pointer = new System.IntPtr(*(int*)manager);
        gcHandle = (GCHandle)pointer;
        gcHandle.Free();
        *(int*)manager = 0;
    }

    internal static unsafe void SetManagerCommunicationModule(CDeviceModuleManager* manager, ISdcCOMInterface a_pISdc)
    {
        IntPtr pointer;
        GCHandle gcHandle;
        // Casts the handle's target to CBaseDeviceModule, which throws for a target of another
        // type, then passes the interface to setCommunicationModule.
        pointer = new System.IntPtr(*(int*)manager);
        gcHandle = (GCHandle)pointer;
        ((CBaseDeviceModule)gcHandle.Target).setCommunicationModule(a_pISdc);
    }
}
