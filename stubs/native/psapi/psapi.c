/* Stand-in for psapi.dll (Windows): EnumProcesses, EnumProcessModules and GetModuleBaseName, read
   from Linux's /proc. A module handle is the lowest address a file is mapped at in the process
   (/proc/<pid>/maps); the executable comes first. */
#include <ctype.h>
#include <dirent.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include "../kernel32/handle.h"

int EnumProcesses(uint32_t *lpidProcess, uint32_t cb, uint32_t *cbNeeded)
{
    DIR *dir = opendir("/proc");
    struct dirent *de;
    uint32_t n = 0;

    if (dir == NULL)
        return 0;
    while ((de = readdir(dir)) != NULL && (n + 1) * sizeof(uint32_t) <= cb) {
        if (isdigit((unsigned char)de->d_name[0]))
            lpidProcess[n++] = atoi(de->d_name);
    }
    closedir(dir);
    *cbNeeded = n * sizeof(uint32_t);
    return 1;
}

/* Calls a_found for each mapped file (the first of its consecutive mappings), the executable
   first; stops when it returns nonzero. */
static int for_each_module(int pid, int (*a_found)(uintptr_t base, const char *path, void *ctx), void *ctx)
{
    char maps[64], exe[512], line[1024], path[512], last[512] = "";
    unsigned long start;
    int pass, done = 0;
    ssize_t n;
    FILE *f;

    snprintf(maps, sizeof maps, "/proc/%d/exe", pid);
    if ((n = readlink(maps, exe, sizeof exe - 1)) <= 0)
        return 0;
    exe[n] = 0;
    snprintf(maps, sizeof maps, "/proc/%d/maps", pid);
    /* pass 0 finds the executable, pass 1 the other files */
    for (pass = 0; pass < 2 && !done; pass++) {
        if ((f = fopen(maps, "r")) == NULL)
            return 0;
        while (!done && fgets(line, sizeof line, f)) {
            if (sscanf(line, "%lx-%*x %*s %*s %*s %*s %511s", &start, path) != 2 || path[0] != '/')
                continue;
            if ((strcmp(path, exe) == 0) != (pass == 0))
                continue;
            if (strcmp(path, last) == 0)
                continue;
            strcpy(last, path);
            done = a_found(start, path, ctx);
        }
        fclose(f);
    }
    return 1;
}

struct module_list {
    uintptr_t *modules;
    uint32_t max, count;
};

static int add_module(uintptr_t base, const char *path, void *ctx)
{
    struct module_list *list = ctx;
    if (list->count < list->max)
        list->modules[list->count] = base;
    list->count++;
    return 0;
}

int EnumProcessModules(struct k32_process *hProcess, uintptr_t *lphModule, uint32_t cb, uint32_t *lpcbNeeded)
{
    struct module_list list = { lphModule, cb / sizeof(uintptr_t), 0 };

    if (hProcess == NULL || !for_each_module(hProcess->pid, add_module, &list))
        return 0;
    *lpcbNeeded = list.count * sizeof(uintptr_t);
    return 1;
}

struct module_name {
    uintptr_t module;
    const char *found;
    char name[512];
};

static int match_module(uintptr_t base, const char *path, void *ctx)
{
    struct module_name *m = ctx;
    if (m->module != 0 && m->module != base)
        return 0;
    snprintf(m->name, sizeof m->name, "%s", strrchr(path, '/') + 1);
    m->found = m->name;
    return 1;
}

/* hModule NULL names the executable. The name is cut to nSize - 1 characters, as Windows does. */
uint32_t GetModuleBaseName(struct k32_process *hProcess, uintptr_t hModule, char *lpBaseName, uint32_t nSize)
{
    struct module_name m = { hModule, NULL };

    if (hProcess == NULL || nSize == 0 || !for_each_module(hProcess->pid, match_module, &m) || m.found == NULL)
        return 0;
    snprintf(lpBaseName, nSize, "%s", m.name);
    return strlen(lpBaseName);
}
