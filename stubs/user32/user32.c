/*
 * Stand-in for the Windows user32.dll, for FFsplit under Mono on Linux/X11.
 * Mono loads it as libuser32.so from the folder of FFsplit.exe.
 *
 * It holds only the functions that src/Core/NativeMethods.cs declares:
 *   SetProcessDPIAware          always succeeds.
 *   GetAsyncKeyState            reads the X keyboard (XQueryKeymap); 0x8000 while the key is down.
 *   GetForegroundWindow         the focused X window (_NET_ACTIVE_WINDOW, else XGetInputFocus).
 *   GetWindowThreadProcessId    that window's _NET_WM_PID; the caller's own pid when none is known.
 *   EnumDisplayDevices          one stand-in display adapter.
 *   GetAncestor                 the window itself.
 * Marshalling (see NativeMethods.cs): bool returns are 4-byte ints, CharSet.Unicode strings are
 * UTF-16 (uint16_t *), window handles are X window ids.
 */

#include <errno.h>
#include <pthread.h>
#include <signal.h>
#include <stdint.h>
#include <string.h>
#include <sys/types.h>
#include <unistd.h>
#include <X11/Xatom.h>
#include <X11/Xlib.h>
#include <X11/keysym.h>

/* DISPLAY_DEVICEW, as NativeMethods.DISPLAY_DEVICE lays it out (840 bytes). */
typedef struct
{
    int32_t cb;
    uint16_t DeviceName[32];
    uint16_t DeviceString[128];
    int32_t StateFlags;
    uint16_t DeviceID[128];
    uint16_t DeviceKey[128];
} DISPLAY_DEVICE;

#define DISPLAY_DEVICE_ATTACHED_TO_DESKTOP 0x1
#define DISPLAY_DEVICE_PRIMARY_DEVICE 0x4

/* One X connection for all calls, opened at the first call that needs it. */
static pthread_mutex_t x_lock = PTHREAD_MUTEX_INITIALIZER;
static Display *x_display;
static int x_open_tried;
static int x_error_seen;
static int (*x_previous_handler)(Display *, XErrorEvent *);

/* Returns the display, or NULL when there is none. Call with x_lock held. */
static Display *open_display(void)
{
    if (!x_open_tried)
    {
        x_open_tried = 1;
        x_display = XOpenDisplay(NULL);
    }
    return x_display;
}

/*
 * A window can vanish between two calls. Errors on this connection are only noted; errors on
 * other connections of the process (Mono's own) go to the handler that was there before.
 */
static int note_error(Display *display, XErrorEvent *event)
{
    if (display == x_display)
    {
        x_error_seen = 1;
        return 0;
    }
    return x_previous_handler ? x_previous_handler(display, event) : 0;
}

static void begin_checked(void)
{
    x_error_seen = 0;
    x_previous_handler = XSetErrorHandler(note_error);
}

static int end_checked(void)
{
    XSync(x_display, False);
    XSetErrorHandler(x_previous_handler);
    return !x_error_seen;
}

