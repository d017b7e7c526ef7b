// Stand-in for the GDI+ C++ wrapper types (gdiplus.h) of the native halves of the mixed-mode DLLs:
// opaque, the code only adds offsets to them; Status names only the member the code reads.
namespace Gdiplus
{
	internal enum Status
	{
		Ok = 0
	}

	internal struct Graphics { }
	internal struct Image { }
	internal struct Bitmap { }
	internal struct BitmapData { }
	internal struct ColorPalette { }
	internal struct Rect { }
	internal struct GpImage { }
}
