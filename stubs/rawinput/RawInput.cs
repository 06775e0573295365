// Stand-in for the raw input library that tells which HID device a key press came from, with the
// members the program calls. On this machine it stands for the scanner's buttons: key presses in
// the window it was made for, or in no window, arrive as KeyPressed with WM_KEYDOWN, the key's name and, as the device
// name, the simulated scanner that SCANNER_DEVICE describes (see stubs/usb/USBClass.cs).
using System;
using System.Windows.Forms;

namespace PELVILIAInput_dll
{
    public class RawInput : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x0100;

        private readonly IntPtr window;

        public event EventHandler<RawInputEventArg> KeyPressed;

        public RawInput(IntPtr parentHandle, bool captureOnlyInForeground)
        {
            window = parentHandle;
        }

        public void AddMessageFilter()
        {
            Application.AddMessageFilter(this);
        }

        public void RemoveMessageFilter()
        {
            Application.RemoveMessageFilter(this);
        }

        public bool PreFilterMessage(ref Message m)
        {
            EventHandler<RawInputEventArg> handler = KeyPressed;
            Control target = Control.FromHandle(m.HWnd);
            Form form = target == null ? null : target as Form ?? target.FindForm();
            // Keys that reach no window count too, as the device's buttons do not need the focus.
            if (m.Msg == WM_KEYDOWN && handler != null && (m.HWnd == IntPtr.Zero || (form != null && form.Handle == window)))
            {
                string device = Environment.GetEnvironmentVariable("SCANNER_DEVICE") ?? "";
                handler(this, new RawInputEventArg(new KeyPressEvent
                {
                    Message = WM_KEYDOWN,
                    DeviceName = @"\\?\HID#VID_11F1&PID_" + device.Split(':')[0],
                    VKeyName = ((Keys)(int)m.WParam & Keys.KeyCode).ToString().ToUpperInvariant()
                }));
            }
            return false;
        }
    }

    public class RawInputEventArg : EventArgs
    {
        public RawInputEventArg(KeyPressEvent arg)
        {
            KeyPressEvent = arg;
        }

        public KeyPressEvent KeyPressEvent { get; private set; }
    }

    public class KeyPressEvent
    {
        public uint Message;
        public string DeviceName;
        public string VKeyName;
    }
}
