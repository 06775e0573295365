/*
 * Turns the scanner form's raw frame buffers into preview bitmaps and handles its button, label
 * and hover events. Preview_Display and Scan_Display copy a byte buffer into a new bitmap, rotate
 * it 180° in body-or-later modes when DominantHand is set, and invalidate pBox_preview.
 * Depth_Filter tints the colour frame using depth or a face mask. Most handlers talk to the worker
 * thread only through shared fields such as ScanMode, ModeChanging, import and scan_retry, and
 * they act only while that thread is alive and HandyWorking is true. The settings handlers keep at
 * most one dropdown panel open at a time.
 */
using Intel.RealSense;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using PixelFormat = System.Drawing.Imaging.PixelFormat;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Web;
using BraviTra.Properties;
using PELVILIAInput_dll;

namespace BraviTra
{
	public partial class Form_Scan : Form
	{
		/// <summary>
		/// Builds the live preview bitmap from a packed RGB buffer. The lock on the form keeps
		/// bitmap_preview from being rebuilt by two callers at once.
		/// </summary>
		private void Preview_Display(byte[] img_byte, int img_w, int img_h, int bytesPerPixel)
		{
			lock (this)
			{
				// A new bitmap is built for every frame, so bitmap_preview never points to a
				// half-written image from the last frame.
				bitmap_preview = new Bitmap(img_w, img_h, PixelFormat.Format24bppRgb);
				BitmapData_preview = bitmap_preview.LockBits(new Rectangle(0, 0, bitmap_preview.Width, bitmap_preview.Height), ImageLockMode.WriteOnly, bitmap_preview.PixelFormat);
				// Copies img_byte.Length bytes straight to Scan0, so the buffer must already use
				// the bitmap's row stride and must not be longer than stride × height.
				Marshal.Copy(img_byte, 0, BitmapData_preview.Scan0, img_byte.Length);
				bitmap_preview.UnlockBits(BitmapData_preview);
				// In modes numbered MODE_BODY or higher, with DominantHand set, the frame is shown
				// upside down by rotating it 180°.
				if (SoftWareInfo.ScanMode >= (int)ViewMode.MODE_BODY && SoftWareInfo.DominantHand)
				{
					bitmap_preview = Functions.RotateImage(bitmap_preview, 180f);
				}
				pBox_preview.Invalidate();
				// Forces a collection after each frame, because every call leaves the previous
				// bitmap behind as garbage.
				GC.Collect();
			}
		}

		/// <summary>
		/// Same steps as Preview_Display, but for a 32-bit ARGB scan image and with no lock. Any
		/// failure, such as a buffer that is longer than the locked area, is only logged.
		/// </summary>
		private void Scan_Display(byte[] img_byte, int img_w, int img_h, int bytesPerPixel)
		{
			try
			{
				bitmap_scan = new Bitmap(img_w, img_h, PixelFormat.Format32bppArgb);
				BitmapData_scan = bitmap_scan.LockBits(new Rectangle(0, 0, bitmap_scan.Width, bitmap_scan.Height), ImageLockMode.WriteOnly, bitmap_scan.PixelFormat);
				Marshal.Copy(img_byte, 0, BitmapData_scan.Scan0, img_byte.Length);
				bitmap_scan.UnlockBits(BitmapData_scan);
				if (SoftWareInfo.ScanMode >= (int)ViewMode.MODE_BODY && SoftWareInfo.DominantHand)
				{
					bitmap_scan = Functions.RotateImage(bitmap_scan, 180f);
				}
				// Repaints pBox_preview, the same box the preview uses, after bitmap_scan changes.
				pBox_preview.Invalidate();
				GC.Collect();
			}
			catch (Exception ex)
			{
				Functions.Edit_Log(ex.Message);
			}
		}

