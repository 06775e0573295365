/*
 * Sends a fixed model record to the gallery JSON endpoint, creating it with POST or changing an
 * existing one with PUT, and uploads a local PNG to the thumbnail stream endpoint. Every request
 * carries the access_key header and UserInfo.token as member_token, so the token must be set
 * before any call. The bodies come from create_logJson, update_logJson and ImageToBytes. Each
 * reply is read as one line of JSON into a string dictionary whose values are only printed.
 * Failures are caught and reported, never rethrown, so callers get no result.
 */
using static BraviTra.JsonFormat;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace BraviTra.Class
{
	internal class Upload_XYZmodel
	{
		/// <summary>
		/// Posts the create body with a 10-second timeout and prints retCode and retMessage. Every
		/// failure ends in the catch below and is only printed. That includes no connection, a
		/// timeout, an error status (GetResponse throws WebException for it), or a reply lacking
		/// either key (the dictionary indexer throws).
		/// </summary>
		public static void upload_XYZmodel()
		{
			try
			{
				string requestUriString = "http://gallery-stage.example/gallery/json";
				HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(requestUriString);
				httpWebRequest.Timeout = 10000;
				httpWebRequest.Method = "POST";
				httpWebRequest.Headers.Add("access_key", "ACCESS_KEY_PLACEHOLDER");
				httpWebRequest.Headers.Add("member_token", UserInfo.token);
				string json = create_logJson();
				Console.WriteLine(json);
				// Encoding.ASCII turns each non-ASCII character into '?', so the byte count equals
				// the character count and matches ContentLength.
				byte[] bytes = Encoding.ASCII.GetBytes(json);
				httpWebRequest.ContentLength = bytes.Length;
				Stream requestStream = httpWebRequest.GetRequestStream();
				requestStream.Write(bytes, 0, bytes.Length);
				requestStream.Close();
				HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
				Stream responseStream = httpWebResponse.GetResponseStream();
				StreamReader streamReader = new StreamReader(responseStream);
				// Only the first line of the reply is read, so the server must send the whole JSON
				// object on one line.
				string response = streamReader.ReadLine();
				httpWebResponse.Close();
				Dictionary<string, string> dictionary = JsonConvert.DeserializeObject<Dictionary<string, string>>(response);
				string retCode = dictionary["retCode"];
				string retMessage = dictionary["retMessage"];
				Console.WriteLine(retCode);
				Console.WriteLine(retMessage);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Same flow as upload_XYZmodel but with PUT, the update body and a model_id header. The id
		/// is fixed, so every call targets the same record.
		/// </summary>
		public static void update_XYZmodel()
		{
			try
			{
				string requestUriString = "http://gallery-stage.example/gallery/json";
				HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(requestUriString);
				httpWebRequest.Timeout = 10000;
				httpWebRequest.Method = "PUT";
				httpWebRequest.Headers.Add("access_key", "ACCESS_KEY_PLACEHOLDER");
				httpWebRequest.Headers.Add("member_token", UserInfo.token);
				httpWebRequest.Headers.Add("model_id", "201611093122335");
				string json = update_logJson();
				Console.WriteLine(json);
				byte[] bytes = Encoding.ASCII.GetBytes(json);
				httpWebRequest.ContentLength = bytes.Length;
				Stream requestStream = httpWebRequest.GetRequestStream();
				requestStream.Write(bytes, 0, bytes.Length);
				requestStream.Close();
				HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
				Stream responseStream = httpWebResponse.GetResponseStream();
				StreamReader streamReader = new StreamReader(responseStream);
				string response = streamReader.ReadLine();
				httpWebResponse.Close();
				Dictionary<string, string> dictionary = JsonConvert.DeserializeObject<Dictionary<string, string>>(response);
				string retCode = dictionary["retCode"];
				string retMessage = dictionary["retMessage"];
				Console.WriteLine(retCode);
				Console.WriteLine(retMessage);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.ToString());
			}
		}

		/// <summary>
		/// Re-encodes the image in the format it was loaded from when that is JPEG, PNG, BMP, GIF
		/// or icon. Any other RawFormat, such as a bitmap created in memory, saves nothing and
		/// yields an empty array. The image must not be disposed yet.
		/// </summary>
		public static byte[] ImageToBytes(Image image)
		{
			ImageFormat rawFormat = image.RawFormat;
			using (MemoryStream memoryStream = new MemoryStream())
			{
				if (rawFormat.Equals(ImageFormat.Jpeg))
				{
					image.Save(memoryStream, ImageFormat.Jpeg);
				}
				else if (rawFormat.Equals(ImageFormat.Png))
				{
					image.Save(memoryStream, ImageFormat.Png);
				}
				else if (rawFormat.Equals(ImageFormat.Bmp))
				{
					image.Save(memoryStream, ImageFormat.Bmp);
				}
				else if (rawFormat.Equals(ImageFormat.Gif))
				{
					image.Save(memoryStream, ImageFormat.Gif);
				}
				else if (rawFormat.Equals(ImageFormat.Icon))
				{
					image.Save(memoryStream, ImageFormat.Icon);
				}
				byte[] array = new byte[memoryStream.Length];
				// Save leaves the position at the end, so the stream is rewound before its full
				// length is copied out.
				memoryStream.Seek(0L, SeekOrigin.Begin);
				memoryStream.Read(array, 0, array.Length);
				return array;
			}
		}

		/// <summary>
		/// Posts a fixed local PNG as a raw image/png body and prints the fileID and filePath the
		/// server returns. Web errors while sending and while reading each show their own message
		/// box. Anything else, such as a missing file or a reply lacking one of the four keys, goes
		/// to the outer catch and is printed.
		/// </summary>
		public static void upload_thumbnail()
		{
			try
			{
				string thumbnailPath = "C:\\Users\\user\\Desktop\\sample\\sample.png";
				string requestUriString = "http://gallery-stage.example/gallery/uploadthumbnailstream/json";
				HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(requestUriString);
				httpWebRequest.ContentType = "image/png";
				httpWebRequest.Method = "POST";
				httpWebRequest.Headers.Add("access_key", "ACCESS_KEY_PLACEHOLDER");
				httpWebRequest.Headers.Add("member_token", UserInfo.token);
				// The path is URL-encoded as UTF-8 so it fits in a header value. HttpUtility
				// writes lowercase hex, so C:\ becomes C%3a%5c.
				httpWebRequest.Headers.Add("filename", HttpUtility.UrlEncode(thumbnailPath, Encoding.UTF8));
				Image image = Image.FromFile(thumbnailPath);
				byte[] bytes = ImageToBytes(image);
				// The bytes are already copied out, so disposing here releases the lock
				// Image.FromFile keeps on the file.
				image.Dispose();
				Stream stream = null;
				try
				{
					httpWebRequest.ContentLength = bytes.Length;
					stream = httpWebRequest.GetRequestStream();
					stream.Write(bytes, 0, bytes.Length);
				}
				catch (WebException ex)
				{
					MessageBox.Show(ex.Message, "HttpPost: Request error");
				}
				finally
				{
					if (stream != null)
					{
						stream.Close();
					}
				}
				try
				{
					HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
					Stream responseStream = httpWebResponse.GetResponseStream();
					StreamReader streamReader = new StreamReader(responseStream);
					string response = streamReader.ReadLine();
					httpWebResponse.Close();
					Dictionary<string, string> dictionary = JsonConvert.DeserializeObject<Dictionary<string, string>>(response);
					string retCode = dictionary["retCode"];
					string retMessage = dictionary["retMessage"];
					string fileID = dictionary["fileID"];
					string filePath = dictionary["filePath"];
					Console.WriteLine("retCode" + retCode);
					Console.WriteLine("retMessage" + retMessage);
					Console.WriteLine("fileID" + fileID);
					Console.WriteLine("filePath" + filePath);
				}
				catch (WebException ex2)
				{
					MessageBox.Show(ex2.Message, "HttpPost: Response error");
				}
			}
			catch (Exception ex3)
			{
				Console.WriteLine(ex3.Message);
			}
		}

		/// <summary>
		/// Builds the create body, serialized on one line. The nested list form (xyzmodelTags = {
		/// ... }) calls Add on lists the model object must already hold. If the type left them
		/// null, this would throw NullReferenceException.
		/// </summary>
		public static string create_logJson()
		{
			return JsonConvert.SerializeObject(new ComBraviTra_NewModel
			{
				xyzmodelTags = 
				{
					new XyzmodelTag
					{
						tagName = "SampleBrand"
					},
					new XyzmodelTag
					{
						tagName = "WelleLio Handy"
					}
				},
				modelAttachment = 
				{
					new ModelAttachment
					{
						file_name = "20161109070241_20160513215680266B.OBJ"
					}
				},
				modelThumbnail = 
				{
					new ModelThumbnail
					{
						thumbnail_filename = "20161109070221_2016051321568029E8.png"
					}
				},
				regionList = 
				{
					new RegionList
					{
						region = "US"
					}
				},
				model_name = "Sample_Test",
				model_height = "1",
				model_length = "1",
				model_width = "1",
				description = "test",
				xyzcategory = 1,
				author_name = "Sample",
				member_id = "user@example.com"
			}, Formatting.None);
		}

		/// <summary>
		/// Same shape as the create body, built through ComBraviTra_UpdateModel. It has no author
		/// or member id, but adds isPublish and a publishDate string and uses a different thumbnail
		/// name. The same rule about pre-created lists applies.
		/// </summary>
		public static string update_logJson()
		{
			return JsonConvert.SerializeObject(new ComBraviTra_UpdateModel
			{
				xyzmodelTags = 
				{
					new XyzmodelTag
					{
						tagName = "SampleBrand"
					},
					new XyzmodelTag
					{
						tagName = "WelleLio Handy"
					}
				},
				modelAttachment = 
				{
					new ModelAttachment
					{
						file_name = "20161109070241_20160513215680266B.OBJ"
					}
				},
				modelThumbnail = 
				{
					new ModelThumbnail
					{
						thumbnail_filename = "20161109080304_201605132156802BB1.png"
					}
				},
				regionList = 
				{
					new RegionList
					{
						region = "US"
					}
				},
				model_name = "Sample_Test",
				model_height = "1",
				model_length = "1",
				model_width = "1",
				description = "test",
				xyzcategory = 1,
				isPublish = "1",
				publishDate = "2016-11-09 15:08:05.640"
			}, Formatting.None);
		}
	}
}
