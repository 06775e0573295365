/*
 * Draws the scanner's live preview and its overlays, and turns button presses, both from a keyed
 * HID device and from the form's own controls, into scan, mode and settings changes. The paint
 * handler scales the preview bitmap to the picture box height and centres it. It then stacks the
 * fusion scan image, an alert frame, a face mask or an animated crosshair, hint text and a
 * distance readout on the same rectangle. Key presses go through One_Click and Long_Press, which
 * set flags such as scan_start, scan_stop, scan_retry and ModeChanging, or call ReportProgress,
 * instead of running a scan directly. The rest resets the UI after a failure, keeps the retry
 * dialog centred on resize, closes or hands off to the model view form, and runs the scan
 * sensitivity menu.
 */
using System;
using System.Windows.Forms;
using PELVILIAInput_dll;
using System.Threading;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
 
 
namespace BraviTra
{
    public partial class Form_Scan : Form
     {
        /// <summary>
        /// Runs under lock(this), so it never overlaps other code that locks the same form
        /// instance. zoom is box height over original preview height, and width follows from it.
        /// For example, a 640x480 original in a 1280x720 box gives zoom 1.5, width 960 and
        /// DisplayRec.X (1280-960)/2 = 160.
        /// </summary>
        private void panel_preview_Paint(object sender, PaintEventArgs e)
        {
            lock (this)
            {
                // Nothing is drawn while the mode logo is pending, while no device is connected,
                // or when no paint arguments were passed.
                if (!ModeLogoShowing && DeviceInfo.connected && e != null)
                {
                    zoom = (float)pBox_preview.Height / OriginalPreviewHeight;
                    DisplayPreviewWidth = OriginalPreviewWidth * zoom;
                    DisplayRec = new Rectangle((pBox_preview.Width - (int)DisplayPreviewWidth) / 2, 0, (int)DisplayPreviewWidth, pBox_preview.Height);
                    
                    if (bitmap_preview != null)
                    {
                        e.Graphics.DrawImage(bitmap_preview, DisplayRec);
                    }

                    // The scan bitmap goes into the same DisplayRec as the preview, so both images
                    // line up pixel for pixel, but only while a fusion scan runs.
                    if (bitmap_scan != null && FusionScanning)
                    {
                        e.Graphics.DrawImage(bitmap_scan, DisplayRec);
                    }
                    // An inset pen keeps the alert border inside DisplayRec. btn_alert is aligned
                    // to the right edge of the displayed image, with 6 pixels of overhang.
                    if ( panel_process.Visible && !SoftWareInfo.ImportModelMode )
                    {
                        btn_alert.BackColor = color_pen;
                        btn_alert.Left = DisplayRec.X + DisplayRec.Width - btn_alert.Width + 6;
                        alert_pen.Alignment = PenAlignment.Inset;
                        e.Graphics.DrawRectangle(alert_pen, DisplayRec);
                    }
                    if (SoftWareInfo.EnableScanTip)
                    {
                        if (SoftWareInfo.ScanMode == (int)ViewMode.MODE_FACE)
                        {
                            if(!FusionScanning)
                            {
                                // The mask alert label is as wide as the displayed image and sits
                                // 53 pixels high, directly above the picture box.
                                lb_MaskAlert.Size = new Size((int)DisplayPreviewWidth,53);
                                lb_MaskAlert.Location = new Point(pBox_preview.Left + (pBox_preview.Width - (int)DisplayPreviewWidth) / 2, pBox_preview.Top - 53);
                                lb_MaskAlert.Visible = true;
                                // A FaceStatus of 1 shows the green mask. Any other value shows
                                // the red one. Both are scaled by zoom and centred in the box.
                                if (FaceStatus == 1)
                                {
                                    e.Graphics.DrawImage(bitmap_mask_green,
                                        (pBox_preview.Width - bitmap_mask_green.Width * zoom) / 2,
                                        (pBox_preview.Height - bitmap_mask_green.Height * zoom) / 2,
                                        bitmap_mask_green.Width * zoom, bitmap_mask_green.Height * zoom);
                                }
                                else
                                {
                                    e.Graphics.DrawImage(bitmap_mask_red,
                                        (pBox_preview.Width - bitmap_mask_green.Width * zoom) / 2,
                                        (pBox_preview.Height - bitmap_mask_green.Height * zoom) / 2,
                                        bitmap_mask_green.Width * zoom, bitmap_mask_green.Height * zoom);
                                }
                            }
                            else
                            {
                                // The label is hidden during fusion scanning so it does not cover
                                // the scan view.
                                lb_MaskAlert.Visible = false;
                            }
                        }
                        else
                        {
                            if (bitmap_crosshair != null)
                            {
                                // FrameIndex counts paints, and each animation frame is held for
                                // 10 of them. With 4 frames, FrameIndex runs 0 to 39 and switches
                                // to frames 0, 1, 2 and 3 at 0, 10, 20 and 30. The crosshair is
                                // drawn unscaled and centred.
                                FrameIndex++;
                                if (FrameIndex >= bitmap_crosshair.GetFrameCount(FrameDimension.Time) * 10) { FrameIndex = 0; }
                                if (FrameIndex % 10 == 0) { bitmap_crosshair.SelectActiveFrame(FrameDimension.Time, FrameIndex / 10); }
                                e.Graphics.DrawImage(bitmap_crosshair, (pBox_preview.Width - bitmap_crosshair.Width) / 2, (pBox_preview.Height - bitmap_crosshair.Height) / 2, bitmap_crosshair.Width, bitmap_crosshair.Height);
                            }
                        }
                                                
                        if (!string.IsNullOrEmpty(str_hint))
                        {
                            // Each paint creates the font, scaled down by the screen scaling
                            // factor, and disposes it again. The hint is placed 73 pixels above
                            // the crosshair's top edge and spans the full box width.
                            hint_font = new Font("Arial", 23 / ScreenUtil.GetScalingFactor(), FontStyle.Bold);
                            hint_x = 0;
                            hint_y = (pBox_preview.Height - bitmap_crosshair.Height) / 2 - 73;
                            hint_rect.X = hint_x - 1; hint_rect.Y = hint_y + 1; hint_rect.Width = pBox_preview.Width; hint_rect.Height = 73;
                            // A black pass drawn one pixel left and one pixel down, then a white
                            // pass, gives the text a drop shadow that stays readable on any
                            // preview colour.
                            e.Graphics.DrawString(str_hint, hint_font, Brushes.Black, hint_rect, hint_fornat);
                            hint_rect.X = hint_x; hint_rect.Y = hint_y;
                            e.Graphics.DrawString(str_hint, hint_font, Brushes.White, hint_rect, hint_fornat);
                            hint_font.Dispose();
                        }
                        // The distance shows in a 108x40 box at the bottom right of the displayed
                        // image, with the same black-then-white shadow. Zero distance or lost
                        // tracking shows "--- cm" instead.
                        if (distance != 0 && !tracking_lost)
                        {
                            hint_font = new Font("Arial", 23 / ScreenUtil.GetScalingFactor(), FontStyle.Regular);
                            hint_rect.X = DisplayRec.X + DisplayRec.Width - 108; hint_rect.Y = pBox_preview.Height - 40;
                            hint_rect.Width = 108; hint_rect.Height = 40;
                            e.Graphics.DrawString(distance.ToString() + " cm", hint_font, Brushes.Black, hint_rect, hint_fornat);
                            hint_rect.X = DisplayRec.X + DisplayRec.Width - 107; hint_rect.Y = pBox_preview.Height - 41;
                            e.Graphics.DrawString(distance.ToString() + " cm", hint_font, Brushes.White, hint_rect, hint_fornat);
                            hint_font.Dispose();
                        }
                        else if( distance == 0 || tracking_lost )
                        {
                            hint_font = new Font("Arial", 23 / ScreenUtil.GetScalingFactor(), FontStyle.Regular);
                            hint_rect.X = DisplayRec.X + DisplayRec.Width - 108; hint_rect.Y = pBox_preview.Height - 40;
                            hint_rect.Width = 108; hint_rect.Height = 40;
                            e.Graphics.DrawString("--- cm", hint_font, Brushes.Black, hint_rect, hint_fornat);
                            hint_rect.X = DisplayRec.X + DisplayRec.Width - 107; hint_rect.Y = pBox_preview.Height - 41;
                            e.Graphics.DrawString("--- cm", hint_font, Brushes.White, hint_rect, hint_fornat);
                            hint_font.Dispose();
                        }
                    }
                    else
                    {
                        // With scan tips disabled the mask label is hidden, so it cannot stay on
                        // screen from an earlier face-mode paint.
                        lb_MaskAlert.Visible = false;
                    }
                }
                else if (ModeLogoShowing)
                {
                    // Clears to light grey once, then resets the flag so the next paint draws the
                    // preview again. Open_Dialog sets the flag before it shows the mode dialog.
                    e.Graphics.Clear(Color.FromArgb(232, 232, 232));
                    ModeLogoShowing = false;
                }
                return;
            }
        }
        private void HID_Key_Pressed(object sender, RawInputEventArg e)
        {
            try
            {
                // 0x0100 is the Windows key-down message, so releases and repeats of other
                // messages are ignored. Only devices whose name contains both substrings below are
                // accepted.
                if ( DeviceInfo.connected && DeviceInfo.IsHID && e.KeyPressEvent.Message == 0x0100 )
                {
                    string data = e.KeyPressEvent.DeviceName;
                    if (data.Contains("11F1") && data.Contains("25E2"))
                    {
                        switch (e.KeyPressEvent.VKeyName)
                        {
                            // SPACE acts as a short press (start or stop). M acts as a long press
                            // (retry or change mode).
                            case "SPACE": One_Click(); break;
                            case "M": Long_Press(); break;
                            default: break;
                        }
                    }
                }
            }
            catch (Exception ex) { Functions.Edit_Log(ex.Message); Functions.Edit_Log("HID Error"); }
            return;
        }
        private void Long_Press()
        {
            // The checks run in priority order, and the first match returns. A visible retry
            // dialog takes the press as a retry. Otherwise a running scan is asked to retry
            // through ReportProgress.
            if (panel_retryDialog.Visible) { scan_retry = true; return; }
            if (SoftWareInfo.ScanMode >= (int)ViewMode.MODE_BODY && FusionScanning) { ReportProgress("retry"); return; }
            if (SoftWareInfo.ScanMode < (int)ViewMode.MODE_BODY && panel_process.Visible) { ReportProgress("retry"); return; }
            // Reached only when no scan is running, so the press cycles the scan mode instead.
            if ( (SoftWareInfo.ScanMode >= (int)ViewMode.MODE_BODY && !FusionScanning ) || ( SoftWareInfo.ScanMode < (int)ViewMode.MODE_BODY && !panel_process.Visible ) )
            {
                // Because this is an else-if chain, each press moves exactly one step. The order
                // is HEAD to OBJECT, then to BODY if fusion is enabled or back to HEAD if not, and
                // BODY to FACE to HEAD. ModeChanging is set even if the current mode matches none
                // of these.
                if (SoftWareInfo.ScanMode == (int)ViewMode.MODE_HEAD) { SoftWareInfo.ScanMode = (int)ViewMode.MODE_OBJECT; }
                else if (SoftWareInfo.ScanMode == (int)ViewMode.MODE_OBJECT && SoftWareInfo.EnableFusion) { SoftWareInfo.ScanMode = (int)ViewMode.MODE_BODY; }
                else if (SoftWareInfo.ScanMode == (int)ViewMode.MODE_OBJECT && !SoftWareInfo.EnableFusion) { SoftWareInfo.ScanMode = (int)ViewMode.MODE_HEAD; }
                else if (SoftWareInfo.ScanMode == (int)ViewMode.MODE_BODY) { SoftWareInfo.ScanMode = (int)ViewMode.MODE_FACE; }
                else if (SoftWareInfo.ScanMode == (int)ViewMode.MODE_FACE) { SoftWareInfo.ScanMode = (int)ViewMode.MODE_HEAD; }
                ModeChanging = true;
            }
        }
        private void One_Click()
        {
            // With the process panel hidden, a click starts a scan. Otherwise it answers the retry
            // dialog with "not_retry" if that is open, or stops the scan.
            if( !panel_process.Visible ) { Start_Scan(); return; }
            if( panel_process.Visible )
            {
                if (panel_retryDialog.Visible) { ReportProgress("not_retry"); return; }
                Stop_Scan();
            }
        }
        private void Start_Scan()
        {
            // Modes at or above MODE_BODY need no pending start and no running fusion scan.
            if (SoftWareInfo.ScanMode >= (int)ViewMode.MODE_BODY)
            {
                if (!scan_start && !FusionScanning)
                {
                    // In face mode scan_ready is recalculated from FaceStatus, so a scan starts
                    // only while the face is recognised as status 1.
                    if (SoftWareInfo.ScanMode == (int)ViewMode.MODE_FACE)
                    {
                        if (FaceStatus == 1) {  scan_ready = true; }
                        else { scan_ready = false; }
                    }
                    if (scan_ready)
                    {
                        // The elapsed time is reset before scan_start is raised, so timing begins
                        // at zero for the new scan.
                        SoftWareInfo.ElapsedTime = 0;
                        scan_start = true;
                        if (SoftWareInfo.EnableSound) { audio_start.Play(); }
                    }
                }
            }
            else
            {
                // Other modes also need the process panel hidden and scan_ready already true.
                if (!scan_start && !panel_process.Visible && scan_ready)
                {
                    SoftWareInfo.ElapsedTime = 0;
                    scan_start = true;
                    if (SoftWareInfo.EnableSound) { audio_start.Play(); }
                }
            }
        }
        private void Stop_Scan()
        {
            if (SoftWareInfo.ScanMode >= (int)ViewMode.MODE_BODY)
            {
                // In fusion modes FusionScanning is cleared at once, so the paint handler stops
                // drawing the scan overlay. scan_stop is raised as well.
                if (FusionScanning)
                {
                    FusionScanning = false;
                    scan_stop = true;
                    if (SoftWareInfo.EnableSound) { audio_stop.Play(); }
                }
            }
            else
            {
                // Other modes only raise scan_stop, and only while the process panel is visible.
                if (panel_process.Visible)
                {
                    scan_stop = true;
                    if (SoftWareInfo.EnableSound) { audio_stop.Play();  }
                }
            }
        }
        private void Fail_Status()
        {
            // The UI is switched to a retry state: the start button becomes retry, the device is
            // reset and the error panel is shown over the selection panel. The scan timer is
            // stopped and any dark overlay or banner is released.
            try
            {
                lb_status.Image = list_status.Images[0];
                panel_btnStart.BackgroundImage = Properties.Resources.btn_retry;
                btn_start.Text = StringTable.btn_retry;
                
                FusionScanUI_Enable(false);

                DeviceInfo.Reset_Device();
                
                Show_Error();

                panel_error.BringToFront();
                ModeChanging = false;
                panel_error.Visible = true;
                panel_select.Visible = true;
                panel_process.Visible = false;
                lb_preview.Visible = true;
                lb_scan.Visible = false;
                lb_process.Visible = false;
                btn_alert.Visible = false;
                timer_scan.Enabled = false;
                panel_retryDialog.Visible = false;
                scan_stop = false;
                if (dark_panel != null) { dark_panel.Dispose(); dark_panel = null; }
                if (banner != null) { banner.Close(); banner = null; }
                // Any exception inside the block is swallowed. A step that throws silently skips
                // every step after it.
                GC.Collect();
            }
            catch (Exception) { }
        }
      
