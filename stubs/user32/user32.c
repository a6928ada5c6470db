/*
 * user32.c - a stand-in for Windows' user32.dll on X11 (libuser32.so, which Mono loads for
 * DllImport("user32.dll")), serving only the entries WindowSwitcher calls.
 *
 * The desktop is the X display's top-level windows, the root's children; no window manager is
 * assumed. A handle (HWND) is a top-level window, or its only child when it has exactly one
 * (see x11win.h); every entry first resolves a handle to its top-level window. "Minimised"
 * means unmapped by ShowWindow here and marked Iconic in WM_STATE. Strings are UTF-8. All
 * entries share one Display, opened on first use and guarded by a mutex, so any thread may call
 * them.
 */
#include <pthread.h>
#include <stdlib.h>
#include <string.h>
#include <X11/Xatom.h>
#include <X11/Xutil.h>
#include <X11/extensions/XRes.h>
#include "x11win.h"

typedef struct { int left, top, right, bottom; } RECT;

#define GW_OWNER 4
#define GWL_EXSTYLE (-20)
#define WS_EX_TOOLWINDOW 0x80
#define WM_CLOSE 0x10

#define SW_HIDE 0
#define SW_SHOWMINIMIZED 2
#define SW_MINIMIZE 6
#define SW_SHOWMINNOACTIVE 7
#define SW_FORCEMINIMIZE 11

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static Display *display;

/* Locks the shared display and returns it, opening it on first use; NULL without X. */
static Display *lock_display(void)
{
    pthread_mutex_lock(&lock);
    if (!display) {
        display = XOpenDisplay(NULL);
        if (display)
            ignore_x_errors(display);
    }
    return display;
}

static void unlock_display(void)
{
    pthread_mutex_unlock(&lock);
}

/* The top-level window of handle h, or None if there is no such window or no display. */
static Window toplevel(Display *d, void *h)
{
    return d ? toplevel_of(d, HANDLE_TO_WINDOW(h)) : None;
}

/* ---- window properties ---- */

/* Property name of w as 32-bit items of the given type: a count, and *items to XFree. */
static unsigned long get_property32(Display *d, Window w, const char *name, Atom type,
                                    unsigned long **items)
{
    Atom actual;
    int format;
    unsigned long n = 0, after;
    unsigned char *data = NULL;

    *items = NULL;
    if (XGetWindowProperty(d, w, XInternAtom(d, name, False), 0, 1024, False, type,
                           &actual, &format, &n, &after, &data) != Success)
        return 0;
    if (actual != type || format != 32 || n == 0) {
        if (data)
            XFree(data);
        return 0;
    }
    *items = (unsigned long *)data;
    return n;
}

/* ---- minimised windows: marked Iconic in ICCCM's WM_STATE, as a window manager does ---- */

static void set_minimised(Display *d, Window top, int on)
{
    Atom wm_state = XInternAtom(d, "WM_STATE", False);
    long state[2] = { IconicState, None };

    if (on)
        XChangeProperty(d, top, wm_state, wm_state, 32, PropModeReplace, (unsigned char *)state, 2);
    else
        XDeleteProperty(d, top, wm_state);
}

/* Whether top is minimised: marked Iconic and still unmapped (not mapped again by another). */
static int is_minimised(Display *d, Window top)
{
    XWindowAttributes a;
    unsigned long *items;
    int iconic = get_property32(d, top, "WM_STATE", XInternAtom(d, "WM_STATE", False), &items) > 0
                 && items[0] == IconicState;

    if (items)
        XFree(items);
    return iconic && XGetWindowAttributes(d, top, &a) && a.map_state != IsViewable;
}

/*
 * Windows hands the window it activates the keyboard's current state; an X client learns of
 * modifiers only from key events, so the focused window gets a KeyPress for each held Shift,
 * Control and Alt key.
 */
static void send_held_modifiers(Display *d, Window w)
{
    static const int rows[] = { ShiftMapIndex, ControlMapIndex, Mod1MapIndex };
    XModifierKeymap *map = XGetModifierMapping(d);
    char keys[32];

    XQueryKeymap(d, keys);
    for (int r = 0; r < 3; r++) {
        for (int i = 0; i < map->max_keypermod; i++) {
            KeyCode k = map->modifiermap[rows[r] * map->max_keypermod + i];
            XKeyEvent e;

            if (!k || !(keys[k / 8] & (1 << (k % 8))))
                continue;
            memset(&e, 0, sizeof e);
            e.type = KeyPress;
            e.display = d;
            e.window = w;
            e.root = DefaultRootWindow(d);
            e.time = CurrentTime;
            e.same_screen = True;
            e.keycode = k;
            XSendEvent(d, w, True, KeyPressMask, (XEvent *)&e);
        }
    }
    XFreeModifiermap(map);
}



static char *latin1_to_utf8(const unsigned char *s, unsigned long n)
{
    char *out = malloc(2 * n + 1), *p = out;

    for (unsigned long i = 0; out && i < n; i++) {
        if (s[i] < 0x80) {
            *p++ = (char)s[i];
        } else {
            *p++ = (char)(0xC0 | s[i] >> 6);
            *p++ = (char)(0x80 | (s[i] & 0x3F));
        }
    }
    if (out)
        *p = '\0';
    return out;
}

