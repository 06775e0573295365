// Stand-in for the program's installer, which the stand-in update server serves and the update
// dialog downloads and starts: it installs nothing, and records that it ran, with its arguments, in
// %APPDATA%\WelleLio Handy\installed.txt.
using System;
using System.IO;

namespace installer
{
    static class Program
    {
        static void Main(string[] args)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WelleLio Handy");
            Directory.CreateDirectory(folder);
            File.AppendAllText(Path.Combine(folder, "installed.txt"), DateTime.Now.ToString("s") + " " + string.Join(" ", args) + Environment.NewLine);
        }
    }
}
