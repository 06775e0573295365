/*
 * A borderless splash form shows a logo while a BackgroundWorker runs startup tasks off the UI
 * thread, and the form closes itself when they finish. The worker logs a timestamp, may restart
 * two services, loads saved preferences and account fields from HKCU\BraviTra into the static
 * SoftWareInfo and UserInfo holders, and then calls the update and ping helpers. If the key tree
 * is missing, or any stored value fails to convert, the whole tree is rebuilt with defaults, so
 * the holders are filled before the later calls run.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.Drawing;
using Microsoft.Win32;

namespace BraviTra
{
    public partial class Form_Logo : Form
    {
        /// <summary>
        /// Created on each Load; its completion callback is what closes the form.
        /// </summary>
        private BackgroundWorker worker;

        public Form_Logo()//构造函数
        {
            InitializeComponent();

            // The back color matches TransparencyKey, so every pixel of exactly RGB(3,3,3) is
            // drawn see-through; with no border, only the parts of the logo image that differ from
            // that color are visible.
            BackColor = System.Drawing.Color.FromArgb(3, 3, 3);
            TransparencyKey = System.Drawing.Color.FromArgb(3, 3, 3);
            FormBorderStyle = FormBorderStyle.None; 

            // Prints the current culture name, such as "en-US"; the same string becomes the
            // default Languages value when the key tree is created.
            Console.WriteLine(System.Globalization.CultureInfo.CurrentCulture.ToString());
        }

        void Form_Logo_Load(object sender, EventArgs e)
        {
            worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(work_DoWork);//初始化内存事件和后台事件产生关联
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(work_RunWorkerCompleted);
            // RunWorkerAsync returns at once, so the logo paints while the work runs.
            // RunWorkerCompleted is raised back on the UI thread, and it also fires when DoWork
            // throws (the exception lands in e.Error), so the splash closes either way.
            worker.RunWorkerAsync();//启动线程
        }

        /// <summary>
        /// The steps run in order, so registry settings are loaded into SoftWareInfo and UserInfo
        /// before Update.Get_DownloadURL and ComputerInfo.LocalPing are called.
        /// </summary>
        private void work_DoWork(object sender, DoWorkEventArgs e)//后台线程执行函数
        {
            Functions.Edit_Log(System.DateTime.Now.ToString());
            Restart_DCM();
            Edit_RegistryKey();
            BraviTra.Update.Get_DownloadURL();
            ComputerInfo.LocalPing();
        }

        private void work_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)//线程完成后后续处理函数
        {
            Close();
        }

        /// <summary>
        /// Returns without touching any service when either Get_DCM_Version call, with a true or a
        /// false argument, yields true. Otherwise each of the two named services is stopped and
        /// then started.
        /// </summary>
        private void Restart_DCM() {
            if (RealSenseInfo.Get_DCM_Version(true) || RealSenseInfo.Get_DCM_Version(false))
            {
                return;
            }
            Functions.DoStopSvc("RealSenseDCM");
            Functions.DoStartSvc("RealSenseDCM");

            Functions.DoStopSvc("RealSenseDCMSR300");
            Functions.DoStartSvc("RealSenseDCMSR300");

        }

        private void Edit_RegistryKey() {
            // Opened writable; a null result means the key tree does not exist yet, and that case
            // counts as first use.
            RegistryKey registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("BraviTra",true);
            RegistryKey registryKey2 = null;
            if (registryKey == null)
            {
                //第一次建立Registry
                //create
                registryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("BraviTra");
                // SetValue stores a bool as the string "True" or "False" and an int as a DWORD, so
                // Convert.ToBoolean("True") later yields true and Quality reads back as 11.
                registryKey.SetValue("Sound", true);
                registryKey.SetValue("Languages", System.Globalization.CultureInfo.CurrentCulture.ToString());
                registryKey.SetValue("Quality", 11);
                registryKey.SetValue("Dominant", false);
                registryKey.SetValue("OutputTexture", false);
                registryKey.SetValue("HelpPage", true);
                registryKey.SetValue("SliceWarning", true);
                registryKey.SetValue("MeasureWarning", true);
                registryKey.SetValue("region", "");
                registryKey.SetValue("AgreeGDPR", true);
                registryKey.SetValue("Sensitivity", 6);
                registryKey2 = registryKey.CreateSubKey("xyzsetting");
                registryKey2.SetValue("Account", "");
                registryKey2.SetValue("Password", "");
                registryKey2.SetValue("token", "");
                registryKey2.SetValue("nickname", "");
                SoftWareInfo.FirstTimeUsing = true;

            }
            else
            {
                SoftWareInfo.FirstTimeUsing = false;
            }
            // Registry.GetValue takes the key's full name, such as HKEY_CURRENT_USER\BraviTra. A
            // missing value comes back as null, which Convert turns into false, 0 or an empty
            // string without throwing. Only an unconvertible value reaches the catch, such as
            // "abc" for Sound or a Sensitivity outside the UInt16 range.
            try {
                SoftWareInfo.Edit_Sound(Convert.ToBoolean(Registry.GetValue(registryKey.Name, "Sound", null)));
                SoftWareInfo.Edit_Language(Convert.ToString(Registry.GetValue(registryKey.Name, "Languages", null)));
                SoftWareInfo.Edit_Quality(Convert.ToInt32(Registry.GetValue(registryKey.Name, "Quality", null)));
                SoftWareInfo.Edit_DominantHand(Convert.ToBoolean(Registry.GetValue(registryKey.Name, "Dominant", null)));
                SoftWareInfo.Edit_EnableOutputTexture(Convert.ToBoolean(Registry.GetValue(registryKey.Name, "OutputTexture", null)));
                SoftWareInfo.Edit_EnableHelpPage(Convert.ToBoolean(Registry.GetValue(registryKey.Name, "HelpPage", null)));
                SoftWareInfo.Edit_SliceWarning(Convert.ToBoolean(Registry.GetValue(registryKey.Name, "SliceWarning", null)));
                SoftWareInfo.Edit_MeasureWarning(Convert.ToBoolean(Registry.GetValue(registryKey.Name, "MeasureWarning", null)));
                SoftWareInfo.Edit_Region(Convert.ToString(Registry.GetValue(registryKey.Name, "region", null)));
                SoftWareInfo.Edit_AgreeGDPR(Convert.ToBoolean(Registry.GetValue(registryKey.Name, "AgreeGDPR", null)));
                SoftWareInfo.Edit_ScanSensitivity(Convert.ToUInt16(Registry.GetValue(registryKey.Name, "Sensitivity", null)));

                // If xyzsetting is absent this is null and the next line throws, which also sends
                // control to the catch and rebuilds the tree.
                registryKey2 = Registry.CurrentUser.OpenSubKey(@"BraviTra\xyzsetting", true);
                UserInfo.account = Convert.ToString(registryKey2.GetValue("Account"));
                UserInfo.password = Convert.ToString(registryKey2.GetValue("Password"));
                UserInfo.token = Convert.ToString(registryKey2.GetValue("token"));
                UserInfo.nickname = Convert.ToString(registryKey2.GetValue("nickname"));
            }
            catch (Exception e) {
                Console.WriteLine(e.Message);
                // Deletes BraviTra together with xyzsetting; the false argument means no exception
                // if the key is already gone. Every stored preference and account field resets to
                // its default, while FirstTimeUsing keeps the value set above.
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree("BraviTra", false);
                //第一次建立Registry
                //create
                registryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("BraviTra");
                registryKey.SetValue("Sound", true);
                registryKey.SetValue("Languages", System.Globalization.CultureInfo.CurrentCulture.ToString());
                registryKey.SetValue("Quality", 11);
                registryKey.SetValue("Dominant", false);
                registryKey.SetValue("OutputTexture", false);
                registryKey.SetValue("HelpPage", true);
                registryKey.SetValue("SliceWarning", true);
                registryKey.SetValue("MeasureWarning", true);
                registryKey.SetValue("region", "");
                registryKey.SetValue("AgreeGDPR", true);
                registryKey.SetValue("Sensitivity", 6);
                registryKey2 = registryKey.CreateSubKey("xyzsetting");

                registryKey2.SetValue("Account", "");
                registryKey2.SetValue("Password", "");
                registryKey2.SetValue("token", "");
                registryKey2.SetValue("nickname", "");
                // Reads back from the key objects just written, so every value exists and ToString
                // never meets null.
                SoftWareInfo.Edit_Sound(Convert.ToBoolean(registryKey.GetValue("Sound")));
                SoftWareInfo.Edit_Language(registryKey.GetValue("Languages").ToString());
                SoftWareInfo.Edit_Quality(Convert.ToInt32(registryKey.GetValue("Quality")));
                SoftWareInfo.Edit_DominantHand(Convert.ToBoolean(registryKey.GetValue("Dominant")));
                SoftWareInfo.Edit_EnableOutputTexture(Convert.ToBoolean(registryKey.GetValue("OutputTexture")));
                SoftWareInfo.Edit_EnableHelpPage(Convert.ToBoolean(registryKey.GetValue("HelpPage")));
                SoftWareInfo.Edit_SliceWarning(Convert.ToBoolean(registryKey.GetValue("SliceWarning")));
                SoftWareInfo.Edit_MeasureWarning(Convert.ToBoolean(registryKey.GetValue("MeasureWarning")));
                SoftWareInfo.Edit_Region(registryKey.GetValue("region").ToString());
                SoftWareInfo.Edit_AgreeGDPR(Convert.ToBoolean(registryKey.GetValue("AgreeGDPR")));
                SoftWareInfo.Edit_ScanSensitivity(Convert.ToUInt16(registryKey.GetValue("Sensitivity")));
                UserInfo.account = registryKey2.GetValue("Account").ToString();
                UserInfo.password = registryKey2.GetValue("Password").ToString();
                UserInfo.token = registryKey2.GetValue("token").ToString();
                UserInfo.nickname = registryKey2.GetValue("nickname").ToString();
            }

            Console.WriteLine();
            Console.WriteLine("---registryKey information---");
            Console.WriteLine("Sound : " + SoftWareInfo.EnableSound);
            Console.WriteLine("Languages : " + SoftWareInfo.CurrentLanguage);
            Console.WriteLine("Quality : " + SoftWareInfo.ScanQuality);
            Console.WriteLine("Dominant : " + SoftWareInfo.DominantHand);
            Console.WriteLine("OutputTexture : " + SoftWareInfo.EnableOutputTexture);
            Console.WriteLine("HelpPage : " + SoftWareInfo.EnableHelpPage);
            Console.WriteLine("SliceWarning : " + SoftWareInfo.EnableSliceWarning);
            Console.WriteLine("MeasureWarning : " + SoftWareInfo.EnableMeasureWarning);
            Console.WriteLine("region : " + SoftWareInfo.region);
            Console.WriteLine("AgreeGDPR : " + SoftWareInfo.AgreeGDPR);
            Console.WriteLine("Sensitivity : " + SoftWareInfo.ScanSensitivity);
            Console.WriteLine();
            Console.WriteLine("Account : " + UserInfo.account);
            // Password and token print as asterisks when they are non-empty, and as nothing
            // otherwise.
            Console.WriteLine("Password : " + (string.IsNullOrEmpty(UserInfo.password) ? "" : "******"));
            Console.WriteLine("token : " + (string.IsNullOrEmpty(UserInfo.token) ? "" : "******"));
            Console.WriteLine("nickname : " + UserInfo.nickname);
            Console.WriteLine("-----------------------------");
            Console.WriteLine();

            // registryKey2 is non-null on both paths: it was set by the reopen in the try or
            // reassigned in the catch.
            registryKey.Close();
            registryKey2.Close();

        }
    }
}