		/// <summary>
		/// Writes a 3-byte-per-pixel tinted copy of csrc into cdst. Pixels are either washed toward
		/// light grey (128 + c/6, which gives 128–170) or darkened (c/2, which gives 0–127). For
		/// example, c = 240 gives 168 when washed and 120 when darkened. cdst must hold at least w
		/// × h × 3 bytes.
		/// </summary>
		private void Depth_Filter(byte[] csrc, ushort[] dsrc, ref byte[] cdst, int w, int h, int mode, int status, ushort[] face)
		{
			if (mode == (int)ViewMode.MODE_BODY)
			{
				for (int i = 0; i < h; i++)
				{
					for (int j = 0; j < w; j++)
					{
						// Depth values are integer-divided by 10 before they are compared, so 1234
						// becomes 123. A pixel is washed when this test holds and darkened
						// otherwise.
						if (dsrc[w * i + j] / 10 < ScanRangeMaximum || dsrc[w * i + j] / 10 > ScanRangeMinimum)
						{
							cdst[(w * i + j) * 3] = (byte)(128 + (byte)(csrc[(w * i + j) * 3] / 6));
							cdst[(w * i + j) * 3 + 1] = (byte)(128 + (byte)(csrc[(w * i + j) * 3 + 1] / 6));
							cdst[(w * i + j) * 3 + 2] = (byte)(128 + (byte)(csrc[(w * i + j) * 3 + 2] / 6));
						}
						else
						{
							cdst[(w * i + j) * 3] = (byte)(csrc[(w * i + j) * 3] / 2);
							cdst[(w * i + j) * 3 + 1] = (byte)(csrc[(w * i + j) * 3 + 1] / 2);
							cdst[(w * i + j) * 3 + 2] = (byte)(csrc[(w * i + j) * 3 + 2] / 2);
						}
					}
				}
				// Body mode ends here, so the face mask and status are only read in the other
				// modes.
				return;
			}
			for (int k = 0; k < h; k++)
			{
				for (int l = 0; l < w; l++)
				{
					// When status is zero the whole frame is washed. Otherwise, pixels with a
					// non-zero face value are darkened and the rest are washed. In that case face
					// must hold at least w × h entries.
					if (status != 0)
					{
						if (face[w * k + l] != 0)
						{
							cdst[(w * k + l) * 3] = (byte)(csrc[(w * k + l) * 3] / 2);
							cdst[(w * k + l) * 3 + 1] = (byte)(csrc[(w * k + l) * 3 + 1] / 2);
							cdst[(w * k + l) * 3 + 2] = (byte)(csrc[(w * k + l) * 3 + 2] / 2);
						}
						else
						{
							cdst[(w * k + l) * 3] = (byte)(128 + (byte)(csrc[(w * k + l) * 3] / 6));
							cdst[(w * k + l) * 3 + 1] = (byte)(128 + (byte)(csrc[(w * k + l) * 3 + 1] / 6));
							cdst[(w * k + l) * 3 + 2] = (byte)(128 + (byte)(csrc[(w * k + l) * 3 + 2] / 6));
						}
					}
					else
					{
						cdst[(w * k + l) * 3] = (byte)(128 + (byte)(csrc[(w * k + l) * 3] / 6));
						cdst[(w * k + l) * 3 + 1] = (byte)(128 + (byte)(csrc[(w * k + l) * 3 + 1] / 6));
						cdst[(w * k + l) * 3 + 2] = (byte)(128 + (byte)(csrc[(w * k + l) * 3 + 2] / 6));
					}
				}
			}
		}

		/// <summary>
		/// When fail is set, the viewing thread is replaced instead of starting a scan. The old
		/// thread is aborted, given 100 ms, and a fresh thread running DoViewing is started.
		/// </summary>
		private void btn_Start_Click(object sender, EventArgs e)
		{
			if (fail)
			{
				thread.Abort();
				Thread.Sleep(100);
				thread = new Thread(DoViewing);
				// A newly built Thread is Unstarted, so this wait normally ends at once before
				// Start is called.
				while (thread.ThreadState != ThreadState.Unstarted)
				{
					Thread.Sleep(10);
				}
				thread.Start();
			}
			else
			{
				Start_Scan();
			}
		}

		private void btn_Stop_Click(object sender, EventArgs e)
		{
			Stop_Scan();
		}

		/// <summary>
		/// Retry handlers only act while the worker is alive and HandyWorking is true, so clicks at
		/// other times are ignored.
		/// </summary>
		private void btn_Retry_Click(object sender, EventArgs e)
		{
			if (thread.IsAlive && HandyWorking)
			{
				ReportProgress("retry");
			}
		}

		private void btn_RetryNo_Click(object sender, EventArgs e)
		{
			if (thread.IsAlive && HandyWorking)
			{
				ReportProgress("not_retry");
			}
		}