        private void Form_Scan_SizeChanged(object sender, EventArgs e)
        {
            // Centres the retry dialog in panel_scan and shows the preview box again. The Resize
            // handler below hides it.
            panel_retryDialog.Location = new Point( ( panel_scan.Width - panel_retryDialog.Width ) / 2, ( panel_scan.Height - panel_retryDialog.Height ) / 2);
            pBox_preview.Visible = true;
        }
        private void Form_Scan_Resize(object sender, EventArgs e)
        {
            pBox_preview.Visible = false;
        }
        private void Close_Application()
        {
            Functions.Edit_Log("Close----");
            Hide();
            Close();
            // Environment.Exit ends the whole process, including any other threads, with the
            // current exit code.
            Environment.Exit(Environment.ExitCode);
        }
        private void Display_Model()
        {
            Hide();
            // Form_GL gets its own thread and message loop. The thread is a foreground thread by
            // default, so the process keeps running after this form is closed and disposed.
            Thread thread = new Thread(Open_FormGL);
            thread.Start();
            Close();
            Dispose();
        }
        
        public void Open_FormGL()
        {
            Form_GL gl = new Form_GL();
            // Application.Run blocks this thread until the GL form closes.
            Application.Run(gl);
        }
        private void Open_Dialog()
        {
            // Setting ModeLogoShowing makes the next preview paint clear the picture box to grey.
            ModeLogoShowing = true;
            form_mode = new Form_Mode(SoftWareInfo.ScanMode);
            form_mode.TopLevel = true;
            form_mode.StartPosition = FormStartPosition.Manual;
            // The dialog is centred over panel_scan in screen coordinates, found by adding the
            // form's position to the panel's offset. It stays in form_mode after ShowDialog
            // returns.
            form_mode.Location = new Point(Left + panel_scan.Left + (panel_scan.Width - form_mode.Width) / 2,
                                           Top + panel_scan.Top + (panel_scan.Height - form_mode.Height) / 2);
            form_mode.ShowDialog();
        }
        
