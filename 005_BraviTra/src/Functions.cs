/*
 * Static helpers with no shared state of their own. They declare native entry points for window,
 * service, texture and model-conversion calls. GDI+ adjustments (rotation, brightness, contrast,
 * saturation, resize) each draw the source into a fresh bitmap and return it for the caller to own
 * and dispose. Other helpers average a block of depth samples, pick the graphics adapter and
 * record the choice in ComputerInfo.UsingNvdia, and convert colours between RGB and HSV, both in
 * arrays and one colour at a time. The rest launch a helper executable and write log text to the
 * console.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.NetworkInformation;
using System.Diagnostics;

namespace BraviTra
{
    class Functions
    {

        /// <summary>
        /// CharSet.Auto marshals strings as Unicode on current Windows; the int parameters and
        /// return are 32 bits wide.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int SetClassLong(IntPtr hwnd, int nIndex, int dwNewLong);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetClassLong(IntPtr hwnd, int nIndex);

        [DllImport("user32.dll")]
        public static extern bool AnimateWindow(IntPtr handle, int ms, int flags);

        /// <summary>
        /// Native exports that take a service name as a UTF-16 string and return an int status
        /// code.
        /// </summary>
        [DllImport("ServiceUtil.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int DoStartSvc(string serviceName);

        [DllImport("ServiceUtil.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public static extern int DoStopSvc(string serviceName);

        [DllImport("XYZDLL_TEXTURE.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        public static extern void XYZDLL_TEXTURE(string path, string input, string OutputPLYFileName, string OutputPNGFileName, bool plyorboj);

        /// <summary>
        /// No CharSet is given, so the strings are marshalled as ANSI, and the bool return is read
        /// as a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("FBXDLL.dll", EntryPoint = "FBX_Converter")]
        public static extern bool FBX_Converter(string importfilename, string exportfilename, int format, string FileName);

        /// <summary>
        /// Output keeps the source size, so rotated corners that fall outside are clipped.
        /// Uncovered areas stay transparent because a new Bitmap starts transparent. The angle is
        /// in degrees and the turn is about the image centre.
        /// </summary>
        public static Bitmap RotateImage(Bitmap b, float angle)
        {
            //create a new empty bitmap to hold rotated image
            Bitmap returnBitmap = new Bitmap(b.Width, b.Height);
            //make a graphics object from the empty bitmap
            using (Graphics g = Graphics.FromImage(returnBitmap))
            {
                //move rotation point to center of image
                g.TranslateTransform((float)b.Width / 2, (float)b.Height / 2);
                //rotate
                g.RotateTransform(angle);
                //move image back
                g.TranslateTransform(-(float)b.Width / 2, -(float)b.Height / 2);
                //draw passed in image onto graphics object
                g.DrawImage(b, new Point(0, 0));
            }
            return returnBitmap;
        }

        /// <summary>
        /// Draws the source through a ColorMatrix whose last row adds the same offset to R, G and
        /// B, on the 0–1 channel scale.
        /// </summary>
        public static Bitmap ChangeBrightness(Bitmap source, double value)
        {
            Bitmap bmap = new Bitmap(source.Width, source.Height);
            float fval = 0;
            ColorMatrix cMatrix = new ColorMatrix();

            // Maps value to an offset: 0.5 gives -0.2, 1.0 gives 0 and 0.0 gives -0.4, so this
            // range only keeps or darkens brightness.
            fval = (((float)value - 0.5f) * 0.4f) - 0.2f;
            Console.WriteLine(fval);

            // The 1 in the alpha column of the translation row adds 1 to alpha, so every output
            // pixel comes out fully opaque.
            cMatrix = new ColorMatrix(new float[][]{
                    new float[] {1,0,0,0,0},
                    new float[] {0,1,0,0,0},
                    new float[] {0,0,1,0,0},
                    new float[] {0,0,0,1,0},
                    new float[] {fval,fval,fval,1, 1} 
                });

            using (Graphics g = Graphics.FromImage(bmap))
            {
                using (ImageAttributes ia = new ImageAttributes())
                {
                    ia.SetColorMatrix(cMatrix);
                    g.DrawImage(source, new Rectangle(0, 0, source.Width, source.Height),
                        0, 0, source.Width, source.Height, GraphicsUnit.Pixel, ia);
                }
            }
            return bmap;
        }

        /// <summary>
        /// Scales R, G and B by value and shifts them so that mid-grey stays fixed: 0.5·f + (1−f)/2
        /// = 0.5 for any f.
        /// </summary>
        public static Bitmap ChangeContrast(Bitmap source, double value)
        {
            Bitmap bmap = new Bitmap(source.Width, source.Height);
            float fval = 0;
            ColorMatrix cMatrix = new ColorMatrix();

            fval = (float)value;

            // Example with f = 2: the offset is -0.5, so 0.75 becomes 1.0 and 0.25 becomes 0. With
            // f = 1 the image is unchanged.
            float fvalTrans = (1.0f - fval) / 2.0f;

            cMatrix = new ColorMatrix(new float[][]{
                    new float[] {fval,0,0,0,0},
                    new float[] {0,fval,0,0,0},
                    new float[] {0,0,fval,0,0},
                    new float[] {0,0,0,1,0},
                    new float[] {fvalTrans,fvalTrans,fvalTrans,0, 1} 
                });

            using (Graphics g = Graphics.FromImage(bmap))
            {
                using (ImageAttributes ia = new ImageAttributes())
                {
                    ia.SetColorMatrix(cMatrix);
                    g.DrawImage(source, new Rectangle(0, 0, source.Width, source.Height),
                        0, 0, source.Width, source.Height, GraphicsUnit.Pixel, ia);
                }
            }
            return bmap;
        }

        /// <summary>
        /// Blends each pixel between its weighted grey value and its own colour. value 0 gives
        /// greyscale, 1 leaves the image as it is, and values above 1 push colours further from
        /// grey.
        /// </summary>
        public static Bitmap ChangeSaturation(Bitmap source, double value)
        {
            Bitmap bmap = new Bitmap(source.Width, source.Height);
            float fval = 0;
            fval = (float)value;

            // Luminance weights that sum to 1, so a grey pixel keeps the same level at any
            // saturation.
            const float Rwgt = 0.3086f;
            const float Gwgt = 0.6094f;
            const float Bwgt = 0.0820f;

            // GDI+ multiplies a row colour vector by the matrix, so output R = a·R + d·G + g·B. At
            // value 0 every channel becomes 0.3086R + 0.6094G + 0.0820B.
            float a = (1.0f - fval) * Rwgt + fval;
            float b = (1.0f - fval) * Rwgt;
            float c = (1.0f - fval) * Rwgt;
            float d = (1.0f - fval) * Gwgt;
            float e = (1.0f - fval) * Gwgt + fval;
            float f = (1.0f - fval) * Gwgt;
            float g = (1.0f - fval) * Bwgt;
            float h = (1.0f - fval) * Bwgt;
            float i = (1.0f - fval) * Bwgt + fval;

            ColorMatrix cMatrix = new ColorMatrix(new float[][]{
                new float[] {a,b,c,0,0},
                new float[] {d,e,f,0,0},
                new float[] {g,h,i,0,0},
                new float[] {0,0,0,1,0},
                new float[] {0,0,0,0,1} 
            });

            using (Graphics canvas = Graphics.FromImage(bmap))
            {
                using (ImageAttributes ia = new ImageAttributes())
                {
                    ia.SetColorMatrix(cMatrix);

                    canvas.DrawImage(
                        source,
                        new Rectangle(0, 0, source.Width, source.Height),
                        0, 0,
                        source.Width, source.Height,
                        GraphicsUnit.Pixel, ia
                    );
                }
            }
            return bmap;
        }

        /// <summary>
        /// 畫質加強(影片放映機用)
        /// </summary>
        public static Bitmap ResizeImage(Image image, int width, int height)
        {
            // The source is stretched to exactly width×height with no aspect-ratio correction, and
            // the DPI is copied so the result keeps its physical size metadata.
            Rectangle destRect = new Rectangle(0, 0, width, height);
            Bitmap destImage = new Bitmap(width, height);

            destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            using (Graphics graphics = Graphics.FromImage(destImage))
            {
                // SourceCopy overwrites destination pixels instead of blending, and the
                // high-quality modes choose bicubic sampling with half-pixel offsets.
                graphics.CompositingMode = CompositingMode.SourceCopy;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;

                using (ImageAttributes wrapMode = new ImageAttributes())
                {
                    // TileFlipXY mirrors edge pixels when the interpolator samples past the
                    // border, which keeps a faint transparent fringe off the edges.
                    wrapMode.SetWrapMode(WrapMode.TileFlipXY);
                    graphics.DrawImage(image, destRect, 0, 0, image.Width,image.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }

            return destImage;
        }

        //取畫面中心內的距離值
        public static int Get_Distance(ushort[] data, int width, int height)
        {
            // Samples a centred block of half-extents width/24 and height/24. For 240×180 that is
            // columns 110–129 and rows 83–96, 280 values from the row-major data array.
            int startX = width / 2;
            int startY = height / 2;
            int endX = width / 24;
            int endY = height / 24;

            int SUM = 0;
            int count = 0;
            float finalDistance = 0;
            for (int j = startY - endY; j < startY + endY; j++)
            {
                for (int i = startX - endX; i < startX + endX; i++)
                {
                    // Only values above 20 are counted, so small readings do not pull the average
                    // down. If none qualify, 0 is returned.
                    if (data[j * width + i] > 20)
                    {
                        SUM = SUM + data[j * width + i];
                        count = count + 1;
                    }
                }
            }
            if (count != 0)
            {
                finalDistance = (float)SUM / count;
                // The mean is rounded to the nearest int and then integer-divided by 10; a mean of
                // 1234.6 gives 1235 / 10 = 123.
                return Convert.ToInt32(finalDistance) / 10;
            }
            return 0;
        }

        /// <summary>
        /// 檢查顯示卡
        /// </summary>
        public static bool CheckGraphics()
        {
            // Returns false in only one case: the setting query reports a positive value and
            // switching to high performance succeeds. All other paths, exceptions included, return
            // true after recording in UsingNvdia whether the NVIDIA adapter is used.
            try
            {
                bool nvInstalled = false;
                Console.WriteLine("ComputerInfo.NV_Exist() = " + ComputerInfo.NV_Exist());
                if (ComputerInfo.NV_Exist())
                {
                    // A desktop with no system battery must also pass IsNVDisplay; any other
                    // machine where NV_Exist is true is treated as having the adapter without that
                    // check.
                    if (ComputerInfo.IsDesktop() && SystemInformation.PowerStatus.BatteryChargeStatus == BatteryChargeStatus.NoSystemBattery)
                    {
                        Console.WriteLine("Desktop !!!");
                        string display;
                        int displayResult = NvSettings.NVidia.IsNVDisplay(out display);
                        if (displayResult == 0)
                        {
                            nvInstalled = true;
                        }
                        else
                        {
                            nvInstalled = false;
                            ComputerInfo.UsingNvdia = false;
                        }
                    }
                    else
                    {
                        Console.WriteLine("Laptop !!!");
                        nvInstalled = true;
                    }
                }
                else
                {
                    nvInstalled = false;
                    ComputerInfo.UsingNvdia = false;
                }

                // GetNVIDIA result: 0 means already in use, a positive value triggers an attempt
                // to switch to high performance, and a negative value falls back to integrated
                // graphics.
                if (nvInstalled)
                {
                    int nvSetting = NvSettings.NVidia.GetNVIDIA();
                    Console.WriteLine("NVsetting = " + nvSetting);
                    if (nvSetting == 0)
                    {
                        ComputerInfo.UsingNvdia = true;
                    }
                    else if (nvSetting > 0)
                    {
                        // The NVAPI wrapper is initialised before the set call on this branch
                        // only.
                        NvSettings.NvApi.Initialize();
                        int setResult = NvSettings.NVidia.SetNVHighPerformance();
                        if (setResult == 0)
                        {
                            ComputerInfo.UsingNvdia = true;
                            return false;
                        }
                        ComputerInfo.UsingNvdia = false;
                    }
                    else if (nvSetting < 0)
                    {
                        ComputerInfo.UsingNvdia = false;
                    }
                }
                else
                {
                    Console.WriteLine("NV_Installed = " + nvInstalled);
                }

                // Both branches return true, so callers learn the chosen adapter from
                // ComputerInfo.UsingNvdia rather than from the return value.
                if (ComputerInfo.UsingNvdia)
                {
                    Console.WriteLine("using Nvdia graphics card !!!");
                    return true;
                }
                Console.WriteLine("using integrated graphics card !!!");
                return true;
            }
            catch (Exception ex)
            {
                // Any failure during detection is logged and handled as integrated graphics.
                ComputerInfo.UsingNvdia = false;
                Console.WriteLine(ex.Message);
                Console.WriteLine("using integrated graphics card !!!");
                return true;
            }
        }

        /// <summary>
        /// 存Image to Byte
        /// </summary>
        public static byte[] ImageToByte(Image img, int width, int height)
        {
            ImageConverter converter = new ImageConverter();
            byte[] imageByte = new byte[230400];
            // ImageConverter serialises the image in its own format's encoded bytes, and that
            // array replaces the one allocated above.
            imageByte = (byte[])converter.ConvertTo(img, typeof(byte[]));
            return imageByte;
        }

        /// <summary>
        /// Appends a '.' after every element, the last one too: {"a","b"} gives "a.b.". An empty
        /// array gives an empty string.
        /// </summary>
        public static string ConvertStringArrayToString(string[] array)
        {
            // Concatenate all the elements into a StringBuilder.
            StringBuilder builder = new StringBuilder();
            foreach (string value in array)
            {
                builder.Append(value);
                builder.Append('.');
            }
            return builder.ToString();
        }

        /// <summary>
        /// Reads RGB in strides of four, with the fourth value ignored, and writes HSV in strides
        /// of three. H is in degrees 0–360, S = delta/max and V = max, for channel values on a 0–1
        /// scale.
        /// </summary>
        public static void RGBToHSV_Array(double[] RGB, double[] HSV, int length)
        {
            double min, max, delta, h, s, v, r, g, b;
            int HSV_count = 0;

            int count_p2 = 0;
            // 有三個[]
            for (int i = 0; i < length; i += 4)
            {
                // Stops once the next output triple would start past the end of HSV, so a short
                // HSV array truncates the conversion without throwing.
                if (((i/4)*3) > HSV.Length - 1)
                    return;

                HSV_count += 3;

                r = RGB[i];
                g = RGB[i + 1];
                b = RGB[i + 2];

                min = (r < g ? r : g);
                min = (min < b ? min : b);

                max = (r > g ? r : g);
                max = (max > b ? max : b);

                v = max;
                delta = max - min;

                // Near-grey pixels (max ≈ min) have no defined hue, so H and S are set to 0 and V
                // is kept.
                if (delta < 0.00001)  // r/g/b = 0
                {
                    s = 0;
                    h = 0;
                    HSV[(i / 4) * 3] = h;
                    HSV[(i / 4) * 3 + 1] = s;
                    HSV[(i / 4) * 3 + 2] = v;
                    continue;
                }

                if (max > 0.0)         // r/g/b/都等於: 0
                {
                    s = (delta / max);
                }
                else
                {
                    s = 0;
                    h = 999;
                    HSV[(i / 4) * 3] = h;
                    HSV[(i / 4) * 3 + 1] = s;
                    HSV[(i / 4) * 3 + 2] = v;
                    count_p2 += 3;
                    continue;
                }

                // Hue comes from whichever channel is largest. Example: r=1, g=0.5, b=0 gives
                // delta=1 and h=(0.5−0)/1=0.5, which the next steps turn into 30°, with S=1 and
                // V=1.
                if (r >= max)          // deg between yellow & magenta
                {
                    h = (g - b) / delta;
                }
                else if (g >= max)
                {
                    h = 2.0 + (b - r) / delta;
                }
                else
                {
                    h = 4.0 + (r - g) / delta;  // between magenta & cyan
                }

                // Converts sixths of the colour wheel to degrees; negative results from the red
                // branch wrap into 0–360.
                h *= 60.0;                              // degrees
                // 如果 h小於 0 則加 360
                if (h < 0.0)
                    h += 360.0;

                // [r0,g1,b2],...
                HSV[(i / 4) * 3] = h;       // H 分量 -- 存 -+-- 值
                HSV[(i / 4) * 3 + 1] = s;   // SV分量
                HSV[(i / 4) * 3 + 2] = v;
            }
        }

        /// <summary>
        /// Converts HSV triples back to RGB and writes each result at the same index as its input
        /// triple. Unlike HSVToRGB, the output is not clamped.
        /// </summary>
        public static void HSVToRGB_array(double[] RGB, double[] HSV, int length)
        {

            int i;			// index variable in array
            double h, s, v, m, n, k, f;		// Hue 分量	,  saturation 分量,Value 分量 -- 函式執行內部
            double r, g, b;					// RGB變數
            long Sector;                // 算出哪個sector --函式執行內部
            int HSV_count = 0;
            int RGB_count = 0;
            // length counts array elements, so length 6 converts two colours at indices 0 and 3.
            for (i = 0; i < length; i += 3)		// 每 "三筆" 資料做為一筆輸入
            {
                HSV_count += 3;
                h = HSV[i];
                s = HSV[i + 1];
                v = HSV[i + 2];
                if (s <= 0.0)
                {
                    RGB[i] = r = v;
                    RGB[i + 1] = g = v;
                    RGB[i + 2] = b = v;
                    RGB_count += 3;
                }
                else
                {
                    double hh = h;
                    if (hh >= 360.0) hh = 0.0;  // 線性相連--fmod循環
                    hh /= 60.0;     // {0~5}, for: if to case
                    // The integer part of hue/60 selects one of six wheel sectors, and f is the
                    // position inside it. h=90 gives sector 1 and f=0.5; with s=v=1 that yields
                    // m=0 and n=k=0.5, so RGB = (0.5, 1, 0).
                    Sector = (long)hh;
                    f = hh - Sector;
                    m = v * (1.0 - s);
                    n = v * (1.0 - s * f);
                    k = v * (1.0 - s * (1.0 - f));

                    switch (Sector)
                    {
                        case 0:
                            r = v;
                            g = k;
                            b = m;
                            break;
                        case 1:
                            r = n;
                            g = v;
                            b = m;
                            break;
                        case 2:
                            r = m;
                            g = v;
                            b = k;
                            break;
                        case 3:
                            r = m;
                            g = n;
                            b = v;
                            break;
                        case 4:
                            r = k;
                            g = m;
                            b = v;
                            break;
                        case 5:
                            r = v;
                            g = m;
                            b = n;
                            break;
                        // Sectors outside 0–5, for example from a negative hue such as -90 (sector
                        // -1), use the sector-5 formula.
                        default:
                            r = v;
                            g = m;
                            b = n;
                            break;
                    }

                    RGB[i] = r;
                    RGB[i + 1] = g;
                    RGB[i + 2] = b;
                }

            }
        }


        /// <summary>
        /// Single-colour version of the array conversion, using the same sector formulas, with each
        /// output clamped to 0–1.
        /// </summary>
        public static void HSVToRGB(double h, double s, double v, out double r, out double g, out double b)
        {
            if (s <= 0.0)
            {
                r = v;
                g = v;
                b = v;
            }
            else
            {
                double hh = h;
                if (hh >= 360.0) hh = 0.0;
                hh /= 60.0;
                long sector;
                double f, m, n, k;
                sector = (long)hh;
                f = hh - sector;
                m = v * (1.0 - s);
                n = v * (1.0 - s * f);
                k = v * (1.0 - s * (1.0 - f));
                switch (sector)
                {
                    case 0:
                        r = v;
                        g = k;
                        b = m;
                        break;
                    case 1:
                        r = n;
                        g = v;
                        b = m;
                        break;
                    case 2:
                        r = m;
                        g = v;
                        b = k;
                        break;
                    case 3:
                        r = m;
                        g = n;
                        b = v;
                        break;
                    case 4:
                        r = k;
                        g = m;
                        b = v;
                        break;
                    case 5:
                        r = v;
                        g = m;
                        b = n;
                        break;
                    default:
                        r = v;
                        g = m;
                        b = n;
                        break;
                }
            }
            // Clamping covers V or S inputs outside 0–1, which would otherwise give channels
            // outside that range.
            if (r > 1.0) r = 1.0;
            if (r < 0.0) r = 0.0;
            if (g > 1.0) g = 1.0;
            if (g < 0.0) g = 0.0;
            if (b > 1.0) b = 1.0;
            if (b < 0.0) b = 0.0;
        }

        /// <summary>
        /// 抓取廣告
        /// </summary>
        public static void GetBanner()
        {
            try
            {
                // The relative name resolves against the current working directory. Nothing runs
                // if the file is missing, and any start failure is swallowed.
                FileInfo banner = new FileInfo("BannerCatcher.exe");
                if (banner.Exists == true)
                    Process.Start(banner.FullName);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Add to Sylog
        /// </summary>
        /// <param name="content"></param>
        public static void Edit_Log(string content)
        {
            // Logging writes only to the console.
            Console.WriteLine(content);
        }
    }
}
