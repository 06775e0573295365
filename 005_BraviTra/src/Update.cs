/*
 * Checks for a newer build of the program. Get_UpdateAPI picks the stage or formal update address
 * from settings according to update.txt and records the choice in FormalStatus. Get_DownloadURL
 * queries that address and fills DownloadURL and description. Both fields end as null whenever no
 * newer version is found or anything fails, so they mean something only after a non-null return.
 */
using static BraviTra.JsonFormat;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace BraviTra
{
	internal class Update
	{
		public static string DownloadURL = string.Empty;

		public static string description = string.Empty;

		public static bool FormalStatus = true;

		/// <summary>
		/// Only the first line of update.txt counts: exactly "test" selects the stage address and
		/// anything else the formal one. A missing or unreadable file returns null and leaves
		/// FormalStatus as it was.
		/// </summary>
		private static string Get_UpdateAPI()
		{
			string result;
			try
			{
				string updateAPI;
				StreamReader streamReader = new StreamReader("update.txt");
				string release = streamReader.ReadLine();
				streamReader.Close();
				if (release == "test")
				{
					Console.WriteLine("---test---");
					Update.FormalStatus = false;
					updateAPI = Properties.Settings.Default.UpdateStageAddress;
				}
				else
				{
					Console.WriteLine("---Formal---");
					Update.FormalStatus = true;
					updateAPI = Properties.Settings.Default.UpdateAddress;
				}
				Console.WriteLine(updateAPI);
				result = updateAPI;
			}
			catch
			{
				result = null;
			}
			return result;
		}

		public static string Get_DownloadURL()
		{
			// Parsed outside the try, so a malformed SoftWareInfo.version throws to the caller
			// instead of returning null.
			Version version = new Version(SoftWareInfo.version);
			Version latestVersion;
			try
			{
				string updateAPI = Get_UpdateAPI();
				if (string.IsNullOrEmpty(updateAPI))
				{
					throw new Exception();
				}
				string appID = !Environment.Is64BitOperatingSystem ? "com.example.HandHeldv1" : "com.example.HandHeldv1.64";
				Version osVersion = Environment.OSVersion.Version;
				// The app id and OS version are appended to the configured address. For example,
				// on 64-bit Windows 6.1 the suffix is com.example.HandHeldv1.64&os=w,6.1.
				string requestUriString = updateAPI + appID + "&os=w," + osVersion.Major.ToString() + "." + osVersion.Minor;
				Console.WriteLine("Update URL = " + requestUriString);
				WebRequest webRequest = WebRequest.Create(requestUriString);
				webRequest.Credentials = CredentialCache.DefaultCredentials;
				webRequest.Timeout = 3000;
				string json = string.Empty;
				using (HttpWebResponse httpWebResponse = (HttpWebResponse)webRequest.GetResponse())
				{
					Stream responseStream = httpWebResponse.GetResponseStream();
					StreamReader streamReader = new StreamReader(responseStream);
					json = streamReader.ReadLine();
					responseStream.Close();
					streamReader.Close();
				}
				// The reply's JSON shape is chosen by the bitness that also picked the app id.
				if (Environment.Is64BitOperatingSystem)
				{
					XYZformat_64 updateInfo = JsonConvert.DeserializeObject<XYZformat_64>(json);
					latestVersion = new Version(updateInfo.ComBraviTra.latest_version);
					Update.DownloadURL = updateInfo.ComBraviTra.download_url;
					Update.description = updateInfo.ComBraviTra.description;
				}
				else
				{
					XYZformat updateInfo = JsonConvert.DeserializeObject<XYZformat>(json);
					latestVersion = new Version(updateInfo.ComBraviTra.latest_version);
					Update.DownloadURL = updateInfo.ComBraviTra.download_url;
					Update.description = updateInfo.ComBraviTra.description;
				}
				// CompareTo returns 1 only for a strictly newer release, e.g. 2.1.0 against 2.0.9.
				// An equal or older one throws into the catch, which clears both fields.
				if (latestVersion.CompareTo(version) == 1)
				{
					return Update.DownloadURL;
				}
				throw new Exception();
			}
			catch (Exception)
			{
				Update.DownloadURL = null;
				Update.description = null;
				return null;
			}
		}
	}
}
