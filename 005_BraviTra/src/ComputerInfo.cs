/*
 * Probes local hardware through WMI and turns every query failure into a default answer (Unknown
 * or false) instead of throwing. The first usable chassis code decides whether the machine counts
 * as a desktop. A video-controller query looks for one manufacturer name. The static flags are
 * shared state for other code, and LocalPing writes UsingIntranet.
 */
using System;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;

namespace BraviTra
{
    class ComputerInfo
    {
        public static bool UsingIntranet;
        public static bool UsingNvdia;
		/************************* Global Function ***************************/
		// determine the computer is handheld or desktop
		public enum ChassisTypes
		{
			/// <summary>
			/// Values start at 1 and run in declaration order up to SealedCasePC = 24, so a raw WMI
			/// chassis code casts straight to its member.
			/// </summary>
			Other = 1,
			Unknown,
			Desktop,
			LowProfileDesktop,
			PizzaBox,
			MiniTower,
			Tower,
			Portable,
			Laptop,
			Notebook,
			Handheld,
			DockingStation,
			AllInOne,
			SubNotebook,
			SpaceSaving,
			LunchBox,
			MainSystemChassis,
			ExpansionChassis,
			SubChassis,
			BusExpansionChassis,
			PeripheralChassis,
			StorageChassis,
			RackMountChassis,
			SealedCasePC
		}

		// Get the chassis type (Instance number of "Win32_SystemEnclosure" starts from "1")
		public static ChassisTypes GetCurrentChassisType()
		{
			ChassisTypes chassisType;
			try
			{
				ManagementClass enclosures = new ManagementClass("Win32_SystemEnclosure");
				foreach (ManagementObject enclosure in enclosures.GetInstances())
				{
					foreach (Int32 chassistype in (ushort[])enclosure["ChassisTypes"])
					{
						// Only codes 1 to 24 map onto the enum; the first in-range code of the
						// first enclosure that has one is returned, and other codes are skipped.
						if ((chassistype > 0) && (chassistype < 25))
						{
							chassisType = (ChassisTypes)chassistype;
							return chassisType;
						}
					}

				}
				chassisType = ChassisTypes.Unknown;
			}
			catch
			{
				// A failed query, or a missing or non-ushort-array ChassisTypes value, ends up
				// here.
				chassisType = ChassisTypes.Unknown;
			}
			return chassisType;
		}

		// Determine whether it's desktop
		public static bool IsDesktop()
		{
			ChassisTypes type = GetCurrentChassisType();
			Console.WriteLine("Type : " + type);
			// Only these four types count as non-desktop; Unknown and every other type, including
			// Handheld, give true.
			if (type == ChassisTypes.Laptop || type == ChassisTypes.Notebook
				|| type == ChassisTypes.SubNotebook || type == ChassisTypes.Portable)
			{
				return false;
			}

			return true;


		}

		// Intranet detection is disabled; always reports no intranet
		public static void LocalPing()
		{

			try
			{
				UsingIntranet = false;

			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				UsingIntranet = false;
			}


		}

		//Get If The Computer has nv card
		public static bool NV_Exist()
		{

			ManagementObjectSearcher searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_VideoController");
			String manufacturer;

			try
			{
				foreach (ManagementObject queryObj in searcher.Get())
				{
					// Any exception in the query or loop, such as an adapter with no
					// AdapterCompatibility value, ends the whole scan with false.
					manufacturer = queryObj["AdapterCompatibility"].ToString();
					if (manufacturer.Contains("NVIDIA"))
					{
						return true;
					}

				}

			}
			catch (Exception)
			{

				return false;
			}

			return false;
		}
	}
}
