/*
 * Reads the test's X display through Xlib. Each call opens its own display connection from the
 * environment, lists the root window's children, keeps those whose name matches and closes the
 * connection again. Closing a window builds a ClientMessage event by hand in a byte buffer and
 * sends it to the window's owner, as a window manager's close button does.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace IXRIRIO.Tests.Server
{
  /// <summary>
  /// Looks at the top-level windows of the test's X display (name, place, size, mapped) and asks one to close,
  /// as a window manager would.
  /// </summary>
  static class X11Windows
  {
    const string X11 = "libX11.so.6";
    [DllImport(X11)] static extern IntPtr XOpenDisplay(IntPtr a_name);
    [DllImport(X11)] static extern int XCloseDisplay(IntPtr a_display);
    [DllImport(X11)] static extern IntPtr XDefaultRootWindow(IntPtr a_display);
    [DllImport(X11)] static extern int XQueryTree(IntPtr a_display, IntPtr a_window, out IntPtr a_root, out IntPtr a_parent, out IntPtr a_children, out uint a_nChildren);
    [DllImport(X11)] static extern int XFetchName(IntPtr a_display, IntPtr a_window, out IntPtr a_name);
    [DllImport(X11)] static extern int XFree(IntPtr a_data);
    [DllImport(X11)] static extern int XGetWindowAttributes(IntPtr a_display, IntPtr a_window, out XWindowAttributes a_attributes);
    [DllImport(X11)] static extern IntPtr XInternAtom(IntPtr a_display, string a_name, bool a_onlyIfExists);
    [DllImport(X11)] static extern int XSendEvent(IntPtr a_display, IntPtr a_window, bool a_propagate, IntPtr a_mask, byte[] a_event);
    [DllImport(X11)] static extern int XFlush(IntPtr a_display);

    /// <summary>
    /// Must match Xlib's XWindowAttributes field by field. The long and pointer fields are IntPtr
    /// or UIntPtr so their sizes hold on 64-bit, where long is 8 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct XWindowAttributes
    {
      public int x, y, width, height, border_width, depth;
      public IntPtr visual, root;
      public int c_class, bit_gravity, win_gravity, backing_store;
      public UIntPtr backing_planes, backing_pixel;
      public int save_under;
      public IntPtr colormap;
      public int map_installed, map_state;
      public IntPtr all_event_masks, your_event_mask, do_not_propagate_mask;
      public int override_redirect;
      public IntPtr screen;
    }

    public struct Window
    {
      public IntPtr Id;
      public int X, Y, Width, Height;
      public bool Viewable;
    }

    /// <summary>The top-level windows with this name.</summary>
    public static List<Window> find(string a_strName)
    {
      List<Window> found = new List<Window>();
      IntPtr display = XOpenDisplay(IntPtr.Zero);
      // Without a display the list comes back empty, so callers polling with WaitFor simply time
      // out.
      if (display == IntPtr.Zero) return found;
      try
      {
        IntPtr root, parent, children;
        uint n;
        XQueryTree(display, XDefaultRootWindow(display), out root, out parent, out children, out n);
        for (int i = 0; i < n; i++)
        {
          // The children array holds Window IDs, each as wide as a pointer.
          IntPtr w = Marshal.ReadIntPtr(children, i * IntPtr.Size);
          IntPtr name;
          // Windows without a name are skipped; a fetched name is copied to a string and freed at
          // once.
          if (XFetchName(display, w, out name) == 0 || name == IntPtr.Zero) continue;
          string s = Marshal.PtrToStringAnsi(name);
          XFree(name);
          if (s != a_strName) continue;
          XWindowAttributes a;
          XGetWindowAttributes(display, w, out a);
          // A map_state of 2 is Xlib's IsViewable: the window is mapped and all its ancestors are
          // mapped.
          found.Add(new Window { Id = w, X = a.x, Y = a.y, Width = a.width, Height = a.height, Viewable = a.map_state == 2 });
        }
        // The child list is allocated by Xlib and must be freed with XFree.
        if (children != IntPtr.Zero) XFree(children);
      }
      finally
      {
        XCloseDisplay(display);
      }
      return found;
    }

    /// <summary>Sends WM_DELETE_WINDOW, the close request of a window manager.</summary>
    public static void close(IntPtr a_window)
    {
      IntPtr display = XOpenDisplay(IntPtr.Zero);
      try
      {
        // 192 bytes is the size of an XEvent on 64-bit. The offsets below follow
        // XClientMessageEvent's 64-bit layout: type at 0, then serial, send_event and display,
        // with window at 32.
        byte[] ev = new byte[192];                                   // XClientMessageEvent in an XEvent
        BitConverter.GetBytes(33).CopyTo(ev, 0);                     // type ClientMessage
        BitConverter.GetBytes(a_window.ToInt64()).CopyTo(ev, 32);    // window
        BitConverter.GetBytes(XInternAtom(display, "WM_PROTOCOLS", false).ToInt64()).CopyTo(ev, 40);
        BitConverter.GetBytes(32).CopyTo(ev, 48);                    // format
        // data.l[0] carries the requested protocol's atom; the time slot after it stays zero.
        BitConverter.GetBytes(XInternAtom(display, "WM_DELETE_WINDOW", false).ToInt64()).CopyTo(ev, 56);
        // With an empty event mask, Xlib sends the event to the client that created the window.
        XSendEvent(display, a_window, false, IntPtr.Zero, ev);
        XFlush(display);
      }
      finally
      {
        XCloseDisplay(display);
      }
    }
  }
}
