// Stand-in for the GDI+ C++ wrapper types (gdiplus.h) of the native halves of the mixed-mode DLLs:
// opaque where the code only adds offsets to them, with the wrappers' fields where it reads them by
// name; Status names only the member the code reads.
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