/* Fills keysyms with the X keys of a Windows virtual-key code; returns how many. */
static int virtual_key_keysyms(int vk, KeySym *keysyms)
{
    if (vk >= 'A' && vk <= 'Z') { keysyms[0] = XK_a + (vk - 'A'); return 1; }
    if (vk >= '0' && vk <= '9') { keysyms[0] = XK_0 + (vk - '0'); return 1; }
    if (vk >= 0x60 && vk <= 0x69) { keysyms[0] = XK_KP_0 + (vk - 0x60); return 1; }
    if (vk >= 0x70 && vk <= 0x87) { keysyms[0] = XK_F1 + (vk - 0x70); return 1; }

    switch (vk)
    {
    case 0x08: keysyms[0] = XK_BackSpace; return 1;
    case 0x09: keysyms[0] = XK_Tab; return 1;
    case 0x0D: keysyms[0] = XK_Return; keysyms[1] = XK_KP_Enter; return 2;
    case 0x10: keysyms[0] = XK_Shift_L; keysyms[1] = XK_Shift_R; return 2;
    case 0x11: keysyms[0] = XK_Control_L; keysyms[1] = XK_Control_R; return 2;
    case 0x12: keysyms[0] = XK_Alt_L; keysyms[1] = XK_Alt_R; keysyms[2] = XK_ISO_Level3_Shift; return 3;
    case 0x13: keysyms[0] = XK_Pause; return 1;
    case 0x14: keysyms[0] = XK_Caps_Lock; return 1;
    case 0x1B: keysyms[0] = XK_Escape; return 1;
    case 0x20: keysyms[0] = XK_space; return 1;
    case 0x21: keysyms[0] = XK_Prior; return 1;
    case 0x22: keysyms[0] = XK_Next; return 1;
    case 0x23: keysyms[0] = XK_End; return 1;
    case 0x24: keysyms[0] = XK_Home; return 1;
    case 0x25: keysyms[0] = XK_Left; return 1;
    case 0x26: keysyms[0] = XK_Up; return 1;
    case 0x27: keysyms[0] = XK_Right; return 1;
    case 0x28: keysyms[0] = XK_Down; return 1;
    case 0x2C: keysyms[0] = XK_Print; return 1;
    case 0x2D: keysyms[0] = XK_Insert; return 1;
    case 0x2E: keysyms[0] = XK_Delete; return 1;
    case 0x5B: keysyms[0] = XK_Super_L; return 1;
    case 0x5C: keysyms[0] = XK_Super_R; return 1;
    case 0x5D: keysyms[0] = XK_Menu; return 1;
    case 0x6A: keysyms[0] = XK_KP_Multiply; return 1;
    case 0x6B: keysyms[0] = XK_KP_Add; return 1;
    case 0x6C: keysyms[0] = XK_KP_Separator; return 1;
    case 0x6D: keysyms[0] = XK_KP_Subtract; return 1;
    case 0x6E: keysyms[0] = XK_KP_Decimal; return 1;
    case 0x6F: keysyms[0] = XK_KP_Divide; return 1;
    case 0x90: keysyms[0] = XK_Num_Lock; return 1;
    case 0x91: keysyms[0] = XK_Scroll_Lock; return 1;
    case 0xA0: keysyms[0] = XK_Shift_L; return 1;
    case 0xA1: keysyms[0] = XK_Shift_R; return 1;
    case 0xA2: keysyms[0] = XK_Control_L; return 1;
    case 0xA3: keysyms[0] = XK_Control_R; return 1;
    case 0xA4: keysyms[0] = XK_Alt_L; return 1;
    case 0xA5: keysyms[0] = XK_Alt_R; keysyms[1] = XK_ISO_Level3_Shift; return 2;
    case 0xBA: keysyms[0] = XK_semicolon; return 1;
    case 0xBB: keysyms[0] = XK_equal; return 1;
    case 0xBC: keysyms[0] = XK_comma; return 1;
    case 0xBD: keysyms[0] = XK_minus; return 1;
    case 0xBE: keysyms[0] = XK_period; return 1;
    case 0xBF: keysyms[0] = XK_slash; return 1;
    case 0xC0: keysyms[0] = XK_grave; return 1;
    case 0xDB: keysyms[0] = XK_bracketleft; return 1;
    case 0xDC: keysyms[0] = XK_backslash; return 1;
    case 0xDD: keysyms[0] = XK_bracketright; return 1;
    case 0xDE: keysyms[0] = XK_apostrophe; return 1;
    case 0xE2: keysyms[0] = XK_less; return 1;
    }
    return 0;
}

int SetProcessDPIAware(void)
{
    return 1;
}

/* Bit 0x8000 is set while the key is down. Keys without an X key, and no display, read as up. */
short GetAsyncKeyState(int vKey)
{
    KeySym keysyms[3];
    char keymap[32];
    int count, i, down = 0;
    Display *display;

    count = virtual_key_keysyms(vKey, keysyms);
    if (count == 0)
        return 0;

    pthread_mutex_lock(&x_lock);
    display = open_display();
    if (display)
    {
        XQueryKeymap(display, keymap);
        for (i = 0; i < count; i++)
        {
            KeyCode code = XKeysymToKeycode(display, keysyms[i]);
            if (code != 0 && (keymap[code / 8] & (1 << (code % 8))))
                down = 1;
        }
    }
    pthread_mutex_unlock(&x_lock);

    return down ? (short) 0x8000 : 0;
}

/* The window that has the focus, or 0. */
void *GetForegroundWindow(void)
{
    Display *display;
    Window window = None;

    pthread_mutex_lock(&x_lock);
    display = open_display();
    if (display)
    {
        Atom active = XInternAtom(display, "_NET_ACTIVE_WINDOW", False);
        Atom type;
        int format, revert;
        unsigned long items, remaining;
        unsigned char *data = NULL;

        if (XGetWindowProperty(display, DefaultRootWindow(display), active, 0, 1, False, XA_WINDOW,
                               &type, &format, &items, &remaining, &data) == Success
            && type == XA_WINDOW && format == 32 && items == 1)
            window = *(Window *) data;
        if (data)
            XFree(data);

        if (window == None)
        {
            XGetInputFocus(display, &window, &revert);
            if (window == PointerRoot)
                window = None;
        }
    }
    pthread_mutex_unlock(&x_lock);

    return (void *) (uintptr_t) window;
}

