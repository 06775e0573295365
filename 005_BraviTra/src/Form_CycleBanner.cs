/*
 * Shows a borderless loading window that fades through promotional banners while the caller waits,
 * and reports banner impressions and clicks to a banner service. On load it picks a country index
 * from the UI language and loads dated banners listed in a per-region folder under application
 * data, or one built-in default. It then starts two UI timers and a background worker. The worker
 * polls a seconds counter and asks the UI thread for the next banner every third second. A fade
 * timer redraws that banner at rising opacity and clears BannerChanging when done, which lets the
 * worker ask again. Closing the form sends display reports on a background thread and ends the
 * worker loop, whose completion stops the timers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing;
using System.Threading;
using System.IO;
using System.Net;
using Newtonsoft.Json;
using static BraviTra.JsonFormat;

namespace BraviTra
{
	public partial class Form_CycleBanner : Form
	{
		#region Variable

		/// <summary>
		/// One parsed BannerList.txt line, split on " || ": field 1 is the image URL, 2 the click
		/// link, 3 and 4 the active window, 5 the group; field 0 is not read.
		/// </summary>
		struct BannerStruct
		{
			public string name;
			public string url;
			public string link;
			public DateTime StartDate;
			public DateTime EndDate;
			public int group;

			public void initialize(string s)
			{
				string[] Delimiters = { " || " };
				string[] sArray = s.Split(Delimiters, StringSplitOptions.RemoveEmptyEntries);
				// The file name is the text after "banner/" (7 characters), e.g. .../banner/a.png
				// gives a.png; a line with fewer than six fields throws, which Init_Banner turns
				// into a fallback.
				int start = sArray[1].IndexOf("banner/");
				name = sArray[1].Substring(start + 7);
				url = sArray[1].Trim();
				link = sArray[2].Trim();
				StartDate = DateTime.Parse(sArray[3]);
				EndDate = DateTime.Parse(sArray[4]);
				group = Convert.ToInt32(sArray[5]);
			}
		}
		/// <summary>
		/// Read from the AccessKey line of BannerList.txt and sent as the key header of every
		/// report; stays null if no such line was read.
		/// </summary>
		private string BannerAccessKey;

        private Point FormPosition;
		private BackgroundWorker BackgroundWorker_Banner;
		private Bitmap BannerShow;
		/// <summary>
		/// BannerImages, BannerLinks, BannerGroup, BannerViewed and BannerDisplayed are parallel
		/// lists: index i of each describes the same banner, and BannerStatus indexes them all.
		/// </summary>
		private List<Bitmap> BannerImages;
		private List<string> BannerLinks;
		private List<int> BannerGroup;
		private List<bool> BannerViewed;
		private List<bool> BannerDisplayed;
		private System.Windows.Forms.Timer timer;
		private System.Windows.Forms.Timer timer_change;
		/// <summary>
		/// Starts at -1 so the first "next" step lands on index 0.
		/// </summary>
		private int BannerStatus = -1;
		private int BannerCount = 1;
		/// <summary>
		/// Starts at 3, a multiple of 3, so the worker requests the first banner at once instead of
		/// waiting for timer_change.
		/// </summary>
		private int sec = 3;
		/// <summary>
		/// Set by the worker when it requests a change and cleared by the fade timer or a select,
		/// so only one change runs at a time.
		/// </summary>
		private bool BannerChanging;
		private float BannerOpacity;
		private int CountryCode;
		/// <summary>
		/// region, targetlang and HomeLinks are indexed by CountryCode (0 to 10); the eu entries
		/// share one region code in the reports.
		/// </summary>
		private string[] region = { "en", "tw", "cn", "jp", "kr", "eu", "eu", "eu", "eu", "eu", "eu" };
		private string[] targetlang = { "us_en", "tw_zh_tw", "cn_zh_cn", "jp_ja", "kr_ko", "eu_de", "eu_it", "eu_fr", "eu_es", "eu_ru", "eu_en" };
        private string[] HomeLinks = { "https://www.vendor-site.example/en-US/", "http://tw.vendor-site.example/", "http://cn.vendor-site.example", "https://www.vendor-site.example/ja-JP/", "http://kr.vendor-site.example", "https://www.vendor-site.example/de-DE/", "http://eu.vendor-site.example/eu_it/Home", "https://www.vendor-site.example/fr-FR/", "http://eu.vendor-site.example/eu_es/Home", "http://eu.vendor-site.example/eu_ru/Home", "https://www.vendor-site.example/en-GB/" };
		/// <summary>
		/// Read by the worker loop; FormClosed clears it so DoWork can return.
		/// </summary>
		private bool working = true;
		#endregion

		#region Initial

		public Form_CycleBanner()
		{
			InitializeComponent();
			Functions.SetClassLong(Handle, -26, Functions.GetClassLong(Handle, -26) | 0x00020000);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			UpdateStyles();
			Set_Text();
		}

		private void Form_CycleBanner_Load(object sender, EventArgs e)
		{
			ScreenUtil.ResizeControl(this);

			// Must run first: both the banner folder name and the default banner's link come from
			// CountryCode.
			Init_Country();
			// An empty region skips the folder lookup and always uses the built-in banner.
			if(string.IsNullOrEmpty(SoftWareInfo.region))
            {
				Default_Banner();
			}
			else
            {
				if (!Init_Banner(CountryCode))
				{
					Default_Banner();
				}
			}

			Functions.AnimateWindow(Handle, 100, 0x00080000 | 0x00020000);	// blend, activate

			// Init_Control creates the worker, so it has to come before RunWorkerAsync.
			Init_Control();
			BackgroundWorker_Banner.RunWorkerAsync();
		}

		/// <summary>
		/// Replaces all lists with one built-in banner linking to the home page for CountryCode;
		/// group -1 keeps it out of view reports, and it is shrunk to 240x80 instead of the 728x90
		/// used for loaded banners.
		/// </summary>
		private void Default_Banner()
		{
			BannerCount = 1;
			BannerImages = new List<Bitmap>();
			BannerLinks = new List<string>();
			BannerGroup = new List<int>();
			BannerViewed = new List<bool>();
			BannerDisplayed = new List<bool>();
			BannerGroup.Add(-1);
			BannerViewed.Add(true);
			BannerDisplayed.Add(true);
			BannerImages.Add(Properties.Resources.ADDefault2);
			BannerLinks.Add(HomeLinks[CountryCode]);
			BannerImages[0] = Functions.ResizeImage(BannerImages[0], 240, 80);
		}

		/// <summary>
		/// Languages not listed leave CountryCode unchanged, 0 on first load; en-US gives 0 only
		/// when the region is US, otherwise 10, so en-US outside the US reads the eu_eu_en folder.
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
				case "en-US":
					if (SoftWareInfo.region == "US")
					{
						CountryCode = 0;
					}
					else
					{
						CountryCode = 10;
					}
					break;
			}
		}

		private void Init_Control()
		{
			//Timer Initial
			timer = new System.Windows.Forms.Timer();
			// 150 ms per fade step; this timer runs only while a change is in progress.
			timer.Interval = 150;
			timer.Tick += timer_Tick;

			//change Banner
			timer_change = new System.Windows.Forms.Timer();
			// Ticks once per second and advances sec, which sets the banner cadence.
			timer_change.Interval = 1000;
			timer_change.Tick += timer_change_Tick;
			timer_change.Start();

			//BackgroundWorker Initial
			BackgroundWorker_Banner = new BackgroundWorker();
			BackgroundWorker_Banner.WorkerSupportsCancellation = true;
			BackgroundWorker_Banner.WorkerReportsProgress = true;
			BackgroundWorker_Banner.DoWork += BackgroundWorker_Banner_DoWork;
			BackgroundWorker_Banner.ProgressChanged += BackgroundWorker_Banner_ProgressChanged;
			BackgroundWorker_Banner.RunWorkerCompleted += BackgroundWorker_Banner_RunWorkerCompleted;
		}

		#endregion

		#region Internal Function

		private void timer_change_Tick(object sender, EventArgs e)
		{
			sec++;
		}
		private void Set_Text()
		{
			lb_savingMessage1.Text = StringTable.lb_saving1 + StringTable.lb_saving2;
		}

		private bool Init_Banner(int country)
		{
			// Returns false, so the caller falls back to Default_Banner, when the folder,
			// BannerList.txt or every active banner is missing, or when any line, date or image
			// fails to load.
			string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "WelleLio Handy", "Banner", "Cycle");
			try
			{
				if (!Directory.Exists(dataPath))
				{
					return false;
				}

				string path = Path.Combine(dataPath, region[country] + "_" + targetlang[country], "data");
				if (!Directory.Exists(path))
				{
					return false;
				}

				string BannerList = Path.Combine(path, "BannerList.txt");
				if (!File.Exists(BannerList))
				{
					return false;
				}

				string[] Lines = File.ReadAllLines(BannerList);
				// Sorting makes banners cycle in the order of their line text rather than file
				// order.
				Array.Sort(Lines);

				if (Lines.Length > 0)
				{
					BannerImages = new List<Bitmap>();
					BannerLinks = new List<string>();
					BannerGroup = new List<int>();
					BannerViewed = new List<bool>();
					BannerDisplayed = new List<bool>();

					string BannerPath = null;
					for (int i = 0; i < Lines.Length; i++)
					{
						if (Lines[i].Contains("AccessKey"))
						{
							string[] Delimiters = { " || " };
							string[] sArray = Lines[i].Split(Delimiters, StringSplitOptions.RemoveEmptyEntries);
							BannerAccessKey = sArray[sArray.Length - 1];
						}
						else
						{
							BannerStruct BS = new BannerStruct();
							BS.initialize(Lines[i]);
							BannerPath = Path.Combine(path, BS.name);
							// Only banners whose window includes the current local time are
							// loaded; both ends are inclusive.
							if (DateTime.Now >= BS.StartDate && DateTime.Now <= BS.EndDate)
							{
								// Resized to the 728x90 picture box and the original disposed at
								// once, so the image file is not kept open.
								Bitmap original = new Bitmap(BannerPath);
								Bitmap b = Functions.ResizeImage(original, 728, 90);
								original.Dispose();
								BannerImages.Add(b);
								BannerLinks.Add(BS.link);
								BannerGroup.Add(BS.group);
								BannerViewed.Add(false);
								BannerDisplayed.Add(false);
							}
						}
					}
					BannerCount = BannerImages.Count;
					if (BannerCount <= 0)
					{
						return false;
					}
					return true;
				}

				return false;

			}
			catch (Exception)
			{

				return false;
			}
		}
		#region The translucency of the picture
		/// <summary>
		/// Matrix33 scales each pixel's alpha by opacity (0 invisible, 1 full), and the faded copy
		/// is drawn straight onto the picture box, centred by size: a 240x80 image lands at
		/// ((728-240)/2, (90-80)/2) = (244, 5). Drawing errors are ignored.
		/// </summary>
		public void SetImageOpacity(Image image, float opacity)//The translucency of the picture
		{
			//It is translucent to declare a padding image sets of
			try
			{
				Bitmap bmp = new Bitmap(image.Width, image.Height);

				using (Graphics g = Graphics.FromImage(bmp))
				{
					System.Drawing.Imaging.ColorMatrix cmatrix =
					new System.Drawing.Imaging.ColorMatrix();
					cmatrix.Matrix33 = opacity;
					System.Drawing.Imaging.ImageAttributes imgAttribute =
		   new System.Drawing.Imaging.ImageAttributes();
					imgAttribute.SetColorMatrix(cmatrix,
				  System.Drawing.Imaging.ColorMatrixFlag.Default,
				  System.Drawing.Imaging.ColorAdjustType.Bitmap);

					g.DrawImage(
				  image,
				  new Rectangle(0, 0, bmp.Width, bmp.Height),
				  0,
				  0,
				  image.Width,
				  image.Height,
				  GraphicsUnit.Pixel,
				  imgAttribute);

				}
				using (Graphics g = pBox_banner.CreateGraphics())
				{
					//Display the translucent pictures
					g.DrawImage(bmp, (pBox_banner.Width - image.Width) / 2, (pBox_banner.Height - image.Height) / 2, image.Width, image.Height);
				}
			}
			catch
			{

			}
		}
		#endregion

		#endregion
		#region Event

		/// <summary>
		/// Opacity steps 0, 0.15, and so on up to about 0.90, giving seven draws of roughly a
		/// second at 150 ms; the tick after it passes 1 stops the timer and clears BannerChanging.
		/// </summary>
		private void timer_Tick(object sender, EventArgs e)
		{
			//Control Banner Opacity to 100
			if (BannerShow != null)
			{
				if (BannerOpacity < 1)
				{
					SetImageOpacity(BannerShow, BannerOpacity);
					BannerOpacity += 0.15F;
				}
				else
				{
					BannerChanging = false;
					timer.Stop();
				}
			}
			else
			{
				BannerChanging = false;
				timer.Stop();
			}
		}

		#endregion

		#region BackgroundWorker

		/// <summary>
		/// Loops continuously until working is cleared, requesting a change only while none is
		/// running and sec is a multiple of 3, so a new banner comes about every three seconds.
		/// </summary>
		private void BackgroundWorker_Banner_DoWork(object sender, DoWorkEventArgs e)
		{
			while (working)
			{
				if (!BannerChanging)
				{
					if (sec%3==0)
                    {
						BackgroundWorker_Banner.ReportProgress(0, "next");
						BannerChanging = true;
					}
				}
			}
		}

		/// <summary>
		/// Runs on the UI thread, because the worker was created there and ReportProgress posts
		/// back to that context.
		/// </summary>
		private void BackgroundWorker_Banner_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			try
			{
				switch (e.UserState.ToString())
				{
					case "next":
						// Adding BannerCount before the modulo keeps the index in range: with 3
						// banners, -1 goes to 0, and 2 goes to (2+1+3)%3 = 0.
						BannerStatus = BannerStatus + 1;
						BannerStatus += BannerCount;
						BannerStatus %= BannerCount;
						BannerShow = BannerImages[BannerStatus];
						BannerOpacity = 0;
						timer.Start();
						// A banner whose group is not -1 is flagged displayed, and
						// Send_DisplayData reports each flagged index when the form closes.
						if (BannerGroup[BannerStatus] != -1)
						{
							if (!BannerDisplayed[BannerStatus])
							{
								BannerDisplayed[BannerStatus] = true;
							}
						}
						break;
					case "previous":
						// Same wrap as "next" in the other direction: 0 with 3 banners becomes
						// (0-1+3)%3 = 2.
						BannerStatus = BannerStatus - 1;
						BannerStatus += BannerCount;
						BannerStatus %= BannerCount;
						BannerShow = BannerImages[BannerStatus];
						BannerOpacity = 0;
						timer.Start();
						break;
					case "select":
						BannerStatus = BannerStatus + BannerCount;
						BannerStatus %= BannerCount;
						BannerShow = BannerImages[BannerStatus];
						// Shows the current banner at once without fading and ends the change, so
						// the worker may request the next one.
						BannerOpacity = 1.2F;
						SetImageOpacity(BannerShow, BannerOpacity);
						BannerChanging = false;
						if (BannerGroup[BannerStatus] != -1)
						{
							if (!BannerDisplayed[BannerStatus])
							{
								BannerDisplayed[BannerStatus] = true;
							}
						}
						break;
					default:

						break;
				}
			}
			catch (Exception err)
			{
				Console.WriteLine(err.Message);
			}

		}

		/// <summary>
		/// Runs after DoWork returns, which happens once FormClosed clears working.
		/// </summary>
		private void BackgroundWorker_Banner_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			timer.Stop();
			timer_change.Stop();

			this.Close();
		}

		private void pBox_banner_Click(object sender, EventArgs e)
		{
			try
			{
				Uri bannerUri;
				// Only absolute http or https links are opened. Before the first banner appears,
				// BannerStatus is still -1, and the resulting index error is caught and logged
				// below.
				if (Uri.TryCreate(BannerLinks[BannerStatus], UriKind.Absolute, out bannerUri)
					&& (bannerUri.Scheme == Uri.UriSchemeHttp || bannerUri.Scheme == Uri.UriSchemeHttps))
				{
					System.Diagnostics.Process.Start(bannerUri.AbsoluteUri);
					// The view report runs on a background thread so the click does not wait on
					// the network; it reads BannerStatus when it runs, not at click time.
					new Thread(new ThreadStart(Send_ViewData)) { IsBackground = true }.Start();
				}
			}
			catch (Exception err)
			{
				Console.WriteLine(err.Message);
			}
		}

		#endregion


		#region Send DisplayBanner

		/// <summary>
		/// Sends nothing and returns false unless the user agreed to GDPR data use. Otherwise it
		/// sends a GET with the access key as the key header and a 10-second timeout, parses only
		/// the first reply line as JSON, and treats retCode 0 as success.
		/// </summary>
		private bool Display_Banner(string DispalyRegion, int DisplayGroup, string AccessKey)
		{
			try
			{
				if (SoftWareInfo.AgreeGDPR)
				{
					Console.WriteLine(DispalyRegion + " " + DisplayGroup.ToString());
					string URL = Properties.Settings.Default.BannerServiceAddress + @"DISPLAYBANNER/JSON?region=" + DispalyRegion + @"&imageGroup=" + DisplayGroup.ToString() + @"&targetpage=software&app=WelleLioHandy";
					Console.WriteLine(URL);
					HttpWebRequest req = (HttpWebRequest)WebRequest.Create(URL);
					req.Method = "GET";
					req.Headers.Add("key", AccessKey);
					req.Timeout = 10 * 1000;

					Default_Json result = new Default_Json();
					using (WebResponse response = req.GetResponse())
					{
						Stream responseStream = response.GetResponseStream();
						StreamReader reader = new StreamReader(responseStream);
						string rawJson = reader.ReadLine();
						result = JsonConvert.DeserializeObject<Default_Json>(rawJson);
					}

					if (result.retCode == 0)
					{
						Console.WriteLine("Success : " + result.retMessage);
						return true;
					}
					else
					{
						Console.WriteLine("Fail : " + result.retMessage);
						return false;
					}
				}
				return false;
			}
			catch (Exception ex)
			{
				// Network, timeout and JSON errors are logged and returned as false, so the
				// background threads that call this never see an exception.
				Functions.Edit_Log(ex.Message);
				return false;
			}
		}

		#endregion

		#region Send ViewBanner
		/// <summary>
		/// Same request, consent check and result rules as Display_Banner, on the VIEWBANNER
		/// endpoint.
		/// </summary>
		private bool View_Banner(string DispalyRegion, int DisplayGroup, string AccessKey)
		{
			try
			{
				if (SoftWareInfo.AgreeGDPR)
				{
					Console.WriteLine(DispalyRegion + " " + DisplayGroup.ToString());
					string URL = Properties.Settings.Default.BannerServiceAddress + @"VIEWBANNER/JSON?region=" + DispalyRegion + @"&imageGroup=" + DisplayGroup.ToString() + @"&targetpage=software&app=WelleLioHandy";
					Console.WriteLine(URL);
					HttpWebRequest req = (HttpWebRequest)WebRequest.Create(URL);
					req.Method = "GET";
					req.Headers.Add("key", AccessKey);
					req.Timeout = 10 * 1000;

					JsonFormat.Default_Json result = new JsonFormat.Default_Json();
					using (WebResponse response = req.GetResponse())
					{
						Stream responseStream = response.GetResponseStream();
						StreamReader reader = new StreamReader(responseStream);
						string rawJson = reader.ReadLine();
						result = JsonConvert.DeserializeObject<JsonFormat.Default_Json>(rawJson);
					}

					if (result.retCode == 0)
					{
						Console.WriteLine("Success : " + result.retMessage);
						return true;
					}
					else
					{
						Console.WriteLine("Fail : " + result.retMessage);
						return false;
					}
				}
				return false;
			}
			catch (Exception ex)
			{

				Functions.Edit_Log(ex.Message);
				return false;
			}
		}
		#endregion

		private void Send_DisplayData()
		{
			// Sends one request per banner flagged displayed, using the group stored at that
			// index.
			for (int index = 0; index < BannerDisplayed.Count; index++)
			{
				if (BannerDisplayed[index] == true)
				{
					Display_Banner(region[CountryCode], BannerGroup[index], BannerAccessKey);
				}
			}
			Console.WriteLine("Finish");
		}

		private void Send_ViewData()
		{
			// Group -1, used by the built-in banner, is never reported as viewed.
			if (BannerGroup[BannerStatus] != -1)
			{
				View_Banner(region[CountryCode], BannerGroup[BannerStatus], BannerAccessKey);
			}
		}

		private void Form_CycleBanner_FormClosed(object sender, FormClosedEventArgs e)
		{
			// The report thread starts before working is cleared; as a background thread it does
			// not keep the process alive once the foreground threads end.
			new Thread(new ThreadStart(Send_DisplayData)) { IsBackground = true }.Start();
			working = false;
		}

        private void Form_CycleBanner_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
    }
}
