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

/* TYPEACCENTS_FOREGROUND = "image path|window title|x,y,width,height" (the rectangle optional);
   part 0 = image path, 1 = title, 2 = rectangle. */
static inline const char *fg_part(int part, char *buf, size_t size)
{
    const char *from = getenv("TYPEACCENTS_FOREGROUND");
    if (!from || !*from) from = "C:\\Windows\\notepad.exe|Untitled - Notepad";
    for (; part > 0 && from; part--)
        if ((from = strchr(from, '|'))) from++;
    if (!from) from = "";
    size_t n = strcspn(from, "|");
    if (n >= size) n = size - 1;
    memcpy(buf, from, n);
    buf[n] = 0;
    return buf;
}

#endif