/* The title of window w in UTF-8, from _NET_WM_NAME or else WM_NAME; NULL if it has none. */
static char *title_of(Display *d, Window w)
{
    Atom utf8 = XInternAtom(d, "UTF8_STRING", False), actual;
    int format;
    unsigned long n, after;
    unsigned char *data = NULL;
    XTextProperty text;
    char *title = NULL, **list;
    int count;

    if (XGetWindowProperty(d, w, XInternAtom(d, "_NET_WM_NAME", False), 0, 65536, False, utf8,
                           &actual, &format, &n, &after, &data) == Success
        && actual == utf8 && format == 8)
        title = strndup(data ? (char *)data : "", n);
    if (data)
        XFree(data);
    if (title || !XGetWMName(d, w, &text))
        return title;

    if (text.encoding == XA_STRING) {
        title = latin1_to_utf8(text.value, text.nitems);
    } else if (Xutf8TextPropertyToTextList(d, &text, &list, &count) >= Success && count > 0) {
        title = strdup(list[0]);
        XFreeStringList(list);
    } else {
        title = strndup(text.value ? (char *)text.value : "", text.nitems);
    }
    if (text.value)
        XFree(text.value);
    return title;
}

/* The title of handle h: looked up on its top-level window, then on its reported child. */
static char *window_title(Display *d, void *h)
{
    Window top = toplevel(d, h), child;
    char *title;

    if (!top)
        return NULL;
    title = title_of(d, top);
    child = reported_handle(d, top);
    if (!title && child != top)
        title = title_of(d, child);
    return title;
}

static unsigned long pid_from_property(Display *d, Window w)
{
    unsigned long *items, pid = 0;

    if (get_property32(d, w, "_NET_WM_PID", XA_CARDINAL, &items)) {
        pid = items[0];
        XFree(items);
    }
    return pid;
}

/* The pid of the client that created w, as the X server knows it (X-Resource extension). */
static unsigned long pid_from_server(Display *d, Window w)
{
    XResClientIdSpec spec = { w, XRES_CLIENT_ID_PID_MASK };
    XResClientIdValue *ids;
    long count;
    int event_base, error_base;
    unsigned long pid = 0;

    if (!XResQueryExtension(d, &event_base, &error_base)
        || XResQueryClientIds(d, 1, &spec, &count, &ids) != Success)
        return 0;
    for (long i = 0; i < count; i++) {
        if (XResGetClientIdType(&ids[i]) == XRES_CLIENT_ID_PID && XResGetClientPid(&ids[i]) > 0)
            pid = (unsigned long)XResGetClientPid(&ids[i]);
    }
    XResClientIdsDestroy(count, ids);
    return pid;
}

/* ---- entries ---- */

int EnumWindows(int (*callback)(void *hwnd, void *lParam), void *lParam)
{
    Display *d = lock_display();
    Window root, parent, *children = NULL;
    Window *handles = NULL;
    unsigned int n = 0;

    /* Collect first, so that the callback may call back into this library. */
    if (d && XQueryTree(d, DefaultRootWindow(d), &root, &parent, &children, &n) && n > 0) {
        handles = malloc(n * sizeof *handles);
        /* XQueryTree lists bottom to top; Windows enumerates top to bottom. */
        for (unsigned int i = 0; handles && i < n; i++)
            handles[i] = reported_handle(d, children[n - 1 - i]);
    }
    if (children)
        XFree(children);
    unlock_display();

    for (unsigned int i = 0; handles && callback && i < n; i++) {
        if (!callback(WINDOW_TO_HANDLE(handles[i]), lParam))
            break;
    }
    free(handles);
    return 1;
}

int IsWindow(void *h)
{
    Display *d = lock_display();
    XWindowAttributes a;
    int exists = d && XGetWindowAttributes(d, HANDLE_TO_WINDOW(h), &a);

    unlock_display();
    return exists;
}

int IsWindowVisible(void *h)
{
    Display *d = lock_display();
    Window top = toplevel(d, h);
    XWindowAttributes a;
    int visible = top && XGetWindowAttributes(d, top, &a)
                  && (a.map_state == IsViewable || is_minimised(d, top));

    unlock_display();
    return visible;
}

int IsIconic(void *h)
{
    Display *d = lock_display();
    Window top = toplevel(d, h);
    int iconic = top && is_minimised(d, top);

    unlock_display();
    return iconic;
}

void *GetWindow(void *h, unsigned int cmd)
{
    Display *d = lock_display();
    Window top = toplevel(d, h), owner = None, result = None;

    if (top && cmd == GW_OWNER && XGetTransientForHint(d, top, &owner) && owner != None) {
        owner = toplevel_of(d, owner);
        if (owner)
            result = reported_handle(d, owner);
    }
    unlock_display();
    return WINDOW_TO_HANDLE(result);
}

