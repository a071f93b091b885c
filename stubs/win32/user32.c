/* Stand-in for user32.dll, for TypeAccents under Mono on Linux (see README.md, "The keyboard and the application"):
   - the keyboard: key events read from the file/FIFO named by TYPEACCENTS_KEYBOARD (lines "down K",
     "up K"; K a virtual-key code, decimal or 0x hex, or one letter or digit) and SendInput's events go,
     in order, on this library's thread, through the WH_KEYBOARD_LL hooks and, unless a hook swallows
     them, to the foreground application; a held key repeats (500 ms, then every 33 ms);
     GetKeyState/GetAsyncKeyState/GetKeyboardState answer from the keys down;
   - the foreground application: one window (TYPEACCENTS_FOREGROUND = "image path|title", optionally
     "|x,y,width,height", its rectangle) holding a text typed as a US keyboard types it, written (UTF-8)
     to the file named by TYPEACCENTS_TYPED; MessageBeep writes a BEL character to standard error;
   - the clipboard, in memory; the US keyboard layout (GetKeyboardLayout, ToUnicode, MapVirtualKey);
   - ShowWindow, SetWindowPos, GetWindowText on the program's own windows act on the Control of the
     handle through Mono's embedding API. */
#include "win32.h"
#include <ctype.h>
#include <errno.h>
#include <fcntl.h>
#include <pthread.h>
#include <stdio.h>
#include <strings.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>
#include <mono/metadata/appdomain.h>
#include <mono/metadata/class.h>
#include <mono/metadata/image.h>
#include <mono/metadata/object.h>
#include <mono/metadata/threads.h>

/* Mono's runtime is in the executable that loads this library (weak: absent outside Mono). */
#pragma weak mono_get_root_domain
#pragma weak mono_domain_get
#pragma weak mono_thread_attach
#pragma weak mono_image_loaded
#pragma weak mono_class_from_name
#pragma weak mono_class_get_method_from_name
#pragma weak mono_object_get_virtual_method
#pragma weak mono_runtime_invoke
#pragma weak mono_object_isinst
#pragma weak mono_object_unbox
#pragma weak mono_string_to_utf8
#pragma weak mono_free
#pragma weak mono_thread_detach

#define WH_KEYBOARD_LL 13
#define WM_KEYDOWN 0x100
#define WM_KEYUP 0x101
#define LLKHF_EXTENDED 0x01
#define LLKHF_INJECTED 0x10
#define LLKHF_ALTDOWN 0x20
#define LLKHF_UP 0x80
#define KEYEVENTF_EXTENDEDKEY 1
#define KEYEVENTF_KEYUP 2
#define KEYEVENTF_UNICODE 4
#define KEYEVENTF_SCANCODE 8
#define VK_PACKET 0xE7
#define CF_UNICODETEXT 13

/* ---- US keyboard layout ---- */

static uint8_t scan_of[256], extended[256], vk_of_scan[128];

