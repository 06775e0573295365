// Stand-in for getscale.exe, which the program starts at launch: it writes the display's scale
// factor (its DPI over 96) to HKEY_CURRENT_USER\Screen_Scale\Scale, where ScreenUtil reads it.
using System;
using System.Drawing;
using Microsoft.Win32;

namespace getscale
{
    static class Program
    {
        static void Main()
        {
            float scale = ScreenDpi() / 96f;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Screen_Scale"))
            {
                key.SetValue("Scale", scale);
            }
        }

        /// <summary>
        /// The X server can refuse a connection while the program that started this one is opening
        /// its own, so the screen is asked again a few times.
        /// </summary>
        static float ScreenDpi()
        {
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    using (Graphics screen = Graphics.FromHwnd(IntPtr.Zero))
                    {
                        return screen.DpiY;
                    }
                }
                catch (NotSupportedException) when (attempt < 20)
                {
                    System.Threading.Thread.Sleep(250);
                }
            }
        }
    }
}
