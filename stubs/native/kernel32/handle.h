/* Stand-in for kernel32.dll handles: every handle the kernel32 stand-ins give out points to a
   struct that begins with k32_handle, whose close function CloseHandle (handle.c) calls. */
#ifndef K32_HANDLE_H
#define K32_HANDLE_H

struct k32_handle {
    void (*close)(struct k32_handle *handle);
};

/* a process opened by OpenProcess (process.c), read by the psapi stand-in */
struct k32_process {
    struct k32_handle handle;
    int pid;
};

#endif