static void layout_init(void)
{
    static const uint8_t pairs[][2] = {
        {0x1B, 1}, {0xBD, 12}, {0xBB, 13}, {0x08, 14}, {0x09, 15}, {0xDB, 26}, {0xDD, 27}, {0x0D, 28},
        {0xA2, 29}, {0xBA, 39}, {0xDE, 40}, {0xC0, 41}, {0xA0, 42}, {0xDC, 43}, {0xBC, 51}, {0xBE, 52},
        {0xBF, 53}, {0xA1, 54}, {0x6A, 55}, {0xA4, 56}, {0x20, 57}, {0x14, 58}, {0x90, 69}, {0x91, 70},
        {0x67, 71}, {0x68, 72}, {0x69, 73}, {0x6D, 74}, {0x64, 75}, {0x65, 76}, {0x66, 77}, {0x6B, 78},
        {0x61, 79}, {0x62, 80}, {0x63, 81}, {0x60, 82}, {0x6E, 83}, {0x7A, 87}, {0x7B, 88}};
    static const uint8_t ext_pairs[][2] = {
        {0x24, 71}, {0x26, 72}, {0x21, 73}, {0x25, 75}, {0x27, 77}, {0x23, 79}, {0x28, 80}, {0x22, 81},
        {0x2D, 82}, {0x2E, 83}, {0xA3, 29}, {0xA5, 56}, {0x6F, 53}, {0x5B, 91}, {0x5C, 92}, {0x5D, 93}};
    const char *rows[] = {"1234567890", "QWERTYUIOP", "ASDFGHJKL", "ZXCVBNM"};
    const uint8_t first[] = {2, 16, 30, 44};
    for (int r = 0; r < 4; r++)
        for (int i = 0; rows[r][i]; i++) scan_of[(uint8_t)rows[r][i]] = first[r] + i;
    for (unsigned i = 0; i < sizeof pairs / 2; i++) scan_of[pairs[i][0]] = pairs[i][1];
    for (int vk = 0x70; vk <= 0x79; vk++) scan_of[vk] = 59 + vk - 0x70;
    for (int vk = 255; vk > 0; vk--) if (scan_of[vk]) vk_of_scan[scan_of[vk]] = vk;
    for (unsigned i = 0; i < sizeof ext_pairs / 2; i++) {
        scan_of[ext_pairs[i][0]] = ext_pairs[i][1];
        extended[ext_pairs[i][0]] = 1;
    }
    scan_of[0x10] = 42; scan_of[0x11] = 29; scan_of[0x12] = 56;
}

static pthread_once_t layout_once = PTHREAD_ONCE_INIT;

/* The character a key types on the US layout without Ctrl or Alt (0 for none). */
static WCHAR us_char(unsigned vk, int shift, int caps)
{
    static const char oem[][3] = {{0xBA, ';', ':'}, {0xBB, '=', '+'}, {0xBC, ',', '<'}, {0xBD, '-', '_'},
        {0xBE, '.', '>'}, {0xBF, '/', '?'}, {0xC0, '`', '~'}, {0xDB, '[', '{'}, {0xDC, '\\', '|'},
        {0xDD, ']', '}'}, {0xDE, '\'', '"'}};
    if (vk >= 'A' && vk <= 'Z') return (shift != caps) ? vk : vk + 32;
    if (vk >= '0' && vk <= '9') return shift ? ")!@#$%^&*("[vk - '0'] : vk;
    if (vk >= 0x60 && vk <= 0x69) return '0' + vk - 0x60;
    for (unsigned i = 0; i < sizeof oem / 3; i++)
        if ((uint8_t)oem[i][0] == vk) return oem[i][shift ? 2 : 1];
    switch (vk) {
    case 0x08: case 0x09: case 0x0D: case 0x1B: case 0x20: return vk;
    case 0x6A: return '*';
    case 0x6B: return '+';
    case 0x6D: return '-';
    case 0x6E: return '.';
    case 0x6F: return '/';
    }
    return 0;
}

intptr_t GetKeyboardLayout(uint32_t thread) { return 0x04090409; }

int ToUnicode(UINT vk, UINT scan, const uint8_t *state, WCHAR *buf, int size, UINT flags)
{
    int shift = state[0x10] & 0x80, ctrl = state[0x11] & 0x80, alt = state[0x12] & 0x80;
    WCHAR c = 0;
    if (ctrl && alt) c = 0;
    else if (ctrl) {
        if (vk >= 'A' && vk <= 'Z') c = vk - 0x40;
        else if (vk == 0xDB || vk == 0xDC || vk == 0xDD) c = 0x1B + vk - 0xDB;
        else if (vk == 0x20 || vk == 0x1B) c = vk;
        else if (vk == 0x08) c = 0x7F;
        else if (vk == 0x0D) c = 0x0A;
    } else c = us_char(vk, shift != 0, state[0x14] & 1);
    if (!c || size < 1) return 0;
    buf[0] = c;
    if (size > 1) buf[1] = 0;
    return 1;
}

