/* Stand-in for ftd2xx.dll (FTDI D2XX USB driver): answers like a machine with no FTDI device
   attached. The device list is empty, opening fails, and every call on a handle finds none. */
#include <stddef.h>
#include <stdint.h>

#define FT_OK 0
#define FT_INVALID_HANDLE 1
#define FT_DEVICE_NOT_FOUND 2

int FT_CreateDeviceInfoList(uint32_t *count)
{
    *count = 0;
    return FT_OK;
}

int FT_GetDeviceInfoDetail(uint32_t index, uint32_t *flags, uint32_t *type, uint32_t *id, uint32_t *locId,
                           char *serial, char *description, void **handle)
{
    return FT_DEVICE_NOT_FOUND;
}

int FT_Open(int deviceNumber, void **handle)
{
    *handle = NULL;
    return FT_DEVICE_NOT_FOUND;
}

int FT_Close(void *handle) { return FT_INVALID_HANDLE; }
int FT_SetBaudRate(void *handle, uint32_t baud) { return FT_INVALID_HANDLE; }
int FT_SetDtr(void *handle) { return FT_INVALID_HANDLE; }
int FT_SetDataCharacteristics(void *handle, uint8_t wordLength, uint8_t stopBits, uint8_t parity) { return FT_INVALID_HANDLE; }
int FT_Purge(void *handle, uint32_t mask) { return FT_INVALID_HANDLE; }
int FT_SetTimeouts(void *handle, uint32_t readTimeout, uint32_t writeTimeout) { return FT_INVALID_HANDLE; }
int FT_GetQueueStatus(void *handle, uint32_t *rxBytes) { return FT_INVALID_HANDLE; }
int FT_Write(void *handle, const void *buffer, uint32_t size, uint32_t *written) { return FT_INVALID_HANDLE; }
int FT_Read(void *handle, void *buffer, uint32_t size, uint32_t *read) { return FT_INVALID_HANDLE; }
