/*
 * Handles the scan form's label and window-chrome interactions: a vertical dragger that scrolls a
 * three-slot language picker, language, quality, hand and account label clicks, owner-drawn
 * tooltips for the scan modes, title-bar window dragging, error text lookup, and hover images for
 * buttons. Language selection runs from lb_dragger_MouseMove, which fills three labels with native
 * language names, to lb_language_Click, which turns the clicked label's text into a culture name
 * for Set_Text, so both methods must use identical strings. Each tooltip pairs a Popup handler
 * that fixes its size with a Draw handler whose coordinates assume that size. Window dragging
 * needs panel_Title_MouseDown to store FormPosition before panel_Title_MouseMove reads it.
 * Controls_MouseMove and Controls_MouseLeave share one switch on control names to swap hover and
 * normal background images.
 */
using OpenTK;
using Intel.RealSense;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using System.Management;
using System.Runtime.InteropServices;
using System.Web;
using System.Windows.Forms;
using BraviTra.Properties;

namespace BraviTra
{
    public partial class Form_Scan : Form
    {
        // Event handler for when the mouse moves over the lb_dragger control
        private void lb_dragger_MouseMove(object sender, MouseEventArgs e)
        {
            // If the left mouse button is held down
            if (e.Button == MouseButtons.Left)
            {
                // Check if the new position of lb_dragger is within bounds
                if (e.Y + lb_dragger.Location.Y - MouseEvent.Y > 11 &&
                    e.Y + lb_dragger.Location.Y - MouseEvent.Y < 64)
                {
                    // Update the vertical position of lb_dragger
                    lb_dragger.Top = e.Y + lb_dragger.Location.Y - MouseEvent.Y;
                }
                // If the new position is outside the bounds, set it to the boundary positions
                if (e.Y + lb_dragger.Location.Y - MouseEvent.Y < 11)
                {
                    // Clamps to the top stop of the track when the drag would go above 11;
                    // together with the 64 clamp below, this keeps lb_dragger.Top within 11 to 64,
                    // the range the language bands below are laid out over. The target is the
                    // cursor's Y in the parent (e.Y plus the current Top) minus the stored
                    // MouseEvent.Y, so for e.Y 5, Top 20 and MouseEvent.Y 3 the dragger moves to
                    // 22.
                    lb_dragger.Top = 11;
                }
                if (e.Y + lb_dragger.Location.Y - MouseEvent.Y > 64)
                {
                    // Clamps to the bottom stop; for example Top 60, e.Y 9 and MouseEvent.Y 2 give
                    // 67, which becomes 64.
                    lb_dragger.Top = 64;
                }
            }

            // Update the text of various labels based on the position of lb_dragger
            if (lb_dragger.Top < 18)
            {
                // The languages are read in the order English, Español, 日本語, 繁體中文, 簡体中文, Italiano,
                // Français, Deutsch, 한국어, Русский, Português, and each 7-pixel band of Top shows
                // three neighbours from that list. For example Top 30 falls in 25 to 31 and shows
                // 日本語, 繁體中文, 簡体中文. These texts are set on every mouse move, button held or not,
                // and the exact strings must match the case labels in lb_language_Click.
                lb_language1.Text = "English";
                lb_language2.Text = "Español";
                lb_language3.Text = "日本語";
            }
            else if (lb_dragger.Top >= 18 && lb_dragger.Top < 25)
            {
                lb_language1.Text = "Español";
                lb_language2.Text = "日本語";
                lb_language3.Text = "繁體中文";
            }
            else if (lb_dragger.Top >= 25 && lb_dragger.Top < 32)
            {
                lb_language1.Text = "日本語";
                lb_language2.Text = "繁體中文";
                lb_language3.Text = "簡体中文";
            }
            else if (lb_dragger.Top >= 32 && lb_dragger.Top < 39)
            {
                lb_language1.Text = "繁體中文";
                lb_language2.Text = "簡体中文";
                lb_language3.Text = "Italiano";
            }
            else if (lb_dragger.Top >= 39 && lb_dragger.Top < 46)
            {
                lb_language1.Text = "簡体中文";
                lb_language2.Text = "Italiano";
                lb_language3.Text = "Français";
            }
            else if (lb_dragger.Top >= 46 && lb_dragger.Top < 53)
            {
                lb_language1.Text = "Italiano";
                lb_language2.Text = "Français";
                lb_language3.Text = "Deutsch";
            }
            else if (lb_dragger.Top >= 53 && lb_dragger.Top < 60)
            {
                lb_language1.Text = "Français";
                lb_language2.Text = "Deutsch";
                lb_language3.Text = "한국어";
            }
            else if (lb_dragger.Top >= 60)
            {
                // Top from 60 up to the clamp at 64 shows the last three entries, the only band in
                // which Русский and Português appear and can be clicked.
                lb_language1.Text = "한국어";
                lb_language2.Text = "Русский";
                lb_language3.Text = "Português";
            }
        }

