/* Stand-in for kernel32.dll (Windows): CreateFile as the serial port code (040 CRS232SSP) calls it.
   This machine has no COM ports: every name fails as a missing port does on Windows, with
   INVALID_HANDLE_VALUE and ERROR_FILE_NOT_FOUND. */
#include <stdint.h>
#include <errno.h>

#define INVALID_HANDLE_VALUE ((void *)(intptr_t)-1)

void *CreateFile(const char *fileName, uint32_t desiredAccess, uint32_t shareMode, void *securityAttributes,
                 uint32_t creationDisposition, uint32_t flagsAndAttributes, void *templateFile)
{
    errno = 2; /* ERROR_FILE_NOT_FOUND */
    return INVALID_HANDLE_VALUE;
}
