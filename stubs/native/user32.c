/*
 * Stand-in for the Windows user library (user32.dll) under Mono on Linux: the window functions
 * SingletonApplication calls to bring the first instance's window forward, and those of
 * NativeUser32 and OVTreeView that the controls call. A window handle from Mono's Windows
 * Forms is an X11 window (the control's client window), so this works through Xlib on the display
 * named by DISPLAY. X has no per-thread input state, so AttachThreadInput has nothing to do, and a
 * window has no creating thread that X knows of. ShowWindow goes through Mono's own Windows Forms
 * (embedding API, exported by the `mono` executable), so the control's Visible follows as it does
 * on Windows. Messages: Mono's controls handle none of the list view, tree view or caption-drag
 * messages the program sends (they reach DefWndProc, which answers 0), so SendMessage answers 0
 * and PostMessage succeeds without delivering.
 */
#include <X11/Xatom.h>
#include <X11/Xlib.h>
#include <stdint.h>
#include <string.h>

typedef int BOOL;

/* Mono's embedding API, resolved in the running mono executable. */
typedef struct _MonoObject MonoObject;
extern void *mono_assembly_load_with_partial_name(const char *name, int *status);
extern void *mono_assembly_get_image(void *assembly);
extern void *mono_class_from_name(void *image, const char *name_space, const char *name);
extern void *mono_class_get_method_from_name(void *klass, const char *name, int param_count);
extern MonoObject *mono_runtime_invoke(void *method, void *obj, void **params, MonoObject **exc);
extern void *mono_object_unbox(MonoObject *obj);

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

/* The method of Mono's System.Windows.Forms.Control with this name and parameter count. */
static void *control_method(const char *name, int param_count)
{
    static void *control;
    if (control == NULL) {
        int status = 0;
        void *assembly = mono_assembly_load_with_partial_name("System.Windows.Forms", &status);
        if (assembly != NULL)
            control = mono_class_from_name(mono_assembly_get_image(assembly), "System.Windows.Forms", "Control");
    }
    return control != NULL ? mono_class_get_method_from_name(control, name, param_count) : NULL;
}

/* Hides the window's control (SW_HIDE, 0) or shows it (any other command): Mono unmaps or maps
 * its X window. Nonzero when it was visible before. */
BOOL ShowWindow(void *hWnd, int nCmdShow)
{
    void *from_handle = control_method("FromHandle", 1), *get_visible = control_method("get_Visible", 0);
    void *set_visible = control_method("set_Visible", 1);
    if (from_handle == NULL || get_visible == NULL || set_visible == NULL)
        return 0;
    MonoObject *exc = NULL;
    void *args[1] = { &hWnd };
    MonoObject *control = mono_runtime_invoke(from_handle, NULL, args, &exc);
    if (control == NULL || exc != NULL)
        return 0;
    MonoObject *was = mono_runtime_invoke(get_visible, control, NULL, &exc);
    BOOL before = was != NULL && exc == NULL && *(uint8_t *)mono_object_unbox(was);
    uint8_t visible = nCmdShow != 0;
    args[0] = &visible;
    mono_runtime_invoke(set_visible, control, args, &exc);
    return before;
}

/* The desktop is the X root window. */
void *GetDesktopWindow(void)
{
    Display *dpy = XOpenDisplay(NULL);
    if (dpy == NULL)
        return NULL;
    Window root = DefaultRootWindow(dpy);
    XCloseDisplay(dpy);
    return (void *)(uintptr_t)root;
}

/* The mouse capture is Mono's pointer grab on its own X connection, which another connection
 * cannot release; Mono releases it itself when the button goes up. */
BOOL ReleaseCapture(void)
{
    return 1;
}

/* X windows have no Windows styles, and Mono lays out no window right to left
 * (WS_EX_LAYOUTRTL): no style bit is set. */
int32_t GetWindowLong(void *hWnd, int nIndex)
{
    (void)hWnd;
    (void)nIndex;
    return 0;
}

/* Mono's controls handle none of the messages the program sends: the answer of DefWndProc. */
intptr_t SendMessage(void *hWnd, int msg, intptr_t wParam, intptr_t lParam)
{
    (void)hWnd;
    (void)msg;
    (void)wParam;
    (void)lParam;
    return 0;
}

BOOL PostMessage(void *hWnd, int msg, intptr_t wParam, intptr_t lParam)
{
    (void)hWnd;
    (void)msg;
    (void)wParam;
    (void)lParam;
    return hWnd != NULL;
}
