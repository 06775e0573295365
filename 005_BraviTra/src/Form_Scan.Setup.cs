/*
 * Sets up the scan window. The constructor loads images, colours, sounds and texts, sizes the
 * frame buffers for 640×480 camera frames, creates the model folder and hooks raw HID key input.
 * Once the window is shown, Form_Scan_Shown reports the current mode, refreshes the login state
 * and starts DoViewing on its own thread. Init_SenseManger builds the camera pipeline and turns
 * any exception into a logged false. Init_SerialPort opens the scanner's port. Analyze_Device
 * updates the mode buttons through Invoke. Set_Text rewrites every control text and cached hint
 * string whenever the language changes.
 */
using Intel.RealSense;
using Intel.RealSense.Scan;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Ports;
using System.Media;
using System.Threading;
using System.Windows.Forms;
using BraviTra.Properties;
using PELVILIAInput_dll;

namespace BraviTra
{
    public partial class Form_Scan : Form
    {
        /// <summary>
        /// Scan modes, as SoftWareInfo.ScanMode holds them.
        /// </summary>
        enum ViewMode
        {
            /// <summary>
            /// Values start at 1, so Form_Scan_Shown subtracts one to index its report names;
            /// ScanMode 3 selects body_mode.
            /// </summary>
            MODE_HEAD = 1,
            MODE_OBJECT = 2,
            MODE_BODY = 3,
            MODE_FACE = 4
        }

        /// <summary>
        /// Indexes of the status icons in list_status.
        /// </summary>
        enum status
        {
            /// <summary>
            /// Order must match the images added to list_status in the constructor: idle is index 0
            /// (ic_previewbg), scanning 1, processing 2.
            /// </summary>
            idle,
            scanning,
            processing
        }

        // Error shown by Show_Error; 0 is none
        int ErrorCode;

        // Flags shared between the window and the DoViewing worker
        bool fail, close, import, scan_start, scan_stop, scan_retry;
        // Distance gates head and body scans (Scan_Hints); other modes may start at any time.
        bool scan_ready = true;
        bool HandyWorking, ModeChanging, ModeLogoShowing, FusionScanning;
        bool unstable, tracking_lost, tips_shown;

        // Camera frames and the buffers handed to the fusion library
        int ResolutionWidth = 640;
        int ResolutionHeight = 480;
        int ViewWidth, ViewHeight;
        byte[] byte_color, byte_preview, byte_scan, byte_face;
        ushort[] ushort_depth, ushort_face;
        Bitmap bitmap_preview, bitmap_scan;
        BitmapData BitmapData_preview, BitmapData_scan;
        WelleLio.XYZDLL_FrontFace FaceRegion;
        int FaceStatus;
        float icp;
        int distance;

        // Fusion output files in ModelFolderPath
        string PointCloudName = "PointCloud.ply";
        /// <summary>
        /// Separate from ModelPath, which names MeshResult.obj in the same folder.
        /// </summary>
        string ModelName = "MeshResult.ply";

        // Distance hints drawn over the preview
        int ScanStatus, HintStatus = -1;
        int ScanRangeMinimum, ScanRangeMaximum;
        Bitmap bitmap_crosshair, bitmap_ok, bitmap_close, bitmap_far, bitmap_lost;
        Bitmap bitmap_unstable, bitmap_unstable_far, bitmap_unstable_close;
        Bitmap bitmap_mask_green, bitmap_mask_red;
        int FrameIndex;
        Color color_pen, color_green, color_orange, color_red;
        Pen alert_pen;
        string str_hint, str_close, str_far, str_lost, str_unstable;
        Font hint_font;
        StringFormat hint_fornat;
        Rectangle hint_rect;
        int hint_x, hint_y;

        // Window and preview layout
        int OriginalWidth, OriginalHeight, OriginalLeft, OriginalTop;
        int OriginalPreviewWidth, OriginalPreviewHeight;
        float zoom, DisplayPreviewWidth;
        Rectangle DisplayRec;
        Point FormPosition;
        MouseEventArgs MouseEvent;

        Thread thread;
        RawInput rawinput;
        Form_CycleBanner banner;
        Form_Mode form_mode;
        Panel dark_panel;
        SoundPlayer audio_start, audio_stop;

