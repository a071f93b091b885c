/* Stand-in for kernel32.dll: global memory (GlobalAlloc ... over malloc), RtlMoveMemory, and the
   process calls (OpenProcess, QueryFullProcessImageName, CloseHandle) answering for the one
   foreground application of TYPEACCENTS_FOREGROUND; GetModuleHandle for modules mapped here. */
#include "win32.h"
#include <ctype.h>
#include <stdio.h>
#include <strings.h>
#include <unistd.h>

#define GMEM_ZEROINIT 0x40

intptr_t GlobalAlloc(UINT flags, size_t bytes)
{
    global_block *b = (flags & GMEM_ZEROINIT) ? calloc(1, sizeof *b + bytes) : malloc(sizeof *b + bytes);
    if (!b) return 0;
    b->size = bytes;
    return (intptr_t)b;
}

void *GlobalLock(intptr_t h) { return h ? ((global_block *)h)->data : NULL; }
BOOL GlobalUnlock(intptr_t h) { return 0; }
intptr_t GlobalFree(intptr_t h) { free((void *)h); return 0; }
size_t GlobalSize(intptr_t h) { return h ? ((global_block *)h)->size : 0; }
void RtlMoveMemory(void *to, const void *from, size_t n) { memmove(to, from, n); }

intptr_t OpenProcess(uint32_t access, BOOL inherit, uint32_t pid)
{
    return pid == FG_PID ? FG_PROCESS : 0;
}

BOOL QueryFullProcessImageName(intptr_t process, uint32_t flags, char *name, uint32_t *size)
{
    char path[1024];
    if (process != FG_PROCESS) return 0;
    fg_part(0, path, sizeof path);
    size_t n = strlen(path);
    if (n + 1 > *size) return 0;
    memcpy(name, path, n + 1);
    *size = (uint32_t)n;
    return 1;
}

BOOL CloseHandle(intptr_t h) { return h == FG_PROCESS; }

/* NULL: the executable; otherwise a module mapped into this process, by file name
   ("x.dll" also finds this stand-in's libx.so). */
intptr_t GetModuleHandle(const char *name)
{
    char line[1200], want[300] = "", alt[300] = "";
    uintptr_t start = 0;
    if (name) {
        snprintf(want, sizeof want, "%s", name);
        size_t n = strlen(want);
        if (n > 4 && !strcasecmp(want + n - 4, ".dll")) snprintf(alt, sizeof alt, "lib%.*s.so", (int)(n - 4), want);
    }
    FILE *maps = fopen("/proc/self/maps", "r");
    if (!maps) return 0;
    char exe[1024] = "";
    ssize_t len = readlink("/proc/self/exe", exe, sizeof exe - 1);
    exe[len > 0 ? len : 0] = 0;
    while (fgets(line, sizeof line, maps)) {
        char *path = strchr(line, '/');
        if (!path) continue;
        path[strcspn(path, "\n")] = 0;
        const char *base = strrchr(path, '/') + 1;
        if (name ? (!strcasecmp(base, want) || (*alt && !strcasecmp(base, alt))) : !strcmp(path, exe)) {
            sscanf(line, "%lx", (unsigned long *)&start);
            break;
        }
    }
    fclose(maps);
    return (intptr_t)start;
}
