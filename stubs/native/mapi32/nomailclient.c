/* Stand-in for mapi32.dll (Windows Simple MAPI) on a machine without a mail client: like the MAPI
   stub when it finds no MAPI implementation to load, every call fails with MAPI_E_CALL_FAILED. */
#include <stdint.h>

#define MAPI_E_CALL_FAILED 0x80004005u

uint32_t MAPILogon(uintptr_t ulUIParam, const char *lpszProfileName, const char *lpszPassword, uint32_t flFlags, uint32_t ulReserved, uintptr_t *lplhSession)
{
    return MAPI_E_CALL_FAILED;
}

uint32_t MAPISendMail(uintptr_t lhSession, uintptr_t ulUIParam, void *lpMessage, uint32_t flFlags, uint32_t ulReserved)
{
    return MAPI_E_CALL_FAILED;
}

uint32_t MAPILogoff(uintptr_t lhSession, uintptr_t ulUIParam, uint32_t flFlags, uint32_t ulReserved)
{
    return MAPI_E_CALL_FAILED;
}