        public Form_Scan()
        {
            InitializeComponent();

            // Keeps the window's designer size and position, and sets the preview to camera
            // resolution, as the baseline for later layout values.
            OriginalWidth = Width;
            OriginalHeight = Height;
            OriginalLeft = Left;
            OriginalTop = Top;
            OriginalPreviewWidth = ResolutionWidth;
            OriginalPreviewHeight = ResolutionHeight;
            ViewWidth = ResolutionWidth;
            ViewHeight = ResolutionHeight;

            // Added in the order of the status enum, so a status value cast to int picks its icon.
            list_status.Images.Add(Resources.ic_previewbg);
            list_status.Images.Add(Resources.ic_capture_bg);
            list_status.Images.Add(Resources.ic_loading);

            bitmap_ok = Resources.crosshair_ok;
            bitmap_close = Resources.close_loop;
            bitmap_far = Resources.far_loop;
            bitmap_lost = Resources.lost_track_loop;
            bitmap_unstable = Resources.unstable_loop;
            bitmap_unstable_far = Resources.unstable_and_far;
            bitmap_unstable_close = Resources.unstable_and_close;
            bitmap_mask_green = Resources.ic_mask_contour_ready;
            bitmap_mask_red = Resources.ic_mask_contour_not_ready;
            // The crosshair starts on the in-range image, and the pen starts green and 10 pixels
            // wide.
            bitmap_crosshair = bitmap_ok;

            color_green = Color.FromArgb(0, 200, 80);
            color_orange = Color.FromArgb(255, 150, 0);
            color_red = Color.FromArgb(230, 30, 30);
            color_pen = color_green;
            alert_pen = new Pen(color_pen, 10);
            hint_font = new Font("Arial", 23, FontStyle.Bold);
            hint_fornat = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            hint_rect = new Rectangle();

            audio_start = new SoundPlayer(Resources.startscan);
            audio_stop = new SoundPlayer(Resources.stopscan);

            btn_ScanTip.BackgroundImage = SoftWareInfo.EnableScanTip ? Resources.ic_check_box_checked : Resources.ic_check_box_uncheck;
            // Runs before the buffers exist. Set_Text also refreshes the login display and calls
            // Show_Error while ErrorCode is still 0 and fail is false, so the start button reads
            // as start, not retry.
            Set_Text(SoftWareInfo.CurrentLanguage);

            // At 640×480 the colour, preview and face buffers take 921,600 bytes each (3 per
            // pixel), byte_scan takes 1,228,800 (4 per pixel), and each depth array holds 307,200
            // ushorts. Any change to ResolutionWidth or ResolutionHeight must happen before this
            // point.
            byte_color = new byte[ResolutionWidth * ResolutionHeight * 3];
            byte_preview = new byte[ResolutionWidth * ResolutionHeight * 3];
            byte_face = new byte[ResolutionWidth * ResolutionHeight * 3];
            byte_scan = new byte[ResolutionWidth * ResolutionHeight * 4];
            ushort_depth = new ushort[ResolutionWidth * ResolutionHeight];
            ushort_face = new ushort[ResolutionWidth * ResolutionHeight];

            // Creates the model folder and any missing parents; an existing folder is left as it
            // is.
            Directory.CreateDirectory(ModelFolderPath);

            // Reading Handle forces the window handle to exist before raw input is registered
            // against it. Key presses then reach HID_Key_Pressed once the message filter is added.
            rawinput = new RawInput(Handle, false);
            rawinput.KeyPressed += HID_Key_Pressed;
            rawinput.AddMessageFilter();
        }

        private void Form_Scan_Shown(object sender, EventArgs e)
        {
            // The worker reports through Invoke, so it starts once the window exists. The mode's
            // button images and scan range come from the same report the worker uses.
            ReportProgress(new[] { "head_mode", "object_mode", "body_mode", "mask_mode" }[SoftWareInfo.ScanMode - 1]);
            Check_Login();
            // DoViewing runs on a separate thread and starts last, after the mode report and login
            // state are already set.
            thread = new Thread(DoViewing);
            thread.Start();
        }

