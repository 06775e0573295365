/*
 * Runs a camera preview-and-scan session on a worker thread and reflects its progress in the
 * form's controls on the UI thread. DoViewing checks the device and camera, builds the RealSense
 * objects, then loops over frames: body and face modes filter and fuse color and depth through
 * WelleLio calls, while head and object modes show the Scan3D preview and drive it through
 * RS_config. Each UI change goes through ReportProgress, which runs a named state on the UI thread
 * with Invoke; the per-frame "distance_evaluate" state calls Scan_Hints, and Scan_Hints calls
 * Change_Hint when the hint changes. The UI and the loop share flags such as scan_start,
 * scan_retry, scan_stop, import, close and ModeChanging, which the loop reads between frames. When
 * the loop ends, a requested stop turns the scan into a model file, native objects are disposed,
 * and ViewingComplete is queued to restart the session, close the application or show the model.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Diagnostics;
using Intel.RealSense;
using Intel.RealSense.Scan;
using Microsoft.Win32;
using System.Runtime.ExceptionServices;

namespace BraviTra
{
    public partial class Form_Scan : Form
    {
        /// <summary>
        /// Copies an RGB24 image into a new 24bpp bitmap_preview under lock(this), the same lock
        /// the frame loop takes around its depth and color buffers. The old bitmap is disposed
        /// first, so each call replaces it. A null image leaves bitmap_preview and the view size
        /// unchanged.
        /// </summary>
        void SetBitmap(Intel.RealSense.Image image)
        {
            if (image != null)
            {
                lock (this)
                {
                    if (bitmap_preview != null) { bitmap_preview.Dispose(); }
                    System.Drawing.Imaging.PixelFormat pxlFormat = System.Drawing.Imaging.PixelFormat.Format24bppRgb;
                    bitmap_preview = new Bitmap(image.Info.width, image.Info.height, pxlFormat);
                    // The bitmap is locked before access to the image is requested, and UnlockBits
                    // below runs whether or not that access succeeds.
                    BitmapData bitmapdata = bitmap_preview.LockBits(new Rectangle(0, 0, bitmap_preview.Width, bitmap_preview.Height), ImageLockMode.WriteOnly, bitmap_preview.PixelFormat);
                    byte[] pxls = null;
                    Intel.RealSense.ImageData data;
                    // RealSense statuses below STATUS_NO_ERROR are errors, so this test also
                    // accepts warnings.
                    if (image.AcquireAccess(ImageAccess.ACCESS_READ, Intel.RealSense.PixelFormat.PIXEL_FORMAT_RGB24, out data) >= Status.STATUS_NO_ERROR)
                    {
                        ViewHeight = image.Info.height;
                        // ViewWidth is the row pitch in bytes divided by 4; a pitch of 1920 bytes
                        // gives a ViewWidth of 480.
                        ViewWidth = data.pitches[0] / 4;
                        // The copy covers the full pitch of every row: a pitch of 1920 and a
                        // height of 480 copy 921,600 bytes.
                        pxls = data.ToByteArray(0, data.pitches[0] * ViewHeight);
                        image.ReleaseAccess(data);
                    }

                    if (pxls != null)
                    {
                        System.Runtime.InteropServices.Marshal.Copy(pxls, 0, bitmapdata.Scan0, pxls.Length);
                        // Invalidate makes pBox_preview repaint from the bitmap just filled.
                        pBox_preview.Invalidate();
                    }
                    bitmap_preview.UnlockBits(bitmapdata);
                }
            }
        }

        /// <summary>
        /// In .NET Framework this attribute lets the catch blocks below catch corrupted-state
        /// exceptions, such as access violations from native camera or fusion code.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        void DoViewing()
        {
            // Native objects are held in locals so the disposal block at the end can release
            // whichever ones initialization managed to create.
            Intel.RealSense.SenseManager RS_sm = null;
            Intel.RealSense.Device RS_device = null;
            Intel.RealSense.Scan.Scan3D RS_scan = null;
            Intel.RealSense.SampleReader RS_reader = null;
            Intel.RealSense.Projection RS_projection = null;
            Intel.RealSense.Scan.Configuration RS_config = null;
            SafeSerialPort device_port = null;

            // str_index marks which stage of the frame loop is running; the catch block logs it as
            // CatchSegment.
            int str_index = -1;
            // Counts loop iterations for the forced collection at the end of the loop: it passes
            // 20 on the 21st iteration, then resets to 0.
            int memoryCleanCount = 0;

            // The timeout timer stays stopped during setup; the loop starts it for each iteration
            // and stops it when the iteration ends.
            timer_Timeout.Stop();
            // Setup steps below set ErrorCode to -5041 on failure, and the value decides whether
            // the frame loop runs.
            ErrorCode = 0;

            // Device and camera state is reset first because ViewingComplete starts DoViewing
            // again on a new thread after a mode change.
            DeviceInfo.Reset_Device();
            RealSenseInfo.Reset_DCM();

            // Check hardware availability and determine device type
            if (DeviceInfo.Check_Device())
            {
                // Passes characters 6 and 7 (zero-based) of the serial number to Edit_Region; a
                // serial shorter than eight characters makes Substring throw
                // ArgumentOutOfRangeException.
                SoftWareInfo.Edit_Region(DeviceInfo.SerialNumber.Substring(6, 2));
                Functions.Edit_Log("Device Checked");

                // A device that is not HID is driven through a serial port on DeviceInfo.ComPort;
                // if the port fails, ErrorCode is set but Analyze_Device still runs.
                if (!DeviceInfo.IsHID)
                {
                    if (!Init_SerialPort(ref device_port, DeviceInfo.ComPort))
                    {
                        Functions.Edit_Log("SerialPort Init Faild !!!");
                        ErrorCode = -5041;
                    }
                }

                Analyze_Device();
            }
            else
            {
                Functions.Edit_Log("No Device");
                ErrorCode = -5041;
            }

            // Check DCM availability
            if (DeviceInfo.connected && Check_DCM(DeviceInfo.IsHID))
            {
                Functions.Edit_Log("DCM checked");
                // Initialize SenseManager & DCM with Scan API
                bool init_over = Init_SenseManger(ref RS_sm, ref RS_device, ref RS_reader, ref RS_scan, ref RS_projection, ref RS_config);
                    
                // Success sets ErrorCode back to 0, replacing any value set earlier in setup.
                if (init_over)
                {
                    Functions.Edit_Log("SenseManger Init Sucessed !!!");
                    ErrorCode = 0;
                }
                else
                {
                    Functions.Edit_Log("SenseManger Init Failed !!!");
                    ErrorCode = -5041;
                }
            }

            // Showing Error if check failed
            if (ErrorCode != 0)
            {
                // ViewingComplete reads fail and does nothing more when it is set.
                fail = true;
                ReportProgress("fail");
            }
            else if (ErrorCode == 0)
            {
                fail = false;
                // "preview" puts the UI into its idle state before the first frame.
                ReportProgress("preview");                
                // The mode and the stop, import and close flags are copied here and copied again
                // at the end of each iteration, so a change made by the UI takes effect on the
                // next pass.
                int mode = SoftWareInfo.ScanMode;
                bool scanStop = scan_stop;
                bool Import_status = import;
                bool close_status = close;
                // RS_result stays STATUS_NO_ERROR unless AcquireFrame fails or the loop throws;
                // after the loop it chooses between model processing and the fail report.
                Status RS_result = Status.STATUS_NO_ERROR;
                // Only body and face modes (mode >= MODE_BODY) use the fusion library. Head and
                // object modes use the RealSense Scan3D module. Init runs once until a stop clears
                // PELVILIADll_Inited.
                if (SoftWareInfo.EnableFusion && mode >= (int)ViewMode.MODE_BODY)
                {
                    if (!WelleLio.PELVILIADll_Inited)
                    {
                        Functions.Edit_Log("XYZdll Init Start");
                        WelleLio.Scan_Init(false, ComputerInfo.UsingNvdia);
                        // Setting the flag here keeps a later pass through DoViewing from
                        // initializing fusion again until a stop clears it.
                        WelleLio.PELVILIADll_Inited = true;
                        FusionScanning = false;
                        Functions.Edit_Log("XYZdll Init End");
                    }
                }
                // The UI sets ModeChanging to request a switch; clearing it here lets the loop
                // start acquiring frames.
                ModeChanging = false;

                // The stopwatch times the whole loop; the result is printed after it ends.
                var sw = new Stopwatch();
                sw.Start();
                Console.WriteLine("Start Time : " + DateTime.Now.TimeOfDay);
                try
                {
                    while (true)
                    {
                        memoryCleanCount++;
                        timer_Timeout.Start();
                        Intel.RealSense.Image img_scan = null;
                        Intel.RealSense.Image img_color = null;
                        Intel.RealSense.Image img_depth = null;

                        // HandyWorking is true while the loop runs and is cleared once it ends.
                        HandyWorking = true;
                        // A new sensitivity is written to the device on this thread between
                        // frames, and the flag is cleared so it is applied once.
                        if (SoftWareInfo.ScanSensitivityChanging)
                        {
                            RS_device.DepthConfidenceThreshold = SoftWareInfo.ScanSensitivity;
                            SoftWareInfo.ScanSensitivityChanging = false;
                        }

                        // While a mode change is pending, no frame is acquired on this pass; the
                        // else branch reconfigures instead.
                        if (!ModeChanging)
                        {
                            str_index = 0;                            
                            // A negative status ends the loop, and RS_result carries it to the
                            // error report after the loop.
                            if ((RS_result = RS_sm.AcquireFrame(true)) < Status.STATUS_NO_ERROR)
                            {
                                Console.WriteLine("RS_sm.AcquireFrame() ERROR : " + RS_result);
                                break;
                            }

                            str_index = 1;
                            if (RS_scan != null)
                            {
                                // The Scan3D preview image is only used and disposed in head and
                                // object modes.
                                img_scan = RS_scan.PreviewImage;
                            }
                            if (RS_sm.Sample != null)
                            {
                                img_color = RS_sm.Sample.Color;
                                img_depth = RS_sm.Sample.Depth;
                            }
                            str_index = 2;
                            // "mode_steady" runs on every frame and closes the mode dialog once
                            // its window exists.
                            ReportProgress("mode_steady");                            
                            // If color or depth is missing, the frame is released with no
                            // processing and no distance update.
                            if (img_color != null && img_depth != null)
                            {
                                Intel.RealSense.Image image_projection = null;
                                str_index = 3;
                                // Mapping depth onto color makes depth and color pixels line up
                                // index for index, which the filtering and fusion below rely on.
                                image_projection = RS_projection.CreateDepthImageMappedToColor(img_depth, img_color);
                                if (image_projection != null)
                                {
                                    lock (this)   // Lock byteDepth
                                    {
                                        Intel.RealSense.ImageData image_data;
                                        // This test needs exactly STATUS_NO_ERROR, so a warning
                                        // status skips the depth and distance update for the
                                        // frame.
                                        bool ok = (image_projection.AcquireAccess(ImageAccess.ACCESS_READ, Intel.RealSense.PixelFormat.PIXEL_FORMAT_DEPTH, out image_data) == Status.STATUS_NO_ERROR);
                                        if (ok)
                                        {
                                            // ushort_depth holds width * height samples, and
                                            // Get_Distance reduces them to the single distance
                                            // that Scan_Hints checks.
                                            ushort_depth = image_data.ToUShortArray(0, image_projection.Info.width * image_projection.Info.height);
                                            distance = Functions.Get_Distance(ushort_depth, image_projection.Info.width, image_projection.Info.height);
                                            image_projection.ReleaseAccess(image_data);
                                        }
                                    }
                                    image_projection.Dispose();
                                }

                                // Body and face modes take the fusion path; head and object modes
                                // take the Scan3D branch further down.
                                if (mode >= (int)ViewMode.MODE_BODY)
                                {
                                    str_index = 3;
                                    Intel.RealSense.ImageData image_color_data;
                                    lock (this)   // Lock byteColor
                                    {
                                        if (img_color.AcquireAccess(ImageAccess.ACCESS_READ, Intel.RealSense.PixelFormat.PIXEL_FORMAT_RGB24, out image_color_data) >= Status.STATUS_NO_ERROR)
                                        {
                                            // Three bytes per pixel: a 640 x 480 color frame gives
                                            // 921,600 bytes.
                                            byte_color = image_color_data.ToByteArray(0, img_color.Info.width * img_color.Info.height * 3);
                                            img_color.ReleaseAccess(image_color_data);
                                        }
                                    }

                                    // Wait until user hit the "Scan" button
                                    str_index = 4;
                                    // scan_start is set by the UI and cleared here after one use,
                                    // so a press starts fusion once.
                                    if (scan_start)
                                    {
                                        ReportProgress("scanning");                                        
                                        FusionScanning = true;
                                        scan_start = false;
                                    }
                                    // Retry reinitializes the fusion library and returns to
                                    // preview, so fusion restarts only after another start.
                                    if (scan_retry)
                                    {
                                        timer_Timeout.Stop();
                                        ReportProgress("preview");
                                        WelleLio.Scan_ReInit(false, ComputerInfo.UsingNvdia);
                                        FusionScanning = false;
                                        scan_retry = false;
                                    }

                                    // Set Preview View Size
                                    if (ViewHeight != ResolutionHeight || ViewWidth != ResolutionWidth)
                                    {
                                        // byte_preview is reallocated only when the view size
                                        // differs, for example after SetBitmap set ViewWidth from
                                        // a pitch in head or object mode.
                                        ViewWidth = ResolutionWidth;
                                        ViewHeight = ResolutionHeight;
                                        byte_preview = new byte[(ViewWidth * ViewHeight * 3)];
                                    }

                                    if (mode == (int)ViewMode.MODE_BODY)
                                    {
                                        // Depth_Filter writes the preview bytes from the aligned
                                        // color and depth buffers.
                                        Depth_Filter(byte_color, ushort_depth, ref byte_preview, ResolutionWidth, ResolutionHeight, (int)ViewMode.MODE_BODY, 0, null);
                                    }
                                    else if (mode == (int)ViewMode.MODE_FACE)
                                    {
                                        // FaceStatus is passed to Depth_Filter, and a zero value
                                        // keeps this frame out of fusion below.
                                        FaceStatus = WelleLio.XYZDLL_FACE_EXTRACT(byte_color, ushort_depth, byte_face, ushort_face, ResolutionWidth, ResolutionHeight, (float)1.1, ref FaceRegion);
                                        Depth_Filter(byte_color, ushort_depth, ref byte_preview, ResolutionWidth, ResolutionHeight, (int)ViewMode.MODE_FACE, FaceStatus, ushort_face);
                                    }

                                    // The preview is drawn from this worker thread directly, not
                                    // through ReportProgress.
                                    Preview_Display(byte_preview, ViewWidth, ViewHeight, 3);

                                    // Fusion only runs once a start has been consumed and no retry
                                    // is pending.
                                    if (!scan_retry && !scan_start && FusionScanning)
                                    {
                                        // The stability flags are cleared on each fused frame and
                                        // set again from icp below.
                                        unstable = false;
                                        tracking_lost = false;                                                                        
                                        if (mode == (int)ViewMode.MODE_BODY)
                                        {
                                            // Scan_Process fuses the frame and returns icp;
                                            // Scan_Paint renders the fused result into byte_scan
                                            // for "process_scan".
                                            icp = WelleLio.Scan_Process(byte_color, ushort_depth, ComputerInfo.UsingNvdia);
                                            byte_scan = WelleLio.Scan_Paint(byte_scan, ComputerInfo.UsingNvdia);
                                        }
                                        else if (mode == (int)ViewMode.MODE_FACE && FaceStatus != 0)
                                        {

                                            // Face mode fuses only the extracted face buffers;
                                            // when FaceStatus is 0, icp keeps its previous value.
                                            icp = WelleLio.Scan_Process(byte_face, ushort_face, ComputerInfo.UsingNvdia);
                                            byte_scan = WelleLio.Scan_Paint(byte_scan, ComputerInfo.UsingNvdia);
                                        }

                                        ReportProgress("process_scan");

                                        // icp up to 30 leaves both flags clear, 31 to 70 marks the
                                        // frame unstable, and above 70 sets both flags: icp 50 is
                                        // unstable, icp 80 is also tracking lost.
                                        if (icp > 30 && icp <= 70)
                                        {
                                            unstable = true;
                                            tracking_lost = false;
                                        }
                                        else if (icp > 70)
                                        {
                                            tracking_lost = true;
                                            unstable = true;
                                        }
                                    }
                                    // byte_color is cleared after each fused frame.
                                    Array.Clear(byte_color, 0, byte_color.Length);
                                }
                                else if (mode < (int)ViewMode.MODE_BODY)
                                {
                                    // Reconfig output texture if Texture Switch changed 
                                    if (SoftWareInfo.TextureSwitchChanging)
                                    {
                                        // A texture change only updates RS_config; Scan3D receives
                                        // it with the next SetConfiguration call on start, retry
                                        // or mode change.
                                        if (SoftWareInfo.EnableOutputTexture)
                                        { RS_config.options = Intel.RealSense.Scan.ReconstructionOption.TEXTURE; }
                                        else
                                        { RS_config.options = Intel.RealSense.Scan.ReconstructionOption.SOLIDIFICATION; }
                                        SoftWareInfo.TextureSwitchChanging = false;
                                    }

                                    str_index = 7;
                                    // SetBitmap copies the Scan3D preview, which is disposed
                                    // straight after.
                                    SetBitmap(img_scan);
                                    str_index = 8;
                                    if (img_scan != null) { img_scan.Dispose(); }

                                    // Wait until user hit the "Scan" button
                                    if (scan_start)
                                    {
                                        // The scan starts through SetConfiguration with startScan
                                        // set; the UI switches to "scanning" only if that call
                                        // succeeds, but scan_start is cleared either way.
                                        RS_config.startScan = true;
                                        if (RS_scan.SetConfiguration(RS_config) == Status.STATUS_NO_ERROR)
                                        {
                                            ReportProgress("scanning");                               
                                        }
                                        scan_start = false;
                                    }
                                    if (scan_retry)
                                    {
                                        timer_Timeout.Stop();
                                        // Retry sends startScan false, dropping Scan3D back to
                                        // preview.
                                        RS_config.startScan = false;
                                        if (RS_scan.SetConfiguration(RS_config) == Status.STATUS_NO_ERROR)
                                        {
                                            ReportProgress("preview");
                                        }
                                        scan_retry = false;
                                    }
                                    str_index = 9;
                                }
                                str_index = 5;
                                // The depth buffer is cleared and both frame images are disposed
                                // on each processed frame.
                                Array.Clear(ushort_depth, 0, ushort_depth.Length);
                                img_depth.Dispose();
                                img_color.Dispose();
                                // "distance_evaluate" runs Scan_Hints on the UI thread using the
                                // distance measured for this frame.
                                ReportProgress("distance_evaluate");
                            }
                            // Every frame that AcquireFrame returned is released, including frames
                            // without color or depth.
                            RS_sm.ReleaseFrame();
                        }
                        // Switch mode
                        else
                        {
                            // "mode_changing" opens the mode dialog on its own thread if none is
                            // open.
                            ReportProgress("mode_changing");
                            switch (SoftWareInfo.ScanMode)
                            {
                                 // Head Mode
                                case (int)ViewMode.MODE_HEAD:
                                    ReportProgress("head_mode");
                                    if (RS_config != null)
                                    {
                                        // Head and object modes only reconfigure Scan3D and clear
                                        // ModeChanging, so the loop carries on in the same
                                        // session; if RS_config is null, ModeChanging stays set.
                                        RS_config.mode = ScanningMode.VARIABLE;

                                        if (SoftWareInfo.EnableOutputTexture)
                                        { RS_config.options = Intel.RealSense.Scan.ReconstructionOption.TEXTURE; }
                                        else
                                        { RS_config.options = Intel.RealSense.Scan.ReconstructionOption.SOLIDIFICATION; }

                                        RS_scan.SetConfiguration(RS_config);
                                        ModeChanging = false;
                                    }
                                    break;
                                // Object Mode
                                case (int)ViewMode.MODE_OBJECT:
                                    ReportProgress("object_mode");
                                    if (RS_config != null)
                                    {
                                        RS_config.mode = ScanningMode.OBJECT_ON_PLANAR_SURFACE_DETECTION;

                                        if (SoftWareInfo.EnableOutputTexture)
                                        { RS_config.options = Intel.RealSense.Scan.ReconstructionOption.TEXTURE; }
                                        else
                                        { RS_config.options = Intel.RealSense.Scan.ReconstructionOption.SOLIDIFICATION; }

                                        RS_scan.SetConfiguration(RS_config);
                                        ModeChanging = false;
                                    }
                                    break;
                                // Body and face modes leave ModeChanging set, so the loop ends
                                // below and ViewingComplete starts a new session for the new mode.
                                case (int)ViewMode.MODE_BODY:
                                    Console.WriteLine("case 3 : body_mode");
                                    ReportProgress("body_mode");
                                    break;
                                case (int)ViewMode.MODE_FACE:
                                    Console.WriteLine("case 4 : mask_mode");
                                    ReportProgress("mask_mode");
                                    break;
                            }
                            mode = SoftWareInfo.ScanMode;
                            // Ending with ModeChanging set skips model processing after the loop
                            // and lets ViewingComplete restart DoViewing.
                            if (ModeChanging) { break; }
                        }
                        mode = SoftWareInfo.ScanMode;
                        scanStop = scan_stop;
                        Import_status = import;
                        close_status = close;

                        // 每20個frame，強制clean一次
                        if (memoryCleanCount > 20)
                        {
                            // A full collection every 21 iterations reclaims the per-frame buffers
                            // and images.
                            memoryCleanCount = 0;
                            GC.Collect();
                        }

                        timer_Timeout.Stop();
                        // A stop, import or close request ends the loop; what follows depends on
                        // which flag is set.
                        if (scanStop || Import_status || close_status)
                        {
                            Console.WriteLine("Error : if (ScanStopConfirm || ImportComfirm || CloseComfirm)");
                            break;
                        }
                    }
                }
                catch (Exception exAll)
                {
                    // Any exception ends the session: STATUS_EXEC_ABORTED sends it down the error
                    // report path below.
                    Console.WriteLine("Error : Catch in DoWork While, CatchSegment = " + str_index);
                    Functions.Edit_Log(exAll.Message);
                    RS_result = Status.STATUS_EXEC_ABORTED;
                }
                timer_Timeout.Stop();
                sw.Stop();
                Console.WriteLine("End At : " + DateTime.Now.TimeOfDay);
                // A run of 1 minute 5.432 seconds prints as 00:01:05.43.
                TimeSpan ts = sw.Elapsed;
                // Format and display the TimeSpan value.
                string elapsedTime = String.Format("{0:00}:{1:00}:{2:00}.{3:00}",
                    ts.Hours, ts.Minutes, ts.Seconds,
                    ts.Milliseconds / 10);
                Console.WriteLine("Working time " + elapsedTime);

                HandyWorking = false;
                Functions.Edit_Log("Result : " + RS_result.ToString());
                // Process Model Created by Scan API
                if (RS_result == Status.STATUS_NO_ERROR)
                {
                    // After a mode change, the session ends with neither model processing nor a
                    // fail report.
                    if (!ModeChanging)
                    {
                        ReportProgress("process");                        
                        #region Scanning_Stop
                        // This reads scan_stop directly, not the copy taken in the loop.
                        if (scan_stop)
                        {
                            try
                            { 
                                // DisplayModelPath is cleared first and only set by a branch that
                                // produces a model, so an empty path afterwards means the stop
                                // failed.
                                SoftWareInfo.ImportModelMode = false;
                                SoftWareInfo.DisplayModelPath = String.Empty;
                                if (SoftWareInfo.ScanMode >= (int)ViewMode.MODE_BODY)
                                {
                                    // A successful Scan_Stop clears PELVILIADll_Inited, so the
                                    // cleanup after this block does not stop fusion a second time.
                                    if(WelleLio.Scan_Stop(true, ComputerInfo.UsingNvdia, ModelFolderPath, PointCloudName, SoftWareInfo.ScanMode))
                                    {
                                        WelleLio.PELVILIADll_Inited = false;
                                        string xyzfilepath = Path.Combine(ModelFolderPath);
                                        ModelPath = Path.Combine(ModelFolderPath, "MeshResult.ply");                                        
                                        // An old MeshResult.ply is deleted so that neither a later
                                        // check nor the catch block's fallback picks up a model
                                        // from an earlier scan.
                                        if (File.Exists(ModelPath))
                                        { File.Delete(ModelPath); }
                                        // Reconstruct model with normal or high quality
                                        if (WelleLio.Scan_Reconstruct(SoftWareInfo.ScanQuality, ComputerInfo.UsingNvdia, ModelFolderPath, PointCloudName, ModelName))
                                        {
                                            // The PLY path is shown only when Scan_Reconstruct
                                            // reports success.
                                            SoftWareInfo.DisplayModelPath = ModelPath;
                                        }
                                    }
                                }
                                else if (RS_scan.Reconstruct(FileFormat.OBJ, ModelPath) == Status.STATUS_NO_ERROR)
                                {
                                    // Scan3D writes an OBJ to the current ModelPath; it is then
                                    // loaded, centered, converted and saved again under a new
                                    // name.
                                    ModelMesh model = new ModelMesh();
                                    model.ModelInfo = new FileInfo(ModelPath);
                                    ModelReader creater = new ModelReader();
                                    if(creater.Load_Model(ModelPath, ref model))
                                    {
                                        // ImportModelMode is true only while the model is being
                                        // loaded, converted and saved.
                                        SoftWareInfo.ImportModelMode = true;
                                        model.bbox.getCenter();
                                        bool converted = model.dataConvert();
                                        model.bbox.GetSize(model.scale);

                                        // ModelPath is changed to the re-saved file, which is the
                                        // path passed on for display.
                                        ModelPath = Path.Combine(ModelFolderPath, "MeshResultReSave.obj");
                                        ModelWriter modeloutput = new ModelWriter();
                                        // A model that fails to convert or to save is reported as
                                        // a failed stop below.
                                        if (converted && modeloutput.Create_Model(ModelPath, model, 1))
                                            SoftWareInfo.DisplayModelPath = ModelPath;

                                        SoftWareInfo.ImportModelMode = false;
                                    }
                                    else
                                    {
                                        Functions.Edit_Log("Resave error");
                                    }
                                }
                                else
                                {
                                    Functions.Edit_Log("Reconstruct Error");
                                }

                                // An empty DisplayModelPath at this point means no branch produced
                                // a model, so the stop is reported as a failure.
                                if (String.IsNullOrEmpty(SoftWareInfo.DisplayModelPath))
                                {
                                    ErrorCode = -5041;
                                    fail = true;
                                    ReportProgress("fail");
                                }
                            }
                            catch (Exception exrec)
                            {
                                // If the stop throws, an existing MeshResult.ply is still shown
                                // when texture output is enabled; otherwise the stop fails.
                                string xyzfilepath = Path.Combine(ModelFolderPath);
                                ModelPath = Path.Combine(ModelFolderPath, "MeshResult.ply");
                                if (SoftWareInfo.EnableOutputTexture && File.Exists(ModelPath))
                                {
                                    SoftWareInfo.DisplayModelPath = ModelPath;
                                }
                                else
                                {
                                    Functions.Edit_Log(exrec.Message);
                                    SoftWareInfo.DisplayModelPath = string.Empty;
                                    ErrorCode = -5041;
                                    fail = true;
                                    ReportProgress("fail");
                                } 
                            }
                        }
                        #endregion
                        else if (import == true)
                        {
                            // An import ends the session in import mode; ViewingComplete then
                            // shows the model.
                            SoftWareInfo.ImportModelMode = true;
                        }
                    }
                }
                else
                {
                    Functions.Edit_Log("Scanning Error !!!");
                    Console.WriteLine("RS_result = " + RS_result.ToString());
                    // A lost device is reported as -1 and any other failure as -5041.
                    if (RS_result == Status.STATUS_DEVICE_LOST)
                    { ErrorCode = -1; }
                    else
                    { ErrorCode = -5041; }
                    fail = true;
                    ReportProgress("fail");
                }

                // Fusion that is still initialized after error, import, close or mode-change exits
                // is stopped with false here and marked uninitialized.
                if (WelleLio.PELVILIADll_Inited)
                {
                    WelleLio.Scan_Stop(false, ComputerInfo.UsingNvdia, ModelFolderPath, PointCloudName, SoftWareInfo.ScanMode);
                    WelleLio.PELVILIADll_Inited = false;
                }
            }
            // The projection, SenseManager and device are disposed even when setup failed, and any
            // error during disposal is only logged.
            try
            {
                if (RS_projection != null) { RS_projection.Dispose(); }
                if (RS_sm != null) { RS_sm.Dispose(); }
                if (RS_device != null) { RS_device.Dispose(); RS_device = null; }
                // The serial port exists only for non-HID devices and is closed only if it is
                // open.
                if ((device_port != null) && (device_port.IsOpen))
                {
                    device_port.Close();
                    device_port.Dispose();
                }
            }
            catch (Exception exDispose)
            {
                Functions.Edit_Log(exDispose.Message);
            }

            Console.WriteLine("Before BeginInvoke");
            // BeginInvoke queues ViewingComplete on the UI thread without waiting, so this method
            // can return even if ViewingComplete aborts this thread.
            this.BeginInvoke((Action)(() =>
            {
                ViewingComplete();
            }));
            Console.WriteLine("After BeginInvoke");
        }

        /// <summary>
        /// Runs the UI update named by state on the UI thread through Invoke, which blocks the
        /// calling thread until the update finishes. A state string that matches no case does
        /// nothing.
        /// </summary>
        void ReportProgress(string state)
        {
            this.Invoke((Action)(() =>
            {
                switch (state)
                {
                    case "fail":
                        #region fail
                        Fail_Status();                        
                        #endregion
                        break;
                    case "preview":
                        #region preview
                        // "preview" resets the whole UI to idle: it disposes the dark overlay and
                        // banner left by "process", hides the retry dialog, and clears icp, the
                        // tracking flags and bitmap_scan.
                        lb_status.Image = list_status.Images[(int)status.idle];                        
                        panel_btnStart.BackgroundImage = Properties.Resources.btn_start;
                        btn_start.Text = StringTable.btn_startScan;
                        panel_error.Visible = false;
                        panel_error.SendToBack();
                        panel_select.Visible = true;
                        panel_process.Visible = false;
                        if (dark_panel != null) { dark_panel.Dispose(); dark_panel = null; }
                        if (banner != null) { banner.Close(); banner = null; }
                        lb_preview.Visible = true;
                        lb_scan.Visible = false;
                        lb_process.Visible = false;
                        btn_alert.Visible = false;
                        timer_scan.Enabled = false;
                        panel_retryDialog.Visible = false;
                        icp = 0;
                        tracking_lost = false;
                        unstable = false;
                        if (bitmap_scan != null)
                        {
                            bitmap_scan.Dispose();
                            bitmap_scan = null;
                        }
                        lb_MaskAlert.Visible = false;
                        #endregion
                        break;
                    case "scanning":
                        #region scanning
                        // "scanning" shows the scan labels and the alert button and starts
                        // timer_scan.
                        lb_status.Image = list_status.Images[(int)status.scanning];
                        panel_select.Visible = false;
                        panel_process.Visible = true;
                        lb_preview.Visible = false;
                        lb_scan.Visible = true;
                        lb_process.Visible = false;
                        lb_MaskAlert.Visible = false;
                        btn_alert.Visible = true;                                                
                        timer_scan.Enabled = true;
                        #endregion
                        break;
                    case "process":
                        #region process
                        lb_status.Image = list_status.Images[(int)status.processing];
                        // The overlay is only built while the form is visible; the label and timer
                        // changes below apply either way.
                        if (this.Visible)
                        {
                            Rectangle bounds = this.ClientRectangle;
                            Bitmap bitmap = new Bitmap(bounds.Width, this.ClientRectangle.Height);
                            using (Graphics g = Graphics.FromImage(bitmap))
                            {
                                g.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
                                // CopyFromScreen captures whatever is on screen over the client
                                // area, including any window covering it.
                                g.CopyFromScreen(this.PointToScreen(new Point(0,0)), new Point(0, 0), this.ClientRectangle.Size);
                                double darkValue = 0.6;
                                // An alpha of 255 * 0.6 gives 153, so the black fill darkens the
                                // captured image by about 60 percent.
                                Color dark = Color.FromArgb((int)(255 * darkValue), Color.Black);
                                using (Brush darkBrush = new SolidBrush(dark))
                                {
                                    g.FillRectangle(darkBrush, this.ClientRectangle);
                                }
                            }
                            dark_panel = new Panel();
                            dark_panel.Location = new Point(0, 0);
                            dark_panel.Size = this.ClientRectangle.Size;
                            dark_panel.BackgroundImage = bitmap;
                            // The darkened image becomes the background of a panel covering the
                            // client area, and "preview" disposes that panel.
                            this.Controls.Add(dark_panel);
                            dark_panel.BringToFront();
                            banner = new Form_CycleBanner();
                            // The banner is centered over the form: a 1000-pixel-wide form and a
                            // 300-pixel banner place it at Left + 350.
                            banner.Location = new Point(this.Left + ((this.Width - banner.Width) / 2), this.Top + ((this.Height - banner.Height) / 2));
                            banner.Show(this);
                        }
                        panel_select.Visible = false;
                        panel_process.Visible = true;
                        lb_preview.Visible = false;
                        lb_scan.Visible = false;
                        lb_process.Visible = true;
                        timer_scan.Enabled = false;
                        #endregion
                        break;
                    case "retry":
                        #region retry
                        panel_retryDialog.BringToFront();
                        // The retry dialog is centered in panel_scan: an 800-pixel panel and a
                        // 400-pixel dialog give x = 200.
                        panel_retryDialog.Location = new Point((panel_scan.Width - panel_retryDialog.Width) / 2,
                                                               (panel_scan.Height - panel_retryDialog.Height) / 2);
                        panel_retryDialog.Visible = true;
                        #endregion
                        break;
                    case "not_retry":
                        #region not_retry
                        panel_retryDialog.Visible = false;
                        #endregion
                        break;
                    case "process_preview":
                        #region process_preview
                        if (byte_preview != null)
                        {                            
                            Preview_Display(byte_preview, ViewWidth, ViewHeight, 3);
                        }
                        #endregion
                        break;
                    case "process_scan":
                        #region process_scan
                        if (byte_scan != null)
                        {
                            // byte_scan is drawn with 4 bytes per pixel at the resolution size,
                            // while the preview uses 3.
                            Scan_Display(byte_scan, ResolutionWidth, ResolutionHeight, 4);
                        }  
                        #endregion
                        break;
                    case "close":
                        #region close
                        Close_Application();
                        #endregion
                        break;
                    case "head_mode":
                        #region head_mode
                        // Each mode state lights its own button, grays its label to (100, 100,
                        // 100) and whitens the other three.
                        btn_head.BackgroundImage = Properties.Resources.btn_selectMode_head_on;
                        btn_obj.BackgroundImage = Properties.Resources.btn_selectMode_object_off;
                        btn_body.BackgroundImage = Properties.Resources.btn_selectMode_body_off;
                        btn_mask.BackgroundImage = Properties.Resources.btn_selectMode_mask_off;
                        lb_head.ForeColor = Color.FromArgb(100, 100, 100);
                        lb_obj.ForeColor = Color.White;
                        lb_body.ForeColor = Color.White;
                        lb_mask.ForeColor = Color.White;
                        lb_MaskAlert.Visible = false;

                        // Scan_Hints uses ScanRangeMaximum as the near limit and ScanRangeMinimum
                        // as the far limit: 20 to 60 for HID devices and 30 to 50 for the others.
                        if (DeviceInfo.IsHID)
                        {
                            ScanRangeMinimum = 60;
                            ScanRangeMaximum = 20;                            
                        }
                        else
                        {
                            ScanRangeMinimum = 50;
                            ScanRangeMaximum = 30;
                        }
                        #endregion
                        break;
                    case "object_mode":
                        #region object_mode
                        btn_head.BackgroundImage = Properties.Resources.btn_selectMode_head_off;
                        btn_obj.BackgroundImage = Properties.Resources.btn_selectMode_object_on;
                        btn_body.BackgroundImage = Properties.Resources.btn_selectMode_body_off;
                        btn_mask.BackgroundImage = Properties.Resources.btn_selectMode_mask_off;
                        lb_head.ForeColor = Color.White;
                        lb_obj.ForeColor = Color.FromArgb(100, 100, 100);
                        lb_body.ForeColor = Color.White;
                        lb_mask.ForeColor = Color.White;
                        lb_MaskAlert.Visible = false;

                        if (DeviceInfo.IsHID)
                        {
                            ScanRangeMinimum = 60;
                            ScanRangeMaximum = 20;                                                       
                        }
                        else
                        {
                            ScanRangeMinimum = 50;
                            ScanRangeMaximum = 30;
                        }
                        #endregion
                        break;
                    case "body_mode":
                        #region body_mode
                        btn_head.BackgroundImage = Properties.Resources.btn_selectMode_head_off;
                        btn_obj.BackgroundImage = Properties.Resources.btn_selectMode_object_off;                        
                        Console.WriteLine("SoftWareInfo.ScanQuality = " + SoftWareInfo.ScanQuality);
                        // The body button image follows ScanQuality; any value other than low or
                        // medium gets the H image.
                        if (SoftWareInfo.ScanQuality == SoftWareInfo.quality_low)
                        { btn_body.BackgroundImage = Properties.Resources.btn_selectMode_body_L_on; }
                        else if (SoftWareInfo.ScanQuality == SoftWareInfo.quality_medium)
                        { btn_body.BackgroundImage = Properties.Resources.btn_selectMode_body_M_on; }
                        else
                        { btn_body.BackgroundImage = Properties.Resources.btn_selectMode_body_H_on; }

                        btn_mask.BackgroundImage = Properties.Resources.btn_selectMode_mask_off;
                        lb_head.ForeColor = Color.White;
                        lb_obj.ForeColor = Color.White;
                        lb_body.ForeColor = Color.FromArgb(100, 100, 100);
                        lb_mask.ForeColor = Color.White;
                        lb_MaskAlert.Visible = false;

                        if (DeviceInfo.IsHID)
                        {
                            ScanRangeMinimum = 60;
                            ScanRangeMaximum = 20;
                        }
                        else
                        {
                            ScanRangeMinimum = 50;
                            ScanRangeMaximum = 30;
                        }
                        #endregion
                        break;
                    case "mask_mode":
                        #region mask_mode
                        btn_head.BackgroundImage = Properties.Resources.btn_selectMode_head_off;
                        btn_obj.BackgroundImage = Properties.Resources.btn_selectMode_object_off;
                        btn_body.BackgroundImage = Properties.Resources.btn_selectMode_body_off;
                        btn_mask.BackgroundImage = Properties.Resources.btn_selectMode_mask_on;
                        lb_head.ForeColor = Color.White;
                        lb_obj.ForeColor = Color.White;
                        lb_body.ForeColor = Color.White;
                        lb_mask.ForeColor = Color.FromArgb(100, 100, 100);
                        lb_MaskAlert.Visible = false;

                        if (DeviceInfo.IsHID)
                        {
                            ScanRangeMinimum = 60;
                            ScanRangeMaximum = 20;                            
                        }
                        else
                        {
                            ScanRangeMinimum = 50;
                            ScanRangeMaximum = 30;
                        }
                        #endregion
                        break;
                    case "mode_changing":
                        #region mode_changing
                        // Open_Dialog runs on its own thread, so the mode dialog has its own
                        // message loop while the worker reconfigures.
                        if (form_mode == null)
                        {
                            Thread th = new Thread(Open_Dialog);
                            th.Start();
                        }
                        #endregion
                        break;
                    case "mode_steady":
                        #region mode_steady
                        // The dialog runs its own message loop on the thread that opened it, so
                        // it is closed there, once that loop has made its window.
                        if (form_mode != null && form_mode.IsHandleCreated)
                        {
                            Console.WriteLine("mode_steady");
                            Form_Mode dialog = form_mode;
                            // The dialog is hidden and closed through its own Invoke, and
                            // form_mode is cleared so a later change can open a new one.
                            dialog.Invoke((Action)(() => { dialog.Hide(); dialog.Close(); }));
                            form_mode = null;
                            GC.Collect();
                        }
                        #endregion
                        break;
                    case "distance_evaluate":
                        #region distance_evaluate
                        // Scan_Hints updates the hint from the latest distance and tracking flags.
                        Scan_Hints();
                        #endregion
                        break;                                  
                }
            }));
        }

        /// <summary>
        /// Runs on the UI thread after DoViewing ends. Nothing happens when the session failed;
        /// otherwise a mode change restarts DoViewing on a new thread, and close is checked before
        /// import and stop.
        /// </summary>
        void ViewingComplete()
        {
            Functions.Edit_Log("RunWorkerCompleted");
            Console.WriteLine("ViewingComplete");
            if (!fail)
            {
                // Mode changing
                if (ModeChanging)
                {
                    // thread is the worker that queued this call; it is aborted, then replaced
                    // after 100 ms by a new thread running DoViewing.
                    thread.Abort();
                    Thread.Sleep(100);
                    thread = new Thread(DoViewing);
                    while (thread.ThreadState != System.Threading.ThreadState.Unstarted)
                    { Thread.Sleep(10); }
                    thread.Start();
                }
                else
                {
                    if (close)
                    {
                        Close_Application();
                    }
                    // model process have next : scan_stop = true 、import = true
                    else if (import || scan_stop)
                    {
                        // Display_Model shows the model after a stop or an import.
                        Display_Model();
                    }
                }
            }
        }

        /// <summary>
        /// Turns distance and the tracking flags into ScanStatus. With limits 30 and 50, a distance
        /// of 25 gives Close, 55 gives Far and 40 gives Ok, and 0 gives Lost. Only body and head
        /// modes update scan_ready; other modes keep its previous value.
        /// </summary>
        void Scan_Hints()
        {
            ScanStatus = StringTable.Status_Normal;

            if(distance != 0)
            {
                if (distance < ScanRangeMaximum)
                {
                    ScanStatus = StringTable.Status_Close;
                    if (SoftWareInfo.ScanMode == (int)ViewMode.MODE_BODY || SoftWareInfo.ScanMode == (int)ViewMode.MODE_HEAD)
                    { scan_ready = false; }
                }
                else if (distance > ScanRangeMinimum)
                {
                    ScanStatus = StringTable.Status_Far;
                    if (SoftWareInfo.ScanMode == (int)ViewMode.MODE_BODY || SoftWareInfo.ScanMode == (int)ViewMode.MODE_HEAD)
                    { scan_ready = false; }
                }
                else if (distance >= ScanRangeMaximum && distance <= ScanRangeMinimum)
                {
                    ScanStatus = StringTable.Status_Ok;
                    if (SoftWareInfo.ScanMode == (int)ViewMode.MODE_BODY || SoftWareInfo.ScanMode == (int)ViewMode.MODE_HEAD)
                    { scan_ready = true; }
                }

                if (unstable)
                { ScanStatus = 8 - ScanStatus; }
            }
            else if (distance == 0)
            {
                ScanStatus = StringTable.Status_Lost;
                if (SoftWareInfo.ScanMode == (int)ViewMode.MODE_BODY || SoftWareInfo.ScanMode == (int)ViewMode.MODE_HEAD)
                { scan_ready = false; }
            }

            // Lost tracking overrides every status above, including an Ok distance.
            if (tracking_lost)
            {
                ScanStatus = StringTable.Status_Lost;
                if (SoftWareInfo.ScanMode == (int)ViewMode.MODE_BODY || SoftWareInfo.ScanMode == (int)ViewMode.MODE_HEAD)
                { scan_ready = false; }
            }

            // Change_Hint runs only when the status changes, so FrameIndex and the pen are not
            // reset on every frame.
            if (HintStatus != ScanStatus)
            {
                HintStatus = ScanStatus;
                Change_Hint(HintStatus);
            }
        }

        /// <summary>
        /// Sets the crosshair bitmap, pen color and hint text for a status; an unknown status gets
        /// the Ok look. A new 10-pixel alert_pen is made from the chosen color, and FrameIndex
        /// restarts at 0.
        /// </summary>
        void Change_Hint(int Status)
        {
            switch (Status)
            {
                case (StringTable.Status_Close):
                    bitmap_crosshair = bitmap_close;
                    color_pen = color_orange;
                    str_hint = str_close;
                    break;
                case (StringTable.Status_Far):
                    bitmap_crosshair = bitmap_far;
                    color_pen = color_orange;
                    str_hint = str_far;
                    break;
                case (StringTable.Status_Ok):
                    bitmap_crosshair = bitmap_ok;
                    color_pen = color_green;
                    str_hint = String.Empty;
                    break;
                case (StringTable.Status_Lost):
                    bitmap_crosshair = bitmap_lost;
                    color_pen = color_red;
                    str_hint = str_lost;
                    break;
                case (StringTable.Status_Unstable):
                    bitmap_crosshair = bitmap_unstable;
                    color_pen = color_orange;
                    str_hint = str_unstable;
                    break;
                case (StringTable.Status_Unstable_Far):
                    bitmap_crosshair = bitmap_unstable_far;
                    color_pen = color_orange;
                    str_hint = str_far;
                    break;
                case (StringTable.Status_Unstable_Close):
                    bitmap_crosshair = bitmap_unstable_close;
                    color_pen = color_orange;
                    str_hint = str_close;
                    break;
                default:
                    bitmap_crosshair = bitmap_ok;
                    color_pen = color_green;
                    str_hint = String.Empty;
                    break;
            }
            alert_pen = new Pen(color_pen, 10);
            FrameIndex = 0;
        }
    }
}
