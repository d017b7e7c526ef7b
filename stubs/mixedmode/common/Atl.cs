// Stand-in for the ATL types (atlimage.h, atlsimpstr.h) of the native halves of the mixed-mode DLLs:
// opaque, the code only adds offsets to them.
namespace ATL
{
	internal struct CImage
	{
		internal struct CDCCache { }
	}
}
