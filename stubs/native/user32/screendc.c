/* Stand-in for user32.dll (Windows): GetDC/ReleaseDC of the whole screen (hWnd NULL). The screen's
   DC is a connection to the X display the process shows its windows on ($DISPLAY), which the gdi32
   stand-in's BitBlt copies from. */
#include <stddef.h>

void *x11(const char *name); /* window.c */

void *GetDC(void *hWnd)
{
    void *(*open_display)(const char *) = x11("XOpenDisplay");
    if (hWnd != NULL || open_display == NULL)
        return NULL;
    return open_display(NULL);
}

int ReleaseDC(void *hWnd, void *hDC)
{
    int (*close_display)(void *) = x11("XCloseDisplay");
    if (hDC == NULL || close_display == NULL)
        return 0;
    close_display(hDC);
    return 1;
}
