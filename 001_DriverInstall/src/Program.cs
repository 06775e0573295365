/*
 * Detects the running Windows version, then combines it with the 64-bit flag to choose arguments
 * for Inf2Cat.exe and the matching dpinst installer, all kept in a Temp\drivers folder under the
 * application-data path. GetOSVersion turns Environment.OSVersion into a label, and Main compares
 * that label by exact string to pick one of six branches. Inf2Cat runs hidden and is awaited
 * before the installer starts, and both run only if Inf2Cat.exe exists.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace DriverInstall
{
    class Program
    {
        /// <summary>
        /// Maps platform and version numbers to a label and returns "Unknown" for any combination
        /// not listed, such as NT 6.3 or 10.0, so Main's comparisons must use these exact strings.
        /// </summary>
        public static string GetOSVersion()
        {
            switch (Environment.OSVersion.Platform)
            {
                case PlatformID.Win32S:
                    return "Win 3.1";

                case PlatformID.Win32Windows:
                    // The 9x releases are told apart only by the minor number; any other minor
                    // falls to break and ends as "Unknown".
                    switch (Environment.OSVersion.Version.Minor)
                    {
                        case 0:
                            return "Win95";
                        case 10:
                            return "Win98";
                        case 90:
                            return "WinME";
                    }
                    break;
                case PlatformID.Win32NT:
                    // For example, Version 6.1 takes case 6, then minor 1, and returns
                    // "Win7/Win2008Server R2".
                    switch (Environment.OSVersion.Version.Major)
                    {
                        case 3:
                            return "NT 3.51";
                        case 4: 
                            return "NT 4.0";
                        case 5:
                            switch (Environment.OSVersion.Version.Minor)
                            {
                                case 0: 
                                    return "Win2000";
                                case 1:
                                    return "WinXP";
                                case 2:
                                    return "Win2003";
                            }
                            break;
                        case 6:
                            switch (Environment.OSVersion.Version.Minor)
                            {
                                case 0:
                                    return "Vista/Win2008Server";
                                case 1:
                                    return "Win7/Win2008Server R2";
                                case 2:
                                    return "Win8/Win2012Server";
                            }
                            break;
                    }
                    break;
                case PlatformID.WinCE:
                    return "Win CE";
            }
            return "Unknown";
        }

        private static void Main()
        {
            // Every tool path and the /driver: folder are built from this base, so all files must
            // sit under its Temp\drivers subfolder.
            string appPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            Process cmdInf2Cat = new Process();

            Process cmdDriverInstall = new Process();

            string osVersion = GetOSVersion();

            // Inf2Cat's driver-folder switch; each branch below appends the /os: target that
            // matches the detected system.
            string driverFolderArgs = @"/driver:" + appPath + @"\Temp\drivers";

            // These are appended to appPath: 32-bit branches use dpinst.exe and 64-bit branches
            // use dpinst64.exe.
            string driverInstallPathX86 = @"\Temp\drivers\dpinst.exe";

            string driverInstallPathX64 = @"\Temp\drivers\dpinst64.exe";

            // dpinst's switches: /lm legacy mode on XP and Server 2003, /f forced install from Win7 on.
            var legacyModeArgs = @"/lm /c /sw ";

            var forceArgs = @"/f /c /sw";

            cmdInf2Cat.StartInfo.FileName = appPath + @"\Temp\drivers\Inf2Cat.exe";

            // Each branch pairs an architecture with a label: XP only as 32-bit, 2003 only as
            // 64-bit, and Win7 and Win8 as both. Vista, 64-bit XP and any other system match no
            // branch, so neither process gets arguments.
            if (Environment.Is64BitOperatingSystem == false && osVersion == "WinXP")
            {
                cmdInf2Cat.StartInfo.Arguments = driverFolderArgs + " /os:XP_X86";

                cmdDriverInstall.StartInfo.FileName = appPath + driverInstallPathX86;

                cmdDriverInstall.StartInfo.Arguments = legacyModeArgs;
            }
            else if (Environment.Is64BitOperatingSystem && osVersion == "Win2003")
            {
                cmdInf2Cat.StartInfo.Arguments = driverFolderArgs + " /os:XP_X64";

                cmdDriverInstall.StartInfo.FileName = appPath + driverInstallPathX64;

                cmdDriverInstall.StartInfo.Arguments = legacyModeArgs;
            }

            else if (Environment.Is64BitOperatingSystem == false && osVersion == "Win7/Win2008Server R2")
            {
                cmdInf2Cat.StartInfo.Arguments = driverFolderArgs + " /os:7_X86";

                cmdDriverInstall.StartInfo.FileName = appPath + driverInstallPathX86;

                cmdDriverInstall.StartInfo.Arguments = forceArgs;

            }

            else if (Environment.Is64BitOperatingSystem && osVersion == "Win7/Win2008Server R2")
            {
                cmdInf2Cat.StartInfo.Arguments = driverFolderArgs + " /os:7_X64";

                cmdDriverInstall.StartInfo.FileName = appPath + driverInstallPathX64;

                cmdDriverInstall.StartInfo.Arguments = forceArgs;
            }

            else if (Environment.Is64BitOperatingSystem == false && osVersion == "Win8/Win2012Server")
            {
                cmdInf2Cat.StartInfo.Arguments = driverFolderArgs + " /os:8_X86";

                cmdDriverInstall.StartInfo.FileName = appPath + driverInstallPathX86;

                cmdDriverInstall.StartInfo.Arguments = forceArgs;
            }

            else if (Environment.Is64BitOperatingSystem && osVersion == "Win8/Win2012Server")
            {
                cmdInf2Cat.StartInfo.Arguments = driverFolderArgs + " /os:8_X64";

                cmdDriverInstall.StartInfo.FileName = appPath + driverInstallPathX64;

                cmdDriverInstall.StartInfo.Arguments = forceArgs;
            }

            // The catalog tool runs first; the driver installer starts once it has exited.
            if (File.Exists(cmdInf2Cat.StartInfo.FileName))
            {
                // CreateNoWindow takes effect only when UseShellExecute is false.
                cmdInf2Cat.StartInfo.UseShellExecute = false;

                cmdInf2Cat.StartInfo.CreateNoWindow = true;

                cmdInf2Cat.Start();

                // Waiting here ensures the catalog is written to the driver folder before dpinst
                // reads it.
                cmdInf2Cat.WaitForExit();

                // The installer is started without waiting, so Main returns right after launching
                // it.
                cmdDriverInstall.Start();
            }
        }
    }
}
