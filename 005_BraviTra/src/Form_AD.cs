/*
 * Runs a borderless start window that rotates a 600x200 banner carousel above two help tiles and a
 * start button. On load it picks a country index from the current language, tries to load dated
 * banners from a list file under ApplicationData, and falls back to one built-in banner. A
 * BackgroundWorker polls a per-second counter and asks the UI thread for the next banner. A 150 ms
 * timer then fades it in, while slider, previous and next clicks jump straight to a banner.
 * Clicking start or closing the form clears the shared working flag, which ends the worker and
 * closes the form; start also sends display reports, and a banner click sends a view report.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Runtime.InteropServices;

namespace BraviTra
{
    public partial class Form_AD : Form
    {
        #region 參數設定
        /// <summary>
        /// One parsed entry of BannerList.txt; only Init_Banner fills it, and it lives only long
        /// enough to copy its fields into the parallel banner lists.
        /// </summary>
        private struct BannerStruct
        {
            /// <summary>
            /// Image file name, taken from the part of the path after "banner/", and joined to the
            /// data folder to open the image.
            /// </summary>
            public string name;
            public string url;
            public string link;
            public DateTime StartDate;
            public DateTime EndDate;
            public int group; //此banner屬於哪個group(分為一般、廣告與推薦產品等)

            /// <summary>
            /// Splits one list line on " || " and fills every field from fields 1 to 5; field 0 is
            /// not read. A line with fewer than six fields, or an unparsable date or group, throws,
            /// and the catch in Init_Banner turns that into a false return.
            /// </summary>
            public void initialize(string s)
            {
                string[] split = { " || " };
                string[] strs = s.Split(split, System.StringSplitOptions.RemoveEmptyEntries);

                //從完整路徑擷取圖檔名稱
                int id = strs[1].IndexOf("banner/");
                // When "banner/" is absent, IndexOf returns -1 and the name starts at index 6 of
                // the field.
                this.name = strs[1].Substring(id + 7);
                this.url = strs[1].Trim();
                this.link = strs[2].Trim();
                // DateTime.Parse uses the current culture, so the date text must match the
                // machine's date format.
                this.StartDate = System.DateTime.Parse(strs[3]);
                this.EndDate = System.DateTime.Parse(strs[4]);
                this.group = System.Convert.ToInt32(strs[5]);
            }
        }
        /// <summary>
        /// GCL_STYLE is the class-style index for Get/SetClassLong; CS_DROPSHADOW is the
        /// drop-shadow class-style bit OR-ed in by the constructor.
        /// </summary>
        private const int GCL_STYLE = -26;
        private const int CS_DROPSHADOW = 0x00020000;
        /// <summary>
        /// AnimateWindow flags: AW_ACTIVATE|AW_BLEND fades the window in at load, and
        /// AW_HIDE|AW_BLEND fades it out when closing.
        /// </summary>
        private const int AW_HIDE = 0x00010000;
        private const int AW_ACTIVATE = 0x00020000;
        private const int AW_BLEND = 0x00080000;
        /// <summary>
        /// Key from the list line that contains "AccessKey"; it is sent as the "key" header of
        /// every report request.
        /// </summary>
        private string BannerAccessKey;
        /// <summary>
        /// Index of the banner on screen. It starts at -1 so that the first "next" step lands on 0,
        /// and the click handlers move it before the "select" step normalizes it.
        /// </summary>
        private int BannerStatus = -1;
        /// <summary>
        /// Offset from the mouse to the form's top-left corner, stored on title-bar mouse down and
        /// used while dragging.
        /// </summary>
        private Point FormPosition;
        private BackgroundWorker BackgroundWorker_Banner;
        private Bitmap BannerShow;
        /// <summary>
        /// BannerImages, BannerLinks, BannerGroup, BannerViewed and BannerDisplayed are parallel
        /// lists with one slot per banner, so they must always be added to together.
        /// </summary>
        private List<Bitmap> BannerImages;
        private List<string> BannerLinks;
        /// <summary>
        /// Group -1 marks the built-in fallback banner; display and view reports are skipped for
        /// that group.
        /// </summary>
        private List<int> BannerGroup;
        private List<bool> BannerViewed;    //計算廣告被看過?
        private List<bool> BannerDisplayed;  //計算廣告被播放?
        /// <summary>
        /// Seconds counter raised by timer_change every 1000 ms. The worker starts a new banner
        /// whenever it is a multiple of 3. It starts at 3, so the first banner appears at once.
        /// </summary>
        private int sec = 3; //每隔3秒切換圖片
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Timer timer_change;
        /// <summary>
        /// Shared between the worker thread and the UI thread. While true, the worker does not
        /// request another banner; the fade timer or a "select" step clears it.
        /// </summary>
        private bool BannerChanging;
        private int BannerCount;
        /// <summary>
        /// Alpha scale used for the current fade frame, from 0.0 upward in 0.15 steps.
        /// </summary>
        private float BannerOpacity;
        /// <summary>
        /// Index shared by region, targetlang and HomeLinks; it keeps its default of 0 when
        /// Init_Country matches no language.
        /// </summary>
        private int CountryCode;
        /// <summary>
        /// Region code per CountryCode; indices 5 to 10 all give "eu". It is used for the banner
        /// folder name and the region query parameter.
        /// </summary>
        private string[] region = 
        { 
            "en", 
            "tw", //台灣
            "cn", //中國
            "jp", //日本
            "kr", //韓國
            "eu", "eu", "eu", "eu", "eu", "eu" }; //5與歐洲德國、義大利、西班牙、俄羅斯一定為eu，後面結尾不須落實
        /// <summary>
        /// Language suffix per CountryCode, joined to the region code to name the banner folder,
        /// e.g. index 1 gives "tw_tw_zh_tw".
        /// </summary>
        private string[] targetlang = 
        { 
            "us_en", 
            "tw_zh_tw", 
            "cn_zh_cn", 
            "jp_ja", 
            "kr_ko", 
            "eu_de", 
            "eu_it", 
            "eu_fr", 
            "eu_es", 
            "eu_ru", 
            "eu_en" };//此country灌入的語言
        /// <summary>
        /// Fallback banner links per CountryCode index, used only by Default_Banner.
        /// </summary>
        private string[] HomeLinks = 
        {
            "https://www.melvavio.com/en-US/",
            "http://tw.melvavio.com/",
            "http://www.melvavio.cn",
            "https://www.melvavio.com/ja-JP/",
            "http://kr.melvavio.com",
            "https://www.melvavio.com/de-DE/",
            "http://eu.melvavio.com/eu_it/Home",
            "https://www.melvavio.com/fr-FR/",
            "http://eu.melvavio.com/eu_es/Home",
            "http://eu.melvavio.com/eu_ru/Home",
            "https://www.melvavio.com/en-GB/"
        };
        /// <summary>
        /// Keeps the worker loop running; btn_Start_Click and FormClosing set it to false, which
        /// ends the loop and leads to RunWorkerCompleted.
        /// </summary>
        private bool working = true;
        /// <summary>
        /// Reading Handle here creates the window, so its class style can be changed before the
        /// form is shown.
        /// </summary>
        public Form_AD()
        {
            InitializeComponent();
            // Reads the class style and writes it back with the drop-shadow bit added, leaving the
            // other bits unchanged.
            Functions.SetClassLong(this.Handle, GCL_STYLE,
                Functions.GetClassLong(this.Handle, GCL_STYLE) 
                | CS_DROPSHADOW); //陰影
            //以下兩行為了消除繪圖時的閃爍
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();

            // Replaces the designer's fixed captions with strings from StringTable.
            Set_Text();
        }
        #endregion
        #region Form
        /// <summary>
        /// Order matters here: CountryCode must be set before Init_Banner uses it, and Init_Control
        /// must create the worker before RunWorkerAsync starts it.
        /// </summary>
        private void Form_AD_Load(object sender, EventArgs e)
        {
            ScreenUtil.ResizeControl(this);
            Init_Country();
            // With no region recorded, the downloaded banners are not tried at all; a false result
            // from Init_Banner also falls back to the built-in banner.
            if (String.IsNullOrEmpty(SoftWareInfo.region))
                Default_Banner();
            else if (!Init_Banner(CountryCode))
                Default_Banner();
            // Fades the window in over 100 ms.
            Functions.AnimateWindow(this.Handle, 100, AW_ACTIVATE | AW_BLEND);
            Init_Control();
            BackgroundWorker_Banner.RunWorkerAsync();
        }
        /// <summary>
        /// Replaces all banner lists with a single built-in banner, chosen by language, and its
        /// home link. Its group is -1 and its viewed and displayed flags start true, so
        /// ProgressChanged and Send_ViewData treat it as not reportable.
        /// </summary>
        private void Default_Banner()
        {
            BannerCount = 1;
            BannerImages = new List<Bitmap>();
            BannerLinks = new List<string>();
            BannerGroup = new List<int>();
            BannerViewed = new List<bool>();
            BannerDisplayed = new List<bool>();
            // With a count of 1, Init_Slider centers slider 0 at x=320 and hides sliders 1 to 5.
            Init_Slider(BannerCount);
            BannerGroup.Add(-1);
            BannerViewed.Add(true);
            BannerDisplayed.Add(true);
            switch (SoftWareInfo.CurrentLanguage)
            {
                case "zh-TW":
                    BannerImages.Add(Properties.Resources.sample_cht);
                    BannerLinks.Add(HomeLinks[1]);
                    break;
                case "zh-CN":
                    BannerImages.Add(Properties.Resources.sample_chs);
                    BannerLinks.Add(HomeLinks[2]);
                    break;
                case "ja-JP":
                    BannerImages.Add(Properties.Resources.sample_jp);
                    BannerLinks.Add(HomeLinks[3]);
                    break;
                case "ko":
                    BannerImages.Add(Properties.Resources.sample_kr);
                    BannerLinks.Add(HomeLinks[4]);
                    break;
                case "es":
                    BannerImages.Add(Properties.Resources.sample_es);
                    BannerLinks.Add(HomeLinks[8]);
                    break;
                case "it":
                    BannerImages.Add(Properties.Resources.sample_it);
                    BannerLinks.Add(HomeLinks[6]);
                    break;
                case "fr":
                    BannerImages.Add(Properties.Resources.sample_fr);
                    BannerLinks.Add(HomeLinks[7]);
                    break;
                case "de":
                    BannerImages.Add(Properties.Resources.sample_de);
                    BannerLinks.Add(HomeLinks[5]);
                    break;
                case "ru-RU":
                    BannerImages.Add(Properties.Resources.sample_rus);
                    BannerLinks.Add(HomeLinks[9]);
                    break;
                case "pt-PT":
                    BannerImages.Add(Properties.Resources.sample_pt);
                    BannerLinks.Add(HomeLinks[0]);
                    break;
                default:
                    BannerImages.Add(Properties.Resources.sample_en);
                    BannerLinks.Add(HomeLinks[0]);
                    break;
            }
            // Scales the image to 600x200, the size of pBox_banner, so SetImageOpacity can draw it
            // at 0,0 without clipping.
            BannerImages[0] = Functions.ResizeImage(BannerImages[0], 600, 200);
        }
        /// <summary>
        /// Maps the current language to an index into region, targetlang and HomeLinks. For
        /// example, "de" gives 5, so the folder becomes "eu_eu_de".
        /// </summary>
        private void Init_Country()
        {
            switch (SoftWareInfo.CurrentLanguage)
            {
                case "zh-TW":
                    CountryCode = 1;
                    break;
                case "zh-CN":
                    CountryCode = 2;
                    break;
                case "ja-JP":
                    CountryCode = 3;
                    break;
                case "ko":
                    CountryCode = 4;
                    break;
                case "es":
                    CountryCode = 8;
                    break;
                case "it":
                    CountryCode = 6;
                    break;
                case "fr":
                    CountryCode = 7;
                    break;
                case "de":
                    CountryCode = 5;
                    break;
                case "ru-RU":
                    CountryCode = 9;
                    break;
                // English uses index 0 only when the region is "US"; any other region uses index
                // 10, which is "eu"/"eu_en".
                case "en-US":
                    if (SoftWareInfo.region == "US") { CountryCode = 0; break; }
                    else { CountryCode = 10; break; } //不是美國的都用歐洲廣告
                // Unlisted languages leave CountryCode as it was, which is 0 unless set earlier.
                default:
                    break;
            }
        }
        /// <summary>
        /// Sets first-use or normal tile images, then builds the timers and the worker. Only the
        /// one-second counter timer starts here; the fade timer starts per banner change.
        /// </summary>
        private void Init_Control()
        {
            if (SoftWareInfo.FirstTimeUsing)
            {
                pBox_tip.BackgroundImage = Properties.Resources.btn_scan_tips_first_use;
                pBox_tutorial.BackgroundImage = Properties.Resources.btn_watch_video_first_use;
            }
            else
            {
                pBox_tip.BackgroundImage = Properties.Resources.btn_scan_tips;
                pBox_tutorial.BackgroundImage = Properties.Resources.btn_watch_video;
            }
            // The fade timer ticks every 150 ms, and each tick draws one frame in timer_Tick.
            timer = new System.Windows.Forms.Timer();
            timer.Interval = 150;
            timer.Tick += new EventHandler(timer_Tick);
            timer_change = new System.Windows.Forms.Timer();
            timer_change.Interval = 1000;
            timer_change.Tick += new EventHandler(timer_change_Tick);
            timer_change.Start();
            // Progress reports from the worker are raised on the UI thread, and this is how the
            // worker loop is allowed to touch controls.
            BackgroundWorker_Banner = new BackgroundWorker();
            BackgroundWorker_Banner.WorkerSupportsCancellation = true;
            BackgroundWorker_Banner.WorkerReportsProgress = true;
            BackgroundWorker_Banner.DoWork += new DoWorkEventHandler(BackgroundWorker_Banner_DoWork);
            BackgroundWorker_Banner.ProgressChanged += new ProgressChangedEventHandler(BackgroundWorker_Banner_ProgressChanged);
            BackgroundWorker_Banner.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorker_Banner_RunWorkerCompleted);
        }
        /// <summary>
        /// Advances the seconds counter that BackgroundWorker_Banner_DoWork tests with sec % 3.
        /// </summary>
        private void timer_change_Tick(object sender, EventArgs e)
        {
            sec++;
        }
        private void Set_Text()
        {
            lb_document_1.Text = StringTable.lb_LearnScanTitle;
            lb_document_2.Text = StringTable.lb_HelpContent;
            lb_document_3.Text = StringTable.lb_VideoContent;
            btn_start.Text = StringTable.btn_startScan;
        }
        #endregion
        #region Banner
        /// <summary>
        /// Loads banners from ApplicationData\&lt;app
        /// folder&gt;\Banner\Cover\&lt;region&gt;_&lt;targetlang&gt;\data. Returns false when a
        /// folder or BannerList.txt is missing, when the file is empty, when no banner is in its
        /// date window, or when any step throws. On success it fills the parallel lists and places
        /// the sliders.
        /// </summary>
        private bool Init_Banner(int country)
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WelleLio Handy", "Banner", "Cover");
            if (!Directory.Exists(path))
                return false;
            // For example, country 10 gives the folder "eu_eu_en\data".
            string folderName = Path.Combine(path, region[country] + "_" + targetlang[country], "data");
            if (!Directory.Exists(folderName))
                return false;
            try
            {
                string bannerpath = Path.Combine(folderName, "BannerList.txt");
                if (!File.Exists(bannerpath))
                    return false;
                // Each line is either an access-key line or a banner line with the layout given
                // below.
                string[] filesList = File.ReadAllLines(bannerpath);
                // Uses the default string comparison, and this sorted order sets the order in
                // which banners are shown.
                Array.Sort(filesList);  //由小排到大  
                if (filesList.Length <= 0)
                    return false;
                else
                {
                    BannerImages = new List<Bitmap>();
                    BannerLinks = new List<string>();
                    BannerGroup = new List<int>();
                    BannerViewed = new List<bool>();
                    BannerDisplayed = new List<bool>();
                    string file = null;
                    for (int i = 0; i < filesList.Length; ++i)
                    {
                        // Any line that contains "AccessKey" is treated as a key line. The last "
                        // || " field becomes the key, and a later key line overwrites an earlier
                        // one.
                        if (filesList[i].Contains("AccessKey"))
                        {
                            string[] split = { " || " };
                            string[] strs = filesList[i].Split(split, System.StringSplitOptions.RemoveEmptyEntries);
                            BannerAccessKey = strs[strs.Length - 1];
                        }
                        else
                        {
                            //將string分割: <reserved> <img_dir> <link> <StartTime> <EndTime> <group>
                            BannerStruct banner = new BannerStruct();
                            // Parsing errors here throw out of the loop, so a single bad line
                            // makes the whole method return false.
                            banner.initialize(filesList[i]);

                            file = Path.Combine(folderName, banner.name); //圖檔的路徑和名稱
                            // Only banners whose start and end dates bracket the current time,
                            // ends included, are loaded. Entries outside the window get no slot in
                            // any list.
                            if (DateTime.Now >= banner.StartDate && DateTime.Now <= banner.EndDate) //有效期限
                            {
                                // A missing image file throws here, which also makes the method
                                // return false.
                                Bitmap original = new Bitmap(file);
                                Bitmap Banner = Functions.ResizeImage(original, 600, 200);
                                original.Dispose();
                                BannerImages.Add(Banner);
                                BannerLinks.Add(banner.link);
                                BannerGroup.Add(banner.group);
                                BannerViewed.Add(false);
                                BannerDisplayed.Add(false);
                            }
                        }
                    }
                    // If every banner line was out of its date window, Form_AD_Load falls back to
                    // Default_Banner.
                    if (BannerImages.Count == 0)
                        return false;
                    BannerCount = BannerImages.Count;
                    Init_Slider(BannerCount);
                    return true;
                }
            }
            catch (Exception)
            {
                // Lists may be partly filled at this point; Default_Banner replaces them all.
                return false;
            }
        }
        /// <summary>
        /// Spaces the sliders 40 px apart, centered on x=320. The start is 220 + (6 - count) * 20,
        /// so count 3 gives 280, 320 and 360. Sliders with an index at or above count are hidden;
        /// this method never makes a slider visible.
        /// </summary>
        private void Init_Slider(int count)
        {
            int pos = 220 + (6 - count) * 20;
            foreach (Control control in Controls)
            {
                if (control.Name.Contains("btn_slider_"))
                {
                    // Name.Substring(11) drops the "btn_slider_" prefix, leaving the slider index.
                    int slider = System.Convert.ToInt32(control.Name.Substring(11));
                    control.Location = new Point(pos + slider * 40, 218);
                    if (slider >= count)
                        control.Visible = false;
                }
            }
        }
        /// <summary>
        /// Draws the image into a new bitmap with its alpha scaled by opacity, then paints that
        /// bitmap straight onto pBox_banner through CreateGraphics. Errors are swallowed.
        /// </summary>
        public void SetImageOpacity(Image image, float opacity)
        {
            try
            {
                Bitmap bmp = new Bitmap(image.Width, image.Height);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    ColorMatrix colormatrix = new ColorMatrix();
                    // Matrix33 of a ColorMatrix scales the alpha channel, and the other entries
                    // keep their identity values.
                    colormatrix.Matrix33 = opacity;
                    ImageAttributes imgAttribute = new ImageAttributes();
                    imgAttribute.SetColorMatrix(colormatrix,
                    ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                    g.DrawImage(image, new Rectangle(0, 0, bmp.Width, bmp.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, imgAttribute);
                }
                using (Graphics g = pBox_banner.CreateGraphics())
                {
                    g.DrawImage(bmp, 0, 0, image.Width, image.Height);
                }
            }
            catch { }
        }
        /// <summary>
        /// One fade frame per 150 ms tick. It draws at the current opacity and then adds 0.15, so
        /// frames are drawn at 0, 0.15 up to 0.90. The eighth tick sees 1.05, clears BannerChanging
        /// and stops, so a fade takes about 1 second.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (BannerShow != null)
            {
                if (BannerOpacity < 1.0f)
                {
                    SetImageOpacity(BannerShow, BannerOpacity);
                    BannerOpacity += 0.15f;
                }
                else
                {
                    BannerChanging = false;
                    timer.Stop();
                }
            }
            else
            {
                // Without an image there is nothing to fade, so the change is ended at once.
                BannerChanging = false;
                timer.Stop();
            }
        }
        /// <summary>
        /// Runs on a pool thread and loops until working is false, without sleeping between checks.
        /// When no change is in progress and sec is a multiple of 3, it asks the UI thread for the
        /// next banner.
        /// </summary>
        private void BackgroundWorker_Banner_DoWork(object sender, DoWorkEventArgs e)
        {
            while (working)
            {
                if (!BannerChanging && sec % 3 == 0) //每隔3秒切換
                {
                    BackgroundWorker_Banner.ReportProgress(0, "next");
                    // Set straight after the report so that the loop does not post more "next"
                    // requests before the fade ends and clears the flag.
                    BannerChanging = true;
                }
            }
        }
        /// <summary>
        /// Runs on the UI thread. "next" and "previous" step BannerStatus by one and start a fade;
        /// "select" shows the already chosen index at once. Each case wraps the index by adding
        /// BannerCount and taking the remainder. For example, with 3 banners, -1 becomes 2 and 3
        /// becomes 0.
        /// </summary>
        private void BackgroundWorker_Banner_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                switch (e.UserState.ToString())
                {
                    case "next":
                        BannerStatus++;
                        BannerStatus += BannerCount;
                        BannerStatus %= BannerCount;
                        BannerShow = BannerImages[BannerStatus];
                        BannerOpacity = 0.0f;
                        timer.Start();
                        Slider_Update(BannerStatus);
                        // Marks a downloaded banner as shown once, so that Send_DisplayData
                        // reports it when start is clicked.
                        if (BannerGroup[BannerStatus] != -1 && BannerDisplayed[BannerStatus] == false)
                            BannerDisplayed[BannerStatus] = true; //播出
                        break;
                    case "previous":
                        BannerStatus--;
                        BannerStatus += BannerCount;
                        BannerStatus %= BannerCount;
                        BannerShow = BannerImages[BannerStatus];
                        BannerOpacity = 0.0f;
                        timer.Start();
                        Slider_Update(BannerStatus);
                        break;
                    // The click handler has already moved BannerStatus, so this case only
                    // normalizes it. With 3 banners at 2, next makes 3, then (3+3)%3 = 0.
                    case "select":
                        BannerStatus += BannerCount;
                        BannerStatus %= BannerCount;
                        Slider_Update(BannerStatus);
                        BannerShow = BannerImages[BannerStatus];
                        // Any value of 1 or more draws the banner fully at once with no fade; the
                        // timer is not started.
                        BannerOpacity = 1.2f;
                        SetImageOpacity(BannerShow, BannerOpacity);
                        // This runs after the click handler has set the flag to true, because the
                        // report is posted to the UI thread. The flag blocks automatic changes
                        // until the banner is shown, and clearing it here lets them resume.
                        BannerChanging = false;
                        if (BannerGroup[BannerStatus] != -1 && BannerDisplayed[BannerStatus] == false)
                            BannerDisplayed[BannerStatus] = true; //播出
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Runs once the loop sees working == false. It stops both timers and closes the form.
        /// </summary>
        private void BackgroundWorker_Banner_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            timer.Stop();
            timer_change.Stop();
            Close();
        }
        /// <summary>
        /// Enlarges the slider image for the given index and shrinks the others. Indices above 5
        /// match no case and leave the sliders unchanged.
        /// </summary>
        private void Slider_Update(int status)
        {
            switch (status)
            {
                case 0:
                    btn_slider_0.BackgroundImage = Properties.Resources.btn_ad_slider_large;
                    btn_slider_1.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    btn_slider_2.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    btn_slider_3.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    btn_slider_4.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    btn_slider_5.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    break;
                case 1:
                    btn_slider_0.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    btn_slider_1.BackgroundImage = Properties.Resources.btn_ad_slider_large;
                    btn_slider_2.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    btn_slider_3.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    btn_slider_4.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    btn_slider_5.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    break;
                case 2:
                    btn_slider_0.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    btn_slider_1.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    btn_slider_2.BackgroundImage = Properties.Resources.btn_ad_slider_large;
                    btn_slider_3.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    btn_slider_4.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    btn_slider_5.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    break;
                case 3:
                    btn_slider_0.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    btn_slider_1.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    btn_slider_2.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    btn_slider_3.BackgroundImage = Properties.Resources.btn_ad_slider_large;
                    btn_slider_4.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    btn_slider_5.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    break;
                case 4:
                    btn_slider_0.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    btn_slider_1.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    btn_slider_2.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    btn_slider_3.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    btn_slider_4.BackgroundImage = Properties.Resources.btn_ad_slider_large;
                    btn_slider_5.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    break;
                case 5:
                    btn_slider_0.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    btn_slider_1.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    btn_slider_2.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    btn_slider_3.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    btn_slider_4.BackgroundImage = Properties.Resources.btn_ad_slider_small;
                    btn_slider_5.BackgroundImage = Properties.Resources.btn_ad_slider_large;
                    break;
                default:
                    break;
            }
        }
        #endregion
        #region 訊息傳送
        /// <summary>
        /// Sends the display reports on a background thread, then clears working, which ends the
        /// worker and closes the form through RunWorkerCompleted.
        /// </summary>
        private void btn_Start_Click(object sender, EventArgs e)
        {
            Thread thread = new Thread(new ThreadStart(this.Send_DisplayData)) { IsBackground = true };
            thread.Start();
            working = false;
        }
        /// <summary>
        /// Clearing working here also ends the worker loop when the form is closed another way. The
        /// window then fades out over 100 ms.
        /// </summary>
        private void Form_AD_FormClosing(object sender, FormClosingEventArgs e)
        {
            working = false;
            //關閉動畫
            Functions.AnimateWindow(this.Handle, 100, AW_HIDE | AW_BLEND);
        }
        #endregion
        #region 使用者互動
        /// <summary>
        /// Stores the negative click point inside the title label, shifted by the frame border
        /// size. For example, a click at (100,5) with a 4x4 border gives (-96,-9).
        /// </summary>
        private void lb_title_MouseDown(object sender, MouseEventArgs e)
        { FormPosition = new Point(-e.X + SystemInformation.FrameBorderSize.Width, -e.Y - SystemInformation.FrameBorderSize.Height); }
        /// <summary>
        /// While the left button is held, the form's corner follows the mouse's screen position
        /// plus the stored offset.
        /// </summary>
        private void lb_title_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point currentScreenPos = Control.MousePosition;
                currentScreenPos.Offset(this.FormPosition.X, this.FormPosition.Y);
                this.Location = currentScreenPos;
            }
        }
        /// <summary>
        /// Resetting sec to 1 delays the next automatic change until sec reaches 3 again, about 2
        /// seconds later.
        /// </summary>
        private void btn_next_Click(object sender, EventArgs e)
        {
            sec = 1;
            BannerStatus += 1;
            BackgroundWorker_Banner.ReportProgress(0, "select");
            // Set after the report is posted; the "select" handler clears it again once the banner
            // is shown.
            BannerChanging = true;
        }
        private void btn_previous_Click(object sender, EventArgs e)
        {
            sec = 1;
            BannerStatus -= 1;
            BackgroundWorker_Banner.ReportProgress(0, "select");
            BannerChanging = true;
        }
        /// <summary>
        /// Opens the current banner's link only if it is an absolute http or https URL. The view
        /// report is sent either way. Before the first banner appears BannerStatus is -1, so the
        /// indexer throws and the catch writes the message.
        /// </summary>
        private void pBox_banner_Click(object sender, EventArgs e)
        {//廣告點擊
            try
            {
                string link = BannerLinks[BannerStatus];
                if (IsWebLink(link))
                    System.Diagnostics.Process.Start(link);
                // Send_ViewData reads BannerStatus when the thread runs, not when it is started.
                Thread thread = new Thread(new ThreadStart(Send_ViewData)) { IsBackground = true };
                thread.Start();
            }
            catch (Exception ex)
            { Console.WriteLine(ex.Message); }
        }
        /// <summary>
        /// Accepts only absolute URIs with the http or https scheme, so other link text is never
        /// passed to Process.Start.
        /// </summary>
        private static bool IsWebLink(string link)
        {
            Uri uri;
            return Uri.TryCreate(link, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }
        /// <summary>
        /// Takes the banner index from the slider's name and shows that banner through the "select"
        /// step.
        /// </summary>
        private void Slider_Click(object sender, EventArgs e)
        {
            Control btn = (Control)sender;
            sec = 1;
            // Only visible sliders can be clicked, and Init_Slider hides those at or above
            // BannerCount, so the index stays within range.
            BannerStatus = System.Convert.ToInt32(btn.Name.Substring(11));
            BackgroundWorker_Banner.ReportProgress(0, "select");
            BannerChanging = true;
        }
        /// <summary>
        /// For each language, opens a local tutorial video from a folder under ApplicationData in a
        /// maximized window when the file exists. Otherwise it opens a web video. "ru-RU" and
        /// unlisted languages share the English case, and any exception is swallowed.
        /// </summary>
        private void pBox_tutorial_Click(object sender, EventArgs e)
        {//觀看教學
            try
            {
                switch (SoftWareInfo.CurrentLanguage)
                {
                    case "zh-TW":
                        {
                            ProcessStartInfo startInfo_CHT = new ProcessStartInfo(
                            Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + 
                            "\\" + @"TorsaVik\3 scanning modes - ZHTW 20160629.wmv");
                            startInfo_CHT.WindowStyle = ProcessWindowStyle.Maximized;
                            // Only the file's existence is checked; ProcessStartInfo uses the
                            // default behavior of Process.Start, so the video opens with whatever
                            // program is registered for it.
                            if (File.Exists(startInfo_CHT.FileName))
                                Process.Start(startInfo_CHT);
                            else
                                Process.Start("https://www.youtube.com/watch?v=rnaPi2lyyiQ&t=48s");
                        }
                        break;
                    case "zh-CN":
                        {
                            ProcessStartInfo startInfo_CHS = new ProcessStartInfo(
                            Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + 
                            "\\" + @"TorsaVik\3 scanning modes - ZHTW 20160628-simplfied.wmv");
                            startInfo_CHS.WindowStyle = ProcessWindowStyle.Maximized;
                            if (File.Exists(startInfo_CHS.FileName))
                                Process.Start(startInfo_CHS);
                            else
                                Process.Start("https://www.youtube.com/watch?v=lo6iFZkDeiQ&t=50s");
                        }
                        break;
                    case "ja-JP":
                        {
                            ProcessStartInfo startInfo_JP = new ProcessStartInfo(
                            Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + 
                            "\\" + @"TorsaVik\3 scanning modes - JPN 20160701.wmv");
                            startInfo_JP.WindowStyle = ProcessWindowStyle.Maximized;
                            if (File.Exists(startInfo_JP.FileName))
                                Process.Start(startInfo_JP);
                            else
                                Process.Start("https://www.youtube.com/watch?v=8uaJvMtlCBw&t=94s");
                        }
                        break;
                    case "es":
                        {
                            ProcessStartInfo startInfo_ESP = new ProcessStartInfo(
                            Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + 
                            "\\" + @"TorsaVik\3 scanning modes - ZHTW 20160628-ESP.wmv");
                            startInfo_ESP.WindowStyle = ProcessWindowStyle.Maximized;
                            if (File.Exists(startInfo_ESP.FileName))
                                Process.Start(startInfo_ESP);
                            else
                                Process.Start("https://www.youtube.com/watch?v=8uaJvMtlCBw&t=94s");
                        }
                        break;
                    case "it":
                        {
                            ProcessStartInfo startInfo_ITA = new ProcessStartInfo(
                            Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + 
                            "\\" + @"TorsaVik\3 scanning modes - ZHTW 20160628-ITA.wmv");
                            startInfo_ITA.WindowStyle = ProcessWindowStyle.Maximized;
                            if (File.Exists(startInfo_ITA.FileName))
                                Process.Start(startInfo_ITA);
                            else
                                Process.Start("https://www.youtube.com/watch?v=8uaJvMtlCBw&t=94s");
                        }
                        break;
                    case "fr":
                        {
                            ProcessStartInfo startInfo_FRA = new ProcessStartInfo(
                            Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + 
                            "\\" + @"TorsaVik\3 scanning modes - ZHTW 20160628-FRA.wmv");
                            startInfo_FRA.WindowStyle = ProcessWindowStyle.Maximized;
                            if (File.Exists(startInfo_FRA.FileName))
                                Process.Start(startInfo_FRA);
                            else
                                Process.Start("https://www.youtube.com/watch?v=8uaJvMtlCBw&t=94s");
                        }
                        break;
                    case "de":
                        {
                            ProcessStartInfo startInfo_DEU = new ProcessStartInfo(
                            Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + 
                            "\\" + @"TorsaVik\3 scanning modes - ZHTW 20160628-DEU.wmv");
                            startInfo_DEU.WindowStyle = ProcessWindowStyle.Maximized;
                            if (File.Exists(startInfo_DEU.FileName))
                                Process.Start(startInfo_DEU);
                            else
                                Process.Start("https://www.youtube.com/watch?v=8uaJvMtlCBw&t=94s");
                        }
                        break;
                    case "ru-RU":
                    default:
                        {
                            ProcessStartInfo startInfo_Eng = new ProcessStartInfo(
                            Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + 
                            "\\" + @"TorsaVik\3 scanning modes - ZHTW 20160628-Eng.wmv");
                            startInfo_Eng.WindowStyle = ProcessWindowStyle.Maximized;
                            if (File.Exists(startInfo_Eng.FileName))
                                Process.Start(startInfo_Eng);
                            else
                                Process.Start("https://www.youtube.com/watch?v=8uaJvMtlCBw&t=94s");
                        }
                        break;
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Opens a language-specific help page in the default handler. "zh-CN" and unlisted
        /// languages open the same English page. Exceptions from Process.Start are not caught here.
        /// </summary>
        private void pBox_tip_Click(object sender, EventArgs e)
        {//掃描教學到部落格看
            switch (SoftWareInfo.CurrentLanguage)
            {
                case "zh-TW":
                    Process.Start("http://wiki.melvavio.com/3d_scanner/zh_tw/about3dscan/");
                    break;
                case "zh-CN":
                    Process.Start("http://wiki.melvavio.com/3d_scanner/en/about3dscan/");
                    break;
                case "ja-JP":
                    Process.Start("http://wiki.melvavio.com/3d_scanner/jp/about3dscan/");
                    break;
                case "ko":
                    Process.Start("http://wiki.melvavio.com/3d_scanner/ko/about3dscan/");
                    break;
                case "es":
                    Process.Start("http://wiki.melvavio.com/3d_scanner/es/about3dscan/");
                    break;
                case "it":
                    Process.Start("http://wiki.melvavio.com/3d_scanner/it/about3dscan/");
                    break;
                case "fr":
                    Process.Start("http://wiki.melvavio.com/3d_scanner/fr/about3dscan/");
                    break;
                case "de":
                    Process.Start("http://wiki.melvavio.com/3d_scanner/de/about3dscan/");
                    break;
                case "ru-RU":
                    Process.Start("http://wiki.melvavio.com/3d_scanner/ru/about3dscan/");
                    break;
                default:
                    Process.Start("http://wiki.melvavio.com/3d_scanner/en/about3dscan/");
                    break;
            }
        }
        /// <summary>
        /// The hover handlers switch each button between its normal and hover image. MouseMove sets
        /// the hover image again on every move, and MouseLeave restores the normal one.
        /// </summary>
        private void btn_start_MouseLeave(object sender, EventArgs e)
        { btn_start.BackgroundImage = Properties.Resources.btn_start1; }
        private void btn_start_MouseMove(object sender, MouseEventArgs e)
        { btn_start.BackgroundImage = Properties.Resources.btn_start_over1; }
        private void btn_next_MouseLeave(object sender, EventArgs e)
        { btn_next.BackgroundImage = Properties.Resources.btn_ad_next; }
        private void btn_next_MouseMove(object sender, MouseEventArgs e)
        { btn_next.BackgroundImage = Properties.Resources.btn_ad_next_over; }
        private void btn_previous_MouseLeave(object sender, EventArgs e)
        { btn_previous.BackgroundImage = Properties.Resources.btn_ad_previous; }
        private void btn_previous_MouseMove(object sender, MouseEventArgs e)
        { btn_previous.BackgroundImage = Properties.Resources.btn_ad_previous_over; }
        #endregion
        #region 傳送訊息callback
        /// <summary>
        /// Reports one display of a banner group to the ad service and returns true only when the
        /// reply's retCode is 0. It returns false when GDPR consent is missing, when the reply is
        /// non-zero, or on any exception, which is logged. Send_DisplayData ignores the result.
        /// </summary>
        private bool Display_Banner(string DispalyRegion, int DisplayGroup, string AccessKey)
        {
            //display
            try
            {
                // Without GDPR consent no request is made at all.
                if (!SoftWareInfo.AgreeGDPR)
                    return false;

                Console.WriteLine(DispalyRegion + " " + DisplayGroup);
                // The base address comes from application settings; region and group go into the
                // query string.
                string webURL = Properties.Settings.Default.AdServiceAddress + "DISPLAYBANNER/JSON?region=" +
                    DispalyRegion + "&imageGroup=" + DisplayGroup + "&targetpage=software&app=WelleLioHandy";
                Console.WriteLine(webURL);
                WebRequest request = WebRequest.Create(webURL);
                request.Method = "GET";
                // The access key from BannerList.txt travels in a "key" header rather than in the
                // URL.
                request.Headers.Add("key", AccessKey);
                request.Timeout = 10000;    //10秒
                JsonFormat.Default_Json retJson = new JsonFormat.Default_Json();
                //Get Respond
                using (WebResponse response = request.GetResponse())
                {
                    Stream receiveStream = response.GetResponseStream();
                    StreamReader readStream = new StreamReader(receiveStream);
                    // Only the first line of the response is parsed, so the JSON reply must fit on
                    // one line.
                    string jsonSTR = readStream.ReadLine();
                    retJson = JsonConvert.DeserializeObject<JsonFormat.Default_Json>(jsonSTR);
                }
                // retCode 0 means the service accepted the report; any other value is written out
                // with its message.
                if (retJson.retCode == 0)
                {
                    Console.WriteLine("Success : " + retJson.retMessage);
                    return true;
                }
                else
                {
                    Console.WriteLine("Fail : " + retJson.retMessage);
                    return false;
                }
            }
            catch (Exception e)
            {
                Functions.Edit_Log(e.Message);
                return false;
            }
        }
        /// <summary>
        /// Same request flow as Display_Banner, but against the VIEWBANNER endpoint, to record a
        /// click on a banner.
        /// </summary>
        private bool View_Banner(string DispalyRegion, int DisplayGroup, string AccessKey)
        {
            //View
            try
            {
                if (!SoftWareInfo.AgreeGDPR)
                    return false;
                Console.WriteLine(DispalyRegion + " " + DisplayGroup);
                string webURL = Properties.Settings.Default.AdServiceAddress + "VIEWBANNER/JSON?region=" +
                    DispalyRegion + "&imageGroup=" + DisplayGroup + "&targetpage=software&app=WelleLioHandy";
                Console.WriteLine(webURL);
                WebRequest request = WebRequest.Create(webURL);
                request.Method = "GET";
                request.Headers.Add("key", AccessKey);
                request.Timeout = 10000;    //10秒
                JsonFormat.Default_Json retJson = new JsonFormat.Default_Json();
                //Get Respond
                using (WebResponse response = request.GetResponse())
                {
                    Stream receiveStream = response.GetResponseStream();
                    StreamReader readStream = new StreamReader(receiveStream);
                    string jsonSTR = readStream.ReadLine();
                    retJson = JsonConvert.DeserializeObject<JsonFormat.Default_Json>(jsonSTR);
                }
                if (retJson.retCode == 0)
                {
                    Console.WriteLine("Success : " + retJson.retMessage);
                    return true;
                }
                else
                {
                    Console.WriteLine("Fail : " + retJson.retMessage);
                    return false;
                }
            }
            catch (Exception e)
            {
                Functions.Edit_Log(e.Message);
                return false;
            }
        }
        /// <summary>
        /// Runs on a background thread started by the start button. It sends one display report for
        /// each slot whose displayed flag is set, using the country's region code and the banner's
        /// group. The default banner's slot starts true, so it is included with group -1.
        /// </summary>
        private void Send_DisplayData()
        {
            for (int i = 0; i < BannerDisplayed.Count; i++)
            {
                if (BannerDisplayed[i] == true)
                    Display_Banner(region[CountryCode], BannerGroup[i], BannerAccessKey);
            }
            Console.WriteLine("Finish");
        }
        /// <summary>
        /// Sends a view report for the banner on screen unless it is the built-in one, whose group
        /// is -1.
        /// </summary>
        private void Send_ViewData()
        {
            if (BannerGroup[BannerStatus] != -1)
                View_Banner(region[CountryCode], BannerGroup[BannerStatus], BannerAccessKey);
        }
        #endregion
    }
}