		/// <summary>
		/// Unlike the other two retry buttons, this one only sets scan_retry and reports no
		/// progress.
		/// </summary>
		private void btn_RetryYes_Click(object sender, EventArgs e)
		{
			if (thread.IsAlive && HandyWorking)
			{
				scan_retry = true;
			}
		}

		private void btn_import_Click(object sender, EventArgs e)
		{
			// Import is allowed when no worker is running, or when it is running and HandyWorking
			// is true, and never while the mode logo is showing.
			if ((!thread.IsAlive || HandyWorking) && !ModeLogoShowing)
			{
				try
				{
					using (OpenFileDialog openFileDialog = new OpenFileDialog())
					{
						// Restricts the dialog to the four model extensions the filter lists.
						openFileDialog.Filter = "3D model(*.obj,*.stl,*.ply,*.fbx)|*.obj;*.stl;*.ply;*.fbx";
						openFileDialog.RestoreDirectory = true;
						// AutoUpgradeEnabled = false keeps the older dialog style.
						openFileDialog.AutoUpgradeEnabled = false;
						if (openFileDialog.ShowDialog() == DialogResult.OK)
						{
							SoftWareInfo.DisplayModelPath = openFileDialog.FileName;
							// While the worker is running, the path is only recorded and the
							// import flag is set. Otherwise the model is shown right away through
							// Display_Model.
							if (thread.IsAlive && HandyWorking)
							{
								import = true;
							}
							else
							{
								SoftWareInfo.ImportModelMode = true;
								Display_Model();
							}
						}
					}
				}
				catch (Exception ex)
				{
					Functions.Edit_Log(ex.Message);
				}
			}
		}

		private void btn_Help_Click(object sender, EventArgs e)
		{
			// The help page is blocked while settings, the process panel or the mode logo are
			// showing. This matches btn_Setting_Click, which greys out the help icon while
			// settings are open.
			if (!panel_setting.Visible && !panel_process.Visible && !ModeLogoShowing)
			{
				try
				{
					// Picks a help page by the language code, which is matched exactly. zh-CN and
					// any unlisted code open the same English page.
					switch (SoftWareInfo.CurrentLanguage)
					{
						case "zh-TW":
							{
								// Process.Start opens the address with the system's default
								// handler. A failure, such as having no browser, is only logged.
								System.Diagnostics.Process.Start("http://wiki.scannerhelp.example/3d_scanner/zh_tw/about3dscan/");
								break;
							}
						case "zh-CN":
							{
								System.Diagnostics.Process.Start("http://wiki.scannerhelp.example/3d_scanner/en/about3dscan/");
								break;
							}
						case "ja-JP":
							{
								System.Diagnostics.Process.Start("http://wiki.scannerhelp.example/3d_scanner/jp/about3dscan/");
								break;
							}
						case "ko":
							{
								System.Diagnostics.Process.Start("http://wiki.scannerhelp.example/3d_scanner/ko/about3dscan/");
								break;
							}
						case "es":
							{
								System.Diagnostics.Process.Start("http://wiki.scannerhelp.example/3d_scanner/es/about3dscan/");
								break;
							}
						case "it":
							{
								System.Diagnostics.Process.Start("http://wiki.scannerhelp.example/3d_scanner/it/about3dscan/");
								break;
							}
						case "fr":
							{
								System.Diagnostics.Process.Start("http://wiki.scannerhelp.example/3d_scanner/fr/about3dscan/");
								break;
							}
						case "de":
							{
								System.Diagnostics.Process.Start("http://wiki.scannerhelp.example/3d_scanner/de/about3dscan/");
								break;
							}
						case "ru-RU":
							{
								System.Diagnostics.Process.Start("http://wiki.scannerhelp.example/3d_scanner/ru/about3dscan/");
								break;
							}
						default:
							{
								System.Diagnostics.Process.Start("http://wiki.scannerhelp.example/3d_scanner/en/about3dscan/");
								break;
							}
					}
				}
				catch (Exception ex)
				{
					Functions.Edit_Log(ex.Message);
				}
			}
		}