        /// <summary>
        /// Opens the scanner's COM port; false when it cannot be opened.
        /// </summary>
        private bool Init_SerialPort(ref SafeSerialPort port, string portName)
        {
            // A null or empty name returns false at once and leaves port unchanged.
            if (string.IsNullOrEmpty(portName))
            {
                return false;
            }
            // Opens at 115200 baud, 8 data bits, no parity and one stop bit; the result is
            // whatever IsOpen reports after Open.
            port = new SafeSerialPort(portName, 115200, Parity.None, 8, StopBits.One);
            port.Open();
            return port.IsOpen;
        }

        /// <summary>
        /// Both scanner kinds scan bodies and faces through the fusion library.
        /// </summary>
        private void Analyze_Device()
        {
            // Fusion is enabled exactly when a device is connected. Invoke runs the visibility
            // change on the window's thread and waits for it to finish.
            SoftWareInfo.EnableFusion = DeviceInfo.connected;
            Invoke((Action)(() => FusionScanUI_Enable(SoftWareInfo.EnableFusion)));
        }

        private bool Check_DCM(bool isHID)
        {
            return RealSenseInfo.Get_DCM_Version(isHID);
        }

        /// <summary>
        /// Builds the camera pipeline: colour and depth streams, the 3D scan module, the device at
        /// the chosen sensitivity, the projection and the current mode's scan configuration.
        /// </summary>
        private bool Init_SenseManger(ref SenseManager sm, ref Device device, ref SampleReader reader, ref Scan3D scan, ref Projection projection, ref Configuration config)
        {
            try
            {
                // Each step assigns its ref argument as it goes. On a false return, some of sm,
                // reader, scan, device and projection may already be set.
                sm = SenseManager.CreateInstance();
                if (sm == null)
                {
                    return false;
                }
                reader = SampleReader.Activate(sm);
                // Both streams and the scan module must be set up before Init. Colour and depth
                // share 640×480 at 30 frames per second, matching the buffer sizes.
                reader.EnableStream(StreamType.STREAM_TYPE_COLOR, ResolutionWidth, ResolutionHeight, 30f);
                reader.EnableStream(StreamType.STREAM_TYPE_DEPTH, ResolutionWidth, ResolutionHeight, 30f);
                scan = Scan3D.Activate(sm);
                // Only statuses below STATUS_NO_ERROR count as failure; values at or above it let
                // setup continue.
                if (sm.Init() < Status.STATUS_NO_ERROR)
                {
                    return false;
                }
                device = sm.Device;
                // The stored sensitivity is used directly as the depth confidence threshold;
                // Set_Text shows it as 7 minus this value.
                device.DepthConfidenceThreshold = SoftWareInfo.ScanSensitivity;
                projection = device.CreateProjection();
                config = new Configuration();
                // Object mode detects the supporting surface, while head, body and face scans use
                // VARIABLE. Texture output selects TEXTURE; otherwise the mesh uses
                // SOLIDIFICATION.
                config.mode = SoftWareInfo.ScanMode == (int)ViewMode.MODE_OBJECT ? ScanningMode.OBJECT_ON_PLANAR_SURFACE_DETECTION : ScanningMode.VARIABLE;
                config.options = SoftWareInfo.EnableOutputTexture ? ReconstructionOption.TEXTURE : ReconstructionOption.SOLIDIFICATION;
                // Returns true only when the projection exists and the scan module accepts the
                // configuration; any exception is logged by its message and also gives false.
                return projection != null && scan.SetConfiguration(config) == Status.STATUS_NO_ERROR;
            }
            catch (Exception ex)
            {
                Functions.Edit_Log(ex.Message);
                return false;
            }
        }

        private void FusionScanUI_Enable(bool enable)
        {
            // The body and mask modes depend on fusion, so their buttons and labels are shown or
            // hidden together.
            btn_body.Visible = enable;
            btn_mask.Visible = enable;
            lb_body.Visible = enable;
            lb_mask.Visible = enable;
        }