        // Event handler for when lb_qualityHigh control is clicked
        private void lb_qualityHigh_Click(object sender, EventArgs e)
        {
            // Set the text of lb_selectedQuality to the value of lb_high from StringTable
            lb_selectedQuality.Text = StringTable.lb_high;

            // Set the scan quality to high
            SoftWareInfo.Edit_Quality(SoftWareInfo.quality_high);

            // If the scan mode is 3
            if (SoftWareInfo.ScanMode == (int)ViewMode.MODE_BODY)
            {
                // Set the background image of btn_body to the high quality image
                btn_body.BackgroundImage = Resources.btn_selectMode_body_H_on;
            }
        }

        // Event handler for when lb_qualityMedium control is clicked
        private void lb_qualityMedium_Click(object sender, EventArgs e)
        {
            // Set the text of lb_selectedQuality to the value of lb_medium from StringTable
            lb_selectedQuality.Text = StringTable.lb_medium;

            // Set the scan quality to medium
            SoftWareInfo.Edit_Quality(SoftWareInfo.quality_medium);

            // If the scan mode is 3
            if (SoftWareInfo.ScanMode == (int)ViewMode.MODE_BODY)
            {
                // Set the background image of btn_body to the medium quality image
                btn_body.BackgroundImage = Resources.btn_selectMode_body_M_on;
            }
        }

        // Event handler for when lb_qualityLow control is clicked
        private void lb_qualityLow_Click(object sender, EventArgs e)
        {
            // Set the text of lb_selectedQuality to the value of lb_low from StringTable
            lb_selectedQuality.Text = StringTable.lb_low;

            // Set the scan quality to low
            SoftWareInfo.Edit_Quality(SoftWareInfo.quality_low);

            // If the scan mode is 3
            if (SoftWareInfo.ScanMode == (int)ViewMode.MODE_BODY)
            {
                // Set the background image of btn_body to the low quality image
                btn_body.BackgroundImage = Resources.btn_selectMode_body_L_on;
            }
        }
        
        // Event handler for when lb_leftHand control is clicked
        private void lb_leftHand_Click(object sender, EventArgs e)
        {
            // Set the text of lb_selectedDominant to the value of lb_leftHand from StringTable
            lb_selectedDominant.Text = StringTable.lb_leftHand;

            // Set the dominant hand to left
            SoftWareInfo.Edit_DominantHand(false);
        }

        // Event handler for when lb_rightHand control is clicked
        private void lb_rightHand_Click(object sender, EventArgs e)
        {
            // Set the text of lb_selectedDominant to the value of lb_rightHand from StringTable
            lb_selectedDominant.Text = StringTable.lb_rightHand;

            // Set the dominant hand to right
            SoftWareInfo.Edit_DominantHand(true);
        }

