// Stand-in for BannerCatcher.exe, which the program starts when it exits: it fills the banner
// caches that Form_AD (Banner\Cover) and Form_CycleBanner (Banner\Cycle) read, under
// %APPDATA%\WelleLio Handy, from the ad service at the address in its own settings: for each
// region and language, BannerList.txt (one " || "-separated line a banner: a number, the image's
// address, its link, start, end and group, and a line with the access key) and the images.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using Newtonsoft.Json.Linq;

namespace bannercatcher
{
    static class Program
    {
        static readonly string[] Regions = { "en", "tw", "cn", "jp", "kr", "eu", "eu", "eu", "eu", "eu", "eu" };
        static readonly string[] Languages = { "us_en", "tw_zh_tw", "cn_zh_cn", "jp_ja", "kr_ko", "eu_de", "eu_it", "eu_fr", "eu_es", "eu_ru", "eu_en" };

        static int Main()
        {
            string service = ConfigurationManager.AppSettings["AdServiceAddress"];
            string cache = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WelleLio Handy", "Banner");
            try
            {
                using (WebClient web = new WebClient())
                {
                    foreach (string page in new[] { "Cover", "Cycle" })
                    {
                        for (int i = 0; i < Regions.Length; i++)
                        {
                            JObject list = JObject.Parse(web.DownloadString(service + "BANNERLIST/JSON?page=" + page.ToLowerInvariant() + "&region=" + Regions[i] + "&targetlang=" + Languages[i]));
                            string folder = Path.Combine(cache, page, Regions[i] + "_" + Languages[i], "data");
                            Directory.CreateDirectory(folder);
                            List<string> lines = new List<string>();
                            foreach (JToken banner in list["banners"])
                            {
                                string image = (string)banner["image"];
                                web.DownloadFile(image, Path.Combine(folder, image.Substring(image.IndexOf("banner/") + 7)));
                                lines.Add(string.Join(" || ", lines.Count, image, (string)banner["link"], (string)banner["start"], (string)banner["end"], (int)banner["group"]));
                            }
                            lines.Add("Key || AccessKey || " + (string)list["AccessKey"]);
                            File.WriteAllLines(Path.Combine(folder, "BannerList.txt"), lines);
                        }
                    }
                }
                return 0;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return 1;
            }
        }
    }
}
