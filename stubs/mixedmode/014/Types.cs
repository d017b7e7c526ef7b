// Stand-in for the native types of the mixed-mode DLL Zenvitec5573.dll that only its managed half
// names (device objects, its dialogs and buffers, renamed CRT and ATL helpers, and the CRT's start-up
// types, which the other DLLs keep in namespaces of their own); not here. Opaque: the code only takes
// their addresses or adds offsets.
internal struct CObject5573_180 { }
internal struct CObject5573_190 { }
internal struct CObject5573_200 { }
internal struct CZenvitec5573App { }
internal struct CComboEditDlg { }
internal struct ObjectList { }
internal struct TargetList { }
internal struct EntryList { }
internal struct ReadingModeData { }
internal struct StringRef { }
internal struct StringBuffer { }
internal struct GcHandleHolder { }
internal struct LanguageSupport { }
internal struct ThisModule { }

internal class Progress
{
	internal enum State
	{
		Unknown = 0
	}
}

namespace ATL
{
	internal struct ShortStringBuffer { }
}

namespace ATL._ATL_SAFE_ALLOCA_IMPL
{
	internal struct SafeAllocaState
	{
		internal struct CAtlSafeAllocBufferNode { }
	}
}
