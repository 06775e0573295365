/*
 * Starts the application. It returns at once if another process with the same name is running, and
 * marks the process DPI-aware on Vista or later. It then either launches getscale.exe and shows
 * three forms in turn, or, if Functions.CheckGraphics fails, restarts itself. Any exception is
 * logged before the process exits.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace BraviTra
{
    static class Program
    {
        public static int teeeee = 0;

        [DllImport("user32.dll")]
        static extern bool SetProcessDPIAware();

        [STAThread]
        static void Main()
        {
            string thisprocessname = System.Diagnostics.Process.GetCurrentProcess().ProcessName;  // current process name

            if (System.Diagnostics.Process.GetProcessesByName(thisprocessname).Length > 1)  //only allow executing one program
                return;

            if (System.Environment.OSVersion.Version.Major >= 6)    //if user system is Windows Vista or a later windows version
                SetProcessDPIAware();

            try
            {
                if (Functions.CheckGraphics()) //check machine can run this program or not
                {
                    System.Diagnostics.Process.Start("getscale.exe");
                    // When the process ends, this handler calls Functions.GetBanner and then
                    // Application.Exit.
                    AppDomain.CurrentDomain.ProcessExit += Application_ApplicationExit;
                    Application.SetCompatibleTextRenderingDefault(false);
                    // Each Application.Run blocks until its form closes, so the logo, background
                    // and scan forms run one after another, never together.
                    Application.Run(new Form_Logo());
                    Application.Run(new Form_Background());
                    Application.Run(new Form_Scan());
                }
                else
                {
                    //執行程式失敗，重新啟動程式
                    Application.Restart();
                    Environment.Exit(System.Environment.ExitCode);
                }
            }
            catch (Exception ex)
            {
                Functions.Edit_Log(ex.Message);
                Environment.Exit(System.Environment.ExitCode);
            }
        }
        static void Application_ApplicationExit(object sender, EventArgs e)
        {
            Functions.GetBanner();
            Application.Exit();
        }
    }
}