		/// <summary>
		/// Toggles the settings panel, but first collapses every dropdown so that it always reopens
		/// closed.
		/// </summary>
		private void btn_Setting_Click(object sender, EventArgs e)
		{
			if (!panel_process.Visible && !ModeLogoShowing)
			{
				try
				{
					panel_language2.Visible = false;
					panel_language1.BackgroundImage = Resources.btn_selector_black;
					panel_sound2.Visible = false;
					panel_sound1.BackgroundImage = Resources.btn_selector_black;
					panel_export2.Visible = false;
					panel_export1.BackgroundImage = Resources.btn_selector_black;
					panel_ScanSensitivity.BackgroundImage = Resources.btn_selector_black;
					panel_ScanSensitivityMenu.Visible = false;
					// The quality and dominant-hand rows live in panel_bodySetting, which is only
					// shown when fusion is enabled.
					if (SoftWareInfo.EnableFusion)
					{
						panel_bodySetting.Visible = true;
						panel_quality2.Visible = false;
						panel_quality1.BackgroundImage = Resources.btn_selector_black;
						panel_dominant2.Visible = false;
						panel_dominant1.BackgroundImage = Resources.btn_selector_black;
					}
					else
					{
						panel_bodySetting.Visible = false;
					}
					// The icons are swapped together: the settings icon becomes a close icon, and
					// the help icon shows as disabled while settings are open.
					if (panel_setting.Visible)
					{
						panel_setting.SendToBack();
						panel_setting.Visible = false;
						btn_setting.BackgroundImage = Resources.btn_setting_square;
						btn_help.BackgroundImage = Resources.btn_help_wiki;
					}
					else
					{
						panel_setting.BringToFront();
						panel_setting.Visible = true;
						btn_setting.BackgroundImage = Resources.btn_closeinfo_blue;
						btn_help.BackgroundImage = Resources.btn_help_wiki_disable;
					}
				}
				catch (Exception ex)
				{
					Functions.Edit_Log(ex.Message);
				}
			}
		}

		/// <summary>
		/// Each dropdown handler closes all the other menus, sets their selectors back to the
		/// closed image, and then toggles its own. In each pair, panel_X1 is the selector whose
		/// image shows open or closed, and panel_X2 is the list.
		/// </summary>
		private void btn_language_Click(object sender, EventArgs e)
		{
			panel_sound2.Visible = false;
			panel_sound1.BackgroundImage = Resources.btn_selector_black;
			panel_dominant2.Visible = false;
			panel_dominant1.BackgroundImage = Resources.btn_selector_black;
			panel_quality2.Visible = false;
			panel_quality1.BackgroundImage = Resources.btn_selector_black;
			panel_export1.BackgroundImage = Resources.btn_selector_black;
			panel_export2.Visible = false;
			panel_ScanSensitivity.BackgroundImage = Resources.btn_selector_black;
			panel_ScanSensitivityMenu.Visible = false;
			if (panel_language2.Visible)
			{
				panel_language1.BackgroundImage = Resources.btn_selector_black;
				panel_language2.Visible = false;
			}
			else if (!panel_language2.Visible)
			{
				panel_language1.BackgroundImage = Resources.btn_selector_black_open;
				panel_language2.BringToFront();
				panel_language2.Visible = true;
			}
		}

		private void btn_sound_Click(object sender, EventArgs e)
		{
			panel_dominant2.Visible = false;
			panel_dominant1.BackgroundImage = Resources.btn_selector_black;
			panel_quality2.Visible = false;
			panel_quality1.BackgroundImage = Resources.btn_selector_black;
			panel_language2.Visible = false;
			panel_language1.BackgroundImage = Resources.btn_selector_black;
			panel_export1.BackgroundImage = Resources.btn_selector_black;
			panel_export2.Visible = false;
			panel_ScanSensitivity.BackgroundImage = Resources.btn_selector_black;
			panel_ScanSensitivityMenu.Visible = false;
			if (panel_sound2.Visible)
			{
				panel_sound1.BackgroundImage = Resources.btn_selector_black;
				panel_sound2.Visible = false;
			}
			else if (!panel_sound2.Visible)
			{
				panel_sound1.BackgroundImage = Resources.btn_selector_black_open;
				panel_sound2.BringToFront();
				panel_sound2.Visible = true;
			}
		}

