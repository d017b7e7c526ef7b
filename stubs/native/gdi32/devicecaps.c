/* Stand-in for gdi32.dll (Windows): GetDeviceCaps for the DC of a System.Drawing Graphics
   (Graphics.GetHdc), which under Mono is libgdiplus' GpGraphics. libgdiplus draws every Graphics
   through cairo in 32 bits per pixel (ARGB32 images; X windows of 24-bit depth store 32 bits per
   pixel), so the colour depth asked for is 32; other indices are not asked and give 0. */
#include <stddef.h>

#define BITSPIXEL 12

int GetDeviceCaps(void *hdc, int index)
{
    if (hdc == NULL)
        return 0;
    return index == BITSPIXEL ? 32 : 0;
}
