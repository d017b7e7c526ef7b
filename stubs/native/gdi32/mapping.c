/* Stand-in for gdi32.dll (Windows): SetWindowExtEx and SetViewportExtEx, with which 003's
   CBaseDeviceModule sets a printer DC's scaling to 1:1 while a module draws. The DCs here are those of
   System.Drawing Graphics (under Mono libgdiplus' GpGraphics), which have no mapping modes: they stay
   in MM_TEXT, where Windows ignores both calls and reports the extents 1 x 1. */
#include <stddef.h>

typedef struct {
    int cx, cy;
} SIZE;

static int mm_text_extent(void *hdc, SIZE *lpSize)
{
    if (hdc == NULL)
        return 0;
    if (lpSize != NULL)
        lpSize->cx = lpSize->cy = 1;
    return 1;
}

int SetWindowExtEx(void *hdc, int nXExtent, int nYExtent, SIZE *lpSize)
{
    return mm_text_extent(hdc, lpSize);
}

int SetViewportExtEx(void *hdc, int nXExtent, int nYExtent, SIZE *lpSize)
{
    return mm_text_extent(hdc, lpSize);
}
