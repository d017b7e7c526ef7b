/* Stand-in for kernel32.dll (Windows): CloseHandle for the handles of the kernel32 stand-ins (handle.h). */
#include <stddef.h>
#include "handle.h"

int CloseHandle(struct k32_handle *handle)
{
    if (handle == NULL || handle == (struct k32_handle *)-1)
        return 0;
    handle->close(handle);
    return 1;
}
