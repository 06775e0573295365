// Stand-in for OpenTK's Windows Forms GL control, which the OpenTK 2.0.0 package does not hold:
// a control with its own OpenGL context, with the members the program calls. Under Mono on X11 the
// context is made on the control's X window; on Windows on its window handle.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using OpenTK.Graphics;
using OpenTK.Platform;

namespace OpenTK
{
    public class GLControl : Control
    {
        private IGraphicsContext context;
        private IWindowInfo windowInfo;

        public GLControl()
        {
            SetStyle(ControlStyles.Opaque | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            windowInfo = Environment.OSVersion.Platform == PlatformID.Unix ? X11WindowInfo() : Utilities.CreateWindowsWindowInfo(Handle);
            context = new GraphicsContext(GraphicsMode.Default, windowInfo, 1, 0, GraphicsContextFlags.Default);
            context.MakeCurrent(windowInfo);
            ((IGraphicsContextInternal)context).LoadAll();
            base.OnHandleCreated(e);
        }

        private IWindowInfo X11WindowInfo()
        {
            Type xplat = Type.GetType("System.Windows.Forms.XplatUIX11, System.Windows.Forms");
            BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            IntPtr display = (IntPtr)xplat.GetField("DisplayHandle", flags).GetValue(null);
            int screen = (int)xplat.GetField("ScreenNo", flags).GetValue(null);
            IntPtr root = (IntPtr)xplat.GetField("RootWindow", flags).GetValue(null);
            // GLX_RGBA, GLX_DOUBLEBUFFER, GLX_DEPTH_SIZE 24
            IntPtr visual = glXChooseVisual(display, screen, new[] { 4, 5, 12, 24, 0 });
            return Utilities.CreateX11WindowInfo(display, screen, Handle, root, visual);
        }

        [DllImport("libGL.so.1")]
        private static extern IntPtr glXChooseVisual(IntPtr display, int screen, int[] attributes);

        public void MakeCurrent()
        {
            context.MakeCurrent(windowInfo);
        }

        public void SwapBuffers()
        {
            context.SwapBuffers();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && context != null)
            {
                context.Dispose();
                context = null;
            }
            base.Dispose(disposing);
        }
    }
}
