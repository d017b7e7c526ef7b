// Stand-in for the native half of the positioner DLL (Zenvitec3787.dll) with the MFC code linked into
// it (not in the tree): the functions and globals this part's Module1 calls but no file holds, as
// externs of that half with the signatures the call sites fix. No logic.
using System.Runtime.InteropServices;

internal partial class Module1
{
	const string NativeHalf = "Zenvitec3787.dll";

	// message maps and runtime classes of the DLL's MFC classes
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* GetActuatorVersionMessageMapTable();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* GetAddAdjustMessageMapTable();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* GetAttachmentMessageMapTable();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* GetAutoTuningMessageMapTable();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* GetBitmapWndMessageMapTable();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* GetControlToolTipMessageMapTable();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* GetFinalValueMessageMapTable();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* GetGraphViewMessageMapTable();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* GetHelpMessageMapTable();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* GetHelpTableMessageMapTable();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* GetHinweisMessageMapTable();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* GetInitResultMessageMapTable();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* GetLabelMessageMapTable();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* GetOverviewMessageMapTable();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* GetRatedTravelMessageMapTable();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* GetTestMode3787MessageMapTable();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* GetTestModePaMessageMapTable();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* GetTransLengthMessageMapTable();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* GetTransmCodeMessageMapTable();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* GetValveTypeMessageMapTable();
	[DllImport(NativeHalf)] internal static extern unsafe AFX_MSGMAP* GetZeroPointMessageMapTable();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* GetCommunicationGroupClass();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* GetCommunicationItemClass();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* GetGraphClass();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* GetGraphViewClass();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* GetSdcEventClass();
	[DllImport(NativeHalf)] internal static extern unsafe CRuntimeClass* GetSdcMonitoringFunctionClass();

	// constructors and members of the DLL's native classes
	[DllImport(NativeHalf)] internal static extern unsafe CCommunicationGroup* ConstructCommunicationGroup(CCommunicationGroup* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CCommunicationItem* ConstructCommunicationItem(CCommunicationItem* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CGraph* ConstructGraph(CGraph* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CGraphView* ConstructGraphView(CGraphView* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CSdcEvent* ConstructSdcEvent(CSdcEvent* p0);
	[DllImport(NativeHalf)] internal static extern unsafe CSdcMonitoringFunction* ConstructSdcMonitoringFunction(CSdcMonitoringFunction* p0);
	[DllImport(NativeHalf)] internal static extern unsafe int SetGraphPoint(CGraph* p0, int p1, tagDPOINT p2, int p3);
	[DllImport(NativeHalf)] internal static extern unsafe CNewLabel* UpdateLabelLink(CNewLabel* p0, int p1, int p2);

	// globals of the native half
	internal static unsafe HBRUSH__* BitmapWndBrush;
	/// <summary>
	/// Like BitmapWndBrush, this is a managed static that starts as null and is not the DLL's own
	/// global, so a brush the native half stores there never shows up in this field.
	/// </summary>
	internal static unsafe HBRUSH__* GraphViewBrush;
}
