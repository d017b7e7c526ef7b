// Stand-in for the ATL types (atlimage.h, atlsimpstr.h) of the native halves of the mixed-mode DLLs:
// the CImage fields are those the code reads by name, in ATL's order.
namespace ATL
{
	internal unsafe struct CImage
	{
		internal struct CDCCache { }

		internal HBITMAP__* m_hBitmap;
		internal void* m_pBits;
		internal int m_nWidth;
		internal int m_nHeight;
		internal int m_nPitch;
		internal int m_nBPP;
		internal byte m_bIsDIBSection;
		internal byte m_bHasAlphaChannel;
		internal int m_iTransparentColor;
		internal HDC__* m_hDC;
	}
}