int GetWindowLong(void *h, int index)
{
    Display *d = lock_display();
    Window top = toplevel(d, h);
    int style = top && index == GWL_EXSTYLE && is_tool_window(d, top) ? WS_EX_TOOLWINDOW : 0;

    unlock_display();
    return style;
}

int GetWindowTextLength(void *h)
{
    Display *d = lock_display();
    char *title = d ? window_title(d, h) : NULL;
    int length = title ? (int)strlen(title) : 0;

    unlock_display();
    free(title);
    return length;
}

int GetWindowText(void *h, char *buf, int maxCount)
{
    Display *d = lock_display();
    char *title = d ? window_title(d, h) : NULL;
    int length = 0;

    unlock_display();
    if (!buf || maxCount <= 0) {
        free(title);
        return 0;
    }
    if (title) {
        length = (int)strlen(title);
        if (length > maxCount - 1) {
            length = maxCount - 1;
            while (length > 0 && ((unsigned char)title[length] & 0xC0) == 0x80)
                length--;    /* do not cut a UTF-8 sequence */
        }
        memcpy(buf, title, length);
    }
    buf[length] = '\0';
    free(title);
    return length;
}

unsigned int GetWindowThreadProcessId(void *h, unsigned int *pid)
{
    Display *d = lock_display();
    Window top = toplevel(d, h), child;
    unsigned long id = 0;

    if (top) {
        child = reported_handle(d, top);
        id = pid_from_property(d, top);
        if (!id && child != top)
            id = pid_from_property(d, child);
        if (!id)
            id = pid_from_server(d, top);
    }
    unlock_display();
    if (pid)
        *pid = (unsigned int)id;
    return (unsigned int)id;
}

int GetWindowRect(void *h, RECT *r)
{
    Display *d = lock_display();
    Window top = toplevel(d, h), child;
    XWindowAttributes a;
    int x, y, ok = 0;

    if (top && r && XGetWindowAttributes(d, top, &a)
        && XTranslateCoordinates(d, top, a.root, 0, 0, &x, &y, &child)) {
        r->left = x - a.border_width;
        r->top = y - a.border_width;
        r->right = r->left + a.width + 2 * a.border_width;
        r->bottom = r->top + a.height + 2 * a.border_width;
        ok = 1;
    }
    unlock_display();
    return ok;
}

void *GetDesktopWindow(void)
{
    Display *d = lock_display();
    Window root = d ? DefaultRootWindow(d) : None;

    unlock_display();
    return WINDOW_TO_HANDLE(root);
}

int ShowWindow(void *h, int cmd)
{
    Display *d = lock_display();
    Window top = toplevel(d, h);

    if (top && top != DefaultRootWindow(d)) {
        switch (cmd) {
        case SW_SHOWMINIMIZED:
        case SW_MINIMIZE:
        case SW_SHOWMINNOACTIVE:
        case SW_FORCEMINIMIZE:
            XUnmapWindow(d, top);
            set_minimised(d, top, 1);
            break;
        case SW_HIDE:
            XUnmapWindow(d, top);
            set_minimised(d, top, 0);
            break;
        default:    /* SW_RESTORE, SW_SHOW, SW_SHOWNORMAL, SW_SHOWNA, ... */
            XMapRaised(d, top);
            set_minimised(d, top, 0);
            break;
        }
        XFlush(d);
    }
    unlock_display();
    return 1;
}

int SetForegroundWindow(void *h)
{
    Display *d = lock_display();
    Window top = toplevel(d, h);

    if (top) {
        if (top != DefaultRootWindow(d))
            XMapRaised(d, top);
        XSetInputFocus(d, HANDLE_TO_WINDOW(h), RevertToParent, CurrentTime);
        set_minimised(d, top, 0);
        send_held_modifiers(d, HANDLE_TO_WINDOW(h));
        XFlush(d);
    }
    unlock_display();
    return top != None;
}

unsigned int RegisterWindowMessage(const char *name)
{
    Display *d = lock_display();
    unsigned int id = d && name ? register_message(d, name) : 0;

    unlock_display();
    return id;
}

/* Whether window w takes part in the WM_DELETE_WINDOW protocol. */
static int supports_delete(Display *d, Window w, Atom wm_delete)
{
    Atom *protocols;
    int n, found = 0;

    if (XGetWMProtocols(d, w, &protocols, &n)) {
        for (int i = 0; i < n; i++)
            found |= protocols[i] == wm_delete;
        XFree(protocols);
    }
    return found;
}

int PostMessage(void *h, unsigned int msg, void *wParam, void *lParam)
{
    Display *d = lock_display();
    Window top = toplevel(d, h);
    Atom wm_delete;

    if (top && msg == WM_CLOSE) {
        wm_delete = XInternAtom(d, "WM_DELETE_WINDOW", False);
        if (supports_delete(d, top, wm_delete)) {
            send_client_message(d, top, "WM_PROTOCOLS", (long)wm_delete, CurrentTime, 0, 0);
        } else {
            XDestroyWindow(d, top);
            XFlush(d);
        }
    } else if (top) {
        post_message(d, HANDLE_TO_WINDOW(h), msg, (long)wParam, (long)lParam);
    }
    unlock_display();
    return top != None;
}