        // Event handler for when a language label is clicked
        private void lb_language_Click(object sender, EventArgs e)
        {
            // Reads the clicked label's text and maps it to a culture name for Set_Text; any
            // exception, including the cast when the sender is not a Label, is caught below and
            // only logged.
            try
            {
                Label sendBut = (Label)sender;
                // The selected-language label is updated before the match, so a text outside the
                // eleven cases still shows there while Set_Text is not called and the UI language
                // stays as it was.
                lb_selectedLanguage.Text = sendBut.Text;
                // Matching is exact string equality, so each case must use the same characters as
                // the texts set in lb_dragger_MouseMove.
                switch (sendBut.Text)
                {
                    case "繁體中文":
                        Set_Text("zh-TW");
                        break;
                    case "簡体中文":
                        Set_Text("zh-CN");
                        break;
                    case "English":
                        Set_Text("en-US");
                        break;
                    case "日本語":
                        Set_Text("ja-JP");
                        break;
                    case "한국어":
                        // Some cases pass a neutral culture with no region, such as ko here and
                        // es, it, fr and de below, while others pass a full name such as zh-TW or
                        // pt-PT; Set_Text receives them exactly as written.
                        Set_Text("ko");
                        break;
                    case "Español":
                        Set_Text("es");
                        break;
                    case "Italiano":
                        Set_Text("it");
                        break;
                    case "Français":
                        Set_Text("fr");
                        break;
                    case "Deutsch":
                        Set_Text("de");
                        break;
                    case "Русский":
                        Set_Text("ru-RU");
                        break;
                    case "Português":
                        Set_Text("pt-PT");
                        break;
                }
            }
            catch (Exception ex)
            {
                // Only the message text is logged; the stack trace is dropped, the method returns
                // normally and lb_selectedLanguage keeps the text already set.
                Functions.Edit_Log(ex.Message);
            }
        }

        // Event handler for when lb_logout control is clicked
        private void lb_logout_Click(object sender, EventArgs e)
        {
            // Call the logout function in the LoginUtil class
            LoginUtil.logout_function();

            // Hide the panel_userInfo control
            panel_userInfo.Visible = false;

            // Call the Check_Login function
            Check_Login();
        }

        // Event handler for when lb_user control is clicked
        private void lb_user_Click(object sender, EventArgs e)
        {
            // Call the edit_account_function in the LoginUtil class
            LoginUtil.edit_account_function();
        }

        // Event handler for when lb_chpw control is clicked
        private void lb_chpw_Click(object sender, EventArgs e)
        {
            // Call the change_password_function in the LoginUtil class
            LoginUtil.change_password_function();
        }

        /// <summary>
        /// Fixes the tooltip at 239 by 283 pixels; toolTip_obj_Draw places its image and two text
        /// blocks inside these bounds, so changing one means changing the other.
        /// </summary>
        private void toolTip_obj_Popup(object sender, PopupEventArgs e)
        {
            e.ToolTipSize = new Size(239, 283);
        }

        private void toolTip_obj_Draw(object sender, DrawToolTipEventArgs e)
        {
            // Background and border are drawn first so the image and text paint over them.
            e.DrawBackground();
            e.DrawBorder();
            // Centres the hint image horizontally: 119 is about half of the 239-pixel width from
            // the Popup handler, so the left edge is 119 minus half the image width; the image
            // sits 10 pixels from the top.
            e.Graphics.DrawImage(Resources.ic_lefthand_hint, 119 - Resources.ic_lefthand_hint.Width / 2, 10);
            float _scalingFactor = ScreenUtil.GetScalingFactor();
            // Point size is 8 divided by the display scaling factor, plus 1: a factor of 1 gives 9
            // points, 1.25 gives 7.4 and 2 gives 5.
            Font myFont = new Font("Arial", 8 / _scalingFactor + 1, FontStyle.Regular);
            using (StringFormat sf = new StringFormat())
            {
                sf.Alignment = StringAlignment.Near;
                // Text starts at the left of each rectangle and is centred vertically within it,
                // wrapping to the rectangle's width.
                sf.LineAlignment = StringAlignment.Center;
                // The first block spans y 110 to 210 below the image; the second, from y 200 to
                // 283, reaches the tooltip's bottom edge.
                var rect = new Rectangle(5, 110, 235, 100);
                e.Graphics.DrawString(StringTable.lb_objTip1, myFont, new SolidBrush(Color.FromArgb(100, 100, 100)), rect, sf);
                rect = new Rectangle(5, 200, 237, 83);
                // DeviceInfo.IsHID picks the wording of the second tip; the _SR300 string is used
                // when it is true.
                if (DeviceInfo.IsHID)
                {
                    e.Graphics.DrawString(StringTable.lb_objTip2_SR300, myFont, new SolidBrush(Color.FromArgb(100, 100, 100)), rect, sf);
                }
                else
                {
                    e.Graphics.DrawString(StringTable.lb_objTip2, myFont, new SolidBrush(Color.FromArgb(100, 100, 100)), rect, sf);
                }
            }
        }

