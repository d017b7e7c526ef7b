/* Stand-in for kernel32.dll (Windows): the process list of the toolhelp snapshot
   (CreateToolhelp32Snapshot, Process32First/Next) and OpenProcess, read from Linux's /proc. */
#include <ctype.h>
#include <dirent.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include "handle.h"

#define TH32CS_SNAPPROCESS 0x00000002

/* as PROCESSENTRY32 (ANSI) on x64 */
typedef struct {
    uint32_t dwSize;
    uint32_t cntUsage;
    uint32_t th32ProcessID;
    uintptr_t th32DefaultHeapID;
    uint32_t th32ModuleID;
    uint32_t cntThreads;
    uint32_t th32ParentProcessID;
    int32_t pcPriClassBase;
    uint32_t dwFlags;
    char szExeFile[260];
} PROCESSENTRY32;

struct snapshot {
    struct k32_handle handle;
    int count;
    int next;
    PROCESSENTRY32 entries[];
};

static void close_free(struct k32_handle *handle)
{
    free(handle);
}

/* The executable's file name (for a program Mono runs, its assembly's, as Windows lists it); a
   process without one (a kernel thread) gets "[comm]", as Windows names its system processes in
   brackets. */
static void read_entry(int pid, PROCESSENTRY32 *pe)
{
    char path[64], buf[1024], *name;
    FILE *f;
    int ppid = 0, threads = 0;
    ssize_t n;

    memset(pe, 0, sizeof *pe);
    pe->dwSize = sizeof *pe;
    pe->th32ProcessID = pid;
    pe->pcPriClassBase = 8;

    snprintf(path, sizeof path, "/proc/%d/stat", pid);
    buf[0] = 0;
    if ((f = fopen(path, "r")) != NULL) {
        if (fgets(buf, sizeof buf, f) == NULL)
            buf[0] = 0;
        fclose(f);
    }
    char *open = strchr(buf, '('), *close = strrchr(buf, ')');
    if (open && close && close > open) {
        sscanf(close + 2, "%*c %d %*s %*s %*s %*s %*s %*s %*s %*s %*s %*s %*s %*s %*s %*s %*s %d", &ppid, &threads);
        *close = 0;
    }
    pe->th32ParentProcessID = ppid;
    pe->cntThreads = threads;

    snprintf(path, sizeof path, "/proc/%d/exe", pid);
    n = readlink(path, buf + 512, 511);
    if (n > 10 && strcmp(buf + 512 + n - 10, " (deleted)") == 0)
        n -= 10;
    if (n > 0) {
        buf[512 + n] = 0;
        name = strrchr(buf + 512, '/');
        name = name ? name + 1 : buf + 512;
        snprintf(path, sizeof path, "/proc/%d/cmdline", pid);
        if ((strcmp(name, "mono") == 0 || strncmp(name, "mono-", 5) == 0) && (f = fopen(path, "r")) != NULL) {
            /* a program Mono runs: the assembly, its first argument after the runtime's options */
            n = fread(buf, 1, 511, f);
            fclose(f);
            buf[n] = 0;
            for (char *arg = buf + strlen(buf) + 1; arg < buf + n; arg += strlen(arg) + 1)
                if (arg[0] != '-') {
                    name = strrchr(arg, '/') ? strrchr(arg, '/') + 1 : arg;
                    break;
                }
        }
        snprintf(pe->szExeFile, sizeof pe->szExeFile, "%.259s", name);
    } else if (open) {
        snprintf(pe->szExeFile, sizeof pe->szExeFile, "[%.257s]", open + 1);
    }
}

void *CreateToolhelp32Snapshot(uint32_t dwFlags, uint32_t th32ProcessID)
{
    DIR *dir;
    struct dirent *de;
    struct snapshot *snap;
    int capacity = 256;

    if (!(dwFlags & TH32CS_SNAPPROCESS) || (dir = opendir("/proc")) == NULL)
        return (void *)-1;
    snap = malloc(sizeof *snap + capacity * sizeof(PROCESSENTRY32));
    snap->handle.close = close_free;
    snap->count = snap->next = 0;
    while ((de = readdir(dir)) != NULL) {
        if (!isdigit((unsigned char)de->d_name[0]))
            continue;
        if (snap->count == capacity) {
            capacity *= 2;
            snap = realloc(snap, sizeof *snap + capacity * sizeof(PROCESSENTRY32));
        }
        read_entry(atoi(de->d_name), &snap->entries[snap->count++]);
    }
    closedir(dir);
    return snap;
}

int Process32Next(struct snapshot *snap, PROCESSENTRY32 *lppe)
{
    if (snap == NULL || snap == (void *)-1 || lppe->dwSize < sizeof *lppe || snap->next >= snap->count)
        return 0;
    *lppe = snap->entries[snap->next++];
    return 1;
}

int Process32First(struct snapshot *snap, PROCESSENTRY32 *lppe)
{
    if (snap == NULL || snap == (void *)-1)
        return 0;
    snap->next = 0;
    return Process32Next(snap, lppe);
}

void *OpenProcess(uint32_t dwDesiredAccess, int bInheritHandle, uint32_t dwProcessId)
{
    char path[64];
    struct k32_process *proc;

    snprintf(path, sizeof path, "/proc/%u", dwProcessId);
    if (access(path, F_OK) != 0)
        return NULL;
    proc = malloc(sizeof *proc);
    proc->handle.close = close_free;
    proc->pid = dwProcessId;
    return proc;
}