UINT MapVirtualKey(UINT code, UINT type)
{
    pthread_once(&layout_once, layout_init);
    switch (type) {
    case 0: return code < 256 ? scan_of[code] : 0;
    case 1: {
        UINT vk = code < 128 ? vk_of_scan[code] : 0;
        return vk >= 0xA0 && vk <= 0xA5 ? 0x10 + (vk - 0xA0) / 2 : vk;
    }
    case 2: {
        WCHAR c = code < 256 ? us_char(code, 0, 0) : 0;
        return c >= 'a' && c <= 'z' ? c - 32 : c;
    }
    case 3: return code < 128 ? vk_of_scan[code] : 0;
    }
    return 0;
}

/* ---- key state ---- */

static uint8_t keys[256];   /* the keys down (0x80) and toggled (0x01), after the hooks saw each event */

static void update_state(uint8_t *ks, unsigned vk, int up)
{
    if (vk == VK_PACKET) return;
    if (up) ks[vk] &= ~0x80;
    else {
        if (vk == 0x14 && !(ks[vk] & 0x80)) ks[vk] ^= 1;
        ks[vk] |= 0x80;
    }
    for (int g = 0; g < 3; g++) ks[0x10 + g] = (ks[0xA0 + 2 * g] | ks[0xA1 + 2 * g]) & 0x80;
}

int16_t GetKeyState(int vk) { return (int16_t)(((keys[vk & 255] & 0x80) ? 0xFF80 : 0) | (keys[vk & 255] & 1)); }
int16_t GetAsyncKeyState(int vk) { return (keys[vk & 255] & 0x80) ? (int16_t)0x8000 : 0; }
BOOL GetKeyboardState(uint8_t *state) { memcpy(state, keys, 256); return 1; }

/* ---- clipboard ---- */

static pthread_mutex_t clip_lock = PTHREAD_MUTEX_INITIALIZER;
static struct { UINT format; intptr_t data; } clip[64];
static int nclip, clip_open;
static char *format_names[256];
static int nformats;

BOOL OpenClipboard(intptr_t owner)
{
    pthread_mutex_lock(&clip_lock);
    BOOL ok = !clip_open;
    clip_open = 1;
    pthread_mutex_unlock(&clip_lock);
    return ok;
}

BOOL CloseClipboard(void)
{
    pthread_mutex_lock(&clip_lock);
    BOOL ok = clip_open;
    clip_open = 0;
    pthread_mutex_unlock(&clip_lock);
    return ok;
}

BOOL EmptyClipboard(void)
{
    pthread_mutex_lock(&clip_lock);
    BOOL ok = clip_open;
    if (ok) {
        for (int i = 0; i < nclip; i++) free((void *)clip[i].data);
        nclip = 0;
    }
    pthread_mutex_unlock(&clip_lock);
    return ok;
}

static int clip_find(UINT format)
{
    for (int i = 0; i < nclip; i++) if (clip[i].format == format) return i;
    return -1;
}

intptr_t SetClipboardData(UINT format, intptr_t data)
{
    pthread_mutex_lock(&clip_lock);
    int i = clip_find(format);
    if (!clip_open || (i < 0 && nclip == 64)) data = 0;
    else if (i >= 0) { free((void *)clip[i].data); clip[i].data = data; }
    else { clip[nclip].format = format; clip[nclip++].data = data; }
    pthread_mutex_unlock(&clip_lock);
    return data;
}

intptr_t GetClipboardData(UINT format)
{
    pthread_mutex_lock(&clip_lock);
    int i = clip_find(format);
    intptr_t data = clip_open && i >= 0 ? clip[i].data : 0;
    pthread_mutex_unlock(&clip_lock);
    return data;
}

