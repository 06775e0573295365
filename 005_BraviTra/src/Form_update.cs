/*
 * Runs the borderless "new version" dialog. On load it reads the download URL and release notes
 * from Update and shows the notes for the current language. On Yes it downloads the installer into
 * AppData, updating the progress bar, then starts the installer and ends the process. Everything
 * runs on the UI thread: the download loop calls Application.DoEvents so that the Cancel button
 * can set the shared cancel flag mid-download. Dragging the title label moves the form, and the
 * button handlers swap in hover images.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net;

namespace BraviTra
{
    public partial class Form_update : Form
    {
        /// <summary>
        /// Fixed installer location, %AppData%\BraviTrasetup.exe; any earlier copy is deleted
        /// before each download.
        /// </summary>
        private string downloadPath = string.Format("{0}\\{1}", System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "BraviTrasetup.exe");
        private string downloadUrl;
        /// <summary>
        /// Set by btn_Cancel_Click and polled by the DownloadFile loop on every chunk; it also
        /// suppresses the error box after a cancelled download.
        /// </summary>
        private bool cancel = false;
        /// <summary>
        /// Offset from the mouse to the form's top-left corner, captured on MouseDown and applied
        /// on every MouseMove while dragging.
        /// </summary>
        private Point formPosition;
        private string description;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope")]
        public Form_update()
        {
            InitializeComponent();
        }

        private void Form_update_Load(object sender, EventArgs e)
        {
            // Scales the controls before the texts and notes are filled in.
            BraviTra.ScreenUtil.ResizeControl(this);
            Set_Text();

            // A null URL means no download is available, so this form closes and Form_Message is
            // shown modally in its place.
            downloadUrl = BraviTra.Update.Get_DownloadURL();
            description = BraviTra.Update.description;

            if (downloadUrl == null)
            {
                Form_Message form_Message = new BraviTra.Form_Message();
                form_Message.BringToFront();
                this.Close();
                form_Message.ShowDialog();
                this.panel_downloading.Visible = false;

                return;
            }

            this.tBox_description.BackColor = Color.White;
            // Notes are parsed only when present, so an empty description leaves the white text
            // box blank.
            if (!string.IsNullOrEmpty(description))
            {
                parser();
            }

            this.panel_downloading.Visible = false;

        }

        /// <summary>
        /// Parses the update description for the current language
        /// </summary>
        private void parser()
        {
            this.tBox_description.Clear();

            string[] sTr_section = new string[] { "#section#" };
            string[] sTr_string = new string[] { "#sting#" };

            string[] sTr_fields = description.Split(sTr_section, StringSplitOptions.RemoveEmptyEntries);
            string[] sTr_String;

            // Section 0 is never shown; sections 1 to 4 hold zh-TW, zh-CN, ja-JP and the fallback
            // for any other language. For example,
            // "h#section#a#section#b#section#c#section#x#sting#L1#sting#L2" under en-US selects
            // section 4, "x#sting#L1#sting#L2".
            switch (SoftWareInfo.CurrentLanguage)
            {
                case "zh-TW":
                    sTr_String = sTr_fields[1].Split(sTr_string, StringSplitOptions.RemoveEmptyEntries);
                    break;

                case "zh-CN":
                    sTr_String = sTr_fields[2].Split(sTr_string, StringSplitOptions.RemoveEmptyEntries);
                    break;

                case "ja-JP":
                    sTr_String = sTr_fields[3].Split(sTr_string, StringSplitOptions.RemoveEmptyEntries);
                    break;

                default:
                    sTr_String = sTr_fields[4].Split(sTr_string, StringSplitOptions.RemoveEmptyEntries);
                    break;

            }

            // Starts at 1, so the first "#sting#" piece is skipped; the example above shows "L1"
            // and "L2", each on its own line.
            for (int i = 1; i < sTr_String.Length; i++)
            {
                this.tBox_description.Text += sTr_String[i] + Environment.NewLine;
            }


        }

        private void btn_update_yes_Click(object sender, EventArgs e)
        {
            //show downloading panel
            try
            {
                lb_new_version.Text = StringTable.lb_downloading;
                panel_downloading.Visible = true;
                panel_downloading.Focus();

                // The file is removed first so that an interrupted earlier download cannot be
                // mistaken for a new one.
                if (File.Exists(downloadPath))
                {
                    File.Delete(downloadPath);
                }

                System.Threading.Thread.Sleep(500);

                // Blocks in a DoEvents loop until the download finishes, fails or is cancelled.
                if (DownloadFile(downloadUrl, downloadPath, progressBar, lb_percent))
                {
                    System.Threading.Thread.Sleep(500);
                    Process.Start(downloadPath);
                    GC.Collect();
                    this.Close();
                    // Exits so that the running application does not hold its files while the
                    // started installer runs.
                    System.Environment.Exit(0);
                }
                else
                {
                    // A false result after Cancel is expected, so no error is shown.
                    if (!cancel)
                        MessageBox.Show("Online service is not available");
                    this.Close();
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show("Online service is not available");
                this.Close();
            }
        }

        /// <summary>
        /// DownLoad file By URL
        /// </summary>
        /// <param name="url"></param>
        /// <param name="filename"></param>
        public bool DownloadFile(string url, string filename, ProgressBar prog, Label label_Status)
        {
            // Reads the response in 1024-byte chunks into a new file and returns true only if the
            // stream ends without a cancel or an exception. Any exception gives false.
            float percent = 0; try
            {
                HttpWebRequest _HttpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                // The 10-second timeout covers getting the response; the 3-second ReadTimeout
                // below covers each read.
                _HttpWebRequest.Timeout = 10000;/*sets the Timeout value in Milliseconds or -1 for no timeout ,Set the maximum wait time. The default value is 100,000 milliseconds (100 seconds).*/

                HttpWebResponse webResponse = (HttpWebResponse)_HttpWebRequest.GetResponse();//response stream 

                long totalBytes = webResponse.ContentLength;//bytes
                if (prog != null)
                {
                    // The bar counts in bytes, taking the server's Content-Length as its maximum.
                    prog.Maximum = (int)totalBytes;
                }

                Stream st = webResponse.GetResponseStream();
                st.ReadTimeout = 3000;

                Stream so = new FileStream(filename, FileMode.Create);

                long totalDownloadedByte = 0;
                byte[] by = new byte[1024];
                int osize = st.Read(by, 0, by.Length);
                while (osize > 0)
                {
                    if (cancel)
                    {
                        break;

                    }
                    totalDownloadedByte = osize + totalDownloadedByte;
                    // Pumping messages here and after each read is what lets the Cancel click run
                    // and set cancel while this loop holds the UI thread.
                    Application.DoEvents();
                    so.Write(by, 0, osize);
                    if (prog != null)
                    {
                        prog.Value = (int)totalDownloadedByte;
                    }
                    osize = st.Read(by, 0, by.Length);

                    // The percentage is truncated to a whole number: 512000 of 1024000 bytes gives
                    // 50%.
                    percent = (int)((float)totalDownloadedByte / totalBytes * 100);
                    label_Status.Text = percent.ToString() + "%";
                    Application.DoEvents();

                }
                so.Close();
                st.Close();

                if (cancel)
                {
                    // After a cancel, this method closes the form itself.
                    this.Close();
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }

        }
        private void btn_update_no_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Set_Text()
        {
            // Replaces the designer's default texts with the localized StringTable entries.
            this.lb_new_version.Text = StringTable.lb_newVersion;
            this.btn_update_yes.Text = StringTable.btn_yes;
            this.btn_update_no.Text = StringTable.btn_no;
            this.btn_cancel.Text = StringTable.btn_cancel;

        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            cancel = true;
        }
        private void lb_downloading_MouseDown(object sender, MouseEventArgs e)
        {
            // Stores the negated click point inside the label, adjusted by the frame border size.
            // With a 4x4 border and a click at (100, 10), the offset is (-96, -14).
            this.formPosition = new Point(-e.X + SystemInformation.FrameBorderSize.Width, -e.Y - SystemInformation.FrameBorderSize.Height);
        }

        private void lb_downloading_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point mousePos = Control.MousePosition;
                // Screen mouse (500, 300) plus offset (-96, -14) puts the form at (404, 286), so
                // the grabbed point stays under the cursor.
                mousePos.Offset(formPosition.X, formPosition.Y);
                this.Location = mousePos;
            }
        }


        private void Controls_MouseMove(object sender, MouseEventArgs e)
        {
            Control control = (Control)sender;

            // Matches on the control's Name string, so the designer names must stay "btn_cancel",
            // "btn_update_yes" and "btn_update_no" for the hover images to appear.
            switch (control.Name)
            {
                case "btn_cancel":
                    control.BackgroundImage = global::BraviTra.Properties.Resources.btn_cancel_over;

                    break;
                case "btn_update_yes":
                    control.BackgroundImage = global::BraviTra.Properties.Resources.btn_update_over;

                    break;
                case "btn_update_no":
                    control.BackgroundImage = global::BraviTra.Properties.Resources.btn_cancel_over;

                    break;
                default:
                    break;
            }
        }

        private void Controls_MouseLeave(object sender, EventArgs e)
        {
            Control control = (Control)sender;

            // Restores the normal image that MouseMove replaced, using the same name matching.
            switch (control.Name)
            {
                case "btn_cancel":
                    control.BackgroundImage = global::BraviTra.Properties.Resources.btn_cancel;
                    break;
                case "btn_update_yes":
                    control.BackgroundImage = global::BraviTra.Properties.Resources.btn_update;

                    break;
                case "btn_update_no":
                    control.BackgroundImage = global::BraviTra.Properties.Resources.btn_cancel;

                    break;
                default:
                    break;
            }
        }
    }
}