		/// <summary>
		/// Restores the default settings: sound on, help page on, medium quality, right-hand mode
		/// off, sensitivity 6 and texture output off. Open menus are collapsed first.
		/// </summary>
		private void btn_resetdefault_Click(object sender, EventArgs e)
		{
			panel_language2.Visible = false;
			panel_language1.BackgroundImage = Resources.btn_selector_black;
			panel_sound2.Visible = false;
			panel_sound1.BackgroundImage = Resources.btn_selector_black;
			panel_ScanSensitivityMenu.Visible = false;
			panel_ScanSensitivity.BackgroundImage = Resources.btn_selector_black;
			panel_export1.BackgroundImage = Resources.btn_selector_black;
			panel_export2.Visible = false;
			if (SoftWareInfo.EnableFusion)
			{
				panel_quality2.Visible = false;
				panel_quality1.BackgroundImage = Resources.btn_selector_black;
				panel_dominant2.Visible = false;
				panel_dominant1.BackgroundImage = Resources.btn_selector_black;
			}
			// Only the body button's image is reset, and only in body mode.
			if(SoftWareInfo.ScanMode == (int)ViewMode.MODE_BODY)
			{
				btn_body.BackgroundImage = Resources.btn_selectMode_body_M_on;
			}
			SoftWareInfo.Edit_Sound(value: true);
			SoftWareInfo.Edit_EnableHelpPage(value: true);
			SoftWareInfo.Edit_Quality(SoftWareInfo.quality_medium);
			SoftWareInfo.Edit_DominantHand(value: false);
			SoftWareInfo.Edit_ScanSensitivity(6);
			// The Changing flags mark the sensitivity and texture values as changed after they are
			// written.
			SoftWareInfo.ScanSensitivityChanging = true;
			SoftWareInfo.Edit_EnableOutputTexture(value: false);
			SoftWareInfo.TextureSwitchChanging = true;
			// Relabels the UI using the current system culture.
			Set_Text(System.Globalization.CultureInfo.CurrentCulture.ToString());
		}

		/// <summary>
		/// Shows the explanation dialog modally, centred over panel_scan. For example, with Left
		/// 100, panel_scan.Left 20, a panel 800 wide and a dialog 400 wide, the X position is 100 +
		/// 20 + 200 = 320.
		/// </summary>
		private void btn_explanation_Click(object sender, EventArgs e)
		{
			Form_explanation form_explanation = new Form_explanation();
			form_explanation.StartPosition = FormStartPosition.Manual;
			form_explanation.Location = new Point(Left + panel_scan.Left + (panel_scan.Width - form_explanation.Width) / 2, Top + panel_scan.Top + (panel_scan.Height - form_explanation.Height) / 2);
			form_explanation.ShowDialog();
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
			form_explanation.Dispose();
		}

		private void btn_quality_Click(object sender, EventArgs e)
		{
			panel_sound2.Visible = false;
			panel_sound1.BackgroundImage = Resources.btn_selector_black;
			panel_dominant2.Visible = false;
			panel_dominant1.BackgroundImage = Resources.btn_selector_black;
			panel_language2.Visible = false;
			panel_language1.BackgroundImage = Resources.btn_selector_black;
			panel_export1.BackgroundImage = Resources.btn_selector_black;
			panel_export2.Visible = false;
			panel_ScanSensitivity.BackgroundImage = Resources.btn_selector_black;
			panel_ScanSensitivityMenu.Visible = false;
			if (panel_quality2.Visible)
			{
				panel_quality2.Visible = false;
				panel_quality1.BackgroundImage = Resources.btn_selector_black;
			}
			else
			{
				panel_quality2.BringToFront();
				panel_quality2.Visible = true;
				panel_quality1.BackgroundImage = Resources.btn_selector_black_open;
			}
		}

		private void btn_explanationDominant_Click(object sender, EventArgs e)
		{
			Form_dominantHand form_dominantHand = new Form_dominantHand();
			form_dominantHand.StartPosition = FormStartPosition.Manual;
			form_dominantHand.Location = new Point(Left + panel_scan.Left + (panel_scan.Width - form_dominantHand.Width) / 2, Top + panel_scan.Top + (panel_scan.Height - form_dominantHand.Height) / 2);
			form_dominantHand.ShowDialog();
			form_dominantHand.Dispose();
		}