        private void toolTip_head_Popup(object sender, PopupEventArgs e)
        {
            // Sized 219 by 100; the single text rectangle in toolTip_head_Draw, 217 by 98 at x 3,
            // fills this area.
            e.ToolTipSize = new Size(219, 100);
        }

        private void toolTip_head_Draw(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            e.DrawBorder();
            float _scalingFactor = ScreenUtil.GetScalingFactor();
            Font myFont = new Font("Arial", 8 / _scalingFactor + 1, FontStyle.Regular);
            using (StringFormat sf = new StringFormat())
            {
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Center;
                var rect = new Rectangle(3, 0, 217, 98);
                // Only the text differs by device here; this tooltip draws no image.
                if (DeviceInfo.IsHID)
                {
                    e.Graphics.DrawString(StringTable.lb_headTips_SR300, myFont, new SolidBrush(Color.FromArgb(100, 100, 100)), rect, sf);
                }
                else
                {
                    e.Graphics.DrawString(StringTable.lb_headTips, myFont, new SolidBrush(Color.FromArgb(100, 100, 100)), rect, sf);
                }
            }
        }

        private void toolTip_body_Popup(object sender, PopupEventArgs e)
        {
            // Width follows the body_scan_range image plus 20 pixels, so the tooltip grows with
            // that resource; the text rectangle in toolTip_body_Draw is sized from the same image.
            e.ToolTipSize = new Size(Resources.body_scan_range.Width + 20, 283);
        }

        private void toolTip_body_Draw(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            e.DrawBorder();
            // The device flag selects which range image is drawn at (10, 30), under the
            // operating-range header drawn last.
            if(DeviceInfo.IsHID)
            {
                e.Graphics.DrawImage(Resources.ic_body_mode_tooltip_sr300, 10, 30);
            }
            else
            {
                e.Graphics.DrawImage(Resources.ic_body_mode_tooltip_f200, 10, 30);
            }
            float _scalingFactor = ScreenUtil.GetScalingFactor();
            Font myFont = new Font("Arial", 8 / _scalingFactor + 1, FontStyle.Regular);
            using (StringFormat sf = new StringFormat())
            {
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Center;
                // Starting at x 7 with width of the image plus 13, this rectangle ends exactly at
                // the tooltip's right edge of image width plus 20; for a 220-pixel image it spans
                // 7 to 240 of 240. Vertically it covers 153 to 276 of the 283-pixel height.
                var rect = new Rectangle(7, 153, Resources.body_scan_range.Width + 13, 123);
                e.Graphics.DrawString(StringTable.lb_bodyTips, myFont, new SolidBrush(Color.FromArgb(100, 100, 100)), rect, sf);
                // Header row at the top, 15 pixels tall, holding the localized operating-range
                // label with a colon appended; its width is fixed at 237 whatever the tooltip
                // width.
                rect = new Rectangle(5, 5, 237, 15);
                e.Graphics.DrawString(StringTable.lb_operatingRange + ":", myFont, new SolidBrush(Color.FromArgb(100, 100, 100)), rect, sf);
            }
        }

