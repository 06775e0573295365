/*
 * Keeps a locally encrypted usage log and sends it to the log service. create_logJson merges one
 * new record into the JSON array stored at log_path, re-encrypts it with Encrypt and rewrites the
 * file, then calls upload_logJson. The file is deleted only after a 200 reply, so records pile up
 * until an upload succeeds. upload_logJson decrypts the file, wraps the records, encrypts them
 * with Encrypt_toXYZ and posts them as the form field log. The local file uses Base64 text, the
 * network body hex.
 */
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

		/// <summary>
		/// Nothing happens unless SoftWareInfo.AgreeGDPR is true, and every exception is only
		/// printed.
		/// </summary>
		public static void create_logJson(int Scan_Time, int ObjectSize_Length, int ObjectSize_Width, int ObjectSize_Height, string ScanModel, int IsUse)
		{
			try
			{
				if (SoftWareInfo.AgreeGDPR)
				{
					string entry = JsonConvert.SerializeObject(new List<ComBraviTra_upload>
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
					string log;
					if (File.Exists(log_path))
					{
						// The entry serializes as a one-element array [{...}], so dropping its
						// first '[' and last ']' leaves the bare object. The stored log [{a}]
						// loses its final ']' and becomes [{a},{new}].
						int startIndex = entry.IndexOf('[');
						entry = entry.Remove(startIndex, 1);
						int startIndex2 = entry.LastIndexOf(']');
						entry = entry.Remove(startIndex2, 1);
						log = Decrypt(File.ReadAllText(log_path));
						startIndex2 = log.LastIndexOf(']');
						log = log.Remove(startIndex2, 1);
						log = log + "," + entry + "]";
					}
					else
					{
						log = entry;
					}
					Console.WriteLine(log);
					string toEncrypt = Encrypt(log);
					// The file is emptied and rewritten whole. The trailing newline from WriteLine
					// does not matter, since Convert.FromBase64String skips whitespace.
					File.WriteAllText(log_path, string.Empty);
					using (StreamWriter streamWriter = new StreamWriter(log_path, true))
					{
						streamWriter.WriteLine(toEncrypt);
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

		/// <summary>
		/// Returns true only for a 200 reply. Only WebException is caught, so a damaged file, a
		/// wrong key or invalid JSON throws to the caller.
		/// </summary>
		public static bool upload_logJson(string path)
		{
			string requestUriString = "http://log.example/api/uploadScannerUsage";
			try
			{
				JArray item = JsonConvert.DeserializeObject<JArray>(Decrypt(File.ReadAllText(path)));
				XYZformat_upload value = new XYZformat_upload
				{
					r = new List<object>
					{
						item
					}
				};
				string json = JsonConvert.SerializeObject(value, Formatting.None);
				// With r as the only list, the output is {"r":[[...records...]]}. Removing the
				// first '[' and the last ']' flattens it to {"r":[...records...]}.
				int startIndex = json.IndexOf('[');
				json = json.Remove(startIndex, 1);
				int startIndex2 = json.LastIndexOf(']');
				json = json.Remove(startIndex2, 1);
				HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(requestUriString);
				httpWebRequest.KeepAlive = false;
				httpWebRequest.Timeout = 10000;
				httpWebRequest.Method = "POST";
				httpWebRequest.ContentType = "application/x-www-form-urlencoded";
				// The form value is not URL-encoded, which works because Encrypt_toXYZ returns
				// only the characters 0-9 and A-F.
				byte[] bytes = Encoding.ASCII.GetBytes("log=" + Encrypt_toXYZ(json));
				Console.WriteLine(json);
				httpWebRequest.ContentLength = bytes.Length;
				Stream requestStream = httpWebRequest.GetRequestStream();
				requestStream.Write(bytes, 0, bytes.Length);
				requestStream.Close();
				HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
				if (httpWebResponse.StatusCode == HttpStatusCode.OK)
				{
					Console.WriteLine("upload sucess");
					LocationInfo.UploadLocation(json);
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

		/// <summary>
		/// Encrypts with Rijndael in CBC mode, the 128-bit default block and PKCS7 padding, and
		/// returns hex. Decrypt_toXYZ reverses it only with the same key and IV setup.
		/// </summary>
		public static string Encrypt_toXYZ(string toEncrypt)
		{
			byte[] key = Encoding.UTF8.GetBytes("KEY_PLACEHOLDER_");
			byte[] plain = Encoding.UTF8.GetBytes(toEncrypt);
			RijndaelManaged rijndaelManaged = new RijndaelManaged
			{
				Key = key,
				Mode = CipherMode.CBC,
				Padding = PaddingMode.PKCS7,
				IV = new byte[16]
			};
			ICryptoTransform cryptoTransform = rijndaelManaged.CreateEncryptor();
			byte[] encrypted = cryptoTransform.TransformFinalBlock(plain, 0, plain.Length);
			// BitConverter gives "0A-1B"; removing the dashes leaves two uppercase digits per
			// byte, so bytes 0x0A, 0x1B become "0A1B".
			return BitConverter.ToString(encrypted).Replace("-", string.Empty);
		}

		public static string Decrypt_toXYZ(string toDecrypt)
		{
			byte[] key = Encoding.UTF8.GetBytes("KEY_PLACEHOLDER_");
			byte[] encrypted = StringToByteArray(toDecrypt);
			RijndaelManaged rijndaelManaged = new RijndaelManaged
			{
				Key = key,
				Mode = CipherMode.CBC,
				Padding = PaddingMode.PKCS7,
				IV = new byte[16]
			};
			ICryptoTransform cryptoTransform = rijndaelManaged.CreateDecryptor();
			byte[] plain = cryptoTransform.TransformFinalBlock(encrypted, 0, encrypted.Length);
			return Encoding.UTF8.GetString(plain);
		}

		/// <summary>
		/// Parses two characters at each even offset, so "0A1B" gives 0x0A, 0x1B. An odd length
		/// makes the last Substring throw.
		/// </summary>
		public static byte[] StringToByteArray(string hex)
		{
			return (from x in Enumerable.Range(0, hex.Length)
			where x % 2 == 0
			select Convert.ToByte(hex.Substring(x, 2), 16)).ToArray();
		}

		/// <summary>
		/// Reverses Encrypt: it takes Base64 input with ckey as the key in ECB mode, so no IV is
		/// involved. A wrong key or damaged data throws.
		/// </summary>
		public static string Decrypt(string toDecrypt)
		{
			byte[] key = Encoding.UTF8.GetBytes(ckey);
			byte[] encrypted = Convert.FromBase64String(toDecrypt);
			RijndaelManaged rijndaelManaged = new RijndaelManaged
			{
				Key = key,
				Mode = CipherMode.ECB,
				Padding = PaddingMode.PKCS7
			};
			ICryptoTransform cryptoTransform = rijndaelManaged.CreateDecryptor();
			byte[] plain = cryptoTransform.TransformFinalBlock(encrypted, 0, encrypted.Length);
			return Encoding.UTF8.GetString(plain);
		}

		/// <summary>
		/// Output is Base64, the form Decrypt and the log file expect.
		/// </summary>
		public static string Encrypt(string toEncrypt)
		{
			byte[] key = Encoding.UTF8.GetBytes(ckey);
			byte[] plain = Encoding.UTF8.GetBytes(toEncrypt);
			RijndaelManaged rijndaelManaged = new RijndaelManaged
			{
				Key = key,
				Mode = CipherMode.ECB,
				Padding = PaddingMode.PKCS7
			};
			ICryptoTransform cryptoTransform = rijndaelManaged.CreateEncryptor();
			byte[] encrypted = cryptoTransform.TransformFinalBlock(plain, 0, plain.Length);
			return Convert.ToBase64String(encrypted, 0, encrypted.Length);
		}
	}
}