		private void btn_dominant_Click(object sender, EventArgs e)
		{
			panel_sound2.Visible = false;
			panel_sound1.BackgroundImage = Resources.btn_selector_black;
			panel_quality2.Visible = false;
			panel_quality1.BackgroundImage = Resources.btn_selector_black;
			panel_language2.Visible = false;
			panel_language1.BackgroundImage = Resources.btn_selector_black;
			panel_export1.BackgroundImage = Resources.btn_selector_black;
			panel_export2.Visible = false;
			panel_ScanSensitivity.BackgroundImage = Resources.btn_selector_black;
			panel_ScanSensitivityMenu.Visible = false;
			if (panel_dominant2.Visible)
			{
				panel_dominant2.Visible = false;
				panel_dominant1.BackgroundImage = Resources.btn_selector_black;
			}
			else
			{
				panel_dominant2.BringToFront();
				panel_dominant2.Visible = true;
				panel_dominant1.BackgroundImage = Resources.btn_selector_black_open;
			}
		}

		/// <summary>
		/// The raw-input message filter is taken off while the login dialog or the user panel is
		/// handled, and put back afterward.
		/// </summary>
		private void btn_user_Click(object sender, EventArgs e)
		{
			rawinput.RemoveMessageFilter();
			// With no stored account or password, the login dialog opens, but only when not on the
			// intranet. With both stored, the click toggles the user info panel instead.
			if (string.IsNullOrEmpty(UserInfo.account) || string.IsNullOrEmpty(UserInfo.password))
			{
				if (!ComputerInfo.UsingIntranet)
				{
					using (Form_Login form_login = new Form_Login())
					{
						form_login.ShowDialog();
					}
				}
			}
			else
			{
				panel_userInfo.Visible = !panel_userInfo.Visible;
				if (panel_userInfo.Visible)
				{
					panel_userInfo.BringToFront();
				}
				else
				{
					panel_userInfo.SendToBack();
				}
			}
			// Runs after either branch, so the login state is checked again even when the dialog
			// was skipped.
			Check_Login();
			rawinput.AddMessageFilter();
		}

		private void btn_export_Click(object sender, EventArgs e)
		{
			panel_dominant2.Visible = false;
			panel_dominant1.BackgroundImage = Resources.btn_selector_black;
			panel_quality2.Visible = false;
			panel_quality1.BackgroundImage = Resources.btn_selector_black;
			panel_language2.Visible = false;
			panel_language1.BackgroundImage = Resources.btn_selector_black;
			panel_sound2.Visible = false;
			panel_sound1.BackgroundImage = Resources.btn_selector_black;
			panel_ScanSensitivity.BackgroundImage = Resources.btn_selector_black;
			panel_ScanSensitivityMenu.Visible = false;
			if (panel_export2.Visible)
			{
				panel_export1.BackgroundImage = Resources.btn_selector_black;
				panel_export2.Visible = false;
			}
			else if (!panel_export2.Visible)
			{
				panel_export1.BackgroundImage = Resources.btn_selector_black_open;
				panel_export2.BringToFront();
				panel_export2.Visible = true;
			}
		}

		private void btn_explanationExport_Click(object sender, EventArgs e)
		{
			Form_format form_format = new Form_format();
			form_format.StartPosition = FormStartPosition.Manual;
			form_format.Location = new Point(Left + panel_scan.Left + (panel_scan.Width - form_format.Width) / 2, Top + panel_scan.Top + (panel_scan.Height - form_format.Height) / 2);
			form_format.ShowDialog();
			form_format.Dispose();
		}

		/// <summary>
		/// Flips EnableScanTip and its checkbox image together. Nothing changes while the process
		/// panel or the mode logo is showing.
		/// </summary>
		private void btn_ScanTip_Click(object sender, EventArgs e)
		{
			if (!panel_process.Visible && !ModeLogoShowing)
			{
				if (SoftWareInfo.EnableScanTip)
				{
					SoftWareInfo.EnableScanTip = false;
					btn_ScanTip.BackgroundImage = Resources.ic_check_box_uncheck;
				}
				else if (!SoftWareInfo.EnableScanTip)
				{
					SoftWareInfo.EnableScanTip = true;
					btn_ScanTip.BackgroundImage = Resources.ic_check_box_checked;
				}
			}
		}