UINT EnumClipboardFormats(UINT format)
{
    pthread_mutex_lock(&clip_lock);
    int i = format ? clip_find(format) : -1;
    UINT next = clip_open && (format == 0 || i >= 0) && i + 1 < nclip ? clip[i + 1].format : 0;
    pthread_mutex_unlock(&clip_lock);
    return next;
}

UINT RegisterClipboardFormat(const char *name)
{
    if (!name || !*name) return 0;
    pthread_mutex_lock(&clip_lock);
    int i = 0;
    while (i < nformats && strcasecmp(format_names[i], name)) i++;
    if (i == nformats && nformats < 256) format_names[nformats++] = strdup(name);
    pthread_mutex_unlock(&clip_lock);
    return i < 256 ? 0xC000 + i : 0;
}

int GetClipboardFormatName(UINT format, char *name, int max)
{
    pthread_mutex_lock(&clip_lock);
    int n = 0;
    if (format >= 0xC000 && format < 0xC000u + nformats && max > 0) {
        n = snprintf(name, max, "%s", format_names[format - 0xC000]);
        if (n >= max) n = max - 1;
    }
    pthread_mutex_unlock(&clip_lock);
    return n;
}

/* ---- the foreground application ---- */

static WCHAR *text;
static size_t text_len, text_cap;

static void text_insert(WCHAR c)
{
    if (text_len == text_cap) text = realloc(text, (text_cap = text_cap * 2 + 64) * sizeof(WCHAR));
    text[text_len++] = c;
}

