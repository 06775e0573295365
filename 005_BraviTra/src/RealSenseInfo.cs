/*
 * Holds static version strings for the RealSense setup and fills DCM from the local-machine
 * registry. Reset_DCM clears firmware and DCM but leaves SDK.
 */
using System;
using Microsoft.Win32;

namespace BraviTra
{
    class RealSenseInfo
    {
        public static string firmware = null;
        public static string SDK = "11.0.27.8892";
        public static string DCM = null;
 
        /// <summary>
        /// Opens HKLM in the registry view that matches the OS bitness, then reads Version from one
        /// of two component keys chosen by isHID. A missing key makes OpenSubKey return null and
        /// the next call throw. That error, like any other, ends in the catch, which sets DCM to
        /// null and returns false.
        /// </summary>
        public static bool Get_DCM_Version(bool isHID)
        {
            try
            {
                RegistryKey key;
                if (Environment.Is64BitOperatingSystem)
                    key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                else
                    key = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                if (!isHID)
                {
                    DCM = key.OpenSubKey(@"SOFTWARE\Intel\RSSDK\Components\lbdriver_win8").GetValue("Version").ToString();
                }
                else
                {
                    DCM = key.OpenSubKey(@"SOFTWARE\Intel\RSSDK\Components\dcmservice_sr300").GetValue("Version").ToString();
                }
                key.Close();

                return true;
            }
            catch
            {
                DCM = null;
                return false;
            }
        }

        public static void Reset_DCM()
        {
            firmware = null;
            DCM = null;
        }
    }
}
