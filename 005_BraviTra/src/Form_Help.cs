/*
 * Shows a borderless, fixed-size help screen whose image follows SoftWareInfo.CurrentLanguage,
 * with a consent panel laid over it on first use or until consent has been given. On load the form
 * picks the background and checkbox position, fills in the localized consent text, then turns each
 * known policy phrase in that text into a clickable link. The two consent buttons record the
 * choice through SoftWareInfo and hide the panel. OK can switch the help page off before closing,
 * and closing fades the window out. Dragging the top strip label moves the form, using an offset
 * stored on mouse down.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BraviTra
{
    public partial class Form_Help : Form
    {
        /// <summary>
        /// Offset from the cursor to the form's top-left corner, set in lb_none_MouseDown and added
        /// to the screen cursor position while dragging.
        /// </summary>
        Point formPosition;

        /// <summary>
        /// Fade duration in milliseconds; the two flags are the Win32 blend and hide flags,
        /// combined on close.
        /// </summary>
        const int AnimateWindowTime = 100;
        const int BlendFlags = 0x00080000;
        const int HideFlags = 0x00010000;

        public Form_Help()
        {
            InitializeComponent();

            // The panel is added first, so it sits on top and covers the whole 960x720 client
            // area, including the OK button, until a consent button is pressed.
            if (SoftWareInfo.FirstTimeUsing || !SoftWareInfo.AgreeGDPR)
                this.panel_GDPR.Visible = true;
            else
                this.panel_GDPR.Visible = false;
        }

        private void Form_Help_Load(object sender, EventArgs e)
        {
            // Text must be set before the highlight loop, because HighlightText searches
            // lb_GDPR.Text.
            ShowBackground();
            Set_Text();

            // highlight[i] is paired with links[i] by index; links[11] has no phrase and serves
            // only as the alternative for index 0.
            for (int i = 0; i < highlight.Length; i++)
            {
                HighlightText(lb_GDPR.Text, highlight[i], i);
            }

            ScreenUtil.ResizeControl(this);
        }

        private void Set_Text()
        {
            btn_allow.Text = StringTable.btn_allow;
            btn_disable.Text = StringTable.btn_disable;
            lb_GDPR.Text = StringTable.lb_GDPR;
        }
        /// <summary>
        /// Phrases searched for in the consent text, one per language plus a mail address.
        /// </summary>
        string[] highlight = new string[] {"Privacy Policy", "隱私政策", "隐私政策", "プライバシーポリシー", "Política de privacidad",
            "Politique de confidentialité", "Datenschutzbestimmungen", "Informativa sulla privacy", "개인정보보호정책", "Политику конфиденциальности",
            "info@vendor.example"};
        string[] links = new string[] {
            "https://www.vendor.example/en-US/privacy-policy",
            "https://www.vendor.example/zh-TW/privacy-policy",
            "http://www.vendor-cn.example/PrivacyPolicy",
            "https://www.vendor.example/ja-JP/privacy-policy",
            "https://www.vendor.example/es-ES/privacy-policy",
            "https://www.vendor.example/fr-FR/privacy-policy",
            "https://www.vendor.example/de-DE/privacy-policy",
            "https://www.vendor.example/it-IT/privacy-policy",
            "https://www.vendor.example/ko-KR/privacy-policy",
            "https://www2.vendor.example/ru-RU/privacy-policy",
            "mailto:info@vendor.example",
            "https://www.vendor.example/en-GB/privacy-policy"
        };

        /// <summary>
        /// Only the first occurrence is linked, and a missing keyword adds nothing. Example:
        /// "Privacy Policy" found at position 40 gets a link over characters 40 to 53 (length 14).
        /// Any exception is swallowed, so that keyword simply stays plain text.
        /// </summary>
        private void HighlightText(string content, string keyword, int link)
        {
            try
            {
                int ind1 = 0;
                if ((ind1 = content.IndexOf(keyword)) != -1)
                {
                    if (link == 0)
                    {
                        // This uses the thread culture, not SoftWareInfo.CurrentLanguage: only
                        // en-US gets links[0], and every other culture gets links[11].
                        if (System.Globalization.CultureInfo.CurrentCulture.ToString() == "en-US")
                            lb_GDPR.Links.Add(ind1, keyword.Length, links[link]);
                        else
                            lb_GDPR.Links.Add(ind1, keyword.Length, links[11]);
                    } else
                        lb_GDPR.Links.Add(ind1, keyword.Length, links[link]);

                }
            }
            catch { }
           
        }

        private void btn_ok_Click(object sender, EventArgs e)
        {
            // An unchecked box leaves the stored help-page setting unchanged.
            if (checkBox_help.Checked)
            {
                SoftWareInfo.Edit_EnableHelpPage(false);
            }
            this.Close();
        }

        private void ShowBackground()
        {
            // Each image gets its own checkbox x position so the box lines up with the artwork,
            // while y stays 655. Unlisted languages, null included, fall to the English image.
            switch (SoftWareInfo.CurrentLanguage)
            {
                case "zh-TW":
                    this.BackgroundImage = global::BraviTra.Properties.Resources.handheld_v2_help_cht_20171215;
                    checkBox_help.Location = new Point(666, 655);
                    break;
                case "zh-CN":
                    this.BackgroundImage = global::BraviTra.Properties.Resources.handheld_v2_help_chs_20171215;
                    checkBox_help.Location = new Point(666, 655);
                    break;
                case "ja-JP":
                    this.BackgroundImage = global::BraviTra.Properties.Resources.handheld_v2_help_jp_20171215;
                    checkBox_help.Location = new Point(580, 655);
                    break;
                case "ko":
                    this.BackgroundImage = global::BraviTra.Properties.Resources.handheld_v2_help_kr_20171215;
                    checkBox_help.Location = new Point(618, 655);
                    break;
                case "es":
                    this.BackgroundImage = global::BraviTra.Properties.Resources.handheld_v2_help_es_20171215;
                    checkBox_help.Location = new Point(549, 655);
                    break;
                case "it":
                    this.BackgroundImage = global::BraviTra.Properties.Resources.handheld_v2_help_ita_20171215;
                    checkBox_help.Location = new Point(534, 655);
                    break;
                case "fr":
                    this.BackgroundImage = global::BraviTra.Properties.Resources.handheld_v2_help_fr_20171215;
                    checkBox_help.Location = new Point(612, 655);
                    break;
                case "de":
                    this.BackgroundImage = global::BraviTra.Properties.Resources.handheld_v2_help_de_20171215;
                    checkBox_help.Location = new Point(561, 655);
                    break;
                case "ru-RU":
                    this.BackgroundImage = global::BraviTra.Properties.Resources.handheld_v2_help_ru_20171215;
                    checkBox_help.Location = new Point(541, 655);
                    break;
                case "pt-PT":
                    this.BackgroundImage = global::BraviTra.Properties.Resources.handheld_v2_help_pt;
                    checkBox_help.Location = new Point(561, 655);
                    break;
                default:
                    this.BackgroundImage = global::BraviTra.Properties.Resources.handheld_v2_help_en_20171215;
                    checkBox_help.Location = new Point(615, 655);
                    break;
            }
        }

        private void lb_none_MouseDown(object sender, MouseEventArgs e)
        {
            // Example: a click at (100,20) with a frame border of (4,4) stores (-96,-24).
            this.formPosition = new Point(-e.X + SystemInformation.FrameBorderSize.Width,
                                -e.Y - SystemInformation.FrameBorderSize.Height);
        }
        private void lb_none_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point newlocation = Control.MousePosition;
                // Continuing the example, a cursor at screen point (500,300) moves the form to
                // (404,276), which keeps the grab point under the cursor.
                newlocation.Offset(this.formPosition.X, this.formPosition.Y);
                this.Location = newlocation;
            }
        }


        [System.Runtime.InteropServices.DllImport("user32.dll")]
        static extern bool AnimateWindow(IntPtr handle, int ms, int flags);

        /// <summary>
        /// Runs before the window is destroyed, so the fade-out plays while the handle is still
        /// valid.
        /// </summary>
        private void Form_Help_FormClosing(object sender, FormClosingEventArgs e)
        {
            AnimateWindow(this.Handle, AnimateWindowTime, BlendFlags | HideFlags);
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void btn_disable_Click(object sender, EventArgs e)
        {
            // Either button hides the panel and shows the help page; only the stored consent value
            // differs.
            SoftWareInfo.Edit_AgreeGDPR(false);
            this.panel_GDPR.Visible = false;
        }

        private void btn_allow_Click(object sender, EventArgs e)
        {
            SoftWareInfo.Edit_AgreeGDPR(true);
            this.panel_GDPR.Visible = false;
        }

        private void btn_link_Click(object sender, EventArgs e)
        {
            // Opens a fixed policy page through the shell's default handler.
            System.Diagnostics.Process.Start("https://www.vendor.example/en-US/company/privacy-policy");
        }

        private void btn_mail_Click(object sender, EventArgs e)
        {
            // Hands a fixed mail address to the default mail handler.
            System.Diagnostics.Process.Start("mailto:info@vendor.example");
        }

        private void lb_GDPR_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // LinkData is the string attached in HighlightText, so the target is whichever page or
            // mail address was chosen for that phrase.
            System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
        }
    }
}