        /// <summary>
        /// Removes the raw input message filter so HID key events stop reaching this closed form.
        /// </summary>
        private void Form_Scan_FormClosed(object sender, FormClosedEventArgs e) { rawinput.RemoveMessageFilter(); }
        private void lb_ScanSensitivity_Click(object sender, EventArgs e)
        {
            Control lb = (Control)sender;
            switch (lb.Name)
            {
                // Label n stores 7 - n, so lb_ScanSensitivity_1 gives 6 and lb_ScanSensitivity_7
                // gives 0.
                case "lb_ScanSensitivity_1": SoftWareInfo.Edit_ScanSensitivity(6); break;
                case "lb_ScanSensitivity_2": SoftWareInfo.Edit_ScanSensitivity(5); break;
                case "lb_ScanSensitivity_3": SoftWareInfo.Edit_ScanSensitivity(4); break;
                case "lb_ScanSensitivity_4": SoftWareInfo.Edit_ScanSensitivity(3); break;
                case "lb_ScanSensitivity_5": SoftWareInfo.Edit_ScanSensitivity(2); break;
                case "lb_ScanSensitivity_6": SoftWareInfo.Edit_ScanSensitivity(1); break;
                case "lb_ScanSensitivity_7": SoftWareInfo.Edit_ScanSensitivity(0); break;
                default: break;
            }
            // Shown as 7 minus the stored value. With a stored value of 4 this shows "3", matching
            // lb_ScanSensitivity_3. An unknown label name changes nothing here, but the text is
            // still refreshed and the changing flag is still set.
            lb_selectedScanSensitivity.Text = ( 7 - SoftWareInfo.ScanSensitivity ).ToString();
            SoftWareInfo.ScanSensitivityChanging = true;
        }
        private void btn_ScanSensitivity_Click(object sender, EventArgs e)
        {
            // Collapses every other settings menu and resets its selector image first, so only one
            // menu is open at a time.
            panel_dominant2.Visible = false;
            panel_dominant1.BackgroundImage = Properties.Resources.btn_selector_black;
            panel_quality2.Visible = false;
            panel_quality1.BackgroundImage = Properties.Resources.btn_selector_black;
            panel_language2.Visible = false;
            panel_language1.BackgroundImage = Properties.Resources.btn_selector_black;
            panel_sound2.Visible = false;
            panel_sound1.BackgroundImage = Properties.Resources.btn_selector_black;
            panel_export1.BackgroundImage = Properties.Resources.btn_selector_black;
            panel_export2.Visible = false;

            // Toggles the sensitivity menu. The selector image shows whether it is open or closed.
            if (panel_ScanSensitivityMenu.Visible)
            {
                panel_ScanSensitivity.BackgroundImage = Properties.Resources.btn_selector_black;
                panel_ScanSensitivityMenu.Visible = false;
            }
            else if (!panel_ScanSensitivityMenu.Visible)
            {
                panel_ScanSensitivity.BackgroundImage = Properties.Resources.btn_selector_black_open;
                panel_ScanSensitivityMenu.BringToFront();
                panel_ScanSensitivityMenu.Visible = true;
            }
        }
        private void btn_explanationSensitivity_Click(object sender, EventArgs e)
        {
            Form_Sensitivity form_sensitivity = new Form_Sensitivity();
            form_sensitivity.StartPosition = FormStartPosition.Manual;
            // The dialog is centred over panel_scan in screen coordinates. It is disposed
            // explicitly because ShowDialog does not dispose the form.
            form_sensitivity.Location = new Point(Left + panel_scan.Left + (panel_scan.Width - form_sensitivity.Width) / 2,
                                                  Top + panel_scan.Top + (panel_scan.Height - form_sensitivity.Height) / 2);
            form_sensitivity.ShowDialog();
            form_sensitivity.Dispose();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            // If base disposal throws, the exception is caught and Close is called instead.
            try { base.Dispose(disposing); }
            catch { Close(); }
        }
       
    }
}
