// Stand-in for the GDI+ C++ wrapper types (gdiplus.h) of the native halves of the mixed-mode DLLs:
// opaque where the code only adds offsets to them, with the wrappers' fields where it reads them by
// name; Status names only the member the code reads. The GDI+ flat functions several parts call are
// externs of the native half (NativeHalf, given by each part's own stand-in folder).
using System.Runtime.InteropServices;
using Gdiplus;

namespace Gdiplus
{
	internal enum Status
	{
		Ok = 0
	}

	internal unsafe struct Graphics
	{
		internal GpGraphics* nativeGraphics;
		internal Status lastResult;
	}

	internal unsafe struct Image
	{
		internal GpImage* nativeImage;
		internal Status lastResult;
	}

	internal unsafe struct Bitmap
	{
		internal GpImage* nativeImage;
		internal Status lastResult;
	}

	internal struct BitmapData { }
	internal struct ColorPalette { }
	internal struct Rect { }
	internal struct GpImage { }
	internal struct GpGraphics { }
}

internal unsafe partial class Module1
{
	[DllImport(NativeHalf)] internal static extern void GdipFree(void* ptr);
	[DllImport(NativeHalf)] internal static extern void GdipDeleteGraphics(int graphics);
	[DllImport(NativeHalf)] internal static extern Status GdipGetImagePalette(int image, ColorPalette* palette, int size);
	[DllImport(NativeHalf)] internal static extern Status GdipBitmapLockBits(int bitmap, Rect* rect, uint flags, int format, BitmapData* lockedBitmapData);
}
