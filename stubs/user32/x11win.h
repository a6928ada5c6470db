/*
 * x11win.h - helpers shared by the X11 stand-ins for user32.dll and GlobalCbtHook.dll.
 *
 * A window handle (HWND) is a top-level X window (a child of the root), or its only child
 * when it has exactly one child: a Mono WinForms form's Handle is that child.
 */
#ifndef X11WIN_H
#define X11WIN_H

#include <stdint.h>
#include <X11/Xatom.h>
#include <X11/Xlib.h>
#include <X11/Xlibint.h>

#define HANDLE_TO_WINDOW(h) ((Window)(uintptr_t)(h))
#define WINDOW_TO_HANDLE(w) ((void *)(uintptr_t)(w))

static inline Bool drop_x_error(Display *d, XErrorEvent *e, xError *wire)
{
    (void)d; (void)e; (void)wire;
    return False;    /* False: Xlib does not pass the error on to the error handler */
}

/*
 * Makes Xlib drop every error on this display (BadWindow for a vanished window and the like)
 * instead of calling the process-wide error handler, which by default exits and which Mono
 * replaces with its own. Calls that fail this way just return failure.
 */
static inline void ignore_x_errors(Display *d)
{
    for (int code = 1; code < 256; code++)
        XESetWireToError(d, code, drop_x_error);
}

/* The top-level window containing w (w itself if it is one, the root for the root), or None. */
static inline Window toplevel_of(Display *d, Window w)
{
    Window root, parent, *children;
    unsigned int n;

    for (;;) {
        if (!XQueryTree(d, w, &root, &parent, &children, &n))
            return None;
        if (children)
            XFree(children);
        if (parent == root || parent == None)
            return w;
        w = parent;
    }
}

/* The handle reported for a top-level window: its only child if it has exactly one. */
static inline Window reported_handle(Display *d, Window top)
{
    Window root, parent, *children;
    unsigned int n;
    Window handle = top;

    if (XQueryTree(d, top, &root, &parent, &children, &n)) {
        if (n == 1)
            handle = children[0];
        if (children)
            XFree(children);
    }
    return handle;
}

/*
 * Whether top is a tool window, which Windows keeps off the taskbar and out of the shell hook's
 * activations: override-redirect, or in the _NET_WM_STATE_SKIP_TASKBAR state.
 */
static inline int is_tool_window(Display *d, Window top)
{
    XWindowAttributes a;
    Atom skip_taskbar = XInternAtom(d, "_NET_WM_STATE_SKIP_TASKBAR", False), actual;
    int format, tool;
    unsigned long n = 0, after;
    unsigned char *data = NULL;

    if (!XGetWindowAttributes(d, top, &a))
        return 0;
    tool = a.override_redirect;
    if (XGetWindowProperty(d, top, XInternAtom(d, "_NET_WM_STATE", False), 0, 64, False, XA_ATOM,
                           &actual, &format, &n, &after, &data) == Success && data) {
        for (unsigned long i = 0; i < n; i++)
            tool |= ((Atom *)data)[i] == skip_taskbar;
        XFree(data);
    }
    return tool;
}

/* A registered window message: the same id in every process for the same name. */
static inline unsigned int register_message(Display *d, const char *name)
{
    return 0xC000 + (unsigned int)XInternAtom(d, name, False);
}

/* Sends w a 32-bit ClientMessage of the given type carrying four values. */
static inline void send_client_message(Display *d, Window w, const char *type,
                                       long l0, long l1, long l2, long l3)
{
    XEvent ev = { 0 };

    ev.xclient.type = ClientMessage;
    ev.xclient.window = w;
    ev.xclient.message_type = XInternAtom(d, type, False);
    ev.xclient.format = 32;
    ev.xclient.data.l[0] = l0;
    ev.xclient.data.l[1] = l1;
    ev.xclient.data.l[2] = l2;
    ev.xclient.data.l[3] = l3;
    XSendEvent(d, w, False, NoEventMask, &ev);
    XFlush(d);
}

/* Posts a message to h the way Mono's X11 driver receives messages posted from elsewhere. */
static inline void post_message(Display *d, Window h, unsigned int msg, long wparam, long lparam)
{
    send_client_message(d, h, "_SWF_PostMessageAtom", (long)h, msg, wparam, lparam);
}

#endif
