using static BraviTra.JsonFormat;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace BraviTra
{
	internal class Upload
	{
		public static string log_path = "XYZlog.txt";

		public static string ckey = "ENCRYPTION_KEY16";

		public static void create_logJson(int Scan_Time, int ObjectSize_Length, int ObjectSize_Width, int ObjectSize_Height, string ScanModel, int IsUse)
		{
			try
			{
				if (SoftWareInfo.AgreeGDPR)
				{
					string str = JsonConvert.SerializeObject(new List<ComBraviTra_upload>
					{
						new ComBraviTra_upload
						{
							fv = DeviceInfo.firmware,
							h = "W",
							hm = Environment.OSVersion.ToString(),
							hv = Environment.OSVersion.Version.Major + "." + Environment.OSVersion.Version.Minor,
							sr = 1,
							cf = 0,
							pm = DeviceInfo.type,
							ps = DeviceInfo.SerialNumber,
							rt = DateTime.Now,
							st = "WelleLio Handy",
							sv = SoftWareInfo.version,
							sct = Scan_Time,
							osl = ObjectSize_Length,
							osw = ObjectSize_Width,
							osh = ObjectSize_Height,
							m = 0,
							sm = ScanModel,
							iu = IsUse,
							ua = UserInfo.account,
							rdv = RealSenseInfo.DCM,
							rsv = RealSenseInfo.SDK,
							rfv = RealSenseInfo.firmware
						}
					});
					string text = string.Empty;
					if (File.Exists(log_path))
					{
						int startIndex = str.IndexOf('[');
						str = str.Remove(startIndex, 1);
						int startIndex2 = str.LastIndexOf(']');
						str = str.Remove(startIndex2, 1);
						text = Decrypt(File.ReadAllText(log_path));
						startIndex2 = text.LastIndexOf(']');
						text = text.Remove(startIndex2, 1);
						text = text + "," + str + "]";
					}
					else
					{
						text = str;
					}
					Console.WriteLine(text);
					string toEncrypt = Encrypt(text);
					File.WriteAllText(log_path, string.Empty);
					StreamWriter streamWriter = new StreamWriter(log_path, true);
					try
					{
						streamWriter.WriteLine(toEncrypt);
					}
					finally
					{
						if (streamWriter != null)
						{
							((IDisposable)streamWriter).Dispose();
						}
					}
					Console.WriteLine("create over");
					if (upload_logJson(log_path))
					{
						File.Delete(log_path);
					}
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		public static bool upload_logJson(string path)
		{
			string text = "http://log.example/api/uploadScannerUsage";
			try
			{
				string text2 = string.Empty;
				text2 = Decrypt(File.ReadAllText(path));
				JArray item = JsonConvert.DeserializeObject<JArray>(text2);
				XYZformat_upload value = new XYZformat_upload
				{
					r = new List<object>
					{
						item
					}
				};
				string text3 = JsonConvert.SerializeObject(value, Formatting.None);
				int startIndex = text3.IndexOf('[');
				text3 = text3.Remove(startIndex, 1);
				int startIndex2 = text3.LastIndexOf(']');
				text3 = text3.Remove(startIndex2, 1);
				string requestUriString = text;
				HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(requestUriString);
				httpWebRequest.KeepAlive = false;
				httpWebRequest.Timeout = 10000;
				httpWebRequest.Method = "POST";
				httpWebRequest.ContentType = "application/x-www-form-urlencoded";
				byte[] bytes = Encoding.ASCII.GetBytes("log=" + Encrypt_toXYZ(text3));
				Console.WriteLine(text3);
				httpWebRequest.ContentLength = bytes.Length;
				Stream requestStream = httpWebRequest.GetRequestStream();
				requestStream.Write(bytes, 0, bytes.Length);
				requestStream.Close();
				HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
				if (httpWebResponse.StatusCode == HttpStatusCode.OK)
				{
					Console.WriteLine("upload sucess");
					LocationInfo.UploadLocation(text3);
					return true;
				}
				return false;
			}
			catch (WebException ex)
			{
				Console.WriteLine(ex.Message);
				return false;
			}
		}

		public static string Encrypt_toXYZ(string toEncrypt)
		{
			string s = "KEY_PLACEHOLDER_";
			byte[] bytes = Encoding.UTF8.GetBytes(s);
			byte[] bytes2 = Encoding.UTF8.GetBytes(toEncrypt);
			RijndaelManaged rijndaelManaged = new RijndaelManaged
			{
				Key = bytes,
				Mode = CipherMode.CBC,
				Padding = PaddingMode.PKCS7,
				IV = new byte[16]
			};
			ICryptoTransform cryptoTransform = rijndaelManaged.CreateEncryptor();
			byte[] array = cryptoTransform.TransformFinalBlock(bytes2, 0, bytes2.Length);
			return BitConverter.ToString(array).Replace("-", string.Empty);
		}

		public static string Decrypt_toXYZ(string toDecrypt)
		{
			string s = "KEY_PLACEHOLDER_";
			byte[] bytes = Encoding.UTF8.GetBytes(s);
			byte[] rawInput = StringToByteArray(toDecrypt);
			RijndaelManaged rijndaelManaged = new RijndaelManaged
			{
				Key = bytes,
				Mode = CipherMode.CBC,
				Padding = PaddingMode.PKCS7,
				IV = new byte[16]
			};
			ICryptoTransform cryptoTransform = rijndaelManaged.CreateDecryptor();
			byte[] bytes2 = cryptoTransform.TransformFinalBlock(rawInput, 0, rawInput.Length);
			return Encoding.UTF8.GetString(bytes2);
		}

		public static byte[] StringToByteArray(string hex)
		{
			return (from x in Enumerable.Range(0, hex.Length)
			where x % 2 == 0
			select Convert.ToByte(hex.Substring(x, 2), 16)).ToArray();
		}

		public static string Decrypt(string toDecrypt)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(ckey);
			byte[] array = Convert.FromBase64String(toDecrypt);
			RijndaelManaged rijndaelManaged = new RijndaelManaged
			{
				Key = bytes,
				Mode = CipherMode.ECB,
				Padding = PaddingMode.PKCS7
			};
			ICryptoTransform cryptoTransform = rijndaelManaged.CreateDecryptor();
			byte[] bytes2 = cryptoTransform.TransformFinalBlock(array, 0, array.Length);
			return Encoding.UTF8.GetString(bytes2);
		}

		public static string Encrypt(string toEncrypt)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(ckey);
			byte[] bytes2 = Encoding.UTF8.GetBytes(toEncrypt);
			RijndaelManaged rijndaelManaged = new RijndaelManaged
			{
				Key = bytes,
				Mode = CipherMode.ECB,
				Padding = PaddingMode.PKCS7
			};
			ICryptoTransform cryptoTransform = rijndaelManaged.CreateEncryptor();
			byte[] array = cryptoTransform.TransformFinalBlock(bytes2, 0, bytes2.Length);
			return Convert.ToBase64String(array, 0, array.Length);
		}
	}
}
