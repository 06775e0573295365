using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace BraviTra
{
    class LocationInfo
    {

        public static void UploadLocation(String Output)
        {
            try
            {
                if (!SoftWareInfo.AgreeGDPR)
                {
                    return;
                }
                if(!AllowToUpdateLocation())
                {
                    return;
                }
                Console.WriteLine("start upload location");
                String geo = GetLocation();
                if (geo != "")
                {
                    JObject geoObj = JsonConvert.DeserializeObject<JObject>(geo);
                    JObject lBody = new JObject();
                    lBody.Add("l", geoObj);

                    String ll = Convert.ToString(lBody);

                    JObject LObject = JsonConvert.DeserializeObject<JObject>(ll);
                    JObject result = JsonConvert.DeserializeObject<JObject>(Output);

                    foreach (KeyValuePair<String, JToken> ss in result)
                    {
                        if (ss.Key == "r")
                        {

                            String aa = ss.Value.ToString();

                            Newtonsoft.Json.Linq.JArray WiFiL = Newtonsoft.Json.Linq.JArray.Parse(aa);
                            JArray outWiFiL = new JArray();

                            String[] nameCache = new String[WiFiL.Count];
                            String[] UaCache = new String[WiFiL.Count];
                            for (int a = 0; a < WiFiL.Count; a++)
                            {
                                String ua_str = WiFiL[a]["ua"].ToString();
                                String ps_str = WiFiL[a]["ps"].ToString();

                                String[] sun = { ps_str, ua_str };
                                JObject wsBody = new JObject();

                                wsBody.Add("n", sun[0]);
                                wsBody.Add("ua", sun[1]);

                                JObject wsObj = new JObject();

                                bool isfind = false;
                                if (a > 0)
                                {
                                    for (int c = 0; c < nameCache.Length; c++)
                                    {
                                        if (((nameCache[c] == sun[0]) && (UaCache[c] == sun[1])))
                                        {
                                            isfind = true;
                                            break;
                                        }
                                    }
                                }
                                if (!isfind)
                                {
                                    wsObj.Add("m", wsBody);
                                    String wss = Convert.ToString(wsObj);

                                    JObject wsTmp = JsonConvert.DeserializeObject<JObject>(wss);

                                    outWiFiL.Add(wsTmp);
                                    nameCache.SetValue(sun[0], a);
                                    UaCache.SetValue(sun[1], a);
                                }


                                if (a == WiFiL.Count - 1)
                                {
                                    LObject.Add("r", outWiFiL);

                                    JObject ClientBody = new JObject
                                    {
                                        new JProperty("h", "W"),
                                        new JProperty("m", Environment.OSVersion.ToString()),
                                        new JProperty("v", Environment.OSVersion.Version.Major + "." + Environment.OSVersion.Version.Minor),
                                        new JProperty("w", SoftWareInfo.version),
                                        new JProperty("st", "WelleLio Handy")
                                    };

                                    LObject.Add("h", ClientBody);
                                }
                            }
                        }

                    }

                    String vkl = Convert.ToString(LObject);
                    Console.WriteLine("avc3 : ");
                    Console.WriteLine(vkl);

                    byte[] encodeBuffer = Encoding.ASCII.GetBytes(Encrypt_toXYZ(vkl));
                    String yyZZ = Encoding.UTF8.GetString(encodeBuffer);

                    var appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

                    string url;
                    if(!Update.FormalStatus)
                    {
                        url = "http://test.location.example:9000/api/uploadGooeleLocation";
                    }
                    else
                    {
                        url = "http://log.location.example/api/uploadGooeleLocation";
                    }


                    Console.WriteLine(url);
                    using (var client = new WebClient())
                    {


                        try
                        {
                            client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                            String responseData = client.UploadString(url, "POST", "log=" + yyZZ);

                            var finalResult = JsonConvert.DeserializeObject<JObject>(responseData);

                            Console.WriteLine("Upload Location Finished.............");
                        }
                        catch (WebException ee)
                        {
                            Console.WriteLine("Upload Location Failed...............");
                            Console.Write(ee.Message);
                        }
                    }

                }


                    Console.WriteLine("end upload location");
            }
            catch (Exception ex)
            {
                Console.WriteLine("Upload Location Failed");
                Console.Write(ex.Message);
            }
           
        }

        public  static String GetLocation()
        {
            String GeoLocation = "";
            String path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "golo.ini");

            try
            {
                if (File.Exists(path))
                {
                    try
                    {
                        using (StreamReader sr = new StreamReader(path))
                        {
                            GeoLocation = sr.ReadToEnd().ToString();
                            sr.Close();
                        }
                        GeoLocation = Decrypt(GeoLocation, "PLACEHOLDER_KEY1");
                    }
                    catch
                    {
                        return GeoLocation;
                    }
                    return GeoLocation;
                }
                else
                {
                    string nowLatitue = "0";
                    string nowLongitude = "0";

                    String geoApiData = "";
                    String geoUrl = "";
                    using (var client = new WebClient())
                    {

                        geoUrl = "";

                        if (SoftWareInfo.CurrentLanguage == "zh-CN")
                        {
                             geoUrl = "http://geo.location.example:8081/geolocation?api=baidu";
                        }
                        else
                        {
                            geoUrl = "http://geo.location.example:8081/geolocation?api=google";
                        }
                        var json = client.DownloadString(geoUrl);
                        var googleResult = JsonConvert.DeserializeObject<JObject>(json);

                        geoApiData = googleResult["data"].ToString();
                    }

                    using (StreamWriter streamWriter = new StreamWriter(Path.Combine(Path.GetDirectoryName(path), "test.txt")))
                    {
                        streamWriter.WriteLine(geoApiData);
                    }

                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Decrypt(geoApiData, "PLACEHOLDER_KEY1"));


                    request.ContentType = "application/json";
                    request.Method = "POST";
                    request.KeepAlive = false;
                    request.Timeout = 3000;

                    using (var streamWriter2 = new StreamWriter(request.GetRequestStream()))
                    {
                        streamWriter2.Flush();
                        streamWriter2.Close();
                    }

                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                    using (var streamReader = new StreamReader(response.GetResponseStream()))
                    {
                        var result = streamReader.ReadToEnd();
                        var finalResult = JsonConvert.DeserializeObject<JObject>(result);

                        if (SoftWareInfo.CurrentLanguage == "zh-CN")
                        {
                            nowLongitude = finalResult["content"]["point"]["x"].ToString();
                            nowLatitue = finalResult["content"]["point"]["y"].ToString();
                        }
                        else
                        {
                            nowLatitue = finalResult["location"]["lat"].ToString();
                            nowLongitude = finalResult["location"]["lng"].ToString();
                        }
               
                        streamReader.Close();
                    }

                    if (nowLatitue != "0" && nowLongitude != "0")
                    {

                        String geoFinalApiUrl = "http://geo.location.example:8081/geolocation?latlng="+ nowLatitue +"," + nowLongitude;
                        request = (HttpWebRequest)WebRequest.Create(geoFinalApiUrl);
                        request.ContentType = "application/json";
                        request.Method = "POST";
                        request.KeepAlive = false;
                        request.Timeout = 3000;


                        using (var streamWriter2 = new StreamWriter(request.GetRequestStream()))
                        {
                            streamWriter2.Flush();
                            streamWriter2.Close();
                        }

                        response = (HttpWebResponse)request.GetResponse();


                        using (var streamReader3 = new StreamReader(response.GetResponseStream()))
                        {
                            var result2 = streamReader3.ReadToEnd();
                            var finalResult2 = JsonConvert.DeserializeObject<JObject>(result2);

                            var result3 = finalResult2["data"]["results"].First;

                            System.IO.File.WriteAllText(path, Encrypt(result3.ToString(), "PLACEHOLDER_KEY1"));

                            return result3.ToString();
                        }
                    }
                  

                    return GeoLocation;

                }
            }
            catch(Exception ee)
            {
                Console.WriteLine(ee.Message);
                return GeoLocation;
            }
        }

        public static string Decrypt(string toDecrypt, string ckey)
        {
            byte[] keyArray = Encoding.UTF8.GetBytes(ckey);
            byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);


            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyArray;
            rDel.Mode = CipherMode.ECB;
            rDel.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = rDel.CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            return Encoding.UTF8.GetString(resultArray);
        }
        public static string Encrypt(string toEncrypt, string ckey)
        {
            byte[] keyArray = Encoding.UTF8.GetBytes(ckey);
            byte[] toEncryptArray = Encoding.UTF8.GetBytes(toEncrypt);

            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyArray;
            rDel.Mode = CipherMode.ECB;
            rDel.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = rDel.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        public static string Encrypt_toXYZ(string toEncrypt)
        {
            string thisKey = "PLACEHOLDER_KEY2";
            byte[] keyArray = Encoding.UTF8.GetBytes(thisKey);
            byte[] toEncryptArray = Encoding.UTF8.GetBytes(toEncrypt);

            // 建立Security.Cryptography.RijndaelManaged 加密物件
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyArray;
            rDel.Mode = CipherMode.CBC;
            rDel.Padding = PaddingMode.PKCS7;


            byte[] tempAra = new byte[16];
            rDel.IV = tempAra;
            ICryptoTransform cTransform = rDel.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);



            string resu2 = BitConverter.ToString(resultArray).Replace("-", string.Empty);
            return resu2;
        }

        public static Boolean AllowToUpdateLocation()
        {
            string currentDate = System.DateTime.Now.ToShortDateString();
            var DateA = DateTime.Parse(currentDate);

            RegistryKey myGroups3 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("BraviTra", true);
            String lastestDate= myGroups3.GetValue("locationUpdateTime", "1911/10/10").ToString();
            var DateBstring = lastestDate;

            var DateB = DateTime.Parse(DateBstring);
            var daydiff = DateA.Subtract(DateB);

            if (daydiff.Days > 30)
            {
                myGroups3.SetValue("locationUpdateTime", currentDate);
            }
            myGroups3.Close();

            var daydiff2 = DateA.Subtract(DateB);

            if (daydiff2.Days > 30)
            {
                Console.WriteLine("AllowToUpdateLocation");

            }
            else
            {
                Console.WriteLine("No UpdateLocation");
            }

            if (DateA.Subtract(DateB).Days > 30)
            {
              
                return true;
            }
            else
            {
              
                return false;
            }
        }
    }
}
