/*
 * Manages member sign-in state. login_function authenticates against the member service in two
 * HTTP round trips and fills the static UserInfo fields, and get_nickname turns a token into a
 * display name. logout_function blanks the stored credentials, both in the current user's registry
 * and in UserInfo. Two helpers open localized account pages in the default browser. Each network
 * method reads only the first line of the reply, parses it as JSON, and turns any exception into a
 * null or false result instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;//for web
using System.IO;//for server
using System.Security.Cryptography;//for SHA1 
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json;

namespace BraviTra
{
    class LoginUtil
    {
        public static void logout_function()
        {
            //邏輯內容
            //將 UserInfo.account、UserInfo.password、UserInfo.token 改為空

            try
            {
                // Opens HKCU\BraviTra and then its xyzsetting subkey for writing. If either key is
                // missing, OpenSubKey returns null, the next call throws, the empty catch swallows
                // the exception, and UserInfo keeps its old values.
                RegistryKey setting = Registry.CurrentUser.OpenSubKey("BraviTra", true);
                RegistryKey xyzsetting = null;
                xyzsetting = setting.OpenSubKey("xyzsetting", true);
                xyzsetting.SetValue("Account", "");
                xyzsetting.SetValue("Password", "");
                xyzsetting.SetValue("token", "");
                xyzsetting.SetValue("nickname", "");
                // Reading the blanked values back leaves the UserInfo fields as empty strings, not
                // null.
                UserInfo.account = Convert.ToString(xyzsetting.GetValue("Account"));
                UserInfo.password = Convert.ToString(xyzsetting.GetValue("Password"));
                UserInfo.token = Convert.ToString(xyzsetting.GetValue("token"));
                UserInfo.nickname = Convert.ToString(xyzsetting.GetValue("nickname"));
                setting.Close();
                xyzsetting.Close();
            }
            catch { }
        }

        public static void edit_account_function()
        {
            // Chooses the signup page by exact culture string. ru-RU and pt-PT open the same page
            // as the default branch, and any unlisted code, such as en-US, falls to default.
            switch (SoftWareInfo.CurrentLanguage)
            {
                //台灣
                case "zh-TW":
                    System.Diagnostics.Process.Start("https://account.example/tw_zh_tw/#signup");
                    break;
                case "zh-CN":
                    System.Diagnostics.Process.Start("https://account.example/cn_zh_cn/#signup");
                    break;
                case "ja-JP":
                    System.Diagnostics.Process.Start("https://account.example/jp_ja/#signup");
                    break;
                case "ko":
                    System.Diagnostics.Process.Start("https://account.example/kr_ko/#signup");
                    break;
                case "es":
                    System.Diagnostics.Process.Start("https://account.example/eu_es/#signup");
                    break;
                case "it":
                    System.Diagnostics.Process.Start("https://account.example/eu_it/#signup");
                    break;
                case "fr":
                    System.Diagnostics.Process.Start("https://account.example/eu_fr/#signup");
                    break;
                case "de":
                    System.Diagnostics.Process.Start("https://account.example/eu_de/#signup");
                    break;
                case "ru-RU":
                    System.Diagnostics.Process.Start("https://account.example/us_en/#signup");
                    break;
                case "pt-PT":
                    System.Diagnostics.Process.Start("https://account.example/us_en/#signup");
                    break;
                default:
                    System.Diagnostics.Process.Start("https://account.example/us_en/#signup");
                    break;
            }
        }

        public static void change_password_function()
        {
            // Same culture switch as edit_account_function, but here ru-RU and pt-PT have their
            // own pages, and ko has no case so it falls to default.
            switch (SoftWareInfo.CurrentLanguage)
            {
                //台灣
                case "zh-TW":
                    System.Diagnostics.Process.Start("http://www.vendor.example/tw_zh_tw/signin?returnUrl=http://tw.vendor.example/");
                    break;
                //中國
                case "zh-CN":
                    System.Diagnostics.Process.Start("http://member.vendor-cn.example/cn_zh_cn/signin?returnUrl=http://www.vendor-cn.example/");
                    break;
                //日本 
                case "ja-JP":
                    System.Diagnostics.Process.Start("http://www.vendor.example/jp_ja/signin?returnUrl=https://jp.vendor.example/jp_ja/Home");
                    break;
                //西班牙
                case "es":
                    System.Diagnostics.Process.Start("http://www.vendor.example/eu_es/signin?returnUrl=http://eu.vendor.example/eu_es/Home?cl=true&");
                    break;
                //義大利
                case "it":
                    System.Diagnostics.Process.Start("http://www.vendor.example/eu_it/signin?returnUrl=http://eu.vendor.example/eu_it/Home?cl=true&");
                    break;
                //法國
                case "fr":
                    System.Diagnostics.Process.Start("http://www.vendor.example/eu_fr/signin?returnUrl=http://eu.vendor.example/eu_fr/Home?cl=true&");
                    break;
                //德國
                case "de":
                    System.Diagnostics.Process.Start("http://www.vendor.example/eu_de/signin?returnUrl=http://eu.vendor.example/eu_de/Home?cl=true&");
                    break;
                //俄國
                case "ru-RU":
                    System.Diagnostics.Process.Start("http://www.vendor.example/eu_ru/signin?returnUrl=http://eu.vendor.example/eu_ru/Home?cl=true&");
                    break;
                //葡萄牙
                case "pt-PT":
                    System.Diagnostics.Process.Start("https://account.example/eu_pt/?returnUrl=http://support.vendor.example/eu_pt/Help");
                    break;
                default:
                    System.Diagnostics.Process.Start("http://www.vendor.example/us_en/signin?returnUrl=http://us.vendor.example/us_en/Home");
                    break;
            }
        }

        public static string get_nickname(string xyzToken)
        {
            try
            {
                // An empty or null token returns null without any request being made.
                if (string.IsNullOrEmpty(xyzToken))
                {
                    return null;
                }

                // Sends the token as a header with a 5-second timeout. Any exception, including a
                // timeout, a missing key or unparsable JSON, ends in the catch, which returns
                // null.
                string getEnLoginrequestURI = Properties.Settings.Default.MemberServiceAddress + "WITHTOKEN/JSON";
                HttpWebRequest reqGetLogin = (HttpWebRequest)WebRequest.Create(getEnLoginrequestURI);
                reqGetLogin.KeepAlive = false;
                reqGetLogin.Headers.Add("token", xyzToken);
                reqGetLogin.Credentials = CredentialCache.DefaultCredentials;
                reqGetLogin.Timeout = 5000;
                HttpWebResponse webResponseGetLogin = (HttpWebResponse)reqGetLogin.GetResponse();
                Stream receiveStreamGetLogin = webResponseGetLogin.GetResponseStream();
                StreamReader readerGetLogin = new StreamReader(receiveStreamGetLogin);
                string tt = "";
                tt = readerGetLogin.ReadLine();
                webResponseGetLogin.Close();
                var jsonSerialGetLogin = JsonConvert.DeserializeObject<Dictionary<string, object>>(tt);

                var memberList = jsonSerialGetLogin["memberList"];
                // Stripping the brackets turns a one-element memberList array into a single object
                // for the dictionary parse. With two or more members the text is no longer one
                // object, the parse throws, and the method returns null.
                var member = JsonConvert.DeserializeObject<Dictionary<string, object>>(memberList.ToString().Replace("[", "").Replace("]", ""));

                jsonSerialGetLogin.ToString();
                string retCode = jsonSerialGetLogin["retCode"].ToString().Trim();
                xyzToken = jsonSerialGetLogin["retMessage"].ToString().Trim();
                // retCode is checked only after member has been parsed, so a reply without
                // memberList returns null through the catch rather than through this branch.
                if (retCode == "2")
                {
                    return null;
                }

                string nickname = member["nickname"].ToString().Trim();

                return nickname;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns true only when the second reply's retCode is not "1". On true it stores the
        /// account, the plain password and the token in UserInfo, then looks up the nickname, which
        /// can still be null.
        /// </summary>
        public static bool login_function(string userID, string userPASS)
        {
            Console.WriteLine("account : " + userID);

            try
            {
                // First round trip: its retMessage is appended to the password before hashing, so
                // the hash depends on this reply.
                string getRequestURI = Properties.Settings.Default.MemberServiceAddress + "REQUESTLOGIN/JSON";
                HttpWebRequest reqGet = (HttpWebRequest)WebRequest.Create(getRequestURI);
                reqGet.KeepAlive = false;
                reqGet.Headers.Add("EMAIL", userID);
                reqGet.Headers.Add("key", "YOUR_API_KEY");
                reqGet.Credentials = CredentialCache.DefaultCredentials;
                reqGet.Timeout = 30000;
                HttpWebResponse webResponseGet = (HttpWebResponse)reqGet.GetResponse();
                Stream receiveStreamGet = webResponseGet.GetResponseStream();
                StreamReader readerGet = new StreamReader(receiveStreamGet);
                string t = "";
                t = readerGet.ReadLine();
                webResponseGet.Close();
                var jsonSerialGet = JsonConvert.DeserializeObject<Dictionary<string, string>>(t);
                string header = jsonSerialGet["retMessage"];
                // The password is hashed as SHA-1 of the password plus retMessage, written as
                // lowercase hex without dashes; for example, bytes 0x0A and 0xFF become "0aff".
                // Encoding.Default follows the system code page, so a non-ASCII password can hash
                // differently on machines with different code pages.
                string password = userPASS + header;

                SHA1 sha1 = new SHA1CryptoServiceProvider();
                byte[] source = System.Text.Encoding.Default.GetBytes(password);//將字串轉為Byte[]
                byte[] crypto = sha1.ComputeHash(source);//進行SHA1加密
                password = BitConverter.ToString(crypto).Replace("-", string.Empty).ToLower();


                // Second round trip sends the email, the key and the hash with a 15-second
                // timeout; the first request allowed 30 seconds.
                string loginrequestURI =
                    Properties.Settings.Default.MemberServiceAddress + "LOGINCHECKWITHKEY/JSON";
                HttpWebRequest reqLogin = (HttpWebRequest)WebRequest.Create(loginrequestURI);
                reqLogin.KeepAlive = false;
                reqLogin.Headers.Add("EMAIL", userID);
                reqLogin.Headers.Add("key", "YOUR_API_KEY");
                reqLogin.Headers.Add("PASS", password);
                reqLogin.Credentials = CredentialCache.DefaultCredentials;
                reqLogin.Timeout = 15000;
                HttpWebResponse webResponseLogin = (HttpWebResponse)reqLogin.GetResponse();
                Stream receiveStreamLogin = webResponseLogin.GetResponseStream();
                StreamReader readerLogin = new StreamReader(receiveStreamLogin);
                string tt = "";
                tt = readerLogin.ReadLine();
                webResponseLogin.Close();
                var jsonSerialLogin = JsonConvert.DeserializeObject<Dictionary<string, string>>(tt);
                string retCode = jsonSerialLogin["retCode"];
                string retMessage = jsonSerialLogin["retMessage"];
                Console.WriteLine("retCode" + retCode);
                // retCode "1" means rejection. The three known messages are only logged, and every
                // retMessage under this code returns false in the same way.
                if (retCode == "1")
                {
                    if (retMessage.Trim() == "email is not exist")
                    {
                        Console.WriteLine(retMessage.Trim());
                    }
                    else if (retMessage.Trim() == "password is not correct")
                    {
                        Console.WriteLine(retMessage.Trim());
                    }
                    else if (retMessage.Trim() == "no available record")
                    {
                        Console.WriteLine(retMessage.Trim());
                    }
                    return false;
                }

                Console.WriteLine("Login sucess");//在Console介面印出執行結果
                UserInfo.account = userID;
                UserInfo.password = userPASS;
                // On success, retMessage carries the session token, which get_nickname then sends
                // back to the service.
                UserInfo.token = retMessage;
                UserInfo.nickname = get_nickname(UserInfo.token);
                return true;
            }
            catch (Exception e)
            {
                // Network, parse and missing-key failures all end here; they are logged to the
                // console and callers see only false.
                Console.WriteLine(e.ToString());
                return false;
            }
        }
    }
}