		/// <summary>
		/// Mode buttons only request a switch. They set ScanMode and raise ModeChanging, which
		/// makes every mode button ignore clicks until the flag is cleared.
		/// </summary>
		private void btn_Head_Click(object sender, EventArgs e)
		{
			if (thread.IsAlive && !ModeChanging && HandyWorking && SoftWareInfo.ScanMode != (int)ViewMode.MODE_HEAD && !ModeLogoShowing)
			{
				SoftWareInfo.ScanMode = (int)ViewMode.MODE_HEAD;
				ModeChanging = true;
			}
		}

		private void btn_Obj_Click(object sender, EventArgs e)
		{
			if (thread.IsAlive && !ModeChanging && HandyWorking && SoftWareInfo.ScanMode != (int)ViewMode.MODE_OBJECT && !ModeLogoShowing)
			{
				SoftWareInfo.ScanMode = (int)ViewMode.MODE_OBJECT;
				ModeChanging = true;
			}
		}

		private void btn_body_Click(object sender, EventArgs e)
		{
			if (thread.IsAlive && !ModeChanging && HandyWorking && SoftWareInfo.ScanMode != (int)ViewMode.MODE_BODY && !ModeLogoShowing)
			{
				SoftWareInfo.ScanMode = (int)ViewMode.MODE_BODY;
				ModeChanging = true;
			}
		}

		private void btn_mask_Click(object sender, EventArgs e)
		{
			if (thread.IsAlive && !ModeChanging && HandyWorking && SoftWareInfo.ScanMode != (int)ViewMode.MODE_FACE && !ModeLogoShowing)
			{
				SoftWareInfo.ScanMode = (int)ViewMode.MODE_FACE;
				ModeChanging = true;
			}
		}

		private void btn_Close_Click(object sender, EventArgs e)
		{
			Close_Application();
		}

		private void btn_Min_Click(object sender, EventArgs e)
		{
			base.WindowState = FormWindowState.Minimized;
		}

		/// <summary>
		/// Switches between filling the primary screen's working area, which leaves out the
		/// taskbar, and the saved original bounds. The window is hidden with Opacity 0 while it is
		/// resized.
		/// </summary>
		private void btn_max_Click(object sender, EventArgs e)
		{
			if (!panel_process.Visible && !ModeLogoShowing)
			{
				base.Opacity = 0.0;
				if (!SoftWareInfo.FullScreenStatus)
				{
					base.Left = 0;
					base.Top = 0;
					base.Width = Screen.PrimaryScreen.WorkingArea.Width;
					base.Height = Screen.PrimaryScreen.WorkingArea.Height;
					SoftWareInfo.FullScreenStatus = true;
					btn_max.BackgroundImage = Resources.btn_restore_normal;
				}
				else
				{
					base.Width = OriginalWidth;
					base.Height = OriginalHeight;
					base.Left = OriginalLeft;
					base.Top = OriginalTop;
					SoftWareInfo.FullScreenStatus = false;
					btn_max.BackgroundImage = Resources.btn_maximize_normal;
				}
				base.Opacity = 1.0;
			}
		}

		/// <summary>
		/// MouseMove fires over and over, so tips_shown makes each tooltip show only once per
		/// hover. The matching MouseLeave handler clears the flag.
		/// </summary>
		private void btn_head_MouseMove(object sender, MouseEventArgs e)
		{
			if (!tips_shown)
			{
				if (DeviceInfo.connected)
				{
					// The tip is placed relative to panel_select and lasts 3000 ms. It is only
					// shown when a device is connected, but the other tips are hidden either way.
					Point location = new Point(11, 140);
					toolTip_head.Show("tip", panel_select, location, 3000);
				}
				toolTip_obj.Hide(this);
				toolTip_body.Hide(this);
				toolTip_mask.Hide(this);
				tips_shown = true;
			}
		}

		private void btn_obj_MouseMove(object sender, MouseEventArgs e)
		{
			if (!tips_shown)
			{
				if (DeviceInfo.connected)
				{
					Point location = new Point(80, 140);
					toolTip_obj.Show("tip", panel_select, location, 3000);
				}
				toolTip_head.Hide(this);
				toolTip_body.Hide(this);
				toolTip_mask.Hide(this);
				tips_shown = true;
			}
		}

