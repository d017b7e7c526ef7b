// Stand-in for MFC, the class library under the native halves of the mixed-mode DLLs (it is not
// here): the MFC types their managed halves name. Opaque where the code only takes addresses or adds
// offsets; the fields are those the code reads by name.
internal struct CObject { }
internal struct CRuntimeClass { }
internal struct CArchive { }
internal struct CDumpContext { }
internal struct AFX_MSGMAP { }
internal struct __POSITION { }
internal struct CDialog { }
internal struct CDataExchange { }
internal struct CWinApp { }
internal struct CPoint { }
internal struct CSyncObject { }
internal struct CCriticalSection { }
internal struct CString { }

internal unsafe struct CWnd
{
	internal HWND__* m_hWnd;
}

internal unsafe struct CComboBox
{
	internal HWND__* m_hWnd;
}

internal unsafe struct CButton
{
	internal HWND__* m_hWnd;
}

internal unsafe struct AFX_MODULE_STATE
{
	internal CWinApp* m_pCurrentWinApp;
}

internal unsafe struct CObList
{
	internal CNode* m_pNodeHead;

	internal struct CNode
	{
		internal CNode* pNext;
		internal CNode* pPrev;
		internal CObject* data;
	}
}
