/*
 * GlobalCbtHook.c - a stand-in for WindowSwitcher's shell hook DLL (GlobalCbtHook.dll) on X11
 * (libGlobalCbtHook.so), serving only the entries the program calls.
 *
 * A thread with its own Display watches the root's children and posts three registered
 * messages to the destination window, with the affected window's handle as wParam:
 *   SCARR_HOOK_HSHELL_WINDOWCREATED    a top-level window was mapped for the first time
 *   SCARR_HOOK_HSHELL_WINDOWDESTROYED  a top-level window was destroyed (not merely unmapped)
 *   SCARR_HOOK_HSHELL_WINDOWACTIVATED  the input focus moved to another top-level window that
 *                                      is not a tool window
 * Handles, message ids and the posting mechanism are those of the user32.dll stand-in
 * (x11win.h).
 */
#include <poll.h>
#include <pthread.h>
#include <stdatomic.h>
#include <stdlib.h>
#include <X11/Xutil.h>
#include "x11win.h"

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;    /* guards starting and stopping */
static int running;
static pthread_t thread;
static atomic_int stop_requested;

/* Used by the hook thread only while it runs. */
static Display *display;
static Window destination;
static Window active;    /* top-level window that had the focus last */

/*
 * The handle reported for each top-level window, so that its destruction reports it too, and
 * whether its creation was reported: a window mapped again after it was minimised is not new.
 */
typedef struct { Window top, handle; int created; } Known;
static Known *known;
static size_t known_count, known_capacity;

/* Records top's handle; returns whether its creation was reported before, and marks it so. */
static int remember(Window top, Window handle, int created)
{
    for (size_t i = 0; i < known_count; i++) {
        if (known[i].top == top) {
            int reported = known[i].created;
            known[i].handle = handle;
            known[i].created |= created;
            return reported;
        }
    }
    if (known_count == known_capacity) {
        size_t capacity = known_capacity ? 2 * known_capacity : 64;
        Known *grown = realloc(known, capacity * sizeof *known);
        if (!grown)
            return 0;
        known = grown;
        known_capacity = capacity;
    }
    known[known_count].top = top;
    known[known_count].handle = handle;
    known[known_count].created = created;
    known_count++;
    return 0;
}

/* Forgets top and returns the handle reported for it, or top itself if it was not known. */
static Window forget(Window top)
{
    for (size_t i = 0; i < known_count; i++) {
        if (known[i].top == top) {
            Window handle = known[i].handle;
            known[i] = known[--known_count];
            return handle;
        }
    }
    return top;
}

/* Whether a window has been shown already: mapped, or minimised (WM_STATE Iconic). */
static int shown(Display *d, Window w)
{
    XWindowAttributes a;
    Atom wm_state = XInternAtom(d, "WM_STATE", False), actual;
    int format, iconic = 0;
    unsigned long n = 0, after;
    unsigned char *data = NULL;

    if (XGetWindowAttributes(d, w, &a) && a.map_state != IsUnmapped)
        return 1;
    if (XGetWindowProperty(d, w, wm_state, 0, 2, False, wm_state, &actual, &format, &n, &after,
                           &data) == Success && data) {
        iconic = n > 0 && ((long *)data)[0] == IconicState;
        XFree(data);
    }
    return iconic;
}

static void remember_existing_windows(Display *d)
{
    Window root, parent, *children = NULL;
    unsigned int n = 0;

    if (XQueryTree(d, DefaultRootWindow(d), &root, &parent, &children, &n)) {
        for (unsigned int i = 0; i < n; i++)
            remember(children[i], reported_handle(d, children[i]), shown(d, children[i]));
    }
    if (children)
        XFree(children);
}

/* The top-level window holding the input focus, or None when no window has it. */
static Window focused_toplevel(Display *d)
{
    Window focus;
    int revert;

    XGetInputFocus(d, &focus, &revert);
    if (focus == None || focus == PointerRoot || focus == DefaultRootWindow(d))
        return None;
    return toplevel_of(d, focus);
}

static void *watch(void *unused)
{
    Display *d = display;
    Window root = DefaultRootWindow(d), top, handle;
    unsigned int created = register_message(d, "SCARR_HOOK_HSHELL_WINDOWCREATED");
    unsigned int destroyed = register_message(d, "SCARR_HOOK_HSHELL_WINDOWDESTROYED");
    unsigned int activated = register_message(d, "SCARR_HOOK_HSHELL_WINDOWACTIVATED");
    struct pollfd connection = { ConnectionNumber(d), POLLIN, 0 };
    XEvent ev;

    (void)unused;
    while (!atomic_load(&stop_requested)) {
        top = focused_toplevel(d);
        if (top && top != active) {
            active = top;
            if (!is_tool_window(d, top))
                post_message(d, destination, activated, (long)reported_handle(d, top), 0);
        }
        while (XPending(d)) {
            XNextEvent(d, &ev);
            if (ev.type == MapNotify && ev.xmap.event == root) {
                handle = reported_handle(d, ev.xmap.window);
                if (!remember(ev.xmap.window, handle, 1))
                    post_message(d, destination, created, (long)handle, 0);
            } else if (ev.type == DestroyNotify && ev.xdestroywindow.event == root) {
                if (ev.xdestroywindow.window == active)
                    active = None;
                handle = forget(ev.xdestroywindow.window);
                post_message(d, destination, destroyed, (long)handle, 0);
            }
        }
        /* Wait for events, but wake every 100 ms to poll the focus and to see a stop. */
        poll(&connection, 1, 100);
    }
    return NULL;
}

int InitializeShellHook(int threadId, void *destWindow)
{
    int ok = 1;

    (void)threadId;
    pthread_mutex_lock(&lock);
    if (!running) {
        display = XOpenDisplay(NULL);
        ok = display != NULL;
        if (ok) {
            ignore_x_errors(display);
            destination = HANDLE_TO_WINDOW(destWindow);
            XSelectInput(display, DefaultRootWindow(display), SubstructureNotifyMask);
            remember_existing_windows(display);
            active = focused_toplevel(display);
            atomic_store(&stop_requested, 0);
            running = pthread_create(&thread, NULL, watch, NULL) == 0;
            ok = running;
            if (!ok) {
                XCloseDisplay(display);
                free(known);
                known = NULL;
                known_count = known_capacity = 0;
            }
        }
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

void UninitializeShellHook(void)
{
    pthread_mutex_lock(&lock);
    if (running) {
        atomic_store(&stop_requested, 1);
        pthread_join(thread, NULL);
        XCloseDisplay(display);
        display = NULL;
        free(known);
        known = NULL;
        known_count = known_capacity = 0;
        running = 0;
    }
    pthread_mutex_unlock(&lock);
}