        private void toolTip_mask_Popup(object sender, PopupEventArgs e)
        {
            // Width is the range image plus 80, and toolTip_mask_Draw draws that image at x 40,
            // leaving 40 pixels on each side.
            e.ToolTipSize = new Size(Resources.ic_mask_mode_tooltip_range.Width + 80, 233);
        }

        private void toolTip_mask_Draw(object sender, DrawToolTipEventArgs e)
        {
            // num counts the wrapped lines drawn so far and sets each line's y position;
            // proposedSize limits each line to 139 pixels wide and one form-font line tall.
            int num = 0;
            SizeF proposedSize = new SizeF(139, this.Font.Height);
            // Line pitch is 1.5 times the form font height, truncated; a 13-pixel font gives
            // 19-pixel rows.
            int lineH = (int)(this.Font.Height * 1.5);
            e.DrawBackground();
            e.DrawBorder();
            e.Graphics.DrawImage(Resources.ic_mask_mode_tooltip_range, 40, 35);
            e.Graphics.DrawImage(Resources.ic_mask_mode_tooltip_no_glass, 149, 145);
            float _scalingFactor = ScreenUtil.GetScalingFactor();
            // This larger font, 9 divided by the scaling factor plus 1, is used only for the
            // header; the wrapped body text below uses the form's own Font.
            Font myFont128 = new Font("Arial", 9 / _scalingFactor + 1, FontStyle.Regular);
            using (StringFormat sf = new StringFormat())
            {
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Center;
                // Manual word wrapping: each pass advances x by the characters that fit and num by
                // one, so the loop runs once per drawn line until the whole string is consumed; an
                // empty tooltip_mask draws no lines.
                for (int x = 0; x < StringTable.tooltip_mask.Length; num++)
                {
                    // Measures the remaining text against the 139-pixel, one-line box;
                    // charactersFitted is how many of its characters fit on that single line.
                    e.Graphics.MeasureString(StringTable.tooltip_mask.Substring(x), this.Font, proposedSize, sf, out var charactersFitted, out var _);
                    // Draws that slice at x 0 and y 128 plus the pitch times the line index, so
                    // with a 19-pixel pitch rows fall at 128, 147, 166 and so on; this call does
                    // not use the StringFormat.
                    e.Graphics.DrawString(StringTable.tooltip_mask.Substring(x, charactersFitted), this.Font, new SolidBrush(Color.FromArgb(100, 100, 100)), 0f, 128 + lineH * num);
                    x += charactersFitted;
                }
                // Header across the top, 20 pixels tall, drawn with the larger myFont128.
                var rect = new Rectangle(5, 5, 237, 20);
                e.Graphics.DrawString(StringTable.lb_operatingRange + ":", myFont128, new SolidBrush(Color.FromArgb(100, 100, 100)), rect, sf);
            }
        }

        private void panel_Title_MouseDown(object sender, MouseEventArgs e)
        {
            if (!SoftWareInfo.FullScreenStatus)
            {
                // Stores the negated click point within the title panel, shifted by the window
                // frame border, as the offset from cursor to form origin; a click at (50, 10) with
                // a 4 by 4 border gives (-46, -14). In full-screen mode FormPosition keeps its
                // previous value.
                FormPosition = new Point(-e.X + SystemInformation.FrameBorderSize.Width, -e.Y - SystemInformation.FrameBorderSize.Height);
            }
        }

        private void panel_Title_MouseMove(object sender, MouseEventArgs e)
        {
            // The window moves only when not full screen, while ModeLogoShowing is false and while
            // the left button is held.
            if (!SoftWareInfo.FullScreenStatus && !ModeLogoShowing && e.Button == MouseButtons.Left)
            {
                // MousePosition is in screen coordinates, so adding the stored offset gives the
                // new form location: with the cursor at (500, 300) and offset (-46, -14) the form
                // moves to (454, 286) and follows the cursor at a fixed offset.
                Point location = MousePosition;
                location.Offset(FormPosition.X, FormPosition.Y);
                base.Location = location;
            }
        }

