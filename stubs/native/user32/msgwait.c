/* Stand-in for user32.dll (Windows): MsgWaitForMultipleObjects (023 CHartDlg). The handles the code
   passes are Mono wait handles (WaitHandle.Handle), so the wait is Mono's own:
   System.Threading.WaitHandle.Wait_internal(IntPtr*, int, bool, int), called through the Mono runtime
   the process runs in, on the calling thread. It returns WAIT_OBJECT_0 + index, WAIT_TIMEOUT or
   WAIT_FAILED as the Windows call does. Window messages live in Mono's managed queue, which native
   code can't see, so the wake mask is not used: the wait ends at the timeout and the caller pumps
   messages then. */
#include <dlfcn.h>
#include <stddef.h>
#include <stdint.h>

#define WAIT_FAILED 0xFFFFFFFFu

uint32_t MsgWaitForMultipleObjects(uint32_t nCount, void **pHandles, int bWaitAll, uint32_t dwMilliseconds, uint32_t dwWakeMask)
{
    static void *(*get_corlib)(void), *(*class_from_name)(void *, const char *, const char *);
    static void *(*method_from_name)(void *, const char *, int);
    static void *(*runtime_invoke)(void *, void *, void **, void **);
    static void *(*object_unbox)(void *);
    static void *wait;
    int32_t count = (int32_t)nCount, ms = dwMilliseconds == 0xFFFFFFFFu ? -1 : (int32_t)dwMilliseconds;
    uint8_t waitAll = bWaitAll != 0;
    /* mono_runtime_invoke takes a pointer argument as itself, the others by their address */
    void *args[4] = { pHandles, &count, &waitAll, &ms }, *exc = NULL, *result;

    (void)dwWakeMask;
    if (wait == NULL) {
        get_corlib = dlsym(RTLD_DEFAULT, "mono_get_corlib");
        class_from_name = dlsym(RTLD_DEFAULT, "mono_class_from_name");
        method_from_name = dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
        runtime_invoke = dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
        object_unbox = dlsym(RTLD_DEFAULT, "mono_object_unbox");
        if (runtime_invoke == NULL || object_unbox == NULL)
            return WAIT_FAILED;
        wait = method_from_name(class_from_name(get_corlib(), "System.Threading", "WaitHandle"), "Wait_internal", 4);
        if (wait == NULL)
            return WAIT_FAILED;
    }
    result = runtime_invoke(wait, NULL, args, &exc);
    if (exc != NULL || result == NULL)
        return WAIT_FAILED;
    return (uint32_t)*(int32_t *)object_unbox(result);
}
