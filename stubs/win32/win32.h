/* Stand-in for the Windows headers: the few types and values shared by the stand-in DLLs
   (libuser32.so, libkernel32.so, ...). */
#ifndef TYPEACCENTS_WIN32_H
#define TYPEACCENTS_WIN32_H

#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t BOOL;
typedef uint32_t UINT;
typedef uint16_t WCHAR;

/* A global memory block (HGLOBAL): the handle points at this header, GlobalLock gives data. */
typedef struct { size_t size; size_t pad; char data[]; } global_block;

/* The one foreground application: its window, process and thread ids, and process handle. */
#define FG_HWND ((intptr_t)0x10010)
#define FG_PID 5132u
#define FG_TID 5136u
#define FG_PROCESS ((intptr_t)0x2c4)

/* TYPEACCENTS_FOREGROUND = "image path|window title"; part 0 = image path, 1 = title. */
static inline const char *fg_part(int part, char *buf, size_t size)
{
    const char *spec = getenv("TYPEACCENTS_FOREGROUND");
    if (!spec || !*spec) spec = "C:\\Windows\\notepad.exe|Untitled - Notepad";
    const char *bar = strchr(spec, '|');
    const char *from = part == 0 ? spec : (bar ? bar + 1 : "");
    size_t n = part == 0 ? (bar ? (size_t)(bar - spec) : strlen(spec)) : strlen(from);
    if (n >= size) n = size - 1;
    memcpy(buf, from, n);
    buf[n] = 0;
    return buf;
}

#endif