        private void Show_Error()
        {
            // Maps ErrorCode onto three labels through shared string sets: -5040 to -5043 share
            // the 5041 texts, -5053 and -5054 share 5053, and -1, -2, -3 and -5061 share 5061.
            // Zero clears all three, and any code not listed leaves the labels showing what they
            // held before.
            switch (ErrorCode)
            {
                case -5061:
                    lb_error_title.Text = StringTable.error5061_title;
                    lb_error.Text = StringTable.error5061;
                    lb_error_code.Text = StringTable.error5061_code;
                    break;
                case -5040:
                    lb_error_title.Text = StringTable.error5041_title;
                    lb_error.Text = StringTable.error5041;
                    lb_error_code.Text = StringTable.error5041_code;
                    break;
                case -5051:
                    lb_error_title.Text = StringTable.error5051_title;
                    lb_error.Text = StringTable.error5051;
                    lb_error_code.Text = StringTable.error5051_code;
                    break;
                case -5052:
                    lb_error_title.Text = StringTable.error5052_title;
                    lb_error.Text = StringTable.error5052;
                    lb_error_code.Text = StringTable.error5052_code;
                    break;
                case -5053:
                case -5054:
                    lb_error_title.Text = StringTable.error5053_title;
                    lb_error.Text = StringTable.error5053;
                    lb_error_code.Text = StringTable.error5053_code;
                    break;
                case 0:
                    lb_error_title.Text = "";
                    lb_error.Text = "";
                    lb_error_code.Text = "";
                    break;
                case -1:
                case -2:
                case -3:
                    lb_error_title.Text = StringTable.error5061_title;
                    lb_error.Text = StringTable.error5061;
                    lb_error_code.Text = StringTable.error5061_code;
                    break;
                case -5041:
                case -5042:
                case -5043:
                    lb_error_title.Text = StringTable.error5041_title;
                    lb_error.Text = StringTable.error5041;
                    lb_error_code.Text = StringTable.error5041_code;
                    break;
            }
        }

        private void Timer_Scan_Tick(object sender, EventArgs e)
        {
            // Counts ticks, not seconds: ElapsedTime grows by one per timer tick, so the span it
            // measures depends on the timer's interval.
            SoftWareInfo.ElapsedTime++;
        }