        /// <summary>
        /// Shows the user button and menu for the login state.
        /// </summary>
        private void Check_Login()
        {
            // Both account and password must be non-empty; if either is missing, the user counts
            // as logged out.
            bool loggedIn = !string.IsNullOrEmpty(UserInfo.account) && !string.IsNullOrEmpty(UserInfo.password);
            btn_user.Text = loggedIn ? UserInfo.nickname : StringTable.btn_login;
            lb_user.Text = loggedIn ? UserInfo.account : "";
            // This only hides the user panel; when logged in, the panel keeps whatever visibility
            // it had.
            if (!loggedIn)
            {
                panel_userInfo.Visible = false;
            }
        }

        /// <summary>
        /// Sets the language and gives every control its text in it.
        /// </summary>
        private void Set_Text(string language)
        {
            // The language is stored first, so every StringTable read below returns text in it.
            SoftWareInfo.Edit_Language(language);

            lb_preview.Text = StringTable.lb_preview;
            lb_scan.Text = StringTable.lb_scan;
            lb_process.Text = StringTable.lb_saving;
            lb_head.Text = StringTable.lb_head;
            lb_obj.Text = StringTable.lb_obj;
            lb_body.Text = StringTable.lb_body;
            lb_mask.Text = StringTable.lb_mask;
            lb_MaskAlert.Text = StringTable.lb_MaskAlert;
            btn_import.Text = StringTable.btn_import;
            // After a failed scan the start button reads retry, and a language change keeps that
            // state.
            btn_start.Text = fail ? StringTable.btn_retry : StringTable.btn_startScan;
            btn_retry.Text = StringTable.btn_retry;
            btn_stop.Text = StringTable.btn_stop;
            btn_retryYes.Text = StringTable.btn_yes;
            btn_retryNo.Text = StringTable.btn_no;

            btn_language.Text = StringTable.lb_language;
            lb_selectedLanguage.Text = StringTable.lb_languages;
            btn_sound.Text = StringTable.lb_sound;
            lb_sound_yes.Text = StringTable.lb_on;
            lb_sound_no.Text = StringTable.lb_off;
            lb_selectedSound.Text = SoftWareInfo.EnableSound ? StringTable.lb_on : StringTable.lb_off;
            btn_export.Text = StringTable.lb_export_format;
            lb_textureOn.Text = StringTable.lb_with_texture;
            lb_textureOff.Text = StringTable.lb_with_vertex_color;
            lb_selectedFormat.Text = SoftWareInfo.EnableOutputTexture ? StringTable.lb_with_texture : StringTable.lb_with_vertex_color;
            btn_ScanSensitivity.Text = StringTable.lb_ScanSensitivity;
            // Shown inverted: a stored sensitivity of 2 displays as 5.
            lb_selectedScanSensitivity.Text = (7 - SoftWareInfo.ScanSensitivity).ToString();
            btn_quality.Text = StringTable.lb_scanQuality;
            lb_qualityHigh.Text = StringTable.lb_high;
            lb_qualityMedium.Text = StringTable.lb_medium;
            lb_qualityLow.Text = StringTable.lb_low;
            // Any quality that is neither the high value nor the low value displays as medium.
            lb_selectedQuality.Text = SoftWareInfo.ScanQuality == SoftWareInfo.quality_high ? StringTable.lb_high
                : SoftWareInfo.ScanQuality == SoftWareInfo.quality_low ? StringTable.lb_low : StringTable.lb_medium;
            btn_dominant.Text = StringTable.lb_dominantHand;
            lb_leftHand.Text = StringTable.lb_leftHand;
            lb_rightHand.Text = StringTable.lb_rightHand;
            // True means right-handed.
            lb_selectedDominant.Text = SoftWareInfo.DominantHand ? StringTable.lb_rightHand : StringTable.lb_leftHand;
            btn_default.Text = StringTable.btn_default;
            lb_chpw.Text = StringTable.lb_chpw;
            lb_logout.Text = StringTable.lb_logout;
            Check_Login();

            // The hint strings are cached in fields for the preview overlay, so they must be
            // refreshed here or the hints would stay in the old language.
            str_close = StringTable.lb_too_close;
            str_far = StringTable.lb_too_far;
            str_lost = StringTable.str_lostTracking;
            str_unstable = StringTable.strUnstable;
            // Show_Error runs again with the current ErrorCode once every text has been set.
            Show_Error();
        }
    }
}
