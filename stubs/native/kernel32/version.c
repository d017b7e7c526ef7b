/* Stand-in for kernel32.dll (Windows): GetVersionEx (OSVERSIONINFO/OSVERSIONINFOEX, ANSI),
   reporting the running Linux kernel's version and no service pack. */
#include <stdio.h>
#include <string.h>
#include <stdint.h>
#include <sys/utsname.h>

typedef struct {
    uint32_t dwOSVersionInfoSize, dwMajorVersion, dwMinorVersion, dwBuildNumber, dwPlatformId;
    char szCSDVersion[128];
    uint16_t wServicePackMajor, wServicePackMinor, wSuiteMask;
    uint8_t wProductType, wReserved;
} OSVERSIONINFOEXA;

#define OSVERSIONINFOA_SIZE 148

int GetVersionEx(OSVERSIONINFOEXA *info)
{
    struct utsname u;
    uint32_t size;

    if (info == NULL || uname(&u) != 0)
        return 0;
    size = info->dwOSVersionInfoSize;
    if (size != OSVERSIONINFOA_SIZE && size != sizeof(OSVERSIONINFOEXA))
        return 0;
    memset((char *)info + sizeof(uint32_t), 0, size - sizeof(uint32_t));
    sscanf(u.release, "%u.%u.%u", &info->dwMajorVersion, &info->dwMinorVersion, &info->dwBuildNumber);
    return 1;
}