        /// <summary>
        /// Shared MouseLeave handler that restores each control's normal image, chosen by the
        /// sender's Name string; the names must match the designer names exactly, and a control not
        /// listed passes through with no change. Each case mirrors one in Controls_MouseMove.
        /// </summary>
        private void Controls_MouseLeave(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            switch (control.Name)
            {
                case "btn_max":
                    // The maximize button's image depends on the window state, so full screen
                    // shows the restore image instead.
                    if (SoftWareInfo.FullScreenStatus)
                    {
                        btn_max.BackgroundImage = Resources.btn_restore_normal;
                    }
                    else
                    {
                        btn_max.BackgroundImage = Resources.btn_maximize_normal;
                    }
                    break;
                case "btn_min":
                    btn_min.BackgroundImage = Resources.btn_minimize_normal;
                    break;
                case "btn_close":
                    btn_close.BackgroundImage = Resources.btn_close_normal;
                    break;
                case "btn_retryNo":
                    btn_retryNo.BackgroundImage = Resources.btn_redButton;
                    break;
                case "btn_retryYes":
                    btn_retryYes.BackgroundImage = Resources.btn_greenButton;
                    break;
                case "btn_default":
                    btn_default.BackgroundImage = Resources.btn_resetdefault;
                    break;
                case "btn_setting":
                    // While panel_setting is shown, the settings button shows a close image, so
                    // its normal and hover images switch with that panel's visibility.
                    if (panel_setting.Visible)
                    {
                        btn_setting.BackgroundImage = Resources.btn_closeinfo_blue;
                    }
                    else
                    {
                        btn_setting.BackgroundImage = Resources.btn_setting_square;
                    }
                    break;
                // The button and its surrounding panel both reset the panel's image, so leaving
                // either one gives the same appearance; the same pairing holds for the start,
                // retry and stop panels below.
                case "btn_import":
                    panel_importBtn.BackgroundImage = Resources.btn_import;
                    break;
                case "panel_importBtn":
                    panel_importBtn.BackgroundImage = Resources.btn_import;
                    break;
                case "btn_start":
                    // The fail flag decides whether the start panel shows the retry or the start
                    // image; btn_start and panel_btnStart share this logic.
                    if (fail)
                    {
                        panel_btnStart.BackgroundImage = Resources.btn_retry;
                    }
                    else
                    {
                        panel_btnStart.BackgroundImage = Resources.btn_start;
                    }
                    break;
                case "panel_btnStart":
                    if (fail)
                    {
                        panel_btnStart.BackgroundImage = Resources.btn_retry;
                    }
                    else
                    {
                        panel_btnStart.BackgroundImage = Resources.btn_start;
                    }
                    break;
                case "btn_retry":
                    panel_retryBtn.BackgroundImage = Resources.btn_retry;
                    break;
                case "panel_retryBtn":
                    panel_retryBtn.BackgroundImage = Resources.btn_retry;
                    break;
                case "btn_stop":
                    panel_stopBtn.BackgroundImage = Resources.btn_stop;
                    break;
                case "panel_stopBtn":
                    panel_stopBtn.BackgroundImage = Resources.btn_stop;
                    break;
                case "btn_help":
                    // When the settings panel is visible the help button keeps its disabled image
                    // on leave and on hover alike.
                    if (panel_setting.Visible)
                    {
                        btn_help.BackgroundImage = Resources.btn_help_wiki_disable;
                    }
                    else
                    {
                        btn_help.BackgroundImage = Resources.btn_help_wiki;
                    }
                    break;
                case "btn_explanationDominant":
                    btn_explanationDominant.BackgroundImage = Resources.btn_body_mode_help;
                    break;
                case "btn_explanationQuality":
                    btn_explanationQuality.BackgroundImage = Resources.btn_body_mode_help;
                    break;
                case "btn_explanationExport":
                    btn_explanationExport.BackgroundImage = Resources.btn_body_mode_help;
                    break;
                
                case "lb_user":
                    // The user-menu rows put a highlight image on their backing panel during hover
                    // and clear it to null on leave; the label and the picture box of each row act
                    // on the same panel.
                    panel_account.BackgroundImage = null;
                    break;
                case "pBox_account":
                    panel_account.BackgroundImage = null;
                    break;
                case "lb_chpw":
                    panel_cgpw.BackgroundImage = null;
                    break;
                case "pBox_cgpw":
                    panel_cgpw.BackgroundImage = null;
                    break;
                case "lb_logout":
                    panel_logout.BackgroundImage = null;
                    break;
                case "pbox_logout":
                    panel_logout.BackgroundImage = null;
                    break;
                case "btn_explanationSensitivity":
                    btn_explanationSensitivity.BackgroundImage = Resources.btn_body_mode_help;
                    break;
            }
        }

