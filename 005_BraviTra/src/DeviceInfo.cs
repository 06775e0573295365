/*
 * Detects which of three handheld USB models is attached and publishes its identity in static
 * fields for other code to read. Check_Device clears those fields, then asks USBClassLibrary for
 * each product ID in a fixed order and stops at the first hit. The first two models take their
 * serial number and COM port from the USB enumeration. The third is read through the native hidapi
 * descriptor call and is flagged as HID with no COM port. A false return leaves the fields in
 * their reset state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace BraviTra
{
    class DeviceInfo
    {
		public static string SerialNumber;
		public static string type;
		public static string firmware;
		public static string ComPort;
		public static bool connected;
        public static bool IsHID;
        /// <summary>
        /// Sequential Unicode layout with 256-character inline string buffers; field order and
        /// sizes must match the native descriptor that hid_get_device_descriptor fills, or every
        /// later field is read from the wrong offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct HID_Device_Descriptor
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string path;
            public ushort vendor_id;
            public ushort product_id;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string serial_number;
            public ushort release_number;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string manufacturer_string;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string product_string;
            public ushort usage_page;
            public ushort usage;
            public int interface_number;
        }
        [DllImport("hidapi.dll", EntryPoint = "hid_get_manufacturer_string_ex", CharSet = CharSet.Unicode)]
        private static extern int hid_get_manufacturer_string_ex(
                ushort vid, ushort pid,
                [MarshalAs(UnmanagedType.LPWStr)] StringBuilder manufacturer
            );
        /// <summary>
        /// Declared Cdecl, unlike the manufacturer-string import, which keeps the platform default
        /// calling convention.
        /// </summary>
        [DllImport("hidapi.dll", EntryPoint = "hid_get_device_descriptor", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern int hid_get_device_descriptor(
            ushort vid, ushort pid, ref HID_Device_Descriptor descriptor
            );
        public static bool Check_Device()
		{
			try
			{
				// Clearing first means every failing path below returns with connected false and
				// null identity fields.
				Reset_Device();
				string HID_VID = "11F1";
				string HID_PID = "25E0";
				string HID_PID_ALPHA = "25E1";
                string HID_PID_HANDHELD2 = "25E2";		
				List<USBClassLibrary.USBClass.DeviceProperties> List_DeviceProperties = new List<USBClassLibrary.USBClass.DeviceProperties>();

				uint? usbProductId = null;

				// The same list is passed by reference to every probe, and the matched device's
				// properties are read from its last element.
				if (USBClassLibrary.USBClass.GetUSBDevice(
					uint.Parse(HID_VID, System.Globalization.NumberStyles.AllowHexSpecifier),
					uint.Parse(HID_PID, System.Globalization.NumberStyles.AllowHexSpecifier),
					ref List_DeviceProperties, true, usbProductId))	// Handheld 1.0
				{
					SerialNumber = List_DeviceProperties.Last().DeviceSerialNumber;
					type = "Handheld 1.0";
					firmware = "1.0.0";
					ComPort = List_DeviceProperties.Last().COMPort;
					connected = true;
                    IsHID = false;
					return true;
				}
				else if (USBClassLibrary.USBClass.GetUSBDevice(
					uint.Parse(HID_VID, System.Globalization.NumberStyles.AllowHexSpecifier),
					uint.Parse(HID_PID_ALPHA, System.Globalization.NumberStyles.AllowHexSpecifier),
					ref List_DeviceProperties, true, usbProductId))	// Handheld 1.0A
				{
					SerialNumber = List_DeviceProperties.Last().DeviceSerialNumber;
					// For this model the 3SH10 marker in the serial is rewritten, e.g. 3SH10xyz
					// becomes 3SH1Axyz; other serials pass unchanged.
					if (SerialNumber.Contains("3SH10"))
					{
						SerialNumber = SerialNumber.Replace("3SH10", "3SH1A");
					}
					type = "Handheld 1.0A";
					firmware = "1.0.0";
					ComPort = List_DeviceProperties.Last().COMPort;
					connected = true;
                    IsHID = false;
                    return true;
                }
                else if (USBClassLibrary.USBClass.GetUSBDevice(uint.Parse(HID_VID, System.Globalization.NumberStyles.AllowHexSpecifier)
                    , uint.Parse(HID_PID_HANDHELD2, System.Globalization.NumberStyles.AllowHexSpecifier)
                    , ref List_DeviceProperties, true, usbProductId))    //Handheld 2.0
                {
                    HID_Device_Descriptor device = new HID_Device_Descriptor();
                    // These numeric IDs equal HID_VID and HID_PID_HANDHELD2; a nonzero status
                    // means the descriptor was not read, and the probe reports no device even
                    // though USB enumeration found it.
                    int status = hid_get_device_descriptor(0x11f1, 0x25e2, ref device);
                    Console.WriteLine("HID Status : " + status);
                    if (status == 0)
                    {
                        SerialNumber = device.serial_number;
                        type = "Handheld 2.0";
                        // Firmware is the manufacturer string from its ninth character on; a
                        // 12-character string yields its last 4 characters.
                        firmware = device.manufacturer_string.Substring(8);
                        ComPort = null;
                        connected = true;
                        IsHID = true;
                        return true;
                    }
                    else
                    {
                        return false;
                    }


                }

                else
                {
                    return false;
                }
            }
            catch(AccessViolationException err)
            {
                // Only access violations, such as from the native call, are caught here; any other
                // exception propagates to the caller.
                Console.WriteLine(err.Message);
                return false;
            }
			
		}
		//initialization
		public static void Reset_Device()
		{
			// Returns every published field to the no-device state that Check_Device starts from.
			SerialNumber = null;
			type = null;
			firmware = null;
			ComPort = null;
			connected = false;
            IsHID = false;
        }
	}
}
