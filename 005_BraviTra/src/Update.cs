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

		private static string Get_UpdateAPI()
		{
			string result;
			try
			{
				string str = Properties.Settings.Default.UpdateAddress;
				string str2 = Properties.Settings.Default.UpdateStageAddress;
				string text = string.Empty;
				string text2 = string.Empty;
				StreamReader streamReader = new StreamReader("update.txt");
				text2 = streamReader.ReadLine();
				streamReader.Close();
				if (text2 == "test")
				{
					Console.WriteLine("---test---");
					Update.FormalStatus = false;
					text = str2;
				}
				else
				{
					Console.WriteLine("---Formal---");
					Update.FormalStatus = true;
					text = str;
				}
				Console.WriteLine(text);
				result = text;
			}
			catch
			{
				result = null;
			}
			return result;
		}

		public static string Get_DownloadURL()
		{
			Version version = new Version(SoftWareInfo.version);
			Version v = new Version();
			try
			{
				string text = Get_UpdateAPI();
				if (string.IsNullOrEmpty(text))
				{
					throw new Exception();
				}
				XYZformat_64 xYZformat_ = new XYZformat_64();
				XYZformat xYZformat = new XYZformat();
				string text2 = string.Empty;
				text2 = ((!Environment.Is64BitOperatingSystem) ? "com.example.HandHeldv1" : "com.example.HandHeldv1.64");
				Version version2 = Environment.OSVersion.Version;
				string str = version2.Major.ToString() + "." + version2.Minor;
				string text3 = text + text2 + "&os=w," + str;
				Console.WriteLine("Update URL = " + text3);
				string requestUriString = text3;
				WebRequest webRequest = WebRequest.Create(requestUriString);
				webRequest.Credentials = CredentialCache.DefaultCredentials;
				webRequest.Timeout = 3000;
				HttpWebResponse httpWebResponse = (HttpWebResponse)webRequest.GetResponse();
				string text4 = string.Empty;
				try
				{
					Stream responseStream = httpWebResponse.GetResponseStream();
					StreamReader streamReader = new StreamReader(responseStream);
					text4 = streamReader.ReadLine();
					responseStream.Close();
					streamReader.Close();
				}
				finally
				{
					if (httpWebResponse != null)
					{
						((IDisposable)httpWebResponse).Dispose();
					}
				}
				if (Environment.Is64BitOperatingSystem)
				{
					xYZformat_ = JsonConvert.DeserializeObject<XYZformat_64>(text4);
					v = new Version(xYZformat_.ComBraviTra.latest_version);
					Update.DownloadURL = xYZformat_.ComBraviTra.download_url;
					Update.description = xYZformat_.ComBraviTra.description;
				}
				else
				{
					xYZformat = JsonConvert.DeserializeObject<XYZformat>(text4);
					v = new Version(xYZformat.ComBraviTra.latest_version);
					Update.DownloadURL = xYZformat.ComBraviTra.download_url;
					Update.description = xYZformat.ComBraviTra.description;
				}
				if (v.CompareTo(version) == 1)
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