        /// <summary>
        /// Hover counterpart of Controls_MouseLeave: the same names and the same state checks
        /// (FullScreenStatus, panel_setting.Visible, fail) choose an _over or hover image instead
        /// of the normal one. Because it runs on every mouse move, the image is reassigned again
        /// and again while the cursor stays over a control.
        /// </summary>
        private void Controls_MouseMove(object sender, MouseEventArgs e)
        {
            Control control = (Control)sender;
            switch (control.Name)
            {
                case "btn_max":
                    if (SoftWareInfo.FullScreenStatus)
                    {
                        btn_max.BackgroundImage = Resources.btn_restore_hover;
                    }
                    else
                    {
                        btn_max.BackgroundImage = Resources.btn_maximize_hover;
                    }
                    break;
                case "btn_min":
                    btn_min.BackgroundImage = Resources.btn_minimize_hover;
                    break;
                case "btn_close":
                    btn_close.BackgroundImage = Resources.btn_close_hover;
                    break;
                case "btn_retryNo":
                    btn_retryNo.BackgroundImage = Resources.btn_redButton_over;
                    break;
                case "btn_retryYes":
                    btn_retryYes.BackgroundImage = Resources.btn_greenButton_over;
                    break;
                case "btn_default":
                    btn_default.BackgroundImage = Resources.btn_resetdefault_over;
                    break;
                case "btn_setting":
                    if (panel_setting.Visible)
                    {
                        btn_setting.BackgroundImage = Resources.btn_closeinfo_blue_over;
                    }
                    else
                    {
                        btn_setting.BackgroundImage = Resources.btn_setting_square_over;
                    }
                    break;
                case "btn_import":
                    panel_importBtn.BackgroundImage = Resources.btn_import_over;
                    break;
                case "panel_importBtn":
                    panel_importBtn.BackgroundImage = Resources.btn_import_over;
                    break;
                case "btn_start":
                    if (fail)
                    {
                        panel_btnStart.BackgroundImage = Resources.btn_retry_over;
                    }
                    else
                    {
                        panel_btnStart.BackgroundImage = Resources.btn_start_over;
                    }
                    break;
                case "panel_btnStart":
                    if (fail)
                    {
                        panel_btnStart.BackgroundImage = Resources.btn_retry_over;
                    }
                    else
                    {
                        panel_btnStart.BackgroundImage = Resources.btn_start_over;
                    }
                    break;
                case "btn_retry":
                    panel_retryBtn.BackgroundImage = Resources.btn_retry_over;
                    break;
                case "panel_retryBtn":
                    panel_retryBtn.BackgroundImage = Resources.btn_retry_over;
                    break;
                case "btn_stop":
                    panel_stopBtn.BackgroundImage = Resources.btn_stop_over;
                    break;
                case "panel_stopBtn":
                    panel_stopBtn.BackgroundImage = Resources.btn_stop_over;
                    break;
                case "btn_help":
                    if (panel_setting.Visible)
                    {
                        // No hover image while settings are open; the disabled image is assigned
                        // again.
                        btn_help.BackgroundImage = Resources.btn_help_wiki_disable;
                    }
                    else
                    {
                        btn_help.BackgroundImage = Resources.btn_help_wiki_over;
                    }
                    break;
                case "btn_explanationDominant":
                    // The four explanation buttons share one hover image here and one normal image
                    // in Controls_MouseLeave.
                    btn_explanationDominant.BackgroundImage = Resources.btn_body_mode_help___Copy;
                    break;
                case "btn_explanationQuality":
                    btn_explanationQuality.BackgroundImage = Resources.btn_body_mode_help___Copy;
                    break;
                case "btn_explanationExport":
                    btn_explanationExport.BackgroundImage = Resources.btn_body_mode_help___Copy;
                    break;
                case "lb_user":
                    panel_account.BackgroundImage = Resources.ic_user_menu_select_area;
                    break;
                case "pBox_account":
                    panel_account.BackgroundImage = Resources.ic_user_menu_select_area;
                    break;
                case "lb_chpw":
                    panel_cgpw.BackgroundImage = Resources.ic_user_menu_select_area;
                    break;
                case "pBox_cgpw":
                    panel_cgpw.BackgroundImage = Resources.ic_user_menu_select_area;
                    break;
                case "lb_logout":
                    panel_logout.BackgroundImage = Resources.ic_user_menu_select_area;
                    break;
                case "pbox_logout":
                    panel_logout.BackgroundImage = Resources.ic_user_menu_select_area;
                    break;
                // btn_explanationSensitivity uses the same help images as the other explanation
                // buttons.
                case "btn_explanationSensitivity":
                    btn_explanationSensitivity.BackgroundImage = Resources.btn_body_mode_help___Copy;
                    break;
            }
        }

    }
}
