/* Stand-in for user32.dll (Windows): FlashWindowEx (048 CIBADlg, when the nominal range is left
   unconfirmed). The windows of Mono's Windows Forms here have no caption or taskbar button the call
   could flash, so it returns as for a window that does not flash: 0, the caption was not active. */
#include <stdint.h>

/* Windows' FLASHWINFO */
typedef struct {
    uint32_t cbSize;
    void *hwnd;
    int32_t dwFlags;
    uint32_t uCount;
    int32_t dwTimeout;
} FLASHWINFO;

int32_t FlashWindowEx(FLASHWINFO *pfwi)
{
    (void)pfwi;
    return 0;
}