/* _NET_WM_PID of the window or of its nearest ancestor that has one; 0 when none does. */
static pid_t window_pid(Display *display, Window window)
{
    Atom wm_pid = XInternAtom(display, "_NET_WM_PID", False);
    pid_t pid = 0;

    while (window != None && pid == 0)
    {
        Atom type;
        int format;
        unsigned long items, remaining;
        unsigned char *data = NULL;
        Window root, parent = None, *children = NULL;
        unsigned int child_count;

        if (XGetWindowProperty(display, window, wm_pid, 0, 1, False, XA_CARDINAL,
                               &type, &format, &items, &remaining, &data) == Success
            && type == XA_CARDINAL && format == 32 && items == 1)
            pid = (pid_t) *(unsigned long *) data;
        if (data)
            XFree(data);

        if (pid == 0)
        {
            if (!XQueryTree(display, window, &root, &parent, &children, &child_count))
                parent = None;
            if (children)
                XFree(children);
            if (parent == root)
                parent = None;
        }
        window = parent;
    }
    return pid;
}

/*
 * Writes the process of the window to *lpdwProcessId. The caller hands that id to
 * Process.GetProcessById, so an id that is not a running process here is never given: the
 * calling process's own id stands in. Returns the id as the thread id, or 0 without a window.
 */
uint32_t GetWindowThreadProcessId(void *hWnd, uint32_t *lpdwProcessId)
{
    Window window = (Window) (uintptr_t) hWnd;
    Display *display;
    pid_t pid = 0;

    pthread_mutex_lock(&x_lock);
    display = open_display();
    if (display && window != None)
    {
        begin_checked();
        pid = window_pid(display, window);
        if (!end_checked())
            pid = 0;
    }
    pthread_mutex_unlock(&x_lock);

    if (pid <= 0 || (kill(pid, 0) != 0 && errno != EPERM))
        pid = getpid();
    if (lpdwProcessId)
        *lpdwProcessId = (uint32_t) pid;
    return window != None ? (uint32_t) pid : 0;
}

/* Copies an ASCII string into a UTF-16 field of size characters, always terminated. */
static void copy_ascii(uint16_t *field, int size, const char *text)
{
    int i;

    for (i = 0; i < size - 1 && text[i]; i++)
        field[i] = (uint16_t) (unsigned char) text[i];
    field[i] = 0;
}

/* Copies a UTF-16 string into a UTF-16 field of size characters, always terminated. */
static void copy_utf16(uint16_t *field, int size, const uint16_t *text)
{
    int i;

    for (i = 0; i < size - 1 && text[i]; i++)
        field[i] = text[i];
    field[i] = 0;
}

/*
 * Describes one display adapter. FFsplit asks with a screen's device name ("\\.\DISPLAY1" on
 * Windows, "Display 0" under Mono) and iDevNum 0; any other iDevNum means there is no more.
 */
int EnumDisplayDevices(const uint16_t *lpDevice, uint32_t iDevNum, DISPLAY_DEVICE *lpDisplayDevice, uint32_t dwFlags)
{
    (void) dwFlags;

    if (iDevNum != 0 || lpDisplayDevice == NULL || lpDisplayDevice->cb < (int32_t) sizeof(DISPLAY_DEVICE))
        return 0;

    if (lpDevice && lpDevice[0])
        copy_utf16(lpDisplayDevice->DeviceName, 32, lpDevice);
    else
        copy_ascii(lpDisplayDevice->DeviceName, 32, "\\\\.\\DISPLAY1");
    copy_ascii(lpDisplayDevice->DeviceString, 128, "Stand-in Display Adapter");
    lpDisplayDevice->StateFlags = DISPLAY_DEVICE_ATTACHED_TO_DESKTOP | DISPLAY_DEVICE_PRIMARY_DEVICE;
    copy_ascii(lpDisplayDevice->DeviceID, 128, "PCI\\VEN_0000&DEV_0000");
    copy_ascii(lpDisplayDevice->DeviceKey, 128,
               "\\Registry\\Machine\\System\\CurrentControlSet\\Control\\Video\\{00000000-0000-0000-0000-000000000000}\\0000");
    return 1;
}

/* X windows have no owner chain that FFsplit asks about: every window is its own root. */
void *GetAncestor(void *hwnd, uint32_t gaFlags)
{
    (void) gaFlags;
    return hwnd;
}
