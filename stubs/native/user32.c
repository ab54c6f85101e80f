/*
 * Stand-in for the Windows user library (user32.dll) under Mono on Linux: the window functions
 * 007 SingletonApplication calls to bring the first instance's window forward. A window handle
 * from Mono's Windows Forms is an X11 window, so this works through Xlib on the display named by
 * DISPLAY. X has no per-thread input state, so AttachThreadInput has nothing to do, and a window
 * has no creating thread that X knows of.
 */
#include <X11/Xatom.h>
#include <X11/Xlib.h>
#include <stdint.h>
#include <string.h>

typedef int BOOL;

/* A handle that is not a window must not end the process (Xlib's default on an error), so the
 * calls below run with this handler, which only notes the error. */
static int x_failed;

static int note_error(Display *dpy, XErrorEvent *e)
{
    (void)dpy;
    (void)e;
    x_failed = 1;
    return 0;
}

static Display *open_display(XErrorHandler *previous)
{
    Display *dpy = XOpenDisplay(NULL);
    if (dpy != NULL) {
        x_failed = 0;
        *previous = XSetErrorHandler(note_error);
    }
    return dpy;
}

static void close_display(Display *dpy, XErrorHandler previous)
{
    XSync(dpy, False);
    XSetErrorHandler(previous);
    XCloseDisplay(dpy);
}

/* The window the keyboard input goes to, or 0 when there is none (or no display). */
void *GetForegroundWindow(void)
{
    XErrorHandler previous;
    Display *dpy = open_display(&previous);
    if (dpy == NULL)
        return NULL;
    Window focus = None;
    int revert;
    XGetInputFocus(dpy, &focus, &revert);
    close_display(dpy, previous);
    if (focus == None || focus == PointerRoot)
        return NULL;
    return (void *)(uintptr_t)focus;
}

/* X does not know which thread made a window: no thread id, and the process id from the
 * window's _NET_WM_PID when its toolkit set one. */
uint32_t GetWindowThreadProcessId(void *hWnd, uint32_t *lpdwProcessId)
{
    uint32_t pid = 0;
    XErrorHandler previous = NULL;
    Display *dpy = hWnd ? open_display(&previous) : NULL;
    if (dpy != NULL) {
        Atom type;
        int format;
        unsigned long count, after;
        unsigned char *data = NULL;
        Atom pid_atom = XInternAtom(dpy, "_NET_WM_PID", False);
        Window w = (Window)(uintptr_t)hWnd;
        /* Look on the window and the windows that hold it. */
        while (w != None && pid == 0) {
            if (XGetWindowProperty(dpy, w, pid_atom, 0, 1, False, XA_CARDINAL, &type, &format,
                                   &count, &after, &data) == Success && data != NULL) {
                if (count == 1 && format == 32)
                    pid = (uint32_t)*(unsigned long *)data;
                XFree(data);
                data = NULL;
            }
            Window root, parent, *children = NULL;
            unsigned int n;
            if (!XQueryTree(dpy, w, &root, &parent, &children, &n))
                break;
            if (children)
                XFree(children);
            w = parent == root ? None : parent;
        }
        close_display(dpy, previous);
    }
    if (lpdwProcessId)
        *lpdwProcessId = pid;
    return 0;
}

BOOL AttachThreadInput(uint32_t idAttach, uint32_t idAttachTo, BOOL fAttach)
{
    (void)idAttach;
    (void)idAttachTo;
    (void)fAttach;
    return 1;
}

/* Raises the window's top-level window, asks the window manager (if any) to activate it and
 * gives it the keyboard focus. */
BOOL SetForegroundWindow(void *hWnd)
{
    if (hWnd == NULL)
        return 0;
    XErrorHandler previous;
    Display *dpy = open_display(&previous);
    if (dpy == NULL)
        return 0;
    Window w = (Window)(uintptr_t)hWnd, top = w, managed = None, root = None;
    Atom wm_state = XInternAtom(dpy, "WM_STATE", False);
    /* The top-level window is the ancestor that is a child of the root window; the one the
     * window manager manages carries WM_STATE. */
    for (Window cur = w; cur != None; ) {
        Window parent, *children = NULL;
        unsigned int n;
        if (!XQueryTree(dpy, cur, &root, &parent, &children, &n)) {
            close_display(dpy, previous);
            return 0;
        }
        if (children)
            XFree(children);
        if (managed == None) {
            Atom type;
            int format;
            unsigned long count, after;
            unsigned char *data = NULL;
            if (XGetWindowProperty(dpy, cur, wm_state, 0, 0, False, AnyPropertyType, &type, &format,
                                   &count, &after, &data) == Success && type != None)
                managed = cur;
            if (data)
                XFree(data);
        }
        top = cur;
        cur = parent == root ? None : parent;
    }

    XEvent ev;
    memset(&ev, 0, sizeof ev);
    ev.xclient.type = ClientMessage;
    ev.xclient.window = managed != None ? managed : top;
    ev.xclient.message_type = XInternAtom(dpy, "_NET_ACTIVE_WINDOW", False);
    ev.xclient.format = 32;
    ev.xclient.data.l[0] = 2; /* source: a pager or tool acting for the user */
    ev.xclient.data.l[1] = CurrentTime;
    XSendEvent(dpy, root, False, SubstructureRedirectMask | SubstructureNotifyMask, &ev);

    XRaiseWindow(dpy, top);
    XWindowAttributes attrs;
    if (XGetWindowAttributes(dpy, w, &attrs) && attrs.map_state == IsViewable)
        XSetInputFocus(dpy, w, RevertToParent, CurrentTime);
    close_display(dpy, previous);
    return !x_failed;
}
