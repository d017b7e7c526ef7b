/* Stand-in for gdi32.dll (Windows): BitBlt (SRCCOPY) from the screen DC of the user32 stand-in (an
   X display) into the DC of a System.Drawing Graphics (Graphics.GetHdc). Under Mono that DC is
   libgdiplus' GpGraphics itself, locked while the DC is out: the screen area is read with XGetImage
   and drawn with GdipDrawImageRectI between GdipReleaseDC and GdipGetDC. */
#include <dlfcn.h>
#include <stddef.h>
#include <stdint.h>

#define SRCCOPY 0x00CC0020
#define ZPixmap 2
#define LSBFirst 0
#define PixelFormat32bppRGB 0x00022009

/* the leading members of Xlib's XImage */
typedef struct {
    int width, height, xoffset, format;
    char *data;
    int byte_order, bitmap_unit, bitmap_bit_order, bitmap_pad, depth, bytes_per_line, bits_per_pixel;
} XImageHead;

static void *sym(const char *library, const char *name)
{
    void *lib = dlopen(library, RTLD_NOW);
    return lib != NULL ? dlsym(lib, name) : NULL;
}

int BitBlt(void *hdc, int x, int y, int cx, int cy, void *hdcSrc, int x1, int y1, uint32_t rop)
{
    static XImageHead *(*get_image)(void *, unsigned long, int, int, unsigned, unsigned, unsigned long, int);
    static unsigned long (*root_window)(void *);
    static int (*x_free)(void *);
    static int (*create_bitmap)(int, int, int, int, void *, void **);
    static int (*draw_image)(void *, void *, int, int, int, int);
    static int (*dispose_image)(void *);
    static int (*release_dc)(void *, void *), (*get_dc)(void *, void **);
    XImageHead *image;
    void *bitmap;
    int ok, row, col;

    if (get_image == NULL) {
        get_image = sym("libX11.so.6", "XGetImage");
        root_window = sym("libX11.so.6", "XDefaultRootWindow");
        x_free = sym("libX11.so.6", "XFree");
        create_bitmap = sym("libgdiplus.so.0", "GdipCreateBitmapFromScan0");
        draw_image = sym("libgdiplus.so.0", "GdipDrawImageRectI");
        dispose_image = sym("libgdiplus.so.0", "GdipDisposeImage");
        release_dc = sym("libgdiplus.so.0", "GdipReleaseDC");
        get_dc = sym("libgdiplus.so.0", "GdipGetDC");
    }
    if (rop != SRCCOPY || hdc == NULL || hdcSrc == NULL || get_image == NULL || get_dc == NULL)
        return 0;
    if ((image = get_image(hdcSrc, root_window(hdcSrc), x1, y1, cx, cy, ~0UL, ZPixmap)) == NULL)
        return 0;
    /* the X pixels' unused byte (BGRX, least significant byte first) becomes an opaque alpha */
    for (row = 0; image->bits_per_pixel == 32 && image->byte_order == LSBFirst && row < image->height; row++)
        for (col = 0; col < image->width; col++)
            image->data[row * image->bytes_per_line + col * 4 + 3] = (char)0xFF;
    ok = image->bits_per_pixel == 32 && image->byte_order == LSBFirst
        && create_bitmap(image->width, image->height, image->bytes_per_line, PixelFormat32bppRGB, image->data, &bitmap) == 0;
    if (ok) {
        release_dc(hdc, hdc);
        ok = draw_image(hdc, bitmap, x, y, cx, cy) == 0;
        get_dc(hdc, &hdc);
        dispose_image(bitmap);
    }
    x_free(image->data);
    x_free(image);
    return ok;
}