		private void btn_body_MouseMove(object sender, MouseEventArgs e)
		{
			if (!tips_shown)
			{
				if (DeviceInfo.connected)
				{
					Point location = new Point(11, 239);
					toolTip_body.Show("tip", panel_select, location, 3000);
				}
				toolTip_head.Hide(this);
				toolTip_obj.Hide(this);
				toolTip_mask.Hide(this);
				tips_shown = true;
			}
		}

		private void btn_mask_MouseMove(object sender, MouseEventArgs e)
		{
			if (!tips_shown)
			{
				if (DeviceInfo.connected)
				{
					Point location = new Point(80, 239);
					toolTip_mask.Show("tip", panel_select, location, 3000);
				}
				toolTip_head.Hide(this);
				toolTip_obj.Hide(this);
				toolTip_body.Hide(this);
				tips_shown = true;
			}
		}

		/// <summary>
		/// All four leave handlers do the same thing: clear tips_shown and hide every tooltip, so
		/// the next hover can show one again.
		/// </summary>
		private void btn_mask_MouseLeave(object sender, EventArgs e)
		{
			tips_shown = false;
			toolTip_head.Hide(this);
			toolTip_obj.Hide(this);
			toolTip_body.Hide(this);
			toolTip_mask.Hide(this);
		}

		private void btn_obj_MouseLeave(object sender, EventArgs e)
		{
			tips_shown = false;
			toolTip_head.Hide(this);
			toolTip_obj.Hide(this);
			toolTip_body.Hide(this);
			toolTip_mask.Hide(this);
		}

		private void btn_head_MouseLeave(object sender, EventArgs e)
		{
			tips_shown = false;
			toolTip_head.Hide(this);
			toolTip_obj.Hide(this);
			toolTip_body.Hide(this);
			toolTip_mask.Hide(this);
		}

		private void btn_body_MouseLeave(object sender, EventArgs e)
		{
			tips_shown = false;
			toolTip_head.Hide(this);
			toolTip_obj.Hide(this);
			toolTip_body.Hide(this);
			toolTip_mask.Hide(this);
		}

		/// <summary>
		/// The texture labels update the shown format text, store the setting and raise
		/// TextureSwitchChanging.
		/// </summary>
		private void lb_textureOff_Click(object sender, EventArgs e)
		{
			lb_selectedFormat.Text = StringTable.lb_with_vertex_color;
			SoftWareInfo.Edit_EnableOutputTexture(value: false);
			SoftWareInfo.TextureSwitchChanging = true;
		}

		private void lb_textureOn_Click(object sender, EventArgs e)
		{
			lb_selectedFormat.Text = StringTable.lb_with_texture;
			SoftWareInfo.Edit_EnableOutputTexture(value: true);
			SoftWareInfo.TextureSwitchChanging = true;
		}

		private void lb_PELVILIAIcon_Click(object sender, EventArgs e)
		{
			if (!panel_setting.Visible && !panel_process.Visible && !ModeLogoShowing)
			{
				using (Form_About form_About = new Form_About())
				{
					form_About.ShowDialog();
				}
			}
		}

		/// <summary>
		/// Shared hover handler that highlights a label with an image. The sender must be a Label,
		/// or the cast throws.
		/// </summary>
		private void lb_MouseMove(object sender, MouseEventArgs e)
		{
			Label label = (Label)sender;
			label.Image = Resources.ic_select_area;
		}

		private void lb_MouseLeave(object sender, EventArgs e)
		{
			Label label = (Label)sender;
			label.Image = null;
		}

		private void lb_sound_yes_Click(object sender, EventArgs e)
		{
			lb_selectedSound.Text = StringTable.lb_on;
			SoftWareInfo.Edit_Sound(value: true);
		}

		private void lb_sound_no_Click(object sender, EventArgs e)
		{
			lb_selectedSound.Text = StringTable.lb_off;
			SoftWareInfo.Edit_Sound(value: false);
		}

		/// <summary>
		/// Keeps the event arguments of a left-button press in MouseEvent. Presses with other
		/// buttons leave it unchanged.
		/// </summary>
		private void lb_dragger_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				MouseEvent = e;
			}
		}
	}
}