static void text_write(const char *path)
{
    char tmp[4096];
    snprintf(tmp, sizeof tmp, "%s.tmp", path);
    FILE *f = fopen(tmp, "wb");
    if (!f) return;
    for (size_t i = 0; i < text_len; i++) {
        uint32_t c = text[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < text_len && text[i + 1] >= 0xDC00 && text[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (text[++i] - 0xDC00);
        if (c < 0x80) fputc(c, f);
        else if (c < 0x800) { fputc(0xC0 | c >> 6, f); fputc(0x80 | (c & 63), f); }
        else if (c < 0x10000) { fputc(0xE0 | c >> 12, f); fputc(0x80 | (c >> 6 & 63), f); fputc(0x80 | (c & 63), f); }
        else { fputc(0xF0 | c >> 18, f); fputc(0x80 | (c >> 12 & 63), f); fputc(0x80 | (c >> 6 & 63), f); fputc(0x80 | (c & 63), f); }
    }
    fclose(f);
    rename(tmp, path);
}

static void paste(void)
{
    pthread_mutex_lock(&clip_lock);
    int i = clip_open ? -1 : clip_find(CF_UNICODETEXT);
    if (i >= 0 && clip[i].data) {
        global_block *b = (global_block *)clip[i].data;
        const WCHAR *w = (const WCHAR *)b->data;
        for (size_t k = 0; k < b->size / 2 && w[k]; k++) text_insert(w[k]);
    }
    pthread_mutex_unlock(&clip_lock);
}

/* A key event the hooks let through reaches the application, which reads Shift, Ctrl, Alt and
   Caps Lock from the keyboard's state (deleting the file named by TYPEACCENTS_TYPED clears its text). */
static void app_key(unsigned vk, unsigned scan, int up)
{
    if (up) return;
    int shift = keys[0x10] & 0x80, ctrl = keys[0x11] & 0x80, alt = keys[0x12] & 0x80;
    const char *path = getenv("TYPEACCENTS_TYPED");
    if (path && access(path, F_OK) != 0) text_len = 0;
    int changed = 1;
    if (vk == VK_PACKET) text_insert(scan);
    else if ((ctrl && !alt && vk == 'V') || (shift && !ctrl && !alt && vk == 0x2D)) paste();
    else if (vk == 0x08) {
        if (text_len > 1 && text[text_len - 1] >= 0xDC00 && text[text_len - 1] < 0xE000) text_len--;
        if (text_len) text_len--;
    } else if (!ctrl && !alt) {
        WCHAR c = us_char(vk, shift != 0, keys[0x14] & 1);
        if (c == 0x0D) c = '\n';
        if (c >= 0x20 || c == '\n' || c == '\t') text_insert(c);
        else changed = 0;
    } else changed = 0;
    if (changed && path) text_write(path);
}

intptr_t GetForegroundWindow(void) { return FG_HWND; }

/* ---- the program's own windows, through Mono ---- */

static MonoClass *control_class, *form_class;

static MonoObject *call(MonoClass *klass, const char *name, int nargs, MonoObject *obj, void **args)
{
    MonoMethod *m = mono_class_get_method_from_name(klass, name, nargs);
    MonoObject *exc = NULL, *r;
    if (!m) return NULL;
    if (obj) m = mono_object_get_virtual_method(obj, m);
    r = mono_runtime_invoke(m, obj, args, &exc);
    return exc ? NULL : r;
}

static MonoObject *control_of(intptr_t hwnd)
{
    if (!mono_get_root_domain || !hwnd || hwnd == FG_HWND || !mono_get_root_domain()) return NULL;
    if (!mono_domain_get()) mono_thread_attach(mono_get_root_domain());
    if (!control_class) {
        MonoImage *image = mono_image_loaded("System.Windows.Forms");
        if (!image) return NULL;
        form_class = mono_class_from_name(image, "System.Windows.Forms", "Form");
        control_class = mono_class_from_name(image, "System.Windows.Forms", "Control");
    }
    void *args[] = {&hwnd};
    return call(control_class, "FromHandle", 1, NULL, args);
}

static void set_visible(MonoObject *control, MonoBoolean visible)
{
    void *args[] = {&visible};
    call(control_class, "set_Visible", 1, control, args);
}

BOOL ShowWindow(intptr_t hwnd, int cmd)
{
    MonoObject *control = control_of(hwnd);
    if (!control) return 0;
    MonoObject *was = call(control_class, "get_Visible", 0, control, NULL);
    set_visible(control, cmd != 0);
    /* SW_SHOWMINIMIZED, SW_MINIMIZE, SW_SHOWMINNOACTIVE, SW_FORCEMINIMIZE; SW_MAXIMIZE; SW_SHOWNORMAL, SW_RESTORE */
    int state = (cmd == 2 || cmd == 6 || cmd == 7 || cmd == 11) ? 1 : cmd == 3 ? 2 : (cmd == 1 || cmd == 9) ? 0 : -1;
    if (state >= 0 && mono_object_isinst(control, form_class)) {
        void *args[] = {&state};
        call(form_class, "set_WindowState", 1, control, args);
    }
    return was && *(MonoBoolean *)mono_object_unbox(was);
}

BOOL SetWindowPos(int32_t hwnd, int32_t after, int x, int y, int cx, int cy, UINT flags)
{
    MonoObject *control = control_of((intptr_t)hwnd);
    if (!control) return 0;
    if (!(flags & 0x0004)) {   /* SWP_NOZORDER */
        if ((after == -1 || after == -2) && mono_object_isinst(control, form_class)) {
            MonoBoolean topmost = after == -1;
            void *args[] = {&topmost};
            call(form_class, "set_TopMost", 1, control, args);
        } else if (after == 0 || after == 1)
            call(control_class, after ? "SendToBack" : "BringToFront", 0, control, NULL);
    }
    int specified = ((flags & 0x0002) ? 0 : 3) | ((flags & 0x0001) ? 0 : 12);   /* SWP_NOMOVE, SWP_NOSIZE */
    if (specified) {
        void *args[] = {&x, &y, &cx, &cy, &specified};
        call(control_class, "SetBounds", 5, control, args);
    }
    if (flags & 0x0040) set_visible(control, 1);   /* SWP_SHOWWINDOW */
    if (flags & 0x0080) set_visible(control, 0);   /* SWP_HIDEWINDOW */
    return 1;
}

int GetWindowText(intptr_t hwnd, char *buf, int max)
{
    char tmp[1024] = "";
    MonoObject *control;
    if (max <= 0) return 0;
    if (hwnd == FG_HWND) fg_part(1, tmp, sizeof tmp);
    else if ((control = control_of(hwnd))) {
        MonoObject *s = call(control_class, "get_Text", 0, control, NULL);
        char *utf8 = s ? mono_string_to_utf8((MonoString *)s) : NULL;
        snprintf(tmp, sizeof tmp, "%s", utf8 ? utf8 : "");
        mono_free(utf8);
    }
    int n = snprintf(buf, max, "%s", tmp);
    return n < max ? n : max - 1;
}

typedef struct { int32_t left, top, right, bottom; } RECT;

/* The foreground window's rectangle: TYPEACCENTS_FOREGROUND's third field, else an ordinary window's. */
BOOL GetWindowRect(intptr_t hwnd, RECT *rect)
{
    char spec[128];
    int x = 100, y = 100, w = 640, h = 480;
    if (hwnd != FG_HWND) return 0;
    sscanf(fg_part(2, spec, sizeof spec), "%d,%d,%d,%d", &x, &y, &w, &h);
    *rect = (RECT){x, y, x + w, y + h};
    return 1;
}

/* The sound: a BEL character on standard error. */
BOOL MessageBeep(UINT type)
{
    return write(2, "\a", 1) == 1;
}

uint32_t GetWindowThreadProcessId(intptr_t hwnd, uint32_t *pid)
{
    uint32_t p = 0, t = 0;
    if (hwnd == FG_HWND) { p = FG_PID; t = FG_TID; }
    else if (control_of(hwnd)) p = t = getpid();
    if (pid) *pid = p;
    return t;
}

/* ---- the input queue, its thread, the hooks ---- */

typedef intptr_t (*hook_proc)(int, uintptr_t, void *);
typedef struct hook { struct hook *next; hook_proc proc; } hook;
typedef struct event { struct event *next; uint32_t vk, scan, flags, time; uintptr_t extra; } event;
typedef struct { uint32_t vkCode, scanCode, flags, time; uintptr_t dwExtraInfo; } KBDLLHOOKSTRUCT;
typedef struct {
    uint32_t type;
    union {
        struct { int32_t dx, dy; uint32_t mouseData, dwFlags, time; uintptr_t dwExtraInfo; } mi;
        struct { uint16_t wVk, wScan; uint32_t dwFlags, time; uintptr_t dwExtraInfo; } ki;
    } u;
} INPUT;

static pthread_mutex_t queue_lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t queue_cond;
static event *head, *tail;
static hook *hooks;
static unsigned repeat_vk;          /* the physical key that repeats while held */
static uint64_t repeat_due;
static hook_proc chain[32];         /* the hooks of the event being dispatched, most recent first */
static int chain_len, chain_pos;

static uint64_t now_ms(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (uint64_t)ts.tv_sec * 1000 + ts.tv_nsec / 1000000;
}

static event *new_event(unsigned vk, unsigned scan, int up, uint32_t flags, uint32_t time, uintptr_t extra)
{
    event *e = calloc(1, sizeof *e);
    if (vk >= 0x10 && vk <= 0x12) vk = 0xA0 + 2 * (vk - 0x10);   /* Shift, Ctrl, Alt: the left one */
    e->vk = vk;
    e->scan = scan ? scan : scan_of[vk & 255];
    e->flags = flags | (up ? LLKHF_UP : 0) | (extended[vk & 255] ? LLKHF_EXTENDED : 0);
    e->time = time ? time : (uint32_t)now_ms();
    e->extra = extra;
    return e;
}

static void enqueue(event *e)   /* queue_lock held */
{
    if (tail) tail->next = e; else head = e;
    tail = e;
    pthread_cond_signal(&queue_cond);
}

static void dispatch(event *e)
{
    int up = (e->flags & LLKHF_UP) != 0;
    int alt = (keys[0x12] & 0x80) || (!up && (e->vk == 0xA4 || e->vk == 0xA5));
    KBDLLHOOKSTRUCT kb = {e->vk, e->scan, e->flags | (alt ? LLKHF_ALTDOWN : 0), e->time, e->extra};
    intptr_t swallowed = 0;
    pthread_mutex_lock(&queue_lock);
    chain_len = 0;
    for (hook *h = hooks; h && chain_len < 32; h = h->next) chain[chain_len++] = h->proc;
    chain_pos = 0;
    pthread_mutex_unlock(&queue_lock);
    int chain_len0 = chain_len;
    if (chain_len) swallowed = chain[0](0, up ? WM_KEYUP : WM_KEYDOWN, &kb);
    chain_len = 0;
    /* A hook in Mono attaches this thread; detached again, it does not keep the runtime from shutting down. */
    if (chain_len0 && mono_get_root_domain && mono_get_root_domain()) mono_thread_detach(mono_thread_attach(mono_get_root_domain()));
    update_state(keys, e->vk, up);
    if (!swallowed) app_key(e->vk, e->scan, up);
}

intptr_t CallNextHookEx(intptr_t hhk, int code, uintptr_t wparam, void *lparam)
{
    if (chain_pos + 1 >= chain_len) return 0;
    int saved = chain_pos++;
    intptr_t r = chain[chain_pos](code, wparam, lparam);
    chain_pos = saved;
    return r;
}

static void *queue_thread(void *arg)
{
    for (;;) {
        event *e = NULL;
        pthread_mutex_lock(&queue_lock);
        while (!e) {
            if (head) {
                e = head;
                if (!(head = head->next)) tail = NULL;
            } else if (repeat_vk && now_ms() >= repeat_due) {
                e = new_event(repeat_vk, 0, 0, 0, 0, 0);
                repeat_due = now_ms() + 33;
            } else if (repeat_vk) {
                struct timespec ts = {repeat_due / 1000, repeat_due % 1000 * 1000000};
                pthread_cond_timedwait(&queue_cond, &queue_lock, &ts);
            } else pthread_cond_wait(&queue_cond, &queue_lock);
        }
        pthread_mutex_unlock(&queue_lock);
        dispatch(e);
        free(e);
    }
    return NULL;
}

static void physical_key(char *line)
{
    char word[16], key[32];
    if (sscanf(line, "%15s %31s", word, key) != 2) return;
    int up = !strcasecmp(word, "up");
    if (!up && strcasecmp(word, "down")) return;
    unsigned long vk = strlen(key) == 1 && isalnum((unsigned char)key[0]) ? (unsigned long)toupper(key[0])
                     : strtoul(key, NULL, strncasecmp(key, "0x", 2) ? 10 : 16);
    if (!vk || vk > 254) return;
    event *e = new_event(vk, 0, up, 0, 0, 0);
    pthread_mutex_lock(&queue_lock);
    enqueue(e);
    if (!up) { repeat_vk = e->vk; repeat_due = now_ms() + 500; }
    else if (e->vk == repeat_vk) repeat_vk = 0;
    pthread_mutex_unlock(&queue_lock);
}

/* Reads TYPEACCENTS_KEYBOARD: a regular file to its end and then as it grows (from the start again
   when it is replaced, truncated or the variable names another file); a FIFO reopened at EOF. */
static void *keyboard_thread(void *arg)
{
    char buf[512], opened[4096] = "";
    size_t len = 0;
    int fd = -1;
    struct stat st;
    for (;;) {
        const char *path = getenv("TYPEACCENTS_KEYBOARD");
        if (fd >= 0 && path && !strcmp(path, opened) && !S_ISFIFO(st.st_mode)) {
            struct stat now;
            if (stat(path, &now) != 0 || now.st_ino != st.st_ino || now.st_size < lseek(fd, 0, SEEK_CUR)) {
                close(fd);
                fd = -1;
            }
        } else if (fd >= 0 && (!path || strcmp(path, opened))) { close(fd); fd = -1; }
        if (fd < 0) {
            len = 0;
            if (!path || (fd = open(path, O_RDONLY)) < 0) { usleep(100000); continue; }
            snprintf(opened, sizeof opened, "%s", path);
            fstat(fd, &st);
        }
        ssize_t n = read(fd, buf + len, sizeof buf - 1 - len);
        if (n < 0 && errno == EINTR) continue;
        if (n <= 0) {
            if (n < 0 || S_ISFIFO(st.st_mode)) { close(fd); fd = -1; }
            else usleep(20000);
            continue;
        }
        len += n;
        buf[len] = 0;
        char *line = buf, *nl;
        while ((nl = strchr(line, '\n'))) {
            *nl = 0;
            physical_key(line);
            line = nl + 1;
        }
        len = strlen(line);
        if (len == sizeof buf - 1) len = 0;
        memmove(buf, line, len);
    }
    return NULL;
}

static void start_queue(void)
{
    pthread_condattr_t attr;
    pthread_t t;
    layout_init();
    pthread_condattr_init(&attr);
    pthread_condattr_setclock(&attr, CLOCK_MONOTONIC);
    pthread_cond_init(&queue_cond, &attr);
    pthread_create(&t, NULL, queue_thread, NULL);
}

static void start_keyboard(void)
{
    pthread_t t;
    pthread_create(&t, NULL, keyboard_thread, NULL);
}

static pthread_once_t queue_once = PTHREAD_ONCE_INIT, keyboard_once = PTHREAD_ONCE_INIT;

intptr_t SetWindowsHookEx(int id, hook_proc proc, intptr_t module, uint32_t thread)
{
    if (id != WH_KEYBOARD_LL || !proc) return 0;
    pthread_once(&layout_once, layout_init);
    pthread_once(&queue_once, start_queue);
    hook *h = malloc(sizeof *h);
    h->proc = proc;
    pthread_mutex_lock(&queue_lock);
    h->next = hooks;
    hooks = h;
    pthread_mutex_unlock(&queue_lock);
    pthread_once(&keyboard_once, start_keyboard);
    return (intptr_t)h;
}

BOOL UnhookWindowsHookEx(intptr_t hhk)
{
    hook **p;
    pthread_mutex_lock(&queue_lock);
    for (p = &hooks; *p && (intptr_t)*p != hhk; p = &(*p)->next) {}
    hook *found = *p;
    if (found) *p = found->next;
    pthread_mutex_unlock(&queue_lock);
    free(found);
    return found != NULL;
}

UINT SendInput(UINT count, const INPUT *inputs, int size)
{
    if (size != (int)sizeof(INPUT)) return 0;
    pthread_once(&layout_once, layout_init);
    pthread_once(&queue_once, start_queue);
    pthread_mutex_lock(&queue_lock);
    for (UINT i = 0; i < count; i++) {
        if (inputs[i].type != 1) continue;   /* INPUT_KEYBOARD; the stand-in has no mouse */
        uint32_t f = inputs[i].u.ki.dwFlags;
        unsigned vk = inputs[i].u.ki.wVk, scan = inputs[i].u.ki.wScan;
        if (f & KEYEVENTF_UNICODE) vk = VK_PACKET;
        else if (f & KEYEVENTF_SCANCODE) vk = scan < 128 ? vk_of_scan[scan] : 0;
        event *e = new_event(vk, scan, (f & KEYEVENTF_KEYUP) != 0,
                             LLKHF_INJECTED | ((f & KEYEVENTF_EXTENDEDKEY) ? LLKHF_EXTENDED : 0),
                             inputs[i].u.ki.time, inputs[i].u.ki.dwExtraInfo);
        if (f & KEYEVENTF_UNICODE) e->scan = scan;
        enqueue(e);
    }
    pthread_mutex_unlock(&queue_lock);
    return count;
}
