// Stand-in for the USB device library USBClassLibrary, with the members the program calls. The
// scanner is a device: this replacement reports the simulated scanner that the environment
// variable SCANNER_DEVICE describes, as "PID:SERIAL" or "PID:SERIAL:PORT" (vendor 11F1; product
// 25E2 for the HID kind, 25E0 or 25E1 with the name of its serial port), and no device when the
// variable is unset.
using System;
using System.Collections.Generic;

namespace USBClassLibrary
{
    public class USBClass
    {
        private const uint ScannerVendor = 0x11F1;

        public class DeviceProperties
        {
            public string DeviceSerialNumber;
            public string COMPort;
        }

        /// <summary>
        /// Adds the plugged-in device with this vendor and product to the list and returns true;
        /// returns false when there is none. MI, the interface number, is not told apart here.
        /// </summary>
        public static bool GetUSBDevice(uint VID, uint PID, ref List<DeviceProperties> DPList, bool GetCOMPort, uint? MI)
        {
            string device = Environment.GetEnvironmentVariable("SCANNER_DEVICE");
            if (string.IsNullOrEmpty(device)) return false;
            string[] parts = device.Split(':');
            uint product;
            if (VID != ScannerVendor || parts.Length < 2 || !uint.TryParse(parts[0], System.Globalization.NumberStyles.AllowHexSpecifier, null, out product) || product != PID)
                return false;
            DPList.Add(new DeviceProperties
            {
                DeviceSerialNumber = parts[1],
                COMPort = GetCOMPort && parts.Length > 2 ? parts[2] : null
            });
            return true;
        }
    }
}
