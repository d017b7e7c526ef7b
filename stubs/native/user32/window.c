/* Stand-in for user32.dll (Windows): SetParent, SetWindowLong (GWL_STYLE), GetWindowRect and
   PostMessage on the windows of Mono's Windows Forms (X11 driver), for 003's CSIFWrapper, which puts a
   device module's view into the host's window. There a window handle is the control's X client window,
   the child of its whole (outer) window: SetParent moves the whole window into the new parent's
   client window, WS_VISIBLE maps it, GetWindowRect gives the client window's screen rectangle, and
   PostMessage sends the driver's post-message ClientMessage (_SWF_PostMessageAtom), which its
   message loop hands to the window's WndProc. */
#include <dlfcn.h>
#include <pthread.h>
#include <stddef.h>
#include <stdint.h>
#include <string.h>

#define GWL_STYLE (-16)
#define WS_VISIBLE 0x10000000
#define WS_CHILD 0x40000000
#define IsUnmapped 0
#define ClientMessage 33

typedef unsigned long XID;

typedef struct {
    int left, top, right, bottom;
} RECT;

/* Xlib's XWindowAttributes */
typedef struct {
    int x, y, width, height, border_width, depth;
    void *visual;
    XID root;
    int c_class, bit_gravity, win_gravity, backing_store;
    unsigned long backing_planes, backing_pixel;
    int save_under;
    XID colormap;
    int map_installed, map_state;
    long all_event_masks, your_event_mask, do_not_propagate_mask;
    int override_redirect;
    void *screen;
} XWindowAttributes;

/* Xlib's XClientMessageEvent inside the XEvent union */
typedef union {
    int type;
    struct {
        int type;
        unsigned long serial;
        int send_event;
        void *display;
        XID window;
        XID message_type;
        int format;
        long l[5];
    } xclient;
    long pad[24];
} XEvent;

static pthread_mutex_t s_lock = PTHREAD_MUTEX_INITIALIZER;
static void *s_display;

/* a function of libX11, which is loaded on first use (also for screendc.c) */
void *x11(const char *name)
{
    static void *lib;
    if (lib == NULL && (lib = dlopen("libX11.so.6", RTLD_NOW)) == NULL)
        return NULL;
    return dlsym(lib, name);
}

/* this stand-in's own connection to the display the process shows its windows on; taken with s_lock */
static void *display(void)
{
    void *(*open_display)(const char *) = x11("XOpenDisplay");
    if (s_display == NULL && open_display != NULL)
        s_display = open_display(NULL);
    return s_display;
}

static XID parent_of(void *dpy, XID window)
{
    int (*query_tree)(void *, XID, XID *, XID *, XID **, unsigned *) = x11("XQueryTree");
    int (*x_free)(void *) = x11("XFree");
    XID root, parent = 0, *children = NULL;
    unsigned count;
    if (query_tree(dpy, window, &root, &parent, &children, &count) == 0)
        return 0;
    if (children != NULL)
        x_free(children);
    return parent;
}

void *SetParent(void *hWndChild, void *hWndNewParent)
{
    int (*reparent)(void *, XID, XID, int, int) = x11("XReparentWindow");
    XID (*root_window)(void *) = x11("XDefaultRootWindow");
    int (*flush)(void *) = x11("XFlush");
    void *dpy;
    XID whole, previous = 0;

    pthread_mutex_lock(&s_lock);
    if ((dpy = display()) != NULL && hWndChild != NULL && (whole = parent_of(dpy, (XID)hWndChild)) != 0) {
        previous = parent_of(dpy, whole);
        reparent(dpy, whole, hWndNewParent != NULL ? (XID)hWndNewParent : root_window(dpy), 0, 0);
        flush(dpy);
    }
    pthread_mutex_unlock(&s_lock);
    return (void *)previous;
}

/* only the style: WS_VISIBLE maps or unmaps the whole window; returns the style it had */
int32_t SetWindowLong(void *hWnd, int nIndex, int32_t dwNewLong)
{
    int (*get_attributes)(void *, XID, XWindowAttributes *) = x11("XGetWindowAttributes");
    int (*map)(void *, XID) = x11("XMapWindow");
    int (*unmap)(void *, XID) = x11("XUnmapWindow");
    int (*flush)(void *) = x11("XFlush");
    XWindowAttributes attributes;
    void *dpy;
    XID whole;
    int32_t previous = 0;

    pthread_mutex_lock(&s_lock);
    if (nIndex == GWL_STYLE && (dpy = display()) != NULL && hWnd != NULL && (whole = parent_of(dpy, (XID)hWnd)) != 0
        && get_attributes(dpy, whole, &attributes) != 0) {
        previous = WS_CHILD | (attributes.map_state != IsUnmapped ? WS_VISIBLE : 0);
        if (dwNewLong & WS_VISIBLE) {
            map(dpy, whole);
            map(dpy, (XID)hWnd);
        } else {
            unmap(dpy, whole);
        }
        flush(dpy);
    }
    pthread_mutex_unlock(&s_lock);
    return previous;
}

int GetWindowRect(void *hWnd, RECT *lpRect)
{
    int (*get_attributes)(void *, XID, XWindowAttributes *) = x11("XGetWindowAttributes");
    int (*translate)(void *, XID, XID, int, int, int *, int *, XID *) = x11("XTranslateCoordinates");
    XID (*root_window)(void *) = x11("XDefaultRootWindow");
    XWindowAttributes attributes;
    XID child;
    void *dpy;
    int ok = 0;

    pthread_mutex_lock(&s_lock);
    if ((dpy = display()) != NULL && hWnd != NULL && lpRect != NULL && get_attributes(dpy, (XID)hWnd, &attributes) != 0
        && translate(dpy, (XID)hWnd, root_window(dpy), 0, 0, &lpRect->left, &lpRect->top, &child) != 0) {
        lpRect->right = lpRect->left + attributes.width;
        lpRect->bottom = lpRect->top + attributes.height;
        ok = 1;
    }
    pthread_mutex_unlock(&s_lock);
    return ok;
}

int PostMessage(void *hWnd, int Msg, int wParam, int lParam)
{
    XID (*intern_atom)(void *, const char *, int) = x11("XInternAtom");
    int (*send_event)(void *, XID, int, long, XEvent *) = x11("XSendEvent");
    int (*flush)(void *) = x11("XFlush");
    XEvent event;
    void *dpy;
    int ok = 0;

    pthread_mutex_lock(&s_lock);
    if ((dpy = display()) != NULL && hWnd != NULL) {
        memset(&event, 0, sizeof event);
        event.xclient.type = ClientMessage;
        event.xclient.window = (XID)hWnd;
        event.xclient.message_type = intern_atom(dpy, "_SWF_PostMessageAtom", 0);
        event.xclient.format = 32;
        event.xclient.l[0] = (long)(XID)hWnd;
        event.xclient.l[1] = Msg;
        event.xclient.l[2] = wParam;
        event.xclient.l[3] = lParam;
        ok = send_event(dpy, (XID)hWnd, 0, 0, &event) != 0;
        flush(dpy);
    }
    pthread_mutex_unlock(&s_lock);
    return ok;
}
