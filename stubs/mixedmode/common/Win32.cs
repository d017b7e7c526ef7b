// Stand-in for the Win32 handle types (windows.h) that the native halves of the mixed-mode DLLs pass
// to their managed halves; opaque, the code only passes their addresses on.
internal struct HWND__ { }
internal struct HDC__ { }
internal struct HINSTANCE__ { }
internal struct HBITMAP__ { }
internal struct _RTL_CRITICAL_SECTION { }
internal struct tagRECT { }
internal struct tagPOINT { }
